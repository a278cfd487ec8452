using System.Windows.Forms;

using ZalvaLin ;

namespace PrinoRix {
  //----------------------------------------------
  //拡張過去履歴保管
  //----------------------------------------------
  class class_hist_x {

  }
  
}

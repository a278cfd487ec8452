/*
 * Passes S28F23 messages to lib_rcp.rcp_hist_proc with the fixed arguments 508 and 3.
 */
using ZalvaLin ;

namespace PrinoRix {
  class class_s28f23 {
 
   public static void  s28f23_proc(uint  trid, ref ZalvaLin.DSHMSG  mmsg) {
      lib_rcp.rcp_hist_proc( ref mmsg, 508, 3 );
      return ;
    } 
  }
}

/*
 * Each time this message arrives, records a two-column history row of kind 205 holding the time
 * and the text "online", then sends a refresh.
 */
using System.Windows.Forms;

using ZalvaLin;

namespace PrinoRix {
  class s1f17_proc {
    public static void s1f17(uint trid, ref ZalvaLin.DSHMSG  smsg) 
    {
      string dtime  = mon_hist.get_dtime();
      string[] para = new string[ 3 ];

      para[0] = dtime; 
      para[1] = "online" ;
      class_hist mon = new class_hist();
      mon.put_hist_data( 205, 2, para);
      wm_msg.send_refresh_msg_send( 205, class_control_constant.SECS_RECV_FLAG);  
    }
  }
}

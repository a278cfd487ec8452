/*
 * Decodes a received list of process-job ids. On a 0 return it records the time, the id count and
 * each id as one history row of kind 248, then sends a refresh for that row.
 */
using System.Windows.Forms;

using ZalvaLin;

namespace PrinoRix {
  class s16f17_proc {
    public static void s16f17(uint trid, ref ZalvaLin.DSHMSG  smsg) 
    {
      ZalvaLin.DshPrjIdList pij_list = new ZalvaLin.DshPrjIdList() ;

      int ret = pij_list.decode(ref smsg);
      if( ret == 0 ) {
	string dtime  = mon_hist.get_dtime();
	int index     = 0 ;
	int n_pij     = pij_list.count ;
	string[] para = new string [2 + n_pij];
	para[ index++] = dtime ;
	para[ index++] = n_pij.ToString() ;
	for( int  i = 0; i < n_pij; i++ ) {
	  para[ index++ ] =  pij_list.list[i];
	}
	mon_hist.hclass.put_hist_data( 248, index, para );
	wm_msg.send_refresh_msg_send( 248, class_control_constant.SECS_RECV_FLAG);  
      }
    }
  }
}

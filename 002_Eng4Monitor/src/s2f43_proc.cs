/*
 * Decodes a spool stream/function list and stores it as one history row of kind 216, then sends a
 * refresh. A failed decode records nothing.
 */
using System.Windows.Forms;

using ZalvaLin;

namespace PrinoRix {
  class s2f43_proc {
    public static void s2f43(uint trid, ref ZalvaLin.DSHMSG  smsg) 
    {
      ZalvaLin.DshSpoolList st_spool_list = new ZalvaLin.DshSpoolList() ;

      int ret = st_spool_list.decode(ref smsg);
      if( ret < 0 ) return ;

      string dtime  = mon_hist.get_dtime();
      // Size pass. The row holds the time and the stream count, then for each stream its S name,
      // its function count and one cell per function. Example: two streams with 2 and 0 functions
      // give 2 + 4 + 2 = 8 cells.
      int n_para = 2 ;
      for( int  i =  0; i < st_spool_list.count; i++ ) {
	n_para += 2 ;
	if( st_spool_list.list[ i].count > 0 ) n_para += st_spool_list.list[ i].count ;
      }
      string[] para = new string [ n_para ];
      int index  = 0 ;
      para[ index++ ] = dtime; 
      para[ index++ ] = st_spool_list.count.ToString();
      for( int  i =  0; i < st_spool_list.count; i++ ) {
	para[ index++ ] =  "S"+ st_spool_list.list[ i].stream.ToString();
	int n_func= st_spool_list.list[ i].count;
	para[ index++ ] = n_func.ToString();
	for( int j = 0; j < n_func; j++) {
	  para[ index++ ] =  "F"+st_spool_list.list[i].func_list[j];
	}
      }
      st_spool_list.Dispose();
      if( ret >= 0 ) {
	class_hist mon = new class_hist() ;
	mon.put_hist_data( 216, index , para );
	wm_msg.send_refresh_msg_send( 216, class_control_constant.SECS_RECV_FLAG);  
      }
    }
  }
}

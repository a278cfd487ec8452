/*
 * Reads the report id from a received S6F19 and resolves the report name through DshReport. It
 * then records the time, id and name as a history row of kind 227 and sends a refresh.
 */
using System;
using System.Windows.Forms;

using ZalvaLin;
namespace PrinoRix {
  class s6f19_proc {
    public static void s6f19( UInt32 trid, ref ZalvaLin.DSHMSG smsg){
            
      string dtime = mon_hist.get_dtime();
      string[] para = new string[8];
      uint idata = 0 ;

      para[0] = dtime ;
      HSMS.D_InitItemGet( ref smsg);
      {
	//-------------------------------
	//decode reportID
	//-------------------------------
	int n_item = HSMS.D_GetItem( ref smsg, smsg.next, ref idata, 4);
	// Nothing is recorded when the id item is missing or when set_rpid rejects the id.
	if( n_item > 0 ) {
	  int ret ;

	  DshReport report = new DshReport() ;
	  ret = report.set_rpid( idata);
	  if( ret <0 ){ 
	    return ;
	  }
	  para[ 1] =  idata.ToString();
	  para[ 2] =  report.name ;   
	  report.Dispose();
	  class_hist mon = new class_hist() ;
	  mon.put_hist_data( 227, 3, para );
	  wm_msg.send_refresh_msg_send( 227, class_control_constant.SECS_RECV_FLAG);  
	}
      }
    }
  }

  
}

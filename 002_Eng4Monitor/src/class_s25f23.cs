/*
 * Handles a received message carrying a list of (CEID, enabled flag) pairs. For each pair it logs
 * history record 504, and once initialisation is done it also passes the time and name to
 * dsh_lib.var_update. It then applies the flag to the collection-event object and sends a refresh
 * for the CE tab.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets ;
using ZalvaLin;

namespace PrinoRix
{
    class class_s25f23
    {
      private const int MAX_BUF = (16*1024) ;
	

      public static void s25f23_proc( uint trid , ref DSHMSG mmsg )
      {
	// Messages with function 21 are dropped while control_info.init_flag is 0.
	if( control_info.init_flag == 0 && mmsg.function == 21 ) return ;
	int rx , lx , n ; 
	bool enable_f = false ;
	ZalvaLin.DshCE ce_class = new DshCE() ;
	uint ceid = 0 ;

	ZalvaLin.HSMS.D_InitItemGet( ref mmsg ) ;
	// With item type 0 the call returns the element count of the next list: first the outer list,
	// then each pair, which must have exactly 2 elements.
	rx = ZalvaLin.HSMS.D_GetItem( ref mmsg , 0 , IntPtr.Zero , 0 ) ;
	if( rx > 0 )
	{
          for( lx = 0 ; lx < rx ; lx++ )
	  {
	    n = ZalvaLin.HSMS.D_GetItem( ref mmsg , 0 , IntPtr.Zero , 0 ) ;
	    // A malformed pair or a failed read stops the loop, and pairs already handled stay
	    // applied.
	    if( n != 2 ){ n = -1 ; break ;}
	   //   uint を渡すと ulong で読みだしてしまう
	    n = ZalvaLin.HSMS.D_GetItem( ref mmsg , ZalvaLin.HSMS.ICODE_U4 , ref ceid , 1 ) ; // CEID
	    if( n < 0 ){ break ;}
	    // One DshCE object is reused for every pair; set_ceid selects the event that ce_class.name
	    // and set_enabled then refer to.
	    ce_class.set_ceid( ceid ) ;
	    n = ZalvaLin.HSMS.D_GetItem( ref mmsg , 9 , ref enable_f , 1 ) ;
	    if( n < 0 ){ break ;}

	    string[] f_data = new string[10] ;
	    int off = 0 ;
	    f_data[off++] = mon_hist.get_dtime() ;         // ログ記録用
	    f_data[off++] = ce_class.name;
	    f_data[off++] = ce_class.ceid.ToString();
	    f_data[off++] = "CEED";
	    // "o" marks enabled and "x" disabled; off ends at 5, which is the field count stored.
	    if( enable_f ) f_data[off++] = "o";
	    else           f_data[off++] = "x";
	    class_hist class_h = new class_hist();
	    class_h.put_hist_data( 504 , off, f_data ) ;
	    // 20190319 追加
	    if( control_info.init_flag == 1 )
	    {
	      dsh_lib.var_update( f_data[0] , f_data[1] ,0 ) ;
	    }

	    ce_class.set_enabled( enable_f ) ;
	    wm_msg.send_refresh_msg( formMain.TABX_CE,ceid) ;
	  }
	}
      }
  }
}

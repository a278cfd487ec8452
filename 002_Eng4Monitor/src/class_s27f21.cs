/*
 * Reads a PPID and a process-program body from a received message and creates the program entry if
 * the PPID is unknown, then stores the body. For messages other than function 25 it also logs
 * history record 506, updates the variable store and refreshes the PP tab.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets ;
using System.Runtime.InteropServices;
using ZalvaLin;

namespace PrinoRix
{
    class class_s27f21
    {
      private const int MAX_BUF = (16*1024) ;
	

      public static void s27f21_proc( uint trid , ref DSHMSG mmsg )
      {
	if( control_info.init_flag == 0 && mmsg.function == 21 ) return ;
	int lx ;
	string ppid ="" ;
	string ppbody = "" ;
	ZalvaLin.DshPP pprco_class = new DshPP();
	// One 16 KB unmanaged buffer is reused for both strings and freed after the loop on every
	// path.
	IntPtr lxp = Marshal.AllocCoTaskMem( MAX_BUF );
	  ZalvaLin.HSMS.D_InitItemGet( ref mmsg ) ;
	  // Runs at most once; the loop only gives each error check a break that still reaches
	  // FreeCoTaskMem.
	  while(true)
	  {
	    lx = ZalvaLin.HSMS.D_GetItem( ref mmsg , 0 , IntPtr.Zero , 0 ) ;
	    if( lx != 2 ){ lx = -1 ; break ;}
	    lx = ZalvaLin.HSMS.D_GetItemExtA( ref mmsg , 16 , lxp , MAX_BUF ) ;
	    if( lx < 0 ){ break ;}
	    ppid = Marshal.PtrToStringAnsi(lxp) ;

	    // A negative result from get means no entry exists, so one is allocated under ppid before
	    // the body is set.
	    if( pprco_class.@get( ppid ) < 0 ) pprco_class.alloc_id( ppid ) ;
	    lx = ZalvaLin.HSMS.D_GetItemExtA( ref mmsg , 16 , lxp , MAX_BUF ) ;
	    if( lx < 0 ){ break ;}
	    ppbody = Marshal.PtrToStringAnsi(lxp) ;
	    pprco_class.ppbody = ppbody ;
	    pprco_class.@set() ;

	    string[] f_data = new string[6] ;
	    f_data[0] = mon_hist.get_dtime() ;
	    f_data[1] = "update" ;
	    f_data[2] = pprco_class.ppid ;
	    f_data[3] = pprco_class.ppbody ;
	    if( mmsg.function != 25 )
	    {
	      mon_hist.hclass.put_hist_data( 506 ,4, f_data ) ;
	      // 20190310 追加
	      dsh_lib.var_update( f_data[0] , f_data[2] , 0 ) ;
	      wm_msg.send_refresh_msg( formMain.TABX_PP,ppid) ;
	    }
	    break ;
	  }
	Marshal.FreeCoTaskMem( lxp ) ;
      }
  }
}

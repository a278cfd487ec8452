/*
 * Handles an incoming S23F21 extra-value notice. It walks the message's list of name/value pairs
 * and stores each one into the DV store through DshDV. When the message carries exactly one pair
 * and that pair parsed cleanly, it also writes a history row and sends a refresh for that id.
 */
using System;

using ZalvaLin;

namespace PrinoRix {
  class class_s23f21 {
    private const int MAX_BUF = 16 * 1024 ;
    //----------------------------
    // S23F21 受信処理
    // S23F21 : RCP->DSH Extra vid notify
    //----------------------------
    //<L2
    //   1.<DVNAME
    //   2.<DVVAL
    //>
    //----------------------------
    public static void s23f21_proc( uint trid, ref ZalvaLin.DSHMSG mmsg ) {
      // Messages are ignored until control_info.init_flag is set.
      if( ( control_info.init_flag == 0 ) && ( mmsg.function == 21 ) ) return ;

      int i, n_group ;
      int ret = 0;
      uint idata = 0 ;
      DshDV dv = new DshDV();
      int para_size = MAX_BUF ;
      // A single 16 KB unmanaged buffer receives each raw value. It is freed at the end, after any
      // early break.
      IntPtr para_v = System.Runtime.InteropServices.Marshal.AllocCoTaskMem( para_size );
      ZalvaLin.HSMS.D_InitItemGet( ref mmsg);
      
      //----------------------------
      // S23F21 の受信データ解析
      //----------------------------
      n_group = ZalvaLin.HSMS.D_GetItem( ref mmsg, 0, IntPtr.Zero, 0);
      
      for( i = 0; i < n_group ; i++ ) {
	ret = ZalvaLin.HSMS.D_GetItem( ref mmsg, 0, IntPtr.Zero, 0);
	// Each group must be a two-item list. Anything else stops parsing with ret -1, which also
	// blocks the history write.
	if( ret != 2 )  {
	  ret = -1 ;
	  break ;
	}
	
	//dvname
	ret = ZalvaLin.HSMS.D_GetItem( ref mmsg, 44, ref idata, 1 );
	if( ret < 0 ) {
	  break ;
	}
	
	//dvval
	int pix = mmsg.next;
	ret = ZalvaLin.HSMS.D_GetItemExtA( ref mmsg, pix, para_v,para_size);
	if( ret < 0 ) {
	  break ;
	}
	//dvvarスタック登録
	ret = dv.set_id( idata );
	if( ret < 0 ) {
	  break ;
	}
	ret = dv.set_value( para_v);
	if( ret < 0 ) {
	  break ;
	}
      }
      if( ( n_group == 1 ) && ( ret >= 0 ) ) {
	put_hist(idata);
	wm_msg.send_refresh_msg( 2, idata ) ;
      }
      dv.Dispose();
      System.Runtime.InteropServices.Marshal.FreeCoTaskMem( para_v );
    }
    /// <summary>
    /// Reads the stored name and value back for id, records time, id, name and formatted value as a
    /// four-column history row of kind 2, then passes the time and name to var_update.
    /// </summary>
    public static void put_hist( UInt32 id ) {
      string[] para = new string[4];

      para[0] = mon_hist.get_dtime() ;
      DshDV dv = new DshDV(id);
      para[1] =  id.ToString();
      para[2] =  dv.name ;
      para[3] =  DshLib.ptr_to_string( dv.value, dv.format);
      class_hist mon = new class_hist() ;
      
      mon_hist.hclass.put_hist_data( 2, 4, para ) ;
      dsh_lib.var_update( para[0], para[2], 0) ;
    }
  }
}

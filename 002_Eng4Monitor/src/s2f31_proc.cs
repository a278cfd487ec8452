/*
 * Logs the first string item of a received message as history record 211, together with the time
 * and the fixed text "dummy". It then sends a refresh for 211 flagged as received.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Cryptography;

using ZalvaLin;

namespace PrinoRix
{
  class s2f31_proc
  {
    public static void s2f31( uint trid , ref  DSHMSG smsg )
    {
      string dtime = mon_hist.get_dtime() ;
      string[] f_data = new string[8] ;
      f_data[0] = dtime ;
      // A 128-byte unmanaged buffer holds the string and is freed whether or not the read
      // succeeded.
      IntPtr  lxp = Marshal.AllocCoTaskMem(128) ;
      int lx ;

      ZalvaLin.HSMS.D_InitItemGet( ref smsg ) ;
      lx = ZalvaLin.HSMS.D_GetItemExtA( ref smsg , 16 , lxp , 128 ) ;
      // Nothing is logged when the read returns zero or less.
      if( lx > 0 )
      {
        f_data[1] = Marshal.PtrToStringAnsi(lxp) ;
        f_data[2] = "dummy";
        class_hist class_h = new class_hist();
        class_h.put_hist_data( 211 , 3 , f_data ) ;
	wm_msg.send_refresh_msg_send(211,class_control_constant.SECS_RECV_FLAG) ;
      }
      Marshal.FreeCoTaskMem( lxp ) ;
    }
  }
}

/*
 * Logs a received equipment-constant request as one history record 206. The record holds the time,
 * the ID count, then each ID with its name from DshEC. A refresh notice flagged as received
 * follows.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;

using ZalvaLin;

namespace PrinoRix
{
  class s2f13_proc
  {
    public static void s2f13( uint trid, ref DSHMSG smsg )
    {
      // 全部の値を一行で記録

      class_s2f13_decoder class_s2f13 = new class_s2f13_decoder();

      int num = class_s2f13.decode( ref smsg ) ;
      if( num < 0 ) return ;

      ZalvaLin.DshEC ec_class = new ZalvaLin.DshEC();
      string dtime = mon_hist.get_dtime() ;
      string[] f_data = new string[1024] ;
      f_data[0] = dtime ;
      f_data[1] = class_s2f13.count.ToString() ;

      // Fields after the first two come in ID/name pairs, so 3 IDs end with offset 8; with no IDs
      // the record holds only time and count.
      int offset = 2 ;
      for( int i = 0 ; i < class_s2f13.count ; i++ )
      {
        // Any ID that set_id rejects aborts the whole record after Dispose: nothing is logged and
        // no refresh is sent.
        if( ( num = ec_class.set_id(class_s2f13.id_list[i])) < 0 ) break ;
	// Doubles the array whenever fewer than two free slots remain.
	if( offset + 2 > f_data.Length ) Array.Resize( ref f_data , f_data.Length * 2 ) ;
	f_data[offset++] = class_s2f13.id_list[i].ToString() ;
	f_data[offset++] = ec_class.name ;
      }
      ec_class.Dispose() ;
      if( num < 0 ) return ;

      class_hist class_h = new class_hist();
      class_h.put_hist_data( 206 , offset, f_data ) ;
      wm_msg.send_refresh_msg_send(206,class_control_constant.SECS_RECV_FLAG) ;
    }
  }
}

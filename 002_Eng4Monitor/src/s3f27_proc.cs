/*
 * Handles a received s3f27 port change: decodes it and stores the time, mode, port count and each
 * port number as history entry 223, then asks the message view to refresh.
 */
using ZalvaLin ;

namespace PrinoRix
{
	/// <summary>
	/// SECSメッセージ「s3f27　ポート切り替え」を受信した時の動作を記述するクラス
	/// </summary>
	class s3f27_proc
	{
		/// <summary>
		/// SECSメッセージ「s3f27　ポート切り替え」を受信した時の動作
		/// s3f27を受信し、SECSメッセージとして解釈して、その結果を履歴に記録する。
		/// </summary>
		/// <param name="smsg">受信したメッセージに関する情報</param>
		public static void s3f27(uint trid,ref ZalvaLin.DSHMSG smsg)
		{
			string[] aw = new string[256];
			int k ;
			int i = 0;
			DshPortAccess spa = new DshPortAccess();
			
			int jret = spa.decode( ref smsg );
			if ( jret==0) {
				k = spa.count ;
				// Grows the buffer when more than 253 ports arrive, so the three leading fields
				// and all ports always fit.
				if ( k > aw.Length - 3 ) {
					aw = new string[3 + k];
				}
				aw[i++] = mon_hist.get_dtime();
				aw[i++] = spa.mode.ToString() ;
				aw[i++] = k.ToString() ;
				for ( int j = 0 ; j < k ; j++ ) {
					aw[i++] = spa.port_list[j].ToString() ;
				}
				mon_hist.hclass.put_hist_data(223, i, aw);
				wm_msg.send_refresh_msg_send( 223, class_control_constant.SECS_RECV_FLAG );
			}

		}


	}
}

/*
 * Handles a received s2f37 event report setting: decodes it, turns the listed collection events on
 * or off, records the request in history entry 214 and asks the CE tab and the message view to
 * refresh; a decode failure does nothing.
 */
using ZalvaLin;

namespace PrinoRix
{
	/// <summary>
	/// SECSメッセージ「s2f37　イベント報告の設定」を受信した時の動作を記述するクラス
	/// </summary>
	class s2f37_proc
	{
		/// <summary>
		/// SECSメッセージ「s2f37　イベント報告の設定」を受信した時の動作
		/// s2f37を受信し、SECSメッセージとして解釈して、その結果を履歴に記録する。
		/// </summary>
		/// <param name="smsg">受信したメッセージに関する情報</param>
		public static void s2f37(uint trid,ref ZalvaLin.DSHMSG smsg)
		{
			class_s2f37_decoder s2dc ;
			
			s2dc = new class_s2f37_decoder() ;
			int jret = s2dc.decode( ref smsg );
			uint ce1 = 0 ;
			// k keeps the count that arrived in the message, because s2dc.count is replaced below
			// when the message lists no events.
			int k = s2dc.count  ;
			if ( jret==0) {
				bool ceed ;
				string[] ssa = new string[3+s2dc.count*2] ;
				ssa[0] = mon_hist.get_dtime() ;
				string dt ;
				if ( s2dc.ceed==0) {
					ceed = false ; dt = "x" ;
				} else {
					ceed = true ; dt = "o" ;
				}
				ssa[1] = dt;
				DshCE ce = new DshCE();
				// An empty event list is expanded to every id that DshCE reports, so the enable
				// flag is applied to all of them.
				if ( s2dc.count == 0 ) {
					s2dc.count = ce.id_count ;
					s2dc.ce_list = new uint[s2dc.count] ;
					string[] n = new string[s2dc.count];
					jret = ce.get_id_list( s2dc.ce_list , n , s2dc.count  );
				}
				ssa[2] = k.ToString();
				int i = 3 ;
				for ( int j = 0 ; j < s2dc.count ; j++ ) {
					jret = ce.set_ceid( s2dc.ce_list[j] );
					if ( jret < 0 ) { break ; }
					ce.set_enabled( ceed );
					// The id/name pairs go into the history only when the message named the events
					// itself; for the all-events case only the count 0 is stored.
					if ( k>0 ) {
						ssa[i++] = s2dc.ce_list[j].ToString();
						ssa[i++] = ce.name ;
					}
					if ( j==0 ) ce1 = s2dc.ce_list[j];
				}
				ce.Dispose();
				// If an event id is not accepted, the method returns after disposing ce, and no
				// history entry or refresh is made.
				if ( jret < 0 ) { return ; }
				class_hist hc = new class_hist();
				hc.put_hist_data(214, i, ssa);
				wm_msg.send_refresh_msg( formMain.TABX_CE, ce1 );
				wm_msg.send_refresh_msg_send( 214, class_control_constant.SECS_RECV_FLAG );

			}

		}
	}
}

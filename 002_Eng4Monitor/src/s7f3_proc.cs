/*
 * Decodes a process program message with DshPP and logs its time, ppid and body. Stream 7 writes
 * to history 106 and sends a refresh with the send flag. Any other stream writes to history 229,
 * sends a refresh with the receive flag and refreshes the PP tab for that ppid, unless the
 * function is 25, in which case nothing is logged.
 */
using ZalvaLin;

namespace PrinoRix
{
    class s7f3_proc
    {
        public static void s7f3(uint trid, ref DSHMSG smsg)
        {
            DshPP dshpp = new DshPP();
            int rc = dshpp.decode(ref smsg);
            if (rc == 0)
            {
                dshpp.set(); /* 受信したプロセスプログラムのヘッダ情報を解釈 */
                // The array has six slots, but only the first three are filled, and 3 is the count
                // passed to put_hist_data.
                string[] wk_rec = new string[6];
                wk_rec[0] = mon_hist.get_dtime();
                wk_rec[1] = dshpp.ppid;
                wk_rec[2] = dshpp.ppbody;
                if (smsg.stream == 7) /* stream 7の時*/
                {
                    mon_hist.hclass.put_hist_data(106, 3, wk_rec);
                    wm_msg.send_refresh_msg_send(106, class_control_constant.SECS_SEND_FLAG);
                }
                else if (smsg.function != 25)
                {
                    // Reached only when the stream is not 7 and the function is not 25.
                    mon_hist.hclass.put_hist_data(229, 3, wk_rec);
                    wm_msg.send_refresh_msg_send(229, class_control_constant.SECS_RECV_FLAG);
                    wm_msg.send_refresh_msg(formMain.TABX_PP, dshpp.ppid);
                }
            }
            // Dispose runs whether or not decoding succeeded.
            dshpp.Dispose(); /* すでに型チェックだから、エラーは起きない */
        } /*end of s7f3 */
    }
}

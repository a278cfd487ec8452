/*
 * Decodes an alarm report with DshAlarm. When decoding returns 0, it writes a six-field history
 * record under index 103 and posts two refresh messages with the send flag, one for the alarm tab
 * and one for index 103. The decoder is disposed whether or not decoding succeeded.
 */
using ZalvaLin;

namespace PrinoRix
{
    class s5f1_proc
    {
        /* ============================================ */
        /* s5f1_done	alarm state report				*/
        /* ============================================ */
        public static void s5f1(uint trid, ref DSHMSG smsg)
        {
            DshAlarm dshaid = new DshAlarm();
            int rc = dshaid.decode(ref smsg);
            if (rc == 0)
            {
                // Fields: [0] time, [1] alarm id, [2] name, [3] alarm code, [4] on/off state, [5]
                // alarm text.
                string[] wk_rec = new string[6];  /* s5f1が設定した時刻を使用 */
                wk_rec[0] = mon_hist.get_dtime();
                wk_rec[1] = dshaid.alid.ToString();
                wk_rec[2] = dshaid.name;
                wk_rec[3] = dshaid.alcd.ToString();
                wk_rec[4] = dshaid.on_off.ToString();
                wk_rec[5] = dshaid.altx;
                mon_hist.hclass.put_hist_data(103, 6, wk_rec);
                wm_msg.send_refresh_msg_send(formMain.TABX_AL, class_control_constant.SECS_SEND_FLAG);
                wm_msg.send_refresh_msg_send(103, class_control_constant.SECS_SEND_FLAG);
            }
            dshaid.Dispose(); /* すでに型チェック済み */
        }
    }
}

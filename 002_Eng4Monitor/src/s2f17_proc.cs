/*
 * Stores a three-field entry holding the date-time and two zeros. Stream 2 goes to history 102
 * with the send flag, and any other stream goes to 208 with the receive flag; each is followed by
 * a refresh for that index.
 */
using ZalvaLin;

namespace PrinoRix
{
    // S2F17とS2F21を纏めて処理する
    class s2f17_proc
    {
        public static void s2f17(uint trid, ref DSHMSG smsg)
        {
            string[] para = new string[3];
            para[0] = PrinoRix.mon_hist.get_dtime();
            // 応答のため仮に0を入れておく
            para[1] = (0).ToString();
            para[2] = (0).ToString();
            if (smsg.stream == 2)
            {
                mon_hist.hclass.put_hist_data(102, 3, para);
                wm_msg.send_refresh_msg_send(102, class_control_constant.SECS_SEND_FLAG);
            }
            else
            {
                mon_hist.hclass.put_hist_data(208, 3, para);

                wm_msg.send_refresh_msg_send(208, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

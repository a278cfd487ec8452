/*
 * Records the message time and two "0" fields in history. It uses history 100 with the send flag
 * when the message stream is 1, and history 200 with the receive flag otherwise.
 */
using System;
using ZalvaLin;
using System.Windows.Forms;

namespace PrinoRix
{
    class s1f1_proc
    {
        public static void s1f1(uint trid, ref DSHMSG smsg)
        {
            String st = mon_hist.get_dtime();

            String[] para = new string[3];
            para[0] = st;
            para[1] = "0";
            para[2] = "0";

            class_hist h_class = new class_hist();
            // The same three fields are stored in either branch; only the history number and the
            // refresh flag differ.
            if (smsg.stream == 1)
            {
                h_class.put_hist_data(100, 3, para);
                wm_msg.send_refresh_msg_send(100, class_control_constant.SECS_SEND_FLAG);
            }
            else
            {
                h_class.put_hist_data(200, 3, para);
                wm_msg.send_refresh_msg_send(200, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

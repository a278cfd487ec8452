/*
 * Stores a history entry under index 232 holding only the current date-time (count 1), then sends
 * a receive-side refresh for that index.
 */
using ZalvaLin;

namespace PrinoRix
{
    public class s7f19_proc
    {
        public static void s7f19(uint trid, ref DSHMSG smsg)
        {
            string[] para = new string[2];
            para[0] = PrinoRix.mon_hist.get_dtime();
            class_hist h_class = new class_hist();
            h_class.put_hist_data(232, 1, para);

            wm_msg.send_refresh_msg_send(232, class_control_constant.SECS_RECV_FLAG);
        }
    }
}

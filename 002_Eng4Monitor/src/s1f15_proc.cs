/*
 * Records a two-item history 204 entry, the time and "offline", then sends a receive refresh for
 * 204 to the main window.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    // s1f15：要求オフライン
    class s1f15_proc
    {
        public static void s1f15(UInt32 trid, ref DSHMSG smsg)
        {
            string dt = mon_hist.get_dtime();
            string[] temp_data = new string[3];
            temp_data[0] = dt;
            temp_data[1] = "offline";

            class_hist h = new class_hist();
            h.put_hist_data(204, 2, temp_data);

            wm_msg.send_refresh_msg_send(204, class_control_constant.SECS_RECV_FLAG);
        }
    }
}

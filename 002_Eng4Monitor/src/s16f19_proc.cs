/*
 * Records a received message in history 249 as three fields, the current date-time and two "0"
 * values, and then sends a refresh notice for history 249 flagged as received.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class s16f19_proc
    {
        public static void s16f19(uint trid, ref DSHMSG smsg)
        {
            String[] para = new string[3];
            para[0] = mon_hist.get_dtime();
            para[1] = "0";
            para[2] = "0";

            mon_hist.hclass.put_hist_data(249, 1, para);
            wm_msg.send_refresh_msg_send(249, class_control_constant.SECS_RECV_FLAG);
        }
    }
}

/*
 * Ignores the message body: logs history entry 250 with count 1 over a time-first array, then
 * sends a receive-side refresh.
 */
using ZalvaLin;
using System.Windows.Forms;

namespace PrinoRix
{
    class s16f21_proc
    {
        public static void s16f21(uint trid, ref ZalvaLin.DSHMSG smsg)
        {
            string[] sc = new string[3];
            sc[0] = mon_hist.get_dtime();
            sc[1] = "0";
            sc[2] = "0";
            mon_hist.hclass.put_hist_data(250, 1, sc);
            wm_msg.send_refresh_msg_send(250, class_control_constant.SECS_RECV_FLAG);
        }
    }
}

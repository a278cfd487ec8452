/*
 * Decodes a received S10F1 terminal message and stores the time, terminal id and text as a
 * three-field record under history index 110. It then posts a refresh marked as sent. If decoding
 * fails, nothing is recorded.
 */
using System;

namespace PrinoRix
{
    class s10f1_proc
    {
        public static void s10f1(UInt32 trid,ref ZalvaLin.DSHMSG smsg)
        {
            ZalvaLin.DshTermMsg msg = new ZalvaLin.DshTermMsg();

            int ret;
            ret = msg.decode(ref smsg);
            if (ret == 0)
            {
                string[] lv = new string[6];
                lv[0] = mon_hist.get_dtime();
                lv[1] = msg.tid.ToString();
                lv[2] = msg.text;
                mon_hist.hclass.put_hist_data(110, 3, lv);

                wm_msg.send_refresh_msg_send(110, class_control_constant.SECS_SEND_FLAG);
            }
            msg.Dispose();
        }
    }
}

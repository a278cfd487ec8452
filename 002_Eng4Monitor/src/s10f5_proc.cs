/*
 * Decodes an S10F5 multi-line terminal message and stores the time, terminal id, line count and
 * the lines under history index 236. It then posts a refresh marked as received.
 */
using System;

namespace PrinoRix
{
    class s10f5_proc
    {
        public static void s10f5(UInt32 trid,ref ZalvaLin.DSHMSG smsg)
        {
            ZalvaLin.DshTermMultiMsg msg = new ZalvaLin.DshTermMultiMsg();

            int ret;
            ret = msg.decode(ref smsg);
            if (ret == 0)
            {
                string[] lv = new string[256];
                lv[0] = mon_hist.get_dtime();
                lv[1] = msg.tid.ToString();
                lv[2] = msg.count.ToString();
                int m = 3;
                // The 256-slot array caps the copy at 253 lines. m ends as 3 plus the lines
                // copied, so a count of 2 gives m = 5.
                for (int i = 0; i < msg.count && 3 + i < lv.Length; i++)
                {
                    lv[3 + i] = msg.list[i];
                    m++;
                }
                mon_hist.hclass.put_hist_data(236, m, lv);
                wm_msg.send_refresh_msg_send(236, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

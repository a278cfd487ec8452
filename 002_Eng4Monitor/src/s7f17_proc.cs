/*
 * Records S7F17 id lists to history kind 231 as the time, the count and the ids, then sends
 * refresh 231.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class s7f17_proc
    {
        // Ｓ７Ｆ１７が届く都度呼ばれる
        public static void s7f17(UInt32 trid, ref DSHMSG smsg)
        {
            class_s7_ppid_list s7f17_class = new class_s7_ppid_list();
            string[] para = new string[512];

            // The time is filled before decoding; a failed decode logs nothing.
            para[0] = mon_hist.get_dtime();
            if (s7f17_class.decode(ref smsg) >= 0)
            {
                // Grows para to exactly 2 plus count, and i ends at 2 plus count.
                if (2 + s7f17_class.count > para.Length)
                    Array.Resize(ref para, 2 + s7f17_class.count);
                para[1] = s7f17_class.count.ToString();
                int i = 2;
                for (int x = 0; x < s7f17_class.count; x++)
                {
                    para[i++] = s7f17_class.id_list[x];
                }
                mon_hist.hclass.put_hist_data(231, i, para);

                wm_msg.send_refresh_msg_send(231, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

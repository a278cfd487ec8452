/*
 * Records S2F15 messages. Each decoded id is resolved to a name through DshEC, and the time, count
 * and id/name/value triples are logged to history kind 207, followed by refresh 207.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class s2f15_proc
    {
        public static void s2f15(UInt32 trid, ref DSHMSG smsg)
        {
            class_s2f15_decoder s2f15_class = new class_s2f15_decoder();

            int ret = s2f15_class.decode(ref smsg);
            if (ret < 0) return;

            string dgt = mon_hist.get_dtime();
            // Sized to at least 2 plus 3 per entry so every triple fits; for example, 5 entries
            // use 17 of 1024 slots.
            string[] req = new string[Math.Max(1024, 2 + 3 * s2f15_class.count)];
            req[0] = dgt;
            req[1] = s2f15_class.count.ToString();

            DshEC ec_class = new DshEC();
            int x = 2;
            for (int i = 0; i < s2f15_class.count; i++)
            {
                ret = ec_class.set_id(s2f15_class.id_list[i]);
                // An unresolved id stops the loop and, because ret stays negative, no record is
                // written at all.
                if (ret < 0)
                    break;
                req[x++] = s2f15_class.id_list[i].ToString();
                req[x++] = ec_class.name;
                string str_val = ZalvaLin.DshLib.DshPtrToFmtDataString(s2f15_class.val_list[i], s2f15_class.format_list[i], s2f15_class.size_list[i]);
                req[x++] = str_val;
            }
            ec_class.Dispose();
            s2f15_class.Dispose();

            if (ret >= 0)
            {
                class_hist h_class = new class_hist();
                h_class.put_hist_data(207, x, req);
                wm_msg.send_refresh_msg_send(207, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

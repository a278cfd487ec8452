/*
 * Decodes a received list of status variable IDs and stores them in history 202 as time, count and
 * one ID and name pair per ID, then notifies the main window. j ends at 2 + 2 × count, so three
 * IDs store 8 items, and the array always has at least 1024 slots.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    public class s1f11_proc
    {
        public  static void s1f11(UInt32 trid, ref DSHMSG smsg)
        {
            class_s1f11_decoder sv_class = new class_s1f11_decoder();

            int err;
            err = sv_class.decode(ref smsg);
            if (err < 0) return;

            string dt = mon_hist.get_dtime();
            string[] dt_list = new string[Math.Max(1024, 2 + 2 * sv_class.count)];
            dt_list[0] = dt;
            dt_list[1] = sv_class.count.ToString();
            int j = 2;

            DshSV sv = new DshSV();
            for (int i = 0; i < sv_class.count; i++)
            {
                // A failing set_id stops the loop and, through err, prevents the history write, so
                // a partial list is never stored.
                err = sv.set_id(sv_class.id_list[i]);
                if (err < 0)
                {
                    break;
                }
                dt_list[j++] = sv_class.id_list[i].ToString();
                dt_list[j++] = sv.name;
            }
            sv.Dispose();

            if (err >= 0)
            {
                class_hist h = new class_hist();
                h.put_hist_data(202, j, dt_list);

                wm_msg.send_refresh_msg_send(202, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

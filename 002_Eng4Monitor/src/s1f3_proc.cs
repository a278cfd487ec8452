/*
 * Decodes the message's id list and looks up the name for each id through DshSV. It stores the
 * date-time, the count and the id/name pairs as one history entry in slot 201, then posts a
 * refresh with the receive flag. A failed decode or any failed id lookup stores nothing.
 */
using  System;
using  System.Windows.Forms;

using  ZalvaLin;

namespace PrinoRix
{
    class s1f3_proc
    {
        public static void s1f3(uint trid, ref DSHMSG smsg)
        {
            class_s1f3_decoder dec = new class_s1f3_decoder();

            int  ret = dec.decode(ref smsg);
            if (ret < 0) {
                return;
            }
            string  dt = mon_hist.get_dtime();

            // Needs 2 + 2 per id: the date-time, the count, then one pair per id, with a floor of
            // 1024. For example, 3 ids fill 8 slots. Long math prevents int overflow.
            string[]  param = new string [Math.Max(1024L, 2L + 2L * dec.count)];

            param[0] = dt;
            param[1] = dec.count.ToString();

            int  x = 2;
            DshSV sv = new DshSV();

            for (int j = 0; j < dec.count; j++) {
                ret = sv.set_id(dec.id_list[j]);
                if (ret < 0) {
                    break;
                }
                param[x++] = dec.id_list[j].ToString();
                param[x++] = sv.name;
            }
            // The lookup object is disposed after the loop, whether it finished or broke.
            sv.Dispose();

            if (ret >= 0) {
                class_hist hist = new class_hist();
                // x equals the number of fields filled, for example 8 for 3 ids.
                hist.put_hist_data(201, x, param);

                wm_msg.send_refresh_msg_send(
                        201,
                        class_control_constant.SECS_RECV_FLAG
                );
            }
        }
    } // class s1f3_proc
} // namespace PrinoRix

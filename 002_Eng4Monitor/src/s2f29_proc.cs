/*
 * Handles a received message by decoding its ID list, looking each ID up in a DshEC object,
 * storing a history record of the time, the count and the ID/name pairs, and requesting a display
 * refresh for that history index.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class s2f29_proc
    {
        //-----------------------------------------------------------
        public static void s2f29(uint trid, ref DSHMSG smsg)
        {

            class_s2f29_decoder s2f29_id_decoder_core = new class_s2f29_decoder();

            int ret = s2f29_id_decoder_core.decode(ref smsg);

            // A message that fails to decode is dropped without a history entry.
            if (ret < 0)
                return;

            String now_dt =mon_hist.get_dtime();
            // The buffer holds at least 1024 fields and grows when the pairs need more; a count of
            // 3 fills 2 + 6 = 8 fields.
            String[] h_buf=new String [Math.Max(1024, 2 + (2 * s2f29_id_decoder_core.count))];
            h_buf[0] = now_dt;
            h_buf[1] = s2f29_id_decoder_core.count.ToString();
            int point=2;

            DshEC ec_core = new DshEC();
            for (int i = 0; i < s2f29_id_decoder_core.count; i++)
            {
                ret = ec_core.set_id(s2f29_id_decoder_core.id_list[i]);
                // The first ID that cannot be set stops the loop, and the check after Dispose then
                // skips both storing and refreshing.
                if (ret < 0)
                {
                    break;
                }
                h_buf[point++] = s2f29_id_decoder_core.id_list[i].ToString();
                h_buf[point++] = ec_core.name;
            }
            ec_core.Dispose();
            if (ret >= 0)
            {
                class_hist h_core = new class_hist();
                // point is the number of fields filled, so exactly those are stored.
                h_core.put_hist_data(class_hist.index_s2f29, point, h_buf);

                wm_msg.send_refresh_msg_send(class_hist.index_s2f29, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

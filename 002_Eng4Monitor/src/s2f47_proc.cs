/*
 * Handles a received message by decoding its ID list with class_s1f3_decoder, resolving each ID to
 * a name through a DshV object, and saving the time, the count and the ID/name pairs as one
 * history record before signalling a refresh.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    public class s2f47_proc
    {
        //-----------------------------------------------------------
        public static void s2f47(uint trid, ref DSHMSG smsg)
        {
            int ret;

            class_s1f3_decoder s1f3_id_decoder_core = new class_s1f3_decoder();

            ret = s1f3_id_decoder_core.decode(ref smsg);

            // Undecodable messages are ignored, and nothing is recorded.
            if (ret < 0)
                return;

            String now_dt=mon_hist.get_dtime();
            // Two leading fields plus two per ID, with 1024 as the minimum size; 4 IDs fill 10
            // fields.
            String[] h_buf=new String [Math.Max(1024, 2 + (2 * s1f3_id_decoder_core.count))];
            h_buf[0] = now_dt;
            h_buf[1] = s1f3_id_decoder_core.count.ToString();
            int point=2;

            DshV id_core = new DshV();
            for (int i = 0; i < s1f3_id_decoder_core.count; i++)
            {
                ret = id_core.set_id(s1f3_id_decoder_core.id_list[i]);
                // One unresolvable ID ends the loop, and because ret stays negative the record is
                // neither saved nor announced.
                if (ret < 0)
                {
                    break;
                }
                h_buf[point++] = s1f3_id_decoder_core.id_list[i].ToString();
                h_buf[point++] = id_core.name;
            }
            id_core.Dispose();
            if (ret >= 0)
            {
                class_hist h_core = new class_hist();
                // Only the point fields written are saved.
                h_core.put_hist_data(class_hist.index_s2f47, point, h_buf);
                
                wm_msg.send_refresh_msg_send(class_hist.index_s2f47, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

/*
 * Records S2F33 report definitions to history kind 212. The record is the time and report count,
 * then per report its id, name and variable count, followed by an id/name pair per variable.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class s2f33_proc
    {
        public static void s2f33(UInt32 trid, ref DSHMSG smsg)
        {
            class_s2f33_decoder s2f33_class = new class_s2f33_decoder();

            int ret = s2f33_class.decode(ref smsg);
            if (ret < 0) return;

            string dgt = mon_hist.get_dtime();
            string[] req = new string[1024];
            req[0] = dgt;
            req[1] = s2f33_class.count.ToString();

            DshReport rp_class = new DshReport();
            DshV v_class = new DshV();

            int x = 2;
            int rp_cnt;

            for (int i = 0; i < s2f33_class.count; i++)
            {
                ret = rp_class.set_rpid(s2f33_class.rp_list[i].rpid);
                if (ret < 0)
                    break;
                // Grows req exactly enough for this report; for example, one report with two
                // variables ends with x at 9.
                if (x + 3 + 2 * s2f33_class.rp_list[i].v_count > req.Length)
                    Array.Resize(ref req, x + 3 + 2 * s2f33_class.rp_list[i].v_count);
                req[x++] = s2f33_class.rp_list[i].rpid.ToString();
                req[x++] = rp_class.name;
                rp_cnt = s2f33_class.rp_list[i].v_count;
                req[x++] = rp_cnt.ToString();
                for (int j = 0; j < rp_cnt; j++)
                {
                    ret = v_class.set_id(s2f33_class.rp_list[i].vid_list[j]);
                    if (ret < 0)
                        break;
                    req[x++] = v_class.id.ToString();
                    req[x++] = v_class.name;
                }
                // A failed variable lookup also leaves the outer loop, so the record is dropped.
                if (ret < 0) break;
            }

            v_class.Dispose();
            rp_class.Dispose();
            // The history record and refresh 212 follow only when every report and variable was
            // resolved.
            if (ret >= 0)
            {
                class_hist h_class = new class_hist();
                h_class.put_hist_data(212, x, req);
                wm_msg.send_refresh_msg_send(212, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

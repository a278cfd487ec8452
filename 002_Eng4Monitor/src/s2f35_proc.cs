/*
 * Decodes a received CE definition message and, for each CEID and its RPIDs, looks up their names
 * through DshCE and DshReport. The IDs and names are appended to a flat history array, and each CE
 * is linked to its RPID list. The array is stored as history 213, followed by two refresh messages
 * carrying the first CEID, only if every lookup succeeded.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    // CES定義データ
    class s2f35_proc
    {
        public static void s2f35(uint trid, ref DSHMSG smsg)
        {
            class_s2f35_decoder ce_info = new class_s2f35_decoder();
            Int32 ret = ce_info.decode(ref smsg);
            if (ret < 0) return;

            string dt = PrinoRix.mon_hist.get_dtime();

            // Size example: two CEs with 1 and 3 reports need 2 + (3 + 2) + (3 + 6) = 16 slots;
            // the array is never smaller than 1024.
            Int32 para_size = 2;
            for (Int32 n = 0; n < ce_info.count; n++)
            {
                para_size += 3 + 2 * ce_info.ce_list[n].rp_count;
            }
            String[] para = new String[Math.Max(1024, para_size)];
            para[0] = dt;
            para[1] = ce_info.count.ToString();
            Int32 i = 2;

            DshReport rpt = new DshReport();
            DshCE ce = new DshCE();

            UInt32 ceid = 0;
            for (Int32 j = 0; j < ce_info.count; j++)
            {
                // CE-IDをセットする
                ret = ce.set_ceid(ce_info.ce_list[j].ceid);
                if (ret < 0)
                {
                    break;
                }
                para[i++] = ce_info.ce_list[j].ceid.ToString();
                para[i++] = ce.name;       // CE-NAME

                Int32 rp_count = ce_info.ce_list[j].rp_count;
                para[i++] = rp_count.ToString();
                UInt32[] rp_list;
                if (rp_count > 0)
                {
                    rp_list = new UInt32[rp_count];
                }
                else
                {
                    // With no reports, a one-element array is still passed so that set_ce_link
                    // receives an array, together with a count of 0.
                    rp_list = new UInt32[1];
                }

                for (Int32 k = 0; k < rp_count; k++)
                {
                    // RPIDをセットする
                    ret = rpt.set_rpid(ce_info.ce_list[j].rpid_list[k]);
                    if (ret < 0)
                    {
                        break;
                    }
                    rp_list[k] = ce_info.ce_list[j].rpid_list[k];
                    para[i++] = rpt.rpid.ToString();
                    para[i++] = rpt.name;       // RP-NAME
                }
                // A failed report lookup also ends the CE loop, so nothing is stored or refreshed.
                if (ret < 0) {
                    break;
                }

                // ＣＥとＲＰＩＤの紐付けを行う
                ce.set_ce_link(rp_count, rp_list);
                if (j == 0) ceid = ce_info.ce_list[0].ceid;
            }
            rpt.Dispose();
            ce.Dispose();

            if (ret >= 0)
            {
                class_hist h_class = new class_hist();
                // i, the next free slot, is the number of fields stored.
                h_class.put_hist_data(213, i, para);
                wm_msg.send_refresh_msg(4, ceid);

                wm_msg.send_refresh_msg_send(213, class_control_constant.SECS_RECV_FLAG);
            }

        }
    }
}

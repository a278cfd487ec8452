/*
 * Handles messages whose function is 21 or 25 by walking their item list. Each entry's CEID and
 * linked report IDs are registered on a DshCE object. Afterwards it records a history row for the
 * first CEID (function 25 excepted) and sends a refresh message carrying the last parsed CEID.
 * set_hist_info builds that row from the library's DshCE view of the CEID.
 */
using System;
using ZalvaLin;
using System.Windows.Forms;

namespace PrinoRix
{
    class class_s25f21
    {
        private const int MAX_BUF = 0x4000;

        public class_s25f21()
        {
        }
		
        //************************************ S25F21/F25
        public static void s25f21_proc(uint trid, ref ZalvaLin.DSHMSG mmsg)
        {
            // Function 21 is ignored until init_flag is set; function 25 is processed either way.
            if (control_info.init_flag == 0 && mmsg.function == 21) return;
            int n, length, k;
            int ret;
            int[] rpt_id = new int[1];
            uint ceid = 0;
            uint ceid_x = 0;
            int ce_info_count;

            ZalvaLin.DshCE msg_hdr = new ZalvaLin.DshCE();

            ZalvaLin.HSMS.D_InitItemGet(ref mmsg);

            //  L n
            length = ZalvaLin.HSMS.D_GetItem(ref mmsg, 0, IntPtr.Zero, 0);
            for (n = 0; n < length; n++)
            {
                ret = ZalvaLin.HSMS.D_GetItem(ref mmsg, 0, IntPtr.Zero, 0);
                // Each outer entry must be a two-element list; any other length ends parsing, with
                // ret set to -1.
                if (ret != 2) // L 2
                {
                    ret = -1;
                    break;
                }
                ret = ZalvaLin.HSMS.D_GetItem(ref mmsg, 44, ref ceid, 1); // CEID
                if (ret < 0)
                {
                    break;
                }

                msg_hdr.set_ceid(ceid);

                //  L m
                ce_info_count = ZalvaLin.HSMS.D_GetItem(ref mmsg, 0, IntPtr.Zero, 0);
                if (ce_info_count > 0)
                {
                    rpt_id = new int[ce_info_count];
                    for (k = 0; k < ce_info_count; k++)
                    {
                        ret = ZalvaLin.HSMS.D_GetItem(ref mmsg, 44, ref rpt_id[k], 1); // RPTID
                        if (ret < 0)
                        {
                            break;
                        }
                    }
                }
                if (ret < 0)
                {
                    break;
                }
                // Only the first CEID is kept for the history row, while the refresh call below
                // uses ceid, the last one parsed.
                if (n == 0) ceid_x = ceid;
                msg_hdr.set_ce_link(ce_info_count, rpt_id);
                //  L m
                //  L 2
                //    1 <CEID_n>    ::U4
                //    2 L m         ::L
                //      1 <RPTID_m> ::U4
            }
            // Function 25 skips the history row but still sends the refresh.
            if (mmsg.function != 25)
            {
                set_hist_info(ceid_x);
            }
            wm_msg.send_refresh_msg(4, ceid);
            
        }

        public static int set_hist_info(uint id)
        {
            int col = 0;
            class_hist ch = new class_hist();
            ZalvaLin.DshCE mce = new ZalvaLin.DshCE(id);
            // Makes room for at least 32 slots and at least 5 + 2 × rp_count; for example,
            // rp_count 20 gives 45 slots.
            string[] sc = new string[Math.Max(32, 5 + 2 * Math.Max(0, mce.rp_count))];

            sc[col++] = mon_hist.get_dtime();
            sc[col++] = mce.name;
            sc[col++] = id.ToString();
            sc[col++] = "LINK";
            sc[col++] = mce.rp_count.ToString();

            for (int n = 0; n < mce.rp_count; n++)
            {
                sc[col++] = mce.rpname_list[n];
                sc[col++] = mce.rpid_list[n].ToString();
            }

            // col is the number of filled columns: 5 fixed columns plus a name/ID pair per report,
            // so 3 reports give 11.
            ch.put_hist_data(504, col, sc);
            dsh_lib.var_update(sc[0], sc[1], 0);
            return 0;
        }
    }
}

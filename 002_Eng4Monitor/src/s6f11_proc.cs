/*
 * Flattens an event report message into one history record: time, event id, event name and report
 * count come first. Each report then adds its id, name and value count, and each value adds its
 * id, name and text. List values (format 0) also add MULTI_VAL and their element count, then
 * recurse into their elements. count_report and count_v predict the exact number of entries so the
 * shared para array can be enlarged before writing, which means they must stay in step with
 * set_report and set_v.
 */
namespace PrinoRix
{
    using ZalvaLin;
    internal class s6f11_proc
    {
        /// <summary>
        /// req_class, para_count and para are static and reused on every call; para only ever
        /// grows.
        /// </summary>
        private static DshCeContent req_class = new DshCeContent();
        private static int para_count = 0;
        private static string[] para = new string[0x100];

        public static void s6f11(uint trid, ref DSHMSG smsg)
        {
            DshLib.StartPerformanceTimer(1);
            para_count = 0;
            int num = req_class.decode(ref smsg);
            if (num == 0)
            {
                // Four header entries plus the size of each report. Example: one report holding
                // two scalar values needs 4 + 3 + 3 + 3 = 13 entries.
                int required = 4;
                for (int i = 0; i < req_class.count; i++)
                {
                    required += count_report(req_class.rp_list[i]);
                }
                if (required > para.Length)
                {
                    para = new string[required];
                }
                para[para_count++] = mon_hist.get_dtime();
                para[para_count++] = req_class.ceid.ToString();
                DshCE dh = new DshCE(req_class.ceid);
                para[para_count++] = dh.name;
                para[para_count++] = req_class.count.ToString();
                for (int i = 0; i < req_class.count; i++)
                {
                    set_report(req_class.rp_list[i], para, ref para_count);
                }
                mon_hist.hclass.put_hist_data(0x69, para_count, para);
                req_class.Dispose();
                dh.Dispose();
                wm_msg.send_refresh_msg_send(0x69, class_control_constant.SECS_SEND_FLAG);
                DshLib.StopPerformanceTimer(1);
            }
        }

        public static void set_report(DshRpContent rp_class, string[] para, ref int para_count)
        {
            uint rpid = rp_class.rpid;
            DshReport report = new DshReport(rpid);
            string name = report.name;
            para[para_count++] = rpid.ToString();
            para[para_count++] = name;
            para[para_count++] = rp_class.vid_count.ToString();
            for (int i = 0; i < rp_class.vid_count; i++)
            {
                set_v(rp_class.v_list[i], para, ref para_count);
            }
        }

        private static int count_report(DshRpContent rp_class)
        {
            // Three entries per report (id, name and value count) before its values.
            int n = 3;
            for (int i = 0; i < rp_class.vid_count; i++)
            {
                n += count_v(rp_class.v_list[i]);
            }
            return n;
        }

        private static int count_v(DshV_Value v_class)
        {
            // Three entries per value (id, name and text), plus two more for a list's marker and
            // count, followed by its nested values.
            int n = 3;
            if (v_class.format == 0)
            {
                n += 2;
                for (int i = 0; i < v_class.count; i++)
                {
                    n += count_v(v_class.v_L_list.list[i]);
                }
            }
            return n;
        }

        private static void set_v(DshV_Value v_class, string[] para, ref int para_count)
        {
            string name;
            uint vid = v_class.vid;
            DshV dh = new DshV(vid);
            string text = dh.name;
            para[para_count++] = vid.ToString();
            para[para_count++] = text;
            int format = v_class.format;
            if (format == 0)
            {
                // A list's text entry is its element count, which is repeated after MULTI_VAL.
                name = v_class.count.ToString();
            }
            else
            {
                name = DshLib.DshPtrToFmtDataString(v_class.value, format, 1);
                if (format == 0x10)
                {
                    // ASCII values (format 0x10) pass through class_dgv.check_a_string before they
                    // are stored.
                    name = class_dgv.check_a_string(name);
                }
            }
            para[para_count++] = name;
            if (format == 0)
            {
                para[para_count++] = class_control_constant.MULTI_VAL;
                para[para_count++] = v_class.count.ToString();
                for (int i = 0; i < v_class.count; i++)
                {
                    set_v(v_class.v_L_list.list[i], para, ref para_count);
                }
            }
        }
    }
}

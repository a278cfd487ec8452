/*
 * Decodes a limit list message and stores one history 217 record. The record holds the date-time
 * and variable count, and then for each variable its ID, name, limit count and each limit's ID
 * with upper and lower values. It then sends a refresh notice flagged as received. Nothing is
 * stored if decoding fails or a variable ID cannot be set.
 */
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class s2f45_proc
    {
        public static void s2f45(uint trid, ref DSHMSG smsg)
        {
            DshLimitList req_class = new DshLimitList();
            int ret = req_class.decode(ref smsg);
            if (ret < 0) return;

            string st = mon_hist.get_dtime();

            string[] para = new string[1024];
            int para_count = 0;

            // Buffer size is 2 header fields plus, per variable, 3 fields and 3 per limit. For
            // example, variables with 1 and 2 limits need 2 + 6 + 9 = 17 fields.
            int para_need = 2;
            for (int i = 0; i < req_class.count; i++)
            {
                para_need += 3 + 3 * req_class.list[i].count;
            }
            if (para_need > para.Length) para = new string[para_need];
            DshV v;

            para[para_count++] = st;
            para[para_count++] = req_class.count.ToString();

            v = new DshV();
            uint vid = 0;

            //  vid / name / count / [limitID / upper / lower]
            for (int i = 0; i < req_class.count; i++)
            {
                vid = req_class.list[i].vid;
                // A failed lookup stops the loop; both objects are still disposed before the early
                // return below.
                ret = v.set_id(vid);
                if (ret < 0) break;
                para[para_count++] = vid.ToString();
                para[para_count++] = v.name;
                int fmt = v.format;

                int n = req_class.list[i].count;
                para[para_count++] = n.ToString();
                for (int j = 0; j < n; j++)
                {
                    para[para_count++] = req_class.list[i].id_list[j].ToString();
                    // Upper and lower limits are formatted with the variable's own format code.
                    para[para_count++] = DshLib.DshPtrToFmtDataString(req_class.list[i].upper_db[j], fmt, 1);
                    para[para_count++] = DshLib.DshPtrToFmtDataString(req_class.list[i].lower_db[j], fmt, 1);
                }
            }
            v.Dispose();
            req_class.Dispose();

            if (ret < 0) return;

            class_hist h_class = new class_hist();
            h_class.put_hist_data(217, para_count, para);
            wm_msg.send_refresh_msg_send(217, class_control_constant.SECS_RECV_FLAG);

        }
    }
}

/*
 * Decodes an S2F49 message into a DshERCmd, flattens it into a string array, stores that as
 * history record 219 and sends a refresh message for 219. A failed decode returns without
 * recording anything. The array holds the time, objspec, command and parameter count, followed by
 * each parameter's fields as decode_para writes them. count_para predicts how many slots
 * decode_para will use for each parameter, so the array can be sized first.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    class s2f49_proc
    {
        #region "s2f49"
        static public void s2f49(uint trid ,ref DSHMSG smsg)
        {
            int para_count = 0;
            //decode spec
            DshERCmd erec = new DshERCmd();
            int rc = erec.decode(ref smsg);
            if (rc != 0)
            {
                return;
            }
            // The four header slots are time, objspec, cmd and count.
            long para_size = 4;
            for (int i = 0; i < erec.count; i++)
            {
                para_size += count_para(erec, i);
            }
            // The array has at least 256 slots. Example: one empty parameter (2) plus a
            // multi-attribute parameter with 2 entries (3+3*2=9) gives 4+2+9=15, so the array
            // still gets 256 slots.
            String[] para = new String[Math.Max(256L, para_size)];
            para[para_count++] = mon_hist.get_dtime();      //time
            para[para_count++] = erec.objspec;
            para[para_count++] = erec.cmd;
            para[para_count++] = erec.count.ToString();
            int ncount = erec.count;
            for (int i = 0; i < ncount; i++)
            {
                decode_para(erec, i, para, ref para_count);
            }
            // para_count, not the array length, says how many slots hold data.
            mon_hist.hclass.put_hist_data(219, para_count, para);
            wm_msg.send_refresh_msg_send(219, class_control_constant.SECS_RECV_FLAG);
        }

        /// <summary>
        /// Mirrors decode_para. A name with an empty value takes 2 slots, and a name, format and
        /// value take 3. Each list form adds a marker and a count after the name, then 2 or 3 slots
        /// per item. Any other multi_flag writes only the name.
        /// </summary>
        private static long count_para(DshERCmd info, int i)
        {
            if (info.list[i].count == 0) return 2;
            if ((info.list[i].multi_flag == 0) && (info.sub_list[i] == null)) return 3;
            // Math.Max stops a negative count from shrinking the size, and the long multiply
            // avoids int overflow.
            if ((info.list[i].multi_flag == 0) && (info.sub_list[i] != null)) return 3 + 2L * Math.Max(0, info.sub_list[i].count);
            if (info.list[i].multi_flag == 1) return 3 + 3L * Math.Max(0, info.mlist[i].count);
            return 1;
        }

        static void decode_para(DshERCmd info, int i, String[] para, ref int para_count)
        {
            // The first slot for every parameter is its name.
            para[para_count++] = info.list[i].para_list[0].name;
            if (info.list[i].count == 0)
            {
                para[para_count++] = "";
                return;
            }
            else if ((info.list[i].multi_flag == 0) && (info.sub_list[i] == null))
            {
                String v = DshLib.DshPtrToFmtDataString(info.list[i].para_list[0].value, info.list[i].para_list[0].format, info.list[i].para_list[0].size);
                para[para_count++] = format_name.get_name(info.list[i].para_list[0].format);
                para[para_count++] = v;
            }
            else if ((info.list[i].multi_flag == 0) && (info.sub_list[i] != null))
            {
                para[para_count++] = class_control_constant.MULTI_VAL;
                para[para_count++] = info.sub_list[i].count.ToString();
                for (int j = 0; j < info.sub_list[i].count; j++)
                {
                    para[para_count++] = format_name.get_name(info.sub_list[i].data_list[j].format);
                    String v = DshLib.DshPtrToFmtDataString(info.sub_list[i].data_list[j].value, info.sub_list[i].data_list[j].format, info.sub_list[i].data_list[j].size);
                    para[para_count++] = v;
                }
            }
            else if (info.list[i].multi_flag == 1)
            {
                para[para_count++] = class_control_constant.MULTI_ATTR;
                para[para_count++] = info.mlist[i].count.ToString();
                for (int j = 0; j < info.mlist[i].count; j++)
                {
                    para[para_count++] = info.mlist[i].para_list[j].name;
                    para[para_count++] = format_name.get_name(info.mlist[i].para_list[j].format);
                    String v = DshLib.DshPtrToFmtDataString(info.mlist[i].para_list[j].value, info.mlist[i].para_list[j].format, info.mlist[i].para_list[j].size);
                    para[para_count++] = v;
                }
            }
        }

        #endregion
    }
}

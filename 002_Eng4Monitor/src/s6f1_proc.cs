/*
 * Flattens trace data into a history record: time, trace id, sample number, sample time and group
 * size come first. Each group then adds its value count, followed by a name and text for each
 * value. reserve grows para by at least doubling before each group of writes, so large traces need
 * no precomputed size.
 */
namespace PrinoRix
{
    using ZalvaLin;
    using System;
    internal class s6f1_proc
    {
        public static void s6f1(uint trid, ref DSHMSG smsg)
        {
            DshTraceData data = new DshTraceData();
            if (data.decode(ref smsg) >= 0)
            {
                DshSV dh;
                string[] para = new string[0x200];
                int pc = 0;
                para[pc++] = mon_hist.get_dtime();
                para[pc++] = data.traceid;
                para[pc++] = data.sample_no.ToString();
                para[pc++] = data.sample_time;
                int num2 = data.trace_class.group_size;
                para[pc++] = num2.ToString();
                for (int i = 0; i < num2; i++)
                {
                    reserve(ref para, pc + 1);
                    para[pc++] = data.vid_count.ToString();
                    for (int j = 0; j < data.vid_count; j++)
                    {
                        reserve(ref para, pc + 2);
                        // Values are stored group by group while names come from svid_list[j]
                        // alone. For example, with vid_count 3, the third value of group 1 is
                        // list[5].
                        int num4 = (i * data.vid_count) + j;
                        dh = new DshSV(data.trace_class.svid_list[j]);
                        para[pc++] = dh.name;
                        para[pc++] = DshLib.DshPtrToFmtDataString(data.list[num4].value, data.list[num4].format, data.list[num4].size);
                        dh.Dispose();
                    }
                }
                mon_hist.hclass.put_hist_data(0x68, pc, para);
                wm_msg.send_refresh_msg_send(0x68, class_control_constant.SECS_SEND_FLAG);
                data.Dispose();
            }
        }

        private static void reserve(ref string[] para, int required)
        {
            if (required > para.Length)
            {
                Array.Resize(ref para, Math.Max(required, para.Length * 2));
            }
        }
    }
}

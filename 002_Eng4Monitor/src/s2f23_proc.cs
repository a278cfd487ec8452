/*
 * Decodes a received trace setup and registers it in DshTrace. It then stores the setup in history
 * 209 as time, trace ID, period, total sample, group size, SVID count and one ID and name pair per
 * SVID.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    class s2f23_proc
    {
        public static void s2f23(UInt32 trid, ref DSHMSG smsg)
        {
            // デコード
            DshTrace trace = new DshTrace();
            int err = trace.decode(ref smsg);
            if (err < 0) return;

            // DSHTRACEクラスに登録＝繰り返し周期確認用
            trace.set();

            // 履歴に登録
            string dtime = mon_hist.get_dtime();
            // j ends at 6 + 2 × svid_count, so two SVIDs store 10 items; the array keeps at least
            // 1024 slots.
            string[] dt = new string[Math.Max(1024, 6 + 2 * trace.svid_count)];
            dt[0] = dtime;
            dt[1] = trace.traceid;
            dt[2] = trace.dsper;
            dt[3] = trace.total_sample.ToString();
            dt[4] = trace.group_size.ToString();
            dt[5] = trace.svid_count.ToString();
            int j = 6;
            DshSV x = new DshSV();
            for (int i = 0; i < trace.svid_count; i++)
            {
                err = x.set_id(trace.svid_list[i]);
                if (err < 0)
                {
                    break;
                }
                dt[j++] = trace.svid_list[i].ToString();
                dt[j++] = x.name;
            }
            x.Dispose();

            // Both objects are disposed before err is checked, so they are released even when an
            // SVID lookup failure then skips the history write.
            trace.Dispose();

            if (err < 0)
            {
                return;
            }

            // 履歴保存
            class_hist h = new class_hist();
            h.put_hist_data(209, j, dt);

            // 送受信を通知
            wm_msg.send_refresh_msg_send(209, class_control_constant.SECS_RECV_FLAG);
        }
    }
}

/*
 * Records S3F23 port-group actions to history kind 221. The record is the time, action, group name
 * and parameter count, followed by a name/value pair per parameter, and refresh 221 is sent
 * afterwards.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class s3f23_proc
    {
        // Ｓ３Ｆ２３が届く都度呼ばれる
        public static void s3f23(UInt32 trid, ref DSHMSG smsg)
        {
            string[] d = new string[256];
            int para_count;
            int cnt = 0;

            DshPortGroupAction req_class = new DshPortGroupAction();
            int ret = req_class.decode(ref smsg);
            if (ret == 0)
            {
                d[cnt++] = mon_hist.get_dtime();
                d[cnt++] = req_class.action;
                d[cnt++] = req_class.group_name;

                para_count = req_class.count;
                d[cnt++] = para_count.ToString();
                // cnt is 4 at this point and each parameter adds two fields; 3 parameters end at
                // 10.
                if (cnt + 2 * para_count > d.Length)
                    Array.Resize(ref d, cnt + 2 * para_count);

                for (int i = 0; i < para_count; i++)
                {
                    decode_para(req_class, i, d, ref cnt);
                }

                // 履歴設定
                mon_hist.hclass.put_hist_data(221, cnt, d);

                // 「履歴更新」ボタンを押せるようにしたい
                wm_msg.send_refresh_msg_send(221, class_control_constant.SECS_RECV_FLAG);
            }
        }

        // Ｓ３Ｆ２３の　パラメータをデコードし、ハンドラから送られたときそのままに並ぶ形にしてparaに返し、有効なx値を返す
        private static void decode_para(DshPortGroupAction req_class, int i,string[] para, ref int para_count)
        {
            // Writes the name and then the value, rendered with size 1, at para_count and advances
            // it by two; para_count is the write index shared with the caller.
            int format;
            string data;

            format = req_class.list[i].format;
            para[para_count++] = req_class.list[i].name;
            data = ZalvaLin.DshLib.DshPtrToFmtDataString(req_class.list[i].value, format, 1);
            para[para_count++] = data;
        }
    }
}

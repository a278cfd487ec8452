/*
 * Decodes a received port-action message with DshPortAction and, on success, stores the date-time,
 * action, port, item count and a name/value pair per item as history 222, then sends a
 * receive-side refresh. A decode failure records nothing.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    class s3f25_proc
    {
        // ===============================================================================
        // function name    :    s3f25
        // description      :    3F25の受信メッセージ受信処理
        // return value     :    非値
        // parameter        :
        // ===============================================================================
        public static void s3f25(uint trid, ref DSHMSG smsg)
        {
            // 256 slots hold the 4 leading fields plus 2 per item, so up to 126 items fit.
            string[] para = new string[256];
            Int32 para_count = 0;
            DshPortAction req_class = new DshPortAction();
            Int32 ret = req_class.decode(ref smsg);
            if (ret == 0)
            {
                para[para_count++] = PrinoRix.mon_hist.get_dtime();
                para[para_count++] = req_class.action;
                para[para_count++] = req_class.port.ToString();
                Int32 count = req_class.count;
                para[para_count++] = count.ToString();
                for (int i = 0; i < count; i++)
                {
                    decode_para(req_class, i, para, ref para_count);
                }
                PrinoRix.mon_hist.hclass.put_hist_data(222, para_count, para);

                wm_msg.send_refresh_msg_send(222, class_control_constant.SECS_RECV_FLAG);

            }
        }

        // ===============================================================================
        // function name    :    decode_para
        // description      :    VIDURL解析
        // return value     :    非値
        // parameter        :
        // ===============================================================================
        private static void decode_para(DshPortAction req_class, Int32 i, string[] para, ref Int32 para_count)
        {
            string str;
            int format = req_class.list[i].format;

            // 項目名をセット
            para[para_count++] = req_class.list[i].name;

            // 値を文字列化してセット
            str = DshLib.DshPtrToFmtDataString(req_class.list[i].value, format, 1);
            para[para_count++] = str;
        }
    }
}

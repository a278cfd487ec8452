/*
 * Decodes a received remote command and stores it in history 215 as time, command, parameter count
 * and then each parameter's items, followed by a refresh to the main window. para_size counts in
 * advance how many strings decode_para and decode_sub_para will write, so the array is large
 * enough; it never has fewer than 512 slots. A decode error stores nothing.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    // リモートコマンド受信
    class s2f41_proc
    {
        public static void s2f41(UInt32 trid, ref DSHMSG smsg)
        {
            string[] temp_value;
            int data_count;
            int value_count = 0;

            // 要求クラスのデコードと要求内容の保存
            DshRCmd req_class = new DshRCmd();
            int err = req_class.decode(ref smsg);
            if (err >= 0)
            {
                // Three slots hold time, command and count. Example: one list parameter with two
                // plain items needs 3 + 4 + 2 × 2 = 11 strings.
                int size = 3;
                for (int i = 0; i < req_class.count; i++)
                {
                    size += para_size(req_class, i);
                }
                temp_value = new string[Math.Max(512, size)];

                temp_value[value_count++] = mon_hist.get_dtime();

                temp_value[value_count++] = req_class.cmd;
                temp_value[value_count++] = req_class.count.ToString();

                // 要求保存用情報の設定
                data_count = req_class.count;
                for (int i = 0; i < data_count; i++)
                {
                    decode_para(req_class, i, temp_value, ref value_count);
                }
                mon_hist.hclass.put_hist_data(215, value_count, temp_value);

                // メインウィンドウへの通知
                wm_msg.send_refresh_msg_send(215, class_control_constant.SECS_RECV_FLAG);
            }
        }

        private static int para_size(DshRCmd req_class, int i)
        {
            // A plain parameter writes its format name, name and value text, which makes three
            // strings.
            if (req_class.list[i].format != HSMS.ICODE_L)
            {
                return 3;
            }
            DshObjSubPara sub_list = req_class.sub_list[i];
            // A list parameter writes its format name, name, MULTI_VAL and item count, four
            // strings. Each plain item then adds 2, and each nested list item adds 1 because only
            // its format name is written.
            int size = 4;
            for (int j = 0; j < sub_list.count; j++)
            {
                size += (sub_list.list[j].format == HSMS.ICODE_L) ? 1 : 2;
            }
            return size;
        }

        private static void decode_para(DshRCmd req_class, int i, string[] para, ref int para_count)
        {
            string svalue;
            int format = req_class.list[i].format;

            para[para_count++] = format_name.get_name(format);
            if (format == HSMS.ICODE_L)
            {
                para[para_count++] = req_class.list[i].name;
                para[para_count++] = class_control_constant.MULTI_VAL;
                decode_sub_para(req_class.sub_list[i], para, ref para_count);
            }
            else
            {
                para[para_count++] = req_class.list[i].name;
                svalue = DshLib.DshPtrToFmtDataString(req_class.list[i].value, format, 1);
                para[para_count++] = svalue;
            }
        }

        private static void decode_sub_para(DshObjSubPara sub_list, string[] para, ref int para_count)
        {
            string svalue;
            int nkomoku = sub_list.count;
            para[para_count++] = nkomoku.ToString();
            for (int j = 0; j < nkomoku; j++)
            {
                int format = sub_list.list[j].format;

                para[para_count++] = format_name.get_name(format);
                // Nested list items store only their format name; their contents are not written.
                if (format == HSMS.ICODE_L)
                {
                }
                else
                {
                    svalue = DshLib.DshPtrToFmtDataString(sub_list.list[j].value, format, 1);
                    para[para_count++] = svalue;
                }
            }
        }
    }
}

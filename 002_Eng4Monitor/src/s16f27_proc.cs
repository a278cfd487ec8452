/*
 * Decodes a received message with DshCjCmd and, on success, stores a six-field history entry under
 * index 251, then sends a receive-side refresh for that index. A decode failure records nothing.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    class s16f27_proc
    {
        // ===============================================================================
        // function name    :    s16f27
        // description      :    16F27の受信メッセージ受信処理
        // return value     :    非値
        // parameter        :
        // ===============================================================================
        public static void s16f27(uint trid, ref DSHMSG smsg)
        {
            DshCjCmd s2f41 = new DshCjCmd();
            Int32 ret = s2f41.decode(ref smsg);
            if (ret == 0)
            {
                Int32 pit = 0;
                String[] para = new string[6];
                // Field layout: date-time, job ID, command, parameter flag (1 or 0), parameter
                // name and parameter value text. Without a parameter, the last two fields are
                // empty strings, so every entry has six fields.
                para[pit++] = PrinoRix.mon_hist.get_dtime();
                para[pit++] = s2f41.cjid;
                para[pit++] = s2f41.cmd.ToString();
                if (s2f41.para_flag)
                {
                    para[pit++] = (1).ToString();
                    para[pit++] = s2f41.obj_para.name;
                    // The parameter value is turned into text according to its own format code.
                    para[pit++] = DshLib.ptr_to_string(s2f41.obj_para.value, s2f41.obj_para.format);
                }
                else
                {
                    para[pit++] = (0).ToString();
                    para[pit++] = "";
                    para[pit++] = "";
                }
                PrinoRix.mon_hist.hclass.put_hist_data(251, pit, para);

                wm_msg.send_refresh_msg_send(251, class_control_constant.SECS_RECV_FLAG);

            }
        }
    }
}

/*
 * Decodes an S7F23 formatted process program with DshFPP and flattens it into history fields
 * through lib_fpp.put_hist_para, which returns the field count. If decoding fails or the count is
 * negative, nothing is logged; otherwise stream 7 goes to sent history 108 and other streams to
 * received history 233.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    // s7f23：フォーマット付きプロセスプログラム送信 (FPP)
    //   履歴は lib_fpp.put_hist_para の並び (class_s7f26_show が読む)
    class s7f23_proc
    {
        public static void s7f23(UInt32 trid, ref DSHMSG smsg)
        {
            string[] temp_value = new string[256];
            DshFPP fpp = new DshFPP();
            int count = -1;
            if (fpp.decode(ref smsg) >= 0)
            {
                count = lib_fpp.put_hist_para(fpp, temp_value, "");
            }
            fpp.Dispose();
            if (count < 0) return;

            if (smsg.stream == 7)
            {
                mon_hist.hclass.put_hist_data(108, count, temp_value);
                wm_msg.send_refresh_msg_send(108, class_control_constant.SECS_SEND_FLAG);
            }
            else
            {
                mon_hist.hclass.put_hist_data(233, count, temp_value);
                wm_msg.send_refresh_msg_send(233, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

/*
 * Handles a received list message. Before initialization finishes, a function-21 message is
 * ignored. Otherwise the message is decoded into DshFPP, converted into history fields, stored
 * under index 507, and followed by a refresh tagged with the decoded ID. A function-25 message is
 * decoded but neither stored nor announced.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    // LINE接続リスト
    class class_s33f21
    {
        public class_s33f21()
        {
        }
        // ===============================================================================
        // function name    :    s33f21_proc
        // description      :    33F21の受信メッセージ受信処理
        // return value     :    非値
        // parameter        :
        // ===============================================================================
        public static void s33f21_proc(UInt32 trid, ref DSHMSG mmsg)
        {
            // 初期化終了前の受信は無視する
            if (control_info.init_flag == 0 && mmsg.function == 21)
            {
                return;
            }

            int para_count = 0;

            // 接続リストを取得する
            DshFPP frompcb = new DshFPP();

            // A decode failure returns at once, before set or Dispose is called.
            int ret = frompcb.decode(ref mmsg);
            if (ret != 0)
            {
                return;
            }
            frompcb.set();
            string[] para = new string[128];
            // put_hist_para fills the 128-slot array with the "update" text as its mode argument
            // and returns how many slots it used.
            para_count = lib_fpp.put_hist_para(frompcb, para, "update");

            // 受信したS33F21を保存する。
            if (mmsg.function != 25)
            {
                mon_hist.hclass.put_hist_data(507, para_count, para);
                wm_msg.send_refresh_msg(7, frompcb.fppid);
            }
            frompcb.Dispose();
        }
    }

}

/*
 * Routes each message handed over by the poll loop to a handler chosen by its stream and function.
 * do_poll_msg_proc first tests the function for replies, then the stream ranges for change
 * notifications and engine messages, and otherwise treats the message as a primary. The three
 * switch methods key on stream*256+function and return whether a handler existed. The only state
 * is trid_disp_flag, which is set through set_trid_disp_flag and read for every message. An
 * unhandled pair is logged only when the log level is 2 or higher.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    // poll が受け取ったメッセージを、種類ごとの処理クラスへ振り分ける
    //   (コードは SECS2_MsgReg で登録したもの)
    //   S, F         : ホスト→装置 一次メッセージ（装置側から見た向き）
    //   S1+S, F      : もう一方の向きの一次メッセージ
    //                  （各 sxfy 処理が stream を見て 送信/受信 の履歴に分ける）
    //   S, R1+F      : ホストの応答（F は偶数）
    //   S, R2+F      : 装置の応答（F は偶数）
    //   101..113, 21/23/25 : EC,SV,DV,RP,CE,AL,PP,FPP,RCP,PRJ,CJ,CAR,SBS の変化通知
    //   99, x        : エンジン・通信ドライバの設定と状態
    //   100, 1       : 初期化終了
    public class poll_msg_proc
    {
        /// <summary>
        /// Offset on the stream for the other direction; subtracting it gives the plain stream,
        /// e.g. stream 0x51 (81) becomes 1. Stream 0x50 itself is not reduced, because the tests
        /// use stream &gt; S1.
        /// </summary>
        private const int S1 = 0x50;
        /// <summary>
        /// A function above R2 counts as an equipment reply, and one above R1 but not above R2 as a
        /// host reply, e.g. 0x83 is a host reply and 0xC3 an equipment reply; R2 must stay above R1
        /// for that order of tests.
        /// </summary>
        private const int R1 = 0x81;
        private const int R2 = 0xC1;

        /// <summary>
        /// do_poll_msg_proc uses S_EC and S_SBS as inclusive range bounds, so any new change stream
        /// must lie between them.
        /// </summary>
        private const int S_EC = 101;
        private const int S_SV = 102;
        private const int S_DV = 103;
        private const int S_RP = 104;
        private const int S_CE = 105;
        private const int S_AL = 106;
        private const int S_PP = 107;
        private const int S_FPP = 108;
        private const int S_RCP = 109;
        private const int S_PRJ = 110;
        private const int S_CJ = 111;
        private const int S_CAR = 112;
        private const int S_SBS = 113;

        /// <summary>
        /// Both values are above S1, so they, like 101..113, must be tested before the S1 offset
        /// branch.
        /// </summary>
        private const int S_ENG = 99;
        private const int S_INIT = 100;

        // 0:TrId 表示なし 1:TrId 表示あり（formLog の cbTrid）
        private static int trid_disp_flag = 0;

        /// <summary>
        /// Any non-zero flag turns on the extra TrId log line for every received message.
        /// </summary>
        public static void set_trid_disp_flag(int flag)
        {
            trid_disp_flag = flag;
        }

        public static void do_poll_msg_proc(uint trid, ref DSHMSG msg)
        {
            int stream = msg.stream;
            int function = msg.function;

            // The logged stream and function are the values as received, before any S1 offset is
            // removed.
            if (trid_disp_flag != 0)
            {
                formMain.fm.OutLog("*<-get S" + stream.ToString() + "F" + function.ToString() +
                                   " TrId=" + trid.ToString());
            }

            bool done;
            // Replies are recognised by function before any stream test, so a reply is never taken
            // for a change or engine message. Only msg.stream is normalised, e.g. stream 0x52 with
            // function 0xC3 reaches sxfy_E_rsp as stream 2; msg.function keeps its R1/R2 offset.
            if (function > R2)
            {
                // 装置の応答
                if (stream > S1) msg.stream = stream - S1;
                sxfy_E_rsp.msg_proc(ref msg);
                done = true;
            }
            else if (function > R1)
            {
                // ホストの応答
                if (stream > S1) msg.stream = stream - S1;
                sxfy_H_rsp.msg_proc(ref msg);
                done = true;
            }
            else if (stream >= S_EC && stream <= S_SBS)
            {
                done = chg_msg_proc(trid, ref msg);
            }
            else if (stream == S_ENG || stream == S_INIT)
            {
                done = eng_msg_proc(trid, ref msg);
            }
            else if (stream > S1)
            {
                done = pri_msg_proc(trid, stream - S1, ref msg);
            }
            else
            {
                done = pri_msg_proc(trid, stream, ref msg);
            }

            // done is false only when a switch fell into its default; the message is then dropped.
            if (!done && formMain.fm.fLog.get_log_level() >= 2)
            {
                formMain.fm.OutLog("poll_msg_proc: no proc S" + stream.ToString() + "F" + function.ToString());
            }
        }

        // 一次メッセージ（s は S1 を除いたストリーム）
        private static bool pri_msg_proc(uint trid, int s, ref DSHMSG msg)
        {
            // Key packs stream and function as s*256+function, which is unique while the function
            // stays within 0..255, e.g. S2F41 gives 2*256+41 = 553.
            switch (s * 256 + msg.function)
            {
                case 1 * 256 + 1: s1f1_proc.s1f1(trid, ref msg); break;
                case 1 * 256 + 3: s1f3_proc.s1f3(trid, ref msg); break;
                case 1 * 256 + 11: s1f11_proc.s1f11(trid, ref msg); break;
                case 1 * 256 + 13: s1f13_proc.s1f13(trid, ref msg); break;
                case 1 * 256 + 15: s1f15_proc.s1f15(trid, ref msg); break;
                case 1 * 256 + 17: s1f17_proc.s1f17(trid, ref msg); break;

                case 2 * 256 + 13: s2f13_proc.s2f13(trid, ref msg); break;
                case 2 * 256 + 15: s2f15_proc.s2f15(trid, ref msg); break;
                case 2 * 256 + 17: s2f17_proc.s2f17(trid, ref msg); break;
                case 2 * 256 + 23: s2f23_proc.s2f23(trid, ref msg); break;
                case 2 * 256 + 29: s2f29_proc.s2f29(trid, ref msg); break;
                case 2 * 256 + 31: s2f31_proc.s2f31(trid, ref msg); break;
                case 2 * 256 + 33: s2f33_proc.s2f33(trid, ref msg); break;
                case 2 * 256 + 35: s2f35_proc.s2f35(trid, ref msg); break;
                case 2 * 256 + 37: s2f37_proc.s2f37(trid, ref msg); break;
                case 2 * 256 + 41: s2f41_proc.s2f41(trid, ref msg); break;
                case 2 * 256 + 43: s2f43_proc.s2f43(trid, ref msg); break;
                case 2 * 256 + 45: s2f45_proc.s2f45(trid, ref msg); break;
                case 2 * 256 + 47: s2f47_proc.s2f47(trid, ref msg); break;
                case 2 * 256 + 49: s2f49_proc.s2f49(trid, ref msg); break;

                case 3 * 256 + 17: s3f17_proc.s3f17(trid, ref msg); break;
                case 3 * 256 + 23: s3f23_proc.s3f23(trid, ref msg); break;
                case 3 * 256 + 25: s3f25_proc.s3f25(trid, ref msg); break;
                case 3 * 256 + 27: s3f27_proc.s3f27(trid, ref msg); break;

                case 5 * 256 + 1: s5f1_proc.s5f1(trid, ref msg); break;
                case 5 * 256 + 3: s5f3_proc.s5f3(trid, ref msg); break;
                case 5 * 256 + 5: s5f5_proc.s5f5(trid, ref msg); break;

                case 6 * 256 + 1: s6f1_proc.s6f1(trid, ref msg); break;
                case 6 * 256 + 11: s6f11_proc.s6f11(trid, ref msg); break;
                case 6 * 256 + 15: s6f15_proc.s6f15(trid, ref msg); break;
                case 6 * 256 + 19: s6f19_proc.s6f19(trid, ref msg); break;
                case 6 * 256 + 23: s6f23_proc.s6f23(trid, ref msg); break;

                case 7 * 256 + 3: s7f3_proc.s7f3(trid, ref msg); break;
                case 7 * 256 + 5: s7f5_proc.s7f5(trid, ref msg); break;
                case 7 * 256 + 17: s7f17_proc.s7f17(trid, ref msg); break;
                case 7 * 256 + 19: s7f19_proc.s7f19(trid, ref msg); break;
                case 7 * 256 + 23: s7f23_proc.s7f23(trid, ref msg); break;
                case 7 * 256 + 25: s7f25_proc.s7f25(trid, ref msg); break;

                case 10 * 256 + 1: s10f1_proc.s10f1(trid, ref msg); break;
                case 10 * 256 + 3: s10f3_proc.s10f3(trid, ref msg); break;
                case 10 * 256 + 5: s10f5_proc.s10f5(trid, ref msg); break;

                case 14 * 256 + 9: s14f9_proc.s14f9(trid, ref msg); break;
                case 14 * 256 + 11: s14f11_proc.s14f11(trid, ref msg); break;

                case 15 * 256 + 3: s15f3_proc.s15f3(trid, ref msg); break;
                case 15 * 256 + 5: s15f5_proc.s15f5(trid, ref msg); break;
                case 15 * 256 + 7: s15f7_proc.s15f7(trid, ref msg); break;
                case 15 * 256 + 9: s15f9_proc.s15f9(trid, ref msg); break;
                case 15 * 256 + 13: s15f13_proc.s15f13(trid, ref msg); break;
                case 15 * 256 + 17: s15f17_proc.s15f17(trid, ref msg); break;

                case 16 * 256 + 5: s16f5_proc.s16f5(trid, ref msg); break;
                case 16 * 256 + 11: s16f11_proc.s16f11(trid, ref msg); break;
                case 16 * 256 + 15: s16f15_proc.s16f15(trid, ref msg); break;
                case 16 * 256 + 17: s16f17_proc.s16f17(trid, ref msg); break;
                case 16 * 256 + 19: s16f19_proc.s16f19(trid, ref msg); break;
                case 16 * 256 + 21: s16f21_proc.s16f21(trid, ref msg); break;
                case 16 * 256 + 27: s16f27_proc.s16f27(trid, ref msg); break;

                // Unlisted pairs return false so that do_poll_msg_proc can log them.
                default:
                    return false;
            }
            return true;
        }

        // 変化通知（F21:変更 F25:一括報告 は同じ処理、F23:CE/ALは有効無効、他は削除）
        //   処理クラスの番号は 21:EC 22:SV 23:DV 24:RP 25:CE 26:AL 27:PP 28:RCP 29:PRJ
        //   30:CJ 31:CAR 32:SBS 33:FPP
        private static bool chg_msg_proc(uint trid, ref DSHMSG msg)
        {
            // msg.stream is used directly because change streams carry no S1 offset.
            switch (msg.stream * 256 + msg.function)
            {
                // F21 and F25 of a stream share one handler. EC, SV, DV and RP have no F23 case,
                // and AL has no F21/F25 case, so those pairs fall to default.
                case S_EC * 256 + 21:
                case S_EC * 256 + 25: class_s21f21.s21f21_proc(trid, ref msg); break;
                case S_SV * 256 + 21:
                case S_SV * 256 + 25: class_s22f21.s22f21_proc(trid, ref msg); break;
                case S_DV * 256 + 21:
                case S_DV * 256 + 25: class_s23f21.s23f21_proc(trid, ref msg); break;
                case S_RP * 256 + 21:
                case S_RP * 256 + 25: class_s24f21.s24f21_proc(trid, ref msg); break;
                case S_CE * 256 + 21:
                case S_CE * 256 + 25: class_s25f21.s25f21_proc(trid, ref msg); break;
                case S_CE * 256 + 23: class_s25f23.s25f23_proc(trid, ref msg); break;
                case S_AL * 256 + 23: class_s26f23.s26f23_proc(trid, ref msg); break;
                case S_PP * 256 + 21:
                case S_PP * 256 + 25: class_s27f21.s27f21_proc(trid, ref msg); break;
                case S_PP * 256 + 23: class_s27f23.s27f23_proc(trid, ref msg); break;
                case S_FPP * 256 + 21:
                case S_FPP * 256 + 25: class_s33f21.s33f21_proc(trid, ref msg); break;
                case S_FPP * 256 + 23: class_s33f23.s33f23_proc(trid, ref msg); break;
                case S_RCP * 256 + 21:
                case S_RCP * 256 + 25: class_s28f21.s28f21_proc(trid, ref msg); break;
                case S_RCP * 256 + 23: class_s28f23.s28f23_proc(trid, ref msg); break;
                case S_PRJ * 256 + 21:
                case S_PRJ * 256 + 25: class_s29f21.s29f21_proc(trid, ref msg); break;
                case S_PRJ * 256 + 23: class_s29f23.s29f23_proc(trid, ref msg); break;
                case S_CJ * 256 + 21:
                // CJ is the only change stream handled inline. Before S100F1 sets init_flag, F21
                // is skipped while F25 is still recorded, and both paths return true, so a skipped
                // F21 is not logged as unhandled.
                case S_CJ * 256 + 25:
                    // 初期化終了前の F21 は無視する
                    if (control_info.init_flag == 0 && msg.function == 21) break;
                    lib_cj.cj_hist_proc(ref msg, 510, lib_cj.MARK_S30F21);
                    break;
                case S_CJ * 256 + 23: class_s30f23.s30f23_proc(trid, ref msg); break;
                case S_CAR * 256 + 21:
                case S_CAR * 256 + 25: class_s31f21.s31f21_proc(trid, ref msg); break;
                case S_CAR * 256 + 23: class_s31f23.s31f23_proc(trid, ref msg); break;
                case S_SBS * 256 + 21:
                case S_SBS * 256 + 25: class_s32f21.s32f21_proc(trid, ref msg); break;
                case S_SBS * 256 + 23: class_s32f23.s32f23_proc(trid, ref msg); break;
                default:
                    return false;
            }
            return true;
        }

        // エンジン・通信ドライバの設定と状態
        private static bool eng_msg_proc(uint trid, ref DSHMSG msg)
        {
            // Only four S99 functions and S100F1 are handled; every other S99/S100 pair returns
            // false.
            switch (msg.stream * 256 + msg.function)
            {
                case S_ENG * 256 + 3: s99f3_proc.s99f3(trid, ref msg); break;
                case S_ENG * 256 + 13: s99f13_proc.s99f13(trid, ref msg); break;
                case S_ENG * 256 + 23: s99f23_proc.s99f23(trid, ref msg); break;
                case S_ENG * 256 + 33: s99f33_proc.s99f33(trid, ref msg); break;
                // S100F1 sets the init_flag that the CJ branch in chg_msg_proc checks.
                case S_INIT * 256 + 1: s100f1_proc.s100f1(trid, ref msg); break;
                default:
                    return false;
            }
            return true;
        }
    }
}

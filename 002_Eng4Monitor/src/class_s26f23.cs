/*
 * Handles a received list of alarm ID and enable-flag pairs. Each pair is applied to one DshAlarm
 * object and written to history 505 as time, alarm name, ALID and "o" for enabled or "x" for
 * disabled. Each entry is followed by a refresh message that carries the ALID. Parsing stops at
 * the first malformed pair, and pairs handled before it stay recorded.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    class class_s26f23
    {
        // 最大バッファ
        private const int MAX_BUF = 0x4000;

        public static void s26f23_proc(UInt32 trid, ref DSHMSG mmsg)
        {
            int data_type;
            int idx;
            int err;

            bool tflag = false;

            DshAlarm x = new DshAlarm();

            UInt32 alid = 0;

            HSMS.D_InitItemGet(ref mmsg);

            // 最初は[
            err = HSMS.D_GetItem(ref mmsg, DshLib.ITEM_L, IntPtr.Zero, 0);
            // A zero or negative outer count skips the loop, so nothing is recorded.
            if (err > 0)
            {
                for (idx = 0; idx < err; idx++)
                {
                    // 2つ組で読み出し
                    data_type = HSMS.D_GetItem(ref mmsg, DshLib.ITEM_L, IntPtr.Zero, 0);
                    if (data_type != 2)
                    {
                        data_type = -1;
                        break;
                    }

                    data_type = HSMS.D_GetItem(ref mmsg, DshLib.ITEM_U4, ref alid, 1);
                    if (data_type < 0)
                    {
                        break;
                    }
                    // set_alid runs before the name is copied into dt[1], so the record carries
                    // the name for this ALID.
                    x.set_alid(alid);

                    data_type = HSMS.D_GetItem(ref mmsg, DshLib.ITEM_BOOLEAN, ref tflag, 1);
                    if (data_type < 0)
                    {
                        break;
                    }
                    x.set_enabled(tflag);

                    // 履歴用情報を作成
                    string[] dt = new string[10];
                    dt[0] = mon_hist.get_dtime();
                    dt[1] = x.name;
                    dt[2] = x.alid.ToString();
                    if (tflag)
                    {
                        dt[3] = "o";
                    }
                    else
                    {
                        dt[3] = "x";
                    }

                    // 履歴を作る場合も作らない場合もあるので常時保存
                    class_hist h = new class_hist();
                    // Only the first four slots are stored, although the array has ten.
                    h.put_hist_data(505, 4, dt);

                    // テストモードのときは変化表示＝エラーにならなただけ
                    if (control_info.init_flag == 1)
                    {
                        dsh_lib.var_update(dt[0], dt[1], 0);
                    }

                    // 送受信を通知
                    wm_msg.send_refresh_msg(5, alid);
                }
            }

        }
    }
}

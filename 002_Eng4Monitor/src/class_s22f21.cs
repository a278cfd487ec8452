/*
 * Handles an S22F21 message. It parses a list of id/value pairs and stores each value in the
 * shared variable area through DshSV. When the message carries exactly one pair, it also logs that
 * pair to history kind 1 and sends a refresh for its id. Function-21 messages are ignored until
 * initialization finishes, and after parsing the DshSV with id 8193 is set to 5 whatever the parse
 * result.
 */
using System;
using System.Windows.Forms;

using ZalvaLin;

namespace PrinoRix
{
	class class_s22f21
	{
        const int MAX_BUF = 16384;
        // ------------------------------------
        // S22F21が来たときの処理
        //
        // H→E 2016/01/24
        // ------------------------------------
        public class_s22f21()
        {
        }

        public static void s22f21_proc(UInt32 trid, ref DSHMSG mmsg)
        {
            // Until control_info.init_flag is set, messages with function 21 are dropped.
            if(control_info.init_flag==0 && mmsg.function == 21)
                return;
            int ok_flg, l_cnt;
            int ret = 0;
            uint temp_id = 0;

            int s_item;
            // 共有領域から変数を取る
            DshSV sv_class = new DshSV();
            IntPtr mem_id;

            // One 16384-byte unmanaged buffer receives every value and is freed near the end.
            mem_id = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(MAX_BUF);

            HSMS.D_InitItemGet(ref mmsg);
            // リスト数を求める．本当は１組のはずだが
            ok_flg = HSMS.D_GetItem(ref mmsg, 0, IntPtr.Zero, 0);
            l_cnt = 0;
            while (l_cnt < ok_flg)
            {

                ret = HSMS.D_GetItem(ref mmsg, 0, IntPtr.Zero, 0);
                // Each element must be a list of two items; anything else ends parsing with ret
                // set to -1.
                if (ret != 2)
                {
                    ret = -1;
                    break;
                }

                // svidを求める
                ret = HSMS.D_GetItem(ref mmsg, 44, ref temp_id, 1);
                if (ret < 0) break;

                // このリストのは何番目
                s_item = mmsg.next;

                // 値を求める
                ret = HSMS.D_GetItemExtA(ref mmsg, s_item, mem_id, MAX_BUF);
                if (ret < 0)
                    break;

                // 共有領域から変数を取る
                ret = sv_class.set_id(temp_id); if (ret < 0) break;

                ret = sv_class.set_value(mem_id); if (ret < 0) break;

                l_cnt++;
            }
            // History and refresh happen only for a single pair parsed without error, so a message
            // with zero or several pairs is stored but not logged.
            if (ok_flg == 1 && ret >= 0)
            {
                put_hist(temp_id);

                wm_msg.send_refresh_msg(1, temp_id);
            }
            sv_class.Dispose();
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(mem_id);

            // Runs on every path that gets past the init check.
            DshSV sv_class_ = new DshSV(8193);
            sv_class_.set_value(5);
            sv_class_.Dispose();
        }

        /// <summary>
        /// Writes a four-field record (time, id, name, value rendered by its format) to history
        /// kind 1, then passes the time and name to var_update with 0 as the third argument.
        /// </summary>
        public static void put_hist(uint id)
        {
            string[] para = new string[4];
            para[0] = mon_hist.get_dtime();

            DshSV sv_class = new DshSV(id);
            para[1] = id.ToString();
            para[2] = sv_class.name;
            para[3] = ZalvaLin.DshLib.ptr_to_string(sv_class.value, sv_class.format);

            mon_hist.hclass.put_hist_data(1, 4, para);
            dsh_lib.var_update(para[0], para[2], 0);
        }
    }
}

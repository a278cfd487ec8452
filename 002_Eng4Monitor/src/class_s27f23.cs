/*
 * Handles S27F23. It reads the job name from the message's first item and logs a "delete" record
 * to history kind 506. It then removes the job through DshPP, updates the variable list, and sends
 * refresh 6 with that name.
 */
using System;
using System.Windows.Forms;

using ZalvaLin;

namespace PrinoRix
{
	class class_s27f23
	{
        const int MAX_BUF = 16384;
        // ------------------------------------
        // S27F23 delete PRJobが来たときの処理
        //
        // H→E Prｼﾞｮﾌﾞdelete
        // ------------------------------------
        public class_s27f23()
        {
        }

        public static void s27f23_proc(UInt32 trid, ref DSHMSG mmsg)
        {
            int i;
            string name="";
            // 共有領域から変数を取る

            DshPP pp_class = new DshPP();
            IntPtr mem;

            // The 16384-byte buffer for the name is freed on every path.
            mem = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(MAX_BUF);
            HSMS.D_InitItemGet(ref mmsg);
            i = HSMS.D_GetItemExtA(ref mmsg, 16, mem, MAX_BUF);
            // Only a positive return from the ASCII read counts as a name; otherwise nothing is
            // logged or deleted.
            if (i > 0)
            {
                name = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(mem);
                string[] para = new string[8];

                para[0] = mon_hist.get_dtime();
                para[1] = "delete";
                para[2] = name;
                mon_hist.hclass.put_hist_data(506, 4, para);

                // The history record is written before the job is removed.
                pp_class.delete(name);
                dsh_lib.var_update(para[0], para[2], 1);

                wm_msg.send_refresh_msg(6, name);
            }
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(mem);
        }
	}
}

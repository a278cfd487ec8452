using System;
using System.Runtime.InteropServices;
using ZalvaLin;

namespace PrinoRix
{
    // s7f23：フォーマット付きプロセスプログラム送信 (PPID)
    class s7f23_proc
    {
        public static void s7f23(UInt32 trid, ref DSHMSG smsg)
        {
            string[] temp_value = new string[2];
            IntPtr fptr = Marshal.AllocCoTaskMem(100);

            HSMS.D_InitItemGet(ref smsg);
            temp_value[0] = mon_hist.get_dtime();
            HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 0);
            if (HSMS.D_GetItemExtA(ref smsg, 16, fptr, 100) >= 0)
            {
                temp_value[1] = Marshal.PtrToStringAnsi(fptr);
                if (smsg.stream == 7)
                {
                    mon_hist.hclass.put_hist_data(108, 2, temp_value);
                    wm_msg.send_refresh_msg_send(108, class_control_constant.SECS_SEND_FLAG);
                }
                else
                {
                    mon_hist.hclass.put_hist_data(233, 2, temp_value);
                    wm_msg.send_refresh_msg_send(233, class_control_constant.SECS_RECV_FLAG);
                }
            }
            Marshal.FreeCoTaskMem(fptr);
        }
    }
}

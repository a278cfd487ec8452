/*
 * Logs an S1F13 message with a timestamp and up to two text items from its body, stored as sent
 * history 101 when the stream is 1 and as received history 203 otherwise. The loop stops at the
 * first failed read, so items it did not reach stay empty strings.
 */
using System;
using System.Runtime.InteropServices;
using ZalvaLin;

namespace PrinoRix
{
    // s1f13：通信確立要求 (MDLN, SOFTREV)
    class s1f13_proc
    {
        public static void s1f13(uint trid, ref DSHMSG smsg)
        {
            String[] para = new string[3];
            para[0] = mon_hist.get_dtime();
            para[1] = "";
            para[2] = "";

            IntPtr ptr0 = Marshal.AllocCoTaskMem(100);
            HSMS.D_InitItemGet(ref smsg);
            // Reads the enclosing list header without storing it, so the loop starts at the first
            // item inside.
            HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 0);
            for (int i = 1; i < 3; i++)
            {
                if (HSMS.D_GetItemExtA(ref smsg, 16, ptr0, 100) < 0) break;
                para[i] = Marshal.PtrToStringAnsi(ptr0);
            }
            Marshal.FreeCoTaskMem(ptr0);

            class_hist h_class = new class_hist();
            if (smsg.stream == 1)
            {
                h_class.put_hist_data(101, 3, para);
                wm_msg.send_refresh_msg_send(101, class_control_constant.SECS_SEND_FLAG);
            }
            else
            {
                h_class.put_hist_data(203, 3, para);
                wm_msg.send_refresh_msg_send(203, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

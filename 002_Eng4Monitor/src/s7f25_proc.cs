/*
 * Reads every ASCII item of a received message and stores each one as its own two-item history
 * entry of the shared time and the text. Stream 7 messages go to history 109 with the send flag,
 * others to history 234 with the receive flag. The main window is notified after each entry.
 */
using System;
using ZalvaLin;
using System.Runtime.InteropServices;

namespace PrinoRix
{
    class s7f25_proc
    {
        public static void s7f25(UInt32 trid, ref DSHMSG smsg)
        {
            string[] temp_value = new string[256];

            IntPtr fptr;
            fptr = Marshal.AllocCoTaskMem(100);

            HSMS.D_InitItemGet(ref smsg);

            temp_value[0] = mon_hist.get_dtime();

            while (true)
            {
                // 16 = ASCII
                int sd = HSMS.D_GetItemExtA(ref smsg, 16, fptr, 100);
                // A negative result from the item read ends the loop; the 100-byte buffer is freed
                // after it.
                if (sd < 0)
                {
                    break;
                }
                temp_value[1] = Marshal.PtrToStringAnsi(fptr);

                if (smsg.stream == 7)
                {
                    mon_hist.hclass.put_hist_data(109, 2, temp_value);
                    wm_msg.send_refresh_msg_send(109, class_control_constant.SECS_SEND_FLAG);
                }
                else
                {
                    mon_hist.hclass.put_hist_data(234, 2, temp_value);
                    wm_msg.send_refresh_msg_send(234, class_control_constant.SECS_RECV_FLAG);
                }
            }
            Marshal.FreeCoTaskMem(fptr);
        }
    }
}

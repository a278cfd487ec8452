/*
 * Parses a message holding a name and a number and logs it with the time to history kind 116 for
 * stream 15, or 244 for any other stream. A refresh with the matching code follows only when
 * parsing succeeds.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class s15f17_proc
    {
        public static void s15f17(UInt32 trid, ref DSHMSG smsg)
        {
            // Stream 15 sends refresh 116 with the send flag; other streams send 244 with the
            // receive flag.
            if (setup_hist(ref smsg) == 0)
            {
                if (smsg.stream == 15)
                {
                    wm_msg.send_refresh_msg_send(116, class_control_constant.SECS_SEND_FLAG);
                }
                else
                {
                    wm_msg.send_refresh_msg_send(244, class_control_constant.SECS_RECV_FLAG);
                }
            }
        }

        private static int setup_hist(ref DSHMSG smsg)
        {
            string[] s15f17_para = new string[8]; 
            int count = 0;
            IntPtr ptr;
            int ret = -1;
            int item_ret;
            ptr = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(128);

            s15f17_para[0] = mon_hist.get_dtime();
            HSMS.D_InitItemGet(ref smsg);
            // The loop body runs at most once and acts as a block that any failed check leaves
            // with break, keeping ret at -1.
            for (; ; )
            {
                // The message must be a list of two items: an ASCII name of up to 128 bytes, then
                // one number.
                item_ret = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1);
                if (item_ret != 2)
                    break;
                item_ret = HSMS.D_GetItemExtA(ref smsg, 16, ptr, 128);
                if (item_ret < 0)
                    break;
                s15f17_para[1] = Marshal.PtrToStringAnsi(ptr);

                item_ret = HSMS.D_GetItem(ref smsg, smsg.next, ref count, 1);
                if (item_ret != 1)
                    break;
                s15f17_para[2] = count.ToString();
                class_hist h_class = new class_hist();
                {
                    // The record holds three fields: time, name and number.
                    if (smsg.stream != 15)
                        h_class.put_hist_data(244, 3, s15f17_para);
                    else
                        h_class.put_hist_data(116, 3, s15f17_para);
                }
                ret = 0;
                break;
            }
            // The buffer is freed whether or not parsing succeeded.
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ptr);
            return (ret);
        }
    }
}

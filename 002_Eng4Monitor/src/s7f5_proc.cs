/*
 * Reads successive items of format 16 as ANSI strings until D_GetItemExtA returns a negative
 * value. Each string is logged at once as its own history row with the time: stream 7 as 107 on
 * the send side, any other stream as 230 on the receive side.
 */
using System;
using System.Runtime.InteropServices;
using ZalvaLin;
using System.Windows.Forms;

namespace PrinoRix
{
    class s7f5_proc
    {
        public static void s7f5(uint trid, ref ZalvaLin.DSHMSG smsg)
        {
            string[] buf_list = new string[256];
            // A 100-byte unmanaged buffer is reused for every item and released after the loop.
            IntPtr ptr0 = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(100);
            ZalvaLin.HSMS.D_InitItemGet(ref smsg);
            buf_list[0] = mon_hist.get_dtime();
            while (true){
                int ret = ZalvaLin.HSMS.D_GetItemExtA(ref smsg, 16, ptr0, 100);
                if (ret < 0) break;
                // Each item overwrites buf_list[1]; the row is logged before the next read.
                buf_list[1] = Marshal.PtrToStringAnsi(ptr0);
                if (smsg.stream == 7)
                {
                    mon_hist.hclass.put_hist_data(107, 2, buf_list);
                    wm_msg.send_refresh_msg_send(107, class_control_constant.SECS_SEND_FLAG);
                }
                else
                {
                    mon_hist.hclass.put_hist_data(230, 2, buf_list);
                    wm_msg.send_refresh_msg_send(230, class_control_constant.SECS_RECV_FLAG);
                }
            }
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ptr0);
        }
    }
}

/*
 * Logs an S15F7 message to the monitor history: a timestamp and the first item read with format
 * code 0x10 into a 128-byte buffer. Stream 15 is stored as sent history 113, any other stream as
 * received history 241, and the matching refresh message follows the stored entry. Nothing is
 * logged when that read does not return a positive result.
 */
using System;
using System.Runtime.InteropServices;
using ZalvaLin;

namespace PrinoRix
{
    // s15f7：レシピ領域要求 (OBJSPEC)
    class s15f7_proc
    {
        public static void s15f7(uint trid, ref ZalvaLin.DSHMSG smsg)
        {
            string[] mesg = new string[2];
            IntPtr dbuf = Marshal.AllocCoTaskMem(128);
            mesg[0] = mon_hist.get_dtime();
            ZalvaLin.HSMS.D_InitItemGet(ref smsg);
            if (ZalvaLin.HSMS.D_GetItemExtA(ref smsg, 0x10, dbuf, 128) > 0)
            {
                mesg[1] = Marshal.PtrToStringAnsi(dbuf);
                class_hist hc = new class_hist();
                if (smsg.stream == 15)
                {
                    hc.put_hist_data(113, 2, mesg);
                    wm_msg.send_refresh_msg_send(113, class_control_constant.SECS_SEND_FLAG);
                }
                else
                {
                    hc.put_hist_data(241, 2, mesg);
                    wm_msg.send_refresh_msg_send(241, class_control_constant.SECS_RECV_FLAG);
                }
            }
            Marshal.FreeCoTaskMem(dbuf);
        }
    }
}

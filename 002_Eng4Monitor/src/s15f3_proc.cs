/*
 * Records an S15F3-type message and, only if a record was made, posts a refresh. Stream 15 goes to
 * index 111 with the send flag, and any other stream goes to index 239 with the receive flag.
 * setup_hist makes the same stream test when choosing the history index.
 */
using System;
using System.Runtime.InteropServices;

namespace PrinoRix
{
    class s15f3_proc
    {
        public static void s15f3(UInt32 trid,ref ZalvaLin.DSHMSG smsg)
        {
            if (setup_hist(ref smsg) == 0)
            {
		    if( smsg.stream == 15 ){
                       wm_msg.send_refresh_msg_send(111, class_control_constant.SECS_SEND_FLAG);
		    }
		    else{
                       wm_msg.send_refresh_msg_send(239, class_control_constant.SECS_RECV_FLAG);
		    }
            }
        }

        private static int setup_hist(ref ZalvaLin.DSHMSG smsg)
        {
            string[] lv = new string[8];
            int itype = 0;
            IntPtr strP = Marshal.AllocCoTaskMem(128);

            lv[0] = mon_hist.get_dtime();
            ZalvaLin.HSMS.D_InitItemGet(ref smsg);
            int ret = -1;
            // The loop runs at most once and each break is an early exit. It expects a two-item
            // list, then a string read into the 128-byte buffer, then one integer. Any mismatch
            // leaves ret at -1 and records nothing. Every path leaves through a break, so the
            // buffer is freed each time.
            while (true)
            {
                int num = 0;
                num = ZalvaLin.HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1);
                if (num != 2)
                {
                    break;
                }
                num = ZalvaLin.HSMS.D_GetItemExtA(ref smsg, 16, strP, 128);
                if (num < 0)
                {
                    break;
                }
                lv[1] = Marshal.PtrToStringAnsi(strP);
                num = ZalvaLin.HSMS.D_GetItem(ref smsg, smsg.next, ref itype, 1);
                if (num != 1)
                {
                    break;
                }
                lv[2] = itype.ToString();

                class_hist h_class = new class_hist();
		    if( smsg.stream == 15 ) h_class.put_hist_data(111, 3, lv);
		    else   h_class.put_hist_data(239, 3, lv);
                ret = 0;
                break;
            }
            Marshal.FreeCoTaskMem(strP);

            return ret;
        }
    }
}

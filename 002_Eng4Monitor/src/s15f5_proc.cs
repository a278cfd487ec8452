/*
 * Handles an incoming message by reading two ASCII items, storing them with the current date-time
 * as a three-field history entry, and then posting a refresh. Messages of stream 15 go to history
 * slot 112 with the send flag, and all others go to slot 240 with the receive flag. The refresh is
 * posted only when setup_hist returns 0, which means both items were read and stored.
 */
using  System;
using  System.Runtime.InteropServices;

using  ZalvaLin;

namespace PrinoRix
{
    class s15f5_proc
    {
        public static void s15f5(uint trid, ref DSHMSG smsg)
        {
            if (setup_hist(ref smsg) == 0) {
                if (smsg.stream == 15) {
                    wm_msg.send_refresh_msg_send(
                            112,
                            class_control_constant.SECS_SEND_FLAG
                    );
                } else {
                    wm_msg.send_refresh_msg_send(
                            240,
                            class_control_constant.SECS_RECV_FLAG
                    );
                }
            }
        }
        private static int setup_hist(ref DSHMSG smsg)
        {
            string[]  param = new string [8];
            // A 128-byte unmanaged buffer serves both strings, and each read overwrites it. It is
            // freed after the loop on every path.
            IntPtr  ps = Marshal.AllocCoTaskMem(128);
            param[0] = mon_hist.get_dtime();

            HSMS.D_InitItemGet(ref smsg);

            int  ret = -1;
            // The loop runs at most once. Each break leaves it early, so the one FreeCoTaskMem
            // call below is always reached.
            while (true) {
                int  itm = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1);
                // Unless the first item query returns 2, nothing is stored.
                if (itm != 2) {
                    break;
                }
                itm = HSMS.D_GetItemExtA(
                        ref smsg,
                        HSMS.ICODE_A,
                        ps,
                        128
                );
                // A negative result stops the parse, and ret stays -1, so no refresh is sent.
                if (itm < 0) {
                    break;
                }
                param[1] = Marshal.PtrToStringAnsi(ps);

                itm = HSMS.D_GetItemExtA(
                        ref smsg,
                        HSMS.ICODE_A,
                        ps,
                        128
                );
                if (itm < 0) {
                    break;
                }
                param[2] = Marshal.PtrToStringAnsi(ps);
                class_hist  hist = new class_hist();
                if (smsg.stream == 15) {
                    hist.put_hist_data(112, 3, param);
                } else {
                    hist.put_hist_data(240, 3, param);
                }
                // ret becomes 0 only after the entry is stored.
                ret = 0;
                break;
            }
            Marshal.FreeCoTaskMem(ps);
            return  ret;
        }
    }    // class s15f5_proc
}

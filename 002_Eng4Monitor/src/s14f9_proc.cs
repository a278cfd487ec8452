/*
 * Records the message in history 237 through lib_cj.cj_hist_proc, then sends a receive refresh for
 * 237 to the main window.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    class s14f9_proc
    {
        public static void s14f9(UInt32 trid, ref DSHMSG smsg)
        {
            lib_cj.cj_hist_proc(ref smsg, 237, 0);

            wm_msg.send_refresh_msg_send(237, class_control_constant.SECS_RECV_FLAG);
        }
    }
}

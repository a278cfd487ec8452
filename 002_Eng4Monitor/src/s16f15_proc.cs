/*
 * Records the message in history 247 through lib_prj.prj_hist_proc_multi, then sends a receive
 * refresh for 247.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    class s16f15_proc
    {
        public static void s16f15(UInt32 trid, ref DSHMSG smsg)
        {
            lib_prj.prj_hist_proc_multi(ref smsg, 247, 1);

            wm_msg.send_refresh_msg_send(247, class_control_constant.SECS_RECV_FLAG);
        }
    }
}

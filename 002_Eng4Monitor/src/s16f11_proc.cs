/*
 * Records an S16F11 process job create message as history 246 through the shared process job
 * decoder, then sends a received-side refresh.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    // s16f11：プロセスジョブ生成
    class s16f11_proc
    {
        public static void s16f11(UInt32 trid, ref DSHMSG smsg)
        {
            lib_prj.prj_hist_proc(ref smsg, 246, lib_prj.MARK_R16F11);

            wm_msg.send_refresh_msg_send(246, class_control_constant.SECS_RECV_FLAG);
        }
    }
}

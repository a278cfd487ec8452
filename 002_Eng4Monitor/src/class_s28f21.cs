/*
 * Records a received message in history 508 through lib_rcp.rcp_hist_proc, but drops F21 messages
 * while control_info.init_flag is 0.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    class class_s28f21
    {
        public static void s28f21_proc(UInt32 trid, ref DSHMSG mmsg)
        {
            if (control_info.init_flag == 0)
            {
                if (mmsg.function == class_control_constant.SECS_F21)
                {
                    return;
                }
            }

            lib_rcp.rcp_hist_proc(ref mmsg, 508, 2);
        }
    }
}

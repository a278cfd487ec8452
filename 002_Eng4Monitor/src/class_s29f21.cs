/*
 * Ignores function-21 messages until initialization finishes; otherwise passes the message to
 * lib_prj.prj_hist_proc with 509 and 2.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    class class_s29f21
    {
        public class_s29f21()
        {
        }

        public static void s29f21_proc( UInt32 trid, ref DSHMSG mmsg )
        {
            if(control_info.init_flag==0 && mmsg.function == 21)
                return;
            lib_prj.prj_hist_proc(ref mmsg, 509, 2);
        }
    }
}

/*
 * Sends a SECS-II request holding only stream s and function f through ZalvaLin.HSMS.D_SendRequest
 * and returns its result.
 */
using System;

namespace PrinoRix
{
    class class_send_msg
    {
        public static int send_SECS2_msg(Int32 s, Int32 f)
        {
            int res = 0;
            ZalvaLin.DSHMSG msg = new ZalvaLin.DSHMSG();
            msg.stream = s;
            msg.function = f;

            return ZalvaLin.HSMS.D_SendRequest(1, ref msg, ref res);
        }
    }
}

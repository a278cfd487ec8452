/*
 * Passes S31F21 messages to lib_car.car_hist_proc but drops function-21 messages while
 * control_info.init_flag is still 0.
 */
using ZalvaLin;

namespace PrinoRix
{
    class class_s31f21
    {
        #region "s31f21"
        public static void s31f21_proc(uint trid, ref DSHMSG mmsg)
        {
            if (control_info.init_flag == 0 && mmsg.function == 21) return;
            lib_car.car_hist_proc(ref mmsg, 511, 2);
        }
        #endregion
    }
}

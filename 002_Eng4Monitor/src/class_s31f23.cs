/*
 * Records a received car-change-result message in history by passing it to lib_car.car_hist_proc
 * with the S31F23 mark.
 */
using ZalvaLin;

namespace PrinoRix
{
  class class_s31f23
  {
    public static void s31f23_proc(uint trid, ref DSHMSG mmsg)
    {
      lib_car.car_hist_proc(ref mmsg, class_hist.car_chg_result_msg, lib_car.MARK_S31F23);
    }
  }
}

/*
 * Passes messages to lib_subst.subst_hist_proc with 512 and 2, but drops function 21 while
 * control_info.init_flag is still 0.
 */
namespace PrinoRix
  {
    class class_s32f21
      {

      public static void s32f21_proc(uint trid, ref ZalvaLin.DSHMSG mmsg)
        {
          if (control_info.init_flag == 0 && mmsg.function == 21) return;

          lib_subst.subst_hist_proc(ref mmsg, 512, 2);
        }

      }
  }

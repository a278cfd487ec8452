/*
 * Hands each message on to lib_cj.cj_hist_proc with the fixed values 510 and 3.
 */
namespace PrinoRix
  {
  class class_s30f23
    {

   public static void s30f23_proc(uint trid, ref ZalvaLin.DSHMSG mmsg)
      {
       lib_cj.cj_hist_proc(ref mmsg, 510, 3); 
      }
    }   
}

/*
 * Forwards the received message to lib_subst.subst_hist_proc with the fixed arguments 0x200 and 3;
 * trid is not read.
 */
namespace PrinoRix
{
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ZalvaLin;
    internal class class_s32f23
    {
        public static void s32f23_proc(uint trid, ref DSHMSG mmsg)
        {
            lib_subst.subst_hist_proc(ref mmsg, 0x200, 3);
        }
    }
}

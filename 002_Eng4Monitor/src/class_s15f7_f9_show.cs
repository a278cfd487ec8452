using System.Drawing;
using System.Windows.Forms;

using ZalvaLin;

// hist表示専用のクラス
// S15F7(113, 241) : [日付時刻, OBJSPEC]
// S15F9(114, 242) : [日付時刻, RCPSPEC]
// S1F15/S1F17 ([日付時刻, MODE]) と同じ並びなので, 見出しと幅だけ替えて使う

namespace PrinoRix
{
    class class_s15f7_f9_show : class_s1f15_f17_show
    {
        private const int CLM_SPEC = 2;

        public class_s15f7_f9_show()
        {
            // OBJSPEC and RCPSPEC strings are longer than MODE, so the column is widened.
            clm_size[CLM_SPEC] = 32;
        }

        public int show_s15f7_f9_hist(Form form, DataGridView dgv, int hx)
        {
            // S15F7 は OBJSPEC, S15F9 は RCPSPEC
            if (hx == 113 || hx == 241)
                header[CLM_SPEC] = "OBJSPEC";
            else
                header[CLM_SPEC] = "RCPSPEC";

            return (show_s1f15_f17_hist(form, dgv, hx));
        }
    }
}

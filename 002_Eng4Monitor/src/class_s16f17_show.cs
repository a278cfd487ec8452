/*
 * Shows S16F17 history through the inherited S7F20 list display. It changes only the header text
 * and stores the history index in title_hx before delegating.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalvaLin;

// hist表示専用のクラス
// S16F17(248) : [日付時刻, PRJOBID数, PRJOBID*]
// S7F20 (PPID のリスト) と同じ並びなので, 見出しと色だけ替えて使う

namespace PrinoRix
{
    class class_s16f17_show : class_s7f20_show
    {
        public class_s16f17_show()
        {
            header = new string[] { "番号", "日付時刻", "順位", "PRJOBID" };
        }

        public int show_s16f17_hist(Form form, DataGridView dgv, int hx)
        {
            title_hx = hx;
            return show_s7f20_hist(form, dgv, hx);
        }
    }
}

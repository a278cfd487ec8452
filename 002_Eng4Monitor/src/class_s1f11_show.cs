using System;
using System.Windows.Forms;

// hist表示専用のクラス
// S1F3(201), S1F11(202) : [日付時刻, SVID数, (SVID, SVNAME)*]
// 表示は class_s2f13_show (ECID, ECNAME) と同じ: 見出しと読み出し項目数だけ変える

namespace PrinoRix
{
    /// <summary>
    /// Shows the S1F3/S1F11 history through the S2F13 grid. Only the column headers and the number
    /// of items read differ.
    /// </summary>
    class class_s1f11_show : class_s2f13_show
    {
        public class_s1f11_show()
        {
            header = new string[] { "番号", "日付時刻", "順位", "SVID", "SVNAME" };
            // s1f3_proc, s1f11_proc の記録する項目数(最低1024)
            n_item = 1024;
            width_by_row = true;
        }

        public void show_s1f11_hist(Form f, DataGridView dgv, int hx)
        {
            show_s2f13_hist(f, dgv, hx);
        }

        // 読み出しバッファに収まる分だけ
        protected override int get_count(string[] temp_value)
        {
            // Each SV takes two slots after the first two fields. A 1024-entry buffer therefore
            // allows at most (1024 - 2) / 2 = 511 SVs.
            return Math.Min(base.get_count(temp_value), (temp_value.Length - 2) / 2);
        }
    }
}

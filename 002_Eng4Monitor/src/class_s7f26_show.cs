/*
 * Shows S7F23 and S7F26 history with the FPP change display, minus its operation column. The
 * constructor renumbers the later columns and drops index 2 from the header, alignment and width
 * arrays. Both show methods forward to show_fpp_chg_hist. width_count makes the table width depend
 * on the displayed row count.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ZalvaLin;

// hist表示専用のクラス
// S7F23(108, 233), S7F26(309, 434) : lib_fpp.put_hist_para の並び
// [日付時刻, FPPID, MDLN, SOFTREV, CCODE数, (CCODE, PPARM数, PPARM*)*]
// ｵﾍﾟﾚｰｼｮﾝ欄のない class_fpp_chg_show (FPP 更新履歴) の並びなので, その表示を使う

namespace PrinoRix
{
    class class_s7f26_show : class_fpp_chg_show
    {
        public class_s7f26_show()
        {
            // ｵﾍﾟﾚｰｼｮﾝ欄 (2) がない: その後の欄は 1 つ前, 見出し, 寄せ, 幅はそれを除いたもの
            N_CLM = 9;
            CLM_OPE = 0;
            CLM_ID = 2; CLM_MDLN = 3; CLM_SOFTREV = 4;
            CLM_ORDER = 5; CLM_CCODE = 6; CLM_ORDER_P = 7; CLM_PPARA = 8;
            // Dropping index 2 shortens a 10-entry array to 9, matching N_CLM.
            header = header.Where((x, i) => i != 2).ToArray();
            alig = alig.Where((x, i) => i != 2).ToArray();
            clm_size = clm_size.Where((x, i) => i != 2).ToArray();
            DBUF_SIZE = 256;
        }
        //-----------------------------------------------------------
        public void show_s7f26_hist(Form f, DataGridView dgv, int hx)
        {
            int max_width = 0;
            int max_height = 0;

            // No label, title text or id is passed. The measured width and height are discarded.
            show_fpp_hist(f, dgv, null, hx, "", ref max_width, ref max_height, "");
        }
        //-----------------------------------------------------------
        public void show_fpp_hist(Form f, DataGridView dgv, Label lab, int hx, string lab_txt, ref int max_width, ref int max_height, string id)
        {
            show_fpp_chg_hist(f, dgv, lab, hx, lab_txt, ref max_width, ref max_height, id);
        }
        //-----------------------------------------------------------
        // 表の幅 (ｽｸﾛｰﾙﾊﾞｰ分) は表示行数で決める
        protected override int width_count()
        {
            return row_count;
        }
    }
}

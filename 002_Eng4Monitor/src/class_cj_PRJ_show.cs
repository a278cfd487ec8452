/*
 * Shows a control job's CurrentPRJob list through the inherited CarInSpec table code, changing
 * only the column headers and the label text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    // CJ属性 CurrentPRJob (PRJobID のリスト) の表示
    // CarInSpec (ｷｬﾘｱID のリスト) と同じ文字列リストの表なので, 見出しだけ替えて使う
    class class_cj_PRJ_show : class_cj_CIS_show
    {
        public class_cj_PRJ_show()
        {
            header = new String[] { "番号", "PRJID" };
        }

        public void set_CurrentPrJob(DataGridView dgv, Label lab, DshCj cj_class, int index)
        {
            set_CarInSpec(dgv, lab, cj_class, index);
            // Assigned after set_CarInSpec, so this is the text the label ends up showing.
            lab.Text = "CurrentPRJob";
        }
    }
}

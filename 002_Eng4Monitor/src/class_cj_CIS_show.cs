/*
 * Fills a grid with the carrier ID text list of one control job attribute, one numbered row per
 * text, and then shows the grid and its label. Columns, height and alignment are all set up from
 * the list count before any cell is written, so the rows exist when the loop fills them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class class_cj_CIS_show
    {
        const int N_CLM = 2;
        const int CLM_CID = 1;

        protected String[] header = { "番号", "ｷｬﾘｱID" };
        DataGridViewContentAlignment[] alig =
        {
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft
        };

        int[] clm_size =
        {
            5, 24
        };

        Color DBG_CL_DEFAULT = class_dgv.col_cj_attr_data;
        Color CL_DEFAULT = class_dgv.col_cj_attr_header;

        public int attr_order = 0;

        int v_count = 0;
        int row_count = 0;

        public void set_CarInSpec(DataGridView dgv, Label lab, DshCj cj_class, int index)
        {
            lab.Text = "CarInSpec";
          
            // The attribute is picked by position in cj_class.attr_list, and its text_list count
            // serves as both the visible count and the row count used for sizing.
            int i = index;
            int c_count = cj_class.attr_list[i].text_list.count;
            v_count = c_count;
            row_count = v_count;

            class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, v_count, class_dgv.DEFAULT_ROWS);
            class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, CL_DEFAULT,
                DBG_CL_DEFAULT);
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            // Column 0 gets the 1-based position and column 1 the text, so a list of three texts
            // shows rows numbered "1", "2" and "3".
            for (int j = 0; j < c_count; j++)
            {
                dgv[0, j].Value = (j + 1).ToString();
                dgv[1, j].Value = cj_class.attr_list[i].text_list.text_list[j];
            }

            lab.Visible = true;
            dgv.Visible = true;

        }
    }
}

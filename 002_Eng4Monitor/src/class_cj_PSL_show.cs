/*
 * Fills a three-column grid with the row number, PRJob ID and state from the prj_state_list of the
 * cj_class attribute entry at index, then shows it and its label. On every call, width, columns,
 * height and alignment are set through class_dgv in that order before any cell is written.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
    class class_cj_PSL_show
    {
        const int N_CLM = 3;
        const int CLM_PSL_ID = 1;
        const int CLM_PSL_STATUS = 2;
        Color DBG_CL_DEFAULT = class_dgv.col_cj_attr_data;
        Color CL_DEFAULT = class_dgv.col_cj_attr_header;
        string[] header =
        {
            "番号",
            "PRJID",
            "STATUS",
        };
        DataGridViewContentAlignment[] alig =
        {
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleLeft,
          DataGridViewContentAlignment.MiddleCenter,
        };
        int[] clm_size =
        {
            5, 24, 8,
        };
        int v_count = 0;
        int row_count = 0;
        public void set_PRJobStatusList(DataGridView dgv, Label lab, ZalvaLin.DshCj cj_class, int index)
        {
            lab.Text = "PRJobStatusList";
            int i = index;
            int count = cj_class.attr_list[i].prj_state_list.count;
            // The row count equals the list count; with a count of 0 the helpers get zero rows and
            // the loop writes nothing.
            v_count = row_count = count;
            class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, v_count, class_dgv.DEFAULT_ROWS);
            class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, CL_DEFAULT, DBG_CL_DEFAULT);
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            for (int k = 0; k < count; k++)
            {
                dgv[0, k].Value = (k + 1).ToString();
                // prj_list and state_list are read with the same k, so both need at least count
                // entries.
                dgv[CLM_PSL_ID, k].Value = cj_class.attr_list[i].prj_state_list.prj_list[k];
                dgv[CLM_PSL_STATUS, k].Value = cj_class.attr_list[i].prj_state_list.state_list[k].ToString();
            }

            lab.Visible = true;
            dgv.Visible = true;
        }
        public int attr_order = 0;
    }
}

/*
 * Lists the pause event collection-event IDs of one control job attribute in a grid, each row
 * holding a 1-based number, the CEID and the event name looked up from that ID. The grid is sized
 * and aligned from the pause event count before the rows are filled, and the label and grid are
 * made visible only after filling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class class_cj_PEV_show
    {
        const int N_CLM = 3;
        const int CLM_CEID = 1;
        const int CLM_NAME = 2;

        String[] header = {"番号", "CEID", "CE NAME"};
        DataGridViewContentAlignment[] alig =
        {
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleRight,
            DataGridViewContentAlignment.MiddleLeft
        };

        int[] clm_size =
        {
            5, 6, 24
        };

        Color DBG_CL_DEFAULT = class_dgv.col_cj_attr_data;
        Color CL_DEFAULT = class_dgv.col_cj_attr_header;

        public int attr_order = 0;

        int v_count = 0;
        int row_count = 0;

        public void set_PauseEvent(DataGridView dgv, Label lab, DshCj cj_class, int index)
        {
            lab.Text = "PauseEvent";
            int n;
            DshCE ce;

            int i = index;
            // This one count drives the width, height and alignment setup as well as the loop
            // bound, so the grid has exactly one row per CEID.
            int q_count = cj_class.attr_list[i].pause_event.count;
            v_count = q_count;
            row_count = v_count;

            class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, v_count, class_dgv.DEFAULT_ROWS);
            class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, CL_DEFAULT,
                DBG_CL_DEFAULT);
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            for (n = 0; n < q_count; n++)
            {
                dgv[0, n].Value = (n + 1).ToString();
                dgv[1, n].Value = cj_class.attr_list[i].pause_event.ceid_list[n].ToString();

                // A DshCE is built from each CEID only to read its name, and it is disposed right
                // after, so no event object is kept from one row to the next.
                ce = new DshCE(cj_class.attr_list[i].pause_event.ceid_list[n]);
                dgv[2, n].Value = ce.name;
                ce.Dispose();
            }

            lab.Visible = true;
            dgv.Visible = true;
        }
    }
}

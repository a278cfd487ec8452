/*
 * Shows the date-time of each saved history entry for a given history index as a numbered grid
 * row. show_s2f17_hist sets the colours, loads the date-time list through
 * class_hist.get_hist_list, and sets up the columns on the first call only. It then sizes the grid
 * and the calling form and fills the rows, or a single "---" placeholder when the history is
 * empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoRix
{  
    class class_s2f17_show
    {
        public formMain fm = null;
        public Form f_caller = null;

        const int N_CLM = 2;
        const int CLM_TIME = 1;

        String[] header = {"番号", "日付時刻"};
        DataGridViewContentAlignment[] alig =
        {
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter
        };

        int[] clm_size =
        {
            5, 18
        };

        int hist_index = 0;
        int init_flag = 0;
        int hist_count = 0;
        DataGridView dgv = null;
        int max_height = 0;
        int max_width = 0;
        class_hist h_class = new class_hist();

        /// <summary>
        /// Filled by reference inside get_hist_list, and read by show_list one entry per row up to
        /// hist_count.
        /// </summary>
        public string[] dt_list;
 
        Color HBG_CL;
        Color DBG_CL_DEFAULT;

        public void show_s2f17_hist(Form f, DataGridView dgv, int hx)
        {
            this.dgv = dgv;
            hist_index = hx;
            f_caller = f;

            int no_data = 0;

            set_color();
            dgv.Top = 0;
            hist_count = get_hist_list();
            // With no entries, both no_data and hist_count become 1, so the grid gets one row for
            // the "---" placeholder.
            if (hist_count <= 0)
            {
                no_data = hist_count = 1;
            }     

            // Columns, headers and colours are applied once per instance; later calls reuse them
            // and only resize.
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, hist_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL,
                    DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, hist_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS,
                class_control_constant.FORM_H_MENU_OFFSET);
            if (no_data != 0) dgv[0, 0].Value = "---";
            else show_list();
        }

        private void show_list()
        {
            // The row count is set to the entry count before alignment and cell writes, so every
            // indexed row exists.
            dgv.RowCount = hist_count;
            class_dgv.setup_dgv_align(dgv, hist_count, alig, N_CLM);
            for (int i = 0; i < hist_count; i++)
            {
                dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
                dgv[0,i].Value = (i+1).ToString();
                dgv[0, i].Selected = false;
                dgv[1, i].Value = dt_list[i];
            }
            dgv[0, 0].Selected = true;
        }

        private int get_hist_list()
        {
            // The return value of class_hist.get_hist_list is taken as the entry count; the 3 and
            // 1 arguments are passed through unchanged.
            int rc = h_class.get_hist_list(hist_index, ref dt_list, 3, 1);
            return rc;
        }

        /// <summary>
        /// The header colour comes from the title colour for this history index, and the data
        /// background is white (255, 255, 255).
        /// </summary>
        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }
    }
}

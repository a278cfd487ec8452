/*
 * Reads stored records for one history index, each holding a time, an RMNSSPEC value and an
 * RMNEWNS value, and lists them one per row in a four-column grid. show_s15f5_hist keeps the form,
 * grid and index in fields and calls get_hist_list, which refreshes the time ListBox, the two
 * string arrays and the counters. It then builds the columns once, sets the height from row_count,
 * fills the rows with show_list and resizes the form. An empty history leaves a single "---" row.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PrinoRix
{
    class class_s15f5_show
    {
        public formMain fm = null;
        public Form f_caller = null;
        int hist_index = 0;
        int init_flag = 0;
        int hist_count = 0;
        private DataGridView dgv = null;
        public ListBox dt_list = new ListBox();
        /// <summary>
        /// Counts records actually read, one grid row each.
        /// </summary>
        int row_count = 0;
        string[] header = { "番号", "日付時刻", "RMNSSPEC", "RMNEWNS" };
        private DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[]
        {
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleLeft,
                        DataGridViewContentAlignment.MiddleLeft
        };
        /// <summary>
        /// Widths for number, time, old spec and new spec.
        /// </summary>
        int[] clm_size = { 5, 18, 24, 24 };
        private const int N_CLM = 4;
        private const int CLM_TIME = 1;
        private const int CLM_SPEC = 2;
        private const int CLM_NSPEC = 3;

        public string[] spec_list;
        public string[] new_spec_list;

        int max_height = 0, max_width = 0;
        private System.Drawing.Color HBG_CL;
        private System.Drawing.Color DBG_CL_DEFAULT;

        class_hist h_class = new class_hist();

        //-----------------------------------------------------------
        private void set_color()
        {
            // The header color is taken from the history index, and the data background is white.
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(0xff, 0xff, 0xff);
        }
        //-----------------------------------------------------------
        public void show_s15f5_hist(Form f, DataGridView dgv, int hx)
        {
            f_caller = f;
            this.dgv = dgv;
            hist_index = hx;
            int no_data_flag = 0;

            dgv.Top = 0;

            // Only the fields it sets are used afterwards; its return value is not.
            get_hist_list();
            if (hist_count <= 0)
            {
                // Row and record counts become 1, so the grid holds just the placeholder row.
                row_count = 1;
                hist_count = 1;
                no_data_flag = 1;
            }

            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                // The columns are built with class_dgv.DEFAULT_ROWS rows; the real height is
                // applied right after.
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT,
                     false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);

                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            
            if (no_data_flag != 0)
                dgv[0, 0].Value = "---";
            else
                show_list(row_count);

            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

        }
        //-----------------------------------------------------------
        private void show_list(int row_count)
        {
            // Fills one row per record, numbering from 1 and giving each row the standard height.
            // The time comes from the ListBox item at the same index as the two spec arrays.
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            int srow = 0;
            for (int i = 0; i < hist_count; i++)
            {
                dgv.Rows[srow].Height = class_dgv.ROW_HEIGHT;
                dgv[0, srow].Value = (i + 1).ToString();
                dgv[0, srow].Selected = false;
                dgv[CLM_TIME, srow].Value = dt_list.Items[i].ToString();
                dgv[CLM_SPEC, srow].Value = spec_list[i];
                dgv[CLM_NSPEC, srow].Value = new_spec_list[i];
                srow++;
            }
            // The top-left cell is selected once all rows are written.
            dgv[0, 0].Selected = true;

        }
        //-----------------------------------------------------------
        int get_hist_list()
        {
            // Refills the lists under the history lock and returns the count the store reports.
            // Each record is read into a fresh ten-field buffer, and the first three fields give
            // the time, the spec and the new spec.
            int ret = 0;
            row_count = 0;
            int j = 0;

            hist_count = h_class.get_hist_count(hist_index);

            if (hist_count <= 0)
                return 0;

            // Old ListBox items are removed only when there is at least one record to load.
            dt_list.Items.Clear();
            spec_list = new string[hist_count];
            new_spec_list = new string[hist_count];

            h_class.lock_hist("class_s15f5_show.get_hist_list");
            for (int i = 0; i < hist_count; i++)
            {
                string[] h_buf = new string[10];
                j = 0;
                ret = h_class.get_hist_data(hist_index, 0, 10, h_buf);
                if (ret < 0)
                {
                    break;
                }
                dt_list.Items.Add(h_buf[j++]);
                spec_list[i] = h_buf[j++];
                new_spec_list[i] = h_buf[j++];
                row_count++;
            }
            h_class.unlock_hist("class_s15f5_show.get_hist_list");

            return hist_count;
        }
    }
}

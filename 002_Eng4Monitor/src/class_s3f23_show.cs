/*
 * Reads history index 221 and shows it in a DataGridView. Each record holds a time, an action, a
 * group name and a counted list of attribute name/value pairs, and is expanded into one grid row
 * per attribute. show_s3f23_hist stores the form and grid, picks colors and reads the history.
 * show_s3f23_dgv reads it again, sizes the grid and fills it through show_list. Style setup runs
 * only on this instance's first display.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrinoRix;

namespace PrinoRix
{
    class class_s3f23_show
    {
        /// <summary>
        /// Column 0 holds the record number. The constants below are the grid indexes of the other
        /// columns.
        /// </summary>
        private const int N_CLM = 7;       /* CLM数 */
        private const int CLM_TIME = 1;     /* CLM-1  受信時間 */
        private const int CLM_ACTION = 2;   /* CLM-2  ACTION */
        private const int CLM_GNAME = 3;    /* CLM-3  GROUP名 */
        private const int CLM_ORDER = 4;    /* CLM-4  順位 */
        private const int CLM_ATTR_NAME = 5;/* CLM-5  属性名 */
        private const int CLM_ATTR_VAL = 6; /* CLM-6  属性値 */
        public string[] dt_list;
        public string[] action_list;
        public string[] gname_list;
        private class_attr_list[] attr_list;

        private Color HBG_CL;            /* データグリッドビュータイトルセル背景色 */
        private Color DBG_CL_DEFAULT;    /* データグリッドビューデフォルトセル背景色 */

        public formMain fm = null;
        public System.Windows.Forms.Form f_caller = null;
        private int hist_index = 0;
        private int init_flag = 0;
        private int hist_count = 0;
        private System.Windows.Forms.DataGridView dgv = null;
        /// <summary>
        /// The number of grid rows needed, which is the sum of attribute counts, with 1 for each
        /// record that has none.
        /// </summary>
        private int row_count = 0;
        /// <summary>
        /// Kept across calls and passed by reference to the form-size adjustment.
        /// </summary>
        private int max_height = 0;
        private int max_width = 0;
        private class_hist h_class = new class_hist();
        private string[] header = { "番号", "日付時刻", "ACTION", "GROUP", "順位", "属性名", "属性値" };
        private DataGridViewContentAlignment[] alig = {DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleRight };
        private int[] clm_size = { 5, 18, 28, 10, 6, 12, 12 };

        /// <summary>
        /// hx only chooses the title color. The data always comes from history index 221.
        /// </summary>
        public int show_s3f23_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;

            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 0);
            hist_count = get_hist_list();
            show_s3f23_dgv();
            return hist_count;
        }

        private int get_hist_list()
        {
            hist_count = h_class.get_hist_count(221);

            // Returns 0 and leaves the arrays and row_count from the previous read unchanged.
            if (hist_count <= 0) return 0;

            dt_list = new string[hist_count];
            action_list = new string[hist_count];
            gname_list = new string[hist_count];
            attr_list = new class_attr_list[hist_count];
            // Record layout: [0] time, [1] action, [2] group, [3] attribute count n, then n
            // name/value pairs from index 4. For n=3 the values are at 5, 7 and 9, and row_count
            // grows by 3.
            string[] wk_hist = new string[100];
            row_count = 0;

            // The lock is held for the whole read loop and released after it, including after a
            // break.
            h_class.lock_hist("class_s3f23_show.get_hist_list");
            for (int m = 0; m < hist_count; m++)
            {
                int ix = 0;
                int r1 = h_class.get_hist_data(221, m,
                                                (uint)wk_hist.Length, wk_hist);
                if (r1 < 0)
                {
                    break;
                }
                dt_list[m] = wk_hist[ix++];
                action_list[m] = wk_hist[ix++];
                gname_list[m] = wk_hist[ix++];
                attr_list[m] = new class_attr_list();
                int n = Convert.ToInt32(wk_hist[ix++]);
                attr_list[m].count = n;
                if (n > 0)
                {
                    attr_list[m].list = new class_attr[n];
                    for (int n2 = 0; n2 < n; n2++)
                    {
                        attr_list[m].list[n2] = new class_attr();
                        attr_list[m].list[n2].name = wk_hist[ix++];
                        attr_list[m].list[n2].val = wk_hist[ix++];

                    }
                    // row_count becomes the total number of grid rows. For counts 3, 0 and 2 it
                    // reaches 3 + 1 + 2 = 6.
                    row_count += n;
                }
                else
                {
                    row_count++;
                }
            }
            h_class.unlock_hist("class_s3f23_show.get_hist_list");
            return hist_count;
        }

        /// <summary>
        /// Sets the same title and cell colors that show_s3f23_hist sets, using the stored
        /// hist_index.
        /// </summary>
        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
        }

        private void show_s3f23_dgv()
        {
            int no_hist = 0;

            dgv.Top = 0;
            // Reads the history again so that hist_count and row_count reflect current data at
            // display time.
            get_hist_list(); /* hist_countを更新 */
            // An empty history gets a single "---" placeholder row. This path does not set
            // dgv.RowCount itself.
            if (hist_count <= 0)
            {
                row_count = hist_count = 1; no_hist = 1;
            }
            if (init_flag == 0)
            {/* init-0 datagridview style */
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS,
                    8, class_dgv.ROW_HEIGHT, false,
                    clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }

            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (no_hist != 0)
            {
                dgv[0, 0].Value = "---";
            }
            else
                show_list(row_count);
            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS,
                    class_control_constant.FORM_H_MENU_OFFSET);
        }

        /*	dgv.RowCount = row_count;に、共通変数hist_countのデータを格納する */
        private void show_list(int row_count)
        {
            // Row count and per-row alignment are set before any cell is written.
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);


            int dgv_row = 0;
            // Columns 0–3 are written only on a record's first row, and each attribute adds a row
            // with its order, name and value.
            for (int r1 = 0; r1 < hist_count; r1++)
            {
                dgv.Rows[dgv_row].Height = class_dgv.ROW_HEIGHT;
                dgv[0 /*CLM_NO*/, dgv_row].Value = (r1 + 1).ToString();
                dgv[0 /*COL_NO*/, dgv_row].Selected = false;
                dgv[1 /*CLM_TIME*/, dgv_row].Value = dt_list[r1];
                dgv[CLM_ACTION, dgv_row].Value = action_list[r1];
                dgv[CLM_GNAME, dgv_row].Value = gname_list[r1];
                if (attr_list[r1].count > 0)
                {
                    for (int n = 0; n < attr_list[r1].count; n++)
                    {
                        dgv[CLM_ORDER, dgv_row].Value = n.ToString();
                        dgv[CLM_ATTR_NAME, dgv_row].Value = attr_list[r1].list[n].name;
                        // The post-increment moves to the next row only after the value cell of
                        // the current attribute is written.
                        dgv[CLM_ATTR_VAL, dgv_row++].Value = attr_list[r1].list[n].val;
                    }
                }
                else
                {
                    dgv_row++;
                }
            }

            dgv[0 /*COL_NO*/, 0].Selected = true;
        }

    }

}

/*
 * Shows the entries of history 222 as grid rows: each entry's date-time, action and port, followed
 * by one row per attribute name/value pair it carries. show_s3f25_hist stores the form and grid,
 * takes colours from the given index, and loads the history. show_s3f25_dgv then reloads, sets up
 * columns on the first call only, sizes the grid, fills it or writes a "---" placeholder, and
 * resizes the form. row_count computed during parsing must match the rows show_list writes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoRix
{
    class class_s3f25_show
    {
        public formMain fm = null;
        public Form f_caller = null;

        /// <summary>
        /// There are seven columns; the CLM_ constants below index columns 1 to 6, and column 0 is
        /// the entry number.
        /// </summary>
        const int N_CLM = 7;

        const int CLM_TIME = 1;
        const int CLM_ACTION = 2;
        const int CLM_PORT = 3;
        const int CLM_ORDER = 4;
        const int CLM_ATTR_NAME = 5;
        const int CLM_ATTR_VAL = 6;

        String[] header = {"番号", "日付時刻", "ACTION", "PORT", "順位", "属性名", "属性値"};
        DataGridViewContentAlignment[] alig =
        {
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleRight
        };

        int[] clm_size =
        {
            5, 18, 28,
            8, 6, 12, 12
        };

        int hist_index = 0;
        int init_flag = 0;
        int hist_count = 0;
        DataGridView dgv = null;
        int row_count = 0;
        int max_height = 0;
        int max_width = 0;
        class_hist h_class = new class_hist();

        /// <summary>
        /// These arrays are parallel, so index i in each belongs to history entry i.
        /// </summary>
        public String[] dt_list;
        public String[] action_list;
        public String[] port_list;
        /// <summary>
        /// attr_list[i] holds the name/value pairs of entry i, with count 0 when the entry has
        /// none.
        /// </summary>
        private class_attr_list[] attr_list;

        Color HBG_CL;
        Color DBG_CL_DEFAULT;

        public int show_s3f25_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

            HBG_CL = class_dgv.get_title_color(hx, 0);
            hist_count = get_hist_list();

            show_s3f25_dgv();
            return hist_count;
        }

        //---------------------------------------------------------
        private int get_hist_list()
        {
            // The data is always read from history 222, whatever index was passed in. The method
            // returns the entry count, or 0 when there is none, and in that case row_count is not
            // reset here.
            hist_count = h_class.get_hist_count(222);
            if (hist_count <= 0) return 0;

            dt_list = new string[hist_count];
            action_list = new string[hist_count];
            port_list = new string[hist_count];
            attr_list = new class_attr_list[hist_count];
            // One buffer of 100 fields is reused for every record.
            string[] para = new string[100];
            int para_count;
            row_count = 0;

            h_class.lock_hist("class_s3f25_show.get_hist_list");
            for (int i = 0; i < hist_count; i++)
            {
                int n = 0;
                int rc = h_class.get_hist_data(222, 0, 100, para);
                if (rc < 0)
                {
                    break;
                }
                // Record layout is date-time, action, port, attribute count, and then name/value
                // pairs. For example, "t","A","1","2","N1","V1","N2","V2" gives one entry spread
                // over two rows.
                dt_list[i] = para[n++];
                action_list[i] = para[n++];
                port_list[i] = para[n++];
                attr_list[i] = new class_attr_list();
                para_count = Convert.ToInt32(para[n++]);
                attr_list[i].count = para_count;
                if (para_count > 0)
                {
                    attr_list[i].list = new class_attr[para_count];
                    for (int j = 0; j < para_count; j++)
                    {
                        attr_list[i].list[j] = new class_attr();
                        attr_list[i].list[j].name = para[n++];
                        attr_list[i].list[j].val = para[n++];
                    }
                    // Each attribute adds one row, and an entry with no attributes still adds one
                    // row.
                    row_count += para_count;
                }
                else
                {
                    row_count++;
                }
            }
            h_class.unlock_hist("class_s3f25_show.get_hist_list");
            return hist_count;
        }

        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        private void show_s3f25_dgv()
        {
            int no_data = 0;

            dgv.Top = 0;
            get_hist_list();
            // With no history, one row is kept so the placeholder cell exists.
            if (hist_count <= 0)
            {
                hist_count = row_count = 1;
                no_data = 1;
            }

            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL,
                    DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (no_data != 0) dgv[0, 0].Value = "---";
            else show_list(row_count);
            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS,
                class_control_constant.FORM_H_MENU_OFFSET);
        }

        /// <summary>
        /// Number, date-time, action and port are written only on the first row of each entry.
        /// Later attribute rows leave those columns empty.
        /// </summary>
        private void show_list(int row_count)
        {
            dgv.RowCount = row_count;
            int row_index = 0;

            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            for (int i = 0; i < hist_count; i++)
            {
                dgv[CLM_TIME - 1, row_index].Value = (i + 1).ToString();
                dgv[CLM_TIME, row_index].Value = dt_list[i];
                dgv[CLM_ACTION, row_index].Value = action_list[i];
                dgv[CLM_PORT, row_index].Value = port_list[i];
                if (attr_list[i].count > 0)
                {
                    for (int j = 0; j < attr_list[i].count; j++)
                    {
                        // The order column is the 0-based position of the attribute within its
                        // entry.
                        dgv[CLM_ORDER, row_index].Value = j.ToString();
                        dgv[CLM_ATTR_NAME, row_index].Value = attr_list[i].list[j].name;
                        // row_index moves on after each attribute row, matching the per-attribute
                        // count added in get_hist_list.
                        dgv[CLM_ATTR_VAL, row_index++].Value = attr_list[i].list[j].val;
                    }
                }
                else
                {
                    // An entry with no attributes still takes one row, holding its number,
                    // date-time, action and port.
                    row_index++;
                }
            }
            dgv[0, 0].Selected = true;
        }
    }
}

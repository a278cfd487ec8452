/*
 * Reads the saved history entries for a given history index and shows each as a grid row with a
 * number, date-time, RMNSSPEC and RMNSCMD text. show_s15f3_hist is the entry point. It loads the
 * lists under the history lock, sets up columns only on the first call, sizes the grid height from
 * the row count, and fills the rows or a single "---" placeholder. It then resizes the calling
 * form. The date-times are kept as items of the dt_list ListBox, while spec_list and cmd_list hold
 * the matching strings at the same index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoRix
{
    class class_s15f3_show
    {
        public formMain fm = null;
        public Form f_caller = null;

        const int N_CLM = 4;
        const int CLM_TIME = 1;
        const int CLM_SPEC = 2;
        const int CLM_CMD = 3;

        String[] header = {"番号", "日付時刻", "RMNSSPEC", "RMNSCMD"};
        DataGridViewContentAlignment[] alig =
        {
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleLeft
        };

        int[] clm_size =
        {
            5, 18, 24, 8
        };

        /// <summary>
        /// hist_index selects which history is read, and it also feeds the title colour lookup.
        /// </summary>
        int hist_index = 0;
        /// <summary>
        /// Set to 1 after the first column setup, so later calls on the same instance only change
        /// the height and the rows.
        /// </summary>
        int init_flag = 0;
        int hist_count = 0;
        DataGridView dgv = null;
        /// <summary>
        /// This ListBox is used only as a string list of date-times, and it is cleared at the start
        /// of each load.
        /// </summary>
        public ListBox dt_list = new ListBox();

        int row_count = 0;
        /// <summary>
        /// These are passed by ref to adjust_form_size_by_dgv, so their values carry over between
        /// calls on this instance.
        /// </summary>
        int max_height = 0;
        int max_width = 0;
        class_hist h_class = new class_hist();

        public string[] spec_list;
        public string[] cmd_list;
    
        Color HBG_CL;
        Color DBG_CL_DEFAULT;

        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        public void show_s15f3_hist(Form f, DataGridView dgv, int hx)
        {
            f_caller = f;
            this.dgv = dgv;
            hist_index = hx;
            int no_data = 0;
            dgv.Top = 0;

            get_hist_list();
            // With no history, one row is kept so that the placeholder cell [0,0] exists to
            // receive "---".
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
            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS,
                class_control_constant.FORM_H_MENU_OFFSET);
        }

        private void show_list(int row_count)
        {
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            int row_index = 0;

            // Each history entry fills exactly one row, pairing dt_list item i with spec_list[i]
            // and cmd_list[i].
            for (int i = 0; i < hist_count; i++)
            {
                dgv.Rows[row_index].Height = class_dgv.ROW_HEIGHT;

                dgv[0, row_index].Value = (i+1).ToString();
                dgv[0, row_index].Selected = false;
                dgv[1, row_index].Value = dt_list.Items[i].ToString();
                dgv[2, row_index].Value = spec_list[i];
                dgv[3, row_index].Value = cmd_list[i];
                row_index++;
            }
            // The first cell is selected last, after the loop has cleared the selection on every
            // row.
            dgv[0, 0].Selected = true;
        }

        /// <summary>
        /// The lists are reallocated to the entry count reported by get_hist_count before any
        /// record is read. The method returns that count, or 0 when the history is empty, in which
        /// case the previous lists are left as they were.
        /// </summary>
        private int get_hist_list()
        {
            int rc = 0;
            row_count = 0;
            int n = 0;


            hist_count = h_class.get_hist_count(hist_index);
            if (hist_count <= 0) return 0;

            dt_list.Items.Clear();
            spec_list = new string[hist_count];
            cmd_list = new string[hist_count];

            // The lock and unlock calls carry the same tag string and bracket every get_hist_data
            // call in the loop.
            h_class.lock_hist("class_s15f3_show.get_hist_list");
            for (int i = 0; i < hist_count; i++)
            {
                string[] para = new string[10];
                n = 0;
                // Up to ten fields are read into a fresh buffer for each record, and only the
                // first three are used, as date-time, spec and cmd in that order. A negative
                // return ends the loop early, so row_count counts only the records actually read.
                rc = h_class.get_hist_data(hist_index, 0, 10, para);
                if (rc < 0)
                {
                    break;
                }
                dt_list.Items.Add(para[n++]);
                spec_list[i] = para[n++];
                cmd_list[i] = para[n++];
                row_count++;
            }
            h_class.unlock_hist("class_s15f3_show.get_hist_list");

            return hist_count;
        }
    }
}

/*
 * Reads the alarm history stored under history number 225 through class_hist and shows it in a
 * five-column DataGridView with one row per alarm. While holding the history lock, it copies each
 * record's date and its list of ALID/ALNAME pairs. show_s5f5_hist is the entry point: it stores
 * the form, grid and index, then show_s5f5_dgv reads the history again and fills the grid. Grid
 * widths and style are set only on the first call per instance, while height and form size are
 * adjusted on every call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace PrinoRix
{
    /// <summary>
    /// One ALID/ALNAME pair taken from a history record; show_list writes alid into column 3 and
    /// alname into column 4.
    /// </summary>
    public class class_s5f5
    {
        public string alid;
        public string alname;
    }


  class class_s5f5_show
    {
        const int N_CLM = 5;
        const int CLM_TIME = 1;
        const int CLM_ORDER = 2;
        const int CLM_ALID = 3;
        const int CLM_ALNAME = 4;

        class_s5f5_list[] al_list;          // hist_count will be number of commands

        Color HBG_CL;
        Color DBG_CL_DEFAULT;

        /// <summary>
        /// Returns hist_count as show_s5f5_dgv leaves it, and show_s5f5_dgv sets it to 1 when the
        /// history is empty; hx is kept in hist_index and selects the header title colour.
        /// </summary>
        public int show_s5f5_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 0);
            hist_count = get_hist_list(); // sets row_count, hist_count, dt_list, al_list
            show_s5f5_dgv();
            return (hist_count);
        }

        /// <summary>
        /// Each record arrives in h_d as the date, then the alarm count a, then a pairs of ALID and
        /// ALNAME. Each record adds max(a, 1) to row_count: for records with 3 alarms and then 0
        /// alarms, row_count goes 0 → 3 → 4. A negative read result ends the loop, and the lock is
        /// still released after it.
        /// </summary>
        private int get_hist_list()
        {
            int ret = 0;
            row_count = 0;
            int a;
            int ix = 0;

            hist_count = h_class.get_hist_count(225);
            if (hist_count <= 0)
            {
                return 0;
            }
            al_list = new class_s5f5_list[hist_count];
            dt_list.Items.Clear();
            // h_d has room for 1000 fields, including the date and count, and 1000 is passed to
            // get_hist_data as the field limit.
            string[] h_d = new string[1000];
            h_class.lock_hist("class_s5f5_show.get_hist_list");
            for (int i = 0; i < hist_count; i++)
            {
                ix = 0;
                ret = h_class.get_hist_data(225, 0, 1000, h_d);
                if (ret < 0)
                {
                    break;
                }
                dt_list.Items.Add(h_d[ix++]);
                a = Convert.ToInt32(h_d[ix++]);
                al_list[i] = new class_s5f5_list();
                al_list[i].count = a;
                if (a != 0)
                {
                    al_list[i].list = new class_s5f5[a];
                    for (int j = 0; j < a; j++)
                    {
                        al_list[i].list[j] = new class_s5f5();
                        al_list[i].list[j].alid = h_d[ix++];
                        al_list[i].list[j].alname = h_d[ix++];
                    }
                    row_count += a - 1;
                }
                row_count++;
            }
            h_class.unlock_hist("class_s5f5_show.get_hist_list");
            return hist_count;
        }

        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        /* show to dgv */
        private void show_s5f5_dgv()
        {
            int list_flag = 0;
            dgv.Top = 0;
            // Reads the history again, so the grid is filled from this read rather than from the
            // one in show_s5f5_hist.
            get_hist_list(); // sets row_count, hist_count, dt_list, al_list
            if (hist_count <= 0)
            {
                hist_count = row_count = 1;
                list_flag = 1;
            }
            // Widths, headers, alignment and colours are applied once per instance; later calls
            // only resize the height to row_count.
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            // With no records, a single row is shown whose first cell holds "---".
            if (list_flag != 0)
                dgv[0, 0].Value = "---";
            else
                show_list(row_count);
            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }
        /// <summary>
        /// Writes the row number and date only on the first row of each record. The extra rows of a
        /// multi-alarm record get only the zero-based index j in column 2 plus the ALID and ALNAME.
        /// A record with no alarms takes one row holding just its number and date.
        /// </summary>
        private void show_list(int row_count)
        {
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            int num = 0;
            for (int i = 0; i < hist_count; i++)
            {
                dgv.Rows[num].Height = class_dgv.ROW_HEIGHT;
                dgv[0, num].Value = (i + 1).ToString();
                dgv[0, num].Selected = false;
                dgv[1, num].Value = dt_list.Items[i].ToString();
                int alcount = al_list[i].count;
                if (alcount > 0)
                {
                    for (int j = 0; j < alcount; j++)
                    {
                        dgv[2, num].Value = j.ToString();
                        dgv[3, num].Value = al_list[i].list[j].alid;
                        dgv[4, num].Value = al_list[i].list[j].alname;
                        num++;
                    }

                }
                else
                    num++;
            }
            // Each row's first cell was deselected above, so the first cell of the top row ends up
            // the selected one.
            dgv[0, 0].Selected = true;
        }


        public formMain fm = null;
        public Form f_caller = null;
        int hist_index = 0;
        int init_flag = 0;
        int hist_count = 0;
        DataGridView dgv = null;
        public ListBox dt_list = new ListBox();
        int row_count = 0;
        int max_height = 0;
        int max_width = 0;
        class_hist h_class = new class_hist();
        /* for dgv */
        string[] header = { "番号", "日付時刻", "順位", "ALID", "ALNAME" };
        DataGridViewContentAlignment[] alig =
            {
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleRight,
                DataGridViewContentAlignment.MiddleLeft,
            };

        int[] clm_size = { 5, 18, 8, 8, 24 };
    }

}

/*
 * Shows the records stored under history 209 in a DataGridView, one block of rows per record with
 * one row for each listed SV. get_hist_list reads every record into parallel arrays and counts the
 * grid rows it needs, and show_list writes them out. The hx argument sets only the title colour.
 */
using System;
using System.Windows.Forms;

namespace PrinoRix {

    class class_s2f23_show {
        public formMain fm = null;
        public Form f_caller = null;

        int hist_index = 0;
        int init_flag = 0;
        int hist_count = 0;
        DataGridView dgv = null;

        /// <summary>
        /// The header, alignment and width arrays must each have 10 entries in column order.
        /// Columns 7 to 9 repeat on each SV row of a record.
        /// </summary>
        private const int N_CLM = 10;
        String[] header = { "番号", "日付時刻", "TRACEID", "DSPER", "TOTSMP", "REPSZ", "SV-COUNT", "順位", "SVID", "SVNAME" };
        DataGridViewContentAlignment[] alig = {DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleLeft};
        int[] clm_size = { 5, 18, 12, 8, 8, 8, 9, 6, 8, 16 };
        const int CLM_TIME = 1;
        const int CLM_TRACEID = 2;
        const int CLM_DSPER = 3;
        const int CLM_TOTSMP = 4;
        const int CLM_REPGSZ = 5;
        const int CLM_COUNT = 6;
        const int CLM_ORDER = 7;
        const int CLM_VID = 8;
        const int CLM_NAME = 9;

        int max_height = 0;
        int max_width = 0;
        int row_count = 0;

        class_hist h_class = new class_hist();

        public string[] dt_list = null;
        public string[] trid_list = null;
        public string[] dsper_list = null;
        public string[] totsmp_list = null;
        public string[] repgsz_list = null;
        public int[] count_list = null;
        class_v_list[] v_list = null;
        // --
        // --

        System.Drawing.Color HBG_CL;
        System.Drawing.Color DBG_CL_DEFAULT;

        /// <summary>
        /// The grid columns are built on the first call only. The form is resized to the grid
        /// before the cells are filled.
        /// </summary>
        public void show_s2f23_hist(Form f, DataGridView dgv, int hx)
        {
            this.dgv = dgv;
            hist_index = hx;
            f_caller = f;

            int err = 0;

            set_color();
            dgv.Top = 0;
            hist_count = get_hist_list();
            // With no records the grid gets one row showing "---". row_count stays 0 from
            // get_hist_list in this case.
            if ((hist_count > 0) == false)
            {
                hist_count = 1;
                err = 1;
            }
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, hist_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            // Uses row_count, the number of grid rows, and not the number of records.
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            if (err != 0) dgv[0, 0].Value = "---";
            else show_list(row_count);
        }
        // --
        private void show_list(int row_count)
        {
            // --
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            // --
            int k = 0;
            // The record's own fields go only on the first row of its block, and then each SV
            // takes a row, with k advancing per SV.
            for (int i = 0; i < hist_count; i++)
            {
                dgv[0, k].Value = (i + 1).ToString();
                dgv[CLM_TIME, k].Value = dt_list[i];
                dgv[CLM_TRACEID, k].Value = trid_list[i];
                dgv[CLM_DSPER, k].Value = dsper_list[i];
                dgv[CLM_DSPER, k].ValueType = typeof(string);
                dgv[CLM_TOTSMP, k].Value = totsmp_list[i];
                dgv[CLM_REPGSZ, k].Value = repgsz_list[i];
                dgv[CLM_COUNT, k].Value = count_list[i].ToString();
                // Order numbers start at 0, so a record with 3 SVs shows orders 0, 1 and 2 on
                // three consecutive rows.
                for (int j = 0; j < count_list[i]; j++)
                {
                    dgv[CLM_ORDER, k].Value = j.ToString();
                    dgv[CLM_VID, k].Value = v_list[i].list[j].id;
                    dgv[CLM_NAME, k++].Value = v_list[i].list[j].name;
                }
            }
            dgv[0, 0].Selected = true;
            // --
        }
        /// <summary>
        /// Each record has the date, TRACEID, DSPER, TOTSMP, REPSZ and SV count in slots 0 to 5,
        /// followed by an id and name pair for each SV. The method returns the stored total and
        /// sets row_count to the grid rows needed.
        /// </summary>
        private int get_hist_list()
        {
            row_count = 0;
            hist_count = h_class.get_hist_count(209);
            if (hist_count <= 0) return (0);
            dt_list = new string[hist_count];
            trid_list = new string[hist_count];
            dsper_list = new string[hist_count];
            totsmp_list = new string[hist_count];
            repgsz_list = new string[hist_count];
            count_list = new int[hist_count];
            v_list = new class_v_list[hist_count];
            string[] value = new string[1024];
            h_class.lock_hist("class_s2f23_show.get_hist_list");
            for (int c = 0; c < hist_count; c++)
            {
                int ret = h_class.get_hist_data(209, 0, 1024, value);
                if (ret < 0) break;
                row_count++;

                dt_list[c] = value[0];
                trid_list[c] = value[1];
                dsper_list[c] = value[2];
                totsmp_list[c] = value[3];
                repgsz_list[c] = value[4];
                // Convert.ToInt32 throws on a non-numeric count field.
                count_list[c] = System.Convert.ToInt32(value[5]);
                v_list[c] = new class_v_list();
                v_list[c].count = count_list[c];
                if (count_list[c] > 0)
                {
                    v_list[c].list = new class_v[count_list[c]];
                    // A record adds max(1, count) rows: counts of 3 and 0 need 3 + 1 = 4 rows.
                    row_count = row_count + count_list[c] - 1;
                    int n = 6;
                    for (int j = 0; j < count_list[c]; j++)
                    {
                        v_list[c].list[j] = new class_v();
                        // SV j is read from slots 6+2j and 7+2j, so the second SV (j = 1) uses
                        // slots 8 and 9.
                        v_list[c].list[j].id = value[n + 2 * j];
                        v_list[c].list[j].name = value[n + 2 * j + 1];
                    }
                }
            }
            h_class.unlock_hist("class_s2f23_show.get_hist_list");

            return (hist_count);
        }
        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
        }
    }
}

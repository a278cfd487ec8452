/*
 * Shows the S1F2 reply history as a four-column grid of number, time, MDLN and SOFTREV, with one
 * row per record. Records are read under the history lock into three parallel arrays and then
 * written to the grid; an empty history gives one "---" row. The method returns the number of
 * history records, 1 for the placeholder, or -1 when a read fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace PrinoRix
{
    class class_s1f2_show
    {
        /// <summary>
        /// Zero until the columns and styles are built on the first call; after that only the
        /// height and row count change.
        /// </summary>
        int init_flag = 0;
        int hist_count = 0;
        int row_count = 0;

        class_hist h_class = new class_hist();

        string[] header = {
                          "番号","日付時刻",
                          "MDLN","SOFTREV",
                          };

        DataGridViewContentAlignment[] alig = {
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              };

        int[] clm_size = { 5,18,
                            8,8
                         };

        const int N_CLM = 4;

        /// <summary>
        /// These are fields, so the form-size bounds accumulate across calls on this instance.
        /// </summary>
        int max_height = 0;
        int max_width = 0;

        Color DBG_CL_DEFAULT;
        Color HBG_CL;

        string[] dt_list;
        string[] mdln_list;
        string[] soft_list;

        public int show_s1f2_hist(Form form, DataGridView dgv,int hx)
        {
            int r = 0;
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 0);

            int res = 0;

            hist_count = h_class.get_hist_count(hx);

            if (hist_count <= 0)
            {
                r = 1;
                hist_count = row_count = 1;
            }

            if (r == 0)
            {
                row_count = 0;
                dt_list = new string[hist_count];
                mdln_list = new string[hist_count];
                soft_list = new string[hist_count];

                // Each record is read into 8 fields: the time, a count, then MDLN and SOFTREV.
                string[] data = new string[8];

                h_class.lock_hist("class_s1f2_show.show_s1f2_hist");

                for (int n = 0; n < hist_count; n++)
                {
                    res = h_class.get_hist_data(hx, n, 8, data);
                    if (res < 0) break;

                    dt_list[n] = data[0];

                    int err_ct = Convert.ToInt32(data[1]);

                    // MDLN and SOFTREV are kept only when the count field is above zero; otherwise
                    // their entries stay null.
                    if (err_ct > 0)
                    {
                        mdln_list[n] = data[2];
                        soft_list[n] = data[3];

                    }
                    row_count++;
                }

                h_class.unlock_hist("class_s1f2_show.show_s1f2_hist");
            }

            // A failed read makes the call return -1 before any grid setup; the lock has already
            // been released by then.
            if (res < 0) return -1;

            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, 4, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, 4, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            dgv.RowCount = row_count;

            class_dgv.setup_dgv_align(dgv, row_count, alig, 4);
            if (r == 0)
            {
                int row = 0;
                for (int n = 0; n < hist_count; n++)
                {
                    dgv.Rows[row].Height = class_dgv.ROW_HEIGHT;
                    dgv[0, row].Value = (n + 1).ToString();
                    dgv[1, row].Value = dt_list[n];

                    // A null MDLN marks a record whose count field was zero or less, so those two
                    // cells are left empty.
                    if (mdln_list[n] != null)
                    {
                        dgv[2, row].Value = mdln_list[n];
                        dgv[3, row].Value = soft_list[n];
                    }

                    row++;
                }
            }
            else dgv[0, 0].Value = "---";

            dgv[0, 0].Selected = true;
            class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;

            return hist_count;
        }
    }
}

/*
 * Shows the records of one history slot in a five-column grid, one row per error an entry reports
 * or one row when it reports none, under a label ending in a fixed suffix. The long overload reads
 * all records into parallel arrays while the history is locked and returns -1 on a failed read
 * before touching the grid. Otherwise it configures the columns once per instance, then sizes,
 * fills and positions the grid below an optional label and lets class_dgv resize the form. The
 * short overload stores the form, grid and slot index, then calls it with no label and drops the
 * result.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

// for h_class




namespace PrinoRix
{
    class class_s16f28_show
    {
        public Form f_caller = null;

        int hist_index = 0;
        DataGridView dgv = null;

        /// <summary>
        /// Column count; header_S16F28, alig_S16F28 and clm_size_S16F28 each hold five entries in
        /// the same order.
        /// </summary>
        const int N_CLM_S16F28 = 5;

        int init_flag = 0;
        int hist_count = 0;
        class_hist h_class = new class_hist();
        Color DBG_CL_DEFAULT;
        Color HBG_CL;
        /// <summary>
        /// Headers: number, date time, ACK, error code, error text.
        /// </summary>
        string[] header_S16F28 = new string[] {
            "番号", "日付時刻", "ACK", "ERR CODE", "ERR_TEXT"
        };
        DataGridViewContentAlignment[] alig_S16F28 = new DataGridViewContentAlignment[N_CLM_S16F28]
        {DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter,
         DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter,
         DataGridViewContentAlignment.MiddleLeft
        };

        int[] clm_size_S16F28 = new int[] {5, 18, 6, 10, 12 };

        string[] dt_list;
        string[] ack_list;
        mobj_error_list[] err_list;

        public void show_s16f28_hist(Form form, DataGridView dgv,
        int hx)
        {
            f_caller = form;
            this.dgv = dgv;
            hist_index = hx;
            int rtn;
            int max_width = 0;
            int max_height = 0;
            rtn = show_s16f28_hist(form, dgv, null, hx, "", ref max_width, ref max_height);
        }

        //final version
        public int show_s16f28_hist(Form form, DataGridView dgv,
        Label   lab,
        int   hx, string lab_text,
        ref   int max_width, ref int max_height)
        {
            int rtn = 0;
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            // The header colour comes from class_dgv.get_title_color instead of a fixed value.
            HBG_CL = class_dgv.get_title_color(451, 0);

            int clm_count = 0;
            int read_rslt = 0;

            hist_count = h_class.get_hist_count(hx);
            // An empty history gets one "---" row, skips reading and returns 1.
            if (hist_count <= 0)
            {
                hist_count = 1;
                clm_count = 1;
                rtn = 1;
            }
            if (rtn == 0)
            {
                string[] raw_data = new string[256];

                //2022.07.08	
                dt_list = new string[hist_count];
                ack_list = new string[hist_count];
                err_list = new mobj_error_list[hist_count];
                //2022.07.08

                h_class.lock_hist("class_s16f28_show.show_s16f20_hist");
                for (int j = 0; j < hist_count; j++)
                {
                    read_rslt = h_class.get_hist_data(hx, j, 256, raw_data);
                    // A negative result makes the method return -1 before any grid change.
                    if (read_rslt < 0)
                    {
                        break;
                    }
                    err_list[j] = new mobj_error_list();
                    dt_list[j] = raw_data[0];
                    ack_list[j] = raw_data[1];

                    // Record layout: 0 date time, 1 ACK, 2 error count, then code and text pairs
                    // from slot 3.
                    int k = 2;

                    int err_count = Convert.ToInt32(raw_data[k]);
                    k++;
                    err_list[j].count = err_count;
                    // e.g. a count of 2 reads slots 3,4 and 5,6 and adds two rows; a count of 0
                    // adds one row.
                    if (err_count > 0)
                    {
                        err_list[j].list = new mobj_error[err_count];
                        for (int n = 0; n < err_count; n++)
                        {
                            err_list[j].list[n] = new mobj_error();
                            err_list[j].list[n].err_code = raw_data[k++];
                            err_list[j].list[n].err_text = raw_data[k++];
                            clm_count++;
                        }
                    }
                    else
                    {
                        clm_count++;
                    }
                }
                h_class.unlock_hist("class_s16f28_show.show_s16f20_hist");
            }

            if (read_rslt < 0)
            {
                return (-1);
            }

            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM_S16F28, clm_size_S16F28,
                    clm_count, class_dgv.DEFAULT_ROWS);
                // Header cells are centred before setup_datagridview runs.
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, N_CLM_S16F28, class_dgv.DEFAULT_ROWS, 8,
                                             class_dgv.ROW_HEIGHT, false, clm_size_S16F28,
                                             header_S16F28, alig_S16F28, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            // Height follows clm_count, the sum over entries of max(1, error count).
            class_dgv.setup_dgv_height(dgv, clm_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            int row_max = clm_count;
            // RowCount must be set before rows up to clm_count - 1 are filled below.
            dgv.RowCount = row_max;
            class_dgv.setup_dgv_align(dgv, row_max, alig_S16F28, N_CLM_S16F28);

            dgv.Left = 0;
            dgv.Top = 0;
            // With a label, the incoming max_height places it and the grid goes directly below it.
            if (lab != null)
            {
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                lab.Left = class_control_constant.LAB_X_OFFSET;
                dgv.Top = lab.Top + lab.Height;
            }

            if (rtn == 0)
            {
                int L = 0;

                // L is the grid row; it advances per error, or once for an entry without errors.
                for (int k = 0; k < hist_count; k++)
                {
                    dgv.Rows[L].Height = class_dgv.ROW_HEIGHT;
                    dgv[0, L].Value = (k + 1).ToString();
                    dgv[1, L].Value = dt_list[k];
                    dgv[2, L].Value = ack_list[k];


                    // Number, date and ACK go only on an entry's first row; further rows hold just
                    // code and text, with no order column.
                    if (err_list[k].count > 0)
                    {
                        for (int n = 0; n < err_list[k].count; n++)
                        {
                            dgv.Rows[L].Height = class_dgv.ROW_HEIGHT;
                            dgv[3, L].Value = err_list[k].list[n].err_code;
                            dgv[4, L].Value = err_list[k].list[n].err_text;
                            L++;
                        }
                    }
                    else
                    {
                        L++;
                    }
                }
            }
            else
            {
                dgv[0, 0].Value = "---";
            }

            dgv[0, 0].Selected = true;

            class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;
            // The label shows lab_text followed by 応答受信履歴 ("response reception history").
            if (lab != null)
            {
                lab.Text = lab_text + "応答受信履歴";
                lab.Visible = true;
            }
            // Entry count; 1 for an empty history.
            return (hist_count);

        }
    }
}

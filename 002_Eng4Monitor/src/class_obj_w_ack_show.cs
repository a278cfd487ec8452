/*
 * Reads every record of one history slot through class_hist and shows it in an eight-column
 * DataGridView: one row per error an entry reports, or one row for an entry with no errors. The
 * long overload copies the records into parallel per-entry arrays while the history is locked. It
 * then sizes and fills the grid, places an optional label above it and lets class_dgv resize the
 * form. The short overload calls it with no label and zero size hints. Columns are configured only
 * on the first call on an instance; later calls refresh the rows only.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

// for h_class




namespace PrinoRix
{
    class class_obj_w_ack_show
    {
        Form f_caller = null;

        int hist_index = 0;

        /// <summary>
        /// Column count; header_OBJ_W_ACK, alig_OBJ_W_ACK and clm_size_OBJ_W_ACK each hold eight
        /// entries in the same column order.
        /// </summary>
        const int N_CLM_OBJ_W_ACK = 8;

        /// <summary>
        /// Set to 1 once columns, header and colours are configured, so later calls on this
        /// instance skip that setup.
        /// </summary>
        int init_flag = 0;
        int hist_count = 0;
        class_hist h_class = new class_hist();

        Color DBG_CL_DEFAULT;
        Color HBG_CL;

        /// <summary>
        /// Headers: number, date time, RCPSTAT, RCPVERS, ACK, order, error code, error text.
        /// </summary>
        string[] header_OBJ_W_ACK = new string[] {
            "番号", "日付時刻", "RCPSTAT", "RCPVERS", " ACK", "順位", "ERR CODE", "ERR_TEXT"
        };
        /// <summary>
        /// Every column is centred except the last, so error texts line up on the left.
        /// </summary>
        DataGridViewContentAlignment[] alig_OBJ_W_ACK = new DataGridViewContentAlignment[N_CLM_OBJ_W_ACK]
        {DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter,
         DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter,
         DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter,
         DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleLeft
        };

        int[] clm_size_OBJ_W_ACK = new int[] { 5, 18, 8, 12, 6, 6, 10, 12 };

        /// <summary>
        /// Parallel arrays indexed by history entry, rebuilt on each call; err_list holds each
        /// entry's error code and text pairs.
        /// </summary>
        string[] dt_list;
        string[] st_list;
        string[] ver_list;
        string[] ack_list;
        mobj_error_list[] err_list;


        /// <summary>
        /// The result is the long overload's return value: the entry count, or -1 on a failed read.
        /// </summary>
        public int show_obj_w_ack_hist(Form form, DataGridView dgv,
            int hx)  //2018.08.08
        {
            f_caller = form;
            hist_index = hx;
            int rtn;
            int max_width = 0;
            int max_height = 0;
            rtn = show_obj_w_ack_hist(form, dgv, null, hx, "", ref max_width, ref max_height);
            return (rtn);
        }

        //final version
        public int show_obj_w_ack_hist(Form form, DataGridView dgv,
        Label lab, int hx, string lab_text,
        ref int max_width, ref int max_height)
        {
            int rtn = 0;
            // White body cells and a light cyan header, passed to setup_datagridview on first
            // setup.
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = Color.FromArgb(200, 255, 255);
            int clm_count = 0;
            int read_rslt = 0;

            hist_count = h_class.get_hist_count(hx);
            // An empty history still gets one row: hist_count and clm_count become 1 and rtn = 1
            // skips reading, so the grid shows a single "---" row and the method returns 1.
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
                st_list = new string[hist_count];
                ver_list = new string[hist_count];
                ack_list = new string[hist_count];
                err_list = new mobj_error_list[hist_count];
                //2022.07.08

                h_class.lock_hist("class_obj_w_ack_show.show_obj_w_ack_hist");
                for (int j = 0; j < hist_count; j++)
                {
                    read_rslt = h_class.get_hist_data(hx, j, 256, raw_data);
                    // A negative result ends reading, and the method then returns -1 before the
                    // grid is touched.
                    if (read_rslt < 0)
                    {
                        break;
                    }
                    err_list[j] = new mobj_error_list();
                    dt_list[j] = raw_data[0];
                    st_list[j] = raw_data[1];
                    ver_list[j] = raw_data[2];
                    ack_list[j] = raw_data[3];

                    // Record layout: 0 date time, 1 RCPSTAT, 2 RCPVERS, 3 ACK, 4 error count, then
                    // one code and text pair per error.
                    int k = 4;

                    // Convert.ToInt32 throws on non-numeric text and gives 0 for a null field.
                    int err_count = Convert.ToInt32(raw_data[k]);
                    k++;
                    err_list[j].count = err_count;
                    // Each error adds one grid row; e.g. a count of 2 reads code and text from
                    // slots 5,6 and 7,8 and adds two rows, while a count of 0 still adds one row.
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
                h_class.unlock_hist("class_obj_w_ack_show.show_obj_w_ack_hist");
            }

            if (read_rslt < 0)
            {
                return (-1);
            }

            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM_OBJ_W_ACK, clm_size_OBJ_W_ACK, 
                    clm_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM_OBJ_W_ACK,
                    class_dgv.DEFAULT_ROWS, 8,
                    class_dgv.ROW_HEIGHT, false, clm_size_OBJ_W_ACK,
                    header_OBJ_W_ACK, alig_OBJ_W_ACK, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            // Height follows this call's row total clm_count, the sum over entries of max(1, error
            // count); e.g. entries with 0, 2 and 1 errors give 4 rows.
            class_dgv.setup_dgv_height(dgv, clm_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            int row_max = clm_count;
            // RowCount must be set before filling, because rows up to clm_count - 1 are indexed
            // below.
            dgv.RowCount = row_max;
            class_dgv.setup_dgv_align(dgv, row_max, alig_OBJ_W_ACK, N_CLM_OBJ_W_ACK);

            dgv.Left = 0;
            dgv.Top = 0;
            // With a label, the incoming max_height places the label and the grid goes directly
            // below it; without one the grid stays at the top left.
            if (lab != null)
            {
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                lab.Left = class_control_constant.LAB_X_OFFSET;
                dgv.Top = lab.Top + lab.Height;
            }

            if (rtn == 0)
            {
                int dx = 0;

                // dx is the grid row; it advances once per error, or once for an entry without
                // errors, matching how clm_count was counted.
                for (int k = 0; k < hist_count; k++)
                {
                    dgv.Rows[dx].Height = class_dgv.ROW_HEIGHT;
                    dgv[0, dx].Value = (k + 1).ToString();
                    dgv[1, dx].Value = dt_list[k];
                    dgv[2, dx].Value = st_list[k];
                    dgv[3, dx].Value = ver_list[k];
                    dgv[4, dx].Value = ack_list[k];

                    // Number, date, RCPSTAT, RCPVERS and ACK go only on an entry's first row; its
                    // further rows show just order, code and text.
                    if (err_list[k].count > 0)
                    {
                        
                        for (int n = 0; n < err_list[k].count; n++)
                        {
                            dgv.Rows[dx].Height = class_dgv.ROW_HEIGHT;
                            // Order is the zero-based position of the error within its entry.
                            dgv[5, dx].Value = n.ToString();
                            dgv[6, dx].Value = err_list[k].list[n].err_code;
                            dgv[7, dx].Value = err_list[k].list[n].err_text;
                            dx++;
                        }
                    }
                    else
                    {
                        dx++;
                    }
                }
            }
            else
            {
                dgv[0, 0].Value = "---";
            }

            dgv[0, 0].Selected = true;

            // max_width and max_height go by ref, so the caller gets back whatever
            // adjust_form_size_by_dgv leaves in them.
            class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            if (lab != null)
            {
                lab.Text = lab_text;
                lab.Visible = true;
            }
            dgv.Visible = true;
            // Entry count; 1 for an empty history.
            return (hist_count);

        }
    }
}

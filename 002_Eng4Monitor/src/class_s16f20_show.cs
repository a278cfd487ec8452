/*
 * Reads response history records for one index, each a time followed by a list of code/text pairs,
 * and shows them in a five-column grid where a record takes one row per pair. The label-taking
 * overload does everything in one pass. It reads all records under the history lock into dt_list
 * and err_list while counting grid rows in srow, builds the columns on the first call, sizes and
 * aligns srow rows, optionally places a label above the grid, fills the cells and resizes the
 * form. A failed read returns -1 before the grid is touched. An empty history shows one "---" row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoRix
{
    class class_s16f20_show
    {
        public Form f_caller = null;
        int hist_index = 0;
        private DataGridView dgv = null;
        int init_flag = 0;
        int hist_count = 0;
        class_hist h_class = new class_hist();

        string[] header_ID_STATE = { "番号", "日付時刻", "順位", "ID", "STATE" };
        private DataGridViewContentAlignment[] alig_ID_STATE = new DataGridViewContentAlignment[]
        {
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleLeft, 
                        DataGridViewContentAlignment.MiddleCenter
        };
        /// <summary>
        /// Widths for the number, time, order, ID and STATE columns.
        /// </summary>
        int[] clm_size_ID_STATE = {5, 18, 6, 16, 8 };
        /// <summary>
        /// Column count; it equals the length of header_ID_STATE, alig_ID_STATE and
        /// clm_size_ID_STATE.
        /// </summary>
        const int N_CLM_ID_STATE = 5;

        System.Drawing.Color DBG_CL_DEFAULT;
        System.Drawing.Color HBG_CL;
        string[] dt_list;
        mobj_error_list[] err_list;

        //-----------------------------------------------------------
        public void show_id_state_hist(Form form, DataGridView dgv, int hx)
        {
            // Short overload: keeps the form, grid and index in fields, then delegates with no
            // label and local size accumulators.
            f_caller = form;
            this.dgv = dgv;
            hist_index = hx;
            int max_width = 0, max_height = 0;

            show_id_state_hist(form, dgv, null, hx, "", ref max_width, ref max_height);
        }
        //-----------------------------------------------------------
        public int show_id_state_hist(Form form, DataGridView dgv, Label lab, int hx, string lab_text, ref int max_width, ref int max_height)
        {
            // Returns hist_count after showing, which is 1 for an empty history because of the
            // placeholder, or -1 when a read fails.
            int no_data_flag = 0, ret = 0;
            DBG_CL_DEFAULT = Color.FromArgb(0xff, 0xff, 0xff);
            // The title color is looked up with the fixed index 449, not hx.
            HBG_CL = class_dgv.get_title_color(449, 0);

            int srow = 0;
            int i;

            hist_count = h_class.get_hist_count(hx);

            // An empty history gets one row and skips reading entirely.
            if (hist_count <= 0)
            {
                srow = 1;
                hist_count = 1;
                no_data_flag = 1;
            }

            if (no_data_flag == 0)
            {
                // One 256-field buffer is reused for every record, and each read overwrites it.
                string[] buf = new string[256];

                dt_list = new string[hist_count];
                err_list = new mobj_error_list[hist_count];

                h_class.lock_hist("class_s16f20_show.get_hist_list");
                for (i = 0; i < hist_count; i++)
                {
                    ret = h_class.get_hist_data(hx, i,256, buf);
                    if (ret < 0)
                    {
                        break;
                    }
                    err_list[i] = new mobj_error_list();
                    dt_list[i] = buf[0];
                    int j;
                    // After the time come the pair count and then a code and a text for each pair.
                    // Example: a count of 2 uses buf[1] to buf[4] and adds 2 rows; a count of 0
                    // adds 1 row.
                    int m = 1;
                    int r_count = Convert.ToInt32(buf[m++]);
                    err_list[i].count = r_count;
                    if (r_count > 0)
                    {
                        err_list[i].list = new mobj_error[r_count];
                        for (j = 0; j < r_count; j++)
                        {
                            err_list[i].list[j] = new mobj_error();
                            err_list[i].list[j].err_code = buf[m++];
                            err_list[i].list[j].err_text = buf[m++];
                            srow++;
                        }
                    }
                    else
                        srow++;
                }
                h_class.unlock_hist("class_s16f20_show.get_hist_list");
            }

            // ret stays 0 on the placeholder path, so only a failed read returns here; the lock
            // has already been released.
            if (ret < 0)
                return (-1);

            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM_ID_STATE, clm_size_ID_STATE, srow, class_dgv.DEFAULT_ROWS);
                // Header cells are centered before class_dgv builds the columns.
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                class_dgv.setup_datagridview(dgv,
                    N_CLM_ID_STATE, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false,
                    clm_size_ID_STATE, header_ID_STATE, alig_ID_STATE, HBG_CL, DBG_CL_DEFAULT);

                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, srow, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            dgv.RowCount = srow;
            class_dgv.setup_dgv_align(dgv, srow, alig_ID_STATE, N_CLM_ID_STATE);

            dgv.Left = 0;
            dgv.Top = 0;

            if (lab != null)
            {
                // With a label, the label goes below max_height plus an offset, and the grid
                // starts just under it.
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                lab.Left = class_control_constant.LAB_X_OFFSET;
                dgv.Top = lab.Top + lab.Height;
            }

            if (no_data_flag == 0)
            {
                int row = 0;
                // Number and time land on a record's first row; later rows of the same record
                // carry only a zero-based order, a code and a text.
                for (i = 0; i < hist_count; i++)
                {
                    dgv.Rows[row].Height = class_dgv.ROW_HEIGHT;

                    dgv[0, row].Value = (i + 1).ToString();
                    dgv[1, row].Value = dt_list[i];
                    int j;

                    if (err_list[i].count > 0)
                    {
                        for (j = 0; j < err_list[i].count; j++)
                        {
                            dgv.Rows[row].Height = class_dgv.ROW_HEIGHT;
                            dgv[2, row].Value = j.ToString();
                            dgv[3, row].Value = err_list[i].list[j].err_code;
                            dgv[4, row].Value = err_list[i].list[j].err_text;
                            row++;
                        }
                    }
                    else
                    {
                        row++;
                    }
                }
            }
            else
            {
                dgv[0, 0].Value = "---";
            }
            dgv[0, 0].Selected = true;


            // max_width and max_height are passed to class_dgv, which may update them for the
            // caller.
            class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;

            if (lab != null)
            {
                // A fixed suffix is appended to the label text, and the label is shown only after
                // the grid is laid out.
                lab.Text = lab_text + "応答受信履歴";
                lab.Visible = true;
            }

            return hist_count;
        }
    }
}

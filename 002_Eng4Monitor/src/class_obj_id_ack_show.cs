/*
 * Reads the history records stored under one history index and shows them in a DataGridView, with
 * one grid row per error entry, or one row for a record that has no errors. The short overload
 * picks the header and width of column 2 from the index and then calls the full overload. The full
 * overload unpacks every record into four parallel arrays while the history lock is held, sizes
 * the grid and fills it. The column arrays are instance fields that each call rewrites at index 2.
 * Grid style is applied only on this instance's first call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrinoRix;

namespace PrinoRix
{
    class class_obj_id_ack_show
    {

        /// <summary>
        /// Each of the three column arrays below needs exactly this many entries, in column order.
        /// </summary>
        private const int N_CLM_OBJ_ID_ACK = 7; /* CLM数 */

        /*obj cid ack */
        private string[] header_OBJ_ID_ACK = { "番号", "日付時刻", "CJID", " ACK", "順位", "ERR CODE", "ERR_TEXT" };
        /// <summary>
        /// Index 2 is overwritten on every call of the full overload, depending on the history
        /// index.
        /// </summary>
        private DataGridViewContentAlignment[] alig_OBJ_ID_ACK = {DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft };
        /// <summary>
        /// Index 2 is replaced by clm2_size on every call, so the value 12 here applies only until
        /// the first call.
        /// </summary>
        private int[] clm_size_OBJ_ID_ACK = { 5, 18, 12, 6, 6, 10, 12 };

        private Color DBG_CL_DEFAULT;    /* データグリッドビューデフォルトセル背景色 */
        private Color HBG_CL;            /* データグリッドビュータイトルセル背景色 */

        /// <summary>
        /// dt_list, id_list, ack_list and err_list are parallel, with one entry per history record,
        /// and are reallocated on each call that finds history.
        /// </summary>
        private string[] dt_list;
        private string[] id_list;
        private string[] ack_list;
        private mobj_error_list[] err_list;

        private System.Windows.Forms.Form f_caller = null;
        private int hist_index = 0;
        /// <summary>
        /// Stays 0 until the first call has set up the grid style, then 1 for the life of this
        /// instance.
        /// </summary>
        private int init_flag = 0;
        private int hist_count = 0;
        private class_hist h_class = new class_hist();

        /// <summary>
        /// Header and width for column 2 are 437/438 -&gt; "OBJSPEC", 12; 441/313 -&gt; "RMSPACE",
        /// 8; 445/446 -&gt; "PRJOBID", 12. Any other index leaves an empty header and width 0. No
        /// label is passed and the size values start at 0, so label placement is skipped and the
        /// returned sizes are dropped.
        /// </summary>
        public int show_obj_id_ack_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form; hist_index = hx;

            int max_width = 0, max_height = 0;
            string clm2_str = "";
            int clm2_size = 0;
            if (hx == 437
            || hx == 438)
            {
                clm2_str = "OBJSPEC";
                clm2_size = 12;
            }
            else if (hx == 441
            || hx == 313)
            {
                clm2_str = "RMSPACE";
                clm2_size = 8;
            }
            else if (hx == 445
            || hx == 446)
            {
                clm2_str = "PRJOBID";
                clm2_size = 12;
            }
            return show_obj_id_ack_hist(form, dgv, null, hx, "", ref max_width, ref max_height,
                        clm2_str, clm2_size);
        }

        public int show_obj_id_ack_hist(Form form, DataGridView dgv, Label lab, int hx, string lab_text,
                    ref int max_width, ref int max_height, string clm2_str, int clm2_size)
        {
            int no_hist = 0;
            // Only indexes 313 and 441 center column 2; all others left-align it.
            if (hx == 313
            || hx == 441)
            {
                alig_OBJ_ID_ACK[2] = DataGridViewContentAlignment.MiddleCenter;
            }
            else
            {
                alig_OBJ_ID_ACK[2] = DataGridViewContentAlignment.MiddleLeft;
            }
            header_OBJ_ID_ACK[2] = clm2_str;
            clm_size_OBJ_ID_ACK[2] = clm2_size;

            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 1);
            int col_count = 0;
            int wr1 = 0;
            hist_count = h_class.get_hist_count((uint)hx);
            // With no history, one placeholder row is shown and hist_count is forced to 1, so the
            // return value is 1 in this case too.
            if (hist_count <= 0)
            {
                col_count = hist_count = 1; no_hist = 1;
            }
            int n2, n4, n3;

            if (no_hist == 0)
            {
                // Record layout: [0] time, [1] column-2 value, [2] ack, [3] error count n, then n
                // pairs of code and text from index 4. For n=2 the codes are at 4 and 6 and the
                // texts at 5 and 7.
                string[] wk_rec = new string[256];
                dt_list = new string[hist_count];
                id_list = new string[hist_count];     /* SECNM */
                ack_list = new string[hist_count];
                err_list = new mobj_error_list[hist_count];
                // The lock covers the whole read loop. A break leaves the loop, so the unlock
                // below still runs.
                h_class.lock_hist("class_obj_id_ack_show.show_obj_ack_hist");
                for (int n1 = 0; n1 < hist_count; n1++)
                {
                    wr1 = h_class.get_hist_data((uint)hx, n1, (uint)wk_rec.Length, wk_rec);
                    if (wr1 < 0)
                    {
                        break;
                    }
                    err_list[n1] = new mobj_error_list();
                    dt_list[n1] = wk_rec[0];
                    id_list[n1] = wk_rec[1];
                    ack_list[n1] = wk_rec[2];
                    int ix = 3;
                    // The count field must be a decimal integer string, because Convert.ToInt32
                    // throws on anything else.
                    n4 = Convert.ToInt32(wk_rec[ix++]);
                    err_list[n1].count = n4;
                    if (n4 > 0)
                    {
                        err_list[n1].list = new mobj_error[n4];
                        for (n3 = 0; n3 < n4; n3++)
                        {
                            err_list[n1].list[n3] = new mobj_error();
                            err_list[n1].list[n3].err_code = wk_rec[ix++];
                            err_list[n1].list[n3].err_text = wk_rec[ix++];
                            // col_count ends up as the number of grid rows. For records with 2, 0
                            // and 3 errors it counts 2 + 1 + 3 = 6.
                            col_count++;
                        }
                    }
                    else
                        col_count++;
                }
                h_class.unlock_hist("class_obj_id_ack_show.show_obj_ack_hist");
            }

            // If any read fails, the method returns -1 before the grid is resized or filled.
            if (wr1 < 0)
                return -1;   /* Reflesh */

            if (init_flag == 0)
            {/* init-0 datagridview style */
                class_dgv.setup_dgv_width(dgv, N_CLM_OBJ_ID_ACK, clm_size_OBJ_ID_ACK, col_count, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, N_CLM_OBJ_ID_ACK, class_dgv.DEFAULT_ROWS,
                    8, class_dgv.ROW_HEIGHT, false,
                    clm_size_OBJ_ID_ACK, header_OBJ_ID_ACK, alig_OBJ_ID_ACK, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }

            // Height, row count and alignment are applied on every call so that the grid matches
            // the current col_count.
            class_dgv.setup_dgv_height(dgv, col_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            dgv.RowCount = col_count;
            class_dgv.setup_dgv_align(dgv, col_count, alig_OBJ_ID_ACK, N_CLM_OBJ_ID_ACK);
            dgv.Left = 0;
            dgv.Top = 0;
            // When a label is given, it is placed below max_height and the grid is moved under the
            // label.
            if (lab != null)
            {
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;/* ラベル縦位置 */
                lab.Left = class_control_constant.LAB_X_OFFSET;/* ラベル横位置 */
                dgv.Top = lab.Top + lab.Height;
            }

            if (no_hist == 0)
            {
                int dgv_row = 0;
                // dgv_row moves separately from the record index n2. Columns 0–3 are written only
                // on a record's first row, and later error rows fill only columns 4–6. Example: a
                // first record with 2 errors fills row 0 (number "1", order "0") and row 1 (order
                // "1").
                for (n2 = 0; n2 < hist_count; n2++)
                {
                    dgv.Rows[dgv_row].Height = class_dgv.ROW_HEIGHT;
                    dgv[0, dgv_row].Value = (n2 + 1).ToString();
                    dgv[1, dgv_row].Value = dt_list[n2];
                    dgv[2, dgv_row].Value = id_list[n2];
                    dgv[3, dgv_row].Value = ack_list[n2];
                    /* 続き */
                    if (err_list[n2].count > 0)
                    {
                        for (n4 = 0; n4 < err_list[n2].count; n4++)
                        {
                            // The order column is zero-based within each record.
                            dgv[4, dgv_row].Value = n4.ToString();
                            dgv[5, dgv_row].Value = err_list[n2].list[n4].err_code;
                            dgv[6, dgv_row].Value = err_list[n2].list[n4].err_text;
                            dgv_row++;
                        }
                    }
                    else
                    {
                        dgv_row++;
                    }
                }
            }
            else
            {
                dgv[0, 0].Value = "---";
            }
            dgv[0, 0].Selected = true;
            // The form is resized to fit the grid, and the sizes come back through max_width and
            // max_height.
            class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv,
                    class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

            if (lab != null)
            {
                lab.Text = lab_text;
                dgv.Visible = true;
                lab.Visible = true;
            }
            return hist_count;
        }
    }
}

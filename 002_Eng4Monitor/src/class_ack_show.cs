/*
 * Reads the stored history entries for one history index under the history lock, copies each
 * entry's first two fields into date-time and ACK arrays, then shows them in a three-column
 * DataGridView and resizes the parent form to fit. Both overloads do the same work. The longer one
 * can also place a caption label above the grid and passes the running form width and height back
 * through ref parameters, so several grids can be stacked on one form. The shorter one pins the
 * grid to the top and starts from zero sizes. Columns are built only on the first call per
 * instance, an empty history is shown as a single "---" row, and a failed read returns -1 before
 * the grid is touched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    // *****************************************************************************
    // 履歴::SxFA
    // *****************************************************************************
    class class_ack_show
    {
        /// <summary>
        /// Column count handed to every class_dgv layout call; it must match the three-element
        /// header_ACK, alig_ACK and clm_size_ACK arrays. Column 0 holds the row number.
        /// </summary>
        private const int N_CLM_RSP = 3;
        private const int CLM_RSP_TIME = 1;
        private const int CLM_RSP_ACK = 2;

        /// <summary>
        /// Number of entries read by the last call; it is forced to 1 for an empty history so that
        /// the grid still has one row.
        /// </summary>
        int hist_count = 0;
        class_hist h_class = new class_hist();
        /// <summary>
        /// Stays 0 until the columns and header have been set up, then becomes 1, so later calls on
        /// the same instance only resize rows and refill cells.
        /// </summary>
        int init_flag = 0;
        String[] header_ACK = { "番号", "日付時刻", " ACK" };
        DataGridViewContentAlignment[] alig_ACK = { DataGridViewContentAlignment.MiddleCenter, 
            DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter };
        /// <summary>
        /// Per-column size values for class_dgv, in the same order as header_ACK.
        /// </summary>
        Int32[] clm_size_ACK = { 5, 18, 6 };

        /// <summary>
        /// Parallel arrays rebuilt on each call; index i holds history entry i.
        /// </summary>
        String[] dt_list;
        String[] ack_list;

        /// <summary>
        /// Both colors are reassigned on each call: the data background is white, and the header
        /// color comes from get_title_color for the history index.
        /// </summary>
        Color DBG_CL_DEFAULT;
        Color HBG_CL;


        // ===============================================================================
        // function name    :    show_ack_hist
        // description      :    ＡＣＫの表示
        // return value     : 0以下－－エラー、0－－ＯＫ
        // parameter        : form：親メニュー、ＤＧＶ、履歴インデックス、表示用ラベル、ラベル用テキスト、幅、高さ
        // ===============================================================================
        public Int32 show_ack_hist(Form form, DataGridView dgv, Label lab, Int32 hx,
            String lab_text, ref Int32 max_width, ref Int32 max_height)
        {
            // ret stays 0 when the history is empty, so the -1 path is taken only when
            // get_hist_data fails. Apart from that case, the method returns hist_count.
            Int32 ret = 0, error_flag = 0;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 0);

            Int32 row_count;
            // Example: with 0 stored entries, row_count and hist_count become 1 and error_flag
            // becomes 1, so the grid gets one row showing "---" and the method returns 1, not 0.
            hist_count = row_count = h_class.get_hist_count(hx);
            if (hist_count <= 0)
            {
                row_count = 1;
                hist_count = 1;
                error_flag = 1;
            }
            if (error_flag == 0)
            {
                // Up to three fields are requested per entry, but only [0] (date-time) and [1]
                // (ACK) are used.
                String[] list = new String[3];
                dt_list = new String[hist_count];
                ack_list = new String[hist_count];
                // The lock spans the whole read loop; a break only leaves the loop, so unlock_hist
                // below is still reached. The tag string differs between the two overloads.
                h_class.lock_hist("class_ack_show.show_ack_hist");

                for (Int32 i = 0; i < hist_count; i++)
                {
                    // A negative result stops the reads. The method then returns -1 without
                    // changing the grid, even if some entries were already copied.
                    ret = h_class.get_hist_data(hx, i, 3, list);
                    if (ret < 0)
                    {
                        break;
                    }
                    dt_list[i] = list[0];
                    ack_list[i] = list[1];
                }
                h_class.unlock_hist("class_ack_show.show_ack_hist");
            }
            if (ret < 0)
            {
                return -1;
            }
            else
            {
                if (init_flag == 0)
                {
                    // row_count at the time of the first call is passed to the width set-up. Later
                    // calls skip this block even if the row count changes.
                    class_dgv.setup_dgv_width(dgv, N_CLM_RSP, clm_size_ACK, row_count, class_dgv.DEFAULT_ROWS);

                    // ヘッダの部分のセル文字の配置
                    dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    class_dgv.setup_datagridview(dgv, N_CLM_RSP, class_dgv.DEFAULT_ROWS, 8,
                        class_dgv.ROW_HEIGHT, false, clm_size_ACK, header_ACK, alig_ACK, HBG_CL, DBG_CL_DEFAULT);
                    init_flag = 1;
                }

                // On every call the height is set for the new row count, cells are cleared and
                // alignment is reapplied before the new values are written.
                class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
                dgv.RowCount = row_count;
                class_dgv.clear_all_value(dgv);
                class_dgv.setup_dgv_align(dgv, row_count, alig_ACK, N_CLM_RSP);
                dgv.Left = 0;
                // With a label, the label goes below the height built up so far (max_height plus
                // LAB_T_OFFSET) and the grid goes directly under the label. Without a label, the
                // grid sits at the top.
                if (lab != null)
                {
                    lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                    lab.Left = class_control_constant.LAB_X_OFFSET;
                    dgv.Top = lab.Top + lab.Height;
                }
                else
                {
                    dgv.Top = 0;
                }

                if (error_flag == 0)
                {
                    class_dgv.show_dgv_ack_columns(dgv, class_dgv.ROW_HEIGHT, row_count, hist_count, dt_list, ack_list);
                    // Moves the current position using the history's direction setting and the
                    // last entry index (hist_count - 1).
                    class_dgv.set_cur_postion(dgv, h_class.get_direction(), hist_count - 1);
                }
                else
                {
                    dgv[0, 0].Value = "---";
                }
                // max_width and max_height are updated by reference, so a caller can feed them
                // into the next call to stack the next label and grid below this one.
                class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv,
                    class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
                if (lab != null)
                {
                    lab.Text = lab_text;
                    lab.Visible = true;
                }
                dgv.Visible = true;

                return hist_count;
            }
        }

        /// <summary>
        /// Same flow as the longer overload, but with no label. The sizes are locals starting at 0
        /// and are discarded, so the form is fitted to this grid alone.
        /// </summary>
        public Int32 show_ack_hist(Form form, DataGridView dgv, Int32 hx)
        {
            Int32 ret = 0, error_flag = 0;
            Int32 max_height = 0, max_width = 0;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 0);

            Int32 row_count;
            hist_count = row_count = h_class.get_hist_count(hx);
            if (hist_count <= 0)
            {
                row_count = 1;
                hist_count = 1;
                error_flag = 1;
            }
            if (error_flag == 0)
            {
                String[] list = new String[3];
                dt_list = new String[hist_count];
                ack_list = new String[hist_count];
                h_class.lock_hist("class_ack_show.show_ack_hist-2");

                for (Int32 i = 0; i < hist_count; i++)
                {
                    ret = h_class.get_hist_data(hx, i, 3, list);
                    if (ret < 0)
                    {
                        break;
                    }
                    dt_list[i] = list[0];
                    ack_list[i] = list[1];
                }
                h_class.unlock_hist("class_ack_show.show_ack_hist-2");
            }
            if (ret < 0)
            {
                return -1;
            }
            else
            {
                if (init_flag == 0)
                {
                    class_dgv.setup_dgv_width(dgv, N_CLM_RSP, clm_size_ACK, row_count, class_dgv.DEFAULT_ROWS);

                    // ヘッダの部分のセル文字の配置
                    dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    class_dgv.setup_datagridview(dgv, N_CLM_RSP, class_dgv.DEFAULT_ROWS, 8,
                        class_dgv.ROW_HEIGHT, false, clm_size_ACK, header_ACK, alig_ACK, HBG_CL, DBG_CL_DEFAULT);
                    init_flag = 1;
                }

                class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
                dgv.RowCount = row_count;
                class_dgv.clear_all_value(dgv);
                class_dgv.setup_dgv_align(dgv, row_count, alig_ACK, N_CLM_RSP);
                dgv.Left = 0;
                // With no label to place, the grid is always at the top.
                dgv.Top = 0;

                if (error_flag == 0)
                {
                    class_dgv.show_dgv_ack_columns(dgv, class_dgv.ROW_HEIGHT, row_count, hist_count, dt_list, ack_list);
                    class_dgv.set_cur_postion(dgv, h_class.get_direction(), hist_count - 1);
                }
                else
                {
                    dgv[0, 0].Value = "---";
                }
                class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv,
                    class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
                dgv.Visible = true;
                return hist_count;
            }
        }
    }
}

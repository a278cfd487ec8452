/*
 * Reads stored history entries for one index and shows them in a six-column grid with one row per
 * function. Each entry holds a date-time and a nested list of streams, each with its functions.
 * show_s2f43_hist stores the form, index and grid in fields. get_hist_list parses the entries into
 * dt_list and sp_list while counting grid rows, and show_s2f43_dgv sizes the grid and has
 * show_list write the cells. These steps share state through fields, so show_list relies on
 * row_count, hist_count and the lists from the latest get_hist_list call. Columns are built once
 * per instance, and an empty history shows a single "---" row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    // *****************************************************************************
    // 履歴::S2F43
    // *****************************************************************************
    class class_s2f43_show
    {
        /// <summary>
        /// Column indexes into header; column 0 holds the entry number.
        /// </summary>
        private const int N_CLM = 6;
        private const int CLM_TIME = 1;
        private const int CLM_ORDER1 = 2;
        private const int CLM_STREAM = 3;
        private const int CLM_ORDER2 = 4;
        private const int CLM_FUNCTION = 5;

        public formMain fm = null;
        /// <summary>
        /// Form resized by adjust_form_size_by_dgv after each display.
        /// </summary>
        public Form f_caller = null;

        int hist_index = 0;
        int init_flag = 0;
        int hist_count = 0;
        DataGridView dgv = null;
        /// <summary>
        /// Total grid rows, computed by get_hist_list from the nested stream and function counts.
        /// </summary>
        int row_count = 0;
        /// <summary>
        /// These are instance fields passed by reference to adjust_form_size_by_dgv, so each
        /// display starts from the sizes left by the previous one.
        /// </summary>
        int max_height = 0;
        int max_width = 0;
        class_hist h_class = new class_hist();
        String[] header = { "番号", "日付時刻", "順位", "STREAM", "順位", "FUNCTION" };
        DataGridViewContentAlignment[] alig = { DataGridViewContentAlignment.MiddleCenter, 
            DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter };
        int[] clm_size = { 5, 18, 8, 8, 8, 8 };

        public String[] dt_list;
        /// <summary>
        /// Stream lists per entry, parallel to dt_list.
        /// </summary>
        class_spool_list[] sp_list;

        Color HBG_CL;
        Color DBG_CL_DEFAULT;

        /// <summary>
        /// Returns hist_count as left by the display step, so an empty history returns 1 while its
        /// grid shows "---".
        /// </summary>
        public Int32 show_s2f43_hist(Form form, DataGridView dgv, Int32 hx)
        {
            f_caller = form;

            hist_index = hx;
            this.dgv = dgv;
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 0);
            // show_s2f43_dgv reads the history again through get_hist_list, so the grid reflects
            // that second read.
            hist_count = get_hist_list();
            show_s2f43_dgv();
            return hist_count;
        }

        // ===============================================================================
        // function name    :    get_hist_list;
        // description      :    史のリストの取得・作成
        // return value     :    0－bad ; 0以上－－Ｏｋ
        // parameter        :
        // ===============================================================================
        private Int32 get_hist_list()
        {
            // An empty history returns 0 before the arrays are allocated or the lock is taken.
            Int32 ret = 0;
            hist_count = h_class.get_hist_count(hist_index);
            if (hist_count <= 0)
            {
                return 0;
            }

            dt_list = new String[hist_count];
            sp_list = new class_spool_list[hist_count];

            // Each entry is read into a fixed 100-slot array, and 100 is the size passed to
            // get_hist_data.
            String[] para = new String[100];
            Int32 func_count = 0, func_index = 0;
            row_count = 0;

            h_class.lock_hist("class_s2f43_show.get_hist_list");
            for (Int32 i = 0; i < hist_count; i++)
            {
                Int32 pit = 0;
                // A failed read stops the loop; the lock is still released and hist_count is still
                // returned.
                ret = h_class.get_hist_data(hist_index, i, 100, para);
                if (ret < 0)
                {
                    break;
                }
                // Flat layout per entry: date-time, stream count, then for each stream its name,
                // function count and function values.
                dt_list[i] = para[pit++];
                sp_list[i] = new class_spool_list();
                Int32 count = Convert.ToInt32(para[pit++]);
                sp_list[i].count = count;
                if (count > 0)
                {
                    sp_list[i].list = new class_spool_unit[count];
                    for (Int32 m = 0; m < count; m++)
                    {
                        sp_list[i].list[m] = new class_spool_unit();
                        sp_list[i].list[m].stream = para[pit++];
                        func_count = Convert.ToInt32(para[pit++]);
                        sp_list[i].list[m].count = func_count;
                        if (func_count > 0)
                        {
                            sp_list[i].list[m].func_list = new String[func_count];
                            for (func_index = 0; func_index < func_count; func_index++)
                            {
                                sp_list[i].list[m].func_list[func_index] = para[pit++];
                            }
                            // Row count example: one entry with stream A holding 2 functions and
                            // stream B holding none adds 2 + 1 = 3 rows; an entry with no streams
                            // adds 1 row.
                            row_count += func_count;
                        }
                        else
                        {
                            row_count++;
                        }
                    }
                }
                else
                {
                    row_count++;
                }
            }
            h_class.unlock_hist("class_s2f43_show.get_hist_list");
            return hist_count;
        }

        // ===============================================================================
        // function name    :    set_color
        // description      :    色のの設定
        // return value     :    非値
        // parameter        :
        // ===============================================================================
        void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        // ===============================================================================
        // function name    :    show_s2f43_dgv()
        // description      :    履歴を表示する
        // return value     :    非値
        // parameter        :
        // ===============================================================================
        private void show_s2f43_dgv()
        {
            Int32 error_flag = 0;
            dgv.Top = 0;

            // This refreshes hist_count, row_count and the lists from the history before the grid
            // is sized.
            get_hist_list();

            // 0件の場合は１件もないメッセージを表示する
            if (hist_count <= 0)
            {
                row_count = 1;
                hist_count = 1;
                error_flag = 1;
            }

            // Columns and header are built only on the first display; the row_count at that time
            // goes to the width set-up.
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT,
                    false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (error_flag != 0)
            {
                dgv[0, 0].Value = "---";
            }
            else
            {
                show_list(row_count);
            }
            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv,
                class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }

        // ===============================================================================
        // function name    :    show_list
        // description      :    履歴を表示する
        // return value     :    非値
        // parameter        :
        // ===============================================================================
        private void show_list(Int32 row_count)
        {
            // vcount walks the grid rows in the same nesting order that get_hist_list used to
            // count them, so it ends at row_count.
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            Int32 vcount = 0;
            for (Int32 h = 0; h < hist_count; h++)
            {
                dgv.Rows[vcount].Height = class_dgv.ROW_HEIGHT;

                // The entry number and date-time are written only on the first row of each entry.
                dgv[0, vcount].Value = (h + 1).ToString();

                dgv[0, vcount].Selected = false;
                dgv[CLM_TIME, vcount].Value = dt_list[h];
                Int32 spool_count = sp_list[h].count;
                Int32 func_count, i;
                if (spool_count > 0)
                {
                    if (sp_list[h].count > 0)
                    {
                        for (i = 0; i < sp_list[h].count; i++)
                        {
                            // The stream's position and name go on the first row of its functions.
                            // Example: a stream with 3 functions fills rows v to v+2, and only row
                            // v shows the stream.
                            dgv[CLM_ORDER1, vcount].Value = i.ToString();
                            dgv[CLM_STREAM, vcount].Value = sp_list[h].list[i].stream;
                            func_count = sp_list[h].list[i].count;
                            if (func_count > 0)
                            {
                                for (Int32 j = 0; j < func_count; j++)
                                {
                                    // The function's position within its stream goes in column 4.
                                    dgv[CLM_ORDER2, vcount].Value = j.ToString();
                                    dgv[CLM_FUNCTION, vcount].Value = sp_list[h].list[i].func_list[j];
                                    vcount++;
                                }
                            }
                            else
                            {
                                vcount++;
                            }
                        }
                    }
                    else
                    {
                        vcount++;
                    }
                }
                else
                {
                    vcount++;
                }
            }
            // 最初のセルをセレクト表示にする
            dgv[0, 0].Selected = true;

        }
    }
}

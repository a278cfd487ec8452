/*
 * Shows history records that each hold a time and a list of ID and name pairs, with one grid row
 * per pair. show_s2f13_hist reads the records through the virtual get_hist_list and builds the
 * columns on its first call. It then sizes the grid from row_count and the form from the grid, and
 * calls the virtual show_list unless there is no record. Derived classes can change the item count
 * read (n_item), how the pair count is found (get_count), whether the width follows row_count, and
 * the layout through the protected fields. get_hist_list must run before show_list because it
 * fills dt_list, count_list, v_list, hist_count and row_count.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZalvaLin;

// hist表示専用のクラス

namespace PrinoRix
{
    class class_s2f13_show
    {
        // 表示クラスの共通部分＝先頭から3は時刻、主キー、履歴ID
        protected int N_CLM = 5;

        // 以下はオリジナル
        private const int CLM_TIME = 1;
        private const int CLM_ORDER = 2;
        private const int CLM_VID = 3;
        private const int CLM_NAME = 4;

        public string[] dt_list;
        public int[] count_list;
        class_v_list[] v_list;

        public formMain fm = null;
        public Form f_caller = null;

        protected int hist_index = 0;

        int init_flag = 0;
        protected int hist_count = 0;

        /// <summary>
        /// Total grid rows: a record with n pairs adds n rows, and a record with no pairs adds one.
        /// </summary>
        protected int row_count = 0;

        protected DataGridView dgv = null;

        /// <summary>
        /// header, alig and clm_size each hold five entries, one per column, matching N_CLM.
        /// </summary>
        protected string[] header = { "番号", "日付時刻", "順位", "ECID", "ECNAME" };
        protected DataGridViewContentAlignment[] alig = { DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleRight, DataGridViewContentAlignment.MiddleLeft};
        protected int[] clm_size = { 5, 18, 8, 8, 24 };

        private int max_height = 0;
        private int max_width = 0;

        protected class_hist h_class = new class_hist();

        // 派生クラスで変える: 読み出し項目数, 幅を行数(row_count)で決める
        protected int n_item = 256;
        /// <summary>
        /// When true, the width is computed from row_count instead of from the record count.
        /// </summary>
        protected bool width_by_row = false;

        private Color HBG_CL;
        private Color DBG_CL_DEFAULT;

        public void show_s2f13_hist(Form f, DataGridView dgv, int hx)
        {
            this.dgv = dgv;
            hist_index = hx;
            f_caller = f;
            int set_no_hist = 0;

            set_color();

            dgv.Top = 0;

            hist_count = get_hist_list();
            // Zero or fewer records set hist_count to 1 and mark the no-record case, so "---" is
            // written instead of calling show_list.
            if (hist_count <= 0) {
                set_no_hist = hist_count = 1;
            }

            if (init_flag == 0)
            {
                // This runs only on the first call; the width uses the record count unless
                // width_by_row selects row_count.
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, width_by_row ? row_count : hist_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, 
                            header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }

            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

            if (set_no_hist != 0) {
                dgv[0, 0].Value = "---";
            } else {
                show_list(row_count);
            }
        }

        protected virtual void show_list(int row_count)
        {
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            int j = 0;
            for (int i = 0; i < hist_count; i++)
            {
                dgv.Rows[j].Height =  class_dgv.ROW_HEIGHT;
                dgv[0, j].Value = (i + 1).ToString();
                dgv[0, j].Selected = false;
                dgv[CLM_TIME, j].Value = dt_list[i];

                // Number and time appear only on the first row of a record. Each pair row shows
                // its 0-based order, ID and name, and j advances per pair so the next record
                // starts below.
                if (count_list[i] > 0)
                {
                    for (int k = 0; k < count_list[i]; k++)
                    {
                        dgv[CLM_ORDER, j].Value = k.ToString();
                        dgv[CLM_VID, j].Value = v_list[i].list[k].id;
                        dgv[CLM_NAME, j++].Value = v_list[i].list[k].name;
                    }
                }
                else
                {
                    j++;
                }
            }
            dgv[0, 0].Selected = true;
        }

        protected virtual int get_hist_list()
        {
            // row_count is reset so that repeated calls do not add to the previous total.
            row_count = 0;

            hist_count = h_class.get_hist_count(hist_index);
            if (hist_count <= 0) return 0;

            dt_list = new string[hist_count];
            v_list = new class_v_list[hist_count];
            count_list = new int[hist_count];

            // 256データ項目数固定
            string[] temp_value = new string[n_item];

            // The history stays locked for the whole read loop and is unlocked after it, also when
            // a read error ends the loop early.
            h_class.lock_hist("class_s2f13_show.get_hist_list");
            for (int i = 0; i < hist_count; i++)
            {
                int err = h_class.get_hist_data(hist_index, i, n_item, temp_value);
                if (err < 0)
                {
                    break;
                }
                row_count++;

                dt_list[i] = temp_value[0];
                // Record layout is [0] time, [1] pair count by default, then ID and name pairs
                // from [2]. Example: counts of 2, 0 and 3 give row_count 2 + 1 + 3 = 6.
                count_list[i]= get_count(temp_value);
                v_list[i] = new class_v_list();
                v_list[i].count = count_list[i];
                v_list[i].list = new class_v[count_list[i]];
                if (count_list[i] > 0)
                {
                    // Adds the pairs beyond the one row already counted for this record.
                    row_count = row_count + count_list[i] - 1;
                }

                int d = 2;
                for (int j = 0; j < count_list[i]; j++)
                {
                    v_list[i].list[j] = new class_v();
                    v_list[i].list[j].id = temp_value[d + 2 * j];
                    v_list[i].list[j].name = temp_value[d + 2 * j + 1];
                }
            }
            h_class.unlock_hist("class_s2f13_show.get_hist_list");

            return hist_count;
        }

        // 記録の項目数 (派生クラスで変える)
        protected virtual int get_count(string[] temp_value)
        {
            // A non-numeric count makes Convert.ToInt32 throw; a null entry gives 0.
            return Convert.ToInt32(temp_value[1]);
        }

        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }
    }
}

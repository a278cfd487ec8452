/*
 * Shows the history of index hx as a number, a receive time and a time string in a three-column
 * grid. show_s2f18_hist does every step itself. It reads the first two items of each record under
 * the history lock, sets up and sizes the grid, and writes the rows, or "---" when the history is
 * empty. It then resizes the form and makes the grid visible.
 */
using System;
using ZalvaLin;
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
    class class_s2f18_show
    {
        // 表示クラスの共通部分＝先頭から3は時刻、主キー、履歴ID
        private const int N_CLM = 3;
        private int init_flag = 0;
        private int hist_count = 0;
        class_hist h_class = new class_hist();

        private string[] header = { "番号", "日付時刻", "YYYYMMDDmmhhsscc" };
        private DataGridViewContentAlignment[] alig = {DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter };
        private int[] clm_size = { 5, 18, 20 };

        private Color DBG_CL_DEFAULT;
        private Color HBG_CL;

        private string[] dt_list;
        private string[] time_list;

        private int max_height = 0;
        private int max_width = 0;

        public int show_s2f18_hist(Form form, DataGridView dgv, int hx)
        {
            int flag = 0;
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

            // Index 302 is fixed here, so the header color does not follow hx.
            HBG_CL = class_dgv.get_title_color(302, 0);

            int r = 0;
            int err;

            err = 0;

            hist_count = h_class.get_hist_count(hx);
            if (hist_count <= 0) {
                // An empty history is shown as one row: flag marks the case, r becomes the row
                // count 1, and hist_count is also set to 1, which is what the method returns.
                flag = hist_count = r = 1;
            }

            if (flag == 0) {

                if (hist_count < 0) return 0;

                dt_list = new string[hist_count];
                time_list = new string[hist_count];

                // 10 データ項目数固定
                string[] temp_value = new string[10];

                // The lock is held only for the read loop; a read error breaks out of the loop, so
                // unlock still runs.
                h_class.lock_hist("class_s2f18_show.show_s1f12_hist");
                for (int i = 0; i < hist_count; i++) {
                    err = h_class.get_hist_data(hx, i, 10, temp_value);
                    if (err < 0) {
                        break;
                    }
                    dt_list[i] = temp_value[0];
                    time_list[i] = temp_value[1];

                }
                h_class.unlock_hist("class_s2f18_show.show_s1f12_hist");
                r = hist_count;
            }

            // A failed read returns -1 before the grid is touched.
            if (err < 0) return -1;

            // init_flag is only read here and never set, so this setup runs on every call.
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, r, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // DataGridViewの設定
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS,
                    8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
            }

            // r is hist_count, or 1 in the empty case, so height, RowCount and alignment all
            // agree.
            class_dgv.setup_dgv_height(dgv, r, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            dgv.RowCount = r;
            class_dgv.setup_dgv_align(dgv, r, alig, N_CLM);

            dgv.Left = 0;
            dgv.Top = 0;

            if (flag == 0) {
                int j = 0;

                for (int i = 0; i < hist_count; i++)
                {

                    dgv[0, j].Value = (i + 1).ToString();
                    dgv[1, j].Value = dt_list[i];
                    dgv[2, j].Value = time_list[i];
                    // The cell value type is set to string so the time digits are kept as text.
                    dgv[2, j].ValueType = typeof(string);
                    j++;
                }
            } else {
                dgv[0, 0].Value = "---";
            }
            
            // Row 0 is selected in both cases, since r is at least 1.
            dgv[0, 0].Selected = true;

            class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;

            return hist_count;
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

using ZalvaLin;

// hist表示専用のクラス
// S15F7(113, 241) : [日付時刻, OBJSPEC]
// S15F9(114, 242) : [日付時刻, RCPSPEC]

namespace PrinoRix
{
    class class_s15f7_f9_show
    {
        private const int N_CLM = 3;
        private const int CLM_TIME = 1;
        private const int CLM_SPEC = 2;

        public formMain fm = null;

        public Form f_caller = null;

        private int hist_index = 0;

        private int init_flag = 0;

        private int hist_count = 0;

        private DataGridView dgv = null;

        private class_hist h_class = new class_hist();

        private string[] header = new string[3] {
            "番号", "日付時刻", "RCPSPEC"
        };

        private DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[3] {
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft
        };

        private int[] clm_size = new int[3] {
            5, 18, 32
        };

        private int row_count = 0;

        private int max_height = 0;
        private int max_width = 0;

        public string[] dt_list;
        public string[] spec_list;

        private Color HBG_CL;
        private Color DBG_CL_DEFAULT;

        public int show_s15f7_f9_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;

            this.dgv = dgv;

            // S15F7 は OBJSPEC, S15F9 は RCPSPEC
            if (hx == 113 || hx == 241)
                header[CLM_SPEC] = "OBJSPEC";
            else
                header[CLM_SPEC] = "RCPSPEC";

            set_color();

            hist_count = get_hist_list();

            show_s15f7_f9_dgv();

            return (hist_count);
        }

        private int get_hist_list()
        {
            int ret = 0;
            row_count = 0;

            int count = h_class.get_hist_count(hist_index);

            if (count <= 0) {
                return (0);
            }

            dt_list = new string[count];
            spec_list = new string[count];

            string[] param = new string[8];

            h_class.lock_hist("class_s15f7_f9_show.get_hist_list");
            for (int i = 0; i < count; i++) {
                ret = h_class.get_hist_data(hist_index, i, 8, param);
                if (ret < 0) {
                    break;
                }
                dt_list[i] = param[0];
                spec_list[i] = param[1];
                row_count++;
            }
            h_class.unlock_hist("class_s15f7_f9_show.get_hist_list");

            return (row_count);
        }

        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        private void show_s15f7_f9_dgv()
        {
            int no_hist = 0;

            dgv.Top = 0;

            if (hist_count <= 0) {
                hist_count = row_count = 1;
                no_hist = 1;
            }

            if (init_flag == 0) {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false,
                    clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            if (no_hist != 0) dgv[0, 0].Value = "---";
            else show_list(row_count);

            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv,
                class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }

        private void show_list(int row_count)
        {
            dgv.RowCount = row_count;

            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            for (int i = 0; i < hist_count; i++) {
                dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
                dgv[0, i].Value = (i + 1).ToString();
                dgv[0, i].Selected = false;
                dgv[CLM_TIME, i].Value = dt_list[i];
                dgv[CLM_SPEC, i].Value = spec_list[i];
            }
            dgv[0, 0].Selected = true;
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using ZalvaLin;

// hist表示専用のクラス
// S10F5(236) : [日付時刻, TID, TEXT数, TEXT*]

namespace PrinoRix
{
    class class_s10f5_show
    {
        public formMain fm = null;
        public Form f_caller = null;
        int hist_index = 0;
        int init_flag = 0;
        int hist_count = 0;
        int row_count = 0;
        private DataGridView dgv = null;
        int max_height = 0, max_width = 0;
        public string[] dt_list;
        public string[] h_id_list;
        class_str_list[] text_list;

        string[] header = { "番号", "日付時刻", "TID", "順位", "TEXT" };
        private DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[]
        {
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleLeft
        };
        int[] clm_size = { 5, 18, 4, 6, 80 };
        private const int N_CLM = 5;
        private const int CLM_TIME = 1;
        private const int CLM_TID = 2;
        private const int CLM_ORDER = 3;
        private const int CLM_TEXT = 4;
        private class_hist h_class = new class_hist();

        private System.Drawing.Color HBG_CL;
        private System.Drawing.Color DBG_CL_DEFAULT;


        //-----------------------------------------------------------
        public void show_s10f5_hist(Form f, DataGridView dgv, int hx)
        {
            f_caller = f;
            this.dgv = dgv;
            hist_index = hx;
            int no_data_flag = 0;

            set_color();

            dgv.Top = 0;

            hist_count = get_hist_list();
            if (hist_count == 0)
            {
                no_data_flag = 1;
                hist_count = row_count = 1;
            }

            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);

                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT,
                     false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);

                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            if (no_data_flag != 0)
                dgv[0, 0].Value = "---";
            else
                show_list();

            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }
        //-----------------------------------------------------------
        int get_hist_list()
        {
            // s10f5_proc の記録する項目数は256まで
            string[] h_buf = new string[256];
            row_count = 0;
            int count = h_class.get_hist_count(hist_index);

            if (count <= 0)
                return 0;

            dt_list = new string[count];
            h_id_list = new string[count];
            text_list = new class_str_list[count];

            int n = 0;
            h_class.lock_hist("class_s10f5_show.get_hist_list");
            for (int i = 0; i < count; i++)
            {
                int ret = h_class.get_hist_data(hist_index, i, 256, h_buf);
                if (ret < 0)
                {
                    break;
                }
                dt_list[i] = h_buf[0];
                h_id_list[i] = h_buf[1];
                // s10f5_proc は TEXT を256項目に収まる分だけ記録する
                int t_count = Math.Min(Convert.ToInt32(h_buf[2]), h_buf.Length - 3);
                text_list[i] = new class_str_list();
                text_list[i].count = t_count;
                text_list[i].list = new string[t_count];
                for (int k = 0; k < t_count; k++)
                {
                    text_list[i].list[k] = "\"" + h_buf[3 + k] + "\"";
                }
                if (t_count > 0)
                    row_count += t_count;
                else
                    row_count++;
                n++;
            }
            h_class.unlock_hist("class_s10f5_show.get_hist_list");

            return n;
        }
        //-----------------------------------------------------------
        private void show_list()
        {
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            int j = 0;
            for (int i = 0; i < hist_count; i++)
            {
                dgv.Rows[j].Height = class_dgv.ROW_HEIGHT;
                dgv[0, j].Value = (i + 1).ToString();
                dgv[0, j].Selected = false;
                dgv[CLM_TIME, j].Value = dt_list[i];
                dgv[CLM_TID, j].Value = h_id_list[i];
                if (text_list[i].count > 0)
                {
                    for (int k = 0; k < text_list[i].count; k++)
                    {
                        dgv[CLM_ORDER, j].Value = k.ToString();
                        dgv[CLM_TEXT, j++].Value = text_list[i].list[k];
                    }
                }
                else
                {
                    j++;
                }
            }
            dgv[0, 0].Selected = true;
        }
        //-----------------------------------------------------------
        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(0xff, 0xff, 0xff);
        }

    }
}

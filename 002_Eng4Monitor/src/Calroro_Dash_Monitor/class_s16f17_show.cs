using System;
using System.Drawing;
using System.Windows.Forms;
using ZalvaLin;

// hist表示専用のクラス
// S16F17(248) : [日付時刻, PRJOBID数, PRJOBID*]

namespace PrinoRix
{
    class class_s16f17_show
    {
        Form f_caller = null;
        int hist_index = 0;
        DataGridView dgv = null;
        int init_flag = 0;
        const int N_CLM = 4;
        int hist_count = 0;
        class_hist h_class = new class_hist();
        Color DBG_CL_DEFAULT;
        Color HBG_CL;
        private string[] dt_list;
        private class_str_list[] prjid_list;
        string[] header = { "番号", "日付時刻", "順位", "PRJOBID" };
        DataGridViewContentAlignment[] alig =
        {
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
        };
        private int[] clm_size = { 5, 18, 6, 16 };

        private int max_height = 0;
        private int max_width = 0;

        public int show_s16f17_hist(Form form, DataGridView dgv, int hx)
        {
            this.f_caller = form;
            this.hist_index = hx;
            this.dgv = dgv;
            int ret = 0;
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 0);
            int row_count = 0;
            hist_count = h_class.get_hist_count(hx);
            if (hist_count <= 0)
            {
                this.hist_count = row_count = 1;
                ret = -1;
            }
            int e_ix = 0;
            if (ret == 0)
            {
                dt_list = new string[this.hist_count];
                prjid_list = new class_str_list[this.hist_count];
                string[] st = new string[256];
                int n = 0;
                h_class.lock_hist("class_s16f17_show.show_s16f17_hist");
                for (int da = 0; da < this.hist_count; da++)
                {
                    e_ix = h_class.get_hist_data(hx, da, 256, st);
                    if (e_ix < 0) break;
                    dt_list[da] = st[0];
                    prjid_list[da] = new class_str_list();
                    int n_prjid = System.Math.Min(System.Convert.ToInt32(st[1]), st.Length - 2);
                    prjid_list[da].count = n_prjid;
                    if (n_prjid > 0)
                    {
                        prjid_list[da].list = new string[n_prjid];
                        int sp = 2;
                        for (int p = 0; p < n_prjid; p++)
                        {
                            prjid_list[da].list[p] = st[sp++];
                            row_count++;
                        }
                    }
                    else row_count++;
                    n++;
                }
                h_class.unlock_hist("class_s16f17_show.show_s16f17_hist");
                if (n == 0)
                {
                    this.hist_count = row_count = 1;
                    ret = -1;
                }
                else this.hist_count = n;
            }
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment
                    = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false,
                    clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            dgv.Left = 0;
            dgv.Top = 0;
            if (ret == 0)
            {
                int row = 0;
                for (int i = 0; i < this.hist_count; i++)
                {
                    dgv.Rows[row].Height = class_dgv.ROW_HEIGHT;
                    dgv[0, row].Value = (i + 1).ToString();
                    dgv[1, row].Value = dt_list[i];
                    if (prjid_list[i].count > 0)
                    {
                        for (int p = 0; p < prjid_list[i].count; p++)
                        {
                            dgv[2, row].Value = p.ToString();
                            dgv[3, row].Value = prjid_list[i].list[p];
                            row++;
                        }
                    }
                    else row++;
                }
            }
            else
            {
                dgv[0, 0].Value = "---";
            }
            dgv[0, 0].Selected = true;
            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;
            return this.hist_count;
        }
    }
}

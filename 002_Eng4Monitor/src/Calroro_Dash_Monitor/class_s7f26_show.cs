using System;
using System.Windows.Forms;
using System.Drawing;
using ZalvaLin;

// hist表示専用のクラス
// S7F23(108, 233), S7F26(309, 434) : lib_fpp.put_hist_para の並び
// [日付時刻, FPPID, MDLN, SOFTREV, CCODE数, (CCODE, PPARM数, PPARM*)*]

namespace PrinoRix
{
    class class_s7f26_show
    {
        private int hist_count = 0;
        private int row_count = 0;

        private const int N_CLM = 9;
        private const int CLM_TIME = 1;
        private const int CLM_ID = 2;
        private const int CLM_MDLN = 3;
        private const int CLM_SOFTREV = 4;
        private const int CLM_ORDER = 5;
        private const int CLM_CCODE = 6;
        private const int CLM_ORDER_P = 7;
        private const int CLM_PPARA = 8;

        string[] header = { "番号", "日付時刻", "ID", "MDLN", "SOFTREV", "順位", "CCODE", "順位", "PPARA" };

        private DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[]
        {
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleLeft,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleLeft,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleRight
        };
        int[] clm_size = { 5, 18, 20, 12, 12, 6, 12, 6, 20 };

        int init_flag = 0;
        private static System.Drawing.Color DBG_CL_DEFAULT = Color.FromArgb(0xff, 0xff, 0xff);

        string[] dt_list;
        string[] id_list;
        string[] mdln_list;
        string[] softrev_list;
        class_ccode_list[] ccode_list;

        class_hist h_class = new class_hist();

        //-----------------------------------------------------------
        public void show_s7f26_hist(Form f, DataGridView dgv, int hx)
        {
            int max_width = 0;
            int max_height = 0;

            show_fpp_hist(f, dgv, null, hx, "", ref max_width, ref max_height, "");
        }
        //-----------------------------------------------------------
        public void show_fpp_hist(Form f, DataGridView dgv, Label lab, int hx, string lab_txt, ref int max_width, ref int max_height, string id)
        {
            int no_data_flag = 0;

            int select_id = 0;
            if (id != "") select_id = 1;

            System.Drawing.Color HBG_CL = class_dgv.get_title_color(hx, select_id);
            hist_count = get_hist_list(hx, id);

            if (hist_count <= 0)
            {
                row_count = 1;
                hist_count = 1;
                no_data_flag = 1;
            }

            dgv.Left = 0;
            dgv.Top = 0;

            if (lab != null)
            {
                lab.Text = lab_txt;
                lab.Visible = true;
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
                show_list(dgv, hist_count);

            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;
        }
        //-----------------------------------------------------------
        private int get_hist_list(int hx, string fppid)
        {
            row_count = 0;
            int count = h_class.get_hist_count(hx);
            if (count <= 0) return 0;

            dt_list = new string[count];
            id_list = new string[count];
            mdln_list = new string[count];
            softrev_list = new string[count];
            ccode_list = new class_ccode_list[count];

            string[] dbuf = new string[256];
            int j = 0;
            h_class.lock_hist("class_s7f26_show.get_hist_list");
            for (int i = 0; i < count; i++)
            {
                int k = h_class.get_hist_data(hx, i, 256, dbuf);
                if (k < 0)
                {
                    break;
                }
                k = 0;

                if (fppid == "" || dbuf[1] == fppid)
                {
                    dt_list[j] = dbuf[k++];
                    id_list[j] = dbuf[k++];
                    mdln_list[j] = dbuf[k++];
                    softrev_list[j] = dbuf[k++];

                    int ccode_cnt = Convert.ToInt32(dbuf[k++]);
                    ccode_list[j] = new class_ccode_list();
                    ccode_list[j].ccode_count = ccode_cnt;
                    if (ccode_cnt > 0)
                    {
                        ccode_list[j].ccode_list = new string[ccode_cnt];
                        ccode_list[j].para_count = new int[ccode_cnt];
                        ccode_list[j].para_list = new class_para_list[ccode_cnt];
                        for (int c = 0; c < ccode_cnt; c++)
                        {
                            ccode_list[j].ccode_list[c] = dbuf[k++];
                            int p_cnt = Convert.ToInt32(dbuf[k++]);
                            ccode_list[j].para_count[c] = p_cnt;
                            if (p_cnt > 0)
                            {
                                ccode_list[j].para_list[c] = new class_para_list();
                                ccode_list[j].para_list[c].p_list = new string[p_cnt];
                                for (int p = 0; p < p_cnt; p++)
                                {
                                    ccode_list[j].para_list[c].p_list[p] = dbuf[k++];
                                    row_count++;
                                }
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
                    j++;
                }
            }
            h_class.unlock_hist("class_s7f26_show.get_hist_list");

            return j;
        }
        //-----------------------------------------------------------
        private void show_list(DataGridView dgv, int hist_count)
        {
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            int srow = 0;
            for (int i = 0; i < hist_count; i++)
            {
                dgv[0, srow].Value = (i + 1).ToString();
                dgv[0, srow].Selected = false;
                dgv[CLM_TIME, srow].Value = dt_list[i];
                dgv[CLM_ID, srow].Value = id_list[i];
                dgv[CLM_MDLN, srow].Value = mdln_list[i];
                dgv[CLM_SOFTREV, srow].Value = softrev_list[i];
                if (ccode_list[i].ccode_count > 0)
                {
                    for (int j = 0; j < ccode_list[i].ccode_count; j++)
                    {
                        dgv[CLM_ORDER, srow].Value = j.ToString();
                        dgv[CLM_CCODE, srow].Value = ccode_list[i].ccode_list[j];
                        if (ccode_list[i].para_count[j] > 0)
                        {
                            for (int k = 0; k < ccode_list[i].para_count[j]; k++)
                            {
                                dgv[CLM_ORDER_P, srow].Value = k.ToString();
                                dgv[CLM_PPARA, srow].Value = ccode_list[i].para_list[j].p_list[k];
                                srow++;
                            }
                        }
                        else
                        {
                            srow++;
                        }
                    }
                }
                else
                {
                    srow++;
                }
            }
            dgv[0, 0].Selected = true;
        }
    }
}

/*
 * Shows the history of class_hist number hx as a three-column grid of number, date/time and FPPID,
 * one row per record. show_s7f25_hist stores the form, grid and index, sets the colours and reads
 * the history. show_s7f25_dgv then reads it again, configures the grid on the first call only and
 * fills it through show_list from the parallel dt_list and id_list arrays.
 */
using System;
using System.Windows.Forms;
using System.Drawing;



namespace PrinoRix {
    class class_s7f25_show
    {
        public formMain fm = null;
        public Form f_caller = null;
 
        private int hist_index = 0;
        private int init_flag = 0;
        private int hist_count = 0;
        private DataGridView dgv = null;
        public string[] dt_list;
        public string[] id_list;
        private int row_count = 0;

        private int max_height = 0;
        private int max_width = 0;

        private class_hist h_class = new class_hist();


        private string[] header = { "番号", "日付時刻", "FPPID" };
        private DataGridViewContentAlignment[] alig = 
        {   DataGridViewContentAlignment.MiddleCenter, 
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft
        };
        private int[] clm_size = { 5, 18, 16 };

        private const int N_CLM = 3;
        private const int CLM_TIME = 1;
        private const int CLM_ID = 2;

        private Color HBG_CL;
        private Color DBG_CL_DEFAULT;

        /// <summary>
        /// Returns the record count, or 1 for an empty history, because show_s7f25_dgv sets
        /// hist_count to 1 in that case.
        /// </summary>
        public int show_s7f25_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;


            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

            HBG_CL = class_dgv.get_title_color(hx, 0);

            hist_count = get_hist_list();

            show_s7f25_dgv();
            return hist_count;
        }

        private int get_hist_list()
        {
            int cx, i;

            // row_count is reset so that the second read in show_s7f25_dgv counts from zero
            // instead of adding to the first read's total.
            row_count = 0;
            cx = 0;
            hist_count = h_class.get_hist_count(hist_index);

             if (hist_count <= 0)
                 return 0;

            dt_list = new String[hist_count];
            id_list = new String[hist_count];

            // Each record is read into a buffer of N_CLM strings, and the same count is passed to
            // get_hist_data; only the first two fields are used.
            string[] s = new string[N_CLM];



            h_class.lock_hist("class_s7f25_show.get_hist_list");
            for (i = 0; i < hist_count; i++)
            {


                cx = 0;



                cx = h_class.get_hist_data(hist_index, 0, N_CLM, s);


                if (cx < 0)
                    break;

                cx = 0;

                // s[0] is the date/time text and s[1] is the FPPID.
                dt_list[i] = s[cx++];
                id_list[i] = s[cx++];

                
                // Counts the records actually read; show_list uses this as the grid's row count.
                row_count++;
            }

            h_class.unlock_hist("class_s7f25_show.get_hist_list");

            return hist_count;
        }



        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        private void show_s7f25_dgv()
        {
            int init_end = 0;

            dgv.Top = 0;

            get_hist_list();



            // Empty history: one placeholder row showing "---", and show_list is skipped.
            if (hist_count <= 0)
            {
                row_count = hist_count = 1;
                init_end = 1;
            }

            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);

                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false,
                    clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);

                init_flag = 1;
            }


            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);


            if (init_end != 0)
                dgv[0, 0].Value = "---";
            else
                show_list(row_count);


            // The extents are fields, so each refresh starts from the values left by the previous
            // one.
            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, 
                 class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }

        private void show_list(int row_count)
        {
            int ord = 0;
            int i;


           dgv.RowCount = row_count;

            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            for (i = 0; i < hist_count; i++)
            {
                dgv.Rows[ord].Height = class_dgv.ROW_HEIGHT;

                dgv[0, ord].Value = (i + 1).ToString();
                dgv[0, ord].Selected = false;
                
                dgv[1, ord].Value = dt_list[i].ToString();
                dgv[2, ord].Value = id_list[i];
               
                ord++;
            }



            // The top-left cell ends up as the only selected first-column cell.
            dgv[0, 0].Selected = true;
        }
    }
}

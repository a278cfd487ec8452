/*
 * Shows the records kept by class_hist under the fixed history number 224 as a five-column grid
 * (number, date/time, ALED, ALID, ALNAME), one row per record. The hx argument only selects the
 * header colour; the data always comes from history 224. show_s5f3_hist sets the colours and reads
 * the history. show_s5f3_dgv then reads it again, lays out the grid once per instance and fills it
 * through show_list. Records are held in the dt_list ListBox and three string arrays that
 * show_list reads by the same index.
 */
using System;
using System.Windows.Forms;
using System.Drawing;



namespace PrinoRix {
    class class_s5f3_show
    {
        public formMain fm = null;
        public Form f_caller = null;
 
        private int hist_index = 0;
        private int init_flag = 0;
        private int hist_count = 0;
        private DataGridView dgv = null;
        /// <summary>
        /// Holds the date/time text of each record in read order; show_list reads Items[i]
        /// alongside the arrays at index i.
        /// </summary>
        public ListBox dt_list = new ListBox();
        
        private uint[] al_list;
        private string [] alid_list;
        private string [] aled_list;
        private string [] alname_list;
        

        private int row_count = 0;

        /// <summary>
        /// Kept as fields so that the extents updated by adjust_form_size_by_dgv carry over to the
        /// next refresh.
        /// </summary>
        private int max_height = 0;
        private int max_width = 0;

        private class_hist h_class = new class_hist();


        private string[] header = { "番号", "日付時刻", "ALED", "ALID", "ALNAME"};
        private DataGridViewContentAlignment[] alig = 
        {   DataGridViewContentAlignment.MiddleCenter, 
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft
        };
        private int[] clm_size = { 5, 18, 8, 8, 24};

        private const int N_CLM = 5;
        private const int CLM_TIME = 1;
        private const int CLM_ALED = 2;
        private const int CLM_ALID = 3;
        private const int CLM_ALNAME = 4;

        private Color HBG_CL;
        private Color DBG_CL_DEFAULT;

        /// <summary>
        /// Returns the record count, or 1 when the history is empty, because show_s5f3_dgv sets
        /// hist_count to 1 in that case.
        /// </summary>
        public int show_s5f3_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;




            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

            HBG_CL = class_dgv.get_title_color(hx, 0);

            hist_count = get_hist_list();

            show_s5f3_dgv();
            return hist_count;
        }

        private int get_hist_list()
        {
            int cx, i;

            row_count = 0;

            // With an empty history it returns 0 and leaves the arrays and the ListBox as they
            // were.
            hist_count = h_class.get_hist_count(224);

             if (hist_count <= 0)
                 return 0;

            al_list = new uint[hist_count];
             alid_list = new string[hist_count];
             aled_list = new string[hist_count];
             alname_list = new string[hist_count];

             // Cleared first because get_hist_list runs twice per refresh; without this the
             // date/time items would be appended a second time.
             dt_list.Items.Clear();

            string[] s = new string[8];



            h_class.lock_hist("class_s5f3_show.get_hist_list");
            for (i = 0; i < hist_count; i++)
            {



                cx = h_class.get_hist_data(224, 0, 8, s);


                if (cx < 0)
                    break;

                dt_list.Items.Add(s[0]);
                aled_list[i] = s[1];
                int blnX = Convert.ToInt32(s[2]);
                // s[1] (ALED) is always taken. s[2] is a flag: 0 leaves ALID and ALNAME blank, and
                // any other value takes them from s[3] and s[4].
                if (blnX == 0)
                {
                    alid_list[i] = "";
                    alname_list[i] = "";
                }
                else
                {
                    alid_list[i] = s[3];
                    alname_list[i] = s[4];
                }
                
            }

            h_class.unlock_hist("class_s5f3_show.get_hist_list");


                row_count = hist_count;

            return hist_count;
        }



        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        private void show_s5f3_dgv()
        {
            int init_end = 0;

            dgv.Top = 0;

            get_hist_list();



            // Empty history: a single row with "---" in the first cell, and show_list is skipped.
            if (hist_count <= 0)
            {
                row_count = hist_count = 1;
                init_end = 1;
            }

            // Columns and headers are set up only on the first refresh of this instance; later
            // refreshes only resize and refill.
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
                
                dgv[1, ord].Value = dt_list.Items[i].ToString();
                dgv[2, ord].Value = aled_list[i];
                dgv[3, ord].Value = alid_list[i];
                dgv[4, ord].Value = alname_list[i];
               
                ord++;
            }



            // Each first-column cell is deselected while filling, then only the top-left cell is
            // selected.
            dgv[0, 0].Selected = true;
        }
    }
}

/*
 * Shows the stored S7F5 history as a three-column grid of entry number, date-time and PPID.
 * show_s7f5_hist keeps the form, grid and colours in fields. show_s7f5_dgv then reloads the list
 * with get_hist_list and configures the columns on the first call only. It then writes either one
 * row per entry or a "---" placeholder when the history is empty.
 */
using System.Windows;
using System.Windows.Forms;
using System.Drawing;


namespace PrinoRix
{
    class class_s7f5_show
    {//S7F5 process program history
        private const int N_CLM = 3;
        //列タイトル・幅・配置
        private const int CLM_TIME = 1;//0-start
        private const int CLM_ID = 2;

        /// <summary>
        /// Parallel arrays: index i holds the date-time and the PPID of entry i.
        /// </summary>
        public string[] dt_list;
        public string[] id_list;

        private Color HBG_CL;
        private Color DBG_CL_DEFAULT;
        /// <summary>
        /// Returns the entry count. For an empty history, show_s7f5_dgv sets hist_count to 1 before
        /// the return, so the result is 1.
        /// </summary>
        public int show_s7f5_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 0);
                      
            hist_count = get_hist_list();
            show_s7f5_dgv();

            return hist_count;
        }
        /// <summary>
        /// Returns 0, with row_count left at 0, when nothing is stored. Otherwise it fills dt_list
        /// and id_list under the history lock and counts the entries read in row_count.
        /// </summary>
        private int get_hist_list()
        {
            int stat = 0;
            row_count = 0;
            int item_count = 0;

            hist_count = h_class.get_hist_count( hist_index );
            if( hist_count <= 0 ) return 0;

            dt_list= new string[hist_count ];
            id_list = new string[hist_count];
            h_class.lock_hist("class_s7f5_show.get_hist_list");
            for (int i = 0; i < hist_count; i++)
            {
                // A fresh N_CLM-sized buffer for each entry; only the first two fields, date-time
                // and then PPID, are used.
                string[] retStr = new string [N_CLM];
                item_count = 0;
                stat = h_class.get_hist_data(hist_index, 0, N_CLM, retStr);
                if (stat < 0)
                {
                    break;
                }
                dt_list[i] = retStr[item_count++];
                id_list[i] = retStr[item_count++];
                row_count++;
            }

            // Also reached after a failed read, because the loop only breaks.
            h_class.unlock_hist("class_s7f5_show.get_hist_list");

            return hist_count;
        }
        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }
        private void show_s7f5_dgv()
        {
            int stat = 0;

            dgv.Top = 0;

            // Reloads so the counts reflect the current history.
            get_hist_list();
            if (hist_count <= 0)
            {
                // stat=1 means a single row showing "---".
                row_count = hist_count = stat = 1;
            }
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (stat != 0) dgv[0, 0].Value = "---";
            else show_list(row_count);
            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }
        void show_list(int row_count)
        {

            // One grid row per entry, and alignment is applied to exactly these rows.
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            int index = 0;

            for (int i = 0; i < hist_count; i++)
            {
                dgv.Rows[index].Height = class_dgv.ROW_HEIGHT;
                dgv[0, index].Value = (i + 1).ToString();
                // Each row's first cell is deselected, and only cell (0,0) is selected after the
                // loop.
                dgv[0, index].Selected = false;
                dgv[CLM_TIME, index].Value = dt_list[i].ToString();
                dgv[CLM_ID, index].Value = id_list[i];
                index++;
            }
            dgv[0, 0].Selected = true;
                
        }
        public formMain fm = null;
        public Form f_caller = null;

        int hist_index = 0;
        int init_flag = 0;

        int hist_count = 0;
        DataGridView dgv =null;
        int row_count = 0;
        int max_height = 0;
        int max_width = 0;
        class_hist h_class = new class_hist();

        string[] header = { "番号", "日付時刻" ,"PPID" };
        DataGridViewContentAlignment[] alig = { 
                    DataGridViewContentAlignment.MiddleCenter,
                    DataGridViewContentAlignment.MiddleCenter,
                    DataGridViewContentAlignment.MiddleLeft
                };
        /// <summary>
        /// Widths for the three columns, in the same order as header and alig.
        /// </summary>
        int[] clm_size = {   
                         5,  //番号
                        18,  //日付時刻
                        16   //id
        };
    }
}

/*
 * Shows the history at the index passed in as a four-column grid with one row per record: row
 * number, date-time, CEID and CENAME. show_s6f15_hist stores the grid, form and index, sets the
 * colors and calls show_s6f15_dgv. That method re-reads the records into three parallel arrays
 * through get_hist_list and builds the columns once per instance. It then sizes the grid and form
 * and fills the rows. With no history, a single "---" row is shown.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
    class class_s6f15_show
    {
        public formMain fm = null;
        public Form f_caller = null;
        int hist_index = 0;
        int init_flag = 0;
        int hist_count = 0;

        DataGridView dgv = null;

        /// <summary>
        /// Number of records read successfully by the last get_hist_list call; it sets the grid row
        /// count.
        /// </summary>
        int row_count = 0;
        int max_height = 0;
        int max_width = 0;

        class_hist h_class = new class_hist();

        private const int MAX_VID = 1000;
        private const int N_CLM = 4;

        private const int CLM_TIME = 1;
        private const int CLM_CEID = 2;
        private const int CLM_CENAME = 3;

        string[] header = {
            "番号", "日付時刻", "CEID", "CENAME"
        };

        DataGridViewContentAlignment[] alig = {
            DataGridViewContentAlignment.MiddleCenter,
            //NO

            DataGridViewContentAlignment.MiddleCenter,
            //TIME

            DataGridViewContentAlignment.MiddleCenter,
            //CEID

            DataGridViewContentAlignment.MiddleCenter
            //CENAME
        };

        int[] clm_size = { 5, 18, 8, 24 };

        public string[] dt_list;
        public string[] ceid_list;
        public string[] cename_list;

        Color HBG_CL;
        Color DBG_CL_DEFAULT;

        public int show_s6f15_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 0);

            hist_count = get_hist_list();

            show_s6f15_dgv();

            return hist_count;
        }

        private int get_hist_list()
        {
            // Reset on every read so the second call from show_s6f15_dgv starts from zero.
            row_count = 0;
            hist_count = h_class.get_hist_count(hist_index);

            if (hist_count <= 0) { return 0; }

            dt_list = new string[hist_count];
            ceid_list = new string[hist_count];
            cename_list = new string[hist_count];

            // The buffer holds 1024 fields while each read asks for 256; only the first three are
            // used: date-time, CEID and CENAME.
            string[] sdata = new string[1024];

            h_class.lock_hist("class_s6f15_show.get_hist_list");

            for (int i = 0; i < hist_count; i++) {
                int r = h_class.get_hist_data(hist_index, 0, 256, sdata);

                // A negative return stops reading; row_count counts only records read before it.
                if (r < 0) {
                    break;
                }
                row_count++;
                
                dt_list[i] = sdata[0];
                ceid_list[i] = sdata[1];
                cename_list[i] = sdata[2];
            }

            h_class.unlock_hist("class_s6f15_show.get_hist_list");

            // The returned count is the one the history reported, not row_count.
            return hist_count;
        }


        void set_color()
        {
            // カラー設定

            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        void show_s6f15_dgv()
        {
            int r = 0;

            dgv.Top = 0;

            get_hist_list();
            // Empty history: one placeholder row, flagged by r.
            if (hist_count <= 0) { row_count = 1; hist_count = r = 1; }
            else { r = 0; }


            // Column layout happens once per instance; height and form size are recomputed on
            // every call.
            if (init_flag == 0) {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (r != 0) { dgv[0, 0].Value = "---"; }
            else { show_list(row_count); }


            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS,class_control_constant.FORM_H_MENU_OFFSET);
        }

        private void show_list(int row_count)
        {
            dgv.RowCount = row_count;

            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            // Grid row i holds record i, and the first column shows its 1-based number.
            for (int i = 0; i < hist_count; i++) {
                dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;

                dgv[0, i].Value = (i + 1).ToString();
                dgv[0, i].Selected = false;
                dgv[CLM_TIME, i].Value = dt_list[i];
                dgv[CLM_CEID,i].Value = ceid_list[i];
                dgv[CLM_CENAME, i].Value = cename_list[i];

                
            }

            dgv[0, 0].Selected = true;
        }

    }
}

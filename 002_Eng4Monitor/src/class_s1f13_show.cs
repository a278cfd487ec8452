/*
 * Shows the stored history for one index as a four-column grid with one row per record: row
 * number, date-time, MDLN and SOFTREV. show_s1f13_hist is the entry point. It picks the colors and
 * reads the records into parallel string arrays under the history lock. It builds the grid columns
 * once per instance, then sizes the grid and the calling form on every call and fills the rows.
 * When no record can be read, the grid keeps a single row showing "---".
 */
using System.Windows.Forms;
using System.Drawing;


namespace PrinoRix
{
    class class_s1f13_show
    {
        public formMain fm = null;
        public Form f_caller = null;
        int hist_index = 0;
        int init_flag = 0;
        public int hist_count = 0;

        DataGridView dgv = null;

        int max_height = 0;
        int max_width = 0;

        private const int N_CLM = 4;

        private const int CLM_TIME = 1;

        private const int CLM_MDLN = 2;
        private const int CLM_SOFTREV = 3;

        /// <summary>
        /// Header captions, in the same order as the column constants; column 0 holds the 1-based
        /// row number.
        /// </summary>
        string[] header = {
            "番号", "日付時刻","MDLN","SOFTREV"
        };

        DataGridViewContentAlignment[] alig = {
            DataGridViewContentAlignment.MiddleCenter,
            //NO
            
            DataGridViewContentAlignment.MiddleCenter,
            //TIME

            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter
            
        };

        /// <summary>
        /// Per-column size values handed to class_dgv together with header and alig; each of the
        /// three arrays needs N_CLM entries.
        /// </summary>
        int[] clm_size = { 5, 18, 12, 12 };

        class_hist h_class = new class_hist();

        public string[] dt_list;
        public string[] h_mdln_list;
        public string[] h_softrev_list;

        Color HBG_CL;
        Color HBG_CL_RSP;
        Color DBG_CL_DEFAULT;

        /// <summary>
        /// Stores the grid, index and form in fields so that get_hist_list and show_list work on
        /// whatever the latest call passed in.
        /// </summary>
        public void show_s1f13_hist(Form f, DataGridView dgv, int hx)
        {
            this.dgv = dgv;
            hist_index = hx;
            f_caller = f;
            int r = 0;

            set_color();

            dgv.Top = 0;
            max_width = 0;
            max_height = 0;

            get_hist_list();
            // Empty history: one row is still laid out, and r marks it as the placeholder case.
            if (hist_count <= 0) { hist_count = r = 1; }

            // Column setup runs only on the first call for this instance; later calls reuse the
            // columns and only resize and refill.
            if (init_flag == 0) {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, hist_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }

            class_dgv.setup_dgv_height(dgv, hist_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS,class_control_constant.FORM_H_MENU_OFFSET);

            if (r != 0) { dgv[0, 0].Value = "---"; }
            else { show_list(); }
        }

        private void show_list()
        {
            dgv.RowCount = hist_count;

            class_dgv.setup_dgv_align(dgv, hist_count, alig, N_CLM);

            for (int i = 0; i < hist_count; i++)
            {
                dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;

                dgv[0, i].Value = (i + 1).ToString();
                dgv[0, i].Selected = false;
                dgv[CLM_TIME, i].Value = dt_list[i];

                dgv[CLM_MDLN, i].Value = h_mdln_list[i];
                dgv[CLM_SOFTREV, i].Value = h_softrev_list[i];
            }

            dgv[0, 0].Selected = true;
        }

        /// <summary>
        /// Fills dt_list, h_mdln_list and h_softrev_list with one entry per record, taken from
        /// three fields per record: date-time, MDLN and SOFTREV.
        /// </summary>
        private int get_hist_list()
        {
            int r = 0;
            string[] data = new string[3];


            hist_count = h_class.get_hist_count(hist_index);
            if (hist_count <= 0) { return 0; }

            dt_list = new string[hist_count];

            h_mdln_list = new string[hist_count];
            h_softrev_list = new string[hist_count];

            h_class.lock_hist("class_s1f3_show.get_hist_list");

            for (int i = 0; i < hist_count; i++)
            {
                // A negative return ends reading early; records already read are kept.
                int m = h_class.get_hist_data(hist_index, 0, 3, data);

                if (m < 0)
                {
                    break;
                }
                r++;

                dt_list[i] = data[0];

                h_mdln_list[i] = data[1];
                h_softrev_list[i] = data[2];
            }

            h_class.unlock_hist("class_s1f3_show.get_hist_list");

            // hist_count becomes the number of records actually read, so if every read fails it is
            // 0 and the caller shows the placeholder; the arrays keep the size first reported.
            hist_count = r;

            return hist_count;
        }


        void set_color()
        {
            // カラー設定

            HBG_CL = class_dgv.get_title_color(203, 0);
            HBG_CL_RSP = class_dgv.get_title_color(403, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }
    }
}

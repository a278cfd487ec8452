/*
 * Reads the history entries for one index into three arrays (time, TID, text) and shows them as
 * numbered rows in a four-column grid. show_s10fx_hist keeps the form, grid and index in fields
 * and calls get_hist_list. It builds the columns on the first call only, sets the height, fills
 * the cells through class_dgv.show_dgv_3_columns, and then resizes the form. An empty history
 * shows one "---" row.
 */
using System.Drawing;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class class_s10fx_show
    {
        public formMain fm = null;
        public Form f_caller = null;
        int hist_index = 0;
        int init_flag = 0;
        int hist_count = 0;
        private DataGridView dgv = null;
        /// <summary>
        /// Size accumulators kept across calls and updated by class_dgv.adjust_form_size_by_dgv.
        /// </summary>
        int max_height = 0, max_width = 0;
        public string[] dt_list;
        public string[] h_id_list;
        public string[] h_text_list;

        string[] header = { "番号", "日付時刻", "TID", "TEXT" };
        private DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[]
        {
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleLeft
        };
        /// <summary>
        /// Widths in header order: number, time, TID, text.
        /// </summary>
        int[] clm_size = { 5, 18, 4, 80 };
        private const int N_CLM = 4;
        private const int CLM_TIME = 1;
        private const int CLM_TID = 2;
        private const int CLM_TEXT = 3;
        private class_hist h_class = new class_hist();

        /// <summary>
        /// Colors used when the columns are first built; set_color is the only place that assigns
        /// them.
        /// </summary>
        private System.Drawing.Color HBG_CL;
        private System.Drawing.Color DBG_CL_DEFAULT;


        //-----------------------------------------------------------
        public void show_s10fx_hist(Form f, DataGridView dgv, int hx)
        {
            f_caller = f;
            this.dgv = dgv;
            hist_index = hx;
            int no_data_flag = 0;

            dgv.Top = 0;

            hist_count = get_hist_list();
            // get_hist_list returns 0 for a missing or empty history. The count then becomes 1 to
            // size the placeholder row.
            if (hist_count == 0)
            {
                no_data_flag = 1;
                hist_count = 1;
            }

            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, hist_count, class_dgv.DEFAULT_ROWS);

                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT,
                     false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);

                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, hist_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            if (no_data_flag != 0)
                dgv[0, 0].Value = "---";
            else
                show_list();

            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }
        //-----------------------------------------------------------
        int get_hist_list()
        {
            // Returns the count the store reports, even when a read stops early; the arrays are
            // sized to that count, so entries after a break stay null.
            string[] h_buf = new string[3];
            int count = h_class.get_hist_count(hist_index);

            if (count <= 0)
                return 0;

            dt_list = new string[count];
            h_id_list = new string[count];
            h_text_list = new string[count];

            h_class.lock_hist("class_s10fx_show.get_hist_list");
            for (int i = 0; i < count; i++)
            {
                // Each read asks for three fields: time, TID and text.
                int ret = h_class.get_hist_data(hist_index, 0, 3, h_buf);
                if (ret < 0)
                {
                    break;
                }
                dt_list[i] = h_buf[0];
                h_id_list[i] = h_buf[1];
                // The text is wrapped in double quotes, so abc is shown as "abc".
                h_text_list[i] = "\"" + h_buf[2] + "\"";
            }
            h_class.unlock_hist("class_s10fx_show.get_hist_list");

            return count;
        }
        //-----------------------------------------------------------
        private void show_list()
        {
            // Alignment is set for hist_count rows before the three data columns are written.
            class_dgv.setup_dgv_align(dgv, hist_count, alig, N_CLM);
            class_dgv.show_dgv_3_columns(dgv, class_dgv.ROW_HEIGHT, hist_count, hist_count, dt_list, h_id_list, h_text_list);
        }
        //-----------------------------------------------------------
        private void set_color()
        {
            // The header color follows the history index, and the data background is white.
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(0xff, 0xff, 0xff);
        }

    }
}

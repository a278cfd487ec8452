/*
 * Loads the entries of one history number from class_hist into three ListBoxes that act as column
 * buffers. It then writes them into a four-column DataGridView with one numbered row per entry and
 * resizes the calling form to fit. show_s6f23_hist is the entry point: it stores the form, grid
 * and history number, picks the header color for that number, loads the lists and draws. Grid
 * columns are built only on the first draw of an instance; later draws only reset the height and
 * the rows.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;
using System.Drawing;

namespace PrinoRix
{
    class class_s6f23_show
    {
        public formMain fm = null;
        public Form f_caller = null;
        /// <summary>
        /// This history number is passed to every class_hist call and to the header color lookup.
        /// </summary>
        private int hist_index = 0;
        private int init_flag = 0;
        private int hist_count = 0;
        private class_hist h_class = new class_hist();
        private DataGridView dgv = null;  // ﾛｸﾞ表示用DGV
        /// <summary>
        /// get_hist_list fills these three lists in parallel, and item i of each list becomes row i
        /// of the grid.
        /// </summary>
        public ListBox dt_list = new ListBox();
        public ListBox rsdc_list = new ListBox();
        public ListBox rsname_list = new ListBox();
        private int row_count = 0;
        private Color HBG_CL;
        private Color DBG_CL_DEFAULT;
        /// <summary>
        /// These are passed by ref to adjust_form_size_by_dgv, so their values carry over from one
        /// draw to the next.
        /// </summary>
        private int max_height = 0;
        private int max_width = 0;

        private const int N_CLM = 4;
        private const int CLM_TIME = 1;
        private const int CLM_RSDC = 2;
        private const int CLM_RSNAME = 3;
        private string[] header = { "番号", "日付時刻",  "RSDC", "RSDC NAME" };
        private DataGridViewContentAlignment[] alig = {
                DataGridViewContentAlignment.MiddleCenter, 
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter };
        private int[] clm_size = { 5, 18, 8, 12 };

        /// <summary>
        /// ﾊﾟﾗﾒｰﾀ設定後に呼ばれるﾙｰﾁﾝ
        /// </summary>
        /// <param name="hx">履歴管理番号</param>
        public int show_s6f23_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 0);
            hist_count =  get_hist_list();
            show_s6f23_dgv();
            return hist_count;
        }

        private int get_hist_list()
        {
            row_count = 0;
            hist_count = h_class.get_hist_count(hist_index);
            // When the history is empty, the method returns before clearing, so the buffers keep
            // whatever an earlier load left in them.
            if (hist_count <= 0)
            {
                return 0;
            }
            dt_list.Items.Clear();
            rsdc_list.Items.Clear();
            rsname_list.Items.Clear();
            String[] p_list = new String[256];
            // The read loop runs between lock_hist and unlock_hist, and each call is tagged with
            // this method's name.
            h_class.lock_hist("class_s6f23_show.get_hist_list");
            for (int i = 0; i < hist_count; i++)
            {
                // Each call fills p_list with one entry: index 0 goes to the date list, 1 to the
                // RSDC list and 2 to the name list. A negative status ends the read early, which
                // leaves row_count below hist_count.
                int stat = h_class.get_hist_data(hist_index, 0, 256, p_list);
                if (stat < 0)
                {
                    break;
                }
                row_count++;
                dt_list.Items.Add(p_list[0]);
                rsdc_list.Items.Add(p_list[1]);
                rsname_list.Items.Add(p_list[2]);
            }
            h_class.unlock_hist("class_s6f23_show.get_hist_list");
            return hist_count;
        }
        
        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        /// <summary>
        /// LOG収集DGVをｾｯﾄｱｯﾌﾟする
        /// </summary>
        private void show_s6f23_dgv()
        {
            int h_mz = 0;
            dgv.Top = 0;

            // DGVの表示幅と行数の表示幅を決める

            get_hist_list();
            // An empty history is drawn as a single row showing "---" in the number column, and
            // h_mz marks that case.
            if (hist_count <= 0)
            {
                row_count = hist_count = 1;
                h_mz = 1;
            }
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false,
                                    clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }

            // The height is recomputed on every draw, unlike the width and columns, which are set
            // up only once.
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (h_mz != 0)
                dgv[0, 0].Value = "---";
            else
                show_list(row_count);
            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height,
                    dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }

        private void show_list(int row_count)
        {
            // Column 0 holds the row number counted from 1. Each number cell is deselected while
            // rows are filled, and row 0 is selected at the end.
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, (int)row_count, alig, (int)N_CLM);
            for (int i = 0; i < hist_count; i++)
            {
                dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
                dgv[0, i].Value = (i + 1).ToString();
                dgv[0, i].Selected = false;
                dgv[1, i].Value = dt_list.Items[i].ToString();
                dgv[2, i].Value = rsdc_list.Items[i].ToString();
                dgv[3, i].Value = rsname_list.Items[i].ToString();
            }
            dgv[0, 0].Selected = true;
        }
    }
}

/*
 * Shows the S2F30 history of one history index as a nine-column DataGridView, with one row per
 * ECID entry in each record. show_s2f30_hist reads the record count, then parses every record
 * under the history lock into a date-time string and a list of ECID details (ID, name, minimum,
 * maximum, nominal, units). It then sizes the grid and writes the rows; a record with no ECIDs
 * still takes one row holding its number and time. The grid's columns are configured only on the
 * first call, and the form-size counters kept in fields carry over from one call to the next.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
    class class_s2f30_show
    {
        private const int N_CLM = 9;
        //列タイトル・幅・配置
        private Color DBG_CL_DEFAULT;
        private Color HBG_CL;
        private string[] dt_list;

        /// <summary>
        /// Per-record ECID lists, parallel to dt_list.
        /// </summary>
        private s2f30_ec_info_list[] info_list;

        /// <summary>
        /// Returns without touching the grid if any record fails to read; an empty history shows a
        /// single "---" row instead.
        /// </summary>
        public void show_s2f30_hist(Form form, DataGridView dgv, int hx)
        {  
            f_call = form;
            this.dgv = dgv;
            hist_index = hx;

            set_color();

            int row_count = 0;
            int stat = 0;
            int data_stat = 0;
            hist_count = h_class.get_hist_count(hist_index);
            if (hist_count <= 0)
            {
                // One placeholder row; stat=1 skips both parsing and row filling.
                row_count = stat = hist_count = 1;
            }
            if (stat == 0)
            {
                // Each record is read into class_hist.MAX_COLUMN strings, so a record with n ECIDs
                // needs 2 + 6n items to fit.
                string[] retStr = new string[class_hist.MAX_COLUMN];
                dt_list = new string[hist_count];

                info_list = new s2f30_ec_info_list[hist_count];
                // The lock is taken around all reads, and a break on a failed read still leads to
                // the unlock below.
                h_class.lock_hist("class_s2f30_show.show_s2f30_hist");
                for (int hi = 0; hi < hist_count; hi++)
                {
                    data_stat = h_class.get_hist_data(hist_index, hi, class_hist.MAX_COLUMN, retStr);
                    if (data_stat < 0)
                    {
                        break;
                    }
                    int item_count = 0;

                    // The record is read with item_count as the cursor: [date-time, n, then n
                    // groups of id, name, min, max, nominal, units].
                    dt_list[hi] = retStr[item_count++];
                    info_list[hi] = new s2f30_ec_info_list();

                    int j_count = Convert.ToInt32(retStr[item_count++]);
                    info_list[hi].count = j_count; 
                    if (j_count > 0)
                    {
                        info_list[hi].list = new s2f30_ec_info[j_count];
                        for (int i = 0; i < j_count; i++)
                        {
                            info_list[hi].list[i] = new s2f30_ec_info();
                            info_list[hi].list[i].id = retStr[item_count++];
                            info_list[hi].list[i].name = retStr[item_count++];
                            info_list[hi].list[i].min = retStr[item_count++];
                            info_list[hi].list[i].max = retStr[item_count++];
                            info_list[hi].list[i].nominal = retStr[item_count++];
                            info_list[hi].list[i].units = retStr[item_count++];
                            // The row count is the sum over records of max(n, 1); for example,
                            // records with 3 and 0 ECIDs give 4 rows.
                            row_count++;
                        }
                    }
                    else row_count++;
                }
                h_class.unlock_hist("class_s2f30_show.show_s2f30_hist");
            }
            // The lock has already been released by the time this return can happen.
            if (data_stat < 0) return;
            // Grid columns are configured once per instance, and later calls reuse them.
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            dgv.RowCount = row_count;
            dgv.Left = 0;
            dgv.Top = 0;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            if (stat == 0)
            {
                int index = 0;
                // index is the running grid row, independent of the record number i.
                for (int i = 0; i < hist_count; i++)
                {
                    dgv.Rows[index].Height = class_dgv.ROW_HEIGHT;
                    dgv[0, index].Value = (i + 1).ToString();
                    dgv[1, index].Value = dt_list[i];
                    //ECID LIST
                    if (info_list[i].count > 0)
                    {
                        for (int j = 0; j < info_list[i].count; j++)
                        {
                            dgv.Rows[index].Height = class_dgv.ROW_HEIGHT;
                            // Column 2 holds the 0-based ordinal of the ECID within its record;
                            // the number and time are written only on the record's first row.
                            dgv[2, index].Value = j.ToString();
                            dgv[3, index].Value = info_list[i].list[j].id;
                            dgv[4, index].Value = info_list[i].list[j].name;
                            dgv[5, index].Value = info_list[i].list[j].min;
                            dgv[6, index].Value = info_list[i].list[j].max;
                            dgv[7, index].Value = info_list[i].list[j].nominal;
                            dgv[8, index].Value = info_list[i].list[j].units;
                            index++;
                        }
                    }
                    else
                    {
                        // A record without ECIDs still uses up its row, so the next record starts
                        // below it.
                        index++;
                    }
                }
            }
            else
            {
                dgv[0, 0].Value = "---";
            }
            dgv[0, 0].Selected = true;
            // Uses the f_call form and this instance's max_width and max_height fields, which
            // persist between calls.
            class_dgv.adjust_form_size_by_dgv(f_call, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;
        }
        private void set_color()
        {
            // The title colour comes from the history index; body cells are white.
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }
        Form f_call = null;
        int hist_index = 0;
        DataGridView dgv = null;
        int init_flag = 0; 
        int hist_count = 0;

        class_hist h_class = new class_hist();

        /// <summary>
        /// Kept across calls and passed by reference to adjust_form_size_by_dgv.
        /// </summary>
        int max_height = 0;
        int max_width = 0;
        /// <summary>
        /// Static tables shared by every instance; each has N_CLM (9) entries, and the DEFAULT
        /// column shows the nominal value.
        /// </summary>
        static string[] header = { "番号", "日付時刻", "順位", "ECID", "NAME","MIN","MAX","DEFAULT","UNITS" };
        static DataGridViewContentAlignment[] alig = { 
                    DataGridViewContentAlignment.MiddleCenter,
                    DataGridViewContentAlignment.MiddleCenter,
                    DataGridViewContentAlignment.MiddleCenter,
                    DataGridViewContentAlignment.MiddleRight,
                    DataGridViewContentAlignment.MiddleLeft,
                    DataGridViewContentAlignment.MiddleCenter,
                    DataGridViewContentAlignment.MiddleCenter,
                    DataGridViewContentAlignment.MiddleLeft,
                    DataGridViewContentAlignment.MiddleCenter
                };
        static int[] clm_size = {   
                        //テキスト方式
                        5,  //番号
                        18,  //日付時刻
                        6,  //順位
                        8,  //ECID
                        12,  //NAME
                        12,  //MIN
                        12,  //MAX
                        12,  //DEFAULT
                        12  //UNITS
        };
    }
}

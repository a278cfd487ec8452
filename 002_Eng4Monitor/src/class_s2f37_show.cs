/*
 * Shows the history at fixed index 214 as a six-column grid in which each record expands to one
 * row per CEID/CENAME pair it carries, or to one row if it has none. show_s2f37_hist sets the
 * colors and then calls show_s2f37_dgv. That method reads the history again through get_hist_list,
 * lays out the columns once per instance, sizes the grid to the total row count and fills it.
 * get_hist_list both builds ce_list and dt_list and counts the grid rows in row_count, so
 * show_list depends on it running first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace PrinoRix
{
    /// <summary>
    /// One event entry of a record: its numeric CEID and its name, parsed from two consecutive
    /// history fields.
    /// </summary>
    public class class_s2f37
    {
        public UInt32 ceid;
        public string cename;
    }

    class class_s2f37_show
    {
        public formMain fm = null;
        public Form f_caller = null;
        int hist_index = 0;
        int init_flag = 0;
        int hist_count = 0;
        
        DataGridView dgv = null;

        /// <summary>
        /// Total grid rows across all records: one per event entry, or one for a record with no
        /// entries.
        /// </summary>
        int row_count = 0;
        int max_height = 0;
        int max_width =0;

        class_hist h_class = new class_hist();

        /// <summary>
        /// Size of the field buffer handed to get_hist_data for each record.
        /// </summary>
        private const int MAX_VID = 1000;
        private const int N_CLM = 6;

        private const int CLM_TIME = 1;
        private const int CLM_CEED = 2;
        private const int CLM_ORDER = 3;
        private const int CLM_CEID = 4;
        private const int CLM_CENAME = 5;

        string[] header = {
            "番号", "日付時刻", "CEED" , "順位", "CEID",  "CENAME"
        };

        DataGridViewContentAlignment[] alig = {
            DataGridViewContentAlignment.MiddleCenter,
            //NO

            DataGridViewContentAlignment.MiddleCenter,
            //TIME

            DataGridViewContentAlignment.MiddleCenter,
            
            DataGridViewContentAlignment.MiddleCenter,

            DataGridViewContentAlignment.MiddleRight,

            DataGridViewContentAlignment.MiddleLeft
        };

        int[] clm_size = { 5, 18, 8, 8, 8, 24 };

        class_s2f37_list[] ce_list;

        public string[] dt_list;

        Color HBG_CL;
        Color DBG_CL_DEFAULT;

        public int show_s2f37_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 0);

            hist_count = get_hist_list();

            show_s2f37_dgv();

            return hist_count;
        }

        /// <summary>
        /// Record layout in sdata: [0] date-time, [1] CEED, [2] entry count, then CEID and CENAME
        /// in pairs from [3]. For example, a count of 2 reads [3],[4] and [5],[6] and adds 2 to
        /// row_count.
        /// </summary>
        private int get_hist_list()
        {
            int r = 0;

            // Reset here so that repeated calls, including the second one from show_s2f37_dgv, do
            // not add to an earlier total.
            row_count = 0;
            hist_count = h_class.get_hist_count(214);

            if (hist_count <= 0) {  return 0; }
             

            ce_list = new class_s2f37_list[hist_count];
            dt_list = new string[hist_count];

            string[] sdata = new string[MAX_VID];

            h_class.lock_hist("class_s2f37_show.get_hist_list");

            for (int i = 0; i < hist_count; i++) {
                r = h_class.get_hist_data(214, 0, MAX_VID, sdata);

                if (r < 0) {
                    break;
                }
                ce_list[i] = new class_s2f37_list();

                dt_list[i] = sdata[0];

                ce_list[i].ceed = sdata[1];

                // A null count field converts to 0 and gives a single row; a non-numeric one makes
                // Convert.ToInt32 throw FormatException.
                int count = ce_list[i].count = Convert.ToInt32(sdata[2]);

                if (count > 0)
                {
                    ce_list[i].list = new class_s2f37[count];

                    int j = 3;
                    for (int k = 0; k < count; k++)
                    {
                        ce_list[i].list[k] = new class_s2f37();
                        ce_list[i].list[k].ceid = (UInt32)Convert.ToInt32(sdata[j++]);
                        ce_list[i].list[k].cename = sdata[j++];

                        row_count++;
                    }
                }
                else { row_count++; }
            }

            h_class.unlock_hist("class_s2f37_show.get_hist_list");

            // Returns the record count reported by the history, not the number read before a
            // failed read.
            return hist_count;
        }


        void set_color()
        {
            // カラー設定

            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        void show_s2f37_dgv()
        {
            int r = 0;

            dgv.Top = 0;

            get_hist_list();
            // No records: one placeholder row, flagged by r, is laid out and shows "---".
            if (hist_count <= 0) { row_count = 1; hist_count = r = 1; }
            else { r = 0; }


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

        /// <summary>
        /// k is the grid row and i the record. Row number, date-time and CEED go only into the
        /// first row of a record; later rows of that record carry just order, CEID and CENAME.
        /// </summary>
        private void show_list(int row_count)
        {            
            dgv.RowCount = row_count;

            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            
            int k = 0;
            for (int i = 0; i < hist_count; i++)
            {
                dgv.Rows[k].Height = class_dgv.ROW_HEIGHT;

                dgv[0, k].Value = (i + 1).ToString();
                dgv[0, k].Selected = false;
                dgv[CLM_TIME, k].Value = dt_list[i];
                dgv[CLM_CEED, k].Value = ce_list[i].ceed;
                
                if (ce_list[i].count > 0)
                {
                    for (int j = 0; j < ce_list[i].count; j++)
                    {
                        // Order is the 0-based position of the entry within its record.
                        dgv[CLM_ORDER, k].Value = j.ToString();
                        dgv[CLM_CEID, k].Value = ce_list[i].list[j].ceid.ToString();
                        dgv[CLM_CENAME, k].Value = ce_list[i].list[j].cename;

                        k++;
                    }
                }
                else { k++; }
            }

            dgv[0, 0].Selected = true;
        }
    }
}

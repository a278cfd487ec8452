/*
 * Shows the entries of history 213 in a grid where each entry expands into one row per report
 * linked to each of its collection events. Each row carries a number, date-time, CEID, CE name,
 * report order, RPID and report name. show_s2f35_hist stores the form and grid, sets colours from
 * the given index, and loads the history. show_s2f35_dgv then loads again, sets up the columns
 * once, sizes the grid, fills it and resizes the form. get_hist_list turns each flat record into
 * class_ce_list objects and computes row_count, and show_list must advance its row index in the
 * same way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoRix
{
    class class_s2f35_show
    {
        public formMain fm = null;
        public Form f_caller = null;

        const int MAX_VID = 1000;
        const int N_CLM = 7;
        /// <summary>
        /// The CLM_ constants are column indexes; column 0, written as CLM_TIME - 1, holds the
        /// entry number.
        /// </summary>
        const int CLM_TIME = 1;
        const int CLM_CEID = 2;
        const int CLM_CENAME = 3;
        const int CLM_ORDER = 4;
        const int CLM_RPID = 5;
        const int CLM_RPNAME = 6;


        String[] header = {"番号", "日付時刻", "CEID", "CENAME", "順位", "RPID", "RPNAME"};
        DataGridViewContentAlignment[] alig =
        {
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleRight,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleRight,
            DataGridViewContentAlignment.MiddleLeft
        };

        int[] clm_size =
        {
            5, 18,8,24,
            8, 8, 24
        };

        int hist_index = 0;
        int init_flag = 0;
        int hist_count = 0;
        DataGridView dgv = null;
        int row_count = 0;
        int max_height = 0;
        int max_width = 0;
        class_hist h_class = new class_hist();

        /// <summary>
        /// ce_list[i] holds the collection events of entry i, and dt_list[i] holds its date-time.
        /// </summary>
        class_ce_list[] ce_list;
        public String[] dt_list;
        Color HBG_CL;
        Color DBG_CL_DEFAULT;

        //-----------------------------------------------------------
        public int show_s2f35_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

            HBG_CL = class_dgv.get_title_color(hx, 0);
            hist_count = get_hist_list();

            show_s2f35_dgv();
            return hist_count;
        }
        //---------------------------------------------------------
        private int get_hist_list()
        {
            // The data is always read from history 213, whatever index was passed in. Each record
            // is laid out as date-time, event count, and then for each event its CEID, name,
            // report count and that many RPID/name pairs.
            row_count = 0;
            hist_count = h_class.get_hist_count(213);
            if (hist_count <= 0) return 0;
              
            ce_list = new class_ce_list[hist_count];
            dt_list = new string[hist_count];
            // One field buffer of class_hist.MAX_COLUMN strings is reused for every record.
            string[] para = new string[class_hist.MAX_COLUMN];

            h_class.lock_hist("class_s2f35_show.get_hist_list");   
            for (int i = 0; i < hist_count; i++)
            {
                int rc = h_class.get_hist_data(213, 0, class_hist.MAX_COLUMN, para);
                if (rc < 0)
                {
                    break;
                }
                ce_list[i] = new class_ce_list();

                int n = 0;
                dt_list[i] = para[n++];
                int count = Convert.ToInt32(para[n++]);
                ce_list[i].count = count;
                if (count > 0)
                {
                    ce_list[i].list = new class_ce[count];
                    for (int j = 0; j < count; j++)
                    {
                        ce_list[i].list[j] = new class_ce();
                        // IDs are parsed as int and then cast to uint.
                        ce_list[i].list[j].ceid = (uint)Convert.ToInt32(para[n++]);
                        ce_list[i].list[j].cename = para[n++];
                        ce_list[i].list[j].count = Convert.ToInt32(para[n++]);
                        if (ce_list[i].list[j].count > 0)
                        {
                            ce_list[i].list[j].rpid_list = new uint[ce_list[i].list[j].count];
                            ce_list[i].list[j].rpname_list = new string[ce_list[i].list[j].count];
                            for (int r = 0; r < ce_list[i].list[j].count; r++)
                            {
                                ce_list[i].list[j].rpid_list[r] = (uint)Convert.ToInt32(para[n++]);
                                ce_list[i].list[j].rpname_list[r] = para[n++];
                            }
                            // Row rule: one row per report, one row for an event with no reports,
                            // and one row for an entry with no events. For example, an entry with
                            // event 10 (no reports) and event 20 (two reports) adds 1 + 2 = 3
                            // rows.
                            row_count += ce_list[i].list[j].count;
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
            }
            h_class.unlock_hist("class_s2f35_show.get_hist_list");
            return hist_count;
        }

        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        private void show_s2f35_dgv()
        {
            int no_data = 0;
            dgv.Top = 0;

            get_hist_list();
         
            // With no history, one row is kept so the "---" placeholder has a cell to go in.
            if (hist_count <= 0)
            {
               hist_count = row_count = 1;
               no_data = 1;
            }        

            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL,
                    DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);   
            if (no_data != 0) dgv[0, 0].Value = "---";
            else show_list(row_count);

            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS,
                class_control_constant.FORM_H_MENU_OFFSET);
        }

        /// <summary>
        /// row_index advances exactly as row_count was built. The number and date-time go only on
        /// the first row of each entry, and the CEID and name only on the first row of each event.
        /// </summary>
        private void show_list(int row_count)
        {
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            int row_index = 0;

            for (int i = 0; i < hist_count; i++)
            {
                dgv[CLM_TIME - 1, row_index].Value = (i+1).ToString();
                dgv[CLM_TIME, row_index].Value = dt_list[i];
                for (int j = 0; j < ce_list[i].count; j++)
                {
                    dgv[CLM_CEID, row_index].Value = ce_list[i].list[j].ceid.ToString();
                    dgv[CLM_CENAME, row_index].Value = ce_list[i].list[j].cename;
                    if (ce_list[i].list[j].count > 0)
                    {
                        for (int r = 0; r < ce_list[i].list[j].count; r++)
                        {
                            // The order shown is the 0-based position of the report within its
                            // event.
                            dgv[CLM_ORDER, row_index].Value = r.ToString();
                            dgv[CLM_RPID, row_index].Value = ce_list[i].list[j].rpid_list[r].ToString();
                            // row_index moves on after each report row is written, so the next
                            // report or event starts on a new row.
                            dgv[CLM_RPNAME, row_index++].Value = ce_list[i].list[j].rpname_list[r];
                        }
                    }
                    else row_index++;
                }
                // An entry with no events still takes one row, holding only its number and
                // date-time.
                if (ce_list[i].count <= 0) row_index++;
            }
            dgv[0, 0].Selected = true;
        }
    }
}

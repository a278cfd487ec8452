/*
 * Loads one history list from class_hist, turns each entry's attributes into grid rows, and shows
 * them in a DataGridView on the caller's form. show_s16f5_hist stores the form, grid and history
 * index and sets the header colors. show_s16f5_dgv then reloads the list, sizes the grid, fills it
 * through show_list and resizes the form. get_hist_list and show_list share the per-entry arrays,
 * hist_count and row_count, so the row total counted while parsing must equal the rows show_list
 * walks through.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
    /// <summary>
    /// Keeps the parsed lists, grid reference and layout state between calls, so the same instance
    /// can redraw its grid without building the columns again.
    /// </summary>
    class class_s16f5_show
    {
        // constants
        private const int MAX_VID = 1000;

        /// <summary>
        /// Must match the lengths of header, alig and clm_size, which are seven entries each.
        /// </summary>
        private const int N_CLM = 7;

        private const int CLM_TIME = 1;
        private const int CLM_PRJID = 2;
        private const int CLM_CMD = 3;
        private const int CLM_ORDER = 4;
        private const int CLM_ATTR_NAME = 5;
        private const int CLM_ATTR_VAL = 6;

        public string[] dt_list;
        public string[] prj_list;
        public string[] cmd_list;
        class_attr_list[] attr_list;

        // datagridresults
        public formMain fm = null;

        // main visual elements
        public Form f_caller = null;

        // history stuff ///////////////////////////////////////////////////////
        private int hist_index = 0;
        /// <summary>
        /// Stays 0 until the first display has built the columns and headers, then 1 for the life
        /// of the instance.
        /// </summary>
        private int init_flag = 0;

        private int hist_count = 0;

        private DataGridView dgv = null;
        /// <summary>
        /// Total grid rows: an entry with n attributes needs n rows, and an entry with none still
        /// needs one.
        /// </summary>
        private int row_count = 0;

        /// <summary>
        /// Passed by ref to adjust_form_size_by_dgv, so the values it keeps survive from one redraw
        /// to the next.
        /// </summary>
        private int max_height = 0;
        private int max_width = 0;
        private Color HBG_CL;
        private Color DBG_CL_DEFAULT;

        private class_hist h_class = new class_hist();

        /// ///////////////////////////////////////////////////////////////////
        private string[] header = new string[]
            { "番号","日付時刻","PRJOBID","COMMAND","順位","属性名","属性値" };

        private DataGridViewContentAlignment[] alig = new
            DataGridViewContentAlignment[]
            {
                DataGridViewContentAlignment.MiddleCenter, //番号
                DataGridViewContentAlignment.MiddleCenter, //時刻
                DataGridViewContentAlignment.MiddleLeft, //PRJOBID
                DataGridViewContentAlignment.MiddleLeft,    //COMMAND
                DataGridViewContentAlignment.MiddleCenter, //順位
                DataGridViewContentAlignment.MiddleLeft,   //属性名
                DataGridViewContentAlignment.MiddleRight,  //属性値

            };

        // {番:c,dt:18ch,prj:16ch,cmd:14ch,idx:ch}
        private int[] clm_size = new int[] { 5,18,16,10,6,12,12 };

        ///////////////////////////////////////////////////////////////
        public int show_s16f5_hist(Form form, DataGridView dgv, int hx)
        {
            // input
            this.f_caller = form;
            this.hist_index = hx;
            this.dgv = dgv;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            this.HBG_CL = class_dgv.get_title_color(hx, 0);

            // show_s16f5_dgv calls get_hist_list again, so the list is parsed twice per show and
            // hist_count is set twice.
            this.hist_count = get_hist_list();

            this.show_s16f5_dgv();

            return this.hist_count;
        }
        //////////////////////////////////////////////////////////////////
        private int get_hist_list()
        {
            hist_count = h_class.get_hist_count(hist_index);
            // A count of zero or less returns before the arrays are replaced; the display step
            // then shows a one-row placeholder.
            if (!(hist_count > 0)) return 0;

            dt_list = new string[hist_count];
            prj_list = new string[hist_count];
            cmd_list = new string[hist_count];
            attr_list = new class_attr_list[hist_count];

            // Receives one record's fields as strings, with room for 100 slots.
            string[] idtx = new string[100];

            row_count = 0;
            // The lock is held for the whole read loop and released after it.
            h_class.lock_hist("class_s16f5_show.get_hist_list");
            for (int i = 0; i < hist_count; i++)
            {
                int k = 0;
                // A negative size stops reading, and the array slots not yet filled keep their
                // default values.
                int sz = h_class.get_hist_data(hist_index, 0, 100, idtx);
                if (sz < 0)
                {
                    break;
                }

                // Record layout: date, PRJOBID, command, attribute count, then name/value pairs.
                // For example, a count of "2" uses idtx[0] to idtx[7] and adds 2 rows.
                dt_list[i] = idtx[k++];
                prj_list[i] = idtx[k++];
                cmd_list[i] = idtx[k++];

                attr_list[i] = new class_attr_list();
                int c = Convert.ToInt32(idtx[k++]);
                attr_list[i].count = c;
                if (c > 0)
                {
                    attr_list[i].list = new class_attr[c];
                    for (int j = 0; j < c; j++)
                    {
                        attr_list[i].list[j] = new class_attr();
                        attr_list[i].list[j].name = idtx[k++];
                        attr_list[i].list[j].val = idtx[k++];
                   }
                    row_count += c;
                }
                else
                {
                    // An entry with no attributes still takes one row for its number, date,
                    // PRJOBID and command.
                    row_count++;
                }
            }

            h_class.unlock_hist("class_s16f5_show.get_hist_list");

            return hist_count;
        }
        //////////////////////////////////////////////////////////////////
        private void set_color()
        {
            this.HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }
        //////////////////////////////////////////////////////////////////
        private void show_s16f5_dgv()
        {
            int flag = 0;
            dgv.Top = 0;

            get_hist_list();
            if (!(hist_count > 0))
            {
                // With no history, all three are set to 1, which sizes the grid for one row and
                // selects the "---" placeholder.
                row_count = hist_count = flag = 1;
            }

            // Widths, columns and headers are built once per instance; the height below is
            // recomputed on every call.
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT,
                    false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (flag != 0)
                dgv[0, 0].Value = "---";
            else
                show_list(row_count);

            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS,
                class_control_constant.FORM_H_MENU_OFFSET);

            dgv.Visible = true;
        }
        //////////////////////////////////////////////////////////////////
        private void show_list(int row_count)
        {
            // i is the grid row cursor and a is the entry index. i moves once per attribute, or
            // once for an entry with no attributes.
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            int i = 0;
            for (int a = 0; a < hist_count; a++)
            {
                dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
                dgv[0, i].Value = (a + 1).ToString();
                dgv[0, i].Selected = false;

                // 日付時刻
                dgv[1, i].Value = dt_list[a];

                // PRJOBID
                dgv[2, i].Value = prj_list[a];

                // COMMAND
                dgv[3, i].Value = cmd_list[a];

                if (attr_list[a].count > 0)
                {
                    for (int j = 0; j < attr_list[a].count; j++)
                    {
                        // The order column is the zero-based attribute position. Number, date,
                        // PRJOBID and command are written only on the entry's first row.
                        dgv[4, i].Value = j.ToString();     // 属性の要素数
                        dgv[5, i].Value = attr_list[a].list[j].name;   // ATTR NAME
                        dgv[6, i++].Value = attr_list[a].list[j].val;   // 値
                    }
                }
                else
                {
                    i++;
                }
            }

            // Each entry's first cell was deselected in the loop, so selection ends on the
            // top-left cell.
            dgv[0, 0].Selected = true;
        }
    }
}

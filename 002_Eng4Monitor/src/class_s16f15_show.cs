/*
 * Reads the stored history entries for one index through class_hist and unpacks each flat string
 * record into nested project, carrier, slot, attribute and event lists. It then lays them out in a
 * 17-column DataGridView, where one entry can span several rows. show_s16f15_hist is the entry
 * point: it stores the caller form, the grid and the index, and then show_s16f15_dgv reloads the
 * records, sets up the grid once per instance, sizes it to the counted rows and fills it through
 * show_list. get_hist_list must run before show_list because it fills dt_list, list, hist_count
 * and row_count, which show_list reads. When there is nothing to show, one placeholder row is
 * written instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoRix
{
    class class_s16f15_show
    {
        const int MAX_VID = 1000;
        /// <summary>
        /// Number of grid columns; header, alig and clm_size each hold 17 entries and are read
        /// together by column index.
        /// </summary>
        const int N_CLM = 17;
        static string[] header = {
            "番号", "日付時刻", "順位", "PRJOBID", "MF", "順位", "CARID", "順位", "SLOTID", "METHOD", 
	"RCPID", "順位", "ATTR NAME", "ATTR VAL", "START", "順位", "PAUSE_EVENT"
        };
        static DataGridViewContentAlignment[] alig = {
            DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, 
        DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleLeft, 
        DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, 
        DataGridViewContentAlignment.MiddleLeft, DataGridViewContentAlignment.MiddleCenter, 
        DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, 
        DataGridViewContentAlignment.MiddleLeft, DataGridViewContentAlignment.MiddleCenter, 
        DataGridViewContentAlignment.MiddleLeft,  DataGridViewContentAlignment.MiddleCenter, 
        DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, 
        DataGridViewContentAlignment.MiddleLeft,
        };

        static int[] clm_size = {
            5,18,5, 12,4,5, 10,5,6, 7,12,5, 12,12,6,5,16
        };

        public formMain fm = null;
        public Form f_caller = null;
        private int hist_index = 0;
        /// <summary>
        /// Stays 0 until the first show_s16f15_dgv call has run the one-time grid setup, so later
        /// redraws only resize and refill.
        /// </summary>
        private int init_flag = 0;
        private int hist_count = 0;
        private DataGridView dgv = null;
        /// <summary>
        /// Total grid rows needed, summed by get_hist_list and used both for the grid height and as
        /// the row count in show_list.
        /// </summary>
        private int row_count = 0;
        /// <summary>
        /// max_height and max_width are passed by ref to class_dgv.adjust_form_size_by_dgv, so
        /// whatever it stores in them carries over between redraws.
        /// </summary>
        private int max_height = 0;
        private int max_width = 0;
        class_hist h_class = new class_hist();

        public string[] dt_list;
        class_prj_info_list[] list;
        Color HBG_CL;
        Color DBG_CL_DEFAULT;

        /// <summary>
        /// Returns the hist_count field as it stands after display: the entry count, or 1 when
        /// there were no entries or reading failed, because show_s16f15_dgv replaces those cases
        /// with 1.
        /// </summary>
        public int show_s16f15_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 0);

            // show_s16f15_dgv calls get_hist_list again, so the grid shows the data from that
            // second read.
            hist_count = get_hist_list();
            show_s16f15_dgv();
            return hist_count;
        }

        /// <summary>
        /// Returns the entry count, 0 when there are none, or -1 when the count is negative or a
        /// record read fails; on failure the hist_count field keeps the 0 set at the start.
        /// </summary>
        int get_hist_list()
        {
            int hist_index = this.hist_index;
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            row_count = hist_count = 0;
            int status = 0;

            class_hist h_class = new class_hist();
            int list_count = h_class.get_hist_count(hist_index);
            if (list_count == 0)
                return 0;
            else if (list_count < 0)
                return -1;

            dt_list = new string[list_count];
            list = new class_prj_info_list[list_count];

            // Record layout: date-time, project count, then per project: id, mf, either carrier
            // count with carid, slot count and slot ids per carrier or a mid count with mids, then
            // method, recipe id, attribute count with name/value pairs, process start, and event
            // count with events.
            for (int i = 0; i < list_count; i++)
            {
                int max_row = 0;
                string[] rcv_sdata = new string[1024];
                status = h_class.get_hist_data(hist_index, i, 1024, rcv_sdata);
                if (status < 0)
                    break;

                int pt = 0;
                dt_list[i] = rcv_sdata[pt++];
                int count = Convert.ToInt32(rcv_sdata[pt++]);

                list[i] = new class_prj_info_list();
                list[i].count = count;
                list[i].prj_list = new class_prj_info[count];
                // An entry with no projects still takes one row, which show_list matches by
                // advancing one row when the count is 0.
                if (count == 0) row_count++;
                for (int j = 0; j < count; j++)
                {
                    list[i].prj_list[j] = new class_prj_info();
                    list[i].prj_list[j].prjid = rcv_sdata[pt++];
                    list[i].prj_list[j].mf = rcv_sdata[pt++];
                    if (list[i].prj_list[j].mf == "13")
                    {
                        int t = Convert.ToInt32(rcv_sdata[pt++]);
                        list[i].prj_list[j].car_count = t;
                        // Each carrier takes max(slot count, 1) rows, so the height starts at the
                        // carrier count plus s-1 per multi-slot carrier; two carriers with 3 and 0
                        // slots give 2 + 2 = 4 rows, as show_list draws 3 + 1.
                        max_row = t;

                        if (t > 0)
                        {
                            list[i].prj_list[j].car_list = new class_car_info[t];
                            for (int k = 0; k < t; k++)
                            {
                                list[i].prj_list[j].car_list[k] = new class_car_info();
                                list[i].prj_list[j].car_list[k].carid = rcv_sdata[pt++];
                                int s = Convert.ToInt32(rcv_sdata[pt++]);
                                list[i].prj_list[j].car_list[k].slot_count = s;
                                if (s > 1)
                                    max_row += s - 1;
                                if (s > 0)
                                {
                                    list[i].prj_list[j].car_list[k].slot_id_list = new string[s];
                                    for (int l = 0; l < s; l++)
                                    {
                                        list[i].prj_list[j].car_list[k].slot_id_list[l] = rcv_sdata[pt++];
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        int t = Convert.ToInt32(rcv_sdata[pt++]);
                        list[i].prj_list[j].mid_count = t;
                        // The mid, attribute and event blocks start on the same row side by side,
                        // so the project height is the largest block count.
                        if (t > max_row)
                            max_row = t;

                        if (t > 0)
                        {
                            list[i].prj_list[j].mid_list = new string[t];
                            for (int k = 0; k < t; k++)
                            {
                                list[i].prj_list[j].mid_list[k] = rcv_sdata[pt++];
                            }
                        }
                    }
                    list[i].prj_list[j].prrecipemethod = rcv_sdata[pt++];
                    list[i].prj_list[j].rcpid = rcv_sdata[pt++];
                    int a = Convert.ToInt32(rcv_sdata[pt++]);
                    list[i].prj_list[j].attr_count = a;
                    if (a > max_row)
                        max_row = a;

                    if (a > 0)
                    {
                        list[i].prj_list[j].attr_list = new attr_info[a];
                        for (int k = 0; k < a; k++)
                        {
                            list[i].prj_list[j].attr_list[k] = new attr_info();
                            list[i].prj_list[j].attr_list[k].name = rcv_sdata[pt++];
                            list[i].prj_list[j].attr_list[k].value = rcv_sdata[pt++];
                        }
                    }
                    list[i].prj_list[j].prprocessstart = rcv_sdata[pt++];
                    int e = Convert.ToInt32(rcv_sdata[pt++]);
                    list[i].prj_list[j].ce_count = e;
                    if (e > max_row)
                        max_row = e;

                    if (e > 0)
                    {
                        list[i].prj_list[j].ce_list = new string[e];
                        for (int k = 0; k < e; k++)
                        {
                            list[i].prj_list[j].ce_list[k] = rcv_sdata[pt++];
                        }
                    }
                    // A project whose lists are all empty still uses one row for its id, method
                    // and start columns.
                    if (max_row == 0) max_row = 1;
                    list[i].prj_list[j].max_row = max_row;
                    row_count += max_row;
                }
            }
            // status is negative only when the loop stopped early on a failed read.
            if (status >= 0)
            {
                hist_count = list_count;
                return hist_count;
            }
            return -1;
        }

        void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        void show_s16f15_dgv()
        {
            int empty = 0;
            dgv.Top = 0;
            get_hist_list();
            // データが無い場合には空の表を一行分だけ作る

            if (hist_count <= 0)
            {
                // Forces one row so the grid can hold the "---" placeholder at cell 0,0.
                row_count = hist_count = 1;
                empty = 1;
            }

            // 初回のみ初期設定をする
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(
                    dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false,
                    clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            // Height is recomputed on every call because row_count changes with the data.
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            if (empty != 0)
                dgv[0, 0].Value = "---";
            else
                show_list(row_count);

            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }

        /// <summary>
        /// Writes every entry into the grid, using the same row rules as get_hist_list so the rows
        /// written match row_count.
        /// </summary>
        void show_list(int row_count)
        {
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            int row = 0;
            int defined_row = 0;
            for (int i = 0; i < hist_count; i++)
            {
                int clm = 0;
                // The 1-based entry number and the date appear only on the first row of each
                // entry.
                dgv.Rows[row].Height = class_dgv.ROW_HEIGHT;
                dgv[clm++, row].Value = (i + 1).ToString();
                dgv[clm++, row].Value = dt_list[i];

                int j = list[i].count;
                for (int k = 0; k < j; k++)
                {
                    clm = 2;
                    dgv[clm++, row].Value = k.ToString();
                    dgv[clm++, row].Value = list[i].prj_list[k].prjid;
                    dgv[clm++, row].Value = list[i].prj_list[k].mf;

                    // stat_no is the project's first row; the carrier/mid, attribute and event
                    // groups each start writing from it.
                    int stat_no = row;
                    int tmp_clm = clm;
                    // With mf "13", columns 5 to 8 hold carrier index, carid, slot index and slot
                    // id; otherwise only columns 5 and 6 hold mid index and mid.
                    if (list[i].prj_list[k].mf == "13")
                    {
                        if (list[i].prj_list[k].car_count > 0)
                        {
                            for (int l = 0; l < list[i].prj_list[k].car_count; l++)
                            {
                                tmp_clm = clm;
                                dgv[tmp_clm++, row].Value = l.ToString();
                                dgv[tmp_clm++, row].Value = list[i].prj_list[k].car_list[l].carid;
                                if (list[i].prj_list[k].car_list[l].slot_count > 0)
                                {
                                    for (int m = 0; m < list[i].prj_list[k].car_list[l].slot_count; m++)
                                    {
                                        // Slot columns sit two to the right of the carrier
                                        // columns, and each slot moves down one row, so the slots
                                        // of a carrier run down the rows below its carid.
                                        tmp_clm = clm + 2;
                                        dgv[tmp_clm++, row].Value = m.ToString();
                                        dgv[tmp_clm++, row++].Value = list[i].prj_list[k].car_list[l].slot_id_list[m];
                                    }
                                }
                                else
                                {
                                    row++;
                                }
                            }
                        }
                        else
                            row++;
                    }
                    else
                    {
                        if (list[i].prj_list[k].mid_count > 0)
                        {
                            for (int l = 0; l < list[i].prj_list[k].mid_count; l++)
                            {
                                tmp_clm = clm;
                                dgv[tmp_clm++, row].Value = l.ToString();
                                dgv[tmp_clm++, row++].Value = list[i].prj_list[k].mid_list[l];
                            }
                        }
                        else
                            row++;
                    }
                    // Stores the row below the carrier/mid block before row is reset to stat_no
                    // for the next column group.
                    defined_row = row;
                    row = stat_no;
                    clm = 9;

                    dgv[clm++, row].Value = list[i].prj_list[k].prrecipemethod;
                    dgv[clm++, row].Value = list[i].prj_list[k].rcpid;

                    if (list[i].prj_list[k].attr_count > 0)
                    {
                        for (int l = 0; l < list[i].prj_list[k].attr_count; l++)
                        {
                            tmp_clm = clm;
                            dgv[tmp_clm++, row].Value = l.ToString();
                            dgv[tmp_clm++, row].Value = list[i].prj_list[k].attr_list[l].name;
                            dgv[tmp_clm++, row++].Value = list[i].prj_list[k].attr_list[l].value;
                        }
                    }
                    else
                        row++;

                    // defined_row keeps the lowest row reached by any group; with 2 mids, 3
                    // attributes and no events the groups end at stat_no+2, +3 and +1, so the next
                    // project starts at stat_no+3.
                    if (defined_row < row)
                        defined_row = row;

                    row = stat_no;
                    clm = 14;

                    dgv[clm++, row].Value = list[i].prj_list[k].prprocessstart;

                    if (list[i].prj_list[k].ce_count > 0)
                    {
                        for (int l = 0; l < list[i].prj_list[k].ce_count; l++)
                        {
                            tmp_clm = clm;
                            dgv[tmp_clm++, row].Value = l.ToString();
                            dgv[tmp_clm++, row++].Value = list[i].prj_list[k].ce_list[l];
                        }
                    }
                    else
                        row++;

                    if (defined_row < row)
                        defined_row = row;

                    // The next project starts below the tallest of this project's three groups.
                    row = defined_row;
                }
                if (j == 0) row++;
            }
            // At least one row exists here, because each entry adds at least one row.
            dgv[0, 0].Selected = true;
        }
    }
}

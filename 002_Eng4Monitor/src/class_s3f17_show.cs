/*
 * Reads a history list in which each entry has carrier details and a list of attributes, and shows
 * it in a DataGridView. An attribute holds a single value, a list of values, or a list of value
 * pairs. show_s3f17_hist stores the form, grid and index and sets the header colors.
 * show_s3f17_dgv reparses the list, sizes the grid, fills it through show_list and resizes the
 * form. get_hist_list records which kind of value each attribute has through its count fields.
 * show_list picks the matching branch from those counts and writes one row per value or pair, so
 * row_count must agree with that layout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
    /// <summary>
    /// Holds the parsed entries and the grid layout state between calls, so only the first display
    /// builds the grid columns.
    /// </summary>
    class class_s3f17_show
    {
        // constants
        private const int N_CLM = 10;

        private const int CLM_TIME = 1;
        private const int CLM_ACTION = 2;
        private const int CLM_CARID = 3;
        private const int CLM_PORT = 4;
        private const int CLM_ORDER = 5;
        private const int CLM_ATTR = 6;
        private const int CLM_ORDER2 = 7;
        private const int CLM_VAL1 = 8;
        private const int CLM_VAL2 = 9;

        public string[] dt_list;
        public string[] action_list;
        public string[] carid_list;
        public string[] port_list;
        /// <summary>
        /// The attribute count is kept as a string and converted to a number both while parsing and
        /// while drawing.
        /// </summary>
        public string[] count_list;
        class_attr_list[] attr_list;

        // datagridresults
        public formMain fm = null;

        // main visual elements
        public Form f_caller = null;

        // history stuff ///////////////////////////////////////////////////////
        private int hist_index = 0;
        private int init_flag = 0;

        private int hist_count = 0;

        private DataGridView dgv = null;
        /// <summary>
        /// Row total: one row per value, per pair and per single-value attribute, plus one row for
        /// each entry that has no attributes.
        /// </summary>
        private int row_count = 0;

        /// <summary>
        /// Kept between calls because adjust_form_size_by_dgv takes both by ref.
        /// </summary>
        private int max_height = 0;
        private int max_width = 0;
        private Color HBG_CL;
        private Color DBG_CL_DEFAULT;

        private class_hist h_class = new class_hist();

        /// ///////////////////////////////////////////////////////////////////
        private string[] header = new string[]
            { "番号","日付時刻","ACTION","CARID","PORT",
              "順位","属性名","値順位","値/LOTID/SLOTID","SUBSTID" };

        private DataGridViewContentAlignment[] alig = new
            DataGridViewContentAlignment[]
            {
                DataGridViewContentAlignment.MiddleCenter, //番号
                DataGridViewContentAlignment.MiddleCenter, //時刻
                DataGridViewContentAlignment.MiddleLeft,   //ACTION
                DataGridViewContentAlignment.MiddleCenter, //CARID
                DataGridViewContentAlignment.MiddleCenter, //PORT
                DataGridViewContentAlignment.MiddleCenter, //順位1
                DataGridViewContentAlignment.MiddleLeft,   //属性名
                DataGridViewContentAlignment.MiddleCenter, //値順位
                DataGridViewContentAlignment.MiddleRight,  //値/LOTID/SLOTID
                DataGridViewContentAlignment.MiddleRight   //SUBSTID
            };

        // {番:c,dt:18ch,act:14ch,carid:ch}
        private int[] clm_size = new int[] { 5,18,16,10,6,6,12,6,15,12 };

        ///////////////////////////////////////////////////////////////
        public int show_s3f17_hist(Form form, DataGridView dgv, int hx)
        {
            // input
            this.f_caller = form;
            // hist_index is used only by set_color, and get_hist_list always reads the fixed index
            // 220.
            this.hist_index = hx;
            this.dgv = dgv;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            this.HBG_CL = class_dgv.get_title_color(hx, 0);

            this.hist_count = get_hist_list();

            this.show_s3f17_dgv();

            return this.hist_count;
        }
        //////////////////////////////////////////////////////////////////
        private int get_hist_list()
        {
            // Reset before the early return, so an empty history leaves it at 0 until the display
            // step sets it to 1.
            row_count = 0;

            hist_count = h_class.get_hist_count(220);
            if (!(hist_count > 0)) return 0;

            dt_list = new string[hist_count];
            action_list = new string[hist_count];
            carid_list = new string[hist_count];
            port_list = new string[hist_count];
            count_list = new string[hist_count];
            attr_list = new class_attr_list[hist_count];

            // One record's fields land here, with up to 128 strings.
            string[] idtx = new string[128];

            // The lock is held across every read in the loop and released after it.
            h_class.lock_hist("class_s3f17_show.get_hist_list");
            for (int i = 0; i < hist_count; i++)
            {
                // A negative size ends the loop, leaving the later entries at their defaults.
                int sz = h_class.get_hist_data(220, 0, 128, idtx);
                if (sz < 0) { break; }

                // The first five fields sit at fixed positions, and the attribute data starts at
                // index 5.
                dt_list[i] = idtx[0];
                action_list[i] = idtx[1];
                carid_list[i] = idtx[2];
                port_list[i] = idtx[3];
                count_list[i] = idtx[4];
                int num_of_attributes = Convert.ToInt32(count_list[i]);

                attr_list[i] = new class_attr_list();
                attr_list[i].count = num_of_attributes;
                if (num_of_attributes > 0)
                {
                    attr_list[i].list = new class_attr[num_of_attributes];
                    // k walks the variable-length attribute data. Each attribute starts with its
                    // name, followed by a value or by a marker with a count. For example, [date,
                    // action, carid, port, "2", "A", "v", "B", MULTI_VAL, "2", "x", "y"] gives A
                    // one row and B two rows, so it adds 3 rows and k ends at 12.
                    int k = 5;
                    for (int j = 0; j < num_of_attributes; j++)
                    {
                        attr_list[i].list[j] = new class_attr();
                        attr_list[i].list[j].name = idtx[k++];
                        int val_count;
                        // The field after the name is compared with the marker. On a match, the
                        // marker is skipped, the next field gives the count, and that many single
                        // values follow.
                        if (idtx[k] == class_control_constant.MULTI_VAL)
                        {
                            k++;
                            val_count = Convert.ToInt32(idtx[k++]);
                            attr_list[i].list[j].multi_val_count = val_count;
                            if (val_count > 0)
                            {
                                attr_list[i].list[j].multi_val_list = new string[val_count];
                                for (int l = 0; l < val_count; l++)
                                {
                                    attr_list[i].list[j].multi_val_list[l] = idtx[k++];
                                    row_count++;
                                }
                            }
                        }
                        else if (idtx[k] == class_control_constant.MULTI_VAL2)
                        {
                            // This marker is followed by a count and that many value pairs, and
                            // the pairs are read alternately into two parallel lists.
                            k++;
                            val_count = Convert.ToInt32(idtx[k++]);
                            attr_list[i].list[j].multi_val2_count = val_count;
                            if (val_count > 0)
                            {
                                // The first element of each pair goes into multi_val_list, which
                                // is the same list the single-marker branch fills.
                                attr_list[i].list[j].multi_val_list = new string[val_count];
                                attr_list[i].list[j].multi_val2_list = new string[val_count];
                                for (int l = 0; l < val_count; l++)
                                {
                                    attr_list[i].list[j].multi_val_list[l] = idtx[k++];
                                    attr_list[i].list[j].multi_val2_list[l] = idtx[k++];
                                    row_count++;
                                }
                            }
                        }
                        else
                        {
                            // Without a marker, the field is the attribute's only value and takes
                            // one row.
                            attr_list[i].list[j].val = idtx[k++];
                            row_count++;
                        }
                    }
                }
                else
                {
                    // An entry with no attributes gets one row for its number, date, action,
                    // carrier id and port.
                    row_count++;
                }
            }

            h_class.unlock_hist("class_s3f17_show.get_hist_list");

            return hist_count;
        }
        //////////////////////////////////////////////////////////////////
        private void set_color()
        {
            this.HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }
        //////////////////////////////////////////////////////////////////
        private void show_s3f17_dgv()
        {
            int flag = 0;
            dgv.Top = 0;

            get_hist_list();
            if (!(hist_count > 0))
            {
                // With no history, one placeholder row showing "---" is drawn.
                row_count = hist_count = flag = 1;
            }

            // Widths, columns and headers are built only on the first display; the height is
            // updated on each call.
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
        }
        //////////////////////////////////////////////////////////////////
        private void show_list(int row_count)
        {
            // i is the grid row cursor. The entry fields are written only on an entry's first row,
            // and later rows carry attribute data only.
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            int i = 0;
            for (int a = 0; a < hist_count; a++)
            {
                // 番
                dgv[0, i].Value = (a + 1).ToString();
                dgv[0, i].Selected = false;

                // 日付時刻
                dgv[1, i].Value = dt_list[a];

                // ACTION
                dgv[2, i].Value = action_list[a];

                // CARID
                dgv[3, i].Value = carid_list[a];

                // PORT
                dgv[4, i].Value = port_list[a];

                // The count is converted from its string again rather than read from attr_list.
                int num_of_attributes = Convert.ToInt32(count_list[a]);
                if (num_of_attributes > 0)
                {
                    for (int j = 0; j < num_of_attributes; j++)
                    {
                        // Column 5 holds the zero-based attribute order, and the attribute name
                        // appears on the attribute's first row.
                        dgv[5, i].Value = j.ToString();     // 属性の要素数
                        dgv[6, i].Value = attr_list[a].list[j].name;   // ATTR NAME
                        // The branch is chosen by which count is above zero. Single-marker values
                        // come first, then pairs, and otherwise the attribute's plain value.
                        if (attr_list[a].list[j].multi_val_count > 0)
                        {
                            for (int k = 0; k < attr_list[a].list[j].multi_val_count; k++)
                            {
                                // Column 7 holds the zero-based value order and column 8 the value
                                // itself.
                                dgv[7, i].Value = k.ToString();
                                dgv[8, i].Value = attr_list[a].list[j].multi_val_list[k];
                                i++;
                            }
                        }
                        else if (attr_list[a].list[j].multi_val2_count > 0)
                        {
                            for (int k = 0; k < attr_list[a].list[j].multi_val2_count; k++)
                            {
                                dgv[7, i].Value = k.ToString();
                                dgv[8, i].Value = attr_list[a].list[j].multi_val_list[k];
                                // Only pair attributes fill column 9, with the second element of
                                // each pair.
                                dgv[9, i].Value = attr_list[a].list[j].multi_val2_list[k];
                                i++;
                            }
                        }
                        else
                        {
                            // A plain value goes in column 8 with no value order, and the
                            // attribute takes one row.
                            dgv[8, i].Value = attr_list[a].list[j].val;   // 値
                            i++;
                        }
                    }
                }
                else
                {
                    i++;
                }
             }

            // The first cell of each entry was deselected in the loop, and the top-left cell is
            // selected at the end.
            dgv[0, 0].Selected = true;
        }
    }
}

/*
 * Shows recipe change history from one history slot in an eight-column grid, either all entries or
 * only those whose ID field equals a given id. get_hist_list reads the slot under the history lock
 * into parallel arrays packed from index 0 and counts the needed grid rows in row_count. show_list
 * then writes one row per attribute, or one row for an entry that has no attributes or whose
 * operation is "delete". show_rcp_chg_hist ties them together: it picks the title colour,
 * configures the grid once per instance, sizes it from row_count and resizes the form. row_count
 * is shared state, so show_list relies on get_hist_list having run first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

// for h_class




namespace PrinoRix
{
    class class_rcp_chg_show
    {
        /// <summary>
        /// Column count; header, alig and clm_size hold eight entries in the same order.
        /// </summary>
        const int N_CLM = 8;

        /// <summary>
        /// Column positions in header order; column 0 is the entry number.
        /// </summary>
        const int CLM_TIME = 1;
        const int CLM_OPE = 2;
        const int CLM_ID = 3;
        const int CLM_RCPBODY = 4;
        const int CLM_ORDER = 5;
        const int CLM_ATTR_NAME = 6;
        const int CLM_ATTR_VAL = 7;

        /// <summary>
        /// hist_count is the number of kept entries; row_count is the number of grid rows they
        /// need, set by get_hist_list and read by show_list.
        /// </summary>
        int hist_count = 0;
        int row_count = 0;

        /// <summary>
        /// Headers: number, date time, operation, ID, RCPBODY, order, attribute name, attribute
        /// value.
        /// </summary>
        string[] header = new string[] {
            "番号", "日付時刻", "ｵﾍﾟﾚｰｼｮﾝ", "ID", "RCPBODY", "順位", "属性名", "属性値"};

        DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[N_CLM]
        { DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleLeft,
          DataGridViewContentAlignment.MiddleLeft, DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleLeft, DataGridViewContentAlignment.MiddleRight
        };

        int[] clm_size = new int[N_CLM] { 5, 18, 10, 20, 40, 6, 12, 12 };
        int init_flag = 0;

        /// <summary>
        /// Parallel arrays indexed by kept entry; the three public ones stay readable by other
        /// classes after a call.
        /// </summary>
        public string[] dt_list;
        public string[] h_id_list;
        public string[] h_body_list;
        string[] ope_list;
        class_attr_list[] attr_list;

        class_hist h_class = new class_hist();
        static Color DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// An empty id shows every entry; a non-empty id shows only entries with that ID.
        /// </summary>
        public void show_rcp_chg_hist(Form f, DataGridView dgv, int hx, string id)
        {
            int max_width = 0;
            int max_height = 0;

            show_rcp_chg_hist(f, dgv, null, hx, "", ref max_width, ref max_height, id);
        }

        //final version
        public void show_rcp_chg_hist(Form f, DataGridView dgv, Label lab, int hx, string lab_txt,
        ref int max_width, ref int max_height, string id)
        {
            int err_flag = 0;
            int sel = 0;

            // A non-empty id switches to filtered mode (sel = 1), which also feeds the title
            // colour lookup.
            if (id != "")
            {
                sel = 1;
            }
            hist_count = 0;
            Color hcl = Color.White;

            hcl = class_dgv.get_title_color(hx, sel);

            hist_count = get_hist_list(sel, hx, id);
            //2019.06.17
            if (hist_count <= 0)
            {
                hist_count = 1;
                row_count = 1;  //2019.06.17
                err_flag = 1;
            }

            dgv.Left = 0;
            dgv.Top = 0;

            // The label only receives its text and becomes visible; it is not positioned, and the
            // grid stays at the top left.
            if (lab != null)
            {
                lab.Text = lab_txt;
                lab.Visible = true;
            }

            //2019.06.17
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, hist_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8,
                                            class_dgv.ROW_HEIGHT, false, clm_size, header, alig, hcl, DBG_CL_DEFAULT);
                init_flag = 1;
            }


            // Height follows row_count, not the entry count, since one entry can span several
            // rows.
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            if (err_flag != 0)
            {
                dgv[0, 0].Value = "---"; 
            }
            else
            {
                show_list(dgv, hist_count);
            }

            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;
        }

        /// <summary>
        /// Keeps every record when inx is 0, or only those whose ID field equals rcpid, and returns
        /// the number kept. The arrays are sized to the full history, so with a filter their tail
        /// slots stay empty.
        /// </summary>
        public int get_hist_list(int inx, int hx, string rcpid)
        {
            int j = 0;
            row_count = 0;
            int rslt = 0;

            int des_count = h_class.get_hist_count(hx);
            if (des_count > 0)
            {
                dt_list = new string[des_count];
                ope_list = new string[des_count];
                h_id_list = new string[des_count];
                h_body_list = new string[des_count];
                attr_list = new class_attr_list[des_count];

                string[] raw_data = new string[128];

                // The lock covers the whole loop; a failed read breaks out, the unlock still runs
                // and the entries kept so far are returned.
                h_class.lock_hist("class_rcp_ack_show.get_hist_list");
                for (int i = 0; i < des_count; i++)
                {
                    rslt = h_class.get_hist_data(hx, i, 128, raw_data);
                    if (rslt < 0)
                    {
                        break;
                    }
                    int k = 0;
                    // Record layout: 0 date time, 1 operation, 2 ID, 3 body, 4 attribute count,
                    // then name and value pairs from slot 5.
                    if ((inx == 0) || (raw_data[2] == rcpid))
                    {
                        dt_list[j] = raw_data[0];
                        ope_list[j] = raw_data[1];
                        h_id_list[j] = raw_data[2];
                        // A "delete" record has no body or attributes read; it takes one row and
                        // its attr_list slot stays null, so show_list must test the operation
                        // before touching attr_list.
                        if (ope_list[j] != "delete")
                        {
                            h_body_list[j] = raw_data[3];
                            int attr_count = Convert.ToInt32(raw_data[4]);
                            attr_list[j] = new class_attr_list();
                            attr_list[j].count = attr_count;
                            // e.g. an attribute count of 3 reads pairs from slots 5,6, 7,8 and
                            // 9,10 and adds three rows; a count of 0 adds one row.
                            if (attr_count > 0)
                            {
                                k = 5;
                                attr_list[j].list = new class_attr[attr_count];
                                for (int n = 0; n < attr_count; n++)
                                {
                                    attr_list[j].list[n] = new class_attr();
                                    attr_list[j].list[n].name = raw_data[k++];
                                    attr_list[j].list[n].val = raw_data[k++];
                                    row_count++;
                                }
                            }
                            else
                            {
                                row_count++;
                            }
                        }
                        else
                        {
                            row_count++;
                        }
                        j++;
                    }
                }
                h_class.unlock_hist("class_rcp_ack_show.get_hist_list");
                des_count = j;
            }
            else
            {
                des_count = 0;
            }

            return (j);
        }

        /// <summary>
        /// Fills the grid from the arrays get_hist_list built; hist_count must not exceed the
        /// entries it kept, and row_count must match the rows it counted.
        /// </summary>
        void show_list(DataGridView dgv, int hist_count)
        {
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            int i = 0;

            for (int k = 0; k < hist_count; k++)
            {
                // Number, date, operation and ID go on an entry's first row only; the number
                // counts kept entries from 1.
                dgv[0, i].Value = (k + 1).ToString();
                dgv[0, i].Selected = false;
                dgv[1, i].Value = dt_list[k];
                dgv[2, i].Value = ope_list[k];
                dgv[3, i].Value = h_id_list[k];

                if (ope_list[k] != "delete")
                {
                    // The body is wrapped in double quotes, so an empty body still shows as a pair
                    // of quotes.
                    dgv[4, i].Value = "\"" + h_body_list[k] + "\"";

                    if (attr_list[k].count > 0)
                    {
                        for (int n = 0; n < attr_list[k].count; n++)
                        {
                            dgv[5, i].Value = n.ToString();
                            dgv[6, i].Value = attr_list[k].list[n].name;
                            // i advances after each value, giving every attribute its own row with
                            // a zero-based order.
                            dgv[7, i++].Value = attr_list[k].list[n].val;
                        }
                    }
                    else
                    {
                        // An entry without attributes gets its order, name and value cells set to
                        // empty strings on its single row.
                        dgv[5, i].Value = "";
                        dgv[6, i].Value = "";
                        dgv[7, i].Value = "";
                        i++;
                    }
                }
                else
                {
                    // A "delete" entry uses one row with only number, date, operation and ID.
                    i++;
                }
            }
            // The first cell ends up selected after each fill.
            dgv[0, 0].Selected = true;
        }
    }
}

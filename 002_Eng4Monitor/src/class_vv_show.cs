/*
 * Shows the history at a given index as an eleven-column table in which each record's value list
 * is flattened over three nesting levels, each level taking an order/FORMAT/VALUE column group.
 * The three-argument show_vv_hist forwards to the full overload with no label. The full overload
 * parses every record under the history lock into dt_list and vv_list, counting one grid row per
 * leaf as it goes. It then lays out the columns once per instance, fills the rows, places the
 * optional label above the grid and resizes the form. It returns hist_count, which is 1 for an
 * empty history, or -1 when a record cannot be read.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
    class class_vv_show
    {
        Form f_caller = null;
        int init_flag = 0;
        int hist_index = 0;

        DataGridView dgv = null;
        int hist_count = 0;

        class_hist h_class = new class_hist();

        /// <summary>
        /// Column groups: 2-4 for top-level items, 5-7 for their children, 8-10 for grandchildren;
        /// columns 0 and 1 hold the row number and date-time.
        /// </summary>
        private const int N_CLM = 11;

        string[] header = {
            "番号", "日付時刻", "順位", "FORMAT", "VALUE", "順位", "FORMAT", "VALUE", "順位", "FORMAT", "VALUE"
        };

        DataGridViewContentAlignment[] alig = {
			DataGridViewContentAlignment.MiddleCenter,
			DataGridViewContentAlignment.MiddleCenter,
			DataGridViewContentAlignment.MiddleCenter,
			DataGridViewContentAlignment.MiddleCenter,
			DataGridViewContentAlignment.MiddleCenter,
			DataGridViewContentAlignment.MiddleCenter,
			DataGridViewContentAlignment.MiddleCenter,
			DataGridViewContentAlignment.MiddleCenter,
			DataGridViewContentAlignment.MiddleCenter,
			DataGridViewContentAlignment.MiddleCenter,
			DataGridViewContentAlignment.MiddleCenter
		};

        int[] clm_size = { 5, 18, 6, 8, 24, 6, 8, 16, 6, 8, 16 };


        Color DBG_CL_DEFAULT;
        Color HBG_CL;

        string[] dt_list;
        class_vv_list[] vv_list;

        /// <summary>
        /// Passes a null label, so the full overload skips label placement and text; its local size
        /// variables start at 0 and are discarded after the call.
        /// </summary>
        public int show_vv_hist(Form form, DataGridView dgv, int hx)
        {
            int width = 0;
            int height = 0;

            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;

            return show_vv_hist(form, dgv, null, hx, "", ref height, ref width);
        }
        /// <summary>
        /// max_height comes in by reference and decides where the label goes;
        /// adjust_form_size_by_dgv later receives both sizes by reference.
        /// </summary>
        public int show_vv_hist(Form form, DataGridView dgv, Label lab, int hx, string lab_text,  ref int max_width, ref int max_height)
        {
            int row_count = 0;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = Color.FromArgb(200, 255, 255);

            string[] sdata;

            hist_count = h_class.get_hist_count(hx);

            int r;
            int d = 0;

            // No records: r flags a single "---" row, and no history is read.
            if (hist_count <= 0) { r = 1; row_count = 1; hist_count = r; }
            else { r = 0; }
            if (r == 0) {
                dt_list = new string[hist_count];
                vv_list = new class_vv_list[hist_count];

                sdata = new string[4000];

                h_class.lock_hist("class_vv_show.show_vv_hist");

                for (int i = 0; i < hist_count; i++) {
                    d = h_class.get_hist_data(hx, i, 4000, sdata);

                    if (d < 0) {
                        break;
                    }

                    // Record layout: [0] date-time, [1] item count, then each item as a FORMAT
                    // field followed either by a plain value or by the MULTI_VAL marker, a child
                    // count and that many child items.
                    dt_list[i] = sdata[0];
                    vv_list[i] = new class_vv_list();

                    int n = Convert.ToInt32(sdata[1]);

                    vv_list[i].count = n;

                    if (n > 0) {
                        vv_list[i].v_list = new class_vv[n];

                        int p = 2;
                        for (int j = 0; j < n; j++) {
                            vv_list[i].v_list[j] = new class_vv();

                            vv_list[i].v_list[j].format = sdata[p++];
                            // A MULTI_VAL marker opens a nested list; the child count itself is
                            // stored as the item's value, so the VALUE column shows it.
                            if (sdata[p] == class_control_constant.MULTI_VAL) {
                                p++;

                                int m = Convert.ToInt32(sdata[p]);

                                vv_list[i].v_list[j].value = sdata[p++];
                                vv_list[i].v_list[j].link_count = m;

                                // Each leaf adds one grid row, and a list with no children still
                                // takes one row. For example, one plain item plus a list of three
                                // plain items gives 1 + 3 = 4 rows.
                                if (m > 0) {
                                    vv_list[i].v_list[j].link_list = new class_vv[m];
                                    for (int k = 0; k < m; k++) {
                                        vv_list[i].v_list[j].link_list[k] = new class_vv();

                                        vv_list[i].v_list[j].link_list[k].format = sdata[p++];
                                        if (sdata[p] == class_control_constant.MULTI_VAL) {
                                            p++;
                                            int o = Convert.ToInt32(sdata[p]);
                                            vv_list[i].v_list[j].link_list[k].value = sdata[p++];
                                            vv_list[i].v_list[j].link_list[k].link_count = o;
                                            if (o > 0) {
                                                vv_list[i].v_list[j].link_list[k].link_list = new class_vv[o];
                                                // Third-level items are always read as a plain
                                                // format/value pair; a MULTI_VAL marker at this
                                                // depth is not expanded.
                                                for (int l = 0; l < o; l++) {
                                                    vv_list[i].v_list[j].link_list[k].link_list[l] = new class_vv();
                                                    vv_list[i].v_list[j].link_list[k].link_list[l].format = sdata[p++];
                                                    vv_list[i].v_list[j].link_list[k].link_list[l].value = sdata[p++];
                                                    row_count++;
                                                }
                                            }
                                            else { row_count++; }
                                        }
                                        else {
                                            vv_list[i].v_list[j].link_list[k].value = sdata[p++];
                                            row_count++;
                                        }
                                    }
                                }
                                else { row_count++; }
                            }
                            else {
                                vv_list[i].v_list[j].value = sdata[p++];
                                row_count++;
                            }
                        }
                    }
                    else { row_count++; }
                }

                h_class.unlock_hist("class_vv_show.show_vv_hist");
            }
            // A failed read returns -1 after the lock is released and before the grid is touched.
            if (d < 0) return -1;


            if (init_flag == 0) {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                // Header captions are centered before the shared setup runs.
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            // Rows are sized to the leaf total counted during parsing, which the fill loop below
            // walks with n.
            dgv.RowCount = row_count;

            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            dgv.Top = 0;
            if (lab != null) {
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                lab.Left = class_control_constant.LAB_X_OFFSET;

                dgv.Top = lab.Top + lab.Height;
            }

            dgv.Left = 0;

            if (r != 0) { dgv[0, 0].Value = "---"; }
            else {
                int n = 0;

                // n is the grid row. A record's number and date-time are written only on its first
                // row, and each item's cells only on the first row of its own subtree.
                for (int i = 0; i < hist_count; i++) {
                    dgv.Rows[n].Height = class_dgv.ROW_HEIGHT;

                    dgv[0, n].Value = (i + 1).ToString();
                    dgv[1, n].Value = dt_list[i];

                    if (vv_list[i].count > 0) {
                        for (int j = 0; j < vv_list[i].count; j++) {
                            // Order values are 0-based positions within the parent list.
                            dgv[2, n].Value = j.ToString();
                            dgv[3, n].Value = vv_list[i].v_list[j].format;
                            dgv[4, n].Value = vv_list[i].v_list[j].value;
                            class_dgv.set_ValueType(dgv, 4, n, vv_list[i].v_list[j].format, vv_list[i].v_list[j].value);

                            if (vv_list[i].v_list[j].link_count > 0)
                            {
                                for (int k = 0; k < vv_list[i].v_list[j].link_count; k++)
                                {
                                    dgv[5, n].Value = k.ToString();
                                    dgv[6, n].Value = vv_list[i].v_list[j].link_list[k].format;
                                    dgv[7, n].Value = vv_list[i].v_list[j].link_list[k].value;
                                    class_dgv.set_ValueType(dgv, 4, n, vv_list[i].v_list[j].link_list[k].format, vv_list[i].v_list[j].link_list[k].value);

                                    if (vv_list[i].v_list[j].link_list[k].link_count > 0)
                                    {
                                        for (int l = 0; l < vv_list[i].v_list[j].link_list[k].link_count; l++)
                                        {
                                            dgv[8, n].Value = l.ToString();
                                            dgv[9, n].Value = vv_list[i].v_list[j].link_list[k].link_list[l].format;
                                            dgv[10, n].Value = vv_list[i].v_list[j].link_list[k].link_list[l].value;
                                            class_dgv.set_ValueType(dgv, 4, n, vv_list[i].v_list[j].link_list[k].link_list[l].format, vv_list[i].v_list[j].link_list[k].link_list[l].value);

                                            n++;
                                        }
                                    }
                                    else { n++; }
                                }
                            }
                            else { n++; }
                        }
                    }
                    else { n++; }
                }
            }

            // Label and grid placement repeat after filling: the label sits at max_height plus
            // LAB_T_OFFSET, and the grid starts right below it.
            dgv.Top = 0;
            if (lab != null) {
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                lab.Left = class_control_constant.LAB_X_OFFSET;

                dgv.Top = lab.Top + lab.Height;
            }
            
            dgv.Left = 0;

			// Sizes the form from the grid and passes max_width and max_height by reference so the
			// call can update them for the caller.
			class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS,class_control_constant.FORM_H_MENU_OFFSET);

            if(lab != null){
				// The label text is the given prefix followed by a fixed suffix; the label is made
				// visible only when one was passed.
				lab.Text = lab_text + "応答受信履歴";
				lab.Visible = true;
			}

            dgv.Visible = true;

            return hist_count;
        }
    }
}

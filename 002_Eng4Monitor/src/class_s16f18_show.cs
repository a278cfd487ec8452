/*
 * Reads the S16F18 reply history from class_hist and lays it out in an eight-column grid, where
 * one history record can span several rows. Parsing walks each record's flat string array with a
 * running index and stores the date, PRJOBID list, ACK flag and error list in s16f18_ack_info,
 * together with the number of rows the record needs. The display pass writes the shared cells on
 * the record's first row, then fills the PRJOBID columns and the error columns downward
 * independently. An empty history gives a single "---" row, and a failed read returns -1 before
 * the grid is touched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace PrinoRix
{
    class class_s16f18_show
    {
        public Form f_caller = null;

        /// <summary>
        /// Zero until the grid columns are built; later calls reuse them and only resize the rows.
        /// </summary>
        int init_flag = 0;
        int hist_count = 0;

        class_hist h_class = new class_hist();

        string[] header_S16F18 = {
                          "番号","日付時刻","順位",
                          "PRJOBID","ACK","順位","ERR CODE","ERR_TEXT",
                          };

        DataGridViewContentAlignment[] alig_S16F18 = {
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              };

        int[] clm_size_S16F18 = {
                            5,18,6,
                            16,6,6,10,16
                         };
        const int N_CLM_S16F18 = 8;


        int hist_index = 0;
        Color DBG_CL_DEFAULT;
        Color HBG_CL;
        DataGridView dgv = null;
        string[] dt_list;
        s16f18_ack_info[] ack_list;

        /// <summary>
        /// Short form without a label: it passes two local zeros as the size references, so the
        /// form-size results are dropped.
        /// </summary>
        public void show_s16f18_hist(Form form, DataGridView dgv,int hx)
        {
            f_caller = form;
            this.dgv = dgv;
            hist_index = hx;

            int r = 0;
            int hist_count = 0;
            show_s16f18_hist(form, dgv, null, hx, "", ref hist_count, ref r);

        }
        public int show_s16f18_hist(Form form, DataGridView dgv, Label lab, int hx, string lab_text
                                    , ref int max_width, ref int max_height)
        {
            int d = 0;
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            // Unlike the history data, the header color is looked up with a fixed index instead of
            // hx.
            HBG_CL = class_dgv.get_title_color(448, 0);

            int res = 0;

            int row_ct = 0;

            hist_count = h_class.get_hist_count(hx);

            // No records: d selects the placeholder path, and one row is reserved for the "---"
            // marker.
            if (hist_count <= 0)
            {
                d = 1;
                row_ct = hist_count = 1;
            }

            if (d == 0)
            {
                // Each record is read into this 256-entry buffer, which is reused for every
                // record.
                string[] data = new string[256];

                dt_list = new string[hist_count];
                ack_list = new s16f18_ack_info[hist_count];

                // The lock covers the whole read loop, and unlock_hist still runs when a failed
                // read breaks out of it early.
                h_class.lock_hist("class_s16f18_show.get_hist_list");

                for (int n = 0; n < hist_count; n++)
                {
                    int index = 0;

                    res = h_class.get_hist_data(hx, n, 256, data);
                    if (res < 0) break;

                    ack_list[n] = new s16f18_ack_info();

                    // Record layout, consumed in order by index: date, PRJOBID count, that many
                    // IDs, ACK, error count, then a code and text pair for each error.
                    dt_list[n] = data[index++];

                    int prj_ct = Convert.ToInt32(data[index++]);
                    ack_list[n].prj_count = prj_ct;

                    if (prj_ct > 0)
                    {
                        ack_list[n].id_list = new string[prj_ct];
                        for (int m = 0; m < prj_ct; m++)
                        {
                            ack_list[n].id_list[m] = data[index++];
                        }
                    }

                    // Only the exact string "false" is kept as false; any other value is shown as
                    // "true".
                    if (data[index++] == "false") ack_list[n].acka = "false";
                    else ack_list[n].acka = "true";

                    int err_ct = Convert.ToInt32(data[index++]);
                    ack_list[n].err_count = err_ct;

                    if (err_ct > 0)
                    {
                        ack_list[n].err_list = new mobj_error[err_ct];
                        for (int m = 0; m < err_ct; m++)
                        {
                            ack_list[n].err_list[m] = new mobj_error();
                            ack_list[n].err_list[m].err_code = data[index++];
                            ack_list[n].err_list[m].err_text = data[index++];
                        }
                    }
                    // A record takes as many rows as the longer of its two lists, and at least 1.
                    // For example, 2 PRJOBIDs and 3 errors take 3 rows, and a record with neither
                    // takes 1.
                    int rptc = prj_ct > err_ct ? prj_ct : err_ct;
                    if (rptc < 1) rptc = 1;
                    row_ct += rptc;

                    ack_list[n].r_count = rptc;

                }
                h_class.unlock_hist("class_s16f18_show.get_hist_list");
            }
            // res holds the result of the last read, so one failed read makes the whole call
            // return -1 with no grid update.
            if (res < 0) return -1;

            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, 8, clm_size_S16F18, row_ct, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, 8, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size_S16F18, header_S16F18, alig_S16F18, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_ct, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            dgv.RowCount = row_ct;
            class_dgv.setup_dgv_align(dgv, row_ct, alig_S16F18, 8);
            dgv.Left = 0;
            dgv.Top = 0;

            if (lab != null)
            {
                // With a label, the label is placed below the height passed in max_height, and the
                // grid is moved below the label.
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                lab.Left = class_control_constant.LAB_X_OFFSET;
                dgv.Top = lab.Top + lab.Height;
            }

            if (d == 0)
            {
                int row = 0;
                for (int n = 0; n < hist_count; n++)
                {
                    dgv.Rows[row].Height = class_dgv.ROW_HEIGHT;
                    dgv[0, row].Value = (n + 1).ToString();
                    dgv[1, row].Value = dt_list[n];
                    // o_row walks down from the record's first row once for the PRJOBID columns
                    // and again for the error columns, so the two lists sit side by side on shared
                    // rows.
                    int o_row = row;

                    int ct = ack_list[n].prj_count;
                    if (ct > 0)
                    {
                        for (int j = 0; j < ct; j++)
                        {
                            dgv.Rows[o_row].Height = class_dgv.ROW_HEIGHT;
                            dgv[2, o_row].Value = j.ToString();
                            dgv[3, o_row].Value = ack_list[n].id_list[j];
                            o_row++;
                        }
                    }
                    else
                    {
                    }

                    dgv[4, row].Value = ack_list[n].acka;

                    o_row = row;
                    ct = ack_list[n].err_count;
                    if (ct > 0)
                    {
                        for (int j = 0; j < ct; j++)
                        {
                            dgv.Rows[o_row].Height = class_dgv.ROW_HEIGHT;
                            dgv[5, o_row].Value = j.ToString();
                            dgv[6, o_row].Value = ack_list[n].err_list[j].err_code;
                            dgv[7, o_row].Value = ack_list[n].err_list[j].err_text;
                            o_row++;
                        }
                    }
                    // Advancing by r_count rather than o_row keeps the next record aligned below
                    // the longer of the two lists.
                    row += ack_list[n].r_count;
                }
            }
            else dgv[0, 0].Value = "---";

            // Row 0 exists here in both paths, since row_ct is at least 1.
            dgv[0, 0].Selected = true;
            class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;
            if (lab != null)
            {
                // The label text is set only after the grid has been sized and shown.
                lab.Text = lab_text + "応答受信履歴";
                lab.Visible = true;
            }
            return hist_count;
        }
    }
}

/*
 * Shows the acknowledge history that class_hist keeps under a given index as a grid, with one grid
 * row per reported error, so a reply with several errors spans several rows. The long overload
 * reads every record under the history lock into parallel arrays and counts the rows they need. It
 * then sizes and configures the grid, can place a caption label above it, fills the cells and
 * grows the caller's form. The short overload runs it with no label and zero starting sizes.
 * Column setup happens once per instance, guarded by init_flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
    class class_rcmd_ack_show
    {

        /// <summary>
        /// Column count shared by the header, alignment and width arrays.
        /// </summary>
        const int N_CLM_RC_ACK = 6;

        private Form f_caller = null;

        private DataGridView dgv = null;
        private int hist_index = 0;

        private int hist_count = 0;
        private int init_flag = 0;

        private Color DBG_CL_DEFAULT;
        private Color HBG_CL;

        private class_hist h_class = new class_hist();

        private string[] header_RC_ACK = new string[N_CLM_RC_ACK]{ 
			"番号", 
			"日付時刻", 
			"HCACK", 
			"順位",
			"CPNAME",
			"CPACK"
			};

        private DataGridViewContentAlignment[] alig_RC_ACK = new DataGridViewContentAlignment[N_CLM_RC_ACK]{
				DataGridViewContentAlignment.MiddleCenter,
				DataGridViewContentAlignment.MiddleCenter,
				DataGridViewContentAlignment.MiddleCenter,
				DataGridViewContentAlignment.MiddleCenter,
				DataGridViewContentAlignment.MiddleLeft,
				DataGridViewContentAlignment.MiddleCenter,
			};

        private int[] clm_size_RC_ACK = new int[N_CLM_RC_ACK]{
					5,
					18,
					8,
					6,
					12,
					12,
				};

        /// <summary>
        /// Parallel arrays indexed by history record: the date-time text, the ack code and that
        /// record's error list.
        /// </summary>
        private string[] dt_list;
        private string[] ack_list;
        private mobj_error_list[] err_list;

        /// <summary>
        /// Its locals only supply the zero width and height that the long overload takes by
        /// reference.
        /// </summary>
        public int show_rc_ack_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            this.dgv = dgv;
            hist_index = hx;

            int err = 0;
            int init_width = 0;

            return show_rc_ack_hist(form, dgv, null, hx, "", ref init_width, ref err);


        }


        /// <summary>
        /// max_height is both input and output: a given label is placed below it, and the final
        /// resize writes the new bounds back into it and into max_width, so several grids can be
        /// stacked on one form. Returns -1 on a read failure before the grid is touched; otherwise
        /// returns hist_count, which is 1 when there was no history.
        /// </summary>
        public int show_rc_ack_hist(Form form, DataGridView dgv, Label lab, int hx, string lab_text, ref int max_width, ref int max_height)
        {

            int err = 0;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = Color.FromArgb(200, 255, 255);



            int hist_row = 0;
            int ret = 0;
            hist_count = h_class.get_hist_count(hx);

            // An empty history still gets one row, so the "---" placeholder and the selection of
            // cell [0,0] have somewhere to go.
            if (hist_count <= 0)
            {
                hist_row = hist_count = 1;
                err = 1;
            }

            if (err == 0)
            {
                string[] buf = new string[256];

                dt_list = new string[hist_count];
                ack_list = new string[hist_count];
                err_list = new mobj_error_list[hist_count];



                // The lock covers the whole read loop; a failed read only breaks out of the loop,
                // so unlock_hist still runs before the -1 return.
                h_class.lock_hist("class_rcmd_ack_show.show_rc_ack_hist");
                for (int i = 0; i < hist_count; i++)
                {
                    
                    ret = h_class.get_hist_data(hx, i, 256, buf);
                    if (ret < 0)
                    {
                        break;
                    }

                    err_list[i] = new mobj_error_list();

                    // Record layout: date-time, ack code, error count, then a code and a text for
                    // each error.
                    dt_list[i] = buf[0];
                    ack_list[i] = buf[1];

                    int c = 2;
                    int cc = Convert.ToInt32(buf[c++]);
                    err_list[i].count = cc;
                    // Each record adds max(error count, 1) rows; for example, records with 2 and 0
                    // errors give hist_row 3.
                    if (cc > 0)
                    {
                        err_list[i].list = new mobj_error[cc];
                        for (int j = 0; j < cc; j++)
                        {
                            err_list[i].list[j] = new mobj_error();
                            err_list[i].list[j].err_code = buf[c++];
                            err_list[i].list[j].err_text = buf[c++];

                            hist_row++;              //エラー数が多いと行が増えます
                        }
                    }
                    else
                    {
                        hist_row++;
                    }
                }
                h_class.unlock_hist("class_rcmd_ack_show.show_rc_ack_hist");


            }

            if (ret < 0) return -1;



            if (init_flag == 0)
            {
                //ヘッダ表示


                class_dgv.setup_dgv_width(dgv, N_CLM_RC_ACK, clm_size_RC_ACK, hist_row, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, N_CLM_RC_ACK, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size_RC_ACK, header_RC_ACK, alig_RC_ACK, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;

            }

            class_dgv.setup_dgv_height(dgv, hist_row, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            // The fill below indexes rows 0 to hist_row-1, so RowCount is set to that total before
            // alignment and filling.
            dgv.RowCount = hist_row;

            class_dgv.setup_dgv_align(dgv, hist_row, alig_RC_ACK, N_CLM_RC_ACK);

            dgv.Left = 0;
            dgv.Top = 0;

            if (lab != null)
            {
                // The label goes below the previous content height plus an offset, and the grid
                // sits directly under the label.
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                lab.Left = class_control_constant.LAB_X_OFFSET;
                dgv.Top = lab.Top + lab.Height;
            }


            if (err == 0)
            {

                // erow walks grid rows independently of i. Number, date and ack go on the first
                // row of a record, and each error fills columns 3-5 of its own row with its index
                // j, code and text. With 2 and 0 errors, record 1 uses rows 0-1 and record 2 uses
                // row 2.
                int erow = 0;
                for (int i = 0; i < hist_count; i++)
                {
                    dgv.Rows[erow].Height = class_dgv.ROW_HEIGHT;
                    dgv[0, erow].Value = (i + 1).ToString();
                    dgv[1, erow].Value = dt_list[i];
                    dgv[2, erow].Value = ack_list[i];

                    if (err_list[i].count > 0)
                    {
                        for (int j = 0; j < err_list[i].count; j++)
                        {
                            dgv.Rows[erow].Height = class_dgv.ROW_HEIGHT;
                            dgv[3, erow].Value = j.ToString();
                            dgv[4, erow].Value = err_list[i].list[j].err_code;
                            dgv[5, erow].Value = err_list[i].list[j].err_text;
                            erow++;
                        }
                    }
                    else
                    {
                        erow++;
                    }

                }
            }
            else
            {
                dgv[0, 0].Value = "---";
            }

            dgv[0, 0].Selected = true;
            
            // Runs after the fill, so the computed size reflects the final row count.
            class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

            if (lab != null)
            {
                lab.Text = lab_text + "応答受信履歴";
                lab.Visible = true;
            }

            dgv.Visible = true;

            return hist_count;

        }

    }
}

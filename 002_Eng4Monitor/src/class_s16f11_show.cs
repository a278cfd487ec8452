/*
 * Shows the records of a history as a grid in one of two layouts: 16 columns, or 17 columns with
 * an operation column added after the date-time, which applies to history index 509.
 * setup_prj_list reads every record of a history from class_hist and can keep only one prjid. It
 * parses each record's variable-length field list into class_prj_info objects and adds up the grid
 * rows each record needs. The show methods size and configure the grid to that total.
 * show_prj_hist then writes each record as a block whose height is that of its tallest list. The
 * color fields are static and shared by all instances.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
    class class_s16f11_show
    {

        /// <summary>
        /// The change layout has one more column, the operation at index 2, which moves every later
        /// column right by one.
        /// </summary>
        const int N_CLM_S16F11 = 16;
        const int N_CLM_CHG = 17;

        public formMain fm = null;

        public Form f_caller = null;
        private int hist_index = 0;
        private DataGridView dgv = null;
        private int init_flag = 0;

        /// <summary>
        /// Parallel arrays filled by setup_prj_list and indexed by kept record; they hold
        /// one-element placeholders until the first read.
        /// </summary>
        private string[] dt_list = new string[1];
        private string[] ope_list = new string[1];
        private class_prj_info[] list = new class_prj_info[1];

        private int hist_count = 0;
        private int row_count = 0;

        /// <summary>
        /// Bounds used only by the resize at the end of show_prj_hist; the show methods resize
        /// again using the caller's values.
        /// </summary>
        private int max_height = 0;
        private int max_width = 0;

        static string[] header_S16F11 = new string[N_CLM_S16F11]{ 
            "番号", 
            "日付時刻", 
            "PRJOBID", 
            "MF",
            "順位", 
            "CARID",
            "順位", 
            "SLOTID",
            "METHOD",
            "RCPID",
            "順位",
            "ATTR NAME",
            "ATTR VAL",
            "START",
            "順位",
                        "PAUSE_EVENT"
            };

        static DataGridViewContentAlignment[] alig_S16F11 = new DataGridViewContentAlignment[N_CLM_S16F11]{
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleLeft,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleLeft,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleLeft,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleLeft,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleLeft,
			};

        static int[] clm_size_S16F11 = new int[N_CLM_S16F11]{ 
													5,             
													18,             
													12,             
													4,             
													5,             
													10,             
													5,             
													6,             
													7,             
													12,             
													5,             
													12,             
													12,             
													6,             
													5,             
													N_CLM_S16F11,             
                                                };

        static string[] header_CHG = new string[N_CLM_CHG]{ 
            "番号", 
            "日付時刻", 
            "ｵﾍﾟﾚｰｼｮﾝ",
            "PRJOBID", 
            "MF",
            "順位", 
            "CARID",
            "順位", 
            "SLOTID",
            "METHOD",
            "RCPID",
            "順位",
            "ATTR NAME",
            "ATTR VAL",
            "START",
            "順位",
                        "PAUSE_EVENT"
            };

        static DataGridViewContentAlignment[] alig_CHG = new DataGridViewContentAlignment[N_CLM_CHG]{
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleLeft,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleLeft,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleLeft,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleLeft,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleLeft,
			};

        static int[] clm_size_CHG = new int[N_CLM_CHG]{ 
													5,             
													18,             
													10,             
													12,             
													4,             
													5,             
													10,             
													5,             
													6,             
													7,             
													12,             
													5,             
													12,             
													12,             
													6,             
													5,             
													N_CLM_S16F11,             
                                                };

        /// <summary>
        /// Static, so every instance sees the colors set by the most recent show call.
        /// </summary>
        static Color DBG_CL_DEFAULT;
        static Color HBG_CL;

        /// <summary>
        /// Forwards to the long overload with no label, no prjid filter, and zero starting width
        /// and height.
        /// </summary>
        public int show_s16f11_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;
            int err = 0;
            int init_width = 0;
            return show_s16f11_hist(form, dgv, null, hx, "", ref init_width, ref err, "");
        }

        /// <summary>
        /// A non-empty t_prjid keeps only the records with that prjid and selects the alternate
        /// header color. Always returns 0; max_width and max_height are updated by the final
        /// resize.
        /// </summary>
        public int show_s16f11_hist(Form f, DataGridView dgv, Label lab, int hx, string lab_text, ref int max_width, ref int max_height, string t_prjid)
        {
            f_caller = f;
            int err = 0;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            int b_color = 0;

            if (t_prjid != "")
            {
                b_color = 1;
            }

            HBG_CL = class_dgv.get_title_color(hx, b_color);

            hist_count = 0;
            row_count = 0;
            // The grid is sized from hist_count and row_count, not from the return value. If a
            // read fails midway, the records parsed before the failure are still shown. An empty
            // history, a negative count or no filter match gives one "---" row.
            int mode = setup_prj_list(hx, ref hist_count, ref row_count, t_prjid);
            if (hist_count <= 0) 
            {
                row_count = hist_count = 1;
                err = 1;
            }

            // Nothing in this class sets init_flag, so the column setup runs on every call.
            if (init_flag == 0)
            {

                class_dgv.setup_dgv_width(dgv, N_CLM_S16F11, clm_size_S16F11, row_count, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, N_CLM_S16F11, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size_S16F11, header_S16F11, alig_S16F11, HBG_CL, DBG_CL_DEFAULT);

            }

            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            // row_count equals the rows that show_prj_hist uses, because both come from the same
            // per-record maximum.
            dgv.RowCount = row_count;

            class_dgv.setup_dgv_align(dgv, row_count, alig_S16F11, N_CLM_S16F11);


            if (lab != null)
            {
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                lab.Left = class_control_constant.LAB_X_OFFSET;

                dgv.Left = 0;
                dgv.Top = lab.Top + lab.Height;
            }
            else
            {
                dgv.Left = 0;
                dgv.Top = 0;
            }
            

            if (err != 0) dgv[0, 0].Value = "---";
            else show_prj_hist(dgv, hx);

            dgv.Visible = true;

            if (lab != null)
            {
                lab.Text = lab_text;
                lab.Visible = true;
            }

            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

            dgv[0, 0].Selected = true;
            return 0;

        }

        /// <summary>
        /// Returns the number of kept records, 0 for an empty history, or -1 when the count is
        /// negative or a record read fails. hist_count and row_count are written through ref as
        /// parsing goes, so after a failure they hold partial totals. Field order in a record:
        /// date-time, operation (509 only), prjid, mf, a car_list or a mid_list, method, rcpid,
        /// attribute pairs, prprocessstart, ce_list; each list is preceded by its count.
        /// </summary>
        public int setup_prj_list(int hx, ref int hist_count, ref  int row_count, string t_prjid)
        {
            // HBG_CL is set here as well, so a caller that only parses still gets the header color
            // for this index and filter.
            HBG_CL = class_dgv.get_title_color(hx, ((t_prjid == "") ? (0) : (1)));

            row_count = 0;
            hist_count = 0;
            int err = 0;
            class_hist h_class = new class_hist();
            int hc = h_class.get_hist_count(hx);

            if (hc == 0) return 0;
            else if (hc < 0) return -1;


            // Sized to the full record count; with a filter, only the first hist_count entries are
            // filled.
            dt_list = new string[hc];
            ope_list = new string[hc];
            list = new class_prj_info[hc];

            for (int i = 0; i < hc; i++)
            {
                int t_max = 0;
                    
                // All fields of one record must fit in these 1024 entries, and a count field that
                // is not numeric makes Convert.ToInt32 throw.
                string[] buf = new string[1024];

                err = h_class.get_hist_data(hx, i, 1024, buf);
                if (err < 0)
                {
                    break;
                }

                int prjidx = 1;
                // History 509 records hold the operation before the prjid, so the ID to match sits
                // one place later.
                if (hx == 509) prjidx = 2;
                if (t_prjid != "" && buf[prjidx] != t_prjid) continue;

                // m counts only kept records, so skipped records leave no gaps in the arrays.
                int m = hist_count++;

                int c = 0;
                dt_list[m] = buf[c++];

                if (hx == 509)
                {
                    ope_list[m] = buf[c++];
                }

                list[m] = new class_prj_info();

                list[m].prjid = buf[c++];

                list[m].mf = buf[c++];

                // With mf "13", each car_list entry carries its own slot IDs. t_max adds max(slot
                // count, 1) per entry, because show_prj_hist gives an entry without slots one row.
                // Entries with 3 and 0 slots give t_max 4.
                if (list[m].mf == "13")
                {

                    int cc = Convert.ToInt32(buf[c++]);
                    list[m].car_count = cc;
                    t_max = 0;

                    if (cc > 0)
                    {
                        list[m].car_list = new class_car_info[cc];
                        for (int j = 0; j < cc; j++)
                        {
                            list[m].car_list[j] = new class_car_info();

                            list[m].car_list[j].carid = buf[c++];

                            int sc = Convert.ToInt32(buf[c++]);
                            list[m].car_list[j].slot_count = sc;
                            t_max += (sc > 0) ? sc : 1;
                            if (sc > 0)
                            {
                                list[m].car_list[j].slot_id_list = new string[sc];
                                for (int k = 0; k < sc; k++)
                                {
                                    list[m].car_list[j].slot_id_list[k] = buf[c++];
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any other mf value carries a flat mid_list, which takes one row per ID.
                    int cc = Convert.ToInt32(buf[c++]);
                    list[m].mid_count = cc;
                    if (cc > t_max) t_max = cc;
                    if (cc > 0)
                    {
                        list[m].mid_list = new string[cc];

                        for (int j = 0; j < cc; j++)
                        {
                            list[m].mid_list[j] = buf[c++];
                        }
                    }
                }

                list[m].prrecipemethod = buf[c++];
                list[m].rcpid = buf[c++];

                int acc = Convert.ToInt32(buf[c++]);
                list[m].attr_count = acc;
                // The attribute and ce lists are drawn beside the first list, so the record's
                // height is the largest of the three counts, and at least 1.
                if (acc > t_max) t_max = acc;

                if (acc > 0)
                {
                    list[m].attr_list = new attr_info[acc];
                    for (int j = 0; j < acc; j++)
                    {
                        list[m].attr_list[j] = new attr_info();
                        list[m].attr_list[j].name = buf[c++];
                        list[m].attr_list[j].value = buf[c++];
                    }
                }

                    
                list[m].prprocessstart = buf[c++];

                int cec = Convert.ToInt32(buf[c++]);
                list[m].ce_count = cec;
                if (cec > t_max) t_max = cec;
                if (cec > 0)
                {
                    list[m].ce_list = new string[cec];
                    for (int j = 0; j < cec; j++)
                    {
                        list[m].ce_list[j] = buf[c++];
                    }
                }

                if (t_max == 0) t_max = 1;

                list[m].max_row = t_max;
                row_count = row_count + t_max;
                    
            }


            
            if (err < 0) return -1;
            
            return hist_count;

        }

        /// <summary>
        /// Each record becomes a block of rows. The fixed fields go on the block's first row, and
        /// three lists are drawn in separate column groups, each starting again at that first row.
        /// The next block starts below the tallest group, which matches the record's max_row, so
        /// the total rows used equal row_count. For hx 509, every column after the date-time moves
        /// right by one.
        /// </summary>
        private void show_prj_hist(DataGridView dgv, int hx)
        {

            //行計算
            int row = 0;
            int max_row = 0;
            int ret_row;
            for (int i = 0; i < hist_count; i++ )
            {

                int c = 0;

                dgv.Rows[row].Height = class_dgv.ROW_HEIGHT;
                dgv[c++, row].Value = (i + 1).ToString();
                dgv[c++, row].Value = dt_list[i];

                if (hx == 509)
                {
                    dgv[c++, row].Value = ope_list[i];
                }

                dgv[c++, row].Value = list[i].prjid;
                dgv[c++, row].Value = list[i].mf;

                ret_row = row;
                // on_row_c is the first list column: 4, or 5 when the operation column is present.
                int on_row_c = c;

                if (list[i].mf == "13")
                {

                    if (list[i].car_count > 0)
                    {

                        for (int j = 0; j < list[i].car_count; j++)
                        {
                            c = on_row_c;
                            dgv[c++, row].Value = j.ToString();
                            dgv[c++, row].Value = list[i].car_list[j].carid;

                            if (list[i].car_list[j].slot_count > 0)
                            {
                                // Slot index and slot ID go two columns right of the entry index
                                // and carid. carid appears only on the entry's first row, and row
                                // advances once per slot.
                                for (int k = 0; k < list[i].car_list[j].slot_count; k++)
                                {
                                    c = on_row_c + 2;
                                    dgv[c++, row].Value = k.ToString();
                                    dgv[c++, row++].Value = list[i].car_list[j].slot_id_list[k];
                                }
                            }
                            else
                            {
                                row++;
                            }
                        }
                    }
                    else row++;

                }
                else
                {
                    if (list[i].mid_count > 0)
                    {

                        for (int j = 0; j < list[i].mid_count; j++)
                        {
                            c = on_row_c;
                            dgv[c++, row].Value = j.ToString();
                            // mid_list uses the same two columns as the car_list index and carid.
                            dgv[c++, row++].Value = list[i].mid_list[j];
                        }
                    }
                    else row++;
                }


                max_row = row;                        //一番row数が多いデータのMAX値取り出し

                //次の項目表示の為にrowを戻す
                row = ret_row;

                // Start of the method, rcpid and attribute group: column 8, or 9 with the
                // operation column.
                if (hx == 509) c = 9;
                else c = 8;

                dgv[c++, row].Value = list[i].prrecipemethod;
                dgv[c++, row].Value = list[i].rcpid;
                on_row_c = c;

                if (list[i].attr_count > 0)
                {

                    for (int j = 0; j < list[i].attr_count; j++)
                    {
                        c = on_row_c;
                        dgv[c++, row].Value = j.ToString();
                        dgv[c++, row].Value = list[i].attr_list[j].name;
                        dgv[c++, row++].Value = list[i].attr_list[j].value;
                    }
                }
                else row++;

                if (max_row < row)
                {
                    max_row = row;
                }

                // Back to the block's first row for the prprocessstart and ce_list group, starting
                // at column 13, or 14 with the operation column.
                row = ret_row;

                if (hx == 509) c = 14;
                else c = 13;

                dgv[c++, row].Value = list[i].prprocessstart;
                on_row_c = c;

                if (list[i].ce_count > 0)
                {

                    for (int j = 0; j < list[i].ce_count; j++)
                    {
                        c = on_row_c;
                        dgv[c++, row].Value = j.ToString();
                        dgv[c++, row++].Value = list[i].ce_list[j];
                    }

                }
                else row++;

                if (max_row < row)
                {
                    max_row = row;
                }

                //次の表示のためのセット
                row = max_row;


            }


            // Uses this instance's own bounds; both show methods resize again afterwards with the
            // caller's values.
            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);


        }

        /// <summary>
        /// Builds the 17-column layout on every call, with no init_flag check. Records are always
        /// read from history 509 with the operation field, whatever hx is. hx picks the header
        /// color and is passed to show_prj_hist, whose column offsets match this layout only when
        /// hx is 509. Always returns 0.
        /// </summary>
        public int show_chg_hist(Form f, DataGridView dgv, Label lab, int hx, string lab_text, ref int max_width, ref int max_height, string t_prjid)
        {

            int err = 0;
            f_caller = f;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            int b_color = 0;

            if (t_prjid != "")
            {
                b_color = 1;
            }

            HBG_CL = class_dgv.get_title_color(hx, b_color);

            hist_count = 0;
            row_count = 0;
            int mode = setup_prj_list(509, ref hist_count, ref row_count, t_prjid);
            // Unlike show_s16f11_hist, this checks the return value, so a failed read shows only
            // the "---" row even if some records were already parsed.
            if (mode <= 0)
            {
                row_count = hist_count = 1;
                err = 1;
            }

            class_dgv.setup_dgv_width(dgv, N_CLM_CHG, clm_size_CHG, row_count, class_dgv.DEFAULT_ROWS);
            dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            class_dgv.setup_datagridview(dgv, N_CLM_CHG, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size_CHG, header_CHG, alig_CHG, HBG_CL, DBG_CL_DEFAULT);

            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            dgv.RowCount = row_count;

            class_dgv.setup_dgv_align(dgv, row_count, alig_CHG, N_CLM_CHG);

            if (lab != null)
            {
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                lab.Left = class_control_constant.LAB_X_OFFSET;
                lab.Text = lab_text;
                lab.Visible = true;
                dgv.Top = lab.Top + lab.Height;
            }
            else
            {
                dgv.Top = 0;
            }

            dgv.Left = 0;

            if (err != 0)
            {
                dgv[0, 0].Value = "---";
            }
            else
            {
                show_prj_hist(dgv, hx);
            }

            
            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

            dgv.Visible = true;

            return 0;

        }


    }
}

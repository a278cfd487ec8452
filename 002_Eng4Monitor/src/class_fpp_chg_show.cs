/*
 * Loads history records for one history index, optionally only those whose ID field equals a given
 * ID, and shows them in a DataGridView where one record can span several rows. show_fpp_chg_hist
 * drives the sequence. get_hist_list fills the parallel per-record arrays and sets hist_count
 * (records kept) and row_count (grid rows needed); then the grid columns are built once, the
 * height is set from row_count, and show_list writes the cells. The arrays and both counters are
 * instance fields shared by these steps, so show_list only matches the data right after
 * get_hist_list. An empty result shows a single "---" row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZalvaLin;

namespace PrinoRix
{
    class class_fpp_chg_show
    {
        /// <summary>
        /// Number of records kept by the last get_hist_list. It is forced to 1 when there are none,
        /// so the placeholder row gets space.
        /// </summary>
        private int hist_count = 0;
        /// <summary>
        /// Grid rows needed for the kept records: one per parameter value, one per code without
        /// parameters, and one per record without codes.
        /// </summary>
        protected int row_count = 0;

        /// <summary>
        /// Column indexes. Each stored field sits in the history buffer at its column index minus
        /// one, because column 0 holds the row number rather than stored data.
        /// </summary>
        protected int N_CLM = 10;
        private const int CLM_TIME = 1;
        protected int CLM_OPE = 2;          // 0: ｵﾍﾟﾚｰｼｮﾝ欄なし
        protected int CLM_ID = 3;
        protected int CLM_MDLN = 4;
        protected int CLM_SOFTREV = 5;
        protected int CLM_ORDER = 6;
        protected int CLM_CCODE = 7;
        protected int CLM_ORDER_P = 8;
        protected int CLM_PPARA = 9;
        /// <summary>
        /// Number of string fields read per history record; a record's nested fields must fit in
        /// this many entries.
        /// </summary>
        protected int DBUF_SIZE = 128;

        protected string[] header = { "番号", "日付時刻", "ｵﾍﾟﾚｰｼｮﾝ", "ID", "MDLN", "SOFTREV", "順位", "CCODE", "順位", "PPARA" };

        protected DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[]
        {
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleLeft,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleLeft,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleRight 
        };
        /// <summary>
        /// Column widths passed to class_dgv, in the same order as header and alig.
        /// </summary>
        protected int[] clm_size = { 5, 18, 10, 20, 12, 12, 6, 12, 6, 20 };

        /// <summary>
        /// Set to 1 once the columns are built, so later calls only resize and refill.
        /// </summary>
        int init_flag = 0;
        private static System.Drawing.Color DBG_CL_DEFAULT = Color.FromArgb(0xff, 0xff, 0xff);

        string[] dt_list;
        string[] ope_list;
        string[] id_list;
        string[] mdln_list;
        string[] softrev_list;
        int[] ccode_count;
        /// <summary>
        /// Per-record tree holding a record's code strings and, for each code, its parameter
        /// strings.
        /// </summary>
        class_ccode_list[] ccode_list;

        class_hist h_class = new class_hist();

        //-----------------------------------------------------------
        public void show_fpp_chg_hist(Form f, DataGridView dgv, int hx, string id)
        {
            // Convenience overload with no label and no label text; it uses local size
            // accumulators.
            int no_data_flag = 0;
            int max_height = 0;

            show_fpp_chg_hist(f, dgv, null, hx, "", ref max_height, ref no_data_flag, id);
        }
        //-----------------------------------------------------------
        public void show_fpp_chg_hist(Form f, DataGridView dgv, Label lab, int hx, string lab_txt, ref int max_width, ref int max_height, string id)
        {
            // max_width and max_height are handed on to class_dgv.adjust_form_size_by_dgv, which
            // may update them for the caller.
            int no_data_flag = 0;

            int select_id = 0;
            // A non-empty ID switches both the title color variant and the record filter.
            if (id != "") select_id = 1;

            hist_count = 0;

            System.Drawing.Color HBG_CL = Color.White;

            HBG_CL = class_dgv.get_title_color(hx, select_id);
            hist_count = get_hist_list(hx, id);

            // With nothing to show, one row and one record are claimed so that sizing leaves room
            // for the "---" placeholder.
            if (hist_count <= 0)
            {
                row_count = 1;
                hist_count = 1;
                no_data_flag = 1;
            }

            dgv.Left = 0;
            dgv.Top = 0;

            if (lab != null)
            {
                lab.Text = lab_txt;
                lab.Visible = true;
            }

            if (init_flag == 0)
            {
                // The width comes from width_count(), which is virtual, so a derived class can
                // size by something other than the record count.
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, width_count(), class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT,
                     false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);

                init_flag = 1;
            }
            // The height is recalculated on every call because the row count follows the history
            // content.
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            if (no_data_flag != 0)
                dgv[0, 0].Value = "---";
            else
                show_list(dgv, hist_count);

            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;
        }
        //-----------------------------------------------------------
        protected virtual int width_count()
        {
            return hist_count;
        }
        //-----------------------------------------------------------
        public int get_hist_list(int hx, string fppid)
        {
            // Returns how many records passed the ID filter; an empty fppid keeps every record.
            // Per-record field layout: time, operation (only while CLM_OPE is nonzero), ID, MDLN,
            // SOFTREV, code count, then for each code its string, its parameter count and its
            // parameters. Example: code A with p1 and p2 plus code B with none adds 2 + 1 = 3 to
            // row_count.
            int i, j;
            row_count = 0;
            hist_count = h_class.get_hist_count(hx);
            if (hist_count > 0)
            {
               
                dt_list = new string[hist_count];
                ope_list = new string[hist_count];
                id_list = new string[hist_count];
                mdln_list = new string[hist_count];
                softrev_list = new string[hist_count];

                ccode_count = new int[hist_count];
                ccode_list = new class_ccode_list[hist_count];
                int k;
                j = 0;
                string[] dbuf = new string[DBUF_SIZE];
                // The store stays locked for the whole read loop and is released after it,
                // including after an early break.
                h_class.lock_hist("class_fpp_chg_show.get_hist_list");

                for (i = 0; i < hist_count; i++)
                {
                    k = h_class.get_hist_data(hx, (int)i, DBUF_SIZE, dbuf);
                    // A negative return ends reading, and the records read so far are kept.
                    if (k < 0)
                    {
                        break;
                    }
                    // k restarts at zero and walks the buffer as fields are consumed, so the read
                    // order must match the stored layout exactly.
                    k = 0;

                    // The ID is checked before any field is copied, and j advances only for kept
                    // records, so the arrays stay packed from index 0.
                    if (fppid == "" || dbuf[CLM_ID - 1] == fppid)
                    {
                        dt_list[j] = dbuf[k++];
                        if (CLM_OPE != 0) ope_list[j] = dbuf[k++];
                        id_list[j] = dbuf[k++];
                        mdln_list[j] = dbuf[k++];
                        softrev_list[j] = dbuf[k++];


                        // Convert.ToInt32 throws FormatException on non-numeric text and gives 0
                        // for a null field.
                        int ccode_cnt = Convert.ToInt32(dbuf[k++]);
                        ccode_count[j] = ccode_cnt;
                        ccode_list[j] = new class_ccode_list();
                        ccode_list[j].ccode_count = ccode_cnt;
                        if (ccode_cnt > 0)
                        {
                            ccode_list[j].ccode_list = new string[ccode_cnt];
                            ccode_list[j].para_count = new int[ccode_cnt];
                            ccode_list[j].para_list = new class_para_list[ccode_cnt];
                            int kk, kk2;
                            for (kk = 0; kk < ccode_cnt; kk++)
                            {
                                ccode_list[j].ccode_list[kk] = dbuf[k++];
                                int p_cnt = Convert.ToInt32(dbuf[k++]);
                                ccode_list[j].para_count[kk] = p_cnt;
                                if (p_cnt > 0)
                                {
                                    // para_list[kk] is created only for codes that have
                                    // parameters; show_list checks para_count first.
                                    ccode_list[j].para_list[kk] = new class_para_list();
                                    ccode_list[j].para_list[kk].p_list = new string[p_cnt];
                                    for (kk2 = 0; kk2 < p_cnt; kk2++)
                                    {
                                        ccode_list[j].para_list[kk].p_list[kk2] = dbuf[k++];
                                        row_count++;
                                    }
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
                        j++;
                    }
                }
                h_class.unlock_hist("class_fpp_chg_show.get_hist_list");
                // From here on, hist_count counts kept records, not stored ones.
                hist_count = j;
            }
            else
                hist_count = 0;
            
            return hist_count;
        }
        //-----------------------------------------------------------
        private void show_list(DataGridView dgv, int hist_count)
        {
            // srow moves down as a record's codes and parameters take extra rows. Number, time,
            // operation and ID go on a record's first row only, and each code goes on the first
            // row of its parameters. A "delete" operation takes one row holding only those first
            // columns.
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            int srow = 0;
            for (int i = 0; i < hist_count; i++)
            {
                dgv[0, srow].Value = (i + 1).ToString();
                dgv[0, srow].Selected = false;
                dgv[CLM_TIME, srow].Value = dt_list[i];
                if (CLM_OPE != 0) dgv[CLM_OPE, srow].Value = ope_list[i];
                dgv[CLM_ID, srow].Value = id_list[i];
                if (ope_list[i] != "delete")
                {
                    dgv[CLM_MDLN, srow].Value = mdln_list[i];
                    dgv[CLM_SOFTREV, srow].Value = softrev_list[i];
                    if (ccode_list[i].ccode_count > 0)
                    {
                        int j, k;
                        for (j = 0; j < ccode_list[i].ccode_count; j++)
                        {
                            // Code order is zero-based within the record; parameter order at
                            // CLM_ORDER_P is zero-based within the code.
                            dgv[CLM_ORDER, srow].Value = j.ToString();
                            dgv[CLM_CCODE, srow].Value = ccode_list[i].ccode_list[j];
                            if (ccode_list[i].para_count[j] > 0)
                            {
                                for (k = 0; k < ccode_list[i].para_count[j]; k++)
                                {
                                    dgv[CLM_ORDER_P, srow].Value = k.ToString();
                                    dgv[CLM_PPARA, srow].Value = ccode_list[i].para_list[j].p_list[k];
                                    srow++;
                                }
                            }
                            else
                            {
                                srow++;
                            }
                        }
                    }
                    else
                    {
                        srow++;
                    }
                }
                else
                {
                    srow++;
                }
            }
            // Selection is cleared on each record's first cell, then the top-left cell is
            // selected.
            dgv[0, 0].Selected = true;
        }
    }
    //-----------------------------------------------------------
}

/*
 * Reads the stored history records for one history index through class_hist and lays them out in a
 * 16-column DataGridView. Each record gets a block of rows as tall as the longest of its three
 * sub-lists. setup_hist_list parses each record's flat string array into per-record arrays and
 * sums the rows needed into row_count. show_hist then sizes the grid, styling it on its first call
 * only, and show_list writes the cells using the same row arithmetic, so the two passes must agree
 * on each record's row count.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoRix
{
    /// <summary>
    /// State carries across calls: the grid style is applied once (init_flag), while the parsed
    /// record arrays and row_count are rebuilt on every show_hist call.
    /// </summary>
    internal class class_s15f18_show
    {
        public System.Windows.Forms.Form f_caller = null;
        private int hist_index = 0;
        private int init_flag = 0;
        private int hist_count = 0;
        private System.Windows.Forms.DataGridView dgv = null;
        private int row_count = 0;
        private class_hist h_class = new class_hist();

        /// <summary>
        /// Column indices into the grid. Column 0 holds the record number and has no constant, and
        /// show_list uses literal indices for columns 1 to 9.
        /// </summary>
        private const int N_CLM = 16;       /* CLM数 */
        private const int CLM_TIME = 1;     /* CLM-1  受信時間 */
        private const int CLM_SECNM = 2;    /* CLM-2  SECNM */
        private const int CLM_ORDER = 3;    /* CLM-3  順位 */
        private const int CLM_ATTR_NAME = 4;/* CLM-4  属性名 */
        private const int CLM_ATTR_VAL = 5; /* CLM-5  属性値 */
        private const int CLM_RCPBODY = 6;  /* CLM-6  rcpbody */
        private const int CLM_ORDER_S = 7;  /* CLM-7  rcpbody順位 */
        private const int CLM_SECNM_S = 8;  /* CLM-8  rcpbody SECNM */
        private const int CLM_ORDER_SA = 9;  /* CLM-9  rcpbody順位 */
        private const int CLM_ATTR_NAME_S = 10;/* CLM-10  rcpbody属性名 */
        private const int CLM_ATTR_VAL_S = 11; /* CLM-11  rcpbody属性値 */
        private const int CLM_RMACK = 12;   /* CLM-12  RMACK */
        private const int CLM_ORDER_E = 13; /* CLM-13  ERR順位 */
        private const int CLM_ERRCODE = 14; /* CLM-14  ERR CODE */
        private const int CLM_ERRTEXT = 15; /* CLM-15  ERR TEXT */

        /// <summary>
        /// header, alig and clm_size each have N_CLM (16) entries, one per grid column, and are
        /// passed together to class_dgv when the grid is set up.
        /// </summary>
        private string[] header = { "番号", "日付時刻", "SECNM", "順位", "ATTRID", "ATTRVAL", "rcpbody",
            "順位", "SECNM", "順位", "ATTRID", "ATTRVAL", "RMACK", "順位", "ERRCODE", "ERRTEXT" };
        private DataGridViewContentAlignment[] alig = {DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleRight,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleRight,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft
        };

        private Color DBG_CL_DEFAULT;    /* データグリッドビューデフォルトセル背景色 */
        private Color HBG_CL;            /* データグリッドビュータイトルセル背景色 */
        private int[] clm_size = { 5, 18, 10, 5, 10, 12, 18, 5, 10, 5, 10, 16, 6, 5, 8, 16 };

        /* p/s15f18 */
        private string[] dt_list;
        /// <summary>
        /// Per-record parsed data, each array sized to hist_count and indexed by record number. A q
        /// value of 2 or more adds rcpbody, and 3 or more adds the nested SECNM list.
        /// </summary>
        private int[] q_list = null;/* SxFy */
        /// <summary>
        /// A value above zero means the record carries a top-level SECNM followed by its attribute
        /// count and pairs.
        /// </summary>
        private int[] r_list = null;/* SECNM 順位数 */
        private class_secnm[] secnm;/* SECNM */
        private int[] g_list = null;/* ATTRID<LIST> 順位ごとのcount数*/
        private string[] rcp_body;  /* Rcpcase rcpbody */
        /// <summary>
        /// Number of entries in the nested SECNM list, or 0 when q is below 3.
        /// </summary>
        private int[] m_list = null;        /* 順位数 */
        private class_secnm_list[] secnm_list;
        private string[] rmack_list = null;
        private mobj_error_list[] err_list = null;

        /// <summary>
        /// Keeps the form, grid and index in fields, then runs show_hist with no label; the width
        /// and height returned through the ref arguments are dropped here.
        /// </summary>
        public void show_s15f18_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            this.dgv = dgv;
            hist_index = hx;
            int max_width=0, max_height=0;
            f_caller = form;
            show_hist(form, dgv, null, hx, "", ref max_width, ref max_height);
        }

        /// <summary>
        /// Fills dgv with the history of index hx and grows max_width/max_height through
        /// class_dgv.adjust_form_size_by_dgv. setup_hist_list must run first, because the row_count
        /// and hist_count it sets drive the grid height and row count.
        /// </summary>
        public void show_hist(Form form, DataGridView dgv, Label lab, int hx, string lab_text,
                ref int max_width, ref int max_height)
        {
            int no_hist = 0;
            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 1);
            setup_hist_list(hx); /* p15f18 同様 */
            
            // With no records, or after a read failure, one row still shows "---", and show_list
            // is skipped so the unfilled arrays are never touched.
            if (hist_count <= 0)
            {
                row_count = hist_count = 1; no_hist = 1;
            }
            // Column widths, headers, alignments and colours are applied on the first call only;
            // later calls reuse them and just resize rows.
            if (init_flag == 0)
            {/* init-0 datagridview style */
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS,
                    8, class_dgv.ROW_HEIGHT, false,
                    clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }

            // Height and RowCount are reset on every call because row_count follows the current
            // history contents.
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, (int)N_CLM);
            dgv.Left = 0; 

            if (no_hist != 0)
                dgv[0, 0].Value = "---";
            else
                show_list(dgv);

            dgv[0, 0].Selected = true;
            class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv,
                    class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;
        }

        /// <summary>
        /// Parses every record of index hx and totals row_count. Fields are read with cursor ix in
        /// a fixed order: date, q, r; if r &gt; 0, a SECNM, count g and g ATTRID/ATTRVAL pairs;
        /// rcpbody if q &gt;= 2; if q &gt;= 3, a count m then m groups of SECNM, count and pairs;
        /// then RMACK, an error count and code/text pairs. Returns hist_count, which becomes 0 if
        /// any record fails to read.
        /// </summary>
        private int setup_hist_list(int hx)
        {
            int no_hist = 0;
            row_count = 0;

            /* ここで履歴を取る */
            int n1, n2, n3;
            int n_clm = 0, n_clmp = 0, n_clm_sa;
            // One 256-field buffer is reused for every record, and its length is passed to
            // get_hist_data as the limit.
            string[] wk_rec = new string[256];

            hist_count = h_class.get_hist_count((uint)hx);
            if (hist_count > 0)
            {
                dt_list = new string[hist_count];
                q_list = new int[hist_count];/* SxFy */
                r_list = new int[hist_count];/* SECNM 順位数 */
                g_list = new int[hist_count];/* ATTRID<LIST> 順位ごとのcount数*/
                m_list = new int[hist_count];
                secnm = new class_secnm[hist_count];/* SECNM */
                rcp_body = new string[hist_count];  /* rcpbody */
                secnm_list = new class_secnm_list[hist_count];
                rmack_list = new string[hist_count];
                err_list = new mobj_error_list[hist_count];

                for (n1 = 0; n1 < hist_count; n1++)
                {/* 全履歴のデータを取得 */
                    // n_clm counts rows in the current sub-list, and n_clmp keeps the largest
                    // count seen so far for this record.
                    n_clm = n_clmp = 0;
                    no_hist = h_class.get_hist_data((uint)hx, n1, (uint)wk_rec.Length, wk_rec);
                    // A negative result stops parsing and zeroes hist_count, so show_hist falls
                    // back to the single "---" row even if earlier records were read.
                    if (no_hist < 0)
                    {
                        hist_count = 0;
                        break;
                    }
                    int ix = 0;
                    dt_list[n1] = wk_rec[ix++];

                    int q = Convert.ToInt32(wk_rec[ix++]);
                    q_list[n1] = q; /* SxFy */

                    int r = Convert.ToInt32(wk_rec[ix++]);
                    r_list[n1] = r;
                    if (r > 0)
                    {/* SECNM */
                        secnm[n1] = new class_secnm();
                        secnm[n1].secnm = wk_rec[ix++];
                        int g = Convert.ToInt32(wk_rec[ix++]);
                        g_list[n1] = secnm[n1].count = g;
                        if (g > 0)
                        {/* ATTR */
                            secnm[n1].attrid_list = new string[g];
                            secnm[n1].attrdata_list = new string[g];
                            for (n2 = 0; n2 < g; n2++)
                            {
                                secnm[n1].attrid_list[n2] = wk_rec[ix++];
                                secnm[n1].attrdata_list[n2] = wk_rec[ix++];
                                n_clm++;
                            }
                        }
                    }
                    // The top-level SECNM block needs one row per attribute: g rows, or none when
                    // r or g is 0.
                    n_clmp = n_clm; n_clm = 0;

                    // The rcpbody and nested-list fields are present only when q is high enough,
                    // so ix skips nothing when they are absent; reading them anyway would shift
                    // every later field.
                    rcp_body[n1] = (q >= 2) ? wk_rec[ix++] : "";
                    /* s15f18 , rcpbody */
                    m_list[n1] = (q >= 3) ? Convert.ToInt32(wk_rec[ix++]) : 0;
                    if (m_list[n1] > 0)
                    {
                        secnm_list[n1] = new class_secnm_list();
                        secnm_list[n1].count = m_list[n1];
                        secnm_list[n1].list = new class_secnm[m_list[n1]];

                        for (n2 = 0; n2 < m_list[n1]; n2++)
                        {
                            secnm_list[n1].list[n2] = new class_secnm();
                            secnm_list[n1].list[n2].secnm = wk_rec[ix++];
                            secnm_list[n1].list[n2].count = n_clm_sa
                                = Convert.ToInt32(wk_rec[ix++]);
                            // A nested SECNM with no attributes still takes one row for its name,
                            // matching the else branch in show_list.
                            if (n_clm_sa > 0)
                            {
                                secnm_list[n1].list[n2].attrid_list = new string[n_clm_sa];
                                secnm_list[n1].list[n2].attrdata_list = new string[n_clm_sa];                                
                                for (n3 = 0; n3 < n_clm_sa; n3++)
                                { /* ATTRID/ATTRDATAを読む */
                                    secnm_list[n1].list[n2].attrid_list[n3] = wk_rec[ix++];
                                    secnm_list[n1].list[n2].attrdata_list[n3] = wk_rec[ix++];
                                    n_clm++;
                                }
                            }
                            else
                            {
                                n_clm++;
                            }
                        }
                    }
                    // The record's height is the largest of the three sub-lists. Example: g = 2,
                    // nested counts 3 and 0, and no errors give 2, then 3 + 1 = 4, then 1, so 4
                    // rows.
                    if (n_clm > n_clmp) n_clmp = n_clm;
                    n_clm = 0;
                    // RMACK and the error count are read for every record, whatever q is.
                    rmack_list[n1] = wk_rec[ix++];
                    /* mlist */
                    err_list[n1] = new mobj_error_list();
                    err_list[n1].count = n_clm_sa = Convert.ToInt32(wk_rec[ix++]);
                    if (n_clm_sa > 0)
                    {
                        err_list[n1].list = new mobj_error[(int)n_clm_sa];
                        for (n2 = 0; n2 < n_clm_sa; n2++)
                        {
                            err_list[n1].list[n2] = new mobj_error();
                            err_list[n1].list[n2].err_code = wk_rec[ix++];
                            err_list[n1].list[n2].err_text = wk_rec[ix++];
                            n_clm++;
                        }
                    }
                    else
                    {
                        // With no errors one row is still reserved for RMACK, so every parsed
                        // record adds at least one row.
                        n_clm++;
                    }
                    if (n_clm > n_clmp) n_clmp = n_clm;

                    row_count += n_clmp;
                }
            }
            return hist_count;
        }

        /// <summary>
        /// Writes each record into its block starting at row_x. The three column groups each
        /// restart at row_x side by side, and n4 tracks the deepest row reached so the next record
        /// starts below it. Row totals here must match setup_hist_list, or cell indexing runs past
        /// RowCount.
        /// </summary>
        private void show_list(DataGridView dgv)
        {
            dgv.RowCount = row_count;

            int n1, n2, n3, n4 = 0, n5;
            int row_x = 0, row_xp = 0;

            for (n1 = 0; n1 < hist_count; n1++)
            {
                dgv.Rows[row_x].Height = class_dgv.ROW_HEIGHT;
                // Column 0 shows the record number counting from 1.
                dgv[0, row_x].Value = (n1 + 1).ToString();
                dgv[1, row_x].Value = dt_list[n1];

                row_xp = row_x;
                // The SECNM name goes on the block's first row, with attribute order, ATTRID and
                // ATTRVAL one per row beneath it.
                if (r_list[n1] > 0)
                { /* SECNM */
                    dgv[2, row_x].Value = secnm[n1].secnm;
                    for (n2 = 0; n2 < secnm[n1].count; n2++)
                    {
                        dgv[3, row_xp].Value = n2.ToString();
                        dgv[4, row_xp].Value = secnm[n1].attrid_list[n2];
                        dgv[5, row_xp].Value = secnm[n1].attrdata_list[n2];
                        row_xp++;
                    }
                }
                else
                {
                    // setup_hist_list counts no row for this case; the totals still agree because
                    // the RMACK group below always spans at least one row.
                    row_xp++;
                }
                n4 = row_xp;
                // Rewinds to the block's first row so the rcpbody columns sit beside the SECNM
                // columns.
                row_xp = row_x;
                if (q_list[n1] >= 2)  /* s15f18 RCPBODY */
                {
                    dgv[6, row_xp].Value = rcp_body[n1];
                }
                if (q_list[n1] >= 3)  /* s15f18 RCPBODY */
                {
                    if (m_list[n1] > 0)
                    {

                        for (n2 = 0; n2 < m_list[n1]; n2++)
                        {
                            dgv[7, row_xp].Value = n2.ToString();
                            dgv[8, row_xp].Value = secnm_list[n1].list[n2].secnm;
                            if (secnm_list[n1].list[n2].count > 0)
                            {
                                for (n3 = 0; n3 < secnm_list[n1].list[n2].count; n3++)
                                {
                                    dgv[9, row_xp].Value = n3.ToString();
                                    dgv[CLM_ATTR_NAME_S, row_xp].Value = secnm_list[n1].list[n2].attrid_list[n3];
                                    dgv[CLM_ATTR_VAL_S, row_xp].Value = secnm_list[n1].list[n2].attrdata_list[n3];
                                    row_xp++;
                                }
                            }
                            else
                                row_xp++;
                        }
                    }
                }
                // n4 becomes the deeper of the SECNM and rcpbody column groups.
                if (row_xp > n4) n4 = row_xp;

                /* RMACK,error */
                n5 = err_list[n1].count;
                // Rewinds again so RMACK and the errors start on the block's first row.
                row_xp = row_x;

                dgv[CLM_RMACK, row_xp].Value = rmack_list[n1];
                if (n5 > 0)
                {
                    for (n2 = 0; n2 < n5; n2++)
                    {
                        dgv[CLM_ORDER_E, row_xp].Value = n2.ToString();
                        dgv[CLM_ERRCODE, row_xp].Value = err_list[n1].list[n2].err_code;
                        dgv[CLM_ERRTEXT, row_xp].Value = err_list[n1].list[n2].err_text;
                        row_xp++;
                    }
                }
                else
                {
                    row_xp++;
                }
                if (row_xp > n4) n4 = row_xp;
                // The next record starts below the deepest of the three column groups.
                row_x = n4;
            }
        }
    }

    /// <summary>
    /// Nested SECNM entries of one record; setup_hist_list sets count to the list length.
    /// </summary>
    public class class_secnm_list
    { /* [count] */
        public int count;
        public class_secnm[] list;
    }
    /// <summary>
    /// A SECNM name with count parallel entries in attrid_list and attrdata_list; the arrays stay
    /// null when count is 0.
    /// </summary>
    public class class_secnm
    {
        public string secnm;
        public int count;
        public string[] attrid_list;
        public string[] attrdata_list;
    }
}

/*
 * Fills a DataGridView with history read through class_hist, or with recipe data read through
 * DshRecipe, with one class for each kind of record. Each class first reads its records into
 * parallel arrays, holding lock_hist around the per-record history reads. It then shapes the grid
 * through class_dgv and writes the cells. Entries that carry several PPIDs or attributes are
 * spread over several rows. Column widths and headers are set only on an instance's first call
 * (init_flag), while height, row count and alignment are redone on every call; when nothing is
 * found, the first cell shows "---".
 */
using ZalvaLin;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace PrinoRix
{
    //  SECS application helper class //
    //////////////////////////////////////////////////////////////////////
    class class_s7f20_show
    {
        /// <summary>
        /// Form that is resized after filling. Only show_s7f20_hist sets it, and show_ppid_hist
        /// sizes this form rather than its own form argument.
        /// </summary>
        Form f_caller = null;
        int hist_index = 0;
        DataGridView dgv = null;
        /// <summary>
        /// Stays 0 until the first call has applied column widths, headers and colors to the grid.
        /// Later calls on the same instance skip that setup, so the column layout must not change
        /// between calls.
        /// </summary>
        int init_flag = 0;
        const int N_CLM = 4;
        int hist_count = 0;
        class_hist h_class = new class_hist();
        Color DBG_CL_DEFAULT;
        Color HBG_CL;
        private string[] dt_list;
        /// <summary>
        /// The PPIDs carried by each history entry. An entry whose count is 0 still takes one grid
        /// row.
        /// </summary>
        private class_str_list[] ppid_list;
        protected string[] header = { "番号", "日付時刻", "順位", "PPID" };
        /// <summary>
        /// Fixed index passed to class_dgv.get_title_color for the header color, independent of the
        /// history index hx.
        /// </summary>
        protected int title_hx = 432;
        DataGridViewContentAlignment[] alig =
        {
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
        };
        /// <summary>
        /// Column widths handed to class_dgv, one per column, in the same order as header and alig.
        /// </summary>
        private int[] clm_size = { 5, 18, 6, 16 };

        /// <summary>
        /// Entry point without a caption label. It records the form, index and grid on the
        /// instance, then lays out the grid at the top left with zeroed size accumulators.
        /// </summary>
        public int show_s7f20_hist(Form form, DataGridView dgv, int hx)
        {
            this.f_caller = form;
            this.hist_index = hx;
            this.dgv = dgv;
            int max_width = 0;
            int max_height = 0;
            return show_ppid_hist(form, dgv, null, hx, "", ref max_width, ref max_height);
        }
        /// <summary>
        /// Returns the number of history entries shown, which is 1 for an empty history with its
        /// single "---" row, or -1 when a record read fails. max_width and max_height go by
        /// reference to class_dgv.adjust_form_size_by_dgv, and max_height also positions the label.
        /// </summary>
        public int show_ppid_hist(Form form, DataGridView dgv, Label lab,
            int hx, string lab_text,
            ref int max_width, ref int max_height)
        {
            int ret = 0;
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(title_hx, 0);
            int row_count = 0;
            // The count comes from class_hist for index hx. Zero or less switches to the one-row
            // placeholder path and skips all record reads.
            hist_count= h_class.get_hist_count(hx);
            if (hist_count <= 0)
            {
                this.hist_count = row_count = 1;
                ret = -1;
            }
            int e_ix = 0;
            if (ret == 0)
            {
                dt_list = new string[this.hist_count];
                ppid_list = new class_str_list[this.hist_count];
                // Record buffer of 256 slots: slot 0 is the timestamp, slot 1 the PPID count and
                // slots 2 onward the PPIDs, so one entry can hold at most 254 PPIDs.
                string[] st = new string[256];
                // The lock covers every per-entry read and is released after the loop, also when a
                // failed read ends the loop early.
                h_class.lock_hist("class_s7f20_show.show_s7f20_hist");
                for (int da = 0; da < this.hist_count; da++)
                {
                    e_ix = h_class.get_hist_data(hx, da, 256, st);
                    if (e_ix < 0) break;
                    dt_list[da] = st[0];
                    ppid_list[da] = new class_str_list();
                    // row_count grows by the PPID count, or by one for an entry with none; counts
                    // of 2, 0 and 3 give 2 + 1 + 3 = 6 rows. A non-numeric count string makes
                    // Convert.ToInt32 throw FormatException.
                    int n_ppid = System.Convert.ToInt32(st[1]);
                    ppid_list[da].count = n_ppid;
                    if (n_ppid > 0)
                    {
                        ppid_list[da].list = new string[n_ppid];
                        int sp = 2;
                        for (int p = 0; p < n_ppid; p++)
                        {
                            ppid_list[da].list[p] = st[sp++];
                            row_count++;
                        }
                    }
                    else row_count++;
                }
                h_class.unlock_hist("class_s7f20_show.show_s7f20_hist");
            }
            // A failed read returns -1 after the lock is released and before any grid change, so
            // the grid keeps its previous content.
            if (e_ix < 0) return -1;
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment
                    = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false,
                    clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            // Height, row count and alignment depend on the current row_count and are redone on
            // every call.
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            dgv.Left = 0;
            dgv.Top = 0;
            // With a caption label, the label is placed at max_height plus LAB_T_OFFSET and
            // indented by LAB_X_OFFSET, and the grid starts directly under it.
            if (lab != null)
            {
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                lab.Left = class_control_constant.LAB_X_OFFSET;
                dgv.Top = lab.Top + lab.Height;
            }
            if (ret == 0)
            {
                // row runs ahead of i. Number and timestamp go only on an entry's first row, and
                // each PPID takes its own row with its 0-based order in column 2. With counts 2
                // and 1, entry 1 fills rows 0 and 1 (orders 0 and 1) and entry 2 fills row 2.
                int row = 0;
                for (int i = 0; i < this.hist_count; i++)
                {
                    dgv.Rows[row].Height = class_dgv.ROW_HEIGHT;
                    DataGridViewCell ct = dgv[0, row];
                    ct.Value = (i + 1).ToString();
                    dgv[1, row].Value = dt_list[i];
                    if (ppid_list[i].count > 0)
                    {
                        for (int p = 0; p < ppid_list[i].count; p++)
                        {
                            dgv[2, row].Value = p.ToString();
                            dgv[3, row].Value = ppid_list[i].list[p];
                            row++;
                        }
                    }
                    else row++;
                }
            }
            else
            {
                // Empty history: the single row is marked in its first cell.
                dgv[0, 0].Value = "---";
            }
            dgv[0, 0].Selected = true;
            // Resizes f_caller, the form stored by show_s7f20_hist, to fit the grid, and updates
            // the accumulators by reference.
            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            if (lab != null)
            {
                lab.Text = lab_text + "応答受信履歴";
                lab.Visible = true;
            }
            dgv.Visible = true;
            // hist_count is 1 here when the history was empty.
            return this.hist_count;
        }
    }
    //////////////////////////////////////////////////////////////////////
    class class_s16f27_show
    {
        public formMain fm = null;
        public Form f_caller = null;
        int hist_index = 0;
        int init_flag = 0;
        int hist_count = 0;
        DataGridView dgv = null;
        /// <summary>
        /// One grid row per history entry, counted by get_hist_list.
        /// </summary>
        int row_count = 0;
        public string[] dt_list;
        public string[] cj_list;
        public string[] cmd_list;
        private class_attr[] attr_list;
        /// <summary>
        /// The size accumulators are fields, so values left by one adjust_form_size_by_dgv call
        /// carry into the next call on this instance.
        /// </summary>
        int max_height = 0;
        int max_width = 0;
        class_hist h_class = new class_hist();

        // for DataGridView layout //////////////
        const int N_CLM = 6;
        const int CLM_TIME = 1;
        const int CLM_CJID = 2;
        const int CLM_CMD = 3;
        const int CLM_ATTR_NAME = 4;
        const int CLM_ATTR_VAL = 5;
        Color HBG_CL;
        Color DBG_CL_DEFAULT;
        string[] header = {
            "番号", "日付時刻", "CJID", "COMMAND", "属性名", "属性値" 
        };
        DataGridViewContentAlignment[] alig = { 
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleCenter
        };
        private int[] clm_size = { 5, 18, 28, 10, 12, 12 };
        // ---------------------------------------


        public int show_s16f27_hist(Form form, DataGridView dgv, int hx)
        {
            this.f_caller = form;
            this.hist_index = hx;
            this.dgv = dgv;
            // 履歴の色
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            // The header color follows hx here, while the history itself is always read from index
            // 251.
            HBG_CL = class_dgv.get_title_color(hx, 0);
            // ----
            hist_count = get_hist_list();
            show_s16f27_dgv();

            // Returns hist_count as show_s16f27_dgv left it. That method reloads the list and sets
            // the count to 1 when the history is empty.
            return hist_count;
        }
        /// <summary>
        /// Reads history index 251 into the parallel lists, whatever hx was given. Each record in
        /// the 100-slot buffer holds timestamp, CJID, command and a flag; when the flag is "1", an
        /// attribute name and value follow, otherwise both are stored as empty strings. Returns the
        /// count from get_hist_count, or 0 when empty, even if a read stops the loop early.
        /// </summary>
        private int get_hist_list()
        {
            hist_count = h_class.get_hist_count(251);
            if (hist_count <= 0) return 0;
            dt_list = new string[hist_count];
            cj_list = new string[hist_count];
            cmd_list = new string[hist_count];
            attr_list = new class_attr[hist_count];
            string[] st = new string[100];
            // row_count is reset only when the count is positive; for an empty history,
            // show_s16f27_dgv forces it to 1.
            this.row_count = 0;
            h_class.lock_hist("class_s16f27_show.get_hist_list");
            for (int i = 0; i < hist_count; i++)
            {
                int ix = 0;
                int e_ix = h_class.get_hist_data(251, 0, 100, st);
                if (e_ix < 0) break;
                dt_list[i] = st[ix++];
                cj_list[i] = st[ix++];
                cmd_list[i] = st[ix++];
                attr_list[i] = new class_attr();
                if (st[ix++] == "1")
                {
                    attr_list[i].name = st[ix++];
                    attr_list[i].val = st[ix++];
                }
                else
                {
                    attr_list[i].name = "";
                    attr_list[i].val = "";
                }
                this.row_count++;
            }
            h_class.unlock_hist("class_s16f27_show.get_hist_list");
            return hist_count;
        }
        /// <summary>
        /// Recomputes both colors from the stored hist_index, giving the same values that
        /// show_s16f27_hist sets inline.
        /// </summary>
        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }
        /// <summary>
        /// Reloads the history and applies the one-time column setup. It then sizes the grid, fills
        /// it or writes "---", and resizes f_caller using the field accumulators.
        /// </summary>
        private void show_s16f27_dgv()
        {
            int ret = 0;
            dgv.Top = 0;
            get_hist_list();
            if (hist_count <= 0)
            {
                this.hist_count = this.row_count = 1;
                ret = -1;
            }
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false,
                    clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (ret != 0) dgv[0, 0].Value = "---";
            else show_list(row_count);
            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }
        /// <summary>
        /// Writes one grid row per entry: number, time, CJID, command, attribute name and value.
        /// Each first cell is deselected, so only cell 0,0 ends up selected.
        /// </summary>
        private void show_list(int row_count)
        {
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            int row = 0;
            for (int i = 0; i < hist_count; i++)
            {
                dgv.Rows[row].Height = class_dgv.ROW_HEIGHT;
                dgv[0, row].Value = (i + 1).ToString();
                dgv[0, row].Selected = false;
                dgv[1, row].Value = dt_list[i];
                dgv[2, row].Value = cj_list[i];
                dgv[3, row].Value = cmd_list[i];
                dgv[4, row].Value = attr_list[i].name;
                dgv[5, row].Value = attr_list[i].val;
                row++;
            }
            dgv[0, 0].Selected = true;
        }
    }
    //////////////////////////////////////////////////////////////////////
    class class_s16f22_show
    {
        public Form f_caller = null;
        private int hist_index = 0;
        DataGridView dgv = null;
        private int init_flag = 0;
        int hist_count = 0;
        private class_hist h_class = new class_hist();

        /// <summary>
        /// Column count used for setup. The width call passes the literal 3, which must stay equal
        /// to it.
        /// </summary>
        const int N_CLM_SPACE = 3;
        private Color DBG_CL_DEFAULT;
        private Color HBG_CL;
        private string[] dt_list;
        private string[] space_list;

        // for DataGridView layout ///////////////////////////
        string[] header_SPACE = {
            "番号", "日付時刻", " SPACE" 
        };
        DataGridViewContentAlignment[] alig_SPACE = 
        { 
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter
        };

        private int[] clm_size_SPACE = { 5, 18, 10 };
        // --------------------------------------

        public void show_space_hist(Form form, DataGridView dgv, int hx)
        {
            // Overload without a label: stores form, grid and index, and passes two zeroed locals
            // as the width and height accumulators.
            this.f_caller = form;
            this.dgv = dgv;
            this.hist_index = hx;
            int ret = 0;
            int cnt = 0;
            show_space_hist(form, dgv, null, hx, "", ref cnt, ref ret);
        }
        /// <summary>
        /// Returns hist_count, which is 1 for an empty history shown as one "---" row, or -1 if a
        /// record read fails. The -1 comes after unlocking and before the grid is touched.
        /// </summary>
        public int show_space_hist(Form form, DataGridView dgv,
            Label lab, int hx, string lab_text,
            ref int max_width, ref int max_height)
        {
            int ret = 0;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            // The header color uses the fixed index 450, not hx.
            HBG_CL = class_dgv.get_title_color(450, 0);
            int row_count = hist_count = h_class.get_hist_count(hx);
            if (hist_count <= 0)
            {
                this.hist_count = row_count = 1;
                ret = -1;
            }
            int e_ix = 0;
            if (ret == 0)
            {
                // Each record fills slot 0 with the timestamp and slot 1 with the SPACE value.
                string[] st = new string[3];     // buffer size = 3
                dt_list = new string[this.hist_count];
                space_list = new string[this.hist_count];
                h_class.lock_hist("class_s16f22_show.get_hist_list");
                for (int i = 0; i < this.hist_count; i++)
                {
                    e_ix = h_class.get_hist_data(hx, i, 3, st);
                    if (e_ix < 0) break;
                    dt_list[i] = st[0];
                    space_list[i] = st[1];
                }
                h_class.unlock_hist("class_s16f22_show.get_hist_list");
            }
            if (e_ix < 0) return -1;

            if (init_flag == 0)
            {
                // The literal 3 must match N_CLM_SPACE and the three column arrays.
                class_dgv.setup_dgv_width(dgv, 3, clm_size_SPACE, row_count, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment
                    = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, N_CLM_SPACE, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false,
                    clm_size_SPACE, header_SPACE, alig_SPACE, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig_SPACE, N_CLM_SPACE);
            dgv.Left = 0;
            dgv.Top = 0;
            if (lab != null)
            {
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                lab.Left = class_control_constant.LAB_X_OFFSET;
                dgv.Top = lab.Top + lab.Height;
            }
            // The cells are written by class_dgv.show_dgv_ack_columns from the timestamp and SPACE
            // lists.
            if (ret != 0) dgv[0, 0].Value = "---";
            else class_dgv.show_dgv_ack_columns(dgv, class_dgv.ROW_HEIGHT, row_count, hist_count,
                dt_list, space_list);

            // Unlike class_s7f20_show, this sizes the form passed in rather than a stored one.
            class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;
            if (lab != null)
            {
                lab.Text = lab_text + "応答受信履歴";
                lab.Visible = true;
            }
            return hist_count;
        }
    }
    //////////////////////////////////////////////////////////////////////
    class class_rcp_show
    {
        private const int N_CLM = 6;
        /// <summary>
        /// Number of recipe IDs shown. get_id_list lowers it when a recipe load fails.
        /// </summary>
        int id_count = 0;
        /// <summary>
        /// Total grid rows: one per ID plus one for each attribute beyond the first.
        /// </summary>
        int row_count = 0;
        const int CLM_ID = 1;
        const int CLM_RCPBODY = 2;
        const int CLM_ORDER = 3;
        const int CLM_ATTR_NAME = 4;
        const int CLM_ATTR_VAL = 5;
        DshRecipe rcp_class = new DshRecipe();
        string[] header = { "番号", "ID", "RCPBODY", "順位", "属性名", "属性値" };
        DataGridViewContentAlignment[] alig = {
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleRight
        };

        private int[] clm_size = { 5, 20, 40, 6, 12, 12 };
        private int init_flag = 0;
        /// <summary>
        /// Static, so every instance shares this cell background.
        /// </summary>
        private static Color DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        private string[] id_list;
        private string[] name_list;
        private class_attr_list[] attr_list;
        private class_hist h_class = new class_hist();

        /// <summary>
        /// Wrapper with no label, an empty caption and zeroed size accumulators.
        /// </summary>
        public void show_rcp_hist(Form f,  DataGridView dgv, int hx)
        {
            int max_width = 0;
            int max_height = 0;
            show_rcp_list(f, dgv, null, "", hx, ref max_width, ref max_height);
        }
        
        
        /// <summary>
        /// Lists every recipe ID known to rcp_class, with its body and attributes; hx only picks
        /// the header color. On the first call the column setup is sized from id_count, while the
        /// height always uses row_count.
        /// </summary>
        public void show_rcp_list(Form f,
            DataGridView dgv, Label lab, string lab_txt, int hx,
            ref int max_width, ref int max_height)
        {
            int ret = 0;
            this.id_count = 0;
            Color HBG_CL = Color.White;
            HBG_CL = class_dgv.get_title_color(hx, 0);
            id_count = get_id_list();
            // No IDs: a single placeholder row showing "---".
            if (id_count <= 0)
            {
                this.id_count = row_count = 1;
                ret = -1;
            }
            dgv.Left = 0;
            dgv.Top = 0;
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, id_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false,
                    clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (ret != 0) dgv[0, 0].Value = "---";
            else show_list(dgv, id_count);
            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;


        }

        // -------------------------------------------------------
        private int get_id_list()
        {
            // Loads the ID and name lists from rcp_class, then loads each recipe in turn to copy
            // its attributes. Each value is formatted by DshLib.DshPtrToFmtDataString from its raw
            // value, format and size.
            this.row_count = 0;
            this.id_count = this.rcp_class.id_count;
            this.id_list = new string[id_count];
            this.name_list = new string[id_count];
            int ret = this.rcp_class.get_id_list(this.id_list, this.name_list, this.id_count);
            if (id_count > 0)
            {
                // Starts with one row per ID; each ID then adds cnt - 1 rows. So 3 IDs with 2, 0
                // and 4 attributes give 3 + 1 + 0 + 3 = 7 rows.
                this.row_count = id_count;
                this.attr_list = new class_attr_list[id_count];
                for (int ix = 0; ix < id_count; ix++)
                {
                    this.attr_list[ix] = new class_attr_list();
                    rcp_class.id = this.id_list[ix];
                    ret = rcp_class.get();
                    // A failed load drops this ID and every later one. With 5 IDs and a failure at
                    // ix 2, row_count loses 3 and id_count becomes 2, while rows already added for
                    // IDs 0 and 1 stay.
                    if (ret < 0) { this.row_count -= (id_count - ix); this.id_count = ix; break; }
                    int cnt = rcp_class.attr_count;
                    this.attr_list[ix].count = cnt;
                    if (cnt > 0)
                    {
                        this.attr_list[ix].list = new class_attr[cnt];
                        for (int i = 0; i < cnt; i++)
                        {
                            attr_list[ix].list[i] = new class_attr();
                            attr_list[ix].list[i].name = this.rcp_class.attr_list[i].name;
                            attr_list[ix].list[i].val
                                = DshLib.DshPtrToFmtDataString(this.rcp_class.attr_list[i].value,
                                this.rcp_class.attr_list[i].format,
                                this.rcp_class.attr_list[i].size);
                        }
                        row_count += (cnt - 1);     // -1: ID行分を減算
                    }
                }
            }
            // Returns id_count after any truncation caused by a failed load.
            return id_count;
        }
        /// <summary>
        /// Reloads each recipe to read rcpbody and writes number, ID and quoted body on the ID's
        /// first row. Each attribute then gets its own row with 0-based order, name and value, and
        /// an ID without attributes gets one row with blank attribute cells. The row walk must
        /// match the row_count built by get_id_list.
        /// </summary>
        private void show_list(DataGridView dgv, int id_count)
        {
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            int row = 0;
            for (int ix = 0; ix < id_count; ix++)
            {
                rcp_class.id = this.id_list[ix];
                int ret = rcp_class.get();
                dgv.Rows[row].Height = class_dgv.ROW_HEIGHT;
                dgv[0, row].Value = (ix + 1).ToString();
               
                dgv[0, row].Selected = false;
                dgv[1, row].Value = this.id_list[ix];
                dgv[2, row].Value = "\"" + rcp_class.rcpbody + "\"";        // rcpbody
                if (attr_list[ix].count > 0)
                {
                    for (int i = 0; i < attr_list[ix].count; i++)
                    {
                        dgv[3, row].Value = i.ToString();        // 順位
                        dgv[4, row].Value = attr_list[ix].list[i].name;    // 属性名
                        dgv[5, row++].Value = attr_list[ix].list[i].val;       // 属性値
                    }
                }
                else
                {
                    dgv[3, row].Value = "";
                    dgv[4, row].Value = "";
                    dgv[5, row++].Value = "";
                }
                // rcp_class is disposed after each ID and loaded again through get() on the next
                // pass.
                rcp_class.Dispose();
            }
            dgv[0, 0].Selected = true;
        }

    }
    //////////////////////////////////////////////////////////////////////
}

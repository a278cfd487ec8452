/*
 * Shows stored history records in a DataGridView: get_hist_list copies each record from class_hist
 * into a class_cj_hist_attr, and one of the two show_list methods then writes those lists into the
 * grid. History index 237 uses a 13-column layout, and every other index uses a 14-column layout
 * that adds an operation column. The full show_s14f9_hist overload builds the grid once per
 * instance, resizes it on every call, can filter records by an ID and can place a caption label
 * above the grid. It also reports the grown form size through max_width and max_height, so several
 * grids can be stacked on one form.
 */
using System;
using System.Windows.Forms;

namespace PrinoRix {
    class class_s14f9_show {
        public formMain fm = null;
        public formSecsMsg f_caller = null;

        /// <summary>
        /// Only the short overload stores the caller, the history index and the grid here; the full
        /// overload works from its parameters alone.
        /// </summary>
        int hist_index = 0;
        DataGridView dgv = null;

        /// <summary>
        /// Layout for history 237. The header, alignment and width arrays must each have 13 entries
        /// in column order, and the CLM_R14F9 constants index into them, with column 0 holding the
        /// row number.
        /// </summary>
        private const int N_CLM_R14F9 = 13;
        String[] header_r14f9 = { "番号", "日付時刻", "ID", "CarInSpec", "CurPRJob", 
                            "DataCollectPlan", "MtrlOutSt", "MtrlOutSpec", "PauseEvent",
                            "ProcCtrlSpec", "ProcOrderMgmt", "PRJobSta", "StartMethod" };
        DataGridViewContentAlignment[] alig_r14f9 = {DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleLeft,
                                 DataGridViewContentAlignment.MiddleLeft,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter};
        /// <summary>
        /// Entry n is the width given to column n by class_dgv.setup_dgv_width and
        /// setup_datagridview.
        /// </summary>
        int[] clm_size_r14f9 = { 5, 18, 12, 8, 12, 10, 10, 10, 15, 10, 11, 9, 9 };
        const int CLM_R14F9_TIME = 1;
        const int CLM_R14F9_ID = 2;
        const int CLM_R14F9_CARIN = 3;
        const int CLM_R14F9_PRJOB = 4;
        const int CLM_R14F9_DCPLAN = 5;
        const int CLM_R14F9_MTRLOUTST = 6;
        const int CLM_R14F9_MTRLOUTSPEC = 7;
        const int CLM_R14F9_PEVENT = 8;
        const int CLM_R14F9_PCSPEC = 9;
        const int CLM_R14F9_PCORDER = 10;
        const int CLM_R14F9_PRJOBSTA = 11;
        const int CLM_R14F9_STMETHOD = 12;


        /// <summary>
        /// Static, so every instance of the class shares these. The full overload resets them to
        /// zero on each call, and get_hist_list leaves hist_count holding the total record count
        /// before any ID filter.
        /// </summary>
        private static int hist_count = 0;
        private static int row_count = 0;
        private static System.Drawing.Color DBG_CL_DEFAULT;
        private static System.Drawing.Color HBG_CL;
        /// <summary>
        /// The column layout is built on the first call only, so a later call with a different hx
        /// keeps the first call's columns.
        /// </summary>
        private int init_flag = 0;

        class_hist h_class = new class_hist();



        /// <summary>
        /// Layout for every other history index: an operation column is inserted at index 2, which
        /// shifts each later column one place right of its position in the 13-column set.
        /// </summary>
        private const int N_CLM_CHG = 14;
        String[] header_chg = { "番号", "日付時刻", "ｵﾍﾟﾚｰｼｮﾝ", "ID", "CarInSpec", "CurPRJob", 
                            "DataCollectPlan", "MtrlOutSt", "MtrlOutSpec", "PauseEvent",
                            "ProcCtrlSpec", "ProcOrderMgmt", "PRJobSta", "StartMethod" };
        DataGridViewContentAlignment[] alig_chg = {DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleLeft,
                                 DataGridViewContentAlignment.MiddleLeft,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter};
        int[] clm_size_chg = { 5, 18, 10, 12, 8, 12, 11, 10, 10, 15, 10, 11, 9, 9 };
        const int CLM_CHG_TIME = 1;
        const int CLM_CHG_OPE = 2;
        const int CLM_CHG_ID = 3;
        const int CLM_CHG_CARIN = 4;
        const int CLM_CHG_PRJOB = 5;
        const int CLM_CHG_DCPLAN = 6;
        const int CLM_CHG_MTRLOUTST = 7;
        const int CLM_CHG_MTRLOUTSPEC = 8;
        const int CLM_CHG_PEVENT = 9;
        const int CLM_CHG_PCSPEC = 10;
        const int CLM_CHG_PCORDER = 11;
        const int CLM_CHG_PRJOBSTA = 12;
        const int CLM_CHG_STMETHOD = 13;
        public string[] dt_list = new string[1];
        public string[] h_id_list = new string[1];
        public string[] h_carin_list = new string[1];
        public string[] h_prjob_list = new string[1];
        public string[] h_dcp_list = new string[1];
        public string[] h_mobs_list = new string[1];
        public string[] h_mos_list = new string[1];
        public string[]
            h_pevent_list = new string[1];
        public string[] h_pcs_list = new string[1];
        public string[] h_pom_list = new string[1];
        public string[] h_psl_list = new string[1];
        public string[] h_sm_list = new string[1];
        // --
        private class_cj_hist_attr a_list = new class_cj_hist_attr();

        /// <summary>
        /// Shows every record, with no label and no ID filter, then hands the filled list object to
        /// the calling form so it can read the same values the grid shows.
        /// </summary>
        public void show_s14f9_hist(formSecsMsg form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;
            int max_x = 0;
            int max_y = 0;

            // max_x and max_y start at 0 and are discarded afterwards, because this path places no
            // label and stacks nothing.
            show_s14f9_hist((Form)form, dgv, (Label)null, hx, "", ref max_x, ref max_y, "", a_list);
            f_caller.a_list = a_list;
        }

        /// <summary>
        /// A non-empty t_cjid limits the rows to records whose ID field equals it and switches the
        /// title colour to its flag-1 variant. max_width and max_height carry the form size between
        /// calls.
        /// </summary>
        public void show_s14f9_hist(Form f, DataGridView dgv, Label lab, int hx, String lab_text, ref int max_width, ref int max_height, String t_cjid, class_cj_hist_attr a_list)
        {
            int err = 0;
            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
            int ope_flag = 0;
            if (t_cjid != "") ope_flag = 1;
            HBG_CL = class_dgv.get_title_color(hx, ope_flag);
            hist_count = 0;
            row_count = 0;

            int h_row_count = 0;
            if (lab != null)
            {
                lab.Left = class_control_constant.LAB_X_OFFSET;
                lab.Text = lab_text;
                lab.Visible = true;
            }
            // Returns the number of records that passed the filter, which can be less than the
            // stored total.
            h_row_count = get_hist_list(hx, ref hist_count, ref row_count, t_cjid, a_list);
            if ((h_row_count > 0) == false)
            {
                // With no records, or none matching, every count becomes 1, so the grid is sized
                // for one row and shows "---" in cell (0,0) instead of data.
                row_count = hist_count = h_row_count = err = 1;
            }

            if (init_flag == 0)
            {
                // 237 is the only index that gets the 13-column layout; any other value, including
                // 510, gets the 14-column one.
                if (hx == 237)
                {
                    class_dgv.setup_dgv_width(dgv, N_CLM_R14F9, clm_size_r14f9, h_row_count, class_dgv.DEFAULT_ROWS);
                    class_dgv.setup_datagridview(dgv, N_CLM_R14F9, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size_r14f9, header_r14f9, alig_r14f9, HBG_CL, DBG_CL_DEFAULT);
                }
                else
                {
                    class_dgv.setup_dgv_width(dgv, N_CLM_CHG, clm_size_chg, h_row_count, class_dgv.DEFAULT_ROWS);
                    class_dgv.setup_datagridview(dgv, N_CLM_CHG, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size_chg, header_chg, alig_chg, HBG_CL, DBG_CL_DEFAULT);
                }

                init_flag = 1;
            }
            // Height is recomputed on every call because the row count changes between calls, even
            // though the columns do not.
            class_dgv.setup_dgv_height(dgv, h_row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            dgv.Left = 0; dgv.Top = 0;
            if (lab != null)
            {
                // The label sits max_height plus an offset below the top, so it follows any grid
                // placed earlier, and this grid goes directly under the label. Without a label the
                // grid stays at (0,0).
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                lab.Left = class_control_constant.LAB_X_OFFSET;
                dgv.Left = 0;
                dgv.Top = lab.Top + lab.Height;
            }

            if (hx == 237)
            {
                if (err != 0) dgv[0, 0].Value = "---";
                else show_list_r14f9(dgv, h_row_count, a_list);
            }
            else
            {
                if (err != 0) dgv[0, 0].Value = "---";
                else show_list_chg(dgv, h_row_count, a_list);
            }
            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }

        /// <summary>
        /// Writes one grid row per matched record. v_count must be at least 1, which the caller
        /// guarantees by taking the "---" path when nothing matched.
        /// </summary>
        private void show_list_r14f9(DataGridView dgv, int v_count, class_cj_hist_attr attr_list)
        {
            dgv.RowCount = v_count;
            class_dgv.setup_dgv_align(dgv, v_count, alig_r14f9, N_CLM_R14F9);
            for (int i = 0; i < v_count; i++)
            {
                dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
                // The row number is 1-based: the first record shows "1".
                dgv[0, i].Value = (i + 1).ToString();
                dgv[0, i].Selected = false;
                dgv[CLM_R14F9_TIME, i].Value = attr_list.dt_list[i];
                dgv[CLM_R14F9_ID, i].Value = attr_list.h_id_list[i];
                // Columns whose stored strings are not displayed get the fixed text 参照; their
                // values stay in attr_list (for example h_carin_list) for the caller form.
                dgv[CLM_R14F9_CARIN, i].Value = "参照";
                dgv[CLM_R14F9_PRJOB, i].Value = "参照";
                dgv[CLM_R14F9_DCPLAN, i].Value = attr_list.h_dcp_list[i];
                dgv[CLM_R14F9_MTRLOUTST, i].Value = "参照";
                dgv[CLM_R14F9_MTRLOUTSPEC, i].Value = "参照";
                dgv[CLM_R14F9_PEVENT, i].Value = "参照";
                dgv[CLM_R14F9_PCSPEC, i].Value = "参照";
                dgv[CLM_R14F9_PCORDER, i].Value = attr_list.h_pom_list[i];
                dgv[CLM_R14F9_PRJOBSTA, i].Value = "参照";
                dgv[CLM_R14F9_STMETHOD, i].Value = attr_list.h_sm_list[i];
            }
            // Column 0 was cleared on each row, so only the first row's number cell ends up
            // selected.
            dgv[0, 0].Selected = true;
        }
        /// <summary>
        /// Copies the matching records into a_list in stored order and returns how many matched.
        /// The hist_count and row_count parameters hide the static fields of the same names; only
        /// hist_count is set here.
        /// </summary>
        private int get_hist_list(int hx, ref int hist_count, ref int row_count, String id, class_cj_hist_attr a_list)
        {

            int h_c = 0;
            int res;
            String[] s = new string[16];
            int mm0;
            // mm0 is the record field compared with the ID filter. For 510 it is field 2, because
            // the operation field sits before the ID; for 10 it is field 0; for any other index it
            // is field 1.
            if (hx == 10) mm0 = 0;
            else if (hx == 510) mm0 = 2;
            else mm0 = 1;

            hist_count = h_class.get_hist_count(hx);
            if (hist_count <= 0) return (0);
            // Arrays are sized to the total count before filtering, so every match fits, starting
            // at slot 0.
            a_list.setup(hist_count);
            // The history store stays locked while records are read; break exits the loop, so the
            // unlock below still runs.
            h_class.lock_hist("class_s14f9_show.get_hist_list");
            for (int c = 0; c < hist_count; c++)
            {
                res = h_class.get_hist_data(hx, c, 16, s);
                // A negative result stops reading, and the records already copied are kept.
                if (res < 0) break;
                // With an empty id every record is copied. Otherwise only a record whose field mm0
                // equals id is copied, into the next free slot h_c.
                if (id == "" || s[mm0] == id)
                {
                    int mm = 0;
                    a_list.dt_list[h_c] = s[mm++];
                    // For 510 the operation field follows the date, so every later field moves up
                    // one slot: the ID is read from s[2] instead of s[1].
                    if(hx == 510) a_list.ope_list[h_c] = s[mm++];
 
                    a_list.h_id_list[h_c] = s[mm++];
                    a_list.h_carin_list[h_c] = s[mm++];
                    a_list.h_prjob_list[h_c] = s[mm++];
                    a_list.h_dcp_list[h_c] = s[mm++];
                    a_list.h_mobs_list[h_c] = s[mm++];
                    a_list.h_mos_list[h_c] = s[mm++];
                    a_list.h_pevent_list[h_c] = s[mm++];
                    a_list.h_pcs_list[h_c] = s[mm++];
                    a_list.h_pom_list[h_c] = s[mm++];
                    a_list.h_psl_list[h_c] = s[mm++];
                    a_list.h_sm_list[h_c] = s[mm++];
                    h_c++;
                }
            }
            h_class.unlock_hist("class_s14f9_show.get_hist_list");
            return(h_c);
        }
        /// <summary>
        /// Joins the list's texts with ", ". For texts A and B it returns "A, B", and for a count
        /// of 0 it returns an empty string.
        /// </summary>
        private String get_str_from_text_list(ZalvaLin.DshTextList tlist)
        {
            String s = "";
            int count = tlist.count;
            if (count > 0)
            {
                for (int c = 0; c < count; c++)
                {
                    if (c > 0) s += ", ";
                    s += tlist.text_list[c];
                }
            }
            return (s);
        }
        /// <summary>
        /// Same as show_list_r14f9 but with the operation column. The local row_count advances in
        /// step with i, so row n always shows record n.
        /// </summary>
        private void show_list_chg(DataGridView dgv, int v_count, class_cj_hist_attr attr_list)
        {
            dgv.RowCount = v_count;
            class_dgv.setup_dgv_align(dgv, v_count, alig_chg, N_CLM_CHG);
            int row_count = 0;
            for (int i = 0; i < v_count; i++)
            {
                dgv.Rows[row_count].Height = class_dgv.ROW_HEIGHT;
                dgv[0, row_count].Value = (row_count + 1).ToString();
                dgv[0, row_count].Selected = false;
                dgv[CLM_CHG_TIME, row_count].Value = attr_list.dt_list[i];
                dgv[CLM_CHG_OPE, row_count].Value = attr_list.ope_list[i];
                dgv[CLM_CHG_ID, row_count].Value = attr_list.h_id_list[i];
                // For a "delete" operation only the number, time, operation and ID are written,
                // and the remaining cells are left unset.
                if (attr_list.ope_list[i] == "delete") { }
                else
                {
                    dgv[CLM_CHG_CARIN, row_count].Value = "参照";
                    dgv[CLM_CHG_PRJOB, row_count].Value = "参照";
                    dgv[CLM_CHG_DCPLAN, row_count].Value = attr_list.h_dcp_list[i];
                    dgv[CLM_CHG_MTRLOUTST, row_count].Value = "参照";
                    dgv[CLM_CHG_MTRLOUTSPEC, row_count].Value = "参照";
                    dgv[CLM_CHG_PEVENT, row_count].Value = "参照";
                    dgv[CLM_CHG_PCSPEC, row_count].Value = "参照";
                    dgv[CLM_CHG_PCORDER, row_count].Value = attr_list.h_pom_list[i];
                    dgv[CLM_CHG_PRJOBSTA, row_count].Value = "参照";
                    dgv[CLM_CHG_STMETHOD, row_count].Value = attr_list.h_sm_list[i];
                }
                row_count++;
            }
            dgv[0, 0].Selected = true;
        }
    }

}

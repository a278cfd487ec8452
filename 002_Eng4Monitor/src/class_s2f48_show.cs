/*
 * Reads stored history entries and renders one grid row per limit in a 12-column DataGridView.
 * Each entry holds a date-time and a nested list of variables with units, min and max limits, and
 * per-limit ID, upper and lower values; each variable's name is looked up through DshV. The short
 * overload records the form, index and grid, then calls the long overload. The long overload
 * parses all entries under the history lock while counting rows, builds the columns once per
 * instance, fills the cells in the same nesting order, and can place a caption label. An empty
 * history shows one "---" row, and a failed read returns -1 before the grid is touched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    // *****************************************************************************
    // 履歴::S2F48
    // *****************************************************************************

    class class_s2f48_show
    {
        /// <summary>
        /// Column count; it must match the twelve-element header, alignment and size arrays below.
        /// </summary>
        private const int N_CLM_S2F48 = 12;

        /// <summary>
        /// These three fields are set only by the short overload; the long overload works from its
        /// parameters.
        /// </summary>
        Form f_caller = null;

        int hist_index = 0;
        DataGridView dgv = null;
        int init_flag = 0;
        int hist_count = 0;

        class_hist h_class = new class_hist();
        String[] header_S2F48 = { "番号", "日付時刻", "順位", "VID", "VNAME", "UNITS", "LIMITMIN", "LIMITMMAX", "順位", "LIMITID", "UPPERDB", "LOWERDB" };
        DataGridViewContentAlignment[] alig_S2F48 = { DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, 
                DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, 
                DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, 
                DataGridViewContentAlignment.MiddleCenter};
        /// <summary>
        /// Per-column size values for class_dgv, in the same order as header_S2F48.
        /// </summary>
        int[] clm_size_S2F48 = { 5, 18, 6, 8, 16, 8, 10, 10, 6, 8, 8, 8 };

        Color DBG_CL_DEFAULT;
        Color HBG_CL;

        /// <summary>
        /// Parallel arrays rebuilt on each call: the date-time and parsed variable list of entry h.
        /// </summary>
        string[] dt_list;
        s2f48_ack_info[] ack_list;

        // ===============================================================================
        // function name    :    show_s2f48_hist
        // description      :    S2F48の表示
        // return value     : 0以下－－エラー、0－－ＯＫ
        // parameter        : form：親メニュー、ＤＧＶ、履歴インデックス
        // ===============================================================================
        public Int32 show_s2f48_hist(Form form, DataGridView dgv, Int32 hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;
            Int32 flag = 0, row_count = 0;
            // Passes a null label, so no caption is placed. The two locals start at 0 as the size
            // accumulators and are discarded afterward.
            Int32 ret = show_s2f48_hist(form, dgv, null, hx, "", ref row_count, ref flag);
            return ret;
        }
        public Int32 show_s2f48_hist(Form form, DataGridView dgv, Label lab, Int32 hx, String lab_text, ref Int32 max_width, ref Int32 max_height)
        {
            Int32 i, l, m, n, p, s, t, u;
            Int32 ret = 0, error_flag = 0;
            String[] para;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            // The header color comes from the fixed title index 418, not from hx.
            HBG_CL = class_dgv.get_title_color(418, 0);

            // Grid rows are counted from 0 during parsing, and row_count becomes 1 only for an
            // empty history.
            Int32 row_count = 0;
            hist_count = h_class.get_hist_count(hx);
            if (hist_count <= 0)
            {
                row_count = 1;
                hist_count = 1;
                error_flag = 1;
            }
            if (error_flag == 0)
            {
                DshV vinfo = new DshV();
                // Each entry is read into a 256-slot array, and 256 is the size passed to
                // get_hist_data.
                para = new String[256];
                dt_list = new String[hist_count];
                ack_list = new s2f48_ack_info[hist_count];
                h_class.lock_hist("class_s2f48_show.show_s2f48_hist");

                for (int h = 0; h < hist_count; h++)
                {
                    i = 0;
                    ret = h_class.get_hist_data(hx, h, 256, para);
                    if (ret < 0)
                    {
                        break;
                    }
                    ack_list[h] = new s2f48_ack_info();
                    // Flat layout per entry: date-time, variable count, then for each variable its
                    // VID and a value s. When s is above 0, units, min, max, a limit count and one
                    // (ID, upper, lower) triple per limit follow.
                    dt_list[h] = para[i++];
                    m = Convert.ToInt32(para[i++]);
                    ack_list[h].v_count = m;
                    if (m > 0)
                    {
                        ack_list[h].v_list = new s2f48_limit[m];
                        for (n = 0; n < m; n++)
                        {
                            ack_list[h].v_list[n] = new s2f48_limit();
                            // The VID text is converted to UInt32 for the name lookup; text that
                            // is not an unsigned number makes Convert.ToUInt32 throw.
                            UInt32 vesv = Convert.ToUInt32(para[i]);
                            ack_list[h].v_list[n].vid = para[i++];
                            vinfo.set_id(vesv);
                            ack_list[h].v_list[n].vname = vinfo.name;
                            vinfo.Dispose();
                            s = Convert.ToInt32(para[i++]);
                            // When s is 0, the variable's units, limits and limit arrays are left
                            // unset, and it takes one row with only the VID and name filled.
                            if (s > 0)
                            {
                                ack_list[h].v_list[n].units = para[i++];
                                ack_list[h].v_list[n].limitmin = para[i++];
                                ack_list[h].v_list[n].limitmax = para[i++];
                                t = Convert.ToInt32(para[i++]);
                                ack_list[h].v_list[n].lmt_limitid_count = t;
                                if (t > 0)
                                {
                                    ack_list[h].v_list[n].limitid = new String[t];
                                    ack_list[h].v_list[n].upperdb = new String[t];
                                    ack_list[h].v_list[n].lowerdb = new String[t];
                                    for (u = 0; u < t; u++)
                                    {
                                        ack_list[h].v_list[n].limitid[u] = para[i++];
                                        ack_list[h].v_list[n].upperdb[u] = para[i++];
                                        ack_list[h].v_list[n].lowerdb[u] = para[i++];
                                        // Row count example: a variable with 3 limits adds 3 rows;
                                        // a variable with s = 0 or no limits adds 1 row; an entry
                                        // with no variables adds 1 row.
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
                        }
                    }
                    else
                    {
                        row_count++;
                    }
                }
                h_class.unlock_hist("class_s2f48_show.show_s2f48_hist");
            }
            if (ret < 0)
            {
                return -1;
            }
            else
            {
                // Column set-up runs only once; later calls reuse these columns and only resize
                // rows.
                if (init_flag == 0)
                {
                    class_dgv.setup_dgv_width(dgv, N_CLM_S2F48, clm_size_S2F48, row_count, class_dgv.DEFAULT_ROWS);
                    dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    class_dgv.setup_datagridview(dgv, N_CLM_S2F48, class_dgv.DEFAULT_ROWS, 8,
                        class_dgv.ROW_HEIGHT, false, clm_size_S2F48, header_S2F48, alig_S2F48, HBG_CL, DBG_CL_DEFAULT);
                    init_flag = 1;
                }
                class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
                dgv.RowCount = row_count;
                class_dgv.setup_dgv_align(dgv, row_count, alig_S2F48, N_CLM_S2F48);
                dgv.Left = 0;
                dgv.Top = 0;
                // With a label, the label goes below the height built up so far and the grid goes
                // right under it; otherwise the grid stays at the top.
                if (lab != null)
                {
                    lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                    lab.Left = class_control_constant.LAB_X_OFFSET;
                    dgv.Top = lab.Top + lab.Height;
                }

                if (error_flag == 0)
                {
                    // p is the grid row cursor. It advances only at the innermost level reached,
                    // so the entry and variable columns are written only on the first row of their
                    // group.
                    p = 0;
                    for (l = 0; l < hist_count; l++)
                    {
                        dgv.Rows[p].Height = class_dgv.ROW_HEIGHT;
                        dgv[0, p].Value = (l + 1).ToString();
                        dgv[1, p].Value = dt_list[l];
                        m = ack_list[l].v_count;
                        if (m > 0)
                        {
                            // Example: entry 1 with one variable holding 2 limits uses rows 0 and
                            // 1. The number, date-time and variable columns appear on row 0, and
                            // the limits appear on rows 0 and 1.
                            for (n = 0; n < m; n++)
                            {
                                dgv.Rows[p].Height = class_dgv.ROW_HEIGHT;
                                dgv[2, p].Value = n.ToString();
                                dgv[3, p].Value = ack_list[l].v_list[n].vid;
                                dgv[4, p].Value = ack_list[l].v_list[n].vname;
                                dgv[5, p].Value = ack_list[l].v_list[n].units;
                                dgv[6, p].Value = ack_list[l].v_list[n].limitmin;
                                dgv[7, p].Value = ack_list[l].v_list[n].limitmax;
                                t = ack_list[l].v_list[n].lmt_limitid_count;
                                if (t > 0)
                                {
                                    for (u = 0; u < t; u++)
                                    {
                                        dgv.Rows[p].Height = class_dgv.ROW_HEIGHT;
                                        dgv[8, p].Value = u.ToString();
                                        dgv[9, p].Value = ack_list[l].v_list[n].limitid[u];
                                        dgv[10, p].Value = ack_list[l].v_list[n].upperdb[u];
                                        dgv[11, p].Value = ack_list[l].v_list[n].lowerdb[u];
                                        p++;
                                    }
                                }
                                else
                                {
                                    p++;
                                }
                            }
                        }
                        else
                        {
                            p++;
                        }
                    }
                }
                else
                {
                    dgv[0, 0].Value = "---";
                }
                // 最初のセルをセレクト表示にする
                dgv[0, 0].Selected = true;
                // max_width and max_height are updated by reference for the caller's next layout
                // step.
                class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv,
                    class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
                dgv.Visible = true;
                if (lab != null)
                {
                    // A fixed suffix is appended to lab_text for the caption.
                    lab.Text = lab_text + "応答受信履歴";
                    lab.Visible = true;
                }
                // Returns hist_count, which is 1 for an empty history.
                return hist_count;
            }
        }
    }
}

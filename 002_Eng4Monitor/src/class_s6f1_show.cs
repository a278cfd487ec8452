/*
 * Reads S6F1 history records and shows them in a grid, one row per name/value pair. get_hist_list
 * holds the history lock while it walks each flat record with a cursor: five fixed fields come
 * first, then for each group a value count followed by name/value pairs. It fills parallel
 * per-record arrays and nested group lists. It also sets hist_count and row_count, which show_list
 * then uses to size and fill the grid. Both methods must count rows the same way: one per pair,
 * one per empty group, and one per record with no groups.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;

// hist表示専用のクラス
// S6F1(104) : [日付時刻, TRID, SMPLN, STIME, グループ数, (SV数, (SVNAME, 値)*)*]

namespace PrinoRix
{
    class class_s6f1_show : class_s2f13_show
    {
        /// <summary>
        /// Column 0 holds the record number. The group ordinal and the item ordinal each get their
        /// own column.
        /// </summary>
        private const int CLM_TIME = 1;
        private const int CLM_TRID = 2;
        private const int CLM_SMPLN = 3;
        private const int CLM_STIME = 4;
        private const int CLM_GROUP = 5;
        private const int CLM_ORDER = 6;
        private const int CLM_NAME = 7;
        private const int CLM_VALUE = 8;

        /// <summary>
        /// These are parallel arrays indexed by record, filled by get_hist_list.
        /// </summary>
        public string[] trid_list;
        public string[] smpln_list;
        public string[] stime_list;
        /// <summary>
        /// Each record's groups, and each group's name/value pairs.
        /// </summary>
        class_vg_list[] g_list;

        public class_s6f1_show()
        {
            // Nine columns, matching the lengths of header, alig and clm_size set below.
            N_CLM = 9;
            header = new string[] { "番号", "日付時刻", "TRID", "SMPLN", "STIME", "順位", "順位", "SVNAME", "VALUE" };
            alig = new DataGridViewContentAlignment[] {
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleLeft,
                        DataGridViewContentAlignment.MiddleRight,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleLeft,
                        DataGridViewContentAlignment.MiddleRight };
            clm_size = new int[] { 5, 18, 10, 6, 18, 5, 5, 16, 16 };
            width_by_row = true;
        }

        // 表示の枠は class_s2f13_show と同じ
        public void show_s6f1_hist(Form f, DataGridView dgv, int hx)
        {
            show_s2f13_hist(f, dgv, hx);
        }

        protected override void show_list(int row_count)
        {
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            // j is the grid row. A record with groups of 2 and 0 values takes rows j, j+1 and j+2,
            // with the group ordinal written on rows j and j+2.
            int j = 0;
            for (int i = 0; i < hist_count; i++)
            {
                // The record-level fields go only on the first row of the record.
                dgv.Rows[j].Height = class_dgv.ROW_HEIGHT;
                dgv[0, j].Value = (i + 1).ToString();
                dgv[0, j].Selected = false;
                dgv[CLM_TIME, j].Value = dt_list[i];
                dgv[CLM_TRID, j].Value = trid_list[i];
                dgv[CLM_SMPLN, j].Value = smpln_list[i];
                dgv[CLM_STIME, j].Value = stime_list[i];

                if (g_list[i].count > 0)
                {
                    for (int g = 0; g < g_list[i].count; g++)
                    {
                        // The group ordinal goes only on the first row of its group.
                        dgv[CLM_GROUP, j].Value = g.ToString();
                        class_v_list sv = g_list[i].list[g];
                        if (sv.count > 0)
                        {
                            for (int k = 0; k < sv.count; k++)
                            {
                                dgv[CLM_ORDER, j].Value = k.ToString();
                                dgv[CLM_NAME, j].Value = sv.list[k].name;
                                dgv[CLM_VALUE, j++].Value = sv.list[k].val;
                            }
                        }
                        else
                        {
                            // An empty group still uses one row, matching the row_count++ in
                            // get_hist_list.
                            j++;
                        }
                    }
                }
                else
                {
                    // A record with no groups uses one row.
                    j++;
                }
            }
            // This assumes the grid has at least one row.
            dgv[0, 0].Selected = true;
        }

        protected override int get_hist_list()
        {
            row_count = 0;

            // hist_count is set here and read by show_list. On zero or a negative count, the
            // method returns before the arrays are replaced.
            hist_count = h_class.get_hist_count(hist_index);
            if (hist_count <= 0) return 0;

            dt_list = new string[hist_count];
            trid_list = new string[hist_count];
            smpln_list = new string[hist_count];
            stime_list = new string[hist_count];
            g_list = new class_vg_list[hist_count];

            // The buffer's 4096 slots cap how many fields one record can yield; the value-count
            // clamp below depends on this length.
            string[] temp_value = new string[4096];

            int n = 0;
            h_class.lock_hist("class_s6f1_show.get_hist_list");
            for (int i = 0; i < hist_count; i++)
            {
                int err = h_class.get_hist_data(hist_index, i, 4096, temp_value);
                if (err < 0)
                {
                    break;
                }

                // d is a cursor into the flat record and advances past each field as it is read.
                int d = 0;
                dt_list[i] = temp_value[d++];
                trid_list[i] = temp_value[d++];
                smpln_list[i] = temp_value[d++];
                stime_list[i] = temp_value[d++];

                int g_count = Convert.ToInt32(temp_value[d++]);
                g_list[i] = new class_vg_list();
                g_list[i].count = g_count;
                g_list[i].list = new class_v_list[g_count];
                // A record with no groups still needs one row.
                if (g_count <= 0)
                {
                    row_count++;
                }
                for (int g = 0; g < g_count; g++)
                {
                    // 読み出しバッファに収まる分だけ
                    int v_count = (d < temp_value.Length) ? Math.Min(Convert.ToInt32(temp_value[d++]), (temp_value.Length - d) / 2) : 0;
                    // The count is read first, then d has moved on. For example, with d = 10 a
                    // recorded count of 3000 becomes min(3000, (4096 - 11) / 2) = 2042. Once d
                    // reaches the end of the buffer, every later group gets 0 values.
                    g_list[i].list[g] = new class_v_list();
                    g_list[i].list[g].count = v_count;
                    g_list[i].list[g].list = new class_v[v_count];
                    if (v_count <= 0)
                    {
                        row_count++;
                    }
                    for (int k = 0; k < v_count; k++)
                    {
                        g_list[i].list[g].list[k] = new class_v();
                        g_list[i].list[g].list[k].name = temp_value[d++];
                        g_list[i].list[g].list[k].val = temp_value[d++];
                        // Each name/value pair adds one grid row.
                        row_count++;
                    }
                }
                n++;
            }
            h_class.unlock_hist("class_s6f1_show.get_hist_list");

            return n;
        }
    }
}

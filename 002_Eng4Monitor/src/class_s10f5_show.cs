/*
 * Reads S10F5 history records and lays them out in a grid, one row per text entry. get_hist_list
 * holds the history lock while it copies each record's date-time, TID and text list into parallel
 * arrays indexed by record. It also totals the rows the grid needs. show_list then walks those
 * arrays and uses the same row count, so the two methods must agree on how rows are counted.
 * show_s10f5_hist hands off to the inherited show_s2f13_hist, and these overrides replace the
 * inherited reading and row-filling steps.
 */
using System;
using System.Windows.Forms;

// hist表示専用のクラス
// S10F5(236) : [日付時刻, TID, TEXT数, TEXT*]

namespace PrinoRix
{
    class class_s10f5_show : class_s2f13_show
    {
        /// <summary>
        /// TID of each record, at the same index as dt_list.
        /// </summary>
        public string[] h_id_list;
        /// <summary>
        /// Quoted text entries of each record, at the same index as dt_list.
        /// </summary>
        class_str_list[] text_list;

        /// <summary>
        /// Grid column indexes; column 0 holds the one-based record number.
        /// </summary>
        private const int CLM_TIME = 1;
        private const int CLM_TID = 2;
        private const int CLM_ORDER = 3;
        private const int CLM_TEXT = 4;

        public class_s10f5_show()
        {
            // The header, alignment and width arrays must have one entry per column, in the same
            // column order.
            header = new string[] { "番号", "日付時刻", "TID", "順位", "TEXT" };
            alig = new DataGridViewContentAlignment[]
            {
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleCenter,
                        DataGridViewContentAlignment.MiddleLeft
            };
            clm_size = new int[] { 5, 18, 4, 6, 80 };
            width_by_row = true;
        }

        //-----------------------------------------------------------
        // 表示の枠は class_s2f13_show と同じ
        public void show_s10f5_hist(Form f, DataGridView dgv, int hx)
        {
            show_s2f13_hist(f, dgv, hx);
        }
        //-----------------------------------------------------------
        protected override int get_hist_list()
        {
            // s10f5_proc の記録する項目数は256まで
            string[] h_buf = new string[256];
            // The row count starts again on every read, so a reload never adds to the previous
            // total.
            row_count = 0;
            int count = h_class.get_hist_count(hist_index);

            // With no records, the method returns before replacing the arrays, so the arrays from
            // the previous read stay as they were.
            if (count <= 0)
                return 0;

            dt_list = new string[count];
            h_id_list = new string[count];
            text_list = new class_str_list[count];

            int n = 0;
            h_class.lock_hist("class_s10f5_show.get_hist_list");
            for (int i = 0; i < count; i++)
            {
                int ret = h_class.get_hist_data(hist_index, i, 256, h_buf);
                // A failed read stops the loop. Only the first n entries are filled, and the break
                // still reaches the unlock below.
                if (ret < 0)
                {
                    break;
                }
                dt_list[i] = h_buf[0];
                h_id_list[i] = h_buf[1];
                // s10f5_proc は TEXT を256項目に収まる分だけ記録する
                int t_count = Math.Min(Convert.ToInt32(h_buf[2]), h_buf.Length - 3);
                // t_count is capped by the buffer: a recorded count of 300 gives min(300, 256 - 3)
                // = 253 entries.
                text_list[i] = new class_str_list();
                text_list[i].count = t_count;
                text_list[i].list = new string[t_count];
                for (int k = 0; k < t_count; k++)
                {
                    text_list[i].list[k] = "\"" + h_buf[3 + k] + "\"";
                }
                // A record with no text still takes one grid row for its number, time and TID.
                if (t_count > 0)
                    row_count += t_count;
                else
                    row_count++;
                n++;
            }
            h_class.unlock_hist("class_s10f5_show.get_hist_list");

            return n;
        }
        //-----------------------------------------------------------
        protected override void show_list(int row_count)
        {
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            // i counts records and j counts grid rows. A record with three texts fills rows j to
            // j+2, and an empty record fills one row.
            int j = 0;
            for (int i = 0; i < hist_count; i++)
            {
                // Only the first row of each record gets the number, time and TID; its later rows
                // show only the order and the text.
                dgv.Rows[j].Height = class_dgv.ROW_HEIGHT;
                dgv[0, j].Value = (i + 1).ToString();
                dgv[0, j].Selected = false;
                dgv[CLM_TIME, j].Value = dt_list[i];
                dgv[CLM_TID, j].Value = h_id_list[i];
                if (text_list[i].count > 0)
                {
                    for (int k = 0; k < text_list[i].count; k++)
                    {
                        dgv[CLM_ORDER, j].Value = k.ToString();
                        dgv[CLM_TEXT, j++].Value = text_list[i].list[k];
                    }
                }
                else
                {
                    // An empty record still moves on by one row, keeping the count equal to the
                    // one from get_hist_list.
                    j++;
                }
            }
            // This assumes at least one row exists.
            dgv[0, 0].Selected = true;
        }

    }
}

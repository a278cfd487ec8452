/*
 * Shows the change records stored in history index 503 in a DataGridView, optionally only those
 * for one RPID, with one grid row per linked VNAME/VID pair. show_rp_chg_hist runs the steps in a
 * fixed order. get_hist_list parses the records into parallel arrays and counts rows, set_color
 * reads the header color, and setup_dgv sizes the grid from that row count. show_chg_list then
 * writes the cells before the form is resized to fit the grid. The arrays, hist_count and
 * row_count are shared fields that get_hist_list fills and the later steps read.
 */
using System;
using ZalvaLin;
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
    class class_rp_chg_show
    {
        // 表示クラスの共通部分＝先頭から3は時刻、主キー、履歴ID
        private const int N_CLM_CHG = 7;

        private const int CLM_TIME_CHG = 1;
        private const int CLM_NAME_CHG = 2;
        private const int CLM_ID_CHG = 3;
        private const int CLM_ORDER_CHG = 4;
        private const int CLM_VNAME_CHG = 5;
        private const int CLM_VID_CHG = 6;

        Form f_caller = null;

        /// <summary>
        /// Set to 1 after the first setup, so the column layout is built once per instance while
        /// the height is redone on every call.
        /// </summary>
        public int init_flag = 0;
        int hist_index = 0;

        DataGridView dgv = null;

        class_hist h_class = new class_hist();
        DshReport rp_class = new DshReport();

        int chg_count = 0;

        /// <summary>
        /// Number of grid rows: one per link pair, or one for a record with no links. It is 1 when
        /// nothing matched, so "---" has a row.
        /// </summary>
        int row_count = 0;

        // 引き継がれるid
        public string specified_id = "";

        private Color DBG_CL_DEFAULT;
        private Color HBG_CL;


        private int max_height = 0;
        private int max_width = 0;

        /// <summary>
        /// header_chg, alig_chg and clm_size_chg each hold seven entries, one per column, matching
        /// N_CLM_CHG. Column 0 is the 1-based record number.
        /// </summary>
        private string[] header_chg = { "番号", "日付時刻", "名前", "RPID", "順位", "LINK_VNAME", "LINK_VID" };
        private DataGridViewContentAlignment[] alig_chg = { DataGridViewContentAlignment.MiddleCenter, 
                        DataGridViewContentAlignment.MiddleCenter, 
                        DataGridViewContentAlignment.MiddleLeft,
                        DataGridViewContentAlignment.MiddleRight,
                        DataGridViewContentAlignment.MiddleCenter, 
                        DataGridViewContentAlignment.MiddleLeft,
                        DataGridViewContentAlignment.MiddleRight };
        private int[] clm_size_chg = { 5, 18, 20, 6, 6, 16, 8 };

        private class_vlink_list[] link_list;

        private string[] dt_list;
        private string[] rpid_list;
        private string[] rpname_list;
        private int[] count_list;

        int hist_count = 0;

        public int show_rp_chg_hist(Form form, DataGridView dgv, int hx, string id)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;
            specified_id = id;
            // get_hist_list must run before set_color because it sets hist_index to 503, so the
            // header color comes from index 503 whatever hx was passed.
            get_hist_list(specified_id);
            set_color();

            setup_dgv();

            show_chg_list();

            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

            return chg_count;
        }

        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        private void setup_dgv()
        {
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM_CHG, clm_size_chg, row_count, class_dgv.DEFAULT_ROWS);

                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // DataGridViewの設定
                class_dgv.setup_datagridview(dgv, N_CLM_CHG, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size_chg,
                    header_chg, alig_chg, HBG_CL, DBG_CL_DEFAULT);

                // chgの列数変化
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
        }

        private int get_hist_list(string id)
        {
            // The index passed by the caller is replaced here, so records are always read from
            // history 503.
            hist_index = 503;
            hist_count = h_class.get_hist_count(hist_index);
            if (hist_count <= 0) {
                hist_count = 0;
                row_count = 1;
                return 0;
            }

            // 256データ項目数固定
            string[] temp_value = new string[256];

            row_count = 0;
            int j = 0;

            dt_list = new string[hist_count];
            rpid_list = new string[hist_count];
            rpname_list = new string[hist_count];
            count_list = new int[hist_count];
            link_list = new class_vlink_list[hist_count];

            for (int i = 0; i < hist_count; i++)
            {
                int k = 0;

                // A negative err ends reading early; records already matched stay in the arrays,
                // and hist_count becomes the matched count.
                int err = h_class.get_hist_data(hist_index, i, 256, temp_value);
                if (err < 0)
                {
                    break;
                }
                // Record layout is [0] time, [1] name, [2] RPID, [3] link count, then that many
                // VNAME and VID pairs from [4]. An empty id keeps every record; otherwise only
                // records whose RPID equals id are kept.
                if (id == "" || temp_value[2] == id)
                {
                    dt_list[j] = temp_value[k++];
                    rpname_list[j] = temp_value[k++];
                    rpid_list[j] = temp_value[k++];
                    int ss = Convert.ToInt32(temp_value[k++]);
                    count_list[j] = ss;
                    // Example: link counts of 3 and 0 give row_count 4, with the first record on
                    // rows 0 to 2 and the second on row 3. A count that is not numeric makes
                    // Convert.ToInt32 throw.
                    if (ss > 0)
                    {
                        link_list[j] = new class_vlink_list();
                        link_list[j].list = new class_vlink[ss];
                        for (int h = 0; h < ss; h++)
                        {
                            link_list[j].list[h] = new class_vlink();
                            link_list[j].list[h].vname = temp_value[k++];
                            link_list[j].list[h].vid = temp_value[k++];
                            row_count++;
                        }
                    }
                    else
                    {
                        row_count++;
                    }
                    j++;
                }
            }
            hist_count = j;
            if (j == 0) row_count = 1;
            return j;
        }

        private void show_chg_list()
        {
            // RowCount is set before any cell is written; with no match row_count is 1, so row 0
            // exists for "---".
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig_chg, N_CLM_CHG);
            if (hist_count == 0)
            {
                dgv[0, 0].Value = "---";
                return;
            }

            int j = 0;
            for (int i = 0; i < hist_count; i++)
            {
                // Number, time, name and RPID go only on the first row of a record; later link
                // rows of the same record leave those columns empty and show the 0-based link
                // order.
                dgv[0, j].Value = (i + 1).ToString();
                dgv[CLM_TIME_CHG, j].Value = dt_list[i];
                dgv[CLM_NAME_CHG, j].Value = rpname_list[i];
                dgv[CLM_ID_CHG, j].Value = rpid_list[i];
                if (count_list[i] > 0)
                {
                    for (int k = 0; k < count_list[i]; k++)
                    {
                        dgv[CLM_ORDER_CHG, j].Value = k.ToString();
                        dgv[CLM_VNAME_CHG, j].Value = link_list[i].list[k].vname;
                        // j advances once per link row, so the next record starts directly below
                        // the last link.
                        dgv[CLM_VID_CHG, j++].Value = link_list[i].list[k].vid;
                    }
                }
                else
                {
                    j++;
                }
            }
            dgv[0, 0].Selected = true;

        }
    }

    /// <summary>
    /// Holds the links of one history record. It stays null for records whose link count is 0, and
    /// show_chg_list does not read it for those.
    /// </summary>
    public class class_vlink_list
    {
        public class_vlink[] list;
    }

    /// <summary>
    /// One link pair as read from a record, VNAME first and then VID.
    /// </summary>
    public class class_vlink
    {
        public string vid;
        public string vname;
    }
}

/*
 * Shows the S2F33 history in a DataGridView, with one row for each VID of each report in every
 * stored message. show_s2f33_hist stores the form, grid and colours. It has get_hist_list parse
 * each record under the history lock into dt_list and rp_list while totalling rows, and then
 * show_s2f33_dgv reloads the lists, sets up the grid once, writes the rows through show_list and
 * resizes the form. Parsing and display share the same nesting of message, then report, then VID.
 * Both give a report or a message with nothing below it exactly one row, so row_count matches the
 * rows show_list writes.
 */
using System;

namespace PrinoRix {
internal class class_s2f33_show {
    private const int MAX_VID = 1000;

    /// <summary>
    /// Seven columns; header, alig and clm_size each hold one entry per column, in this order.
    /// </summary>
    private const int N_CLM = 7;
    private const int CLM_TIME = 1;
    private const int CLM_RPID = 2;
    private const int CLM_RPNAME = 3;
    private const int CLM_ORDER = 4;
    private const int CLM_VID = 5;
    private const int CLM_VNAME = 6;

    public formMain fm = null;
    public System.Windows.Forms.Form f_caller = null;

    private int hist_index = 0;
    /// <summary>
    /// Set to 1 after the first full grid setup, so later calls only resize and refill.
    /// </summary>
    private int init_flag = 0;
    private int hist_count = 0;
    private System.Windows.Forms.DataGridView dgv = null;

    /// <summary>
    /// Grid rows needed, summed by get_hist_list over all messages and reports.
    /// </summary>
    private int row_count = 0;
    /// <summary>
    /// Passed by ref to adjust_form_size_by_dgv, so any size it writes back persists between calls.
    /// </summary>
    private int max_height = 0;
    private int max_width = 0;

    private class_hist h_class = new class_hist();
    /// <summary>
    /// One entry per stored message, holding its reports, each with VID numbers and names; dt_list
    /// holds the matching times.
    /// </summary>
    private class_rp_list[] rp_list;
    public string[] dt_list;

    //                                      ヘッダ
    private string[] header = { "番号", "日付時刻", "RPID", "RPNAME", "順位", "VID", "VNAME" };
    //                                         カラム
    private System.Windows.Forms.DataGridViewContentAlignment[] alig = {
		System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
		System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
		System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
		System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
		System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
		System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
		System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft
	};
    //                                              カラムサイズ
    private int[] clm_size = { 5, 18, 8, 24, 8, 8, 24 };

    System.Drawing.Color HBG_CL;
    //                                                           WHITE
    System.Drawing.Color DBG_CL_DEFAULT;


    /// <summary>
    /// Returns hist_count as show_s2f33_dgv leaves it: the stored entry count, or 1 when there was
    /// none.
    /// </summary>
    public int show_s2f33_hist(System.Windows.Forms.Form form,
                           System.Windows.Forms.DataGridView dgv,
                           int hx) {
        f_caller = form;
        hist_index = hx;
        this.dgv = dgv;
        // Colours are set here directly, before the grid setup reads them.
        DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);   // WHITE
        HBG_CL = class_dgv.get_title_color(hx, 0);   // 色

        hist_count = get_hist_list();  // ヒストリ(個)

        show_s2f33_dgv();

        return hist_count;
    }

    /// <summary>
    /// Fills rp_list and dt_list and returns the stored entry count, or 0 when the slot is empty.
    /// </summary>
    private int get_hist_list() {
        // ヒストリ情報を dt_list 他に格納する。
        // ヒストリが存在しない場合は、0 を返す。
        int rc = 0;
        row_count = 0;
        hist_count = h_class.get_hist_count(hist_index);
        // ヒストリがあれば、リストを作る。
        if (hist_count > 0) {
            rp_list = new class_rp_list[hist_count];
            dt_list = new string[hist_count];
            // Record layout: t[0] time, t[1] report count, then for each report its rpid, rpname,
            // VID count n and n VID/name pairs; k is a single cursor, so each report starts right
            // after the previous report's last pair.
            string[] t = new string[256];

            h_class.lock_hist("class_s2f33_show.get_hist_list");
            for (int i = 0; i < hist_count; i++) {
                rc = h_class.get_hist_data(hist_index, 0, 256, t);
                if (rc < 0) { break; }

                rp_list[i] = new class_rp_list();

                dt_list[i] = t[0];
                int rp_count, nn, j, k, m, n_vid;
                rp_count
                    = rp_list[i].count
                    = Convert.ToInt32(t[1]);
                int count
                    = n_vid = rp_count;
                if (count > 0) {
                    rp_list[i].list = new class_rp[count];
                    // Example: one report with 2 VIDs reads t[2] as rpid, t[3] as name, t[4] as 2
                    // and VID/name pairs from t[5] to t[8], and adds 2 to row_count.
                    k = 2;
                    for (j = 0; j < count; j++) {
                        rp_list[i].list[j] = new class_rp();

                        // IDs are parsed as Int32 and then cast to uint.
                        rp_list[i].list[j].rpid = (uint)Convert.ToInt32(t[k++]);
                        rp_list[i].list[j].rpname = t[k++];
                        rp_list[i].list[j].count
                            = n_vid
                            = Convert.ToInt32(t[k++]);
                        nn = n_vid;
                        if (nn > 0) {
                            rp_list[i].list[j].vid_list = new uint[nn];
                            rp_list[i].list[j].vname_list = new string[nn];
                            for (m = 0; m < nn; m++) {
                                rp_list[i].list[j].vid_list[m]
                                    = (uint)Convert.ToInt32(t[k++]);
                                rp_list[i].list[j].vname_list[m] = t[k++];
                            }

                            // A report needs one row per VID.
                            row_count += nn;

                        } else {
                            // A report without VIDs still takes one row, showing only rpid and
                            // name.
                            row_count++;
                        }
                    }

                } else {
                    // A message without reports takes one row, showing only its number and time.
                    row_count++;
                }
            }

            h_class.unlock_hist("class_s2f33_show.get_hist_list");

            return hist_count;
        }
        return 0;
    }
    /// <summary>
    /// Makes the same two assignments that show_s2f33_hist makes, taking the slot from hist_index.
    /// </summary>
    private void set_color() {
        // 色
        HBG_CL = class_dgv.get_title_color(hist_index, 0);
        DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);   // WHITE
    }
    private void show_s2f33_dgv() {
        int nn = 0;

        dgv.Top = 0;
        //                                       ヒストリがあれば、リストを作る。
        get_hist_list();
        // With no history, both counts become 1 so the grid gets a single row showing "---".
        if (hist_count <= 0) {                   // ヒストリが存在しない場合も
            hist_count                           // hist_count を１にしておく。
                = row_count
                = 1;
            nn = -1;
        }

        if (init_flag == 0) {
            class_dgv.setup_dgv_width(
                dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS
            );
            class_dgv.setup_datagridview(
              dgv,
              N_CLM,
              class_dgv.DEFAULT_ROWS,
              8,                            // 文字色
              class_dgv.ROW_HEIGHT,         // 行の高さ
              false,                        // 行間隔調整不可
              clm_size,                     // カラム幅設定
              header,                       // ヘッダ内容
              alig,                         // 横位置
              //------------------------------------------◢ 背景色設定
              HBG_CL,                       // ヘッダの背景色
              DBG_CL_DEFAULT
            );
            // Later calls skip the width and style setup above.
            init_flag = 1;
        }
        //                                       リストの行数でdgvの高さを変える。
        class_dgv.setup_dgv_height(dgv,               // DGV
                                 row_count,        // リストの行数
                                 class_dgv.DEFAULT_ROWS,  // 最大行数
                                 class_dgv.ROW_HEIGHT    // 行の高さ
        );
        //                                       Dgv の値を設定（各行のデータ設定）
        if (nn < 0)
            dgv[0, 0].Value = "---";
        else
            show_list(row_count);

        // The form is resized after the grid is filled, using the form stored by show_s2f33_hist.
        class_dgv.adjust_form_size_by_dgv(f_caller,           // フォーム
            ref max_width,  // 最大幅（ポインタ渡し）
            ref max_height, // 最大高さ（ポインタ渡し）
            dgv,            // dgv
            class_dgv.DEFAULT_ROWS,   // 最大行数
            class_control_constant.FORM_H_MENU_OFFSET  // ヘッダ分高さ
        );
    }
    private void show_list(int row_count) {
        // Row count must be set before any cell indexing below.
        dgv.RowCount = row_count;
        class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

        int j = 0;
        // i walks messages and j walks grid rows; columns 2–3 are written on a report's first row
        // only, and the VID order m restarts at 0 for each report.
        for (int i = 0; i < hist_count; i++) {
            dgv.Rows[j].Height = class_dgv.ROW_HEIGHT;
            dgv[0, j].Value = (i + 1).ToString();
            dgv[0, j].Selected = false;
            dgv[1, j].Value = dt_list[i];
            if (rp_list[i].count > 0) {
                // 複数行あります。
                for (int k = 0; k < rp_list[i].count; k++) {
                    dgv[2, j].Value = rp_list[i].list[k].rpid.ToString();
                    dgv[3, j].Value = rp_list[i].list[k].rpname;
                    if (rp_list[i].list[k].count > 0) {
                        for (int m = 0; m < rp_list[i].list[k].count; m++) {
                            dgv[4, j].Value = m.ToString();
                            dgv[5, j].Value
                                = rp_list[i].list[k].vid_list[m].ToString();
                            dgv[6, j].Value
                                = rp_list[i].list[k].vname_list[m];
                            j++;
                        }
                    } else {
                        j++;
                    }
                }
            } else {
                j++;
            }
        }

        // Leaves the first cell selected after the per-row deselects.
        dgv[0, 0].Selected = true;
    }
}
}

/*
 * Shows the S2F15 history in a DataGridView, with a time for each stored entry and an ECID, ECNAME
 * and value for each of its items. show_s2f15_hist is the single entry point. It sets the colours,
 * then has get_hist_list read the history slot under its lock into dt_list, count_list and v_list
 * while totalling the grid rows in row_count. It sets up the grid once, sizes the grid and the
 * form, and then has show_list write one row per item. When the slot is empty, the grid holds one
 * row showing "---".
 */
using System;

namespace PrinoRix {
internal class class_s2f15_show {
    /// <summary>
    /// Six columns; header, alig and clm_size each hold one entry per column, in this order.
    /// </summary>
    private const int N_CLM = 6;
    private const int CLM_TIME = 1;
    private const int CLM_ORDER = 2;
    private const int CLM_VID = 3;
    private const int CLM_NAME = 4;
    private const int CLM_VAL = 5;

    public formMain fm = null;
    public System.Windows.Forms.Form f_caller = null;

    private int hist_index = 0;
    /// <summary>
    /// Set to 1 after the first full grid setup, so later calls on the same instance only resize
    /// and refill.
    /// </summary>
    private int init_flag = 0;
    private int hist_count = 0;
    /// <summary>
    /// Grid rows needed: each entry takes one row per item, or one row when it has no items.
    /// </summary>
    private int row_count = 0;
    private System.Windows.Forms.DataGridView dgv = null;
    public string[] dt_list;
    /// <summary>
    /// Parallel per-entry arrays: time text in dt_list, item count here, and the items themselves
    /// in v_list.
    /// </summary>
    public int[] count_list;
    private class_v_list[] v_list;
    //                                      ヘッダ
    private string[] header = {
        "番号",
        "日付時刻",
        "順位",
        "ECID",
        "ECNAME",
        "VALUE"
    };
    //                                         カラム
    private System.Windows.Forms.DataGridViewContentAlignment[] alig = {
        System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
        System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
        System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
        System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
        System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
        System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft
    };
    //                                              カラムサイズ
    private int[] clm_size = { 5, 18, 8, 8, 24, 64 };
    /// <summary>
    /// Passed by ref to adjust_form_size_by_dgv, so any size it writes back is carried to the next
    /// call.
    /// </summary>
    private int max_height = 0;
    private int max_width = 0;

    private class_hist h_class = new class_hist();

    System.Drawing.Color HBG_CL;
    //                                                           WHITE
    System.Drawing.Color DBG_CL_DEFAULT;


    public void show_s2f15_hist(System.Windows.Forms.Form f,
                                System.Windows.Forms.DataGridView dgv,
                                int hx) {
        this.dgv = dgv;
        hist_index = hx;
        f_caller = f;
        // Set to -1 below when no history exists, which picks the "---" row instead of show_list.
        int nn = 0;

        set_color();

        dgv.Top = 0;

        //                                       ヒストリがあれば、リストを作る。
        hist_count = get_hist_list();
        // Setting hist_count to 1 gives the width setup one row; row_count keeps the value
        // get_hist_list left in it.
        if (hist_count <= 0) {                   // ヒストリが存在しない場合も
            hist_count                           // hist_count を１にしておく。
                = 1;
            nn = -1;
        }

        if (init_flag == 0) {
            // Width setup uses the entry count, while the height setup below uses row_count.
            class_dgv.setup_dgv_width(
                dgv, N_CLM, clm_size, hist_count, class_dgv.DEFAULT_ROWS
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
            init_flag = 1;
        }

        //                                       リストの行数でdgvの高さを変える。
        class_dgv.setup_dgv_height(dgv,               // DGV
                                 row_count,        // リストの行数
                                 class_dgv.DEFAULT_ROWS,  // 最大行数
                                 class_dgv.ROW_HEIGHT    // 行の高さ
        );

        class_dgv.adjust_form_size_by_dgv(
            f,            // フォーム
            ref max_width,  // 最大幅（ポインタ渡し）
            ref max_height, // 最大高さ（ポインタ渡し）
            dgv,            // dgv
            class_dgv.DEFAULT_ROWS,   // 最大行数
            class_control_constant.FORM_H_MENU_OFFSET  // ヘッダ分高さ
        );

        //                                       Dgv の値を設定（各行のデータ設定）
        if (nn < 0)
            dgv[0, 0].Value = "---";
        else
            show_list(row_count);
    }
    /// <summary>
    /// The row_count parameter is given the field of the same name.
    /// </summary>
    private void show_list(int row_count) {
        dgv.RowCount = row_count;
        class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

        int j, m;
        j = 0;
        // i walks entries and j walks grid rows; an entry with 3 items uses rows j to j+2, with
        // order 0, 1 and 2.
        for (int i = 0; i < hist_count; i++) {
            dgv.Rows[j].Height = class_dgv.ROW_HEIGHT;
            dgv[0, j].Value = (i + 1).ToString();
            dgv[0, j].Selected = false;
            dgv[1, j].Value = dt_list[i];
            if (count_list[i] > 0) {
                for (m = 0; m < count_list[i]; m++) {
                    dgv[2, j].Value = (m).ToString();
                    dgv[3, j].Value = v_list[i].list[m].id;
                    dgv[4, j].Value = v_list[i].list[m].name;
                    // The j++ inside the index moves to the next row only after the value is
                    // written.
                    dgv[5, j++].Value = v_list[i].list[m].val;
                }
            } else
                j++;
        }
        dgv[0, 0].Selected = true;
    }
    /// <summary>
    /// Sizes the arrays to the stored entry count and returns that count, or 0 when the slot is
    /// empty.
    /// </summary>
    private int get_hist_list() {
        // ヒストリ情報を dt_list 他に格納する。
        // ヒストリが存在しない場合は、0 を返す。
        row_count = 0;
        hist_count = h_class.get_hist_count(hist_index);
        // ヒストリがあれば、リストを作る。
        if (hist_count > 0) {

            dt_list = new string[hist_count];
            count_list = new int[hist_count];
            v_list = new class_v_list[hist_count];

            // Record layout: t[0] time, t[1] item count, then triples from t[2], with item j at
            // 2+3j (id), 3+3j (name) and 4+3j (value); with 256 slots, item indexes stay in range
            // for at most 84 items.
            string[] t = new string[256];
            h_class.lock_hist("class_s2f15_show.get_hist_list");
            for (int i = 0;
                 i < hist_count;
                 i++) {

                int rc = h_class.get_hist_data(hist_index, 0, 256, t);
                // A negative result stops the loop, leaving later entries null.
                if (rc < 0)
                    break;
                // Counts one row for the entry; the next lines add count - 1 more when it has
                // items, so count 3 gives 3 rows and count 0 gives 1.
                row_count++;
                dt_list[i] = t[0];
                v_list[i] = new class_v_list();
                count_list[i] = Convert.ToInt32(t[1]);
                if (count_list[i] > 0) {
                    v_list[i].list = new class_v[count_list[i]];
                    row_count += count_list[i] - 1;
                }
                int k = 2;
                for (int j = 0; j < count_list[i]; j++) {
                    v_list[i].list[j] = new class_v();
                    v_list[i].list[j].id = t[k + 3 * j];
                    v_list[i].list[j].name = t[k + 3 * j + 1];
                    v_list[i].list[j].val = t[k + 3 * j + 2];
                }
            }
            // Lock released after the loop, including when the loop broke early.
            h_class.unlock_hist("class_s2f15_show.get_hist_list");
            return hist_count;
        }
        return 0;
    }
    private void set_color() {
        // 色
        HBG_CL = class_dgv.get_title_color(hist_index, 0);
        DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);   // WHITE
    }
}
}

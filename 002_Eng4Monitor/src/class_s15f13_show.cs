/*
 * Shows the S15F13 history as a grid. get_hist_list copies the matching records from class_hist
 * into parallel arrays and counts the grid rows they need. show_s15f13_list sizes and styles the
 * DataGridView from that count, and show_list_r15f13 writes one row per attribute, or a single row
 * for a record with none. show_s15f13_hist is the entry point and remembers the caller form, which
 * is resized afterwards to fit the grid. The arrays dt_list, h_id_list, h_body_list and attr_list
 * share one index per kept record, and get_hist_list must set row_count before the grid is sized
 * or filled.
 */
using System;

namespace PrinoRix {
internal class class_s15f13_show {
    /// <summary>
    /// There are seven grid columns; header_r15f13, alig_r15f13 and clm_size_s15f13 each hold one
    /// entry per column, in the same order.
    /// </summary>
    private const int N_CLM_R15F13 = 7;
    private const int CLM_R15F13_TIME = 1;
    private const int CLM_R15F13_ID = 2;
    private const int CLM_R15F13_BODY = 3;
    private const int CLM_R15F13_ORDER = 4;
    private const int CLM_R15F13_ATTR_NAME = 5;
    private const int CLM_R15F13_ATTR_VAL = 6;

    public formMain fm = null;
    public System.Windows.Forms.Form f_caller = null;

    private int hist_index = 0;
    /// <summary>
    /// While this stays 0, show_s15f13_list runs the full width and style setup of the grid on
    /// every call.
    /// </summary>
    private int init_flag = 0;
    /// <summary>
    /// After get_hist_list, this is the number of records kept by the ID filter, not the number
    /// stored.
    /// </summary>
    private int hist_count = 0;
    private System.Windows.Forms.DataGridView dgv = null;
    public int all_single = 0;

    /// <summary>
    /// Grid rows needed: each kept record takes one row per attribute, or one row if it has none.
    /// </summary>
    private int row_count = 0;
    /// <summary>
    /// Passed by ref to class_dgv.adjust_form_size_by_dgv, so whatever that call writes back is
    /// kept here for the next call.
    /// </summary>
    private int max_height = 0;
    private int max_width = 0;

    //                                      ヘッダ
    private string[] header_r15f13 = {
        "番号", "日付時刻", "ID", "RCPBODY", "順位", "属性名", "属性値" };
    //                                         カラム
    private System.Windows.Forms.DataGridViewContentAlignment[] alig_r15f13
        = {
		System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
		System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
		System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
		System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
		System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
		System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
		System.Windows.Forms.DataGridViewContentAlignment.MiddleRight
	};
    //                                              カラムサイズ
    private int[] clm_size_s15f13
        = { 5, 18, 20, 40, 6, 16, 12 };

    private class_hist h_class = new class_hist();

    private static System.Drawing.Color DBG_CL_DEFAULT
        = System.Drawing.Color.FromArgb(255, 255, 255);   // WHITE
    /// <summary>
    /// Parallel arrays indexed by kept record, holding date-time, ID and body text; attr_list holds
    /// each record's name/value pairs.
    /// </summary>
    public string[] dt_list;
    public string[] h_id_list;
    public string[] h_body_list;
    private class_attr_list[] attr_list;


    /// <summary>
    /// Stores the form and grid, then lists every record of slot hx with no label and an empty id,
    /// so no ID filter is applied.
    /// </summary>
    public void show_s15f13_hist(System.Windows.Forms.Form f,
                               System.Windows.Forms.DataGridView dgv,
                               int hx) {
        f_caller = f;
        hist_index = hx;
        this.dgv = dgv;
        show_s15f13_list(dgv, null, "", hx, "");
    }
    // ----------------------------------------------------------------------

    /* S15F13 */
    public void show_s15f13_list(
      System.Windows.Forms.DataGridView dgv,
      System.Windows.Forms.Label lab,
      string lab_txt,
      int hx,
      string id) {
        int nn = 0;
        int flag = 0;
        // A non-empty id turns on filtering and picks the flag=1 variant of the header colour.
        if (id != "") flag = 1;
        int count = 0;
        System.Drawing.Color bgcl = System.Drawing.Color.White;
        {
            bgcl = class_dgv.get_title_color(hx, flag);
            count = get_hist_list(hx, id);
            // With nothing to show, a one-row grid is still built; nn marks this case so the
            // single cell shows "---" instead of data.
            if (count <= 0) {
                nn = count = row_count = 1;
            }

        }
        dgv.Left = 0;
        if (lab != null) {
            lab.Text = lab_txt;
            lab.Visible = true;
        }
        if (init_flag == 0) {
            class_dgv.setup_dgv_width(dgv,
                                    N_CLM_R15F13,
                                    clm_size_s15f13,
                                    row_count,
                                    class_dgv.DEFAULT_ROWS);


            class_dgv.setup_datagridview(
            dgv,
            N_CLM_R15F13,
            class_dgv.DEFAULT_ROWS,
            8,                            // 文字色
            class_dgv.ROW_HEIGHT,         // 行の高さ
            false,                        // 行間隔調整不可
            clm_size_s15f13,              // カラム幅設定
            header_r15f13,                // ヘッダ内容
            alig_r15f13,                  // 横位置
            //------------------------------------------◢ 背景色設定
            bgcl,                       // ヘッダの背景色
            DBG_CL_DEFAULT
            );
        }
        class_dgv.setup_dgv_height(dgv,
                                 row_count,
                                 class_dgv.DEFAULT_ROWS,
                                 class_dgv.ROW_HEIGHT);

        // nn is 0 only when get_hist_list returned at least one record.
        if (nn != 0)
            dgv[0, 0].Value = "---";
        else
            show_list_r15f13(dgv, count);


        class_dgv.adjust_form_size_by_dgv(
            f_caller,            // フォーム
            ref max_width,  // 最大幅（ポインタ渡し）
            ref max_height, // 最大高さ（ポインタ渡し）
            dgv,            // dgv
            class_dgv.DEFAULT_ROWS,   // 最大行数
            class_control_constant.FORM_H_MENU_OFFSET  // ヘッダ分高さ
        );

        dgv.Visible = true;

    }      // R15F13 DGV の表示
    private void show_list_r15f13(
            System.Windows.Forms.DataGridView dgv, int count) {
        // Row count is row_count, not count, because a record with several attributes spreads over
        // several rows.
        dgv.RowCount = row_count;
        class_dgv.setup_dgv_align(dgv, row_count,
                                        alig_r15f13, N_CLM_R15F13);

        int i, j, k;
        j = 0;
        // i walks kept records and j walks grid rows; for example, records with 2 and 0 attributes
        // fill rows 0–1 (order 0 and 1) and row 2 (blank attribute cells), so j ends at 3, which
        // equals row_count.
        for (i = 0; i < count; i++) {
            // Number, time, ID and body are written only on a record's first row.
            dgv[0, j].Value = (i + 1).ToString();
            dgv[0, j].Selected = false;
            dgv[1, j].Value = dt_list[i];
            dgv[2, j].Value = h_id_list[i];
            dgv[3, j].Value = h_body_list[i];
            if (attr_list[i].count > 0) {
                for (k = 0; k < attr_list[i].count; k++) {
                    dgv[4, j].Value = k.ToString();
                    dgv[5, j].Value = attr_list[i].list[k].name;
                    dgv[6, j].Value = attr_list[i].list[k].val;
                    j++;
                }
            } else {
                dgv[4, j].Value = "";
                dgv[5, j].Value = "";
                dgv[6, j].Value = "";
                j++;
            }
        }
        // Leaves the first cell selected after the per-row deselects.
        dgv[0, 0].Selected = true;
    }

    /// <summary>
    /// Reads every stored record of slot hx under the history lock and keeps those whose ID equals
    /// rcpid, or all of them when rcpid is empty, then returns the kept count. The arrays are sized
    /// for all stored records, so entries past the kept count stay null.
    /// </summary>
    private int get_hist_list(int hx, string rcpid) {
        int j = 0;
        int rc = 0;
        row_count = 0;
        hist_count = h_class.get_hist_count(hx);
        if (hist_count > 0) {
            dt_list = new string[hist_count];
            h_id_list = new string[hist_count];
            h_body_list = new string[hist_count];
            attr_list = new class_attr_list[hist_count];
            // One record arrives as up to 128 strings: t[0] time, t[1] ID, t[2] body, t[3]
            // attribute count, then name/value pairs from t[4].
            string[] t = new string[128];

            h_class.lock_hist("class_s15f13_show.get_hist_list");
            for (int i = 0; i < hist_count; i++) {
                // A negative result stops the scan; records already kept remain.
                rc = h_class.get_hist_data(hx, i, 128, t);
                if (rc < 0)
                    break;

                int k = 0;
                // Matching records are packed at index j, so skipped records leave no gaps in the
                // arrays.
                if (rcpid == "" || t[1] == rcpid) {
                    dt_list[j] = t[0];
                    h_id_list[j] = t[1];
                    h_body_list[j] = t[2];
                    int m = Convert.ToInt32(t[3]);
                    attr_list[j] = new class_attr_list();
                    attr_list[j].count = m;
                    if (m > 0) {
                        // k steps through the pairs: with m = 2, names come from t[4] and t[6] and
                        // values from t[5] and t[7].
                        k = 4;
                        attr_list[j].list
                            = new class_attr[m];
                        for (int n = 0; n < m; n++) {
                            attr_list[j].list[n] = new class_attr();
                            attr_list[j].list[n].name = t[k++];
                            attr_list[j].list[n].val = t[k++];
                            row_count++;
                        }
                    } else {
                        row_count++;
                    }
                    j++;
                }
            }

            // Released after the scan, including when the scan stopped early.
            h_class.unlock_hist("class_s15f13_show.get_hist_list");
            // hist_count now equals the kept count, matching the filled part of the arrays.
            hist_count = j;

        } else
            hist_count = 0;
        return j;
    }
}
}

/*
 * Shows a nested history stored under hx as a flattened grid. Each entry has an ACK and a list of
 * STREAMs, each STREAM has a STRACK and a list of FUNCTIONs, and every FUNCTION gets its own row.
 * A STREAM with no FUNCTIONs, or an entry with no STREAMs, still takes one row. The full overload
 * reads every entry under the history lock into dt_list and ack_list while counting rows in
 * max_count. It then builds the grid once, sizes it, places an optional label, and walks the same
 * tree again to fill rows. The short overload calls the full one with no label.
 */
using System;

namespace PrinoRix {
    //*****************************************************************************************************

    //s2f44 受信、送信履歴表示クラス
    internal class class_s2f44_show {

        //定数定義

        //列数
        private const int N_CLM_S2F44 = 8;

        private System.Windows.Forms.Form f_caller = null;

        //DGV情報

        private System.Drawing.Color DBG_CL_DEFAULT;
        private System.Drawing.Color HBG_CL;
        //履歴Index
        private int hist_index = 0;

        private System.Windows.Forms.DataGridView dgv = null;

        //履歴データ
        private string[] dt_list;
        /// <summary>
        /// Parallel to dt_list; each item holds one entry's ACK, its stream lists and, per stream,
        /// its function list.
        /// </summary>
        private s2f44_ack_info[] ack_list;

        //DGVタイトル
        private string[] header_S2F44 = new string[] { 
            "番号", "日付時刻","ACK",  "順位", "STREAM","STRACK", "順位", "FUNCTION"
        };

        private int init_flag = 0;

        private int hist_count = 0;

        /// <summary>
        /// Eight alignments to match the eight columns in header_S2F44.
        /// </summary>
        private System.Windows.Forms.DataGridViewContentAlignment[] alig_S2F44 = new System.Windows.Forms.DataGridViewContentAlignment[] {
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
        };

        //DGV列数
        private int[] clm_size_S2F44 = new int[] { 5, 18, 6,6, 7, 10, 6, 10};

        private class_hist h_class = new class_hist();

        //表示開始
        public int show_s2f44_hist(System.Windows.Forms.Form form,System.Windows.Forms.DataGridView dgv, int hx) {
            // The full overload takes its header colour from hist_index, so the field is set here
            // before delegating.
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;
            // Throwaway size variables: whatever the full overload writes back through them is
            // discarded.
            int maxdm=0;
            int maxdc=0;
            return show_s2f44_hist(form,dgv,null,hx,"",ref maxdc, ref maxdm);
        }
        //表示開始
        public int show_s2f44_hist(System.Windows.Forms.Form form, System.Windows.Forms.DataGridView dgv, System.Windows.Forms.Label lab, int hx,string lab_text,ref int max_width, ref int max_height) {

            int err = 0;

            //色定義
            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
            // The colour comes from the hist_index field, not from the hx argument of this
            // overload.
            HBG_CL = class_dgv.get_title_color(hist_index,0);

            int max_count = 0;

            int ret = 0;

            int i, m, n;

            hist_count = h_class.get_hist_count(hx);

            //履歴がない場合
            if (hist_count <= 0) {
                // With no history, one placeholder row is reserved and err skips both the read
                // block and the fill block.
                hist_count = max_count = 1;
                err = 1;
            }

            if (err == 0) {
                #region "//履歴のセットhist_max

                // All flattened fields of one entry must fit into these 256 slots, or the indexing
                // throws.
                string[] buf = new string[256];

                dt_list = new string[hist_count];
                ack_list = new s2f44_ack_info[hist_count];
                h_class.lock_hist("class_s2f44_show.show_s2f44_hist");

                for (i = 0; i < hist_count; i++) {
                    int j = 0;
                    // Buffer layout: date, ACK, stream count, then for each stream its name,
                    // STRACK, function count and functions. For example, date, ack, "1", S,
                    // STRACK, "2", f0, f1 uses eight slots and adds two rows.
                    ret = h_class.get_hist_data(hx, i, 256, buf);
                    // After a read error ret stays negative, so the method returns -1 below once
                    // the lock is released.
                    if (ret < 0) {
                        //DISK読込エラー
                        break;
                    }
                    ack_list[i] = new s2f44_ack_info();
                    dt_list[i] = buf[j++];
                    ack_list[i].ack = buf[j++];

                    // Convert.ToInt32 throws FormatException if a count field is not numeric.
                    int s2f44_s_count = Convert.ToInt32(buf[j++]);
                    ack_list[i].s_count = s2f44_s_count;
                    if (s2f44_s_count > 0) {
                        ack_list[i].s_list = new string[s2f44_s_count];
                        ack_list[i].strack_list = new string[s2f44_s_count];
                        ack_list[i].f_count_list = new int[s2f44_s_count];
                        ack_list[i].func_list = new s2f44_func[s2f44_s_count];
                        for (m = 0; m < s2f44_s_count; m++) {
                            ack_list[i].s_list[m] = buf[j++];
                            ack_list[i].strack_list[m] = buf[j++];

                            int s2f44_f_count = Convert.ToInt32(buf[j++]);
                            ack_list[i].f_count_list[m] = s2f44_f_count;
                            if (s2f44_f_count > 0) {
                                ack_list[i].func_list[m] = new s2f44_func();
                                ack_list[i].func_list[m].f_list = new string[s2f44_f_count];
                                for (n = 0; n < s2f44_f_count; n++) {
                                    ack_list[i].func_list[m].f_list[n] = buf[j++];
                                    // max_count grows by one per function, by one per stream with
                                    // no functions, and by one per entry with no streams. For
                                    // example, streams with 3 and 0 functions give 4 rows.
                                    max_count++;
                                }
                            } else {
                                max_count++;
                            }
                        }
                    } else {
                        max_count++;
                    }
                }
                h_class.unlock_hist("class_s2f44_show.show_s2f44_hist");

                #endregion
            }

            // Returns before the grid is touched, so a failed read leaves the previous display in
            // place.
            if (ret < 0) return -1;

            // The columns and headers are built only on the first call; the height and row count
            // are set again on every call.
            if (init_flag == 0) {
                //LIST DGV SET
                class_dgv.setup_dgv_width(dgv, N_CLM_S2F44, clm_size_S2F44, max_count, class_dgv.DEFAULT_ROWS);

                dgv.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

                class_dgv.setup_datagridview(dgv, N_CLM_S2F44, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size_S2F44, header_S2F44, alig_S2F44,
                HBG_CL, DBG_CL_DEFAULT);

                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, max_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            dgv.RowCount = max_count;
            class_dgv.setup_dgv_align(dgv, max_count, alig_S2F44, N_CLM_S2F44);

            dgv.Left = 0;
            dgv.Top = 0;

            //ラベルセット
            if (lab != null) {
                // The label is placed below the caller's current max_height plus an offset, and
                // the grid is moved down to sit under it.
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                lab.Left = class_control_constant.LAB_X_OFFSET;
                dgv.Top = lab.Top + lab.Height;
            }
            if (err == 0) {
                #region "//リスト表示"
                // s is the grid row cursor, kept apart from the entry index i, because one entry
                // can take several rows.
                int s = 0;
                for (i = 0; i < hist_count; i++) {
                    // The number, date and ACK are written only on the first row of an entry's
                    // block, so the rows that follow are left blank in those columns.
                    dgv.Rows[s].Height = class_dgv.ROW_HEIGHT;
                    dgv[0, s].Value = (i + 1).ToString();
                    dgv[1, s].Value = dt_list[i];
                    dgv[2, s].Value = ack_list[i].ack;

                    int s2f44_s_count = ack_list[i].s_count;
                    if (s2f44_s_count > 0) {
                        for (m = 0; m < s2f44_s_count; m++) {
                            dgv.Rows[s].Height = class_dgv.ROW_HEIGHT;
                            // The stream order is 0-based and is written only on the first row of
                            // that stream's function rows.
                            dgv[3, s].Value = m.ToString();
                            dgv[4, s].Value = ack_list[i].s_list[m];
                            dgv[5, s].Value = ack_list[i].strack_list[m];
                            int s2f44_f_count = ack_list[i].f_count_list[m];

                            if (s2f44_f_count > 0) {
                                for (n = 0; n < s2f44_f_count; n++) {
                                    dgv.Rows[s].Height = class_dgv.ROW_HEIGHT;
                                    dgv[6, s].Value = n.ToString();
                                    dgv[7, s].Value = ack_list[i].func_list[m].f_list[n];
                                    s++;
                                }
                            } else {
                                s++;
                            }
                        }
                    } else {
                        // An entry with no streams still advances one row, matching the max_count
                        // added for it while reading.
                        s++;
                    }
                }
                #endregion
            } else {
                dgv[0, 0].Value = "---";
            }
            dgv[0, 0].Selected = true;

            // The final width and height are returned through the caller's ref arguments.
            class_dgv.adjust_form_size_by_dgv(form,ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

            dgv.Visible = true;

            if (lab != null) {
                // A fixed suffix is added to the caller's text.
                lab.Text = lab_text+"応答受信履歴";
                lab.Visible = true;
            }

            // In the no-history case this returns 1, because hist_count was raised for the
            // placeholder; it returns -1 on a read error.
            return hist_count;
        }

    } //end of "class class_s2f44_show".

}

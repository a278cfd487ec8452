/*
 * Shows the history stored under hx. Each entry holds a date-time, an OBJSPEC, a COMMAND and a
 * list of attributes. An attribute is a single formatted value, a MULTI_VAL list of formatted
 * values, or a MULTI_ATTR list of named formatted values. get_hist_list decodes each entry's flat
 * string buffer into parallel arrays and attr_list while counting one grid row per leaf value.
 * show_s2f49_hist sets the colours and reads the history. show_s2f49_dgv then reads again, builds
 * the grid once, sizes it by row_count and has show_list spread each entry over consecutive rows.
 */
using System;

namespace PrinoRix {
    //*****************************************************************************************************

    //s2f49 変化履歴表示クラス
    internal class class_s2f49_show {

        //定数定義

        //列数
        private const int N_CLM = 11;
        //列定義
        private const int CLM_TIME     = 1;  //日時
        /// <summary>
        /// Column indexes used by show_list when writing attribute rows; column 0 is the running
        /// number.
        /// </summary>
        private const int CLM_OBJSPEC   = 2;  //OBJSPEC
        private const int CLM_COMMAND    = 3;   //COMMAND
        private const int CLM_ORDER    = 4;   //順位
        private const int CLM_ATTR_NAME    = 5;   //属性名
        private const int CLM_ORDER1    = 6;   //順位1
        private const int CLM_ATTR_VAL   = 7;   //属性値
        private const int CLM_ORDER2    = 8;   //順位2
        private const int CLM_ATTR_NAME2    = 9;   //属性名2
        private const int CLM_ATTR_VAL2   = 10;   //属性値2


        //変数定義

        //メインフォーム
        public formMain fm = null;
        public System.Windows.Forms.Form f_caller = null;
        /// <summary>
        /// The grid passed in by show_s2f49_hist; every later step writes to this field.
        /// </summary>
        private System.Windows.Forms.DataGridView dgv = null;

        //履歴Index
        private int hist_index = 0;
        //DGV情報

        private System.Drawing.Color HBG_CL;

        private System.Drawing.Color DBG_CL_DEFAULT;

        /// <summary>
        /// Stays 0 until the columns and headers have been built once.
        /// </summary>
        private int init_flag = 0;

        //履歴データ
        public string[] dt_list;
        public string[] objspec_list;
        public string[] command_list;
        /// <summary>
        /// Holds each entry's attribute count as text; show_list parses it again to know how many
        /// attributes to lay out.
        /// </summary>
        public string[] count_list;

        /// <summary>
        /// Parallel to dt_list: one attribute list per entry, filled only for entries that have
        /// attributes.
        /// </summary>
        public class_attr_list[] attr_list;

        //履歴数
        private int hist_count = 0;

        //DGVデータ
        private int row_count = 0;

        //DGVタイトル
        private string[] header = new string[] { 
            "番号", "日付時刻"," OBJSPEC"," COMMAND" , "順位", "属性名", "順位1", "属性値", "順位2", "属性名2", "属性値2"
        };
        /// <summary>
        /// Eleven alignments to match N_CLM and the header array.
        /// </summary>
        private System.Windows.Forms.DataGridViewContentAlignment[] alig = new System.Windows.Forms.DataGridViewContentAlignment[] {
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter
        };

        //DGV列数
        private int[] clm_size = new int[] { 
            5,
            18,
            16,
            10,
            6,
            12,
            6,
            12,
            6,
            12,
            12
        };
        //DGV高さ、幅
        private int max_height = 0;
        /// <summary>
        /// Passed by ref to adjust_form_size_by_dgv, so the values written back are kept between
        /// calls.
        /// </summary>
        private int max_width = 0;

        //HIST読み出し
        private class_hist h_class = new class_hist();

        //メイン処理 ////////////////////////////
        //履歴を表示
        public int show_s2f49_hist(System.Windows.Forms.Form form,System.Windows.Forms.DataGridView dgv, int hx) {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;

            //色定義
            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
            // The header colour is chosen from hx directly.
            HBG_CL = class_dgv.get_title_color(hx,0);

            //履歴取得
            hist_count=get_hist_list();

            //DGV表示
            show_s2f49_dgv();
            // Returns 1 when there is no history, because show_s2f49_dgv raises hist_count for the
            // placeholder row.
            return hist_count;
        }

        //履歴読み出し

        //データを読み出す
        private int get_hist_list() {
            // Resetting here keeps row_count from doubling when this method runs a second time
            // from show_s2f49_dgv.
            row_count = 0;{}

            // get_hist_count also sets the hist_count field, which show_s2f49_dgv relies on, since
            // it ignores the return value.
            hist_count = h_class.get_hist_count(hist_index);

            // With no history the arrays keep their earlier contents and row_count stays 0.
            if (hist_count <= 0) return 0;

            dt_list = new string[hist_count];
            command_list = new string[hist_count];
            objspec_list = new string[hist_count];
            count_list = new string[hist_count];
            attr_list = new class_attr_list[hist_count];

            string[] buf = new string[256];

            // The lock and unlock share a tag; the break on a read error still reaches the unlock.
            h_class.lock_hist("class_s2f49_show.get_hist_list");

            for (int i = 0; i < hist_count; i++) {
                int ret = h_class.get_hist_data(hist_index, 0, 256, buf);
                if (ret < 0) {
                    //DISK読込エラー
                    break;
                }
                dt_list[i] = buf[0];
                objspec_list[i] = buf[1];

                command_list[i] = buf[2];

                count_list[i] = buf[3];

                // Convert.ToInt32 throws FormatException if the count text is not numeric.
                int attr_count=Convert.ToInt32(count_list[i]);
                attr_list[i] = new class_attr_list();
                attr_list[i].count= attr_count;
                if (attr_count>0) {
                    attr_list[i].list = new class_attr[attr_count];
                    // hx is a local slot cursor that starts after the four fixed fields (date,
                    // OBJSPEC, COMMAND, count).
                    int hx = 4;
                    for (int j=0;j< attr_count;j++) {
                        attr_list[i].list[j] = new class_attr();
                        attr_list[i].list[j].name = buf[hx++];
                        // The slot after an attribute's name is either a marker or that
                        // attribute's format. For example, name, MULTI_VAL, "2", fmt0, v0, fmt1,
                        // v1 uses seven slots and adds two rows.
                        if (buf[hx] == class_control_constant.MULTI_VAL) {
                            hx++;
                            //MULTI_VAL
                            int m_count = Convert.ToInt32(buf[hx++]);
                            attr_list[i].list[j].multi_val_count=m_count ;
                            if (m_count > 0) {
                                attr_list[i].list[j].multi_val_list = new string[m_count];
                                attr_list[i].list[j].multi_val_format_list = new string[m_count];
                                for (int m = 0; m < m_count; m++) {
                                    attr_list[i].list[j].multi_val_format_list[m] = buf[hx++];
                                    attr_list[i].list[j].multi_val_list[m] = buf[hx++];
                                    row_count++;
                                }
                            }
                        } else if (buf[hx] == class_control_constant.MULTI_ATTR) {
                            // A MULTI_ATTR block is followed by a count and then one format, name
                            // and value triple for each item, giving one row per item.
                            hx++;
                            //MULTI_atrr
                            int m_count = Convert.ToInt32(buf[hx++]);
                            attr_list[i].list[j].multi_attr_count = m_count;
                            if (m_count > 0) {
                                attr_list[i].list[j].multi_attr_list = new class_attr_list();
                                attr_list[i].list[j].multi_attr_list.count = m_count;

                                attr_list[i].list[j].multi_attr_list.list = new class_attr[m_count];
                                for (int m = 0; m < m_count; m++) {
                                    attr_list[i].list[j].multi_attr_list.list[m] = new class_attr();
                                    attr_list[i].list[j].multi_attr_list.list[m].format = buf[hx++];
                                    attr_list[i].list[j].multi_attr_list.list[m].name = buf[hx++];
                                    attr_list[i].list[j].multi_attr_list.list[m].val = buf[hx++];
                                    row_count++;
                                }
                            }

                        }
                        else {
                            // A plain attribute takes the name, format and value slots and adds
                            // one row.
                            attr_list[i].list[j].format = buf[hx++];
                            attr_list[i].list[j].val = buf[hx++];
                            row_count++;
                        }
                    }
                 } else {
                    // An entry with no attributes still takes one row.
                    row_count++;
                }
            }
            h_class.unlock_hist("class_s2f49_show.get_hist_list");
            return hist_count;
        }

        //色定義
        private void set_color() {
            HBG_CL = class_dgv.get_title_color(hist_index,0);

            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
        }

        //S2F49 DGV 出力
        private void show_s2f49_dgv() {

            int e_flag = 0;
            dgv.Top = 0;

            // The second read refreshes hist_count and row_count, which the code below needs.
            get_hist_list();

            //履歴がない場合
            if (hist_count <= 0) {
                // With no history, one placeholder row is reserved and e_flag chooses the "---"
                // branch.
                hist_count = row_count = 1;
                e_flag = 1;
            }


            // Columns and headers are built only on the first call; the height is set again on
            // every call.
            if (init_flag == 0) {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);

                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig,
                HBG_CL, DBG_CL_DEFAULT);

                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (e_flag != 0) dgv[0, 0].Value = "---"; else show_list(row_count);

            class_dgv.adjust_form_size_by_dgv(f_caller,ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }

        //s2f49リスト表示
        private void show_list(int row_count) {
            // The row count must equal the rows counted in get_hist_list, because the loop below
            // indexes rows directly.
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            // i is the grid row cursor; j is the entry index.
            int i=0;

            for (int j = 0; j < hist_count; j++) {
                //List1...
                dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
                // The number, date, OBJSPEC and COMMAND are written only on the first row of each
                // entry's block.
                dgv[0, i].Value = (j + 1).ToString(); ;
                dgv[0, i].Selected = false;
                dgv[1, i].Value = dt_list[j];
                dgv[2, i].Value = objspec_list[j];
                dgv[3, i].Value = command_list[j];

                int attr_count = Convert.ToInt32(count_list[j]);

                for (int k=0;k<attr_count;k++) {
                    // The attribute order and name go on the first row of that attribute's block.
                    // For example, a plain attribute followed by a MULTI_VAL with three values
                    // fills four rows.
                    dgv[CLM_ORDER, i].Value = k.ToString();
                    dgv[CLM_ATTR_NAME, i].Value = attr_list[j].list[k].name;

                    if (attr_list[j].list[k].multi_val_count > 0) {
                        for (int m = 0; m < attr_list[j].list[k].multi_val_count; m++) {
                            dgv[CLM_ORDER1, i].Value = m.ToString();
                            // The format and value are passed to class_dgv.set_ValueType for this
                            // row before the value text is written.
                            class_dgv.set_ValueType(dgv, CLM_ORDER1, i, attr_list[j].list[k].multi_val_format_list[m], attr_list[j].list[k].multi_val_list[m]);
                            dgv[CLM_ATTR_VAL, i].Value = attr_list[j].list[k].multi_val_list[m];

                            i++;
                        }
                    } else if (attr_list[j].list[k].multi_attr_count  > 0) {
                        for (int m = 0; m < attr_list[j].list[k].multi_attr_count; m++) {
                            // MULTI_ATTR items are numbered in the second order column, and their
                            // names and values go in the "2" columns.
                            dgv[CLM_ORDER2, i].Value = m.ToString();
                            dgv[CLM_ATTR_NAME2, i].Value = attr_list[j].list[k].multi_attr_list.list[m].name;
                            class_dgv.set_ValueType(dgv, CLM_ATTR_NAME2, i, attr_list[j].list[k].multi_attr_list.list[m].format, attr_list[j].list[k].multi_attr_list.list[m].val);
                            dgv[CLM_ATTR_VAL2, i].Value = attr_list[j].list[k].multi_attr_list.list[m].val;
                            i++;
                        }

                    } else {
                        dgv[CLM_ATTR_NAME, i].Value = attr_list[j].list[k].name;
                        class_dgv.set_ValueType(dgv, CLM_ATTR_VAL, i, attr_list[j].list[k].format, attr_list[j].list[k].val);
                        dgv[CLM_ATTR_VAL, i].Value = attr_list[j].list[k].val;
                        i++;
                    }


                }
                //属性なしの場合も1行
                if (attr_count <= 0) i++;
            }
            // Row 0 exists in both the placeholder case and the filled case.
            dgv[0, 0].Selected = true;

        }
    } //end of "class class_s2f49_show ".

}

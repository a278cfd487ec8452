/*
 * Shows stored PP change entries in a grid supplied by the caller, either all of them or only
 * those whose ID equals the given ID. show_pp_chg_hist runs the steps in a fixed order.
 * get_hist_list fills four parallel string arrays and the counts row_count and chg_count.
 * set_color picks the colours, setup_dgv builds and sizes the grid from row_count, and
 * show_chg_list writes chg_count rows. Reading must come before sizing and filling, because those
 * steps depend on the counts it leaves in the fields.
 */
namespace PrinoRix {
    //*****************************************************************************************************

   //PPChange 変化履歴表示クラス
    internal class class_pp_chg_show {

        //定数定義

        //列数
        private const int N_CLM_CHG = 5;
        //定数定義
        private const int CLM_DT_CHG   = 1;  //日時
        /// <summary>
        /// Column indexes in the grid; column 0 holds the 1-based running number written by
        /// show_chg_list.
        /// </summary>
        private const int CLM_OPE_CHG  = 2;  //ｵﾍﾟﾚｰｼｮﾝ
        private const int CLM_ID_CHG   = 3;  //ID
        private const int CLM_PPBODY_CHG   = 4;  //PPbody

        private System.Windows.Forms.Form f_caller = null;
        //DGVデータ
        private int init_flag = 0;
        /// <summary>
        /// The grid is kept from the last call; init_flag stays 0 until setup_dgv has built its
        /// columns, so later calls on the same instance only resize it.
        /// </summary>
        private System.Windows.Forms.DataGridView dgv = null;

        //DGV情報

        private System.Drawing.Color DBG_CL_DEFAULT;
        private System.Drawing.Color HBG_CL;
        //履歴Index
        private int hist_index = 0;

        //DGVタイトル
        private string[] header_chg = new string[] { "番号", "日付時刻", "ｵﾍﾟﾚｰｼｮﾝ", "ID" , "PPBODY"};
        /// <summary>
        /// One alignment per column, in the same order as header_chg; the count must match
        /// N_CLM_CHG.
        /// </summary>
        private System.Windows.Forms.DataGridViewContentAlignment[] alig_chg = new System.Windows.Forms.DataGridViewContentAlignment[] {
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft
        };

        //DGV列数
        private int[] clm_size_chg = new int[] { 5, 18, 8,18,80 };

        //履歴リスト
        private string[] chg_dt_list;
        /// <summary>
        /// These arrays are parallel to chg_dt_list and indexed by match position. They are sized
        /// to the full history count, but only the first chg_count slots are filled.
        /// </summary>
        private string[] chg_ope_list;
        private string[] chg_id_list;
        private string[] chg_body_list;

        private class_hist h_class = new class_hist();
        private ZalvaLin.DshPP pp_class = new ZalvaLin.DshPP();

        //履歴数
        private int chg_count = 0;

        //DGVデータ
        private int row_count = 0;

        //指定ID
        public string specified_id = "";
        //DGV高さ、幅
        private int max_height = 0;
        /// <summary>
        /// max_width and max_height are passed by ref to adjust_form_size_by_dgv, so whatever it
        /// writes back is kept for the next call on this instance.
        /// </summary>
        private int max_width = 0;

        //表示開始 
        public int show_pp_chg_hist(System.Windows.Forms.Form form,System.Windows.Forms.DataGridView dgv ,int hx,string id) {
            f_caller = form;

            hist_index=hx;
            this.dgv = dgv;

            // An empty string turns the ID filter off, and show_chg_list also uses it to pick the
            // header colour variant.
            specified_id = id;

            //履歴取得
            get_hist_list(specified_id);

            //色定義
            set_color();

            //DGV表示
            setup_dgv();

            //変化リスト表示
            show_chg_list();

            // The form is resized only after the grid has its final rows, so the size matches what
            // is shown.
            class_dgv.adjust_form_size_by_dgv(f_caller,ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            // Returns the number of entries shown, which is 0 when nothing matched.
            return chg_count;
        }

        //色定義
        private void set_color() {
            HBG_CL = class_dgv.get_title_color(hist_index,0);

            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
        }

        //DGV セット
        private void setup_dgv() {

            // On the first call this builds the columns, headers, alignments and colours; on every
            // call the height is reset from the current row_count.
            if (init_flag == 0) {
                class_dgv.setup_dgv_width(dgv, N_CLM_CHG, clm_size_chg, row_count, class_dgv.DEFAULT_ROWS);

                dgv.ColumnHeadersDefaultCellStyle.Alignment= System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

                class_dgv.setup_datagridview(dgv, N_CLM_CHG, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size_chg, header_chg, alig_chg,
                HBG_CL, DBG_CL_DEFAULT);

                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
        }

        //リスト取得
        private int get_hist_list(string id) {
            row_count = 0;
            chg_count = 0;

            int hist_max_all = 0;

            hist_max_all=h_class.get_hist_count(506);

            // With no history the grid still gets one row for the "---" placeholder, and the
            // arrays are left as they were.
            if (hist_max_all <= 0) {
                row_count =1;
                chg_count=0;
                return 0;
            }
            chg_dt_list = new string[hist_max_all];
            chg_ope_list = new string[hist_max_all];
            chg_id_list = new string[hist_max_all];
            chg_body_list = new string[hist_max_all];

            // Only four fields per entry are read: buf[0] date-time, buf[1] operation, buf[2] ID
            // and buf[3] body.
            string[] buf = new string[8];

            // Reads are bracketed by lock_hist and unlock_hist with the same tag; the break on a
            // read error still reaches the unlock below.
            h_class.lock_hist("class_pp_chg_show.get_hist_list");
            int  j = 0;
            for (int i = 0; i < hist_max_all; i++) {
                int ret = h_class.get_hist_data(506, 0, 4, buf);
                // A negative result ends the loop early, and entries matched before it are kept.
                if (ret < 0) {
                    //DISK読込エラー
                    break;
                }
                // For example, with id "A" and five entries of which two have buf[2] == "A", j and
                // row_count both end at 2. With id "" all five are copied.
                if (id == "" || buf[2] == id) {
                    chg_dt_list[j] = buf[0];
                    chg_ope_list[j] = buf[1];
                    chg_id_list[j] = buf[2];
                    chg_body_list[j] = buf[3];                    
                    j++;
                    //ID一致の場合
                    row_count++;
                }
            }
            h_class.unlock_hist("class_pp_chg_show.get_hist_list");
            chg_count = j;
            // If nothing matched, one row is kept for the placeholder while chg_count stays 0.
            if (j == 0) {
                row_count = 1;
            }
            return chg_count;
        }

        //リスト表示
        private void show_chg_list() {
            // The header colour is chosen again with a second argument of 1 when an ID filter is
            // active and 0 otherwise.
            HBG_CL = class_dgv.get_title_color(506, specified_id == "" ? 0 : 1);

            //履歴がない場合
            if (chg_count == 0) {
                dgv[0, 0].Value = "---";
            } else {
                class_dgv.setup_dgv_align(dgv,row_count, alig_chg, N_CLM_CHG);

                for (int i = 0; i < chg_count; i++) {
                    dgv[0, i].Value = (i + 1).ToString(); ;
                    dgv[0, i].Selected = false;
                    dgv[1, i].Value = chg_dt_list[i];
                    dgv[2, i].Value = chg_ope_list[i];
                    dgv[3, i].Value = chg_id_list[i];
                    // Rows whose operation is "delete" leave the body cell empty.
                    if (chg_ope_list[i] != "delete") {
                        dgv[4, i].Value = chg_body_list[i];
                    }
                }
            }
            // Cell [0,0] exists both in the placeholder case and in the filled case, so it can
            // always be selected.
            dgv[0, 0].Selected = true;

        }

    } //end of "class class_pp_chg_show".

}

/*
 * Shows the history stored under 238 as a three-column grid of number, date-time and ID.
 * show_s14f11_hist reads the entries through get_hist_list into dt_list and h_id_list. It builds
 * the grid on the first call only, then sets the height from the row count. It then writes a "---"
 * placeholder or passes both lists to class_dgv.show_dgv_ack_columns_ID for filling. Last, the
 * caller's form is resized around the grid.
 */
namespace PrinoRix {
    //*****************************************************************************************************

    //DeleteCJ 変化履歴表示クラス
    internal class class_s14f11_show {

        //定数定義

        //列数
        private const int N_CLM = 3;
        //列定義
        private const int CLM_TIME     = 1;  //日時
        private const int CLM_TID     = 2;   //TID


        //変数定義

        //メインフォーム
        public formMain fm = null;
        public System.Windows.Forms.Form f_caller = null;


        //履歴Index
        private int hist_index = 0;
        //DGV情報
        private System.Drawing.Color HBG_CL;
        private System.Drawing.Color DBG_CL_DEFAULT;

        private int init_flag = 0;

        //履歴データ
        public string[] dt_list;
        /// <summary>
        /// Parallel to dt_list: index i of each array belongs to the same entry.
        /// </summary>
        public string[] h_id_list;

        //履歴数
        private int hist_count = 0;

        //DGVデータ
        private int row_count = 0;

        //DGVタイトル
        private string[] header = new string[] { "番号", "日付時刻", "CJID" };
        /// <summary>
        /// One alignment per column, in header order; there are three entries to match N_CLM.
        /// </summary>
        private System.Windows.Forms.DataGridViewContentAlignment[] alig = new System.Windows.Forms.DataGridViewContentAlignment[] {
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft
        };

        //DGV列数
        private int[] clm_size = new int[] { 5, 18, 12 };
        private System.Windows.Forms.DataGridView dgv = null;

        //DGV高さ、幅
        private int max_height = 0;
        /// <summary>
        /// Passed by ref to adjust_form_size_by_dgv, so the values written back are kept between
        /// calls.
        /// </summary>
        private int max_width = 0;

        //HIST読み出し
        private class_hist h_class = new class_hist();

        //色定義
        private void set_color() {
            HBG_CL = class_dgv.get_title_color(hist_index,0);

            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
        }

        //履歴を表示
        public void show_s14f11_hist(System.Windows.Forms.Form f,System.Windows.Forms.DataGridView dgv, int hx) {
            f_caller = f;

            this.dgv = dgv;

            hist_index = hx;

            int e_flag = 0;
            // The grid is pinned to the top edge before it is sized.
            dgv.Top = 0;

            // get_hist_list also writes hist_count itself; here both counts take its return value,
            // which is 0 when there is no history.
            hist_count = row_count = get_hist_list();

            //履歴がない場合
            if (hist_count <= 0) {
                // With no history, one row is reserved for the "---" placeholder and e_flag
                // chooses that branch below.
                row_count = hist_count = 1;
                e_flag = 1;
            }

            // Columns and headers are built only on the first call; later calls reuse them and
            // only resize the height.
            if (init_flag == 0) {

                //LIST DGV SET
                class_dgv.setup_dgv_width(dgv,N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);

                class_dgv.setup_datagridview(dgv,N_CLM , row_count, 8, class_dgv.ROW_HEIGHT,false,clm_size,header,alig,
                HBG_CL,DBG_CL_DEFAULT);

                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (e_flag != 0) dgv[0, 0].Value = "---";
            else show_list(row_count);

            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }

        //リスト表示
        private void show_list(int row_count) {
            // hist_count is passed for both count arguments together with the two parallel lists,
            // whose first hist_count slots are filled by get_hist_list.
            class_dgv.show_dgv_ack_columns_ID(
                dgv,
                class_dgv.ROW_HEIGHT,
                hist_count,
                hist_count,
                dt_list,
                h_id_list);
        }

        //履歴読み出し

        //履歴を読み出す
        private int get_hist_list() {
            // Only buf[0] (date-time) and buf[1] (ID) are used from each entry.
            string[] buf = new string[3];

            hist_count = h_class.get_hist_count(238);

            // Returns 0 without touching the lists when the history is empty.
            if (hist_count <= 0) return 0;

            dt_list = new string[hist_count];
            h_id_list = new string[hist_count];

            // The lock and unlock share a tag; the break on a read error still reaches the unlock.
            h_class.lock_hist("class_s14f11_show.get_hist_list");

            for (int i = 0; i < hist_count; i++) {
                // A negative result from get_hist_data ends the loop early.
                int ret = h_class.get_hist_data(238, 0, 3, buf);
                if (ret < 0) {
                    //DISK読込エラー
                    break;
                }
                dt_list[i] = buf[0];
                h_id_list[i] = buf[1];

            }
            h_class.unlock_hist("class_s14f11_show.get_hist_list");

            return hist_count;
        }
    } //end of "class class_s14f11_show".

}

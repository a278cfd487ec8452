/*
 * Shows the alarm history stored under 103 in a seven-column grid: number, date-time, name, ALID,
 * ON/OFF, ALCD and ALTX. get_hist_list clears six ListBox controls and refills them in parallel
 * from each entry's six-field buffer. show_s5f1_hist then builds the grid on first use and sizes
 * it. show_s5f1_list copies item c of each ListBox into row c. The ListBoxes are public and act as
 * the shared row storage between the read step and the display step.
 */
using System;

namespace PrinoRix {
    //*****************************************************************************************************

    //S5F1 変化履歴表示クラス
    internal class class_s5f1_show {

        //定数定義

        //列数
        private const int N_CLM_S5F1 = 7;
        //列定義
        private const int CLM_S5F1_TIME   = 1; //日時
        /// <summary>
        /// Column indexes in the grid; column 0 holds the 1-based running number.
        /// </summary>
        private const int CLM_S5F1_NAME    = 2; //ｽﾃｰﾀｽ名
        private const int CLM_S5F1_ID   = 3; //ｽﾃｰﾀｽID
        private const int CLM_S5F1_ONOFF   = 4; //ON/OFF
        private const int CLM_S5F1_ALCD    = 5; //ｱﾗｰﾑｺｰﾄﾞ
        private const int CLM_S5F1_ALTX    = 6; //ｱﾗｰﾑﾒｯｾｰｼﾞ

        //変数定義

        //メインフォーム
        public formMain fm=null;
        public System.Windows.Forms.Form f_caller = null;

        //履歴Index
        private int hist_index = 0;
        //DGV情報
        private System.Drawing.Color HBG_CL;
        private System.Drawing.Color DBG_CL_DEFAULT;

        /// <summary>
        /// Stays 0 until the columns and headers have been built once.
        /// </summary>
        private int init_flag = 0;

        //履歴数
        private int hist_count = 0;

        //DGVタイトル
        private string[] header_S5F1 = new string[] { "番号", "日付時刻", "名前", "ALID", "ON/OFF", "ALCD", "ALTX" };
        /// <summary>
        /// Seven alignments to match N_CLM_S5F1 and header_S5F1.
        /// </summary>
        private System.Windows.Forms.DataGridViewContentAlignment[] alig_S5F1 = new System.Windows.Forms.DataGridViewContentAlignment[] {
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft
        };

        //DGV列数
        private int[] clm_size_S5F1 = new int[] { 
        5, 18, 28,  8, 7, 5, 40 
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

        //DGV LIST
        private System.Windows.Forms.DataGridView dgv = null;
        /// <summary>
        /// Item c of each of these six ListBoxes belongs to the same entry; get_hist_list clears
        /// and refills all six together.
        /// </summary>
        public System.Windows.Forms.ListBox h_id_list = new System.Windows.Forms.ListBox();
        public System.Windows.Forms.ListBox h_name_list = new System.Windows.Forms.ListBox();
        public System.Windows.Forms.ListBox h_alcd_list = new System.Windows.Forms.ListBox();
        public System.Windows.Forms.ListBox h_on_off_list = new System.Windows.Forms.ListBox();
        public System.Windows.Forms.ListBox h_altx_list = new System.Windows.Forms.ListBox();
        public System.Windows.Forms.ListBox dt_list = new System.Windows.Forms.ListBox();

        //表示開始 
        public void show_s5f1_hist(System.Windows.Forms.Form f,System.Windows.Forms.DataGridView dgv,int hx) {
            this.dgv = dgv;
            int e_flag=0;
            // The grid is pinned to the top-left corner before it is sized.
            dgv.Top = 0;

            int max_count=0;

            // The header colour comes from 103 and is kept in this local rather than in HBG_CL.
            System.Drawing.Color hbg_cl = class_dgv.get_title_color(103,0);
            hist_count = max_count=get_hist_list();
            if (hist_count <=0) {
                // The chained assignment sets both hist_count and e_flag to 1, while max_count
                // keeps the 0 that was returned.
                hist_count = e_flag = 1;
            }
            dgv.Left = 0;
            if (init_flag==0) {
                class_dgv.setup_dgv_width(dgv, N_CLM_S5F1, clm_size_S5F1, max_count, class_dgv.DEFAULT_ROWS);

                class_dgv.setup_datagridview(dgv,N_CLM_S5F1 , class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size_S5F1, header_S5F1, alig_S5F1,
                hbg_cl, DBG_CL_DEFAULT);

                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, max_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            // show_s5f1_list indexes the ListBox items from 0 to max_count - 1, so every list must
            // hold at least that many items.
            if (e_flag != 0) dgv[0, 0].Value = "---"; else show_s5f1_list(max_count);

            class_dgv.adjust_form_size_by_dgv(f,ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }

        //リスト表示
        private void show_s5f1_list(int count) {

            // The row count is set before the per-row writes, because those writes index rows
            // directly.
            dgv.RowCount = count;

            class_dgv.setup_dgv_align(dgv,count, alig_S5F1, N_CLM_S5F1);

            string onoff_str = "";
            for (int c = 0; c < count; c++) {
                dgv.Rows[c].Height = class_dgv.ROW_HEIGHT;
                dgv[0, c].Value = (c + 1).ToString();
                dgv[0, c].Selected = false;
                dgv[1, c].Value = dt_list.Items[c].ToString();
                dgv[2, c].Value = h_name_list.Items[c].ToString();
                dgv[3, c].Value = h_id_list.Items[c].ToString();
                // Only the exact text "1" shows as 発生; "0" or any other value shows as 復旧.
                if (h_on_off_list.Items[c].ToString() == "1") onoff_str = "発生"; else onoff_str = "復旧"; 
                dgv[4, c].Value = onoff_str;   
                dgv[5, c].Value = h_alcd_list.Items[c].ToString();    
                // ALTX is shown inside double quotes, so leading or trailing spaces stay visible.
                dgv[6, c].Value = "\""+h_altx_list.Items[c].ToString()+"\"";  
            }
            dgv[0, 0].Selected = true;
        }

        //履歴を読み出す
        private int get_hist_list() {
            int hist_OK_count = 0;

            int ret;
            UInt32 h_id = 0;
            string dt_str = "";

            // Clearing first keeps repeated calls from appending a second copy of the history.
            h_id_list.Items.Clear();
            h_name_list.Items.Clear();
            h_alcd_list.Items.Clear();
            h_on_off_list.Items.Clear();
            h_altx_list.Items.Clear();
            dt_list.Items.Clear();

            int hist_max = h_class.get_hist_count(103);

            // With no history all six lists stay empty and 0 is returned.
            if (hist_max <= 0) return 0;

            string[] buf = new string[6];

            // The lock and unlock share a tag; the break on a read error still reaches the unlock.
            h_class.lock_hist("class_s5f1_show.get_hist_list");
            for (int i = 0; i < hist_max; i++) {
                ret = h_class.get_hist_data(103, i, 6, buf);
                if (ret < 0) {
                    //DISK読込エラー
                    break;
                }
                dt_str = buf[0];
                // The ID must parse as a UInt32, or Convert throws FormatException or
                // OverflowException. It is stored back in normal form, so "007" becomes "7".
                h_id = Convert.ToUInt32(buf[1]);
                dt_list.Items.Add(dt_str);
                h_id_list.Items.Add(h_id.ToString());
                h_name_list.Items.Add(buf[2]);
                h_alcd_list.Items.Add(buf[3]);
                h_on_off_list.Items.Add(buf[4]);
                h_altx_list.Items.Add(buf[5]);

                hist_OK_count++;
            }
            h_class.unlock_hist("class_s5f1_show.get_hist_list");


            // Returns the count reported by get_hist_count; show_s5f1_hist uses it as the number
            // of rows to fill.
            return hist_max;
        }

        //色定義
        private void set_color() {
            HBG_CL = class_dgv.get_title_color(hist_index,0);

            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
        }
    } //end of "class class_s5f1_show".

}

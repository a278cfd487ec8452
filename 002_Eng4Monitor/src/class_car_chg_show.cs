/*
 * Reads change-history entries of kind 511 from the shared history store, expands each entry and
 * its per-slot records into rows, and shows them in a DataGridView sized to fit its form.
 * show_car_chg_hist drives the flow. get_hist_list fills hist_list and row_count while holding the
 * history lock. The grid columns are configured once per instance, the grid height is reset to
 * row_count on every call, and show_list then writes the cells. hist_count counts history entries
 * while row_count counts grid rows, and show_list relies on get_hist_list having just set both.
 * With no history the grid shows a single row holding "---".
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
    class class_car_chg_show
    {
        /* ======================== */
        /* 定数定義                 */
        /* ======================== */
        private const int N_CLM = 17;      // 列数
        /// <summary>
        /// Column indices into the grid. Column 0 holds the running entry number, and the columns
        /// up to CLM_LOC are written once per entry, on that entry's first row.
        /// </summary>
        private const int CLM_DT = 1;      // datetime
        private const int CLM_OPE = 2;     // operation
        private const int CLM_ID = 3;      // Cass-ID
        private const int CLM_STATE = 4;   // Cas-state
        private const int CLM_CAPACITY = 5;// Capacity
        private const int CLM_USAGE = 6;   // Usage

        // Slot
        private const int CLM_MAPST = 7;   // Map-Status
        private const int CLM_IDST = 8;    // ID-Status
        private const int CLM_ACCST = 9;   // Accessng-Status
        private const int CLM_LOC = 10;     // Location

        /// <summary>
        /// Columns from CLM_ORDER on describe one slot each, so an entry with several slots fills
        /// them on consecutive rows.
        /// </summary>
        private const int CLM_ORDER = 11;    // 順番
        private const int CLM_SLOTID = 12; // Slot-ID
        private const int CLM_SL_ST = 13;  // Slot-State
        private const int CLM_MID = 14;    // MD-ID
        private const int CLM_SUBSTID = 15;// Subst-ID
        private const int CLM_SUBLOC = 16; // Subst-Location

        /* ======================== */
        /* 変数定義                 */
        /* ======================== */
        //　historyリスト
        class_car_hist[] hist_list;
        /// <summary>
        /// hist_count is the number of history entries read; row_count is the number of grid rows
        /// they need, one per slot, or one for an entry without slots.
        /// </summary>
        int hist_count = 0;
        int row_count = 0;    // 列数

        // ---------------------
        // 見出し
        // ---------------------
        string[] header = new string[]
        {
            "番号",
            "日付時刻", 
            "ｵﾍﾟﾚｰｼｮﾝ",
            "CARID",
            "STATE", 
            "CAPACITY", 
            "USAGE", 
            "MAP_ST", 
            "ID_ST", 
            "ACC_ST", 
            "LOC", 
            "順位", 
            "SLOTID", 
            "SL_ST",
            "MID", 
            "SUBSTID",
            "SUBTLOC"
        };

        // ---------------------
        // ｶﾗﾑのalignment
        // ---------------------
        DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[]
        {
            DataGridViewContentAlignment.MiddleCenter,    // 番号
            DataGridViewContentAlignment.MiddleCenter,   // DT
            DataGridViewContentAlignment.MiddleCenter,   // operation
            DataGridViewContentAlignment.MiddleLeft,    // CARID
            DataGridViewContentAlignment.MiddleCenter, // STATE
            DataGridViewContentAlignment.MiddleCenter, // CAPACITY
            DataGridViewContentAlignment.MiddleCenter, // USAGE
            DataGridViewContentAlignment.MiddleCenter, // MAP_ST
            DataGridViewContentAlignment.MiddleCenter, // ID_ST
            DataGridViewContentAlignment.MiddleCenter, // ACC_ST
            DataGridViewContentAlignment.MiddleCenter, // LOC
            DataGridViewContentAlignment.MiddleCenter, // 順位
            DataGridViewContentAlignment.MiddleCenter, // SLOTID
            DataGridViewContentAlignment.MiddleCenter, // SL_ST
            DataGridViewContentAlignment.MiddleCenter, // MID
            DataGridViewContentAlignment.MiddleCenter, // SUBSTID
            DataGridViewContentAlignment.MiddleCenter, // SUBTLOC
        };

        // dgvの各カラムサイズ
        int[] clm_size = new int[]
        {
            5,   // 番号
            18,   // DT
            10,   // operation
            12,    // CARID
            6, // STATE
            10, // CAPACITY
            8, // USAGE
            6, // MAP_ST
            6, // ID_ST
            6, // ACC_ST
            10, // LOC
            5, // 順位
            6, // SLOTID
            5, // SL_ST
            6, // MID
            8, // SUBSTID
            8, // SUBTLOC
        };

         // 初期化フラグ
        int init_flag = 0;
        /// <summary>
        /// History store that get_hist_list reads from and locks.
        /// </summary>
        class_hist h_class = new class_hist();

        // ---------------------
        // car-hist-show
        // ---------------------
        public void show_car_chg_hist(Form f, DataGridView dgv,int hx, string id)
        {
            // The width and height produced by the form resize are kept in locals and dropped, and
            // no label is shown.
            int max_width = 0;
            int max_height = 0;

            show_car_chg_hist(f, dgv, null, hx, "", ref max_width, ref max_height, id);
        }

        // ---------------------------------------------
        // car-hist-show
        //
        // Form f 親フォーム
        // DataGridView dgv dgv
        // Label lab 
        // int hx 表示画面の形式  511:CarMove,512:CarChg
        //
        // lab_txt 
        // ref int 
        // max_width
        // ref int 
        // max_height
        // string id
        // ---------------------------------------------
        public void show_car_chg_hist(Form f,DataGridView dgv, Label lab, int hx,string lab_txt, ref int max_width,ref int max_height,string id)
        {
            // existflag becomes 1 when an id is given; in this method it only affects the title
            // color chosen by get_title_color.
            int existflag=0;
            int nodata_flag = 0;

            if (id != "")
                existflag = 1;

            hist_count = 0;

            Color c=Color.White;
            c = class_dgv.get_title_color(hx, existflag);
            // get_hist_list also recomputes row_count, which the height setup and show_list below
            // depend on.
            hist_count = get_hist_list();

            // With no entries one row is still needed, so both counts become 1 and the flag sends
            // control to the "---" placeholder instead of show_list.
            if (hist_count <= 0)
            {
                hist_count = row_count = 1;
                nodata_flag = 1;
            }

            // dgvの_top,_leftを、指定された物にする
            dgv.Left = 0;
            dgv.Top = 0;

            if(lab != null)
            {
                lab.Text = lab_txt;
                lab.Visible = true;
            }

            // Column widths, headers, alignment and colors are applied only on the first call for
            // this instance; later calls reuse the configured grid.
            if(init_flag==0)
            {
                class_dgv.setup_dgv_width(dgv,N_CLM, clm_size, hist_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, c, DBG_CL_DEFAULT);
                init_flag=1;
            }

            // The height follows row_count on every call, because the number of rows can change
            // between calls.
            class_dgv.setup_dgv_height(dgv,row_count,class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            if (nodata_flag != 0)
                dgv[0, 0].Value = "---";
            else
                show_list(dgv, hist_count);

            //　ウィンドウサイズ再計算
            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS,class_control_constant.FORM_H_MENU_OFFSET);

            dgv.Visible = true;
        }

        // ---------------------------------------------
        // 再生データを、このクラスで展開して取得
        // ---------------------------------------------
        int get_hist_list()
        {
            // row_count is reset here and rebuilt while parsing, so it matches the list just read.
            row_count = 0; 

            int ret = 0;
            // History kind 511 is read whatever hx the caller passed to show_car_chg_hist.
            hist_count = h_class.get_hist_count(511);
            if (hist_count > 0)
            {
                //-------------------
                // 共有領域の領域取得
                //-------------------
                hist_list = new class_car_hist[hist_count];

                // dataを受け取る
                string[] para = new string[256];

                // The lock is held for the whole read loop and released after it, so the entries
                // are read in one locked pass; the string names the holder.
                h_class.lock_hist("class_car_chg_show.get_hist_list");
                for (int i = 0; i < hist_count; i++)
                {
                    // -----------------------
                    // 再生データの受け取り
                    // -----------------------
                    ret = h_class.get_hist_data(511, i, 256, para);

                    // A negative return ends the loop early; the unlock below still runs.
                    if (ret < 0)
                    {
                        break;
                    }

                    // -----------------------
                    // historyクラスに設定する
                    // -----------------------
                    hist_list[i] = new class_car_hist();

                    // Each record is a flat string array in fixed order: ten entry fields, then
                    // the slot count, then five fields per slot. For example, a slot count of "2"
                    // places the two slots at para[11..15] and para[16..20] and adds 2 to
                    // row_count.
                    int x = 0;
                    hist_list[i].date_time = para[x++];
                    hist_list[i].operation = para[x++];
                    hist_list[i].id = para[x++];
                    hist_list[i].state = para[x++];
                    hist_list[i].capacity = para[x++];
                    hist_list[i].usage = para[x++];
                    hist_list[i].map_status = para[x++];
                    hist_list[i].id_status = para[x++];
                    hist_list[i].acc_status = para[x++];
                    hist_list[i].location = para[x++];
                    hist_list[i].slot_count = para[x++];

                    // The slot count arrives as text and is parsed here; it decides how many more
                    // para entries belong to this record.
                    int sc = Convert.ToInt32(hist_list[i].slot_count);
                    if (sc > 0)
                    {
                        hist_list[i].slot_list = new class_car_slot_hist[sc];
                        for(int j=0;j<sc;j++)
                        {
                            hist_list[i].slot_list[j] = new class_car_slot_hist();
                            hist_list[i].slot_list[j].slot_id = para[x++];
                            hist_list[i].slot_list[j].state = para[x++];
                            hist_list[i].slot_list[j].mid = para[x++];
                            hist_list[i].slot_list[j].subst_id = para[x++];
                            hist_list[i].slot_list[j].location = para[x++];
                            row_count++;
                        }
                    }
                    else
                    {
                        // An entry without slots still takes one grid row.
                        row_count++;
                    }
                }
                h_class.unlock_hist("class_car_chg_show.get_hist_list");
            }
            // Returns the entry count, not the row count; row_count stays in the field for the
            // caller.
            return hist_count;
        }
        
        // ------------------------
        // DataGridを設定する
        // ------------------------
        void show_list(DataGridView dgv,int hist_count)
        {
            // k is the grid row being written while i walks the entries. An entry takes as many
            // rows as it has slots, at least one, so k advances separately from i.
            dgv.RowCount = row_count;
            int k = 0;

            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);    // 左寄せ・右寄せの位置調整
            for (int i=0;i<hist_count;i++)
            {
                // Each entry's first row gets the fixed height here. Its number (counted from 1),
                // time, operation and id are written on that row.
                dgv.Rows[k].Height = class_dgv.ROW_HEIGHT;

                // 一応、全データを書いてみる
                dgv[0, k].Value = ((i+1).ToString());
                dgv[CLM_DT, k].Value = hist_list[i].date_time;
                dgv[CLM_OPE, k].Value = hist_list[i].operation;
                dgv[CLM_ID, k].Value = hist_list[i].id;

                // delete以外であれば一応データを設定する
                if (hist_list[i].operation != "delete")
                {
                    // A "delete" entry shows only number, time, operation and id, and takes a
                    // single row.
                    dgv[CLM_STATE, k].Value = hist_list[i].state.ToString();
                    dgv[CLM_CAPACITY, k].Value = hist_list[i].capacity.ToString();
                    dgv[CLM_USAGE, k].Value = hist_list[i].usage;
                    dgv[CLM_MAPST, k].Value = hist_list[i].map_status.ToString();
                    dgv[CLM_IDST, k].Value = hist_list[i].id_status.ToString();
                    dgv[CLM_ACCST, k].Value = hist_list[i].acc_status.ToString();
                    dgv[CLM_LOC, k].Value = hist_list[i].location;

                    // Slot j goes on row k with order j counted from 0, and the k++ in the last
                    // column moves to the next row. For example, an entry starting at row 4 with 3
                    // slots writes rows 4, 5 and 6 and leaves k at 7.
                    int sc = Convert.ToInt32(hist_list[i].slot_count);
                    if (sc > 0)
                    {
                        for (int j = 0; j < sc; j++)
                        {
                            dgv[CLM_ORDER, k].Value = j.ToString();
                            dgv[CLM_SLOTID, k].Value = hist_list[i].slot_list[j].slot_id;
                            dgv[CLM_SL_ST, k].Value = hist_list[i].slot_list[j].state;
                            dgv[CLM_MID, k].Value = hist_list[i].slot_list[j].mid;
                            dgv[CLM_SUBSTID, k].Value = hist_list[i].slot_list[j].subst_id;
                            dgv[CLM_SUBLOC, k++].Value = hist_list[i].slot_list[j].location;
                        }
                    }
                    else
                    {
                        // Without slots the entry keeps its single row.
                        k++;
                    }
                }
                else
                {
                    k++;
                }
            }
            // Selects the first cell so the view starts at the top.
            dgv[0, 0].Selected = true;
        }

        // 色　dgv初期化用
        private static Color DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

    }
}

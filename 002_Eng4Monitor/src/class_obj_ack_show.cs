/*
 * Reads acknowledgement history records for a history index from class_hist and shows them in a
 * DataGridView, in one of four layouts: plain ACK, ACK with an ID column, ACK with recipe status
 * and version, and ACK with a port per error. Every show method follows the same path. It counts
 * the records, then reads each one under lock_hist/unlock_hist into the shared list fields and
 * counts display rows. It then builds or resizes the grid through class_dgv, fills the cells,
 * places the label and lets class_dgv size the form. A record with N errors takes N grid rows and
 * a record with none takes one, so the grid can hold more rows than there are records. The list
 * fields and column arrays are instance state shared by all four methods, and show_obj_id_ack_hist
 * rewrites column 2 of its arrays in place.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace PrinoRix
{
    /// <summary>
    /// Keeps one column definition set per layout. In each set the header, alignment and size
    /// arrays must have exactly the matching N_CLM_ count of entries, because class_dgv receives
    /// the count and the arrays as separate arguments.
    /// </summary>
    class class_obj_ack_show
    {
        /// <summary>
        /// Data cell background, reassigned to white at the start of every show call before it is
        /// handed to setup_datagridview.
        /// </summary>
        private Color DBG_CL_DEFAULT;
        /// <summary>
        /// Header background, taken from class_dgv.get_title_color for the history index, except in
        /// show_obj_w_ack_hist, which assigns a fixed colour.
        /// </summary>
        private Color HBG_CL;

        private Form     f_caller = null;
        private int      hist_index = 0;
        /// <summary>
        /// Stays 0 until the first show_obj_ack_hist call builds its columns. After that, calls on
        /// this instance only resize and refill rows, so the OBJ_ACK headers, widths and colours
        /// are applied once per instance.
        /// </summary>
        private int      init_flag = 0;
        /// <summary>
        /// Record count of the latest read. It is forced to 1 when the history is empty, and that 1
        /// is what the show methods then return.
        /// </summary>
        private int      hist_count = 0;

        /// <summary>
        /// Source of all history records; each read pass is bracketed by its lock_hist/unlock_hist
        /// pair.
        /// </summary>
        private class_hist h_class = new class_hist();

        const int N_CLM_OBJ_ACK = 6;
        private string[] header_OBJ_ACK = {
            "番号", "日付時刻", "ACK", "順位", "ERR CODE", "ERR_TEXT"
        };
        private DataGridViewContentAlignment[] alig_OBJ_ACK = {
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft
        };
                                         //     5     18      6       6       10      12   //
        private int[] clm_size_OBJ_ACK = { 5,    18,     6,      6,      10,     12 };

        /// <summary>
        /// Per-record values filled while reading and consumed by the fill loop of the same call.
        /// Each show method reallocates these lists at hist_count length before reading, so values
        /// from an earlier call are never displayed.
        /// </summary>
        private string[] dt_list;
        private string[] ack_list;
        /// <summary>
        /// One entry per record: count holds the record's error count, and list holds its code/text
        /// entries (plus port in the port layout).
        /// </summary>
        private mobj_error_list[] err_list;

        const int N_CLM_OBJ_ID_ACK = 7;
        /// <summary>
        /// Column 2 header and width are overwritten with the clm2_str and clm2_size arguments on
        /// every show_obj_id_ack_hist call.
        /// </summary>
        private string[] header_OBJ_ID_ACK = {
            "番号", "日付時刻", "CJID", " ACK", "順位", "ERR CODE", "ERR_TEXT"
        };
        private DataGridViewContentAlignment[] alig_OBJ_ID_ACK = {
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft
        };

                                         //    5      18       12      6       6       10      12      //
        private int[] clm_size_OBJ_ID_ACK = { 5,     18,      12,     6,      6,      10,     12 };

        /// <summary>
        /// CJID value per record, read from field 1 of each record in the ID layout.
        /// </summary>
        private string[] id_list;


        const int N_CLM_OBJ_W_ACK = 8;
        private string[] header_OBJ_W_ACK = {
            "番号", "日付時刻", "RCPSTAT", "RCPVERS", " ACK", "順位", "ERR CODE", "ERR_TEXT"
        };
        private DataGridViewContentAlignment[] alig_OBJ_W_ACK = {
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft
        };
                                         //     5     18      8        12      6       6       10      12     //
        private int[] clm_size_OBJ_W_ACK = {  5,     18,     8,       12,     6,      6,      10,     12 };

        /// <summary>
        /// RCPSTAT and RCPVERS per record for the W_ACK layout, read from fields 1 and 2.
        /// </summary>
        private string[] st_list;
        private string[] ver_list;


        const int N_CLM_PORT_OBJ_ACK = 7;
        private string[] header_PORT_OBJ_ACK = {
            "番号", "日付時刻", "ACK", "順位", "PORT", "ERR CODE", "ERR_TEXT"
        };
        
        private DataGridViewContentAlignment[] alig_PORT_OBJ_ACK = {
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleLeft
        };
                                         //     5     18       6       6       6       10      12     //
        private int[] clm_size_PORT_OBJ_ACK = { 5,     18,      6,      6,      6,      10,     12 };

        /// <summary>
        /// Short form for callers without a label. It records the form and index, then delegates
        /// with a null label, empty text and zeroed max_width/max_height, so the grid lands at the
        /// form's top-left and the size results stay local.
        /// </summary>
        public int show_obj_ack_hist( 
                       Form form,
                       DataGridView dgv,
                       int hx) 
        {
            f_caller   = form;
            hist_index = hx;

            int max_width = 0;
            int max_height = 0;

            return(show_obj_ack_hist(form, dgv, null, hx, "", ref max_width, ref max_height));
        }

        /// <summary>
        /// Shows the plain ACK layout. Record fields are [0] time, [1] ACK, [2] error count, then
        /// one code/text pair per error. Returns the record count, 1 for an empty history (shown as
        /// a single '---' row), or -1 when a record read fails.
        /// </summary>
        public int show_obj_ack_hist( 
                       Form form,
                       DataGridView dgv,
                       Label lab,
                       int hx,
                       string lab_text,
                       ref int max_width,
                       ref int max_height
                        ) 
        {
            f_caller = form;
			
			DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 1);

            int rtn_s    = 0;
            int disp_cnt = 0;
            int ix = 0;

            // A zero or negative count skips reading entirely. It leaves one display row, and
            // rtn_s = -1 makes the fill step write '---' instead of data.
            hist_count = h_class.get_hist_count(hx);		// 全体構成数

            if(hist_count <= 0) {
                disp_cnt = 1;
                hist_count = 1;
                rtn_s = -1;
            }

            if(rtn_s == 0) {
                // Receives one record's fields; 256 is also the size given to get_hist_data. In
                // this layout a record uses 3 + 2 × errors fields.
                string[] t_arry = new string[256];

                dt_list = new string[hist_count];
                ack_list = new string[hist_count];
                err_list = new mobj_error_list[hist_count];

                // The lock is held across all record reads of this pass. It is released after the
                // loop, including when a failed read breaks out early.
                h_class.lock_hist("class_obj_ack_show.show_obj_ack_hist");
                // ----------------
                // 設定取得
                // ----------------
                for(int i=0; i<hist_count; i++) {

                    ix = h_class.get_hist_data(hx, i, 256, t_arry);
                    // A negative result stops reading. The lock is still released, and the method
                    // then returns -1 without touching the grid.
                    if(ix < 0) {
                        break;
                    }
                    err_list[i] = new mobj_error_list();                        

                    dt_list[i]  = t_arry[0];   // Time
                    ack_list[i] = t_arry[1];  // ACK

                    int ixxx = 2;

                    // Field 2 holds the error count, and the pairs follow it. Example: fields
                    // time, ACK, '2', c1, t1, c2, t2 give two errors read from indices 3–4 and 5–6
                    // and add two display rows.
                    int err_cnt = Convert.ToInt32(t_arry[ixxx++]);
                    err_list[i].count = err_cnt;
                    // Each error becomes its own grid row, and a record with no errors still takes
                    // one row, so disp_cnt is the sum of max(1, errors). Records with 0, 2 and 1
                    // errors give 1 + 2 + 1 = 4 rows.
                    if(err_cnt > 0) {
                        err_list[i].list = new mobj_error[err_cnt];

                        for(int j=0; j<err_cnt; j++) {
                            err_list[i].list[j] = new mobj_error();

                            err_list[i].list[j].err_code = t_arry[ixxx++];
                            err_list[i].list[j].err_text = t_arry[ixxx++];

                            disp_cnt++;
                        }

                    } else disp_cnt++;

                }

                h_class.unlock_hist("class_obj_ack_show.show_obj_ack_hist");
            }

            // ix stays 0 when reading was skipped for an empty history, so only a failed record
            // read returns here.
            if(ix < 0) return(-1); // エラーの場合はリターン


            // ----------------
            // 初期化
            // ----------------
            if(init_flag == 0) {
                // Widths, headers, alignments and colours are applied only on this instance's
                // first call. Later calls reuse them and change only the row count below.
                class_dgv.setup_dgv_width(dgv, N_CLM_OBJ_ACK, clm_size_OBJ_ACK, disp_cnt, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                class_dgv.setup_datagridview(
                                dgv, 
                                N_CLM_OBJ_ACK,                       // columns; 
                                class_dgv.DEFAULT_ROWS,     // 初期表示行
                                8,                          // 一度に表示する行
                                class_dgv.ROW_HEIGHT,
                                false,
                                clm_size_OBJ_ACK,
                                header_OBJ_ACK,
                                alig_OBJ_ACK,
                                 HBG_CL,
                                DBG_CL_DEFAULT
                            ) ;
                init_flag = 1;

            }

            // Height, row count and alignment are redone on every call because disp_cnt changes
            // with the number of errors.
            class_dgv.setup_dgv_height(dgv, disp_cnt, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            dgv.RowCount = disp_cnt;
            class_dgv.setup_dgv_align(dgv, disp_cnt, alig_OBJ_ACK, N_CLM_OBJ_ACK);
            dgv.Left = 0;
            dgv.Top = 0;

            // With a label, the label goes max_height plus the offset down the form and the grid
            // sits directly under it. Without one, the grid stays at the top-left.
            if(lab != null) {
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;	// LABEL 配置
                lab.Left = class_control_constant.LAB_X_OFFSET;
                dgv.Top = lab.Top + lab.Height;
            }

            class_dgv.setup_dgv_align(dgv, disp_cnt, alig_OBJ_ACK, N_CLM_OBJ_ACK);


            // -----------------------
            // データ表示
            // -----------------------
            if(rtn_s == 0) {
                // clm_n is the grid row and i the record, and clm_n runs ahead of i by the extra
                // error rows. Example: with errors 0, 2, 1, records 1–3 start at rows 0, 1 and 3.
                int clm_n = 0;

                for(int i=0; i<hist_count; i++) {
                    dgv.Rows[clm_n].Height = class_dgv.ROW_HEIGHT;
                    
                    // Record number, time and ACK go only on the first row of the record's group.
                    // The error rows below it carry only the order, code and text.
                    dgv[0, clm_n].Value = ((i+1).ToString());            // 番号               
                    dgv[1, clm_n].Value = (dt_list[i]);                  // 設定時刻        
                    dgv[2, clm_n].Value = (ack_list[i]);                 // ACK       
                    
                    if(err_list[i].count > 0) {
                        for(int j=0; j<err_list[i].count; j++) {
                            dgv.Rows[clm_n].Height = class_dgv.ROW_HEIGHT;

                            // The order column is the 0-based error position within its record,
                            // while column 0 is the 1-based record position.
                            dgv[3, clm_n].Value = (j.ToString());                   // 順位
                            dgv[4, clm_n].Value = (err_list[i].list[j].err_code);   // err code
                            dgv[5, clm_n].Value = (err_list[i].list[j].err_text);   // err text
                            
                            clm_n++;
                        }
                    } else {
                        clm_n++;
                    }

                }
                
            } else {
                 // Empty history: only the first cell of the single counted row is set.
                 dgv[0,0].Value = ("---");
            }

            // disp_cnt is at least 1 on every path that reaches here, so row 0 exists.
            dgv[0,0].Selected = true;
            

            // Uses the form stored in f_caller at the start of this call. max_width and max_height
            // go by ref, so whatever this call leaves in them reaches the caller.
            class_dgv.adjust_form_size_by_dgv(f_caller,
                                      ref max_width,
                                      ref max_height,
                                      dgv,
                                      class_dgv.DEFAULT_ROWS,
                                      class_control_constant.FORM_H_MENU_OFFSET
                                      );

            

            
            if(lab != null) {
                lab.Text = lab_text;
                lab.Visible = true;
            }
            
            dgv.Visible = true;

            // Returns the record count, not the grid row count.
            return(hist_count);
        }


        /// <summary>
        /// Shows the ID layout. Record fields are [0] time, [1] CJID, [2] ACK, [3] error count,
        /// then code/text pairs, and clm2_str and clm2_size give the CJID column's header and
        /// width. Unlike show_obj_ack_hist, it rebuilds the columns on every call and uses lab
        /// without a null check, so lab must be supplied.
        /// </summary>
        public int show_obj_id_ack_hist(
                       Form form,
                       DataGridView dgv,
                       Label lab,
                       int hx,
                       string lab_text,
                       ref int max_width,
                       ref int max_height,
                       string clm2_str,
                       int    clm2_size)
        {
            int rtn_s    = 0;
            
            // Column 2 is centred for hx 313 or 441 and left-aligned for any other index. The
            // choice is written into the shared alignment array and stays until the next call.
            if(hx == 313 || hx == 441) 	       
                alig_OBJ_ID_ACK[2] = DataGridViewContentAlignment.MiddleCenter;
            else
                alig_OBJ_ID_ACK[2] = DataGridViewContentAlignment.MiddleLeft;
            
            // These writes persist in the instance arrays, so the header and width in use are
            // always those of the latest call.
            header_OBJ_ID_ACK[2]    = clm2_str;
            clm_size_OBJ_ID_ACK[2]  = clm2_size;

			DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 1);

            int disp_cnt   = 0;
            // データ作成
            // ----------------
            // データ数取得
            // ---------------

            int ix = 0;

            hist_count = h_class.get_hist_count(hx);		// 全体構成数

            if(hist_count <= 0) {
                disp_cnt = 1;
                hist_count = 1;
                rtn_s = -1;

            }

            if(rtn_s == 0) {
                string[] t_arry = new string[256];

                dt_list = new string[hist_count];
                id_list = new string[hist_count];
                ack_list = new string[hist_count];
                
                err_list = new mobj_error_list[hist_count];

                h_class.lock_hist("class_obj_ack_show.show_obj_id_ack_hist");
                
                // ----------------
                // 設定取得
                // ----------------
                for(int i=0; i<hist_count; i++) {

                    ix = h_class.get_hist_data(hx, i, 256, t_arry);
                    if(ix < 0) {
                        break;
                    }
                    err_list[i] = new mobj_error_list();                        

                    dt_list[i] = t_arry[0];   // Time
                    id_list[i] = t_arry[1];  // ID
                    ack_list[i] = t_arry[2];  // ACK

                    // Errors start one field later than in the plain layout because of the CJID
                    // field. Example: an error count of 1 reads its code and text from indices 4
                    // and 5.
                    int ixxx = 3;

                    int err_cnt = Convert.ToInt32(t_arry[ixxx++]);
                    err_list[i].count = err_cnt;
                    if(err_cnt > 0) {
                        err_list[i].list = new mobj_error[err_cnt];

                        for(int j=0; j<err_cnt; j++) {
                            err_list[i].list[j] = new mobj_error();

                            err_list[i].list[j].err_code = t_arry[ixxx++];
                            err_list[i].list[j].err_text = t_arry[ixxx++];

                            disp_cnt++;
                        }

                    } else disp_cnt++;

                }

                h_class.unlock_hist("class_obj_ack_show.show_obj_id_ack_hist");
            }

            if(ix < 0) return(-1); // エラーの場合はリターン


            // ----------------
            // 表示領域作成
            // ----------------
             class_dgv.setup_dgv_width(dgv, N_CLM_OBJ_ID_ACK, clm_size_OBJ_ID_ACK, disp_cnt, class_dgv.DEFAULT_ROWS);
            dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            
            // No init_flag guard here: the columns are rebuilt on every call, so the column 2
            // header, width and alignment set above take effect each time.
            class_dgv.setup_datagridview(
                            dgv,
                            N_CLM_OBJ_ID_ACK,                      // columns; 
                            class_dgv.DEFAULT_ROWS,     // 初期表示行
                            8,                          // 一度に表示する行
                            class_dgv.ROW_HEIGHT,
                            false,
                            clm_size_OBJ_ID_ACK,
                            header_OBJ_ID_ACK,
                            alig_OBJ_ID_ACK,
                             HBG_CL,
                            DBG_CL_DEFAULT
                        ) ;

            class_dgv.setup_dgv_height(dgv, disp_cnt, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            
            dgv.RowCount = disp_cnt;
            class_dgv.setup_dgv_align(dgv, disp_cnt, alig_OBJ_ID_ACK, N_CLM_OBJ_ID_ACK);

            // The label is placed first from max_height as passed in, and the grid goes directly
            // under it.
            lab.Top = max_height + class_control_constant.LAB_T_OFFSET;	// LABEL 配置
            lab.Left = class_control_constant.LAB_X_OFFSET;

            dgv.Left = 0;
            dgv.Top  = lab.Top + lab.Height;

            // -----------------------
            // データ表示
            // -----------------------
            if(rtn_s == 0) {
                int clm_n = 0;

                // Same row grouping as the plain layout, shifted one column right by CJID. Order,
                // code and text land in columns 4–6.
                for(int i=0; i<hist_count; i++) {
                    dgv.Rows[clm_n].Height = class_dgv.ROW_HEIGHT;
                    
                    dgv[0, clm_n].Value = ((i+1).ToString());            // 番号               
                    dgv[1, clm_n].Value = (dt_list[i]);                  // 設定時刻        
                    dgv[2, clm_n].Value = ("-");                 // CJID       
                    dgv[2, clm_n].Value = (id_list[i]);                 // CJID       
                    dgv[3, clm_n].Value = (ack_list[i]);                 // ACK       
                    
                    if(err_list[i].count > 0) {
                        for(int j=0; j<err_list[i].count; j++) {
                            dgv[4, clm_n].Value = (j.ToString());                   // 順位
                            dgv[5, clm_n].Value = (err_list[i].list[j].err_code);   // err code
                            dgv[6, clm_n].Value = (err_list[i].list[j].err_text);   // err text
                            
                            clm_n++;
                        }
                    } else {
                        clm_n++;
                    }

                }
                
            } else {
                 dgv[0,0].Value = ("---");
            }

            dgv[0,0].Selected = true;

            class_dgv.adjust_form_size_by_dgv(form,
                                      ref max_width,
                                      ref max_height,
                                      dgv,
                                      class_dgv.DEFAULT_ROWS,
                                      class_control_constant.FORM_H_MENU_OFFSET
                                      );

            lab.Text = lab_text;
            
            dgv.Visible = true;
            lab.Visible = true;

            return(hist_count);
        }

        
        /// <summary>
        /// Shows the recipe layout. Fields are [0] time, [1] RCPSTAT, [2] RCPVERS, [3] ACK, [4]
        /// error count, then code/text pairs. It uses a fixed light header colour instead of
        /// get_title_color, leaves the header alignment to class_dgv, rebuilds the columns on each
        /// call and uses lab without a null check.
        /// </summary>
        public int show_obj_w_ack_hist(
                        Form form,
                       DataGridView dgv,
                       Label lab,
                       int hx,
                       string lab_text,
                       ref int max_width,
                       ref int max_height
                       )
        {            
			DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = Color.FromArgb(200, 255, 255);

            int rtn_s    = 0;
            int disp_cnt = 0;
            int ix = 0;

            hist_count = h_class.get_hist_count(hx);		// 全体構成数

            if(hist_count <= 0) {
                disp_cnt = 1;
                hist_count = 1;
                rtn_s = -1;

            }

            if(rtn_s == 0) {
                string[] t_arry = new string[256];

                dt_list = new string[hist_count];
                st_list = new string[hist_count];
                ver_list = new string[hist_count];
                ack_list = new string[hist_count];
                
                err_list = new mobj_error_list[hist_count];

                h_class.lock_hist("class_obj_ack_show.show_obj_w_ack_hist");
                
                // ----------------
                // 設定取得
                // ----------------
                for(int i=0; i<hist_count; i++) {
                    ix = h_class.get_hist_data(hx, i, 256, t_arry);
                    if(ix < 0) {
                        break;
                    }
                    err_list[i] = new mobj_error_list();                        
                    dt_list[i]  = t_arry[0];      // Time
                    st_list[i]  = t_arry[1];// stat 
                    ver_list[i] = t_arry[2]; // ver
                    ack_list[i] = t_arry[3];  // ACK

                    // With two extra fields before ACK, errors start at index 5. Example: a record
                    // with one error reads its code from 5 and its text from 6.
                    int ixxx = 4;

                    int err_cnt = Convert.ToInt32(t_arry[ixxx++]);
                    err_list[i].count = err_cnt;
                    if(err_cnt > 0) {
                        err_list[i].list = new mobj_error[err_cnt];

                        for(int j=0; j<err_cnt; j++) {
                            err_list[i].list[j] = new mobj_error();

                            err_list[i].list[j].err_code = t_arry[ixxx++];
                            err_list[i].list[j].err_text = t_arry[ixxx++];

                            disp_cnt++;
                        }

                    } else disp_cnt++;

                }

                h_class.unlock_hist("class_obj_ack_show.show_obj_w_ack_hist");
            }

            if(ix < 0) return(-1); // エラーの場合はリターン

            // ----------------
            // 表示領域作成
            // ----------------
            class_dgv.setup_dgv_width(dgv, N_CLM_OBJ_W_ACK, clm_size_OBJ_W_ACK, disp_cnt, class_dgv.DEFAULT_ROWS);
            
            // Rebuilt on every call from the eight-column W_ACK arrays.
            class_dgv.setup_datagridview(
                            dgv,
                            N_CLM_OBJ_W_ACK,                      // columns; 
                            class_dgv.DEFAULT_ROWS,     // 初期表示行
                            8,                          // 一度に表示する行
                            class_dgv.ROW_HEIGHT,
                            false,
                            clm_size_OBJ_W_ACK,
                            header_OBJ_W_ACK,
                            alig_OBJ_W_ACK,
                             HBG_CL,
                            DBG_CL_DEFAULT
                        ) ;

            class_dgv.setup_dgv_height(dgv, disp_cnt, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            
            dgv.RowCount = disp_cnt;
            class_dgv.setup_dgv_align(dgv, disp_cnt, alig_OBJ_W_ACK, N_CLM_OBJ_W_ACK);

            lab.Top = max_height + class_control_constant.LAB_T_OFFSET;	// LABEL 配置
            lab.Left = class_control_constant.LAB_X_OFFSET;

            dgv.Left = 0;
            dgv.Top  = lab.Top + lab.Height;

            // -----------------------
            // データ表示
            // -----------------------
            if(rtn_s == 0) {
                int clm_n = 0;

                // Record values fill columns 0–4 on the first row of each group, and error rows
                // fill columns 5–7.
                for(int i=0; i<hist_count; i++) {
                    dgv.Rows[clm_n].Height = class_dgv.ROW_HEIGHT;
                    
                    dgv[0, clm_n].Value = ((i+1).ToString());           // 番号               
                    dgv[1, clm_n].Value = (dt_list[i]);                 // 設定時刻        
                    dgv[2, clm_n].Value = (st_list[i]);                  // RCPSTAT   
                    dgv[3, clm_n].Value = (ver_list[i]);                 // RCPVERS   
                    dgv[4, clm_n].Value = (ack_list[i]);                 // ACK       
                    
                    if(err_list[i].count > 0) {
                        for(int j=0; j<err_list[i].count; j++) {
                            dgv.Rows[clm_n].Height = class_dgv.ROW_HEIGHT;
                            dgv[5, clm_n].Value = (j.ToString());                   // 順位
                            dgv[6, clm_n].Value = (err_list[i].list[j].err_code);   // err code
                            dgv[7, clm_n].Value = (err_list[i].list[j].err_text);   // err text
                            
                            clm_n++;
                        }
                    } else {
                        clm_n++;
                    }

                }
                
            } else {
                 dgv[0,0].Value = ("---");
            }

            dgv[0,0].Selected = true;

            class_dgv.adjust_form_size_by_dgv(form,
                                      ref max_width,
                                      ref max_height,
                                      dgv,
                                      class_dgv.DEFAULT_ROWS,
                                      class_control_constant.FORM_H_MENU_OFFSET
                                      );

            lab.Text = lab_text;
            
            dgv.Visible = true;
            lab.Visible = true;

            return(hist_count);
        }


        /// <summary>
        /// Shows the port layout. Fields are [0] time, [1] ACK, [2] error count, then one
        /// port/code/text triple per error. It rebuilds the columns on each call and uses lab
        /// without a null check. class_port_obj_ack_show holds a variant with a label-free entry
        /// point and one-time column setup.
        /// </summary>
        public int show_port_obj_ack_hist(
                       Form form,
                       DataGridView dgv,
                       Label lab,
                       int hx,
                       string lab_text,
                       ref int max_width,
                       ref int max_height)
        {            
			DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 1);

            int rtn_s    = 0;
            int disp_cnt = 0;
            int ix = 0;

            hist_count = h_class.get_hist_count(hx);		// 全体構成数

            if(hist_count <= 0) {
                disp_cnt = 1;
                hist_count = 1;
                rtn_s = -1;

            }
			
            if(rtn_s == 0) {
                string[] t_arry = new string[256];

                dt_list  = new string[hist_count];
                ack_list = new string[hist_count];
                
                err_list = new mobj_error_list[hist_count];


                h_class.lock_hist("class_obj_ack_show.show_port_obj_ack_hist");
                // ----------------
                // 設定取得
                // ----------------
                for(int i=0; i<hist_count; i++) {
                    ix = h_class.get_hist_data(hx, i, 256, t_arry);
                    if(ix < 0) break;
                    
                    err_list[i] = new mobj_error_list();                        

                    dt_list[i] = t_arry[0];   // Time
                    ack_list[i] = t_arry[1];  // ACK

                    int ixxx = 2;

                    // Three fields per error here. Example: a count of '2' reads port, code and
                    // text from indices 3–5 and 6–8, giving two grid rows.
                    int err_cnt = Convert.ToInt32(t_arry[ixxx++]);
                    err_list[i].count = err_cnt;
                    if(err_cnt > 0) {
                        err_list[i].list = new mobj_error[err_cnt];

                        for(int j=0; j<err_cnt; j++) {
                            err_list[i].list[j] = new mobj_error();

                            err_list[i].list[j].port     = t_arry[ixxx++];
                            err_list[i].list[j].err_code = t_arry[ixxx++];
                            err_list[i].list[j].err_text = t_arry[ixxx++];

                            disp_cnt++;
                        }

                    } else {
                        disp_cnt++;
                    }

                }


                h_class.unlock_hist("class_obj_ack_show.show_port_obj_ack_hist");

            }

	        // Only a failed record read makes ix negative, and the lock has already been released
	        // by this point.
	        if(ix < 0) return(-1); // エラーの場合はリターン

            // ----------------
            // 表示領域作成
            // ----------------
            class_dgv.setup_dgv_width(dgv, N_CLM_PORT_OBJ_ACK, clm_size_PORT_OBJ_ACK, disp_cnt, class_dgv.DEFAULT_ROWS);
            dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            
            class_dgv.setup_datagridview(
                            dgv,
                            N_CLM_PORT_OBJ_ACK,                      // columns; 
                             class_dgv.DEFAULT_ROWS,     // 初期表示行
                            8,                          // 一度に表示する行
                            class_dgv.ROW_HEIGHT,
                            false,
                            clm_size_PORT_OBJ_ACK,
                            header_PORT_OBJ_ACK,
                            alig_PORT_OBJ_ACK,
                             HBG_CL,
                            DBG_CL_DEFAULT
                        ) ;

            class_dgv.setup_dgv_height(dgv, disp_cnt, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            
            dgv.RowCount = disp_cnt;
            class_dgv.setup_dgv_align(dgv, disp_cnt, alig_PORT_OBJ_ACK, N_CLM_PORT_OBJ_ACK);

            lab.Top = max_height + class_control_constant.LAB_T_OFFSET;	// LABEL 配置
            lab.Left = class_control_constant.LAB_X_OFFSET;

            dgv.Left = 0;
            dgv.Top = lab.Top + lab.Height;

            class_dgv.setup_dgv_align(dgv, disp_cnt, alig_PORT_OBJ_ACK, N_CLM_PORT_OBJ_ACK);

            // -----------------------
            // データ表示
            // -----------------------
            if(rtn_s == 0) {
                int clm_n = 0;

                // The port goes in column 4, between order and code, on every error row.
                for(int i=0; i<hist_count; i++) {
                    dgv.Rows[clm_n].Height = class_dgv.ROW_HEIGHT;
                    
                    dgv[0, clm_n].Value = ((i+1).ToString());            // 番号               
                    dgv[1, clm_n].Value = (dt_list[i]);                   // 設定時刻        
                    dgv[2, clm_n].Value = (ack_list[i]);                  //  ACK   
                    
                    if(err_list[i].count > 0) {
                        for(int j=0; j<err_list[i].count; j++) {
                            dgv.Rows[clm_n].Height = class_dgv.ROW_HEIGHT;
                            dgv[3, clm_n].Value = (j.ToString());                   // 順位
                            dgv[4, clm_n].Value = (err_list[i].list[j].port);       // port
                            dgv[5, clm_n].Value = (err_list[i].list[j].err_code);   // err code
                            dgv[6, clm_n].Value = (err_list[i].list[j].err_text);   // err text
                            
                            clm_n++;
                        }
                    } else {
                        clm_n++;
                    }

                }
                
            } else {
                 dgv[0,0].Value = ("---");
            }

            dgv[0,0].Selected = true;

            class_dgv.adjust_form_size_by_dgv(form,
                                      ref max_width,
                                      ref max_height,
                                      dgv,
                                      class_dgv.DEFAULT_ROWS,
                                      class_control_constant.FORM_H_MENU_OFFSET
                                      );

            lab.Text = lab_text;
            
            dgv.Visible = true;
            lab.Visible = true;

            return(hist_count);
        }

    }
}

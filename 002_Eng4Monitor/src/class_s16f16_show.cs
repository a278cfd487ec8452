/*
 * Reads every stored S16F16 history entry for one history index and lays the entries out in an
 * eight-column DataGridView, optionally under a caption label. Each entry's record is a flat
 * string array with a date-time, a counted list of IDs, an ACK value and a counted list of error
 * code/text pairs. These are parsed into parallel per-entry arrays while the history is locked,
 * then written into the grid. One entry spans several grid rows, with its IDs and its errors each
 * filling consecutive rows from the entry's first row. The column layout is built only on the
 * first call for an instance, and later calls only resize and refill the grid.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;


namespace PrinoRix
{
    class class_s16f16_show
    {
        /// <summary>
        /// Column count for the grid; it matches the lengths of header_OBJ_ID_ACK, alig_OBJ_ID_ACK
        /// and clm_size_OBJ_ID_ACK, which hold eight entries each.
        /// </summary>
        private const int N_CLM_OBJ_ID_ACK = 8;
        //列タイトル・幅・配置
        private Color DBG_CL_DEFAULT;
        private Color HBG_CL;
        /// <summary>
        /// Parallel per-entry arrays filled while parsing; index i in each of them refers to
        /// history entry i.
        /// </summary>
        private string[] dt_list;
        private class_id_list[] id_list;
        private string[] ack_list;
        private mobj_error_list[] err_list;
        /// <summary>
        /// Overload without a label: it stores the form, grid and index in fields and passes
        /// throwaway width and height counters to the full overload.
        /// </summary>
        public void show_s16f16_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            this.dgv = dgv;
            hist_index = hx;
            int mw = 0;
            int mh = 0;
            show_s16f16_hist(form, dgv, null, hx, "", ref mw, ref mh);
        }
        /// <summary>
        /// Returns the number of entries shown, 1 when the history is empty (a single placeholder
        /// row), or -1 if a record could not be read. max_height also decides where the label is
        /// placed.
        /// </summary>
        public int show_s16f16_hist(Form form, DataGridView dgv,Label lab, int hx,
                string lab_text,ref int max_width,ref int max_height )
        {
            //現在のS16F16以外のメッセージのDataGridView　の高さを取得して
            //S16F16のDataGridViewのtopに指定する＝下に連続して表示させる
            int stat = 0;
            int data_stat = 0;
           
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 1);

            row_count = 0;
            int item_count;
            hist_count = h_class.get_hist_count(hx);
            if (hist_count <= 0)
            {
                // An empty history still yields one row so the grid can show the "---"
                // placeholder; stat=1 selects that path below.
                row_count = hist_count = stat = 1;
            }
            else
            {
                // Each record is read into at most 256 strings, so an entry's ID and error counts
                // must keep its whole record within that many items.
                string[] retStr = new string[256];
                dt_list = new string[hist_count];

                id_list = new class_id_list[hist_count];
                ack_list = new string[hist_count];
                err_list = new mobj_error_list[hist_count];
                // The lock covers every read of the history; a failed read breaks out of the loop,
                // so the unlock below is still reached before -1 is returned.
                h_class.lock_hist("class_s16f16_show.get_hist_list");
                for (int i = 0; i < hist_count; i++)
                {
                    data_stat = h_class.get_hist_data(hx, i, 256, retStr);
                    if (data_stat < 0)
                    {
                        break;
                    }

                    err_list[i] = new mobj_error_list();
                    item_count = 0;
                    // The record is read in order, with item_count as the cursor: [date-time, n, n
                    // IDs, ACK, m, m pairs of error code and text]. Example: "t, 2, A, B, 0, 1,
                    // E1, msg" gives IDs A and B, ACK 0 and one error E1/msg.
                    dt_list[i] = retStr[item_count++];

                    int j_count = Convert.ToInt32(retStr[item_count++]);
                    id_list[i] = new class_id_list();
                    id_list[i].count = j_count;
                    // With a zero count the default one-element array from class_id_list stays in
                    // place, but count 0 keeps it from being read.
                    if (j_count > 0) id_list[i].id_list = new string[j_count];
                    for (int j = 0; j < j_count; j++)
                    {
                        id_list[i].id_list[j] = retStr[item_count++];
                    }
                    ack_list[i] = retStr[item_count++];
                    int lc = j_count;

                    int k_count = Convert.ToInt32(retStr[item_count++]);
                    err_list[i].count = k_count;
                    if (k_count > 0)
                    {
                        err_list[i].list = new mobj_error[k_count];
                        for (int k = 0; k < k_count; k++)
                        {
                            err_list[i].list[k] = new mobj_error();
                            err_list[i].list[k].err_code = retStr[item_count++];
                            err_list[i].list[k].err_text = retStr[item_count++];
                              
                            row_count++;
                        }
                    }
                    if (lc > k_count) row_count += j_count;
                    else
                        row_count += k_count;

                }
                h_class.unlock_hist("class_s16f16_show.get_hist_list");
            }
            if (data_stat < 0) return -1;

            // Columns, headers, widths, alignment and colours are set up once per instance, and
            // the grid keeps them across later calls.
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM_OBJ_ID_ACK, clm_size_OBJ_ID_ACK, row_count, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, N_CLM_OBJ_ID_ACK, class_dgv.DEFAULT_ROWS, 
                    8, class_dgv.ROW_HEIGHT, false, clm_size_OBJ_ID_ACK,
                    header_OBJ_ID_ACK, alig_OBJ_ID_ACK, HBG_CL, DBG_CL_DEFAULT);
                
                init_flag = 1;
            }
            // Height and row count are refreshed on every call because the number of stored
            // entries can change.
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            dgv.Top = 0;
            dgv.Left = 0;
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig_OBJ_ID_ACK, N_CLM_OBJ_ID_ACK);
            // The label goes below the height already used on the form, and the grid is moved to
            // sit just under the label.
            if (lab != null)
            {
                lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                lab.Left = class_control_constant.LAB_X_OFFSET;
                dgv.Top = lab.Top + lab.Height;
            }
            int index = 0;
            int rcount = 0;
            if (stat == 0)
            {
                // Each entry starts at row index: its number and date go on that row, and its ACK
                // goes in column 4 of the same row.
                for (int i = 0; i < hist_count; i++)
                {
                    dgv.Rows[index].Height = class_dgv.ROW_HEIGHT;
                    dgv[0, index].Value = (i + 1).ToString();
                    dgv[1, index].Value = dt_list[i];
                    //PJID LIST
                    int kc = id_list[i].count;
                    rcount = index;
                    // IDs fill column 2 (0-based ordinal) and column 3 downward from the entry's
                    // first row, one ID per row.
                    for (int j = 0; j < id_list[i].count; j++)
                    {
                        dgv[2, rcount].Value = j.ToString();
                        dgv[3, rcount++].Value = id_list[i].id_list[j];
                    }
                    dgv[4, index].Value = ack_list[i];

                    //local error list
                    int mc = err_list[i].count;
                    // Errors restart at the entry's first row, so they sit beside the IDs rather
                    // than below them.
                    rcount = index;
                    if (mc > 0)
                    {
                        for (int k = 0; k < mc; k++)
                        {
                            dgv.Rows[rcount].Height = class_dgv.ROW_HEIGHT;
                            dgv[5, rcount].Value = k.ToString();
                            dgv[6, rcount].Value = err_list[i].list[k].err_code;
                            dgv[7, rcount].Value = err_list[i].list[k].err_text;
                            rcount++;
                        }
                    }
                    // The next entry begins after the longer of the two lists; for example, 2 IDs
                    // and 3 errors make this entry take 3 rows.
                    if (kc > mc) index += kc;
                    else index += mc;
                }
            }
            else
            {
                dgv[0, 0].Value = "---";
            }
            dgv[0, 0].Selected = true;
            // The caller's width and height counters are passed by reference to
            // adjust_form_size_by_dgv.
            class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;
            //ラベル表示
            if (lab != null)
            {
                lab.Text = "S16F16 応答送信履歴";
                lab.Visible = true;
            }
            return hist_count;
        }
        /// <summary>
        /// f_caller, dgv and hist_index are assigned only by the short overload; the full overload
        /// works from its own parameters.
        /// </summary>
        public Form f_caller = null;
        int hist_index = 0;
        DataGridView dgv = null;
        /// <summary>
        /// Set to 1 after the first grid setup, so the setup is skipped afterwards.
        /// </summary>
        int init_flag = 0;
        int hist_count = 0;
        int row_count = 0;
        /// <summary>
        /// Source of history counts and records, and of the history lock.
        /// </summary>
        class_hist h_class = new class_hist();

 
        string[] header_OBJ_ID_ACK = { "番号", "日付時刻", "順位", "PJID", " ACK", "順位", "ERR CODE", "ERR_TEXT" };
        DataGridViewContentAlignment[] alig_OBJ_ID_ACK = { 
                    DataGridViewContentAlignment.MiddleCenter,
                    DataGridViewContentAlignment.MiddleCenter, 
                    DataGridViewContentAlignment.MiddleCenter, 
                    DataGridViewContentAlignment.MiddleLeft, 
                    DataGridViewContentAlignment.MiddleCenter, 
                    DataGridViewContentAlignment.MiddleCenter,
                    DataGridViewContentAlignment.MiddleCenter, 
                    DataGridViewContentAlignment.MiddleLeft 
        };
        int[] clm_size_OBJ_ID_ACK = {
                //テキスト方式
                5,  //番号
                18,   //日付時刻
                6,   //PJID順番
                12,   //PJID
                6,   //ACK
                6,  //順番
                10, //エラーコード
                12  //エラーテキスト
        };
    }
}

/*
 * Shows the change history of one of three ID tables in a five-column DataGridView with row
 * number, time, name, ID and value columns. The table is picked as hx − 500: 0 selects DshEC, 1
 * DshSV and 2 DshDV. show_vx_chg_hist loads that table's ID list and colours, then show_list reads
 * the history under the class_hist lock into four parallel ListBoxes. It keeps either every entry
 * or only those matching a given ID. show_hist_list_go copies the lists into the grid row by row.
 * The selected table object is shared state, so setup_id must run for an ID before its name or
 * format is read.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PrinoRix;
using ZalvaLin;

namespace PrinoRix
{
    class class_vx_chg_show
    {
        const int N_CLM = 5;
        const int CLM_TIME = 1;
        const int CLM_NAME = 2;
        const int CLM_ID = 3;
        const int CLM_VAL = 4;
        Color DBG_CL_DEFAULT;
        Color HBG_CL;
        int id_count;
        uint[] id_list;
        string[] name_list;


        /// <summary>
        /// Returns id_count, the number of IDs in the chosen table, not the number of history rows
        /// shown. A non-empty id must be a decimal number that fits a uint, because
        /// Convert.ToUInt32 throws otherwise. For example, hx = 502 gives v_index 2 and selects
        /// dv_class.
        /// </summary>
        public int show_vx_chg_hist(Form form, DataGridView dgv, int hx, string id)
        {
            f_caller = form;
            hist_index = hx;
            v_index = hx - 500;
            this.dgv = dgv;
            vid_specified = id;
            setup_v_list();
            set_color();
            show_list();
            return id_count;
        }
        private void set_color()
        {
           HBG_CL = class_dgv.get_title_color(hist_index, 0);
           DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        /// <summary>
        /// Widths, headers, alignment and colours are applied once per instance, sized from
        /// id_count. The height set here is replaced once show_all_id_hist or show_ind_id_hist
        /// knows the real row count.
        /// </summary>
        private void setup_dgv()
        {
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, id_count, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS,
                    8, class_dgv.ROW_HEIGHT, false, clm_size, header,
                    alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, id_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
        }
        private void show_list()
        {
            setup_dgv();
            // An empty id lists every entry (mode 0); otherwise t_vid has to be set before
            // get_hist_list(1), because that call filters on it.
            if (vid_specified == "")
            {
                hist_count = get_hist_list(0);
                show_all_id_hist();
            }
            else
            {
                t_vid = Convert.ToUInt32(vid_specified);
                hist_count = get_hist_list(1);
                show_ind_id_hist(t_vid);
            }
            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }



        /// <summary>
        /// An empty history still gets one row, with "---" in the first cell and the other four
        /// cells blanked.
        /// </summary>
        public void show_all_id_hist()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            int row_count = hist_count;
            if (row_count == 0)
                row_count = 1;
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (hist_count > 0)
            {
                show_hist_list_go(dgv, hist_count);
            }
            else
            {
                dgv[0, 0].Value = "---";
                for (int i = 1; i < N_CLM; i++)
                {
                    dgv[i, 0].Value = "";
                }
            }
        }
        /// <summary>
        /// Works like show_all_id_hist, except that the title colour is fetched with 1 as the
        /// second argument.
        /// </summary>
        public void show_ind_id_hist(uint vid)
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 1);
            int row_count = hist_count;
            if (row_count == 0)
                row_count = 1;
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (hist_count > 0)
            {
                show_hist_list_go(dgv, hist_count);
            }
            else
            {
                dgv[0, 0].Value = "---";
                for (int i = 1; i < N_CLM; i++)
                {
                    dgv[i, 0].Value = "";
                }
            }
        }

        /// <summary>
        /// The four ListBoxes are filled in step, so row i takes the i-th time, name, ID and value.
        /// The ID is parsed back and passed to setup_id so that get_format reports that ID's
        /// format. Format 16, which format_name maps to "A", sends the value through
        /// class_dgv.check_a_string before it is shown.
        /// </summary>
        private void show_hist_list_go(DataGridView dgv, int count)
        {
            dgv.RowCount = count;
            class_dgv.setup_dgv_align(dgv, count, alig, N_CLM);
            string id, dt, name, val;
            uint vid;

            for (int i = 0; i < count; i++)
            {
                dgv[0, i].Selected = false;
                id = h_id_list.Items[i].ToString();
                vid = Convert.ToUInt32(id);
                setup_id(vid);
                dt = (string)dt_list.Items[i];
                name = (string)h_name_list.Items[i];
                val = (string)val_list.Items[i];
                if (get_format() == 16)
                {
                    val = class_dgv.check_a_string(val);
                }
                dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
                dgv[0, i].Value = (i + 1).ToString();
                dgv[CLM_NAME, i].Value = name;
                dgv[CLM_TIME, i].Value = dt;
                dgv[CLM_ID, i].Value = id;
                dgv[CLM_VAL, i].Value = val;
            }
            dgv[0, 0].Selected = true;
        }


        /// <summary>
        /// Each entry is read as four strings: time, ID, a third field left unread, and value. Mode
        /// 0 keeps every entry, and any other mode keeps only entries whose ID equals t_vid. For
        /// each kept entry, setup_id selects the ID so that get_name_hist returns its name. Returns
        /// the number of entries kept.
        /// </summary>
        private int get_hist_list(uint mode)
        {
            int count = 0;
            int ret;
            uint id = 0;
            string time = "";
            string val = "";
            // All four lists are cleared together so their indices stay aligned for
            // show_hist_list_go.
            h_id_list.Items.Clear();
            h_name_list.Items.Clear();
            dt_list.Items.Clear();
            val_list.Items.Clear();
            int h_count = h_class.get_hist_count(v_index);
            string[] h_d = new string[4];
            h_class.lock_hist("class_vv_chg_show.get_hist_list()");
            for (int i = 0; i < h_count; i++)
            {
                ret = h_class.get_hist_data(v_index, i, 4, h_d);
                if (ret < 0)
                {
                    break;
                }
                time = h_d[0];
                id = Convert.ToUInt32(h_d[1]);
                val = h_d[3];
                if (mode == 0 || id == t_vid)
                {
                    // The ID is stored as a uint and turned back into text by show_hist_list_go.
                    h_id_list.Items.Add(id);
                    setup_id(id);
                    h_name_list.Items.Add(get_name_hist());
                    dt_list.Items.Add(time);
                    val_list.Items.Add(val);
                    count++;
                }
            }
            h_class.unlock_hist("class_vv_chg_show.get_hist_list()");
            return count;
        }

        /// <summary>
        /// Sizes id_list and name_list from the chosen table's id_count and fills them through
        /// get_id_list. A v_index outside 0–2 leaves id_count and both arrays as they were.
        /// </summary>
        private void setup_v_list()
        {
            int ret;
            switch (v_index)
            {
                case 0:
                    id_count = ec_class.id_count;
                    id_list = new uint[id_count];
                    name_list = new string[id_count];
                    ret = ec_class.get_id_list(id_list, name_list, id_count);
                    break;
                case 1:
                    id_count = sv_class.id_count;
                    id_list = new uint[id_count];
                    name_list = new string[id_count];
                    ret = sv_class.get_id_list(id_list, name_list, id_count);
                    break;
                case 2:
                    id_count = dv_class.id_count;
                    id_list = new uint[id_count];
                    name_list = new string[id_count];
                    ret = dv_class.get_id_list(id_list, name_list, id_count);
                    break;
            }
        }

        /// <summary>
        /// Selects the ID on the table chosen by v_index, and get_name_hist and get_format then
        /// read from that selection. Any other v_index does nothing.
        /// </summary>
        private void setup_id(uint id)
        {
            switch (v_index)
            {
                case 0:
                    ec_class.set_id(id);
                    break;
                case 1:
                    sv_class.set_id(id);
                    break;
                case 2:
                    dv_class.set_id(id);
                    break;
            }
        }

        /// <summary>
        /// Returns the name of the ID last selected by setup_id, or "" for a v_index outside 0–2.
        /// </summary>
        private string get_name_hist()
        {
            switch (v_index)
            {
                case 0:
                    return ec_class.name;
                case 1:
                    return sv_class.name;
                case 2:
                    return dv_class.name;
            }
            return "";
        }
        /// <summary>
        /// Returns 0 for a v_index outside 0–2, which show_hist_list_go treats like any format
        /// other than 16.
        /// </summary>
        private int get_format()
        {
            switch (v_index)
            {
                case 0:
                    return ec_class.format;
                case 1:
                    return sv_class.format;
                case 2:
                    return dv_class.format;
            }
            return 0;
        }
        /// <summary>
        /// Converts the selected ID's value to text with DshLib.ptr_to_string, using that ID's
        /// format.
        /// </summary>
        private string get_value()
        {
            switch (v_index)
            {
                case 0:
                    return DshLib.ptr_to_string(ec_class.value, ec_class.format);
                case 1:
                    return DshLib.ptr_to_string(sv_class.value, sv_class.format);
                case 2:
                    return DshLib.ptr_to_string(dv_class.value, dv_class.format);
            }
            return "";
        }

        Form f_caller = null;
        int init_flag = 0;
        int hist_index = 0;
        DataGridView dgv = null;
        public string vid_specified = "";
        uint t_vid = 0;
        class_hist h_class = new class_hist();
        int v_index = 0;
        DshEC ec_class = new DshEC();
        DshSV sv_class = new DshSV();
        DshDV dv_class = new DshDV();
        ListBox h_id_list = new ListBox();
        ListBox h_name_list = new ListBox();
        ListBox dt_list = new ListBox();
        ListBox val_list = new ListBox();
        int hist_count = 0;
        /* for dgv */
        string[] header = { "番号", "日付時刻", "名前", "ID", " 値" };
        DataGridViewContentAlignment[] alig =
            {
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleLeft,
                DataGridViewContentAlignment.MiddleRight,
                DataGridViewContentAlignment.MiddleLeft
            };
        int[] clm_size = { 5, 18, 28, 6, 48 };
        int max_height = 0;
        int max_width = 0;
    }
}

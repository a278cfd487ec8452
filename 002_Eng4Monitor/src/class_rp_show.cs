/*
 * Shows every RP entry known to ZalvaLin.DshReport in a six-column grid, with one row for each
 * linked V item of each entry. show_rp_hist stores the form, grid and history index, then runs
 * setup_id_list, set_color, setup_dgv and show_list in that order. That order matters because the
 * column setup needs id_count and the header color, and the row filling needs row_count and the
 * lists built first. The return value is the number of RP entries, not the number of grid rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace PrinoRix
{
    class class_rp_show
    {
        Form f_caller = null;

        /// <summary>
        /// Zero until the first call has built the columns and styles; later calls on the same
        /// instance only resize the grid height.
        /// </summary>
        int init_flag = 0;

        int hist_index = 0;
        DataGridView dgv = null;
        /// <summary>
        /// Source of the ID list; calling set_rpid on it selects which entry v_count and vid_list
        /// describe.
        /// </summary>
        ZalvaLin.DshReport rp_class = new ZalvaLin.DshReport();
        class_hist h_class = new class_hist();

        int id_count;
        uint[] id_list;
        string[] name_list;
        class_v_list[] v_list;
        /// <summary>
        /// Total grid rows: each RP entry adds its V count, or one row when it has none.
        /// </summary>
        int row_count = 0;

        public string specified_id = "";

        string[] header = {
                          "番号","名前","RPID",
                          "順位", "LINK_VNAME","LINK_VID"
                          };

        DataGridViewContentAlignment[] alig = {
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleLeft,
                                              DataGridViewContentAlignment.MiddleRight,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleLeft,
                                              DataGridViewContentAlignment.MiddleRight,
                                              };

        int[] clm_size = { 5,20,6,
                            6,16,8
                         };

        int max_height = 0;
        int max_width = 0;

        Color DBG_CL_DEFAULT;
        Color HBG_CL;

        const int N_CLM = 6;
        const int CLM_NAME = 1;
        const int CLM_ID    = 2;
        const int CLM_ORDER  = 3;
        const int CLM_VNAME = 4;
        const int CLM_VID   = 5;

        public int show_rp_hist(Form form, DataGridView dgv,int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;

            setup_id_list();
            set_color();
            setup_dgv();

            show_list();

            // max_width and max_height are fields, so the form-size bounds carry over between
            // calls on this instance.
            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

            return id_count;
        }

        private void set_color()
        {
            // The header color depends on the history index passed by the caller; data cells use
            // plain white.
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }
        private void setup_dgv()
        {
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, id_count, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, id_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
        }
        private void setup_id_list()
        {
            int res;
            
            ZalvaLin.DshV v_class = new ZalvaLin.DshV();
            row_count = 0;

            // The arrays are sized from id_count before get_id_list fills them.
            id_count = rp_class.id_count;
            id_list = new UInt32[id_count];
            name_list = new string[id_count];

            res = rp_class.get_id_list(id_list, name_list, id_count);

            v_list = new class_v_list[id_count];
            for (int n = 0; n < id_count; n++)
            {
                // set_rpid must come before reading v_count and vid_list, since those describe the
                // most recently selected entry.
                rp_class.set_rpid(id_list[n]);

                v_list[n] = new class_v_list();
                int ct = rp_class.v_count;
                v_list[n].count = ct;
                // Example: entries with 3 and 0 links give row_count 3 + 1 = 4, which matches the
                // rows show_list walks.
                if (ct > 0)
                {
                    v_list[n].list = new class_v[ct];
                    for (int m = 0; m < ct; m++)
                    {
                        v_list[n].list[m] = new class_v();
                        v_list[n].list[m].id = rp_class.vid_list[m].ToString();
                        // Each V name is resolved by pointing a single DshV instance at each ID in
                        // turn; that instance is disposed once all entries are read.
                        v_class.set_id(rp_class.vid_list[m]);
                        v_list[n].list[m].name = v_class.name;
                        row_count++;
                    }
                }
                else row_count++;
            }
            v_class.Dispose();

        }
        private void show_list()
        {
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            int row = 0;
            for (int n = 0; n < id_count; n++)
            {
                // Number, name and RPID go only on the first row of an entry's group; the link
                // rows below it leave those cells blank.
                dgv[0, row].Value = (n + 1).ToString();
                dgv[0, row].Selected = false;
                dgv[CLM_NAME, row].Value = name_list[n];
                dgv[CLM_ID, row].Value = id_list[n].ToString();
                if (v_list[n].count > 0)
                {
                    for (int m = 0; m < v_list[n].count; m++)
                    {
                        dgv.Rows[row].Height = class_dgv.ROW_HEIGHT;
                        // The order column counts links from 0 within each entry.
                        dgv[CLM_ORDER, row].Value = m.ToString();
                        dgv[CLM_VID, row].Value = v_list[n].list[m].id;
                        dgv[CLM_VNAME, row].Value = v_list[n].list[m].name;
                        row++;
                    }
                }
                else row++;
            }

            // The first cell is selected only when rows exist, so an empty list never indexes row
            // 0.
            if (row_count > 0) dgv[0, 0].Selected = true;
        }
    }
}

/*
 * Reads a history list of limit settings and shows it in a DataGridView, using three nested
 * levels: entry, VID and limit. show_s2f45_hist stores the form, grid and index and sets the
 * header colors. show_s2f45_dgv then reparses the list through get_hist_list, sizes the grid,
 * fills it through show_list and resizes the caller's form. The row_count that get_hist_list works
 * out from the nested counts must match the rows show_list advances through, because show_list
 * sets RowCount to it before writing any cells.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
    /// <summary>
    /// Holds the parsed entries and the grid layout state between calls, so a later redraw reuses
    /// the grid columns that were built on the first display.
    /// </summary>
    class class_s2f45_show
    {
        // constants
        private const int N_CLM = 9;

        private const int CLM_TIME = 1;
        private const int CLM_ORDER1 = 2;
        private const int CLM_VID = 3;
        private const int CLM_VNAME = 4;
        private const int CLM_ORDER2 = 5;
        private const int CLM_LIMITID = 6;
        private const int CLM_UPPERDB = 7;
        private const int CLM_LOWERDB = 8;

        public string[] dt_list;
        /// <summary>
        /// One class_limit_list per history entry, each holding its VIDs, and each VID holding its
        /// limits.
        /// </summary>
        public class_limit_list[] limit_list;

        // datagridresults
        public formMain fm = null;

        // main visual elements
        public Form f_caller = null;

        // history stuff ///////////////////////////////////////////////////////
        private int hist_index = 0;
        private int init_flag = 0;

        private int hist_count = 0;

        private DataGridView dgv = null;
        /// <summary>
        /// Sum over an entry's VIDs of the larger of its limit count and 1, or 1 for an entry with
        /// no VIDs.
        /// </summary>
        private int row_count = 0;

        /// <summary>
        /// Kept across calls because adjust_form_size_by_dgv receives both by ref.
        /// </summary>
        private int max_height = 0;
        private int max_width = 0;
        private Color HBG_CL;
        private Color DBG_CL_DEFAULT;

        private class_hist h_class = new class_hist();

        /// ///////////////////////////////////////////////////////////////////
        private string[] header = new string[]
            { "番号","日付時刻","順位","VID","VNAME",
              "順位","LIMITID","UPPERDB","LOWERDB" };

        private DataGridViewContentAlignment[] alig = new
            DataGridViewContentAlignment[]
            {
                DataGridViewContentAlignment.MiddleCenter, //番号
                DataGridViewContentAlignment.MiddleCenter, //時刻
                DataGridViewContentAlignment.MiddleCenter, //順位1
                DataGridViewContentAlignment.MiddleCenter, //VID
                DataGridViewContentAlignment.MiddleCenter, //VNAME
                DataGridViewContentAlignment.MiddleCenter, //順位2
                DataGridViewContentAlignment.MiddleCenter, //LIMITID
                DataGridViewContentAlignment.MiddleCenter, //UPPERDB
                DataGridViewContentAlignment.MiddleCenter  //LOWERDB
            };

        // {番:c,dt:18ch,limt:..,act:14ch,idx:ch}
        private int[] clm_size = new int[] { 5,18,8,8,16,8,8,8,8 };
        ///////////////////////////////////////////////////////////////
        public int show_s2f45_hist(Form form, DataGridView dgv, int hx)
        {
            // input
            this.f_caller = form;
            // hist_index is used only by set_color. The header color here comes from hx, and
            // get_hist_list always reads the fixed index 217.
            this.hist_index = hx;
            this.dgv = dgv;

            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
            this.HBG_CL = class_dgv.get_title_color(hx, 0);

            this.hist_count = get_hist_list();

            this.show_s2f45_dgv();

            return this.hist_count;
        }
        //////////////////////////////////////////////////////////////////
        private int get_hist_list()
        {
            // Reset before the early return, so an empty history leaves it at 0 until the display
            // step replaces it with 1.
            row_count = 0;

            hist_count = h_class.get_hist_count(217);
            if (!(hist_count > 0)) return 0;

            dt_list = new string[hist_count];
            limit_list = new class_limit_list[hist_count];

            // One record's fields arrive here, with up to 256 strings.
            string[] idtx = new string[256];

            // The lock spans the entire read loop and is released after it.
            h_class.lock_hist("class_s2f45_show.get_hist_list");
            for (int i = 0; i < hist_count; i++)
            {
                // A negative size stops the loop, and the later slots of dt_list and limit_list
                // keep their defaults.
                int sz = h_class.get_hist_data(217, 0, 256, idtx);
                if (sz < 0)
                {
                    break;
                }

                int k = 0;
                // Layout: date, VID count, then for each VID its id, name and limit count followed
                // by that many id/upper/lower triples. For example, one VID with 2 limits uses
                // idtx[0] to idtx[10] and adds 2 rows.
                dt_list[i] = idtx[k++];

                limit_list[i] = new class_limit_list();
                int c = Convert.ToInt32(idtx[k++]);
                limit_list[i].count = c;
                if (c > 0)
                {
                    limit_list[i].list = new class_limit_unit_list[c];
                    for (int j = 0; j < c; j++)
                    {
                        limit_list[i].list[j] = new class_limit_unit_list();
                        limit_list[i].list[j].vid = idtx[k++];
                        limit_list[i].list[j].vname = idtx[k++];
                        // The limit count is stored on the VID and also kept in d to size the
                        // inner loop.
                        int d = limit_list[i].list[j].count = Convert.ToInt32(idtx[k++]);
                        if (d > 0)
                        {
                            limit_list[i].list[j].list = new class_limit_unit[d];
                            for (int l = 0; l < d; l++)
                            {
                                limit_list[i].list[j].list[l] = new class_limit_unit();
                                limit_list[i].list[j].list[l].limitid = idtx[k++];
                                limit_list[i].list[j].list[l].upperdb = idtx[k++];
                                limit_list[i].list[j].list[l].lowerdb = idtx[k++];
                            }
                            row_count += d;
                        }
                        else
                        {
                            // A VID with no limits still gets one row for its order, id and name.
                            row_count++;
                        }
                    }
                }
                else
                {
                    // An entry with no VIDs gets a single row holding only its number and date.
                    row_count++;
                }
           }

            h_class.unlock_hist("class_s2f45_show.get_hist_list");

            return hist_count;
        }
        //////////////////////////////////////////////////////////////////
        private void set_color()
        {
            this.HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }
        //////////////////////////////////////////////////////////////////
        private void show_s2f45_dgv()
        {
            int flag = 0;
            dgv.Top = 0;

            get_hist_list();
            if (!(hist_count > 0))
            {
                // An empty history becomes one grid row holding the "---" placeholder.
                row_count = hist_count = flag = 1;
            }

            // Columns, headers and widths are set up only on this instance's first display.
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT,
                    false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            // The height is recomputed on every call from the current row_count.
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (flag != 0)
                dgv[0, 0].Value = "---";
            else
                show_list(row_count);

            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS,
                class_control_constant.FORM_H_MENU_OFFSET);
        }
        //////////////////////////////////////////////////////////////////
        private void show_list(int row_count)
        {
            // i is the grid row cursor. It advances once per limit, or once for a VID or entry
            // that has nothing below it.
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            int i = 0;
            for (int a = 0; a < hist_count; a++)
            {
                dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
                dgv[0, i].Value = (a + 1).ToString();
                dgv[0, i].Selected = false;

                // 日付時刻
                dgv[1, i].Value = dt_list[a];

                if (limit_list[a].count > 0)
                {
                    for (int b = 0; b < limit_list[a].count; b++)
                    {
                        // b is the zero-based VID order. VID and VNAME are written only on the
                        // first row of that VID.
                        dgv[2, i].Value = b.ToString();
                        dgv[3, i].Value = limit_list[a].list[b].vid;   // VID
                        dgv[4, i].Value = limit_list[a].list[b].vname; // VNAME

                        if (limit_list[a].list[b].count > 0)
                        {
                            for (int c = 0; c < limit_list[a].list[b].count; c++)
                            {
                                // c is the zero-based limit order within the VID, and each limit
                                // fills one row of columns 5 to 8.
                                dgv[5, i].Value = c.ToString();
                                dgv[6, i].Value = limit_list[a].list[b].list[c].limitid;
                                dgv[7, i].Value = limit_list[a].list[b].list[c].upperdb;
                                dgv[8, i].Value = limit_list[a].list[b].list[c].lowerdb;
                                i++;
                            }
                        }
                        else i++;
                    }
                }
                else i++;
            }

            // The loop deselected each entry's first cell, so the first cell of the grid is
            // selected last.
            dgv[0, 0].Selected = true;
        }
    }

    /// <summary>
    /// One limit's id and its upper and lower bounds, kept as raw strings taken from three
    /// consecutive record fields.
    /// </summary>
    public class class_limit_unit
    {
        public string limitid;
        public string upperdb;
        public string lowerdb;
    }
}

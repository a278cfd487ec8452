/*
 * Builds and shows a flattened table of the entries reported by DshFPP: one grid row per parameter
 * value, per CCODE without parameters, or per ID without CCODEs. get_id_list copies each ID's
 * MDLN, SOFTREV, state, CCODE list and parameter strings into the instance's parallel arrays and
 * counts the rows needed in row_count; show_list then walks the same nesting to write them.
 * show_fpp_list drives the sequence: one-time grid setup from class_dgv on the first call only,
 * then grid height, the list or a "---" placeholder when no IDs exist, then the form size.
 * get_id_list must run before show_list, which depends on row_count and the arrays it fills.
 */
using System.Windows.Forms;
using System.Drawing;
using ZalvaLin;
namespace PrinoRix
{
    class class_fpp_show
    {
        /*--------------------------------------------------------------*/
        private const int N_CLM = 9;
        private const int CLM_ID = 1;
        private const int CLM_MDLN = 2;
        private const int CLM_SOFTREV = 3;
        private const int CLM_ORDER = 4;
        private const int CLM_CCODE = 5;
        private const int CLM_ORDER_P = 6;
        private const int CLM_PPARA = 7;
        private const int CLM_STATE = 8;
        /// <summary>
        /// Number of IDs from the last get_id_list call; show_fpp_list forces it to 1 when none
        /// exist so the placeholder row can be shown.
        /// </summary>
        private int id_count = 0;
        /// <summary>
        /// Grid rows needed for the flattened list, counted in get_id_list.
        /// </summary>
        private int row_count = 0;
        private string[] name_list;
        private string[] id_list;
        private string[] mdln_list;
        private string[] softrev_list;
        private int[] state_list;
        private int[] ccode_count;

        /// <summary>
        /// Per-ID CCODE data: for ID i, entry j holds the CCODE string, its parameter count and the
        /// parameter values as strings.
        /// </summary>
        private class_ccode_list[] ccode_list;

        /// <summary>
        /// Nine headers, one per column; header, alig and clm_size each have N_CLM entries, and a
        /// column's position here matches the CLM_* constants (e.g. CLM_ID = 1).
        /// </summary>
        private string[] header = {"番号", "ID", "MDLN", "SOFTREV", "順位", "CCODE", "順位", "PPARA","STATE"};
        System.Windows.Forms.DataGridViewContentAlignment[] alig = { DataGridViewContentAlignment.MiddleCenter, 
                                                                     DataGridViewContentAlignment.MiddleLeft,
                                                                     DataGridViewContentAlignment.MiddleCenter,
                                                                     DataGridViewContentAlignment.MiddleCenter, 
                                                                     DataGridViewContentAlignment.MiddleCenter, 
                                                                     DataGridViewContentAlignment.MiddleLeft, 
                                                                     DataGridViewContentAlignment.MiddleCenter, 
                                                                     DataGridViewContentAlignment.MiddleRight,
                                                                     DataGridViewContentAlignment.MiddleCenter,
         };


        /// <summary>
        /// Widths in character units; setup_datagridview multiplies them by 8, so the table is 99 *
        /// 8 = 792 pixels wide.
        /// </summary>
        private int[] clm_size = { 5, 20, 12, 12, 6, 12, 6, 20, 6 };
        /// <summary>
        /// 0 until the first show_fpp_list call has created the columns; later calls skip the width
        /// and style setup.
        /// </summary>
        private int init_flag = 0;
        class_hist h_class = new class_hist();
        //*--------------------------------------------------------*/
        static private System.Drawing.Color DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
        /**********************************************************************/
        //*--------------------------------------------------------*/
        public void show_fpp_hist(Form f, DataGridView dgv, int hx)
        {
            int max_width = 0, max_height = 0;
            /* ﾏｽﾀﾊﾟﾗﾒｰﾀ一覧 表示 */
            show_fpp_list(f, dgv, null, "", hx, ref max_height, ref max_width);

        }
        /*--------------------------------------------------------*/
        public void show_fpp_list(Form f, DataGridView dgv, Label lab, string lab_txt,
                             int hx, ref int max_width, ref int max_height)
        {
            int err_state = 0;
            id_count = 0;
            /*----------------------------------------------------------*/
            Color col = Color.White;
            // The header color comes from the hx range with index 0 and is only applied during the
            // first setup.
            col = class_dgv.get_title_color(hx, 0);
            id_count = get_id_list();
            // No IDs: a single row is reserved and "---" is shown instead of the list.
            if (id_count <= 0)
            {
                id_count = row_count = 1; err_state = 1;
            }
            dgv.Left = 0;
            dgv.Top = 0;


            /*-----------------------------------------------------------*/
            if (init_flag == 0)
            {
                // setup_dgv_width clears cells, then setup_datagridview creates N_CLM columns and
                // DEFAULT_ROWS rows with headers, colors and ROW_HEIGHT rows.
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, id_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8,
                     class_dgv.ROW_HEIGHT, false, clm_size, header, alig, col,
                     DBG_CL_DEFAULT);
                init_flag = 1;
            }
            /*------------------------------------*/
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            // setup_dgv_height has already set RowCount to row_count and blanked the cells, so the
            // placeholder or show_list writes into empty rows.
            if (err_state != 0) dgv[0, 0].Value = "---";
            else show_list(dgv, id_count);

            // The form is sized around the grid's final height after its rows are in place.
            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height,
                    dgv, class_dgv.DEFAULT_ROWS,
                    class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;

        }

        /*---------------------------------------------------*/
        private int get_id_list()
        {
            // row_count is rebuilt from zero on each call, so repeated displays do not add up.
            row_count = 0;
            DshFPP fpp_p = new DshFPP();
            id_count = fpp_p.id_count;
            // Arrays are reallocated to the reported ID count on each call; a count of zero or
            // below leaves them as they were and 0 is returned.
            if (id_count > 0)
            {
                id_list = new string[id_count];
                name_list = new string[id_count];
                fpp_p.get_id_list(id_list, name_list, id_count);
                mdln_list = new string[id_count];
                softrev_list = new string[id_count];
                ccode_count = new int[id_count];
                ccode_list = new class_ccode_list[id_count];
                state_list = new int[id_count];
                for (int i = 0; i < id_count; i++)
                {
                    // Loading an ID makes its mdln, softrev, state and CCODE data available on
                    // fpp_p for the copies below.
                    fpp_p.get(id_list[i]);
                    mdln_list[i] = fpp_p.mdln;
                    softrev_list[i] = fpp_p.softrev;
                    state_list[i] = fpp_p.state;
                    /*--------------*/
                    int cc_count = fpp_p.ccode_count;
                    ccode_count[i] = cc_count;
                    ccode_list[i] = new class_ccode_list();
                    ccode_list[i].ccode_count = cc_count;
                    // Row counting: an ID adds one row per parameter of each CCODE, one row for a
                    // CCODE with no parameters, and one row if it has no CCODEs at all; CCODEs
                    // with 3 and 0 parameters give 3 + 1 = 4 rows.
                    if (cc_count > 0)
                    {
                        ccode_list[i].ccode_list = new string[cc_count];
                        ccode_list[i].para_count = new int[cc_count];
                        ccode_list[i].para_list = new class_para_list[cc_count];
                        for (int j = 0; j < cc_count; j++)
                        {
                            ccode_list[i].ccode_list[j] = fpp_p.ccode_list[j].a_ccode;
                            int p_count = fpp_p.ccode_list[j].para_count;
                            ccode_list[i].para_count[j] = p_count;
                            if (p_count > 0)
                            {
                                ccode_list[i].para_list[j] = new class_para_list();
                                ccode_list[i].para_list[j].p_list = new string[p_count];
                                for (int k = 0; k < p_count; k++)
                                {
                                    // Each raw parameter is turned into display text by
                                    // DshLib.ptr_to_string according to its format.
                                    ccode_list[i].para_list[j].p_list[k] =
                                        DshLib.ptr_to_string(fpp_p.ccode_list[j].para_list[k].value,
                                             fpp_p.ccode_list[j].para_list[k].format);
                                    row_count++;
                                }
                            }
                            else
                            {
                                row_count++;
                            }
                        }
                    }
                    else
                    {
                        row_count++;
                    }
                    fpp_p.Dispose();
                }
            }
            else id_count = 0;
            return (id_count);
        }
        /*------------------------------*/
        private void show_list(DataGridView dgv, int id_count)
        {
            // Rows are set to the count from get_id_list and aligned per column with the alig
            // array.
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            int row = 0;
            for (int i = 0; i < id_count; i++)
            {
                // ID-level columns (number, ID, MDLN, SOFTREV, STATE) are written only on the
                // first row of each ID; row advances inside the CCODE and parameter loops, leaving
                // those columns blank on continuation rows.
                dgv[0, row].Value = (i + 1).ToString();
                dgv[0, row].Selected = false;
                dgv[1, row].Value = id_list[i];
                dgv[2, row].Value = mdln_list[i];
                dgv[3, row].Value = softrev_list[i];
                dgv[8, row].Value = state_list[i].ToString();
                if (ccode_list[i].ccode_count > 0)
                {
                    for (int j = 0; j < ccode_list[i].ccode_count; j++)
                    {
                        // Columns 4 and 6 show the 0-based position of the CCODE within its ID and
                        // of the parameter within its CCODE.
                        dgv[4, row].Value = j.ToString();
                        dgv[5, row].Value = ccode_list[i].ccode_list[j];
                        if (ccode_list[i].para_count[j] > 0)
                        {
                            for (int k = 0; k < ccode_list[i].para_count[j]; k++)
                            {
                                dgv[6, row].Value = k.ToString();
                                dgv[7, row].Value = ccode_list[i].para_list[j].p_list[k];
                                // Each parameter takes its own row, so the CCODE columns appear
                                // only on its first parameter row. Trace: an ID with CCODE A (2
                                // parameters) and B (none) fills rows r and r+1 for A and r+2 for
                                // B, and the next ID starts at r+3.
                                row++;
                            }
                        }
                        else
                        {
                            row++;
                        }
                    }
                }
                else
                {
                    row++;
                }
            }
            // The first row's first cell is left selected after every row's first cell was
            // deselected while filling.
            dgv[0, 0].Selected = true;
        }
    }
}

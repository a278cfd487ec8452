/*
 * Lists every substrate known to DshSubst in a 17-column grid, one row per id, and resizes the
 * form to fit. show_subst_list fetches the id list first and builds the columns only on its first
 * call per instance. It recomputes the height on every call, then writes either a "---"
 * placeholder row or the real rows through show_list. show_list loads each substrate into the
 * shared subst_class object by setting its id and calling get(), and reads the fields straight
 * after. show_subst_hist is the entry point that needs no label and no size outputs.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;
using System.Drawing;

namespace PrinoRix
{
    class class_subst_show
    {
        const int N_CLM = 17;
        const int CLM_ID = 1;
        const int CLM_STATE = 2;
        const int CLM_ACQID = 3;
        const int CLM_LOTID = 4;
        const int CLM_LOC = 5;
        const int CLM_SRC = 6;
        const int CLM_DST = 7;

        const int CLM_BLOC = 8;
        const int CLM_POS = 9;
        const int CLM_IDST = 10;
        const int CLM_MATST = 11;

        const int CLM_PRST = 12;
        const int CLM_LOCST = 13;
        const int CLM_USAGE = 14;
        const int CLM_TYPE = 15;

        const int CLM_HIST = 16;

        /// <summary>
        /// Filled by get_id_list with one entry per substrate; name_list is fetched with it but
        /// never displayed.
        /// </summary>
        String[] id_list;
        String[] name_list;
        int id_count = 0;
        int row_count = 0;

        DshSubst subst_class = new DshSubst();


        string[] header =
        {
            "番号",
            "SUBSTID",
            "STATE",
            "ACQ_ID",
            "LOT_ID",
            "LOCATION",
            "SOURCE",
            "DEST",
            "BAT_LOC",
            "POS_IN_BAT",
            "ID_ST",
            "MAP_ST",
            "PRO_ST",
            "LOC_ST",
            "USAGE",
            "TYPE",
            "LOC_HIST",
        };
        DataGridViewContentAlignment[] alig =
        {
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleLeft,
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleCenter, 
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleCenter
        };
        int[] clm_size =
        {
            5, 12, 6, 12, 10, 10, 8, 8, 8, 10, 8, 8, 8, 8, 6, 6, 8,
        };
        /// <summary>
        /// Zero until the columns are built; later calls keep the existing columns and header
        /// colour.
        /// </summary>
        int init_flag = 0;

        static Color DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

        int subst_count = 0;

        class_hist h_class = new class_hist();

        public void show_subst_hist(Form f, DataGridView dgv, int hx)
        {
            int dummy = 0;
            int dummy1 = 0;
            // Passes no label and throws away the returned max sizes.
            show_subst_list(f, dgv, null, "", hx, ref dummy1, ref dummy);
        }

        public void show_subst_list(Form f, DataGridView dgv, Label lab, String lab_txt, int hx, ref int max_width, ref int max_height)
        {
            int dummy = 0;
            id_count = 0;
            Color HBG_CL = Color.White;

            // The header colour depends on the history index hx.
            HBG_CL = class_dgv.get_title_color(hx, 0);
            id_count = get_id_list();

            // With no substrates the grid still gets one row, and dummy marks it for the
            // placeholder instead of show_list.
            if (id_count <= 0)
            {
                dummy = row_count = id_count = 1;
            }
            dgv.Left = 0;
            dgv.Top = 0;

            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, id_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }

            class_dgv.setup_dgv_height(dgv, id_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            if (dummy != 0)
                dgv[0, 0].Value = "---";
            else
                show_list(dgv, id_count);

            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;
        }

        int get_id_list()
        {
            // Array sizes follow the count that subst_class reports, so a zero count gives empty
            // arrays.
            id_count = subst_count = subst_class.id_count;

            id_list = new String[subst_count];
            name_list = new String[subst_count];

            int rc = subst_class.get_id_list(id_list, name_list, subst_count);
            return id_count;
        }

        private void show_list(DataGridView dgv, int id_count)
        {
            // The row count comes from subst_count, not the id_count argument; both come from the
            // same get_id_list call.
            dgv.RowCount = row_count = subst_count;

            if (id_count == 0)
            {
                dgv[0, 0].Value = "---";
            }
            else
            {
                // Alignment is applied before the cells are filled, so every row gets the
                // per-column alig values.
                class_dgv.setup_dgv_align(dgv, subst_count, alig, N_CLM);

                for (int i = 0; i < subst_count; i++)
                {
                    dgv[0, i].Value = (i + 1).ToString();
                    dgv[0, i].Selected = false;

                    // The id must be set before get(), which loads the fields for the current id;
                    // the same object is reused for every row.
                    subst_class.id = id_list[i];
                    subst_class.get();

                    dgv[CLM_ID, i].Value = id_list[i];
                    dgv[CLM_STATE, i].Value = subst_class.state.ToString();
                    dgv[CLM_ACQID, i].Value = subst_class.acquired_id;
                    dgv[CLM_LOTID, i].Value = subst_class.lot_id;

                    dgv[CLM_LOC, i].Value = subst_class.location;
                    dgv[CLM_SRC, i].Value = subst_class.source;
                    dgv[CLM_DST, i].Value = subst_class.destination;
                    dgv[CLM_BLOC, i].Value = subst_class.batch_location;
                    dgv[CLM_POS, i].Value = subst_class.pos_in_batch;
                    dgv[CLM_IDST, i].Value = subst_class.id_status.ToString();
                    dgv[CLM_MATST, i].Value = subst_class.material_status.ToString();
                    dgv[CLM_PRST, i].Value = subst_class.proc_state.ToString();
                    dgv[CLM_LOCST, i].Value = subst_class.loc_state.ToString();
                    dgv[CLM_USAGE, i].Value = subst_class.usage.ToString();
                    dgv[CLM_TYPE, i].Value = subst_class.type.ToString();
                    // The history column gets a marker only when hist_count is above zero;
                    // otherwise it stays empty.
                    if (subst_class.hist_count > 0)
                    {
                        dgv[CLM_HIST, i].Value = "参照";
                    }
                }
                // Each row's first cell was deselected in the loop, so only the first row ends up
                // selected.
                dgv[0, 0].Selected = true;
            }
        }
    }
}

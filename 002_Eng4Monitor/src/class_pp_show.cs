/*
 * Fills a caller-supplied DataGridView with one row per ID reported by pp_class, then resizes the
 * calling form to fit the grid. show_pp_hist runs the steps in a fixed order: load the ID and name
 * lists, pick colors, configure the grid, fill the rows, resize. The grid setup state and the form
 * bounds are kept in fields, so a second call on the same instance reuses the columns configured
 * by the first call and the sizes left by the previous resize.
 */
using System.Windows.Forms;
using System.Drawing;


namespace PrinoRix
{
    class class_pp_show
    {
        /// <summary>
        /// Column count; header, alig and clm_size each hold this many entries, and the CLM_
        /// constants are the indices of the name, ID and body columns in them.
        /// </summary>
        const int N_CLM = 4;
        const int CLM_NAME = 1;
        const int CLM_ID = 2;
        const int CLM_PPBODY = 3;


        private Form f_caller = null;
        /// <summary>
        /// Becomes 1 after the first setup_dgv call, so headers and widths are configured once per
        /// instance.
        /// </summary>
        private int init_flag = 0;

        private int hist_index = 0;
        private DataGridView dgv = null;


        private ZalvaLin.DshPP pp_class = new ZalvaLin.DshPP();
        private class_hist h_class = new class_hist();

        private Color DBG_CL_DEFAULT;
        private Color HBG_CL;

        private string[] header = new string[N_CLM]{ 
			"番号", 
			"名前", 
			"ID",
			"PPBODY"
			};

        private DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[N_CLM]{
				DataGridViewContentAlignment.MiddleCenter,
				DataGridViewContentAlignment.MiddleLeft,
				DataGridViewContentAlignment.MiddleLeft,
				DataGridViewContentAlignment.MiddleLeft,
			};

        private int[] clm_size = new int[N_CLM]{
					5,
					20,
					18,
					80,
				};

        private int id_count;
        private string[] id_list;
        private string[] name_list;
        private int row_count = 0;

        public string specified_id = "";

        /// <summary>
        /// Form bounds kept between calls and updated by reference in
        /// class_dgv.adjust_form_size_by_dgv.
        /// </summary>
        private int max_height = 0;
        private int max_width = 0;

        /// <summary>
        /// Returns the number of IDs loaded; when that is 0 or less, one placeholder row is still
        /// shown.
        /// </summary>
        public int show_pp_hist(Form form, DataGridView dgv, int hx)
        {

            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;


            setup_id_list();
            set_color();
            setup_dgv();

            show_list();

            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

            return id_count;

        }

        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        private void setup_dgv()
        {
            // On later calls only the grid height is recomputed, from the current id_count.
            if (init_flag == 0)
            {
                //ヘッダ表示
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, id_count, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);

                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, id_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
        }

        private void setup_id_list()
        {
            id_count = pp_class.id_count;
            id_list = new string[id_count];
            name_list = new string[id_count];

            int err = pp_class.get_id_list(id_list, name_list, id_count);

        }

        private void show_list()
        {

            // With no IDs, a single "---" row keeps the grid non-empty, so the final selection of
            // cell [0,0] has a target.
            if (id_count <= 0)
            {
                row_count = dgv.RowCount = 1;
                dgv[0, 0].Value = "---";
            }
            else
            {
                row_count = dgv.RowCount = id_count;

                class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

                for (int i = 0; i < id_count; i++)
                {
                    dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
                    dgv[0, i].Value = ( i + 1 ).ToString();
                    dgv[0, i].Selected = false;

                    // ppbody is read right after set_id is called with this row's ID, so the body
                    // column shows what pp_class holds after switching to that ID.
                    pp_class.set_id(id_list[i]);
                    dgv[1, i].Value = name_list[i];
                    dgv[2, i].Value = id_list[i];
                    dgv[3, i].Value = pp_class.ppbody;
                }
            }

            dgv[0, 0].Selected = true;
        }


    }
}

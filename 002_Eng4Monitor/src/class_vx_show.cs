/*
 * Shows one kind of variable list in a five-column grid with row number, name, id, format name and
 * value. The history index picks the source: 0 uses ec_class, 1 sv_class and 2 dv_class.
 * show_vx_hist runs the steps in a fixed order: the id list first, because its count sizes the
 * grid, then the colours that grid setup needs, then the rows, then the form resize. Each row
 * selects its id on the chosen object before reading the format and value back. The return value
 * is the number of ids listed.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;
using System.Drawing;

namespace PrinoRix
{	
	class class_vx_show
	{
		const int CLM_NAME = 1;
		const int CLM_ID = 2;
		const int CLM_FMT = 3;
		const int CLM_VAL = 4;

		/// <summary>
		/// show_vx_hist stores f_caller, hist_index and dgv so the helper methods can use them
		/// without parameters.
		/// </summary>
		private Form f_caller = null;

		/// <summary>
		/// Columns and header colour are built only on the first call per instance; the height is
		/// redone on every call.
		/// </summary>
		int init_flag = 0;
        int hist_index = 0;
        DataGridView dgv = null;

        class_hist h_class = new class_hist();
        DshEC ec_class = new DshEC();
        DshSV sv_class = new DshSV();
        DshDV dv_class = new DshDV();

        int N_CLM = 5;
        string[] header =
        {
            "番号",
            "名前",
            "ID",
			"ﾌｫｰﾏｯﾄ",
            "  値",
        };
        DataGridViewContentAlignment[] alig =
        {
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleLeft,
          DataGridViewContentAlignment.MiddleRight,
          DataGridViewContentAlignment.MiddleCenter,
          DataGridViewContentAlignment.MiddleLeft,
        };
        int[] clm_size =
        {
            5, 28, 6, 6, 48,
        };
        int id_count = 0;
        uint[] id_list;
        string[] name_list;
        Color DBG_CL_DEFAULT;
        Color HBG_CL;

        /// <summary>
        /// These are fields, so adjust_form_size_by_dgv receives whatever sizes the previous call
        /// on this instance left.
        /// </summary>
        int max_height = 0;
        int max_width = 0;

		// show order
		public int show_vx_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;

            setup_v_list();
            set_color();
            setup_dgv();
            show_list();

            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

			return id_count;
		}
        void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
        }
        void setup_dgv()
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
        /// <summary>
        /// A hist_index outside 0 to 2 changes nothing here, so a fresh instance shows zero rows.
        /// </summary>
        void setup_v_list()
        {
            // get id
            switch (hist_index)
            {
                case 0:
                    id_count = ec_class.id_count;
                    id_list = new uint[id_count];
                    name_list = new string[id_count];

                    int rc_e = ec_class.get_id_list(id_list, name_list, id_count);
                    break;
                case 1:
                    id_count = sv_class.id_count;
                    id_list = new uint[id_count];
                    name_list = new string[id_count];

                    int rc_s = sv_class.get_id_list(id_list, name_list, id_count);
                    break;
                case 2:
                    id_count = dv_class.id_count;
                    id_list = new uint[id_count];
                    name_list = new string[id_count];

                    int rc_d = dv_class.get_id_list(id_list, name_list, id_count);
                    break;
            }

        }
        /// <summary>
        /// Must run before get_format and get_value, which read from the object selected here.
        /// </summary>
        void setup_id(uint id)
        {
            switch (hist_index)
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
        /// Any other index gives format 0.
        /// </summary>
        int get_format()
        {
            switch (hist_index)
            {
                case 0:
                    return ec_class.format;
                case 1:
                    return sv_class.format;
                case 2:
                    return dv_class.format;
                default:
                    return 0;
            }
        }
        String get_value()
        {
            switch (hist_index)
            {
                case 0:
                    // The raw value is turned into text according to its format code.
                    return DshLib.ptr_to_string(ec_class.value, ec_class.format);
                case 1:
                    return DshLib.ptr_to_string(sv_class.value, sv_class.format);
                case 2:
                    return DshLib.ptr_to_string(dv_class.value, dv_class.format);
                default:
                    return "";
            }
        }
		void show_list()
        {
            dgv.RowCount = id_count;
            class_dgv.setup_dgv_align(dgv, id_count, alig, N_CLM);

            for (int i = 0; i < id_count; i++)
            {
                dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
                dgv[0, i].Value = (i + 1).ToString();
                dgv[0, i].Selected = false;

                setup_id(id_list[i]);
                int f = get_format();
                // The numeric format is shown by the name that format_name gives it.
                String v_format = format_name.get_name(f);
                dgv[CLM_NAME, i].Value = name_list[i];
                dgv[CLM_ID, i].Value = id_list[i].ToString();
                dgv[CLM_FMT, i].Value = v_format;
                String val = get_value();
                // set_ValueType receives the format and text before the cell value is assigned.
                class_dgv.set_ValueType(dgv, CLM_VAL, i, f, val);
                dgv[CLM_VAL, i].Value = val;

                dgv[CLM_VAL, i].Style.BackColor = Color.FromArgb(255, 255, 255);
            }
            // Guarded because an empty grid has no cell at 0,0 to select.
            if (id_count > 0)
                dgv[0, 0].Selected = true;
		}
    }
}

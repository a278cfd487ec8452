/*
 * Lists every alarm ID known to the alarm interface in a grid, with its name, enabled flag, ALCD
 * and ALTX. show_al_hist is the single entry point. It first loads the ID and name lists. It then
 * applies the header colour and column setup through class_dgv, fills one row per alarm, and
 * resizes the caller's form to the grid. The ID count loaded first drives both the grid height and
 * the row loop, so loading must happen before setup.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
	class class_al_show
	{
		/// <summary>
		/// Column 0 holds a 1-based row number and the CLM_ constants index the rest; header, alig
		/// and clm_size match these positions entry for entry.
		/// </summary>
		const int N_CLM = 6;

		const int CLM_NAME = 1;
		const int CLM_ID = 2;
		const int CLM_ENA = 3;
		const int CLM_ALCD = 4;
		const int CLM_ALTX = 5;

		string[] header = {"番号", "名前", "ALID", "有効", "ALCD","ALTX" };
		DataGridViewContentAlignment[] alig = { DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleLeft,DataGridViewContentAlignment.MiddleRight,
											  DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleLeft };
		
		int[] clm_size = { 5,  28,  8,  6,  6,  40 };
		/// <summary>
		/// Set to 1 after the first column setup, so later calls on this instance only recompute
		/// the grid height.
		/// </summary>
		int init_flag = 0;

		Color DBG_CL_DEFAULT;
		Color HBG_CL;
		Form f_caller = null;
		int hist_index = 0;
		DataGridView dgv = null;
		class_hist h_class = new class_hist();
		ZalvaLin.DshAlarm al_class = new ZalvaLin.DshAlarm();
		int id_count;
		public string specified_id = "";

		uint[] id_list;
		string[] name_list;

		int max_height = 0;
		int max_width = 0;

		/// <summary>
		/// max_width and max_height stay in fields between calls and are passed by reference to the
		/// form resizer. The return value is the number of alarm rows shown.
		/// </summary>
		public int show_al_hist(Form form,DataGridView dgv ,int hx)
		{
			f_caller = form;
			hist_index = hx;
			this.dgv = dgv;

			setup_id_list();

			set_color();
			setup_dgv();
			show_list();
			/***** dgv のサイズに従って、再表示範囲を調整する */
			class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
			return id_count;
		}
		void set_color()
		{
			HBG_CL = class_dgv.get_title_color(hist_index, 0);
			DBG_CL_DEFAULT = Color.FromArgb(0xff, 0xff, 0xff);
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
		void setup_id_list()
		{
			id_count =	al_class.id_count;
			id_list =	new uint[id_count];
			name_list = new string[id_count];

			int result = al_class.get_id_list(id_list, name_list, id_count);
		}
		void show_list()
		{
			dgv.RowCount = id_count;
			/* 各行の、テキスト配置を設定する */
			class_dgv.setup_dgv_align(dgv, id_count, alig, N_CLM);

			for (int i = 0; i < id_count; i++)
			{
				dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
				dgv[0, i].Value = (i + 1).ToString();
				dgv[0, i].Selected = false;
				dgv[CLM_NAME, i].Value = name_list[i];
				dgv[CLM_ID, i].Value = id_list[i].ToString();
				// set_alid selects which alarm the enabled, alcd and altx reads below refer to, so
				// it must come before them.
				al_class.set_alid(id_list[i]);
				string s;
				if (al_class.enabled)
				{
					s = "o";
				}
				else s = "x";
				dgv[CLM_ENA,i].Value = s;
				int rt = al_class.alcd;
				dgv[CLM_ALCD, i].Value = al_class.alcd.ToString();
				// The text is quoted so that empty or space-only text stays visible; an empty ALTX
				// shows as two quote marks.
				dgv[CLM_ALTX, i].Value = "\"" + al_class.altx + "\"";
			}

			// With no alarms the grid has no rows, so nothing is selected.
			if (id_count > 0) dgv[0, 0].Selected = true;
		}


	}
}

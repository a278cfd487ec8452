/*
 * Shows history hx as rows of number, date-time, ppid and ppbody in a DataGridView, one row per
 * record, and sizes the calling form to the grid. get_hist_list copies the records under the
 * history lock into three parallel arrays and counts them in row_count. That count later sets both
 * the grid height and its row count. An empty result is shown as a single "---" row, and grid
 * columns are laid out only on the first call.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
	class class_s7f3_show
	{
		const int N_CLM_S7F3 = 4;
		const int CLM_S7F3_TIME = 1;
		const int CLM_S7F3_ID = 2;
		const int CLM_S7F3_BODY = 3;

		public string[] dt_list;
		public string[] h_id_list;
		public string[] h_body_list;

		public formMain fm = null;
		public Form f_caller = null;

		private int hist_index = 0;
		private int init_flag = 0;

		int hist_count = 0;
		DataGridView dgv = null;
		public int all_single = 0;
		int max_height = 0;
		int max_width = 0;

		private int row_count = 0;

		private string[] header_S7F3 = new string[] { "番号", "日付時刻", " ppid", " ppbody" };
		private DataGridViewContentAlignment[] alig_S7F3 = new DataGridViewContentAlignment[]{  
			DataGridViewContentAlignment.MiddleCenter, 
			DataGridViewContentAlignment.MiddleCenter, 
			DataGridViewContentAlignment.MiddleLeft,
			DataGridViewContentAlignment.MiddleLeft
		};
		private int[] clm_size_S7F3 = new int[] { 5, 18, 16, 64 };
		static Color DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

		class_hist h_class = new class_hist();


		public void show_s7f3_hist(Form f, DataGridView dgv, int hx)
		{
			f_caller = f;
			this.dgv = dgv;
			hist_index = hx;

			string ppid = "";

			int err = 0;
			int clm_size;

			// ppid starts empty, so the title colour variant is 0 and get_hist_list keeps every
			// record.
			if (ppid != "") clm_size = 1; else clm_size = 0;

			int rows = 0;
			System.Drawing.Color HBG_CL = Color.White;

			HBG_CL = class_dgv.get_title_color(hx, clm_size);

			hist_count = rows = get_hist_list(hx, ppid);

			// With no records, err, rows and row_count all become 1, giving one grid row whose
			// first cell shows "---".
			if (rows <= 0) err = rows = row_count = 1;

			dgv.Left = 0;
			dgv.Top = 0;

			if (init_flag == 0)
			{
				class_dgv.setup_dgv_width(dgv, N_CLM_S7F3, clm_size_S7F3, rows, class_dgv.DEFAULT_ROWS);
				class_dgv.setup_datagridview(dgv, N_CLM_S7F3, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size_S7F3, header_S7F3, alig_S7F3, HBG_CL, DBG_CL_DEFAULT);

				init_flag = 1;
			}
			class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
			dgv.Visible = true;

			if (err != 0) dgv[0, 0].Value = "---";
			else show_list_S7F3(dgv, rows);

			class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

			dgv.Visible = true;
		}


		private void show_list_S7F3(DataGridView dgv, int count)
		{
			dgv.RowCount = row_count;
			class_dgv.setup_dgv_align(dgv, row_count, alig_S7F3, N_CLM_S7F3);

			int x = 0;

			for (int i = 0; i < count; i++)
			{
				dgv[0, x].Value = (i + 1).ToString();
				dgv[0, x].Selected = false;

				dgv[1, x].Value = dt_list[i];
				dgv[2, x].Value = h_id_list[i];
				dgv[3, x].Value = h_body_list[i];

				x++;
			}
			dgv[0, 0].Selected = true;
		}


		private int get_hist_list(int hx, string ppid)
		{
			int idx = 0;
			row_count = 0;

			int err;

			int count = h_class.get_hist_count(hx);


			if (count > 0)
			{
				dt_list = new string[count];
				h_id_list = new string[count];
				h_body_list = new string[count];

				string[] list = new string[128];
				h_class.lock_hist("class_s7f3_show.get_hist_list");
				for (int i = 0; i < count; i++)
				{
					// Record i is read by its own index into a 128-field buffer, and the first
					// negative result ends the loop.
					err = h_class.get_hist_data(hx, i, 128, list);

					if (err < 0)
					{
						break;
					}
					// An empty ppid accepts every record; otherwise only records whose second
					// field equals ppid are kept. Kept records are packed from index 0 by idx, so
					// the arrays may end with unfilled slots.
					if (ppid == "" || list[1] == ppid)
					{
						dt_list[idx] = list[0];
						h_id_list[idx] = list[1];
						h_body_list[idx] = list[2];
						row_count++;
						idx++;
					}
				}
				h_class.unlock_hist("class_s7f3_show.get_hist_list");
				count = idx;
			}
			else count = 0;
			// Returns the number of kept records, which equals row_count.
			return idx;

		}
	}
}

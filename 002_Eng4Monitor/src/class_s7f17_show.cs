/*
 * Lists the entries of history 231 in a four-column DataGridView. Each entry shows its number and
 * date-time, followed by one row per id it carries with that id's position and text. Entries are
 * loaded into dt_list and id_list under the history lock, then show_list spreads them over rows;
 * the grid layout is set up once per instance. An empty history shows a single "---" row, and the
 * calling form is resized to the grid after every call.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
	class class_s7f17_show
	{
		private const int N_CLM = 4;
		private const int CLM_TIME = 1;
		private const int CLM_ORDER = 2;
		private const int CLM_PPID = 3;

		public string[] dt_list;
		class_str_list[] id_list;

		private Color HBG_CL;
		private Color DBG_CL_DEFAULT;

		public int show_s7f17_hist(Form form, DataGridView dgv, int hx)
		{
			f_caller = form;
			hist_index = hx;
			this.dgv = dgv;

			DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
			HBG_CL = class_dgv.get_title_color(hx, 0);

			hist_count = get_hist_list();

			show_s7f17_dgv();

			return hist_count;
		}
		private int get_hist_list()
		{
			row_count = 0;
			// Fixed history index 231 is read here rather than the hx passed to show_s7f17_hist,
			// which only picks the title colour.
			hist_count = h_class.get_hist_count(231);

			if (hist_count <= 0)
			{
				return 0;
			}
			dt_list = new string[hist_count];
			id_list = new class_str_list[hist_count];

			string[] list = new string[256];

			h_class.lock_hist("class_s7f17_show.get_hist_list");

			for (int i = 0; i < hist_count; i++)
			{
				// A record is laid out as date-time, then count n, then n ids from field 2 onward,
				// in a 256-field buffer. Convert.ToInt32 throws if the count field is not numeric.
				int err = h_class.get_hist_data(231, 0, 256, list);
				if (err < 0)
				{
					break;
				}

				dt_list[i] = list[0];

				int n = Convert.ToInt32(list[1]);

				id_list[i] = new class_str_list();

				id_list[i].count = n;

				int x = 2;
				// Each entry takes max(1, n) rows. Entries with n = 3 and n = 0 give 3 + 1 = 4
				// rows, the same count show_list walks through.
				if (n > 0)
				{
					id_list[i].list = new string[n];

					for (int j = 0; j < n; j++)
					{
						id_list[i].list[j] = list[x++];
						row_count++;
					}
				}
				else row_count++;
				
			}
			h_class.unlock_hist("class_s7f17_show.get_hist_list");

			return hist_count;
		}

		void set_color()
		{
			HBG_CL = class_dgv.get_title_color(hist_index, 0);
			DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
		}

		private void show_s7f17_dgv()
		{
			int err = 0;

			dgv.Top = 0;

			get_hist_list();

			if (hist_count <= 0)
			{
				row_count = hist_count = 1;
				err = hist_count;
			}

			if (init_flag == 0)
			{

				class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
				class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);

				init_flag = 1;
			}
			class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

			if (err != 0) dgv[0, 0].Value = "---";
			else show_list(row_count);

			class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
		}

		private void show_list(int row_count)
		{
			dgv.RowCount = row_count;
			class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

			int x = 0;
			for (int i = 0; i < hist_count; i++)
			{
				dgv.Rows[x].Height = class_dgv.ROW_HEIGHT;
				dgv[0, x].Value = (i + 1).ToString();
				dgv[0, x].Selected = false;
				dgv[1, x].Value = dt_list[i];
				// Number and date go on the first row of an entry's group. Each id then fills
				// columns 2 and 3 of its own row, and an entry with no ids still advances one row.
				if (id_list[i].count > 0)
				{
					for (int j = 0; j < id_list[i].count; j++)
					{
						dgv[2, x].Value = j.ToString();
						dgv[3, x].Value = id_list[i].list[j];
						x++;
					}
				}
				else x++;
			}
			dgv[0, 0].Selected = true;
		}

		public formMain fm = null;
		public Form f_caller = null;

		private int hist_index = 0;
		private int init_flag = 0;
		private int hist_count = 0;
		DataGridView dgv = null;
		int row_count = 0;
		int max_height = 0;
		int max_width = 0;

		class_hist h_class = new class_hist();

		private string[] header = new string[] { "番号", "日付時刻", "順位", "PPID" };
		DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[]{  
			DataGridViewContentAlignment.MiddleCenter, 
			DataGridViewContentAlignment.MiddleCenter, 
			DataGridViewContentAlignment.MiddleCenter, 
			DataGridViewContentAlignment.MiddleLeft
		};
		int[] clm_size = new int[] { 5, 18, 6, 16 };
	}
}

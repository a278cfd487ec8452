/*
 * Fills a DataGridView with every CE id known to DshCE and then resizes the calling form to fit
 * the grid. An id with linked reports gets one row per report, and an id with none gets a single
 * row. show_ce_hist runs a fixed sequence: it builds the id and name arrays and counts rows, picks
 * colours, lays out the grid, writes the rows and adjusts the form. Column layout is applied only
 * on an instance's first call, while height, rows and form size are recalculated on every call.
 */
using System.Windows.Forms;
using System.Drawing;
using ZalvaLin;

namespace PrinoRix
{
	class class_ce_show
	{
		public class_ce_show()
		{
		}

		Form f_caller = null;
		int init_flag = 0;

		int hist_index = 0;

		const int N_CLM = 6;

		DataGridView dgv = null;
		DshCE ce_class = new DshCE();

		Color DBG_CL_DEFAULT;
		Color HBG_CL;

		class_hist h_class = new class_hist();

		int row_count = 0;
		int id_count;
		uint[] id_list;
		string[] name_list;

		public string specified_id = "";
		private int max_height = 0;
		private int max_width = 0;

		const int CLM_NAME = 1;
		const int CLM_ID = 2;
		const int CLM_ENA = 3;
		const int CLM_ORDER = 4;
		const int CLM_LINK = 5;

		/// <summary>
		/// Returns the number of ids, not the number of rows. max_width and max_height persist
		/// between calls and are passed by reference to the form sizing.
		/// </summary>
		public int show_ce_hist(Form form, DataGridView dgv, int hx)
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

		void set_color()
		{
			HBG_CL = class_dgv.get_title_color(hist_index, 0);
			DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
		}

		private void setup_dgv()
		{

			// init_flag stops header, widths and colours from being set again on later calls. Only
			// the height below follows the new id count.
			if (init_flag == 0)
			{
				class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, id_count, class_dgv.DEFAULT_ROWS);
				dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header,alig, HBG_CL, DBG_CL_DEFAULT);
				init_flag = 1;
			}
			class_dgv.setup_dgv_height(dgv, id_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
		}
		private string[] header = new string[] { "番号", "名前", "ID", "CEED", "順位", "LINK_REPORT" };
		DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[]{  
			DataGridViewContentAlignment.MiddleCenter, 
			DataGridViewContentAlignment.MiddleLeft, 
			DataGridViewContentAlignment.MiddleRight, 
			DataGridViewContentAlignment.MiddleCenter, 
			DataGridViewContentAlignment.MiddleCenter, 
			DataGridViewContentAlignment.MiddleLeft
		};
		int[] clm_size = new int[] {
			5,
			20,
			6,6,6,18 };

		private void setup_id_list()
		{
			id_count = ce_class.id_count;

			id_list = new uint[id_count];
			name_list = new string[id_count];

			int err = ce_class.get_id_list(id_list, name_list, id_count);

			row_count = 0;

			// Each id takes max(1, rp_count) rows. For example, ids with 0 and 2 reports give 1 +
			// 2 = 3 rows, the same layout show_list writes.
			for (int i = 0; i < id_count; i++)
			{
				ce_class.set_ceid(id_list[i]);
				if (ce_class.rp_count == 0) row_count++;
				else row_count += ce_class.rp_count;
			}
		}

		private void show_list()
		{
			int x = 0;

			string ena;

			dgv.RowCount = row_count;
			class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

			for (int i = 0; i < id_count; i++)
			{
				dgv.Rows[x].Height = class_dgv.ROW_HEIGHT;

				dgv[0, x].Value = (i + 1).ToString();
				dgv[0, x].Selected = false;
				dgv[1, x].Value = name_list[i];
				dgv[2, x].Value = id_list[i].ToString();

				ce_class.set_ceid(id_list[i]);

				if (ce_class.enabled) { ena = "o"; }
				else ena = "x";

				dgv[3, x].Value = ena;

				// Number, name, id and enabled mark go only on the first row of an id's group.
				// rp_count is read right after set_ceid for that id, and each report fills its
				// index and name on its own row.
				int n = ce_class.rp_count;

				if (n > 0)
				{
					for (int j = 0; j < n; j++)
					{
						dgv.Rows[x].Height = class_dgv.ROW_HEIGHT;

						dgv[4, x].Value = j.ToString();
						dgv[5, x].Value = ce_class.rpname_list[j];
						x++;
					}
				}
				else
				{
					x++;
				}
			}
			// Selects the first cell only when there is at least one row, since an empty grid has
			// no cell [0,0].
			if (row_count > 0) dgv[0, 0].Selected = true;
		}
	}

}

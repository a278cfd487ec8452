/*
 * Fills a DataGridView with alarm history read from the hist store and resizes the caller form to
 * fit the grid. class_s7f23_show only forwards its calls to class_s7f26_show.show_fpp_hist.
 * class_s5f6_show reads every record between lock_hist and unlock_hist into local arrays, counting
 * one grid row per alarm or one row for a record without alarms. It then lays out the columns once
 * per instance, writes the rows and adjusts the form size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoRix
{
	/// <summary>
	/// class_s7f23_show の概要の説明です。
	/// </summary>
	class class_s7f23_show
	{
		public void show_s7f23_hist(System.Windows.Forms.Form f, System.Windows.Forms.DataGridView dgv, int hx)
		{
			int max_width = 0;
			int max_height = 0;

			class_s7f26_show c260 = new class_s7f26_show();
			// Passes no label and empty strings; the size values this call gets back are discarded
			// with the locals.
			c260.show_fpp_hist(f, dgv, null, hx, "", ref max_height, ref max_width, "");
		}


		public void show_s7f23_list(System.Windows.Forms.Form f, System.Windows.Forms.DataGridView dgv,
		  System.Windows.Forms.Label lab, string lab_txt, int hx, ref int max_width, ref int max_height, string id)
		{
			class_s7f26_show c260 = new class_s7f26_show();
			c260.show_fpp_hist(f, dgv, lab, hx, lab_txt, ref max_width, ref max_height, id);
		}
	}

	// Alarm Info in hist file
	// Add v.4.00
	class class_s5f6_show
	{
		private System.Windows.Forms.Form f_caller = null;

		private const int N_CLM_S5F6 = 7;
		private Color DBG_CL_DEFAULT;
		private Color HBG_CL;	// ﾍｯﾀﾞ背景色
		private int hist_index = 0;
		private static string[] header_S5F6 =
		{"番号", "日付時刻", "順位","ALCD", "ALID","ALNAME", "ALTX"};
		private static DataGridViewContentAlignment[] alig_S5F6 =
		{DataGridViewContentAlignment.MiddleCenter
		,DataGridViewContentAlignment.MiddleCenter
		,DataGridViewContentAlignment.MiddleCenter
		,DataGridViewContentAlignment.MiddleCenter
		,DataGridViewContentAlignment.MiddleRight
		,DataGridViewContentAlignment.MiddleLeft
		,DataGridViewContentAlignment.MiddleLeft};

		private static int[] clm_size_S5F6 = new int[N_CLM_S5F6]{5, 18, 6, 8, 8, 32, 40};

		private int init_flag = 0;
		private System.Windows.Forms.DataGridView dgv = null;

		private int hist_count = 0;
		private class_hist h_class = new class_hist();

		private int max_height = 0;
		private int max_width = 0;

		/// <summary>
		/// Returns the record count, 1 when the store holds nothing (the grid then shows a single
		/// "---" row), or -1 when a record read fails.
		/// </summary>
		public int show_s5f6_hist(System.Windows.Forms.Form form, System.Windows.Forms.DataGridView dgv, int hx)
		{
			f_caller = form;
			hist_index = hx;
			this.dgv = dgv;

			DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
			HBG_CL = class_dgv.get_title_color(hx, 0);

			string[] hist_date_list = new string[1];
			s5f6_al_info_list[] s5f6_list = new s5f6_al_info_list[1];
			int all_error = 0;
			int dgv_rows = 0;
			int sts = 0;

			// A count of zero or less is forced to 1 so that the grid still gets one placeholder
			// row.
			hist_count = h_class.get_hist_count(425);
			if (hist_count <= 0)
			{
				hist_count = 1;
				dgv_rows = 1;
				all_error = 1;
			}

			if (all_error == 0)
			{
				string[] sa = new string[256];
				hist_date_list = new string[hist_count];
				s5f6_list = new s5f6_al_info_list[hist_count];

				h_class.lock_hist("class_s5f6_show.show_s5f6_hist");
				ZalvaLin.DshAlarm dalm = new ZalvaLin.DshAlarm();
				for (int i = 0; i < hist_count; i++)
				{
					sts = h_class.get_hist_data(425, i, 256, sa);
					if (sts < 0)
					{
						break;
					}

					// Record layout: sa[0] is the date, sa[1] the alarm count, then three fields
					// per alarm (alcd, id, text). For example, a count of 2 reads sa[2] through
					// sa[7] and adds two rows.
					int hd_index = 0;
					hist_date_list[i] = sa[hd_index++];
					s5f6_list[i] = new s5f6_al_info_list();
					int al_count = Convert.ToInt32(sa[hd_index++]);
					s5f6_list[i].count = al_count;

					if (al_count > 0)
					{
						s5f6_list[i].list = new s5f6_al_info[al_count];
						for (int j = 0; j < al_count; j++)
						{
							s5f6_list[i].list[j] = new s5f6_al_info();

							s5f6_list[i].list[j].alcd = sa[hd_index++];
							s5f6_list[i].list[j].id = sa[hd_index++];
							// The id is parsed as an unsigned integer and used to look up the
							// alarm name through DshAlarm.
							dalm.set_alid(Convert.ToUInt32(s5f6_list[i].list[j].id));
							s5f6_list[i].list[j].name = dalm.name;
							// The alarm text is stored wrapped in double quotes.
							s5f6_list[i].list[j].altx = "\"" + sa[hd_index++] + "\"";
							dgv_rows++;
						}
					}
					else
					{
						dgv_rows++;
					}
				}

				dalm.Dispose();
				h_class.unlock_hist("class_s5f6_show.show_s5f6_hist");
			}

			// Returns before the grid is touched; the lock has already been released above.
			if (sts < 0) return -1;

			// 1回目だけ固定幅設定
			if (init_flag == 0)
			{
				// Column layout runs only on the first call for this instance; later calls only
				// resize the height and set the row count.
				class_dgv.setup_dgv_width(dgv, N_CLM_S5F6, clm_size_S5F6, dgv_rows,
				  class_dgv.DEFAULT_ROWS);
				dgv.ColumnHeadersDefaultCellStyle.Alignment =
					  DataGridViewContentAlignment.MiddleCenter;
				class_dgv.setup_datagridview(dgv, N_CLM_S5F6, class_dgv.DEFAULT_ROWS, 8,
				  class_dgv.ROW_HEIGHT, false, clm_size_S5F6, header_S5F6, alig_S5F6, HBG_CL, DBG_CL_DEFAULT);
				init_flag = 1;
			}
			class_dgv.setup_dgv_height(dgv, dgv_rows, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
			dgv.RowCount = dgv_rows;
			dgv.Left = 0;
			dgv.Top = 0;

			class_dgv.setup_dgv_align(dgv, dgv_rows, alig_S5F6, N_CLM_S5F6);

			// ---------------set dgv data------------------
			if (all_error == 0)
			{
				int row = 0;

				for (int i = 0; i < hist_count; i++)
				{
					// The number and date are written only to the first row of each record, so any
					// further alarms of that record sit on rows below it.
					dgv[0, row].Value = (i + 1).ToString();
					dgv[1, row].Value = hist_date_list[i];

					if (s5f6_list[i].count > 0)
					{
						for (int j = 0; j < s5f6_list[i].count; j++)
						{
							dgv.Rows[row].Height = class_dgv.ROW_HEIGHT;

							// The order column holds the zero-based index of the alarm within its
							// record.
							dgv[2, row].Value = j.ToString();
							dgv[3, row].Value = s5f6_list[i].list[j].alcd;
							dgv[4, row].Value = s5f6_list[i].list[j].id;
							dgv[5, row].Value = s5f6_list[i].list[j].name;
							dgv[6, row].Value = s5f6_list[i].list[j].altx;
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
				// Placeholder shown when the store has no records.
				dgv[0, 0].Value = "---";
			}

			dgv[0, 0].Selected = true;

			// max_width and max_height are fields, so the sizes passed by ref carry over between
			// calls on this instance.
			class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
			dgv.Visible = true;

			return hist_count;
		}	// end of show_s5f6_hist
	}	// end of class_s5f6_show
}	// end of namespace

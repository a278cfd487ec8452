/*
 * Shows the CE change history, optionally filtered to one CEID, in a grid. show_ce_chg_hist reads
 * all history records while holding the history lock, keeps the matching ones, and counts how many
 * grid rows they need. It then sets up the grid with that row count and writes the records out. A
 * CEED change uses one row. A link change uses one row per linked report, or a single row if it
 * has none. class_ce_link_rp holds each record's linked report IDs and names.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace PrinoRix
{
	class class_ce_chg_show
	{
		const int N_CLM = 9;
		
		const int CLM_DT_CHG = 1;
		const int CLM_NAME_CHG = 2;
		const int CLM_ID_CHG = 3;
		const int CLM_KIND_CHG = 4;
		const int CLM_CEED_CHG = 5;
		const int CLM_ORDER_CHG = 6;
		const int CLM_RPID_CHG = 7;
		const int CLM_RPNAME_CHG = 8;

		string[] header = {"番号", "日付時刻", "NAME", "CEID", "対象", "CEED", "順位","LINK RPID","LINK RPNAME" };
		DataGridViewContentAlignment[] alig = { DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleLeft,DataGridViewContentAlignment.MiddleRight,
											  DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleRight,
											  DataGridViewContentAlignment.MiddleLeft};
		
		int[] clm_size = { 5,  18,  16,  8,  6,  5,  5,  10 , 16 };
		int init_flag = 0;

		Color DBG_CL_DEFAULT;
		Color HBG_CL;
		Form f_caller = null;
		int hist_index = 0;
		DataGridView dgv = null;
		class_hist h_class = new class_hist();
		ZalvaLin.DshCE ce_class = new ZalvaLin.DshCE();
		/// <summary>
		/// row_count counts grid rows and hist_count counts matching records; they differ because a
		/// link record can span several rows.
		/// </summary>
		int chg_count = 0;
		int row_count = 0;
		public string specified_id = "";

		string[] chg_dt_list;
		string[] chg_id_list;
		string[] chg_name_list;
		string[] chg_kind_list;
		string[] chg_ceed_list;
		class_ce_link_rp[] chg_rp_list;

		int max_height = 0;
		int max_width = 0;

		int hist_count = 0;

		/// <summary>
		/// An empty id shows every record; otherwise only records whose field 2 equals id are kept.
		/// History must be read before setup_dgv, which sizes the grid from row_count.
		/// </summary>
		public int show_ce_chg_hist(Form form,DataGridView dgv ,int hx, string id)
		{
			f_caller = form;
			hist_index = hx;
			this.dgv = dgv;
			specified_id = id;

			/***** ヒストリ情報を取得する */
			get_chg_hist_list(specified_id);

			set_color();
			setup_dgv();
			/***** ヒストリ情報を、画面に表示する */
			show_chg_list();


			/***** dgv のサイズに従って、再表示範囲を調整する */
			class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
			return chg_count;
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
				class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
				dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
				init_flag = 1;
			}
			class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
		}
		int get_chg_hist_list(string id)
		{
			row_count = 0;
			hist_count = 0;

			int count = 0;
			/* 件数取得 */
			count = h_class.get_hist_count(504);

			if (count <= 0)
			{
				 // One placeholder row is reserved so show_chg_list can write "---"; this path
				 // returns before the lock is taken.
				 row_count = 1;
				 hist_count = 0;
				 return 0;
			}
			chg_dt_list =		new string[count];
			chg_ceed_list =		new string[count];
			chg_name_list =		new string[count];
			chg_id_list =		new string[count];
			chg_kind_list =		new string[count];
			chg_rp_list =		new class_ce_link_rp[count];

			h_class.lock_hist("class_ce_chg_show.get_chg_hist_list");             //ﾁｪﾝｼﾞ履歴を全取得中は、他スレッドから
																				/* 全件をバッファに入れる */
			string[] tmp_data = new string[128];

			int j = 0;
			for (int i = 0; i < count; i++)
			{
				/* データを全部取り出す */
				int rst = h_class.get_hist_data(504, 0, 128, tmp_data);
				// A negative result stops reading early; the records already collected are kept
				// and the lock is still released below.
				if (rst < 0) break;

				if ((id == "")||(tmp_data[2] == id))
				{

					chg_dt_list[j] = tmp_data[0];
					chg_name_list[j] = tmp_data[1];
					chg_id_list[j] = tmp_data[2];
					chg_kind_list[j] = tmp_data[3];
					if (tmp_data[3] == "CEED")
					{
						chg_ceed_list[j] = tmp_data[4];
						row_count++;
					}
					else
					{
						// For a non-CEED record, field 4 is the number of linked reports, followed
						// by name/ID pairs. Example: fields 4 to 8 = 2, n1, i1, n2, i2 give a
						// count of 2, the lists [n1,n2] and [i1,i2], and two rows.
						int p = 4;
						chg_rp_list[j] = new class_ce_link_rp();
						int rp_cnt = chg_rp_list[j].count = Convert.ToInt32(tmp_data[p++]);
						if (rp_cnt > 0)
						{
							chg_rp_list[j].name_list = new string[rp_cnt];
							chg_rp_list[j].id_list = new string[rp_cnt];
							for (int k = 0; k < rp_cnt; k++)
							{
								chg_rp_list[j].name_list[k] = tmp_data[p++];
								chg_rp_list[j].id_list[k] = tmp_data[p++];
								row_count++;
							}
						}
						else
						{
							row_count++;	/* LINK なしでも表示する */
						}
					}
					j++;
				}
			}

			h_class.unlock_hist("class_ce_chg_show.get_chg_hist_list");           //アクセス終了
			hist_count = j;
			// If every record was filtered out, one row is still reserved for the "---"
			// placeholder.
			if (j == 0) row_count = 1;
			return (hist_count);
		}

		void show_chg_list()
		{
			dgv.RowCount = row_count;
			/* 各行の、テキスト配置を設定する */
			class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

			if (hist_count == 0)
			{
				dgv[0, 0].Value = "---";
				for (int k = 1; k < N_CLM; k++)
				{
					dgv[k, 0].Value = "";
				}
				dgv[0, 0].Selected = true;
				return;
			}

			/* 画面に表示する */
			int t = 0;
			for (int i = 0; i < hist_count; i++)
			{
				// The first row of each record carries its number, date, name, CEID and kind,
				// while extra link rows fill only the order and report columns, so t runs ahead of
				// i. Example: a CEED record, a link record with 2 reports and a link record with 0
				// reports occupy rows 0, 1–2 and 3.
				dgv[0, t].Value = (i + 1).ToString();
				dgv[CLM_DT_CHG, t].Value = chg_dt_list[i];
				dgv[CLM_NAME_CHG, t].Value = chg_name_list[i];
				dgv[CLM_ID_CHG, t].Value = chg_id_list[i];
				dgv[CLM_KIND_CHG, t].Value = chg_kind_list[i];
				if (chg_kind_list[i] == "CEED")
				{
					dgv[CLM_CEED_CHG, t].Value = chg_ceed_list[i];
					t++;
				}
				else
				{
					if (chg_rp_list[i].count > 0)
					{
						for (int j = 0; j < chg_rp_list[i].count; j++)
						{
							// The link order is shown 0-based, unlike the 1-based record number in
							// column 0.
							dgv[CLM_ORDER_CHG, t].Value = j.ToString();
							dgv[CLM_RPID_CHG, t].Value = chg_rp_list[i].id_list[j];
							dgv[CLM_RPNAME_CHG, t].Value = chg_rp_list[i].name_list[j];
							t++;
						}
					}
					else
					{
						t++;
					}

				}
			}
			dgv[0, 0].Selected = true;
		}

	}
	/// <summary>
	/// id_list[k] and name_list[k] describe the same report; both arrays stay null when count is 0.
	/// </summary>
	public class class_ce_link_rp
	{
		public int count;
		public string[] id_list;
		public string[] name_list;
	}
}

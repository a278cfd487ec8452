/*
 * Shows every control job known to the CJ interface in a grid, with one column per job attribute.
 * show_cj_list loads the job IDs and sets up the grid columns once per instance. It sizes the rows
 * and fills them, or writes a single "---" row when there are no jobs, and finally resizes the
 * form. For each job, show_list selects it by ID, loads its attributes, and maps each attribute
 * code to a column. Short values are written out directly, while list-like ones show a reference
 * marker. The remaining public fields hold per-instance state and history lists.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
	class class_cj_show
	{

		/***** 共通定義 */

		static Color DBG_CL_DEFAULT = Color.FromArgb(0xff, 0xff, 0xff);

		/// <summary>
		/// These are attribute codes compared with attr_index in show_list. EN_ObjID has no case
		/// there, because the ID column is filled from id_list instead.
		/// </summary>
		const int EN_ObjID =				0;
		const int EN_CarrierInputSpec =		1;
		const int EN_CurrentPRJob =			2;
		const int EN_DataCollectionPlan =	3;
		const int EN_MtrlOutByStatus =		4;
		const int EN_MtrlOutSpec =			5;
		const int EN_PauseEvent =			6;
		const int EN_ProcessingCtrlSpec =	7;
		const int EN_ProcessingOrderMgmt =	8;
		const int EN_PRJobStatusList =		9;
		const int EN_StartMethod =			10;
		const int EN_State =				11;

		/// <summary>
		/// Column 0 is the 1-based row number, and CLM_STATE is the last column, which bounds the
		/// default-fill loop.
		/// </summary>
		const int N_CLM =			13;
		const int CLM_ID =			1;
		const int CLM_CARIN =		2;
		const int CLM_PRJOB =		3;
		const int CLM_DCPLAN =		4;
		const int CLM_MTRLOUTST =	5;
		const int CLM_MTRLOUTSPEC =	6;
		const int CLM_PEVENT =		7;
		const int CLM_PCSPEC =		8;
		const int CLM_PCORDER =		9;
		const int CLM_PRJOBSTA =	10;
		const int CLM_STMETHOD =	11;
		const int CLM_STATE =		12;


		int id_count = 0;  

		/***** 画面表示用 */
		string[] header = { "番号", "CJID", "CarInSPec", "CurPRJob", "DataCollectPlan", "MtrlOutSt", "MtrlOutSpec",
							"PauseEvent", "ProcCtrlSpec", "ProcOrderMgmt", "PRJobSta", "StartMethod", "State" };
		DataGridViewContentAlignment[] alig = { DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleLeft, DataGridViewContentAlignment.MiddleLeft,DataGridViewContentAlignment.MiddleCenter,
												DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, 
												DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, 
												DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter};
		int[] clm_size = { 5, 12, 8, 12, 11, 10, 10, 15, 10, 11, 9, 9, 6 };

		int init_flag = 0;

		class_hist h_class = new class_hist();
		ZalvaLin.DshCj cj_class = new ZalvaLin.DshCj();

		string[] id_list;
		string[] name_list;

		/// <summary>
		/// This is for callers that need no size results: the width and height start at 0 and are
		/// discarded, and no label is passed.
		/// </summary>
		public void show_cj_hist(Form f, DataGridView dgv, int hx) 
		{	
		    int w = 0, h = 0;
		    /* FormClass の引数にするので、呼び出し元の領域を渡す        */
		    show_cj_list(f, dgv, null, "", hx, ref w, ref h);
		}
		public void show_cj_list(Form f,DataGridView dgv, Label lab, string lab_txt ,int hx, ref int max_width, ref int max_height)
		{
			int er = 0;
			id_count = 0;
			Color HBG_CL = Color.White; 

			HBG_CL = class_dgv.get_title_color(hx, 0);
		    /* 画面に表示するための、データを取得する */

		    id_count = get_id_list();


			// A zero or negative count still gets one row, marked "---", and er makes the code
			// skip the per-job fill.
			if (id_count <= 0 )
			{
				er = id_count = 1;
			}

			dgv.Left = 0;
			dgv.Top = 0;				/* タイトルと被らないようにする*/

		    // Column layout and the header colour are applied on the first call only; the row
		    // height is recalculated on every call.
		    if (init_flag == 0)
		    {
			    class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, id_count, class_dgv.DEFAULT_ROWS);
				class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
			    init_flag = 1;
		    }

		    class_dgv.setup_dgv_height(dgv, id_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
		    if (er != 0) dgv[0, 0].Value = "---"; else show_list(dgv, id_count);

		    class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

			dgv.Visible = true;

		}
		/// <summary>
		/// The arrays are sized by cj_class.id_count, while the caller uses the value returned here
		/// as its row count.
		/// </summary>
		int get_id_list()
		{
			id_count = cj_class.id_count;
			id_list = new string[id_count];
			name_list = new string[id_count];

			int rt = cj_class.get_id_list(id_list, name_list, id_count);
			return rt;
		}
		void show_list(DataGridView dgv,int id_count)
		{
			dgv.RowCount = id_count;
			/* 各行の、テキスト配置を設定する */
			class_dgv.setup_dgv_align(dgv, id_count, alig, N_CLM);

			for (int i = 0; i < id_count; i++)
			{
				dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
				dgv[0, i].Value = (i + 1).ToString();
				dgv[0, i].Selected = false;
				// Setting id and then calling get loads that job's attr_list and attr_count, which
				// the loop below reads.
				cj_class.id = id_list[i];
			    cj_class.get();
				dgv[CLM_ID, i].Value = id_list[i];


                // Every attribute column starts as "-", so any column that no attribute fills
                // stays "-".
                for (int j = CLM_ID + 1; j <= CLM_STATE; j++)
                {
					dgv[j, i].Value = "-";
                }

				int ac = cj_class.attr_count;

				for (int k = 0; k < ac; k++)
				{
					string s = "";
					switch (cj_class.attr_list[k].attr_index)
					{
					case EN_CarrierInputSpec:
						s = this.get_str_from_text_list(cj_class.attr_list[k].text_list);
						dgv[CLM_CARIN, i].Value = s;
						break;
					case EN_CurrentPRJob:
						s = get_str_from_text_list(cj_class.attr_list[k].text_list);
						dgv[CLM_PRJOB, i].Value = s;
						break;
					case EN_DataCollectionPlan:
						s = cj_class.attr_list[k].str_data;
						dgv[CLM_DCPLAN, i].Value = s;
						break;
					case EN_MtrlOutByStatus:
						s = "参照";
						dgv[CLM_MTRLOUTST, i].Value = s;
						break;
					case EN_MtrlOutSpec:
						s = "参照";
						dgv[CLM_MTRLOUTSPEC, i].Value = s;
						break;
					case EN_PauseEvent:
						// Pause events and the PRJob status list show the marker only when they
						// hold entries; otherwise the cell gets an empty string, which replaces
						// the "-".
						if (cj_class.attr_list[k].pause_event.count > 0)
						{
							s = "参照";
						}
						dgv[CLM_PEVENT, i].Value = s;
						break;
					case EN_ProcessingCtrlSpec:
						s = "参照";
						dgv[CLM_PCSPEC, i].Value = s;
						break;
					case EN_ProcessingOrderMgmt:
						s = cj_class.attr_list[k].num_data.ToString();
						dgv[CLM_PCORDER, i].Value = s;
						break;
					case EN_PRJobStatusList:
						if (cj_class.attr_list[k].prj_state_list.count > 0)
						{
							s = "参照";
						}
						dgv[CLM_PRJOBSTA, i].Value = s;
                        break;
					case EN_StartMethod:
						s = cj_class.attr_list[k].num_data.ToString();
						dgv[CLM_STMETHOD, i].Value = s;
						break;
					case EN_State:
						s = cj_class.attr_list[k].num_data.ToString();
						dgv[CLM_STATE, i].Value = s;

						break;
					}
				}
			}

			dgv[0, 0].Selected = true;
		}

		string get_str_from_text_list(ZalvaLin.DshTextList tlist)
		{
			string stmp = "";

			// Entries are joined with ", ", so A, B, C give "A, B, C"; an empty list returns an
			// empty string.
			int ta = tlist.count;
			if (ta > 0)
			{
				for (int i = 0; i < ta; i++)
				{
					if (i > 0) stmp += ", ";
					stmp += tlist.text_list[i];
				}
			}

			return stmp;
		}

		public int f = 0;				/* 画面が開いている(1) */
		
		/* 一時開始用 */
		public string t_cjid = "";
		public string t_name = "";

		/***** ヒストリ情報用*/
		public string[] dt_list = new string[1];
		/// <summary>
		/// Each list starts with one element, so none of them is null before it is first assigned.
		/// </summary>
		public string[] h_id_list = new string[1];
		public string[] h_carin_list = new string[1];
		public string[] h_prjob_list = new string[1];
		public string[] h_dcp_list = new string[1];
		public string[] h_mobs_list = new string[1];
		public string[] h_mos_list = new string[1];
		public string[] h_pevent_list = new string[1];
		public string[] h_pcs_list = new string[1];
		public string[] h_pom_list = new string[1];
		public string[] h_psl_list = new string[1];
		public string[] h_sm_list = new string[1];


	}
}

/*
 * Three classes fill a DataGridView supplied by the caller with history entries read from
 * class_hist, then size the caller's form to fit the grid. Each one counts the entries and copies
 * them into arrays while the history is locked. It builds the grid columns only on its first call,
 * then sets the row count, writes the cells and selects the top-left cell. class_s7f6_show shows
 * one row per entry. class_s6f20_show parses each entry's nested value list with setup_v_info and
 * spreads it over up to three rank/value column pairs. class_s2f47_show shows one row per id/name
 * pair, and with no history each class writes "---" into the first cell.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZalvaLin;
using System.Security.Permissions;

namespace PrinoRix
{
	/// <summary>
	///  SECSメッセージに対する Streamの定義表示画像クラス
	/// </summary>
	internal class class_s7f6_show
	{
		/// <summary>
		/// Number of grid columns; header, clm_size and alig each hold one entry per column, four
		/// here.
		/// </summary>
		const int N_CLM = 4;

		Form f_caller = null;
		private DataGridView dgv = null;
		private int hist_index = 0;
		/// <summary>
		/// Stays 0 until the first call has built the grid columns; later calls only resize and
		/// refill the grid.
		/// </summary>
		int init_flag = 0;
		int hist_count = 0;
		class_hist h_class = new class_hist();

		int max_height = 0;
		int max_width = 0;

		string[] header = {"番号",
							"日付時刻",
							"PPID",
							"PPBODY"
							}; 

		/// <summary>
		/// Column widths handed to class_dgv for sizing, in the same order as header.
		/// </summary>
		int[] clm_size = { 5,
							18,
							16,
							40 
							}; 

		DataGridViewContentAlignment[] alig = {	DataGridViewContentAlignment.MiddleCenter,
												DataGridViewContentAlignment.MiddleCenter,
												DataGridViewContentAlignment.MiddleLeft,
												DataGridViewContentAlignment.MiddleLeft
												};  

		/// <summary>
		/// White data background and header color; both are set again on each show_pp_hist call,
		/// the header color from class_dgv.get_title_color for the history index.
		/// </summary>
		Color DBG_CL_DEFAULT;
		Color HBG_CL;


		/// <summary>
		/// Per-entry date/time, PPID and PPBODY strings, indexed like the history entries.
		/// </summary>
		string[] dt_list;
		string[] ppid_list;		
		string[] ppbody_list;
		
		/// <summary>
		/// Reads history hx and shows it in dgv. Returns the entry count, 1 when the history is
		/// empty, or -1 when reading an entry fails.
		/// </summary>
		public int show_pp_hist(Form form, DataGridView dgv, int hx)
		{
			f_caller = form;
			this.dgv = dgv;
			hist_index = hx;
			int err_ct = 0;
			DBG_CL_DEFAULT = Color.FromArgb( 255, 255, 255 );
			HBG_CL = class_dgv.get_title_color( hx, 0 );

			int row_count = 0;
			int i_ret = 0;

			//PP履歴数取得
			hist_count = h_class.get_hist_count( hx );
			// An empty history still gets one row so the grid can hold the "---" placeholder;
			// err_ct makes the method skip both reading and filling.
			if( hist_count <= 0 ){ row_count = hist_count = 1; err_ct = 1; }

			if( err_ct == 0 )
			{
				dt_list = new string[ hist_count ];
				ppid_list = new string[ hist_count ];
				ppbody_list = new string[ hist_count ];

				string[] para = new string[ 8 ];
				// The lock covers the whole read loop and is released before the -1 return as
				// well, including after a failed read.
				h_class.lock_hist( "class_s7f6_show.show_s7f6_hist" );

				for(int cnt = 0; cnt < hist_count ; cnt++ )
				{
					// Each entry comes back as strings in para: date/time at 0, PPID at 1, PPBODY
					// at 2.
					i_ret = h_class.get_hist_data( hx, cnt, 8, para );
					if( i_ret < 0 )
					{
						break;
					}

					dt_list[cnt] = para[0];
					ppid_list[cnt] = para[1];
					ppbody_list[cnt] = para[2];

					row_count++;
				}

				h_class.unlock_hist( "class_s7f6_show.show_s7f6_hist" );
			}

			// A failed read returns before any grid property is changed.
			if( i_ret < 0 ) return -1;

			if( init_flag == 0 )
			{
				class_dgv.setup_dgv_width( dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS );
				dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				class_dgv.setup_datagridview( dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT );
				init_flag = 1;
			}

			// Height is set on every call because the row count can change between refreshes.
			class_dgv.setup_dgv_height( dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT );

			dgv.RowCount = row_count;
			class_dgv.setup_dgv_align( dgv, row_count, alig, N_CLM );

			dgv.Left = 0;
			dgv.Top = 0;

			if( err_ct == 0 )
			{
				int rcnt = 0;

				for(int cnt = 0 ; cnt < hist_count ; cnt++ )
				{
					dgv.Rows[rcnt].Height = class_dgv.ROW_HEIGHT;
					// Row numbers are 1-based, so entry 0 shows as "1".
					dgv[0,rcnt].Value = (cnt+1).ToString();
					dgv[1,rcnt].Value = dt_list[cnt];
					dgv[2,rcnt].Value = ppid_list[cnt];
					dgv[3,rcnt].Value = ppbody_list[cnt];

					rcnt++;
				}
			}
			else
			{
				dgv[0,0].Value = "---";
			}
			dgv[0,0].Selected = true;

			// Resizes the caller form to fit the grid; max_width and max_height live in fields and
			// are carried across calls.
			class_dgv.adjust_form_size_by_dgv( f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET );

			dgv.Visible = true;

			return( hist_count );
		}
	}
}


namespace PrinoRix
{
	/// <summary>
	///  SECSメッセージに対する Streamの定義表示画像クラス
	/// </summary>
	internal class class_s6f20_show
	{
		/// <summary>
		/// Eight columns: number and date/time, then three rank/VVALUE pairs, one pair per nesting
		/// level.
		/// </summary>
		const int N_CLM_S6F20 = 8;

		Form f_caller = null;
		int hist_index = 0;
		private DataGridView dgv = null;
		int init_flag = 0;
		int hist_count = 0;
		class_hist h_class = new class_hist();

		string[] header_S6F20 = {"番号",
								"日付時刻",
								"順位",
								"VVALUE",
								"順位",
								"VVALUE",
								"順位",
								"VVALUE"
								}; 

		DataGridViewContentAlignment[] alig_S6F20 = {	DataGridViewContentAlignment.MiddleCenter, 
														DataGridViewContentAlignment.MiddleCenter, 
														DataGridViewContentAlignment.MiddleCenter, 
														DataGridViewContentAlignment.MiddleLeft, 
														DataGridViewContentAlignment.MiddleCenter, 
														DataGridViewContentAlignment.MiddleLeft, 
														DataGridViewContentAlignment.MiddleCenter, 
														DataGridViewContentAlignment.MiddleLeft 
														};  	

		int[] clm_size_S6F20 = { 5,
								18,
								5,
								20,
								5,
								20,
								5,
								20
								}; 

		Color DBG_CL_DEFAULT;
		Color HBG_CL;

		string[] dt_list;
		/// <summary>
		/// Parsed value tree for each entry, filled by setup_v_info.
		/// </summary>
		s6f11_rp_info[] r_list;

		/// <summary>
		/// Records the caller form, index and grid, then delegates with no label and local size
		/// counters that are discarded afterwards.
		/// </summary>
		public int show_s6f20_hist(Form form, DataGridView dgv, int hx)
		{
			int max_w = 0;
			int max_h = 0;
			f_caller = form;
			hist_index = hx;
			this.dgv = dgv;
			return( show_s6f20_hist( form, dgv, null, hx, "", ref max_w, ref max_h ) );
		}

		/// <summary>
		/// Reads history hx and builds one row per leaf value. When lab is given, it is placed
		/// above the grid and receives lab_text. Returns the entry count, 1 when empty, or -1 on a
		/// failed read.
		/// </summary>
		public int show_s6f20_hist(Form form, DataGridView dgv, Label lab, int hx, string lab_text, ref int max_width, ref int max_height)
		{
			int err_ct = 0;

			DBG_CL_DEFAULT = Color.FromArgb( 255, 255, 255 );
			// The header color uses the fixed index 427, not hx.
			HBG_CL = class_dgv.get_title_color( 427, 0 );

			int row_count = 0;
			int i_ret = 0;
			int v_count;
			int v_count2;
			int v_count3;

			//S6F20履歴数取得
			hist_count  = h_class.get_hist_count( hx );
			if( hist_count <= 0 ){ row_count = hist_count = 1; err_ct = 1; }

			if( err_ct == 0 )
			{
				DshV v_obj = new DshV();

				string[] para = new string[512];
				int i_par;
				dt_list = new string[ hist_count ];
				r_list = new s6f11_rp_info[ hist_count ];

				h_class.lock_hist( "class_s6f20_show.show_s6f20_hist" );
				for(int cnt = 0 ; cnt < hist_count ; cnt++ )
				{
					i_par = 0;
					i_ret = h_class.get_hist_data( hx, cnt, 256, para );
					if( i_ret < 0 ) break;

					// Entry layout: date/time, value count, then each value in the form
					// setup_v_info parses; i_par walks this flat list.
					dt_list[cnt] = para[i_par++];
					v_count = System.Convert.ToInt32(para[i_par++]);

					r_list[cnt] = new s6f11_rp_info();
					r_list[cnt].v_count = v_count;

					// An entry with no values still takes one row.
					if( v_count > 0 )
					{
						r_list[cnt].v_list = new s6f11_v_info[ v_count ];
						for( int x=0; x<v_count; x++ )
						{
							r_list[cnt].v_list[x] = new s6f11_v_info();
							// row_count grows by one per leaf. For example, a plain value A
							// followed by a list holding B and C gives 3 rows.
							setup_v_info( ref r_list[cnt].v_list[x], para, ref i_par, ref row_count );
						}
					}
					else row_count++;
				}

				h_class.unlock_hist( "class_s6f20_show.show_s6f20_hist" );
			}

			if( i_ret < 0 ) return -1;

			if( hist_count == 0 ) row_count = 1;
			if( init_flag == 0 )
			{
				class_dgv.setup_dgv_width( dgv, N_CLM_S6F20, clm_size_S6F20, row_count, class_dgv.DEFAULT_ROWS );
				dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				class_dgv.setup_datagridview( dgv, N_CLM_S6F20, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size_S6F20, header_S6F20, alig_S6F20, HBG_CL, DBG_CL_DEFAULT );
				init_flag = 1;
			}

			class_dgv.setup_dgv_height( dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT );
			dgv.RowCount = row_count;
			class_dgv.setup_dgv_align( dgv, row_count, alig_S6F20, N_CLM_S6F20 );

			dgv.Left = 0;
			dgv.Top = 0;

			if( lab != null )
			{
				// The label sits below the caller's current max_height plus an offset, and the
				// grid is pushed below the label.
				lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
				lab.Left = class_control_constant.LAB_X_OFFSET;

				dgv.Top = lab.Top + lab.Height;
			}

			if( err_ct == 0 )
			{
				int rcnt = 0;

				if( hist_count == 0 )
				{
					dgv.Rows[rcnt].Height = class_dgv.ROW_HEIGHT;
					dgv[0,0].Value = "---";
				}
				else
				{
					for( int cnt = 0 ; cnt < hist_count ; cnt++ )
					{
						dgv.Rows[rcnt].Height = class_dgv.ROW_HEIGHT;
						// Number and date/time are written only on the entry's first row.
						dgv[0,rcnt].Value = (cnt+1).ToString();
						dgv[1,rcnt].Value = dt_list[cnt];

						v_count = r_list[cnt].v_count;
						if( v_count > 0 )
						{
							// rcnt advances only where a branch ends, either at a third-level item
							// or where a value has no sub-list. For example, value 0 with
							// sub-items 0 and 1 fills two rows, and columns 2 and 3 are written
							// only on the first of them.
							for( int i=0; i<v_count; i++ )
							{
								dgv.Rows[rcnt].Height = class_dgv.ROW_HEIGHT;
								// Rank columns are 0-based, unlike the 1-based entry number.
								dgv[2,rcnt].Value = i.ToString();
								dgv[3,rcnt].Value = r_list[cnt].v_list[i].vvalue;

								v_count2 = r_list[cnt].v_list[i].xvcount;
								if( v_count2 > 0 )
								{
									for( int j=0; j<v_count2; j++ )
									{
										dgv.Rows[rcnt].Height = class_dgv.ROW_HEIGHT;
										dgv[4,rcnt].Value = j.ToString();
										dgv[5,rcnt].Value = r_list[cnt].v_list[i].xv_list[j].vvalue;

										v_count3 = r_list[cnt].v_list[i].xv_list[j].xvcount;
										if( v_count3 > 0 )
										{
											for( int x=0; x<v_count3; x++ )
											{
												dgv.Rows[rcnt].Height = class_dgv.ROW_HEIGHT;
												dgv[6,rcnt].Value = x.ToString();
												dgv[7,rcnt].Value = r_list[cnt].v_list[i].xv_list[j].xv_list[x].vvalue;

												rcnt++;
											}
										}
										else rcnt++;
									}
								}
								else rcnt++;
							}
						}
						else rcnt++;
					}
				}
			}
			else
			{
				dgv[0,0].Value = "---";
			}
			dgv[0,0].Selected = true;

			class_dgv.adjust_form_size_by_dgv( f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET );
			dgv.Visible = true;
			if( lab != null )
			{
				lab.Text = lab_text;
				lab.Visible = true;
			}

			return( hist_count );
		}

		/// <summary>
		/// Parses one value starting at para[x] and leaves x past it. A value is its string,
		/// optionally followed by the MULTI_VAL marker, a count and that many nested values parsed
		/// recursively. Example: A, MULTI_VAL, "2", B, C gives A with children B and C, moves x by
		/// 5 and adds 2 to row_count.
		/// </summary>
		public void setup_v_info( ref s6f11_v_info info, string[] para, ref int x, ref int row_count )
		{
			info.vvalue = para[x++];
			// The slot after the value is only peeked at; it is consumed only when it holds the
			// marker.
			if( para[x] == class_control_constant.MULTI_VAL )
			{
				x++;
				int count = System.Convert.ToInt32(para[x++]);
				info.xvcount = count;
				if( count > 0 )
				{
					info.xv_list = new s6f11_v_info[ count ];
					for(int i=0; i<count; i++ )
					{
						info.xv_list[i] = new s6f11_v_info();
						setup_v_info( ref info.xv_list[i], para, ref x, ref row_count );
					}
				}
				else
				{
					//この段は行数なし
					row_count++;
				}
			}
			else
			{
				//行数増加
				row_count++;
			}

		}

	}
}


namespace PrinoRix
{
	/// <summary>
	///  STARTメッセージに対する Streamの定義表示画像クラス
	/// </summary>
	internal class class_s2f47_show
	{
		/// <summary>
		/// Five columns: number, date/time, rank, VID, VNAME; the CLM_* constants name the indices
		/// of the last four.
		/// </summary>
		const int N_CLM = 5;
		const int CLM_TIME = 1;
		const int CLM_ORDER = 2;
		const int CLM_VID = 3;
		const int CLM_NAME = 4;
      

		int init_flag = 0;
		int hist_count = 0;
		class_hist h_class = new class_hist();

		int hist_index = 0;
		private DataGridView dgv = null;
		/// <summary>
		/// Rows needed for the current history, set by get_hist_list: one per entry plus one for
		/// each id/name pair beyond the first.
		/// </summary>
		int row_count = 0;
		int max_height = 0;
		int max_width = 0;

		string[] header = {"番号",
							"日付時刻",
							"順位",
							"VID",
							"VNAME"
							}; 

		int[] clm_size = { 5,
							18,
							8,
							8,
							24
							}; 

		DataGridViewContentAlignment[] alig = {	DataGridViewContentAlignment.MiddleCenter,
												DataGridViewContentAlignment.MiddleCenter,
												DataGridViewContentAlignment.MiddleCenter,
												DataGridViewContentAlignment.MiddleCenter,
												DataGridViewContentAlignment.MiddleLeft
												};  

		Color DBG_CL_DEFAULT;
		Color HBG_CL;


		public string[] dt_list;
		public int[] count_list;
		/// <summary>
		/// Per-entry id/name pairs; v_list[i].count equals count_list[i].
		/// </summary>
		private class_v_list[] v_list;
		
		/// <summary>
		/// Stores the caller state and colors, reads the history and fills the grid. Returns the
		/// entry count, or 1 when the history is empty.
		/// </summary>
		public int show_s2f47_hist(Form form, DataGridView dgv, int hx)
		{
			f_caller = form;
			hist_index = hx;
			this.dgv = dgv;
			DBG_CL_DEFAULT = Color.FromArgb( 255, 255, 255 );
			HBG_CL = class_dgv.get_title_color( hx, 0 );

			// show_s2f47_dgv reads the history again and sets hist_count to 1 when it is empty, so
			// the returned value is the one it leaves.
			hist_count = get_hist_list();
			show_s2f47_dgv();

			return( hist_count );
		}

		/// <summary>
		/// Reads history 218 into dt_list, count_list and v_list and recomputes row_count. When
		/// empty it returns 0 without touching the arrays.
		/// </summary>
		int get_hist_list()
		{
			row_count = 0;
			hist_count = h_class.get_hist_count( 218 );
			if( hist_count <= 0 ){ return 0; }

			dt_list = new string[hist_count];
			v_list = new class_v_list[hist_count];
			count_list = new int[hist_count];

			string[] para = new string[ 256 ];
			h_class.lock_hist( "class_s2f47_show.get_hist_list" );

			for(int cnt = 0; cnt < hist_count ; cnt++ )
			{
				int i_ret = h_class.get_hist_data( 218, 0, 256, para );
				if( i_ret < 0 ) break;

				row_count++;
				dt_list[cnt] = para[0];
				count_list[cnt] = System.Convert.ToInt32( para[1] );
				v_list[cnt] = new class_v_list();
				v_list[cnt].count = count_list[cnt];
				v_list[cnt].list = new class_v[count_list[cnt]];
				   
				// An entry takes max(count, 1) rows: with 3 pairs row_count grows by 1 + 2 = 3,
				// with none by 1.
				if(count_list[cnt] > 0)
				{
					row_count += count_list[cnt] - 1;
				}

				// Pairs start at para[2]: pair j has its id at 2+2j and its name at 3+2j, so pair
				// 1 is read from para[4] and para[5].
				int para_index = 2;
				for(int j = 0; j < count_list[cnt]; j++)
				{
					v_list[cnt].list[j] = new class_v();
					v_list[cnt].list[j].id = para[para_index + 2 * j];
					v_list[cnt].list[j].name = para[para_index + 2 * j + 1];
				}
			}

			h_class.unlock_hist( "class_s2f47_show.get_hist_list" );
			return( hist_count );
		}

		/// <summary>
		/// Recomputes the header and data background colors from hist_index; show_s2f47_hist sets
		/// the same two values.
		/// </summary>
		void set_color()
		{
			HBG_CL = class_dgv.get_title_color( hist_index, 0 );
			DBG_CL_DEFAULT = Color.FromArgb( 255, 255, 255 );     
		}

		/// <summary>
		/// Reloads the history and redraws it; on an empty history only the first cell is set, to
		/// "---".
		/// </summary>
		void show_s2f47_dgv()
		{
			int err_ct = 0;

			dgv.Top = 0;

			get_hist_list();
			if( hist_count <= 0 ){ row_count = hist_count = 1; err_ct = 1; }

			if( init_flag == 0 )
			{
				class_dgv.setup_dgv_width( dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS );
				class_dgv.setup_datagridview( dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT );
				init_flag = 1;
			}

			class_dgv.setup_dgv_height( dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT );
			if( err_ct != 0 )
			{
				dgv[0,0].Value = "---";
			}
			else
			{
				show_list( row_count );
			}

			class_dgv.adjust_form_size_by_dgv( f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET );
		}

		/// <summary>
		/// Writes every entry starting at row 0, one row per pair or one row for an entry with
		/// none, matching the row_count from get_hist_list.
		/// </summary>
		void show_list( int row_count )
		{
			dgv.RowCount = row_count;

			class_dgv.setup_dgv_align( dgv, row_count, alig, N_CLM );

			int rcnt = 0;

			for( int cnt = 0 ; cnt < hist_count ; cnt++ )
			{
				dgv.Rows[rcnt].Height = class_dgv.ROW_HEIGHT;
				dgv[0,rcnt].Value = (cnt+1).ToString();
				dgv[0,rcnt].Selected = false;
				dgv[1,rcnt].Value = dt_list[cnt];

				if(count_list[cnt] > 0)
				{
					for(int j = 0; j < count_list[cnt]; j++)
					{
						dgv[2,rcnt].Value = j.ToString();
						dgv[3,rcnt].Value = v_list[cnt].list[j].id;
						// rcnt is incremented after the name is written, so each pair gets its own
						// row.
						dgv[4,rcnt++].Value = v_list[cnt].list[j].name;
					}
				}
				else rcnt++;
			}
			dgv[0,0].Selected = true;
		}

      public formMain fm = null;
      public Form f_caller = null;
	}
}

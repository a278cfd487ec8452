/*
 * Shows one stored history record of job attributes: a one-row summary grid, then optional detail
 * grids stacked under it, each filled from a comma-separated file whose path sits in one of the
 * h_* fields. The caller fills the public fields and calls make_main_dgv first, because it stores
 * the form in f and sets cur_height. It then calls any of the make_*_dgv methods. Each of those
 * reads its file, sizes and fills its grid, places it under the last shown one and grows the form.
 * It then advances cur_height, so the grids stack in the order the methods are called.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
    class class_cj_hist_attr_show
    {
	


		/// <summary>
		/// Values of one history record, set by the caller before the grids are built; the h_*
		/// fields other than h_id, h_dcp and h_sm are opened as file paths by the detail methods,
		/// and an empty string means that attribute has no detail grid.
		/// </summary>
		public string operation = "" ;
		public string dt    = "" ;
		public string h_id  = "" ;
		public string h_carin = "" ;
		public string h_prjob = "" ;
		public string h_dcp  = "" ;
		public string h_mobs = "" ;
		public string h_mos  = "" ;
		public string h_pevent = "" ;
		public string h_pcs  = "" ;
		public string h_pom  = "" ;
		public string h_psl  = "" ;
		public string h_sm   = "" ;
		
		/// <summary>
		/// Form that owns the grids; set only by make_main_dgv, and every detail method resizes it,
		/// so those methods need make_main_dgv to run first.
		/// </summary>
		formCjHistAttr f = null;
		int v_count=0;
		/// <summary>
		/// Running form size after the last grid was added; each detail grid is placed using
		/// cur_height and then updates it.
		/// </summary>
		int cur_width = 0 ;
		int cur_height = 0 ;
		/// <summary>
		/// Left edge of every detail grid, leaving room for its caption label, which is put at Left
		/// = 4.
		/// </summary>
		const int OFF_X = 112 ;
		


/* **** Main DGV **** */
		
		const int N_CLM = 13 ;
		
		const int CLM_TIME = 1;
		const int CLM_ID = 2;
		const int CLM_CARIN = 3;
		const int CLM_PRJOB = 4;
		const int CLM_DCPLAN = 5;
		const int CLM_MTRLOUTST = 6;
		const int CLM_MTRLOUTSPEC = 7;
		const int CLM_PEVENT = 8;
		const int CLM_PCSPEC = 9;
		const int CLM_PCORDER = 10;
		const int CLM_PRJOBSTA = 11;
		const int CLM_STMETHOD = 12;
		
		
		/// <summary>
		/// Summary grid column headers, indexed the same way as alig and clm_size; all three arrays
		/// must keep N_CLM entries.
		/// </summary>
		string[] header = new string[N_CLM] 
				{ "番号", "日付時刻", "ID", "CarInSpec", "CurPRJob",
				  "DataCollectPlan", "MtrlOutSt", "MtrlOutSpec", "PauseEvent",
				  "ProcCtrlSpec", "ProcOrderMgmt", 
				  "PRJobSta", "StartMethod"
				  };
		
		
		
		
		DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[N_CLM] 
				{ 
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleLeft ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter 
				} ;
		
		/// <summary>
		/// Per-column size values passed to class_dgv for the summary grid, one per header.
		/// </summary>
		int[] clm_size = new int[N_CLM] { 5, 18, 12, 8, 12,
		                                  11, 10, 10, 15,
		                                  10, 11, 9, 9 };

		/// <summary>
		/// Builds the one-row summary grid at (4, 29) and sizes the form around it; a width of 1 is
		/// passed as the row count.
		/// </summary>
		public void make_main_dgv( formCjHistAttr f , DataGridView dgv ) {
		
			this.f = f ;
			
			int width = 1;
			set_color();
			class_dgv.setup_dgv_width( dgv, N_CLM, clm_size , width, class_dgv.DEFAULT_ROWS );
			setup_grid( dgv, N_CLM, width, 1, header , clm_size, alig );
			dgv.Location = new Point ( 4, 29 );
			
			// Form width follows the grid's right edge plus the shared offset and a 10-pixel
			// margin; detail grids never change the width.
			f.Width = dgv.Left + dgv.Width + class_control_constant.DGV_FORM_OFFSET + 10;
			
			// The 28 pixels below the grid are the gap that the detail methods reclaim with
			// "cur_height - 28 + 4", so the first detail grid starts 4 pixels under this grid
			// (e.g. Top 29, Height 50 gives form height 107 and detail Top 83).
			f.Height = dgv.Top + dgv.Height+ 28 ;
			show_main_dgv( dgv );
			
			// Records the starting size from which the detail grids stack downward.
			cur_width = f.Width ;
			cur_height = f.Height ;
		}
		
		/// <summary>
		/// Header background and cell colours; set_color must run before setup_grid reads them,
		/// which make_main_dgv ensures.
		/// </summary>
		Color HBG_CL ;
		Color DBG_CL;
		Color DBG_CL_DEFAULT ;
		
		void set_color() {
			HBG_CL         = Color.FromArgb(192,192,192);
			DBG_CL         = Color.FromArgb(252,252,0);
			DBG_CL_DEFAULT = Color.FromArgb(255,255,255);
		}

		/// <summary>
		/// Writes the record into row 0; for attributes that have a detail file, the cell shows a
		/// marker string instead of the path, and it stays empty when the path is empty.
		/// </summary>
		public void show_main_dgv( DataGridView dgv ) {
		
			string s = "";
		
			dgv.RowCount = 1 ;
			
			class_dgv.setup_dgv_align( dgv, 1 , alig, N_CLM );
			
			dgv.Rows[0].Height = class_dgv.ROW_HEIGHT ;
			
			dgv[0,0].Value = "1";
			// The first cell is deselected while the row is filled and selected again at the end.
			dgv[0,0].Selected = false ;
			
			dgv[1,0].Value = dt ;
			
			dgv[2,0].Value = h_id ;

			if ( h_carin=="") s = "" ; else s = "参照";
			dgv[3,0].Value = s ;

			if ( h_prjob=="") s = "" ; else s = "参照";
			dgv[4,0].Value = s ;

			dgv[5,0].Value = h_dcp ;

			if ( h_mobs=="") s = "" ; else s = "参照";
			dgv[6,0].Value = s ;

			if ( h_mos=="") s = "" ; else s = "参照";
			dgv[7,0].Value = s ;

			if ( h_pevent=="") s = "" ; else s = "参照";
			dgv[8,0].Value = s ;

			if ( h_pcs=="") s = "" ; else s = "参照";
			dgv[9,0].Value = s ;

			if ( h_pom=="") s = "" ; else s = "参照";
			dgv[CLM_PCORDER,0].Value = h_pom ;

			if ( h_psl=="") s = "" ; else s = "参照";
			dgv[CLM_PRJOBSTA,0].Value = s ;

			dgv[CLM_STMETHOD,0].Value = h_sm ;
			
			dgv[0,0].Selected = true ;
		}
		
		

	/*
	*** CarrierInputSpec ***
	番号／carid
	*/
		const int N_CLM_CIS = 2;
		const int CLM_CIS_ID = 2;
		string[] header_CIS = new string[N_CLM_CIS] 
				{ "番号", "carid" };

		DataGridViewContentAlignment[] alig_CIS = new DataGridViewContentAlignment[N_CLM_CIS] 
				{ 
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleLeft ,
				} ;
		int[] clm_size_CIS = new int[N_CLM_CIS] { 5,  12 };
		
		/// <summary>
		/// Shows the carrier list: the file holds "count,id1,id2,..." and each id becomes a
		/// numbered row, e.g. "2,A,B" gives rows 1/A and 2/B.
		/// </summary>
		public void make_CarrierInputSpec_dgv( DataGridView dgvCIS, Label labCIS ) {
		
			// An empty path means there is nothing to show; the grid and label stay as they were
			// and the form does not grow.
			if ( h_carin=="") return ;
			
			DshFile df = new DshFile();
			df.FileOpenRead( h_carin );
			string s = df.ReadString( 2000 );
			df.FileClose();
			
			string[] a;
			int count, i ;
			a = s.Split(',');
			
			// The first field is the entry count; a non-numeric value makes Convert.ToInt32 throw,
			// and a count of 0 returns before any layout change.
			count = Convert.ToInt32( a[0] );
			if ( count==0 ) return ;
			
			class_dgv.setup_dgv_width( dgvCIS, N_CLM_CIS, clm_size_CIS , count, class_dgv.DEFAULT_ROWS );
			setup_grid( dgvCIS, N_CLM_CIS, count, 2 , header_CIS , clm_size_CIS, alig_CIS );

			dgvCIS.Left = OFF_X ;
			// cur_height - 24 puts this grid 8 pixels below the previous detail grid, or 4 below
			// the summary grid, because each step grows the form by the grid height plus 8.
			dgvCIS.Top = cur_height - 28 + 4 ;
			
			// Grows the form by the grid height plus 8 pixels of spacing.
			f.Height = cur_height + dgvCIS.Height + 4 + 4 ;

			class_dgv.setup_dgv_align( dgvCIS, count, alig_CIS, N_CLM_CIS );

			for ( i = 0 ; i < count ; i++ ) {
				dgvCIS[0,i].Value = (i+1).ToString() ;
				dgvCIS[1,i].Value = a[i+1] ;
			}
			
			// Saves the new bottom so the next detail grid stacks under this one.
			cur_width = f.Width ;
			cur_height = f.Height ;
			labCIS.Text = "CarrierInputSpec" ;
			labCIS.Top = dgvCIS.Top + 4 ;
			labCIS.Left = 4 ;
			labCIS.Visible = true ;
			dgvCIS.Visible = true ;
			
		}
/* ******************************************************************** */
	/*
	*** CurrentPRJob ***
	番号／prjid
	*/
		const int N_CLM_PRJ = 2;
		const int CLM_PRJ_ID = 2;
		string[] header_PRJ = new string[N_CLM_PRJ] 
				{ "番号", "prjid" };

		DataGridViewContentAlignment[] alig_PRJ = new DataGridViewContentAlignment[N_CLM_PRJ] 
				{ 
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleLeft ,
				} ;
		int[] clm_size_PRJ = new int[N_CLM_PRJ] { 5,  12 };
		
		/// <summary>
		/// Same layout as the carrier list, but for job ids read from the h_prjob file as
		/// "count,id1,id2,...".
		/// </summary>
		public void make_CurrentPRJob_dgv( DataGridView dgvPRJ, Label labPRJ ) {
		
			if ( this.h_prjob=="") return ;
			
			DshFile df = new DshFile();
			df.FileOpenRead( this.h_prjob );
			string s = df.ReadString( 2000 );
			df.FileClose();
			
			string[] a;
			int count, i ;
			a = s.Split(',');
			count = Convert.ToInt32( a[0] );
			if ( count==0 ) return ;
			
			class_dgv.setup_dgv_width( dgvPRJ, N_CLM_PRJ, clm_size_PRJ , count, class_dgv.DEFAULT_ROWS );
			setup_grid( dgvPRJ, N_CLM_PRJ, count, 2 , header_PRJ , clm_size_PRJ, alig_PRJ );
			
			dgvPRJ.Left = OFF_X ;
			dgvPRJ.Top = cur_height - 28 + 4 ;
			
			f.Height = cur_height + dgvPRJ.Height + 4+ 4 ;

			class_dgv.setup_dgv_align( dgvPRJ, count, alig_PRJ, N_CLM_PRJ );

			for ( i = 0 ; i < count ; i++ ) {
				// Sets the alignment of each cell explicitly, in addition to the earlier
				// setup_dgv_align call.
				dgvPRJ[0,i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				dgvPRJ[0,i].Value = (i+1).ToString() ;
				dgvPRJ[1,i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
				dgvPRJ[1,i].Value = a[i+1] ;
			}
			
			cur_width = f.Width ;
			cur_height = f.Height ;
			labPRJ.Text = "CurrentPRJob" ;
			labPRJ.Top = dgvPRJ.Top + 4 ;
			labPRJ.Left = 4 ;
			labPRJ.Visible = true ;
			dgvPRJ.Visible = true ;
			
		}
/* ******************************************************************** */
		
		
	


	/*
	*** MtrlOutByStatus ***
	番号／carid／status／Ｐｏｒｔ①・・・ストッカ状態に応じた出庫ポート
	*/
		const int CLM_MOBS_ID = 3;
		int N_CLM_MOBS = 3;
		/// <summary>
		/// 3 fixed columns plus up to 30 port columns; only the first 3 + n_port entries are used,
		/// and the port headers are replaced with s1..sN after the grid is set up.
		/// </summary>
		string[] header_MOBS = new string[3+30] 
				{ "番号", "carid", "status", 
				  "","","","","","","","","","",
				  "","","","","","","","","","",
				  "","","","","","","","","",""};

		DataGridViewContentAlignment[] alig_MOBS = new DataGridViewContentAlignment[3+30] 
				{ 
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleLeft ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter 

				} ;
		int[] clm_size_MOBS = new int[3+30] 
				{ 5, 12, 6, 
				  4,4,4,4,4,4,4,4,4,4,
				  4,4,4,4,4,4,4,4,4,4,
				  4,4,4,4,4,4,4,4,4,4
				  };
		
		
		/// <summary>
		/// Each record is "carid,status,n,port1..portn" after the leading count; the grid gets one
		/// row per record and as many port columns as the longest record needs.
		/// </summary>
		public void make_MtrlOutByStatus_dgv( DataGridView dgvMOBS, Label labMOBS ) {
			
			if ( this.h_mobs=="") return ;
			
			DshFile df = new DshFile();
			df.FileOpenRead( this.h_mobs );
			string s = df.ReadString( 2000 );
			df.FileClose();
			
			string[] a;
			int count, n_port, i , j, k ;
			a = s.Split(',');
			count   = Convert.ToInt32( a[0] );
			if ( count==0 ) return ;
			// First pass finds the widest port list: skip carid and status, read n, skip n ports;
			// e.g. "2,C1,S1,2,P1,P2,C2,S2,1,P3" moves j from 1 to 6, then to 10, giving n_port =
			// 2.
			n_port   = 0 ;
			j = 1 ;
			for ( i = 0 ; i < count ; i++ ) {
				j += 2 ;
				k = Convert.ToInt32( a[j++] );
				if ( k > n_port ) n_port = k ;
				j += k ;
			}
			
			
			
			// The column count changes per file, so it is kept in an instance field rather than a
			// constant.
			this.N_CLM_MOBS = 3+n_port ;
			class_dgv.setup_dgv_width( dgvMOBS, N_CLM_MOBS, clm_size_MOBS , count, class_dgv.DEFAULT_ROWS );
			setup_grid( dgvMOBS, N_CLM_MOBS, count, 2 , header_MOBS , clm_size_MOBS, alig_MOBS );
			
			for ( i = 0 ; i < n_port ; i++ ) {
				dgvMOBS.Columns[3+i].HeaderText = "s"+(i+1).ToString();
			}
			
			dgvMOBS.Left = OFF_X ;
			dgvMOBS.Top = cur_height - 28 + 4 ;
			
			f.Height = cur_height + dgvMOBS.Height + 4+ 4 ;

			class_dgv.setup_dgv_align( dgvMOBS, count, alig_MOBS, N_CLM_MOBS );

			// Second pass walks the same layout again from index 1, this time writing the values;
			// ports fill columns from 3 onward, and shorter records leave their extra cells empty.
			j = 1 ;
			for ( i = 0 ; i < count ; i++ ) {
				dgvMOBS[0,i].Value = (i+1).ToString() ;
				dgvMOBS[1,i].Value = a[j++] ;
				dgvMOBS[2,i].Value = a[j++] ;
				k = Convert.ToInt32( a[j++] );
				for ( int m = 0 ; m < k ; m++ ) {
					dgvMOBS[3+m,i].Value = a[j++] ;
				}
			}
			
			cur_width = f.Width ;
			cur_height = f.Height ;
			labMOBS.Text = "MtrlOutByStatus" ;
			labMOBS.Top = dgvMOBS.Top + 4 ;
			labMOBS.Left = 4 ;
			labMOBS.Visible = true ;
			dgvMOBS.Visible = true ;
			
		}
		
/* *********************************************************** */
	/*
	*** MtrlOutSpec ***
	番号／識別(src/dst)／carid／Ｐｏｒｔ①・・・出庫、入庫のポート
	*/
		const int CLM_MOS_ID = 3;
		int N_CLM_MOS = 3;
		/// <summary>
		/// Columns are number, src/dst tag and carid, then up to 30 port columns titled s1..sN at
		/// run time.
		/// </summary>
		string[] header_MOS = new string[3+30] 
				{ "番号", "識別", "carid",
				  "","","","","","","","","","",
				  "","","","","","","","","","",
				  "","","","","","","","","",""};

		DataGridViewContentAlignment[] alig_MOS = new DataGridViewContentAlignment[3+30] 
				{ 
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleLeft ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleCenter 

				} ;
		int[] clm_size_MOS = new int[3+30] 
				{ 5, 5, 12, 
				  4,4,4,4,4,4,4,4,4,4,
				  4,4,4,4,4,4,4,4,4,4,
				  4,4,4,4,4,4,4,4,4,4
				  };
		
		
		
		
		/// <summary>
		/// Each record is "srcid,n,ports...,dstid,n,ports..." after the count, and it is shown as
		/// two rows, src then dst, with the number only on the src row.
		/// </summary>
		public void make_MtrlOutSpec_dgv( DataGridView dgvMOS, Label labMOS ) {
			
			if ( this.h_mos=="") return ;
			
			DshFile df = new DshFile();
			df.FileOpenRead( this.h_mos );
			string s = df.ReadString( 2000 );
			df.FileClose();
			
			string[] a;
			int count, n_port, i , j, k ;
			a = s.Split(',');
			count   = Convert.ToInt32( a[0] );
			if ( count==0 ) return ;
			n_port   = 0 ;
			// Scans both port lists of each record for the largest n; e.g. "1,C1,2,P1,P2,C2,1,P3"
			// moves j 1→2→3→5→6→7→8, giving n_port = 2.
			j = 1 ;
			for ( i = 0 ; i < count ; i++ ) {
				j++ ;
				k = Convert.ToInt32( a[j++] );
				if ( k > n_port ) n_port = k ;
				j += k ;
				j++ ;
				k = Convert.ToInt32( a[j++] );
				if ( k > n_port ) n_port = k ;
				j += k ;
			}
			
			
			
			this.N_CLM_MOS = 3+n_port ;
			// Two grid rows per record.
			class_dgv.setup_dgv_width( dgvMOS, N_CLM_MOS, clm_size_MOS , 2*count, class_dgv.DEFAULT_ROWS );
			setup_grid( dgvMOS, N_CLM_MOS, count*2, count*4 , header_MOS , clm_size_MOS, alig_MOS );
			
			for ( i = 0 ; i < n_port ; i++ ) {
				dgvMOS.Columns[3+i].HeaderText = "s"+(i+1).ToString();
			}
			
			dgvMOS.Left = OFF_X ;
			dgvMOS.Top = cur_height - 28 + 4 ;
			
			f.Height = cur_height + dgvMOS.Height + 4+ 4 ;

			class_dgv.setup_dgv_align( dgvMOS, count, alig_MOS, N_CLM_MOS );

			// Fill pass: row 2*i takes the source carrier and its ports, row 2*i+1 takes the
			// destination; j advances over every field in the order it was read.
			j = 1 ;
			for ( i = 0 ; i < count ; i++ ) {
				dgvMOS[0,2*i].Value   = (i+1).ToString() ;
				dgvMOS[1,2*i].Value   = "src" ;
				dgvMOS[2,2*i].Value   = a[j++] ;
				k = Convert.ToInt32( a[j++] );
				for ( int m = 0 ; m < k ; m++ ) {
					dgvMOS[3+m,2*i].Value = a[j++] ;
				}
				dgvMOS[1,2*i+1].Value = "dst" ;
				dgvMOS[2,2*i+1].Value = a[j++] ;
				k = Convert.ToInt32( a[j++] );
				for ( int m = 0 ; m < k ; m++ ) {
					dgvMOS[3+m,2*i+1].Value = a[j++] ;
				}
			}
			
			cur_width = f.Width ;
			cur_height = f.Height ;
			labMOS.Text = "MtrlOutSpec" ;
			labMOS.Top = dgvMOS.Top + 4 ;
			labMOS.Left = 4 ;
			labMOS.Visible = true ;
			dgvMOS.Visible = true ;
			
		}
		
/* *********************************************************** */
	/*
	*** PauseEvent ***
	番号／CE Name
	*/
		const int N_CLM_PEV = 2;
		const int CLM_PEV_ID = 2;
		string[] header_PEV = new string[N_CLM_PEV] 
				{ "番号", "CE name" };

		DataGridViewContentAlignment[] alig_PEV = new DataGridViewContentAlignment[N_CLM_PEV] 
				{ 
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleLeft ,
				} ;
		int[] clm_size_PEV = new int[N_CLM_PEV] { 5,  30 };
		
		/// <summary>
		/// Shows a numbered list of event names read from the h_pevent file as
		/// "count,name1,name2,...".
		/// </summary>
		public void make_PauseEvent_dgv( DataGridView dgvPEV, Label labPEV ) {
			if ( h_pevent=="") return ;
			
			DshFile df = new DshFile();
			df.FileOpenRead( h_pevent );
			string s = df.ReadString( 2000 );
			df.FileClose();
			
			string[] a;
			int count, i ;
			a = s.Split(',');
			
			count = Convert.ToInt32( a[0] );
			if ( count==0 ) return ;
			
			class_dgv.setup_dgv_width( dgvPEV, N_CLM_PEV, clm_size_PEV , count, class_dgv.DEFAULT_ROWS );
			setup_grid( dgvPEV, N_CLM_PEV, count, 2 , header_PEV , clm_size_PEV, alig_PEV );

			dgvPEV.Left = OFF_X ;
			dgvPEV.Top = cur_height - 28 + 4 ;
			
			f.Height = cur_height + dgvPEV.Height + 4 + 4 ;

			class_dgv.setup_dgv_align( dgvPEV, count, alig_PEV, N_CLM_PEV );

			for ( i = 0 ; i < count ; i++ ) {
				dgvPEV[0,i].Value = (i+1).ToString() ;
				dgvPEV[1,i].Value = a[i+1] ;
			}
			
			cur_width = f.Width ;
			cur_height = f.Height ;
			labPEV.Text = "PauseEvent" ;
			labPEV.Top = dgvPEV.Top + 4 ;
			labPEV.Left = 4 ;
			labPEV.Visible = true ;
			dgvPEV.Visible = true ;
		}
		
/* **************************************************** */

	/*
	*** ProcessingCtrlSpec ***
	番号／prjid／attr name#1／attr value#1／ｓｔａｔｕｓ#1／ｖａｌｕｅ#1／attr name#2／attr value#2／ｓｔａｔｕｓ#2／ｖａｌｕｅ#2
	*/
		const int N_CLM_PCS = 6;
		const int CLM_PCS_ANAME = 2;
		string[] header_PCS = new string[N_CLM_PCS] 
				{ "番号", "prjid", "attr name", "attr value", "status" ,"value" };

		DataGridViewContentAlignment[] alig_PCS = new DataGridViewContentAlignment[N_CLM_PCS] 
				{ 
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleLeft ,
					DataGridViewContentAlignment.MiddleLeft ,
					DataGridViewContentAlignment.MiddleLeft ,
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleLeft ,
				} ;
		int[] clm_size_PCS = new int[N_CLM_PCS] { 5, 16, 12, 30, 6, 30 };
		
		
		/// <summary>
		/// Each record is "prjid,n1,(name,value)×n1,n2,(status,value)×n2"; name/value pairs and
		/// status/value pairs are placed side by side, so a record takes max(n1, n2, 1) rows.
		/// </summary>
		public void make_ProcessingCtrlSpec_dgv( DataGridView dgvPCS, Label labPCS ) {
		
			if ( h_pcs=="") return ;
			
			DshFile df = new DshFile();
			df.FileOpenRead( h_pcs );
			string s = df.ReadString( 2000 );
			df.FileClose();
			
			string[] a;
			int count, i, j;
			int []cnt;
			int k, l, m, rows = 0 ;
			a = s.Split(',');
			count = Convert.ToInt32( a[0] );
			if ( count==0 ) return ;
			
			  i = 0 ;
			  j = 0 ;
			  // cnt keeps n1 and n2 for each record, so the fill pass does not have to parse the
			  // counts again.
			  cnt = new int[count*2];
			  j = 1 ;
			  for ( k = 0 ; k < count ; k++ ) {
				j++ ;
				i = Convert.ToInt32( a[j++]);  
				cnt[k*2] = i ;
				j += i*2 ;
				i = Convert.ToInt32( a[j++]);  
				cnt[k*2+1] = i ;
				// e.g. "1,PJ1,2,A,1,B,2,1,S,V" gives cnt = {2, 1} and adds 2 rows; a record with
				// both counts 0 still takes one row for its id.
				rows += Math.Max( Math.Max( cnt[k*2], i ), 1 ) ;
				j += i*2 ;
			  }
			
			
			
			class_dgv.setup_dgv_width( dgvPCS, N_CLM_PCS, clm_size_PCS , rows, class_dgv.DEFAULT_ROWS );
			setup_grid( dgvPCS, N_CLM_PCS, rows, 2 , header_PCS , clm_size_PCS, alig_PCS );
			
			
			dgvPCS.Left = OFF_X ;
			dgvPCS.Top = cur_height - 28 + 4 ;
			
			f.Height = cur_height + dgvPCS.Height + 4+ 4 ;

			// i is the current grid row and j the field index; both restart for the fill pass.
			i = 0 ;
			j = 1 ;
			class_dgv.setup_dgv_align( dgvPCS, rows, alig_PCS, N_CLM_PCS );

			
			for ( k = 0 ; k < count ; k++ ) {
				dgvPCS[0,i].Value = (k+1).ToString() ;
				dgvPCS[1,i].Value = a[j++] ;
				// Skips n1, which is already stored in cnt.
				j++ ;
				l = cnt[2*k];
				for ( m = 0 ; m < l ; m++ ) {
					dgvPCS[2,i+m].Value = a[j++] ;
					dgvPCS[3,i+m].Value = a[j++] ;
				}
				l = cnt[2*k+1];
				// Skips n2 the same way before reading the status/value pairs.
				j++;
				for ( m = 0 ; m < l ; m++ ) {
					dgvPCS[4,i+m].Value = a[j++] ;
					dgvPCS[5,i+m].Value = a[j++] ;
				}
				// Moves to the first row of the next record by the same row count used to size the
				// grid.
				i+=Math.Max( Math.Max( cnt[2*k], l ), 1 );
			}
			
			cur_width = f.Width ;
			cur_height = f.Height ;
			labPCS.Text = "ProcessingCtrlSpec" ;
			labPCS.Top = dgvPCS.Top + 4 ;
			labPCS.Left = 4 ;
			labPCS.Visible = true ;
			dgvPCS.Visible = true ;
			
		}
		
/* **************************************************** */
	
	

	/*
	*** PRJobStatusList ***
	番号／prjobid／ｓｔａｔｕｓ
	*/
		const int N_CLM_PSL = 3;
		const int CLM_PSL_ID = 2;
		string[] header_PSL = new string[N_CLM_PSL] 
				{ "番号", "prjid", "status" };

		DataGridViewContentAlignment[] alig_PSL = new DataGridViewContentAlignment[N_CLM_PSL] 
				{ 
					DataGridViewContentAlignment.MiddleCenter ,
					DataGridViewContentAlignment.MiddleLeft ,
					DataGridViewContentAlignment.MiddleCenter ,
				} ;
		int[] clm_size_PSL = new int[N_CLM_PSL] { 5,  12, 6 };
		
		/// <summary>
		/// Shows "count,prjid1,status1,prjid2,status2,..." as one row per pair.
		/// </summary>
		public void make_PRJobStatusList_dgv( DataGridView dgvPSL, Label labPSL ) {
		
			if ( this.h_psl=="") return ;
			
			DshFile df = new DshFile();
			df.FileOpenRead( this.h_psl );
			string s = df.ReadString( 2000 );
			df.FileClose();
			
			string[] a;
			int count, i ;
			a = s.Split(',');
			count = Convert.ToInt32( a[0] );
			if ( count==0 ) return ;
			
			class_dgv.setup_dgv_width( dgvPSL, N_CLM_PSL, clm_size_PSL , count, class_dgv.DEFAULT_ROWS );
			setup_grid( dgvPSL, N_CLM_PSL, count, 2 , header_PSL , clm_size_PSL, alig_PSL );
			
			dgvPSL.Left = OFF_X ;
			dgvPSL.Top = cur_height - 28 + 4 ;
			
			f.Height = cur_height + dgvPSL.Height + 4 + 4 ;

			class_dgv.setup_dgv_align( dgvPSL, count, alig_PSL, N_CLM_PSL );

			for ( i = 0 ; i < count ; i++ ) {
				dgvPSL[0,i].Value = (i+1).ToString() ;
				// Pair i sits at fields 2*i+1 and 2*i+2; e.g. i = 1 reads a[3] and a[4].
				dgvPSL[1,i].Value = a[2*i+1] ;
				dgvPSL[2,i].Value = a[2*i+2] ;
			}
			
			cur_width = f.Width ;
			cur_height = f.Height ;
			labPSL.Text = "PRJobStatusList" ;
			labPSL.Top = dgvPSL.Top + 4 ;
			labPSL.Left = 4 ;
			labPSL.Visible = true ;
			dgvPSL.Visible = true ;
			
		}
/* ************************************** */
		
		

		public void setup_grid( DataGridView dgv , int c_count , int v_count, int r_count , string[] header , int[] clm_size , DataGridViewContentAlignment[] alig ) {
			// Centers header text, then has class_dgv build the columns with the header and cell
			// colours from set_color and fit the grid height to the row counts.
			dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter ;
			class_dgv.setup_datagridview( 
						dgv,
						c_count, r_count, 8 ,class_dgv.ROW_HEIGHT,
						false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT );
			class_dgv.setup_dgv_height( dgv, v_count, r_count, class_dgv.ROW_HEIGHT);
		}


	}
}

/*
 * Builds a read-only grid of process-job details. setup_prj_list fetches every job id through
 * DshPrj, loads each job and copies it into class_prj_info entries with copy_prj, which also pulls
 * recipe attributes and pause-event names. calc_row_count then sizes the grid, and show_prj_list
 * fills it, each job taking a block of rows as tall as its deepest stacked group. The fields
 * id_count, list, id_list and name_list carry state between these steps, so the fetch must run
 * before the count and the fill. show_pj drives the whole sequence and sizes the grid and its
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZalvaLin;

namespace PrinoRix {
  class class_prj_show {
    /// <summary>
    /// Column count. header, alig and clm_size must each hold exactly this many entries, and every
    /// CLM_ index below must stay under it.
    /// </summary>
    private const int N_CLM = 15;
    //１）内訳
    //  Prj I/D      1                                                              
    //  MF           1
    //  CarID        2 (順位付き)
    //  SlotID       2 (順位付き)
    //  Method       1
    //  RcpID        1
    //  Attribute    3 (順位、名称、値)
    //  Start        1
    //  Pause        2 (順位付き)
    //  合計     N_CLM

    public formMain fm = null;
    public Form     f_caller = null;  // メイン画面

    int hist_index = 0;	     // サブメニューボタンの番号
    DataGridView dgv = null;
    /// <summary>
    /// Column setup in show_pj runs only while this is 0.
    /// </summary>
    int init_flag    = 0 ;
    string[] ope_list = new string[1];
    /// <summary>
    /// One entry per fetched id, in id_list order; setup_prj_list replaces the whole array.
    /// </summary>
    class_prj_info[] list = new class_prj_info [1];
    string[] id_list ;
    string[] name_list ;
    int id_count     = 0 ;
    int row_count    = 0;
    /// <summary>
    /// Running bottom and right edge that show_prj_list passes when it resizes f_caller.
    /// </summary>
    int max_height   = 0 ;
    int max_width    = 0 ;
    /// <summary>
    /// Shared by all instances and reassigned on every show_pj call before the grid is set up.
    /// </summary>
    static  Color  DBG_CL_DEFAULT ;
    static  Color  HBG_CL ;
    /// <summary>
    /// Static, so the SLOTID title that copy_prj changes for jobs whose mf is not 13 stays changed
    /// for later calls.
    /// </summary>
    static  string[] header = new string[N_CLM] {
      "番号", "PRJOBID", "MF", "順位", "CARID", "順位", "SLOTID", "METHOD", "RCPID", "順位", "ATTR NAME", "ATTR VAL", "START", "順位", "PAUSE_EVENT"
    } ;
    static DataGridViewContentAlignment [] alig = new DataGridViewContentAlignment [N_CLM] { 
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleLeft,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleLeft,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleLeft,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleLeft,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleLeft
    };
    /// <summary>
    /// Per-column widths handed to class_dgv.setup_dgv_width and setup_datagridview, in header
    /// order.
    /// </summary>
    static int [] clm_size = new int [N_CLM] {
      5, 12, 4, 5, 10, 5, 6, 7, 12, 5, 12, 12, 6, 5, 16
    };

    /// <summary>
    /// Column indices into header, alig and clm_size. Column 0 holds the job's running number and
    /// has no name here.
    /// </summary>
    static int CLM_ID   = 1 ;
    static int CLM_MF   = 2 ;
    static int CLM_ORDER_CARID = 3 ;
    static int CLM_CARID       = 4 ;
    static int CLM_ORDER_SLOT  = 5 ;
    static int CLM_SID         = 6 ;
    static int CLM_METHOD = 7 ;
    static int CLM_RCPID  = 8 ;
    static int CLM_ORDER_AT = 9 ;
    static int CLM_AT_NAME  = 10 ;
    static int CLM_AT_VAL   = 11 ;
    static int CLM_START    = 12 ;
    static int CLM_ORDER_CE = 13 ;
    static int CLM_CE       = 14 ;


    /// <summary>
    /// Shows the jobs without a label. The two zeroed locals start the form-size tracking from 0;
    /// row_count here is only that start value, not the grid's row count.
    /// </summary>
    public int show_pj(Form form, DataGridView dgv, int hx) {
      this.f_caller = form ;
      this.hist_index = hx ;
      this.dgv = dgv ;
      int list_count = 0;
      int row_count  = 0 ;

      int ret = show_pj(form, dgv, null, hx, "", ref row_count, ref list_count);
      
      return ret ;
    }
  
    /// <summary>
    /// Returns 0 on every path. max_width and max_height come in as the extent already used on the
    /// form and go out enlarged by adjust_form_size_by_dgv.
    /// </summary>
    public int show_pj(Form f, DataGridView dgv, Label lab, int hx, string lab_text, ref int max_width, ref int max_height) {
      f_caller = f ;
      int empty_flag = 0 ;

      DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
      HBG_CL = class_dgv.get_title_color( hx, 0);

      // Reset before the fetch because setup_prj_list receives these same fields by ref.
      // get_id_list writes id_count directly, so the ref argument sees the new count.
      id_count   = 0 ;
      row_count  = 0 ;
      
      int ret = setup_prj_list(hx, ref id_count, ref row_count);
      // setup_prj_list's own row_count is discarded here; the block layout from calc_row_count
      // decides the real total.
      if ( id_count > 0 ) {
	row_count = calc_row_count();
      } else {
	// With no jobs the grid still gets one row, so the "---" placeholder and the selection of cell
	// 0,0 below have a cell to use.
	id_count  = 1 ;
	row_count = 1 ;
	empty_flag = 1 ;
      }
      //--------------------------
      //grid設定
      //--------------------------
      if ( init_flag == 0 ) {
	// Column layout and titles are applied only here. header must already be final at this point,
	// which is why the fetch, where copy_prj may rename the MID column, comes first.
	class_dgv.setup_dgv_width( dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS );
	dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter ;
	class_dgv.setup_datagridview( dgv, N_CLM, class_dgv.DEFAULT_ROWS,
				      8, class_dgv.ROW_HEIGHT ,
				      false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);   
      }
      // Height and row count are set on every call because the job list can grow or shrink between
      // calls.
      class_dgv.setup_dgv_height( dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT );
      dgv.RowCount = row_count ;
      class_dgv.setup_dgv_align( dgv, row_count, alig, N_CLM ) ;
      //--------------------------
      //位置決定
      //--------------------------
      if ( lab != null ) {
	// The label sits below the extent already used, offset by LAB_T_OFFSET, and the grid starts
	// right under the label.
	lab.Top  = max_height + class_control_constant.LAB_T_OFFSET ;
	lab.Left = class_control_constant.LAB_X_OFFSET ;
	
	dgv.Left = 0 ;
	dgv.Top  = lab.Top + lab.Height ;
      } else {
	dgv.Left = 0 ;
	dgv.Top  = 0 ;
      }
      
      if ( empty_flag != 0 ) {
	dgv[0, 0].Value = "---" ;
      } else { 
	// Fills the grid from list and id_count, which setup_prj_list and calc_row_count left in the
	// fields.
	show_prj_list(dgv, hx);
      }

      dgv.Visible = true ;
      if ( lab != null ) {
	lab.Text    = lab_text ;
	lab.Visible = true ;
      }
      // Grows the form to fit the grid and reports the new extent back through the ref parameters.
      class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
    
      dgv[0, 0].Selected = true;   
      return 0 ;
    }
    
    /// <summary>
    /// Writes the field id_count from a fresh DshPrj. Only when that count is positive does it
    /// allocate id_list and name_list of that size and fill them; with no ids the arrays keep their
    /// previous contents.
    /// </summary>
    int get_id_list() {
      int ret;

      DshPrj pj_class    = new DshPrj();
      id_count = pj_class.id_count ;
      if ( id_count <= 0 ) return 0 ;

      id_list    = new string [id_count];
      name_list  = new string [id_count];

      ret = pj_class.get_id_list( id_list, name_list, id_count);
      return ret ;
    }
    /// <summary>
    /// Copies one loaded job into info. A job with mf 13 copies its carrier ids and, for each
    /// carrier, the slot ids taken from a copied DshCar; any other mf copies MIDs instead.
    /// Sub-arrays are allocated only for positive counts.
    /// </summary>
    void copy_prj( DshPrj  pj_class, class_prj_info info ) {
      info.prjid = pj_class.prjid ;
      info.mf    = pj_class.mf.ToString();
      //MID or CarID
      int i;
      DshCar    c ;
      if ( pj_class.mf == 13 ) {
	info.car_count  = pj_class.carid_count ;
	if ( info.car_count > 0 ) {
	  info.car_list = new class_car_info[info.car_count];
	  for( i = 0; i < info.car_count;i++ ) {
	    info.car_list[i]       = new class_car_info();
	    info.car_list[i].carid = pj_class.carid_list[i];
	    c = new DshCar ();
	    
	    // The slot list is read from a copy, and the copy is disposed once its ids have been
	    // turned into strings.
	    pj_class.car_class_list[i].copy(ref c);
	    info.car_list[i].slot_count   = c.slot_count;
	    
	    if ( info.car_list[i].slot_count > 0 ) {
	      info.car_list[i].slot_id_list = new string[info.car_list[i].slot_count];
	      for ( int j = 0; j <  info.car_list[i].slot_count; j++ ) {
		info.car_list[i].slot_id_list[j] = c.slot_list[j].id.ToString();
	      }
	    }
	    c.Dispose();
	  }
	}
      }
      else {
	// Renames the slot column title in the static header; see header.
	header[CLM_SID] = "MID" ;
	info.mid_count = pj_class.mid_count ;
	if ( info.mid_count > 0 ) {
	  info.mid_list = new string[info.mid_count];
	  for( i = 0 ; i <  info.mid_count;i++ ) {
	    info.mid_list[i] = pj_class.mid_list[i].ToString();
	  }
	}
      }
      
      info.prrecipemethod = pj_class.prrecipemethod.ToString();
      info.rcpid = pj_class.rcpid ;
      //Recipe
      if ( info.rcpid != "" ) {
	// The recipe is looked up only when the job names one. Each attribute value is formatted with
	// its own format code.
	DshRecipe rcp_class = new DshRecipe(info.rcpid);
	
	rcp_class.get() ;
	info.attr_count =  rcp_class.attr_count ;
	if ( info.attr_count > 0 ) {
	  info.attr_list = new attr_info[info.attr_count];
	  for( i = 0 ;  i < info.attr_count; i++ ) {
	    info.attr_list[i]       = new attr_info();
	    info.attr_list[i].name  = rcp_class.attr_list[i].name;
	    info.attr_list[i].value = DshLib.DshPtrToFmtDataString( rcp_class.attr_list[i].format, rcp_class.attr_list[i].value);
	  }
	}
	rcp_class.Dispose();
      }
      
      info.prprocessstart = pj_class.prprocessstart.ToString() ;
      info.ce_count       = pj_class.ceid_count ;
      if ( info.ce_count > 0 ) {
	info.ce_list  = new string[info.ce_count];
	for( i = 0; i < info.ce_count; i++ ) {
	  // A pause event is shown by name when DshCE finds it valid. Otherwise its numeric id is
	  // shown with "(???)" appended, so the cell always gets a value.
	  DshCE dc = new DshCE(pj_class.pause_ceid_list[i]);
	  if ( dc.valid ) {
	    info.ce_list[i] = dc.name;
	  } else {
	    info.ce_list[i] =  pj_class.pause_ceid_list[i].ToString()+"(???)";
	  }
	  dc.Dispose();
	}
      }
    }
    /// <summary>
    /// Fetches all ids, then loads each job into list. The ref id_count check only sees
    /// get_id_list's count because show_pj passes the id_count field itself. Returns the job count;
    /// row_count is set here only when there are no jobs.
    /// </summary>
    public int setup_prj_list( int hx, ref int id_count, ref int row_count ) {
      get_id_list();
      if ( id_count <= 0 ) {
	row_count = 0 ;
	return 0 ;
      }
      HBG_CL = class_dgv.get_title_color( hx, 0);

      list    = new class_prj_info [id_count];

      DshPrj pj_class ;
      for ( int i = 0; i < id_count; i++ ) {
	list[i]       = new class_prj_info();
	
	pj_class    = new DshPrj();
	pj_class.id = id_list[i];
	
	pj_class.get();
	// An id that no longer loads leaves its list entry as freshly constructed. That entry is still
	// counted by calc_row_count and walked by show_prj_list.
	if( !pj_class.valid )  { pj_class.Dispose(); continue; }
	copy_prj(pj_class, list[i]);
	pj_class.Dispose();
      }
      return id_count;
    }
    
    /// <summary>
    /// Writes each job as a block starting at begin_row. Three column groups start at the block's
    /// first row (tmp_row): carrier/slot or MID, recipe attributes, and pause events. Each group
    /// goes down one row per entry and takes at least one row even when empty, and the block ends
    /// at the deepest group. Example: mf 13 with carrier A holding 2 slots and carrier B holding
    /// none needs 3 rows; 1 attribute needs 1; no pause events needs 1; so the next job starts 3
    /// rows lower.
    /// </summary>
    void show_prj_list( DataGridView dgv, int hx) {
      int begin_row = 0 ;
      int max_row   = 0 ;
      int tmp_row;
      for( int i = 0; i < id_count; i++ ) {   
	//初期化
	dgv.Rows[begin_row].Height = class_dgv.ROW_HEIGHT ;
	dgv[0, begin_row].Value = ( i + 1 ).ToString();

	dgv[CLM_ID, begin_row].Value = list[i].prjid;
	dgv[CLM_MF, begin_row].Value = list[i].mf;
	//begin_row位置もどす
	tmp_row = begin_row;

	//CarIDまたはMID
	if ( list[i].mf == "13" ) {
	  if ( list[i].car_count > 0 ) {
	    for( int j = 0; j<  list[i].car_count;j++) {
	      // Carrier order and id are written on the carrier's first row; the slot rows below it
	      // leave these cells empty.
	      dgv[CLM_ORDER_CARID, begin_row].Value = j.ToString();
	      dgv[CLM_CARID, begin_row].Value = list[i].car_list[j].carid;

	      if ( list[i].car_list[j].slot_count > 0 ) {
		for ( int k = 0; k <list[i].car_list[j].slot_count; k++ ) {
		  dgv[CLM_ORDER_SLOT, begin_row].Value = k.ToString() ;
		  // The post-increment moves down one row for each slot after writing it.
		  dgv[CLM_SID,        begin_row++].Value =  list[i].car_list[j].slot_id_list[k];
		}
	      } else {
		begin_row++;
	      }
	    }  
	  } else begin_row++ ;
	}else {
	  if ( list[i].mid_count > 0 ) {
	    for( int j = 0; j<  list[i].mid_count;j++) {
	      dgv[CLM_ORDER_SLOT, begin_row].Value = j.ToString() ;
	      dgv[CLM_SID, begin_row++].Value      =  list[i].mid_list[j];
	    }  
	  }  else begin_row++ ;
	}
	// The first group's depth seeds max_row; the later groups can only raise it.
	max_row   = begin_row;
        begin_row = tmp_row ;
	
	//Method
	dgv[CLM_METHOD, begin_row].Value = list[i].prrecipemethod;
	//Recipe
	dgv[CLM_RCPID, begin_row].Value = list[i].rcpid;
       
	if ( list[i].attr_count > 0 ) {
	  for( int j = 0; j<  list[i].attr_count;j++) {
	    dgv[CLM_ORDER_AT, begin_row].Value  = j.ToString() ;
	    dgv[CLM_AT_NAME, begin_row].Value   = list[i].attr_list[j].name;
	    dgv[CLM_AT_VAL,  begin_row++].Value = list[i].attr_list[j].value;
	  }  
	} else begin_row++;
	
	if ( max_row < begin_row ) max_row = begin_row;
	begin_row = tmp_row ;
	
	//Start
	dgv[CLM_START, begin_row].Value = list[i].prprocessstart;
	//PauseEvent
	if ( list[i].ce_count > 0 ) {
	  for( int j = 0 ;  j < list[i].ce_count; j++ ) {
	    dgv[CLM_ORDER_CE, begin_row].Value = j.ToString() ;
	    dgv[CLM_CE, begin_row++].Value     = list[i].ce_list[j];
	  }
	} else begin_row++;
	if ( max_row <  begin_row ) max_row = begin_row;
	// The next job starts below the deepest group of this one.
	begin_row = max_row ;
      }
      class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
    }
    /// <summary>
    /// Repeats show_prj_list's row walk without writing cells, so the total it returns is exactly
    /// the number of rows show_prj_list will index. Change the two methods together, or row indices
    /// run past dgv.RowCount.
    /// </summary>
    int calc_row_count() {
      int begin_row = 0 ;
      int max_row   = 0 ;
      int tmp_row ;
      for( int i = 0; i < id_count; i++ ) {
	//begin_row位置もどす
	tmp_row = begin_row;
	
	//CarIDまたはMID
	if ( list[i].mf == "13" ) {
	  if ( list[i].car_count > 0 ) {
	    for( int j = 0; j<  list[i].car_count;j++) {
	      if ( list[i].car_list[j].slot_count > 0 ) {
		for ( int k = 0; k <list[i].car_list[j].slot_count; k++ ) {
		  begin_row++;
		}
	      } else {
		begin_row++;
	      }
	    }  
	  } else begin_row++ ;
	}else {
	  if ( list[i].mid_count > 0 ) {
	    for( int j = 0; j<  list[i].mid_count;j++) {
	      begin_row++;
	    }  
	  }  else begin_row++ ;
	}
	max_row   = begin_row;
        begin_row = tmp_row ;
	
	if ( list[i].attr_count > 0 ) {
	  for( int j = 0; j<  list[i].attr_count;j++) {
	    begin_row++;
	  }  
	} else begin_row++;
	
	if ( max_row < begin_row ) max_row = begin_row;
	begin_row = tmp_row ;
	
	if ( list[i].ce_count > 0 ) {
	  for( int j = 0 ;  j < list[i].ce_count; j++ ) {
	    begin_row++;
	  }
	} else begin_row++;
	if ( max_row <  begin_row ) max_row = begin_row;
	begin_row = max_row ;
      }
      return begin_row ;
    }
  }
}

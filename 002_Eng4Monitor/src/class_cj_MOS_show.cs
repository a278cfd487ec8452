/*
 * Fills a DataGridView and its caption label with the material-out specifications of one
 * control-job attribute entry. Each specification takes two grid rows, a "src" row and a "dst"
 * row, each holding a carrier ID and its slot IDs. A first pass over the specifications finds the
 * widest slot list, which sets how many slot columns are shown. The class_dgv helpers then build,
 * size and align the grid before any header or cell is written.
 */
using System.Windows.Forms;
using System.Net.Sockets ;
using System.Drawing;
using ZalvaLin;
        

namespace PrinoRix
{
    class class_cj_MOS_show
    {
      /// <summary>
      /// Data-cell and header colours handed to class_dgv.setup_datagridview.
      /// </summary>
      private System.Drawing.Color DBG_CL_DEFAULT = class_dgv.col_cj_attr_data;
      private System.Drawing.Color CL_DEFAULT = class_dgv.col_cj_attr_header ;

      /// <summary>
      /// Zero-based grid column indices: column 0 holds the spec number, 1 the kind, 2 the carrier
      /// ID, and slot j sits at CLM_SLOT + j.
      /// </summary>
      private const int CLM2_KIND = 1 ;
      private const int CLM2_ID = 2 ;
      private const int CLM_SLOT = 3 ;
      
      /// <summary>
      /// Number of columns actually shown; set_MtrlOutSpec sets it to 3 plus the slot count.
      /// </summary>
      private int N_CLM = 3 ;

	// 1	    2	    3    4
	// 番号	    種別    ID   slot [1]-[30] 
      private string[] header = {"番号","種別","ｷｬﾘｱID"
				 ,"s1","s2","s3","s4","s5","s6","s7","s8","s9","s10",
				 "s11","s12","s13","s14","s15","s16","s17","s18","s19","s20",
				 "s21","s22","s23","s24","s25","s26","s27","s28","s29","s30"} ;

      /// <summary>
      /// header, alig and clm_size are parallel per-column tables with 33 entries each: three fixed
      /// columns followed by 30 slot columns.
      /// </summary>
      private DataGridViewContentAlignment[] alig = {
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleLeft,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter,
	DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleCenter} ;

      private int[] clm_size = {5,6,24,
				4,4,4,4,4,4,4,4,4,4,
				4,4,4,4,4,4,4,4,4,4,
				4,4,4,4,4,4,4,4,4,4} ;

      /// <summary>
      /// Widest slot list seen across the specifications; decides how many slot columns are shown.
      /// </summary>
      private int v_count = 0 ;
      private int row_count = 0 ;
      private int slot_count = 0 ;
      public int attr_order = 0 ;

      /// <summary>
      /// order selects which entry of cj_class.attr_list is displayed.
      /// </summary>
      public void set_MtrlOutSpec ( 
				  DataGridView dgv ,        // 表示パネルID
				  Label lab ,        // 表示パネルID
				  DshCj cj_class , // 処理中CJID
				  int order     // CJ属性名リスト配列_
				  )
      {

	lab.Text = "MtrlOutSpec" ;
	
	//  20191113  改造		処理中のCJ属性名配列を使用する
	int off = order;

	int spec_count = cj_class.attr_list[off].spec_count  ;

	// Two rows per specification, so 3 specs give rows 0 to 5, with spec i on row 2*i (src) and
	// row 2*i+1 (dst).
	row_count = v_count = spec_count * 2 ;

	// Takes the larger of the source and destination slot counts over every spec. For example,
	// specs with 3/5 and 4/2 slots give 5 slot columns and N_CLM = 8.
	for( int i = 0 ; i < spec_count ; i++ )
	{
	  if( cj_class.attr_list[off].mtrl_out_spec[i].src_car_slot.slot_count > slot_count ) 
	    slot_count = cj_class.attr_list[off].mtrl_out_spec[i].src_car_slot.slot_count ;
	  if( cj_class.attr_list[off].mtrl_out_spec[i].dst_car_slot.slot_count > slot_count ) 
	    slot_count = cj_class.attr_list[off].mtrl_out_spec[i].dst_car_slot.slot_count ;
	}

	N_CLM = 3 + slot_count  ;

	// These helpers lay out the grid before any column header or cell below is written.
	class_dgv.setup_dgv_width( dgv , N_CLM , clm_size , v_count , class_dgv.DEFAULT_ROWS );
	class_dgv.setup_datagridview( dgv, N_CLM ,class_dgv.DEFAULT_ROWS , 8 , class_dgv.ROW_HEIGHT , false, clm_size , header , alig ,CL_DEFAULT,DBG_CL_DEFAULT) ;

	class_dgv.setup_dgv_height( dgv , row_count , class_dgv.DEFAULT_ROWS , class_dgv.ROW_HEIGHT ) ;

	class_dgv.setup_dgv_align( dgv ,row_count , alig , N_CLM ) ;
	// Replaces the header of each shown slot column with "S1", "S2" and so on, numbered from 1.
	for( int sc = 0 ; sc < slot_count ; sc++ )
	{
	  dgv.Columns[3+sc].HeaderText = "S"+(sc+1).ToString();

	}

	for( int i = 0 ; i < spec_count ; i++ )
	{
	  string src_car_id = cj_class.attr_list[off].mtrl_out_spec[i].src_car_slot.carid ;
	  string dst_car_id = cj_class.attr_list[off].mtrl_out_spec[i].dst_car_slot.carid ;
	  // This local hides the field. For each spec only the source slot count is used, and the
	  // destination IDs are copied for that same count.
	  int slot_count = cj_class.attr_list[off].mtrl_out_spec[i].src_car_slot.slot_count ;
	  // The copies are at least 50 long and never shorter than slot_count. A slot_count of 4 still
	  // gives 50-element arrays, with the unused tail left at 0.
	  int[] src_slot_id_list = new int[System.Math.Max( 50 , slot_count )] ;
	  int[] dst_slot_id_list = new int[System.Math.Max( 50 , slot_count )] ;
	  if( slot_count > 0)
	  {
	    for( int j = 0 ; j < slot_count ; j++ )
	    {
	      src_slot_id_list[j] = cj_class.attr_list[off].mtrl_out_spec[i].src_car_slot.slotid_list[j] ;
	      dst_slot_id_list[j] = cj_class.attr_list[off].mtrl_out_spec[i].dst_car_slot.slotid_list[j] ;
	    }
	  }

	  dgv.Rows[2*i  ].Height = class_dgv.ROW_HEIGHT ;
	  // The spec number, counted from 1, is written only on the source row.
	  dgv [ 0 , 2 * i ].Value = (i+1).ToString() ;
	  dgv [ 0 , 2 * i ].Selected = false ;
	  dgv [ CLM2_KIND , 2 * i ].Value = "src" ;
	  dgv [ CLM2_KIND , 2 * i +1 ].Value = "dst" ;
	  dgv [ CLM2_ID , 2 * i ].Value = src_car_id;
	  dgv [ CLM2_ID , 2 * i +1 ].Value = dst_car_id;
	  // Slot IDs are written as text into the columns after the carrier ID, with source and
	  // destination rows side by side.
	  for( int j = 0 ; j < slot_count ; j++ )
	  {
	    dgv [ CLM_SLOT + j , 2 * i ].Value = src_slot_id_list[j].ToString() ;
	    dgv [ CLM_SLOT + j , 2 * i +1 ].Value = dst_slot_id_list[j].ToString() ;
	  }
	}
	// The grid and label are made visible only after every cell has been filled.
	dgv.Visible = true ;
        lab.Visible = true;
      }
    }
}

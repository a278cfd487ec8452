/*
 * Lists a history as one grid row per entry, showing its date-time, RPID and RPNAME.
 * show_s6f19_hist stores the form, history index and grid in fields, and the private methods
 * depend on those fields, so it must be the entry point. get_hist_list fills three parallel arrays
 * under the class_hist lock. show_s6f19_dgv re-reads them, builds the columns once, sizes the grid
 * and writes the rows. An empty history shows "---" in the first cell, and the return value is
 * then 1.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
	class class_s6f19_show
	{

		const int MAX_VID = 1000;
		const int N_CLM = 4;
		const int CLM_TIME = 1;
		const int CLM_RPID = 2;
		const int CLM_RPNAME = 3;
		
		public formMain fm = null;
		public Form f_caller = null;

		/// <summary>
		/// History index passed to class_hist and used to pick the title colour.
		/// </summary>
		private int hist_index = 0;
		private int init_flag = 0;
        private int hist_count = 0;

		public string[] dt_list;
		public string[] rpid_list;
		public string[] rpname_list;

		DataGridView dgv = null;
		/// <summary>
		/// Rows actually read. This can be less than hist_count if a read fails part-way.
		/// </summary>
		private int row_count = 0;

		private int max_height = 0;
		private int max_width = 0;

		private class_hist h_class = new class_hist();
		private Color HBG_CL;
		private Color DBG_CL_DEFAULT;

		string[] header = { "番号", "日付時刻", "RPID", "RPNAME" };
		DataGridViewContentAlignment[] alig = {
                                                  DataGridViewContentAlignment.MiddleCenter,
                                                  DataGridViewContentAlignment.MiddleCenter,
                                                  DataGridViewContentAlignment.MiddleCenter,
                                                  DataGridViewContentAlignment.MiddleLeft
											  };

		int[] clm_size = { 5, 18, 8, 24 };

        public int show_s6f19_hist(Form form, DataGridView dgv, int hx)
        {
			f_caller = form;
			hist_index = hx;
            this.dgv = dgv;

			DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
			// The header colour must be set before show_s6f19_dgv, because setup_datagridview
			// takes it on the first call.
			HBG_CL = class_dgv.get_title_color(hx, 0);

			hist_count = get_hist_list();
			show_s6f19_dgv();

			return hist_count;
        }
        /// <summary>
        /// Returns the entry count, or 0 when the history is empty. In the empty case the arrays
        /// keep whatever an earlier call left in them.
        /// </summary>
        private int get_hist_list()
        {
            int ix, hx;
		    // Only the first three slots are used: date-time, RPID and RPNAME.
		    string[] d = new string[256];

			row_count = 0;

			hist_count = h_class.get_hist_count( hist_index );
			if( hist_count <= 0 ) return 0;

			dt_list = new string[hist_count];
			rpid_list = new string[hist_count];
			rpname_list = new string[hist_count];


			h_class.lock_hist("class_s6f19_show.get_hist_list");
			// hist_count stays at the reported count even if the loop breaks early. row_count
			// counts only the successful reads.
			for(hx = 0; hx < hist_count; hx++){
				ix = h_class.get_hist_data( hist_index, hx, 256, d);
				if( ix < 0 ){
					break;
				}
				dt_list[hx] = d[0];
				rpid_list[hx] = d[1];
				rpname_list[hx] = d[2];
				row_count++;
			}
			h_class.unlock_hist("class_s6f19_show.get_hist_list");
			return hist_count;
        }

		private void set_color(){
					HBG_CL = class_dgv.get_title_color(hist_index, 0);
					DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
		}

		private void show_s6f19_dgv()
		{
			int init = 0;

            dgv.Top = 0;

            // Reading again refreshes hist_count and row_count, so the values from show_s6f19_hist
            // are replaced by this read.
            get_hist_list();
			if( hist_count <= 0 ){
				// Forcing both to 1 lets the height setup reserve one row for the "---"
				// placeholder.
				row_count = hist_count = 1;
				init = 1;
			}
			// Columns are built once per instance, using the row count from that first call.
			if( init_flag == 0){
				class_dgv.setup_dgv_width( dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS );
				class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT,
				                       false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
				init_flag = 1;
			}
			class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT );

			if( init != 0 ) ( dgv[ 0, 0 ] ).Value = "---";
			else show_list(row_count);

			class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv,
			                                  class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
		}

		private void show_list(int row_count)
		{
			// RowCount is set before any cell is indexed, so that dgv[c, n] exists for each row
			// written below.
			dgv.RowCount = row_count;
			class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

			// Every row is deselected as it is filled, and then only the first cell is selected.
			for(int n = 0; n < hist_count; n++) {

				dgv.Rows[n].Height = class_dgv.ROW_HEIGHT;
				( dgv[ 0, n ] ).Value = ( n+1 ).ToString();
				( dgv[ 0, n ] ).Selected = false;
				( dgv[ 1, n ] ).Value =  dt_list[ n ];
				( dgv[ 2, n ] ).Value =  rpid_list[ n ];
				( dgv[ 3, n ] ).Value =  rpname_list[ n ];
			}
			( dgv[ 0, 0 ] ).Selected = true;
		}
	}
}

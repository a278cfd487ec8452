/*
 * Builds a history table for the history index hx. Entries are read from class_hist while its lock
 * is held, and each one is a date-time plus a list of items, each item being an SVID, SVNAME and
 * UNITS triple. Each entry is flattened into one grid row per item, or into one row if it has no
 * items. Grid columns are built only on the first call per instance. Row count, height, alignment
 * and form size are redone on every call. An empty history shows a single "---" row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PrinoRix
{
	class class_s1f12_show
	{
		private const int N_CLM = 6;

		private Color DBG_CL_DEFAULT;
		private Color HBG_CL;

        private int init_flag = 0;
        /// <summary>
        /// Number of history entries, except when the history is empty: it is then forced to 1 so
        /// the grid still gets one row.
        /// </summary>
        private int hist_count = 0;
		private string[] dt_list;
        private class_sv_list[] sv_list;
        private class_hist h_class = new class_hist();


		private int max_height = 0;
		private int max_width = 0;

		string[] header = { "番号", "日付時刻", "順位", "SVID", "SVNAME", "UNITS" };
		DataGridViewContentAlignment[] alig = {
                                                  DataGridViewContentAlignment.MiddleCenter,
                                                  DataGridViewContentAlignment.MiddleCenter,
                                                  DataGridViewContentAlignment.MiddleCenter,
                                                  DataGridViewContentAlignment.MiddleRight,
                                                  DataGridViewContentAlignment.MiddleLeft,
                                                  DataGridViewContentAlignment.MiddleCenter
											  };

		/// <summary>
		/// Relative widths of the six columns, in the same order as header and alig.
		/// </summary>
		int[] clm_size = { 5, 18, 6, 8, 20, 8 };

        public int show_s1f12_hist(Form form, DataGridView dgv, int hx)
        {
			int init = 0;
			DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
			HBG_CL = class_dgv.get_title_color( 402, 0);

            int count = 0;
			int num = 0;

	        // count ends up as the total grid row count: one per item, plus one for each entry
	        // that has no items.
	        hist_count = h_class.get_hist_count( hx );

			if( hist_count <= 0 ){
				count = hist_count = 1;
				init = 1;
			}

			if( init == 0 ){
				dt_list = new string[hist_count];
				sv_list = new class_sv_list[hist_count];

                // Each entry is laid out as info[0] = date-time, info[1] = item count, then three
                // slots per item. With 4000 slots, one entry fits at most 1332 items.
                string[] info = new string[4000];
	
				// The lock is held across the whole read loop. The unlock after it is the only
				// release.
				h_class.lock_hist("class_s1f12_show.show_s1f12_hist");
                for (int n = 0; n < hist_count; n++)
                {
					// A negative result stops reading. The grid is then not touched and the method
					// returns -1.
					num = h_class.get_hist_data(hx, n, 4000, info);
					if( num < 0 ){
						break;
					}

                    dt_list[n] = info[0];

                    // i walks info from slot 1. For example, a count of 2 reads slots 2–4 for the
                    // first item and 5–7 for the second.
                    int m, i = 1;
                    // Convert.ToInt32 throws if the count slot is not numeric.
                    int sv_count = Convert.ToInt32(info[i++]);
                    sv_list[n] = new class_sv_list();
                    sv_list[n].count = sv_count;
                    if (sv_count > 0)
                    {
                        sv_list[n].sv_list = new class_sv[sv_count];
                        for (m = 0; m < sv_count; m++)
                        {
                            sv_list[n].sv_list[m] = new class_sv();                            
                            sv_list[n].sv_list[m].svid   = info[i++];
                            sv_list[n].sv_list[m].svname = info[i++];
                            sv_list[n].sv_list[m].units = info[i++];
                            count++;
                        }
                    }
                    else
                        count++;

                }
				h_class.unlock_hist("class_s1f12_show.show_s1f12_hist");
            }

			if( num < 0 ) return -1;

			// Column layout and widths come from the first call only. Later calls reuse them and
			// only resize the height.
			if( init_flag == 0 ){
				class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, count, class_dgv.DEFAULT_ROWS);
				dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT,
					false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
				init_flag = 1;
			}
			class_dgv.setup_dgv_height(dgv, count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            dgv.RowCount = count;
            class_dgv.setup_dgv_align(dgv, count, alig, N_CLM);


			if( init == 0 ){
				int row;
				int n = 0;
				// n is the grid row and runs ahead of hi. For entries with 2, 0 and 3 items, the
				// rows are 0–1, 2 and 3–5, which gives 6 rows and matches count.
				for(int hi = 0; hi < hist_count; hi++){
					// Height, number and date are written only on the first row of each entry. Its
					// remaining item rows leave those columns empty.
					dgv.Rows[n].Height = class_dgv.ROW_HEIGHT;
					(dgv[0, n]).Value = ( hi+1 ).ToString();
					(dgv[1, n]).Value = dt_list[hi];

					if( sv_list[hi].count > 0 ){
						// Column 2 shows the item's zero-based position within its entry.
						for ( row = 0; row < sv_list[hi].count; row++){
							(dgv[2, n]).Value = row.ToString();
							(dgv[3, n]).Value = sv_list[hi].sv_list[row].svid;
							(dgv[4, n]).Value = sv_list[hi].sv_list[row].svname;
							(dgv[5, n]).Value = sv_list[hi].sv_list[row].units;
							n++;
						}
					}
					else n++;
				}
			}
			else{
				(dgv[ 0, 0 ]).Value = "---";
			}
			( dgv[ 0, 0 ]).Selected = true;
			// max_width and max_height are passed by ref, so the largest size seen persists across
			// calls on this instance.
			class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv,
			                                  class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
			dgv.Visible = true;

			// Returns 1 for an empty history as well as for a single entry.
			return hist_count;
        }

	}
}

/*
 * Reads a stored history of records, each holding a date/time, an ACK code and a nested list of
 * entries with their own limit pairs, and flattens it into a nine-column DataGridView with one row
 * per innermost item. The short overload records the form, grid and history index, then calls the
 * long overload with no label and zero extents. The long overload first copies every record out of
 * class_hist between lock_hist and unlock_hist into dt_list and ack_list while counting grid rows.
 * It then sizes and formats the grid and writes the cells in a second pass that walks the same
 * nesting. Column layout is applied only on the first call per instance, guarded by init_flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZalvaLin;

namespace PrinoRix {
    class class_s2f46_show
    {
        private Form f_caller = null;
        private int hist_index = 0;
        private DataGridView dgv = null;
        private int init_flag = 0;
        private class_hist h_class = new class_hist();

        /// <summary>
        /// Header texts in grid column order; their count must match N_CLM_S2F46, alig_S2F46 and
        /// clm_size_S2F46.
        /// </summary>
        private string[] header_S2F46 = { "番号", "日付時刻" ,"ACK","順位","VID","VNAME","LVACK","LIMITID","LMITACK"};
        private DataGridViewContentAlignment[] alig_S2F46 = 
        {   DataGridViewContentAlignment.MiddleCenter, 
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter,
            DataGridViewContentAlignment.MiddleCenter            
        };
        /// <summary>
        /// Relative column widths, one per column, handed to class_dgv.setup_dgv_width and
        /// setup_datagridview.
        /// </summary>
        private int[] clm_size_S2F46 = { 5, 18, 6, 6,8,16,6,8,8 };

        private const int N_CLM_S2F46 = 9;
        private int hist_count = 0;

        private Color DBG_CL_DEFAULT;
        private Color HBG_CL;

        /// <summary>
        /// Per-record data kept between the read pass and the fill pass: dt_list[i] is the
        /// date/time text and ack_list[i] the ACK with its nested entries. Both are reallocated on
        /// each call that finds history.
        /// </summary>
        private string [] dt_list;
        private s2f46_ack_info [] ack_list;
          /// <summary>
          /// Plain refresh: passes a null label and empty label text, so no label is placed or
          /// shown, and zero extents, so adjust_form_size_by_dgv starts from width 0 and height 0.
          /// </summary>
          public int show_s2f46_hist(Form form, DataGridView dgv, int hx)
          {
              f_caller = form;
              hist_index = hx;
              this.dgv = dgv;
              int max_height=0;
              int max_width = 0; 
              return show_s2f46_hist(form, dgv, null, hx, "" ,ref max_width,ref max_height);
        }

          /// <summary>
          /// Returns the number of records on success and -1 if reading a record fails. When the
          /// history is empty it returns 1, because hist_count is set to 1 in that case. max_width
          /// and max_height are in/out: max_height positions the label, and adjust_form_size_by_dgv
          /// updates both.
          /// </summary>
          public int show_s2f46_hist(Form form, DataGridView dgv, Label lab, int hx, string lab_text,ref int max_width,ref int max_height)
          {
              int rx = 0;
              int init_end = 0;
              DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
              // The header colour comes from class_dgv.get_title_color with fixed arguments,
              // independent of hx; the cell background is white.
              HBG_CL = class_dgv.get_title_color(417, 0);
             
              
              int rowCount = 0;
              int cx = 0;


            
                
         

                  int i, j, x, grid_row_index;
                  int lvack_cnt, limit_count;
                  uint vid;

                  hist_count = h_class.get_hist_count(hx);
                  // An empty history still gets one grid row so that "---" can be shown. init_end
                  // = 1 skips both the read pass and the fill pass.
                  if (hist_count <= 0)
                  {
                     rowCount = hist_count = 1;
                     init_end = 1;
                  }

                  if (init_end == 0)
                  {
                      DshV dshv = new DshV();
                      // s receives the fields of one record, with 256 passed to get_hist_data as
                      // the limit; the same buffer is reused for every record.
                      string[] s = new string[256];
                      dt_list = new String[hist_count];
                      ack_list = new s2f46_ack_info[hist_count];

                      // Every get_hist_data call in the loop runs while the lock is held. A break
                      // on a failed read leaves only the for loop, so unlock_hist below still
                      // runs.
                      h_class.lock_hist("class_s2f46_show.show_s2f46_hist");
                      for (i = 0; i < hist_count; i++)
                      {
                          j = 0;

                          // j walks the record in this order: date/time, ACK, entry count n, then
                          // for each entry its VID, LVACK and limit count m, followed by m
                          // LIMITID/LIMITACK pairs. Example: n=1 and m=2 give ten fields: time,
                          // ack, 1, vid, lvack, 2, id1, ack1, id2, ack2.
                          cx = h_class.get_hist_data(hx, i, 256, s);
                          if (cx < 0)
                          {
                              rx = -1;
                              break;
                          }
                          ack_list[i] = new s2f46_ack_info();


                          dt_list[i] = s[j++];
                          ack_list[i].ack = s[j++];

                          // Counts are parsed with Convert.ToInt32, so a count field that is not
                          // numeric throws a FormatException.
                          lvack_cnt = Convert.ToInt32(s[j++]);
                          ack_list[i].v_count = lvack_cnt;

                          if (lvack_cnt > 0)
                          {
                              ack_list[i].v_list = new s2f46_limit[lvack_cnt];

                              for (x = 0; x < lvack_cnt; x++)
                              {
                                  ack_list[i].v_list[x] = new s2f46_limit();

                                  // The VID text is parsed only to look up its name through DshV;
                                  // the text itself is stored unchanged in vid.
                                  vid = Convert.ToUInt32(s[j]);

                                  ack_list[i].v_list[x].vid = s[j++];
                                  dshv.set_id(vid);
                                  ack_list[i].v_list[x].vname = dshv.name;
                                  dshv.Dispose();

                                  ack_list[i].v_list[x].lvack = s[j++];

                                  // Row counting: one grid row per limit pair, one row for an
                                  // entry with no limits, and one row for a record with no
                                  // entries. Example: a record whose two entries have 3 and 0
                                  // limits adds 3 + 1 = 4 rows.
                                  limit_count = Convert.ToInt32(s[j++]);

                                  ack_list[i].v_list[x].lmt_ack_count = limit_count;

                                  if (limit_count > 0)
                                  {
                                      ack_list[i].v_list[x].limitid = new string[limit_count];
                                      ack_list[i].v_list[x].limitack = new string[limit_count];

                                      for (grid_row_index = 0; grid_row_index < limit_count; grid_row_index++)
                                      {

                                          ack_list[i].v_list[x].limitid[grid_row_index] = s[j++];
                                          ack_list[i].v_list[x].limitack[grid_row_index] = s[j++];
                                          rowCount++;
                                      }
                                  }
                                  else
                                  {
                                      rowCount++;
                                  }
                              }
                          }
                          else
                              rowCount++;
                      }

                      h_class.unlock_hist("class_s2f46_show.show_s2f46_hist");
                  
                  }
 

                // A read failure returns before the grid is touched, so the grid keeps its
                // previous contents.
                if (rx < 0)
                   return -1;

                // Column widths, headers, alignment and colours are applied once per instance.
                // Later calls keep that layout and only change the height and row count below.
                if (init_flag == 0)
                  {
                      class_dgv.setup_dgv_width(dgv, N_CLM_S2F46, clm_size_S2F46, rowCount,
                          class_dgv.DEFAULT_ROWS);

                      dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                      class_dgv.setup_datagridview(dgv, N_CLM_S2F46, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false,
                            clm_size_S2F46, header_S2F46, alig_S2F46, HBG_CL, DBG_CL_DEFAULT);

                        init_flag = 1;
                  }
                  
                  class_dgv.setup_dgv_height(dgv, rowCount, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
                  
                  // The height is set from rowCount before the row count itself. setup_dgv_align
                  // then applies alig_S2F46 to those rowCount rows.
                  dgv.RowCount = rowCount;
                  
                  class_dgv.setup_dgv_align(dgv, rowCount, alig_S2F46, N_CLM_S2F46);

                  dgv.Left = 0;
                  dgv.Top = 0; 
                  // With a label, the label sits max_height plus LAB_T_OFFSET from the top and the
                  // grid starts directly below it. Without one, the grid stays at the top-left
                  // corner.
                  if (lab != null)
                  {
                      lab.Top = max_height + class_control_constant.LAB_T_OFFSET;
                      lab.Left = class_control_constant.LAB_X_OFFSET;
                      dgv.Top = lab.Top + lab.Height;
                  }

                  if (init_end == 0)
                  {
                      // x is the grid row cursor and advances exactly as rowCount was counted in
                      // the read pass, so the last write lands on row rowCount - 1.
                      x = 0;

                      for (i = 0; i < hist_count; i++)
                      {
                          dgv.Rows[x].Height = class_dgv.ROW_HEIGHT;

                          // Number, date/time and ACK are written only on the first row of each
                          // record; the record's later rows leave these columns blank.
                          dgv[0, x].Value = (i + 1).ToString();
                          dgv[1, x].Value = dt_list[i];
                          dgv[2, x].Value = ack_list[i].ack;
                          
                          lvack_cnt = ack_list[i].v_count;
                          
                          if (lvack_cnt > 0)
                          {
                              for (j = 0; j < lvack_cnt; j++)
                              {
                                  dgv.Rows[x].Height = class_dgv.ROW_HEIGHT;

                                  // Column 3 shows the zero-based position j of the entry within
                                  // its record and is written only on the entry's first row.
                                  dgv[3, x].Value = j.ToString();
                                  dgv[4, x].Value = ack_list[i].v_list[j].vid;
                                  dgv[5, x].Value = ack_list[i].v_list[j].vname;
                                  dgv[6, x].Value = ack_list[i].v_list[j].lvack;
                                  limit_count = ack_list[i].v_list[j].lmt_ack_count;
                                  if (limit_count > 0)
                                  {
                                      for (grid_row_index = 0; grid_row_index < limit_count; grid_row_index++)
                                      {
                                          dgv.Rows[x].Height = class_dgv.ROW_HEIGHT;

                                          // Each limit pair takes its own row, so LIMITID and
                                          // LIMITACK are the only columns filled on an entry's
                                          // second and later rows.
                                          dgv[7, x].Value = ack_list[i].v_list[j].limitid[grid_row_index];
                                          dgv[8, x].Value = ack_list[i].v_list[j].limitack[grid_row_index];
                                          x++;
                                      }
                                  }
                                  else
                                  {
                                      x++;
                                  }
                              }
                          }
                          else
                          {
                              x++;
                          }
                      }
                  }
                  else
                  {
                      // Placeholder for an empty history, in the first cell of the single row.
                      dgv[0, 0].Value = "---";

                  }
                  dgv[0, 0].Selected = true;

                  // Fits the form to the grid; max_width and max_height come back updated for the
                  // caller.
                  class_dgv.adjust_form_size_by_dgv(form, ref max_width, ref max_height, dgv,
                         class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

                  dgv.Visible = true;
                  
                  if (lab != null)
                  {
                      // The label shows lab_text followed by a fixed Japanese suffix.
                      lab.Text = lab_text + "応答受信履歴";
                      lab.Visible = true;


                  }
                  return hist_count;

        }


    }
}

/*
 * Loads the stored event reports of one history slot and spreads their tree over a 16-column grid.
 * Each entry is a flat string array that show_s6f11_hist reads with a running index x. The fields
 * come in order: date-time, CEID, CENAME and a report count. Each report then gives its id, name
 * and variable count, and setup_v_info reads each variable, following nested value lists through
 * recursion. While parsing, the code counts the leaf rows the tree needs, so the grid is sized
 * before a second pass writes one row per leaf. An outer node's cells are written only on its
 * first row. The time spent parsing the entries is summed and logged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalvaLin;
namespace PrinoRix {
  class class_s6f11_show {

    /// <summary>
    /// Columns: 0-1 number and date-time, 2-3 event, 4-6 report position and id/name, 7-9 variable,
    /// then 10-12 and 13-15 for the two nested value levels.
    /// </summary>
    private const int	N_CLM_S6F11	= 16;

    private string[]	header_S6F11	= new string [16] {
      "番号",
      "日付時刻",
      "CEID",
      "CENAME",
      "順位",
      "RPID",
      "RPNAME",
      "順位",
      "VNAME",
      "VVALUE",
      "順位",
      "VNAME",
      "VVALUE",
      "順位",
      "VNAME",
      "VVALUE"
    };
    private DataGridViewContentAlignment[]	alig_S6F11	= 
    new DataGridViewContentAlignment[16] {
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleRight,
      DataGridViewContentAlignment.MiddleLeft,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleRight,
      DataGridViewContentAlignment.MiddleLeft,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleLeft,
      DataGridViewContentAlignment.MiddleRight,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleLeft,
      DataGridViewContentAlignment.MiddleRight,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleLeft,
      DataGridViewContentAlignment.MiddleRight
    };
    private int[]		clm_size_S6F11	= new int [16] {
      5, 18, 6, 12, 5, 6, 12, 5, 12, 10, 5, 12, 10, 5, 12, 10
    };

    public formMain		fm		= null;
    public Form			f_caller	= null;
    private int			hist_index	= 0;
    private Color		DBG_CL_DEFAULT;
    private Color		HBG_CL;
    private int			init_flag	= 0;
    private int			hist_count	= 0;
    private DataGridView	dgv		= null;

    private class_hist		h_class		= new class_hist();

    private string[]		dt_list;
    /// <summary>
    /// Parsed tree for each entry: its reports, their variables and nested values, parallel to
    /// dt_list.
    /// </summary>
    private s6f11_info[]	ce_info;
    private int			max_height	= 0;
    private int			max_width	= 0;

    public  int show_s6f11_hist(
	Form			form,
	DataGridView		dgv,
	int			hx
    ) {
      f_caller    = form;
      hist_index  = hx;
      int	ret = 0;
      int	no_hist = 0;
      // This example traces the row count for one entry. Take one report with two plain variables:
      // setup_v_info adds one row for each, so count becomes 2. CEID and the report appear on row
      // 0, with the variables on rows 0 and 1.
      string	prev_id = "";

      this.dgv    = dgv;
      DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
      HBG_CL         = class_dgv.get_title_color(hx, 0);

      int  cur_count = 0;
      // count is the total number of grid rows the parsed entries need. The parse steps add 1 for
      // each leaf.
      int  count     = 0;

      hist_count     = h_class.get_hist_count(hist_index);

      if (hist_count > 0) {
        DshV		v = new DshV();
        string[]	param = new string [256];

        dt_list   = new string[hist_count];
	ce_info   = new s6f11_info[hist_count];

        int	n = 0;

        // All entries are read under the class_hist lock. The unlock follows the loop even when a
        // failed read breaks out.
        h_class.lock_hist("class_s6f11_show.get_hist_list");

        float	tm = 0;

        for (int k = 0; k < hist_count; k++) {
          // Timer 1 measures the parse time of each entry. The per-entry results add up into tm,
          // which is logged after the loop.
          DshLib.StartPerformanceTimer(1);

          int  x = 0;

          // param holds up to 256 fields. x advances as each field is consumed, so the field order
          // must match what was stored.
          ret = h_class.get_hist_data(hist_index, k, 256, param);
          if (ret < 0) {
            break;
          }


          if (ret >= 0)
          {
            ce_info[n]    = new s6f11_info();

            dt_list[n]        = param[x++];

            ce_info[n].ceid   = param[x++];
            ce_info[n].cename = param[x++];
            // Convert.ToInt32 throws FormatException on non-numeric text. A report count of 0
            // still takes one row, through count++ below.
            int		size  = Convert.ToInt32(param[x++]);
            ce_info[n].rp_count = size;

            if (size > 0) {
              ce_info[n].rp_list = new s6f11_rp_info[size];

              for (int i = 0; i < size; i++) {
                ce_info[n].rp_list[i] = new s6f11_rp_info();

                ce_info[n].rp_list[i].rpid   = param[x++];
                ce_info[n].rp_list[i].rpname = param[x++];
                int vsize = Convert.ToInt32(param[x++]);
                ce_info[n].rp_list[i].v_count = vsize;

                if (vsize > 0) {
                  ce_info[n].rp_list[i].v_list = new s6f11_v_info[vsize];

                  for (int js = 0; js < vsize; js++) {
                    ce_info[n].rp_list[i].v_list[js] = new s6f11_v_info();

                    setup_v_info(
                        ref ce_info[n].rp_list[i].v_list[js], param, ref x,
                        ref count );
                  }
                } else {
                  // A report with no variables still takes one grid row.
                  count++;
                }
              }
            } else {
              count++;
            }
            // n counts the parsed entries and becomes hist_count after the loop.
            n++;

            float	clk_total = DshLib.StopPerformanceTimer(1);

            tm = tm + clk_total;
          }

	  prev_id = param[1];

	}
	formMain.fm.OutLog(" ** total = " + tm.ToString("F"));

        h_class.unlock_hist("class_s6f11_show.get_hist_list");
        // hist_count now counts parsed entries, which the display loop and the return value use.
        hist_count = n;
      }
      else {
        // No entries: a single placeholder row is counted and no_hist switches the display to
        // "---".
        no_hist  = count  = 1;
      }

      // A failed read returns -1 after the lock is released, and the grid is left untouched.
      if (ret < 0) {
	return(-1);
      }
      if (hist_count == 0) {
        count = 1;
      }

      // The column layout and initial height are set only on the first call for this instance.
      if (init_flag == 0) {
        class_dgv.setup_dgv_width(
	    dgv, N_CLM_S6F11, clm_size_S6F11, count, class_dgv.DEFAULT_ROWS);

	dgv.ColumnHeadersDefaultCellStyle.Alignment = 
	    DataGridViewContentAlignment.MiddleCenter;

        class_dgv.setup_datagridview(
            dgv,
            N_CLM_S6F11,
            class_dgv.DEFAULT_ROWS,
            8,
            class_dgv.ROW_HEIGHT,
            false,
            clm_size_S6F11,
            header_S6F11,
            alig_S6F11,
            HBG_CL,
            DBG_CL_DEFAULT
        );
        class_dgv.setup_dgv_height(
            dgv, count, 
            class_dgv.DEFAULT_ROWS,
            class_dgv.ROW_HEIGHT);

        init_flag = 1;
      }
      dgv.RowCount = count;

      // Cells are cleared before filling, because the fill writes only the cells each row needs
      // and old values would otherwise stay.
      class_dgv.clear_all_value(dgv);
      class_dgv.setup_dgv_align(dgv, count, alig_S6F11, N_CLM_S6F11);
      dgv.Top = 0;

      int	j = 0;

      if (no_hist != 0) {
	dgv.Rows[j].Height = class_dgv.ROW_HEIGHT;
        dgv[0, 0].Value = "---";
      }
      else {
        // j is the current grid row. It advances only at a leaf, that is at a report, variable or
        // nested value with no children, so the parent values share the first row of their
        // subtree.
        for (int i = 0; i < hist_count; i++) {
          dgv.Rows[j].Height = class_dgv.ROW_HEIGHT;
          dgv[0, j].Value = (i + 1).ToString();
	  // Ends as the first row of the last entry, which set_cur_postion uses along with the history
	  // direction.
	  cur_count = j;
          dgv[1, j].Value = dt_list[i];
          dgv[2, j].Value = ce_info[i].ceid;
          dgv[3, j].Value = ce_info[i].cename;

          int 	size = ce_info[i].rp_count;
          if (size > 0) {
            for (int x = 0; x < size; x++) {
              dgv.Rows[j].Height = class_dgv.ROW_HEIGHT;
              // The report position is 0-based, unlike the 1-based entry number in column 0.
              dgv[4, j].Value = x.ToString();
              dgv[5, j].Value = ce_info[i].rp_list[x].rpid;
              dgv[6, j].Value = ce_info[i].rp_list[x].rpname;

              int	vsize = ce_info[i].rp_list[x].v_count;
              if (vsize > 0) {
                for (int y = 0; y < vsize; y++) {
                  dgv.Rows[j].Height = class_dgv.ROW_HEIGHT;
                  dgv[7, j].Value = y.ToString();
                  dgv[8, j].Value = ce_info[i].rp_list[x].v_list[y].vname;
                  dgv[9, j].Value = ce_info[i].rp_list[x].v_list[y].vvalue;
		  class_dgv.set_ValueType(
		      dgv, 9, j,
		      ce_info[i].rp_list[x].v_list[y].format,
		      ce_info[i].rp_list[x].v_list[y].vvalue);

		  // A variable with nested values fills columns 10-12 and goes one level further into
		  // 13-15.
		  int	xvc = ce_info[i].rp_list[x].v_list[y].xvcount;
                  if (xvc > 0) {
		    for (int xi = 0; xi < xvc; xi++) {
                      dgv[10, j].Value = xi.ToString();
                      dgv[11, j].Value = 
                      ce_info[i].rp_list[x].v_list[y].xv_list[xi].vname;
                      dgv[12, j].Value = 
                      ce_info[i].rp_list[x].v_list[y].xv_list[xi].vvalue;
		      class_dgv.set_ValueType(
		          dgv, 9, j,
		          ce_info[i].rp_list[x].v_list[y].xv_list[xi].format,
		          ce_info[i].rp_list[x].v_list[y].xv_list[xi].vvalue);

		      int  xvc2 = ce_info[i].rp_list[x].v_list[y].xv_list[xi].xvcount;
                      if (xvc2 > 0) {
		        for (int xi2 = 0; xi2 < xvc2; xi2++) {
                          dgv[13, j].Value = xi2.ToString();
                          dgv[14, j].Value = 
                          ce_info[i].rp_list[x].v_list[y].xv_list[xi].xv_list[xi2].vname;
                          dgv[15, j].Value = 
                          ce_info[i].rp_list[x].v_list[y].xv_list[xi].xv_list[xi2].vvalue;
			  class_dgv.set_ValueType(
			      dgv, 9, j,
			      ce_info[i].rp_list[x].v_list[y].xv_list[xi].xv_list[xi2].format,
			      ce_info[i].rp_list[x].v_list[y].xv_list[xi].xv_list[xi2].vvalue);

			  j++;
			}
		      }
		      else {
		        j++;
		      }
                    }
		  }
		  else {
		    j++;
		  }
	        }
	      }
	      else {
		j++;
	      }
	    }
	  }
	  else {
	    j++;
	  }
	}
      }

      // Places the current row from the history direction and cur_count, then resizes the form
      // around the grid.
      class_dgv.set_cur_postion(dgv, h_class.get_direction(), cur_count);

      class_dgv.adjust_form_size_by_dgv(
	form,
	ref max_width,
        ref max_height,
	dgv,
	class_dgv.DEFAULT_ROWS,
	class_control_constant.FORM_H_MENU_OFFSET
      );
      // Returns the number of parsed entries, which is 0 or less for an empty slot.
      return(hist_count);
    }
    /// <summary>
    /// Reads one variable from para starting at x and leaves x just past everything it consumed.
    /// The fields come in order: id, name and value. If the next field equals MULTI_VAL, a child
    /// count follows, and each child is read by recursion. row_count gains 1 for every leaf,
    /// meaning a plain variable or a list with zero children. For example, [id, name, value,
    /// MULTI_VAL, "2", child1, child2] gives xvcount 2 and adds the rows of both children.
    /// </summary>
    public void setup_v_info(ref s6f11_v_info info, string[] para, ref int x, ref int row_count)
    {
      info.vid    = para[x++];
      // Convert.ToUInt32 throws on a non-numeric or negative id. The id selects the DshV whose
      // format is stored for display.
      uint	vid     = Convert.ToUInt32(info.vid);
      DshV	v_class = new DshV(vid);
      info.format = v_class.format;
      info.vname  = para[x++];
      info.vvalue = para[x++];
      if (para[x] == class_control_constant.MULTI_VAL) {
	x++;
	string	sz = para[x];
        int	size    = Convert.ToInt32(para[x++]);
	info.xvcount = size;
	if (size > 0) {
	  info.xv_list = new s6f11_v_info[size];

          for (int i = 0; i < size; i++) {
	    info.xv_list[i] = new s6f11_v_info();

	    setup_v_info(ref info.xv_list[i], para, ref x, ref row_count);
	  }
	}
	else {
	  row_count++;
	}
      }
      else {
	row_count++;
      }
    }

  } // class class_s6f11_show
}// namespace PrinoRix

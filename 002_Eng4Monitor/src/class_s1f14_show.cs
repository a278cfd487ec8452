/*
 * Shows the history entries of one slot in a five-column grid: a sequence number, the date-time
 * field, the ACK field and, when the entry reports a positive count, the MDLN and SOFTREV fields.
 * show_s1f14_hist does the whole job in one pass. It reads every entry under the class_hist lock
 * into four parallel arrays, then builds the grid's columns, but only on the first call as tracked
 * by init_flag. After that it fills one row per entry and resizes the calling form to fit. An
 * empty slot becomes a single "---" row and returns 1. A failed read returns -1 before the grid is
 * changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalvaLin;
namespace PrinoRix {

  class class_s1f14_show {

    private const int	N_CLM	= 5;

    private Color		DBG_CL_DEFAULT;
    private Color		HBG_CL;

    private int		init_flag	= 0;
    private int		hist_count	= 0;

    private class_hist	h_class	= new class_hist();

    private string[]	header	= new string [5] {
      "番号", "日付時刻", "ACK", "MDLN", "SOFTREV"
    };

    private DataGridViewContentAlignment[]	alig	= 
    new DataGridViewContentAlignment [5] {
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleCenter
    };

    private int[]	clm_size	= new int [5] {
      5, 18, 6, 8, 8
    };

    private string[]	dt_list;
    private string[]	ack_list;
    private string[]	mdln_list;
    private string[]	soft_list;

    private int		max_height	= 0;
    private int		max_width	= 0;

    public  int show_s1f14_hist(Form form, DataGridView dgv, int hx) {

      int	no_hist = 0;

      DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
      HBG_CL         = class_dgv.get_title_color(hx, 0);

      int  cur_count = 0;

      hist_count = h_class.get_hist_count(hx);
      // No entries: one placeholder row is counted, and no_hist skips both the reading and the row
      // filling.
      if (hist_count <= 0) {
	cur_count = hist_count = 1;
        no_hist = 1;
      }

      int	ret = 0;

      if (no_hist == 0) {
        // Parallel arrays with one slot per entry, all indexed by the same entry number.
        dt_list = new string [hist_count];
        ack_list = new string [hist_count];

        mdln_list = new string [hist_count];
        soft_list = new string [hist_count];

	string[]  param = new string [8];

        h_class.lock_hist("class_s1f14_show.show_s1f14_hist");

        for (int i = 0; i < hist_count; i++) {
          // Up to 8 fields are fetched per entry. [0] is the date-time, [1] is ACK, [2] is a
          // count, and [3] and [4] fill MDLN and SOFTREV.
          ret = h_class.get_hist_data(hx, i, 8, param);
          if (ret < 0) {
            break;
          }
          dt_list[i]   = param[0];
          ack_list[i]  = param[1];

	  // Both default to empty strings, so an entry with a missing or non-positive count shows
	  // blank MDLN and SOFTREV cells.
	  mdln_list[i] = soft_list[i] = "";
	  if (param[2] != null) {
	    // Convert.ToInt32 throws FormatException on non-numeric text. For example, "1" copies
	    // param[3] and param[4], while "0" keeps the blanks.
	    int c        = Convert.ToInt32(param[2]);

	    if (c > 0) {
              mdln_list[i] = param[3];
              soft_list[i] = param[4];
	    }
	  }
          cur_count++;
        }
        h_class.unlock_hist("class_s1f14_show.show_s1f14_hist");
      }
      // ret holds the last get_hist_data result. It is negative only after a failed read and stays
      // 0 when the slot was empty.
      if (ret < 0) {
	return(-1);
      }

      // Column widths, header alignment and styling are applied only on the first call for this
      // instance.
      if (init_flag == 0) {
        class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, cur_count,
				  class_dgv.DEFAULT_ROWS);
        dgv.ColumnHeadersDefaultCellStyle.Alignment =
        DataGridViewContentAlignment.MiddleCenter;

        class_dgv.setup_datagridview(
            dgv,
            N_CLM,
            class_dgv.DEFAULT_ROWS,
            8,
            class_dgv.ROW_HEIGHT,
            false,
            clm_size,
            header,
            alig,
            HBG_CL,
            DBG_CL_DEFAULT
        );
        init_flag = 1;
      }
      // The height and row count follow cur_count on every call, so a shorter history shrinks the
      // grid.
      class_dgv.setup_dgv_height(dgv, cur_count, class_dgv.DEFAULT_ROWS,
				 class_dgv.ROW_HEIGHT);
      dgv.RowCount = cur_count;

      class_dgv.setup_dgv_align(dgv, cur_count, alig, N_CLM);
      dgv.Left = 0;

      if (no_hist == 0) {
        // j indexes entries and i indexes grid rows. Each entry takes exactly one row, so the two
        // advance together.
        for (int j = 0, i = 0; j < hist_count; j++) {
          dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
          dgv[0, i].Value = (j + 1).ToString();
          dgv[1, i].Value = dt_list[j];
          dgv[2, i].Value = ack_list[j];

	  if (mdln_list[j] != null) {
            dgv[3, i].Value = mdln_list[j];
            dgv[4, i].Value = soft_list[j];
	  }
          i++;
        }
      }
      else {
        dgv[0, 0].Value = "---";
      }

      class_dgv.adjust_form_size_by_dgv(
	form,
	ref max_width,
        ref max_height,
	dgv,
	class_dgv.DEFAULT_ROWS,
	class_control_constant.FORM_H_MENU_OFFSET
      );

      // Returns the entry count, or 1 when the slot was empty, because hist_count was forced to 1
      // above.
      return(hist_count);
    }
  } // class class_s1f14_show
}// namespace PrinoRix

/*
 * Shows one history slot in a three-column grid of sequence number, date-time and mode text.
 * show_s1f15_f17_hist stores the caller form, grid and slot index in fields. It calls
 * get_hist_list to load the date-time and mode arrays under the class_hist lock, then calls
 * show_s1f15_f17_dgv. That method builds the columns once per instance, tracked by init_flag, sets
 * the height from the row count, and fills the rows or a "---" placeholder. The caller form is
 * then resized around the grid. The method returns the entry count, or 1 for an empty slot, since
 * the display step rewrites hist_count.
 */
using System.Drawing;
using System.Windows.Forms;

using ZalvaLin;

namespace PrinoRix {
  class class_s1f15_f17_show {

    private const int	N_CLM	= 3;
    private const int	CLM_TIME	= 1;
    private const int	CLM_ID	= 2;

    public formMain	fm	= null;

    public Form		f_caller	= null;

    private int		hist_index	= 0;

    /// <summary>
    /// 0 until the columns and styles have been applied. Set to 1 so that repeat calls only refresh
    /// the rows.
    /// </summary>
    private int		init_flag	= 0;

    private int		hist_count	= 0;

    private DataGridView	dgv	= null;

    private class_hist	h_class	= new class_hist();

    protected string[]	header	= new string [3] {
      "番号", "日付時刻", "MODE"
    };

    /// <summary>
    /// The mode column is left-aligned, unlike the centered number and time columns.
    /// </summary>
    private DataGridViewContentAlignment[]	alig	= 
    new DataGridViewContentAlignment [3] {
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleCenter,
      DataGridViewContentAlignment.MiddleLeft
    };

    protected int[]	clm_size	= new int [3] {
      5, 18, 16
    };

    private int		row_count	= 0;

    private int		max_height	= 0;
    private int		max_width	= 0;

    public string[]	dt_list;
    public string[]	mode_list;

    private Color	HBG_CL;
    private Color	DBG_CL_DEFAULT;

    public int show_s1f15_f17_hist(
      Form		form,
      DataGridView	dgv,
      int		hx
    ) {
      f_caller   = form;
      hist_index = hx;

      this.dgv = dgv;
      DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
      HBG_CL         = class_dgv.get_title_color(hx, 0);

      hist_count = get_hist_list();

      show_s1f15_f17_dgv();

      // hist_count here is the value show_s1f15_f17_dgv left, which is 1 when the slot has no
      // entries.
      return(hist_count);
    }
    private int	get_hist_list()
    {
      int	ret	= 0;
      // Reset on every load, so the row count reflects only this read, not earlier ones.
      row_count = 0;
      int	j = 0;

      hist_count = h_class.get_hist_count(hist_index);

      // Returns 0 without touching dt_list or mode_list, so those arrays keep any earlier
      // contents.
      if (hist_count <= 0) {
	return(0);
      }

      dt_list   = new string [hist_count];
      mode_list   = new string [hist_count];

      h_class.lock_hist("class_s1f15_f17_show.get_hist_list");
      for (int i = 0; i < hist_count; i++) {
        // A new array for each entry keeps a short read from inheriting the previous entry's
        // fields.
        string[]  param = new string [3];

        j = 0;
        // Requests 3 fields. A negative return stops the loop, but the unlock after it still runs.
        ret = h_class.get_hist_data(hist_index, i, 3, param);
        if (ret < 0) {
          break;
        }
        // j walks the fields in order: [0] is the date-time and [1] is the mode.
        dt_list[i]   = param[j++];
        mode_list[i] = param[j++];
        row_count++;
      }
      h_class.unlock_hist("class_s1f15_f17_show.get_hist_list");

      return(hist_count);
    }
    private void set_color()
    {
      HBG_CL         = class_dgv.get_title_color(hist_index, 0);
      DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
    }
    private void show_s1f15_f17_dgv() {
      int	no_hist	= 0;

      dgv.Top = 0;

      get_hist_list();

      // An empty slot is shown as one row holding "---", so the grid and form still get a size.
      if (hist_count <= 0) {
        hist_count  = row_count = 1;
        no_hist = 1;
      }

      // The first call fixes the column widths, headers, alignment and colors, and later calls
      // reuse them.
      if (init_flag == 0) {
        class_dgv.setup_dgv_width(
	    dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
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
      class_dgv.setup_dgv_height(
            dgv, row_count, 
            class_dgv.DEFAULT_ROWS,
      class_dgv.ROW_HEIGHT);

      if (no_hist != 0)	dgv[0, 0].Value = "---";
      else		show_list(row_count);

      // Resizes the caller form to fit the grid. The max_width and max_height fields carry over
      // between calls by ref.
      class_dgv.adjust_form_size_by_dgv(
	f_caller,
	ref max_width,
        ref max_height,
	dgv,
	class_dgv.DEFAULT_ROWS,
	class_control_constant.FORM_H_MENU_OFFSET
      );
    }
    private void show_list(int row_count)
    {
      // The row count must be set before the loop writes into rows 0..row_count-1.
      dgv.RowCount = row_count;

      class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

      int	cur = 0;

      for (int i = 0; i < hist_count; i++) {
        dgv.Rows[cur].Height = class_dgv.ROW_HEIGHT;
        // The number shown is 1-based, so entry 0 appears as "1".
        dgv[0, cur].Value = (i + 1).ToString();
        dgv[0, cur].Selected = false;
        dgv[1, cur].Value = dt_list[i].ToString();
        dgv[2, cur].Value = mode_list[i];
        cur++;
      }
      // The loop clears selection on each first cell, leaving only the top row selected.
      dgv[0, 0].Selected = true;
    }

  }  // class class_s1f15_f17_show
}// namespace PrinoRix

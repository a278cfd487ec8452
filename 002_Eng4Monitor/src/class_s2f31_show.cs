/*
 * Shows the records of one history index in a three-column grid: a row number, a date-time and a
 * set time. show_s2f31_hist stores the form, grid and index, picks the colors, counts and loads
 * the records, then calls show_s2f31_dgv. That method loads the records again, builds the column
 * layout on its first use, sets the height, fills the rows or writes a "---" placeholder, and
 * resizes the form. The fields hist_count and row_count carry the load results from the loading
 * code to the display code.
 */
namespace PrinoRix
{
  class class_s2f31_show
  {
    private const int N_CLM = 3;

    private const int CLM_TIME = 1;
    private const int CLM_STIME = 2;

   //--------------------------------
    public int show_s2f31_hist(
      System.Windows.Forms.Form form,
      System.Windows.Forms.DataGridView dgv,
      int hx)
    {
      f_caller = form;

      hist_index = hx;
      this.dgv = dgv;

      this.DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);

      this.HBG_CL = class_dgv.get_title_color(hx, 0);

      // show_s2f31_dgv loads the list again, so the lists it fills are the ones from its own call.
      hist_count = get_hist_list();

      show_s2f31_dgv();

      // This is the hist_count field, which show_s2f31_dgv sets to 1 when there are no records.
      return (hist_count);
    }
    //----
    private int get_hist_list()
    {
      int rc = 0;
      this.row_count = 0;
      int j = 0;

      // The count goes straight into the field, so the no-data test in show_s2f31_dgv sees it even
      // when this method returns early.
      hist_count=h_class.get_hist_count(hist_index);

      // Returns before the arrays are allocated, leaving row_count at 0 for the caller to handle.
      if (hist_count <= 0) return (0);

      this.dt_list = new string[hist_count];
      this.time_list = new string[hist_count];

      // The lock covers the whole read loop; a read error breaks out of the loop, so the unlock
      // still runs.
      h_class.lock_hist("class_s2f31_show.get_hist_list");

      for (int i = 0; i < hist_count; i++)
      {
        string[] para = new string[3];
        j = 0;
        rc=h_class.get_hist_data(hist_index, 0, 3, para);
        if (rc < 0)
        {
          break;
        }

        // Field 0 is the date-time and field 1 is the set time; j restarts at 0 for each record.
        this.dt_list[i] = para[j++];
        this.time_list[i] = para[j++];
        this.row_count++;
      }

      h_class.unlock_hist("class_s2f31_show.get_hist_list");

      return (hist_count);
    }
    private void set_color()
    {
      this.HBG_CL = class_dgv.get_title_color(hist_index, 0);
      this.DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
    }
    //----
    private void show_s2f31_dgv()
    {
      int no_data = 0;

      // Keeps the grid at the top of the form before its height and the form size are recomputed.
      this.dgv.Top = 0;

      get_hist_list();

      if (hist_count <= 0)
      {
        // Forces one row, so the height setup and the "---" placeholder below have a row to use.
        this.row_count=this.hist_count=1;
        no_data = 1;
      }
      //*----
      if (this.init_flag == 0)
      {
        // The column layout is built once per instance; later calls only resize the grid and
        // refill it.
        class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);

        class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT,
        false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
        this.init_flag = 1;
      }
      class_dgv.setup_dgv_height(dgv, this.row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

      if (no_data != 0) this.dgv[0, 0].Value = "---"; else show_list(row_count);

      class_dgv.adjust_form_size_by_dgv(this.f_caller, ref this.max_width, ref this.max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

    }
    private void show_list(int row_count)
    {
      // RowCount is set before the cells are written so that every index up to row_count-1 exists;
      // alignment is then applied to those rows.
      this.dgv.RowCount = row_count;
      class_dgv.setup_dgv_align(this.dgv, row_count, alig, N_CLM);
      int j = 0;
      for (int i = 0; i < hist_count; i++)
      {
        this.dgv.Rows[j].Height = class_dgv.ROW_HEIGHT;

        // Row numbers are 1-based: record i is shown as i+1.
        this.dgv[0, j].Value = (i + 1).ToString();
        this.dgv[0, j].Selected = false;


        this.dgv[CLM_TIME, j].Value = dt_list[i].ToString();
        this.dgv[CLM_STIME, j].Value = time_list[i];
        j++;
      }
      // Puts the selection on the first row after the numbered cells were deselected in the loop.
      this.dgv[0, 0].Selected = true;
    }

    //*--------------------------------
    public formMain fm = null;
    public System.Windows.Forms.Form f_caller = null;

    private int hist_index = 0;
    /// <summary>
    /// 0 until show_s2f31_dgv has built the column layout, then 1.
    /// </summary>
    private int init_flag = 0;
    private int hist_count = 0;
    private System.Windows.Forms.DataGridView dgv = null;
    private int row_count = 0;
    private int max_height = 0;
    private int max_width = 0;

    class_hist h_class = new class_hist();

    public string[] dt_list;
    public string[] time_list;
    string[] header = { "番号", "日付時刻", "設定時刻" };
    System.Windows.Forms.DataGridViewContentAlignment[] alig = { System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
        System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter,
        System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft
    };
    int[] clm_size = { 5, 18, 20 };
    private System.Drawing.Color HBG_CL;
    private System.Drawing.Color DBG_CL_DEFAULT;
  }
}

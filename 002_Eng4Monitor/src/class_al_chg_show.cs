/*
 * Reads the alarm-change history records and shows them in a DataGridView. It can keep only the
 * records whose ID equals a given id, and it resizes the host form to fit the grid.
 * show_al_chg_hist is the only entry point and runs loading, coloring, grid setup and filling in
 * that order. The order matters because the loading step sets row_count, which the grid setup then
 * uses for the grid height. The column layout is built only on the first call; later calls reuse
 * the same grid and only change its height and cell values.
 */
using ZalvaLin;

using System.Windows.Forms;

namespace PrinoRix
{
  class class_al_chg_show
  {
    private const int N_CLM = 5;

    /// <summary>
    /// Column 0 holds the 1-based row number; these indexes place the remaining four fields,
    /// matching the order of header, alig and clm_size.
    /// </summary>
    private const int CLM_DT_CHG = 1;
    private const int CLM_ALED_CHG = 2;
    private const int CLM_NAME_CHG = 3;
    private const int CLM_ID_CHG = 4;

    //--------------------------------
    public int show_al_chg_hist(
      Form form,
      DataGridView dgv,
      int hx,
      string id)
    {
      //==========
      f_caller = form;

      hist_index = hx;
      this.dgv = dgv;
      specified_id = id;

      // Must run before setup_dgv, which sizes the grid from the row_count computed here.
      get_chg_hist_list(specified_id);

      set_color();

      setup_dgv();

      show_list();

      // max_width and max_height are passed by ref so the helper can update them across calls.
      class_dgv.adjust_form_size_by_dgv(this.f_caller, ref this.max_width, ref this.max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

      // Number of matching records; 0 when none, even though the grid still shows one placeholder
      // row.
      return (this.chg_count);
    }
    private void set_color()
    {
      // setup_dgv uses this color for the header on the first call only; the header color picked
      // in show_list is applied after setup.
      this.HBG_CL = class_dgv.get_title_color(hist_index, 0);
      this.DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
    }
    private void setup_dgv()
    {
      // The widths, headers, alignment and colors are applied once per instance; a second call
      // with another id keeps this layout.
      if (this.init_flag == 0)
      {
        //----
        class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
        this.dgv.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT,
                                     false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);


        this.init_flag = 1;
      }

      // Runs on every call so the visible height follows the current number of matching rows.
      class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
    }

    //----
    private int get_chg_hist_list(string id)
    {
      row_count = 0;

      this.chg_count=0;

      int hist_count=0;
      //---------
      hist_count=h_class.get_hist_count(class_hist.alarm_chg_mess);
      // With no history the grid still needs one row for the "---" placeholder, so row_count is 1
      // rather than 0.
      if (hist_count <= 0)
      {
        this.row_count = 1;
        this.chg_count = 0;
        return (0);
      }
      // The arrays are sized to the total record count, which is an upper bound on how many
      // records can match the filter.
      this.chg_dt_list = new string[hist_count];
      this.chg_aled_list = new string[hist_count];
      this.chg_name_list = new string[hist_count];
      this.chg_id_list = new string[hist_count];

      // The lock spans the whole read loop; a read error only breaks out of the loop, so the
      // unlock below still runs.
      h_class.lock_hist("class_al_chg_show.get_chg_hist_list");

      string[] para = new string[8];
      int j = 0;
      for (int i = 0; i < hist_count; i++)
      {
        // The fields are used by position: 0 date-time, 1 name, 2 ID, 3 ALED, as stored into the
        // lists below.
        int rc=h_class.get_hist_data(class_hist.alarm_chg_mess, 0, 4, para);
        if (rc < 0)
        {
          break;
        }

        // An empty id keeps every record. Otherwise only exact matches on field 2 are kept: with
        // id "1001", records whose ID is "1001" fill slots 0, 1, … and j counts them.
        if (id == "" || para[2] == id)
        {
          chg_dt_list[j] = para[0];
          chg_name_list[j] = para[1];
          chg_id_list[j] = para[2];
          chg_aled_list[j++] = para[3];
          row_count++;
        }
      }

      h_class.unlock_hist("class_al_chg_show.get_chg_hist_list");

      this.chg_count = j;
      // No record matched the filter, so one row is kept for the placeholder, as in the
      // empty-history case.
      if (j == 0) row_count = 1;

      return (this.chg_count);
    }

    private void show_list()
    {
      // The header color variant is 0 for the unfiltered list and 1 for a list filtered by ID,
      // both taken from the alarm-change history colors.
      if (specified_id == "")
      {
        HBG_CL=class_dgv.get_title_color(class_hist.alarm_chg_mess, 0);
      }
      else
      {
        HBG_CL = class_dgv.get_title_color(class_hist.alarm_chg_mess, 1);
      }

      HBG_CL = class_dgv.get_title_color(class_hist.alarm_chg_mess, (specified_id == "" ? 0 : 1));

      if (this.chg_count == 0)
      {
        // The placeholder row: "---" in the number column and blank cells in the other columns.
        dgv[0, 0].Value = "---";
        for (int i = 1; i < N_CLM; i++)
        {
          dgv[i, 0].Value = "";
        }
      }
      else
      {
        for (int i = 0; i < this.chg_count; i++)
        {
          // Row numbers are 1-based, so record i appears as i+1.
          dgv[0, i].Value = (i+1).ToString();
          dgv[0, i].Selected = false;

          dgv[CLM_DT_CHG, i].Value = this.chg_dt_list[i];
          dgv[CLM_ALED_CHG, i].Value = this.chg_aled_list[i];
          dgv[CLM_NAME_CHG, i].Value = this.chg_name_list[i];
          dgv[CLM_ID_CHG, i].Value = this.chg_id_list[i];
        }
      }
      // Row 0 exists in both branches, so selecting cell [0,0] always succeeds and puts the
      // selection at the top.
      dgv[0, 0].Selected = true;
    }
    //*--------------------------------
    Form f_caller = null;

    /// <summary>
    /// 0 until setup_dgv has built the column layout, then 1.
    /// </summary>
    private int init_flag = 0;
    private int hist_index = 0;
    private DataGridView dgv = null;
    class_hist h_class = new class_hist();
    DshAlarm al_class = new DshAlarm();

    private string[] chg_dt_list;
    private string[] chg_aled_list;
    private string[] chg_name_list;
    private string[] chg_id_list;
    private int chg_count = 0;

    /// <summary>
    /// Number of grid rows to size for; after loading it is at least 1.
    /// </summary>
    private int row_count = 0;

    string[] header = { "番号", "日付時刻", "ALED", "NAME", "ID" };

    DataGridViewContentAlignment[] alig = { DataGridViewContentAlignment.MiddleCenter, 
        DataGridViewContentAlignment.MiddleCenter, 
        DataGridViewContentAlignment.MiddleCenter, 
        DataGridViewContentAlignment.MiddleLeft, 
        DataGridViewContentAlignment.MiddleRight 
    };

    int[] clm_size = { 5, 18, 5, 28, 8 };
    /// <summary>
    /// Filter ID for the list; set from the id argument of show_al_chg_hist, where "" means no
    /// filter.
    /// </summary>
    public string specified_id = "";
    private System.Drawing.Color HBG_CL;
    private System.Drawing.Color DBG_CL_DEFAULT;
    /// <summary>
    /// Largest form size seen so far, kept between calls and updated by
    /// class_dgv.adjust_form_size_by_dgv.
    /// </summary>
    private int max_height=0;
    private int max_width=0;
  }
}

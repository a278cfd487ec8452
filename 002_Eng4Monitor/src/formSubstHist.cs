/*
 * Displays the location history of one substrate in a grid and exports it. The caller sets fm,
 * substid, form_index and optionally f_caller before showing the form. Load registers the form
 * with fm, fetches the history through a ZalvaLin.DshSubst keyed by substid, and setup_dgv fills
 * one row per entry. Closing unregisters the form and clears the caller's link to it.
 */
using System;
using System.Windows.Forms;

namespace PrinoRix
  {
  #region 基板ロケーション履歴情報終
  //------------------------------------------------------
  public partial class formSubstHist : Form
    {
    public formSubstHist()
      {
      InitializeComponent();
      }

      //--------------------------------------------------------
    private void formSubstHist_Load(object sender, EventArgs e)
        {
        formMain.set_icon(this);
        this.Text = "基板ID = " + substid +  " ﾛｹｰｼｮﾝ履歴情報";
        set_color();
        fm.add_form_list(this);
        subst_class = new ZalvaLin.DshSubst();
        subst_class.id=substid;
        // get() must run before setup_dgv, which sizes the grid from hist_count and copies
        // hist_list.
        subst_class.get();
        setup_dgv();
        }
      //-------------------------------------------------------
    private void formSubstHist_FormClosing(object sender, FormClosingEventArgs e)
        {
        fm.del_form_list(form_index, this);
        //----  呼出し元フォームとの関連づけをクリア

        if (f_caller != null)
          {
          // Clearing f_loc_hist stops the caller from holding a reference to this closed form.
          f_caller.f_loc_hist = null;
          }
        }
      //----------------------------------------
    private void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
      {
      Close();
      }
    //-----------------------------------------

    private void menuHtml_Click(object sender, EventArgs e)
        {
       
        // With substid W01 the file is named W01-LocationHistory.html.
        string file_name = substid + "-LocationHistory.html";
        string html_title = substid + " - 基板ﾛｹｰｼｮﾝ履歴一覧表";

        class_dgv_file.make_html_file(dgv, file_name, html_title );
        }
    //------------------------------------------------------
    private void menuFileOutCsv_Click(object sender, EventArgs e)
        {
        string[] date = new string[dgv.RowCount];
        string[] time = new string[dgv.RowCount];

        //---- TIME_IN,TIME_OUTの項目にセルタグを付ける処理

        for (int r = 0; r < dgv.RowCount; r++)
            {
            date[r] = dgv[CLM_TIME_IN, r].Value.ToString();
            // The apostrophe is written into the grid cells themselves, so the original text is
            // saved first and put back after the file is written.
            dgv[CLM_TIME_IN, r].Value = "'" + date[r];
            time[r] = dgv[CLM_TIME_OUT, r].Value.ToString();
            dgv[CLM_TIME_OUT, r].Value = "'" + time[r];
            }

        string fn = substid + "-LocationHistory.csv";

        class_dgv_file.save_dgv_file(dgv, fn, class_control_constant.HISTORY_LIST);

        //----- 戻す ------
        for (int r = 0; r < dgv.RowCount; r++)
            {
            // If save_dgv_file throws, this loop is skipped and the cells keep the leading
            // apostrophe.
            dgv[CLM_TIME_IN, r].Value = date[r];
            dgv[CLM_TIME_OUT, r].Value = time[r];
            }

        }
    //------------------------------------------------------------

    }
  //--------------------------------------
  #endregion
  }

using System.Drawing;
using System.Windows.Forms;

namespace PrinoRix
  {
  public partial class formSubstHist
    {
    //---------------------------------------------
    const int N_CLM = 4;        // コラムカウント数
    const int CLM_LOCATION = 1;
    const int CLM_TIME_IN = 2;
    const int CLM_TIME_OUT = 3;


    //--- for SECS i/f ----
    public formMain fm;
    public int hist_index = 0;
    public int form_index = 0;
    public formCommon f_caller = null;

    string[] header = new string[] {"番号",
                                    "LOCATION" ,
                                    "TIME_IN",
                                    "TIME_OUT",
                                      };

    DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[] 
                                   {
                                    DataGridViewContentAlignment.MiddleCenter,
                                    DataGridViewContentAlignment.MiddleLeft,
                                    DataGridViewContentAlignment.MiddleCenter,
                                    DataGridViewContentAlignment.MiddleCenter,
                                    DataGridViewContentAlignment.MiddleCenter,
                                   };

    int[] clm_size = new int[]{5,10,15,15};

    //---------------------------------------------
    public string substid;         //受取り用
    public int clm;                //受取り用

    int v_count;                    // 実際の表示件数

    //-----------------------
    // 背景色

    Color HBG_CL ;
    Color DBG_CL ;
    Color DBG_CL_DEFAULT;

    ZalvaLin.DshSubst subst_class;
    //---------------------------------------------
   

    //---------------------------------------------
    private void set_color()
        {
            HBG_CL = Color.FromArgb(255,209,164 );
            DBG_CL = Color.FromArgb(252,252,0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }
    //---------------------------------------------
    private void setup_dgv()
        {
        dgv.Top = 0;

        v_count = subst_class.hist_count;

        if (v_count > 0)
          {
          class_dgv.setup_dgv_width(dgv, N_CLM,clm_size,v_count,class_dgv.DEFAULT_ROWS);

          //ｸﾞﾘｯﾄﾞの設定をして表示
          setup_grid(N_CLM, class_dgv.DEFAULT_ROWS, header);

          this.Width = dgv.Left + dgv.Width + class_control_constant.DGV_FORM_OFFSET;
          this.Height = dgv.Top + dgv.Height + class_control_constant.FORM_H_MENU_OFFSET; 

          show_list();
          dgv[0, 0].Selected = true;
          }

        int w=0;
        int h=0;
        class_dgv.adjust_form_size_by_dgv(this, ref w, ref h, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
        }

    //---------------------------------------------
    private void setup_grid(int c_count, int r_count, string[] header)
        {

        dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

        class_dgv.setup_datagridview(dgv, c_count, r_count, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
        class_dgv.setup_dgv_height(dgv, v_count, r_count, class_dgv.ROW_HEIGHT);
        }

    //-----------------------------------------------------------------------
    private void show_list()
        {
        dgv.RowCount = v_count;
        class_dgv.setup_dgv_align(dgv, v_count, alig, 4);
      
        for (int i = 0; i < v_count; i++)
            {
            dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
            dgv[0, i].Value = (i+1).ToString();
            dgv[0, i].Selected = false;
            dgv[CLM_LOCATION, i].Value  = subst_class.hist_list[i].location;
            dgv[CLM_TIME_IN,i].Value = subst_class.hist_list[i].time_in;
            dgv[CLM_TIME_OUT, i].Value = subst_class.hist_list[i].time_out;
            }

            dgv[0, 0].Selected = true;
        }
    #region Windows Form Designer generated code

    /// <summary>
    /// 必要なデザイナ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    #region Windows フォーム デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
      {
      this.menuMain = new System.Windows.Forms.MenuStrip();
      this.pnlMain = new System.Windows.Forms.Panel();
      this.dgv = new System.Windows.Forms.DataGridView();
      this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHtml = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileOutCsv = new System.Windows.Forms.ToolStripMenuItem();
      this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menuMain.SuspendLayout();
      this.pnlMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
      this.SuspendLayout();
      // 
      // menuMain
      // 
      this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile});
      this.menuMain.Location = new System.Drawing.Point(0, 0);
      this.menuMain.Name = "menuMain";
      this.menuMain.Size = new System.Drawing.Size(292, 24);
      this.menuMain.TabIndex = 13;
      this.menuMain.Text = "&f ﾌｧｲﾙ";
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.dgv);
      this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlMain.Location = new System.Drawing.Point(0, 24);
      this.pnlMain.Name = "pnlMain";
      this.pnlMain.Size = new System.Drawing.Size(292, 249);
      this.pnlMain.TabIndex = 16;
      // 
      // dgv
      // 
      this.dgv.BackgroundColor = System.Drawing.SystemColors.Control;
      this.dgv.ColumnHeadersHeight = 18;
      this.dgv.Location = new System.Drawing.Point(21, 3);
      this.dgv.Name = "dgv";
      this.dgv.RowHeadersVisible = false;
      this.dgv.RowTemplate.Height = 21;
      this.dgv.Size = new System.Drawing.Size(57, 116);
      this.dgv.TabIndex = 7;
      // 
      // menuItemFile
      // 
      this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHtml,
            this.menuFileOutCsv,
            this.終了XToolStripMenuItem});
      this.menuItemFile.Name = "menuItemFile";
      this.menuItemFile.Size = new System.Drawing.Size(60, 20);
      this.menuItemFile.Text = "ﾌｧｲﾙ(&F)";
      // 
      // menuHtml
      // 
      this.menuHtml.Name = "menuHtml";
      this.menuHtml.Size = new System.Drawing.Size(168, 22);
      this.menuHtml.Text = "HTMLﾌｧｲﾙ出力(&H)";
      this.menuHtml.Click += new System.EventHandler(this.menuHtml_Click);
      // 
      // menuFileOutCsv
      // 
      this.menuFileOutCsv.Name = "menuFileOutCsv";
      this.menuFileOutCsv.Size = new System.Drawing.Size(168, 22);
      this.menuFileOutCsv.Text = "CSVﾌｧｲﾙ出力(&C)";
      this.menuFileOutCsv.Click += new System.EventHandler(this.menuFileOutCsv_Click);
      // 
      // 終了XToolStripMenuItem
      // 
      this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
      this.終了XToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
      this.終了XToolStripMenuItem.Text = "終了(&X)";
      this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
      // 
      // formSubstHist
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(292, 273);
      this.Controls.Add(this.pnlMain);
      this.Controls.Add(this.menuMain);
      this.Name = "formSubstHist";
      this.Text = "Substrate 基板位置履歴情報";
      this.Load += new System.EventHandler(this.formSubstHist_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formSubstHist_FormClosing);
      this.menuMain.ResumeLayout(false);
      this.menuMain.PerformLayout();
      this.pnlMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

      }

    #endregion

    private System.Windows.Forms.MenuStrip menuMain;
    private System.Windows.Forms.Panel pnlMain;
    private System.Windows.Forms.DataGridView dgv;
    private System.Windows.Forms.ToolStripMenuItem menuItemFile;
    private System.Windows.Forms.ToolStripMenuItem menuHtml;
    private System.Windows.Forms.ToolStripMenuItem menuFileOutCsv;
    private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
    #endregion
    }
  }

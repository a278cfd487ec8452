namespace PrinoRix
{
    partial class formCommon
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHtml = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileOutCsv = new System.Windows.Forms.ToolStripMenuItem();
            this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStartRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuChgAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuChgInd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLink = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLocHist = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAttrList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.timer_A = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.dgv);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 24);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(683, 132);
            this.pnlMain.TabIndex = 15;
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
            this.dgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellClick);
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuView,
            this.menuChgAll,
            this.menuChgInd,
            this.menuLink,
            this.menuLocHist,
            this.menuAttrList,
            this.menuSearch});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(683, 24);
            this.menuMain.TabIndex = 14;
            this.menuMain.Text = "&f ﾌｧｲﾙ";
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
            this.menuFileOutCsv.Click += new System.EventHandler(this.menuCsv_Click);
            // 
            // 終了XToolStripMenuItem
            // 
            this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
            this.終了XToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.終了XToolStripMenuItem.Text = "終了(&X)";
            this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuRefresh,
            this.menuStartRefresh});
            this.menuView.Name = "menuView";
            this.menuView.Size = new System.Drawing.Size(57, 20);
            this.menuView.Text = "表示(&V)";
            // 
            // menuRefresh
            // 
            this.menuRefresh.Name = "menuRefresh";
            this.menuRefresh.Size = new System.Drawing.Size(181, 22);
            this.menuRefresh.Text = "表示ﾘﾌﾚｯｼｭ(&R)";
            this.menuRefresh.Click += new System.EventHandler(this.menuRefresh_Click);
            // 
            // menuStartRefresh
            // 
            this.menuStartRefresh.Name = "menuStartRefresh";
            this.menuStartRefresh.Size = new System.Drawing.Size(181, 22);
            this.menuStartRefresh.Text = "表示自動更新禁止(&E)";
            this.menuStartRefresh.Click += new System.EventHandler(this.menuStartRefresh_Click);
            // 
            // menuChgAll
            // 
            this.menuChgAll.Name = "menuChgAll";
            this.menuChgAll.Size = new System.Drawing.Size(93, 20);
            this.menuChgAll.Text = "全更新履歴(&A)";
            this.menuChgAll.Click += new System.EventHandler(this.menuChgAll_Click);
            // 
            // menuChgInd
            // 
            this.menuChgInd.Name = "menuChgInd";
            this.menuChgInd.Size = new System.Drawing.Size(100, 20);
            this.menuChgInd.Text = "個別更新履歴(&I)";
            this.menuChgInd.Click += new System.EventHandler(this.menuChgInd_Click);
            // 
            // menuLink
            // 
            this.menuLink.Name = "menuLink";
            this.menuLink.Size = new System.Drawing.Size(98, 20);
            this.menuLink.Text = "ﾘﾝｸ変数表示(&L)";
            this.menuLink.Click += new System.EventHandler(this.menuLink_Click);
            // 
            // menuLocHist
            // 
            this.menuLocHist.Name = "menuLocHist";
            this.menuLocHist.Size = new System.Drawing.Size(120, 20);
            this.menuLocHist.Text = "ﾛｹｰｼｮﾝ履歴表示(&L)";
            this.menuLocHist.Click += new System.EventHandler(this.menuLocHist_Click);
            // 
            // menuAttrList
            // 
            this.menuAttrList.Name = "menuAttrList";
            this.menuAttrList.Size = new System.Drawing.Size(93, 20);
            this.menuAttrList.Text = "属性一覧表(&A)";
            this.menuAttrList.Click += new System.EventHandler(this.menuAttrList_Click_1);
            // 
            // menuSearch
            // 
            this.menuSearch.Name = "menuSearch";
            this.menuSearch.Size = new System.Drawing.Size(55, 20);
            this.menuSearch.Text = "検索(&L)";
            this.menuSearch.Click += new System.EventHandler(this.menuSearch_Click);
            // 
            // timer_A
            // 
            this.timer_A.Tick += new System.EventHandler(this.timer_A_Tick);
            // 
            // formCommon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 156);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.menuMain);
            this.Name = "formCommon";
            this.Text = "formCommon";
            this.Load += new System.EventHandler(this.formCommon_Load_1);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formCommon_FormClosing);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem menuHtml;
        private System.Windows.Forms.ToolStripMenuItem menuFileOutCsv;
        private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuRefresh;
        private System.Windows.Forms.ToolStripMenuItem menuStartRefresh;
        private System.Windows.Forms.ToolStripMenuItem menuLink;
        private System.Windows.Forms.ToolStripMenuItem menuSearch;
        private System.Windows.Forms.Timer timer_A;
        private System.Windows.Forms.ToolStripMenuItem menuAttrList;
        private System.Windows.Forms.ToolStripMenuItem menuLocHist;
        private System.Windows.Forms.ToolStripMenuItem menuChgAll;
        private System.Windows.Forms.ToolStripMenuItem menuChgInd;
    }
}

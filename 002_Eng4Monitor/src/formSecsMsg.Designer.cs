namespace PrinoRix
{
    partial class formSecsMsg
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.components = new System.ComponentModel.Container();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHtml = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHtmlReq = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCsv = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrimary = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.menuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRsp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStartRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuAttrList = new System.Windows.Forms.ToolStripMenuItem();
            this.timer_A = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv.ColumnHeadersHeight = 18;
            this.dgv.Location = new System.Drawing.Point(12, 3);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 21;
            this.dgv.Size = new System.Drawing.Size(65, 29);
            this.dgv.TabIndex = 25;
            this.dgv.Visible = false;
            this.dgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellClick);
            this.dgv.SelectionChanged += new System.EventHandler(this.dgv_SelectionChanged);
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHtml,
            this.menuCsv,
            this.menuExit});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(60, 20);
            this.menuItemFile.Text = "ﾌｧｲﾙ(&F)";
            // 
            // menuHtml
            // 
            this.menuHtml.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHtmlReq});
            this.menuHtml.Name = "menuHtml";
            this.menuHtml.Size = new System.Drawing.Size(168, 22);
            this.menuHtml.Text = "HTMLﾌｧｲﾙ出力(&H)";
            this.menuHtml.Click += new System.EventHandler(this.menuHtml_Click);
            // 
            // menuHtmlReq
            // 
            this.menuHtmlReq.Name = "menuHtmlReq";
            this.menuHtmlReq.Size = new System.Drawing.Size(165, 22);
            this.menuHtmlReq.Text = "1次ﾒｯｾｰｼﾞ履歴(&P)";
            // 
            // menuCsv
            // 
            this.menuCsv.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPrimary});
            this.menuCsv.Name = "menuCsv";
            this.menuCsv.Size = new System.Drawing.Size(168, 22);
            this.menuCsv.Text = "CSVﾌｧｲﾙ出力(&C)";
            this.menuCsv.Click += new System.EventHandler(this.menuCsv_Click);
            // 
            // menuPrimary
            // 
            this.menuPrimary.Name = "menuPrimary";
            this.menuPrimary.Size = new System.Drawing.Size(165, 22);
            this.menuPrimary.Text = "1次ﾒｯｾｰｼﾞ履歴(&P)";
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(168, 22);
            this.menuExit.Text = "終了(&X)";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuSearch
            // 
            this.menuSearch.Name = "menuSearch";
            this.menuSearch.Size = new System.Drawing.Size(55, 20);
            this.menuSearch.Text = "検索(&L)";
            this.menuSearch.Click += new System.EventHandler(this.menuSearch_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.Controls.Add(this.dgv);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 24);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(453, 40);
            this.pnlMain.TabIndex = 32;
            // 
            // menuRefresh
            // 
            this.menuRefresh.Name = "menuRefresh";
            this.menuRefresh.Size = new System.Drawing.Size(158, 22);
            this.menuRefresh.Text = "表示ﾘﾌﾚｯｼｭ(&R)";
            this.menuRefresh.Click += new System.EventHandler(this.menuRefresh_Click);
            // 
            // menuRsp
            // 
            this.menuRsp.Name = "menuRsp";
            this.menuRsp.Size = new System.Drawing.Size(117, 20);
            this.menuRsp.Text = "応答履歴一覧表(&R)";
            this.menuRsp.Click += new System.EventHandler(this.menuRsp_Click);
            // 
            // menuStartRefresh
            // 
            this.menuStartRefresh.Name = "menuStartRefresh";
            this.menuStartRefresh.Size = new System.Drawing.Size(181, 22);
            this.menuStartRefresh.Text = "表示自動更新禁止(&E)";
            this.menuStartRefresh.Click += new System.EventHandler(this.menuStartRefresh_Click);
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
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuView,
            this.menuRsp,
            this.menuAttrList,
            this.menuSearch});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(453, 24);
            this.menuMain.TabIndex = 31;
            this.menuMain.Text = "&f ﾌｧｲﾙ";
            // 
            // menuAttrList
            // 
            this.menuAttrList.Name = "menuAttrList";
            this.menuAttrList.Size = new System.Drawing.Size(93, 20);
            this.menuAttrList.Text = "属性一覧表(&A)";
            this.menuAttrList.Click += new System.EventHandler(this.menuAttrList_Click);
            // 
            // timer_A
            // 
            this.timer_A.Tick += new System.EventHandler(this.timer_A_Tick);
            // 
            // formSecsMsg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(453, 64);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.menuMain);
            this.Name = "formSecsMsg";
            this.Text = "formSecsMsg";
            this.Load += new System.EventHandler(this.formSecsMsg_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formSecsMsg_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.ToolStripMenuItem menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem menuHtml;
        private System.Windows.Forms.ToolStripMenuItem menuHtmlReq;
        private System.Windows.Forms.ToolStripMenuItem menuCsv;
        private System.Windows.Forms.ToolStripMenuItem menuPrimary;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem menuSearch;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolStripMenuItem menuRefresh;
        private System.Windows.Forms.ToolStripMenuItem menuRsp;
        private System.Windows.Forms.ToolStripMenuItem menuStartRefresh;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.Timer timer_A;
        private System.Windows.Forms.ToolStripMenuItem menuAttrList;
    }
}

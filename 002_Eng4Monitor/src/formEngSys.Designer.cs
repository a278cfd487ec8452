namespace PrinoRix
{
    partial class formEngSys
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHtml = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHtmlCnf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHtmlUMsg = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCsv = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCsvCnf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCsvUMsg = new System.Windows.Forms.ToolStripMenuItem();
            this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.表示VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvCnf = new System.Windows.Forms.DataGridView();
            this.labCnf = new System.Windows.Forms.Label();
            this.dgvUMsg = new System.Windows.Forms.DataGridView();
            this.labUMsg = new System.Windows.Forms.Label();
            this.menuMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCnf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUMsg)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.表示VToolStripMenuItem});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(380, 24);
            this.menuMain.TabIndex = 12;
            this.menuMain.Text = "&f ﾌｧｲﾙ";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHtml,
            this.menuCsv,
            this.終了XToolStripMenuItem});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(60, 20);
            this.menuItemFile.Text = "ﾌｧｲﾙ(&F)";
            // 
            // menuHtml
            // 
            this.menuHtml.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHtmlCnf,
            this.menuHtmlUMsg});
            this.menuHtml.Name = "menuHtml";
            this.menuHtml.Size = new System.Drawing.Size(168, 22);
            this.menuHtml.Text = "HTMLﾌｧｲﾙ出力(&H)";
            // 
            // menuHtmlCnf
            // 
            this.menuHtmlCnf.Name = "menuHtmlCnf";
            this.menuHtmlCnf.Size = new System.Drawing.Size(252, 22);
            this.menuHtmlCnf.Text = "装置ｴﾝｼﾞﾝ起動情報(&E)";
            this.menuHtmlCnf.Click += new System.EventHandler(this.menuHtmlCnf_Click);
            // 
            // menuHtmlUMsg
            // 
            this.menuHtmlUMsg.Name = "menuHtmlUMsg";
            this.menuHtmlUMsg.Size = new System.Drawing.Size(252, 22);
            this.menuHtmlUMsg.Text = "ﾕｰｻﾞ処理SECS-IIﾒｯｾｰｼﾞ一覧表(&U)";
            this.menuHtmlUMsg.Click += new System.EventHandler(this.menuHtmlUMsg_Click);
            // 
            // menuCsv
            // 
            this.menuCsv.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCsvCnf,
            this.menuCsvUMsg});
            this.menuCsv.Name = "menuCsv";
            this.menuCsv.Size = new System.Drawing.Size(168, 22);
            this.menuCsv.Text = "CSV出力(&C)";
            // 
            // menuCsvCnf
            // 
            this.menuCsvCnf.Name = "menuCsvCnf";
            this.menuCsvCnf.Size = new System.Drawing.Size(252, 22);
            this.menuCsvCnf.Text = "装置ｴﾝｼﾞﾝ起動情報(&E)";
            this.menuCsvCnf.Click += new System.EventHandler(this.menuCsvCnf_Click);
            // 
            // menuCsvUMsg
            // 
            this.menuCsvUMsg.Name = "menuCsvUMsg";
            this.menuCsvUMsg.Size = new System.Drawing.Size(252, 22);
            this.menuCsvUMsg.Text = "ﾕｰｻﾞ処理SECS-IIﾒｯｾｰｼﾞ一覧表(&U)";
            this.menuCsvUMsg.Click += new System.EventHandler(this.menuCsvUMsg_Click);
            // 
            // 終了XToolStripMenuItem
            // 
            this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
            this.終了XToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.終了XToolStripMenuItem.Text = "終了(&X)";
            this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
            // 
            // 表示VToolStripMenuItem
            // 
            this.表示VToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuRefresh});
            this.表示VToolStripMenuItem.Name = "表示VToolStripMenuItem";
            this.表示VToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.表示VToolStripMenuItem.Text = "表示(&V)";
            // 
            // menuRefresh
            // 
            this.menuRefresh.Name = "menuRefresh";
            this.menuRefresh.Size = new System.Drawing.Size(149, 22);
            this.menuRefresh.Text = "表示ﾘﾌﾚｯｼｭ(&R)";
            this.menuRefresh.Click += new System.EventHandler(this.menuRefresh_Click);
            // 
            // dgvCnf
            // 
            this.dgvCnf.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvCnf.ColumnHeadersHeight = 18;
            this.dgvCnf.Location = new System.Drawing.Point(12, 54);
            this.dgvCnf.Name = "dgvCnf";
            this.dgvCnf.RowHeadersVisible = false;
            this.dgvCnf.RowTemplate.Height = 21;
            this.dgvCnf.Size = new System.Drawing.Size(124, 232);
            this.dgvCnf.TabIndex = 0;
            // 
            // labCnf
            // 
            this.labCnf.AutoSize = true;
            this.labCnf.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labCnf.Location = new System.Drawing.Point(12, 39);
            this.labCnf.Name = "labCnf";
            this.labCnf.Size = new System.Drawing.Size(158, 12);
            this.labCnf.TabIndex = 20;
            this.labCnf.Text = "DSHEng4 エンジン起動情報";
            // 
            // dgvUMsg
            // 
            this.dgvUMsg.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvUMsg.ColumnHeadersHeight = 18;
            this.dgvUMsg.Location = new System.Drawing.Point(227, 54);
            this.dgvUMsg.Name = "dgvUMsg";
            this.dgvUMsg.RowHeadersVisible = false;
            this.dgvUMsg.RowTemplate.Height = 21;
            this.dgvUMsg.Size = new System.Drawing.Size(124, 232);
            this.dgvUMsg.TabIndex = 21;
            // 
            // labUMsg
            // 
            this.labUMsg.AutoSize = true;
            this.labUMsg.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labUMsg.Location = new System.Drawing.Point(195, 39);
            this.labUMsg.Name = "labUMsg";
            this.labUMsg.Size = new System.Drawing.Size(162, 12);
            this.labUMsg.TabIndex = 22;
            this.labUMsg.Text = "ユーザ処理SECS-IIメッセージ";
            // 
            // formEngSys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 295);
            this.Controls.Add(this.labUMsg);
            this.Controls.Add(this.dgvUMsg);
            this.Controls.Add(this.labCnf);
            this.Controls.Add(this.dgvCnf);
            this.Controls.Add(this.menuMain);
            this.Name = "formEngSys";
            this.Text = "DSHEng4ｴﾝｼﾞﾝ環境･状態情報";
            this.Load += new System.EventHandler(this.formEngSys_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formEngSys_FormClosing);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCnf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUMsg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem menuHtml;
        private System.Windows.Forms.ToolStripMenuItem menuHtmlCnf;
        private System.Windows.Forms.ToolStripMenuItem menuHtmlUMsg;
        private System.Windows.Forms.ToolStripMenuItem menuCsv;
        private System.Windows.Forms.ToolStripMenuItem menuCsvCnf;
        private System.Windows.Forms.ToolStripMenuItem menuCsvUMsg;
        private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 表示VToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuRefresh;
        private System.Windows.Forms.DataGridView dgvCnf;
        private System.Windows.Forms.Label labCnf;
        private System.Windows.Forms.DataGridView dgvUMsg;
        private System.Windows.Forms.Label labUMsg;
    }
}

namespace PrinoRix
{
    partial class formDshDr2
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
            this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.表示VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvPort = new System.Windows.Forms.DataGridView();
            this.menuCsvPort = new System.Windows.Forms.ToolStripMenuItem();
            this.labDrv = new System.Windows.Forms.Label();
            this.dgvDrv = new System.Windows.Forms.DataGridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHtml = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHtmlDef = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHtmlPort = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHtmlDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCsv = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCsvDef = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCsvDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.labPort = new System.Windows.Forms.Label();
            this.dgvDv = new System.Windows.Forms.DataGridView();
            this.labDv = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDrv)).BeginInit();
            this.menuMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDv)).BeginInit();
            this.SuspendLayout();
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
            // dgvPort
            // 
            this.dgvPort.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvPort.ColumnHeadersHeight = 18;
            this.dgvPort.Location = new System.Drawing.Point(156, 42);
            this.dgvPort.Name = "dgvPort";
            this.dgvPort.RowHeadersVisible = false;
            this.dgvPort.RowTemplate.Height = 21;
            this.dgvPort.Size = new System.Drawing.Size(124, 232);
            this.dgvPort.TabIndex = 26;
            // 
            // menuCsvPort
            // 
            this.menuCsvPort.Name = "menuCsvPort";
            this.menuCsvPort.Size = new System.Drawing.Size(158, 22);
            this.menuCsvPort.Text = "ﾎﾟｰﾄ情報(&P)";
            this.menuCsvPort.Click += new System.EventHandler(this.menuCsvPort_Click);
            // 
            // labDrv
            // 
            this.labDrv.AutoSize = true;
            this.labDrv.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labDrv.Location = new System.Drawing.Point(7, 27);
            this.labDrv.Name = "labDrv";
            this.labDrv.Size = new System.Drawing.Size(129, 12);
            this.labDrv.TabIndex = 25;
            this.labDrv.Text = "DSHDR2ﾄﾞﾗｲﾊﾞ-情報";
            // 
            // dgvDrv
            // 
            this.dgvDrv.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDrv.ColumnHeadersHeight = 18;
            this.dgvDrv.Location = new System.Drawing.Point(7, 42);
            this.dgvDrv.Name = "dgvDrv";
            this.dgvDrv.RowHeadersVisible = false;
            this.dgvDrv.RowTemplate.Height = 21;
            this.dgvDrv.Size = new System.Drawing.Size(124, 232);
            this.dgvDrv.TabIndex = 23;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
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
            this.menuHtmlDef,
            this.menuHtmlPort,
            this.menuHtmlDevice});
            this.menuHtml.Name = "menuHtml";
            this.menuHtml.Size = new System.Drawing.Size(168, 22);
            this.menuHtml.Text = "HTMLﾌｧｲﾙ出力(&H)";
            // 
            // menuHtmlDef
            // 
            this.menuHtmlDef.Name = "menuHtmlDef";
            this.menuHtmlDef.Size = new System.Drawing.Size(152, 22);
            this.menuHtmlDef.Text = "ﾄﾞﾗｲﾊﾞ-情報(&D)";
            this.menuHtmlDef.Click += new System.EventHandler(this.menuHtmlDrv_Click);
            // 
            // menuHtmlPort
            // 
            this.menuHtmlPort.Name = "menuHtmlPort";
            this.menuHtmlPort.Size = new System.Drawing.Size(158, 22);
            this.menuHtmlPort.Text = "ﾎﾟｰﾄ情報(&P)";
            this.menuHtmlPort.Click += new System.EventHandler(this.menuHtmlPort_Click);
            // 
            // menuHtmlDevice
            // 
            this.menuHtmlDevice.Name = "menuHtmlDevice";
            this.menuHtmlDevice.Size = new System.Drawing.Size(158, 22);
            this.menuHtmlDevice.Text = "ﾃﾞﾊﾞｲｽ情報(&V)";
            this.menuHtmlDevice.Click += new System.EventHandler(this.menuHtmlDevice_Click);
            // 
            // menuCsv
            // 
            this.menuCsv.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCsvDef,
            this.menuCsvPort,
            this.menuCsvDevice});
            this.menuCsv.Name = "menuCsv";
            this.menuCsv.Size = new System.Drawing.Size(168, 22);
            this.menuCsv.Text = "CSV出力(&C)";
            // 
            // menuCsvDef
            // 
            this.menuCsvDef.Name = "menuCsvDef";
            this.menuCsvDef.Size = new System.Drawing.Size(152, 22);
            this.menuCsvDef.Text = "ﾄﾞﾗｲﾊﾞ-情報(&D)";
            this.menuCsvDef.Click += new System.EventHandler(this.menuCsvDrv_Click);
            // 
            // menuCsvDevice
            // 
            this.menuCsvDevice.Name = "menuCsvDevice";
            this.menuCsvDevice.Size = new System.Drawing.Size(158, 22);
            this.menuCsvDevice.Text = "ﾃﾞﾊﾞｲｽ情報(&V)";
            this.menuCsvDevice.Click += new System.EventHandler(this.menuSsvDevice_Click);
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.表示VToolStripMenuItem});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(575, 24);
            this.menuMain.TabIndex = 24;
            this.menuMain.Text = "&f ﾌｧｲﾙ";
            // 
            // labPort
            // 
            this.labPort.AutoSize = true;
            this.labPort.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labPort.Location = new System.Drawing.Point(156, 27);
            this.labPort.Name = "labPort";
            this.labPort.Size = new System.Drawing.Size(60, 12);
            this.labPort.TabIndex = 27;
            this.labPort.Text = "ﾎﾟｰﾄ情報";
            // 
            // dgvDv
            // 
            this.dgvDv.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDv.ColumnHeadersHeight = 18;
            this.dgvDv.Location = new System.Drawing.Point(305, 42);
            this.dgvDv.Name = "dgvDv";
            this.dgvDv.RowHeadersVisible = false;
            this.dgvDv.RowTemplate.Height = 21;
            this.dgvDv.Size = new System.Drawing.Size(124, 232);
            this.dgvDv.TabIndex = 28;
            // 
            // labDv
            // 
            this.labDv.AutoSize = true;
            this.labDv.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labDv.Location = new System.Drawing.Point(305, 27);
            this.labDv.Name = "labDv";
            this.labDv.Size = new System.Drawing.Size(73, 12);
            this.labDv.TabIndex = 29;
            this.labDv.Text = "ﾃﾞﾊﾞｲｽ情報";
            // 
            // formDshDr2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 286);
            this.Controls.Add(this.dgvDv);
            this.Controls.Add(this.labDv);
            this.Controls.Add(this.dgvPort);
            this.Controls.Add(this.labDrv);
            this.Controls.Add(this.dgvDrv);
            this.Controls.Add(this.menuMain);
            this.Controls.Add(this.labPort);
            this.Name = "formDshDr2";
            this.Text = "DSHDR2 HSMS通信ﾄﾞﾗｲﾊﾞｰ情報";
            this.Load += new System.EventHandler(this.formDshDr2_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formDshDr2_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDrv)).EndInit();
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 表示VToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuRefresh;
        private System.Windows.Forms.DataGridView dgvPort;
        private System.Windows.Forms.ToolStripMenuItem menuCsvPort;
        private System.Windows.Forms.Label labDrv;
        private System.Windows.Forms.DataGridView dgvDrv;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem menuHtml;
        private System.Windows.Forms.ToolStripMenuItem menuHtmlDef;
        private System.Windows.Forms.ToolStripMenuItem menuHtmlPort;
        private System.Windows.Forms.ToolStripMenuItem menuCsv;
        private System.Windows.Forms.ToolStripMenuItem menuCsvDef;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.Label labPort;
        private System.Windows.Forms.DataGridView dgvDv;
        private System.Windows.Forms.Label labDv;
        private System.Windows.Forms.ToolStripMenuItem menuHtmlDevice;
        private System.Windows.Forms.ToolStripMenuItem menuCsvDevice;
    }
}

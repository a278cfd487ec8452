namespace PrinoRix
{
    partial class formCjHistAttr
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
            this.dgv = new System.Windows.Forms.DataGridView();
            this.dgvCIS = new System.Windows.Forms.DataGridView();
            this.labCIS = new System.Windows.Forms.Label();
            this.dgvPRJ = new System.Windows.Forms.DataGridView();
            this.labPRJ = new System.Windows.Forms.Label();
            this.dgvMOBS = new System.Windows.Forms.DataGridView();
            this.labMOBS = new System.Windows.Forms.Label();
            this.labMOS = new System.Windows.Forms.Label();
            this.dgvMOS = new System.Windows.Forms.DataGridView();
            this.labPEV = new System.Windows.Forms.Label();
            this.dgvPEV = new System.Windows.Forms.DataGridView();
            this.labPCS = new System.Windows.Forms.Label();
            this.dgvPCS = new System.Windows.Forms.DataGridView();
            this.labPSL = new System.Windows.Forms.Label();
            this.dgvPSL = new System.Windows.Forms.DataGridView();
            this.timer_A = new System.Windows.Forms.Timer(this.components);
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHtml = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCsvFile = new System.Windows.Forms.ToolStripMenuItem();
            this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCIS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPRJ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMOBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPEV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPCS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPSL)).BeginInit();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeight = 18;
            this.dgv.Location = new System.Drawing.Point(5, 0);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 21;
            this.dgv.Size = new System.Drawing.Size(84, 111);
            this.dgv.TabIndex = 14;
            // 
            // dgvCIS
            // 
            this.dgvCIS.ColumnHeadersHeight = 18;
            this.dgvCIS.Location = new System.Drawing.Point(95, 0);
            this.dgvCIS.Name = "dgvCIS";
            this.dgvCIS.RowHeadersVisible = false;
            this.dgvCIS.RowTemplate.Height = 21;
            this.dgvCIS.Size = new System.Drawing.Size(84, 111);
            this.dgvCIS.TabIndex = 15;
            this.dgvCIS.Visible = false;
            // 
            // labCIS
            // 
            this.labCIS.AutoSize = true;
            this.labCIS.Location = new System.Drawing.Point(110, 135);
            this.labCIS.Name = "labCIS";
            this.labCIS.Size = new System.Drawing.Size(38, 12);
            this.labCIS.TabIndex = 16;
            this.labCIS.Text = "labCIS";
            this.labCIS.Visible = false;
            // 
            // dgvPRJ
            // 
            this.dgvPRJ.ColumnHeadersHeight = 18;
            this.dgvPRJ.Location = new System.Drawing.Point(185, 0);
            this.dgvPRJ.Name = "dgvPRJ";
            this.dgvPRJ.RowHeadersVisible = false;
            this.dgvPRJ.RowTemplate.Height = 21;
            this.dgvPRJ.Size = new System.Drawing.Size(84, 111);
            this.dgvPRJ.TabIndex = 17;
            this.dgvPRJ.Visible = false;
            // 
            // labPRJ
            // 
            this.labPRJ.AutoSize = true;
            this.labPRJ.Location = new System.Drawing.Point(215, 135);
            this.labPRJ.Name = "labPRJ";
            this.labPRJ.Size = new System.Drawing.Size(42, 12);
            this.labPRJ.TabIndex = 18;
            this.labPRJ.Text = "labPRJ";
            this.labPRJ.Visible = false;
            // 
            // dgvMOBS
            // 
            this.dgvMOBS.ColumnHeadersHeight = 18;
            this.dgvMOBS.Location = new System.Drawing.Point(275, 0);
            this.dgvMOBS.Name = "dgvMOBS";
            this.dgvMOBS.RowHeadersVisible = false;
            this.dgvMOBS.RowTemplate.Height = 21;
            this.dgvMOBS.Size = new System.Drawing.Size(84, 111);
            this.dgvMOBS.TabIndex = 19;
            this.dgvMOBS.Visible = false;
            // 
            // labMOBS
            // 
            this.labMOBS.AutoSize = true;
            this.labMOBS.Location = new System.Drawing.Point(303, 135);
            this.labMOBS.Name = "labMOBS";
            this.labMOBS.Size = new System.Drawing.Size(52, 12);
            this.labMOBS.TabIndex = 20;
            this.labMOBS.Text = "labMOBS";
            this.labMOBS.Visible = false;
            // 
            // labMOS
            // 
            this.labMOS.AutoSize = true;
            this.labMOS.Location = new System.Drawing.Point(393, 135);
            this.labMOS.Name = "labMOS";
            this.labMOS.Size = new System.Drawing.Size(44, 12);
            this.labMOS.TabIndex = 22;
            this.labMOS.Text = "labMOS";
            this.labMOS.Visible = false;
            // 
            // dgvMOS
            // 
            this.dgvMOS.ColumnHeadersHeight = 18;
            this.dgvMOS.Location = new System.Drawing.Point(365, 0);
            this.dgvMOS.Name = "dgvMOS";
            this.dgvMOS.RowHeadersVisible = false;
            this.dgvMOS.RowTemplate.Height = 21;
            this.dgvMOS.Size = new System.Drawing.Size(84, 111);
            this.dgvMOS.TabIndex = 21;
            this.dgvMOS.Visible = false;
            // 
            // labPEV
            // 
            this.labPEV.AutoSize = true;
            this.labPEV.Location = new System.Drawing.Point(483, 135);
            this.labPEV.Name = "labPEV";
            this.labPEV.Size = new System.Drawing.Size(42, 12);
            this.labPEV.TabIndex = 24;
            this.labPEV.Text = "labPEV";
            this.labPEV.Visible = false;
            // 
            // dgvPEV
            // 
            this.dgvPEV.ColumnHeadersHeight = 18;
            this.dgvPEV.Location = new System.Drawing.Point(455, 0);
            this.dgvPEV.Name = "dgvPEV";
            this.dgvPEV.RowHeadersVisible = false;
            this.dgvPEV.RowTemplate.Height = 21;
            this.dgvPEV.Size = new System.Drawing.Size(84, 111);
            this.dgvPEV.TabIndex = 23;
            this.dgvPEV.Visible = false;
            // 
            // labPCS
            // 
            this.labPCS.AutoSize = true;
            this.labPCS.Location = new System.Drawing.Point(573, 135);
            this.labPCS.Name = "labPCS";
            this.labPCS.Size = new System.Drawing.Size(42, 12);
            this.labPCS.TabIndex = 26;
            this.labPCS.Text = "labPCS";
            this.labPCS.Visible = false;
            // 
            // dgvPCS
            // 
            this.dgvPCS.ColumnHeadersHeight = 18;
            this.dgvPCS.Location = new System.Drawing.Point(545, 0);
            this.dgvPCS.Name = "dgvPCS";
            this.dgvPCS.RowHeadersVisible = false;
            this.dgvPCS.RowTemplate.Height = 21;
            this.dgvPCS.Size = new System.Drawing.Size(84, 111);
            this.dgvPCS.TabIndex = 25;
            this.dgvPCS.Visible = false;
            // 
            // labPSL
            // 
            this.labPSL.AutoSize = true;
            this.labPSL.Location = new System.Drawing.Point(663, 135);
            this.labPSL.Name = "labPSL";
            this.labPSL.Size = new System.Drawing.Size(40, 12);
            this.labPSL.TabIndex = 28;
            this.labPSL.Text = "labPSL";
            this.labPSL.Visible = false;
            // 
            // dgvPSL
            // 
            this.dgvPSL.ColumnHeadersHeight = 18;
            this.dgvPSL.Location = new System.Drawing.Point(635, 0);
            this.dgvPSL.Name = "dgvPSL";
            this.dgvPSL.RowHeadersVisible = false;
            this.dgvPSL.RowTemplate.Height = 21;
            this.dgvPSL.Size = new System.Drawing.Size(84, 111);
            this.dgvPSL.TabIndex = 27;
            this.dgvPSL.Visible = false;
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(762, 24);
            this.menuMain.TabIndex = 29;
            this.menuMain.Text = "&f ﾌｧｲﾙ";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHtml,
            this.menuCsvFile,
            this.終了XToolStripMenuItem});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(60, 20);
            this.menuItemFile.Text = "ﾌｧｲﾙ(&F)";
            // 
            // menuHtml
            // 
            this.menuHtml.Name = "menuHtml";
            this.menuHtml.Size = new System.Drawing.Size(193, 22);
            this.menuHtml.Text = "HTMLﾌｧｲﾙ出力(&H)";
            this.menuHtml.Click += new System.EventHandler(this.menuHtml_Click);
            // 
            // menuCsvFile
            // 
            this.menuCsvFile.Name = "menuCsvFile";
            this.menuCsvFile.Size = new System.Drawing.Size(193, 22);
            this.menuCsvFile.Text = "CSVﾌｧｲﾙ出力(&C)";
            this.menuCsvFile.Click += new System.EventHandler(this.menuCsvFile_Click);
            // 
            // 終了XToolStripMenuItem
            // 
            this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
            this.終了XToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.終了XToolStripMenuItem.Text = "終了(&X)";
            this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
            // 
            // formCjHistAttr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 273);
            this.Controls.Add(this.menuMain);
            this.Controls.Add(this.labPSL);
            this.Controls.Add(this.dgvPSL);
            this.Controls.Add(this.labPCS);
            this.Controls.Add(this.dgvPCS);
            this.Controls.Add(this.labPEV);
            this.Controls.Add(this.dgvPEV);
            this.Controls.Add(this.labMOS);
            this.Controls.Add(this.dgvMOS);
            this.Controls.Add(this.labMOBS);
            this.Controls.Add(this.dgvMOBS);
            this.Controls.Add(this.labPRJ);
            this.Controls.Add(this.dgvPRJ);
            this.Controls.Add(this.labCIS);
            this.Controls.Add(this.dgvCIS);
            this.Controls.Add(this.dgv);
            this.Name = "formCjHistAttr";
            this.Text = "formCjHistAttr";
            this.Load += new System.EventHandler(this.formCjHistAttr_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formCjHistAttr_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCIS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPRJ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMOBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPEV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPCS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPSL)).EndInit();
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.DataGridView dgvCIS;
        private System.Windows.Forms.Label labCIS;
        private System.Windows.Forms.DataGridView dgvPRJ;
        private System.Windows.Forms.Label labPRJ;
        private System.Windows.Forms.DataGridView dgvMOBS;
        private System.Windows.Forms.Label labMOBS;
        private System.Windows.Forms.Label labMOS;
        private System.Windows.Forms.DataGridView dgvMOS;
        private System.Windows.Forms.Label labPEV;
        private System.Windows.Forms.DataGridView dgvPEV;
        private System.Windows.Forms.Label labPCS;
        private System.Windows.Forms.DataGridView dgvPCS;
        private System.Windows.Forms.Label labPSL;
        private System.Windows.Forms.DataGridView dgvPSL;
        private System.Windows.Forms.Timer timer_A;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem menuHtml;
        private System.Windows.Forms.ToolStripMenuItem menuCsvFile;
        private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
    }
}

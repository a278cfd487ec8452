namespace PrinoRix
{
    partial class formRpLink
    {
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
            this.components = new System.ComponentModel.Container();
            this.conmenuMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.conmenu_detail = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.conmenuMain.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // conmenuMain
            // 
            this.conmenuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conmenu_detail});
            this.conmenuMain.Name = "conmenuMain";
            this.conmenuMain.Size = new System.Drawing.Size(218, 26);
            this.conmenuMain.Text = "ﾘﾝｸ変数ﾘｽﾄ表示(&D)";
            // 
            // conmenu_detail
            // 
            this.conmenu_detail.Name = "conmenu_detail";
            this.conmenu_detail.Size = new System.Drawing.Size(217, 22);
            this.conmenu_detail.Text = "LISTﾌｫｰﾏｯﾄ変数ﾘｽﾄ表示(&D)";
            this.conmenu_detail.Click += new System.EventHandler(this.menuDetail_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.dgv);
            this.pnlMain.Location = new System.Drawing.Point(-1, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(294, 273);
            this.pnlMain.TabIndex = 1;
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeight = 18;
            this.dgv.Location = new System.Drawing.Point(3, 12);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 21;
            this.dgv.Size = new System.Drawing.Size(97, 142);
            this.dgv.TabIndex = 14;
            // 
            // formRpLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.pnlMain);
            this.Name = "formRpLink";
            this.Text = "Report ﾚﾎﾟｰﾄのﾘﾝｸ変数情報";
            this.Load += new System.EventHandler(this.formRpLink_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formRpLink_FormClosing);
            this.conmenuMain.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip conmenuMain;
        private System.Windows.Forms.ToolStripMenuItem conmenu_detail;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.DataGridView dgv;
    }
}

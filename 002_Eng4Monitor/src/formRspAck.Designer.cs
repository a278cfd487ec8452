using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
	partial class formRspAck
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Timer timer_A;
		private MenuStrip menuMain;
		private System.Windows.Forms.ToolStripMenuItem menuItemFile;
		private System.Windows.Forms.ToolStripMenuItem menuHtml;
		private System.Windows.Forms.ToolStripMenuItem menuHtmlRsp;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem menuSecondary;
		private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menuView;
		private System.Windows.Forms.ToolStripMenuItem menuRefresh;
		private System.Windows.Forms.ToolStripMenuItem menuStartRefresh;
		private System.Windows.Forms.ToolStripMenuItem menuStopRefresh;
		private System.Windows.Forms.DataGridView dgvRsp;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.ToolStripMenuItem menuSearch;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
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
            this.timer_A = new System.Windows.Forms.Timer(this.components);
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHtml = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHtmlRsp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSecondary = new System.Windows.Forms.ToolStripMenuItem();
            this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStartRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStopRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvRsp = new System.Windows.Forms.DataGridView();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.menuMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRsp)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer_A
            // 
            this.timer_A.Tick += new System.EventHandler(this.timer_A_Tick);
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuView,
            this.menuSearch});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(647, 24);
            this.menuMain.TabIndex = 30;
            this.menuMain.Text = "&f ﾌｧｲﾙ";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHtml,
            this.toolStripMenuItem1,
            this.終了XToolStripMenuItem});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(60, 20);
            this.menuItemFile.Text = "ﾌｧｲﾙ(&F)";
            // 
            // menuHtml
            // 
            this.menuHtml.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHtmlRsp});
            this.menuHtml.Name = "menuHtml";
            this.menuHtml.Size = new System.Drawing.Size(168, 22);
            this.menuHtml.Text = "HTMLﾌｧｲﾙ出力(&H)";
            this.menuHtml.Click += new System.EventHandler(this.menuHtml_Click);
            // 
            // menuHtmlRsp
            // 
            this.menuHtmlRsp.Name = "menuHtmlRsp";
            this.menuHtmlRsp.Size = new System.Drawing.Size(165, 22);
            this.menuHtmlRsp.Text = "2次ﾒｯｾｰｼﾞ履歴(&S)";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSecondary});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem1.Text = "CSVﾌｧｲﾙ出力(&C)";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // menuSecondary
            // 
            this.menuSecondary.Name = "menuSecondary";
            this.menuSecondary.Size = new System.Drawing.Size(165, 22);
            this.menuSecondary.Text = "2次ﾒｯｾｰｼﾞ履歴(&S)";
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
            this.menuStartRefresh,
            this.menuStopRefresh});
            this.menuView.Name = "menuView";
            this.menuView.Size = new System.Drawing.Size(57, 20);
            this.menuView.Text = "表示(&V)";
            // 
            // menuRefresh
            // 
            this.menuRefresh.Name = "menuRefresh";
            this.menuRefresh.Size = new System.Drawing.Size(182, 22);
            this.menuRefresh.Text = "表示ﾘﾌﾚｯｼｭ(&R)";
            this.menuRefresh.Click += new System.EventHandler(this.menuRefresh_Click);
            // 
            // menuStartRefresh
            // 
            this.menuStartRefresh.Checked = true;
            this.menuStartRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuStartRefresh.Name = "menuStartRefresh";
            this.menuStartRefresh.Size = new System.Drawing.Size(182, 22);
            this.menuStartRefresh.Text = "履歴更新表示開始(&G)";
            this.menuStartRefresh.Click += new System.EventHandler(this.menuStartRefresh_Click);
            // 
            // menuStopRefresh
            // 
            this.menuStopRefresh.Name = "menuStopRefresh";
            this.menuStopRefresh.Size = new System.Drawing.Size(182, 22);
            this.menuStopRefresh.Text = "履歴更新表示停止(&S)";
            this.menuStopRefresh.Click += new System.EventHandler(this.menuStopRefresh_Click);
            // 
            // menuSearch
            // 
            this.menuSearch.Name = "menuSearch";
            this.menuSearch.Size = new System.Drawing.Size(55, 20);
            this.menuSearch.Text = "検索(&L)";
            this.menuSearch.Click += new System.EventHandler(this.menuSearch_Click);
            // 
            // dgvRsp
            // 
            this.dgvRsp.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvRsp.ColumnHeadersHeight = 18;
            this.dgvRsp.Location = new System.Drawing.Point(83, 3);
            this.dgvRsp.Name = "dgvRsp";
            this.dgvRsp.RowHeadersVisible = false;
            this.dgvRsp.RowTemplate.Height = 21;
            this.dgvRsp.Size = new System.Drawing.Size(65, 104);
            this.dgvRsp.TabIndex = 26;
            this.dgvRsp.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRsp_CellClick);
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.Controls.Add(this.dgvRsp);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 24);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(647, 335);
            this.pnlMain.TabIndex = 31;
            // 
            // formRspAck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(647, 359);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.menuMain);
            this.Name = "formRspAck";
            this.Text = "formRspAck";
            this.Load += new System.EventHandler(this.formRspAck_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formRspAck_FormClosing);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRsp)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}

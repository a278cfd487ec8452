/*
 * Log window that collects text from any thread and shows it on the UI thread. log() copies a
 * string into unmanaged ANSI memory, and SendMessage delivers it to the window handle registered
 * by init_log. WndProc then shows it if logging is on and always writes it, timestamped, to the
 * log file. SendMessage returns only after WndProc finishes, so the memory can be freed right
 * after. The file is opened in Load and closed only on a close with tag set to 2.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace PrinoRix
{
	public class formLog : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.TextBox txtLog;

		const int MAX_LOG_LINE = 3000;
		/// <summary>
		/// Once the list exceeds 3000 lines, the oldest 500 are dropped. For example, 3001 lines
		/// leave 2501.
		/// </summary>
		const int LOG_MARGINE = 500;

		const int WM_DSH_LOG_MSG = 3001;
		const int WM_DSH_LOG_SET_LEVEL = 4012;

		/// <summary>
		/// Top position used when the window does not fit to the right of the main form.
		/// </summary>
		public int top_init = 0;

		private System.Windows.Forms.Panel pnl;
		private System.Windows.Forms.Button btnResetFile;
		private System.Windows.Forms.ComboBox cbLogLevel;
		internal System.Windows.Forms.Label labCount;
		internal System.Windows.Forms.Button btnErase;
		private System.Windows.Forms.Button btnEdit;
		private ComboBox cbTrid;

		private System.ComponentModel.IContainer components = null;

		public formMain fm;
		private int log_level = 0;
		/// <summary>
		/// tag is 0 before Load and after close, and 1 once Load has run. Closing is allowed only
		/// when it is 2.
		/// </summary>
		public int tag;

		private int org_h;
		private int org_w;

		/// <summary>
		/// These offsets are captured in Load and let Resize keep the panel and text box at fixed
		/// distances from the form edges.
		/// </summary>
		private int ofs_T;
		private int ofs_L;
		private int td_H; // ﾀｰｹﾞｯﾄ-DALOG H
		private int pd_h; // ﾊﾟﾈﾙ-DALOG H
		private int bd_H; // ﾊﾞｯﾌｧ-DALOG H
		private int td_W; // ﾀｰｹﾞｯﾄ-DALOG W

		private System.IO.StreamWriter strm;

		/// <summary>
		/// Counts lines ever displayed. Erase does not reset it.
		/// </summary>
		private static int log_count = 0;
		public static System.Windows.Forms.ListBox LogList = new System.Windows.Forms.ListBox();

		private object syncObject = new object();
		private static object syncObjectLog = new object();

		private string log_file = "";

		/// <summary>
		/// Target handle for log(). It is zero until init_log is called.
		/// </summary>
		private static IntPtr h = (IntPtr)0;



        public int[,,] load_stw = {
            { { 1,  3, 17 } },
            { {  2,  15,  13 } },
        };
        public struct  TWP_CTBLK_MSG{
            public int stw;
            public int s;
            public int f;
        }
        public TWP_CTBLK_MSG[] load_ctblk;


		public formLog()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Setting this to 0 makes log() return without sending anything.
        /// </summary>
        public static int dbg = 1;
        public static int dbg_N = 0;

		/// 使用されているリソースに後処理を実行します。
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.txtLog = new System.Windows.Forms.TextBox();
            this.pnl = new System.Windows.Forms.Panel();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnResetFile = new System.Windows.Forms.Button();
            this.cbLogLevel = new System.Windows.Forms.ComboBox();
            this.labCount = new System.Windows.Forms.Label();
            this.btnErase = new System.Windows.Forms.Button();
            this.cbTrid = new System.Windows.Forms.ComboBox();
            this.pnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLog
            // 
            this.txtLog.AcceptsReturn = true;
            this.txtLog.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtLog.Location = new System.Drawing.Point(0, -1);
            this.txtLog.MaxLength = 65000;
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(445, 437);
            this.txtLog.TabIndex = 102;
            this.txtLog.Text = "textBox1";
            this.txtLog.WordWrap = false;
            // 
            // pnl
            // 
            this.pnl.Controls.Add(this.cbTrid);
            this.pnl.Controls.Add(this.btnEdit);
            this.pnl.Controls.Add(this.btnResetFile);
            this.pnl.Controls.Add(this.cbLogLevel);
            this.pnl.Controls.Add(this.labCount);
            this.pnl.Controls.Add(this.btnErase);
            this.pnl.Location = new System.Drawing.Point(2, 436);
            this.pnl.Name = "pnl";
            this.pnl.Size = new System.Drawing.Size(442, 36);
            this.pnl.TabIndex = 104;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(349, 7);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(90, 23);
            this.btnEdit.TabIndex = 109;
            this.btnEdit.Text = "ｴﾃﾞｨﾀｰで参照";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnResetFile
            // 
            this.btnResetFile.Location = new System.Drawing.Point(268, 7);
            this.btnResetFile.Name = "btnResetFile";
            this.btnResetFile.Size = new System.Drawing.Size(75, 23);
            this.btnResetFile.TabIndex = 108;
            this.btnResetFile.Text = "ﾌｧｲﾙ・ﾘｾｯﾄ";
            this.btnResetFile.UseVisualStyleBackColor = true;
            // 
            // cbLogLevel
            // 
            this.cbLogLevel.FormattingEnabled = true;
            this.cbLogLevel.Items.AddRange(new object[] {
            "Log Off",
            "Log On"});
            this.cbLogLevel.Location = new System.Drawing.Point(45, 8);
            this.cbLogLevel.Name = "cbLogLevel";
            this.cbLogLevel.Size = new System.Drawing.Size(67, 20);
            this.cbLogLevel.TabIndex = 106;
            this.cbLogLevel.Text = "Log On";
            this.cbLogLevel.SelectedIndexChanged += new System.EventHandler(this.cbLogLevel_SelectedIndexChanged);
            // 
            // labCount
            // 
            this.labCount.Location = new System.Drawing.Point(196, 11);
            this.labCount.Name = "labCount";
            this.labCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labCount.Size = new System.Drawing.Size(62, 16);
            this.labCount.TabIndex = 105;
            this.labCount.Text = "0";
            // 
            // btnErase
            // 
            this.btnErase.Location = new System.Drawing.Point(1, 6);
            this.btnErase.Name = "btnErase";
            this.btnErase.Size = new System.Drawing.Size(40, 24);
            this.btnErase.TabIndex = 104;
            this.btnErase.Text = "消去";
            this.btnErase.Click += new System.EventHandler(this.btnErase_Click);
            // 
            // cbTrid
            // 
            this.cbTrid.FormattingEnabled = true;
            this.cbTrid.Items.AddRange(new object[] {
            "TrId Off",
            "TrId On"});
            this.cbTrid.Location = new System.Drawing.Point(117, 8);
            this.cbTrid.Name = "cbTrid";
            this.cbTrid.Size = new System.Drawing.Size(72, 20);
            this.cbTrid.TabIndex = 110;
            this.cbTrid.Text = "TriId Off";
            this.cbTrid.SelectedIndexChanged += new System.EventHandler(this.cbTrid_SelectedIndexChanged);
            // 
            // formLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 473);
            this.Controls.Add(this.pnl);
            this.Controls.Add(this.txtLog);
            this.Name = "formLog";
            this.Text = "Log画面";
            this.Load += new System.EventHandler(this.formLog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formLog_FormClosing);
            this.Resize += new System.EventHandler(this.formLog_Resize);
            this.pnl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void formLog_Load(object sender, System.EventArgs e)
		{
			cbTrid.Visible = false;

			log_file = fm.log_file;

            formMain.set_icon(this);



			// The window is placed right of the main form when both fit within SCR_W. Otherwise it
			// sits 2 pixels from the right screen edge.
			if( fm.Width + this.Width < class_control_constant.SCR_W ){
				this.Left = fm.Width;
				this.Top = 0;
			}
			else{
				this.Left = class_control_constant.SCR_W - this.Width - 2;
				this.Top = top_init;
			}

			org_h = this.Height;
			org_w = this.Width;

			pd_h = this.Height - pnl.Top;
			ofs_T = txtLog.Location.Y;
			ofs_L = txtLog.Location.X;
			td_H = this.Height - txtLog.Height;
			td_W = this.Width - txtLog.Width;
			bd_H = this.Height - btnErase.Top;

			txtLog.Clear();
			// This selects "Log On", which raises SelectedIndexChanged and stores the same level.
			log_level = cbLogLevel.SelectedIndex = 1;

			// The StreamWriter is created in overwrite mode, so any existing file at this path is
			// truncated.
			strm = new System.IO.StreamWriter( log_file );

			tag = 1;
		}

		public void init_log(IntPtr h_log)
		{
			h = h_log;
		}

		private void formLog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if( tag != 2 ){
				e.Cancel = true;
			}
			else{
				strm.Close();
				tag = 0;
			}
		}

		private void formLog_Resize(object sender, System.EventArgs e)
		{
			// Resize can fire while InitializeComponent sets the size, before Load has captured
			// the offsets. tag 0 skips that case.
			if( tag == 0 ) return;
			int h = this.Height - org_h;
			int w = this.Width - org_w;

			pnl.Top = this.Height - pd_h;

			txtLog.Height = this.Height - td_H;
			txtLog.Width = this.Width - td_W;

		}

		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand,Name="FullTrust")]
		protected override void WndProc(ref Message m)
		{

			switch(m.Msg ){
			case WM_DSH_LOG_MSG:
				IntPtr  p = m.WParam;
				// WParam points to the null-terminated ANSI copy made in log().
				String str = Marshal.PtrToStringAnsi(p);
				if( m.Msg == WM_DSH_LOG_MSG )  display_log(str);

				string head = "";
				// Lines that are only a newline get no timestamp. Any other text gets a
				// "yyyy/MM/dd HH:mm:ss.fff " prefix.
				if( str != "\n" && str != "\r\n" ){
					DateTime dt = DateTime.Now;
					head = dt.ToString("yyyy/MM/dd HH:mm:ss.fff") + " ";
				}
				// The file write happens whatever the level, because only display_log checks the
				// combo box.
				strm.Write( head + str );
				strm.Flush();

				labCount.Text = log_count.ToString();
				break;
			case WM_DSH_LOG_SET_LEVEL:
				int lvl = (int)(IntPtr)m.WParam;
				// Values outside 0–3 are replaced by 1.
				if( lvl < 0 || lvl > 3 ) lvl = 1;

				cbLogLevel.SelectedIndex = lvl;
				break;
			}
			
			base.WndProc( ref m );
		}

		private void display_log(string str)
		{
			// Index 0, "Log Off", suppresses display but not the file write.
			if( cbLogLevel.SelectedIndex < 1 ) return;

			txtLog.AppendText( str );

			log_count++;
			LogList.Items.Add(str);


			if(LogList.Items.Count > MAX_LOG_LINE ){
				int i;
				for(i = 0; i < LOG_MARGINE; i++){
					LogList.Items.RemoveAt(0);
				}
				txtLog.Clear();
				txtLog.Visible = false;
				// The text box is hidden while it is rebuilt from the trimmed list.
				for(i = 0; i < LogList.Items.Count-1; i++){
					txtLog.AppendText( LogList.Items[i].ToString() );
				}
				txtLog.Visible = true;
			}
		}

        private void btnErase_Click(object sender, System.EventArgs e)
		{            
			txtLog.Clear();
			LogList.Items.Clear();

		}

		private void btnResetFile_Click(object sender, System.EventArgs e)
		{
			// The file is closed, deleted and recreated empty at the same path only when
			// confirm_Y_N returns 0.
			if( class_dgv.confirm_Y_N("リセットしてもよろしいですか ?") == 0){
				strm.Close();
				File.Delete( log_file );
				strm = new System.IO.StreamWriter( log_file );
			}
		}

		public void log(string str)
		{
            if (dbg == 0) return;

			// The static lock serialises callers from all threads, so only one unmanaged buffer is
			// in use at a time.
			System.Threading.Monitor.Enter(syncObjectLog);
			try{
				IntPtr p = Marshal.StringToCoTaskMemAnsi( str );
				WinAPI.SendMessage( h, WM_DSH_LOG_MSG, p, 0 );
				Marshal.FreeCoTaskMem( p );
			}
			finally{
				System.Threading.Monitor.Exit(syncObjectLog);
			}
		}

		public int get_log_level()
		{
			return log_level;
		}
		public void set_log_level(int lvl)
		{
			// The level goes through this window's own message queue, so the combo box is changed
			// on its UI thread.
			WinAPI.SendMessage(this.Handle, WM_DSH_LOG_SET_LEVEL, lvl, 0);
		}


		private void cbLogLevel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			log_level = cbLogLevel.SelectedIndex;
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			string editor = fm.get_editor();
			if( File.Exists(editor) == false ){
				MessageBox.Show(editor + " プログラムが見つかりません");
				return;
			}
			Process p = new System.Diagnostics.Process();
			p.StartInfo.FileName = editor;
			// The path is quoted so a path containing spaces reaches the editor as a single
			// argument.
			p.StartInfo.Arguments = "\"" + log_file + "\"";
			p.Start();
		}

		private void cbTrid_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The combo box is hidden in Load. Its selected index is passed on as is.
			poll_msg_proc.set_trid_disp_flag(cbTrid.SelectedIndex);
		}
	}
}

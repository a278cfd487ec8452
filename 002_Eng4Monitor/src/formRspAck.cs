/*
 * Shows a received-message history in dgvRsp, drawn by class_ack_show, beside the form that opened
 * it. Window message 4010 sets wmsg_flag while auto-refresh is checked, and the timer tick then
 * redraws and clears the flag, so redraws run from the timer rather than inside WndProc. Only one
 * search form can be open at a time: the search item stays disabled until message 3043 clears
 * f_src. Closing the form sends message 4013 to the caller.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;
using System.Security.Permissions;

namespace PrinoRix
{
	/// <summary>
	///  formRspAck 受信メッセージ履歴
	/// </summary>
	public partial class formRspAck : Form
	{
		const int CMS_SEARCH = 0;

		public formMain fm = null;
		public Form f_caller = null;
		public int hist_index = 0;
		public string form_title = "";
		public string rsp_name = "";
		int max_height = 0;
		int max_width = 0;
		int wmsg_flag = 0;

		class_ack_show show_class = new class_ack_show();
		public formSearch f_src = null;
		private ContextMenuStrip cms = new ContextMenuStrip();

		int cur_col = 0;
		int cur_row = 0;


		public formRspAck()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

		void formRspAck_Load(object sender, System.EventArgs e)
		{
			// フォームのタイトル
			this.Text = form_title;

			// フォームのアイコン
			formMain.set_icon( this ); 

			// Placed just right of the caller and aligned with its top, so f_caller must be set
			// before Load.
			this.Left = f_caller.Left + f_caller.Width;
			this.Top = f_caller.Top;

			this.Width = 258;

			// 起動時のコントロール初期化
			setup_control();

			//受信メッセージ履歴テーブル作成
			show_class.show_ack_hist( this, dgvRsp, null, hist_index, form_title, ref max_width, ref max_height);
			// max_width is reset after each draw, so the next draw passes in zero rather than the
			// previous width.
			max_width = 0;

			dgvRsp[0, 0].Selected = true;

			timer_A.Interval = class_control_constant.INIT_INTERVAL;
			timer_A.Enabled = true;
		}

		void setup_control()
		{
			// 検索用コンテキストメニュー生成
			cms.Name = "menuCmsAttr";
			cms.Items.Clear();
			class_dgv.set_search_menu( cms, new EventHandler(menuSearch_Click) );
			menuSearch.Click += new EventHandler(menuSearch_Click);

			// 各表示グリッドにコンテキストメニュー設定
			dgvRsp .ContextMenuStrip = cms;
		}

		void formRspAck_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(f_caller != null ) WinAPI.SendMessage( f_caller.Handle, 4013, 0, 0);
		}

		void timer_A_Tick(object sender, EventArgs e)
		{
			if( menuStartRefresh.Checked )
			{
				// Redraws at most once per tick, however many 4010 messages arrived since the
				// previous tick.
				if( wmsg_flag == 1 )
				{
					menuRefresh_Click( sender, e );
					wmsg_flag = 0;
				}
			}
		}

		void menuHtml_Click(object sender, System.EventArgs e)
		{
			class_dgv_file.make_html_file( dgvRsp, rsp_name+"_recv.html", rsp_name+"受信一覧表" );
		}

		void toolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			class_dgv_file.save_dgv_file( dgvRsp, rsp_name + "_list.csv", class_control_constant.HISTORY_LIST );
		}

		void 終了XToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		void menuRefresh_Click(object sender, System.EventArgs e)
		{
			//受信メッセージ履歴テーブル更新用描画
			show_class.show_ack_hist( this, dgvRsp, null, hist_index, form_title, ref max_width, ref max_height);
			max_width = 0;
			// The form width follows the redrawn grid, plus a 10-pixel margin.
			this.Width = ( dgvRsp.Left + dgvRsp.Width +10 );
		}

		void menuStartRefresh_Click(object sender, System.EventArgs e)
		{
			menuStopRefresh.Checked = false;
			menuStartRefresh.Checked = true;
		}

		void menuStopRefresh_Click(object sender, System.EventArgs e)
		{
			menuStopRefresh.Checked = true;
			menuStartRefresh.Checked = false;
		}

		// 検索
		void menuSearch_Click(object sender, System.EventArgs e)
		{
			if( f_src != null ) return;

			f_src = new formSearch();

			f_src.set_caller_form( this );
			f_src.set_dgv( dgvRsp );
			f_src.Show();
			cms.Items[CMS_SEARCH].Enabled = false;
		}

		[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			switch( m.Msg )
			{
			case 4014:
				// Message 4014 carries the column in WParam and the row in LParam.
				cur_col = (int)m.WParam;
				cur_row = (int)m.LParam;
				break;

			case 3043:
				f_src = null;
				cms.Items[CMS_SEARCH].Enabled = true;
				break;

			case 4010:
				if( dgvRsp.Visible )
				{
					if( menuStartRefresh.Checked )  wmsg_flag = 1;
				}
				break;

			}

			//親クラスを呼び出す
			base.WndProc(ref m);
		}

		void dgvRsp_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			cur_col = e.ColumnIndex;
			cur_row = e.RowIndex;
		}
	}
}

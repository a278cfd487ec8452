/*
 * Lets the user delete history files of one kind, or of every kind at once. Each file is
 * identified by an integer passed to h_class.remove_file. The public info_kind, read when the form
 * loads, picks the mode: 0 lists 13 variable kinds mapped to 500 to 512, 1 to 4 list message
 * entries mapped to row plus a base of 200, 400, 100 or 300, and -1 hides the grid and offers one
 * delete-all button. Both delete buttons go through do_delete and differ only in del_flag, which
 * makes confirm_delete either ask for each row or let every row through. Numbers 510 and 237 also
 * have attribute histories, and the files those histories list are deleted first through
 * get_hist_list and remove_attr_file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace PrinoRix
{
	/// <summary>
	/// formHistMgr  の概要の説明です。
	/// </summary>
	public class formHistMgr : System.Windows.Forms.Form
	{
		private const int H_OFFSET = 40;	// ボタン領域のウインドウ高さ
		private const int N_CLM = 2;	// grid view colum total
		private Color HBG_CL;
		private Color DBG_CL_DEFAULT;

		private DataGridView dgv;
		/// <summary>
		/// Maps each variable row to an offset, and entry n plus 500 is the file number. The
		/// trailing -1 ends the loop in del_all_v, so the 13 real entries must match the 13 rows
		/// built by setup_V_dgv.
		/// </summary>
		private int[] v_file_index ={0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, -1};
		/// <summary>
		/// With 0, confirm_delete asks for each selected row; with 1 it skips those prompts. Load
		/// sets -1 in delete-all mode.
		/// </summary>
		private int del_flag = 0;

		private Button btnDel;
		private Button btnSelectAll;
		private Button btnDelOnce;
		private Label labDel;
		private ToolTip toolTip1;
		private Timer timer1;
		private CheckBox ckbRsp;
		private int cur_row = 0;
		/// <summary>
		/// Record count of the last history read by get_hist_list; remove_attr_file loops on this
		/// field, not on that method's return value.
		/// </summary>
		private int hist_count = 0;

		/// <summary>
		/// Read in formHistMgr_Load, so it must be set before the form is shown; a value with no
		/// case in setup_dgv leaves the grid unfilled.
		/// </summary>
		public int info_kind = 0;
		private class_cj_hist_attr a_list = new class_cj_hist_attr();

		private class_hist h_class = new class_hist();

		/// <summary>
		/// Set to 1 after a delete-all so that the next timer tick closes the form.
		/// </summary>
		private int end_flag = 0;
		private int delay_time = 2000; // ms

		private string[] header ={"番号", "情報/MSG名"};
		private DataGridViewContentAlignment[] alig =
		{DataGridViewContentAlignment.MiddleCenter
		,DataGridViewContentAlignment.MiddleLeft};
		private int[] clm_size=new int[N_CLM]{5, 20};



		private System.ComponentModel.IContainer components = null;

		public formHistMgr()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		// フォームロード時
		private void formHistMgr_Load(object sender, System.EventArgs e)
		{
			formMain.set_icon(this);

			timer1.Enabled = false;
			// Same 2000 ms as delay_time given to the short message; after a delete-all the tick
			// closes the form.
			timer1.Interval = 2000;

			this.Top = 80;

			// there are two formats
			// (1) frmHist:... select file name using dgv
			// (2) del_ALL : remove every file
			//
			if (info_kind != -1)
			{
				labDel.Visible = false;

				//  setup dgv
				setup_dgv();

				if (info_kind == 1 || info_kind == 2)
				{
					btnSelectAll.Left += 8;
					btnDel.Left += 8;
					btnDelOnce.Left += 8;
				}

				// The checkbox appears only for kinds 1 and 3, whose entries have a paired file
				// 200 numbers higher that remove_hist_file can also delete.
				if (info_kind == 1 || info_kind == 3)
				{
					ckbRsp.Checked = true;
					ckbRsp.Left += 8;
					ckbRsp.Visible = true;
				}
			}
			else
			{
				toolTip1.SetToolTip(btnDelOnce, "確認した後、全履歴ﾌｧｲﾙを削除します。");

				this.Text = "全履歴ﾌｧｲﾙの削除";
				dgv.Visible=false;
				labDel.Visible = true;
				labDel.Top = 20;
				btnSelectAll.Visible=false;
				btnDelOnce.Top += 30;
				btnDelOnce.Left = (this.Width - btnDelOnce.Width) / 2;
				this.Height = 110;
				btnDelOnce.Text = "削除実行";
				btnDelOnce.Left = this.Width - 100;
				btnDelOnce.Top = 48;
				btnDel.Visible=false;

				del_flag = -1;
			}
		}

		private void formHistMgr_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		// ファイル名(グリッド)の段取り
		private void setup_dgv()
		{
			switch(info_kind)
			{
				case 0:
					this.Text = "変数情報更新履歴の削除";
					setup_V_dgv();
					break;

				case 1:
					this.Text = "受信1次ﾒｯｾｰｼﾞ履歴の削除";
					setup_msg_dgv(class_hist.file_name_HReq);
					break;

				case 2:
					this.Text = "送信2次ﾒｯｾｰｼﾞ履歴の削除";
					setup_msg_dgv(class_hist.file_name_ERsp);
					break;
				case 3:
					this.Text = "送信1次ﾒｯｾｰｼﾞ履歴の削除";
					setup_msg_dgv(class_hist.file_name_EReq);
					break;

				case 4:
					this.Text = "受信2次ﾒｯｾｰｼﾞ履歴の削除";
					setup_msg_dgv(class_hist.file_name_HRsp);
					break;
			}
		}

		private void setup_msg_dgv(string[] hx_msg_tab)
		{
			int row_count = 0;
			// Counts entries up to the first empty string, so the table must end with one or the
			// index runs past its end.
			for (int i = 0; hx_msg_tab[i] != ""; i++) row_count++;
			setup_dgv(row_count);
			for (int row = 0; row < row_count; row++)
			{
				dgv[0, row].Value = (row + 1).ToString();
				int siz = hx_msg_tab[row].Length;
				// Replaces the first character with S, e.g. entry ABCD is shown as SBCD; a
				// one-character entry gives just S.
				string stream_str = "S" + hx_msg_tab[row].Substring(1, siz - 1);
				dgv[1, row].Value = stream_str;
			}
			this.Height = dgv.Top + dgv.Height + H_OFFSET;
		}

		private void setup_V_dgv()
		{
			// 13 rows, one per non-sentinel entry in v_file_index; the label in row n matches file
			// 500 + n in delete_V.
			setup_dgv(13);
			int row = 0;
			dgv[1, row++].Value = "EC     装置定数";
			dgv[1, row++].Value = "SV     状態変数";
			dgv[1, row++].Value = "DVVVAL ﾃﾞｰﾀ変数";
			dgv[1, row++].Value = "REPORT ﾚﾎﾟｰﾄ";
			dgv[1, row++].Value = "CE     収集ｲﾍﾞﾝﾄ";
			dgv[1, row++].Value = "ALARM  ｱﾗｰﾑ";
			dgv[1, row++].Value = "PP     ﾌﾟﾛｾｽﾌﾟﾛｸﾞﾗﾑ";
			dgv[1, row++].Value = "FPP    ﾌｫｰﾏｯﾄ付きPP";
			dgv[1, row++].Value = "RCP    ﾚｼﾋﾟ";
			dgv[1, row++].Value = "PJ     ﾌﾟﾛｾｽｼﾞｮﾌﾞ";
			dgv[1, row++].Value = "CJ     ｺﾝﾄﾛｰﾙｼﾞｮﾌﾞ";
			dgv[1, row++].Value = "CAR    ｷｬﾘｱ";
			dgv[1, row++].Value = "SUBST  基板";
			this.Height = dgv.Top + dgv.Height + H_OFFSET;
		}

		// 選択削除
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			if (!check_selected_row()) return;

			// 0 makes do_delete prompt through confirm_delete for each selected row.
			del_flag = 0;
			do_delete(info_kind);
			show_msg("選択された情報更新履歴を削除しました。", delay_time);
		}

		// 無条件削除
		private void btnDelOnce_Click(object sender, System.EventArgs e)
		{
			if (info_kind != -1)// specific info
			{
				if (!check_selected_row()) return;

				// A return of 0 from confirm_Y_N is taken as consent, here and in confirm_delete.
				if (class_dgv.confirm_Y_N("選択されている全ての履歴を削除してよろしいですか") == 0)
				{
					del_flag = 1;
					do_delete(info_kind);
					show_msg("選択された情報更新履歴を削除しました。", delay_time);
				}
			}
			else // delete all info file
			{
				if (class_dgv.confirm_Y_N("全履歴を削除してよろしいですか") == 0)
				{
					// Covers every number of every kind: 500 to 512, 100 to 116, 400 to 451, 200
					// to 251 and 300 to 316, with 510 and 237 also clearing their attribute files.
					del_all_v();
					del_all_eq_req();
					del_all_eq_rsp();
					del_all_host_req();
					del_all_host_rsp();

					show_msg("全履歴情報を削除しました。", delay_time);
					// The form stays open until timer1 ticks, about 2 seconds later, and then
					// closes.
					end_flag = 1;
					timer1.Enabled = true;
				}
			}
		}

		private void del_all_v()
		{
			for (int row = 0; v_file_index[row] != -1; row++)
			{
				int hx = v_file_index[row];
				// Row 10 maps to 510, whose records name linked files; those are removed before
				// the history itself because remove_attr_file reads the list from that history.
				if (hx == 10) // cj attr file be removed also
				{
					remove_attr_file(hx + 500);
				}

				h_class.remove_file(hx + 500);
			}
		}

		private void del_all_eq_req()
		{
			for (int hx = 100; hx < 117; hx++) h_class.remove_file(hx);
		}

		private void del_all_eq_rsp()
		{
			for (int hx = 400; hx < 452; hx++) h_class.remove_file(hx);
		}

		private void del_all_host_req()
		{
			for (int hx = 200; hx < 252; hx++)
			{
				// 237 also has attribute files, cleared before its history for the same reason as
				// 510.
				if (hx == 237) remove_attr_file(hx);
				h_class.remove_file(hx);
			}
		}

		private void del_all_host_rsp()
		{
			for (int hx = 300; hx < 317; hx++) h_class.remove_file(hx);
		}

		private void do_delete(int kind)
		{
			switch (kind)
			{
				case 0:
					delete_V();
					break;

				case 1:
					// Each kind passes the base added to the row index, e.g. row 5 in kind 1
					// deletes 205.
					delete_msg_file(200);
					break;

				case 2:
					delete_msg_file(400);
					break;
				case 3:
					delete_msg_file(100);
					break;

				case 4:
					delete_msg_file(300);
					break;
			}
		}

		private void delete_V()
		{
			int hx;
			for (int row = 0; row < dgv.RowCount; row++)
			{
				if (dgv[0, row].Selected == true)
				{
					hx = v_file_index[row];
					// Row n removes 500 + n, the same numbers del_all_v reaches through
					// v_file_index; only row 10 also clears attribute files.
					if (confirm_delete(row)) switch (row)
						{
							case 0:
								h_class.remove_file(500);
								break;
							case 1:
								h_class.remove_file(501);
								break;
							case 2:
								h_class.remove_file(502);
								break;
							case 3:
								h_class.remove_file(503);
								break;

							case 4:
								h_class.remove_file(504);
								break;

							case 5:
								h_class.remove_file(505);
								break;
							case 6:
								h_class.remove_file(506);
								break;
							case 7:
								h_class.remove_file(507);
								break;
							case 8:
								h_class.remove_file(508);
								break;
							case 9:
								h_class.remove_file(509);
								break;

							case 10:
								remove_attr_file(510);
								h_class.remove_file(510);
								break;

							case 11:
								h_class.remove_file(511);
								break;
							case 12:
								h_class.remove_file(512);
								break;
						}
				}
			}
		}

		private bool confirm_delete(int row)
		{
			// The first else binds to the inner if. With del_flag 0 the user is asked, and any
			// answer other than 0 skips the row; any other del_flag returns true without asking.
			if (del_flag == 0) if (class_dgv.confirm_Y_N(dgv[1, row].Value.ToString()
				 + " 更新履歴情報を削除してよろしいですか") != 0) return false;
				else return true;
			else return true;
		}

		private void delete_msg_file(int hx_top)
		{
			for (int row = 0; row < dgv.RowCount; row++)
			{
				if (dgv[0, row].Selected == true)
				{
					if (confirm_delete(row))
					{
						remove_hist_file(row + hx_top, row);
					}
				}
			}
		}

		// センドはヒストリのみ
		private void remove_hist_file(int hx, int row)
		{
			// Attribute files are removed before the history that lists them.
			if (hx == 237) remove_attr_file(hx); // cj send
			// hist file of send msg
			int sts = h_class.remove_file(hx);

			// rsp if necessary
			if (info_kind == 1 || info_kind == 3)
			{
				if (ckbRsp.Checked == true)
				{
					// The paired number is hx + 200. Row 5 of kind 1 removes 205 and then 405; row
					// 5 of kind 3 removes 105 and then 305. The pairs land in the kind 2 and kind
					// 4 ranges.
					h_class.remove_file(hx + 300 - 100);
				}
			}
			// Only the status of the first removal decides the log line, and 0 counts as success.
			if (sts == 0)
			{
				formMain.fm.OutLog("操作   : " + dgv[1, row].Value.ToString() + " 更新履歴情報を削除しました。");
			}

		}

		// 全選択
		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			dgv.SelectAll();
		}

		// 行選択
		private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0) return;
			cur_row = e.RowIndex;
			// SelectionMode is CellSelect, so both cells are marked here; check_selected_row and
			// the delete loops test only column 0.
			dgv[0, cur_row].Selected = true;
			dgv[1, cur_row].Selected = true;
		}

		// ********普通のdgv2列用*********
		private void setup_dgv(int row_count)
		{
			HBG_CL = Color.FromArgb(196, 196, 255);
			DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
			class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
			dgv.ColumnHeadersDefaultCellStyle.Alignment =
				  DataGridViewContentAlignment.MiddleCenter;

			class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);

			class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

			// Column 0 gets 1-based row numbers, and the callers fill column 1.
			for (int i = 0; i < row_count; i++)
			{
				dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
				dgv[0, i].Value = (i + 1).ToString();
				dgv[1, i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			}

			dgv.Left = 4;
		}

		/**************CJ, PJ, Car cj, ..紐づけ関係のファイルを削除する**********************/
		private void remove_attr_file(int hx)
		{
			// Fills a_list and hist_count from history hx; for an empty history hist_count is 0 or
			// less and the loop is skipped.
			get_hist_list(hx, a_list);
			for (int i = 0; i < hist_count; i++)
			{
				delete_file(a_list.h_carin_list[i]);
				delete_file(a_list.h_prjob_list[i]);
				delete_file(a_list.h_mobs_list[i]);
				delete_file(a_list.h_mos_list[i]);

				delete_file(a_list.h_pevent_list[i]);
				delete_file(a_list.h_pcs_list[i]);
				delete_file(a_list.h_psl_list[i]);
			}
		}

		private void delete_file(string fname)
		{
			// Empty names mark unused fields and are skipped; files that do not exist are ignored.
			if (fname == "") return;

			if (System.IO.File.Exists(fname) == true)
			{
				System.IO.File.Delete(fname);
			}
		}

		private int get_hist_list(int hx, class_cj_hist_attr a_list)
		{
			int cnt = 0;
			int sts;
			// Each record is read into at most 16 fields; 510 uses 13 of them, the other numbers
			// 12.
			string[] sa = new string[16];

			hist_count = h_class.get_hist_count(hx);
			if (hist_count <= 0) return 0;

			a_list.setup(hist_count);

			// The lock is held across all reads, and the break on failure still reaches the
			// unlock.
			h_class.lock_hist("formHistMgr.get_hist_list");
			for (int hi = 0; hi < hist_count; hi++)
			{
				sts = h_class.get_hist_data(hx, hi, 16, sa);
				if (sts < 0)
				{
					break;
				}

				int hd_index = 0;

				a_list.dt_list[cnt] = sa[hd_index++];
				// Only 510 records carry an operator field after the date, which shifts every
				// later field by one.
				if (hx == 510) a_list.ope_list[cnt] = sa[hd_index++];

				a_list.h_id_list[cnt] = sa[hd_index++];
				a_list.h_carin_list[cnt] = sa[hd_index++];
				a_list.h_prjob_list[cnt] = sa[hd_index++];
				a_list.h_dcp_list[cnt] = sa[hd_index++];
				a_list.h_mobs_list[cnt] = sa[hd_index++];
				a_list.h_mos_list[cnt] = sa[hd_index++];

				a_list.h_pevent_list[cnt] = sa[hd_index++];
				a_list.h_pcs_list[cnt] = sa[hd_index++];
				a_list.h_pom_list[cnt] = sa[hd_index++];
				a_list.h_psl_list[cnt] = sa[hd_index++];
				a_list.h_sm_list[cnt] = sa[hd_index++];
				cnt++;
			}
			h_class.unlock_hist("formHistMgr.get_hist_list");
			return cnt;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Disabled first so that the tick acts only once.
			timer1.Enabled = false;
			if (end_flag == 1)
			{
				Close();
			}
		}

		private void show_msg(string msg, int tv)
		{
			formShortMsg f = new formShortMsg();
			f.msg = msg;
			f.delay_time = tv;
			f.Show();
		}

		private bool check_selected_row()
		{
			int row_count = 0;

			// Counts rows by their column 0 selection, which dgv_CellClick and SelectAll both set.
			for (int r = 0; r < dgv.RowCount; r++) if (dgv[0, r].Selected) row_count++;

			if (row_count > 0) return true;
			else
			{
				MessageBox.Show("削除対象行を選択してください。");
				return false;
			}
		}


		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dgv = new System.Windows.Forms.DataGridView();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.btnDelOnce = new System.Windows.Forms.Button();
			this.labDel = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.ckbRsp = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
			this.SuspendLayout();
			// 
			// dgv
			// 
			this.dgv.ColumnHeadersHeight = 18;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgv.DefaultCellStyle = dataGridViewCellStyle1;
			this.dgv.Location = new System.Drawing.Point(6, 10);
			this.dgv.Name = "dgv";
			this.dgv.RowHeadersVisible = false;
			this.dgv.RowTemplate.Height = 21;
			this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dgv.Size = new System.Drawing.Size(191, 112);
			this.dgv.TabIndex = 16;
			this.dgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellClick);
			// 
			// btnDel
			// 
			this.btnDel.Location = new System.Drawing.Point(220, 72);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(79, 23);
			this.btnDel.TabIndex = 17;
			this.btnDel.Text = "確認付削除";
			this.toolTip1.SetToolTip(this.btnDel, "個別に確認した上で削除します。");
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Location = new System.Drawing.Point(220, 12);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(79, 23);
			this.btnSelectAll.TabIndex = 18;
			this.btnSelectAll.Text = "全てを選択";
			this.toolTip1.SetToolTip(this.btnSelectAll, "一覧表の全項目を選択します。");
			this.btnSelectAll.UseVisualStyleBackColor = true;
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// btnDelOnce
			// 
			this.btnDelOnce.Location = new System.Drawing.Point(220, 101);
			this.btnDelOnce.Name = "btnDelOnce";
			this.btnDelOnce.Size = new System.Drawing.Size(80, 23);
			this.btnDelOnce.TabIndex = 19;
			this.btnDelOnce.Text = "無条件削除";
			this.toolTip1.SetToolTip(this.btnDelOnce, "最初に確認した後、選択された履歴ﾌｧｲﾙを無条件に削除します。");
			this.btnDelOnce.UseVisualStyleBackColor = true;
			this.btnDelOnce.Click += new System.EventHandler(this.btnDelOnce_Click);
			// 
			// labDel
			// 
			this.labDel.AutoSize = true;
			this.labDel.Location = new System.Drawing.Point(32, 259);
			this.labDel.Name = "labDel";
			this.labDel.Size = new System.Drawing.Size(138, 12);
			this.labDel.TabIndex = 20;
			this.labDel.Text = "全履歴ﾌｧｲﾙを削除します。";
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// ckbRsp
			// 
			this.ckbRsp.AutoSize = true;
			this.ckbRsp.Location = new System.Drawing.Point(220, 47);
			this.ckbRsp.Name = "ckbRsp";
			this.ckbRsp.Size = new System.Drawing.Size(85, 16);
			this.ckbRsp.TabIndex = 21;
			this.ckbRsp.Text = "2次Msg含む";
			this.ckbRsp.UseVisualStyleBackColor = true;
			this.ckbRsp.Visible = false;
			// 
			// formHistMgr
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(311, 318);
			this.Controls.Add(this.ckbRsp);
			this.Controls.Add(this.labDel);
			this.Controls.Add(this.btnDelOnce);
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.dgv);
			this.MaximizeBox = false;
			this.Name = "formHistMgr";
			this.Text = "履歴情報の管理　- 削除";
			this.Load += new System.EventHandler(this.formHistMgr_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formHistMgr_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

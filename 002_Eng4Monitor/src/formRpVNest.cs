/*
 * Shows, in a grid, the variables listed under one variable ID and lets the user drill further
 * down that nesting. Whoever opens the form must set fm, vid, name_p and nest_count before showing
 * it, since Load builds the title from name_p, wraps vid in a DshV and fills the grid from that
 * object's list. A double-click on a data row, or the context-menu item, reads the ID and name of
 * the selected row and opens a new instance one level deeper with the extended name path. The DshV
 * held for vid is disposed when the form closes.
 */
namespace PrinoRix 
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalvaLin;

	public class formRpVNest : System.Windows.Forms.Form
	{

		private const int N_CLM = 4;
		private const int CLM_NAME = 1;
		private const int CLM_ID = 2;
		private const int CLM_FMT = 3;

		private System.Windows.Forms.DataGridView dgv;
		private System.Windows.Forms.ContextMenuStrip conmenuMain;
		private System.Windows.Forms.ToolStripMenuItem conmenu_detail;

        public int caller_code = 0;
		public uint rpid;
		public uint vid;
		public string vname;
		public string rpname;
        public int clm = 0;
		public formMain fm;
		public formCommon f_rp;
		public formRpLink f_rlink;
		public Form f_caller;
		/// <summary>
		/// Name path: entry 0 is the report ID and each later entry is a variable name one level
		/// deeper; nest_count is how many entries are in use.
		/// </summary>
		public string[] name_p;

        public int hist_index = 0;
        public int form_index = 0;
		public int nest_count = 0;

		/// <summary>
		/// Last clicked cell; both start at 0, so the menu command before any click acts on the
		/// first row.
		/// </summary>
		private int cur_col = 0;
        private int cur_row = 0;


		/// <summary>
		/// Columns are, in order, the 1-based row number, variable name, variable ID and format
		/// name; header, alig and clm_size are indexed the same way.
		/// </summary>
		private string[] header = new string[] {"番号"," 変数名","変数ID","format"};

		private DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[]
		{ DataGridViewContentAlignment.MiddleCenter,DataGridViewContentAlignment.MiddleLeft,
              DataGridViewContentAlignment.MiddleRight,DataGridViewContentAlignment.MiddleCenter};

		private int[] clm_size = new int[] {5,20,6,6};

		private int v_count;
		private uint[] id_list;
		private string[] name_list;

		private Color HBG_CL;
        private Color DBG_CL;
		private Color DBG_CL_DEFAULT;
        private DshV v_class;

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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.dgv = new System.Windows.Forms.DataGridView();
			this.conmenuMain = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.conmenu_detail = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
			this.conmenuMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgv
			// 
			this.dgv.ColumnHeadersHeight = 18;
			this.dgv.Location = new System.Drawing.Point(2, 0);
			this.dgv.Name = "dgv";
			this.dgv.RowHeadersVisible = false;
			this.dgv.RowTemplate.Height = 21;
			this.dgv.Size = new System.Drawing.Size(278, 244);
			this.dgv.TabIndex = 15;
			this.dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellDoubleClick);
			this.dgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellClick);
			// 
			// conmenuMain
			// 
			this.conmenuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conmenu_detail});
			this.conmenuMain.Name = "conmenuMain";
			this.conmenuMain.Size = new System.Drawing.Size(212, 26);
			this.conmenuMain.Text = "ﾘﾝｸ変数ﾘｽﾄ表示(&D)";
			// 
			// conmenu_detail
			// 
			this.conmenu_detail.Name = "conmenu_detail";
			this.conmenu_detail.Size = new System.Drawing.Size(211, 22);
			this.conmenu_detail.Text = "LISTﾌｫｰﾏﾄ変数ﾘｽﾄ表示(&D)";
			this.conmenu_detail.Click += new System.EventHandler(this.menuDetail_Click);
			// 
			// formRpVNest
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.dgv);
			this.Name = "formRpVNest";
			this.Text = "Report ﾚﾎﾟｰﾄﾘﾝｸ変数のﾈｽﾄ表示";
			this.Load += new System.EventHandler(this.formRpVNest_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formRpVNest_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
			this.conmenuMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        private System.ComponentModel.IContainer components = null;

		public  formRpVNest()
		{
			InitializeComponent();
		}

		private void formRpVNest_Load(object sender, System.EventArgs e)
		{
			formMain.set_icon(this);
			fm.add_form_list(this);

			this.Text = "レポートリンク変数リスト " + "RPTID = " + name_p[0] + " ";
			// With nest_count 3 and name_p {a, b, c}, the title ends "RPTID = a VID-0=b VID-1=c ".
			for (int n = 1; n < nest_count; n++)
			{
				Text = Text + "VID-" + (n - 1).ToString() + "=" + name_p[n] + " ";
			}

			set_color();
			v_class = new DshV(vid);
			setup_dgv();
		}

		private void formRpVNest_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			fm.del_form_list(form_index,this);
			v_class.Dispose();
		}


		private void set_color()
		{
			HBG_CL = Color.FromArgb(0xff,0xc0,0xc0);
			DBG_CL = Color.FromArgb(0xfc,0xfc,0x00);
			DBG_CL_DEFAULT = Color.FromArgb(0xff,0xff,0xff);
		}

		/// <summary>
		/// Copies the variable IDs and names out of v_class; with a count of 0 the arrays are left
		/// unset.
		/// </summary>
		private int setup_id_list()
		{
			dgv.Top = 0;
            int n = v_class.list_vcount;
			if (n > 0)
			{
				id_list = new uint[n];
				name_list = new string[n];
				for (int i = 0; i < n; i++)
				{
					id_list[i] = v_class.list_vid_list[i];
					name_list[i] = v_class.list_vname_list[i];
				}
			}
			return (n);
		}

		private void setup_dgv()
		{
			setup_id_list();

			v_count = v_class.list_vcount;
			// Sizing the grid, resizing the form around it, filling it and selecting cell [0,0]
			// all happen only for a non-empty list, so row 0 is never indexed on an empty grid.
			if (v_count > 0)
			{
				class_dgv.setup_dgv_width(dgv,N_CLM,clm_size,v_count,class_dgv.DEFAULT_ROWS);
				this.setup_grid(N_CLM,class_dgv.DEFAULT_ROWS,header);
				this.Width = dgv.Left + dgv.Width + class_control_constant.DGV_FORM_OFFSET;
				this.Height = dgv.Top + dgv.Height + class_control_constant.FORM_H_MENU_OFFSET;
				show_list();
				dgv[0,0].Selected = true;
			}	
		}

		private void setup_grid(Int32 c_count,Int32 r_count,string[] header)
		{
			dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

			class_dgv.setup_datagridview(dgv, c_count, r_count, 8, 
				class_dgv.ROW_HEIGHT, false, clm_size, 
				header, alig, HBG_CL, DBG_CL_DEFAULT);
			class_dgv.setup_dgv_height(dgv, v_count, r_count, class_dgv.ROW_HEIGHT);
		}

		/* =====================================================

		 	ﾘﾝｸ変数ﾘｽﾄの表示

		   ===================================================== */
		private void show_list()
		{
			dgv.RowCount = v_count;

			for (int n = 0; n < v_count; n++)
			{
				dgv.Rows[n].Height = class_dgv.ROW_HEIGHT;
				dgv[0,n].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				dgv[0,n].Value = ((n + 1).ToString());
				dgv[0,n].Selected = false;
				dgv[1,n].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
				dgv[1,n].Value = name_list[n];
				dgv[2,n].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
				dgv[2,n].Value = (id_list[n].ToString());

				// Each row's format name needs its own DshV, which is disposed as soon as the
				// format has been read.
				DshV vclass = new DshV(id_list[n]);
				int iq = vclass.format;
				dgv[3, n].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
				dgv[3, n].Value = format_name.get_name(iq);
				vclass.Dispose();
			}
			dgv[0,0].Selected = true;
		}

		private void menuDetail_Click(object sender, System.EventArgs e)
		{
            // The ID is parsed back from the text show_list wrote into column 2, so that column
            // must keep holding the plain number.
            string idtxt = dgv[2,cur_row].Value.ToString();
			uint new_vid = Convert.ToUInt32(idtxt);
			string new_vname = dgv[1,cur_row].Value.ToString();

			DshV  vclass = new DshV(new_vid);
			// Only a variable whose format is 0 and that lists sub-variables opens a deeper view;
			// format 0 with an empty list shows a message instead.
			if (vclass.format == 0)
			{
				if (vclass.list_vcount == 0)
				{
					MessageBox.Show("この変数には、付属変数はありません。");
					vclass.Dispose();
				}
				else
				{
					formRpVNest frm = new formRpVNest();
					frm.caller_code = 0;
                    frm.vid = new_vid;
                    frm.vname = new_vname;

                    frm.vid = new_vid;
					frm.fm = fm;
					frm.clm = cur_col;
					frm.f_caller = this;
					// The child's path copies this form's nest_count names and appends the chosen
					// one, e.g. {r, a} with nest_count 2 becomes {r, a, b} with nest_count 3.
					frm.name_p = new string[nest_count + 1];
					for (int n = 0; n < nest_count; n++)
					{
						frm.name_p[n] = name_p[n];
					}
					frm.name_p[nest_count] = new_vname;
					frm.nest_count = nest_count + 1;
					frm.Show();
				}
			}
		}

        private void dgv_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with row index -1 and are ignored, so cur_row stays on a data
            // row.
            if (e.RowIndex < 0) return;
            cur_col = e.ColumnIndex;
            cur_row = e.RowIndex;
        }

        private void dgv_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            cur_col = e.ColumnIndex;
            cur_row = e.RowIndex;
            if (cur_row < 0)
                return;
            menuDetail_Click(sender, e);
        }
    }
}

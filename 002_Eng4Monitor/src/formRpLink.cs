/*
 * Shows the link variables of one report in a four-column grid: number, variable name, variable ID
 * and format name. On Load it registers with fm, builds a DshReport from rpid and fills one row
 * per entry of its vid_list, looking up each ID through a DshV that is disposed right after use. A
 * double click, or the context menu item, on a variable whose format is 0 opens a formRpVNest for
 * its nested variables. Callers set rpid, rpname, fm, form_index and f_caller before showing the
 * form; closing unregisters it and clears the caller's f_rlink.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;
using System.Drawing;

namespace PrinoRix
{
    public partial class formRpLink : Form
    {
        public UInt32 rpid = 0;
        public string rpname = null;
        public int clm = 0;
        public formMain fm = null;
        public int hist_index = 0;
        public int form_index = 0;
        /// <summary>
        /// This is the form that opened this one. Its f_rlink is reset to null on close, and it is
        /// handed to formRpVNest as f_rp.
        /// </summary>
        public formCommon f_caller = null;
        private Color HBG_CL;
        private Color DBG_CL;
        private Color DBG_CL_DEFAULT;
        private DshReport rp_class = null;
        private int v_count = 0;
        private const int N_CLM = 4;
        private const int CLM_NAME = 1;
        private const int CLM_ID = 2;
        private const int CLM_FMT = 3;
        /// <summary>
        /// This records the last clicked cell. menuDetail_Click reads the row, so with no click it
        /// acts on row 0.
        /// </summary>
        private int cur_col = 0;
        private int cur_row = 0;
        /// <summary>
        /// Set after the first setup_dgv call so the column layout is built only once.
        /// </summary>
        private int init_flag = 0;
        private string[] header = { "番号", " LINK変数", "変数ID", "Format" };
        private DataGridViewContentAlignment[] alig = {
                DataGridViewContentAlignment.MiddleCenter,
                DataGridViewContentAlignment.MiddleLeft,
                DataGridViewContentAlignment.MiddleRight,
                DataGridViewContentAlignment.MiddleCenter };
        private int[] clm_size = { 5, 20, 6, 6 };
        private int max_height = 0;
        private int max_width = 0;




        public formRpLink()
        {
            InitializeComponent();
        }

        private void formRpLink_Load(object sender, EventArgs e)
        {
            formMain.set_icon(this);
            // Adds this form to the main form's list; FormClosing removes it again using
            // form_index.
            fm.add_form_list(this);
            this.Text = rpname + " ﾘﾝｸ変数ﾘｽﾄ";
            set_color();
            rp_class = new DshReport(rpid);
            setup_dgv();
            this.Visible = true;
        }

        private void formRpLink_FormClosing(object sender, FormClosingEventArgs e)
        {
            fm.del_form_list(form_index, this);
            if (f_caller != null)
            {
                f_caller.f_rlink = null;
            }
        }

        private void set_color()
        {
            HBG_CL = Color.FromArgb(250, 250, 250);
            DBG_CL = Color.FromArgb(252, 252, 0);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);
        }

        private void setup_dgv()
        {
            int dgv_cc = 0;
            dgv.Top = 0;

            // The row count comes from the report's variable count, and both the grid width and
            // height are sized to it.
            v_count = rp_class.v_count;

            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, v_count, class_dgv.DEFAULT_ROWS);
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false,
                                    clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, v_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            dgv_cc = dgv.ColumnCount;
            show_list();
            // The form is sized to the grid with no extra offset, then shortened by the menu bar
            // height.
            class_dgv.adjust_form_size_by_dgv(this, ref max_width, ref max_height,
                dgv, class_dgv.DEFAULT_ROWS, 0);
            this.Height -= class_control_constant.MENU_BAR_H;
        }

        private void show_list()
        {
            dgv.RowCount = v_count;

            for (int i = 0; i < v_count; i++)
            {
                dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;

                dgv[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgv[0, i].Value = (i+1).ToString();
                dgv[0, i].Selected = false;

                // Each ID in vid_list is looked up as a DshV only for its name and format, and
                // format_name turns the format number into display text.
                UInt32 v_id = rp_class.vid_list[i];
                DshV dv = new DshV(v_id);
                dgv[1, i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dgv[1, i].Value = dv.name;
                dgv[2, i].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv[2, i].Value = v_id.ToString();

                int f = dv.format;
                dgv[3, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgv[3, i].Value = format_name.get_name(f);

                dv.Dispose();
            }
            dgv[0, 0].Selected = true;
        }

        private void menuDetail_Click(object sender, EventArgs e)
        {
            // The selected row's ID is read back from the grid text and parsed as UInt32. For
            // example, "1001" gives 1001.
            String val_id = dgv[CLM_ID, cur_row].Value.ToString();
            UInt32 v_id = Convert.ToUInt32(val_id);
            String val_name = dgv[CLM_NAME, cur_row].Value.ToString();
            DshV vv = new DshV(v_id);
            // Only format 0 variables are followed: if there are no nested variables a message is
            // shown, otherwise the nested form opens. Any other format does nothing.
            if (vv.format == 0)
            {
                if (vv.list_vcount == 0)
                {
                    MessageBox.Show("この変数には、付属変数はありません。");
                    vv.Dispose();
                    return;
                }
                formRpVNest cf = new formRpVNest();
                cf.caller_code = 0;
                cf.vid = v_id;
                cf.vname = val_name;
                cf.vid = v_id;
                cf.fm = fm;
                cf.f_rp = f_caller;
                cf.clm = cur_col;
                cf.f_rlink = this;
                cf.f_caller = this;
                // The nested form gets a depth of 2 and a name path made of the report name
                // followed by the variable name.
                cf.nest_count = 2;
                cf.name_p = new String[2];
                cf.name_p[0] = rpname;
                cf.name_p[1] = val_name;
                cf.Show();
                return;
            }
        }

        private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Records the clicked cell for menuDetail_Click.
            cur_col = e.ColumnIndex;
            cur_row = e.RowIndex;
        }

        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            cur_col = e.ColumnIndex;
            cur_row = e.RowIndex;
            // A double click records the cell, then runs the same path as the context menu item.
            menuDetail_Click(sender, e);
        }

    }
}

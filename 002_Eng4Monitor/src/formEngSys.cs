/*
 * Shows equipment configuration values and user-handled SECS-II message IDs in two grids, filling
 * them through a message exchange with another process. A 100 ms timer builds both grids once and
 * then sends message (99, 1). A WM_BOOT window message with LParam 0 loads the configuration file
 * and sends (99, 11); one with a nonzero LParam loads the user message file. The field tagx
 * carries the current step between the timer, WndProc and menuRefresh_Click, and a failed send
 * rearms the timer so the sequence restarts at step 1 after 2 seconds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoRix
{
    public partial class formEngSys : Form
    {
        private const int N_CLM_CNF = 3;
        private const int CLM_CNF_NAME = 1;
        private const int CLM_CNF_VALUE = 2;
        /// <summary>
        /// Rows in the configuration grid; set_item_number labels only this many rows from
        /// para_name, so the trailing empty entry there is not used.
        /// </summary>
        private const int ROW_CNF_COUNT = 23;

        private const int N_CLM_UMSG = 3;
        private const int CLM_UMSG_STREAM = 1;
        private const int CLM_UMSG_MID = 2;
        /// <summary>
        /// RowCount of the user message grid is always set to this, while setup_dgvUMsg's count
        /// argument only sizes the grid and numbers its rows.
        /// </summary>
        private const int ROW_UMSG_COUNT = 10;

        public formMain fm;

        public int form_index = 0;
        public formSearch f_src = null;
        public formEngSys()
        {
            InitializeComponent();
        }

        private void formEngSys_Load(object sender, EventArgs e)
        {
            formMain.set_icon(this);
            fm.add_form_list(this);

            dgvCnf.Top = 2;

            timer1.Interval = 100;
            timer1.Enabled = true;
        }

        private void formEngSys_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unregisters from the main form and clears its EngSys state; a linked search form
            // gets close_req = 1 before Close is called on it.
            fm.del_form_list(form_index, this);
            fm.reset_EngSys();
            if (f_src != null)
            {
                f_src.close_req = 1;
                f_src.Close();
            }
        }

        /// <summary>
        /// Step of the load sequence: 0 until the first tick; 1 after sending (99, 1) or after user
        /// messages are shown; 2 when WM_BOOT asks for configuration; 3 while (99, 11) is sent; 4
        /// when the next refresh should show user messages.
        /// </summary>
        private int tagx = 0;
        #region "dgvCnf"
        private string[] header_cnf = new string[] { "番号", "項目", "設定値" };
        private DataGridViewContentAlignment[] alig_cnf = new DataGridViewContentAlignment[]
            {
                     DataGridViewContentAlignment.MiddleCenter,  DataGridViewContentAlignment.MiddleLeft, 
                    DataGridViewContentAlignment.MiddleCenter
            };
        private int[] clm_size_cnf = new int[]
        {
            5, 12, 20
        };
        /// <summary>
        /// Shared by both setup methods, each of which overwrites these colors before passing them
        /// to class_dgv.
        /// </summary>
        private Color HBG_CL, DBG_CL_DEFAULT;

        private string[] para_name = new string[]
        {
            "LOG_MODE", "LOG_PATH", "LOG_FILE", "LOG_SIZE", "LOG_LIFE", 
            "INFO_FILE", "BKUP_PATH", "PP_COUNT", "FPP_COUNT", "RCP_COUNT", 
            "CAR_COUNT", "CAR_CAPCITY", "SUBST_COUNT", "CJ_COUNT", "PRJ_COUNT", 
            "TRACE_COUNT", "SPOOL_PATH", "COMM_PORT", "COMM_DEVICE", "S1F13_SEND", 
            "MON_ENABLE", "MON_PORT", "MON_DEVICE", ""
        };
        
        private void setup_dgvCnf()
        {
            HBG_CL = Color.FromArgb(255, 164, 255);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

            dgvCnf.RowCount = ROW_CNF_COUNT;
            class_dgv.setup_dgv_width(dgvCnf, N_CLM_CNF, clm_size_cnf, ROW_CNF_COUNT, class_dgv.DEFAULT_ROWS);

            class_dgv.setup_datagridview(dgvCnf, N_CLM_CNF, class_dgv.DEFAULT_ROWS, 8,
                class_dgv.ROW_HEIGHT, false, clm_size_cnf, header_cnf, alig_cnf, HBG_CL, DBG_CL_DEFAULT);
            class_dgv.setup_dgv_height(dgvCnf, ROW_CNF_COUNT, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            labCnf.Top = class_control_constant.LAB_MAIN_OFFSET + class_control_constant.LAB_T_OFFSET + 16;
            labCnf.Left = 4;

            dgvCnf.Top = labCnf.Top + labCnf.Height;

            // Column 0 gets row numbers 1 to 23 and column 1 the parameter names; column 2 is
            // filled later by show_cnf_info.
            set_item_number(dgvCnf, ROW_CNF_COUNT);

            // Height fits the label, the grid, the menu and title bars, plus two 4-pixel margins.
            this.Height = labCnf.Height + dgvCnf.Height + class_control_constant.MENU_BAR_H + class_control_constant.TITLE_BAR_H + 4 + 4;
        }
        private void set_item_number(DataGridView dgv, int count)
        {
            for (int i = 0; i < count; i++)
            {
                dgv[0, i].Value = (i + 1).ToString();
                dgv[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                dgv[1, i].Value = para_name[i];
                dgv[1, i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }
        }
        #endregion
        #region "dgvUMsg"
        private string[] header_umsg = new string[] { "番号", "ｽﾄﾘｰﾑ(S)", "ﾒｯｾｰｼﾞID(SxFy)" };
        private DataGridViewContentAlignment[] alig_umsg = new DataGridViewContentAlignment[]
            {
                        DataGridViewContentAlignment.MiddleCenter,  DataGridViewContentAlignment.MiddleLeft, 
                        DataGridViewContentAlignment.MiddleCenter
            };
        private int[] clm_size_umsg = new int[]
        {
            5, 9, 30
        };
        private void show_cnf_info()
        {
            string[] buf = new string[100];
            // Line i of the configuration file becomes the value of row i. A read count of zero or
            // less leaves earlier values in place, and lines past the last grid row are dropped.
            int no = class_hist.read_file(class_hist.eng_config_file, ref buf, 100);
            if (no <= 0) return;

            for (int i = 0; i < no && i < dgvCnf.RowCount; i++)
            {
                dgvCnf[2, i].Value = buf[i];
                dgvCnf[2, i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }
        }
        private void setup_dgvUMsg(int count)
        {
            HBG_CL = Color.FromArgb(255, 223, 239);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

            dgvUMsg.RowCount = ROW_UMSG_COUNT;
            class_dgv.setup_dgv_width(dgvUMsg, N_CLM_UMSG, clm_size_umsg, count, class_dgv.DEFAULT_ROWS);

            class_dgv.setup_datagridview(dgvUMsg, N_CLM_UMSG, class_dgv.DEFAULT_ROWS, 8,
                class_dgv.ROW_HEIGHT, false, clm_size_umsg, header_umsg, alig_umsg, HBG_CL, DBG_CL_DEFAULT);
            class_dgv.setup_dgv_height(dgvUMsg, count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            // Places the label and grid right of dgvCnf, so this must run after setup_dgvCnf has
            // fixed dgvCnf's width; the form width then grows to fit.
            dgvUMsg.Left = labUMsg.Left = dgvCnf.Left + dgvCnf.Width + 4;

            labUMsg.Top = class_control_constant.LAB_MAIN_OFFSET + class_control_constant.LAB_T_OFFSET + 16;

            dgvUMsg.Top = labUMsg.Top + labUMsg.Height;

            for (int i = 0; i < count; i++)
            {
                dgvUMsg[0, i].Value = (i + 1).ToString();
                dgvUMsg[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            this.Width = dgvUMsg.Left + dgvUMsg.Width + 10;
        }
        private void show_umsg_info()
        {
            string[] buf = new string[100];

            int no = class_hist.read_file(class_hist.eng_user_msg, ref buf, 100);
            if (no <= 0) return;

            int line = no;

            int ind = 0;

            int lcount = Convert.ToInt32(buf[ind++]);

            // Re-sizes and re-numbers the grid for the count read from the file.
            setup_dgvUMsg(lcount);

            for (int i = 0; i < lcount; i++)
            {
                int id = Convert.ToInt32(buf[ind++]);

                dgvUMsg[1, i].Value = "S" + id.ToString();
                dgvUMsg[1, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                int allfunc = Convert.ToInt32(buf[ind++]);
                string s = "";
                for (int j = 0; j < allfunc; j++)
                {
                    if (j > 0) s += ", ";
                    s += "S" + id.ToString() + "F" + buf[ind++];
                }
                dgvUMsg[2, i].Value = s;
                dgvUMsg[2, i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }
        }
        #endregion
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            const int ID_GRID_SAVED = 3043;
            const int WM_BOOT = 4000;

            // Every message, including the two handled here, is still passed to base.WndProc.
            switch (m.Msg)
            {
                case ID_GRID_SAVED:
                    break;
                case WM_BOOT:
                    // A zero LParam starts the configuration step (tagx 2); any other value starts
                    // the user message step (tagx 4).
                    if (((IntPtr)m.LParam) == (IntPtr)0)
                    {
                        tagx = 2;
                        menuRefresh_Click(null, null);
                    }
                    else
                    {
                        tagx = 4;
                        menuRefresh_Click(null, null);
                    }
                    break;
            }
            base.WndProc(ref m);
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is one-shot: it is disabled here and only fires again when a failed send
            // rearms it.
            timer1.Enabled = false;
            // Grids are built only while tagx is still 0, so retry ticks skip setup.
            if (tagx == 0)
            {
                setup_dgvCnf();
                setup_dgvUMsg(ROW_UMSG_COUNT);
            }
            // Every tick, including each 2-second retry, restarts the sequence with the (99, 1)
            // send.
            tagx = 1;
            menuRefresh_Click(sender, e);
        }

        private void menuRefresh_Click(object sender, EventArgs e)
        {
            // No case handles tagx 3, so a refresh while (99, 11) is pending does nothing.
            switch (tagx)
            {
                case 1:
                    int ret = class_send_msg.send_SECS2_msg(99, 1);
                    // A nonzero return is treated as a failed send and retried through the timer
                    // after 2 seconds.
                    if (ret != 0)
                    {
                        timer1.Interval = 2000;
                        timer1.Enabled = true;
                    }
                    break;
                case 2:
                    // The configuration grid is filled before (99, 11) is sent, so it shows even
                    // if that send fails.
                    show_cnf_info();
                    tagx = 3;
                    ret = class_send_msg.send_SECS2_msg(99, 11);
                    if (ret != 0)
                    {
                        timer1.Interval = 2000;
                        timer1.Enabled = true;
                    }
                    else
                    {
                        // User messages are not displayed yet; case 4 runs on the next WM_BOOT
                        // with nonzero LParam or the next refresh.
                        tagx = 4;
                    }
                    break;
                case 4:
                    // After the user messages are shown, tagx returns to 1, so the next refresh
                    // sends (99, 1) again.
                    show_umsg_info();
                    tagx = 1;
                    break;
            }
        }

        private void menuHtmlCnf_Click(object sender, EventArgs e)
        {
            // Exports the configuration grid under a fixed file name and title; each export
            // overwrites the same name.
            class_dgv_file.make_html_file(dgvCnf, "EQ_conf.html", "装置定義情報一覧表");
        }

        private void menuHtmlUMsg_Click(object sender, EventArgs e)
        {
            class_dgv_file.make_html_file(dgvUMsg, "user_pro_msg.html", "ﾕｰｻﾞ処理SECSIIﾒｯｾｰｼﾞ情報一覧表");
        }

        private void menuCsvCnf_Click(object sender, EventArgs e)
        {
            class_dgv_file.save_dgv_file(dgvCnf, "EQ_conf.csv", class_control_constant.HISTORY_LIST);
        }

        private void menuCsvUMsg_Click(object sender, EventArgs e)
        {
            class_dgv_file.save_dgv_file(dgvUMsg, "user_pro_msg.csv", class_control_constant.HISTORY_LIST);
        }

        private void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which unregisters the form and closes the linked search
            // form.
            Close();
        }
    }
}

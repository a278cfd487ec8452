/*
 * Shows a communication driver's settings, ports and devices in three grids, filled from a config
 * file and a status file that class_hist reads. Load starts a 10 ms one-shot timer whose first
 * tick builds the grids and then runs menuRefresh_Click, a small state machine kept in tagx: state
 * 1 sends request (99,21), state 2 shows the config and sends (99,31), and state 4 shows config
 * and status and returns to 1. Window message 4000 moves the machine to state 2 or 4 and runs it
 * at once. When a send returns nonzero, the timer is re-armed at 2000 ms to try again. File menu
 * items save each grid as HTML or CSV.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace PrinoRix
{
    public partial class formDshDr2 : Form
    {
        /// <summary>
        /// Driver grid columns: 0 is the row number, 1 the item name from para_name, 2 the value.
        /// </summary>
        private const int N_CLM_DRV = 3;    //定義情報カラム数
        private const int CLM_DRV_NAME = 1;    //項目
        private const int CLM_DRV_VALUE = 2;    //状態
        /// <summary>
        /// Ten rows match the ten named entries of para_name; rows 0-7 take config values and rows
        /// 8-9 take status values.
        /// </summary>
        private const int ROW_DRV_COUNT = 10;    //定義情報行数


        /// <summary>
        /// Column 0 is the row number and columns 1-16 follow the CLMP_ constants; header_port,
        /// alig_port and clm_size_port each hold 17 entries to match.
        /// </summary>
        private const int N_CLM_PORT = 17;    //ポート情報カラム数
        private const int CLMP_PORT = 1;    //ポート
        private const int CLMP_MODE = 2;    //モード
        private const int CLMP_TCP_PORT = 3;    //TCP
        private const int CLMP_IP = 4;    //IP
        private const int CLMP_T3 = 5;    //T3
        private const int CLMP_T5 = 6;    //T5
        private const int CLMP_T6 = 7;    //T6
        private const int CLMP_T7 = 8;    //T7
        private const int CLMP_T8 = 9;    //T8
        private const int CLMP_LINK = 10;    //LINK
        private const int CLMP_S9FX = 11;    //S9FX
        private const int CLMP_S9F1 = 12;    //S9F1
        private const int CLMP_S9F9 = 13;    //S9F9
        private const int CLMP_S9F11 = 14;    //S9F11
        private const int CLMP_PORT_STATE = 15;    //PORT STATE
        private const int CLMP_SELECT_STATE = 16;    //SELECT STATE
        /// <summary>
        /// Row count used only for the first layout, before the config file gives the real port
        /// count.
        /// </summary>
        private const int ROW_PORT_COUNT = 4;    //ポート情報行数

        /// <summary>
        /// Column 0 is the row number; header_device, alig_device and clm_size_device each hold 5
        /// entries.
        /// </summary>
        private const int N_CLM_DV = 5;    //ﾃﾞﾊﾞｲｽ情報カラム数
        private const int CLMD_DV = 1;    //DEVICE
        private const int CLMD_SESSION = 2;    //SESSION ID　
        private const int CLMD_PORT = 3;    //LINKED PORT
        private const int CLMD_STATE = 4;    //DEVICE STATE
        /// <summary>
        /// Row count used only for the first device grid layout, before the config file gives the
        /// real count.
        /// </summary>
        private const int ROW_DV_COUNT = 4;    //ポート情報行数


        /// <summary>
        /// Must be set by whoever creates this form before Load runs, since Load and FormClosing
        /// call it without a null check.
        /// </summary>
        public formMain fm;
        /// <summary>
        /// Each setup method overwrites both colours before passing them to
        /// class_dgv.setup_datagridview, so they only carry the last grid's colours.
        /// </summary>
        private Color HBG_CL;
        private Color DBG_CL_DEFAULT;

        /// <summary>
        /// Handed back to fm.del_form_list on closing; it is set from outside the form.
        /// </summary>
        public int form_index = 0;
        /// <summary>
        /// Optional companion form; when set it is closed together with this one.
        /// </summary>
        public formSearch f_src = null;
        /// <summary>
        /// Refresh state: 0 until the first timer tick has built the grids, 1 to send the first
        /// request, 2 to show config and send the status request, 4 to show config and status.
        /// </summary>
        private int tagx = 0;
        private string[] header_drv = { "番号", "項目", "設定値/状態" };
        private DataGridViewContentAlignment[] alig_drv =
        { 
            DataGridViewContentAlignment.MiddleCenter,	//0
            DataGridViewContentAlignment.MiddleLeft,	//1
            DataGridViewContentAlignment.MiddleCenter,	//2
        };
        private int[] clm_size_drv = { 5, 16, 32 };

        /// <summary>
        /// Labels for column 1 of the driver grid, indexed by row; with ROW_DRV_COUNT at 10 the
        /// trailing empty entry is never reached.
        /// </summary>
        private string[] para_name =
                {
		"MAX_MSG_SIZE"  ,             //  0  送信最大メッセージ長
		"MAX_TRANSACTION"  ,         //  1  最大上位トランザクション数
		"LOG_MODE"  ,                 //  2  ﾛｸﾞ出力ﾓｰﾄﾞ LOG_LIFE, LOG_LINE, LOG_FILE
		"LOG_LIFE"  ,                 //  3  ログ過保存期間、日単位
		"LOG_LINE"  ,                 //  4  １行の最大文字数
		"LOG_FILE"  ,                 //  5  ログ最大保存ファイル数
        "MON_PORT"  ,                 //  6  広報ポート番号
        "LOG_LEVEL"  ,                 //  7  ログレベル
        "STATE"     ,                 //  8  入出力許可状態
        "FREE_TRANSACTION"  ,         //  9  空きトランザクション数
        ""  
                };

        /// <summary>
        /// Hold the counts last read from the config file.
        /// </summary>
        private int port_count = 1;
        private int device_count = 1;

         private string[] header_port =
        { 
            "番号", "PORT", "MODE", "TCP-PORT", "IP", 
            "T3", "T5", "T6", "T7", "T8",
            "LINKTEST", "S9FX", "S9F1", "S9F9", "S9F11", "PORT STATUS", "SELECT STATE"
        };

        private DataGridViewContentAlignment[] alig_port =
        { 
            DataGridViewContentAlignment.MiddleCenter,	//0
            DataGridViewContentAlignment.MiddleCenter,	//1
            DataGridViewContentAlignment.MiddleCenter,	//2
            DataGridViewContentAlignment.MiddleCenter,	//3
            DataGridViewContentAlignment.MiddleCenter,	//4
            DataGridViewContentAlignment.MiddleCenter,	//5
            DataGridViewContentAlignment.MiddleCenter,	//6
            DataGridViewContentAlignment.MiddleCenter,	//7
            DataGridViewContentAlignment.MiddleCenter,	//8
            DataGridViewContentAlignment.MiddleCenter,	//9
            DataGridViewContentAlignment.MiddleCenter,	//10
            DataGridViewContentAlignment.MiddleCenter,	//11
            DataGridViewContentAlignment.MiddleCenter,	//12
            DataGridViewContentAlignment.MiddleCenter,	//13
            DataGridViewContentAlignment.MiddleCenter,	//14
            DataGridViewContentAlignment.MiddleCenter,	//15
            DataGridViewContentAlignment.MiddleCenter	//16
        };
        private int[] clm_size_port = { 5, 6, 8, 8, 12, 7, 7, 7, 7, 7, 8, 5, 5, 5, 5, 12, 12};

        private string[] header_device =
        { 
            "番号", "DEVICE", "SESSION ID", "LINKED PORT", "DEVICE STATUS"
        };

        private DataGridViewContentAlignment[] alig_device =
        { 
            DataGridViewContentAlignment.MiddleCenter,	//0
            DataGridViewContentAlignment.MiddleCenter,	//1
            DataGridViewContentAlignment.MiddleCenter,	//2
            DataGridViewContentAlignment.MiddleCenter,	//3
            DataGridViewContentAlignment.MiddleCenter	//4
        };
        private int[] clm_size_device = { 5, 6, 12, 12, 14 };


        public formDshDr2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grids are not built here; the short timer defers that to its first tick, after Load
        /// has returned.
        /// </summary>
        private void formDshDr2_Load(object sender, EventArgs e)
        {
            formMain.set_icon(this);
            fm.add_form_list(this);

            timer1.Interval = 10;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Unregisters the form from fm, and sets close_req on the companion form before closing
        /// it.
        /// </summary>
        private void formDshDr2_FormClosing(object sender, FormClosingEventArgs e)
        {
            fm.del_form_list(form_index, this);
            fm.reset_DshDr2();

            if (f_src != null)
            {
                f_src.close_req = 1;
                f_src.Close();
            }
        }

        /// <summary>
        /// Disabling first makes the timer one-shot; only menuRefresh_Click re-arms it, after a
        /// failed send.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;

            // Grid setup happens on the first tick only, in Drv, Port, Dv order, because each
            // layout reads the position of the grid above it.
            if (tagx == 0)
            {
                setup_dgvDrv();
                setup_dgvPort(ROW_PORT_COUNT);
                setup_dgvDv(ROW_DV_COUNT);
            }
            // Setting 1 on every tick means a retry after a failed (99,31) send restarts from the
            // (99,21) request, not from state 2.
            tagx = 1;

            menuRefresh_Click(sender, e);
        }

        /// <summary>
        /// Builds the driver grid, stacks its label and grid below the menu, fills numbers and
        /// names, and sizes the form to fit.
        /// </summary>
        private void setup_dgvDrv()
        {
            HBG_CL = Color.FromArgb(45, 255, 45);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

            // Gives 23 rows (10 + 13) before the class_dgv helpers run, so indexes 0-9 used by
            // set_item_number and show_status_info exist.
            this.dgvDrv.RowCount = ROW_DRV_COUNT + 13; //短縮エリア

            //カラム幅を設定 
            class_dgv.setup_dgv_width(dgvDrv, N_CLM_DRV, clm_size_drv, 
                                 ROW_DRV_COUNT, class_dgv.DEFAULT_ROWS);

            //datagridview初期設定
            class_dgv.setup_datagridview(dgvDrv, N_CLM_DRV, class_dgv.DEFAULT_ROWS,
                                    8,
                                    class_dgv.ROW_HEIGHT, false, clm_size_drv, 
                                    header_drv, alig_drv, HBG_CL, DBG_CL_DEFAULT);

            class_dgv.setup_dgv_height(dgvDrv, ROW_DRV_COUNT, class_dgv.DEFAULT_ROWS,
                                        class_dgv.ROW_HEIGHT);

            this.labDrv.Top = class_control_constant.LAB_MAIN_OFFSET
                            + class_control_constant.LAB_T_OFFSET
                            + 16;
            this.labDrv.Left = 4;

            this.dgvDrv.Top = this.labDrv.Top + this.labDrv.Height;

            set_item_number(dgvDrv, ROW_DRV_COUNT);

            this.Height = labDrv.Height + dgvDrv.Height 
                        + class_control_constant.MENU_BAR_H
                        + class_control_constant.TITLE_BAR_H + 4 + 4;
        }

        /// <summary>
        /// Writes the 1-based number into column 0 and para_name[i] into column 1; count must not
        /// exceed para_name's 11 entries or the grid's rows.
        /// </summary>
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

        /// <summary>
        /// Reads the config file into para; a result of zero or less leaves every grid as it was.
        /// </summary>
        private void show_drv_info()
        {
            int c;
            int i;
            string[] para = new string[256];
            int n = class_hist.read_file(class_hist.dshdr2_config_file, ref para, 256);

            if (n <= 0) return;

            dgvDrv.Left = 0;

            // c and i move together, so the loop stops at 8 and the port section begins at
            // para[8]; rows 8 and 9 stay free for status values.
            for (c = 0, i = 0; c < 8 && c < dgvDrv.RowCount; c++, i++)
            {
                dgvDrv[2, c].Value = para[i];
                dgvDrv[2, c].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }

            show_port_def(para, i, n);
        }

        /// <summary>
        /// para[i] holds the port count and each port then uses 17 entries: 4 shown, 2 skipped, T3,
        /// 1 skipped, then 9 shown. With 2 ports starting at i = 8, port 0 uses 9-25, port 1 uses
        /// 26-42, and the device count is at 43.
        /// </summary>
        private void show_port_def(string[] para, int i, int n)
        {
            int m = Convert.ToInt32(para[i++]);
            // setup_dgvPort rebuilds the port grid sized for m rows and re-lays out the form; Left
            // is then set to 0 after it.
            port_count = m;
            setup_dgvPort(m);

            dgvPort.Left = 0;
            class_dgv.setup_dgv_align(dgvPort, m, alig_port, N_CLM_PORT);


            for (int c = 0; c < m; c++)
            {
                dgvPort[CLMP_PORT, c].Value = para[i++];
                dgvPort[CLMP_MODE, c].Value = para[i++];
                dgvPort[CLMP_TCP_PORT, c].Value = para[i++];
                dgvPort[CLMP_IP, c].Value = para[i++];

                i += 2;

                dgvPort[CLMP_T3, c].Value = para[i++];

                i++;

                dgvPort[CLMP_T5, c].Value = para[i++];
                dgvPort[CLMP_T6, c].Value = para[i++];
                dgvPort[CLMP_T7, c].Value = para[i++];
                dgvPort[CLMP_T8, c].Value = para[i++];
                dgvPort[CLMP_LINK, c].Value = para[i++];
                dgvPort[CLMP_S9FX, c].Value = para[i++];
                dgvPort[CLMP_S9F1, c].Value = para[i++];
                dgvPort[CLMP_S9F9, c].Value = para[i++];
                dgvPort[CLMP_S9F11, c].Value = para[i++];


            }

            // Passes the index just past the last port so the device section is read from there.
            show_device_def(para, i, n);
        }

        /// <summary>
        /// para[i] holds the device count and each device uses 3 entries: name, session number and
        /// linked port.
        /// </summary>
        private void show_device_def(string[] para, int i, int n)
        {
            int m = Convert.ToInt32(para[i++]);

            device_count = m;

            setup_dgvDv(m);

            dgvDv.Left = 0;
            class_dgv.setup_dgv_align(dgvDv, m, alig_device, N_CLM_DV);

            for (int c = 0; c < m; c++)
            {
                dgvDv[CLMD_DV, c].Value = para[i++];   //DEVICE

                // The session number is read as a decimal integer and shown as 4 upper-case hex
                // digits, so "26" becomes "001A".
                int tmp = Convert.ToInt32(para[i++]);
                dgvDv[CLMD_SESSION, c].Value = tmp.ToString("X4");   //SESSION

                dgvDv[CLMD_PORT, c].Value = para[i++];   //PORT
            }
        }

        /// <summary>
        /// Rebuilds the port grid for count rows, places its label 4 pixels below the driver grid
        /// and the grid under the label, numbers the rows, and sets form width from the grid's
        /// right edge.
        /// </summary>
        private void setup_dgvPort(int count)
        {
            HBG_CL = Color.FromArgb(155, 255, 156);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

            // RowCount is always 10 here, whatever count is; count only drives the width and
            // height helpers and the numbering.
            this.dgvPort.RowCount = ROW_PORT_COUNT + 6; //短縮エリア

            //カラム幅を設定 
            class_dgv.setup_dgv_width(dgvPort, N_CLM_PORT, clm_size_port,
                                 count, class_dgv.DEFAULT_ROWS);

            //datagridview初期設定
            class_dgv.setup_datagridview(dgvPort, N_CLM_PORT, class_dgv.DEFAULT_ROWS,
                                    8,
                                    class_dgv.ROW_HEIGHT, false, clm_size_port, 
                                    header_port, alig_port, HBG_CL, DBG_CL_DEFAULT);

            class_dgv.setup_dgv_height(dgvPort, count, class_dgv.DEFAULT_ROWS,
                                        class_dgv.ROW_HEIGHT);

            this.dgvPort.Left = 4;
            this.labPort.Left = 4;
            this.labPort.Top = dgvDrv.Top + dgvDrv.Height + 4;
            this.dgvPort.Top = this.labPort.Top + this.labPort.Height;

            for (int i = 0; i < count; i++)
            {
                dgvPort[0, i].Value = (i + 1).ToString();
                dgvPort[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            this.Width = dgvPort.Left + dgvPort.Width + 10;
            this.Height = dgvPort.Top + dgvPort.Height
                        + class_control_constant.MENU_BAR_H
                        + class_control_constant.TITLE_BAR_H + 4 + 4;
        }


        /// <summary>
        /// Rebuilds the device grid for count rows below the port grid and numbers them; it runs
        /// after setup_dgvPort, so its form height is the one that stays.
        /// </summary>
        private void setup_dgvDv(int count)
        {
            HBG_CL = Color.FromArgb(202, 255, 202);
            DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

            this.dgvDv.RowCount = ROW_DV_COUNT + 6; //短縮エリア

            //カラム幅を設定 
            class_dgv.setup_dgv_width(dgvDv, N_CLM_DV, clm_size_device,
                                       count, class_dgv.DEFAULT_ROWS);

            //datagridview初期設定
            class_dgv.setup_datagridview(dgvDv, N_CLM_DV, class_dgv.DEFAULT_ROWS,
                                    8,
                                    class_dgv.ROW_HEIGHT, false, clm_size_device,
                                    header_device, alig_device, HBG_CL, DBG_CL_DEFAULT);

            class_dgv.setup_dgv_height(dgvDv, count, class_dgv.DEFAULT_ROWS,
                                        class_dgv.ROW_HEIGHT);
            this.labDv.Left = 4;
            this.dgvDv.Left = 4;
            this.labDv.Top = dgvPort.Top + dgvPort.Height + 4;
            this.dgvDv.Top = this.labDv.Top + this.labDv.Height;

            for (int i = 0; i < count; i++)
            {
                dgvDv[0, i].Value = (i + 1).ToString();
                dgvDv[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            this.Height = dgvDv.Top + dgvDv.Height
                        + class_control_constant.MENU_BAR_H
                        + 4 + 4 + 4;
        }

        /// <summary>
        /// Reads the status file: two driver values for rows 8 and 9, then a port count with 3
        /// entries per port (first skipped) and a device count with 2 entries per device (first
        /// skipped).
        /// </summary>
        private void show_status_info()
        {
            int cc = 0;
            int row;
            string[] para = new string[200];

            int n = class_hist.read_file(class_hist.dshdr2_status_file, ref para, 200);
            
            if (n <= 0) return;

            dgvDrv[2, 8].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvDrv[2, 8].Value = para[cc++];
            dgvDrv[2, 9].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvDrv[2, 9].Value = para[cc++];

            // With 2 ports, the count is at para[2], port 0 uses 3-5, port 1 uses 6-8, and the
            // device count is at para[9].
            int m = Convert.ToInt32(para[cc++]);
            for (row = 0; row < m; row++)
            {

                cc++;
                dgvPort[CLMP_PORT_STATE, row].Value = para[cc++];
                dgvPort[CLMP_SELECT_STATE, row].Value = para[cc++];              
            }

            int k = Convert.ToInt32(para[cc++]);
            for (row = 0; row < k; row++)
            {
                cc++;
                dgvDv[CLMD_STATE, row].Value = para[cc++];
            }
        }


        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 4000:

                    int k = (int)m.LParam;
                    if (k == 0)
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

                case 3043:
                    break;
                default:
                    break;
            }
            base.WndProc(ref m);
        }


        /// <summary>
        /// Runs one step of the state keyed by tagx; state 0 and any other value do nothing, so a
        /// click before the first tick has no effect.
        /// </summary>
        private void menuRefresh_Click(object sender, EventArgs e)
        {
            int req;

            switch (tagx)
            {
                case 1:
                    // A nonzero result re-arms the timer for 2000 ms to resend; a zero result
                    // keeps state 1 and waits for message 4000.
                    req = class_send_msg.send_SECS2_msg(99, 21);
                    if (req != 0)
                    {
                        timer1.Interval = 2000;
                        this.timer1.Enabled = true;
                    }
                    else
                    {
                    }
                    break;

                case 2:
                    show_drv_info();
                    // After a zero result state 4 is set, but the status is shown only on the next
                    // refresh or message 4000.
                    req = class_send_msg.send_SECS2_msg(99, 31);
                    if (req != 0)
                    {
                        timer1.Interval = 2000;
                        this.timer1.Enabled = true;
                    }
                    else
                    {
                        tagx = 4;
                    }
                    break;

                case 4:
                    show_drv_info();
                    show_status_info();
                    // Back to 1 so the next refresh starts a new request cycle.
                    tagx = 1;
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// Saves the driver grid as HTML with a fixed file name and title; the port and device
        /// items below do the same for their grids.
        /// </summary>
        private void menuHtmlDrv_Click(object sender, EventArgs e)
        {
            class_dgv_file.make_html_file(dgvDrv, "dshdr2_conf.html", "DSHDR2 通信定義情報一覧表");
        }

        private void menuHtmlPort_Click(object sender, EventArgs e)
        {
            class_dgv_file.make_html_file(dgvPort, "dshdr2_port.html", "DSHDR2 ﾎﾟｰﾄ情報一覧表");
        }
        private void menuHtmlDevice_Click(object sender, EventArgs e)
        {
            class_dgv_file.make_html_file(dgvDv, "dshdr2_device.html", "DSHDR2 ﾃﾞﾊﾞｲｽ情報一覧表");
        }
        /// <summary>
        /// Saves the driver grid as CSV, passing HISTORY_LIST to save_dgv_file; the port and device
        /// handlers below differ only in grid and file name.
        /// </summary>
        private void menuCsvDrv_Click(object sender, EventArgs e)
        {
            class_dgv_file.save_dgv_file(dgvDrv, "dshdr2_conf.csv", class_control_constant.HISTORY_LIST);
        }
        private void menuCsvPort_Click(object sender, EventArgs e)
        {
            class_dgv_file.save_dgv_file(dgvPort, "dshdr2_port.csv", class_control_constant.HISTORY_LIST);
        }
        private void menuSsvDevice_Click(object sender, EventArgs e)
        {
            class_dgv_file.save_dgv_file(dgvDv, "dshdr2_device.csv", class_control_constant.HISTORY_LIST);
        }

        /// <summary>
        /// Close raises FormClosing, which unregisters the form and closes the companion form.
        /// </summary>
        private void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

   }
}

/*
 * Shows one SECS message history, chosen by hist_index, in a grid and keeps it current. On Load
 * the form registers itself in class_form_info and in formMain's list, sets its title and menus
 * from group_index, then starts timer_A. The first tick fills the grid while the form is hidden
 * and then shows it. Later ticks refresh only after window message 4010 or 4011 has set wmsg_flag.
 * Child windows (response view, search, attribute view) report back through window messages 4015,
 * 3043 and 4014, and closing undoes every registration made in Load.
 */
using System;
using System.Windows.Forms;

namespace PrinoRix
{
    public partial class formSecsMsg : Form
    {
        /// <summary>
        /// Index into cms.Items of the search entry, which set_search_menu adds after the menu is
        /// cleared; it is disabled while a search window is open and re-enabled by message 3043.
        /// </summary>
        private const int CMS_SEARCH = 0;
        public formMain fm = null;
        public int form_index = 0;
        public int group_index = 0;
        public int hist_index = 0;
        public int local_index = 0;
        public Form f_caller = null;
        /// <summary>
        /// Response window opened by menuRsp_Click; cleared when that window sends 4015 on closing.
        /// </summary>
        public formSecsMsg f_rsp = null;
        public IntPtr fh = IntPtr.Zero;
        public string title = "";
        /// <summary>
        /// Set to 1 by messages 4010/4011 while the grid is shown and auto refresh is not
        /// suppressed; timer_A_Tick refreshes and resets it to 0.
        /// </summary>
        private int wmsg_flag = 0;
        /// <summary>
        /// 0 until the first timer tick has done the initial fill, then 1 for good.
        /// </summary>
        private int ftag = 0;
        private formSearch f_src = null;
        private ContextMenuStrip cms = new ContextMenuStrip();
        /// <summary>
        /// Last cell position, set by cell clicks or by message 4014; menuAttrList_Click reads
        /// cur_row.
        /// </summary>
        private int cur_col = 0;
        private int cur_row = 0;
        private class_hist h_class = new class_hist();

        /*-------------*/
        /* constructor */
        /*-------------*/
        public formSecsMsg()
        {
            InitializeComponent();
        }

        #region イベントハンドラ
        //*************************************
        /*-----------*/
        /* 初期化処理 */
        /*-----------*/
        private void formSecsMsg_Load(object sender, System.EventArgs e)
        {
            //--------------------
            // 初期設定
            //--------------------
            formMain.set_icon(this);
            // Reading Handle makes sure the window handle exists, so fh holds a valid handle.
            fh = this.Handle;
            //表題設定
            class_form_info.set_form_secs_msg(hist_index, this);
            // The form was just registered under hist_index, so get_form_secs_msg can find it by
            // that key until FormClosing stores null there.
            this.Text = title = class_form_info.get_secs_msg_title(hist_index);
            // Returns local_index and writes group_index through ref; group_index then picks which
            // menus appear here and which notification path FormClosing takes.
            local_index = class_show_req_msg.get_active_index(hist_index, ref group_index);
            // Groups 1 and 3 offer a response view, which is keyed at hist_index + 200 (for
            // example, 12 gives 212); any window already open under that key is closed so only one
            // exists.
            if ((group_index == 1) || (group_index == 3))
            {
                menuRsp.Visible = true;

                //同時に同じ応答の要求を開いた場合の対策(現在は履歴が切り替わると応答形表示が終了する)
                int index = hist_index + 200;
                formSecsMsg f = class_form_info.get_form_secs_msg(index);
                if (f != null) f.Close();
            }
            else if(hist_index == 237)
            {
                // Only this history index shows the attribute list menu.
                menuAttrList.Visible = true;
                menuAttrList.Enabled = true;
            }
            else
            {
                // Other histories hide the response menu; menuAttrList keeps its designer setting.
                menuRsp.Visible = false;
            }

            //ﾌｫｰﾑのﾘｽﾄに登録
            fm.add_form_list(this);

            //コントロール属性の設定
            setup_control();

            //クライアント領域の初期位置設定
            dgv.Top = 0;
            dgv.Left = 0;

            // Short first interval: the first tick performs the initial fill, after controls are
            // set up and the grid is placed at the top left.
            timer_A.Interval = class_control_constant.INIT_INTERVAL;
            timer_A.Enabled = true;
        }

        /*--------------------*/
        /* フォームクローズ   */
        /*--------------------*/
        private void formSecsMsg_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            //-------------------
            // 表示更新タイマー停止
            //-------------------
            timer_A.Enabled = false;

            //-------------------
            // 各ﾌｫｰﾑで保持している情報の削除
            //-------------------
            fm.del_form_list(form_index, this);
            // Clears the registration made in Load so lookups by hist_index no longer find this
            // closing form.
            class_form_info.set_form_secs_msg(hist_index, null);

            //-------------------
            // 子ﾌｫｰﾑの終了
            //-------------------
            if (f_src != null)
            {
                // The search form gets close_req = 1 before Close is called on it.
                f_src.close_req = 1;
                f_src.Close();
            }

            //-------------------
	        // 属性情報表示/属性一覧表表示/履歴一覧表表示を
            // 終了したことを通知する
            //-------------------
            if((group_index == 1)||(group_index == 3))
            {
                // Detaching the response window's caller keeps it from sending 4015 to this form
                // after it is gone.
                class_show_req_msg.reset_class_active(hist_index);
                if(f_rsp != null) 
                {                 
                    f_rsp.f_caller = null;
                }
            }
            else
            {
                if(f_caller != null)
                {
                   // Tells the caller to re-enable its response menu and drop its f_rsp reference
                   // (see case 4015 in WndProc).
                   WinAPI.SendMessage(f_caller.Handle, 4015, 0, 0);
                }

                class_show_req_msg.set_class_active_x(hist_index, 0);
            }

            //--------------------
            // 履歴未表示の指定状態にする
            //--------------------
            class_form_info.set_secs_msg_form_enable_list(hist_index, false);
        }

        /*-------------------*/
        /* タイマー A 定周期 */
        /*-------------------*/
        private void timer_A_Tick(object sender, System.EventArgs e)
        {

            // The timer is stopped during the first fill so no tick re-enters; the form stays
            // hidden until menuRefresh_Click shows it, then the timer restarts at
            // REFRESH_INTERVAL.
            if (ftag == 0)
            {
                this.Visible = false;
                timer_A.Enabled = false;
                menuRefresh_Click(sender, e);
                ftag = 1;
                this.Focus();

                timer_A.Interval = class_control_constant.REFRESH_INTERVAL;
                timer_A.Enabled = true;
            }
            else
            {
                // Several 4010/4011 messages within one interval produce just one refresh here.
                if ((wmsg_flag != 0) && (menuStartRefresh.Checked == false))
                {
                    menuRefresh_Click(sender, e);
                    wmsg_flag = 0;
                    timer_A.Interval = class_control_constant.REFRESH_INTERVAL;
                }
            }
        }

        /*----------------*/
        /* コントロールの設定 */
        /*----------------*/
        private void setup_control()
        {
            // The last two arguments are passed as null for this form.
            class_dgv.setup_control_msg(this, menuMain, pnlMain, dgv, null, null);

            //------------------
            // テキストボックスコンテキストメニューの設定
            //------------------
            cms.Name = "menuCmsAttr";
            cms.Items.Clear();
            // menuSearch.Click is also wired in the designer and again on the next line, so one
            // menu click can run menuSearch_Click twice; the f_src check at its top makes the
            // second call return at once.
            class_dgv.set_search_menu(cms, menuSearch_Click);
            menuSearch.Click += this.menuSearch_Click;

            //--------------------
            // コンテキストメニュー
            //--------------------
            dgv.ContextMenuStrip = cms;
        }

        /*-----------------*/
        /* 表示更新        */
        /*-----------------*/
        private void menuRefresh_Click(object sender, System.EventArgs e)
        {

            // Rebuilds the grid contents for hist_index; the code below only chooses selection and
            // scroll position.
            class_show_req_msg.show_req_msg(this, dgv, hist_index);

            dgv.ClearSelection();

            class_hist h = new class_hist();

            // Direction 0 scans upward from the last row to the last row whose column 0 is
            // non-null and non-empty. Example: with 10 rows where rows 7–9 are blank, n ends at 6,
            // and that row is selected and scrolled to the top. If every row is blank, n becomes
            // -1 and is clamped to 0.
            if (h.get_direction() == 0) //履歴を常時更新
            {
                int n = dgv.RowCount - 1;
                while (n >= 0)
                {
                    if (dgv[0, n].Value == null)
                    {
                        n--;
                        continue;
                    }

                    if (dgv[0, n].Value.ToString() != "") break;
                    n--;
                }

                if (n < 0) n = 0;

                dgv[0, n].Selected = true;
                dgv.FirstDisplayedScrollingRowIndex = n; //表示先頭行を変更する。
                dgv.FirstDisplayedScrollingColumnIndex = 0;//表示先頭列を変更する。

            }
            else
            {
                // Any other direction selects and shows the first row.
                dgv[0, 0].Selected = true;
                dgv.FirstDisplayedScrollingRowIndex = 0; //表示先頭行を変更する。
                dgv.FirstDisplayedScrollingColumnIndex = 0;//表示先頭列を変更する。

            }

            // The grid is made visible here, which lets messages 4010/4011 start setting
            // wmsg_flag.
            this.AutoScroll = false;
            pnlMain.AutoScroll = false;
            dgv.Visible = true;
            this.Visible = true;
        }

        private void menuStartRefresh_Click(object sender, System.EventArgs e)
        {
            // Checked means automatic refresh is suppressed: ticks skip the refresh and 4010/4011
            // no longer set wmsg_flag.
            menuStartRefresh.Checked = !menuStartRefresh.Checked;
        }

        private void menuRsp_Click(object sender, System.EventArgs e)
        {
            // Stays disabled until the response window's FormClosing sends 4015 back to this form.
            menuRsp.Enabled = false;
            formSecsMsg f = new formSecsMsg();
            f.fm = fm;
            f.f_caller = this;
            f_rsp = f;
            // The response history is keyed 200 above this request history, the same key Load
            // checks.
            f.hist_index = hist_index + 200;
            f.Show();
        }

        private void menuSearch_Click(object sender, System.EventArgs e)
        {
            // Allows one search window at a time; it is cleared when message 3043 arrives.
            if(f_src != null)return;
            f_src = new formSearch();
            f_src.set_caller_form(this);
            f_src.set_dgv(dgv);
            f_src.Show();
            cms.Items[CMS_SEARCH].Enabled = false;
        }

        private void menuHtml_Click(object sender, System.EventArgs e)
        {
            // The output file name and heading both come from the request message id.
            string s = class_form_info.get_req_msgid(hist_index) + ".html";
            string s1 = class_form_info.get_req_msgid(hist_index) + " 一覧表";
            class_dgv_file.make_html_file(dgv, s, s1);
        }

        private void menuCsv_Click(object sender, System.EventArgs e)
        {
            string s = class_form_info.get_req_msgid(hist_index) + ".csv";

            // HISTORY_LIST is passed as the save format for the grid.
            class_dgv_file.save_dgv_file(dgv, s, class_control_constant.HISTORY_LIST);
        }

        private void menuExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {

                case 4014:
                    // Message 4014 carries the column in WParam and the row in LParam.
                    cur_col = (int)m.WParam;
                    cur_row = (int)m.LParam;
                    break;

                // Search window closed: forget it and re-enable the context menu entry.
                case 3043:
                    f_src = null;
                    cms.Items[CMS_SEARCH].Enabled = true;
                    break;

                case 4015: //応答形表示終了通知
                    menuRsp.Enabled = true;
                    f_rsp = null;
                    break;

                case 4010:
                    // Before the first fill the grid is hidden, so these messages are ignored; the
                    // refresh itself waits for the next timer tick.
                    if (dgv.Visible == true)
                    {
                        if (menuStartRefresh.Checked == false)
                        {
                            wmsg_flag = 1;
                        } 
                    }
                    break;
                case 4011:
                    if (dgv.Visible == true)
                    {
                        if (menuStartRefresh.Checked == false)
                        {
                            wmsg_flag = 1;
                        }
                    }
                    break;

                case 4013:
                    break;

                case 4012:
                    break;
            }
            // Every message, handled or not, is passed on to the base handler.
            base.WndProc(ref m);
        }

        /*-------------------*/
        /* 行移動時の動作処理 */
        /*-------------------*/
        private void dgv_SelectionChanged(object sender, System.EventArgs e)
        {
            int n = 0;

            n = cur_row;
        }

        /*--------------------------*/
        /* セルクリックイベント処理 */
        /*--------------------------*/
        private void dgv_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Clicks on a header give -1 here, and menuAttrList_Click rejects that value.
            cur_row = e.RowIndex;
            cur_col = e.ColumnIndex;
        }

        #endregion

        #region 属性履歴一覧

        /* ---------------------- */
        /* 属性一覧表メニュー設定 */
        /* ---------------------- */
        public class_cj_hist_attr a_list = null;
        /// <summary>
        /// Each call replaces a_list with a new, empty instance.
        /// </summary>
        public void menuAttrListEnable(bool b)
        {
            menuAttrList.Visible = b;
            a_list = new class_cj_hist_attr();
        }


        private void menuAttrList_Click(object sender, System.EventArgs e)
        {
             // Column 1 of the clicked row holds the time string used as the lookup key; invalid
             // rows or empty cells do nothing.
             if (cur_row < 0 || cur_row >= dgv.RowCount || dgv[1, cur_row].Value == null) return;
             string h_time = dgv[1, cur_row].Value.ToString();
             string[] row = new string[16];
 
             // Held only around the lookup and released before any window opens; a negative n
             // means no entry matched, so nothing is shown.
             h_class.lock_hist("formSecsMsg.menuAttrList_Click()");
             int n = h_class.get_hist_data_by_time(hist_index, h_time, 16, row);
             h_class.unlock_hist("formSecsMsg.menuAttrList_Click()");
             if (n < 0) return;
 
             // Each click opens a new attribute window for this history index and time.
             formCjHistAttr f = new formCjHistAttr();
             f.f_secs_caller = this;
             f.fm = fm;
             f.hist_index = hist_index;
             f.hist_date = h_time;
             f.Show();
        }

        
        private void set_f_attr(formMain fom, 
                                formCjHistAttr f_attr,
                                class_cj_hist_attr attr_list, int x,
                                string title)
        {
            f_attr.title = title;
            // Copies entry x of each parallel list in attr_list, so x must be a valid index for
            // every one of these lists.
            f_attr.dt = attr_list.dt_list[x];
            f_attr.h_id = attr_list.h_id_list[x];
            f_attr.h_carin = attr_list.h_carin_list[x];
            f_attr.h_prjob = attr_list.h_prjob_list[x];
            f_attr.h_dcp = attr_list.h_dcp_list[x];
            f_attr.h_mobs = attr_list.h_mobs_list[x];
            f_attr.h_mos = attr_list.h_mos_list[x];
            f_attr.h_pevent = attr_list.h_pevent_list[x];
            f_attr.h_pcs = attr_list.h_pcs_list[x];
            f_attr.h_pom = attr_list.h_pom_list[x];
            f_attr.h_psl = attr_list.h_psl_list[x];
            f_attr.h_sm = attr_list.h_sm_list[x];

            f_attr.fm = fom;
        }

        #endregion
    }
}

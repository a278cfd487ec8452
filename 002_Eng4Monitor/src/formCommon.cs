/*
 * Shows one history list in a grid and keeps it current. On load the form registers itself in
 * class_form_info under hist_index, or under hist_index plus id_string for a per-item form, sets
 * its title and chooses which menus are shown, then starts timer_A. The first tick fills the grid
 * through menuRefresh_Click. Later ticks redraw only when WndProc has set wmsg_flag from a refresh
 * message and auto update is not checked off. The same class serves as a main list, its
 * all-changes list and per-id change lists; it opens those itself, and on closing they notify
 * their f_caller with a window message.
 */
using System;
using System.Windows.Forms;

using ZalvaLin;

namespace PrinoRix
{
    public partial class formCommon : Form
    {
        /// <summary>
        /// Position in cms.Items of the search entry. It is disabled while a search form is open
        /// and enabled again when WM_DSHCOMMON_DELETE_SEARCH_FORM arrives.
        /// </summary>
        private const int CMS_SEARCH = 0;
        public formMain fm = null;

        /// <summary>
        /// hist_index selects the list, its title and its menus; values at or above
        /// CHG_HISTORY_LIST are change-history variants. group_index is filled by reference in Load
        /// and decides which cleanup path FormClosing takes.
        /// </summary>
        public int hist_index, form_index = 0, group_index = 0, local_index = 0;

        /// <summary>
        /// Parent form that opened this one. When this form closes, the parent is sent
        /// WM_FORM_CLOSE_VARI_ITEM so it can enable its menu again.
        /// </summary>
        public Form f_caller = null;
        public IntPtr fh               = IntPtr.Zero;
        /// <summary>
        /// Child forms opened from this one. On a group 1 close their f_caller is set to null so
        /// they stop pointing back at a closed form.
        /// </summary>
        public formCommon f_chg        = null;
        public formRpLink f_rlink      = null;
        public formCjHistAttr f_r14_attr  = null;
        public formCjAttr f_cj_attr    = null;
        public formSubstHist f_loc_hist = null;

        /// <summary>
        /// Base id and name column numbers. The _x copies are recomputed by get_id_clm for
        /// change-history layouts before cells are read.
        /// </summary>
        public int id_clm  = 0, id_clm_x = 0, name_clm = 0, name_clm_x = 0;
        public string title = "";
        /// <summary>
        /// Non-empty only on a per-id change-history form; FormClosing and Load branch on it.
        /// </summary>
        public string id_string = "";
        public uint id_bin = 0;
        public string id_name = "";

        public class_cj_hist_attr a_list = new class_cj_hist_attr();
        private class_hist h_class = new class_hist();

        /// <summary>
        /// Non-zero marks a change-history form. Load then adds " (全体)" to the title when id_string
        /// is empty.
        /// </summary>
        public int chg_flag = 0;
        /// <summary>
        /// Set by WndProc when a redraw is requested, and cleared by timer_A_Tick once it has
        /// redrawn, so a burst of messages leads to a single refresh.
        /// </summary>
        private int wmsg_flag = 0;
        /// <summary>
        /// Zero until the first timer tick has done the initial load.
        /// </summary>
        private int ftag = 0;

        // 検索画面フォーム
        private formSearch f_src = null;

        // コンテキストメニューの生成
        private ContextMenuStrip cms = new ContextMenuStrip();

        /// <summary>
        /// Grid cell last clicked or reported through WM_FORM_NOTIFY. menuRefresh_Click restores
        /// it, and the detail menus read the current row from it.
        /// </summary>
        private int cur_col = 0;
        private int cur_row = 0;

        public formCommon()
        {
            InitializeComponent();
        }
        private void formCommon_Load_1(object sender, EventArgs e)
        {
            this.AutoScroll = false;
            formMain.set_icon(this);
            fh = this.Handle;
            // Main lists in the range 0..END_HIST_INDEX_NO allow an all-changes form only while
            // none is registered at hist_index + CHG_HISTORY_LIST.
            if ((hist_index >= 0) && (hist_index <= class_control_constant.END_HIST_INDEX_NO))
            {
                class_form_info.set_form_common(hist_index, this);
                title = this.Text = class_form_info.get_v_info_title(hist_index);
                formCommon f_com = class_form_info.get_form_common(hist_index + class_control_constant.CHG_HISTORY_LIST);
                if (f_com != null)
                    menuChgAll.Enabled = false;
                else
                    menuChgAll.Enabled = true;
            }
            else
            {
                // Outside that range, an empty id_string means the all-changes form, which offers
                // per-id history. A per-id form is registered by its id and hides both history
                // menus.
                if (id_string == "")
                {
                    class_form_info.set_form_common(hist_index, this);
                    menuChgAll.Enabled = false;
                    title = this.Text = class_form_info.get_v_info_title(hist_index);
                    if (chg_flag != 0) this.Text += " (全体)";
                    menuChgAll.Visible = false;
                    menuChgInd.Visible = true;

                }
                else
                {
                    title = this.Text = class_form_info.get_v_info_title(hist_index) + " - " + id_name;
                    class_form_info.set_id_form_list(hist_index, this, id_string);
                    menuChgAll.Visible = false;
                    menuChgInd.Visible = false;
                }
            }
            // The returned local index is stored, and group_index is set through ref for later use
            // in FormClosing.
            local_index = class_show_common.get_active_v_index(hist_index, ref group_index);
            fm.add_form_list(this);
            setup_control();
            //Common dgv Setting
            dgv.Top = 0;
            dgv.Left = 0;
            // Every detail menu is hidden first, then shown again only for the list types that
            // support it; link display is offered only when hist_index is 3.
            this.menuAttrList.Visible = false;
            this.menuLink.Visible = false;
            this.menuLocHist.Visible = false;
            if ((hist_index == class_control_constant.CJ_HISTORY_LIST) || (hist_index == class_control_constant.CHG_CJ_HISTORY_LIST))
            {
                this.menuAttrList.Visible = true;
                this.menuAttrList.Enabled = true;
            }
            if (hist_index == 3)
            {
                this.menuLink.Visible = true;
                this.menuLink.Enabled = true;
            }
            if ((hist_index == class_control_constant.SUBST_HISTORY_LIST))
            {
                this.menuLocHist.Visible = true;
                this.menuLocHist.Enabled = true;
            }
            // The first tick fires after INIT_INTERVAL and does the initial fill. Later ticks use
            // REFRESH_INTERVAL.
            this.timer_A.Interval = class_control_constant.INIT_INTERVAL;
            this.timer_A.Enabled = true;
        }

        private void formCommon_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped first so no tick redraws a form that is being torn down.
            timer_A.Enabled = false;
            fm.del_form_list(form_index, this);
            class_form_info.set_form_common(hist_index, null);
            if (f_src != null)
            {
                // close_req is set before Close so the search form can tell that a forced close is
                // under way.
                f_src.close_req = 1;
                f_src.Close();
            }
            if (group_index == 1)
            {
                class_show_common.set_v_class_active_x(hist_index, 0);
                if (f_rlink  != null) f_rlink.f_caller = null;
                if (f_chg    != null) f_chg.f_caller   = null;
                if (f_r14_attr  != null) f_r14_attr.f_caller = null;
                if (f_cj_attr != null) f_cj_attr.f_caller = null;
                if ( f_loc_hist != null ) f_loc_hist.f_caller = null;
            }
            else
            {
                // flag becomes 1 only for a per-id form that has a caller. In that case no message
                // is sent and only that id's active entry is removed. Otherwise the caller
                // receives wParam 0, which makes it enable menuChgAll again and clear its f_chg.
                int flag = 0;
                if ( f_caller != null )
                {
                    if ( id_string != "" ) flag = 1;
                    else WinAPI.SendMessage(f_caller.Handle, class_control_constant.WM_FORM_CLOSE_VARI_ITEM, flag, 0);
                }
                if ( flag == 1 )
                {
                    class_show_common.remove_v_ind_class_active(hist_index, id_string);
                }
                else
                {                  
                      class_show_common.set_v_class_active_x(hist_index, 0);
                }
            }
            class_show_common.set_v_class_active_x(hist_index, 0);
            // The registry entry is cleared by hist_index, while a per-id entry is deleted under
            // the index reduced by CHG_HISTORY_LIST together with its id.
            if ( id_string == "")
            {
                class_form_info.set_form_common(hist_index, null);
            }
            else class_form_info.del_id_form_list(hist_index - class_control_constant.CHG_HISTORY_LIST, id_string );
        }
        private void timer_A_Tick(object sender, EventArgs e)
        {
            // On the first tick the form is hidden while the grid loads; menuRefresh_Click makes
            // it visible again, so the form appears already filled. The timer is paused during
            // this load and then restarted with the regular interval.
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
                // Later ticks only consume a pending request. Nothing is redrawn unless a message
                // set wmsg_flag, and while auto update is checked off the request stays pending.
                if (wmsg_flag != 0)
                {
                    if (!menuStartRefresh.Checked )
                    {
                        menuRefresh_Click(sender, e);
                        wmsg_flag = 0;
                        timer_A.Interval = class_control_constant.REFRESH_INTERVAL;
                    }
                }
            }
        }
        private void setup_control()
        {
            // The shared helper lays out the menu, panel and grid. The context menu is then
            // rebuilt with the search item that CMS_SEARCH indexes.
            class_dgv.setup_control_msg(this, menuMain, pnlMain, dgv, null, null);

            cms.Name = "menuCmsAttr";
            cms.Items.Clear();
            class_dgv.set_search_menu(cms, new EventHandler(menuSearch_Click));
            // The designer also wires this handler, so one menu click runs menuSearch_Click twice.
            // Because of the f_src check, the second run returns at once.
            menuSearch.Click += new EventHandler(this.menuSearch_Click);
            dgv.ContextMenuStrip = cms;
        }
        // ヒストリ表示
        private void menuRefresh_Click(object sender, System.EventArgs e)
        {
            // The selected cell is saved before the grid is rebuilt and restored afterwards. It is
            // clamped at 0 and selected only if it still fits. Example: with cur_row 7, a reload
            // to 5 rows leaves nothing selected but keeps 7 for the next reload.
            int cur_row_s = cur_row, cur_col_s = cur_col;

            class_show_common.show_common_info( this, dgv, hist_index );
            this.AutoScroll = false;
            pnlMain.AutoScroll = false;
            this.Visible = true;
            cur_row = cur_row_s;
            cur_col = cur_col_s;
            if (cur_row < 0) cur_row = 0;
            if (cur_col < 0) cur_col = 0;
            dgv.ClearSelection();
            if ((cur_row < dgv.RowCount) && (cur_col < dgv.ColumnCount))
                dgv[cur_col, cur_row].Selected = true;
        }

        private void menuStartRefresh_Click(object sender, EventArgs e)
        {
            menuStartRefresh.Checked = !menuStartRefresh.Checked;
        }

        private void menuSearch_Click(object sender, EventArgs e)
        {
            // Only one search form at a time. f_src is reset when that form sends
            // WM_DSHCOMMON_DELETE_SEARCH_FORM.
            if ( f_src != null ) return;
            f_src = new formSearch();
            f_src.set_caller_form(this);
            f_src.set_dgv(dgv);
            f_src.Show();
            cms.Items[CMS_SEARCH].Enabled = false;
        }

        private void menuHtml_Click(object sender, EventArgs e)
        {
            // Export file names come from the list's info name, for example name + ".html", and
            // are written by class_dgv_file.
            string file_name = class_form_info.get_info_name(hist_index) + ".html";
            string title_name = class_form_info.get_info_name(hist_index) + " 一覧表";

            class_dgv_file.make_html_file(dgv, file_name, title_name );
        }
        private void menuCsv_Click(object sender, EventArgs e)
        {
            string file_name = class_form_info.get_info_name(hist_index) + ".csv";
            class_dgv_file.save_dgv_file(dgv, file_name, class_control_constant.HISTORY_LIST);
        }
        private void menuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            switch ( m.Msg )
            {  
                case class_control_constant.WM_FORM_NOTIFY:
                    // The sender packs the column into WParam and the row into LParam.
                    cur_col = (int)m.WParam;
                    cur_row = (int)m.LParam;
                    break;
                case class_control_constant.WM_DSHCOMMON_DELETE_SEARCH_FORM:
                    f_src = null;
                    cms.Items[CMS_SEARCH].Enabled = true;
                    break;
                case class_control_constant.WM_FORM_CLOSE_VARI_ITEM:
                    // WParam 0 comes from an all-changes child, so its menu is enabled again and
                    // the reference dropped. Any other value enables the per-id menu.
                    if ( (int)m.WParam == 0 )
                    {
                        menuChgAll.Enabled = true;
                        f_chg = null;
                    }
                    else menuChgInd.Enabled = true;
                    break;
                case class_control_constant.WM_SHOW_COMMON_INFO_REFRESH1:
                    // A redraw is only queued here. timer_A_Tick performs it on a later tick, and
                    // only while the grid is visible and auto update is not checked off.
                    if (dgv.Visible == true)
                    {
                        if (!menuStartRefresh.Checked)
                        {
                            wmsg_flag = 1;
                        }
                    }
                    break;
                // These messages are accepted but need no handling beyond the base call.
                case class_control_constant.WM_UPDATE_HIST_LIST:
                    break;
                case class_control_constant.WM_SHOW_COMMON_INFO:
                    // Both branches queue a redraw under the same condition, whatever chg_flag is.
                    if (chg_flag == 0)
                    {
                        if (!menuStartRefresh.Checked)
                        {
                            wmsg_flag = 1;
                        }
                    }
                    else
                    {
                        if (!menuStartRefresh.Checked)
                        {
                            wmsg_flag = 1;
                        }
                    }
                    break;
                case class_control_constant.WM_SHOW_COMMON_INFO_REFRESH2:
                    break;
                case class_control_constant.WM_SHOW_COMMON_INFO_SORT_SORT:
                    break;
                default:
                    break;
            }
            // The base handler must still run for every message, including the custom ones, so
            // normal form processing continues.
            base.WndProc(ref m);
        }
        private void dgv_SelectionChanged(object sender, EventArgs e)
        {
            int x = 0;
            x = cur_row;
        }

        private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report RowIndex -1 and are ignored so the tracked row stays valid.
            if (e.RowIndex < 0) return;
            cur_row = e.RowIndex;
            cur_col = e.ColumnIndex;
        }

        private void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void menuChgAll_Click(object sender, EventArgs e)
        {
            // Opens the all-changes view of this list at the offset index. The menu stays disabled
            // until the child's close message returns wParam 0.
            int form_index = hist_index + class_control_constant.CHG_HISTORY_LIST;
            f_chg = new formCommon();
            this.menuChgAll.Enabled = false;
            f_chg.fm = fm;
            f_chg.f_caller = this;
            f_chg.hist_index = form_index;
            f_chg.chg_flag = 1;
            f_chg.id_clm = id_clm;
            class_form_info.set_form_common(form_index, f_chg);
            f_chg.Show();
        }

        private void menuChgInd_Click(object sender, EventArgs e)
        {
            // The id is taken from the nearest row at or above the current row that has one,
            // because rows below a record may leave the id cell empty.
            int x = get_dgv_id();

            if (x < 0)
            {
                return;
            }
            String id = dgv[id_clm_x, x].Value.ToString();

            int index = hist_index;
            // Lookup of an existing per-id form uses the base index, so a form already open for
            // this id gets focus instead of a second copy.
            if (index >= class_control_constant.CHG_HISTORY_LIST) index -= class_control_constant.CHG_HISTORY_LIST;
            formCommon fg = class_form_info.get_id_form_list(index, id);
            if (fg != null)
            {
                fg.Focus();
            }
            else
            {
                int form_index;
                // From a main list the child gets the change-history index; from a change list it
                // keeps the same index.
                if (hist_index < class_control_constant.CHG_HISTORY_LIST)
                {
                    form_index = hist_index + class_control_constant.CHG_HISTORY_LIST;
                }
                else form_index = hist_index;
                fg = new formCommon();
                class_form_info.set_id_form_list(hist_index, fg, id);
                fg.fm = fm;
                fg.f_caller = this;
                fg.hist_index = form_index;
                fg.id_name = dgv[name_clm_x, x].Value.ToString();
                fg.id_string = id;
                fg.chg_flag = 1;
                fg.id_clm = id_clm;
                fg.Show();
            }
        }
        private int get_dgv_id()
        {
            id_clm_x = get_id_clm();

            // Walks upward from cur_row and returns the first row with a non-empty id cell, or -1
            // if none exists. Example: rows 5 and 4 empty and row 3 holding "12" with cur_row 5
            // returns 3.
            int i = cur_row;
            while (i >= 0)
            {
                if (dgv[id_clm_x, i].Value != null)
                {
                    if (dgv[id_clm_x, i].Value.ToString() != "")
                    {
                        return i;
                    }
                }
                i--;
            }
            return -1;
        }
        private int get_id_clm()
        {
            // Outside the change-history range the base columns are used unchanged. Inside it the
            // id moves one column right, for example id_clm 1 becomes 2 with the name in column 2;
            // analog-out lists up to 512 use column 3 for both, and the subst-set list uses name 3
            // and id 4.
            id_clm_x = id_clm;
            name_clm_x = name_clm;
            if ((hist_index >= class_control_constant.CHG_HISTORY_LIST) &&
                   (hist_index <= class_control_constant.CHG_END_HIST_INDEX_NO))
            {
                id_clm_x += 1;
                if ((hist_index >= class_control_constant.CHG_ANALOGOUT_LIST) &&
                    (hist_index <= 512))
                {
                    name_clm_x = 3;
                    id_clm_x = 3;
                }
                else
                {
                    if (hist_index != class_control_constant.CHG_SUBST_SET_LIST)
                        name_clm_x = 2;
                    else
                    {
                        name_clm_x = 3;
                        id_clm_x = 4;
                    }
                }
            }
            return id_clm_x;
        }

        private void menuLink_Click(object sender, EventArgs e)
        {
            // Column 2 holds the report id. Empty cells return early, and non-numeric text makes
            // Convert.ToUInt32 throw.
            if (dgv[2, cur_row].Value == null) return;
            if (dgv[2, cur_row].Value.ToString() == "") return;
            uint rpid = Convert.ToUInt32( dgv[2, cur_row].Value.ToString() );
            DshReport r_attr = new DshReport(rpid);
            // A report with no linked variables shows a message instead of opening an empty link
            // form.
            if (r_attr.v_count == 0)
            {
                System.Windows.Forms.MessageBox.Show("ﾘﾝｸされている変数はありません。");
                return;
            }
            else
            {
               f_rlink = new formRpLink();
               f_rlink.rpid = rpid;
               f_rlink.rpname = (string)r_attr.name;
               f_rlink.fm = fm;
               f_rlink.clm = cur_col;
               f_rlink.f_caller = this;
               f_rlink.Show();
            }
        }

        public void menuAttrListEnable(bool b)
        {
            menuAttrList.Visible = b;
            // Resets the attribute store each time the menu visibility changes.
            a_list = new class_cj_hist_attr();
        }

        private void menuAttrList_Click(object sender, EventArgs e)
        {
            this.f_r14_attr = new formCjHistAttr();
            set_f_attr(fm, f_r14_attr, a_list, cur_row, "CJ情報履歴-詳細");
            this.f_r14_attr.fm = this.fm;
            this.f_r14_attr.f_caller = this;
            this.f_r14_attr.Show();
        }

        private void set_f_attr(formMain fom, formCjHistAttr f_attr, class_cj_hist_attr attr_list, int x, string title)
        {
            f_attr.title = title;
            // x indexes every parallel list in attr_list, so each list must have an entry at x.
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

        private void menuAttrList_Click_1(object sender, EventArgs e)
        {
            int no = 0;
            if (this.hist_index == class_control_constant.CJ_HISTORY_LIST)
            {
                // On the CJ list, the detail form opens only if some cell between column 1 and the
                // second-to-last column on the current row reads "参照". The id is then taken from
                // column 1.
                for (int i = 1; i < (dgv.ColumnCount - 1); i++)
                {
                    if (dgv[i, cur_row].Value.ToString() == "参照")
                    {
                        no++;
                    }
                }
                if (no == 0) return;
                f_cj_attr = new formCjAttr();
                f_cj_attr.h_id = dgv[1, cur_row].Value.ToString();
                f_cj_attr.fm = fm;
                f_cj_attr.f_caller = this;
                f_cj_attr.hist_index = this.hist_index;
                f_cj_attr.Show();
            }
            else
            {
                // Other lists look up history data by the time in column 1. The history lock is
                // held only around the fetch, and a negative result cancels the detail form.
                String time = dgv[1, cur_row].Value.ToString();

                String[] data = new String[16];
                h_class.lock_hist("formCommono.menuAttrList_Click_1");
                int res = h_class.get_hist_data_by_time(hist_index, time, 16, data);
                h_class.unlock_hist("formCommono.menuAttrList_Click_1");
                if ( res < 0 ) return;

                formCjHistAttr f_attr = new formCjHistAttr();
                f_attr.operation = dgv[2, cur_row].Value.ToString();
                f_attr.f_caller = this;
                f_attr.fm = fm;
                f_attr.hist_index = class_control_constant.CHG_CJ_HISTORY_LIST;
                f_attr.hist_date = time;
                f_attr.Show();
            }

        }

        private void menuLocHist_Click(object sender, EventArgs e)
        {
            // Only a row whose column 16 reads "参照" has location history. Column 1 then supplies
            // the subst id.
            int t_clm = 16;
            if (dgv[t_clm, cur_row].Value == null) return;
            if (dgv[t_clm, cur_row].Value.ToString() != "参照") return;
            String substid = dgv[1, cur_row].Value.ToString();
            this.f_loc_hist = new formSubstHist();
            f_loc_hist.substid = substid;
            f_loc_hist.clm = cur_col;
            f_loc_hist.fm = fm;
            f_loc_hist.f_caller = this;
            f_loc_hist.Show();
        }

    }
}

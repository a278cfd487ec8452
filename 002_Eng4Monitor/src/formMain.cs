/*
 * Runs the main window of a monitor that starts a SECS/HSMS communication engine, shows its link
 * state and opens child windows for equipment data and for sent and received SECS-II message
 * history. Load checks that no other instance holds a named mutex and asks for a password when
 * needed. It then shows the log window, starts the engine with its reserved IDs and polling, reads
 * the saved settings files and builds the three tab strips. A 100 ms timer updates the status
 * indicators. Child windows are tracked in formList and class_form_info and opened from tab
 * clicks. FormClosing closes the children, stops the engine and writes the settings back into
 * BASE_DIR.
 */
namespace PrinoRix
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Runtime.InteropServices;
  using System.IO;
  using System.Drawing;
  using System.Text;
  using System.Diagnostics;
  using System.Security.Permissions;
  using Microsoft.Win32;

  using ZalvaLin;

///////////////////////////////////////////////////////////////////////////////
// 設定ファイルは、menu_color.txt, hist_disp_order.txt, dgv_backup.txtとなる。
///////////////////////////////////////////////////////////////////////////////
  public class formMain : Form
  {
    /// <summary>
    /// Value GetLastError returns after CreateMutex when the named mutex already existed;
    /// check_multiple_app_start compares against it.
    /// </summary>
    private const int ERROR_ALREADY_EXISTS = 183;
    /// <summary>
    /// These settings files are opened by bare name, so they resolve against the current directory;
    /// the code sets it to BASE_DIR before reading or writing them.
    /// </summary>
    private const string dgv_backup_file = "dgv_backup.txt";
    private const string menu_color_file = "menu_color.txt";
    private const string hist_disp_order_file = "hist_disp_order.txt";

    /// <summary>
    /// Length of form_list and handle_list, which are indexed by the TABX_ tab constants.
    /// </summary>
    private const int MAX_FORM = 128;

// 履歴一覧表画面の管理(メイン画面のﾀﾌﾞ順)
    public const int TABX_EC = 0;
    public const int TABX_SV = 1;
    public const int TABX_DV = 2;
    public const int TABX_RP = 3;
    public const int TABX_CE = 4;
    public const int TABX_AL = 5;
    public const int TABX_PP = 6;
    public const int TABX_FPP = 7;
    public const int TABX_RCP = 8;
    public const int TABX_PRJ = 9;
    public const int TABX_CJ = 10;
    public const int TABX_CAR = 11;
    public const int TABX_SUBST = 12;
    public const int TABX_ENG = 13;
    /// <summary>
    /// Each TABX_ value is the position of its label in info_list, so it equals
    /// tabConMain.SelectedIndex for that tab; tabConMain_Click relies on that match.
    /// </summary>
    public const int TABX_DR2 = 14;

    // message secs [TABX_***]
    public const int TABX_S1F1 = 0;
    public const int TABX_S1F13 = 1;
    public const int TABX_S2F17 = 2;
    public const int TABX_S5F1 = 3;
    public const int TABX_S6F1 = 4;
    public const int TABX_S6F11 = 5;
    public const int TABX_S7F3 = 6;
    public const int TABX_S7F5 = 7;
    public const int TABX_S7F23 = 8;
    public const int TABX_S7F25 = 9;
    public const int TABX_S10F1 = 10;
    public const int TABX_S15F3 = 11;
    public const int TABX_S15F5 = 12;
    public const int TABX_S15F7 = 13;
    public const int TABX_S15F9 = 14;
    public const int TABX_S15F13 = 15;
    /// <summary>
    /// These values equal positions in msg_list and so the tabConSend index;
    /// tabConSend_SelectedIndexChanged maps each to 100 plus the value, e.g. TABX_S6F11 = 5 gives
    /// history index 105.
    /// </summary>
    public const int TABX_S15F17 = 16;

    /// <summary>
    /// msg_list holds 17 message names plus its empty terminator, which gives the 18 send-form
    /// slots.
    /// </summary>
    private const int MAX_SEND_FORM = 18;


    /// <summary>
    /// Created in start_engine and null before it; timer1 is only enabled after the engine has
    /// started, so timer1_Tick always has an engine.
    /// </summary>
    private ZalvaLin.DshEngine eng_class;
    private const string log_onoff_file = "log_onoff.txt";
    private const string max_rec_size_file = "max_rec_size.txt";
    private const string dgv_sel_backcolor_file = "dgv_sel_backcolor.txt";
    /// <summary>
    /// 1 only while the engine is running; FormClosing stops the timer, poll and engine only when
    /// it is 1 and then clears it.
    /// </summary>
    private int eng_start_flag = 0;

    /// <summary>
    /// Static handle to the main window, set in Load after the duplicate-start check; set_icon and
    /// the child forms reach the main window through it.
    /// </summary>
    public static formMain fm;
    public formLog fLog = new formLog();

    public Size screen_size;
    public IntPtr h_main = System.IntPtr.Zero;
    public poll poll_class = new poll();
    public int pass_result = 0;
    private object syncObjectHist = new object();

    public static string BASE_DIR;
    /// <summary>
    /// Default text editor path; read_editor replaces it with the saved choice in editor_save, and
    /// menuLogEditor_Click can change it.
    /// </summary>
    private string EDITOR = "C:\\Program Files\\Windows NT\\Accessories\\wordpad.exe";
    /// <summary>
    /// Bare file name until Load prefixes BASE_DIR, so menuEditLog_Click passes a full path
    /// whatever the working directory is then.
    /// </summary>
    public string log_file = "Eng4Monitor.log";
    private string editor_save = "editor_save.txt";

    /// <summary>
    /// One writer and one reader shared by every save_ and read_ method; each method opens and
    /// closes its own file before returning, so nothing stays open between calls.
    /// </summary>
    private StreamWriter strmW = null;
    private StreamReader strmR = null;
    /// <summary>
    /// Text and colours that timer1_Tick puts on menuHSMSState and menuInitEnd for the on and off
    /// states.
    /// </summary>
    private string HSMS_Y_CHAR = "●";
    private string HSMS_N_CHAR = "--";
    private Color HSMS_F_COLOR = Color.Lime;
    private Color HSMS_B_COLOR = Color.DimGray;
    private Color HSMS_N_COLOR = Color.White;
    private string INIT_Y_CHAR = "■";
    private string INIT_N_CHAR = "--";
    private Color INIT_F_COLOR = Color.Aqua;
    private Color INIT_B_COLOR = Color.DimGray;
    private Color INIT_N_COLOR = Color.White;

    /// <summary>
    /// Hidden ListBox used only as an ordered list of open child forms; add_form_list appends,
    /// del_form_list removes, and menuLayou_Click and menuCloseAll_Click walk it.
    /// </summary>
    private ListBox formList = new ListBox();

    private bool INIT_TAB_CON = false;

    /// <summary>
    /// Holds the history display direction that read_hist_disp_order loads and save_hist_disp_order
    /// writes back.
    /// </summary>
    private class_hist h_class = new class_hist();
    /// <summary>
    /// Slots indexed by a TABX_ constant; del_form_list clears the slot of the form being removed.
    /// </summary>
    private Form[] form_list = new Form[MAX_FORM];
    private IntPtr[] handle_list = new IntPtr[MAX_FORM];
    /// <summary>
    /// Titles of the tabConMain tabs in TABX_ order; the empty string ends the list for the loop in
    /// setup_tabcon, giving 15 tabs.
    /// </summary>
    private string[] info_list = {"EC", "SV", "DVVAL", "Report", "CE", "Alarm", "PP", "FPP", "Recipe", "PJ", "CJ", "Carrier", "Substrate", "ｴﾝｼﾞﾝ情報", "通信ﾄﾞﾗｲﾊﾞｰ", ""};

    /// <summary>
    /// At most one engine-information window; tabConMain_Click creates it or focuses it, and
    /// reset_EngSys clears the reference so the next click creates a new one.
    /// </summary>
    public formEngSys f_EngSys = null;
    public IntPtr h_EngSys = System.IntPtr.Zero;

    public formDshDr2 f_DshDr2 = null;
    public IntPtr h_DshDr2 = System.IntPtr.Zero;


// 送信１次メッセージの管理
    private Form[] form_send_list = new Form[MAX_SEND_FORM];
    private IntPtr[] send_handle_list = new IntPtr[MAX_SEND_FORM];
    /// <summary>
    /// Titles of the tabConSend tabs, in TABX_S order and ended by an empty string.
    /// </summary>
    private string[] msg_list = {"S1F1", "S1F13", "S2F17", "S5F1", "S6F1", "S6F11", "S7F3", "S7F5", "S7F23", "S7F25", "S10F1", "S15F3", "S15F5", "S15F7", "S15F9", "S15F13", "S15F17", ""};
    private string[] msg_list_send = {"S1F1", "S1F13", "S2F17", "S5F1", "S6F1", "S6F11", "S7F3", "S7F5", "S7F23", "S7F25", "S7F27", "S7F29", "S10F1", "S15F3", "S15F5", "S15F7", "S15F9", "S15F13", "S15F17", ""};

// 受信メッセージの履歴管理
    private string[] msg_list_recv =
    {
      "S1F1", "S1F3", "S1F11", "S1F13",	"S1F15", "S1F17",
      "S2F13", "S2F15", "S2F17", "S2F23", "S2F29", "S2F31", "S2F33", "S2F35", "S2F37", "S2F41", "S2F43", "S2F45", "S2F47", "S2F49",
      "S3F17", "S3F23", "S3F25", "S3F27",
      "S5F3", "S5F5",
      "S6F15", "S6F19", "S6F23",
      "S7F3", "S7F5", "S7F17", "S7F19", "S7F23", "S7F25",
      "S10F3", "S10F5",
      "S14F9", "S14F11",
      "S15F3", "S15F5", "S15F7", "S15F9", "S15F13", "S15F17",
      "S16F5", "S16F11", "S16F15", "S16F17", "S16F19", "S16F21", "S16F27",
      ""
    };


    private IContainer components = null;
    private Timer timer1;
    private Label label1;
    private MenuStrip menuFile;
    private ToolStripMenuItem menuItemFile;
    private ToolStripMenuItem 終了XToolStripMenuItem;
    private ToolStripMenuItem uindouToolStripMenuItem;
    private ToolStripMenuItem menuLayou;
    private ToolStripMenuItem menuCloseAll;
    private TabControl tabConMain;
    private TabControl tabConRecv;
    private Label labRecv;
    private TabControl tabConSend;
    private Label labSend;
    private ToolTip toolTip1;
    private ToolStripMenuItem menuVar;
    private ColorDialog dlgColor;
    private ToolStripMenuItem menuHistMgr;
    private ToolStripMenuItem menuDelV;
    private ToolStripMenuItem menuHostReq;
    private ToolStripMenuItem menuEqRsp;
    private ToolStripMenuItem menuEqReq;
    private ToolStripMenuItem menuHostRsp;
    private ToolStripMenuItem menuOption;
    private ToolStripMenuItem menuDgvSetting;
    private ToolStripMenuItem menuDisplayOrder;
    private ToolStripMenuItem menuFromOld;
    private ToolStripMenuItem menuFromNew;
    private ToolStripMenuItem menuIE;
    private ToolStripMenuItem menuExcel;
    private ToolStripMenuItem menuColor;
    private ToolStripMenuItem menuPassword;
    private ToolStripMenuItem menuHelp;
    private ToolStripMenuItem menuVersion;
    private ToolStripMenuItem menuFolder;
    private ToolStripMenuItem menuLogOnOff;
    private ToolStripMenuItem menuMaxRecord;
    private ToolStripMenuItem menuLogEditor;
    private ToolStripMenuItem menuEditLog;
    private OpenFileDialog dlgOpen;
    private ToolStripMenuItem menuAll;
    private ToolStripMenuItem menuSend;
    private ToolStripMenuItem menuRecv;
    private ToolStripMenuItem menuHSMSState;
    private ToolStripMenuItem menuInitEnd;
    private ToolStripMenuItem toolStripMenuItem1;
    private Label labVar;
    private ToolStripMenuItem toolStripMenuItem2;
    private ToolStripSeparator toolStripMenuItem5;
    private ToolStripSeparator toolStripMenuItem4;
    private ToolStripSeparator toolStripMenuItem3;
    /// <summary>
    /// Nonzero adds the trial suffix to the title; a value of 1 also makes check_password_joker
    /// succeed without reading anything.
    /// </summary>
    private static int EVAL_FLAG = 1;		// 評価版の時、=1

    /// <summary>
    /// Set to 1 when a second instance is found; FormClosing then returns before stopping the
    /// engine or saving settings, so the running instance's files are left as they are.
    /// </summary>
    private static int sys_err = 0;
    /// <summary>
    /// The mutex handle is kept in a static field for the whole run, so the named mutex stays open
    /// and later starts find it.
    /// </summary>
    private static IntPtr app_mutex = (IntPtr)0;
    /// <summary>
    /// Counts timer1 ticks since start_s100f1_timer reset it; timer1_Tick reads it while
    /// s100f1_flag is 1.
    /// </summary>
    public static int s100f1_time = 0;
    /// <summary>
    /// Starts at 1, a not-selected state, so if the first tick already reads 0 the change is seen
    /// and S1F13 is sent.
    /// </summary>
    private static int hsms_st_old = 1;

    private int main_height = 0;
    private int tab_con_top = 0;
    /// <summary>
    /// Working directory saved by save_current_dir and put back by restore_current_dir around
    /// settings writes.
    /// </summary>
    private string prev_dir = "";

    public formMain()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Uses the static fm, so it can only be called once Load has set fm; child windows then carry
    /// the main icon and cannot be maximised.
    /// </summary>
    public static void set_icon(Form f)
    {
      f.Icon = fm.Icon;
      f.MaximizeBox = false;
    }

/*****************************************************************************/
/* 各form load用function                                                     */
/*****************************************************************************/
    public static void
    add_control(Form f, MenuStrip menu, Panel pnl)
    {
      menu.BackColor = class_control_constant.MENU_COLOR;

      pnl.Dock = DockStyle.Fill;
      pnl.AutoScroll = true;

      // The fill panel is added before the menu so that the menu, docked to the top by default,
      // takes its edge first and the panel fills the space below it.
      f.Controls.Add(pnl);
      f.Controls.Add(menu);
    }

    public void
    add_form_list(Form f)
    {
      // The position is computed from the count before the form is added, so the first child goes
      // to slot 0 of the cascade.
      set_form_location(f);
      formList.Items.Add(f);
    }

    public void
    del_form_list(int fx, Form f)
    {
      // Matching is by reference, so only this exact form instance is taken out of the list.
      for (int i = 0; i < formList.Items.Count; i++)
      {
        if (formList.Items[i] == f)
        {
          formList.Items.Remove(f);
        }
      }
      // A negative index means the form has no slot in form_list, so only the list entry is
      // removed.
      if (fx != (-1))
        form_list[fx] = null;
    }

    public void
    set_form_location(Form f)
    {
      // Children cascade in columns of ten below the main window. For example, with 23 forms
      // already listed, loop is 2 and loop_cnt is 3, so the new form sits 60 pixels below the main
      // window's bottom edge and 140 pixels right of its left edge.
      int loop = formList.Items.Count / 10;
      int loop_cnt = formList.Items.Count % 10;
      f.Top = this.Top + this.Height + loop_cnt * 20;
      f.Left = this.Left + loop * 40 + loop_cnt * 20;
    }

    public Form get_form_list(int i)
    {
      if (i < formList.Items.Count)
      {
        return (Form)formList.Items[i];
      }
      else return null;
    }

    private void
    menuLayou_Click(object sender, EventArgs e)
    {
      // Repeats the set_form_location cascade by list position, so after closes and reopens the
      // remaining windows are packed again from slot 0, restored from minimised and focused in
      // turn.
      for (int i = 0; i < formList.Items.Count; i++)
      {
        int loop = i / 10;
        int loop_cnt = i % 10;
        Form f = (Form)formList.Items[i];
        if (f == null) return;

        f.Top = this.Top + this.Height + loop_cnt * 20;
        f.Left = this.Left + loop * 40 + loop_cnt * 20;
        f.WindowState = FormWindowState.Normal;
        f.Focus();
      }
    }

///////////////////////////////////////////////////////////////////////////////
    private void
    formMain_Load(object sender, EventArgs e)
    {
      // The starting directory becomes BASE_DIR; the settings files, the log file and the html
      // header path are all resolved against it.
      BASE_DIR = Directory.GetCurrentDirectory();
      h_main = this.Handle;

      ZalvaLin.eng_lib.DH_set_monitor_flag(0);
      log_file = BASE_DIR + "\\" + log_file;

      // The editor choice is read before anything else; read_editor switches to BASE_DIR and back
      // around the read.
      read_editor();

      class_control_constant.DEFAULT_HTML_HEADER = BASE_DIR + "\\html_head.txt";
      string str = "";
      if (EVAL_FLAG != 0) str = " - 試用版";
      this.Text = "DSHEng4通信エンジン - 装置情報、通信メッセージ モニタリングプログラム" + str;
      // Control sizes are set up from the menu height before any tab strip is built, because
      // setup_main_form later places the strips from FORM_H_MENU_OFFSET.
      class_control_constant.init_control_constant(menuFile.Height, this);
      dsh_hist_dir.read_hist_dir();

      // The working directory is set back to BASE_DIR before the mutex check and before the engine
      // and settings reads, which use relative paths.
      Directory.SetCurrentDirectory(BASE_DIR);
      // On a second instance the window is shrunk to its menu bar and disabled, and Load returns
      // before fm is set, the engine is started or any settings are read.
      if (check_multiple_app_start())
      {
        this.Text = "二重起動されました";
        MessageBox.Show("Eng4Monitorの二重起動です。\n起動できません。終了させてください。");
        menuHSMSState.ForeColor = HSMS_N_COLOR;
        menuInitEnd.ForeColor = HSMS_N_COLOR;
        menuFile.Enabled = false;
        tabConMain.Enabled = false;
        this.Height = 74;
        sys_err = 1;
        return;
      }

      screen_size = class_screen.get_screen_size();

      // メインﾌｫｰﾑの左上表示場所を登録
      this.Top = 0;
      this.Left = 0;
      fm = this;

      // check_password_joker returns 0 when no prompt is needed; any other value shows formPassCk,
      // which reports back through pass_result on this form.
      int res = check_password_joker();
      if (res != 0)
      {
        formPassCk fpas = new formPassCk();
        fpas.fm = this;
        fpas.ShowDialog();
        // A failed password leaves Load here, so the log window is not shown and the engine is not
        // started; eng_start_flag stays 0.
        if (pass_result == 0)
        {
          MessageBox.Show("ﾊﾟｽﾜｰﾄﾞの認証ができませんでしたので起動できません。終了してください。");
          return;
        }
      }

      // The log window is positioned below the main window using its current height and is given
      // its own handle through init_log before any OutLog call.
      fLog.tag = 0;
      fLog.fm = fm;
      fLog.top_init = this.Height;
      fLog.Show();
      fLog.init_log(fLog.Handle);
      menuLogOnOff.Checked = true;
      // The menu default is checked first, so if log_onoff.txt is missing the log window counts as
      // shown.
      read_log_onoff();

      menuHSMSState.Text = HSMS_N_CHAR;
      menuInitEnd.Text = INIT_N_CHAR;

      eng_start_flag = 0;
      // If the engine fails to start, its error text is shown and Close runs FormClosing; with
      // eng_start_flag still 0 there, no engine shutdown is attempted, but settings are still
      // saved.
      res = start_engine();
      if (res != 0)
      {
        MessageBox.Show("start error : " + eng_class.err_str);
        Close();
        return;
      }

      OutLog("********** Eng4Monitor Program Start **********");
      // The saved settings are read only after the engine has started, each from its file in
      // BASE_DIR and each kept at its default when its file is missing.
      read_menu_color();
      read_dgv_sel_backcolor();
      read_max_rec_size();
      read_hist_disp_order();
      read_dgv_backup();

      // The send and receive strips are filled before their visibility and the form height are
      // decided below.
      setup_tabconSend();
      setup_tabconRecv();

      menuHSMSState.Text = HSMS_N_CHAR;
      menuInitEnd.Text = INIT_N_CHAR;

      // INIT_TAB_CON is false, so only the equipment tab strip is shown at startup; the Send and
      // Recv menus turn the others on.
      menuSend.Checked = INIT_TAB_CON;
      menuRecv.Checked = INIT_TAB_CON;
      tabConSend.Visible = INIT_TAB_CON;
      tabConRecv.Visible = INIT_TAB_CON;
      main_height = this.Height = 2 * class_control_constant.FORM_H_MENU_OFFSET + tabConMain.Height + 2;
      tab_con_top = class_control_constant.FORM_H_MENU_OFFSET;
      // setup_main_form stacks the visible strips and sets the final height, replacing the height
      // set just above.
      setup_tabcon();
      set_TabConBtnColor();
      setup_main_form();

      class_form_info.init_form_list_all();
      menuVar.Checked = true;
      menuVar.Text = "装置情報Off(&V)";
      tabConMain.Focus();
    }

    private bool
    check_multiple_app_start()
    {
      // Every instance asks for this same name, so only the first one creates the mutex and later
      // ones get ERROR_ALREADY_EXISTS.
      string spn_mutex_nm = "DSHENG_MONITORING__MUTEX";
      app_mutex = eng_lib.CreateMutex((IntPtr)0, true, spn_mutex_nm);
      int err = eng_lib.GetLastError();
      if (err == ERROR_ALREADY_EXISTS)
        return true;
      else
        return false;
    }

    private void
    formMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Child windows are closed first, so none of them are still open when the engine is stopped.
      menuCloseAll_Click(sender, e);

      Directory.SetCurrentDirectory(BASE_DIR);
      // After a duplicate start nothing was started or loaded, so the shutdown and the settings
      // writes are skipped.
      if (sys_err != 0) return;
      if (eng_start_flag == 1)
      {
        // The timer is stopped before polling and the engine so that no tick queries an engine
        // that is stopping.
        this.timer1.Enabled = false;
        poll_class.stop_poll();
        this.eng_class.stop();
        eng_start_flag = 0;
      }
      fLog.tag = 2;
      fLog.Close();

      // The working directory is forced back to BASE_DIR so that every settings file below is
      // written next to the program.
      set_base_dir();
      save_menu_color();
      save_hist_disp_order();
      save_dgv_backup();
      save_max_rec_size();
      dsh_hist_dir.save_hist_dir();
      save_log_onoff();
      // Waits 100 ms after the last write before the form finishes closing.
      System.Threading.Thread.Sleep(100);
    }

///////////////////////////////////////////////////////////////////////////////
    private void
    save_dgv_backup()
    {
      // The file holds two lines: the default row count, then the row height, in the order
      // read_dgv_backup expects.
      strmW = new StreamWriter(dgv_backup_file);
      string str = class_dgv.DEFAULT_ROWS.ToString();
      strmW.WriteLine(str);
      str = class_dgv.ROW_HEIGHT.ToString();
      strmW.WriteLine(str);
      strmW.Close();
    }

    private int
    read_dgv_backup()
    {
      int err = 0;
      if (File.Exists(dgv_backup_file))
      {
        strmR = new StreamReader(dgv_backup_file);
        // The do/while(false) block lets a missing line break out early, so a short file keeps the
        // defaults for the values it lacks; a line that is not a number makes Convert.ToInt32
        // throw.
        do
        {
          string ln;
          if ((ln = strmR.ReadLine()) == null)
            break;
          class_dgv.DEFAULT_ROWS = Convert.ToInt32(ln);

          if ((ln = strmR.ReadLine()) == null)
            break;
          class_dgv.ROW_HEIGHT = Convert.ToInt32(ln);

        } while (false);
        strmR.Close();
      }
      return err;
    }

    private void
    save_menu_color()
    {
      strmW = new StreamWriter(menu_color_file);
      strmW.WriteLine(class_control_constant.MENU_COLOR.R.ToString());
      strmW.WriteLine(class_control_constant.MENU_COLOR.G.ToString());
      strmW.WriteLine(class_control_constant.MENU_COLOR.B.ToString());
      strmW.Close();
    }

    private void
    read_menu_color()
    {
      // The colour is only replaced once all three lines are read, so a file with fewer than three
      // lines leaves MENU_COLOR unchanged.
      int r, g, b;
      if (File.Exists(menu_color_file))
      {
        strmR = new StreamReader(menu_color_file);
        do
        {
          string ln;
          if ((ln = strmR.ReadLine()) == null)
            break;
          r = Convert.ToInt32(ln);

          if ((ln = strmR.ReadLine()) == null)
            break;
          g = Convert.ToInt32(ln);

          if ((ln = strmR.ReadLine()) == null)
            break;
          b = Convert.ToInt32(ln);
          class_control_constant.MENU_COLOR = Color.FromArgb(r, g, b);

        } while (false);
        strmR.Close();
      }
    }

    private void
    save_hist_disp_order()
    {
      // A single line with the direction value: 0 for oldest first, 1 for newest first, matching
      // menuFromOld_Click and menuFromNew_Click.
      strmW = new StreamWriter(hist_disp_order_file);
      int dir;
      dir = h_class.get_direction();
      strmW.WriteLine(dir.ToString());
      strmW.Close();
    }

    private void
    read_hist_disp_order()
    {
      // Oldest-first is checked before reading, overriding the designer's default, so only a saved
      // value of 1 switches the menu to newest first; any value read is still passed to h_class.
      menuFromNew.Checked = false;
      menuFromOld.Checked = true;
      if (File.Exists(hist_disp_order_file))
      {
        strmR = new StreamReader(hist_disp_order_file);
        do
        {
          int dir;
          string ln;
          if ((ln = strmR.ReadLine()) != null)
          {
            dir = Convert.ToInt32(ln);
            h_class.set_direction(dir);
            if (dir == 1)
            {
              menuFromNew.Checked = true;
              menuFromOld.Checked = false;
            }
          }
        } while (false);
        strmR.Close();
      }
    }

///////////////////////////////////////////////////////////////////////////////
/* Log画面に情報出力												                                 */
///////////////////////////////////////////////////////////////////////////////
    public void
    OutLog(string str)
    {
        // Each call adds a newline, so every OutLog text is a separate line in the log window.
        fLog.log(str + "\n");
    }

    private int
    start_engine()
    {
      // The configuration folder is taken relative to the working directory, which Load has set to
      // BASE_DIR, so the files are read from the cnf folder next to that directory.
      string conf_dir = Path.GetFullPath("..\\cnf");
      eng_class = new ZalvaLin.DshEngine(conf_dir + "\\comm_mon.def", conf_dir + "\\equip_mon.cnf");
      // A negative result is returned at once; Load treats any nonzero result as a start failure.
      int rtcd = eng_class.start(0);
      if (rtcd < 0) return rtcd;

      rtcd = setup_eq_start();
      if (rtcd < 0) return rtcd;

      // The engine's polling is started with poll.poll_event before poll_class starts its own
      // polling; FormClosing stops poll_class before the engine.
      eng_class.start_poll(poll.poll_event);
      poll_class.start_poll();
      // Sets the status variable with ID 8193, which setup_eq_start reserved as SVIDX.CTRL_STATE,
      // to 5, then disposes the wrapper.
      DshSV sv = new DshSV(8193);
      sv.set_value(5);
      sv.Dispose();

      // The flag and the 100 ms timer are only turned on once every step above has succeeded.
      eng_start_flag = 1;
      timer1.Interval = 100;
      timer1.Enabled = true;

      return 0;
    }

/*****************************************************************************/
/* ECID,CEID, SVID の予約登録                                                */
/*****************************************************************************/
    public int
    setup_eq_start()
    {

      // loop counts the registration steps reached, so after a failure it holds the number of the
      // call that failed, e.g. 4 for the CLOCK ECID.
      int res = 0;
      int loop = 0;
      do
      {
        loop++;
        // Each reserved CEID, ECID and SVID is registered in turn, and the first negative result
        // stops the sequence and becomes the return value.
        res = eng_class.set_reserved_ceid(class_gem_name.CEIDX.ON_LINE_LOC, 2);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_ceid(class_gem_name.CEIDX.PP_SELECT, 999);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_ceid(class_gem_name.CEIDX.LOC_REQ, 15862);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_ecid(class_gem_name.ECIDX.CLOCK, 1);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_ecid(class_gem_name.ECIDX.CTRL_STATE, 2);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_ecid(class_gem_name.ECIDX.SPOOL_CNT_TOT, 512);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_ecid(class_gem_name.ECIDX.SPOOL_CNT_ACT, 513);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_ecid(class_gem_name.ECIDX.AL_ENA_CTG, 4);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_ecid(class_gem_name.ECIDX.AL_DIS_CTG, 7);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_svid(class_gem_name.SVIDX.CLOCK, 8192);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_svid(class_gem_name.SVIDX.CTRL_STATE, 8193);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_svid(class_gem_name.SVIDX.PP_CHG_MODE, 823);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_svid(class_gem_name.SVIDX.PJ_CHG_MODE, 8233);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_svid(class_gem_name.SVIDX.CJ_CHG_MODE, 8232);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_svid(class_gem_name.SVIDX.SUB_CHG_MODE, 824);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_svid(class_gem_name.SVIDX.CAR_CHG_MODE, 8234);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_svid(class_gem_name.SVIDX.GTLOAD_STYLE, 8250);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_svid(class_gem_name.SVIDX.GTUNLOAD_STYLE, 8251);
        if (res < 0)
          break;

        loop++;
        res = eng_class.set_reserved_svid(class_gem_name.SVIDX.GTLOAD_MODE, 8252);
        if (res < 0)
          break;

        loop++;
        // The last call's result is not checked here; it falls through to the break and is judged
        // by the test below like every other result.
        res = eng_class.set_reserved_svid(class_gem_name.SVIDX.GTUNLOAD_MODE, 8253);
        break;

      } while (false);
      // The SECS-II message setup only runs when every registration returned 0; a positive result
      // also skips it and is returned to start_engine.
      if (res == 0)
      {
        SECS2_MsgReg secs2_msg = new SECS2_MsgReg();
        secs2_msg.eng_class = this.eng_class;
        secs2_msg.set_SECS2_msg();
      }
      return res;
    }

/*****************************************************************************/
/* メインメニュー表示用                                                      */
/*****************************************************************************/
    public void
    control_tab_control(bool f)
    {
      // Turns all three tab strips on or off together; WndProc and timer1_Tick call it.
      this.tabConMain.Enabled = f;
      this.tabConRecv.Enabled = f;
      this.tabConSend.Enabled = f;
    }

///////////////////////////////////////////////////////////////////////////////
    public void
    start_s100f1_timer()
    {
      // Resets the tick counter so that timer1_Tick's 60 second count starts again.
      s100f1_time = 0;
    }

    private void
    timer1_Tick(object sender, EventArgs e)
    {
      // A selection state of 0 shows the green dot; any other value shows the off text.
      int stat = this.eng_class.get_HSMS_selection_state();
      if (stat == 0)
      {
        menuHSMSState.ForeColor = HSMS_F_COLOR;
        menuHSMSState.Text = HSMS_Y_CHAR;
        // S1F13 is sent only when the state changes to 0 from something else, not on every tick
        // while selected.
        if (stat != hsms_st_old)
          send_s1f13();
      }
      else
      {
        menuHSMSState.ForeColor = HSMS_N_COLOR;
        menuHSMSState.Text = HSMS_N_CHAR;
      }
      hsms_st_old = stat;

      // The second indicator follows control_info.init_flag, which the timer only reads here.
      if (control_info.init_flag == 1)
      {
        menuInitEnd.ForeColor = INIT_F_COLOR;
        menuInitEnd.Text = INIT_Y_CHAR;
      }
      else
      {
        menuInitEnd.ForeColor = INIT_N_COLOR;
        menuInitEnd.Text = INIT_N_CHAR;
      }

      // While s100f1_flag is 1 the counter runs; with the 100 ms interval the limit is 60000 / 100
      // = 600 ticks, so after about 60 seconds the flag is cleared and the tab strips are enabled
      // again.
      if (class_control_constant.s100f1_flag == 1)
      {
        s100f1_time++;
        if (s100f1_time > 60000 / timer1.Interval)
        {
          class_control_constant.s100f1_flag = 0;
          control_tab_control(true);
        }
      }
    }

    private void
    send_s1f13()
    {
      // secs2send_thread mode
      int dynid = 0;
      // Builds an S1F13 request with the wait bit set in an unmanaged buffer of MSG_BUFFER_SIZE
      // bytes and sends it through the HSMS library.
      DSHMSG msgdat;
      msgdat = new DSHMSG();
      msgdat.stream = 1;
      msgdat.function = 13;
      msgdat.wbit = 1;
      IntPtr buf = Marshal.AllocCoTaskMem(class_control_constant.MSG_BUFFER_SIZE);
      msgdat.buffer = (IntPtr)buf;
      msgdat.length = class_control_constant.MSG_BUFFER_SIZE;

      // Items are written in the order below: a list, a U1 item holding ACK0, a nested list, then
      // two ASCII items of six characters each, whose lengths match the strings passed.
      HSMS.D_InitItemPut(ref msgdat);
      HSMS.D_PutItem(ref msgdat, HSMS.ICODE_L, IntPtr.Zero, class_hsms.LISTITEM);
      byte ack = class_hsms.ACK0;
      HSMS.D_PutItem(ref msgdat, HSMS.ICODE_U1, ref ack, class_hsms.SECS2BYTE);
      HSMS.D_PutItem(ref msgdat, HSMS.ICODE_L, IntPtr.Zero, class_hsms.LISTITEM);
      HSMS.D_PutItem(ref msgdat, HSMS.ICODE_A, "MONITR", 6);
      HSMS.D_PutItem(ref msgdat, HSMS.ICODE_A, "VER1.0", 6);
      // dynid is passed by reference so the library can return an id for this request.
      HSMS.D_SendRequest(1, ref msgdat, ref dynid);
    }

/*****************************************************************************/
/* メインメニュー表示用                                                      */
/*****************************************************************************/
    private void
    終了XToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void
    menuCloseAll_Click(object sender, EventArgs e)
    {
      // The first entry is closed each time, so the loop ends only when closing removes the form
      // from formList, as del_form_list does.
      while (formList.Items.Count > 0)
      {
        Form f = (Form)formList.Items[0];
        f.Close();
      }
    }

/*****************************************************************************/
/* 一覧表メインメニュー                                                      */
/*****************************************************************************/
    private void
    set_TabConBtnColor()
    {
    }

    private void
    setup_tabcon()
    {
      // Tabs are rebuilt from info_list up to its empty terminator, so adding a title before that
      // terminator adds a tab.
      this.tabConMain.TabPages.Clear();
      int numofchars = 0;

      for (int i = 0; info_list[i] != ""; i++)
      {
        tabConMain.TabPages.Add(info_list[i]);
        tabConMain.TabPages[i].ForeColor = Color.Blue;
        numofchars = numofchars + tabConMain.TabPages[i].Text.Length * (int)(tabConMain.Font.Size + 2);
      }
    }

    public void
    reset_EngSys()
    {
      f_EngSys = null;
      h_EngSys = System.IntPtr.Zero;
    }

    public void
    reset_DshDr2()
    {
      f_DshDr2 = null;
      h_DshDr2 = System.IntPtr.Zero;
    }
  
    /// <summary>
    /// Maps the selected tab to a history index and two column numbers, then focuses that tab's
    /// open formCommon or creates one. Tabs 0 to 5 use columns 1 and 2, tabs 6 to 12 use column 1
    /// for both, and tabs 13 and 14 open their own single windows instead.
    /// </summary>
    private void
    tabConMain_Click(object sender, EventArgs e)
    {
      int fx = -1;
      formCommon f = null;
      int fa = 0;
      int fb = 0;

      // The cases follow the TABX_ values, so each tab gets the constant equal to its own
      // position.
      switch (tabConMain.SelectedIndex)
      {
        case 0: 
          fx = TABX_EC;
          fa = 1;
          fb = 2;
          break;
        
        case 1: 
          fx = TABX_SV;
          fa = 1;
          fb = 2;
          break;
 
        case 2: 
          fx = TABX_DV;
          fa = 1;
          fb = 2;
          break;

        case 5: 
          fx = TABX_AL;
          fa = 1;
          fb = 2;
          break;

        case 3: 
          fx = TABX_RP;
          fa = 1;
          fb = 2;
          break;

        case 4: 
          fx = TABX_CE;
          fa = 1;
          fb = 2;
          break;      

        case 6:
          fx = TABX_PP;
          fa = 1;
          fb = 1;
          break;

        case 7:
          fx = TABX_FPP;
          fa = 1;
          fb = 1;
          break;

        case 8:
          fx = TABX_RCP;
          fa = 1;
          fb = 1;
          break;

        case 9:
          fx = TABX_PRJ;
          fa = 1;
          fb = 1;
          break;

        case 10:
          fx = TABX_CJ;
          fa = 1;
          fb = 1;
          break;

        case 11:
          fx = TABX_CAR;
          fa = 1;
          fb = 1;
          break;

        case 12:
          fx = TABX_SUBST;
          fa = 1;
          fb = 1;
          break;

        // The window is created only when no reference is kept; the handle is read before Show so
        // h_EngSys is valid as soon as the window exists.
        case 13:
          if (f_EngSys == null)
          {
            f_EngSys = new formEngSys();
            f_EngSys.fm = fm;
            h_EngSys = f_EngSys.Handle;
            f_EngSys.Show();
          }
          else
          {
            f_EngSys.Focus();
          }
          return;

        case 14:
          if (f_DshDr2 == null)
          {
            f_DshDr2 = new formDshDr2();
            f_DshDr2.fm = fm;
            h_DshDr2 = f_DshDr2.Handle;
            f_DshDr2.Show();
          }
          else
          {
            f_DshDr2.Focus();
          }
          return;
      }

      // class_form_info keeps one formCommon per history index, so a second click on the same tab
      // focuses the existing window.
      formCommon prev_f = class_form_info.get_form_common(fx);
      if (prev_f != null)
      {
        prev_f.Focus();
      }
      else
      {
        f = new formCommon();
        f.fm = this;
        f.Visible = false;
        f.hist_index = fx;
        f.name_clm = fa;
        f.id_clm = fb;
        // The new window is registered before Show, so a click arriving while it opens finds it
        // instead of making a second one.
        class_form_info.set_form_common(fx, f);
        f.Show();
      }
    }

/*****************************************************************************/
/* 2次電気的MSG送信履歴画面用                                                */
/*****************************************************************************/
    public void
    set_send_form(int x, Form f)
    {
      // The handle is stored with the form so that get_send_form_handle can return it without
      // touching the form.
      form_send_list[x] = f;
      send_handle_list[x] = f.Handle;
    }

    public Form
    get_send_form(int x)
    {
      return form_send_list[x];
    }

    public void
    reset_send_form(int x)
    {
      form_send_list[x] = null;
    }

    public IntPtr
    get_send_form_handle(int x)
    {
      // reset_send_form clears only the form slot, so this null test is what stops an old handle
      // from being returned.
      if (form_send_list[x] == null)
        return System.IntPtr.Zero;
      else
        return send_handle_list[x];
    }

/*****************************************************************************/
/* 出力履歴タブコントロール                                                  */
/*****************************************************************************/
    private void
    setup_tabconSend()
    {
      // Builds one tab per msg_list name up to the empty terminator, then stretches the strip to
      // 30 pixels short of the form's right edge.
      this.tabConSend.TabPages.Clear();
      int numofchars = 0;

      for (int i = 0; msg_list[i] != ""; i++)
      {
        this.tabConSend.TabPages.Add(msg_list[i]);
        this.tabConSend.TabPages[i].ForeColor = Color.Blue;
        numofchars = numofchars + this.tabConSend.TabPages[i].Text.Length * (int)(tabConSend.Font.Size + 2);
      }
      this.tabConSend.Width = this.Width - tabConSend.Left - 30;
    }

    private void
    tabConSend_SelectedIndexChanged(object sender, EventArgs e)
    {
      // SelectedIndex is -1 when no tab is selected, which falls to the default case and does
      // nothing.
      int tab_index = tabConSend.SelectedIndex;
      int x = 0;
      switch (tab_index)
      {
        case TABX_S1F1:
          x = 100;
          break;

        case TABX_S1F13:
          x = 101;
          break;

        case TABX_S2F17:
          x = 102;
          break;

        case TABX_S5F1:
          x = 103;
          break;

        case TABX_S6F1:
          x = 104;
          break;

        case TABX_S6F11:
          x = 105;
          break;

        case TABX_S7F3:
          x = 106;
          break;

        case TABX_S7F5:
          x = 107;
          break;

        case TABX_S7F23:
          x = 108;
          break;

        case TABX_S7F25:
          x = 109;
          break;

        case TABX_S10F1:
          x = 110;
          break;

        case TABX_S15F3:
          x = 111;
          break;

        case TABX_S15F5:
          x = 112;
          break;

        case TABX_S15F7:
          x = 113;
          break;

        case TABX_S15F9:
          x = 114;
          break;

        case TABX_S15F13:
          x = 115;
          break;

        case TABX_S15F17:
          x = 116;
          break;

        default:
          return;
      }

      // As with the receive tabs, an open message window is focused; otherwise the index is marked
      // enabled in the equipment list before the new window is shown.
      formSecsMsg f = class_form_info.get_form_secs_msg(x);
      if (f != null)
      {
        f.Focus();
      }
      else
      {
        class_form_info.set_EQ_secs_msg_form_enable_list(x, true);
        f = new formSecsMsg();
        f.Visible = false;
        f.fm = this;
        f.hist_index = x;
        f.Visible = false;
        f.Show();
      }
    }

/*****************************************************************************/
/* 受信履歴タブコントロール                                                  */
/*****************************************************************************/
    private void
    setup_tabconRecv()
    {
      this.tabConRecv.TabPages.Clear();
      int i, numofchars;
      numofchars = 0;

      // msg_list_recv has 52 names before its empty terminator, so the tabs run from 0 to 51.
      for (i = 0; msg_list_recv[i] != ""; i++)
      {
        this.tabConRecv.TabPages.Add(msg_list_recv[i]);
        numofchars = numofchars + tabConRecv.TabPages[i].Text.Length * (int)(tabConRecv.Font.Size + 2);
      }
      this.tabConRecv.Width = numofchars / 3;

      this.tabConRecv.Width = this.Width - tabConRecv.Left - 30;
    }

    private void
    tabConRecv_SelectedIndexChanged(object recver, EventArgs e)
    {
      // The history index is the tab position plus 200, so the first tab (S1F1) gives 200 and the
      // last (S16F27) gives 251; with no selection the sum is 199 and the default case returns.
      int tab_idx = tabConRecv.SelectedIndex + 200;
      int x;
      switch (tab_idx)
      {
        case 200:
          x = 200;
          break;

        case 203:
          x = 203;
          break;

        case 201:
          x = 201;
          break;

        case 202:
          x = 202;
          break;	

        case 204:
          x = 204;
          break;

        case 205:
          x = 205;
          break;

        case 206:
          x = 206;
          break;

        case 207:
          x = 207;
          break;

        case 208:
          x = 208;
          break;

        case 209:
          x = 209;
          break;
  
        case 210:
          x = 210;
          break;

        case 211:
          x = 211;
          break;

        case 212:
          x = 212;
          break;

        case 213:
          x = 213;
          break;

        case 214:
          x = 214;
          break;

        case 215:
          x = 215;
          break;

        case 216:
          x = 216;
          break;

        case 217:
          x = 217;
          break;

        case 218:
          x = 218;
          break;

        case 219:
          x = 219;
          break;

        case 220:
          x = 220;
          break;

        case 221:
          x = 221;
          break;

        case 222:
          x = 222;
          break;

        case 223:
          x = 223;
          break;

        case 224:
          x = 224;
          break;

        case 225:
          x = 225;
          break;

        case 226:
          x = 226;
          break;

        case 227:
          x = 227;
          break;

        case 228:
          x = 228;
          break;

        case 229:
          x = 229;
          break;

        case 230:
          x = 230;
          break;

        case 231:
          x = 231;
          break;

        case 232:
          x = 232;
          break;

        case 233:
          x = 233;
          break;

        case 234:
          x = 234;
          break;

        case 235:
          x = 235;
          break;

        case 236:
          x = 236;
          break;
  
        case 237:
          x = 237;
          break;

        case 238:
          x = 238;
          break;

        case 239:
          x = 239;
          break;

        case 240:
          x = 240;
          break;

        case 241:
          x = 241;
          break;
    
        case 242:
          x = 242;
          break;

        case 243:
          x = 243;
          break;

        case 244:
          x = 244;
          break;

        case 245:
          x = 245;
          break;

        case 246:
          x = 246;
          break;

        case 247:
          x = 247;
          break;

        case 248:
          x = 248;
          break;

        case 249:
          x = 249;
          break;

        case 250:
          x = 250;
          break;

        case 251:
          x = 251;
          break;

        default:
          return;
      }

      // An existing window for this index is focused; otherwise the index is marked enabled in the
      // host list before the window is created and shown.
      formSecsMsg f = class_form_info.get_form_secs_msg(x);
      if (f != null)
      {
        f.Focus();
      }
      else
      {
        class_form_info.set_HOST_secs_msg_form_enable_list(x, true);
        f = new formSecsMsg();
        f.Visible = false;
        f.fm = this;
        f.hist_index = x;
        f.Visible = false;
        f.Show();
      }
    }

    private void
    menuVar_Click(object sender, EventArgs e)
    {
      // The menu toggles its check and swaps its text between On and Off, then the form is laid
      // out again; menuRecv_Click and menuSend_Click work the same way for their strips.
      if (menuVar.Checked == false)
      {
        menuVar.Checked = true;
        menuVar.Text = "装置情報Off(&V)";
        tabConMain.Focus();
      }
      else
      {
        menuVar.Checked = false;
        menuVar.Text = "装置情報On(&V)";
      }
      setup_main_form();
    }

    private void
    menuRecv_Click(object sender, EventArgs e)
    {
      if (menuRecv.Checked == false)
      {
        menuRecv.Checked = true;
        menuRecv.Text = "受信履歴Off(&R)";
        tabConRecv.Focus();
      }
      else
      {
        menuRecv.Checked = false;
        menuRecv.Text = "受信履歴On(&R)";
      }
      setup_main_form();
    }

    private void
    menuSend_Click(object sender, EventArgs e)
    {
      if (menuSend.Checked == false)
      {
        menuSend.Checked = true;
        menuSend.Text = "送信履歴Off(&S)";
        tabConSend.Focus();
      }
      else
      {
        menuSend.Checked = false;
        menuSend.Text = "送信履歴On(&S)";
      }
      setup_main_form();
    }

    private void
    setup_main_form()
    {
      // Visible strips are stacked in a fixed order, equipment, send, then receive, each starting
      // where the previous one ended, with its label 3 pixels lower.
      int top = tab_con_top;
      if (menuVar.Checked == true)
      {
        tabConMain.Top = top;
        labVar.Top = top + 3;
        tabConMain.Visible = true;
        labVar.Visible = true;
        top = top + tabConMain.Height;
      }
      else
      {
        tabConMain.Visible = false;
        labVar.Visible = false;
      }

      if (menuSend.Checked == true)
      {
        tabConSend.Top = top;
        tabConSend.Visible = true;
        labSend.Top = top + 3;
        labSend.Visible = true;
        top = top + tabConSend.Height;
      }
      else
      {
        tabConSend.Visible = false;
        labSend.Visible = false;
      }
      
      if (menuRecv.Checked == true)
      {
        tabConRecv.Top = top;
        tabConRecv.Visible = true;
        labRecv.Top = top + 3;
        labRecv.Visible = true;
        top = top + tabConRecv.Height;
      }
      else
      {
        tabConRecv.Visible = false;
        labRecv.Visible = false;
      }      

      // For example, with only the equipment strip (26 high) and the send strip (26 high) shown
      // and an offset of O, the strips sit at O and O + 26 and the form height becomes 52 + 2 × O.
      this.Height = top + class_control_constant.FORM_H_MENU_OFFSET;
    }

    private void
    menuColor_Click(object sender, EventArgs e)
    {
      // The dialog opens on the current colour; a new choice is kept in MENU_COLOR and written to
      // menu_color.txt when the form closes.
      int r = class_control_constant.MENU_COLOR.R;
      int g = class_control_constant.MENU_COLOR.G;
      int b = class_control_constant.MENU_COLOR.B;
      dlgColor.Color = Color.FromArgb(r, g, b);
      if (dlgColor.ShowDialog() == DialogResult.OK)
      {
        Color clr = dlgColor.Color;
        class_control_constant.MENU_COLOR = clr;
      }
    }

///////////////////////////////////////////////////////////////////////////////
/* メッセージ処理                                                            */
///////////////////////////////////////////////////////////////////////////////
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
    protected override void WndProc(ref Message m)
    {
      // Two custom window messages are handled here before the default processing, which still
      // runs for every message.
      int mid;
      switch (m.Msg)
      {
        // Message 3041 passes an index in WParam on to set_dgv_on_f_index.
        case 3041:
          mid = (int)m.WParam;
          set_dgv_on_f_index(mid);
          break;

        // Message 3014 enables the tab strips when WParam is nonzero and disables them when it is
        // 0.
        case 3014:
          bool nf = true;
          if ((int)m.WParam == 0)
            nf = false;
          control_tab_control(nf);
          break;
      }

      base.WndProc(ref m);
    }

    private void
    set_dgv_on_f_index(int f_x)
    {
    }

    private void
    menuDgvSetting_Click(object sender, EventArgs e)
    {
      // The setting dialog opens at a fixed place and is modal, so the main window waits until it
      // closes.
      formDgvSetting fDgvset = new formDgvSetting();
      fDgvset.Top = 100;
      fDgvset.Left = 100;
      fDgvset.ShowDialog();
    }

/*****************************************************************************/
/* 履歴情報管理メニュー                                                      */
/*****************************************************************************/
    private void
    menuDelV_Click(object sender, EventArgs e)
    {
      do_info_control(0);
    }

    private void
    menuHostReq_Click(object sender, EventArgs e)
    {
      do_info_control(1);
    }

    private void
    menuEqRsp_Click(object sender, EventArgs e)
    {
      do_info_control(2);
    }

    private void
    menuEqReq_Click(object sender, EventArgs e)
    {
      do_info_control(3);
    }

    private void
    menuHostRsp_Click(object sender, EventArgs e)
    {
      do_info_control(4);
    }

    private void
    menuAll_Click(object sender, EventArgs e)
    {
      do_info_control(-1);
    }

    private void
    do_info_control(int kind)
    {
      // The kind chosen from the history menu tells formHistMgr which history to delete: 0
      // variable updates, 1 to 4 the four message directions in menu order, and -1 all history
      // files.
      formHistMgr fhistmgr = new formHistMgr();
      fhistmgr.info_kind = kind;
      fhistmgr.ShowDialog();
    }

/*****************************************************************************/
/* 履歴情報表示メニュー                                                      */
/*****************************************************************************/
    private void
    menuFromOld_Click(object sender, EventArgs e)
    {
      // Direction 0 means oldest first; the choice takes effect at once in h_class and is saved on
      // close.
      h_class.set_direction(0);
      menuFromOld.Checked = true;
      menuFromNew.Checked = false;
    }

    private void
    menuFromNew_Click(object sender, EventArgs e)
    {
      h_class.set_direction(1);
      menuFromOld.Checked = false;
      menuFromNew.Checked = true;
    }

    private void
    menuIE_Click(object sender, EventArgs e)
    {
      // The dialog opens on the current program path; the chosen program is stored in class_dgv
      // and started once right away.
      OpenFileDialog f = new OpenFileDialog();
      f.Filter = "Internet Explorer (*.exe)|*.exe|All files (*.*)|*.*";
      f.FilterIndex = 1;
      f.InitialDirectory = Path.GetDirectoryName(class_dgv.ie_program);
      f.FileName = Path.GetFileName(class_dgv.ie_program);
      f.Title = "IE インターネット・イクスプローラを選択してください。";

      if (f.ShowDialog() == DialogResult.OK)
      {
        // The path is kept only in class_dgv; this form does not write it to a file.
        class_dgv.ie_program = f.FileName;

        Process p = new Process();
        p.StartInfo.FileName = class_dgv.ie_program;
        p.Start();
      }
    }

    private void
    menuExcel_Click(object sender, EventArgs e)
    {
      OpenFileDialog f = new OpenFileDialog();
      f.Filter = "Excel (*.exe)|*.exe|All files (*.*)|*.*";
      f.FilterIndex = 1;
      f.InitialDirectory = Path.GetDirectoryName(class_dgv.excel_program);
      f.FileName = Path.GetFileName(class_dgv.excel_program);
      f.Title = "IE インターネット・イクスプローラを選択してください。";

      if (f.ShowDialog() == DialogResult.OK)
      {
        class_dgv.excel_program = f.FileName;

        Process p = new Process();
        p.StartInfo.FileName = class_dgv.excel_program;
        p.Start();
      }
    }

    private void
    menuPassword_Click(object sender, EventArgs e)
    {
      formPass fpas = new formPass();
      fpas.ShowDialog();
    }

    private void
    menuVersion_Click(object sender, EventArgs e)
    {
      formHelp f = new formHelp();
      f.Show();
    }

    private void
    menuFolder_Click(object sender, EventArgs e)
    {
      formFolder f = new formFolder();
      f.ShowDialog();
    }

    private int
    check_password_joker()
    {
      // With EVAL_FLAG at 1 no password is needed and the file and registry are never read.
      if (EVAL_FLAG == 1)
        return 0;

      int res = 0;
      byte[] ln1, ln2;

      string p1 = "";
      int p1_len = 0;
      // Only the first line of joker.pas is used; a missing file or an empty first line makes the
      // check return -1.
      string fn = "joker.pas";
      if (File.Exists(fn))
      {
        strmR = new StreamReader(fn);
        string ln;
        if ((ln = strmR.ReadLine()) != null)
        {
          p1 = ln;
        }
        strmR.Close();
      }
      if (p1 == "")
        return -1;

      p1_len = p1.Length;
      ln2 = new byte[p1_len];

      class_password cp = new class_password();
      RegistryKey rk = null;
      string sub_key = "Software\\Dalrevio\\Eng4Monitor";

      // The text is converted to UTF-8 bytes and encoded by class_password into a buffer as long
      // as the text's character count, then turned back into a string to compare with the registry
      // value.
      ln1 = Encoding.UTF8.GetBytes(p1);
      cp.encode_password(ln1, ln2, p1_len);
      String h1 = Encoding.UTF8.GetString(ln2);
      // If the registry key cannot be opened, OpenRead's nonzero result is returned as it is.
      res = class_registry.OpenRead(sub_key, ref rk);

      if (res == 0)
      {
        string h2 = class_registry.GetStringValue(rk);
        UInt32 dw = class_registry.GetDWordValue(rk);
        class_registry.Close(rk);
        // Both the string value and the DWORD value must match for the result to be 0; otherwise
        // it is -1 and Load shows the password dialog.
        if ((h1 == h2) && dw == 111999)
        {
          res = 0;
        }
        else
        {
          res = -1;
        }
      }

      return res;
    }

/*****************************************************************************/
/* ログ画面表示on/offメニュー表示                                            */
/*****************************************************************************/
    private void
    menuLogOnOff_Click(object sender, EventArgs e)
    {
      // Toggling only shows or hides the log window; it keeps logging, and the state is saved on
      // close.
      menuLogOnOff.Checked = !menuLogOnOff.Checked;
      fLog.Visible = menuLogOnOff.Checked;
    }

/*****************************************************************************/
/* log_onoff_info設定保存                                                    */
/*****************************************************************************/
    private void
    save_log_onoff()
    {
      // Two lines are written: 1 or 0 for the log window menu check, then the log level from fLog.
      strmW = new StreamWriter(log_onoff_file);
      int on_off = 0;
      if (menuLogOnOff.Checked == true)
        on_off = 1;
      strmW.WriteLine(on_off.ToString());
      on_off = fLog.get_log_level();
      strmW.WriteLine(on_off.ToString());
      strmW.Close();
    }

    private void
    read_log_onoff()
    {
      // Any nonzero first line checks the menu, and the second line, if present, sets the log
      // level; a missing line leaves that setting unchanged.
      if (File.Exists(log_onoff_file))
      {
        strmR = new StreamReader(log_onoff_file);
        int on_off;
        string ln;
        if ((ln = strmR.ReadLine()) != null)
        {
          on_off = Convert.ToInt32(ln);
          if (on_off == 0)
            menuLogOnOff.Checked = false;
          else
            menuLogOnOff.Checked = true;
        }
        if ((ln = strmR.ReadLine()) != null)
        {
          on_off = Convert.ToInt32(ln);
          fLog.set_log_level(on_off);
        }
        strmR.Close();
      }
    }

    private void
    menuMaxRecord_Click(object sender, EventArgs e)
    {
      formFileRecord f = new formFileRecord();
      f.ShowDialog();
    }

/*****************************************************************************/
/* history info 設定保存                                                     */
/*****************************************************************************/
    public void
    save_max_rec_size()
    {
      // This method is public, so it saves the caller's working directory, writes in BASE_DIR,
      // then puts the caller's directory back.
      save_current_dir();
      set_base_dir();
      strmW = new StreamWriter(max_rec_size_file);
      strmW.WriteLine(class_hist.MAX_COUNT.ToString());
      strmW.Close();

      restore_current_dir();
    }

    private void
    read_max_rec_size()
    {
      if (File.Exists(max_rec_size_file))
      {
        strmR = new StreamReader(max_rec_size_file);
        int size;
        string ln;
        if ((ln = strmR.ReadLine()) != null)
        {
          size = Convert.ToInt32(ln);
          // Only counts from 10 to 10000 are accepted; any other number keeps the current
          // MAX_COUNT.
          if (size >= 10 && size <= 10000)
          {
            class_hist.MAX_COUNT = size;
          }
        }
        strmR.Close();
      }
    }

    private void
    save_current_dir()
    {
      prev_dir = Directory.GetCurrentDirectory();
    }

    private void
    restore_current_dir()
    {
      Directory.SetCurrentDirectory(prev_dir);
    }

    private void
    set_base_dir()
    {
      Directory.SetCurrentDirectory(BASE_DIR);
    }

    private void
    menuEditLog_Click(object sender, EventArgs e)
    {
      // The configured editor must exist; the log file path is quoted so a path with spaces
      // reaches it as one argument.
      if (!File.Exists(EDITOR))
      {
        MessageBox.Show(EDITOR + " プログラムが見つかりません");
        return;
      }

      Process p = new Process();
      p.StartInfo.FileName = EDITOR;
      p.StartInfo.Arguments = "\"" + log_file + "\"";
      p.Start();
    }

    private void
    menuLogEditor_Click(object sender, EventArgs e)
    {
      // The dialog's own start folder is saved and put back afterwards, so this use does not
      // change where other uses of dlgOpen open.
      string idir = dlgOpen.InitialDirectory;
      dlgOpen.Filter = "ﾌﾟﾛｸﾞﾗﾑﾌｧｲﾙ名 (*.exe)|*.exe|All files (*.*)|*.*";
      dlgOpen.FilterIndex = 1;
      dlgOpen.InitialDirectory = Path.GetDirectoryName(EDITOR);
      dlgOpen.FileName = Path.GetFileName(EDITOR);
      dlgOpen.Title = "ﾃｷｽﾄ・ｴﾃﾞｨﾀｰﾌﾟﾛｸﾞﾗﾑ名を選択してください。";

      if (dlgOpen.ShowDialog() == DialogResult.OK)
      {
        // The chosen path is trimmed and written to editor_save at once, so it is kept even if the
        // program stops before closing normally.
        EDITOR = dlgOpen.FileName.Trim();
        save_editor();
      }
      dlgOpen.InitialDirectory = idir;
    }

    private void
    save_editor()
    {
      // The write always happens in BASE_DIR, and the caller's working directory is put back
      // afterwards.
      string cwd = Directory.GetCurrentDirectory();
      Directory.SetCurrentDirectory(BASE_DIR);
      strmW = new StreamWriter(editor_save);
      strmW.WriteLine(EDITOR);
      strmW.Close();
      Directory.SetCurrentDirectory(cwd);
    }

    private void
    read_editor()
    {
      // The read happens in BASE_DIR; only the first line is used, and a missing file keeps the
      // default editor path.
      string cwd = Directory.GetCurrentDirectory();
      Directory.SetCurrentDirectory(BASE_DIR);

      if (File.Exists(editor_save))
      {
        strmR = new StreamReader(editor_save);
        string ln = strmR.ReadLine();
        if (ln != null)
          EDITOR = ln;
        strmR.Close();
      }

      Directory.SetCurrentDirectory(cwd);
    }

    public string
    get_editor()
    {
      return EDITOR;
    }

    public void
    save_dgv_sel_backcolor()
    {
      save_current_dir();
      set_base_dir();
      // Six lines are written: the selection background R, G, B, then the selection text R, G, B,
      // in the order read_dgv_sel_backcolor reads them.
      Color c = class_control_constant.COLOR_SEL_BG;
      strmW = new StreamWriter(dgv_sel_backcolor_file);
      strmW.WriteLine(c.R.ToString());
      strmW.WriteLine(c.G.ToString());
      strmW.WriteLine(c.B.ToString());
      c = class_control_constant.COLOR_SEL_FC;
      strmW.WriteLine(c.R.ToString());
      strmW.WriteLine(c.G.ToString());
      strmW.WriteLine(c.B.ToString());
      strmW.Close();

      restore_current_dir();
    }

    private void
    read_dgv_sel_backcolor()
    {
      if (File.Exists(dgv_sel_backcolor_file))
      {
        strmR = new StreamReader(dgv_sel_backcolor_file);
        Color c = Color.FromArgb(226, 254, 253);
        do
        {
          string ln;
          if ((ln = strmR.ReadLine()) == null)
            break;
          int r = Convert.ToInt32(ln);

          if ((ln = strmR.ReadLine()) == null)
            break;
          int g = Convert.ToInt32(ln);

          if ((ln = strmR.ReadLine()) == null)
            break;
          int b = Convert.ToInt32(ln);
          // The background is set as soon as its three lines are read, so a file with three to
          // five lines changes only the background.
          class_control_constant.COLOR_SEL_BG = Color.FromArgb(r, g, b);

          if ((ln = strmR.ReadLine()) == null)
            break;
          r = Convert.ToInt32(ln);

          if ((ln = strmR.ReadLine()) == null)
            break;
          g = Convert.ToInt32(ln);

          if ((ln = strmR.ReadLine()) == null)
            break;
          b = Convert.ToInt32(ln);
          // The text colour is only set once all six lines are present.
          class_control_constant.COLOR_SEL_FC = Color.FromArgb(r, g, b);

        } while (false);
        strmR.Close();
      }
    }

    private void menuFile_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {

    }

    protected override void Dispose(bool disposing)
    {
      // Disposes the designer container, which owns timer1 and toolTip1, before the base form.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout; tabConSend and tabConRecv are wired to their Click events, so their
    /// SelectedIndexChanged handlers also run when the already selected tab is clicked, which
    /// focuses or reopens that message window.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMain));
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.label1 = new System.Windows.Forms.Label();
      this.menuFile = new System.Windows.Forms.MenuStrip();
      this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEditLog = new System.Windows.Forms.ToolStripMenuItem();
      this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menuVar = new System.Windows.Forms.ToolStripMenuItem();
      this.menuSend = new System.Windows.Forms.ToolStripMenuItem();
      this.menuRecv = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHistMgr = new System.Windows.Forms.ToolStripMenuItem();
      this.menuDelV = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHostReq = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEqRsp = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEqReq = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHostRsp = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAll = new System.Windows.Forms.ToolStripMenuItem();
      this.menuOption = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFolder = new System.Windows.Forms.ToolStripMenuItem();
      this.menuMaxRecord = new System.Windows.Forms.ToolStripMenuItem();
      this.menuDgvSetting = new System.Windows.Forms.ToolStripMenuItem();
      this.menuDisplayOrder = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFromNew = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFromOld = new System.Windows.Forms.ToolStripMenuItem();
      this.menuPassword = new System.Windows.Forms.ToolStripMenuItem();
      this.menuIE = new System.Windows.Forms.ToolStripMenuItem();
      this.menuExcel = new System.Windows.Forms.ToolStripMenuItem();
      this.menuColor = new System.Windows.Forms.ToolStripMenuItem();
      this.menuLogOnOff = new System.Windows.Forms.ToolStripMenuItem();
      this.menuLogEditor = new System.Windows.Forms.ToolStripMenuItem();
      this.uindouToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menuLayou = new System.Windows.Forms.ToolStripMenuItem();
      this.menuCloseAll = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.menuVersion = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHSMSState = new System.Windows.Forms.ToolStripMenuItem();
      this.menuInitEnd = new System.Windows.Forms.ToolStripMenuItem();
      this.tabConMain = new System.Windows.Forms.TabControl();
      this.tabConRecv = new System.Windows.Forms.TabControl();
      this.labRecv = new System.Windows.Forms.Label();
      this.tabConSend = new System.Windows.Forms.TabControl();
      this.labSend = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.labVar = new System.Windows.Forms.Label();
      this.dlgColor = new System.Windows.Forms.ColorDialog();
      this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
      this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
      this.menuFile.SuspendLayout();
      this.SuspendLayout();
      // 
      // timer1
      // 
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(3, 13);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(29, 12);
      this.label1.TabIndex = 2;
      this.label1.Text = "接続";
      // 
      // menuFile
      // 
      this.menuFile.BackColor = System.Drawing.SystemColors.Control;
      this.menuFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuVar,
            this.menuSend,
            this.menuRecv,
            this.toolStripMenuItem2,
            this.menuHistMgr,
            this.menuOption,
            this.uindouToolStripMenuItem,
            this.menuHelp,
            this.toolStripMenuItem1,
            this.menuHSMSState,
            this.menuInitEnd});
      this.menuFile.Location = new System.Drawing.Point(0, 0);
      this.menuFile.Name = "menuFile";
      this.menuFile.ShowItemToolTips = true;
      this.menuFile.Size = new System.Drawing.Size(990, 24);
      this.menuFile.TabIndex = 9;
      this.menuFile.Text = "&f ﾌｧｲﾙ";
      this.menuFile.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuFile_ItemClicked);
      // 
      // menuItemFile
      // 
      this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditLog,
            this.終了XToolStripMenuItem});
      this.menuItemFile.Name = "menuItemFile";
      this.menuItemFile.Size = new System.Drawing.Size(60, 20);
      this.menuItemFile.Text = "ﾌｧｲﾙ(&F)";
      // 
      // menuEditLog
      // 
      this.menuEditLog.Name = "menuEditLog";
      this.menuEditLog.Size = new System.Drawing.Size(202, 22);
      this.menuEditLog.Text = "ﾛｸﾞﾌｧｲﾙをｴﾃﾞｨﾀｰで開く(E)";
      this.menuEditLog.Click += new System.EventHandler(this.menuEditLog_Click);
      // 
      // 終了XToolStripMenuItem
      // 
      this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
      this.終了XToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
      this.終了XToolStripMenuItem.Text = "終了(&X)";
      this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
      // 
      // menuVar
      // 
      this.menuVar.BackColor = System.Drawing.SystemColors.Control;
      this.menuVar.Checked = true;
      this.menuVar.CheckState = System.Windows.Forms.CheckState.Checked;
      this.menuVar.Name = "menuVar";
      this.menuVar.Size = new System.Drawing.Size(95, 20);
      this.menuVar.Text = "装置情報On(&V)";
      this.menuVar.ToolTipText = "装置変数情報を表示するためのタブを表示します。";
      this.menuVar.Click += new System.EventHandler(this.menuVar_Click);
      // 
      // menuSend
      // 
      this.menuSend.Name = "menuSend";
      this.menuSend.Size = new System.Drawing.Size(94, 20);
      this.menuSend.Text = "送信履歴On(&S)";
      this.menuSend.ToolTipText = "装置の1次ﾒｯｾｰｼﾞ送信履歴と応答受信履歴のﾀﾌﾞを表示します。";
      this.menuSend.Click += new System.EventHandler(this.menuSend_Click);
      // 
      // menuRecv
      // 
      this.menuRecv.Name = "menuRecv";
      this.menuRecv.Size = new System.Drawing.Size(95, 20);
      this.menuRecv.Text = "受信履歴On(&R)";
      this.menuRecv.ToolTipText = "ﾎｽﾄからの1次ﾒｯｾｰｼﾞ受信と応答履歴のﾀﾌﾞを表示します。";
      this.menuRecv.Click += new System.EventHandler(this.menuRecv_Click);
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new System.Drawing.Size(21, 20);
      this.toolStripMenuItem2.Text = " ";
      // 
      // menuHistMgr
      // 
      this.menuHistMgr.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDelV,
            this.toolStripMenuItem5,
            this.menuHostReq,
            this.menuEqRsp,
            this.toolStripMenuItem4,
            this.menuEqReq,
            this.menuHostRsp,
            this.toolStripMenuItem3,
            this.menuAll});
      this.menuHistMgr.Name = "menuHistMgr";
      this.menuHistMgr.Size = new System.Drawing.Size(116, 20);
      this.menuHistMgr.Text = "履歴情報の管理(&M)";
      this.menuHistMgr.ToolTipText = "保存している履歴情報ﾌｧｲﾙの削除を行います。";
      // 
      // menuDelV
      // 
      this.menuDelV.Name = "menuDelV";
      this.menuDelV.Size = new System.Drawing.Size(284, 22);
      this.menuDelV.Text = "変数情報更新履歴の削除(&V)";
      this.menuDelV.Click += new System.EventHandler(this.menuDelV_Click);
      // 
      // menuHostReq
      // 
      this.menuHostReq.Name = "menuHostReq";
      this.menuHostReq.Size = new System.Drawing.Size(284, 22);
      this.menuHostReq.Text = "ﾎｽﾄ --> EQ 1次MSG通信履歴の削除(&H)";
      this.menuHostReq.Click += new System.EventHandler(this.menuHostReq_Click);
      // 
      // menuEqRsp
      // 
      this.menuEqRsp.Name = "menuEqRsp";
      this.menuEqRsp.Size = new System.Drawing.Size(284, 22);
      this.menuEqRsp.Text = "ﾎｽﾄ <== EQ 2次MSG通信履歴の削除(&R)";
      this.menuEqRsp.Click += new System.EventHandler(this.menuEqRsp_Click);
      // 
      // menuEqReq
      // 
      this.menuEqReq.Name = "menuEqReq";
      this.menuEqReq.Size = new System.Drawing.Size(284, 22);
      this.menuEqReq.Text = "EQ 　--> ﾎｽﾄ 1次MSG通信履歴の削除(&E)";
      this.menuEqReq.Click += new System.EventHandler(this.menuEqReq_Click);
      // 
      // menuHostRsp
      // 
      this.menuHostRsp.Name = "menuHostRsp";
      this.menuHostRsp.Size = new System.Drawing.Size(284, 22);
      this.menuHostRsp.Text = "EQ　 <== ﾎｽﾄ 2次MSG通信履歴の削除(&T)";
      this.menuHostRsp.Click += new System.EventHandler(this.menuHostRsp_Click);
      // 
      // menuAll
      // 
      this.menuAll.Name = "menuAll";
      this.menuAll.Size = new System.Drawing.Size(284, 22);
      this.menuAll.Text = "全履歴ﾌｧｲﾙの削除(&A)";
      this.menuAll.Click += new System.EventHandler(this.menuAll_Click);
      // 
      // menuOption
      // 
      this.menuOption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFolder,
            this.menuMaxRecord,
            this.menuDgvSetting,
            this.menuDisplayOrder,
            this.menuPassword,
            this.menuIE,
            this.menuExcel,
            this.menuColor,
            this.menuLogOnOff,
            this.menuLogEditor});
      this.menuOption.Name = "menuOption";
      this.menuOption.Size = new System.Drawing.Size(70, 20);
      this.menuOption.Text = "ｵﾌﾟｼｮﾝ(&O)";
      this.menuOption.ToolTipText = "一覧表の行数、履歴ﾃﾞｰﾀの表示順などのｵﾌﾟｼｮﾝ設定です。";
      // 
      // menuFolder
      // 
      this.menuFolder.Name = "menuFolder";
      this.menuFolder.Size = new System.Drawing.Size(280, 22);
      this.menuFolder.Text = "履歴ﾌｧｲﾙ保存場所の設定(&S)";
      this.menuFolder.Click += new System.EventHandler(this.menuFolder_Click);
      // 
      // menuMaxRecord
      // 
      this.menuMaxRecord.Name = "menuMaxRecord";
      this.menuMaxRecord.Size = new System.Drawing.Size(280, 22);
      this.menuMaxRecord.Text = "履歴保存ﾚｺｰﾄﾞ数の設定(&R)";
      this.menuMaxRecord.Click += new System.EventHandler(this.menuMaxRecord_Click);
      // 
      // menuDgvSetting
      // 
      this.menuDgvSetting.Name = "menuDgvSetting";
      this.menuDgvSetting.Size = new System.Drawing.Size(280, 22);
      this.menuDgvSetting.Text = "一覧表の表示行数、選択行ｶﾗｰの設定(&D)";
      this.menuDgvSetting.ToolTipText = "一覧表の最大表示行数を指定します。";
      this.menuDgvSetting.Click += new System.EventHandler(this.menuDgvSetting_Click);
      // 
      // menuDisplayOrder
      // 
      this.menuDisplayOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFromNew,
            this.menuFromOld});
      this.menuDisplayOrder.Name = "menuDisplayOrder";
      this.menuDisplayOrder.Size = new System.Drawing.Size(280, 22);
      this.menuDisplayOrder.Text = "履歴ﾃﾞｰﾀの表示順(&H)";
      this.menuDisplayOrder.ToolTipText = "表示順を新しいもの順、古いもの順の切り替えを行います。";
      // 
      // menuFromNew
      // 
      this.menuFromNew.Checked = true;
      this.menuFromNew.CheckState = System.Windows.Forms.CheckState.Checked;
      this.menuFromNew.Name = "menuFromNew";
      this.menuFromNew.Size = new System.Drawing.Size(148, 22);
      this.menuFromNew.Text = "新しいもの順(&N)";
      this.menuFromNew.Click += new System.EventHandler(this.menuFromNew_Click);
      // 
      // menuFromOld
      // 
      this.menuFromOld.Name = "menuFromOld";
      this.menuFromOld.Size = new System.Drawing.Size(148, 22);
      this.menuFromOld.Text = "古いもの順(&O)";
      this.menuFromOld.Click += new System.EventHandler(this.menuFromOld_Click);
      // 
      // menuPassword
      // 
      this.menuPassword.Name = "menuPassword";
      this.menuPassword.Size = new System.Drawing.Size(280, 22);
      this.menuPassword.Text = "ﾊﾟｽﾜｰﾄﾞの設定(&P)";
      this.menuPassword.Click += new System.EventHandler(this.menuPassword_Click);
      // 
      // menuIE
      // 
      this.menuIE.Name = "menuIE";
      this.menuIE.Size = new System.Drawing.Size(280, 22);
      this.menuIE.Text = "InternetExplorer保存場所(&I)";
      this.menuIE.ToolTipText = "HTMLﾌｧｲﾙ閲覧IEのﾃﾞｨｽｸ保存場所を指定します。";
      this.menuIE.Click += new System.EventHandler(this.menuIE_Click);
      // 
      // menuExcel
      // 
      this.menuExcel.Name = "menuExcel";
      this.menuExcel.Size = new System.Drawing.Size(280, 22);
      this.menuExcel.Text = "Excelの保存場所(&E)";
      this.menuExcel.ToolTipText = "CSVﾌｧｲﾙ表示Excelﾌﾟﾛｸﾞﾗﾑのﾃﾞｨｽｸ保存場所を指定します。";
      this.menuExcel.Click += new System.EventHandler(this.menuExcel_Click);
      // 
      // menuColor
      // 
      this.menuColor.Name = "menuColor";
      this.menuColor.Size = new System.Drawing.Size(280, 22);
      this.menuColor.Text = "ﾒﾆｭｰ背景色(&C)";
      this.menuColor.Visible = false;
      this.menuColor.Click += new System.EventHandler(this.menuColor_Click);
      // 
      // menuLogOnOff
      // 
      this.menuLogOnOff.Checked = true;
      this.menuLogOnOff.CheckState = System.Windows.Forms.CheckState.Checked;
      this.menuLogOnOff.Name = "menuLogOnOff";
      this.menuLogOnOff.Size = new System.Drawing.Size(280, 22);
      this.menuLogOnOff.Text = "Log画面表示On(&L)";
      this.menuLogOnOff.Click += new System.EventHandler(this.menuLogOnOff_Click);
      // 
      // menuLogEditor
      // 
      this.menuLogEditor.Name = "menuLogEditor";
      this.menuLogEditor.Size = new System.Drawing.Size(280, 22);
      this.menuLogEditor.Text = "Log用ｴﾃﾞｨﾀｰの設定(&T)";
      this.menuLogEditor.Click += new System.EventHandler(this.menuLogEditor_Click);
      // 
      // uindouToolStripMenuItem
      // 
      this.uindouToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLayou,
            this.menuCloseAll});
      this.uindouToolStripMenuItem.Name = "uindouToolStripMenuItem";
      this.uindouToolStripMenuItem.Size = new System.Drawing.Size(73, 20);
      this.uindouToolStripMenuItem.Text = "ｳｲﾝﾄﾞｳ(&W)";
      this.uindouToolStripMenuItem.ToolTipText = "表示されている情報画面の管理(重ね表示、消去）をします。";
      // 
      // menuLayou
      // 
      this.menuLayou.Name = "menuLayou";
      this.menuLayou.Size = new System.Drawing.Size(200, 22);
      this.menuLayou.Text = "重ねて表示(&M)";
      this.menuLayou.ToolTipText = "全一覧表画面を重ねて表示します。";
      this.menuLayou.Click += new System.EventHandler(this.menuLayou_Click);
      // 
      // menuCloseAll
      // 
      this.menuCloseAll.Name = "menuCloseAll";
      this.menuCloseAll.Size = new System.Drawing.Size(200, 22);
      this.menuCloseAll.Text = "全情報ｳｲﾝﾄﾞｳを閉じる(&Q)";
      this.menuCloseAll.ToolTipText = "表示されている全ての一覧表画面を消去します。";
      this.menuCloseAll.Click += new System.EventHandler(this.menuCloseAll_Click);
      // 
      // menuHelp
      // 
      this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuVersion});
      this.menuHelp.Name = "menuHelp";
      this.menuHelp.Size = new System.Drawing.Size(58, 20);
      this.menuHelp.Text = "ﾍﾙﾌﾟ(&H)";
      // 
      // menuVersion
      // 
      this.menuVersion.Name = "menuVersion";
      this.menuVersion.Size = new System.Drawing.Size(149, 22);
      this.menuVersion.Text = "Version情報(&V)";
      this.menuVersion.Click += new System.EventHandler(this.menuVersion_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(21, 20);
      this.toolStripMenuItem1.Text = " ";
      // 
      // menuHSMSState
      // 
      this.menuHSMSState.BackColor = System.Drawing.Color.DimGray;
      this.menuHSMSState.Font = new System.Drawing.Font("MS UI Gothic", 11F);
      this.menuHSMSState.ForeColor = System.Drawing.Color.Lime;
      this.menuHSMSState.Name = "menuHSMSState";
      this.menuHSMSState.Size = new System.Drawing.Size(34, 20);
      this.menuHSMSState.Text = "●";
      this.menuHSMSState.ToolTipText = "HSMS通信のｾﾚｸﾄ状態(緑がｾﾚｸﾄ済)";
      // 
      // menuInitEnd
      // 
      this.menuInitEnd.BackColor = System.Drawing.Color.DimGray;
      this.menuInitEnd.Font = new System.Drawing.Font("MS UI Gothic", 11F);
      this.menuInitEnd.ForeColor = System.Drawing.Color.Aqua;
      this.menuInitEnd.Name = "menuInitEnd";
      this.menuInitEnd.Size = new System.Drawing.Size(34, 20);
      this.menuInitEnd.Text = "▲";
      this.menuInitEnd.ToolTipText = "装置側ｺﾝﾄﾛｰﾗとの接続処理状態(青が完了）";
      // 
      // tabConMain
      // 
      this.tabConMain.Font = new System.Drawing.Font("ＭＳ Ｐ明朝", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.tabConMain.Location = new System.Drawing.Point(34, 28);
      this.tabConMain.Multiline = true;
      this.tabConMain.Name = "tabConMain";
      this.tabConMain.SelectedIndex = 0;
      this.tabConMain.Size = new System.Drawing.Size(956, 26);
      this.tabConMain.TabIndex = 1;
      this.toolTip1.SetToolTip(this.tabConMain, "GEM 管理情報を表示します。");
      this.tabConMain.Click += new System.EventHandler(this.tabConMain_Click);
      // 
      // tabConRecv
      // 
      this.tabConRecv.Font = new System.Drawing.Font("ＭＳ Ｐ明朝", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.tabConRecv.ItemSize = new System.Drawing.Size(20, 16);
      this.tabConRecv.Location = new System.Drawing.Point(34, 81);
      this.tabConRecv.Multiline = true;
      this.tabConRecv.Name = "tabConRecv";
      this.tabConRecv.SelectedIndex = 0;
      this.tabConRecv.Size = new System.Drawing.Size(956, 57);
      this.tabConRecv.TabIndex = 10;
      this.toolTip1.SetToolTip(this.tabConRecv, "SECS-II 1次ﾒｯｾｰｼﾞ受信履歴を表示します。");
      this.tabConRecv.Click += new System.EventHandler(this.tabConRecv_SelectedIndexChanged);
      // 
      // labRecv
      // 
      this.labRecv.AutoSize = true;
      this.labRecv.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(180)))));
      this.labRecv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.labRecv.ForeColor = System.Drawing.Color.Black;
      this.labRecv.Location = new System.Drawing.Point(1, 95);
      this.labRecv.Name = "labRecv";
      this.labRecv.Size = new System.Drawing.Size(31, 14);
      this.labRecv.TabIndex = 11;
      this.labRecv.Text = "受信";
      this.toolTip1.SetToolTip(this.labRecv, "受信ﾒｯｾｰｼﾞの選択表示");
      // 
      // tabConSend
      // 
      this.tabConSend.Font = new System.Drawing.Font("ＭＳ Ｐ明朝", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.tabConSend.Location = new System.Drawing.Point(34, 59);
      this.tabConSend.Name = "tabConSend";
      this.tabConSend.SelectedIndex = 0;
      this.tabConSend.Size = new System.Drawing.Size(956, 26);
      this.tabConSend.TabIndex = 12;
      this.toolTip1.SetToolTip(this.tabConSend, "SECS-II１次送信ﾒｯｾｰｼﾞの履歴表示をします。");
      this.tabConSend.Click += new System.EventHandler(this.tabConSend_SelectedIndexChanged);
      // 
      // labSend
      // 
      this.labSend.AutoSize = true;
      this.labSend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(210)))), ((int)(((byte)(0)))));
      this.labSend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.labSend.Location = new System.Drawing.Point(1, 64);
      this.labSend.Name = "labSend";
      this.labSend.Size = new System.Drawing.Size(31, 14);
      this.labSend.TabIndex = 13;
      this.labSend.Text = "送信";
      this.toolTip1.SetToolTip(this.labSend, "送信ﾒｯｾｰｼﾞの選択表示");
      // 
      // labVar
      // 
      this.labVar.AutoSize = true;
      this.labVar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(195)))), ((int)(((byte)(255)))));
      this.labVar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.labVar.Location = new System.Drawing.Point(1, 33);
      this.labVar.Name = "labVar";
      this.labVar.Size = new System.Drawing.Size(31, 14);
      this.labVar.TabIndex = 14;
      this.labVar.Text = "変数";
      this.toolTip1.SetToolTip(this.labVar, "装置情報の選択表示");
      // 
      // dlgOpen
      // 
      this.dlgOpen.FileName = "openFileDialog1";
      // 
      // toolStripMenuItem4
      // 
      this.toolStripMenuItem4.Name = "toolStripMenuItem4";
      this.toolStripMenuItem4.Size = new System.Drawing.Size(281, 6);
      // 
      // toolStripMenuItem3
      // 
      this.toolStripMenuItem3.Name = "toolStripMenuItem3";
      this.toolStripMenuItem3.Size = new System.Drawing.Size(281, 6);
      // 
      // toolStripMenuItem5
      // 
      this.toolStripMenuItem5.Name = "toolStripMenuItem5";
      this.toolStripMenuItem5.Size = new System.Drawing.Size(281, 6);
      // 
      // formMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.ClientSize = new System.Drawing.Size(990, 137);
      this.Controls.Add(this.labVar);
      this.Controls.Add(this.labSend);
      this.Controls.Add(this.tabConSend);
      this.Controls.Add(this.labRecv);
      this.Controls.Add(this.tabConRecv);
      this.Controls.Add(this.menuFile);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.tabConMain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "formMain";
      this.Text = "DSHEng4情報モニター";
      this.toolTip1.SetToolTip(this, "最上段のﾀﾌﾞは管理情報、中央のﾀﾌﾞは送信ﾒｯｾｰｼﾞ履歴、最下段のﾀﾌﾞは受信ﾒｯｾｰｼﾞ履歴を表示します。");
      this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.Load += new System.EventHandler(this.formMain_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formMain_FormClosing);
      this.menuFile.ResumeLayout(false);
      this.menuFile.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}

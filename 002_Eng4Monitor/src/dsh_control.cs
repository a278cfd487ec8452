/*
 * Holds process-wide layout, path, message and color settings as static fields of
 * class_control_constant. init_control_constant fills many of these fields from the working
 * directory, the OS version, the screen, a status bar's default size and the main form's size.
 * dsh_hist_dir saves the history, HTML and CSV directories to a text file in the working directory
 * and reads them back. Whichever of init_control_constant and read_hist_dir runs last decides the
 * directory values. NewStatusBar and NewScrollBar exist only to expose the protected DefaultSize
 * of those controls.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace PrinoRix
{
  //*---
  public class class_control_constant
  {
    public static int s100f1_flag = 0;

    /// <summary>
    /// The screen and bar metrics stay 0 until init_control_constant runs.
    /// </summary>
    public static int SCR_H = 0;
    public static int SCR_W = 0;
    public static int STATUSBAR_H = 0;
    public static int STATUSBAR_W = 0;
    public static int SCR_R_H = 0;
    public static int TITLE_BAR_H = 0;
    public static int MENU_BAR_H = 0;
    public static int MENU_BAR_TOP = 0;

    //--------
    public static int MIN_FORM_WIDTH = 305;
    public static int INIT_INTERVAL = 10;
    public static int DGV_FORM_OFFSET = 1;
    // window system自体がwidthをもっているので、scrollBar分は
    //加算する必要が無い！
    public static int FORM_H_MENU_OFFSET = 0;
    public static int FORM_H_MENU_OFFSET2 = 0;
    public static int W_V_SCROLL_BAR = 16;
    public static int H_V_SCROLL_BAR = 16;
    public static int DGV_WIDTH_OFFSET = 6;
    public static int ROW_HEIGHT = 16;
    public static int LAB_X_OFFSET = 50;
    public static int LAB_Y_OFFSET = 20;
    public static int LAB_MAIN_OFFSET = 0;
    public static int LAB_HEIGHT = 17;
    public static int LAB_T_OFFSET = 3;
    //-----
    public static string MULTI_VAL = "$MULTI_VAL";
    public static string MULTI_VAL2 = "$MULTI_VAL2";
    public static string MULTI_ATTR = "$MULTI_ATTR";
    //--csv
    public static string DEFAULT_CSV_DIR = "c:\\DshEng4\\csv";
    public static string DEFAULT_CSV_FILE = "new1.csv";
    //--------
    public static int NORMAL_LIST = 0;
    public static int HISTORY_LIST = 1;
    //-------- formCommonのhist_index (装置情報一覧 0..12, 変更履歴一覧 500..512)
    public const int END_HIST_INDEX_NO = 12;
    public const int CJ_HISTORY_LIST = 10;
    public const int SUBST_HISTORY_LIST = 12;
    /// <summary>
    /// A change-history index is the list index plus 500: the CJ list 10 maps to 510, and the last
    /// list 12 maps to 512.
    /// </summary>
    public const int CHG_HISTORY_LIST = 500;
    public const int CHG_SUBST_SET_LIST = 505;    // 名前3列目, ID4列目の変更履歴(ALARM)
    public const int CHG_ANALOGOUT_LIST = 506;    // 506..512: ID(=名前)3列目の変更履歴
    public const int CHG_CJ_HISTORY_LIST = 510;
    public const int CHG_END_HIST_INDEX_NO = 512;
    //--------
    public static string HISTORY_DIR = "c:\\dsheng4\\history";
    public static string DEFAULT_HTML_DIR = "c:\\DshEng4\\html";
    public static string DEFAULT_VSAVE_DIR = "c:\\DshEng4\\bin\\";
    public static string DEFAULT_HTML_HEADER = "c:\\dsheng4\\bin\\html_head.txt";
    public static int V_MAJOR = 0;
    public static int V_MINOR = 0;
    //*-----------
    public static int SECS_RECV_FLAG = 0;
    public static int SECS_SEND_FLAG = 1;
    public static int REFRESH_INTERVAL = 2000;
    public const int SECS_F21 = 21;
    /// <summary>
    /// 0x4000 is 16384.
    /// </summary>
    public const int MSG_BUFFER_SIZE = 0x4000;
    //-------- formCommon WndProc (wm_msg と同じ番号)
    public const int WM_SHOW_COMMON_INFO = 4000;            // wm_msg.WM_Refresh
    public const int WM_SHOW_COMMON_INFO_REFRESH1 = 4010;   // wm_msg.WM_SECS_SMSG
    public const int WM_SHOW_COMMON_INFO_REFRESH2 = 4011;   // wm_msg.WM_SECS_RMSG
    public const int WM_FORM_NOTIFY = 4014;                 // formSearch 検索結果(列,行)
    public const int WM_FORM_CLOSE_VARI_ITEM = 4015;        // 変更履歴画面の終了通知
    public const int WM_UPDATE_HIST_LIST = 4016;
    public const int WM_SHOW_COMMON_INFO_SORT_SORT = 4017;
    public const int WM_DSHCOMMON_DELETE_SEARCH_FORM = 3043; // formSearch 終了通知
    //----
    public static string COMMA_STR = "///";
    public static System.Drawing.Color COLOR_SEL_BG = System.Drawing.Color.FromArgb(255, 255, 128);
    public static System.Drawing.Color COLOR_SEL_FC = System.Drawing.Color.FromArgb(0, 0, 0);

    public static System.Drawing.Color MENU_COLOR;

    //--------------------
public static void init_control_constant(int menu_h, formMain f)
{
      string parent_dir;
      // The parent of the current working directory: with c:\DshEng4\bin as the working directory
      // it becomes c:\DshEng4, and the history path becomes c:\DshEng4\history.
      parent_dir = System.IO.Path.GetFullPath("..");
      HISTORY_DIR = parent_dir + "\\history";

      DEFAULT_HTML_DIR = parent_dir + "\\html";
      // The HTML and CSV folders are created when missing; the history folder is only assigned,
      // not created.
      if (!System.IO.Directory.Exists(DEFAULT_HTML_DIR))
      {
        System.IO.Directory.CreateDirectory(DEFAULT_HTML_DIR);
      }
      DEFAULT_CSV_DIR = parent_dir + "\\csv";
      if (!System.IO.Directory.Exists(DEFAULT_CSV_DIR))
      {
        System.IO.Directory.CreateDirectory(DEFAULT_CSV_DIR);
      }
      DEFAULT_VSAVE_DIR = parent_dir + "\\bin\\";
      DEFAULT_HTML_HEADER = parent_dir + "\\bin\\html_head.txt";

      // The OS major and minor versions are kept in V_MAJOR and V_MINOR; both branches below set
      // the scroll bar sizes to 16.
      System.Version ve=System.Environment.OSVersion.Version;
      V_MAJOR = ve.Major;
      V_MINOR = ve.Minor;

      if (V_MAJOR == 6)
      {
        W_V_SCROLL_BAR = 16;
        H_V_SCROLL_BAR = 16;
      }
      else
      {
        W_V_SCROLL_BAR = 16;
        H_V_SCROLL_BAR = 16;
      }
      //*----
      System.Drawing.Size size = new System.Drawing.Size();
      size=class_screen.get_screen_size();
      SCR_H = size.Height;
      SCR_W = size.Width;

      // The status bar is created only to read its default size and is never added to a form.
      NewStatusBar sbar = new NewStatusBar();
      size = sbar.get();
      STATUSBAR_H = size.Height;
      STATUSBAR_W = size.Width;
      // Screen height left for forms once the status bar height is taken off.
      SCR_R_H = SCR_H - STATUSBAR_H;
      // The outer height minus the client height of the main form, i.e. the title bar and borders.
      TITLE_BAR_H = f.Height - f.ClientSize.Height;
      MENU_BAR_H = menu_h;
      MENU_BAR_TOP = TITLE_BAR_H;

      // With menu_h 20 this gives 22, and the second offset gives 2*(20+3) = 46.
      FORM_H_MENU_OFFSET = menu_h+2;
      FORM_H_MENU_OFFSET2 = 2 * (menu_h+3);

      LAB_MAIN_OFFSET = 6;
      MENU_COLOR=System.Drawing.Color.FromArgb(224,223,227);

      // Replaces the initial value of 2000 once startup has run.
      REFRESH_INTERVAL = 5000;
      return;
    }
  }
  //*---
  public class control_info
  {
    public static int init_flag = 0;
  }
  //*---
  public class NewStatusBar : System.Windows.Forms.StatusBar
  {
    /// <summary>
    /// DefaultSize is protected in the base control, so this subclass makes it readable.
    /// </summary>
    public System.Drawing.Size get()
    {
      return (this.DefaultSize);
    }
  }
  public class NewScrollBar : System.Windows.Forms.ScrollBar
  {
    public System.Drawing.Size get()
    {
      return (this.DefaultSize);
    }
  }
  //*-------
  public class dsh_hist_dir
  {
    /// <summary>
    /// A relative name, so the file is read and written in the current working directory.
    /// </summary>
    private const string dgv_hist_file = "hist_file_dir.txt";
    private static System.IO.StreamWriter strmW;
    private static System.IO.StreamReader strmR;
    //*------
    public static void save_hist_dir()
    {
      strmW = new System.IO.StreamWriter(dgv_hist_file);
      strmW.WriteLine(class_control_constant.HISTORY_DIR);
      strmW.WriteLine(class_control_constant.DEFAULT_HTML_DIR);
      strmW.WriteLine(class_control_constant.DEFAULT_CSV_DIR);
      strmW.Close();
    }
    public static void read_hist_dir()
    {
      // Without the file the current values stay; a file with fewer lines updates only the
      // directories whose lines are present.
      if (System.IO.File.Exists(dgv_hist_file))
      {
        strmR = new System.IO.StreamReader(dgv_hist_file);
        string str;
        //*---
        if ((str = strmR.ReadLine()) != null) class_control_constant.HISTORY_DIR = str;
        if ((str = strmR.ReadLine()) != null) class_control_constant.DEFAULT_HTML_DIR = str;
        if ((str = strmR.ReadLine()) != null) class_control_constant.DEFAULT_CSV_DIR = str;
        strmR.Close();
      }
    }
  }
}

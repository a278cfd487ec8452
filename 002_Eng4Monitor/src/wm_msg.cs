/*
 * Defines window message numbers and sends refresh notices to open monitor forms through
 * SendMessage. The equipment group reuses the numbers of the main monitor group, so the meaning of
 * a value depends on the window that receives it. Every sender except send_access_control does
 * nothing while class_control_constant.s100f1_flag is nonzero or control_info.init_flag is 0. The
 * send_refresh_msg overloads notify up to three forms, for form numbers 0–5 with a numeric id or
 * 6–12 with a string id. send_refresh_msg_send picks one window by code and sends it a sent or
 * received SECS notice.
 */
using System;
using System.Runtime.InteropServices;

namespace PrinoRix
  {
  public class wm_msg
    {
    //---- monitor main ----
    public const int WM_pass_info = 3000;
    public const int WM_log = 3001;
    public const int WM_trace_log = 3002;
    public const int WM_hsms_state = 3003;
    public const int WM_comm_state = 3004;
    public const int WM_s6f11_count = 3005;
    public const int WM_bump_ceid_index = 3006;
    public const int WM_s5f1_count = 3007;
    public const int WM_bump_alid_index = 3008;
    public const int WM_load_state = 3010;
    public const int WM_proc_state = 3011;
    public const int WM_unload_state = 3012;
    public const int WM_wp_end = 3013;
    public const int WM_load_lamp = 3020;
    public const int WM_proc_lamp = 3021;
    public const int WM_unload_lamp = 3022;

    //---- equipment ----
    public const int WM_init = 3000;
    /// <summary>
    /// Every main monitor value reappears in this group; for example, 3001 is both WM_log and
    /// WM_dir.
    /// </summary>
    public const int WM_dir = 3001;
    public const int WM_proc_info = 3002;
    public const int WM_state = 3003;
    public const int WM_wp_count = 3004;
    public const int WM_lamp_set = 3005;
    public const int WM_cycle_time = 3006;
    public const int WM_carid = 3007;
    public const int WM_rcpid = 3008;
    public const int WM_prjid = 3009;
    public const int WM_cjid = 3010;
    public const int WM_usage = 3011;
    public const int WM_location = 3012;
    public const int WM_control = 3013;
    public const int WM_access = 3014;
    public const int WM_term_msg = 3015;
    public const int WM_alarm = 3016;
    public const int WM_btnLoad = 3020;
    public const int WM_btnLoadEnd = 3021;
    public const int WM_btnVerifyId = 3022;
    public const int WM_btnOpenFoup = 3023;
    public const int WM_btnSlotMap = 3024;
    public const int WM_btnProcStart = 3025;
    public const int WM_btnProcEnd = 3026;
    public const int WM_btnCloseFoup = 3027;
    public const int WM_btnUnload = 3028;
    public const int WM_btnResetAll = 3029;
    public const int WM_txtPt = 3030;
    public const int WM_txtDock = 3031;
    public const int WM_txtWork = 3032;
    public const int WM_SetDgv = 3040;
    public const int WM_GetDgv = 3041;
    public const int WM_CloseReq = 3042;
    public const int WM_Closed = 3043;

    //---- form refresh ----
    public const int WM_Refresh = 4000;
    public const int WM_SECS_SMSG = 4010;
    public const int WM_SECS_RMSG = 4011;
    public const int WM_LOG_LEVEL = 4012;
    public const int WM_DeleteForm = 4013;
    public const int WM_DgvSrcColRow = 4014;
    public const int WM_RSP_CLOSE = 4015;

    //---------------------------------------------
    public static void send_refresh_msg(int hx, uint id)
      {
      if (class_control_constant.s100f1_flag != 0) return;
      if (control_info.init_flag == 0) return;
      if (hx < 0 || hx > 5) return;

      int form_no = hx;
      string sid = id.ToString();
      // The id goes out as decimal ANSI text in unmanaged memory. SendMessage returns only after
      // the window has handled the message, so the text is freed at the end only after all three
      // receivers have read it.
      IntPtr pid = Marshal.StringToCoTaskMemAnsi(sid);

      formCommon fc = class_form_info.get_form_common(hx);
      if (fc != null)
        WinAPI.SendMessage(fc.fh, WM_Refresh, pid, (int)id);

      // The second receiver is the paired form numbered hx+500, so 3 gives 503. form_no keeps the
      // original number for the id lookup below.
      hx += 500;
      fc = class_form_info.get_form_common(hx);
      if (fc != null)
        WinAPI.SendMessage(fc.fh, WM_Refresh, pid, (int)id);

      fc = class_form_info.get_id_form_list(form_no, sid);
      if (fc != null)
        WinAPI.SendMessage(fc.fh, WM_Refresh, pid, (int)id);

      Marshal.FreeCoTaskMem(pid);
      }

    //---------------------------------------------
    public static void send_refresh_msg(int hx, string id)
      {
      if (class_control_constant.s100f1_flag != 0) return;
      if (control_info.init_flag == 0) return;
      if (hx < 6 || hx > 12) return;

      int form_no = hx;
      IntPtr pid = Marshal.StringToCoTaskMemAnsi(id);

      formCommon fc = class_form_info.get_form_common(hx);
      if (fc != null)
        WinAPI.SendMessage(fc.fh, WM_Refresh, pid, 0);

      hx += 500;
      fc = class_form_info.get_form_common(hx);
      if (fc != null)
        WinAPI.SendMessage(fc.fh, WM_Refresh, pid, 0);

      fc = class_form_info.get_id_form_list(form_no, id);
      if (fc != null)
        WinAPI.SendMessage(fc.fh, WM_Refresh, pid, 0);

      Marshal.FreeCoTaskMem(pid);
      }

    //---------------------------------------------
    public static void send_refresh_msg_send(int hx, int rs_flag)
      {
      if (class_control_constant.s100f1_flag != 0) return;
      if (control_info.init_flag == 0) return;

      IntPtr hwnd;
      // && binds tighter than ||, so this test reads as 0–12 or 500–512. Any other code, such as
      // 114 or 300, goes to a SECS message form.
      if (hx >= 0 && hx <= 12 || hx >= 500 && hx <= 512)
        {
        formCommon fc = class_form_info.get_form_common(hx);
        if (fc == null) return;
        hwnd = fc.fh;
        }
      else
        {
        formSecsMsg fs = class_form_info.get_form_secs_msg(hx);
        if (fs == null) return;
        hwnd = fs.fh;
        }

      // An rs_flag of 0 means received; any other value means sent.
      if (rs_flag == 0)
        WinAPI.SendMessage(hwnd, WM_SECS_RMSG, IntPtr.Zero, 0);
      else
        WinAPI.SendMessage(hwnd, WM_SECS_SMSG, IntPtr.Zero, 0);
      }

    //---------------------------------------------
    public static void send_access_control(int f)
      {
      // f reaches the main window as the wParam of WM_access.
      WinAPI.SendMessage(formMain.fm.h_main, WM_access, f, 0);
      }
    }
  }

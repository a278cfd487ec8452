/*
 * Records a received message in the history and notifies its message form. setup_hist stamps the
 * current time, reads one item through D_GetItemExtA into a 128-byte unmanaged buffer as ANSI
 * text, and stores both under code 114 for stream 15 or 242 otherwise. Only when that item is
 * found does s15f9 send a refresh, flagged as sent for stream 15 and as received otherwise.
 */
using System;
using System.Runtime.InteropServices;
using ZalvaLin;

namespace PrinoRix
  {
  class s15f9_proc
    {
    public static void s15f9(uint trid, ref ZalvaLin.DSHMSG smsg)
      {
        if (setup_hist(ref smsg) == 0)
          {
          if (smsg.stream == 15)
            wm_msg.send_refresh_msg_send(114, class_control_constant.SECS_SEND_FLAG);
          else
            wm_msg.send_refresh_msg_send(242, class_control_constant.SECS_RECV_FLAG);
        }
      }

    static int setup_hist(ref ZalvaLin.DSHMSG smsg)
      {
      string[] mesg = new string[8];
      IntPtr dbuf = Marshal.AllocCoTaskMem(128);
      mesg[0] = mon_hist.get_dtime();
      ZalvaLin.HSMS.D_InitItemGet(ref smsg);
      int result = 0;

      int flag = ZalvaLin.HSMS.D_GetItemExtA(ref smsg, 0x10, dbuf, 128);
      if (flag > 0)
        {
        mesg[1] = Marshal.PtrToStringAnsi(dbuf);
        class_hist hc = new class_hist();
        if (smsg.stream == 15)
          hc.put_hist_data(114, 2, mesg);
        else
          hc.put_hist_data(242, 2, mesg);
        }
      else
        result = -1;
      // The buffer is freed on both the found and the not-found path before returning.
      Marshal.FreeCoTaskMem(dbuf);
      return result;
      }
    }
  }

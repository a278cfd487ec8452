/*
 * Decodes a received S99F13 message into a flat string list and writes it to the engineering-user
 * history file. If the EngSys window handle is nonzero, it then sends that window a message
 * telling it to read the events again.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System;
using ZalvaLin;

namespace PrinoRix
{
  class s99f13_proc
  {
    //-------------------------------------------------
    private const int MAX_BUF = 1024;

    public static void s99f13(uint trid, ref DSHMSG smsg)
    {
      // The list holds at most 1000 strings; decoding stops adding once it is full.
      string[] paraList = new string[1000];
      int cnt = 0;
      cnt = s99f13_proc.decode_s99f13(ref smsg, ref paraList);

      class_hist.write_file(class_hist.eng_user_msg, paraList, cnt);

      // DshAppへ、ファイルを読み込ませる
      if (formMain.fm.h_EngSys != (IntPtr)0)
        WinAPI.SendMessage(formMain.fm.h_EngSys, wm_msg.WM_Refresh, 0, (int)(USER_CMD.UC_READ_EVENT));
    }

    private static int decode_s99f13(ref DSHMSG smsg, ref string[] para)
    {
      int ret = 0;
      int cnt = 0;
      uint udata = 0;
      IntPtr pt = Marshal.AllocCoTaskMem(MAX_BUF);

      int x = 0;

      HSMS.D_InitItemGet(ref smsg);
      ret=HSMS.D_GetItem(ref smsg, Define.ITEM_LIST, IntPtr.Zero, 0);
      // Layout: para[0] is the outer list count. Each element then adds its U4 value, its inner
      // list count and the inner U4 values. Two elements with 7 (inner 5) and 8 (no inner) give
      // "2","7","1","5","8","0".
      para[x++] = ret.ToString();

      for (int i = 0; i < ret && x < para.Length; i++)
      {
        // The binary item of each element is read to move past it, and its value is not kept.
        HSMS.D_GetItem(ref smsg, Define.ITEM_BIN, IntPtr.Zero, 0);
        HSMS.D_GetItem(ref smsg, Define.ITEM_U4, ref udata, 4);
        para[x++] = udata.ToString();
        if (x >= para.Length) break;
        cnt = HSMS.D_GetItem(ref smsg, Define.ITEM_LIST, IntPtr.Zero, 0);
        para[x++] = cnt.ToString();

        for (int j = 0; j < cnt && x < para.Length; j++)
        {
          HSMS.D_GetItem(ref smsg, Define.ITEM_U4, ref udata, 4);
          para[x++] = udata.ToString();
        }
      }

      Marshal.FreeCoTaskMem(pt);

      // The number of strings filled, which is the count passed to class_hist.write_file.
      return x;
    }
  }
}

/*
 * Reads an S99F3 engine configuration message into up to 100 strings, writes them to the engine
 * configuration file, and asks the engine settings window to refresh if its handle is set.
 * decode_s99f3 reads each element of the top list as text when its format is ASCII and as a U4
 * number otherwise, and returns how many strings it filled.
 */
using ZalvaLin;
using System;
using System.Runtime.InteropServices;

namespace PrinoRix
{
    class s99f3_proc
    {
        const int MAX_BUF = 1024;
        /* ============================================ */
        /* s99f3  DSHEng4 engine configuration          */
        /*   L,n  <A:設定値> | <U4:設定値>  (formEngSys の項目順) */
        /* ============================================ */
        public static void s99f3(uint trid, ref DSHMSG smsg)
        {
            string[] para = new string[100];
            int rc = 0;
            rc = decode_s99f3(ref smsg, ref para);
            // Passes the count of decoded entries along with the array; slots past that count are
            // still null.
            class_hist.write_file(class_hist.eng_config_file, para, rc);  /* lockはwrite_file */
            if (formMain.fm.h_EngSys != IntPtr.Zero)
            {
                WinAPI.SendMessage(formMain.fm.h_EngSys, wm_msg.WM_Refresh, 0, 0);
            }
        }

        private static int decode_s99f3(ref DSHMSG smsg, ref string[] para)
        {
            uint l_len = 0;

            IntPtr ptr = Marshal.AllocCoTaskMem(MAX_BUF);
            int n_para = 0;

            HSMS.D_InitItemGet(ref smsg);
            int n = HSMS.D_GetItem(ref smsg, HSMS.ICODE_L, IntPtr.Zero, 0);
            // Stops at the list length, at the first failed read, or when para is full, so a list
            // of 120 elements fills only 100 slots.
            for (int ix = 0; ix < n && n_para < para.Length; ix++)
            {
                if (smsg.next == HSMS.ICODE_A)
                {
                    if (HSMS.D_GetItemExtA(ref smsg, HSMS.ICODE_A, ptr, MAX_BUF) < 0) break;
                    para[n_para++] = Marshal.PtrToStringAnsi(ptr);
                }
                else
                {
                    if (HSMS.D_GetItem(ref smsg, HSMS.ICODE_U4, ref l_len, 4) < 0) break;
                    para[n_para++] = l_len.ToString();
                }
            }
            Marshal.FreeCoTaskMem(ptr);
            return n_para;
        }
    }
}

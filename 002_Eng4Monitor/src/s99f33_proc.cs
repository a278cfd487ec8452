/*
 * Decodes a communication status message into a flat list of strings and writes that list to the
 * status file together with its entry count. It then sends message 4000 to the h_DshDr2 window
 * when that handle is not zero. The decoder caps the session counts so that every entry fits in
 * the 1000-slot array.
 */
using PrinoRix;
using ZalvaLin;
using System;
using System.Runtime.InteropServices;

namespace PrinoRix
{
    class s99f33_proc
    {
        const int MAX_BUF = 1024;
        /* ============================================ */
        /* s99f33  DSHDR#2 communication Status		*/
        /* ============================================ */
        public static void s99f33(uint trid, ref DSHMSG smsg)
        {
            // The decoder limits its entries to this array's length.
            string[] para = new string[1000];
            int rc = 0;
            rc = decode_s99f33(ref smsg, ref para);
            // rc is the number of entries the decoder filled, so only those are written.
            class_hist.write_file(class_hist.dshdr2_status_file, para, (uint)rc);  /* lockはwrite_file */
            if (formMain.fm.h_DshDr2 != IntPtr.Zero)
            {
                WinAPI.SendMessage(formMain.fm.h_DshDr2, 4000, 0, 1);
            }
        }

        /// <summary>
        /// Output layout: [0] open state, [1] a U4 value, [2] session count, then three entries per
        /// session (id, open state, connection state), then the ext-session count and two entries
        /// per ext session (id, open state). The return value is the number of entries used.
        /// </summary>
        private static int decode_s99f33(ref DSHMSG smsg, ref string[] para)
        {
            int rc = 0;
            uint l_len = 0;

            IntPtr ptr = Marshal.AllocCoTaskMem(MAX_BUF);
            int n_para = 0;
            int n_sess, n_ext;

            /* Open status */
            HSMS.D_InitItemGet(ref smsg);
            rc = HSMS.D_GetItem(ref smsg, HSMS.ICODE_L, IntPtr.Zero, 0);  /* LIST 4 */
            // A first U4 of 0 gives "Not Opened" and any other value gives "Opened".
            HSMS.D_GetItem(ref smsg, HSMS.ICODE_U4, ref l_len, 4);
            if (l_len == 0)
            {
                para[n_para++] = "Not Opened";
            }
            else
            {
                para[n_para++] = "Opened";
            }
            HSMS.D_GetItem(ref smsg, HSMS.ICODE_U4, ref l_len, 4);
            para[n_para++] = l_len.ToString();

            /* Session ID */
            n_sess = HSMS.D_GetItem(ref smsg, HSMS.ICODE_L, IntPtr.Zero, 0);  /* LIST 24 */
            // The result of reading the list header is used as the session count. The cap reserves
            // two slots, one for this count and one for the ext count, and allows 3 per session.
            // With n_para=2 the cap is (1000-2-2)/3 = 332.
            n_sess = Math.Min(n_sess, (para.Length - n_para - 2) / 3);
            para[n_para++] = n_sess.ToString();
            for (int ix = 0; ix < n_sess; ix++)
            {
                HSMS.D_GetItem(ref smsg, HSMS.ICODE_L, IntPtr.Zero, 0);  /* LIST 3 */
                HSMS.D_GetItem(ref smsg, HSMS.ICODE_U4, ref l_len, 4);
                para[n_para++] = l_len.ToString();
                HSMS.D_GetItem(ref smsg, HSMS.ICODE_U4, ref l_len, 4);
                if (l_len == 0)
                {
                    para[n_para++] = "Not Opened";
                }
                else
                {
                    para[n_para++] = "Opened";
                }
                HSMS.D_GetItem(ref smsg, HSMS.ICODE_U4, ref l_len, 4);
                // States 1, 2 and 3 have labels, and any other value is shown as "----".
                switch (l_len)
                {
                case 1:
                    para[n_para++] = "Connect wait";
                    break;
                case 2:
                    para[n_para++] = "Select wait";
                    break;
                case 3:
                    para[n_para++] = "Selected";
                    break;
                default:
                    para[n_para++] = "----";
                    break;
                }
            }

            /* Ext Session ID */
            n_ext = HSMS.D_GetItem(ref smsg, HSMS.ICODE_L, IntPtr.Zero, 0);  /* LIST 24 */
            // The cap reserves one slot for the ext count. After 24 sessions n_para is 3+72 = 75,
            // so the cap is (1000-75-1)/2 = 462.
            n_ext = Math.Min(n_ext, (para.Length - n_para - 1) / 2);
            para[n_para++] = n_ext.ToString();
            for (int ix = 0; ix < n_ext; ix++)
            {
                HSMS.D_GetItem(ref smsg, HSMS.ICODE_L, IntPtr.Zero, 0);  /* LIST 2 */
                HSMS.D_GetItem(ref smsg, HSMS.ICODE_U4, ref l_len, 4);
                para[n_para++] = l_len.ToString();
                HSMS.D_GetItem(ref smsg, HSMS.ICODE_U4, ref l_len, 4);
                if (l_len == 0)
                {
                    para[n_para++] = "Not Opened";
                }
                else
                {
                    para[n_para++] = "Opened";
                }
            }
            Marshal.FreeCoTaskMem(ptr);
            // Equals 4 + 3*n_sess + 2*n_ext.
            return n_para;
        }
    }
}

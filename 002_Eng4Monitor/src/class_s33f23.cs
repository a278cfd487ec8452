/*
 * Handles a delete request: it reads an ASCII item from the message, writes a "delete" history
 * record under index 507, deletes that object through DshFPP and posts a refresh for the FPP tab.
 */
using ZalvaLin;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PrinoRix
{
    internal class class_s33f23
    {
        const int MAX_BUF = 4096 * 4;  /* mon_histのMLSSに4096が格納されているから*/
        /* ============================================ */
        /* delete operation request						*/
        /* ============================================ */
        public static void s33f23_proc(uint trid, ref DSHMSG mmsg)
        {
            int rc = 0;
            string objid = "";
            DshFPP dshfpp = new DshFPP();
            // The unmanaged buffer is freed at the end whether or not the item was read.
            IntPtr ptr = Marshal.AllocCoTaskMem(MAX_BUF);
            HSMS.D_InitItemGet(ref mmsg);
            rc = HSMS.D_GetItemExtA(ref mmsg, 16, ptr, MAX_BUF);  /* ASCII */
            // Nothing is logged or deleted unless the item read returns a positive result.
            if (rc > 0)
            {
                objid = Marshal.PtrToStringAnsi(ptr);
                string[] wk_rec = new string[8];
                // Fields: [0] time, [1] the literal "delete", [2] the object id.
                wk_rec[0] = mon_hist.get_dtime();
                wk_rec[1] = "delete";
                wk_rec[2] = objid;
                mon_hist.hclass.put_hist_data(507, 4, wk_rec);
                dshfpp.delete(objid);
                wm_msg.send_refresh_msg(formMain.TABX_FPP, objid);
            }
            Marshal.FreeCoTaskMem(ptr);
        }
    }
}

/*
 * Logs an S6F15 event report request as received history 226: the timestamp, the requested CEID
 * and the collection event name looked up through DshCE. The entry is skipped when no CEID is read
 * or the CEID lookup fails.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    // s6f15：イベントレポート要求 (CEID)
    class s6f15_proc
    {
        public static void s6f15(UInt32 trid, ref DSHMSG smsg)
        {
            string[] para = new string[8];
            uint idata = 0;

            para[0] = mon_hist.get_dtime();
            HSMS.D_InitItemGet(ref smsg);
            if (HSMS.D_GetItem(ref smsg, smsg.next, ref idata, 4) > 0)
            {
                DshCE ce = new DshCE();
                if (ce.set_ceid(idata) < 0) return;
                para[1] = idata.ToString();
                para[2] = ce.name;
                ce.Dispose();
                class_hist mon = new class_hist();
                mon.put_hist_data(226, 3, para);
                wm_msg.send_refresh_msg_send(226, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

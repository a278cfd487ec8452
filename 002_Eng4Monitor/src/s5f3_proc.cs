/*
 * Handles an alarm enable/disable request and logs it in history 224. It reads a list header, a
 * code value and an ALID item, then records the date-time, "o" or "x", and the op code. It sets
 * the enabled flag on every alarm or on one alarm, then sends an alarm refresh notice and a
 * history refresh flagged as received.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class s5f3_proc
    {
        public static void s5f3(uint trid, ref DSHMSG smsg)
        {
            uint alid = 0;
            int op_code = 0;

            int ret;
            int val = 0;
            bool enabled_flag = false;
            class_hist h_class = new class_hist();
            DshAlarm alm;
           
            HSMS.D_InitItemGet(ref smsg);
            ret = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1);   // L: 2 <AL CD ENABLED/DISABLED LIST>
            // Only a two-element list is handled; any other return ends processing with nothing
            // stored.
            if (ret != 2) return;

            string[] para = new string[8];
            int para_count = 0;
          
            para[para_count++] = mon_hist.get_dtime();

            ret = HSMS.D_GetItem(ref smsg, smsg.next, ref val, 1);           // <ALARM CODE OP CODE>
            if (ret < 0) return;
            
            ret = HSMS.D_GetItem(ref smsg, smsg.next, ref alid, 1);         // <LIST OF ALID'S | "0">
            if (ret < 0) return;
            
            // The return of the ALID read is used as the op code. With 0 the request covers every
            // alarm, with 1 the single ALID, and any other value returns without storing.
            op_code = ret;
            // A code value of 0 logs "x" and disables; any other value logs "o" and enables.
            if (val == 0) para[para_count++] = "x";
            else
            {
                para[para_count++] = "o";
                enabled_flag = true;
            }
            para[para_count++] = op_code.ToString();
            if (op_code == 0)
            {
                alm = new DshAlarm();
                int n = alm.id_count;
                uint[] id_list = new uint[n];
                string[] name_list = new string[n];

                alm.get_id_list(id_list, name_list, n);

                for (int j = 0; j < n; j++)
                {
                    alm.set_alid(id_list[j]);
                    alm.set_enabled(enabled_flag);
                }

                h_class.put_hist_data(224, para_count, para);
                // For the all-alarms case, the first ID is used in the refresh notice; alid stays
                // 0 when there are no alarms.
                if (n > 0) alid = id_list[0];
            }
            else if (op_code == 1)
            {
                para[para_count++] = alid.ToString();
                alm = new DshAlarm();
                ret = alm.set_alid(alid);
                // An ALID that cannot be set returns before anything is stored or refreshed.
                if (ret < 0) return;
                alm.set_enabled(enabled_flag);
                para[para_count++] = alm.name;
                h_class.put_hist_data(224, para_count, para);
            }
            else return;
          
            wm_msg.send_refresh_msg(5, alid);
            wm_msg.send_refresh_msg_send(224, class_control_constant.SECS_RECV_FLAG);
        }
    }
}

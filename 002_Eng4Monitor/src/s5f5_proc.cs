/*
 * Handles a received message whose body is either a list header or one array of IDs. Each ID is
 * resolved to a name through a DshAlarm object, and a history record of the time, the count and
 * the ID/name pairs is stored before a refresh is requested.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class s5f5_proc
    {
        //-----------------------------------------------------------
        public static void s5f5(uint trid, ref DSHMSG smsg)
        {
            int ret;
            int count = 0;
            uint[] id_list = new uint[4096];

            HSMS.D_InitItemGet(ref smsg);
            // A list header is taken as zero IDs, so only the time and a count of 0 are stored.
            if (smsg.next == (char)HSMS.TYPE_LISTHEAD)
            {
                count = 0;
            }
            else
            {
                // The item is read directly into id_list. A negative return drops the message;
                // otherwise the return is used as the ID count.
                ret = HSMS.D_GetItem(ref smsg, smsg.next, ref id_list[0], 1024);
                if (ret < 0)
                    return;
                count = ret;
            }

            int k = 0;
            // Two fields for the time and the count plus two per ID are filled; a count of 2 gives
            // k = 6.
            String[] h_buf = new String[(4 + (2 * count))];
            h_buf[k++] = mon_hist.get_dtime();
            h_buf[k++] = count.ToString();
            if (count > 0)
            {
                int i;
                for (i = 0; i < count; i++)
                {
                    h_buf[k++] = id_list[i].ToString();
                    DshAlarm a_core = new DshAlarm();
                    ret = a_core.set_alid(id_list[i]);
                    // A failed alarm lookup abandons the whole message without storing or
                    // refreshing.
                    if (ret < 0)
                        return;

                    h_buf[k++] = a_core.name;
                }
            }
            class_hist h_core = new class_hist();
            // k is the number of fields written.
            h_core.put_hist_data(class_hist.index_s5f5, k, h_buf);

            wm_msg.send_refresh_msg_send(class_hist.index_s5f5, class_control_constant.SECS_RECV_FLAG);
        }
    }
}

/*
 * Decodes the message into a DshPrjCmd. Only when decode returns 0, it logs the time, prjid, cmd,
 * parameter count and each parameter's name and text value as history 245, then sends a refresh.
 */
using ZalvaLin;
using System.Windows.Forms;

namespace PrinoRix
{
    class s16f5_proc
    {
        public static void s16f5(uint trid, ref ZalvaLin.DSHMSG smsg)
        {
            ZalvaLin.DshPrjCmd ack = new ZalvaLin.DshPrjCmd();

            int ret = ack.decode(ref smsg);
            if (ret == 0)
            {
                int count = ack.count;
                int col = 0;
                // Four fixed columns plus a name/value pair per parameter; 2 parameters give 8.
                string[] sc = new string[4 + 2 * count];
                sc[col++] = mon_hist.get_dtime();
                sc[col++] = ack.prjid;
                sc[col++] = ack.cmd;
                sc[col++] = count.ToString();
                for (int n = 0; n < count; n++)
                {
                    sc[col++] = ack.list[n].name;
                    sc[col++] = ZalvaLin.DshLib.ptr_to_string(ack.list[n].value, ack.list[n].format);
                }
                mon_hist.hclass.put_hist_data(245, col, sc);
                wm_msg.send_refresh_msg_send(245, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

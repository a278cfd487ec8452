/*
 * Reads one value with format 4 at smsg.next. When the call returns a positive result, it logs the
 * time, the value and a label as history 228 with 3 columns and sends a refresh.
 */
using ZalvaLin;

namespace PrinoRix
{
    class s6f23_proc
    {
        public static void s6f23(uint trid, ref ZalvaLin.DSHMSG smsg)
        {
            string dtime = mon_hist.get_dtime();
            string[] sc = new string[8];
            uint ceid = 0;

            sc[0] = dtime;

            ZalvaLin.HSMS.D_InitItemGet(ref smsg);
            int ret = ZalvaLin.HSMS.D_GetItem(ref smsg, smsg.next, ref ceid, 4);
            if (ret > 0)
            {
                sc[1] = ceid.ToString();
                // Only 0 and 1 get a word label; any other value gets " -- ".
                if (ceid == 0) sc[2] = "転送";
                else if (ceid == 1) sc[2] = "破棄";
                else sc[2] = " -- ";
                class_hist ch = new class_hist();
                ch.put_hist_data(228, 3, sc);
                wm_msg.send_refresh_msg_send(228, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

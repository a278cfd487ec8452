/*
 * Routes a recipe message into recipe history: stream 15 uses number 115, rcp_flag 1 and the send
 * flag, and any other stream uses 243, rcp_flag 0 and the receive flag. Both paths then send a
 * refresh.
 */
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class s15f13_proc
    {
        public static void s15f13(uint trid, ref ZalvaLin.DSHMSG smsg)
        {
            int no = 0;
            int rcp_flag = 0;

            if (smsg.stream == 15)
            {
                no = 115;
                rcp_flag = 1;
                lib_rcp.rcp_hist_proc(ref smsg, no, rcp_flag);
                wm_msg.send_refresh_msg_send(no, class_control_constant.SECS_SEND_FLAG);
            }
            else
            {
                no = 243;
                rcp_flag = 0;
                lib_rcp.rcp_hist_proc(ref smsg, no, rcp_flag);
                wm_msg.send_refresh_msg_send(no, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

/*
 * Decodes a DshCj from the message. When decode returns exactly 0, it writes a two-field history
 * entry (time and cjid) under id 0xee and sends a refresh for that id with the receive flag.
 */
namespace PrinoRix{
    using ZalvaLin;

    internal class s14f11_proc
    {
        public static void s14f11(uint trid, ref DSHMSG smsg)
        {
            DshCj cj_class = new DshCj();
            cj_class = new DshCj();
            int num = cj_class.decode(ref smsg);
            if (num == 0)
            {
                string dtime = mon_hist.get_dtime();
                string cjid = cj_class.cjid;
                string[] para = new string[3];
                para[0] = dtime;
                para[1] = cj_class.cjid;
                class_hist hist = new class_hist();
                hist.put_hist_data(0xee, 2, para);
                wm_msg.send_refresh_msg_send(0xee, class_control_constant.SECS_RECV_FLAG);
            }
        }
    }
}

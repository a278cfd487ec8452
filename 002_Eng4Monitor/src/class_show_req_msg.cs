/*
 * Maps a message-history index to a per-message display object and shows that object on a given
 * form and grid. It creates the object only when the index's slot is not already marked active.
 * Indices fall into four bands: equipment requests 100–116, equipment replies 300–316, host
 * requests 200–251 and host replies 400–451. get_active_index turns an index into a band code and
 * an offset, and four static int arrays hold one active flag per offset. show_req_msg routes an
 * index to the equipment switch or the host switch, where each case creates its object on first
 * use, flags the slot and calls the object's show method. quit_show_req_msg clears the flag when
 * the child window closes, and all of this state is static and shared by every caller.
 */
using System.Windows.Forms;

namespace PrinoRix
{
    /*
     * This class sets up a list of child forms which present the
     * received or sent SECS message in a textual format
     */
    class class_show_req_msg
    {
        /// <summary>
        /// Active flags for equipment-request slots, indexed by hist_index minus 100. Offsets reach
        /// only 16, so entries 17–19 are not touched by the code shown. Elements start at 0, which
        /// the show routines read as "no display object created yet".
        /// </summary>
        public static int[] eq_req_active_state_list = new int[20];
        /// <summary>
        /// Active flags for equipment-reply slots, indexed by hist_index minus 300. It is sized and
        /// used like the request array above: offsets 0–16, with 0 meaning the slot still needs a
        /// new display object.
        /// </summary>
        public static int[] eq_rsp_active_state_list = new int[20];
        /// <summary>
        /// Active flags for host-request slots, indexed by hist_index minus 200. Offsets run from 0
        /// to 51, so entries 52–59 are left at their initial 0.
        /// </summary>
        public static int[] host_req_active_state_list = new int[60];
        /// <summary>
        /// Active flags for host-reply slots, indexed by hist_index minus 400. Like the
        /// host-request array, it uses offsets 0–51 of its 60 entries.
        /// </summary>
        public static int[] host_rsp_active_state_list = new int[60];

        /// <summary>
        /// Band codes that get_active_index writes into grp_x. No constant is 0, so a caller that
        /// starts grp_x at 0 can tell that no band was written.
        /// </summary>
        public const int GRP_EQ_REQ = 1;
        public const int GRP_EQ_RSP = 2;
        public const int GRP_HOST_REQ = 3;
        public const int GRP_HOST_RSP = 4;

        static int[] class_eq_req_msg_list = new int[16];
        /// <summary>
        /// Equipment-side display objects, one field per history slot. Each field is null until its
        /// case in show_eq_req_msg first runs with an inactive slot, and it is replaced by a new
        /// object whenever that slot is found inactive again. In this group the s prefix marks the
        /// requests in the 100 band and the r prefix the replies in the 300 band.
        /// </summary>
        static class_s1f1_show class_s1f1 = null;
        static class_s1f2_show class_r1f2 = null;

        static class_s1f13_show class_s1f13 = null;
        static class_s1f14_show class_r1f14 = null;

        static class_s2f17_show class_s2f17 = null;
        static class_s2f18_show class_r2f18 = null;

        static class_s5f1_show class_s5f1 = null;
        /// <summary>
        /// class_ack_show is the display type for six equipment replies (S5F2, S6F2, S6F12, S7F4,
        /// S7F24, S10F2). Each of these has its own field, so their objects are created and
        /// replaced independently.
        /// </summary>
        static class_ack_show class_r5f2 = null;

        static class_s6f1_show class_s6f1 = null;
        static class_ack_show class_r6f2 = null;
        static class_s6f11_show class_s6f11 = null;
        static class_ack_show class_r6f12 = null;

        static class_s7f3_show class_s7f3 = null;
        static class_ack_show class_r7f4 = null;
        static class_s7f5_show class_s7f5 = null;
        static class_s7f6_show class_r7f6 = null;
        static class_s7f23_show class_s7f23 = null;
        static class_ack_show class_r7f24 = null;
        static class_s7f25_show class_s7f25 = null;
        static class_s7f26_show class_r7f26 = null;

        static class_s10fx_show class_s10f1 = null;
        static class_ack_show class_r10f2 = null;

        static class_s15f3_show class_s15f3 = null;
        static class_obj_ack_show class_r15f4 = null;

        static class_s15f5_show class_s15f5 = null;
        static class_obj_ack_show class_r15f6 = null;

        /// <summary>
        /// S15F7 and S15F9 share the display type class_s15f7_f9_show but keep separate fields.
        /// Each of the two slots therefore has its own object.
        /// </summary>
        static class_s15f7_f9_show class_s15f7 = null;
        static class_obj_id_ack_show class_r15f8 = null;

        static class_s15f7_f9_show class_s15f9 = null;
        static class_obj_w_ack_show class_r15f10 = null;

        static class_s15f13_show class_s15f13 = null;
        static class_obj_ack_show class_r15f14 = null;

        static class_s15f17_show class_s15f17 = null;
        static class_s15f18_show class_r15f18 = null;

        static int[] class_host_req_msg_list = new int[16];
        /// <summary>
        /// Host-side display objects for the 200 and 400 bands. Here the r prefix marks the host
        /// requests and the s prefix the replies, the reverse of the equipment group. For example,
        /// class_r1f1 belongs to index 200 and class_s1f2 to index 400.
        /// </summary>
        static class_s1f1_show class_r1f1 = null;
        static class_s1f2_show class_s1f2 = null;

        /// <summary>
        /// S1F3 is held in a class_s1f11_show, the same type used for S1F11 just below. The two
        /// slots are still separate objects with separate flags.
        /// </summary>
        static class_s1f11_show class_r1f3 = null;
        static class_vv_show class_s1f4 = null;
        static class_s1f11_show class_r1f11 = null;
        static class_s1f12_show class_s1f12 = null;

        static class_s1f13_show class_r1f13 = null;
        static class_s1f14_show class_s1f14 = null;

        static class_s1f15_f17_show class_r1f15 = null;
        static class_ack_show class_s1f16 = null;
        static class_s1f15_f17_show class_r1f17 = null;
        static class_ack_show class_s1f18 = null;

        static class_s2f13_show class_r2f13 = null;
        static class_vv_show class_s2f14 = null;
        static class_s2f15_show class_r2f15 = null;
        static class_ack_show class_s2f16 = null;
        static class_s2f17_show class_r2f17 = null;
        static class_s2f18_show class_s2f18 = null;

        static class_s2f23_show class_r2f23 = null;
        static class_ack_show class_s2f24 = null;
        /// <summary>
        /// S2F29 uses class_s2f13_show, the same type as S2F13 at index 206, in a field of its own.
        /// </summary>
        static class_s2f13_show class_r2f29 = null;
        static class_s2f30_show class_s2f30 = null;

        static class_s2f31_show class_r2f31 = null;
        static class_ack_show class_s2f32 = null;
        static class_s2f33_show class_r2f33 = null;
        static class_ack_show class_s2f34 = null;
        static class_s2f35_show class_r2f35 = null;
        static class_ack_show class_s2f36 = null;
        static class_s2f37_show class_r2f37 = null;
        static class_ack_show class_s2f38 = null;

        static class_s2f41_show class_r2f41 = null;
        /// <summary>
        /// class_rcmd_ack_show displays both S2F42 and S2F50. Each has a field of its own.
        /// </summary>
        static class_rcmd_ack_show class_s2f42 = null;
        static class_s2f43_show class_r2f43 = null;
        static class_s2f44_show class_s2f44 = null;
        static class_s2f45_show class_r2f45 = null;
        static class_s2f46_show class_s2f46 = null;
        static class_s2f47_show class_r2f47 = null;
        static class_s2f48_show class_s2f48 = null;
       
        static class_s2f49_show class_r2f49 = null;
        static class_rcmd_ack_show class_s2f50 = null;

        static class_s3f17_show class_r3f17 = null;
        static class_obj_ack_show class_s3f18 = null;
        static class_s3f23_show class_r3f23 = null;
        static class_obj_ack_show class_s3f24 = null;
        static class_s3f25_show class_r3f25 = null;
        static class_obj_ack_show class_s3f26 = null;
        static class_s3f27_show class_r3f27 = null;
        static class_port_obj_ack_show class_s3f28 = null;

        static class_s5f3_show class_r5f3 = null;
        static class_ack_show class_s5f4 = null;
        static class_s5f5_show class_r5f5 = null;
        static class_s5f6_show class_s5f6 = null;

        static class_s6f15_show class_r6f15 = null;
        /// <summary>
        /// The host reply S6F16 is displayed with class_s6f11_show, the type the equipment side
        /// uses for S6F11.
        /// </summary>
        static class_s6f11_show class_s6f16 = null;
        static class_s6f19_show class_r6f19 = null;
        static class_s6f20_show class_s6f20 = null;
        static class_s6f23_show class_r6f23 = null;
        static class_ack_show class_s6f24 = null;

        static class_s7f3_show class_r7f3 = null;
        static class_ack_show class_s7f4 = null;
        static class_s7f5_show class_r7f5 = null;
        static class_s7f6_show class_s7f6 = null;
        static class_s7f17_show class_r7f17 = null;
        static class_ack_show class_s7f18 = null;
        static class_s7f19_show class_r7f19 = null;
        static class_s7f20_show class_s7f20 = null;
        static class_s7f23_show class_r7f23 = null;
        static class_ack_show class_s7f24 = null;
        static class_s7f25_show class_r7f25 = null;
        static class_s7f26_show class_s7f26 = null;

        static class_s10fx_show class_r10f3 = null;
        static class_ack_show class_s10f4 = null;
        static class_s10f5_show class_r10f5 = null;
        static class_ack_show class_s10f6 = null;

        static class_s14f9_show class_r14f9 = null;
        /// <summary>
        /// class_obj_id_ack_show serves several host replies in streams 14, 15 and 16, each through
        /// a separate field.
        /// </summary>
        static class_obj_id_ack_show class_s14f10 = null;
        static class_s14f11_show class_r14f11 = null;
        static class_obj_id_ack_show class_s14f12 = null;

        static class_s15f3_show class_r15f3 = null;
        static class_obj_ack_show class_s15f4 = null;
        static class_s15f5_show class_r15f5 = null;
        static class_obj_ack_show class_s15f6 = null;
        static class_s15f7_f9_show class_r15f7 = null;
        static class_obj_id_ack_show class_s15f8 = null;
        static class_s15f7_f9_show class_r15f9 = null;
        static class_obj_w_ack_show class_s15f10 = null;
        static class_s15f13_show class_r15f13 = null;
        static class_obj_ack_show class_s15f14 = null;
        static class_s15f17_show class_r15f17 = null;
        static class_s15f18_show class_s15f18 = null;

        static class_s16f5_show class_r16f5 = null;
        static class_obj_id_ack_show class_s16f6 = null;

        static class_s16f11_show class_r16f11 = null;
        static class_obj_id_ack_show class_s16f12 = null;

        static class_s16f15_show class_r16f15 = null;
        static class_s16f16_show class_s16f16 = null;

        static class_s16f17_show class_r16f17 = null;
        static class_s16f18_show class_s16f18 = null;

        static class_s16f19_show class_r16f19 = null;
        static class_s16f20_show class_s16f20 = null;

        static class_s16f21_show class_r16f21 = null;
        static class_s16f22_show class_s16f22 = null;

        static class_s16f27_show class_r16f27 = null;
        static class_s16f28_show class_s16f28 = null;

        /*
         * If a request is one of the list, return the correct index
         */
        public static int get_active_index(int hist_index, ref int grp_x) {
            // Lower bound of the matched band. It is subtracted at the end to turn the absolute
            // index into an offset within that band's array.
            int b = 0;

            // The four ranges do not overlap, so the order of the tests does not change the
            // result. Example: for 105 this branch sets b to 100 and grp_x to GRP_EQ_REQ, and the
            // method returns 5. For 117 no branch matches and -1 is returned.
            if ((hist_index >= 100) && (hist_index <= 116)) {
                b = 100;
                grp_x = GRP_EQ_REQ;
            } else if ((hist_index >= 300) && (hist_index <= 316)) {
                b = 300;
                grp_x = GRP_EQ_RSP;
            } else if ((hist_index >= 200) && (hist_index <= 251)) {
                // Host bands span 52 indices (offsets 0–51), against 17 (offsets 0–16) for the
                // equipment bands. Example: 412 skips this branch and matches the next one, so b
                // is 400, grp_x is GRP_HOST_RSP and the offset returned is 12.
                b = 200;
                grp_x = GRP_HOST_REQ;
            } else if ((hist_index >= 400) && (hist_index <= 451)) {
                b = 400;
                grp_x = GRP_HOST_RSP;
            } else {
                // On no match grp_x is not written, so it keeps whatever the caller passed in;
                // every caller here passes 0. Values such as 0, 99, 252 or 317 all end up here.
                return -1;
            }
            // A request and its reply share one offset, because in both directions the reply index
            // is the request index plus 200. For example, S1F1 at 100 and S1F2 at 300 both give
            // offset 0, and S16F27 at 251 and S16F28 at 451 both give offset 51.
            return hist_index - b;
        }

        /*
         * Return whether this class is active or not
         */
        public static int check_class_active(int hist_index) {
            // Initialised only because a ref argument must be definitely assigned. On the -1 path
            // its value is never read.
            int grp_x = 0;
            // Returns -1 for an index in no band; otherwise it returns the stored flag for the
            // slot. That flag is 0 before the first display and after reset_class_active, and 1
            // after set_class_active.
            int x = get_active_index(hist_index, ref grp_x);
            if (x < 0) {
                return -1;
            } else {
                // The band picks which of the four arrays to read. The offset is always within
                // that array's length, because the largest offsets (16 and 51) are below the sizes
                // 20 and 60.
                switch (grp_x) {
                    case GRP_EQ_REQ:
                        return eq_req_active_state_list[x];
                    case GRP_EQ_RSP:
                        return eq_rsp_active_state_list[x];
                    case GRP_HOST_REQ:
                        return host_req_active_state_list[x];
                    case GRP_HOST_RSP:
                        return host_rsp_active_state_list[x];
                }
            }
            // Reached only if grp_x holds a code that no case covers, which cannot happen once
            // get_active_index has returned a non-negative offset. The compiler still requires a
            // return on this path.
            return -1;
        }

        /*
         * Set a given request class to be active
         */
        public static void set_class_active_x(int hist_index, int flag) {
            // Initialised so it can be passed by ref; it stays 0 when the index is in no band.
            int grp_x = 0;
            int x = get_active_index(hist_index, ref grp_x);
            // Indices outside every band are ignored, so setting or resetting an unknown index
            // changes no array.
            if (x < 0) {
                return;
            }
            // Stores whatever int it is given. The show routines compare the flag only against 0,
            // so any nonzero value counts as active.
            switch (grp_x) {
                case GRP_EQ_REQ:
                    eq_req_active_state_list[x] = flag;
                    break;
                case GRP_EQ_RSP:
                    eq_rsp_active_state_list[x] = flag;
                    break;
                case GRP_HOST_REQ:
                    host_req_active_state_list[x] = flag;
                    break;
                case GRP_HOST_RSP:
                    host_rsp_active_state_list[x] = flag;
                    break;
            }
        }

        public static void set_class_active(int hist_index) {
            // Marks a slot active with 1. Each case in the two show routines calls this right
            // after it creates a display object.
            set_class_active_x(hist_index, 1);
        }

        /*
         * Reset a given request class to be non active
         */
        public static void reset_class_active(int hist_index) {
            // Puts the slot back to 0, so the next show call for this index builds a new display
            // object instead of reusing the stored one.
            set_class_active_x(hist_index, 0);
        }

        /*
         * Route to correct show message function
         */
        public static void show_req_msg(formSecsMsg f, DataGridView dgv, int hist_index)
        {
            int grp_x = 0;
            // Called only for its effect on grp_x; the offset it returns is not used here.
            int x = get_active_index(hist_index, ref grp_x);
            // Any index outside the two equipment bands goes to show_host_req_msg, including one
            // that matched no band and so left grp_x at 0.
            if (grp_x == GRP_EQ_REQ || grp_x == GRP_EQ_RSP) {
                show_eq_req_msg(f, dgv, hist_index);
            } else {
                show_host_req_msg(f, dgv, hist_index);
            }
        }

        /*
         * Show a given SECS message in text format
         * Only if this child form is not running
         */
        static void show_eq_req_msg(formSecsMsg f, DataGridView dgv, int hist_index)
        {
            // Disables the attribute-list menu on the form before every equipment display. No case
            // in this routine turns it back on.
            f.menuAttrListEnable(false);

            // b is read once, before the switch. The set_class_active call inside a case therefore
            // has no effect on this pass. Every case value lies inside a band, so a case never
            // runs with b equal to -1.
            int b = check_class_active(hist_index);
            // Every index in 100–116 and 300–316 has a case, and all cases follow one pattern.
            // When b is 0, a new display object is stored in the slot's field and the slot is
            // flagged. Then, whatever b was, the object's show method receives the form, the grid
            // and the index. With b nonzero, the object stored by an earlier call is reused.
            switch (hist_index)
            {
                //
                // S1F1 for 100
                //
                case 100:
                    // First display, or first after the window for this index was closed: a fresh
                    // object replaces whatever class_s1f1 held. Its reply S1F2 at 300 uses the
                    // same offset 0 but a separate array, so flagging one slot does not flag the
                    // other.
                    if (b == 0) {
                        class_s1f1 = new class_s1f1_show();
                        set_class_active(hist_index);
                    }
                    // This runs on every call for index 100, including repeats while the slot is
                    // active. It relies on class_s1f1 having been assigned in some earlier or
                    // current pass.
                    class_s1f1.show_s1f1_hist(f, dgv, hist_index);
                    break;
                //
                // S1F13 for 101
                //
                case 101:
                    // Offset 1 in the equipment-request array. The matching reply, S1F14, is index
                    // 301 at offset 1 in the reply array.
                    if (b == 0) {
                        class_s1f13 = new class_s1f13_show();
                        set_class_active(hist_index);
                    }
                    class_s1f13.show_s1f13_hist(f, dgv, hist_index);
                    break;
                //
                // S2F17 for 102
                //
                case 102:
                    if (b == 0) {
                        class_s2f17 = new class_s2f17_show();
                        set_class_active(hist_index);
                    }
                    class_s2f17.show_s2f17_hist(f, dgv, hist_index);
                    break;
                //
                // S5F1 for 103
                //
                case 103:
                    // Offset 3. The reply S5F2 at 303 is shown with the generic class_ack_show
                    // rather than a type of its own.
                    if (b == 0) {
                        class_s5f1 = new class_s5f1_show();
                        set_class_active(hist_index);
                    }
                    class_s5f1.show_s5f1_hist(f, dgv, hist_index);
                    break;
                //
                // S6F1 for 104
                //
                case 104:
                    if (b == 0) {
                        class_s6f1 = new class_s6f1_show();
                        set_class_active(hist_index);
                    }
                    class_s6f1.show_s6f1_hist(f, dgv, hist_index);
                    break;
                //
                // S6F11 for 105
                //
                case 105:
                    // Offset 5. S6F11 here and the host reply S6F16 at 426 are both displayed with
                    // class_s6f11_show, each in its own field.
                    if (b == 0) {
                        class_s6f11 = new class_s6f11_show();
                        set_class_active(hist_index);
                    }
                    class_s6f11.show_s6f11_hist(f, dgv, hist_index);
                    break;
                //
                // S7F3 for 106
                //
                case 106:
                    if (b == 0) {
                        class_s7f3 = new class_s7f3_show();
                        set_class_active(hist_index);
                    }
                    class_s7f3.show_s7f3_hist(f, dgv, hist_index);
                    break;
                //
                // S7F5 for 107
                //
                case 107:
                    // Offset 7. The paired reply S7F6 at 307 uses class_s7f6_show with its
                    // show_pp_hist method.
                    if (b == 0) {
                        class_s7f5 = new class_s7f5_show();
                        set_class_active(hist_index);
                    }
                    class_s7f5.show_s7f5_hist(f, dgv, hist_index);
                    break;
                //
                // S7F23 for 108
                //
                case 108:
                    if (b == 0) {
                        class_s7f23 = new class_s7f23_show();
                        set_class_active(hist_index);
                    }
                    class_s7f23.show_s7f23_hist(f, dgv, hist_index);
                    break;
                //
                // S7F25 for 109
                //
                case 109:
                    if (b == 0) {
                        class_s7f25 = new class_s7f25_show();
                        set_class_active(hist_index);
                    }
                    class_s7f25.show_s7f25_hist(f, dgv, hist_index);
                    break;
                //
                // S10F1 for 110
                //
                case 110:
                    // S10F1 uses class_s10fx_show and show_s10fx_hist. The host request S10F3 at
                    // 235 uses the same type and method.
                    if (b == 0) {
                        class_s10f1 = new class_s10fx_show();
                        set_class_active(hist_index);
                    }
                    class_s10f1.show_s10fx_hist(f, dgv, hist_index);
                    break;
                //
                // S15F3 for 111
                //
                case 111:
                    if (b == 0) {
                        class_s15f3 = new class_s15f3_show();
                        set_class_active(hist_index);
                    }
                    class_s15f3.show_s15f3_hist(f, dgv, hist_index);
                    break;
                //
                // S15F5 for 112
                //
                case 112:
                    if (b == 0) {
                        class_s15f5 = new class_s15f5_show();
                        set_class_active(hist_index);
                    }
                    class_s15f5.show_s15f5_hist(f, dgv, hist_index);
                    break;
                //
                // S15F7 for 113
                //
                case 113:
                    // S15F7 and S15F9 (114) share class_s15f7_f9_show and its show_s15f7_f9_hist
                    // method. Their fields and active flags are separate, so each index creates
                    // its own object.
                    if (b == 0) {
                        class_s15f7 = new class_s15f7_f9_show();
                        set_class_active(hist_index);
                    }
                    class_s15f7.show_s15f7_f9_hist(f, dgv, hist_index);
                    break;
                //
                // S15F9 for 114
                //
                case 114:
                    // Offset 14. This object goes into class_s15f9, not class_s15f7, even though
                    // the type and method match the case above.
                    if (b == 0) {
                        class_s15f9 = new class_s15f7_f9_show();
                        set_class_active(hist_index);
                    }
                    class_s15f9.show_s15f7_f9_hist(f, dgv, hist_index);
                    break;
                //
                // S15F13 for 115
                //
                case 115:
                    if (b == 0) {
                        class_s15f13 = new class_s15f13_show();
                        set_class_active(hist_index);
                    }
                    class_s15f13.show_s15f13_hist(f, dgv, hist_index);
                    break;
                //
                // S15F17 for 116
                //
                case 116:
                    // Offset 16, the last equipment request. This is why the equipment bands end
                    // at 116 and 316.
                    if (b == 0) {
                        class_s15f17 = new class_s15f17_show();
                        set_class_active(hist_index);
                    }
                    class_s15f17.show_s15f17_hist(f, dgv, hist_index);
                    break;
                //
                // S1F2 for 300
                //
                case 300:
                    // First equipment-reply slot, offset 0 in eq_rsp_active_state_list. It is the
                    // partner of S1F1 at 100.
                    if (b == 0) {
                        class_r1f2 = new class_s1f2_show();
                        set_class_active(hist_index);
                    }
                    class_r1f2.show_s1f2_hist(f, dgv, hist_index);
                    break;
                //
                // S1F14 for 301
                //
                case 301:
                    if (b == 0) {
                        class_r1f14 = new class_s1f14_show();
                        set_class_active(hist_index);
                    }
                    class_r1f14.show_s1f14_hist(f, dgv, hist_index);
                    break;
                //
                // S2F18 for 302
                //
                case 302:
                    if (b == 0) {
                        class_r2f18 = new class_s2f18_show();
                        set_class_active(hist_index);
                    }
                    class_r2f18.show_s2f18_hist(f, dgv, hist_index);
                    break;
                //
                // S5F2 for 303
                //
                case 303:
                    // S5F2 is the first of six equipment replies displayed with class_ack_show
                    // through show_ack_hist. Each of them is created only for its own slot.
                    if (b == 0) {
                        class_r5f2 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_r5f2.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S6F2 for 304
                //
                case 304:
                    if (b == 0) {
                        class_r6f2 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_r6f2.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S6F12 for 305
                //
                case 305:
                    if (b == 0) {
                        class_r6f12 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_r6f12.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S7F4 for 306
                //
                case 306:
                    if (b == 0) {
                        class_r7f4 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_r7f4.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S7F6 for 307
                //
                case 307:
                    if (b == 0) {
                        class_r7f6 = new class_s7f6_show();
                        set_class_active(hist_index);
                    }
                    // For S7F6 the object's method is show_pp_hist. The host reply S7F6 at 430
                    // calls the same method.
                    class_r7f6.show_pp_hist(f, dgv, hist_index);
                    break;
                //
                // S7F24 for 308
                //
                case 308:
                    if (b == 0) {
                        class_r7f24 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_r7f24.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S7F26 for 309
                //
                case 309:
                    if (b == 0) {
                        class_r7f26 = new class_s7f26_show();
                        set_class_active(hist_index);
                    }
                    class_r7f26.show_s7f26_hist(f, dgv, hist_index);
                    break;
                //
                // S10F2 for 310
                //
                case 310:
                    if (b == 0) {
                        class_r10f2 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_r10f2.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S15F4 for 311
                //
                case 311:
                    // S15F4 uses class_obj_ack_show, as do S15F6 (312) and S15F14 (315) in this
                    // band. Each is created for its own offset (11, 12, 15).
                    if (b == 0) {
                        class_r15f4 = new class_obj_ack_show();
                        set_class_active(hist_index);
                    }
                    class_r15f4.show_obj_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S15F6 for 312
                //
                case 312:
                    if (b == 0) {
                        class_r15f6 = new class_obj_ack_show();
                        set_class_active(hist_index);
                    }
                    class_r15f6.show_obj_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S15F8 for 313
                //
                case 313:
                    // S15F8 uses class_obj_id_ack_show with show_obj_id_ack_hist, the same pairing
                    // the host side uses for several replies.
                    if (b == 0) {
                        class_r15f8 = new class_obj_id_ack_show();
                        set_class_active(hist_index);
                    }
                    class_r15f8.show_obj_id_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S15F10 for 314
                //
                case 314:
                    // S15F10 is the only equipment reply using class_obj_w_ack_show. Host reply
                    // 442 uses it too.
                    if (b == 0) {
                        class_r15f10 = new class_obj_w_ack_show();
                        set_class_active(hist_index);
                    }
                    class_r15f10.show_obj_w_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S15F14 for 315
                //
                case 315:
                    if (b == 0) {
                        class_r15f14 = new class_obj_ack_show();
                        set_class_active(hist_index);
                    }
                    class_r15f14.show_obj_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S15F18 for 316
                //
                case 316:
                    // Offset 16, the last equipment reply. After this case the routine returns
                    // without changing the visibility of the form or the grid.
                    if (b == 0) {
                        class_r15f18 = new class_s15f18_show();
                        set_class_active(hist_index);
                    }
                    class_r15f18.show_s15f18_hist(f, dgv, hist_index);
                    break;
            }
        }

        /*
         * Show a given SECS message in text format
         * Only if this child form is not running
         */
        static void show_host_req_msg(formSecsMsg f, DataGridView dgv, int hist_index)
        {
            // As in the equipment routine, the attribute-list menu is disabled before the switch.
            // Only the S14F9 case can re-enable it.
            f.menuAttrListEnable(false);
            
            // Read once before the switch, so the flag set inside a case has no effect on this
            // pass. It is -1 for an index that matched no band; no case matches such an index, so
            // nothing is created for it.
            int b = check_class_active(hist_index);
            // Every index in 200–251 and 400–451 has a case, and each follows the create-if-0,
            // flag, then show pattern. A request at 200+k pairs with its reply at 400+k; for
            // example, S2F41 at 215 pairs with S2F42 at 415.
            switch (hist_index)
            {
                //
                // S1F1 for 200
                //
                case 200:
                    // Host request at offset 0. It has the same display type as the equipment S1F1
                    // at 100, but its object lives in class_r1f1, so the two slots never share an
                    // instance.
                    if (b == 0) {
                        class_r1f1 = new class_s1f1_show();
                        set_class_active(hist_index);
                    }
                    class_r1f1.show_s1f1_hist(f, dgv, hist_index);
                    break;
                //
                // S1F2 for 400 
                //
                case 400:
                    // Reply to the host S1F1 at offset 0 of host_rsp_active_state_list, stored in
                    // class_s1f2.
                    if (b == 0) {
                        class_s1f2 = new class_s1f2_show();
                        set_class_active(hist_index);
                    }
                    class_s1f2.show_s1f2_hist(f, dgv, hist_index);
                    break;
                //
                // S1F3 for 201
                //
                case 201:
                    // S1F3 is displayed with class_s1f11_show and its show_s1f11_hist method, the
                    // same type and method as S1F11 at 202. The objects are held in separate
                    // fields.
                    if (b == 0) {
                        class_r1f3 = new class_s1f11_show();
                        set_class_active(hist_index);
                    }
                    class_r1f3.show_s1f11_hist(f, dgv, hist_index);
                    break;
                //
                // S1F4 for 401
                //
                case 401:
                    // class_vv_show, through show_vv_hist, displays S1F4 here and S2F14 at 406.
                    if (b == 0) {
                        class_s1f4 = new class_vv_show();
                        set_class_active(hist_index);
                    }
                    class_s1f4.show_vv_hist(f, dgv, hist_index);
                    break;
                //
                // S1F11 for 202
                //
                case 202:
                    if (b == 0) {
                        class_r1f11 = new class_s1f11_show();
                        set_class_active(hist_index);
                    }
                    class_r1f11.show_s1f11_hist(f, dgv, hist_index);
                    break;
                //
                // S1F12 for 402
                //
                case 402:
                    if (b == 0) {
                        class_s1f12 = new class_s1f12_show();
                        set_class_active(hist_index);
                    }
                    class_s1f12.show_s1f12_hist(f, dgv, hist_index);
                    break;
                //
                // S1F13 for 203
                //
                case 203:
                    if (b == 0) {
                        class_r1f13 = new class_s1f13_show();
                        set_class_active(hist_index);
                    }
                    class_r1f13.show_s1f13_hist(f, dgv, hist_index);
                    break;
                //
                // S1F14 for 403 
                //
                case 403:
                    if (b == 0) {
                        class_s1f14 = new class_s1f14_show();
                        set_class_active(hist_index);
                    }
                    class_s1f14.show_s1f14_hist(f, dgv, hist_index);
                    break;
                //
                // S1F15 for 204
                //
                case 204:
                    // class_s1f15_f17_show covers both S1F15 (204) and S1F17 (205). Each index
                    // builds its own instance, in class_r1f15 and class_r1f17 respectively.
                    if (b == 0) {
                        class_r1f15 = new class_s1f15_f17_show();
                        set_class_active(hist_index);
                    }
                    class_r1f15.show_s1f15_f17_hist(f, dgv, hist_index);
                    break;
                //
                // S1F16 for 404
                //
                case 404:
                    // S1F16 is the first host reply using class_ack_show. The same type is used at
                    // 405, 407, 409, 411–414, 424, 428, 429, 431, 433, 435 and 436.
                    if (b == 0) {
                        class_s1f16 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s1f16.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S1F17 for 205
                //
                case 205:
                    if (b == 0) {
                        class_r1f17 = new class_s1f15_f17_show();
                        set_class_active(hist_index);
                    }
                    class_r1f17.show_s1f15_f17_hist(f, dgv, hist_index);
                    break;
                //
                // S1F18 for 405
                //
                case 405:
                    if (b == 0) {
                        class_s1f18 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s1f18.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S2F13 for 206
                //
                case 206:
                    if (b == 0) {
                        class_r2f13 = new class_s2f13_show();
                        set_class_active(hist_index);
                    }
                    class_r2f13.show_s2f13_hist(f, dgv, hist_index);
                    break;
                //
                // S2F14 for 406
                //
                case 406:
                    if (b == 0) {
                        class_s2f14 = new class_vv_show();
                        set_class_active(hist_index);
                    }
                    class_s2f14.show_vv_hist(f, dgv, hist_index);
                    break;
                //
                // S2F15 for 207
                //
                case 207:
                    if (b == 0) {
                        class_r2f15 = new class_s2f15_show();
                        set_class_active(hist_index);
                    }
                    class_r2f15.show_s2f15_hist(f, dgv, hist_index);
                    break;
                //
                // S2F16 for 407
                //
                case 407:
                    if (b == 0) {
                        class_s2f16 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s2f16.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S2F17 for 208
                //
                case 208:
                    if (b == 0) {
                        class_r2f17 = new class_s2f17_show();
                        set_class_active(hist_index);
                    }
                    class_r2f17.show_s2f17_hist(f, dgv, hist_index);
                    break;
                //
                // S2F18 for 408
                //
                case 408:
                    if (b == 0) {
                        class_s2f18 = new class_s2f18_show();
                        set_class_active(hist_index);
                    }
                    class_s2f18.show_s2f18_hist(f, dgv, hist_index);
                    break;
                //
                // S2F23 for 209
                //
                case 209:
                    if (b == 0) {
                        class_r2f23 = new class_s2f23_show();
                        set_class_active(hist_index);
                    }
                    class_r2f23.show_s2f23_hist(f, dgv, hist_index);
                    break;
                //
                // S2F24 for 409
                //
                case 409:
                    if (b == 0) {
                        class_s2f24 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s2f24.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S2F29 for 210
                //
                case 210:
                    // S2F29 is displayed with class_s2f13_show and show_s2f13_hist, like S2F13 at
                    // 206. It keeps its own field and flag at offset 10.
                    if (b == 0) {
                        class_r2f29 = new class_s2f13_show();
                        set_class_active(hist_index);
                    }
                    class_r2f29.show_s2f13_hist(f, dgv, hist_index);
                    break;
                //
                // S2F30 for 410
                //
                case 410:
                    if (b == 0) {
                        class_s2f30 = new class_s2f30_show();
                        set_class_active(hist_index);
                    }
                    class_s2f30.show_s2f30_hist(f, dgv, hist_index);
                    break;
                //
                // S2F31 for 211
                //
                case 211:
                    if (b == 0) {
                        class_r2f31 = new class_s2f31_show();
                        set_class_active(hist_index);
                    }
                    class_r2f31.show_s2f31_hist(f, dgv, hist_index);
                    break;
                //
                // S2F32 for 411
                //
                case 411:
                    if (b == 0) {
                        class_s2f32 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s2f32.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S2F33 for 212
                //
                case 212:
                    if (b == 0) {
                        class_r2f33 = new class_s2f33_show();
                        set_class_active(hist_index);
                    }
                    class_r2f33.show_s2f33_hist(f, dgv, hist_index);
                    break;
                //
                // S2F34 for 412
                //
                case 412:
                    if (b == 0) {
                        class_s2f34 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s2f34.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S2F35 for 213
                //
                case 213:
                    if (b == 0) {
                        class_r2f35 = new class_s2f35_show();
                        set_class_active(hist_index);
                    }
                    class_r2f35.show_s2f35_hist(f, dgv, hist_index);
                    break;
                //
                // S2F36 for 413
                //
                case 413:
                    if (b == 0) {
                        class_s2f36 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s2f36.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S2F37 for 214
                //
                case 214:
                    if (b == 0) {
                        class_r2f37 = new class_s2f37_show();
                        set_class_active(hist_index);
                    }
                    class_r2f37.show_s2f37_hist(f, dgv, hist_index);
                    break;
                //
                // S2F38 for 414
                //
                case 414:
                    if (b == 0) {
                        class_s2f38 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s2f38.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S2F41 for 215
                //
                case 215:
                    // Offset 15. The reply S2F42 at 415 uses class_rcmd_ack_show.
                    if (b == 0) {
                        class_r2f41 = new class_s2f41_show();
                        set_class_active(hist_index);
                    }
                    class_r2f41.show_s2f41_hist(f, dgv, hist_index);
                    break;
                //
                // S2F42 for 415
                //
                case 415:
                    // class_rcmd_ack_show and its show_rc_ack_hist method display S2F42 here and
                    // S2F50 at 419.
                    if (b == 0) {
                        class_s2f42 = new class_rcmd_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s2f42.show_rc_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S2F43 for 216
                //
                case 216:
                    if (b == 0) {
                        class_r2f43 = new class_s2f43_show();
                        set_class_active(hist_index);
                    }
                    class_r2f43.show_s2f43_hist(f, dgv, hist_index);
                    break;
                //
                // S2F44 for 416 
                //
                case 416:
                    if (b == 0) {
                        class_s2f44 = new class_s2f44_show();
                        set_class_active(hist_index);
                    }
                    class_s2f44.show_s2f44_hist(f, dgv, hist_index);
                    break;
                //
                // S2F45 for 217
                //
                case 217:
                    if (b == 0) {
                        class_r2f45 = new class_s2f45_show();
                        set_class_active(hist_index);
                    }
                    class_r2f45.show_s2f45_hist(f, dgv, hist_index);
                    break;
                //
                // S2F46 for 417 
                //
                case 417:
                    if (b == 0) {
                        class_s2f46 = new class_s2f46_show();
                        set_class_active(hist_index);
                    }
                    class_s2f46.show_s2f46_hist(f, dgv, hist_index);
                    break;
                //
                // S2F47 for 218
                //
                case 218:
                    if (b == 0) {
                        class_r2f47 = new class_s2f47_show();
                        set_class_active(hist_index);
                    }
                    class_r2f47.show_s2f47_hist(f, dgv, hist_index);
                    break;
                //
                // S2F48 for 418
                //
                case 418:
                    if (b == 0) {
                        class_s2f48 = new class_s2f48_show();
                        set_class_active(hist_index);
                    }
                    class_s2f48.show_s2f48_hist(f, dgv, hist_index);
                    break;
                //
                // S2F49 for 219
                //
                case 219:
                    if (b == 0) {
                        class_r2f49 = new class_s2f49_show();
                        set_class_active(hist_index);
                    }
                    class_r2f49.show_s2f49_hist(f, dgv, hist_index);
                    break;
                //
                // S2F50 for 419
                //
                case 419:
                    if (b == 0) {
                        class_s2f50 = new class_rcmd_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s2f50.show_rc_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S3F17 for 220
                //
                case 220:
                    if (b == 0) {
                        class_r3f17 = new class_s3f17_show();
                        set_class_active(hist_index);
                    }
                    class_r3f17.show_s3f17_hist(f, dgv, hist_index);
                    break;
                //
                // S3F18 for 420
                //
                case 420:
                    // S3F18 is the first host reply using class_obj_ack_show. The same type
                    // appears at 421, 422, 439, 440 and 443.
                    if (b == 0) {
                        class_s3f18 = new class_obj_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s3f18.show_obj_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S3F23 for 221
                //
                case 221:
                    if (b == 0) {
                        class_r3f23 = new class_s3f23_show();
                        set_class_active(hist_index);
                    }
                    class_r3f23.show_s3f23_hist(f, dgv, hist_index);
                    break;
                //
                // S3F24 for 421
                //
                case 421:
                    if (b == 0) {
                        class_s3f24 = new class_obj_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s3f24.show_obj_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S3F25 for 222
                //
                case 222:
                    if (b == 0) {
                        class_r3f25 = new class_s3f25_show();
                        set_class_active(hist_index);
                    }
                    class_r3f25.show_s3f25_hist(f, dgv, hist_index);
                    break;
                //
                // S3F26 for 422
                //
                case 422:
                    if (b == 0) {
                        class_s3f26 = new class_obj_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s3f26.show_obj_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S3F27 for 223
                //
                case 223:
                    if (b == 0) {
                        class_r3f27 = new class_s3f27_show();
                        set_class_active(hist_index);
                    }
                    class_r3f27.show_s3f27_hist(f, dgv, hist_index);
                    break;
                //
                // S3F28 for 423
                //
                case 423:
                    // S3F28 is the only slot that uses class_port_obj_ack_show.
                    if (b == 0) {
                        class_s3f28 = new class_port_obj_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s3f28.show_port_obj_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S5F3 for 224
                //
                case 224:
                    if (b == 0) {
                        class_r5f3 = new class_s5f3_show();
                        set_class_active(hist_index);
                    }
                    class_r5f3.show_s5f3_hist(f, dgv, hist_index);
                    break;
                //
                // S5F4 for 424
                //
                case 424:
                    if (b == 0) {
                        class_s5f4 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s5f4.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S5F5 for 225
                //
                case 225:
                    if (b == 0) {
                        class_r5f5 = new class_s5f5_show();
                        set_class_active(hist_index);
                    }
                    class_r5f5.show_s5f5_hist(f, dgv, hist_index);
                    break;
                //
                // S5F6 for 425
                //
                case 425:
                    if (b == 0) {
                        class_s5f6 = new class_s5f6_show();
                        set_class_active(hist_index);
                    }
                    class_s5f6.show_s5f6_hist(f, dgv, hist_index);
                    break;
                //
                // S6F15 for 226
                //
                case 226:
                    if (b == 0) {
                        class_r6f15 = new class_s6f15_show();
                        set_class_active(hist_index);
                    }
                    class_r6f15.show_s6f15_hist(f, dgv, hist_index);
                    break;
                //
                // S6F16 for 426
                //
                case 426:
                    // S6F16 is displayed with class_s6f11_show and show_s6f11_hist, the type the
                    // equipment side uses for S6F11 at 105.
                    if (b == 0) {
                        class_s6f16 = new class_s6f11_show();
                        set_class_active(hist_index);
                    }
                    class_s6f16.show_s6f11_hist(f, dgv, hist_index);
                    break;
                //
                // S6F19 for 227
                //
                case 227:
                    if (b == 0) {
                        class_r6f19 = new class_s6f19_show();
                        set_class_active(hist_index);
                    }
                    class_r6f19.show_s6f19_hist(f, dgv, hist_index);
                    break;
                //
                // S6F20 for 427 
                //
                case 427:
                    if (b == 0) {
                        class_s6f20 = new class_s6f20_show();
                        set_class_active(hist_index);
                    }
                    class_s6f20.show_s6f20_hist(f, dgv, hist_index);
                    break;
                //
                // S6F23 for 228
                //
                case 228:
                    if (b == 0) {
                        class_r6f23 = new class_s6f23_show();
                        set_class_active(hist_index);
                    }
                    class_r6f23.show_s6f23_hist(f, dgv, hist_index);
                    break;
                //
                // S6F24 for 428
                //
                case 428:
                    if (b == 0) {
                        class_s6f24 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s6f24.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S7F3 for 229
                //
                case 229:
                    if (b == 0) {
                        class_r7f3 = new class_s7f3_show();
                        set_class_active(hist_index);
                    }
                    class_r7f3.show_s7f3_hist(f, dgv, hist_index);
                    break;
                //
                // S7F4 for 429
                //
                case 429:
                    if (b == 0) {
                        class_s7f4 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s7f4.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S7F5 for 230
                //
                case 230:
                    if (b == 0) {
                        class_r7f5 = new class_s7f5_show();
                        set_class_active(hist_index);
                    }
                    class_r7f5.show_s7f5_hist(f, dgv, hist_index);
                    break;
                //
                // S7F6 for 430
                //
                case 430:
                    // As with the equipment reply at 307, S7F6 is shown through show_pp_hist.
                    if (b == 0) {
                        class_s7f6 = new class_s7f6_show();
                        set_class_active(hist_index);
                    }
                    class_s7f6.show_pp_hist(f, dgv, hist_index);
                    break;
                //
                // S7F17 for 231
                //
                case 231:
                    if (b == 0) {
                        class_r7f17 = new class_s7f17_show();
                        set_class_active(hist_index);
                    }
                    class_r7f17.show_s7f17_hist(f, dgv, hist_index);
                    break;
                //
                // S7F18 for 431
                //
                case 431:
                    if (b == 0) {
                        class_s7f18 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s7f18.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S7F19 for 232
                //
                case 232:
                    if (b == 0) {
                        class_r7f19 = new class_s7f19_show();
                        set_class_active(hist_index);
                    }
                    class_r7f19.show_s7f19_hist(f, dgv, hist_index);
                    break;
                //
                // S7F20 for 432
                //
                case 432:
                    if (b == 0) {
                        class_s7f20 = new class_s7f20_show();
                        set_class_active(hist_index);
                    }
                    class_s7f20.show_s7f20_hist(f, dgv, hist_index);
                    break;
                //
                // S7F23 for 233
                //
                case 233:
                    if (b == 0) {
                        class_r7f23 = new class_s7f23_show();
                        set_class_active(hist_index);
                    }
                    class_r7f23.show_s7f23_hist(f, dgv, hist_index);
                    break;
                //
                // S7F24 for 433
                //
                case 433:
                    if (b == 0) {
                        class_s7f24 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s7f24.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S7F25 for 234
                //
                case 234:
                    if (b == 0) {
                        class_r7f25 = new class_s7f25_show();
                        set_class_active(hist_index);
                    }
                    class_r7f25.show_s7f25_hist(f, dgv, hist_index);
                    break;
                //
                // S7F26 for 434
                //
                case 434:
                    if (b == 0) {
                        class_s7f26 = new class_s7f26_show();
                        set_class_active(hist_index);
                    }
                    class_s7f26.show_s7f26_hist(f, dgv, hist_index);
                    break;
                //
                // S10F3 for 235
                //
                case 235:
                    // Same type and method as the equipment S10F1 at 110, held in the separate
                    // field class_r10f3.
                    if (b == 0) {
                        class_r10f3 = new class_s10fx_show();
                        set_class_active(hist_index);
                    }
                    class_r10f3.show_s10fx_hist(f, dgv, hist_index);
                    break;
                //
                // S10F4 for 435
                //
                case 435:
                    if (b == 0) {
                        class_s10f4 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s10f4.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S10F5 for 236
                //
                case 236:
                    if (b == 0) {
                        class_r10f5 = new class_s10f5_show();
                        set_class_active(hist_index);
                    }
                    class_r10f5.show_s10f5_hist(f, dgv, hist_index);
                    break;
                //
                // S10F6 for 436
                //
                case 436:
                    if (b == 0) {
                        class_s10f6 = new class_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s10f6.show_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S14F9 for 237
                //
                case 237:
                    // Offset 37. This is the only case in either routine that changes the
                    // attribute-list menu after the initial disable.
                    if (b == 0) {
                        class_r14f9 = new class_s14f9_show();
                        set_class_active(hist_index);
                        // Re-enables the attribute-list menu only for S14F9, and only in the pass
                        // that creates a new object. When the slot is already active, the false
                        // set at the top of the routine stays in effect for this call.
                        f.menuAttrListEnable(true);
                    }
                    class_r14f9.show_s14f9_hist(f, dgv, hist_index);
                    break;
                //
                // S14F10 for 437
                //
                case 437:
                    // class_obj_id_ack_show displays S14F10 here and also S14F12 (438), S15F8
                    // (441), S16F6 (445) and S16F12 (446), each with its own instance.
                    if (b == 0) {
                        class_s14f10 = new class_obj_id_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s14f10.show_obj_id_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S14F11 for 238
                //
                case 238:
                    if (b == 0) {
                        class_r14f11 = new class_s14f11_show();
                        set_class_active(hist_index);
                    }
                    class_r14f11.show_s14f11_hist(f, dgv, hist_index);
                    break;
                //
                // S14F12 for 438
                //
                case 438:
                    if (b == 0) {
                        class_s14f12 = new class_obj_id_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s14f12.show_obj_id_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S15F3 for 239
                //
                case 239:
                    if (b == 0) {
                        class_r15f3 = new class_s15f3_show();
                        set_class_active(hist_index);
                    }
                    class_r15f3.show_s15f3_hist(f, dgv, hist_index);
                    break;
                //
                // S15F4 for 439
                //
                case 439:
                    if (b == 0) {
                        class_s15f4 = new class_obj_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s15f4.show_obj_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S15F5 for 240
                //
                case 240:
                    if (b == 0) {
                        class_r15f5 = new class_s15f5_show();
                        set_class_active(hist_index);
                    }
                    class_r15f5.show_s15f5_hist(f, dgv, hist_index);
                    break;
                //
                // S15F6 for 440 
                //
                case 440:
                    if (b == 0) {
                        class_s15f6 = new class_obj_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s15f6.show_obj_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S15F7 for 241
                //
                case 241:
                    // S15F7 and S15F9 (242) share class_s15f7_f9_show, mirroring the equipment
                    // cases at 113 and 114, with separate fields class_r15f7 and class_r15f9.
                    if (b == 0) {
                        class_r15f7 = new class_s15f7_f9_show();
                        set_class_active(hist_index);
                    }
                    class_r15f7.show_s15f7_f9_hist(f, dgv, hist_index);
                    break;
                //
                // S15F8 for 441 
                //
                case 441:
                    if (b == 0) {
                        class_s15f8 = new class_obj_id_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s15f8.show_obj_id_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S15F9 for 242
                //
                case 242:
                    if (b == 0) {
                        class_r15f9 = new class_s15f7_f9_show();
                        set_class_active(hist_index);
                    }
                    class_r15f9.show_s15f7_f9_hist(f, dgv, hist_index);
                    break;
                //
                // S15F10 for 442 
                //
                case 442:
                    // class_obj_w_ack_show is used only for S15F10, here and at equipment index
                    // 314.
                    if (b == 0) {
                        class_s15f10 = new class_obj_w_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s15f10.show_obj_w_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S15F13 for 243
                //
                case 243:
                    if (b == 0) {
                        class_r15f13 = new class_s15f13_show();
                        set_class_active(hist_index);
                    }
                    class_r15f13.show_s15f13_hist(f, dgv, hist_index);
                    break;
                //
                // S15F14 for 443 
                //
                case 443:
                    if (b == 0) {
                        class_s15f14 = new class_obj_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s15f14.show_obj_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S15F17 for 244
                //
                case 244:
                    if (b == 0) {
                        class_r15f17 = new class_s15f17_show();
                        set_class_active(hist_index);
                    }
                    class_r15f17.show_s15f17_hist(f, dgv, hist_index);
                    break;
                //
                // S15F18 for 444 
                //
                case 444:
                    if (b == 0) {
                        class_s15f18 = new class_s15f18_show();
                        set_class_active(hist_index);
                    }
                    class_s15f18.show_s15f18_hist(f, dgv, hist_index);
                    break;
                //
                // S16F5 for 245 
                //
                case 245:
                    if (b == 0) {
                        class_r16f5 = new class_s16f5_show();
                        set_class_active(hist_index);
                    }
                    class_r16f5.show_s16f5_hist(f, dgv, hist_index);
                    break;
                //
                // S16F6 for 445 
                //
                case 445:
                    if (b == 0) {
                        class_s16f6 = new class_obj_id_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s16f6.show_obj_id_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S16F11 for 246 
                //
                case 246:
                    if (b == 0) {
                        class_r16f11 = new class_s16f11_show();
                        set_class_active(hist_index);
                    }
                    class_r16f11.show_s16f11_hist(f, dgv, hist_index);
                    break;
                //
                // S16F12 for 446 
                //
                case 446:
                    if (b == 0) {
                        class_s16f12 = new class_obj_id_ack_show();
                        set_class_active(hist_index);
                    }
                    class_s16f12.show_obj_id_ack_hist(f, dgv, hist_index);
                    break;
                //
                // S16F15 for 247 
                //
                case 247:
                    if (b == 0) {
                        class_r16f15 = new class_s16f15_show();
                        set_class_active(hist_index);
                    }
                    class_r16f15.show_s16f15_hist(f, dgv, hist_index);
                    break;
                //
                // S16F16 for 447 
                //
                case 447:
                    if (b == 0) {
                        class_s16f16 = new class_s16f16_show();
                        set_class_active(hist_index);
                    }
                    class_s16f16.show_s16f16_hist(f, dgv, hist_index);
                    break;
                //
                // S16F17 for 248 
                //
                case 248:
                    if (b == 0) {
                        class_r16f17 = new class_s16f17_show();
                        set_class_active(hist_index);
                    }
                    class_r16f17.show_s16f17_hist(f, dgv, hist_index);
                    break;
                //
                // S16F18 for 448 
                //
                case 448:
                    if (b == 0) {
                        class_s16f18 = new class_s16f18_show();
                        set_class_active(hist_index);
                    }
                    class_s16f18.show_s16f18_hist(f, dgv, hist_index);
                    break;
                //
                // S16F19 for 249 
                //
                case 249:
                    if (b == 0) {
                        class_r16f19 = new class_s16f19_show();
                        set_class_active(hist_index);
                    }
                    class_r16f19.show_s16f19_hist(f, dgv, hist_index);
                    break;
                //
                // S16F20 for 449 
                //
                case 449:
                    if (b == 0) {
                        class_s16f20 = new class_s16f20_show();
                        set_class_active(hist_index);
                    }
                    // For S16F20 the display method is show_id_state_hist.
                    class_s16f20.show_id_state_hist(f, dgv, hist_index);
                    break;
                //
                // S16F21 for 250 
                //
                case 250:
                    if (b == 0) {
                        class_r16f21 = new class_s16f21_show();
                        set_class_active(hist_index);
                    }
                    class_r16f21.show_s16f21_hist(f, dgv, hist_index);
                    break;
                //
                // S16F22 for 450 
                //
                case 450:
                    if (b == 0) {
                        class_s16f22 = new class_s16f22_show();
                        set_class_active(hist_index);
                    }
                    // For S16F22 the display method is show_space_hist.
                    class_s16f22.show_space_hist(f, dgv, hist_index);
                    break;
                //
                // S16F27 for 251 
                //
                case 251:
                    // Offset 51, the last host request. This is why host_req_active_state_list
                    // needs at least 52 entries.
                    if (b == 0) {
                        class_r16f27 = new class_s16f27_show();
                        set_class_active(hist_index);
                    }
                    class_r16f27.show_s16f27_hist(f, dgv, hist_index);
                    break;
                //
                // S16F28 for 451 
                //
                case 451:
                    // Offset 51 in the reply array, paired with S16F27 at 251.
                    if (b == 0) {
                        class_s16f28 = new class_s16f28_show();
                        set_class_active(hist_index);
                    }
                    class_s16f28.show_s16f28_hist(f, dgv, hist_index);
                    break;
            }
            // Runs after the switch for every index that reaches this routine, including one that
            // matched no case. The form and the grid are made visible even when no case ran.
            f.Visible = true;
            dgv.Visible = true;
        }

        /*
         * Refresh a give msg history 
         * 
         */
        public static void refresh_req_msg() {
        }


        /*
         * User has closed a MDI child window
         * Set the class index back to 0
         */
        public static void quit_show_req_msg(int hist_index) {
            // Called when the user closes the MDI child window for this index. Clearing the flag
            // makes the next show call replace the stored display object with a new one. An index
            // outside every band leaves all flags unchanged.
            reset_class_active(hist_index);
        }
    }
}

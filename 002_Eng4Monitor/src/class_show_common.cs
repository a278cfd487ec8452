/*
 * Routes a request for a history view, given as an integer index, to one lazily created viewer
 * object per index and tracks which viewers exist. Indices 0–12 form the plain group and 500–512
 * the change group. get_active_v_index maps either one to a slot 0–12 plus a group code, and
 * static int arrays hold a flag per slot. show_common_info creates the per-slot Hashtables once,
 * then dispatches by group and by whether formCommon.id_string is empty. Each branch builds its
 * viewer on first use, marks the slot active and calls the viewer's show method with the form and
 * grid.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace PrinoRix
{
    class class_show_common
    {
        /// <summary>
        /// Per-slot flags for the plain group: 0 until the viewer for that index is created, 1
        /// afterwards. The array starts as all zeros, and only slots 0–12 are ever addressed
        /// through get_active_v_index.
        /// </summary>
        public static int [] v_info_active_state_list = new int[MAX_V];
        /// <summary>
        /// Same flags for the change group, indexed by the change index minus 500, so 500 uses slot
        /// 0 and 512 uses slot 12.
        /// </summary>
        public static int [] v_chg_active_state_list = new int[MAX_V];
        /// <summary>
        /// Per-slot sets of id strings used as keys only. The array elements are null until
        /// init_v_ind_chg_active_state_list fills them.
        /// </summary>
        public static Hashtable[] v_chg_ind_active_state_list = new Hashtable[MAX_V];


        /// <summary>
        /// Guard that makes the Hashtables be created once instead of being replaced on every
        /// show_common_info call.
        /// </summary>
        private static int init_end = 0;

        public const int GRP_V_INFO = 1;
        public const int GRP_V_CHG = 2;
        /// <summary>
        /// Size of the three per-slot arrays; larger than the 13 slots the index mapping can
        /// produce.
        /// </summary>
        public const int MAX_V = 20;


        /// <summary>
        /// One viewer per plain index, null until first requested. EC, SV and DV use the same class
        /// but separate instances, so each index keeps its own object between calls.
        /// </summary>
        private static class_vx_show class_ec = null;
        private static class_vx_show class_sv = null;
        private static class_vx_show class_dv = null;
        private static class_al_show class_al = null;
        private static class_ce_show class_ce = null;
        private static class_rp_show class_rp = null;
        private static class_pp_show class_pp = null;
        private static class_fpp_show class_fpp = null;
        private static class_rcp_show class_rcp = null;
        private static class_prj_show class_prj = null;
        private static class_cj_show class_cj = null;
        private static class_car_show class_car = null;
        private static class_subst_show class_subst = null;

        /// <summary>
        /// Same for the change group. These instances are shared between the group-wide change
        /// branch and the per-ID change branch.
        /// </summary>
        private static class_vx_chg_show class_ec_chg = null;
        private static class_vx_chg_show class_sv_chg = null;
        private static class_vx_chg_show class_dv_chg = null;
        private static class_al_chg_show class_al_chg = null;
        private static class_ce_chg_show class_ce_chg = null;
        private static class_rp_chg_show class_rp_chg = null;
        private static class_pp_chg_show class_pp_chg = null;
        private static class_fpp_chg_show class_fpp_chg = null;
        private static class_rcp_chg_show class_rcp_chg = null;
        private static class_prj_chg_show class_prj_chg = null;
        private static class_cj_chg_show class_cj_chg = null;
        private static class_car_chg_show class_car_chg = null;
        private static class_subst_chg_show class_subst_chg = null;

        /// <summary>
        /// Maps an index to its slot and group. 0–12 give the same number with GRP_V_INFO; 500–512
        /// give the index minus 500 with GRP_V_CHG. Anything else returns -1 and leaves grp_x
        /// unchanged. Example: 505 becomes slot 5 with GRP_V_CHG.
        /// </summary>
        public static int get_active_v_index(int info_index, ref int grp_x)
        {
            int cx = 0;


            if (info_index >= 0 && info_index <= 12)
            {
                cx = 0;
                grp_x = GRP_V_INFO;
            }
            else
                if (info_index >= 500 && info_index <= 512)
                {
                    cx = 500;
                    grp_x = GRP_V_CHG;
                }
                else
                    return -1;



            return (info_index - cx);

        }

        /// <summary>
        /// Returns the stored flag of the slot for a valid index, and -1 for an index outside both
        /// ranges.
        /// </summary>
        public static int check_v_class_active(int info_index)
        {
            int grp = 0;
            int v_index = 0;


            v_index = get_active_v_index(info_index, ref grp);
            if (v_index < 0)
                return -1;

            switch (grp)
            {
                case GRP_V_INFO:
                    return v_info_active_state_list[v_index];

                // Change indices read their own array, so plain index 3 and change index 503 keep
                // separate flags although both map to slot 3.
                case GRP_V_CHG:
                    return v_chg_active_state_list[v_index];

            }
            return -1;
        }

        /// <summary>
        /// Stores flag in the slot of the matching group; an index outside both ranges is ignored
        /// with no error.
        /// </summary>
        public static void set_v_class_active_x(int info_index, int flag)
        {
            int grp = 0;
            int v_index = 0;


            v_index = get_active_v_index(info_index, ref grp);

            if (v_index < 0)
                return;


            switch (grp)
            {
                case GRP_V_INFO:
                    v_info_active_state_list[v_index] = flag;
                    break;

                case GRP_V_CHG:
                    v_chg_active_state_list[v_index] = flag;
                    break;

            }

        }


        /// <summary>
        /// After this, the show methods reuse the existing viewer for the index instead of building
        /// a new one.
        /// </summary>
        public static void set_v_class_active(int info_index)
        {
            set_v_class_active_x(info_index, 1);

            return;
        }

        /// <summary>
        /// After this, the next show request for the index builds a fresh viewer and the static
        /// field is pointed at it.
        /// </summary>
        public static void reset_v_class_active(int info_index)
        {
            set_v_class_active_x(info_index, 0);

            return;
        }

        /// <summary>
        /// Runs its loop only once: after the first call init_end is 1 and later calls return at
        /// once.
        /// </summary>
        public static void init_v_ind_chg_active_state_list()
        {
            int i;


            if (init_end != 0)
                return;


            for (i = 0; i < MAX_V; i++)
            {
                v_chg_ind_active_state_list[i] = new Hashtable();
            }

            init_end = 1;
        }

        /// <summary>
        /// Returns 1 if id is a key in the slot's Hashtable, 0 if it is not, and -1 for an index
        /// outside both ranges. init_v_ind_chg_active_state_list must have run first, otherwise the
        /// slot holds null. Plain indices 0–12 reach the same Hashtables as 500–512.
        /// </summary>
        public static int check_v_ind_class_active(int v_index, string id)
        {
            int grp = 0;
            int info_index = 0;


            info_index = get_active_v_index(v_index, ref grp);
            if (info_index < 0)
                return -1;



            // Only the presence of the key is checked; the stored value is never read.
            if (v_chg_ind_active_state_list[info_index].ContainsKey(id) == false)
            {
                return 0;
            }


            return 1;
        }

        public static void set_v_ind_class_active(int v_index, string id)
        {
            int grp = 0;
            int info_index = 0;

            info_index = get_active_v_index(v_index, ref grp);

            if (info_index < 0)
                return;
        }

        /// <summary>
        /// Removes id from the slot's set; an id that is not present leaves the set unchanged.
        /// </summary>
        public static void remove_v_ind_class_active(int v_index, string id)
        {
            int grp = 0;
            int info_index = 0;

            info_index = get_active_v_index(v_index, ref grp);
            if (info_index < 0)
                return;

            v_chg_ind_active_state_list[info_index].Remove(id);
        }

        /// <summary>
        /// Entry point for the form. The Hashtables are created first so that the per-ID lookups
        /// never meet a null slot.
        /// </summary>
        public static void show_common_info(formCommon f, DataGridView dgv, int v_index)
        {
            int grp = 0;
            int v_t_index = 0;

            init_v_ind_chg_active_state_list();

            v_t_index = get_active_v_index(v_index, ref grp);

            // An index outside both ranges leaves grp at 0, so no case matches and nothing is
            // shown.
            switch (grp)
            {
                case GRP_V_INFO:
                    show_common_v_info(f, dgv, v_index);
                    break;

                case GRP_V_CHG:
                    // An empty id_string selects the group-wide change view; any other value
                    // selects the per-ID change view.
                    if (f.id_string == "")
                    {
                        show_common_v_chg_info(f, dgv, v_index);
                    }
                    else
                    {
                        show_common_v_ind_chg_info(f, dgv, v_index);
                    }
                    break;
            }
        }

        /// <summary>
        /// f_flag is read once before the switch; 0 means this index has no viewer yet.
        /// </summary>
        private static void show_common_v_info(formCommon f, DataGridView dgv, int v_index)
        {
            int f_flag = check_v_class_active(v_index);

            // Cases are matched by value, so their textual order does not matter. Each index 0–12
            // has a case, so every valid plain index reaches a viewer.
            switch (v_index)
            {

                //EC値情報
                case 0:
                    {
                        if (f_flag == 0)
                        {
                            // The viewer is created only when the flag is 0. Marking the slot
                            // active right after means later calls skip construction, and the same
                            // instance handles every refresh until reset_v_class_active clears the
                            // flag.
                            class_ec = new class_vx_show();
                            set_v_class_active(v_index);
                        }
                        class_ec.show_vx_hist(f, dgv, v_index);
                    }
                    break;

                //SV値情報
                case 1:
                    {
                        if (f_flag == 0)
                        {
                            // SV gets its own instance of the class used for EC, so the two
                            // indices do not share an object.
                            class_sv = new class_vx_show();
                            set_v_class_active(v_index);
                        }
                        class_sv.show_vx_hist(f, dgv, v_index);

                    }
                    break;

                //DV値情報
                case 2:
                    {
                        if (f_flag == 0)
                        {
                            // DV likewise has a third, separate instance of the same class.
                            class_dv = new class_vx_show();
                            set_v_class_active(v_index);
                        }
                        class_dv.show_vx_hist(f, dgv, v_index);

                    }
                    break;

                //アラームメッセージ
                case 5:
                    {
                        if (f_flag == 0)
                        {
                            // Slot 5 is handled by its own viewer class even though its case is
                            // listed before slots 4 and 3.
                            class_al = new class_al_show();
                            set_v_class_active(v_index);
                        }
                        class_al.show_al_hist(f, dgv, v_index);

                    }
                    break;

                //イベントレポート
                case 4:
                    {
                        if (f_flag == 0)
                        {
                            class_ce = new class_ce_show();
                            set_v_class_active(v_index);
                        }
                        class_ce.show_ce_hist(f, dgv, v_index);

                    }
                    break;

                //レポート定義
                case 3:
                    {
                        if (f_flag == 0)
                        {
                            class_rp = new class_rp_show();
                            set_v_class_active(v_index);
                        }
                        class_rp.show_rp_hist(f, dgv, v_index);

                    }
                    break;

                //プロセスプログラム
                case 6:
                    {
                        if (f_flag == 0)
                        {
                            class_pp = new class_pp_show();
                            set_v_class_active(v_index);
                        }
                        class_pp.show_pp_hist(f, dgv, v_index);
                    }
                    break;

                //ファイルプロセスプログラム
                case 7:
                    {
                        if (f_flag == 0)
                        {
                            class_fpp = new class_fpp_show();
                            set_v_class_active(v_index);
                        }
                        class_fpp.show_fpp_hist(f, dgv, v_index);
                    }
                    break;

                //レシピコード情報
                case 8:
                    {
                        if (f_flag == 0)
                        {
                            class_rcp = new class_rcp_show();
                            set_v_class_active(v_index);
                        }
                        class_rcp.show_rcp_hist(f, dgv, v_index);
                    }
                    break;

                //プロセスジョブ
                case 9:
                    {
                        if (f_flag == 0)
                        {
                            class_prj = new class_prj_show();
                            set_v_class_active(v_index);
                        }
                        // This viewer's show method is named show_pj, while the other plain
                        // viewers use a *_hist method.
                        class_prj.show_pj(f, dgv, v_index);
                    }
                    break;

                //Control Job
                case 10:
                    {
                        if (f_flag == 0)
                        {
                            class_cj = new class_cj_show();
                            set_v_class_active(v_index);
                        }
                        class_cj.show_cj_hist(f, dgv, v_index);
                    }
                    break;

                //FOUP
                case 11:
                    {
                        if (f_flag == 0)
                        {
                            class_car = new class_car_show();
                            set_v_class_active(v_index);
                        }
                        class_car.show_car_hist(f, dgv, v_index);
                    }
                    break;

                //SUBSTRATE
                case 12:
                    {
                        if (f_flag == 0)
                        {
                            class_subst = new class_subst_show();
                            set_v_class_active(v_index);
                        }
                        // Slot 12 is the highest plain index get_active_v_index accepts.
                        class_subst.show_subst_hist(f, dgv, v_index);
                    }
                    break;
            }
        }

        /// <summary>
        /// Called only from show_common_info, and only when f.id_string is empty, so every
        /// id_string passed below is the empty string. Flags come from v_chg_active_state_list at
        /// index v_index - 500.
        /// </summary>
        private static void show_common_v_chg_info(formCommon f, DataGridView dgv, int v_index)
        {
            int f_flag = check_v_class_active(v_index);

            switch (v_index)
            {

                //EC値情報
                case 500:
                    {
                        if (f_flag == 0)
                        {
                            // Built once per change index and then reused. This is the same static
                            // field that the per-ID branch overwrites, so after a per-ID view this
                            // branch reuses that newer instance while the flag stays 1.
                            class_ec_chg = new class_vx_chg_show();
                            set_v_class_active(v_index);
                        }
                        class_ec_chg.show_vx_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;


                //SV値情報
                case 501:
                    {
                        if (f_flag == 0)
                        {
                            class_sv_chg = new class_vx_chg_show();
                            set_v_class_active(v_index);
                        }
                        class_sv_chg.show_vx_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //DV値情報
                case 502:
                    {
                        if (f_flag == 0)
                        {
                            class_dv_chg = new class_vx_chg_show();
                            set_v_class_active(v_index);
                        }
                        class_dv_chg.show_vx_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;


                //アラームメッセージ
                case 505:
                    {
                        if (f_flag == 0)
                        {
                            class_al_chg = new class_al_chg_show();
                            set_v_class_active(v_index);
                        }
                        // The existing instance receives the empty id_string on each refresh, the
                        // same as the other change viewers.
                        class_al_chg.show_al_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //イベントレポート
                case 504:
                    {
                        if (f_flag == 0)
                        {
                            class_ce_chg = new class_ce_chg_show();
                            set_v_class_active(v_index);
                        }
                        class_ce_chg.show_ce_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;


                //レポート定義
                case 503:
                    {
                        if (f_flag == 0)
                        {
                            class_rp_chg = new class_rp_chg_show();
                            set_v_class_active(v_index);
                        }
                        class_rp_chg.show_rp_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //プロセスプログラム
                case 506:
                    {
                        if (f_flag == 0)
                        {
                            class_pp_chg = new class_pp_chg_show();
                            set_v_class_active(v_index);
                        }
                        class_pp_chg.show_pp_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //ファイルプロセスプログラム
                case 507:
                    {
                        if (f_flag == 0)
                        {
                            class_fpp_chg = new class_fpp_chg_show();
                            set_v_class_active(v_index);
                        }
                        class_fpp_chg.show_fpp_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //レシピコード情報
                case 508:
                    {
                        if (f_flag == 0)
                        {
                            class_rcp_chg = new class_rcp_chg_show();
                            set_v_class_active(v_index);
                        }
                        class_rcp_chg.show_rcp_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //プロセスジョブ
                case 509:
                    {
                        if (f_flag == 0)
                        {
                            class_prj_chg = new class_prj_chg_show();
                            set_v_class_active(v_index);
                        }
                        class_prj_chg.show_prj_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //コントロールジョブ
                case 510:
                    {
                        if (f_flag == 0)
                        {
                            class_cj_chg = new class_cj_chg_show();
                            set_v_class_active(v_index);
                        }
                        // The control job change viewer is the only one that also receives the
                        // form's a_list.
                        class_cj_chg.show_cj_chg_hist(f, dgv, v_index, f.id_string, f.a_list);
                    }
                    break;

                //FOUP
                case 511:
                    {
                        if (f_flag == 0)
                        {
                            class_car_chg = new class_car_chg_show();
                            set_v_class_active(v_index);
                        }
                        class_car_chg.show_car_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //SUBSTRATE
                case 512:
                    {
                        if (f_flag == 0)
                        {
                            class_subst_chg = new class_subst_chg_show();
                            set_v_class_active(v_index);
                        }
                        // Slot 512 is the highest change index accepted; each index from 500 to
                        // 512 has a case.
                        class_subst_chg.show_subst_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;
            }
        }

        /// <summary>
        /// Called when f.id_string is not empty, and passes that id to the change viewer for the
        /// index. The viewer objects are the same static fields the group-wide change branch uses.
        /// </summary>
        private static void show_common_v_ind_chg_info(formCommon f, DataGridView dgv, int v_index)
        {
            string id = f.id_string;
            int f_flag = check_v_ind_class_active(v_index, id);
            // Because the result is overwritten with 0, every call constructs a new viewer for the
            // index and replaces the shared static instance, whatever the Hashtable holds.
            f_flag = 0;

            switch (v_index)
            {

                //EC値情報
                case 500:
                    {
                        if (f_flag == 0)
                        {
                            class_ec_chg = new class_vx_chg_show();
                            set_v_ind_class_active(v_index, id);
                        }
                        // If the group flag for this index is already 1, show_common_v_chg_info
                        // will reuse this new instance on its next call.
                        class_ec_chg.show_vx_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;


                //SV値情報
                case 501:
                    {
                        if (f_flag == 0)
                        {
                            class_sv_chg = new class_vx_chg_show();
                            set_v_ind_class_active(v_index, id);
                        }
                        class_sv_chg.show_vx_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //DV値情報
                case 502:
                    {
                        if (f_flag == 0)
                        {
                            class_dv_chg = new class_vx_chg_show();
                            set_v_ind_class_active(v_index, id);
                        }
                        class_dv_chg.show_vx_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;


                //アラームメッセージ
                case 505:
                    {
                        if (f_flag == 0)
                        {
                            class_al_chg = new class_al_chg_show();
                            set_v_ind_class_active(v_index, id);
                        }
                        class_al_chg.show_al_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //イベントレポート
                case 504:
                    {
                        if (f_flag == 0)
                        {
                            class_ce_chg = new class_ce_chg_show();
                            set_v_ind_class_active(v_index, id);
                        }
                        class_ce_chg.show_ce_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;




                //レポート定義
                case 503:
                    {
                        if (f_flag == 0)
                        {
                            class_rp_chg = new class_rp_chg_show();
                            set_v_ind_class_active(v_index, id);
                        }
                        class_rp_chg.show_rp_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //プロセスプログラム
                case 506:
                    {
                        if (f_flag == 0)
                        {
                            class_pp_chg = new class_pp_chg_show();
                            set_v_ind_class_active(v_index, id);
                        }
                        class_pp_chg.show_pp_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //ファイルプロセスプログラム
                case 507:
                    {
                        if (f_flag == 0)
                        {
                            class_fpp_chg = new class_fpp_chg_show();
                            set_v_ind_class_active(v_index, id);
                        }
                        class_fpp_chg.show_fpp_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //レシピコード情報
                case 508:
                    {
                        if (f_flag == 0)
                        {
                            class_rcp_chg = new class_rcp_chg_show();
                            set_v_ind_class_active(v_index, id);
                        }
                        class_rcp_chg.show_rcp_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //プロセスジョブ
                case 509:
                    {
                        if (f_flag == 0)
                        {
                            class_prj_chg = new class_prj_chg_show();
                            set_v_ind_class_active(v_index, id);
                        }
                        class_prj_chg.show_prj_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //コントロールジョブ
                case 510:
                    {
                        if (f_flag == 0)
                        {
                            class_cj_chg = new class_cj_chg_show();
                            set_v_ind_class_active(v_index, id);
                        }
                        // The control job viewer gets the same extra a_list argument as in the
                        // group-wide branch.
                        class_cj_chg.show_cj_chg_hist(f, dgv, v_index, f.id_string, f.a_list);
                    }
                    break;

                //FOUP
                case 511:
                    {
                        if (f_flag == 0)
                        {
                            class_car_chg = new class_car_chg_show();
                            set_v_ind_class_active(v_index, id);
                        }
                        class_car_chg.show_car_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

                //SUBSTRATE
                case 512:
                    {
                        if (f_flag == 0)
                        {
                            class_subst_chg = new class_subst_chg_show();
                            set_v_ind_class_active(v_index, id);
                        }
                        // Last case; each index from 500 to 512 has a case, so every valid change
                        // index reaches a viewer.
                        class_subst_chg.show_subst_chg_hist(f, dgv, v_index, f.id_string);
                    }
                    break;

            }
        }
    }
}

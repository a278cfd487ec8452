/*
 * Records control-job messages into history. cj_hist_proc decodes a create or update message
 * through DshCj and stores it. For each attribute it calls setup_cj_data, which updates a static
 * cache holding one string per attribute; list-valued attributes are first written by
 * make_attr_file_data to their own .sdt file, and the cache keeps that file name. A history record
 * is then built from the cache, so an attribute missing from a message keeps the value from an
 * earlier message. Delete messages carry only the job id and produce a three-field "delete"
 * record, and function 25 updates the job without writing history.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.IO;
using ZalvaLin;

namespace PrinoRix
{
    class lib_cj
    {
        /// <summary>
        /// Values callers pass as mark; only MARK_S30F21 and MARK_S30F23 are tested in this file.
        /// </summary>
        public const int MARK_R14F9 = 0;
        public const int MARK_S30F21 = 2;
        public const int MARK_S30F23 = 3;
        public const int MARK_CJ = 4;

        // 更新ﾌﾗｸﾞがｿﾝｻﾞｲするかもしれないデータのため初期化がいる
        static string[] attr_name = new string[]{
            "ObjID","CarrierInputSpec","CurrentPRJob","DataCollectionPlan","MtrlOutByStatus","MtrlOutSpec","PauseEvent",
            "ProcessingCtrlSpec","ProcessingOrderMgmt","PRJobStatusList","StartMethod","State" };
        /// <summary>
        /// Last seen value per attribute, shared by all calls and not reset between messages.
        /// File-backed attributes hold the path of the written .sdt file, not the data itself.
        /// </summary>
        static string car_in = "";
        static string prjid="";
        static string dcplan="";
        static string mtrl_out_st_data="";
        static string mtrl_out_sp_data="";
        static string pause_event_data="";
        static string proc_ctrl_sp_data="";
        static string proc_order_mgn_data="";
        static string prj_st_list_data="";
        static string start_method_data="";

        // -------------------------------------------------------------------------------------
        // s30f9が来た，あるいはs30f23,s30f21が来た
        //
        // hx :表示フォームx値 510=s30f9,509=s30f21,511=s30f23
        // mmsg:クリティカルセクションなので、呼び出し元から渡されたものをそのまま使う
        // mark MARK_R14F9 :H->Es30f9 cj created/send event/state changeのとき
        //       MARK_S30F21 : H->E cj s30f21(send event/state change)
        //       MARK_S30F23  s30f23(delete)
        // -------------------------------------------------------------------------------------
        public static int cj_hist_proc(ref DSHMSG mmsg,int hx,int mark)
        {
            int ret = 0;
            string cjid = "";
            
            DshCj cj_class = new DshCj();
            int x = 0;

            int mm_function;

            string[] para = new string[512];

            // The function code is saved because decode runs with it forced to 9. It is restored
            // right after, so the checks below read the original code.
            mm_function = mmsg.function;
            if( mark != MARK_S30F23 )     // delete ではない
            {
                // 共有領域から変数を取る
                mmsg.function = 9;
                ret = cj_class.decode(ref mmsg);
                mmsg.function = mm_function;
                if (ret == 0)
                {
                    // PJ_ID
                    cjid = cj_class.cjid;

                    // ret now holds the result of set(), which the final ret >= 0 check uses.
                    ret = cj_class.set();

                    if( mm_function != 25 )    // S30F25(定期ﾚﾎﾟｰﾄ)時はhistory情報を出力しない
                    {
                        string dt;
                        // One timestamp is taken once and shared by every attribute file and the
                        // record.
                        dt = mon_hist.get_dtime();
                        // Each call updates one cached attribute and refills para from index 0.
                        for (int i = 0; i < cj_class.attr_count; i++)
                        {
                            x = 0;
                            setup_cj_data(hx, cj_class, i, ref para, mark, ref x,dt);
                        }

                        // The record is rebuilt after all attributes are cached: time, optional
                        // "update", the job id, then the 10 cached values. So x ends at 12, or 13
                        // with "update".
                        x = 0;
                        para = new string[512];

                        para[x++] = dt;
                        // mark が2（S30F21）のときは"update"を付ける．
                        if (mark == MARK_S30F21)
                        {
                            para[x++] = "update";
                        }

                        para[x++] = cj_class.cjid;
                        para[x++] = car_in;
                        para[x++] = prjid;
                        para[x++] = dcplan;
                        para[x++] = mtrl_out_st_data;
                        para[x++] = mtrl_out_sp_data;
                        para[x++] = pause_event_data;
                        para[x++] = proc_ctrl_sp_data;
                        para[x++] = proc_order_mgn_data;
                        para[x++] = prj_st_list_data;
                        para[x++] = start_method_data;

                        dsh_lib.var_update(para[0], cj_class.cjid, 0);
                    }
                }
                else
                {
                    // A failed decode marks the record with "???" and leaves x at 0.
                    para[0] = "???";
                }
            }
            else // 共有領域からdeleteを探す
            {
                // Delete path: a 100-byte buffer receives the job id from the first ASCII item.
                para = new string[3];
                HSMS.D_InitItemGet(ref mmsg);
                IntPtr mem = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(100);
                ret = HSMS.D_GetItemExtA(ref mmsg, 16, mem, 100);
                if (ret >= 0)
                {
                    cjid = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(mem);
                    para[x++] = mon_hist.get_dtime();
                    para[x++] = "delete";
                    para[x++] = cjid;

                    // The job is removed after the record fields are set. var_update gets 1 as its
                    // third argument here, where the update path passes 0.
                    cj_class.delete(cjid);

                    dsh_lib.var_update(para[0], para[2], 1);
                }
                else
                {
                    para[0] = "???";
                }
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(mem);
            }
            // データ設定
            if (ret >= 0)
            {
                // The record goes to history kind hx with x fields; function 25 writes nothing.
                class_hist cj_hist = new class_hist();

                if (mmsg.function != 25)
                {
                    // 履歴ファイル作成とリストボックスに表示
                    // var_chkの<cjid,ok=0>
                    cj_hist.put_hist_data(hx, x, para);
                }
                // Functions 21 and 23 send refresh 10 with the job id, and function 9 sends 237.
                // Other functions, including 25, send no refresh.
                if (mmsg.function == 21 || mmsg.function == 23) // s30f21またはs30f23
                {
                    wm_msg.send_refresh_msg(10, cjid);
                }
                else if (mmsg.function == 9)                 // s30f9
                {
                    wm_msg.send_refresh_msg_send(237, 0);
                }
            }
            // Disposed on every path before ret is returned.
            cj_class.Dispose();
            return ret;
        }

        /// <summary>
        /// Caches attribute i by its attr_index. Index 3 keeps the string, 8 keeps the number as
        /// text, and 10 becomes "false" for 0 and "true" otherwise. Indices 1, 2, 4, 5, 6, 7 and 9
        /// are written to a file whose name is cached, and any other index leaves the cache
        /// unchanged. The method then writes the same record layout as cj_hist_proc into para
        /// starting at x.
        /// </summary>
        public static void setup_cj_data(int hx, DshCj cj_class, int i, ref string[] para, int mark,ref int x,string dt)
        {
            int temp;
            // 範囲チェック
            switch (cj_class.attr_list[i].attr_index)
            {
                case 1:
                    car_in = make_attr_file_data(hx, cj_class, i, dt, 1);
                    break;
                case 2:
                    prjid = make_attr_file_data(hx, cj_class, i, dt, 2);
                    break;
                case 3:
                    dcplan = cj_class.attr_list[i].str_data;
                    break;
                case 4:
                    mtrl_out_st_data = make_attr_file_data(hx, cj_class, i, dt, 4);
                    break;
                case 5:
                    mtrl_out_sp_data = make_attr_file_data(hx, cj_class, i, dt, 5);
                    break;
                case 6:
                    pause_event_data = make_attr_file_data(hx, cj_class, i, dt, 6);
                    break;
                case 7:
                    proc_ctrl_sp_data = make_attr_file_data(hx, cj_class, i, dt, 7);
                    break;
                case 8:
                    proc_order_mgn_data = cj_class.attr_list[i].num_data.ToString();
                    break;
                case 9:
                    prj_st_list_data = make_attr_file_data(hx, cj_class, i, dt, 9);
                    break;
                case 10:
                    temp = cj_class.attr_list[i].num_data;
                    start_method_data = "true";
                    if (temp == 0)
                        start_method_data = "false";
                    break;
                default:
                    break;
            }

            para[x++] = dt;
            // mark が2のときは"update"を付ける．
            if (mark == MARK_S30F21)
            {
                para[x++] = "update";
            }

            para[x++] = cj_class.cjid;
            para[x++] = car_in;
            para[x++] = prjid;
            para[x++] = dcplan;
            para[x++] = mtrl_out_st_data;
            para[x++] = mtrl_out_sp_data;
            para[x++] = pause_event_data;
            para[x++] = proc_ctrl_sp_data;
            para[x++] = proc_order_mgn_data;
            para[x++] = prj_st_list_data;
            para[x++] = start_method_data;

        }

        // ----------------------------------------
        // attrデータを変数ファイル化　データ受信時の場合のみ
        //
        // ----------------------------------------
        public static string make_attr_file_data(int hx,DshCj cj_class, int ax,string dtime,int j_index)
        {

            DshFile file_class = new DshFile();
            FileStream wfilestream;
            const int Cnt = 256;
            int i,j,number,count,sp_cnt;
            string[] data = new string[Cnt];
            string s;
            IntPtr data_ptr;
            string fname;
            uint attr_id;
            ZalvaLin.DshCE ce_class;
            int format, size;
            string[] ccs;

            // The file name is HISTORY_DIR, then "\cj_" when hx is 510 or "\s14f9_" otherwise,
            // then attr_name[j_index], "_", the timestamp and ".sdt". For hx 510 and j_index 6
            // that gives HISTORY_DIR\cj_PauseEvent_<dtime>.sdt.
            if (hx == 510)
            {
                ccs = new string[]{ class_control_constant.HISTORY_DIR, "\\cj_", attr_name[j_index], "_", dtime, ".sdt" };
                fname = "";

                foreach (string cc in ccs)
                    fname += cc;
            }
            else
            {
                ccs = new string[] { class_control_constant.HISTORY_DIR, "\\s14f9_", attr_name[j_index], "_", dtime, ".sdt" };
                fname = "";

                foreach (string cc in ccs)
                    fname += cc;
            }

               // ファイルのオープン
            wfilestream = file_class.FileCreate(fname, FileAccess.Write);

            // number is the next free index in data. Each case writes a count first and then its
            // entries, growing data through ensure_size before writes that could pass its end.
            number = 0;
            switch (j_index)
            {
                //String型のデータ格納数求める
                case 1:
                    // ObjId

                    count = cj_class.attr_list[ax].text_list.count;
                    // Cases 1 and 2 are plain text lists: the count followed by the strings.
                    data[number++] = count.ToString();
                    ensure_size(ref data, number + count);

                    for (i = 0; i < count; i++)
                    {
                        data[number++] = cj_class.attr_list[ax].text_list.text_list[i];
                    }
                    break;
                //ステートモデル
                case 2:
                    // SCarrierInputSpec
                    count = cj_class.attr_list[ax].text_list.count;
                    data[number++] = count.ToString();
                    ensure_size(ref data, number + count);

                    for (i = 0; i < count; i++)
                    {
                        data[number++] = cj_class.attr_list[ax].text_list.text_list[i];
                    }

                    break;

                case 4:
                    // Per status: carrier id, status, slot count, then slot ids. One status for
                    // carrier C1 with status 2 and slots 3 and 5 gives 1,C1,2,2,3,5.
                    count = cj_class.attr_list[ax].status_count;
                    data[number++] = count.ToString();

                    for (i = 0; i < count; i++)
                    {
                        ensure_size(ref data, number + 3);
                        data[number++] = cj_class.attr_list[ax].mtrl_out_status[i].car_slot.carid;
                        data[number++] = cj_class.attr_list[ax].mtrl_out_status[i].status.ToString();

                        sp_cnt = cj_class.attr_list[ax].mtrl_out_status[i].car_slot.slot_count;
                        ensure_size(ref data, number + 1 + sp_cnt);
                        data[number++] = sp_cnt.ToString();
                        for (j = 0; j < sp_cnt; j++)
                        {
                            data[number++] = cj_class.attr_list[ax].mtrl_out_status[i].car_slot.slotid_list[j].ToString();
                        }
                    }
                    break;

                case 5:
                    //MtrlOutSpec
                    count = cj_class.attr_list[ax].spec_count;
                    // Per spec: source carrier, its slot count and ids, then destination carrier,
                    // its slot count and ids.
                    data[number++] = count.ToString();

                    for (i = 0; i < count; i++)
                    {
                        ensure_size(ref data, number + 1);
                        data[number++] = cj_class.attr_list[ax].mtrl_out_spec[i].src_car_slot.carid;
                        sp_cnt = cj_class.attr_list[ax].mtrl_out_spec[i].src_car_slot.slot_count;
                        ensure_size(ref data, number + 2 + sp_cnt);
                        data[number++] = sp_cnt.ToString();
                        for (j = 0; j < sp_cnt; j++)
                        {
                            data[number++] = cj_class.attr_list[ax].mtrl_out_spec[i].src_car_slot.slotid_list[j].ToString();
                        }

                        data[number++] = cj_class.attr_list[ax].mtrl_out_spec[i].dst_car_slot.carid;
                        sp_cnt = cj_class.attr_list[ax].mtrl_out_spec[i].dst_car_slot.slot_count;
                        ensure_size(ref data, number + 1 + sp_cnt);
                        data[number++] = sp_cnt.ToString();
                        for (j = 0; j < sp_cnt; j++)
                        {
                            data[number++] = cj_class.attr_list[ax].mtrl_out_spec[i].dst_car_slot.slotid_list[j].ToString();
                        }
                    }
                    break;

                case 6:
                    //PauseEvent
                    count = cj_class.attr_list[ax].pause_event.count;
                    // Event ids are stored as the names looked up through DshCE, not as numbers.
                    data[number++] = count.ToString();
                    ensure_size(ref data, number + count);

                    for (i = 0; i < count; i++)
                    {
                        attr_id = cj_class.attr_list[ax].pause_event.ceid_list[i];
                        ce_class = new ZalvaLin.DshCE(attr_id);
                        data[number++] = ce_class.name;
                    }
                    break;

                case 7:
                    //ProcessingCtrlSpec
                    count = cj_class.attr_list[ax].proc_count;
                    // Per job spec: job id, control rule count and name/value pairs, then output
                    // rule count and status/value pairs. Values are rendered from their pointers
                    // according to their format.
                    data[number++] = count.ToString();

                    for (i = 0; i < count; i++)
                    {
                        ensure_size(ref data, number + 1);
                        data[number++] = cj_class.attr_list[ax].proc_control_spec[i].prjobid;

                        sp_cnt = cj_class.attr_list[ax].proc_control_spec[i].control_rule_list.count;
                        ensure_size(ref data, number + 2 + 2 * sp_cnt);
                        data[number++] = sp_cnt.ToString();

                        for (j = 0; j < sp_cnt; j++)
                        {
                            data[number++] = cj_class.attr_list[ax].proc_control_spec[i].control_rule_list.control_list[j].name;
                            format = cj_class.attr_list[ax].proc_control_spec[i].control_rule_list.control_list[j].format;
                            data_ptr = cj_class.attr_list[ax].proc_control_spec[i].control_rule_list.control_list[j].value;
                            size = cj_class.attr_list[ax].proc_control_spec[i].control_rule_list.control_list[j].size;

							data[number++] = ZalvaLin.DshLib.ptr_to_string(data_ptr, format);
                        }
                        sp_cnt = cj_class.attr_list[ax].proc_control_spec[i].output_rule_list.count;
                        ensure_size(ref data, number + 1 + 2 * sp_cnt);
                        data[number++] = sp_cnt.ToString();
                        for (j = 0; j < sp_cnt; j++)
                        {
                            data[number++] = cj_class.attr_list[ax].proc_control_spec[i].output_rule_list.output_list[j].status.ToString();
                            format = cj_class.attr_list[ax].proc_control_spec[i].output_rule_list.output_list[j].format;
                            data_ptr = cj_class.attr_list[ax].proc_control_spec[i].output_rule_list.output_list[j].value;
                            size = cj_class.attr_list[ax].proc_control_spec[i].output_rule_list.output_list[j].size;
							data[number++] = ZalvaLin.DshLib.ptr_to_string(data_ptr, format);
                        }
                    }
                    break;

                case 9:
                    //PrJobStatusList
                    count = cj_class.attr_list[ax].prj_state_list.count;
                    // Pairs of job id and state follow the count.
                    data[number++] = count.ToString();
                    ensure_size(ref data, number + 2 * count);

                    for (i = 0; i < count; i++)
                    {
                        data[number++] = cj_class.attr_list[ax].prj_state_list.prj_list[i];
                        data[number++] = cj_class.attr_list[ax].prj_state_list.state_list[i].ToString();
                    }
                    break;
            }

            // Ｓ１４Ｆ９・Ｓ３０Ｆ９履歴ファイル作成
            s = "";
            // Fields are joined with commas and no trailing separator, then written as ANSI text
            // of s.Length bytes from an unmanaged copy that is freed right after.
            for (i = 0; i < number; i++)
            {
                if (i > 0) s += ",";
                s += data[i];
            }
            data_ptr = System.Runtime.InteropServices.Marshal.StringToCoTaskMemAnsi(s);
            file_class.Write(data_ptr, s.Length);
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(data_ptr);

            file_class.FileClose();

            // The caller caches this path in place of the data.
            return fname;
        }

        /// <summary>
        /// Grows to at least need, doubling when that is larger, and never shrinks. With 256 slots,
        /// need 300 gives 512 and need 600 gives 600. data is passed by ref, so the caller's array
        /// is replaced.
        /// </summary>
        private static void ensure_size(ref string[] data, int need)
        {
            if (need > data.Length)
                Array.Resize(ref data, Math.Max(need, data.Length * 2));
        }
    }
}

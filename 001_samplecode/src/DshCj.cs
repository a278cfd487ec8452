/*
 * Mirrors one control job held by the engine as a CJID plus a growable array of DshCjAttr entries,
 * each tagged with one of the ATTR_ indexes below. get() asks the engine for a TOBJ_INFO, and
 * setup_cj and get_attr_obj unmarshal its attribute pointers into DshCjAttr objects. set() runs
 * the reverse path: prepare_set and put_attr build unmanaged structures through eng_lib and hand
 * them to EngSetCjInfo. decode() fills the same attribute list from an S14F9 or S14F11 message,
 * using the DshItemGet readers. get(), decode() and clear() empty attr_list first, so each load
 * replaces the previous content; objspec and objtype persist until a later set().
 */
using System;
using System.Runtime.InteropServices;   // DLL support
using static ZalvaLin.DshItemGet;

namespace ZalvaLin
{
    //*** Control Job クラス
    //* CJID と CJ属性(DshCjAttr)のリスト
    //* エンジンの CJ 情報(TOBJ_INFO)の取得/設定/削除, S14F9, S14F11 メッセージのデコード
    public class DshCj:IDisposable
    {
        // CJ属性インデックス (eng_lib.DshGetCjObjAttrIdIndex の値)
        public const int ATTR_ObjID                 = 0;
        /// <summary>
        /// put_attr, setup_cj, get_attr_obj and decode_attr_data all switch on these values. An
        /// index outside 0..11 falls to default: put_attr and get_attr_obj add nothing for it, and
        /// decode_attr_data reads past its value.
        /// </summary>
        public const int ATTR_CarrierInputSpec      = 1;
        public const int ATTR_CurrentPRJob          = 2;
        public const int ATTR_DataCollectionPlan    = 3;
        public const int ATTR_MtrlOutByStatus       = 4;
        public const int ATTR_MtrlOutSpec           = 5;
        public const int ATTR_PauseEvent            = 6;
        public const int ATTR_ProcessingCtrlSpec    = 7;
        public const int ATTR_ProcessingOrderMgmt   = 8;
        public const int ATTR_PRJobStatusList       = 9;
        public const int ATTR_StartMethod           = 10;
        public const int ATTR_State                 = 11;

        /// <summary>
        /// Set by the constructor, id, get(cjid) and decode; set() returns -1 without calling the
        /// engine while it is empty.
        /// </summary>
        public  string              cjid = "";
        /// <summary>
        /// Number of valid entries in attr_list; add_attr and clear keep it equal to
        /// attr_list.Length, and every loop here is bounded by it.
        /// </summary>
        public  int                 attr_count = 0;
        /// <summary>
        /// Null until the first add_attr or clear; Array.Resize creates a new array when given a
        /// null reference, so both work from that state.
        /// </summary>
        public  DshCjAttr[]         attr_list;

        /// <summary>
        /// Object specifier and type read back by setup_cj or decode and passed unchanged to
        /// DshInitCjInfo in prepare_set; no public member writes them.
        /// </summary>
        private string              objspec = "";
        private string              objtype = "";
        private bool                disposed = false;

        public DshCj()
        {
            new_up();
        }

        /// <summary>
        /// A null CJID is stored as "", so set() later sees it as empty and refuses.
        /// </summary>
        public DshCj(string cjid)
        {   if(cjid == null) cjid = "";
            this.cjid = cjid;
            new_up();
        }

        /// <summary>
        /// Runs only when Dispose was not called first, because Dispose suppresses finalization; it
        /// releases the attributes and then writes a log entry.
        /// </summary>
        ~DshCj()
        {
            Dispose();
            DshDebug.OutLogN(12, -1) ;
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing; each held attribute is disposed
        /// exactly once.
        /// </summary>
        public void Dispose()
        {   int i;
            if(!disposed)
            {   for(i = 0; i < attr_count; i++)
                {   attr_list[i].Dispose();
                }
                attr_count = 0;
                GC.SuppressFinalize(this);
                disposed = true;
                DshDebug.OutLogN(12, 0) ;
            }
        }

        private void new_up()
        {   DshDebug.OutLogN(12, 1) ;
        }

        /// <summary>
        /// Calls clear() on each attribute instead of Dispose, then shrinks attr_list to length 0
        /// so add_attr starts again at index 0.
        /// </summary>
        public void clear()
        {   int i;
            for(i = 0; i < attr_count; i++)
            {   attr_list[i].clear();
            }
            attr_count = 0;
            Array.Resize<DshCjAttr>(ref attr_list , 0 );
        }

        //*** CJID (get() の対象)
        public string id
        {
            set { cjid = value; }
            get { return cjid; }
        }

        //*** CJ の個数
        public int id_count
        {
            // A negative engine status is reported as 0, so an error and an engine with no CJs
            // give the same result.
            get
            {   int stat;
                stat = eng_api.EngGetCjCount();
                if(stat < 0) stat = 0;
                return stat;
            }
        }

        //*** CJID リスト取得
        public int get_id_list(string[] id_list, string[] name_list, int list_size)
        {   int stat;
            IntPtr dlist_ptr = IntPtr.Zero;

            // The list comes back as an unmanaged pointer. Only on status 0 is it unpacked into
            // the caller's arrays by StoreText_DLIST, limited by list_size, and that result is
            // returned; any other engine status is returned unchanged.
            stat = eng_api.EngGetCjList(ref dlist_ptr);
            if(stat == 0)
            {   stat = DshIdList.StoreText_DLIST(dlist_ptr, id_list, name_list, list_size);
            }
            return stat;
        }

        //*** CJ 情報取得
        public int get()
        {   return get(cjid);
        }

        /// <summary>
        /// Clears first, so after a failed lookup the object holds the requested cjid and no
        /// attributes. Any non-negative engine status counts as success. setup_cj turns the
        /// structure's strings into managed strings, and only after that is info released with
        /// DshFreeTOBJ_INFO.
        /// </summary>
        public int get(string cjid)
        {   int         stat;
            TOBJ_INFO   info = new TOBJ_INFO();

            clear();
            if(cjid == null) cjid = "";
            this.cjid = cjid;

            stat = eng_api.EngGetCjInfo(cjid, ref info);
            if(stat >= 0)
            {   setup_cj(ref info);
                eng_lib.DshFreeTOBJ_INFO(ref info);
            }
            return stat;
        }

        //*** CJ 情報設定
        public int set()
        {   int         stat;
            TOBJ_INFO   info = new TOBJ_INFO();

            // Returns -1 before touching the engine when no CJID is set or when building info
            // failed. In the second case prepare_set has already freed info, so no second free is
            // made here.
            if(cjid == null || cjid == "") return -1;
            if(prepare_set(ref info) < 0) return -1;
            // info is released whatever EngSetCjInfo returns, and the engine status is passed back
            // unchanged.
            stat = eng_api.EngSetCjInfo(ref info);
            eng_lib.DshFreeTOBJ_INFO(ref info);
            return stat;
        }

        //*** CJ 情報削除
        public int delete(string cjid)
        {   return eng_api.EngDelCjInfo(cjid);
        }

        //*** TOBJ_INFO を作る (呼び出し側で DshFreeTOBJ_INFO すること)
        public int prepare_set(ref TOBJ_INFO info)
        {   int     i;
            int     err = 0;

            // DshInitCjInfo is given attr_count in advance, and the attributes are then appended
            // in attr_list order.
            eng_lib.DshInitCjInfo(ref info, cjid, objspec, objtype, attr_count);
            for(i = 0; i < attr_count; i++)
            {   err |= put_attr(ref info, attr_list[i]);
                // Results are OR-ed, so a negative value keeps its sign bit (0 | -1 = -1, and -1 |
                // 0 is still -1). The first failing attribute stops the loop, and info is freed
                // here, so the caller must not free it again after a negative return. A positive
                // OR result is also returned, and set() goes ahead with it.
                if(err < 0) break;
            }
            if(err < 0) eng_lib.DshFreeTOBJ_INFO(ref info);
            return err;
        }

        //* 1属性を TOBJ_INFO に入れる
        private int put_attr(ref TOBJ_INFO info, DshCjAttr attr)
        {   int     j, k;
            int     err = 0;

            // Each structured case builds a temporary unmanaged structure with the matching
            // DshInit call, fills it item by item, attaches it to info with DshPutCjAttrInfo, and
            // frees the temporary only after that put.
            switch(attr.attr_index)
            {   case ATTR_ObjID:
                case ATTR_DataCollectionPlan:
                            // ?? turns a null string into "" before it is passed to the library.
                            err = eng_lib.DshPutCjAttrInfo(ref info, attr.attr_index, attr.str_data ?? "");
                            break;
                case ATTR_CarrierInputSpec:
                case ATTR_CurrentPRJob:
                            TCJ_TEXT_INFO   tinfo = new TCJ_TEXT_INFO();
                            // The text structure is sized to the list count before each text is
                            // put into it.
                            eng_lib.DshInitCjTextInfo(ref tinfo, attr.text_list.count);
                            for(j = 0; j < attr.text_list.count; j++)
                            {   err |= eng_lib.DshPutCjTextInfo(ref tinfo, attr.text_list.text_list[j]);
                            }
                            // Failures of the individual puts are OR-ed into err but do not stop
                            // the loop; the text structure is attached whatever they returned.
                            err |= eng_lib.DshPutCjAttrInfo(ref info, attr.attr_index, ref tinfo);
                            eng_lib.DshFreeTCJ_TEXT_INFO(ref tinfo);
                            break;
                case ATTR_MtrlOutByStatus:
                            // Two levels: each status entry becomes a TMTRL_OUT_STAT holding its
                            // status, carrier and slots, and is appended to a TVOID_LIST that
                            // becomes the attribute value.
                            TVOID_LIST      slist = new TVOID_LIST();
                            eng_lib.DshInitCjVoidList(ref slist, attr.status_count);
                            for(j = 0; j < attr.status_count; j++)
                            {   DshCjCarSlotList    cs = attr.mtrl_out_status[j].car_slot;
                                TMTRL_OUT_STAT      st = new TMTRL_OUT_STAT();
                                eng_lib.DshInitCjMtrlOutByStatus(ref st, attr.mtrl_out_status[j].status, cs.carid, cs.slot_count);
                                for(k = 0; k < cs.slot_count; k++)
                                {   err |= eng_lib.DshPutCjMtrlOutByStatus(ref st, cs.slotid_list[k]);
                                }
                                err |= eng_lib.DshPutCjVoidList_TMTRL_OUT_STAT(ref slist, ref st);
                                // Each per-entry structure is freed inside the loop, right after
                                // being appended to slist.
                                eng_lib.DshFreeTMTRL_OUT_STAT(ref st);
                            }
                            err |= eng_lib.DshPutCjAttrInfo(ref info, attr.attr_index, ref slist);
                            eng_lib.DshFreeMtrlOutByStatus(ref slist);
                            break;
                case ATTR_MtrlOutSpec:
                            TVOID_LIST      plist = new TVOID_LIST();
                            eng_lib.DshInitCjVoidList(ref plist, attr.spec_count);
                            for(j = 0; j < attr.spec_count; j++)
                            {   DshCjCarSlotList    src = attr.mtrl_out_spec[j].src_car_slot;
                                DshCjCarSlotList    dst = attr.mtrl_out_spec[j].dst_car_slot;
                                TMTRL_OUT_SPEC      sp = new TMTRL_OUT_SPEC();
                                // Each entry carries separate source and destination carrier/slot
                                // lists; both slot counts are fixed here before any slot is put.
                                eng_lib.DshInitCjMtrlOutSpec(ref sp, src.carid, src.slot_count, dst.carid, dst.slot_count);
                                for(k = 0; k < src.slot_count; k++)
                                {   err |= eng_lib.DshPutCjMtrlOutSpecSrc(ref sp, src.slotid_list[k]);
                                }
                                for(k = 0; k < dst.slot_count; k++)
                                {   err |= eng_lib.DshPutCjMtrlOutSpecDst(ref sp, dst.slotid_list[k]);
                                }
                                err |= eng_lib.DshPutCjVoidList_TMTRL_OUT_SPEC(ref plist, ref sp);
                                eng_lib.DshFreeTMTRL_OUT_SPEC(ref sp);
                            }
                            err |= eng_lib.DshPutCjAttrInfo(ref info, attr.attr_index, ref plist);
                            eng_lib.DshFreeMtrlOutSpec(ref plist);
                            break;
                case ATTR_PauseEvent:
                            TPAUSE_EVENT    pe = new TPAUSE_EVENT();
                            // CEIDs are held as uint in the attribute and cast to int for the
                            // library call.
                            eng_lib.DshInitCjPauseEvent(ref pe, attr.pause_event.count);
                            for(j = 0; j < attr.pause_event.count; j++)
                            {   err |= eng_lib.DshPutCjPauseEvent(ref pe, (int)attr.pause_event.ceid_list[j]);
                            }
                            err |= eng_lib.DshPutCjAttrInfo(ref info, attr.attr_index, ref pe);
                            eng_lib.DshFreeTPAUSE_EVENT(ref pe);
                            break;
                case ATTR_ProcessingCtrlSpec:
                            TVOID_LIST      clist = new TVOID_LIST();
                            eng_lib.DshInitCjVoidList(ref clist, attr.proc_count);
                            for(j = 0; j < attr.proc_count; j++)
                            {   DshProcControlSpec  pcs = attr.proc_control_spec[j];
                                TCTRL_SPEC          cs = new TCTRL_SPEC();
                                // One TCTRL_SPEC per PRJob, sized for its control-rule and
                                // output-rule counts. Each rule's name or status, format, size and
                                // value is put, and the spec is then appended to clist.
                                eng_lib.DshInitCjProcessCtrlSpec(ref cs, pcs.prjobid,
                                                pcs.control_rule_list.count, pcs.output_rule_list.count);
                                for(k = 0; k < pcs.control_rule_list.count; k++)
                                {   DshObjPara      cr = pcs.control_rule_list.control_list[k];
                                    err |= eng_lib.DshPutCjCtrlRuleInfo(ref cs, cr.name, cr.format, cr.size, cr.value);
                                }
                                for(k = 0; k < pcs.output_rule_list.count; k++)
                                {   DshStatusPara   orl = pcs.output_rule_list.output_list[k];
                                    err |= eng_lib.DshPutCjOutRuleInfo(ref cs, orl.status, orl.format, orl.size, orl.value);
                                }
                                err |= eng_lib.DshPutCjVoidList_TCTRL_SPEC(ref clist, ref cs);
                                eng_lib.DshFreeTCTRL_SPEC(ref cs);
                            }
                            err |= eng_lib.DshPutCjAttrInfo(ref info, attr.attr_index, ref clist);
                            eng_lib.DshFreeProcessingCtrlSpec(ref clist);
                            break;
                case ATTR_PRJobStatusList:
                            TPRJ_STATE_LIST     psl = new TPRJ_STATE_LIST();
                            // prj_list and state_list are read with the same index j, bounded by
                            // prj_state_list.count, so each PRJob is paired with the state at the
                            // same position.
                            eng_lib.DshInitCjPRJobStatusList(ref psl, attr.prj_state_list.count);
                            for(j = 0; j < attr.prj_state_list.count; j++)
                            {   err |= eng_lib.DshPutCjPRJobStatus(ref psl, attr.prj_state_list.prj_list[j],
                                                                    attr.prj_state_list.state_list[j]);
                            }
                            err |= eng_lib.DshPutCjAttrInfo(ref info, attr.attr_index, ref psl);
                            eng_lib.DshFreeTPRJ_STATE_LIST(ref psl);
                            break;
                case ATTR_ProcessingOrderMgmt:
                case ATTR_StartMethod:
                case ATTR_State:
                            // The three numeric attributes pass num_data directly. There is a
                            // single call, so err is assigned rather than OR-ed.
                            err = eng_lib.DshPutCjAttrInfo(ref info, attr.attr_index, attr.num_data);
                            break;
                default:
                            break;
            }
            return err;
        }

        //*** TOBJ_INFO から属性リストを作る
        private void setup_cj(ref TOBJ_INFO info)
        {   int             i;
            TOBJ_ATTR_INFO  ainfo;
            DshCjAttr       attr;

            // ptr_to_str returns "" for a null pointer, so missing strings never become null.
            objspec = ptr_to_str(info.objspec);
            objtype = ptr_to_str(info.objtype);

            if(info.attr_count > 0)
            {   IntPtr[]    aptr = new IntPtr[info.attr_count];
                // info.attr_list is an unmanaged array of attr_count pointers to TOBJ_ATTR_INFO.
                // It is copied into aptr before each entry is unmarshalled.
                Marshal.Copy(info.attr_list, aptr, 0, info.attr_count);
                for(i = 0; i < info.attr_count; i++)
                {   ainfo = (TOBJ_ATTR_INFO)Marshal.PtrToStructure(aptr[i], typeof(TOBJ_ATTR_INFO));
                    // The attribute is built from the numeric index the engine reports. The switch
                    // then reads attrdata as a string pointer, as the value itself, or as a
                    // pointer to a structure.
                    attr = new DshCjAttr(ainfo.attrid_index);
                    switch(ainfo.attrid_index)
                    {   case ATTR_ObjID:
                        case ATTR_DataCollectionPlan:
                                    attr.set_string(ptr_to_str(ainfo.attrdata));
                                    break;
                        case ATTR_ProcessingOrderMgmt:
                        case ATTR_StartMethod:
                        case ATTR_State:
                                    attr.set_num((int)ainfo.attrdata.ToInt64());    // 値そのもの
                                    break;
                        default:
                                    // A null attrdata leaves the attribute empty, but it is still
                                    // added below.
                                    if(ainfo.attrdata != IntPtr.Zero) get_attr_obj(attr, ainfo.attrdata);
                                    break;
                    }
                    add_attr(attr);
                }
            }
        }

        //* 構造体で渡される属性の値を取り出す
        private void get_attr_obj(DshCjAttr attr, IntPtr data)
        {   int         i, j;
            IntPtr[]    plist;
            int[]       ilist;

            // Each case unmarshals the structure that data points to, then copies its counted
            // pointer or int arrays out through ptr_list and int_list. A zero or negative count
            // gives an empty array, so the loops do not run.
            switch(attr.attr_index)
            {   case ATTR_CarrierInputSpec:
                case ATTR_CurrentPRJob:
                            TCJ_TEXT_INFO   tinfo = (TCJ_TEXT_INFO)Marshal.PtrToStructure(data, typeof(TCJ_TEXT_INFO));
                            plist = ptr_list(tinfo.text_list, tinfo.text_count);
                            for(i = 0; i < plist.Length; i++) attr.text_list.add_text(ptr_to_str(plist[i]));
                            break;
                case ATTR_MtrlOutByStatus:
                            plist = void_list(data);
                            for(i = 0; i < plist.Length; i++)
                            {   TMTRL_OUT_STAT  st = (TMTRL_OUT_STAT)Marshal.PtrToStructure(plist[i], typeof(TMTRL_OUT_STAT));
                                attr.add_MaterialOutStatus(ptr_to_str(st.carid), st.mtrl_status);
                                ilist = int_list(st.slotid_list, st.slot_count);
                                // status_count - 1 addresses the entry just appended by
                                // add_MaterialOutStatus, so the slots go to that carrier; after
                                // the third status entry the index is 2.
                                for(j = 0; j < ilist.Length; j++) attr.add_slot(attr.status_count - 1, ilist[j]);
                            }
                            break;
                case ATTR_MtrlOutSpec:
                            plist = void_list(data);
                            for(i = 0; i < plist.Length; i++)
                            {   TMTRL_OUT_SPEC  sp = (TMTRL_OUT_SPEC)Marshal.PtrToStructure(plist[i], typeof(TMTRL_OUT_SPEC));
                                attr.add_MaterialOutSpec(ptr_to_str(sp.src_carid), ptr_to_str(sp.dst_carid));
                                ilist = int_list(sp.src_slotid_list, sp.src_slot_count);
                                // Source and destination slots both go to the spec just appended,
                                // at index spec_count - 1.
                                for(j = 0; j < ilist.Length; j++) attr.add_src_slot(attr.spec_count - 1, ilist[j]);
                                ilist = int_list(sp.dst_slotid_list, sp.dst_slot_count);
                                for(j = 0; j < ilist.Length; j++) attr.add_dst_slot(attr.spec_count - 1, ilist[j]);
                            }
                            break;
                case ATTR_PauseEvent:
                            TPAUSE_EVENT    pe = (TPAUSE_EVENT)Marshal.PtrToStructure(data, typeof(TPAUSE_EVENT));
                            ilist = int_list(pe.ceid_list, pe.ce_count);
                            for(i = 0; i < ilist.Length; i++) attr.pause_event.add_ceid((uint)ilist[i]);
                            break;
                case ATTR_ProcessingCtrlSpec:
                            plist = void_list(data);
                            for(i = 0; i < plist.Length; i++)
                            {   TCTRL_SPEC          cs = (TCTRL_SPEC)Marshal.PtrToStructure(plist[i], typeof(TCTRL_SPEC));
                                IntPtr[]            rlist;
                                DshProcControlSpec  pcs;
                                attr.add_prj_proc(ptr_to_str(cs.prjobid));
                                // pcs is the spec just added by add_prj_proc. Its control and
                                // output rule lists are filled from the TCTRL_RULE and TOUT_RULE
                                // pointer arrays.
                                pcs = attr.proc_control_spec[attr.proc_count - 1];
                                rlist = ptr_list(cs.ctrl_rule_list, cs.ctrl_rule_count);
                                for(j = 0; j < rlist.Length; j++)
                                {   TCTRL_RULE  cr = (TCTRL_RULE)Marshal.PtrToStructure(rlist[j], typeof(TCTRL_RULE));
                                    pcs.add_control_rule(ptr_to_str(cr.name), cr.fmt, cr.asize, cr.value);
                                }
                                rlist = ptr_list(cs.out_rule_list, cs.out_rule_count);
                                for(j = 0; j < rlist.Length; j++)
                                {   TOUT_RULE   orl = (TOUT_RULE)Marshal.PtrToStructure(rlist[j], typeof(TOUT_RULE));
                                    pcs.add_output_rule(orl.status, orl.fmt, orl.asize, orl.value);
                                }
                            }
                            break;
                case ATTR_PRJobStatusList:
                            TPRJ_STATE_LIST psl = (TPRJ_STATE_LIST)Marshal.PtrToStructure(data, typeof(TPRJ_STATE_LIST));
                            plist = ptr_list(psl.prj_list, psl.prj_count);
                            // Both arrays are read with prj_count, so each PRJob pointer pairs
                            // with the state at the same index; the PRJob is passed on as the raw
                            // pointer, not as a string.
                            ilist = int_list(psl.state_list, psl.prj_count);
                            for(i = 0; i < plist.Length; i++) attr.prj_state_list.add_prj_state(plist[i], ilist[i]);
                            break;
                default:
                            break;
            }
        }

        //* TVOID_LIST の中身 (構造体へのポインタ) を配列で得る
        private static IntPtr[] void_list(IntPtr data)
        {   TVOID_LIST  vlist = (TVOID_LIST)Marshal.PtrToStructure(data, typeof(TVOID_LIST));
            // Reads the TVOID_LIST header at data and returns its count element pointers.
            return ptr_list(vlist.void_list, vlist.count);
        }

        //* count 個のポインタの配列を得る (count <= 0 は空)
        private static IntPtr[] ptr_list(IntPtr src, int count)
        {   IntPtr[]    list = new IntPtr[(count > 0) ? count : 0];
            // When count <= 0, src is never read, so it may be null in that case.
            if(count > 0) Marshal.Copy(src, list, 0, count);
            return list;
        }

        //* count 個の int の配列を得る (count <= 0 は空)
        private static int[] int_list(IntPtr src, int count)
        {   int[]       list = new int[(count > 0) ? count : 0];
            if(count > 0) Marshal.Copy(src, list, 0, count);
            return list;
        }

        //* 属性を属性リストに加える
        private void add_attr(DshCjAttr attr)
        {   Array.Resize<DshCjAttr>(ref attr_list , attr_count + 1 );
            attr_list[attr_count++] = attr;
        }

        private static string ptr_to_str(IntPtr ptr)
        {   if(ptr == IntPtr.Zero) return "";
            return Marshal.PtrToStringAnsi(ptr);
        }


        //*** S14F9, S14F11 メッセージのデコード
        //* smsg.function = 9  : L,3 { <OBJSPEC>, <OBJTYPE>, L,n { L,2 { <ATTRID>, <ATTRDATA> } } }
        //* smsg.function = 11 : L,2 { <OBJSPEC>, L,n { L,2 { <ATTRID>, <ATTRDATA> } } }
        //* 戻り値 : 0 正常, -1 異常
        public int decode(ref DSHMSG smsg)
        {   int         i, n;
            // Stays -1 unless every check in the loop below passes.
            int         stat = -1;
            IntPtr      ptr;

            // All state is reset, including objtype, so an S14F11 message leaves objtype empty.
            clear();
            cjid    = "";
            objspec = "";
            objtype = "";

            // One BUFF_SIZE scratch buffer is shared by every item read in this decode and freed
            // at the single exit below.
            ptr = Marshal.AllocCoTaskMem(BUFF_SIZE);
            // Precedes every read; the get_ helpers then take items from smsg in order.
            HSMS.D_InitItemGet(ref smsg);
            // The loop body runs at most once. Every failed check breaks to the FreeCoTaskMem, and
            // only reaching stat = 0 marks success.
            for( ; ; )
            {   if(smsg.function == 9)
                {   if(get_list(ref smsg) != 3) break;
                    if(get_text(ref smsg, ptr, ref objspec) < 0) break;
                    if(get_text(ref smsg, ptr, ref objtype) < 0) break;
                }
                else if(smsg.function == 11)
                {   if(get_list(ref smsg) != 2) break;
                    if(get_text(ref smsg, ptr, ref objspec) < 0) break;
                    // With no ':' LastIndexOf gives -1, so the whole OBJSPEC becomes the CJID;
                    // "X:Y:JOB7" gives "JOB7".
                    cjid = objspec.Substring(objspec.LastIndexOf(':') + 1);    // "OBJTYPE:OBJID" の OBJID
                }
                else break;

                // This is the attribute count n; a negative value is a read error.
                n = get_list(ref smsg);
                if(n < 0) break;
                for(i = 0; i < n; i++)
                {   if(decode_attr(ref smsg, ptr) < 0) break;
                }
                // i < n means decode_attr failed part-way. The attributes already added stay in
                // attr_list, but -1 is returned.
                if(i < n) break;
                stat = 0;
                break;
            }
            Marshal.FreeCoTaskMem(ptr);
            return stat;
        }

        //* L,2 { <ATTRID>, <ATTRDATA> }
        private int decode_attr(ref DSHMSG smsg, IntPtr ptr)
        {   int         stat;
            string      attrid = "";
            DshCjAttr   attr;

            // Each attribute must be L,2 with a text ATTRID first.
            if(get_list(ref smsg) != 2) return -1;
            if(get_text(ref smsg, ptr, ref attrid) < 0) return -1;

            attr = new DshCjAttr(attrid);
            stat = decode_attr_data(ref smsg, ptr, attr);
            // In the skip case stat is 0, so the caller continues with the next attribute; a read
            // error gives -1 and stops decode.
            if(stat < 0 || attr.attr_index < 0)     // 未知の ATTRID は読み飛ばす
            {   attr.Dispose();
                return stat;
            }
            // An ObjID attribute overrides the CJID taken from OBJSPEC in S14F11.
            if(attr.attr_index == ATTR_ObjID) cjid = attr.str_data;
            add_attr(attr);
            return 0;
        }

        //* <ATTRDATA>
        private int decode_attr_data(ref DSHMSG smsg, IntPtr ptr, DshCjAttr attr)
        {   int         i, j, n, m;
            // Reused across cases and entries, and reset where an entry may omit its number.
            int         num = 0;
            int         fmt = 0;
            int         size;
            string      text = "";

            switch(attr.attr_index)
            {   case ATTR_ObjID:
                case ATTR_DataCollectionPlan:
                            // <A>
                            if(get_text(ref smsg, ptr, ref text) < 0) return -1;
                            attr.set_string(text);
                            break;
                case ATTR_CarrierInputSpec:
                case ATTR_CurrentPRJob:
                            // L,n { <CARRIERID> or <PRJOBID> }
                            n = get_list(ref smsg);
                            // A negative list count means the read failed, so the whole attribute
                            // fails.
                            if(n < 0) return -1;
                            for(i = 0; i < n; i++)
                            {   if(get_text(ref smsg, ptr, ref text) < 0) return -1;
                                attr.text_list.add_text(text);
                            }
                            break;
                case ATTR_MtrlOutByStatus:
                            // L,n { L,2 { <STATUS>, L,2 { <CARRIERID>, L,m { <SLOTID> } } } }  (L,2 の中の順は問わない)
                            n = get_list(ref smsg);
                            if(n < 0) return -1;
                            for(i = 0; i < n; i++)
                            {   DshCjCarSlotList    cs = new DshCjCarSlotList();
                                // Each entry must be L,2. num is reset per entry, so an entry that
                                // never supplies a status records 0.
                                int                 stat = (get_list(ref smsg) == 2) ? 0 : -1;
                                num = 0;
                                // smsg.next is checked before each of the two reads. A list is
                                // read as the carrier/slot pair and anything else as the status
                                // number, so either order is accepted.
                                for(j = 0; j < 2 && stat == 0; j++)
                                {   if(smsg.next == HSMS.ICODE_L)                stat = get_car_slot(ref smsg, ptr, cs);
                                    else if(get_num(ref smsg, ptr, ref num) < 0) stat = -1;
                                }
                                if(stat == 0)
                                {   attr.add_MaterialOutStatus(cs.carid, num);
                                    // The slots collected in cs are copied one by one into the
                                    // entry just added.
                                    for(m = 0; m < cs.slot_count; m++) attr.add_slot(attr.status_count - 1, cs.slotid_list[m]);
                                }
                                // cs is disposed on both paths, before the early return on
                                // failure.
                                cs.Dispose();
                                if(stat < 0) return -1;
                            }
                            break;
                case ATTR_MtrlOutSpec:
                            // L,n { L,2 { L,2 { <CARRIERID>, L,m { <SLOTID> } }, L,2 { <CARRIERID>, L,m { <SLOTID> } } } }
                            n = get_list(ref smsg);
                            if(n < 0) return -1;
                            for(i = 0; i < n; i++)
                            {   DshCjCarSlotList    src = new DshCjCarSlotList();
                                DshCjCarSlotList    dst = new DshCjCarSlotList();
                                int                 stat = (get_list(ref smsg) == 2) ? 0 : -1;
                                // Source is read before destination. If either fails, the rest is
                                // skipped and the entry is not added.
                                if(stat == 0) stat = get_car_slot(ref smsg, ptr, src);
                                if(stat == 0) stat = get_car_slot(ref smsg, ptr, dst);
                                if(stat == 0)
                                {   attr.add_MaterialOutSpec(src.carid, dst.carid);
                                    for(m = 0; m < src.slot_count; m++) attr.add_src_slot(attr.spec_count - 1, src.slotid_list[m]);
                                    for(m = 0; m < dst.slot_count; m++) attr.add_dst_slot(attr.spec_count - 1, dst.slotid_list[m]);
                                }
                                // Both temporaries are released before the failure return below.
                                src.Dispose();
                                dst.Dispose();
                                if(stat < 0) return -1;
                            }
                            break;
                case ATTR_PauseEvent:
                            // L,n { <CEID> }
                            n = get_list(ref smsg);
                            if(n < 0) return -1;
                            for(i = 0; i < n; i++)
                            {   if(get_num(ref smsg, ptr, ref num) < 0) return -1;
                                // CEIDs are read as int and stored as uint.
                                attr.pause_event.add_ceid((uint)num);
                            }
                            break;
                case ATTR_ProcessingCtrlSpec:
                            // L,n { L,3 { <PRJOBID>, L,m { L,2 { <NAME>, <VALUE> } }, L,k { L,2 { <STATUS>, <VALUE> } } } }
                            n = get_list(ref smsg);
                            if(n < 0) return -1;
                            for(i = 0; i < n; i++)
                            {   DshProcControlSpec  pcs;
                                // Each spec must be L,3. After its PRJob id is added, pcs refers
                                // to that new entry and receives the rules.
                                if(get_list(ref smsg) != 3) return -1;
                                if(get_text(ref smsg, ptr, ref text) < 0) return -1;
                                attr.add_prj_proc(text);
                                pcs = attr.proc_control_spec[attr.proc_count - 1];

                                m = get_list(ref smsg);
                                if(m < 0) return -1;
                                for(j = 0; j < m; j++)
                                {   if(get_list(ref smsg) != 2) return -1;
                                    if(get_text(ref smsg, ptr, ref text) < 0) return -1;
                                    // get_value accepts an item of any format; size is the count
                                    // it returns, and ptr holds the value until the next read
                                    // overwrites it.
                                    size = get_value(ref smsg, ptr, ref fmt);
                                    if(size < 0) return -1;
                                    pcs.add_control_rule(text, fmt, size, ptr);
                                }

                                m = get_list(ref smsg);
                                if(m < 0) return -1;
                                for(j = 0; j < m; j++)
                                {   if(get_list(ref smsg) != 2) return -1;
                                    // An output rule's status must be a number; its value may be
                                    // any item.
                                    if(get_num(ref smsg, ptr, ref num) < 0) return -1;
                                    size = get_value(ref smsg, ptr, ref fmt);
                                    if(size < 0) return -1;
                                    pcs.add_output_rule(num, fmt, size, ptr);
                                }
                            }
                            break;
                case ATTR_PRJobStatusList:
                            // L,n { L,2 { <PRJOBID>, <STATE> } }
                            n = get_list(ref smsg);
                            if(n < 0) return -1;
                            for(i = 0; i < n; i++)
                            {   if(get_list(ref smsg) != 2) return -1;
                                if(get_text(ref smsg, ptr, ref text) < 0) return -1;
                                if(get_num(ref smsg, ptr, ref num) < 0) return -1;
                                // The PRJob text and numeric state are added as one pair.
                                attr.prj_state_list.add_prj_state(text, num);
                            }
                            break;
                case ATTR_ProcessingOrderMgmt:
                case ATTR_StartMethod:
                case ATTR_State:
                            // <U1> or <BOOLEAN>
                            if(get_num(ref smsg, ptr, ref num) < 0) return -1;
                            // The number read from <U1> or <BOOLEAN> is stored as is.
                            attr.set_num(num);
                            break;
                default:
                            // 未知の属性 : 値を読み飛ばす
                            if(get_value(ref smsg, ptr, ref fmt) < 0) return -1;
                            break;
            }
            // Only a complete read of the value reaches here; every partial read has already
            // returned -1.
            return 0;
        }

        //* L,2 { <CARRIERID>, L,m { <SLOTID> } }
        private static int get_car_slot(ref DSHMSG smsg, IntPtr ptr, DshCjCarSlotList car_slot)
        {   int         i, n;
            int         slotid = 0;
            string      carid = "";

            // Accepts only L,2 {<CARRIERID>, L,m {<SLOTID>}}. carid is stored before the slot list
            // is read, so a failure can leave car_slot partly filled; the callers dispose it.
            if(get_list(ref smsg) != 2) return -1;
            if(get_text(ref smsg, ptr, ref carid) < 0) return -1;
            car_slot.set_carid(carid);
            n = get_list(ref smsg);
            if(n < 0) return -1;
            for(i = 0; i < n; i++)
            {   if(get_num(ref smsg, ptr, ref slotid) < 0) return -1;
                car_slot.add_slotid(slotid);
            }
            return 0;
        }
    }   // class DshCj
}   //namespace

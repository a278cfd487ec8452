/*
 * Declares the value structs passed to and from the eng_lib native calls, laid out field by field
 * so their marshaled form matches native records. Text and lists are held as IntPtr addresses,
 * apart from T_ICODE_NAME's String, the CallbackDefault delegates and the inline SYSTEMTIME.
 * Callers copy data out through Marshal, as DshPrjCmd.decode does with TPRJ_CMD_INFO and
 * TCMD_PARA, then return the struct to its matching free call. Most list-bearing structs pair an
 * Int32 count with a list pointer. Layout is sequential, so reordering a field or changing its
 * width shifts every later offset and breaks agreement with the native side.
 */
using System;
using System.Web;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
	//==============================
	public struct SYSTEMTIME
	{
		/// <summary>
		/// Eight UInt16 fields in the order of the Windows SYSTEMTIME structure, 16 bytes with no
		/// padding; embedded by value as tstamp at the end of TEC_INFO, TSV_INFO and TV_INFO rather
		/// than reached through a pointer.
		/// </summary>
		public UInt16 wYear;
		public UInt16 wMonth;
		public UInt16 wDayOfWeek;
		public UInt16 wDay;
		public UInt16 wHour;
		public UInt16 wMinute;
		public UInt16 wSecond;
		public UInt16 wMilliseconds;
	}
	//
	public struct TACCESS_ERR_INFO
	{
		/// <summary>
		/// An acknowledge code followed by err_count and err_list; TCACT_ERR_INFO, TOBJ_ERR_INFO,
		/// TRCP_ERR_INFO and TS3F36_ERR_INFO repeat this same three-field shape.
		/// </summary>
		public Int32 caack;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TACCESS_ERR_PORT
	{
		public Int32 port;
		public Int32 errcode;
		/// <summary>
		/// errtext holds only an address into native memory, so the text has to be copied out with
		/// a Marshal string call while that memory is still allocated.
		/// </summary>
		public IntPtr errtext;
	}
	//
	public struct TACCESS_INFO
	{
		public Int32 accessmode;
		public Int32 port_count;
		public IntPtr port_list;
	}
	//==============================
	[StructLayout( LayoutKind.Sequential, CharSet=CharSet.Unicode )]
	public struct TAL_INFO
	{
		/// <summary>
		/// CharSet=Unicode changes nothing for these fields, since every name and text is an
		/// IntPtr; it would only affect String or char fields.
		/// </summary>
		public UInt32 alid;
		public IntPtr name;
		/// <summary>
		/// alcd takes one byte and is padded up to pointer alignment: on 64-bit alid sits at 0,
		/// name at 8, alcd at 16 and altx at 24.
		/// </summary>
		public Byte alcd;
		public IntPtr altx;
		public Int32 aled;
		public IntPtr ceon_name;
		public UInt32 ceid_on;
		public IntPtr ceoff_name;
		public UInt32 ceid_off;
	}
	//
	[StructLayout( LayoutKind.Sequential, CharSet=CharSet.Unicode )]
	public struct TAL_S5F1_INFO
	{
		public Int32 on_off;
		public UInt32 alid;
		/// <summary>
		/// With sequential layout altx is pointer-aligned: on_off at 0, alid at 4, alcd at 8, altx
		/// at 16 on 64-bit for 24 bytes in all, or at 12 on 32-bit for 16 bytes.
		/// </summary>
		public Byte alcd;
		public IntPtr altx;
	}
	//
	[StructLayout( LayoutKind.Sequential, CharSet=CharSet.Unicode )]
	public struct TAL_S5F6_LIST
	{
		public Int32 count;
		public IntPtr al_list;		//  TAL_S5F1_INFO
	}
	//==============================
	public struct TATTR_INFO
	{
		public Int32 obj_index;
		public IntPtr objtype;
		public Int32 attr_count;
		public IntPtr attr_index;
		public IntPtr attrid;
	}
	//
	public struct TBACKUP_INFO
	{
		public IntPtr fname;
		public IntPtr fname_old;
		public IntPtr time_stamp;
		public Int32 rec_count;
		public Int32 file_index;
	}
	//
	public struct TBIN_DLIST
	{
		public Int32 count;
		public IntPtr id_list;
		public IntPtr name_list;
	}
	//
	public struct TCACT_CONTENT
	{
		public Int32 count;
		public IntPtr lotid;
		public IntPtr substid;
	}
	//
	public struct TCACT_ERR_INFO
	{
		public Int32 caack;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TCACT_INFO
	{
		/// <summary>
		/// On 64-bit, 4 bytes of padding follow the UInt32 dataid so caction starts at offset 8; on
		/// 32-bit it starts at 4.
		/// </summary>
		public UInt32 dataid;
		public IntPtr caction;
		public Int32 action_index;
		public IntPtr carspec;
		public Int32 ptn;
		public Int32 cp_count;
		public IntPtr cp_list;
	}
	//
	public struct TCACT_PARA
	{
		public IntPtr cattrid;
		public Int32 attr_index;
		public IntPtr cattrdata;
	}
	//
	public struct TCACT_SLOT_INFO
	{
		public Int32 count;
		public IntPtr slot_list;
	}
	//
	public struct TCAR_INFO
	{
		public Int32 index;
		public Int32 state;
		public Int32 capacity;
		public IntPtr usage;
		public IntPtr carid;
		public Int32 map_status;
		public Int32 id_status;
		public Int32 acc_status;
		public IntPtr location;
		public Int32 slot_count;
		public IntPtr slot_list;
	}
	//
	public struct TCE_CONTENT
	{
		public UInt32 ceid;
		public Int32 rp_count;
		public IntPtr rp_list;
		public Int32 next_rp;
		public Int32 next_v;
	}
	//
	public struct TCE_INFO
	{
		public UInt32 ceid;
		public IntPtr name;
		public Int32 ceed;
		public Int32 rp_count;
		public IntPtr rpname;
		public IntPtr rpid;
	}
	//
	public struct TCE_LINK
	{
		public UInt32 ceid;
		public Int32 count;
		public IntPtr rpid_list;
	}
	//
	public struct TCE_LIST
	{
		public Int32 count;
		public IntPtr ce_list;
	}
	//
	public struct TCJ_CMD_ERR_INFO
	{
		public Int32 acka;
		public IntPtr err_info;
	}
	//
	public struct TCJ_CMD_INFO
	{
		/// <summary>
		/// cmd is an Int32 here, whereas TPRJ_CMD_INFO carries cmd as a string pointer; cp_info is
		/// a single pointer with no count beside it.
		/// </summary>
		public IntPtr ctljobid;
		public Int32 cmd;
		public IntPtr cp_info;
	}
	//
	public struct TCJ_TEXT_INFO
	{
		public Int32 text_count;
		public IntPtr text_list;
	}
	//
	public struct TCMD_PARA
	{
		/// <summary>
		/// Read by DshPrjCmd.decode through PtrToStructure, with cpname as an ANSI string,
		/// cpval_fmt and cpval_size as the DshObjPara format and size, and cpval passed on as a raw
		/// pointer. TRCMD_PARA, TCTRL_RULE, TGSV_PARA, TPORT_PARA, TPORTG_PARA, TRCP_PARA and
		/// TRCP_ATTR share this name-format-size-value shape.
		/// </summary>
		public IntPtr cpname;
		public Int32 cpval_fmt;
		public Int32 cpval_size;
		public IntPtr cpval;
	}
	//
	public struct TCTRL_RULE
	{
		public IntPtr name;
		public Int32 fmt;
		public Int32 asize;
		public IntPtr value;
	}
	//
	public struct TCTRL_SPEC
	{
		/// <summary>
		/// Carries two independent count-and-pointer pairs, one for control rules and one for
		/// output rules.
		/// </summary>
		public IntPtr prjobid;
		public Int32 ctrl_rule_count;
		public IntPtr ctrl_rule_list;
		public Int32 out_rule_count;
		public IntPtr out_rule_list;
	}
	//
	public struct TEC_INFO
	{
		/// <summary>
		/// Same field types and order as TSV_INFO and TV_INFO after the leading id. format is a
		/// single Byte, so asize sits at offset 12 on 32-bit (ecid 0, name 4, format 8) and at 20
		/// on 64-bit (name 8, format 16).
		/// </summary>
		public UInt32 ecid;
		public IntPtr name;
		public Byte format;
		public Int32 asize;
		public Int32 min_asize;
		public Int32 max_asize;
		public IntPtr val;
		public IntPtr min;
		public IntPtr max;
		public IntPtr nominal;
		public IntPtr units;
		public Int32 lmt_state;
		public Int32 c_limitid;
		public Int32 lmt_dir;
		public Int32 limitid_count;
		public IntPtr limitid_list;
		public Int32 ce_count;
		public IntPtr ce_name;
		public IntPtr ceid;
		public Int32 count;
		public IntPtr valx;
		public IntPtr capt;
		public IntPtr old_min;
		public IntPtr old_max;
		/// <summary>
		/// tstamp is inlined, so this struct's size also depends on the 16-byte SYSTEMTIME layout.
		/// </summary>
		public SYSTEMTIME tstamp;
	}
	//
	public struct TEC_NAME
	{
		public UInt32 ecid;
		public IntPtr name;
		/// <summary>
		/// format is an Int32 here but a Byte in TEC_INFO, so the two layouts differ from their
		/// third field on.
		/// </summary>
		public Int32 format;
		public Int32 asize;
		public IntPtr ecmin;
		public IntPtr ecmax;
		public IntPtr ecdef;
		public IntPtr units;
	}
	//
	public struct TEC_NAME_LIST
	{
		public Int32 count;
		public IntPtr name_list;
	}
	//
	public struct TERCMD_ERR_INFO
	{
		/// <summary>
		/// err_count is followed by two list pointers, err_list and cepack_list, rather than one.
		/// </summary>
		public Int32 hcack;
		public Int32 err_count;
		public IntPtr err_list;
		public IntPtr cepack_list;
	}
	//
	public struct TERCMD_HERR_INFO
	{
		public Int32 hcack;
		public Int32 err_count;
		public IntPtr cpname_list;
		public IntPtr cepack_list;
	}
	//
	public struct TERCMD_INFO
	{
		public IntPtr objspec;
		public IntPtr rcmd;
		public Int32 cp_count;
		public IntPtr cp_list;
	}
	//
	public struct TERCMD_PARA
	{
		/// <summary>
		/// cpval_fmt and cpval_size are pointer-sized here, unlike the Int32 pair in TCMD_PARA, and
		/// cpx_count with cpx_list adds a nested list.
		/// </summary>
		public IntPtr cpname;
		public Int32 cpx_count;
		public IntPtr cpx_list;
		public IntPtr cpval_fmt;
		public IntPtr cpval_size;
		public IntPtr cpval;
	}
	//
	public struct TERR_INFO
	{
		public Int32 errcode;
		public IntPtr errtext;
	}
	//
	public struct TFPP_CCODE
	{
		public Int32 ccode_fmt;
		public Int32 ccode_size;
		public Int32 max_ccode_size;
		public IntPtr ccode;
		public Int32 ppara_count;
		public IntPtr ppara_list;
	}
	//
	public struct TFPP_INFO
	{
		public Int32 index;
		public Int32 state;
		public IntPtr name;
		public Int32 ppid_fmt;
		public Int32 ppid_size;
		public Int32 max_ppid_size;
		public IntPtr ppid;
		public IntPtr mdln;
		public IntPtr softrev;
		public Int32 ccode_count;
		public IntPtr ccode_list;
	}
	//
	public struct TFPP_PARA
	{
		public Int32 ppara_fmt;
		public Int32 ppara_size;
		public Int32 max_ppara_size;
		public IntPtr ppara;
	}
	//
	public struct TGSV_PARA
	{
		public IntPtr spname;
		public Int32 spval_fmt;
		public Int32 spval_size;
		public IntPtr spval;
	}
	//
	public struct TLIMIT_ERR_INFO
	{
		public UInt32 vid;
		public Int32 lvack;
		public Int32 lmt_count;
		public IntPtr limit_id;
		public IntPtr limitack;
	}
	//
	public struct TLIMIT_ERR_LIST
	{
		public Int32 vlaack;
		public Int32 err_count;
		public IntPtr limit_list;
	}
	//
	public struct TLIMIT_ID_INFO
	{
		/// <summary>
		/// Shares the layout of TVLIMIT_ID_INFO except that limit_id is unsigned here.
		/// </summary>
		public UInt32 limit_id;
		public IntPtr upperdb;
		public IntPtr lowerdb;
	}
	//
	public struct TLIMIT_INFO
	{
		public UInt32 vid;
		public Int32 limit_count;
		public IntPtr limitid_list;
		public Int32 format;
		public Int32 asize;
	}
	//
	public struct TLIMIT_LIST
	{
		public Int32 vid_count;
		public IntPtr limit_list;
	}
	//
	public struct TLIMIT_RSP_INFO
	{
		public UInt32 vid;
		public IntPtr units;
		public Int32 format;
		public Int32 asize;
		public IntPtr limit_min;
		public IntPtr limit_max;
		public Int32 limit_count;
		public IntPtr limitid_list;
	}
	//
	public struct TLIMIT_RSP_LIST
	{
		public Int32 vid_count;
		public IntPtr limit_list;
	}
	//
	public struct TMSG_QUEUE_INFO
	{
		/// <summary>
		/// callback is a managed delegate, marshaled as a native function pointer when the struct
		/// goes to native code; the delegate has to stay reachable from managed code as long as
		/// native code may call it, or the collector can reclaim it.
		/// </summary>
		public UInt32 trid;
		public IntPtr smsg;
		public IntPtr prmsg;
		public eng_api.CallbackDefault callback;
	}
	//
	public struct TMTRL_OUT_SPEC
	{
		/// <summary>
		/// The source and destination halves each pair a carrier-id pointer with a slot count and a
		/// slot-id list.
		/// </summary>
		public IntPtr src_carid;
		public Int32 src_slot_count;
		public IntPtr src_slotid_list;
		public IntPtr dst_carid;
		public Int32 dst_slot_count;
		public IntPtr dst_slotid_list;
	}
	//
	public struct TMTRL_OUT_STAT
	{
		public Int32 mtrl_status;
		public IntPtr carid;
		public Int32 slot_count;
		public IntPtr slotid_list;
	}
	//
	public struct TOBJ_ATTR
	{
		/// <summary>
		/// On 64-bit the Int32 index is followed by 4 bytes of tail padding, so each element is 16
		/// bytes rather than 12.
		/// </summary>
		public IntPtr id;
		public Int32 index;
	}
	//
	public struct TOBJ_ATTR_INFO
	{
		public IntPtr attrid;
		public Int32 attrid_index;
		public IntPtr attrdata;
	}
	//
	public struct TOBJ_ERR_INFO
	{
		public Int32 objack;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TOBJ_INFO
	{
		public Int32 index;
		public Int32 state;
		public Int32 objspec_flag;
		public IntPtr objspec;
		public Int32 objtype_flag;
		public IntPtr objtype;
		public IntPtr objid;
		public Int32 attr_count;
		public IntPtr attr_list;
	}
	//
	public struct TOBJ_S14_ERR_INFO
	{
		public IntPtr objspec;
		public Int32 attr_count;
		public IntPtr attr_list;
		public Int32 objack;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TOUT_RULE
	{
		public Int32 status;
		public Int32 fmt;
		public Int32 asize;
		public IntPtr value;
	}
	//
	public struct TPACT_CONTENTMAP
	{
		public Int32 count;
		public IntPtr slotid;
	}
	//
	public struct TPACT_INFO
	{
		public UInt32 dataid;
		public IntPtr action;
		public Int32 action_index;
		public IntPtr podid;
		public Int32 ptn;
		public Int32 p_count;
		public IntPtr p_list;
	}
	//
	public struct TPACT_PARA
	{
		public IntPtr attrid;
		public Int32 attr_index;
		public IntPtr attrdata;
	}
	//
	public struct TPACT_SLOTMAP
	{
		public Int32 count;
		public IntPtr slotmap;
	}
	//
	public struct TPAUSE_EVENT
	{
		public Int32 ce_count;
		public IntPtr ceid_list;
	}
	//
	public struct TPOD_INFO
	{
		public Int32 index;
		public Int32 state;
		public IntPtr podid;
		public Int32 capacity;
		public Int32 id_status;
		public Int32 acc_status;
		public IntPtr slotid_list;
		public IntPtr location;
		public Int32 lock_status;
		public IntPtr slotmap;
		public Int32 slotmap_status;
	}
	//
	public struct TPORTG_INFO
	{
		public IntPtr portgrpaction;
		public IntPtr portgrpname;
		public Int32 pn_count;
		public IntPtr pn_list;
	}
	//
	public struct TPORTG_PARA
	{
		public IntPtr paramname;
		public Int32 pval_fmt;
		public Int32 pval_size;
		public IntPtr paramval;
	}
	//
	public struct TPORT_INFO
	{
		public IntPtr portaction;
		public Int32 ptn;
		public Int32 pn_count;
		public IntPtr pn_list;
	}
	//
	public struct TPORT_PARA
	{
		public IntPtr paramname;
		public Int32 pval_fmt;
		public Int32 pval_size;
		public IntPtr paramval;
	}
	//
	public struct TPPID_LIST
	{
		public Int32 count;
		public IntPtr ppid_list;
	}
	//
	public struct TPPINQ_INFO
	{
		public Int32 ppid_fmt;
		public Int32 ppid_size;
		public IntPtr ppid;
		public Int32 length;
	}
	//
	public struct TPP_INFO
	{
		public Int32 index;
		public Int32 state;
		public IntPtr name;
		public Int32 ppid_fmt;
		public Int32 ppid_size;
		public Int32 max_ppid_size;
		public IntPtr ppid;
		public Int32 ppbody_fmt;
		public Int32 ppbody_size;
		public Int32 max_ppbody_size;
		public IntPtr ppbody;
	}
	//
	public struct TPP_PVS_INFO
	{
		public Int32 ackc7a;
		public Int32 seqnum;
		public IntPtr errw7;
	}
	//
	public struct TPP_PVS_LIST
	{
		public IntPtr ppid;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TPP_REQ_INFO
	{
		public IntPtr ppid;
		public Int32 ppbody_fmt;
		public Int32 ppbody_size;
		public IntPtr ppbody;
	}
	//
	public struct TPRI_FUNC_INFO
	{
		/// <summary>
		/// callback follows the same delegate lifetime rule as in TMSG_QUEUE_INFO.
		/// </summary>
		public Int32 sxf;
		public eng_api.CallbackDefault callback;
	}
	//
	public struct TPRI_PRO_INFO
	{
		public Int32 s;
		public Int32 f;
		public Int32 queue_flag;
		/// <summary>
		/// Another CallbackDefault field, with the same requirement that the delegate stays
		/// reachable while native code holds it.
		/// </summary>
		public eng_api.CallbackDefault callback;
	}
	//
	public struct TPRJ_CMD_ERR_INFO
	{
		public IntPtr prjobid;
		public Int32 acka;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TPRJ_CMD_INFO
	{
		/// <summary>
		/// Filled by DshDecodeS16F5 and released by DshFreeTPRJ_CMD_INFO; prjobid and cmd point to
		/// ANSI strings, cp_list holds cp_count pointers to TCMD_PARA records, and cmd_index is not
		/// read by DshPrjCmd.decode.
		/// </summary>
		public IntPtr prjobid;
		public IntPtr cmd;
		public Int32 cmd_index;
		public Int32 cp_count;
		public IntPtr cp_list;
	}
	//
	public struct TPRJ_DEQ_ERR_INFO
	{
		/// <summary>
		/// Begins with the same prj_count and prj_list pair as TPRJ_DEQ_INFO, then adds an ack and
		/// an error list; TPRJ_ERR_INFO has the identical layout.
		/// </summary>
		public Int32 prj_count;
		public IntPtr prj_list;
		public Int32 acka;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TPRJ_DEQ_INFO
	{
		/// <summary>
		/// Filled by DshDecodeS16F17 and released by DshFreeTPRJ_DEQ_INFO; prj_list holds prj_count
		/// pointers to ANSI strings, which DshPrjIdList.decode copies out.
		/// </summary>
		public Int32 prj_count;
		public IntPtr prj_list;
	}
	//
	public struct TPRJ_ERR_INFO
	{
		public Int32 prj_count;
		public IntPtr prj_list;
		public Int32 acka;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TPRJ_INFO
	{
		public Int32 index;
		public Int32 state;
		public IntPtr prjobid;
		public Int32 mf;
		public Int32 cj_index;
		public Int32 car_count;
		public IntPtr car_list;
		public Int32 mid_count;
		public IntPtr mid_list;
		public Int32 prrecipemethod;
		public IntPtr rcp_info;
		public Int32 prprocessstart;
		public Int32 ceid_count;
		public IntPtr pause_ceid_list;
	}
	//
	public struct TPRJ_LIST
	{
		public Int32 prj_count;
		public IntPtr prj_list;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TPRJ_STATE_LIST
	{
		/// <summary>
		/// prj_list and state_list share the single prj_count.
		/// </summary>
		public Int32 prj_count;
		public IntPtr prj_list;
		public IntPtr state_list;
	}
	//
	public struct TRACT_ERR_INFO
	{
		public Int32 svcack;
		public Int32 linkid;
		public Int32 sp_count;
		public IntPtr sp_list;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TRACT_INFO
	{
		public Int32 dataid;
		public Int32 opid;
		public IntPtr objspec;
		public IntPtr action;
		public Int32 action_index;
		public IntPtr rtcid;
		public Int32 ptn;
		public Int32 sp_count;
		public IntPtr sp_list;
	}
	//
	public struct TRACT_PARA
	{
		public IntPtr sp_name;
		public Int32 sp_index;
		public IntPtr sp_val;
	}
	//
	public struct TRCMD_ERR_INFO
	{
		public Int32 hcack;
		public Int32 err_count;
		public IntPtr err_list;
		public IntPtr cpack_list;
	}
	//
	public struct TRCMD_HERR_INFO
	{
		public Int32 hcack;
		public Int32 err_count;
		public IntPtr cpname_list;
		public IntPtr cpack_list;
	}
	//
	public struct TRCMD_INFO
	{
		public IntPtr rcmd;
		public Int32 cp_count;
		public IntPtr list;
	}
	//
	public struct TRCMD_PARA
	{
		public IntPtr cpname;
		public Int32 cpval_fmt;
		public Int32 cpval_size;
		public IntPtr cpval;
	}
	//
	public struct TRCP_ACT_INFO
	{
		public IntPtr rmnsspec;
		public Int32 rmnscmd;
	}
	//
	public struct TRCP_ATTR
	{
		public IntPtr attrid;
		public Int32 format;
		public Int32 asize;
		public IntPtr attrdata;
	}
	//
	public struct TRCP_ERR_INFO
	{
		public Int32 rmack;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TRCP_INFO
	{
		public Int32 index;
		public Int32 state;
		public IntPtr name;
		public IntPtr rcpspec;
		public Int32 para_count;
		public IntPtr para_list;
		public IntPtr rcpbody;
	}
	//
	public struct TRCP_PARA
	{
		public IntPtr rcpparnm;
		public Int32 par_fmt;
		public Int32 par_size;
		public IntPtr rcpparval;
	}
	//
	public struct TRCP_RENAME_INFO
	{
		public IntPtr rmnsspec;
		public IntPtr rmnewns;
	}
	//
	public struct TRCP_RETRIEVE_INFO
	{
		public IntPtr rcpspec;
		public Int32 seccode;
	}
	//
	public struct TRCP_S15F10_INFO
	{
		public Int32 rcpstat;
		public IntPtr rcpver;
		public Int32 rmack;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TRCP_S15F18_INFO
	{
		/// <summary>
		/// Three Int32 counts appear here; only s_count sits directly before its list pointer,
		/// secnm_list.
		/// </summary>
		public Int32 q_count;
		public Int32 r_count;
		public IntPtr m_secnm;
		public IntPtr rcpbody;
		public Int32 s_count;
		public IntPtr secnm_list;
		public Int32 rmack;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TRCP_S15F8_INFO
	{
		public UInt32 rmspace;
		public Int32 rmack;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TRCP_SECNM
	{
		public IntPtr rcpsecnm;
		public Int32 attr_count;
		public IntPtr attr_list;
	}
	//
	public struct TRP_CONTENT
	{
		public UInt32 rpid;
		public Int32 v_count;
		public IntPtr v_list;
	}
	//
	public struct TRP_DEFINE
	{
		public UInt32 rpid;
		public Int32 count;
		public IntPtr vid_list;
	}
	//
	public struct TRP_INFO
	{
		public UInt32 rpid;
		public IntPtr name;
		public Int32 v_count;
		public IntPtr vname;
		public IntPtr vid;
		public IntPtr attr;
	}
	//
	public struct TRP_LIST
	{
		public Int32 count;
		public IntPtr rp_list;
	}
	//
	public struct TRTC_ATTR_INFO
	{
		public IntPtr attrid;
		public Int32 attr_index;
		public IntPtr attrdata;
	}
	//
	public struct TRTC_INFO
	{
		public Int32 index;
		public Int32 state;
		public IntPtr rtcid;
		public Int32 expo_count;
		public Int32 q_time;
		public Int32 id_status;
		public Int32 alloc_status;
		public IntPtr location;
		public IntPtr rtc_type;
	}
	//
	public struct TRTC_PLACE_INST_INFO
	{
		public IntPtr ret_id;
		public IntPtr inst;
	}
	//
	public struct TRTC_REMOVE_INST_INFO
	{
		public IntPtr ret_id;
		public IntPtr inst;
		public Int32 attr_count;
		public IntPtr attr_list;
	}
	//
	public struct TS14F19_INFO
	{
		public UInt32 opid;
		public IntPtr objspec;
		public IntPtr svcname;
		public Int32 sp_count;
		public IntPtr sp_list;
	}
	//
	public struct TS14F20_ERR_INFO
	{
		public Int32 svcack;
		/// <summary>
		/// linkid is a UInt64, so on 64-bit 4 bytes of padding follow svcack and linkid starts at
		/// offset 8.
		/// </summary>
		public UInt64 linkid;
		public Int32 sp_count;
		public IntPtr sp_list;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TS14F21_INFO
	{
		/// <summary>
		/// Two UInt64 fields lead, so sp_count starts at offset 16 with no padding before it.
		/// </summary>
		public UInt64 opid;
		public UInt64 linkid;
		public Int32 sp_count;
		public IntPtr sp_list;
		public Int32 svcack;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TS3F35_INFO
	{
		/// <summary>
		/// Holds three separate count-and-pointer pairs, for attributes, remove instructions and
		/// place instructions.
		/// </summary>
		public IntPtr jobaction;
		public IntPtr podid;
		public Int32 in_ptn;
		public Int32 out_ptn;
		public Int32 attr_count;
		public IntPtr attr_list;
		public Int32 remove_inst_count;
		public IntPtr remove_inst_list;
		public Int32 place_inst_count;
		public IntPtr place_inst_list;
	}
	//
	public struct TS3F36_ERR_INFO
	{
		public Int32 rpmack;
		public Int32 err_count;
		public IntPtr err_list;
	}
	//
	public struct TSLOT_INFO
	{
		public Int32 status;
		public Int32 slotid;
		public IntPtr mid;
		public IntPtr substid;
		public IntPtr substloc;
	}
	//
	public struct TSPOOL_ERR_INFO
	{
		public Int32 rsack;
		public Int32 err_count;
		public IntPtr stre_list;
	}
	//
	public struct TSPOOL_INFO
	{
		public Int32 s_count;
		public IntPtr stre_list;
	}
	//
	public struct TSPOOL_TAB
	{
		public Int32 f_count;
		public IntPtr func_list;
	}
	//
	public struct TSTRE_ERR_INFO
	{
		/// <summary>
		/// A single f_count is declared for both func_list and func_err.
		/// </summary>
		public Int32 strack;
		public Int32 stream;
		public Int32 f_count;
		public IntPtr func_list;
		public IntPtr func_err;
	}
	//
	public struct TSTRE_INFO
	{
		public Int32 stream;
		public Int32 f_count;
		public IntPtr func_list;
	}
	//
	public struct TSUBST_INFO
	{
		/// <summary>
		/// Eight pointer fields, substid through subst_pos_in_batch, precede seven Int32 values,
		/// and hist is a single pointer at the end.
		/// </summary>
		public Int32 index;
		public Int32 state;
		public IntPtr substid;
		public IntPtr acquiredID;
		public IntPtr lotID;
		public IntPtr subst_locID;
		public IntPtr subst_source;
		public IntPtr subst_destination;
		public IntPtr batch_locID;
		public IntPtr subst_pos_in_batch;
		public Int32 substIDstatus;
		public Int32 material_status;
		public Int32 subst_proc_state;
		public Int32 subst_state;
		public Int32 subst_loc_state;
		public Int32 subst_usage;
		public Int32 subst_type;
		public IntPtr hist;
	}
	//
	public struct TSUBST_LOC_HIST
	{
		public Int32 hist_count;
		public IntPtr subst_locID;
		public IntPtr TimeIn;
		public IntPtr TimeOut;
	}
	//
	public struct TSV_INFO
	{
		/// <summary>
		/// Identical in field types and order to TEC_INFO and TV_INFO; only the first field's name
		/// differs.
		/// </summary>
		public UInt32 svid;
		public IntPtr name;
		public Byte format;
		public Int32 asize;
		public Int32 min_asize;
		public Int32 max_asize;
		public IntPtr val;
		public IntPtr min;
		public IntPtr max;
		public IntPtr nominal;
		public IntPtr units;
		public Int32 lmt_state;
		public Int32 c_limitid;
		public Int32 lmt_dir;
		public Int32 limitid_count;
		public IntPtr limitid_list;
		public Int32 ce_count;
		public IntPtr ce_name;
		public IntPtr ceid;
		public Int32 count;
		public IntPtr valx;
		public IntPtr capt;
		public IntPtr old_min;
		public IntPtr old_max;
		public SYSTEMTIME tstamp;
	}
	//
	public struct TSV_NAME
	{
		public UInt32 svid;
		public IntPtr name;
		public IntPtr units;
	}
	//
	public struct TSV_NAME_LIST
	{
		public Int32 count;
		public IntPtr name_list;
	}
	//
	public struct TTERMTEXT_INFO
	{
		public Int32 tid;
		public Int32 text_count;
		public IntPtr text_list;
		public Int32 ackc10;
	}
	//
	public struct TTEXT_DLIST
	{
		public Int32 count;
		public IntPtr id_list;
		public IntPtr name_list;
	}
	//
	public struct TTRACE_DATA
	{
		public IntPtr trid;
		public Int32 format;
		public Int32 asize;
		public Int32 smpln;
		/// <summary>
		/// stime is a pointer, not an inline SYSTEMTIME as in the *_INFO value structs.
		/// </summary>
		public IntPtr stime;
		public Int32 count;
		public IntPtr sv_list;
	}
	//
	public struct TTRACE_INFO
	{
		public Int32 index;
		public Int32 state;
		public IntPtr name;
		public IntPtr trid;
		public Int32 format;
		public Int32 asize;
		public Int32 max_asize;
		public IntPtr dsper;
		public Int32 dsper_time;
		public Int32 totsmp;
		/// <summary>
		/// The total and group-size values each carry their own Int32 format and size pair,
		/// alongside the trace's main format and asize.
		/// </summary>
		public Int32 tot_fmt;
		public Int32 tot_asize;
		public Int32 repgsz;
		public Int32 gsz_fmt;
		public Int32 gsz_asize;
		public Int32 svid_count;
		public IntPtr svid_list;
	}
	//
	public struct TTRACE_SV
	{
		public Int32 format;
		public Int32 asize;
		public IntPtr sv;
	}
	//
	public struct TVLIMIT_EVENT_INFO
	{
		public UInt32 vid;
		public IntPtr value;
		public Int32 limitid;
		public Int32 dir;
	}
	//
	public struct TVLIMIT_ID_INFO
	{
		public Int32 limit_id;
		public IntPtr upperdb;
		public IntPtr lowerdb;
	}
	//
	public struct TVLIMIT_INFO
	{
		public UInt32 vid;
		public Int32 limit_count;
		public IntPtr limitid_list;
	}
	//
	public struct TVLIMIT_LIST
	{
		public Int32 vid_count;
		public IntPtr limit_list;
	}
	//
	public struct TVOID_LIST
	{
		public Int32 count;
		public IntPtr void_list;
	}
	//
	public struct TV_CONTENT
	{
		public UInt32 vid;
		public Int32 format;
		public Int32 asize;
		public IntPtr dptr;
	}
	//
	public struct TV_INFO
	{
		/// <summary>
		/// Third struct with the TEC_INFO and TSV_INFO layout, including the Byte format padding
		/// and the inline tstamp.
		/// </summary>
		public UInt32 vid;
		public IntPtr name;
		public Byte format;
		public Int32 asize;
		public Int32 min_asize;
		public Int32 max_asize;
		public IntPtr val;
		public IntPtr min;
		public IntPtr max;
		public IntPtr nominal;
		public IntPtr units;
		public Int32 lmt_state;
		public Int32 c_limitid;
		public Int32 lmt_dir;
		public Int32 limitid_count;
		public IntPtr limitid_list;
		public Int32 ce_count;
		public IntPtr ce_name;
		public IntPtr ceid;
		public Int32 count;
		public IntPtr valx;
		public IntPtr capt;
		public IntPtr old_min;
		public IntPtr old_max;
		public SYSTEMTIME tstamp;
	}
	//
	public struct TV_VALUE
	{
		/// <summary>
		/// Same id-format-size-pointer shape as TV_CONTENT, whose pointer field is named dptr.
		/// </summary>
		public UInt32 vid;
		public Int32 format;
		public Int32 asize;
		public IntPtr value;
	}
	//
	public struct TV_VALUE_LIST
	{
		public Int32 count;
		public IntPtr vv_list;
	}
	//
	public struct T_ICODE_NAME
	{
		public Int32 icode;
		/// <summary>
		/// A managed String rather than an IntPtr; with no CharSet given, it is marshaled as ANSI
		/// text when the struct crosses to native code.
		/// </summary>
		public String iname;
	}
	//
	public struct TENG_INFO
	{
		/// <summary>
		/// Five Int32 fields and no pointers, so the struct is 20 bytes on every platform.
		/// </summary>
		public Int32 t3;
		public Int32 t5;
		public Int32 t6;
		public Int32 t7;
		public Int32 t8;
	}
	//
	public struct TSV_VALUE_LONG
	{
		/// <summary>
		/// A single 64-bit signed value, 8 bytes.
		/// </summary>
		public Int64 value;
	}
	//
	public struct TSV_GET_LONGEST
	{
		/// <summary>
		/// Two Int32 fields ahead of the pointer, so value starts at offset 8 on 64-bit with no
		/// padding.
		/// </summary>
		public Int32 format;
		public Int32 size;
		public IntPtr value;
	}
	//==============================
}

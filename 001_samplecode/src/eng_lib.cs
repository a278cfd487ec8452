/*
 * Declares static wrappers in eng_lib for MonEngDll.dll and for a few USER32 and kernel32
 * functions. Callers reach native code by calling these members directly, and nothing here keeps
 * state between calls. Every MonEngDll import names an x86 stdcall-decorated symbol of the form
 * _Name@N, where N is the number of argument bytes the caller pushes; most parameters fill one
 * 4-byte slot, so _DshDecodeS2F23@8 takes two. Many functions are declared more than once under
 * the same entry point with byte[], string, StringBuilder, IntPtr, Int32 or ref parameters, which
 * lets C# overload resolution choose how a value is marshalled while the native function still
 * receives the same slot. Other same-named overloads bind to distinct Ext or H symbols. The only
 * managed logic is WaitForSingleObject, which narrows a 64-bit timeout to the 32 bits kernel32
 * accepts.
 */
using System;
using System.Runtime.InteropServices;


namespace ZalvaLin {
    

    /// <summary>
    /// eng_lib DLL Import Declarations
    /// </summary>
    public partial class eng_lib {

        [DllImport("MonEngDll.dll", EntryPoint = "_DH_set_monitor_flag@4", CharSet = CharSet.Ansi)]
        public static extern void DH_set_monitor_flag(Int32 em_flag);
        [DllImport("MonEngDll.dll", EntryPoint = "_DH_get_monitor_flag@0", CharSet = CharSet.Ansi)]
        public static extern Int32 DH_get_monitor_flag();
        /// <summary>
        /// Same shape as the getter above, with no arguments and an Int32 result; the two are
        /// separate native symbols and can return different values.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DH_ck_monitor_flag@0", CharSet = CharSet.Ansi)]
        public static extern Int32 DH_ck_monitor_flag();
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeVidList@28", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeVidList(ref DSHMSG smsg, Int32 s, Int32 f, byte[] buff, Int32 bufflen, ref UInt32 list, Int32 count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeVarValMsg@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeVarValMsg(ref DSHMSG smsg, ref TV_VALUE_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeVarValMsg@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeVarValMsg(ref DSHMSG smsg, Int32 s, Int32 f, byte[] buff, Int32 bufflen, ref TV_VALUE_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTV_VALUE_LIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTV_VALUE_LIST(ref TV_VALUE_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTV_VALUE_LIST@8", CharSet = CharSet.Ansi)]
        public static extern void DshInitTV_VALUE_LIST(ref TV_VALUE_LIST list, Int32 count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTV_VALUE_LIST@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTV_VALUE_LIST(ref TV_VALUE_LIST list, UInt32 vid, Int32 fmt, Int32 asize, byte[] value);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTV_VALUE_LIST@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTV_VALUE_LIST(ref TV_VALUE_LIST list, UInt32 vid, Int32 fmt, Int32 asize, IntPtr value);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeEcNameMsg@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeEcNameMsg(ref DSHMSG smsg, ref TEC_NAME_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeEcNameMsg@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeEcNameMsg(ref DSHMSG smsg, Int32 s, Int32 f, byte[] buff, Int32 bufflen, ref TEC_NAME_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTEC_NAME_LIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTEC_NAME_LIST(ref TEC_NAME_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeSvNameMsg@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeSvNameMsg(ref DSHMSG smsg, ref TSV_NAME_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeSvNameMsg@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeSvNameMsg(ref DSHMSG smsg, Int32 s, Int32 f, byte[] buff, Int32 bufflen, ref TSV_NAME_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTSV_NAME_LIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTSV_NAME_LIST(ref TSV_NAME_LIST list);
		[DllImport("MonEngDll.dll", EntryPoint = "_DshGetTV_VALUE_LIST_vid@16", CharSet = CharSet.Ansi)]
        public static extern UInt32 DshGetTV_VALUE_LIST_vid(ref TV_VALUE_LIST list, Int32 v_order, ref Int32 fmt, ref Int32 asize);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTV_VALUE_LIST_vid@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTV_VALUE_LIST_vid(ref TV_VALUE_LIST list, Int32 v_order, UInt32 vid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTV_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTV_INFO(ref TV_INFO info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS2F23@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS2F23(ref DSHMSG smsg, ref TTRACE_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS2F23Response@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS2F23Response(Int32 tiaack, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS2F23@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS2F23(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TTRACE_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTTRACE_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTTRACE_INFO(ref TTRACE_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTTRACE_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTTRACE_INFO(ref TTRACE_INFO pinfo, ref TTRACE_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetupDsper@4", CharSet = CharSet.Ansi)]
        public static extern void DshSetupDsper(ref TTRACE_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCheckTraceSV@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCheckTraceSV(ref TTRACE_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTTRACE_INFO@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshInitTTRACE_INFO(ref TTRACE_INFO info, byte[] trid, byte[] dsper, Int32 totsmp, Int32 repgsz, Int32 svid_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTTRACE_INFO@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshInitTTRACE_INFO(ref TTRACE_INFO info, string trid, string dsper, Int32 totsmp, Int32 repgsz, Int32 svid_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTTRACE_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTTRACE_INFO(ref TTRACE_INFO info, Int32 order, UInt32 svid);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshDsperToBin@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDsperToBin(string dsper);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS2F33@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS2F33(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TRP_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS2F33@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS2F33(ref DSHMSG smsg, ref TRP_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRP_LIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRP_LIST(ref TRP_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRP_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRP_INFO(ref TRP_INFO list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS2F35@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS2F35(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TCE_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS2F35@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS2F35(ref DSHMSG smsg, ref TCE_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTCE_LIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTCE_LIST(ref TCE_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTCE_LIST@8", CharSet = CharSet.Ansi)]
        public static extern void DshInitTCE_LIST(ref TCE_LIST list, Int32 count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTCE_LINK@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshInitTCE_LINK(ref TCE_LIST list, Int32 ce_order, UInt32 ceid, Int32 rp_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTCE_LINK@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTCE_LINK(ref TCE_LIST list, Int32 ce_order, UInt32 rpid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTRP_LIST@8", CharSet = CharSet.Ansi)]
        public static extern void DshInitTRP_LIST(ref TRP_LIST list, Int32 count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTRP_LINK@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshInitTRP_LINK(ref TRP_LIST list, Int32 rp_order, UInt32 rpid, Int32 rp_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTRP_LINK@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTRP_LINK(ref TRP_LIST list, Int32 rp_order, UInt32 vid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTCE_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTCE_INFO(ref TCE_INFO info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS2F37@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS2F37(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref UInt32 list, Int32 count, Int32 ceed);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS2F37@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS2F37(ref DSHMSG smsg, ref UInt32 list, ref Int32 count, ref Int32 ceed);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS2F41@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS2F41(ref DSHMSG smsg, ref TRCMD_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS2F41@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS2F41(ref DSHMSG smsg, byte[] buffer, Int32 bufflen, ref TRCMD_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRCMD_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRCMD_INFO(ref TRCMD_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRCMD_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRCMD_ERR_INFO(ref TRCMD_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS2F41Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS2F41Response(ref TRCMD_INFO info, ref TRCMD_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS2F41HResponse@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS2F41HResponse(ref TRCMD_HERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTRCMD_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTRCMD_INFO(ref TRCMD_INFO dinfo, ref TRCMD_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTRCMD_ERR_INFO@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshInitTRCMD_ERR_INFO(ref TRCMD_INFO info, ref TRCMD_ERR_INFO erinfo, Int32 hcack, Int32 err_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRCMD_ERR_PARA@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRCMD_ERR_PARA(ref TRCMD_INFO info, ref TRCMD_ERR_INFO erinfo, Int32 order, Int32 cpack);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS2F42@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS2F42(ref DSHMSG smsg, ref TRCMD_HERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRCMD_HERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRCMD_HERR_INFO(ref TRCMD_HERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTRCMD_HERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTRCMD_HERR_INFO(ref TRCMD_HERR_INFO info, Int32 hcack, Int32 err_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRCMD_HERR_PARA@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRCMD_HERR_PARA(ref TRCMD_HERR_INFO info, Int32 order, string cpname, Int32 cpack);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTRCMD_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTRCMD_INFO(ref TRCMD_INFO info, byte[] rcmd, Int32 cp_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTRCMD_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTRCMD_INFO(ref TRCMD_INFO info, string rcmd, Int32 cp_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTRCMD_INFO@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTRCMD_INFO(ref TRCMD_INFO info, byte[] cp_name, Int32 fmt, Int32 asize, byte[] cp_val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTRCMD_INFO@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTRCMD_INFO(ref TRCMD_INFO info, string cp_name, Int32 fmt, Int32 asize, IntPtr cp_val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTRCMD_PARA@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTRCMD_PARA(ref TRCMD_INFO info, Int32 order, Int32 fmt, Int32 asize, byte[] cp_val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTRCMD_PARA@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTRCMD_PARA(ref TRCMD_INFO info, Int32 order, Int32 fmt, Int32 asize, IntPtr cp_val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS2F43@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS2F43(ref DSHMSG smsg, ref TSPOOL_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTSPOOL_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTSPOOL_INFO(ref TSPOOL_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTSPOOL_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTSPOOL_INFO(ref TSPOOL_INFO pinfo, ref TSPOOL_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS2F43Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS2F43Response(ref TSPOOL_INFO info, ref TSPOOL_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// The overload without a TSPOOL_INFO binds to a different native symbol,
        /// _DshMakeS2F43ResponseExt@16 (four slots). Which one runs depends on whether the caller
        /// passes the info struct.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS2F43ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS2F43Response(ref TSPOOL_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS2F43@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS2F43(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TSPOOL_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_EncodeSpoolMsg@8", CharSet = CharSet.Ansi)]
        public static extern Int32 EncodeSpoolMsg(ref DSHMSG smsg, ref TSPOOL_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTSPOOL_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTSPOOL_ERR_INFO(ref TSPOOL_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTSPOOL_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTSPOOL_ERR_INFO(ref TSPOOL_ERR_INFO info, Int32 rsack, Int32 err_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTSPOOL_ERR_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTSPOOL_ERR_INFO(ref TSPOOL_ERR_INFO info, ref TSTRE_ERR_INFO errinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTSTRE_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTSTRE_ERR_INFO(ref TSTRE_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTSTRE_ERR_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTSTRE_ERR_INFO(ref TSTRE_ERR_INFO pinfo, Int32 strack, Int32 stream, Int32 f_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTSTRE_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTSTRE_ERR_INFO(ref TSTRE_ERR_INFO info, Int32 f_code, Int32 func_err);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTSPOOL_INFO@8", CharSet = CharSet.Ansi)]
        public static extern void DshInitTSPOOL_INFO(ref TSPOOL_INFO info, Int32 s_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTSPOOL_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTSPOOL_INFO(ref TSPOOL_INFO info, ref TSTRE_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTSTRE_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTSTRE_INFO(ref TSTRE_INFO pinfo, Int32 stream, Int32 f_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTSTRE_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTSTRE_INFO(ref TSTRE_INFO info, Int32 f_code);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTSTRE_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTSTRE_INFO(ref TSTRE_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS2F44@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS2F44(ref DSHMSG smsg, ref TSPOOL_ERR_INFO erinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeLimit@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeLimit(ref DSHMSG smsg, ref TLIMIT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTLIMIT_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTLIMIT_INFO(ref TLIMIT_INFO pinfo, ref TLIMIT_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeLimit@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeLimit(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TLIMIT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTLIMIT_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTLIMIT_INFO(ref TLIMIT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS2F45@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS2F45(ref DSHMSG smsg, ref TLIMIT_LIST info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS2F45@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS2F45(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TLIMIT_LIST info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTLIMIT_LIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTLIMIT_LIST(ref TLIMIT_LIST info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTLIMIT_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTLIMIT_ERR_INFO(ref TLIMIT_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTLIMIT_LIST@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTLIMIT_LIST(ref TLIMIT_LIST pinfo, ref TLIMIT_LIST sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS2F45Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS2F45Response(ref TLIMIT_LIST info, ref TLIMIT_ERR_LIST erlist, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// Binds to _DshMakeS2F45ResponseExt@16, which takes only the error list; overload
        /// resolution picks it whenever no TLIMIT_LIST argument is given.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS2F45ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS2F45Response(ref TLIMIT_ERR_LIST erlist, ref DSHMSG smsg, byte[] buff, Int32 buff_size);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS2F46@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS2F46(ref DSHMSG smsg, ref TLIMIT_ERR_LIST erlist);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTLIMIT_ERR_LIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTLIMIT_ERR_LIST(ref TLIMIT_ERR_LIST info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTLIMIT_ERR_LIST@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTLIMIT_ERR_LIST(ref TLIMIT_ERR_LIST list, Int32 vlaack, Int32 err_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTLIMIT_ERR_LIST@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTLIMIT_ERR_LIST(ref TLIMIT_ERR_LIST list, ref TLIMIT_ERR_INFO errinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTLIMIT_ERR_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTLIMIT_ERR_INFO(ref TLIMIT_ERR_INFO pinfo, UInt32 vid, Int32 lvack, Int32 lmt_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTLIMIT_ERR_ID@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTLIMIT_ERR_ID(ref TLIMIT_ERR_INFO pinfo, Int32 limit_id, Int32 limitack);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTLIMIT_INFO@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitTLIMIT_INFO(ref TLIMIT_INFO info, UInt32 vid, Int32 fmt, Int32 asize, Int32 count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTLIMIT_INFO@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTLIMIT_INFO(ref TLIMIT_INFO info, Int32 limit_id, byte[] upperdb, byte[] lowerdb);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTLIMIT_INFO@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTLIMIT_INFO(ref TLIMIT_INFO info, Int32 limit_id, IntPtr upperdb, IntPtr lowerdb);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTLIMIT_LIST@8", CharSet = CharSet.Ansi)]
        public static extern void DshInitTLIMIT_LIST(ref TLIMIT_LIST list, Int32 count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTLIMIT_LIST@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTLIMIT_LIST(ref TLIMIT_LIST list, ref TLIMIT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS2F48@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS2F48(ref DSHMSG smsg, ref TLIMIT_RSP_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTLIMIT_RSP_LIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTLIMIT_RSP_LIST(ref TLIMIT_RSP_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTVLIMIT_EVENT_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTVLIMIT_EVENT_INFO(ref TVLIMIT_EVENT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTVLIMIT_EVENT_INFO@8", CharSet = CharSet.Ansi)]
        public static extern void DshCopyTVLIMIT_EVENT_INFO(ref TVLIMIT_EVENT_INFO dinfo, ref TVLIMIT_EVENT_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS2F49@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS2F49(ref DSHMSG smsg, ref TERCMD_INFO info);
        /// <summary>
        /// smsg, buff, bufflen and info. The buffer goes as a bare pointer, so bufflen must stay
        /// within buff.Length.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS2F49@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS2F49(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TERCMD_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTERCMD_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTERCMD_INFO(ref TERCMD_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeEnRCmdPara@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeEnRCmdPara(ref TERCMD_PARA pinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTERCMD_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTERCMD_ERR_INFO(ref TERCMD_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTERCMD_HERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTERCMD_HERR_INFO(ref TERCMD_HERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS2F49Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS2F49Response(ref TERCMD_INFO info, ref TERCMD_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// This overload binds to _DshMakeS2F49ResponseH@16 and takes a TERCMD_HERR_INFO in place
        /// of the info/erinfo pair.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS2F49ResponseH@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS2F49Response(ref TERCMD_HERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTERCMD_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTERCMD_INFO(ref TERCMD_INFO dinfo, ref TERCMD_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTERCMD_ERR_INFO@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshInitTERCMD_ERR_INFO(ref TERCMD_INFO info, ref TERCMD_ERR_INFO erinfo, Int32 hcack, Int32 err_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTERCMD_ERR_PARA@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTERCMD_ERR_PARA(ref TERCMD_INFO info, ref TERCMD_ERR_INFO erinfo, Int32 order, Int32 cepack);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTERCMD_HERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshInitTERCMD_HERR_INFO(ref TERCMD_HERR_INFO erinfo, Int32 hcack, Int32 err_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTERCMD_HERR_PARA@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTERCMD_HERR_PARA(ref TERCMD_HERR_INFO erinfo, Int32 order, string cpname, Int32 cepack);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTERCMD_HERR_PARA@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTERCMD_HERR_PARA(ref TERCMD_HERR_INFO erinfo, Int32 order, byte[] cpname, Int32 cepack);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTERCMD_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTERCMD_INFO(ref TERCMD_INFO info, byte[] objspec, byte[] rcmd, Int32 cp_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTERCMD_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTERCMD_INFO(ref TERCMD_INFO info, string objspec, string rcmd, Int32 cp_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTERCMD_INFO_PARA@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTERCMD_INFO_PARA(ref TERCMD_INFO info, byte[] cp_name, Int32 fmt, Int32 asize, byte[] cp_val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTERCMD_INFO_PARA@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTERCMD_INFO_PARA(ref TERCMD_INFO info, string cp_name, Int32 fmt, Int32 asize, IntPtr cp_val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTERCMD_PARA_VAL@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTERCMD_PARA_VAL(ref TERCMD_INFO info, Int32 pindex, Int32 vindex, Int32 fmt, Int32 asize, byte[] cp_val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTERCMD_PARA_VAL@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTERCMD_PARA_VAL(ref TERCMD_INFO info, Int32 pindex, Int32 vindex, Int32 fmt, Int32 asize, IntPtr cp_val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTERCMD_PARA_EXT@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTERCMD_PARA_EXT(ref TERCMD_INFO info, byte[] cp_name, Int32 pindex, Int32 fmt, Int32 asize, byte[] cp_val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTERCMD_PARA_EXT@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTERCMD_PARA_EXT(ref TERCMD_INFO info, string cp_name, Int32 pindex, Int32 fmt, Int32 asize, IntPtr cp_val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetTERCMD_PARA@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetTERCMD_PARA(ref TERCMD_INFO info, Int32 pindex, byte[] cp_name, ref Int32 count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetTERCMD_PARA@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetTERCMD_PARA(ref TERCMD_INFO info, Int32 pindex, System.Text.StringBuilder cp_name, ref Int32 count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetTERCMD_PARA_VAL@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetTERCMD_PARA_VAL(ref TERCMD_INFO info, Int32 pindex, Int32 vindex, ref Int32 fmt, ref Int32 asize, byte[] cp_val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetTERCMD_PARA_VAL@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetTERCMD_PARA_VAL(ref TERCMD_INFO info, Int32 pindex, Int32 vindex, ref Int32 fmt, ref Int32 asize, IntPtr cp_val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetTERCMD_PARA_EXT@28", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetTERCMD_PARA_EXT(ref TERCMD_INFO info, Int32 pindex, Int32 pxindex, byte[] cp_name, ref Int32 fmt, ref Int32 asize, byte[] cp_val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetTERCMD_PARA_EXT@28", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetTERCMD_PARA_EXT(ref TERCMD_INFO info, Int32 pindex, Int32 pxindex, System.Text.StringBuilder cp_name, ref Int32 fmt, ref Int32 asize, IntPtr cp_val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetS3F17ActionObjectIndex@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetS3F17ActionObjectIndex(ref DSHMSG smsg);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS3F17@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS3F17(ref DSHMSG smsg, ref TCACT_INFO info);
        /// <summary>
        /// smsg, buff, bufflen and info; bufflen must stay within buff.Length.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS3F17@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS3F17(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TCACT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetContentMap@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetContentMap(ref DSHMSG smsg, ref TCACT_PARA info, Int32 count, byte[] buff);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetSlotMap@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetSlotMap(ref DSHMSG smsg, ref TCACT_PARA info, Int32 count, byte[] buff);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTCACT_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTCACT_INFO(ref TCACT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS3F17Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS3F17Response(ref TCACT_INFO info, ref TCACT_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// Binds to _DshMakeS3F17ResponseExt@16, which needs only the error info.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS3F17ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS3F17Response(ref TCACT_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTCACT_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTCACT_INFO(ref TCACT_INFO dinfo, ref TCACT_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTCACT_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTCACT_ERR_INFO(ref TCACT_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTCACT_CONTENT@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTCACT_CONTENT(ref TCACT_CONTENT cinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTCACT_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTCACT_ERR_INFO(ref TCACT_ERR_INFO errinfo, Int32 caack, Int32 errcount);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTCACT_ERR_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshPutTCACT_ERR_INFO(ref TCACT_ERR_INFO errinfo, Int32 order, Int32 errcode, byte[] errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTCACT_ERR_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshPutTCACT_ERR_INFO(ref TCACT_ERR_INFO errinfo, Int32 order, Int32 errcode, IntPtr errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTCACT_ERR_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshPutTCACT_ERR_INFO(ref TCACT_ERR_INFO errinfo, Int32 order, Int32 errcode, string errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTCACT_INFO@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitTCACT_INFO(ref TCACT_INFO info, Int32 action_x, byte[] carid, Int32 ptn, Int32 attr_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTCACT_INFO@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitTCACT_INFO(ref TCACT_INFO info, Int32 action_x, string carid, Int32 ptn, Int32 attr_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTCACT_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTCACT_INFO(ref TCACT_INFO info, ref TCACT_PARA attrdata);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeTCACT_PARA@12", CharSet = CharSet.Ansi)]
        public static extern void DshMakeTCACT_PARA(ref TCACT_PARA info, Int32 attr_x, Int32 attrdata);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeTCACT_PARA@12", CharSet = CharSet.Ansi)]
        public static extern void DshMakeTCACT_PARA(ref TCACT_PARA info, Int32 attr_x, string attrdata);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTCACT_CONTENT@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTCACT_CONTENT(ref TCACT_PARA info, Int32 order, byte[] lotid, byte[] substid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTCACT_CONTENT@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTCACT_CONTENT(ref TCACT_PARA info, Int32 order, string lotid, string substid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTCACT_SLOT_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTCACT_SLOT_INFO(ref TCACT_PARA info, Int32 order, Int32 mapdata);
        /// <summary>
        /// The return type is IntPtr rather than string because with a string return the marshaller
        /// would release the native pointer with CoTaskMemFree. Read the text with
        /// Marshal.PtrToStringAnsi.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetCaActionName@4", CharSet = CharSet.Ansi)]
        public static extern IntPtr DshGetCaActionName(Int32 index);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetCaActionName@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshSetCaActionName(Int32 index, byte[] name);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetCaActionName@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshSetCaActionName(Int32 index, string name);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetCaActionIndex@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetCaActionIndex(byte[] ca_action);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetCaActionIndex@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetCaActionIndex(string ca_action);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetCaAttrIdIndex@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetCaAttrIdIndex(byte[] attrid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetCaAttrIdIndex@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetCaAttrIdIndex(string attrid);
        /// <summary>
        /// Returns a native pointer; IntPtr keeps the marshaller from freeing it, as at
        /// DshGetCaActionName.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetCaAttrName@4", CharSet = CharSet.Ansi)]
        public static extern IntPtr DshGetCaAttrName(Int32 index);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetCaAttrName@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshSetCaAttrName(Int32 index, byte[] name);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetCaAttrName@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshSetCaAttrName(Int32 index, string name);
        //--S3F17,18
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTPOD_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTPOD_INFO(ref TPOD_INFO info, ref TPOD_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPOD_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPOD_INFO(ref TPOD_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitPodInfo@32", CharSet = CharSet.Ansi)]
        public static extern void DshInitPodInfo(ref TPOD_INFO info, byte[] podid, Int32 capacity, byte[] location, Int32 id_status, Int32 acc_status, Int32 lock_status, Int32 slotmap_status);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutPodSlotid@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutPodSlotid(ref TPOD_INFO info, Int32 order, byte[] slotid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutPodSlomap@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutPodSlomap(ref TPOD_INFO info, Int32 order, Int32 slotmap);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS3F17_Pod@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS3F17_Pod(ref DSHMSG smsg, ref TPACT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetPodContentMap@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetPodContentMap(ref DSHMSG smsg, ref TPACT_PARA info, Int32 count, byte[] buff);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetPodSlotMap@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetPodSlotMap(ref DSHMSG smsg, ref TPACT_PARA info, Int32 count, byte[] buff);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPACT_INFO_ALL@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPACT_INFO_ALL(ref TPACT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPACT_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPACT_INFO(ref TPACT_INFO info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS3F17ResponsePod@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS3F17ResponsePod(ref TPACT_INFO info, ref TCACT_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTPACT_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTPACT_INFO(ref TPACT_INFO info, ref TPACT_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPACT_CONTENTMAP@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPACT_CONTENTMAP(ref TPACT_CONTENTMAP cinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitPodContent@8", CharSet = CharSet.Ansi)]
        public static extern void DshInitPodContent(ref TPACT_CONTENTMAP info, Int32 count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutPodContent@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutPodContent(ref TPACT_CONTENTMAP info, Int32 order, byte[] slotid);
        /// <summary>
        /// smsg, buff, bufflen and info; bufflen must stay within buff.Length.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS3F17Pod@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS3F17Pod(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TPACT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutPodContentMap@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutPodContentMap(ref DSHMSG smsg, ref TPACT_INFO info, Int32 x);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutPodSlotMap@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutPodSlotMap(ref DSHMSG smsg, ref TPACT_INFO info, Int32 x);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS3F18Pod@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS3F18Pod(ref DSHMSG smsg, ref TCACT_ERR_INFO erinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPACT_INFO@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPACT_INFO(ref TPACT_INFO info, Int32 action_x, byte[] podid, Int32 ptn, Int32 attr_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTPACT_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTPACT_INFO(ref TPACT_INFO info, ref TPACT_PARA attrdata);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeTPACT_PARA@12", CharSet = CharSet.Ansi)]
        public static extern void DshMakeTPACT_PARA(ref TPACT_PARA para, Int32 attr_x, byte[] attrdata);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeTPACT_PARA@12", CharSet = CharSet.Ansi)]
        public static extern void DshMakeTPACT_PARA(ref TPACT_PARA para, Int32 attr_x, Int32 attrdata);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeTPACT_PARA@12", CharSet = CharSet.Ansi)]
        public static extern void DshMakeTPACT_PARA(ref TPACT_PARA para, Int32 attr_x, IntPtr attrdata);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTPACT_CONTENTMAP@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTPACT_CONTENTMAP(ref TPACT_PARA info, Int32 order, byte[] slotid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTPACT_SLOTMAP@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTPACT_SLOTMAP(ref TPACT_PARA info, Int32 order, Int32 mapdata);

        //--s3f25,26
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS3F25@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS3F25(ref DSHMSG smsg, ref TPORT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPORT_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPORT_INFO(ref TPORT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS3F25Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS3F25Response(ref TPORT_INFO info, ref TCACT_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// Binds to _DshMakeS3F25ResponseExt@16, which needs no TPORT_INFO.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS3F25ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS3F25Response(ref TCACT_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTPORT_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTPORT_INFO(ref TPORT_INFO dinfo, ref TPORT_INFO sinfo);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS3F25@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS3F25(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TPORT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS3F26@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS3F26(ref DSHMSG smsg, ref TCACT_ERR_INFO erinfo);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPORT_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPORT_INFO(ref TPORT_INFO info, byte[] paction, Int32 ptn, Int32 para_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPORT_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPORT_INFO(ref TPORT_INFO info, string paction, Int32 ptn, Int32 para_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTPORT_INFO@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTPORT_INFO(ref TPORT_INFO info, byte[] pname, Int32 fmt, Int32 asize, byte[] pval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTPORT_INFO@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTPORT_INFO(ref TPORT_INFO info, string pname, Int32 fmt, Int32 asize, IntPtr pval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS3F23@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS3F23(ref DSHMSG smsg, ref TPORTG_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS3F23@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS3F23(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TPORTG_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPORTG_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPORTG_INFO(ref TPORTG_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS3F23Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS3F23Response(ref TPORTG_INFO info, ref TCACT_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// Binds to _DshMakeS3F23ResponseExt@16.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS3F23ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS3F23Response(ref TCACT_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTPORTG_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTPORTG_INFO(ref TPORTG_INFO dinfo, ref TPORTG_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPORTG_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPORTG_INFO(ref TPORTG_INFO info, byte[] paction, byte[] group_name, Int32 para_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPORTG_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPORTG_INFO(ref TPORTG_INFO info, string paction, string group_name, Int32 para_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTPORTG_INFO@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTPORTG_INFO(ref TPORTG_INFO info, byte[] pname, Int32 fmt, Int32 asize, byte[] pval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTPORTG_INFO@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTPORTG_INFO(ref TPORTG_INFO info, string pname, Int32 fmt, Int32 asize, IntPtr pval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS3F27@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS3F27(ref DSHMSG smsg, ref TACCESS_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTACCESS_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTACCESS_INFO(ref TACCESS_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS3F27Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS3F27Response(ref TACCESS_INFO info, ref TACCESS_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// Binds to _DshMakeS3F27ResponseExt@16.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS3F27ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS3F27Response(ref TACCESS_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTACCESS_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTACCESS_INFO(ref TACCESS_INFO dinfo, ref TACCESS_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTACCESS_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTACCESS_ERR_INFO(ref TACCESS_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTACCESS_ERR_INFO@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshInitTACCESS_ERR_INFO(ref TACCESS_ERR_INFO errinfo, ref TACCESS_INFO info, Int32 caack, Int32 errcount);
        /// <summary>
        /// Same managed name, but a different symbol: _DshInitTACCESS_ERR_INFO_Ext@12 takes no
        /// TACCESS_INFO, so three slots.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTACCESS_ERR_INFO_Ext@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshInitTACCESS_ERR_INFO(ref TACCESS_ERR_INFO errinfo, Int32 caack, Int32 errcount);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTACCESS_ERR_INFO@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTACCESS_ERR_INFO(ref TACCESS_ERR_INFO errinfo, ref TACCESS_INFO info, Int32 order, Int32 errcode, byte[] errtext);
        /// <summary>
        /// Binds to _DshPutTACCESS_ERR_INFO_Ext@16: errinfo, port, errcode and an ANSI errtext,
        /// with no TACCESS_INFO. Choosing this overload changes both the native function and the
        /// meaning of the second Int32.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTACCESS_ERR_INFO_Ext@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTACCESS_ERR_INFO(ref TACCESS_ERR_INFO errinfo, Int32 port, Int32 errcode, string errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS3F27@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS3F27(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TACCESS_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS3F28@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS3F28(ref DSHMSG smsg, ref TACCESS_ERR_INFO erinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTACCESS_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTACCESS_INFO(ref TACCESS_INFO info, Int32 accessmode, Int32 port_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTACCESS_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTACCESS_INFO(ref TACCESS_INFO info, Int32 ptn);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS3F35@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS3F35(ref DSHMSG smsg, ref TS3F35_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTS3F35_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTS3F35_INFO(ref TS3F35_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTS3F35_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTS3F35_INFO(ref TS3F35_INFO dst, ref TS3F35_INFO src);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS3F35@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS3F35(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TS3F35_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS3F36@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS3F36(ref DSHMSG smsg, ref TS3F36_ERR_INFO erinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTS3F36_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTS3F36_ERR_INFO(ref TS3F36_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTS3F36_ERR_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTS3F36_ERR_INFO(ref TS3F36_ERR_INFO dinfo, ref TS3F36_ERR_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS3F35Response@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS3F35Response(ref TS3F36_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTS3F35_INFO@32", CharSet = CharSet.Ansi)]
        public static extern void DshInitTS3F35_INFO(ref TS3F35_INFO info, byte[] jobaction, byte[] podid, Int32 in_ptn, Int32 out_ptn, Int32 attr_count, Int32 remove_inst_count, Int32 place_inst_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTS3F35_INFO_ATTR_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTS3F35_INFO_ATTR_INFO(ref TS3F35_INFO info, ref TRTC_ATTR_INFO ainfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetTRTC_ATTR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshSetTRTC_ATTR_INFO(ref TRTC_ATTR_INFO info, Int32 attr_index, byte[] attrdata);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetTRTC_ATTR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshSetTRTC_ATTR_INFO(ref TRTC_ATTR_INFO info, Int32 attr_index, Int32 attrdata);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutS3F35_ContentMap@12", CharSet = CharSet.Ansi)]
        public static extern void DshPutS3F35_ContentMap(ref TRTC_ATTR_INFO info, Int32 order, byte[] slotid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutS3F35_SlotMap@12", CharSet = CharSet.Ansi)]
        public static extern void DshPutS3F35_SlotMap(ref TRTC_ATTR_INFO info, Int32 order, Int32 slotmap);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRTC_ATTR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRTC_ATTR_INFO(ref TRTC_ATTR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTRTC_REMOVE_INST_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTRTC_REMOVE_INST_INFO(ref TRTC_REMOVE_INST_INFO info, byte[] ret_id, byte[] inst, Int32 count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTRTC_REMOVE_INST_ATTR@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTRTC_REMOVE_INST_ATTR(ref TRTC_REMOVE_INST_INFO info, ref TRTC_ATTR_INFO ainfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRTC_REMOVE_INST_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRTC_REMOVE_INST_INFO(ref TRTC_REMOVE_INST_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTRTC_REMOVE_INST_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTRTC_REMOVE_INST_INFO(ref TS3F35_INFO info, ref TRTC_REMOVE_INST_INFO ainfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTRTC_REMOVE_INST_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTRTC_REMOVE_INST_INFO(ref TRTC_REMOVE_INST_INFO dst, ref TRTC_REMOVE_INST_INFO src);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRTC_PLACE_INST_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRTC_PLACE_INST_INFO(ref TRTC_PLACE_INST_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTRTC_PLACE_INST_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTRTC_PLACE_INST_INFO(ref TS3F35_INFO info, byte[] ret_id, byte[] inst);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTRTC_PLACE_INST_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTRTC_PLACE_INST_INFO(ref TRTC_PLACE_INST_INFO dst, ref TRTC_PLACE_INST_INFO src);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTRTC_ATTR_INFO@8", CharSet = CharSet.Ansi)]
        public static extern void DshCopyTRTC_ATTR_INFO(ref TRTC_ATTR_INFO dst, ref TRTC_ATTR_INFO src);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTS3F36_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTS3F36_ERR_INFO(ref TS3F36_ERR_INFO info, Int32 ack, Int32 err_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTS3F36_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTS3F36_ERR_INFO(ref TS3F36_ERR_INFO info, Int32 err_code, byte[] err_text);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS5F1@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS5F1(ref DSHMSG smsg, ref TAL_S5F1_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTAL_S5F1_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTAL_S5F1_INFO(ref TAL_S5F1_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS5F1Response@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS5F1Response(byte ackc5, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS5F6@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS5F6(ref DSHMSG smsg, ref TAL_S5F6_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTAL_S5F6_LIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTAL_S5F6_LIST(ref TAL_S5F6_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTAL_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTAL_INFO(ref TAL_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS6F1@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS6F1(ref DSHMSG smsg, ref TTRACE_DATA info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTTRACE_DATA@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTTRACE_DATA(ref TTRACE_DATA info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS6F1Response@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS6F1Response(byte ackc6, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS6F11@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS6F11(ref DSHMSG smsg, ref TCE_CONTENT info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS6F11@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS6F11(UInt32 ceid, Int32 dataid, ref DSHMSG smsg, IntPtr buff, Int32 buflen);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS6F13@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS6F13(ref DSHMSG smsg, ref TCE_CONTENT info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTCE_CONTENT@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTCE_CONTENT(ref TCE_CONTENT info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRP_CONTENT@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRP_CONTENT(ref TRP_CONTENT info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTV_CONTENT@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTV_CONTENT(ref TV_CONTENT info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS6F11Response@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS6F11Response(byte ackc6, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS6F13Response@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS6F13Response(byte ackc6, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitGetTCE_CONTENT@4", CharSet = CharSet.Ansi)]
        public static extern void DshInitGetTCE_CONTENT(ref TCE_CONTENT info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS6F20@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS6F20(ref DSHMSG smsg, UInt32 rpid, ref TRP_CONTENT info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS7F3@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS7F3(ref DSHMSG smsg, ref TPP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodePp@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodePp(ref DSHMSG smsg, ref TPP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPP_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPP_INFO(ref TPP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS7F3@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS7F3(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TPP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodePp@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodePp(ref DSHMSG smsg, ref TPP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS7F3Response@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS7F3Response(byte ackc7, ref DSHMSG smsg, byte[] buff, Int32 buff_size);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS7F1@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS7F1(ref DSHMSG smsg, ref TPPINQ_INFO pinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreePpInqInfo@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreePpInqInfo(ref TPPINQ_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS7F1Response@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS7F1Response(byte ppgnt, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTPP_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTPP_INFO(ref TPP_INFO pinfo, ref TPP_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTPPINQ_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTPPINQ_INFO(ref TPPINQ_INFO pinfo, ref TPPINQ_INFO sinfo);
        //--7,3xx
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS7F3XX@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS7F3XX(ref DSHMSG smsg, ref TPP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS7F3XX@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS7F3XX(ref DSHMSG smsg, ref TPP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitPpInfo@28", CharSet = CharSet.Ansi)]
        public static extern void DshInitPpInfo(ref TPP_INFO info, Int32 ppid_fmt, Int32 ppid_size, byte[] ppid, Int32 ppbody_fmt, Int32 ppbody_size, byte[] ppbody);
        /// <summary>
        /// The string overload binds to a different symbol, _DshInitPpInfoExt@12 (info, ppid and
        /// ppbody), and has no format or size arguments.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitPpInfoExt@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitPpInfo(ref TPP_INFO info, string ppid, string ppbody);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS7F20@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS7F20(ref DSHMSG smsg, ref TPPID_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPPID_LIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPPID_LIST(ref TPPID_LIST list);
        //--7,17
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS7F17@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS7F17(ref DSHMSG smsg, ref TPPID_LIST list);
        //--7,27
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS7F27@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS7F27(ref DSHMSG smsg, ref TPP_PVS_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPP_PVS_LIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPP_PVS_LIST(ref TPP_PVS_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS7F27@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS7F27(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TPP_PVS_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPP_PVS_LIST@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPP_PVS_LIST(ref TPP_PVS_LIST list, byte[] ppid, Int32 err_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPP_PVS_LIST@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPP_PVS_LIST(ref TPP_PVS_LIST list, string ppid, Int32 err_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTPP_PVS_LIST@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTPP_PVS_LIST(ref TPP_PVS_LIST list, Int32 ackc7a, Int32 seqnum, byte[] errw7);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTPP_PVS_LIST@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTPP_PVS_LIST(ref TPP_PVS_LIST list, Int32 ackc7a, Int32 seqnum, string errw7);
        //--7,29
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS7F29@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS7F29(ref DSHMSG smsg, ref Int32 length);

        //s7f5
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS7F5@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS7F5(ref DSHMSG smsg, byte[] ppid, Int32 buffsize);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS7F23@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS7F23(ref DSHMSG smsg, ref TFPP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeFpp@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeFpp(ref DSHMSG smsg, ref TFPP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTFPP_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTFPP_INFO(ref TFPP_INFO info, ref TFPP_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTFPP_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTFPP_INFO(ref TFPP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_FreeTFPP_CCODE@4", CharSet = CharSet.Ansi)]
        public static extern void FreeTFPP_CCODE(ref TFPP_CCODE info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS7F23Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS7F23Response(Int32 ackc7, ref TFPP_INFO info, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS7F23@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS7F23(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TFPP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeFpp@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeFpp(ref DSHMSG smsg, ref TFPP_INFO info);

        //fpp2
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS7F231@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS7F231(ref DSHMSG smsg, ref TFPP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS7F231@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS7F231(ref DSHMSG smsg, ref TFPP_INFO info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitFppInfo@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitFppInfo(ref TFPP_INFO info, string ppid, string mdln, string softrev, Int32 ccode_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitFppInfo@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitFppInfo(ref TFPP_INFO info, byte[] ppid, byte[] mdln, byte[] softrev, Int32 ccode_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutFppCCode@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutFppCCode(ref TFPP_INFO info, Int32 ccode_fmt, Int32 ccode_size, Int32 max_ccode_size, IntPtr ccode, Int32 ppara_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutFppCCode@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutFppCCode(ref TFPP_INFO info, Int32 ccode_fmt, Int32 ccode_size, Int32 max_ccode_size, byte[] ccode, Int32 ppara_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutFppPPara@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutFppPPara(ref TFPP_CCODE info, Int32 ppara_fmt, Int32 ppara_size, Int32 max_ppara_size, IntPtr ppara);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutFppPPara@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutFppPPara(IntPtr ccode_ptr, Int32 ppara_fmt, Int32 ppara_size, Int32 max_ppara_size, IntPtr ppara);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutFppPPara@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutFppPPara(ref TFPP_CCODE info, Int32 ppara_fmt, Int32 ppara_size, Int32 max_ppara_size, byte[] ppara);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutFppPParaInfo@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutFppPParaInfo(ref TFPP_INFO pinfo, Int32 index, Int32 ppara_fmt, Int32 ppara_size, Int32 max_ppara_size, IntPtr ppara);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutFppPParaInfo@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutFppPParaInfo(ref TFPP_INFO pinfo, Int32 index, Int32 ppara_fmt, Int32 ppara_size, Int32 max_ppara_size, byte[] ppara);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS7F25@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS7F25(ref DSHMSG smsg, byte[] ppid, Int32 buffsize);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS10F1@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS10F1(ref DSHMSG smsg, ref Int32 tid, byte[] text);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS10F1@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS10F1(ref DSHMSG smsg, ref Int32 tid, IntPtr text);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS10F3@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS10F3(ref DSHMSG smsg, ref Int32 tid, byte[] text);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS10F3@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS10F3(ref DSHMSG smsg, ref Int32 tid, IntPtr text);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS10F5@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS10F5(ref DSHMSG smsg, ref TTERMTEXT_INFO pinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS10F5@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS10F5(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TTERMTEXT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTTERMTEXT_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTTERMTEXT_INFO(ref TTERMTEXT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTTERMTEXT_INFO@8", CharSet = CharSet.Ansi)]
        public static extern void DshCopyTTERMTEXT_INFO(ref TTERMTEXT_INFO pinfo, ref TTERMTEXT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTTERMTEXT_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTTERMTEXT_INFO(ref TTERMTEXT_INFO info, Int32 tid, Int32 count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTTERMTEXT_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTTERMTEXT_INFO(ref TTERMTEXT_INFO info, byte[] text);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTTERMTEXT_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTTERMTEXT_INFO(ref TTERMTEXT_INFO info, string text);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS3F101@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS3F101(ref DSHMSG smsg, ref TCAR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeCar@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeCar(ref DSHMSG smsg, ref TCAR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS3F101@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS3F101(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TCAR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeCar@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeCar(ref DSHMSG smsg, ref TCAR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTCAR_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTCAR_INFO(ref TCAR_INFO info, ref TCAR_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTSLOT_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTSLOT_INFO(ref TSLOT_INFO dinfo, ref TSLOT_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTCAR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTCAR_INFO(ref TCAR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTSLOT_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTSLOT_INFO(ref TSLOT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCarInfo@32", CharSet = CharSet.Ansi)]
        public static extern void DshInitCarInfo(ref TCAR_INFO info, byte[] carid, byte[] usage, Int32 map_status, Int32 id_status, Int32 acc_status, byte[] location, Int32 slot_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCarInfo@32", CharSet = CharSet.Ansi)]
        public static extern void DshInitCarInfo(ref TCAR_INFO info, string carid, string usage, Int32 map_status, Int32 id_status, Int32 acc_status, string location, Int32 slot_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCarSlotInfo@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCarSlotInfo(ref TCAR_INFO info, ref TSLOT_INFO sinfo);
        /// <summary>
        /// A distinct symbol with the same two arguments as DshPutCarSlotInfo, so choosing between
        /// them is a matter of which native function runs, not of marshalling.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCarSlotInfoCopy@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCarSlotInfoCopy(ref TCAR_INFO info, ref TSLOT_INFO sinfo);
		[DllImport("MonEngDll.dll", EntryPoint = "_DshInitCarSlotInfo@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitCarSlotInfo(ref TSLOT_INFO sinfo, Int32 slotid, byte[] mid, byte[] substid, byte[] substloc);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCarSlotInfo@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitCarSlotInfo(ref TSLOT_INFO sinfo, Int32 slotid, string mid, string substid, string substloc);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCarContent@8", CharSet = CharSet.Ansi)]
        public static extern void DshInitCarContent(ref TCACT_CONTENT info, Int32 count);
		[DllImport("MonEngDll.dll", EntryPoint = "_DshPutCarContent@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCarContent(ref TCACT_CONTENT info, Int32 order, byte[] lotid, byte[] substid);

		//--s3f199
		[DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS3F199@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS3F199(ref DSHMSG smsg, ref TSUBST_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTSUBST_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTSUBST_INFO(ref TSUBST_INFO info, ref TSUBST_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTSUBST_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTSUBST_INFO(ref TSUBST_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTSUBST_LOC_HIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTSUBST_LOC_HIST(ref TSUBST_LOC_HIST sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshObjToSubstInfo@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshObjToSubstInfo(ref TOBJ_INFO info, ref TSUBST_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeLocHistory@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeLocHistory(ref DSHMSG smsg, ref TSUBST_LOC_HIST info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeLocHistory@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeLocHistory(ref DSHMSG smsg, ref TSUBST_LOC_HIST info, byte[] buff, Int32 length);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTSUBST_LOC_HIST@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTSUBST_LOC_HIST(ref TSUBST_LOC_HIST dinfo, ref TSUBST_LOC_HIST sinfo);
		[DllImport("MonEngDll.dll", EntryPoint = "_DshInitSubstInfo@64", CharSet = CharSet.Ansi)]
        public static extern void DshInitSubstInfo(ref TSUBST_INFO info, byte[] substid, byte[] acquiredID, byte[] lotID, byte[] subst_locID, 
                                                    byte[] subst_source, byte[] subst_destination, byte[] batch_locID, byte[] subst_pos_in_batch, 
                                                    Int32 substIDstatus, Int32 material_status, Int32 subst_proc_state, Int32 subst_state,
                                                    Int32 subst_loc_state, Int32 subst_usage, Int32 subst_type);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitSubstInfo@64", CharSet = CharSet.Ansi)]
        public static extern void DshInitSubstInfo(ref TSUBST_INFO info, string substid, string acquiredID, string lotID, string subst_locID, 
                                                    string subst_source, string subst_destination, string batch_locID, string subst_pos_in_batch, 
                                                    Int32 substIDstatus, Int32 material_status, Int32 subst_proc_state, Int32 subst_state,
                                                    Int32 subst_loc_state, Int32 subst_usage, Int32 subst_type);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutSubstLocHist@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutSubstLocHist(ref TSUBST_INFO info, byte[] loc, byte[] time_in, byte[] time_out);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutSubstLocHist@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutSubstLocHist(ref TSUBST_INFO info, string loc, string time_in, string time_out);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitSubstLocHist@8", CharSet = CharSet.Ansi)]
        public static extern void DshInitSubstLocHist(ref TSUBST_LOC_HIST info, Int32 count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddSubstLocHist@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddSubstLocHist(ref TSUBST_LOC_HIST info, byte[] loc, byte[] time_in, byte[] time_out);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddSubstLocHist@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddSubstLocHist(ref TSUBST_LOC_HIST info, string loc, string time_in, string time_out);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetSubstLocHist@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshSetSubstLocHist(ref TSUBST_INFO sinfo, Int32 h_count, ref TSUBST_LOC_HIST info);

        //--S14F1
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS14F1@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS14F1(ref DSHMSG smsg, ref TATTR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTATTR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTATTR_INFO(ref TATTR_INFO info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTOBJ_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTOBJ_ERR_INFO(ref TOBJ_ERR_INFO obj_errinfo, Int32 objack, Int32 errcount);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTOBJ_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTOBJ_ERR_INFO(ref TOBJ_ERR_INFO errinfo, Int32 errcode, byte[] errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTOBJ_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTOBJ_ERR_INFO(ref TOBJ_ERR_INFO errinfo, Int32 errcode, string errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTERR_INFO_LIST@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTERR_INFO_LIST(ref TERR_INFO erlist, int list_size, int errcode, byte[] errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTERR_INFO_LIST@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTERR_INFO_LIST(ref TERR_INFO erlist, int list_size, int errcode, string errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshPutTERR_INFO(ref TERR_INFO erinfo, Int32 errcode, byte[] errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshPutTERR_INFO(ref TERR_INFO erinfo, Int32 errcode, string errtext);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTERR_INFO_LIST@8", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTERR_INFO_LIST(ref TERR_INFO erlist, int list_size);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTERR_INFO(ref TERR_INFO erinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS14F9@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS14F9(ref DSHMSG smsg, ref TOBJ_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeObject@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeObject(ref DSHMSG smsg, ref TOBJ_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeMOStat@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeMOStat(ref DSHMSG smsg, ref TOBJ_ATTR_INFO ainfo, Int32 count, byte[] buff);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeMOSpec@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeMOSpec(ref DSHMSG smsg, ref TOBJ_ATTR_INFO info, Int32 count, byte[] buff);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodePrCtrlSpec@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodePrCtrlSpec(ref DSHMSG smsg, ref TOBJ_ATTR_INFO info, Int32 count, byte[] buff);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS14F9@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS14F9(ref DSHMSG smsg, byte[] buff, Int32 bufflen, byte[] pinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeObjAttr@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeObjAttr(ref DSHMSG smsg, ref TOBJ_INFO pinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTOBJ_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTOBJ_INFO(ref TOBJ_INFO info, ref TOBJ_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTOBJ_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTOBJ_INFO(ref TOBJ_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS14F9Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS14F9Response(ref TOBJ_INFO pinfo, ref TOBJ_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTOBJ_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTOBJ_ERR_INFO(ref TOBJ_ERR_INFO info);
        //--s14f11
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS14F11@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS14F11(ref DSHMSG smsg, ref TOBJ_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS14F11@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS14F11(ref DSHMSG smsg, byte[] buff, Int32 bufflen, byte[] pinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS14F11Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS14F11Response(ref TOBJ_INFO pinfo, ref TOBJ_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCjInfo@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitCjInfo(ref TOBJ_INFO info, byte[] objid, byte[] objspec, byte[] objtype, Int32 attr_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCjInfo@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitCjInfo(ref TOBJ_INFO info, string objid, string objspec, string objtype, Int32 attr_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjAttrInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjAttrInfo(ref TOBJ_INFO info, Int32 attr_index, IntPtr attr_info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjAttrInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjAttrInfo(ref TOBJ_INFO info, Int32 attr_index, string attr_info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjAttrInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjAttrInfo(ref TOBJ_INFO info, Int32 attr_index, Int32 attr_info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjAttrInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjAttrInfo(ref TOBJ_INFO info, Int32 attr_index, ref TCJ_TEXT_INFO attr_info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjAttrInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjAttrInfo(ref TOBJ_INFO info, Int32 attr_index, ref TVOID_LIST attr_info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjAttrInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjAttrInfo(ref TOBJ_INFO info, Int32 attr_index, ref TPAUSE_EVENT attr_info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjAttrInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjAttrInfo(ref TOBJ_INFO info, Int32 attr_index, ref TCTRL_SPEC attr_info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjAttrInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjAttrInfo(ref TOBJ_INFO info, Int32 attr_index, ref TPRJ_STATE_LIST attr_info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTMTRL_OUT_STAT@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTMTRL_OUT_STAT(ref TMTRL_OUT_STAT info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTMTRL_OUT_SPEC@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTMTRL_OUT_SPEC(ref TMTRL_OUT_SPEC info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTCTRL_SPEC@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTCTRL_SPEC(ref TCTRL_SPEC info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTCJ_TEXT_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTCJ_TEXT_INFO(ref TCJ_TEXT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeMtrlOutByStatus@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeMtrlOutByStatus(ref TVOID_LIST info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeMtrlOutSpec@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeMtrlOutSpec(ref TVOID_LIST info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeProcessingCtrlSpec@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeProcessingCtrlSpec(ref TVOID_LIST info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPAUSE_EVENT@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPAUSE_EVENT(ref TPAUSE_EVENT info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCjVoidList@8", CharSet = CharSet.Ansi)]
        public static extern void DshInitCjVoidList(ref TVOID_LIST info, Int32 void_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjVoidList@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjVoidList(ref TVOID_LIST info, byte[] void_info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjVoidList_TMTRL_OUT_STAT@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjVoidList_TMTRL_OUT_STAT(ref TVOID_LIST info, ref TMTRL_OUT_STAT void_info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjVoidList_TMTRL_OUT_SPEC@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjVoidList_TMTRL_OUT_SPEC(ref TVOID_LIST info, ref TMTRL_OUT_SPEC minfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjVoidList_TCTRL_SPEC@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjVoidList_TCTRL_SPEC(ref TVOID_LIST info, ref TCTRL_SPEC minfo);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCjTextInfo@8", CharSet = CharSet.Ansi)]
        public static extern void DshInitCjTextInfo(ref TCJ_TEXT_INFO info, Int32 text_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjTextInfo@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjTextInfo(ref TCJ_TEXT_INFO info, byte[] text);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjTextInfo@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjTextInfo(ref TCJ_TEXT_INFO info, string text);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCjMtrlOutByStatus@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitCjMtrlOutByStatus(ref TMTRL_OUT_STAT info, Int32 mtrl_status, byte[] carid, Int32 slot_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCjMtrlOutByStatus@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitCjMtrlOutByStatus(ref TMTRL_OUT_STAT info, Int32 mtrl_status, string carid, Int32 slot_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjMtrlOutByStatus@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjMtrlOutByStatus(ref TMTRL_OUT_STAT info, Int32 slotid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCjMtrlOutSpec@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitCjMtrlOutSpec(ref TMTRL_OUT_SPEC info, byte[] src_carid, Int32 src_slot_count, byte[] dst_carid, Int32 dst_slot_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCjMtrlOutSpec@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitCjMtrlOutSpec(ref TMTRL_OUT_SPEC info, string src_carid, Int32 src_slot_count, string dst_carid, Int32 dst_slot_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjMtrlOutSpec@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjMtrlOutSpec(ref TMTRL_OUT_SPEC info, Int32 src_slotid, Int32 dst_slotid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjMtrlOutSpecSrc@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjMtrlOutSpecSrc(ref TMTRL_OUT_SPEC info, Int32 src_slotid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjMtrlOutSpecDst@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjMtrlOutSpecDst(ref TMTRL_OUT_SPEC info, Int32 dst_slotid);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCjProcessCtrlSpec@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitCjProcessCtrlSpec(ref TCTRL_SPEC info, byte[] prjobid, Int32 ctrl_rule_count, Int32 out_rule_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCjProcessCtrlSpec@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitCjProcessCtrlSpec(ref TCTRL_SPEC info, string prjobid, Int32 ctrl_rule_count, Int32 out_rule_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjCtrlRuleInfo@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjCtrlRuleInfo(ref TCTRL_SPEC info, byte[] name, Int32 fmt, Int32 asize, byte[] value);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjCtrlRuleInfo@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjCtrlRuleInfo(ref TCTRL_SPEC info, string name, Int32 fmt, Int32 asize, IntPtr value);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjOutRuleInfo@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjOutRuleInfo(ref TCTRL_SPEC info, Int32 status, Int32 fmt, Int32 asize, byte[] value);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjOutRuleInfo@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjOutRuleInfo(ref TCTRL_SPEC info, Int32 status, Int32 fmt, Int32 asize, IntPtr value);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCjPRJobStatusList@8", CharSet = CharSet.Ansi)]
        public static extern void DshInitCjPRJobStatusList(ref TPRJ_STATE_LIST info, Int32 prj_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjPRJobStatus@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjPRJobStatus(ref TPRJ_STATE_LIST info, byte[] prjid, Int32 state);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjPRJobStatus@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjPRJobStatus(ref TPRJ_STATE_LIST info, string prjid, Int32 state);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitCjPauseEvent@8", CharSet = CharSet.Ansi)]
        public static extern void DshInitCjPauseEvent(ref TPAUSE_EVENT info, Int32 ce_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutCjPauseEvent@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutCjPauseEvent(ref TPAUSE_EVENT info, Int32 ceid);
      
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS14F10@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS14F10(ref DSHMSG smsg, ref TOBJ_S14_ERR_INFO erinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTOBJ_S14_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTOBJ_S14_ERR_INFO(ref TOBJ_S14_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTOBJ_ATTR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTOBJ_ATTR_INFO(ref TOBJ_ATTR_INFO ainfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeTOBJ_ATTR@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeTOBJ_ATTR(ref DSHMSG smsg, ref TOBJ_ATTR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS14F1XAttr@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS14F1XAttr(ref DSHMSG smsg, ref TOBJ_S14_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeTOBJ_ATTR_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeTOBJ_ATTR_INFO(ref DSHMSG smsg, ref TOBJ_ATTR_INFO ainfo); 
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS14F12@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS14F12(ref DSHMSG smsg, ref TOBJ_S14_ERR_INFO erinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeTERR_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeTERR_INFO(ref DSHMSG smsg, ref TERR_INFO erinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetObjTypeName@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshSetObjTypeName(Int32 index, byte[] name);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetObjTypeIndex@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetObjTypeIndex(byte[] objtype);
        /// <summary>
        /// Returns a native pointer; read it with Marshal.PtrToStringAnsi. An IntPtr return keeps
        /// the marshaller from freeing it.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetCjObjAttrIdByIndex@4", CharSet = CharSet.Ansi)]
        public static extern IntPtr DshGetCjObjAttrIdByIndex(Int32 index);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetCjObjAttrIdIndex@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetCjObjAttrIdIndex(string attrid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetObjAttrIdIndex@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetObjAttrIdIndex(byte[] attrid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetCjObjAttrIdName@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshSetCjObjAttrIdName(Int32 index,byte[] name);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetCjObjAttrIdName@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshSetCjObjAttrIdName(Int32 index, string name);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetCjCmdName@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshSetCjCmdName(Int32 index, byte[] name);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetCjCmdName@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshSetCjCmdName(Int32 index, string name);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetCjCmdIndex@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetCjCmdIndex(byte[] cmd);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetCjCmdIndex@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetCjCmdIndex(string cmd);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetSubstObjAttrIdName@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshSetSubstObjAttrIdName(Int32 index, byte[] name);

		[DllImport("MonEngDll.dll", EntryPoint = "_DshSetSubstCmdName@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshSetSubstCmdName(Int32 index, byte[] name);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetSubstCmdIndex@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetSubstCmdIndex(byte[] cmd);
		//--s14f19Rtc
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS14F19_Rtc@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS14F19_Rtc(ref DSHMSG smsg, ref TRACT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRACT_INFO_ALL@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRACT_INFO_ALL(ref TRACT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRACT_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRACT_INFO(ref TRACT_INFO info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS14F19_RtcResponse@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS14F19_RtcResponse(ref TRACT_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTRACT_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTRACT_INFO(ref TRACT_INFO dinfo, ref TRACT_INFO sinfo);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTRACT_INFO@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitTRACT_INFO(ref TRACT_INFO info, Int32 opid, byte[] objspec, Int32 action_index, Int32 spcount);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTRACT_INFO@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitTRACT_INFO(ref TRACT_INFO info, Int32 opid, string objspec, Int32 action_index, Int32 spcount);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRACT_PARA_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRACT_PARA_INFO(ref TRACT_INFO info, Int32 sp_index, byte[] spval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRACT_PARA_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRACT_PARA_INFO(ref TRACT_INFO info, Int32 sp_index, IntPtr spval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRACT_PARA_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRACT_PARA_INFO(ref TRACT_INFO info, Int32 sp_index, Int32 spval);
        /// <summary>
        /// smsg, buff, bufflen and info, with the buffer passed as a bare pointer bounded only by
        /// bufflen.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS14F19_Rtc@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS14F19_Rtc(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TRACT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS14F20_Rtc@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS14F20_Rtc(ref DSHMSG smsg, ref TRACT_ERR_INFO erinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRACT_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRACT_ERR_INFO(ref TRACT_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTRACT_ERR_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTRACT_ERR_INFO(ref TRACT_ERR_INFO info, ref TRACT_ERR_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTRACT_ERR_INFO@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitTRACT_ERR_INFO(ref TRACT_ERR_INFO erinfo, Int32 svcack, UInt32 linkid, Int32 sp_count, Int32 err_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRACT_ERR_INFO_PARA@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRACT_ERR_INFO_PARA(ref TRACT_ERR_INFO erinfo, Int32 sp_index, byte[] spval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRACT_ERR_INFO_PARA@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRACT_ERR_INFO_PARA(ref TRACT_ERR_INFO erinfo, Int32 sp_index, IntPtr spval);

		[DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRACT_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRACT_ERR_INFO(ref TRACT_ERR_INFO erinfo, Int32 errcode, byte[] errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTRTC_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTRTC_INFO(ref TRTC_INFO info, ref TRTC_INFO sinfo);
		[DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRTC_INFO_ALL@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRTC_INFO_ALL(ref TRTC_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRTC_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRTC_INFO(ref TRTC_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitRtcInfo@32", CharSet = CharSet.Ansi)]
        public static extern void DshInitRtcInfo(ref TRTC_INFO info, byte[] rtcid, Int32 expo_count, Int32 q_time, Int32 id_status, Int32 alloc_status, byte[] location, byte[] rtc_type);
        //--s14
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitSvcNameTab@0", CharSet = CharSet.Ansi)]
        public static extern void DshInitSvcNameTab();
        [DllImport("MonEngDll.dll", EntryPoint = "_DshTermSvcNameTab@0", CharSet = CharSet.Ansi)]
        public static extern void DshTermSvcNameTab();
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetSvcNameIndex@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetSvcNameIndex(byte[] ca_action);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetSvcName@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshSetSvcName(Int32 index, byte[] name);
		[DllImport("MonEngDll.dll", EntryPoint = "_DshInitSvParaNameTab@0", CharSet = CharSet.Ansi)]
        public static extern void DshInitSvParaNameTab();
        [DllImport("MonEngDll.dll", EntryPoint = "_DshTermSvParaNameTab@0", CharSet = CharSet.Ansi)]
        public static extern void DshTermSvParaNameTab();
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetSpNameIndex@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetSpNameIndex(byte[] attrid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetSpName@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshSetSpName(Int32 index, byte[] name);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS14F19@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS14F19(ref DSHMSG smsg, ref TS14F19_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTS14F19_INFO@8", CharSet = CharSet.Ansi)]
        public static extern void DshCopyTS14F19_INFO(ref TS14F19_INFO dinfo, ref TS14F19_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTS14F19_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTS14F19_INFO(ref TS14F19_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTGSV_PARA@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTGSV_PARA(ref TGSV_PARA pinfo);

		[DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS14F19Response@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS14F19Response(ref TS14F20_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTS14F20_ERR_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTS14F20_ERR_INFO(ref TS14F20_ERR_INFO dinfo, ref TS14F20_ERR_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTS14F19_INFO@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitTS14F19_INFO(ref TS14F19_INFO info, UInt32 opid, byte[] objspec, byte[] svcname, Int32 spcount);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTS14F19_SP_INFO@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTS14F19_SP_INFO(ref TS14F19_INFO info, byte[] spname, Int32 fmt, Int32 size, byte[] spval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTS14F20_ERR_INFO@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitTS14F20_ERR_INFO(ref TS14F20_ERR_INFO erinfo, Int32 svcack, UInt32 linkid, Int32 sp_count, Int32 err_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTS14F20_SP_INFO@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTS14F20_SP_INFO(ref TS14F20_ERR_INFO erinfo, byte[] spname, Int32 fmt, Int32 size, byte[] spval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTS14F20_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTS14F20_ERR_INFO(ref TS14F20_ERR_INFO erinfo, Int32 errcode, byte[] errtext);
        /// <summary>
        /// smsg, buff, bufflen and info; bufflen must stay within buff.Length.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS14F19@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS14F19(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TS14F19_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS14F20@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS14F20(ref DSHMSG smsg, ref TS14F20_ERR_INFO erinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTS14F20_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTS14F20_ERR_INFO(ref TS14F20_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS14F21@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS14F21(ref DSHMSG smsg, ref TS14F21_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTS14F21_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTS14F21_INFO(ref TS14F21_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTS14F21_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTS14F21_INFO(ref TS14F21_INFO dinfo, ref TS14F21_INFO sinfo);
        /// <summary>
        /// smsg, buff, bufflen and info, in buffer-before-struct order.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS14F21@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS14F21(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TS14F21_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS14F21Response@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS14F21Response(Int32 dataack, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTS14F21_INFO@24", CharSet = CharSet.Ansi)]
        public static extern void DshInitTS14F21_INFO(ref TS14F21_INFO info, UInt32 opid, UInt32 linkid, Int32 spcount, Int32 svcack, Int32 errcount);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTS14F21_SP_INFO@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTS14F21_SP_INFO(ref TS14F21_INFO info, byte[] spname, Int32 fmt, Int32 size, byte[] spval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTS14F21_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTS14F21_ERR_INFO(ref TS14F21_INFO info, Int32 errcode, byte[] errtext);

		//--s15
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS15F3@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS15F3(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TRCP_ACT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS15F3@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS15F3(ref DSHMSG smsg, ref TRCP_ACT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRCP_ACT_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRCP_ACT_INFO(ref TRCP_ACT_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTRCP_ACT_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTRCP_ACT_INFO(ref TRCP_ACT_INFO dinfo, ref TRCP_ACT_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS15F3Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS15F3Response(ref TRCP_ACT_INFO pinfo, ref TRCP_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// Binds to _DshMakeS15F3ResponseExt@16, with no TRCP_ACT_INFO.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS15F3ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS15F3Response(ref TRCP_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS15F5@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS15F5(ref DSHMSG smsg, ref TRCP_RENAME_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRCP_RENAME_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRCP_RENAME_INFO(ref TRCP_RENAME_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTRCP_RENAME_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTRCP_RENAME_INFO(ref TRCP_RENAME_INFO dinfo, ref TRCP_RENAME_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS15F5Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS15F5Response(ref TRCP_RENAME_INFO pinfo, ref TRCP_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// Binds to _DshMakeS15F5ResponseExt@16.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS15F5ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS15F5Response(ref TRCP_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);

		[DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS15F8@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS15F8(ref DSHMSG smsg, ref TRCP_S15F8_INFO erinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRCP_S15F8_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRCP_S15F8_INFO(ref TRCP_S15F8_INFO info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS15F13@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS15F13(ref DSHMSG smsg, ref TRCP_INFO info, ref Int32 updt_flag);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS15F13@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS15F13(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TRCP_INFO rinfo, Int32 updt_flag);
        
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS15F13Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS15F13Response(ref TRCP_INFO pinfo, ref TRCP_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// Binds to _DshMakeS15F13ResponseExt@16.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS15F13ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS15F13Response(ref TRCP_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRCP_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRCP_ERR_INFO(ref TRCP_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRCP_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRCP_INFO(ref TRCP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRCP_PARA@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRCP_PARA(ref TRCP_PARA info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTRCP_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTRCP_INFO(ref TRCP_INFO info, ref TRCP_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTRCP_PARA@8", CharSet = CharSet.Ansi)]
        public static extern void DshCopyTRCP_PARA(ref TRCP_PARA info, ref TRCP_PARA sinfo);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS15F17Response@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS15F17Response(ref TRCP_INFO pinfo, ref TRCP_ERR_INFO erinfo, Int32 sect, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// Binds to _DshMakeS15F17ResponseExt@16, and its error argument is a TRCP_S15F18_INFO
        /// rather than a TRCP_ERR_INFO. The struct type passed therefore decides both the symbol
        /// and the layout.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS15F17ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS15F17Response(ref TRCP_S15F18_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS15F131@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS15F131(ref DSHMSG smsg, ref TRCP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS15F131@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS15F131(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TRCP_INFO rinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeRcp@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeRcp(ref DSHMSG smsg, ref TRCP_INFO rinfo);
		[DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS15F5X@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS15F5X(ref DSHMSG smsg, byte[] rcpid, byte[] new_rcpid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS15F5X@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS15F5X(ref DSHMSG smsg, byte[] buff, Int32 bufflen, byte[] rcpid, byte[] new_rcpid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitRcpInfo@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitRcpInfo(ref TRCP_INFO info, byte[] rcpspec, byte[] rcpbody, Int32 para_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitRcpInfo@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitRcpInfo(ref TRCP_INFO info, string rcpspec, string rcpbody, Int32 para_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutRcpPara@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutRcpPara(ref TRCP_INFO info, byte[] rcpparnm, Int32 para_fmt, Int32 para_size, byte[] rcpparval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutRcpPara@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutRcpPara(ref TRCP_INFO info, string rcpparnm, Int32 para_fmt, Int32 para_size, IntPtr rcpparval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS15FRsp@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS15FRsp(ref DSHMSG smsg, ref TRCP_ERR_INFO erinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS15F17@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS15F17(ref DSHMSG smsg, ref TRCP_RETRIEVE_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRCP_RETRIEVE_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRCP_RETRIEVE_INFO(ref TRCP_RETRIEVE_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS15F18@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS15F18(ref DSHMSG smsg, ref TRCP_S15F18_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeTRCP_SECNM@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeTRCP_SECNM(ref DSHMSG smsg, byte[] buff, ref TRCP_SECNM info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRCP_S15F18_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRCP_S15F18_INFO(ref TRCP_S15F18_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRCP_SECNM@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRCP_SECNM(ref TRCP_SECNM info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRCP_ATTR@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRCP_ATTR(ref TRCP_ATTR info);
		[DllImport("MonEngDll.dll", EntryPoint = "_DshInitTRCP_S15F18_INFO@28", CharSet = CharSet.Ansi)]
        public static extern Int32 DshInitTRCP_S15F18_INFO(ref TRCP_S15F18_INFO info, Int32 q_count, Int32 r_count, byte[] rcpbody, Int32 s_count, Int32 rmack, Int32 err_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTRCP_S15F18_INFO@28", CharSet = CharSet.Ansi)]
        public static extern Int32 DshInitTRCP_S15F18_INFO(ref TRCP_S15F18_INFO info, Int32 q_count, Int32 r_count, string rcpbody, Int32 s_count, Int32 rmack, Int32 err_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRCP_S15F18_M_SECNM_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRCP_S15F18_M_SECNM_INFO(ref TRCP_S15F18_INFO info, string rcpsecname, Int32 attrcount);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRCP_S15F18_SECNM_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRCP_S15F18_SECNM_INFO(ref TRCP_S15F18_INFO info, string rcpsecname, Int32 attrcount);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRCP_M_SECNM_ATTR@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRCP_M_SECNM_ATTR(ref TRCP_S15F18_INFO info, string attrid, Int32 fmt, Int32 size, IntPtr val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRCP_SECNM_ATTR@24", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRCP_SECNM_ATTR(ref TRCP_S15F18_INFO info, Int32 order, string attrid, Int32 fmt, Int32 size, IntPtr val);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRCP_S15F18_ERR@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRCP_S15F18_ERR(ref TRCP_S15F18_INFO info, Int32 errcode, string errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS15F10@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS15F10(ref DSHMSG smsg, ref TRCP_S15F10_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTRCP_S15F10_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTRCP_S15F10_INFO(ref TRCP_S15F10_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeTERR_INFO_LIST@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeTERR_INFO_LIST(ref DSHMSG smsg, byte[] buff, ref TERR_INFO list, Int32 count);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTRCP_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTRCP_ERR_INFO(ref TRCP_ERR_INFO obj_errinfo, Int32 rmack, Int32 errcount);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRCP_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRCP_ERR_INFO(ref TRCP_ERR_INFO errinfo, Int32 errcode, byte[] errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTRCP_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTRCP_ERR_INFO(ref TRCP_ERR_INFO errinfo, Int32 errcode, string errtext);
 
        //--s16
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS16F11@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS16F11(ref DSHMSG smsg, ref TPRJ_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS16F15@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS16F15(ref DSHMSG smsg, ref TPRJ_LIST tlist);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodePrj@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodePrj(ref DSHMSG smsg, ref TPRJ_INFO info, ref TPRJ_LIST tlist, Int32 lx);

        /// <summary>
        /// smsg, buff, bufflen and info; keep bufflen within buff.Length.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS16F11@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS16F11(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TPRJ_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS16F15@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS16F15(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TPRJ_LIST plist);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodePrj@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodePrj(ref DSHMSG smsg, ref TPRJ_INFO info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTPRJ_LIST@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTPRJ_LIST(ref TPRJ_LIST list, ref TPRJ_LIST slist);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTPRJ_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTPRJ_INFO(ref TPRJ_INFO info, ref TPRJ_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPRJ_LIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPRJ_LIST(ref TPRJ_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPRJ_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPRJ_INFO(ref TPRJ_INFO info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS16F11Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS16F11Response(ref TPRJ_INFO pinfo, ref TPRJ_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// Binds to _DshMakeS16F11ResponseExt@16.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS16F11ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS16F11Response(ref TPRJ_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS16F15Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS16F15Response(ref TPRJ_LIST pinfo, ref TPRJ_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// Binds to _DshMakeS16F15ResponseExt@16.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS16F15ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS16F15Response(ref TPRJ_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyPrjObId@8", CharSet = CharSet.Ansi)]
        public static extern void DshCopyPrjObId(ref TPRJ_ERR_INFO erinfo, ref TPRJ_LIST plist);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPRJ_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPRJ_ERR_INFO(ref TPRJ_ERR_INFO info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPRJ_ERR_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPRJ_ERR_INFO(ref TPRJ_ERR_INFO errinfo, Int32 prj_count, Int32 acka, Int32 errcount);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTPRJ_ERR_PRJID@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTPRJ_ERR_PRJID(ref TPRJ_ERR_INFO errinfo, byte[] prjid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTPRJ_ERR_PRJID@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTPRJ_ERR_PRJID(ref TPRJ_ERR_INFO errinfo, string prjid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTPRJ_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTPRJ_ERR_INFO(ref TPRJ_ERR_INFO errinfo, Int32 errcode, byte[] errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTPRJ_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTPRJ_ERR_INFO(ref TPRJ_ERR_INFO errinfo, Int32 errcode, string errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitPrjInfo@32", CharSet = CharSet.Ansi)]
        public static extern void DshInitPrjInfo(ref TPRJ_INFO info, byte[] prjobid, Int32 mf, Int32 cj_index, Int32 m_count, Int32 prrecipemethod, Int32 prprocessstart, Int32 ceid_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitPrjInfo@32", CharSet = CharSet.Ansi)]
        public static extern void DshInitPrjInfo(ref TPRJ_INFO info, string prjobid, Int32 mf, Int32 cj_index, Int32 m_count, Int32 prrecipemethod, Int32 prprocessstart, Int32 ceid_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutPrjRcpInfo@8", CharSet = CharSet.Ansi)]
        public static extern void DshPutPrjRcpInfo(ref TPRJ_INFO info, ref TRCP_INFO rcp_info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutPrjCarInfo@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutPrjCarInfo(ref TPRJ_INFO info, ref TCAR_INFO cinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutPrjMid@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutPrjMid(ref TPRJ_INFO info, byte[] mid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutPrjMid@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutPrjMid(ref TPRJ_INFO info, string mid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutPrjPauseCeid@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutPrjPauseCeid(ref TPRJ_INFO info, Int32 ceid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPRJ_LIST@8", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPRJ_LIST(ref TPRJ_LIST list, Int32 prj_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTPRJ_LIST@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTPRJ_LIST(ref TPRJ_LIST list, ref TPRJ_INFO prj_info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS16FRsp@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS16FRsp(ref DSHMSG smsg, ref TPRJ_ERR_INFO erinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS16F20@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS16F20(ref DSHMSG smsg, ref TPRJ_STATE_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPRJ_STATE_LIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPRJ_STATE_LIST(ref TPRJ_STATE_LIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS16F5@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS16F5(ref DSHMSG smsg, ref TPRJ_CMD_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS16F5@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS16F5(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TPRJ_CMD_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPRJ_CMD_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPRJ_CMD_INFO(ref TPRJ_CMD_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS16F5Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS16F5Response(ref TPRJ_CMD_INFO info, ref TPRJ_CMD_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// Binds to _DshMakeS16F5ResponseExt@16.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS16F5ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS16F5Response(ref TPRJ_CMD_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTPRJ_CMD_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTPRJ_CMD_INFO(ref TPRJ_CMD_INFO dinfo, ref TPRJ_CMD_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPRJ_CMD_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPRJ_CMD_ERR_INFO(ref TPRJ_CMD_ERR_INFO info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPRJ_CMD_ERR_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPRJ_CMD_ERR_INFO(ref TPRJ_CMD_ERR_INFO errinfo, byte[] prjobid, Int32 acka, Int32 errcount);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPRJ_CMD_ERR_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPRJ_CMD_ERR_INFO(ref TPRJ_CMD_ERR_INFO errinfo, string prjobid, Int32 acka, Int32 errcount);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTPRJ_CMD_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTPRJ_CMD_ERR_INFO(ref TPRJ_CMD_ERR_INFO errinfo, Int32 errcode, byte[] errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutTPRJ_CMD_ERR_INFO@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutTPRJ_CMD_ERR_INFO(ref TPRJ_CMD_ERR_INFO errinfo, Int32 errcode, string errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPRJ_CMD_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPRJ_CMD_INFO(ref TPRJ_CMD_INFO info, byte[] prjobid, byte[] cmd, Int32 cp_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPRJ_CMD_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPRJ_CMD_INFO(ref TPRJ_CMD_INFO info, string prjobid, string cmd, Int32 cp_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTPRJ_CMD_INFO@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTPRJ_CMD_INFO(ref TPRJ_CMD_INFO info, byte[] cpname, Int32 cpval_fmt, Int32 cpval_size, byte[] cpval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTPRJ_CMD_INFO@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTPRJ_CMD_INFO(ref TPRJ_CMD_INFO info, string cpname, Int32 cpval_fmt, Int32 cpval_size, IntPtr cpval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS16F6@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS16F6(ref DSHMSG smsg, ref TPRJ_CMD_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS16F17@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS16F17(ref DSHMSG smsg, ref TPRJ_DEQ_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS16F17@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS16F17(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TPRJ_DEQ_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPRJ_DEQ_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPRJ_DEQ_INFO(ref TPRJ_DEQ_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS16F17Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS16F17Response(ref TPRJ_DEQ_INFO info, ref TPRJ_DEQ_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// Binds to _DshMakeS16F17ResponseExt@16, whose error argument is a TPRJ_ERR_INFO rather
        /// than the TPRJ_DEQ_ERR_INFO above, so the error struct type the caller holds selects the
        /// native function.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS16F17ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS16F17Response(ref TPRJ_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTPRJ_DEQ_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTPRJ_DEQ_INFO(ref TPRJ_DEQ_INFO dinfo, ref TPRJ_DEQ_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTPRJ_DEQ_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTPRJ_DEQ_ERR_INFO(ref TPRJ_DEQ_ERR_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDeqPrjId@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDeqPrjId(ref TPRJ_DEQ_INFO info, ref TPRJ_DEQ_ERR_INFO erinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPRJ_DEQ_ERR_INFO@16", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPRJ_DEQ_ERR_INFO(ref TPRJ_DEQ_ERR_INFO errinfo, ref TPRJ_DEQ_INFO info, Int32 acka, Int32 errcount);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTPRJ_DEQ_INFO@8", CharSet = CharSet.Ansi)]
        public static extern void DshInitTPRJ_DEQ_INFO(ref TPRJ_DEQ_INFO info, Int32 prj_count);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTPRJ_DEQ_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTPRJ_DEQ_INFO(ref TPRJ_DEQ_INFO info, byte[] prjid);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTPRJ_DEQ_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTPRJ_DEQ_INFO(ref TPRJ_DEQ_INFO info, string prjid);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeS16F27@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshDecodeS16F27(ref DSHMSG smsg, ref TCJ_CMD_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeS16F27@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeS16F27(ref DSHMSG smsg, byte[] buff, Int32 bufflen, ref TCJ_CMD_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTCJ_CMD_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTCJ_CMD_INFO(ref TCJ_CMD_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS16F27Response@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS16F27Response(ref TCJ_CMD_INFO info, ref TCJ_CMD_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        /// <summary>
        /// Binds to _DshMakeS16F27ResponseExt@16.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshMakeS16F27ResponseExt@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshMakeS16F27Response(ref TCJ_CMD_ERR_INFO erinfo, ref DSHMSG smsg, byte[] buff, Int32 buff_size);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCopyTCJ_CMD_INFO@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCopyTCJ_CMD_INFO(ref TCJ_CMD_INFO dinfo, ref TCJ_CMD_INFO sinfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTCJ_CMD_ERR_INFO@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTCJ_CMD_ERR_INFO(ref TCJ_CMD_ERR_INFO info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTCJ_CMD_ERR_INFO@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitTCJ_CMD_ERR_INFO(ref TCJ_CMD_ERR_INFO errinfo, Int32 acka, Int32 err_flag, Int32 errcode, byte[] errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTCJ_CMD_ERR_INFO@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitTCJ_CMD_ERR_INFO(ref TCJ_CMD_ERR_INFO errinfo, Int32 acka, Int32 err_flag, Int32 errcode, IntPtr errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTCJ_CMD_ERR_INFO@20", CharSet = CharSet.Ansi)]
        public static extern void DshInitTCJ_CMD_ERR_INFO(ref TCJ_CMD_ERR_INFO errinfo, Int32 acka, bool err_flag, Int32 errcode, string errtext);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTCJ_CMD_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTCJ_CMD_INFO(ref TCJ_CMD_INFO info, byte[] ctljobid, Int32 cmd);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitTCJ_CMD_INFO@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitTCJ_CMD_INFO(ref TCJ_CMD_INFO info, string ctljobid, Int32 cmd);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTCJ_CMD_INFO@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTCJ_CMD_INFO(ref TCJ_CMD_INFO info, byte[] cpname, Int32 cpval_fmt, Int32 cpval_size, byte[] cpval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTCJ_CMD_INFO@20", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTCJ_CMD_INFO(ref TCJ_CMD_INFO info, string cpname, Int32 cpval_fmt, Int32 cpval_size, IntPtr cpval);

        //------binlist------
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTBIN_DLIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTBIN_DLIST(IntPtr list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddBinDlist@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddBinDlist(ref TBIN_DLIST list, Int32 i, UInt32 id, byte[] name);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeBinDlist@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshEncodeBinDlist(ref DSHMSG smsg, ref TBIN_DLIST list, byte[] buff, Int32 bufflen);
        //---txtlist---
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTTEXT_DLIST@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeTTEXT_DLIST(IntPtr list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshAddTextDlist@16", CharSet = CharSet.Ansi)]
        public static extern Int32 DshAddTextDlist(ref TTEXT_DLIST list, int i, byte[] id, byte[] name);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshDecodeTextDlist@8", CharSet = CharSet.Ansi)]
        public static extern int DshDecodeTextDlist(ref DSHMSG smsg, ref TTEXT_DLIST list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshEncodeTextDlist@16", CharSet = CharSet.Ansi)]
        public static extern int DshEncodeTextDlist(ref DSHMSG smsg, ref TTEXT_DLIST list, byte[] buff, int bufflen);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetupMsgForSend@24", CharSet = CharSet.Ansi)]
        public static extern void DshSetupMsgForSend(ref DSHMSG smsg, Int32 s, Int32 f, Int32 wbit, byte[] buff, Int32 len);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetupMsgForSend@24", CharSet = CharSet.Ansi)]
        public static extern void DshSetupMsgForSend(ref DSHMSG smsg, Int32 s, Int32 f, Int32 wbit, IntPtr buff, Int32 len);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeMsg@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeMsg(ref DSHMSG smsg);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeMsg@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeMsg(IntPtr smsg);
        /// <summary>
        /// pri_pro_info_tab passes by ref the address of one TPRI_PRO_INFO. ref tab[0] reaches the
        /// rest of an array in place only if that type is blittable.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshRegDefaultSxFyFunc@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshRegDefaultSxFyFunc(ref TPRI_PRO_INFO pri_pro_info_tab);
        [DllImport("MonEngDll.dll", EntryPoint = "_U_FreeMsg@4", CharSet = CharSet.Ansi)]
        public static extern void U_FreeMsg(ref DSHMSG smsg);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshResponseSxFy@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshResponseSxFy(UInt32 trid, ref DSHMSG prmsg, eng_api.CallbackSendResponse callback);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetSerialNo@4", CharSet = CharSet.Ansi)]
        public static extern void DshGetSerialNo(IntPtr bb);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetSerialNo@4", CharSet = CharSet.Ansi)]
        public static extern void DshGetSerialNo(byte[] bb);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshCkBkupEcInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCkBkupEcInfo(string dir, Int32 up_flag, ref TBACKUP_INFO info);
        /// <summary>
        /// Same three-slot shape as DshCkBkupEcInfo.
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCkBkupSvInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCkBkupSvInfo(string dir, Int32 up_flag, ref TBACKUP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCkBkupDvInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCkBkupDvInfo(string dir, Int32 up_flag, ref TBACKUP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCkBkupRpInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCkBkupRpInfo(string dir, Int32 up_flag, ref TBACKUP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCkBkupCeInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCkBkupCeInfo(string dir, Int32 up_flag, ref TBACKUP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCkBkupPpInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCkBkupPpInfo(string dir, Int32 up_flag, ref TBACKUP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCkBkupFppInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCkBkupFppInfo(string dir, Int32 up_flag, ref TBACKUP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCkBkupRcpInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCkBkupRcpInfo(string dir, Int32 up_flag, ref TBACKUP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCkBkupCarInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCkBkupCarInfo(string dir, Int32 up_flag, ref TBACKUP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCkBkupSubstInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCkBkupSubstInfo(string dir, Int32 up_flag, ref TBACKUP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCkBkupCjInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCkBkupCjInfo(string dir, Int32 up_flag, ref TBACKUP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCkBkupPrjInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCkBkupPrjInfo(string dir, Int32 up_flag, ref TBACKUP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshCkBkupRtcInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCkBkupRtcInfo(string dir, Int32 up_flag, ref TBACKUP_INFO info);

        [DllImport("MonEngDll.dll", EntryPoint = "_DshCkBkupPodInfo@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshCkBkupPodInfo(string dir, Int32 up_flag, ref TBACKUP_INFO info);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeTBACKUP_INFO@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshFreeTBACKUP_INFO(ref TBACKUP_INFO info);

		/// <summary>
        /// Performance Timer Control
        /// </summary>
        [DllImport("MonEngDll.dll", EntryPoint = "_DshStartPerformanceTimer@4", CharSet = CharSet.Ansi)]
        public static extern void DshStartPerformanceTimer(Int32 index);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshStopPerformanceTimer@4", CharSet = CharSet.Ansi)]
        public static extern Single DshStopPerformanceTimer(Int32 index);
		//--beep
        [DllImport("MonEngDll.dll", EntryPoint = "_DshBeep@8", CharSet = CharSet.Ansi)]
        public static extern void DshBeep(Int32 n, Int32 interval);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshBeepAccept@0", CharSet = CharSet.Ansi)]
        public static extern void DshBeepAccept();
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFormatDateTime@8", CharSet = CharSet.Ansi)]
        public static extern void DshFormatDateTime(byte[] buff, byte[] fmt);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFormatDateTime@8", CharSet = CharSet.Ansi)]
        public static extern void DshFormatDateTime(byte[] buff, string fmt);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshSetMemLeakCkFlag@4", CharSet = CharSet.Ansi)]
        public static extern void DshSetMemLeakCkFlag(Int32 flag);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutNullChar@12", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutNullChar(IntPtr ptr, Int32 pos, Int32 max_size);
		// list
        [DllImport("MonEngDll.dll", EntryPoint = "_DshInitList@12", CharSet = CharSet.Ansi)]
        public static extern void DshInitList(ref TDshList list, Int32 max_list, Int32 wtime);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshTermList@4", CharSet = CharSet.Ansi)]
        public static extern void DshTermList(ref TDshList list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutList@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutList(ref TDshList list, byte[] tab);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutList@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutList(ref TDshList list, ref TMSG_QUEUE_INFO minfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutList@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutList(ref TDshList list, IntPtr minfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetList@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetList(ref TDshList list, byte[] tab);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshGetList@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshGetList(ref TDshList list, ref IntPtr minfo);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshListCount@4", CharSet = CharSet.Ansi)]
        public static extern Int32 DshListCount(ref TDshList list);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshPutBackList@8", CharSet = CharSet.Ansi)]
        public static extern Int32 DshPutBackList(ref TDshList list, byte[] tab);
        [DllImport("MonEngDll.dll", EntryPoint = "_DshFreeMem@4", CharSet = CharSet.Ansi)]
        public static extern void DshFreeMem(IntPtr ptr);
        // Windows API
        [DllImport("USER32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, Int32 wp, Int32 lp);
        /// <summary>
        /// With no EntryPoint and the default ANSI character set, the runtime finds no export named
        /// SendMessage and binds to SendMessageA. These four overloads cover each Int32 and IntPtr
        /// combination of wParam and lParam.
        /// </summary>
        [DllImport("USER32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wp, Int32 lp);
        /// <summary>
        /// The Int32 wp, IntPtr lp combination of the same function.
        /// </summary>
        [DllImport("USER32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, Int32 wp, IntPtr lp);
        /// <summary>
        /// Both message arguments as IntPtr, so handles and pointers pass without conversion.
        /// </summary>
        [DllImport("USER32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wp, IntPtr lp);
        /// <summary>
        /// Binds to CreateMutexA under the ANSI character set. own marshals as a 4-byte BOOL, and
        /// the byte[] name must end in a zero byte.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr CreateMutex(IntPtr attr, bool own, byte[] name);
        /// <summary>
        /// Same function, with the name marshalled as an ANSI string. A null name creates an
        /// unnamed mutex.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr CreateMutex(IntPtr attr, bool own, String name);
        /// <summary>
        /// Binds to CreateEventA. With man_reset true the event stays signaled until ResetEvent,
        /// and with false one successful wait resets it. Passing IntPtr.Zero as evt_name creates an
        /// unnamed event.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr CreateEvent(Int32 security, bool man_reset, bool init_state, IntPtr evt_name);
        /// <summary>
        /// Signals the event; the BOOL result arrives as bool.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool SetEvent(IntPtr hevent);
        /// <summary>
        /// Returns a manual-reset event to the nonsignaled state.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool ResetEvent(IntPtr hevent);
        /// <summary>
        /// Accepts a 64-bit timeout for callers that hold one, and forwards it to the 32-bit native
        /// parameter.
        /// </summary>
        public static UInt32 WaitForSingleObject(IntPtr h, UInt64 t)
        {
            // unchecked keeps only the low 32 bits and never throws OverflowException. For
            // example, 5000 stays 5000, and 4294967296 + 250 becomes 250. UInt32.MaxValue passes
            // unchanged as 0xFFFFFFFF, which WaitForSingleObject treats as an infinite wait.
            return WaitForSingleObjectNative(h, unchecked((UInt32)t));
        }
        /// <summary>
        /// EntryPoint binds the native WaitForSingleObject under a private name, so the public
        /// wrapper can use the real name without a clash. It returns the wait result code.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WaitForSingleObject")]
        private static extern UInt32 WaitForSingleObjectNative(IntPtr h, UInt32 t);
        /// <summary>
        /// Gives up ownership of a mutex. Win32 requires the call to come from the thread that owns
        /// it.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void ReleaseMutex(IntPtr h);
        /// <summary>
        /// Closes a handle such as one from CreateMutex or CreateEvent.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr h);
        /// <summary>
        /// Reads the calling thread's Win32 last-error value, returned here as a signed Int32.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern Int32 GetLastError();
        /// <summary>
        /// RtlMoveMemory copies inNumOfBytes bytes and handles overlapping source and destination
        /// ranges correctly. Both pointers must address unmanaged or pinned memory of at least that
        /// many bytes.
        /// </summary>
        [DllImport("Kernel32.Dll", EntryPoint = "RtlMoveMemory")]
        public static extern void CopyMemory(IntPtr outDest, IntPtr inSrc, UInt32 inNumOfBytes);
    }
}

/**
*  $ eng_api.DshEngDll.cs
*
*  DEFINITION: This program file holds the following class
*			eng_api			HSMSSS Event Lib API class
*
** DESCRIPTION
* This program file is part of a comprehensive HSMS library for use in the ENV and 
* DSH applications.
*
*  REFERENCES: SEMI E5, SEMI E30, SEMI E37
* 	see the Dsh Reference Manuals
*/
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin { // Dsh Class Library (ZalvaLin.dll)

    
    // EngClass Library defined for clsss

    ////////////////////////////////////////
    // HSMS EventLib API class
    public partial class eng_api {
		/// <summary>
		/// Each entry point in this partial class is resolved from DSH_DshEngDll.dll when first
		/// called; no CharSet is set, so string parameters are marshalled as ANSI, and the default
		/// Winapi calling convention applies. This one fills the caller's TENG_INFO in place,
		/// because a struct passed by ref is copied in and back out.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetTimeout(uint boardid, ref TENG_INFO EngInfo);
		/// <summary>
		/// The state comes back through a ref int, so the caller's variable holds whatever the
		/// native side last wrote; the int return is a separate status.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetCommunicationState(uint boardid, ref int c_state);
		/// <summary>
		/// Only an address crosses the boundary, so any clock text must be written into memory the
		/// caller allocated and keeps alive until the call returns.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetClock(uint boardid, IntPtr clkvalue);
		/// <summary>
		/// All three lists are raw caller-owned pointers; the signature carries no buffer sizes, so
		/// the caller and the native side must already agree on how large each buffer is.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetBufRecipeList(uint boardid, IntPtr list_type, IntPtr recipe_id,
									 IntPtr recipe_state);
		/// <summary>
		/// The eight colours are bound by position, idle first and maintenance last, so reordering
		/// the arguments swaps colours without any compile error.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngPresetEquStatusColor(uint boardid, int color_for_idle,
										int color_for_setup, int color_for_ready,
										int color_for_execute, int color_for_pause,
										int color_for_unknown, int color_for_init,
										int color_for_maintenance);
		/// <summary>
		/// The clock string is converted to a temporary ANSI copy for the call; the two ulong
		/// bounds travel by value and the output goes into the caller's result buffer.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetClockValue8ByteFormat_edit(string clock_value,
											ulong upper_limit, ulong lower_limit, IntPtr  result);
		/// <summary>
		/// Like EngGetClock, the time is written through a caller-supplied pointer, so the buffer
		/// must be allocated before the call and released by the caller.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetCurrTime8ByteFormat(IntPtr  time_element);
		/// <summary>
		/// The only input is the clock string, and the int return is the sole result.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngValidityClockValue(string clock_value);
		/// <summary>
		/// The eight out parameters are written back into the caller's variables when the call
		/// returns; base_name is a plain string, so it is sent as an input copy only.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		uint EngSplitFileName(string file_name, int act, uint frame, string base_name,
						out int knt, out uint tm_year, out uint tm_month, out uint tm_day,
						out uint tm_hour, out uint tm_min, out uint tm_sec, out uint dmy);
																	  
		/// <summary>
		/// This line starts the get, set, limit and check families keyed by variable id. The get
		/// and set calls also take a board id, and each type has its own entry point so that no
		/// conversion happens across the boundary.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetVariableWithIdInt(uint boardid, uint V_ID, out int value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetVariableWithIdShort(uint boardid, uint V_ID, out short value);
		/// <summary>
		/// Despite the ULong suffix, the C# parameter is a 32-bit uint, so values arrive in 32
		/// bits.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetVariableWithIdULong(uint boardid, uint V_ID, out uint value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetVariableWithIdChar(uint boardid, uint V_ID, out sbyte value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetVariableWithIdUChar(uint boardid, uint V_ID, out byte value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetVariableWithIdUShort(uint boardid, uint V_ID, out ushort value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetVariableWithIdFloat(uint boardid, uint V_ID, out float value);
		/// <summary>
		/// For an out string, the interop marshaller turns the returned ANSI pointer into a managed
		/// string and releases the native buffer with CoTaskMemFree, so the native side must have
		/// allocated it with CoTaskMemAlloc.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetVariableWithIdString(uint boardid, uint V_ID, out string value);
		/// <summary>
		/// Only the address is returned: nothing is copied into managed memory, and nothing in
		/// these declarations frees it.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetVariableWithIdBinary(uint boardid, uint V_ID, out IntPtr value);
		/// <summary>
		/// The setters mirror the getters one for one and pass the value itself, not a pointer, so
		/// no caller-side buffer is involved except in the Binary form.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetVariableWithIdInt(uint boardid, uint V_ID, int value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetVariableWithIdShort(uint boardid, uint V_ID, short value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetVariableWithIdULong(uint boardid, uint V_ID, uint value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetVariableWithIdChar(uint boardid, uint V_ID, sbyte value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetVariableWithIdUChar(uint boardid, uint V_ID, byte value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetVariableWithIdUShort(uint boardid, uint V_ID, ushort value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetVariableWithIdFloat(uint boardid, uint V_ID, float value);
		/// <summary>
		/// The string goes to native code as a temporary ANSI copy that is freed after the call, so
		/// the callee must not keep the pointer.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetVariableWithIdString(uint boardid, uint V_ID, string value);
		/// <summary>
		/// The pointer carries no length, so size is the only bound the callee gets; passing a size
		/// larger than the buffer lets native code read past it.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetVariableWithIdBinary(uint boardid, uint V_ID, IntPtr value, int size);
		/// <summary>
		/// Limit access is keyed by variable id plus limit_id, with no board id, unlike the
		/// variable getters and setters above.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetLimitWithIdInt(uint V_ID, int limit_id, out int value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetLimitWithIdShort(uint V_ID, int limit_id, out short value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetLimitWithIdULong(uint V_ID, int limit_id, out uint value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetLimitWithIdChar(uint V_ID, int limit_id, out sbyte value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetLimitWithIdUChar(uint V_ID, int limit_id, out byte value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetLimitWithIdUShort(uint V_ID, int limit_id, out ushort value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetLimitWithIdFloat(uint V_ID, int limit_id, out float value);
		/// <summary>
		/// As with EngGetVariableWithIdString, the returned text is copied into a managed string
		/// and the native buffer is released by the marshaller.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetLimitWithIdString(uint V_ID, int limit_id, out string value);
		/// <summary>
		/// The limit comes back as an unmanaged address with no size; how many bytes to read
		/// depends on the variable's format.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetLimitWithIdBinary(uint V_ID, int limit_id, out IntPtr value);
		/// <summary>
		/// The limit setters follow the same per-type pattern as the variable setters, and only the
		/// Binary form needs an explicit size.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetLimitWithIdInt(uint V_ID, int limit_id, int value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetLimitWithIdShort(uint V_ID, int limit_id, short value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetLimitWithIdULong(uint V_ID, int limit_id, uint value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetLimitWithIdChar(uint V_ID, int limit_id, sbyte value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetLimitWithIdUChar(uint V_ID, int limit_id, byte value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetLimitWithIdUShort(uint V_ID, int limit_id, ushort value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetLimitWithIdFloat(uint V_ID, int limit_id, float value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetLimitWithIdString(uint V_ID, int limit_id, string value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetLimitWithIdBinary(uint V_ID, int limit_id, IntPtr value, int size);
		/// <summary>
		/// The check calls take the candidate value without a board id and return an int result.
		/// DshDV reaches a similar check through EngCheckDvVal, which takes an id, a pointer and a
		/// size.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngCheckVariableWithIdInt(uint V_ID, int value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngCheckVariableWithIdShort(uint V_ID, short value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngCheckVariableWithIdULong(uint V_ID, uint value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngCheckVariableWithIdChar(uint V_ID, sbyte value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngCheckVariableWithIdUChar(uint V_ID, byte value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngCheckVariableWithIdUShort(uint V_ID, ushort value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngCheckVariableWithIdFloat(uint V_ID, float value);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngCheckVariableWithIdString(uint V_ID, string value);
		/// <summary>
		/// Memory behind value stays owned by the caller; in DshDV's check path, a pointer of this
		/// kind is freed right after the check returns.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngCheckVariableWithIdBinary(uint V_ID, IntPtr value, int size);
		/// <summary>
		/// From here on the board id is an int rather than the uint used above, so a caller holding
		/// a uint id has to convert it.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngIssueCollectionEvent(int boardid, uint CEID, int value_count);
		/// <summary>
		/// Only a count is passed; any values it counts must already be set through other calls
		/// before this one.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern
		int EngSetStatusVariable(int boardid, int value_count);
		/// <summary>
		/// EngIssueAlarm and EngNotifyAlarm have the same shape, so mixing up the two names still
		/// compiles.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern
		int EngIssueAlarm(int boardid, uint alarm_id, int value_count);
		[DllImport("DSH_DshEngDll.dll")] public static extern
		int EngNotifyAlarm(int boardid, uint alarm_id, int value_count);
		[DllImport("DSH_DshEngDll.dll")] public static extern
		int EngNotifyEvent(int boardid, uint CEID, int value_count);
		/// <summary>
		/// All three arguments are plain ints passed by value.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern
		int EngSetScanLimit(int boardid, int min, int mag);

		/// <summary>
		/// This takes a uint board id again, unlike the int board ids of the event and alarm calls
		/// just above.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngEmptyPPID(uint boardid, int tcount, uint dmode);
		/// <summary>
		/// The id is the direct return value, while the CE and alarm name searches below return a
		/// status and give the id through an out parameter.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		uint EngSearchDvName(string name);
		/// <summary>
		/// The struct is passed by ref, so the marshaller copies it in and back out, and any change
		/// the native side makes is visible to the caller afterwards.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern
		int EngSetDvVal_Long(uint vid, ref TSV_VALUE_LONG value, int size);
		[DllImport("DSH_DshEngDll.dll")] public static extern
		int EngCheckDvVal_Long(uint vid, ref TSV_VALUE_LONG value, int size);

		/// <summary>
		/// Keep the int return apart from ceid: the id is only meaningful when the caller's status
		/// check says the search succeeded.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSearchCeName(string ce_name, out uint ceid);

		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSearchAlName(string name, out uint alid);
		/// <summary>
		/// StdCall is spelled out here, and it matches the default used by the other entries on
		/// Windows. The message struct is passed by ref and nothing is returned.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll", CallingConvention=CallingConvention.StdCall)] public static extern
		void eng_notify_hsms_message(uint tr_id, ref DSHMSG smsg);

		/// <summary>
		/// Error details come back as a raw pointer, so the caller must read them through Marshal
		/// and free them in whatever way the native library expects.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngExecutePRCommand(ref TRCMD_INFO cmdinfo, out IntPtr erinfo);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngExecuteMCCommand(ref TRCMD_INFO cmdinfo, out IntPtr erinfo);
		/// <summary>
		/// Because the struct is out, its contents before the call are not sent; only what native
		/// code writes is copied back.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetVariableLongest(uint vid, out TSV_GET_LONGEST datainfo);
		/// <summary>
		/// This is the same as EngGetVariableLongest, except that index selects one element of the
		/// variable.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngGetVariableLongestSub(uint vid, uint index, out TSV_GET_LONGEST datainfo);
		/// <summary>
		/// Unlike EngSearchDvName, this passes a variable id along with the name and returns an
		/// int.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSearchDvNameFrom(uint vid, string name);
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngPprdProcessDefaultMode(uint boardid, uint mode);
		/// <summary>
		/// The struct is sent by ref, together with an explicit data_size, so the callee knows how
		/// much of it to check.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngCheckDvValLngest(uint vid, ref TSV_GET_LONGEST datainfo, uint data_size);
		/// <summary>
		/// limitfrom is both sent and written back, so the caller's variable may change after the
		/// call.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngResetScanLimit(uint boardid, ref uint limitfrom, uint m_time);
		/// <summary>
		/// Both pointers are caller-owned and size is the only bound given to the callee.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetDvMultiVal(uint vid, IntPtr ptr, IntPtr value, uint size);
		/// <summary>
		/// This combines the raw pointer form of EngSetDvMultiVal with a by-ref TSV_VALUE_LONG. The
		/// struct is copied in and back out around the call.
		/// </summary>
		[DllImport("DSH_DshEngDll.dll")] public static extern 
		int EngSetDvMultiVal_Long(uint vid, IntPtr ptr, ref TSV_VALUE_LONG value, uint size);

		// callback delegates
		public delegate int CallbackAck(int end_status, int[] ack, uint upara);
		/// <summary>
		/// Each callback comes in two forms that differ only in the user parameter: uint is always
		/// 32 bits, while IntPtr follows the process bitness. With no UnmanagedFunctionPointer
		/// attribute, the platform default calling convention applies, and any delegate handed to
		/// native code must stay referenced for as long as native code may call it.
		/// </summary>
		public delegate int CallbackAckPtr(int end_status, int[] ack, IntPtr upara);
		/// <summary>
		/// The byte array parameter has no length in the signature, so the callback cannot learn
		/// the size from the delegate itself.
		/// </summary>
		public delegate int CallbackByte(int end_status, byte[] ptr, uint upara);
		public delegate int CallbackBytePtr(int end_status, byte[] ptr, IntPtr upara);
		/// <summary>
		/// This default form carries only an end status and the user parameter, with no payload.
		/// </summary>
		public delegate int CallbackDefault(int end_status, uint upara);
		public delegate int CallbackDefaultPtr(int end_status, IntPtr upara);
		/// <summary>
		/// The payload arrives as a bare address, so reading it needs Marshal calls and knowledge
		/// of its layout.
		/// </summary>
		public delegate int CallbackIntPtr(int end_status, IntPtr ptr, uint upara);
		public delegate int CallbackIntPtrPtr(int end_status, IntPtr ptr, IntPtr upara);
		/// <summary>
		/// The alarm and event forms have identical parameter lists but are distinct delegate
		/// types, so an instance of one cannot be assigned to the other without wrapping it.
		/// </summary>
		public delegate int CallbackNotifyAlarm(int end_status, uint id, uint upara);
		public delegate int CallbackNotifyAlarmPtr(int end_status, uint id, IntPtr upara);
		public delegate int CallbackNotifyEvent(int end_status, uint id, uint upara);
		public delegate int CallbackNotifyEventPtr(int end_status, uint id, IntPtr upara);
		/// <summary>
		/// The int ack is passed by reference, so a value the handler writes goes back to native
		/// code. The same holds for the other callbacks below that take a ref int.
		/// </summary>
		public delegate int CallbackS10F1(int end_status, ref int ack, uint upara);
		public delegate int CallbackS10F1Ptr(int end_status, ref int ack, IntPtr upara);
		public delegate int CallbackS10F3(int end_status, ref int ack, uint upara);
		public delegate int CallbackS10F3Ptr(int end_status, ref int ack, IntPtr upara);
		public delegate int CallbackS10F5(int end_status, ref int ack, uint upara);
		public delegate int CallbackS10F5Ptr(int end_status, ref int ack, IntPtr upara);
		/// <summary>
		/// The error info struct is passed by ref, so the handler works on the marshalled data and
		/// any field it changes is copied back.
		/// </summary>
		public delegate int CallbackS14F11(int end_status, ref TOBJ_S14_ERR_INFO errinfo, uint upara);
		public delegate int CallbackS14F11Ptr(int end_status, ref TOBJ_S14_ERR_INFO errinfo, IntPtr upara);
		public delegate int CallbackS14F19(int end_status, ref TS14F20_ERR_INFO errinfo, uint upara);
		public delegate int CallbackS14F19Ptr(int end_status, ref TS14F20_ERR_INFO errinfo, IntPtr upara);
		/// <summary>
		/// S14F19 has two delegate shapes: this one takes TRACT_ERR_INFO, while the one above takes
		/// TS14F20_ERR_INFO. The handler must match the shape that is registered.
		/// </summary>
		public delegate int CallbackS14F19_Rtc(int end_status, ref TRACT_ERR_INFO errinfo, uint upara);
		public delegate int CallbackS14F19_RtcPtr(int end_status, ref TRACT_ERR_INFO errinfo, IntPtr upara);
		public delegate int CallbackS14F21(int end_status, ref int dataack, uint upara);
		public delegate int CallbackS14F21Ptr(int end_status, ref int dataack, IntPtr upara);
		public delegate int CallbackS14F9(int end_status, ref TOBJ_S14_ERR_INFO errinfo, uint upara);
		public delegate int CallbackS14F9Ptr(int end_status, ref TOBJ_S14_ERR_INFO errinfo, IntPtr upara);
		/// <summary>
		/// The S15 callbacks share TRCP_ERR_INFO except F7, F9 and F17, which each have their own
		/// info type.
		/// </summary>
		public delegate int CallbackS15F13(int end_status, ref TRCP_ERR_INFO errinfo, uint upara);
		public delegate int CallbackS15F13Ptr(int end_status, ref TRCP_ERR_INFO errinfo, IntPtr upara);
		public delegate int CallbackS15F17(int end_status, ref TRCP_S15F18_INFO errinfo, uint upara);
		public delegate int CallbackS15F17Ptr(int end_status, ref TRCP_S15F18_INFO errinfo, IntPtr upara);
		public delegate int CallbackS15F3(int end_status, ref TRCP_ERR_INFO errinfo, uint upara);
		public delegate int CallbackS15F3Ptr(int end_status, ref TRCP_ERR_INFO errinfo, IntPtr upara);
		public delegate int CallbackS15F5(int end_status, ref TRCP_ERR_INFO errinfo, uint upara);
		public delegate int CallbackS15F5Ptr(int end_status, ref TRCP_ERR_INFO errinfo, IntPtr upara);
		public delegate int CallbackS15F7(int end_status, ref TRCP_S15F8_INFO errinfo, uint upara);
		public delegate int CallbackS15F7Ptr(int end_status, ref TRCP_S15F8_INFO errinfo, IntPtr upara);
		public delegate int CallbackS15F9(int end_status, ref TRCP_S15F10_INFO errinfo, uint upara);
		public delegate int CallbackS15F9Ptr(int end_status, ref TRCP_S15F10_INFO errinfo, IntPtr upara);
		/// <summary>
		/// CallbackS15Fx has the same shape as CallbackS15F13 but is a separate type, so handlers
		/// written for one cannot be passed as the other directly.
		/// </summary>
		public delegate int CallbackS15Fx(int end_status, ref TRCP_ERR_INFO errinfo, uint upara);
		public delegate int CallbackS15FxPtr(int end_status, ref TRCP_ERR_INFO errinfo, IntPtr upara);
		/// <summary>
		/// The S16 job callbacks reuse TPRJ_ERR_INFO for F11, F15 and F17, while F19, F21, F27 and
		/// F5 each take a different parameter.
		/// </summary>
		public delegate int CallbackS16F11(int end_status, ref TPRJ_ERR_INFO errinfo, uint upara);
		public delegate int CallbackS16F11Ptr(int end_status, ref TPRJ_ERR_INFO errinfo, IntPtr upara);
		public delegate int CallbackS16F15(int end_status, ref TPRJ_ERR_INFO errinfo, uint upara);
		public delegate int CallbackS16F15Ptr(int end_status, ref TPRJ_ERR_INFO errinfo, IntPtr upara);
		public delegate int CallbackS16F17(int end_status, ref TPRJ_ERR_INFO errinfo, uint upara);
		public delegate int CallbackS16F17Ptr(int end_status, ref TPRJ_ERR_INFO errinfo, IntPtr upara);
		public delegate int CallbackS16F19(int end_status, ref TPRJ_STATE_LIST errinfo, uint upara);
		public delegate int CallbackS16F19Ptr(int end_status, ref TPRJ_STATE_LIST errinfo, IntPtr upara);
		public delegate int CallbackS16F21(int end_status, ref int prjpace, uint upara);
		public delegate int CallbackS16F21Ptr(int end_status, ref int prjpace, IntPtr upara);
		public delegate int CallbackS16F27(int end_status, ref TCJ_CMD_ERR_INFO errinfo, uint upara);
		public delegate int CallbackS16F27Ptr(int end_status, ref TCJ_CMD_ERR_INFO errinfo, IntPtr upara);
		public delegate int CallbackS16F5(int end_status, ref TPRJ_CMD_ERR_INFO errinfo, uint upara);
		public delegate int CallbackS16F5Ptr(int end_status, ref TPRJ_CMD_ERR_INFO errinfo, IntPtr upara);
		/// <summary>
		/// The S1 and S2 callbacks deliver lists by ref struct, and S1F3 and S2F13 share
		/// TV_VALUE_LIST.
		/// </summary>
		public delegate int CallbackS1F11(int end_status, ref TSV_NAME_LIST namelist, uint upara);
		public delegate int CallbackS1F11Ptr(int end_status, ref TSV_NAME_LIST namelist, IntPtr upara);
		public delegate int CallbackS1F15(int end_status, ref int ack, uint upara);
		public delegate int CallbackS1F15Ptr(int end_status, ref int ack, IntPtr upara);
		public delegate int CallbackS1F17(int end_status, ref int ack, uint upara);
		public delegate int CallbackS1F17Ptr(int end_status, ref int ack, IntPtr upara);
		public delegate int CallbackS1F3(int end_status, ref TV_VALUE_LIST vlist, uint upara);
		public delegate int CallbackS1F3Ptr(int end_status, ref TV_VALUE_LIST vlist, IntPtr upara);
		public delegate int CallbackS2F13(int end_status, ref TV_VALUE_LIST vlist, uint upara);
		public delegate int CallbackS2F13Ptr(int end_status, ref TV_VALUE_LIST vlist, IntPtr upara);
		public delegate int CallbackS2F15(int end_status, ref int ack, uint upara);
		public delegate int CallbackS2F15Ptr(int end_status, ref int ack, IntPtr upara);
		/// <summary>
		/// The time arrives as a raw pointer, so the handler must copy the data out with Marshal.
		/// </summary>
		public delegate int CallbackS2F17(int end_status, IntPtr time_buff, uint upara);
		public delegate int CallbackS2F17Ptr(int end_status, IntPtr time_buff, IntPtr upara);
		public delegate int CallbackS2F23(int end_status, ref int ack, uint upara);
		public delegate int CallbackS2F23Ptr(int end_status, ref int ack, IntPtr upara);
		public delegate int CallbackS2F29(int end_status, ref TEC_NAME_LIST name_list, uint upara);
		public delegate int CallbackS2F29Ptr(int end_status, ref TEC_NAME_LIST name_list, IntPtr upara);
		public delegate int CallbackS2F31(int end_status, ref int ack, uint upara);
		public delegate int CallbackS2F31Ptr(int end_status, ref int ack, IntPtr upara);
		public delegate int CallbackS2F33(int end_status, ref int ack, uint upara);
		public delegate int CallbackS2F33Ptr(int end_status, ref int ack, IntPtr upara);
		public delegate int CallbackS2F35(int end_status, ref int ack, uint upara);
		public delegate int CallbackS2F35Ptr(int end_status, ref int ack, IntPtr upara);
		public delegate int CallbackS2F37(int end_status, ref int ack, uint upara);
		public delegate int CallbackS2F37Ptr(int end_status, ref int ack, IntPtr upara);
		/// <summary>
		/// The S2F41 and S2F49 callbacks take different error structs, TRCMD_HERR_INFO and
		/// TERCMD_HERR_INFO, even though their names are nearly the same.
		/// </summary>
		public delegate int CallbackS2F41(int end_status, ref TRCMD_HERR_INFO erinfo, uint upara);
		public delegate int CallbackS2F41Ptr(int end_status, ref TRCMD_HERR_INFO erinfo, IntPtr upara);
		/// <summary>
		/// This receives the same TSPOOL_ERR_INFO type that DshS2F44Response builds when it sends
		/// the S2F44 reply.
		/// </summary>
		public delegate int CallbackS2F43(int end_status, ref TSPOOL_ERR_INFO erinfo, uint upara);
		public delegate int CallbackS2F43Ptr(int end_status, ref TSPOOL_ERR_INFO erinfo, IntPtr upara);
		public delegate int CallbackS2F45(int end_status, ref TLIMIT_ERR_LIST erlist, uint upara);
		public delegate int CallbackS2F45Ptr(int end_status, ref TLIMIT_ERR_LIST erlist, IntPtr upara);
		public delegate int CallbackS2F47(int end_status, ref TLIMIT_RSP_LIST list, uint upara);
		public delegate int CallbackS2F47Ptr(int end_status, ref TLIMIT_RSP_LIST list, IntPtr upara);
		public delegate int CallbackS2F49(int end_status, ref TERCMD_HERR_INFO erinfo, uint upara);
		public delegate int CallbackS2F49Ptr(int end_status, ref TERCMD_HERR_INFO erinfo, IntPtr upara);
		public delegate int CallbackS3F17(int end_status, ref TCACT_ERR_INFO erinfo, uint upara);
		public delegate int CallbackS3F17Ptr(int end_status, ref TCACT_ERR_INFO erinfo, IntPtr upara);
		public delegate int CallbackS3F23(int end_status, ref TCACT_ERR_INFO erinfo, uint upara);
		public delegate int CallbackS3F23Ptr(int end_status, ref TCACT_ERR_INFO erinfo, IntPtr upara);
		public delegate int CallbackS3F25(int end_status, ref TCACT_ERR_INFO erinfo, uint upara);
		public delegate int CallbackS3F25Ptr(int end_status, ref TCACT_ERR_INFO erinfo, IntPtr upara);
		public delegate int CallbackS3F27(int end_status, ref TACCESS_ERR_INFO erinfo, uint upara);
		public delegate int CallbackS3F27Ptr(int end_status, ref TACCESS_ERR_INFO erinfo, IntPtr upara);
		public delegate int CallbackS3F35(int end_status, ref TS3F36_ERR_INFO erinfo, uint upara);
		public delegate int CallbackS3F35Ptr(int end_status, ref TS3F36_ERR_INFO erinfo, IntPtr upara);
		public delegate int CallbackS5F3(int end_status, ref int ack, uint upara);
		public delegate int CallbackS5F3Ptr(int end_status, ref int ack, IntPtr upara);
		public delegate int CallbackS5F5(int end_status, ref TAL_S5F6_LIST list, uint upara);
		public delegate int CallbackS5F5Ptr(int end_status, ref TAL_S5F6_LIST list, IntPtr upara);
		public delegate int CallbackS6F15(int end_status, ref TCE_CONTENT info, uint upara);
		public delegate int CallbackS6F15Ptr(int end_status, ref TCE_CONTENT info, IntPtr upara);
		public delegate int CallbackS6F19(int end_status, ref TRP_CONTENT info, uint upara);
		public delegate int CallbackS6F19Ptr(int end_status, ref TRP_CONTENT info, IntPtr upara);
		public delegate int CallbackS6F23(int end_status, ref int ack, uint upara);
		public delegate int CallbackS6F23Ptr(int end_status, ref int ack, IntPtr upara);
		public delegate int CallbackS7F1(int end_status, ref int ack, uint upara);
		public delegate int CallbackS7F17(int end_status, ref int ack7, uint upara);
		public delegate int CallbackS7F17Ptr(int end_status, ref int ack7, IntPtr upara);
		public delegate int CallbackS7F19(int end_status, ref TPPID_LIST list, uint upara);
		public delegate int CallbackS7F19Ptr(int end_status, ref TPPID_LIST list, IntPtr upara);
		public delegate int CallbackS7F1Ptr(int end_status, ref int ack, IntPtr upara);
		public delegate int CallbackS7F23(int end_status, ref int ack7, uint upara);
		public delegate int CallbackS7F23Ptr(int end_status, ref int ack7, IntPtr upara);
		public delegate int CallbackS7F25(int end_status, ref TFPP_INFO info, uint upara);
		public delegate int CallbackS7F25Ptr(int end_status, ref TFPP_INFO info, IntPtr upara);
		/// <summary>
		/// The ref int is named dummy, but it is still passed by reference like the other ack
		/// parameters.
		/// </summary>
		public delegate int CallbackS7F27(int end_status, ref int dummy, uint upara);
		public delegate int CallbackS7F27Ptr(int end_status, ref int dummy, IntPtr upara);
		public delegate int CallbackS7F29(int end_status, ref int ppgnt, uint upara);
		public delegate int CallbackS7F29Ptr(int end_status, ref int ppgnt, IntPtr upara);
		public delegate int CallbackS7F3(int end_status, ref int ack7, uint upara);
		public delegate int CallbackS7F3Ptr(int end_status, ref int ack7, IntPtr upara);
		public delegate int CallbackS7F5(int end_status, ref TPP_INFO info, uint upara);
		public delegate int CallbackS7F5Ptr(int end_status, ref TPP_INFO info, IntPtr upara);
		/// <summary>
		/// The received message comes in as an IntPtr here, while the PtrA form below gets it
		/// already marshalled as a ref DSHMSG.
		/// </summary>
		public delegate int CallbackSendPrimary(int end_status, IntPtr rmsg, uint upara);
		public delegate int CallbackSendPrimaryPtr(int end_status, IntPtr rmsg, IntPtr upara);
		public delegate int CallbackSendPrimaryPtrA(int end_status, ref DSHMSG rmsg, IntPtr upara);
		/// <summary>
		/// This has no end status or user parameter, unlike the A forms. CallbackSendResponsePtr
		/// has the same signature but is a separate type.
		/// </summary>
		public delegate int CallbackSendResponse(ref DSHMSG rmsg);
		public delegate int CallbackSendResponseA(int end_status, ref DSHMSG rmsg, uint upara);
		public delegate int CallbackSendResponsePtr(ref DSHMSG rmsg);
		public delegate int CallbackSendResponsePtrA(int end_status, ref DSHMSG rmsg, IntPtr upara);
		/// <summary>
		/// This has the same parameter list as eng_notify_hsms_message, a transaction id plus a
		/// by-ref DSHMSG, and returns nothing.
		/// </summary>
		public delegate void DshMsgPollEventHandler(uint trid, ref DSHMSG smsg);
	}

}

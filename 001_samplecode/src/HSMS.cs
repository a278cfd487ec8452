/*
 * Declares a delegate type on eng_lib and the HSMS class, which holds integer constants for item
 * codes, result codes, connection states and driver settings. HSMS also holds P/Invoke bindings
 * into the native driver library and a few helpers built on them. GetItemCodeSize probes
 * D_GetItemSize with each known item code until one answers. D_GetItemExtA and D_GetItemNext wrap
 * the pointer form of D_GetItem and add a zero terminator after string items. init_icode_name
 * fills a static code-to-name table that get_ic_name searches, so it must run first.
 */
using System;

namespace ZalvaLin
{
	public partial class eng_lib
	{
		public eng_lib()
		{
		}
		/// <summary>
		/// The handler receives the message by reference, so it reads the caller's DSHMSG in place
		/// and may change it; it returns an int status.
		/// </summary>
		public delegate int CallbackResponse( ref DSHMSG rmsg );
	}

	public class HSMS
	{
		//  D_GetItemCodeSize, D_GetItemSize  -  GetItemメソッドでの ICODE に指定する値
		public const int ICODE_L			=	0		;	//	リスト List 
		public const int ICODE_A			=	16		;	//	 （ASCII） String
		public const int ICODE_J			=	17		;	//	 （ASCII JIS-8）
		public const int ICODE_B			=	8		;	//	2 進 Binary
		public const int ICODE_I1			=	25		;	//	8　ビット符号付き整数 Signed Integer 8
		public const int ICODE_I2			=	26		;	//	16 ビット符号付き整数 Signed Integer 16
		public const int ICODE_I4			=	28		;	//	32 ビット符号付き整数 Signed Integer 32
		public const int ICODE_I8			=	24		;	//	64 ビット符号付き整数 Signed Integer 64
		public const int ICODE_U1			=	41		;	//	8 ビット符号なし整数 Unsigned Integer 8
		public const int ICODE_U2			=	42		;	//	16 ビット符号なし整数 Unsigned Integer 16
		public const int ICODE_U4			=	44		;	//	32 ビット符号なし整数 Unsigned Integer 32
		public const int ICODE_U8			=	40		;	//	64 ビット符号なし整数 Unsigned Integer 64
		public const int ICODE_F4			=	36		;	//	浮動小数点データ Floating-point  32 ビット型
		public const int ICODE_F8			=	32		;	//	64 ビット型
		public const int ICODE_BOOLEAN		=	9		;	//  ブール（ON,OFF） Boolean
		public const int ICODE_END			=	61		;	//	終了コード
		/// <summary>
		/// Equal to ICODE_L (0), so a test against either name matches the same items.
		/// </summary>
		public const int TYPE_LISTHEAD		=	ICODE_L		;	//	次アイテムがリスト
		/// <summary>
		/// Success results here are zero or positive and failures negative, which is why the
		/// helpers below treat size &gt;= 0 or rval &gt; 0 as usable.
		/// </summary>
		public const int EI_NORMAL			=		0		;	//	正常終了（ Normal end ）
		public const int EI_POLL_TRUE		=		1		;	//	ポーリング結果あり
		public const int EI_SEND_OK			=		2		;	//	メッセージ送信成功
		public const int EI_SEND_W2_OK		=		3		;	//	メッセージ送信完了
		public const int EI_ERROR			=		-1		;	//	その他エラー（ 原因不明のエラー ）（ Unknown error ）
		public const int EI_DVR_NOT_OPENED	=		-2		;	//	デバイスドライバがオープンされていない（ Device driver not open ）
		public const int EI_DVR_ALREADY_OPENED		= -3		;	//	すでにデバイスドライバがオープンしている（ Device driver already open ）
		public const int EI_DEVICE_NOT_OPENED		= -4		;	//	デバイスがオープンされていない（ Device not open ）
		public const int EI_DEVICE_ALREADY_OPENED	= -5		;	//	デバイスがすでにオープンされている（ Device already open ）
		public const int EI_DEVICE_UNDEFINED		= -6		;	//	デバイス番号が存在しない（ Unknown device number ）
		public const int EI_PORT_NOT_OPENED			= -7		;	//	ポートがオープンされていない（ Port not open ）
		public const int EI_PORT_ALREADY_OPENED		= -8		;	//	ポートがすでにオープンされている（ Port already open ）
		public const int EI_PORT_UNDEFINED			= -9		;	//	ポート番号が存在しない（ Unknown port number ）
		public const int EI_POLL_FALSE				= -10	;	//	ポーリング結果なし（ No received message ）
		public const int EI_SEND_FAIL				= -11	;	//	メッセージ送信失敗（ Messege sent failure ）
		public const int EI_TRID_BUSY				= -12	;	//	 TrID 使用中（ TrID busy ）
		public const int EI_TRID_NOT_FOUND			= -13	;	//	 TrID 未登録（ TrID not found ）
		public const int EI_TR_TIMEOUT				= -14	;	//	Repry のタイムアウト（ Reply timeout ）
		public const int EI_ABORT					= -15	;	//	 R/W メッセージ受信失敗（ Message received failure ）
		public const int EI_DATA_ITEM_ERR			= -16	;	//	 R/W メッセージ受信 / 送信のデータエラー
//（ Message recevied/sent failure cased by data error ）
		public const int EI_TYPE_ERR				= -17	;	//	データ型が不正（ Attempt to get/put wrong data type ）
		public const int EI_ITEM_POS_ERR			= -18	;	//	アイテム位置が不正（ Item position error ）
		public const int EI_ARRAY_SIZE_ERR			= -19	;	//	配列サイズエラー（ Array size error ）
		public const int EI_MSG_FORMAT_ERR			= -20	;	//	メッセージ構成が不正（ Illegal messege format ）
		public const int EI_MSG_SIZE_ERR			= -21	;	//	R/W メッセージ受信バッファサイズエラー（ Buffer size error ）
		public const int EI_SEND_W2_FAIL			= -22	;	//	 R/W 応答メッセージ送信失敗（ R/W response error ）
		/// <summary>
		/// Has the same value as EI_POLL_TRUE, so a switch over these result codes cannot list both
		/// as separate case labels.
		/// </summary>
		public const int EI_NOT_READY				= 1	;	//	デバッグログ書き込み失敗、送信メッセージエラー、Recvメッセージクリア失敗


		/// <summary>
		/// Connection states run 0 to 2 in increasing order of setup.
		/// </summary>
		public const int TCPIP_NOT_CONNECTED	=	0 ;	//		Not connected
		public const int HSMS_NOT_SELECTED		=	1 ;	//		Connected, not selected state
		public const int HSMS_SELECTED			=	2 ;	//		Connected, selected state

		//  D_GetDebugInfo,  D_ChangeDeviceInfo - item code

		public const int DSH_P_SECS				=	0		;	//	SECSプロトコル = 0
		public const int DSH_P_HSMS				=	1	;	//	HSMSプロトコル = 1
	
		public const int DSH_P_EQUPMENT		=	0	;	//	装置 Equipment
		public const int DSH_P_HOST			=	1	;	//	ホスト Host

		public const int DSH_P_ACTIVE			=	0	;	//	Active
		public const int DSH_P_PASSIVE			=	1	;	//	Passive

		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_DshEng3@0", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern void D_DshEng3();
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_DshEng3Port@0", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern void D_DshEng3Port();
		/// <summary>
		/// ref Byte passes the address of that byte, so a caller hands over the first element of a
		/// byte array holding the name, not a managed string.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_StartDriver@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_StartDriver(ref Byte ConfigFile);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_StopDriver@0", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_StopDriver();
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_StartPort@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_StartPort(int ptno);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_StopPort@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_StopPort(int ptno);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_StartDevice@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_StartDevice(int dvno);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_StopDevice@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_StopDevice(int dvno);
		/// <summary>
		/// ref DSHMSG passes a pointer to the caller's struct, and ref int lets the native side
		/// write a value back into the caller's variable.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_SendRequest@12", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_SendRequest(int dvno, ref DSHMSG msg, ref int tridptr);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_SendResponse@8", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_SendResponse(ref DSHMSG msg, int trid);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_Receive@8", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_Receive(int trid, ref DSHMSG msg);
		/// <summary>
		/// dvno, msg and trid are all passed by reference, so the native side can write each back
		/// to the caller.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_PollPort@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PollPort(int ptno, ref int dvno, ref DSHMSG msg, ref int trid);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_PollDevice@12", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PollDevice(int dvno, ref DSHMSG msg, ref int trid);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_FreeTrid@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_FreeTrid(int trid);
		/// <summary>
		/// Takes trid as uint, while the other calls here take it as int, so callers convert
		/// between the two.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_CheckTridBusy@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_CheckTridBusy(uint trid);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_InitItemGet@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_InitItemGet(ref DSHMSG msg);
		/// <summary>
		/// Every D_GetItem overload binds to the same _D_GetItem@16 export and differs only in how
		/// data is marshalled. Arrays and IntPtr pass a buffer address, and ref scalars pass the
		/// address of the caller's variable. The size argument is passed as given and is not
		/// checked against the real buffer.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_GetItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItem(ref DSHMSG msg, int icode, Byte[] data, int size);
		/// <summary>
		/// Byte[] is blittable and pinned for the call, so native writes land directly in the
		/// caller's array.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_GetItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItem(ref DSHMSG msg, int icode, ref Byte data, int size);
		/// <summary>
		/// char under CharSet.Ansi is not blittable. Without Out the marshaller would not copy
		/// native writes back into the array, which is why In and Out are both given.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_GetItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItem(ref DSHMSG msg, int icode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] char[] data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_GetItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItem(ref DSHMSG msg, int icode, ref short data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_GetItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItem(ref DSHMSG msg, int icode, ref UInt16 data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_GetItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItem(ref DSHMSG msg, int icode, ref int data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_GetItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItem(ref DSHMSG msg, int icode, ref UInt32 data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_GetItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItem(ref DSHMSG msg, int icode, ref Int64 data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_GetItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItem(ref DSHMSG msg, int icode, ref UInt64 data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_GetItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItem(ref DSHMSG msg, int icode, ref float data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_GetItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItem(ref DSHMSG msg, int icode, ref double data, int size);
		/// <summary>
		/// The StringBuilder is marshalled as an ANSI buffer of its Capacity, and native writes are
		/// copied back into it after the call.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_GetItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItem(ref DSHMSG msg, int icode, System.Text.StringBuilder data, int size);
		/// <summary>
		/// A ref bool marshals by default as a 4-byte Win32 BOOL, not as a single byte.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_GetItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItem(ref DSHMSG msg, int icode, ref bool data, int size);
		/// <summary>
		/// Raw pointer form; D_GetItemExtA uses it so it can patch the buffer afterwards.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_GetItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItem(ref DSHMSG msg, int icode, IntPtr data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_InitItemPut@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_InitItemPut(ref DSHMSG msg);
		
		/// <summary>
		/// The D_PutItem overloads mirror D_GetItem on the single _D_PutItem@16 export; the String
		/// form sends an ANSI copy and reads nothing back.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_PutItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PutItem(ref DSHMSG msg, int icode, Byte[] data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_PutItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PutItem(ref DSHMSG msg, int icode, ref Byte data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_PutItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PutItem(ref DSHMSG msg, int icode, ref short data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_PutItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PutItem(ref DSHMSG msg, int icode, ref UInt16 data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_PutItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PutItem(ref DSHMSG msg, int icode, ref int data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_PutItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PutItem(ref DSHMSG msg, int icode, ref UInt32 data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_PutItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PutItem(ref DSHMSG msg, int icode, ref Int64 data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_PutItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PutItem(ref DSHMSG msg, int icode, ref UInt64 data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_PutItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PutItem(ref DSHMSG msg, int icode, ref float data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_PutItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PutItem(ref DSHMSG msg, int icode, ref double data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_PutItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PutItem(ref DSHMSG msg, int icode, String data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_PutItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PutItem(ref DSHMSG msg, int icode, ref bool data, int size);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll",
			EntryPoint = "_D_PutItem@16", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_PutItem(ref DSHMSG msg, int icode, IntPtr data, int size);
		/// <summary>
		/// D_GetItemCodeSize takes only a code, while D_GetItemSize also takes the message and a
		/// maximum count; GetItemCodeSize passes 10000.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_GetItemCodeSize@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItemCodeSize(int icode);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_GetItemSize@12", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetItemSize(ref DSHMSG msg, int icode, int maxcount);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_CheckReady@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_CheckReady(int dvno);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_ChangePortInfo@12", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_ChangePortInfo(int ptno, int PortParaId, int para);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_ChangeDeviceInfo@12", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_ChangeDeviceInfo(int dvno, int DeviceParaId, int para);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_SetPortEvent@8", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_SetPortEvent(int ptno, UInt32 Evt);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_SetDeviceEvent@8", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_SetDeviceEvent(int dvno, UInt32 Evt);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_StartTimer@8", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_StartTimer(int tvalue, UInt32 Evt);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_StopTimer@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_StopTimer(UInt32 Evt);
		/// <summary>
		/// Two overloads of one export: a Byte[] buffer or a ref int receives the value, depending
		/// on which item_info is asked for.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", 
			EntryPoint = "_D_GetDebugInfo@8",
			CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetDebugInfo(int item_info, Byte[] value);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", 
			EntryPoint = "_D_GetDebugInfo@8",
			CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int D_GetDebugInfo(int item_info, ref int value);
		/// <summary>
		/// File names go in as byte arrays with no automatic string conversion, so callers supply
		/// already-encoded bytes.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_SetLogFile@8", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern void D_SetLogFile(Byte[] NewFileName, Byte[] OldFileName);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_SetLogPara@8", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern void D_SetLogPara(int max_line, int margine);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_PrintLog@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern void D_PrintLog(Byte[] s);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_LogFormat@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern void D_LogFormat(int dsh_fmt);
		/// <summary>
		/// No buffer length is passed, so buff must be large enough for whatever the native side
		/// writes.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_GetSerialNo@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern void D_GetSerialNo(Byte[] buff);
		[System.Runtime.InteropServices.DllImport("dshdr2.dll", EntryPoint = "_D_SetDebugMode@4", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern void D_SetDebugMode(int flag);

		/// <summary>
		/// Tries item codes in table order and stops at the first one for which D_GetItemSize
		/// returns a non-negative size, writing that code into icode. For example, if the first
		/// such answer comes for ICODE_I4, calls go 0, 16, 17, 8, 9, 25, 26, 28, and icode becomes
		/// 28. On -1, icode is left unchanged.
		/// </summary>
		public static int GetItemCodeSize(ref DSHMSG smsg ,ref int icode)
		{
			// The literals 8 and 9 equal ICODE_B and ICODE_BOOLEAN; ICODE_END is not in the table.
			int[] icode_tbl=new int[]{ 0,ICODE_A,ICODE_J,8,9,ICODE_I1,ICODE_I2,ICODE_I4,ICODE_I8,ICODE_U1,ICODE_U2,ICODE_U4,ICODE_U8,ICODE_F4,ICODE_F8 };
			int size;
			
			// 15 is the length of icode_tbl.
			for(int i=0; i<15; i++)
			{
				size = D_GetItemSize(ref smsg, icode_tbl[i], 10000);
				if(size >= 0)
				{
					icode = icode_tbl[i];
					return size;
				}
			}
			return -1;
		}
		/// <summary>
		/// For ASCII and JIS items with 0 &lt; rval &lt; bfsize, the returned bytes are copied out
		/// and written back with a zero at position rval, so the buffer ends with a terminator. For
		/// example, rval 5 and bfsize 32 set byte 5 to 0. An empty item gets a single zero byte.
		/// When rval &gt;= bfsize, or for other codes, the buffer is left as D_GetItem wrote it.
		/// </summary>
		public static int D_GetItemExtA(ref DSHMSG smsg, int icode, IntPtr buff, int bfsize)
		{
			int rval=D_GetItem(ref smsg, icode, buff, bfsize);
			if( icode == ICODE_A || icode == ICODE_J )
			{
				if( rval > 0 && rval < bfsize )
				{
					Byte[] s=new Byte[rval+1];
					System.Runtime.InteropServices.Marshal.Copy(buff, s, 0, rval);
					s[rval]=0;
					System.Runtime.InteropServices.Marshal.Copy(s, 0,buff,rval+1);
				}
				else if( rval == 0 )
				{
					Byte[] s=new Byte[1];
					s[0]=0; 
					System.Runtime.InteropServices.Marshal.Copy(s, 0,buff,1);
				}
			}
			return rval;
		}
		public static int D_GetItemExt(ref DSHMSG smsg, int icode, IntPtr buff, int bfsize)
		{
			// Gives the same result as D_GetItemExtA, terminator handling included.
			return D_GetItemExtA( ref smsg, icode, buff, bfsize );
		}
		public static int D_GetItemNext(ref DSHMSG smsg, IntPtr buff, int bfsize)
		{
			// The code of the next item is read from the message's next field; at ICODE_END, -1 is
			// returned without calling the native side.
			int next = smsg.next;
			if( next == ICODE_END )	return -1;
			else					return D_GetItemExtA( ref smsg, next, buff, bfsize);
		}
		/// <summary>
		/// Fills all 16 entries in order L, A, J, B, BOOL, signed, unsigned and float codes, then
		/// END. get_ic_name reads only what this stores, so it must run first.
		/// </summary>
		public static void init_icode_name()
		{
			ic_name_tab[0].icode = 0;
			ic_name_tab[0].iname = "L";
			ic_name_tab[1].icode = ICODE_A;
			ic_name_tab[1].iname = "A";
			ic_name_tab[2].icode = ICODE_J;
			ic_name_tab[2].iname = "J";
			ic_name_tab[3].icode = 8;
			ic_name_tab[3].iname = "B";
			ic_name_tab[4].icode = 9;
			ic_name_tab[4].iname = "BOOL";
			ic_name_tab[5].icode = ICODE_I1;
			ic_name_tab[5].iname = "I1";
			ic_name_tab[6].icode = ICODE_I2;
			ic_name_tab[6].iname = "I2";
			ic_name_tab[7].icode = ICODE_I4;
			ic_name_tab[7].iname = "I4";
			ic_name_tab[8].icode = ICODE_I8;
			ic_name_tab[8].iname = "I8";
			ic_name_tab[9].icode = ICODE_U1;
			ic_name_tab[9].iname = "U1";
			ic_name_tab[10].icode = ICODE_U2;
			ic_name_tab[10].iname = "U2";
			ic_name_tab[11].icode = ICODE_U4;
			ic_name_tab[11].iname = "U4";
			ic_name_tab[12].icode = ICODE_U8;
			ic_name_tab[12].iname = "U8";
			ic_name_tab[13].icode = ICODE_F4;
			ic_name_tab[13].iname = "F4";
			ic_name_tab[14].icode = ICODE_F8;
			ic_name_tab[14].iname = "F8";
			ic_name_tab[15].icode = ICODE_END;
			ic_name_tab[15].iname = "END";
		}
		public static string get_ic_name(int icode)
		{
			// ICODE_A is 16, so the bound equals the table length. The search returns the first
			// matching entry, or ??? for an unknown code.
			for(int i=0; i<ICODE_A; i++) 
			{
				if(ic_name_tab[i].icode == icode) return (ic_name_tab[i].iname);
			}
			return "???";
		}
		/// <summary>
		/// Static and shared by all callers; written only by init_icode_name.
		/// </summary>
		private static T_ICODE_NAME[] ic_name_tab=new T_ICODE_NAME[16];
	}
}

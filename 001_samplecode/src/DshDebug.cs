/*
 * Counts, for each of 144 class ids, how many objects were created, disposed and finalized, and
 * sends text lines by message to two window handles: one for general log text and hex dumps, one
 * for the count traces. The class id constants index three counter arrays, a per-class trace flag
 * array and a class name table. init_DshDebug sizes the flag and name tables and fills in the
 * names; OutLogN calls it on first use, and until it has run, get_trace_flag and set_trace_flag
 * treat every id as out of range. Text is sent only after a handle has been set, and OutLog and
 * OutLogN each have their own on/off switch.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
/// <summary>
/// All state is static; an instance created with the public constructor carries nothing of its own.
/// </summary>
public class DshDebug
{
	// Class Name
	public const int DBG_DshAccessError = 0;
	/// <summary>
	/// Each constant is an index into the counter arrays, the trace flags and the name table, so
	/// every value has to be unique and below DBG_DshCount.
	/// </summary>
	public const int DBG_DshAlarm	= 1;
	public const int DBG_DshAlarmData = 2;
	public const int DBG_DshAlarmList = 3;
	public const int DBG_DshCar = 4;
	public const int DBG_DshCarAction = 5;
	public const int DBG_DshCarActionPara = 6;
	public const int DBG_DshCarActionRsp = 7;
	public const int DBG_DshCarSlot = 8;
	public const int DBG_DshCE = 9;
	public const int DBG_DshCeContent = 10;
	public const int DBG_DshCeRpList = 11;
	public const int DBG_DshCj = 12;
	public const int DBG_DshCjAttr = 13;
	public const int DBG_DshCjAttrList = 14;
	public const int DBG_DshCjCarSlotList = 15;
	public const int DBG_DshCjCmd = 16;
	public const int DBG_DshContentMap = 17;
	public const int DBG_DshControlRule = 18;
	public const int DBG_DshCpAck = 19;
	public const int DBG_DshDataItem = 20;
	public const int DBG_DshDataItemList = 21;
	public const int DBG_DshDV = 22;
	public const int DBG_DshEC = 23;
	public const int DBG_DshEC_Name = 24;
	public const int DBG_DshEC_NameList = 25;
	public const int DBG_DshEngine = 26;
	public const int DBG_DshERCmd = 27;
	public const int DBG_DshLimit = 28;
	public const int DBG_DshLimitList = 29;
	public const int DBG_DshLimitRsp = 30;
	public const int DBG_DshLimitRspList = 31;
	public const int DBG_DshLocHist = 32;
	public const int DBG_DshMaterialOutSpec = 33;
	public const int DBG_DshMaterialOutStatus = 34;
	public const int DBG_DshMultiPrj = 35;
	public const int DBG_DshObjError = 36;
	public const int DBG_DshObjPara = 37;
	public const int DBG_DshObjParaList = 38;
	public const int DBG_DshObjSubPara = 39;
	public const int DBG_DshOutputRule = 40;
	public const int DBG_DshPauseEvent = 41;
	public const int DBG_DshPortAccess = 42;
	public const int DBG_DshPortAccessRsp = 43;
	public const int DBG_DshPortAction = 44;
	public const int DBG_DshPortActionRsp = 45;
	public const int DBG_DshPortGroupAction = 46;
	public const int DBG_DshPP = 47;
	public const int DBG_DshPPI = 48;
	public const int DBG_DshPrj = 49;
	public const int DBG_DshPrjCmd = 50;
	public const int DBG_DshPrjIdList = 51;
	public const int DBG_DshPrjStateList = 52;
	public const int DBG_DshProcControlSpec = 53;
	public const int DBG_DshPVS = 54;
	public const int DBG_DshPVSList = 55;
	public const int DBG_DshRCmd = 56;
	public const int DBG_DshRCmdRsp = 57;
	public const int DBG_DshRcpS15F18Rsp = 58;
	public const int DBG_DshRcpSECNM = 59;
	public const int DBG_DshRecipe = 60;
	public const int DBG_DshRecipeNameAction = 61;
	public const int DBG_DshRecipeRename = 62;
	public const int DBG_DshRecipeRetrieve = 63;
	public const int DBG_DshReport = 64;
	public const int DBG_DshRpContent = 65;
	public const int DBG_DshRpVList = 66;
	public const int DBG_DshS10F1Send = 67;
	public const int DBG_DshS10F2Response = 68;
	public const int DBG_DshS10F4Response = 69;
	public const int DBG_DshS10F6Response = 70;
	public const int DBG_DshS14F10Response = 71;
	public const int DBG_DshS14F12Response = 72;
	public const int DBG_DshS14Rsp = 73;
	public const int DBG_DshS15F13Send = 74;
	public const int DBG_DshS15F14Response = 75;
	public const int DBG_DshS15F17Send = 76;
	public const int DBG_DshS15F18Response = 77;
	public const int DBG_DshS15F3Send = 78;
	public const int DBG_DshS15F4Response = 79;
	public const int DBG_DshS15F5Send = 80;
	public const int DBG_DshS15F6Response = 81;
	public const int DBG_DshS15F7Send = 82;
	public const int DBG_DshS15F9Send = 83;
	public const int DBG_DshS15Rsp = 84;
	public const int DBG_DshS16F12Response = 85;
	public const int DBG_DshS16F16Response = 86;
	public const int DBG_DshS16F18Response = 87;
	public const int DBG_DshS16F27Rsp = 88;
	public const int DBG_DshS16F28Response = 89;
	public const int DBG_DshS16F6Response = 90;
	public const int DBG_DshS16MultiPrjRsp = 91;
	public const int DBG_DshS16Rsp = 92;
	public const int DBG_DshS1F16Response = 93;
	public const int DBG_DshS1F18Response = 94;
	public const int DBG_DshS2F24Response = 95;
	public const int DBG_DshS2F42Response = 96;
	public const int DBG_DshS2F44Response = 97;
	public const int DBG_DshS2F46Response = 98;
	public const int DBG_DshS2F48LimitRspList = 99;
	public const int DBG_DshS2F50Response = 100;
	public const int DBG_DshS3F18Response = 101;
	public const int DBG_DshS3F24Response = 102;
	public const int DBG_DshS3F26Response = 103;
	public const int DBG_DshS3F28Response = 104;
	public const int DBG_DshS5F1Send = 105;
	public const int DBG_DshS6F11Send = 106;
	public const int DBG_DshS7F1Send = 107;
	public const int DBG_DshS7F27Send = 108;
	public const int DBG_DshS7F29Send = 109;
	public const int DBG_DshS7F2Response = 110;
	public const int DBG_DshS7F3Send = 111;
	public const int DBG_DshS7F4Response = 112;
	public const int DBG_DshS7F5Send = 113;
	public const int DBG_DshSlotMap = 114;
	public const int DBG_DshSpool = 115;
	public const int DBG_DshSpoolList = 116;
	public const int DBG_DshSpoolRsp = 117;
	public const int DBG_DshSpoolRspUnit = 118;
	public const int DBG_DshSpoolSend = 119;
	public const int DBG_DshSpoolUnit = 120;
	public const int DBG_DshStatusPara = 121;
	public const int DBG_DshStatusParaList = 122;
	public const int DBG_DshStrList = 123;
	public const int DBG_DshSubst = 124;
	public const int DBG_DshSV = 125;
	public const int DBG_DshSV_Name = 126;
	public const int DBG_DshSV_NameList = 127;
	public const int DBG_DshTermMsg = 128;
	public const int DBG_DshTermMultiMsg = 129;
	public const int DBG_DshTextList = 130;
	public const int DBG_DshTrace = 131;
	public const int DBG_DshTraceData = 132;
	public const int DBG_DshV = 133;
	public const int DBG_DshV_Value = 134;
	public const int DBG_DshV_ValueList = 135;
	public const int DBG_DshS2F17Send = 136;
	public const int DBG_DshS2F18Response = 137;
	public const int DBG_DshFPP = 138;
	public const int DBG_DshCCode = 139;
	public const int DBG_DshPPara = 140;
	public const int DBG_DshS7F23Send = 141;
	public const int DBG_DshS7F24Response = 142;
	public const int DBG_DshS7F25Send = 143;
	/// <summary>
	/// DBG_DshCount is one past the highest id and sizes every per-class array, so any new class id
	/// must stay below it.
	/// </summary>
	public const int DBG_DshCount = 144;
	/// <summary>
	/// DBG_CE names the same index as DBG_DshCE, so both share one counter, one flag and one name.
	/// </summary>
	public const int DBG_CE = DBG_DshCE;

	// using static DshDebug で使うクラス番号とトレース種別
	public enum FUNC
	{
		/// <summary>
		/// Each FUNC value equals its DBG_ constant, so after a cast to int it works as a class
		/// index.
		/// </summary>
		DshCeContent	= DBG_DshCeContent,
		DshCeRpList		= DBG_DshCeRpList,
		DshEngine		= DBG_DshEngine,
		DshRpContent	= DBG_DshRpContent,
		DshRpVList		= DBG_DshRpVList
	}
	/// <summary>
	/// The TYPE values match the flag that OutLogN reads: 1 counts a creation, -1 a finalization,
	/// and any other value, 0 included, a disposal.
	/// </summary>
	public enum TYPE
	{
		CREATE	= 1,
		DISPOSE	= 0,
		DELETE	= -1
	}

	public const int DSH_DEBUG_RECV = 1;
	public const int DSH_DEBUG_SEND = 2;

    /// <summary>
    /// Set by init_DshDebug and checked by it and by OutLogN, so the tables are built only once.
    /// </summary>
    public static bool		active = false;
    /// <summary>
    /// Target window for OutLog and hex_dump text; while it is zero those calls send nothing.
    /// </summary>
    private static IntPtr	log_handle = IntPtr.Zero;
    /// <summary>
    /// Target window for the OutLogN count lines; a zero handle turns that output off in the same
    /// way.
    /// </summary>
    private static IntPtr	log_handle_N = IntPtr.Zero;
    /// <summary>
    /// Message ids sent along with each line to the matching window.
    /// </summary>
    private static int		wm_log_id;
    private static int		wm_log_id_N;
    /// <summary>
    /// General log output starts on; count traces stay off until enable_trace_log(true) is called.
    /// </summary>
    private static bool		debug_opt_A = true;
    private static bool		debug_opt_trace = false;
    /// <summary>
    /// Per-class switches read by OutLogN; they are all false after init, so each class also has to
    /// be turned on with set_trace_flag.
    /// </summary>
    private static bool[]	trace_flag_list;
    /// <summary>
    /// Stays 0 until init_DshDebug runs, so before then every index fails the flag range checks.
    /// </summary>
    private static int		trace_flag_count = 0;
    /// <summary>
    /// The three counters are allocated when the class loads, not in init, so counting and
    /// reset_trace_count work even before init_DshDebug.
    /// </summary>
    private static int[]	new_count = new int[DBG_DshCount];
    private static int[]	dis_count = new int[DBG_DshCount];
    private static int[]	fin_count = new int[DBG_DshCount];
    /// <summary>
    /// Guards the counter increments in OutLogN.
    /// </summary>
    private static Object	syncObject = new Object();
    /// <summary>
    /// Filled only by init_DshDebug; it is null until then.
    /// </summary>
    private static string[] class_name;

    public DshDebug()
    {
	}

    public static void init_DshDebug()
    {
    	int	max;

    	// A second call does nothing, so flags set after the first call survive and the names are
    	// not rebuilt.
    	if(active)
    		return;

	max = DBG_DshCount;

	trace_flag_count = max;

	// Array.Resize on a null array creates a new one of size max; every flag is then cleared.
	Array.Resize(ref trace_flag_list, max);
    	for(int i = 0; i < max; i++){
			trace_flag_list[i] = false;
    	}

	Array.Resize(ref class_name, max);
    	// The name table has to be sized before set_class_name writes into it by index.
    	set_class_name();

		active = true;
    }

    public static void set_log_form_handle(IntPtr handle)
    {
    	log_handle = handle;
    }
    public static void set_trace_form_handle(IntPtr handle)
    {
    	log_handle_N = handle;
    }

    /// <summary>
    /// The two message ids are stored separately and used by OutLogCommon for the general window
    /// and the trace window.
    /// </summary>
    public static void set_WM(int wm)
    {
    	wm_log_id = wm;
    }
    public static void set_trace_WM(int wm)
    {
    	wm_log_id_N = wm;
    }

    /// <summary>
    /// Turns all OutLogN text on or off; counting goes on either way.
    /// </summary>
    public static void enable_trace_log(bool flag)
    {
    	debug_opt_trace = flag;
    }
    /// <summary>
    /// Turns OutLog text on or off, and with it every hex_dump line.
    /// </summary>
    public static void enable_log(bool flag)
    {
    	debug_opt_A = flag;
    }

    public static string get_class_name(int x)
    {
    	// Needs init_DshDebug to have run, because class_name is null until then; ids at or above
    	// DBG_DshCount give four question marks.
    	if(x < DBG_DshCount) return(class_name[x]);
    	else				 return("????");
    }

    public static bool get_trace_flag(int x)
    {
    	// Before init, trace_flag_count is 0, so every id reads as false.
    	if(x < trace_flag_count)
    		return(trace_flag_list[x]);
    	else
    		return(false);
    }
    public static bool set_trace_flag(int x, bool flag)
    {
    	// Returns false and stores nothing when x is out of range, which includes every id before
    	// init_DshDebug.
    	if(x < trace_flag_count){
    		trace_flag_list[x] = flag;
    		return(true);
    	} else
    		return(false);
    }

    public static void reset_trace_count(int x)
    {
    	// Ids at or above DBG_DshCount are ignored; for a valid id, all three counters go back to
    	// zero.
    	if(x >= DBG_DshCount)
    		return;

    	new_count[x] = 0;
    	dis_count[x] = 0;
    	fin_count[x] = 0;
    }
    
    ///////////////////////////////////////////
    // TRACE output
    public static int get_trace_count(int x, ref int nc, ref int dc, ref int fc)
    {
    	// The outputs are zeroed first, so an out-of-range id gives 0, 0, 0 and returns 0.
    	nc = dc = fc = 0;
    	if(x >= DBG_DshCount)
    		return(0);

    	nc = new_count[x];
    	dc = dis_count[x];
    	fc = fin_count[x];

    	// The creation count is both an output and the return value.
    	return(nc);
    }

    public static void OutLogN(int x, int flag)
    {
    	// The first count from any class builds the tables, because the name lookup below needs
    	// them.
    	if(!active) init_DshDebug();

    	string nn, str1;
    	int count;
    	nn = class_name[x];
    	// The name is padded to DBG_DshCjCmd, which is 16, characters so the counts line up;
    	// DshCar, for example, gets ten trailing spaces.
    	nn = nn.PadRight(DBG_DshCjCmd);

    	// The increment and the read of the new value happen under one lock, so the number printed
    	// is the one this call produced even when other threads count the same class.
    	lock(syncObject){
			if(flag == 1){
				new_count[x]++;
				count = new_count[x];
				str1 = "+++++ " + nn + " new  = ";
			} else if(flag == -1){
				fin_count[x]++;
				count = fin_count[x];
				str1 = "----- " + nn + " fin  = ";
			} else {
				dis_count[x]++;
				count = dis_count[x];
				str1 = ">>>>> " + nn + " dis  = ";
			}
    	}

		// Counts are kept even when nothing is printed; text goes out only when tracing is on and
		// this class's flag is set.
		if(!debug_opt_trace) return;
		if(!get_trace_flag(x)) return;

		string	number;
		// The count is right-aligned in seven characters, so the third DshCar creation prints
		// '+++++ ', the padded name, ' new  = ', then six spaces and 3.
		number = count.ToString().PadLeft(7);
		// Trace lines go to the trace window with the trace message id, not to the general log
		// window.
		OutLogCommon(str1 + number, log_handle_N, wm_log_id_N);
    }

    public static void OutLog(string str)
    {
    	if(!debug_opt_A) return;

    	OutLogCommon(str, log_handle, wm_log_id);
    }

    private static void OutLogCommon(string str, IntPtr h_log, int wm_id)
    {
    	// Nothing is allocated or sent while no window has been set.
    	if(h_log == IntPtr.Zero) return;

    	// The text gets a trailing newline and is copied to ANSI in CoTaskMem memory; that memory
    	// is freed as soon as the send returns, so the receiver cannot keep the pointer.
    	IntPtr p = Marshal.StringToCoTaskMemAnsi(str + "\n");
		eng_lib.SendMessage(h_log, wm_id, p, 0);
		Marshal.FreeCoTaskMem(p);
	}



    ///////////////////////////////////////////
    // Hex Dump for Debug
    public static void hex_dump(IntPtr p, int size)
    {
    	OutLog("");
    	// The header gives the size in decimal and in hex; a size of 20 shows as 20 (0x14).
    	OutLog("----- hex_dump - size = " + size + " (0x" + size.ToString("x") + ") -----");
    	// A size of zero or less writes only the blank line and the header and reads no memory.
    	if(size <= 0)
    		return;

		byte[]	a = new byte[size];
		// Exactly size bytes are copied from p, so p must point to at least that many readable
		// bytes.
		Marshal.Copy(p, a, 0, size);

		int	blen = 16;
		int	remain_len = size;
		int	addr = 0;

		// Each row holds up to 16 bytes; with size 20 the rows start at offsets 0000 and 0010, and
		// the second row holds 4 bytes.
		while(remain_len > 0){
			int	ll = blen;
			if(remain_len < blen)
				ll = remain_len;

			string	s;
			s = addr.ToString("x4") + ": ";
			// addr is both the index into a and the printed offset, so it advances inside the
			// inner loop and carries over to the next row.
			for(int i = 0; i < ll; i++, addr++){
				// A dash before the ninth byte splits a full row into two groups of eight.
				if(i == 8) s += "- ";
				s += a[addr].ToString("x2") + " ";
			}
			OutLog(s);
			// A full 16 is subtracted even for a short last row, which drives remain_len to zero
			// or below and ends the loop.
			remain_len -= blen;
		}
    	OutLog("");
	}

    /// <summary>
    /// Each name is stored at its constant's index, so the order of these lines does not matter,
    /// but every id passed to OutLogN needs an entry here for the padding step.
    /// </summary>
    private static void set_class_name()
    {
		class_name[DBG_DshAlarm]			= "DshAlarm";
		class_name[DBG_DshAlarmData]		= "DshAlarmData";
		class_name[DBG_DshAlarmList]		= "DshAlarmList";
		class_name[DBG_DshCar]				= "DshCar";
		class_name[DBG_DshCarSlot]			= "DshCarSlot";
		class_name[DBG_DshContentMap]		= "DshContentMap";
		class_name[DBG_DshSlotMap]			= "DshSlotMap";
		class_name[DBG_DshCarActionPara]	= "DshCarActionPara";
		class_name[DBG_DshCarAction]		= "DshCarAction";
		class_name[DBG_DshCE]				= "DshCE";
		class_name[DBG_DshRpVList]			= "DshRpVList";
		class_name[DBG_DshCeRpList]			= "DshCeRpList";
		class_name[DBG_DshRpContent]		= "DshRpContent";
		class_name[DBG_DshCeContent]		= "DshCeContent";

		class_name[DBG_DshCj]				= "DshCj";
		class_name[DBG_DshPauseEvent]		= "DshPauseEvent";
		class_name[DBG_DshCjCmd]			= "DshCjCmd";
		class_name[DBG_DshCjAttr]			= "DshCjAttr";
		class_name[DBG_DshCjAttrList]		= "DshCjAttrList";
		class_name[DBG_DshStatusPara]		= "DshStatusPara";
		class_name[DBG_DshStatusParaList]	= "DshStatusParaList";
		class_name[DBG_DshMaterialOutStatus]= "DshMaterialOutStatus";
		class_name[DBG_DshMaterialOutSpec]	= "DshMaterialOutSpec";
		class_name[DBG_DshCjCarSlotList]	= "DshCjCarSlotList";
		class_name[DBG_DshProcControlSpec]	= "DshProcControlSpec";
		class_name[DBG_DshControlRule]		= "DshControlRule";
		class_name[DBG_DshOutputRule]		= "DshOutputRule";
		class_name[DBG_DshTextList]			= "DshTextList";

		class_name[DBG_DshCpAck]			= "DshCpAck";
		class_name[DBG_DshRCmdRsp]			= "DshRCmdRsp";
		class_name[DBG_DshPPI]				= "DshPPI";
		class_name[DBG_DshPVS]				= "DshPVS";
		class_name[DBG_DshPVSList]			= "DshPVSList";
		class_name[DBG_DshDV]				= "DshDV";
		class_name[DBG_DshEC]				= "DshEC";
		class_name[DBG_DshEngine]			= "DshEngine";
		class_name[DBG_DshERCmd]			= "DshERCmd";
		class_name[DBG_DshObjError]		= "DshObjError";
		class_name[DBG_DshLimit]			= "DshLimit";
		class_name[DBG_DshLimitList]		= "DshLimitList";
		class_name[DBG_DshLimitRsp]		= "DshLimitRsp";
		class_name[DBG_DshLimitRspList]	= "DshLimitRspList";
		class_name[DBG_DshS2F48LimitRspList]= "DshS2F48LimitRspList";

		class_name[DBG_DshObjPara]			= "DshObjPara";
		class_name[DBG_DshObjSubPara]		= "DshObjSubPara";
		class_name[DBG_DshObjParaList]		= "DshObjParaList";
		class_name[DBG_DshDataItem]		= "DshDataItem";
		class_name[DBG_DshDataItemList]	= "DshDataItemList";
		class_name[DBG_DshStrList]			= "DshStrList";

		class_name[DBG_DshPortAccess]		= "DshPortAccess";
		class_name[DBG_DshPortAction]		= "DshPortAction";
		class_name[DBG_DshPortGroupAction]	= "DshPortGroupAction";
		class_name[DBG_DshPP]				= "DshPP";
		class_name[DBG_DshPrj]				= "DshPrj";
		class_name[DBG_DshMultiPrj]		= "DshMultiPrj";
		class_name[DBG_DshPrjIdList]		= "DshPrjIdList";
		class_name[DBG_DshPrjCmd]			= "DshPrjCmd";
		class_name[DBG_DshRCmd]			= "DshRCmd";
		class_name[DBG_DshRecipe]			= "DshRecipe";
		class_name[DBG_DshRecipeNameAction]= "DshRecipeNameAction";
		class_name[DBG_DshRecipeRename]	= "DshRecipeRename";
		class_name[DBG_DshRecipeRetrieve]	= "DshRecipeRetrieve";
		class_name[DBG_DshReport]			= "DshReport";

		class_name[DBG_DshS10F1Send]		= "DshS10F1Send";
		class_name[DBG_DshS10F2Response]	= "DshS10F2Response";
		class_name[DBG_DshS10F4Response]	= "DshS10F4Response";
		class_name[DBG_DshS10F6Response]	= "DshS10F6Response";
		class_name[DBG_DshS14F10Response]	= "DshS14F10Response";
		class_name[DBG_DshS14F12Response]	= "DshS14F12Response";
		class_name[DBG_DshS14Rsp]			= "DshS14Rsp";
		class_name[DBG_DshS15F13Send]		= "DshS15F13Send";
		class_name[DBG_DshS15F14Response]	= "DshS15F14Response";
		class_name[DBG_DshS15F17Send]		= "DshS15F17Send";
		class_name[DBG_DshS15F18Response]	= "DshS15F18Response";
		class_name[DBG_DshS15F3Send]		= "DshS15F3Send";
		class_name[DBG_DshS15F4Response]	= "DshS15F4Response";
		class_name[DBG_DshS15F5Send]		= "DshS15F5Send";
		class_name[DBG_DshS15F6Response]	= "DshS15F6Response";
		class_name[DBG_DshS15F7Send]		= "DshS15F7Send";
		class_name[DBG_DshS15F9Send]		= "DshS15F9Send";
		class_name[DBG_DshS15Rsp]			= "DshS15Rsp";
		class_name[DBG_DshRcpSECNM]		= "DshRcpSECNM";
		class_name[DBG_DshRcpS15F18Rsp]	= "DshRcpS15F18Rsp";
		class_name[DBG_DshS16F12Response]	= "DshS16F12Response";
		class_name[DBG_DshS16F16Response]	= "DshS16F16Response";
		class_name[DBG_DshS16F18Response]	= "DshS16F18Response";
		class_name[DBG_DshS16F28Response]	= "DshS16F28Response";
		class_name[DBG_DshS16F6Response]	= "DshS16F6Response";
		class_name[DBG_DshS16Rsp]			= "DshS16Rsp";
		class_name[DBG_DshS16MultiPrjRsp]	= "DshS16MultiPrjRsp";
		class_name[DBG_DshPrjStateList]	= "DshPrjStateList";
		class_name[DBG_DshS16F27Rsp]		= "DshS16F27Rsp";
		class_name[DBG_DshS1F16Response]	= "DshS1F16Response";
		class_name[DBG_DshS1F18Response]	= "DshS1F18Response";
		class_name[DBG_DshS2F24Response]	= "DshS2F24Response";
		class_name[DBG_DshS2F42Response]	= "DshS2F42Response";
		class_name[DBG_DshS2F44Response]	= "DshS2F44Response";
		class_name[DBG_DshS2F46Response]	= "DshS2F46Response";
		class_name[DBG_DshS2F50Response]	= "DshS2F50Response";
		class_name[DBG_DshS3F18Response]	= "DshS3F18Response";
		class_name[DBG_DshS3F24Response]	= "DshS3F24Response";
		class_name[DBG_DshS3F26Response]	= "DshS3F26Response";
		class_name[DBG_DshS3F28Response]	= "DshS3F28Response";

		class_name[DBG_DshCarActionRsp]	= "DshCarActionRsp";
		class_name[DBG_DshPortActionRsp]	= "DshPortActionRsp";
		class_name[DBG_DshAccessError]		= "DshAccessError";
		class_name[DBG_DshPortAccessRsp]	= "DshPortAccessRsp";
		class_name[DBG_DshS5F1Send]		= "DshS5F1Send";
		class_name[DBG_DshS6F11Send]		= "DshS6F11Send";
		class_name[DBG_DshS7F1Send]		= "DshS7F1Send";
		class_name[DBG_DshS7F2Response]	= "DshS7F2Response";
		class_name[DBG_DshS7F27Send]		= "DshS7F27Send";
		class_name[DBG_DshS7F29Send]		= "DshS7F29Send";
		class_name[DBG_DshS7F3Send]		= "DshS7F3Send";
		class_name[DBG_DshS7F4Response]	= "DshS7F4Response";
		class_name[DBG_DshS7F5Send]		= "DshS7F5Send";
		class_name[DBG_DshSpool]			= "DshSpool";
		class_name[DBG_DshSpoolList]		= "DshSpoolList";
		class_name[DBG_DshSpoolUnit]		= "DshSpoolUnit";
		class_name[DBG_DshSpoolSend]		= "DshSpoolSend";
		class_name[DBG_DshSpoolRsp]		= "DshSpoolRsp";
		class_name[DBG_DshSpoolRspUnit]	= "DshSpoolRspUnit";
		class_name[DBG_DshSubst]			= "DshSubst";
		class_name[DBG_DshLocHist]			= "DshLocHist";
		class_name[DBG_DshSV]				= "DshSV";
		class_name[DBG_DshTermMsg]			= "DshTermMsg";
		class_name[DBG_DshTermMultiMsg]	= "DshTermMultiMsg";
		class_name[DBG_DshTrace]			= "DshTrace";
		class_name[DBG_DshTraceData]		= "DshTraceData";
		class_name[DBG_DshV]				= "DshV";
		class_name[DBG_DshV_Value]			= "DshV_Value";
		class_name[DBG_DshV_ValueList]		= "DshV_ValueList";
		class_name[DBG_DshEC_Name]			= "DshEC_Name";
		class_name[DBG_DshEC_NameList]		= "DshEC_NameList";
		class_name[DBG_DshSV_Name]			= "DshSV_Name";
		class_name[DBG_DshSV_NameList]		= "DshSV_NameList";

		class_name[DBG_DshS2F17Send]		= "DshS2F17Send";
		class_name[DBG_DshS2F18Response]	= "DshS2F18Response";
		class_name[DBG_DshFPP]				= "DshFPP";
		class_name[DBG_DshCCode]			= "DshCCode";
		class_name[DBG_DshPPara]			= "DshPPara";
		class_name[DBG_DshS7F23Send]		= "DshS7F23Send";
		class_name[DBG_DshS7F24Response]	= "DshS7F24Response";
		class_name[DBG_DshS7F25Send]		= "DshS7F25Send";
	}
}
}

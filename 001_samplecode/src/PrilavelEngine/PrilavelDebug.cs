using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
public class PrilavelDebug
{
	// Class Name
	public const int DBG_PrilavelAccessError = 0;
	public const int DBG_PrilavelAlarm	= 1;
	public const int DBG_PrilavelAlarmData = 2;
	public const int DBG_PrilavelAlarmList = 3;
	public const int DBG_PrilavelCar = 4;
	public const int DBG_PrilavelCarAction = 5;
	public const int DBG_PrilavelCarActionPara = 6;
	public const int DBG_PrilavelCarActionRsp = 7;
	public const int DBG_PrilavelCarSlot = 8;
	public const int DBG_PrilavelCE = 9;
	public const int DBG_PrilavelCeContent = 10;
	public const int DBG_PrilavelCeRpList = 11;
	public const int DBG_PrilavelCj = 12;
	public const int DBG_PrilavelCjAttr = 13;
	public const int DBG_PrilavelCjAttrList = 14;
	public const int DBG_PrilavelCjCarSlotList = 15;
	public const int DBG_PrilavelCjCmd = 16;
	public const int DBG_PrilavelContentMap = 17;
	public const int DBG_PrilavelControlRule = 18;
	public const int DBG_PrilavelCpAck = 19;
	public const int DBG_PrilavelDataItem = 20;
	public const int DBG_PrilavelDataItemList = 21;
	public const int DBG_PrilavelDV = 22;
	public const int DBG_PrilavelEC = 23;
	public const int DBG_PrilavelEC_Name = 24;
	public const int DBG_PrilavelEC_NameList = 25;
	public const int DBG_PrilavelEngine = 26;
	public const int DBG_PrilavelERCmd = 27;
	public const int DBG_PrilavelLimit = 28;
	public const int DBG_PrilavelLimitList = 29;
	public const int DBG_PrilavelLimitRsp = 30;
	public const int DBG_PrilavelLimitRspList = 31;
	public const int DBG_PrilavelLocHist = 32;
	public const int DBG_PrilavelMaterialOutSpec = 33;
	public const int DBG_PrilavelMaterialOutStatus = 34;
	public const int DBG_PrilavelMultiPrj = 35;
	public const int DBG_PrilavelObjError = 36;
	public const int DBG_PrilavelObjPara = 37;
	public const int DBG_PrilavelObjParaList = 38;
	public const int DBG_PrilavelObjSubPara = 39;
	public const int DBG_PrilavelOutputRule = 40;
	public const int DBG_PrilavelPauseEvent = 41;
	public const int DBG_PrilavelPortAccess = 42;
	public const int DBG_PrilavelPortAccessRsp = 43;
	public const int DBG_PrilavelPortAction = 44;
	public const int DBG_PrilavelPortActionRsp = 45;
	public const int DBG_PrilavelPortGroupAction = 46;
	public const int DBG_PrilavelPP = 47;
	public const int DBG_PrilavelPPI = 48;
	public const int DBG_PrilavelPrj = 49;
	public const int DBG_PrilavelPrjCmd = 50;
	public const int DBG_PrilavelPrjIdList = 51;
	public const int DBG_PrilavelPrjStateList = 52;
	public const int DBG_PrilavelProcControlSpec = 53;
	public const int DBG_PrilavelPVS = 54;
	public const int DBG_PrilavelPVSList = 55;
	public const int DBG_PrilavelRCmd = 56;
	public const int DBG_PrilavelRCmdRsp = 57;
	public const int DBG_PrilavelRcpS15F18Rsp = 58;
	public const int DBG_PrilavelRcpSECNM = 59;
	public const int DBG_PrilavelRecipe = 60;
	public const int DBG_PrilavelRecipeNameAction = 61;
	public const int DBG_PrilavelRecipeRename = 62;
	public const int DBG_PrilavelRecipeRetrieve = 63;
	public const int DBG_PrilavelReport = 64;
	public const int DBG_PrilavelRpContent = 65;
	public const int DBG_PrilavelRpVList = 66;
	public const int DBG_PrilavelS10F1Send = 67;
	public const int DBG_PrilavelS10F2Response = 68;
	public const int DBG_PrilavelS10F4Response = 69;
	public const int DBG_PrilavelS10F6Response = 70;
	public const int DBG_PrilavelS14F10Response = 71;
	public const int DBG_PrilavelS14F12Response = 72;
	public const int DBG_PrilavelS14Rsp = 73;
	public const int DBG_PrilavelS15F13Send = 74;
	public const int DBG_PrilavelS15F14Response = 75;
	public const int DBG_PrilavelS15F17Send = 76;
	public const int DBG_PrilavelS15F18Response = 77;
	public const int DBG_PrilavelS15F3Send = 78;
	public const int DBG_PrilavelS15F4Response = 79;
	public const int DBG_PrilavelS15F5Send = 80;
	public const int DBG_PrilavelS15F6Response = 81;
	public const int DBG_PrilavelS15F7Send = 82;
	public const int DBG_PrilavelS15F9Send = 83;
	public const int DBG_PrilavelS15Rsp = 84;
	public const int DBG_PrilavelS16F12Response = 85;
	public const int DBG_PrilavelS16F16Response = 86;
	public const int DBG_PrilavelS16F18Response = 87;
	public const int DBG_PrilavelS16F27Rsp = 88;
	public const int DBG_PrilavelS16F28Response = 89;
	public const int DBG_PrilavelS16F6Response = 90;
	public const int DBG_PrilavelS16MultiPrjRsp = 91;
	public const int DBG_PrilavelS16Rsp = 92;
	public const int DBG_PrilavelS1F16Response = 93;
	public const int DBG_PrilavelS1F18Response = 94;
	public const int DBG_PrilavelS2F24Response = 95;
	public const int DBG_PrilavelS2F42Response = 96;
	public const int DBG_PrilavelS2F44Response = 97;
	public const int DBG_PrilavelS2F46Response = 98;
	public const int DBG_PrilavelS2F48LimitRspList = 99;
	public const int DBG_PrilavelS2F50Response = 100;
	public const int DBG_PrilavelS3F18Response = 101;
	public const int DBG_PrilavelS3F24Response = 102;
	public const int DBG_PrilavelS3F26Response = 103;
	public const int DBG_PrilavelS3F28Response = 104;
	public const int DBG_PrilavelS5F1Send = 105;
	public const int DBG_PrilavelS6F11Send = 106;
	public const int DBG_PrilavelS7F1Send = 107;
	public const int DBG_PrilavelS7F27Send = 108;
	public const int DBG_PrilavelS7F29Send = 109;
	public const int DBG_PrilavelS7F2Response = 110;
	public const int DBG_PrilavelS7F3Send = 111;
	public const int DBG_PrilavelS7F4Response = 112;
	public const int DBG_PrilavelS7F5Send = 113;
	public const int DBG_PrilavelSlotMap = 114;
	public const int DBG_PrilavelSpool = 115;
	public const int DBG_PrilavelSpoolList = 116;
	public const int DBG_PrilavelSpoolRsp = 117;
	public const int DBG_PrilavelSpoolRspUnit = 118;
	public const int DBG_PrilavelSpoolSend = 119;
	public const int DBG_PrilavelSpoolUnit = 120;
	public const int DBG_PrilavelStatusPara = 121;
	public const int DBG_PrilavelStatusParaList = 122;
	public const int DBG_PrilavelStrList = 123;
	public const int DBG_PrilavelSubst = 124;
	public const int DBG_PrilavelSV = 125;
	public const int DBG_PrilavelSV_Name = 126;
	public const int DBG_PrilavelSV_NameList = 127;
	public const int DBG_PrilavelTermMsg = 128;
	public const int DBG_PrilavelTermMultiMsg = 129;
	public const int DBG_PrilavelTextList = 130;
	public const int DBG_PrilavelTrace = 131;
	public const int DBG_PrilavelTraceData = 132;
	public const int DBG_PrilavelV = 133;
	public const int DBG_PrilavelV_Value = 134;
	public const int DBG_PrilavelV_ValueList = 135;
	public const int DBG_PrilavelS2F17Send = 136;
	public const int DBG_PrilavelS2F18Response = 137;
	public const int DBG_PrilavelFPP = 138;
	public const int DBG_PrilavelCCode = 139;
	public const int DBG_PrilavelPPara = 140;
	public const int DBG_PrilavelS7F23Send = 141;
	public const int DBG_PrilavelS7F24Response = 142;
	public const int DBG_PrilavelS7F25Send = 143;
	public const int DBG_PrilavelCount = 144;

	public const int PRILAVEL_DEBUG_RECV = 1;
	public const int PRILAVEL_DEBUG_SEND = 2;

    public static bool		active = false;
    private static IntPtr	log_handle = IntPtr.Zero;
    private static IntPtr	log_handle_N = IntPtr.Zero;
    private static int		wm_log_id;
    private static int		wm_log_id_N;
    private static bool		debug_opt_A = true;
    private static bool		debug_opt_trace = false;
    private static bool[]	trace_flag_list;
    private static int		trace_flag_count = 0;
    private static int[]	new_count = new int[DBG_PrilavelCount];
    private static int[]	dis_count = new int[DBG_PrilavelCount];
    private static int[]	fin_count = new int[DBG_PrilavelCount];
    private static Object	syncObject = new Object();
    private static string[] class_name;

    public PrilavelDebug()
    {
	}

    public static void init_PrilavelDebug()
    {
    	int	max;

    	if(active)
    		return;

	max = DBG_PrilavelCount;

	trace_flag_count = max;

	Array.Resize(ref trace_flag_list, max);
    	for(int i = 0; i < max; i++){
			trace_flag_list[i] = false;
    	}

	Array.Resize(ref class_name, max);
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

    public static void set_WM(int wm)
    {
    	wm_log_id = wm;
    }
    public static void set_trace_WM(int wm)
    {
    	wm_log_id_N = wm;
    }

    public static void enable_trace_log(bool flag)
    {
    	debug_opt_trace = flag;
    }
    public static void enable_log(bool flag)
    {
    	debug_opt_A = flag;
    }

    public static string get_class_name(int x)
    {
    	if(x < DBG_PrilavelCount) return(class_name[x]);
    	else				 return("????");
    }

    public static bool get_trace_flag(int x)
    {
    	if(x < trace_flag_count)
    		return(trace_flag_list[x]);
    	else
    		return(false);
    }
    public static bool set_trace_flag(int x, bool flag)
    {
    	if(x < trace_flag_count){
    		trace_flag_list[x] = flag;
    		return(true);
    	} else
    		return(false);
    }

    public static void reset_trace_count(int x)
    {
    	if(x >= DBG_PrilavelCount)
    		return;

    	new_count[x] = 0;
    	dis_count[x] = 0;
    	fin_count[x] = 0;
    }
    
    ///////////////////////////////////////////
    // TRACE output
    public static int get_trace_count(int x, ref int nc, ref int dc, ref int fc)
    {
    	nc = dc = fc = 0;
    	if(x >= DBG_PrilavelCount)
    		return(0);

    	nc = new_count[x];
    	dc = dis_count[x];
    	fc = fin_count[x];

    	return(nc);
    }

    public static void OutLogN(int x, int flag)
    {
    	if(!active) init_PrilavelDebug();

    	string nn, str1;
    	int count;
    	nn = class_name[x];
    	nn = nn.PadRight(DBG_PrilavelCjCmd);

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

		if(!debug_opt_trace) return;
		if(!get_trace_flag(x)) return;

		string	number;
		number = count.ToString().PadLeft(7);
		OutLogCommon(str1 + number, log_handle_N, wm_log_id_N);
    }

    public static void OutLog(string str)
    {
    	if(!debug_opt_A) return;

    	OutLogCommon(str, log_handle, wm_log_id);
    }

    private static void OutLogCommon(string str, IntPtr h_log, int wm_id)
    {
    	if(h_log == IntPtr.Zero) return;

    	IntPtr p = Marshal.StringToCoTaskMemAnsi(str + "\n");
		eng_lib.SendMessage(h_log, wm_id, (int)p, 0);
		Marshal.FreeCoTaskMem(p);
	}



    ///////////////////////////////////////////
    // Hex Dump for Debug
    public static void hex_dump(IntPtr p, int size)
    {
    	OutLog("");
    	OutLog("----- hex_dump - size = " + size + " (0x" + size.ToString("x") + ") -----");
    	if(size <= 0)
    		return;

		byte[]	a = new byte[size];
		Marshal.Copy(p, a, 0, size);

		int	blen = 16;
		int	remain_len = size;
		int	addr = 0;

		while(remain_len > 0){
			int	ll = blen;
			if(remain_len < blen)
				ll = remain_len;

			string	s;
			s = addr.ToString("x4") + ": ";
			for(int i = 0; i < ll; i++, addr++){
				if(i == 8) s += "- ";
				s += a[addr].ToString("x2") + " ";
			}
			OutLog(s);
			remain_len -= blen;
		}
    	OutLog("");
	}

    private static void set_class_name()
    {
		class_name[DBG_PrilavelAlarm]			= "PrilavelAlarm";
		class_name[DBG_PrilavelAlarmData]		= "PrilavelAlarmData";
		class_name[DBG_PrilavelAlarmList]		= "PrilavelAlarmList";
		class_name[DBG_PrilavelCar]				= "PrilavelCar";
		class_name[DBG_PrilavelCarSlot]			= "PrilavelCarSlot";
		class_name[DBG_PrilavelContentMap]		= "PrilavelContentMap";
		class_name[DBG_PrilavelSlotMap]			= "PrilavelSlotMap";
		class_name[DBG_PrilavelCarActionPara]	= "PrilavelCarActionPara";
		class_name[DBG_PrilavelCarAction]		= "PrilavelCarAction";
		class_name[DBG_PrilavelCE]				= "PrilavelCE";
		class_name[DBG_PrilavelRpVList]			= "PrilavelRpVList";
		class_name[DBG_PrilavelCeRpList]			= "PrilavelCeRpList";
		class_name[DBG_PrilavelRpContent]		= "PrilavelRpContent";
		class_name[DBG_PrilavelCeContent]		= "PrilavelCeContent";

		class_name[DBG_PrilavelCj]				= "PrilavelCj";
		class_name[DBG_PrilavelPauseEvent]		= "PrilavelPauseEvent";
		class_name[DBG_PrilavelCjCmd]			= "PrilavelCjCmd";
		class_name[DBG_PrilavelCjAttr]			= "PrilavelCjAttr";
		class_name[DBG_PrilavelCjAttrList]		= "PrilavelCjAttrList";
		class_name[DBG_PrilavelStatusPara]		= "PrilavelStatusPara";
		class_name[DBG_PrilavelStatusParaList]	= "PrilavelStatusParaList";
		class_name[DBG_PrilavelMaterialOutStatus]= "PrilavelMaterialOutStatus";
		class_name[DBG_PrilavelMaterialOutSpec]	= "PrilavelMaterialOutSpec";
		class_name[DBG_PrilavelCjCarSlotList]	= "PrilavelCjCarSlotList";
		class_name[DBG_PrilavelProcControlSpec]	= "PrilavelProcControlSpec";
		class_name[DBG_PrilavelControlRule]		= "PrilavelControlRule";
		class_name[DBG_PrilavelOutputRule]		= "PrilavelOutputRule";
		class_name[DBG_PrilavelTextList]			= "PrilavelTextList";

		class_name[DBG_PrilavelCpAck]			= "PrilavelCpAck";
		class_name[DBG_PrilavelRCmdRsp]			= "PrilavelRCmdRsp";
		class_name[DBG_PrilavelPPI]				= "PrilavelPPI";
		class_name[DBG_PrilavelPVS]				= "PrilavelPVS";
		class_name[DBG_PrilavelPVSList]			= "PrilavelPVSList";
		class_name[DBG_PrilavelDV]				= "PrilavelDV";
		class_name[DBG_PrilavelEC]				= "PrilavelEC";
		class_name[DBG_PrilavelEngine]			= "PrilavelEngine";
		class_name[DBG_PrilavelERCmd]			= "PrilavelERCmd";
		class_name[DBG_PrilavelObjError]		= "PrilavelObjError";
		class_name[DBG_PrilavelLimit]			= "PrilavelLimit";
		class_name[DBG_PrilavelLimitList]		= "PrilavelLimitList";
		class_name[DBG_PrilavelLimitRsp]		= "PrilavelLimitRsp";
		class_name[DBG_PrilavelLimitRspList]	= "PrilavelLimitRspList";
		class_name[DBG_PrilavelS2F48LimitRspList]= "PrilavelS2F48LimitRspList";

		class_name[DBG_PrilavelObjPara]			= "PrilavelObjPara";
		class_name[DBG_PrilavelObjSubPara]		= "PrilavelObjSubPara";
		class_name[DBG_PrilavelObjParaList]		= "PrilavelObjParaList";
		class_name[DBG_PrilavelDataItem]		= "PrilavelDataItem";
		class_name[DBG_PrilavelDataItemList]	= "PrilavelDataItemList";
		class_name[DBG_PrilavelStrList]			= "PrilavelStrList";

		class_name[DBG_PrilavelPortAccess]		= "PrilavelPortAccess";
		class_name[DBG_PrilavelPortAction]		= "PrilavelPortAction";
		class_name[DBG_PrilavelPortGroupAction]	= "PrilavelPortGroupAction";
		class_name[DBG_PrilavelPP]				= "PrilavelPP";
		class_name[DBG_PrilavelPrj]				= "PrilavelPrj";
		class_name[DBG_PrilavelMultiPrj]		= "PrilavelMultiPrj";
		class_name[DBG_PrilavelPrjIdList]		= "PrilavelPrjIdList";
		class_name[DBG_PrilavelPrjCmd]			= "PrilavelPrjCmd";
		class_name[DBG_PrilavelRCmd]			= "PrilavelRCmd";
		class_name[DBG_PrilavelRecipe]			= "PrilavelRecipe";
		class_name[DBG_PrilavelRecipeNameAction]= "PrilavelRecipeNameAction";
		class_name[DBG_PrilavelRecipeRename]	= "PrilavelRecipeRename";
		class_name[DBG_PrilavelRecipeRetrieve]	= "PrilavelRecipeRetrieve";
		class_name[DBG_PrilavelReport]			= "PrilavelReport";

		class_name[DBG_PrilavelS10F1Send]		= "PrilavelS10F1Send";
		class_name[DBG_PrilavelS10F2Response]	= "PrilavelS10F2Response";
		class_name[DBG_PrilavelS10F4Response]	= "PrilavelS10F4Response";
		class_name[DBG_PrilavelS10F6Response]	= "PrilavelS10F6Response";
		class_name[DBG_PrilavelS14F10Response]	= "PrilavelS14F10Response";
		class_name[DBG_PrilavelS14F12Response]	= "PrilavelS14F12Response";
		class_name[DBG_PrilavelS14Rsp]			= "PrilavelS14Rsp";
		class_name[DBG_PrilavelS15F13Send]		= "PrilavelS15F13Send";
		class_name[DBG_PrilavelS15F14Response]	= "PrilavelS15F14Response";
		class_name[DBG_PrilavelS15F17Send]		= "PrilavelS15F17Send";
		class_name[DBG_PrilavelS15F18Response]	= "PrilavelS15F18Response";
		class_name[DBG_PrilavelS15F3Send]		= "PrilavelS15F3Send";
		class_name[DBG_PrilavelS15F4Response]	= "PrilavelS15F4Response";
		class_name[DBG_PrilavelS15F5Send]		= "PrilavelS15F5Send";
		class_name[DBG_PrilavelS15F6Response]	= "PrilavelS15F6Response";
		class_name[DBG_PrilavelS15F7Send]		= "PrilavelS15F7Send";
		class_name[DBG_PrilavelS15F9Send]		= "PrilavelS15F9Send";
		class_name[DBG_PrilavelS15Rsp]			= "PrilavelS15Rsp";
		class_name[DBG_PrilavelRcpSECNM]		= "PrilavelRcpSECNM";
		class_name[DBG_PrilavelRcpS15F18Rsp]	= "PrilavelRcpS15F18Rsp";
		class_name[DBG_PrilavelS16F12Response]	= "PrilavelS16F12Response";
		class_name[DBG_PrilavelS16F16Response]	= "PrilavelS16F16Response";
		class_name[DBG_PrilavelS16F18Response]	= "PrilavelS16F18Response";
		class_name[DBG_PrilavelS16F28Response]	= "PrilavelS16F28Response";
		class_name[DBG_PrilavelS16F6Response]	= "PrilavelS16F6Response";
		class_name[DBG_PrilavelS16Rsp]			= "PrilavelS16Rsp";
		class_name[DBG_PrilavelS16MultiPrjRsp]	= "PrilavelS16MultiPrjRsp";
		class_name[DBG_PrilavelPrjStateList]	= "PrilavelPrjStateList";
		class_name[DBG_PrilavelS16F27Rsp]		= "PrilavelS16F27Rsp";
		class_name[DBG_PrilavelS1F16Response]	= "PrilavelS1F16Response";
		class_name[DBG_PrilavelS1F18Response]	= "PrilavelS1F18Response";
		class_name[DBG_PrilavelS2F24Response]	= "PrilavelS2F24Response";
		class_name[DBG_PrilavelS2F42Response]	= "PrilavelS2F42Response";
		class_name[DBG_PrilavelS2F44Response]	= "PrilavelS2F44Response";
		class_name[DBG_PrilavelS2F46Response]	= "PrilavelS2F46Response";
		class_name[DBG_PrilavelS2F50Response]	= "PrilavelS2F50Response";
		class_name[DBG_PrilavelS3F18Response]	= "PrilavelS3F18Response";
		class_name[DBG_PrilavelS3F24Response]	= "PrilavelS3F24Response";
		class_name[DBG_PrilavelS3F26Response]	= "PrilavelS3F26Response";
		class_name[DBG_PrilavelS3F28Response]	= "PrilavelS3F28Response";

		class_name[DBG_PrilavelCarActionRsp]	= "PrilavelCarActionRsp";
		class_name[DBG_PrilavelPortActionRsp]	= "PrilavelPortActionRsp";
		class_name[DBG_PrilavelAccessError]		= "PrilavelAccessError";
		class_name[DBG_PrilavelPortAccessRsp]	= "PrilavelPortAccessRsp";
		class_name[DBG_PrilavelS5F1Send]		= "PrilavelS5F1Send";
		class_name[DBG_PrilavelS6F11Send]		= "PrilavelS6F11Send";
		class_name[DBG_PrilavelS7F1Send]		= "PrilavelS7F1Send";
		class_name[DBG_PrilavelS7F2Response]	= "PrilavelS7F2Response";
		class_name[DBG_PrilavelS7F27Send]		= "PrilavelS7F27Send";
		class_name[DBG_PrilavelS7F29Send]		= "PrilavelS7F29Send";
		class_name[DBG_PrilavelS7F3Send]		= "PrilavelS7F3Send";
		class_name[DBG_PrilavelS7F4Response]	= "PrilavelS7F4Response";
		class_name[DBG_PrilavelS7F5Send]		= "PrilavelS7F5Send";
		class_name[DBG_PrilavelSpool]			= "PrilavelSpool";
		class_name[DBG_PrilavelSpoolList]		= "PrilavelSpoolList";
		class_name[DBG_PrilavelSpoolUnit]		= "PrilavelSpoolUnit";
		class_name[DBG_PrilavelSpoolSend]		= "PrilavelSpoolSend";
		class_name[DBG_PrilavelSpoolRsp]		= "PrilavelSpoolRsp";
		class_name[DBG_PrilavelSpoolRspUnit]	= "PrilavelSpoolRspUnit";
		class_name[DBG_PrilavelSubst]			= "PrilavelSubst";
		class_name[DBG_PrilavelLocHist]			= "PrilavelLocHist";
		class_name[DBG_PrilavelSV]				= "PrilavelSV";
		class_name[DBG_PrilavelTermMsg]			= "PrilavelTermMsg";
		class_name[DBG_PrilavelTermMultiMsg]	= "PrilavelTermMultiMsg";
		class_name[DBG_PrilavelTrace]			= "PrilavelTrace";
		class_name[DBG_PrilavelTraceData]		= "PrilavelTraceData";
		class_name[DBG_PrilavelV]				= "PrilavelV";
		class_name[DBG_PrilavelV_Value]			= "PrilavelV_Value";
		class_name[DBG_PrilavelV_ValueList]		= "PrilavelV_ValueList";
		class_name[DBG_PrilavelEC_Name]			= "PrilavelEC_Name";
		class_name[DBG_PrilavelEC_NameList]		= "PrilavelEC_NameList";
		class_name[DBG_PrilavelSV_Name]			= "PrilavelSV_Name";
		class_name[DBG_PrilavelSV_NameList]		= "PrilavelSV_NameList";

		class_name[DBG_PrilavelS2F17Send]		= "PrilavelS2F17Send";
		class_name[DBG_PrilavelS2F18Response]	= "PrilavelS2F18Response";
		class_name[DBG_PrilavelFPP]				= "PrilavelFPP";
		class_name[DBG_PrilavelCCode]			= "PrilavelCCode";
		class_name[DBG_PrilavelPPara]			= "PrilavelPPara";
		class_name[DBG_PrilavelS7F23Send]		= "PrilavelS7F23Send";
		class_name[DBG_PrilavelS7F24Response]	= "PrilavelS7F24Response";
		class_name[DBG_PrilavelS7F25Send]		= "PrilavelS7F25Send";
	}
}
}

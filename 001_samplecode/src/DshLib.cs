/*
 * Converts SECS-II item values between text, managed numbers and unmanaged buffers, chosen by
 * S2FMT format codes, and passes timer, beep and leak-check calls through to eng_lib. Buffers from
 * StringToFormatData and DataToPtr come from m_alloc or m_alostr, so they should be released with
 * m_free. When dbg is 0 those three map straight onto CoTaskMem. Otherwise each pointer is
 * recorded in the shared m_tab table under syncObjAlo, and m_print can list what is still held.
 * PtrToFormatData allocates with CoTaskMem directly and does not record its buffers in the table.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;           // thread

namespace ZalvaLin
{

public class DshLib
{
	public static object syncObjFree = new object();
	public static object syncObjAcc = new object();


	/// <summary>
	/// m_tab is a fixed table of allocation slots in which IntPtr.Zero marks a free slot. m_count
	/// tracks the occupied slots, and any nonzero dbg turns tracking on.
	/// </summary>
	public const int max_m = 65536;
	public static IntPtr[] m_tab = new IntPtr[max_m];
	public static int m_count = 0;
	public static int dbg = 0;

	/// <summary>
	/// Held by m_alloc, m_alostr, m_free, m_put and m_print while they scan or change m_tab and
	/// m_count; m_init does not take it.
	/// </summary>
	public static object syncObjAlo = new object();

	// D_GetItem に渡すアイテムコード
	public const int ITEM_L			= HSMS.ICODE_L;
	public const int ITEM_U4		= HSMS.ICODE_U4;
	public const int ITEM_BOOLEAN	= HSMS.ICODE_BOOLEAN;

	// num フォーマットの正しさを簡易的にチェック
	public static int num_format_check(int fmt, int len)
	{
		// Returns 0 when fmt is an integer or binary format no wider than len bytes, and -1
		// otherwise. For example, len 4 accepts I1, U1, I2, U2, I4, U4 and B but rejects I8. BOOL
		// and any length other than 1, 2, 4 or 8 are always rejected.
		int r = -1;

		switch(len)
		{
		case 1:
			if(fmt == DshEng.S2FMT_I1 || fmt == DshEng.S2FMT_U1 ||
			   fmt == DshEng.S2FMT_B)
					r = 0;
			break;

		case 2:
			if(fmt == DshEng.S2FMT_I1 || fmt == DshEng.S2FMT_U1 ||
			   fmt == DshEng.S2FMT_U2 || fmt == DshEng.S2FMT_I2 ||
			   fmt == DshEng.S2FMT_B)
					r = 0;
			break;

		case 4:
			if(fmt == DshEng.S2FMT_I1 || fmt == DshEng.S2FMT_U1 ||
			   fmt == DshEng.S2FMT_U2 || fmt == DshEng.S2FMT_I2 ||
			   fmt == DshEng.S2FMT_I4 || fmt == DshEng.S2FMT_U4 ||
			   fmt == DshEng.S2FMT_B)
					r = 0;
			break;

		case 8:
			if(fmt == DshEng.S2FMT_I1 || fmt == DshEng.S2FMT_U1 ||
			   fmt == DshEng.S2FMT_U2 || fmt == DshEng.S2FMT_I2 ||
			   fmt == DshEng.S2FMT_I4 || fmt == DshEng.S2FMT_U4 ||
			   fmt == DshEng.S2FMT_I8 || fmt == DshEng.S2FMT_U8 ||
			   fmt == DshEng.S2FMT_B)
					r = 0;
			break;

		// Nothing sets r here, so floating formats always get -1.
		case 3:		// F2, F4, F8
			break;

		}
		return r;
	}

	// ptr は数値を指す
	public static string ptr_to_string(IntPtr ptr, int fmt)
	{
		// The whole value is decoded first, then the field matching fmt is formatted. LIST is read
		// as a 32-bit count, and formats not listed give "".
		DshPtrToData p = new DshPtrToData();

		p.ptr_to_value(ptr, fmt);
		string s = "";

		switch(fmt)
		{
		case DshEng.S2FMT_LIST:
			s = p.int_32.ToString();
			break;

		case DshEng.S2FMT_B:
		case DshEng.S2FMT_I1:
		case DshEng.S2FMT_U1:
			s = p.int_8.ToString();
			break;

		case DshEng.S2FMT_BOOL:
			if(p.b_bool)
				s = "true";
			else
				s = "false";
			break;

		case DshEng.S2FMT_I2:
			s = p.int_16.ToString();
			break;

		case DshEng.S2FMT_U2:
			s = p.uint_16.ToString();
			break;

		case DshEng.S2FMT_I4:
			s = p.int_32.ToString();
			break;

		case DshEng.S2FMT_U4:
			s = p.uint_32.ToString();
			break;

		case DshEng.S2FMT_I8:
			s = p.int_64.ToString();
			break;

		case DshEng.S2FMT_U8:
			s = p.uint_64.ToString();
			break;

		case DshEng.S2FMT_F4:
			s = p.f_32.ToString();
			break;

		case DshEng.S2FMT_F8:
			s = p.f_64.ToString();
			break;

		case DshEng.S2FMT_ASCII:
		case DshEng.S2FMT_JIS8:
			s = p.s_str;
			break;

		}
		return s;
	}


	public static void DshFreeMessage(ref DSHMSG mmsg)
	{
		eng_lib.DshFreeMem(mmsg.buffer);		// C で内部割当されたメモリ
	}


	// 文字列を指定フォーマットの値に変換(alloc), List は 4byte にする
	public static IntPtr StringToFormatData(string str, int fmt)
	{
		IntPtr r_ptr = IntPtr.Zero;

		// Blank text for a non-string format becomes "0", so the numeric Convert calls below get a
		// number to parse.
		if(fmt != DshEng.S2FMT_A && fmt != DshEng.S2FMT_J && str.Trim() == "")
			str = "0";

		int n;
		switch(fmt)
		{
		case DshEng.S2FMT_B:
		case DshEng.S2FMT_I1:
		case DshEng.S2FMT_U1:
		case DshEng.S2FMT_BOOL:
			n = Convert.ToInt32(str);
			byte[] data8 = new byte[1];
			// Only the low byte is kept, so "300" gives 300 & 0xff = 44.
			data8[0] = (byte)((n & 0xff));
			r_ptr = m_alloc(1);
			Marshal.Copy(data8, 0, r_ptr, 1);
			break;

		case DshEng.S2FMT_I2:
		case DshEng.S2FMT_U2:
			n = Convert.ToInt32(str);
			short[] data16 = new short[1];
			// Only the low 16 bits are kept, so "-1" and "65535" store the same bit pattern
			// 0xFFFF.
			data16[0] = (short)((n & 0xffff));
			r_ptr = m_alloc(2);
			Marshal.Copy(data16, 0, r_ptr, 1);
			break;

		case DshEng.S2FMT_LIST:
		case DshEng.S2FMT_I4:
		case DshEng.S2FMT_U4:
			int[] data32 = new int[1];
			// U4 text is parsed as 64-bit and then cut to 32 bits, so "4294967295" fits and is
			// stored as -1. I4 and LIST text is parsed as Int32.
			data32[0] = (fmt == DshEng.S2FMT_U4) ? unchecked((int)Convert.ToInt64(str)) : Convert.ToInt32(str);
			r_ptr = m_alloc(4);
			Marshal.Copy(data32, 0, r_ptr, 1);
			break;

		case DshEng.S2FMT_I8:
		case DshEng.S2FMT_U8:
			long[] data64 = new long[1];
			// Unsigned text without a leading minus goes through UInt64, which keeps values above
			// long.MaxValue as the same 64 bits. Text with a minus is parsed as Int64.
			data64[0] = (fmt == DshEng.S2FMT_U8 && !str.Trim().StartsWith("-")) ? unchecked((long)Convert.ToUInt64(str)) : Convert.ToInt64(str);
			r_ptr = m_alloc(8);
			Marshal.Copy(data64, 0, r_ptr, 1);
			break;

		case DshEng.S2FMT_F4:
			float[] fdata32 = new float[1];
			fdata32[0] = Convert.ToSingle(str);
			r_ptr = m_alloc(4);
			Marshal.Copy(fdata32, 0, r_ptr, 1);
			break;

		case DshEng.S2FMT_F8:
			double[] fdata64 = new double[1];
			fdata64[0] = Convert.ToDouble(str);
			r_ptr = m_alloc(8);
			Marshal.Copy(fdata64, 0, r_ptr, 1);
			break;

		case DshEng.S2FMT_ASCII:
		case DshEng.S2FMT_JIS8:
			r_ptr = m_alostr(str);
			break;
		}
		// A format not handled above returns IntPtr.Zero without allocating.
		return r_ptr;
	}


	// ptr の int 値を変換
	public static int DshPtrFmtDataInt(int fmt, IntPtr ptr)
	{
		// String, 64-bit and floating formats return 0 without reading ptr. Other formats read one
		// element as text and parse it back to int.
		switch(fmt)
		{
		case DshEng.S2FMT_A:
		case DshEng.S2FMT_J:
		case DshEng.S2FMT_I8:
		case DshEng.S2FMT_U8:
		case DshEng.S2FMT_F4:
		case DshEng.S2FMT_F8:
			return 0;
		}
		string str = DshPtrToFmtDataString(ptr, fmt, 1);
		return Convert.ToInt32(str);
	}

	// size で指定して取得(String 型だけの設計)
	public static string DshPtrToFmtDataString(IntPtr ptr, int fmt, int size)
	{
		// Checks run in this order: a null pointer with a real format gives "(null)", NONE with a
		// null pointer gives the size itself, and size 0 gives "" for every format but A.
		if(fmt != DshEng.S2FMT_NONE && ptr == IntPtr.Zero)
			return "(null)";
		if(fmt == DshEng.S2FMT_NONE && ptr == IntPtr.Zero)
			return size.ToString();
		if(fmt != DshEng.S2FMT_A && size == 0)
			return "";

		string str;

		// HSMS.DLL use only
		switch(fmt)
		{
		case DshEng.S2FMT_LIST:
			int[] data32l = new int[2];
			Marshal.Copy(ptr, data32l, 0, 1);
			str = data32l[0].ToString();
			break;

		case DshEng.S2FMT_B:
		case DshEng.S2FMT_BOOL:
		case DshEng.S2FMT_I1:
		case DshEng.S2FMT_U1:
			// size elements are copied, but only the first one is turned into text.
			byte[] data8 = new byte[size];
			Marshal.Copy(ptr, data8, 0, size);
			str = data8[0].ToString();
			break;

		case DshEng.S2FMT_I2:
		case DshEng.S2FMT_U2:
			short[] data16 = new short[size];
			Marshal.Copy(ptr, data16, 0, size);
			str = data16[0].ToString();
			break;

		case DshEng.S2FMT_I4:
		case DshEng.S2FMT_U4:
			int[] data32 = new int[size];
			Marshal.Copy(ptr, data32, 0, size);
			str = data32[0].ToString();
			break;

		case DshEng.S2FMT_I8:
		case DshEng.S2FMT_U8:
			long[] data64 = new long[size];
			Marshal.Copy(ptr, data64, 0, size);
			str = data64[0].ToString();
			break;

		case DshEng.S2FMT_F4:
			float[] fdata32 = new float[size];
			Marshal.Copy(ptr, fdata32, 0, size);
			str = fdata32[0].ToString();
			break;

		case DshEng.S2FMT_F8:
			double[] fdata64 = new double[size];
			Marshal.Copy(ptr, fdata64, 0, size);
			str = fdata64[0].ToString();
			break;

		case DshEng.S2FMT_A:
		case DshEng.S2FMT_J:
			str = Marshal.PtrToStringAnsi(ptr);
			break;

		default:
			// Reached by NONE with a non-null pointer and by unknown formats.
			return "0";

		}
		return str;
	}


	// 文字列を返す場合, 指定フォーマットが文字列以外のときは ""
	public static string DshPtrToFmtDataString(int fmt, IntPtr ptr)
	{
		// Reads ptr only for A and J; every other format returns "" without touching it.
		string str;

		switch(fmt)
		{
		case DshEng.S2FMT_A:
		case DshEng.S2FMT_J:
			str = Marshal.PtrToStringAnsi(ptr);
			break;
		default:
			str = "";
			break;
		}
		return str;
	}


	// 右寄せ文字列を作成(文字数オーバーは考慮しない)
	public static string RightPad(string str, int n)
	{
		// Appends spaces until the text is n characters long, so "ab" with n=5 becomes "ab   ".
		// Text already at or over n is returned unchanged.
		n -= str.Length;
		for(int i=0; i<n; i++)
		{
			str = str + " ";
		}
		return str;
	}
	// 左寄せ文字列を作成(文字数オーバーは考慮しない)
	public static string LeftPad(string str, int n)
	{
		// Prepends spaces instead, so "ab" with n=5 becomes "   ab".
		n -= str.Length;
		for(int i=0; i<n; i++)
		{
			str = " " + str;
		}
		return str;
	}


	// ptr から文字列へ変換, '\0' 区切りとする
	public static string DshPtrToString(IntPtr ptr, int max_size, int fixed_len)
	{
		// The engine call receives fixed_len and max_size before the ANSI read, which stops at the
		// first zero byte.
		eng_lib.DshPutNullChar(ptr, fixed_len, max_size);		// UDP メッセージ受信後に使用
		return Marshal.PtrToStringAnsi(ptr);
	}

	// ptr から数値配列へ変換
	public static IntPtr PtrToFormatData(IntPtr ptr, int fmt, int size)
	{
		// Makes a new CoTaskMem copy of size elements through a managed array. The caller owns the
		// copy and frees it outside m_tab. A null source or an unknown format returns IntPtr.Zero.
		IntPtr r_ptr = IntPtr.Zero;

		if(ptr == IntPtr.Zero)
			return r_ptr;

		switch(fmt)
		{
		case DshEng.S2FMT_LIST:		// 4 byte 単位
		case DshEng.S2FMT_I4:
		case DshEng.S2FMT_U4:
			if(fmt == DshEng.S2FMT_LIST)
				size = 1;
			r_ptr = Marshal.AllocCoTaskMem(4 * size);
			int[] data32 = new int[size];
			Marshal.Copy(ptr, data32, 0, size);
			Marshal.Copy(data32, 0, r_ptr, size);
			break;

		case DshEng.S2FMT_B:
		case DshEng.S2FMT_I1:
		case DshEng.S2FMT_U1:
		case DshEng.S2FMT_BOOL:
			r_ptr = Marshal.AllocCoTaskMem(size);
			byte[] data8 = new byte[size];
			Marshal.Copy(ptr, data8, 0, size);
			Marshal.Copy(data8, 0, r_ptr, size);
			break;

		case DshEng.S2FMT_I2:
		case DshEng.S2FMT_U2:
			r_ptr = Marshal.AllocCoTaskMem(2 * size);
			short[] data16 = new short[size];
			Marshal.Copy(ptr, data16, 0, size);
			Marshal.Copy(data16, 0, r_ptr, size);
			break;

		case DshEng.S2FMT_F4:		// 4 byte type
			r_ptr = Marshal.AllocCoTaskMem(4 * size);
			// F4 and F8 move as raw 4- and 8-byte integers, which copies the float bits unchanged.
			int[] data32f = new int[size];
			Marshal.Copy(ptr, data32f, 0, size);
			Marshal.Copy(data32f, 0, r_ptr, size);
			break;

		case DshEng.S2FMT_I8:
		case DshEng.S2FMT_U8:
		case DshEng.S2FMT_F8:		// 8 byte type
			r_ptr = Marshal.AllocCoTaskMem(8 * size);
			long[] data64f = new long[size];
			Marshal.Copy(ptr, data64f, 0, size);
			Marshal.Copy(data64f, 0, r_ptr, size);
			break;

		case DshEng.S2FMT_ASCII:
		case DshEng.S2FMT_JIS8:
			// Copies the string only up to its first zero byte.
			r_ptr = Marshal.StringToCoTaskMemAnsi(Marshal.PtrToStringAnsi(ptr));
			break;
		}
		return r_ptr;
	}


	public static int CopyPtrToFormatData(IntPtr sptr, IntPtr dptr, int fmt, int size)
	{
		// NONE and a null source both return 0 without writing to dptr.
		if(fmt == DshEng.S2FMT_NONE)	// 固定長文字列で最終文字位置に null を示すのに使ってる実装あり, DSH の実装方針によっては問題
			return 0;

		if(sptr == IntPtr.Zero)
			return 0;

		int r = 0;
		switch(fmt)
		{
		case DshEng.S2FMT_LIST:
		case DshEng.S2FMT_I4:
		case DshEng.S2FMT_U4:
			if(fmt == DshEng.S2FMT_LIST)
				size = 1;
			// dptr must already hold size elements of the format's width; nothing here checks its
			// length.
			int[] data32 = new int[size];
			Marshal.Copy(sptr, data32, 0, size);
			Marshal.Copy(data32, 0, dptr, size);
			break;

		case DshEng.S2FMT_B:
		case DshEng.S2FMT_I1:
		case DshEng.S2FMT_U1:
		case DshEng.S2FMT_BOOL:
			byte[] data8 = new byte[size];
			Marshal.Copy(sptr, data8, 0, size);
			Marshal.Copy(data8, 0, dptr, size);
			break;

		case DshEng.S2FMT_I2:
		case DshEng.S2FMT_U2:
			short[] data16 = new short[size];
			Marshal.Copy(sptr, data16, 0, size);
			Marshal.Copy(data16, 0, dptr, size);
			break;

		case DshEng.S2FMT_F4:		// 4 byte type
			int[] data32f = new int[size];
			Marshal.Copy(sptr, data32f, 0, size);
			Marshal.Copy(data32f, 0, dptr, size);
			break;

		case DshEng.S2FMT_I8:
		case DshEng.S2FMT_U8:
		case DshEng.S2FMT_F8:		// 8 byte type
			long[] data64f = new long[size];
			Marshal.Copy(sptr, data64f, 0, size);
			Marshal.Copy(data64f, 0, dptr, size);
			break;

		case DshEng.S2FMT_ASCII:
		case DshEng.S2FMT_JIS8:
			// String copies move size+1 bytes so that the terminating byte is carried along.
			byte[] datac = new byte[size+1];
			Marshal.Copy(sptr, datac, 0, size+1);
			Marshal.Copy(datac, 0, dptr, size+1);
			break;

		default:
			// An unknown format returns -1 and copies nothing.
			r = -1;
			break;
		}
		return r;
	}

	// 配列
	public static IntPtr DataToPtr(byte val)
	{
		// Each DataToPtr overload stores one value in an m_alloc buffer of exactly its width.
		byte[] data = new byte[1];

		data[0] = val;
		IntPtr ptr = m_alloc(1);
		Marshal.Copy(data, 0, ptr, 1);
		return ptr;
	}

	public static IntPtr DataToPtr(short val)
	{
		short[] data = new short[1];

		data[0] = val;
		IntPtr ptr = m_alloc(2);
		Marshal.Copy(data, 0, ptr, 1);
		return ptr;
	}

	public static IntPtr DataToPtr(int val)
	{
		int[] data = new int[1];

		data[0] = val;
		IntPtr ptr = m_alloc(4);
		Marshal.Copy(data, 0, ptr, 1);
		return ptr;
	}

	public static IntPtr DataToPtr(long val)
	{
		long[] data = new long[1];

		data[0] = val;
		IntPtr ptr = m_alloc(8);
		Marshal.Copy(data, 0, ptr, 1);
		return ptr;
	}

	public static IntPtr DataToPtr(float val)
	{
		float[] data = new float[1];

		data[0] = val;
		IntPtr ptr = m_alloc(4);
		Marshal.Copy(data, 0, ptr, 1);
		return ptr;
	}

	public static IntPtr DataToPtr(double val)
	{
		double[] data = new double[1];

		data[0] = val;
		IntPtr ptr = m_alloc(8);
		Marshal.Copy(data, 0, ptr, 1);
		return ptr;
	}

	// 性能測定
	public static void StartPerformanceTimer(int index)
	{
		eng_lib.DshStartPerformanceTimer(index);
	}
	public static float StopPerformanceTimer(int index)
	{
		return eng_lib.DshStopPerformanceTimer(index);
	}

	// beep
	public static void Beep(int a, int b)
	{
		eng_lib.DshBeep(a, b);
	}

	public static void BeepAccept()
	{
		eng_lib.DshBeepAccept();
	}

	// Memory Leak Check
	public static void SetMemLeakCkFlag(int mem_leak_ck_flag)
	{
		eng_lib.DshSetMemLeakCkFlag(mem_leak_ck_flag);
	}


	// 排他アロケーションとメモリリーク検出のため
	public static void m_init()
	{
		// Resets every slot without taking syncObjAlo.
		for(int i=0; i<max_m; i++)
		{
			m_tab[i] = IntPtr.Zero;
		}
	}
	public static IntPtr m_alloc(int size)
	{
		if(dbg == 0)
		{
			return Marshal.AllocCoTaskMem(size);
		}

		IntPtr r = IntPtr.Zero;

		Monitor.Enter(syncObjAlo);
		try
		{
			// The first free slot takes the new pointer, found by a linear scan of up to 65536
			// entries.
			for(int i=0; i<max_m; i++)
			{
				if(m_tab[i] == IntPtr.Zero)
				{
					r = m_tab[i] = Marshal.AllocCoTaskMem(size);
					m_count++;
					DshDebug.OutLog("**** Memory alloc  - ****** ptr = " + r.ToString() + " n=" + m_count.ToString());
					break;
				}
			}
			// When every slot is in use, memory is still allocated but left out of the table, and
			// an overflow is logged.
			if(r == IntPtr.Zero)
			{
				DshDebug.OutLog("**** Memory Overflow - ******");
				r = Marshal.AllocCoTaskMem(size);
			}
		}
		finally
		{
			Monitor.Exit(syncObjAlo);
		}
		return r;
	}

	// C# ではポインタでなく参照だが Concept の一貫性のため m_alostr() として....
	public static IntPtr m_alostr(string str)
	{
		if(dbg == 0)
		{
			return Marshal.StringToCoTaskMemAnsi(str);
		}

		IntPtr r = IntPtr.Zero;
		Monitor.Enter(syncObjAlo);
		try
		{
			for(int i=0; i<max_m; i++)
			{
				if(m_tab[i] == IntPtr.Zero)
				{
					r = m_tab[i] = Marshal.StringToCoTaskMemAnsi(str);
					m_count++;
					DshDebug.OutLog("**** Memory allstr - ****** ptr = " + r.ToString() + " n=" + m_count.ToString());
					break;
				}
			}
			if(r == IntPtr.Zero)
			{
				DshDebug.OutLog("**** Memory str Overflow - ******");
				r = Marshal.StringToCoTaskMemAnsi(str);
			}
		}
		finally
		{
			Monitor.Exit(syncObjAlo);
		}
		return r;
	}

	public static void m_free(IntPtr ptr)
	{
		if(dbg == 0)
		{
			Marshal.FreeCoTaskMem(ptr);
			return;
		}

		// With tracking on, memory is freed only if the pointer is found in the table. A pointer
		// that was never recorded is logged and left allocated.
		int fd = -1;
		Monitor.Enter(syncObjAlo);
		try
		{
			for(int i=0; i<max_m; i++)
			{
				if(m_tab[i] == ptr)
				{
					m_tab[i] = IntPtr.Zero;
					m_count--;
					DshDebug.OutLog("#### Memory free   - ****** ptr = " + ptr.ToString() + " n=" + m_count.ToString());
					Marshal.FreeCoTaskMem(ptr);
					fd = i;
					break;
				}
			}
			if(fd < 0)
			{
				DshDebug.OutLog("**** Memory not found - ******" + ptr.ToString());
			}
		}
		finally
		{
			Monitor.Exit(syncObjAlo);
		}
	}

	// 外部割当してるメモリ, ここで free する
	public static void m_put(IntPtr ptr)
	{
		// Records a pointer allocated elsewhere whatever dbg is, so a later m_free made with dbg
		// set finds it and frees it with FreeCoTaskMem. If the table is full, the pointer is not
		// recorded and nothing is logged.
		Monitor.Enter(syncObjAlo);
		try
		{
			for(int i=0; i<max_m; i++)
			{
				if(m_tab[i] == IntPtr.Zero)
				{
					m_tab[i] = ptr;
					m_count++;
					DshDebug.OutLog("**** Memory put    - ****** ptr = " + ptr.ToString() + " n=" + m_count.ToString());
					break;
				}
			}
		}
		finally
		{
			Monitor.Exit(syncObjAlo);
		}
	}

	public static void m_print()
	{
		// Lists only occupied slots, and only when tracking is on.
		if(dbg == 0)
		{
			return;
		}
		Monitor.Enter(syncObjAlo);
		try
		{
			for(int i=0; i<max_m; i++)
			{
				if(m_tab[i] != IntPtr.Zero)
				{
					DshDebug.OutLog("  " + i.ToString() + " addr = " + m_tab[i].ToString());
				}
			}
		}
		finally
		{
			Monitor.Exit(syncObjAlo);
		}

	}
}	// class

}	// namespace

using System;
using System.Runtime.InteropServices;           // unmanaged data

namespace ZalvaLin
{

// Alarm Information Class
public class DshAlarm : IDisposable
{
	// Alarm Information
	public uint alid = 0;
	public string name = "";
	public byte alcd = 0;				// ALCD のカテゴリ (bit8 を除く)
	public string altx = "";
	public bool enabled = true;
	/// <summary>
	/// Set from bit 8 of the ALCD byte by decode; init_info does not change it.
	/// </summary>
	public int on_off = 0;				// S5F1 の ALCD bit8, 1:発生 0:復旧

	// デストラクタなしの時のみデストラクタ(実装責任)
	private bool disposed = false;

	public DshAlarm()
	{
		new_up();
	}

	public DshAlarm(uint alid)
	{
		init_info(alid);
		new_up();
	}

	/// <summary>
	/// Dispose sets disposed and suppresses finalization, so an explicit Dispose followed by this
	/// finalizer logs only once.
	/// </summary>
	~DshAlarm()
	{
		Dispose();
		DshDebug.OutLogN(DshDebug.DBG_DshAlarm, -1);
	}

	// An instance of the class that implements the IDisposable interface must call this method when the object is no longer needed.
	public void Dispose()
	{
		if(!disposed)
		{
			GC.SuppressFinalize(this);
			disposed = true;
			DshDebug.OutLogN(DshDebug.DBG_DshAlarm, 0);
		}
	}

	// print な new
	private void new_up()
	{
		DshDebug.OutLogN(DshDebug.DBG_DshAlarm, 1);
	}


	// AL 生成時の初期設定
	private int init_info(uint alid)
	{
		this.alid = alid;

		TAL_INFO info = new TAL_INFO();
		int ret = eng_api.EngGetAlInfo(alid, ref info);
		// The fields are overwritten only on success. On failure alid already holds the new ID,
		// while name, alcd, altx and enabled keep their earlier values.
		if(ret >= 0)
		{
			name = Marshal.PtrToStringAnsi(info.name);
			alcd = info.alcd;
			altx = Marshal.PtrToStringAnsi(info.altx);

			if(info.aled == 0)
				enabled = false;
			else
				enabled = true;

			// PtrToStringAnsi has already copied the strings into managed memory, so the native
			// TAL_INFO can be released here.
			eng_lib.DshFreeTAL_INFO(ref info);
		}
		return ret;
	}

	// AL ID 再設定
	public int set_alid(uint alid)
	{
		return init_info(alid);
	}


	// Enabled の変更
	public int set_enabled(bool f)
	{
		enabled = f;

		int ed = 0;
		if(f) ed = 1;
		return eng_api.EngSetAlEnabled(alid, ed);
	}


	// Alarm List Information

	// Alarm Count
	public int id_count
	{
		get
		{
			int n = eng_api.EngGetAlCount();
			// A negative engine result is reported as a count of zero.
			if(n < 0) n = 0;
			return n;
		}
	}


	// Alarm ID List
	public int get_id_list(uint[] id_list, string[] name_list, int list_size)
	{
		IntPtr ptr = IntPtr.Zero;
		int ret = eng_api.EngGetAlList(ref ptr);
		if(ret == 0)
		{
			ret = DshIdList.StoreBIN_DLIST(ptr, id_list, name_list, list_size);
		}
		return ret;
	}


	// S5F1 : L,3 <ALCD> <ALID> <ALTX>
	// return value : normal 0, else -1
	public int decode(ref DSHMSG smsg)
	{
		// ALTX cannot be longer than the whole message, so length + 1 bytes always holds it plus a
		// terminator.
		IntPtr ptr = Marshal.AllocCoTaskMem(smsg.length + 1);

		HSMS.D_InitItemGet(ref smsg);

		int r = -1;
		// This loop runs at most once. Each break leaves with r = -1, and every path reaches the
		// single FreeCoTaskMem below.
		while(true)
		{
			int ret = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1);
			if(ret != 3)
				break;

			// ALCD, bit8 : 発生/復旧, bit1-7 : カテゴリ
			byte cd = 0;
			ret = HSMS.D_GetItem(ref smsg, HSMS.ICODE_B, ref cd, 1);
			if(ret != 1)
				break;

			// ALID
			uint id = 0;
			ret = HSMS.D_GetItem(ref smsg, smsg.next, ref id, 1);
			if(ret != 1)
				break;

			// ALTX
			ret = HSMS.D_GetItemExtA(ref smsg, HSMS.ICODE_A, ptr, smsg.length + 1);
			if(ret < 0)
				break;

			// 名前はエンジンの AL 情報から
			name = "";
			// init_info overwrites alcd and altx from the engine, so the values taken from the
			// message must be assigned after it. name is cleared first so that an unknown ALID
			// leaves it empty.
			init_info(id);

			// Example: cd = 0x85 gives on_off 1 and alcd 5.
			on_off = ((cd & 0x80) != 0) ? 1 : 0;
			alcd = (byte)(cd & 0x7f);
			// ret is the ALTX length in bytes, so exactly that many bytes are read.
			altx = Marshal.PtrToStringAnsi(ptr, ret);

			r = 0;
			break;
		}

		Marshal.FreeCoTaskMem(ptr);
		return r;
	}

}


}

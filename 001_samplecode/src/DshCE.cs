using System;
using System.Runtime.InteropServices;           // unmanaged data
using System.Runtime.ConstrainedExecution;      // dispose

namespace ZalvaLin
{

// Communication Equipment and Report List Management Class
public class DshCE : IDisposable
{
	// Communication Equipment Informagtion
	public uint ceid = 0;
	/// <summary>
	/// True only when the last init_info found the CE in the engine.
	/// </summary>
	public bool valid = false;
	public bool enabled = true;
	public string name;

	public int rp_count;
	public uint[] rpid_list;
	public string[] rpname_list;

	// デストラクタなしの時のみデストラクタ(実装責任)
	private bool disposed = false;

	public DshCE()
	{
		new_up();
	}

	public DshCE(uint ceid)
	{
		init_info(ceid);
		new_up();
	}

	~DshCE()
	{
		Dispose();
		DshDebug.OutLogN(DshDebug.DBG_CE, -1);
	}

	// An instance of the class that implements the IDisposable interface must call this method when the object is no longer needed.
	public void Dispose()
	{
		if(!disposed)
		{
			clear();
			GC.SuppressFinalize(this);
			disposed = true;
			DshDebug.OutLogN(DshDebug.DBG_CE, 0);
		}
	}

	// print な new
	private void new_up()
	{
		DshDebug.OutLogN(DshDebug.DBG_CE, 1);
	}


	// 情報削除
	public void clear()
	{
		name = "";
		// This relies on rp_count, so rp_count is reset only after the loop and the resizes.
		for(int i=0; i<rp_count; i++)
		{
			rpname_list[i] = "";
		}
		Array.Resize(ref rpid_list, 0);		// クリア
		Array.Resize(ref rpname_list, 0);
		rp_count = 0;
	}


	// CE 生成時の初期設定
	private int init_info(uint ceid)
	{
		this.ceid = ceid;									// この実装では付与して(使用して)る

		TCE_INFO info = new TCE_INFO();
		int ret = eng_api.EngGetCeInfo(ceid, ref info);
		// Failure leaves name, enabled and the report lists as they were and sets valid to false.
		if(ret >= 0)
		{
			name = Marshal.PtrToStringAnsi(info.name);

			if(info.ceed == 0)
				enabled = false;
			else
				enabled = true;

			rp_count = info.rp_count;
			// With zero reports, rpid_list and rpname_list are not reallocated here.
			if(rp_count > 0)
			{
				rpid_list = new uint[rp_count];
				rpname_list = new string[rp_count];

				int[] dlist = new int[rp_count];
				// The IDs are copied as int and cast to uint. The bit pattern is kept, so IDs
				// above int.MaxValue survive.
				Marshal.Copy(info.rpid, dlist, 0, rp_count);

				IntPtr[] ilist = new IntPtr[rp_count];
				Marshal.Copy(info.rpname, ilist, 0, rp_count);

				for(int i=0; i<rp_count; i++)
				{
					rpid_list[i] = (uint)dlist[i];
					rpname_list[i] = Marshal.PtrToStringAnsi(ilist[i]);
				}
			}

			// All strings were copied above, so the native TCE_INFO is freed only after the loop.
			eng_lib.DshFreeTCE_INFO(ref info);
			valid = true;

		} else {

			valid = false;
		}
		return ret;
	}

	// CE ID 再設定
	public int set_ceid(uint ceid)
	{
		return init_info(ceid);
	}


	// Enabled の変更, この機能は HSMS の Report 制御では必要
	public int set_enabled(bool f)
	{
		enabled = f;		// 持ってるだけ

		int ed = 0;
		if(f) ed = 1;
		return eng_api.EngSetCeEnabled(ceid, ed);
	}


	// インスタンスに情報取得
	public int get_content(ref DshCeContent cinfo)
	{
		if(cinfo == null)
			return -1;

		// Existing report contents are released before reuse; cinfo.decode clears again.
		cinfo.free();
		cinfo.ceid = ceid;

		// Message Information
		DSHMSG smsg = new DSHMSG();

		// エンコード用
		const int buf_len = 128 * 1024;		// S6F11 の RPID 最大, 32K だと Eq 返信なしの時に最大メッセージサイズは...
		// 128 KiB is used as the encode buffer. An S6F11 that does not fit makes DshEncodeS6F11
		// return non-zero, and that value is returned.
		IntPtr ptr = Marshal.AllocCoTaskMem(buf_len);

		// エンコード S6F11
		int ret = eng_lib.DshEncodeS6F11(ceid, 0, ref smsg, ptr, buf_len);		// DATAID=0
		if(ret == 0)
		{
			ret = cinfo.decode(ref smsg);
		}

		// The encoded message is written into ptr, so the buffer is released only after cinfo has
		// decoded it.
		Marshal.FreeCoTaskMem(ptr);		// ポインタのみならフリー
		return ret;

	}


	// Communication Equipment List Information

	// Communication Equipment Count
	public int id_count
	{
		get
		{
			int n = eng_api.EngGetCeCount();					// units without default
			if(n < 0) n = 0;
			return n;
		}
	}


	// Communication Equipment ID List
	public int get_id_list(uint[] id_list, string[] name_list, int list_size)
	{
		IntPtr ptr = IntPtr.Zero;
		int ret = eng_api.EngGetCeList(ref ptr);
		if(ret == 0)
		{
			ret = DshIdList.StoreBIN_DLIST(ptr, id_list, name_list, list_size);
		}
		return ret;
	}


	// Instance Report ID link setting from array
	public int set_ce_link(int rp_count, uint[] rp_list)
	{
		int n = rp_count;
		// At least one element is allocated so the array is never empty. With rp_count 0 nothing
		// is copied.
		if(n == 0) n = 1;
		int[] rp_ilist = new int[n];

		// rp_list must hold at least rp_count entries.
		for(int i=0; i<rp_count; i++)
			rp_ilist[i] = (int)rp_list[i];

		return set_ce_link(rp_count, rp_ilist);
	}

	// Report ID link setting
	public int set_ce_link(int rp_count, int[] rp_list)
	{
		TCE_LINK one_link = new TCE_LINK();

		one_link.ceid = ceid;
		one_link.count = rp_count;

		// reportID, MAX_RPT is unlimited
		if(rp_count > 0)
		{
			// 4 bytes per int ID. For example, 3 reports take 12 bytes. With rp_count 0, rpid_list
			// stays IntPtr.Zero.
			one_link.rpid_list = Marshal.AllocCoTaskMem(4 * rp_count);
			Marshal.Copy(rp_list, 0, one_link.rpid_list, rp_count);
		}

		int ret;
		TCE_LIST ce_list = new TCE_LIST();
		ce_list.count = 1;

		// CE 用動的メモリ
		IntPtr ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(one_link));
		// ptr1 is one pointer-sized slot holding the address of the TCE_LINK. Together they form a
		// one-element array of pointers.
		IntPtr ptr1 = Marshal.AllocCoTaskMem(Marshal.SizeOf(ptr));
		ce_list.ce_list = ptr1;
		// false because ptr is freshly allocated and holds no old structure to release.
		Marshal.StructureToPtr(one_link, ptr, false);
		Marshal.WriteIntPtr(ptr1, 0, ptr);                      // Array と同じ

		ret = eng_api.EngSetCeRpLink(ref ce_list);

		// All three blocks are freed right after the call, so the engine can only use them during
		// EngSetCeRpLink.
		if(rp_count > 0)
		{
			Marshal.FreeCoTaskMem(one_link.rpid_list);
		}
		Marshal.FreeCoTaskMem(ptr1);
		Marshal.FreeCoTaskMem(ptr);

		return ret;
	}

}


}

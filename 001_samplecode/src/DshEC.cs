using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * ECクラス
	 * 
	 * <p>ECのクラスです．
	 * <p>このクラスを使用するには，engapi.dll，dshlib.dllがライブラリパスにいる必要があります．
	 * 
	 * 
	 * @~English
	 *	EC Class
	 * 	
	 * 	<p>EC class
	 * 	<p>The engapi.dll and dshlib.dll must be included in the library path to use this class.
	 * 
	 */
	/**
	 * @~japanese
	 * ECのクラスです．
	 * 
	 * 
	 * @~English
	 * EC class.
	 */
	public class DshEC : System.IDisposable
	{
		/// <summary>
		/// Set by the first Dispose so that later calls, including the one from the finalizer, skip
		/// the release work.
		/// </summary>
		private bool disposed = false;
		private DshLimit limit;
		/** @~japanese ECの情報 @~English EC information */
		/** @~japanese ECのID @~English EC ID */
		public uint id = 0;
		/** @~japanese ECの情報が入っているかどうか @~English Whether or not the EC information is in */
		public bool valid = false;
		/** @~japanese ECの名前 @~English Name of EC */
		public String name;
		/** @~japanese ECのフォーマット @~English EC format */
		public int format = 0;
		/** @~japanese ECのサイズ @~English EC size */
		public int size = 0;
		/** @~japanese ECの最大サイズ @~English EC maximum size */
		public int max_size = 1;
		/** @~japanese ECの最小サイズ @~English EC minimum size */
		public int min_size = 1;
		/** @~japanese ECの値 @~English EC value */
		public IntPtr value = IntPtr.Zero;
		/** @~japanese ECのノミナルの値 @~English EC nominal value */
		public IntPtr nominal = IntPtr.Zero;
		/** @~japanese ECの最大値 @~English EC maximum value */
		public IntPtr max_value = IntPtr.Zero;
		/** @~japanese ECの最小値 @~English EC minimum value */
		public IntPtr min_value = IntPtr.Zero;
		/** @~japanese ECの単位 @~English EC unit */
		public String units = "";
		/** @~japanese リミット状態リミット有無(TMID_LMTSTATE)
		 * 
		 * - TRUE:リミット有り
		 * - FALSE:リミット無し
		 * 
		 *  @~English Limit status limiting presence / absence (TMID_LMTSTATE)
		 * 
		 * - TRUE: With limit
		 * - FALSE: No limit 
		 * 
		 */
		public int lmt_state = 0;
		/** @~japanese リミットのID@~English Limit ID */
		public int c_limitid = 0;
		/** @~japanese リミットの方向(TMID_LMTDIR) 
		 * 
		 * - TMID_LMTDIRNONE: 意味なし
		 * - TMID_LMTDIRHIGH: ハイリミット
		 * - TMID_LMTDIRLOW: ローリミット
		 * - TMID_LMTDIRHIGH_LOW: ハイロリミット
		 * 
		 * @~English Limit direction (TMID_LMTDIR)
		 * 
		 * - TMID_LMTDIRNONE: none
		 * - TMID_LMTDIRHIGH: high limit
		 * - TMID_LMTDIRLOW: low limit
		 * - TMID_LMTDIRHIGH_LOW: high low limit
		 * 
		 * */
		public int lmt_dir = 0;

		/** @~japanese ECリンクしているECの個数 @~English Number of ECs linked to EC */
		public int ce_count;
		/** @~japanese ECリンクしているECid配列 @~English ECid array that EC is linked */
		public uint[] ceid_list;
		/** @~japanese ECリンクしているEC名配列 @~English EC name array with EC link */
		public String[] cename_list;

		/** @~japanese リストのVIDの個数(フォーマットがASCIIのときのみ有効) @~English Number of VIDs in the list (Valid only when format is ASCII) */
		public int list_vcount;
		/** @~japanese リストのVIDの配列(フォーマットがASCIIのときのみ有効) @~English Array of VIDs in the list (Valid only when format is ASCII) */
		public uint[] list_vid_list;
		/** @~japanese リストのVID名の配列(フォーマットがASCIIのときのみ有効) @~English Array of VID names in the list (Valid only if the format is ASCII) */
		public String[] list_vname_list;

		/** @~japanese
		 * DshEC コンストラクタ
		 * 
		 * DshECオブジェクトを生成する．
		 * 
		 * @~English
		 * DshEC constructor
		 * 
		 * Generate a DshEC object.
		 */
		public DshEC()
		{
			// Only writes the creation log entry; no EC is loaded, so valid stays false until
			// set_id succeeds.
			new_up();
		}

		/**
		 * @~japanese
		 * DshEC コンストラクタ
		 * 
		 * DshECオブジェクトを生成し，同時にセットする．
		 * 
		 * @param [in] vid ECのID
		 * 
		 * 
		 * @~English
		 * DshEC Constructor
		 * 
		 * Generate a DshEC object and set it at the same time.
		 * 
		 * @param [in] vid EC ID
		 */
		public DshEC(uint vid)
		{
			// The engine result is discarded here; check valid afterwards to see whether the load
			// succeeded.
			init_info(vid);

			new_up();
		}

		/// <summary>
		/// Runs only when Dispose was never called, so the value buffers are still released.
		/// </summary>
		~DshEC()
		{
			Dispose();
			DshDebug.OutLogN(23, -1);
		}

		/**
		 * @~japanese
		 * Dispose
		 * @~English
		 * Dispose
		 */
		public void Dispose()
		{
			if (!disposed)
			{
				free();
				// Called after free() so the finalizer does not repeat the release work on an
				// object that was already disposed.
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(23, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(23, 1);
		}

		/**
		 * @~japanese
		 * EC情報を消去する．
		 * @~English
		 * Deletes EC information.
		 */
		public void clear()
		{
			free();
		}

		/// <summary>
		/// Loads all EC fields from the engine for vid. A negative engine result leaves valid false
		/// and the returned value negative. For format 0 the returned value is the VID-list call's
		/// result rather than the info call's result.
		/// </summary>
		private int init_info(uint vid)
		{
			int result;

			// Reset first so a format 0 EC whose VID list comes back empty reports 0 instead of an
			// earlier count.
			list_vcount = 0;
			id = vid;

			TV_INFO info = new TV_INFO();

			// info points into engine-owned memory. Every string and array has to be copied out
			// before DshFreeTV_INFO below.
			result = eng_api.EngGetEcInfo(id, ref info);
			if (result >= 0)
			{
				name = Marshal.PtrToStringAnsi(info.name);
				format = info.format;
				size = info.asize;
				max_size = info.max_asize;
				min_size = info.min_asize;
				// These four buffers are later released by free() with FreeCoTaskMem, so this
				// object is responsible for them.
				value = DshLib.PtrToFormatData(info.val, format, size);
				nominal = DshLib.PtrToFormatData(info.nominal, format, size);
				max_value = DshLib.PtrToFormatData(info.max, format, size);
				min_value = DshLib.PtrToFormatData(info.min, format, size);
				
				// Nonzero formats may carry a limit. Format 0 has a VID list instead.
				if (format != 0)
				{
					if (info.limitid_count > 0)
					{
						// A limit object is created only when the engine reports at least one
						// limit ID; otherwise limit is null.
						limit = new DshLimit(id);
					}
					else
					{
						limit = null;
					}
				}
				else
				{
					// Fixed capacity of 4096 entries, passed to the engine as the buffer size. A
					// positive result is the number of entries filled.
					uint[] v_id_list = new uint[4096];
					result = eng_api.EngGetEcListVid(id, v_id_list, 4096);
					// A zero or negative result leaves list_vcount at 0 and the list arrays
					// untouched.
					if (result > 0)
					{
						list_vcount = result;
						list_vid_list = new uint[result];
						list_vname_list = new String[result];

						for (int i = 0; i < result; i++)
						{
							list_vid_list[i] = v_id_list[i];
							// A temporary DshV is built only to read its name, and it is disposed
							// straight away.
							DshV v = new DshV(list_vid_list[i]);
							list_vname_list[i] = v.name;
							v.Dispose();
						}
					}
				}

				ce_count = info.ce_count;
				if (ce_count > 0)
				{
					ceid_list = new uint[ce_count];
					cename_list = new String[ce_count];

					// The IDs arrive as int and are cast to uint. In the default unchecked context
					// the bits are kept, so -1 becomes 4294967295.
					int[] id_list = new int[ce_count];
					// info.ceid and info.ce_name must each hold at least ce_count entries.
					Marshal.Copy(info.ceid, id_list, 0, ce_count);
					IntPtr[] name_list = new IntPtr[ce_count];
					Marshal.Copy(info.ce_name, name_list, 0, ce_count);

					for (int i = 0; i < ce_count; i++)
					{
						ceid_list[i] = (uint)id_list[i];
						cename_list[i] = Marshal.PtrToStringAnsi(name_list[i]);
					}

				}
				units = Marshal.PtrToStringAnsi(info.units);

				// Frees the engine's copy once every field above has been copied out.
				eng_lib.DshFreeTV_INFO(ref info);
				valid = true;
			}
			else
			{
				// On failure the other fields keep their previous contents. set_id has already
				// released the value buffers.
				valid = false;
			}

			return result;
		}

		/**
		 * @~japanese
		 * ECにIDをセットする．
		 * 
		 * セットすると，それまでのECの情報は消去される．
		 * @param [in] vid ECのID
		 * @~English
		 * Set the ID to EC.
		 * 
		 * If you set it, all EC information until then will be deleted.
		 * @param [in] vid EC ID
		 */
		public int set_id(uint vid)
		{
			// Releases the current buffers first, so reloading does not leak them. name and the
			// other plain fields change only if the new load succeeds.
			free();
			return init_info(vid);

		}

		/**
		 * @~japanese
		 * ECのデータを削除する． 
		 * 
		 * @~English
		 * Deletes EC data.
		 */
		public void free()
		{
			value = free_value(value);
			nominal = free_value(nominal);
			max_value = free_value(max_value);
			min_value = free_value(min_value);
		}

		/// <summary>
		/// Returns IntPtr.Zero so callers can assign it back to the field, which keeps a later
		/// free() from releasing the same block twice. Zero is returned unchanged without taking
		/// the lock.
		/// </summary>
		private IntPtr free_value(IntPtr data)
		{
			if (data == IntPtr.Zero) return data;

			// Frees are serialized on the shared DshLib.syncObjFree lock.
			Monitor.Enter(DshLib.syncObjFree);
			try
			{
				Marshal.FreeCoTaskMem(data);
			}
			finally
			{
				Monitor.Exit(DshLib.syncObjFree);
			}

			return IntPtr.Zero;
		}

		/// <summary>
		/// Takes responsibility for val. A result of 0 keeps it as value. A negative result,
		/// including an invalid EC, frees it. size is the count passed to the engine.
		/// </summary>
		private int set_value(IntPtr val, int size)
		{
			Monitor.Enter(DshLib.syncObjAcc);
			int result;
			try
			{
				if (valid)
				{
					result = eng_api.EngSetEcVal(id, val, size);
					if (result == 0)
					{
						// The old buffer is released only after the engine has accepted the new
						// one, so a rejected value leaves value intact.
						value = free_value(value);
						value = val;
						this.size = size;
					}
				}
				else
				{
					result = -1;
				}

				if (result < 0)	if (val != IntPtr.Zero) Marshal.FreeCoTaskMem(val); 
			}
			finally
			{
				Monitor.Exit(DshLib.syncObjAcc);
			}

			return result;
		}

		/**
		 * @~japanese
		 * ECに値を設定する．
		 * @param [in] val Format:0用の値．Format:0以外に使用したらエラー．
		 * 
		 * - [IntPtr]val:IntPtr型データのポインタ
		 * 
		 * @~English
		 * Set the value to EC.
		 * @param [in] val Value for Format: 0. Format: Error if used for other than 0.
		 * 
		 * - [IntPtr] val: Pointer to IntPtr type data
		 * 
		 */
		public int set_value(IntPtr val)
		{
			// A scalar counts as one element, null as zero, and format 16 uses the string length.
			int vsize = 1;

			if (!valid) return -1;

			if (val == IntPtr.Zero)
			{
				vsize = 0;
			}
			else
			{
				if (format == 16)
				{
					string s = Marshal.PtrToStringAnsi(val);
					// Length counts the characters before the first NUL, so "ABC" gives 3 and the
					// terminator is not counted.
					vsize = s.Length;
				}
			}

			// The converted buffer is handed to the private overload, which keeps it or frees it.
			return set_value(DshLib.PtrToFormatData(val, format, vsize), vsize);
		}

		/** @~japanese 
		 * ECに値を設定する．
		 * @param [in] val sbyte値．Format:1以外に使用したらエラー．
		 * 
		 * @~English
		 * Set the value to EC.
		 * @param [in] val sbyte value. Format: 1 Error if used for other than.
		 */
		public int set_value(sbyte val)
		{
			// The second argument follows the value's width in bytes: 1, 2, 4 or 8 across the
			// integer overloads.
			if (DshLib.num_format_check(format, 1) != 0) return -1;
			return set_value(DshLib.DataToPtr((short)val), 1);
		}

		/** @~japanese 
		 * ECに値を設定する．
		 * @param [in] val byte値．Format:5以外に使用したらエラー．
		 * 
		 * @~English
		 * Set the value to EC.
		 * @param [in] val byte value. Error if used for other than format: 5.
		 */
		public int set_value(byte val)
		{
			if (DshLib.num_format_check(format, 1) != 0) return -1;
			return set_value(DshLib.DataToPtr(val), 1);
		}

		/**
		 * @~japanese 
		 * ECに値を設定する．
		 * @param [in] val bool値．Format:9以外に使用したらエラー．
		 * 
		 * @~English
		 * Set the value to EC.
		 * @param [in] val bool value. Error if used for other than format: 9.
		 */
		public int set_value(bool val)
		{
			if (!valid) return -1;
			if (format != 9) return -1;

			// true is sent as byte 1 and false as byte 0, through the byte overload.
			byte b = 0;
			if (val) b = 1;

			return set_value(b);
		}

		/** @~japanese 
		 * ECに値を設定する．
		 * @param [in] val short値．Format:2以外に使用したらエラー．
		 * 
		 * @~English
		 * Set the value to EC.
		 * @param [in] val short value. Error if used for other than format: 2.
		 */
		public int set_value(short val)
		{
			if (DshLib.num_format_check(format, 2) != 0) return -1;
			// The size argument is an element count, one for a scalar, not a byte count.
			return set_value(DshLib.DataToPtr(val), 1);
		}

		/** @~japanese 
		 * ECに値を設定する．
		 * @param [in] val ushort値．Format:6以外に使用したらエラー．
		 * 
		 * @~English
		 * Set the value to EC.
		 * @param [in] val ushort value. Error if used for other than format: 6.
		 */
		public int set_value(ushort val)
		{
			if (DshLib.num_format_check(format, 2) != 0) return -1;
			return set_value(DshLib.DataToPtr(val), 1);
		}

		/** @~japanese 
		 * ECに値を設定する．
		 * @param [in] val int値．Format:3以外に使用したらエラー．
		 * 
		 * @~English
		 * Set the value to EC.
		 * @param [in] val int value. Format: 3 Error if used for other than.
		 */
		public int set_value(int val)
		{
			if (DshLib.num_format_check(format, 4) != 0) return -1;
			return set_value(DshLib.DataToPtr(val), 1);
		}

		/** @~japanese 
		 * ECに値を設定する．
		 * @param [in] val uint値．Format:7以外に使用したらエラー．
		 * 
		 * @~English
		 * Set the value to EC.
		 * @param [in] val uint value. Format: 7 Error if used for other than.
		 */
		public int set_value(uint val)
		{
			if (DshLib.num_format_check(format, 4) != 0) return -1;
			return set_value(DshLib.DataToPtr(val), 1);
		}

		/** @~japanese 
		 * ECに値を設定する．
		 * @param [in] val long値．Format:4以外に使用したらエラー．
		 * 
		 * @~English
		 * Set the value to EC.
		 * @param [in] val long value. Error if used for other than format: 4.
		 */
		public int set_value(long val)
		{
			if (DshLib.num_format_check(format, 8) != 0) return -1;
			return set_value(DshLib.DataToPtr(val), 1);
		}

		/** @~japanese 
		 * ECに値を設定する．
		 * @param [in] val ulong値．Format:8以外に使用したらエラー．
		 * 
		 * @~English
		 * Set the value to EC.
		 * @param [in] val ulong value. Error if used for other than format: 8.
		 */
		public int set_value(ulong val)
		{
			if (DshLib.num_format_check(format, 8) != 0) return -1;
			// The ulong is reinterpreted as long with its bits kept, so ulong.MaxValue is sent as
			// -1.
			return set_value(DshLib.DataToPtr((long)val), 1);
		}

		/** @~japanese 
		 * ECに値を設定する．
		 * @param [in] val float値．Format:11以外に使用したらエラー．
		 * 
		 * @~English
		 * Set the value to EC.
		 * @param [in] val float value. Error if used for other than format: 11.
		 */
		public int set_value(float val)
		{
			// float is accepted only for format 36, without the width check the integer overloads
			// use.
			if (format != 36) return -1;

			return set_value(DshLib.DataToPtr(val), 1);
		}

		/** @~japanese 
		 * ECに値を設定する．
		 * @param [in] val double値．Format:10以外に使用したらエラー．
		 * 
		 * @~English
		 * Set the value to EC.
		 * @param [in] val double value. Error if used for other than format: 10.
		 */
		public int set_value(double val)
		{
			// double is accepted only for format 32.
			if (format != 32) return -1;

			return set_value(DshLib.DataToPtr(val), 1);
		}

		/** @~japanese 
		 * ECに値を設定する．
		 * @param [in] val string値．Format:2,3以外に使用したらエラー．
		 * 
		 * @~English
		 * Set the value to EC.
		 * @param [in] val string value. Error if used for other than format: 2,3.
		 */
		public int set_value(string val)
		{
			if (format != 16 && format != 17) return -1;

			// null is sent as an empty string of length 0.
			if (val == null) val = "";

			// This buffer is handed to set_value, which either keeps it as value or frees it.
			IntPtr ip = Marshal.StringToCoTaskMemAnsi(val);
			return set_value(ip, val.Length);
		}

		/// <summary>
		/// Always frees val after the check, so callers must pass a buffer allocated for this call.
		/// Strings are measured from the buffer; other formats use the current size field.
		/// </summary>
		private int do_check_value(IntPtr val)
		{
			int vsize = size;
			if (format == 16 || format == 17) vsize = Marshal.PtrToStringAnsi(val).Length;
			int result = eng_api.EngCheckEcVal(id, val, vsize);
			Marshal.FreeCoTaskMem(val);
			return result;
		}

		/**
		 * @~japanese
		 * ECに設定できる値かどうかをチェックする．
		 * @param [in] val Format:0用の値．Format:0以外に使用したらエラー．
		 * @return 設定OKかどうか
		 * - 0 - OK
		 * - 0より小さい - NG
		 * 
		 * @~English
		 * Check if the value can be set to EC.
		 * @param [in] val Value for Format: 0. Format: Error if used for other than 0.
		 * @return Setting OK or not
		 * - 0 - OK
		 * - Less than 0 - NG
		 */
		public int check_value(IntPtr val)
		{
			if (!valid) return -1;

			// Unlike the typed overloads, this one does not free val; the caller keeps it.
			return eng_api.EngCheckEcVal(id, val, size);
		}

		/** @~japanese 
		 * ECに設定できる値かどうかをチェックする．
		 * @param [in] val sbyte値．Format:25以外に使用したらエラー．
		 * @return 設定OKかどうか
		 * - 0 - OK
		 * - 0より小さい - NG
		 * 
		 * @~English
		 * Check if the value can be set to EC.
		 * @param [in] val sbyte value. Format: Error if used for other than 25.
		 * @return Setting OK or not
		 * - 0 - OK
		 * - Less than 0 - NG
		 */
		public int check_value(sbyte val)
		{
			if (!valid) return -1;
			if (format != 25) return -1;

			return do_check_value(DshLib.DataToPtr(val));
		}

		/** @~japanese 
		 * ECに設定できる値かどうかをチェックする．
		 * @param [in] val byte値．Format:41以外に使用したらエラー．
		 * @return 設定OKかどうか
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - 設定値不正(EC_VAL_Sとは違うタイプの値が入力された場合)
		 * - FLOW-E1-3 - ECアクセスエラー(EC_NAMEが見付からない場合等)
		 * 
		 * @~English
		 * Check if the value can be set to EC.
		 * @param [in] val byte value. Format: Error if used for other than 41.
		 * @return Setting OK or not
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - Incorrect set value (when a value of a type different from EC_VAL_S is input)
		 * - FLOW-E1-3 - EC access error (EC_NAME can not be found, etc.)
		 */
		public int check_value(byte val)
		{
			if (!valid) return -1;
			if (format != 41) return -1;

			return do_check_value(DshLib.DataToPtr(val));
		}

		/** @~japanese 
		 * ECに設定できる値かどうかをチェックする．
		 * @param [in] val bool値．Format:9以外に使用したらエラー．
		 * @return 設定OKかどうか
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - 設定値不正(EC_VAL_Sとは違うタイプの値が入力された場合)
		 * - FLOW-E1-3 - ECアクセスエラー(EC_NAMEが見付からない場合等)
		 * 
		 * @~English
		 * Check if the value can be set to EC.
		 * @param [in] val bool value. Format: Error if used for other than 9.
		 * @return Setting OK or not
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - Incorrect set value (when a value of a type different from EC_VAL_S is input)
		 * - FLOW-E1-3 - EC access error (EC_NAME can not be found, etc.)
		 */
		public int check_value(bool val)
		{
			if (!valid) return -1;
			if (format != 9) return -1;

			byte b = 0;
			if (val) b = 1;

			return do_check_value(DshLib.DataToPtr(b));
		}

		/** @~japanese 
		 * ECに設定できる値かどうかをチェックする．
		 * @param [in] val short値．Format:26以外に使用したらエラー．
		 * @return 設定OKかどうか
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - 設定値不正(EC_VAL_Sとは違うタイプの値が入力された場合)
		 * - FLOW-E1-3 - ECアクセスエラー(EC_NAMEが見付からない場合等)
		 * 
		 * @~English
		 * Check if the value can be set to EC.
		 * @param [in] val short value. Format: Error if used for other than 26.
		 * @return Setting OK or not
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - Incorrect set value (when a value of a type different from EC_VAL_S is input)
		 * - FLOW-E1-3 - EC access error (EC_NAME can not be found, etc.)
		 */
		public int check_value(short val)
		{
			if (!valid) return -1;
			if (format != 26) return -1;

			return do_check_value(DshLib.DataToPtr(val));
		}

		/** @~japanese 
		 * ECに設定できる値かどうかをチェックする．
		 * @param [in] val ushort値．Format:42,26以外に使用したらエラー．
		 * @return 設定OKかどうか
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - 設定値不正(EC_VAL_Sとは違うタイプの値が入力された場合)
		 * - FLOW-E1-3 - ECアクセスエラー(EC_NAMEが見付からない場合等)
		 * 
		 * @~English
		 * Check if the value can be set to EC.
		 * @param [in] val ushort value. Error if used for other than format: 42, 26.
		 * @return Setting OK or not
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - Incorrect set value (when a value of a type different from EC_VAL_S is input)
		 * - FLOW-E1-3 - EC access error (EC_NAME can not be found, etc.)
		 */
		public int check_value(ushort val)
		{
			if (!valid)
				return -1;
			// ushort is accepted for either format 42 or 26.
			if (format != 42 && format != 26)
				return -1;

			return do_check_value(DshLib.DataToPtr(val));
		}

		/** @~japanese 
		 * ECに設定できる値かどうかをチェックする．
		 * @param [in] val int値．Format:28以外に使用したらエラー．
		 * @return 設定OKかどうか
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - 設定値不正(EC_VAL_Sとは違うタイプの値が入力された場合)
		 * - FLOW-E1-3 - ECアクセスエラー(EC_NAMEが見付からない場合等)
		 * 
		 * @~English
		 * Check if the value can be set to EC.
		 * @param [in] val int value. Format: Error if used for other than 28.
		 * @return Setting OK or not
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - Incorrect set value (when a value of a type different from EC_VAL_S is input)
		 * - FLOW-E1-3 - EC access error (when the EC_NAME is not found, etc.) 
		 */
		public int check_value(int val)
		{
			if (!valid) return -1;
			if (format != 28) return -1;

			return do_check_value(DshLib.DataToPtr(val));
		}

		/** @~japanese 
		 * ECに設定できる値かどうかをチェックする．
		 * @param [in] val uint値．Format:44以外に使用したらエラー．
		 * @return 設定OKかどうか
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - 設定値不正(EC_VAL_Sとは違うタイプの値が入力された場合)
		 * - FLOW-E1-3 - ECアクセスエラー(EC_NAMEが見付からない場合等)
		 * 
		 * @~English
		 * Check if the value can be set to EC.
		 * @param [in] val uint value. Format: Error if used for other than 44.
		 * @return Setting OK or not
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - Incorrect set value (when a value of a type different from EC_VAL_S is input)
		 * - FLOW-E1-3 - EC access error (EC_NAME can not be found, etc.)
		 */
		public int check_value(uint val)
		{
			if (!valid) return -1;
			if (format != 44) return -1;

			return do_check_value(DshLib.DataToPtr(val));
		}

		/** @~japanese 
		 * ECに設定できる値かどうかをチェックする．
		 * @param [in] val long値．Format:24以外に使用したらエラー．
		 * @return 設定OKかどうか
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - 設定値不正(EC_VAL_Sとは違うタイプの値が入力された場合)
		 * - FLOW-E1-3 - ECアクセスエラー(EC_NAMEが見付からない場合等)
		 * 
		 * @~English
		 * Check if the value can be set to EC.
		 * @param [in] val long value. Format: Error if used for other than 24.
		 * @return Setting OK or not
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - Incorrect set value (when a value of a type different from EC_VAL_S is input)
		 * - FLOW-E1-3 - EC access error (EC_NAME can not be found, etc.)
		 */
		public int check_value(long val)
		{
			if (!valid) return -1;
			if (format != 24) return -1;

			return do_check_value(DshLib.DataToPtr(val));
		}

		/** @~japanese 
		 * ECに設定できる値かどうかをチェックする．
		 * @param [in] val ulong値．Format:40以外に使用したらエラー．
		 * @return 設定OKかどうか
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - 設定値不正(EC_VAL_Sとは違うタイプの値が入力された場合)
		 * - FLOW-E1-3 - ECアクセスエラー(EC_NAMEが見付からない場合等)
		 * 
		 * @~English
		 * Check if the value can be set to EC.
		 * @param [in] val ulong value. Format: Error if used for other than 40.
		 * @return Setting OK or not
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - Incorrect set value (when a value of a type different from EC_VAL_S is input)
		 * - FLOW-E1-3 - EC access error (EC_NAME can not be found, etc.)
		 */
		public int check_value(ulong val)
		{
			if (!valid) return -1;
			if (format != 40) return -1;

			// The bits are kept, as in set_value(ulong).
			return do_check_value(DshLib.DataToPtr((long)val));
		}

		/** @~japanese 
		 * ECに設定できる値かどうかをチェックする．
		 * @param [in] val float値．Format:36以外に使用したらエラー．
		 * @return 設定OKかどうか
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - 設定値不正(EC_VAL_Sとは違うタイプの値が入力された場合)
		 * - FLOW-E1-3 - ECアクセスエラー(EC_NAMEが見付からない場合等)
		 * 
		 * @~English
		 * Check if the value can be set to EC.
		 * @param [in] val float value. Format: Error if used for other than 36.
		 * @return Setting OK or not
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - Incorrect set value (when a value of a type different from EC_VAL_S is input)
		 * - FLOW-E1-3 - EC access error (EC_NAME can not be found, etc.)
		 */
		public int check_value(float val)
		{
			if (!valid) return -1;
			if (format != 36) return -1;

			return do_check_value(DshLib.DataToPtr(val));
		}

		/** @~japanese 
		 * ECに設定できる値かどうかをチェックする．
		 * @param [in] val double値．Format:32以外に使用したらエラー．
		 * @return 設定OKかどうか
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - 設定値不正(EC_VAL_Sとは違うタイプの値が入力された場合)
		 * - FLOW-E1-3 - ECアクセスエラー(EC_NAMEが見付からない場合等)
		 * 
		 * @~English
		 * Check if the value can be set to EC.
		 * @param [in] val double value. Format: Error if used for other than 32.
		 * @return Setting OK or not
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - Incorrect set value (when a value of a type different from EC_VAL_S is input)
		 * - FLOW-E1-3 - EC access error (EC_NAME can not be found, etc.)
		 */
		public int check_value(double val)
		{
			if (!valid) return -1;
			if (format != 32) return -1;

			return do_check_value(DshLib.DataToPtr(val));
		}

		/** @~japanese 
		 * ECに設定できる値かどうかをチェックする．
		 * @param [in] val string値．Format:16,17以外に使用したらエラー．
		 * @return 設定OKかどうか
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - 設定値不正(EC_VAL_Sとは違うタイプの値が入力された場合)
		 * - FLOW-E1-3 - ECアクセスエラー(EC_NAMEが見付からない場合等)
		 * 
		 * @~English
		 * Check if the value can be set to EC.
		 * @param [in] val string value. Format: 16, 17 Error if used for other than.
		 * @return Setting OK or not
		 * - SUCCESS - OK
		 * - FLOW-E1-1 - Incorrect set value (when a value of a type different from EC_VAL_S is input)
		 * - FLOW-E1-3 - EC access error (EC_NAME can not be found, etc.)
		 */
		public int check_value(String val)
		{
			if (!valid) return -1;
			if (format != 16 && format != 17) return -1;

			if (val == null) val = "";

			int result;

			// ip is freed inside do_check_value.
			IntPtr ip = Marshal.StringToCoTaskMemAnsi(val);
			result = do_check_value(ip);

			return result;
		}


		/**
		 * @~japanese
		 * ECIDの個数を返す．
		 * @return ECID個数
		 * 
		 * @~English
		 * Returns the number of EC IDs.
		 * @return Number of EC IDs
		 */
		public int id_count
		{
			get
			{
				int result = eng_api.EngGetEcCount();
				// An engine error is reported as zero ECs.
				if (result < 0) result = 0;

				return result;
			}
		}

		/** @~japanese
		 * ECIDリストを取得する．
		 * @param [in] id_list EC IDリスト格納先配列
		 * @param [in] name_list EC 名リスト格納先配列
		 * @param [in] list_size 格納先配列の大きさ
		 * @return 格納したECの個数
		 * 
		 * @~English
		 * Get the EC ID list.
		 * @param [in] id_list EC ID list destination array
		 * @param [in] name_list EC name list destination array
		 * @param [in] list_size Size of destination array
		 * @return Number of stored EC
		 */
		public int get_id_list(uint[] id_list, string[] name_list, int list_size)
		{
			IntPtr ptr = new IntPtr();
			int result = eng_api.EngGetEcList(ref ptr);
			// A nonzero engine result is returned unchanged; otherwise the result is whatever
			// StoreBIN_DLIST returns.
			if (result == 0)
			{
				result = DshIdList.StoreBIN_DLIST(ptr, id_list, name_list, list_size);
			}

			return result;
		}
	}
}

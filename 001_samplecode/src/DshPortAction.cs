using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * ポートアクションのクラスです．
	 * 
	 * <p>このクラスを使用するには，engapi.dll，dshlib.dllがライブラリパスにいる必要があります．
	 * 
	 * @~English
	 * This is a port action class.
	 * 
	 * <p>In order to use this class, engapi.dll and dshlib.dll must be in the library path.
	 */
	public class DshPortAction : System.IDisposable
	{
		/// <summary>
		/// Dispose is guarded by this flag, so the explicit call and the finalizer's call do the
		/// work only once.
		/// </summary>
		private bool disposed = false;
		/** @~japanese ポート @~English Port */
		public int port;				//ポート
		/** @~japanese アクション名 @~English Action name */
		public String action;			//アクション名
		/** @~japanese アクション名のインデックス @~English Action name index */
		public int action_index;  //アクション名のインデックス
		/** @~japanese リストの個数 @~English Number of lists */
		public int count;				//リストの個数
		/** @~japanese リスト @~English List */
		public DshObjPara[] list;		//リスト


		/** @~japanese
		 * DshPortActionコンストラクタ
		 * 
		 * DshPortActionオブジェクトを生成し，初期化する．
		 * @~English
		 * DshPortAction constructor
		 * 
		 * Initialize and create a DshPortAction object.
		 */
		public DshPortAction()
		{
			new_up();
		}

		/** 
		 * @~japanese
		 * DshPortActionコンストラクタ
		 * 
		 * DshPortActionオブジェクトを生成し，初期化し，セットする．
		 * 
		 * @param [in] action アクション名
		 * @param [in] port ポート
		 * 
		 * @~English
		 * DshPortAction constructor
		 * 
		 * Initialize, create and set DshPortAction object
		 * 
		 * @param [in] action Action name
		 * @param [in] port Port
		 */
		public DshPortAction(String action, int port)
		{
			// free() runs inside set_info before the list exists; count is still 0 here, so
			// nothing is released.
			set_info(action, port);

			new_up();
		}

		~DshPortAction()
		{
			Dispose();
			DshDebug.OutLogN(44, -1);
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
				// Only the first count entries are disposed; after free() or clear() count is 0
				// and no entry is disposed.
				for (int i = 0; i < count; i++) list[i].Dispose();
				count = 0;
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(44, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(44, 1);
		}

		/**
		 * @~japanese
		 * 値を入れる．
		 * @param [in] action アクション名
		 * @param [in] port ポート
		 * @~English
		 * Put a value in.
		 * @param [in] action Action name
		 * @param [in] port Port
		 */
		public void set_info(String action, int port)
		{
			// Earlier parameters are released before the new port and action are stored. The list
			// array keeps its length; only count drops to 0.
			free();

			this.port = port;
			this.action = action;
		}

		/// <summary>
		/// The array is not shrunk here, so later add_para calls resize from count and cut off the
		/// old entries.
		/// </summary>
		private void free()
		{
			//1個ずつ開放する
			for (int i = 0; i < count; i++) list[i].free();
			count = 0;
		}

		/**
		 * @~japanese
		 * メンバの値をクリアする．
		 * @~English
		 * Clears the value of a member.
		 */
		public void clear()
		{
			free();

			count = 0;

			// Unlike free(), this also shrinks list to an empty array, not null.
			Array.Resize(ref list, 0);
		}

		/** @~japanese
		 * パラメータを追加する．
		 * @param [in] pname パラメータ名
		 * @param [in] pval パラメータ値．string型．
		 * @~English
		 * Add a parameter.
		 * @param [in] pname Parameter name
		 * @param [in] pval Parameter value. string type.
		 */
		public void add_para(String pname, String pval)
		{
			IntPtr ptr;
			// The ANSI copy is freed as soon as add_para returns, so it must only be read during
			// that call. The size passed is pval.Length, the number of characters without the
			// terminating null. A null pval throws at pval.Length.
			ptr = Marshal.StringToCoTaskMemAnsi(pval);

			add_para(pname, 16, pval.Length, ptr);

			Marshal.FreeCoTaskMem(ptr);
		}

		/** @~japanese
		 * パラメータを追加する．
		 * @param [in] pname パラメータ名
		 * @param [in] pfmt 格納するパラメータ値のフォーマット
		 * @param [in] psize パラメータ値データのサイズ
		 * @param [in] pval パラメータ値
		 * @~English
		 * Add a parameter.
		 * @param [in] pname Parameter name
		 * @param [in] pfmt Format of parameter value to store
		 * @param [in] psize Size of parameter value data
		 * @param [in] pval Parameter value
		 */
		public void add_para(String pname, int pfmt, int psize, IntPtr pval)
		{
			// Array.Resize creates the array when list is null. Each call grows it by one element
			// and copies the existing entries.
			Array.Resize(ref list, count + 1);
			list[count++] = new DshObjPara(pname, pfmt, psize, pval);
		}

		/**
		 * @~japanese
		 * 受信完了したメッセージがポートのアクションを要求する場合，S3F25メッセージをデコードする．
		 * @param [in] smsg 受信したセカンダリメッセージ
		 * @return 結果
		 * - 0 - 成功
		 * - -1 - 失敗
		 * 
		 * @~English
		 * Decode the S3F25 message if the message received requests the port action.
		 * @param [in] smsg Received secondary message
		 * @return Result
		 * - 0 - success
		 * - -1 - failure
		 */
		public int decode(ref DSHMSG smsg)
		{
			// Old parameters are released first, so a failed decode leaves count at 0 while port
			// and action keep their previous values.
			free();

			TPORT_INFO info = new TPORT_INFO();
			int result;

			result = eng_lib.DshDecodeS3F25(ref smsg, ref info);
			// A negative result from the decoder is returned unchanged.
			if (result < 0) return result;

			action = Marshal.PtrToStringAnsi(info.portaction);
			port = info.ptn;

			if (info.pn_count > 0)
			{
				// pn_list is a native array of pointers to TPORT_PARA. It is copied into a managed
				// array before each entry is marshalled.
				IntPtr[] plist = new IntPtr[info.pn_count];
				Marshal.Copy(info.pn_list, plist, 0, info.pn_count);

				for (int n = 0; n < info.pn_count; n++)
				{
					TPORT_PARA pinfo = (TPORT_PARA)Marshal.PtrToStructure(plist[n], typeof(TPORT_PARA));
					// Each name is turned into a managed string here. The value pointer is handed
					// to add_para while info is still allocated.
					add_para(Marshal.PtrToStringAnsi(pinfo.paramname), pinfo.pval_fmt, pinfo.pval_size,
							pinfo.paramval);
				}
			}

			// info is released only after every entry has been added.
			eng_lib.DshFreeTPORT_INFO(ref info);

			return 0;
		}

		/**
		 * @~japanese
		 * 値をコピーする．
		 * @param [out] dst コピー先
		 * @~English
		 * Copy value.
		 * @param [out] dst Destination
		 */
		public void copy(ref DshPortAction dst)
		{
			// dst must be a different object. If it is this object, clear() empties it before
			// count is read, and nothing is copied.
			dst.clear();

			dst.port = port;
			dst.action = action;
			dst.action_index = action_index;
			for (int i = 0; i < count; i++)
			{
				dst.add_para(list[i].name, list[i].format, list[i].size, list[i].value);
			}
		}
	}
}

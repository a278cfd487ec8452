using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * 端末メッセージ（複数）クラス
	 * 
	 * <p>S10F5，S10F6用のクラスです．
	 * <p>このクラスを使用するには，engapi.dll，dshlib.dllがライブラリパスにいる必要があります．
	 * 
	 * @~English
	 *	Terminal message (plural) class
	 * 	
	 * 	<p>It is a class for S10F5, S10F6.
	 * 	<p>The engapi.dll and dshlib.dll must be included in the library path to use this class.
	 */

	/**
	 * @~japanese
	 * 端末メッセージ（複数）のクラスです．
	 * 
	 * 
	 * @~English
	 * Terminal message (plural) class.
	 */
	public class DshTermMultiMsg : System.IDisposable
	{
		private bool disposed = false;
		/** @~japanese 端末ID @~English Terminal ID */
		public int tid;
		/** @~japanese 文字列の個数 @~English Number of strings */
		public int count;
		/** @~japanese 文字列リスト @~English String list */
		public String[] list;

		/** @~japanese
		 * DshTermMultiMsgコンストラクタ
		 * 
		 * DshTermMultiMsgオブジェクトを生成する．
		 * 
		 * @~English
		 * DshTermMultiMsg constructor
		 * 
		 * Generate a DshTermMultiMsg object.
		 */
		public DshTermMultiMsg()
		{
			new_up();
		}

		/**
		 * @~japanese
		 * DshTermMultiMsgコンストラクタ
		 * 
		 * DshTermMultiMsgオブジェクトを生成し，同時に端末IDをセットする．
		 * 
		 * @param [in] tid 端末ID
		 * 
		 * @~English
		 * DshTermMultiMsg constructor
		 * 
		 * Generate a DshTermMultiMsg object and set the terminal ID at the same time.
		 * 
		 * @param [in] tid Terminal ID
		 */
		public DshTermMultiMsg(int tid)
		{
			this.tid = tid;
			new_up();
		}

		~DshTermMultiMsg()
		{
			Dispose();
			DshDebug.OutLogN(129, -1);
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
				// Disposal empties the string list.
				clear();
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(129, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(129, 1);
		}

		/**
		 * @~japanese
		 * 端末メッセージ（複数）情報を初期化する．
		 */
		public void clear()
		{
			count = 0;

			Array.Resize(ref list, 0);
		}

		/**
		 * @~japanese
		 * 端末IDをセットする．
		 * @param [in] tid 端末ID
		 * @~English
		 * Set the terminal ID.
		 * @param [in] tid Terminal ID
		 */
		public void set_tid(int tid)
		{
			this.tid = tid;
		}

		/** @~japanese
		 * 文字列を追加する．
		 * @param [in] str 文字列
		 * @~English
		 * Add a string.
		 * @param [in] str String
		 */
		public void add(String str)
		{
			Array.Resize(ref list, count + 1);
			// Null strings are stored as given.
			list[count++] = str;
		}

		/** @~japanese
		 * 端末メッセージ情報をコピーする．
		 * @param [out] dst コピー先の端末メッセージ情報
		 * @~English
		 * Copy terminal message information.
		 * @param [out] dst Terminal copy destination terminal message information
		 */
		public void copy(ref DshTermMultiMsg dst)
		{
			// dst must be a different object. Clearing it first would empty this one before count
			// is read.
			dst.clear();
			dst.tid = tid;
			for (int i = 0; i < count; i++)
			{
				dst.add(list[i]);
			}
		}

		/**
		 * @~japanese
		 * 受信完了したメッセージが端末ID複数表示要求の場合，S10F5メッセージをデコードする．
		 * @param [in] smsg 受信したセカンダリメッセージ
		 * @return 結果
		 * - 0 - 成功
		 * - -1 - 失敗
		 * 
		 * @~English
		 * Decode the S10F5 message if the message received is a request for multiple terminal ID display.
		 * @param [in] smsg Received secondary message
		 * @return Result
		 * - 0 - success
		 * - -1 - failure
		 */
		public int decode(ref DSHMSG smsg)
		{
			// The list is emptied before decoding, so a failed decode leaves no strings while tid
			// keeps its old value.
			clear();
			TTERMTEXT_INFO info = new TTERMTEXT_INFO();
			int result = eng_lib.DshDecodeS10F5(ref smsg, ref info);
			// Every decoder failure is reported as -1.
			if (result < 0)	return -1;
			clear();
			tid = info.tid;
			int i, n = info.text_count;
			if (n > 0)
			{
				IntPtr[] inp = new IntPtr[n];
				// text_list is a native array of string pointers. Each is converted before info is
				// released.
				Marshal.Copy(info.text_list, inp, 0, n);
				for (i = 0; i < n; i++)
				{
					add(Marshal.PtrToStringAnsi(inp[i]));
				}
			}
			eng_lib.DshFreeTTERMTEXT_INFO(ref info);
			return 0;
		}


	}
}

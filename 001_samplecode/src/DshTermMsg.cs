using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * 端末メッセージクラス
	 * 
	 * <p>S10F1，S10F3用のクラスです．
	 * <p>このクラスを使用するには，engapi.dll，dshlib.dllがライブラリパスにいる必要があります．
	 * 
	 * @~English
	 *	Terminal message class
	 * 	
	 * 	<p>It is a class for S10F1, S10F3.
	 * 	<p>The engapi.dll and dshlib.dll must be included in the library path to use this class.
	 */
	/**
	 * @~japanese
	 * 端末メッセージのクラスです．
	 * 
	 * 
	 * @~English
	 * Terminal message class.
	 */
	public class DshTermMsg : System.IDisposable
	{
		private bool disposed = false;
		/** @~japanese 端末情報 @~English Terminal information */
		/** @~japanese 端末ID @~English Terminal ID */
		public int tid;
		/** @~japanese 文字列 @~English String */
		public String text;

		/** @~japanese
		 * DshTermMsg コンストラクタ
		 * 
		 * DshTermMsgオブジェクトを生成する．
		 * 
		 * @~English
		 * DshTermMsg constructor
		 * 
		 * Generate a DshTermMsg object.
		 */
		public DshTermMsg()
		{
			new_up();
		}

		/**
		 * @~japanese
		 * DshTermMsg コンストラクタ
		 * 
		 * DshTermMsgオブジェクトを生成し，同時にセットする．
		 * 
		 * @param [in] tid 端末ID
		 * @param [in] text 文字列
		 * 
		 * @~English
		 * DshTermMsg constructor
		 * 
		 * Generate a DshTermMsg object and set it at the same time.
		 * 
		 * @param [in] tid Terminal ID
		 * @param [in] text String
		 */
		public DshTermMsg(int tid, String text)
		{
			set_info(tid, text);

			new_up();
		}

		~DshTermMsg()
		{
			Dispose();
			DshDebug.OutLogN(128, -1);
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
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(128, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(128, 1);
		}

		/**
		 * @~japanese
		 * メンバに値を入れる．
		 * @param [in] tid 端末ID
		 * @param [in] text 文字列
		 * @~English
		 * Put a value in the member.
		 * @param [in] tid Terminal ID
		 * @param [in] text String
		 */
		public void set_info(int tid, String text)
		{
			this.tid = tid;
			this.text = text;
		}

		/**
		 * @~japanese
		 * 受信完了したメッセージが端末ID表示要求の場合，S10F1メッセージをデコードする．
		 * @param [in] smsg 受信したセカンダリメッセージ
		 * @return 結果
		 * - 0 - 成功
		 * - -1 - 失敗
		 * 
		 * @~English
		 *Decode S10F1 message if the message received is a request for terminal ID display.
		 * @param [in] smsg Received secondary message
		 * @return Result
		 * - 0 - success
		 * - -1 - failure
		 */
		public int decode(ref DSHMSG smsg)
		{
			// The decoder writes the text into this 1024-byte native buffer.
			IntPtr text_ptr = Marshal.AllocCoTaskMem(1024);

			// tid is passed by reference, so the decoder writes straight into the field.
			int result = eng_lib.DshDecodeS10F1(ref smsg, ref tid, text_ptr);

			if (result >= 0)
			{
				// On a negative result, text keeps its previous value.
				text = Marshal.PtrToStringAnsi(text_ptr);
			}

			// The buffer is freed on both the success and the failure paths.
			Marshal.FreeCoTaskMem(text_ptr);

			// The decoder's result is returned as is, not mapped to -1.
			return result;
		}


	}
}

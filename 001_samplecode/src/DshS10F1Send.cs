using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
	/** @~japanese
	 * S10F1用のクラスです．
	 * @~English
	 * It is a class for S10F1.
	 */
	public class DshS10F1Send : System.IDisposable
	{
		public struct TS10F1_attr_save
		{
			public UInt32 upara;	//ユーザパラメータ
			public DshCallback.callback_s10f1 callback;	//コールバック
		}
		/// <summary>
		/// The delegate is held in a static field so it stays reachable for as long as unmanaged
		/// code may call through it.
		/// </summary>
		private static eng_api.CallbackS10F1Ptr cback_s10f1 = new eng_api.CallbackS10F1Ptr(callback_S10F1);

		private bool disposed = false;

		/** @~japanese 端末情報 @~English Terminal information */
		public DshTermMsg t_info;

		/** @~japanese
		 * DshS10F1Sendコンストラクタ
		 * 
		 * DshS10F1Sendオブジェクトを生成する．
		 * @~English
		 * DshS10F1Send constructor
		 * 
		 * Generate a DshS10F1Send object.
		 */
		public DshS10F1Send()
		{
			new_up();
		}

		/**
		 * @~japanese
		 * DshS10F1Sendコンストラクタ
		 * 
		 * DshS10F1Sendオブジェクトを生成し，同時に端末情報をセットする．
		 * 
		 * @param [in] info 端末情報
		 * 
		 * @~English
		 * DshS10F1Send constructor
		 * 
		 * Generate a DshS10F1Send object and set terminal information at the same time.
		 * 
		 * @param [in] info Terminal information
		 */
		public DshS10F1Send(DshTermMsg info)
		{
			// info's tid and text are copied into a new object, so later changes to info do not
			// affect this sender.
			t_info = new DshTermMsg(info.tid, info.text);

			new_up();
		}

		~DshS10F1Send()
		{
			Dispose();
			DshDebug.OutLogN(67, -1);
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
				// No unmanaged resources are owned, so Dispose only marks the object and logs.
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(67, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(67, 1);
		}

		/** @~japanese
		 * ホストが送信したS10F1に対する端末からのS10F2が受信された時に呼ばれる関数を登録して，返答を送信する．
		 * @param [out] ackc10 返答
		 * @param [in] callback コールバック
		 * @param [in] upara ユーザ処理で使用するためのパラメータ
		 * @~English
		 * Register a function to be called when S10F2 from the terminal for S10F1 sent by the host is received and send an answer.
		 * @param [out] ackc10 reply
		 * @param [in] callback callback
		 * @param [in] upara Parameters for use in user processing
		 */
		public int send(ref int ackc10, DshCallback.callback_s10f1 callback, uint upara)
		{
			return send_s10f1(ref ackc10, callback, upara);
		}

		/** @~japanese
		 * ホストが送信したS10F1に対する端末からのS10F2が受信された時に呼ばれる関数を登録して，返答を送信する．
		 * @param [out] ackc10 返答
		 * @param [in] callback コールバック
		 * @param [in] upara ユーザ処理で使用するためのパラメータ
		 * @~English
		 * Register a function to be called when S10F2 from the terminal for S10F1 sent by the host is received and send an answer.
		 * @param [out] ackc10 reply
		 * @param [in] callback callback
		 * @param [in] upara Parameters for use in user processing
		 */
		public int send_s10f1(ref int ackc10, DshCallback.callback_s10f1 callback, uint upara)
		{
			int result = 0;

			TS10F1_attr_save save = new TS10F1_attr_save();
			save.callback = callback;
			save.upara = upara;
			// The GCHandle keeps the boxed callback and user parameter alive while the engine
			// holds ptr; callback_S10F1 recovers them from it.
			GCHandle handle = GCHandle.Alloc(save);
			IntPtr ptr = GCHandle.ToIntPtr(handle);
			result = eng_api.EngSendS10F1(t_info.tid, t_info.text, ref ackc10, cback_s10f1, ptr);
			// On success the handle is freed only in callback_S10F1, so that callback must run
			// exactly once for each successful send.
			if (result < 0) handle.Free();

			return result;
		}

//C# では CallbackEngS10F1 should be pass any Static function によりエラー
		private static int callback_S10F1(int end_status, ref int ackc10, IntPtr save_ptr)
		{
			// Target is unboxed into a local copy, which is why the handle can be freed before the
			// user callback is invoked.
			GCHandle handle = GCHandle.FromIntPtr(save_ptr);
			TS10F1_attr_save save = (TS10F1_attr_save)handle.Target;
			handle.Free();
			save.callback(end_status, ref ackc10, save.upara);

			return 0;
		}

		/** @~japanese
		 * ホストが送信したS10F1を端末が受信した時に使用する関数です．
		 * S2F31を送信する前に使用する関数です．
		 * @param [in] tid 端末ID
		 * @param [in] text 文字列
		 * @param [out] ackc10 返答
		 * @return 結果
		 * - 0以上 -ステーションから返ってきたackc10
		 * - 0未満 - エラーコード
		 * 
		 * @~English
		 * This function is used when the terminal receives S10F1 sent by the host.
		 * This is a function used before sending S2F31.
		 * @param [in] tid Terminal ID
		 * @param [in] text String
		 * @param [out] ackc10 reply
		 * @return Result
		 * - 0 or higher - ackc10 returned from the station
		 * - Less than 0 - Error code
		 */
		public int send_wait(int tid, String text, ref int ackc10)
		{
			// No callback or user pointer is passed, so no GCHandle is allocated for this call.
			int result = eng_api.EngSendS10F1(tid, text, ref ackc10, null, IntPtr.Zero);

			return result;
		}

		/** @~japanese
		 * ホストが送信したS10F1を端末が受信した時に使用する関数です．
		 * S2F31を送信する前に使用する関数です．
		 * @param [out] ackc10 返答
		 * @return 結果
		 * - 0以上 -ステーションから返ってきたackc10
		 * - 0未満 - エラーコード
		 * 
		 * @~English
		 * This function is used when the terminal receives S10F1 sent by the host.
		 * This is a function used before sending S2F31.
		 * @param [out] ackc10 reply
		 * @return Result
		 * - 0 or higher - ackc10 returned from the station
		 * - Less than 0 - Error code
		 */
		public int send_wait(ref int ackc10)
		{
			// Requires the constructor that sets t_info; otherwise t_info is null.
			int result = eng_api.EngSendS10F1(t_info.tid, t_info.text, ref ackc10, null, IntPtr.Zero);

			return result;
		}

	}
}

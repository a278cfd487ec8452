using System;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * S10F1の応答のクラスです．
	 * 
	 * @~English
	 * It is a class of S10F1 response.
	 */
	public class DshS10F2Response : System.IDisposable
	{
		private bool disposed = false;

		/// <summary>
		/// prmsg and text_ptr are reused by every response call. The 32 passed to
		/// DshSetupMsgForSend must match the length of text_ptr.
		/// </summary>
		private DSHMSG prmsg = new DSHMSG();	//メッセージ用
		private byte[] text_ptr = new byte[32];

		/** @~japanese
		 * DshS10F1コンストラクタ
		 * 
		 * DshS10F2Responseオブジェクトを生成する．
		 * @~English
		 * DshS10F1 constructor
		 * 
		 * Generate a DshS10F2Response object.
		 */
		public DshS10F2Response()
		{
			new_up();
		}

		~DshS10F2Response()
		{
			Dispose();
			DshDebug.OutLogN(68, -1);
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
				DshDebug.OutLogN(68, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(68, 1);
		}

		/**
		 * @~japanese
		 * 返答を入れる．
		 * 
		 * CREATE THE INPUT MESSAGE IN prmsg
		 * INITIALIZE A RETURN MESSAGE
		 * PUT THE ACKNOWLEDGE ACK10
		 * GO SEND A RESPONSE
		 *
		 * @param [in] trid トランザクションID
		 * @param [in] ackc10 返送するACK
		 * @return 結果
		 * - SUCCESS - 成功
		 * - FLOW-E1-2 - 応答処理に失敗(受信授受関数より応答送信がエラーを返した場合)
		 * 
		 * @~English
		 * Put the answer.
		 * 
		 * CREATE THE INPUT MESSAGE IN prmsg
		 * INITIALIZE A RETURN MESSAGE
		 *PUT THE ACKNOWLEDGE ACK10
		 * GO SEND A RESPONSE
		 * 
		 * @param [in] trid Transaction ID
		 * @param [in] ackc10 ACK to be returned
		 * @return Result
		 * - SUCCESS - success
		 * - FLOW-E1-2 - Response processing failed (when response sending returned an error from receive / send function)
		 */
		public int response(uint trid, int ackc10)
		{
			eng_lib.DshSetupMsgForSend(ref prmsg, 10, 2, 0, text_ptr, 32);
			// ackc10 is passed by reference with an item count of 1, so a single value is put into
			// the message.
			HSMS.D_PutItem(ref prmsg, 8, ref ackc10, 1);
			int result = eng_lib.DshResponseSxFy(trid, ref prmsg, callback_def.cback_rsp);
			// This waits for trid's response to be sent whatever result says. The result is
			// returned only after the wait.
			DshEngine.wait_rsp_sent(trid);
			return result;
		}

	}
}

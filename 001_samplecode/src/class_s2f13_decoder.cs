using System;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * S2F13 ECの値の問い合わせ デコーダー
	 * @~English
	 * S2F13 EC value inquiry decoder
	 */
	public class class_s2f13_decoder
	{
		/** @~japanese EC IDリスト @~English EC ID list */
		public uint[] id_list;			//EC IDリスト
		/** @~japanese EC IDの個数 @~English Number of EC IDs */
		public int count = 0;				//EC IDの個数
		/** @~japanese フォーマット @~English Format */
		public int format = 44;		//フォーマット

		/**
		 * @~japanese
		 * デコードする．
		 * @param [in] smsg 受信したセカンダリメッセージ
		 * @return 結果
		 * - 0 - 成功
		 * - -1 - 失敗
		 * 
		 * @~English
		 * Decode.
		 * @param [in] smsg Received secondary message
		 * @return Result
		 * - 0 - success
		 * - -1 - failure
		 */
		public int decode(ref DSHMSG smsg)
		{
			count = 0;

			HSMS.D_InitItemGet(ref smsg);
			// The call with format 0 and no buffer yields the number of entries read below. A
			// value of 0 or less skips the loop and returns 0.
			count = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 0);
			if (count > 0)
			{
				// id_list is replaced only when count > 0; otherwise the old array stays, so rely
				// on count, not id_list.Length.
				id_list = new uint[count];
				for (int i = 0; i < count; i++)
				{
					int ret = HSMS.D_GetItem(ref smsg, format, ref id_list[i], 1);
					// Each entry must give exactly one value. On failure count stays set and
					// id_list is only partly filled.
					if (ret != 1) return -1;
				}
			}

			return 0;
		}
	}
}

using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * S7F17 PP削除要求, S7F20 現在のEPPDデータ の PPIDリスト デコーダー
	 * 
	 * L,n { <PPID> }
	 * 
	 * @~English
	 * S7F17 Delete PP Send, S7F20 Current EPPD Data: PPID list decoder
	 * 
	 * L,n { <PPID> }
	 */
	public class class_s7_ppid_list : class_decode_item
	{
		/** @~japanese PPIDリスト @~English PPID list */
		public string[] id_list;		//PPIDリスト
		/** @~japanese PPIDの個数 @~English Number of PPIDs */
		public int count = 0;			//PPIDの個数

		private const int BUFF_SIZE = 256;	//アイテム読み出しバッファの初期サイズ

		/**
		 * @~japanese
		 * デコードする．
		 * @param [in] smsg 受信したメッセージ
		 * @return 結果
		 * - 0 - 成功
		 * - -1 - 失敗
		 * 
		 * @~English
		 * Decode.
		 * @param [in] smsg Received message
		 * @return Result
		 * - 0 - success
		 * - -1 - failure
		 */
		public int decode(ref DSHMSG smsg)
		{
			int result = -1;
			int n;
			string ppid = "";

			count = 0;

			HSMS.D_InitItemGet(ref smsg);
			n = get_list(ref smsg);
			if (n < 0) return -1;

			// id_list has n slots. On failure, count tells how many were filled.
			id_list = new string[n];
			// Allocated here rather than through begin_items because D_InitItemGet already ran.
			// end_items frees it on every path after this.
			alloc_buff(BUFF_SIZE);
			for (int i = 0; i < n; i++)
			{
				if (get_ppid(ref smsg, ref ppid) < 0)
				{
					break;
				}
				id_list[count++] = ppid;
			}
			if (count == n) result = 0;

			end_items();

			return result;
		}

		//* 次のアイテムを文字列で得る (戻り値は個数, リストは読まない)
		private int get_ppid(ref DSHMSG smsg, ref string text)
		{
			// Reads the next item as it is. Unlike get_text, a list item is not expanded here.
			int fmt = smsg.next;
			int n = get_item(ref smsg, fmt);
			if (n >= 0) text = (n > 0) ? DshLib.ptr_to_string(buff, fmt) : "";
			return n;
		}
	}
}

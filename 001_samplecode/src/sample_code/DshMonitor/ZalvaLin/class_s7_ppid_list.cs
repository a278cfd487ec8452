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
	public class class_s7_ppid_list
	{
		/** @~japanese PPIDリスト @~English PPID list */
		public string[] id_list;		//PPIDリスト
		/** @~japanese PPIDの個数 @~English Number of PPIDs */
		public int count = 0;			//PPIDの個数

		private IntPtr buff = IntPtr.Zero;	//アイテム読み出しバッファ
		private int buff_size = 0;			//アイテム読み出しバッファのサイズ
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
			n = HSMS.D_GetItem(ref smsg, HSMS.ICODE_L, IntPtr.Zero, 0);
			if (n < 0) return -1;

			id_list = new string[n];
			alloc_buff(BUFF_SIZE);
			for (int i = 0; i < n; i++)
			{
				if (get_text(ref smsg, ref ppid) < 0)
				{
					break;
				}
				id_list[count++] = ppid;
			}
			if (count == n) result = 0;

			Marshal.FreeCoTaskMem(buff);
			buff = IntPtr.Zero;
			buff_size = 0;

			return result;
		}

		//* 次のアイテムを文字列で得る (戻り値は個数)
		private int get_text(ref DSHMSG smsg, ref string text)
		{
			int fmt = smsg.next;
			int n = HSMS.D_GetItemSize(ref smsg, fmt, int.MaxValue);
			if (n < 0) return n;

			alloc_buff(n * HSMS.D_GetItemCodeSize(fmt) + 1);
			n = HSMS.D_GetItemExtA(ref smsg, fmt, buff, buff_size);
			if (n >= 0) text = (n > 0) ? DshLib.ptr_to_string(buff, fmt) : "";
			return n;
		}

		//* アイテム読み出しバッファを size バイト以上にする
		private void alloc_buff(int size)
		{
			if (size <= buff_size) return;
			if (buff != IntPtr.Zero) Marshal.FreeCoTaskMem(buff);
			buff = Marshal.AllocCoTaskMem(size);
			buff_size = size;
		}
	}
}

using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * @brief EC設定デコード
	 * 
	 * @~English
	 * @brief EC setting decoding
	 */
	public class class_s2f15_decoder
	{
		/** @~japanese EC ID リスト @~English EC ID list */
		public uint[] id_list;		//EC IDリスト
		/** @~japanese EC データフォーマットリスト @~English EC data format list */
		public int[] format_list;	//EC データフォーマットリスト
		/** @~japanese EC 値のポインタ配列 @~English EC value pointer array */
		public IntPtr[] val_list;	//EC 値のポインタ配列
		/** @~japanese EC 値のサイズ配列 @~English EC value size array */
		public int[] size_list;		//EC 値のサイズ配列
		/** @~japanese EC IDの個数 @~English Number of EC IDs */
		public int count = 0;			//EC IDの個数
		/** @~japanese EC IDのフォーマット @~English EC ID format */
		public int format = 44;	//EC IDのフォーマット

		private bool disposed = false;

		/**
		 * @~japanese
		 * S2F15 ECの値の問い合わせ デコーダー
		 * @~English
		 * S2F15 EC value inquiry decoder
		 */
		public class_s2f15_decoder()
		{
		}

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
			int result = -1;

			count = 0;

			HSMS.D_InitItemGet(ref smsg);
			// Reads the outer list count, which is the number of ECID/value pairs. With 0 or a
			// negative count, no arrays are made and result stays -1.
			count = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 0);
			if (count > 0)
			{
				id_list = new uint[count];
				format_list = new int[count];
				val_list = new IntPtr[count];
				size_list = new int[count];
				int i;
				for (i = 0; i < count; i++)
				{
					int ret;
					ret = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1);
					if (ret != 2)
					{
						break;
					}

					// Each ID is read with the format field, whatever format the item carries.
					ret = HSMS.D_GetItem(ref smsg, format, ref id_list[i], 1);
					if (ret != 1)
					{
						break;
					}

					format_list[i] = smsg.next;
					// Each value gets its own 16384-byte block, and size_list records what
					// D_GetItemExtA returned. These blocks stay allocated until Dispose.
					val_list[i] = Marshal.AllocCoTaskMem(16384);
					ret = HSMS.D_GetItemExtA(ref smsg, format_list[i], val_list[i], 16384);
					if (ret < 0)
					{
						break;
					}
					size_list[i] = ret;
				}
				if (i == count)
				{
					result = 0;
				}
				else
				{
					// Frees the blocks allocated so far. Slots past the failure are still
					// IntPtr.Zero and are skipped.
					Dispose();
				}
			}
			return result;
		}

		/** @~japanese
		 * メモリを解放する 
		 * @~English
		 * Free memory
		 */
		public void Dispose()
		{
			if (!disposed)
			{
				for (int i = 0; i < count; i++)
				{
					if (val_list[i] != IntPtr.Zero)
					{
						Marshal.FreeCoTaskMem(val_list[i]);
						val_list[i] = IntPtr.Zero;
					}
				}

				count = 0;

				GC.SuppressFinalize(this);
				disposed = true;
			}
		}


	}
}

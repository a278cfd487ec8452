using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * ストリームとファンクションを１つずつ持ったリストを扱うクラスです．
	 * 
	 * S2F43を送信する場合や，スプールファンクション情報応答を受信する場合に便利です．
	 * 
	 * @~English
	 * It is a class that handles a list with one stream and one function.
	 * 
	 * It is useful when sending S2F43 and when receiving spool function information response.
	 * 
	 */
	public class DshSpoolList : System.IDisposable
	{
		private bool disposed = false;
		/** @~japanese ストリーム，ファンクションリストの個数 @~English Number of streams and function lists */
		public int count;					//ストリーム，ファンクションリストの個数
		/** @~japanese ストリーム，ファンクションリスト配列 @~English Stream, function list array */
		public DshSpoolUnit[] list;			//ストリーム，ファンクションリスト配列

		/** @~japanese
		 * DshSpoolListコンストラクタ
		 * 
		 * DshSpoolListオブジェクトを生成し，初期化する．
		 * @~English
		 * DshSpoolList constructor
		 * 
		 * Generate and initialize a DshSpoolList object.
		 */
		public DshSpoolList()
		{
			new_up();
		}

		~DshSpoolList()
		{
			Dispose();
			DshDebug.OutLogN(116, -1);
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
				clear();
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(116, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(116, 1);
		}

		/**
		 * @~japanese
		 * 内部データをクリアする．
		 * @~English
		 * Clear internal data.
		 */
		public void clear()
		{
			count = 0;

			// After clear, list is an empty array, not null.
			Array.Resize(ref list, 0);
		}


		/** @~japanese
		 * ストリームをリストに加える．
		 * @param [in] stream 加えるストリーム
		 * @~English
		 * Add streams to the list.
		 * @param [in] stream Add stream
		 */
		public void add_stream(int stream)
		{
			Array.Resize(ref list, count + 1);
			list[count] = new DshSpoolUnit(stream);
			count++;
		}

		/**
		 * @~japanese
		 * 受信完了したメッセージがスプールファンクション情報応答の場合，S2F43メッセージをデコードする．
		 * @param [in] smsg 受信したセカンダリメッセージ
		 * @return 結果
		 * - 0 - 成功
		 * - -1 - 失敗
		 * 
		 * @~English
		 * Decode S2F43 message if the message received is spool function information response.
		 * @param [in] smsg Received secondary message
		 * @return Result
		 * - 0 - success
		 * - -1 - failure
		 */
		public int decode(ref DSHMSG smsg)
		{
			TSPOOL_INFO info = new TSPOOL_INFO();

			// Every decoder failure is reported as -1, whatever its own code.
			int result = eng_lib.DshDecodeS2F43(ref smsg, ref info);
			if (result < 0) return -1;

			if (info.s_count > 0)
			{
				IntPtr[] strelist = new IntPtr[info.s_count];
				// stre_list is a native array of pointers to TSTRE_INFO, one per stream.
				Marshal.Copy(info.stre_list, strelist, 0, info.s_count);

				for (int n = 0; n < info.s_count; n++)
				{
					TSTRE_INFO s_info = (TSTRE_INFO)Marshal.PtrToStructure(strelist[n], typeof(TSTRE_INFO));
					add_stream(s_info.stream);

					if (s_info.f_count > 0)
					{
						int[] func_list = new int[s_info.f_count];
						Marshal.Copy(s_info.func_list, func_list, 0, s_info.f_count);
						for (int i = 0; i < s_info.f_count; i++)
						{
							// list[n] is the unit just added only when list was empty before
							// decode; call clear() first, or functions attach to earlier units.
							list[n].add_func(func_list[i]);
						}
					}
				}
			}
			// info is released only after all streams and functions have been copied.
			eng_lib.DshFreeTSPOOL_INFO(ref info);
			return 0;
		}
	}
}

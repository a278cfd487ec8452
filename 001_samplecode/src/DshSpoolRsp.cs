using System;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * スプールストリーム，ファンクションリスト（RSACK）クラスです．
	 * 
	 * S2F44の応答メッセージを受信する場合に便利です．
	 * 
	 * @~English
	 * This is a class of spool stream, function list (RSACK).
	 * 
	 * It is convenient when receiving response message of S2F44.
	 * 
	 */
	public class DshSpoolRsp : System.IDisposable
	{
		private bool disposed = false;
		/** @~japanese RSACK @~English RSACK */
		public int rsack;					//RSACK
		/** @~japanese ストリーム，ファンクションリストの個数 @~English Number of stream and function lists */
		public int count;					//ストリーム，ファンクションリストの個数
		/** @~japanese ストリーム，ファンクションリスト配列 @~English Stream, function list array */
		public DshSpoolRspUnit[] list;		//ストリーム，ファンクションリスト配列

		/** @~japanese
		 * DshSpoolRspコンストラクタ
		 * 
		 * DshSpoolRspオブジェクトを生成し，初期化する．
		 * @~English
		 * DshSpoolRsp constructor
		 * 
		 * Generate and initialize a DshSpoolRsp object.
		 */
		public DshSpoolRsp()
		{
			new_up();
		}

		/**
		 * @~japanese
		 * DshSpoolRspコンストラクタ
		 * 
		 * DshSpoolRspオブジェクトを生成し，同時にRSACKをセットする．
		 * 
		 * @param [in] rsack RSACK
		 * 
		 * @~English
		 * DshSpoolRsp constructor
		 * 
		 * Generate a DshSpoolRsp object and set RSACK at the same time.
		 * 
		 * @param [in] rsack RSACK
		 */
		public DshSpoolRsp(int rsack)
		{
			this.rsack = rsack;

			new_up();
		}

		~DshSpoolRsp()
		{
			Dispose();
			DshDebug.OutLogN(117, -1);
		}

		/**
		 * @~japanese
		 * Dispose
		 * @~English
		 * Dispose
		 */
		public void Dispose()
		{
			// Dispose does not clear list; the units stay reachable.
			if (!disposed)
			{
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(117, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(117, 1);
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

			Array.Resize(ref list, 0);
		}

		/** @~japanese
		 * リストを加える．
		 * @param [in] uclass リスト
		 * @~English
		 * Add a list.
		 * @param [in] uclass List
		 */
		public void add(DshSpoolRspUnit uclass)
		{
			// The unit is deep-copied, so later changes to uclass do not reach this list.
			Array.Resize(ref list, count + 1);
			list[count] = new DshSpoolRspUnit();
			list[count].strack = uclass.strack;
			list[count].stream = uclass.stream;
			for (int i = 0; i < uclass.count; i++)
			{
				// Only the first uclass.count functions are copied.
				list[count].add_func(uclass.func_list[i]);
			}
			// count is raised last so that list[count] names the new slot throughout.
			count++;
		}


	}
}

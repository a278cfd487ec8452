using System;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * スプールストリーム，ファンクションリストクラス
	 * 
	 * S2F43を送信する場合に必要です．
	 * 
	 * @~English
	 *	Spool stream, function list class
	 * 	
	 *Necessary when sending S2F43.
	 */
	public class DshSpoolSend : System.IDisposable
	{
		private bool disposed = false;
		/**@~japanese ストリーム，ファンクションリストの個数 @~English Number of stream and function lists */
		public int count;					//ストリーム，ファンクションリストの個数
		/** @~japanese ストリーム，ファンクションリスト配列 @~English Stream, function list array */
		public DshSpoolUnit[] list;			//ストリーム，ファンクションリスト配列

		/** @~japanese
		 * DshSpoolSendコンストラクタ
		 * 
		 * DshSpoolSendオブジェクトを生成し，初期化する．
		 * @~English
		 * DshSpoolSend constructor
		 * 
		 * Generate and initialize a DshSpoolSend object.
		 */
		public DshSpoolSend()
		{
			new_up();
		}

		~DshSpoolSend()
		{
			Dispose();
			DshDebug.OutLogN(119, -1);
		}

		/**
		 * @~japanese
		 * Dispose
		 * @~English
		 * Dispose
		 */
		public void Dispose()
		{
			// Dispose leaves list and count untouched.
			if (!disposed)
			{
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(119, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(119, 1);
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
		 * @param [in] s ストリーム
		 * @param [in] f_count ファンクションの個数
		 * @param [in] f_list ファンクションリスト
		 * @~English
		 * Add a list.
		 * @param [in] s Stream
		 * @param [in] f_count Number of functions
		 * @param [in] f_list Function list
		 */
		public void add_list(int s, int f_count, int[] f_list)
		{
			// f_list must hold at least f_count entries. With f_count 0 or less, a unit with no
			// functions is still appended.
			Array.Resize(ref list, count + 1);
			list[count] = new DshSpoolUnit(s);
			for (int i = 0; i < f_count; i++)
			{
				list[count].add_func(f_list[i]);
			}
			count++;
		}

	}
}

using System;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * ストリーム，ファンクションを格納する．
	 * @~English
	 * Stores stream and function.
	 */
	public class DshSpoolUnit : System.IDisposable
	{
		private bool disposed = false;
		/**@~japanese ストリーム @~English Stream */
		public int stream;						//ストリーム
		/**@~japanese ファンクションリストの個数 @~English Number of function lists */
		public int count;						//ファンクションリストの個数
		/** @~japanese ファンクションリスト @~English Function list */
		public int[] func_list;					//ファンクションリスト

		/** @~japanese
		 * DshSpoolUnitコンストラクタ
		 * 
		 * DshSpoolUnitオブジェクトを生成し，初期化する．
		 * @~English
		 * DshSpoolUnit constructor
		 * 
		 * Generate and initialize a DshSpoolUnit object.
		 */
		public DshSpoolUnit()
		{
			new_up();
		}

		/**
		 * @~japanese
		 * DshSpoolUnitコンストラクタ
		 * 
		 * DshSpoolUnitオブジェクトを生成し，同時にストリームをセットする．
		 * 
		 * @param [in] s ストリーム
		 * 
		 * @~English
		 * DshSpoolUnit constructor
		 * 
		 * Generate a DshSpoolUnit object and set it at the same time.
		 * 
		 * @param [in] s Stream
		 */
		public DshSpoolUnit(int s)
		{
			stream = s;

			new_up();
		}

		~DshSpoolUnit()
		{
			Dispose();
			DshDebug.OutLogN(120, -1);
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
				DshDebug.OutLogN(120, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(120, 1);
		}

		/**
		 * @~japanese
		 * 内部データをクリアする．
		 * @~English
		 * Clear internal data.
		 */
		public void clear()
		{
			// After clear, func_list is an empty array; a newly built unit has null until the
			// first add_func.
			Array.Resize(ref func_list, 0);
			count = 0;
		}

		/** @~japanese
		 * ファンクションを加える．
		 * @param [in] func ファンクション
		 * @~English
		 * Add a function.
		 * @param [in] func Function
		 */
		public void add_func(int func)
		{
			// Each call copies the existing functions into a one-larger array. Duplicates and any
			// value are accepted.
			Array.Resize(ref func_list, count + 1);
			// count must equal func_list.Length. Writing the public count directly breaks later
			// appends.
			func_list[count++] = func;
		}


	}
}

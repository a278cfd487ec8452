using System;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * スプールクラス
	 * 
	 * <p>スプールのクラスです．
	 * <p>このクラスを使用するには，engapi.dll，dshlib.dllがライブラリパスにいる必要があります．
	 * 
	 * @~English
	 *	Spool class
	 * 	
	 * 	<p>It is a spool class.
	 * 	<p>The engapi.dll and dshlib.dll must be included in the library path to use this class.
	 */
	/** @~japanese
	 * スプールのクラスです．
	 * @~English
	 * It is a spool class.
	 */
	public class DshSpool : System.IDisposable
	{
		private bool disposed = false;
		/** @~japanese 最大ストリーム数 @~English Maximum number of streams */
		private const int MAX_S = 128;
		/** @~japanese 最大ファンクション数 @~English Maximum function number */
		private const int MAX_COUNT = 128;

		/** @~japanese 情報(ストリーム,ファンクション) @~English Information (stream, function) */
		public DshSpoolUnit[] list = new DshSpoolUnit[MAX_S];

		/**@~japanese 情報が入っているかどうか @~English Whether or not the information is in */
		public bool valid = false;

		/** @~japanese
		 * DshSpoolコンストラクタ
		 * 
		 * DshSpoolオブジェクトを生成し，初期化する．
		 * @~English
		 * DshSpool constructor
		 * 
		 * Generate and initialize a DshSpool object.
		 */
		public DshSpool()
		{
			// Every slot is filled, so list[s] is never null for 0 <= s < MAX_S.
			clear_all();
			new_up();
		}

		~DshSpool()
		{
			Dispose();
			DshDebug.OutLogN(115, -1);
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
				clear_all();
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(115, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(115, 1);
		}

		/**
		 * @~japanese
		 * 内部データをクリアする．
		 * @~English
		 * Clear internal data.
		 */
		public void clear_all()
		{
			// Old units are replaced, not disposed; their finalizers handle them.
			for (int i = 0; i < MAX_S; i++)
			{
				list[i] = new DshSpoolUnit(i);
			}
		}

		/** @~japanese
		 * スプール情報を初期化する．
		 * @param [in] s 初期化するストリーム
		 * @~English
		 * Initialize the spool information.
		 * @param [in] s Stream to be initialized
		 */
		public void clear_stream(int s)
		{
			// Only the upper bound is checked; a negative s throws IndexOutOfRangeException.
			if (s >= MAX_S) return;

			list[s] = new DshSpoolUnit(s);
		}

		/** @~japanese
		 * DshSpoolUnitに値を設定する．
		 * @param [in] s 指定したストリーム
		 * @param [in] f 格納するファンクション
		 * @~English
		 * Set the value for DshSpoolUnit.
		 * @param [in] s Specified stream
		 * @param [in] f Function to store
		 */
		public void add_func(int s, int f)
		{
			if (s >= MAX_S) return;

			list[s].add_func(f);
		}

		/**
		 * @~japanese
		 * スプール情報を登録する．
		 * @param [in] s スプールを行うストリーム
		 * @return 結果
		 * - SUCCESS - 成功
		 * - FLOW-E2-2 - スプールに失敗(スプール関連コマンドでパラメータエラー)
		 * 
		 * @~English
		 * Register spool information.
		 * @param [in] s Stream to spool
		 * @return Result
		 * - SUCCESS - success
		 * - FLOW-E2-2 - Spool failure (parameter error in spool related command)
		 */
		public int set(int s)
		{
			if (s >= MAX_S) return -1;

			// For a stream with no added functions, count is 0 and func_list is still null.
			return eng_api.EngSetSpoolInfo(s, list[s].count, list[s].func_list);
		}

		/**
		 * @~japanese
		 * スプール情報を取得する．
		 * @param [in] s スプール情報
		 * @param [out] flist スプールを行うファンクションリスト
		 * @return 結果
		 * - 0以上 - ファンクションリスト数
		 * - 0未満 - OCPL-E3-4 - OCPLにアクセスに失敗(OCPLへのアクセスに失敗した場合)
		 *
		 * @~English
		 * Get spool information.
		 * @param [in] s Spool information
		 * @param [out] flist List of functions to spool
		 * @return Result
		 * - More than 0 - number of function list
		 * - Less than 0 - OCPL-E3-4 - Failed to access OCPL (When access to OCPL failed)
		 */
		public int get(int s, int[] flist)
		{
			if (s >= MAX_S) return -1;

			// The engine writes into this buffer, which holds at most MAX_COUNT (128) functions.
			int[] func_list = new int[MAX_COUNT];

			int result = eng_api.EngGetSpoolInfo(s, func_list);

			// The local unit is reset before result is checked, so even a failed read leaves
			// stream s empty here.
			list[s].clear();
			list[s] = new DshSpoolUnit(s);

			if (result < 0)
			{
				return result;
			}
			if (result > 0)
			{
				list[s] = new DshSpoolUnit(s);
				for (int n = 0; n < result; n++)
				{
					// flist must hold at least result entries; for example, result 5 needs
					// flist.Length >= 5.
					flist[n] = func_list[n];
					list[s].add_func(func_list[n]);
				}
			}
			return result;
		}

		/**
		 * @~japanese
		 * 全てのスプール情報を解除する．
		 * @~English
		 * Unregister all spool information.
		 */
		public void reset()
		{
			// Only the engine side is reset; the local list keeps its units.
			eng_api.EngResetAllSpoolInfo();
		}

		/** @~japanese
		 * 指定したストリームのスプール情報を解除する．
		 * @param [in] s 指定したストリーム
		 * @~English
		 *Unregister spool information of the specified stream.
		 * @param [in] s Specified stream
		 */
		public void reset(int s)
		{
			if (s >= MAX_S) return;

			// Only the engine side is reset; list[s] is left as it was.
			eng_api.EngResetSpoolInfo(s);
		}

	}
}

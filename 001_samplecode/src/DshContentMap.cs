using System;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * キャリア属性 ContentMap (ロットID と 基板ID の組のリスト) を格納する．
	 * @~English
	 * Stores the carrier attribute ContentMap (list of lot ID and substrate ID pairs).
	 */
	public class DshContentMap : System.IDisposable
	{
		private bool disposed = false;
		/** @~japanese リストの個数 @~English Number of lists */
		public int count;				//リストの個数
		/** @~japanese ロットIDリスト @~English Lot ID list */
		public String[] lotid_list;		//ロットIDリスト
		/** @~japanese 基板IDリスト @~English Substrate ID list */
		public String[] subst_list;		//基板IDリスト

		/** @~japanese
		 * DshContentMapコンストラクタ
		 * @~English
		 * DshContentMap constructor
		 */
		public DshContentMap()
		{
			new_up();
		}

		~DshContentMap()
		{
			Dispose();
			// 17 is DBG_DshContentMap. -1 is counted as a finalization, 0 as a disposal and 1 as a
			// creation.
			DshDebug.OutLogN(17, -1);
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
				// Only count is reset here. The two arrays keep their length and contents.
				count = 0;
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(17, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(17, 1);
		}

		/**
		 * @~japanese
		 * ロットID と 基板ID を追加する．
		 * @param [in] lotid ロットID
		 * @param [in] substid 基板ID
		 * @~English
		 * Add a lot ID and a substrate ID.
		 * @param [in] lotid Lot ID
		 * @param [in] substid Substrate ID
		 */
		public void add(String lotid, String substid)
		{
			// Both arrays grow together, so index i pairs lot ID i with substrate ID i. count only
			// moves after both writes.
			Array.Resize(ref lotid_list, count + 1);
			Array.Resize(ref subst_list, count + 1);
			lotid_list[count] = lotid;
			subst_list[count] = substid;
			count++;
		}
	}
}

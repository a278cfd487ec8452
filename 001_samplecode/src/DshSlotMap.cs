using System;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * キャリア属性 SlotMap (スロットごとの状態のリスト) を格納する．
	 * @~English
	 * Stores the carrier attribute SlotMap (list of slot states).
	 */
	public class DshSlotMap : System.IDisposable
	{
		private bool disposed = false;
		/** @~japanese リストの個数 @~English Number of lists */
		public int count;				//リストの個数
		/** @~japanese スロット状態リスト @~English Slot state list */
		public int[] slotid_list;		//スロット状態リスト

		/** @~japanese
		 * DshSlotMapコンストラクタ
		 * @~English
		 * DshSlotMap constructor
		 */
		public DshSlotMap()
		{
			new_up();
		}

		~DshSlotMap()
		{
			Dispose();
			DshDebug.OutLogN(114, -1);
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
				// Only count is reset. slotid_list keeps its array until the next add resizes it.
				count = 0;
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(114, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(114, 1);
		}

		/**
		 * @~japanese
		 * スロット状態を追加する．
		 * @param [in] slot スロット状態
		 * @~English
		 * Add a slot state.
		 * @param [in] slot Slot state
		 */
		public void add(int slot)
		{
			// The list grows by one element per call, so n adds mean n reallocations. slotid_list
			// is null until the first add.
			Array.Resize(ref slotid_list, count + 1);
			slotid_list[count++] = slot;
		}
	}
}

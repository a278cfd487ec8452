using System;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * キャリアアクション(S3F17)の属性 (CATTRID, CATTRDATA) を格納する．
	 * attr_index によって値の入るメンバが決まる．
	 * @~English
	 * Stores an attribute (CATTRID, CATTRDATA) of a carrier action (S3F17).
	 * The member holding the value depends on attr_index.
	 */
	public class DshCarActionPara : System.IDisposable
	{
		private bool disposed = false;
		/** @~japanese 属性ID @~English Attribute ID */
		public String attrid = "";			//属性ID
		/** @~japanese 属性IDのインデックス @~English Attribute ID index */
		public int attr_index = -1;			//属性IDのインデックス
		/** @~japanese ObjType @~English ObjType */
		public String objtype = "";
		/** @~japanese ObjID @~English ObjID */
		public String objid = "";
		/** @~japanese Capacity @~English Capacity */
		public int capacity;
		/** @~japanese CarrierAccessingStatus @~English CarrierAccessingStatus */
		public int access_status;
		/** @~japanese CarrierIDStatus @~English CarrierIDStatus */
		public int id_status;
		/** @~japanese ContentMap @~English ContentMap */
		public DshContentMap content_map;
		/** @~japanese LocationID @~English LocationID */
		public String location = "";
		/** @~japanese SlotMap @~English SlotMap */
		public DshSlotMap slot_map;
		/** @~japanese SlotMapStatus @~English SlotMapStatus */
		public int map_status;
		/** @~japanese SubstrateCount @~English SubstrateCount */
		public int subst_count;
		/** @~japanese Usage @~English Usage */
		public String usage = "";

		/** @~japanese
		 * DshCarActionParaコンストラクタ
		 * @param [in] attrid 属性ID
		 * @~English
		 * DshCarActionPara constructor
		 * @param [in] attrid Attribute ID
		 */
		public DshCarActionPara(String attrid)
		{
			this.attrid = attrid;
			// The engine index decides which single member decode fills. All other members keep
			// their defaults.
			attr_index = eng_lib.DshGetCaAttrIdIndex(attrid);
			// Both maps are always created, so decode can add to them without a null check.
			content_map = new DshContentMap();
			slot_map = new DshSlotMap();

			new_up();
		}

		~DshCarActionPara()
		{
			Dispose();
			DshDebug.OutLogN(6, -1);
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
				// Dispose sets both maps to null, so they are null-checked here.
				if (content_map != null) content_map.Dispose();
				if (slot_map != null) slot_map.Dispose();
				content_map = null;
				slot_map = null;
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(6, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(6, 1);
		}
	}
}

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * スプールストリーム，ファンクションリスト（RSACK）を１つずつ持ったリストを扱うクラスです．
	 * 
	 * S2F44を送信する場合に便利です．
	 * 
	 * @~English
	 * It is a class that handles a list with one spool stream, function list (RSACK) each.
	 * 
	 * It is convenient when sending S2F44.
	 * 
	 */
	public class DshSpoolRspUnit : DshSpoolUnit
	{
		/** @~japanese RSACK @~English RSACK */
		public int strack;

		/** @~japanese
		 * DshSpoolRspUnitコンストラクタ
		 * 
		 * DshSpoolRspUnitオブジェクトを生成し，初期化する．
		 * @~English
		 * DshSpoolRspUnit constructor
		 * 
		 * Generate and initialize a DshSpoolRspUnit object.
		 */
		public DshSpoolRspUnit()
		{
		}

		/**
		 * @~japanese
		 * DshSpoolRspUnitコンストラクタ
		 * 
		 * DshSpoolRspUnitオブジェクトを生成し，同時にRSACKをセットする．
		 * 
		 * @param [in] strack RSACK
		 * 
		 * @~English
		 * DshSpoolRspUnit constructor
		 * 
		 * Generate DshSpoolRspUnit object and set RSACK at the same time.
		 * 
		 * @param [in] strack RSACK
		 */
		public DshSpoolRspUnit(int strack)
		{
			// The base parameterless constructor runs first, so stream stays 0 and func_list stays
			// null until set.
			this.strack = strack;
		}
	}
}

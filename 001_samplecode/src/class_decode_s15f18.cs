using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * S15F18 レシピ取得データ デコーダー
	 * 
	 * L,2 {
	 *   L,q {                                                                  (q = 0..3)
	 *     L,2 { <RCPSECNM>, L,g { L,2 { <RCPATTRID>, <RCPATTRDATA> } } },      総括セクション (m_secnm)
	 *     <RCPBODY>,
	 *     L,m { L,2 { <RCPSECNM>, L,a { L,2 { <RCPATTRID>, <RCPATTRDATA> } } } } } セクションリスト (secnm_list)
	 *   L,2 { <RMACK>, L,p { L,2 { <ERRCODE>, <ERRTEXT> } } } }
	 * 
	 * @~English
	 * S15F18 Recipe Get Data decoder
	 * 
	 * L,2 {
	 *   L,q {                                                                  (q = 0..3)
	 *     L,2 { <RCPSECNM>, L,g { L,2 { <RCPATTRID>, <RCPATTRDATA> } } },      generic section (m_secnm)
	 *     <RCPBODY>,
	 *     L,m { L,2 { <RCPSECNM>, L,a { L,2 { <RCPATTRID>, <RCPATTRDATA> } } } } } section list (secnm_list)
	 *   L,2 { <RMACK>, L,p { L,2 { <ERRCODE>, <ERRTEXT> } } } }
	 */
	public class class_decode_s15f18 : class_decode_item
	{
		/** @~japanese デコードしたS15F18の内容 @~English Decoded S15F18 contents */
		public DshRcpS15F18Rsp rsp_class;	//デコードしたS15F18の内容

		/// <summary>
		/// This is only the starting size. get_item grows the buffer for larger items such as a
		/// long RCPBODY.
		/// </summary>
		private const int BUFF_SIZE = 1024;	//アイテム読み出しバッファの初期サイズ

		private bool disposed = false;

		/**
		 * @~japanese
		 * S15F18 レシピ取得データ デコーダー
		 * @~English
		 * S15F18 Recipe Get Data decoder
		 */
		public class_decode_s15f18()
		{
			rsp_class = new DshRcpS15F18Rsp();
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
			int q, m;
			int rmack = 0;
			string rcpbody = "";

			// Cleared first, so a failed decode never mixes in data from the previous message.
			rsp_class.clear();

			begin_items(ref smsg, BUFF_SIZE);
			for (; ; )
			{
				if (get_list(ref smsg) != 2) break;

				// q tells how many of the three parts follow, always in this order: generic
				// section, RCPBODY, section list. If q is above 3, only these three are read
				// before the RMACK list is expected.
				q = get_list(ref smsg);
				if (q < 0) break;
				rsp_class.q_count = q;
				if (q >= 1)
				{
					if (decode_secnm(ref smsg, -1) < 0) break;
				}
				if (q >= 2)
				{
					if (get_text(ref smsg, ref rcpbody) < 0) break;
					rsp_class.rcpbody = rcpbody;
				}
				if (q >= 3)
				{
					m = get_list(ref smsg);
					if (m < 0) break;
					int i;
					for (i = 0; i < m; i++)
					{
						if (decode_secnm(ref smsg, i) < 0) break;
					}
					// A failed section leaves i below m. This carries the inner break out to the
					// outer block.
					if (i < m) break;
				}

				if (get_list(ref smsg) != 2) break;
				if (get_num(ref smsg, ref rmack) < 0) break;
				rsp_class.rmack = rmack;
				if (decode_err_list(ref smsg) < 0) break;
				result = 0;
				break;
			}
			end_items();

			return result;
		}

		//* L,2 { <RCPSECNM>, L,a { L,2 { <RCPATTRID>, <RCPATTRDATA> } } }
		//* order < 0 : 総括セクション (m_secnm), order >= 0 : secnm_list[order]
		private int decode_secnm(ref DSHMSG smsg, int order)
		{
			int n, size;
			int fmt = 0;
			string secnm = "";
			string attrid = "";

			if (get_list(ref smsg) != 2) return -1;
			if (get_text(ref smsg, ref secnm) < 0) return -1;
			if (order < 0)
				rsp_class.set_m_secnm(secnm);
			else
				rsp_class.add_secnm(secnm);

			n = get_list(ref smsg);
			if (n < 0) return -1;
			for (int i = 0; i < n; i++)
			{
				if (get_list(ref smsg) != 2) return -1;
				if (get_text(ref smsg, ref attrid) < 0) return -1;
				size = get_value(ref smsg, ref fmt);
				if (size < 0) return -1;
				// get_value wrote the list count into buff as one int, so the attribute is stored
				// as a single value.
				if (fmt == HSMS.ICODE_L) size = 1;		// リストは個数(int 1個)を値とする
				if (order < 0)
					rsp_class.m_secnm.add_attr(attrid, fmt, size, buff);
				else
					rsp_class.add_secnm_attr(order, attrid, fmt, size, buff);
			}
			return 0;
		}

		//* エラーを rsp_class に加える
		protected override void add_err(int errcode, string errtext)
		{
			// Errors go into rsp_class. init_err_list keeps the base no-op because rsp_class holds
			// its own list.
			rsp_class.add_err(errcode, errtext);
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
				if (rsp_class != null)
				{
					rsp_class.Dispose();
					rsp_class = null;
				}

				GC.SuppressFinalize(this);
				disposed = true;
			}
		}
	}
}

using System;
using System.Runtime.InteropServices;
using static ZalvaLin.DshItemGet;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * キャリアアクション(S3F17)のクラスです．
	 * @~English
	 * This is a carrier action (S3F17) class.
	 */
	public class DshCarAction : System.IDisposable
	{
		private bool disposed = false;
		/** @~japanese キャリアアクション名 @~English Carrier action name */
		public String caction = "";			//キャリアアクション名
		/** @~japanese キャリアID @~English Carrier ID */
		public String carid = "";			//キャリアID
		/** @~japanese ポート @~English Port */
		public int port;					//ポート
		/** @~japanese リストの個数 @~English Number of lists */
		public int count;					//リストの個数
		/** @~japanese 属性リスト @~English Attribute list */
		public DshCarActionPara[] list;		//属性リスト

		/** @~japanese
		 * DshCarActionコンストラクタ
		 * @~English
		 * DshCarAction constructor
		 */
		public DshCarAction()
		{
			new_up();
		}

		~DshCarAction()
		{
			Dispose();
			DshDebug.OutLogN(5, -1);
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
				// Only the first count parameters were created by decode_para.
				for (int i = 0; i < count; i++) list[i].Dispose();
				count = 0;
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(5, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(5, 1);
		}

		/**
		 * @~japanese
		 * メンバの値をクリアする．
		 * @~English
		 * Clears the value of a member.
		 */
		public void clear()
		{
			for (int i = 0; i < count; i++) list[i].Dispose();
			count = 0;
			Array.Resize(ref list, 0);
			caction = "";
			carid = "";
			port = 0;
		}

		/**
		 * @~japanese
		 * S3F17メッセージをデコードする．
		 * L,5 { DATAID, CARRIERACTION, CARRIERSPEC, PTN, L,n { L,2 { CATTRID, CATTRDATA } } }
		 * @param [in] smsg 受信したメッセージ
		 * @return 結果
		 * - 0 - 成功
		 * - -1 - 失敗
		 * @~English
		 * Decode the S3F17 message.
		 * L,5 { DATAID, CARRIERACTION, CARRIERSPEC, PTN, L,n { L,2 { CATTRID, CATTRDATA } } }
		 * @param [in] smsg Received message
		 * @return Result
		 * - 0 - success
		 * - -1 - failure
		 */
		public int decode(ref DSHMSG smsg)
		{
			int dataid = 0;
			int n, i;
			int result = -1;

			// On failure, members keep whatever was read before the failing item.
			clear();

			// One scratch buffer is shared by every get_* call in this decode.
			IntPtr ptr = Marshal.AllocCoTaskMem(BUFF_SIZE);
			HSMS.D_InitItemGet(ref smsg);
			// This loop runs at most once, so any failed item breaks to the single free below.
			for (;;)
			{
				if (get_list(ref smsg) != 5) break;
				// DATAID is read only to advance past it, and its value is discarded.
				if (get_num(ref smsg, ptr, ref dataid) < 0) break;
				if (get_text(ref smsg, ptr, ref caction) < 0) break;
				if (get_text(ref smsg, ptr, ref carid) < 0) break;
				if (get_num(ref smsg, ptr, ref port) < 0) break;

				n = get_list(ref smsg);
				if (n < 0) break;
				for (i = 0; i < n; i++)
				{
					if (decode_para(ref smsg, ptr) < 0) break;
				}
				// i < n means decode_para failed partway through the attribute list.
				if (i < n) break;

				result = 0;
				break;
			}
			Marshal.FreeCoTaskMem(ptr);

			return result;
		}

		// L,2 { CATTRID, CATTRDATA }
		private int decode_para(ref DSHMSG smsg, IntPtr ptr)
		{
			String attrid = "";
			String lotid = "";
			String substid = "";
			int fmt = 0;
			int num = 0;
			int n, i;

			if (get_list(ref smsg) != 2) return -1;
			if (get_text(ref smsg, ptr, ref attrid) < 0) return -1;

			// The entry is added before its value is read, so a failing value still leaves a
			// counted entry that clear and Dispose release.
			DshCarActionPara para = new DshCarActionPara(attrid);
			Array.Resize(ref list, count + 1);
			list[count++] = para;

			switch (para.attr_index)
			{
				case dsh_const.CA_ObjType:
					return get_text(ref smsg, ptr, ref para.objtype);
				case dsh_const.CA_ObjId:
					return get_text(ref smsg, ptr, ref para.objid);
				case dsh_const.CA_Capacity:
					return get_num(ref smsg, ptr, ref para.capacity);
				case dsh_const.CA_CarrierAccessingStatus:
					return get_num(ref smsg, ptr, ref para.access_status);
				case dsh_const.CA_CarrierIDStatus:
					return get_num(ref smsg, ptr, ref para.id_status);
				case dsh_const.CA_ContentMap:
					// L,n { L,2 { LOTID, SUBSTID } }
					n = get_list(ref smsg);
					if (n < 0) return -1;
					for (i = 0; i < n; i++)
					{
						if (get_list(ref smsg) != 2) return -1;
						if (get_text(ref smsg, ptr, ref lotid) < 0) return -1;
						if (get_text(ref smsg, ptr, ref substid) < 0) return -1;
						para.content_map.add(lotid, substid);
					}
					return 0;
				case dsh_const.CA_LocationID:
					return get_text(ref smsg, ptr, ref para.location);
				case dsh_const.CA_SlotMap:
					// L,n { SLOTSTATUS }
					n = get_list(ref smsg);
					if (n < 0) return -1;
					for (i = 0; i < n; i++)
					{
						if (get_num(ref smsg, ptr, ref num) < 0) return -1;
						para.slot_map.add(num);
					}
					return 0;
				case dsh_const.CA_SlotMapStatus:
					return get_num(ref smsg, ptr, ref para.map_status);
				case dsh_const.CA_SubStrateCount:
					return get_num(ref smsg, ptr, ref para.subst_count);
				case dsh_const.CA_Usage:
					return get_text(ref smsg, ptr, ref para.usage);
				// An unrecognised attr_index still advances past the value, so later attributes
				// stay aligned.
				default:
					// 未知の属性は値を読み飛ばす
					return get_value(ref smsg, ptr, ref fmt);
			}
		}
	}
}

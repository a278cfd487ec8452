using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * S14F12 オブジェクト削除応答 デコーダー
	 * 
	 * L,2 { L,a { L,2 { <ATTRID>, <ATTRDATA> } }, L,2 { <OBJACK>, L,p { L,2 { <ERRCODE>, <ERRTEXT> } } } }
	 * 
	 * @~English
	 * S14F12 Delete Object Acknowledge decoder
	 * 
	 * L,2 { L,a { L,2 { <ATTRID>, <ATTRDATA> } }, L,2 { <OBJACK>, L,p { L,2 { <ERRCODE>, <ERRTEXT> } } } }
	 */
	public class class_decode_s14f12 : class_decode_item
	{
		/** @~japanese 削除されたCJ (cjid) @~English Deleted CJ (cjid) */
		public DshCj cj_class;				//削除されたCJ
		/** @~japanese OBJACK @~English OBJACK */
		public int objack = 0;				//OBJACK
		/** @~japanese エラーの個数 @~English Number of errors */
		public int err_count = 0;			//エラーの個数
		/** @~japanese エラーリスト(ERRCODE, ERRTEXT) @~English Error list (ERRCODE, ERRTEXT) */
		public DshObjError[] err_list;		//エラーリスト

		/// <summary>
		/// This is only the starting size. get_item grows the buffer to fit each item, so longer
		/// items are not cut at 256 bytes.
		/// </summary>
		private const int BUFF_SIZE = 256;	//アイテム読み出しバッファの初期サイズ

		private bool disposed = false;

		/**
		 * @~japanese
		 * S14F12 オブジェクト削除応答 デコーダー
		 * @~English
		 * S14F12 Delete Object Acknowledge decoder
		 */
		public class_decode_s14f12()
		{
			cj_class = new DshCj();
		}

		/**
		 * @~japanese
		 * デコードする．
		 * 
		 * cj_class.cjid には属性 ObjID の値を入れる．
		 * @param [in] smsg 受信したセカンダリメッセージ
		 * @return 結果
		 * - 0 - 成功
		 * - -1 - 失敗
		 * 
		 * @~English
		 * Decode.
		 * 
		 * cj_class.cjid gets the value of the ObjID attribute.
		 * @param [in] smsg Received secondary message
		 * @return Result
		 * - 0 - success
		 * - -1 - failure
		 */
		public int decode(ref DSHMSG smsg)
		{
			return decode_msg(ref smsg, false);
		}

		//* objspec_flag : 先頭に <OBJSPEC> がある (S14F10), cjid はその ID 部分
		protected int decode_msg(ref DSHMSG smsg, bool objspec_flag)
		{
			// result stays -1 unless every step succeeds. The for (;;) runs once, and any break
			// skips straight to end_items.
			int result = -1;
			string objspec = "";

			// Reset before reading, so a failed decode never reports errors, cjid or OBJACK left
			// over from the previous message.
			free_err_list();
			cj_class.cjid = "";
			objack = 0;

			begin_items(ref smsg, BUFF_SIZE);
			for (; ; )
			{
				// S14F10 carries OBJSPEC as an extra first element, so the top list must hold
				// exactly 3 items there and exactly 2 otherwise.
				if (get_list(ref smsg) != (objspec_flag ? 3 : 2)) break;
				if (objspec_flag)
				{
					if (get_text(ref smsg, ref objspec) < 0) break;
					// Keeps the text after the last colon, e.g. "A:B:CJ1" gives "CJ1". With no
					// colon, LastIndexOf returns -1 and the whole string is kept.
					cj_class.cjid = objspec.Substring(objspec.LastIndexOf(':') + 1);
				}
				if (decode_attr_list(ref smsg) < 0) break;
				if (decode_err_info(ref smsg) < 0) break;
				result = 0;
				break;
			}
			// Reached on every path after begin_items, so the buffer is freed even when decoding
			// stops early.
			end_items();

			return result;
		}

		//* L,a { L,2 { <ATTRID>, <ATTRDATA> } }  (ObjID の値を cjid とする)
		private int decode_attr_list(ref DSHMSG smsg)
		{
			int n;
			int fmt = 0;
			string attrid = "";

			// A negative count means the read failed. L,0 is valid and leaves cjid as it was.
			n = get_list(ref smsg);
			if (n < 0) return -1;
			for (int i = 0; i < n; i++)
			{
				if (get_list(ref smsg) != 2) return -1;
				if (get_text(ref smsg, ref attrid) < 0) return -1;
				if (get_value(ref smsg, ref fmt) < 0) return -1;
				// Only an ObjID of format ICODE_A or ICODE_J sets cjid. Other attributes are read
				// and dropped. If ObjID appears twice, the last one wins.
				if (attrid == "ObjID" && (fmt == HSMS.ICODE_A || fmt == HSMS.ICODE_J))
				{
					// buff holds the value get_value just read. get_item sized it one byte larger
					// than the item data.
					cj_class.cjid = Marshal.PtrToStringAnsi(buff);
				}
			}
			return 0;
		}

		//* L,2 { <OBJACK>, L,p { L,2 { <ERRCODE>, <ERRTEXT> } } }
		private int decode_err_info(ref DSHMSG smsg)
		{
			if (get_list(ref smsg) != 2) return -1;
			// An empty OBJACK item leaves objack at 0 instead of failing.
			if (get_num(ref smsg, ref objack) < 0) return -1;
			return decode_err_list(ref smsg);
		}

		//* エラーリストを n 個で作る
		protected override void init_err_list(int n)
		{
			// decode_err_list calls this with the L,p count before any add_err, so the array is
			// exactly as long as the errors that follow.
			err_list = new DshObjError[n];
		}

		//* エラーをエラーリストに加える
		protected override void add_err(int errcode, string errtext)
		{
			// free_err_list reset err_count at the start of decode_msg, so entries fill from index
			// 0.
			err_list[err_count++] = new DshObjError(errcode, errtext);
		}

		private void free_err_list()
		{
			// Only the first err_count entries are disposed. The array itself stays until
			// init_err_list replaces it.
			for (int i = 0; i < err_count; i++)
			{
				err_list[i].Dispose();
			}
			err_count = 0;
		}

		/** @~japanese
		 * メモリを解放する 
		 * @~English
		 * Free memory
		 */
		public void Dispose()
		{
			// The disposed flag makes later calls do nothing.
			if (!disposed)
			{
				free_err_list();
				if (cj_class != null)
				{
					cj_class.Dispose();
					cj_class = null;
				}

				GC.SuppressFinalize(this);
				disposed = true;
			}
		}
	}

	/**
	 * @~japanese
	 * S14F12, S15F18, S7 PPIDリスト デコーダー共用: アイテム読み出しバッファとその読み出し
	 * @~English
	 * Shared by the S14F12, S15F18 and S7 PPID list decoders: item read buffer and item reading
	 */
	public abstract class class_decode_item
	{
		protected IntPtr buff = IntPtr.Zero;	//アイテム読み出しバッファ
		private int buff_size = 0;			//アイテム読み出しバッファのサイズ

		//* 読み出しを始める (バッファを size バイト以上にする)
		protected void begin_items(ref DSHMSG smsg, int size)
		{
			alloc_buff(size);
			HSMS.D_InitItemGet(ref smsg);
		}

		//* 読み出しを終え, バッファを解放する
		protected void end_items()
		{
			Marshal.FreeCoTaskMem(buff);
			buff = IntPtr.Zero;
			buff_size = 0;
		}

		//* L,p { L,2 { <ERRCODE>, <ERRTEXT> } }  (個数を init_err_list に, 1個ずつ add_err に渡す)
		protected int decode_err_list(ref DSHMSG smsg)
		{
			int errcode = 0;
			string errtext = "";
			int n = get_list(ref smsg);

			if (n < 0) return -1;
			init_err_list(n);
			for (int i = 0; i < n; i++)
			{
				if (get_list(ref smsg) != 2) return -1;
				if (get_num(ref smsg, ref errcode) < 0) return -1;
				if (get_text(ref smsg, ref errtext) < 0) return -1;
				add_err(errcode, errtext);
			}
			return 0;
		}

		protected virtual void init_err_list(int n) { }

		protected virtual void add_err(int errcode, string errtext) { }

		//* L,n の n を得る
		protected static int get_list(ref DSHMSG smsg)
		{
			return HSMS.D_GetItem(ref smsg, HSMS.ICODE_L, IntPtr.Zero, 0);
		}

		//* 次のアイテムの値を buff に得る, 戻り値は個数, fmt はフォーマット
		//* (リストは個数を値とし, 中身は読み飛ばす)
		protected int get_value(ref DSHMSG smsg, ref int fmt)
		{
			int n;
			int sub_fmt = 0;

			fmt = smsg.next;
			if (fmt == HSMS.ICODE_L)
			{
				n = get_list(ref smsg);
				for (int i = 0; i < n; i++)
				{
					if (get_value(ref smsg, ref sub_fmt) < 0) return -1;
				}
				if (n >= 0) Marshal.WriteInt32(buff, n);
				return n;
			}
			return get_item(ref smsg, fmt);
		}

		//* リストでないアイテム (フォーマット fmt) の値を buff に得る, 戻り値は個数
		protected int get_item(ref DSHMSG smsg, int fmt)
		{
			int n = HSMS.D_GetItemSize(ref smsg, fmt, int.MaxValue);
			if (n < 0) return n;
			alloc_buff(n * HSMS.D_GetItemCodeSize(fmt) + 1);
			return HSMS.D_GetItemExtA(ref smsg, fmt, buff, buff_size);
		}

		//* 次のアイテムを文字列で得る
		protected int get_text(ref DSHMSG smsg, ref string text)
		{
			int fmt = 0;
			int n = get_value(ref smsg, ref fmt);
			if (n >= 0) text = (n > 0) ? DshLib.ptr_to_string(buff, fmt) : "";
			return n;
		}

		//* 次のアイテムを数値で得る
		protected int get_num(ref DSHMSG smsg, ref int num)
		{
			int fmt = 0;
			int n = get_value(ref smsg, ref fmt);
			if (n >= 0) num = (n > 0) ? DshLib.DshPtrFmtDataInt(fmt, buff) : 0;
			return n;
		}

		//* アイテム読み出しバッファを size バイト以上にする
		protected void alloc_buff(int size)
		{
			if (size <= buff_size) return;
			if (buff != IntPtr.Zero) Marshal.FreeCoTaskMem(buff);
			buff = Marshal.AllocCoTaskMem(size);
			buff_size = size;
		}
	}
}

using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * S14F10 オブジェクト生成応答 デコーダー
	 * 
	 * L,3 { <OBJSPEC>, L,a { L,2 { <ATTRID>, <ATTRDATA> } }, L,2 { <OBJACK>, L,p { L,2 { <ERRCODE>, <ERRTEXT> } } } }
	 * 
	 * @~English
	 * S14F10 Create Object Acknowledge decoder
	 * 
	 * L,3 { <OBJSPEC>, L,a { L,2 { <ATTRID>, <ATTRDATA> } }, L,2 { <OBJACK>, L,p { L,2 { <ERRCODE>, <ERRTEXT> } } } }
	 */
	public class class_decode_s14f10 : class_decode_s14f12
	{
		/**
		 * @~japanese
		 * デコードする．cj_class.cjid には OBJSPEC の ID 部分 (属性 ObjID があればその値) を入れる．
		 * @~English
		 * Decode. cj_class.cjid gets the ID part of OBJSPEC (or the value of the ObjID attribute).
		 */
		public new int decode(ref DSHMSG smsg)
		{
			// Passing true makes decode_msg expect L,3 with OBJSPEC first. A later ObjID attribute
			// then overwrites the cjid taken from OBJSPEC.
			return decode_msg(ref smsg, true);
		}
	}
}

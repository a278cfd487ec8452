using System;
using System.Runtime.InteropServices;
using static ZalvaLin.DshItemGet;

namespace ZalvaLin
{
	/**
	 * @~japanese
	 * ポートグループアクション(S3F23)のクラスです．
	 * @~English
	 * This is a port group action (S3F23) class.
	 */
	public class DshPortGroupAction : System.IDisposable
	{
		private bool disposed = false;
		/** @~japanese アクション名 @~English Action name */
		public String action = "";			//アクション名
		/** @~japanese ポートグループ名 @~English Port group name */
		public String group_name = "";		//ポートグループ名
		/** @~japanese リストの個数 @~English Number of lists */
		public int count;					//リストの個数
		/** @~japanese リスト @~English List */
		public DshObjPara[] list;			//リスト

		/** @~japanese
		 * DshPortGroupActionコンストラクタ
		 * @~English
		 * DshPortGroupAction constructor
		 */
		public DshPortGroupAction()
		{
			new_up();
		}

		~DshPortGroupAction()
		{
			Dispose();
			DshDebug.OutLogN(46, -1);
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
				for (int i = 0; i < count; i++) list[i].Dispose();
				count = 0;
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(46, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(46, 1);
		}

		/**
		 * @~japanese
		 * メンバの値をクリアする．
		 * @~English
		 * Clears the value of a member.
		 */
		public void clear()
		{
			//1個ずつ開放する
			for (int i = 0; i < count; i++) list[i].free();
			count = 0;
			Array.Resize(ref list, 0);
			action = "";
			group_name = "";
		}

		/**
		 * @~japanese
		 * S3F23メッセージをデコードする．
		 * L,3 { PGRPACTION, PORTGRPNAME, L,m { L,2 { PARAMNAME, PARAMVAL } } }
		 * @param [in] smsg 受信したメッセージ
		 * @return 結果
		 * - 0 - 成功
		 * - -1 - 失敗
		 * @~English
		 * Decode the S3F23 message.
		 * L,3 { PGRPACTION, PORTGRPNAME, L,m { L,2 { PARAMNAME, PARAMVAL } } }
		 * @param [in] smsg Received message
		 * @return Result
		 * - 0 - success
		 * - -1 - failure
		 */
		public int decode(ref DSHMSG smsg)
		{
			String pname = "";
			int fmt = 0;
			int n, i, size;
			int result = -1;

			// Earlier contents are dropped, so a failed decode never returns stale parameters.
			clear();

			// One buffer of BUFF_SIZE is reused for every text and value read below.
			IntPtr ptr = Marshal.AllocCoTaskMem(BUFF_SIZE);
			HSMS.D_InitItemGet(ref smsg);
			// Single pass: any malformed item breaks out, so the buffer is always freed and result
			// stays -1.
			for (;;)
			{
				// The body must be L,3: action, group name, then the parameter list.
				if (get_list(ref smsg) != 3) break;
				if (get_text(ref smsg, ptr, ref action) < 0) break;
				if (get_text(ref smsg, ptr, ref group_name) < 0) break;

				n = get_list(ref smsg);
				if (n < 0) break;
				for (i = 0; i < n; i++)
				{
					if (get_list(ref smsg) != 2) break;
					if (get_text(ref smsg, ptr, ref pname) < 0) break;
					size = get_value(ref smsg, ptr, ref fmt);
					if (size < 0) break;

					Array.Resize(ref list, count + 1);
					list[count++] = new DshObjPara(pname, fmt, size, ptr);
				}
				// An inner break leaves i below n; the whole decode then fails, though entries
				// already added stay in list.
				if (i < n) break;

				result = 0;
				break;
			}
			Marshal.FreeCoTaskMem(ptr);

			return result;
		}
	}
}

/*
 * Records recipe messages in history and handles password characters. rcp_hist_proc decodes a
 * recipe from the message and stores it unless mark is MARK_S15F13; for MARK_S28F23 it instead
 * reads an id and deletes that recipe. On success it adds a history row unless the message
 * function is 25, then sends a refresh. class_password rotates each digit or letter within its own
 * ASCII range by a per-position offset, and decoding reverses it.
 */
using System;

namespace PrinoRix
{
	class lib_rcp
	{
		public const int MARK_R15F13 = 0;
		public const int MARK_S15F13 = 1;
		public const int MARK_S28F21 = 2;
		public const int MARK_S28F23 = 3;

	
		public static int rcp_hist_proc(ref ZalvaLin.DSHMSG mmsg, int hx, int mark)
		{
			string pp = "";
			int err = 0;
			string[] list = new string[1];
			int clm = 0;
			ZalvaLin.DshRecipe rcp = new ZalvaLin.DshRecipe();

			if (mark != MARK_S28F23)
			{
				err = rcp.decode(ref mmsg);
				if (err == 0)
				{
					pp = rcp.rcpid;
					
					if (mark != MARK_S15F13)
					{
						rcp.set();
					}

					int n = rcp.attr_count;
					// Slots cover date, an optional "update", rcpid, rcpbody, count, and one
					// name/value pair per attribute. clm counts the slots filled, so with n = 2,
					// MARK_S28F21 fills all 9 while other marks fill 8. Only clm entries are
					// handed to put_hist_data.
					list = new string[5 + 2 * n];
					list[clm++] = mon_hist.get_dtime();
					if (mark == MARK_S28F21) list[clm++] = "update";
					list[clm++] = rcp.rcpid;
					list[clm++] = rcp.rcpbody;
					list[clm++] = n.ToString();
					for (int i = 0; i < n; i++)
					{
						list[clm++] = rcp.attr_list[i].name;
						list[clm++] = ZalvaLin.DshLib.ptr_to_string(rcp.attr_list[i].value, rcp.attr_list[i].format);
					}
					rcp.Dispose();

					dsh_lib.var_update(list[0], rcp.rcpid, 0);		//　変数更新に伴う処理
				}
			}
			else
			{
				// delete
				list = new string[3];
				ZalvaLin.HSMS.D_InitItemGet(ref mmsg);
				IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(100);
				err = ZalvaLin.HSMS.D_GetItemExtA(ref mmsg, 16, ptr, 100);
				if (err >= 0)
				{
					pp = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptr);
					list[clm++] = mon_hist.get_dtime();
					list[clm++] = "delete";
					list[clm++] = pp;

					rcp.delete(pp);

					dsh_lib.var_update(list[0], list[2], 1);		//　変数更新に伴う処理
				}
				System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ptr);
			}

			// History and the refresh message happen only for a non-negative result, and err is
			// returned to the caller as is.
			if (err >= 0)
			{
				class_hist h_class = new class_hist();

				if (mmsg.function != 25)
				{
					h_class.put_hist_data(hx, clm, list);
				}
				wm_msg.send_refresh_msg(8, pp);
			}

			return err;
		}
	}

	class class_password
	{
		private int[] num_offset = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
		private int[] upper_offset = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
		private int[] lower_offset = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };

		public const int ERR_LENGTH_SHORT = 1;
		public const int ERR_LENGTH_LONG = 2;
		public const int ERR_CHAR = 3;

		/// <summary>
		/// Returns 0 for ASCII digits, upper-case and lower-case letters, and 3 (the same value as
		/// ERR_CHAR) for anything else.
		/// </summary>
		public int ck_an(int d)
		{
			if (d >= 0x30 && d <= 0x39) return 0;
			if (d >= 0x41 && d <= 0x5a) return 0;
			if (d >= 0x61 && d <= 0x7a) return 0;

			return 3;
		}

		/// <summary>
		/// Classes are chosen by upper bound only, so characters are expected to pass ck_an first.
		/// Position i indexes the offset tables, which hold 14 digit entries and 12 letter entries.
		/// With offset 1, '9' becomes '0' and 'Z' becomes 'A'.
		/// </summary>
		public void encode_password(byte[] src, byte[] dst, int n)
		{
			for (int i = 0; i < n; i++)
			{
				int d = src[i];
				if (d <= 0x39) dst[i] = (byte)norm_num_E(d, num_offset[i]);
				else if (d <= 0x5a) dst[i] = (byte)norm_upper_E(d, upper_offset[i]);
				else dst[i] = (byte)norm_lower_E(d, lower_offset[i]);
			}
		}

		private int norm_num_E(int d, int off)
		{
			for (int i = 0; i < off; i++)
			{
				d++;
				if (d > 0x39) d = 0x30;
			}

			return d;
		}

		private int norm_upper_E(int d, int off)
		{
			for (int i = 0; i < off; i++)
			{
				d++;
				if (d > 0x5a) d = 0x41;
			}

			return d;
		}

		private int norm_lower_E(int d, int off)
		{
			for (int i = 0; i < off; i++)
			{
				d++;
				if (d > 0x7a) d = 0x61;
			}

			return d;
		}

		public void decode_password(byte[] src, byte[] dst, int n)
		{
			for (int i = 0; i < n; i++)
			{
				int d = src[i];
				if (d <= 0x39) dst[i] = (byte)norm_num_D(d, num_offset[i]);
				else if (d <= 0x5a) dst[i] = (byte)norm_upper_D(d, upper_offset[i]);
				else dst[i] = (byte)norm_lower_D(d, lower_offset[i]);
			}
		}

		private int norm_num_D(int d, int off)
		{
			for (int i = 0; i < off; i++)
			{
				d--;
				if (d < 0x30) d = 0x39;
			}

			return d;
		}

		private int norm_upper_D(int d, int off)
		{
			for (int i = 0; i < off; i++)
			{
				d--;
				if (d < 0x41) d = 0x5a;
			}

			return d;
		}

		private int norm_lower_D(int d, int off)
		{
			for (int i = 0; i < off; i++)
			{
				d--;
				if (d < 0x61) d = 0x7a;
			}

			return d;
		}

	}
}

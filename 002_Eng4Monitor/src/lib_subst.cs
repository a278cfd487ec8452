/*
 * Records a substrate change carried in a received message as history and announces it.
 * subst_hist_proc picks a path by mark: for MARK_S32F21 the message is decoded into a DshSubst
 * whose state and location history set_hist_info flattens into strings; otherwise a substrate ID
 * is read from the message and deleted. On success the variable is updated through
 * dsh_lib.var_update, the strings go to put_hist_data and a refresh message is sent.
 */
namespace PrinoRix
{
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ZalvaLin;

	class lib_subst
	{
		public const int MARK_S32F21 = 2;
		public const int MARK_S32F23 = 3;

		public static int subst_hist_proc(ref DSHMSG mmsg,int hx,int mark)
		{
			int ret = 0;
			int index = 0;
			string subid = "";
			string[] para = new string[1];

			DshSubst subst_class = new DshSubst();

			if (mark == MARK_S32F21)
			{
				para = new string[1024];
				ret = subst_class.decode(ref mmsg);
				// A failed decode returns -1 before any history is written or refresh sent.
				if (ret < 0)
					return (-1);
				subst_class.set();
				index = set_hist_info(subst_class,para);
				subst_class.Dispose();
				dsh_lib.var_update(para[0],para[2],0);
			}
			else
			{
				para = new string[3];
				HSMS.D_InitItemGet(ref mmsg);
				// The 100-byte buffer is freed whether or not the item read succeeded.
				IntPtr ptxt = Marshal.AllocCoTaskMem(100);
				ret = HSMS.D_GetItemExtA(ref mmsg,16,ptxt,100);
				if (ret >= 0)
				{
					subid = Marshal.PtrToStringAnsi(ptxt);
					para[index++] = mon_hist.get_dtime();
					para[index++] = "delete";
					para[index++] = subid;
					subst_class.delete(subid);
					dsh_lib.var_update(para[0],para[2],1);
				}
				Marshal.FreeCoTaskMem(ptxt);
			}
			if (ret >= 0)
			{
				class_hist hist_class = new class_hist();
				// index is the count of filled strings: 3 for a delete, the set_hist_info result
				// for an update; no history is stored when the message function is 25.
				if (mmsg.function != 25)
					hist_class.put_hist_data(hx,index,para);
				wm_msg.send_refresh_msg(12,subst_class.substid);
			}
			return (ret);
		}
		private static int set_hist_info(DshSubst subst_class,string[] para)
		{
			int index = 0;

			para[index++] = mon_hist.get_dtime();
			para[index++] = "update";
			para[index++] = subst_class.substid;
			para[index++] = subst_class.state.ToString();
			para[index++] = subst_class.acquired_id;
			para[index++] = subst_class.lot_id;
			para[index++] = subst_class.location;
			para[index++] = subst_class.source;
			para[index++] = subst_class.destination;
			para[index++] = subst_class.batch_location;
			para[index++] = subst_class.pos_in_batch;
			para[index++] = subst_class.id_status.ToString();
			para[index++] = subst_class.material_status.ToString();
			para[index++] = subst_class.proc_state.ToString();
			para[index++] = subst_class.loc_state.ToString();
			para[index++] = subst_class.usage.ToString();
			para[index++] = subst_class.type.ToString();
			para[index++] = subst_class.hist_count.ToString();
			// Each history entry takes three slots and the loop stops once three no longer fit:
			// with 1024 slots and 18 fixed ones, at most 335 entries, ending at index 1023.
			for (int n = 0; n < subst_class.hist_count && index + 3 <= para.Length; n++)
			{
				para[index++] = subst_class.hist_list[n].location;
				para[index++] = subst_class.hist_list[n].time_in;
				para[index++] = subst_class.hist_list[n].time_out;
			}
			return (index);
		}
	}
}

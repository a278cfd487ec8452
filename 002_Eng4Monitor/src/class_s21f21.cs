/*
 * Handles a received list of ID and value pairs for equipment constants. Each pair is read into a
 * 0x4000-byte unmanaged buffer and applied to a DshEC object. When the list holds exactly one pair
 * and every step succeeded, put_hist records it and the main window is told to refresh. put_hist
 * builds a four-item record of time, ID, name and value text, stores it in history 0 and updates
 * the variable display with the time and name.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    class class_s21f21
    {
        // 最大バッファ
        private const int MAX_BUF = 0x4000;

        public static void s21f21_proc(UInt32 trid, ref DSHMSG mmsg)
        {
            // While control_info.init_flag is 0, messages with function SECS_F21 are dropped
            // before any buffer is allocated.
            if (control_info.init_flag == 0)
            {
                if (mmsg.function == class_control_constant.SECS_F21)
                {
                    return;
                }
            }

            int data_type = 0;
            int idx;
            int err;
            int next;

            UInt32 id = 0;
            DshEC ec = new DshEC();

            IntPtr fptr = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(MAX_BUF);

            HSMS.D_InitItemGet(ref mmsg);

            // 最初は[
            err = HSMS.D_GetItem(ref mmsg, DshLib.ITEM_L, IntPtr.Zero, 0);
            // err is the element count of the outer list. Each element must itself be a two-item
            // list; otherwise data_type becomes -1 and reading stops.
            for (idx = 0; idx < err; idx++)
            {
                // 2つ組で読み出し
                data_type = HSMS.D_GetItem(ref mmsg, DshLib.ITEM_L, IntPtr.Zero, 0);
                if (data_type != 2)
                {
                    data_type = -1;
                    break;
                }

                data_type = HSMS.D_GetItem(ref mmsg, DshLib.ITEM_U4, ref id, 1);
                if (data_type < 0)
                {
                    break;
                }

                next = mmsg.next;
                // The value item may be of any format, so it is read from mmsg.next into the raw
                // buffer rather than with a typed call.
                data_type = HSMS.D_GetItemExtA(ref mmsg, next, fptr, MAX_BUF);
                if (data_type < 0)
                {
                    break;
                }

                data_type = ec.set_id(id);
                if (data_type < 0)
                {
                    break;
                }
                data_type = ec.set_value(fptr);
                if (data_type < 0)
                {
                    break;
                }
            }

            // History and refresh happen only for a one-element list. With zero or several
            // elements the pairs are still applied, but nothing is recorded.
            if (err == 1 && data_type >= 0)
            {
                put_hist(id);
                wm_msg.send_refresh_msg(0, id);
            }

            // The buffer and the DshEC object are released at the end of every path past the early
            // return, including after a failed pair.
            ec.Dispose();
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(fptr);
        }

        public static void put_hist(uint id)
        {
            String[] dt = new String[4];

            dt[0] = mon_hist.get_dtime();

            DshEC ec = new DshEC(id);

            dt[1] = id.ToString();
            dt[2] = ec.name;
            // The value text is built from the stored value pointer and its format.
            dt[3] = DshLib.ptr_to_string(ec.value, ec.format);

            class_hist h = new class_hist();
            mon_hist.hclass.put_hist_data(0, 4, dt);

            dsh_lib.var_update(dt[0], dt[2], 0);
        }
    }
}

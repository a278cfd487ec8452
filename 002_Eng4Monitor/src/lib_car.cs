/*
 * Records car changes from incoming messages into history. car_hist_proc takes one of two paths.
 * It either decodes a full car record, stores it and flattens it through set_hist_info, or it
 * reads a car name and deletes that car. Both paths update a variable with the time and car id,
 * write history unless the function number is 0x19, and send refresh message 11.
 */
namespace PrinoRix
{
    using ZalvaLin;
    using System;
    using System.Runtime.InteropServices;
    internal class lib_car
    {
        public const int MARK_S31F21 = 2;
        public const int MARK_S31F23 = 3;

        /// <summary>
        /// mark 2 (MARK_S31F21) selects the update path; any other value takes the delete path.
        /// Returns the decode status; when it is negative, no history, variable update or refresh
        /// takes place.
        /// </summary>
        public static int car_hist_proc(ref DSHMSG mmsg, int hx, int mark)
        {
            string name;
            int num = 0;
            int pc = 0;
            string[] para = new string[1];
            DshCar car = new DshCar();
            if (mark == 2)
            {
                para = new string[0x200];
                num = car.decode(ref mmsg);
                if (num >= 0)
                {
                    car.set();
                    // set_hist_info writes 11 fixed fields plus 5 per slot. For example, 100 slots
                    // need 511 entries and fit the 512-entry array, while 102 slots need 521 and
                    // force a larger array.
                    int required = 11 + (5 * car.slot_count);
                    if (required > para.Length)
                    {
                        para = new string[required];
                    }
                    pc = set_hist_info(car, para);
                    car.Dispose();
                    // para[0] is the time stamp and para[2] is the car id; the last argument is 0
                    // for an update and 1 for a delete.
                    dsh_lib.var_update(para[0], para[2], 0);
                }
            }
            else
            {
                para = new string[3];
                name = "";
                HSMS.D_InitItemGet(ref mmsg);
                IntPtr ptr = Marshal.AllocCoTaskMem(100);
                // Reads one ASCII item (SECS-II format 0x10) of up to 100 bytes into the unmanaged
                // buffer, which is freed whether or not the read succeeded.
                num = HSMS.D_GetItemExtA(ref mmsg, 0x10, ptr, 100);
                if (num >= 0)
                {
                    name = Marshal.PtrToStringAnsi(ptr);
                    para[pc++] = mon_hist.get_dtime();
                    para[pc++] = "delete";
                    para[pc++] = name;
                    car.delete(name);
                    dsh_lib.var_update(para[0], para[2], 1);
                }
                Marshal.FreeCoTaskMem(ptr);
            }
            // Messages with function 0x19 skip history but still trigger the refresh below.
            if ((num >= 0) && (mmsg.function != 0x19))
            {
                new class_hist().put_hist_data(hx, pc, para);
            }
            if (num >= 0) wm_msg.send_refresh_msg(11, para[2]);
            car.Dispose();
            return num;
        }

        /// <summary>
        /// Returns the number of entries written. Null usage, location and slot strings are stored
        /// as "", so each slot adds exactly five entries, matching the size the caller computed.
        /// </summary>
        private static int set_hist_info(DshCar car_class, string[] para)
        {
            int pc = 0;
            para[pc++] = mon_hist.get_dtime();
            para[pc++] = "update";
            para[pc++] = car_class.carid;
            para[pc++] = car_class.state.ToString();
            para[pc++] = car_class.capacity.ToString();
            if (car_class.usage == null)
            {
                para[pc++] = "";
            }
            else
            {
                para[pc++] = car_class.usage;
            }
            para[pc++] = car_class.map_status.ToString();
            para[pc++] = car_class.id_status.ToString();
            para[pc++] = car_class.acc_status.ToString();
            if (car_class.location == null)
            {
                para[pc++] = "";
            }
            else
            {
                para[pc++] = car_class.location;
            }
            para[pc++] = car_class.slot_count.ToString();
            for (int i = 0; i < car_class.slot_count; i++)
            {
                para[pc++] = car_class.slot_list[i].id.ToString();
                para[pc++] = car_class.slot_list[i].state.ToString();
                if (car_class.slot_list[i].mid == null)
                {
                    para[pc++] = "";
                }
                else
                {
                    para[pc++] = car_class.slot_list[i].mid;
                }
                if (car_class.slot_list[i].substid == null)
                {
                    para[pc++] = "";
                }
                else
                {
                    para[pc++] = car_class.slot_list[i].substid;
                }
                if (car_class.slot_list[i].location == null)
                {
                    para[pc++] = "";
                }
                else
                {
                    para[pc++] = car_class.slot_list[i].location;
                }
            }
            return pc;
        }
    }
}

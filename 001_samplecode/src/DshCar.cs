/*
 * Keeps one car record (id, state, capacity, usage, three status codes, location) with its slot
 * entries, and moves it to and from the engine through eng_api and eng_lib. Reads go through get
 * or decode, and both end in setup_info, which turns a native TCAR_INFO into fields and slots. set
 * builds a TCAR_INFO from the fields and slots and hands it to EngSetCarInfo. The set_* methods
 * change one attribute in the engine and copy it into the field only on success. slot_list is
 * sized from capacity, whose default comes from the engine, while slot_count counts the filled
 * entries at its front.
 */
namespace ZalvaLin
{
using System;
using System.Runtime.InteropServices;

public class DshCar : IDisposable
{
    public string carid;                // 02/07/09
    public int state;                   // 02/07/09
    public string name;                 // 02/07/09
    /// <summary>
    /// Target length of slot_list. set_car_slot refuses slots at or beyond it, while add grows the
    /// array past it without raising it.
    /// </summary>
    public int capacity;                // 02/07/09
    public string usage;                // 02/07/09
    public int map_status;              // 02/07/09
    public int id_status;
    public int acc_status;
    public string location;

    /// <summary>
    /// Number of filled entries at the front of slot_list. set walks only these, and clear resets
    /// it without emptying the array.
    /// </summary>
    public int slot_count;
    public DshCarSlot[] slot_list;

    /// <summary>
    /// Becomes true after alloc_id succeeds or setup_info loads a record, and false again in init.
    /// </summary>
    public bool valid = false;
    private bool disposed = false;

    public DshCar()
    {
        // The array must exist before anything is added, so it is sized from the engine's default
        // capacity first.
        setup_slot();

        this.new_up();
    }

    public DshCar(string carid)
    {
        setup_slot();

        this.carid = carid;

        this.new_up();
    }


    // This exists just as a safeguard. It's better to call Dispose manually when done with the variable.
    ~DshCar()
    {
        // Reached only when Dispose was not called earlier, because Dispose suppresses
        // finalization; the slots are then disposed from here.
        this.Dispose();

        DshDebug.OutLogN(DshDebug.DBG_DshCar, -1);
    }


    public void Dispose()
    {
        if (!this.disposed) {
            // Only the first slot_count entries are disposed; entries past it are not touched.
            for (int i = 0; i < slot_count; i++) {
                slot_list[i].Dispose();
            }

            slot_count = 0;
            
            GC.SuppressFinalize(this);
            this.disposed = true;


            DshDebug.OutLogN(DshDebug.DBG_DshCar, 0);
        }
    }

    private void new_up()
    {
        DshDebug.OutLogN(DshDebug.DBG_DshCar, 1);
    }


/// <summary>
/// gets the default capacity from the engine and uses this to setup the slot array
/// </summary>
    private void setup_slot()
    {
        // Array.Resize creates the array when slot_list is null and otherwise keeps existing
        // entries up to the new length; a negative capacity would make it throw.
        capacity = eng_api.EngGetDefaultCarCapacity();

        Array.Resize(ref slot_list, capacity);
    }

//////////////////////////////////////////////////////////////////////////////
//
    public void init_set(string carid, int capacity, string usage, int map_status, int id_status, int acc_status, string location)
    {
        // init calls clear itself and resets capacity to the engine default, so every call starts
        // from the default size.
        clear();
        init();

        this.carid = carid;

        // Capacity only grows. With a default of, say, 25, an argument of 10 keeps 25, an argument
        // of 30 resizes to 30, and 0 or less keeps the default.
        if(capacity > 0){              // 02/07/11 No Capacity in D4 S3F101
            if(this.capacity < capacity){
                Array.Resize(ref slot_list, capacity);
                this.capacity = capacity;
            }
        }

        this.usage = usage;
        this.map_status = map_status;
        this.id_status = id_status;
        this.acc_status = acc_status;
        this.location = location;
    }

    public void clear()
    {
        // Old DshCarSlot objects stay in the array, ignored and not disposed; later adds overwrite
        // them from index 0.
        slot_count = 0;

        // RE-MAKE
        Array.Resize(ref slot_list, capacity);
    }

//////////////////////////////////////////////////////////////////////////////
//
    public int alloc_id()
    {
        return(alloc_id(carid));
    }

    public int alloc_id(string carid)
    {
    	int	index = 0;
    	int ret = eng_api.EngAllocCarInfo(carid, ref index);
    	if(ret >= 0){
    		this.carid = name = carid;
			valid = true;
		}
    	return(ret);
    }

    public string id
    {
        set
        {
        	// Setting the id wipes the whole record, slots and capacity included, before storing
        	// it.
        	init();

            this.carid = value;
        }
        get { return carid; }
    }

    private void init()
    {
        clear();

        carid = name = "";
        valid = false;

        // Re-reads the engine default, so a capacity raised by init_set or setup_info is undone.
        setup_slot();
    }


    public void add(DshCarSlot sinfo)
    {
        // Grows when the next slot would not fit or the array is shorter than capacity. With
        // Length 2, capacity 2 and slot_count 2, the new length is max(2, 3) = 3; capacity itself
        // is not raised.
        if (slot_list.Length < slot_count + 1 || slot_list.Length < capacity)
            Array.Resize(ref slot_list, Math.Max(capacity, slot_count + 1));
        // A new DshCarSlot is built from sinfo's fields, so the stored entry is not the caller's
        // object.
        slot_list[slot_count++] = new DshCarSlot(sinfo.id, sinfo.substid, sinfo.mid, sinfo.location);
    }

    public int set()
    {
        if (carid == null || carid == "")
            return (-1);

        TCAR_INFO info = new TCAR_INFO();
        eng_lib.DshInitCarInfo(ref info, carid, usage, map_status,
                           id_status, acc_status, location, slot_count);

        if (slot_count > 0) {
            for (int i = 0; i < slot_count; i++) {
                TSLOT_INFO slot = new TSLOT_INFO();

                // Arguments go id, mid, substid, location here, while the DshCarSlot constructor
                // takes id, substid, mid, location.
                eng_lib.DshInitCarSlotInfo(ref slot, slot_list[i].id, slot_list[i].mid, slot_list[i].substid, slot_list[i].location);
                eng_lib.DshPutCarSlotInfo(ref info, ref slot);
                eng_lib.DshFreeTSLOT_INFO(ref slot);
            }
        }


        int  ret = eng_api.EngSetCarInfo(ref info);

        // The capacity call's result is ignored; the method returns EngSetCarInfo's result.
        eng_api.EngSetCarCapacity(carid, capacity);

        eng_lib.DshFreeTCAR_INFO(ref info);

        return (ret);
    }

    public int get()
    {
        return (get_info(carid));
    }

    public int get(string carid)
    {
        init();

        this.carid = carid;

        return (get());
    }

    private int get_info(string carid)
    {
    	// Only the empty string is rejected; a null id goes on to EngGetCarInfo.
    	if(carid == "")
    		return(-1);

        // Slots must restart at index 0 because setup_info appends them with add.
        clear();

        TCAR_INFO info = new TCAR_INFO();

        int ret = eng_api.EngGetCarInfo(carid, ref info);

        // Any non-negative engine code becomes 0 and any negative one becomes -1. On failure the
        // fields keep their old values, with slot_count already 0.
        if (ret >= 0){
            setup_info(ref info);
        	return(0);
        } else
        	return(-1);
    }

    public int decode(ref DSHMSG smsg)
    {
        TCAR_INFO info = new TCAR_INFO();
        int ret = eng_lib.DshDecodeS3F101(ref smsg, ref info);
        // Slots are not cleared first, so decoded slots are appended after any already held.
        if (ret < 0) return ret;

        return setup_info(ref info);
    }

    private int setup_info(ref TCAR_INFO info)
    {
        carid = Marshal.PtrToStringAnsi(info.carid);
        state = info.state;
        // The engine's capacity replaces the local one; if the record has more slots than that,
        // add grows the array.
        capacity = info.capacity;
        usage = Marshal.PtrToStringAnsi(info.usage);
        map_status = info.map_status;
        id_status = info.id_status;
        acc_status = info.acc_status;
        location = Marshal.PtrToStringAnsi(info.location);

        int count = info.slot_count;
        if (count > 0) {
            // info.slot_list points to a native array of count pointers, each to a TSLOT_INFO. The
            // pointers are copied out first, then each struct is read.
            IntPtr[] list = new IntPtr[count];

            Marshal.Copy(info.slot_list, list, 0, count);
            for (int i = 0; i < count; i++) {
                TSLOT_INFO slot = new TSLOT_INFO();
                slot = (TSLOT_INFO)Marshal.PtrToStructure(list[i], typeof(TSLOT_INFO));
                DshCarSlot sinfo = new DshCarSlot(slot.slotid, Marshal.PtrToStringAnsi(slot.substid), Marshal.PtrToStringAnsi(slot.mid), Marshal.PtrToStringAnsi(slot.substloc));
                this.add(sinfo);
            }
        }

        // Frees the native record only after every string has been copied into managed strings;
        // the caller's info must not be freed again.
        eng_lib.DshFreeTCAR_INFO(ref info);

		valid = true;
        return 0;
    }


    public int set_id_status(int st)
    {
        int ret = eng_api.EngSetCarIdStatus(carid, st);
        // The field changes only after the engine accepts the value, so on -1 the object still
        // shows the old value.
        if(ret >= 0){
            id_status = st;
            return(0);
        } else
            return(-1);
    }

    public int set_map_status(int st)
    {
        int ret = eng_api.EngSetCarMapStatus(carid, st);
        if(ret >= 0){
            map_status = st;
            return(0);
        } else
            return(-1);
    }

    public int set_acc_status(int st)
    {
        int ret = eng_api.EngSetCarAccessStatus(carid, st);
        if(ret >= 0){
            acc_status = st;
            return(0);
        } else
            return(-1);
    }

    public int set_state(int st)
    {
        int ret = eng_api.EngSetCarState(carid, st);
        if(ret >= 0){
            state = st;
            return(0);
        } else
            return(-1);
    }

    public int set_location(string location)
    {
        int ret = eng_api.EngSetCarLocation(carid, location);
        if(ret >= 0){
            this.location = location;
            return(0);
        } else
            return(-1);
    }

    public int set_usage(string usage)
    {
        int ret = eng_api.EngSetCarUsage(carid, usage);
        if(ret >= 0){
            this.usage = usage;
            return(0);
        } else
            return(-1);
    }

    public int delete()
    {
        return(delete(carid));
    }

    public int delete(string carid)
    {
        if(carid == "")
            return(-1);

        return(eng_api.EngDelCarInfo(carid));
    }

    public int id_count
    {
        get
        {
        	int num = eng_api.EngGetCarCount();
            // Negative engine results are clamped, so an error reads as zero cars.
            if(num < 0)
                num = 0;
        	return(num);
        }
    }

    public int get_id_list(String[] id_list, String[] name_list, int list_size)
    {
        IntPtr list;

        list = new IntPtr();
        int ret = eng_api.EngGetCarList(ref list);
        // Only a result of 0 fills the arrays; any other result is returned without touching them.
        if(ret == 0){
            ret = DshIdList.StoreText_DLIST(list, id_list, name_list, list_size);
        }
        return(ret);
    }


    public void copy(ref DshCar dst)
    {
        // dst is reset first, so its slots and capacity return to the engine default before the
        // copy. Its map_status is not assigned here, and its valid stays false.
        dst.init();

        dst.carid = dst.name = carid;
        dst.capacity = capacity;
        dst.id_status = id_status;
        dst.location = location;
        dst.usage = usage;
        dst.state = state;
        dst.acc_status = acc_status;

        for(int i = 0; i < this.slot_count; i++){
            dst.add(this.slot_list[i]);
        }
    }

    public int set_car_slot(int slotid, string substid, string mid, string loc)
    {
        // Refuses once capacity slots are filled: with capacity 4 and slot_count 4, the result is
        // -1.
        if(slot_count >= capacity)
            return(-1);

        slot_list[slot_count++] = new DshCarSlot(slotid, substid, mid, loc);
        return(0);
    }

    public int set_car_slot(int index, int slotid, string substid, string mid, string loc)
    {
        // Any index below capacity is written, and slot_count rises by one even when that index
        // was already filled; a negative index throws IndexOutOfRangeException.
        if(index >= capacity)
            return(-1);

        slot_list[index] = new DshCarSlot(slotid, substid, mid, loc);
        slot_count++;
        return(0);
    }
};





} // end of namespace ZalvaLin

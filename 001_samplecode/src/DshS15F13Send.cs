/*
 * Wraps native engine calls in managed classes that send a recipe, read and set variable limits,
 * and decode received messages into plain fields and arrays. Request paths build a native struct,
 * call the engine and then free that struct. Decode paths copy native arrays into managed ones and
 * then free the native result. Each class logs through DshDebug.OutLogN with its own code: 1 on
 * construction, 0 on Dispose and -1 from the finalizer. A disposed flag makes every Dispose run
 * its cleanup once. Lists grow by one slot per add through Array.Resize, and owned CoTaskMem
 * buffers are released in clear, free or Dispose.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
/// <summary>
/// Sends a recipe through EngSendS15F13 and fills a caller-supplied DshS15Rsp, either
/// asynchronously through callback_S15F13 or blocking through send_wait.
/// </summary>
public class DshS15F13Send : IDisposable
{
    /// <summary>
    /// Owned by this sender and disposed in Dispose; the overloads that take a recipe id put a new
    /// DshRecipe here.
    /// </summary>
    public DshRecipe rcp_class;
    /// <summary>
    /// Passed as-is as the second argument of EngSendS15F13; it is 0 unless a constructor,
    /// set_update_flag or a send overload sets it.
    /// </summary>
    public int update_flag = 0;
    /// <summary>
    /// Reused request buffer: prepare_set fills it before every send, and DshFreeTRCP_INFO releases
    /// its contents right after each engine call.
    /// </summary>
    TRCP_INFO pinfo = new TRCP_INFO();
    bool disposed = false;
    public DshS15F13Send()
    { new_up(); }
    public DshS15F13Send(int update_flag, ref DshRecipe rclass)
    {
        this.update_flag = update_flag;
        // The caller's recipe is copied into a fresh instance, so Dispose later disposes this
        // sender's own object and not the caller's.
        rcp_class = new DshRecipe();
        rclass.copy(ref rcp_class);
        new_up();
    }
    public DshS15F13Send(string rcpid)
    {
        rcp_class = new DshRecipe(rcpid);
        new_up();
    }
    public DshS15F13Send(int update_flag, string rcpid)
    {
        this.update_flag = update_flag;
        rcp_class = new DshRecipe(rcpid);
        new_up();
    }

    /// <summary>
    /// Runs only when Dispose was never called, because Dispose calls GC.SuppressFinalize.
    /// </summary>
    ~DshS15F13Send()
    {
        Dispose();
        DshDebug.OutLogN(74, -1);
    }

    public void Dispose()
    {
        if (disposed == false)
        {
            if (rcp_class != null)
            {
                rcp_class.Dispose();
                rcp_class = null;
            }
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(74, 0);
        }
    }

    private void new_up()
    {
        DshDebug.OutLogN(74, 1);
    }
    public void set_update_flag(int flag)
    {
        update_flag = flag;
    }

    public void set_recipe(ref DshRecipe rclass)
    {
        // After Dispose or the parameterless constructor rcp_class is null, and copy needs an
        // existing target.
        if (rcp_class == null) rcp_class = new DshRecipe();
        rclass.copy(ref rcp_class);
    }

    /// <summary>
    /// The flag and recipe set here stay in place for later send or send_wait calls that take no
    /// recipe id.
    /// </summary>
    public int send(string rcpid, int update_flag, ref DshS15Rsp rsp_info, DshCallback.callback_s15f13 callback,
                    uint upara)
    {
        this.update_flag = update_flag;
        rcp_class = new DshRecipe(rcpid);
        return (send_s15f13(ref rsp_info, callback, upara));
    }
    public int send(ref DshS15Rsp rsp_info, DshCallback.callback_s15f13 callback, uint upara)
    {
        return (send_s15f13(ref rsp_info, callback, upara));
    }
    public int send_s15f13(ref DshS15Rsp rsp_info, DshCallback.callback_s15f13 callback,
                            uint upara)
    {
        // -1 means no recipe is set, for example after Dispose; a negative code from prepare_set
        // is returned unchanged.
        if (rcp_class == null) return (-1);
        int result = rcp_class.prepare_set(ref pinfo);
        if (result < 0) return (result);
        result = send_S15F13(ref pinfo, ref rsp_info, callback, upara);
        return (result);
    }

    /// <summary>
    /// Packs the caller's state into a TS15F13_para_save and keeps it reachable through a GCHandle
    /// whose IntPtr travels through the engine to callback_S15F13. The error-info buffer and the
    /// handle are owned by the callback when the call returns a non-negative result, and they are
    /// released here when it returns a negative one.
    /// </summary>
    int send_S15F13(ref TRCP_INFO pinfo, ref DshS15Rsp rsp_info, DshCallback.callback_s15f13 callback,
                     uint upara)
    {
        // The response is cleared before sending so that no acks or errors from an earlier send
        // remain in it.
        if (rsp_info == null) return (-1);
        rsp_info.clear();
        TS15F13_para_save para = new TS15F13_para_save();
        para.callback = callback;
        para.upara = upara;
        para.rsp_info = rsp_info;
        TRCP_ERR_INFO einfo = new TRCP_ERR_INFO();
        // The unmanaged buffer is sized for TRCP_ERR_INFO and then initialised from a default
        // instance before its address is passed to the engine.
        para.erptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(einfo));
        Marshal.StructureToPtr(einfo, para.erptr, false);
        // A normal (unpinned) handle keeps the boxed state alive while only the IntPtr refers to
        // it; GCHandle.FromIntPtr in the callback recovers it.
        GCHandle h = GCHandle.Alloc(para);
        IntPtr spara_ptr = GCHandle.ToIntPtr(h);

        int result = eng_api.EngSendS15F13(ref pinfo, update_flag, para.erptr, cback_s15f13, spara_ptr);
        // The request contents are released whatever the engine returned.
        eng_lib.DshFreeTRCP_INFO(ref pinfo);
        if (result < 0)
        {
            Marshal.FreeCoTaskMem(para.erptr);
            h.Free();
        }
        return (result);
    }
    /// <summary>
    /// Kept in a static field so that the delegate handed to native code stays reachable after
    /// send_S15F13 returns.
    /// </summary>
    static eng_api.CallbackS15F13Ptr cback_s15f13 = new eng_api.CallbackS15F13Ptr(callback_S15F13);
    /// <summary>
    /// Boxed into the GCHandle, so the callback works on a copy of this struct; rsp_info is a
    /// reference, so the copy still points at the caller's response object.
    /// </summary>
    public struct TS15F13_para_save
    {
        public DshS15Rsp rsp_info;
        public uint upara;
        public IntPtr erptr;
        public DshCallback.callback_s15f13 callback;
    };

    /// <summary>
    /// Copies rmack and the error list into the response only when end_status is non-negative; on a
    /// negative status the response stays as clear() left it. The user callback runs before the
    /// buffer and the handle are freed, so state must not be read from save_ptr after this method
    /// returns.
    /// </summary>
    static int callback_S15F13(int end_status, ref TRCP_ERR_INFO einfo, IntPtr save_ptr)
    {
        GCHandle sh = GCHandle.FromIntPtr(save_ptr);
        TS15F13_para_save para = (TS15F13_para_save)sh.Target;
        if (end_status >= 0)
        {
            para.rsp_info.rmack = einfo.rmack;
            para.rsp_info.set_count(einfo.err_count);
            DshObjError.copy_err_list(einfo.err_list, ref para.rsp_info.list, einfo.err_count);
            eng_lib.DshFreeTRCP_ERR_INFO(ref einfo);
        }
        // The callback receives the same DshS15Rsp object the caller passed to send.
        para.callback(end_status, ref para.rsp_info, para.upara);
        Marshal.FreeCoTaskMem(para.erptr);
        sh.Free();
        return 0;
    }
    /// <summary>
    /// Unlike the next overload, this one leaves update_flag unchanged.
    /// </summary>
    public int send_wait(string rcpid, ref DshS15Rsp rsp_info)
    {
        rcp_class = new DshRecipe(rcpid);
        return (send_wait(ref rsp_info));
    }
    public int send_wait(int update_flag, string rcpid, ref DshS15Rsp rsp_info)
    {
        this.update_flag = update_flag;
        rcp_class = new DshRecipe(rcpid);
        return (send_wait(ref rsp_info));
    }
    /// <summary>
    /// Blocking form: einfo is passed by ref with a null callback and IntPtr.Zero state, so no
    /// GCHandle or unmanaged error buffer is needed. rsp_info and rcp_class must both be non-null
    /// here.
    /// </summary>
    public int send_wait(ref DshS15Rsp rsp_info)
    {
        rsp_info.clear();
        TRCP_ERR_INFO einfo = new TRCP_ERR_INFO();
        int result = rcp_class.prepare_set(ref pinfo);
        if (result < 0) return (result);
        result = eng_api.EngSendS15F13(ref pinfo, update_flag, ref einfo, null, IntPtr.Zero);
        eng_lib.DshFreeTRCP_INFO(ref pinfo);
        // The response is filled, and einfo's native contents freed, only on a non-negative
        // result.
        if (result >= 0)
        {
            rsp_info.rmack = einfo.rmack;
            rsp_info.set_count(einfo.err_count);
            DshObjError.copy_err_list(einfo.err_list, ref rsp_info.list, einfo.err_count);
            eng_lib.DshFreeTRCP_ERR_INFO(ref einfo);
        }
        return (result);
    }
}

/// <summary>
/// Holds an access mode and a list of port numbers, either built by hand or decoded by
/// DshDecodeS3F27.
/// </summary>
public class DshPortAccess : IDisposable
{
    public int mode;
    public int count;
    /// <summary>
    /// Kept exactly count long by clear and add_port; null until the first clear or add_port.
    /// </summary>
    public int[] port_list;
    bool disposed = false;
    public DshPortAccess()
    { new_up(); }
    public DshPortAccess(int mode)
    {
        set_info(mode);
        new_up();
    }

    ~DshPortAccess()
    {
        Dispose();
        DshDebug.OutLogN(42, -1);
    }

    public void Dispose()
    {
        if (disposed == false)
        {
            clear();
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(42, 0);
        }
    }

    private void new_up()
    {
        DshDebug.OutLogN(42, 1);
    }
    /// <summary>
    /// dst loses its previous ports and gets its own array, so later changes to one object do not
    /// affect the other.
    /// </summary>
    public void copy(ref DshPortAccess dst)
    {
        dst.clear();
        dst.mode = mode;
        for (int i = 0; i < count; i++)
        {
            dst.add_port(port_list[i]);
        }
    }

    public void set_info(int mode)
    {
        clear();
        this.mode = mode;
    }

    public void clear()
    {
        count = 0;
        Array.Resize(ref port_list, 0);
    }

    public void add_port(int port)
    {
        // Each add reallocates the array: three adds produce arrays of length 1, 2 and 3, copying
        // 0, 1 and 2 old elements.
        Array.Resize(ref port_list, count + 1);
        port_list[count++] = port;
    }
    /// <summary>
    /// Clears first, so when decoding fails the port list is empty and mode keeps its old value. On
    /// success the ports are read from a native int array that is port_count long.
    /// </summary>
    public int decode(ref DSHMSG smsg)
    {
        clear();
        TACCESS_INFO pinfo = new TACCESS_INFO();
        int result = eng_lib.DshDecodeS3F27(ref smsg, ref pinfo);
        if (result < 0) return (result);
        mode = pinfo.accessmode;
        if (pinfo.port_count > 0)
        {
            int[] pid = new int[pinfo.port_count];
            // Reads port_count 32-bit integers starting at the native pointer.
            Marshal.Copy(pinfo.port_list, pid, 0, pinfo.port_count);
            for (int i = 0; i < pinfo.port_count; i++)
            {
                add_port(pid[i]);
            }
        }
        eng_lib.DshFreeTACCESS_INFO(ref pinfo);
        return (0);
    }
}
/// <summary>
/// Limit definitions for one variable: the vid, per-limit upper and lower values held as native
/// buffers in the variable's format, and min and max values. They are filled by get, add_limitid or
/// copy and pushed to the engine with set.
/// </summary>
public class DshLimit : IDisposable
{
    public uint vid = 0;
    public string name = "";
    public int format;
    /// <summary>
    /// init resets this to 1; set_prepare passes 1 directly, while DshLimitList.prepare passes this
    /// field.
    /// </summary>
    public int size = 1;
    public int[] id_list;
    /// <summary>
    /// upper_db, lower_db and id_list are parallel arrays indexed 0 to count-1, and free releases
    /// every pointer in the two buffer arrays.
    /// </summary>
    public IntPtr[] upper_db;
    public IntPtr[] lower_db;
    public int count;
    public IntPtr limit_min;
    public IntPtr limit_max;
    public string units;
    bool disposed = false;
    /// <summary>
    /// get_info sets this to true only when the engine returns at least one limit and to false when
    /// EngGetVLimit fails; on success with zero limits it keeps its previous value.
    /// </summary>
    public bool valid = false;
    public DshLimit()
    { new_up(); }
    public DshLimit(uint vid)
    {
        init_set(vid);
        new_up();
    }

    ~DshLimit()
    {
        Dispose();
        DshDebug.OutLogN(28, -1);
    }

    public void Dispose()
    {
        if (disposed == false)
        {
            free();
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(28, 0);
        }
    }
    private void new_up()
    {
        DshDebug.OutLogN(28, 1);
    }

    /// <summary>
    /// Zeroes each pointer after freeing it, so a second free or clear does not free the same
    /// buffer again; vid, name and format are kept.
    /// </summary>
    void free()
    {
        for (int i = 0; i < count; i++)
        {
            if (upper_db[i] != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(upper_db[i]);
                upper_db[i] = IntPtr.Zero;
            }
            if (lower_db[i] != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(lower_db[i]);
                lower_db[i] = IntPtr.Zero;
            }
        }
        if (limit_min != IntPtr.Zero)
        {
            Marshal.FreeCoTaskMem(limit_min);
            limit_min = IntPtr.Zero;
        }
        if (limit_max != IntPtr.Zero)
        {
            Marshal.FreeCoTaskMem(limit_max);
            limit_max = IntPtr.Zero;
        }
        count = 0;
        Array.Resize(ref id_list, 0);
        Array.Resize(ref upper_db, 0);
        Array.Resize(ref upper_db, 0);
    }

    public void clear()
    {
        free();
    }

    /// <summary>
    /// name is not reset here; only a later init_set replaces it.
    /// </summary>
    void init()
    {
        free();
        vid = 0;
        format = 28;
        size = 1;
    }

    /// <summary>
    /// Any init_set failure is reported as -1, which drops the engine's own code.
    /// </summary>
    public int set_id(uint vid)
    {
        init();
        if (init_set(vid) < 0) return (-1);
        return (0);
    }

    /// <summary>
    /// On failure vid is already stored but format and name keep their old values. On success the
    /// name is read as an ANSI string before the native TV_INFO is freed.
    /// </summary>
    int init_set(uint vid)
    {
        TV_INFO tvinfo = new TV_INFO();
        this.vid = vid;
        int result = eng_api.EngGetVInfo(vid, ref tvinfo);
        if (result < 0) return (result);
        format = tvinfo.format;
        name = Marshal.PtrToStringAnsi(tvinfo.name);
        eng_lib.DshFreeTV_INFO(ref tvinfo);
        return (0);
    }
    /// <summary>
    /// The values are converted with the current format and one element, so format must be set
    /// through init_set or get before limits are added.
    /// </summary>
    public void add_limitid(int limitid, IntPtr upper, IntPtr lower)
    {
        Array.Resize(ref id_list, count + 1);
        Array.Resize(ref upper_db, count + 1);
        Array.Resize(ref lower_db, count + 1);
        id_list[count] = limitid;
        upper_db[count] = DshLib.PtrToFormatData(upper, format, 1);
        lower_db[count] = DshLib.PtrToFormatData(lower, format, 1);
        count++;
    }

    public void set_min_max(IntPtr min, IntPtr max)
    {
        limit_min = DshLib.PtrToFormatData(min, format, 1);
        limit_max = DshLib.PtrToFormatData(max, format, 1);
    }

    /// <summary>
    /// Returns set_prepare's code (-2 when there are no limits, -3 when a put fails) or -9 for any
    /// engine failure; the native info is freed here after the send.
    /// </summary>
    public int set()
    {
        TLIMIT_INFO pinfo = new TLIMIT_INFO();
        int result = set_prepare(ref pinfo);
        if (result < 0) return (result);
        result = eng_api.EngSetVLimit(vid, ref pinfo);
        if (result < 0) result = -9;
        eng_lib.DshFreeTLIMIT_INFO(ref pinfo);
        return (result);
    }

    /// <summary>
    /// On success the caller owns info and must free it with DshFreeTLIMIT_INFO; on failure it is
    /// freed here. Example: with three limits, if the second put fails the loop stops, info is
    /// freed and -3 is returned. -2 is returned before info is initialised.
    /// </summary>
    public int set_prepare(ref TLIMIT_INFO info)
    {
        if (count == 0) return (-2);
        int result = 0;
        eng_lib.DshInitTLIMIT_INFO(ref info, vid, format, 1, count);
        for (int i = 0; i < count; i++)
        {
            result = eng_lib.DshPutTLIMIT_INFO(ref info, id_list[i], upper_db[i], lower_db[i]);
            if (result < 0)
            {
                result = -3;
                break;
            }
        }
        if (result < 0)
        {
            eng_lib.DshFreeTLIMIT_INFO(ref info);
        }
        return (result);
    }
    public int get()
    {
        return (get(vid));
    }
    public int get(uint vid)
    {
        // init discards any existing limits and min/max values before the engine's limits are
        // loaded.
        init();
        this.vid = vid;
        if (init_set(vid) < 0) return (-1);
        return (get_info(vid));
    }
    /// <summary>
    /// format is overwritten with the engine's value before the limits are added. Each entry of
    /// limitid_list is a pointer to a TLIMIT_ID_INFO that is marshalled on its own.
    /// </summary>
    int get_info(uint vid)
    {
        TLIMIT_INFO pinfo = new TLIMIT_INFO();
        int result = eng_api.EngGetVLimit(vid, ref pinfo);
        if (result < 0)
        {
            valid = false;
            return (-1);
        }
        format = pinfo.format;
        int limit_count = pinfo.limit_count;
        if (limit_count > 0)
        {
            IntPtr[] limit_ptr = new IntPtr[limit_count];
            Marshal.Copy(pinfo.limitid_list, limit_ptr, 0, limit_count);
            for (int i = 0; i < limit_count; i++)
            {
                TLIMIT_ID_INFO idinfo = (TLIMIT_ID_INFO)Marshal.PtrToStructure(limit_ptr[i], typeof(TLIMIT_ID_INFO));
                add_limitid((int)idinfo.limit_id, idinfo.upperdb, idinfo.lowerdb);
            }
            valid = true;
        }
        eng_lib.DshFreeTLIMIT_INFO(ref pinfo);
        return (result);
    }

    /// <summary>
    /// dst is emptied and re-queried from the engine for this vid, then given this object's name,
    /// format and size, so add_limitid converts values with the source's format.
    /// </summary>
    public void copy(ref DshLimit dst)
    {
        dst.free();
        dst.init_set(vid);
        dst.name = name;
        dst.format = format;
        dst.size = size;
        for (int i = 0; i < count; i++)
        {
            dst.add_limitid(id_list[i], upper_db[i], lower_db[i]);
        }
        dst.set_min_max(limit_min, limit_max);
    }
    /// <summary>
    /// Removes the limits in the engine only; the values held by this object are kept.
    /// </summary>
    public int delete()
    {
        return (delete(vid));
    }
    public int delete(uint vid)
    {
        return (eng_api.EngDelVLimit(vid));
    }
    /// <summary>
    /// Shared by all instances: monitor_activated stops a second monitor thread from starting, and
    /// activated drives the loop and is what get_event_monitor_state reports.
    /// </summary>
    static int monitor_activated = 0;
    static bool activated = false;
    static IntPtr evt_handle = IntPtr.Zero;
    static DshCallback.DshLimitEventHandle ev_handler;

    public static bool get_event_monitor_state()
    {
        return (activated);
    }
    /// <summary>
    /// activated becomes true only after the new thread has created and registered its event, so
    /// get_event_monitor_state can return false just after this call.
    /// </summary>
    public static void start_event_monitor(DshCallback.DshLimitEventHandle handler)
    {
        if (monitor_activated != 0) return;
        ev_handler = handler;
        monitor_activated = 1;
        thread = new Thread(new ThreadStart(MonitorThread));
        thread.Start();
    }
    /// <summary>
    /// Only clears the flag; the loop ends after its current wait of at most 10 ms.
    /// start_event_monitor stays ignored until the thread resets monitor_activated.
    /// </summary>
    public static void stop_event_monitor()
    {
        activated = false;
    }

    static Thread thread;
    /// <summary>
    /// Creates a manual-reset event that starts unsignalled, registers it with the engine and polls
    /// it with a 10 ms timeout. A wait result other than 0 (signalled) loops again. Each signal
    /// fetches one event, and the handler runs on this thread only when the fetch returns a
    /// positive count.
    /// </summary>
    private static void MonitorThread()
    {
        int result;
        uint dwRes;
        TVLIMIT_EVENT_INFO info = new TVLIMIT_EVENT_INFO();
        evt_handle = eng_lib.CreateEvent(0, true, false, IntPtr.Zero);
        eng_api.EngSetupVLimitEventList(evt_handle);
        activated = true;
        try
        {
            while (activated == true)
            {
                if (monitor_activated == 1)
                {
                    dwRes = eng_lib.WaitForSingleObject(evt_handle, 10);
                    if (dwRes != 0) { continue; }
                    result = eng_api.EngGetVLimitEventList(ref info);
                    if (result > 0)
                    {
                        ev_handler(info.vid, info.value, info.dir);
                    }
                }
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        // Reset once the loop ends, which lets start_event_monitor start a new thread.
        monitor_activated = 0;
        eng_lib.CloseHandle(evt_handle);
    }
}
/// <summary>
/// A list of DshLimit entries that is sent together through EngSetMultiVLimit or filled by decoding
/// an S2F45 message.
/// </summary>
public class DshLimitList : IDisposable
{
    public int count = 0;
    public DshLimit[] list;
    bool disposed = false;
    public DshLimitList()
    { new_up(); }

    ~DshLimitList()
    {
        Dispose();
        DshDebug.OutLogN(29, -1);
    }

    public void Dispose()
    {
        if (disposed == false)
        {
            for (int i = 0; i < count; i++) list[i].Dispose();
            count = 0;
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(29, 0);
        }
    }
    private void new_up()
    {
        DshDebug.OutLogN(29, 1);
    }

    void free()
    {
        for (int i = 0; i < count; i++) list[i].clear();
    }

    /// <summary>
    /// Each entry's native buffers are released first, then the array is emptied.
    /// </summary>
    public void clear()
    {
        free();
        count = 0;
        Array.Resize(ref list, 0);
    }

    /// <summary>
    /// Stores a new DshLimit filled by copy rather than the caller's instance.
    /// </summary>
    public void add_limit(ref DshLimit info)
    {
        Array.Resize(ref list, count + 1);
        list[count] = new DshLimit();
        info.copy(ref list[count]);
        count++;
    }

    /// <summary>
    /// The native list is freed only when prepare returned 0, after the send.
    /// </summary>
    public int set()
    {
        TLIMIT_LIST info = new TLIMIT_LIST();
        int result = prepare(ref info);
        if (result == 0)
        {
            result = eng_api.EngSetMultiVLimit(ref info);
            eng_lib.DshFreeTLIMIT_LIST(ref info);
        }
        return (result);
    }

    /// <summary>
    /// Builds one TLIMIT_INFO per entry from its vid, format, size and limits, adds it to the list
    /// and frees the per-entry info. It returns 0 in every case.
    /// </summary>
    int prepare(ref TLIMIT_LIST info)
    {
        eng_lib.DshInitTLIMIT_LIST(ref info, count);
        int result;
        for (int i = 0; i < count; i++)
        {
            TLIMIT_INFO pinfo = new TLIMIT_INFO();
            eng_lib.DshInitTLIMIT_INFO(ref pinfo, list[i].vid, list[i].format, list[i].size, list[i].count);
            for (int k = 0; k < list[i].count; k++)
            {
                result = eng_lib.DshPutTLIMIT_INFO(ref pinfo, list[i].id_list[k],
                                                list[i].upper_db[k], list[i].lower_db[k]);
            }
            result = eng_lib.DshAddTLIMIT_LIST(ref info, ref pinfo);
            eng_lib.DshFreeTLIMIT_INFO(ref pinfo);
        }
        return (0);
    }

    /// <summary>
    /// Returns -1, after clearing, when decoding fails. Each vid entry points to a TLIMIT_INFO, and
    /// each of its limitid_list entries points to a TLIMIT_ID_INFO.
    /// </summary>
    public int decode(ref DSHMSG smsg)
    {
        clear();
        TLIMIT_LIST info = new TLIMIT_LIST();
        if (eng_lib.DshDecodeS2F45(ref smsg, ref info) < 0) return (-1);
        int vcount = info.vid_count;
        if (vcount > 0)
        {
            IntPtr[] vptr = new IntPtr[vcount];
            Marshal.Copy(info.limit_list, vptr, 0, vcount);
            for (int i = 0; i < vcount; i++)
            {
                TLIMIT_INFO vinfo = (TLIMIT_INFO)Marshal.PtrToStructure(vptr[i], typeof(TLIMIT_INFO));
                // The constructor calls init_set, so the format used by add_limitid comes from the
                // engine's variable info, not from vinfo.
                DshLimit list = new DshLimit(vinfo.vid);
                int limit_count = vinfo.limit_count;
                if (limit_count > 0)
                {
                    IntPtr[] limit_ptr = new IntPtr[limit_count];
                    Marshal.Copy(vinfo.limitid_list, limit_ptr, 0, limit_count);
                    for (int k = 0; k < limit_count; k++)
                    {
                        TLIMIT_ID_INFO idinfo = (TLIMIT_ID_INFO)Marshal.PtrToStructure(limit_ptr[k], typeof(TLIMIT_ID_INFO));
                        list.add_limitid((int)idinfo.limit_id, idinfo.upperdb, idinfo.lowerdb);
                    }
                }
                add_limit(ref list);
            }
        }
        eng_lib.DshFreeTLIMIT_LIST(ref info);
        return (0);
    }
}
/// <summary>
/// The ack for one vid, with limit_id and limitack as parallel arrays that are count long.
/// </summary>
public class DshLimitRsp : IDisposable
{
    public uint vid;
    public int lvack;
    public int count;
    public int[] limit_id;
    public int[] limitack;
    bool disposed = false;
    public DshLimitRsp()
    { new_up(); }
    public DshLimitRsp(uint vid, int lvack)
    {
        this.vid = vid;
        this.lvack = lvack;
        // Leaves both arrays empty and non-null.
        clear();
        new_up();
    }

    ~DshLimitRsp()
    {
        Dispose();
        DshDebug.OutLogN(30, -1);
    }

    public void Dispose()
    {
        if (disposed == false)
        {
            clear();
            System.GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(30, 0);
        }
    }

    private void new_up()
    {
        DshDebug.OutLogN(30, 1);
    }

    public void clear()
    {
        count = 0;
        Array.Resize(ref limit_id, 0);
        Array.Resize(ref limitack, 0);
    }
    /// <summary>
    /// Both arrays grow together, so index i pairs an id with its ack.
    /// </summary>
    public void add_id_ack(int id, int ack)
    {
        Array.Resize(ref limit_id, count + 1);
        Array.Resize(ref limitack, count + 1);
        limit_id[count] = id;
        limitack[count] = ack;
        count++;
    }
}
/// <summary>
/// A list of per-variable limit acks with an overall vlaack value.
/// </summary>
public class DshLimitRspList : IDisposable
{
    public int vlaack;
    public int count;
    public DshLimitRsp[] list;
    bool disposed = false;
    public DshLimitRspList()
    { new_up(); }
    public DshLimitRspList(int vlaack)
    {
        this.vlaack = vlaack;
        new_up();
    }

    ~DshLimitRspList()
    {
        Dispose();
        DshDebug.OutLogN(31, -1);
    }

    public void Dispose()
    {
        if (disposed == false)
        {
            clear();
            System.GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(31, 0);
        }
    }

    private void new_up()
    {
        DshDebug.OutLogN(31, 1);
    }

    public void clear()
    {
        count = 0;
        Array.Resize(ref list, 0);
    }
    /// <summary>
    /// Copies the vid, lvack and every id/ack pair into a new DshLimitRsp, so the caller's object
    /// is not stored.
    /// </summary>
    public void add_limit_rsp(ref DshLimitRsp rsp)
    {
        Array.Resize(ref list, count + 1);
        list[count] = new DshLimitRsp(rsp.vid, rsp.lvack);
        for (int i = 0; i < rsp.count; i++)
        {
            list[count].add_id_ack(rsp.limit_id[i], rsp.limitack[i]);
        }
        count++;
    }
}
/// <summary>
/// A list of DshLimit entries, each built from a vid through the engine and then filled by copy.
/// </summary>
public class DshS2F48LimitRspList : IDisposable
{
    public int count;
    public DshLimit[] list;
    bool disposed = false;
    public DshS2F48LimitRspList()
    { new_up(); }

    ~DshS2F48LimitRspList()
    {
        Dispose();
        DshDebug.OutLogN(99, -1);
    }

    public void Dispose()
    {
        if (disposed == false)
        {
            for (int i = 0; i < count; i++) list[i].Dispose();
            count = 0;
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(99, 0);
        }
    }

    private void new_up()
    {
        DshDebug.OutLogN(99, 1);
    }

    void free()
    {
        for (int i = 0; i < count; i++) list[i].clear();
    }

    public void clear()
    {
        free();
        count = 0;
        Array.Resize(ref list, 0);
    }

    /// <summary>
    /// The new entry first gets its format and name from the engine for info.vid. Every copy starts
    /// by freeing dst, so each pass of the loop leaves the same final state, and when info.count is
    /// 0 no copy is made.
    /// </summary>
    public void add_info(ref DshLimit info)
    {
        Array.Resize(ref list, count + 1);
        list[count] = new DshLimit(info.vid);
        for (int i = 0; i < info.count; i++)
        {
            info.copy(ref list[count]);
        }
        count++;
    }
}
/// <summary>
/// Holds the id and length read from an S7F1 message.
/// </summary>
public class DshPPI : IDisposable
{
    public string id;
    public int length;
    bool disposed = false;
    public DshPPI()
    { new_up(); }

    ~DshPPI()
    {
        Dispose();
        DshDebug.OutLogN(48, -1);
    }

    public void Dispose()
    {
        if (disposed == false)
        {
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(48, 0);
        }
    }

    private void new_up()
    {
        DshDebug.OutLogN(48, 1);
    }
    public int decode(ref DSHMSG smsg)
    {
        TPPINQ_INFO pinfo = new TPPINQ_INFO();
        int result = eng_lib.DshDecodeS7F1(ref smsg, ref pinfo);
        // Fields change, and the native info is freed, only when decoding returns exactly 0.
        if (result == 0)
        {
            this.id = Marshal.PtrToStringAnsi(pinfo.ppid);
            this.length = pinfo.length;
            eng_lib.DshFreePpInqInfo(ref pinfo);
        }
        return (result);
    }
}
/// <summary>
/// A command-parameter name paired with its ack value; Dispose blanks the name.
/// </summary>
public class DshCpAck : IDisposable
{
    public string cp_name;
    public int cp_ack;
    bool disposed = false;
    public DshCpAck(string name, int cp_ack)
    {
        cp_name = name;
        this.cp_ack = cp_ack;
        new_up();
    }

    ~DshCpAck()
    {
        Dispose();
        DshDebug.OutLogN(19, -1);
    }

    public void Dispose()
    {
        if (disposed == false)
        {
            cp_name = "";
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(19, 0);
        }
    }

    private void new_up()
    {
        DshDebug.OutLogN(19, 1);
    }
}
/// <summary>
/// A command response: hcack plus a list of DshCpAck entries that Dispose disposes one by one.
/// </summary>
public class DshRCmdRsp : IDisposable
{
    public int hcack;
    public int count = 0;
    public DshCpAck[] list;
    bool disposed = false;
    public DshRCmdRsp()
    { new_up(); }
    public DshRCmdRsp(int hcack)
    {
        this.hcack = hcack;
        new_up();
    }

    ~DshRCmdRsp()
    {
        Dispose();
        DshDebug.OutLogN(57, -1);
    }

    public void Dispose()
    {
        if (disposed == false)
        {
            for (int i = 0; i < count; i++)
            {
                list[i].Dispose();
            }
            count = 0;
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(57, 0);
        }
    }

    private void new_up()
    {
        DshDebug.OutLogN(57, 1);
    }
    public void clear()
    {
        count = 0;
        Array.Resize(ref list, 0);
    }

    public void add_ack(string cp_name, int cp_ack)
    {
        Array.Resize(ref list, count + 1);
        list[count] = new DshCpAck(cp_name, cp_ack);
        count++;
    }
    /// <summary>
    /// Clears dst, then adds a new DshCpAck for each name/ack pair.
    /// </summary>
    public void copy(ref DshRCmdRsp dst)
    {
        dst.clear();
        for (int i = 0; i < count; i++)
        {
            dst.add_ack(list[i].cp_name, list[i].cp_ack);
        }
    }
}
/// <summary>
/// A command code held as a native buffer in ccode_format, plus a list of DshPPara parameters;
/// a_ccode holds the text only for the string form.
/// </summary>
public class DshCCode : IDisposable
{
    public int ccode_format;
    public int ccode_size;
    public IntPtr ccode = IntPtr.Zero;
    public string a_ccode = "";
    public int para_count = 0;
    public DshPPara[] para_list;
    bool disposed = false;
    public DshCCode()
    {
        new_up();
        ccode_format = 16;
    }
    /// <summary>
    /// ccode_size is the string length in characters, and the buffer comes from
    /// StringToCoTaskMemAnsi.
    /// </summary>
    public DshCCode(string ccode)
    {
        new_up();
        ccode_format = 16;
        ccode_size = ccode.Length;
        this.a_ccode = ccode;
        this.ccode = Marshal.StringToCoTaskMemAnsi(ccode);
    }
    /// <summary>
    /// Copies the item size times size bytes into a buffer one byte longer, going through a managed
    /// array. Example: an item size of 4 with size 3 copies 12 bytes into a 13-byte buffer.
    /// </summary>
    public DshCCode(int format, int size, IntPtr ccode)
    {
        new_up();
        ccode_format = format;
        ccode_size = size;
        int type_len = HSMS.D_GetItemCodeSize(format) * size;
        this.ccode = Marshal.AllocCoTaskMem(type_len + 1);
        byte[] data = new byte[type_len];
        Marshal.Copy(ccode, data, 0, type_len);
        Marshal.Copy(data, 0, this.ccode, type_len);
    }

    ~DshCCode()
    {
        Dispose();
        DshDebug.OutLogN(139, -1);
    }

    public void Dispose()
    {
        if (disposed == false)
        {
            if (this.ccode != IntPtr.Zero) Marshal.FreeCoTaskMem(this.ccode);
            for (int i = 0; i < para_count; i++) para_list[i].Dispose();
            para_count = 0;
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(139, 0);
        }
    }

    private void new_up()
    {
        DshDebug.OutLogN(139, 1);
    }

    /// <summary>
    /// Frees the code buffer and each parameter's buffer, then resets to the same format code the
    /// string constructor uses, with size 0.
    /// </summary>
    public void free()
    {
        if (ccode != IntPtr.Zero)
        {
            Marshal.FreeCoTaskMem(ccode);
            ccode = IntPtr.Zero;
        }
        for (int i = 0; i < para_count; i++) para_list[i].clear();
        ccode_format = 16;
        ccode_size = 0;
        a_ccode = "";
        para_count = 0;
        Array.Resize(ref para_list, para_count);
    }

    public void clear()
    {
        free();
    }
    /// <summary>
    /// Stores a new DshPPara filled by copy, not the caller's object.
    /// </summary>
    public void add_para(DshPPara para)
    {
        Array.Resize(ref para_list, para_count + 1);
        para_list[para_count] = new DshPPara();
        para.copy(ref para_list[para_count]);
        para_count++;
    }
    public void add_para(int format, int size, IntPtr ptr)
    {
        Array.Resize(ref para_list, para_count + 1);
        para_list[para_count++] = new DshPPara(format, size, ptr);
    }
    /// <summary>
    /// The temporary ANSI buffer is freed as soon as the DshPPara constructor returns.
    /// </summary>
    public void add_para(string para)
    {
        IntPtr ptr = Marshal.StringToCoTaskMemAnsi(para);
        add_para(16, para.Length, ptr);
        Marshal.FreeCoTaskMem(ptr);
    }

    /// <summary>
    /// dst is cleared first; a_ccode is carried over only for format 16, and the code buffer comes
    /// from PtrToFormatData with this object's format and size.
    /// </summary>
    public void copy(ref DshCCode dst)
    {
        dst.clear();
        dst.ccode_format = ccode_format;
        dst.ccode_size = ccode_size;
        if (ccode_format == 16)
        {
            dst.a_ccode = a_ccode;
        }
        dst.ccode = DshLib.PtrToFormatData(ccode, ccode_format, ccode_size);
        for (int i = 0; i < para_count; i++)
        {
            dst.add_para(para_list[i]);
        }
    }
}
/// <summary>
/// One parameter value: a format code, an element count and a native buffer that clear releases.
/// </summary>
public class DshPPara : IDisposable
{
    public int format;
    public int size;
    public IntPtr value;
    bool disposed = false;
    public DshPPara()
    { new_up(); }
    /// <summary>
    /// size is the character count; the value is stored as an ANSI buffer.
    /// </summary>
    public DshPPara(string val)
    {
        format = 16;
        size = val.Length;
        value = Marshal.StringToCoTaskMemAnsi(val);
        new_up();
    }

    public DshPPara(int format, int size, IntPtr value)
    {
        set_data(format, size, value);
        new_up();
    }

    ~DshPPara()
    {
        Dispose();
        DshDebug.OutLogN(140, -1);
    }

    public void Dispose()
    {
        if (disposed == false)
        {
            clear();
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(140, 0);
        }
    }

    private void new_up()
    {
        DshDebug.OutLogN(140, 1);
    }

    /// <summary>
    /// Zeroes the pointer after freeing it and sets format and size to 0, so Dispose after clear
    /// frees nothing twice.
    /// </summary>
    public void clear()
    {
        if (this.value != IntPtr.Zero)
        {
            Marshal.FreeCoTaskMem(this.value);
            value = IntPtr.Zero;
        }
        format = size = 0;
    }

    /// <summary>
    /// Stores the buffer that PtrToFormatData returns for the given format and element count.
    /// </summary>
    public void set_data(int format, int size, IntPtr value)
    {
        this.format = format;
        this.size = size;
        this.value = DshLib.PtrToFormatData(value, format, size);
    }
    public void set_data(string value)
    {
        // null is treated as an empty string, so Length and the marshalling call get a valid
        // value.
        if (value == null) value = "";
        format = 16;
        size = value.Length;
        this.value = Marshal.StringToCoTaskMemAnsi(value);
    }
    /// <summary>
    /// dst gets its own buffer through set_data with this object's format, size and value.
    /// </summary>
    public void copy(ref DshPPara dst)
    {
        dst.set_data(format, size, value);
    }
}
}

/*
 * Defines disposable holder classes that keep a public count next to an array of items, grow that
 * array one slot at a time with Array.Resize, and hold value pointers they later release with
 * Marshal.FreeCoTaskMem. Loops walk the first count entries, not the array length, so count and
 * array must stay in step. Dispose, also reached from each finalizer, disposes children,
 * suppresses finalization and logs through DshDebug.OutLogN with a per-class number and 1, 0 or
 * -1. The copy methods rebuild the destination's items through constructors or set methods, so
 * source and destination do not share item objects. DshFPP moves its data to and from a TFPP_INFO:
 * get and decode fill it through setup_info, while set builds one through prepare_set and frees it
 * after the eng_api call.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
/// <summary>
/// Holds a response made of a query count limited to 1..3, an optional main section, a growable
/// section list, an error list, body text and an rmack value.
/// </summary>
public class DshRcpS15F18Rsp : IDisposable
{
    public int     q_count;
    /// <summary>
    /// Acts as a flag: 0 until set_m_secnm runs, then 1, and add_m_secnm_attr refuses to work while
    /// it is 0.
    /// </summary>
    public int     r_count;
    /// <summary>
    /// Number of live entries in secnm_list; Dispose and clear loop up to it.
    /// </summary>
    public int     s_count = 0;
    public DshRcpSECNM m_secnm;
    public DshRcpSECNM [] secnm_list;
    public int     rmack = 0;
    public int     err_count = 0;
    public DshObjError [] err_list;
    public string  rcpbody;

    /// <summary>
    /// Private copy written together with q_count in set_init_info; clear does not reset it.
    /// </summary>
    int q_countx = 0;

    bool disposed = false;

    public DshRcpS15F18Rsp()
    { 
        new_up();
    }

    /// <summary>
    /// Runs only for objects never disposed, because Dispose suppresses finalization.
    /// </summary>
    ~DshRcpS15F18Rsp()
    { 
        Dispose();
        DshDebug.OutLogN(58, -1);
    }

    public void Dispose()
    {
        // The disposed flag makes every call after the first do nothing.
        if(!disposed)
        { 
            if(m_secnm != null)
                m_secnm.Dispose();

            // Only the first s_count sections are disposed here; err_list entries are left as they
            // are.
            for(int i = 0; i < s_count;++i)
            {
                secnm_list[i].Dispose();
            }

            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(58, 0);
        }
    }

    void new_up()
    { 
        DshDebug.OutLogN(58, 1);
    }

    /// <summary>
    /// Children are cleared in place, not disposed, before the arrays are shrunk and the counts
    /// reset.
    /// </summary>
    public void clear()
    {
        if(m_secnm != null)
            m_secnm.clear();

        for(int i = 0; i < s_count;++i)
        {
            secnm_list[i].clear();
        }

        q_count = 0;
        r_count = 0;
        s_count = 0;
        // Resizing to 0 leaves an empty array even when the field was null, so later add_secnm
        // calls grow it from there.
        Array.Resize(ref secnm_list, 0);
        err_count = 0;
        Array.Resize(ref err_list, 0);
        rcpbody = "";
        rmack   = 0;
    }

    /// <summary>
    /// Returns -1 and leaves every field as it was when q_count is outside 1..3; for example 4
    /// gives -1, while 2 stores 2 in q_count and q_countx and returns 0.
    /// </summary>
    public int set_init_info(int q_count, string rcpbody, int rmack)
    {
        if(q_count < 1 || q_count > 3)
            return -1;

        q_countx = this.q_count = q_count;
        this.rcpbody = rcpbody;
        this.rmack = rmack;

        return 0;
    }

    public void set_m_secnm(string secname)
    {
        // Setting r_count to 1 here is what makes add_m_secnm_attr accept attributes.
        r_count = 1;
        m_secnm = new DshRcpSECNM(secname);
    }
    
    /// <summary>
    /// Returns -1 before any main section exists or once it holds two attributes, so a third call
    /// with attr_count at 2 is refused.
    /// </summary>
    public int add_m_secnm_attr(string name, int fmt, int size, IntPtr value)
    {
        if(r_count == 0)
            return -1;

        if(m_secnm.attr_count >= 2)
            return -1;

        m_secnm.add_attr(name, fmt, size, value);
        return 0;
    }

    public void add_secnm(string secname)
    {
        // Grows by exactly one slot per call; the new section takes the old s_count index and
        // s_count then increments.
        Array.Resize(ref secnm_list, s_count + 1);
        secnm_list[s_count++] = new DshRcpSECNM(secname);
    }

    /// <summary>
    /// order is a zero-based index into secnm_list; any value at or above s_count returns -1.
    /// </summary>
    public int add_secnm_attr(int order, string name, int fmt, int size, IntPtr value)
    {
        if(order >= s_count)
            return -1;

        secnm_list[order].add_attr(name, fmt, size, value);

        return 0;
    }

    public void add_err(int errcode, string errtext)
    {
        // Errors are kept in call order, each wrapped in a new DshObjError.
        Array.Resize(ref err_list, err_count + 1);
        err_list[err_count++] = new DshObjError(errcode, errtext);
    }

    public void add_err(int errcode, IntPtr errtext)
    {
        // Reads the pointer as an ANSI C string before storing it through the string overload.
        add_err(errcode, Marshal.PtrToStringAnsi(errtext));
    }

}

/// <summary>
/// Named parameter with a format code, a size and a value pointer that free releases with
/// FreeCoTaskMem.
/// </summary>
public class DshObjPara : IDisposable
{
    public string name;
    public int    format;
    public int    size;
    public IntPtr value;

    bool disposed = false;

    public DshObjPara()
    { 
        new_up();
    }

    public DshObjPara(string name, int format, int size, IntPtr value)
    { 
        set_para(name, format, size, value);
        new_up();
    }

    public DshObjPara(string name, string value)
    { 
        // A null value is treated as empty, giving size 0.
        if(value == null) value = "";

        set_para(name, value);
        new_up();
    }

    ~DshObjPara()
    { 
        Dispose();
        DshDebug.OutLogN(37, -1);
    }

    public void Dispose()
    {
        if(!disposed)
        { 
            free();
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(37, 0);
        }
    }

    void new_up()
    { 
        DshDebug.OutLogN(37, 1);
    }

    /// <summary>
    /// Zeroing value in finally means a second free or a later Dispose skips the release even if
    /// FreeCoTaskMem threw.
    /// </summary>
    public void free()
    { 
        if(value != IntPtr.Zero)
        {
            try
            {
                Marshal.FreeCoTaskMem(value);
                value = IntPtr.Zero;
            } finally
            {
                 value = IntPtr.Zero;
            }
        }
    }

    /// <summary>
    /// With a zero value pointer, name, format and size are still overwritten but the stored value
    /// keeps its previous pointer.
    /// </summary>
    public void set_para(string name, int format, int size, IntPtr value)
    { 
        this.name = name;
        this.format = format;
        this.size = size;

        if(value != IntPtr.Zero)
            this.value = DshLib.PtrToFormatData(value, format, size);
    }

    /// <summary>
    /// Size is value.Length, the character count, so "ABC" gives 3; the temporary ANSI buffer is
    /// released right away because the stored value comes from PtrToFormatData.
    /// </summary>
    public void set_para(string name, string value)
    { 
        if(value == null) value = "";
        IntPtr ptr = Marshal.StringToCoTaskMemAnsi(value); 
        set_para(name, (int)TYPE_CODE.FMT_ASCII, value.Length, ptr);
        Marshal.FreeCoTaskMem(ptr);
    }

    /// <summary>
    /// dst must already exist; it gets its own pointer through set_para and PtrToFormatData
    /// whenever this value is non-zero.
    /// </summary>
    public void copy(ref DshObjPara dst)
    { 
        dst.set_para(name, format, size, value);
    }
}

/// <summary>
/// Ordered list of DshDataItem values with count as the number of live entries.
/// </summary>
public class DshObjSubPara : IDisposable
{
    public int count;
    public DshDataItem [] list;

    bool disposed = false;

    public DshObjSubPara()
    { 
        new_up();
    }

    ~DshObjSubPara()
    { 
        Dispose();
        DshDebug.OutLogN(39, -1);
    }

    public void Dispose()
    {
        if(!disposed)
        { 
            for(int i = 0;i < count; ++i)
                list[i].Dispose();

            count = 0;
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(39, 0);
        }
    }

    void new_up()
    { 
        DshDebug.OutLogN(39, 1);
    }

    /// <summary>
    /// Releases each item's buffer but keeps the item objects; clear then drops them.
    /// </summary>
    void free()
    { 
        for(int i = 0; i < count;++i)
        {
            list[i].free();
        }
    }

    public void clear()
    {
        free();
        Array.Resize(ref list, 0);
        count = 0;
    }

    /// <summary>
    /// Each add builds a new DshDataItem, so the caller keeps its own buffer, as add(string) shows
    /// by freeing its pointer right after.
    /// </summary>
    public void add(int format, int size, IntPtr value)
    {
        Array.Resize(ref list, count + 1);
        list[count++] = new DshDataItem(format, size, value);
    }
    

    public void add(string value)
    {
        if(value == null) value = "";

        IntPtr ptr = Marshal.StringToCoTaskMemAnsi(value); 

        add((int)TYPE_CODE.FMT_ASCII, value.Length, ptr);

        Marshal.FreeCoTaskMem(ptr);
    }

    /// <summary>
    /// Rebuilds a new item from the source's format, size and value instead of storing the given
    /// object.
    /// </summary>
    public void add(DshDataItem data)
    {
        Array.Resize(ref list, count + 1);
        list[count++] = new DshDataItem(data.format, data.size, data.value);
    }


    /// <summary>
    /// dst is cleared first, releasing its buffers, then refilled item by item in the same order.
    /// </summary>
    public void copy(ref DshObjSubPara dst)
    {

        dst.clear();

        for(int i = 0; i < count;++i)
        {
            dst.add(list[i]);
        }
    }
}

/// <summary>
/// Named list of DshObjPara entries with count as the number of live entries.
/// </summary>
public class DshObjParaList : IDisposable
{
    public string cp_name = "";
    public int multi_flag = 0;
    public int count;

    public DshObjPara [] para_list;

    bool disposed = false;

    public DshObjParaList()
    { 
        new_up();
    }


    ~DshObjParaList()
    { 
        Dispose();
        DshDebug.OutLogN(38, -1);
    }

    public void Dispose()
    {
        if(!disposed)
        { 
            for(int i = 0;i < count; ++i)
                para_list[i].Dispose();
            count = 0;
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(38, 0);
        }
    }

    void new_up()
    { 
        DshDebug.OutLogN(38, 1);
    }

    /// <summary>
    /// Releases each parameter's buffer and then drops the array; clear alone only drops the
    /// references.
    /// </summary>
    public void free()
    { 
        for(int i = 0; i < count;++i)
        { 
            para_list[i].free();
        }

        clear();
    }

    public void clear()
    { 
        count = 0;
        Array.Resize(ref para_list, count);
    }

    /// <summary>
    /// The caller's object is not stored; a fresh DshObjPara receives a copy through copy and
    /// set_para.
    /// </summary>
    public void add_para(DshObjPara para)
    { 
        Array.Resize(ref para_list, count+1);

        para_list[count] = new DshObjPara();

        para.copy(ref para_list[count]);

        count++;
    }

    public void add_para(string name, int format, int size, IntPtr ptr)
    {
        Array.Resize(ref para_list, count+1);
        para_list[count++] = new DshObjPara(name, format, size, ptr);
    }

    public void add_para(IntPtr name, int format, int size, IntPtr ptr)
    {
        // The name pointer is read as an ANSI C string.
        string str = Marshal.PtrToStringAnsi(name);

        add_para(str, format, size, ptr);
    }

    /// <summary>
    /// Carries cp_name and every parameter into dst; multi_flag is not copied.
    /// </summary>
    public void copy(ref DshObjParaList dst)
    {
        dst.clear();

        dst.cp_name = cp_name;

        for(int i = 0; i < count;++i)
        {
            dst.add_para(para_list[i]);
        }
    }

}

/// <summary>
/// Single value with a format code and size whose pointer free releases with FreeCoTaskMem.
/// </summary>
public class DshDataItem : IDisposable
{
    public int format;
    public int size;
    public IntPtr value;

    bool disposed = false;

    public DshDataItem()
    { 
        new_up();
    }

    public DshDataItem(int format, int size, IntPtr value)
    { 
        set_data(format, size, value);
        new_up();
    }

    ~DshDataItem()
    { 
        Dispose();
        DshDebug.OutLogN(20, -1);
    }

    public void Dispose()
    {
        if(!disposed)
        { 
            free();
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(20, 0);
        }
    }

    void new_up()
    { 
        DshDebug.OutLogN(20, 1);
    }

    public void free()
    {
        if(value != IntPtr.Zero)
        { 
            Marshal.FreeCoTaskMem(value);
            value = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Unlike DshObjPara.set_para, this calls PtrToFormatData even when value is zero.
    /// </summary>
    public void set_data(int format, int size, IntPtr value)
    { 
        this.format = format;
        this.size   = size;
        this.value  = DshLib.PtrToFormatData(value, format, size);
    }

    /// <summary>
    /// Stores the ANSI buffer allocated here directly, so free later releases this allocation; size
    /// is the character count.
    /// </summary>
    public void set_data(string value)
    { 
        if(value == null) value = "";
        format = (int)TYPE_CODE.FMT_ASCII;
        size   = value.Length;
        this.value = Marshal.StringToCoTaskMemAnsi(value);
    }

    /// <summary>
    /// dst must already exist; it receives its own pointer through set_data.
    /// </summary>
    public void copy(ref DshDataItem dst)
    {
        dst.set_data(format, size, value);
    }
}

/// <summary>
/// Ordered list of DshDataItem values with count as the number of live entries.
/// </summary>
public class DshDataItemList : IDisposable
{
    public int count;

    public DshDataItem [] data_list;

    bool disposed = false;

    public DshDataItemList()
    { 
        new_up();
    }

    ~DshDataItemList()
    { 
        Dispose();
        DshDebug.OutLogN(21, -1);
    }

    public void Dispose()
    {
        if(!disposed)
        { 
            for(int i = 0;i < count; ++i)
                data_list[i].Dispose();
            count = 0;
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(21, 0);
        }
    }

    void new_up()
    { 
        DshDebug.OutLogN(21, 1);
    }

    /// <summary>
    /// Releases buffers but keeps the items; clear then drops them.
    /// </summary>
    void free()
    {
        for(int i = 0; i < count;++i)
            data_list[i].free();
    }

    public void clear()
    {
        free();
        count = 0;
        Array.Resize(ref data_list, 0);
    }

    /// <summary>
    /// The ref parameter is only read; a new item is built from its format, size and value.
    /// </summary>
    public void add_data(ref DshDataItem data)
    {
        Array.Resize(ref data_list, count + 1);
        data_list[count++] = new DshDataItem(data.format, data.size, data.value);
    }

    public void add_data(int format, int size, IntPtr value)
    {
        Array.Resize(ref data_list, count + 1);
        data_list[count++] = new DshDataItem(format, size, value);
    }

    /// <summary>
    /// Sizes dst's array to count, fills each slot with a new item through DshDataItem.copy, and
    /// sets dst.count last so the count matches the filled slots.
    /// </summary>
    public void copy(ref DshDataItemList dst)
    {
        dst.clear();
        Array.Resize(ref dst.data_list, count);
        for(int i = 0; i < count;++i)
        { 
            dst.data_list[i] = new DshDataItem();
            data_list[i].copy(ref dst.data_list[i]);
        }
        dst.count = count;
    }
}

/// <summary>
/// Growable string list with no unmanaged memory; Dispose only clears it.
/// </summary>
public class DshStrList : IDisposable
{
    public int count;
    public string [] list;
    bool disposed = false;

    public DshStrList()
    { 
        new_up();
    }

    ~DshStrList()
    { 
        Dispose();
        DshDebug.OutLogN(123, -1);
    }

    public void Dispose()
    {
        if(!disposed)
        { 
            clear();
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(123, 0);
        }
    }

    void new_up()
    { 
        DshDebug.OutLogN(123, 1);
    }

    public void clear()
    { 
        count = 0;
        // A new empty array replaces the old one rather than resizing it.
        list = new string[count];
    }

    public void add(string str)
    { 
        Array.Resize(ref list, count + 1);
        list[count++] = str;
    }

    public void copy(ref DshStrList dst)
    { 
        dst.clear();

        for(int i = 0; i < count;++i)
        {
            dst.add(list[i]);
        }
    }
}

/// <summary>
/// Record identified by fppid, with mdln, softrev and a list of DshCCode entries, each holding
/// parameters, read from and written through eng_api.
/// </summary>
public class DshFPP : IDisposable
{
    public string fppid = "";
    /// <summary>
    /// True only after a successful alloc_id or get; init sets it back to false.
    /// </summary>
    public bool valid = false;
    public int state = 0;
    public string name = "";
    public string mdln = "";
    public string softrev = "";
    public int  ccode_count = 0;
    public DshCCode [] ccode_list;
    bool disposed = false;

    public DshFPP()
    { 
        new_up();
    }

    public DshFPP(string fppid)
    { 
        this.fppid = fppid;
        new_up();
    }

    public DshFPP(string fppid, string mdln, string softrev)
    { 
        this.fppid = fppid;
        this.mdln = mdln;
        this.softrev = softrev;
        new_up();
    }

    ~DshFPP()
    { 
        Dispose();
        DshDebug.OutLogN(138, -1);
    }

    public void Dispose()
    {
        if(!disposed)
        { 
            for(int i = 0;i < ccode_count; ++i)
                ccode_list[i].Dispose();
            ccode_count = 0;
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(138, 0);
        }
    }

    void new_up()
    { 
        DshDebug.OutLogN(138, 1);
    }

    /// <summary>
    /// Resets codes and id strings but leaves valid and state alone; init also clears valid.
    /// </summary>
    void free()
    {
        for(int i = 0; i < ccode_count;++i)
        { 
            ccode_list[i].free();
        }
        ccode_count = 0;
        Array.Resize(ref ccode_list, 0);

        fppid = name = mdln = softrev = "";
    }

    public void clear()
    { 
        free();
    }

    void init()
    {
        free();
        valid = false;
    }

    /// <summary>
    /// Clears everything before storing the id, so valid stays false until an engine call succeeds.
    /// </summary>
    public void set_id(string fppid)
    { 
        init();
        this.fppid = fppid;

    }

    public int alloc_id()
    {
        return alloc_id(fppid);
    }

    /// <summary>
    /// The state filled by the engine goes into a local and is dropped; a negative result leaves
    /// the object cleared with an empty fppid, and a non-negative one sets fppid, name and valid.
    /// </summary>
    public int alloc_id(string fppid)
    { 
        int state = 0;
        init();
        int msg_rc = eng_api.EngAllocFppInfo(fppid, ref state);
        if(msg_rc >= 0)
        { 
            this.fppid = name = fppid;
            valid = true;
        }
        return msg_rc;
    }

    /// <summary>
    /// An empty or null fppid is rejected with -1 before any engine call; after the call the built
    /// TFPP_INFO is freed whatever the engine returned.
    /// </summary>
    public int set()
    {
        if(fppid == null || fppid == "")
            return -1;

        int rc = 0;

        TFPP_INFO info = new TFPP_INFO();

        if(prepare_set(ref info) < 0)
            return -1;

        rc = eng_api.EngSetFppInfo(ref info);

        eng_lib.DshFreeTFPP_INFO(ref info);

        return rc;
    }

    /// <summary>
    /// Starts info with the id, mdln, softrev and code count, then adds each code and its
    /// parameters under index i. A negative DshPutFppCCode result stops the loop with -7, which set
    /// turns into -1; otherwise the last DshPutFppCCode result is returned. Results of the
    /// parameter puts are not checked.
    /// </summary>
    public int prepare_set(ref TFPP_INFO info)
    { 
        int rc = 0;

        eng_lib.DshInitFppInfo(ref info, fppid, mdln, softrev, ccode_count);

        for(int i = 0; i < ccode_count;++i)
        { 
            rc = eng_lib.DshPutFppCCode(
                                        ref info,
                                        ccode_list[i].ccode_format,
                                        ccode_list[i].ccode_size,
                                        ccode_list[i].ccode_size,
                                        ccode_list[i].ccode,
                                        ccode_list[i].para_count);
            if(rc < 0)
            { 
                rc = -7;
                break;
            }
            for(int j = 0; j < ccode_list[i].para_count;++j)
            { 
                eng_lib.DshPutFppPParaInfo(
                                           ref info,
                                           i,
                                           ccode_list[i].para_list[j].format,
                                           ccode_list[i].para_list[j].size,
                                           ccode_list[i].para_list[j].size,
                                           ccode_list[i].para_list[j].value);
            }
        }

        return rc;
    }

    public void set_mdln(string mdln)
    { 
        this.mdln = mdln;
    }

    public void set_softrev(string softrev)
    { 
        this.softrev = softrev;
    }

    /// <summary>
    /// Stores a deep copy in a new DshCCode, so later changes to the argument do not reach this
    /// list.
    /// </summary>
    public void add_ccode(DshCCode ccode)
    { 
        Array.Resize(ref ccode_list, ccode_count + 1);
        ccode_list[ccode_count] = new DshCCode();
        ccode.copy(ref ccode_list[ccode_count]);
        ccode_count++;
    }

    public int get()
    { 
        return get_info(fppid);
    }

    public int get(string fppid)
    { 
        return get_info(fppid);
    }

    /// <summary>
    /// On failure valid is false, fppid and name hold the requested id and the rest stays cleared;
    /// info is only freed on success.
    /// </summary>
    int get_info(string fppid)
    { 
        init();
        this.fppid = name = fppid;

        TFPP_INFO info = new TFPP_INFO();
        int rc = eng_api.EngGetFppInfo(fppid, ref info);

        if(rc >= 0)
        { 
            state = info.state;
            setup_info(ref info);
            eng_lib.DshFreeTFPP_INFO(ref info);
            valid = true;
        } else {
            valid = false;
        }
 
        return rc;
    }

    /// <summary>
    /// fppid and name both come from info.ppid. ccode_list and ppara_list are arrays of pointers,
    /// read with Marshal.Copy and turned into structures one by one. With 2 codes of 3 parameters
    /// each, this builds 2 DshCCode entries holding 3 DshPPara each. A zero count leaves ccode_list
    /// as it was, which after init or free is an empty array.
    /// </summary>
    public void setup_info(ref TFPP_INFO info)
    {
        fppid = Marshal.PtrToStringAnsi(info.ppid);
        name = Marshal.PtrToStringAnsi(info.ppid);
        mdln = Marshal.PtrToStringAnsi(info.mdln);
        softrev = Marshal.PtrToStringAnsi(info.softrev);
        int count;
        if((count = ccode_count = info.ccode_count) > 0)
        { 
            ccode_list = new DshCCode[count];
            IntPtr [] ptrx = new IntPtr[count];
            Marshal.Copy(info.ccode_list, ptrx, 0, count);
            for(int i = 0; i < count; ++i)
            { 
                ccode_list[i] = new DshCCode();
                TFPP_CCODE cc = (TFPP_CCODE)Marshal.PtrToStructure(ptrx[i], typeof(TFPP_CCODE));
                ccode_list[i].ccode_format = cc.ccode_fmt;
                ccode_list[i].ccode_size = cc.ccode_size;
                if(cc.ccode != IntPtr.Zero)
                { 
                    ccode_list[i].ccode = DshLib.PtrToFormatData(
                                                                          cc.ccode,
                                                                          cc.ccode_fmt,
                                                                          cc.ccode_size);
                    // ASCII codes also keep a managed copy in a_ccode.
                    if(cc.ccode_fmt == (int)TYPE_CODE.FMT_ASCII)
                    { 
                        ccode_list[i].a_ccode = Marshal.PtrToStringAnsi(cc.ccode);
                    }
                }
                    
                int pcount;
                if((pcount = ccode_list[i].para_count = cc.ppara_count) > 0)
                { 
                    ccode_list[i].para_list = new DshPPara[pcount];
                    IntPtr [] pptrx = new IntPtr[pcount];
                    Marshal.Copy(cc.ppara_list, pptrx, 0, pcount);
                    for(int j = 0; j < pcount; ++j)
                    { 
                        ccode_list[i].para_list[j] = new DshPPara();
                        TFPP_PARA pp = (TFPP_PARA)Marshal.PtrToStructure(pptrx[j], typeof(TFPP_PARA));
                        ccode_list[i].para_list[j].format = pp.ppara_fmt;
                        ccode_list[i].para_list[j].size = pp.ppara_size;
                        if(pp.ppara != IntPtr.Zero)
                            ccode_list[i].para_list[j].value = DshLib.PtrToFormatData(
                                                                          pp.ppara,
                                                                          pp.ppara_fmt,
                                                                          pp.ppara_size);
                    }
                }
            }
        }
    }

    public int delete()
    { 
        return delete(fppid);
    }

    public int delete(string fppid)
    {
        return eng_api.EngDelFppInfo(fppid);
    }

    /// <summary>
    /// StoreText_DLIST runs only when the engine returns exactly 0, and its result is then
    /// returned.
    /// </summary>
    public int get_id_list(string [] id_list, string [] name_list, int list_size)
    { 
        IntPtr list = new IntPtr();
        int rcode = eng_api.EngGetFppList(ref list);
        if(rcode == 0)
        { 
            rcode = DshIdList.StoreText_DLIST(list, id_list, name_list, list_size);
        }
        return rcode;
    }

    /// <summary>
    /// dst is reset through free first; state is copied but valid is not.
    /// </summary>
    public void copy(ref DshFPP dst)
    { 
        dst.free();

        dst.fppid = fppid;
        dst.state = state;
        dst.name = name;
        dst.mdln = mdln;
        dst.softrev = softrev;
        dst.ccode_count = ccode_count;
        if(ccode_count > 0)
        { 
            dst.ccode_list = new DshCCode[ccode_count];
            for(int i = 0; i < ccode_count;++i)
            { 
                dst.ccode_list[i] = new DshCCode();
                ccode_list[i].copy(ref dst.ccode_list[i]);
            }
        }
    }

    /// <summary>
    /// Negative engine results are reported as 0.
    /// </summary>
    public int id_count
    { 
        get
        {
            int count = eng_api.EngGetFppCount();
            if(count < 0) count = 0;
            return count;
        }
    }

    /// <summary>
    /// Any failure from DshDecodeS7F23 is reported as -1; valid is not changed here, and info is
    /// freed only after a successful decode.
    /// </summary>
    public int decode(ref DSHMSG smsg)
    { 
        free();
        TFPP_INFO info = new TFPP_INFO();
        int rc = eng_lib.DshDecodeS7F23(ref smsg, ref info);
        if(rc < 0)
            return -1;

        setup_info(ref info);

        eng_lib.DshFreeTFPP_INFO(ref info);

        return 0;
    }

}
}

/*
 * Holds one recipe (its RCPID, body text and attributes) and moves it between the engine, the
 * caller and received messages. get reads it from the engine, set writes it through a TRCP_INFO
 * built by prepare_set, and decode fills it from an S15F13 or recipe-change message. add_attr
 * grows attr_list by one per attribute and free shrinks it to zero, which keeps attr_count equal
 * to its length. Every loader calls free first.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
// レシピクラス, RCPSPEC と属性 (RCPATTRID/RCPATTRDATA) と RCPBODY
public class DshRecipe : IDisposable
{
    public string rcpid = "";
    public string rcpbody = "";
    public int  attr_count = 0;
    public DshObjPara [] attr_list;
    bool disposed = false;

    public DshRecipe()
    { 
        new_up();
    }

    /// <summary>
    /// Only stores the RCPID; nothing is fetched from the engine until get is called.
    /// </summary>
    public DshRecipe(string rcpid)
    { 
        this.rcpid = rcpid;
        new_up();
    }

    ~DshRecipe()
    { 
        Dispose();
        DshDebug.OutLogN(DshDebug.DBG_DshRecipe, -1);
    }

    public void Dispose()
    {
        if(!disposed)
        { 
            // Dispose disposes each attribute, whereas free (used by clear and every loader) only
            // calls each attribute's free and then empties the array.
            for(int i = 0;i < attr_count; ++i)
                attr_list[i].Dispose();
            attr_count = 0;
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(DshDebug.DBG_DshRecipe, 0);
        }
    }

    void new_up()
    { 
        DshDebug.OutLogN(DshDebug.DBG_DshRecipe, 1);
    }

    void free()
    {
        for(int i = 0; i < attr_count;++i)
        { 
            attr_list[i].free();
        }
        attr_count = 0;
        Array.Resize(ref attr_list, 0);

        rcpid = rcpbody = "";
    }

    public void clear()
    { 
        free();
    }

    // RCPID
    public string id
    {
        set { rcpid = value; }
        get { return rcpid; }
    }

    public void add_attr(string name, int format, int size, IntPtr value)
    { 
        Array.Resize(ref attr_list, attr_count + 1);
        attr_list[attr_count++] = new DshObjPara(name, format, size, value);
    }

    // エンジンへレシピ情報を設定
    public int set()
    {
        // An empty or null RCPID fails with -1 before any native info is created.
        if(rcpid == null || rcpid == "")
            return -1;

        TRCP_INFO info = new TRCP_INFO();

        int rc = prepare_set(ref info);
        if(rc < 0)
        {
            // prepare_set may have stopped partway through the attributes after DshInitRcpInfo
            // ran, so info is freed on this path as well.
            eng_lib.DshFreeTRCP_INFO(ref info);
            return rc;
        }

        rc = eng_api.EngSetRcpInfo(ref info);

        eng_lib.DshFreeTRCP_INFO(ref info);

        return rc;
    }

    // TRCP_INFO 作成 (使用後は DshFreeTRCP_INFO)
    public int prepare_set(ref TRCP_INFO info)
    { 
        int rc = 0;

        if(rcpbody == null) rcpbody = "";

        eng_lib.DshInitRcpInfo(ref info, rcpid, rcpbody, attr_count);

        // Attributes are appended in order. The loop stops at the first negative result and
        // returns it; with no attributes the result is 0.
        for(int i = 0; i < attr_count;++i)
        { 
            rc = eng_lib.DshPutRcpPara(
                                       ref info,
                                       attr_list[i].name,
                                       attr_list[i].format,
                                       attr_list[i].size,
                                       attr_list[i].value);
            if(rc < 0)
                break;
        }

        return rc;
    }

    public int get()
    { 
        // The current RCPID is passed by value before get_info's free() clears the field, so it
        // survives the reload and is stored again even if the engine call fails.
        return get_info(rcpid);
    }

    int get_info(string rcpid)
    { 
        free();
        this.rcpid = rcpid;

        TRCP_INFO info = new TRCP_INFO();
        int rc = eng_api.EngGetRcpInfo(rcpid, ref info);

        if(rc >= 0)
        { 
            // rcpbody is set only when the engine returned a body pointer; otherwise it stays "".
            if(info.rcpbody != IntPtr.Zero)
                rcpbody = Marshal.PtrToStringAnsi(info.rcpbody);

            int count = info.para_count;
            if(count > 0)
            { 
                // para_list points at para_count pointers. They are copied out, and each one is
                // marshalled into a TRCP_PARA before it becomes an attribute.
                IntPtr [] ptrx = new IntPtr[count];
                Marshal.Copy(info.para_list, ptrx, 0, count);
                for(int i = 0; i < count; ++i)
                { 
                    TRCP_PARA pp = (TRCP_PARA)Marshal.PtrToStructure(ptrx[i], typeof(TRCP_PARA));
                    add_attr(Marshal.PtrToStringAnsi(pp.rcpparnm), pp.par_fmt, pp.par_size, pp.rcpparval);
                }
            }
            eng_lib.DshFreeTRCP_INFO(ref info);
        }
 
        return rc;
    }

    public int delete(string rcpid)
    {
        return eng_api.EngDelRcpInfo(rcpid);
    }

    public int get_id_list(string [] id_list, string [] name_list, int list_size)
    { 
        IntPtr list = new IntPtr();
        int rcode = eng_api.EngGetRcpList(ref list);
        if(rcode == 0)
        { 
            rcode = DshIdList.StoreText_DLIST(list, id_list, name_list, list_size);
        }
        return rcode;
    }

    public void copy(ref DshRecipe dst)
    { 
        // dst's attributes are freed first. dst then gets this recipe's ID and body, plus one
        // attribute built from each entry's name, format, size and value pointer.
        dst.free();

        dst.rcpid = rcpid;
        dst.rcpbody = rcpbody;
        for(int i = 0; i < attr_count;++i)
        { 
            dst.add_attr(attr_list[i].name, attr_list[i].format, attr_list[i].size, attr_list[i].value);
        }
    }

    // レシピの個数
    public int id_count
    {
        get
        {
            int count = eng_api.EngGetRcpCount();
            if(count < 0) count = 0;
            return count;
        }
    }

    // S15F13 : L,3 <DATAID> <RCPUPDT> L,3 <RCPSPEC> L,m { L,2 <RCPATTRID> <RCPATTRDATA> } <RCPBODY>
    // レシピ変更通知 : L,3 <RCPSPEC> L,m { L,2 <RCPATTRID> <RCPATTRDATA> } <RCPBODY>
    public int decode(ref DSHMSG smsg)
    { 
        free();

        int rc = -1;
        // One byte more than the whole message, so any single item read into buf fits.
        int size = smsg.length + 1;
        IntPtr buf = Marshal.AllocCoTaskMem(size);

        HSMS.D_InitItemGet(ref smsg);
        while(true)
        {
            if(HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1) != 3)
                break;

            // After the outer L,3, the next item decides the layout. A text RCPSPEC means the
            // change-notification form. Anything else is taken as S15F13's DATAID, which is
            // skipped together with RCPUPDT before the inner L,3 is read. For example, a U4 DATAID
            // takes this branch, while a first item of A "RCP1" does not.
            if(smsg.next != HSMS.ICODE_A && smsg.next != HSMS.ICODE_J)
            {
                // DATAID, RCPUPDT
                if(HSMS.D_GetItemExtA(ref smsg, smsg.next, buf, size) < 0)
                    break;
                if(HSMS.D_GetItemExtA(ref smsg, smsg.next, buf, size) < 0)
                    break;
                if(HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1) != 3)
                    break;
            }

            // RCPSPEC
            int n = HSMS.D_GetItemExtA(ref smsg, smsg.next, buf, size);
            if(n < 0)
                break;
            rcpid = Marshal.PtrToStringAnsi(buf, n);

            // 属性
            int m = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1);
            // m is the attribute list count; zero attributes is valid and skips the loop.
            if(m < 0)
                break;
            int i;
            for(i = 0; i < m; ++i)
            {
                if(HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1) != 2)
                    break;
                n = HSMS.D_GetItemExtA(ref smsg, HSMS.ICODE_A, buf, size);
                if(n < 0)
                    break;
                string name = Marshal.PtrToStringAnsi(buf, n);
                // Each RCPATTRDATA is read in its own format and handed to add_attr with its byte
                // count n and buf.
                int fmt = smsg.next;
                n = HSMS.D_GetItemExtA(ref smsg, fmt, buf, size);
                if(n < 0)
                    break;
                add_attr(name, fmt, n, buf);
            }
            // An i below m means the loop broke early, so decode returns -1; attributes added
            // before the failure stay in attr_list.
            if(i < m)
                break;

            // RCPBODY
            int bfmt = smsg.next;
            n = HSMS.D_GetItemExtA(ref smsg, bfmt, buf, size);
            if(n < 0)
                break;
            // As in DshPP, A, J and B bodies become text, and other formats are rendered by
            // DshLib.DshPtrToFmtDataString.
            if(bfmt == HSMS.ICODE_A || bfmt == HSMS.ICODE_J || bfmt == HSMS.ICODE_B)
                rcpbody = Marshal.PtrToStringAnsi(buf, n);
            else
                rcpbody = DshLib.DshPtrToFmtDataString(buf, bfmt, n);

            rc = 0;
            break;
        }

        Marshal.FreeCoTaskMem(buf);
        return rc;
    }

}
}

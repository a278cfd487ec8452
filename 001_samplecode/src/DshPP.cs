/*
 * Holds one process program as a PPID and a body string and moves it between the engine, the
 * caller and received messages. get_info reads it from the engine, set writes it through a
 * TPP_INFO built by prepare, and decode fills it from an S7F3 or S7F6 message. Every loader calls
 * free first, so a failed load leaves both strings empty.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
// プロセスプログラム(PP)クラス, PPID と PPBODY (S7F3/S7F6 の本体)
public class DshPP : IDisposable
{
    public string ppid = "";
    public string ppbody = "";
    bool disposed = false;

    public DshPP()
    { 
        new_up();
    }

    // エンジンから PP 情報を取得, 無ければ ppid は ""
    public DshPP(string ppid)
    { 
        get_info(ppid);
        new_up();
    }

    ~DshPP()
    { 
        Dispose();
        DshDebug.OutLogN(DshDebug.DBG_DshPP, -1);
    }

    public void Dispose()
    {
        if(!disposed)
        { 
            free();
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(DshDebug.DBG_DshPP, 0);
        }
    }

    void new_up()
    { 
        DshDebug.OutLogN(DshDebug.DBG_DshPP, 1);
    }

    void free()
    {
        ppid = ppbody = "";
    }

    // PPID を設定してエンジンから PP 情報を取得
    public int set_id(string ppid)
    { 
        return get_info(ppid);
    }

    /// <summary>
    /// Reserves a PP entry in the engine. The current fields are cleared first, ppid is kept only
    /// on a non-negative result, and the returned index is dropped.
    /// </summary>
    public int alloc_id(string ppid)
    { 
        int index = 0;
        free();
        int rc = eng_api.EngAllocPpInfo(ppid, ref index);
        if(rc >= 0)
        { 
            this.ppid = ppid;
        }
        return rc;
    }

    // エンジンへ PP 情報を設定
    public int set()
    {
        TPP_INFO info = new TPP_INFO();

        // prepare returns -1 when ppid is empty, before anything is initialized, so this path
        // skips the free.
        int rc = prepare(ref info);
        if(rc < 0)
            return rc;

        rc = eng_api.EngSetPpInfo(ref info);

        // Released whether or not EngSetPpInfo succeeded.
        eng_lib.DshFreeTPP_INFO(ref info);

        return rc;
    }

    // TPP_INFO 作成 (使用後は DshFreeTPP_INFO)
    public int prepare(ref TPP_INFO info)
    { 
        if(ppid == null || ppid == "")
            return -1;

        if(ppbody == null) ppbody = "";

        eng_lib.DshInitPpInfo(ref info, ppid, ppbody);

        return 0;
    }

    public int get(string ppid)
    { 
        return get_info(ppid);
    }

    int get_info(string ppid)
    { 
        free();

        TPP_INFO info = new TPP_INFO();
        int rc = eng_api.EngGetPpInfo(ppid, ref info);

        // On a negative rc the object stays as free() left it, with ppid and ppbody both "".
        if(rc >= 0)
        { 
            this.ppid = ppid;
            ppbody = body_to_string(info.ppbody, info.ppbody_fmt, info.ppbody_size);
            eng_lib.DshFreeTPP_INFO(ref info);
        }
 
        return rc;
    }

    // PPBODY (A, J, B はテキストとして, その他は値の文字列)
    static string body_to_string(IntPtr ptr, int fmt, int size)
    {
        if(ptr == IntPtr.Zero)
            return "";

        // A, J and B bodies are read as size bytes of ANSI text. Any other format goes to
        // DshLib.DshPtrToFmtDataString, which renders the values as a string.
        if(fmt == HSMS.ICODE_A || fmt == HSMS.ICODE_J || fmt == HSMS.ICODE_B)
            return Marshal.PtrToStringAnsi(ptr, size);

        return DshLib.DshPtrToFmtDataString(ptr, fmt, size);
    }

    public int delete(string ppid)
    {
        return eng_api.EngDelPpInfo(ppid);
    }

    public int get_id_list(string [] id_list, string [] name_list, int list_size)
    { 
        IntPtr list = new IntPtr();
        int rcode = eng_api.EngGetPpList(ref list);
        if(rcode == 0)
        { 
            rcode = DshIdList.StoreText_DLIST(list, id_list, name_list, list_size);
        }
        return rcode;
    }

    public void copy(ref DshPP dst)
    { 
        // dst is cleared and then given the same strings. Strings are immutable, so later changes
        // to either object do not affect the other.
        dst.free();

        dst.ppid = ppid;
        dst.ppbody = ppbody;
    }

    // PP の個数
    public int id_count
    {
        get
        {
            int count = eng_api.EngGetPpCount();
            // A negative engine result is reported as 0.
            if(count < 0) count = 0;
            return count;
        }
    }

    // S7F3, S7F6 : L,2 <PPID> <PPBODY>
    public int decode(ref DSHMSG smsg)
    { 
        free();

        int rc = -1;
        // The buffer is one byte longer than the whole message, so no single item can overrun it.
        // Both items are read into it in turn.
        IntPtr buf = Marshal.AllocCoTaskMem(smsg.length + 1);

        HSMS.D_InitItemGet(ref smsg);
        while(true)
        {
            // Reading the list header returns its item count, which must be 2.
            if(HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1) != 2)
                break;

            // PPID
            int n = HSMS.D_GetItemExtA(ref smsg, HSMS.ICODE_A, buf, smsg.length + 1);
            if(n < 0)
                break;
            ppid = Marshal.PtrToStringAnsi(buf, n);

            // PPBODY
            int fmt = smsg.next;
            n = HSMS.D_GetItemExtA(ref smsg, fmt, buf, smsg.length + 1);
            if(n < 0)
                break;
            ppbody = body_to_string(buf, fmt, n);

            rc = 0;
            break;
        }

        // Every break leads here, so the buffer is freed exactly once on success and on each
        // failure.
        Marshal.FreeCoTaskMem(buf);
        return rc;
    }

}
}

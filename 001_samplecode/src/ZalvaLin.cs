/*
 * Wraps an engine reached through eng_api and eng_lib, with holders for a carrier slot and for a
 * status variable, decoders that read a list of IDs out of a received message, an S7F3 sender, an
 * S16F28 responder, and containers for CJ command attributes. DshSV reads a variable's metadata
 * through EngGetSvInfo when given an ID and keeps its value buffers as unmanaged memory. Its typed
 * sets and checks are tested against the variable's format before the engine is called. Most
 * classes share one lifecycle: construction, Dispose and finalization each log through
 * DshDebug.OutLogN with the class's own first argument, and Dispose suppresses the finalizer so
 * cleanup runs once. DshCjAttr.copy builds a deep copy through the same add methods callers use,
 * and DshCjAttrList.add_attr relies on it.
 */
using System;
using System.Runtime.InteropServices;   // DLL support

namespace ZalvaLin
{
/// <summary>
/// Holds the identity of one slot and the material recorded in it. The properties only read and
/// write their backing fields, with no validation.
/// </summary>
public class DshCarSlot: IDisposable
{
    private int             e;
    public int state
    {
        set { e = value; }
        get { return e; }
    }

    private int             g;
    public int id
    {
        set { g = value; }
        get { return g; }
    }

    private string          k ;  // mid of material located
    public string mid
    {
        set { k = value; }
        get { return k; }
    }

    private string          l ;
    public string substid
    {
        set { l = value; }
        get { return l; }
    }

    private string          m;
    public string location
    {
        set { m = value; }
        get { return m; }
    }

    private bool                disposed = false;

    /// <summary>
    /// Leaves mid, substid and location null until clear or a setter runs; only the construction
    /// log is written.
    /// </summary>
    public DshCarSlot()
    {
        new_up();
    }

    /// <summary>
    /// Sets state to 0 and stores the four given values as passed, including null strings.
    /// </summary>
    public DshCarSlot(int slotid, string substid, string mid,string loc)
    {   state       = 0;
        id          = slotid;
	    this.substid = substid ;
		this.mid = mid ;
		location = loc;
		new_up();
    }

    /// <summary>
    /// Runs only when Dispose was never called, because Dispose suppresses finalization; in that
    /// case the log shows 0 from Dispose first and then -1 here.
    /// </summary>
    ~DshCarSlot()
    {
        Dispose();
        DshDebug.OutLogN(8 , -1 );
    }

    /// <summary>
    /// The disposed flag turns a second call into a no-op, so clear and the 0 log happen at most
    /// once per object.
    /// </summary>
    public void Dispose()
    {
        if(!disposed)
        {
            clear();
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(8 , 0 );
        }
    }

    private void new_up()
    {
        DshDebug.OutLogN(8 , 1 );
    }

    //** delete material info at slot
    public void clear()     
    {
    	// Empties the three material strings to "" rather than null, so readers after clear or
    	// Dispose get empty text; state and id keep their values.
    	mid = "";        
    	substid = "";        
    	location= "";    
    }
} 


/// <summary>
/// Represents one engine status variable by ID. init_info copies its metadata out of a TV_INFO, and
/// the set_value and check_value overloads push typed data back through EngSetSvVal and
/// EngCheckSvVal. valid records whether the last metadata read succeeded, and every set_value and
/// check_value overload returns -1 while it is false.
/// </summary>
public class DshSV:IDisposable
{
    public  uint    id = 0;
    public  bool    valid = false ;
    public  string  name;
    public  int     format = 0;
    public  int     size = 0;
    /// <summary>
    /// max_size and min_size start at 1 and are overwritten from TV_INFO only when EngGetSvInfo
    /// succeeds.
    /// </summary>
    public  int     max_size = 1;
    public  int     min_size = 1;
    /// <summary>
    /// These four pointers hold unmanaged memory from DshLib.PtrToFormatData or from the set_value
    /// path. free releases them with FreeCoTaskMem and resets them to IntPtr.Zero.
    /// </summary>
    public  IntPtr  value = IntPtr.Zero;
    public  IntPtr  nominal = IntPtr.Zero;
    public  IntPtr  max_value = IntPtr.Zero;
    public  IntPtr  min_value = IntPtr.Zero;
    public  string  units = "" ;        // DATA の単位

    public  int     lmt_state = 0;
    public  int     c_limitid = 0;
    public  int     lmt_dir   = 0;
    /// <summary>
    /// Assigned only for a non-zero format: a new DshLimit when TV_INFO reports limit IDs,
    /// otherwise null. A format of 0 leaves it untouched.
    /// </summary>
    private DshLimit    limit;      // リミット情報

    /// <summary>
    /// ceid_list and cename_list are allocated with this length, and only when it is positive.
    /// </summary>
    public  int                 ce_count;
    public  string[]            cename_list;
    public  uint[]              ceid_list;

    /// <summary>
    /// Filled only when format is 0, with the number of child variable IDs and their names;
    /// init_info resets the count to 0 first.
    /// </summary>
    public  int                 list_vcount ;
    public  uint[]              list_vid_list;
    public  string[]            list_vname_list;

    private bool                disposed = false;

    public DshSV()
    {
        new_up();
    }

    /// <summary>
    /// Loads the metadata for vid at once. Check valid afterwards, because a constructor cannot
    /// return the engine status.
    /// </summary>
    public DshSV(uint vid)
    {   init_info(vid);
        new_up();
    }

    ~DshSV()
    {
        Dispose();
        DshDebug.OutLogN(125 , -1 );
    }

    /// <summary>
    /// free runs only on the first call. The child list and CE arrays are managed arrays and are
    /// left to the garbage collector.
    /// </summary>
    public void Dispose()
    {
        if(!disposed)
        {
            free();
            GC.SuppressFinalize(this);
            disposed = true;
            DshDebug.OutLogN(125 , 0 );
        }
    }
    
    private void new_up()
    {
        DshDebug.OutLogN(125 , 1 );
    }

    /// <summary>
    /// Releases only the four value buffers; metadata, valid and the lists stay as they are.
    /// </summary>
    public void clear()
    {
        free();
    }    

    //**** SVデータ情報取得 (詳細)****
    private int init_info(uint vid)
    {   list_vcount = 0;
        // Returns EngGetSvInfo's status, or for a format of 0 the status of EngGetSvListVid, which
        // overwrites it. Every string and array is read from vinfo before DshFreeTV_INFO releases
        // it.
        id = vid;
        int         stat;
        TV_INFO     vinfo ;

        vinfo = new TV_INFO();

        // A negative status marks the object invalid and skips all copying, so fields from an
        // earlier read keep their values.
        stat =  eng_api.EngGetSvInfo(id, ref vinfo);
        if(stat >= 0)
        {   name     = Marshal.PtrToStringAnsi(vinfo.name);
            format   = vinfo.format;
            size     = vinfo.asize;
            max_size = vinfo.max_asize;
            min_size = vinfo.min_asize;

            // All four buffers are built with the same format and size, and free later releases
            // each one.
            value       = DshLib.PtrToFormatData(vinfo.val, format, size);
            nominal     = DshLib.PtrToFormatData(vinfo.nominal, format, size);
            max_value   = DshLib.PtrToFormatData(vinfo.max, format, size);
            min_value   = DshLib.PtrToFormatData(vinfo.min, format, size);
            
            if(format != 0)
            {   if(vinfo.limitid_count >0)
                {   limit = new DshLimit(id);
                }
                else
                {limit = null;
                }
            }
            else 
            {   uint[]  tmp ;
                // The scratch array caps the child list at 4096 IDs, and EngGetSvListVid is told
                // that capacity.
                tmp = new uint[4096];
                stat = eng_api.EngGetSvListVid( id, tmp, 4096 ) ;
                // A positive return is used as the number of IDs written. For example, 3 gives
                // list_vcount 3 and two arrays of length 3 filled from tmp[0..2]. Zero or a
                // negative value leaves the lists as they were.
                if(stat > 0)
                {   list_vcount = stat;
                    list_vid_list = new uint[stat];
                    list_vname_list = new string[stat];

                    for ( int i = 0 ; i < stat ; i++)
                    {   list_vid_list[i] = tmp[i];
                        // Each child is opened as a DshV only to copy its name and is disposed
                        // right after.
                        DshV    v2   = new DshV(list_vid_list[i])   ;
                        list_vname_list[i]= v2 . name;
                        v2 . Dispose() ;
                    }
                }
            }
            ce_count = vinfo.ce_count;
            if ( ce_count > 0 )
            {   ceid_list = new uint[ce_count]   ;
                cename_list = new string[ce_count]   ;
                int[]   buf_int = new int[ce_count]   ;
                IntPtr[]   buf_ptr = new IntPtr[ce_count];

                // The native ID array is copied as int and cast to uint one element at a time.
                // ce_name is read as an array of string pointers, and each is converted to a
                // managed string.
                Marshal.Copy ( vinfo.ceid, buf_int, 0, ce_count );
                Marshal.Copy ( vinfo.ce_name, buf_ptr, 0, ce_count );
                for ( int i = 0 ; i < ce_count ; i++ )
                {   ceid_list[i] = (uint)buf_int[i];
                    cename_list[i] = Marshal.PtrToStringAnsi(buf_ptr[i]);
                }
            }
            units = Marshal.PtrToStringAnsi( vinfo.units );

            // Runs after units and every other string have been converted, because those
            // conversions read pointers held in vinfo.
            eng_lib.DshFreeTV_INFO ( ref vinfo ) ;
            valid = true ;
        }
        else valid = false;

        return stat;
    }

    //*** SV ID取得 ***
    public int set_id(uint vid)
    {
        // Frees the current value buffers before reloading, so switching IDs does not leave the
        // old buffers allocated. It returns init_info's status and updates valid.
        free();
        return init_info(vid);
    }

    //*** データ開放 ***
    public void free()
    {   value = free_value(value);
        // Each pointer is replaced by free_value's result, IntPtr.Zero, so calling free twice
        // frees nothing the second time.
        nominal = free_value(nominal);
        max_value = free_value(max_value);
        min_value = free_value(min_value);
    }

    //*** データ開放実行 ***
    private IntPtr free_value(IntPtr data)
    {
        // Returns IntPtr.Zero after freeing and returns a zero pointer unchanged, so callers can
        // assign the result straight back.
        if(data != IntPtr.Zero)
        {   Marshal.FreeCoTaskMem(data);
            return IntPtr.Zero;
        }
        else return data;
    }

    //*** データセット実行 ***
    private int set_value(IntPtr val,int size)
    {   int         stat;
        // Every typed overload ends here. When EngSetSvVal returns 0, the old value buffer is
        // freed and val and size become current. When the status is negative, including the -1 set
        // for an invalid object, val is freed at the end.
        if (valid)
        {
            stat =  eng_api.EngSetSvVal(id, val, size);
            if(stat == 0)
            {   value = free_value(value);
                value = val;
                this.size = size;
            }
        }
        else
        {   stat = -1;
        }
        if(stat < 0  &&  val != IntPtr.Zero)
        {   Marshal.FreeCoTaskMem(val);
        }
        return stat;
    }

    //*** SVデータ設定（machin to machin)
    public int set_value(IntPtr val)
    {   int     strlen = 1;

        // Works out the element count: 0 for a null pointer, the ANSI string length for format 16,
        // and 1 otherwise. For example, a pointer to "AB" with format 16 gives 2. The private
        // overload stores or frees the buffer PtrToFormatData returns; val itself is never freed
        // here.
        if(!valid) return -1;
        else
        {   if(val == IntPtr.Zero)
            {   strlen = 0 ;
            }
            else if ( format == 16 )
            {   string      tmp;
                tmp = Marshal.PtrToStringAnsi(val);
                strlen = tmp.Length ;
            }
            return set_value( DshLib.PtrToFormatData( val , format , strlen ), strlen );
        }
    }

    //*** SVデータ設定（String on C# to machin)
    public int set_value(sbyte val)
    {
        // num_format_check is given the byte width of the C# type, here 1, and any non-zero result
        // rejects the call. The sbyte is widened to short before DataToPtr, while the element
        // count passed on stays 1.
        if(DshLib.num_format_check(format,1) != 0)  return -1;
        else return set_value(DshLib.DataToPtr((short)val),1);
    }
    public int set_value(byte val)
    {
        if(DshLib.num_format_check(format,1) != 0) return -1;
        else return set_value ( DshLib.DataToPtr(val),1);
    }
    public int set_value(bool val)
    {
        // Only format 9 is accepted. true becomes byte 1 and false byte 0, and the byte then also
        // passes the byte overload's width check.
        if(!valid || format != 9) return -1;
        else
        {   byte tbyt;
            tbyt = 0;
            if (val) tbyt = 1;
            return set_value(tbyt);
        }
    }
    public int set_value(short val)
    {
        if(DshLib.num_format_check(format,2) != 0) return -1;
        else return set_value(DshLib.DataToPtr(val), 1);
    }
    public int set_value(ushort val)
    {
        // The unsigned types are converted before DataToPtr: ushort to int here, uint to long, and
        // ulong cast to long. num_format_check still receives the original width, 2, 4 or 8.
        if(DshLib.num_format_check(format,2) != 0) return -1;
        else return set_value(DshLib.DataToPtr((int)val), 1);
    }
    public int set_value(int val)
    {
        if(DshLib.num_format_check(format,4) != 0) return -1;
        else return set_value(DshLib.DataToPtr(val), 1);
    }
    public int set_value(uint val)
    {
        if(DshLib.num_format_check(format,4) != 0) return -1;
        else return set_value(DshLib.DataToPtr((long)val), 1);
    }
    public int set_value(long val)
    {
        if(DshLib.num_format_check(format,8) != 0) return -1;
        else return set_value(DshLib.DataToPtr(val), 1);
    }
    public int set_value(ulong val)
    {
        if(DshLib.num_format_check(format,8) != 0) return -1;
        else return set_value(DshLib.DataToPtr((long)val), 1);        
    }
    public int set_value(float val)
    {
        // float and double are matched by exact format code rather than through num_format_check.
        if (format != 36) return -1;
        else return set_value(DshLib.DataToPtr(val), 1);
    }
    public int set_value(double val)
    {
        if (format != 32) return -1;
        else return set_value(DshLib.DataToPtr(val), 1);
    }
    public int set_value(string val)
    {   if((format != 16)  &&
           (format != 17 ) ) return -1;
        else
        {   IntPtr  buf;
            // A null string is sent as an empty one, so a buffer is still allocated and the size
            // passed is 0.
            if(val == null) val = "";
            buf = Marshal.StringToCoTaskMemAnsi(val);
            // The size passed is the character count, so "ABC" gives 3. The private overload then
            // either stores or frees the buffer.
            return set_value(buf ,val.Length);      
        }
    }

    // **** SVデータチェック実行 ****
    private int do_check_value(IntPtr val)
    {
        // Checks a temporary buffer against the variable using the stored size field, then frees
        // the buffer whatever the result.
        int result;
        result = eng_api.EngCheckSvVal(id, val, size);
        Marshal.FreeCoTaskMem(val);
        return result;
    }

    //*** SVデータチェック (machin to machin)
    public int check_value(IntPtr val)
    {
        // Unlike the typed overloads, this passes the caller's buffer straight through and does
        // not free it.
        if(!valid) return -1;
	else return eng_api.EngCheckSvVal(id, val, size);
    }

    public int check_value(sbyte val)
    {
        // Each typed check accepts exactly one format code instead of a width test. A mismatch or
        // an invalid object returns -1 before anything is allocated.
        if(!valid || format != 25) return -1;
        else return do_check_value(DshLib.DataToPtr((short)val));
    }
    public int check_value(byte val)
    {
        if(!valid || format != 41) return -1;
        else  return do_check_value ( DshLib.DataToPtr(val) ) ;
    }
    public int check_value(bool val)
    {
        if(!valid || format != 9) return -1;
        else
        {   byte tbyt;
            tbyt = 0;
            if (val) tbyt = 1;
            return do_check_value(DshLib.DataToPtr(tbyt));
        }
    }
    public int check_value(short val)
    {
        if(!valid || format != 26) return -1;
        else    return do_check_value ( DshLib.DataToPtr(val) ) ;
    }
    public int check_value(ushort val)
    {
        // && binds tighter than ||, so this reads !valid || (format != 42 && format != 26), and
        // either of the two codes is accepted.
        if(!valid || format != 42 && format != 26) return -1;
        else    return do_check_value(DshLib.DataToPtr((int)val));
    }
    public int check_value(int val)
    {
        if(!valid || format != 28) return -1;
        else    return do_check_value ( DshLib.DataToPtr(val) ) ;
    }
    public int check_value(uint val)
    {
        if(!valid || format != 44) return -1;
        else     return do_check_value ( DshLib.DataToPtr((long)val) ) ;
    }
    public int check_value(long val)
    {
        if(!valid || format != 24) return -1;
        else    return do_check_value ( DshLib.DataToPtr(val) ) ;
    }
    public int check_value(ulong val)
    {
        if(!valid || format != 40) return -1;
        else    return do_check_value ( DshLib.DataToPtr((long)val) ) ;
    }
    public int check_value(float val)
    {
        if(!valid || format != 36) return -1;
        else    return do_check_value ( DshLib.DataToPtr(val) ) ;
    }
    public int check_value(double val)
    {
        if(!valid || format != 32) return -1;
        else    return do_check_value ( DshLib.DataToPtr(val) ) ;
    }
    public int check_value(string val)
    {   int     stat;

        if(!valid || (format != 16  &&
                    format != 17 ) ) return -1;
        else
        {   if(val == null) val = "";
            IntPtr  buf ;
            buf = Marshal.StringToCoTaskMemAnsi(val);
            // Strings are checked with their own length rather than the stored size, and the
            // buffer is freed right after the engine call.
            stat = eng_api.EngCheckSvVal(id, buf, val.Length);
            Marshal.FreeCoTaskMem(buf);
            return stat;
        }
    }

    //*** SVのID個数取得 ***
    public int id_count
    {   get
        {   int stat;
            stat = eng_api.EngGetSvCount();
            // A negative engine status is reported as a count of 0.
            if(stat < 0) stat = 0;
            return stat;
        }
    }

    //**リスト取得
    public int get_id_list(uint[] id_list, string[] name_list, int list_size)
    {   int stat;
        IntPtr dlist_ptr ;

        // リストデータを得る
        dlist_ptr = new IntPtr();               //top of list to receive SV ID et al.
        // EngGetSvList fills dlist_ptr with the head of the ID list. Only a status of exactly 0
        // leads to StoreBIN_DLIST, which fills the caller's arrays within list_size, and its
        // result is returned.
        stat =  eng_api.EngGetSvList(ref dlist_ptr);
        if(stat == 0)
        {   stat = DshIdList.StoreBIN_DLIST(dlist_ptr, id_list, name_list, list_size);
        }
        return stat;
    }

}   // class DshSV

    //** S1F3デコードクラス
    public class class_s1f3_decoder
    {
        /// <summary>
        /// Every ID is read with item format 44. id_list stays null until a message with at least
        /// one item is decoded.
        /// </summary>
        public  uint[]          id_list = null ;
        public  int             count = 0;
        public  int             format = 44;
        public class_s1f3_decoder()  {}
        public int decode(ref DSHMSG smsg)
        {   int         i, stat;

            count = 0 ;
            // Prepares the message for the D_GetItem calls that follow, and runs on every decode.
            HSMS.D_InitItemGet(ref smsg);

            //* counting!!
            count = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 0);

            // The first D_GetItem, given format 0, no buffer and length 0, supplies the item
            // count. A count of 0 or less returns 0 and leaves id_list untouched. Any later read
            // that does not report exactly one item returns -1, with earlier slots filled and
            // count left at the full number.
            if(count > 0)
            {   id_list = new uint[count];
                for(i = 0; i < count; i++)
                {   stat = HSMS.D_GetItem(ref smsg, format, ref id_list[i], 1);
                    if(stat != 1) return -1;
                }
            }
            return 0;
        }
    }   // class s1f3_decoder

    //** S1F-11デコードクラス
    public class class_s1f11_decoder
    {
        public  uint[]          id_list = null ;
        public  int             count = 0;
        public  int             format = 44;
        public class_s1f11_decoder()    {}
        /// <summary>
        /// Decodes exactly as class_s1f3_decoder does: the count comes from a zero-length
        /// D_GetItem, then one uint per item with format 44, returning -1 on the first short read.
        /// </summary>
        public int decode(ref DSHMSG smsg)
        {   int         i, stat;

            count = 0 ;
            HSMS.D_InitItemGet(ref smsg);

            //* counting!!
            count = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 0);

            if(count > 0)
            {   id_list = new uint[count];
                for(i = 0; i < count; i++)
                {   stat = HSMS.D_GetItem(ref smsg, format, ref id_list[i], 1);
                    if(stat != 1) return -1;
                }
            }
            return 0;
        }
    }   // class s1f11_decoder

    //**STR  S7F3送信クラス
    public class DshS7F3Send:IDisposable
    {   public   DshPP               pp_class;
        private     bool                disposed = false;

        /// <summary>
        /// The delegate handed to EngSendS7F3 is kept in a static field so it stays reachable while
        /// native code may call it. All instances share it, and the state for each send travels
        /// through the context pointer instead.
        /// </summary>
        static  eng_api.CallbackS7F3Ptr cback_s7f3 = new eng_api.CallbackS7F3Ptr ( callback_S7F3 ) ;   // STATIC!!
        /// <summary>
        /// Holds the handle pointer of the most recent asynchronous send, and each send overwrites
        /// it. The callback frees the handle it receives, not this field.
        /// </summary>
        private IntPtr              save_ptr;
        /// <summary>
        /// Pairs a callback with its user parameter; one is boxed into a GCHandle for each
        /// asynchronous send.
        /// </summary>
        public struct TS7F3_para_save
        {
            public UInt32                               upara;
            public DshCallback.callback_s7f3            callback;
        }
        private TS7F3_para_save     save = new TS7F3_para_save();

        /// <summary>
        /// Starts with an empty DshPP, which set_ppinfo or send(ppid, ...) fills before sending.
        /// </summary>
        public DshS7F3Send()
        {
            pp_class = new DshPP() ;
            new_up();
        }

        /// <summary>
        /// Copies pclass into a freshly created DshPP, so pp_class is a separate object from the
        /// caller's.
        /// </summary>
        public DshS7F3Send (ref DshPP pclass)
        {   pp_class = new DshPP() ;
            pclass . copy ( ref pp_class ) ;
            new_up();
        }

        ~DshS7F3Send()
        {   Dispose();
            DshDebug.OutLogN(111, -1);
        }

        /// <summary>
        /// Disposes pp_class and sets it to null, after which send_S7F3 returns -1.
        /// </summary>
        public void Dispose()
        {
            if(!disposed)
            {   if ( pp_class != null) pp_class.Dispose() ;
                pp_class = null;
                GC.SuppressFinalize(this);
                disposed = true;
                DshDebug.OutLogN(111, 0);
            }
        }

        private void new_up()
        {   DshDebug.OutLogN(111, 1);
        }

        //***PP情報設定
        //* PPID, PP-ECSインデックスを設定する
        public void set_ppinfo(ref DshPP info)
        {
            // Only ppid and ppbody are taken over from info, by plain assignment.
            pp_class . ppid = info . ppid ;
            pp_class . ppbody = info . ppbody ;
        }

        //***S7F3 送信
        //** PPID文字列指定
        public int send(string ppid, ref int ackc7, DshCallback.callback_s7f3 callback , uint upara)//REFFLAGS!!
        {   DshPP   pp2 = new DshPP(ppid);
            // An empty ppid on the new DshPP rejects the call with -1 before pp_class changes.
            // Otherwise its ppid and ppbody are taken into pp_class and the temporary is disposed.
            if  ( pp2 . ppid == "" ) return -1 ;
            set_ppinfo ( ref pp2 );
            pp2.Dispose();
            return send_S7F3(ref ackc7, callback, upara);   //REFFLAGS!!;
        }
        //** PPID指定無し
        public int send(ref int ackc7, DshCallback.callback_s7f3 callback , uint upara)//REFFLAGS!!
        {
            return send_S7F3(ref ackc7 , callback , upara);   //REFFLAGS!!
        }

        // for internal use
        public int send_S7F3(ref int ackc7, DshCallback.callback_s7f3 callback , uint upara)//REFFLAGS!!
        {   int                 stat;

            // A disposed sender has no pp_class and fails here, before any handle is allocated.
            if(pp_class == null) return -1;

            // to save callback , and to pass unuque parameter
            save.callback = callback ;
            save.upara    = upara;
            // Alloc boxes a copy of the save struct, so the handle carries this call's callback
            // and upara even if a later send changes save.
            GCHandle h = GCHandle.Alloc ( save ) ;
            save_ptr = GCHandle.ToIntPtr ( h ) ;
    
            // prepare TPP_INFO
            TPP_INFO    pmsg = new TPP_INFO();
            // prepare fills pmsg from pp_class. On failure the handle is freed at once, because
            // EngSendS7F3 is never called and no callback can receive it.
            stat = pp_class.prepare(ref pmsg);
            if(stat < 0)
            {   h.Free () ;
                return stat;
            }

            // send S7F3
            stat = eng_api.EngSendS7F3 ( ref pmsg, ref ackc7 , cback_s7f3 , save_ptr ) ;
            // pmsg is released whatever EngSendS7F3 returned.
            eng_lib.DshFreeTPP_INFO ( ref pmsg ) ;

            // On a negative status the handle is freed here. Otherwise it stays allocated for
            // callback_S7F3 to free.
            if ( stat < 0 ) h.Free () ;
            return stat;
        }

        /// <summary>
        /// Called with the context pointer from send_S7F3. It recovers the handle, unboxes the
        /// saved pair, calls the user's callback with end_status, ackc7 and upara, then frees the
        /// handle and returns 0.
        /// </summary>
        static private int callback_S7F3(int end_status, ref int ackc7, IntPtr save_ptr)
        {   GCHandle sh = GCHandle.FromIntPtr ( save_ptr ) ;
            TS7F3_para_save savep = ( TS7F3_para_save ) sh.Target ;
            //** call user func.
            savep . callback ( end_status , ref ackc7 , savep.upara ) ;
            sh.Free () ;
            return 0 ;
        }

        //*** S7F3 同期送信
        //** PPID指定有り
        public int send_wait(string ppid, ref int ackc7)
        {   DshPP   pp2 = new DshPP(ppid)   ;
            if ( pp2 . ppid == "" ) return -1 ;
            set_ppinfo ( ref pp2 );
            pp2.Dispose();
            return send_wait(ref ackc7);            	
        }

        //** PPID指定無し
        public int send_wait(ref int ackc7)
        {   int                 stat;

            // Passes no callback and a zero context, so no handle is allocated; ackc7 goes to
            // EngSendS7F3 by reference.
            TPP_INFO    pmsg = new TPP_INFO();

            stat = pp_class.prepare(ref pmsg);
            if(stat < 0) return stat;
            
            // send S7F3
            stat = eng_api.EngSendS7F3 ( ref pmsg, ref ackc7 , null , IntPtr.Zero ) ;
            eng_lib.DshFreeTPP_INFO ( ref pmsg ) ;

            return stat;
        }
    }   // class DshS7F3Send

    /// <summary>
    /// Builds and sends an S16F28 reply from the fields of a DshS16F27Rsp. prmsg and the 4096-byte
    /// text buffer are reused by every response call on the instance.
    /// </summary>
    public class DshS16F28Response:IDisposable
    {
        private DSHMSG              prmsg = new DSHMSG () ;       //response message
        private byte[]              text_ptr = new byte [ 4096 ];
        private bool                disposed = false;

        public DshS16F28Response()
        {
            new_up();
        }

        ~DshS16F28Response()
        {   Dispose();
            DshDebug.OutLogN(89, -1);
        }

        /// <summary>
        /// Only ends finalization and logs; nothing is released here.
        /// </summary>
        public void Dispose()
        {
            if(!disposed)
            {   GC.SuppressFinalize(this);
                disposed = true;
                DshDebug.OutLogN(89, 0);
            }
        }

        private void new_up()
        {   DshDebug.OutLogN(89, 1);
        }

        //* response with response parameters
        public int response(uint trid, ref DshS16F27Rsp rsp_class)
        {
            // HSMS Send message preparation
            eng_lib.DshSetupMsgForSend ( ref(prmsg) , 16, 28 , 0,
                           text_ptr , 4096 );
            // Error Info." initialization
            TCJ_CMD_ERR_INFO    ei = new TCJ_CMD_ERR_INFO();
            // The error info is filled from rsp_class's acka, err_flag, errcode and errtext.
            // DshMakeS16F27Response then writes it into prmsg, given text_ptr and its 4096-byte
            // length.
            eng_lib.DshInitTCJ_CMD_ERR_INFO ( ref(ei), rsp_class.acka, rsp_class.err_flag ,
                           rsp_class.errcode ,  rsp_class.errtext);
            // CJ Command' response message structure preparation
            eng_lib.DshMakeS16F27Response ( ref(ei) ,  ref(prmsg) ,
                          text_ptr , 4096 );

            //Send response
            int ret = eng_lib.DshResponseSxFy ( trid, ref(prmsg) , callback_def.cback_rsp );
            // The error info is freed only after wait_rsp_sent returns for trid. The
            // DshResponseSxFy status is what the method returns.
            DshEngine . wait_rsp_sent ( trid ) ;
            eng_lib . DshFreeTCJ_CMD_ERR_INFO ( ref ei ) ;

            return ret;
        }
    }   // DshS16F28Response

    //*** CJ Commandクラス
    public class DshCjAttr:IDisposable
    {
        /// <summary>
        /// One attribute of a CJ command, made of a name and index, a number or string value, and
        /// list objects that certain indexes use. attrid and attr_index are two forms of the same
        /// attribute, and the constructors derive each from the other through eng_lib.
        /// </summary>
        public  string                      attrid;
        public  int                         attr_index;
        public  int                         num_data;               // num data, enum data , or flag
        public  string                      str_data ;              // string data

        // RecipeSpec
        public  int                         status_count;
        /// <summary>
        /// The three arrays are grown one element at a time by the add methods. status_count,
        /// spec_count and proc_count give how many leading entries are set, which can be fewer than
        /// the array length after create_obj.
        /// </summary>
        public  DshMaterialOutStatus[]      mtrl_out_status;

        // PauseEvent
        public  int                         spec_count;
        public  DshMaterialOutSpec[]        mtrl_out_spec;

        // ProcessingControlSpec
        public  int                         proc_count;
        public  DshProcControlSpec[]        proc_control_spec;

        /// <summary>
        /// make creates all three in every constructor. clear and Dispose set them to null, and
        /// init_PrjStateList, init_PauseEvent and init_Text create them again.
        /// </summary>
        public  DshPrjStateList             prj_state_list = null;
        public  DshPauseEvent               pause_event = null;
        public  DshTextList                 text_list = null;

        private bool                        disposed = false;

        public DshCjAttr()
        {   make() ;
            new_up();
        }

        /// <summary>
        /// The index is looked up from the name, and create_obj then sets up the object that index
        /// uses.
        /// </summary>
        public DshCjAttr(string attrid)
        {   make() ;
            this.attrid = attrid;
            attr_index = eng_lib.DshGetCjObjAttrIdIndex(attrid);
            create_obj(attr_index);
            new_up();
        }

        /// <summary>
        /// The name comes from get_attrid_from_index, followed by the same create_obj step.
        /// </summary>
        public DshCjAttr(int attr_index)
        {   make() ;
            this.attr_index = attr_index;
            attrid = get_attrid_from_index(attr_index);
            create_obj(attr_index) ;
            new_up();
        }

        private void make ()
        {   prj_state_list = new DshPrjStateList()  ;
            pause_event = new DshPauseEvent()   ;
            text_list = new DshTextList()  ;
        }

        ~DshCjAttr()
        {
            Dispose();
            DshDebug.OutLogN(13, -1) ;
        }

        /// <summary>
        /// Disposes each counted element, empties the three arrays and drops the three list objects
        /// without disposing them.
        /// </summary>
        public void Dispose()
        {
            int i;
            if(!disposed)
            {   for(i = 0; i < status_count; i++)
                {   mtrl_out_status[i].Dispose();
                }
                status_count = 0;
                Array.Resize<DshMaterialOutStatus>(ref mtrl_out_status , 0 );

                for(i = 0; i < spec_count; i++)
                {   mtrl_out_spec[i].Dispose();
                }
                spec_count = 0;
                Array.Resize<DshMaterialOutSpec>(ref mtrl_out_spec , 0 );

                for(i = 0; i < proc_count; i++) proc_control_spec[i].Dispose();
                proc_count = 0;
                Array.Resize<DshProcControlSpec>(ref proc_control_spec , 0 );

                if(prj_state_list != null)
                {   prj_state_list = null ;
                }
                if(pause_event != null)
                {   pause_event = null ;
                }
                if(text_list != null) 
                {   text_list = null ;
                }

                GC.SuppressFinalize(this);
                disposed = true;
                DshDebug.OutLogN(13, 0) ;
            }
        }

        private void new_up()
        {   DshDebug.OutLogN(13, 1) ;
        }

        /// <summary>
        /// Works like Dispose but calls free or clear on each element instead of Dispose.
        /// Afterwards the counts are 0, the arrays are empty and the three list objects are null.
        /// </summary>
        private void free()
        {   int i;
            for(i = 0; i < status_count; i++)
            {   mtrl_out_status[i].free();
            }
            status_count = 0;
            Array.Resize<DshMaterialOutStatus>(ref mtrl_out_status , 0 );

            for(i = 0; i < spec_count; i++)
            {   mtrl_out_spec[i].free();
            }
            spec_count = 0;
            Array.Resize<DshMaterialOutSpec>(ref mtrl_out_spec , 0 );

            for(i = 0; i < proc_count; i++) proc_control_spec[i].clear();
            proc_count = 0;
            Array.Resize<DshProcControlSpec>(ref proc_control_spec , 0 );

            if(prj_state_list != null)	
            {   prj_state_list = null ;
            }
            if(pause_event != null)
            {   pause_event = null ;
            }
            if(text_list != null)
            {   text_list = null ;
            }
        }

        public void clear()
        {
            free();
        }

        //***オブジェクト属性生成関数
        //* 引数としてCJObj属性のインデックスを指定
        private void create_obj(int attr_index)
        {   switch(attr_index)
            {   case 0:
                case 3:
                            // No Object
                            break;
                // Indexes 1 and 2 get a fresh text list. 4, 5 and 7 get a one-element array with a
                // null entry while the count stays 0, so the first add call resizes to length 1
                // and fills index 0. 6 and 9 get a new pause event or state list, and all other
                // indexes create nothing.
                case 1:
                case 2:
                            text_list = null ;
                            text_list = new DshTextList()   ;
                            break;
                case 4:
                            mtrl_out_status = new DshMaterialOutStatus[1];
                            break;
                case 5:
                            mtrl_out_spec = new DshMaterialOutSpec[1];
                            break;
                case 6:
                            if(pause_event != null) pause_event = null;
                            pause_event = new DshPauseEvent()   ;
                            break;
                case 7:
                            proc_control_spec = new DshProcControlSpec[1];
                            break;
                case 8:
                case 10:
                case 11:
            			    break ;
                case 9:
                            prj_state_list = null ;
                            prj_state_list = new DshPrjStateList()  ;
                            break;
                default:
                 			break;
            }
        }

        //***設定関数
        //* 文字列データの設定
        public void set_string(string data)
        {   str_data = data;
        }
        //* 数値データの設定
        public void set_num(int data)
        {   num_data = data;
        }

   
        //***MaterialOutStatus関連 設定関数***
        //* status count,搬送先キャリアIDの設定
        public void add_MaterialOutStatus(string carid, int status)
        {   // expand
            // Grows the array by one and fills the new last slot. For example, with status_count 2
            // the array becomes length 3, index 2 gets the carrier ID and status, and the count
            // becomes 3. A missing car_slot is created before set_carid.
            Array.Resize<DshMaterialOutStatus> ( ref mtrl_out_status , status_count + 1 ) ;
            mtrl_out_status[status_count] = new DshMaterialOutStatus();
            mtrl_out_status[status_count].set_status(status);
            if(mtrl_out_status[status_count].car_slot == null)
            {   mtrl_out_status[status_count].car_slot = new DshCjCarSlotList() ;
            }
            mtrl_out_status[status_count].car_slot.set_carid(carid);
            status_count++;
        }
        //* スロットIDの設定
        public int add_slot(int index, int slotid)    // carslot count is hard
        {   if(index >= status_count ) return -1;
            // Indexes at or beyond status_count are rejected with -1. The slot ID is appended to
            // that entry's carrier slot list, which is created first if missing.
            if(mtrl_out_status[index].car_slot == null)
            {   mtrl_out_status[index].car_slot = new DshCjCarSlotList() ;
            }
            mtrl_out_status[index].car_slot.add_slotid (slotid);
            return 0;
        }


        //**MaterialOutSpec関連 設定関数***
        //* 搬送元キャリアIDと搬送先キャリアIDの設定
        public void add_MaterialOutSpec(string src_carid, string dst_carid)
        {   // expand
            // Each new entry gets a source and a destination carrier slot list, created if
            // missing, and the two carrier IDs are set in that order.
            Array.Resize<DshMaterialOutSpec> ( ref mtrl_out_spec , spec_count+1 ) ;
            mtrl_out_spec[spec_count] = new DshMaterialOutSpec();
            if ( mtrl_out_spec[spec_count].src_car_slot == null )
            {	mtrl_out_spec[spec_count].src_car_slot = new DshCjCarSlotList();
            }
            mtrl_out_spec[spec_count].src_car_slot.set_carid(src_carid);
            if ( mtrl_out_spec[spec_count].dst_car_slot == null )
            {	mtrl_out_spec[spec_count].dst_car_slot = new DshCjCarSlotList();
            }
            mtrl_out_spec[spec_count].dst_car_slot.set_carid(dst_carid);
            spec_count++;
        }
        //* 各スロットIDの設定
        public int add_src_slot(int index, int slotid)    // carslot count is hard
        {   if(index >= spec_count) return -1 ;
            // As in add_slot, indexes at or beyond spec_count return -1; this method appends to
            // the source list.
            if ( mtrl_out_spec[index].src_car_slot == null )
            {   mtrl_out_spec[index].src_car_slot = new DshCjCarSlotList() ;
            }
            mtrl_out_spec[index].src_car_slot.add_slotid( slotid ) ;
            return 0;
        }
        public int add_dst_slot(int index, int slotid)    // carslot count is hard
        {
            // Same rule as add_src_slot, but the slot ID goes to the destination list.
            if(index >= spec_count) return -1;
            if ( mtrl_out_spec[index].dst_car_slot == null )
            {   mtrl_out_spec[index].dst_car_slot = new DshCjCarSlotList() ;
            }
            mtrl_out_spec[index].dst_car_slot.add_slotid( slotid ) ;
            return 0;
        }


        //**PC_Spec設定関数***
        //* プロセスジョブオブジェクト-ID設定
        public void add_prj_proc(string prjid)
        {   Array.Resize<DshProcControlSpec> (ref proc_control_spec , proc_count+1);
            // The post-increment stores the new spec at the old count and then raises the count by
            // one.
            proc_control_spec[proc_count++] = new DshProcControlSpec(prjid);
        }
        //Force initialization of ProcessingControlSpec
        //* プロセスジョブオブジェクト-ID初期化
        public int init_prj_proc(int index, string prjid)
        {   if(index >= proc_count) return -1 ;
            // Replaces the entry at index with a new spec for prjid; indexes at or beyond
            // proc_count return -1.
            proc_control_spec[index] = new DshProcControlSpec( prjid );
            return 0;
        }


        //**Create target Objects at setting
        //* ProcessJobStateList Class生成
        public void init_PrjStateList()
        {   prj_state_list = null     ;
            prj_state_list  = new DshPrjStateList() ;
        }
        //* ProcessJobPauseEvent Class生成
        public void init_PauseEvent()
        {   if(pause_event != null) pause_event = null   ;
            pause_event  = new DshPauseEvent()   ;
        }
        //* Text Class生成
        public void init_Text()
        {   if(text_list != null) text_list.Dispose();
            // init_Text disposes the current text list before replacing it, while
            // init_PrjStateList and init_PauseEvent only drop their reference.
            text_list = new DshTextList() ;
        }


        //**Set single attribute's data direct way 
        //* PLEASE Set RIGHT DATA for target ATTRID , BUT THIS CLASS WON'T CHECK  !!!
        //* label and string data (encode is Ascii)
        //*　属性IDと文字列データを設定する、このクラスの責任で正しいデータのセットが行われているか判定できるようにすること
        public void set_string_attr ( int attr_index , string value )
        {   if (value == null)  value = "";
            // A null value becomes empty. attrid, attr_index and str_data are all replaced, so the
            // attribute is relabelled as well as given data.
            attrid = get_attrid_from_index(attr_index);
            this.attr_index = attr_index ;
            this.str_data = value;
        }
        //* No label and string data (encode is Ascii)
        //*　属性ID無しで文字列データを設定する
        public void set_string_attr ( string value )
        {   if (value == null)  value = "";
            this.str_data = value;
        }
        //*　label and numeric data
        //* 属性IDと数値データを設定する
        public void set_num_attr   ( int attr_index , int value )
        {
            // Relabels attrid from the index and sets num_data; the stored attr_index keeps its
            // value.
            attrid = get_attrid_from_index(attr_index);
            this.num_data = value;
        }
        //* No label but numeric data
        //*　属性ID無しで数値データを設定する
        public void set_num_attr   ( int value )
        {
            this.num_data = value;
        }

        
        //attribute id by index
        //* 属性インデックスから属性IDを獲得する
        public static string get_attrid_from_index(int index)
        {   IntPtr      res;
            // Converts the engine's ANSI pointer to a managed string; the pointer itself is not
            // freed here.
            res = eng_lib.DshGetCjObjAttrIdByIndex(index);
            return Marshal.PtrToStringAnsi (  res ) ;
        }  
        
        
        //* 内容をコピーする
        public void copy(ref DshCjAttr dst)
        {   int     i, j, k;         // temporal index

            // Clearing dst first sets its counts to 0 and its list objects to null, so the add
            // methods start at index 0, and a list object missing here stays null in dst.
            dst.clear();

            // copy primitive type data
            dst.attrid     = attrid;
            dst.attr_index = attr_index;
            dst.num_data   = num_data;
            dst.str_data   = str_data;

            dst.attrid     = attrid;
            dst.mtrl_out_status     = new DshMaterialOutStatus[status_count];
            dst.mtrl_out_spec       = new DshMaterialOutSpec[spec_count];
            dst.proc_control_spec   = new DshProcControlSpec[proc_count];

            ///// copy class type data
            // copy recipe_spec class array
            for(i = 0; i < status_count; i++)
            {   dst.mtrl_out_status[i] = new DshMaterialOutStatus();
                // A missing carrier slot list on the source is created empty on the source itself
                // so that carid and slot_count can be read, which means copy can change the
                // source.
                if ( mtrl_out_status[i].car_slot == null ) mtrl_out_status[i].car_slot = new DshCjCarSlotList() ;
                // add_MaterialOutStatus appends at dst.status_count with the carrier ID and
                // status, and the slot IDs are then appended one by one.
                dst.add_MaterialOutStatus(mtrl_out_status[i].car_slot.carid, mtrl_out_status[i].status);

                for(j = 0; j < mtrl_out_status[i].car_slot.slot_count; j++)
                {   dst.mtrl_out_status[i].car_slot.add_slotid(mtrl_out_status[i].car_slot.slotid_list[j]);
                }
            }
            // The count is set explicitly to the source's count once the loop ends.
            dst.status_count = status_count;

            // copy pause_spec class array
            for(i = 0; i < spec_count; i++)
            {   dst.mtrl_out_spec[i] = new DshMaterialOutSpec() ;
                if ( mtrl_out_spec[i].src_car_slot == null ) mtrl_out_spec[i].src_car_slot = new DshCjCarSlotList() ;
                dst.add_MaterialOutSpec(mtrl_out_spec[i].src_car_slot.carid, 
                                        mtrl_out_spec[i].dst_car_slot.carid);

                for(j = 0; j < mtrl_out_spec[i].src_car_slot.slot_count; j++)
                {   dst.add_src_slot(i, mtrl_out_spec[i].src_car_slot.slotid_list[j]);
                }
                for(j = 0; j < mtrl_out_spec[i].dst_car_slot.slot_count; j++)
                {   dst.add_dst_slot(i, mtrl_out_spec[i].dst_car_slot.slotid_list[j]);
                }
            }
            dst.spec_count  = spec_count;

            // copy pc_spec class array
            for(j = 0; j < proc_count; j++)
            {   dst.proc_control_spec[j] = new DshProcControlSpec(proc_control_spec[j].prjobid); 

                // For each process spec, dst's rule arrays are sized to the source counts. Then
                // each rule's name or status, format, size and value is passed to add_control_rule
                // or add_output_rule.
                k = proc_control_spec[j].control_rule_list.count;
                Array.Resize<DshObjPara> ( ref dst.proc_control_spec[j].control_rule_list.control_list , k ) ;
                for(i = 0; i < k; i++)
                { dst.proc_control_spec[j].add_control_rule(proc_control_spec[j].control_rule_list.control_list[i].name,
                                                           proc_control_spec[j].control_rule_list.control_list[i].format,
                                                           proc_control_spec[j].control_rule_list.control_list[i].size,
                                                           proc_control_spec[j].control_rule_list.control_list[i].value);
                }

                k = proc_control_spec[j].output_rule_list.count;
                Array.Resize<DshStatusPara> ( ref dst.proc_control_spec[j].output_rule_list.output_list , k ) ;
                for(i = 0; i < k; i++)
                { dst.proc_control_spec[j].add_output_rule(proc_control_spec[j].output_rule_list.output_list[i].status,
                                                          proc_control_spec[j].output_rule_list.output_list[i].format,
                                                          proc_control_spec[j].output_rule_list.output_list[i].size,
                                                          proc_control_spec[j].output_rule_list.output_list[i].value);
                }
            }
            dst.proc_count = proc_count;

            // copy target class
            if(prj_state_list != null)
            {	dst.prj_state_list = new DshPrjStateList()  ;       // RESET NEW							
                // Each list object is copied into a new instance in dst only when the source has
                // one.
                prj_state_list.copy(ref dst.prj_state_list);
            }
            if(pause_event != null)
            {	dst.pause_event = new DshPauseEvent()  ;            // RESET NEW
                pause_event.copy(ref dst.pause_event);
            }
            if(text_list != null)
            {
				dst.text_list = new DshTextList()  ;                // RESET NEW
                text_list.copy(ref dst.text_list);
            }
        }
    }   // class DshCjAttr


    /// <summary>
    /// An ordered list of attributes, where each entry is a deep copy made by add_attr and count
    /// tracks the entries in use.
    /// </summary>
    public class DshCjAttrList:IDisposable
    {
        public  int             count;
        public  DshCjAttr[]     list;
        private bool                disposed = false;

        public DshCjAttrList()
        {
            new_up();
        }

        ~DshCjAttrList()
        {
            Dispose();
            DshDebug.OutLogN(14, -1) ;
        }

        public void Dispose()
        {   int i;
            // Disposes each counted entry and sets count to 0, leaving the array itself in place.
            if(!disposed)
            {   for(i = 0; i < count; i++) 
                {   list[i].Dispose();
                }
                count = 0;
                GC.SuppressFinalize(this);
                disposed = true;
                DshDebug.OutLogN(14, 0) ;
            }
        }

        private void new_up()
        {   DshDebug.OutLogN(14, 1) ;
        }

        /// <summary>
        /// Clears each entry, empties the array and sets count to 0, so the list stays usable for
        /// add_attr.
        /// </summary>
        public void clear()
        {   int i;
            for(i = 0; i < count; i++)
            {   list[i].clear();
            }
            count = 0;
            Array.Resize<DshCjAttr>(ref list , 0 );
        }

        public void add_attr(ref DshCjAttr attr)
        {   //expand
            // Grows the array by one and copies attr into a new DshCjAttr at the end. For example,
            // with count 2 the array becomes length 3, list[2] receives the copy and count becomes
            // 3. The caller keeps attr.
            Array.Resize<DshCjAttr>(ref list , count+1 );
            list[count] = new DshCjAttr();
            attr.copy(ref list[count++]);
        }
    }   // class DshCjAttrList


    //* for proc spec.
    public class DshStatusPara:IDisposable
    {
        /// <summary>
        /// One output rule for a process spec: a status code with a formatted value whose unmanaged
        /// buffer comes from set_para and is released by free.
        /// </summary>
        public int              status;     // OURS, WAIT ,FINL
        public int              format;
        public int              size;
        public IntPtr           value;
        private bool                disposed = false;

        public DshStatusPara()
        {
            new_up();
        }

        /// <summary>
        /// Stores the fields through set_para, so value holds the pointer PtrToFormatData returns
        /// rather than the argument.
        /// </summary>
        public DshStatusPara(int status, int format, int size, IntPtr value)
        {   set_para(status, format, size, value);
            new_up();
        }

        ~DshStatusPara()
        {
            Dispose();
            DshDebug.OutLogN(121, -1) ;
        }

        public void Dispose()
        {
            if(!disposed)
            {   free();
                GC.SuppressFinalize(this);
                disposed = true;
                DshDebug.OutLogN(121, 0) ;
            }
        }

        private void new_up()
        {   DshDebug.OutLogN(121, 1) ;
        }

        /// <summary>
        /// Frees value once and sets it to zero, so repeated calls and a later Dispose free nothing
        /// more.
        /// </summary>
        public  void free()
        {   if(value != IntPtr.Zero)
            {   Marshal.FreeCoTaskMem(value);
                value = IntPtr.Zero;
            }
        }
    
        /// <summary>
        /// status, format and size are stored as given, and value becomes PtrToFormatData's result
        /// for that format and size.
        /// </summary>
        public void set_para(int status, int format, int size, IntPtr value)
        {   this.status = status;
            this.format = format;
            this.size   = size;
            this.value  = DshLib.PtrToFormatData(value, format , size);
        }

        /// <summary>
        /// Passes this object's fields to dst.set_para, so dst gets its value the same way the
        /// constructor does, through PtrToFormatData.
        /// </summary>
        public void copy(ref DshStatusPara dst)
        {   dst.set_para(status, format, size, value);
        }
    }   // class DshStatusPara

}   //namespace

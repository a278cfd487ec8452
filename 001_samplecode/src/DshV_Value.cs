/*
 * Wraps engine-side variable data for managed callers. DshV loads one variable's metadata, value,
 * limits and linked names from eng_api, and writes or checks new values through it. DshV_Value,
 * DshEC_Name and DshSV_Name, with their list classes, hold id, format, size and value records;
 * other classes collect reply data, and two of them build and send S3F18 and S16F6 replies. Every
 * class logs its own id through DshDebug.OutLogN with 1 when built, 0 on the first Dispose and -1
 * from its finalizer, and a disposed flag makes later Dispose calls do nothing.
 */
namespace ZalvaLin
{
	using System;
	using System.Runtime.InteropServices;

	// Value classes
	//
	public class DshV_Value : IDisposable
	{
		/// <summary>
		/// Identifier of the value, set by the constructors through set_v_info.
		/// </summary>
		public uint		vid        = 0;
		public bool		dbg        = false;
		public int		format     = 0;
		public int		size       = 0;
		/// <summary>
		/// Unmanaged buffer held by this object; free() releases it with Marshal.FreeCoTaskMem and
		/// resets it to IntPtr.Zero.
		/// </summary>
		public IntPtr	value      = IntPtr.Zero;
		/// <summary>
		/// Slot count set by resize_v_L_list; it is kept on this object, not on v_L_list.
		/// </summary>
		public int		count      = 0;
		/// <summary>
		/// Nested values, created empty by each constructor and disposed and then set to null by
		/// Dispose.
		/// </summary>
		public DshV_ValueList v_L_list;

		private bool	disposed   = false;

		//==============================================================
		// Public data function
		public DshV_Value() {
			v_L_list = new DshV_ValueList();
			new_up();
		}
		public DshV_Value(uint vid, int format, int size, IntPtr value) {
			v_L_list = new DshV_ValueList();
			// set_v_info calls free() before storing, which does nothing here because value is
			// still IntPtr.Zero.
			set_v_info(vid, format, size, value);
			new_up();
		}
		public DshV_Value(uint vid, string value) {
			v_L_list = new DshV_ValueList();
			// Null becomes an empty string so that set_v_info can read value.Length.
			if (value == null) value = "";
			set_v_info(vid, value);
			new_up();
		}

		//==============================================================
		// Public class function
		~DshV_Value() {
			// Dispose frees the nested list and the native buffer; because the disposed flag is
			// then set, a later explicit Dispose is a no-op.
			Dispose();
			DshDebug.OutLogN(134, -1);
		}
		/// <summary>
		/// Releases v_L_list, then the native buffer; only the first call has any effect, and it
		/// also removes the object from finalization.
		/// </summary>
		public void Dispose() {
			if(!disposed) {
				if (v_L_list != null) v_L_list.Dispose();
				v_L_list = null;
				free();
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(134, 0);
			}
		}

		//==============================================================
		// Private class functions
		void new_up() {
			DshDebug.OutLogN(134, 1);
		}

		//==============================================================
		// Member functions
		public void resize_v_L_list(int asize) {
			v_L_list = new DshV_ValueList();
			v_L_list.list = new DshV_Value[asize];
			count = asize;
		}
		/// <summary>
		/// Releases any buffer held before, then stores the pointer returned by
		/// DshLib.PtrToFormatData for the given format and size; free() later releases that pointer
		/// with FreeCoTaskMem.
		/// </summary>
		void set_v_info(uint vid, int format, int size, IntPtr value) {
			free();
			this.vid    = vid;
			this.format = format;
			this.size   = size;
			this.value  = DshLib.PtrToFormatData(value, format, size);
		}
		/// <summary>
		/// Stores an A-format string, with size set to the character count ("ABC" gives size 3) and
		/// the buffer taken from DshLib.m_alostr. Unlike the other overload, it does not call
		/// free() first.
		/// </summary>
		void set_v_info(uint vid, string value)
		{
			if (value == null) value = "";
			IntPtr	a_value = DshLib.m_alostr(value);
			this.vid    = vid;
			this.format = (int)eFORMAT.A;
			this.size   = value.Length;
			this.value  = a_value;
		}
		/// <summary>
		/// Can be called repeatedly, because the pointer is reset to IntPtr.Zero after it is
		/// released.
		/// </summary>
		public void free()
		{
			if (value != IntPtr.Zero) {
				Marshal.FreeCoTaskMem(value);
				value = IntPtr.Zero;
			}
		}
	}
	public class DshV_ValueList : IDisposable
	{
		/// <summary>
		/// Number of used entries; the loops in clear and Dispose run to count, not to list.Length.
		/// </summary>
		public int		count	= 0;
		public DshV_Value[]
						list	= null;
		bool			disposed = false;
		//==============================================================
		// Public data function
		public DshV_ValueList() {
			new_up();
		}

		//==============================================================
		// Public class function
		~DshV_ValueList() {
			Dispose();
			DshDebug.OutLogN(135, -1);
		}
		/// <summary>
		/// Disposes each of the first count entries, then empties the array.
		/// </summary>
		public void Dispose() {
			if(!disposed) {
				for (int i=0; i<count; i++) {
					list[i].Dispose();
				}
				count = 0;
				Array.Resize(ref list, 0);
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(135, 0);
			}
		}

		//==============================================================
		// Private class functions
		void new_up() {
			DshDebug.OutLogN(135, 1);
		}

		//==============================================================
		// Public member function
		public void clear() {
			for (int i=0; i<count; i++) {
				list[i].free();
			}
			count = 0;
			Array.Resize(ref list, 0);
		}
		/// <summary>
		/// Appends a new value built from the raw pointer and returns its index. With count 2, the
		/// array grows to 3, the entry lands at index 2, count becomes 3 and 2 is returned.
		/// </summary>
		public int add_v_info(uint vid, int format, int size, IntPtr value) {
			Array.Resize<DshV_Value>(ref list, count + 1);
			list[count++] = new DshV_Value(vid, format, size, value);
			return count - 1;
		}
	}

	// Variable class
	//
	public class DshEC_Name : IDisposable
	{
		/// <summary>
		/// Identifier passed as ecid to the constructors.
		/// </summary>
		public uint				vid			= 0;
		public string			name		= null;
		public int				format		= 0;
		public int				size		= 0;
		/// <summary>
		/// ecmin, ecmax and ecdef hold pointers returned by DshLib.PtrToFormatData; free() releases
		/// them through DshLib.m_free.
		/// </summary>
		public IntPtr			ecmin		= IntPtr.Zero;
		public IntPtr			ecmax		= IntPtr.Zero;
		public IntPtr			ecdef		= IntPtr.Zero;
		public string			units		= null;
		bool					disposed	= false;
		public DshEC_Name() {
			new_up();
		}
		public DshEC_Name(uint ecid) {
			vid = ecid;
			new_up();
		}
		public DshEC_Name(uint ecid, string name, int format, int size,
							IntPtr ecmin, IntPtr ecmax, IntPtr ecdef, string units)
		{
			vid    = ecid;
			// Converts the minimum, maximum and default pointers, all with the same format and
			// size.
			set_name_info(name, format, size, ecmin, ecmax, ecdef, units);
			new_up();
		}
		~DshEC_Name() {
			Dispose();
			DshDebug.OutLogN(24, -1);
		}
		public void Dispose() {
			if(!disposed) {
				free();
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(24, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(24, 1);
		}
		/// <summary>
		/// Overwrites the three pointer fields without releasing the pointers they held before.
		/// </summary>
		public void set_name_info(string name, int format, int size,
								IntPtr ecmin, IntPtr ecmax, IntPtr ecdef, string units)
		{
			this.name   = name;
			this.format = format;
			this.size   = size;
			this.ecmin  = DshLib.PtrToFormatData(ecmin, format, size);
			this.ecmax  = DshLib.PtrToFormatData(ecmax, format, size);
			this.ecdef  = DshLib.PtrToFormatData(ecdef, format, size);
			this.units  = units;
		}
		/// <summary>
		/// Releases each non-zero pointer and then zeroes all three, so repeated calls release
		/// nothing more.
		/// </summary>
		public void free()
		{
			if (ecmin != IntPtr.Zero) DshLib.m_free(ecmin);
			if (ecmax != IntPtr.Zero) DshLib.m_free(ecmax);
			if (ecdef != IntPtr.Zero) DshLib.m_free(ecdef);
			ecmin = ecmax = ecdef = IntPtr.Zero;
		}
	}
	public class DshEC_NameList : IDisposable
	{
		public int			count		= 0;
		public DshEC_Name[]	list		= null;
		bool				disposed	= false;
		public DshEC_NameList() {
			new_up();
		}
		~DshEC_NameList() {
			Dispose();
			DshDebug.OutLogN(25, -1);
		}
		/// <summary>
		/// Dispose reuses clear(), which frees each entry's buffers without calling the entries'
		/// Dispose.
		/// </summary>
		public void Dispose() {
			if(!disposed) {
				clear();
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(25, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(25, 1);
		}
		public void clear() {
			for (int i=0; i<count; i++) {
				list[i].free();
			}
			count = 0;
			Array.Resize(ref list, 0);
		}
		/// <summary>
		/// Appends one entry, growing the array by one slot.
		/// </summary>
		public void add_info(uint ecid, string name, int format, int size,
			IntPtr ecmin, IntPtr ecmax, IntPtr ecdef, string units)
		{
			Array.Resize(ref list, count+1);
			list[count++] = new DshEC_Name(ecid, name, format, size, ecmin,
							ecmax, ecdef, units);
		}
	}
	/// <summary>
	/// Holds only an id and two strings, so Dispose has no native memory to release and only marks
	/// and logs.
	/// </summary>
	public class DshSV_Name : IDisposable
	{
		public uint		vid			= 0;
		public string		name		= null;
		public string		units		= null;
		bool				disposed	= false;
		public DshSV_Name() {
			new_up();
		}
		public DshSV_Name(uint svid) {
			vid = svid;
			new_up();
		}
		public DshSV_Name(uint svid, string name, string units) {
			vid = svid;
			this.name  = name;
			this.units = units;
			new_up();
		}
		~DshSV_Name() {
			Dispose();
			DshDebug.OutLogN(126, -1);
		}
		public void Dispose() {
			if(!disposed) {
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(126, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(126, 1);
		}
	}
	public class DshSV_NameList : IDisposable
	{
		public int			count		= 0;
		public DshSV_Name[]	list		= null;
		bool				disposed	= false;
		public DshSV_NameList() {
			new_up();
		}
		~DshSV_NameList() {
			Dispose();
			DshDebug.OutLogN(127, -1);
		}
		public void Dispose() {
			if(!disposed) {
				clear();
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(127, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(127, 1);
		}
		/// <summary>
		/// Drops all entries by resetting count and shrinking the array; the entries are not
		/// disposed.
		/// </summary>
		public void clear() {
			count = 0;
			Array.Resize(ref list, 0);
		}
		public void add_info(uint svid, string name, string units) {
			Array.Resize<DshSV_Name>(ref list, count + 1);
			list[count++] = new DshSV_Name(svid, name, units);
		}
	}
	/// <summary>
	/// Mirrors one engine variable. init_info loads it; set_value writes through EngSetVVal and
	/// keeps the new buffer only on success; check_value asks EngCheckVVal without storing
	/// anything.
	/// </summary>
	public class DshV : IDisposable
	{
		public uint		id			= 0;
		public string	name        = null;
		/// <summary>
		/// Set true only after EngGetVInfo succeeds in init_info; while it is false, every
		/// set_value and check_value overload fails.
		/// </summary>
		public bool		valid		= false;
		public int		format  	= 0;
		public int		size    	= 0;
		/// <summary>
		/// Default of 1 until init_info copies the engine's array size limits.
		/// </summary>
		public int		max_size	= 1;
		public int		min_size	= 1;
		/// <summary>
		/// value, nominal, max_value and min_value hold buffers from DshLib.PtrToFormatData, which
		/// free() releases with FreeCoTaskMem.
		/// </summary>
		public IntPtr	value   	= IntPtr.Zero;
		public IntPtr	nominal		= IntPtr.Zero;
		public IntPtr	max_value   = IntPtr.Zero;
		public IntPtr	min_value   = IntPtr.Zero;
		public string	units   	= "";
		public int		lmt_state	= 0;
		public int		c_limitid	= 0;
		/// <summary>
		/// Created only for non-L formats whose engine info reports at least one limit id.
		/// </summary>
		public DshLimit	limit    	= null;
		public int		lmt_dir		= 0;
		public int		ce_count    = 0;
		public string[]	cename_list = null;
		public uint[]	ceid_list	= null;
		/// <summary>
		/// Filled only for L-format variables, with the ids and names of the variables in the list.
		/// </summary>
		public int		list_vcount	= 0;
		public uint[]	list_vid_list = null;
		public string[]	list_vname_list = null;
		bool			disposed	= false;
		public DshV() {
			new_up();
		}
		public DshV(uint vid) {
			// Loads the metadata at once; valid shows whether that worked.
			init_info(vid);
			new_up();
		}
		~DshV() {
			Dispose();
			DshDebug.OutLogN(133, -1);
		}
		public void Dispose() {
			if(!disposed) {
				free();
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(133, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(133, 1);
		}
		public void clear()
		{
			free();
		}
		/// <summary>
		/// Fetches TV_INFO for vid, copies strings and formatted buffers out of it, and frees it
		/// with DshFreeTV_INFO only after name, the ce names and units have been read. Returns
		/// EngGetVInfo's code, except for L format, where res is overwritten by EngGetVListVid's
		/// result: a list of 3 ids returns 3, while valid is still set true.
		/// </summary>
		int init_info(uint vid)
		{
			// Reset first so that a non-list lookup reports zero list entries.
			list_vcount	= 0;
			id = vid;
			// engine data get
			int		res;
			TV_INFO	engv = new TV_INFO();
			res = eng_api.EngGetVInfo(id, ref engv);
			if(res >= 0) {
				name		= Marshal.PtrToStringAnsi(engv.name);
				format		= engv.format;
				size		= engv.asize;
				max_size	= engv.max_asize;
				min_size	= engv.min_asize;
				value		= DshLib.PtrToFormatData(engv.val,     format, size);
				nominal		= DshLib.PtrToFormatData(engv.nominal, format, size);
				max_value   = DshLib.PtrToFormatData(engv.max,     format, size);
				min_value	= DshLib.PtrToFormatData(engv.min,     format, size);
				if (format != (int)eFORMAT.L) {
					if(engv.limitid_count > 0) {
						limit = new DshLimit(id);
					}
					else {
						limit = null;
					}
				}
				else {
					// Fixed 4096-entry buffer; the engine returns how many ids it wrote, and only
					// that many are copied into arrays sized exactly res.
					uint[]	vid_tmp = new uint[4096];
					res = eng_api.EngGetVListVid(id, vid_tmp, 4096);
					if (res > 0) {
						list_vcount	= res;
						list_vid_list = new uint[res];
						list_vname_list = new string[res];
						for (int i=0; i<res; i++) {
							list_vid_list[i] = vid_tmp[i];
							// Builds a temporary DshV for each member only to read its name, which
							// runs init_info recursively for that id.
							DshV	v = new DshV(list_vid_list[i]);
							list_vname_list[i]	= v.name;
						}
					}
				}
				ce_count	= engv.ce_count;
				// The engine gives ce ids as an int array and names as an array of ANSI string
				// pointers. Both are copied out with Marshal.Copy, and the ids are cast to uint.
				if(ce_count > 0) {
					ceid_list = new uint[ce_count];
					cename_list = new string[ce_count];
					int[]	tmp_ceid = new int[ce_count];
					Marshal.Copy(engv.ceid, tmp_ceid, 0, ce_count);
					IntPtr[]	tmp_ce_name = new IntPtr[ce_count];
					Marshal.Copy(engv.ce_name, tmp_ce_name, 0, ce_count);
					for (int i=0; i<ce_count; i++) {
						ceid_list[i] = (uint)tmp_ceid[i];
						cename_list[i] = Marshal.PtrToStringAnsi(tmp_ce_name[i]);
					}
				}
				units		= Marshal.PtrToStringAnsi(engv.units);
				// Releases the engine structure after all of its fields have been read.
				eng_lib.DshFreeTV_INFO(ref engv);
				this.valid	= true;
			}
			else {
				valid		= false;
			}
			return res;
		}
		/// <summary>
		/// Releases the current buffers before reloading, because init_info assigns new pointers
		/// over the old ones.
		/// </summary>
		public int set_id(uint vid) {
			free();
			return init_info(vid);
		}
		/// <summary>
		/// Each free_value call returns IntPtr.Zero, so the fields are cleared and a repeated call
		/// frees nothing twice.
		/// </summary>
		public void free() {
			value		= free_value(value);
			nominal		= free_value(nominal);
			max_value	= free_value(max_value);
			min_value	= free_value(min_value);
		}
		IntPtr free_value(IntPtr data) {
			if (data == IntPtr.Zero) return data;
			Marshal.FreeCoTaskMem(data);
			return IntPtr.Zero;
		}
		/// <summary>
		/// Core writer that takes over val. When the engine returns 0, the old value is freed and
		/// val becomes value with the new size. On any negative result, including -1 for an invalid
		/// variable, val is freed here.
		/// </summary>
		int set_value(IntPtr val, int size) {
			int	res = 0;
			if(valid) {
				res = eng_api.EngSetVVal(id, val, size);
				if(res == 0) {
					value = free_value(value);
					value = val;
					this.size = size;
				}
			}
			else {
				res = -1;
			}
			if(res < 0 && val != IntPtr.Zero) Marshal.FreeCoTaskMem(val);
			return res;
		}
		/// <summary>
		/// Size is 1 for a scalar, 0 for a null pointer, and the ANSI string length for A format
		/// ("ABCD" gives 4). Only the buffer converted by PtrToFormatData is passed on, so the
		/// caller's buffer is not freed here.
		/// </summary>
		public int set_value(IntPtr val) {
			if(!valid) return (int)eRETCODE.NG;
			int size = 1;
			if (val == IntPtr.Zero) {
				size = 0;
			}
			else {
				if (format == (int)eFORMAT.A) {
					// A format size is string length
					string	tmp_s = Marshal.PtrToStringAnsi(val);
					size = tmp_s.Length;
				}
			}
			return set_value(DshLib.PtrToFormatData(val, format, size), size);
		}
		/// <summary>
		/// Each integer overload checks the format with num_format_check against the byte width (1,
		/// 2, 4 or 8), then passes element count 1. sbyte, ushort and uint are widened to short,
		/// int and long before DataToPtr.
		/// </summary>
		public int set_value(sbyte val) {
			if(DshLib.num_format_check(format, 1) != (int)eRETCODE.OK) return (int)eRETCODE.NG;
			return set_value(DshLib.DataToPtr((short)val), 1);
		}
		public int set_value(byte val) {
			if(DshLib.num_format_check(format, 1) != (int)eRETCODE.OK) return (int)eRETCODE.NG;
			return set_value(DshLib.DataToPtr(val), 1);
		}
		/// <summary>
		/// Converts true/false to 1/0 and reuses the byte overload, which also runs
		/// num_format_check with width 1.
		/// </summary>
		public int set_value(bool val) {
			if(!valid || format !=(int)eFORMAT.BOOLEAN) return (int)eRETCODE.NG;
			byte	tmp_val = 0;
			if(val) tmp_val = 1;
			return set_value(tmp_val);
		}
		public int set_value(short val) {
			if(DshLib.num_format_check(format, 2) != (int)eRETCODE.OK) return (int)eRETCODE.NG;
			return set_value(DshLib.DataToPtr(val), 1);
		}
		public int set_value(ushort val) {
			if(DshLib.num_format_check(format, 2) != (int)eRETCODE.OK) return (int)eRETCODE.NG;
			return set_value(DshLib.DataToPtr((int)val), 1);
		}
		public int set_value(int val) {
			if(DshLib.num_format_check(format, 4) != (int)eRETCODE.OK) return (int)eRETCODE.NG;
			return set_value(DshLib.DataToPtr(val), 1);
		}
		public int set_value(uint val) {
			if(DshLib.num_format_check(format, 4) != (int)eRETCODE.OK) return (int)eRETCODE.NG;
			return set_value(DshLib.DataToPtr((long)val), 1);
		}
		public int set_value(long val) {
			if(DshLib.num_format_check(format, 8) != (int)eRETCODE.OK) return (int)eRETCODE.NG;
			return set_value(DshLib.DataToPtr(val), 1);
		}
		public int set_value(ulong val) {
			if(DshLib.num_format_check(format, 8) != (int)eRETCODE.OK) return (int)eRETCODE.NG;
			return set_value(DshLib.DataToPtr((long)val), 1);
		}
		/// <summary>
		/// The float and double overloads accept only the exact F or D format.
		/// </summary>
		public int set_value(float val) {
			if(!valid || format != (int)eFORMAT.F) return (int)eRETCODE.NG;
			return set_value(DshLib.DataToPtr(val), 1);
		}
		public int set_value(double val) {
			if(!valid || format != (int)eFORMAT.D) return (int)eRETCODE.NG;
			return set_value(DshLib.DataToPtr(val), 1);
		}
		/// <summary>
		/// Accepts A or J format; null is sent as an empty string, and the size is the character
		/// count of val.
		/// </summary>
		public int set_value(string val) {
			if(!valid || (format != (int)eFORMAT.A && format != (int)eFORMAT.J)) return (int)eRETCODE.NG;
			if (val == null) val = "";
			IntPtr	ptrval = Marshal.StringToCoTaskMemAnsi(val);
			return set_value(ptrval, val.Length);
		}
		/// <summary>
		/// Checks a temporary buffer and always frees it afterwards, whatever the engine answers.
		/// </summary>
		int do_check_value(IntPtr val) {
			int	res = eng_api.EngCheckVVal(id, val, size);
			Marshal.FreeCoTaskMem(val);
			return res;
		}
		/// <summary>
		/// Unlike do_check_value, this leaves the caller's buffer untouched; both pass the
		/// variable's current size, not a size derived from val.
		/// </summary>
		public int check_value(IntPtr val) {
			if(!valid) return (int)eRETCODE.NG;
			return eng_api.EngCheckVVal(id, val, size);
		}
		/// <summary>
		/// The check overloads match the format exactly, except ushort, which also accepts I2;
		/// values are widened the same way as in set_value.
		/// </summary>
		public int check_value(sbyte val) {
			if(!valid || format != (int)eFORMAT.I0) return (int)eRETCODE.NG;
			return do_check_value(DshLib.DataToPtr((short)val));
		}
		public int check_value(byte val) {
			if(!valid || format != (int)eFORMAT.U0) return (int)eRETCODE.NG;
			return do_check_value(DshLib.DataToPtr(val));
		}
		public int check_value(bool val) {
			if(!valid || format !=(int)eFORMAT.BOOLEAN) return (int)eRETCODE.NG;
			byte	tmp_val = 0;
			if(val) tmp_val = 1;
			return do_check_value(DshLib.DataToPtr(tmp_val));
		}
		public int check_value(short val) {
			if(!valid || format != (int)eFORMAT.I2) return (int)eRETCODE.NG;
			return do_check_value(DshLib.DataToPtr(val));
		}
		public int check_value(ushort val) {
			if(!valid || (format != (int)eFORMAT.U2 && format != (int)eFORMAT.I2)) return (int)eRETCODE.NG;
			return do_check_value(DshLib.DataToPtr((int)val));
		}
		public int check_value(int val) {
			if(!valid || format != (int)eFORMAT.I4) return (int)eRETCODE.NG;
			return do_check_value(DshLib.DataToPtr(val));
		}
		public int check_value(uint val) {
			if(!valid || format != (int)eFORMAT.U4) return (int)eRETCODE.NG;
			return do_check_value(DshLib.DataToPtr((long)val));
		}
		public int check_value(long val) {
			if(!valid || format != (int)eFORMAT.I8) return (int)eRETCODE.NG;
			return do_check_value(DshLib.DataToPtr(val));
		}
		public int check_value(ulong val) {
			if(!valid || format != (int)eFORMAT.U8) return (int)eRETCODE.NG;
			return do_check_value(DshLib.DataToPtr((long)val));
		}
		public int check_value(float val) {
			if(!valid || format != (int)eFORMAT.F) return (int)eRETCODE.NG;
			return do_check_value(DshLib.DataToPtr(val));
		}
		public int check_value(double val) {
			if(!valid || format != (int)eFORMAT.D) return (int)eRETCODE.NG;
			return do_check_value(DshLib.DataToPtr(val));
		}
		/// <summary>
		/// Converts to an ANSI CoTaskMem string, checks it with its length as the size, then frees
		/// it.
		/// </summary>
		public int check_value(string val) {
			if(!valid || (format != (int)eFORMAT.A && format != (int)eFORMAT.J)) return (int)eRETCODE.NG;
			if (val == null) val = "";
			// this function need ANSI code string encode
			int		res;
			IntPtr	ptrval = Marshal.StringToCoTaskMemAnsi(val);
			res = eng_api.EngCheckVVal(id, ptrval, val.Length);
			Marshal.FreeCoTaskMem(ptrval);
			return res;
		}
		/// <summary>
		/// Count of variables known to the engine, with any negative code reported as 0.
		/// </summary>
		public int get_id_count() {
			int		res;
			res = eng_api.EngGetVCount();
			if (res < 0) res = 0;
			return res;
		}
		/// <summary>
		/// On OK from EngGetVList, DshIdList.StoreBIN_DLIST fills the caller's arrays up to
		/// list_size and its result is returned; otherwise the engine's code is returned unchanged.
		/// </summary>
		public int get_id_list(uint[] id_list, string[] name_list, int list_size)
		{
			IntPtr	indata = new IntPtr();
			int		res;
			res = eng_api.EngGetVList(ref indata);
			if (res == (int)eRETCODE.OK) {
				res = DshIdList.StoreBIN_DLIST(indata, id_list, name_list, list_size);
			}
			return res;
		}
	}
	/// <summary>
	/// Builds and sends the reply to an S3F17 request; prmsg and the 1034-byte text_ptr buffer are
	/// reused by every response call on an instance.
	/// </summary>
	public class DshS3F18Response : IDisposable
	{
		DSHMSG		prmsg	  = new DSHMSG();
		byte[]		text_ptr  = new byte[1034];
		bool		disposed  = false;
		public DshS3F18Response() {
			new_up();
		}
		~DshS3F18Response() {
			Dispose();
			DshDebug.OutLogN(101, -1);
		}
		public void Dispose() {
			if(!disposed) {
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(101, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(101, 1);
		}
		/// <summary>
		/// Fills TCACT_ERR_INFO with caack and one error code and text per entry of rsp_class, then
		/// encodes it into prmsg and sends it for transaction trid. It blocks in wait_rsp_sent and
		/// only then frees the error info, returning DshResponseSxFy's result.
		/// </summary>
		public int response(uint trid, ref DshCarActionRsp rsp_class) {
			eng_lib.DshSetupMsgForSend(ref prmsg, 3, 18, 0, text_ptr, 1034);
			TCACT_ERR_INFO	rsp = new TCACT_ERR_INFO();
			int	resp_count = rsp_class.count;
			eng_lib.DshInitTCACT_ERR_INFO(ref rsp, rsp_class.caack, resp_count);
			for (int i=0; i<resp_count; i++) {
				eng_lib.DshPutTCACT_ERR_INFO(ref rsp, i, rsp_class.list[i].errcode, rsp_class.list[i].errtext);
			}
			eng_lib.DshMakeS3F17Response(ref rsp, ref prmsg, text_ptr, 1034);
			int		res;
			res = eng_lib.DshResponseSxFy(trid, ref prmsg, callback_def.cback_rsp);
			DshEngine.wait_rsp_sent(trid);
			eng_lib.DshFreeTCACT_ERR_INFO(ref rsp);
			return res;
		}
	}
	public class DshS2F17Send {
		bool			disposed  = false;
		public DshS2F17Send() {
			new_up();
		}
		~DshS2F17Send() {
			Dispose();
			DshDebug.OutLogN(136, -1);
		}
		public void Dispose() {
			if(!disposed) {
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(136, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(136, 1);
		}
		public int send(IntPtr time_buff, DshCallback.callback_s2f17 callback, uint upara) {
			return send_S2F17(time_buff, callback, upara);
		}
		// attribute data save structure
		public struct TS2F17_attr_save {
			public uint							upara;
			public DshCallback.callback_s2f17	callback;
		}
		/// <summary>
		/// Packs callback and upara into a struct held by a GCHandle and passes the handle's
		/// pointer as context. callback_S2F17 frees the handle when the engine calls back; it is
		/// freed here when the send returns a negative code.
		/// </summary>
		public int send_S2F17(IntPtr time_buff, DshCallback.callback_s2f17 callback, uint upara) {
			TS2F17_attr_save	at_save = new TS2F17_attr_save();
			at_save.callback		= callback;
			at_save.upara			= upara;
			GCHandle	h = GCHandle.Alloc(at_save);
			IntPtr	save_ptr = GCHandle.ToIntPtr(h);
			int res;
			res = eng_api.EngSendS2F17(time_buff, cback_s2f17, save_ptr);
			if(res < 0) h.Free();
			return res;
		}
		/// <summary>
		/// The static field keeps the delegate handed to native code referenced for the program's
		/// lifetime, so the garbage collector cannot collect it while the engine may still call it.
		/// </summary>
		static eng_api.CallbackS2F17Ptr	cback_s2f17		= new eng_api.CallbackS2F17Ptr(callback_S2F17);
		/// <summary>
		/// Recovers the saved struct from the context pointer, passes end_status, the time buffer
		/// and upara to the user's callback, then frees the handle.
		/// </summary>
		static int callback_S2F17(int end_status, IntPtr time_buff, IntPtr save_ptr)
		{
			GCHandle	sh = GCHandle.FromIntPtr(save_ptr);
			TS2F17_attr_save	ats = (TS2F17_attr_save)sh.Target;
			ats.callback(end_status, time_buff, ats.upara);
			sh.Free();
			return 0;
		}
		/// <summary>
		/// Sends with no callback and no context, so no handle is allocated.
		/// </summary>
		public int send_wait(IntPtr time_buff) {
			int		res;
			res = eng_api.EngSendS2F17(time_buff, null, IntPtr.Zero);
			return res;
		}
	}
	/// <summary>
	/// Error list for an S16 reply; DshS16F6Response reads prjid, acka, count and list from it.
	/// </summary>
	public class DshS16Rsp : IDisposable
	{
		public int				count		= 0;
		public int				acka		= 0;
		public string			prjid		= "";
		public DshObjError[]	list	    = null;
		bool					disposed	= false;
		public DshS16Rsp() {
			new_up();
		}
		public DshS16Rsp(string prjid, int acka) {
			this.prjid	= prjid;
			this.acka	= acka;
			new_up();
		}
		~DshS16Rsp() {
			Dispose();
			DshDebug.OutLogN(92, -1);
		}
		public void Dispose() {
			if(!disposed) {
				for (int i=0; i<count; i++) {
					list[i].Dispose();
				}
				count = 0;
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(92, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(92, 1);
		}
		public void clear() {
			for (int i=0; i<count; i++) {
				list[i].free();
			}
			count = 0;
			Array.Resize<DshObjError>(ref list, 0);
		}
		public void set_init_info(string prjid, int acka) {
			clear();
			this.prjid	= prjid;
			this.acka	= acka;
		}
		/// <summary>
		/// Sets count and allocates count empty slots, after which add_error appends. For example,
		/// set_count(2) followed by add_error puts the new error at index 2 and leaves count at 3.
		/// </summary>
		public void set_count(int count) {
			this.count	= count;
			this.list	= new DshObjError[count];
		}
		public void add_error(int code, string text) {
			Array.Resize<DshObjError>(ref list, count+1);
			list[count++] = new DshObjError(code, text);
		}
	}
	/// <summary>
	/// Reply data for several project ids at once, with one shared error list.
	/// </summary>
	public class DshS16MultiPrjRsp : IDisposable
	{
		public int				prj_count	= 0;
		public string[]			prj_list	= null;
		public int				err_count	= 0;
		public DshObjError[]	err_list	= null;
		public int				acka		= 0;
		bool					disposed	= false;
		public DshS16MultiPrjRsp() {
			new_up();
		}
		public DshS16MultiPrjRsp(int acka) {
			this.acka		= acka;
			new_up();
		}
		~DshS16MultiPrjRsp() {
			Dispose();
			DshDebug.OutLogN(91, -1);
		}
		public void Dispose() {
			if(!disposed) {
				clear();
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(91, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(91, 1);
		}
		/// <summary>
		/// Frees each error's data, then empties both the project list and the error list.
		/// </summary>
		public void clear() {
			for (int i=0; i < err_count; i++) {
				err_list[i].free();
			}
			prj_count = 0;
			Array.Resize<string>(ref prj_list, 0);
			err_count = 0;
			Array.Resize<DshObjError>(ref err_list, 0);
		}
		public void set_acka(int acka) {
			this.acka = acka;
		}
		/// <summary>
		/// Resizes err_list to count while keeping existing entries, and sets err_count to match.
		/// </summary>
		public void set_err_count(int count) {
			this.err_count	= count;
			Array.Resize<DshObjError>(ref err_list, count);
		}
		public void add_prjid(string prjid) {
			Array.Resize<string>(ref prj_list, prj_count+1);
			prj_list[prj_count++] = prjid;
		}
		public void add_error(int err_code, string err_text) {
			Array.Resize(ref err_list, err_count+1);
			err_list[err_count++] = new DshObjError(err_code, err_text);
			
		}
	}
	public class DshPrjStateList : IDisposable
	{
		public int			count		= 0;
		public string[]		prj_list    = null;
		public int[]		state_list	= null;
		bool				disposed	= false;
		public DshPrjStateList() {
			new_up();
		}
		~DshPrjStateList() {
			Dispose();
			DshDebug.OutLogN(52, -1);
		}
		public void Dispose() {
			if(!disposed) {
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(52, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(52, 1);
		}
		public void clear() {
			count = 0;
			Array.Resize(ref prj_list, 0);
			Array.Resize(ref state_list, 0);
		}
		/// <summary>
		/// prj_list and state_list grow together, so index i of each describes the same project and
		/// both lengths equal count.
		/// </summary>
		public void add_prj_state(string prjid, int state) {
			Array.Resize(ref prj_list, count+1);
			prj_list[count] = prjid;
			Array.Resize(ref state_list, count+1);
			state_list[count] = state;
			count++;
		}
		public void add_prj_state(IntPtr prjid, int state)
		{
			add_prj_state(Marshal.PtrToStringAnsi(prjid), state);
		}
		/// <summary>
		/// Clears dst and re-adds each pair, so dst ends up with its own arrays rather than
		/// references to these.
		/// </summary>
		public void copy(ref DshPrjStateList dst) {
			dst.clear();
			for (int i = 0; i < count; i++) {
				dst.add_prj_state(prj_list[i], state_list[i]);
			}
		}
	}
	public class DshS16F27Rsp : IDisposable
	{
		public int				acka		= 0;
		public int				errcode		= 0;
		public string			errtext		= "";
		/// <summary>
		/// True when an object error code and text were given, through the three-argument
		/// constructor or set_obj_err.
		/// </summary>
		public bool				err_flag	= false;
		bool					disposed	= false;
		public DshS16F27Rsp() {
			new_up();
		}
		public DshS16F27Rsp(int ack, int errcode, string errtext) {
			acka			= ack;
			this.errcode	= errcode;
			this.errtext	= errtext;
			err_flag		= true;
			new_up();
		}
		public DshS16F27Rsp(int ack) {
			acka			= ack;
			err_flag		= false;
			new_up();
		}
		~DshS16F27Rsp() {
			Dispose();
			DshDebug.OutLogN(88, -1);
		}
		public void Dispose() {
			if(!disposed)
			{
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(88, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(88, 1);
		}
		public void set_obj_err(int code, string text) {
			errcode		= code;
			errtext		= text;
			err_flag	= true;
		}
		public void set_obj_err(int code, IntPtr text) {
			errcode		= code;
			errtext		= Marshal.PtrToStringAnsi(text);
			err_flag	= true;
		}
	}
	public class DshS16F6Response : IDisposable
	{
		DSHMSG		prmsg	  = new DSHMSG();
		byte[]		text_ptr  = new byte[4096];
		bool		disposed  = false;
		public DshS16F6Response() {
			new_up();
		}
		~DshS16F6Response() {
			Dispose();
			DshDebug.OutLogN(90, -1);
		}
		public void Dispose() {
			if(!disposed) {
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(90, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(90, 1);
		}
		/// <summary>
		/// Same sequence as the S3 reply, but for stream 16. TPRJ_CMD_ERR_INFO carries prjid, acka
		/// and count error entries, the message is set up as S16F6 in the 4096-byte buffer, and the
		/// info is freed only after wait_rsp_sent returns.
		/// </summary>
		public int response(uint trid, ref DshS16Rsp rsp_class) {
			eng_lib.DshSetupMsgForSend(ref prmsg, 16, 6, 0, text_ptr, 4096);
			TPRJ_CMD_ERR_INFO	rsp = new TPRJ_CMD_ERR_INFO();
			eng_lib.DshInitTPRJ_CMD_ERR_INFO(ref rsp, rsp_class.prjid,
				rsp_class.acka, rsp_class.count);
			for (int i=0; i<rsp_class.count; i++) {
				eng_lib.DshPutTPRJ_CMD_ERR_INFO(ref rsp,rsp_class.list[i].errcode,rsp_class.list[i].errtext);
			}
			eng_lib.DshMakeS16F5Response(ref rsp, ref prmsg, text_ptr, 4096);
			int		res;
			res = eng_lib.DshResponseSxFy(trid, ref prmsg, callback_def.cback_rsp);
			DshEngine.wait_rsp_sent(trid);
			eng_lib.DshFreeTPRJ_CMD_ERR_INFO(ref rsp);
			return res;
		}
	}
	public class DshS15Rsp : IDisposable
	{
		public int				count		= 0;
		public int				rmack		= 0;
		public uint				rmspace		= 0;
		public int				rcpstate	= 0;
		public string			rcpver		= "";
		public DshObjError[]	list		= null;
		bool					disposed	= false;
		public DshS15Rsp() {
			new_up();
		}
		public DshS15Rsp(int ack) {
			rmack		= ack;
			new_up();
		}
		~DshS15Rsp() {
			Dispose();
			DshDebug.OutLogN(84, -1);
		}
		public void Dispose() {
			if(!disposed) {
				for (int i=0; i<count; i++) {
					list[i].Dispose();
				}
				count = 0;
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(84, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(84, 1);
		}
		public void clear() {
			for (int i=0; i < count; i++) {
				list[i].free();
			}
			Array.Resize(ref list, 0);
			count = 0;
		}
		/// <summary>
		/// As in DshS16Rsp, count slots are allocated empty and add_error appends after them.
		/// </summary>
		public void set_count(int count) {
			this.count = count;
			list = new DshObjError[this.count];
		}
		public void add_error(int code, string text) {
			Array.Resize(ref list, count+1);
			list[count++] = new DshObjError(code, text);
		}
		public void set_space(uint space) {
			rmspace = space;
		}
		public void set_state_version(int state, string version) {
			rcpstate	= state;
			rcpver		= version;
		}
	}
	/// <summary>
	/// A recipe section name plus attributes; Dispose disposes each attribute, while clear only
	/// frees them.
	/// </summary>
	public class DshRcpSECNM : IDisposable
	{
		public string			secnm		= "";
		public int				attr_count	= 0;
		public DshObjPara[]		attr_list   = null;
		bool					disposed	= false;
		public DshRcpSECNM() {
			new_up();
		}
		public DshRcpSECNM(string rcpsecnm) {
			secnm		= rcpsecnm;
			new_up();
		}
		~DshRcpSECNM() {
			Dispose();
			DshDebug.OutLogN(59, -1);
		}
		public void Dispose() {
			if(!disposed) {
				for (int i=0; i<attr_count; i++) {
					attr_list[i].Dispose();
				}
				attr_count = 0;
				Array.Resize(ref attr_list, 0);
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(59, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(59, 1);
		}
		public void clear() {
			for (int i=0; i<attr_count; i++) {
				attr_list[i].free();
			}
			attr_count	= 0;
			Array.Resize(ref attr_list, 0);
		}
		/// <summary>
		/// Appends one attribute, handing the raw format, size and pointer to DshObjPara.
		/// </summary>
		public void add_attr(string name, int fmt, int size, IntPtr value) {
			Array.Resize(ref attr_list, attr_count+1);
			attr_list[attr_count++] = new DshObjPara(name, fmt, size, value);
		}
	}
}

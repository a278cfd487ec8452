/**
*  $ DshDV.cs
*
*  DEFINITION: This program file stores the classes for Data Variables
*
** DESCRIPTION
* This program file is part of a comprehensive HSMS library for use in the ENV and 
* DSH applications.
*
* NOTES:
*	- The Response and Semdi referenced for SECS message in this program follows
* The ITG (USA edition) of SEMI standard E5.  (reference the Dsh Reference Manual).
*/
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace ZalvaLin { // Dsh Class Library (ZalvaLin.dll)
	// Data Variable Class for RAEM
	public class DshDV: IDisposable {
		/// <summary>
		/// value, nominal, max_value and min_value are CoTaskMem buffers owned by this object.
		/// free() releases them and resets each one to IntPtr.Zero.
		/// </summary>
		public  string      name;
		public  uint        id = 0;			// value
		public  bool        valid = false;
		public  int         format = 0;
		public  int         size = 0;   // array size
		public  int         max_size = 1;   // max array size
		public  int         min_size = 1;   // min array size
		public  IntPtr      value = IntPtr.Zero;   	//memory buffer pointer
		public  IntPtr      nominal = IntPtr.Zero;  //memory buffer pointer
		public  IntPtr      max_value = IntPtr.Zero;	//memory buffer pointer
		public  IntPtr      min_value = IntPtr.Zero;	//memory buffer pointer
		public  string      units = "";
		public  int         lmt_state = 0;
		public  int         ce_count = 0;   // For collection event
		public  string[]    cename_list;
		public  uint[]      ceid_list;
		public  int         c_limitid = 0;
		private DshLimit    limit;
		public  int         lmt_dir = 0;
		public  int         list_vcount = 0;   // List Variable count
		public  uint[]      list_vid_list;
		public  string[]    list_vname_list;
		bool                disposed = false;

		public DshDV() {
			new_up();
		}
		public DshDV(uint vid) {
			// If the engine lookup fails, valid stays false and every set_value and check_value
			// call returns -1.
			init_info(vid);
			new_up();
		}
		~DshDV() {
      Dispose();
			DshDebug.OutLogN(22, -1);	//DSH_DSH_DV_CLASS
		}
		public void Dispose() {
			if (!disposed)
			{
				free();
				//! Call the deallocator of this object. 
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(22, 0);	//DSH_DSH_DV_CLASS
			}
		}
    private void new_up() {
			DshDebug.OutLogN(22, 1);	//DSH_DSH_DV_CLASS
		}
		public void clear() {
			free();
		}
		/// <summary>
		/// Returns the engine code. A negative code sets valid to false. Format 0 is treated as a
		/// list variable, and any other format as a scalar that may own a DshLimit.
		/// </summary>
		private int  init_info(uint vid) {
			list_vcount = 0;
			id = vid;
			TV_INFO vinfo = new TV_INFO();
			int  retcode	= eng_api.EngGetDvInfo(id, ref vinfo);
			if (retcode >= 0) {
				name = Marshal.PtrToStringAnsi(vinfo.name);
				format = vinfo.format;
				size = vinfo.asize;
				max_size = vinfo.max_asize;
				min_size = vinfo.min_asize;

				// setup value
				value = DshLib.PtrToFormatData(vinfo.val, format, size);
				nominal = DshLib.PtrToFormatData(vinfo.nominal, format, size);
				max_value = DshLib.PtrToFormatData(vinfo.max, format, size);
				min_value = DshLib.PtrToFormatData(vinfo.min, format, size);
				if (format != 0) {		// for scalar
					if (vinfo.limitid_count > 0 ) {
						limit = new DshLimit(id);
					} else {
						limit = null;
					}
				} else {		// for List
					// At most 4096 member variable IDs are requested from the engine.
					uint[] vbuff = new uint[4096];
					retcode	= eng_api.EngGetDvListVid(id, vbuff, 4096);
					if (retcode > 0) {
						list_vcount = retcode;
						list_vid_list = new uint[retcode];
						list_vname_list = new string[retcode];
						for (int i=0; i< retcode; i++ ){
							list_vid_list[i] = vbuff[i];
							// A temporary DshV is used only to read the member's name. It is
							// disposed right away.
							DshV dv = new DshV(list_vid_list[i]);
							list_vname_list[i] = dv.name;
							dv.Dispose();
						}
					}
				}
				ce_count = vinfo.ce_count;
				if (ce_count > 0) {
					ceid_list = new uint[ce_count];
					cename_list = new string[ce_count];
					// Event IDs arrive as 32-bit ints and are reinterpreted as uint. For example,
					// -1 becomes 4294967295.
					int[] int_buff = new int[ce_count];
					Marshal.Copy(vinfo.ceid, int_buff, 0, ce_count);
					IntPtr[] ptr_buff = new IntPtr[ce_count];
					Marshal.Copy(vinfo.ce_name, ptr_buff, 0, ce_count);
					for (int i=0; i < ce_count; i++) {
						ceid_list[i] = (uint)int_buff[i];
						cename_list[i]	= Marshal.PtrToStringAnsi(ptr_buff[i]);
					}
				}
				units = Marshal.PtrToStringAnsi(vinfo.units);
				// Every string and array is copied out of vinfo before it is passed to
				// DshFreeTV_INFO.
				eng_lib.DshFreeTV_INFO(ref vinfo);
				valid = true;
				return retcode;
			} else {
				valid = false;
				return retcode;
			}
		}
		public int  set_id(uint vid) {
			// The old buffers are released first, so calling set_id again does not keep the
			// previous value memory.
			free();
			return init_info(vid);
		}
		public void free() {
			value = free_value(value);
			nominal = free_value(nominal);
			max_value = free_value(max_value);
			min_value = free_value(min_value);
		}
		/// <summary>
		/// Returns IntPtr.Zero so callers can store the result back. A second free on the same
		/// field then does nothing.
		/// </summary>
		private IntPtr free_value(IntPtr data) {
			if (data == IntPtr.Zero) {	// null
				return data;
			}
			// Frees are serialized on DshLib.syncObjFree.
			Monitor.Enter(DshLib.syncObjFree);
			try {
				Marshal.FreeCoTaskMem(data);			
			}
			finally {
				Monitor.Exit(DshLib.syncObjFree);
			}
			return (IntPtr)0;
		}
		/// <summary>
		/// Takes ownership of val. On engine result 0 it replaces value and size. On a negative
		/// result it is freed here, so callers must not free it.
		/// </summary>
		private int  set_value(IntPtr val, int size) {
			Monitor.Enter(DshLib.syncObjAcc);
			int  retcode;
			try {
				if (valid) {
					retcode = eng_api.EngSetDvVal(id, val, size);
					if (retcode == 0) {        // sucess so clear old memory
						value = free_value(value);
						value = val;           // restore new value
						this.size = size;
					}
				} else {
					retcode = -1;
				}
				if (retcode < 0) {        // if error ,free this memory
					if (val != IntPtr.Zero) Marshal.FreeCoTaskMem(val);
				}
			}
			finally {
				Monitor.Exit(DshLib.syncObjAcc);
			}
			return retcode;
		}
    /// <summary>
    /// set value with IntPtr. The data will be received as char[].
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
		public int  set_value(IntPtr val) {
			// The element count is 0 for a null pointer, the string length for format 16, and 1
			// otherwise. For example, "ABC" gives 3.
			int  a_size = 1;
			if (valid == false) return -1;
			if (val == IntPtr.Zero) {
				a_size = 0;
			} else {
				if (format == 16	) {
					string s = Marshal.PtrToStringAnsi(val);
					a_size = s.Length;
				}
			}
			return set_value(DshLib.PtrToFormatData(val, format, a_size), a_size);
		}
    /// <summary>
    /// set value with sbyte. The data must be i1 or i2 format.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
		public int  set_value(sbyte val) {
			if (DshLib.num_format_check(format, 1) != 0) return -1;
			// The sbyte is widened to short before it is copied to unmanaged memory.
			return set_value(DshLib.DataToPtr((short)val), 1);
		}
    /// <summary>
    /// set value with byte. The data must be u1 or i2 format.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
		public int  set_value(byte val) {
			if (DshLib.num_format_check(format, 1) != 0) return -1;
			return set_value(DshLib.DataToPtr(val), 1);
		}
    /// <summary>
    /// set value with bool. The data must be boolean format and 0,1.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
		public int  set_value(bool val) {
			// Only format 9 accepts bool, which is stored as byte 0 or 1.
			if ((valid == false) || (format != 9)) return -1;
			byte t_val = 0;
			if (val) t_val = 1;
			return set_value(t_val);
		}
    /// <summary>
    /// set value with short. The data must be i2 format.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
		public int  set_value(short val) {
			if (DshLib.num_format_check(format, 2) != 0) return -1;
			return set_value(DshLib.DataToPtr(val), 1);
		}
    /// <summary>
    /// set value with ushort. The data must be i2 or u2 format.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
		public int  set_value(ushort val) {
			if (DshLib.num_format_check(format, 2) != 0) return -1;
			return set_value(DshLib.DataToPtr((int)val), 1);
		}
    /// <summary>
    /// set value with int. The data must be i4 format.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
		public int  set_value(int val) {
			if (DshLib.num_format_check(format, 4) != 0) return -1;
			return set_value(DshLib.DataToPtr(val), 1);
		}
    /// <summary>
    /// set value with uint. The data must be u4 format.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
		public int  set_value(uint val) {
			if (DshLib.num_format_check(format, 4) != 0) return -1;
			return set_value(DshLib.DataToPtr((long)val), 1);
		}
    /// <summary>
    /// set value with long. The data must be i8 format.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
		public int  set_value(long val) {
			if (DshLib.num_format_check(format, 8) != 0) return -1;
			return set_value(DshLib.DataToPtr(val), 1);
		}
    /// <summary>
    /// set value with ulong. The data must be i8 format. so if data is over cast error.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
		public int  set_value(ulong val) {
			if (DshLib.num_format_check(format, 8) != 0) return -1;
			return set_value(DshLib.DataToPtr((long)val), 1);
		}
    /// <summary>
    /// set value with float. The data must be SF4 format.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
		public int  set_value(float val) {
			if (format != 36) return -1;
			value =free_value(value);
			return set_value(DshLib.DataToPtr(val), 1);
		}
    /// <summary>
    /// set value with double. The data must be SF8 format.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
		public int  set_value(double val) {
			if (format != 32) return -1;
			value =free_value(value);
			return set_value(DshLib.DataToPtr(val), 1);
		}
    /// <summary>
    /// set value with string. The data must be A format
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
		public int  set_value(string val) {
			if ((format != 16) && (format != 17))
				return -1;
			// A null string is sent as "" with size 0.
			if (val == null) val = "";
			value =free_value(value);
			IntPtr ptr = Marshal.StringToCoTaskMemAnsi(val);
			return set_value(ptr, val.Length);
		}
		/// <summary>
		/// Frees val after the check, so callers pass a freshly allocated buffer.
		/// </summary>
		private int  do_check_value(IntPtr val) {
			int  retcode = eng_api.EngCheckDvVal(id, val, size);
			Marshal.FreeCoTaskMem(val);
			return retcode;
		}
		public int  check_value(IntPtr val) {
			if (valid == false) return -1;
			// This overload leaves ownership of val with the caller.
			return eng_api.EngCheckDvVal(id, val, size);
		}
		public int  check_value(sbyte val) {
			if ((valid == false) || (format != 25))
				return -1;
			return do_check_value(DshLib.DataToPtr((short)val));
		}
		public int  check_value(byte val) {
			if ((valid == false) || (format != 41))
				return -1;
			return do_check_value(DshLib.DataToPtr(val));
		}
		public int  check_value(bool val) {
			if ((valid == false) || (format != 9)) 
				return -1;
			byte t_val = 0;
			if (val) t_val = 1;
			return do_check_value(DshLib.DataToPtr(t_val));
		}
		public int  check_value(short val) {
			if ((valid == false) || (format != 26))
				return -1;
			return do_check_value(DshLib.DataToPtr(val));
		}
		public int  check_value(ushort val) {
			if ((valid == false) || (format != 42)
				&& (format != 26))
				return -1;
			return do_check_value(DshLib.DataToPtr((int)val));
		}
		public int  check_value(int val) {
			if ((valid == false) || (format != 28))
				return -1;
			return do_check_value(DshLib.DataToPtr(val));
		}
		public int  check_value(uint val) {
			if ((valid == false) || (format != 44))
				return -1;
			return do_check_value(DshLib.DataToPtr((long)val));
		}
		public int  check_value(long val) {
			if ((valid == false) || (format != 24))
				return -1;
			return do_check_value(DshLib.DataToPtr(val));
		}
		public int  check_value(ulong val) {
			if ((valid == false) || (format != 40))
				return -1;
			return do_check_value(DshLib.DataToPtr((long)val));
		}
		public int  check_value(float val) {
			if ((valid == false) || (format != 36))
				return -1;
			return do_check_value(DshLib.DataToPtr(val));
		}
		public int  check_value(double val) {
			if ((valid == false) || (format != 32))
				return -1;
			return do_check_value(DshLib.DataToPtr(val));
		}
		public int  check_value(string val) {
			if ((valid == false) || (format != 16) && (format != 17))
				return -1;
			if (val == null) val = "";
			int retcode;
			IntPtr ptr = Marshal.StringToCoTaskMemAnsi(val);
			retcode = eng_api.EngCheckDvVal(id, ptr, val.Length);
			Marshal.FreeCoTaskMem(ptr);
			return retcode;
		}
    /// <summary>
    /// get DV ID count
    /// </summary>
    /// <returns>DV ID count.</returns>
		public int id_count {
			get {
				int  retcode = eng_api.EngGetDvCount();
				// A negative engine result is reported as 0 variables.
				if (retcode < 0) retcode =0;
				return retcode;
			}
		}
    /// <summary>
    /// get ID / NAME list of DV
    /// </summary>
    /// <param name="id_list">uint[] buffer which can save DV ids. reference of uint</param>
    /// <param name="name_list">string[] buffer which can save Id name. reference of string</param>
    /// <param name="list_size">id_list, name_list buffer size.</param>
    /// <returns>DV ID real count.< 0: error.</returns>
		public int  get_id_list(uint[] id_list, string[] name_list, int list_size) {
			// The engine fills ptr. The list is only stored when the call returns 0. The result is
			// the stored count or a negative code.
			IntPtr ptr = new IntPtr(0);
			int  retcode = eng_api.EngGetDvList(ref ptr);
			if (retcode == 0) {
				retcode = DshIdList.StoreBIN_DLIST(ptr, id_list, name_list, list_size);
			}
			return retcode;
		}
	}
	
}

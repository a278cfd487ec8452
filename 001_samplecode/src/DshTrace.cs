/*
 * Holds one trace definition and moves it to and from the engine: id, name, sampling period as
 * text and as a binary value, total sample count, group size and a list of status variable ids.
 * alloc_id reserves an id, add_svid and set_parameter fill the fields, and set validates them and
 * writes a native TTRACE_INFO. get and decode go the other way, rebuilding the fields from a
 * native structure read from the engine or from a received S2F23 message. alloc_id, set_id and get
 * reset every field through init first, so values added before them are lost.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
    public class DshTrace : IDisposable
    {
		public String traceid = "";
		public string					name;
		public string					dsper;
		public int						dsper_time;
		public int						total_sample;
		public int						group_size;
		public int						svid_count = 0;
		public uint[]					svid_list;
		public int						state = 0;
		
		/// <summary>
		/// Filled by EngAllocTrInfo in alloc_id; init sets it to -1.
		/// </summary>
		private int						index = 0;
		
		private bool					disposed = false;
		
	// =============================================================================================
    //		Constructors / Destructors
	// =============================================================================================
		public DshTrace()
		{
			new_up();
		}
		
		public DshTrace( String traceid)
		{
			this.traceid = traceid;
			new_up();
		}
		
		~DshTrace()
		{
			Dispose();
			DshDebug.OutLogN(131, -1);
		}

		public void Dispose()
		{
			if (!this.disposed)
			{
				this.clear();
				GC.SuppressFinalize(this);
				this.disposed = true;
				DshDebug.OutLogN(131, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(131, 1);

		}
		/// <summary>
		/// Array.Resize to 0 leaves an empty array rather than null, also when the list was null.
		/// </summary>
		public void clear()
		{
			this.svid_count = 0;
			Array.Resize(ref this.svid_list, 0);
		}
		
		private void init()
		{
			this.traceid = this.name = this.dsper = "";
			this.state = this.dsper_time = this.total_sample = this.group_size = this.svid_count = 0;
			this.clear();
			this.index = -1;
		}
		
		public void set_id( String traceid)
		{
			this.init();
			this.traceid = traceid;
		}
		/// <summary>
		/// Splits a binary period counted in hundredths of a second into an hhmmssff string. For
		/// 367250, fr is 50, ss 12, mi 1 and hh 1, giving "01011250"; the string overload then
		/// converts this back with DshDsperToBin.
		/// </summary>
		public void set_parameter( int dsper_bin, int total_sample, int group_size)
		{
			int ss, mi, fr, hh;
			
			fr = dsper_bin % 100;
			ss = (dsper_bin % 6000) / 100;
			mi = (dsper_bin % (100 * 3600)) / 6000;
			hh = dsper_bin / (100 * 3600);
			
			String time;
			time = String.Format("{0:D2}", hh) + String.Format("{0:D2}", mi) + String.Format("{0:D2}", ss) + String.Format("{0:D2}", fr);
			this.set_parameter( time, total_sample, group_size);
		}
		
		public void set_parameter( String dsper, int total_sample, int group_size)
		{
			this.dsper = dsper;
			this.dsper_time = eng_lib.DshDsperToBin( dsper);
			this.total_sample = total_sample;
			this.group_size = group_size;
		}

		/// <summary>
		/// Grows the array by one on every call, copying it, and appends at svid_count.
		/// </summary>
		public void add_svid( uint svid)
		{
			Array.Resize(ref this.svid_list, this.svid_count+1);
			this.svid_list[this.svid_count++] = svid;
		}
		
		public int alloc_id()
		{
			return this.alloc_id( this.traceid);
		}
		
		public int alloc_id( String traceid)
		{
			int result;
			
			this.init();
			this.traceid = traceid;
		
			result = eng_api.EngAllocTrInfo( this.traceid, ref index);
			
			// Any negative result becomes -1; name is set only on success.
			if ( result >= 0)
				this.name = traceid;
			else
				return -1;
			
			return result;
	
		}
		
		public int set()
		{
			int					result;
			TTRACE_INFO			info = new TTRACE_INFO();

			result = this.set_prepare( ref info);
			if ( result < 0)
				return result;
			
			result = eng_api.EngSetTrInfo( ref info);
			eng_lib.DshFreeTTRACE_INFO( ref info);
			
			if ( result < 0)
				return result;

			return 0;
		}

		private int set_prepare( ref TTRACE_INFO info)
		{
            // A blank id, an empty svid list or a zero total sample or group size returns -1
            // before any native structure is set up.
            if (this.traceid.Trim() == "" || this.svid_count == 0 || this.total_sample == 0 || this.group_size == 0)
                return -1;
				
			eng_lib.DshInitTTRACE_INFO( ref info, this.traceid, this.dsper, this.total_sample, this.group_size, this.svid_count);

			for ( int i=0; i<this.svid_count; i++)
			{
				if ( eng_lib.DshPutTTRACE_INFO( ref info, i, this.svid_list[i]) < 0)
					return -1;
			}
			
			// dsper_time is recomputed from the dsper string, so the dsper field decides what is
			// sent.
			info.dsper_time = eng_lib.DshDsperToBin( this.dsper);
			
			return 0;
		}
		
		public int get()
		{
			return this.get(this.traceid);
		}
		
		public int get( String traceid)
		{
			return get_info( traceid);
		}

		private int get_info( String trid)
		{
			TTRACE_INFO			info = new TTRACE_INFO();
			int					result;
			
			this.init();
			this.traceid = this.name = trid;

			// A blank id returns -1 after init, leaving the object reset with only the blank id
			// and name.
			if ( this.traceid.Trim() == "")
				return -1;
			
			result = eng_api.EngGetTrInfo( this.traceid, ref info);
			if ( result < 0)
				return -1;

			result = this.set_info( ref info);
			eng_lib.DshFreeTTRACE_INFO( ref info);

			return result;
		}
	
		private int set_info( ref TTRACE_INFO info)
		{
			this.traceid = Marshal.PtrToStringAnsi( info.trid);
			this.dsper = Marshal.PtrToStringAnsi( info.dsper);
			this.dsper_time = info.dsper_time;
			this.total_sample = info.totsmp;
			this.group_size = info.repgsz;
			
			this.svid_count = info.svid_count;
			// A trace with no svids returns -1 even though the scalar fields are already filled.
			if ( this.svid_count == 0)
				return -1;

			this.svid_list = new uint[this.svid_count];
			// Copied as int because Marshal.Copy has no uint[] overload, then cast element by
			// element; the unchecked cast keeps the bit pattern.
			int[] tmp_list = new int[this.svid_count];
			Marshal.Copy( info.svid_list, tmp_list, 0, this.svid_count);
			for ( int i=0; i<this.svid_count; i++)
			{
				this.svid_list[i] = (uint)tmp_list[i];
			}

			return 0;
		}
		
		public int enable()
		{
			return eng_api.EngEnableTrace( this.traceid);
		}
		
		public int delete()
		{
			return this.delete( this.traceid);
		}

		public int delete( String traceid)
		{
			int				result;
			result = eng_api.EngDelTrInfo( traceid);
			return result;
		}

		public int decode( ref DSHMSG smsg)
		{
			int						result;
			TTRACE_INFO				info = new TTRACE_INFO();
			
			result = eng_lib.DshDecodeS2F23( ref smsg, ref info);
			if ( result < 0)
				return -1;

			result = this.set_info( ref info);
			eng_lib.DshFreeTTRACE_INFO( ref info);
			
			return result;
		}
		
		public int get_id_count()
		{
			int						count;
			count = eng_api.EngGetTraceCount();
			if ( count < 0) count = 0;
			return count;
		}

		public int get_id_list( String[] id_list ,  String[] name_list , int list_size)
		{
			IntPtr				ptr = IntPtr.Zero;
			int					count;
			
			count = eng_api.EngGetTrList( ref ptr);
			// StoreText_DLIST runs only when EngGetTrList returns 0, and its result replaces the
			// count returned.
			if ( count == 0)
				count = DshIdList.StoreText_DLIST( ptr, id_list, name_list, list_size);
			
			return count;
		}
		
		public void copy( ref DshTrace dst)
		{
			dst.traceid	= this.traceid;
			dst.state = this.state;
			
			dst.name = this.name;
			dst.dsper = this.dsper;
			dst.dsper_time = this.dsper_time;
			dst.total_sample = this.total_sample;
			dst.group_size = this.group_size;
			dst.svid_count = this.svid_count;
			
			// Array.Resize creates the destination array if it is null, and sizes it to the source
			// count before the elements are overwritten.
			Array.Resize<uint>( ref dst.svid_list, dst.svid_count);
			for ( int i=0; i<this.svid_count; i++)
				dst.svid_list[i] = this.svid_list[i];
		}

	}
}

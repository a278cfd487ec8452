/*
 * Turns decoded native messages into managed objects: DshPrjIdList collects identifier strings
 * through DshDecodeS16F17, and DshPrjCmd collects an identifier, a command name and DshObjPara
 * parameters through DshDecodeS16F5. On success each decode clears the object and fills a native
 * info struct. It then copies every string and parameter out through Marshal while that memory is
 * live, and hands the struct to the matching eng_lib free call. add and clear keep count equal to
 * the array length. Construction, disposal and finalization are each logged through
 * DshDebug.OutLogN.
 */
using System;
using System.Runtime.InteropServices;
//================================================================================
namespace ZalvaLin
{
	//==============================
	public class DshPrjIdList : IDisposable 
	{
		/// <summary>
		/// Guards Dispose so clear and the log call run at most once.
		/// </summary>
		private bool disposed = false;
		//==============================
		//  public data members
		//==============================
		public int count;
		/// <summary>
		/// Null on a new object until the first clear or add; Array.Resize on a null reference
		/// creates a fresh array, so both calls work from that state.
		/// </summary>
		public String[] list;
		//==============================
		//  constructor & destructor
		//==============================
		public DshPrjIdList()
		{
			new_up();
		}
		/// <summary>
		/// Runs only when Dispose was never called, because Dispose suppresses finalization; the
		/// log then shows the 0 entry from Dispose followed by -1.
		/// </summary>
		~DshPrjIdList() 
		{
			Dispose();
			DshDebug.OutLogN( 51, -1 );
		}
		public void Dispose() 
		{
			if ( !disposed )
			{
				clear();
				GC.SuppressFinalize( this );
				disposed = true;
				DshDebug.OutLogN( 51, 0 );
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN( 51, 1 );
		}
		//==============================
		//  public member function
		//==============================
		public void clear() 
		{
			count = 0;
			Array.Resize( ref list, 0 );
		}
		public void add_prjid( string id ) 
		{
			// Grows by exactly one slot per call; count++ both indexes the new last slot and bumps
			// the count, e.g. count 2 writes list[2] and becomes 3.
			Array.Resize( ref list, count + 1 );
			list[ count++ ] = id;
		}
		//==============================
		//  decode message
		//==============================
		public int decode( ref DSHMSG smsg )
		{
			// Cleared first, so a failed decode leaves the list empty rather than holding an
			// earlier message's ids.
			clear();
			//
			TPRJ_DEQ_INFO info = new TPRJ_DEQ_INFO();
			int ret = eng_lib.DshDecodeS16F17( ref smsg, ref info );
			if ( ret < 0 )
				return -1;
			//
			if ( info.prj_count > 0 ) 
			{
				// prj_list points at prj_count native string pointers; they are copied into a
				// managed IntPtr array first, then each is read as an ANSI string.
				IntPtr[] ptr = new IntPtr[ info.prj_count ];
				Marshal.Copy( info.prj_list, ptr, 0, info.prj_count );
				//
				for ( int i=0; i<info.prj_count; ++i ) {
					add_prjid( Marshal.PtrToStringAnsi( ptr[ i ] ) );
				}
			}
			// Comes after every PtrToStringAnsi call, because the pointers in ptr refer into the
			// native memory this call releases.
			eng_lib.DshFreeTPRJ_DEQ_INFO( ref info );
			return 0;
		}
	}
	//==============================
	public class DshPrjCmd : IDisposable 
	{
		private bool disposed = false;
		//==============================
		//  public data members
		//==============================
		public String prjid;
		public String cmd;
		public int count;
		/// <summary>
		/// Holds count entries, each released through Dispose here or through free in clear.
		/// </summary>
		public DshObjPara[] list;
		//==============================
		//  constructor & destructor
		//==============================
		public DshPrjCmd()
		{
			new_up();
		}
		public DshPrjCmd( string prjid, string cmd )
		{
			// Sets prjid and cmd before the construction log; list stays null until clear or
			// add_para.
			set_cmd_info( prjid, cmd );
			new_up();
		}
		~DshPrjCmd() 
		{
			Dispose();
			DshDebug.OutLogN( 50, -1 );
		}
		public void Dispose() 
		{
			if ( !disposed )
			{
				// Disposes each parameter and resets count, but leaves the list array itself in
				// place.
				for ( int i=0; i<count; ++i ) {
					list[ i ].Dispose();
				}
				count = 0;
				GC.SuppressFinalize( this );
				disposed = true;
				DshDebug.OutLogN( 50, 0 );
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN( 50, 1 );
		}
		//==============================
		//  public member function
		//==============================
		public void clear() 
		{
			// Releases parameters through free rather than Dispose, then swaps in a zero-length
			// array; with count 0 the loop does nothing even if list is null.
			for ( int i=0; i<count; ++i ) {
				list[ i ].free();
			}
			count = 0;
			list = new DshObjPara[ count ];
		}
		public void set_cmd_info( string prjid, string cmd ) 
		{
			this.prjid = prjid;
			this.cmd = cmd;
		}
		public void add_para( string cpname, int format, int size, IntPtr cpval ) 
		{
			// Same one-slot growth as add_prjid: after two calls count is 2 and list has length 2.
			Array.Resize( ref list, count + 1 );
			list[ count++ ] = new DshObjPara( cpname, format, size, cpval );
		}
		public void add_para( string cpname, string cpval ) 
		{
			Array.Resize( ref list, count + 1 );
			list[ count++ ] = new DshObjPara( cpname, cpval );
		}
		public void copy( ref DshPrjCmd dst )
		{
			// Clearing dst first releases its old parameters, so the copy never mixes old and new
			// entries.
			dst.clear();
			//
			dst.prjid = prjid;
			dst.cmd = cmd;
			Array.Resize( ref dst.list, count );
			dst.count = count;
			for ( int i=0; i<count; ++i ) {
				// dst gets new DshObjPara objects built from each entry's name, format, size and
				// value, not references to this instance's entries.
				dst.list[ i ] = new DshObjPara( list[ i ].name, list[ i ].format, 
					list[ i ].size, list[ i ].value );
			}
		}
		//==============================
		//  decode message
		//==============================
		public int decode( ref DSHMSG smsg )
		{
			// Cleared first so a failed decode leaves no parameters from an earlier message.
			clear();
			//
			TPRJ_CMD_INFO info = new TPRJ_CMD_INFO();
			if ( eng_lib.DshDecodeS16F5( ref smsg, ref info ) < 0 )
				return -1;
			//
			prjid = Marshal.PtrToStringAnsi( info.prjobid );
			cmd = Marshal.PtrToStringAnsi( info.cmd );
			//
			if ( info.cp_count > 0 ) 
			{
				IntPtr[] ptr = new IntPtr[ info.cp_count ];
				Marshal.Copy( info.cp_list, ptr, 0, info.cp_count );
				//
				for ( int i=0; i<info.cp_count; ++i ) 
				{
					// Each native record is marshaled into a managed TCMD_PARA; cpname is read as
					// ANSI text, and the raw cpval pointer with its format and size reaches the
					// DshObjPara constructor before the info struct is freed.
					TCMD_PARA cp = (TCMD_PARA)Marshal.PtrToStructure( 
						ptr[ i ], typeof( TCMD_PARA ) );
					//
					add_para( Marshal.PtrToStringAnsi( cp.cpname ), 
						cp.cpval_fmt, cp.cpval_size, cp.cpval );
				}
			}
			// Releases the native info only after every string and parameter above has been handed
			// over.
			eng_lib.DshFreeTPRJ_CMD_INFO( ref info );
			return 0;
		}
	}
}
//================================================================================

/*
 * Reads a report definition (id, name, variable ids and names) from the engine through
 * EngGetRpInfo and expands its variables into a DshRpContent, recursing into list-valued
 * variables. It also lists report ids, and sends one report-to-variable link through EngSetRpVLink
 * using structures built in unmanaged memory. The class_s2f33 types decode a report-definition
 * message into rpid and vid records. DshReport keeps a valid flag so that get_content can reload
 * the definition when an earlier load failed or never ran.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin{
//
// Report
//

	public class DshReport : IDisposable
	{
		public uint		rpid  = 0;
		public string	name;
		public int		v_count;

		public uint[]	vid_list;
		public string[]	vname_list;

		/// <summary>
		/// Set only by init_info: true after a successful EngGetRpInfo and false after a failed
		/// one.
		/// </summary>
		public bool		valid = false;

		private bool disposed = false;
		public DshReport()
		{
			new_up();
		}
		public DshReport(uint rpid)
		{
			init_info(rpid);
			new_up();
		}
		~DshReport()
		{
			Dispose();
			DshDebug.OutLogN(64,-1);
		}
		public void Dispose()
		{
			if ( !disposed ) {
				clear();
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(64,0);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(64,1);
		}
		public void clear()
		{
			name = "";
			Array.Resize(ref vid_list, 0);
			Array.Resize(ref vname_list, 0);
			v_count = 0;
		}
		/// <summary>
		/// Copies every field out of the native TRP_INFO before DshFreeTRP_INFO releases it, so the
		/// managed arrays hold their own data. The engine's vid array is read as ints and cast to
		/// uint. Returns the engine status. When v_count is 0 or the call fails, vid_list and
		/// vname_list are not reassigned.
		/// </summary>
		private int init_info(uint rpid)
		{
			this.rpid = rpid;
			byte[]	msg = new byte[81];
			int ret;

			TRP_INFO rpinfo = new TRP_INFO();
			ret = eng_api.EngGetRpInfo(this.rpid, ref rpinfo);
			if ( ret >= 0 ) {

				name = Marshal.PtrToStringAnsi(rpinfo.name);
				v_count = rpinfo.v_count;

				if ( v_count > 0 ) {

					vid_list = new uint[v_count];
					vname_list = new String[v_count];
	
					int[]		ints = new int[v_count];
	
					Marshal.Copy(rpinfo.vid, ints, 0, v_count);
					IntPtr[]	vname = new IntPtr[v_count];
					Marshal.Copy(rpinfo.vname, vname, 0, v_count);
					for ( int i = 0 ; i < v_count ; i++ ) {
						vid_list[i] = (uint)ints[i];
						vname_list[i] = Marshal.PtrToStringAnsi(vname[i]);
					}
				}
				eng_lib.DshFreeTRP_INFO(ref rpinfo);
				valid = true;
			} else {
				valid = false;
			}
			return ret;
		}

		public int set_rpid(uint rpid)
		{
			return init_info(rpid);
		}

		/// <summary>
		/// Returns -1 for a null target, or when reloading the definition fails. Otherwise rinfo is
		/// cleared and rebuilt with one value per variable id.
		/// </summary>
		public int get_content(ref DshRpContent rinfo)
		{
			if ( rinfo == null ) return -1;

			if ( !valid ) {
				if ( init_info(rpid) < 0 ) return -1;
			}

			rinfo.free();
			rinfo.vid_list = new uint[v_count];
			rinfo.vid_count = v_count;
			for ( int i = 0 ; i < v_count ; i++ ) {
				DshV vobj = new DshV(vid_list[i]);
				rinfo.vid_list[i] = vobj.id;
				int n = rinfo.add_v_value(vobj.format,vobj.size,vobj.value);

				// Format 0 with a nonzero size is treated as a list. Its children are filled into
				// the value slot whose index add_v_value returned.
				if (( vobj.format == 0 ) && ( vobj.size > 0 )) {
					int stat = setup_v_L_list(ref vobj,ref rinfo.v_list[n]);
					vobj.Dispose();
					if ( stat < 0 ) return -1;
				}
			}
			return 0;
		}
		/// <summary>
		/// The first int at vinfo.nominal is taken as the child count. For example, with 3 the list
		/// is resized to 3, and list_vid_list[0..2] are each loaded as a DshV and stored, recursing
		/// into children that are lists themselves. The first negative result stops the loop and is
		/// returned.
		/// </summary>
		public static int  setup_v_L_list(ref DshV vinfo ,ref DshV_Value v)
		{
			int stat = 0;
			int[] tt = new int[2];
			Marshal.Copy(vinfo.nominal, tt, 0, 1);
			int n = tt[0];
			v.resize_v_L_list(n);
			for ( int i = 0 ; i < n ; i++ ) {
				DshV vobj = new DshV(vinfo.list_vid_list[i]);
				v.v_L_list.list[i] = new DshV_Value(vobj.id,vobj.format,vobj.size,vobj.value);
				if (( vobj.format == 0 ) && ( vobj.size > 0 )) {
					stat = setup_v_L_list(ref vobj, ref v.v_L_list.list[i]  );
					vobj.Dispose();
					if ( stat < 0 ) break;
				}
			}
			return stat;
		}
		public int id_count
		{
			// A negative count from the engine is reported as 0.
			get {
				int n = eng_api.EngGetRpCount();
				if ( n < 0 ) n = 0;
				return n;
			}
		}
		/// <summary>
		/// Ids and names are copied by StoreBIN_DLIST, with list_size passed along, only when
		/// EngGetRpList returns 0. Any other status is returned unchanged.
		/// </summary>
		public int get_id_list(uint[] id_list, string[] name_list, int list_size)
		{
			IntPtr ids = IntPtr.Zero;
			int ret = eng_api.EngGetRpList(ref ids);
			if ( ret == 0 ) {
				ret = DshIdList.StoreBIN_DLIST(ids, id_list, name_list, list_size);
			}
			return ret;
		}
		/// <summary>
		/// Builds a TRP_LIST with exactly one TRP_DEFINE for this rpid from three unmanaged blocks.
		/// The first holds the ids at 4 bytes each, so 3 ids take 12 bytes. The second is the
		/// struct copied into its own block, and the third is a one-entry pointer array pointing at
		/// that struct. All three blocks are freed right after EngSetRpVLink returns, so they only
		/// live for the call.
		/// </summary>
		public int set_rp_link(int v_count, int[] v_list)
		{
			int ret;
			TRP_DEFINE rp = new TRP_DEFINE();

			rp.rpid = rpid;
			rp.count = v_count;
			if ( v_count > 0 ) {
				rp.vid_list = Marshal.AllocCoTaskMem(4*v_count);
				Marshal.Copy(v_list, 0, rp.vid_list, v_count);
			}
			TRP_LIST r = new TRP_LIST();
			r.count = 1;

			IntPtr trp_p = Marshal.AllocCoTaskMem(Marshal.SizeOf(rp));
			IntPtr rp_p = Marshal.AllocCoTaskMem(Marshal.SizeOf(trp_p));
			r.rp_list = rp_p;

			Marshal.StructureToPtr(rp, trp_p, false);
			Marshal.WriteIntPtr(rp_p, 0, trp_p);
			ret = eng_api.EngSetRpVLink(ref r);

			if ( rp.vid_list != IntPtr.Zero ) Marshal.FreeCoTaskMem(rp.vid_list);
			Marshal.FreeCoTaskMem(rp_p);
			Marshal.FreeCoTaskMem(trp_p);

			return ret;
		}
	}

//
//
//

	public class class_s2f33_rp_v
	{
		public uint		rpid = 0;
		public int		v_count = 0;
		public uint[]	vid_list;
	}

	/// <summary>
	/// Decodes a message shaped as a two-item list. Its first item is a single value read into a
	/// scratch buffer, and its second is a list of report entries. Each entry is a two-item list of
	/// one report id and a list of variable ids. A D_GetItem call with a null buffer is used for
	/// the element count of the list at the cursor; the 2, count and v_count values are read this
	/// way.
	/// </summary>
	public class class_s2f33_decoder
	{
		public int				count = 0;
		public class_s2f33_rp_v[]rp_list;

		public int decode( ref DSHMSG smsg )
		{
			int ret = -1;
			IntPtr	ptr = Marshal.AllocCoTaskMem(8 * 64);

			HSMS.D_InitItemGet(ref smsg);
			int type = HSMS.D_GetItem(ref smsg,0,IntPtr.Zero,1);
			// The loop body runs once. Break leaves early on any mismatch while still reaching the
			// FreeCoTaskMem below.
			while ( true ) {
				if ( type != 2 ) break;
				type = HSMS.D_GetItem(ref smsg,smsg.next,ptr,64);
				if ( type != 1 ) break;
		
				count = HSMS.D_GetItem(ref smsg,0,IntPtr.Zero,1);
				if ( count < 0 ) break;
				// ret becomes 0 as soon as the report count is read. An empty report list is
				// therefore a success, and rp_list is not reassigned.
				ret = 0;
				if ( count == 0 ) break;
		
				rp_list = new class_s2f33_rp_v[count];
				for ( int i = 0 ; i < count ; i++ ) {
					rp_list[i] = new class_s2f33_rp_v();
					type = HSMS.D_GetItem(ref smsg,0,IntPtr.Zero,1);
					if ( type != 2 ) { ret = -1; break; }
					type = HSMS.D_GetItem(ref smsg,smsg.next,ref rp_list[i].rpid,1);
					if ( type != 1 ) { ret = -1; break; }
	
					type = HSMS.D_GetItem(ref smsg,0,IntPtr.Zero,1);
					if ( type < 0 ) { ret = -1; break; }
					rp_list[i].v_count = type;
					if (type > 0 ) rp_list[i].vid_list = new uint[type];
					for ( int j = 0 ; j < rp_list[i].v_count ; j++ ) {
						type = HSMS.D_GetItem(ref smsg,smsg.next,ref rp_list[i].vid_list[j],1);
						if ( type != 1 ) { ret = -1; break; }
					}
					// Carries a failure from the variable-id loop out of the report loop as well.
					if ( ret < 0 ) break;
				}
				break; 
			}
			Marshal.FreeCoTaskMem(ptr);

			return ret;
		}
	}
}

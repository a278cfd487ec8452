/*
 * Holds substrate records and status parameter lists, builds several reply messages, and reads
 * single typed values out of native memory, all through the eng_api and eng_lib wrappers.
 * DshStatusParaList and DshSubst keep arrays that grow by one slot per add, with a separate count
 * field that must match the array length. DshSubst moves its fields to and from a native
 * TSUBST_INFO record: set() packs fields and location history into it, while get() and decode()
 * unpack one through setup_info, which also frees it. Each response class fills a fixed byte
 * buffer, builds an error structure, sends the reply, waits on the same transaction id and only
 * then frees the structure. Every IDisposable class here writes a trace entry on construction and
 * disposal, and its finalizer calls Dispose.
 */
using System;

namespace ZalvaLin
{
	//==========================
	//  Class for Status list
	//==========================
	public class DshStatusParaList : IDisposable
	{
		/// <summary>
		/// Starts null; Array.Resize creates it on the first add_para or clear, and count always
		/// equals its length after those calls.
		/// </summary>
		public DshStatusPara[] para_list;
		public int count = 0;

		private bool disposed = false;

		public DshStatusParaList()
		{
			new_up();
		}
		~DshStatusParaList()
		{
			Dispose();
			DshDebug.OutLogN(DSH_TRACE.TRC_STATUS_PARA_LIST, DSH_TRC.TRC_DISPOSE);
		}

		public void Dispose()
		{
			if (disposed == false)
			{
				// Only the first count entries are disposed, and count is then zeroed, so a second
				// Dispose call or a later clear finds nothing to walk.
				for (int i = 0; i < count; i++)
					para_list[i].Dispose();
				count = 0;
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(DSH_TRACE.TRC_STATUS_PARA_LIST, DSH_TRC.TRC_ENTRY);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(DSH_TRACE.TRC_STATUS_PARA_LIST, DSH_TRC.TRC_NEWUP);
		}
		private void free()
		{
			// Releases each element through its own free() before clear() drops the references.
			for (int i = 0; i < count; i++)
				para_list[i].free();
		}
		public void clear()
		{
			free();
			count = 0;
			// Resizing to zero also works on a null array, giving an empty one, so clear() is
			// valid before any add.
			Array.Resize(ref para_list, 0);
		}
		public void add_para(DshStatusPara para)
		{
			// Grows by exactly one slot per call, so adding n items costs n reallocations; for
			// example, with count 2 the array becomes length 3 and the new element goes at index
			// 2.
			Array.Resize(ref para_list, count + 1);
			para_list[count] = new DshStatusPara();
			// The caller's object is copied into a fresh element rather than stored, so later
			// changes to para do not reach the list.
			para.copy(ref para_list[count]);
			count++;
		}
		public void add_para(int status, int format, int size, IntPtr value)
		{
			// The temporary is only a source for the copy made by add_para; the list ends up
			// holding a separate object.
			DshStatusPara tmp = new DshStatusPara(status, format, size, value);

			add_para(tmp);
		}
		public void copy(ref DshStatusParaList dst)
		{
			// The destination is emptied first, so after the call it holds copies of exactly this
			// list's entries and nothing of its old content.
			dst.clear();
			for (int i = 0; i < count; i++)
			{
				dst.add_para(para_list[i]);
			}
		}
	}
	//==========================
	//  Class for Substrate ID
	//==========================
	public class DshSubst : IDisposable
	{
		public string substid = "";
		public string acquired_id;
		public string lot_id;
		public string location;
		public string source;
		public string destination;
		public string batch_location;
		public string pos_in_batch;
		public int id_status;
		public int material_status;
		public int proc_state;
		public int loc_state;
		public int usage;
		public int type;
		/// <summary>
		/// Slot number filled in by EngAllocSubstInfo; init() resets it to -1 and copy() does not
		/// carry it across.
		/// </summary>
		private int index = 0;
		public int state = 0;
		public string name = "";
		/// <summary>
		/// Count of valid entries in hist_list; add_hist, add_loc_hist and clear_hist keep it equal
		/// to the array length.
		/// </summary>
		public int hist_count = 0;
		public DshLocHist[] hist_list;

		private bool disposed = false;
		//----------------------------
		public DshSubst()
		{
			new_up();
		}
		public DshSubst(string substid)
		{
			this.substid = substid;
			new_up();
		}
		~DshSubst()
		{
			Dispose();
			DshDebug.OutLogN(DSH_TRACE.TRC_SUBSTID, DSH_TRC.TRC_DISPOSE);
		}

		public void Dispose()
		{
			if (disposed == false)
			{
				for (int i = 0; i < hist_count; i++)
				{
					hist_list[i].Dispose();
				}
				hist_count = 0;
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(DSH_TRACE.TRC_SUBSTID, DSH_TRC.TRC_ENTRY);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(DSH_TRACE.TRC_SUBSTID, DSH_TRC.TRC_NEWUP);
		}
		public void init_set(string substid
			, string acquired_id
			, string lot_id
			, string location
			, string source
			, string destination
			, string batch_location
			, string pos_in_batch
			, int id_status
			, int material_status
			, int proc_state
			, int state
			, int loc_state
			, int usage
			, int type
			)
		{
			// init() clears substid, name and the history first, so any history added earlier is
			// discarded before the new values are stored.
			init();
			this.substid = substid;
			this.acquired_id = acquired_id;
			this.lot_id = lot_id;
			this.location = location;
			this.source = source;
			this.destination = destination;
			this.batch_location = batch_location;
			this.pos_in_batch = pos_in_batch;
			this.id_status = id_status;
			this.material_status = material_status;
			this.proc_state = proc_state;
			this.state = state;
			this.loc_state = loc_state;
			this.usage = usage;
			this.type = type;
			hist_count = 0;
		}
		public string id
		{
			set
			{
				// Setting the id also wipes name and the location history through init(), so it is
				// not a plain rename.
				init();
				this.substid = value;
			}
			get { return substid; }
		}
		public int alloc_id()
		{
			return alloc_id(substid);
		}
		public int alloc_id(string substid)
		{
			// Clears the object before asking the engine; if the engine returns a negative code,
			// substid and name stay empty.
			init();

			int rc = eng_api.EngAllocSubstInfo(substid, ref index);
			if (rc >= 0)
			{
				// On success both substid and name take the requested id, and the engine's return
				// code is passed back unchanged.
				this.substid = name = substid;
			}
			return rc;
		}
		private void init()
		{
			substid = name = "";
			clear_hist();
			// -1 marks that no slot has been allocated since the last reset.
			index = -1;
		}
		public void clear_hist()
		{
			hist_count = 0;
			Array.Resize(ref hist_list, 0);
		}
		public void add_hist(ref DshLocHist sinfo)
		{
			Array.Resize(ref hist_list, hist_count + 1);
			hist_list[hist_count] = new DshLocHist();
			// Stores the caller's object itself, so later changes through the caller's reference
			// show up in this history.
			hist_list[hist_count++] = sinfo;
		}

		public int set()
		{
			// A missing id is rejected with -1 before any native structure is built.
			if (substid == null || substid == "") return -1;
			TSUBST_INFO info = new TSUBST_INFO();
			eng_lib.DshInitSubstInfo(ref info
				, substid
				, acquired_id
				, lot_id
				, location
				, source
				, destination
				, batch_location
				, pos_in_batch
				, id_status
				, material_status
				, proc_state
				, state
				, loc_state
				, usage
				, type
				);
			TSUBST_LOC_HIST shist = new TSUBST_LOC_HIST();

			// With no history, shist stays default-constructed and is still passed below together
			// with a count of zero.
			if (hist_count > 0)
			{
				eng_lib.DshInitSubstLocHist(ref shist, hist_count);
				for (int i = 0; i < hist_count; i++)
				{
					// Null history strings are replaced with a single space before marshalling,
					// and that replacement is written back into the stored entries.
					if (hist_list[i].location == null) hist_list[i].location = " ";
					if (hist_list[i].time_in == null) hist_list[i].time_in = " ";
					if (hist_list[i].time_out == null) hist_list[i].time_out = " ";
					eng_lib.DshAddSubstLocHist(ref shist
						, hist_list[i].location
						, hist_list[i].time_in
						, hist_list[i].time_out
						);
				}
			}

			eng_lib.DshSetSubstLocHist(ref info, hist_count, ref shist);

			int rc = eng_api.EngSetSubstInfo(ref info);

			// The native record is freed whatever EngSetSubstInfo returned, and the engine's code
			// is returned as is.
			eng_lib.DshFreeTSUBST_INFO(ref info);

			return rc;
		}
		public int get()
		{
			return get_info(substid);
		}
		public int get(string substid)
		{
			// Stores the id and then reads through get(), which reloads every field from the
			// engine.
			this.substid = substid;
			return get();
		}
		private int get_info(string substid)
		{
			// Only the empty string is rejected here; an engine failure is also reduced to -1, so
			// callers never see the engine's own negative code.
			if (substid == "") return -1;
			// init() clears this object before the lookup, so a failed lookup leaves it empty
			// rather than holding the previous substrate.
			init();
			TSUBST_INFO info = new TSUBST_INFO();
			int rc = eng_api.EngGetSubstInfo(substid, ref info);
			if (rc < 0) return -1;
			setup_info(ref info);
			return 0;
		}
		// sxfx decode
		public int decode(ref DSHMSG smsg)
		{
			TSUBST_INFO info = new TSUBST_INFO();
			int rc = eng_lib.DshDecodeS3F199(ref smsg, ref info);
			// A negative decode result is returned unchanged; otherwise setup_info fills the
			// fields and the result is 0.
			if (rc < 0) return rc;
			return setup_info(ref info);
		}
		/// <summary>
		/// Copies every field out of the native record and frees that record at the end, so info
		/// must not be used again after this call.
		/// </summary>
		private int setup_info(ref TSUBST_INFO info)
		{
			// Marshal.PtrToStringAnsi gives null for a zero pointer, so absent native strings
			// become null fields here.
			substid = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(info.substid);
			acquired_id = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(info.acquiredID);
			lot_id = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(info.lotID);
			location = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(info.subst_locID);
			source = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(info.subst_source);
			destination = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(info.subst_destination);
			batch_location = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(info.batch_locID);
			pos_in_batch = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(info.subst_pos_in_batch);
			id_status = info.substIDstatus;
			material_status = info.material_status;
			proc_state = info.subst_proc_state;
			state = info.subst_state;
			loc_state = info.subst_loc_state;
			usage = info.subst_usage;
			type = info.subst_type;
			// The history is rebuilt from scratch, so no entries survive from an earlier load.
			clear_hist();
			if (info.hist != IntPtr.Zero)
			{
				TSUBST_LOC_HIST shist = (TSUBST_LOC_HIST)System.Runtime.InteropServices.Marshal.PtrToStructure(info.hist
								, typeof(TSUBST_LOC_HIST));
				// The history block holds three parallel pointer arrays of hist_count entries
				// each; all three are copied before any string is read.
				int count = shist.hist_count;
				if (count > 0)
				{
					IntPtr[] loc = new IntPtr[count];
					System.Runtime.InteropServices.Marshal.Copy(shist.subst_locID, loc, 0, count);
					IntPtr[] tin = new IntPtr[count];
					System.Runtime.InteropServices.Marshal.Copy(shist.TimeIn, tin, 0, count);
					IntPtr[] tout = new IntPtr[count];
					System.Runtime.InteropServices.Marshal.Copy(shist.TimeOut, tout, 0, count);
					for (int i = 0; i < count; i++)
					{
						DshLocHist dll = new DshLocHist();
						// A zero pointer leaves that field null, as the entry object was built
						// without values.
						if (loc[i] != IntPtr.Zero) dll.location = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(loc[i]);
						if (tin[i] != IntPtr.Zero) dll.time_in = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(tin[i]);
						if (tout[i] != IntPtr.Zero) dll.time_out = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(tout[i]);
						add_hist(ref dll);
					}
				}
			}
			eng_lib.DshFreeTSUBST_INFO(ref info);
			return 0;
		}
		public void add_loc_hist(string loc, string tin, string tout)
		{
			// Grows hist_list by one and stores a newly built entry, so hist_count stays equal to
			// the array length.
			Array.Resize(ref hist_list, hist_count + 1);
			hist_list[hist_count++] = new DshLocHist(loc, tin, tout);
		}
		public int id_count
		{
			get
			{
				int count = eng_api.EngGetSubstCount();
				// A negative engine result is reported as zero substrates rather than as an error.
				if (count < 0) count = 0;
				return count;
			}
		}
		public int get_id_list(string[] id_list, string[] name_list, int list_size)
		{
			IntPtr dlist = new IntPtr();
			int rc = eng_api.EngGetSubstList(ref dlist);
			if (rc == 0)
			{
				// The engine's list is turned into the caller's arrays only when the fetch returns
				// 0; list_size is passed on as the capacity, and either the fetch's or the store's
				// return code comes back.
				rc = DshIdList.StoreText_DLIST(dlist, id_list, name_list, list_size);
			}
			return rc;
		}
		public int delete()
		{
			return delete(substid);
		}
		public int delete(string substid)
		{
			// Only the empty string is rejected with -1; any other id goes straight to the engine.
			if (substid == "") return -1;
			return eng_api.EngDelSubstInfo(substid);
		}
		public void copy(ref DshSubst dst)
		{
			dst.substid = substid;
			dst.state = state;
			dst.name = name;
			dst.acquired_id = acquired_id;
			dst.lot_id = lot_id;
			dst.location = location;
			dst.source = source;
			dst.destination = destination;
			dst.batch_location = batch_location;
			dst.pos_in_batch = pos_in_batch;
			dst.id_status = id_status;
			dst.material_status = material_status;
			dst.proc_state = proc_state;
			dst.loc_state = loc_state;
			dst.usage = usage;
			dst.type = type;
			// The history is deep-copied, with new DshLocHist objects, so later edits to either
			// object's entries do not affect the other.
			dst.hist_count = hist_count;
			Array.Resize(ref dst.hist_list, hist_count);
			for (int i = 0; i < hist_count; i++)
			{
				dst.hist_list[i] = new DshLocHist(hist_list[i].location, hist_list[i].time_in, hist_list[i].time_out);
			}
		}

	}
	//=============================
	//  Class for Substrate History
	//=============================
	public class DshLocHist : IDisposable
	{
		public string location;
		public string time_in;
		public string time_out;

		private bool disposed = false;
		//-----------------------
		public DshLocHist()
		{
			new_up();
		}
		public DshLocHist(string loc, string tin, string tout)
		{
			location = loc;
			time_in = tin;
			time_out = tout;
			new_up();
		}
		~DshLocHist()
		{
			Dispose();
			DshDebug.OutLogN(DSH_TRACE.TRC_LOC_HIST, DSH_TRC.TRC_DISPOSE);
		}

		public void Dispose()
		{
			if (disposed == false)
			{
				// Disposal only resets the three strings to empty; there are no other resources to
				// release.
				clear();
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(DSH_TRACE.TRC_LOC_HIST, DSH_TRC.TRC_ENTRY);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(DSH_TRACE.TRC_LOC_HIST, DSH_TRC.TRC_NEWUP);
		}
		public void clear()
		{
			location = "";
			time_in = "";
			time_out = "";
		}
		public string GetTime()
		{
			// Gives 16 digits of local time: four for the year, then two each for month, day,
			// 24-hour hour, minute, second and hundredths of a second.
			return System.DateTime.Now.ToString("yyyyMMddHHmmssff");
		}
	}
	//===========================
	//  Class for S3F24 Response
	//===========================
	public class DshS3F24Response : IDisposable
	{
		private DSHMSG prmsg = new DSHMSG();
		/// <summary>
		/// Reused for every reply this object sends; its size is passed alongside it as 1034 so the
		/// library knows the buffer's bounds.
		/// </summary>
		private byte[] text_ptr = new byte[1034];

		private bool disposed = false;
		//----------------------------
		public DshS3F24Response()
		{
			new_up();
		}
		~DshS3F24Response()
		{
			Dispose();
			DshDebug.OutLogN(DSH_TRACE.TRC_S3F24RESPONSE, DSH_TRC.TRC_DISPOSE);
		}

		public void Dispose()
		{
			if (disposed == false)
			{
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(DSH_TRACE.TRC_S3F24RESPONSE, DSH_TRC.TRC_ENTRY);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(DSH_TRACE.TRC_S3F24RESPONSE, DSH_TRC.TRC_NEWUP);
		}

		public int response(uint trid, ref DshPortActionRsp rsp_class)
		{
			// The message header is set up for stream 3, function 24 with this buffer before the
			// body is built.
			eng_lib.DshSetupMsgForSend(ref prmsg, 3, 24, 0, text_ptr, 1034);

			TCACT_ERR_INFO errinfo = new TCACT_ERR_INFO();
			int count = rsp_class.count;
			// The error structure is sized for count entries, and the loop then fills positions 0
			// to count-1 by index.
			eng_lib.DshInitTCACT_ERR_INFO(ref errinfo, rsp_class.caack, count);
			for (int i = 0; i < count; i++)
			{
				eng_lib.DshPutTCACT_ERR_INFO(ref errinfo, i, rsp_class.list[i].errcode, rsp_class.list[i].errtext);
			}
			eng_lib.DshMakeS3F23Response(ref errinfo, ref prmsg, text_ptr, 1034);
			// The reply is sent with the same transaction id that the following wait uses, and the
			// error structure is freed only after that wait returns.
			int rc = eng_lib.DshResponseSxFy(trid, ref prmsg, callback_def.cback_rsp);
			DshEngine.wait_rsp_sent(trid);
			eng_lib.DshFreeTCACT_ERR_INFO(ref errinfo);
			return rc;
		}
	}
	//============================
	//  Class for S2F46 Response
	//============================
	public class DshS2F46Response : IDisposable
	{
		private DSHMSG prmsg = new DSHMSG();
		/// <summary>
		/// Fixed at 1024 bytes, and the same length is passed to every library call that writes the
		/// reply into it.
		/// </summary>
		private byte[] text_ptr = new byte[1024];

		private bool disposed = false;
		//----------------------------
		public DshS2F46Response()
		{
			new_up();
		}
		~DshS2F46Response()
		{
			Dispose();
			DshDebug.OutLogN(DSH_TRACE.TRC_S2F46RESPONSE, DSH_TRC.TRC_DISPOSE);
		}

		public void Dispose()
		{
			if (disposed == false)
			{
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(DSH_TRACE.TRC_S2F46RESPONSE, DSH_TRC.TRC_ENTRY);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(DSH_TRACE.TRC_S2F46RESPONSE, DSH_TRC.TRC_NEWUP);
		}

		public int response(uint trid, ref DshLimitRspList rsp_class)
		{
			eng_lib.DshSetupMsgForSend(ref prmsg, 2, 46, 0, text_ptr, 1024);

			TLIMIT_ERR_LIST llist = new TLIMIT_ERR_LIST();

			// The top-level list is sized for rsp_class.count entries, each added below in order.
			eng_lib.DshInitTLIMIT_ERR_LIST(ref llist, rsp_class.vlaack, rsp_class.count);

			for (int i = 0; i < rsp_class.count; i++)
			{
				TLIMIT_ERR_INFO linfo = new TLIMIT_ERR_INFO();
				// Each entry is built separately, with its vid, lvack and count of limit pairs,
				// then filled with the limit_id and limitack values at matching indexes before it
				// is appended.
				eng_lib.DshInitTLIMIT_ERR_INFO(ref linfo, rsp_class.list[i].vid, rsp_class.list[i].lvack, rsp_class.list[i].count);
				for (int j = 0; j < rsp_class.list[i].count; j++)
				{
					eng_lib.DshPutTLIMIT_ERR_ID(ref linfo, rsp_class.list[i].limit_id[j], rsp_class.list[i].limitack[j]);
				}
				eng_lib.DshPutTLIMIT_ERR_LIST(ref llist, ref  linfo);
			}
			eng_lib.DshMakeS2F45Response(ref llist, ref prmsg, text_ptr, 1024);
			int rc = eng_lib.DshResponseSxFy(trid, ref prmsg, callback_def.cback_rsp);
			DshEngine.wait_rsp_sent(trid);
			// The whole list, entries included, is freed through one call after the reply has been
			// sent and waited on.
			eng_lib.DshFreeTLIMIT_ERR_LIST(ref llist);
			return rc;
		}
	}
	//===========================
	//  Class for S2F24 Response
	//===========================
	public class DshS2F24Response : IDisposable
	{
		private DSHMSG prmsg = new DSHMSG();
		/// <summary>
		/// 32 bytes is the whole buffer for this reply, which carries a single item.
		/// </summary>
		private byte[] text_ptr = new byte[32];
		private bool disposed = false;
		//----------------------------
		public DshS2F24Response()
		{
			new_up();
		}
		~DshS2F24Response()
		{
			Dispose();
			DshDebug.OutLogN(DSH_TRACE.TRC_S2F24RESPONSE, DSH_TRC.TRC_DISPOSE);
		}

		public void Dispose()
		{
			if (disposed == false)
			{
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(DSH_TRACE.TRC_S2F24RESPONSE, DSH_TRC.TRC_ENTRY);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(DSH_TRACE.TRC_S2F24RESPONSE, DSH_TRC.TRC_NEWUP);
		}

		public int response(uint trid, int tiaack)
		{
			eng_lib.DshSetupMsgForSend(ref prmsg, 2, 24, 0, text_ptr, 32);
			// Writes tiaack as one item with format code 8 and a count of 1.
			HSMS.D_PutItem(ref prmsg, 8, ref tiaack, 1);
			int rc = eng_lib.DshResponseSxFy(trid, ref prmsg, callback_def.cback_rsp);
			DshEngine.wait_rsp_sent(trid);
			return rc;
		}
	}
	//============================
	//  Class for S16F16 Response
	//============================
	public class DshS16F16Response : IDisposable
	{
		private DSHMSG prmsg = new DSHMSG();
		/// <summary>
		/// The largest buffer of these replies; its size 4096 is repeated in both library calls
		/// below.
		/// </summary>
		private byte[] text_ptr = new byte[4096];
		private bool disposed = false;
		//----------------------------
		public DshS16F16Response()
		{
			new_up();
			new_up();
		}
		~DshS16F16Response()
		{
			Dispose();
			DshDebug.OutLogN(DSH_TRACE.TRC_S16F16RESPONSE, DSH_TRC.TRC_DISPOSE);
		}

		public void Dispose()
		{
			if (disposed == false)
			{
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(DSH_TRACE.TRC_S16F16RESPONSE, DSH_TRC.TRC_ENTRY);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(DSH_TRACE.TRC_S16F16RESPONSE, DSH_TRC.TRC_NEWUP);
		}

		public int response(uint trid, ref DshS16MultiPrjRsp rsp_class)
		{
			eng_lib.DshSetupMsgForSend(ref prmsg, 16, 16, 0, text_ptr, 4096);

			TPRJ_ERR_INFO errinfo = new TPRJ_ERR_INFO();
			// Both counts are fixed here, so the loops below must add exactly prj_count project
			// ids and err_count error entries.
			eng_lib.DshInitTPRJ_ERR_INFO(ref errinfo, rsp_class.prj_count, rsp_class.acka, rsp_class.err_count);
			for (int i = 0; i < rsp_class.prj_count; i++)
			{
				eng_lib.DshPutTPRJ_ERR_PRJID(ref errinfo, rsp_class.prj_list[i]);
			}
			for (int i = 0; i < rsp_class.err_count; i++)
			{
				eng_lib.DshPutTPRJ_ERR_INFO(ref errinfo, rsp_class.err_list[i].errcode, rsp_class.err_list[i].errtext);
			}
			eng_lib.DshMakeS16F15Response(ref errinfo, ref prmsg, text_ptr, 4096);
			int rc = eng_lib.DshResponseSxFy(trid, ref prmsg, callback_def.cback_rsp);
			DshEngine.wait_rsp_sent(trid);
			eng_lib.DshFreeTPRJ_ERR_INFO(ref errinfo);
			return rc;
		}
	}
	//============================================================
	// Data type cast for SIV buffer
	//============================================================
	public class DshPtrToData
	{
		public sbyte int_8;
		public byte uint_8;
		public short int_16;
		public ushort uint_16;
		public int int_32;
		public uint uint_32;
		public long int_64;
		public ulong uint_64;
		public float f_32;
		public double f_64;
		public bool b_bool;
		public string s_str;

		public DshPtrToData()
		{

		}
		public DshPtrToData(IntPtr ptr, int fmt)
		{
			ptr_to_value(ptr, fmt);
		}

		/// <summary>
		/// Every field is reset first, so after the call only the fields matching fmt hold a value
		/// and all others read zero, false or empty.
		/// </summary>
		public void ptr_to_value(IntPtr ptr, int fmt)
		{
			int_8 = 0;
			uint_8 = 0;
			b_bool = false;
			int_16 = 0;
			uint_16 = 0;
			int_32 = 0;
			uint_32 = 0;
			int_64 = 0;
			uint_64 = 0;
			f_32 = 0;
			f_64 = 0;
			s_str = "";

			// A zero pointer returns with every field in its reset state.
			if (ptr == IntPtr.Zero) return;

			Byte[] btarray = new Byte[1];
			Int32[] inarray;
			Int16[] snarray;
			Int32[] lnarray;
			Int64[] llarray;
			float[] fnarray;
			double[] dnarray;

			switch (fmt)
			{
				// Reads one 4-byte integer into int_32; only the first slot of the two-element
				// array is filled.
				case 0:
					inarray = new Int32[2];
					System.Runtime.InteropServices.Marshal.Copy(ptr, inarray, 0, 1);
					int_32 = inarray[0];
					break;
				case 8:
				case 25:
				case 41:
					System.Runtime.InteropServices.Marshal.Copy(ptr, btarray, 0, 1);
					if (fmt == 41) uint_8 = btarray[0];
					// Format 8 sets both views of the byte and format 41 reaches the else branch
					// too, so it also sets int_8, while 25 sets only int_8: for byte 0xFF, 8 and
					// 41 give uint_8 255 and int_8 -1, and 25 gives int_8 -1.
					if (fmt == 8)
					{
						uint_8 = btarray[0];
						int_8 = (sbyte)uint_8;
					}
					else
						int_8 = (SByte)btarray[0];
					break;
				case 9:
					System.Runtime.InteropServices.Marshal.Copy(ptr, btarray, 0, 1);
					// Any nonzero byte counts as true.
					if (btarray[0] != 0) b_bool = true;
					break;
				case 26:
				case 42:
					snarray = new Int16[1];
					System.Runtime.InteropServices.Marshal.Copy(ptr, snarray, 0, 1);
					if (fmt == 26) int_16 = snarray[0];
					else uint_16 = (UInt16)snarray[0];
					break;
				case 28:
				case 44:
					lnarray = new Int32[1];
					System.Runtime.InteropServices.Marshal.Copy(ptr, lnarray, 0, 1);
					if (fmt == 28) int_32 = lnarray[0];
					else uint_32 = (UInt32)lnarray[0];
					break;
				case 24:
				case 40:
					llarray = new Int64[1];
					System.Runtime.InteropServices.Marshal.Copy(ptr, llarray, 0, 1);
					// 24 keeps the signed 64-bit value; 40 reinterprets the same bits as unsigned.
					if (fmt == 24) int_64 = llarray[0];
					else uint_64 = (UInt64)llarray[0];
					break;
				case 36:
					fnarray = new float[1];
					System.Runtime.InteropServices.Marshal.Copy(ptr, fnarray, 0, 1);
					f_32 = fnarray[0];
					break;
				case 32:
					dnarray = new double[1];
					System.Runtime.InteropServices.Marshal.Copy(ptr, dnarray, 0, 1);
					f_64 = dnarray[0];
					break;
				case 16:
				case 17:
					// Both codes are read as a null-terminated ANSI string starting at ptr.
					s_str = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptr);
					break;
				default:
					// An unknown format code leaves every field in its reset state without
					// reporting an error.
					break;
			}
		}

	}
}

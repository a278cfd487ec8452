/*
 * Sends an S15F17 request through eng_api.EngSendS15F17 using the rcpid and rcpseccode held on the
 * instance, and turns the native TRCP_S15F18_INFO reply into a DshRcpS15F18Rsp with
 * decode_response. It sends either asynchronously with a caller callback or synchronously through
 * send_wait. For the asynchronous path, send_S15F17 packs the callback, user parameter, response
 * object and an unmanaged reply buffer into a TS15F17_attr_save, wraps it in a GCHandle and passes
 * the handle as a pointer. The static callback_S15F17 unwraps it, decodes, calls the caller's
 * callback and frees the buffer and handle. Overloads taking rcpid and rcpseccode store them
 * before sending.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
    public class DshS15F17Send : IDisposable
    {
		/// <summary>
		/// Held in a static field so the delegate handed to native code stays reachable and is not
		/// collected while a reply is pending.
		/// </summary>
		private static eng_api.CallbackS15F17Ptr cback_s15f17 = new eng_api.CallbackS15F17Ptr(callback_S15F17);
		
		/// <summary>
		/// Everything the callback needs, carried through native code as a GCHandle pointer;
		/// GCHandle.Alloc boxes this struct.
		/// </summary>
		public struct TS15F17_attr_save
		{
			public DshRcpS15F18Rsp				rsp_info;
			
			public uint							upara;
			public IntPtr						erptr;
			public DshCallback.callback_s15f17	callback;
		}
		
		public string					rcpid;
		public int						rcpseccode = 0;
		
		private bool					disposed = false;
		
	// =============================================================================================
    //		Constructors / Destructors
	// =============================================================================================
		public DshS15F17Send()
		{
			new_up();
			new_up();
		}
		
		~DshS15F17Send()
		{
			Dispose();
			DshDebug.OutLogN(76, -1);
		}

		public void Dispose()
		{
			if (!this.disposed)
			{
				GC.SuppressFinalize(this);
				this.disposed = true;
				DshDebug.OutLogN(76, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(76, 1);

		}

		public void set_info( String rcpid, int rcpseccode)
		{
			this.rcpid = rcpid;
			this.rcpseccode = rcpseccode;
		}

		public int send( String rcpid, int rcpseccode, ref DshRcpS15F18Rsp rsp_info, DshCallback.callback_s15f17 callback, uint upara)
		{
			return this.send_S15F17( rcpid, rcpseccode, ref rsp_info, callback, upara);
		}
		
		public int send_S15F17( String rcpid, int rcpseccode, ref DshRcpS15F18Rsp rsp_info, DshCallback.callback_s15f17 callback, uint upara)
		{
			this.rcpid = rcpid;
			this.rcpseccode = rcpseccode;
			return this.send_S15F17( ref rsp_info, callback, upara);
		}

		public int send( ref DshRcpS15F18Rsp rsp_info, DshCallback.callback_s15f17 callback, uint upara)
		{
			return this.send_S15F17( ref rsp_info, callback, upara);
		}
		
		public int send_S15F17( ref DshRcpS15F18Rsp rsp_info, DshCallback.callback_s15f17 callback, uint upara)
		{
			TS15F17_attr_save			save = new TS15F17_attr_save();
			
			IntPtr						save_ptr;
			int							result;
			
			TRCP_S15F18_INFO			rsp_info_s15f18 = new TRCP_S15F18_INFO();

			// The response object is emptied before any reply is decoded into it.
			rsp_info.clear();
			
			save.callback = callback;
			save.upara = upara;
			save.rsp_info = rsp_info;
			
			// Unmanaged reply buffer, filled from an empty TRCP_S15F18_INFO; false is passed since
			// the new memory has no old contents to release.
			save.erptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(rsp_info_s15f18));
			Marshal.StructureToPtr(rsp_info_s15f18, save.erptr, false);
			
			// The handle keeps the boxed state alive until callback_S15F17 frees it.
			GCHandle h = GCHandle.Alloc(save);
			save_ptr = GCHandle.ToIntPtr(h);
			
			result = eng_api.EngSendS15F17(this.rcpid, this.rcpseccode, save.erptr, cback_s15f17, save_ptr);
			// A negative result frees the buffer and handle here; on any other result they stay
			// allocated for callback_S15F17.
			if ( result < 0)
			{
				Marshal.FreeCoTaskMem( save.erptr);
				h.Free();
			}
			
			return result;
		}
		
		private static int callback_S15F17( int end_status, ref TRCP_S15F18_INFO einfo, IntPtr save_ptr)
		{
			TS15F17_attr_save			save;
			
			GCHandle sh = GCHandle.FromIntPtr( save_ptr);
			save = (TS15F17_attr_save)sh.Target;
			
			// Failures skip decoding, so the caller's callback then sees the response as cleared
			// by send_S15F17.
			if ( end_status >= 0)	// if rpy == 0 || rpy == 8
			{
				decode_response( ref einfo, ref save.rsp_info);
			}
				
			// The caller's callback runs on every completion, before the native reply and buffers
			// are released.
			save.callback( end_status, ref save.rsp_info, save.upara);	// call user callback
				
			// The native reply is freed only when end_status is exactly 0.
			if ( end_status == 0)
				eng_lib.DshFreeTRCP_S15F18_INFO( ref einfo);

            Marshal.FreeCoTaskMem( save.erptr);
			// After this, save_ptr no longer refers to a live handle.
			sh.Free();
			
			return 0;
		}
		
		public int send_wait( String rcpid, int rcpseccode, ref DshRcpS15F18Rsp rsp_info)
		{
			this.rcpid = rcpid;
			this.rcpseccode = rcpseccode;
			return this.send_wait( ref rsp_info);
		}

		public int send_wait( ref DshRcpS15F18Rsp rsp_info)
		{
			TRCP_S15F18_INFO			rsp_info_s15f18 = new TRCP_S15F18_INFO();

			int							result;
			
			rsp_info.clear();
			
			result = eng_api.EngSendS15F17(this.rcpid, this.rcpseccode, ref rsp_info_s15f18, null, IntPtr.Zero);
			// Only 0 decodes; any other result returns with rsp_info left cleared.
			if ( result == 0)
			{
				decode_response( ref rsp_info_s15f18, ref rsp_info);
				eng_lib.DshFreeTRCP_S15F18_INFO( ref rsp_info_s15f18);
			}
			
			return result;
		}
		
		private static void decode_response( ref TRCP_S15F18_INFO info, ref DshRcpS15F18Rsp rsp_info)
		{
			IntPtr[]			ptr_list;
			string				tmp_rcpsecnm;
			TRCP_SECNM			rcpsecnm_master;
			TRCP_PARA			rcpattr;
			
			rsp_info.rcpbody = Marshal.PtrToStringAnsi(info.rcpbody);
			rsp_info.set_init_info( info.q_count, Marshal.PtrToStringAnsi(info.rcpbody), info.rmack);
			
			// A positive r_count leads to reading one master section from m_secnm; its value is
			// not used as a count.
			if ( info.r_count > 0)
			{
				rcpsecnm_master = (TRCP_SECNM)Marshal.PtrToStructure( info.m_secnm, typeof(TRCP_SECNM));
				tmp_rcpsecnm = Marshal.PtrToStringAnsi(rcpsecnm_master.rcpsecnm);
				rsp_info.set_m_secnm( tmp_rcpsecnm);
				if ( rcpsecnm_master.attr_count > 0)
				{
					// attr_list is a native array of pointers; they are copied out first, then
					// each TRCP_PARA is read.
					ptr_list = new IntPtr[rcpsecnm_master.attr_count];
					Marshal.Copy( rcpsecnm_master.attr_list, ptr_list, 0, rcpsecnm_master.attr_count);
					for ( int j=0; j<rcpsecnm_master.attr_count; j++)
					{
						rcpattr = (TRCP_PARA)Marshal.PtrToStructure( ptr_list[j], typeof(TRCP_PARA));
						tmp_rcpsecnm = Marshal.PtrToStringAnsi(rcpattr.rcpparnm);
						rsp_info.add_m_secnm_attr( tmp_rcpsecnm, rcpattr.par_fmt, rcpattr.par_size, rcpattr.rcpparval);
					}
				}
			}
			if ( info.s_count > 0)
			{
				int			i;
				
				ptr_list = new IntPtr[info.s_count];
				Marshal.Copy( info.secnm_list, ptr_list, 0, info.s_count);
				for ( i=0; i<info.s_count; i++)
				{
					TRCP_SECNM		secnm = (TRCP_SECNM)Marshal.PtrToStructure( ptr_list[i], typeof(TRCP_SECNM));
					tmp_rcpsecnm = Marshal.PtrToStringAnsi(secnm.rcpsecnm);
					// Sections are added in order, so the index i given to add_secnm_attr refers
					// to the section just added; this relies on rsp_info starting empty.
					rsp_info.add_secnm( tmp_rcpsecnm);				
					if ( secnm.attr_count > 0)
					{
						IntPtr[]		ptr_list1;
						ptr_list1 = new IntPtr[secnm.attr_count];
						Marshal.Copy( secnm.attr_list, ptr_list1, 0, secnm.attr_count);
						for ( int j=0; j<secnm.attr_count; j++)
						{
							TRCP_PARA		rcpattr1 = (TRCP_PARA)Marshal.PtrToStructure( ptr_list1[j], typeof(TRCP_PARA));
							tmp_rcpsecnm = Marshal.PtrToStringAnsi(rcpattr1.rcpparnm);
							rsp_info.add_secnm_attr( i, tmp_rcpsecnm, rcpattr1.par_fmt, rcpattr1.par_size, rcpattr1.rcpparval);
						}
					}
				}
			}
			if ( info.err_count > 0)
			{
				int			i;
				ptr_list = new IntPtr[info.err_count];
				// err_list holds err_count pointers, each read as a TERR_INFO and appended in
				// order.
				Marshal.Copy( info.err_list, ptr_list, 0, info.err_count);
				for ( i=0; i<info.err_count; i++)
				{
					TERR_INFO		m = (TERR_INFO)Marshal.PtrToStructure( ptr_list[i], typeof(TERR_INFO));
					rsp_info.add_err( m.errcode, m.errtext);
				}
			}
		}
	}
}

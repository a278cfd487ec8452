/*
 * Sends S15F7 with an object spec, either asynchronously with results delivered to a caller
 * callback, or synchronously through send_wait. The async path boxes the response object, callback
 * and upara into a GCHandle and passes its pointer as user data. It also passes an unmanaged
 * buffer for the native TRCP_S15F8_INFO result. The buffer and handle are released either when
 * EngSendS15F7 fails at once or when callback_S15F7 runs. The objspec overloads only store the
 * field before delegating.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin{
	public class DshS15F7Send : IDisposable
	{
		public	struct TS15F7_attr_save {
			public DshS15Rsp		rsp_info;
			public uint				upara;
			public IntPtr				erptr;
			public DshCallback.callback_s15f7		callback;
		};

		public	string		objspec;

		private bool disposed = false;
		public DshS15F7Send()
		{
			new_up();
		}
		~DshS15F7Send()
		{
			Dispose();
			DshDebug.OutLogN(82,-1);
		}
		public void Dispose()
		{
			if ( !disposed ) {
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(82,0);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(82,1);
		}

		public void set_objspec(string objspec)
		{
			this.objspec = objspec;
		}
		public int send(string objspec, ref DshS15Rsp rsp_info, DshCallback.callback_s15f7 callback, uint upara)
		{
			return send_S15F7(objspec,ref rsp_info, callback, upara);
		}
		public int send_S15F7(string objspec, ref DshS15Rsp rsp_info, DshCallback.callback_s15f7 callback, uint upara)
		{
			this.objspec = objspec;
			return send_S15F7(ref rsp_info, callback, upara);
		}
		public int send(ref DshS15Rsp rsp_info, DshCallback.callback_s15f7 callback, uint upara)
		{
			return send_S15F7(ref rsp_info, callback, upara);
		}
		public int send_S15F7(ref DshS15Rsp rsp_info, DshCallback.callback_s15f7 callback, uint upara)
		{
			rsp_info.clear();

			TS15F7_attr_save	attr = new TS15F7_attr_save();
			attr.callback = callback;
			attr.upara = upara;
			attr.rsp_info = rsp_info;

			TRCP_S15F8_INFO t_rspinfo = new TRCP_S15F8_INFO();
			attr.erptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(t_rspinfo));
			Marshal.StructureToPtr(t_rspinfo, attr.erptr, false);

			GCHandle h = GCHandle.Alloc(attr);
			IntPtr save_ptr = GCHandle.ToIntPtr(h);

			int ret;
			ret = eng_api.EngSendS15F7(objspec, attr.erptr, cback_s15f7, save_ptr);

			// On a negative return the buffer and handle are released here; otherwise
			// callback_S15F7 releases them.
			if ( ret < 0 ) {
				Marshal.FreeCoTaskMem(attr.erptr);
				h.Free();
			}
			return ret;
		}

		static eng_api.CallbackS15F7Ptr cback_s15f7
				= new eng_api.CallbackS15F7Ptr(callback_S15F7);
		/// <summary>
		/// Copies the ack, error list and space into attr.rsp_info only when end_status is not
		/// negative, then calls the caller's callback in every case. The native result is freed
		/// only when end_status is exactly 0, while the buffer and handle are always freed.
		/// </summary>
		private static int callback_S15F7(int end_status, ref TRCP_S15F8_INFO einfo, IntPtr save_ptr)
		{
			TS15F7_attr_save		attr;
			GCHandle sh = GCHandle.FromIntPtr(save_ptr);
			attr = (TS15F7_attr_save)sh.Target;
			if ( end_status >= 0 ) {
				attr.rsp_info.rmack = einfo.rmack;
				attr.rsp_info.count = einfo.err_count;
				DshObjError.copy_err_list( einfo.err_list,
											ref attr.rsp_info.list,
											einfo.err_count);
				attr.rsp_info.set_space(einfo.rmspace);
			}

			attr.callback(end_status, ref attr.rsp_info, attr.upara);

			if ( end_status == 0 ) eng_lib.DshFreeTRCP_S15F8_INFO(ref einfo);
			Marshal.FreeCoTaskMem(attr.erptr);
			sh.Free();
			return 0;
		}

		public int send_wait(string objspec, ref DshS15Rsp rsp_info)
		{
			this.objspec = objspec;
			return send_wait(ref rsp_info);
		}

		/// <summary>
		/// Blocks in EngSendS15F7 with no callback. On success the result is copied into rspinfo
		/// and the native struct is freed. On failure rspinfo stays as clear() left it.
		/// </summary>
		public int send_wait(ref DshS15Rsp rspinfo)
		{
			rspinfo.clear();

			TRCP_S15F8_INFO t_rspinfo = new TRCP_S15F8_INFO();
			int ret;
			ret = eng_api.EngSendS15F7(objspec, ref t_rspinfo, null, IntPtr.Zero);

			if ( ret >= 0 ) {
				rspinfo.rmack = t_rspinfo.rmack;
                rspinfo.set_count(t_rspinfo.err_count);
				DshObjError.copy_err_list( t_rspinfo.err_list, ref rspinfo.list, t_rspinfo.err_count);
				rspinfo.set_space(t_rspinfo.rmspace);
				eng_lib.DshFreeTRCP_S15F8_INFO(ref t_rspinfo);
			}
			return ret;
		}
	}
}

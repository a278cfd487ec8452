/*
 * Sends a recipe request through eng_api.EngSendS15F9 and fills a DshS15Rsp with rmack, the error
 * list, the recipe state and the version. The asynchronous send_S15F9 allocates a native reply
 * buffer and pins a TS15F9_attr_save in a GCHandle. It passes the handle's pointer to the engine
 * with the static callback_S15F9, which later unwraps it, fills the response and calls the user
 * callback. send_wait passes no callback and reads the reply directly. The rcpid overloads first
 * store rcpid in the field that the other overloads send.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
		public class DshS15F9Send : IDisposable {
				public string rcpid;
				
				/// <summary>
				/// A static field keeps this delegate reachable for as long as the class is loaded,
				/// because native code calls the function pointer made from it after send_S15F9
				/// returns.
				/// </summary>
				private static eng_api.CallbackS15F9Ptr cback_s15f9 = new eng_api.CallbackS15F9Ptr(callback_S15F9);
				
				/// <summary>
				/// Carries everything callback_S15F9 needs for one send: the response object to
				/// fill, the user value, the native reply buffer and the user callback.
				/// </summary>
				public struct TS15F9_attr_save
				{
						public DshS15Rsp rsp_info ;
						public uint upara;
						public IntPtr erptr;
						public DshCallback.callback_s15f9 callback;
				};
				
				private bool disposed = false;
				
				public DshS15F9Send() {
						new_up();
				}
				
				~DshS15F9Send() {
						Dispose();
						DshDebug.OutLogN(83, (-1));
				}
				
				public void Dispose() {
						if(!disposed) {
								GC.SuppressFinalize(this);
								disposed = true;
								DshDebug.OutLogN(83, 0);
						}
				}
				
				private void new_up() {
						DshDebug.OutLogN(83, 1);
				}
				
				public void set_rcpid(string rcpid) {
						this.rcpid = rcpid;
				}
				
				
				public int send(
						string rcpid,
						ref DshS15Rsp rsp_info,
						DshCallback.callback_s15f9 callback,
						uint upara) {
						return send_S15F9(
								rcpid,
								ref rsp_info, 
								callback, 
								upara);
				}
				
				public int send_S15F9(
						string rcpid,
						ref DshS15Rsp rsp_info,
						DshCallback.callback_s15f9 callback, 
						uint  upara) {
						this.rcpid = rcpid;
						return send_S15F9(
								ref rsp_info, 
								callback, 
								upara);
				}

				public int send(
						ref DshS15Rsp rsp_info,
						DshCallback.callback_s15f9 callback, 
						uint upara) {
						return send_S15F9(
								ref rsp_info, 
								callback, 
								upara);
				}
				
				public int send_S15F9(
						ref DshS15Rsp rsp_info,
						DshCallback.callback_s15f9 callback, 
						uint  upara) {
						
						rsp_info.clear();
						TS15F9_attr_save save;
						save.callback = callback;
						save.upara = upara;
						save.rsp_info = rsp_info;
						
						TRCP_S15F10_INFO es;
						es = new TRCP_S15F10_INFO();
						// The reply buffer starts as a marshalled empty TRCP_S15F10_INFO.
						// callback_S15F9 frees it, or the error branch below does if the send
						// fails.
						save.erptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(es));
						Marshal.StructureToPtr(es, save.erptr, false);
						
						IntPtr attr_save_ptr;
						// GCHandle.Alloc boxes the struct, and its pointer travels to the engine
						// as user data. If the send returns negative, the buffer and the handle
						// are released here at once; otherwise callback_S15F9 releases both.
						GCHandle attr_save_handle = GCHandle.Alloc(save);
						attr_save_ptr = GCHandle.ToIntPtr(attr_save_handle);
						
						int err;
						err = eng_api.EngSendS15F9(
								rcpid, 
								save.erptr,
								cback_s15f9, 
								attr_save_ptr);
						if(err < 0) {
								Marshal.FreeCoTaskMem(save.erptr);
								attr_save_handle.Free();
						}
						return err;
				}
				/// <summary>
				/// On a non-negative end_status the reply is copied into the saved response. The
				/// user callback runs for every status. The native reply contents are freed only
				/// when end_status is exactly 0, while the reply buffer and the handle are freed on
				/// every status. The handle must not be used after this returns.
				/// </summary>
				private static int callback_S15F9(
						int end_status,
						ref TRCP_S15F10_INFO einfo,
						IntPtr save_ptr)
				{
						TS15F9_attr_save save_attr;
						GCHandle save_handle = GCHandle.FromIntPtr(save_ptr);
						save_attr =  
								(TS15F9_attr_save)save_handle.Target;
						
						if(end_status >= 0) {
								save_attr.rsp_info.rmack = einfo.rmack;
								save_attr.rsp_info.set_count(einfo.err_count);
								DshObjError.copy_err_list(
										einfo.err_list, 
										ref save_attr.rsp_info.list, 
										einfo.err_count);
								save_attr.rsp_info.set_state_version(
										einfo.rcpstat, 
										Marshal.PtrToStringAnsi(einfo.rcpver));
						}
						
						save_attr.callback(end_status, ref save_attr.rsp_info, save_attr.upara);
						
						if(end_status == 0) eng_lib.DshFreeTRCP_S15F10_INFO(ref einfo);
						Marshal.FreeCoTaskMem(save_attr.erptr);
						save_handle.Free();
						return 0;
				}
				

				public int send_wait(
						string rcpid,
						ref DshS15Rsp rsp_info)
				{
						this.rcpid = rcpid;
						return send_wait(ref rsp_info);
				}
				/// <summary>
				/// The blocking form: the reply fills the local info, with no callback and no user
				/// data. Its contents are copied and freed only when err is non-negative; the
				/// engine's code is returned either way.
				/// </summary>
				public int send_wait(
						ref DshS15Rsp rspinfo)
				{
						rspinfo.clear();
						TRCP_S15F10_INFO info;
						info  = new TRCP_S15F10_INFO();
						int err = eng_api.EngSendS15F9(
								rcpid, 
								ref info, 
								null, 
								IntPtr.Zero);
						if(err >= 0) {
								rspinfo.rmack = info.rmack;
								rspinfo.set_count(info.err_count);
								DshObjError.copy_err_list(
										info.err_list, 
										ref rspinfo.list,
										info.err_count);
								rspinfo.set_state_version(
										info.rcpstat,
										Marshal.PtrToStringAnsi(info.rcpver));
								eng_lib.DshFreeTRCP_S15F10_INFO(ref info);
						}
						return err;
				}
		};
}

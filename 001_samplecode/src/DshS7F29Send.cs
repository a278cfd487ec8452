/*
 * Sends the request through eng_api.EngSendS7F29 with length and ppgnt. The form taking a callback
 * packs it with upara into a TS7F29_attr_save and pins it in a GCHandle. The static callback_S7F29
 * unwraps that handle, passes end_status and ppgnt to the user callback, then frees the handle.
 * send_wait uses the same engine call with no callback.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
		public class DshS7F29Send : IDisposable {
				public string id;
				public DshS7F29Send() {
						new_up();
				}
				
				~DshS7F29Send() {
						Dispose();
						DshDebug.OutLogN(109, (-1));
				}
				
				private bool disposed = false;
				public void Dispose() {
						if(!disposed) {
								GC.SuppressFinalize(this);
								disposed = true;
								DshDebug.OutLogN(109, 0);
						}
				}
				
				private void new_up() {
						DshDebug.OutLogN(109, 1);
				}
				
				
				public int send(
						uint length,
						ref int ppgnt,
						DshCallback.callback_s7f29 callback, 
						uint upara) {
						return send_S7F29(
								length,
								ref ppgnt,
								callback, 
								upara);
				}
				
				public int send_S7F29(
						uint length,
						ref int ppgnt,
						DshCallback.callback_s7f29 callback, 
						uint upara) {
						TS7F29_attr_save save;
						save.callback = callback;
						save.upara = upara;
						
						IntPtr attr_save_ptr;
						// The handle's pointer is the user data for callback_S7F29. It is freed
						// here only when the send returns negative; otherwise the callback frees
						// it.
						GCHandle attr_save_handle = GCHandle.Alloc(save);
						attr_save_ptr = GCHandle.ToIntPtr(attr_save_handle);
						
						int err;
						err = eng_api.EngSendS7F29(
								length,
								ref ppgnt,
								cback_s7f29, 
								attr_save_ptr);
						if(err < 0) {
								attr_save_handle.Free();
						}
						return err;
				}
				public struct TS7F29_attr_save
				{
						public uint upara;
						public DshCallback.callback_s7f29 callback;
				};
				
				/// <summary>
				/// Kept in a static field so the delegate stays reachable while native code holds
				/// the pointer made from it.
				/// </summary>
				private static eng_api.CallbackS7F29Ptr cback_s7f29 = new eng_api.CallbackS7F29Ptr(callback_S7F29);
				
				/// <summary>
				/// The handle is freed after the user callback returns, so each send's handle is
				/// released once, on its first callback. ppgnt is passed by reference, straight
				/// through from the engine.
				/// </summary>
				private static int callback_S7F29(
						int end_status,
						ref int ppgnt,
						IntPtr save_ptr)
				{
						TS7F29_attr_save save_attr;
						GCHandle save_handle = GCHandle.FromIntPtr(save_ptr);
						save_attr =  
								(TS7F29_attr_save)save_handle.Target;
						save_attr.callback(end_status, ref ppgnt, save_attr.upara);
						save_handle.Free();
						return 0;
				}
				
				
				/// <summary>
				/// No callback or user data is passed, so there is no handle to free. ppgnt is
				/// filled in place and the engine's code is returned.
				/// </summary>
				public int send_wait(
						uint length,
						ref int ppgnt)
				{
						int err = eng_api.EngSendS7F29(
								length, 
								ref ppgnt,
								null, 
								IntPtr.Zero);
						return err;
				}
		};
}

/*
 * Sends an S6F11 event report for a collection event id, asynchronously with a user callback or
 * synchronously with send_wait. It returns 300 without sending anything when the engine reports
 * the event as not enabled. The asynchronous path marshals the event id, user parameter and
 * callback into an unmanaged block whose pointer goes to the engine with a static callback
 * delegate. callback_NotifyEvent reads the block back, calls the user callback and frees the
 * block. Overloads taking ceid store it in the field first.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace ZalvaLin
{
    public class DshS6F11Send : IDisposable
    {
		/// <summary>
		/// Static so the delegate handed to native code remains reachable for the process lifetime.
		/// </summary>
		private static eng_api.CallbackNotifyEventPtr cback_s6f11 = new eng_api.CallbackNotifyEventPtr(callback_NotifyEvent);
		
		/// <summary>
		/// Keeps each pending user callback referenced by its block pointer, because the unmanaged
		/// copy alone does not keep the delegate from being collected.
		/// </summary>
		private static readonly Dictionary<IntPtr, DshCallback.callback_s6f11> pending_callbacks = new Dictionary<IntPtr, DshCallback.callback_s6f11>();
		
		public uint ceid;
		
		private bool						disposed = false;
		
		public struct TS6F11_attr_save
		{
			public uint						ceid;
			public uint						upara;
			public DshCallback.callback_s6f11	callback;
		}
		
	// =============================================================================================
    //		Constructors / Destructors
	// =============================================================================================
		public DshS6F11Send()
		{
			new_up();
		}
		
		public DshS6F11Send( uint ceid)
		{
			this.ceid = ceid;
			new_up();
		}
		
		~DshS6F11Send()
		{
			Dispose();
			DshDebug.OutLogN(106, -1);
		}

		public void Dispose()
		{
			if (!this.disposed)
			{
				GC.SuppressFinalize(this);
				this.disposed = true;
				DshDebug.OutLogN(106, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(106, 1);

		}

		public void set_ceid( uint ceid)
		{
			this.ceid = ceid;
		}

		public int send( uint ceid, DshCallback.callback_s6f11 callback, uint upara)
		{
			return this.send_s6f11( ceid, callback, upara);
		}
		
		public int send_s6f11( uint ceid, DshCallback.callback_s6f11 callback, uint upara)
		{
			this.ceid = ceid;
			return this.send_s6f11( callback, upara);
		}

		public int send( DshCallback.callback_s6f11 callback, uint upara)
		{
			return this.send_s6f11( callback, upara);
		}
		
		public int send_s6f11( DshCallback.callback_s6f11 callback, uint upara)
		{
			TS6F11_attr_save			save = new TS6F11_attr_save();
			
			IntPtr						save_ptr;
			int							result;
			
			result = eng_api.EngGetCeEnabled( this.ceid);
			// In this case nothing is allocated and the user callback is never invoked.
			if ( result == 0)
                return 300; // ce report 요청이 enable 상태가 아니면... 정상 종료..
			
			save.callback = callback;
			save.upara = upara;
			// ceid here is the field, since this overload has no parameter of that name.
			save.ceid = ceid;
			
			save_ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(save));
			
			Marshal.StructureToPtr(save, save_ptr, false);
			lock (pending_callbacks)
				pending_callbacks[save_ptr] = callback;
			result = eng_api.EngNotifyEvent( this.ceid, cback_s6f11, save_ptr);
			// On a negative result the registry entry and block are released here; otherwise
			// callback_NotifyEvent releases them.
			if ( result < 0)
			{
				lock (pending_callbacks)
					pending_callbacks.Remove(save_ptr);
				Marshal.FreeCoTaskMem( save_ptr);
			}
			
			return result;
		}
		
		private static int callback_NotifyEvent( int end_status, uint ceid, IntPtr save_ptr)
		{
			TS6F11_attr_save			save;
			
			save = (TS6F11_attr_save)Marshal.PtrToStructure( save_ptr, typeof(TS6F11_attr_save));
			
			// The user callback receives the event id reported by the engine, not the one stored
			// in the block.
			save.callback( end_status, ceid, save.upara);	// call user callback
			
			lock (pending_callbacks)
				pending_callbacks.Remove(save_ptr);
			Marshal.FreeCoTaskMem( save_ptr);
			
			return 0;
		}
		
		public int send_wait()
		{
			return this.send_wait( this.ceid);
		}
		public int send_wait( uint ceid)
		{
			int							result;
			result = eng_api.EngGetCeEnabled( ceid);
			if ( result == 0)
                return 300; // ce report 요청이 enable 상태가 아니면... 정상 종료..
			
			result = eng_api.EngNotifyEvent( ceid, null, IntPtr.Zero);
			return result;
		}
	}
}

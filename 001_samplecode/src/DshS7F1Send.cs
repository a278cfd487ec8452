/*
 * Sends an S7F1 process program load inquiry for a program id and length, either with a user
 * callback or through send_wait, and passes the grant code back through ppgnt. On the asynchronous
 * path the user parameter and callback are marshaled into an unmanaged block that goes to the
 * engine with a static callback delegate. callback_S7F1 reads the block back, invokes the user
 * callback with the grant code and frees the block. Until then, live_callbacks holds a managed
 * reference to each pending callback.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace ZalvaLin
{
    public class DshS7F1Send : IDisposable
    {
		private static eng_api.CallbackS7F1Ptr cback_s7f1 = new eng_api.CallbackS7F1Ptr(callback_S7F1);
		private static Dictionary<IntPtr, DshCallback.callback_s7f1> live_callbacks = new Dictionary<IntPtr, DshCallback.callback_s7f1>();
		
		public struct TS7F1_attr_save
		{
			public uint							upara;
			public DshCallback.callback_s7f1	callback;
			public int							end_status;
			public int							ppgnt;
		}
		
		private bool						disposed = false;
		
	// =============================================================================================
    //		Constructors / Destructors
	// =============================================================================================
		public DshS7F1Send()
		{
			new_up();
		}
		
		~DshS7F1Send()
		{
			Dispose();
			DshDebug.OutLogN(107, -1);
		}

		public void Dispose()
		{
			if (!this.disposed)
			{
				GC.SuppressFinalize(this);
				this.disposed = true;
				DshDebug.OutLogN(107, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(107, 1);

		}

		public int send( String ppid, uint length, ref int ppgnt, DshCallback.callback_s7f1 callback, uint upara)
		{
			return this.send_S7F1( ppid, length, ref ppgnt, callback, upara);
		}
		
		public int send_S7F1( String ppid, uint length, ref int ppgnt, DshCallback.callback_s7f1 callback, uint upara)
		{
			TS7F1_attr_save				save = new TS7F1_attr_save();
			IntPtr						save_ptr;
			int							result;
			
			save_ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(save));
			
			save.callback = callback;
			save.upara = upara;
			
			// The block was allocated before save was filled, but is written only now, so it
			// carries the callback and upara.
			Marshal.StructureToPtr(save, save_ptr, false);
			lock (live_callbacks)
				live_callbacks[save_ptr] = callback;
			result = eng_api.EngSendS7F1( ppid, length, ref ppgnt, cback_s7f1, save_ptr);
			// A negative result releases the registry entry and block here; otherwise
			// callback_S7F1 does.
			if ( result < 0)
			{
				lock (live_callbacks)
					live_callbacks.Remove(save_ptr);
				Marshal.FreeCoTaskMem( save_ptr);
			}
			
			return result;
		}
		
		private static int callback_S7F1( int end_status, ref int ppgnt, IntPtr save_ptr)
		{
			TS7F1_attr_save				save;
			
			save = (TS7F1_attr_save)Marshal.PtrToStructure( save_ptr, typeof(TS7F1_attr_save));
			
			save.callback( end_status, ref ppgnt, save.upara);	// call user callback
			
			lock (live_callbacks)
				live_callbacks.Remove(save_ptr);
			Marshal.FreeCoTaskMem( save_ptr);
			
			return 0;
		}
		
		/// <summary>
		/// With a null callback and zero pointer the engine call runs without a callback, and the
		/// grant code comes back through ppgnt.
		/// </summary>
		public int send_wait( String ppid, uint length, ref int ppgnt)
		{
			int							result;
			result = eng_api.EngSendS7F1( ppid, length, ref ppgnt, null, IntPtr.Zero);
			return result;
		}
	}
}

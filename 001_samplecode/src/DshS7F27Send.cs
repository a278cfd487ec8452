/*
 * Sends S7F27 built from a DshPVSList, either asynchronously with a caller callback or
 * synchronously through send_wait. Both paths copy the id and each entry's ackc7a, seqnum and
 * errw7 into a native TPP_PVS_LIST, and free it as soon as EngSendS7F27 returns. The async path
 * also keeps the callback, upara and list object in a GCHandle whose pointer is passed as user
 * data. Construction, Dispose and finalization log to DshDebug.OutLogN with 1, 0 and -1.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin{
    public class DshS7F27Send
    {
        public struct TS7F27_attr_save {
            public DshPVSList							p_class;
            public uint							        upara;
            public DshCallback.callback_s7f27		    callback;
        };

        public DshPVSList       pvs_class;

        private bool disposed = false;
		public DshS7F27Send()
		{
			pvs_class = new DshPVSList();
			new_up();
		}
		~DshS7F27Send()
		{
			Dispose();
			DshDebug.OutLogN(108,-1);
		}
		public void Dispose()
		{
			if ( !disposed ) {
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(108,0);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(108,1);
		}

        public int send(ref DshPVSList pvs_class, ref int dummy, DshCallback.callback_s7f27 callback, uint upara)
        {
            return send_s7f27(ref pvs_class, ref dummy, callback, upara);
        }
        public int send_s7f27(ref DshPVSList pvs_class, ref int dummy, DshCallback.callback_s7f27 callback, uint upara)
        {
			TS7F27_attr_save	attr = new TS7F27_attr_save();

            attr.p_class = pvs_class;
            attr.callback = callback;
            attr.upara = upara;

            GCHandle	h = GCHandle.Alloc(attr);
            IntPtr	save_ptr = GCHandle.ToIntPtr(h);

            TPP_PVS_LIST t_pvs = new TPP_PVS_LIST();
            eng_lib.DshInitTPP_PVS_LIST(ref t_pvs, pvs_class.id, pvs_class.count);

            for ( int i = 0 ; i < pvs_class.count ; i++ ) {
                eng_lib.DshAddTPP_PVS_LIST(    ref t_pvs,
                                                pvs_class.list[i].ackc7a,
                                                pvs_class.list[i].seqnum,
                                                pvs_class.list[i].errw7 );
            }
			
            int		stat;
			stat = eng_api.EngSendS7F27(ref t_pvs, cback_s7f27, save_ptr);

            eng_lib.DshFreeTPP_PVS_LIST(ref t_pvs);

			// On a negative status the handle is freed here; otherwise callback_S7F27 frees it.
			if ( stat < 0 ) h.Free();

            return stat;
        }

		/// <summary>
		/// Kept in a static field so the delegate stays reachable while the engine can still invoke
		/// it.
		/// </summary>
		static eng_api.CallbackS7F27Ptr cback_s7f27
				= new eng_api.CallbackS7F27Ptr(callback_S7F27);
		/// <summary>
		/// Recovers the saved state from the handle, passes end_status and upara to the caller's
		/// callback, then frees the handle. Neither dummy nor the saved list object is read.
		/// </summary>
		private static int callback_S7F27(int end_status, ref int dummy, IntPtr save_ptr)
		{
		    TS7F27_attr_save		attr;
		    GCHandle			sh = GCHandle.FromIntPtr(save_ptr);
		    attr = (TS7F27_attr_save)sh.Target;

			attr.callback(end_status, attr.upara);

			sh.Free();
			return 0;
		}
        public int send_wait(ref DshPVSList pvs_class)
		{
            TPP_PVS_LIST t_pvs = new TPP_PVS_LIST();
            eng_lib.DshInitTPP_PVS_LIST(ref t_pvs, pvs_class.id, pvs_class.count);

            for ( int i = 0 ; i < pvs_class.count ; i++ ) {
                eng_lib.DshAddTPP_PVS_LIST(    ref t_pvs,
                                                pvs_class.list[i].ackc7a,
                                                pvs_class.list[i].seqnum,
                                                pvs_class.list[i].errw7 );
            }
			
            int		stat;
			stat = eng_api.EngSendS7F27(ref t_pvs, null, IntPtr.Zero);

            eng_lib.DshFreeTPP_PVS_LIST(ref t_pvs);

            return stat;
		}
	}
}

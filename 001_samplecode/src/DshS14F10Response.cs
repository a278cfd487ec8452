/*
 * Builds and sends the S14F10 reply to a received transaction. The message header and a 4096-byte
 * text buffer are instance fields reused on each call. They are filled from the reply object's
 * object info and error list, encoded, handed to the engine under the caller's transaction id, and
 * freed once the engine reports the reply sent. Dispose and the finalizer only set a flag and
 * write debug logs.
 */
using System;

namespace ZalvaLin
{
    public class DshS14F10Response : IDisposable
    {
		private		DSHMSG			prmsg = new DSHMSG();
		private byte[]				text_ptr = new byte[4096];

		private bool					disposed = false;
		
	// =============================================================================================
    //		Constructors / Destructors
	// =============================================================================================
		public DshS14F10Response()
		{
			new_up();
		}
		
		~DshS14F10Response()
		{
			Dispose();
			DshDebug.OutLogN(71, -1);
		}

		public void Dispose()
		{
			if (!this.disposed)
			{
				GC.SuppressFinalize(this);
				this.disposed = true;
				DshDebug.OutLogN(71, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(71, 1);
		}
		

        public int response( uint trid, ref DshS14Rsp rsp_class)
		{
			TOBJ_INFO				objinfo = new TOBJ_INFO();
			TOBJ_ERR_INFO		rsp_info = new TOBJ_ERR_INFO();
			int					result;
			
			eng_lib.DshSetupMsgForSend( ref prmsg, 14, 10, 0, text_ptr, 4096);
			
			rsp_class.cj_class.prepare_set( ref objinfo);
			
			eng_lib.DshInitTOBJ_ERR_INFO( ref rsp_info, rsp_class.objack, rsp_class.count);
			// One error entry is added per list item up to count, so list must hold at least count
			// items.
			for ( int i=0; i<rsp_class.count; i++)
			{
				eng_lib.DshPutTOBJ_ERR_INFO( ref rsp_info, rsp_class.list[i].errcode, rsp_class.list[i].errtext);
			}
			eng_lib.DshMakeS14F9Response( ref objinfo, ref rsp_info, ref prmsg, text_ptr, 4096);
			result = eng_lib.DshResponseSxFy( trid, ref prmsg, callback_def.cback_rsp);
			// Blocks until the reply for trid is reported sent; the value returned is still the
			// one from the send call.
			DshEngine.wait_rsp_sent( trid);
			eng_lib.DshFreeTOBJ_INFO( ref objinfo);
			eng_lib.DshFreeTOBJ_ERR_INFO( ref rsp_info);

			return result;
	
		}
	}
}

/*
 * Builds and sends the S16F12 reply for a received transaction. A reused message header and
 * 4096-byte buffer are set up, and a native error-info structure is filled with the acknowledge
 * code, the project id and one error entry per list item up to count. The structure is encoded,
 * sent under the caller's transaction id and freed after the engine reports the reply sent. The
 * value returned is the send call's result.
 */
using System;

namespace ZalvaLin
{
    public class DshS16F12Response : IDisposable
    {
		private		DSHMSG			prmsg = new DSHMSG();
		private byte[]				text_ptr = new byte[4096];

		private bool					disposed = false;
		
	// =============================================================================================
    //		Constructors / Destructors
	// =============================================================================================
		public DshS16F12Response()
		{
			new_up();
		}
		
		~DshS16F12Response()
		{
			Dispose();
			DshDebug.OutLogN(85, -1);
		}

		public void Dispose()
		{
			if (!this.disposed)
			{
				GC.SuppressFinalize(this);
				this.disposed = true;
				DshDebug.OutLogN(85, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(85, 1);
		}

		public int response( uint trid, ref DshS16Rsp rsp_class)
		{
			TPRJ_ERR_INFO		rsp_info = new TPRJ_ERR_INFO();
			int					result;
			
			eng_lib.DshSetupMsgForSend( ref prmsg, 16, 12, 0, text_ptr, 4096);
			
			eng_lib.DshInitTPRJ_ERR_INFO( ref rsp_info, 1, rsp_class.acka, rsp_class.count);
			eng_lib.DshPutTPRJ_ERR_PRJID( ref rsp_info, rsp_class.prjid);
			for ( int i=0; i<rsp_class.count; i++)
			{
				eng_lib.DshPutTPRJ_ERR_INFO( ref rsp_info, rsp_class.list[i].errcode, rsp_class.list[i].errtext);
			}
			eng_lib.DshMakeS16F11Response( ref rsp_info, ref prmsg, text_ptr, 4096);
			result = eng_lib.DshResponseSxFy( trid, ref prmsg, callback_def.cback_rsp);
			DshEngine.wait_rsp_sent( trid);
			eng_lib.DshFreeTPRJ_ERR_INFO( ref rsp_info);

			return result;
		}
	}
}

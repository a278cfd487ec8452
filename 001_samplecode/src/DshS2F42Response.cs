/*
 * Builds and sends the S2F42 reply to a remote command. A reused message header and a 1024-byte
 * text buffer are set up, and a native structure is filled with the host acknowledge code plus,
 * for each of count entries, a parameter name and its acknowledge. It is then encoded, sent under
 * the caller's transaction id and freed once the engine reports it sent.
 */
using System;

namespace ZalvaLin
{
    public class DshS2F42Response : IDisposable
    {
		private		DSHMSG			prmsg = new DSHMSG();
		private byte[]				text_ptr = new byte[1024];

		private bool					disposed = false;
		
	// =============================================================================================
    //		Constructors / Destructors
	// =============================================================================================
		public DshS2F42Response()
		{
			new_up();
		}
		
		~DshS2F42Response()
		{
			Dispose();
			DshDebug.OutLogN(96, -1);
		}

		public void Dispose()
		{
			if (!this.disposed)
			{
				GC.SuppressFinalize(this);
				this.disposed = true;
				DshDebug.OutLogN(96, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(96, 1);
		}

        public int response( uint trid, ref DshRCmdRsp rsp_class)
		{
			TRCMD_HERR_INFO		rsp_info = new TRCMD_HERR_INFO();
			int					result;
			
			eng_lib.DshSetupMsgForSend( ref prmsg, 2, 42, 0, text_ptr, 1024);
			
			eng_lib.DshInitTRCMD_HERR_INFO( ref rsp_info, rsp_class.hcack, rsp_class.count);
			for ( int i=0; i<rsp_class.count; i++)
			{
				// Entries are placed by index i, so list must hold at least count items.
				eng_lib.DshPutTRCMD_HERR_PARA( ref rsp_info, i, rsp_class.list[i].cp_name, rsp_class.list[i].cp_ack);
			}
			eng_lib.DshMakeS2F41HResponse( ref rsp_info, ref prmsg, text_ptr, 1024);
			result = eng_lib.DshResponseSxFy( trid, ref prmsg, callback_def.cback_rsp);
			DshEngine.wait_rsp_sent( trid);
			eng_lib.DshFreeTRCMD_HERR_INFO( ref rsp_info);

			return result;
	
		}

	}
}

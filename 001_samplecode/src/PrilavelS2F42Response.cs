using System;

namespace ZalvaLin
{
    public class PrilavelS2F42Response : IDisposable
    {
		private		DSHMSG			prmsg = new DSHMSG();
		private byte[]				text_ptr = new byte[1024];

		private bool					disposed = false;
		
	// =============================================================================================
    //		Constructors / Destructors
	// =============================================================================================
		public PrilavelS2F42Response()
		{
			new_up();
		}
		
		~PrilavelS2F42Response()
		{
			Dispose();
			PrilavelDebug.OutLogN(96, -1);
		}

		public void Dispose()
		{
			if (!this.disposed)
			{
				GC.SuppressFinalize(this);
				this.disposed = true;
				PrilavelDebug.OutLogN(96, 0);
			}
		}

		private void new_up()
		{
			PrilavelDebug.OutLogN(96, 1);
		}

        public int response( uint trid, ref PrilavelRCmdRsp rsp_class)
		{
			TRCMD_HERR_INFO		rsp_info = new TRCMD_HERR_INFO();
			int					result;
			
			eng_lib.PrilavelSetupMsgForSend( ref prmsg, 2, 42, 0, text_ptr, 1024);
			
			eng_lib.PrilavelInitTRCMD_HERR_INFO( ref rsp_info, rsp_class.hcack, rsp_class.count);
			for ( int i=0; i<rsp_class.count; i++)
			{
				eng_lib.PrilavelPutTRCMD_HERR_PARA( ref rsp_info, i, rsp_class.list[i].cp_name, rsp_class.list[i].cp_ack);
			}
			eng_lib.PrilavelMakeS2F41HResponse( ref rsp_info, ref prmsg, text_ptr, 1024);
			result = eng_lib.PrilavelResponseSxFy( trid, ref prmsg, callback_def.cback_rsp);
			PrilavelEngine.wait_rsp_sent( trid);
			eng_lib.PrilavelFreeTRCMD_HERR_INFO( ref rsp_info);

			return result;
	
		}

	}
}

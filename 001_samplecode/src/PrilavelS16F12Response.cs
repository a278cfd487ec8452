using System;

namespace ZalvaLin
{
    public class PrilavelS16F12Response : IDisposable
    {
		private		DSHMSG			prmsg = new DSHMSG();
		private byte[]				text_ptr = new byte[4096];

		private bool					disposed = false;
		
	// =============================================================================================
    //		Constructors / Destructors
	// =============================================================================================
		public PrilavelS16F12Response()
		{
			new_up();
		}
		
		~PrilavelS16F12Response()
		{
			Dispose();
			PrilavelDebug.OutLogN(85, -1);
		}

		public void Dispose()
		{
			if (!this.disposed)
			{
				GC.SuppressFinalize(this);
				this.disposed = true;
				PrilavelDebug.OutLogN(85, 0);
			}
		}

		private void new_up()
		{
			PrilavelDebug.OutLogN(85, 1);
		}

		public int response( uint trid, ref PrilavelS16Rsp rsp_class)
		{
			TPRJ_ERR_INFO		rsp_info = new TPRJ_ERR_INFO();
			int					result;
			
			eng_lib.PrilavelSetupMsgForSend( ref prmsg, 16, 12, 0, text_ptr, 4096);
			
			eng_lib.PrilavelInitTPRJ_ERR_INFO( ref rsp_info, 1, rsp_class.acka, rsp_class.count);
			eng_lib.PrilavelPutTPRJ_ERR_PRJID( ref rsp_info, rsp_class.prjid);
			for ( int i=0; i<rsp_class.count; i++)
			{
				eng_lib.PrilavelPutTPRJ_ERR_INFO( ref rsp_info, rsp_class.list[i].errcode, rsp_class.list[i].errtext);
			}
			eng_lib.PrilavelMakeS16F11Response( ref rsp_info, ref prmsg, text_ptr, 4096);
			result = eng_lib.PrilavelResponseSxFy( trid, ref prmsg, callback_def.cback_rsp);
			PrilavelEngine.wait_rsp_sent( trid);
			eng_lib.PrilavelFreeTPRJ_ERR_INFO( ref rsp_info);

			return result;
		}
	}
}

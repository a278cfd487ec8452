using System;

namespace ZalvaLin
{
    public class PrilavelS14F10Response : IDisposable
    {
		private		DSHMSG			prmsg = new DSHMSG();
		private byte[]				text_ptr = new byte[4096];

		private bool					disposed = false;
		
	// =============================================================================================
    //		Constructors / Destructors
	// =============================================================================================
		public PrilavelS14F10Response()
		{
			new_up();
		}
		
		~PrilavelS14F10Response()
		{
			Dispose();
			PrilavelDebug.OutLogN(71, -1);
		}

		public void Dispose()
		{
			if (!this.disposed)
			{
				GC.SuppressFinalize(this);
				this.disposed = true;
				PrilavelDebug.OutLogN(71, 0);
			}
		}

		private void new_up()
		{
			PrilavelDebug.OutLogN(71, 1);
		}
		

        public int response( uint trid, ref PrilavelS14Rsp rsp_class)
		{
			TOBJ_INFO				objinfo = new TOBJ_INFO();
			TOBJ_ERR_INFO		rsp_info = new TOBJ_ERR_INFO();
			int					result;
			
			eng_lib.PrilavelSetupMsgForSend( ref prmsg, 14, 10, 0, text_ptr, 4096);
			
			rsp_class.cj_class.prepare_set( ref objinfo);
			
			eng_lib.PrilavelInitTOBJ_ERR_INFO( ref rsp_info, rsp_class.objack, rsp_class.count);
			for ( int i=0; i<rsp_class.count; i++)
			{
				eng_lib.PrilavelPutTOBJ_ERR_INFO( ref rsp_info, rsp_class.list[i].errcode, rsp_class.list[i].errtext);
			}
			eng_lib.PrilavelMakeS14F9Response( ref objinfo, ref rsp_info, ref prmsg, text_ptr, 4096);
			result = eng_lib.PrilavelResponseSxFy( trid, ref prmsg, callback_def.cback_rsp);
			PrilavelEngine.wait_rsp_sent( trid);
			eng_lib.PrilavelFreeTOBJ_INFO( ref objinfo);
			eng_lib.PrilavelFreeTOBJ_ERR_INFO( ref rsp_info);

			return result;
	
		}
	}
}

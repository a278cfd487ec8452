/*
 * Sends an S16F18 reply on transaction trid. Project ids and errors from rsp_class are loaded into
 * a native TPRJ_ERR_INFO, encoded into a 4096-byte instance buffer, and sent with the shared
 * callback_def callback. The native info is freed after wait_rsp_sent returns. The status from
 * DshResponseSxFy is not kept, and response returns 0 once cleanup is done.
 */
using System;

namespace ZalvaLin{
	public class DshS16F18Response : IDisposable
	{
		DSHMSG	prmsg = new DSHMSG();
		byte[]	text_ptr = new byte[4096];

		private bool disposed = false;
        public DshS16F18Response()
		{
			new_up();
		}
		~DshS16F18Response()
		{
			Dispose();
			DshDebug.OutLogN(87,-1);
		}
		public void Dispose()
		{
			if ( !disposed ) {
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(87,0);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(87,1);
		}

        public int response(uint trid, DshS16MultiPrjRsp rsp_class)
		{
			eng_lib.DshSetupMsgForSend(ref prmsg, 16, 18, 0, text_ptr, 4096);

			TPRJ_ERR_INFO		rsp;
			rsp = new TPRJ_ERR_INFO();
            eng_lib.DshInitTPRJ_ERR_INFO(ref rsp, rsp_class.prj_count, rsp_class.acka, rsp_class.err_count);
			for ( int i = 0 ; i < rsp_class.prj_count ; i++ ) {
				eng_lib.DshPutTPRJ_ERR_PRJID(ref rsp, rsp_class.prj_list[i]);
			}

			for ( int i = 0 ; i < rsp_class.err_count ; i++ ) {
				eng_lib.DshPutTPRJ_ERR_INFO(ref rsp, rsp_class.err_list[i].errcode, rsp_class.err_list[i].errtext);
			}
			eng_lib.DshMakeS16F17Response(ref rsp, ref prmsg, text_ptr, 4096);
			eng_lib.DshResponseSxFy(trid, ref prmsg, callback_def.cback_rsp);
			DshEngine.wait_rsp_sent(trid);
            eng_lib.DshFreeTPRJ_ERR_INFO(ref rsp);
            return 0;
		}
	}
}

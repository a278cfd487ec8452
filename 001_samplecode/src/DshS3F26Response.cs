/*
 * Sends an S3F26 reply on transaction trid. The caack value and rsp_class.count errors go into a
 * native TCACT_ERR_INFO, each error placed by index. The result is encoded into a 1034-byte
 * instance buffer and sent with the shared callback_def callback. Freeing waits until
 * wait_rsp_sent returns, and the send status is returned.
 */
using System;

namespace ZalvaLin{
	public class DshS3F26Response : IDisposable
	{
		DSHMSG	prmsg = new DSHMSG();
		byte[]	text_ptr = new byte[1034];

		private bool disposed = false;
		public DshS3F26Response()
		{
			new_up();
		}
		~DshS3F26Response()
		{
			Dispose();
			DshDebug.OutLogN(103,-1);
		}
		public void Dispose()
		{
			if ( !disposed ) {
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(103,0);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(103,1);
		}
		//
		//eqpt => host
		//
		public int response(uint trid, ref DshPortActionRsp rsp_class)
		{
			eng_lib.DshSetupMsgForSend(ref prmsg, 3, 26, 0, text_ptr, 1034);

			TCACT_ERR_INFO		caa;
			caa = new TCACT_ERR_INFO();
			int err_count = rsp_class.count;
			eng_lib.DshInitTCACT_ERR_INFO(ref caa, rsp_class.caack, err_count);
			for ( int i = 0 ; i < err_count ; i++ ) {
				eng_lib.DshPutTCACT_ERR_INFO(ref caa, i, rsp_class.list[i].errcode, rsp_class.list[i].errtext);
			}
			eng_lib.DshMakeS3F25Response(ref caa, ref prmsg, text_ptr, 1034);
			int stat;
			stat = eng_lib.DshResponseSxFy(trid, ref prmsg, callback_def.cback_rsp);
			DshEngine.wait_rsp_sent(trid);
			eng_lib.DshFreeTCACT_ERR_INFO(ref caa);
			return stat;
		}
	}
}

/*
 * Sends an S15F4 reply on transaction trid. The ack code and each error are loaded into a native
 * TRCP_ERR_INFO, encoded into a 1024-byte buffer owned by the instance, and sent with the shared
 * callback_def callback. The native info is freed only after wait_rsp_sent returns, and the send
 * status is returned.
 */
using System;

namespace ZalvaLin{
	public class DshS15F4Response : IDisposable
	{
		DSHMSG	prmsg = new DSHMSG();
		byte[]	text_ptr = new byte[1024];

		private bool disposed = false;
		public DshS15F4Response()
		{
			new_up();
		}
		~DshS15F4Response()
		{
			Dispose();
			DshDebug.OutLogN(79,-1);
		}
		public void Dispose()
		{
			if ( !disposed ) {
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(79,0);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(79,1);
		}
		//
		//eqpt => host
		//
		public int response(uint trid, ref DshS15Rsp rsp_class)
		{
			eng_lib.DshSetupMsgForSend(ref prmsg, 15, 4, 0, text_ptr, 1024);

			TRCP_ERR_INFO		rsp;
			rsp = new TRCP_ERR_INFO();
			eng_lib.DshInitTRCP_ERR_INFO(ref rsp,rsp_class.rmack, rsp_class.count);
			for ( int i = 0 ; i < rsp_class.count ; i++ ) {
				eng_lib.DshPutTRCP_ERR_INFO(ref rsp, rsp_class.list[i].errcode,rsp_class.list[i].errtext);
			}

			eng_lib.DshMakeS15F3Response(ref rsp, ref prmsg, text_ptr, 1024);

			int stat;
			stat = eng_lib.DshResponseSxFy(trid, ref prmsg, callback_def.cback_rsp);
			DshEngine.wait_rsp_sent(trid);
			eng_lib.DshFreeTRCP_ERR_INFO(ref rsp);

			return stat;
		}
	}
}

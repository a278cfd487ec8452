/*
 * Builds and sends an S15F18 reply on a given transaction. The rsp_class data is pushed field by
 * field into a native TRCP_S15F18_INFO, turned into a message inside a 4096-byte buffer owned by
 * the instance, and handed to DshResponseSxFy. The call then blocks in DshEngine.wait_rsp_sent
 * before freeing the native info, so the info outlives the send. callback_def supplies the shared
 * completion callback, which frees the message the engine passes back.
 */
using System;

namespace ZalvaLin{
	public class DshS15F18Response : IDisposable
	{
		int		i, j;
		DSHMSG	prmsg = new DSHMSG();
		byte[]	text_ptr = new byte[4096];

		private bool disposed = false;
		public DshS15F18Response()
		{
			new_up();
		}
		~DshS15F18Response()
		{
			Dispose();
			DshDebug.OutLogN(77,-1);
		}
		public void Dispose()
		{
			if ( !disposed ) {
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(77,0);
			}
		}
		private void new_up()
		{
			DshDebug.OutLogN(77,1);
		}
		//
		//eqpt => host
		//
		public int response(uint trid, ref DshRcpS15F18Rsp rsp_class)
		{
			eng_lib.DshSetupMsgForSend(ref prmsg, 15, 18, 0, text_ptr, 4096);

			TRCP_S15F18_INFO		rsp = new TRCP_S15F18_INFO();
			eng_lib.DshInitTRCP_S15F18_INFO(ref rsp, rsp_class.q_count, rsp_class.r_count, rsp_class.rcpbody, rsp_class.s_count, rsp_class.rmack, rsp_class.err_count);

			// The main section and its attributes are added only when r_count is positive.
			if ( rsp_class.r_count > 0 ) {
				eng_lib.DshPutTRCP_S15F18_M_SECNM_INFO(ref rsp, rsp_class.m_secnm.secnm, rsp_class.m_secnm.attr_count);
				for ( j = 0 ; j < rsp_class.m_secnm.attr_count ; j++ ) {
					eng_lib.DshPutTRCP_M_SECNM_ATTR(
						ref rsp,
						rsp_class.m_secnm.attr_list[j].name,
						rsp_class.m_secnm.attr_list[j].format,
						rsp_class.m_secnm.attr_list[j].size,
						rsp_class.m_secnm.attr_list[j].value);
				}
			}

			for ( i = 0 ; i < rsp_class.s_count ; i++ ) {

				// Each section is added before its attributes, which are then attached by the
				// section index i.
				eng_lib.DshPutTRCP_S15F18_SECNM_INFO(ref rsp, rsp_class.secnm_list[i].secnm, rsp_class.secnm_list[i].attr_count);
				for ( j = 0 ; j < rsp_class.secnm_list[i].attr_count ; j++ ) {
					eng_lib.DshPutTRCP_SECNM_ATTR(
						ref rsp, i,
						rsp_class.secnm_list[i].attr_list[j].name,
						rsp_class.secnm_list[i].attr_list[j].format,
						rsp_class.secnm_list[i].attr_list[j].size,
						rsp_class.secnm_list[i].attr_list[j].value);
				}
			}
			for ( i = 0 ; i < rsp.err_count ; i++ ) {
				eng_lib.DshPutTRCP_S15F18_ERR(ref rsp, rsp_class.err_list[i].errcode, rsp_class.err_list[i].errtext);
			}
			eng_lib.DshMakeS15F17Response(ref rsp, ref prmsg, text_ptr, 4096);
			int stat;
			stat = eng_lib.DshResponseSxFy(trid, ref prmsg, callback_def.cback_rsp);
			DshEngine.wait_rsp_sent(trid);
			eng_lib.DshFreeTRCP_S15F18_INFO(ref rsp);

			return stat;
		}
	}

	public class callback_def
	{
		public static int callback(ref DSHMSG rmsg)
		{
			eng_lib.DshFreeMsg(ref rmsg);
			return 0;
		}
		/// <summary>
		/// Held in a static field so the delegate stays reachable for as long as native code can
		/// call it back.
		/// </summary>
		public static eng_api.CallbackSendResponse cback_rsp
				= new eng_api.CallbackSendResponse(callback);
	}
}

/**
*  $ DshS15F14Response.cs
*
*  DEFINITION: This program file stores the classes for Remote S15F14 data
*
** DESCRIPTION
* This program file is part of a comprehensive HSMS library for use in the ENV and 
* DSH applications.
*
* NOTES:
*	- The Response and Semdi referenced for SECS message in this program follows
* The ITG (USA edition) of SEMI standard E5.  (reference the Dsh Reference Manual).
*/
using System;

namespace ZalvaLin { // Dsh Class Library (ZalvaLin.dll)
	public class DshS15F14Response : IDisposable {
		DSHMSG prmsg= new DSHMSG();

		byte[] text_ptr = new byte[1024];   // add for 1.08.10  changed from 512 byte
		bool   disposed = false;

		public DshS15F14Response() {
      new_up();
		}
		~DshS15F14Response() {
      Dispose();
			DshDebug.OutLogN(75, -1);   //DSH_S15F14_CLASS
		}
		public void Dispose() {
			if (!disposed)
			{
				//! Call the deallocator of this object. 
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(75, 0);
			}
		}
    private void new_up() {
			DshDebug.OutLogN(75, 1);  //DSH_S15F14_CLASS
    }
		/// <summary>
		/// Builds the S15F14 reply for transaction trid from rsp_class and returns the result of
		/// DshResponseSxFy. It waits until the reply has been sent before releasing the error list.
		/// </summary>
		public int response(uint trid, ref DshS15Rsp rsp_class) {
			// The length passed here and in DshMakeS15F13Response must match text_ptr's 1024
			// bytes.
			eng_lib.DshSetupMsgForSend(ref prmsg, 15, 14, 0, text_ptr, 1024);    //(DSH version 1.08)  changed from 512
			TRCP_ERR_INFO   rin = new TRCP_ERR_INFO();
			// Only the first count entries of list are read, so list must hold at least count
			// items.
			eng_lib.DshInitTRCP_ERR_INFO(ref rin, rsp_class.rmack, rsp_class.count);
			for (int i = 0; i < rsp_class.count; i++) {
				eng_lib.DshPutTRCP_ERR_INFO(ref rin, rsp_class.list[i].errcode, rsp_class.list[i].errtext);
			}
			eng_lib.DshMakeS15F13Response(ref rin, ref prmsg, text_ptr, 1024);	 //(DSH version 1.08)  changed from 512
			int   retcode = eng_lib.DshResponseSxFy(trid, ref prmsg,
							callback_def.cback_rsp);
			DshEngine.wait_rsp_sent(trid);
			eng_lib.DshFreeTRCP_ERR_INFO(ref rin);
			return retcode;
		}
	}   

}

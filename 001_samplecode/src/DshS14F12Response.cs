/**
*  $ DshS14F12Response.cs
*
*  DEFINITION: This program file stores the classes for Remote S14F11/S14F12 data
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

	public class DshS14F12Response : IDisposable {
		DSHMSG prmsg = new DSHMSG();

		byte[] text_ptr = new byte[4096];   // add for 1.08.10  changed from 512 byte
		bool   disposed = false;

		public DshS14F12Response() {
      new_up();
		}
		~DshS14F12Response() {
      Dispose();
			DshDebug.OutLogN(72, -1);   //DSH_S14F12_CLASS
		}
		public void Dispose() {
			if (!disposed)
			{
				//! Call the deallocator of this object. 
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(72, 0);
			}
		}
    private void new_up() {
			DshDebug.OutLogN(72, 1);  //DSH_S14F12_CLASS
    }
		/// <summary>
		/// Builds the S14F12 reply for transaction trid from rsp_class and returns the result of
		/// DshResponseSxFy. It blocks until the reply has been sent, and only then releases the
		/// native object and error lists.
		/// </summary>
		public int response(uint trid, ref DshS14Rsp rsp_class) {
			eng_lib.DshSetupMsgForSend(ref prmsg, 14, 12, 0, 
								text_ptr, 4096);   //changed from 512
			TOBJ_INFO objinfo = new TOBJ_INFO();
			rsp_class.cj_class.prepare_set(ref objinfo);
			TOBJ_ERR_INFO   errinfo = new TOBJ_ERR_INFO();
			// Only the first count entries of list are read, so list must hold at least count
			// items.
			eng_lib.DshInitTOBJ_ERR_INFO(ref errinfo, rsp_class.objack, rsp_class.count);
			for (int i = 0; i < rsp_class.count; i++) {
				eng_lib.DshPutTOBJ_ERR_INFO(ref errinfo, 
						rsp_class.list[i].errcode, rsp_class.list[i].errtext);
			}
			// The length passed here and in DshSetupMsgForSend must match text_ptr's 4096 bytes.
			eng_lib.DshMakeS14F11Response(ref objinfo, ref errinfo, 
							ref prmsg, text_ptr, 4096);	 //changed from 512
			int   retcode = eng_lib.DshResponseSxFy(trid, ref prmsg,
							callback_def.cback_rsp);
			// The two frees below come only after this wait, so objinfo and errinfo outlive the
			// send of the message built from them.
			DshEngine.wait_rsp_sent(trid);
			eng_lib.DshFreeTOBJ_INFO(ref objinfo);
			eng_lib.DshFreeTOBJ_ERR_INFO(ref errinfo);
			return retcode;
		}
	}	// end of class DshS14F12Response

}	// end of Namespace

/**
*  $ DshS10F6Response.cs
*
*  DEFINITION: This program file stores the classes for Remote S10F6 data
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

	public class DshS10F6Response : IDisposable {	
		DSHMSG prmsg = new DSHMSG();

		byte[] text_ptr = new byte[32];   // add for 1.08.10  changed from 512 byte
		bool   disposed = false;

		public DshS10F6Response() {
      new_up();
		}
		~DshS10F6Response() {
      Dispose();
			DshDebug.OutLogN(70, -1);   //DSH_S10F6_CLASS
		}
		public void Dispose() {
			if (!disposed)
			{
				//! Call the deallocator of this object. 
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(70, 0);
			}
		}
    private void new_up() {
			DshDebug.OutLogN(70, 1);  //DSH_S10F6_CLASS
    }

		public int  response(uint trid, int ackc10) {
			// The length passed must equal the size of text_ptr, which is 32 bytes.
			eng_lib.DshSetupMsgForSend(ref prmsg, 10, 6, 0, text_ptr, 32);   // modified for 1.08.10  changed from 512 byte
			// The reply holds a single binary (format 8) item, ackc10.
			HSMS.D_PutItem(ref prmsg, (byte)8, ref ackc10, 1);       //binary		// only ackc10
			int   retcode = eng_lib.DshResponseSxFy(trid, ref prmsg,
														callback_def.cback_rsp);
			// Waits until the response for trid is sent, so a following call does not rebuild
			// prmsg and text_ptr before then.
			DshEngine.wait_rsp_sent(trid);
			return retcode;
		}
	}
}

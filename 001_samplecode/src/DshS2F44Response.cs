/**
*  $ DshS2F44Response.cs
*
*  DEFINITION: This program file stores the classes for Remote S2F44 data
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

	public class DshS2F44Response: IDisposable {
		static byte[] text_ptr = new byte[1024];   // modified for 2.00.25  changed from 512 byte
		DSHMSG prmsg = new DSHMSG();
		bool   disposed = false;

		public DshS2F44Response() {
      new_up();
		}
		~DshS2F44Response() {
      Dispose();
			DshDebug.OutLogN(97, -1);   //DSH_S2F44_CLASS
		}
		public void Dispose() {
			if (!disposed)
			{
				//! Call the deallocator of this object. 
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(97, 0);
			}
		}
    private void new_up() {
			DshDebug.OutLogN(97, 1);  //DSH_S2F44_CLASS
    }

		/// <summary>
		/// Builds S2F44 from rsp_class and replies to trid. Each list entry becomes one stream
		/// record, whose func_list must hold at least that entry's count values.
		/// </summary>
		public int  response(uint trid, ref DshSpoolRsp rsp_class) {
			// The 1024 passed must match the length of text_ptr.
			eng_lib.DshSetupMsgForSend(ref prmsg, 2, 44, 0, text_ptr, 1024);
			TSPOOL_ERR_INFO rsinfo = new TSPOOL_ERR_INFO();
			eng_lib.DshInitTSPOOL_ERR_INFO(ref rsinfo, 
							rsp_class.rsack, rsp_class.count);
			TSTRE_ERR_INFO rssinfo;
			for (int i = 0; i < rsp_class.count; i++) {
				// A fresh record is built per stream. It is freed at the end of each pass, after
				// being added to rsinfo.
				rssinfo = new TSTRE_ERR_INFO();
				eng_lib.DshInitTSTRE_ERR_INFO(ref rssinfo, 
							rsp_class.list[i].strack, 
							rsp_class.list[i].stream,
							rsp_class.list[i].count);
				for (int j = 0; j < rsp_class.list[i].count; j++) {
					eng_lib.DshPutTSTRE_ERR_INFO(ref rssinfo, 
							rsp_class.list[i].func_list[j],
							1);
				}
				eng_lib.DshPutTSPOOL_ERR_INFO(ref rsinfo, ref rssinfo);
				eng_lib.DshFreeTSTRE_ERR_INFO(ref rssinfo);
			}
			eng_lib.DshMakeS2F43Response(ref rsinfo, ref prmsg, text_ptr, 1024);
			int   retcode = eng_lib.DshResponseSxFy(trid, ref prmsg,
							callback_def.cback_rsp);
			// rsinfo is freed only after the reply for trid has been sent.
			DshEngine.wait_rsp_sent(trid);
			eng_lib.DshFreeTSPOOL_ERR_INFO(ref rsinfo);
			return retcode;
		}
	}	// emd of class DshS2F44Response
}

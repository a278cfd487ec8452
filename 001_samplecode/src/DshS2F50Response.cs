/*
 * Builds and sends a stream 2, function 50 reply. response sets up prmsg over the 1024-byte
 * text_ptr buffer and loads hcack plus each list entry's cp_name and cp_ack into a
 * TERCMD_HERR_INFO. It encodes that into prmsg, sends it under trid, blocks until the reply has
 * gone out, and then frees the info. The constructor, Dispose and the finalizer only write log
 * entries.
 */
using System;

namespace ZalvaLin
{
	/// <summary>
	/// DshS2F49Res の概要の説明です。
	/// </summary>
	public class DshS2F50Response : System.IDisposable
	{
		private DSHMSG	prmsg=new DSHMSG();

		private byte[]				text_ptr=new byte[1024];
		private bool				disposed=false;
		public DshS2F50Response()
		{
			new_up();
		}
		~DshS2F50Response()
		{
			Dispose();
			DshDebug.OutLogN(100,-1);
		}
		public void Dispose()
		{
			if(!disposed)
			{
				GC.SuppressFinalize(this);
				disposed=true;
				DshDebug.OutLogN(100,0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(100,1);
		}
		public int response(UInt32 trid, ref DshRCmdRsp rsp_class)
		{

			ZalvaLin.eng_lib.DshSetupMsgForSend(ref prmsg,2,50,0,text_ptr,1024);
			TERCMD_HERR_INFO ercmd_info=new TERCMD_HERR_INFO();
			ZalvaLin.eng_lib.DshInitTERCMD_HERR_INFO(ref ercmd_info,rsp_class.hcack,rsp_class.count);
			// count bounds the loop, so rsp_class.list must hold at least count entries or
			// indexing throws.
			for(int ix=0;ix<rsp_class.count;ix++) 
			{
				ZalvaLin.eng_lib.DshPutTERCMD_HERR_PARA(ref ercmd_info,ix,rsp_class.list[ix].cp_name,rsp_class.list[ix].cp_ack);
			}
			ZalvaLin.eng_lib.DshMakeS2F49Response(ref ercmd_info,ref prmsg,text_ptr,1024);
			int rval=ZalvaLin.eng_lib.DshResponseSxFy(trid,ref prmsg,callback_def.cback_rsp);
			ZalvaLin.DshEngine.wait_rsp_sent(trid);
			ZalvaLin.eng_lib.DshFreeTERCMD_HERR_INFO(ref ercmd_info);
			return rval;
		}
	}
}

using System;

namespace ZalvaLin
{
		public class PrilavelS7F4Response : IDisposable {
				DSHMSG prmsg = new DSHMSG();
				byte[] text_ptr = new byte[34];
				
				public PrilavelS7F4Response() {
						new_up();
				}
				
				~PrilavelS7F4Response() {
						Dispose();
						PrilavelDebug.OutLogN(112, (-1));
				}
				
				private bool disposed = false;
				public void Dispose() {
						if(!disposed) {
								GC.SuppressFinalize(this);
								disposed = true;
								PrilavelDebug.OutLogN(112, 0);
						}
				}
				
				private void new_up() {
						PrilavelDebug.OutLogN(112, 1);
				}
				
				public int response(uint trid, int ackc7) {
						eng_lib.PrilavelSetupMsgForSend(ref prmsg, 7, 4, 0, text_ptr, 34);
						HSMS.D_PutItem(ref prmsg, 8, ref ackc7, 1);
						int err = eng_lib.PrilavelResponseSxFy(trid, ref prmsg, callback_def.cback_rsp);
						PrilavelEngine.wait_rsp_sent(trid);
						return err;
				}
		};
}

/*
 * Builds and sends a one-item reply message for a received transaction, carrying ackc7. It then
 * waits on DshEngine.wait_rsp_sent for that transaction before returning the send status.
 */
using System;

namespace ZalvaLin
{
		public class DshS7F4Response : IDisposable {
				DSHMSG prmsg = new DSHMSG();
				/// <summary>
				/// The message buffer and text_ptr are instance fields reused on every response
				/// call, so overlapping calls on one instance share them. The 34 here matches the
				/// length passed to DshSetupMsgForSend.
				/// </summary>
				byte[] text_ptr = new byte[34];
				
				public DshS7F4Response() {
						new_up();
				}
				
				~DshS7F4Response() {
						Dispose();
						DshDebug.OutLogN(112, (-1));
				}
				
				private bool disposed = false;
				public void Dispose() {
						if(!disposed) {
								GC.SuppressFinalize(this);
								disposed = true;
								DshDebug.OutLogN(112, 0);
						}
				}
				
				private void new_up() {
						DshDebug.OutLogN(112, 1);
				}
				
				/// <summary>
				/// trid ties the reply to the received transaction, and the shared
				/// callback_def.cback_rsp handles the send result. The err from DshResponseSxFy is
				/// returned after wait_rsp_sent(trid) has been called.
				/// </summary>
				public int response(uint trid, int ackc7) {
						eng_lib.DshSetupMsgForSend(ref prmsg, 7, 4, 0, text_ptr, 34);
						HSMS.D_PutItem(ref prmsg, 8, ref ackc7, 1);
						int err = eng_lib.DshResponseSxFy(trid, ref prmsg, callback_def.cback_rsp);
						DshEngine.wait_rsp_sent(trid);
						return err;
				}
		};
}

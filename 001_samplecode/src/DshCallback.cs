/*
 * Declares the delegate types a caller supplies as completion handlers. Each callback_ type takes
 * an end status first and the caller's upara last. Because the class derives from eng_api, the
 * engine API's own callback types are reachable through it too.
 */
using System;

namespace ZalvaLin
{
	// ユーザーが渡すコールバック (eng_api のコールバック型も引き継ぐ)
	public class DshCallback : eng_api
	{
		public delegate void callback_enable(int end_status, uint upara);
		public delegate void callback_disable(int end_status, uint upara);
		public delegate void callback_send_request(int end_status, ref DSHMSG rmsg, uint upara);
		public delegate void callback_s2f17(int end_status, IntPtr time_buff, uint upara);
		public delegate void callback_s6f11(int end_status, uint ceid, uint upara);
		/// <summary>
		/// The ref int parameters here and in the S7F3, S7F23, S7F29 and S10F1 handlers let the
		/// handler write back a value that the caller reads after the delegate returns.
		/// </summary>
		public delegate void callback_s7f1(int end_status, ref int ppgnt, uint upara);
		public delegate void callback_s7f3(int end_status, ref int ackc7, uint upara);
		public delegate void callback_s7f23(int end_status, ref int ackc7, uint upara);
		public delegate void callback_s7f27(int end_status, uint upara);
		public delegate void callback_s7f29(int end_status, ref int ppgnt, uint upara);
		public delegate void callback_s10f1(int end_status, ref int ackc10, uint upara);
		public delegate void callback_s15f3(int end_status, ref DshS15Rsp rsp_info, uint upara);
		public delegate void callback_s15f7(int end_status, ref DshS15Rsp rsp_info, uint upara);
		public delegate void callback_s15f9(int end_status, ref DshS15Rsp rsp_info, uint upara);
		public delegate void callback_s15f13(int end_status, ref DshS15Rsp rsp_info, uint upara);
		public delegate void callback_s15f17(int end_status, ref DshRcpS15F18Rsp rsp_info, uint upara);
		/// <summary>
		/// Unlike the others, this handler gets no end status or upara, only a VID, a value pointer
		/// and a direction.
		/// </summary>
		public delegate void DshLimitEventHandle(uint vid, IntPtr value, int dir);
	}
}

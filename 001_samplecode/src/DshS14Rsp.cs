/*
 * Holds a CJ object, an OBJACK value and a list of error objects. The constructor creates the CJ
 * object, and Dispose disposes the first count errors and the CJ object, leaving count at 0 and
 * cj_class null.
 */
namespace ZalvaLin
{
	using System;

	// S14F10/S14F12 response parameters (CJ object, OBJACK, error list)
	public class DshS14Rsp : IDisposable
	{
		public int				count		= 0;
		public int				objack		= 0;
		public DshCj			cj_class	= null;
		public DshObjError[]	list		= null;
		bool					disposed	= false;
		public DshS14Rsp() {
			cj_class	= new DshCj();
			new_up();
		}
		~DshS14Rsp() {
			Dispose();
			DshDebug.OutLogN(DshDebug.DBG_DshS14Rsp, -1);
		}
		public void Dispose() {
			if(!disposed) {
				for (int i=0; i<count; i++) {
					list[i].Dispose();
				}
				count = 0;
				if(cj_class != null) {
					cj_class.Dispose();
					cj_class = null;
				}
				GC.SuppressFinalize(this);
				disposed = true;
				DshDebug.OutLogN(DshDebug.DBG_DshS14Rsp, 0);
			}
		}
		void new_up() {
			DshDebug.OutLogN(DshDebug.DBG_DshS14Rsp, 1);
		}
	}
}

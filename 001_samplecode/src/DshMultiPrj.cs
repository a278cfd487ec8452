/*
 * Holds a list of DshPrj objects, filled either one at a time through add_prj or in bulk by
 * decode. decode unpacks a received message through eng_lib into a native project list. It then
 * rebuilds each native project as a DshPrj, adds a copy of it, and hands the native list back to
 * eng_lib. Dispose disposes the stored projects, while clear only clears them and empties the
 * array.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
		public class DshMultiPrj : IDisposable {
				public int count;
				public DshPrj[] list;
				private bool disposed = false;
				public DshMultiPrj() {
						new_up();
				}
				
				~DshMultiPrj() {
						Dispose();
						DshDebug.OutLogN(35, (-1));
				}
				
				public void Dispose() {
						if(!disposed) {
								int i;
								for(i = 0; i < count; i++) {
										list[i].Dispose();
								}
								count = 0;
								GC.SuppressFinalize(this);
								disposed = true;
								DshDebug.OutLogN(35, 0);
						}
				}
				
				private void new_up() {
						DshDebug.OutLogN(35, 1);
				}
				
				public void clear() {
						int i;
						for(i = 0; i < count; i++) list[i].clear();
						count = 0;
						Array.Resize(ref list, 0);
				}
				
				/// <summary>
				/// Stores a new DshPrj filled through prj_class.copy rather than the passed object.
				/// The caller keeps ownership of prj_class.
				/// </summary>
				public void add_prj(DshPrj prj_class) {
						Array.Resize(ref list, count + 1);
						list[count] = new DshPrj();
						prj_class.copy(ref list[count]);
						count++;
				}
				
				/// <summary>
				/// Returns -1 when DshDecodeS16F15 fails, and 0 otherwise. prj_list is read as
				/// prj_count native pointers, and each is marshalled into a TPRJ_INFO. Each entry
				/// goes through setup_prj with flag 1 so that setup_prj does not free it. The whole
				/// list is freed once at the end by DshFreeTPRJ_LIST.
				/// </summary>
				public int decode(ref DSHMSG smsg) {
						clear();
						TPRJ_LIST list;
						list = new TPRJ_LIST();
						int err = eng_lib.DshDecodeS16F15(ref smsg, ref list);
						if(err < 0) return -1;
						
						int count;
						count = list.prj_count;
						if(count > 0) {
								IntPtr[] prj_ptr = new IntPtr[count];
								Marshal.Copy(list.prj_list, prj_ptr, 0, count);
								int i;
								for(i = 0; i < count; i++) {
										TPRJ_INFO info = (TPRJ_INFO)Marshal.PtrToStructure(prj_ptr[i], 
												typeof(TPRJ_INFO));
										DshPrj prj;
										prj = new DshPrj(
												Marshal.PtrToStringAnsi(info.prjobid), info.mf);
										prj.setup_prj(ref info, 1);
										add_prj(prj);
								}
						}
						eng_lib.DshFreeTPRJ_LIST(ref list);
						return 0;
				}
		};
}

/*
 * DshPVS holds three values, ackc7a, seqnum and errw7. DshPVSList collects them under an id in an
 * array that grows by one on each add.
 */
using System;

namespace ZalvaLin
{
		public class DshPVS {
				public int ackc7a;
				public int seqnum;
				public string errw7;
				
				public DshPVS() {
				}
				
				public DshPVS(int ackc7a, int seqnum, string errw7) {
						this.ackc7a = ackc7a;
						this.seqnum = seqnum;
						this.errw7 = errw7;
				}
		};
		
		public class DshPVSList {
				public string id;
				public int count;
				public DshPVS[] list;
				
				public DshPVSList() {
				}
				
				public DshPVSList(string id) {
						this.id = id;
				}
				
				~DshPVSList() {
						Dispose();
						DshDebug.OutLogN(55, (-1));
				}
				
				public void Dispose() {
						clear();
				}
				
				/// <summary>
				/// Dispose and the finalizer also come here. The entries are just dropped, with
				/// count reset to 0 and list set to an empty array.
				/// </summary>
				public void clear() {
						count = 0;
						Array.Resize(ref list, 0);
				}
				/// <summary>
				/// With count 0 the array becomes length 1 and the entry lands at index 0, so count
				/// and the array length stay equal.
				/// </summary>
				public void add(int ackc7a, int seqnum, string errw7) {
						Array.Resize(ref list, count + 1);
						list[count] = new DshPVS(ackc7a, seqnum, errw7);
						count++;
				}
		};
}

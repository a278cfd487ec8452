/*
 * Keeps a CEID with a growable array of linked RPIDs, where count tracks the filled slots;
 * add_rpid grows rp_list by one per call, and clear or Dispose empties it.
 */
using System;
using static ZalvaLin.DshDebug;

namespace	ZalvaLin
{
	public class DshCeRpList : IDisposable
	{
		private bool disposed = false;
		public uint ceid;
		public int count=0;
		public uint[] rp_list;

		public DshCeRpList()
		{
			new_up();
		}

		public DshCeRpList(uint ceid)
		{
			this.ceid = ceid;
			new_up();
		}

		~DshCeRpList()
		{
			Dispose();
			OutLogN((int)FUNC.DshCeRpList, (int)TYPE.DELETE);
		}

		public void Dispose()
		{
			if(!disposed)
			{
				this.clear();
				GC.SuppressFinalize(this);
				disposed = true;
				OutLogN((int)FUNC.DshCeRpList,(int)TYPE.DISPOSE);
			}
		}

		private void new_up()
		{
			OutLogN((int)FUNC.DshCeRpList, (int)TYPE.CREATE);
		}

		public void set_ceid(uint ceid)
		{
			this.ceid = ceid;
		}

		public void clear()
		{
			count = 0;
			Array.Resize(ref rp_list,0);
		}

		public	void add_rpid(uint rpid)
		{
			// Each call reallocates rp_list one element larger, so adding n RPIDs costs n resizes.
			Array.Resize(ref rp_list,count+1);
			rp_list[count++] = rpid;
		}
	}
}

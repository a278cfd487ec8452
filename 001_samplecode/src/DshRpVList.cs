/*
 * Keeps an RPID with its VIDs as a plain uint array; add_vid grows v_list by one per call, count
 * tracks the entries, and clear or Dispose resets both.
 */
using System;
using static ZalvaLin.DshDebug;

namespace	ZalvaLin
{
	public class DshRpVList : IDisposable
	{
		private bool disposed = false;
		public uint rpid;
		public int count=0;
		public uint[] v_list;

		public DshRpVList()
		{
			new_up();
		}

		public DshRpVList(uint rpid)
		{
			this.rpid = rpid;
			new_up();
		}

		~DshRpVList()
		{
			Dispose();
			OutLogN((int)FUNC.DshRpVList, (int)TYPE.DELETE);
		}

		public void Dispose()
		{
			if(!disposed)
			{
				this.clear();
				GC.SuppressFinalize(this);
				disposed = true;
				OutLogN((int)FUNC.DshRpVList,(int)TYPE.DISPOSE);
			}
		}

		private void new_up()
		{
			OutLogN((int)FUNC.DshRpVList, (int)TYPE.CREATE);
		}

		public	void	set_rpid(uint rpid)
		{
			this.rpid = rpid;
		}

		public	void	clear()
		{
			count = 0;
			Array.Resize(ref v_list,0);
		}

		public	void	add_vid(uint vid)
		{
			// Each call reallocates v_list one element larger, so adding n VIDs costs n resizes.
			Array.Resize(ref v_list,count+1);
			v_list[count++] = vid;
		}
	}
}

using System;
using PrilavelCallback;
using PrilavelOrg;
using static PrilavelDebug;

namespace	ZalvaLin
{
	public class PrilavelCeRpList : IDisposable
	{
		private bool disposed = false;
		public uint ceid;
		public int count=0;
		public uint[] rp_list;

		public PrilavelCeRpList()
		{
			new_up();
		}

		public PrilavelCeRpList(uint ceid)
		{
			this.ceid = ceid;
			new_up();
		}

		~PrilavelCeRpList()
		{
			Dispose();
			OutLogN((int)FUNC.PrilavelCeRpList, (int)TYPE.DELETE);
		}

		public void Dispose()
		{
			if(!disposed)
			{
				this.clear();
				GC.SuppressFinalize(this);
				disposed = true;
				OutLogN((int)FUNC.PrilavelCeRpList,(int)TYPE.DISPOSE);
			}
		}

		private void new_up()
		{
			OutLogN((int)FUNC.PrilavelCeRpList, (int)TYPE.CREATE);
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
			Array.Resize(ref rp_list,count+1);
			rp_list[count++] = rpid;
		}
	}
}

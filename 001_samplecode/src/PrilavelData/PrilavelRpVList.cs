using System;
using PrilavelCallback;
using PrilavelOrg;
using static PrilavelDebug;

namespace	ZalvaLin
{
	public class PrilavelRpVList : IDisposable
	{
		private bool disposed = false;
		public uint rpid;
		public int count=0;
		public uint[] v_list;

		public PrilavelRpVList()
		{
			new_up();
		}

		public PrilavelRpVList(uint rpid)
		{
			this.rpid = rpid;
			new_up();
		}

		~PrilavelRpVList()
		{
			Dispose();
			OutLogN((int)FUNC.PrilavelRpVList, (int)TYPE.DELETE);
		}

		public void Dispose()
		{
			if(!disposed)
			{
				this.clear();
				GC.SuppressFinalize(this);
				disposed = true;
				OutLogN((int)FUNC.PrilavelRpVList,(int)TYPE.DISPOSE);
			}
		}

		private void new_up()
		{
			OutLogN((int)FUNC.PrilavelRpVList, (int)TYPE.CREATE);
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
			Array.Resize(ref v_list,count+1);
			v_list[count++] = vid;
		}
	}
}

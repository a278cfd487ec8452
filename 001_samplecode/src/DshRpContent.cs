/*
 * Holds one report: an RPID, its VIDs and one DshV_Value per VID. set_rpid fills it from the
 * report definition known to DshReport; DshCeContent fills it from received data through set_vid
 * and add_v_value. In both cases vid_count caps how many values fit, and count tracks the filled
 * v_list slots.
 */
using System;
using static ZalvaLin.DshDebug;


//	Report List (RPID + v)

namespace	ZalvaLin
{
	public class DshRpContent : IDisposable
	{
		private bool disposed = false;
		public uint rpid;
		public int count;
		public DshV_Value[] v_list;
		public int vid_count;
		public uint[] vid_list;

		public DshRpContent()
		{
			new_up();
		}

		public DshRpContent(uint rpid)
		{
			this.set_rpid(rpid);
			new_up();
		}

		~DshRpContent()
		{
			Dispose();
			OutLogN((int)FUNC.DshRpContent, (int)TYPE.DELETE);
		}

		public void Dispose()
		{
			if(!disposed)
			{
				for(int i=0; i < count; i++)
				{
					v_list[i].Dispose();
				}
				count = 0;
				GC.SuppressFinalize(this);
				disposed = true;
				OutLogN((int)FUNC.DshRpContent,(int)TYPE.DISPOSE);
			}
		}

		private void new_up()
		{
			OutLogN((int)FUNC.DshRpContent, (int)TYPE.CREATE);
		}

		public	void	free()
		{
			// Frees every value and empties v_list but keeps vid_list; clear also drops the VIDs.
			for(int i=0; i < count; i++)
			{
				v_list[i].free();
			}
			count = 0;
			Array.Resize(ref v_list,0);
		}

		public	void	clear()
		{
			free();
			vid_count = 0;
			Array.Resize(ref vid_list,0);
		}

		// set parameter to self instance
		public	void	set_rpid(uint rpid)
		{
			// Clearing first drops any values left from a previous RPID.
			clear();
			this.rpid = rpid;
			DshReport drpt = new DshReport(rpid);
			vid_count = drpt.v_count;
			if(vid_count > 0)
			{
				vid_list = new uint[vid_count];
				for(int i=0;i<vid_count;i++)
				{
					vid_list[i] = drpt.vid_list[i];
					DshV dvx = new DshV(vid_list[i]);
					int ret = add_v_value(dvx.format,dvx.size,dvx.value);
					if(dvx.format == (int)VFORMAT.L && dvx.size > 0)
					{
						// If the list expansion fails, the method returns at once and keeps the
						// values added so far.
						int ret2 = DshReport.setup_v_L_list(ref dvx, ref v_list[ret]);
						// return just in this version
						if(ret2 < 0) return;
					}
					dvx.Dispose();
				}
			}
			// free obj.
			drpt.Dispose();
		}

		public		int set_vid(uint vid)
		{
			// Writes the VID for the slot add_v_value fills next, without advancing count, so it
			// must be called before add_v_value for that slot.
			if( count >= this.vid_count ) return -1;
			vid_list[count] = vid;
			return 0;
		}

		public	int add_v_value(int format,int size,IntPtr value)
		{
			int pos = count;
			// Returns the index filled, e.g. 0 for the first value, or -1 once count reaches
			// vid_count. A list-format value with size > 0 gets a member list of that size for the
			// caller to fill.
			if( count >= this.vid_count ) return -1;
			Array.Resize(ref v_list,count+1);
			uint vidx = this.vid_list[count];
			v_list[count] = new DshV_Value(vidx,format,size,value);
			if(format == (int)VFORMAT.L && size > 0)
			{
				// set L format buffer list
				v_list[count].resize_v_L_list(size);
			}
			count++;
			return pos;
		}
	}
}

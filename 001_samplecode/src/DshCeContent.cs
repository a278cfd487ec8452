/*
 * Holds one collection event's reports: a CEID plus an array of DshRpContent entries, each with
 * its variable values. decode has eng_lib parse an S6F11 message into a native TCE_CONTENT tree.
 * decode_TCE_CONTENT then walks that tree's pointer arrays with Marshal. It adds one report per
 * entry through add_rpid and one value per variable through the report's set_vid and add_v_value.
 * List-format values are expanded recursively by setup_v_L_list, and count tells free, clear and
 * Dispose how many rp_list slots are filled.
 */
using System;
using System.Runtime.InteropServices;
using static ZalvaLin.DshDebug;

namespace	ZalvaLin
{
	public class DshCeContent : IDisposable
	{
		private bool disposed = false;
		public uint ceid;
		/// <summary>
		/// Number of filled rp_list entries; free and Dispose loop only up to this, not up to
		/// rp_list.Length.
		/// </summary>
		public int count=0;
		public DshRpContent[] rp_list;

		public DshCeContent()
		{
			new_up();
		}

		public DshCeContent(uint ceid)
		{
			set_ceid(ceid);
			new_up();
		}

		~DshCeContent()
		{
			Dispose();
			OutLogN((int)FUNC.DshCeContent, (int)TYPE.DELETE);
		}

		public void Dispose()
		{
			if(!disposed)
			{
				// Child reports are disposed once; the disposed flag turns later calls into
				// no-ops.
				for(int i=0; i < count; i++)
				{
					rp_list[i].Dispose();
				}
				count = 0;
				GC.SuppressFinalize(this);
				disposed = true;
				OutLogN((int)FUNC.DshCeContent,(int)TYPE.DISPOSE);
			}
		}

		private void new_up()
		{
			OutLogN((int)FUNC.DshCeContent, (int)TYPE.CREATE);
		}

		public void	free()
		{
			// Frees the values held by each report but keeps the report entries and count; clear
			// also empties rp_list.
			for(int i=0; i < count; i++)
			{
				rp_list[i].free();
			}
		}

		public void clear()
		{
			free();
			count = 0;
			Array.Resize(ref rp_list,0);
		}

		public	void set_ceid(uint ceid)
		{
			this.ceid = ceid;
		}

		public	void add_rpid(uint rpid,int v_count)
		{
			// Grows rp_list by one element per call and preallocates vid_list for v_count VIDs,
			// e.g. add_rpid(10, 3) on an empty list leaves count 1 and rp_list[0].vid_list of
			// length 3.
			Array.Resize(ref rp_list,count+1);
			rp_list[count] = new DshRpContent();
			rp_list[count].rpid  = rpid;
			rp_list[count].vid_count = v_count;
			rp_list[count].count = 0;
			rp_list[count].vid_list = new uint[v_count];
			count++;
		}

		// set RPcontents by S6F11 message
		public	int	decode(ref DSHMSG smsg)
		{
            // clear data
            clear();
            TCE_CONTENT info = new TCE_CONTENT();
            int ret = eng_lib.DshDecodeS6F11(ref smsg, ref info);
            if (ret < 0) return -1;   // decode fail
            // decode report
            ret = decode_TCE_CONTENT(ref info);
            // The native tree is released only after decode_TCE_CONTENT has copied everything out
            // of it, so this call must stay after the decode.
            eng_lib.DshFreeTCE_CONTENT(ref info);
            return ret;
		}

		// set RPcontents by TCE_CONTENT info
		public	int	decode_TCE_CONTENT(ref TCE_CONTENT info)
		{
			int ret=0;
			int ret2=0;
			ceid = info.ceid;
			DshCE dce = new DshCE();
			// The CEID is looked up through DshCE; a negative result rejects the event before any
			// report is built.
			ret2 = dce.set_ceid(ceid);
			if(ret2 < 0)
			{
				dce.Dispose();
				return	-1;
			}
			int rc = info.rp_count;
			// no report
			if(rc > 0 )
			{
				Array.Resize(ref rp_list, rc);
				IntPtr[] rp_ptrs = new IntPtr[rc];
				// info.rp_list points at a native array of rc pointers, one per TRP_CONTENT,
				// copied into managed IntPtrs before each is marshalled.
				Marshal.Copy(info.rp_list, rp_ptrs, 0, rc);
				for(int i=0; i<rc; i++)
				{
					int vc;
					TRP_CONTENT rinfo = (TRP_CONTENT)Marshal.PtrToStructure(rp_ptrs[i], typeof(TRP_CONTENT));
					vc = rinfo.v_count;
					add_rpid(rinfo.rpid, vc);
					// no parameter in a report
					if(vc > 0)
					{
						IntPtr[] v_ptrs = new IntPtr[vc];
						Marshal.Copy(rinfo.v_list, v_ptrs, 0, vc);
						for(int j=0; j<vc; j++)
						{
							TV_CONTENT vinfo = (TV_CONTENT)Marshal.PtrToStructure(v_ptrs[j], typeof(TV_CONTENT));
							// PtrToFormatData returns a CoTaskMem buffer for the raw value, which
							// is freed right after add_v_value has used it.
							IntPtr p = DshLib.PtrToFormatData(vinfo.dptr, vinfo.format, vinfo.asize);
							rp_list[i].set_vid(vinfo.vid);
							// add_v_value returns the slot index it filled, or -1 once vid_count
							// values exist; the index then selects the value to expand.
							ret = rp_list[i].add_v_value(vinfo.format, vinfo.asize, p);
							Marshal.FreeCoTaskMem(p);
							if(ret < 0)
							{
								return	-1;	// out of VID_COUNT
							}
							if(vinfo.format == (int)VFORMAT.L && vinfo.asize > 0)
							{
								// decode list type format
								ret2 = setup_v_L_list(ref vinfo, ref rp_list[i].v_list[ret]);
							}
							// break leaves only the loop over this report's values; the outer loop
							// goes on to the next report.
							if(ret2 < 0)
							{
								// decode fail
								break;
							}
						}
					}
				}
			}
			dce.Dispose();
			// The result is ret2, so 0 means success; the slot index held in ret is not returned.
			return ret2;
		}

		// setup list type format member variables (v_L_list)
		public	static	int	setup_v_L_list(ref TV_CONTENT vinfox, ref DshV_Value v)
		{
			// For a list value, asize is the member count and dptr points to that many TV_CONTENT
			// pointers. A list of 2 whose first member is a list of 3 fills 2 slots here and 3 in
			// the nested call.
			int ret = 0;
			int count = vinfox.asize;
			// resize member list
			v.resize_v_L_list(count);
			IntPtr[] v_ptrs = new IntPtr[count];
			Marshal.Copy(vinfox.dptr, v_ptrs, 0, count);
			for(int j=0; j<count; j++)
			{
				TV_CONTENT vinfo = (TV_CONTENT)Marshal.PtrToStructure(v_ptrs[j], typeof(TV_CONTENT));
				IntPtr p = DshLib.PtrToFormatData(vinfo.dptr, vinfo.format, vinfo.asize);
				// setup new DshV_Value object into list
				v.v_L_list.list[j] = new	DshV_Value(vinfo.vid,vinfo.format,vinfo.asize,p);
				// member structure (list type)
				if(vinfo.format == (int)VFORMAT.L && vinfo.asize > 0)
				{
					ret = setup_v_L_list(ref vinfo, ref v.v_L_list.list[j]);
					if(ret < 0)
					{
						// Freed here because the break skips the FreeCoTaskMem below.
						Marshal.FreeCoTaskMem(p);
						break;
					}
				}
				Marshal.FreeCoTaskMem(p);
			}
			return ret;
		}
	}
}

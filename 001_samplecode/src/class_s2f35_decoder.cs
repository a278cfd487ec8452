using System;
using System.Runtime.InteropServices;           // unmanaged data

namespace ZalvaLin
{

// S2F35 Link Event Report Request Format, for Test Case ES
public class class_s2f35_ce_rp
{
	public uint ceid = 0;
	public int rp_count = 0;
	public uint[] rpid_list;

	public class_s2f35_ce_rp()
	{
	}
}

// S2F35 Link Event Report Request decoder
public class class_s2f35_decoder
{
	public class_s2f35_ce_rp[] ce_list;
	public int count = 0;

	// smsg must be a decoded S2F35 message, ES Test Case Format
	// return value : normal 0, else -1
	public int decode(ref DSHMSG smsg)
	{
		IntPtr ptr = Marshal.AllocCoTaskMem(8 * 64);		// uint32 type, max 4 bytes

		HSMS.D_InitItemGet(ref smsg);

		int ret = 0;
		ret = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1);
		int r = -1;
		while(true)
		{
			// L,2 DATAID, OBJID
			if(ret != 2)
				break;

			// DATAID is read into ptr only to step past it. Its value is not kept.
			ret = HSMS.D_GetItem(ref smsg, smsg.next, ptr, 64);
			if(ret != 1)
				break;

			// L,n LIST
			count = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1);
			if(count < 0)
				break;
			// From here an empty link list counts as success. r returns to -1 only when a later
			// entry is malformed.
			r = 0;
			if(count == 0)		// L,0 OK
				break;

			ce_list = new class_s2f35_ce_rp[count];
			for(int i=0; i<count; i++)
			{
				ce_list[i] = new class_s2f35_ce_rp();

				// L,2
				ret = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1);
				if(ret != 2)
				{
					r = -1;
					break;
				}

				// CEID
				ret = HSMS.D_GetItem(ref smsg, smsg.next, ref ce_list[i].ceid, 1);
				if(ret != 1)
				{
					r = -1;
					break;
				}

				// L,n LIST  ---> based on S1F1 equal list number
				ret = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1);
				if(ret < 0)
				{
					r = -1;
					break;
				}
				ce_list[i].rp_count = ret;
				if(ret > 0)
					ce_list[i].rpid_list = new uint[ret];

				// With rp_count 0, rpid_list stays null and this loop does not run.
				for(int j=0; j<ce_list[i].rp_count; j++)
				{
					ret = HSMS.D_GetItem(ref smsg, smsg.next, ref ce_list[i].rpid_list[j], 1);
					if(ret != 1)
					{
						r = -1;
						break;
					}
				}
				// Carries a failure in the RPID loop out of the CEID loop.
				if(r < 0)
					break;
			}
			break;
		}

		Marshal.FreeCoTaskMem(ptr);
		return r;
	}
}


}

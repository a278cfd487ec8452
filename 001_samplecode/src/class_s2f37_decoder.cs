using System;
using System.Runtime.InteropServices;           // unmanaged data

namespace ZalvaLin
{

// S2F37 Enable/Disable Event Report Request decoder
public class class_s2f37_decoder
{
	public int ceed = 0;
	public uint[] ce_list;
	public int count = 0;

	// smsg must be a decoded S2F37 message, ES Test Case Format
	// return value : normal 0, else -1
	public int decode(ref DSHMSG smsg)
	{
		HSMS.D_InitItemGet(ref smsg);

		int ret = 0;
		// Returns -1 unless the outer list holds exactly two items: CEED and the CEID list.
		ret = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1);
		int r = -1;
		while(true)
		{
			// CEED
			if(ret != 2)
				break;
			ret = HSMS.D_GetItem(ref smsg, DshEng.S2FMT_BOOL, ref ceed, 1);
			if(ret < 0)
				break;

			// L,n LIST
			ret = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 1);
			if(ret < 0)
				break;
			count = ret;
			ce_list = new uint[ret];

			// Success from here on; a zero-length CEID list returns 0 with an empty ce_list.
			r = 0;
			for(int i=0; i<count; i++)
			{
				ret = HSMS.D_GetItem(ref smsg, smsg.next, ref ce_list[i], 1);
				if(ret < 0)
				{
					r = -1;
					break;
				}
			}
			break;
		}
		return r;
	}
}

}

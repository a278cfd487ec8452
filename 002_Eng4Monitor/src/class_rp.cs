/*
 * Plain data holders with no logic: a list of class_rp entries, each with an id, a name, two
 * arrays and a count.
 */
using System;
namespace PrinoRix
{
	public class class_rp_list
	{
		public class_rp[] list;
		public int count = 0;
		public class_rp_list()
		{
				
		}
	}

	public class class_rp
	{
		public UInt32 rpid;
		public string rpname;
		public UInt32[] vid_list;
		public string[] vname_list;
		public int count = 0;


		public class_rp()
		{ 
				
		}
	}
}

/*
 * Sequential record whose field order fixes its native layout; DshPrjCmd passes it by reference to
 * the eng_lib decode calls, and buffer carries a raw native pointer.
 */
using System;
using System.Runtime.InteropServices;

//==============================
//  DSHMSG
//==============================
namespace ZalvaLin
{
	//==============================
	//  message
	//==============================
	[StructLayout( LayoutKind.Sequential, CharSet=CharSet.Unicode )]
	public struct DSHMSG
	{
		public int stream;
		public int function;
		public int wbit;
		public int length;
		public IntPtr buffer;
		public int error;
		public int next;
		public int txtp;
		public int txtc;
		public int work1;
		public int work2;
	}
}

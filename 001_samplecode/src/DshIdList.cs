/*
 * Copies id and name arrays out of a native list structure into caller arrays, then releases the
 * native list. Each method reads the count and two pointer arrays at lptr and fills entries up to
 * the smaller of that count and the caller's limit.
 */
using System;

using System.Runtime.InteropServices;

//---------------------------------------------//
//    class name  : DshIdList                  //
//---------------------------------------------//
//     メモリ確保は constructer 、
//     メモリ開放は destructer で行なってください。

namespace ZalvaLin {
  public class DshIdList  {

  //---------------------
  static public int StoreBIN_DLIST( IntPtr lptr, uint[]id_list, string[] name_list, int list_size)
  {
      TBIN_DLIST tp =
	(TBIN_DLIST) Marshal.PtrToStructure( lptr, typeof(TBIN_DLIST) );
      // The native count is returned even when it is larger than list_size; a count of 10 with
      // list_size 4 fills four slots and returns 10.
      int count = tp.count;
      if (count > 0) {
	int[] sid = new int[count];
	Marshal.Copy( tp.id_list, sid, 0, count );
	IntPtr[] sname = new IntPtr[count];
	Marshal.Copy( tp.name_list, sname, 0, count );
	for (int i = 0; i < count && i < list_size; i++) {
	  id_list[i] = (uint)sid[i];
	  name_list[i] = Marshal.PtrToStringAnsi( sname[i] );
	}
      }
      eng_lib.DshFreeTBIN_DLIST(lptr);
      return count;
  }

  //---------------------
  static public int StoreText_DLIST( IntPtr lptr, string[]id_list, string[] name_list, int max_list)
  {
      TTEXT_DLIST tp =
	(TTEXT_DLIST) Marshal.PtrToStructure( lptr, typeof(TTEXT_DLIST) );
      int count = tp.count;
      if (count > 0) {
	IntPtr[] sid = new IntPtr[count];
	Marshal.Copy( tp.id_list, sid, 0, count );
	IntPtr[] sname = new IntPtr[count];
	Marshal.Copy( tp.name_list, sname, 0, count );
	for (int i = 0; i < count && i < max_list; i++) {
	  id_list[i] = Marshal.PtrToStringAnsi( sid[i] );
	  name_list[i] = Marshal.PtrToStringAnsi( sname[i] );
	}
      }
      // lptr is released here on every path, count 0 included.
      eng_lib.DshFreeTTEXT_DLIST(lptr);
      return count;
  }

  }

}

/*
 * Holds one command's object specifier, name and parameter table, filled by the add methods or by
 * decode from a native structure. The arrays list, sub_list and mlist are resized together so that
 * index i in each refers to the same parameter, and count tracks the slots in use. A format-0
 * parameter gets a DshDataItemList for its item values, and set_multi gives a parameter a
 * DshObjParaList in mlist for named sub-parameters.
 */
using System;

using System.Runtime.InteropServices;

//---------------------------------------------//
//    class name  : DshERCmd                   //
//---------------------------------------------//
//     メモリ確保は constructer 、
//     メモリ開放は destructer で行なってください。

namespace ZalvaLin {
  public class DshERCmd : System.IDisposable {
    public string objspec;		// Object Specifier 
    public string cmd;			// Command Name 

    public int count;			// Parameter 
    public DshObjParaList[] list;		// Item/Para In/Value
    /// <summary>
    /// add_para fills slot i only when that parameter's format is 0; the other slots stay null.
    /// </summary>
    public DshDataItemList[] sub_list;	// allocate list
    /// <summary>
    /// Slot i stays null until set_multi is called for parameter i.
    /// </summary>
    public DshObjParaList[] mlist;		// Multiple Transaction


    //デストラクタClassModuleの解放に使われる
    ~DshERCmd()
    {
      Dispose();
      DshDebug.OutLogN(27,-1);
    }
    public void Dispose()
    {
      // The disposed flag turns a second call into a no-op, so the explicit call and the finalizer
      // never release the same parameters twice.
      if( disposed == false ) {
        for (int i = 0; i < count; i++) {
	  if( list[i]!=null) list[i].Dispose();
	  if( sub_list[i]!=null) sub_list[i].Dispose();
        }
	count=0;
        GC.SuppressFinalize(this); // メモリ開放済のマーク
	disposed=true;
        DshDebug.OutLogN(27,0);
      }
    }

    //--------------------
    public DshERCmd() {
      new_up();
    }

    //--------------------
    public DshERCmd(string objspec, string cmd) {
      this.objspec = objspec;
      this.cmd = cmd;
      new_up();
    }

    //---------------------
    // private
    private void new_up() {
    	DshDebug.OutLogN(27,1);
    }


    //---------------------
    private void free() {

      for (int i = 0; i < count; i++) {
	if( list[i]!=null) list[i].free();
	if( sub_list[i]!=null) sub_list[i].clear();
	if( mlist[i]!=null) mlist[i].free();
      }
    }

    //---------------------
    public void clear() {
      free();

      count = 0;
      Array.Resize(ref list, 0);
      Array.Resize(ref sub_list, 0);
      Array.Resize(ref mlist, 0);
    }

    //---------------------
    public void set_cmd(string objspec, string cmd) {
      this.objspec = objspec;
      this.cmd = cmd;
    }

    //---------------------
    public void add_para(string pname, int pfmt, int psize, IntPtr pval) {

      // All three arrays grow by one together, so index count lines up across them; the new mlist
      // slot stays null.
      Array.Resize(ref list, count+1);
      Array.Resize(ref sub_list, count+1);
      Array.Resize(ref mlist, count+1);

      list[count] = new DshObjParaList();
      // set_multi sets this flag to 1, and add_multi_para returns -1 while it is still 0.
      list[count].multi_flag = 0;
      list[count].add_para( pname, pfmt, psize, pval );
      // A format-0 parameter gets its own item list, filled afterwards through add_sub_para with
      // this parameter's index, which is count before the increment below.
      if( pfmt == 0 ) {
        sub_list[count] = new DshDataItemList();
      }

      count++;
    }

    //--------------------
    public void add_para(string pname, string pval) {

      // The ANSI copy exists only during the call and is freed right after; 16 is the format code
      // every string overload here passes.
      IntPtr vp = Marshal.StringToCoTaskMemAnsi( pval );
      add_para(pname, 16,pval.Length,vp);
      Marshal.FreeCoTaskMem(vp);
    }

    //---------------------
    public void add_sub_para(int pos, int pfmt, int psize, IntPtr pval)
    {
      sub_list[pos].add_data( pfmt, psize, pval );
    }

    //--------------------
    public void add_sub_para(int pos, string pval) {

      IntPtr vp = Marshal.StringToCoTaskMemAnsi( pval );
      add_sub_para(pos, 16,pval.Length,vp);
      Marshal.FreeCoTaskMem(vp);
    }


    //--------------------
    public int set_multi(int index)
    {
      if( index>=count)return -1;

      list[index].multi_flag=1;
      mlist[index] = new DshObjParaList();
      return 0;
    }

    //---------------------
    public int add_multi_para(int index, string pname, int pfmt, int psize, IntPtr pval)
    {
      if( index>=count)return -1;
      if( list[index].multi_flag==0)return -1;

      mlist[index].add_para( pname, pfmt, psize, pval );
      return 0;
    }

    //--------------------
    public int add_multi_para(int index, string pname, string pval)
    {
      if( index>=count)return -1;
      if( list[index].multi_flag==0)return -1;

      IntPtr vp = Marshal.StringToCoTaskMemAnsi( pval );
      add_multi_para(index, pname, 16,pval.Length,vp);
      Marshal.FreeCoTaskMem(vp);
      return 0;
    }



    //---------------------
    public int decode(ref DSHMSG smsg) {

      //デコードして、必要な分の領域をとり、値を代入。
      free();

      TERCMD_INFO erptr = new TERCMD_INFO();

      if (eng_lib.DshDecodeS2F49(ref smsg, ref erptr) < 0)
	return -1;

      //objspec,cmd
      objspec = Marshal.PtrToStringAnsi(erptr.objspec);
      cmd = Marshal.PtrToStringAnsi(erptr.rcmd);

      //cp list
      int i;
      // This local shadows the count field, which is why the loops below use this.count to reach
      // the parameter just added.
      int count;

      count = erptr.cp_count;

      clear();

      if (count > 0) {
	IntPtr[] ptr = new IntPtr[count];
	Marshal.Copy(erptr.cp_list, ptr, 0, count);

	for (i = 0; i < count; i++) {

	  TERCMD_PARA tp = (TERCMD_PARA)Marshal.PtrToStructure(ptr[i], typeof(TERCMD_PARA));
	  string cpname = Marshal.PtrToStringAnsi(tp.cpname);

	  int x_count = tp.cpx_count;
	  // A null cpx_list means plain values: one value becomes an ordinary parameter, and several
	  // become one format-0 parameter with one item each; for example, x_count 3 adds a parameter
	  // of size 3 and then three sub items.
	  if ( x_count > 0 && tp.cpx_list == IntPtr.Zero ) {
	    // Single
	    int[] fmt = new int[x_count];
	    int[] size = new int[x_count];
	    IntPtr[] ppval = new IntPtr[x_count];
	    Marshal.Copy(tp.cpval_fmt, fmt, 0, x_count);
	    Marshal.Copy(tp.cpval_size, size, 0, x_count);
	    Marshal.Copy(tp.cpval, ppval, 0, x_count);

	    if(x_count == 1){
	      add_para(cpname, fmt[0],size[0],ppval[0]);
	    }else{
              add_para(cpname, 0,x_count,IntPtr.Zero);

              for(int j=0; j<x_count; j++){
                add_sub_para(this.count-1, fmt[j],size[j],ppval[j]);
              }
	    }

	  } else if ( x_count > 0 && tp.cpx_list != IntPtr.Zero ) {
	    // Multi

	    IntPtr[] x_list = new IntPtr[x_count];
	    // A non-null cpx_list holds x_count pointers to nested records; the name and first value
	    // of each record go into the multi list of a new format-0 parameter.
	    Marshal.Copy(tp.cpx_list, x_list, 0, x_count);
	    add_para(cpname, 0,x_count,IntPtr.Zero);
	    // This must come after add_para, because set_multi rejects an index not yet counted and
	    // add_multi_para needs the flag it sets.
	    set_multi(this.count-1);

	    if (x_count > 0) {
	      for (int j = 0; j < x_count; j++) {
		TERCMD_PARA sub = (TERCMD_PARA)Marshal.PtrToStructure(x_list[j], typeof(TERCMD_PARA) );
	        int[] fmt = new int[1];
	        int[] size = new int[1];
	        IntPtr[] ppval = new IntPtr[1];

		cpname = Marshal.PtrToStringAnsi(sub.cpname);
		Marshal.Copy(sub.cpval_fmt, fmt, 0, 1);
		Marshal.Copy(sub.cpval_size, size, 0, 1);
		Marshal.Copy(sub.cpval, ppval, 0, 1);
		add_multi_para(this.count-1, cpname, fmt[0],size[0],ppval[0]);
	      }
	    }
	  }
	}
      }

      // 後始末
      eng_lib.DshFreeTERCMD_INFO(ref erptr);
      return 0;
    }

    //---------------------
    public void copy(ref DshERCmd dst) {

      dst.objspec=objspec;
      dst.cmd=cmd;

      dst.count=count;
      Array.Resize(ref dst.list, count);
      Array.Resize(ref dst.sub_list, count);
      Array.Resize(ref dst.mlist, count);

      for(int i=0; i<count; i++){
        dst.list[i]=new DshObjParaList();
        dst.sub_list[i]=new DshDataItemList();
	list[i].copy(ref dst.list[i] );
	if( sub_list[i]!=null ) sub_list[i].copy(ref dst.sub_list[i]);
        dst.mlist[i]=null;
        if( mlist[i]!=null ) { dst.mlist[i]=new DshObjParaList(); mlist[i].copy(ref dst.mlist[i]); }
      }
    }

    private bool disposed=false;
  }

}

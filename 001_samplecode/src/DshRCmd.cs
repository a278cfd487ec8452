/*
 * Holds one remote command name and its parameter table, built by the add methods or by decode
 * from a native structure. list and sub_list grow together so that index i in both describes one
 * parameter, and only format-0 parameters get a DshObjSubPara collecting their item values. free
 * releases entry contents without shrinking the table; clear and set_cmd call it first, decode
 * starts with clear, and copy rebuilds another instance from this one.
 */
using System;

using System.Runtime.InteropServices;

//---------------------------------------------//
//    class name  : DshRCmd                    //
//---------------------------------------------//
//     メモリ確保は constructer 、
//     メモリ開放は destructer で行なってください。

namespace ZalvaLin {
  //-----------------------------------------------------------------
  //   class name  : DshRCmd
  //-----------------------------------------------------------------
  public class DshRCmd {

    public string cmd;			// Remote-Command Name
    public int count;				// Parameter Item Count
    public DshObjPara[] list;		// Param-List( Item, Format, Length, Value )

    public DshObjSubPara[] sub_list;	// Sub-Param-List( Item, Format, Length, Value )
    private bool disposed = false;
    
    //デストラクタClassModuleの解放に使われる
    ~DshRCmd()
    {
      Dispose();
      DshDebug.OutLogN(56,-1);
    }
    public void Dispose()
    {
      if( disposed == false ) {

        for (int i = 0; i < count; i++) {
	  // list slots need no null check, since add_para fills every one; sub_list slots are null
	  // except for format 0.
	  list[i].Dispose();
	  if (sub_list[i] != null) sub_list[i].Dispose();
        }
	count=0;
        GC.SuppressFinalize(this); // メモリ開放済のマーク
	disposed=true;
      	DshDebug.OutLogN(56,0);
      }
    }

    //--------------------
    public DshRCmd() {
      
      new_up();
    }

    //--------------------
    public DshRCmd(string cmd) {

      set_cmd(cmd);
      new_up();
    }

    //--------------------
    // private
    private void new_up() {
    	DshDebug.OutLogN(56,1);
    }

    //---------------------
    public void set_cmd(string cmd) {

      free();
      this.cmd = cmd;
    }

    //---------------------
    private void free() {

      for (int i = 0; i < count; i++) {
	list[i].free();
	if (sub_list[i] != null) sub_list[i].clear();
      }
    }
    //---------------------
    public void clear() {

      // 領域開放は先にやっとく。
      free();

      count = 0;
      Array.Resize(ref list, 0);
      Array.Resize(ref sub_list, 0);
    }

    //--------------------
    //add_para
    public void add_para(string pname, int format, int size, IntPtr pval) {

      Array.Resize(ref list, count + 1);
      Array.Resize(ref sub_list, count + 1);

      list[count] = new DshObjPara(pname, format, size, pval);
      if (format == 0) {
	sub_list[count] = new DshObjSubPara();
      }

      count += 1;
    }

    //--------------------
    public void add_para(string pname, string value) {

      // A null value becomes an empty string, so both the length and the marshalled copy are
      // valid.
      if( value==null )value = "";
      IntPtr vp = Marshal.StringToCoTaskMemAnsi( value );
      add_para(pname, 16,value.Length,vp);
      Marshal.FreeCoTaskMem(vp);
    }

    //---------------------
    //add_sub_para
    public int add_sub_para(int pos, int format, int size, IntPtr value) {
      // Only the upper bound is checked; pos must also name a format-0 parameter, because the
      // other sub_list slots are null.
      if( pos>=count)return -1;

      sub_list[pos].add( format, size, value);
      return 0;
    }

    //--------------------
    public int add_sub_para(int pos, string value) {

      if( value==null )value = "";
      IntPtr vp = Marshal.StringToCoTaskMemAnsi( value );
      int ret = add_sub_para(pos, 16,value.Length,vp);
      Marshal.FreeCoTaskMem(vp);
      return ret;
    }

    //---------------------
    public int decode(ref DSHMSG smsg) {

      //デコードして、必要な分の領域をとり、値を代入。

      clear();

      TRCMD_INFO erptr = new TRCMD_INFO();

      // A negative decoder result returns -1 with the table already cleared.
      if (eng_lib.DshDecodeS2F41(ref smsg, ref erptr) < 0)
	return -1;

      // RCmd
      cmd = Marshal.PtrToStringAnsi(erptr.rcmd);

      //cp list
      int count = erptr.cp_count;
      if (count > 0) {
	IntPtr[] ptr = new IntPtr[count];
	Marshal.Copy(erptr.list, ptr, 0, count);

	for (int i = 0; i < count; i++) {

	  TRCMD_PARA tp = (TRCMD_PARA)Marshal.PtrToStructure(ptr[i], typeof(TRCMD_PARA));
	  add_para(Marshal.PtrToStringAnsi(tp.cpname),
		   tp.cpval_fmt, tp.cpval_size, tp.cpval);

	  // For format 0, cpval is read as cpval_size pointers to nested records, and each record is
	  // added as a sub item of parameter i; for example, size 2 yields two sub items.
	  if (tp.cpval_fmt == 0) {
	    // cpval
	    int scount = tp.cpval_size;
	    if (scount > 0) {
	      IntPtr[] spt = new IntPtr[scount];
	      Marshal.Copy(tp.cpval, spt, 0, scount);

	      for (int j = 0; j < scount; j++) {
		TRCMD_PARA sp = (TRCMD_PARA)Marshal.PtrToStructure(spt[j], typeof(TRCMD_PARA));

		// i matches the index add_para just used, because clear emptied the table before the loop.
		add_sub_para(i, sp.cpval_fmt, sp.cpval_size, sp.cpval);
	      }
	    }
	  }
	}
      }

      // 後始末
      eng_lib.DshFreeTRCMD_INFO(ref erptr);
      return 0;
    }

    //---------------------
    public void copy(ref DshRCmd dst) {

      // dst is cleared first, so its old entries are released before they are replaced.
      dst.clear();

      dst.cmd=cmd;
      dst.count=count;
	
      if( count>0 ){
        Array.Resize(ref dst.list, count);
        Array.Resize(ref dst.sub_list, count);
        for(int i=0; i<count; i++){
          dst.list[i]=new DshObjPara(list[i].name, list[i].format, list[i].size, list[i].value);
          // dst keeps a null sub_list slot wherever this object has one.
          if( sub_list[i]!=null ){
            dst.sub_list[i]=new DshObjSubPara();
            sub_list[i].copy(ref dst.sub_list[i]);
	  }
        }
      }
    }
  }

}

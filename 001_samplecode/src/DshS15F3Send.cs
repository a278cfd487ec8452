/*
 * Sends a recipe id and an rmnscmd value through eng_api.EngSendS15F3 and fills a DshS15Rsp with
 * the returned ack and error list. send_wait passes no callback and copies the result when the
 * call returns. send and send_S15F3 instead pass a callback delegate, kept in a static field so
 * that it stays reachable while native code may call it, plus a GCHandle to a TS15F3_attr_save
 * holding the caller's callback, user value, response and an unmanaged error buffer.
 * callback_S15F3 recovers that state, fills the response, calls the caller's callback, and then
 * frees the buffer and the handle.
 */
using System;

using System.Runtime.InteropServices;

//---------------------------------------------//
//    class name  : DshS15F3Send               //
//---------------------------------------------//
//     メモリ確保は constructer 、
//     メモリ開放は destructer で行なってください。

namespace ZalvaLin {
  public class DshS15F3Send : System.IDisposable {

    public string rcpid;		// Recipe ID 
    public int rmnscmd;		// Upload/download requestment

    //---------------------- for EngSendS15F3 param
    public struct TS15F3_attr_save {	
			/// <summary>
			/// State carried to callback_S15F3 through the native call's context pointer, with one
			/// instance per send.
			/// </summary>
			public DshS15Rsp		rspinfo;
	    public uint 			upara;
	    public IntPtr 			erptr;
	    public DshCallback.callback_s15f3	callback;
    }


    // callback routine pointer
    static private eng_api.CallbackS15F3Ptr cback_s15f3=new eng_api.CallbackS15F3Ptr(callback_S15F3);

    private bool disposed = false;
    
    //デストラクタClassModuleの解放に使われる
    ~DshS15F3Send()
    {
      Dispose();

      DshDebug.OutLogN(78,-1);
    }
    public void Dispose()
    {
      if( disposed == false ) {
        GC.SuppressFinalize(this); // メモリ開放済のマーク
        disposed = true;
	
      	DshDebug.OutLogN(78,0);
      }
    }

    //--------------------
    public DshS15F3Send() {
      new_up();
    }
    //--------------------
    // private
    private void new_up() {
    	DshDebug.OutLogN(78,1);
    }

    //---------------------
    public void set_info(string rcpid, int rmnscmd) {
      this.rcpid = rcpid;
      this.rmnscmd = rmnscmd;
    }

    //---------------------
    // send
    public int send(string rcpid, int rmnscmd, ref DshS15Rsp rspinfo, DshCallback.callback_s15f3 callback, uint upara) {
	  return send_S15F3(rcpid, rmnscmd, ref rspinfo, callback, upara);
    }

    //---------------------
    // send_S15F3
    public int send_S15F3(string rcpid, int rmnscmd, ref DshS15Rsp rspinfo, DshCallback.callback_s15f3 callback, uint upara) {
      this.rcpid = rcpid;
      this.rmnscmd = rmnscmd;
      return send_S15F3(ref rspinfo, callback, upara);
    }

    //---------------------
    public int send( ref DshS15Rsp rspinfo, DshCallback.callback_s15f3 callback, uint upara) {
	  return send_S15F3(ref rspinfo, callback, upara);
    }
    //---------------------
    public int send_S15F3(ref DshS15Rsp rspinfo, DshCallback.callback_s15f3 callback, uint upara) {
      // Clearing first keeps data from an earlier reply out of this one.
      rspinfo.clear();

      TS15F3_attr_save sp;
      sp=new TS15F3_attr_save();

      sp.callback = callback;
      sp.upara = upara;
      sp.rspinfo = rspinfo;

      TRCP_ERR_INFO tp;
      tp=new TRCP_ERR_INFO();
      // The buffer is unmanaged so that it outlives this method; it is freed below on failure or
      // in callback_S15F3.
      sp.erptr = Marshal.AllocCoTaskMem( Marshal.SizeOf(tp) );
      Marshal.StructureToPtr(tp, sp.erptr, false);
      
      // GCHandle.Alloc boxes the struct, and the handle's pointer is the context that comes back
      // to the callback.
      GCHandle sp_handle = GCHandle.Alloc(sp);
      IntPtr save_ptr = GCHandle.ToIntPtr(sp_handle);

      int result = eng_api.EngSendS15F3(rcpid, rmnscmd, sp.erptr, cback_s15f3, save_ptr);
      if (result < 0) {
	Marshal.FreeCoTaskMem(sp.erptr);
	sp_handle.Free();
      }
      return result;
    }

    //---------------------
    //  EngSendS15F3(callback_s15f3) 用の callback 関数
    //  （metch peram with eng_api.CallbackS15F3Ptr）
    private static int callback_S15F3(int end_status, ref TRCP_ERR_INFO einfo, IntPtr save_ptr) {

      GCHandle sp_handle = GCHandle.FromIntPtr(save_ptr);
      // Target is the boxed copy made in send_S15F3, holding the fields set before the send.
      TS15F3_attr_save sp = (TS15F3_attr_save)sp_handle.Target;

      //---------

      if (end_status >= 0) {
	// Ack and errors are copied only for a non-negative end status, but the caller's callback runs
	// in every case.
	sp.rspinfo.rmack = einfo.rmack;

	sp.rspinfo.set_count( einfo.err_count );
	DshObjError.copy_err_list(einfo.err_list, ref sp.rspinfo.list, einfo.err_count );
      }
    
      sp.callback.Invoke(end_status, ref sp.rspinfo, sp.upara);

      // Only end status 0 releases the native error info; the buffer and handle are released after
      // the caller's callback returns.
      if( end_status == 0 )eng_lib.DshFreeTRCP_ERR_INFO(ref einfo);
      Marshal.FreeCoTaskMem(sp.erptr);
      sp_handle.Free();

      return 0;
    }

    //---------------------
    //  EngSendS15F3
    public int send_wait(string rcpid, int rmnscmd, ref DshS15Rsp rspinfo) {
      this.rcpid = rcpid;
      this.rmnscmd = rmnscmd;
      return send_wait( ref rspinfo);
    }
    //--------------------
    public int send_wait(ref DshS15Rsp rspinfo) {

      rspinfo.clear();

      TRCP_ERR_INFO erptr;
      erptr=new TRCP_ERR_INFO();
      int result = eng_api.EngSendS15F3(rcpid, rmnscmd, 
	ref erptr, null, IntPtr.Zero);
      // Results are copied and the native info released only for a non-negative result.
      if (result >= 0) {
	rspinfo.rmack = erptr.rmack;
	rspinfo.set_count( erptr.err_count );
	DshObjError.copy_err_list(erptr.err_list, ref rspinfo.list, erptr.err_count );
	eng_lib.DshFreeTRCP_ERR_INFO(ref erptr);
      }
      return result;
    }


  }

}

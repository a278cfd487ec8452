/*
 * Sends an S7F23 request built from the process-program data held in fpp_class, either
 * asynchronously through send/send_S7F23 or as a blocking call through send_wait. The fppid
 * overloads first build a temporary DshFPP, copy it into fpp_class and dispose it, then continue
 * down the same path. On the asynchronous path the user callback and upara are boxed behind a
 * GCHandle. Its pointer passes through the engine and comes back to the static callback_S7F23,
 * which unpacks it, calls the user callback and frees the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
	/// <summary>
	/// DshFPP の概要の説明です。
	/// </summary>
	public class DshS7F23Send : System.IDisposable
	{
		/// <summary>
		/// Held in a static field so the delegate handed to native code stays referenced for the
		/// life of the type and can still be called after send_S7F23 returns.
		/// </summary>
		private static eng_api.CallbackS7F23Ptr cback_s7f23=new eng_api.CallbackS7F23Ptr(callback_S7F23);
		public struct TS7F23_para_save
		{
			public UInt32		upara;
			public DshCallback.callback_s7f23 callback;
		}
		public DshFPP				fpp_class=null;
		private bool				disposed=false;
		private IntPtr				save_ptr;
		/// <summary>
		/// A struct, so GCHandle.Alloc boxes a copy on each send; reassigning the fields for a
		/// later send does not change the callback a pending request will invoke.
		/// </summary>
		private TS7F23_para_save	save=new TS7F23_para_save();
		public DshS7F23Send()
		{
			fpp_class=new DshFPP();
			new_up();
		}
		/// <summary> 新たな DshFPP クラスを作成します。</summary>
		/// <param name="pclass"> 引き写す参照クラス。</param>
		/// <remarks>  pclassのパラメータを引き写します。</remarks>
		public DshS7F23Send( ref DshFPP pclass )
		{
			fpp_class=new DshFPP();
			pclass.copy( ref fpp_class);
			new_up();
		}
		/// <summary> DshFPP クラスを開放します。</summary>
		~DshS7F23Send()
		{
			Dispose();
			DshDebug.OutLogN(141,-1);
		}
		/// <summary> DshFPP クラスを開放します。</summary>
		public void Dispose()
		{
			if(!disposed)
			{
				if(fpp_class!=null) fpp_class.Dispose();
				fpp_class=null;
				GC.SuppressFinalize(this);
				disposed=true;
				DshDebug.OutLogN(141,0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(141,1);
		}
		/// <summary> FPP 情報を設定します。</summary>
		/// <param name="info"> FPP 情報を保持するDshFPPクラス。</param>
		public void set_ppinfo(ref DshFPP info)
		{
			if(fpp_class==null) fpp_class=new DshFPP();
			info.copy(ref fpp_class);
		}
		/// <summary> FPP 情報を設定します。</summary>
		/// <param name="info"> FPP 情報を保持するDshFPPクラス。</param>
		public void set_ppinfo(DshFPP info)
		{
			if(fpp_class==null) fpp_class=new DshFPP();
			info.copy(ref fpp_class);
		}
		/// <summary> FPP を送信します。</summary>
		/// <param name="fppid"> fppid。</param>
		/// <param name="ackc7 "> ackc7。</param>
		/// <param name="callback"> コールバック関数。</param>
		/// <param name="upara"> ユーザー定義パラメータ。</param>
		/// <returns> </returns>
		/// <remarks>  S7,F23</remarks>
		public int send(string fppid,
			ref int ackc7,
			DshCallback.callback_s7f23 callback, uint upara)
		{
			DshFPP xfpp=new DshFPP(fppid);
			if(xfpp.fppid=="") return -1;
			set_ppinfo(ref xfpp);
			xfpp.Dispose();
			return send_S7F23(ref ackc7,callback,upara);
		}
		public int send(ref int ackc7,
			DshCallback.callback_s7f23 callback, uint upara)
		{
			return send_S7F23(ref ackc7,callback,upara);
		}
		public int send_S7F23(ref int ackc7,
			DshCallback.callback_s7f23 callback, uint upara)
		{
			if (fpp_class == null) return -1;
			save.callback=callback;
			save.upara=upara;
			GCHandle h=GCHandle.Alloc(save);
			save_ptr=GCHandle.ToIntPtr(h);
			TFPP_INFO s_info=new TFPP_INFO();
			int rval=fpp_class.prepare_set(ref s_info);
			if(rval<0)
			{
				// prepare_set failed before anything was sent, so no callback will ever free the
				// handle.
				h.Free();
				return rval;
			}
			rval=eng_api.EngSendS7F23(ref s_info, ref ackc7, cback_s7f23, save_ptr);
			eng_lib.DshFreeTFPP_INFO(ref s_info);
			// Only when the engine accepts the request does ownership of the handle pass to
			// callback_S7F23, which frees it; on a negative result it is freed here.
			if(rval<0) h.Free();
			return rval;
		}
		private static int callback_S7F23(int end_status, ref int ackc7,IntPtr save_ptr)
		{
			GCHandle sh=GCHandle.FromIntPtr(save_ptr);
			// Unboxing yields a copy of the saved struct, holding the callback and upara captured
			// when the request was sent.
			TS7F23_para_save save=(TS7F23_para_save)sh.Target;
			save.callback(end_status,ref ackc7,save.upara);
			sh.Free();
			return 0; 
		}
		public int send_wait(string fppid, ref int ackc7)
		{
			DshFPP xfpp=new DshFPP(fppid);
			if(xfpp.fppid=="") return -1;
			set_ppinfo(ref xfpp);
			xfpp.Dispose();
			return send_wait(ref ackc7);
		}
		public int send_wait(ref int ackc7)
		{
			TFPP_INFO s_info=new TFPP_INFO();
			int rval=fpp_class.prepare_set(ref s_info);
			if(rval<0) return rval;
			// A null callback and zero pointer make this the blocking form; ackc7 is filled on
			// return and no GCHandle is involved.
			rval=eng_api.EngSendS7F23(ref s_info, ref ackc7, null, IntPtr.Zero);
			eng_lib.DshFreeTFPP_INFO(ref s_info);
			return rval;
		}
	}
}

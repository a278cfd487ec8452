/*
 * Wraps the native engine API for one equipment connection. start checks for the monitor,
 * registers the log window and calls EngStart; stop ends polling, the limit event monitor and the
 * engine. A background thread started by start_poll pulls received primary messages, hands each to
 * the caller's handler and then frees the native message. enable, disable and send_request pass
 * per-call state to static native callbacks through a CoTaskMem copy or a GCHandle, which the
 * callback releases. Static helpers cover synchronous sends, replies with an optional wait, backup
 * checks and queue queries, sharing static state such as binfo and rsp_sent_wait_time.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;
using static ZalvaLin.eng_api;
using static ZalvaLin.eng_lib;
using static ZalvaLin.HSMS;

using static ZalvaLin.DshDebug;

namespace	ZalvaLin
{
	public class DshEngine : IDisposable
	{
		private bool disposed = false;
		/// <summary>
		/// Chooses how PollThread releases each received message: true calls DshFreeMsg, false
		/// calls DshFreeMem. Being static, it applies to every engine instance.
		/// </summary>
		public static bool msg_free_mode = true;
		public int wm_log_id;
		public int wm_log_id_N;
		public string comm_file;
		public string config_file = "";
		public int bkup_flag = 1;
		public IntPtr log_handle = IntPtr.Zero;
		public bool activated = false;
		public string err_str = "";

		private DshCallback.DshMsgPollEventHandler ev_handler;
		private Thread thread;
		/// <summary>
		/// Poll state: 0 means no poll thread, 1 means polling the queue, and 2 means paused, with
		/// the thread alive but only sleeping. PollThread sets it back to 0 when it exits.
		/// </summary>
		private int poll_activated = 0;

		private DshDebug dbg_class = new DshDebug();
		IntPtr ev = IntPtr.Zero;

		/// <summary>
		/// Kept in static fields so the garbage collector keeps these delegates alive while the
		/// native engine holds them as callback pointers.
		/// </summary>
		private static eng_api.CallbackDefaultPtr	cback_enable = new CallbackDefaultPtr(callback_enable);
		private static eng_api.CallbackDefaultPtr	cback_disable = new CallbackDefaultPtr(callback_disable);
		private static CallbackSendPrimaryPtrA	cback_request = new CallbackSendPrimaryPtrA(callback_send_request);

		private const int OK=0;
		private const int NG=-1;
		private const int Q_F=0;

		/// <summary>
		/// Size passed to EngInitSecsMsgReq when the engine starts.
		/// </summary>
		private const int count = 200;

		public static string file_name;
		private static string file_name_old;
		public static string time_stamp;
		public static int rec_count;
		public static int generation;
		/// <summary>
		/// One static buffer reused by every backup check; each check fills it natively, and
		/// DshFreeTBACKUP_INFO releases its native data before the next check.
		/// </summary>
		private static TBACKUP_INFO binfo = new TBACKUP_INFO();
		private static int UP_FLAG = 0;

		/// <summary>
		/// Upper bound on the 1 ms waits in wait_rsp_sent; 0 turns waiting off.
		/// </summary>
		private static uint rsp_sent_wait_time = 0;

		/// <summary>
		/// Keeps the caller's enable delegate reachable from managed code, since only a marshalled
		/// copy of it sits in native memory until callback_enable runs.
		/// </summary>
		private static DshCallback.callback_enable enable_callback_ref;

		private static int s1f13_mdln_len = 0;

		public	DshEngine()
		{
			new_up();
		}

		public	DshEngine(string comm_def,string config_file)
		{
			comm_file = comm_def;
			this.config_file = config_file;
			new_up();
		}

		~DshEngine()
		{
			Dispose();
			OutLogN((int)FUNC.DshEngine, (int)TYPE.DELETE);
		}

		public void Dispose()
		{
			if(!disposed){
				GC.SuppressFinalize(this);
				disposed = true;
				OutLogN((int)FUNC.DshEngine,(int)TYPE.DISPOSE);
			}
		}

		private void new_up()
		{
			init_DshDebug();
			OutLogN((int)FUNC.DshEngine, (int)TYPE.CREATE);
		}

		public	int start(int bkup_flag)
		{
			if( activated ) return NG;
			int simu = DH_get_monitor_flag();
			int ret=DH_ck_monitor_flag();
			// When the monitor check fails, one of two helper executables is launched, depending
			// on the monitor flag, and the engine is not started.
			if(ret < 0){	// monitor not found
				if(simu != 0){
					ProcessStartInfo psi = new ProcessStartInfo();
					psi.FileName = "Eng4NotMonitor.exe";
					psi.Arguments = "";
					Process.Start(psi);
				}else{
					ProcessStartInfo psi = new ProcessStartInfo();
					psi.FileName = "DSHEng4DLLError.exe";
					psi.Arguments = "";
					Process.Start(psi);
				}
				return NG;
			}
			poll_activated = 0;
			EngSetLogHandle(log_handle,wm_log_id);
			// 256-byte buffer for EngStart's error text, copied into err_str only when EngStart
			// fails; initialisation of the message queue and activated follow only on success.
			IntPtr eptr = Marshal.AllocCoTaskMem(256);
			err_str = "";
			ret=EngStart(comm_file,config_file,bkup_flag,eptr);
			if(ret==0){
				init_pri_msg();
				activated = true;
			}else{
				err_str = Marshal.PtrToStringAnsi(eptr);
			}
			Marshal.FreeCoTaskMem(eptr);
			return ret;
		}

		public	int stop()
		{
			if( activated == false ) return OK;
			// Polling is stopped before EngStop; the poll loop would also end by itself once
			// activated turns false.
			stop_poll();
			DshLimit.stop_event_monitor();
			EngStop();
			activated  = false;
			return OK;
		}

		public	int set_reserved_ceid(int index,uint ceid)
		{
			return EngSetReservedCeid(index,ceid);
		}

		public	int set_reserved_ecid(int index,uint ecid)
		{
			return EngSetReservedEcid(index,ecid);
		}

		public	int set_reserved_svid(int index,uint svid)
		{
			return EngSetReservedSvid(index,svid);
		}

		public	int get_comm_state()
		{
			return EngGetEqCommState();
		}

		public	int set_S1F13_send(int x)
		{
			return EngSetS1F13_SEND(x);
		}

		public	int get_S1F13_send()
		{
			return EngGetS1F13_SEND();
		}

		public	int get_HSMS_selection_state()
		{
			int device= EngGetHSMS_DEVICE();
			return HSMS.D_CheckReady(device);
		}

		public	static int get_transaction_id_state(uint trid)
		{
			return HSMS.D_CheckTridBusy(trid);
		}

		private void init_pri_msg()
		{
			EngInitSecsMsgReq(count,ev);
		}

		public int set_pri_msg(int s,int f)
		{
            int ret = EngRegSecsMsg(s, f, 0, 0);
			// On failure the negative code is replaced by s*256+f, e.g. stream 2 function 41 gives
			// 2*256+41 = 553.
			if( ret < 0 ) ret = s*256 + f;
			return ret;
		}

		public	int get_pri_msg(int[] buffer,int max_buff)
		{
			return EngGetRegSecsMsg(buffer,max_buff);
		}

		private	static	int callback_enable(int end_status, IntPtr save_ptr)
		{
			// Runs when the engine finishes enable: it reads back the struct written by enable,
			// calls the caller's delegate with the status and upara, then frees the CoTaskMem
			// block allocated by enable.
			TEnable_attr_save save = (TEnable_attr_save)Marshal.PtrToStructure(save_ptr, typeof(TEnable_attr_save));
			save.callback(end_status, save.upara);
			Marshal.FreeCoTaskMem(save_ptr);
			return OK;
		}

		public	void start_poll(DshCallback.DshMsgPollEventHandler handler)
		{
			// Ignored while a poll thread exists, in state 1 or 2; otherwise the handler is stored
			// and PollThread started.
			if( poll_activated != 0 ) return;
			ev_handler	= handler;
			poll_activated = 1;
			thread = new Thread(new ThreadStart(this.PollThread));
			thread.Start();
		}
		
		public	void stop_poll()
		{
			if( poll_activated == 0 ) return;
			// Aborting raises ThreadAbortException inside PollThread, which catches it so
			// poll_activated returns to 0.
			thread.Abort();
		}

		public	void pause_poll()
		{
			if( poll_activated == 1 ) poll_activated = 2;
		}

		public	void resume_poll()
		{
			if( poll_activated == 2 ) poll_activated = 1;
		}

		public	bool get_state()
		{
			return thread.IsAlive;
		}

		private	void PollThread()
		{
			try{
				// Runs until activated goes false. In state 1, when the native queue has a
				// message, it takes one request, copies the DSHMSG header into managed memory and
				// calls the handler with the transaction ID. An empty queue or a paused state
				// costs a 10 ms sleep per pass.
				while( activated == true ){
					if( poll_activated == 1){
						int ret = EngCheckMsgQueueList();
						if( ret > 0 ){
							TMSG_QUEUE_INFO minfo = new TMSG_QUEUE_INFO();
							DSHMSG msg = new DSHMSG();
							ret = EngGetSecsMsgReq(ref minfo);
							msg = (DSHMSG)Marshal.PtrToStructure(minfo.smsg, typeof(DSHMSG));
							// The native message is freed as soon as the handler returns, so the
							// handler must finish with its contents before returning.
							ev_handler(minfo.trid,ref msg);
							if(msg_free_mode){
								eng_lib.DshFreeMsg(minfo.smsg);
							}else{
								eng_lib.DshFreeMem(minfo.smsg);
							}
						}
						else{
							Thread.Sleep(10);
						}
					}
					else{
						Thread.Sleep(10);
					}
				}
			}
			catch(ThreadAbortException){
			}
			poll_activated = 0;
		}

		public	int enable(DshCallback.callback_enable callback, uint upara)
		{
			// Copies callback and upara into a CoTaskMem block passed to EngEnable as user data.
			// callback_enable frees the block on completion, and enable frees it itself if
			// EngEnable fails at once.
			TEnable_attr_save save = new TEnable_attr_save();
			enable_callback_ref = callback;
			save.callback = callback;
			save.upara	  = upara;
			IntPtr saveptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(save)); 
			Marshal.StructureToPtr(save, saveptr, false);
			int ret=EngEnable(cback_enable,saveptr);
			if(ret < 0 ) Marshal.FreeCoTaskMem(saveptr);
			return ret;
		}

		public struct TEnable_attr_save
		{
			public uint upara;
			public DshCallback.callback_enable callback;
		}

		public	int cancel()
		{
			return EngCancelEnable();
		}

		public	int disable(uint ceid, DshCallback.callback_disable callback, uint upara)
		{
			TDisable_attr_save save = new TDisable_attr_save();
			save.callback = callback;
			save.upara	  = upara;
			// Allocating the handle boxes the struct, and callback_disable later reads that boxed
			// copy. The handle is freed there, or here if EngDisable returns an error.
			GCHandle h = GCHandle.Alloc(save);
			IntPtr saveptr = GCHandle.ToIntPtr(h);
			int ret=EngDisable(ceid,cback_disable,saveptr);
			if(ret < 0 ) h.Free();
			return ret;
		}

		public struct TDisable_attr_save
		{
			public uint upara;
			public DshCallback.callback_disable callback;
		}

		private	static	int callback_disable(int end_status, IntPtr save_ptr)
		{
			GCHandle sh = GCHandle.FromIntPtr(save_ptr);
			TDisable_attr_save save = (TDisable_attr_save)sh.Target;
			save.callback(end_status, save.upara);
			sh.Free();
			return OK;
		}

		// non event report message request send
		public	static	int send_request(ref DSHMSG smsg,ref DSHMSG rmsg,DshCallback.callback_send_request callback,uint upara)
		{
			// Sends a primary message asynchronously: upara, the callback and the caller's rmsg
			// are boxed behind a GCHandle, and callback_send_request fires when the exchange ends.
			TRequest_attr_save save = new TRequest_attr_save();
			save.upara	  = upara;
			save.callback = callback;
			save.rmsg	  = rmsg;
			GCHandle h = GCHandle.Alloc(save);
			IntPtr saveptr = GCHandle.ToIntPtr(h);
			int ret = EngSendPrimary(ref smsg, ref save.rptr, cback_request, saveptr);
			if(ret < 0 ) h.Free();
			return	ret;
		}

		public struct TRequest_attr_save
		{
			public uint upara;
			public DSHMSG rmsg;
			public DshCallback.callback_send_request callback;
			public IntPtr rptr;
		}

		public static	int callback_send_request(int end_status,ref DSHMSG rmsg, IntPtr save_ptr)
		{
			GCHandle sh = GCHandle.FromIntPtr(save_ptr);
			TRequest_attr_save save = (TRequest_attr_save)sh.Target;
			// On success the reply header replaces the saved rmsg before the user callback sees
			// it, and the native reply is freed after the callback returns. On failure the
			// callback gets the rmsg passed to send_request. The handle is freed in both cases.
			if(end_status == OK) save.rmsg = rmsg;
			save.callback(end_status, ref save.rmsg, save.upara);
			if(end_status == OK) eng_lib.DshFreeMsg(ref rmsg);
			sh.Free();
			return OK;
		}

		// non event report message request send (wait mode)
		public	static	int send_request_wait(ref DSHMSG smsg,ref DSHMSG rmsg)
		{
			IntPtr rptr = new IntPtr();
			DSHMSG dsm;
			eng_api.CallbackSendPrimary no_callback = null;
			// No callback is passed, so the reply comes back through rptr; on OK its header is
			// copied into rmsg and the block at rptr is released with DshFreeMem.
			int ret = EngSendPrimary(ref smsg, ref rptr, no_callback, 0);
			if(ret == OK)
			{
				dsm = (DSHMSG)Marshal.PtrToStructure(rptr, typeof(DSHMSG));
				rmsg = dsm;
				eng_lib.DshFreeMem(rptr);
			}
			return ret;
		}

		// non event report message response send
		public	static	int send_response(uint trid,ref DSHMSG rmsg)
		{
			int ret = eng_lib.DshResponseSxFy(trid,ref rmsg,callback_def.cback_rsp);
			// After sending, this may block for up to rsp_sent_wait_time checks; the send result
			// is returned, not the wait result.
			wait_rsp_sent(trid);
			return ret;
		}

		// free msg buffer
		public	static	void dsh_free_msg(ref DSHMSG msg)
		{
			eng_lib.DshFreeMsg(ref msg);
		}

		// free buffer
		public	static	void dsh_free_buff(IntPtr p)
		{
			eng_lib.DshFreeMem(p);
		}

		// free msg buffer
		public	static	void dsh_free_msg_buffer(ref DSHMSG msg)
		{
			eng_lib.DshFreeMem(msg.buffer);
		}

		// get serial no.
		public	static	string get_SN()
		{
			string str;
			// 128-byte CoTaskMem buffer that receives the serial number as an ANSI string.
			IntPtr sptr = Marshal.AllocCoTaskMem(128);
			eng_lib.DshGetSerialNo(sptr);
			str = Marshal.PtrToStringAnsi(sptr);
			Marshal.FreeCoTaskMem(sptr);
			return str;
		}

		// check up backup info all
		public	static	int check_backup_all(string bkup_dir,ref string error)
		{
			// Checks the categories in a fixed order from EC through PRJT and stops at the first
			// negative result. error is set before each check, so on failure it names the failing
			// category; on success it is empty.
			error = "EC backup file error";
			int ret = DshCkBkupEcInfo(bkup_dir, UP_FLAG, ref binfo);
			// binfo's native data is released after every check, passed or failed, because no
			// details are kept here.
			DshFreeTBACKUP_INFO(ref binfo);
			if(ret < 0) return ret;
			error = "SV backup file error";
			ret = DshCkBkupSvInfo(bkup_dir, UP_FLAG, ref binfo);
			DshFreeTBACKUP_INFO(ref binfo);
			if(ret < 0) return ret;
			error = "DVVAL backup file error";
			ret = DshCkBkupDvInfo(bkup_dir, UP_FLAG, ref binfo);
			DshFreeTBACKUP_INFO(ref binfo);
			if(ret < 0) return ret;
			error = "REPORT backup file error";
			ret = DshCkBkupRpInfo(bkup_dir, UP_FLAG, ref binfo);
			DshFreeTBACKUP_INFO(ref binfo);
			if(ret < 0) return ret;
			error = "CE backup file error";
			ret = DshCkBkupCeInfo(bkup_dir, UP_FLAG, ref binfo);
			DshFreeTBACKUP_INFO(ref binfo);
			if(ret < 0) return ret;
			error = "PP backup file error";
			ret = DshCkBkupPpInfo(bkup_dir, UP_FLAG, ref binfo);
			DshFreeTBACKUP_INFO(ref binfo);
			if(ret < 0) return ret;
			error = "FPP backup file error";
			ret = DshCkBkupFppInfo(bkup_dir, UP_FLAG, ref binfo);
			DshFreeTBACKUP_INFO(ref binfo);
			if(ret < 0) return ret;
			error = "RECIPE backup file error";
			ret = DshCkBkupRcpInfo(bkup_dir, UP_FLAG, ref binfo);
			DshFreeTBACKUP_INFO(ref binfo);
			if(ret < 0) return ret;
			error = "CARRIER backup file error";
			ret = DshCkBkupCarInfo(bkup_dir, UP_FLAG, ref binfo);
			DshFreeTBACKUP_INFO(ref binfo);
			if(ret < 0) return ret;
			error = "SUBSTRATE backup file error";
			ret = DshCkBkupSubstInfo(bkup_dir, UP_FLAG, ref binfo);
			DshFreeTBACKUP_INFO(ref binfo);
			if(ret < 0) return ret;
			error = "CJ backup file error";
			ret = DshCkBkupCjInfo(bkup_dir, UP_FLAG, ref binfo);
			DshFreeTBACKUP_INFO(ref binfo);
			if(ret < 0) return ret;
			error = "PRJT backup file error";
			ret = DshCkBkupPrjInfo(bkup_dir, UP_FLAG, ref binfo);
			DshFreeTBACKUP_INFO(ref binfo);
			if(ret < 0) return ret;
			error = "";
			return OK;
		}

		private static void get_backup_info()
		{
			// Native strings and counters are copied into the public statics before
			// DshFreeTBACKUP_INFO frees them.
			file_name = Marshal.PtrToStringAnsi(binfo.fname);
			file_name_old = Marshal.PtrToStringAnsi(binfo.fname_old);
			time_stamp = Marshal.PtrToStringAnsi(binfo.time_stamp);
			rec_count = binfo.rec_count;
			generation = binfo.file_index;
			DshFreeTBACKUP_INFO(ref binfo);
		}

		// check up backup info one by one
		public	static	int check_backup_EC(string bkup_dir)
		{
			int ret = DshCkBkupEcInfo(bkup_dir, UP_FLAG, ref binfo);
			// The statics are filled only on a non-negative result; after a failure they keep the
			// previous check's values.
			if( ret >= 0 ) get_backup_info();
			return ret;
		}
		public	static	int check_backup_SV(string bkup_dir)
		{
			int ret = DshCkBkupSvInfo(bkup_dir, UP_FLAG, ref binfo);
			if( ret >= 0 ) get_backup_info();
			return ret;
		}
		public	static	int check_backup_DV(string bkup_dir)
		{
			int ret = DshCkBkupDvInfo(bkup_dir, UP_FLAG, ref binfo);
			if( ret >= 0 ) get_backup_info();
			return ret;
		}
		public	static	int check_backup_RP(string bkup_dir)
		{
			int ret = DshCkBkupRpInfo(bkup_dir, UP_FLAG, ref binfo);
			if( ret >= 0 ) get_backup_info();
			return ret;
		}
		public	static	int check_backup_CE(string bkup_dir)
		{
			int ret = DshCkBkupCeInfo(bkup_dir, UP_FLAG, ref binfo);
			if( ret >= 0 ) get_backup_info();
			return ret;
		}
		public	static	int check_backup_PP(string bkup_dir)
		{
			int ret = DshCkBkupPpInfo(bkup_dir, UP_FLAG, ref binfo);
			if( ret >= 0 ) get_backup_info();
			return ret;
		}
		public	static	int check_backup_FPP(string bkup_dir)
		{
			int ret = DshCkBkupFppInfo(bkup_dir, UP_FLAG, ref binfo);
			if( ret >= 0 ) get_backup_info();
			return ret;
		}
		public	static	int check_backup_RCP(string bkup_dir)
		{
			int ret = DshCkBkupRcpInfo(bkup_dir, UP_FLAG, ref binfo);
			if( ret >= 0 ) get_backup_info();
			return ret;
		}
		public	static	int check_backup_CAR(string bkup_dir)
		{
			int ret = DshCkBkupCarInfo(bkup_dir, UP_FLAG, ref binfo);
			if( ret >= 0 ) get_backup_info();
			return ret;
		}
		public	static	int check_backup_SUBST(string bkup_dir)
		{
			int ret = DshCkBkupSubstInfo(bkup_dir, UP_FLAG, ref binfo);
			if( ret >= 0 ) get_backup_info();
			return ret;
		}
		public	static	int check_backup_CJ(string bkup_dir)
		{
			int ret = DshCkBkupCjInfo(bkup_dir, UP_FLAG, ref binfo);
			if( ret >= 0 ) get_backup_info();
			return ret;
		}
		public	static	int check_backup_PRJ(string bkup_dir)
		{
			int ret = DshCkBkupPrjInfo(bkup_dir, UP_FLAG, ref binfo);
			if( ret >= 0 ) get_backup_info();
			return ret;
		}

		public int set_data_format(int x,int format)
		{
			return EngSetDataFormat(x,format);
		}

		public int get_data_format(int x)
		{
			return EngGetDataFormat(x);
		}

		// set reply sent wait time
		public	static	void set_rsp_sent_wait_time(uint t)
		{
			rsp_sent_wait_time = t;
		}

		// get reply sent wait time
		public	static	uint get_rsp_sent_wait_time()
		{
			return rsp_sent_wait_time;
		}

		public static void mdln_len_free(int f)
		{
			s1f13_mdln_len = f;
			EngSetMdlnLenFree(f);
		}

		// wait until the response of this transaction has been sent
		public	static	uint wait_rsp_sent(uint trid)
		{
			// Polls D_CheckTridBusy with a 1 ms sleep between tries, up to rsp_sent_wait_time
			// times, returning 0 once the transaction is no longer busy and 1 otherwise. With a
			// limit of 50 and a transaction that clears on the third check, it returns 0 after two
			// sleeps.
			if(rsp_sent_wait_time==0)
			{
				return 0;
			}
			for(long i = 0;i < rsp_sent_wait_time;i++)
			{
				if(D_CheckTridBusy(trid)==0)
				{
					return 0;
				}
				else
				{
					Thread.Sleep(1);
				}
			}
			return 1;
		}

		// check transaction exist in Send Request Queue
		public	static	int any_xaction_on_send_req_queue()
		{
			return EngAnySendReqTransaction();
		}

		// get transaction contents in Send Request Queue
		public	static	int get_busy_send_transaction(IntPtr buff)
		{
			return EngGetSendReqMgrTabInfo(buff);
		}

		// check transaction exist in Receive Reply Queue
		public	static	int any_xaction_on_recv_rsp_queue()
		{
			return EngAnyRecvRspTransaction();
		}

		// check transaction exist in Receive Request Queue
		public	static	int any_xaction_on_recv_req_queue()
		{
			return EngAnyRecvReqTransaction();
		}

		// check transaction exist in Send Reply Queue
		public	static	int any_xaction_on_send_rsp_queue()
		{
			return EngAnySendRspTransaction();
		}

		// get transaction contents in Receive Request Queue
		public	static	int get_busy_recv_transaction(IntPtr buff)
		{
			return EngGetRecvReqMgrTabInfo(buff);
		}

		// set engine debug mode on(1)/off(0)
		public	static	void set_engine_debug_mode(int flag)
		{
			eng_api.EngSetDebug(flag);
		}

		// set/get secs msg free mode
		public	static	void set_msg_free_mode(bool mode)
		{
			msg_free_mode = mode;
		}
		public	static	bool get_msg_free_mode()
		{
			return msg_free_mode;
		}
	}
}

/*
 * Decodes an S6F1 trace data report into the trace ID, sample number, sample time and a flat array
 * of SV values, then loads the matching trace definition to check the data is complete. decode
 * first resets the object, walks the message items in order with the HSMS item reader, and returns
 * 0 only when every item parsed and the value count covers group size times SVID count; otherwise
 * it returns -1 and keeps what was read so far. Dispose releases the value items and the owned
 * DshTrace.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvaLin
{
    // トレースデータ (S6F1 の内容) と, そのトレースの定義 (エンジンの DshTrace)
    public class DshTraceData : IDisposable
    {
		public String					traceid = "";
		public int						sample_no = 0;
		public string					sample_time = "";
		public DshTrace					trace_class;
		public int						vid_count = 0;		// 1 サンプルの SV 数
		public DshDataItem[]			list;				// SV の値, 並びはサンプル順 x SVID 順
		
		/// <summary>
		/// Number of constructed entries in list; clear disposes exactly these, which stays correct
		/// when decode stops partway through the SV list.
		/// </summary>
		private int						count = 0;
		
		private bool					disposed = false;
		
	// =============================================================================================
    //		Constructors / Destructors
	// =============================================================================================
		public DshTraceData()
		{
			this.trace_class = new DshTrace();
			new_up();
		}
		
		~DshTraceData()
		{
			Dispose();
			DshDebug.OutLogN(DshDebug.DBG_DshTraceData, -1);
		}

		public void Dispose()
		{
			if (!this.disposed)
			{
				this.clear();
				this.trace_class.Dispose();
				GC.SuppressFinalize(this);
				this.disposed = true;
				DshDebug.OutLogN(DshDebug.DBG_DshTraceData, 0);
			}
		}

		private void new_up()
		{
			DshDebug.OutLogN(DshDebug.DBG_DshTraceData, 1);

		}
		
		private void clear()
		{
			for ( int i=0; i<this.count; i++)
				this.list[i].Dispose();
			this.count = 0;
			Array.Resize(ref this.list, 0);
		}

		// S6F1 : L,4 <TRID> <SMPLN> <STIME> L,n <SV>
		public int decode( ref DSHMSG smsg)
		{
			int						result = -1;
			// The scratch buffer is sized from the whole message length plus one, so no single
			// item read into it can exceed it.
			int						size = smsg.length + 1;
			IntPtr					buf = Marshal.AllocCoTaskMem( size);
			
			this.clear();
			this.vid_count = 0;
			
			HSMS.D_InitItemGet( ref smsg);
			// The loop body runs once; each break leaves result at -1 and falls through to the
			// single FreeCoTaskMem.
			while ( true)
			{
				// The top item must be a list of 4: TRID, SMPLN, STIME and the SV list.
				if ( HSMS.D_GetItem( ref smsg, 0, IntPtr.Zero, 1) != 4)
					break;

				// TRID
				int fmt = smsg.next;
				int n = HSMS.D_GetItemExtA( ref smsg, fmt, buf, size);
				if ( n < 0)
					break;
				this.traceid = DshLib.DshPtrToFmtDataString( buf, fmt, n);
				
				// SMPLN
				uint smpln = 0;
				if ( HSMS.D_GetItem( ref smsg, smsg.next, ref smpln, 1) != 1)
					break;
				this.sample_no = (int)smpln;
				
				// STIME
				n = HSMS.D_GetItemExtA( ref smsg, HSMS.ICODE_A, buf, size);
				if ( n < 0)
					break;
				this.sample_time = Marshal.PtrToStringAnsi( buf, n);
				
				// SV
				int sv_count = HSMS.D_GetItem( ref smsg, 0, IntPtr.Zero, 1);
				if ( sv_count < 0)
					break;
				this.list = new DshDataItem[sv_count];
				for ( this.count = 0; this.count < sv_count; this.count++)
				{
					fmt = smsg.next;
					n = HSMS.D_GetItemExtA( ref smsg, fmt, buf, size);
					if ( n < 0)
						break;
					this.list[this.count] = new DshDataItem( fmt, n, buf);
				}
				if ( this.count < sv_count)
					break;
				
				// トレースの定義 (S2F23 でエンジンに登録したもの)
				this.trace_class.get( this.traceid);
				this.vid_count = this.trace_class.svid_count;
				// For example a group size of 2 with 3 SVIDs needs at least 6 values; with only 5,
				// decode returns -1.
				if ( this.count < this.trace_class.group_size * this.vid_count)
					break;		// サンプル数 x SVID 数 に足りない
				
				result = 0;
				break;
			}

			Marshal.FreeCoTaskMem( buf);
			return result;
		}

	}
}

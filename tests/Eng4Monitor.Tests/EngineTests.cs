/*
 * Tests the HSMS engine wrapper: start-up, delivery of a registered primary message to the poll
 * handler, and reading items back out of a message. A test peer is given config files and a free
 * port, and the engine is started with them. Decoded messages are collected under a lock from the
 * poll callback. The other tests cover start-up failure and a type-mismatched item read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Xunit;
using ZalvaLin;

namespace Eng4Monitor.Tests
{
	// DshEngine と代替エンジン(stubs/): 起動, 登録したメッセージの受信, アイテムの読み出し
	public class EngineTests
	{
		/// <summary>
		/// Reads the items in order: list count, U4, ASCII, binary count plus its third byte, and
		/// the inner list count. It then reports whether the read position reached the end. For the
		/// S6F11 below this gives "L4 U4=123 A=LOT-1 B=3:3 L0 END".
		/// </summary>
		private static string read_items(ref DSHMSG msg)
		{
			StringBuilder sb = new StringBuilder("S" + msg.stream + "F" + msg.function);
			HSMS.D_InitItemGet(ref msg);
			sb.Append(" L" + HSMS.D_GetItem(ref msg, HSMS.ICODE_L, IntPtr.Zero, 0));
			uint u4 = 0;
			HSMS.D_GetItem(ref msg, HSMS.ICODE_U4, ref u4, 1);
			StringBuilder a = new StringBuilder(32);
			HSMS.D_GetItem(ref msg, HSMS.ICODE_A, a, 32);
			sb.Append(" U4=" + u4 + " A=" + a);
			byte[] buf = new byte[32];
			sb.Append(" B=" + HSMS.D_GetItem(ref msg, HSMS.ICODE_B, buf, 32) + ":" + buf[2]);
			sb.Append(" L" + HSMS.D_GetItem(ref msg, HSMS.ICODE_L, IntPtr.Zero, 0));
			sb.Append(msg.next == HSMS.ICODE_END ? " END" : " next=" + msg.next);
			return sb.ToString();
		}

		[Fact]
		public void registered_message_reaches_the_poll_handler_and_reads_item_by_item()
		{
			string dir = Path.Combine(Path.GetTempPath(), "cnf_" + Guid.NewGuid().ToString("N"));
			int port = HsmsPeer.free_port();
			HsmsPeer.write_cnf(dir, port);

			DshEngine eng = new DshEngine(Path.Combine(dir, "comm_mon.def"), Path.Combine(dir, "equip_mon.cnf"));
			Assert.Equal(0, eng.start(0));
			List<string> got = new List<string>();
			try
			{
				eng.set_pri_msg(6, 11);
				eng.start_poll((uint trid, ref DSHMSG msg) => { lock (got) got.Add(read_items(ref msg)); });
				using (HsmsPeer peer = new HsmsPeer(port))
				{
					Assert.Equal(0, eng.get_HSMS_selection_state());
					// S6F15 is sent first but not registered; the single-element assertion at the
					// end shows it never reached the handler.
					peer.send(6, 15, false, HsmsPeer.U4(1));
					peer.send(6, 11, false, HsmsPeer.L(HsmsPeer.U4(123), HsmsPeer.A("LOT-1"), HsmsPeer.B(1, 2, 3), HsmsPeer.L()));
					// Waits up to 50 x 100 ms for the first delivery, then 200 ms more so that an
					// extra, unexpected delivery would also be caught.
					for (int i = 0; i < 50 && got.Count == 0; i++) Thread.Sleep(100);
					Thread.Sleep(200);
				}
			}
			finally
			{
				eng.stop();
			}
			Assert.Equal(new[] { "S6F11 L4 U4=123 A=LOT-1 B=3:3 L0 END" }, got);
		}

		[Fact]
		public void start_fails_with_the_engine_error_text_when_comm_file_is_missing()
		{
			DshEngine eng = new DshEngine("/nonexistent/comm_mon.def", "/nonexistent/equip_mon.cnf");
			Assert.True(eng.start(0) < 0);
			Assert.NotEqual("", eng.err_str);
		}

		[Fact]
		public void get_item_of_another_format_returns_the_type_error()
		{
			DSHMSG m = new DSHMSG();
			m.buffer = Marshal.AllocCoTaskMem(256);
			m.length = 256;
			uint v = 7;
			HSMS.D_InitItemPut(ref m);
			HSMS.D_PutItem(ref m, HSMS.ICODE_U4, ref v, 1);
			HSMS.D_InitItemGet(ref m);
			// A U4 item read back as ASCII must return the type error instead of data.
			Assert.Equal(HSMS.EI_TYPE_ERR, HSMS.D_GetItem(ref m, HSMS.ICODE_A, new byte[8], 8));
			Marshal.FreeCoTaskMem(m.buffer);
		}
	}
}

/*
 * Plays the HSMS-SS peer on loopback. The constructor connects, retrying for up to 10 s while the
 * engine starts listening, and then completes select. send frames a data message, and recv returns
 * the next data message while answering linktests. Every frame is a 4-byte big-endian length, a
 * 10-byte header and the body. The system bytes count up from 1 with each frame sent. The static
 * item, L, A, B, U1 and U4 helpers build SECS-II bodies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Eng4Monitor.Tests
{
	// テスト用 HSMS-SS 相手 (監視される側のエンジンを演じる): 接続, select, データ送受信
	public class HsmsPeer : IDisposable
	{
		public class Msg
		{
			public int stream, function;
			public bool wbit;
			public byte[] body;
		}

		private TcpClient client;
		private NetworkStream ns;
		private uint system_bytes = 1;

		public HsmsPeer(int port)
		{
			DateTime limit = DateTime.Now.AddSeconds(10);
			while (true)
			{
				try { client = new TcpClient("127.0.0.1", port); break; }
				catch (SocketException) { if (DateTime.Now > limit) throw; Thread.Sleep(100); }
			}
			ns = client.GetStream();
			send_header(0xFFFF, 0, 0, 1, new byte[0]);	// select.req
			// Frames other than the select response are read and thrown away.
			while (read_frame().stype != 2) { }			// select.rsp
		}

		public static int free_port()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			// Port 0 makes the OS choose a free port, which is then released so the engine can be
			// configured with it.
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		// comm_mon.def と equip_mon.cnf を dir に書く
		public static void write_cnf(string dir, int port)
		{
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "comm_mon.def"), "ADDRESS=127.0.0.1\nPORT=" + port + "\nMODE=PASSIVE\nDEVICE_ID=0\n");
			File.WriteAllText(Path.Combine(dir, "equip_mon.cnf"), "SV=8193,U1,CONTROL_STATE\n");
		}

		public void send(int stream, int function, bool wbit, byte[] body)
		{
			// The high bit of byte 2 carries the W-bit, so the stream must fit in 7 bits.
			send_header(0, (byte)(stream | (wbit ? 0x80 : 0)), (byte)function, 0, body);
		}

		// 次のデータメッセージ (timeout で null)
		public Msg recv(int timeout_ms)
		{
			// A read timeout surfaces as an IOException, so null means no data message arrived in
			// time.
			ns.ReadTimeout = timeout_ms;
			try
			{
				while (true)
				{
					Frame f = read_frame();
					// A linktest request (type 5) gets a type 6 response; other control frames are
					// skipped.
					if (f.stype == 5) { send_header(0xFFFF, 0, 0, 6, new byte[0]); continue; }	// linktest
					if (f.stype != 0) continue;
					return new Msg { stream = f.b2 & 0x7F, function = f.b3, wbit = (f.b2 & 0x80) != 0, body = f.body };
				}
			}
			catch (IOException) { return null; }
		}

		public void Dispose()
		{
			client.Close();
		}

		private class Frame { public int b2, b3, stype; public byte[] body; }

		private void send_header(int session, byte b2, byte b3, byte stype, byte[] body)
		{
			byte[] m = new byte[14 + body.Length];
			// The length counts the header and the body but not itself: a 3-byte body gives 13, in
			// a 17-byte frame.
			int len = 10 + body.Length;
			m[0] = (byte)(len >> 24); m[1] = (byte)(len >> 16); m[2] = (byte)(len >> 8); m[3] = (byte)len;
			m[4] = (byte)(session >> 8); m[5] = (byte)session; m[6] = b2; m[7] = b3; m[8] = 0; m[9] = stype;
			uint sys = system_bytes++;
			m[10] = (byte)(sys >> 24); m[11] = (byte)(sys >> 16); m[12] = (byte)(sys >> 8); m[13] = (byte)sys;
			Array.Copy(body, 0, m, 14, body.Length);
			// Locked so that two writers cannot interleave frames.
			lock (this) ns.Write(m, 0, m.Length);
		}

		private Frame read_frame()
		{
			byte[] len = read(4);
			int n = (len[0] << 24) | (len[1] << 16) | (len[2] << 8) | len[3];
			byte[] h = read(n);
			byte[] body = new byte[n - 10];
			Array.Copy(h, 10, body, 0, body.Length);
			return new Frame { b2 = h[2], b3 = h[3], stype = h[5], body = body };
		}

		private byte[] read(int n)
		{
			byte[] b = new byte[n];
			for (int got = 0; got < n; )
			{
				int r = ns.Read(b, got, n - got);
				// A read of 0 means the connection has closed; it is raised like a timeout.
				if (r <= 0) throw new IOException("closed");
				got += r;
			}
			return b;
		}

		// SECS-II アイテム (フォーマットコードは HSMS.ICODE_*)
		public static byte[] item(int icode, byte[] data, int count)
		{
			// A list's length is its element count; other items use their data byte count. Below
			// 256 the header has one length byte, otherwise two. For example, A("LOT-1") starts
			// 0x41, 5.
			int n = (icode == 0) ? count : data.Length;
			List<byte> b = new List<byte>();
			if (n < 0x100) { b.Add((byte)(icode << 2 | 1)); b.Add((byte)n); }
			else { b.Add((byte)(icode << 2 | 2)); b.Add((byte)(n >> 8)); b.Add((byte)n); }
			b.AddRange(data);
			return b.ToArray();
		}
		public static byte[] L(params byte[][] items)
		{
			List<byte> b = new List<byte>();
			foreach (byte[] i in items) b.AddRange(i);
			// The head is built last because it needs items.Length, but it is placed in front.
			byte[] head = item(0, new byte[0], items.Length);
			byte[] r = new byte[head.Length + b.Count];
			head.CopyTo(r, 0);
			b.CopyTo(r, head.Length);
			return r;
		}
		public static byte[] A(string s) { return item(16, Encoding.ASCII.GetBytes(s), 0); }
		public static byte[] B(params byte[] v) { return item(8, v, 0); }
		public static byte[] U1(byte v) { return item(41, new byte[] { v }, 0); }
		public static byte[] U4(uint v) { return item(44, new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0); }
	}
}

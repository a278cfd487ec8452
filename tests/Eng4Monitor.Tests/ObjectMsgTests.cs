/*
 * Checks that stream 3, 14, 15 and 16 messages, both primaries and replies, add rows to their own
 * history lists with the decoded fields. Each message goes through MessageTests, which waits for
 * the new row; rest then drops the time. Where one history spans several rows, cell opens a fresh
 * history form and reads one column of the last row. The last test sends bodies the decoders
 * reject and compares history counts taken before and after.
 */
using System.Linq;
using System.Windows.Forms;
using PrinoRix;
using Xunit;
using static Eng4Monitor.Tests.HsmsPeer;

namespace Eng4Monitor.Tests
{
	// ｷｬﾘｱ/ﾎﾟｰﾄ/CJ/PRJob のﾒｯｾｰｼﾞ (ｽﾄﾘｰﾑ 3, 14, 15, 16) の履歴: 本体は stand-in の Dsh* が読む
	public class ObjectMsgTests : IClassFixture<ProgramFixture>
	{
		private readonly ProgramFixture p;
		/// <summary>
		/// Used only to read history counts before and after sending.
		/// </summary>
		private readonly class_hist h = new class_hist();
		private readonly MessageTests m;	// S100F1 を送り, 送って増えた行を待つ

		public ObjectMsgTests(ProgramFixture p)
		{
			this.p = p;
			m = new MessageTests(p);
		}

		// 送って hx に増えた行 (時刻を除く)
		private string[] send(int s, int f, byte[] body, int hx)
		{
			return MessageTests.rest(m.send(s, f, body, hx));
		}

		// hx の一覧を古い順で開き, 最後の行 (最新の履歴) の見出し col の値 (1 履歴が何行にもなる一覧がある)
		internal static string cell(ProgramFixture p, int hx, string col)
		{
			class_hist h = new class_hist();
			formSecsMsg f = null;
			DataGridView dgv = null;
			string v = null;
			// The direction is set to oldest first before the form opens, so the last grid row
			// belongs to the newest history.
			p.on_ui(() => { h.set_direction(0); f = new formSecsMsg(); f.fm = p.form; f.hist_index = hx; f.Show(); dgv = (DataGridView)f.Controls.Find("dgv", true)[0]; });
			// Waits until the grid has at least as many rows as there are histories, because one
			// history may fill several rows.
			Assert.True(ProgramFixture.wait(() => { int r = 0; p.on_ui(() => r = dgv.Rows.Count); return r >= h.get_hist_count(hx); }));
			// Header text is trimmed before comparing; v stays null if no column matches.
			p.on_ui(() => { foreach (DataGridViewColumn c in dgv.Columns) if (c.HeaderText.Trim() == col) v = (string)dgv.Rows[dgv.Rows.Count - 1].Cells[c.Index].Value; f.Close(); });
			return v;
		}

		private static byte[] pair(string name, byte[] val) { return L(A(name), val); }
		/// <summary>
		/// The decoders show 0 as "false" and 1 as "true", as the assertions below expect.
		/// </summary>
		private static byte[] BOOL(byte v) { return item(9, new byte[] { v }, 0); }

		[Fact]
		public void host_primaries_of_streams_3_14_16_land_in_their_lists()
		{
			// The nested ContentMap value shows as the marker "$MULTI_VAL2" followed by its
			// elements.
			Assert.Equal(new[] { "ProceedWithCarrier", "CAR1", "1", "2", "Capacity", "25", "ContentMap", "$MULTI_VAL2", "1", "LOT1", "W1" },
				send(3, 17, L(U4(1), A("ProceedWithCarrier"), A("CAR1"), U1(1),
					L(pair("Capacity", U1(25)), pair("ContentMap", L(L(A("LOT1"), A("W1")))))), 220));
			Assert.Equal(new[] { "ChangeServiceStatus", "2", "2", "ServiceStatus", "1", "Note", "n2" },
				send(3, 25, L(A("ChangeServiceStatus"), U1(2), L(pair("ServiceStatus", U1(1)), pair("Note", A("n2")))), 222));
			Assert.Equal(new[] { "1", "3", "1", "2", "3" }, send(3, 27, L(U1(1), L(U1(1), U1(2), U1(3))), 223));
			string[] cj = send(14, 9, L(A("EQ1"), A("ControlJob"), L(pair("ObjID", A("CJ9")), pair("DataCollectionPlan", A("DCP9")),
				pair("PauseEvent", L(U4(1000))), pair("ProcessingOrderMgmt", U1(2)), pair("StartMethod", BOOL(0)))), 237);
			// Only columns 0, 3, 8 and 10 are compared; the list-valued PauseEvent goes to a file
			// instead, checked next.
			Assert.Equal(new[] { "CJ9", "DCP9", "2", "false" }, new[] { cj[0], cj[3], cj[8], cj[10] });
			Assert.Contains("s14f9_", cj[6]);						// PauseEvent の属性ﾌｧｲﾙ
			Assert.Equal(new[] { "CJ1" }, send(14, 11, L(A("ControlJob:CJ1"), L(pair("ObjID", A("CJ1")))), 238));
			Assert.Equal(new[] { "PJ1", "START", "2", "P1", "1", "P2", "x" },
				send(16, 5, L(U4(1), A("PJ1"), A("START"), L(pair("P1", U4(1)), pair("P2", A("x")))), 245));
			Assert.Equal(new[] { "2", "PJ3", "PJ4" }, send(16, 17, L(A("PJ3"), A("PJ4")), 248));

			// 2 ｷｬﾘｱ x 2 ｽﾛｯﾄの PRJob: S16F11, S16F15 の一覧はｽﾛｯﾄ毎に 1 行
			byte[] cars = L(L(A("CAR1"), L(U1(1), U1(2))), L(A("CAR2"), L(U1(1), U1(2))));
			byte[] rcp = L(U1(1), A("R1"), L());
			// Two carriers with two slots each span several rows. The last row's SLOTID is 2, the
			// last slot of the last carrier.
			Assert.Equal("PJ6", send(16, 11, L(U4(0), A("PJ6"), U1(13), cars, rcp, BOOL(1), L()), 246)[0]);
			Assert.Equal("2", cell(p, 246, "SLOTID"));
			Assert.Equal(new[] { "1", "PJ7" }, send(16, 15, L(U4(0), L(L(A("PJ7"), U1(13), cars, rcp, BOOL(1), L()))), 247).Take(2));
			Assert.Equal("2", cell(p, 247, "SLOTID"));
			Assert.Equal(new[] { "0" }, send(16, 15, L(U4(0), L()), 247));		// PRJob のない S16F15 も 1 行
			// The last row's number equals the history count, so the S16F15 without PRJobs got a
			// number of its own.
			Assert.Equal(new class_hist().get_hist_count(247).ToString(), cell(p, 247, "番号"));
			Assert.Equal(new[] { "RCP2", "BODY2", "1", "ATTR1", "6" },		// 装置の S15F13
				send(15, 13, L(U4(2), BOOL(0), L(A("RCP2"), L(pair("ATTR1", U4(6))), A("BODY2"))), 115));
		}

		[Fact]
		public void replies_of_streams_3_14_15_16_are_recorded()
		{
			// Two code/text error pairs, flattened in the rows after their count, 2.
			byte[] errs = L(L(U4(1), A("e1")), L(U4(2), A("e2")));
			Assert.Equal(new[] { "0", "2", "1", "e1", "2", "e2" }, send(3, 0xC1 + 18, L(U1(0), errs), 420));
			Assert.Equal(new[] { "1", "1", "1", "5", "bad port" }, send(3, 0xC1 + 28, L(U1(1), L(L(U1(1), U4(5), A("bad port")))), 423));
			Assert.Equal(new[] { "CJ2", "1", "1", "5", "busy" }, send(14, 0xC1 + 12, L(L(pair("ObjID", A("CJ2"))), L(U1(1), L(L(U4(5), A("busy"))))), 438));
			Assert.Equal(new[] { "RSP", "true", "0", "2", "1", "e1", "2", "e2" }, send(15, 0xC1 + 10, L(A("RSP"), BOOL(1), L(U1(0), errs)), 442));
			Assert.Equal(new[] { "2", "PJ3", "PJ4", "true", "0" }, send(16, 0xC1 + 16, L(L(A("PJ3"), A("PJ4")), L(BOOL(1), L())), 447));
			Assert.Equal(new[] { "0", "1", "9", "q" }, send(15, 0x81 + 14, L(U1(0), L(L(U4(9), A("q")))), 315));

			// Only the ACK cell of the last row is checked here, not the returned cells.
			send(16, 0xC1 + 18, L(L(A("PJ3")), L(BOOL(0), L(L(U4(8), A("gone"))))), 448);
			Assert.Equal("false", cell(p, 448, "ACK"));					// ﾃﾞｺｰﾀﾞの "false" を表示
			Assert.Equal("1", send(15, 0x81 + 18, L(L(L(A("SEC1"), L())), L(U1(1), L())), 316)[0]);	// q=1: RCPBODY なし
			Assert.Equal("1", cell(p, 316, "RMACK"));
		}

		[Fact]
		public void a_body_its_decoder_rejects_is_dropped_and_the_poll_goes_on()
		{
			// Counts are taken first because the shared program already holds rows from other
			// tests.
			int s3f25 = h.get_hist_count(222), s3f27 = h.get_hist_count(223), s16f5 = h.get_hist_count(245), s16f17 = h.get_hist_count(248);
			p.peer.send(3, 25, false, L(A("ChangeServiceStatus"), U1(2)));		// L,3 でない
			p.peer.send(3, 27, false, L(U1(1), L(A("P1"))));				// PTN が整数でない
			p.peer.send(16, 5, false, L(U4(1), A("PJ1"), A("START"), L(L(A("P1")))));	// CPVAL がない
			p.peer.send(16, 17, false, U4(1));						// L,n でない
			Assert.Equal(new[] { "1", "1", "7" }, send(3, 27, L(U1(1), L(U1(7))), 223));	// 後の正しいﾒｯｾｰｼﾞは届く
			Assert.Equal(s3f25, h.get_hist_count(222));
			// Only S3F27 grows, by exactly one, from the valid message; each rejected body adds
			// nothing.
			Assert.Equal(s3f27 + 1, h.get_hist_count(223));
			Assert.Equal(s16f5, h.get_hist_count(245));
			Assert.Equal(s16f17, h.get_hist_count(248));
		}
	}
}

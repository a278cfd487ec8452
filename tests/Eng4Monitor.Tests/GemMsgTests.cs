/*
 * Sends primary messages from streams 2, 6, 7 and 10 through the shared program fixture's peer and
 * checks the history row each one leaves. newest waits until a history index gains a row and
 * returns the newest row without its date/time field. got pairs a send with that wait, so each
 * assertion compares the flattened fields the decoder stored. The second test sends bodies the
 * decoders reject and checks that they add no rows while later messages are still handled.
 */
using System;
using System.Linq;
using PrinoRix;
using Xunit;
using static Eng4Monitor.Tests.HsmsPeer;

namespace Eng4Monitor.Tests
{
	// S2/S6/S7F23/S10 の一次ﾒｯｾｰｼﾞ: 代役エンジンの Dsh* デコーダ (stubs/decode_s2_s10.c) を通る履歴
	public class GemMsgTests : IClassFixture<ProgramFixture>
	{
		private readonly ProgramFixture p;
		private readonly class_hist h = new class_hist();

		public GemMsgTests(ProgramFixture p)
		{
			this.p = p;
			MessageTests.init_end(p);
		}

		// hx の行数が増えるのを待ち, 最新の行を日付時刻を除いて返す
		private string[] newest(int hx, int before)
		{
			Assert.True(ProgramFixture.wait(() => h.get_hist_count(hx) > before), "no row at " + hx);
			string[] row = new string[256];
			// The newest row is the last index when get_direction() returns 0 and index 0
			// otherwise; m is the field count, so m - 1 fields remain after the date/time is
			// skipped.
			int m = h.get_hist_data(hx, (h.get_direction() == 0) ? h.get_hist_count(hx) - 1 : 0, row.Length, row);
			return row.Skip(1).Take(m - 1).ToArray();
		}

		private string[] got(int s, int f, byte[] body, int hx)
		{
			int before = h.get_hist_count(hx);
			p.peer.send(s, f, false, body);
			return newest(hx, before);
		}

		/// <summary>
		/// Builds a two-byte item from v in big-endian order (high byte first), tagged with the
		/// format code passed to item.
		/// </summary>
		private static byte[] U2(ushort v) { return item(42, new byte[] { (byte)(v >> 8), (byte)v }, 0); }

		[Fact]
		public void gem_primaries_are_decoded_into_their_lists()
		{
			// S2F23 で登録したトレースを S6F1 が引く (2 サンプル x 1 SVID)
			Assert.Equal(new[] { "TR1", "000010", "4", "2", "1", "8193", "CONTROL_STATE" },
				got(2, 23, L(A("TR1"), A("000010"), U4(4), U4(2), L(U4(8193))), 209));
			// Field 4 is the SVID count, so 126 SVIDs must be stored as "126".
			Assert.Equal("126", got(2, 23, L(A("TR9"), A("000010"), U4(4), U4(2), L(Enumerable.Repeat(U4(8193), 126).ToArray())), 209)[4]);
			Assert.Equal("CONTROL_STATE", ObjectMsgTests.cell(p, 209, "SVNAME"));	// 256 項目を超える行も一覧に出る
			Assert.Equal(new[] { "TR1", "1", "T1", "2", "1", "CONTROL_STATE", "3", "1", "CONTROL_STATE", "4" },
				got(6, 1, L(A("TR1"), U4(1), A("T1"), L(U1(3), U1(4))), 104));

			// This is the layout class_s2f41_show reads: command, CP count, then per CP its
			// format, name and value, or a marker, count and format/value pairs. The nested list
			// here is stored as a two-entry multi-value block.
			Assert.Equal(new[] { "START", "2", "A", "LOTID", "LOT1", "L", "SLOTS", "$MULTI_VAL", "2", "U1", "1", "U1", "2" },
				got(2, 41, L(A("START"), L(L(A("LOTID"), A("LOT1")), L(A("SLOTS"), L(U1(1), U1(2))))), 215));
			got(2, 41, L(A("CMD"), L(L(A("E"), L()), L(A("F"), A("f")))), 215);		// 値が L,0 の CP も 1 行
			Assert.Equal("f", ObjectMsgTests.cell(p, 215, "属性値"));
			// Fifty name/value pairs in one command; the last value must still reach the list.
			got(2, 41, L(A("MANY"), L(Enumerable.Range(1, 50).Select(i => L(A("C" + i), A("v" + i))).ToArray())), 215);
			Assert.Equal("v50", ObjectMsgTests.cell(p, 215, "属性値"));	// 128 項目を超える行も一覧に出る
			Assert.Equal(new[] { "2", "S5", "2", "F1", "F3", "S6", "0" },
				got(2, 43, L(L(U1(5), L(U1(1), U1(3))), L(U1(6), L())), 216));
			Assert.Equal(new[] { "1", "8193", "CONTROL_STATE", "2", "1", "9", "1", "2", "8", "2" },
				got(2, 45, L(U4(1), L(L(U4(8193), L(L(B(1), U1(9), U1(1)), L(B(2), U1(8), U1(2)))))), 217));
			// A CP whose value is a list of name/value pairs is stored as a multi-attribute block
			// of format, name and value triples.
			Assert.Equal(new[] { "OBJ", "PP-SELECT", "2", "PPID", "A", "RCP1", "M", "$MULTI_ATTR", "2", "A1", "U2", "7", "A2", "A", "x" },
				got(2, 49, L(U4(1), A("OBJ"), A("PP-SELECT"), L(L(A("PPID"), A("RCP1")), L(A("M"), L(L(A("A1"), U2(7)), L(A("A2"), A("x")))))), 219));
			Assert.Equal(new[] { "OBJ", "CMD", "1", "V", "$MULTI_VAL", "2", "U1", "1", "U1", "2" },	// 値のない CEPVAL の CP は落ち, 後の CP は残る
				got(2, 49, L(U4(1), A("OBJ"), A("CMD"), L(L(A("E"), L()), L(A("V"), L(U1(1), U1(2))))), 219));

			byte[] fpp = L(A("FPP1"), A("MDL"), A("REV"), L(L(A("CC1"), L(U4(1), A("p"))), L(A("CC2"), L())));
			string[] fpp_row = { "FPP1", "MDL", "REV", "2", "CC1", "2", "1", "p", "CC2", "0" };
			// The same body must give the same flattened row at three different history indexes.
			Assert.Equal(fpp_row, got(0x57, 23, fpp, 233));		// ﾎｽﾄ
			Assert.Equal(fpp_row, got(7, 23, fpp, 108));		// 装置
			Assert.Equal(fpp_row, got(7, 0xC1 + 26, fpp, 434));	// S7F26 (同じデコーダ)

			Assert.Equal(new[] { "1", "hello" }, got(10, 1, L(B(1), A("hello")), 110));
			Assert.Equal(new[] { "2", "2", "line1", "line2" }, got(10, 5, L(B(2), L(A("line1"), A("line2"))), 236));
		}

		[Fact]
		public void a_body_its_decoder_rejects_leaves_no_row_and_the_poll_goes_on()
		{
			// A valid trace is set up first, so the later short S6F1 for TR2 is rejected only for
			// its missing sample.
			got(2, 23, L(A("TR2"), A("000010"), U4(4), U4(2), L(U4(8193))), 209);
			int[] hx = { 209, 215, 219, 104, 233, 110 };
			int[] before = hx.Select(x => h.get_hist_count(x)).ToArray();
			p.peer.send(2, 23, false, L(A("TR3"), A("10s"), U4(4), U4(1), L(U4(8193))));	// DSPER が hhmmss でない
			p.peer.send(2, 41, false, A("START"));						// L,2 でない
			p.peer.send(2, 49, false, L(U4(1), A("OBJ"), A("CMD")));			// L,3
			p.peer.send(6, 1, false, L(A("TR2"), U4(1), A("T1"), L(U1(3))));		// 2 サンプルに足りない
			p.peer.send(0x57, 23, false, L(A("FPP1"), A("MDL"), A("REV")));			// CCODE の並びがない
			p.peer.send(10, 1, false, L(B(1)));						// TEXT がない
			// The valid S10F1 is sent after the six rejected bodies and its row is awaited,
			// showing the poll kept handling messages.
			Assert.Equal(new[] { "2", "again" }, got(10, 1, L(B(2), A("again")), 110));
			// None of the first five indexes gained a row, and index 110 gained exactly one, from
			// the valid message only.
			Assert.Equal(before.Take(5), hx.Take(5).Select(x => h.get_hist_count(x)));
			Assert.Equal(before[5] + 1, h.get_hist_count(110));
		}
	}
}

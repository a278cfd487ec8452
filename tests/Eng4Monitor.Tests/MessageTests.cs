/*
 * Sends host and equipment primaries and replies through the fixture's peer. Each test checks the
 * row the message leaves at the history index chosen by the program's poll, including bodies that
 * do not match their message kind. One test opens a list form from the main tab control and checks
 * that it shows every row and grows with new ones. Another drives search and CSV output on that
 * form. Rows are read through class_hist. The constructor calls init_end first, so no data message
 * is sent before initialization has ended.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrinoRix;
using Xunit;
using static Eng4Monitor.Tests.HsmsPeer;

namespace Eng4Monitor.Tests
{
	// 通信メッセージ履歴 (poll_msg_proc の振り分け): ﾎｽﾄ/装置の一次メッセージ, 応答, 本体の不一致
	public class MessageTests : IClassFixture<ProgramFixture>
	{
		private readonly ProgramFixture p;
		private readonly class_hist h = new class_hist();

		public MessageTests(ProgramFixture p)
		{
			this.p = p;
			init_end(p);
		}

		// 初期化終了 (S100F1) を送る; S100F1 後 60 秒の更新停止は待たない
		internal static void init_end(ProgramFixture p)
		{
			// S100F1 is sent only while init_flag is 0, so later calls skip it.
			if (control_info.init_flag == 0)
			{
				p.peer.send(100, 1, false, new byte[0]);
				Assert.True(ProgramFixture.wait(() => control_info.init_flag != 0));
			}
			// Cleared on every call, so rows are recorded without the pause after S100F1.
			class_control_constant.s100f1_flag = 0;
		}

		// 送って hx に 1 行増えるのを待ち, その行を返す
		internal string[] send(int s, int f, byte[] body, int hx)
		{
			int n = h.get_hist_count(hx);
			p.peer.send(s, f, false, body);
			Assert.True(ProgramFixture.wait(() => h.get_hist_count(hx) > n), "S" + s + "F" + f + " -> " + hx);
			string[] row = new string[16];
			int c = h.get_hist_count(hx);
			int m = h.get_hist_data(hx, (h.get_direction() == 0) ? c - 1 : 0, 16, row);	// 最新の行
			// The array is cut to the m cells returned, so callers can compare whole rows.
			Array.Resize(ref row, m);
			return row;
		}

		internal static string[] rest(string[] row)
		{
			// Drops cell 0, the date-time.
			string[] r = new string[row.Length - 1];
			Array.Copy(row, 1, r, 0, r.Length);
			return r;
		}

		[Fact]
		public void host_primaries_land_in_the_received_lists()
		{
			Assert.Equal(new[] { "1", "8193", "CONTROL_STATE" }, rest(send(1, 3, L(U4(8193)), 201)));

			// An empty L gives two empty cells.
			Assert.Equal(new[] { "", "" }, rest(send(0x51, 13, L(), 203)));			// S1F13 (ﾎｽﾄ)
			Assert.Equal("OBJ2", send(0x5F, 7, A("OBJ2"), 241)[1]);				// S15F7 (ﾎｽﾄ)
			Assert.Equal("0", send(0x51, 1, new byte[0], 200)[1]);				// S1F1 (ﾎｽﾄ)
		}

		[Fact]
		public void equipment_primaries_land_in_the_sent_lists()
		{
			Assert.Equal(new[] { "MDL1", "REV1" }, rest(send(1, 13, L(A("MDL1"), A("REV1")), 101)));
			Assert.Equal("PP1", send(7, 23, L(A("PP1"), A("MDL1"), A("REV1"), L()), 108)[1]);
			int sent = h.get_hist_count(116);
			Assert.Equal(new[] { "RCP2", "2" }, rest(send(0x5F, 17, L(A("RCP2"), U1(2)), 244)));	// 受信は 244 のみ
			// The host S15F17 above must not add to the equipment list 116.
			Assert.Equal(sent, h.get_hist_count(116));
			Assert.Equal(new[] { "RCP1", "1" }, rest(send(15, 17, L(A("RCP1"), U1(1)), 116)));
		}

		[Fact]
		public void equipment_and_host_replies_are_recorded_at_their_indexes()
		{
			Assert.Equal(new[] { "0", "2", "MDL1", "REV1" }, rest(send(1, 0xC1 + 14, L(B(0), L(A("MDL1"), A("REV1"))), 403)));
			Assert.Equal("0", send(6, 0x81 + 12, B(0), 305)[1]);
			Assert.Equal("20261210120000", send(2, 0x81 + 18, A("20261210120000"), 302)[1]);

			// 43 個の EC の S2F30 (256 項目を超える行)
			byte[][] ecs = Enumerable.Range(0, 43).Select(i => L(U4(100), A("T3Timeout"), A("1"), A("120"), A("45"), A("s"))).ToArray();
			// Cell 1 is the EC count, 43. Each EC adds six cells, 43 × 6 = 258, so UNITS is read
			// through cell.
			Assert.Equal("43", send(2, 0xC1 + 30, L(ecs), 410)[1]);
			Assert.Equal("s", ObjectMsgTests.cell(p, 410, "UNITS"));
		}

		[Fact]
		public void a_body_that_does_not_match_its_kind_is_dropped_and_the_poll_goes_on()
		{
			int s1f3 = h.get_hist_count(201), s15f9 = h.get_hist_count(114), s1f13 = h.get_hist_count(101);
			p.peer.send(1, 3, false, L(A("x")));				// S1F3 : SVID が U4 でない
			p.peer.send(15, 9, false, L());					// S15F9 : A でない
			p.peer.send(1, 13, false, U4(1));				// S1F13 : 項目が A でない -> 空欄
			// Messages are handled in order, so this valid S1F15 arriving after the three bad ones
			// shows that the poll went on. The counts can then be checked at once.
			Assert.Equal("offline", send(1, 15, new byte[0], 204)[1]);	// 後の正しいﾒｯｾｰｼﾞは届く
			Assert.Equal(s1f3, h.get_hist_count(201));
			Assert.Equal(s15f9, h.get_hist_count(114));
			// S1F13 with a non-A item still adds one row, with blank cells; the other two add
			// none.
			Assert.Equal(s1f13 + 1, h.get_hist_count(101));
		}

		[Fact]
		public void open_list_shows_every_row_and_refreshes_itself()
		{
			send(1, 3, L(U4(8193)), 201);
			p.on_ui(() => ProgramFixture.field<TabControl>(p.form, "tabConRecv").SelectedIndex = 1);	// S1F3
			// Choosing tab 1 and then calling its handler opens a formSecsMsg for S1F3.
			p.call("tabConRecv_SelectedIndexChanged", null, EventArgs.Empty);
			DataGridView dgv = null;
			p.on_ui(() => { foreach (Form f in Application.OpenForms) if (f is formSecsMsg) dgv = (DataGridView)f.Controls.Find("dgv", true)[0]; });
			int rows = h.get_hist_count(201);
			// Reads the grid's row count on the UI thread each time until it equals the history
			// count.
			Assert.True(ProgramFixture.wait(() => { int r = 0; p.on_ui(() => r = dgv.Rows.Count); return r == rows; }));

			send(1, 3, L(U4(8193)), 201);
			// One more send must appear without reopening the form, so the list refreshes itself.
			Assert.True(ProgramFixture.wait(() => { int r = 0; p.on_ui(() => r = dgv.Rows.Count); return r == rows + 1; }));
		}

		// 一覧の 検索 (formSearch の 次を検索) と CSVﾌｧｲﾙ出力 (ﾌｧｲﾙ名を選んだ後の dgv_out, 選んだ Excel の起動)
		[Fact]
		public void search_finds_the_next_matching_cell_and_csv_writes_the_list()
		{
			send(1, 3, L(U4(8193)), 201);
			send(1, 3, L(U4(8193)), 201);
			p.on_ui(() => ProgramFixture.field<TabControl>(p.form, "tabConRecv").SelectedIndex = 1);	// S1F3
			p.call("tabConRecv_SelectedIndexChanged", null, EventArgs.Empty);
			formSecsMsg list = null;
			DataGridView dgv = null;
			p.on_ui(() => { foreach (Form f in Application.OpenForms) if (f is formSecsMsg) list = (formSecsMsg)f; dgv = ProgramFixture.field<DataGridView>(list, "dgv"); });
			int rows = h.get_hist_count(201);
			Assert.True(ProgramFixture.wait(() => { int r = 0; p.on_ui(() => r = dgv.Rows.Count); return r == rows; }));

			string found = null;
			p.on_ui(() =>
			{
				// The search starts after the current cell, SVNAME in row 0, so it finds the same
				// name in row 1.
				dgv.CurrentCell = dgv[4, 0];
				formSearch s = new formSearch();
				s.set_caller_form(list);
				s.set_dgv(dgv);
				s.Show();
				ProgramFixture.field<TextBox>(s, "txtSearch").Text = "state";	// 大文字小文字を区別しない, 次のｾﾙから
				typeof(formSearch).GetMethod("btnNext_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(s, new object[] { null, EventArgs.Empty });
				found = dgv.CurrentCell.Value + "|" + dgv.CurrentCell.RowIndex;
				s.Close();
			});
			Assert.Equal("CONTROL_STATE|1", found);

			string csv = Path.Combine(p.dir, "out", "S1F3.csv");
			System.Reflection.Assembly a = typeof(formMain).Assembly;	// class_dgv, class_dgv_file は internal
			// Points the program launched after writing at /bin/true, which exits at once.
			a.GetType("PrinoRix.class_dgv").GetField("excel_program").SetValue(null, "/bin/true");
			object ret = null;
			p.on_ui(() => ret = a.GetType("PrinoRix.class_dgv_file").GetMethod("dgv_out").Invoke(null, new object[] { dgv, csv, class_control_constant.HISTORY_LIST }));
			Assert.Equal(0, ret);
			// The file has a header line, then one line per row, giving rows + 1 lines. The
			// date-time sits inside angle brackets.
			string[] lines = File.ReadAllLines(csv, System.Text.Encoding.GetEncoding("Shift_JIS"));
			Assert.Equal("\"番号\",\"日付時刻\",\"順位\",\"SVID\",\"SVNAME\"", lines[0]);
			Assert.Equal(rows + 1, lines.Length);
			Assert.Matches("^\"[0-9]+\",\"<[0-9]{8}-[0-9]{9}>\",\"0\",\"8193\",\"CONTROL_STATE\"$", lines[rows]);
		}
	}
}

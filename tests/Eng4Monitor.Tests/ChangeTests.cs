/*
 * xUnit tests that drive the running monitor through the fixture's HsmsPeer and check what reaches
 * the lists, sub-forms and history. Each test restarts the program with CNF as equip_mon.cnf. It
 * then sends change notifications, host messages and S99 replies, and reads the results by
 * reflection and by calls on the UI thread. Messages sent before init_end check which
 * pre-initialisation data is kept. History counts taken before and after a send show how many
 * records each message produced. Because the shared fixture is restarted in the constructor, every
 * test starts from the CNF state with init_flag still 0.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PrinoRix;
using Xunit;
using static Eng4Monitor.Tests.HsmsPeer;

namespace Eng4Monitor.Tests
{
	// 装置情報の変化通知 (101..113) とホストの変更メッセージ: poll_msg_proc から変化クラス, エンジンの表, 履歴を経て
	// tabConMain の一覧 (formCommon) へ
	public class ChangeTests : IClassFixture<ProgramFixture>
	{
		private readonly ProgramFixture p;

		/// <summary>
		/// Equipment definitions read at startup, from which the expected rows come; e.g. EC 100
		/// T3Timeout U4 is row 1 of the EC list, and SV 8196 is a list built from DV 200 and 201.
		/// </summary>
		private const string CNF = "SV=8193,U1,CONTROL_STATE\nSV=8194,A,PPExecName\nEC=100,U4,T3Timeout\nEC=101,A,EqpName\n" +
			"DV=200,A,LotID\nDV=201,I4,WaferCount\nSV=8196,L,WaferData,200 201\n" +
			"CE=1000,ProcessStart\nCE=1001,ProcessEnd\nRP=1,ProcessReport\n" +
			"AL=5000,4,TempHigh,Temperature over limit\nAL=5001,2,DoorOpen,Chamber door open\n";

		// 新しい起動 (初期化終了前) を CNF で
		public ChangeTests(ProgramFixture p)
		{
			this.p = p;
			// The program is stopped before the file is rewritten so that the new CNF is read on
			// start.
			p.stop();
			File.WriteAllText(Path.Combine(p.dir, "cnf", "equip_mon.cnf"), CNF);
			p.start();
		}

		private void init_end()
		{
			// S100F1 is handled asynchronously, so the test polls until init_flag changes instead
			// of checking it right away.
			p.peer.send(100, 1, false, new byte[0]);
			Assert.True(ProgramFixture.wait(() => control_info.init_flag != 0));
			class_control_constant.s100f1_flag = 0;		// 60 秒の更新停止を飛ばす
		}

		private TabControl tabs()
		{
			return ProgramFixture.field<TabControl>(p.form, "tabConMain");
		}

		// tabConMain の tab 番目を開き, 一覧の行 (列を '|' でつないだもの)
		private formCommon open(int tab)
		{
			p.on_ui(() =>
			{
				// Setting SelectedIndex alone is not enough; tabConMain_Click is called by
				// reflection on the UI thread to open the list.
				tabs().SelectedIndex = tab;
				p.call("tabConMain_Click", null, EventArgs.Empty);
			});
			formCommon f = null;
			// Waits until the form exists and its first row is not all blank ("||||", five empty
			// cells), a sign that the grid has been filled.
			Assert.True(ProgramFixture.wait(() => (f = form_common(tab)) != null && rows(f).Length > 0 && rows(f)[0] != "||||"));
			return f;
		}

		// class_form_info (internal) の一覧フォーム
		private static formCommon form_common(int hx)
		{
			// class_form_info is internal, so it is reached by reflection; the tests rely on it
			// returning null when no form is open for that index.
			return (formCommon)typeof(formCommon).Assembly.GetType("PrinoRix.class_form_info").GetMethod("get_form_common").Invoke(null, new object[] { hx });
		}

		private string[] rows(formCommon f)
		{
			return grid(f, "dgv");
		}

		private string[] grid(Form f, string name)
		{
			string[] r = null;
			p.on_ui(() =>
			{
				DataGridView d = ProgramFixture.field<DataGridView>(f, name);
				// Each row's cells are joined with '|' and null cells become empty strings, e.g.
				// "1|T3Timeout|100|U4|45".
				r = Enumerable.Range(0, d.RowCount).Select(i => string.Join("|",
					Enumerable.Range(0, d.ColumnCount).Select(c => (d[c, i].Value ?? "").ToString()))).ToArray();
			});
			return r;
		}

		private void click(object f, string menu, int cur_row = 0)
		{
			BindingFlags bf = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
			// The handlers act on the current row, so cur_row is set before the menu handler is
			// invoked on the UI thread with a null sender.
			f.GetType().GetField("cur_row", bf).SetValue(f, cur_row);
			p.on_ui(() => f.GetType().GetMethod(menu, bf).Invoke(f, new object[] { null, EventArgs.Empty }));
		}

		private HsmsPeer.Msg expect(int s, int f)
		{
			HsmsPeer.Msg m;
			// Messages with any other stream or function are skipped; a null from recv ends the
			// loop, so a message that never arrives yields null and fails the Assert.NotNull
			// calls.
			do m = p.peer.recv(5000); while (m != null && !(m.stream == s && m.function == f));
			return m;
		}

		private int hist_count(int hx)
		{
			return new class_hist().get_hist_count(hx);
		}

		/// <summary>
		/// One-byte items holding 1 and 0, used as the on/off values in the CE and alarm enable
		/// notices.
		/// </summary>
		private static readonly byte[] ON = item(9, new byte[] { 1 }, 0), OFF = item(9, new byte[] { 0 }, 0);

		[Fact]
		public void variables_ec_sv_dv_lists_from_start()
		{
			int n = hist_count(1);
			p.peer.send(102, 21, false, L(L(U4(8194), A("PP-0"))));		// 初期化終了前の F21: 捨てる
			p.peer.send(101, 25, false, L(L(U4(100), U4(45))));		// F25: 採る
			init_end();
			// History 1 must be unchanged, because neither message sent before initialisation adds
			// a record there.
			Assert.Equal(n, hist_count(1));
			formCommon ec = open(0), sv = open(1), dv = open(2);
			Assert.Equal(new[] { "1|T3Timeout|100|U4|45", "2|EqpName|101|A|" }, rows(ec));
			Assert.Equal(new[] { "1|CONTROL_STATE|8193|U1|5", "2|PPExecName|8194|A|", "3|WaferData|8196|L|0" }, rows(sv));
			Assert.Equal(new[] { "1|LotID|200|A|", "2|WaferCount|201|I4|0" }, rows(dv));

			// Of the sends below, exactly one adds to history 0 and one to 207, so the unknown EC
			// and the undecodable body must add nothing.
			int h207 = hist_count(207), h0 = hist_count(0);
			p.peer.send(2, 15, true, L(L(U4(101), A("HOST"))));		// ホストの S2F15: 履歴だけ (値は変化通知で)
			p.peer.send(101, 21, false, L(L(U4(999), U4(1))));		// 知らない EC
			p.peer.send(101, 21, false, L(L(U4(100), U4(1), U4(2))));		// 復号できない本体
			p.peer.send(101, 21, false, L(L(U4(101), A("EQP-7"))));
			p.peer.send(102, 21, false, L(L(U4(8194), A("PP-A"))));
			// The four bytes 0,0,0,25 are read as the I4 value 25, which the DV row must show.
			p.peer.send(103, 21, false, L(L(U4(201), item(28, new byte[] { 0, 0, 0, 25 }, 0))));
			Assert.True(ProgramFixture.wait(() => rows(dv)[1] == "2|WaferCount|201|I4|25"));
			Assert.True(ProgramFixture.wait(() => rows(ec)[1] == "2|EqpName|101|A|EQP-7" && rows(sv)[1] == "2|PPExecName|8194|A|PP-A"));
			Assert.Equal(h0 + 1, hist_count(0));
			Assert.Equal(h207 + 1, hist_count(207));
		}

		[Fact]
		public void reports_links_and_link_variables()
		{
			// An RP F25 sent before initialisation defines the links; a report with two variables
			// takes two rows, the second with empty leading cells.
			p.peer.send(104, 25, false, L(L(U4(1), L(U4(8193), U4(8196))), L(U4(2), L(U4(200)))));
			init_end();
			formCommon rp = open(3);
			Assert.Equal(new[] { "1|ProcessReport|1|0|CONTROL_STATE|8193", "|||1|WaferData|8196", "2||2|0|LotID|200" }, rows(rp));

			click(rp, "menuLink_Click");				// ﾘﾝｸ変数表示 → formRpLink → (L の変数) formRpVNest
			Form link = ProgramFixture.field<Form>(rp, "f_rlink");
			Assert.Equal(new[] { "1|CONTROL_STATE|8193|U1", "2|WaferData|8196|L" }, grid(link, "dgv"));
			// Row 1 selects WaferData, the L-type SV, whose detail view opens formRpVNest with its
			// member variables.
			click(link, "menuDetail_Click", 1);
			// No field holds this form, so it is looked up in Application.OpenForms, taking the
			// most recently opened one.
			Form nest = Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "formRpVNest");
			Assert.Equal(new[] { "1|LotID|200|A", "2|WaferCount|201|I4" }, grid(nest, "dgv"));
			p.on_ui(() => { nest.Close(); link.Close(); });

			int h212 = hist_count(212);
			p.peer.send(2, 33, true, L(U4(0), L(L(U4(1), L(U4(201))))));	// 知っている報告の再定義: S2F33 の履歴
			p.peer.send(104, 21, false, L(L(U4(1), L(U4(201)))));
			p.peer.send(104, 21, false, L(L(U4(7), L(U4(200), U4(8193)))));	// 新しい RPID
			// After these notices report 2 is gone and report 7 appears without a name, since only
			// report 1 is named in CNF.
			p.peer.send(104, 21, false, L(L(U4(2), L())));		// 空のリスト: RP= に無い報告は消える
			string[] want = { "1|ProcessReport|1|0|WaferCount|201", "2||7|0|LotID|200", "|||1|CONTROL_STATE|8193" };
			Assert.True(ProgramFixture.wait(() => rows(rp).SequenceEqual(want)));
			Assert.Equal(h212 + 1, hist_count(212));
		}

		[Fact]
		public void ce_links_and_alarm_enables()
		{
			// CE 1001 is linked to an empty list, so its link cells stay blank.
			p.peer.send(105, 25, false, L(L(U4(1000), L(U4(1))), L(U4(1001), L())));
			init_end();
			formCommon ce = open(4), al = open(5);
			Assert.Equal(new[] { "1|ProcessStart|1000|o|0|ProcessReport", "2|ProcessEnd|1001|o||" }, rows(ce));
			Assert.Equal(new[] { "1|TempHigh|5000|o|4|\"Temperature over limit\"", "2|DoorOpen|5001|o|2|\"Chamber door open\"" }, rows(al));

			// 装置の S6F11: CE 1000 に繋がる報告 1 の変数 (104F21 で定義) の名前で履歴 105 へ
			int h105 = hist_count(105);
			p.peer.send(104, 21, false, L(L(U4(1), L(U4(8193), U4(8194)))));
			p.peer.send(6, 11, false, L(U4(1), U4(1000), L(L(U4(1), L(U1(5), A("LOT1"))))));
			Assert.True(ProgramFixture.wait(() => hist_count(105) == h105 + 1));
			string[] r = new string[64];
			// The start index depends on get_direction: with 0 the new record is read from h105,
			// otherwise from 0.
			int m = new class_hist().get_hist_data(105, new class_hist().get_direction() == 0 ? h105 : 0, r.Length, r);
			// The first field of the record is skipped and the remaining m-1 fields are compared.
			Assert.Equal("1000|ProcessStart|1|1|ProcessReport|2|8193|CONTROL_STATE|5|8194|PPExecName|LOT1", string.Join("|", r.Skip(1).Take(m - 1)));

			int h505 = hist_count(505);
			p.peer.send(105, 23, false, L(L(U4(1000), OFF)));
			p.peer.send(2, 35, true, L(U4(0), L(L(U4(1001), L(U4(1))))));	// ホストの S2F35: リンクを変える
			p.peer.send(106, 23, false, L(L(U4(5000), A("x"))));		// 復号できない本体
			p.peer.send(106, 23, false, L(L(U4(5001), OFF)));
			p.peer.send(106, 23, false, L(L(U4(9999), ON)));		// 知らない ALID: 履歴だけ
			Assert.True(ProgramFixture.wait(() => rows(ce)[0].StartsWith("1|ProcessStart|1000|x") && rows(ce)[1] == "2|ProcessEnd|1001|o|0|ProcessReport"));
			Assert.True(ProgramFixture.wait(() => rows(al)[1].StartsWith("2|DoorOpen|5001|x")));
			Assert.Equal(h505 + 2, hist_count(505));
			// Host S5F3 with 0x80 and an empty item enables every alarm, so DoorOpen turns back to
			// o.
			p.peer.send(5, 3, true, L(B(0x80), item(44, new byte[0], 0)));	// ホストの S5F3: 全部有効
			Assert.True(ProgramFixture.wait(() => rows(al)[1].StartsWith("2|DoorOpen|5001|o")));

			// 1024 項目を超えるﾘﾝｸ定義 (1 CE に 511 報告) も記録し, 一覧に出る; その後ﾘﾝｸを戻す
			int h213 = hist_count(213);
			// 511 copies of report 1 give a link definition longer than 1024 items; it must still
			// add exactly one 213 record.
			p.peer.send(2, 35, true, L(U4(0), L(L(U4(1001), L(Enumerable.Repeat(U4(1), 511).ToArray())))));
			Assert.True(ProgramFixture.wait(() => hist_count(213) == h213 + 1));
			Assert.Equal("ProcessReport", ObjectMsgTests.cell(p, 213, "RPNAME"));
			// Puts back the single link so the next check sees a normal definition.
			p.peer.send(2, 35, true, L(U4(0), L(L(U4(1001), L(U4(1))))));
			Assert.True(ProgramFixture.wait(() => hist_count(213) == h213 + 2));
		}

		[Fact]
		public void engine_and_driver_info_from_s99()
		{
			init_end();
			// Opening tab 13 makes the program request S99F1, which expect waits for before the
			// reply is sent.
			p.on_ui(() => { tabs().SelectedIndex = 13; p.call("tabConMain_Click", null, EventArgs.Empty); });
			Assert.NotNull(expect(99, 1));
			p.peer.send(99, 3, false, L(U4(1), A("/log"), A("eng.log"), U4(1000000), U4(3), A("eng.inf"), A("/bkup"),
				U4(10), U4(5), U4(20), U4(4), U4(25), U4(100), U4(8), U4(8), U4(16), A("/spool"), U4(5000), U4(0), U4(1), U4(1), U4(5010), U4(0)));
			Assert.NotNull(expect(99, 11));
			byte[] b0 = item(8, new byte[0], 0);
			// The body is built by hand from raw items; the expected rows list S64 with functions
			// 1 and 3 and S65 with function 5.
			p.peer.send(99, 13, false, item(0, b0.Concat(U4(64)).Concat(L(U4(1), U4(3))).Concat(b0).Concat(U4(65)).Concat(L(U4(5))).ToArray(), 2));
			Form es = ProgramFixture.field<Form>(p.form, "f_EngSys");
			Assert.True(ProgramFixture.wait(() => grid(es, "dgvUMsg")[1] == "2|S65|S65F5"));
			Assert.Equal("1|S64|S64F1, S64F3", grid(es, "dgvUMsg")[0]);
			Assert.Equal(new[] { "2|LOG_PATH|/log", "23|MON_DEVICE|0" }, new[] { grid(es, "dgvCnf")[1], grid(es, "dgvCnf")[22] });

			p.on_ui(() => { tabs().SelectedIndex = 14; p.call("tabConMain_Click", null, EventArgs.Empty); });
			Assert.NotNull(expect(99, 21));
			byte[] port = L(U4(1), U4(1), U4(5000), A("127.0.0.1"), L(U4(1), U4(2), U4(4500), U4(4), U4(1000), U4(500), U4(1000), U4(1000)),
				U4(120), U4(1), U4(0), U4(1), U4(0));
			p.peer.send(99, 23, false, L(U4(65536), U4(32), U4(1), U4(6), U4(200), A("dshdr2.log"), U4(5100), U4(2), L(port), L(L(U4(0), L(U4(0), U4(1)), U4(1)))));
			Assert.NotNull(expect(99, 31));
			p.peer.send(99, 33, false, L(U4(1), U4(30), L(L(U4(0), U4(1), U4(3))), L(L(U4(0), U4(1)))));
			Form dr = ProgramFixture.field<Form>(p.form, "f_DshDr2");
			Assert.True(ProgramFixture.wait(() => grid(dr, "dgvDv")[0] == "1|0|0001|1|Opened"));
			Assert.Equal("1|1|passive|5000|127.0.0.1|45000 ms|10000 ms|5000 ms|10000 ms|10000 ms|120 sec|on|off|on|off|Opened|Selected", grid(dr, "dgvPort")[0]);
			// Row 10 shows FREE_TRANSACTION with the 30 carried in S99F33.
			Assert.Equal(new[] { "1|MAX_MSG_SIZE|65536 ﾊﾞｲﾄ", "10|FREE_TRANSACTION|30" }, new[] { grid(dr, "dgvDrv")[0], grid(dr, "dgvDrv")[9] });
		}

		[Fact]
		public void change_history_all_and_per_item()
		{
			init_end();
			p.peer.send(101, 21, false, L(L(U4(101), A("EQP-7"))));
			p.peer.send(101, 21, false, L(L(U4(100), U4(30))));
			formCommon ec = open(0);
			Assert.True(ProgramFixture.wait(() => rows(ec)[0] == "1|T3Timeout|100|U4|30"));
			int n = hist_count(0);

			click(ec, "menuChgAll_Click");					// 全更新履歴
			formCommon all = null;
			// Form index 500 is the all-change history; it is ready when its row count equals the
			// history 0 count and its first row is no longer the blank placeholder.
			Assert.True(ProgramFixture.wait(() => (all = form_common(500)) != null && rows(all).Length == n && rows(all)[0] != "---||||"));
			Assert.Contains(rows(all), r => r.EndsWith("|EqpName|101|EQP-7"));
			click(ec, "menuChgInd_Click", 1);					// 個別更新履歴 (EqpName)
			// The per-item history is registered by kind 0 and id "101" and fetched through the
			// same internal class.
			formCommon ind = (formCommon)typeof(formCommon).Assembly.GetType("PrinoRix.class_form_info").GetMethod("get_id_form_list").Invoke(null, new object[] { 0, "101" });
			p.peer.send(101, 21, false, L(L(U4(101), A("EQP-8"))));
			// A new EqpName change must appear in the per-item list and also add one row to the
			// all-change list.
			Assert.True(ProgramFixture.wait(() => rows(ind).Length >= 2 && rows(ind).All(r => r.Contains("|EqpName|101|EQP-"))));
			Assert.True(ProgramFixture.wait(() => rows(all).Length == n + 1));

			// Closing the all-change history re-enables menuChgAll.
			p.on_ui(() => all.Close());						// 終了通知: 全更新履歴をまた開ける
			Assert.True(ProgramFixture.field<ToolStripMenuItem>(ec, "menuChgAll").Enabled);
			p.on_ui(() => ind.Close());
			// Closing the per-item form removes its registration, so the same lookup now returns
			// null.
			Assert.Null(typeof(formCommon).Assembly.GetType("PrinoRix.class_form_info").GetMethod("get_id_form_list").Invoke(null, new object[] { 0, "101" }));
		}
	}
}

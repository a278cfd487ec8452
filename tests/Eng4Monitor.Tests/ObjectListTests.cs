/*
 * Drives the program's object lists end to end. The HSMS peer sends change notices on streams 107
 * to 113, with function 21 adding or updating a row and function 23 removing one. The test then
 * reads the matching list tab as '|'-joined text rows and polls until the expected fragments
 * appear. History and attribute views are opened by setting the list's private current row and
 * invoking its private menu handler. All tests share one fixture and one running program, so rows
 * pile up across tests and most checks test for containment, not exact contents.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PrinoRix;
using Xunit;
using static Eng4Monitor.Tests.HsmsPeer;

namespace Eng4Monitor.Tests
{
	// 装置情報の PP/FPP/Recipe/PJ/CJ/Carrier/Substrate 一覧: 変化通知 (107..113, F21) から一覧の行へ
	public class ObjectListTests : IClassFixture<ProgramFixture>
	{
		private readonly ProgramFixture p;

		public ObjectListTests(ProgramFixture p)
		{
			this.p = p;
			// Only while init_flag is still 0 is S100F1 sent, and the constructor waits until the
			// program sets s100f1_flag to 1 to show it was handled.
			if (control_info.init_flag == 0)
			{
				p.peer.send(100, 1, false, new byte[0]);
				Assert.True(ProgramFixture.wait(() => class_control_constant.s100f1_flag == 1));
			}
			class_control_constant.s100f1_flag = 0;		// 60 秒の表示更新止めを飛ばす
		}

		// タブ tab の一覧を開き (開いていればそのまま), 行 (列を '|' でつないだもの) を返す
		private string[] rows(int tab)
		{
			string[] r = null;
			p.on_ui(() =>
			{
				// An empty id_string picks the whole list; per-ID history forms share a hist_index
				// but carry the ID, as the one for PP1 does below.
				Func<formCommon> open = () => Application.OpenForms.OfType<formCommon>().FirstOrDefault(x => x.hist_index == tab && x.id_string == "");
				formCommon f = open();
				if (f == null)
				{
					// With no list open yet, this selects the tab and raises the main form's tab
					// click handler, then looks the form up again.
					ProgramFixture.field<TabControl>(p.form, "tabConMain").SelectedIndex = tab;
					p.call("tabConMain_Click", null, EventArgs.Empty);
					f = open();
				}
				r = text((DataGridView)f.Controls.Find("dgv", true)[0]);
			});
			return r;
		}

		private static string[] text(DataGridView d)
		{
			// Convert.ToString turns a null cell into "", so an empty cell shows as adjacent bars,
			// as in "PJ2|14|||0|W1".
			return Enumerable.Range(0, d.RowCount).Select(i =>
				string.Join("|", Enumerable.Range(0, d.ColumnCount).Select(c => Convert.ToString(d[c, i].Value)))).ToArray();
		}

		private bool shows(int tab, params string[] want)
		{
			// The whole list is re-read on each poll. The check passes only when every wanted
			// fragment is a substring of some row, and different fragments may match different
			// rows.
			return ProgramFixture.wait(() => { string[] r = rows(tab); return want.All(w => r.Any(x => x.Contains(w))); });
		}

		// 一覧 tab で id の行を選び, ﾒﾆｭｰ menu を実行して, 開いたﾌｫｰﾑ (型 T, 条件 which) の表 grid の行を返す
		private string[] menu<T>(int tab, string id, string menu, Func<T, bool> which, string grid = "dgv") where T : Form
		{
			string[] r = null;
			p.on_ui(() =>
			{
				// First throws unless rows has already opened this list.
				formCommon f = Application.OpenForms.OfType<formCommon>().First(x => x.hist_index == tab && x.id_string == "");
				DataGridView d = (DataGridView)f.Controls.Find("dgv", true)[0];
				// The ID is matched in column 1; in the CJ list column 0 is empty, e.g.
				// "|CJ1|...".
				int row = Enumerable.Range(0, d.RowCount).First(i => Convert.ToString(d[1, i].Value) == id);
				// Setting cur_row takes the place of selecting the row with the mouse before the
				// handler runs.
				typeof(formCommon).GetField("cur_row", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, row);
				typeof(formCommon).GetMethod(menu, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
			});
			ProgramFixture.wait(() =>
			{
				p.on_ui(() =>
				{
					// LastOrDefault takes the newest matching form, since earlier tests can leave
					// forms of the same type open.
					T g = Application.OpenForms.OfType<T>().LastOrDefault(which);
					r = g == null ? null : text((DataGridView)g.Controls.Find(grid, true)[0]);
				});
				// Keeps polling while the grid has no rows or a blank first row, so a form shown
				// before it is filled is read again.
				return r != null && r.Length > 0 && r[0] != "";
			});
			return r;
		}

		[Fact]
		public void pp_fpp_and_recipe_notices_fill_and_update_their_lists()
		{
			p.peer.send(107, 21, false, L(A("PP1"), A("body one")));
			p.peer.send(107, 21, false, L(A("PP2"), A("body two")));
			p.peer.send(108, 21, false, L(A("FPP1"), A("MDL-A"), A("1.0"), L(L(A("CC1"), L(A("p1"), U4(5))))));
			p.peer.send(109, 21, false, L(A("RCP1"), L(L(A("TEMP"), U4(350))), A("rb1")));
			Assert.True(shows(formMain.TABX_PP, "PP1|PP1|body one", "PP2|PP2|body two"));
			Assert.True(shows(formMain.TABX_FPP, "FPP1|MDL-A|1.0|0|CC1|0|p1", "|5|"));
			Assert.True(shows(formMain.TABX_RCP, "RCP1|\"rb1\"|0|TEMP|350"));
			// A second notice for PP1 replaces the body in its existing row. It also adds a second
			// PP1 entry to the history checked below.
			p.peer.send(107, 21, false, L(A("PP1"), A("body three")));
			Assert.True(shows(formMain.TABX_PP, "PP1|PP1|body three"));

			// 全更新履歴, 個別更新履歴
			string[] all = menu<formCommon>(formMain.TABX_PP, "PP1", "menuChgAll_Click", x => x.hist_index == 506 && x.id_string == "");
			Assert.Contains(all, r => r.EndsWith("|update|PP2|body two"));
			string[] one = menu<formCommon>(formMain.TABX_PP, "PP1", "menuChgInd_Click", x => x.id_string == "PP1");
			// Everything before "|update|" is cut off and the rows are sorted, so the check does
			// not depend on the leading columns or on row order.
			Assert.Equal(new[] { "update|PP1|body one", "update|PP1|body three" }, one.Select(r => r.Substring(r.IndexOf("|update|") + 1)).OrderBy(r => r).ToArray());
		}

		[Fact]
		public void pj_and_cj_notices_fill_their_lists()
		{
			// PJ2 sends a flat list of one ID where PJ1 sends carrier/slot pairs; its row then has
			// empty carrier columns and W1 further on.
			p.peer.send(110, 21, false, L(U4(1), A("PJ1"), U1(13), L(L(A("CAR1"), L(U1(1)))), L(U1(1), A("R1"), L()), U1(1), L(U4(100))));
			p.peer.send(110, 21, false, L(U4(2), A("PJ2"), U1(14), L(A("W1")), L(U1(1), A("R2"), L()), U1(0), L()));
			Assert.True(shows(formMain.TABX_PRJ, "PJ1|13|0|CAR1|0|1|1|R1|", "100(???)", "PJ2|14|||0|W1|1|R2|"));

			p.peer.send(111, 21, false, cj("CJ1", 3, L(A("PauseEvent"), L(U4(1000))), L(A("PRJobStatusList"), L(L(A("PJ1"), U1(2)), L(A("PJ2"), U1(4))))));
			p.peer.send(111, 21, false, cj("CJ2", 1, L(A("CarrierInputSpec"), L(A("CAR1"), A("CAR2")))));
			// CJ2's carrier list shows as "CAR1, CAR2". Attributes that were not sent show "-".
			Assert.True(shows(formMain.TABX_CJ, "|CJ1|-|-|-|-|-|参照|-|-|参照|-|3", "|CJ2|CAR1, CAR2|-|-|-|-|-|-|-|-|-|1"));
			p.peer.send(111, 21, false, L(A("ControlJob:BAD"), A("ControlJob")));	// L,3 でない: 捨てる
			p.peer.send(111, 23, false, A("CJ2"));
			// This update for CJ1 carries no PauseEvent, and the expected row shows "-" there
			// again. The row therefore follows only the latest notice's attributes.
			p.peer.send(111, 21, false, cj("CJ1", 5, L(A("PRJobStatusList"), L(L(A("PJ1"), U1(3))))));
			Assert.True(shows(formMain.TABX_CJ, "|CJ1|-|-|-|-|-|-|-|-|参照|-|5"));
			Assert.DoesNotContain(rows(formMain.TABX_CJ), r => r.Contains("CJ2") || r.Contains("BAD"));

			// 属性一覧表 (ｴﾝｼﾞﾝの CJ), 個別更新履歴, 全更新履歴の行の属性一覧表 (通知の時の属性)
			Assert.Equal(new[] { "1|PJ1|3" }, menu<formCjAttr>(formMain.TABX_CJ, "CJ1", "menuAttrList_Click_1", x => x.h_id == "CJ1", "dgvPSL"));
			Assert.Equal(2, menu<formCommon>(formMain.TABX_CJ, "CJ1", "menuChgInd_Click", x => x.id_string == "CJ1").Length);
			string[] all = menu<formCommon>(formMain.TABX_CJ, "CJ1", "menuChgAll_Click", x => x.hist_index == 510 && x.id_string == "");
			// Min compares strings, so it finds the first notice only while column 1 sorts in
			// arrival order.
			string t = all.Where(r => r.Contains("|update|CJ1|")).Select(r => r.Split('|')[1]).Min();	// 最初の CJ1 通知
			// The history's attribute view shows the statuses as sent in that first notice, PJ1 at
			// 2 and PJ2 at 4, not the later 3.
			Assert.Equal(new[] { "1|PJ1|2", "2|PJ2|4" }, menu<formCjHistAttr>(510, t, "menuAttrList_Click_1", x => true, "dgvPSL"));
		}

		// CJ 変化通知 (S14F9 の形): L,3 <OBJSPEC> <OBJTYPE> L,n { L,2 <ATTRID> <ATTRDATA> }
		private static byte[] cj(string id, byte state, params byte[][] attrs)
		{
			// ObjID and State always come first, followed by the given attributes. For example,
			// cj("CJ2", 1, x) builds L,3 with "ControlJob:CJ2", "ControlJob" and a list of ObjID,
			// State and x.
			return L(A("ControlJob:" + id), A("ControlJob"), L(new[] { L(A("ObjID"), A(id)), L(A("State"), U1(state)) }.Concat(attrs).ToArray()));
		}

		[Fact]
		public void carrier_and_substrate_notices_fill_and_update_their_lists()
		{
			p.peer.send(112, 21, false, L(A("CAR1"), U1(1), U1(25), A("PROD"), U1(1), U1(2), U1(0), A("LP1"), U1(1), L(L(U1(1), A("M1"), A("W1"), A("CAR1.01")))));
			p.peer.send(113, 21, false, L(A("W1"), A("AQ1"), A("LOT1"), A("LP1"), A("SRC"), A("DST"), A(""), A(""), U1(1), U1(0), U1(1), U1(2), U1(0), U1(0), U1(0), L(L(A("LP1"), A("t1"), A("t2")))));
			Assert.True(shows(formMain.TABX_CAR, "CAR1|0|25|PROD|1|2|0|LP1|", "M1|W1|CAR1.01"));
			Assert.True(shows(formMain.TABX_SUBST, "W1|2|AQ1|LOT1|LP1|SRC|DST|"));
			// One location entry in the substrate notice gives exactly one row in its location
			// history.
			Assert.Equal(new[] { "1|LP1|t1|t2" }, menu<formSubstHist>(formMain.TABX_SUBST, "W1", "menuLocHist_Click", x => true));	// ﾛｹｰｼｮﾝ履歴表示
			// Sending the same carrier again with location PM1 and an empty slot map updates its
			// row in place.
			p.peer.send(112, 21, false, L(A("CAR1"), U1(1), U1(25), A("PROD"), U1(1), U1(2), U1(0), A("PM1"), U1(0), L()));
			Assert.True(shows(formMain.TABX_CAR, "CAR1|0|25|PROD|1|2|0|PM1|"));
		}

		[Fact]
		public void a_rejected_body_or_unknown_id_leaves_the_list_and_the_program_goes_on()
		{
			p.peer.send(112, 21, false, L(A("BAD"), U1(1)));			// 復号できない: 捨てる
			p.peer.send(112, 23, false, A("NOSUCH"));				// 知らない ID の削除
			// A valid notice after the bad ones must still reach its list, which shows that
			// receiving went on.
			p.peer.send(107, 21, false, L(A("PPX"), A("after")));
			Assert.True(shows(formMain.TABX_PP, "PPX|PPX|after"));
			Assert.DoesNotContain(rows(formMain.TABX_CAR), r => r.Contains("BAD") || r.Contains("NOSUCH"));
		}
	}
}

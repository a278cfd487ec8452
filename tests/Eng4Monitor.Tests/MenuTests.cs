/*
 * Drives the menu dialogs of the running program through ProgramFixture. modal runs a menu handler
 * on the UI thread, and a timer applies one scripted step to each modal form as it appears. The
 * tests cover deleting history by kind and all at once, checking input to the maximum record count
 * and its effect, and saving the folder, grid layout and colours. After a stop and restart they
 * check that these settings are read back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrinoRix;
using Xunit;

namespace Eng4Monitor.Tests
{
	// メニューのダイアログ: 履歴情報管理の種類別/全削除, 最大ﾚｺｰﾄﾞ数, 次の起動で読み戻す設定
	public class MenuTests : IClassFixture<ProgramFixture>
	{
		private readonly ProgramFixture p;
		private readonly class_hist h = new class_hist();

		public MenuTests(ProgramFixture p)
		{
			this.p = p;
		}

		// menu を UI で開き, 開いたﾓｰﾀﾞﾙﾌｫｰﾑ (ﾀﾞｲｱﾛｸﾞ, MessageBox) に順に steps を当てる。MessageBox の文を返す
		private string modal(string menu, params Action<Form>[] steps)
		{
			string msgs = "";
			int i = 0;
			Exception err = null;
			p.on_ui(() =>
			{
				// The timer ticks on the UI thread while p.call blocks in the dialog's modal loop.
				// Every 200 ms it takes the last visible modal form and applies the next step to
				// it.
				Timer t = new Timer();
				t.Interval = 200;
				t.Tick += (s, e) =>
				{
					Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
					if (top == null || i >= steps.Length) return;
					Action<Form> a = steps[i++];
					// The text comes from a non-public msgbox_text field. Forms without that field
					// add nothing, so the return lists only message-box texts, each ended by "|".
					object txt = top.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(top);
					if (txt != null) msgs += txt + "|";
					// BeginInvoke lets the tick return before the step runs. An exception is kept
					// and the form is closed, so the modal loop ends and modal rethrows the
					// exception.
					top.BeginInvoke((Action)(() => { try { a(top); } catch (Exception ex) { err = ex; top.Close(); } }));
				};
				t.Start();
				p.call(menu, null, EventArgs.Empty);
				t.Stop();
			});
			if (err != null) throw err;
			return msgs;
		}

		private static Action<Form> answer(DialogResult r)
		{
			return f => f.DialogResult = r;
		}

		private static T f<T>(object o, string name)
		{
			return ProgramFixture.field<T>(o, name);
		}

		// class_dgv は internal
		private static System.Reflection.FieldInfo dgv(string name)
		{
			return typeof(formMain).Assembly.GetType("PrinoRix.class_dgv").GetField(name);
		}

		private void seed(params int[] hxs)
		{
			// One row per index is enough to give that index a history file.
			foreach (int hx in hxs) h.put_hist_data(hx, 2, new string[] { "20240101-000000000", "x" });
		}

		private bool file(string name)
		{
			return File.Exists(Path.Combine(class_control_constant.HISTORY_DIR, name + ".txt"));
		}

		[Fact]
		public void hist_mgr_deletes_the_chosen_kind_and_all()
		{
			int[] hxs = { 100, 115, 116, 200, 251, 300, 315, 316, 400, 451, 500 };
			seed(hxs);

			// 送信1次: E15F13 (115) を応答 (315) と共に選択削除
			string m = modal("menuEqReq_Click",
				x => { DataGridView d = f<DataGridView>(x, "dgv"); Assert.Equal("S15F13", d[1, 15].Value); d.ClearSelection(); f<Button>(x, "btnDel").PerformClick(); },
				answer(DialogResult.OK),
				x => { DataGridView d = f<DataGridView>(x, "dgv"); d[0, 15].Selected = true; f<Button>(x, "btnDel").PerformClick(); },
				answer(DialogResult.Yes),
				x => x.Close());
			// Deleting with nothing selected first shows the select-a-row message. With row 15
			// selected, answering Yes clears 115 together with its reply 315 and both files, and
			// other kinds stay.
			Assert.Equal("削除対象行を選択してください。|S15F13 更新履歴情報を削除してよろしいですか|", m);
			Assert.Equal(0, h.get_hist_count(115));
			Assert.Equal(0, h.get_hist_count(315));
			Assert.False(file("E15F13"));
			Assert.False(file("H15F14"));
			Assert.NotEqual(0, h.get_hist_count(116));
			Assert.NotEqual(0, h.get_hist_count(451));
			Assert.True(file("E1F1"));

			// 全履歴: いいえ では残り, はい で各範囲の最後の種類まで消える
			modal("menuAll_Click", x => f<Button>(x, "btnDelOnce").PerformClick(), answer(DialogResult.No), x => x.Close());
			Assert.NotEqual(0, h.get_hist_count(116));
			modal("menuAll_Click", x => f<Button>(x, "btnDelOnce").PerformClick(), answer(DialogResult.Yes));
			foreach (int hx in hxs) Assert.Equal(0, h.get_hist_count(hx));
			Assert.Empty(Directory.GetFiles(class_control_constant.HISTORY_DIR));
		}

		[Fact]
		public void max_record_dialog_checks_and_bounds_the_history()
		{
			int old = class_hist.MAX_COUNT;
			Func<string, Action<Form>> ok = s => x => { f<TextBox>(x, "txtMaxRecord").Text = s; f<Button>(x, "btnOK").PerformClick(); };
			try
			{
				// The steps alternate a text entry with closing its message box. An empty entry, a
				// non-number and 5 (below 10) are refused, and 20 is accepted.
				string m = modal("menuMaxRecord_Click", ok(""), answer(DialogResult.OK), ok("abc"), answer(DialogResult.OK),
					ok("5"), answer(DialogResult.OK), ok("20"));
				Assert.Equal("ﾚｺｰﾄﾞ数を入力してください。|ﾚｺｰﾄﾞ数は数値で入力してください。|ﾚｺｰﾄﾞ数は10～10000の範囲で入力してください。|", m);
				Assert.Equal(20, class_hist.MAX_COUNT);
				// The accepted value is saved under the program folder's bin directory.
				Assert.Equal("20", File.ReadAllText(Path.Combine(p.dir, "bin", "max_rec_size.txt")).Trim());
				// 25 puts into one index keep only 20 rows, the new cap.
				for (int i = 0; i < 25; i++) seed(105);
				Assert.Equal(20, h.get_hist_count(105));
			}
			finally
			{
				class_hist.MAX_COUNT = old;
			}
		}

		[Fact]
		public void folder_dgv_and_menu_colour_are_read_back_at_the_next_start()
		{
			string hd = Path.Combine(p.dir, "hist2");
			Directory.CreateDirectory(hd);
			Func<string, Action<Form>> ok = s => x => { f<TextBox>(x, "txtFolder").Text = s; f<Button>(x, "btnOK").PerformClick(); };
			// An empty entry and a folder that does not exist are refused before hd is accepted.
			string m = modal("menuFolder_Click", ok(""), answer(DialogResult.OK), ok(hd + "x"), answer(DialogResult.OK), ok(hd));
			Assert.Equal("保存場所を入力してください。|!! " + hd + "x ﾌｫﾙﾀﾞが見つかりませんでした。|", m);
			Assert.Equal(hd, class_control_constant.HISTORY_DIR);

			modal("menuDgvSetting_Click", x => { f<ComboBox>(x, "cbRowCount").SelectedIndex = 2; f<ComboBox>(x, "cbCellHeight").SelectedIndex = 5; f<Button>(x, "btnOK").PerformClick(); });
			Assert.Equal(20, dgv("DEFAULT_ROWS").GetValue(null));
			Color c = Color.FromArgb(10, 20, 30);
			modal("menuColor_Click", x => { f<ColorDialog>(p.form, "dlgColor").Color = c; x.DialogResult = DialogResult.OK; });
			Assert.Equal(c.ToArgb(), class_control_constant.MENU_COLOR.ToArgb());
			Color sel = class_control_constant.COLOR_SEL_BG;
			p.on_ui(() => f<ComboBox>(p.form.fLog, "cbLogLevel").SelectedIndex = 0);	// formLog の Log Off

			// The test stops the program, overwrites the in-memory values and starts it again. The
			// checks that follow can pass only if the saved settings were reloaded.
			p.stop();
			dgv("DEFAULT_ROWS").SetValue(null, 40);
			dgv("ROW_HEIGHT").SetValue(null, 16);
			class_control_constant.COLOR_SEL_BG = Color.White;
			p.start();
			Assert.Equal(hd, class_control_constant.HISTORY_DIR);
			Assert.Equal(20, dgv("DEFAULT_ROWS").GetValue(null));
			// The cell-height choice at index 5 comes back as a row height of 19.
			Assert.Equal(19, dgv("ROW_HEIGHT").GetValue(null));
			Assert.Equal(sel.ToArgb(), class_control_constant.COLOR_SEL_BG.ToArgb());
			Assert.Equal(c.ToArgb(), class_control_constant.MENU_COLOR.ToArgb());
			Assert.Equal(0, p.form.fLog.get_log_level());
			// Moves the log level off Log Off so later tests in the shared fixture still log.
			p.on_ui(() => f<ComboBox>(p.form.fLog, "cbLogLevel").SelectedIndex = 1);
		}
	}
}

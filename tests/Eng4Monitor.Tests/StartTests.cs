/*
 * One test covers the whole life of the program. It checks the S1F13 sent at startup, the title,
 * the HSMS lamp and the log, then that a second start is refused. It changes two settings, stops
 * the program, and starts it again in the same folder to see the settings read back.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PrinoRix;
using Xunit;

namespace Eng4Monitor.Tests
{
	// 起動: 画面, ログ, エンジン, HSMS ランプ, S1F13, 二重起動の拒否, 終了時の設定保存と次の起動での読み戻し
	public class StartTests : IClassFixture<ProgramFixture>
	{
		private readonly ProgramFixture p;

		public StartTests(ProgramFixture p)
		{
			this.p = p;
		}

		[Fact]
		public void start_selects_sends_s1f13_refuses_a_second_start_and_keeps_settings()
		{
			Assert.NotNull(p.s1f13);
			Assert.Equal("S1F13 W", "S" + p.s1f13.stream + "F" + p.s1f13.function + (p.s1f13.wbit ? " W" : ""));
			Assert.Equal(HsmsPeer.L(HsmsPeer.U1(0), HsmsPeer.L(HsmsPeer.A("MONITR"), HsmsPeer.A("VER1.0"))), p.s1f13.body);
			Assert.EndsWith(" - 試用版", p.form.Text);
			Assert.True(ProgramFixture.wait(() => ProgramFixture.field<ToolStripMenuItem>(p.form, "menuHSMSState").Text == "●"));
			Assert.Contains("Eng4Monitor Program Start", File.ReadAllText(Path.Combine(p.dir, "bin\\Eng4Monitor.log")));

			FieldInfo mutex = typeof(formMain).GetField("app_mutex", BindingFlags.NonPublic | BindingFlags.Static);
			object first = mutex.GetValue(null);
			// The check stores a new handle in app_mutex, so that handle is closed and the first
			// put back for stop to close.
			Assert.True((bool)p.call("check_multiple_app_start"));
			ZalvaLin.eng_lib.CloseHandle((IntPtr)mutex.GetValue(null));
			mutex.SetValue(null, first);

			p.peer.send(100, 1, false, new byte[0]);
			// After S100F1 the init-end lamp reads "■".
			Assert.True(ProgramFixture.wait(() => ProgramFixture.field<ToolStripMenuItem>(p.form, "menuInitEnd").Text == "■"));

			// Toggles two settings that stop is expected to save.
			p.call("menuFromNew_Click", null, EventArgs.Empty);
			p.call("menuLogOnOff_Click", null, EventArgs.Empty);
			p.peer.Dispose();
			// Closing the peer's connection turns the HSMS lamp to "--".
			Assert.True(ProgramFixture.wait(() => ProgramFixture.field<ToolStripMenuItem>(p.form, "menuHSMSState").Text == "--"));
			p.stop();
			Assert.Equal("1", File.ReadAllText(Path.Combine(p.dir, "bin", "hist_disp_order.txt")).Trim());

			// Restarting in the same folder must read back both toggled settings.
			p.start();
			Assert.NotNull(p.s1f13);
			Assert.True(ProgramFixture.field<ToolStripMenuItem>(p.form, "menuFromNew").Checked);
			Assert.False(ProgramFixture.field<ToolStripMenuItem>(p.form, "menuLogOnOff").Checked);
		}
	}
}

/*
 * Starts the program for a test class in its own temporary folder. It writes a cnf for a free
 * port, makes bin the current directory, shows formMain on one shared UI thread, and connects an
 * HsmsPeer that keeps the first message received. on_ui runs work on that thread; field, call and
 * wait give tests reflection access and polling. A test may call stop and then start to restart in
 * the same folder, and Dispose stops the program and restores the directory.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PrinoRix;
using Xunit;
using ZalvaLin;

namespace Eng4Monitor.Tests
{
	// formMain を作業ﾌｫﾙﾀﾞ <dir>/bin で UI スレッド上に起動し、HSMS の相手をつなぐ
	public class ProgramFixture : IDisposable
	{
		/// <summary>
		/// Guid gives each fixture its own folder, so logs and saved settings of one class never
		/// meet another's.
		/// </summary>
		public readonly string dir = Path.Combine(Path.GetTempPath(), "mon_" + Guid.NewGuid().ToString("N"));
		public readonly int port = HsmsPeer.free_port();
		public formMain form;
		public HsmsPeer peer;
		public HsmsPeer.Msg s1f13;

		/// <summary>
		/// Static, so all fixtures share one UI thread; Invoke on it runs actions there.
		/// </summary>
		private static Form anchor;
		private readonly string old_dir = Directory.GetCurrentDirectory();

		public ProgramFixture()
		{
			HsmsPeer.write_cnf(Path.Combine(dir, "cnf"), port);
			Directory.CreateDirectory(Path.Combine(dir, "bin"));
			Directory.SetCurrentDirectory(Path.Combine(dir, "bin"));

			// UI スレッドは全ﾌｨｸｽﾁｬで一つ (X の表示を複数のスレッドが回すと Mono が XFilterEvent で落ちる)
			if (anchor == null)
			{
				ManualResetEvent ready = new ManualResetEvent(false);
				Thread ui = new Thread(() =>
				{
					anchor = new Form();
					anchor.CreateControl();
					// Reading Handle creates the window handle, so Invoke works before
					// Application.Run starts the loop.
					IntPtr h = anchor.Handle;
					ready.Set();
					Application.Run();
				});
				ui.SetApartmentState(ApartmentState.STA);
				// A background thread does not keep the test process alive after the tests end.
				ui.IsBackground = true;
				ui.Start();
				// Blocks until anchor exists, so no on_ui call can come before it.
				ready.WaitOne();
			}
			start();
		}

		public void on_ui(Action a)
		{
			// Invoke waits for the action to finish, and an exception thrown inside it is rethrown
			// here.
			anchor.Invoke(a);
		}

		// 起動 (formMain_Load) と HSMS 接続, S1F13 の受信
		public void start()
		{
			// 新しいプロセスとして (static の前回の HSMS 状態を戻す)
			typeof(formMain).GetField("hsms_st_old", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1);
			// These statics survive a stop in the same process, so start clears them as a fresh
			// start would find them.
			control_info.init_flag = 0;
			class_control_constant.s100f1_flag = 0;
			on_ui(() => { form = new formMain(); form.Show(); });
			peer = new HsmsPeer(port);
			s1f13 = peer.recv(10000);
		}

		// 終了 (formMain_FormClosing) : 二重起動防止の mutex はプロセス終了まで残るので閉じる
		public void stop()
		{
			peer.Dispose();
			on_ui(() => form.Close());
			eng_lib.CloseHandle((IntPtr)typeof(formMain).GetField("app_mutex", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
		}

		public static T field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		public object call(string name, params object[] args)
		{
			object r = null;
			on_ui(() => { r = typeof(formMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, args); });
			return r;
		}

		public static bool wait(Func<bool> cond)
		{
			// At most 100 checks 100 ms apart, about ten seconds, then gives up with false.
			for (int i = 0; i < 100; i++)
			{
				if (cond()) return true;
				Thread.Sleep(100);
			}
			return false;
		}

		public void Dispose()
		{
			// stop comes first because the program runs with bin as the current directory.
			stop();
			Directory.SetCurrentDirectory(old_dir);
		}
	}
}

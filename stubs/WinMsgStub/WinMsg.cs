// Stand-in for the Windows user32 SendMessage, managed half: NOT the real Windows API.
// The native SendMessage of libengstub.so (../winapi.c) calls WinMsg.Send through Mono's
// embedding API; Send finds the control that owns the window handle and runs its WndProc on
// the control's own thread (Control.Invoke when called from another thread), and returns
// after it ran, as Windows' SendMessage does.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace WinMsgStub
{
	public static class WinMsg
	{
		private static readonly MethodInfo wnd_proc = typeof(Control).GetMethod("WndProc",
			BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(Message).MakeByRefType() }, null);

		public static IntPtr Send(IntPtr hwnd, int msg, IntPtr wp, IntPtr lp)
		{
			Control c = Control.FromHandle(hwnd);
			if (c == null) c = Control.FromChildHandle(hwnd);
			if (c == null || c.IsDisposed) return IntPtr.Zero;
			object[] args = new object[] { Message.Create(hwnd, msg, wp, lp) };
			MethodInvoker run = delegate
			{
				try
				{
					wnd_proc.Invoke(c, args);
				}
				catch (TargetInvocationException e)
				{
					// as a window procedure's exception on Windows: to the UI thread's handler
					Application.OnThreadException(e.InnerException);
				}
			};
			try
			{
				if (c.InvokeRequired)
					c.Invoke(run);
				else
					run();
			}
			catch (ObjectDisposedException)
			{
				return IntPtr.Zero;		// the window went away meanwhile
			}
			catch (InvalidOperationException)
			{
				return IntPtr.Zero;		// its handle is gone
			}
			return ((Message)args[0]).Result;
		}
	}
}

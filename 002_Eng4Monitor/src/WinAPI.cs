/*
 * Declares the Win32 calls the monitor uses: SendMessage in four overloads that differ only in
 * whether wParam and lParam travel as int or IntPtr, mutex and event creation and signalling,
 * waiting on a handle, closing handles, reading the last error code and a raw memory copy. Each is
 * a direct P/Invoke except WaitForSingleObject, which goes through a small managed wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace PrinoRix
  {
  public class WinAPI
    {
    [DllImport("USER32.dll", EntryPoint = "SendMessage")]
    public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wp, int lp);

    [DllImport("USER32.dll", EntryPoint = "SendMessage")]
    public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, int lp);

    [DllImport("USER32.dll", EntryPoint = "SendMessage")]
    public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wp, IntPtr lp);

    [DllImport("USER32.dll", EntryPoint = "SendMessage")]
    public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

    [DllImport("kernel32.dll", EntryPoint = "CreateMutex")]
    public static extern IntPtr CreateMutex(IntPtr attr, bool own, byte[] name);

    [DllImport("kernel32.dll", EntryPoint = "CreateMutex")]
    public static extern IntPtr CreateMutex(IntPtr attr, bool own, string name);

    [DllImport("kernel32.dll", EntryPoint = "CreateEvent")]
    public static extern IntPtr CreateEvent(int security, bool man_reset, bool init_state, IntPtr evt_name);

    [DllImport("kernel32.dll", EntryPoint = "SetEvent")]
    public static extern bool SetEvent(IntPtr hevent);

    [DllImport("kernel32.dll", EntryPoint = "ResetEvent")]
    public static extern bool ResetEvent(IntPtr hevent);

    [DllImport("kernel32.dll", EntryPoint = "WaitForSingleObject")]
    private static extern uint WaitForSingleObjectNative(IntPtr h, uint t);

    /// <summary>
    /// Narrows the 64-bit timeout to 32 bits; in an unchecked context only the low 32 bits survive,
    /// so 0x100000005 becomes a 5 millisecond wait.
    /// </summary>
    public static uint WaitForSingleObject(IntPtr h, ulong t)
      {
      return WaitForSingleObjectNative(h, (uint)t);
      }

    [DllImport("kernel32.dll", EntryPoint = "ReleaseMutex")]
    public static extern void ReleaseMutex(IntPtr h);

    [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
    public static extern bool CloseHandle(IntPtr h);

    [DllImport("kernel32.dll", EntryPoint = "GetLastError")]
    public static extern int GetLastError();

    /// <summary>
    /// Exposes kernel32's RtlMoveMemory under the name CopyMemory; callers supply both pointers and
    /// the byte count.
    /// </summary>
    [DllImport("Kernel32.Dll", EntryPoint = "RtlMoveMemory")]
    public static extern void CopyMemory(IntPtr outDest, IntPtr inSrc, uint inNumOfBytes);
    }
  }

/*
 * Moves messages from a library poll callback onto a worker thread through a shared queue.
 * poll_event_handler copies each incoming message and its buffer into unmanaged memory, wraps the
 * copy with its transaction ID in a POLL_MSG block and puts the pointer on mlist. poll_thread
 * takes pointers off mlist, rebuilds the structures, hands them to poll_msg_proc.do_poll_msg_proc
 * and frees all three blocks. start_poll launches the thread, and stop_poll sets the shared flag
 * that the loop checks.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace PrinoRix
{
    public class poll
    {
        public formMain fm;
        private Thread thread;

        public poll()
        {
            fm = formMain.fm;
        }
        public void start_poll()
        {
            abort_flag = 0;
            thread = new Thread(new ThreadStart(poll_thread));
            thread.Start();
        }
        public void stop_poll()
        {
            abort_flag = 1;
        }
        private static void poll_event_handler(uint trid, ref ZalvaLin.DSHMSG mmsg)
        {
            POLL_MSG pmsg = new POLL_MSG();
            // Up to three blocks are allocated here (the POLL_MSG, the message struct and the
            // buffer copy), and the worker thread frees each of them after processing.
            IntPtr p_poll = Marshal.AllocCoTaskMem(Marshal.SizeOf((object)pmsg));
            IntPtr p_msg = Marshal.AllocCoTaskMem(Marshal.SizeOf((object)mmsg));
            ZalvaLin.DSHMSG copy_msg = mmsg;
            if (mmsg.length > 0)
            {
                // The buffer is copied because the library's message can be freed at the end of
                // this handler; one extra byte is allocated, but only length bytes are copied.
                copy_msg.buffer = Marshal.AllocCoTaskMem(mmsg.length + 1);
                WinAPI.CopyMemory(copy_msg.buffer, mmsg.buffer, (uint)mmsg.length);
            }
            else
            {
                copy_msg.buffer = IntPtr.Zero;
            }
            pmsg.trid = trid;
            Marshal.StructureToPtr(copy_msg, p_msg, false);
            pmsg.mmsg = p_msg;
            Marshal.StructureToPtr(pmsg, p_poll, false);
            poll_log("*->put S" + mmsg.stream.ToString() + "F" + mmsg.function.ToString());
            mlist.put(p_poll);
            // When free mode is off, the handler releases the library's message itself, while the
            // queued copy stays valid.
            if (!ZalvaLin.DshEngine.msg_free_mode)
            {
                ZalvaLin.DshLib.DshFreeMessage(ref mmsg);
            }
        }
        private static void poll_log(string str)
        {
            if (formMain.fm.fLog.get_log_level() >= 2)
            {
                formMain.fm.OutLog(str);
            }
        }
        private void poll_thread()
        {
            // stop_poll only sets the flag, so the loop ends after its current iteration; nothing
            // waits for the thread to finish.
            while (abort_flag == 0)
            {
                IntPtr p_poll = mlist.get();
                if (p_poll == IntPtr.Zero)
                {
                    // The queue is empty, so the thread sleeps briefly instead of spinning.
                    Thread.Sleep(2);
                }
                else
                {
                    // More than 100 queued messages raises REFRESH_INTERVAL from 1000 to 1500.
                    if (mlist.count > 100)
                    {
                        class_control_constant.REFRESH_INTERVAL = 1500;
                    }
                    else
                    {
                        class_control_constant.REFRESH_INTERVAL = 1000;
                    }
                    POLL_MSG pmsg = (POLL_MSG)Marshal.PtrToStructure(p_poll, typeof(POLL_MSG));
                    ZalvaLin.DSHMSG msg = (ZalvaLin.DSHMSG)Marshal.PtrToStructure(pmsg.mmsg, typeof(ZalvaLin.DSHMSG));
                    poll_msg_proc.do_poll_msg_proc(pmsg.trid, ref msg);
                    // Blocks are freed in reverse order of allocation: buffer, then message
                    // struct, then the POLL_MSG block.
                    if (msg.buffer != IntPtr.Zero) Marshal.FreeCoTaskMem(msg.buffer);
                    Marshal.FreeCoTaskMem(pmsg.mmsg);
                    Marshal.FreeCoTaskMem(p_poll);
                }
            }
        }
        private void OutLog(string str)
        {
        }

        public static DshList mlist = new DshList(1024);
        private static int abort_flag = 0;
        /// <summary>
        /// The static field keeps one delegate instance reachable for the lifetime of the process.
        /// </summary>
        public static ZalvaLin.DshCallback.DshMsgPollEventHandler poll_event = new ZalvaLin.DshCallback.DshMsgPollEventHandler(poll_event_handler);

        public struct POLL_MSG
        {
            public uint trid;
            public System.IntPtr mmsg;
        }
    }
}

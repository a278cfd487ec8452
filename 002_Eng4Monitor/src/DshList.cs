/*
 * Fixed-size circular queue of pointers guarded by one monitor. put blocks while the queue is
 * full, and get never blocks, returning IntPtr.Zero when the queue is empty.
 */
using System;
using System.Threading;

namespace PrinoRix
{
    // poll の受信メッセージキュー
    //   エンジンのポーリングスレッドが put し、poll のスレッドが get する（先入れ先出し）
    //   大きさは生成時に決まり、満杯のときの put は get で空きができるまで待つ
    public class DshList
    {
        private IntPtr[] list;
        private int size;
        private int get_x = 0;
        private int put_x = 0;
        private int n_count = 0;
        private object syncObjectList = new object();

        public DshList(int size)
        {
            this.size = size;
            list = new IntPtr[size];
        }

        // 最後尾に格納
        public void put(IntPtr p)
        {
            Monitor.Enter(syncObjectList);
            try
            {
                // A loop and not an if, because PulseAll wakes every waiting put, and only the
                // first to reacquire the lock may find the freed slot.
                while (n_count >= size)
                {
                    Monitor.Wait(syncObjectList);
                }
                list[put_x] = p;
                // Wraps around the array: with size 4, put_x 3 becomes 0.
                put_x = (put_x + 1) % size;
                n_count++;
            }
            finally
            {
                Monitor.Exit(syncObjectList);
            }
        }

        // 先頭を取り出す（空のときは IntPtr.Zero）
        public IntPtr get()
        {
            IntPtr p = IntPtr.Zero;
            Monitor.Enter(syncObjectList);
            try
            {
                if (n_count > 0)
                {
                    p = list[get_x];
                    // Clears the slot so the array keeps no copy of a pointer that has been handed
                    // out.
                    list[get_x] = IntPtr.Zero;
                    get_x = (get_x + 1) % size;
                    n_count--;
                    // Wakes any put blocked on a full queue, now that one slot is free.
                    Monitor.PulseAll(syncObjectList);
                }
            }
            finally
            {
                Monitor.Exit(syncObjectList);
            }
            return p;
        }

        // 格納されている数
        public int count
        {
            get
            {
                Monitor.Enter(syncObjectList);
                try
                {
                    return n_count;
                }
                finally
                {
                    Monitor.Exit(syncObjectList);
                }
            }
        }
    }
}

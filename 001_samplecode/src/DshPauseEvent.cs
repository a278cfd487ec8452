/*
 * Keeps a growable list of CEIDs, where count is the number of valid entries and add_ceid grows
 * ceid_list by one element per call. clear, used by Dispose and copy, empties both fields, so
 * copying into an object replaces its list rather than appending to it.
 */
using System;

namespace ZalvaLin
{
    //*** CJ PauseEvent : CJ を一時停止させる CEID のリスト
    public class DshPauseEvent:IDisposable
    {
        public  int                 count = 0;
        public  uint[]              ceid_list;

        private bool                disposed = false;

        public DshPauseEvent()
        {
            new_up();
        }

        ~DshPauseEvent()
        {
            Dispose();
            DshDebug.OutLogN(41, -1) ;
        }

        public void Dispose()
        {
            if(!disposed)
            {   clear();
                GC.SuppressFinalize(this);
                disposed = true;
                DshDebug.OutLogN(41, 0) ;
            }
        }

        private void new_up()
        {   DshDebug.OutLogN(41, 1) ;
        }

        public void clear()
        {   count = 0;
            Array.Resize<uint>(ref ceid_list , 0 );
        }

        //* CEID の追加
        public void add_ceid(uint ceid)
        {   Array.Resize<uint>(ref ceid_list , count + 1 );
            // The value is stored before count advances. As long as only these methods change the
            // fields, ceid_list.Length equals count.
            ceid_list[count++] = ceid;
        }

        //* 内容をコピーする
        public void copy(ref DshPauseEvent dst)
        {   dst.clear();
            for(int i = 0; i < count; i++)
            {   dst.add_ceid(ceid_list[i]);
            }
        }
    }   // class DshPauseEvent
}   //namespace

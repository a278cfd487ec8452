/*
 * Holds one carrier ID with a growable array of slot IDs, used by DshCj both to collect decoded
 * slots and as the source when building material-out structures.
 */
using System;

namespace ZalvaLin
{
    //*** CJ キャリアID とスロットIDリスト (MtrlOutByStatus, MtrlOutSpec 用)
    public class DshCjCarSlotList:IDisposable
    {
        public  string              carid = "";
        public  int                 slot_count = 0;
        public  int[]               slotid_list;

        private bool                disposed = false;

        public DshCjCarSlotList()
        {
            new_up();
        }

        ~DshCjCarSlotList()
        {
            Dispose();
            DshDebug.OutLogN(15, -1) ;
        }

        public void Dispose()
        {
            if(!disposed)
            {   clear();
                GC.SuppressFinalize(this);
                disposed = true;
                DshDebug.OutLogN(15, 0) ;
            }
        }

        private void new_up()
        {   DshDebug.OutLogN(15, 1) ;
        }

        //* キャリアID, スロットIDを消す
        public void clear()
        {   carid = "";
            slot_count = 0;
            // slotid_list may still be null here; Array.Resize then creates an empty array.
            Array.Resize<int>(ref slotid_list , 0 );
        }

        //* キャリアIDの設定
        public void set_carid(string carid)
        {   if(carid == null) carid = "";
            this.carid = carid;
        }

        //* スロットIDの追加
        public void add_slotid(int slotid)
        {   Array.Resize<int>(ref slotid_list , slot_count + 1 );
            // The array grows by one per call and starts from null, so adding n slots performs n
            // resizes; slot_count always equals slotid_list.Length.
            slotid_list[slot_count++] = slotid;
        }
    }   // class DshCjCarSlotList
}   //namespace

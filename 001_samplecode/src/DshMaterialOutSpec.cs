/*
 * Pairs a source carrier/slot list with a destination carrier/slot list for one material-out entry
 * of a control job, both created in the constructor. free empties the two lists but keeps them for
 * reuse, while Dispose disposes and drops them once; debug code 33 marks construction, disposal
 * and finalization.
 */
using System;

namespace ZalvaLin
{
    //*** CJ MtrlOutSpec の１要素 : 搬送元キャリア, スロット と 搬送先キャリア, スロット
    public class DshMaterialOutSpec:IDisposable
    {
        public  DshCjCarSlotList    src_car_slot;
        public  DshCjCarSlotList    dst_car_slot;

        private bool                disposed = false;

        public DshMaterialOutSpec()
        {   src_car_slot = new DshCjCarSlotList() ;
            dst_car_slot = new DshCjCarSlotList() ;
            new_up();
        }

        ~DshMaterialOutSpec()
        {
            Dispose();
            DshDebug.OutLogN(33, -1) ;
        }

        public void Dispose()
        {
            if(!disposed)
            {   if(src_car_slot != null) src_car_slot.Dispose();
                if(dst_car_slot != null) dst_car_slot.Dispose();
                // Nulled after disposal so free, which checks for null, does nothing on a disposed
                // object.
                src_car_slot = null;
                dst_car_slot = null;
                GC.SuppressFinalize(this);
                disposed = true;
                DshDebug.OutLogN(33, 0) ;
            }
        }

        private void new_up()
        {   DshDebug.OutLogN(33, 1) ;
        }

        //* キャリア, スロット情報を消す
        public void free()
        {   if(src_car_slot != null) src_car_slot.clear();
            if(dst_car_slot != null) dst_car_slot.clear();
        }
    }   // class DshMaterialOutSpec
}   //namespace

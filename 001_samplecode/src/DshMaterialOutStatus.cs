/*
 * Associates one processing-result status with the carrier/slot list that material with that
 * status is sent to. free empties the list and resets status to 0 but keeps the list object, and
 * Dispose releases the list once and nulls it so a later free does nothing; debug code 34 traces
 * the lifetime.
 */
using System;

namespace ZalvaLin
{
    //*** CJ MtrlOutByStatus の１要素 : 処理結果(status)別の搬送先キャリア, スロット
    public class DshMaterialOutStatus:IDisposable
    {
        public  int                 status = 0;
        public  DshCjCarSlotList    car_slot;

        private bool                disposed = false;

        public DshMaterialOutStatus()
        {   car_slot = new DshCjCarSlotList() ;
            new_up();
        }

        ~DshMaterialOutStatus()
        {
            Dispose();
            DshDebug.OutLogN(34, -1) ;
        }

        public void Dispose()
        {
            if(!disposed)
            {   if(car_slot != null) car_slot.Dispose();
                car_slot = null;
                GC.SuppressFinalize(this);
                disposed = true;
                DshDebug.OutLogN(34, 0) ;
            }
        }

        private void new_up()
        {   DshDebug.OutLogN(34, 1) ;
        }

        //* キャリア, スロット情報を消す
        public void free()
        {   if(car_slot != null) car_slot.clear();
            status = 0;
        }

        //* status の設定
        public void set_status(int status)
        {   this.status = status;
        }
    }   // class DshMaterialOutStatus
}   //namespace

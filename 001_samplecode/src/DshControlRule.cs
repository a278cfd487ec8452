/*
 * Keeps the ControlRule entries of one processing control spec as a growable array of DshObjPara,
 * each built from a name, format code, element count and native value pointer. add_para grows the
 * array by one and appends, clear frees every entry and empties the array, and Dispose disposes
 * each entry once, guarded by the disposed flag. Construction, disposal and finalization are
 * logged under debug code 18.
 */
using System;

namespace ZalvaLin
{
    //*** CJ ProcessingCtrlSpec の ControlRule リスト (名前, 値)
    public class DshControlRule:IDisposable
    {
        /// <summary>
        /// Number of entries in control_list; add_para and clear keep it equal to the array length.
        /// </summary>
        public  int                 count = 0;
        public  DshObjPara[]        control_list;

        private bool                disposed = false;

        public DshControlRule()
        {
            new_up();
        }

        ~DshControlRule()
        {
            Dispose();
            DshDebug.OutLogN(18, -1) ;
        }

        public void Dispose()
        {   int i;
            if(!disposed)
            {   for(i = 0; i < count; i++) control_list[i].Dispose();
                count = 0;
                GC.SuppressFinalize(this);
                disposed = true;
                DshDebug.OutLogN(18, 0) ;
            }
        }

        private void new_up()
        {   DshDebug.OutLogN(18, 1) ;
        }

        public void clear()
        {   int i;
            for(i = 0; i < count; i++) control_list[i].free();
            count = 0;
            Array.Resize<DshObjPara>(ref control_list , 0 );
        }

        //* ルール(名前, フォーマット, 個数, 値)の追加
        public void add_para(string name, int format, int size, IntPtr value)
        {   Array.Resize<DshObjPara>(ref control_list , count + 1 );
            // Array.Resize creates the array when control_list is still null, so the first add
            // needs no setup; the new entry goes into the slot just added at index count.
            control_list[count++] = new DshObjPara(name, format, size, value);
        }
    }   // class DshControlRule
}   //namespace

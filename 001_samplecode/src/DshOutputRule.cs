/*
 * Keeps the OutputRule entries of a processing control spec as a growable array of DshStatusPara,
 * each keyed by a status value with a format code, element count and native value pointer.
 * add_para appends entries one at a time, clear releases them with free and empties the array, and
 * Dispose disposes them once; debug code 40 traces the lifetime.
 */
using System;

namespace ZalvaLin
{
    //*** CJ ProcessingCtrlSpec の OutputRule リスト (status, 値)
    public class DshOutputRule:IDisposable
    {
        /// <summary>
        /// Entry count; add_para and clear keep it equal to output_list's length.
        /// </summary>
        public  int                 count = 0;
        public  DshStatusPara[]     output_list;

        private bool                disposed = false;

        public DshOutputRule()
        {
            new_up();
        }

        ~DshOutputRule()
        {
            Dispose();
            DshDebug.OutLogN(40, -1) ;
        }

        public void Dispose()
        {   int i;
            if(!disposed)
            {   for(i = 0; i < count; i++) output_list[i].Dispose();
                count = 0;
                GC.SuppressFinalize(this);
                disposed = true;
                DshDebug.OutLogN(40, 0) ;
            }
        }

        private void new_up()
        {   DshDebug.OutLogN(40, 1) ;
        }

        public void clear()
        {   int i;
            for(i = 0; i < count; i++) output_list[i].free();
            count = 0;
            Array.Resize<DshStatusPara>(ref output_list , 0 );
        }

        //* ルール(status, フォーマット, 個数, 値)の追加
        public void add_para(int status, int format, int size, IntPtr value)
        {   Array.Resize<DshStatusPara>(ref output_list , count + 1 );
            output_list[count++] = new DshStatusPara(status, format, size, value);
        }
    }   // class DshOutputRule
}   //namespace

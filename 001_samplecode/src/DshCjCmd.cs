/*
 * Decodes an S16F27 control-job command into cjid, cmd and at most one parameter, and holds
 * DshItemGet, the item readers that DshCj also uses. The get_ helpers take items from smsg one at
 * a time through HSMS.D_GetItem calls and write item values into a buffer of BUFF_SIZE bytes owned
 * by the caller. decode allocates that buffer, runs the reads in order and frees it at its single
 * exit.
 */
using System;
using System.Runtime.InteropServices;   // DLL support
using static ZalvaLin.DshItemGet;

namespace ZalvaLin
{
    //*** CJ コマンドクラス (S16F27 Control Job Command Request)
    public class DshCjCmd:IDisposable
    {
        public  string              cjid = "";          // CTLJOBID
        public  int                 cmd = 0;            // CTLJOBCMD
        /// <summary>
        /// Set to true only when the message carried an L,2 parameter; obj_para is filled in that
        /// case.
        /// </summary>
        public  bool                para_flag = false;  // CPNAME, CPVAL の有無
        public  DshObjPara          obj_para;           // CPNAME, CPVAL

        private bool                disposed = false;

        public DshCjCmd()
        {   obj_para = new DshObjPara() ;
            new_up();
        }

        ~DshCjCmd()
        {
            Dispose();
            DshDebug.OutLogN(16, -1) ;
        }

        public void Dispose()
        {
            if(!disposed)
            {   if(obj_para != null) obj_para.Dispose();
                obj_para = null;
                GC.SuppressFinalize(this);
                disposed = true;
                DshDebug.OutLogN(16, 0) ;
            }
        }

        private void new_up()
        {   DshDebug.OutLogN(16, 1) ;
        }

        public void clear()
        {   cjid = "";
            cmd = 0;
            para_flag = false;
            // Drops the previous parameter, so decode reports only the current message's values.
            obj_para.free();
        }

        //*** S16F27 メッセージのデコード
        //* L,3 { <CTLJOBID>, <CTLJOBCMD>, L,2 { <CPNAME>, <CPVAL> } }   (パラメータ無しは L,0)
        //* 戻り値 : 0 正常, -1 異常
        public int decode(ref DSHMSG smsg)
        {   int         n, size;
            int         fmt = 0;
            int         stat = -1;
            string      name = "";
            IntPtr      ptr;

            clear();
            ptr = Marshal.AllocCoTaskMem(BUFF_SIZE);
            HSMS.D_InitItemGet(ref smsg);
            // Runs at most once; each failed read breaks to the FreeCoTaskMem, leaving stat at -1.
            for( ; ; )
            {   if(get_list(ref smsg) != 3) break;
                if(get_text(ref smsg, ptr, ref cjid) < 0) break;
                if(get_num(ref smsg, ptr, ref cmd) < 0) break;

                n = get_list(ref smsg);
                // n == 2 reads one CPNAME/CPVAL pair and n == 0 means none; any other count,
                // including a negative read error, fails.
                if(n == 2)
                {   if(get_text(ref smsg, ptr, ref name) < 0) break;
                    size = get_value(ref smsg, ptr, ref fmt);
                    if(size < 0) break;
                    obj_para.set_para(name, fmt, size, ptr);
                    para_flag = true;
                }
                else if(n != 0) break;
                stat = 0;
                break;
            }
            Marshal.FreeCoTaskMem(ptr);
            return stat;
        }
    }   // class DshCjCmd

    //*** アイテム読み出し (DshCj, DshCjCmd, DshCarAction, DshPortGroupAction 共用)
    internal static class DshItemGet
    {
        /// <summary>
        /// Passed to D_GetItemExtA as the size limit for each value read.
        /// </summary>
        internal const int          BUFF_SIZE = 4096;   // アイテム読み出しバッファ

        //* L,n の n を得る
        internal static int get_list(ref DSHMSG smsg)
        {   return HSMS.D_GetItem(ref smsg, HSMS.ICODE_L, IntPtr.Zero, 0);
        }

        //* 次のアイテムの値を ptr に得る, 戻り値は個数, fmt はフォーマット
        //* (リストは個数を値とし, 中身は読み飛ばす)
        internal static int get_value(ref DSHMSG smsg, IntPtr ptr, ref int fmt)
        {   int     i, n;
            int     sub_fmt = 0;

            // The format of the next item is read from smsg before it is consumed and reported to
            // the caller.
            fmt = smsg.next;
            if(fmt != HSMS.ICODE_L) return HSMS.D_GetItemExtA(ref smsg, fmt, ptr, BUFF_SIZE);

            // For a list, each child is read into ptr and discarded, recursing into nested lists,
            // and then n is written over the buffer's first 4 bytes. For example, L,2 {<A>, <U1>}
            // returns 2 with fmt set to ICODE_L and ptr holding 2.
            n = get_list(ref smsg);
            for(i = 0; i < n; i++)
            {   if(get_value(ref smsg, ptr, ref sub_fmt) < 0) return -1;
            }
            if(n >= 0) Marshal.WriteInt32(ptr, n);
            return n;
        }

        //* 次のアイテムを文字列で得る
        internal static int get_text(ref DSHMSG smsg, IntPtr ptr, ref string text)
        {   int     fmt = 0;
            int     n = get_value(ref smsg, ptr, ref fmt);
            // A zero-length item gives "" without a conversion; on a read error, text is left
            // unchanged.
            if(n >= 0) text = (n > 0) ? DshLib.ptr_to_string(ptr, fmt) : "";
            return n;
        }

        //* 次のアイテムを数値で得る
        internal static int get_num(ref DSHMSG smsg, IntPtr ptr, ref int num)
        {   int     fmt = 0;
            int     n = get_value(ref smsg, ptr, ref fmt);
            // A zero-length item gives 0; on a read error, num is left unchanged.
            if(n >= 0) num = (n > 0) ? DshLib.DshPtrFmtDataInt(fmt, ptr) : 0;
            return n;
        }
    }   // class DshItemGet
}   //namespace

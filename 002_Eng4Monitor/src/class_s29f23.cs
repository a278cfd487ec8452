/*
 * Passes each received message to lib_prj.prj_hist_proc with history index 509 and the value 3, so
 * all recording happens there and the handler keeps no state.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    // 初期表示しか使っていないので、履歴を見るしか機能はない
    class class_s29f23
    {
        // ===============================================================================
        // function name    :    s29f23_proc
        // description      :    29F23の受信メッセージ受信処理
        // return value     :    非値
        // parameter        :
        // ===============================================================================
        public static void s29f23_proc(UInt32 trid, ref DSHMSG mmsg)
        {
            lib_prj.prj_hist_proc(ref mmsg, 509, 3);

        }
    }
}

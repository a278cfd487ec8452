/*
 * Flattens a decoded FPP into the string fields of one history row. put_hist_para first counts the
 * slots the row needs and returns -1 without writing anything if para is too small, so a caller
 * never receives a half-filled array; it then writes the fields in the same order it counted them.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    // FPP(書式付きプロセスプログラム)の履歴用データ作成
    class lib_fpp
    {
        // ===============================================================================
        // function name    :    put_hist_para
        // description      :    FPPの内容を履歴1行分の項目に並べる
        //                       [日付時刻, (ope), FPPID, MDLN, SOFTREV, CCODE数,
        //                        (CCODE, PPARM数, PPARM*)*]
        //                       ope が "" のとき ope の項目は置かない
        // return value     :    para に設定した項目数 (para に収まらないときは -1)
        // parameter        :    fpp  : デコード済みのFPP
        //                       para : 設定先
        //                       ope  : "update" など(変更履歴のとき)
        // ===============================================================================
        public static int put_hist_para(DshFPP fpp, string[] para, string ope)
        {
            int x = 0;

            // Worked count: with ope "update" and two CCODEs having 3 and 0 parameters, need = 6 +
            // (2+3) + (2+0) = 13; with ope "" it is 12.
            int need = (ope != "") ? 6 : 5;
            for (int i = 0; i < fpp.ccode_count; i++)
            {
                need += 2 + fpp.ccode_list[i].para_count;
            }
            if (need > para.Length) return -1;

            para[x++] = mon_hist.get_dtime();
            if (ope != "") para[x++] = ope;
            para[x++] = fpp.fppid;
            para[x++] = fpp.mdln;
            para[x++] = fpp.softrev;
            para[x++] = fpp.ccode_count.ToString();
            for (int i = 0; i < fpp.ccode_count; i++)
            {
                para[x++] = fpp.ccode_list[i].a_ccode;
                int p_count = fpp.ccode_list[i].para_count;
                para[x++] = p_count.ToString();
                for (int j = 0; j < p_count; j++)
                {
                    // Each parameter value is turned into text by DshLib.ptr_to_string, using that
                    // parameter's own format.
                    para[x++] = DshLib.ptr_to_string(fpp.ccode_list[i].para_list[j].value,
                                                     fpp.ccode_list[i].para_list[j].format);
                }
            }
            // x equals need here, because each write matches one slot that was counted above.
            return x;
        }
    }
}

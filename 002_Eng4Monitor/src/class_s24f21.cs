/*
 * Handles a received report-definition message. Before initialization finishes, a function-21
 * message is ignored. Otherwise the handler walks the message's item list and registers each RPID
 * with its linked VIDs into a DshReport. It then records history only for single-report messages
 * that are not on stream 25, and in every case sends a refresh message carrying the first RPID.
 * set_hist_info builds the history fields from the stored report definition for that ID.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
    class class_s24f21
    {
        // ===============================================================================
        // function name    :    s24f21_proc
        // description      :    24F21の受信メッセージ受信処理
        // return value     :    非値
        // parameter        :
        // ===============================================================================
        private const Int32 MAX_BUF = 16384;
        public static void s24f21_proc(UInt32 trid, ref DSHMSG mmsg)
        {
            // 初期化終了前の受信は無視する
            if (control_info.init_flag == 0 && mmsg.function == 21)
            {
                return;
            }

            Int32 i, j, l, k;
            Int32 ret = 0;
            UInt32 rpid = 0;
            UInt32 rpid_first = 0;
            Int32[] rp_list = new Int32[1];
            DshReport reportcb = new DshReport();
            // Resets the item reader so that the following D_GetItem calls walk the message items
            // in order; k is read from the first item.
            HSMS.D_InitItemGet(ref mmsg);

            // ＲＰＩＤ数
            k = HSMS.D_GetItem(ref mmsg, 0, IntPtr.Zero, 0);
            for (i = 0; i < k; i++)
            {
                ret = HSMS.D_GetItem(ref mmsg, 0, IntPtr.Zero, 0);
                // Each report must be a two-element list (RPID, then VID list); any other size
                // sets ret to -1 and ends the walk.
                if (ret != 2)
                {
                    ret = -1;
                    break;
                }

                // ＲＰＩＤ
                ret = HSMS.D_GetItem(ref mmsg, 44, ref rpid, 1);
                if (ret < 0)
                {
                    break;
                }
                // The first RPID is kept for the history entry and the refresh message; it stays 0
                // when there are no reports.
                if (i == 0) rpid_first = rpid;
                reportcb.set_rpid(rpid);

                // 紐付けられているＶＩＤの数
                l = HSMS.D_GetItem(ref mmsg, 0, IntPtr.Zero, 0);

                if (l > 0)
                {
                    // A fresh array sized to the VID count receives the VIDs, which are then
                    // linked to the current RPID below.
                    rp_list = new Int32[l];
                    for (j = 0; j < l; j++)
                    {
                        // 紐付けられているＶＩＤ
                        ret = HSMS.D_GetItem(ref mmsg, 44, ref rp_list[j], 1);
                        if (ret < 0)
                        {
                            break;
                        }
                    }
                }
                if (ret < 0)
                {
                    break;
                }

                reportcb.set_rp_link(l, rp_list);
            }

            // S25F21は、報告定義マップ上の動作なので表示はしない
            if (mmsg.stream != 25 && k == 1)
            {
                set_hist_info(rpid_first);
            }

            // 報告定義画面から呼ばれた場合の処理
            wm_msg.send_refresh_msg(3, rpid_first);
        }

        // ===============================================================================
        // function name    :    set_hist_info
        // description      :    履歴情報の格納
        // return value     :    0：正常終了
        // parameter        :    rpid:報告ＩＤ
        // ===============================================================================
        static Int32 set_hist_info(uint id)
        {
            // Field layout: date-time, report name, report ID, VID count, then one name/ID pair
            // per VID. With 256 slots, up to 126 VIDs fit (4 + 2 × 126 = 256).
            Int32 para_count = 0;
            class_hist h_class = new class_hist();
            String[] para = new String[256];
            DshReport reportcb = new DshReport(id);

            para[para_count++] = PrinoRix.mon_hist.get_dtime();
            para[para_count++] = reportcb.name;
            para[para_count++] = id.ToString();
            para[para_count++] = reportcb.v_count.ToString();

            for (int i = 0; i < reportcb.v_count; i++)
            {
                para[para_count++] = reportcb.vname_list[i];
                para[para_count++] = reportcb.vid_list[i].ToString();
            }
            // Stored under history index 503; var_update then receives the date-time and report
            // name.
            h_class.put_hist_data(503, para_count, para);
            dsh_lib.var_update(para[0], para[1], 0);
            return 0;
        }
    }
}

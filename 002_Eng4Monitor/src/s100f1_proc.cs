/*
 * Marks engine initialisation as complete by setting init_flag, which lets CJ F21 changes through,
 * then starts the display-pause timer.
 */
using System;
using ZalvaLin;

namespace PrinoRix
{
  // S100F1 : エンジンの初期化終了通知
  class s100f1_proc
  {
    public static void s100f1(uint trid, ref DSHMSG smsg)
    {
      control_info.init_flag = 1;

      // 初期データの通知が落ち着くまで(60秒)、タブと表示更新を止める
      class_control_constant.s100f1_flag = 1;
      formMain.fm.start_s100f1_timer();
      wm_msg.send_access_control(0);
    }
  }
}

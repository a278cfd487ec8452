namespace PrinoRix
{
///////////////////////////////////////////////////////////////////////////////
// GEM 予約 CEID, ECID, SVID の登録番号
//   formMain.setup_eq_start() が DshEngine.set_reserved_ceid/ecid/svid に
//   この番号と ID を渡して、エンジンの予約テーブルに登録する。
//   番号は各テーブルの中の位置（0 から、登録順）。
///////////////////////////////////////////////////////////////////////////////
  public class class_gem_name
  {
    // 予約 CEID
    public class CEIDX
    {
      /// <summary>
      /// Each value is a position in the reserved CEID table, not a CEID itself.
      /// </summary>
      public const int ON_LINE_LOC = 0;      // オンラインローカルへの遷移
      public const int PP_SELECT = 1;        // プロセスプログラム選択
      public const int LOC_REQ = 2;          // オペレータのローカル要求
    }

    // 予約 ECID
    public class ECIDX
    {
      /// <summary>
      /// ECIDX and SVIDX each number their own table from 0.
      /// </summary>
      public const int CLOCK = 0;            // 時刻
      public const int CTRL_STATE = 1;       // 制御状態
      public const int SPOOL_CNT_TOT = 2;    // スプール総数
      public const int SPOOL_CNT_ACT = 3;    // スプール実数
      public const int AL_ENA_CTG = 4;       // 有効アラーム
      public const int AL_DIS_CTG = 5;       // 無効アラーム
    }

    // 予約 SVID
    public class SVIDX
    {
      /// <summary>
      /// CLOCK and CTRL_STATE have the same values as in ECIDX but refer to a different table.
      /// </summary>
      public const int CLOCK = 0;            // 時刻
      public const int CTRL_STATE = 1;       // 制御状態
      public const int PP_CHG_MODE = 2;      // プロセスプログラム変更モード
      public const int PJ_CHG_MODE = 3;      // プロセスジョブ変更モード
      public const int CJ_CHG_MODE = 4;      // コントロールジョブ変更モード
      public const int SUB_CHG_MODE = 5;     // 基板変更モード
      public const int CAR_CHG_MODE = 6;     // キャリア変更モード
      public const int GTLOAD_STYLE = 7;     // ロード方式
      public const int GTUNLOAD_STYLE = 8;   // アンロード方式
      public const int GTLOAD_MODE = 9;      // ロードモード
      public const int GTUNLOAD_MODE = 10;   // アンロードモード
    }
  }
}

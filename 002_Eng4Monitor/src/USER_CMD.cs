namespace PrinoRix
{
  // formEngSys へのユーザコマンド（WndProc の LParam）
  //   formEngSys は LParam が 0 で装置定義情報、0 以外でユーザ処理メッセージ情報を読み込む
  public enum USER_CMD
  {
    /// <summary>
    /// Nonzero, so formEngSys reads user message info instead of device definitions.
    /// </summary>
    UC_READ_EVENT = 1    // ユーザ処理SECSIIメッセージ情報を読み込む
  }
}

/*
 * Gives local names to the HSMS item format codes and holds one history index constant.
 */
using ZalvaLin;

namespace PrinoRix
{
  //*---
  public class Define
  {
    // HSMS.D_GetItem のアイテムコード
    public const int ITEM_LIST = HSMS.ICODE_L;
    public const int ITEM_BIN = HSMS.ICODE_B;
    public const int ITEM_ASC = HSMS.ICODE_A;
    public const int ITEM_U4 = HSMS.ICODE_U4;

    // 定期報告(F25)：履歴には残さない
    public const int S25F12_PRJRESLT = 25;
  }
}

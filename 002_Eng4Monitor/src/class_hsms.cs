/*
 * Groups shared constants: the item count of a two-element list, the item count of one-byte data,
 * and a zero acknowledge code.
 */
namespace PrinoRix
{
///////////////////////////////////////////////////////////////////////////////
// HSMS.D_PutItem に渡すアイテム数とデータ（formMain.send_s1f13）
///////////////////////////////////////////////////////////////////////////////
  public class class_hsms
  {
    public const int LISTITEM = 2;     // L,2 のアイテム数
    public const int SECS2BYTE = 1;    // 1 バイトデータのアイテム数
    public const byte ACK0 = 0;        // ACK 正常
  }
}

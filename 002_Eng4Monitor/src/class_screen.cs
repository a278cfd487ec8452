/*
 * Returns the full bounds size of the primary display, including any taskbar area.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PrinoRix
{
  //*---
  public class class_screen
  {
    // プライマリ画面の大きさ
    public static Size get_screen_size()
    {
      return Screen.PrimaryScreen.Bounds.Size;
    }
  }
}

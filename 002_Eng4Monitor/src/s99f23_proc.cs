/*
 * Decodes a configuration message into display strings and writes them to the dshdr2 configuration
 * file. When the DshDr2 window handle is set, it then sends that window message 0xfa0. The decoder
 * reads items strictly in message order: eight leading fields and a count, then a list of
 * connection entries with nested timer values and four on/off flags, then a list of three-field
 * entries. The reserve calls grow para before each group of writes.
 */
namespace PrinoRix
{
    using ZalvaLin;
    using System;
    using System.Runtime.InteropServices;
    internal class s99f23_proc
    {
        /// <summary>
        /// Size of the unmanaged buffer used for ASCII items; the buffer is freed at the end of
        /// decode_s99f23.
        /// </summary>
        private const int MAX_BUF = 0x400;

        public static void s99f23(uint trid, ref DSHMSG smsg)
        {
            // The 1000-entry start size covers the nine leading entries without growth; later
            // writes rely on reserve.
            string[] para = new string[0x3e8];
            int pc = decode_s99f23(ref smsg, ref para);
            class_hist.write_file(class_hist.dshdr2_config_file, para, pc);
            if (formMain.fm.h_DshDr2 != IntPtr.Zero)
            {
                WinAPI.SendMessage(formMain.fm.h_DshDr2, 0xfa0, 0, 0);
            }
        }

        private static int decode_s99f23(ref DSHMSG smsg, ref string[] para)
        {
            int num = 0;
            uint num2 = 0;
            IntPtr buf = Marshal.AllocCoTaskMem(MAX_BUF);
            int index = 0;
            HSMS.D_InitItemGet(ref smsg);
            num = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 0);
            // Each 0x2c read fills num2 with a 4-byte unsigned value (SECS-II U4), and the same
            // variable is reused for every read.
            HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
            para[index++] = num2.ToString() + " ﾊﾞｲﾄ";
            HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
            para[index++] = num2.ToString();
            HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
            para[index++] = num2.ToString();
            HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
            para[index++] = num2.ToString() + " ヶ月";
            HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
            para[index++] = num2.ToString() + " 行";
            HSMS.D_GetItemExtA(ref smsg, 0x10, buf, 0x400);
            para[index++] = Marshal.PtrToStringAnsi(buf);
            HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
            para[index++] = num2.ToString() + " (TCP-PORT)";
            HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
            para[index++] = num2.ToString();
            // The return value of a list read (format 0) is taken as that list's element count and
            // drives the loop below.
            num = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 0);
            para[index++] = num.ToString();
            for (int i = 0; i < num; i++)
            {
                reserve(ref para, index + 4);
                HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 0);
                HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
                para[index++] = num2.ToString();
                HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
                // Zero is shown as "active"; any other value is shown as "passive".
                if (num2 == 0)
                {
                    para[index++] = "active";
                }
                else
                {
                    para[index++] = "passive";
                }
                HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
                para[index++] = num2.ToString();
                HSMS.D_GetItemExtA(ref smsg, 0x10, buf, 0x400);
                para[index++] = Marshal.PtrToStringAnsi(buf);
                int item = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 0);
                for (int j = 0; j < item; j++)
                {
                    reserve(ref para, index + 1);
                    HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
                    // Timer values are multiplied by 10 for display in milliseconds, so 5 becomes
                    // "50 ms".
                    para[index++] = (num2 * 10).ToString() + " ms";
                }
                // Room for the five fixed writes that follow the timer list.
                reserve(ref para, index + 5);
                HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
                para[index++] = num2.ToString() + " sec";
                HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
                if (num2 != 0)
                {
                    para[index++] = "on";
                }
                else
                {
                    para[index++] = "off";
                }
                HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
                if (num2 != 0)
                {
                    para[index++] = "on";
                }
                else
                {
                    para[index++] = "off";
                }
                HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
                if (num2 != 0)
                {
                    para[index++] = "on";
                }
                else
                {
                    para[index++] = "off";
                }
                HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
                if (num2 != 0)
                {
                    para[index++] = "on";
                }
                else
                {
                    para[index++] = "off";
                }
            }
            int length = HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 0);
            reserve(ref para, index + 1);
            para[index++] = length.ToString();
            for (int k = 0; k < length; k++)
            {
                reserve(ref para, index + 3);
                HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 0);
                HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
                para[index++] = num2.ToString();
                HSMS.D_GetItem(ref smsg, 0, IntPtr.Zero, 0);
                HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
                uint num4 = num2;
                HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
                // Combines two values as high and low byte; for example, 0x12 and 0x34 give
                // 0x1234, shown as 4660.
                num4 = (num4 * 0x100) + num2;
                para[index++] = num4.ToString();
                HSMS.D_GetItem(ref smsg, 0x2c, ref num2, 4);
                para[index++] = num2.ToString();
            }
            Marshal.FreeCoTaskMem(buf);
            // Returns the number of filled entries, which s99f23 passes to write_file as the
            // count.
            return index;
        }

        /// <summary>
        /// Grows para to at least required entries, or to double its length when that is larger, so
        /// repeated one-entry requests stay cheap.
        /// </summary>
        private static void reserve(ref string[] para, int required)
        {
            if (required > para.Length)
            {
                Array.Resize(ref para, Math.Max(required, para.Length * 2));
            }
        }
    }
}

/*
 * Exports DataGridView contents either as Shift_JIS CSV or as HTML tables. The CSV path is
 * save_dgv_file asking for a path, then dgv_out writing a quoted header line and one quoted line
 * per row, then class_dgv.show_csv opening the result. The HTML path is input_htm_file_name
 * choosing a path, then begin_html_out opening the static writer strm and writing the head and a
 * title banner. After that, out_a_table writes one table per grid, and the caller closes BODY and
 * HTML and calls class_dgv.show_html. strm, cur_dir and the three per-column tables are static, so
 * two HTML exports running at once would share them.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace PrinoRix
{
    class class_dgv_file
    {
        /// <summary>
        /// Fallback HEAD lines for put_html_header; the trailing empty string is the sentinel that
        /// ends its loop, so it must stay last.
        /// </summary>
        private static string[] default_header = {
            @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.01 Transitional//EN"">",
            "<HTML>",
            "<HEAD>",
            @"<META name=""GENERATOR"" content=""IBM WebSphere Homepage Builder V6.0.1 for Windows"">",
            @"<META http-equiv=""Content-Type"" content=""text/html; charset=Shift_JIS"">",
            @"<META http-equiv=""Content-Style-Type"" content=""text/css"">",
            ""
        };
        /// <summary>
        /// Banner fragments for begin_html_out: items 0 to 4 are written as they are, item 5 and
        /// item 6 surround the inserted title and time text, and the final empty string stops the
        /// loop.
        /// </summary>
        private static string[] default_phase ={
            @"<DIV style=""width : 1000px;height : 14px;top : 4px;left : 4px;",
             "position : absolute;",
             "z-index : 1;",
             "visibility : visible;",
             " background-color : green;",
             @" id=""Layer1"" align=""right""><FONT size=""3""><B><FONT color=""#ffffff"">　 ",
             @"</FONT></B></FONT></DIV>",
             ""
        };
        private static string[] tab_name = {
             @"<DIV style=""width : 301px;height : 16px;top : 23px;left : 8px;",
             " position : absolute;",
             "z-index : 2;",
             "visibility : visible;",
             "background-color : silver;",
             @""" id=""Layer2"" align=""center"">　<B>",
             @"</B></DIV>",
             ""
        };
        /// <summary>
        /// Per-column attribute strings filled by out_a_table, then reused for every data row of
        /// that table; they are rebuilt on each call with the current column count.
        /// </summary>
        private static string[] align_tab;
        private static string[] width_tab;
        private static string[] color_tab;

        /// <summary>
        /// Working directory saved by the HTML methods and restored in their finally blocks.
        /// </summary>
        private static string cur_dir = "";
        /// <summary>
        /// Writer shared by begin_html_out, out_a_table and the two make_ methods; after closing
        /// it, they set it to null so their finally blocks do not close it a second time.
        /// </summary>
        private static StreamWriter strm = null;


        /// <summary>
        /// Returns true only for a non-null, non-empty string whose first character lies between
        /// "0" and "9"; for example "7a" gives true, and "a7" or "" gives false.
        /// </summary>
        public static bool check_a_string(string s)
        {
            if (s == null) return false;
            if (s == "") return false;
            string ss = s.Substring(0, 1);
            if (ss.CompareTo("0") >= 0 && ss.CompareTo("9") <= 0)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Returns -1 only when the dialog is cancelled and 0 otherwise; dgv_out reports its own
        /// write failures through a message box.
        /// </summary>
        public static int save_dgv_file(DataGridView dgv, string fname, int flag)
        {
            int ret = 0;

            SaveFileDialog SFile = new SaveFileDialog();
            SFile.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            SFile.FilterIndex = 1;
            SFile.InitialDirectory = class_control_constant.DEFAULT_CSV_DIR;
            SFile.FileName = fname;
            SFile.Title = "情報一覧表保存ﾌｧｲﾙ名を指定してください。";

            if (SFile.ShowDialog() == DialogResult.OK)
            {
                dgv_out(dgv, SFile.FileName, flag);
            }
            else
            {
                ret = -1;
            }
            SFile.Dispose();

            return ret;
        }

        public static int dgv_out(DataGridView dgv, string file_name, int flag)
        {
            int ret = 0;
            string dir = "";
            string fname = "";
            StreamWriter stmw = null;

            // This local copy hides the static cur_dir field; the finally block restores the
            // working directory from it.
            string cur_dir = Environment.CurrentDirectory;
            try
            {
                get_dir_file_name(file_name, out dir, out fname);

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // The writer opens in append mode (second argument true), so an existing file is
                // deleted first to keep old content from staying ahead of the new lines.
                if (File.Exists(file_name)) File.Delete(file_name);

                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                stmw = new StreamWriter(file_name, true, enc);

                try
                {
                    string out_buf = "";
                    string s;
                    int ccnt = dgv.ColumnCount;
                    for (int n = 0; n < ccnt; n++)
                    {
                        // A null header text becomes an empty field; every field is wrapped in
                        // double quotes and separated by commas, and each line ends with "\n"
                        // only.
                        if (dgv.Columns[n].HeaderText == null) s = ""; else s = dgv.Columns[n].HeaderText;
                        s = @"""" + s + @"""";
                        if (n > 0) out_buf += ",";
                        out_buf += s;
                    }
                    out_buf += "\n";
                    stmw.Write(out_buf);
                    for (int r = 0; r < dgv.RowCount; r++)
                    {
                        out_buf = "";
                        for (int x = 0; x < ccnt; x++)
                        {
                            if (dgv[x, r].Value == null) s = ""; else s = dgv[x, r].Value.ToString();
                            if (x > 0) out_buf += ",";
                            // Column 1 is wrapped in angle brackets only when it is non-empty and
                            // flag equals HISTORY_LIST. Every other column is wrapped whenever its
                            // cell ValueType is String. For example, the string "ABC" in column 2
                            // is written as "<ABC>" inside quotes.
                            if (x == 1)
                            {
                                if (s != "")
                                {
                                    if (flag == class_control_constant.HISTORY_LIST)
                                    {
                                        s = "<" + s + ">";
                                    }
                                }
                                else s = "";
                            }
                            else
                            {
                                if (dgv[x, r].ValueType == typeof(String))
                                {
                                    s = "<" + s + ">";
                                }
                            }
                            s = @"""" + s + @"""";
                            out_buf += s;
                        }
                        out_buf += "\n";
                        stmw.Write(out_buf);
                    }
                    // The writer is closed and set to null inside the try block, so the finally
                    // block closes it only when writing stopped early.
                    stmw.Close();
                    stmw = null;
                }
                finally
                {
                    if (stmw != null) stmw.Close();
                    Environment.CurrentDirectory = cur_dir;
                    if (ret == 0)
                    {
                        class_dgv.show_csv(file_name);
                    }
                }
            }
            catch
            {
                // Any exception from creating the directory, deleting the file or writing the data
                // lands here and gives the same in-use message and -1.
                MessageBox.Show("ファイル " + file_name + " が別のプロセスで使用中のため、保存できません。");
                ret = -1;
            }

            return ret;
        }

        /// <summary>
        /// Splits a path into its directory and file name; a bare name such as "a.csv" gets an
        /// empty directory, which is replaced by the current directory.
        /// </summary>
        private static void get_dir_file_name(string file, out string dir, out string fname)
        {
            dir = Path.GetDirectoryName(file);
            fname = Path.GetFileName(file);
            if (dir == string.Empty) dir = Environment.CurrentDirectory;
        }

        /// <summary>
        /// Writes the first count grids into one HTML file, each preceded by a bold label from
        /// data_name_list[n], so count must not exceed either array length. It returns silently
        /// when the dialog is cancelled (empty name) or when begin_html_out returns -1.
        /// </summary>
        public static void make_htm_file_multi(DataGridView[] dgv_list, int count, string fname, string title, string[] data_name_list)
        {
            string file_name = input_htm_file_name(fname);
            if (file_name == "") return;

            cur_dir = Environment.CurrentDirectory;

            int ret = begin_html_out(file_name, title);

            if (ret < 0)
            {
                return;
            }
            try
            {
                for (int n = 0; n < count; n++)
                {
                    string s = @"<B><FONT size=""2"">" + data_name_list[n] + "</FONT></B>";
                    strm.WriteLine(s);
                    out_a_table(dgv_list[n]);
                }

                strm.WriteLine("</BODY>");
                strm.WriteLine("</HTML>");
                // The finally block restores the working directory even if a table write throws;
                // with no catch here, that exception propagates and show_html is not reached.
                strm.Close();
                strm = null;
            }
            finally
            {
                if (strm != null) strm.Close();
                Environment.CurrentDirectory = cur_dir;
            }

            class_dgv.show_html(file_name);
        }


        /// <summary>
        /// Single-grid form of make_htm_file_multi: same dialog, banner, table and closing steps,
        /// with no label line.
        /// </summary>
        public static void make_html_file(DataGridView dgv, string fname, string title)
        {
            string file_name = input_htm_file_name(fname);
            if (file_name == "") return;

            cur_dir = Environment.CurrentDirectory;

            int ret = begin_html_out(file_name, title);

            if (ret < 0)
            {
                return;
            }
            try
            {
                out_a_table(dgv);

                strm.WriteLine("</BODY>");
                strm.WriteLine("</HTML>");
                strm.Close();
                strm = null;
            }
            finally
            {
                if (strm != null) strm.Close();
                Environment.CurrentDirectory = cur_dir;
            }

            class_dgv.show_html(file_name);
        }


        /// <summary>
        /// Creates DEFAULT_HTML_DIR before showing the dialog so that the initial directory exists;
        /// returns "" on cancel, which both callers test for.
        /// </summary>
        public static string input_htm_file_name(string fname)
        {
            string file_name = "";

            if (!Directory.Exists(class_control_constant.DEFAULT_HTML_DIR))
            {
                Directory.CreateDirectory(class_control_constant.DEFAULT_HTML_DIR);
            }

            SaveFileDialog SFile = new SaveFileDialog();
            SFile.Filter = "html files (*.html)|*.html|All files (*.*)|*.*";
            SFile.FilterIndex = 1;
            SFile.InitialDirectory = class_control_constant.DEFAULT_HTML_DIR;
            SFile.FileName = fname;
            SFile.Title = "情報一覧表保存ﾌｧｲﾙ名を指定してください。";

            if (SFile.ShowDialog() == DialogResult.OK)
            {
                file_name = SFile.FileName;
            }

            return file_name;
        }

        /// <summary>
        /// On success it leaves strm open with the head, BODY, banner and a BR already written, and
        /// returns 0. On any exception it closes strm, restores the directory, shows a message and
        /// returns -1.
        /// </summary>
        private static int begin_html_out(string file_name, string title)
        {
            int ret = 0;
            string dir = "";
            string fname = "";
            strm = null;

            string cur_dir = Environment.CurrentDirectory;
            try
            {
                get_dir_file_name(file_name, out dir, out fname);

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                if (File.Exists(file_name)) File.Delete(file_name);

                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                strm = new StreamWriter(file_name, true, enc);

                put_html_header(strm, title);
                strm.WriteLine("<BODY>");
                DateTime dd = DateTime.Now;
                string ts = dd.ToString("yyyy/MM/dd-HH:mm:ss");
                string n_spc = @"&nbsp &nbsp &nbsp &nbsp &nbsp";
                for (int x = 0; default_phase[x] != ""; x++)
                {
                    string s;
                    if (x == 5)
                    {
                        // Index 5 is the text slot: title, spaces, a fixed label and dd in
                        // DateTime's default string form go between items 5 and 6. The loop then
                        // breaks so item 6 is not written again on its own.
                        s = default_phase[x] + title + n_spc + "DSHEng4 モニタリング情報&nbsp &nbsp" + dd + "&nbsp &nbsp &nbsp" + default_phase[x + 1];
                        strm.WriteLine(s);
                        break;
                    }
                    else
                    {
                        s = default_phase[x];
                    }
                    strm.WriteLine(s);
                }
                strm.WriteLine("<BR>");
            }
            catch
            {
                if (strm != null) strm.Close();
                Environment.CurrentDirectory = cur_dir;
                MessageBox.Show("ファイル " + file_name + " 書き込みができませんでした。");
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// Copies DEFAULT_HTML_HEADER line by line when that file exists, otherwise writes
        /// default_header up to its sentinel. The title and a closing HEAD tag are always appended,
        /// so a custom header file should leave HEAD open.
        /// </summary>
        public static void put_html_header(StreamWriter strmW, string title)
        {
            StreamReader strmR = null;
            string hd_file = class_control_constant.DEFAULT_HTML_HEADER;
            if (File.Exists(hd_file))
            {
                strmR = new StreamReader(hd_file);
                string line;
                while ((line = strmR.ReadLine()) != null)
                {
                    strmW.WriteLine(line);
                }
                strmR.Close();
            }
            else
            {
                for (int x = 0; default_header[x] != ""; x++)
                {
                    strmW.WriteLine(default_header[x]);
                }
            }
            strmW.WriteLine("<title>" + title + "</title>");
            strmW.WriteLine("</HEAD>");
        }

        private static void out_a_table(DataGridView dgv)
        {
            string s;
            // Table width is the grid's pixel width plus a quarter of it; for example, 800 gives
            // 800 + 200 = 1000.
            strm.WriteLine("<TABLE border=\"1\" cellspacing=\"0\" width= " + ((dgv.Width) + dgv.Width/4).ToString() + ">");
            strm.WriteLine("<TBODY>");

            int col_cnt = dgv.ColumnCount;
            align_tab = new string[col_cnt];
            width_tab = new string[col_cnt];
            color_tab = new string[col_cnt];

            //[ヘッダーの出力]
            strm.WriteLine("<TR>");
            for (int x = 0; x < col_cnt; x++)
            {
                // Header cells take their alignment from the column's DefaultCellStyle (h_flag 1)
                // and their background from ColumnHeadersDefaultCellStyle; the widths are kept for
                // the data rows.
                string align = get_align(dgv, x, 1);
                string wd = get_cell_width(dgv, x);
                width_tab[x] = wd;
                string color = get_cell_color(dgv.ColumnHeadersDefaultCellStyle.BackColor);
                string td = "<TD " + align + " " + wd + " height=\"16\" bgcolor=" + color + ">";

                string s1 = @"<FONT size=""2"" face=""ＭＳ 明朝"">";
                if (dgv.Columns[x].HeaderText == null) s = " "; else s = dgv.Columns[x].HeaderText;
                // Spaces become &nbsp so that HTML keeps them.
                s = s.Replace(" ", "&nbsp");
                strm.WriteLine(td + s1 + s + "</FONT></TD>");
            }
            strm.WriteLine("</TR>");

            //[ヘッダーの設定情報を保存]
            for (int x = 0; x < col_cnt; x++)
            {
                // Data-row alignment and color come from row 0's cell style, so a grid with
                // columns needs at least one row here. Column 0 is always light gray, and
                // (220,220,220) gives "#DCDCDC".
                string align = get_align(dgv, x, 0);
                align_tab[x] = align;
                Color cl;
                if (x == 0)
                {
                    cl = Color.FromArgb(220, 220, 220);
                }
                else
                {
                    cl = dgv[x, 0].Style.BackColor;
                }
                color_tab[x] = get_cell_color(cl);
            }

            //[各行の出力]
            for (int y = 0; y < dgv.RowCount; y++)
            {
                strm.WriteLine("<TR>");
                for (int x = 0; x < col_cnt; x++)
                {
                    string align = align_tab[x];
                    string wd = width_tab[x];
                    string color = color_tab[x];
                    string td = "<TD " + align + " " + wd + " height=\"16\" bgcolor=" + color + ">";

                    string s1 = @"<FONT size=""2"" face=""ＭＳ 明朝"">";
                    // A null or empty value is written as &nbsp so the cell still renders.
                    if (dgv[x, y].Value == null || dgv[x, y].Value.ToString()== "") s = "&nbsp"; else s = dgv[x, y].Value.ToString();
                    s = s.Replace(" ", "&nbsp");
                    strm.WriteLine(td + s1 + s + "</FONT></TD>");
                }
                strm.WriteLine("</TR>");

            }
            strm.WriteLine("</TBODY>");
            strm.WriteLine("</TABLE>");
        }

        /// <summary>
        /// Only MiddleCenter and MiddleRight get their own attribute; every other alignment,
        /// including TopRight or BottomCenter, becomes left.
        /// </summary>
        private static string get_align(DataGridView dgv, int c, int h_flag)
        {
            DataGridViewContentAlignment al;
            if (h_flag == 1)
            {
                al = dgv.Columns[c].DefaultCellStyle.Alignment;
            }
            else
            {
                al = dgv[c, 0].Style.Alignment;
            }

            if (al == DataGridViewContentAlignment.MiddleCenter) return "align=\"center\"";
            else if (al == DataGridViewContentAlignment.MiddleRight) return "align=\"right\"";
            else return "align=\"left\"";
        }

        /// <summary>
        /// Adds 4 pixels to the column width, so a width of 100 gives width="104".
        /// </summary>
        private static string get_cell_width(DataGridView dgv, int c)
        {
            int wd = dgv.Columns[c].Width + 4;
            string ss = "width=\"" + wd.ToString() + "\"";
            return ss;
        }


        /// <summary>
        /// Builds a quoted hex RGB string and drops the alpha channel; for example, R=0, G=128,
        /// B=255 gives "#0080FF" in quotes.
        /// </summary>
        private static string get_cell_color(Color cl)
        {
            int r = cl.R;
            int g = cl.G;
            int b = cl.B;
            return "\"#" + r.ToString("X2") + g.ToString("X2") + b.ToString("X2") + "\"";
        }
    }
}

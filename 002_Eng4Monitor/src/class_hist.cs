/*
 * Keeps history rows per hist_index in a static table that all instances share, backed by one
 * tab-separated UTF-8 text file per index under HISTORY_DIR. Each index is loaded from its file on
 * first use and capped at MAX_COUNT rows in memory. Every put appends one line to the file, and
 * once the file holds more than twice MAX_COUNT lines it is rewritten from the capped list.
 * Readers walk rows in stored or reversed order using a per-instance cursor. Static helpers also
 * read and write whole one-item-per-line info files with the same escaping.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace PrinoRix
{
  //*---
  // 履歴の保存と読み出し
  //   hist_index毎に行(string[], [0]は日付時刻 "yyyyMMdd-HHmmssfff")のリストを持つ。
  //   リストは全インスタンスで共有(static)し、1 hist_indexあたり MAX_COUNT 行まで保持する。
  //   各行は HISTORY_DIR の履歴ﾌｧｲﾙにも追記し、次回起動時に読み戻す。
  //*---
  public class class_hist
  {
    //-------- 1 hist_indexあたりの最大保持行数(max_rec_size.txt, 10..10000)
    public static int MAX_COUNT = 1000;
    //-------- 1行の最大項目数(呼び出し側の行バッファ長)
    public const int MAX_COLUMN = 4096;

    //-------- 受信1次ﾒｯｾｰｼﾞ(formSecsMsg 200..251)
    public const int index_s2f29 = 210;
    public const int index_s2f47 = 218;
    public const int index_s5f5 = 225;

    //-------- 変更履歴(500..512) と PJ一覧の更新通知
    public const int alarm_chg_mess = 505;
    public const int prj_chg_result_msg = 9;
    public const int car_chg_result_msg = 511;

    //-------- 履歴ﾌｧｲﾙ名(先頭文字 E:装置, H:ホスト)  ""で終わる
    // 送信1次 (装置->ホスト) hist_index 100..
    public static string[] file_name_EReq =
    {
      "E1F1", "E1F13", "E2F17", "E5F1", "E6F1", "E6F11", "E7F3", "E7F5", "E7F23", "E7F25",
      "E10F1", "E15F3", "E15F5", "E15F7", "E15F9", "E15F13", "E15F17",
      ""
    };
    // 受信2次 (ホスト->装置) hist_index 300..  (100..の応答)
    public static string[] file_name_HRsp =
    {
      "H1F2", "H1F14", "H2F18", "H5F2", "H6F2", "H6F12", "H7F4", "H7F6", "H7F24", "H7F26",
      "H10F2", "H15F4", "H15F6", "H15F8", "H15F10", "H15F14", "H15F18",
      ""
    };
    // 受信1次 (ホスト->装置) hist_index 200..
    public static string[] file_name_HReq =
    {
      "H1F1", "H1F3", "H1F11", "H1F13", "H1F15", "H1F17",
      "H2F13", "H2F15", "H2F17", "H2F23", "H2F29", "H2F31", "H2F33", "H2F35", "H2F37", "H2F41", "H2F43", "H2F45", "H2F47", "H2F49",
      "H3F17", "H3F23", "H3F25", "H3F27",
      "H5F3", "H5F5",
      "H6F15", "H6F19", "H6F23",
      "H7F3", "H7F5", "H7F17", "H7F19", "H7F23", "H7F25",
      "H10F3", "H10F5",
      "H14F9", "H14F11",
      "H15F3", "H15F5", "H15F7", "H15F9", "H15F13", "H15F17",
      "H16F5", "H16F11", "H16F15", "H16F17", "H16F19", "H16F21", "H16F27",
      ""
    };
    // 送信2次 (装置->ホスト) hist_index 400..  (200..の応答)
    public static string[] file_name_ERsp =
    {
      "E1F2", "E1F4", "E1F12", "E1F14", "E1F16", "E1F18",
      "E2F14", "E2F16", "E2F18", "E2F24", "E2F30", "E2F32", "E2F34", "E2F36", "E2F38", "E2F42", "E2F44", "E2F46", "E2F48", "E2F50",
      "E3F18", "E3F24", "E3F26", "E3F28",
      "E5F4", "E5F6",
      "E6F16", "E6F20", "E6F24",
      "E7F4", "E7F6", "E7F18", "E7F20", "E7F24", "E7F26",
      "E10F4", "E10F6",
      "E14F10", "E14F12",
      "E15F4", "E15F6", "E15F8", "E15F10", "E15F14", "E15F18",
      "E16F6", "E16F12", "E16F16", "E16F18", "E16F20", "E16F22", "E16F28",
      ""
    };

    //-------- エンジン(S99F3, S99F13)と通信ドライバー(S99F23, S99F33)の情報ﾌｧｲﾙ
    public static string eng_config_file = "eng_config.txt";
    public static string eng_user_msg = "eng_user_msg.txt";
    public static string dshdr2_config_file = "dshdr2_config.txt";
    public static string dshdr2_status_file = "dshdr2_status.txt";

    //--------
    private const string HIST_FILE_EXT = ".txt";
    private const char COLUMN_SEP = '\t';

    /// <summary>
    /// Guards hist_list, file_rows and the history files, and is also the lock held between
    /// lock_hist and unlock_hist. Monitor is reentrant, so the other methods can still take it on
    /// the thread that called lock_hist.
    /// </summary>
    private static object hist_lock = new object();
    /// <summary>
    /// Static, so set_direction changes the reading order for every instance, not only the caller.
    /// </summary>
    private static int direction = 0;   // 0:古い順, 1:新しい順

    /// <summary>
    /// An entry is created only by load_list, the first time get_list sees an index.
    /// </summary>
    private static Dictionary<int, List<string[]>> hist_list = new Dictionary<int, List<string[]>>();
    /// <summary>
    /// Line count of each history file as far as this process knows: set on load, raised on each
    /// successful append, and reset by rewrite_file and remove_file. It is compared against 2 *
    /// MAX_COUNT.
    /// </summary>
    private static Dictionary<int, int> file_rows = new Dictionary<int, int>();

    // get_hist_data(hx, 0, ...) の次の読み出し位置 (インスタンス毎)
    private Dictionary<int, int> read_pos = new Dictionary<int, int>();

    //*---------------------------------------
    public void lock_hist(string caller)
    {
      // Holds hist_lock until unlock_hist, so several reads see the same rows. Clearing read_pos
      // restarts every cursor of this instance at its first row.
      Monitor.Enter(hist_lock);
      read_pos.Clear();
    }

    public void unlock_hist(string caller)
    {
      // Returning here when this thread does not hold the lock avoids the
      // SynchronizationLockException that Monitor.Exit would throw.
      if (!Monitor.IsEntered(hist_lock)) return;
      Monitor.Exit(hist_lock);
    }

    //*---------------------------------------
    public void set_direction(int dir)
    {
      // Any value other than 1 selects oldest-first order.
      direction = (dir == 1) ? 1 : 0;
    }

    public int get_direction()
    {
      return (direction);
    }

    //*---------------------------------------
    // 1行追加: para[0..count-1] を複写して保存する
    public void put_hist_data(int hx, int count, string[] para)
    {
      // Clamps count to 0..para.Length; for example, count 10 with a 3-item para stores 3 items.
      if (count < 0) count = 0;
      if (count > para.Length) count = para.Length;

      // The row is a new array, so later changes to the caller's para do not reach the stored
      // history.
      string[] row = new string[count];
      for (int i = 0; i < count; i++)
      {
        row[i] = (para[i] == null) ? "" : para[i];
      }

      lock (hist_lock)
      {
        List<string[]> list = get_list(hx);
        list.Add(row);
        // Drops the oldest rows first; with MAX_COUNT 1000 and 1001 rows, drop is 1 and index 0 is
        // removed.
        int drop = list.Count - MAX_COUNT;
        if (drop > 0) list.RemoveRange(0, drop);

        // The file keeps growing while the in-memory list stays capped. With MAX_COUNT 1000, the
        // append that takes the file to 2001 lines triggers a rewrite down to the list's 1000
        // rows. file_rows[hx] exists here because get_list above has loaded this index.
        append_file(hx, row);
        if (file_rows[hx] > 2 * MAX_COUNT)
        {
          rewrite_file(hx, list);
        }
      }
    }

    //*---------------------------------------
    public int get_hist_count(int hx)
    {
      lock (hist_lock)
      {
        // Resets this instance's cursor, so the next get_hist_data(hx, 0, ...) returns the first
        // row in display order.
        read_pos[hx] = 0;
        return (get_list(hx).Count);
      }
    }

    public int get_hist_count(uint hx)
    {
      return (get_hist_count((int)hx));
    }

    //*---------------------------------------
    // index : 表示順(get_direction)での行番号。
    //         0 は前回読み出した行の次の行 (get_hist_count, lock_hist で先頭に戻る)
    // 戻り値 : buf に入れた項目数, 行が無い時 -1
    public int get_hist_data(int hx, int index, int size, string[] buf)
    {
      lock (hist_lock)
      {
        List<string[]> list = get_list(hx);

        // index 0 means the row after the previous read; with no cursor yet, TryGetValue leaves
        // pos at 0. Any other index also moves the cursor to index + 1, and an out-of-range pos
        // returns -1 without moving it.
        int pos = index;
        if (index == 0)
        {
          read_pos.TryGetValue(hx, out pos);
        }
        if (pos < 0 || pos >= list.Count) return (-1);
        read_pos[hx] = pos + 1;

        // row_index maps the display position to the stored position according to direction.
        return (copy_row(list[row_index(list.Count, pos)], size, buf));
      }
    }

    public int get_hist_data(uint hx, int index, uint size, string[] buf)
    {
      return (get_hist_data((int)hx, index, (int)size, buf));
    }

    //*---------------------------------------
    // [0]の日付時刻が time と一致する行
    public int get_hist_data_by_time(int hx, string time, int size, string[] buf)
    {
      lock (hist_lock)
      {
        List<string[]> list = get_list(hx);
        for (int i = 0; i < list.Count; i++)
        {
          // Searches in stored order (oldest first) whatever the direction, skips rows with no
          // items, and returns the first match.
          if (list[i].Length > 0 && list[i][0] == time)
          {
            return (copy_row(list[i], size, buf));
          }
        }
      }
      return (-1);
    }

    //*---------------------------------------
    // 全行の先頭 clm_count 項目を表示順に list へ (行数 x clm_count)
    public int get_hist_list(int hx, ref string[] list, int size, int clm_count)
    {
      // Each row takes n slots: row i fills list[i*n .. i*n+n-1], and short rows are padded with
      // "". For example, 3 rows with n 2 give a list of length 6. Returns the row count, not the
      // slot count.
      int n = Math.Min(size, clm_count);
      if (n < 0) n = 0;

      lock (hist_lock)
      {
        List<string[]> rows = get_list(hx);
        int count = rows.Count;
        list = new string[count * n];

        string[] buf = new string[n];
        for (int i = 0; i < count; i++)
        {
          copy_row(rows[row_index(count, i)], n, buf);
          Array.Copy(buf, 0, list, i * n, n);
        }
        return (count);
      }
    }

    //*---------------------------------------
    // hx の履歴(メモリと履歴ﾌｧｲﾙ)を削除する。 0:削除した, -1:履歴が無い/削除できない
    public int remove_file(int hx)
    {
      // rc becomes 0 if the memory list had rows or the file existed and was deleted. The memory
      // list is cleared before the file is touched, and a failed delete sets rc back to -1 even
      // though the rows are already gone from memory.
      int rc = -1;
      lock (hist_lock)
      {
        List<string[]> list = get_list(hx);
        if (list.Count > 0) rc = 0;
        list.Clear();
        file_rows[hx] = 0;

        string path = hist_file_path(hx);
        try
        {
          if (File.Exists(path))
          {
            File.Delete(path);
            rc = 0;
          }
        }
        catch (IOException)
        {
          rc = -1;
        }
        catch (UnauthorizedAccessException)
        {
          rc = -1;
        }
      }
      return (rc);
    }

    //*---------------------------------------
    // 情報ﾌｧｲﾙ(1行1項目)の読み出し。 戻り値:読んだ項目数, ﾌｧｲﾙが無い時 -1
    public static int read_file(string file_name, ref string[] buf, int max)
    {
      // Info files live in HISTORY_DIR beside the history files but never enter hist_list.
      string path = Path.Combine(class_control_constant.HISTORY_DIR, file_name);
      string[] lines;

      lock (hist_lock)
      {
        if (!File.Exists(path)) return (-1);
        try
        {
          lines = File.ReadAllLines(path, Encoding.UTF8);
        }
        catch (IOException)
        {
          return (-1);
        }
      }

      // Reads at most max lines; for example, max 5 with an 8-line file reads 5. A caller's array
      // that is long enough is reused, and its entries past n keep their old values.
      int n = Math.Min(lines.Length, max);
      if (buf == null || buf.Length < n) buf = new string[n];
      for (int i = 0; i < n; i++)
      {
        buf[i] = unescape(lines[i]);
      }
      return (n);
    }

    // 情報ﾌｧｲﾙ(1行1項目)の書き込み。 戻り値:書いた項目数, 書けない時 -1
    public static int write_file(string file_name, string[] para, int count)
    {
      if (count < 0) count = 0;
      if (count > para.Length) count = para.Length;

      string[] lines = new string[count];
      for (int i = 0; i < count; i++)
      {
        // Escaping keeps an item's CR, LF or TAB inside one line, and read_file's unescape
        // restores them.
        lines[i] = escape(para[i]);
      }

      lock (hist_lock)
      {
        try
        {
          Directory.CreateDirectory(class_control_constant.HISTORY_DIR);
          // UTF8Encoding(false) writes no byte-order mark. read_file's UTF8 ReadAllLines accepts
          // files with or without one.
          File.WriteAllLines(Path.Combine(class_control_constant.HISTORY_DIR, file_name), lines, new UTF8Encoding(false));
        }
        catch (IOException)
        {
          return (-1);
        }
        catch (UnauthorizedAccessException)
        {
          return (-1);
        }
      }
      return (count);
    }

    public static int write_file(string file_name, string[] para, uint count)
    {
      return (write_file(file_name, para, (int)count));
    }

    //*---------------------------------------
    public static DateTime StrToDateTime(string str, string format)
    {
      DateTime dt;
      // Requires an exact match in the invariant culture, for example format "yyyyMMdd-HHmmssfff"
      // for the row [0] stamps. Unparsable text gives DateTime.MinValue.
      if (DateTime.TryParseExact(str, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
      {
        return (dt);
      }
      return (DateTime.MinValue);
    }

    //*=======================================
    // hx のリスト (初めての時は履歴ﾌｧｲﾙから読み込む)   hist_lock の中で呼ぶ
    private static List<string[]> get_list(int hx)
    {
      List<string[]> list;
      if (!hist_list.TryGetValue(hx, out list)) list = load_list(hx);

      // The trim also runs on every lookup, so a list loaded from a longer file, or one left over
      // after MAX_COUNT was lowered, loses its oldest rows here.
      int drop = list.Count - MAX_COUNT;
      if (drop > 0) list.RemoveRange(0, drop);
      return (list);
    }

    private static List<string[]> load_list(int hx)
    {
      List<string[]> list = new List<string[]>();
      int rows = 0;
      string path = hist_file_path(hx);
      // On an IO or access error the list stays empty but is still cached below, so this file is
      // not read again for this index.
      try
      {
        if (File.Exists(path))
        {
          foreach (string ln in File.ReadAllLines(path, Encoding.UTF8))
          {
            // Reverses row_to_line: split on TAB, then unescape each item. An empty line becomes a
            // row with one "" item.
            string[] clm = ln.Split(COLUMN_SEP);
            for (int i = 0; i < clm.Length; i++) clm[i] = unescape(clm[i]);
            list.Add(clm);
            rows++;
          }
        }
      }
      catch (IOException)
      {
      }
      catch (UnauthorizedAccessException)
      {
      }

      hist_list[hx] = list;
      file_rows[hx] = rows;
      return (list);
    }

    private static void append_file(int hx, string[] row)
    {
      try
      {
        Directory.CreateDirectory(class_control_constant.HISTORY_DIR);
        // The true argument opens the file for appending; the file is created if it does not
        // exist.
        using (StreamWriter sw = new StreamWriter(hist_file_path(hx), true, new UTF8Encoding(false)))
        {
          sw.WriteLine(row_to_line(row));
        }
        // Counted only after the write succeeds, so failed appends never trigger a rewrite.
        file_rows[hx]++;
      }
      catch (IOException)
      {
      }
      catch (UnauthorizedAccessException)
      {
      }
    }

    private static void rewrite_file(int hx, List<string[]> list)
    {
      try
      {
        Directory.CreateDirectory(class_control_constant.HISTORY_DIR);
        // The false argument overwrites the file, leaving exactly the rows still held in memory.
        using (StreamWriter sw = new StreamWriter(hist_file_path(hx), false, new UTF8Encoding(false)))
        {
          foreach (string[] row in list) sw.WriteLine(row_to_line(row));
        }
        file_rows[hx] = list.Count;
      }
      catch (IOException)
      {
      }
      catch (UnauthorizedAccessException)
      {
      }
    }

    // 履歴ﾌｧｲﾙ名: SECSﾒｯｾｰｼﾞは file_name_XXX, 他は hist_<hx>
    private static string hist_file_path(int hx)
    {
      string name = null;
      // Each hundred from 100 to 499 selects a name table. For example, hx 203 gives
      // file_name_HReq[3], "H1F13", so the path is HISTORY_DIR/H1F13.txt. Any other hx, or a
      // position on or past a table's "" entry, falls back to "hist_<hx>"; for example, hx 505
      // gives hist_505.txt.
      if (hx >= 100 && hx < 200) name = table_name(file_name_EReq, hx - 100);
      else if (hx >= 200 && hx < 300) name = table_name(file_name_HReq, hx - 200);
      else if (hx >= 300 && hx < 400) name = table_name(file_name_HRsp, hx - 300);
      else if (hx >= 400 && hx < 500) name = table_name(file_name_ERsp, hx - 400);
      if (name == null) name = "hist_" + hx.ToString();

      return (Path.Combine(class_control_constant.HISTORY_DIR, name + HIST_FILE_EXT));
    }

    private static string table_name(string[] tab, int x)
    {
      if (x < tab.Length && tab[x] != "") return (tab[x]);
      return (null);
    }

    // 表示順の行番号 -> 保存順の行番号
    private static int row_index(int count, int pos)
    {
      // Newest-first reverses the position: with count 5, pos 0 maps to stored row 4.
      return ((direction == 1) ? count - 1 - pos : pos);
    }

    private static int copy_row(string[] row, int size, string[] buf)
    {
      // Fills up to min(size, buf.Length) slots, padding slots past the row's end with "". Returns
      // the number of real items copied. For example, size 3 with a 1-item row gives buf [row[0],
      // "", ""] and returns 1, and a negative size returns 0.
      int n = Math.Min(size, buf.Length);
      int c = Math.Min(n, row.Length);
      for (int i = 0; i < n; i++)
      {
        buf[i] = (i < c) ? row[i] : "";
      }
      return (c < 0 ? 0 : c);
    }

    private static string row_to_line(string[] row)
    {
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < row.Length; i++)
      {
        if (i > 0) sb.Append(COLUMN_SEP);
        sb.Append(escape(row[i]));
      }
      return (sb.ToString());
    }

    // '\\', TAB, CR, LF を "\\\\", "\\t", "\\r", "\\n" にする
    private static string escape(string s)
    {
      // A null item is written as an empty string.
      if (s == null) return ("");
      StringBuilder sb = new StringBuilder(s.Length);
      foreach (char c in s)
      {
        switch (c)
        {
          case '\\': sb.Append("\\\\"); break;
          case '\t': sb.Append("\\t"); break;
          case '\r': sb.Append("\\r"); break;
          case '\n': sb.Append("\\n"); break;
          default: sb.Append(c); break;
        }
      }
      return (sb.ToString());
    }

    private static string unescape(string s)
    {
      // Text without a backslash has nothing to unescape and is returned as it is.
      if (s.IndexOf('\\') < 0) return (s);
      StringBuilder sb = new StringBuilder(s.Length);
      for (int i = 0; i < s.Length; i++)
      {
        char c = s[i];
        // A trailing lone backslash is kept. Any other escaped character stands for itself, so
        // "\\x" yields 'x'.
        if (c == '\\' && i + 1 < s.Length)
        {
          char d = s[++i];
          if (d == 't') c = '\t';
          else if (d == 'r') c = '\r';
          else if (d == 'n') c = '\n';
          else c = d;
        }
        sb.Append(c);
      }
      return (sb.ToString());
    }
  }
}

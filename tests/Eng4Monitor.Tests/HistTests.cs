/*
 * Exercises class_hist on its own. MAX_COUNT caps each index at its newest rows, and set_direction
 * chooses whether index 0 is the oldest or the newest row. Each put also appends to a history file
 * under HISTORY_DIR, and write_file and read_file round-trip a list of strings. The constructor
 * points HISTORY_DIR at a fresh temporary folder. Dispose restores MAX_COUNT and direction 0,
 * because both are shared static state.
 */
using System;
using System.IO;
using PrinoRix;
using Xunit;

namespace Eng4Monitor.Tests
{
	// class_hist: 履歴の保持数、表示順、履歴ﾌｧｲﾙ
	public class HistTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "hist_" + Guid.NewGuid().ToString("N"));
		private readonly int old_max = class_hist.MAX_COUNT;

		public HistTests()
		{
			class_control_constant.HISTORY_DIR = dir;
		}

		public void Dispose()
		{
			class_hist.MAX_COUNT = old_max;
			new class_hist().set_direction(0);
			if (Directory.Exists(dir)) Directory.Delete(dir, true);
		}

		private static string[] row(string t, string v)
		{
			return new string[] { t, v };
		}

		[Fact]
		public void keeps_the_newest_max_count_rows_in_the_chosen_order()
		{
			class_hist h = new class_hist();
			class_hist.MAX_COUNT = 3;
			// Five puts with a cap of 3 keep t3 to t5.
			for (int i = 1; i <= 5; i++) h.put_hist_data(901, 2, row("t" + i, "v" + i));

			string[] buf = new string[2];
			h.lock_hist("test");
			Assert.Equal(3, h.get_hist_count(901));
			// Direction 0 puts the oldest kept row, v3, at index 0. Direction 1 puts v5 there.
			// Index 3 lies past the three rows, so it returns -1.
			h.set_direction(0);
			Assert.Equal(2, h.get_hist_data(901, 0, 2, buf));
			Assert.Equal("v3", buf[1]);
			h.set_direction(1);
			h.get_hist_count(901);
			h.get_hist_data(901, 0, 2, buf);
			Assert.Equal("v5", buf[1]);
			Assert.Equal(-1, h.get_hist_data(901, 3, 2, buf));
			h.unlock_hist("test");
		}

		[Fact]
		public void rows_are_kept_in_the_history_file_until_removed()
		{
			class_hist h = new class_hist();
			h.put_hist_data(200, 2, row("20261210-101010000", "a\tb"));
			string file = Path.Combine(dir, "H1F1.txt");
			// The tab inside the value is written to the file escaped as \t, and read back as a
			// real tab.
			Assert.Equal("20261210-101010000\ta\\tb", File.ReadAllText(file).TrimEnd());

			string[] buf = new string[2];
			Assert.Equal(2, h.get_hist_data_by_time(200, "20261210-101010000", 2, buf));
			Assert.Equal("a\tb", buf[1]);

			Assert.Equal(0, h.remove_file(200));
			Assert.False(File.Exists(file));
			Assert.Equal(0, h.get_hist_count(200));
			Assert.Equal(-1, h.remove_file(200));
		}

		[Fact]
		public void info_file_reads_back_what_was_written()
		{
			string[] para = { "DEVICE=0", "multi\nline" };
			Assert.Equal(2, class_hist.write_file(class_hist.dshdr2_config_file, para, 2));
			string[] buf = new string[10];
			Assert.Equal(2, class_hist.read_file(class_hist.dshdr2_config_file, ref buf, 10));
			Assert.Equal("multi\nline", buf[1]);
			// A file never written returns -1.
			Assert.Equal(-1, class_hist.read_file(class_hist.eng_user_msg, ref buf, 10));
		}
	}
}

/*
 * Checks that DshLib turns text into data of a given format and back (StringToFormatData, then
 * ptr_to_string). It checks that num_format_check returns 0 when the format matches the length and
 * nonzero when it does not. It also checks what DshPtrToFmtDataString shows for a null pointer or
 * a zero count.
 */
using System;
using Xunit;
using ZalvaLin;

namespace Eng4Monitor.Tests
{
	// DshLib: 値の文字列化とフォーマット確認 (画面表示の値はここを通る)
	public class DshLibTests
	{
		[Theory]
		[InlineData(DshEng.S2FMT_U4, "123456", "123456")]
		[InlineData(DshEng.S2FMT_BOOL, "1", "true")]
		[InlineData(DshEng.S2FMT_ASCII, "LOT-01", "LOT-01")]
		[InlineData(DshEng.S2FMT_U1, " ", "0")]
		public void value_converted_by_format_reads_back_as_text(int fmt, string text, string shown)
		{
			// Round trip through the format: a U1 given one blank reads back as "0", and a BOOL
			// given "1" reads back as "true".
			IntPtr p = DshLib.StringToFormatData(text, fmt);
			Assert.Equal(shown, DshLib.ptr_to_string(p, fmt));
		}

		[Fact]
		public void num_format_check_accepts_only_formats_of_that_length()
		{
			Assert.Equal(0, DshLib.num_format_check(DshEng.S2FMT_U1, 1));
			Assert.Equal(0, DshLib.num_format_check(DshEng.S2FMT_I2, 2));
			Assert.NotEqual(0, DshLib.num_format_check(DshEng.S2FMT_U4, 1));
			Assert.NotEqual(0, DshLib.num_format_check(DshEng.S2FMT_ASCII, 4));
		}

		[Fact]
		public void missing_value_is_shown_as_null_or_as_its_size()
		{
			Assert.Equal("(null)", DshLib.DshPtrToFmtDataString(IntPtr.Zero, DshEng.S2FMT_U4, 1));
			// With no format and no data, the count itself is shown, here "3"; a zero count gives
			// an empty string even for real data.
			Assert.Equal("3", DshLib.DshPtrToFmtDataString(IntPtr.Zero, DshEng.S2FMT_NONE, 3));
			Assert.Equal("", DshLib.DshPtrToFmtDataString(DshLib.StringToFormatData("7", DshEng.S2FMT_U4), DshEng.S2FMT_U4, 0));
		}
	}
}

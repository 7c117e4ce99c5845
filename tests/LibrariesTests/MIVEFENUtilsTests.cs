using System;
using System.IO;
using MIVEFEN.Data;
using MIVEFEN.Utils;
using Xunit;

namespace LibrariesTests
{
	public class MIVEFENUtilsTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "LibrariesTests_" + Guid.NewGuid().ToString("N"));

		public MIVEFENUtilsTests() { Directory.CreateDirectory(dir); }

		public void Dispose() { Directory.Delete(dir, true); }

		private System.Collections.Generic.List<SelectionFileEntry> Load(string content, out string errorMsg)
		{
			string file = Path.Combine(dir, "selections.csv");
			File.WriteAllText(file, content);
			return Utils.LoadSelectionFile(file, 0, ".", false, false, false, false, false, out errorMsg);
		}

		// A selections file mixes the short format (date, time, course, selection[, units]) and the full
		// 20+ field format; a 2-field line is skipped. Short times are given local and stored as UTC.
		[Fact]
		public void SelectionFileReadsShortAndFullLines()
		{
			string errorMsg;
			var entries = Load("2026-12-13,14:05,Ascot (IRE),3. Dream's On,2.5\r\n" +
							   "just,two\r\n" +
							   "13/12/2026,9:5,Sandown Park,2,1,W,Fast Lad,1,0,,5,2,4,12,1.5,10,1,0,0,1001,7,1\r\n", out errorMsg);

			Assert.Equal(2, entries.Count);
			DateTime utc = new DateTime(2026, 12, 13, 14, 5, 0, DateTimeKind.Local).ToUniversalTime();
			SelectionFileEntry shortEntry = entries[0];
			Assert.Equal(utc.ToString("yyyy-MM-dd"), shortEntry.Date);
			Assert.Equal(utc.ToString("HH:mm"), shortEntry.Time);
			Assert.Equal("ASCOT", shortEntry.Course);
			Assert.Equal("Dreams On", shortEntry.Name);
			Assert.Equal("DREAMSON", shortEntry.ShortName);
			Assert.Equal(2.5, shortEntry.Units);
			Assert.Equal("x", shortEntry.Market);
			Assert.True(shortEntry.Selected);

			SelectionFileEntry full = entries[1];
			Assert.Equal("2026-12-13", full.Date);
			Assert.Equal("09:05", full.Time);
			Assert.Equal("Sandown", full.Course);
			Assert.Equal(2, full.Sport);
			Assert.Equal("W", full.Market);
			Assert.Equal("FASTLAD", full.ShortName);
			Assert.True(full.Selected);
			Assert.False(full.MustRun);
			Assert.Equal(5, full.Stake);
			Assert.Equal(4, full.MinRunners);
			Assert.Equal(1.5, full.MinOdds);
			Assert.Equal(10, full.MaxOdds);
			Assert.True(full.LiveOdds);
			Assert.Equal(7, full.Rating);
			Assert.Equal(string.Empty, errorMsg);
		}

		// One bad value in a full line drops the whole file with a message; an empty file gives no
		// entries and no message.
		[Fact]
		public void SelectionFileErrors()
		{
			string errorMsg;
			var entries = Load("2026-12-13,14:05,Ascot,Dream On\r\n" +
							   "2026-12-13,15:00,Ascot,horse,0,W,Bad Sport,1,0,,5,2,4,12,1.5,10,1,0,0,1001\r\n", out errorMsg);
			Assert.Empty(entries);
			Assert.StartsWith("Failed to load selections", errorMsg);

			entries = Load(string.Empty, out errorMsg);
			Assert.Empty(entries);
			Assert.Equal(string.Empty, errorMsg);
		}

		// Plug-in settings are stored encoded and read back through the same routine.
		[Fact]
		public void EDCodeRoundTrip()
		{
			string settings = "ABC123|W|Tipster One, Tipster £2";
			string encoded = Utils.EDCode(settings, true);
			Assert.NotEqual(settings, encoded);
			Assert.Equal(settings, Utils.EDCode(encoded, false));
			Assert.Equal(string.Empty, Utils.EDCode(null, false));
			Assert.Throws<FormatException>(() => Utils.EDCode("not base64!", false));
		}
	}
}

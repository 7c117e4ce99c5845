using Xunit;

namespace LibrariesTests
{
	public class TelteDexTests
	{
		// The Betfair client turns a catalogue's market type into the number the program files markets under.
		[Fact]
		public void MarketTypeNamesMapToTheirNumbers()
		{
			Assert.Equal(1, TelteDex.Utils.GetMarketType("WIN"));
			Assert.Equal(2, TelteDex.Utils.GetMarketType("place"));
			Assert.Equal(4, TelteDex.Utils.GetMarketType("CORRECT_SCORE_NEW"));
			Assert.Equal(-1, TelteDex.Utils.GetMarketType(null));
			Assert.Equal(-1, TelteDex.Utils.GetMarketType("ANTEPOST"));
		}

		// A bad number keeps the caller's default rather than TryParse's zero.
		[Fact]
		public void UnparsableNumbersGiveTheDefault()
		{
			Assert.Equal(1.01, TelteDex.Utils.GetDouble("abc", 1.01));
			Assert.Equal(7, TelteDex.Utils.GetInt("", 7));
		}
	}
}

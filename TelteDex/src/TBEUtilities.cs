namespace TBEUtilities
{
	/// <summary>
	/// Betfair market types as BetfairRaces.MarketType holds them, and the horse criteria's
	/// market type bits (1 win, 2 place; both is 3).
	/// </summary>
	public static class TelteDex
	{
		public enum BETFAIR_MARKETTYPES
		{
			WIN = 1,
			PLACE = 2
		}

		public enum HORSE_MARKETTYPES
		{
			WIN_AND_PLACE = 3
		}
	}
}

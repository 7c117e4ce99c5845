/*
 * Groups one race's identifying details with a TBEMarket summary as plain settable properties.
 * RaceType is a string here but a ulong on BetfairRaces, so moving a value between the two needs a
 * conversion.
 */
using PelmeLin;

namespace MIVEFEN.Data
{
	public class BetMarket
	{
		public BetMarket() {}

		public string RaceID { get; set; }
		public int Sport { get; set; }
		public int Country { get; set; }
		public int CourseType { get; set; }    
		public string RaceType { get; set; }     
		public ulong RaceDistance { get; set; } 
		public TBEMarket   MarketSummary { get; set; }
	}
}

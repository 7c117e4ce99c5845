using System;
using System.Collections.Generic;
using PelmeLin;

namespace MIVEFEN.Data
{
	/// <summary>
	/// One bet a tab places (or simulates) on a runner of a monitored race, with its exchange status.
	/// </summary>
	public class RaceSelections
	{
		/// <summary>
		/// The DateTime fields start at DateTime.MinValue and the strings start null.
		/// </summary>
		public RaceSelections() { }

		public double AvgOdds { get; set; }
		public bool BSP { get; set; }
		public double BSPMaxOdds { get; set; }
		public DateTime BetDateTime { get; set; }
		public DateTime BetDateTimeUTC { get; set; }
		public TBEExecutionReportErrorCode BetErrorCode { get; set; }
		public TBEBetMatchedStatus BetMatchedStatus { get; set; }
		public TBEBetPersistence BetPersistence { get; set; }
		public string BetReference { get; set; }
		public TBEExecutionReportStatus BetResult { get; set; }
		public int BetType { get; set; }
		public double Commission { get; set; }
		public bool Completed { get; set; }
		public string DisplayName { get; set; }
		public double Exposure { get; set; }
		public double Liability { get; set; }
		public string MarketID { get; set; }
		/// <summary>
		/// MarketType is a string here but an int on MonitoredRaces, so the two cannot be compared
		/// directly.
		/// </summary>
		public string MarketType { get; set; }
		public double MatchedStake { get; set; }
		public double Odds { get; set; }
		public bool OverrideLiability { get; set; }
		public bool PartialMatch { get; set; }
		public string SDIndicator { get; set; }
		/// <summary>
		/// SelectionID is an int here but a long on MonitoredRunners, so copying a runner's id into
		/// a bet needs an explicit cast.
		/// </summary>
		public int SelectionID { get; set; }
		public string SelectionName { get; set; }
		public double Stake { get; set; }
		public bool TestMode { get; set; }
		public bool Cancelled { get; set; }
		public double Discount { get; set; }
		public double Profit { get; set; }
		public double NetProfit { get; set; }
		public double MarketProfit { get; set; }
		public double NetMarketProfit { get; set; }
	}
}

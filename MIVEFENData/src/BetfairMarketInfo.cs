/*
 * Carries one market's details and runner array. It is filled either property by property after
 * the empty constructor or all at once through the twelve-argument constructor, which copies each
 * argument into the property of the same name.
 */
using PelmeLin;
using System;

namespace MIVEFEN.Data
{
	public class BetfairMarketInfo
	{
		/// <summary>
		/// Leaves every property at its default: strings and Runners null, numbers zero,
		/// RefreshTime at DateTime.MinValue.
		/// </summary>
		public BetfairMarketInfo() {}

		public BetfairMarketInfo(string MarketID,
								 string Currency,
								 TBEMarketStatus MarketStatus,
								 int InPlayDelay,
								 int NumberOfWinners,
								 string MarketInformation,
								 bool DiscountAllowed,
								 double BaseRate,
								 double TotalMatched,
								 DateTime RefreshTime,
								 bool BSPMarket,
								 BetfairRunnerInfo[] Runners)
		{
			// The parameters share the properties' names, so the this. prefix is what makes each
			// line assign the property; without it the parameter would only be assigned to itself.
			this.MarketID = MarketID;
			this.Currency = Currency;
			this.MarketStatus = MarketStatus;
			this.InPlayDelay = InPlayDelay;
			this.NumberOfWinners = NumberOfWinners;
			this.MarketInformation = MarketInformation;
			this.DiscountAllowed = DiscountAllowed;
			this.BaseRate = BaseRate;
			this.TotalMatched = TotalMatched;
			this.RefreshTime = RefreshTime;
			this.BSPMarket = BSPMarket;
			// The array is stored by reference, not copied, so later changes the caller makes to
			// its elements show through this object.
			this.Runners = Runners;
		}

		public string MarketID { get; set; }
		public string Currency { get; set; }
		public TBEMarketStatus MarketStatus { get; set; }
		public int InPlayDelay { get; set; }
		public int NumberOfWinners { get; set; }
		public string MarketInformation { get; set; }
		public bool DiscountAllowed { get; set; }
		public double BaseRate { get; set; }
		public double TotalMatched { get; set; }
		public DateTime RefreshTime { get; set; }
		public bool BSPMarket { get; set; }
		public BetfairRunnerInfo[] Runners { get; set; }
	}
}

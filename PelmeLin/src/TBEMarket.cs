using System;
using System.Collections.Generic;

namespace PelmeLin
{
    /// <summary>
    /// One exchange market with its runners and prices. The NullDate times (1900-01-01) mean the
    /// event has not happened yet.
    /// </summary>
    public class TBEMarket
    {
        public TBEExchangeType Exchange { get; set; }
        public string MarketId { get; set; }
        public string TBEMarketId { get; set; }
        public string MarketName { get; set; }
        public int MarketType { get; set; }
        public string EventId { get; set; }
        public string EventName { get; set; }
        public string EventType { get; set; }
        public string Course { get; set; }
        public string Venue { get; set; }
        public string DetailsID { get; set; }
        /// <summary>
        /// UTC and local start are separate fields; neither is worked out from the other in this
        /// class.
        /// </summary>
        public DateTime UTCStartTime { get; set; }
        public DateTime LocalStartTime { get; set; }
        public bool IsBSPMarket { get; set; }
        public bool IsDiscountAllowed { get; set; }
        public bool IsPersistenceEnabled { get; set; }
        public bool IsTurnInPlayEnabled { get; set; }
        public double MarketBaseRate { get; set; }
        public TBEMarketStatus Status { get; set; }
        public int DisplayStatus { get; set; }
        public List<TBERunner> Runners { get; set; }
        /// <summary>
        /// Stored counts, not derived from Runners, so whoever changes Runners must update them
        /// too.
        /// </summary>
        public int NumberOfActiveRunners { get; set; }
        public int NumberOfRunners { get; set; }
        public int NumberOfWinners { get; set; }
        public double TotalAvailable { get; set; }
        public double TotalMatched { get; set; }
        public bool IsInplay { get; set; }
        /// <summary>
        /// 0 until the first prices, then 1 when the market was not in play then, 2 when it was.
        /// </summary>
        public int InPlayAtStart { get; set; }
        public bool IsBspReconciled { get; set; }
        public bool IsMarketDataDelayed { get; set; }
        public int BetDelay { get; set; }
        /// <summary>
        /// Nullable, unlike the times below, so an unset last match is null rather than a date.
        /// </summary>
        public DateTime? LastMatchTime { get; set; }
        public long Version { get; set; }
        public long PreviousVersion { get; set; }
        public bool Toggle { get; set; }
        /// <summary>
        /// A new TBEMarket holds DateTime.MinValue in these times, not the 1900 NullDate, until
        /// something sets them. A check against NullDate alone misses that.
        /// </summary>
        public DateTime TimeOddsRefreshed { get; set; }
        public DateTime TimeSuspended { get; set; }
        public DateTime TimeSuspensionLifted { get; set; }
        public DateTime TimeWentInPlay { get; set; }
        public DateTime TimeClosed { get; set; }
        public DateTime TimeBetStatusRequested { get; set; }
        public DateTime TimeAllDone { get; set; }
    }
}

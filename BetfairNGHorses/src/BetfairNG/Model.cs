using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BetfairNG
{
    // The exchange's records as API-NG defines them. Properties are written in camelCase on the
    // wire (JSONRPCClient's serializer settings); an attribute names those whose C# name differs.

    public class MarketFilter
    {
        public string TextQuery { get; set; }
        public ISet<string> EventTypeIds { get; set; }
        public ISet<string> EventIds { get; set; }
        public ISet<string> CompetitionIds { get; set; }
        public ISet<string> MarketIds { get; set; }
        public ISet<string> Venues { get; set; }
        public bool? BspOnly { get; set; }
        public bool? TurnInPlayEnabled { get; set; }
        public bool? InPlayOnly { get; set; }
        public ISet<string> MarketCountries { get; set; }
        public ISet<string> MarketTypeCodes { get; set; }
        public TimeRange MarketStartTime { get; set; }
        public ISet<OrderStatus> WithOrders { get; set; }
    }

    public class TimeRange
    {
        public TimeRange() { }

        public TimeRange(DateTime from, DateTime? to)
        {
            From = from;
            To = to;
        }

        public DateTime? From { get; set; }
        public DateTime? To { get; set; }
    }

    public class RunnerId
    {
        public string MarketId { get; set; }
        public long SelectionId { get; set; }
        public double? Handicap { get; set; }
    }

    public class EventType
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class Event
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string CountryCode { get; set; }
        public string Timezone { get; set; }
        public string Venue { get; set; }
        public DateTime? OpenDate { get; set; }
    }

    public class Competition
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class CompetitionResult
    {
        public Competition Competition { get; set; }
        public int MarketCount { get; set; }
        public string CompetitionRegion { get; set; }
    }

    public class CountryCodeResult
    {
        public string CountryCode { get; set; }
        public int MarketCount { get; set; }
    }

    public class EventResult
    {
        public Event Event { get; set; }
        public int MarketCount { get; set; }
    }

    public class EventTypeResult
    {
        public EventType EventType { get; set; }
        public int MarketCount { get; set; }
    }

    public class MarketTypeResult
    {
        public string MarketType { get; set; }
        public int MarketCount { get; set; }
    }

    public class TimeRangeResult
    {
        public TimeRange TimeRange { get; set; }
        public int MarketCount { get; set; }
    }

    public class VenueResult
    {
        public string Venue { get; set; }
        public int MarketCount { get; set; }
    }

    public partial class MarketCatalogue
    {
        public string MarketId { get; set; }
        public string MarketName { get; set; }
        public DateTime? MarketStartTime { get; set; }
        public MarketDescription Description { get; set; }
        public double? TotalMatched { get; set; }
        public List<RunnerCatalog> Runners { get; set; }
        public EventType EventType { get; set; }
        public Competition Competition { get; set; }
        public Event Event { get; set; }
    }

    public class MarketDescription
    {
        [JsonProperty("persistenceEnabled")]
        public bool IsPersistenceEnabled { get; set; }
        [JsonProperty("bspMarket")]
        public bool IsBspMarket { get; set; }
        public DateTime MarketTime { get; set; }
        public DateTime SuspendTime { get; set; }
        public DateTime? SettleTime { get; set; }
        public string BettingType { get; set; }
        [JsonProperty("turnInPlayEnabled")]
        public bool IsTurnInPlayEnabled { get; set; }
        public string MarketType { get; set; }
        public string Regulator { get; set; }
        public double MarketBaseRate { get; set; }
        [JsonProperty("discountAllowed")]
        public bool IsDiscountAllowed { get; set; }
        public string Wallet { get; set; }
        public string Rules { get; set; }
        public bool? RulesHasDate { get; set; }
        public double? EachWayDivisor { get; set; }
        public string Clarifications { get; set; }
        public string RaceType { get; set; }
    }

    public partial class RunnerCatalog
    {
        public long SelectionId { get; set; }
        public string RunnerName { get; set; }
        public double Handicap { get; set; }
        public int SortPriority { get; set; }
        public Dictionary<string, string> Metadata { get; set; }
    }

    public partial class MarketBook
    {
        public string MarketId { get; set; }
        public bool IsMarketDataDelayed { get; set; }
        public MarketStatus Status { get; set; }
        public int BetDelay { get; set; }
        [JsonProperty("bspReconciled")]
        public bool IsBspReconciled { get; set; }
        [JsonProperty("complete")]
        public bool IsComplete { get; set; }
        [JsonProperty("inplay")]
        public bool IsInplay { get; set; }
        public int NumberOfWinners { get; set; }
        public int NumberOfRunners { get; set; }
        public int NumberOfActiveRunners { get; set; }
        public DateTime? LastMatchTime { get; set; }
        public double TotalMatched { get; set; }
        public double TotalAvailable { get; set; }
        [JsonProperty("crossMatching")]
        public bool IsCrossMatching { get; set; }
        [JsonProperty("runnersVoidable")]
        public bool IsRunnersVoidable { get; set; }
        public long Version { get; set; }
        public List<Runner> Runners { get; set; }
    }

    public class Runner
    {
        public long SelectionId { get; set; }
        public double? Handicap { get; set; }
        public RunnerStatus Status { get; set; }
        public double? AdjustmentFactor { get; set; }
        public double? LastPriceTraded { get; set; }
        public double? TotalMatched { get; set; }
        public DateTime? RemovalDate { get; set; }
        [JsonProperty("sp")]
        public StartingPrices StartingPrices { get; set; }
        [JsonProperty("ex")]
        public ExchangePrices ExchangePrices { get; set; }
        public List<Order> Orders { get; set; }
        public List<Match> Matches { get; set; }
    }

    public class StartingPrices
    {
        public double? NearPrice { get; set; }
        public double? FarPrice { get; set; }
        public List<PriceSize> BackStakeTaken { get; set; }
        public List<PriceSize> LayLiabilityTaken { get; set; }
        public double? ActualSP { get; set; }
    }

    public class ExchangePrices
    {
        public List<PriceSize> AvailableToBack { get; set; }
        public List<PriceSize> AvailableToLay { get; set; }
        public List<PriceSize> TradedVolume { get; set; }
    }

    public class PriceSize
    {
        public double Price { get; set; }
        public double Size { get; set; }
    }

    public class Order
    {
        public string BetId { get; set; }
        public OrderType OrderType { get; set; }
        public OrderStatus Status { get; set; }
        public PersistenceType PersistenceType { get; set; }
        public Side Side { get; set; }
        public double Price { get; set; }
        public double Size { get; set; }
        public double BspLiability { get; set; }
        public DateTime PlacedDate { get; set; }
        public double? AvgPriceMatched { get; set; }
        public double? SizeMatched { get; set; }
        public double? SizeRemaining { get; set; }
        public double? SizeLapsed { get; set; }
        public double? SizeCancelled { get; set; }
        public double? SizeVoided { get; set; }
        public string CustomerOrderRef { get; set; }
        public string CustomerStrategyRef { get; set; }
    }

    public class Match
    {
        public string BetId { get; set; }
        public string MatchId { get; set; }
        public Side Side { get; set; }
        public double Price { get; set; }
        public double Size { get; set; }
        public DateTime? MatchDate { get; set; }
    }

    public class PriceProjection
    {
        public ISet<PriceData> PriceData { get; set; }
        public ExBestOffersOverrides ExBestOffersOverrides { get; set; }
        public bool? Virtualise { get; set; }
        public bool? RolloverStakes { get; set; }
    }

    public class ExBestOffersOverrides
    {
        public int? BestPricesDepth { get; set; }
        [JsonProperty("rollupModel")]
        public RollUpModel? RollUpModel { get; set; }
        [JsonProperty("rollupLimit")]
        public int? RollUpLimit { get; set; }
        [JsonProperty("rollupLiabilityThreshold")]
        public double? RollUpLiabilityThreshold { get; set; }
        [JsonProperty("rollupLiabilityFactor")]
        public int? RollUpLiabilityFactor { get; set; }
    }

    public class PlaceInstruction
    {
        public OrderType OrderType { get; set; }
        public long SelectionId { get; set; }
        public double? Handicap { get; set; }
        public Side Side { get; set; }
        public LimitOrder LimitOrder { get; set; }
        public LimitOnCloseOrder LimitOnCloseOrder { get; set; }
        public MarketOnCloseOrder MarketOnCloseOrder { get; set; }
        public string CustomerOrderRef { get; set; }
    }

    public class LimitOrder
    {
        public double Size { get; set; }
        public double Price { get; set; }
        public PersistenceType PersistenceType { get; set; }
    }

    public class LimitOnCloseOrder
    {
        public double Liability { get; set; }
        public double Price { get; set; }
    }

    public class MarketOnCloseOrder
    {
        public double Liability { get; set; }
    }

    public class CancelInstruction
    {
        public string BetId { get; set; }
        public double? SizeReduction { get; set; }
    }

    public class ReplaceInstruction
    {
        public string BetId { get; set; }
        public double NewPrice { get; set; }
    }

    public class UpdateInstruction
    {
        public string BetId { get; set; }
        public PersistenceType NewPersistenceType { get; set; }
    }

    public partial class PlaceExecutionReport
    {
        public string CustomerRef { get; set; }
        public ExecutionReportStatus Status { get; set; }
        public ExecutionReportErrorCode? ErrorCode { get; set; }
        public string MarketId { get; set; }
        public List<PlaceInstructionReport> InstructionReports { get; set; }
    }

    public partial class PlaceInstructionReport
    {
        public InstructionReportStatus Status { get; set; }
        public InstructionReportErrorCode? ErrorCode { get; set; }
        public OrderStatus? OrderStatus { get; set; }
        public PlaceInstruction Instruction { get; set; }
        public string BetId { get; set; }
        public DateTime? PlacedDate { get; set; }
        public double? AveragePriceMatched { get; set; }
        public double? SizeMatched { get; set; }
    }

    public partial class CancelExecutionReport
    {
        public string CustomerRef { get; set; }
        public ExecutionReportStatus Status { get; set; }
        public ExecutionReportErrorCode? ErrorCode { get; set; }
        public string MarketId { get; set; }
        public List<CancelInstructionReport> InstructionReports { get; set; }
    }

    public class CancelInstructionReport
    {
        public InstructionReportStatus Status { get; set; }
        public InstructionReportErrorCode? ErrorCode { get; set; }
        public CancelInstruction Instruction { get; set; }
        public double SizeCancelled { get; set; }
        public DateTime? CancelledDate { get; set; }
    }

    public partial class ReplaceExecutionReport
    {
        public string CustomerRef { get; set; }
        public ExecutionReportStatus Status { get; set; }
        public ExecutionReportErrorCode? ErrorCode { get; set; }
        public string MarketId { get; set; }
        public List<ReplaceInstructionReport> InstructionReports { get; set; }
    }

    public class ReplaceInstructionReport
    {
        public InstructionReportStatus Status { get; set; }
        public InstructionReportErrorCode? ErrorCode { get; set; }
        public CancelInstructionReport CancelInstructionReport { get; set; }
        public PlaceInstructionReport PlaceInstructionReport { get; set; }
    }

    public partial class UpdateExecutionReport
    {
        public string CustomerRef { get; set; }
        public ExecutionReportStatus Status { get; set; }
        public ExecutionReportErrorCode? ErrorCode { get; set; }
        public string MarketId { get; set; }
        public List<UpdateInstructionReport> InstructionReports { get; set; }
    }

    public class UpdateInstructionReport
    {
        public InstructionReportStatus Status { get; set; }
        public InstructionReportErrorCode? ErrorCode { get; set; }
        public UpdateInstruction Instruction { get; set; }
    }

    public partial class CurrentOrderSummaryReport
    {
        public List<CurrentOrderSummary> CurrentOrders { get; set; }
        public bool MoreAvailable { get; set; }
    }

    public class CurrentOrderSummary
    {
        public string BetId { get; set; }
        public string MarketId { get; set; }
        public long SelectionId { get; set; }
        public double Handicap { get; set; }
        public PriceSize PriceSize { get; set; }
        public double BspLiability { get; set; }
        public Side Side { get; set; }
        public OrderStatus Status { get; set; }
        public PersistenceType PersistenceType { get; set; }
        public OrderType OrderType { get; set; }
        public DateTime PlacedDate { get; set; }
        public DateTime? MatchedDate { get; set; }
        public double? AveragePriceMatched { get; set; }
        public double? SizeMatched { get; set; }
        public double? SizeRemaining { get; set; }
        public double? SizeLapsed { get; set; }
        public double? SizeCancelled { get; set; }
        public double? SizeVoided { get; set; }
        public string CustomerOrderRef { get; set; }
        public string CustomerStrategyRef { get; set; }
    }

    public partial class ClearedOrderSummaryReport
    {
        public List<ClearedOrderSummary> ClearedOrders { get; set; }
        public bool MoreAvailable { get; set; }
    }

    public class ClearedOrderSummary
    {
        public string EventTypeId { get; set; }
        public string EventId { get; set; }
        public string MarketId { get; set; }
        public long SelectionId { get; set; }
        public double Handicap { get; set; }
        public string BetId { get; set; }
        public DateTime? PlacedDate { get; set; }
        public PersistenceType? PersistenceType { get; set; }
        public OrderType? OrderType { get; set; }
        public Side? Side { get; set; }
        public string BetOutcome { get; set; }
        public double? PriceRequested { get; set; }
        public DateTime? SettledDate { get; set; }
        public DateTime? LastMatchedDate { get; set; }
        public int BetCount { get; set; }
        public double? Commission { get; set; }
        public double? PriceMatched { get; set; }
        public bool PriceReduced { get; set; }
        public double? SizeSettled { get; set; }
        public double? Profit { get; set; }
        public double? SizeCancelled { get; set; }
        public string CustomerOrderRef { get; set; }
        public string CustomerStrategyRef { get; set; }
    }

    public partial class AccountDetailsResponse
    {
        public string CurrencyCode { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string LocaleCode { get; set; }
        public string Region { get; set; }
        public string Timezone { get; set; }
        public double DiscountRate { get; set; }
        public int PointsBalance { get; set; }
        public string CountryCode { get; set; }
    }

    public partial class AccountFundsResponse
    {
        public double? AvailableToBetBalance { get; set; }
        public double? Exposure { get; set; }
        public double? RetainedCommission { get; set; }
        public double? ExposureLimit { get; set; }
        public double? DiscountRate { get; set; }
        public int? PointsBalance { get; set; }
        public string Wallet { get; set; }
    }

    /// <summary>
    /// One race's state from the Scores service (listRaceDetails). Status and response code are
    /// kept as the service spells them.
    /// </summary>
    public partial class RaceDetails
    {
        public string MeetingId { get; set; }
        public string RaceId { get; set; }
        public string RaceStatus { get; set; }
        public DateTime? LastUpdated { get; set; }
        public string ResponseCode { get; set; }
    }

    /// <summary>
    /// The identity service's reply to login, keepAlive and logout. Its failure code comes in
    /// "error".
    /// </summary>
    public class LoginResponse
    {
        public string Token { get; set; }
        public string Product { get; set; }
        public string Status { get; set; }
        [JsonProperty("error")]
        public string ErrorCode { get; set; }
    }

    public class KeepAliveResponse : LoginResponse { }

    public class LogoutResponse : LoginResponse { }
}

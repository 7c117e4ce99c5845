using System;

namespace PelmeLin
{
    /// <summary>
    /// One bet (order) as placed on or reported by the exchange, found by BetId or by the
    /// program's own TBEReference.
    /// </summary>
    public class TBEBet
    {
        public string TBEReference { get; set; }
        public string CustomerStrategyRef { get; set; }
        public TBEExchangeType Exchange { get; set; }
        public string MarketId { get; set; }
        public string BetId { get; set; }
        public long SelectionId { get; set; }
        public string SelectionName { get; set; }
        public TBEBetSide Side { get; set; }
        public TBEBetType BetType { get; set; }
        public TBEBetPersistence Persistence { get; set; }
        public double Size { get; set; }
        public double Price { get; set; }
        public double PriceLimit { get; set; }
        /// <summary>
        /// Plain doubles, unlike the nullable sizes on MIVEFENOrder, so a size that was never
        /// filled in reads as 0.
        /// </summary>
        public double SizeMatched { get; set; }
        public double SizeCancelled { get; set; }
        public double SizeRemaining { get; set; }
        public double SizeLapsed { get; set; }
        public double SizeVoided { get; set; }
        public double AverageMatchedPrice { get; set; }
        public double ProfitLoss { get; set; }
        /// <summary>
        /// Not nullable: a date that was never set holds DateTime.MinValue, not null, so test for
        /// that before showing or comparing it.
        /// </summary>
        public DateTime PlacedDate { get; set; }
        public DateTime MatchedDate { get; set; }
        public DateTime SettledDate { get; set; }
        public TBEBetRequestType RequestType { get; set; }
        public TBEBetProcessingStatus ProcessingStatus { get; set; }
        /// <summary>
        /// Status and ErrorCode use the execution report enums for the request as a whole. The
        /// instruction reports below keep their own status and error code.
        /// </summary>
        public TBEExecutionReportStatus Status { get; set; }
        public TBEExecutionReportErrorCode ErrorCode { get; set; }
        public TBEOrderStatus OrderStatus { get; set; }
        public TBEBetStatus BetStatus { get; set; }
        public TBEBetMatchedStatus BetMatchedStatus { get; set; }
        public TBEPlaceInstructionReport PlaceInstructionReport { get; set; }
        public TBECancelInstructionReport CancelInstructionReport { get; set; }
        public TBEReplaceInstructionReport ReplaceInstructionReport { get; set; }
        public TBEUpdateInstructionReport UpdateInstructionReport { get; set; }
    }
}

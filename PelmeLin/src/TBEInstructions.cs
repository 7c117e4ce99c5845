using System;
using System.Collections.Generic;

namespace PelmeLin
{
    /// <summary>
    /// A bet to place. Size is the stake, Liability the lay liability, PriceLimit the BSP limit.
    /// </summary>
    public class TBEPlaceInstruction
    {
        public string TBEReference { get; set; }
        public TBEExchangeType Exchange { get; set; }
        public string MarketId { get; set; }
        public long SelectionId { get; set; }
        public string SelectionName { get; set; }
        public TBEBetSide Side { get; set; }
        public TBEBetType BetType { get; set; }
        public TBEBetPersistence Persistence { get; set; }
        public double Size { get; set; }
        public double Price { get; set; }
        public double Liability { get; set; }
        public double PriceLimit { get; set; }
    }

    public class TBECancelInstruction
    {
        public string TBEReference { get; set; }
        public TBEExchangeType Exchange { get; set; }
        public string MarketId { get; set; }
        public string BetId { get; set; }
    }

    public class TBEUpdateInstruction
    {
        public string TBEReference { get; set; }
        public TBEExchangeType Exchange { get; set; }
        public string MarketId { get; set; }
        public string BetId { get; set; }
        /// <summary>
        /// The only new value an update carries; the other fields only find the bet.
        /// </summary>
        public TBEBetPersistence NewPersistence { get; set; }
    }

    /// <summary>
    /// One request in a batch: Params holds the TBEPlaceInstruction, TBECancelInstruction,
    /// TBEReplaceInstruction or TBEUpdateInstruction that BetRequestType names.
    /// </summary>
    public class TBEBetRequest
    {
        public TBEBetRequestType BetRequestType { get; set; }
        public string MarketId { get; set; }
        /// <summary>
        /// Typed as object, so readers cast by BetRequestType; a Params of another type fails only
        /// at that cast.
        /// </summary>
        public object Params { get; set; }
        public bool MaximiseChances { get; set; }
        public double BelowMinLayOdds { get; set; }
    }

    public class TBEBetResponse
    {
        public string TBEReference { get; set; }
        public TBEBetRequestType BetRequestType { get; set; }
        public TBEBet BetDetails { get; set; }
    }

    public class TBEPlaceInstructionReport
    {
        public TBEInstructionReportStatus Status { get; set; }
        public TBEInstructionReportErrorCode ErrorCode { get; set; }
        public TBEPlaceInstruction Instruction { get; set; }
        public string BetId { get; set; }
        /// <summary>
        /// Nullable: null means the report gave no figure, kept apart from 0.
        /// </summary>
        public DateTime? PlacedDate { get; set; }
        public double? AveragePriceMatched { get; set; }
        public double? SizeMatched { get; set; }
    }

    public class TBECancelInstructionReport
    {
        public TBEInstructionReportStatus Status { get; set; }
        public TBEInstructionReportErrorCode ErrorCode { get; set; }
        public TBECancelInstruction Instruction { get; set; }
        /// <summary>
        /// A plain double, unlike the nullable fields of the place report, so no figure and nothing
        /// cancelled both read 0.
        /// </summary>
        public double SizeCancelled { get; set; }
        public DateTime? CancelledDate { get; set; }
    }

    public class TBEUpdateInstructionReport
    {
        public TBEInstructionReportStatus Status { get; set; }
        public TBEInstructionReportErrorCode ErrorCode { get; set; }
        public TBEUpdateInstruction Instruction { get; set; }
    }

    public class TBEPlaceExecutionReport
    {
        /// <summary>
        /// Carries TBEReference so the report can be tied to the request and the TBEBet with the
        /// same reference.
        /// </summary>
        public string TBEReference { get; set; }
        /// <summary>
        /// Outcome of the whole batch. Each instruction report holds its own Status, so a batch
        /// with ProcessedWithErrors must be read one instruction at a time.
        /// </summary>
        public TBEExecutionReportStatus Status { get; set; }
        public TBEExecutionReportErrorCode ErrorCode { get; set; }
        public string MarketId { get; set; }
        public IList<TBEPlaceInstructionReport> InstructionReports { get; set; }
    }

    public class TBECancelExecutionReport
    {
        public string TBEReference { get; set; }
        public TBEExecutionReportStatus Status { get; set; }
        public TBEExecutionReportErrorCode ErrorCode { get; set; }
        public string MarketId { get; set; }
        public IList<TBECancelInstructionReport> InstructionReports { get; set; }
    }

    public class TBEUpdateExecutionReport
    {
        public string TBEReference { get; set; }
        public TBEExecutionReportStatus Status { get; set; }
        public TBEExecutionReportErrorCode ErrorCode { get; set; }
        public string MarketId { get; set; }
        public IList<TBEUpdateInstructionReport> InstructionReports { get; set; }
    }
}

using System;

namespace PelmeLin
{
    // Callers spell several members two or three ways (Betfair's upper-case names beside the
    // program's own); every spelling of one state carries the same value.

    public enum TBEExchangeType
    {
        UK = 0,
        AUS = 1,
        NonBF = 2
    }

    public enum TBEWallet
    {
        UKWallet = 0,
        AUSWallet = 1
    }

    /// <summary>
    /// Market state. ACTIVE and OPEN both mean open for betting.
    /// </summary>
    public enum TBEMarketStatus
    {
        Active = 0,
        ACTIVE = Active,
        Open = Active,
        OPEN = Active,
        Closed = 1,
        CLOSED = Closed,
        MARKET_STATUS_CLOSED = Closed,
        Inactive = 2,
        INACTIVE = Inactive,
        Suspended = 3,
        SUSPENDED = Suspended,
        INPLAY = 4,
        MARKET_STATUS_RESULT = 5,
        TBEMARKET_REMOVED = 6
    }

    public enum TBERunnerStatus
    {
        Active = 0,
        ACTIVE = Active,
        Winner = 1,
        WINNER = Winner,
        Loser = 2,
        LOSER = Loser,
        Removed = 3,
        REMOVED = Removed,
        bfRemoved = Removed,
        RemovedVacant = 4,
        REMOVED_VACANT = RemovedVacant,
        Hidden = 5,
        Placed = 6
    }

    /// <summary>
    /// How much of a bet is matched. BetMatchedStatus_COMPLETE is Betfair's EXECUTION_COMPLETE,
    /// i.e. fully matched.
    /// </summary>
    public enum TBEBetMatchedStatus
    {
        Unmatched = 0,
        bfUnmatched = Unmatched,
        Matched = 1,
        MATCHED = Matched,
        bfMatched = Matched,
        BetMatchedStatus_MATCHED = Matched,
        BetMatchedStatus_COMPLETE = Matched,
        PartiallyMatched = 2,
        PartMatched = PartiallyMatched,
        PARTIALLY_MATCHED = PartiallyMatched,
        Cancelled = 3,
        Lapsed = 4,
        bfLapsed = Lapsed,
        Voided = 5,
        Void = Voided,
        Settled = 6,
        SETTLED = Settled,
        Inplaying = 7,
        bfWon = 8
    }

    /// <summary>
    /// Outcome of a bet as the exchange reports it once cleared.
    /// </summary>
    public enum TBEBetStatus
    {
        Outstanding = 0,
        BetWonFirstPrice = 1,
        BetStatus_SETTLED = BetWonFirstPrice,
        BetVoid = 2,
        Voided = BetVoid,
        BetStatus_VOIDED = BetVoid,
        BetLapsed = 3,
        Lapsed = BetLapsed,
        LAPSED = BetLapsed,
        BetStatus_LAPSED = BetLapsed,
        BetCancelled = 4,
        Cancelled = BetCancelled,
        Adjustment = 5
    }

    public enum TBEBetSide
    {
        Back = 0,
        Lay = 1
    }

    /// <summary>
    /// Back 0 and Lay 1, as the bet type numbers the systems pass around.
    /// </summary>
    public enum TBEBetMode
    {
        Back = 0,
        Lay = 1
    }

    /// <summary>
    /// Dual 2 is the SYSTEM bet type (BetParameters.BetType: BACK 0, LAY 1, SYSTEM 2).
    /// SP and LSP are Betfair starting-price bets (market on close, limit on close).
    /// </summary>
    public enum TBEBetType
    {
        Normal = 0,
        LSP = 1,
        Dual = 2,
        SP = 3
    }

    public enum TBEBetPersistence
    {
        Lapse = 0,
        Persist = 1,
        InPlay = Persist,
        MarketOnClose = 2,
        Sp = MarketOnClose,
        MarketOnCloseLapse = 3
    }

    public enum TBEBetRequestType
    {
        BetPlace = 0,
        BetCancel = 1,
        BetUpdate = 2,
        BetReplace = 3
    }

    /// <summary>
    /// Same values as TBEBetRequestType, which callers cast it to.
    /// </summary>
    public enum TBEOrderUpdateType
    {
        Place = 0,
        Cancel = 1,
        Update = 2,
        Replace = 3
    }

    public enum TBEBetProcessingStatus
    {
        Normal = 0,
        Requested = 1,
        Processed = 2,
        BetFailed = 3,
        Failed = BetFailed,
        CancelFailure = 4,
        Duplicate = 5,
        Closed = 6
    }

    public enum TBEOrderStatus
    {
        Order = 0,
        Pending = 1,
        ExecutionComplete = 2,
        Executable = 3,
        Expired = 4
    }

    public enum TBEExecutionReportStatus
    {
        Unknown = 0,
        NOT_CHECKED = Unknown,
        Success = 1,
        SUCCESS = Success,
        Failure = 2,
        ProcessedWithErrors = 3,
        Timeout = 4
    }

    public enum TBEExecutionReportErrorCode
    {
        ErrorUnknown = 0,
        Unknown = ErrorUnknown,
        ERROR_NOT_CHECKED = ErrorUnknown,
        Success = 1,
        ErrorInMatcher = 2,
        ProcessedWithErrors = 3,
        BetActionError = 4,
        InvalidAccountState = 5,
        InvalidWalletStatus = 6,
        InsufficientFunds = 7,
        LossLimitExceeded = 8,
        MarketSuspended = 9,
        MarketNotOpenForBetting = 10,
        DuplicateTransaction = 11,
        InvalidOrder = 12,
        InvalidMarketId = 13,
        PermissionDenied = 14,
        DuplicateBetids = 15,
        NoActionRequired = 16,
        ServiceUnavailable = 17,
        RejectedByRegulator = 18,
        NoChasing = 19,
        RegulatorIsNotAvailable = 20,
        TooManyInstructions = 21,
        InvalidMarketVersion = 22
    }

    public enum TBEInstructionReportStatus
    {
        Unknown = 0,
        Success = 1,
        Failure = 2,
        Timeout = 3
    }

    public enum TBEInstructionReportErrorCode
    {
        ErrorUnknown = 0,
        InvalidBetSize = 1,
        InvalidRunner = 2,
        BetTakenOrLapsed = 3,
        BetInProgress = 4,
        RunnerRemoved = 5,
        MarketNotOpenForBetting = 6,
        LossLimitExceeded = 7,
        MarketNotOpenForBspBetting = 8,
        InvalidPriceEdit = 9,
        InvalidOdds = 10,
        InsufficientFunds = 11,
        InvalidPersistenceType = 12,
        ErrorInMatcher = 13,
        InvalidBackLayCombination = 14,
        ErrorInOrder = 15,
        InvalidBidType = 16,
        InvalidBetId = 17,
        CancelledNotPlaced = 18,
        RelatedActionFailed = 19,
        NoActionRequired = 20,
        TimeInForceConflict = 21,
        UnexpectedPersistenceType = 22,
        InvalidOrderType = 23,
        UnexpectedMinFillSize = 24,
        InvalidCustomerOrderRef = 25,
        InvalidMinFillSize = 26,
        BetLapsedPriceImprovementTooLarge = 27,
        InvalidCustomerStrategyRef = 28,
        InvalidProfitRatio = 29,
        CouldNotCancel = 30,
        LimitActionDisallowedForConcurrentBets = 31
    }

    /// <summary>
    /// Which exchange calls are logged; the options are added up as flags. DEBUG logs them all.
    /// </summary>
    [Flags]
    public enum TBELogMessageType
    {
        DISABLED = 0,
        TBELogAccount = 1,
        TBELogCountryTimes = 2,
        TBELogCountries = 4,
        TBELogVenues = 8,
        TBELogCompetitions = 16,
        TBELogEvents = 32,
        TBELogMarkets = 64,
        TBELogBetPlacement = 128,
        TBELogOrders = 256,
        TBELogRaceDetails = 512,
        TBELogPrices = 1024,
        DEBUG = 2047
    }

    /// <summary>
    /// Betting tab mode: Simulation is the TEST entry of the mode list (0), Default is LIVE (1).
    /// </summary>
    public enum TBEBetEngineMode
    {
        Simulation = 0,
        Default = 1
    }

    /// <summary>
    /// Unmatched action list: Cancel 0 (Ignore: the bet lapses), Keep 1 (InPlay: persists in
    /// play), BSP 2 (Default: taken at SP, market on close).
    /// </summary>
    public enum TBEUnmatchedAction
    {
        Ignore = 0,
        InPlay = 1,
        Default = 2
    }

    /// <summary>
    /// Snapshot stages of a race: 3 queued, 4 first snapshot, 6 second, 7 both taken, 9 bets
    /// placed (collection suspended).
    /// </summary>
    public enum TBESnapshotStatus
    {
        Reset = 0,
        Queued = 3,
        Snapshot1Taken = 4,
        Snapshot2Taken = 6,
        SnapshotsComplete = 7,
        Betting = 9
    }

    /// <summary>
    /// MonitoredRaces.MarketType: 1 win, 2 place.
    /// </summary>
    public enum TBEMarketType
    {
        Win = 1,
        Place = 2
    }

    /// <summary>
    /// Dog selection type (Criteria.Dogs.SelectionType): Cumulative is 0 (manual, where runner
    /// overrides apply), Individual 1 (auto, units scaled by rank).
    /// </summary>
    public enum TBEOddsFilterMode
    {
        Cumulative = 0,
        Individual = 1
    }

    /// <summary>
    /// Odds to use list: BSP 0, Best (live price) 1.
    /// </summary>
    public enum TBEOddsMode
    {
        BSP = 0,
        RealTime = 1
    }

    /// <summary>
    /// Race.Country numbers, the country bits of the criteria (Criteria.Horses.Country): UK 1,
    /// IRE 2, USA 4, RSA 8, AUS 16, NZ 32, UAE 64.
    /// </summary>
    public enum TBERegionCode
    {
        GB = 1,
        IRE = 2,
        USA = 4,
        RSA = 8,
        AUS = 16,
        NZ = 32,
        UAE = 64
    }

    /// <summary>
    /// Same numbers as TBERegionCode.
    /// </summary>
    public enum TBECountryCode
    {
        GB = 1,
        IRE = 2,
        USA = 4,
        RSA = 8,
        AUS = 16,
        NZL = 32,
        UAE = 64
    }

    /// <summary>
    /// The sport a placement runs for, as race Sport numbers: 1 horses, 2 greyhounds.
    /// </summary>
    public enum TBEProcess
    {
        Horses = 1,
        Dogs = 2
    }

    /// <summary>
    /// The dog Ratchet stake passes Previous as the sport whose maximum odds cap the third band
    /// (2 greyhounds).
    /// </summary>
    public enum TBERatchetType
    {
        Current = 0,
        Previous = 2
    }

    /// <summary>
    /// Retirement stake type list: 0 a fixed stake, 1 a percentage of the current bank.
    /// </summary>
    public enum TBEBackRetirementStakeType
    {
        Fixed = 0,
        Current = 1
    }

    public enum TBEBackPlatinumQualification
    {
        SelectionIndex = 0,
        Odds = 1
    }

    public static class TBEConstants
    {
        public const int TBE_NO_ERROR = 0;
        // Race Sport numbers.
        public const int SPORT_HORSES = 1;
        public const int SPORT_DOGS = 2;
        // Result type 2 (the default of BettingSystem.GetResultType): settle from the exchange.
        public const int BLUE = 2;
        // Field separator setting: 1 is '|', anything else ','.
        public const int SEPARATOR_PIPE = 1;

        public enum MARKET_TYPES
        {
            WIN = 1,
            PLACE = 2
        }

        public enum SNAPSHOT_ODDS_TYPES
        {
            BACK_PRICE = 0,
            LAY_PRICE = 1,
            BSP = 2
        }

        /// <summary>
        /// The steamer/drifter measure list: Odds 0, % 1, Book 2, Dec% 3.
        /// </summary>
        public enum SNAPSHOT_MEASURE_TYPES
        {
            SNAPSHOT1_MINUS_SNAPSHOT2 = 0,
            SNAPSHOT2_PERCENTAGE_OF_SNAPSHOT1 = 1,
            SNAPSHOT1_MINUS_SNAPSHOT2_PROB = 2,
            SNAPSHOT1_MINUS_SNAPSHOT2_ODDS_TP = 3
        }
    }

    public static class TBEBetConstants
    {
        public const int BET_TYPE_BACK = 0;
        public const int BET_TYPE_LAY = 1;
    }

    public static class TBEResultTypeConstant
    {
        public const int RESULT_TYPE_NONE = 0;
        public const int RESULT_TYPE_MULTIPLE = 1;
    }
}

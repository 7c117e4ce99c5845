using System;

namespace SyveVo
{
    // Small value lists read by one to three pieces each. The numbers are the positions of the
    // lists and radio groups they are compared with, or the values the settings hold.

    /// <summary>
    /// Horse flag bits (Criteria.Horses.Flags and HorseData.FlagValue): No Flags 1, Course winner 2,
    /// Distance winner 4, C/D winner 8, Beaten favourite 16, C and D 32; 63 is all of them.
    /// </summary>
    [Flags]
    public enum FLAGSTYPE
    {
        FLAGS_NONE = 0,
        FLAGS_NONF = 1,
        FLAGS_C = 2,
        FLAGS_D = 4,
        FLAGS_CD = 8,
        FLAGS_BF = 16,
        FLAGS_C_and_D = 32,
        FLAGS_ALL = 63
    }

    /// <summary>
    /// Horse flag filter type: Contains 0, Exact 1.
    /// </summary>
    public enum FLAGSRULE
    {
        FLAGS_RULE_EQUALS = 1
    }

    /// <summary>
    /// Ranking bits of Criteria.Horses.Ranking (1st 1 ... 10th 512).
    /// </summary>
    [Flags]
    public enum HorseRankings
    {
        First = 1,
        Second = 2,
        Third = 4,
        Fourth = 8,
        Fifth = 16,
        Sixth = 32,
        Seventh = 64,
        Eigth = 128,
        Ninth = 256,
        Tenth = 512
    }

    /// <summary>
    /// Ranking bits of Criteria.Dogs.Ranking (1st 1 ... 8th 128).
    /// </summary>
    [Flags]
    public enum DogRankings
    {
        First = 1,
        Second = 2,
        Third = 4,
        Fourth = 8,
        Fifth = 16,
        Sixth = 32,
        Seventh = 64,
        Eigth = 128
    }

    /// <summary>
    /// The odds list entries whose bet odds text is read: Exact 4, Sure 5, Profit 6, BSure 8,
    /// BProfit 9.
    /// </summary>
    public static class BASE
    {
        public enum BettingOption
        {
            EnteredOdds = 4,
            EnteredOddsAtAdjBFLevel = 5,
            EnteredOddsAtAdjValueLevel = 6,
            EnteredOddsAtAdjOtherBkmrLevel = 8,
            EnteredOddsAtAdjStarsLevel = 9
        }
    }

    /// <summary>
    /// Criteria SelectionType: Manual 0, Auto 1.
    /// </summary>
    public enum SelectionType
    {
        Manual = 0,
        Automatic = 1
    }

    /// <summary>
    /// Criteria.Horses.SelectionType 1 ranks the runners.
    /// </summary>
    public enum RaceRunnerSelectionType
    {
        RANKED = 1
    }

    /// <summary>
    /// Dog auto selection sub types: Odds 0, Trap 1, Matched 2.
    /// </summary>
    public enum AutoSelection
    {
        DogTrap = 1,
        Matched = 2
    }

    /// <summary>
    /// Distance units list: points 0, ticks 1.
    /// </summary>
    public enum DistToUnits
    {
        Units = 0
    }

    /// <summary>
    /// Minimum matched units list: GBP 0, % 1.
    /// </summary>
    public enum MoneyUnits
    {
        GBP = 0
    }

    /// <summary>
    /// Forecast movement type list: 1 is a percentage.
    /// </summary>
    public enum FCMvtType
    {
        FCMVT_PERCENT = 1
    }

    /// <summary>
    /// Dutch type radio group: Stake 0, Profit 1.
    /// </summary>
    public enum DutchTypes
    {
        Stake = 0,
        Profit = 1
    }

    /// <summary>
    /// First snapshot type: Dynamic 0 (minutes before the off), Fixed 1 (a clock time).
    /// </summary>
    public enum SnapshotType
    {
        BeforeTheOff = 0
    }

    /// <summary>
    /// A runner's odds override (Runners[].UseOdds): -1 forces BSP (0), otherwise an odds list
    /// position (BSP 0, Best 1 ...).
    /// </summary>
    public enum SelOddType
    {
        Fixed = -1,
        BSP = 0,
        BestAvailable = 1
    }

    /// <summary>
    /// Race SnapshotStatus 9: the race's bets are done and snapshot collection stops.
    /// </summary>
    public enum RaceScannerStatus
    {
        MARKETRESULTED = 9
    }

    /// <summary>
    /// Result sources as bits (nCheck and the result type): Other 1, Betfair 2, TBE 4.
    /// </summary>
    public enum ResultSource
    {
        OTHER = 1,
        BETFAIR = 2,
        TBE = 4
    }

    /// <summary>
    /// BetfairRaces.BetUpdateStatus: 0 none, 1 updating, 2 first update done, 3 final.
    /// </summary>
    public enum BetUpdateStatus
    {
        DONEFIRST = 2
    }

    /// <summary>
    /// What GetMatchedBet returns and its caller reads: -2 voided, 0 unmatched, 1 matched. A lapsed
    /// bet will not be matched any more, so it counts as voided.
    /// </summary>
    public enum BetMatchedStatus
    {
        VOID = -2,
        LAPSED = -2,
        UNMATCHED = 0,
        MATCHED = 1
    }

    /// <summary>
    /// The bet log's market letter: a win market (1) is "W", a place market (2) "P".
    /// </summary>
    public enum BetMarketTypes
    {
        Place = 1,
        EachWay = 2
    }

    /// <summary>
    /// BetfairRaces.CourseType: 1 Flat, 2 NH, 4 AW.
    /// </summary>
    public enum EnumBetfairCourseType
    {
        Jumps = 2
    }

    /// <summary>
    /// Limits action list (Parameters.Action): STOP 0, RESET 1, SWITCH 2.
    /// </summary>
    public enum EnumBetAction
    {
        Stop = 0
    }

    /// <summary>
    /// The limits action list with STOP 0 as no stop/start action.
    /// </summary>
    public enum StopStart
    {
        NoAction = 0
    }

    /// <summary>
    /// EndCycleEventArgs.Action for the linked systems: 0 stop, 1 reset, 2 reset and switch to test.
    /// </summary>
    public enum EndCycleOnLinked
    {
        STOP = 0,
        RESETSWITCH = 2
    }

    /// <summary>
    /// Parameters.Mode: TEST 0.
    /// </summary>
    public enum BetEntityMode
    {
        Testing = 0
    }

    /// <summary>
    /// Parameters.Status: ACTIVE 0 is a running tab.
    /// </summary>
    public enum BettingStatus : byte
    {
        Running = 0
    }

    /// <summary>
    /// Ratchet stakes take the sport whose maximum odds cap the third band: 1 horses.
    /// </summary>
    public enum StakingMethod
    {
        RATCHET = 1
    }

    /// <summary>
    /// Back retirement stake type list: 0 fixed, 1 a percentage of the bank.
    /// </summary>
    public enum RetirementStakeType
    {
        PctRetire = 1
    }

    /// <summary>
    /// Auto-include races radio group: All 0, None 1, Custom 2.
    /// </summary>
    public enum AutoIncludeType
    {
        ALL = 0
    }

    /// <summary>
    /// Criteria.LoadTipsStatus: 0 not loaded (nothing loads until a tips address is set),
    /// 1 loading, 2 done.
    /// </summary>
    public enum LoadTipsType
    {
        DONT_LOAD_TIPS = 0
    }

    /// <summary>
    /// Results source set on configs older than 2.9.2.1E: the results feeds, position 0 of the
    /// horse list (before Settled Market) and of the dog list (Name).
    /// </summary>
    public enum RaceResultsCapture
    {
        Advfn = 0,
        GBGreyhounds = 0
    }

    /// <summary>
    /// Meeting time type bits of a course or race: 1 the main (day) meeting, 2 evening.
    /// </summary>
    public static class Enums
    {
        public enum RaceTime
        {
            Main = 1
        }
    }
}

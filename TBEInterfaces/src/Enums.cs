namespace TBEInterfaces
{
    /// <summary>
    /// The field a race's runners were ranked on, passed to ReorderArraysIntoCorrectOrder as its
    /// sort type (negated when the ranking came from the associated market). The numbers are the
    /// arrays that method skips: 1 odds, 2 live odds, 3 order indices, 4 matched amounts,
    /// 6 projected BSP, 7 actual BSP, 8 forecast odds, 9 ratings, 10 FC indices, 11 lay odds.
    /// </summary>
    public enum eRankingFields
    {
        Win = 1,
        Live = 2,
        FCIndex = 3,
        Volume = 4,
        BSP1 = 6,
        BSP2 = 7,
        FC = 8,
        Rating = 9,
        FCRating = 10,
        Lay = 11
    }

    /// <summary>
    /// Positions in the odds list (BSP, Best, 2nd, 3rd, Exact, Sure, Profit, ABSP, BSure, BProfit).
    /// </summary>
    public enum eOddsToUse
    {
        BestAvailable = 0,
        WinPrices = 1,
        PlacePrices = 2,
        AverageOdds = 3,
        CustomOdds = 4,
        SureOdds = 5,
        ProfitOdds = 6,
        BestMatched = 7,
        SureOddsBSP = 8,
        ProfitOddsBSP = 9
    }

    /// <summary>
    /// Horse auto selection sub types (Odds, Index, Matched, FC Odds, Rating, FC Index).
    /// </summary>
    public enum eAutoTypeHorse
    {
        Odds = 0,
        FCForm = 1,
        Volume = 2,
        FC = 3,
        Ranking = 4,
        FCRating = 5
    }

    /// <summary>
    /// Horse selection type: 0 manual, 1 auto (ranked).
    /// </summary>
    public enum eMethodSelectionHorse
    {
        Ranking = 1
    }

    /// <summary>
    /// Steamer/drifter measure list: Odds 0 (points), %, Book, Dec%.
    /// </summary>
    public enum eSDMeasureType
    {
        Points = 0
    }

    /// <summary>
    /// Distance units list: points 0, ticks 1.
    /// </summary>
    public enum eDistanceUnitsType
    {
        Points = 0
    }

    /// <summary>
    /// Minimum matched units list: GBP 0, % 1.
    /// </summary>
    public enum eMatchedUnitsType
    {
        Money = 0
    }

    /// <summary>
    /// Race.Country numbers (as PelmeLin.TBERegionCode: UK 1, IRE 2, USA 4 ...).
    /// </summary>
    public enum eCountry
    {
        UK = 1,
        IRE = 2,
        USA = 4
    }

    /// <summary>
    /// A race's own market type (BetfairRaces.MarketType): 1 win, 2 place.
    /// </summary>
    public enum eMarketType
    {
        WinPlace = 1,
        WinAndPlaces = 2
    }

    /// <summary>
    /// The market type bits of the criteria (1 win, 2 place): All is both.
    /// </summary>
    public enum eMarketTypes
    {
        All = 3
    }

    /// <summary>
    /// BetParameters.BetType: BACK 0, LAY 1, SYSTEM 2.
    /// </summary>
    public enum eBetType
    {
        Back = 0
    }
}

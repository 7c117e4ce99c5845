namespace TBE.Common
{
    /// <summary>
    /// Values the plug-ins compare with. Sports match BetfairRaces.Sport (1 horses, 2 dogs),
    /// plug-in types match TBE.PluginsInterface.PluginType, live odds types match the
    /// host's live odds choice (0 On Course, 1 First Show, 2 Bookie).
    /// </summary>
    public static class Constants
    {
        public enum SPORT { HORSE = 1, DOG = 2 }
        public enum SPORTS { HORSE_RACING = 1 }
        public enum SELECTION_PLUGIN_TYPE { POST_SELECT = 3 }
        public enum LIVE_ODDS_TYPE { TRACKSIDE = 0, EXCHANGE = 1, BOOKIE = 2 }
        public enum TYPE { PREPLAY = 0 }
    }

    /// <summary>Betfair market type of a race: BetfairRaces.MarketType.</summary>
    public enum MarketTypes { Win = 1, Place = 2 }

    /// <summary>Positions in a tab's bet type list (BACK, LAY, SYSTEM).</summary>
    public enum enumBetType { Back = 0, Lay = 1, Snapshot = 2 }

    /// <summary>
    /// Positions in a tab's odds list (BSP, Best, 2nd, 3rd, Exact, Sure, Profit, ABSP, BSure, BProfit).
    /// </summary>
    public enum enumOddsSource { BSP = 0, Best = 1, In_Range = 4, Nth_TVC = 5, Perc_TVC = 6, Nth_Movement = 8, Perc_Movement = 9 }

    /// <summary>Sport bit flags of a tab.</summary>
    public enum enumSports { Horses = 1, Dogs = 2 }
}

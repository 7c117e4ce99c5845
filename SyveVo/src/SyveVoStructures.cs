/*
 * Defines the data passed between the bet-placing and settings code: a bet request and its reply,
 * a serializable options object, sport numbering constants and a pair of horse name and odds. The
 * request identifies a bet by system, sport, race, index and offset, and carries its stake, its
 * odds limits and whole parameter, criteria and race objects. The reply echoes those identifiers
 * with an error code, a message and a market ID. The options object bundles feature switches,
 * logging flags, timeouts, sound choices, window placement and per-system bet settings.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Web;
using BitFactory.Logging;
using BitFactory.Logging.Implementation;
using MIVEFEN.Data;
using Newtonsoft;
using Newtonsoft.Json;

namespace SyveVo
{
    public class TBEPlaceBetsRequest
    {
        public int System { get; set; }

        public string Title { get; set; }

        public int Sport { get; set; }

        public int RaceNo { get; set; }

        public int Index { get; set; }

        public int Offset { get; set; }
 
        public int BetType { get; set; }

        public int UseOdds { get; set; }

        public bool MaxMatching { get; set; }

        public bool UseBSPMaxOdds { get; set; }

        public double MaxOdds { get; set; }

        public double Stake { get; set; }

        /// <summary>
        /// Besides the flat values above, the request carries whole BetParameters and BetCriteria
        /// objects and the MonitoredRaces entry, so a receiver gets the bet's settings and its race
        /// in one object.
        /// </summary>
        public BetParameters Parameters { get; set; }

        public BetCriteria Criteria { get; set; }

        public MonitoredRaces TheRace { get; set; }
    }

    /// <summary>
    /// Repeats the request's System, Sport, RaceNo, Index, Offset and BetType, adding only
    /// ErrorCode, ErrorMsg and MarketID, so a reply can be matched to the bet it answers.
    /// </summary>
    public class TBEPlaceBetsResp
    {
        public int ErrorCode { get; set; }

        public string ErrorMsg { get; set; }

        public int Sport{ get; set; }

        public int RaceNo { get; set; }

        public int System { get; set; }

        public int Index { get; set; }

        public int Offset { get; set; }

        public string MarketID { get; set; }

        public int BetType { get; set; }
    }

    /*************************************************************************************/
    [Serializable]
    public class SyveVoConfig
    {
        /// <summary>
        /// The empty constructor sets nothing, so each bool starts false, each number 0 and each
        /// string and array null until the properties are loaded or assigned.
        /// </summary>
        public SyveVoConfig()
        {
        }

        public string Version { get; set; }

        public string ActivationCode { get; set; }

        public bool NoProxyCredentials { get; set; }

        public bool AllowEWRecoveryStaking { get; set; }

        public bool DisplayBalance { get; set; }

        public bool MinimiseToSystemTray { get; set; }

        public bool ShowLimitCounts { get; set; }

        public bool LogErrors { get; set; }

        public bool ForceRollover { get; set; }

        public bool DisableRollover { get; set; }

        public bool Enable2FA { get; set; }

        public bool ResetSwitchToLive { get; set; }

        public bool NoAutoActivation { get; set; }

        public bool SeparatePL { get; set; }

        public bool UseLastMatchedOddsOnInPlay { get; set; }

        public bool UseLastMatchedOddsOnInPlayPlace { get; set; }

        public bool CancelStrandedBets { get; set; }

        public int MaxWaitForResults { get; set; }

        public int AutoAdvanceWaitTime { get; set; }

        public int AutoCloseWaitTime { get; set; }

        public int AutoCloseInPlayWaitTime { get; set; }

        /// <summary>
        /// Greyhound races get their own copies of the advance, close and in-play close waits
        /// above, while MaxWaitForResults has no greyhound counterpart.
        /// </summary>
        public int DogAutoAdvanceWaitTime { get; set; }

        public int DogAutoCloseWaitTime { get; set; }

        public int DogAutoCloseInPlayWaitTime { get; set; }

        public double SpeedOnFlat { get; set; }

        public double SpeedOnJumps { get; set; }

        public bool AlternativeDogsFeed { get; set; }

        public bool RecoveryStakingEnabled { get; set; }

        public bool MaxMatching { get; set; }

        public bool BelowMinNoMaxMatch { get; set; }

        public bool EnableOverrides { get; set; }

        public bool EnableAdvOverrides { get; set; }

        public bool UseUKTime { get; set; }

        public bool UKTimeOnRaceGrid { get; set; }

        public bool DisplayUKTime { get; set; }

        public bool DisplayLocalTime { get; set; }

        public bool SyncClocks { get; set; }

        public bool ExtendedComms { get; set; }

        public bool MarketPL { get; set; }

        public bool DisableColours { get; set; }

        public bool ShowManualSelCount { get; set; }

        public bool GetRunnerInfo { get; set; }

        public bool ExtendedOddsChecks { get; set; }

        public bool UseNewBackLayRatio { get; set; }

        public bool RankWithLayOdds { get; set; }

        public bool NetCommission { get; set; }

        public bool IgnoreClass { get; set; }

        public bool RaceLevelCourseTypes { get; set; }

        public bool UseMeetingTypes { get; set; }

        public bool IgnoreCourseType { get; set; }

        public int Throttle { get; set; }

        public int Separator { get; set; }

        public bool AutoSaveSettings { get; set; }

        public bool DisableScreenSizeWarning { get; set; }

        public bool DisableSportingLife { get; set; }

        public string SLStatus { get; set; }

        public int LiveOddsPeriod { get; set; }

        public bool FallbackToBetfairOdds { get; set; }

        public int FlatLiveTrigger { get; set; }

        public int NHLiveTrigger { get; set; }

        public bool RaceDiagnosticsEnabled { get; set; }

        public bool BetDiagnosticsEnabled { get; set; }

        public bool DebugDiagnosticsEnabled { get; set; }

        public bool DisplaySessionCounts { get; set; }

        public bool LogMissingSelections { get; set; }

        public bool LogAccounts { get; set; }

        public bool LogTimes { get; set; }

        public bool LogCountries { get; set; }

        public bool LogVenues { get; set; }

        public bool LogCompetitions { get; set; }

        public bool LogEvents { get; set; }

        public bool LogMarkets { get; set; }

        public bool LogBetPlacement { get; set; }

        public bool LogOrders { get; set; }

        public bool LogRaceDetails { get; set; }

        public bool LogPrices { get; set; }

        public int BFTimeout { get; set; }

        public int RSSTimeout { get; set; }

        public int RSSAttemptLimit { get; set; }

        public int RSSRefreshThreshold { get; set; }

        public int ClockWarning { get; set; }

        public int MaxDelay { get; set; }

        public int MaxInPlay { get; set; }

        public int AUSBetThreshold { get; set; }

        public bool PlayErrorSound { get; set; }

        public bool PlayMonitoringSound { get; set; }

        public bool PlayInPlaySound { get; set; }

        public bool PlayMatchedBetSound { get; set; }

        public bool PlaySettledBetSound { get; set; }

        /// <summary>
        /// Each sound string matches one Play flag above by name, for example ErrorSound with
        /// PlayErrorSound and SettledBetSound with PlaySettledBetSound.
        /// </summary>
        public string ErrorSound { get; set; }

        public string MonitoringSound { get; set; }

        public string InPlaySound { get; set; }

        public string MatchedBetSound { get; set; }

        public string SettledBetSound { get; set; }

        /// <summary>
        /// Window placement is stored as a top-left corner plus width and height, with Maximised
        /// kept separately, rather than as the four edges of the Win32 rectangle.
        /// </summary>
        public bool Maximised { get; set; }

        public int TopLeftX { get; set; }

        public int TopLeftY { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        /// <summary>
        /// NumSystems sits beside two per-system arrays, but the class sets neither array's length,
        /// so both stay null until assigned.
        /// </summary>
        public int NumSystems { get; set; }

        public BetCriteria[] SystemBetCriteria { get; set; }

        public BetParameters[] SystemBetParams { get; set; }

    }

    /*************************************************************************************/
    /// <summary>
    /// The sport of a race (1 horses, 2 greyhounds), also used as a tab's sport flags, where 3 is
    /// both.
    /// </summary>
    public static class Sports
    {
        /// <summary>
        /// Every alias on a line is the same constant, so comparing a sport against Horses or
        /// HORSE_RACING gives identical results.
        /// </summary>
        public const int Horses = 1, HorseRacing = 1, Thoroughbreds = 1, HORSE = 1, HORSE_RACING = 1;
        public const int Dogs = 2, Greyhounds = 2, GreyhoundRacing = 2, DOG = 2, GREYHOUND_RACING = 2;
        /// <summary>
        /// Both is the bitwise OR of the two sports, 1 | 2 = 3, so a flags value ANDed with Dogs is
        /// nonzero for both 2 and 3.
        /// </summary>
        public const int Both = 3;
    }

    /*************************************************************************************/
    [System.Serializable()]
    public class TracksideOdds
    {
        public string HorseName { get; set; }

        public double Odds { get; set; }

        /// <summary>
        /// Lets serializers create an instance before filling the properties, leaving HorseName
        /// null and Odds 0 until then.
        /// </summary>
        public TracksideOdds()
        {
        }

        public TracksideOdds(string HorseName, double Odds)
        {
            // The parameters share the properties' names, so the this. prefix is needed to assign
            // the properties instead of assigning each parameter to itself.
            this.HorseName = HorseName;
            this.Odds = Odds;
        }

    }

}

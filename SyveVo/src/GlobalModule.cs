/*
 * Holds the program's shared state as static fields of one class, so every form and engine reads
 * and writes the same values without passing them around. The fields cover the exchange session
 * and login, service endpoints, loggers, timing thresholds and problem counters, UI and logging
 * switches, running profit figures, per-country lookup tables, and the lists, queues and
 * dictionaries of races, markets and bets. Fields with initializers are set in declaration order
 * when the type is first used. The rest keep their type defaults (null, zero, false,
 * DateTime.MinValue) until other code assigns them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using BitFactory.Logging;
using System.Windows.Forms;
using MIVEFEN.Data; using PelmeLin;

using BHARSSFeedItem = SyveVo.TheDogsFeedItem;
using AusRSSFeedItem = SyveVo.TheDogsFeedItem;

namespace SyveVo
{
    /// <summary>
    /// Every member is static, so the state lives on the type. Any instance created from the
    /// implicit constructor would hold nothing of its own.
    /// </summary>
    internal sealed class GlobalModule
    {
        /// <summary>
        /// Has no initializer, so it is null until assigned. Member access before that throws
        /// NullReferenceException.
        /// </summary>
        internal static BetfairNGHorses.BetfairNGHorses TheAPI;

        internal static DateTime sessionLoginTime;
        internal static DateTime sessionLogoutTime;

        internal static TBEAccountDetails AccountDetails;

        internal static string exchURL = "https://api.betfair.com/exchange/v5/BFExchangeService";
        internal static string exchAUSURL = "https://api-au.betfair.com/exchange/v5/BFExchangeService";
        internal static string globalURL = "https://api.betfair.com/global/v3/BFGlobalService";
        /// <summary>
        /// ConfigurationManager.AppSettings returns null for an absent key, and ?? then supplies
        /// the built-in address. The lookup runs once, during static initialization, so a later
        /// change to the config file is not seen until the process restarts.
        /// </summary>
        internal static string AusRSSFeedURL = ConfigurationManager.AppSettings["AusRSSFeedURL"] ?? "https://batdata.betfair.com.au/xmlfeeds/results_rss.php";
        internal static string BHARSSFeedURL = ConfigurationManager.AppSettings["BHARSSFeedURL"] ?? "https://feeds.feedburner.com/BritishHorseracingAuthorityRacingResults?format=xml";
        internal static string SLMeetingsURL = "https://www.sportinglife.com/racing/racecards";
        internal static string SLResultsURL = "https://www.sportinglife.com/racing/results";

        /// <summary>
        /// Uses the same override pattern as the feed URLs above, keyed SLTodaysRunnersURL. The two
        /// results and racecard addresses just before it have no config override.
        /// </summary>
        internal static string SLTodaysRunners = ConfigurationManager.AppSettings["SLTodaysRunnersURL"] ?? "https://www.sportinglife.com/racing/abc-guide";

        internal static string DBConnection = string.Empty;
        internal static string DBConnection2 = string.Empty;

        internal static string MACAddress = string.Empty;
        internal static string IPAddress = string.Empty;
        internal static string IPAddress1 = string.Empty;
        internal static string IPAddress2 = string.Empty;
        internal static string ActivationCode = string.Empty;

        /// <summary>
        /// All four loggers start null, so any call to one of them before it is assigned throws
        /// NullReferenceException.
        /// </summary>
        internal static AsyncLogger DebugLog = null;
        internal static AsyncLogger ErrorLog = null;
        internal static AsyncLogger JSONLog = null;
        internal static AsyncLogger PriceLog = null;

        internal static TBELogMessageType MessagesToLog = TBELogMessageType.DEBUG;

        internal static string V_Latest = String.Empty;
        internal static string V_Database = String.Empty;
        internal static string V_MinVersionForUpgrade = String.Empty;
        internal static string V_UpgradeUpdater = String.Empty;
        internal static string V_FullUpdater = String.Empty;
        internal static string V_Mandated = String.Empty;

        internal static string userName = string.Empty;
        internal static string userPassword = string.Empty;

        internal static string betfairServer = "betfair.com";
        internal static string manualFileName = "TheBetEngine_Manual.pdf";

        internal static bool newUserDetected = false;

// ReSharper disable once InconsistentNaming
        internal static string programName = "TheBetEngine";
// ReSharper disable once InconsistentNaming
        internal static string programPublisher = "VelveFen";
// ReSharper disable once InconsistentNaming
        internal static string programVersion = "2.9.8.9";
// ReSharper disable once InconsistentNaming
        internal static string programID = "TBE01";

        internal static string secureTag1 = "SECURE_TAG_PLACEHOLDER_1";
        internal static string secureTag2 = "SECURE_TAG_PLACEHOLDER_2";
        internal static string secureTag3 = "SECURE_TAG_PLACEHOLDER_3";
        internal static string secureTag4 = "SECURE_TAG_PLACEHOLDER_4";
        internal static string secureTag5 = "SECURE_TAG_PLACEHOLDER_5";
        internal static string secureTag6 = "SECURE_TAG_PLACEHOLDER_6";
        internal static string secureTag7 = "SECURE_TAG_PLACEHOLDER_4";
        internal static string secureTag8 = "SECURE_TAG_PLACEHOLDER_8";
        internal static string secureTag9 = "SECURE_TAG_PLACEHOLDER_9";

        internal static int DBVersion = 6;

        internal static string sessionToken = string.Empty;

        internal static int NumSystems = 2;

        /// <summary>
        /// Takes the local clock reading at the moment the type's static fields are initialised. It
        /// keeps that moment until something assigns a real value.
        /// </summary>
        internal static DateTime expiryDate = DateTime.Now;

        internal static bool TwoFactorLogin = false;

        internal static string TBEAccount = string.Empty;
        /// <summary>
        /// Starts at -1 rather than int's default of 0, so it differs from 0 before any
        /// authentication result is stored.
        /// </summary>
        internal static int AuthenticatedUserStatus = -1;
        internal static string AuthenticatedUser = string.Empty;

        internal static int LicenceViolation = 0;

        internal static int DisablePulse = 0;

        internal static bool NoProxyCredentials = false;
        internal static bool AllowEWRecoveryStaking = false;

        internal static int NoSessionThreshold = 10;
        internal static DateTime NoSessionAttemptTime;

        internal static DateTime LastKeepAliveAttempt = nullDate;

        internal static bool NoSession;
        internal static int NoSessionAttempt;

        /// <summary>
        /// The default window is 1024 by 768 at the screen origin, not maximised. Minimise has no
        /// initializer and so starts false.
        /// </summary>
        internal static int TopLeftX = 0;
        internal static int TopLeftY = 0;
        internal static int Width = 1024;
        internal static int Height = 768;
        internal static bool Maximised = false;
        internal static bool Minimise;

        internal static int suspensionCount = 20;
        internal static int systemRefreshInterval = 500;
        internal static int oddsRefreshFreq = 10;

        internal static int betUpdateThreshold = 20;
        internal static int closeThreshold = 5;
        internal static int tipsLoadThreshold = 10;

        internal static int MaxWaitForResults = 5;
        internal static int MaxProcessingTime = 5;
        
        internal static int AutoAdvanceWaitTime = 0;
        internal static int AutoCloseWaitTime = 0;
        internal static int AutoCloseInPlayWaitTime = 0;

        internal static int DogAutoAdvanceWaitTime = 0;
        internal static int DogAutoCloseWaitTime = 0;
        internal static int DogAutoCloseInPlayWaitTime = 0;

        internal static double SpeedOnFlat = 6.0;
        internal static double SpeedOnJumps = 7.5;

        internal static int RSSRefreshThreshold = 30;
        internal static int RSSAttemptLimit = 2;
        internal static int RSSTimeout = 120000;

        internal static int BFTimeout = 10000;

        internal static int ClockWarning = 2000;
        internal static int MaxDelay = 60;
        internal static int MaxInPlay = 30;
        internal static int AutoClearData = 5;

        internal static int DogResultsRefreshThreshold = 15;
        internal static double SettledBetRefreshThreshold = 15;

        internal static bool PlayErrorSound;
        internal static bool PlayMonitoringSound;
        internal static bool PlayInPlaySound;
        internal static bool PlayMatchedBetSound;
        internal static bool PlaySettledBetSound;

        internal static double RecoveryTolerance = 0.02;
        internal static double RecoveryTolerance1 = 0.03;
        internal static double RecoveryTolerance2 = 0.05;
        internal static double RecoveryTolerance3 = 0.10;

        internal static string ErrorSound = string.Empty;
        internal static string MonitoringSound = string.Empty;
        internal static string InPlaySound = string.Empty;
        internal static string MatchedBetSound = string.Empty;
        internal static string SettledBetSound = string.Empty;
        
        /// <summary>
        /// These counters have no initializer and start at zero. strikeRate below is a separate
        /// field and is not recomputed from them by anything in this class.
        /// </summary>
        internal static int totalRaces;
        internal static int totalBets;
        internal static int winningBets;
        internal static int losingBets;

        internal static double strikeRate = 0.0;

        /// <summary>
        /// Sentinel for an unset date, parsed from the year-first string at type load. Fields
        /// declared after it, such as ClockLastSyncedAt, ClockLastSyncAttempt, ErrorDisplayTime and
        /// ClearedOrdersLastRefresh, start at this value.
        /// </summary>
        internal static DateTime nullDate = Convert.ToDateTime("1900-01-01 00:00:00");
        /// <summary>
        /// Equals DateTime.MinValue, which is also the value of every DateTime field here without
        /// an initializer, such as sessionLoginTime or LastMarketSettled. Comparing against it
        /// detects those untouched fields.
        /// </summary>
        internal static DateTime nullDate2 = Convert.ToDateTime("0001-01-01 00:00:00");

        /// <summary>Odds above the exchange's 1000 ceiling: no price known.</summary>
        internal const double NO_ODDS = 1001;
        /// <summary>MonitoredRaces.MarketType of a win and of a place market.</summary>
        internal const int MARKETTYPE_WIN = 1;
        internal const int MARKETTYPE_PLACE = 2;
        /// <summary>Seconds an error message stays in the status bar.</summary>
        internal const int ERROR = 1;
        /// <summary>LoadMarket value of a race whose runners are loaded and stored.</summary>
        internal const int ACTION_STORE_RUNNERS = 2;

        internal static DateTime today;
        internal static DateTime loadDate;
        internal static string todaysDate = string.Empty;
        internal static string loadDateString = string.Empty;
        internal static int currentDay;
        internal static int currentMonth;

        /// <summary>
        /// All running money figures start at zero. Total and session profit are each kept as an
        /// overall figure plus separate live and test figures.
        /// </summary>
        internal static double balance = 0.0;
        internal static double exposure = 0.0;
        internal static double discount = 0.0;
        internal static int points = 0;
        internal static double totalProfit = 0.0;
        internal static double totalLiveProfit = 0.0;
        internal static double totalTestProfit = 0.0;
        internal static double sessionProfit = 0.0;
        internal static double sessionLiveProfit = 0.0;
        internal static double sessionTestProfit = 0.0;
        internal static bool dirtyParameters = false;

        internal static bool displayMarkets = false;
        internal static bool monitorMarkets = false;
        internal static bool LoadRunners = false;
        internal static bool useLiveOdds = false;
        internal static bool loadPlaceMarkets;
        internal static bool allowMultipleBots = false;

        internal static FormWindowState windowState = FormWindowState.Normal;

        internal static string configVersion = string.Empty;

        internal static bool bypass = false;
        internal static bool gettingPrices = false;
        internal static bool gettingInPlayPrices = false;

        internal static double stakingMaxOdds = 0.0;
        internal static string ActiveTab = string.Empty;

        internal static bool LogErrors = true;
        internal static bool LogAccounts = false;
        internal static bool LogTimes = false;
        internal static bool LogCountries = false;
        internal static bool LogVenues = false;
        internal static bool LogCompetitions = false;
        internal static bool LogEvents = false;
        internal static bool LogMarkets = false;
        internal static bool LogBetPlacement = true;
        internal static bool LogOrders = false;
        internal static bool LogRaceDetails = false;
        internal static bool LogPrices = false;

        internal static bool ShowBalance = true;
        internal static bool ShowLimitCounts = false;

        internal static bool NoActiveTabs = false;
        internal static bool NoAutoActivation = true; // #v2.6.8.1
        internal static bool NoAutoActivationFlag = false;
        internal static bool LoadingTabs = true;
        internal static bool DisableScreenSizeWarning = false;

        internal static bool ShowSubscriptionDate = false;
        internal static bool ShowManualSelCount = false;

        internal static bool DumpMetaData = false;
        internal static bool CancelStrandedBets = true;

        internal static int LoadRacesForSport = 0;
        internal static int LoadRacesForCountry = 0;

        internal static bool UseLastMatchedOddsOnInPlay = true;
        internal static bool UseLastMatchedOddsOnInPlayPlace = false;
        internal static bool SeparatePL = true;

        internal static bool UseUKTime = true;
        internal static bool UKTimeOnRaceGrid = false;
        internal static bool DisplayUKTime = false;
        internal static bool DisplayLocalTime = true;

        internal static DateTime ClockLastSyncedAt = nullDate;
        internal static DateTime ClockLastSyncAttempt = nullDate;
        internal static bool ExtendedComms = true;
        internal static bool UseNewBackLayRatio = false;
        internal static bool RankWithLayOdds = false;

        internal static bool MarketPL = true;
        internal static bool NetCommission = true;
        internal static bool IgnoreClass = true;
        internal static bool IgnoreCourseType = true;

        internal static int Separator = 0;

        internal static bool AutoSaveSettings = false;
        internal static bool ResetSwitchToLive = false;
        internal static bool Enable2FA = false;

        internal static int StartHorseMonitoring = 1;
        internal static int StartDogMonitoring = 1;
        internal static int RequestedReload = -1;

        internal static int Throttle = 10;
        internal static int InPlayThrottle = 10;
        /// <summary>
        /// Each problem counter starts at zero beside its own threshold: 5 for the exchange, 3 for
        /// SL and 1 for RSS.
        /// </summary>
        internal static int CommsProblemCount;
        internal static int CommsProblemThreshold = 5;

        internal static bool ResetMarkets;

        internal static int LiveOddsPeriod = 5;

        internal static string SLStatus = "Unknown";
        internal static bool DisableSL = false;
        internal static int SLCommsProblemCount;
        internal static int SLCommsProblemThreshold = 3;

        internal static int RSSCommsProblemCount;
        internal static int RSSCommsProblemThreshold = 1;

        internal static int FlatLiveTrigger = 2;
        internal static int NHLiveTrigger = 1;
        internal static bool FallbackToBetfairOdds = true;

        internal static bool RaceDiagnoticsEnabled = false;
        internal static bool BetDiagnosticsEnabled = false;
        internal static bool DebugDiagnosticsEnabled = true;

        /// <summary>
        /// Has no initializer and stays null until a Counters object is assigned.
        /// </summary>
        internal static Counters RequestCounters;

        internal static bool DisplaySessionCounts = false;
        internal static bool LogMissingSelections = false;

        internal static bool BettingSuspended = false;

        internal static bool SLOddsHiatus = false;

        internal static string DecimalSeparator = ".";
        internal static string ThousandsSeparator = ",";

        internal static bool AutoLoad = true;

        internal static DateTime LastMarketSettled;
        internal static DateTime DogResultsLastRetrieved;

        /// <summary>
        /// The four bet status engines and the race status engine start null. Each has to be
        /// assigned before its members are used.
        /// </summary>
        internal static BetStatusEngine BetStatusList;
        internal static BetStatusEngine BetRefStatusList;
        internal static ClearedBetStatusEngine ClearedBetStatusList;
        internal static ClearedBetStatusEngine ClearedBetRefStatusList;

        internal static RaceStatusEngine RaceStatusList;

        internal static Color DefaultTabFontColour;

        internal static bool GetAusResults = false;
        internal static bool RecoveryPrompted;
        internal static bool RecoveryStakingEnabled;
        internal static bool ShutdownPC;

        /// <summary>
        /// These four lists start empty rather than null, so Add, Remove and Contains work at once.
        /// List&lt;int&gt; allows duplicates, so adding a value already present stores it twice.
        /// </summary>
        internal static List<int> ProcessingLiveGoingRaces = new List<int>();
        internal static List<int> ProcessingTracksideRaces = new List<int>();
        internal static List<int> ProcessingBookieRaces = new List<int>();
        internal static List<int> ProcessingRSSResults = new List<int>();

        /// <summary>
        /// Starts as an empty list of RaceResult, ready to append to without a null check.
        /// </summary>
        internal static List<RaceResult> RaceResults = new List<RaceResult>();

        internal static int ShutdownApp;
        internal static DateTime ShutdownAppTime;

        internal static string MsgToUser = string.Empty;

        internal static string BFResultsXML;
        internal static string AusResultsXML;
        internal static string BHAResultsXML;

        internal static bool GetDogResults = false;

        internal static double AllowableRecoveryDifference = 0.10;
        internal static DateTime ErrorDisplayTime = nullDate;
        internal static int ErrorVisibleFor = 5;

        internal static bool ForceRollover = false;
        internal static bool DisableRollover = false;
        internal static bool WaitingForRollover = false;

        internal static bool WIN8 = false;
        internal static bool ForceClockResync = false;

        /// <summary>
        /// Holds seven two-letter codes. List.Contains compares strings ordinally and
        /// case-sensitively, so "gb" would not match "GB".
        /// </summary>
        internal static List<string> UKExchangeCountries = new List<string> { "GB", "IE", "AU", "NZ", "ZA", "US", "AE" };

        internal static bool EnableOverrides = false;
        internal static bool EnableAdvOverrides = false;

        internal static bool SyncClocks = false;
        internal static double ClockDifference = 0.0;

        /// <summary>
        /// Two separate lookups of TBEBet keyed by reference and by ID. The same bet object can sit
        /// in both. Dictionary.Add throws ArgumentException on a repeated key, while the indexer
        /// replaces the entry.
        /// </summary>
        internal static Dictionary<string, TBEBet> BetsByReference = new Dictionary<string, TBEBet>();
        internal static Dictionary<string, TBEBet> BetsByID = new Dictionary<string, TBEBet>();

        internal static DateTime ClearedOrdersLastRefresh = nullDate;

        internal static bool RaceListNeedsToBeSorted = false;

        internal static bool RaceStatusOperational = false;

        internal static bool ExtendedOddsChecks = false;

        internal static bool DelayedDataDetected = false;

        internal static bool InfoFilesForcedUpdate = false;
        internal static bool DisableColours = false;

        internal static bool UpdateAvailable = false;

        internal static bool LoadingRaces = false;

        internal static DateTime LoadLiveShowsTime;
        internal static int LoadLiveShowsDataAttempts;

        /// <summary>
        /// The feed managers are created eagerly at type load. Each is paired with a list of parsed
        /// items and a non-generic SortedList of results, which orders entries by key, needs
        /// mutually comparable keys and throws on Add of an existing key.
        /// </summary>
        internal static RSSManager RSSFeed = new RSSManager();
        internal static List<RSSFeedItem> rssItems = new List<RSSFeedItem>();
        internal static SortedList BFRSSResults = new SortedList();


        internal static AusRSSManager AusRSSFeed = new AusRSSManager();
        /// <summary>
        /// AusRSSFeedItem is a using alias, so this is a List&lt;TheDogsFeedItem&gt;, the same
        /// element type as ResultsFromTheDogs.
        /// </summary>
        internal static List<AusRSSFeedItem> AusRSSItems = new List<AusRSSFeedItem>();
        internal static SortedList ausResults = new SortedList();

        internal static BHARSSManager BHARSSFeed = new BHARSSManager();
        /// <summary>
        /// BHARSSFeedItem is also an alias of TheDogsFeedItem, so this list shares that element
        /// type too.
        /// </summary>
        internal static List<BHARSSFeedItem> rssBHAItems = new List<BHARSSFeedItem>();
        internal static SortedList BHAResults = new SortedList();

        internal static bool LiveShowsSLDataLoaded;
        internal static DateTime LoadLiveShowsDataAttempt1;
        internal static DateTime LoadLiveShowsDataAttempt2;

        internal static bool RaceDataLoaded;

        internal static DateTime LoadHorseTime;
        internal static int LoadHorseDataAttempts;
        internal static bool HorseDataLoaded;
        internal static DateTime LoadHorseDataAttempt1;
        internal static DateTime LoadHorseDataAttempt2;

        /// <summary>
        /// One race status and one place status per country start at zero. The greyhound set covers
        /// only the UK and Australia.
        /// </summary>
        internal static int HorseUKRaceStatus;
        internal static int HorseIRERaceStatus;
        internal static int HorseUSARaceStatus;
        internal static int HorseRSARaceStatus;
        internal static int HorseAUSRaceStatus;
        internal static int HorseNZRaceStatus;
        internal static int HorseUAERaceStatus;

        internal static int HorseUKPlaceStatus;
        internal static int HorseIREPlaceStatus;
        internal static int HorseUSAPlaceStatus;
        internal static int HorseRSAPlaceStatus;
        internal static int HorseAUSPlaceStatus;
        internal static int HorseNZPlaceStatus;
        internal static int HorseUAEPlaceStatus;

        internal static int DogUKRaceStatus;
        internal static int DogUKPlaceStatus;
        internal static int DogAUSRaceStatus;
        internal static int DogAUSPlaceStatus;

        /// <summary>
        /// Starts at -1 instead of int's default of 0, as do RequestedReload and
        /// AuthenticatedUserStatus.
        /// </summary>
        internal static int RetrievingResult = -1;

        internal static TheDogsManager TheDogsFeed = new TheDogsManager();
        internal static List<TheDogsFeedItem> ResultsFromTheDogs = new List<TheDogsFeedItem>();
        internal static SortedList DogResults = new SortedList();

        internal static List<string> OutstandingDogResults = new List<string>();

        internal static List<MIVEFEN.Data.BetfairRaces> TodaysBetfairRaces;

        /// <summary>
        /// The array has no initializer, so it is null, not zero-length, until assigned. Reading
        /// Length or indexing before then throws.
        /// </summary>
        internal static BettingSystem[] bettingSystems;

        internal static SortedList slistTodaysRaces;

        /// <summary>
        /// The three market queues are non-generic: Dequeue returns object, which callers must
        /// cast, and dequeuing an empty queue throws InvalidOperationException.
        /// </summary>
        internal static Queue MonitoredMarkets;

        internal static Queue InPlayMarkets;

        internal static Queue RetrieveSingleMarkets;

        /// <summary>
        /// The currency map has no initializer and is null until a dictionary is assigned.
        /// </summary>
        internal static Dictionary<string, TBECurrency> Currencies;

        internal static bool MakeRecoveryInactive = false;

        internal static SortedList slistRaceData;
        internal static SortedList slistHorseData;

        /// <summary>
        /// The course, distance, race type and class tables are non-generic SortedLists with no
        /// initializer. Each is null until built, and lookups return object that must be cast.
        /// </summary>
        internal static SortedList ukCourses;
        internal static SortedList ireCourses;
        internal static SortedList usaCourses1;
        internal static SortedList usaCourses2;
        internal static SortedList usaCourses3;
        internal static SortedList usaCourses4;
        internal static SortedList rsaCourses;
        internal static SortedList ausCourses1;
        internal static SortedList ausCourses2;
        internal static SortedList ausCourses3;
        internal static SortedList ausCourses4;
        internal static SortedList ausCourses5;
        internal static SortedList nzCourses1;
        internal static SortedList nzCourses2;
        internal static SortedList uaeCourses;

        internal static SortedList ukRaceDistances;
        internal static SortedList ukRaceTypes;
        internal static SortedList ukRaceTypesFull;
        internal static SortedList ukRaceClasses;

        internal static SortedList usaRaceDistances;
        internal static SortedList usaRaceTypes;
        internal static SortedList usaRaceTypesFull;

        internal static SortedList rsaRaceDistances;
        internal static SortedList rsaRaceTypes;
        internal static SortedList rsaRaceTypesFull;

        internal static SortedList ausRaceDistances;
        internal static SortedList ausRaceTypes;
        internal static SortedList ausRaceTypesFull;

        internal static SortedList uaeRaceDistances;
        internal static SortedList uaeRaceTypes;
        internal static SortedList uaeRaceTypesFull;

        internal static List<string> ukRaceGoing;

        internal static SortedList ausDogRaceDistances;
        internal static SortedList ausDogRaceTypes;

        internal static SortedList ukDogCourses;
        internal static SortedList ukDogRaceDistances;
        internal static SortedList ukDogRaceTypes;

        internal static SortedList ausDogCourses;

        internal static List<string> UKInPlayMarkets;
        internal static List<SLRace> TodaysSLRaces;

        /// <summary>
        /// The array has 350 slots that all start at 0.0 until something writes to them.
        /// </summary>
        internal static double[] Ticks = new double[350];
        internal static string liveBetting = string.Empty;
    }
}

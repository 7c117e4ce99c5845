/*
 * Loads each race's market and runners from the exchange API on background workers, merges them
 * into the shared GlobalModule.TodaysBetfairRaces list and ranks the runners, then either re-arms
 * the market timer or finishes setting up odds, tabs and status. A race's LoadMarket moves from 0
 * to 1 while GetSingleMarket is fetching and to 2 once merged, and LoadRunnersAttempts caps tries
 * at three. AllMarketsLoaded resets a race left at 1 so the next pass retries it.
 * LoadSpecifiedRaces starts the next sport and country load, or runs the post-load steps when none
 * remain; the rest sets up dated logs and backs up, restores and reads the XML settings file.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Windows.Forms;
using BetfairNGHorses;
using System.Xml.Serialization;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Web;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Newtonsoft.Json;
using Ionic.Zip;
using MIVEFEN.Data;
using MIVEFEN.Utils;
using PelmeLin;
using TBEInterfaces;
using BitFactory.Logging;
using TheBetEngineConfig = SyveVo.SyveVoConfig;

namespace SyveVo
{
    public partial class MainForm : XtraForm
    {
        /// <summary>
        /// Gives each runner of race nRace a competition rank by ascending DSLR: tied runners share
        /// a rank and the next distinct value skips past them. For example, DSLR values 5, 5, 9 get
        /// ranks 1, 1, 3. At i=0 rank becomes 0+1=1. At i=1 the tie keeps 1 and raises nRankHelper
        /// to 2. At i=2 rank becomes 1+2=3.
        /// </summary>
        private void RankHorseDSLRWithGaps(int nRace)
        {
            // Step to the next rank: 1 plus the number of extra runners tied at the current rank.
            int nRankHelper = 1;
            // The null-conditional short-circuits the whole chain, so a null race list returns
            // here, as does a null or empty runner array; ranks are then left as they were.
            if (GlobalModule.TodaysBetfairRaces?[nRace].Runners == null || GlobalModule.TodaysBetfairRaces[nRace].Runners.Length == 0)
            {
                return;
            }

            // Parallel arrays of DSLR values and selection IDs, so sorting the keys carries each
            // ID along with its value.
            int[] DSLRList = new int[GlobalModule.TodaysBetfairRaces[nRace].Runners.Length];
            long[] selectionIDs = new long[GlobalModule.TodaysBetfairRaces[nRace].Runners.Length];

            for (int r = 0; r < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length; r++)
            {
                DSLRList[r] = GlobalModule.TodaysBetfairRaces[nRace].Runners[r].DSLR;
                selectionIDs[r] = GlobalModule.TodaysBetfairRaces[nRace].Runners[r].SelectionID;
            }
            // Array.Sort(keys, items) sorts DSLRList ascending and reorders selectionIDs in step,
            // so selectionIDs[i] still belongs to DSLRList[i]. The order among equal DSLR values
            // does not matter, because they receive the same rank.
            Array.Sort(DSLRList, selectionIDs);

            int rank = 0;
            int? lastDSLR = null;

            for (int i = 0; i < DSLRList.Length; i++)
            {
                // The runner is found by selection ID because the sorted order differs from the
                // order of Runners. An ID that is not found gives -1: that runner gets no rank and
                // does not move the rank counter.
                int nIndex = GetIndexFromRunnerList(selectionIDs[i], GlobalModule.TodaysBetfairRaces[nRace].Runners);

                if (nIndex >= 0)
                {
                    // lastDSLR starts empty, so the first ranked runner always takes the else
                    // branch and is ranked 1. After a tie, nRankHelper counts how many runners
                    // shared the rank, so the next value jumps past them.
                    if (DSLRList[i] == lastDSLR)
                    {
                        GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].DSLRRankWithGaps = rank;
                        nRankHelper++;
                    }
                    else
                    {
                        rank = rank + nRankHelper;
                        nRankHelper = 1;
                        GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].DSLRRankWithGaps = rank;
                        lastDSLR = DSLRList[i];
                    }
                }
            }
        }

        /// <summary>
        /// Linear search that returns the index of the first non-null runner with a matching
        /// SelectionID, or -1. The nIndex == -1 test in the loop condition stops the search at the
        /// first match.
        /// </summary>
        private int GetIndexFromRunnerList(long selectionID, BetfairRunnerInfo[] Runners)
        {
            int nIndex = -1;

            for (int i = 0; nIndex == -1 && i < Runners.Length; i++)
            {
                if (Runners[i] != null && Runners[i].SelectionID == selectionID)
                {
                    nIndex = i;
                }
            }

            return nIndex;
        }

        /// <summary>
        /// Runs on the bwRunnerLoader thread. Closing is checked before each race, so a form
        /// shutdown ends the pass between markets rather than midway through one.
        /// </summary>
        private void bwRunnerLoader_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Loads the markets not yet loaded (LoadMarket reset to 0 by AllMarketsLoaded), each
            // with at most three attempts in all, as bwSingleMarketLoader does for one market.
            for (int nRace = 0; !Closing && nRace < GlobalModule.TodaysBetfairRaces.Count; nRace++)
            {
                // Races at 2 are skipped. A race at 0 or 1 gets one call per pass, and because
                // GetSingleMarket increments the attempt count itself, a race stops being tried
                // once three attempts have been used across passes.
                if (GlobalModule.TodaysBetfairRaces[nRace].LoadMarket < 2 && GlobalModule.TodaysBetfairRaces[nRace].LoadRunnersAttempts < 3)
                {
                    GetSingleMarket(nRace);
                }
            }
        }

        /// <summary>
        /// Reloads one race, whose index is the RunWorkerAsync argument, until it reaches
        /// LoadMarket 2. Each GetSingleMarket call increments LoadRunnersAttempts, so the shared
        /// attempts counter bounds the loop.
        /// </summary>
        private void bwSingleMarketLoader_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            int nRace = (int)e.Argument;
            while (GlobalModule.TodaysBetfairRaces[nRace].LoadMarket < 2 && GlobalModule.TodaysBetfairRaces[nRace].LoadRunnersAttempts < 3)
            {
                GetSingleMarket(nRace);
            }
        }

        /// <summary>
        /// Fetches one market and merges it into the race: it updates the start times if they
        /// changed, appends runners not yet present, refreshes MetaData for known ones, reranks,
        /// and then sets LoadMarket to 2. A null market or an APINGException leaves the race at 1
        /// and raises CommsProblemCount, so the callers retry it.
        /// </summary>
        private void GetSingleMarket(int nRace)
        {
            try
            {
                MIVEFEN.Data.BetfairRaces currentRace = GlobalModule.TodaysBetfairRaces[nRace];
                // The attempt is counted before the API call, so a null result or an exception
                // still uses up one of the three attempts.
                currentRace.LoadRunnersAttempts++;

                // flag as Loading
                GlobalModule.TodaysBetfairRaces[nRace].LoadMarket = 1;

                TBEMarket Market = GlobalModule.TheAPI.LoadSingleMarket(GlobalModule.TodaysBetfairRaces[nRace].ExchangeID, GlobalModule.TodaysBetfairRaces[nRace].MarketID);
                if (Market != null)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, string.Format("Retrieved single market details for race {0}, market {1}", nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketID));

                    // The market time is compared with OrigUTCStartTime rather than the current
                    // UTCStartTime, so a changed time is reapplied on every load. The local and UK
                    // times are both derived from the new UTC value.
                    if (Market.UTCStartTime != GlobalModule.TodaysBetfairRaces[nRace].OrigUTCStartTime)
                    {
                        GlobalModule.TodaysBetfairRaces[nRace].UTCStartTime = Market.UTCStartTime;
                        GlobalModule.TodaysBetfairRaces[nRace].StartTime = Market.UTCStartTime.ToLocalTime();
                        GlobalModule.TodaysBetfairRaces[nRace].UKStartTime = MIVEFEN.Utils.Utils.ConvertFromLocalTimeToUKTime(GlobalModule.TodaysBetfairRaces[nRace].StartTime);
                    }

                    // Of the single-bit country values LoadSpecifiedRaces uses (1, 2, 4 and up),
                    // only 1 and 2 pass this test. Races at other values keep their start-time
                    // update but get no runner merge or ranking.
                    if (Market.Runners != null && GlobalModule.TodaysBetfairRaces[nRace].Country < 4)
                    {
                        for (int r = 0; r < Market.Runners.Count; r++)
                        {
                            // A negative index is taken to mean the runner is not yet in the race,
                            // so a new BetfairRunnerInfo is built for it.
                            int nRunnerIndex = GetRunnerIndexByID(nRace, Market.Runners[r].SelectionId);
                            if (nRunnerIndex < 0)
                            {
                                BetfairRunnerInfo Runner = new BetfairRunnerInfo();
                                Runner.SelectionID = Market.Runners[r].SelectionId;
                                Runner.DisplayName = Utils.RemoveBrackets(Market.Runners[r].SelectionName);
                                // For Sport 2, the dog value in LoadSpecifiedRaces, Name keeps the
                                // display name as it is; other sports strip the number. ShortName
                                // is always built from the stripped raw SelectionName.
                                Runner.Name = GlobalModule.TodaysBetfairRaces[nRace].Sport == 2 ? Runner.DisplayName : Utils.StripNumber(Runner.DisplayName);
                                Runner.ShortName = Utils.GetShortName(Utils.StripNumber(Market.Runners[r].SelectionName));
                                Runner.OrderIndex = Market.Runners[r].SortPriority;
                                Runner.MetaData = Market.Runners[r].MetaData;
                                // All three odds fields start at the same 1001.0 value before
                                // GetRunnerInformation fills in runner details.
                                Runner.TracksideOdds = 1001.0;
                                Runner.FirstShow = 1001.0;
                                Runner.SLBookieOdds = 1001.0;
                                GetRunnerInformation(GlobalModule.TodaysBetfairRaces[nRace].Sport, Runner);
                                // AppendRunner replaces the Runners array each time, so any copy
                                // of the old array reference does not include this runner.
                                AppendRunner(nRace, Runner);
                            }
                            else
                            {
                                // A runner already present keeps all its fields except MetaData,
                                // which is overwritten from the fresh market.
                                GlobalModule.TodaysBetfairRaces[nRace].Runners[nRunnerIndex].MetaData = Market.Runners[r].MetaData;
                                if (GlobalModule.DumpMetaData)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, string.Format("Runner {0}\n{1}", GlobalModule.TodaysBetfairRaces[nRace].Runners[nRunnerIndex].Name, Utils.DumpDictionary(Market.Runners[r].MetaData)));
                                }
                            }
                        }

                        // Ranking runs after every runner has been appended, so the ranks cover
                        // the full field, including newly added runners.
                        RankHorseWeights(nRace);
                        RankHorseDSLR(nRace);
                        RankHorseWeightsWithGaps(nRace);
                        RankHorseDSLRWithGaps(nRace);
                    }
                    // Runs whether or not runners were merged, and before the race is marked
                    // loaded.
                    StoreSubstitutedRunner(nRace, GlobalModule.TodaysBetfairRaces[nRace].Runners);

                    // flag as Loaded
                    GlobalModule.TodaysBetfairRaces[nRace].LoadMarket = 2;

                }
                else
                {
                    Utils.LogError("LoadSingleMarket returned null");
                    GlobalModule.CommsProblemCount++;
                }
            }
            catch (APINGException e)
            {
                Utils.LogError(string.Format("LoadSingleMarket returned [{0}][{1}]", e.ErrorCode, e.ErrorDetails));
                // Only an invalid session clears the token and sets NoSession. Every other error
                // code is only logged and counted.
                if (e.ErrorCode == "INVALID_SESSION_INFORMATION")
                {
                    GlobalModule.NoSession = true;
                    GlobalModule.sessionToken = string.Empty;
                }
                GlobalModule.CommsProblemCount++;
            }
        }

        /// <summary>
        /// Copies the runners into a new array one element longer, with the new runner last; a null
        /// Runners array counts as empty. Each append costs a full copy.
        /// </summary>
        private void AppendRunner(int nRace, BetfairRunnerInfo Runner)
        {
            int nRunners;
            if (GlobalModule.TodaysBetfairRaces[nRace].Runners == null)
            {
                nRunners = 0;
            }
            else
            {
                nRunners = GlobalModule.TodaysBetfairRaces[nRace].Runners.Length;
            }

            BetfairRunnerInfo[] updatedRunners = new BetfairRunnerInfo[nRunners + 1];
            for (int i = 0; i < nRunners; i++)
            {
                updatedRunners[i] = GlobalModule.TodaysBetfairRaces[nRace].Runners[i];
            }
            updatedRunners[nRunners] = Runner;
            GlobalModule.TodaysBetfairRaces[nRace].Runners = updatedRunners;
        }

        /// <summary>
        /// Queues the race ID on RaceStatusList; logComment only decides whether the move is
        /// written to the debug log.
        /// </summary>
        private void MonitorRaceStatus(string raceDetailsID, bool logComment)
        {
            GlobalModule.RaceStatusList.AddRace(raceDetailsID);
            if (logComment)
            {
                GlobalModule.DebugLog.LogDebug(string.Format("{0} moved to Monitored queue", raceDetailsID));
            }
        }

        /// <summary>
        /// Null becomes empty, then every hyphen and slash is removed; for example "12-3/4" becomes
        /// "1234".
        /// </summary>
        private string NormaliseForm(string sInput)
        {
            if (sInput == null)
            {
                sInput = string.Empty;
            }
            return sInput.Replace("-", "").Replace("/", "");
        }

        /// <summary>
        /// Only LoadMarket 1, a load that was started but never finished, counts as unloaded; races
        /// at 0 or 2 pass. The scan stops at the first race at 1 and resets only that race to 0, so
        /// any later races at 1 wait for a later call. A race that failed all three attempts is
        /// reset to 0, skipped by the next pass, and then passes here.
        /// </summary>
        private bool AllMarketsLoaded()
        {
            bool allMarketsLoaded = true;

            for (int i = 0; allMarketsLoaded && i < GlobalModule.TodaysBetfairRaces.Count; i++)
            {
                if (GlobalModule.TodaysBetfairRaces[i].LoadMarket == 1)
                {
                    GlobalModule.TodaysBetfairRaces[i].LoadMarket = 0;  // This race was probably interrupted mid load, so reload it
                    allMarketsLoaded = false;
                }
            }

            return allMarketsLoaded;
        }

        /// <summary>
        /// Handles the end of a bwRunnerLoader pass. If a load was left unfinished, it re-enables
        /// timLoadMarkets for another pass and skips every later step.
        /// </summary>
        private void bwRunnerLoader_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!AllMarketsLoaded())
            {
                Utils.LogDebug(GlobalModule.DebugLog, "LoadRunner - failed markets detected - retrying");
                timLoadMarkets.Enabled = true;
                return;
            }

            Utils.LogDebug(GlobalModule.DebugLog, "LoadRunner - all runners loaded");
            // Odds and OR updates run before LoadFirstRace, after every market has been merged.
            UpdateFCOdds();
            UpdateOR();
            Utils.LogDebug(GlobalModule.DebugLog, string.Format("LoadFirstRace called at {0}", DateTime.Now));
            LoadFirstRace();

            if (GlobalModule.AutoLoad)
            {
                GlobalModule.AutoLoad = false;  // Prevent the Forms tab Autoload from disabling the timers
                AutoLoadTabs();
            }

            GlobalModule.useLiveOdds = UseLiveOdds();
            GlobalModule.LoadRunners = false;

            // LoadingTabs is true only while tabs are activated and their status is set.
            // SetTabsActive runs only when no specific reload was requested (-1), and
            // RequestedReload is then reset to -1 for the next load.
            GlobalModule.LoadingTabs = true;
            if (GlobalModule.RequestedReload == -1)
                SetTabsActive();
            SetTabStatus(true);
            GlobalModule.LoadingTabs = false;
            GlobalModule.RequestedReload = -1;

            // The timer is disabled only on this success path, so a failed pass keeps it running.
            timLoadMarkets.Enabled = false;
        }

        /// <summary>
        /// Creates four asynchronous file loggers in a Logs folder under the startup path. Each
        /// file name joins the product name, the log kind and loadDate as yyyy-MM-dd, so each load
        /// date gets its own set of files.
        /// </summary>
        private void InitialiseLoggers(DateTime loadDate)
        {
            GlobalModule.DebugLog = new BitFactory.Logging.AsyncLogger(
                new InsistentLogger(new FileLogger(string.Format(@"{0}\Logs\{1}_Debug_{2:yyyy-MM-dd}.txt", Application.StartupPath, Application.ProductName, loadDate)), 200, 10));
            GlobalModule.ErrorLog = new BitFactory.Logging.AsyncLogger(
                new InsistentLogger(new FileLogger(string.Format(@"{0}\Logs\{1}_Error_{2:yyyy-MM-dd}.txt", Application.StartupPath, Application.ProductName, loadDate)), 200, 10));
            GlobalModule.JSONLog = new BitFactory.Logging.AsyncLogger(
                new InsistentLogger(new FileLogger(string.Format(@"{0}\Logs\{1}_JSON_{2:yyyy-MM-dd}.txt", Application.StartupPath, Application.ProductName, loadDate)), 200, 10));
            GlobalModule.PriceLog = new BitFactory.Logging.AsyncLogger(
                new InsistentLogger(new FileLogger(string.Format(@"{0}\Logs\{1}_Prices_{2:yyyy-MM-dd}.txt", Application.StartupPath, Application.ProductName, loadDate)), 200, 10));
        }

        /// <summary>
        /// Returns true as soon as one betting system reports its place markets loaded, and the
        /// remaining systems are not called. A null or empty system array gives false.
        /// </summary>
        private bool LoadPlaceMarkets()
        {
            bool successfulLoad = false;

            if (GlobalModule.bettingSystems == null)
            {
                return successfulLoad;
            }

            for (int i = 0; !successfulLoad && i < GlobalModule.bettingSystems.Length; i++)
            {
                successfulLoad = GlobalModule.bettingSystems[i].LoadPlaceMarkets();
            }
            return successfulLoad;
        }

        /// <summary>
        /// Disables reload on each betting system, then sets the caption with reset so it overrides
        /// any other text. DoEvents lets the caption repaint before the flag and place-market work
        /// runs on this thread. timLoadRaces starts only when neither loader worker is busy;
        /// otherwise nothing new is started.
        /// </summary>
        public void LoadRaces()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].DisableReload();
            }

            UpdateStatusCaption(string.Format("Loading races..."), true);
            Application.DoEvents();
            GetRaceFlags();
            GlobalModule.loadPlaceMarkets = LoadPlaceMarkets();
            if (!bwRaceLoader.IsBusy && !bwRunnerLoader.IsBusy)
            {
                timLoadRaces.Enabled = true;
            }
        }

        /// <summary>
        /// Without reset, an existing "Loading races..." caption is kept. Only a reset call, such
        /// as "Ready" from LoadSpecifiedRaces, replaces it.
        /// </summary>
        private void UpdateStatusCaption(string msg, bool reset = false)
        {
            if (reset)
            {
                slStatus.Caption = msg;
            }
            else
            {
                if (slStatus.Caption != "Loading races...")
                {
                    slStatus.Caption = msg;
                }
            }
        }

        /// <summary>
        /// Starts bwRaceLoader for the first sport and country, in this fixed order, whose race or
        /// place status is 1, so at most one load starts per call. Horses use sport 1 and dogs
        /// sport 2, and countries use single-bit values from 1 to 64. The worker reads the choice
        /// from LoadRacesForSport and LoadRacesForCountry.
        /// </summary>
        private void LoadSpecifiedRaces()
        {
            if (GlobalModule.HorseUKRaceStatus == 1 || GlobalModule.HorseUKPlaceStatus == 1)
            {
                Utils.LogDebug(GlobalModule.DebugLog, "LSR: Loading UK races");
                GlobalModule.LoadRacesForSport = 1;
                GlobalModule.LoadRacesForCountry = 1;
                bwRaceLoader.RunWorkerAsync();
            }
            else if (GlobalModule.HorseIRERaceStatus == 1 || GlobalModule.HorseIREPlaceStatus == 1)
            {
                Utils.LogDebug(GlobalModule.DebugLog, "LSR: Loading IRE races");
                GlobalModule.LoadRacesForSport = 1;
                GlobalModule.LoadRacesForCountry = 2;
                bwRaceLoader.RunWorkerAsync();
            }
            else if (GlobalModule.HorseUSARaceStatus == 1 || GlobalModule.HorseUSAPlaceStatus == 1)
            {
                Utils.LogDebug(GlobalModule.DebugLog, "LSR: Loading USA races");
                GlobalModule.LoadRacesForSport = 1;
                GlobalModule.LoadRacesForCountry = 4;
                bwRaceLoader.RunWorkerAsync();
            }
            else if (GlobalModule.HorseRSARaceStatus == 1 || GlobalModule.HorseRSAPlaceStatus == 1)
            {
                Utils.LogDebug(GlobalModule.DebugLog, "LSR: Loading RSA races");
                GlobalModule.LoadRacesForSport = 1;
                GlobalModule.LoadRacesForCountry = 8;
                bwRaceLoader.RunWorkerAsync();
            }
            else if (GlobalModule.HorseAUSRaceStatus == 1 || GlobalModule.HorseAUSPlaceStatus == 1)
            {
                Utils.LogDebug(GlobalModule.DebugLog, "LSR: Loading AUS races");
                GlobalModule.LoadRacesForSport = 1;
                GlobalModule.LoadRacesForCountry = 16;
                bwRaceLoader.RunWorkerAsync();
            }
            else if (GlobalModule.HorseNZRaceStatus == 1 || GlobalModule.HorseNZPlaceStatus == 1)
            {
                Utils.LogDebug(GlobalModule.DebugLog, "LSR: Loading NZL races");
                GlobalModule.LoadRacesForSport = 1;
                GlobalModule.LoadRacesForCountry = 32;
                bwRaceLoader.RunWorkerAsync();
            }
            else if (GlobalModule.HorseUAERaceStatus == 1 || GlobalModule.HorseUAEPlaceStatus == 1)
            {
                Utils.LogDebug(GlobalModule.DebugLog, "LSR: Loading UAE races");
                GlobalModule.LoadRacesForSport = 1;
                GlobalModule.LoadRacesForCountry = 64;
                bwRaceLoader.RunWorkerAsync();
            }
            else if (GlobalModule.DogUKRaceStatus == 1 || GlobalModule.DogUKPlaceStatus == 1)
            {
                Utils.LogDebug(GlobalModule.DebugLog, "LSR: Loading UK dog races");
                // GetDogResults is set only for UK dog races.
                GlobalModule.GetDogResults = true;
                GlobalModule.LoadRacesForSport = 2;
                GlobalModule.LoadRacesForCountry = 1;
                bwRaceLoader.RunWorkerAsync();
            }
            else if (GlobalModule.DogAUSRaceStatus == 1 || GlobalModule.DogAUSPlaceStatus == 1)
            {
                Utils.LogDebug(GlobalModule.DebugLog, "LSR: Loading AUS dog races");
                GlobalModule.LoadRacesForSport = 2;
                GlobalModule.LoadRacesForCountry = 16;
                bwRaceLoader.RunWorkerAsync();
            }
            else
            {
                // Nothing has status 1, so the sport and country are cleared to 0 and the
                // post-load steps run in order, ending with the caption forced to Ready.
                Utils.LogDebug(GlobalModule.DebugLog, "LSR: All complete");
                GlobalModule.LoadRacesForSport = 0;
                GlobalModule.LoadRacesForCountry = 0;

                if (GlobalModule.LiveShowsSLDataLoaded)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, "LSR: Updating SL URLs");
                    UpdateRacesWithSLUrls();
                }

                // MessagesToLog is rebuilt from the current settings before it is passed to the
                // API.
                GetMessagesToLog();
                GlobalModule.TheAPI.SetLoggingTypes(GlobalModule.MessagesToLog);

                LoadLiveShowsData();
                StoreRaceDetails();
                StoreRaceInfoToCSV(GlobalModule.loadDate);
                StoreRaceDescriptorsToCSV(GlobalModule.loadDate);
                AutoIncludeRaces();
                UpdateStatusCaption("Ready", true);
            }
        }

        /// <summary>
        /// Starts from zero and ORs in one flag for each enabled setting, so a setting turned off
        /// since the last call drops its flag.
        /// </summary>
        private void GetMessagesToLog()
        {
            GlobalModule.MessagesToLog = 0;
            if (GlobalModule.LogAccounts)
            {
                GlobalModule.MessagesToLog |= TBELogMessageType.TBELogAccount;
            }
            if (GlobalModule.LogTimes)
            {
                GlobalModule.MessagesToLog |= TBELogMessageType.TBELogCountryTimes;
            }
            if (GlobalModule.LogCountries)
            {
                GlobalModule.MessagesToLog |= TBELogMessageType.TBELogCountries;
            }
            if (GlobalModule.LogVenues)
            {
                GlobalModule.MessagesToLog |= TBELogMessageType.TBELogVenues;
            }
            if (GlobalModule.LogCompetitions)
            {
                GlobalModule.MessagesToLog |= TBELogMessageType.TBELogCompetitions;
            }
            if (GlobalModule.LogEvents)
            {
                GlobalModule.MessagesToLog |= TBELogMessageType.TBELogEvents;
            }
            if (GlobalModule.LogMarkets)
            {
                GlobalModule.MessagesToLog |= TBELogMessageType.TBELogMarkets;
            }
            if (GlobalModule.LogBetPlacement)
            {
                GlobalModule.MessagesToLog |= TBELogMessageType.TBELogBetPlacement;
            }
            if (GlobalModule.LogOrders)
            {
                GlobalModule.MessagesToLog |= TBELogMessageType.TBELogOrders;
            }
            if (GlobalModule.LogRaceDetails)
            {
                GlobalModule.MessagesToLog |= TBELogMessageType.TBELogRaceDetails;
            }
            if (GlobalModule.LogPrices)
            {
                GlobalModule.MessagesToLog |= TBELogMessageType.TBELogPrices;
            }
        }

        /// <summary>
        /// Copies the live .cfg file into a Lastknownsafe subfolder, creating the folder if needed
        /// and overwriting any earlier backup. Failures are logged only when LogErrors is set and
        /// are never rethrown.
        /// </summary>
        private void BackupSettings()
        {
            bool success = true;

            string sourceFilePath = string.Format("{0}/{1}.cfg", Application.StartupPath, GlobalModule.programName);
            string destFilePath = string.Format("{0}/Lastknownsafe/{1}.cfg", Application.StartupPath, GlobalModule.programName);

            string destDir = Path.GetDirectoryName(destFilePath);
            if (!Directory.Exists(destDir))
            {
                try
                {
                    Directory.CreateDirectory(destDir);
                }
                catch (Exception ex)
                {
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogException("Unable to create Lastknownsafe folder", ex);
                    }
                }
            }

            if (success)
            {
                try
                {
                    File.Copy(sourceFilePath, destFilePath, true);
                }
                catch (Exception ex)
                {
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogException("Unable to back up configuration file to Lastknownsafe", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the live .cfg file with the Lastknownsafe copy. A missing backup or a copy
        /// error is logged only when LogErrors is set.
        /// </summary>
        private void RestoreSettings()
        {
            string sourceFilePath = string.Format("{0}/Lastknownsafe/{1}.cfg", Application.StartupPath, GlobalModule.programName);
            string destFilePath = string.Format("{0}/{1}.cfg", Application.StartupPath, GlobalModule.programName);

            try
            {
                File.Copy(sourceFilePath, destFilePath, true);
            }
            catch (Exception ex)
            {
                if (GlobalModule.LogErrors)
                {
                    Utils.LogException("Unable to restore configuration file from Lastknownsafe", ex);
                }
            }
        }

        /// <summary>
        /// There are three outcomes. A readable file gives the deserialised config. A missing file
        /// gives null with noSettings set. A read or XML error gives null with corruptSettings set,
        /// and the message goes to the debug log.
        /// </summary>
        private TheBetEngineConfig LoadSettingsFromFile(out bool noSettings, out bool corruptSettings)
        {
            System.IO.FileStream fs = null;
            noSettings = false;
            corruptSettings = false;

            string filePath = string.Format("{0}/{1}.cfg", Application.StartupPath, GlobalModule.programName);

            // This default is replaced on every path: by the deserialised object or by null.
            TheBetEngineConfig config = new TheBetEngineConfig();
            XmlSerializer serializer = new XmlSerializer(typeof(TheBetEngineConfig));

            if (File.Exists(filePath))
            {
                try
                {
                    fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open);
                    config = (TheBetEngineConfig)serializer.Deserialize(fs);
                    fs.Close();
                    fs = null;
                }
                catch (Exception ex)
                {
                    config = null;
                    Utils.LogDebug(GlobalModule.DebugLog, ex.Message);

                    // The stream is closed here only if it was opened before the failure.
                    if (fs != null)
                    {
                        fs.Close();
                    }

                    corruptSettings = true;
                }
            }
            else
            {
                noSettings = true;
                config = null;
            }

            return config;
        }
    }
}

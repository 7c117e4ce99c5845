/*
 * Applies saved configuration to global state and the main form, loads alert sounds, and keeps
 * per-race runner data current from scraped racecard pages and race-status events. LoadSettings
 * copies each setting into GlobalModule and hands each saved criteria and parameter entry to the
 * matching betting system by index. It then runs a fixed sequence of update, reset and UI refresh
 * calls, and ends with UpdateUI. The race-side methods work on GlobalModule.TodaysBetfairRaces,
 * indexed by race number and then runner index. Non-runner marking and odds parsing both look up
 * runners with GetHorseIndex and use 1001 as the "no price" value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Web;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using System.Media;

using Ionic.Zip;

using BitFactory.Logging;
using MIVEFEN.Data;
using PelmeLin;

using Newtonsoft.Json;

namespace SyveVo
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        #region Code

        /// <summary>
        /// Takes the saved configuration, or null when none exists, and fills GlobalModule from it.
        /// The two flags are used only when config is null, to pick first-run defaults. Both
        /// branches finish with UpdateOverrides followed by UpdateUI, so the form reflects the new
        /// state.
        /// </summary>
        private void LoadSettings(SyveVoConfig config, bool enable2FA, bool enable247)
        {
            // Without the betting systems array, nothing is applied at all: no globals, no labels
            // and no UI refresh.
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            if (config != null)
            {
                GlobalModule.configVersion                  = config.Version;
                GlobalModule.ActivationCode                 = config.ActivationCode;
                GlobalModule.NoProxyCredentials             = config.NoProxyCredentials;

                GlobalModule.AllowEWRecoveryStaking         = config.AllowEWRecoveryStaking;
                GlobalModule.ShowBalance                    = Convert.ToBoolean(config.DisplayBalance);
                GlobalModule.Minimise                       = config.MinimiseToSystemTray;
                GlobalModule.ShowLimitCounts                = config.ShowLimitCounts;
                GlobalModule.LogErrors                      = Convert.ToBoolean(config.LogErrors);
                GlobalModule.ForceRollover                  = Convert.ToBoolean(config.ForceRollover);
                GlobalModule.DisableRollover                = Convert.ToBoolean(config.DisableRollover);
                GlobalModule.Enable2FA                      = Convert.ToBoolean(config.Enable2FA);
                GlobalModule.ResetSwitchToLive              = Convert.ToBoolean(config.ResetSwitchToLive);
                GlobalModule.NoAutoActivation               = Convert.ToBoolean(config.NoAutoActivation);
                // NoActiveTabs is only ever set to true here, never cleared. A flag already set by
                // an earlier call or by other code stays on, even if the config turns
                // auto-activation back on.
                if (GlobalModule.NoAutoActivation || GlobalModule.NoAutoActivationFlag)
                {
                    GlobalModule.NoActiveTabs = true;
                }
                
                GlobalModule.SeparatePL                     = Convert.ToBoolean(config.SeparatePL);
                GlobalModule.CancelStrandedBets             = Convert.ToBoolean(config.CancelStrandedBets);
                // These two values are fixed on every load rather than read from config, so
                // editing the saved file cannot change them.
                GlobalModule.UseLastMatchedOddsOnInPlay     = true;
                GlobalModule.UseLastMatchedOddsOnInPlayPlace = false;

                GlobalModule.MaxWaitForResults              = config.MaxWaitForResults;
                GlobalModule.AutoAdvanceWaitTime            = config.AutoAdvanceWaitTime;
                GlobalModule.AutoCloseWaitTime              = config.AutoCloseWaitTime;
                GlobalModule.AutoCloseInPlayWaitTime        = config.AutoCloseInPlayWaitTime;
                GlobalModule.DogAutoAdvanceWaitTime         = config.DogAutoAdvanceWaitTime;
                GlobalModule.DogAutoCloseWaitTime           = config.DogAutoCloseWaitTime;
                GlobalModule.DogAutoCloseInPlayWaitTime     = config.DogAutoCloseInPlayWaitTime;

                GlobalModule.SpeedOnFlat                    = config.SpeedOnFlat;
                // A stored speed below 0.01, which includes a missing or zero value, falls back to
                // 6.0 on the flat. For jumps the fallback below is 7.5.
                if (GlobalModule.SpeedOnFlat < 0.01)
                {
                    GlobalModule.SpeedOnFlat = 6.0;
                }

                GlobalModule.SpeedOnJumps                   = config.SpeedOnJumps;
                if (GlobalModule.SpeedOnJumps < 0.01)
                {
                    GlobalModule.SpeedOnJumps = 7.5;
                }
                
                GlobalModule.RecoveryStakingEnabled         = Convert.ToBoolean(config.RecoveryStakingEnabled);
                GlobalModule.EnableOverrides                = Convert.ToBoolean(config.EnableOverrides);
                GlobalModule.EnableAdvOverrides             = Convert.ToBoolean(config.EnableAdvOverrides);

                GlobalModule.UseUKTime                      = Convert.ToBoolean(config.UseUKTime);
                GlobalModule.UKTimeOnRaceGrid               = Convert.ToBoolean(config.UKTimeOnRaceGrid);
                GlobalModule.DisplayUKTime                  = Convert.ToBoolean(config.DisplayUKTime);
                GlobalModule.DisplayLocalTime               = Convert.ToBoolean(config.DisplayLocalTime);

                GlobalModule.SyncClocks                     = Convert.ToBoolean(config.SyncClocks);
                GlobalModule.ExtendedComms                  = Convert.ToBoolean(config.ExtendedComms);
                GlobalModule.MarketPL                       = Convert.ToBoolean(config.MarketPL);
                GlobalModule.DisableColours                 = Convert.ToBoolean(config.DisableColours);
                GlobalModule.ShowManualSelCount             = Convert.ToBoolean(config.ShowManualSelCount);
                GlobalModule.ExtendedOddsChecks             = Convert.ToBoolean(config.ExtendedOddsChecks);
                GlobalModule.UseNewBackLayRatio             = Convert.ToBoolean(config.UseNewBackLayRatio);
                GlobalModule.RankWithLayOdds                = Convert.ToBoolean(config.RankWithLayOdds);
                GlobalModule.NetCommission                  = Convert.ToBoolean(config.NetCommission);

                GlobalModule.IgnoreClass                    = Convert.ToBoolean(config.IgnoreClass);
                GlobalModule.IgnoreCourseType               = Convert.ToBoolean(config.IgnoreCourseType);
                GlobalModule.Throttle                       = config.Throttle;
                GlobalModule.Separator                      = config.Separator;
                GlobalModule.AutoSaveSettings               = config.AutoSaveSettings;
                GlobalModule.DisableScreenSizeWarning       = config.DisableScreenSizeWarning;

                GlobalModule.SLStatus                       = config.SLStatus;
                GlobalModule.DisableSL                      = config.DisableSportingLife;
                // The problem counter starts at 0 when that source is enabled and at -2 when it is
                // disabled, so the two states begin from different counts.
                GlobalModule.SLCommsProblemCount            = !config.DisableSportingLife ? 0 : -2;

                GlobalModule.LiveOddsPeriod                 = config.LiveOddsPeriod;
                GlobalModule.FallbackToBetfairOdds          = config.FallbackToBetfairOdds;
                
                GlobalModule.FlatLiveTrigger                = config.FlatLiveTrigger;
                GlobalModule.NHLiveTrigger                  = config.NHLiveTrigger;

                GlobalModule.RaceDiagnoticsEnabled          = config.RaceDiagnosticsEnabled;
                GlobalModule.BetDiagnosticsEnabled          = config.BetDiagnosticsEnabled;
                GlobalModule.DebugDiagnosticsEnabled        = config.DebugDiagnosticsEnabled;

                GlobalModule.DisplaySessionCounts           = config.DisplaySessionCounts;

                GlobalModule.LogMissingSelections           = config.LogMissingSelections;
                GlobalModule.LogAccounts                    = config.LogAccounts;
                GlobalModule.LogTimes                       = config.LogTimes;
                GlobalModule.LogCountries                   = config.LogCountries;
                GlobalModule.LogVenues                      = config.LogVenues;
                GlobalModule.LogCompetitions                = config.LogCompetitions;
                GlobalModule.LogEvents                      = config.LogEvents;
                GlobalModule.LogMarkets                     = config.LogMarkets;
                GlobalModule.LogBetPlacement                = config.LogBetPlacement;
                GlobalModule.LogOrders                      = config.LogOrders;
                GlobalModule.LogRaceDetails                 = config.LogRaceDetails;
                GlobalModule.LogPrices                      = config.LogPrices;

                GlobalModule.BFTimeout                      = config.BFTimeout;
                GlobalModule.RSSTimeout                     = config.RSSTimeout;
                GlobalModule.RSSAttemptLimit                = config.RSSAttemptLimit;
                GlobalModule.RSSRefreshThreshold            = config.RSSRefreshThreshold;
                GlobalModule.ClockWarning                   = config.ClockWarning;
                GlobalModule.MaxDelay                       = config.MaxDelay;
                GlobalModule.MaxInPlay                      = config.MaxInPlay;

                // All nine balance, exposure, discount and points labels follow the single
                // ShowBalance switch together.
                labUserName.Visible         = GlobalModule.ShowBalance;
                labBalancePrompt.Visible    = GlobalModule.ShowBalance;
                labUKBalance.Visible        = GlobalModule.ShowBalance;

                labExposurePrompt.Visible   = GlobalModule.ShowBalance;
                labUKExposure.Visible       = GlobalModule.ShowBalance;

                labDiscountPrompt.Visible   = GlobalModule.ShowBalance;
                labUKDiscount.Visible       = GlobalModule.ShowBalance;

                labPointsPrompt.Visible     = GlobalModule.ShowBalance;
                labBFPoints.Visible         = GlobalModule.ShowBalance;


                gcUKTime.Visible            = GlobalModule.DisplayUKTime;
                gcLocalTime.Visible         = GlobalModule.DisplayLocalTime;

                gcTestProfit.Visible        = GlobalModule.SeparatePL;

                // When separate P/L is on, the test-profit column is shown and the main profit
                // column is renamed to make clear that it holds live profit only.
                if (GlobalModule.SeparatePL)
                {
                    gcProfit.Text = "Live Profit";
                }
                else
                {
                    gcProfit.Text = "Profit";
                }

                // Runs after MarketPL has been read above, so the grid uses the loaded value.
                SetGridPLDisplay(GlobalModule.MarketPL);

                GlobalModule.Minimise                   = Convert.ToBoolean(config.MinimiseToSystemTray);
                GlobalModule.ShowLimitCounts            = Convert.ToBoolean(config.ShowLimitCounts);
                GlobalModule.PlayErrorSound             = Convert.ToBoolean(config.PlayErrorSound);
                GlobalModule.PlayMonitoringSound        = Convert.ToBoolean(config.PlayMonitoringSound);

                GlobalModule.PlayInPlaySound            = Convert.ToBoolean(config.PlayInPlaySound);
                GlobalModule.PlayMatchedBetSound        = Convert.ToBoolean(config.PlayMatchedBetSound);
                GlobalModule.PlaySettledBetSound        = Convert.ToBoolean(config.PlaySettledBetSound);

                GlobalModule.ErrorSound                 = config.ErrorSound;
                GlobalModule.MonitoringSound            = config.MonitoringSound;

                GlobalModule.InPlaySound                = config.InPlaySound;
                GlobalModule.MatchedBetSound            = config.MatchedBetSound;
                GlobalModule.SettledBetSound            = config.SettledBetSound;

                GlobalModule.Maximised                  = config.Maximised;
                GlobalModule.TopLeftX                   = config.TopLeftX;
                GlobalModule.TopLeftY                   = config.TopLeftY;
                GlobalModule.Width                      = config.Width;
                GlobalModule.Height                     = config.Height;

                // Negative saved coordinates are clamped to 0 so the window cannot start above or
                // left of the screen origin. The comparisons read config but write GlobalModule,
                // which at this point hold the same value.
                if (config.TopLeftX < 0)
                {
                    GlobalModule.TopLeftX               = 0;
                }

                if (config.TopLeftY < 0)
                {
                    GlobalModule.TopLeftY               = 0;
                }

                if (config.Width <= 0)
                {
                    GlobalModule.Width = 1024;
                }

                // A missing height defaults to 768 but is capped at the working area. For example,
                // a 720-pixel working area gives a height of 720. Width gets 1024 with no such
                // cap.
                if (config.Height <= 0)
                {
                    GlobalModule.Height = 768;
                    if (SystemInformation.WorkingArea.Height < 768)
                    {
                        GlobalModule.Height = SystemInformation.WorkingArea.Height;
                    }
                }

                // Saved criteria are matched to systems by array position. If config holds fewer
                // entries than there are systems, the index error is swallowed and that system
                // keeps its current criteria.
                for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
                {
                    try
                    {
                        GlobalModule.bettingSystems[i].Criteria = config.SystemBetCriteria[i];
                        // The tips-loading status is reset to 0 on every load, so tips state is
                        // not carried over from the saved file.
                        GlobalModule.bettingSystems[i].Criteria.Horses.LoadTipsStatus = 0;
                    }
                    catch
                    {
                    }

                }

                // Saved parameters are also matched by position. Each entry is handled in its own
                // try, so a failure on one system does not stop the others from loading.
                for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
                {
                    try
                    {
                        GlobalModule.bettingSystems[i].Parameters = config.SystemBetParams[i];
                        // The saved status is recorded before it is overwritten: a status of 0
                        // sets WasActive, a status of 2 sets WasStopped, and any other value sets
                        // neither.
                        if (GlobalModule.bettingSystems[i].Parameters.Status == 0)
                        {
                            GlobalModule.bettingSystems[i].Parameters.WasActive = true;
                        }

                        if (GlobalModule.bettingSystems[i].Parameters.Status == 2)
                        {
                            GlobalModule.bettingSystems[i].Parameters.WasStopped = true;
                        }

                        // Every loaded system is forced to status 1 and its in-progress back and
                        // lay bet markers are cleared, whatever state it was saved in.
                        GlobalModule.bettingSystems[i].Parameters.Status = 1;
                        GlobalModule.bettingSystems[i].Parameters.PlacingBackBets = string.Empty;
                        GlobalModule.bettingSystems[i].Parameters.PlacingLayBets = string.Empty;
                        // The sequence multipliers are recomputed after the new parameters are in
                        // place, because they depend on them.
                        GlobalModule.bettingSystems[i].GetXYZSeqMultipliers();
                        // Ratchet stakes survive a reload only when CarryForward is set; otherwise
                        // both the UK and AUS stakes start again from 0.
                        if (!GlobalModule.bettingSystems[i].Parameters.CarryForward)
                        {
                            GlobalModule.bettingSystems[i].Parameters.UKRatchetStake = 0;
                            GlobalModule.bettingSystems[i].Parameters.AUSRatchetStake = 0;
                        }
                        bool temp = GlobalModule.bettingSystems[i].Parameters.CarryForwardCounts;
                    }
                    catch
                    {
                    }
                }

                AutoClearData(GlobalModule.AutoClearData);

                // VersionUpdate runs only when the running program's version differs from the
                // version stored in config, whereas ConfigUpdate below runs on every load.
                if (GlobalModule.programVersion != GlobalModule.configVersion)
                {
                    VersionUpdate();
                }

                ConfigUpdate();

                // This reset sequence runs after every setting and system parameter has been
                // applied, so tab names, staking plans, P/L, counts and stakes are rebuilt from
                // the loaded values. LoadPlaceMarkets and UseLiveOdds are evaluated here and their
                // results stored for later use.
                InitialiseTabNames();
                LoadStakingPlans();
                ResetPL(true);
                ResetSessionCounts();
                ResetStakes();
                ResetAwaitingResult();
                GlobalModule.loadPlaceMarkets = LoadPlaceMarkets();
                GlobalModule.useLiveOdds = UseLiveOdds();
                UpdateDiagnostics();
                SetRecoveryStatus();

                // This flag is checked directly after SetRecoveryStatus. The warning tells the
                // user that systems on recovery plans were made inactive while recovery staking is
                // off.
                if (GlobalModule.MakeRecoveryInactive)
                {
                    MessageBox.Show("Recovery staking is not enabled, but recovery staking plans are still in operation.\n\n" +
                                    "These systems have been set to INACTIVE.\n\n" +
                                    "You will not be able to set them ACTIVE until either recovery staking is enabled,\n" +
                                    "or a non-recovery staking plan is selected.",
                                    GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                UpdateOverrides(GlobalModule.EnableOverrides, GlobalModule.EnableAdvOverrides);

                UpdateUI();
            }
            else
            {
                // First-run path. Stamping configVersion with the program version means a later
                // save and load will not take the VersionUpdate path.
                GlobalModule.configVersion                  = GlobalModule.programVersion;
                // The 24/7 flag drives three settings together. With enable247 true,
                // auto-activation and rollover are allowed and rollover is forced; with it false,
                // auto-activation and rollover are both disabled and rollover is not forced.
                GlobalModule.NoAutoActivation               = !enable247;
                GlobalModule.DisableRollover                = !enable247;
                GlobalModule.ForceRollover                  = enable247;
                GlobalModule.Enable2FA                      = enable2FA;

                LoadStakingPlans();

                // HorseUKRaceStatus is set to 1 only on this first-run path; the config path
                // leaves it unchanged.
                GlobalModule.HorseUKRaceStatus              = 1;

                UpdateOverrides(GlobalModule.EnableOverrides, GlobalModule.EnableAdvOverrides);

                UpdateUI();
            }
        }

        /// <summary>
        /// Asks each betting system to load its own staking plans, in array order, and does nothing
        /// when the systems array is missing.
        /// </summary>
        private void LoadStakingPlans()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].LoadStakingPlans();
            }
        }

        /// <summary>
        /// Builds one SoundPlayer for each of the five alerts. Each uses the user's chosen file
        /// when a path is set, otherwise a bundled wave file under the program's Sounds folder.
        /// Each alert has its own try, so one bad file does not stop the others from loading.
        /// </summary>
        private void LoadSoundFiles()
        {
            // Error sound
            try
            {
                // SoundPlayer.Load reads the file synchronously, so a missing or unreadable file
                // raises an error here, when the player is loaded, rather than later when the
                // sound is played.
                if (GlobalModule.ErrorSound != string.Empty)
                {
                    ErrorSound = new SoundPlayer(GlobalModule.ErrorSound);
                    ErrorSound.Load();
                }
                else
                {
                    ErrorSound = new SoundPlayer(string.Format("{0}/Sounds/error.wav", Application.StartupPath));
                    ErrorSound.Load();
                }
            }
            catch
            {
                // On failure the custom path is cleared, the play flag is switched off and the
                // player is nulled. Because the path is now empty, the next call to this method
                // will try the bundled default file instead.
                GlobalModule.ErrorSound = string.Empty;
                GlobalModule.PlayErrorSound = false;
                ErrorSound = null;
            }

            // Monitoring sound
            try
            {
                if (GlobalModule.MonitoringSound != string.Empty)
                {
                    MonitoringSound = new SoundPlayer(GlobalModule.MonitoringSound);
                    MonitoringSound.Load();
                }
                else
                {
                    MonitoringSound = new SoundPlayer(string.Format("{0}/Sounds/notify.wav", Application.StartupPath));
                    MonitoringSound.Load();
                }
            }
            catch
            {
                GlobalModule.MonitoringSound = string.Empty;
                GlobalModule.PlayMonitoringSound = false;
                MonitoringSound = null;
            }

            // InPlay sound
            try
            {
                if (GlobalModule.InPlaySound != string.Empty)
                {
                    InPlaySound = new SoundPlayer(GlobalModule.InPlaySound);
                    InPlaySound.Load();
                }
                else
                {
                    InPlaySound = new SoundPlayer(string.Format("{0}/Sounds/chimes.wav", Application.StartupPath));
                    InPlaySound.Load();
                }
            }
            catch
            {
                GlobalModule.InPlaySound = string.Empty;
                GlobalModule.PlayInPlaySound = false;
                InPlaySound = null;
            }

            // Matched bet sound
            try
            {
                if (GlobalModule.MatchedBetSound != string.Empty)
                {
                    MatchedBetSound = new SoundPlayer(GlobalModule.MatchedBetSound);
                    MatchedBetSound.Load();
                }
                else
                {
                    // The matched-bet and settled-bet alerts share the same default file.
                    MatchedBetSound = new SoundPlayer(string.Format("{0}/Sounds/ding.wav", Application.StartupPath));
                    MatchedBetSound.Load();
                }
            }
            catch
            {
                GlobalModule.MatchedBetSound = string.Empty;
                GlobalModule.PlayMatchedBetSound = false;
                MatchedBetSound = null;
            }

            // Settled bet sound
            try
            {
                if (GlobalModule.SettledBetSound != string.Empty)
                {
                    SettledBetSound = new SoundPlayer(GlobalModule.SettledBetSound);
                    SettledBetSound.Load();
                }
                else
                {
                    SettledBetSound = new SoundPlayer(string.Format("{0}/Sounds/ding.wav", Application.StartupPath));
                    SettledBetSound.Load();
                }
            }
            catch
            {
                GlobalModule.SettledBetSound = string.Empty;
                GlobalModule.PlaySettledBetSound = false;
                SettledBetSound = null;
            }

        }

        /// <summary>
        /// Has each betting system load its tips, in array order, and does nothing when the systems
        /// array is missing.
        /// </summary>
        private void LoadTips()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].LoadTips();
            }
        }

        /// <summary>
        /// Prepares for a full reload of the day's races. It shows the loading caption, stops every
        /// periodic timer, clears monitoring and the day's running totals, and replaces the race
        /// list with an empty one before LoadRaces runs.
        /// </summary>
        private void LoadTodaysRaces()
        {
            UpdateStatusCaption("Loading races...", true);

            // The timers are switched off before TodaysBetfairRaces is replaced, so no
            // timer-driven work is started against the new, empty list from here.
            timLoadMarkets.Enabled          = false;
            timOnePerMin.Enabled            = false;
            timOnePerSec.Enabled            = false;
            timTicker.Enabled               = false;
            timSnapshot.Enabled             = false;
            timGetPrices.Enabled            = false;
            timGetPricesInPlay.Enabled      = false;

            GlobalModule.monitorMarkets = false;

            // Totals are cleared here, so statistics from the previous load are not added to the
            // new day's races.
            GlobalModule.totalProfit    = 0;
            GlobalModule.totalRaces     = 0;
            GlobalModule.totalBets      = 0;
            GlobalModule.winningBets    = 0;
            GlobalModule.losingBets     = 0;
            GlobalModule.strikeRate     = 0;

            GlobalModule.GetAusResults  = false;
            GlobalModule.GetDogResults  = false;

            // LoadingRaces is raised before LoadRaces is called; this method itself never lowers
            // it.
            GlobalModule.LoadingRaces = true;
            GlobalModule.TodaysBetfairRaces = new List<BetfairRaces>();

            LoadRaces();
        }

        /// <summary>
        /// Marks a runner as a non-runner by looking it up by name. The overload below does the
        /// same by selection ID. Both pass the resulting index, which may be negative, to
        /// UpdateNRDetails.
        /// </summary>
        private void MarkHorseAsNR(int raceNo, string horseName)
        {
            int nHorseIndex = GetHorseIndex(raceNo, horseName);
            UpdateNRDetails(raceNo, nHorseIndex);
        }

        private void MarkHorseAsNR(int raceNo, long selectionID)
        {
            int nHorseIndex = GetHorseIndex(raceNo, selectionID);
            UpdateNRDetails(raceNo, nHorseIndex);
        }

        /// <summary>
        /// A negative index, meaning the runner was not found, is ignored. A runner that is already
        /// a non-runner is also skipped, so repeated detections do not log, re-rank or call
        /// UpdateNonRunner again.
        /// </summary>
        private void UpdateNRDetails(int raceNo, int nHorseIndex)
        {
            if (nHorseIndex >= 0)
            {
                if (!GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].NonRunner)
                {
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog,
                            string.Format("{0},{1} detected as non-runner", raceNo, GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Name));
                    }

                    // The selection ID is read here because the market-info lookup and
                    // UpdateNonRunner both work by ID rather than by runner index.
                    long selectionID = GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].SelectionID;

                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].NonRunner       = true;
                    // The removal time is copied only if the runner also appears in the race's
                    // market info; otherwise TimeRemoved is left unchanged.
                    int nMarketRunnerIndex = Utils.GetMarketInfoRunnerIndexByID(raceNo, selectionID);
                    if (nMarketRunnerIndex >= 0)
                    {
                        GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].TimeRemoved = GlobalModule.TodaysBetfairRaces[raceNo].MarketInfo.Runners[nMarketRunnerIndex].TimeRemoved;

                        if (GlobalModule.LogErrors)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog,
                                string.Format("{0},{1} - removal time {2:yyyy-MM-dd HH:mm:ss}", raceNo, GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Name,
                                                                                                        GlobalModule.TodaysBetfairRaces[raceNo].MarketInfo.Runners[nMarketRunnerIndex].TimeRemoved));
                        }
                    }

                    // All prices are set to the 1001 no-price value and every available amount to
                    // 0, so the runner ranks last on price and offers no liquidity. This matches
                    // the 1001 check used in GetOddsData.
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Weight           = 0;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].TracksideOdds    = 1001;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].FirstShow        = 1001;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].SLBookieOdds     = 1001;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].SLTissue         = 1001;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].RPTissue         = 1001;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Back1AmountAvailable = 0;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Back1Price       = 1001;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Back2AmountAvailable = 0;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Back2Price       = 1001;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Back3AmountAvailable = 0;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Back3Price       = 1001;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Lay1AmountAvailable = 0;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Lay1Price        = 1001;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Lay2AmountAvailable = 0;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Lay2Price        = 1001;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Lay3AmountAvailable = 0;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].Lay3Price        = 1001;
                    GlobalModule.TodaysBetfairRaces[raceNo].Runners[nHorseIndex].OrderIndex      = 99;

                    // The weight and DSLR rankings are rebuilt after the runner's weight has been
                    // zeroed, so the remaining runners are ranked without it.
                    RankHorseWeights(raceNo);
                    RankHorseDSLR(raceNo);
                    RankHorseWeightsWithGaps(raceNo);
                    RankHorseDSLRWithGaps(raceNo);

                    UpdateNonRunner(raceNo, selectionID);
                }
            }
        }

        /// <summary>
        /// Reads the first paragraph between &lt;P&gt; and &lt;/P&gt; in the version text, drops a
        /// leading "MANDATED=" and reports whether that version is greater than the running
        /// program's. No paragraph, or an empty one, gives false.
        /// </summary>
        private static bool ParseMandatedVersion(string sVersionText)
        {
                int nStart, nEnd;
                bool bMandate = false;

                nStart = sVersionText.IndexOf("<P>");

                if (nStart >= 0)
                {
                    // Moves past the three characters of "<P>", so the substring starts at the
                    // paragraph text.
                    nStart += 3;
                    nEnd = sVersionText.IndexOf("</P>", nStart);
                    if (nEnd > nStart)
                    {
                        string sMandatedVersion = sVersionText.Substring(nStart, nEnd - nStart);
                        // The prefix is removed by its length rather than matched, so the
                        // paragraph text is expected to begin with it. For example,
                        // "MANDATED=3.2.0" leaves "3.2.0".
                        sMandatedVersion = sMandatedVersion.Remove(0, "MANDATED=".Length);

                        // The comparison is a string comparison, and only a strictly greater
                        // mandated version sets the result. An equal version gives false.
                        if (sMandatedVersion.CompareTo(GlobalModule.programVersion) > 0)
                        {
                            bMandate = true;
                        }
                    }
                }

            return bMandate;
        }

        /// <summary>
        /// The going is updated only when text was found and survives normalising, so a page
        /// without going information leaves the race's previous going in place.
        /// </summary>
        private void ParseLiveGoing(int nRace, string rawHTML)
        {
            string sGoing = GetGoing(nRace, rawHTML);
            sGoing = Utils.NormaliseGoing(sGoing);
            if (!string.IsNullOrEmpty(sGoing))
            {
                Console.WriteLine("Updating race {0} with going: {1}", nRace, sGoing);
                GlobalModule.TodaysBetfairRaces[nRace].Going = sGoing;
            }
        }

        private int ParseTracksideOdds(int nRace)
        {
            int nResponseCode = 0;
            string betStatus = string.Empty;
            ArrayList al = new ArrayList();

            // GetOddsData parses the stored live-odds page for this race. It updates the matched
            // runners' prices directly and adds their place prices to al.
            GetOddsData(nRace, GlobalModule.TodaysBetfairRaces[nRace].LiveOddsData, al);
            if (betStatus == string.Empty)
            {
                nResponseCode = -1;
            }


            return nResponseCode;
        }

        private string GetGoing(int nRace, string rawHTML)
        {
            string sGoing = string.Empty;
            HtmlAgilityPack.HtmlDocument hdFrame = new HtmlAgilityPack.HtmlDocument();
            hdFrame.LoadHtml(rawHTML);

            // <li class="RacingRacecardSummary__StyledAdditionalInfo-sc-13oedbf-6 jyyOOh RC-course__additionalinfo" data-test-selector="RC-course__additionalinfo">Stable: 4yo 0-55 | IRE | 13 runners | 1m4f (Yellow) | Good to Firm (GONP) (watered) | Rail movements increase advised race by 6yds | Stalls: Outside Bend <br></li>
            var goingNode = hdFrame.DocumentNode.SelectSingleNode("//li[contains(@class,'RacingRacecardSummary__StyledAdditionalInfo')]");
            // The summary item is found by the stable part of its class name, which the sample
            // markup above shows followed by generated suffixes. No match leaves the going empty.
            if (goingNode != null)
            {
                // The summary is split on '|'. The scan below stops at the first field that
                // contains "runners", compared in lower case.
                string[] parts = Utils.StripHTML(goingNode.InnerText.Trim()).Split('|');
                int nType = -1;
                for (int i = 0; (nType == -1 && i < parts.Length); i++)
                {
                    if (parts[i].ToLower().Contains("runners"))
                    {
                        nType = i;
                    }
                }

                // The going is the second field after the one holding the runner count (the
                // distance comes between). For "Stable: 4yo 0-55 | IRE | 13 runners | 1m4f (Yellow)
                // | Good to Firm" the runner count is field 2, so field 4 is used.
                if (nType >= 0 && parts.Length > nType + 2)
                {
                    // The going field is lower-cased and abbreviations such as "gd" and "fm" are
                    // expanded before the text in brackets is removed. In the sample, "Good to
                    // Firm (GONP) (watered)" starts as "good to firm (gonp) (watered)".
                    sGoing = parts[nType + 2].Trim().ToLower();
                    sGoing = sGoing.Replace("gd", "good");
                    sGoing = sGoing.Replace("fm", "firm");
                    sGoing = sGoing.Replace("watered", "");
                    sGoing = sGoing.Replace("(watered)", "");
                    sGoing = sGoing.Replace("(watering)", "");

                    sGoing = Utils.RemoveBrackets(sGoing);
                }
            }

            return sGoing;
        }
        /// <summary>
        /// Collects every race index whose DetailsID matches. More than one race can share an ID,
        /// so a list is returned. When nothing matches it returns null rather than an empty list,
        /// which is why callers check for null.
        /// </summary>
        private List<int> GetRacesFromDetailsID(string detailsID)
        {
            List<int> races = new List<int>();
            for (int r = 0; r < GlobalModule.TodaysBetfairRaces.Count; r++)
            {
                if (GlobalModule.TodaysBetfairRaces[r].DetailsID == detailsID)
                {
                    races.Add(r);
                }
            }

            if (races.Count > 0)
            {
                return races;
            }

            return null;
        }


        /// <summary>
        /// Handles a race-status event by applying each returned status to every race that shares
        /// its ID. RaceStatusOperational is rewritten for each matched race, so after the loop it
        /// reflects the response code of the last race processed.
        /// </summary>
        private void GetRaceStatusForMonitoredRaces(object source, RaceStatusEngineEventArgs e)
        {
            List<TBERaceDetails> raceDetailsList = e.GetRaceDetails();

            // An event with no details list changes nothing, including the operational flag.
            if (raceDetailsList == null)
            {
                return;
            }

            foreach (TBERaceDetails raceDetails in raceDetailsList)
            {
                // Get SyveVo race
                List<int> races = GetRacesFromDetailsID(raceDetails.RaceID);

                // A status for a race ID that is not in today's list is ignored.
                if (races != null)
                {
                    foreach (int nRace in races)
                    {
                        // Only a response code of "OK" is treated as a valid status. The change is
                        // logged only when it differs from the stored text and error logging is
                        // on.
                        if (raceDetails.ResponseCode == "OK")
                        {
                            GlobalModule.RaceStatusOperational = true;
                            if (GlobalModule.TodaysBetfairRaces[nRace].RaceStatusText != raceDetails.RaceStatus)
                            {
                                if (raceDetails.ResponseCode != "No live data available")
                                {
                                    if (GlobalModule.LogErrors)
                                    {
                                        GlobalModule.DebugLog.LogDebug(string.Format("RaceID: {0} changed race status from [{1}] to [{2}]", raceDetails.RaceID, GlobalModule.TodaysBetfairRaces[nRace].RaceStatusText, raceDetails.RaceStatus));
                                    }
                                }
                            }

                            GlobalModule.TodaysBetfairRaces[nRace].RaceStatusText = raceDetails.RaceStatus;
                        }
                        else
                        {
                            // Any other response marks the status feed as not operational and
                            // clears the race's status text, so stale status is not shown.
                            GlobalModule.RaceStatusOperational = false;

                            GlobalModule.TodaysBetfairRaces[nRace].RaceStatusText = string.Empty;

                            // The routine "No live data available" response is not written to the
                            // log; every other failure code is.
                            if (raceDetails.ResponseCode != "No live data available")
                            {
                                GlobalModule.DebugLog.LogDebug(string.Format("RaceID: {0} returned status of [{1}]", raceDetails.RaceID, raceDetails.ResponseCode));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Extracts the racecard status block from the page and maps its text to a short code and a
        /// number. The number is -5 by default, -1 when the status block or its closing tag is
        /// missing, and -99 when the text is not recognised.
        /// </summary>
        private void GetRaceStatus(int nRace, string rawHTML, out string status, out int nStatus)
        {
            status = string.Empty;

            nStatus = -5; // Scheduled

            string textStatus = "LIVE ODDS";

            // The search is for this exact opening tag, so any change to its attributes or spacing
            // leads to the -1 result below.
            int nStart = rawHTML.IndexOf("<div class=\"racecard-status\">");
            if (nStart >= 0)
            {
                int nEnd = rawHTML.IndexOf("</div>", nStart);

                if (nEnd >= 0)
                {
                    // The closing tag is included in the substring and then removed again by
                    // StripHTML, which leaves only the status text.
                    nEnd += "</div>".Length;

                    textStatus = rawHTML.Substring(nStart, nEnd - nStart);
                    textStatus = Utils.StripHTML(textStatus).Trim();

                    // Any text mentioning "Off time" counts as the race being off (-3), whatever
                    // else it contains; the match is case-sensitive and is checked before the text
                    // is upper-cased.
                    if (!textStatus.Contains("Off time"))
                    {
                        textStatus = textStatus.ToUpper().Trim();

                        switch (textStatus)
                        {
                            case "SCHEDULED":
                                status = "SCH";
                                nStatus = -5;   // Scheduled
                                break;

                            case "ABANDONED":
                                status = "ABA";
                                nStatus = -4;   // Abandoned
                                break;

                            case "OFF":
                                status = "OFF";
                                nStatus = -3;   // Off
                                break;

                            case "FALSE START":
                                status = "FS";
                                nStatus = -2;   // False Start
                                break;

                            case "GOING DOWN":
                                status = "GD";
                                nStatus = 0;    // Going Down
                                break;

                            case "AT THE POST":
                                status = "ATP";
                                nStatus = 1;    // At the Post
                                break;

                            case "GOING BEHIND":
                                status = "GB";
                                nStatus = 2;    // Going Behind
                                break;

                            case "UNDER ORDERS":
                                status = "UO";
                                nStatus = 3;    // Under Starters Orders
                                break;

                            // An unrecognised status keeps a copy of the race's live-odds page in
                            // ErrantLiveOddsData, so the page that produced it can be inspected
                            // later.
                            default:
                                GlobalModule.TodaysBetfairRaces[nRace].ErrantLiveOddsData = GlobalModule.TodaysBetfairRaces[nRace].LiveOddsData;
                                status = "ERR";
                                nStatus = -99;        // Unknown
                                break;

                        }
                    }
                    else
                    {
                        status = "OFF";
                        nStatus = -3;   // Off
                    }
                }
                else
                {
                    // The raw page is also kept when the status block is malformed or missing.
                    GlobalModule.TodaysBetfairRaces[nRace].ErrantLiveOddsData = GlobalModule.TodaysBetfairRaces[nRace].LiveOddsData;

                    status = string.Empty;
                    nStatus = -1;
                }
            }
            else
            {
                GlobalModule.TodaysBetfairRaces[nRace].ErrantLiveOddsData = GlobalModule.TodaysBetfairRaces[nRace].LiveOddsData;

                status = string.Empty;
                nStatus = -1;
            }
        }

        /// <summary>
        /// Walks each live-show table row in the page. Each row gives a horse name, win and place
        /// prices, and a bookmaker price, which are written to the matching runner; the matched
        /// entries are also added to liveOdds.
        /// </summary>
        private void GetOddsData(int nRace, string rawHTML, ArrayList liveOdds)
        {
            HtmlAgilityPack.HtmlDocument hdFrame = new HtmlAgilityPack.HtmlDocument();
            hdFrame.LoadHtml(rawHTML);

            HtmlAgilityPack.HtmlNodeCollection tableNodes = hdFrame.DocumentNode.SelectNodes("//div[contains(@class, 'LiveShow__TableRow')]");
            if (tableNodes != null)
            {
                foreach (HtmlAgilityPack.HtmlNode node in tableNodes)
                {
                    // Prices start at the 1001 no-price value for each row.
                    double dWinPrice = 1001;
                    double dPlacePrice = 1001;
                    string sHorseName;
                    string sWinPrice = string.Empty;
                    string sPlacePrice = string.Empty;
                    string sBookiePrice = string.Empty;

                    HtmlAgilityPack.HtmlNodeCollection divNodes = node.SelectNodes("div");
                    if (divNodes != null)
                    {
                        // The first column's child divs hold the name in the second of them, so
                        // rows with fewer than two are skipped.
                        HtmlAgilityPack.HtmlNodeCollection spanNodes = divNodes[0].SelectNodes("div");
                        if (spanNodes != null && spanNodes.Count > 1)
                        {
                            // The name is reduced with StripNumber and GetShortName before lookup,
                            // so it must match the form GetHorseIndex compares against.
                            sHorseName = Utils.GetShortName(Utils.StripNumber(spanNodes[1].InnerText.Trim()));

                            if (divNodes.Count > 1)
                            {
                                // In the second column, the first nested span holds the win price
                                // and the last holds the place price.
                                spanNodes = divNodes[1].SelectNodes("span/span");
                            }

                            sWinPrice = (spanNodes == null ? string.Empty : spanNodes[0].InnerText.Trim());
                            // The place text has every ", " removed before conversion.
                            sPlacePrice = (spanNodes == null ? string.Empty : spanNodes[spanNodes.Count - 1].InnerText.Trim().Replace(", ", ""));

                            dWinPrice = ConvertFractionalToDecimalOdds(sWinPrice);
                            dPlacePrice = ConvertFractionalToDecimalOdds(sPlacePrice);

                            if (divNodes.Count > 2)
                            {
                                sBookiePrice = divNodes[2].InnerText.Trim();
                            }

                            // A name that cannot be matched to a runner is reported through
                            // DisplayError, and its prices are discarded.
                            int nHorseIndex = GetHorseIndex(nRace, sHorseName);
                            if (nHorseIndex >= 0)
                            {
                                if (!GlobalModule.TodaysBetfairRaces[nRace].Runners[nHorseIndex].NonRunner)
                                {
                                    // FirstShow is set only while it still holds the 1001 no-price
                                    // value, so it keeps the first win price seen. Later rows for
                                    // the same runner do not change it.
                                    if (GlobalModule.TodaysBetfairRaces[nRace].Runners[nHorseIndex].FirstShow >= 1001)
                                    {
                                        GlobalModule.TodaysBetfairRaces[nRace].Runners[nHorseIndex].FirstShow = dWinPrice;
                                    }

                                    // TracksideOdds is taken from the place price, not the win
                                    // price, and the same place price is added to liveOdds.
                                    GlobalModule.TodaysBetfairRaces[nRace].Runners[nHorseIndex].TracksideOdds = dPlacePrice;
                                    GlobalModule.TodaysBetfairRaces[nRace].Runners[nHorseIndex].SLBookieOdds = ConvertFractionalToDecimalOdds(sBookiePrice);
                                    liveOdds.Add(new TracksideOdds(sHorseName, dPlacePrice));
                                }
                                else
                                {
                                    // A runner already marked as non-runner is forced back to
                                    // 1001, so a late price in the page cannot bring it back.
                                    GlobalModule.TodaysBetfairRaces[nRace].Runners[nHorseIndex].FirstShow = 1001;
                                    GlobalModule.TodaysBetfairRaces[nRace].Runners[nHorseIndex].TracksideOdds = 1001;
                                    GlobalModule.TodaysBetfairRaces[nRace].Runners[nHorseIndex].SLBookieOdds = 1001;
                                }
                            }
                            else
                            {
                                DisplayError(string.Format("Can't match {0}", sHorseName), 1);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}

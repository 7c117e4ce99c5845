using BitFactory.Logging;
using PelmeLin;
using TelteDex;
using MIVEFEN.Data;
using Newtonsoft.Json;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.ButtonPanel;
using System;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics;

namespace SyveVo
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        #region Private Events

        private void timTicker_Tick(object sender, EventArgs e)
        {
            int nRace;
            DateTime raceStartTime;
            DateTime raceTimeLiveOddsRefreshed;
            DateTime raceTimeSuspended;
            DateTime raceTimeWentInPlay;
            DateTime timeNowUTC = DateTime.Now.ToUniversalTime();
            DateTime timeNowUK = Utils.ConvertToUKTime(DateTime.Now);
            TimeSpan timeToStart;
            TimeSpan timeInPlay;
            TimeSpan timeSuspended;
            MIVEFEN.Data.BetfairRaces raceData;
            TBEMarketStatus raceStatus;
            int sport;
            int nPlaceRace;
            int raceDelay;
            int iLine;
            bool raceMonitoring;
            bool raceMonitored;
            int AutoCloseWaitTime;
            int AutoAdvanceWaitTime;

            if (Closing)
            {
                //return silently
                return;
            }

            // Disable the timer while processing tick
            timTicker.Enabled = false;

            try
            {
                // Check for start of new day
                DateTime timeNow = Utils.ConvertToUKTime(DateTime.Now);

                // Both sides are yyyy-MM-dd strings, so an ordinal compare puts them in date
                // order. A result above zero means the UK date has moved past the loaded racing
                // day.
                if (String.Compare(timeNow.ToString("yyyy-MM-dd"), GlobalModule.loadDateString) > 0)
                {
                    // Forced rollover waits only for unsettled markets to reach zero. Until then
                    // it sets WaitingForRollover, which stops new races from starting monitoring
                    // in ProcessActiveMarket.
                    if (GlobalModule.ForceRollover == true)
                    {
                        // Check if there are no unsettled markets, and roll over now 
                        if (GetNumberOfUnsettledMarkets(true) == 0)
                        {
                            // The load date is updated before RolloverToNewDay runs, so the new
                            // day is the one used when loggers and the session are re-initialised.
                            GlobalModule.loadDate = timeNow;
                            GlobalModule.loadDateString = timeNow.ToString("yyyy-MM-dd");
                            if (GlobalModule.LogErrors == true)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, String.Format("Rollover - LoadDate:{0:yyyy-MM-dd}, TodaysDate:{1}, CurrentDay:{2}, CurrentMonth:{3}", GlobalModule.loadDate, GlobalModule.todaysDate, GlobalModule.currentDay, GlobalModule.currentMonth));
                            }
                            RolloverToNewDay(timeNow);

                            // The API client is re-initialised after the rollover so it picks up
                            // the log targets that were just recreated for the new day.
                            GlobalModule.TheAPI.InitialiseClient(GlobalModule.MessagesToLog, GlobalModule.DebugLog, GlobalModule.ErrorLog,
                                GlobalModule.JSONLog, GlobalModule.PriceLog, null);
                        }
                        else 	// still waiting for markets
                        {
                            GlobalModule.WaitingForRollover = true;
                        }
                    }
                    else // not forcing, if there are no active and unsettled marketsthen do it anyway
                    {
                        // Without forcing, the rollover needs both active and unsettled counts at
                        // zero. It is retried on every tick until that happens.
                        if (GlobalModule.DisableRollover == false)
                        {
                            int nActive = GetNumberOfActiveMarkets();
                            int nUnsettled = GetNumberOfUnsettledMarkets(true);

                            // The counts are logged only when they change, which keeps the debug
                            // log from growing once a second.
                            if (nActive != NumActiveMarkets)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, String.Format("Number of active markets={0}", nActive));
                                NumActiveMarkets = nActive;
                            }
                            if (nUnsettled != NumUnsettledMarkets)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, String.Format("Number of unsettled markets={0}", nUnsettled));
                                NumUnsettledMarkets = nUnsettled;
                            }

                            if (nActive == 0 && nUnsettled == 0)
                            {
                                GlobalModule.loadDate = timeNow;
                                GlobalModule.loadDateString = timeNow.ToString("yyyy-MM-dd");
                                if (GlobalModule.LogErrors == true)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, String.Format("Rollover - LoadDate:{0:yyyy-MM-dd}, TodaysDate:{1}, CurrentDay:{2}, CurrentMonth:{3}", GlobalModule.loadDate, GlobalModule.todaysDate, GlobalModule.currentDay, GlobalModule.currentMonth));
                                }
                                RolloverToNewDay(timeNow);

                                GlobalModule.TheAPI.InitialiseClient(GlobalModule.MessagesToLog, GlobalModule.DebugLog, GlobalModule.ErrorLog,
                                        GlobalModule.JSONLog, GlobalModule.PriceLog, null);
                            }
                        }
                    }
                }

                // Check and perform some background processing
                CheckNoSession();

                // Check markets, and get new ones from Betfair, as required

                if (GlobalModule.monitorMarkets == true && GlobalModule.BettingSuspended == false)
                {
                    // Check race and horse data have been loaded from the internet
                    if (GlobalModule.HorseDataLoaded == false || GlobalModule.RaceDataLoaded == false)
                    {
                        // A LoadHorseTime of nullDate means no load is scheduled. Otherwise
                        // loading starts once UTC now passes the scheduled time.
                        if (GlobalModule.LoadHorseTime != nullDate && timeNowUTC > GlobalModule.LoadHorseTime.ToUniversalTime())
                        {
                            if (GlobalModule.LogErrors == true)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, String.Format("Loading horse data. TimeUTC:{0:yyyy-MM-dd HH:mm:ss} LoadTimeUTC:{1:yyyy-MM-dd HH:mm:ss}", timeNowUTC, GlobalModule.LoadHorseTime.ToUniversalTime()));
                            }
                            // Loading is tried at most twice. Only a failed first attempt moves
                            // the schedule; after the second attempt LoadHorseDataAttempts stays
                            // at 2 and nothing further is tried.
                            if (GlobalModule.LoadHorseDataAttempts == 0)
                            {
                                GlobalModule.LoadHorseDataAttempts = 1;

                                // When bypass is set, the attempt counter still advances but no
                                // data is fetched.
                                if (GlobalModule.bypass == false)
                                {
                                    GlobalModule.LoadHorseDataAttempt1 = timeNowUTC;
                                    GlobalModule.LoadHorseDataAttempt2 = nullDate;

                                    if (GlobalModule.LogErrors == true)
                                    {
                                        Utils.LogDebug(GlobalModule.DebugLog, "First attempt to load horse data");
                                    }

                                    LoadHorseInfo(GlobalModule.InfoFilesForcedUpdate);
                                    LoadRaceInfo(GlobalModule.InfoFilesForcedUpdate);

                                    if (GlobalModule.HorseDataLoaded == false || GlobalModule.RaceDataLoaded == false)
                                    {
                                        // A failed first load pushes the second attempt back five
                                        // minutes. For example, a load due at 06:00 retries no
                                        // earlier than 06:05.
                                        GlobalModule.LoadHorseTime = GlobalModule.LoadHorseTime.AddMinutes(5);

                                        if (GlobalModule.LogErrors == true)
                                        {
                                            Utils.LogDebug(GlobalModule.DebugLog, String.Format("Horse data load time adjusted to {0}", GlobalModule.LoadHorseTime.ToUniversalTime()));
                                        }
                                    }
                                }
                            }
                            else if (GlobalModule.LoadHorseDataAttempts == 1)
                            {
                                GlobalModule.LoadHorseDataAttempts = 2;

                                if (GlobalModule.bypass == false)
                                {
                                    GlobalModule.LoadHorseDataAttempt2 = timeNowUTC;

                                    if (GlobalModule.LogErrors == true)
                                    {
                                        Utils.LogDebug(GlobalModule.DebugLog, "Second attempt to load horse data");
                                    }

                                    LoadHorseInfo(GlobalModule.InfoFilesForcedUpdate);
                                    LoadRaceInfo(GlobalModule.InfoFilesForcedUpdate);
                                }
                            }
                        }
                    }

                    // Load one-off markets
                    LoadOneOffRaces();
                    CheckOneOffSelections();

                    // Get greyhound results
                    if (GlobalModule.GetDogResults == true)
                    {
                        // Results are fetched only while some greyhound results are still
                        // outstanding. GetGreyhoundResults applies its own refresh throttle on top
                        // of this.
                        if (GlobalModule.OutstandingDogResults != null)
                        {
                            if (GlobalModule.OutstandingDogResults.Count > 0)
                            {
                                GetGreyhoundResults();
                            }
                        }
                    }
                    
                    // Check horse/dog markets as required
                    for (iLine = 0; GlobalModule.slistTodaysRaces != null && iLine < GlobalModule.slistTodaysRaces.Count; iLine++)
                    {
                        nRace = (int)GlobalModule.slistTodaysRaces.GetByIndex(iLine);
                        // The sorted list holds indexes into TodaysBetfairRaces. An index out of
                        // range is logged and skipped, so one bad entry does not stop the
                        // remaining races being checked.
                        if (nRace < 0 || nRace >= GlobalModule.TodaysBetfairRaces.Count)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, String.Format("timTicker - Failed to find race {0}", iLine));
                            continue;
                        }

                        // Is the race id valid and has the market loaded?
                        sport = GlobalModule.TodaysBetfairRaces[nRace].Sport;

                        // A LoadMarket value of 2 or more is treated as runners loaded. Lower
                        // values go to the missing-runners branch below.
                        if (GlobalModule.TodaysBetfairRaces[nRace].LoadMarket >= 2)
                        {
                            // Get market info
                            raceData = GlobalModule.TodaysBetfairRaces[nRace];
                            // These values are read once, before any processing. The status switch
                            // further down therefore uses the status as it was at the start of
                            // this tick, even if an auto action changes it part way through.
                            raceStartTime = raceData.UTCStartTime;
                            raceStatus = raceData.MarketStatus;
                            raceMonitoring = raceData.Monitoring;
                            raceDelay = raceData.InPlayDelay;
                            raceMonitored = raceData.HasBeenInPlay;
                            raceTimeSuspended = raceData.TimeSuspended;
                            raceTimeWentInPlay = raceData.TimeWentInPlay;
                            raceTimeLiveOddsRefreshed = raceData.TimeOddsRefreshed;

							// Get the time to race start here, as we need it in a couple of places
							timeToStart = raceStartTime.Subtract(timeNowUTC);
							// With nullDate, the race has not gone in play, and subtracting the
							// value from itself gives a zero span. The greater-than-zero tests
							// below rely on that to ignore such races.
							timeInPlay = raceTimeWentInPlay == nullDate ? raceTimeWentInPlay.Subtract(raceTimeWentInPlay) : timeNowUTC.Subtract(raceTimeWentInPlay);
							// The same zero-span rule applies when the race has not been
							// suspended.
							timeSuspended = raceTimeSuspended == nullDate ? raceTimeSuspended.Subtract(raceTimeSuspended) : timeNowUTC.Subtract(raceTimeSuspended);
							nPlaceRace = GlobalModule.TodaysBetfairRaces[nRace].AssocRaceNo;

							// The reason is cleared on every tick so it always reflects the
							// current pass.
							GlobalModule.TodaysBetfairRaces[nRace].NoBetReason = String.Empty;

							// Check price sources for selected horses
							CheckPreRaceSelections(nRace, timeToStart.TotalSeconds);

                            // Check if it is too early to start monitoring
                            if (sport == 1 && timeToStart.TotalMinutes > GlobalModule.StartHorseMonitoring ||
                                    sport == 2 && timeToStart.TotalMinutes > GlobalModule.StartDogMonitoring)
                            {
                                // Sport 1 is compared against the horse threshold and sport 2
                                // against the dog threshold. Any other sport value never counts as
                                // too early.
                                GlobalModule.TodaysBetfairRaces[nRace].NoBetReason = "Not reached monitoring time";
                            }
                            else
                            {
                                // Race is within the processing window, and so...

                                // Check to see if the race has gone InPlay
                                if (IsInPlay(nRace))
                                {
                                    // Check if in-play for too long, and ready for closure
                                    if (GlobalModule.MaxInPlay > 0 && GlobalModule.TodaysBetfairRaces[nRace].HasBeenInPlay)
                                    {
                                        // Requiring a positive in-play time skips races with no
                                        // in-play stamp. For example, with MaxInPlay at 15, a race
                                        // is closed once it has been in play for more than 15
                                        // minutes.
                                        if (timeInPlay.TotalMinutes > 0 && Math.Abs(timeInPlay.TotalMinutes) > GlobalModule.MaxInPlay)
                                        {
                                            Utils.LogDebug(GlobalModule.DebugLog, String.Format("Auto-Close: timeInPlay:{0} MaxInPlay:{1}", timeInPlay.TotalMinutes, GlobalModule.MaxInPlay));
                                            AutoCloseMarket(nRace, timeNowUTC);
                                        }
                                    }
                                }
                                else
                                {
                                    // Not in-play yet so check for auto-actions

                                    // Set the closing time to be used, whether part of MWT, or the default value
                                    if (GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay)
                                    {
                                        // Races that go in play use the in-play wait setting. The
                                        // others use the plain wait setting, in each case choosing
                                        // the horse or dog variant.
                                        AutoCloseWaitTime = sport == 1 ? GlobalModule.AutoCloseInPlayWaitTime : GlobalModule.DogAutoCloseInPlayWaitTime;
                                    }
                                    else
                                    {
                                        AutoCloseWaitTime = sport == 1 ? GlobalModule.AutoCloseWaitTime : GlobalModule.DogAutoCloseWaitTime;
                                    }
                                    // A zero wait time falls back to MaxDelay rather than turning
                                    // auto-close off.
                                    if (AutoCloseWaitTime == 0)
                                    {
                                        AutoCloseWaitTime = GlobalModule.MaxDelay;
                                    }

                                    // Set the auto advance time, whether part of MWT, or the default value
                                    AutoAdvanceWaitTime = sport == 1 ? GlobalModule.AutoAdvanceWaitTime : GlobalModule.DogAutoAdvanceWaitTime;
                                    if (AutoAdvanceWaitTime == 0)
                                    {
                                        // The same MaxDelay fallback keeps auto-advance in line
                                        // with auto-close.
                                        AutoAdvanceWaitTime = GlobalModule.MaxDelay;      // Set this situation to match the auto-close wait time which has been reset just above this code
                                    }

                                    // Auto-close is checked first and the checks are joined by
                                    // else, so a race can be either closed or advanced on a tick
                                    // but never both. For example, with a 10 minute wait, a race
                                    // suspended 10.2 minutes ago is closed.
                                    if (AutoCloseWaitTime > 0 && timeSuspended.TotalMinutes > 0 && timeSuspended.TotalMinutes >= AutoCloseWaitTime)
                                    {
                                        // MWT is non-zero, so race is to be automatically closed after the suspension time has been exceeded
                                        if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.CLOSED)
                                        {
                                            // This branch applies to any status except CLOSED, so
                                            // a suspended race that never reports closed is still
                                            // completed.
                                            Utils.LogDebug(GlobalModule.DebugLog, String.Format("Auto-Close: timeSinceSuspension:{0} autoCloseMWT:{1}", timeSuspended.TotalMinutes, AutoCloseWaitTime));
                                            AutoCloseMarket(nRace, timeNowUTC);
                                        }
                                    }
                                    else if (AutoAdvanceWaitTime > 0 && timeToStart.TotalMinutes < 0 && timeToStart.TotalMinutes <= -AutoAdvanceWaitTime )
                                    {
                                        // MWT is non-zero, so race is to be automatically marked as advanced after the time to start has been exceeded
                                        if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.CLOSED && GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.SUSPENDED &&
                                        		GlobalModule.TodaysBetfairRaces[nRace].TimeWentInPlay == nullDate && GlobalModule.TodaysBetfairRaces[nRace].TimeSuspended == nullDate)
                                        {
                                        	// A race is discarded only if it was never suspended
                                        	// or in play and is not closed or suspended now. A
                                        	// race that did start is left for auto-close to
                                        	// handle.
                                        	Utils.LogDebug(GlobalModule.DebugLog, String.Format("Auto-Advance: timeToStart:{0} autoAdvanceMWT:{1}", timeToStart.TotalMinutes, AutoAdvanceWaitTime));
                                        	AutoAdvanceMarket(nRace, timeNowUTC);
                                        }
                                    }
                                }
                                
                                // only set the text to "monitoring" if nothing else has happened
                                if (GlobalModule.TodaysBetfairRaces[nRace].AutoAdvanced == false && GlobalModule.TodaysBetfairRaces[nRace].AutoClosed == false)
                                {
                                    // Races that were auto-advanced or auto-closed keep their own
                                    // reason text and are not overwritten.
                                    GlobalModule.TodaysBetfairRaces[nRace].NoBetReason = "Monitoring";
                                }
                                
                                // Status dependent processing
                                switch (raceStatus)
                                {
                                    // The ProcessingClosure flag stops a closure that is already
                                    // running from being started a second time.
                                    case TBEMarketStatus.CLOSED:
                                        // Disable monitoring
                                        if (GlobalModule.TodaysBetfairRaces[nRace].ProcessingClosure == false)
                                        {
                                            ProcessClosedMarket(nRace, ref timeNowUTC);
                                        }
                                        break;
                                    case TBEMarketStatus.ACTIVE:
                                        // raceDelay is passed as the in-play argument.
                                        // ProcessActiveMarket treats a delay of zero as not in
                                        // play.
                                        ProcessActiveMarket(sport, nRace, nPlaceRace, raceStatus, raceDelay, ref timeNowUTC, ref timeToStart, ref raceMonitoring);
                                        break;
                                    case TBEMarketStatus.SUSPENDED:
                                        // Disable monitoring between the suspended and closed stage
                                        if (GlobalModule.TodaysBetfairRaces[nRace].ProcessingSuspension == false)
                                        {
                                            ProcessSuspendedMarket(sport, nRace, nPlaceRace, ref timeNowUTC, ref raceTimeSuspended, raceMonitored);
                                        }
                                        break;
                                    default:
                                        GlobalModule.TodaysBetfairRaces[nRace].NoBetReason = String.Format("Unknown race status: {0}", raceStatus);
                                        break;
                                }

                                // If betUpdate is true then update the system log and race card bet data
                                if (GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus == 1)	// signal
                                {
                                    UpdatePlacedBets(nRace);
                                    GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus = 2; // race complete
                                }

                                //ensure that the race being monitored is displayed
                                if (GlobalModule.TodaysBetfairRaces[nRace].AutoAdvanced == false && GlobalModule.TodaysBetfairRaces[nRace].AutoClosed == false)
                                {
                                    // This is set after the status processing, so a race shown as
                                    // Monitored has been through this tick's work.
                                    GlobalModule.TodaysBetfairRaces[nRace].NoBetReason = "Monitored";
                                }
                            }
                        }
                        else
                        {
                            // Check for missing runners
                            GlobalModule.TodaysBetfairRaces[nRace].NoBetReason = "Runners not loaded";

                            // An active race with no runners is reloaded every tick until the
                            // runners appear or the race closes.
                            if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus == TBEMarketStatus.ACTIVE)
                            {
                                // Force a re-load here to see if it closes, or if the runners are present
                                GetSingleMarket(nRace);
                                
                                // Check if the race is closed now and not already processed
                                if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus == TBEMarketStatus.CLOSED && GlobalModule.TodaysBetfairRaces[nRace].ProcessingClosure == false)
                                {
                                    ProcessClosedMarket(nRace, ref timeNowUTC);
                                }
                            }
                            else
                            {
                                if (GlobalModule.LogErrors == true)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, String.Format("{0},No loaded runners detected", nRace));
                                }

                                // For races that are not active, the reload is retried only while
                                // fewer than two runner-load attempts have been made.
                                if (GlobalModule.TodaysBetfairRaces[nRace].LoadRunnersAttempts < 2)
                                {
                                    // Force a re-try if Betfair data load failed
                                    GetSingleMarket(nRace);

                                    // Check if the race is closed now and not already processed
                                    if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus == TBEMarketStatus.CLOSED && GlobalModule.TodaysBetfairRaces[nRace].ProcessingClosure == false)
                                    {
                                        ProcessClosedMarket(nRace, ref timeNowUTC);
                                    }
                                }
                            }
                        }

                        // Update the debug panel as required
                        UpdateDebugInfo(nRace);
                    }
                }

                // Update status labels as required
                int NumMonitoredMarkets = GetNumberOfMonitoredMarkets();

                if (GlobalModule.LoadRunners == true)
                {
                    UpdateStatusCaption("Loading runners...", true);
                }
                else if (NumMonitoredMarkets == 0)
                {
                    UpdateStatusCaption("Waiting for next race...", false);
                }
                else if (NumMonitoredMarkets == 1)
                {
                    UpdateStatusCaption("Monitoring 1 market...", false);
                }
                else
                {
                    UpdateStatusCaption(String.Format("Monitoring {0} markets...", NumMonitoredMarkets), false);
                }

                // This caption is written after the monitoring one, so it wins whenever no active
                // markets remain.
                if (GetNumberOfActiveMarkets() == 0)
                {
                    UpdateStatusCaption("No more races", false);
                }
            }
            catch (Exception ex)
            {
                Utils.LogException("Error in timTicker", ex);
            }
            finally
            {
                // All done - re-enable the control to allow next tick event
                timTicker.Enabled = true;
            }

            // These lines sit outside the try block, so they still run when the work above throws.
            // RefreshRaceGrids is called here at most once per tick, and only after something set
            // displayMarkets.
            if (GlobalModule.displayMarkets)
            {
                RefreshRaceGrids();
                GlobalModule.displayMarkets = false;
            }

            // Check for shut-down
            if (GetNumberOfActiveMarkets() == 0 && GetNumberOfUnsettledMarkets(false) == 0 && GlobalModule.ShutdownPC == true)
            {
                DisplayError("Shutting down PC...", 5);
                Process.Start("ShutDown", "/s");
                timTicker.Enabled = false;
                timSnapshot.Enabled = false;
                Close();
            }
        }

        /// <summary>
        /// Moves a racecard to a completed state by removing them from the left hand side and discarding any selections
        /// </summary>
        /// <param name="nRace">race icon</param>
        /// <param name="timeNowUTC">UTC Current Time</param>
        private void AutoAdvanceMarket(int nRace, DateTime timeNowUTC)
        {
            // The AutoAdvanced flag makes later ticks skip ProcessActiveMarket for this race and
            // keeps its reason text from being overwritten.
            GlobalModule.TodaysBetfairRaces[nRace].AutoAdvanced = true;
            GlobalModule.TodaysBetfairRaces[nRace].NoBetReason = "Race discarded as it had not started within the specified time";
            GlobalModule.TodaysBetfairRaces[nRace].Commentary = "Race discarded as it had not started within the specified time";

            ForceRaceClosure(nRace, timeNowUTC);
            // Post results to the selections page and the alert log
            UpdateRaceCommentary(nRace);
        }

        /// <summary>
        /// Moves a racecard to a completed state by removing them from the left hand side
        /// </summary>
        /// <param name="nRace">race icon</param>
        /// <param name="timeNowUTC">UTC Current Time</param>
        private void AutoCloseMarket(int nRace, DateTime timeNowUTC)
        {
            // The AutoClosed flag has the same effect as AutoAdvanced on later ticks. Unlike
            // AutoAdvanceMarket, this method does not set NoBetReason.
            GlobalModule.TodaysBetfairRaces[nRace].AutoClosed = true;
            GlobalModule.TodaysBetfairRaces[nRace].Commentary = "Race auto-closed as it had not closed on Betfair within the specified time";

            ForceRaceClosure(nRace, timeNowUTC);
            // Post results to the selections page and the alert log
            UpdateRaceCommentary(nRace);
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// All timers are stopped and monitoring is switched off before the data is reset, so no
        /// tick can run against data that is half rolled over.
        /// </summary>
        private void RolloverToNewDay(DateTime loadDate)
        {
            // The races and runners are dumped before any reset, while they still hold the
            // previous day's data.
            Utils.DumpRaces(true);
            Utils.DumpRunners(true);
            GlobalModule.monitorMarkets = false;
            timTicker.Enabled = false;
            timSnapshot.Enabled = false;
            timOnePerMin.Enabled = false;
            timOnePerSec.Enabled = false;
            timLoadMarkets.Enabled = false;
            slCourseData.Visibility = BarItemVisibility.Never;
            slHorseData.Visibility = BarItemVisibility.Never;
            slRaceData.Visibility = BarItemVisibility.Never;

            // Store the last known settings
            StoreLastKnownSettings();

            // Save settings to disk
            if (GlobalModule.AutoSaveSettings == true)
            {
                SaveLastKnownSettingsToDisk();
            }

            // Flush the global log manually
            Utils.FlushGlobalLog();

            // Create new log files for the new day
            InitialiseLoggers(loadDate);
            // The new log files are named for loadDate, which the caller has already set to the
            // new day.
            InitialiseSystemLoggers(loadDate);

            GlobalModule.DisablePulse = Utils.GeAccountPulseValue(GlobalModule.userName, null);

            // Note that the current date has changed
            if (GlobalModule.sessionToken != String.Empty)
            {
                // Force update of MariaDB stakings
                ResetMariaStakes();

                // Set forced reloaad to get a fresh list of runners on session rollover
                if (GlobalModule.bettingSystems != null)
                {
                    for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
                    {
                        // LoadFirstRace makes each betting system reload its runners on the first
                        // race of the new session.
                        GlobalModule.bettingSystems[i].Parameters.LoadFirstRace = true;
                    }
                }
                // Reset P/L for in-play markets
                ResetPL(true);
                // Reset per-form fixed stake counts
                ResetSessionCounts();
                // Reset individual stakes accordingly
                ResetStakes();
                // Clear waiting for result flags
                ResetAwaitingResult();

                Utils.LogDebug(GlobalModule.DebugLog, String.Format("StartNewSession called at {0:yyyy-MM-dd HH:mm:ss}. LoadDate is {1:yyyy-MM-dd}", DateTime.Now, loadDate));
                // StartNewSession runs after every reset above, so it begins from cleared stakes,
                // P/L and flags.
                StartNewSession(loadDate);

                AutoClearData(GlobalModule.AutoClearData);
            }
            else
            {
                // We want to continue monitoring in this circumstance

                timTicker.Enabled = true;
                timSnapshot.Enabled = true;
                timOnePerMin.Enabled = true;
                timOnePerSec.Enabled = true;
                timLoadMarkets.Enabled = true;
            }
        }
        private void GetGreyhoundResults()
        {
            // Both times use local DateTime.Now, so the difference is consistent. For example,
            // with a threshold of 60, a fetch runs at most once a minute.
            TimeSpan timeSinceLastUpdate = DateTime.Now.Subtract(GlobalModule.DogResultsLastRetrieved);

            // The IsBusy check keeps a second fetch from starting while one is still running. The
            // timestamp is recorded only when a fetch is actually started.
            if (timeSinceLastUpdate.TotalSeconds >= GlobalModule.DogResultsRefreshThreshold && !bwDogResults.IsBusy)
            {
                bwDogResults.RunWorkerAsync();
                GlobalModule.DogResultsLastRetrieved = DateTime.Now;
            }
        }
        /// <summary>
        /// raceInPlay is the market's in-play delay. Zero means the race is not in play, and any
        /// other value means it is.
        /// </summary>
        private void ProcessActiveMarket(int sport, int nRace, int nPlaceRace, TBEMarketStatus raceStatus, int raceInPlay, 
            ref DateTime timeNowUTC, ref TimeSpan timeSinceStart, ref bool monitoringRace)
        {
            // if AutoAdvanced or AutoClosed, there is nothing left to do
            if (GlobalModule.TodaysBetfairRaces[nRace].AutoAdvanced == true || GlobalModule.TodaysBetfairRaces[nRace].AutoClosed == true)
            {
                return;
            }

            // Race is active (not in play or closed)
            GlobalModule.TodaysBetfairRaces[nRace].TimeSuspended = nullDate;  // Force this value as market is now active
            GlobalModule.TodaysBetfairRaces[nRace].TimeClosed = nullDate;     // Ensure it has been reset as market is not closed

            // A race is registered for status tracking only once.
            if (GlobalModule.RaceStatusList.GetRaceIndex(GlobalModule.TodaysBetfairRaces[nRace].DetailsID) < 0)
            {
                MonitorRaceStatus(GlobalModule.TodaysBetfairRaces[nRace].DetailsID, true);
            }

            // Check for in-play stuff first
            if (raceInPlay == 0)
            {
                // A race that reports no delay after going in play has its in-play time cleared
                // and is treated as not started again.
                if (Utils.IsBlank(GlobalModule.TodaysBetfairRaces[nRace].TimeWentInPlay) == false && GlobalModule.LogErrors == true)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, String.Format("{0},TimeInPlay has been reset!", nRace));
                }
                GlobalModule.TodaysBetfairRaces[nRace].TimeWentInPlay = nullDate;

				// Set the HasBeenInPlay variable to false incase of premature closer and reopening of a race
				GlobalModule.TodaysBetfairRaces[nRace].HasBeenInPlay = false;

                // The queue string has the form exchange|market|-1|0|1.00, with the last field
                // formatted to two decimals.
                QueueMarket(String.Format("{0}|{1}|-1|0|{2:F2}", GlobalModule.TodaysBetfairRaces[nRace].ExchangeID, GlobalModule.TodaysBetfairRaces[nRace].MarketID, 1.0));
            }
            else
            {                
                UpdateLiveOdds(nRace);
                // The associated race's odds are refreshed as well, but only when one exists
                // (index 0 or above).
                if (GlobalModule.TodaysBetfairRaces[nRace].AssocRaceNo >= 0)
                {
                    UpdateLiveOdds(GlobalModule.TodaysBetfairRaces[nRace].AssocRaceNo);
                }

                QueueInPlayMarket(String.Format("{0}|{1}|-1|0|{2:F2}", GlobalModule.TodaysBetfairRaces[nRace].ExchangeID, GlobalModule.TodaysBetfairRaces[nRace].MarketID, 1.0));
                
                // Only the first in-play tick records the time, plays the sound and sets the
                // flags. Later ticks leave TimeWentInPlay unchanged.
                if (GlobalModule.TodaysBetfairRaces[nRace].TimeWentInPlay <= nullDate)
                {
                    if (GlobalModule.LogErrors == true)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, String.Format("{0},Race marked as InPlay at {1:HH:mm:ss.fff}", nRace,timeNowUTC));
                    }
                    GlobalModule.TodaysBetfairRaces[nRace].TimeWentInPlay = timeNowUTC;
                    
                    // Play in-play sound as required
                    if (GlobalModule.PlayInPlaySound == true && InPlaySound != null)
                    {
                        try
                        {
                            InPlaySound.Play();
                        }
                        catch
                        {
                        }
                    }

                    // Note that the market did not go through a suspension if going straight in-play
                    if (GlobalModule.TodaysBetfairRaces[nRace].TimeSuspended <= nullDate)
                    {
                        GlobalModule.TodaysBetfairRaces[nRace].TimeSuspended = timeNowUTC;
                    }

                    // Ensure that the recalc flags are correctly set, as we will be looking for results flags
                    // as part of the repaint for in-play races
                    SetAwaitingResultsFlags(nRace);
                }

                // Clearing the request flag allows live odds to be requested again later in the
                // race.
                GlobalModule.TodaysBetfairRaces[nRace].SLOddsRequested = 0;	// Allow updates later in the race

                // Only mark the race as having been in play once betUpdateThreshold seconds have passed since it went in-play
                TimeSpan timeSince = timeNowUTC.Subtract(GlobalModule.TodaysBetfairRaces[nRace].TimeWentInPlay);

                // For example, with a threshold of 5, a race that went in play at 14:00:00 counts
                // as having been in play from 14:00:05. MaxInPlay auto-close depends on this flag.
                if (timeSince.TotalSeconds >= GlobalModule.betUpdateThreshold)
                {
                    if (GlobalModule.LogErrors == true && GlobalModule.TodaysBetfairRaces[nRace].HasBeenInPlay == false)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, String.Format("{0},Race marked as having been in play at {1:HH:mm:ss.fff}",nRace, timeNowUTC));
                    }
                    GlobalModule.TodaysBetfairRaces[nRace].HasBeenInPlay = true;
                    SetInPlayFlags(nRace, true);
                }
            }

            // A pending rollover stops new races from starting monitoring.
            if (monitoringRace == false && GlobalModule.WaitingForRollover == false)
            {
                if (sport == 1 && timeSinceStart.TotalMinutes <= GlobalModule.StartHorseMonitoring ||
                        sport == 2 && timeSinceStart.TotalMinutes <= GlobalModule.StartDogMonitoring)
                {
                    // The ref flag is updated as well, so the price and odds steps below act in
                    // this same tick.
                    monitoringRace = true;
                    GlobalModule.TodaysBetfairRaces[nRace].Monitoring = true;
                    GlobalModule.TodaysBetfairRaces[nRace].HasBeenMonitored = true;

                    QueueSingleMarket(nRace);
                    QueueMarket(String.Format("{0}|{1}|-1|0|{2:F2}", GlobalModule.TodaysBetfairRaces[nRace].ExchangeID, GlobalModule.TodaysBetfairRaces[nRace].MarketID, 1.0));
                    SetMonitoringFlags(nRace, true);
                    GlobalModule.displayMarkets = true;

                    // Play monitoring sound as required
                    if (GlobalModule.PlayMonitoringSound == true && MonitoringSound != null)
                    {
                        try
                        {
                            MonitoringSound.Play();
                        }
                        catch
                        {
                        }
                    }
                }
            }
                
            // if we have price data on the race
            if (monitoringRace == true && GlobalModule.TodaysBetfairRaces[nRace].PriceData != null)
            {
                DetermineMarketPrices(nRace, 0, 0, 1);
            }
            
            // Update nearly live odds if we are due an update and are allowed to
            // Only check odds for HORSE racing
            TimeSpan raceFramework = timeNowUTC.Subtract(GlobalModule.TodaysBetfairRaces[nRace].TimeLiveOddsRefreshed);

            if (sport == 1)
            {
                if (monitoringRace == true && GlobalModule.useLiveOdds == true && GlobalModule.TodaysBetfairRaces[nRace].InPlayDelay == 0)
                {
                    // Ensure this is a UK or Irish Race
                    if (GlobalModule.TodaysBetfairRaces[nRace].Country == 1 || GlobalModule.TodaysBetfairRaces[nRace].Country == 2)
                    {
                        // A fetch runs only when not in play, once the refresh period has passed,
                        // with no odds hiatus, a comms problem count of zero or above, and no
                        // request already pending.
                        if (raceInPlay == 0 && raceFramework.TotalSeconds > GlobalModule.LiveOddsPeriod && 
                            GlobalModule.SLCommsProblemCount > -1 && GlobalModule.SLOddsHiatus == false &&
                            GlobalModule.TodaysBetfairRaces[nRace].SLOddsRequested == 0)	// live odds allowable?
                        {
                            // The refresh time is stamped before the fetch, so a fetch that fails
                            // is not retried until the next period.
                            GlobalModule.TodaysBetfairRaces[nRace].TimeLiveOddsRefreshed = DateTime.Now.ToUniversalTime();

                            // MarketType 1 always fetches its own odds and going. Other types try
                            // first to reuse the associated race's odds.
                            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 1)
                            {
                                GetTracksideOdds(nRace);

                                // This is a suitale point to check the level of track bias if any
                                GetLiveGoing(nRace);
                            }
                            else if (GlobalModule.TodaysBetfairRaces[nRace].AssocRaceNo >= 0)
                            {
                                // First see if we can copy track odds from the main market race
                                if (CheckRaceHasLiveOdds(GlobalModule.TodaysBetfairRaces[GlobalModule.TodaysBetfairRaces[nRace].AssocRaceNo]) == true)
                                {
                                    CopyLiveOdds(nRace, GlobalModule.TodaysBetfairRaces[nRace].AssocRaceNo);

                                    // Ensure that this race has the correct going
                                    GlobalModule.TodaysBetfairRaces[nRace].Going =
                                        GlobalModule.TodaysBetfairRaces[GlobalModule.TodaysBetfairRaces[nRace].AssocRaceNo].Going;
                                }
                                else
                                {
                                    GetTracksideOdds(nRace);
                                    GetLiveGoing(nRace);
                                }
                            }
                            else
                            {
                                GetTracksideOdds(nRace);
                                GetLiveGoing(nRace);
                            }
                        }
                    }
                }
            }

            // Look for any interesting market trades
            if (sport == 1)
            {
                CheckHorseSelections(nRace, nPlaceRace, timeSinceStart, raceStatus, raceInPlay);
            }
            else if (sport == 2)
            {
                CheckDogSelections(nRace, nPlaceRace, timeSinceStart, raceStatus, raceInPlay);
            }

            // Update fields and data required
            RefreshRaceGrids();
        }

        private void CopyLiveOdds(int nRace, int nAssocRace)
        {
            // Runners are matched by SelectionID. A runner of nRace with no match in nAssocRace
            // keeps the odds it already has.
            for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nAssocRace].Runners.Length; i++)
            {
                int horseLine = GetRunnerIndexByID(nRace, GlobalModule.TodaysBetfairRaces[nAssocRace].Runners[i].SelectionID);

                if (horseLine >= 0)
                {
                    GlobalModule.TodaysBetfairRaces[nRace].Runners[horseLine].TracksideOdds = GlobalModule.TodaysBetfairRaces[nAssocRace].Runners[i].TracksideOdds;
                    GlobalModule.TodaysBetfairRaces[nRace].Runners[horseLine].SLBookieOdds = GlobalModule.TodaysBetfairRaces[nAssocRace].Runners[i].SLBookieOdds;
                }
            }
        }
        
        /// <summary>
        /// This returns true as soon as one runner has trackside or bookie odds between 1.01 and
        /// 1000 inclusive, ignoring NaN. For example, 1.005 and 1500 do not count, while 2.5 does.
        /// A null race, null runners or an empty runner list gives false.
        /// </summary>
        private bool CheckRaceHasLiveOdds(MIVEFEN.Data.BetfairRaces theRace)
        {
            Boolean retValue = false;

            // Check to see if any odds are available e.g. Betfred may not be available and return zero values
            if (theRace == null || theRace.Runners == null || theRace.Runners.Length == 0)
            {
                return retValue;
            }

            for (int i = 0; retValue == false && i < theRace.Runners.Length; i++)
            {
                if (double.IsNaN(theRace.Runners[i].TracksideOdds) == false && theRace.Runners[i].TracksideOdds >= 1.01 && theRace.Runners[i].TracksideOdds <= 1000.0)
                {
                    retValue = true;
                }
                else if (double.IsNaN(theRace.Runners[i].SLBookieOdds) == false && theRace.Runners[i].SLBookieOdds >= 1.01 && theRace.Runners[i].SLBookieOdds <= 1000.0)
                {
                    retValue = true;
                }
            }
            
            return retValue;
        }
        
        #endregion

    }
}

/*
 * Runs the main form's background jobs and the handlers that start them or act on their results,
 * with all shared state held in static GlobalModule fields. The worker methods merge result feeds
 * into lists keyed by market ID, synchronise the clock against a chain of time servers, and fetch
 * cleared and settled bets for one race. The matching completion handlers then turn those results
 * into race statuses on the UI thread. GlobalModule.RetrievingResult names the race passed from
 * the settled-bets worker to its completion handler, and timLoadRaces and the race loader's
 * completion handler take turns to chain race loads. Menu handlers cover day rollover, reload,
 * export of selections, update checks and activation.
 */
#region Usings

using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using HtmlAgilityPack;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MIVEFEN.Data;
using TBEInterfaces;
using Newtonsoft.Json;
using PelmeLin;

#endregion
namespace SyveVo
{
    public partial class MainForm : XtraForm
    {
        #region Methods

        /// <summary>
        /// Runs after the race loader for the sport and country held in GlobalModule. Sport 1 picks
        /// the horse status fields and sport 2 the dog ones; countries are single-bit codes (1, 2,
        /// 4, 8, 16, 32, 64). A load marks the race status as 2, and the place status is moved to 2
        /// only when it is already above 0. When NoSession is set the statuses are left as they
        /// were so the load is retried. A sport or country with no case still reaches
        /// CheckNoSession and the timer restart below.
        /// </summary>
        private void bwRaceLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            switch (GlobalModule.LoadRacesForSport)
            {
                // Horse racing, chosen by country code.
                case 1:
                    switch (GlobalModule.LoadRacesForCountry)
                    {
                        case 1:
                            if (!GlobalModule.NoSession)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: UK races loaded");

                                GlobalModule.HorseUKRaceStatus = 2;

                                if (GlobalModule.HorseUKPlaceStatus > 0)
                                {
                                    GlobalModule.HorseUKPlaceStatus = 2;
                                }
                            }
                            else
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: UK races - no session detected. Forcing reload");
                            }
                            break;
                        case 2:
                            if (!GlobalModule.NoSession)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: IRE races loaded");

                                GlobalModule.HorseIRERaceStatus = 2;
                                if (GlobalModule.HorseIREPlaceStatus > 0)
                                {
                                    GlobalModule.HorseIREPlaceStatus = 2;
                                }
                            }
                            else
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: IRE races - no session detected. Forcing reload");
                            }
                            break;
                        case 4:
                            if (!GlobalModule.NoSession)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: USA races loaded");

                                GlobalModule.HorseUSARaceStatus = 2;

                                if (GlobalModule.HorseUSAPlaceStatus > 0)
                                {
                                    GlobalModule.HorseUSAPlaceStatus = 2;
                                }
                            }
                            else
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: USA races - no session detected. Forcing reload");
                            }
                            break;
                        case 8:
                            if (!GlobalModule.NoSession)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: RSA races loaded");

                                GlobalModule.HorseRSARaceStatus = 2;

                                if (GlobalModule.HorseRSAPlaceStatus > 0)
                                {
                                    GlobalModule.HorseRSAPlaceStatus = 2;
                                }
                            }
                            else
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: RSA races - no session detected. Forcing reload");
                            }
                            break;
                        case 16:
                            if (!GlobalModule.NoSession)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: AUS races loaded");

                                GlobalModule.HorseAUSRaceStatus = 2;
                                if (GlobalModule.HorseAUSPlaceStatus > 0)
                                {
                                    GlobalModule.HorseAUSPlaceStatus = 2;
                                }
                            }
                            else
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: AUS races - no session detected. Forcing reload");
                            }
                            break;
                        case 32:
                            if (!GlobalModule.NoSession)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: NZL races loaded");

                                GlobalModule.HorseNZRaceStatus = 2;
                                if (GlobalModule.HorseNZPlaceStatus > 0)
                                {
                                    GlobalModule.HorseNZPlaceStatus = 2;
                                }
                            }
                            else
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: NZL races - no session detected. Forcing reload");
                            }
                            break;
                        case 64:
                            if (!GlobalModule.NoSession)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: UAE races loaded");

                                GlobalModule.HorseUAERaceStatus = 2;
                                if (GlobalModule.HorseUAEPlaceStatus > 0)
                                {
                                    GlobalModule.HorseUAEPlaceStatus = 2;
                                }
                            }
                            else
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: UAE races - no session detected. Forcing reload");
                            }
                            break;
                    }
                    break;
                // Dog racing, which has cases only for country codes 1 and 16.
                case 2:
                    switch (GlobalModule.LoadRacesForCountry)
                    {
                        case 1:
                            if (!GlobalModule.NoSession)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: UK dog races loaded");

                                GlobalModule.DogUKRaceStatus = 2;

                                if (GlobalModule.DogUKPlaceStatus > 0)
                                {
                                    GlobalModule.DogUKPlaceStatus = 2;
                                }
                            }
                            else
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: UK dog races - no session detected. Forcing reload");
                            }
                            break;
                        case 16:
                            if (!GlobalModule.NoSession)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: AUS dog races loaded");

                                GlobalModule.DogAUSRaceStatus = 2;

                                if (GlobalModule.DogAUSPlaceStatus > 0)
                                {
                                    GlobalModule.DogAUSPlaceStatus = 2;
                                }
                            }
                            else
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, "RL: AUS dog races - no session detected. Forcing reload");
                            }
                            break;
                    }
                    break;
            }

            // Runs for every sport and country, whether or not the load succeeded.
            CheckNoSession();

            // Restarts the load timer, whose tick disables it again before the next load starts.
            // The loader and the timer therefore run one after the other and never overlap.
            timLoadRaces.Enabled = true;
        }

        private void picLogo_Click(object sender, EventArgs e)
        {

        }

        private void slLiveComms_ItemClick(object sender, ItemClickEventArgs e)
        {
            UseLiveOdds();
        }

        /// <summary>
        /// Reads the results feed and merges each item into ausResults by MarketID. An existing key
        /// is overwritten in place, so a later feed replaces an earlier result for the same market.
        /// When ReadFeed returns null, the merge is skipped and ausResults keeps its old entries.
        /// </summary>
        private void bwAusResults_DoWork(object sender, DoWorkEventArgs e)
        {
            GlobalModule.AusRSSItems.Clear();
            string AusResultsXML;
            // ReadFeed also hands back the raw XML, which is kept in AusResultsXML beside the
            // parsed items.
            GlobalModule.AusRSSItems = GlobalModule.AusRSSFeed.ReadFeed(GlobalModule.AusRSSFeedURL, out AusResultsXML);
            GlobalModule.AusResultsXML = AusResultsXML;

            if (GlobalModule.AusRSSItems != null)
            {
                for (int n = 0; n < GlobalModule.AusRSSItems.Count; n++)
                {
                    int point = GlobalModule.ausResults.IndexOfKey(GlobalModule.AusRSSItems[n].MarketID);

                    // IndexOfKey returns a negative value for a market not yet present, so the
                    // result is added. Otherwise SetByIndex replaces the value and keeps the key.
                    if (point >= 0)
                    {
                        GlobalModule.ausResults.SetByIndex(point, GlobalModule.AusRSSItems[n]);
                    }
                    else
                    {
                        GlobalModule.ausResults.Add(GlobalModule.AusRSSItems[n].MarketID, GlobalModule.AusRSSItems[n]);
                    }
                }
            }
        }

        /// <summary>
        /// Same merge as the results feed above, applied to the second feed. Items are upserted
        /// into BHAResults by MarketID, and the raw XML is stored in BHAResultsXML.
        /// </summary>
        private void bwBHAResults_DoWork(object sender, DoWorkEventArgs e)
        {
            GlobalModule.rssBHAItems.Clear();
            string BHAResultsXML;
            GlobalModule.rssBHAItems = GlobalModule.BHARSSFeed.ReadFeed(GlobalModule.BHARSSFeedURL, out BHAResultsXML);
            GlobalModule.BHAResultsXML = BHAResultsXML;

            if (GlobalModule.rssBHAItems != null)
            {
                for (int n = 0; n < GlobalModule.rssBHAItems.Count; n++)
                {
                    int point = GlobalModule.BHAResults.IndexOfKey(GlobalModule.rssBHAItems[n].MarketID);

                    if (point >= 0)
                    {
                        GlobalModule.BHAResults.SetByIndex(point, GlobalModule.rssBHAItems[n]);
                    }
                    else
                    {
                        GlobalModule.BHAResults.Add(GlobalModule.rssBHAItems[n].MarketID, GlobalModule.rssBHAItems[n]);
                    }
                }
            }
        }

        /// <summary>
        /// Any exception from RecordPulse is caught here and only its message is logged, so the
        /// worker ends without an error result.
        /// </summary>
        private void bwRecordPulse_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Utils.RecordPulse();
            }
            catch (Exception ex)
            {
                Utils.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Tries up to four time servers in turn, and stops at the first one whose sync returns 0.
        /// Each server name comes from the TimeServer1 to TimeServer4 settings, with a built-in
        /// name used when a setting is absent.
        /// </summary>
        private void bwClockSync_DoWork(object sender, DoWorkEventArgs e)
        {
            int timeSyncRet = SyncClockWithServer(ConfigurationManager.AppSettings["TimeServer1"] ?? "ntp1.pipex.net");

            if (timeSyncRet < 0)
            {
                timeSyncRet = SyncClockWithServer(ConfigurationManager.AppSettings["TimeServer2"] ?? "chimera.csx.cam.ac.uk");
            }
            if (timeSyncRet < 0)
            {
                timeSyncRet = SyncClockWithServer(ConfigurationManager.AppSettings["TimeServer3"] ?? "dire.bris.ac.uk");
            }
            if (timeSyncRet < 0)
            {
                timeSyncRet = SyncClockWithServer(ConfigurationManager.AppSettings["TimeServer4"] ?? "ntp.maths.tcd.ie");
            }

        }

        /// <summary>
        /// Measures the local clock against timeServer and records the outcome in
        /// ClockLastSyncedAt. The method returns -1 only when an exception is thrown and 0
        /// otherwise, so a large unadjusted difference still counts as success for the server
        /// chain.
        /// </summary>
        private int SyncClockWithServer(string timeServer)
        {
            int ret = 0;
            try
            {
                GlobalModule.ClockLastSyncAttempt = DateTime.Now;

                // The offset is in milliseconds. For example, -1500 against a ClockWarning
                // of 1000 goes into the adjustment branch; 400 goes straight to the plain success
                // branch.
                GlobalModule.ClockDifference = (Utils.GetNetworkTime(timeServer) - DateTime.Now).TotalMilliseconds;
                // The difference is the server time minus local time, so a positive value means
                // the local clock is behind.
                Utils.LogDebug(GlobalModule.DebugLog, string.Format("Clock Sync - Server:{0} Local time difference {1} milliseconds", timeServer, GlobalModule.ClockDifference));

                // Convert.ToInt32 rounds to the nearest integer. A difference of 1000.6 ms
                // therefore counts as 1001, which is above a ClockWarning of 1000. A forced resync
                // skips the threshold entirely.
                if (GlobalModule.ForceClockResync || Convert.ToInt32(Math.Abs(GlobalModule.ClockDifference)) > GlobalModule.ClockWarning)
                {
                    // Unless the resync is forced, a difference above 30000 ms is never applied to
                    // the clock. For example, 45000 ms is logged, and ClockLastSyncedAt is set
                    // from futureDate instead.
                    if (!GlobalModule.ForceClockResync && (int)Math.Abs(GlobalModule.ClockDifference) > 30000)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("Clock Sync - Time difference ({0}) too great. Resync disabled", GlobalModule.ClockDifference));
                        GlobalModule.ClockLastSyncedAt = Convert.ToDateTime(futureDate);
                    }
                    else if (!GlobalModule.WIN8)
                    {
                        // Shifts the system clock by the measured difference, then queries the
                        // same server again to check the result. If the new difference is still
                        // above ClockWarning, the sync is marked unsuccessful with nullDate.
                        Utils.SetTime(GlobalModule.ClockDifference);
                        GlobalModule.ClockDifference = (Utils.GetNetworkTime(timeServer) - DateTime.Now).TotalMilliseconds;
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("Clock Sync - Resync - Server:{0} Local time difference {1} milliseconds", timeServer, GlobalModule.ClockDifference));

                        if ((int)Math.Abs(GlobalModule.ClockDifference) > GlobalModule.ClockWarning)
                        {
                            GlobalModule.ClockLastSyncedAt = nullDate;
                        }
                        else
                        {
                            GlobalModule.ClockLastSyncedAt = DateTime.Now;
                        }
                    }
                    else
                    {
                        // When WIN8 is set the clock is not adjusted, but the attempt is still
                        // recorded as synced now.
                        Utils.LogDebug(GlobalModule.DebugLog, "Clock Sync - Windows 8 detected. Resync disabled");
                        GlobalModule.ClockLastSyncedAt = DateTime.Now;
                    }
                }
                else
                {
                    GlobalModule.ClockLastSyncedAt = DateTime.Now;
                }
            }
            catch (Exception e)
            {
                Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0} : {1}", timeServer, e.Message));
                GlobalModule.ClockLastSyncedAt = nullDate;
                ret = -1;
            }
            // The force flag is cleared after every attempt, successful or failed. Only the first
            // server in a chain sees a forced resync, unless the flag is set again.
            GlobalModule.ForceClockResync = false;
            return ret;
        }

        /// <summary>
        /// Hides the clock warning and requests a sync with ForceClockResync set. This bypasses
        /// both the ClockWarning threshold and the 30000 ms limit in SyncClockWithServer.
        /// </summary>
        private void slClockWarning_ItemDoubleClick(object sender, ItemClickEventArgs e)
        {
            slClockWarning.Visibility = BarItemVisibility.Never;
            GlobalModule.ForceClockResync = true;
            SyncClock();
        }

        private void labMsgToUser_Click(object sender, EventArgs e)
        {

        }

        private void bwDeleteMessage_DoWork(object sender, DoWorkEventArgs e)
        {
            Utils.DeleteMessage();
        }

        /// <summary>
        /// Reads the dog results feed and upserts each result into DogResults by MarketID. Each
        /// market that arrives is also taken off OutstandingDogResults, so markets still waiting
        /// for a result stay on that list. A null feed result leaves both collections unchanged.
        /// </summary>
        private void bwDogResults_DoWork(object sender, DoWorkEventArgs e)
        {
            GlobalModule.ResultsFromTheDogs.Clear();
            GlobalModule.ResultsFromTheDogs = GlobalModule.TheDogsFeed.ReadFeed();

            if (GlobalModule.ResultsFromTheDogs != null)
            {
                for (int n = 0; n < GlobalModule.ResultsFromTheDogs.Count; n++)
                {
                    int point = GlobalModule.DogResults.IndexOfKey(GlobalModule.ResultsFromTheDogs[n].MarketID);

                    if (point >= 0)
                    {
                        GlobalModule.DogResults.SetByIndex(point, GlobalModule.ResultsFromTheDogs[n]);
                    }
                    else
                    {
                        GlobalModule.DogResults.Add(GlobalModule.ResultsFromTheDogs[n].MarketID, GlobalModule.ResultsFromTheDogs[n]);
                    }

                    if (GlobalModule.OutstandingDogResults.Contains(GlobalModule.ResultsFromTheDogs[n].MarketID))
                    {
                        GlobalModule.OutstandingDogResults.Remove(GlobalModule.ResultsFromTheDogs[n].MarketID);
                        if (GlobalModule.LogErrors)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, string.Format("Market:{0} - Fast dog results returned winner: {1}", GlobalModule.ResultsFromTheDogs[n].MarketID, GlobalModule.ResultsFromTheDogs[n].Winner));
                        }
                    }
                }

            }
        }

        private void bwSingleMarketLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void btnReloadCurrentDay_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Reloading all races will remove the current races from the race grid on all tabs.\n\nAre you sure you want to continue?", "Confirm Reload",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Reloads the day that is already loaded, without changing loadDate.
                RolloverToNewDay(GlobalModule.loadDate);
            }
        }

        private void btnRollover_Click(object sender, EventArgs e)
        {
            // The non-short-circuit | evaluates both sides. The 21:30 restriction applies when UK
            // time is configured or when the local standard time zone is the UK one.
            bool isUKTime = GlobalModule.UseUKTime | (TimeZone.CurrentTimeZone.StandardName == "GMT Standard Time");
            DateTime dateUK = Utils.ConvertToUKTime(DateTime.Now);

            // Comparing zero-padded 24-hour strings orders them by time. For example, "09:15" is
            // less than "21:30", so the rollover is refused, while "22:05" is not less and passes.
            if (isUKTime && dateUK.ToString("HH:mm").CompareTo("21:30") < 0)
            {
                MessageBox.Show("You cannot rollover to a new day before 21:30 UK time", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (MessageBox.Show("Rolling over to a new day will remove the current races from the race grid.\n\nAre you sure you want to continue?", "Confirm Rollover",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Moves loadDate forward one day and keeps its yyyy-MM-dd string form in step
                // before the new day is loaded.
                GlobalModule.loadDate = GlobalModule.loadDate.AddDays(1);
                GlobalModule.loadDateString = GlobalModule.loadDate.ToString("yyyy-MM-dd");

                RolloverToNewDay(GlobalModule.loadDate);
            }
        }

        private void timLoadRaces_Tick(object sender, EventArgs e)
        {
            // Disabled before loading so the timer cannot tick again while the load runs. The race
            // loader's completion handler enables it again.
            timLoadRaces.Enabled = false;

            LoadSpecifiedRaces();
        }

        /// <summary>
        /// Fetches bet updates for the race whose index is in RetrievingResult, where -1 means no
        /// race. The outcome is left in SettledBetError for the completion handler: 0 means cleared
        /// and settled bets were processed, -99 means throttled, error or exception, and other
        /// values come from the fetch methods. Only an exception increments CheckSettledBetsCount.
        /// </summary>
        private void bwSettledBetsLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            int result = 0;
            bool error = false;

            if (GlobalModule.RetrievingResult != -1)
            {
                int n = GlobalModule.RetrievingResult;

                // Reset first so a value left from an earlier run cannot be read as this run's
                // outcome.
                GlobalModule.TodaysBetfairRaces[n].SettledBetError = 0;

                try
                {
                    string thisMarketID = GlobalModule.TodaysBetfairRaces[n].MarketID;
                    List<string> betIDs = new List<string>();
                    List<string> betUpdates = new List<string>();

                    // Fills betIDs and betUpdates with the market's bets, for use by the
                    // cleared-bets request.
                    GetTotalBetsOnMarket(n, ref betIDs, ref betUpdates);

                    TimeSpan timeNow = DateTime.UtcNow.Subtract(GlobalModule.TodaysBetfairRaces[n].TimeSettledBetsRequested);
                    // Throttles requests per race. Only when more than SettledBetRefreshThreshold
                    // seconds have passed since the last request is a new one made and the
                    // timestamp renewed. For example, with a threshold of 30 and a request 12
                    // seconds ago, the result is -99 and nothing is fetched.
                    if (timeNow.TotalSeconds > GlobalModule.SettledBetRefreshThreshold)
                    {
                        GlobalModule.TodaysBetfairRaces[n].TimeSettledBetsRequested = DateTime.UtcNow;

                        result = GetClearedBetUpdates(n, betIDs, betUpdates, out error);

                        if (!error)
                        {
                            UpdateBetStatuses(n);

                            if (result >= 0)
                            {
                                // A positive result from GetClearedBetUpdates plays the
                                // matched-bet sound, if it is enabled and loaded. Any error from
                                // playback is ignored.
                                if (result > 0)
                                {
                                    if (GlobalModule.PlayMatchedBetSound && GlobalModule.MatchedBetSound != null)
                                    {
                                        try
                                        {
                                            MatchedBetSound.Play();
                                        }
                                        catch { }
                                    }
                                }

                                UpdatePlacedBets(n);

                                // Settled bets are rebuilt only after the bet statuses and placed
                                // bets have been updated from the cleared data.
                                result = GetSettledBetUpdates(n, thisMarketID);

                                if (result >= 0)
                                {
                                    GlobalModule.TodaysBetfairRaces[n].BetUpdateStatus = 3;
                                    GlobalModule.TodaysBetfairRaces[n].Commentary = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            result = -99;
                        }
                    }
                    else
                    {
                        result = -99;
                    }
                }
                catch (Exception ex)
                {
                    Utils.LogException(string.Format("Error in GetSettledBetsUpdates ({0})", n), ex);
                    result = -99;
                    // Counts failed attempts. Once the count reaches 300, the completion handler
                    // stops further retries for this race.
                    GlobalModule.TodaysBetfairRaces[n].CheckSettledBetsCount++;

                }
                GlobalModule.TodaysBetfairRaces[n].SettledBetError = result;
            }
        }

        /// <summary>
        /// Runs on the UI thread after the settled-bets worker and acts on its SettledBetError. A
        /// value of 0 finalises the race; any other value leaves the race open for another attempt
        /// unless the failure count has reached 300. RetrievingResult is reset to -1 in every case,
        /// which frees the slot for the next race.
        /// </summary>
        private void bwSettledBetsLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (GlobalModule.RetrievingResult != -1)
            {
                int thisRace = GlobalModule.RetrievingResult;

                if (GlobalModule.TodaysBetfairRaces[thisRace].SettledBetError == 0)
                {
                    GlobalModule.TodaysBetfairRaces[thisRace].BetUpdateStatus = 3;
                    try
                    {
                        // CheckSettledBets returning true plays the settled-bet sound. An
                        // exception inside this block is logged, and the race is still closed
                        // below.
                        if (CheckSettledBets(thisRace))
                        {
                            if (GlobalModule.PlaySettledBetSound && GlobalModule.SettledBetSound != null)
                            {
                                try
                                {
                                    SettledBetSound.Play();
                                }
                                catch { }
                            }
                        }


                        // Sets bit value 2 in CheckedResults and keeps any other bits already set.
                        GlobalModule.TodaysBetfairRaces[thisRace].CheckedResults |= 2;
                        if (GlobalModule.LogErrors)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},CheckedResults=2", thisRace));
                        }
                        GlobalModule.TodaysBetfairRaces[thisRace].GotSettledMarket = true;
                        GlobalModule.TodaysBetfairRaces[thisRace].GotSettledMarketTime = DateTime.Now.ToUniversalTime();
                    }
                    catch (Exception ex)
                    {
                        Utils.LogException(string.Format("Error in CheckSettledBets({0})", thisRace), ex);
                    }
                    // From here on the race is closed on every path. Its status becomes CLOSED,
                    // the in-play delay goes to 0 and monitoring stops, and then the grids are
                    // redrawn.
                    UpdateRaceLevelResultFlag(thisRace, false, false);

                    if (GlobalModule.TodaysBetfairRaces[thisRace].MarketStatus != TBEMarketStatus.CLOSED)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Changed from status {1} to CLOSED", thisRace, GlobalModule.TodaysBetfairRaces[thisRace].MarketStatus));
                    }
                    GlobalModule.TodaysBetfairRaces[thisRace].MarketStatus = TBEMarketStatus.CLOSED;

                    GlobalModule.TodaysBetfairRaces[thisRace].InPlayDelay = 0;

                    SetRaceStatus(thisRace, TBEMarketStatus.CLOSED, 0);

                    GlobalModule.TodaysBetfairRaces[thisRace].Monitoring = false;

                    SetMonitoringFlags(thisRace, false);

                    RefreshRaceGrids();
                }
                else if (GlobalModule.TodaysBetfairRaces[thisRace].CheckSettledBetsCount >= 300)
                {
                    // Marks the race as finished with bet updates after 300 failed attempts, even
                    // though its settled bets were never processed.
                    GlobalModule.TodaysBetfairRaces[thisRace].BetUpdateStatus = 3;
                }

                GlobalModule.RetrievingResult = -1;
            }
        }

        private void miExportSelections_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Writes to Logs under the application folder, in a file named with loadDate in
            // yyyyMMdd form. Running the export again for the same day overwrites that file.
            using (StreamWriter sw = new StreamWriter(string.Format("{0}\\Logs\\AllSelections_{1:yyyyMMdd}.csv", Application.StartupPath, GlobalModule.loadDate)))
            {
                for (int n = 0; n < GlobalModule.bettingSystems.Length; n++)
                {
                    // Every betting system writes its selections to the same writer, one after
                    // another.
                    GlobalModule.bettingSystems[n].OutputAllSelections(sw);
                }

                sw.Close();
            }
        }

        private void miCheckForUpdates_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckForUpdates())
            {
                MessageBox.Show("A newer version is available.\n\nYou will be prompted to update next time you start-up TheBetEngine", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Deletion failures are ignored, so the update notice is shown either way.
                if (File.Exists(LastUpdateFile))
                {
                    try
                    {
                        File.Delete(LastUpdateFile);
                    }
                    catch
                    {
                    }
                }

            }
            else
            {
                MessageBox.Show("There are no updates available", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns true only when the latest published version is strictly newer than
        /// programVersion. The comparison runs only when GetVersions returns false and supplies
        /// non-null version info. If either string fails to parse as a Version, the result is
        /// false. Version compares each part as a number, so 1.2.10 is newer than 1.2.9, which a
        /// string comparison would get wrong.
        /// </summary>
        private bool CheckForUpdates()
        {
            MIVEFEN.Utils.MIVEFENVersionInfo versionInfo;
            string errorMessageString;

            if (!MIVEFEN.Utils.Utils.GetVersions(out versionInfo, out errorMessageString) && versionInfo != null)
            {
                string currentVersion = Utils.StripAZ(GlobalModule.programVersion);
                string latestVersion = Utils.StripAZ(versionInfo.Latest);

                Version current;
                Version.TryParse(currentVersion, out current);
                Version latest;
                Version.TryParse(latestVersion, out latest);

                if (current != null && latest != null)
                {
                    return (latest.CompareTo(current) > 0);
                }
            }
            return false;
        }

        /// <summary>
        /// Assigns RaceNumber to each of today's races in two passes over slistTodaysRaces. The
        /// first pass numbers races per venue in list order, starting at 1. The second pass
        /// overrides that number wherever the race name starts with a race code. For example, a
        /// venue's third listed race named "R5 1200m" ends up as 5.
        /// </summary>
        private void GetRaceNumbers()
        {
            int iRace;
            Dictionary<string, int> raceCountVenue = new Dictionary<string, int>();
            Dictionary<string, DateTime> lastStartVenue = new Dictionary<string, DateTime>();

            for (int n = 0; n < GlobalModule.slistTodaysRaces.Count; n++)
            {
                iRace = (int)GlobalModule.slistTodaysRaces.GetByIndex(n);
                BetfairRaces race = GlobalModule.TodaysBetfairRaces[iRace];
                if (!raceCountVenue.ContainsKey(race.Venue))
                {
                    raceCountVenue.Add(race.Venue, 1);
                    lastStartVenue.Add(race.Venue, race.UTCStartTime);
                    race.RaceNumber = 1;
                }
                else
                {
                    // The gap is measured from the first race recorded for the venue, because
                    // lastStartVenue is only written when a venue is first seen.
                    TimeSpan timeDiff = race.UTCStartTime.Subtract(lastStartVenue[race.Venue]);

                    if (timeDiff.Minutes >= 120)
                    {
                        raceCountVenue[race.Venue] = 0;
                    }

                    raceCountVenue[race.Venue]++;
                    race.RaceNumber = raceCountVenue[race.Venue];
                }
            }

            for (int n = 0; n < GlobalModule.slistTodaysRaces.Count; n++)
            {
                iRace = (int)GlobalModule.slistTodaysRaces.GetByIndex(n);
                BetfairRaces race = GlobalModule.TodaysBetfairRaces[iRace];
                int nRaceNumber = GetRaceNumberFromDescription(race.Name);
                if (nRaceNumber > 0)
                {
                    race.RaceNumber = nRaceNumber;
                }
            }
        }

        /// <summary>
        /// Reads a race number from the first word of the description, uppercased, and returns 0
        /// when none is found. Longer codes are tested first because "R1" is contained in "R16" and
        /// "R10". For example, "R12" returns 12 rather than 1. Codes above 16 fall through to a
        /// shorter match, so "R17" gives 1. A null description throws, which is caught, and 0 is
        /// returned.
        /// </summary>
        private int GetRaceNumberFromDescription(string raceDescription)
        {
            int retValue = 0;

            try
            {
                string raceNum = raceDescription.Split(' ')[0].Trim().ToUpper();

                if (raceNum.Contains("R16"))
                    retValue = 16;
                else if (raceNum.Contains("R15"))
                    retValue = 15;
                else if (raceNum.Contains("R14"))
                    retValue = 14;
                else if (raceNum.Contains("R13"))
                    retValue = 13;
                else if (raceNum.Contains("R12"))
                    retValue = 12;
                else if (raceNum.Contains("R11"))
                    retValue = 11;
                else if (raceNum.Contains("R10"))
                    retValue = 10;
                else if (raceNum.Contains("R9"))
                    retValue = 9;
                else if (raceNum.Contains("R8"))
                    retValue = 8;
                else if (raceNum.Contains("R7"))
                    retValue = 7;
                else if (raceNum.Contains("R6"))
                    retValue = 6;
                else if (raceNum.Contains("R5"))
                    retValue = 5;
                else if (raceNum.Contains("R4"))
                    retValue = 4;
                else if (raceNum.Contains("R3"))
                    retValue = 3;
                else if (raceNum.Contains("R2"))
                    retValue = 2;
                else if (raceNum.Contains("R1"))
                    retValue = 1;
            }
            catch
            {
                retValue = 0;
            }

            return retValue;
        }

        /// <summary>
        /// Rebuilds SettledBets for the race from its MatchedBets. GetUniqueBetCount sizes the
        /// array and fills settledIDs. Each non-empty ID found among the matched bets is copied to
        /// the same index, and IDs that are empty or not found leave null slots. On every path
        /// shown the return value is 0, so callers treat it as success.
        /// </summary>
        public int GetSettledBetUpdates(int nRace, string MarketID)
        {
            int retValue = 0;
            List<string> settledIDs = new List<string>();

            if (GlobalModule.TodaysBetfairRaces[nRace].MatchedBets != null)
            {
                GlobalModule.TodaysBetfairRaces[nRace].SettledBets = new TBEBet[GetUniqueBetCount(nRace, GlobalModule.TodaysBetfairRaces[nRace].MatchedBets, ref settledIDs)];

                for (int n = 0; n < settledIDs.Count; n++)
                {
                    if (!string.IsNullOrEmpty(settledIDs[n]))
                    {
                        int index = Utils.GetMatchedBetIndex(nRace, settledIDs[n]);
                        if (index >= 0)
                        {
                            GlobalModule.TodaysBetfairRaces[nRace].SettledBets[n] = (TBEBet)GlobalModule.TodaysBetfairRaces[nRace].MatchedBets[index];
                            Utils.LogDebug(GlobalModule.DebugLog, string.Format("GetSettledBetUpdates: Got settled bet {0} - P/L:{1:F2}",
                                GlobalModule.TodaysBetfairRaces[nRace].SettledBets[n].BetId, GlobalModule.TodaysBetfairRaces[nRace].SettledBets[n].ProfitLoss));
                        }
                    }
                }
            }
            return retValue;
        }

        private void labUserName_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The activation dialog is disposed before its result is checked. Cancelling it ends the
        /// whole process with exit code 0.
        /// </summary>
        private void miActivationCode_ItemClick(object sender, ItemClickEventArgs e)
        {
            Activation activationForm = new Activation();

            DialogResult res = activationForm.ShowDialog();
            activationForm.Dispose();

            if (res == DialogResult.Cancel)
                System.Environment.Exit(0);
        }

        private void slBetfairComms_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the status page from the BetfairStatusURL setting, with a built-in address
            // used when the setting is absent.
            Utils.ShowWebPage(ConfigurationManager.AppSettings["BetfairStatusURL"] ?? "https://status.developer.betfair.com/");
        }

        private void gcStatistics_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Control.MousePosition is in screen coordinates, which ShowPopup uses to place
                // the menu at the cursor.
                popupMenu1.ShowPopup(Control.MousePosition);
            }
        }

        /// <summary>
        /// Closes the context menu, then makes every betting system's tab inactive. The handler
        /// below does the same but makes every tab active.
        /// </summary>
        private void miAllInactive_ItemClick(object sender, ItemClickEventArgs e)
        {
            popupMenu1.HidePopup();
            foreach (BettingSystem bettingSystem in GlobalModule.bettingSystems)
            {
                bettingSystem.SetTabInactive();
            }
        }

        private void miAllActive_ItemClick(object sender, ItemClickEventArgs e)
        {
            popupMenu1.HidePopup();
            foreach (BettingSystem bettingSystem in GlobalModule.bettingSystems)
            {
                bettingSystem.SetTabActive();
            }
        }

        private void tpSystem1_Paint(object sender, PaintEventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only during an explicit dispose, never from
            // finalisation. The base form is released in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

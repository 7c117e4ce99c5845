/*
 * Relays form-level events to every configured betting system and runs the day's session and race
 * setup that those systems depend on. Most methods here return at once when
 * GlobalModule.bettingSystems is null and otherwise call the same-named method on each system in
 * array order, so per-system state stays inside the systems while the shared caches, flags and
 * counters live in GlobalModule. StartNewSession resets those shared stores for a load date and
 * ends by loading today's races and checking for updates. StoreRaceDetails indexes
 * GlobalModule.TodaysBetfairRaces, pairs win and place markets through FindAssocRace, and then
 * either builds every system's races and starts the polling timers or rebuilds only the system
 * named by GlobalModule.RequestedReload. Tab colouring, a registry write and background balance
 * and in-play refreshes are also driven from here.
 */
using BitFactory.Logging;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;

using HtmlAgilityPack;

using Microsoft.Win32;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using BetfairNGHorses;
using SyveVo.Tasks;
using MIVEFEN.Data;
using PelmeLin;
using TBE.PluginsInterface;

namespace SyveVo
{
	public partial class MainForm : XtraForm
    {
        #region Methods

        #region Set Methods

        /// <summary>
        /// Pushes the monitoring flag for race nRace to each system in turn; with a null system
        /// array nothing happens, the same guard used by most relays below.
        /// </summary>
        private void SetMonitoringFlags(int nRace, bool status)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].SetMonitoringFlag(nRace, status);
            }
        }

        /// <summary>
        /// Asks each system to rebind its race grid, in array order.
        /// </summary>
        private void SetRaceGridSources()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].SetRaceGridSource();
            }
        }

        /// <summary>
        /// Relays a market status and in-play delay for race nRace, unchanged, to every system.
        /// </summary>
        private void SetRaceStatus(int nRace, TBEMarketStatus status, int InPlayDelay)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }
            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].SetRaceStatus(nRace, status, InPlayDelay);
            }
        }
        /// <summary>
        /// Forwards the recovery-status refresh to each system; no arguments are passed, so each
        /// system works from what it already holds.
        /// </summary>
        private void SetRecoveryStatus()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].SetRecoveryStatus();
            }
        }

        /// <summary>
        /// Marks every system's tab active.
        /// </summary>
        private void SetTabsActive()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].SetTabActive();
            }
        }

        /// <summary>
        /// Marks every system's tab inactive; StartNewSession calls this with
        /// GlobalModule.LoadingTabs raised.
        /// </summary>
        private void SetTabsInactive()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].SetTabInactive();
            }
        }

        /// <summary>
        /// Sets every system's tab status to the same value; StartNewSession passes false.
        /// </summary>
        private void SetTabStatus(bool status)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].SetTabStatus(status);
            }
        }

        /// <summary>
        /// Relays a winner for race nRace; ignoreIfNotInPlay is passed through untouched, leaving
        /// each system to decide whether to act on it.
        /// </summary>
        private void SetWinners(int nRace, string sWinner, bool ignoreIfNotInPlay)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].SetWinner(nRace, sWinner, ignoreIfNotInPlay);
            }
        }
        #endregion Set Methods

        /// <summary>
        /// Prepares a fresh trading day for loadDate: derives the UK-time date fields, empties the
        /// shared bet, course, race, horse and results stores, resets load-attempt counters and
        /// per-country statuses, restarts each system's session, then loads today's races and
        /// checks for updates. GlobalModule.bettingSystems must be set before this runs, as the
        /// loop below reads its Length directly.
        /// </summary>
        private void StartNewSession(DateTime loadDate)
        {
            // All day fields derive from the UK-time value, so near midnight the stored day can
            // differ from the local calendar day of loadDate.
            GlobalModule.today = Utils.ConvertToUKTime(loadDate);
            GlobalModule.todaysDate = GlobalModule.today.ToString("yyyy-MM-dd");
            // Casting DayOfWeek to int gives Sunday as 0 through Saturday as 6.
            GlobalModule.currentDay = (int)GlobalModule.today.DayOfWeek;
            GlobalModule.currentMonth = GlobalModule.today.Month;

            // Built from the calendar date of loadDate as passed in, not the UK-converted value,
            // with a fixed 10:00 time; it is read as UK time further down when LoadLiveShowsTime
            // is set.
            DateTime LiveShowsLoadTime = Convert.ToDateTime(string.Format("{0:yyyy-MM-dd} 10:00", loadDate));

            if (GlobalModule.LogErrors)
            {
                Utils.LogDebug(GlobalModule.DebugLog, string.Format("LoadDate:{0:yyyy-MM-dd}, TodaysDate:{1}, CurrentDay:{2}, CurrentMonth:{3}",
                    GlobalModule.loadDate, GlobalModule.todaysDate, GlobalModule.currentDay, GlobalModule.currentMonth));
            }

            // The tooltip shows GlobalModule.loadDate as stored when UseUKTime is on, otherwise
            // converted from UK to local time first; only the date part is shown, so it differs
            // only when the conversion crosses midnight.
            string ttText = GlobalModule.UseUKTime ? GlobalModule.loadDate.ToString("yyyy-MM-dd"): MIVEFEN.Utils.Utils.ConvertFromUKTimeToLocalTime(GlobalModule.loadDate).ToString("yyyy-MM-dd");
            btnReloadCurrentDay.ToolTip = string.Format("'Current' day is {0}", ttText);

            // Clears the rollover wait and the last-settled marker; nullDate serves as the "not
            // set" value for the DateTime fields reset in this method.
            GlobalModule.WaitingForRollover = false;
            GlobalModule.LastMarketSettled = nullDate;
            // The bet lookups are created on first use and emptied in place otherwise, so anything
            // holding the same dictionary objects sees them cleared.
            if (GlobalModule.BetsByReference == null)
            {
                GlobalModule.BetsByReference = new Dictionary<string, TBEBet>();
            }

            GlobalModule.BetsByReference.Clear();

            if (GlobalModule.BetsByID == null)
            {
                GlobalModule.BetsByID = new Dictionary<string, TBEBet>();
            }

            GlobalModule.BetsByID.Clear();

            // A new Counters object replaces the old one; its three request counters are also set
            // to zero explicitly further down, after the monitoring start time is recalculated.
            GlobalModule.RequestCounters = new Counters();

            GlobalModule.ResetMarkets = false;

            // Each system clears its own session state before the form-level awaiting-result, tab
            // and switch-to-live resets that follow.
            for (int nSystem = 0; nSystem < GlobalModule.bettingSystems.Length; nSystem++)
            {
                GlobalModule.bettingSystems[nSystem].StartNewSession();
            }

            ResetAwaitingResult();
            SetTabStatus(false);

            // LoadingTabs is true only for the duration of SetTabsInactive, so anything reading
            // the flag during that call sees a tab load in progress.
            GlobalModule.LoadingTabs = true;
            SetTabsInactive();
            GlobalModule.LoadingTabs = false;

            ResetSwitchToLive();

            CalculateTimeToStartMonitoring();

            GlobalModule.RequestCounters.totalRequests = 0;
            GlobalModule.RequestCounters.requestsPerMinute = 0;
            GlobalModule.RequestCounters.requestsPerSec = 0;

            // The course list is created or emptied before LoadCourseInfo refills it;
            // InfoFilesForcedUpdate is passed to both this load and LoadRaceInfo.
            if (slistCourseInfo == null)
            {
                slistCourseInfo = new SortedList();
            }

            slistCourseInfo.Clear();

            LoadCourseInfo(GlobalModule.InfoFilesForcedUpdate);

            if (GlobalModule.slistRaceData == null)
            {
                GlobalModule.slistRaceData = new SortedList();
            }

            // RaceDataLoaded is reset before LoadRaceInfo so the flag reflects only this session's
            // load.
            GlobalModule.slistRaceData.Clear();
            GlobalModule.RaceDataLoaded = false;
            LoadRaceInfo(GlobalModule.InfoFilesForcedUpdate);

            if (GlobalModule.slistHorseData == null)
            {
                GlobalModule.slistHorseData = new SortedList();
            }

            GlobalModule.slistHorseData.Clear();

            // Horse data is not loaded here: only the attempt count, the two attempt times and the
            // load time are reset, and SetHorseFlagStatus then receives false for horse data
            // together with whatever RaceDataLoaded became after LoadRaceInfo.
            GlobalModule.LoadHorseDataAttempts = 0;
            GlobalModule.LoadHorseDataAttempt1 = nullDate;
            GlobalModule.LoadHorseDataAttempt2 = nullDate;
            GlobalModule.LoadHorseTime = nullDate;
            GlobalModule.HorseDataLoaded = false;

            SetHorseFlagStatus(GlobalModule.HorseDataLoaded, GlobalModule.RaceDataLoaded);

            if (GlobalModule.TodaysSLRaces == null)
            {
                GlobalModule.TodaysSLRaces = new List<SLRace>();
            }
            GlobalModule.TodaysSLRaces.Clear();

            // The live-shows load time takes the 10:00 built from loadDate as UK time, converts it
            // to local time, then to UTC, so it names the same instant whatever the machine's time
            // zone.
            GlobalModule.LoadLiveShowsDataAttempts = 0;
            GlobalModule.LoadLiveShowsDataAttempt1 = nullDate;
            GlobalModule.LoadLiveShowsDataAttempt2 = nullDate;
            GlobalModule.LoadLiveShowsTime = (MIVEFEN.Utils.Utils.ConvertFromUKTimeToLocalTime(LiveShowsLoadTime)).ToUniversalTime();
            GlobalModule.LiveShowsSLDataLoaded = false;


            if (GlobalModule.LogErrors)
            {
                Utils.LogDebug(GlobalModule.DebugLog, string.Format("Live Shows load time set to {0:yyyy-MM-dd HH:mm:ss}", GlobalModule.LoadLiveShowsTime));
            }

            // Each results source keeps raw XML plus parsed collections; the XML strings are
            // emptied and the collections cleared only when they exist, none are created here.
            GlobalModule.BFResultsXML = "";
            if (GlobalModule.rssItems != null)
            {
                GlobalModule.rssItems.Clear();
            }

            if (GlobalModule.BFRSSResults != null)
            {
                GlobalModule.BFRSSResults.Clear();
            }
            GlobalModule.AusResultsXML = "";
            if (GlobalModule.AusRSSItems != null)
            {
                GlobalModule.AusRSSItems.Clear();
            }
            if (GlobalModule.ausResults != null)
            {
                GlobalModule.ausResults.Clear();
            }

            GlobalModule.BHAResultsXML = "";
            if (GlobalModule.rssBHAItems != null)
            {
                GlobalModule.rssBHAItems.Clear();
            }
            if (GlobalModule.BHAResults != null)
            {
                GlobalModule.BHAResults.Clear();
            }

            if (GlobalModule.RaceResults != null)
            {
                GlobalModule.RaceResults.Clear();
            }

            // Per-country race and place status values for horses and dogs all return to 0 for the
            // new day.
            GlobalModule.HorseUKRaceStatus = 0;
            GlobalModule.HorseIRERaceStatus = 0;
            GlobalModule.HorseUSARaceStatus = 0;
            GlobalModule.HorseRSARaceStatus = 0;
            GlobalModule.HorseAUSRaceStatus = 0;
            GlobalModule.HorseNZRaceStatus = 0;
            GlobalModule.HorseUAERaceStatus = 0;
            GlobalModule.HorseUKPlaceStatus = 0;
            GlobalModule.HorseIREPlaceStatus = 0;
            GlobalModule.HorseUSAPlaceStatus = 0;
            GlobalModule.HorseRSAPlaceStatus = 0;
            GlobalModule.HorseAUSPlaceStatus = 0;
            GlobalModule.HorseNZPlaceStatus = 0;
            GlobalModule.HorseUAEPlaceStatus = 0;

            GlobalModule.DogUKRaceStatus = 0;
            GlobalModule.DogUKPlaceStatus = 0;
            GlobalModule.DogAUSRaceStatus = 0;
            GlobalModule.DogAUSPlaceStatus = 0;

            // Today's races load only after every cache and status above has been reset.
            LoadTodaysRaces();

            // When an update is available the LastUpdateFile marker is deleted; a failed delete is
            // ignored and the session carries on.
            GlobalModule.UpdateAvailable = CheckForUpdates();
            if (GlobalModule.UpdateAvailable)
            {
                if (File.Exists(LastUpdateFile))
                {
                    try
                    {
                        File.Delete(LastUpdateFile);
                    }
                    catch
                    {
                        //Don't do anything, just continue
                    }
                }
            }
        }

        /// <summary>
        /// Asks each system to keep its current settings as last known; SaveLastKnownSettingsToDisk
        /// is the separate step that writes them out.
        /// </summary>
        private void StoreLastKnownSettings()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].StoreLastKnownSettings();
            }
        }

        /// <summary>
        /// Per-system write of the last known settings, in array order.
        /// </summary>
        private void SaveLastKnownSettingsToDisk()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i =0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].SaveLastKnownSettingsToDisk();
            }
        }

        /// <summary>
        /// Refreshes the manual selection count shown on each system's tab.
        /// </summary>
        private void UpdateManualSelectionCounts()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }
            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].UpdateTabWithManualSelectionsCount();
            }
        }

        /// <summary>
        /// Colours tab pages tpSystem1 to tpSystem15 from each system's Parameters.Status and
        /// Parameters.Mode. The loop runs to GlobalModule.NumSystems and the switch maps each index
        /// to its tab, so index 0 goes to tpSystem1 and any index above 14 matches no case and
        /// colours nothing; a null system or one without Parameters keeps its tab's current
        /// colours.
        /// </summary>
        private void UpdateTabColours()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }
            for (int i = 0; i < GlobalModule.NumSystems; i++)
            {
                if ((GlobalModule.bettingSystems[i] != null) && (GlobalModule.bettingSystems[i].Parameters != null))
                {
                    switch (i)
                    {
                        case 0:
                            {
                                ColourTab(tpSystem1, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                        case 1:
                            {
                                ColourTab(tpSystem2, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                        case 2:
                            {
                                ColourTab(tpSystem3, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                        case 3:
                            {
                                ColourTab(tpSystem4, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                        case 4:
                            {
                                ColourTab(tpSystem5, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                        case 5:
                            {
                                ColourTab(tpSystem6, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                        case 6:
                            {
                                ColourTab(tpSystem7, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                        case 7:
                            {
                                ColourTab(tpSystem8, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                        case 8:
                            {
                                ColourTab(tpSystem9, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                        case 9:
                            {
                                ColourTab(tpSystem10, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                        case 10:
                            {
                                ColourTab(tpSystem11, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                        case 11:
                            {
                                ColourTab(tpSystem12, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                        case 12:
                            {
                                ColourTab(tpSystem13, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                        case 13:
                            {
                                ColourTab(tpSystem14, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                        case 14:
                            {
                                ColourTab(tpSystem15, GlobalModule.bettingSystems[i].Parameters.Status, GlobalModule.bettingSystems[i].Parameters.Mode);
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Picks header colours from a status and mode and applies them to the normal, active and
        /// hot-tracked header states, so a tab keeps the same colour when selected or hovered. With
        /// DisableColours every tab gets a transparent background and black text. Otherwise status
        /// 0 gives forest green with white text when mode is 1 and gold with black text for any
        /// other mode, status 2 gives red with white text, and status 1 or any other value falls
        /// back to transparent with black text.
        /// </summary>
        private void ColourTab(XtraTabPage tpSystem, int nStatus, int nMode)
        {
            Color HeaderColor = Color.Transparent;
            Color ForeColor = Color.Black;
            if (!GlobalModule.DisableColours)
            {
                switch (nStatus)
                {
                    case 0:
                        {
                            if (nMode == 1)
                            {
                                HeaderColor = Color.ForestGreen;
                                ForeColor = Color.White;
                            }
                            else
                            {
                                HeaderColor = Color.Gold;
                                ForeColor = Color.Black;
                            }
                            break;
                        }
                    case 1:
                        {
                            HeaderColor = Color.Transparent;
                            ForeColor = Color.Black;
                            break;
                        }
                    case 2:
                        {
                            HeaderColor = Color.Red;
                            ForeColor = Color.White;
                            break;
                        }
                    default:
                        {
                            HeaderColor = Color.Transparent;
                            ForeColor = Color.Black;
                            break;
                        }
                }
            }

            tpSystem.Appearance.Header.BackColor = HeaderColor;;
            tpSystem.Appearance.Header.ForeColor = ForeColor;
            tpSystem.Appearance.HeaderActive.BackColor = HeaderColor;
            tpSystem.Appearance.HeaderActive.ForeColor = ForeColor;
            tpSystem.Appearance.HeaderHotTracked.BackColor = HeaderColor;
            tpSystem.Appearance.HeaderHotTracked.ForeColor = ForeColor;
        }

        /// <summary>
        /// Returns the index of the market paired with race nCurrentRace, or -1 when none is found.
        /// part is the "HH:mm Venue" prefix and full the "HH:mm Venue (Name)" key of the current
        /// race, as built in StoreRaceDetails; a candidate must have a Description containing part,
        /// a Description different from full, and must not be the current race itself.
        /// </summary>
        private static int FindAssocRace(string part, string full, int nCurrentRace)
        {
            int Existing = -1;
            int Potential = -1;
            string Name = GlobalModule.TodaysBetfairRaces[nCurrentRace].Name;
            string MaxName = string.Empty;

            // The loop stops at the first Existing hit, which only a place market finding a win
            // market produces; for a win market Existing stays -1 inside the loop, so every race
            // is scanned.
            for (int race = 0; ((Existing == -1) && (race < GlobalModule.TodaysBetfairRaces.Count)); race++)
            {
                if ((GlobalModule.TodaysBetfairRaces[race].Description.Contains(part)) && (GlobalModule.TodaysBetfairRaces[race].Description != full) && (race != nCurrentRace))
                {
                    // A place market takes the first win market found for the same time and venue.
                    if (GlobalModule.TodaysBetfairRaces[race].MarketType == GlobalModule.MARKETTYPE_WIN)
                    {
                        if (GlobalModule.TodaysBetfairRaces[nCurrentRace].MarketType == GlobalModule.MARKETTYPE_PLACE)
                        {
                            Existing = race;
                        }
                    }
                    else
                    {
                        // A win market collects non-win candidates and keeps the one whose Name
                        // sorts highest by string.CompareTo; for example, with two candidates
                        // named "A" and "B" in the slot, "B" is chosen whatever order they appear
                        // in.
                        if (GlobalModule.TodaysBetfairRaces[nCurrentRace].MarketType == GlobalModule.MARKETTYPE_WIN)
                        {
                            if (Potential == -1)
                            {
                                Potential = race;
                                MaxName = GlobalModule.TodaysBetfairRaces[race].Name;
                            }
                            else
                            {
                                if (GlobalModule.TodaysBetfairRaces[race].Name.CompareTo(MaxName) > 0)
                                {
                                    Potential = race;
                                    MaxName = GlobalModule.TodaysBetfairRaces[race].Name;
                                }
                            }
                         }
                    }
                }
            }

            // Only a win market uses Potential; a current market that is neither win nor place
            // never matches a candidate and gets -1.
            if (GlobalModule.TodaysBetfairRaces[nCurrentRace].MarketType == GlobalModule.MARKETTYPE_WIN)
            {
                Existing = Potential;
            }

            return Existing;
        }

        /// <summary>
        /// Indexes today's Betfair races, pairs win and place markets, and builds race data in the
        /// betting systems. RequestedReload of -1 means a full load that rebuilds every system and
        /// enables all polling timers; any other value is used directly as the index of a single
        /// system to rebuild. Ends by computing horse data load times and clearing LoadingRaces.
        /// </summary>
        private void StoreRaceDetails()
        {
            Utils.LogDebug(GlobalModule.DebugLog, "Storing race details");
            // A null race list becomes an empty one so the count and loops below have a list to
            // read.
            if (GlobalModule.TodaysBetfairRaces == null)
            {
                GlobalModule.TodaysBetfairRaces = new List<BetfairRaces>();
            }

            GlobalModule.totalRaces = GlobalModule.TodaysBetfairRaces.Count;
            // An empty day only updates the status caption; the rest still runs, giving the
            // systems an empty race index.
            if (GlobalModule.totalRaces == 0)
            {
                UpdateStatusCaption("No more races", false);
            }
            // A new SortedList replaces any previous index; keys are OrigSortName, values are the
            // race's position in TodaysBetfairRaces, and the list keeps its keys in sorted order
            // for the systems that build from it.
            GlobalModule.slistTodaysRaces = new SortedList();

            string key;
            for (int nRace = 0; nRace < GlobalModule.TodaysBetfairRaces.Count; nRace++)
            {
                try
                {
                    // SortedList.Add throws on a duplicate key, so a second race with the same
                    // OrigSortName falls into the catch.
                    GlobalModule.slistTodaysRaces.Add(GlobalModule.TodaysBetfairRaces[nRace].OrigSortName, nRace);
                }
                catch
                {
                    // The fallback key appends the current time to the millisecond and the race
                    // index, so race 7 becomes "OrigSortName_<timestamp>_7"; if even that Add
                    // fails the race is only logged and left out of the index.
                    key = string.Format("{0}_{1:yyyyMMddHHmmssfff}_{2}",GlobalModule.TodaysBetfairRaces[nRace].OrigSortName , DateTime.Now, nRace);
                    try
                    {
                        GlobalModule.slistTodaysRaces.Add(key, nRace);
                    }
                    catch
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("StoreRaceDetails: Unable to process race {0}", key));
                    }
                    
                }
            }

            if (GlobalModule.loadPlaceMarkets)
            {
                //Before creating race arrays,find associated race numbers
                string nkey;
                int AssocRace;
                for (int nRace = 0; nRace < GlobalModule.TodaysBetfairRaces.Count; nRace++)
                {
                    // nkey is "HH:mm Venue (Name)" from start time, venue and market name, while
                    // the shorter "HH:mm Venue" is the match prefix handed to FindAssocRace.
                    nkey = string.Format("{0:HH:mm} {1} ({2})", GlobalModule.TodaysBetfairRaces[nRace].StartTime, GlobalModule.TodaysBetfairRaces[nRace].Venue, GlobalModule.TodaysBetfairRaces[nRace].Name);
                    AssocRace = FindAssocRace(string.Format("{0:HH:mm} {1}", GlobalModule.TodaysBetfairRaces[nRace].StartTime, GlobalModule.TodaysBetfairRaces[nRace].Venue), nkey, nRace);
                    if (AssocRace >= 0)
                    {
                        // Each paired market stores its partner's MarketID and index; a win market
                        // also records its place market's Name as PlaceType, while a place market
                        // copies race type and both distance values from its win market.
                        GlobalModule.TodaysBetfairRaces[nRace].AssocMarketID = GlobalModule.TodaysBetfairRaces[AssocRace].MarketID;
                        GlobalModule.TodaysBetfairRaces[nRace].AssocRaceNo = AssocRace;
                        if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == GlobalModule.MARKETTYPE_WIN)
                        {
                            GlobalModule.TodaysBetfairRaces[nRace].PlaceType = GlobalModule.TodaysBetfairRaces[AssocRace].Name;
                        }

                        if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == GlobalModule.MARKETTYPE_PLACE)
                        {
                            GlobalModule.TodaysBetfairRaces[nRace].RaceType = GlobalModule.TodaysBetfairRaces[AssocRace].RaceType;
                            GlobalModule.TodaysBetfairRaces[nRace].RaceDistance = GlobalModule.TodaysBetfairRaces[AssocRace].RaceDistance;
                            GlobalModule.TodaysBetfairRaces[nRace].RaceDistanceInMetres = GlobalModule.TodaysBetfairRaces[AssocRace].RaceDistanceInMetres;
                        }
                    }
                }
            }

            // Race numbers are worked out after the pairing pass and before any system builds its
            // race arrays.
            GetRaceNumbers();

            if (GlobalModule.RequestedReload == -1)
            {
                Utils.LogDebug(GlobalModule.DebugLog, "RequestedReload = -1");
                // Full load: for each system in order, the race array, the races and the runner
                // details are built from the sorted index before the grid is bound and refreshed;
                // an error in the grid steps is logged and the next system still loads.
                for (int nSystem = 0; nSystem < GlobalModule.bettingSystems.Length; nSystem++)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, "Creating race array");
                    GlobalModule.bettingSystems[nSystem].CreateRaceArray(GlobalModule.slistTodaysRaces);

                    Utils.LogDebug(GlobalModule.DebugLog, "Creating race details");
                    GlobalModule.bettingSystems[nSystem].CreateRaces(GlobalModule.slistTodaysRaces);

                    Utils.LogDebug(GlobalModule.DebugLog, "Storing runner details");
                    GlobalModule.bettingSystems[nSystem].StoreRunnerDetails();
                    try
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, "Setting grid source");
                        GlobalModule.bettingSystems[nSystem].SetRaceGridSource();
                        Utils.LogDebug(GlobalModule.DebugLog, "Refreshing grid");
                        GlobalModule.bettingSystems[nSystem].RefreshRaceGrid();
                    }
                    catch (Exception e)
                    {
                        Utils.LogException("Problem storing race details", e);
                    }
                }

                // Market monitoring and every polling timer start only after all systems hold
                // their races.
                GlobalModule.monitorMarkets = true;
                timTicker.Enabled = true;
                timLoadMarkets.Enabled = true;
                timOnePerMin.Enabled = true;
                timOnePerSec.Enabled = true;
                timGetPrices.Enabled = true;
                timGetPricesInPlay.Enabled = true;
                timSnapshot.Enabled = true;
            }
            else
            {
                // Single-system reload: runners are recopied instead of stored again through
                // StoreRunnerDetails, reload is disabled on that system, and a grid error is both
                // logged and shown with its stack trace in a message box.
                Utils.LogDebug(GlobalModule.DebugLog, string.Format("RequestedReload = {0}", GlobalModule.RequestedReload));
                GlobalModule.bettingSystems[GlobalModule.RequestedReload].CreateRaceArray(GlobalModule.slistTodaysRaces);
                GlobalModule.bettingSystems[GlobalModule.RequestedReload].CreateRaces(GlobalModule.slistTodaysRaces);

                RecopyRunners();
                try
                {
                    GlobalModule.bettingSystems[GlobalModule.RequestedReload].SetRaceGridSource();
                    GlobalModule.bettingSystems[GlobalModule.RequestedReload].DisableReload();
                    GlobalModule.bettingSystems[GlobalModule.RequestedReload].RefreshRaceGrid();
                }
                catch (Exception e)
                {
                    Utils.LogException("Problem storing race details", e);
                    System.Windows.Forms.MessageBox.Show (string.Format("{0}\n\n{1}", e.Message, e.StackTrace));
                }
                // With at least one race, the reloaded system reloads its first race and
                // LoadRunners is raised; on this path only timLoadMarkets is re-enabled.
                if (GlobalModule.TodaysBetfairRaces.Count > 0)
                {
                    GlobalModule.bettingSystems[GlobalModule.RequestedReload].ReloadFirstRace();
                    GlobalModule.LoadRunners = true;
                }

                timLoadMarkets.Enabled = true;
            }

            Utils.LogDebug(GlobalModule.DebugLog, "Calculating horse data load times");
            // Horse data load times are computed after races are stored, on both the full and the
            // single-system path.
            CalculateHorseLoadTime();

            // LoadingRaces is cleared last, after every step above, including on a day with no
            // races.
            GlobalModule.LoadingRaces = false;
        }

        /// <summary>
        /// Hands the same runner array for race nRace to each system in turn.
        /// </summary>
        private void StoreRunners(int nRace, BetfairRunnerInfo[] Runners)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int nSystem = 0; nSystem < GlobalModule.bettingSystems.Length; nSystem++)
            {
                GlobalModule.bettingSystems[nSystem].StoreRunners(nRace, Runners);
            }
        }

        /// <summary>
        /// Relays a substituted-runner update for race nRace together with the full runner array.
        /// </summary>
        private void StoreSubstitutedRunner(int nRace, BetfairRunnerInfo[] Runners)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int nSystem = 0; nSystem < GlobalModule.bettingSystems.Length; nSystem++)
            {
                GlobalModule.bettingSystems[nSystem].StoreSubstitutedRunner(nRace, Runners);
            }
        }

        /// <summary>
        /// Unwinds exposure on race nRace in every system, always passing true as the second
        /// argument.
        /// </summary>
        private void UnwindExposure(int nRace)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int nSystem = 0; nSystem < GlobalModule.bettingSystems.Length; nSystem++)
            {
                GlobalModule.bettingSystems[nSystem].UnwindExposure(nRace, true);
            }
        }

        /// <summary>
        /// Refreshes race nRace's commentary in every system.
        /// </summary>
        private void UpdateRaceCommentary(int nRace)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].UpdateRaceCommentary(nRace);
            }
        }

        /// <summary>
        /// Relays the result flag for race nRace with its in-play state to each system.
        /// </summary>
        private void UpdateRaceLevelResultFlag(int nRace, bool status, bool inPlay)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].UpdateRaceLevelResultFlag(nRace, status, inPlay);
            }

        }

        /// <summary>
        /// The log line is written before the null check, so it appears even when there are no
        /// systems to update.
        /// </summary>
        private void UpdateUnreachableResult()
        {
            Utils.LogDebug(GlobalModule.DebugLog, "Updating races with unreachable results");
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int nSystem = 0; nSystem < GlobalModule.bettingSystems.Length; nSystem++)
            {
                GlobalModule.bettingSystems[nSystem].UpdateUnreachableResult();
            }
        }

        /// <summary>
        /// Switches every system's grid between the two profit-and-loss displays chosen by
        /// marketPL.
        /// </summary>
        private void SetGridPLDisplay(bool marketPL)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].SetGridPLDisplay(marketPL);
            }
        }

        /// <summary>
        /// Reports whether any system filters courses, stopping at the first system that does; an
        /// empty system array gives false.
        /// </summary>
        private bool AreCoursesFiltered()
        {
            bool Filtered = false;
            for (int nSystem = 0; ((Filtered == false) && (nSystem < GlobalModule.bettingSystems.Length)); nSystem++)
            {
                Filtered = GlobalModule.bettingSystems[nSystem].AreCoursesFiltered();
            }

            return Filtered;
        }

        /// <summary>
        /// Refreshes the account balance without blocking the caller: this starts a background
        /// thread, which in turn starts GetAccountFundsTask.PerformTask on another background
        /// thread. Only a failure to start the thread is caught, logged and passed to DisplayError;
        /// being background threads, neither keeps the process alive at exit.
        /// </summary>
        public void UpdateBalance()
        {
            var thrd = new Thread(UpdateBalanceThread);
            thrd.IsBackground = true;
            try
            {
                thrd.Start();
            }
            catch (Exception ex)
            {
                Utils.LogException("Error in UpdateBalance", ex);
                DisplayError(ex.Message, 5);
            }
            // Clearing the local only drops this reference; the started thread keeps running.
            thrd = null;
        }

        /// <summary>
        /// Runs on the thread started by UpdateBalance and returns as soon as the task thread
        /// starts, so this thread ends almost at once.
        /// </summary>
        public void UpdateBalanceThread()
        {
            GetAccountFundsTask tsk = new GetAccountFundsTask();

            var thrd = new Thread(tsk.PerformTask);
            thrd.IsBackground = true;
            try
            {
                thrd.Start();
            }
            catch (Exception ex)
            {
                Utils.LogException("Error in UpdateBalanceThread", ex);
                DisplayError(ex.Message, 5);
            }
        }

        /// <summary>
        /// Same two-thread pattern as UpdateBalance, used here for GetInPlayMarketsTask.
        /// </summary>
        public void UpdateInPlayMarkets()
        {
            var thrd = new Thread(UpdateInPlayMarketsThread);
            thrd.IsBackground = true;
            try
            {
                thrd.Start();
            }
            catch (Exception ex)
            {
                Utils.LogException("Error in UpdateInPlayMarkets", ex);
                DisplayError(ex.Message, 5);
            }
            thrd = null;
        }


        /// <summary>
        ///     Create a separate thread to check InPlay markets.
        /// </summary>
        public void UpdateInPlayMarketsThread()
        {
            // A new task object is made on each call, so overlapping calls each run their own task
            // instance.
            GetInPlayMarketsTask tsk = new GetInPlayMarketsTask();

            var thrd = new Thread(tsk.PerformTask);
            thrd.IsBackground = true;
            try
            {
                thrd.Start();
            }
            catch (Exception ex)
            {
                Utils.LogException("Error in UpdateInPlayMarketsThread", ex);
                DisplayError(ex.Message, 5);
            }
        }

        /// <summary>
        /// Passes dTimeToRace through unchanged to every system's pre-race selection check for race
        /// nRace.
        /// </summary>
        private void CheckPreRaceSelections(int nRace, double dTimeToRace)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int nSystem = 0; nSystem < GlobalModule.bettingSystems.Length; nSystem++)
            {
                GlobalModule.bettingSystems[nSystem].CheckPreRaceSelections(nRace, dTimeToRace);
            }
        }

        /// <summary>
        /// Runs each system's one-off selection check, in array order.
        /// </summary>
        private void CheckOneOffSelections()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int nSystem = 0; nSystem < GlobalModule.bettingSystems.Length; nSystem++)
            {
                GlobalModule.bettingSystems[nSystem].CheckOneOffSelections();
            }
        }

        /// <summary>
        /// Has each system load its one-off races.
        /// </summary>
        private void LoadOneOffRaces()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].LoadOneOffRaces();
            }
        }

        /// <summary>
        /// Each system's logger is initialised with the load date formatted as yyyy-MM-dd, the same
        /// format used for the day fields in StartNewSession.
        /// </summary>
        private void InitialiseSystemLoggers(DateTime loadDate)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }
            for (int nSystem = 0; nSystem < GlobalModule.bettingSystems.Length; nSystem++)
            {
                GlobalModule.bettingSystems[nSystem].InitialiseLogger(loadDate.ToString("yyyy-MM-dd"));
            }
        }

        /// <summary>
        /// Initialises plugins system by system, in array order.
        /// </summary>
        private void InitialisePlugins()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for(int nSystem = 0; nSystem < GlobalModule.bettingSystems.Length; nSystem++)
            {
                GlobalModule.bettingSystems[nSystem].InitialisePlugins();
            }
        }

        /// <summary>
        /// Writes the DWORD 11001 under the HKEY_CURRENT_USER browser-emulation feature-control key
        /// for two executable names, the second being the .vshost variant of the first. The key is
        /// created first, and each of the three registry steps has its own try, so one failure does
        /// not stop the others and every failure is ignored.
        /// </summary>
        private void UpdateRegistry()
        {
            try
            {
                Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION");

            }
            catch (Exception)
            {
                //Don't do anything, just continue
            }

            try
            {
                Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", "TheBetEngine.exe", 11001, RegistryValueKind.DWord);
            }
            catch (Exception)
            {
                //Don't do anything, just continue
            }

            try
            {
                Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", "TheBetEngine.vshost.exe", 11001, RegistryValueKind.DWord);
            }
            catch (Exception)
            {
                //Don't do anything, just continue
            }
        }

        /// <summary>
        /// Asks each system to update its splitter position.
        /// </summary>
        private void UpdateSplitterPos()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].UpdateSplitterPos();
            }
        }

        /// <summary>
        /// Relays the BSP market state for race nRace to every system.
        /// </summary>
        private void UpdateBSPMarket(int nRace, bool status)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].UpdateBSPMarket(nRace, status);
            }
        }

        /// <summary>
        /// Tells each system that race nRace has a corrected winner.
        /// </summary>
        private void UpdateCorrectedWinner(int nRace)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].UpdateCorrectedWinner(nRace);
            }
        }

        /// <summary>
        /// Marks race nRace as abandoned in every system.
        /// </summary>
        private void AbandonRace(int nRace)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].AbandonRace(nRace);
            }
        }


        /// <summary>
        /// Clears the dead-heat state of race nRace in every system.
        /// </summary>
        private void ClearDeadHeatRace(int nRace)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].ClearDeadHeatRace(nRace);
            }
        }
        /// <summary>
        /// Has each system refresh its race start times.
        /// </summary>
        private void UpdateRaceStartTimes()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int nSystem = 0; nSystem < GlobalModule.bettingSystems.Length; nSystem++)
            {
                GlobalModule.bettingSystems[nSystem].UpdateRaceStartTimes();
            }
        }

        /// <summary>
        /// Runs each system's check over all of its races.
        /// </summary>
        private void CheckAllRaces()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int nSystem = 0; nSystem < GlobalModule.bettingSystems.Length; nSystem++)
            {
                GlobalModule.bettingSystems[nSystem].CheckAllRaces();
            }
        }

        /// <summary>
        /// Refreshes race status in every system, with no race argument.
        /// </summary>
        private void UpdateRaceStatus()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].UpdateRaceStatus();
            }
        }

        /// <summary>
        /// Refreshes the debug information for race nRace in each system.
        /// </summary>
        private void UpdateDebugInfo(int nRace)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].UpdateDebugInfo(nRace);
            }
        }

        /// <summary>
        /// Refreshes diagnostics in every system.
        /// </summary>
        private void UpdateDiagnostics()
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].UpdateDiagnostics();
            }
        }

        /// <summary>
        /// Recalculates exposure for race nRace and bet type nBetType in each system.
        /// </summary>
        private void UpdateExposure(int nRace, int nBetType)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].UpdateExposure(nRace, nBetType);
            }
        }

        private void UpdateLiveGoing(int nRace)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return;
            }

            for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
            }
        }
		#endregion
    }
}

/*
 * Drives each race through its suspended and closed market states, working on the shared race
 * record in GlobalModule.TodaysBetfairRaces[nRace] and on the global result and status lists.
 * ProcessSuspendedMarket waits for a suspension to last long enough and then refreshes bets from
 * every betting system, updating statuses, exposure and commentary. It then tries to infer the
 * result, either from last matched odds for in-play races or from the dog results list for other
 * dog races. ProcessClosedMarket uses the time since closure to choose a stage: fetching
 * closed-market results, forcing closure, and finally marking the race AllDone once every tab
 * agrees. The ProcessingSuspension and ProcessingClosure flags stop overlapping runs, and bit 1 of
 * CheckedResults stops a result from being inferred twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using BitFactory.Logging;
using DevExpress.XtraEditors;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using Ionic.Zip;
using HtmlAgilityPack;
using MIVEFEN.Utils;
using PelmeLin;
using System.Diagnostics;
using MIVEFEN.Data;
using System.Media;
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using DevExpress.Utils;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraBars.Docking2010.Customization;

namespace SyveVo
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        #region Process Betfair Market States

        // Process a suspended market, retrieving the most recent bet information
        // If the race is in play, then try and get the latest in play prices
        // nRace  - index of the race
        // nPlaceRace - index of the place race (-1 = indicates no associated place race for this race)
        // timeNow - the current time (passed in order to get consistent results)
        private void ProcessSuspendedMarket(int sport, int nRace, int nPlaceRace, ref DateTime timeNowUTC, ref DateTime raceSuspended, bool raceHasBeenInPlay)
        {
            string strWinner;
            TimeSpan ts;
            int retVal = 0;
            // SLOddsRequested is reset on every call, before the early return for auto-advanced or
            // auto-closed races.
            GlobalModule.TodaysBetfairRaces[nRace].SLOddsRequested = 0;

            // Auto-advanced or auto-closed races are left as they are, and the grid refresh at the
            // end is skipped for them as well.
            if (GlobalModule.TodaysBetfairRaces[nRace].AutoAdvanced || GlobalModule.TodaysBetfairRaces[nRace].AutoClosed)
            {
                return;
            }

            // A TimeSuspended at or before nullDate means this suspension has not been seen yet,
            // so the first call records its start time and queues the market once.
            if (GlobalModule.TodaysBetfairRaces[nRace].TimeSuspended <= nullDate)
            {
                GlobalModule.TodaysBetfairRaces[nRace].TimeSuspended = timeNowUTC;
                // The queued text is pipe separated: ExchangeID, MarketID, -1, 0 and the value
                // 1.00 formatted to two decimals as "1.00".
                QueueMarket($"{GlobalModule.TodaysBetfairRaces[nRace].ExchangeID}|{GlobalModule.TodaysBetfairRaces[nRace].MarketID}|-1|0|{(1.00):F2}");
            }

            // This is the number of seconds the suspension must last before bets are refreshed.
            int tempBetUpdateThreshold = GlobalModule.betUpdateThreshold;
            // A race that goes in play but has not yet been in play waits 120 seconds instead of
            // the configured threshold.
            if (GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && !GlobalModule.TodaysBetfairRaces[nRace].HasBeenInPlay)
            {
                tempBetUpdateThreshold = 120;
            }

            // Example: if the suspension started 45 seconds ago and the threshold is 30, then 45
            // >= 30. With BetUpdateStatus still 0 the refresh runs, and at 20 seconds it would be
            // skipped until a later call.
            ts = timeNowUTC.Subtract(GlobalModule.TodaysBetfairRaces[nRace].TimeSuspended);
            // BetUpdateStatus 0 means the bets have not yet been refreshed for this suspension;
            // once it reaches 2 this whole block is skipped on later calls.
            if ((ts.TotalSeconds >= tempBetUpdateThreshold) && (GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus == 0))
            {
                // A run that is already in progress only logs here; it does not wait and does not
                // retry.
                if (GlobalModule.TodaysBetfairRaces[nRace].ProcessingSuspension)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, $"{nRace},ProcessSuspendedMarket called when previous suspension still being processed. BetUpdateStatus={GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus}");
                }
                else
                {
                    // The flag is set before any work and cleared after the bet refresh, so a
                    // second call during this window takes the logging branch above.
                    GlobalModule.TodaysBetfairRaces[nRace].ProcessingSuspension = true;

                    // Check for dog results if the race did not go in-play
                    if (GlobalModule.TodaysBetfairRaces[nRace].Sport == 2)
                    {
                        if (GlobalModule.OutstandingDogResults == null)
                        {
                            GlobalModule.OutstandingDogResults = new List<string>();
                        }
                        if (!GlobalModule.OutstandingDogResults.Contains(GlobalModule.TodaysBetfairRaces[nRace].TheDogsID))
                        {
                            GlobalModule.OutstandingDogResults.Add(GlobalModule.TodaysBetfairRaces[nRace].TheDogsID);
                        }
                    }


                    // Refresh Bet Update Statuses
                    SetAwaitingResultsFlags(nRace);
                    UpdateRaceLevelResultFlag(nRace, true, false);

                    // Get the latest bets
                    if (GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus == 0)
                    {
                        List<string> AllBets = new List<string>();
                        List<string> TestBets = new List<string>();
                        // GetTotalBetsOnMarket fills AllBets and TestBets from every betting
                        // system and returns the AllBets count. With no bets, GetBetUpdates runs
                        // once and the status goes straight to 2, with no retry counting, status
                        // updates or sound.
                        if (GetTotalBetsOnMarket(nRace, ref AllBets, ref TestBets) < 1)
                        {
                            retVal = GetBetUpdates(nRace, AllBets, TestBets);
                            GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus = 2;
                        }
                        else
                        {
                            // Failures are counted across calls. Each negative result or exception
                            // adds one to CheckBetsCount and leaves BetUpdateStatus at 0, so the
                            // next call tries again. On the third failure the else branch gives
                            // up.
                            if (GlobalModule.TodaysBetfairRaces[nRace].CheckBetsCount < 3)
                            {
                                try
                                {
                                    retVal = GetBetUpdates(nRace, AllBets, TestBets);

                                    Utils.LogDebug(GlobalModule.DebugLog, $"{nRace},GetBetUpdates returned {retVal}");

                                    // A negative return means the refresh failed. A positive one
                                    // also plays the matched-bet sound, and zero updates statuses
                                    // silently.
                                    if (retVal >= 0)
                                    {
                                        UpdateBetStatuses(nRace);

                                        // Check if any bets have been matched
                                        // Play matched bet sound
                                        if ((retVal > 0) && (GlobalModule.PlayMatchedBetSound) && (GlobalModule.MatchedBetSound != null))
                                        {
                                            // Any error from playing the sound is swallowed, so a
                                            // sound problem cannot stop the status updates that
                                            // follow.
                                            try { this.MatchedBetSound.Play(); } catch { }
                                        }

                                        // Set BetUpdateStatus to 1
                                        GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus = 1;
                                        // Update PL displayed against matched bets
                                        UpdatePlacedBets(nRace);

                                        // Update Exposure calcs
                                        UpdateExposure(nRace, GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus);

                                        // Set BetUpdateStatus to 2
                                        GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus = 2;

                                        // Clear old commentary items
                                        GlobalModule.TodaysBetfairRaces[nRace].Commentary = String.Empty;
                                        Utils.LogDebug(GlobalModule.DebugLog, $"{nRace},BetUpdateStatus set to {GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus}");
                                    }
                                    else
                                    {
                                        GlobalModule.TodaysBetfairRaces[nRace].CheckBetsCount++;
                                    }

                                }
                                catch (Exception ex)
                                {
                                    Utils.LogException($"Error in GetBetUpdates({nRace})", ex);
                                    GlobalModule.TodaysBetfairRaces[nRace].CheckBetsCount++;
                                }
                            }
                            else
                            {
                                // Giving up after three failures records the winner as unknown and
                                // marks the refresh done, so the block is not entered again.
                                GlobalModule.TodaysBetfairRaces[nRace].Winner = "?";
                                GlobalModule.TodaysBetfairRaces[nRace].FailedToGetInferredWinner = true;
                                GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus = 2;
                                Utils.LogDebug(GlobalModule.DebugLog, $"{nRace} - Failed to retrieve matched/unmatched bets");
                                // A negative retVal also suppresses the place-market inference
                                // below, which needs retVal >= 0.
                                retVal = -1; // Don't bother trying twice in one iteration
                            }
                            // The commentary is refreshed after every attempt on a market that has
                            // bets, whether it succeeded, failed or gave up.
                            UpdateRaceCommentary(nRace);
                        }
                    }
                    // Clearing the flag lets a later suspension of the same race be processed.
                    GlobalModule.TodaysBetfairRaces[nRace].ProcessingSuspension = false;
                }
            }

            // Get the latest Price info if in play
            long WinningSelection = -1;// Initialise the Winning Selection
            // Races that go in play, or that the caller reports as having been in play, infer
            // their result from prices. All other races take the else branch, which handles only
            // dog results.
            if (GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay || raceHasBeenInPlay)
            {
                // Bit 1 of CheckedResults marks the result as checked. It is set at the end of the
                // timed block, so inference runs at most once per race.
                if (raceHasBeenInPlay && ((GlobalModule.TodaysBetfairRaces[nRace].CheckedResults & 1) != 1))
                {
                    // raceSuspended is passed by ref, so the first in-play suspension time is kept
                    // by the caller. It also overwrites TimeSuspended with the same moment.
                    if (raceSuspended <= nullDate)
                    {
                        raceSuspended = timeNowUTC;
                        GlobalModule.TodaysBetfairRaces[nRace].TimeSuspended = timeNowUTC;
                        UpdateRaceLevelResultFlag(nRace, true, true);
                    }
                    ts = timeNowUTC.Subtract(raceSuspended);
                    // Example: with suspensionCount 10, a race suspended 7 seconds ago waits; at
                    // 12 seconds the inference below runs.
                    if (ts.TotalSeconds >= GlobalModule.suspensionCount)
                    {
                        // Market type 1 is the win market with a single winner; every other type
                        // goes through the place branch, which can collect several selections.
                        if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 1) //Win market
                        {
                            // Attempt to get last matched odds
                            if (GlobalModule.UseLastMatchedOddsOnInPlay)
                            {
                                // The call returns the inferred selection ID, or -1 when no winner
                                // can be read from the last matched odds.
                                WinningSelection = GetWinnerFromLastMatchedOdds(nRace, false);
                                if (WinningSelection != -1)
                                {
                                    // Get selection name and store
                                    if (GlobalModule.TodaysBetfairRaces[nRace].Sport != 2)
                                    {
                                        strWinner = GetSelectionByName(nRace, WinningSelection, false).Trim();
                                        strWinner = Utils.StripNumber(strWinner);
                                    }
                                    else
                                    {
                                        strWinner = GetSelectionByName(nRace, WinningSelection, true).Trim();
                                    }
                                    // The name is appended to InferredWinner, but Winner takes
                                    // element 0, so an entry already in the list would win over
                                    // this one.
                                    GlobalModule.TodaysBetfairRaces[nRace].InferredWinner.Add(strWinner);
                                    GlobalModule.TodaysBetfairRaces[nRace].Winner = GlobalModule.TodaysBetfairRaces[nRace].InferredWinner[0];
                                    GlobalModule.TodaysBetfairRaces[nRace].TimeInferredWinnerRecorded = timeNowUTC;
                                    // StoreRaceResult runs before SetWinners and only stores a
                                    // winner that is neither "?" nor empty.
                                    StoreRaceResult(nRace);
                                    SetWinners(nRace, strWinner, true);
                                }
                                else
                                {
                                    // On failure the time is still recorded and SetWinners
                                    // receives "?", but nothing is stored in RaceResults.
                                    GlobalModule.TodaysBetfairRaces[nRace].FailedToGetInferredWinner = true;
                                    GlobalModule.TodaysBetfairRaces[nRace].Winner = "?";
                                    GlobalModule.TodaysBetfairRaces[nRace].TimeInferredWinnerRecorded = timeNowUTC;
                                    SetWinners(nRace, "?", true);
                                }
                            }
                            else
                            {
                                // With the option off, no time is recorded and SetWinners is not
                                // called; only the unknown winner is marked.
                                GlobalModule.TodaysBetfairRaces[nRace].Winner = "?";
                                GlobalModule.TodaysBetfairRaces[nRace].FailedToGetInferredWinner = true;
                            }
                        }
                        else
                        {
                            // Place markets are only inferred when the bet refresh in this call
                            // did not fail (retVal >= 0).
                            if (GlobalModule.UseLastMatchedOddsOnInPlayPlace && (retVal >= 0))
                            {
                                List<long> WinningSelections = new List<long>();
                                bool allMarketsLive = true;
                                // The out parameter replaces the initial true of allMarketsLive,
                                // and the method fills WinningSelections.
                                GetPlacesFromLastMatchedOdds(nRace, WinningSelections, out allMarketsLive);
                                if (allMarketsLive)
                                {
                                    // Names are joined onto Winner with newlines. For selections
                                    // A, B and C, Winner gains "A", then "\nB", then "\nC", all
                                    // appended to whatever Winner already held.
                                    for (int j = 0; j < WinningSelections.Count; j++)
                                    {
                                        // Get selection name and store
                                        if (GlobalModule.TodaysBetfairRaces[nRace].Sport != 2)
                                        {
                                            strWinner = GetSelectionByName(nRace, WinningSelections[j], false).Trim();
                                            strWinner = Utils.StripNumber(strWinner);
                                        }
                                        else
                                        {
                                            strWinner = GetSelectionByName(nRace, WinningSelections[j], true).Trim();
                                        }
                                        GlobalModule.TodaysBetfairRaces[nRace].InferredWinner.Add(strWinner);
                                        if (j == 0)
                                        {
                                            GlobalModule.TodaysBetfairRaces[nRace].Winner += strWinner;
                                        }
                                        else
                                        {
                                            GlobalModule.TodaysBetfairRaces[nRace].Winner += "\n" + strWinner;
                                        }
                                    }

                                    GlobalModule.TodaysBetfairRaces[nRace].TimeInferredWinnerRecorded = timeNowUTC;
                                    StoreRaceResult(nRace);
                                    SetWinners(nRace, GlobalModule.TodaysBetfairRaces[nRace].Winner, true);
                                }
                                else
                                {
                                    // When not every market is live, the names are still recorded
                                    // in InferredWinner, but Winner is set to "?" and the race is
                                    // flagged as failed.
                                    for (int j = 0; j < WinningSelections.Count; j++)
                                    {
                                        // Get selection name and store
                                        if (GlobalModule.TodaysBetfairRaces[nRace].Sport != 2)
                                        {
                                            strWinner = GetSelectionByName(nRace, WinningSelections[j], false).Trim();
                                            strWinner = Utils.StripNumber(strWinner);
                                        }
                                        else
                                        {
                                            strWinner = GetSelectionByName(nRace, WinningSelections[j], true).Trim();
                                        }
                                        GlobalModule.TodaysBetfairRaces[nRace].InferredWinner.Add(strWinner);
                                    }
                                    GlobalModule.TodaysBetfairRaces[nRace].FailedToGetInferredWinner = true;
                                    GlobalModule.TodaysBetfairRaces[nRace].Winner = "?";
                                    GlobalModule.TodaysBetfairRaces[nRace].TimeInferredWinnerRecorded = timeNowUTC;
                                    SetWinners(nRace, "?", true);
                                }
                            }
                        }
                        // The bit is set whenever the wait has passed, including after failed or
                        // skipped inference, so no second attempt is made.
                        GlobalModule.TodaysBetfairRaces[nRace].CheckedResults |= 1;
                        UpdateRaceLevelResultFlag(nRace, false, true);
                        // The settled sound needs a successful inference, CheckForWinners(nRace,
                        // 1) returning true, the option turned on and a loaded sound.
                        if ((!GlobalModule.TodaysBetfairRaces[nRace].FailedToGetInferredWinner) && CheckForWinners(nRace, 1) && (GlobalModule.PlaySettledBetSound) && (GlobalModule.SettledBetSound != null))
                        {
                            try { SettledBetSound.Play(); } catch { }
                        }
                    } //End of check if time has elapsed
                } //End of check if we know result already
            } //End of if Gone In-Play
            else
            {
                // Only non-in-play dog races with Country 1 look for a posted result; every other
                // non-in-play race is marked as checked with no result.
                if (GlobalModule.TodaysBetfairRaces[nRace].Sport == 2 && GlobalModule.TodaysBetfairRaces[nRace].Country == 1)
                {
                    if ((GlobalModule.TodaysBetfairRaces[nRace].CheckedResults & 1) != 1)
                    {
                        // An empty return means no result is available yet. Bit 1 stays clear, so
                        // the lookup is tried again on the next call.
                        string dogWinners = CheckDogResults(nRace);
                        if (dogWinners != string.Empty)
                        {
                            // The result text after ReplaceCommas is split on newlines into
                            // InferredWinner and stored whole as Winner.
                            string strRawWinner = ReplaceCommas(dogWinners);
                            GlobalModule.TodaysBetfairRaces[nRace].InferredWinner.AddRange(strRawWinner.Split('\n'));
                            GlobalModule.TodaysBetfairRaces[nRace].Winner = strRawWinner;
                            GlobalModule.TodaysBetfairRaces[nRace].TimeInferredWinnerRecorded = timeNowUTC;
                            StoreRaceResult(nRace);
                            SetWinners(nRace, strRawWinner, true);
                            GlobalModule.TodaysBetfairRaces[nRace].CheckedResults |= 1;
                            UpdateRaceLevelResultFlag(nRace, false, true);
                            if ((!GlobalModule.TodaysBetfairRaces[nRace].FailedToGetInferredWinner) && CheckForWinners(nRace, 1) && (GlobalModule.PlaySettledBetSound) && (GlobalModule.SettledBetSound != null))
                            {
                                try { SettledBetSound.Play(); } catch { }
                            }
                        }
                    }
                }
                else
                {
                    GlobalModule.TodaysBetfairRaces[nRace].CheckedResults |= 1;
                }
            }
            // The grids are refreshed on every call that gets past the early return.
            RefreshRaceGrids();
        }

        /// <summary>
        /// Writes the race's Winner into GlobalModule.RaceResults, keyed by MarketID. It overwrites
        /// an existing entry or appends a new one, and skips "?" and empty winners; forced-closure
        /// text such as "-&gt;Set aside" is stored.
        /// </summary>
        private void StoreRaceResult(int nRace)
        {
            if ((GlobalModule.TodaysBetfairRaces[nRace].Winner != "?") && (GlobalModule.TodaysBetfairRaces[nRace].Winner != string.Empty))
            {
                int index = GetResultIndex(GlobalModule.TodaysBetfairRaces[nRace].MarketID);
                if (index >= 0)
                {
                    GlobalModule.RaceResults[index].Winner = GlobalModule.TodaysBetfairRaces[nRace].Winner;
                }
                else
                {
                    RaceResult rr = new RaceResult();
                    rr.MarketID = GlobalModule.TodaysBetfairRaces[nRace].MarketID;
                    rr.Winner = GlobalModule.TodaysBetfairRaces[nRace].Winner;
                    GlobalModule.RaceResults.Add(rr);
                }
            }
        }

        private int GetResultIndex(string marketID)
        {
            int ret = -1;
            // Linear search that stops at the first matching MarketID and returns -1 when there is
            // none.
            for (int i = 0; ((ret == -1) && (i < GlobalModule.RaceResults.Count)); i++)
            {
                if (GlobalModule.RaceResults[i].MarketID == marketID)
                {
                    ret = i;
                }
            }
            return ret;
        }

        /// <summary>
        /// Appends every betting system's bets for the race to the caller's lists and returns the
        /// size of AllBets, not TestBets. With no betting systems it returns 0 and leaves the lists
        /// untouched.
        /// </summary>
        private int GetTotalBetsOnMarket(int nRace, ref List<string> AllBets, ref List<string> TestBets)
        {
            if (GlobalModule.bettingSystems == null)
            {
                return 0;
            }
            int i = 0;
            for (i = 0; i < GlobalModule.bettingSystems.Length; i++)
            {
                GlobalModule.bettingSystems[i].GetAllBetsOnMarket(nRace, ref AllBets, ref TestBets);
            }
            return AllBets.Count;
        }

        /// <summary>
        /// Returns the posted dog result for a dog race with Country 1, or an empty string when
        /// none is found. A win market uses its own TheDogsID. A place market uses the TheDogsID of
        /// the race whose MarketID equals its AssocMarketID, but its own NumberOfWinners.
        /// </summary>
        private string CheckDogResults(int nRace)
        {
            string retVal = string.Empty;
            int index;
            int numWinners;
            if ((GlobalModule.TodaysBetfairRaces[nRace].Sport == 2) && (GlobalModule.TodaysBetfairRaces[nRace].Country == 1))
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 1)
                {
                    index = GlobalModule.DogResults.IndexOfKey(GlobalModule.TodaysBetfairRaces[nRace].TheDogsID);
                    numWinners = GlobalModule.TodaysBetfairRaces[nRace].NumberOfWinners;
                }
                else
                {
                    // No TheDogs details for place markets... reference if assoc race
                    int nWinRace = GetRaceIndexFromMarketID(GlobalModule.TodaysBetfairRaces[nRace].AssocMarketID);
                    // If the associated race cannot be found, index -1 leads to an empty result.
                    if (nWinRace >= 0)
                    {
                        index = GlobalModule.DogResults.IndexOfKey(GlobalModule.TodaysBetfairRaces[nWinRace].TheDogsID);
                        numWinners = GlobalModule.TodaysBetfairRaces[nRace].NumberOfWinners; // Should always be same count as win race, I think!
                    }
                    else
                    {
                        index = -1;
                        numWinners = 0; // A number for the compiler!
                    }
                }
                if (index >= 0)
                {
                    // The DogResults entry is cast to TheDogsFeedItem, and its Winner text is
                    // passed to GetWinnersFromRSSList together with the number of winners wanted.
                    retVal = GetWinnersFromRSSList(((TheDogsFeedItem)(GlobalModule.DogResults.GetByIndex(index))).Winner, numWinners);
                }
                else
                {
                    retVal = string.Empty;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Collects the TBEReference of every bet in BetsByReference on this market, then removes
        /// each one from BetRefStatusList. Nothing is removed when that list is null.
        /// </summary>
        private void RemoveBetReferencesFromStatusList(string marketID)
        {
            List<string> refs = new List<string>();
            KeyValuePair<string, TBEBet> entry;
            foreach (var tempEntry in GlobalModule.BetsByReference)
            {
                entry = (KeyValuePair<string, TBEBet>)tempEntry;
                // The type test also excludes null values, so MarketId is only read on real bets.
                if ((entry.Value is TBEBet) && (entry.Value.MarketId == marketID))
                {
                    refs.Add(entry.Value.TBEReference);
                }
            }
            if (refs.Count > 0)
            {
                for (int i = 0; i < refs.Count; i++)
                {
                    if (GlobalModule.BetRefStatusList != null)
                    {
                        GlobalModule.BetRefStatusList.RemoveItem(refs[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Same as the previous method, but for ClearedBetRefStatusList.
        /// </summary>
        private void RemoveBetReferencesFromClearedStatusList(string marketID)
        {
            List<string> refs = new List<string>();
            KeyValuePair<string, TBEBet> entry;
            foreach (var tempEntry in GlobalModule.BetsByReference)
            {
                entry = (KeyValuePair<string, TBEBet>)tempEntry;
                if ((entry.Value is TBEBet) && (entry.Value.MarketId == marketID))
                {
                    refs.Add(entry.Value.TBEReference);
                }
            }
            if (refs.Count > 0)
            {
                for (int i = 0; i < refs.Count; i++)
                {
                    if (GlobalModule.ClearedBetRefStatusList != null)
                    {
                        GlobalModule.ClearedBetRefStatusList.RemoveItem(refs[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the time since closure to choose a stage. Example with closeThreshold 30 seconds,
        /// MaxWaitForResults 10 and MaxProcessingTime 5 minutes: at 20 seconds nothing happens;
        /// from 30 seconds GetClosedMarketResults runs on each call; from 10 minutes closure is
        /// forced; from 15 minutes the race is marked AllDone once every tab agrees.
        /// </summary>
        private void ProcessClosedMarket(int nRace, ref DateTime timeNowUTC)
        {
            // Tidy up race status lists
            // Doesn't matter if they are no longer there!
            GlobalModule.RaceStatusList.RemoveRace(GlobalModule.TodaysBetfairRaces[nRace].DetailsID);
            GlobalModule.TodaysBetfairRaces[nRace].SLOddsRequested = 0;
            // Live odds are refreshed for this race and, if it has one, its associated race.
            UpdateLiveOdds(nRace);
            if (GlobalModule.TodaysBetfairRaces[nRace].AssocRaceNo >= 0)
            {
                UpdateLiveOdds(GlobalModule.TodaysBetfairRaces[nRace].AssocRaceNo);
            }
            ResetPlacingBets(GlobalModule.TodaysBetfairRaces[nRace].MarketID); // Just in case it hangs around due to an error!

            // This returns early only if the race is AllDone and every tab also reports it done;
            // otherwise processing goes on.
            if ((GlobalModule.TodaysBetfairRaces[nRace].AllDone) && IsRaceAllDoneOnAllTabs(nRace)) // Multiplan - need to check other tabs
            {
                return;
            }
            if ((GlobalModule.TodaysBetfairRaces[nRace].AutoAdvanced) || (GlobalModule.TodaysBetfairRaces[nRace].AutoClosed))
            {
                return;
            }

            // The first call after closure records TimeClosed, and every stage is measured from
            // it.
            if (GlobalModule.TodaysBetfairRaces[nRace].TimeClosed <= nullDate)
            {
                GlobalModule.TodaysBetfairRaces[nRace].TimeClosed = timeNowUTC;
            }
            TimeSpan ts = timeNowUTC.Subtract(GlobalModule.TodaysBetfairRaces[nRace].TimeClosed);
            if (ts.TotalMinutes >= (GlobalModule.MaxWaitForResults + GlobalModule.MaxProcessingTime))
            {
                // If some tab is not done yet, the reason is logged and the same check runs again
                // on the next call.
                if (IsRaceAllDoneOnAllTabs(nRace)) // Multiplan - check all tabs
                {
                    GlobalModule.TodaysBetfairRaces[nRace].AllDone = true;
                    // Tag the time this was marked as all done
                    GlobalModule.TodaysBetfairRaces[nRace].AllDoneTime = timeNowUTC;
                    // Tie up state information in case it's not been flagged elsewhere
                    GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus = 3;
                    // The value 7 sets bits 1, 2 and 4 of CheckedResults in one step.
                    GlobalModule.TodaysBetfairRaces[nRace].CheckedResults = 7;
                    UpdateRaceLevelResultFlag(nRace, false, false);
                    if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.CLOSED)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, $"{nRace},Changed from status {GlobalModule.TodaysBetfairRaces[nRace].MarketStatus} to CLOSED");
                    }
                    GlobalModule.TodaysBetfairRaces[nRace].MarketStatus = TBEMarketStatus.CLOSED;
                    GlobalModule.TodaysBetfairRaces[nRace].InPlayDelay = 0;
                    SetRaceStatus(nRace, TBEMarketStatus.CLOSED, 0);
                    GlobalModule.TodaysBetfairRaces[nRace].Monitoring = false;
                    SetMonitoringFlags(nRace, false);

                    // tidy up lists
                    GlobalModule.BetStatusList.RemoveItem(GlobalModule.TodaysBetfairRaces[nRace].MarketID);
                    RemoveBetReferencesFromStatusList(GlobalModule.TodaysBetfairRaces[nRace].MarketID);
                    GlobalModule.ClearedBetStatusList.RemoveItem(GlobalModule.TodaysBetfairRaces[nRace].MarketID);
                    RemoveBetReferencesFromClearedStatusList(GlobalModule.TodaysBetfairRaces[nRace].MarketID);

                    // Save the plugin configuration and settings if the race had matched bets
                    if (RaceContainsMatchedBets(nRace))
                    {
                        SavePluginConfigDetails();
                        SaveSettings();
                    }

                    // Dump the Races and Runners for debugging
                    Utils.DumpRaces(true);
                    Utils.DumpRunners(true);
                }
                else
                {
                    Utils.LogDebug(GlobalModule.DebugLog, $"{nRace},Race is not showing as complete on all betting tabs");
                    Utils.LogDebug(GlobalModule.DebugLog, $"{nRace},Tab status reports {GetAllDoneStatusForAllTabs(nRace)}");
                }
            }
            else
            {
                // Until the final stage begins, this branch runs on every call in the window. It
                // clears the status lists and calls ForceRaceClosure again each time.
                if (ts.TotalMinutes >= GlobalModule.MaxWaitForResults)
                {
                    // Force closure after MaxWaitForResults
                    // Tidy up race status lists
                    GlobalModule.BetStatusList.RemoveItem(GlobalModule.TodaysBetfairRaces[nRace].MarketID);
                    RemoveBetReferencesFromStatusList(GlobalModule.TodaysBetfairRaces[nRace].MarketID);
                    GlobalModule.ClearedBetStatusList.RemoveItem(GlobalModule.TodaysBetfairRaces[nRace].MarketID);
                    RemoveBetReferencesFromClearedStatusList(GlobalModule.TodaysBetfairRaces[nRace].MarketID);

                    ForceRaceClosure(nRace, timeNowUTC);
                    RefreshRaceGrids();
                }
                else
                {
                    if (ts.TotalSeconds >= GlobalModule.closeThreshold)
                    {
                        // The ProcessingClosure flag stops overlapping result fetches. Because
                        // errors are caught and logged, the flag is always cleared afterwards.
                        if (GlobalModule.TodaysBetfairRaces[nRace].ProcessingClosure)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, $"{nRace},GetClosedMarket called when closure still being processed. BetUpdateStatus={GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus}");
                        }
                        else
                        {
                            GlobalModule.TodaysBetfairRaces[nRace].ProcessingClosure = true;
                            try
                            {
                                GetClosedMarketResults(nRace);
                            }
                            catch (Exception ex)
                            {
                                Utils.LogError($"GetClosedMarketResults - Error:{ex.Message}\n{ex.InnerException?.Message ?? ""}");
                            }
                            GlobalModule.TodaysBetfairRaces[nRace].ProcessingClosure = false;
                        }
                    }
                }
            }
            // The commentary is updated on every call that gets past the early returns.
            UpdateRaceCommentary(nRace);
        }
        #endregion

        // Determine if any bets notches up matched amounts
        private static bool RaceContainsMatchedBets(int nRace)
        {
            bool retVal = false; // default value
            if (GlobalModule.TodaysBetfairRaces[nRace].MatchedBets != null)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].MatchedBets.Count > 0)
                {
                    retVal = true;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Asks each of the first NumSystems betting systems in turn and stops at the first one
        /// that reports bets. The loop limit is NumSystems, not the array length.
        /// </summary>
        private static bool RaceContainsAnyBets(int nRace)
        {
            bool retVal = false;
            for (int i = 0; ((!retVal) && (i < GlobalModule.NumSystems)); i++)
            {
                retVal = GlobalModule.bettingSystems[i].RaceContainsAnyBets(nRace);
            }
            return retVal;
        }

        /// <summary>
        /// Adding and then removing a "dummy" entry leaves a working dictionary unchanged. Any
        /// exception from that round trip, such as an existing "dummy" key, clears the dictionary
        /// instead.
        /// </summary>
        private void ForceInitialise(Dictionary<string, TBEBet> dict)
        {
            if (dict == null)
            {
                dict = new Dictionary<string, TBEBet>();
            }
            try
            {
                TBEBet tempBet = new TBEBet();
                dict.Add("dummy", tempBet);
                dict.Remove("dummy");
            }
            catch
            {
                dict.Clear();
            }
        }

        //Somehow we've got to the point where the maximum wait for results has passed
        //and nothing has happened! Only option is to force the thing closed
        private void ForceRaceClosure(int nRace, DateTime timeNowUTC)
        {
            // A race with no usable winner that has not been force-closed yet is recorded as
            // "->Set aside", stores that result, and has its exposure unwound; this path runs once
            // because ForcedClose is then set.
            if (((GlobalModule.TodaysBetfairRaces[nRace].Winner == string.Empty) || (GlobalModule.TodaysBetfairRaces[nRace].Winner == "?")) && !GlobalModule.TodaysBetfairRaces[nRace].ForcedClose)
            {
                GlobalModule.TodaysBetfairRaces[nRace].Winner = "->Set aside";
                GlobalModule.TodaysBetfairRaces[nRace].TimeInferredWinnerRecorded = timeNowUTC;
                StoreRaceResult(nRace);
                GlobalModule.TodaysBetfairRaces[nRace].ForcedClose = true;
                GlobalModule.TodaysBetfairRaces[nRace].ForcedCloseTime = timeNowUTC;
                // Tidy up state information in case it's not been flagged elsewhere
                GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus = 3;
                // Setting CheckedResults to 7 marks all three result bits at once, so the
                // suspended-market result steps are skipped afterwards.
                GlobalModule.TodaysBetfairRaces[nRace].CheckedResults = 7;
                UpdateRaceLevelResultFlag(nRace, false, false);
                UnwindExposure(nRace);
                if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.CLOSED)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, $"{nRace},Changed from status {GlobalModule.TodaysBetfairRaces[nRace].MarketStatus} to CLOSED");
                }
                GlobalModule.TodaysBetfairRaces[nRace].MarketStatus = TBEMarketStatus.CLOSED;
                GlobalModule.TodaysBetfairRaces[nRace].InPlayDelay = 0;
                SetRaceStatus(nRace, TBEMarketStatus.CLOSED, 0);
                GlobalModule.TodaysBetfairRaces[nRace].Monitoring = false;
                SetMonitoringFlags(nRace, false);
                // AllDone is set on both paths, but ProcessClosedMarket still returns early only
                // when every tab also reports the race done.
                GlobalModule.TodaysBetfairRaces[nRace].AllDone = true;
            }
            else
            {
                // Tidy up state information in case it's not been flagged elsewhere
                GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus = 3;
                // The else path performs the same closure steps without storing a result or
                // unwinding exposure.
                GlobalModule.TodaysBetfairRaces[nRace].CheckedResults = 7;
                UpdateRaceLevelResultFlag(nRace, false, false);
                if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.CLOSED)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, $"{nRace},Changed from status {GlobalModule.TodaysBetfairRaces[nRace].MarketStatus} to CLOSED");
                }
                GlobalModule.TodaysBetfairRaces[nRace].MarketStatus = TBEMarketStatus.CLOSED;
                GlobalModule.TodaysBetfairRaces[nRace].InPlayDelay = 0;
                SetRaceStatus(nRace, TBEMarketStatus.CLOSED, 0);
                GlobalModule.TodaysBetfairRaces[nRace].Monitoring = false;
                SetMonitoringFlags(nRace, false);
                GlobalModule.TodaysBetfairRaces[nRace].AllDone = true;
            }
        }

        /// <summary>
        /// Marks every matched and unmatched bet as LAPSED and SETTLED and stamps each one with the
        /// current UTC time. Both lists must be non-null, and their entries are cast to TBEBet.
        /// </summary>
        private void SetAllBetsToLapsed(int nRace)
        {
            for (int j = 0; j < GlobalModule.TodaysBetfairRaces[nRace].MatchedBets.Count; j++)
            {
                TBEBet tempBet = (TBEBet)GlobalModule.TodaysBetfairRaces[nRace].MatchedBets[j];
                tempBet.BetStatus = TBEBetStatus.LAPSED;
                tempBet.BetMatchedStatus = TBEBetMatchedStatus.SETTLED;
                tempBet.SettledDate = DateTime.UtcNow;
            }
            for (int j = 0; j < GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets.Count; j++)
            {
                TBEBet tempBet = (TBEBet)GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets[j];
                tempBet.BetStatus = TBEBetStatus.LAPSED;
                tempBet.BetMatchedStatus = TBEBetMatchedStatus.SETTLED;
                tempBet.SettledDate = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// True as soon as any betting system reports bets for the race; the remaining systems are
        /// not asked.
        /// </summary>
        private bool HasBets(int nRace)
        {
            bool retVal = false;
            for (int i = 0; ((!retVal) && (i < GlobalModule.bettingSystems.Length)); i++)
            {
                retVal = GlobalModule.bettingSystems[i].HasBets(nRace);
            }
            return retVal;
        }
        /// <summary>
        /// Same early stop as HasBets, but for live bets.
        /// </summary>
        private bool HasLiveBets(int nRace)
        {
            bool retVal = false;
            for (int i = 0; ((!retVal) && (i < GlobalModule.bettingSystems.Length)); i++)
            {
                retVal = GlobalModule.bettingSystems[i].HasLiveBets(nRace);
            }
            return retVal;
        }
        /// <summary>
        /// Same early stop as HasBets, but for test bets.
        /// </summary>
        private bool HasTestBets(int nRace)
        {
            bool retVal = false;
            for (int i = 0; ((!retVal) && (i < GlobalModule.bettingSystems.Length)); i++)
            {
                retVal = GlobalModule.bettingSystems[i].HasTestBets(nRace);
            }
            return retVal;
        }
    }
}

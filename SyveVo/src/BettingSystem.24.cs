/*
 * Decides which runners of one monitored horse race qualify for a back or lay bet on this tab,
 * optionally using prices from the race's associated win or place market. A chain of race-level
 * gates returns early, leaving commentary on the race. Races that pass have their runner prices,
 * ratings, indices and volumes gathered into parallel arrays. One ranking key chosen by the
 * criteria is sorted, and the other arrays are put into that order. Ranks are derived and win and
 * place arrays are chosen for the market type. A loop then tests each ranked runner, writes runner
 * commentary and appends passing selection IDs to the back or lay output string.
 */
using BetfairNGHorses;
using DevExpress.XtraEditors;
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using TBE.Common;
using MIVEFEN.Data;
using TBE.PluginsInterface;

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        #region......private and public functions used in this module

        /// <summary>
        /// nRace and nAssocRace index GlobalModule.TodaysBetfairRaces, and a negative nAssocRace
        /// means no associated market is used. theRace and assocRace are the tab's monitored
        /// records for those two markets; they receive commentary and processed flags. Only passing
        /// runners are appended to the two out strings, through AddSelection. A BetType of 0 fills
        /// backSelectionIDs and 1 fills laySelectionIDs, so at most one of them gains entries in a
        /// call.
        /// </summary>
        void GetManualHorseSelections(int nRace, MIVEFEN.Data.MonitoredRaces theRace, int nAssocRace, MIVEFEN.Data.MonitoredRaces assocRace, out string backSelectionIDs, out string laySelectionIDs)
        {
            bool bJointFavs = false;
            bool[] bNonRunners;
            // Price arrays for this race, one slot per runner, indexed like MarketInfo.Runners
            // until the ranking sort reorders them. The 2 and 3 variants are the second and third
            // price arrays that GetBFPriceArrays fills, and they back UseOdds types 2 and 3 later
            // on.
            double[] dOdds, dOdds2, dOdds3;                         //arrays to hold Betfair prices
            double[] dBackOdds, dBackOdds2, dBackOdds3;             //arrays to hold Betfair back prices
            double[] dLayOdds, dLayOdds2, dLayOdds3;                //arrays to hold Betfair lay prices
            double[] dRatios, dRatios2, dRatios3;                   //arrays to hold price ratios
            double[] dSPAverages;                                   //array to hold Betfair SP average prices
            double[] dActualBSP;                                    //array to hold actual Betfair SP prices
            double[] dLiveOdds;
            double[] dFCOdds;                                       //array to hold FC Odds
            // dVols holds each runner's total matched amount, and dMatchedPercentages holds that
            // amount as a share of the market total. dVols is also the ranking key when
            // AutoSubType is 2.
            double[] dVols, dMatchedPercentages;                    //arrays to hold matched amounts and percentages
            long[] iSelectionIDs;                                   //array to hold selection IDs
            // Market order indices and FC indices per runner. They act as the ranking keys for
            // AutoSubType 1 and 5 respectively, and iBFIndices is also handed to the custom
            // processor as nBFIndex.
            int[] iBFIndices, iFCIndices;
            long[] iRatings;                                        //array to hold Betfair ratings
            string[] sSelectionNames;
            double totalMatchedAmount = 0;
            // The Tmp arrays hold the associated market's data when the criteria need it.
            // Otherwise they are allocated at this race's runner count and left at default values,
            // so the shared reorder, copy and custom-processing code can index them without null
            // checks.
            bool[] bTmpNonRunners;
            double[] dTmpOdds, dTmpOdds2, dTmpOdds3;
            double[] dTmpBackOdds, dTmpBackOdds2, dTmpBackOdds3;
            double[] dTmpLayOdds, dTmpLayOdds2, dTmpLayOdds3;
            double[] dTmpRatios, dTmpRatios2, dTmpRatios3;
            double[] dTmpSPAverages, dTmpActualBSP, dTmpLiveOdds;
            double[] dTmpValueMatched, dTmpValueMatchedPercentage;
            long[] iTmpSelectionIDs;                                //temp array to hold selection IDs
            int[] iTmpBFIndices, iTmpFCIndices;                     //temp arrays to hold Betfair/FC indices
            long[] iTmpRatings;                                     //temp array to hold Betfair ratings
            string[] sTmpSelectionNames;
            double totalMatchedAmount_AssocMarket = 0;
            // By the end of the branch for the chosen AutoSubType, dRankOdds holds the ranking key
            // and iRankSelectionIDs holds the selection IDs, both in rank order. The main loop
            // walks iRankSelectionIDs, so position i in each reordered array refers to the same
            // runner.
            double[] dRankOdds = null;
            long[] iRankSelectionIDs = null;
            // Selection IDs kept in their original market order, taken before any sort.
            // ReorderArraysIntoCorrectOrder receives them with the ranked IDs so it can move the
            // other arrays from market order into rank order.
            long[] iOrigSelectionIDs = null;
            long[] iOrigTmpSelectionIDs = null;
            // dCheckOdds, dCheckOddsAlt, the three dBFOdds arrays and the three dCheckRatios
            // arrays are filled by GetOddsForChecking. They are the prices used by the Ranges
            // check, the odds range test, the odds ratio test, the distance calculations and the
            // custom processor.
            double[] dCheckOdds = null;
            double[] dFinalLiveOdds = null;
            double[] dFinalFCOdds = null;
            double[] dBFOdds1 = null;
            double[] dBFOdds2 = null;
            double[] dBFOdds3 = null;
            double[] dCheckOddsAlt = null;
            // The dWin* and dPlace* arrays are filled from either this race's arrays or the
            // associated arrays, depending on the market type. As a result, the placement-odds
            // code reads win prices from dWin* and place prices from dPlace* whichever kind of
            // market this race is.
            double[] dWinOdds1 = null;
            double[] dWinOdds2 = null;
            double[] dWinOdds3 = null;
            double[] dPlaceOdds1 = null;
            double[] dPlaceOdds2 = null;
            double[] dPlaceOdds3 = null;
            double[] dProjBSPWinOdds = null;
            double[] dProjBSPPlaceOdds = null;
            double[] dActualBSPWinOdds = null;
            double[] dActualBSPPlaceOdds = null;
            double[] dCheckRatios1 = null;
            double[] dCheckRatios2 = null;
            double[] dCheckRatios3 = null;
            double[] dWinRatios1 = null;
            double[] dWinRatios2 = null;
            double[] dWinRatios3 = null;
            double[] dPlaceRatios1 = null;
            double[] dPlaceRatios2 = null;
            double[] dPlaceRatios3 = null;
            double[] dMatchedAmounts = null;
            double[] dWinMatchedAmounts = null;
            double[] dPlaceMatchedAmounts = null;
            double[] dMatchedPercentagesFinal = null;
            double[] dWinMatchedPercentages = null;
            double[] dPlaceMatchedPercentages = null;
            int[] iFinalBFIndices = null;
            long[] iFinalRatings = null;
            // tmpRank holds each runner's rank by position in rank order. iTmpRank holds the
            // reverse ("last race") rank that SetReverseRankingValue derives from tmpRank and the
            // non-runner flags.
            int[] tmpRank = null;
            int[] iTmpRank = null;                                  //last race ranks
            // Passed to every AddSelection call and not changed anywhere in this method.
            int selectionRow = 1;
            int i, j, horseIndex, tmpInt;
            // Declared once, outside the runner loop, and written by GetSnapshotMovement only when
            // the steamer/drifter check runs. The same variables are copied into the
            // custom-processing data for each runner.
            double snapshot1Odds = 0, snapshot2Odds = 0, steamerPcMovement = 0, drifterPcMovement = 0, pctVolMovement = 0;
            string almsg;
            string sTemp = string.Empty;
            // oldMarketInfo is the tab's first snapshot of the snapshot race and tmpBfMarketInfo
            // is that race's current market info. The two are compared by GetSnapshotMovement.
            MIVEFEN.Data.BetfairMarketInfo oldMarketInfo = null, tmpBfMarketInfo = null;
            // Set when the steamer block has already decided a runner, so the drifter block is
            // skipped. It is cleared before each successful movement read.
            bool bChecked = false;
            // Code for the source of the ranking key, passed to ReorderArraysIntoCorrectOrder. The
            // branches below mark 1 as Betfair odds, 2 live odds, 3 race order, 4 matched amount,
            // 6 projected BSP, 7 actual BSP, 8 FC odds, 9 ratings, 10 FC index and 11 lay odds.
            // Negative values mark the same sources when they are taken from the associated
            // market's arrays.
            int ValidSelection = 0;
            // Per-runner pass flag. Most checks in the loop run only while it is true, and the
            // first check that clears it writes the runner's commentary.
            bool bContinue;
            double oddsRatio;
            double distanceToFav, distanceToPrev, distanceToNext, distanceToSpecific;
            double octmp, octmp2;
            int tickOdds, tickOdds2;

            //assume so
            backSelectionIDs = string.Empty;
            // Both outputs start empty, so an early return before the runner loop hands back no
            // selections.
            laySelectionIDs = string.Empty;

            // Race-level guard. Without criteria, parameters and a populated market runner list,
            // the per-runner arrays cannot be sized, so the race only gets commentary.
            if (Parameters == null ||
               Criteria == null ||
               Criteria.Horses == null ||
               GlobalModule.TodaysBetfairRaces[nRace] == null ||
               GlobalModule.TodaysBetfairRaces[nRace].Runners == null ||
               GlobalModule.TodaysBetfairRaces[nRace].MarketInfo == null ||
               GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners == null ||
               GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length == 0)
            {
                //quit if no data
                SetCommentary(theRace, "No race information available");
                // Parameters is tested again because this branch may have been reached with
                // Parameters itself null. CommentaryChanged limits the debug line to calls where
                // SetCommentary reports that the race's message changed.
                if (Parameters != null && Parameters.LogDebug && theRace.CommentaryChanged)
                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                return;
            }

            // The associated market is validated only when an index was supplied and
            // IsAssocRaceRequired says the criteria need it for this race. In any other case a
            // missing associated market does not block the race.
            if (nAssocRace >= 0)
            {
                if (IsAssocRaceRequired(Criteria, GlobalModule.TodaysBetfairRaces[nRace]))
                {
                    if (GlobalModule.TodaysBetfairRaces[nAssocRace] == null ||
                       GlobalModule.TodaysBetfairRaces[nAssocRace].Runners == null ||
                       GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo == null ||
                       GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners == null ||
                       GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length == 0)
                    {
                        //quit if no data
                        SetCommentary(theRace, "No associated race information available");
                        // Parameters is known to be non-null here, because the first guard
                        // returned if it was null.
                        if (Parameters.LogDebug && theRace.CommentaryChanged)
                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                        return;
                    }
                }
            }

            //dump runner details ?
            if (!theRace.DataDumpedToLog)
            {
                // Runner details are logged once per race, and DataDumpedToLog stops the dump from
                // repeating on later calls. A race whose runners are still null logs that fact
                // once and can be dumped properly later, when its runners arrive.
                if (theRace.Runners != null)
                {
                    //dump details to log
                    Utils.LogRunnerDetails(Criteria.Title, theRace);
                    theRace.DataDumpedToLog = true;
                }
                else if (!theRace.NullRunnersDumpedToLog)
                {
                    //dump null details to log once
                    Utils.LogDebug(DebugLog, $"{nRace}: Runners is null");
                    theRace.NullRunnersDumpedToLog = true;
                }
            }

            //check sequential link validity
            Parameters.LinkSeqIndex = GetValidSequentialIndex();

            //check to see whether another sequential tab is running
            if (!CheckSequentialTab((int)this.Tag))
            {
                //not running so quit
                theRace.Commentary = "Sequential linked tabs in operation (this tab is not the 'active' tab)";
                // This gate and the linked-race gate set Commentary directly instead of calling
                // SetCommentary. Their debug lines are written without testing CommentaryChanged,
                // so they are logged on each call while debug logging is on.
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                return;
            }

            //if any links, have we bet already on a linked tab?
            if (!CheckLinkedRaces(theRace.MarketID))
            {
                //link didn't validate
                theRace.Commentary = "A bet on this race already exists on a linked betting tab";
                // CheckLinkedRaces is given the market ID and fails when a linked tab already
                // holds a bet on this market. The whole race is dropped before any prices are
                // gathered.
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                return;
            }


            //check that all must have runners are present
            if (!CheckMustRuns(nRace, theRace))
            {
                //(at least 1) must have runners are missing
                SetCommentary(theRace, "Some must run selections were non-runners");
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                return;
            }

            //check to see whether there have been any non-runners since first snapshot taken
            if (chkHorseNoNRSinceSnap1.Checked)
            {
                // Enforced only when the tab's check box is ticked and a first snapshot time is
                // recorded. Races that have no snapshot yet pass through; NRSinceSnap1 counts
                // non-runners declared after that snapshot was taken.
                if (!IsBlank(theRace.TimeSnapshot1Taken) && NRSinceSnap1(theRace) > 0)
                {
                    //wait to take account of any NRs
                    SetCommentary(theRace, "Race contains non-runners declared after first snapshot taken");
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                        Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                    return;
                }
            }

            //check to see whether the race can be ranked by FCIndex
            if (Criteria.Horses.AutoSubType == 5)
            {
                // AutoSubType 5 ranks runners by FC index, so a race without FC indices cannot be
                // ranked. It is refused before any arrays are built.
                if (!RaceHasFCIndices(nRace))
                {
                    //quit
                    SetCommentary(theRace, "Race cannot be ranked by FC Index");
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                        Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                    return;
                }
            }

            //if "mandated flags" option selected, then ensure flags have been loaded
            if (GlobalModule.TodaysBetfairRaces[nRace].Country == 1 &&
               !GlobalModule.HorseDataLoaded &&
               Criteria.Horses.FlagsAreMandated)
            {
                //flags not loaded, so quit
                SetCommentary(theRace, "Mandated flags specified - but flags are not loaded");
                // This gate applies only to races whose Country value is 1. The per-runner flag
                // block later repeats the mandated-flags test for any race with a Country below 3.
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                return;
            }


            //check liquidity
            if (Criteria.Horses.MinLiquidity >= 0.01)
            {
                // A MinLiquidity below 0.01 disables the check. Otherwise the market's total
                // matched must reach it; for example, 4,500 matched against a minimum of 5,000
                // stops the race.
                if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.TotalMatched < Criteria.Horses.MinLiquidity)
                {
                    SetCommentary(theRace, $"Liquidity too low ({GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.TotalMatched}) - Min: {Criteria.Horses.MinLiquidity}");
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                        Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                    return;
                }
            }

            //check race going
            if (GlobalModule.TodaysBetfairRaces[nRace].Country < 3)
            {
                // An empty going filter is written back to the criteria object as the wildcard, so
                // this check passes straight through on this and later calls.
                if (string.IsNullOrEmpty(Criteria.Horses.UKRaceGoing))
                    Criteria.Horses.UKRaceGoing = "|ALL|";

                if (Criteria.Horses.UKRaceGoing != "|ALL|")
                {
                    // Both sides are pipe-delimited, so Contains matches whole tokens only. For
                    // example, a filter of |GOOD|SOFT| passes a race whose going normalises to
                    // SOFT, because |SOFT| is found. A going that normalises to a longer name
                    // needs its own token in the filter.
                    string going2 = $"|{Utils.NormaliseGoing(GlobalModule.TodaysBetfairRaces[nRace].Going)}|";
                    if (!Criteria.Horses.UKRaceGoing.Contains(going2))
                    {
                        SetCommentary(theRace, $"Invalid going ({going2.Replace("|", "")})");
                        if (Parameters.LogDebug && theRace.CommentaryChanged)
                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                        return;
                    }
                }
            }

            //check race class
            if (GlobalModule.TodaysBetfairRaces[nRace].Country == 1)
            {
                tmpInt = 0;
                // CheckRaceClass runs even when classes are ignored, because its out value
                // supplies the class number for the commentary. GlobalModule.IgnoreClass lets a
                // failed check through.
                bool rcheck = CheckRaceClass(nRace, out tmpInt);
                if (!GlobalModule.IgnoreClass && !rcheck)
                {
                    SetCommentary(theRace, $"Invalid race class ({tmpInt})");
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                        Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                    return;
                }
            }

            //ranking lists - stop if there's a processing selection
            if (!Utils.IsBlank(Criteria.Horses.RankingList))
            {
                // With a ranking list set, a single attempted or processing selection stops
                // further selection on this race. The commentary is left alone when it already
                // reads "Bets identified", so that status stays visible.
                if ((theRace.AttemptedBets != null && theRace.AttemptedBets.Count >= 1) ||
                   (theRace.ProcessingIDs != null && theRace.ProcessingIDs.Count >= 1))
                {
                    if (theRace.Commentary != "Bets identified")
                        SetCommentary(theRace, "Selections processing/already processed");
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                        Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                    return;
                }
            }

            //recovery staking plans - stop if there's a processing selection
            if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters))
            {
                // Recovery staking plans are guarded the same way: any selection that is already
                // attempted or in progress blocks new ones for this race.
                if ((theRace.AttemptedBets != null && theRace.AttemptedBets.Count >= 1) ||
                   (theRace.ProcessingIDs != null && theRace.ProcessingIDs.Count >= 1))
                {
                    if (theRace.Commentary != "Bets identified")
                        SetCommentary(theRace, "Selections processing/already processed");
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                        Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                    return;
                }
            }

            //check number of bets against max
            List<long> tmpProcessingIDs = new List<long>();
            if (theRace.AttemptedBets != null)
            {
                // Attempted and processing IDs are merged without duplicates, so a selection found
                // in both lists counts once toward MaxBets and MaxPct.
                tmpProcessingIDs.AddRange(theRace.AttemptedBets);
            }
            if (theRace.ProcessingIDs != null)
            {
                //add items in this list to the list if they're not already present
                AddUniqueIDsToList(theRace.ProcessingIDs, tmpProcessingIDs);
            }
            // A MaxBets of 50 or more switches off both the count cap and the percentage cap.
            // Otherwise the percentage is rounded to a whole number. For example, 2 selections in
            // a 7-runner race give 2/7*100 = 28.57, which rounds to 29. A MaxPct of 25 then stops
            // the race, while 30 lets it continue.
            if (Criteria.Horses.MaxBets < 50)
            {
                if (tmpProcessingIDs.Count >= Criteria.Horses.MaxBets)
                {
                    //quit
                    if (theRace.Commentary != "Bets identified")
                        SetCommentary(theRace, "Selections processing/already processed");
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                        Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                    return;
                }
                else if (Math.Round((double)tmpProcessingIDs.Count / (double)theRace.NumRunners * 100) >= Criteria.Horses.MaxPct)
                {
                    //max pct reached by bets
                    if (theRace.Commentary != "Bets identified")
                        SetCommentary(theRace, "Selections processing/already processed");
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                        Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                    return;
                }
            }

            //stop if more bets attempted than selections
            if (theRace.SelectedRunners.Count > 0 && theRace.AttemptedBets.Count >= theRace.SelectedRunners.Count)
            {
                // Stops once the attempted bets reach the number of runners selected for this
                // race. An empty SelectedRunners list skips the test altogether.
                SetCommentary(theRace, "Attempted bets equals/exceeds no. of selections");
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                return;
            }

            //check to see whether book % is within range
            if (Criteria.Horses.BookPct > 0)
            {
                // GetBookValue gives the market's book percentage. It acts as a minimum for lay
                // bets and a maximum for back bets. With BookPct set to 105, a lay race at 102.50
                // is refused, and so is a back race at 108.00. These two returns set Commentary
                // directly and write no debug line.
                double tempTotal1 = GetBookValue(nRace);
                if (Parameters.BetType == 1)
                {
                    //lay - use less than
                    if (tempTotal1 < Criteria.Horses.BookPct)
                    {
                        theRace.Commentary = $"The book % ({tempTotal1:F2}) is less than the min specified:  {Criteria.Horses.BookPct:F2}";
                        return;
                    }
                }
                else
                {
                    //back - use greater than
                    if (tempTotal1 > Criteria.Horses.BookPct)
                    {
                        theRace.Commentary = $"The book % ({tempTotal1:F2}) is greater than the max specified:  {Criteria.Horses.BookPct:F2}";
                        return;
                    }
                }
            }

            // In-play waiting applies only when in-play bets are allowed. A market counts as not
            // yet in play while GoesInPlay is true and its in-play delay is still 0. The method
            // returns until that changes for the market the criteria depend on.
            if (Criteria.Horses.AllowInPlayBets)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 2)
                {
                    // A place market that is ranked or priced from the win market waits on the
                    // associated market. When each-way bets are set, it also waits on this market.
                    if (Criteria.Horses.RankWithWinForPlace || Criteria.Horses.WinForPlace)
                    {
                        if ((nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay == 0) ||
                            (Criteria.Horses.EWBet && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.InPlayDelay == 0))
                        {
                            //wait until associated (Win) market goes in-play
                            SetCommentary(theRace, "Waiting for associated market to go InPlay");
                            if (Parameters.LogDebug && theRace.CommentaryChanged)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                            return;
                        }
                    }
                    else
                    {
                        // The primary market's delay is read from theRace, while the associated
                        // market's delay is read from its MarketInfo. The associated market
                        // matters here only for each-way bets.
                        if ((GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay == 0) ||
                            (Criteria.Horses.EWBet && nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay == 0))
                        {
                            //wait until primary (Place) market goes in-play
                            SetCommentary(theRace, "Waiting for race to go InPlay");
                            if (Parameters.LogDebug && theRace.CommentaryChanged)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                            return;
                        }
                    }
                }
                else
                {
                    // Mirror of the place-market case, for a win market that is ranked or priced
                    // from the place market.
                    if (Criteria.Horses.RankWithPlaceForWin || Criteria.Horses.PlaceForWin)
                    {
                        if ((nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay == 0) ||
                            (Criteria.Horses.EWBet && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.InPlayDelay == 0))
                        {
                            //wait until associated (Place) market goes in-play
                            SetCommentary(theRace, "Waiting for associated market to go InPlay");
                            if (Parameters.LogDebug && theRace.CommentaryChanged)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                            return;
                        }
                    }
                    else
                    {
                        if ((GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay == 0) ||
                            (Criteria.Horses.EWBet && nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay == 0))
                        {
                            //wait until primary (Win) market goes in-play
                            SetCommentary(theRace, "Waiting for race to go InPlay");
                            if (Parameters.LogDebug && theRace.CommentaryChanged)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                            return;
                        }
                    }
                }
            }

            //bypass races whose in-play prices have already been processed
            if (Criteria.Horses.MarketTypes == 3)
            {
                // When MarketTypes is 3, the race is skipped only once both this market and the
                // associated one have had their actual BSP or live prices processed. One market
                // alone is not enough.
                bool bRaceProcessed = false;
                bool bAssocRaceProcessed = false;
                // A market counts as processed when it is a BSP market that goes in play, is in
                // play now (delay above 0) and in-play bets are allowed. An earlier call must also
                // have set the ProcessedActualBSP or ProcessedLivePrices flag that matches the
                // betting mode.
                if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay > 0 && Criteria.Horses.AllowInPlayBets)
                {
                    if (Criteria.Horses.BetWithBSPOdds && theRace.ProcessedActualBSP)
                    {
                        bRaceProcessed = true;
                    }
                    else if (Criteria.Horses.BetWithLiveOdds && theRace.ProcessedLivePrices)
                    {
                        bRaceProcessed = true;
                    }
                }
                if (GlobalModule.TodaysBetfairRaces[nAssocRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay > 0 && Criteria.Horses.AllowInPlayBets)
                {
                    if (Criteria.Horses.BetWithBSPOdds && assocRace.ProcessedActualBSP)
                    {
                        bAssocRaceProcessed = true;
                    }
                    if (Criteria.Horses.BetWithLiveOdds && assocRace.ProcessedLivePrices)
                    {
                        bAssocRaceProcessed = true;
                    }
                }
                if (bRaceProcessed && bAssocRaceProcessed)
                {
                    return;
                }
            }
            else if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay > 0 && Criteria.Horses.AllowInPlayBets)
            {
                // Single-market version of the bypass. Once an in-play BSP race's actual BSP or
                // live prices have been processed, the method returns at once without touching the
                // commentary. The two flags are set further down, after those prices are
                // confirmed.
                if (Criteria.Horses.BetWithBSPOdds && theRace.ProcessedActualBSP)
                {
                    return;
                }
                if (Criteria.Horses.BetWithLiveOdds && theRace.ProcessedLivePrices)
                {
                    return;
                }
            }

            // Each per-runner array is sized from this market's runner list, so index i refers to
            // the same runner in all of them until the ranking sort reorders them.
            dOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dBackOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dBackOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dBackOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dLayOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dLayOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dLayOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dSPAverages = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dActualBSP = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dLiveOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dFCOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dRatios = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dRatios2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dRatios3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dVols = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dMatchedPercentages = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            iSelectionIDs = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            iBFIndices = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            iFCIndices = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            iRatings = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            sSelectionNames = new string[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            bNonRunners = new bool[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];

            // Gathers everything needed for ranking and checking from the market snapshot.
            // Non-runners stay in the arrays with their flag set instead of being removed, so the
            // array lengths match the market runner count.
            for (i = 0; i < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length; i++)
            {
                bNonRunners[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].NonRunner;
                iBFIndices[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].OrderIndex;
                iFCIndices[i] = GetFCIndex(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID);
                iRatings[i] = GetRating(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID);
                iSelectionIDs[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID;
                sSelectionNames[i] = GetSelectionByID(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID, "ZzZz", false);
                // Sums the matched amount of each runner, non-runners included. The total is
                // passed with dVols to GetMatchedPercentages to fill dMatchedPercentages, and it
                // is later handed to the custom processor as dTotalMatched.
                totalMatchedAmount += GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].TotalAmountMatched;
                dVols[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].TotalAmountMatched;
                dSPAverages[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].NearSPPrice;
                dActualBSP[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].ActualSPPrice;

                // GetBFPriceArrays writes slot i of the twelve price and ratio arrays passed to
                // it, given the bet type and the ReversePrices flag. All twelve arrays therefore
                // have to be allocated before this loop.
                GetBFPriceArrays(nRace, i, Parameters.BetType, Criteria.Horses.ReversePrices,
                   dOdds, dOdds2, dOdds3, dRatios, dRatios2, dRatios3,
                   dBackOdds, dBackOdds2, dBackOdds3, dLayOdds, dLayOdds2, dLayOdds3);

                //FCOdds are history headline odds
                dFCOdds[i] = GetFCOdds(nRace, iSelectionIDs[i]);

                // Live odds are fetched only for races with a Country up to 3, when the parameters
                // enable them and the live feed reports OK. In any other case slot i keeps its
                // default value of 0.
                if (GlobalModule.TodaysBetfairRaces[nRace].Country <= 3 && Parameters.UseLiveOdds)
                {
                    if (IsLiveCommsOK())
                    {
                        dLiveOdds[i] = GetLiveOddsByID(nRace, iSelectionIDs[i], Criteria.Horses.LiveOddsType);
                    }
                }
            }
            // Runs after the loop because the percentages need the completed totalMatchedAmount.
            GetMatchedPercentages(nRace, totalMatchedAmount, dVols, dMatchedPercentages);

            // The associated market can have a different runner count, so its arrays get their own
            // length. The same fields are gathered as for this race, and its matched percentages
            // are worked out against the associated market's own total.
            if (nAssocRace >= 0 && IsAssocRaceRequired(Criteria, GlobalModule.TodaysBetfairRaces[nRace]))
            {
                //associated race might have different a number of runners, so dimension arrays accordingly
                dTmpOdds = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpOdds2 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpOdds3 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpBackOdds = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpBackOdds2 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpBackOdds3 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpLayOdds = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpLayOdds2 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpLayOdds3 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpSPAverages = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpActualBSP = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpLiveOdds = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpRatios = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpRatios2 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpRatios3 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpValueMatched = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dTmpValueMatchedPercentage = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                iTmpSelectionIDs = new long[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                iTmpBFIndices = new int[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                iTmpFCIndices = new int[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                iTmpRatings = new long[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                sTmpSelectionNames = new string[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                bTmpNonRunners = new bool[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];

                for (i = 0; i < GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length; i++)
                {
                    bTmpNonRunners[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].NonRunner;
                    iTmpBFIndices[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].OrderIndex;
                    iTmpFCIndices[i] = GetFCIndex(nAssocRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID);
                    iTmpRatings[i] = GetRating(nAssocRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID);
                    iTmpSelectionIDs[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID;
                    sTmpSelectionNames[i] = GetSelectionByID(nRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID, "ZzZz", false);
                    totalMatchedAmount_AssocMarket += GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].TotalAmountMatched;
                    dTmpValueMatched[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].TotalAmountMatched;
                    dTmpSPAverages[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].NearSPPrice;
                    dTmpActualBSP[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].ActualSPPrice;

                    GetBFPriceArrays(nAssocRace, i, Parameters.BetType, Criteria.Horses.ReversePrices,
                       dTmpOdds, dTmpOdds2, dTmpOdds3, dTmpRatios, dTmpRatios2, dTmpRatios3,
                       dTmpBackOdds, dTmpBackOdds2, dTmpBackOdds3, dTmpLayOdds, dTmpLayOdds2, dTmpLayOdds3);

                    if (GlobalModule.TodaysBetfairRaces[nAssocRace].Country <= 3 && Parameters.UseLiveOdds)
                    {
                        if (IsLiveCommsOK())
                        {
                            dTmpLiveOdds[i] = GetLiveOddsByID(nRace, iTmpSelectionIDs[i], Criteria.Horses.LiveOddsType);
                        }
                    }
                }

                // Percentages for the associated market use totalMatchedAmount_AssocMarket, so
                // each market's shares are relative to that market's total.
                GetMatchedPercentages(nAssocRace, totalMatchedAmount_AssocMarket, dTmpValueMatched, dTmpValueMatchedPercentage);
            }
            else
            {
                //element counts will be the same as we're bypassing associated XWinForY check
                dTmpOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                // With no associated market, the Tmp arrays match this race's length and stay at
                // default values. Any code that reads them (final win/place selection, BSP checks,
                // custom data) then sees zeros rather than nulls.
                dTmpOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpBackOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpBackOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpBackOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpLayOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpLayOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpLayOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpSPAverages = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpActualBSP = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpLiveOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpRatios = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpRatios2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpRatios3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpValueMatched = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dTmpValueMatchedPercentage = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                iTmpSelectionIDs = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                iTmpBFIndices = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                iTmpFCIndices = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                iTmpRatings = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                sTmpSelectionNames = new string[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                bTmpNonRunners = new bool[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            }


            // Each AutoSubType branch follows the same steps. It keeps the original ID orders and
            // sorts one key array together with the IDs. It then records the source in
            // ValidSelection, reorders the arrays into rank order, and builds tmpRank and
            // iTmpRank.
            if (Criteria.Horses.AutoSubType == 0)   //based on betfair market position
            {
                // The original ID orders are taken before any Array.Sort below rearranges
                // iSelectionIDs or iTmpSelectionIDs. ReorderArraysIntoCorrectOrder needs them to
                // map the other arrays into the ranked order.
                CopyArray(iSelectionIDs, ref iOrigSelectionIDs, iSelectionIDs.Length);
                CopyArray(iTmpSelectionIDs, ref iOrigTmpSelectionIDs, iTmpSelectionIDs.Length);

                // When requested for races with a Country up to 3, live odds take priority over
                // the other ranking sources. If no live odds exist, the fallback depends on
                // GlobalModule settings. With no fallback the race is abandoned for this call.
                if (GlobalModule.TodaysBetfairRaces[nRace].Country <= 3 && Criteria.Horses.RankWithLiveOdds)
                {
                    //check for valid live odds before proceeding
                    //if NO live odds, then fallback to betfair if allowed
                    if (IsLiveCommsOK() && CheckOddsExist(dLiveOdds))
                    {
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, $"{nRace}: Live odds ={Utils.OutputDArrayString(dLiveOdds)}");
                        // Array.Sort(keys, items) sorts the odds in ascending order in place and
                        // moves each selection ID with its odds, so the shortest price comes
                        // first. Any runner left at 0 odds sorts ahead of the priced runners.
                        Array.Sort(dLiveOdds, iSelectionIDs);
                        CopyArray(dLiveOdds, ref dRankOdds, dLiveOdds.Length);
                        CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                        ValidSelection = 2;
                    }
                    else if (GlobalModule.FallbackToBetfairOdds)
                    {
                        //live odds required but not available
                        if (GlobalModule.RankWithLayOdds)
                        {
                            // Fallback ranking uses lay prices when the global RankWithLayOdds
                            // setting is on, and the main Betfair odds otherwise. Either way the
                            // positive codes mark this race's own arrays.
                            Array.Sort(dLayOdds, iSelectionIDs);
                            CopyArray(dLayOdds, ref dRankOdds, dLayOdds.Length);
                            CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                            ValidSelection = 11; //Lay Odds
                        }
                        else
                        {
                            Array.Sort(dOdds, iSelectionIDs);
                            CopyArray(dOdds, ref dRankOdds, dOdds.Length);
                            CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                            ValidSelection = 1; //BF Odds
                        }
                    }
                    else
                    {
                        // Commentary is set directly here, and the return leaves both output
                        // strings empty.
                        theRace.Commentary = "Live odds requested but not available. No fallback specified";
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                        return;
                    }
                }
                else if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 1)
                {
                    // A win market ranked by place prices. The associated market's arrays and IDs
                    // are sorted, so the ranked IDs come from the place market, and ValidSelection
                    // is negative to tell the reorder step.
                    if (Criteria.Horses.RankWithPlaceForWin && nAssocRace >= 0)
                    {
                        if (Criteria.Horses.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                        {
                            // An in-play delay above 0 selects actual BSP prices. Before that, the
                            // projected (near) SP averages serve as the ranking key.
                            if (theRace.InPlayDelay > 0)
                            {
                                Array.Sort(dTmpActualBSP, iTmpSelectionIDs);
                                CopyArray(dTmpActualBSP, ref dRankOdds, dTmpActualBSP.Length);
                                CopyArray(iTmpSelectionIDs, ref iRankSelectionIDs, iTmpSelectionIDs.Length);
                                ValidSelection = -7;//Actual BSP
                            }
                            else
                            {
                                Array.Sort(dTmpSPAverages, iTmpSelectionIDs);
                                CopyArray(dTmpSPAverages, ref dRankOdds, dTmpSPAverages.Length);
                                CopyArray(iTmpSelectionIDs, ref iRankSelectionIDs, iTmpSelectionIDs.Length);
                                ValidSelection = -6;//Projected BSP
                            }
                        }
                        else if (GlobalModule.RankWithLayOdds)
                        {
                            Array.Sort(dTmpLayOdds, iTmpSelectionIDs);
                            CopyArray(dTmpLayOdds, ref dRankOdds, dTmpLayOdds.Length);
                            CopyArray(iTmpSelectionIDs, ref iRankSelectionIDs, iTmpSelectionIDs.Length);
                            ValidSelection = -11;//LAY Odds
                        }
                        else
                        {
                            Array.Sort(dTmpOdds, iTmpSelectionIDs);
                            CopyArray(dTmpOdds, ref dRankOdds, dTmpOdds.Length);
                            CopyArray(iTmpSelectionIDs, ref iRankSelectionIDs, iTmpSelectionIDs.Length);
                            ValidSelection = -1;//BF Odds
                        }
                    }
                    else if (Criteria.Horses.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                    {
                        if (theRace.InPlayDelay > 0)
                        {
                            Array.Sort(dActualBSP, iSelectionIDs);
                            CopyArray(dActualBSP, ref dRankOdds, dActualBSP.Length);
                            CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                            ValidSelection = 7; //Actual BSP
                        }
                        else
                        {
                            // Projected BSP is this race's NearSPPrice per runner, collected in
                            // the gathering loop above.
                            Array.Sort(dSPAverages, iSelectionIDs);
                            CopyArray(dSPAverages, ref dRankOdds, dSPAverages.Length);
                            CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                            ValidSelection = 6; //Projected BSP
                        }
                    }
                    else if (GlobalModule.RankWithLayOdds)
                    {
                        // The global RankWithLayOdds setting, rather than the criteria, switches
                        // ranking to lay prices. It is checked only after BSP ranking is ruled
                        // out.
                        Array.Sort(dLayOdds, iSelectionIDs);
                        CopyArray(dLayOdds, ref dRankOdds, dLayOdds.Length);
                        CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                        ValidSelection = 11;//LAY Odds
                    }
                    else
                    {
                        Array.Sort(dOdds, iSelectionIDs);
                        CopyArray(dOdds, ref dRankOdds, dOdds.Length);
                        CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                        ValidSelection = 1;//BF Odds
                    }
                }
                else
                {
                    // Place-market mirror of the branch above. Ranking by win prices uses the
                    // associated market; otherwise this market's own BSP, lay or Betfair odds are
                    // used.
                    if (Criteria.Horses.RankWithWinForPlace && nAssocRace >= 0)
                    {
                        if (Criteria.Horses.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                        {
                            if (theRace.InPlayDelay > 0)
                            {
                                Array.Sort(dTmpActualBSP, iTmpSelectionIDs);
                                CopyArray(dTmpActualBSP, ref dRankOdds, dTmpActualBSP.Length);
                                CopyArray(iTmpSelectionIDs, ref iRankSelectionIDs, iTmpSelectionIDs.Length);
                                ValidSelection = -7;//Actual BSP
                            }
                            else
                            {
                                Array.Sort(dTmpSPAverages, iTmpSelectionIDs);
                                CopyArray(dTmpSPAverages, ref dRankOdds, dTmpSPAverages.Length);
                                CopyArray(iTmpSelectionIDs, ref iRankSelectionIDs, iTmpSelectionIDs.Length);
                                ValidSelection = -6;//Projected BSP
                            }
                        }
                        else if (GlobalModule.RankWithLayOdds)
                        {
                            Array.Sort(dTmpLayOdds, iTmpSelectionIDs);
                            CopyArray(dTmpLayOdds, ref dRankOdds, dTmpLayOdds.Length);
                            CopyArray(iTmpSelectionIDs, ref iRankSelectionIDs, iTmpSelectionIDs.Length);
                            ValidSelection = -11;//LAY Odds
                        }
                        else
                        {
                            Array.Sort(dTmpOdds, iTmpSelectionIDs);
                            CopyArray(dTmpOdds, ref dRankOdds, dTmpOdds.Length);
                            CopyArray(iTmpSelectionIDs, ref iRankSelectionIDs, iTmpSelectionIDs.Length);
                            ValidSelection = -1;//BF Odds
                        }
                    }
                    else if (Criteria.Horses.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                    {
                        if (theRace.InPlayDelay > 0)
                        {
                            Array.Sort(dActualBSP, iSelectionIDs);
                            CopyArray(dActualBSP, ref dRankOdds, dActualBSP.Length);
                            CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                            ValidSelection = 7;//Actual BSP
                        }
                        else
                        {
                            Array.Sort(dSPAverages, iSelectionIDs);
                            CopyArray(dSPAverages, ref dRankOdds, dSPAverages.Length);
                            CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                            ValidSelection = 6; //Projected BSP
                        }
                    }
                    else if (GlobalModule.RankWithLayOdds)
                    {
                        Array.Sort(dLayOdds, iSelectionIDs);
                        CopyArray(dLayOdds, ref dRankOdds, dLayOdds.Length);
                        CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                        ValidSelection = 11;//LAY Odds
                    }
                    else
                    {
                        Array.Sort(dOdds, iSelectionIDs);
                        CopyArray(dOdds, ref dRankOdds, dOdds.Length);
                        CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                        ValidSelection = 1;//BF Odds
                    }
                }

                //the array has been sorted by ranking value
                //so we'll need to reorder the arrays at this point
                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, ValidSelection,
                   ref dLiveOdds, ref dFCOdds, ref dOdds, ref dOdds2, ref dOdds3,
                   ref dBackOdds, ref dBackOdds2, ref dBackOdds3, ref dLayOdds, ref dLayOdds2, ref dLayOdds3,
                   ref dRatios, ref dRatios2, ref dRatios3, ref dSPAverages, ref dActualBSP, ref dVols, ref dMatchedPercentages,
                   ref iSelectionIDs, ref iBFIndices, ref iFCIndices, ref iRatings, ref sSelectionNames,
                   ref dTmpOdds, ref dTmpOdds2, ref dTmpOdds3, ref dTmpBackOdds, ref dTmpBackOdds2, ref dTmpBackOdds3,
                   ref dTmpLayOdds, ref dTmpLayOdds2, ref dTmpLayOdds3, ref dTmpRatios, ref dTmpRatios2, ref dTmpRatios3,
                   ref dTmpSPAverages, ref dTmpActualBSP, ref dTmpValueMatched, ref dTmpValueMatchedPercentage,
                   ref iTmpSelectionIDs, ref iTmpBFIndices, ref iTmpFCIndices, ref iTmpRatings, ref sTmpSelectionNames,
                   ref bNonRunners, ref bTmpNonRunners, iRankSelectionIDs, iOrigSelectionIDs, iOrigTmpSelectionIDs);

                //debug
                OutputReorderedDebugArrays(nRace, dOdds, dSPAverages, dActualBSP, dLiveOdds, dFCOdds, dVols, iSelectionIDs, iBFIndices, iRatings, sSelectionNames,
                   dTmpOdds, dTmpSPAverages, dTmpActualBSP, dTmpValueMatched, iTmpSelectionIDs, iTmpBFIndices, iTmpRatings, sTmpSelectionNames, nAssocRace);

                // ReorderArraysIntoCorrectOrder has just put the arrays, associated ones included,
                // into the order of iRankSelectionIDs, so these debug dumps show prices in rank
                // order.
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair back odds (reordered) ={Utils.OutputDArrayString(dBackOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair lay odds (reordered) ={Utils.OutputDArrayString(dLayOdds)}");

                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair associated back odds (reordered) ={Utils.OutputDArrayString(dTmpBackOdds)}");

                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair associated lay odds (reordered) ={Utils.OutputDArrayString(dTmpLayOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Odds to be used for ranking={Utils.OutputDArrayString(dRankOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: SelectionIDs to be used for ranking={Utils.OutputIArrayString(iRankSelectionIDs)}");

                // The joint-favourites setting is passed to the ranking and reverse-ranking
                // helpers. AllRunners forces it on whatever AllowJointFavs says.
                bJointFavs = Criteria.Horses.AllowJointFavs;

                if (Criteria.Horses.AllRunners)
                    bJointFavs = true;

                //count previous - odds ranking
                tmpRank = new int[dRankOdds.Length];
                // Ranks come from the sorted key, one per position. The reverse ranks come from
                // those ranks together with bNonRunners, which the reorder step has already put
                // into rank order, so the two line up.
                SetRankingValueByOdds(bJointFavs, dRankOdds, ref tmpRank);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Ranking={Utils.OutputIArrayString(tmpRank)}");

                //update reverse rankings
                iTmpRank = new int[tmpRank.Length];
                SetReverseRankingValue(tmpRank, bNonRunners, bJointFavs, ref iTmpRank);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: LastRanking={Utils.OutputIArrayString(iTmpRank)}");

            }
            else if (Criteria.Horses.AutoSubType == 1) //based on betfair race order
            {
                // Race-order ranking. iBFIndices is sorted in ascending order with the IDs, so the
                // runner with the lowest order index comes first and no price decides the order.
                CopyArray(iSelectionIDs, ref iOrigSelectionIDs, iSelectionIDs.Length);
                CopyArray(iTmpSelectionIDs, ref iOrigTmpSelectionIDs, iTmpSelectionIDs.Length);
                Array.Sort(iBFIndices, iSelectionIDs);
                CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                ValidSelection = 3;

                //the array has been sorted by ranking value
                //so we'll need to reorder the arrays at this point
                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, ValidSelection,
                   ref dLiveOdds, ref dFCOdds, ref dOdds, ref dOdds2, ref dOdds3,
                   ref dBackOdds, ref dBackOdds2, ref dBackOdds3, ref dLayOdds, ref dLayOdds2, ref dLayOdds3,
                   ref dRatios, ref dRatios2, ref dRatios3, ref dSPAverages, ref dActualBSP, ref dVols, ref dMatchedPercentages,
                   ref iSelectionIDs, ref iBFIndices, ref iFCIndices, ref iRatings, ref sSelectionNames,
                   ref dTmpOdds, ref dTmpOdds2, ref dTmpOdds3, ref dTmpBackOdds, ref dTmpBackOdds2, ref dTmpBackOdds3,
                   ref dTmpLayOdds, ref dTmpLayOdds2, ref dTmpLayOdds3, ref dTmpRatios, ref dTmpRatios2, ref dTmpRatios3,
                   ref dTmpSPAverages, ref dTmpActualBSP, ref dTmpValueMatched, ref dTmpValueMatchedPercentage,
                   ref iTmpSelectionIDs, ref iTmpBFIndices, ref iTmpFCIndices, ref iTmpRatings, ref sTmpSelectionNames,
                   ref bNonRunners, ref bTmpNonRunners, iRankSelectionIDs, iOrigSelectionIDs, iOrigTmpSelectionIDs);

                //we want to rank these individually
                CopyArray(dOdds, ref dRankOdds, dOdds.Length);

                //debug
                OutputReorderedDebugArrays(nRace, dOdds, dSPAverages, dActualBSP, dLiveOdds, dFCOdds, dVols, iSelectionIDs, iBFIndices, iRatings, sSelectionNames,
                   dTmpOdds, dTmpSPAverages, dTmpActualBSP, dTmpValueMatched, iTmpSelectionIDs, iTmpBFIndices, iTmpRatings, sTmpSelectionNames, nAssocRace);

                // dRankOdds was filled from dOdds after the reorder, so the odds are logged and
                // passed on in rank order even though they did not decide that order.
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair back odds (reordered) ={Utils.OutputDArrayString(dBackOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair lay odds (reordered) ={Utils.OutputDArrayString(dLayOdds)}");

                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair associated back odds (reordered) ={Utils.OutputDArrayString(dTmpBackOdds)}");

                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair associated lay odds (reordered) ={Utils.OutputDArrayString(dTmpLayOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Indices to be used for ranking={Utils.OutputIArrayString(iBFIndices)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Odds to be used for ranking={Utils.OutputDArrayString(dRankOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: SelectionIDs to be used for ranking={Utils.OutputIArrayString(iRankSelectionIDs)}");

                bJointFavs = Criteria.Horses.AllowJointFavs;

                if (Criteria.Horses.AllRunners)
                    bJointFavs = true;

                //count previous - index ranking
                tmpRank = new int[iBFIndices.Length];
                // Ranks are assigned from the order-index values rather than from odds. tmpRank
                // then drives the rank tests in the same way as in the odds branch.
                SetRankingValueByIndex(bJointFavs, iBFIndices, ref tmpRank);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Ranking={Utils.OutputIArrayString(tmpRank)}");

                //update reverse rankings
                iTmpRank = new int[tmpRank.Length];
                SetReverseRankingValue(tmpRank, bNonRunners, bJointFavs, ref iTmpRank);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: LastRanking={Utils.OutputIArrayString(iTmpRank)}");

            }
            else if (Criteria.Horses.AutoSubType == 2) //based on matched amount
            {
                CopyArray(iSelectionIDs, ref iOrigSelectionIDs, iSelectionIDs.Length);
                CopyArray(iTmpSelectionIDs, ref iOrigTmpSelectionIDs, iTmpSelectionIDs.Length);
                //sort in descending order
                Array.Sort(dVols, iSelectionIDs);
                // Array.Sort only sorts in ascending order, so both arrays are reversed to put the
                // largest matched amount first. For example, volumes 50, 200, 10 sort to 10, 50,
                // 200 and reverse to 200, 50, 10, which makes the 200 runner rank 1.
                Array.Reverse(dVols);
                Array.Reverse(iSelectionIDs);
                CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                ValidSelection = 4;

                //the array has been sorted by ranking value
                //so we'll need to reorder the arrays at this point
                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, ValidSelection,
                   ref dLiveOdds, ref dFCOdds, ref dOdds, ref dOdds2, ref dOdds3,
                   ref dBackOdds, ref dBackOdds2, ref dBackOdds3, ref dLayOdds, ref dLayOdds2, ref dLayOdds3,
                   ref dRatios, ref dRatios2, ref dRatios3, ref dSPAverages, ref dActualBSP, ref dVols, ref dMatchedPercentages,
                   ref iSelectionIDs, ref iBFIndices, ref iFCIndices, ref iRatings, ref sSelectionNames,
                   ref dTmpOdds, ref dTmpOdds2, ref dTmpOdds3, ref dTmpBackOdds, ref dTmpBackOdds2, ref dTmpBackOdds3,
                   ref dTmpLayOdds, ref dTmpLayOdds2, ref dTmpLayOdds3, ref dTmpRatios, ref dTmpRatios2, ref dTmpRatios3,
                   ref dTmpSPAverages, ref dTmpActualBSP, ref dTmpValueMatched, ref dTmpValueMatchedPercentage,
                   ref iTmpSelectionIDs, ref iTmpBFIndices, ref iTmpFCIndices, ref iTmpRatings, ref sTmpSelectionNames,
                   ref bNonRunners, ref bTmpNonRunners, iRankSelectionIDs, iOrigSelectionIDs, iOrigTmpSelectionIDs);

                // For matched-amount ranking, dRankOdds carries the reordered Betfair odds for
                // logging and for the custom processor. The ranks themselves come from dVols
                // below.
                CopyArray(dOdds, ref dRankOdds, dOdds.Length);

                //debug
                OutputReorderedDebugArrays(nRace, dOdds, dSPAverages, dActualBSP, dLiveOdds, dFCOdds, dVols, iSelectionIDs, iBFIndices, iRatings, sSelectionNames,
                   dTmpOdds, dTmpSPAverages, dTmpActualBSP, dTmpValueMatched, iTmpSelectionIDs, iTmpBFIndices, iTmpRatings, sTmpSelectionNames, nAssocRace);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair back odds (reordered) ={Utils.OutputDArrayString(dBackOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair lay odds (reordered) ={Utils.OutputDArrayString(dLayOdds)}");

                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair associated back odds (reordered) ={Utils.OutputDArrayString(dTmpBackOdds)}");

                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair associated lay odds (reordered) ={Utils.OutputDArrayString(dTmpLayOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Matched amounts to be used for ranking={Utils.OutputDArrayString(dVols)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Odds to be used for ranking={Utils.OutputDArrayString(dRankOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: SelectionIDs to be used for ranking={Utils.OutputIArrayString(iRankSelectionIDs)}");

                bJointFavs = Criteria.Horses.AllowJointFavs;

                if (Criteria.Horses.AllRunners)
                    bJointFavs = true;

                tmpRank = new int[dVols.Length];

                //count previous - money matched ranking
                SetRankingValueByMatchedAmount(bJointFavs, dVols, ref tmpRank);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Ranking={Utils.OutputIArrayString(tmpRank)}");

                //update reverse rankings
                iTmpRank = new int[tmpRank.Length];
                SetReverseRankingValue(tmpRank, bNonRunners, bJointFavs, ref iTmpRank);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: LastRanking={Utils.OutputIArrayString(iTmpRank)}");

            }
            else if (Criteria.Horses.AutoSubType == 3) //based on fc odds
            {
                CopyArray(iSelectionIDs, ref iOrigSelectionIDs, iSelectionIDs.Length);
                CopyArray(iTmpSelectionIDs, ref iOrigTmpSelectionIDs, iTmpSelectionIDs.Length);

                //check for valid odds before proceeding
                if (CheckOddsExist(dFCOdds))
                {
                    // FC odds are used only when CheckOddsExist finds them. Otherwise this branch
                    // ranks by Betfair odds with ValidSelection 1, the same as the default odds
                    // ranking.
                    if (Parameters.LogDebug)
                        Utils.LogDebug(DebugLog, $"{nRace}: FC odds={Utils.OutputDArrayString(dFCOdds)}");
                    Array.Sort(dFCOdds, iSelectionIDs);
                    CopyArray(dFCOdds, ref dRankOdds, dFCOdds.Length);
                    CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                    ValidSelection = 8;
                }
                else
                {
                    // This fallback sorts dOdds rather than dFCOdds, so dFCOdds keeps its market
                    // order until the reorder step.
                    Array.Sort(dOdds, iSelectionIDs);
                    CopyArray(dOdds, ref dRankOdds, dOdds.Length);
                    CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                    ValidSelection = 1;
                }

                //the array has been sorted by ranking value
                //so we'll need to reorder the arrays at this point
                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, ValidSelection,
                   ref dLiveOdds, ref dFCOdds, ref dOdds, ref dOdds2, ref dOdds3,
                   ref dBackOdds, ref dBackOdds2, ref dBackOdds3, ref dLayOdds, ref dLayOdds2, ref dLayOdds3,
                   ref dRatios, ref dRatios2, ref dRatios3, ref dSPAverages, ref dActualBSP, ref dVols, ref dMatchedPercentages,
                   ref iSelectionIDs, ref iBFIndices, ref iFCIndices, ref iRatings, ref sSelectionNames,
                   ref dTmpOdds, ref dTmpOdds2, ref dTmpOdds3, ref dTmpBackOdds, ref dTmpBackOdds2, ref dTmpBackOdds3,
                   ref dTmpLayOdds, ref dTmpLayOdds2, ref dTmpLayOdds3, ref dTmpRatios, ref dTmpRatios2, ref dTmpRatios3,
                   ref dTmpSPAverages, ref dTmpActualBSP, ref dTmpValueMatched, ref dTmpValueMatchedPercentage,
                   ref iTmpSelectionIDs, ref iTmpBFIndices, ref iTmpFCIndices, ref iTmpRatings, ref sTmpSelectionNames,
                   ref bNonRunners, ref bTmpNonRunners, iRankSelectionIDs, iOrigSelectionIDs, iOrigTmpSelectionIDs);

                //debug
                OutputReorderedDebugArrays(nRace, dOdds, dSPAverages, dActualBSP, dLiveOdds, dFCOdds, dVols, iSelectionIDs, iBFIndices, iRatings, sSelectionNames,
                   dTmpOdds, dTmpSPAverages, dTmpActualBSP, dTmpValueMatched, iTmpSelectionIDs, iTmpBFIndices, iTmpRatings, sTmpSelectionNames, nAssocRace);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair back odds (reordered) ={Utils.OutputDArrayString(dBackOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair lay odds (reordered) ={Utils.OutputDArrayString(dLayOdds)}");

                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair associated back odds (reordered) ={Utils.OutputDArrayString(dTmpBackOdds)}");

                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair associated lay odds (reordered) ={Utils.OutputDArrayString(dTmpLayOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Odds to be used for ranking={Utils.OutputDArrayString(dRankOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: SelectionIDs to be used for ranking={Utils.OutputIArrayString(iRankSelectionIDs)}");

                bJointFavs = Criteria.Horses.AllowJointFavs;

                if (Criteria.Horses.AllRunners)
                    bJointFavs = true;

                //count previous - odds ranking
                tmpRank = new int[dRankOdds.Length];
                SetRankingValueByOdds(bJointFavs, dRankOdds, ref tmpRank);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Ranking={Utils.OutputIArrayString(tmpRank)}");

                //update reverse rankings
                iTmpRank = new int[tmpRank.Length];
                SetReverseRankingValue(tmpRank, bNonRunners, bJointFavs, ref iTmpRank);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: LastRanking={Utils.OutputIArrayString(iTmpRank)}");

            }
            else if (Criteria.Horses.AutoSubType == 4) //based on ratings ascending
            {
                CopyArray(iSelectionIDs, ref iOrigSelectionIDs, iSelectionIDs.Length);
                CopyArray(iTmpSelectionIDs, ref iOrigTmpSelectionIDs, iTmpSelectionIDs.Length);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Ratings={Utils.OutputIArrayString(iRatings)}");
                // Zero ratings are swapped for Int32.MaxValue before the sort so that they land
                // last, and ResetZeroRatings puts the zeros back afterwards. For example, ratings
                // 0, 90, 75 become MaxValue, 90, 75, sort to 75, 90, MaxValue, and reset to 75,
                // 90, 0.
                UpdateZeroRatings(Int32.MaxValue, ref iRatings);
                Array.Sort(iRatings, iSelectionIDs);
                ResetZeroRatings(Int32.MaxValue, ref iRatings);
                CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                // ValidSelection 9 marks ratings as the ranking source for the reorder step. The
                // descending branch below reports the same code.
                ValidSelection = 9;

                //the array has been sorted by ranking value
                //so we'll need to reorder the arrays at this point
                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, ValidSelection,
                   ref dLiveOdds, ref dFCOdds, ref dOdds, ref dOdds2, ref dOdds3,
                   ref dBackOdds, ref dBackOdds2, ref dBackOdds3, ref dLayOdds, ref dLayOdds2, ref dLayOdds3,
                   ref dRatios, ref dRatios2, ref dRatios3, ref dSPAverages, ref dActualBSP, ref dVols, ref dMatchedPercentages,
                   ref iSelectionIDs, ref iBFIndices, ref iFCIndices, ref iRatings, ref sSelectionNames,
                   ref dTmpOdds, ref dTmpOdds2, ref dTmpOdds3, ref dTmpBackOdds, ref dTmpBackOdds2, ref dTmpBackOdds3,
                   ref dTmpLayOdds, ref dTmpLayOdds2, ref dTmpLayOdds3, ref dTmpRatios, ref dTmpRatios2, ref dTmpRatios3,
                   ref dTmpSPAverages, ref dTmpActualBSP, ref dTmpValueMatched, ref dTmpValueMatchedPercentage,
                   ref iTmpSelectionIDs, ref iTmpBFIndices, ref iTmpFCIndices, ref iTmpRatings, ref sTmpSelectionNames,
                   ref bNonRunners, ref bTmpNonRunners, iRankSelectionIDs, iOrigSelectionIDs, iOrigTmpSelectionIDs);

                CopyArray(dOdds, ref dRankOdds, dOdds.Length);

                //debug
                OutputReorderedDebugArrays(nRace, dOdds, dSPAverages, dActualBSP, dLiveOdds, dFCOdds, dVols, iSelectionIDs, iBFIndices, iRatings, sSelectionNames,
                   dTmpOdds, dTmpSPAverages, dTmpActualBSP, dTmpValueMatched, iTmpSelectionIDs, iTmpBFIndices, iTmpRatings, sTmpSelectionNames, nAssocRace);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair back odds (reordered) ={Utils.OutputDArrayString(dBackOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair lay odds (reordered) ={Utils.OutputDArrayString(dLayOdds)}");

                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair associated back odds (reordered) ={Utils.OutputDArrayString(dTmpBackOdds)}");

                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair associated lay odds (reordered) ={Utils.OutputDArrayString(dTmpLayOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}:Ratings to be used for ranking={Utils.OutputIArrayString(iRatings)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Odds to be used for ranking={Utils.OutputDArrayString(dRankOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: SelectionIDs to be used for ranking={Utils.OutputIArrayString(iRankSelectionIDs)}");

                bJointFavs = Criteria.Horses.AllowJointFavs;

                if (Criteria.Horses.AllRunners)
                    bJointFavs = true;

                // OrderRatingsHToL is given to the rating ranking helper separately from the
                // direction of the sort above, so the two settings are independent.
                bool bOrderHigh2Low = Criteria.Horses.OrderRatingsHToL;

                //count previous - rating ranking
                tmpRank = new int[dRankOdds.Length];
                SetRankingValueByRating(bJointFavs, bOrderHigh2Low, iRatings, ref tmpRank);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Ranking={Utils.OutputIArrayString(tmpRank)}");

                //update reverse rankings
                iTmpRank = new int[tmpRank.Length];
                SetReverseRankingValue(tmpRank, bNonRunners, bJointFavs, ref iTmpRank);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: LastRanking={Utils.OutputIArrayString(iTmpRank)}");

            }
            else if (Criteria.Horses.AutoSubType == 5) //based on FC index ascending
            {
                CopyArray(iSelectionIDs, ref iOrigSelectionIDs, iSelectionIDs.Length);
                CopyArray(iTmpSelectionIDs, ref iOrigTmpSelectionIDs, iTmpSelectionIDs.Length);
                // FC-index ranking sorts in ascending order, so the lowest FC index comes first.
                // RaceHasFCIndices was checked near the top so that races without indices are
                // refused.
                Array.Sort(iFCIndices, iSelectionIDs);
                CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                ValidSelection = 10;

                //the array has been sorted by ranking value
                //so we'll need to reorder the arrays at this point
                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, ValidSelection,
                   ref dLiveOdds, ref dFCOdds, ref dOdds, ref dOdds2, ref dOdds3,
                   ref dBackOdds, ref dBackOdds2, ref dBackOdds3, ref dLayOdds, ref dLayOdds2, ref dLayOdds3,
                   ref dRatios, ref dRatios2, ref dRatios3, ref dSPAverages, ref dActualBSP, ref dVols, ref dMatchedPercentages,
                   ref iSelectionIDs, ref iBFIndices, ref iFCIndices, ref iRatings, ref sSelectionNames,
                   ref dTmpOdds, ref dTmpOdds2, ref dTmpOdds3, ref dTmpBackOdds, ref dTmpBackOdds2, ref dTmpBackOdds3,
                   ref dTmpLayOdds, ref dTmpLayOdds2, ref dTmpLayOdds3, ref dTmpRatios, ref dTmpRatios2, ref dTmpRatios3,
                   ref dTmpSPAverages, ref dTmpActualBSP, ref dTmpValueMatched, ref dTmpValueMatchedPercentage,
                   ref iTmpSelectionIDs, ref iTmpBFIndices, ref iTmpFCIndices, ref iTmpRatings, ref sTmpSelectionNames,
                   ref bNonRunners, ref bTmpNonRunners, iRankSelectionIDs, iOrigSelectionIDs, iOrigTmpSelectionIDs);

                CopyArray(dOdds, ref dRankOdds, dOdds.Length);

                //debug
                OutputReorderedDebugArrays(nRace, dOdds, dSPAverages, dActualBSP, dLiveOdds, dFCOdds, dVols, iSelectionIDs, iBFIndices, iRatings, sSelectionNames,
                   dTmpOdds, dTmpSPAverages, dTmpActualBSP, dTmpValueMatched, iTmpSelectionIDs, iTmpBFIndices, iTmpRatings, sTmpSelectionNames, nAssocRace);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair back odds (reordered) ={Utils.OutputDArrayString(dBackOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair lay odds (reordered) ={Utils.OutputDArrayString(dLayOdds)}");

                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair associated back odds (reordered) ={Utils.OutputDArrayString(dTmpBackOdds)}");

                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair associated lay odds (reordered) ={Utils.OutputDArrayString(dTmpLayOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: FC Indices to be used for ranking={Utils.OutputIArrayString(iFCIndices)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Odds to be used for ranking={Utils.OutputDArrayString(dRankOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: SelectionIDs to be used for ranking={Utils.OutputIArrayString(iRankSelectionIDs)}");

                bJointFavs = Criteria.Horses.AllowJointFavs;

                if (Criteria.Horses.AllRunners)
                    bJointFavs = true;

                //count previous - index ranking
                tmpRank = new int[iBFIndices.Length];
                // tmpRank is sized from iBFIndices, which has the same length as iFCIndices, and
                // the ranks are assigned from the FC index values.
                SetRankingValueByIndex(bJointFavs, iFCIndices, ref tmpRank);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Ranking={Utils.OutputIArrayString(tmpRank)}");

                //update reverse rankings
                iTmpRank = new int[tmpRank.Length];
                SetReverseRankingValue(tmpRank, bNonRunners, bJointFavs, ref iTmpRank);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: LastRanking={Utils.OutputIArrayString(iTmpRank)}");

            }
            else //based on ratings descending
            {
                CopyArray(iSelectionIDs, ref iOrigSelectionIDs, iSelectionIDs.Length);
                CopyArray(iTmpSelectionIDs, ref iOrigTmpSelectionIDs, iTmpSelectionIDs.Length);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Ratings={Utils.OutputIArrayString(iRatings)}");
                // For descending order, zeros become Int32.MinValue so they sort first; after the
                // reset and the reverse they end up last. For example, ratings 0, 90, 75 become
                // MinValue, 90, 75, sort to MinValue, 75, 90, reset to 0, 75, 90, and reverse to
                // 90, 75, 0.
                UpdateZeroRatings(Int32.MinValue, ref iRatings);
                Array.Sort(iRatings, iSelectionIDs);
                ResetZeroRatings(Int32.MinValue, ref iRatings);
                Array.Reverse(iRatings);
                Array.Reverse(iSelectionIDs);
                CopyArray(iSelectionIDs, ref iRankSelectionIDs, iSelectionIDs.Length);
                // Both rating branches report ValidSelection 9, whichever direction was sorted.
                ValidSelection = 9;

                //the array has been sorted by ranking value
                //so we'll need to reorder the arrays at this point
                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, ValidSelection,
                   ref dLiveOdds, ref dFCOdds, ref dOdds, ref dOdds2, ref dOdds3,
                   ref dBackOdds, ref dBackOdds2, ref dBackOdds3, ref dLayOdds, ref dLayOdds2, ref dLayOdds3,
                   ref dRatios, ref dRatios2, ref dRatios3, ref dSPAverages, ref dActualBSP, ref dVols, ref dMatchedPercentages,
                   ref iSelectionIDs, ref iBFIndices, ref iFCIndices, ref iRatings, ref sSelectionNames,
                   ref dTmpOdds, ref dTmpOdds2, ref dTmpOdds3, ref dTmpBackOdds, ref dTmpBackOdds2, ref dTmpBackOdds3,
                   ref dTmpLayOdds, ref dTmpLayOdds2, ref dTmpLayOdds3, ref dTmpRatios, ref dTmpRatios2, ref dTmpRatios3,
                   ref dTmpSPAverages, ref dTmpActualBSP, ref dTmpValueMatched, ref dTmpValueMatchedPercentage,
                   ref iTmpSelectionIDs, ref iTmpBFIndices, ref iTmpFCIndices, ref iTmpRatings, ref sTmpSelectionNames,
                   ref bNonRunners, ref bTmpNonRunners, iRankSelectionIDs, iOrigSelectionIDs, iOrigTmpSelectionIDs);

                CopyArray(dOdds, ref dRankOdds, dOdds.Length);

                //debug
                OutputReorderedDebugArrays(nRace, dOdds, dSPAverages, dActualBSP, dLiveOdds, dFCOdds, dVols, iSelectionIDs, iBFIndices, iRatings, sSelectionNames,
                   dTmpOdds, dTmpSPAverages, dTmpActualBSP, dTmpValueMatched, iTmpSelectionIDs, iTmpBFIndices, iTmpRatings, sTmpSelectionNames, nAssocRace);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair back odds (reordered) ={Utils.OutputDArrayString(dBackOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair lay odds (reordered) ={Utils.OutputDArrayString(dLayOdds)}");

                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair associated back odds (reordered) ={Utils.OutputDArrayString(dTmpBackOdds)}");

                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, $"{nRace}: Betfair associated lay odds (reordered) ={Utils.OutputDArrayString(dTmpLayOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}:Ratings to be used for ranking={Utils.OutputIArrayString(iRatings)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Odds to be used for ranking={Utils.OutputDArrayString(dRankOdds)}");

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: SelectionIDs to be used for ranking={Utils.OutputIArrayString(iRankSelectionIDs)}");

                bJointFavs = Criteria.Horses.AllowJointFavs;

                if (Criteria.Horses.AllRunners)
                    bJointFavs = true;

                bool bOrderHigh2Low = Criteria.Horses.OrderRatingsHToL;

                //count previous - rating ranking
                tmpRank = new int[dRankOdds.Length];
                SetRankingValueByRating(bJointFavs, bOrderHigh2Low, iRatings, ref tmpRank);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: Ranking={Utils.OutputIArrayString(tmpRank)}");

                //update reverse rankings
                iTmpRank = new int[tmpRank.Length];
                SetReverseRankingValue(tmpRank, bNonRunners, bJointFavs, ref iTmpRank);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: LastRanking={Utils.OutputIArrayString(iTmpRank)}");
            }

            // The final win and place arrays are picked by market type. For a win market (1), this
            // race supplies the win prices, ratings and volumes, and the Tmp arrays supply the
            // place prices. For a place market the roles swap. Live odds and FC odds come from
            // this race in both cases.
            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 1)
            {
                //win market - win prices come from this race, place prices from the associated race
                CopyArray(dLiveOdds, ref dFinalLiveOdds, dLiveOdds.Length);
                CopyArray(dFCOdds, ref dFinalFCOdds, dFCOdds.Length);
                CopyArray(dSPAverages, ref dProjBSPWinOdds, dSPAverages.Length);
                CopyArray(dActualBSP, ref dActualBSPWinOdds, dActualBSP.Length);
                CopyArray(iRatings, ref iFinalRatings, iRatings.Length);
                CopyArray(dOdds, ref dWinOdds1, dOdds.Length);
                CopyArray(dOdds2, ref dWinOdds2, dOdds2.Length);
                CopyArray(dOdds3, ref dWinOdds3, dOdds3.Length);
                CopyArray(dRatios, ref dWinRatios1, dRatios.Length);
                CopyArray(dRatios2, ref dWinRatios2, dRatios2.Length);
                CopyArray(dRatios3, ref dWinRatios3, dRatios3.Length);
                CopyArray(dVols, ref dWinMatchedAmounts, dVols.Length);
                CopyArray(dMatchedPercentages, ref dWinMatchedPercentages, dMatchedPercentages.Length);
                // The associated arrays are in rank order only if the reorder step aligned them to
                // the ranked IDs. When no associated market exists they hold default zeros.
                CopyArray(dTmpSPAverages, ref dProjBSPPlaceOdds, dTmpSPAverages.Length);
                CopyArray(dTmpActualBSP, ref dActualBSPPlaceOdds, dTmpActualBSP.Length);
                CopyArray(dTmpOdds, ref dPlaceOdds1, dTmpOdds.Length);
                CopyArray(dTmpOdds2, ref dPlaceOdds2, dTmpOdds2.Length);
                CopyArray(dTmpOdds3, ref dPlaceOdds3, dTmpOdds3.Length);
                CopyArray(dTmpRatios, ref dPlaceRatios1, dTmpRatios.Length);
                CopyArray(dTmpRatios2, ref dPlaceRatios2, dTmpRatios2.Length);
                CopyArray(dTmpRatios3, ref dPlaceRatios3, dTmpRatios3.Length);
                CopyArray(dTmpValueMatched, ref dPlaceMatchedAmounts, dTmpValueMatched.Length);
                CopyArray(dTmpValueMatchedPercentage, ref dPlaceMatchedPercentages, dTmpValueMatchedPercentage.Length);
            }
            else
            {
                //place market - win prices come from the associated race, place prices from this race
                CopyArray(dLiveOdds, ref dFinalLiveOdds, dLiveOdds.Length);
                CopyArray(dFCOdds, ref dFinalFCOdds, dFCOdds.Length);
                // For a place market, the associated market is treated as the win side, so its
                // projected and actual BSP feed the win BSP arrays.
                CopyArray(dTmpSPAverages, ref dProjBSPWinOdds, dTmpSPAverages.Length);
                CopyArray(dTmpActualBSP, ref dActualBSPWinOdds, dTmpActualBSP.Length);
                CopyArray(iTmpRatings, ref iFinalRatings, iTmpRatings.Length);
                CopyArray(dTmpOdds, ref dWinOdds1, dTmpOdds.Length);
                CopyArray(dTmpOdds2, ref dWinOdds2, dTmpOdds2.Length);
                CopyArray(dTmpOdds3, ref dWinOdds3, dTmpOdds3.Length);
                CopyArray(dTmpRatios, ref dWinRatios1, dTmpRatios.Length);
                CopyArray(dTmpRatios2, ref dWinRatios2, dTmpRatios2.Length);
                CopyArray(dTmpRatios3, ref dWinRatios3, dTmpRatios3.Length);
                CopyArray(dTmpValueMatched, ref dWinMatchedAmounts, dTmpValueMatched.Length);
                CopyArray(dTmpValueMatchedPercentage, ref dWinMatchedPercentages, dTmpValueMatchedPercentage.Length);
                CopyArray(dSPAverages, ref dProjBSPPlaceOdds, dSPAverages.Length);
                CopyArray(dActualBSP, ref dActualBSPPlaceOdds, dActualBSP.Length);
                CopyArray(dOdds, ref dPlaceOdds1, dOdds.Length);
                CopyArray(dOdds2, ref dPlaceOdds2, dOdds2.Length);
                CopyArray(dOdds3, ref dPlaceOdds3, dOdds3.Length);
                CopyArray(dRatios, ref dPlaceRatios1, dRatios.Length);
                CopyArray(dRatios2, ref dPlaceRatios2, dRatios2.Length);
                CopyArray(dRatios3, ref dPlaceRatios3, dRatios3.Length);
                CopyArray(dVols, ref dPlaceMatchedAmounts, dVols.Length);
                CopyArray(dMatchedPercentages, ref dPlaceMatchedPercentages, dMatchedPercentages.Length);
            }

            //re-calculate current rank positions
            UpdateCurrentRank(theRace, iSelectionIDs, tmpRank, iTmpRank);

            //check validity of rankings
            if (!AreRankingsValid(tmpRank))
            {
                //need valid rankings
                theRace.Commentary = "Invalid rankings";
                // UpdateCurrentRank receives the ranks before AreRankingsValid tests them, so it
                // runs even for a race that then returns here.
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                return;
            }

            // When either market ranks or prices the other and BSP is in play for ranking or
            // betting, both markets must have BSP-type prices before going on. Actual BSP is
            // required when in-play bets are allowed, and projected BSP otherwise.
            if (Criteria.Horses.RankWithWinForPlace || Criteria.Horses.RankWithPlaceForWin || Criteria.Horses.WinForPlace || Criteria.Horses.PlaceForWin)
            {
                if (Criteria.Horses.RankWithBSPOdds || Criteria.Horses.BetWithBSPOdds)
                {
                    if (Criteria.Horses.AllowInPlayBets)
                    {
                        if (!HasGotValidOdds(dActualBSP) || !HasGotValidOdds(dTmpActualBSP))
                        {
                            //wait until theRace actual BSP prices are taken
                            theRace.Commentary = "Waiting for Win and Place BSP odds to be published";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                            return;
                        }
                    }
                    else
                    {
                        // Without in-play betting, the near SP averages of both markets stand in
                        // for actual BSP, and both must hold valid odds.
                        if (!HasGotValidOdds(dSPAverages) || !HasGotValidOdds(dTmpSPAverages))
                        {
                            //wait until theRace projected BSP prices are taken
                            theRace.Commentary = "Waiting for projected Win and Place BSP odds to be published";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                            return;
                        }
                    }
                }
            }

            //check for clear favourites
            if (Criteria.Horses.ClearFavs)
            {
                // A SelectionType of 1 tests clear favourites against TopRankValue, and any other
                // selection type tests against WithinTopX. Both failures end the race for this
                // call, with commentary set directly.
                if (Criteria.Horses.SelectionType == 1)
                {
                    if (!GetClearFavs(nRace, tmpRank, Criteria.Horses.TopRankValue))
                    {
                        //no clear favourites
                        theRace.Commentary = $"Check for clear favourites failed - Limit:{Criteria.Horses.TopRankValue}";
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                        return;
                    }
                }
                else
                {
                    //within X %
                    if (!GetClearFavs(nRace, tmpRank, Criteria.Horses.WithinTopX))
                    {
                        //no clear favourites
                        theRace.Commentary = $"Check for clear favourites failed - Limit: {Criteria.Horses.WithinTopX}";
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                        return;
                    }
                }
            }

            //betting odds
            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 1)
            {
                // GetOddsForChecking takes the primary arrays first and the associated arrays
                // second, so this race's prices lead for a win market. It fills the check odds,
                // the alternate check odds, the three Betfair odds arrays and the check ratios
                // used by the per-runner tests.
                GetOddsForChecking(nRace, theRace, Criteria.Horses.UseOdds, Criteria.Horses.BetWithLiveOdds, Criteria.Horses.PlaceForWin, Criteria.Horses.WinForPlace, Criteria.Horses.BetWithBSPOdds,
                   dLiveOdds,
                   dOdds, dOdds2, dOdds3,
                   dTmpOdds, dTmpOdds2, dTmpOdds3,
                   dSPAverages, dTmpSPAverages,
                   dActualBSP, dTmpActualBSP,
                   dRatios, dRatios2, dRatios3,
                   dTmpRatios, dTmpRatios2, dTmpRatios3,
                   ref dCheckOdds, ref dBFOdds1, ref dBFOdds2, ref dBFOdds3,
                   ref dCheckOddsAlt, ref dCheckRatios1, ref dCheckRatios2, ref dCheckRatios3);
                // Matched amounts, percentages and order indices come from this race in both
                // market branches. The percentage copy uses dVols.Length, which equals the length
                // of dMatchedPercentages.
                CopyArray(dVols, ref dMatchedAmounts, dVols.Length);
                CopyArray(dMatchedPercentages, ref dMatchedPercentagesFinal, dVols.Length);
                CopyArray(iBFIndices, ref iFinalBFIndices, iBFIndices.Length);
            }
            else
            {
                // For a place market the argument pairs are swapped, so the associated (win)
                // market's prices fill the primary slots and this market's prices fill the
                // secondary ones.
                GetOddsForChecking(nRace, theRace, Criteria.Horses.UseOdds, Criteria.Horses.BetWithLiveOdds, Criteria.Horses.PlaceForWin, Criteria.Horses.WinForPlace, Criteria.Horses.BetWithBSPOdds,
                   dLiveOdds,
                   dTmpOdds, dTmpOdds2, dTmpOdds3,
                   dOdds, dOdds2, dOdds3,
                   dTmpSPAverages, dSPAverages,
                   dTmpActualBSP, dActualBSP,
                   dTmpRatios, dTmpRatios2, dTmpRatios3,
                   dRatios, dRatios2, dRatios3,
                   ref dCheckOdds, ref dBFOdds1, ref dBFOdds2, ref dBFOdds3,
                   ref dCheckOddsAlt, ref dCheckRatios1, ref dCheckRatios2, ref dCheckRatios3);
                CopyArray(dVols, ref dMatchedAmounts, dVols.Length);
                CopyArray(dMatchedPercentages, ref dMatchedPercentagesFinal, dVols.Length);
                CopyArray(iBFIndices, ref iFinalBFIndices, iBFIndices.Length);
            }

            // Extra waiting applies only to an in-play BSP race with in-play bets allowed. BSP
            // betting needs confirmed BSP, live-odds betting needs trackside prices, and any other
            // mode needs current market prices to exist.
            if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay > 0 && Criteria.Horses.AllowInPlayBets)
            {
                if (Criteria.Horses.BetWithBSPOdds || RequireBSPFromBothMarkets(nRace, theRace))
                {
                    // This race's actual BSP must exist. The associated market's BSP is also
                    // required for each-way bets or when RequireBSPFromBothMarkets says so. The
                    // second test below asks for both markets whenever win-for-place or
                    // place-for-win is set.
                    if (!ActualBSPPricesExist(dActualBSP) || ((Criteria.Horses.EWBet || RequireBSPFromBothMarkets(nRace, theRace)) && !ActualBSPPricesExist(dTmpActualBSP)))
                    {
                        //wait until theRace actual BSP prices are taken
                        theRace.Commentary = "Confirmed BSP prices not received";
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                        return;
                    }

                    //both prices received
                    if (Criteria.Horses.WinForPlace || Criteria.Horses.PlaceForWin)
                    {
                        if (!ActualBSPPricesExist(dActualBSP) || !ActualBSPPricesExist(dTmpActualBSP))
                        {
                            //wait until theRace actual BSP prices are taken
                            theRace.Commentary = "Confirmed BSP prices not received";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                            return;
                        }
                    }

                    // isLayBet mirrors BetType 1 and is passed, with the value 75, to
                    // ActualPricesExist below.
                    bool isLayBet = (Parameters.BetType == 1 ? true : false);
                    if (Criteria.Horses.WinForPlace || Criteria.Horses.PlaceForWin)
                    {
                        // If ActualPricesExist fails, the race is left waiting with "market not
                        // formed" commentary, and ProcessedActualBSP stays false so a later call
                        // can try again.
                        if (!ActualPricesExist(nRace, 75d, isLayBet))
                        {
                            //market not formed
                            theRace.Commentary = "BSP prices received but market not formed";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                            return;
                        }
                    }

                    // Setting this flag is what lets the early in-play bypass skip this race on
                    // later calls once its actual BSP has been used.
                    theRace.ProcessedActualBSP = true;
                }
                else if (Criteria.Horses.BetWithLiveOdds)
                {
                    // Missing trackside prices either fall through to the Betfair-based odds
                    // already gathered, when the global fallback is on, or stop the race.
                    // ProcessedLivePrices is set only when live prices are present, so the
                    // fallback path does not mark the race processed.
                    if (!ActualLivePricesExist(dFinalLiveOdds))
                    {
                        if (GlobalModule.FallbackToBetfairOdds)
                        {
                            theRace.Commentary = "Trackside prices not received - falling back to Betfair odds";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                        }
                        else
                        {
                            //bypass this race
                            theRace.Commentary = "Trackside prices not received";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                            return;
                        }
                    }
                    else
                    {
                        //latest live prices are received
                        theRace.ProcessedLivePrices = true;
                    }
                }
                else
                {
                    // When betting with neither BSP nor live odds, current prices for this race
                    // must still exist before runners are tested.
                    if (!ActualPricesExist(nRace, false))
                    {
                        theRace.Commentary = "Current market prices not available";
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                        return;
                    }
                }
            }

            // CheckHorseRanges tests the race as a whole against the Ranges tab settings, using
            // the ranks and check odds, before any runner is examined.
            if (!CheckHorseRanges(tmpRank, dCheckOdds))
            {
                theRace.Commentary = "The race did not meet the criteria specified on the Ranges tab";
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
                return;
            }


            // i now walks iRankSelectionIDs from position 0. The race commentary is cleared so the
            // runner loop starts from a blank race message.
            i = 0;
            theRace.Commentary = string.Empty;

            // An empty dCheckOdds only records commentary; processing does not stop here.
            if (dCheckOdds.Length == 0)
            {
                theRace.Commentary = "No odds to process!";
            }

            // Position i is the runner's rank position. tmpRank[i], dCheckOdds[i], dWinOdds1[i]
            // and the other reordered arrays all describe the selection iRankSelectionIDs[i].
            while (i < iRankSelectionIDs.Length)
            {

                #region.........runner processing

                //get runner index for runner details
                j = Utils.GetRunnerIndexByID(nRace, iRankSelectionIDs[i]);

                // j indexes GlobalModule's runner list for this race and is needed later for
                // gender, age, weight, form and DSLR. A negative j is logged, with -2 reported as
                // a null runner list and -1 as a list lacking this selection.
                if (j >= 0)
                {
                    sTemp = GlobalModule.TodaysBetfairRaces[nRace].Runners[j].Name;
                }
                else
                {
                    if (Parameters.LogDebug)
                        Utils.LogDebug(DebugLog, $"{nRace}: Failed to find runner index for selection {iRankSelectionIDs[i]}");
                    if (j == -2)
                    {
                        Utils.LogDebug(DebugLog, $"{nRace}: Global race runners was null");
                    }
                    if (j == -1)
                    {
                        Utils.LogDebug(DebugLog, $"{nRace}: Global race runners contained {GlobalModule.TodaysBetfairRaces[nRace].Runners.Length} entries");
                    }
                }

                #endregion

                #region........ criteria testing
                bContinue = true;
                // A conditional selection lets a runner through even when it is missing from
                // SelectedRunners, provided its rank matches the conditional ranking expression.
                bool bConditionalSelection = false;

                //find selection in the selection array
                int rowIndex = GetRunnerIndex3ByID(theRace, iRankSelectionIDs[i]);
                // rowIndex locates the runner in theRace.Runners, the tab's own row list.
                // Commentary, overrides, snapshot figures and placement odds are read from or
                // written to that row. Runners not found there are only logged.
                if (rowIndex >= 0)
                {
                    string tmpCondRanking = Criteria.Horses.ConditionalSelection.Trim();
                    if (GlobalModule.EnableOverrides && GlobalModule.EnableAdvOverrides)
                    {
                        // With both override switches on, a runner's own conditional ranking
                        // replaces the criteria value unless it is blank or "0". It passes through
                        // GetAllowableRanking first.
                        if (theRace.Runners[rowIndex].ConditionalSelection != null && theRace.Runners[rowIndex].ConditionalSelection.Trim() != string.Empty && theRace.Runners[rowIndex].ConditionalSelection.Trim() != "0")
                        {
                            tmpCondRanking = GetAllowableRanking(theRace.Runners[rowIndex].ConditionalSelection.Trim());
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace} - Overriden conditional selection specified : [{tmpCondRanking}]");
                        }
                    }
                    if (!Utils.IsBlank(tmpCondRanking))
                    {
                        // IsAllowableRanking tests a rank number against a ranking expression
                        // string. The same helper serves the weight rank, DSLR rank and main rank
                        // checks further down.
                        if (IsAllowableRanking(tmpRank[i], tmpCondRanking))
                        {
                            bConditionalSelection = true;
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace} - Conditional selection found : {theRace.Runners[rowIndex].Name}");
                        }
                    }

                    if (!bConditionalSelection)
                    {
                        // Without a conditional match, the runner must appear in
                        // theRace.SelectedRunners. A null list rejects each runner that reaches
                        // this test.
                        if (theRace.SelectedRunners == null || theRace.SelectedRunners.IndexOf(iRankSelectionIDs[i]) < 0)
                        {
                            bContinue = false;
                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - not selected for processing";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                        }
                    }

                    #region......some initial quick checks on aggregate bets
                    if (bContinue)
                    {
                        // StopAfterXBets caps attempted, processing and already-chosen selections.
                        // GetSelectionCount counts the entries built so far in this call. Once the
                        // cap is reached, the return ends the whole loop and keeps the selections
                        // already added to the output strings.
                        if (Criteria.Horses.StopAfterXBets > 0)
                        {
                            //if attempted/processing list exceeds limit - quit
                            if ((theRace.AttemptedBets.Count >= Criteria.Horses.StopAfterXBets) ||
                               (theRace.ProcessingIDs != null && theRace.ProcessingIDs.Count >= Criteria.Horses.StopAfterXBets) ||
                               (GetSelectionCount(backSelectionIDs) >= Criteria.Horses.StopAfterXBets) || (GetSelectionCount(laySelectionIDs) >= Criteria.Horses.StopAfterXBets))
                            {
                                string msg = $"Stop after {Criteria.Horses.StopAfterXBets} set and count already reached. Processing cut-short";
                                if (Parameters.LogDebug && theRace.CommentaryChanged)
                                    Utils.LogDebug(DebugLog, $"{nRace}: {msg}");
                                return;
                            }
                        }
                    }
                    #endregion

                    #region......some initial quick checks on individual bets
                    // A runner that is already processing or attempted is skipped without new
                    // commentary. The debug line repeats whatever commentary its row already
                    // holds.
                    if (bContinue && theRace.ProcessingIDs != null && theRace.ProcessingIDs.Contains(iRankSelectionIDs[i]))
                    {
                        bContinue = false;
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                    }
                    if (bContinue && theRace.AttemptedBets != null && theRace.AttemptedBets.Contains(iRankSelectionIDs[i]))
                    {
                        bContinue = false;
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                    }
                    #endregion

                    #region.... check no. of runners
                    // Runner-count limits can be overridden per runner when overrides are enabled,
                    // and a value of 0 on the runner keeps the criteria limit. For example,
                    // criteria of 5-16 with a runner MaxRunners of 12 reject a 14-runner race for
                    // that runner only.
                    int tmpMinQ = Criteria.Horses.MinRunners;
                    int tmpMaxQ = Criteria.Horses.MaxRunners;
                    if (bContinue && GlobalModule.EnableOverrides)
                    {
                        if (theRace.Runners[rowIndex].MinRunners > 0) tmpMinQ = theRace.Runners[rowIndex].MinRunners;
                        if (theRace.Runners[rowIndex].MaxRunners > 0) tmpMaxQ = theRace.Runners[rowIndex].MaxRunners;
                    }
                    if (bContinue)
                    {
                        if (GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners < tmpMinQ || GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners > tmpMaxQ)
                        {
                            bContinue = false;
                            theRace.Runners[rowIndex].Commentary = $"The number of runners ({GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners}) was outside the specified range: {tmpMinQ}-{tmpMaxQ}";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                        }
                    }
                    #endregion

                    #region.... check rating
                    // With the official-rating box ticked, OfficialRating is tested against both
                    // limits even when they are 0. Otherwise the tab's ratings box must be ticked,
                    // and each limit applies only when it is above 0. Non-runners skip both tests.
                    long rating = theRace.Runners[rowIndex].Rating;
                    if (chkHorseOR.Checked)
                    {
                        rating = theRace.Runners[rowIndex].OfficialRating;
                        if (bContinue && !theRace.Runners[rowIndex].NonRunner && ((rating < Criteria.Horses.MinRating) || (rating > Criteria.Horses.MaxRating)))
                        {
                            bContinue = false;
                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - Invalid OR rating ({rating})";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                        }
                    }
                    else if (bContinue && !theRace.Runners[rowIndex].NonRunner && chkHorseUseRatings.Checked)
                    {
                        if (((Criteria.Horses.MinRating > 0) && (rating < Criteria.Horses.MinRating)) ||
                           ((Criteria.Horses.MaxRating > 0) && (rating > Criteria.Horses.MaxRating)))
                        {
                            bContinue = false;
                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - Invalid rating ({rating})";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                        }
                    }
                    #endregion

                    #region.... check flags
                    // Flag-based checks (gender, alarms, forecast prices, age, weight, form, DSLR)
                    // run only for races with a Country below 3. When the horse data is not
                    // loaded, the runner fails only if flags are mandated.
                    if (bContinue && GlobalModule.TodaysBetfairRaces[nRace].Country < 3)
                    {
                        if (!GlobalModule.HorseDataLoaded)
                        {
                            if (Criteria.Horses.FlagsAreMandated)
                            {
                                bContinue = false;
                                theRace.Runners[rowIndex].Commentary = $"{nRace}: Mandated flags not loaded";
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                            }
                        }
                        else
                        {
                            almsg = theRace.Runners[rowIndex].ShortName;
                            horseIndex = GlobalModule.slistHorseData.IndexOfKey(almsg);
                            // The runner must be found both in the horse data by short name and in
                            // the global runner list (j). Otherwise only mandated flags reject it,
                            // and the rest of this block is skipped for that runner.
                            if (horseIndex < 0 || j < 0)
                            {
                                if (Criteria.Horses.FlagsAreMandated)
                                {
                                    bContinue = false;
                                    theRace.Runners[rowIndex].Commentary = $"{sTemp} - Could not match horse name ({almsg}) against mandated flags";
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                }
                            }
                            else
                            {
                                //check gender
                                tmpInt = GetGenderValueFromBetfair(GlobalModule.TodaysBetfairRaces[nRace].Runners[j].BFSex);
                                // Gender values are combined as bit flags: a runner passes when
                                // its bit is set in the criteria mask. For example, a runner value
                                // of 2 passes a mask of 3 (2 & 3 = 2) and fails a mask of 1. A
                                // value of 0 skips the test.
                                if (tmpInt > 0)
                                {
                                    if ((tmpInt & Criteria.Horses.Gender) == 0)
                                    {
                                        bContinue = false;
                                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Invalid gender ({GetGenderString(tmpInt)}) - Specified: {GetGenderString(Criteria.Horses.Gender)}";
                                        if (Parameters.LogDebug)
                                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                    }
                                }

                                //check alarms
                                bContinue = CheckHorseFlags(nRace, theRace, horseIndex, sTemp, bContinue, rowIndex);

                                // An FCOddsSource of 1 takes the RP tissue price from the horse
                                // data, and any other value takes the SL tissue price. That
                                // forecast price feeds the min/max forecast checks and the
                                // movement checks. Each helper receives bContinue and its result
                                // replaces it.
                                double fcPrice = Criteria.Horses.FCOddsSource == 1 ? ((HorseData)GlobalModule.slistHorseData.GetByIndex(horseIndex)).RPTissuePrice : ((HorseData)GlobalModule.slistHorseData.GetByIndex(horseIndex)).SLTissuePrice;
                                bContinue = CheckHorseMinFC(nRace, theRace, sTemp, bContinue, rowIndex, fcPrice);
                                bContinue = CheckHorseMaxFC(nRace, theRace, sTemp, bContinue, rowIndex, fcPrice);

                                //allow for fc negative/positive movement
                                if (bContinue)
                                {
                                    // Forecast price movement is measured against this runner's
                                    // check odds, only for win markets, or for place markets when
                                    // the tab's win-for-place box is ticked.
                                    if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 1 || ((GlobalModule.TodaysBetfairRaces[nRace].MarketType == 2) && chkHorseWinForPlace.Checked))
                                    {
                                        bContinue = CheckHorseMinFCNegMvt(nRace, theRace, sTemp, bContinue, rowIndex, dCheckOdds[i], fcPrice);
                                        bContinue = CheckHorseMaxFCNegMvt(nRace, theRace, sTemp, bContinue, rowIndex, dCheckOdds[i], fcPrice);
                                        bContinue = CheckHorseMinFCPosMvt(nRace, theRace, sTemp, bContinue, rowIndex, dCheckOdds[i], fcPrice);
                                        bContinue = CheckHorseMaxFCPosMvt(nRace, theRace, sTemp, bContinue, rowIndex, dCheckOdds[i], fcPrice);
                                    }
                                }

                                //check age
                                if (bContinue)
                                {
                                    // An age of 0 skips the range test. Otherwise, for example, a
                                    // 9-year-old fails a range of 3-8.
                                    tmpInt = GlobalModule.TodaysBetfairRaces[nRace].Runners[j].Age;
                                    if (tmpInt > 0)
                                    {
                                        if ((tmpInt < Criteria.Horses.MinAge) || (tmpInt > Criteria.Horses.MaxAge))
                                        {
                                            bContinue = false;
                                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - Age ({tmpInt}) outside range ({Criteria.Horses.MinAge}-{Criteria.Horses.MaxAge})";
                                            if (Parameters.LogDebug)
                                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                        }
                                    }
                                }

                                //check weight
                                if (bContinue)
                                {
                                    tmpInt = GlobalModule.TodaysBetfairRaces[nRace].Runners[j].Weight;
                                    // Each weight limit applies only when both the runner's weight
                                    // and that limit are above 0, so a MaxWeight of 0 leaves no
                                    // upper bound.
                                    if (tmpInt > 0 && Criteria.Horses.MinWeight > 0)
                                    {
                                        if (tmpInt < Criteria.Horses.MinWeight)
                                        {
                                            bContinue = false;
                                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - Horse weight too low. Weight:{tmpInt} Limit:{Criteria.Horses.MinWeight}";
                                            if (Parameters.LogDebug)
                                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                        }
                                    }
                                    if (bContinue && tmpInt > 0 && Criteria.Horses.MaxWeight > 0)
                                    {
                                        if (tmpInt > Criteria.Horses.MaxWeight)
                                        {
                                            bContinue = false;
                                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - Horse weight too high. Weight:{tmpInt} Limit:{Criteria.Horses.MaxWeight}";
                                            if (Parameters.LogDebug)
                                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                        }
                                    }
                                }

                                //check weight ranking
                                almsg = Criteria.Horses.WeightRank;
                                // RankWeightsWithGaps chooses which precomputed weight rank is
                                // tested. The test itself is skipped once bContinue is false,
                                // although the rank is still read.
                                tmpInt = Criteria.RankWeightsWithGaps ? GlobalModule.TodaysBetfairRaces[nRace].Runners[j].WeightRankWithGaps : GlobalModule.TodaysBetfairRaces[nRace].Runners[j].WeightRank;
                                if (bContinue && !IsAllowableRanking(tmpInt, almsg))
                                {
                                    bContinue = false;
                                    theRace.Runners[rowIndex].Commentary = $"{sTemp} - Weight rank {tmpInt} not allowable. Allowable Rankings: {almsg}";
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                }

                                //check form
                                if (bContinue)
                                {
                                    // No-form runners are excluded only when no last-run position
                                    // check is active. With any of those checks on, CheckForm
                                    // decides instead, based on the form string.
                                    if (!(Criteria.Horses.Check1LR || Criteria.Horses.Check2LR || Criteria.Horses.Check3LR) && Criteria.Horses.ExcludeNoForm && (Utils.IsBlank(GlobalModule.TodaysBetfairRaces[nRace].Runners[j].Form)))
                                    {
                                        bContinue = false;
                                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Failed form check (no form)";
                                        if (Parameters.LogDebug)
                                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                    }

                                    if (bContinue && Criteria.Horses.Check1LR)
                                    {
                                        // CheckForm receives the form string, the run position (1
                                        // for the last run, 2 and 3 for earlier runs) and the
                                        // allowed finishing positions for that run.
                                        bContinue = CheckForm(GlobalModule.TodaysBetfairRaces[nRace].Runners[j].Form, 1, Criteria.Horses.FinPos1LR);
                                        if (!bContinue)
                                        {
                                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - Failed form check for Last Run ({Criteria.Horses.FinPos1LRList}) [{GlobalModule.TodaysBetfairRaces[nRace].Runners[j].Form}]";
                                            if (Parameters.LogDebug)
                                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                        }
                                    }
                                    if (bContinue && Criteria.Horses.Check2LR)
                                    {
                                        bContinue = CheckForm(GlobalModule.TodaysBetfairRaces[nRace].Runners[j].Form, 2, Criteria.Horses.FinPos2LR);
                                        if (!bContinue)
                                        {
                                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - Failed form check for 2nd Last Run ({Criteria.Horses.FinPos2LRList}) [{GlobalModule.TodaysBetfairRaces[nRace].Runners[j].Form}]";
                                            if (Parameters.LogDebug)
                                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                        }
                                    }
                                    if (bContinue && Criteria.Horses.Check3LR)
                                    {
                                        bContinue = CheckForm(GlobalModule.TodaysBetfairRaces[nRace].Runners[j].Form, 3, Criteria.Horses.FinPos3LR);
                                        if (!bContinue)
                                        {
                                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - Failed form check for 3rd Last Run ({Criteria.Horses.FinPos3LRList}) [{GlobalModule.TodaysBetfairRaces[nRace].Runners[j].Form}]";
                                            if (Parameters.LogDebug)
                                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                        }
                                    }
                                }

                                //check dslr
                                if (bContinue)
                                {
                                    tmpInt = GlobalModule.TodaysBetfairRaces[nRace].Runners[j].DSLR;
                                    // Each DSLR bound is active only when it is above 0. For
                                    // example, a MinDSLR of 7 with a MaxDSLR of 0 rejects a runner
                                    // last seen 5 days ago and accepts any gap of 7 days or more.
                                    if (Criteria.Horses.MinDSLR > 0 && tmpInt < Criteria.Horses.MinDSLR)
                                    {
                                        bContinue = false;
                                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Days Since Last Run ({tmpInt}) outside range ({Criteria.Horses.MinDSLR}-{Criteria.Horses.MaxDSLR})";
                                        if (Parameters.LogDebug)
                                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                    }
                                    else if (Criteria.Horses.MaxDSLR > 0 && tmpInt > Criteria.Horses.MaxDSLR)
                                    {
                                        bContinue = false;
                                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Days Since Last Run ({tmpInt}) outside range ({Criteria.Horses.MinDSLR}-{Criteria.Horses.MaxDSLR})";
                                        if (Parameters.LogDebug)
                                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                    }
                                }

                                //check dslr ranking
                                almsg = Criteria.Horses.DSLRRank;
                                // DSLR rank works like the weight rank above: RankDSLRWithGaps
                                // picks the precomputed rank, and IsAllowableRanking tests it
                                // against DSLRRank.
                                tmpInt = Criteria.RankDSLRWithGaps ? GlobalModule.TodaysBetfairRaces[nRace].Runners[j].DSLRRankWithGaps : GlobalModule.TodaysBetfairRaces[nRace].Runners[j].DSLRRank;
                                if (bContinue && !IsAllowableRanking(tmpInt, almsg))
                                {
                                    bContinue = false;
                                    theRace.Runners[rowIndex].Commentary = $"{sTemp} - DSLR rank {tmpInt} not allowable. Allowable Rankings: {almsg}";
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                }
                            }
                        }
                    }
                    #endregion

                    #region.... check rank
                    // The allowable ranking string can be replaced per runner by an advanced
                    // override. If GetAllowableRanking returns an empty string, the criteria value
                    // is restored.
                    almsg = Criteria.Horses.AllowableRanking;
                    if (bContinue)
                    {
                        //advancedOverride FORCERANK
                        if (GlobalModule.EnableOverrides && GlobalModule.EnableAdvOverrides)
                        {
                            if (theRace.Runners[rowIndex].Rank != null && theRace.Runners[rowIndex].Rank.Trim() != string.Empty)
                            {
                                almsg = GetAllowableRanking(theRace.Runners[rowIndex].Rank.Trim());
                                if (almsg == "") almsg = Criteria.Horses.AllowableRanking;
                            }
                        }
                    }
                    // Main rank test: tmpRank[i] is the runner's rank from whichever ranking
                    // source was chosen above.
                    if (bContinue && !IsAllowableRanking(tmpRank[i], almsg))
                    {
                        bContinue = false;
                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Rank {tmpRank[i]} not allowable. Allowable Rankings: {almsg}";
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                    }
                    #endregion

                    //use selection may have been overridden
                    tmpInt = Criteria.Horses.UseOdds;
                    // The placement odds type is the criteria UseOdds value, or a runner override
                    // when overrides are on and SelectionType is 0. A runner value of -1 stands
                    // for type 0, because 0 on the runner means no override.
                    if (GlobalModule.EnableOverrides && Criteria.Horses.SelectionType == 0 && theRace.Runners[rowIndex].UseOdds != 0)
                    {
                        tmpInt = theRace.Runners[rowIndex].UseOdds;
                        if (theRace.Runners[rowIndex].UseOdds == -1)
                            tmpInt = 0;
                    }
                    // Types 0 and 7 use BSP when betting with BSP odds: actual BSP once in play
                    // and projected BSP before that. Otherwise they use the first win price.
                    // Math.Round without a mode rounds halves to even, so 1.125 becomes 1.12.
                    if (tmpInt == 0 || tmpInt == 7)
                    {
                        //BetWithBSP check added to determine whether to use current odds or BSP odds
                        if (Criteria.Horses.BetWithBSPOdds)
                        {
                            if (theRace.InPlayDelay > 0)
                            {
                                theRace.Runners[rowIndex].BetPlacementOddsWin = Math.Round(dActualBSPWinOdds[i], 2);
                            }
                            else
                            {
                                theRace.Runners[rowIndex].BetPlacementOddsWin = Math.Round(dProjBSPWinOdds[i], 2);
                            }
                        }
                        else
                        {
                            theRace.Runners[rowIndex].BetPlacementOddsWin = Math.Round(dWinOdds1[i], 2);
                        }
                    }
                    // Types 1, 2 and 3 take the first, second and third win price arrays directly,
                    // with no BSP alternative.
                    if (tmpInt == 1)
                    {
                        theRace.Runners[rowIndex].BetPlacementOddsWin = Math.Round(dWinOdds1[i], 2);
                    }
                    if (tmpInt == 2)
                    {
                        theRace.Runners[rowIndex].BetPlacementOddsWin = Math.Round(dWinOdds2[i], 2);
                    }
                    if (tmpInt == 3)
                    {
                        theRace.Runners[rowIndex].BetPlacementOddsWin = Math.Round(dWinOdds3[i], 2);
                    }
                    if (tmpInt == 4)
                    {
                        // Type 4 uses exact odds. That is the runner's ExactOdds when it lies
                        // between 1.01 and 1000 under advanced overrides, and the criteria BetOdds
                        // otherwise. UseBestForExact places at the first win price instead, but
                        // the exact figure is still recorded in BetPlacementExactOddsWin.
                        double dTmp = theRace.Runners[rowIndex].ExactOdds;
                        //advancedOverride
                        if (GlobalModule.EnableOverrides && GlobalModule.EnableAdvOverrides && dTmp >= 1.01 && dTmp <= 1000)
                        {
                            theRace.Runners[rowIndex].BetPlacementOddsWin = Criteria.UseBestForExact ? Math.Round(dWinOdds1[i], 2) : Math.Round(dTmp, 2);
                            theRace.Runners[rowIndex].BetPlacementExactOddsWin = Math.Round(dTmp, 2);
                        }
                        else
                        {
                            theRace.Runners[rowIndex].BetPlacementOddsWin = Criteria.UseBestForExact ? Math.Round(dWinOdds1[i], 2) : Math.Round(Criteria.Horses.BetOdds, 2);
                            theRace.Runners[rowIndex].BetPlacementExactOddsWin = Math.Round(Criteria.Horses.BetOdds, 2);
                        }
                    }
                    // Types 5 and 6 derive odds from the first win price through GetSureOdds and
                    // GetProfitOdds, using their tick, percentage and adjust settings together
                    // with the bet type and ReversePrices.
                    if (tmpInt == 5)
                    {
                        theRace.Runners[rowIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(dWinOdds1[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                    }
                    if (tmpInt == 6)
                    {
                        theRace.Runners[rowIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(dWinOdds1[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                    }
                    // Types 8 and 9 apply the same sure and profit adjustments, but to BSP prices
                    // when betting with BSP odds: actual BSP once in play and projected BSP before
                    // that.
                    if (tmpInt == 8)
                    {
                        //BetWithBSP check added to determine whether to use current odds or BSP odds
                        if (Criteria.Horses.BetWithBSPOdds)
                        {
                            if (theRace.InPlayDelay > 0)
                            {
                                theRace.Runners[rowIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(dActualBSPWinOdds[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                            }
                            else
                            {
                                theRace.Runners[rowIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(dProjBSPWinOdds[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                            }
                        }
                        else
                        {
                            theRace.Runners[rowIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(dWinOdds1[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                        }
                    }
                    if (tmpInt == 9)
                    {
                        //BetWithBSP check added to determine whether to use current odds or BSP odds
                        if (Criteria.Horses.BetWithBSPOdds)
                        {
                            if (theRace.InPlayDelay > 0)
                            {
                                theRace.Runners[rowIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(dActualBSPWinOdds[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                            }
                            else
                            {
                                theRace.Runners[rowIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(dProjBSPWinOdds[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                            }
                        }
                        else
                        {
                            theRace.Runners[rowIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(dWinOdds1[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                        }
                    }

                    // The associated place market can have fewer runners than this one. Beyond its
                    // length no place odds exist, so the place placement odds are set to 0 and
                    // logged instead of reading past the array.
                    if (i >= dPlaceOdds1.Length)
                    {
                        //bypass places
                        theRace.Runners[rowIndex].BetPlacementOddsPlace = 0;
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, $"{nRace}: Incompatible runner count (win/place) [{i} :{dWinOdds1.Length}/{dPlaceOdds1.Length}]");
                    }
                    else
                    {
                        // Place odds follow the same type rules as the win odds above, using the
                        // place arrays, the BSP place arrays and BetPlacementExactOddsPlace.
                        if (tmpInt == 0 || tmpInt == 7)
                        {
                            if (Criteria.Horses.BetWithBSPOdds)
                            {
                                if (theRace.InPlayDelay > 0)
                                {
                                    theRace.Runners[rowIndex].BetPlacementOddsPlace = Math.Round(dActualBSPPlaceOdds[i], 2);
                                }
                                else
                                {
                                    theRace.Runners[rowIndex].BetPlacementOddsPlace = Math.Round(dProjBSPPlaceOdds[i], 2);
                                }
                            }
                            else
                            {
                                theRace.Runners[rowIndex].BetPlacementOddsPlace = Math.Round(dPlaceOdds1[i], 2);
                            }
                        }
                        if (tmpInt == 1)
                        {
                            theRace.Runners[rowIndex].BetPlacementOddsPlace = Math.Round(dPlaceOdds1[i], 2);
                        }
                        if (tmpInt == 2)
                        {
                            theRace.Runners[rowIndex].BetPlacementOddsPlace = Math.Round(dPlaceOdds2[i], 2);
                        }
                        if (tmpInt == 3)
                        {
                            theRace.Runners[rowIndex].BetPlacementOddsPlace = Math.Round(dPlaceOdds3[i], 2);
                        }
                        if (tmpInt == 4)
                        {
                            double dTmp = theRace.Runners[rowIndex].ExactOdds;
                            //advancedOverride
                            if (GlobalModule.EnableOverrides && GlobalModule.EnableAdvOverrides && dTmp >= 1.01 && dTmp <= 1000)
                            {
                                theRace.Runners[rowIndex].BetPlacementOddsPlace = Criteria.UseBestForExact ? Math.Round(dPlaceOdds1[i], 2) : Math.Round(dTmp, 2);
                                theRace.Runners[rowIndex].BetPlacementExactOddsPlace = Math.Round(dTmp, 2);
                            }
                            else
                            {
                                theRace.Runners[rowIndex].BetPlacementOddsPlace = Criteria.UseBestForExact ? Math.Round(dPlaceOdds1[i], 2) : Math.Round(Criteria.Horses.BetOdds, 2);
                                theRace.Runners[rowIndex].BetPlacementExactOddsPlace = Math.Round(Criteria.Horses.BetOdds, 2);
                            }
                        }
                        if (tmpInt == 5)
                        {
                            theRace.Runners[rowIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(dPlaceOdds1[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                        }
                        if (tmpInt == 6)
                        {
                            theRace.Runners[rowIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(dPlaceOdds1[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                        }
                        if (tmpInt == 8)
                        {
                            //BetWithBSP check added to determine whether to use current odds or BSP odds
                            if (Criteria.Horses.BetWithBSPOdds)
                            {
                                if (theRace.InPlayDelay > 0)
                                {
                                    theRace.Runners[rowIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(dActualBSPPlaceOdds[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                                }
                                else
                                {
                                    theRace.Runners[rowIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(dProjBSPPlaceOdds[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                                }
                            }
                            else
                            {
                                theRace.Runners[rowIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(dPlaceOdds1[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                            }
                        }
                        if (tmpInt == 9)
                        {
                            //BetWithBSP check added to determine whether to use current odds or BSP odds
                            if (Criteria.Horses.BetWithBSPOdds)
                            {
                                if (theRace.InPlayDelay > 0)
                                {
                                    theRace.Runners[rowIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(dActualBSPPlaceOdds[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                                }
                                else
                                {
                                    theRace.Runners[rowIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(dProjBSPPlaceOdds[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                                }
                            }
                            else
                            {
                                theRace.Runners[rowIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(dPlaceOdds1[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                            }
                        }

                    }

                    //check for final odds value
                    if (bContinue && (tmpInt != 0))
                    {
                        // Placement odds above 1000 on the market's own side reject the runner.
                        // Type 0 is exempt from this test.
                        if ((theRace.MarketType == 1 && theRace.Runners[rowIndex].BetPlacementOddsWin > 1000) ||
                           (theRace.MarketType == 2 && theRace.Runners[rowIndex].BetPlacementOddsPlace > 1000))
                        {
                            bContinue = false;
                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - No valid odds available for bet placement";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                        }
                    }


                    //check to see whether exchange odds are within range specified for this individual selection
                    if (bContinue && GlobalModule.EnableOverrides && GlobalModule.EnableAdvOverrides && dWinOdds1[i] >= 1.01)
                    {
                        // Per-runner win and place odds bounds apply only under advanced overrides
                        // and when the first price is at least 1.01. Each bound is rounded away
                        // from zero to 2 places and ignored when it is 0. For example, a
                        // MinWinOdds of 3.0 rejects a first win price of 2.80.
                        if (theRace.Runners[rowIndex].MinWinOdds > 0 && dWinOdds1[i] < Math.Round(theRace.Runners[rowIndex].MinWinOdds, 2, MidpointRounding.AwayFromZero))
                        {
                            bContinue = false;
                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - Win odds ({dWinOdds1[i]:F2}) less than min ({Math.Round(theRace.Runners[rowIndex].MinWinOdds, 2, MidpointRounding.AwayFromZero):F2})";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                        }
                        if (theRace.Runners[rowIndex].MaxWinOdds > 0 && dWinOdds1[i] > Math.Round(theRace.Runners[rowIndex].MaxWinOdds, 2, MidpointRounding.AwayFromZero))
                        {
                            bContinue = false;
                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - Win odds ({dWinOdds1[i]:F2}) greater than max ({Math.Round(theRace.Runners[rowIndex].MaxWinOdds, 2, MidpointRounding.AwayFromZero):F2})";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                        }
                    }
                    // The index test keeps the place check inside the associated market's shorter
                    // array.
                    if (bContinue && GlobalModule.EnableOverrides && GlobalModule.EnableAdvOverrides && i < dPlaceOdds1.Length && dPlaceOdds1[i] >= 1.01)
                    {
                        if (theRace.Runners[rowIndex].MinPlaceOdds > 0 && dPlaceOdds1[i] < Math.Round(theRace.Runners[rowIndex].MinPlaceOdds, 2, MidpointRounding.AwayFromZero))
                        {
                            bContinue = false;
                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - Place odds ({dPlaceOdds1[i]:F2}) less than min ({Math.Round(theRace.Runners[rowIndex].MinPlaceOdds, 2, MidpointRounding.AwayFromZero):F2})";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                        }
                        if (theRace.Runners[rowIndex].MaxPlaceOdds > 0 && dPlaceOdds1[i] > Math.Round(theRace.Runners[rowIndex].MaxPlaceOdds, 2, MidpointRounding.AwayFromZero))
                        {
                            bContinue = false;
                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - Place odds ({dPlaceOdds1[i]:F2}) greater than max ({Math.Round(theRace.Runners[rowIndex].MaxPlaceOdds, 2, MidpointRounding.AwayFromZero):F2})";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                        }
                    }

                    #region.... check odds
                    if (bContinue)
                    {
                        // Criteria odds bounds, each replaced per runner when overrides are on and
                        // the runner's value is above 0. Rounding away from zero turns a bound of
                        // 1.125 into 1.13.
                        double minOddsX = Math.Round(Criteria.Horses.MinOdds, 2, MidpointRounding.AwayFromZero);
                        double maxOddsX = Math.Round(Criteria.Horses.MaxOdds, 2, MidpointRounding.AwayFromZero);
                        if (GlobalModule.EnableOverrides)
                        {
                            if (theRace.Runners[rowIndex].MinOdds > 0)
                            {
                                minOddsX = Math.Round(theRace.Runners[rowIndex].MinOdds, 2, MidpointRounding.AwayFromZero);
                            }
                            if (theRace.Runners[rowIndex].MaxOdds > 0)
                            {
                                maxOddsX = Math.Round(theRace.Runners[rowIndex].MaxOdds, 2, MidpointRounding.AwayFromZero);
                            }
                        }

                        //record checked odds - may be irrelevant if using live odds
                        theRace.Runners[rowIndex].CheckedOdds = Math.Round(dCheckOdds[i], 2);

                        //an additional check for bets using live odds
                        if (Criteria.Horses.BetWithLiveOdds && Criteria.Horses.Country <= 3)
                        {
                            // The live-odds and exchange-odds branches differ only in the flag
                            // passed to OddsRangeCommentary. BypassOdds records the checked odds
                            // but skips the range test. For example, check odds of 12.5 against a
                            // range of 2.00-10.00 reject the runner.
                            if (Criteria.Horses.BypassOdds)
                            {
                                //record odds but ignore
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, $"{nRace} - Bypassing odds check");
                            }
                            else if ((Math.Round(dCheckOdds[i], 2, MidpointRounding.AwayFromZero) < minOddsX) || (Math.Round(dCheckOdds[i], 2, MidpointRounding.AwayFromZero) > maxOddsX))
                            {
                                bContinue = false;
                                theRace.Runners[rowIndex].Commentary = $"{sTemp} - {OddsRangeCommentary(dCheckOdds[i], minOddsX, maxOddsX, true)}";
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                            }
                        }
                        else
                        {
                            if (Criteria.Horses.BypassOdds)
                            {
                                //record odds but ignore
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, $"{nRace} - Bypassing odds check");
                            }
                            else if ((Math.Round(dCheckOdds[i], 2, MidpointRounding.AwayFromZero) < minOddsX) || (Math.Round(dCheckOdds[i], 2, MidpointRounding.AwayFromZero) > maxOddsX))
                            {
                                bContinue = false;
                                theRace.Runners[rowIndex].Commentary = $"{sTemp} - {OddsRangeCommentary(dCheckOdds[i], minOddsX, maxOddsX, false)}";
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                            }
                        }
                    }
                    #endregion

                    #region.... check odds ratio
                    // The odds ratio check is skipped for live-odds betting and when MaxOddsRatio
                    // is 0. GetOddsRatio receives the placement odds type, the rank position and
                    // the three check-ratio arrays.
                    if (bContinue && (Criteria.Horses.MaxOddsRatio > 0) && !Criteria.Horses.BetWithLiveOdds)
                    {
                        oddsRatio = GetOddsRatio(tmpInt, i, dCheckRatios1, dCheckRatios2, dCheckRatios3);
                        if (bContinue && (oddsRatio > Criteria.Horses.MaxOddsRatio))
                        {
                            bContinue = false;
                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - Odds ratio ({oddsRatio:F2}) exceeded maximum ({Criteria.Horses.MaxOddsRatio:F2})";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                        }
                    }
                    #endregion

                    #region.... check min matched amount or percentage
                    if (bContinue && Criteria.Horses.MinMatched > 0)
                    {
                        // A MinMatchedUnits of 0 compares the runner's matched amount in money,
                        // and any other value compares its percentage share. For example, 150
                        // matched against a MinMatched of 200 fails in money units.
                        if (Criteria.Horses.MinMatchedUnits == 0)
                        {
                            if (Math.Round(dMatchedAmounts[i], 2, MidpointRounding.AwayFromZero) < Math.Round(Criteria.Horses.MinMatched, 2, MidpointRounding.AwayFromZero))
                            {
                                bContinue = false;
                                theRace.Runners[rowIndex].Commentary = $"{sTemp} - Insufficient money matched";
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                            }
                        }
                        else if (dMatchedPercentagesFinal[i] < Criteria.Horses.MinMatched)
                        {
                            bContinue = false;
                            theRace.Runners[rowIndex].Commentary = $"{sTemp} - Insufficient % money matched";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                        }
                    }
                    #endregion

                    #region.... check distance to favourite
                    // A negative result from either lookup makes the raw distance -1. For
                    // matched-amount ranking the gap is measured in money or percentage points,
                    // and otherwise in point odds or ticks.
                    distanceToFav = 0;
                    // The top-ranked runner skips the calculation and keeps a distance of 0. Every
                    // other runner is measured against the runner holding the rank stored at
                    // tmpRank[0], which is the first position in rank order.
                    if (tmpRank[i] > 1)
                    {
                        if (Criteria.Horses.AutoSubType == 2)
                        {
                            if (Criteria.Horses.DistToFavUnits == 0)
                            {
                                octmp = GetValueByRank(dMatchedAmounts, tmpRank, tmpRank[i]);
                                octmp2 = GetValueByRank(dMatchedAmounts, tmpRank, tmpRank[0]);
                                distanceToFav = (octmp < 0 || octmp2 < 0 ? -1 : octmp - octmp2);
                            }
                            else
                            {
                                octmp = GetValueByRank(dMatchedPercentagesFinal, tmpRank, tmpRank[i]);
                                octmp2 = GetValueByRank(dMatchedPercentagesFinal, tmpRank, tmpRank[0]);
                                distanceToFav = (octmp < 0 || octmp2 < 0 ? -1 : octmp - octmp2);
                            }
                        }
                        else
                        {
                            if (Criteria.Horses.DistToFavUnits == 0)
                            {
                                // Point-odds example: a rank-3 runner at 5.0 points against a
                                // favourite at 1.5 points gives 3.5.
                                octmp = GetPointOddsByRank(dCheckOdds, tmpRank, tmpRank[i]);
                                octmp2 = GetPointOddsByRank(dCheckOdds, tmpRank, tmpRank[0]);
                                distanceToFav = (octmp < 0 || octmp2 < 0 ? -1 : octmp - octmp2);
                            }
                            else
                            {
                                // Tick example: tick positions 40 and 25 give a distance of 15
                                // ticks.
                                tickOdds = GetTickOddsByRank(dCheckOdds, tmpRank, tmpRank[i]);
                                tickOdds2 = GetTickOddsByRank(dCheckOdds, tmpRank, tmpRank[0]);
                                distanceToFav = (tickOdds < 0 || tickOdds2 < 0 ? -1 : Convert.ToDouble(tickOdds - tickOdds2));
                            }
                        }
                        // The absolute value makes the distance independent of direction. Rounding
                        // to 2 places away from zero matches how the limits are rounded.
                        distanceToFav = Math.Round(Math.Abs(distanceToFav), 2, MidpointRounding.AwayFromZero);
                    }
                    // Limits apply only when they are above 0. A top-ranked runner keeps a
                    // distance of 0, so any MinDistToFav above 0 rejects it.
                    if (bContinue && Criteria.Horses.MinDistToFav > 0 && distanceToFav < Math.Round(Criteria.Horses.MinDistToFav, 2, MidpointRounding.AwayFromZero))
                    {
                        bContinue = false;
                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Distance to favourite ({distanceToFav:F2}) below min distance ({Criteria.Horses.MinDistToFav:F2})";
                    }
                    if (bContinue && Criteria.Horses.MaxDistToFav > 0 && distanceToFav > Math.Round(Criteria.Horses.MaxDistToFav, 2, MidpointRounding.AwayFromZero))
                    {
                        bContinue = false;
                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Distance to favourite ({distanceToFav:F2}) above max distance ({Criteria.Horses.MaxDistToFav:F2})";
                    }
                    #endregion

                    #region.... check distance to prev
                    // The previous rank is the one numbered one lower, so rank 4 is measured
                    // against rank 3. Rank 1 has no previous runner and keeps a distance of 0,
                    // which fails any positive MinDistToPrev.
                    distanceToPrev = 0;
                    if (tmpRank[i] > 1)
                    {
                        if (Criteria.Horses.AutoSubType == 2)
                        {
                            if (Criteria.Horses.DistToPrevUnits == 0)
                            {
                                octmp = GetValueByRank(dMatchedAmounts, tmpRank, tmpRank[i]);
                                octmp2 = GetValueByRank(dMatchedAmounts, tmpRank, tmpRank[i] - 1);
                                distanceToPrev = (octmp < 0 || octmp2 < 0 ? -1 : octmp - octmp2);
                            }
                            else
                            {
                                octmp = GetValueByRank(dMatchedPercentagesFinal, tmpRank, tmpRank[i]);
                                octmp2 = GetValueByRank(dMatchedPercentagesFinal, tmpRank, tmpRank[i] - 1);
                                distanceToPrev = (octmp < 0 || octmp2 < 0 ? -1 : octmp - octmp2);
                            }
                        }
                        else
                        {
                            if (Criteria.Horses.DistToPrevUnits == 0)
                            {
                                octmp = GetPointOddsByRank(dCheckOdds, tmpRank, tmpRank[i]);
                                octmp2 = GetPointOddsByRank(dCheckOdds, tmpRank, tmpRank[i] - 1);
                                distanceToPrev = (octmp < 0 || octmp2 < 0 ? -1 : octmp - octmp2);
                            }
                            else
                            {
                                tickOdds = GetTickOddsByRank(dCheckOdds, tmpRank, tmpRank[i]);
                                tickOdds2 = GetTickOddsByRank(dCheckOdds, tmpRank, tmpRank[i] - 1);
                                distanceToPrev = (tickOdds < 0 || tickOdds2 < 0 ? -1 : Convert.ToDouble(tickOdds - tickOdds2));
                            }
                        }
                        distanceToPrev = Math.Round(Math.Abs(distanceToPrev), 2, MidpointRounding.AwayFromZero);
                    }
                    if (bContinue && Criteria.Horses.MinDistToPrev > 0 && distanceToPrev < Math.Round(Criteria.Horses.MinDistToPrev, 2, MidpointRounding.AwayFromZero))
                    {
                        bContinue = false;
                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Distance to previous horse ({distanceToPrev:F2}) below min distance ({Criteria.Horses.MinDistToPrev:F2})";
                    }
                    if (bContinue && Criteria.Horses.MaxDistToPrev > 0 && distanceToPrev > Math.Round(Criteria.Horses.MaxDistToPrev, 2, MidpointRounding.AwayFromZero))
                    {
                        bContinue = false;
                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Distance to previous horse ({distanceToPrev:F2}) above max distance ({Criteria.Horses.MaxDistToPrev:F2})";
                    }
                    #endregion

                    // The highest rank number present marks the last-ranked runner, which has no
                    // next runner and keeps a distance of 0 below.
                    int highestRank = GetHighestRank(tmpRank);

                    #region.... check distance to Next
                    distanceToNext = 0;
                    // Next-runner distance subtracts the other way round (next minus this), but
                    // the absolute value taken afterwards makes the order irrelevant.
                    if (tmpRank[i] < highestRank)
                    {
                        if (Criteria.Horses.AutoSubType == 2)
                        {
                            if (Criteria.Horses.DistToNextUnits == 0)
                            {
                                octmp = GetValueByRank(dMatchedAmounts, tmpRank, tmpRank[i]);
                                octmp2 = GetValueByRank(dMatchedAmounts, tmpRank, tmpRank[i] + 1);
                                distanceToNext = (octmp < 0 || octmp2 < 0 ? -1 : octmp2 - octmp);
                            }
                            else
                            {
                                octmp = GetValueByRank(dMatchedPercentagesFinal, tmpRank, tmpRank[i]);
                                octmp2 = GetValueByRank(dMatchedPercentagesFinal, tmpRank, tmpRank[i] + 1);
                                distanceToNext = (octmp < 0 || octmp2 < 0 ? -1 : octmp2 - octmp);
                            }
                        }
                        else
                        {
                            if (Criteria.Horses.DistToNextUnits == 0)
                            {
                                octmp = GetPointOddsByRank(dCheckOdds, tmpRank, tmpRank[i]);
                                octmp2 = GetPointOddsByRank(dCheckOdds, tmpRank, tmpRank[i] + 1);
                                distanceToNext = (octmp < 0 || octmp2 < 0 ? -1 : octmp2 - octmp);
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, $"{nRace} - {theRace.Runners[rowIndex].Name} : {tmpRank[i]} - DistToNext = {distanceToNext:F2} pts [{octmp:F2},{octmp2:F2}]");
                            }
                            else
                            {
                                tickOdds = GetTickOddsByRank(dCheckOdds, tmpRank, tmpRank[i]);
                                tickOdds2 = GetTickOddsByRank(dCheckOdds, tmpRank, tmpRank[i] + 1);
                                distanceToNext = (tickOdds < 0 || tickOdds2 < 0 ? -1 : Convert.ToDouble(tickOdds2 - tickOdds));
                                // GlobalModule.Ticks turns a tick position back into a price for
                                // the log, with -1 printed when a lookup failed.
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, $"{nRace} - {theRace.Runners[rowIndex].Name} : {tmpRank[i]} - DistToNext = {distanceToNext} ticks [{tickOdds}({(tickOdds == -1 ? -1d : GlobalModule.Ticks[tickOdds]):F2}),{tickOdds2}({(tickOdds2 == -1 ? -1d : GlobalModule.Ticks[tickOdds2]):F2})]");
                            }
                        }
                        distanceToNext = Math.Round(Math.Abs(distanceToNext), 2, MidpointRounding.AwayFromZero);
                    }
                    if (bContinue && Criteria.Horses.MinDistToNext > 0 && distanceToNext < Math.Round(Criteria.Horses.MinDistToNext, 2, MidpointRounding.AwayFromZero))
                    {
                        bContinue = false;
                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Distance to next horse ({distanceToNext:F2}) below min distance ({Criteria.Horses.MinDistToNext:F2})";
                    }
                    if (bContinue && Criteria.Horses.MaxDistToNext > 0 && distanceToNext > Math.Round(Criteria.Horses.MaxDistToNext, 2, MidpointRounding.AwayFromZero))
                    {
                        bContinue = false;
                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Distance to next horse ({distanceToNext:F2}) above max distance ({Criteria.Horses.MaxDistToNext:F2})";
                    }
                    #endregion

                    #region.... check distance to specific rank
                    distanceToSpecific = 0;
                    // A runner at SpecificRank has no distance to measure and is exempt from both
                    // limits. Other runners are measured against whichever runner holds that rank.
                    if (tmpRank[i] != Criteria.Horses.SpecificRank)
                    {
                        if (Criteria.Horses.AutoSubType == 2)
                        {
                            if (Criteria.Horses.DistToSpecificUnits == 0)
                            {
                                octmp = GetValueByRank(dMatchedAmounts, tmpRank, tmpRank[i]);
                                octmp2 = GetValueByRank(dMatchedAmounts, tmpRank, Criteria.Horses.SpecificRank);
                                distanceToSpecific = (octmp < 0 || octmp2 < 0 ? -1 : octmp - octmp2);
                            }
                            else
                            {
                                octmp = GetValueByRank(dMatchedPercentagesFinal, tmpRank, tmpRank[i]);
                                octmp2 = GetValueByRank(dMatchedPercentagesFinal, tmpRank, Criteria.Horses.SpecificRank);
                                distanceToSpecific = (octmp < 0 || octmp2 < 0 ? -1 : octmp - octmp2);
                            }
                        }
                        else
                        {
                            if (Criteria.Horses.DistToSpecificUnits == 0)
                            {
                                octmp = GetPointOddsByRank(dCheckOdds, tmpRank, tmpRank[i]);
                                octmp2 = GetPointOddsByRank(dCheckOdds, tmpRank, Criteria.Horses.SpecificRank);
                                distanceToSpecific = (octmp < 0 || octmp2 < 0 ? -1 : octmp - octmp2);
                            }
                            else
                            {
                                tickOdds = GetTickOddsByRank(dCheckOdds, tmpRank, tmpRank[i]);
                                tickOdds2 = GetTickOddsByRank(dCheckOdds, tmpRank, Criteria.Horses.SpecificRank);
                                distanceToSpecific = (tickOdds < 0 || tickOdds2 < 0 ? -1 : Convert.ToDouble(tickOdds - tickOdds2));
                            }
                        }
                        distanceToSpecific = Math.Round(Math.Abs(distanceToSpecific), 2, MidpointRounding.AwayFromZero);
                    }
                    if (bContinue && tmpRank[i] != Criteria.Horses.SpecificRank && Criteria.Horses.MinDistToSpecific > 0 && distanceToSpecific < Math.Round(Criteria.Horses.MinDistToSpecific, 2, MidpointRounding.AwayFromZero))
                    {
                        bContinue = false;
                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Distance to specific ranking ({distanceToSpecific:F2}) below min distance ({Criteria.Horses.MinDistToSpecific:F2})";
                    }
                    if (bContinue && tmpRank[i] != Criteria.Horses.SpecificRank && Criteria.Horses.MaxDistToSpecific > 0 && distanceToSpecific > Math.Round(Criteria.Horses.MaxDistToSpecific, 2, MidpointRounding.AwayFromZero))
                    {
                        bContinue = false;
                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Distance to specific ranking ({distanceToSpecific:F2}) above max distance ({Criteria.Horses.MaxDistToSpecific:F2})";
                    }
                    #endregion

                    #region.... check steamer/drifter
                    // Steamer/drifter checks compare a runner's price in the tab's first snapshot
                    // with the current market. Each of the three missing-snapshot cases rejects
                    // the runner and clears its snapshot fields.
                    if (bContinue)
                    {
                        if (Criteria.Horses.SteamerEnabled || Criteria.Horses.DrifterEnabled)
                        {
                            //the race whose snapshots are used for the movement
                            int snapRaceIndex = GetSnapshotRaceIndex(nRace, nAssocRace, Criteria.Horses.SnapshotWinForPlace, Criteria.Horses.SnapshotPlaceForWin);

                            // GetSnapshotRaceIndex picks this race or the associated race
                            // according to the snapshot win-for-place and place-for-win settings,
                            // so movement can be measured on the other market.
                            if (GlobalModule.TodaysBetfairRaces[snapRaceIndex].Snapshot1 != null)
                            {
                                // Snapshot1 is keyed by the tab's Tag, so each betting tab keeps
                                // its own first snapshot of the same race.
                                int snapIndex = GlobalModule.TodaysBetfairRaces[snapRaceIndex].Snapshot1.IndexOfKey((int)this.Tag);
                                if (snapIndex >= 0)
                                {
                                    oldMarketInfo = (MIVEFEN.Data.BetfairMarketInfo)GlobalModule.TodaysBetfairRaces[snapRaceIndex].Snapshot1.GetByIndex(snapIndex);
                                    tmpBfMarketInfo = GlobalModule.TodaysBetfairRaces[snapRaceIndex].MarketInfo;

                                    // A return of 0 means success; the signed movements, volume
                                    // movement and both snapshot prices are filled and stored on
                                    // the runner row for display.
                                    if (GetSnapshotMovement(nRace, snapRaceIndex, iRankSelectionIDs[i], oldMarketInfo, tmpBfMarketInfo, out steamerPcMovement, out drifterPcMovement, out pctVolMovement, out snapshot1Odds, out snapshot2Odds) == 0)
                                    {
                                        bChecked = false;
                                        theRace.Runners[rowIndex].Snap1Odds = snapshot1Odds;
                                        theRace.Runners[rowIndex].Snap2Odds = snapshot2Odds;
                                        theRace.Runners[rowIndex].SteamerMovement = steamerPcMovement;
                                        theRace.Runners[rowIndex].DrifterMovement = drifterPcMovement;
                                        theRace.Runners[rowIndex].PctVolMovement = pctVolMovement;
                                        if (bContinue && Criteria.Horses.SteamerEnabled)
                                        {
                                            // A steamer movement of 0 or below is treated as a
                                            // shortening price. Its size must reach SteamerMvt
                                            // and, when SteamerMvtMax is above 0, must not exceed
                                            // it. For example, a movement of -12 becomes 12 and,
                                            // with limits of 10 to 20, marks the runner "S".
                                            if (steamerPcMovement <= 0)
                                            {
                                                steamerPcMovement = Math.Abs(steamerPcMovement);
                                                if (steamerPcMovement >= Criteria.Horses.SteamerMvt && (Criteria.Horses.SteamerMvtMax <= 0 || (Criteria.Horses.SteamerMvtMax > 0 && steamerPcMovement <= Criteria.Horses.SteamerMvtMax)))
                                                {
                                                    theRace.Runners[rowIndex].SDIndicator = "S";
                                                    if (Parameters.LogDebug)
                                                        Utils.LogDebug(DebugLog, $"{nRace}: {$"{sTemp} - steamer. Snap1:{snapshot1Odds:F2} Snap2:{snapshot2Odds:F2}, Mvt:{steamerPcMovement:F2} [Limit:{Criteria.Horses.SteamerMvtMax:F2}-{Criteria.Horses.SteamerMvt:F2}{(Criteria.Horses.SteamerMeasure == 0 ? "" : "%")}]"}");
                                                    // SteamerNegate inverts the outcome: runners inside
                                                    // the range are rejected and runners outside it are
                                                    // kept.
                                                    if (Criteria.Horses.SteamerNegate)
                                                    {
                                                        bContinue = false;
                                                        theRace.Runners[rowIndex].SDIndicator = string.Empty;
                                                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Steamed outside range. Snap1:{snapshot1Odds:F2} Snap2:{snapshot2Odds:F2}, Mvt:{steamerPcMovement:F2} [Limit:{Criteria.Horses.SteamerMvt:F2}-{Criteria.Horses.SteamerMvtMax:F2}{(Criteria.Horses.SteamerMeasure == 0 ? "" : "%")}]";
                                                        if (Parameters.LogDebug)
                                                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                                    }
                                                    bChecked = true;
                                                }
                                                else
                                                {
                                                    theRace.Runners[rowIndex].SDIndicator = string.Empty;
                                                    if (!Criteria.Horses.SteamerNegate)
                                                    {
                                                        bContinue = false;
                                                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Steamed outside range. Snap1:{snapshot1Odds:F2} Snap2:{snapshot2Odds:F2}, Mvt:{steamerPcMovement:F2} [Limit:{Criteria.Horses.SteamerMvt:F2}-{Criteria.Horses.SteamerMvtMax:F2}{(Criteria.Horses.SteamerMeasure == 0 ? "" : "%")}]";
                                                        if (Parameters.LogDebug)
                                                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                                    }
                                                    bChecked = true;
                                                }
                                            }
                                            else
                                            {
                                                // A runner that drifted fails the steamer search
                                                // only when drifter checks are off. Otherwise
                                                // bChecked stays false and the drifter block
                                                // decides.
                                                theRace.Runners[rowIndex].SDIndicator = string.Empty;
                                                if (!Criteria.Horses.DrifterEnabled)
                                                {
                                                    bContinue = false;
                                                    bChecked = true;
                                                    theRace.Runners[rowIndex].Commentary = $"{sTemp} - Looking for steamer but runner drifted. Snap1:{snapshot1Odds:F2} Snap2:{snapshot2Odds:F2}, Mvt:{steamerPcMovement:F2} [Limit:{Criteria.Horses.SteamerMvt:F2}-{Criteria.Horses.SteamerMvtMax:F2}{(Criteria.Horses.SteamerMeasure == 0 ? "" : "%")}]";
                                                    if (Parameters.LogDebug)
                                                        Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                                }
                                            }
                                        }

                                        // Runs only if the steamer block left the runner
                                        // undecided. A drifter movement of 0 or above must reach
                                        // DrifterMvt and, when DrifterMvtMax is above 0, stay
                                        // within it; for example, 15 with limits of 10 to 20 marks
                                        // the runner "D". DrifterNegate inverts the result the
                                        // same way SteamerNegate does.
                                        if (bContinue && !bChecked && Criteria.Horses.DrifterEnabled)
                                        {
                                            if (drifterPcMovement >= 0)
                                            {
                                                if (drifterPcMovement >= Criteria.Horses.DrifterMvt && (Criteria.Horses.DrifterMvtMax <= 0 || (Criteria.Horses.DrifterMvtMax > 0 && drifterPcMovement <= Criteria.Horses.DrifterMvtMax)))
                                                {
                                                    theRace.Runners[rowIndex].SDIndicator = "D";
                                                    if (Parameters.LogDebug)
                                                        Utils.LogDebug(DebugLog, $"{nRace}: {$"{sTemp} - drifter. Snap1:{snapshot1Odds:F2} Snap2:{snapshot2Odds:F2}, Mvt:{drifterPcMovement:F2} [Limit:{Criteria.Horses.DrifterMvt:F2}-{Criteria.Horses.DrifterMvtMax:F2}{(Criteria.Horses.DrifterMeasure == 0 ? "" : "%")}]"}");
                                                    if (Criteria.Horses.DrifterNegate)
                                                    {
                                                        bContinue = false;
                                                        theRace.Runners[rowIndex].SDIndicator = string.Empty;
                                                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Drifted outside range. Snap1:{snapshot1Odds:F2} Snap2:{snapshot2Odds:F2}, Mvt:{drifterPcMovement:F2} [Limit:{Criteria.Horses.DrifterMvt:F2}-{Criteria.Horses.DrifterMvtMax:F2}{(Criteria.Horses.DrifterMeasure == 0 ? "" : "%")}]";
                                                        if (Parameters.LogDebug)
                                                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                                    }
                                                    bChecked = true;
                                                }
                                                else
                                                {
                                                    theRace.Runners[rowIndex].SDIndicator = string.Empty;
                                                    if (!Criteria.Horses.DrifterNegate)
                                                    {
                                                        bContinue = false;
                                                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Drifted outside range. Snap1:{snapshot1Odds:F2} Snap2:{snapshot2Odds:F2}, Mvt:{drifterPcMovement:F2} [Limit:{Criteria.Horses.DrifterMvt:F2}-{Criteria.Horses.DrifterMvtMax:F2}{(Criteria.Horses.DrifterMeasure == 0 ? "" : "%")}]";
                                                        if (Parameters.LogDebug)
                                                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                                    }
                                                    bChecked = true;
                                                }
                                            }
                                            else
                                            {
                                                // A runner that steamed fails the drifter search
                                                // only when steamer checks are off.
                                                theRace.Runners[rowIndex].SDIndicator = string.Empty;
                                                if (!Criteria.Horses.SteamerEnabled)
                                                {
                                                    bContinue = false;
                                                    bChecked = true;
                                                    theRace.Runners[rowIndex].Commentary = $"{sTemp} - Looking for drifter but runner steamed. Snap1:{snapshot1Odds:F2} Snap2:{snapshot2Odds:F2}, Mvt:{drifterPcMovement:F2} [Limit:{Criteria.Horses.DrifterMvt:F2}-{Criteria.Horses.DrifterMvtMax:F2}{(Criteria.Horses.DrifterMeasure == 0 ? "" : "%")}]";
                                                    if (Parameters.LogDebug)
                                                        Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // GetSnapshotMovement did not return 0, so the runner
                                        // cannot be judged on movement and is rejected with its
                                        // snapshot fields cleared.
                                        bContinue = false;
                                        bChecked = true;
                                        theRace.Runners[rowIndex].Snap1Odds = 0;
                                        theRace.Runners[rowIndex].Snap2Odds = 0;
                                        theRace.Runners[rowIndex].SteamerMovement = 0;
                                        theRace.Runners[rowIndex].DrifterMovement = 0;
                                        theRace.Runners[rowIndex].SDIndicator = string.Empty;
                                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Snapshot required but not present";
                                        if (Parameters.LogDebug)
                                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                    }
                                }
                                else
                                {
                                    // The snapshot race has snapshots, but none stored under this
                                    // tab's Tag.
                                    bContinue = false;
                                    bChecked = true;
                                    theRace.Runners[rowIndex].Snap1Odds = 0;
                                    theRace.Runners[rowIndex].Snap2Odds = 0;
                                    theRace.Runners[rowIndex].SteamerMovement = 0;
                                    theRace.Runners[rowIndex].DrifterMovement = 0;
                                    theRace.Runners[rowIndex].SDIndicator = string.Empty;
                                    theRace.Runners[rowIndex].Commentary = $"{sTemp} - Snapshot required but not present";
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                                }
                            }
                            else
                            {
                                // The snapshot race has no first snapshot list at all.
                                bContinue = false;
                                bChecked = true;
                                theRace.Runners[rowIndex].Snap1Odds = 0;
                                theRace.Runners[rowIndex].Snap2Odds = 0;
                                theRace.Runners[rowIndex].SteamerMovement = 0;
                                theRace.Runners[rowIndex].DrifterMovement = 0;
                                theRace.Runners[rowIndex].SDIndicator = string.Empty;
                                theRace.Runners[rowIndex].Commentary = $"{sTemp} - Snapshot required but not present";
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                            }
                        }
                    }
                    #endregion

                    #region.... custom processing
                    // The optional custom processor runs only when the tab's box is ticked and a
                    // processor exists. It is initialised lazily with the criteria title and
                    // custom parameters, and skipped if initialisation does not take.
                    if (bContinue && chkHorseCustomProcessing.Checked && HorseCustomProcessor != null)
                    {
                        if (!HorseCustomProcessor.IsInitialised())
                        {
                            //pre-initialise
                            HorseCustomProcessor.Initialise(this.Criteria.Title, this.Criteria.Horses.CustomProcParams);
                        }
                        if (HorseCustomProcessor.IsInitialised())
                        {
                            theRace.HasBeenCustomProcessed = true;
                            theRace.Runners[rowIndex].HasBeenCustomProcessed = true;
                            // The arrays are assigned by reference, so the processor sees the same
                            // array objects that later runners in this loop use. Both the race and
                            // the runner row are marked as custom-processed before the call.
                            MIVEFEN.Data.TBECalculationData data = new MIVEFEN.Data.TBECalculationData();
                            data.bAllowJoint = bJointFavs;
                            data.dRankOdds = dRankOdds;
                            data.dOdds = dCheckOdds;
                            data.dLiveOdds = dFinalLiveOdds;
                            data.dBFOdds1 = dBFOdds1;
                            data.dBFOdds2 = dBFOdds2;
                            data.dBFOdds3 = dBFOdds3;
                            data.dBFWinOdds1 = dWinOdds1;
                            data.dBFWinOdds2 = dWinOdds2;
                            data.dBFWinOdds3 = dWinOdds3;
                            data.dBFPlaceOdds1 = dPlaceOdds1;
                            data.dBFPlaceOdds2 = dPlaceOdds2;
                            data.dBFPlaceOdds3 = dPlaceOdds3;
                            data.dProjBSPWinOdds = dProjBSPWinOdds;
                            data.dProjBSPPlaceOdds = dProjBSPPlaceOdds;
                            data.dActualBSPWinOdds = dActualBSPWinOdds;
                            data.dActualBSPPlaceOdds = dActualBSPPlaceOdds;
                            data.dRatios1 = dCheckRatios1;
                            data.dRatios2 = dCheckRatios2;
                            data.dRatios3 = dCheckRatios3;
                            data.dWinRatios1 = dWinRatios1;
                            data.dWinRatios2 = dWinRatios2;
                            data.dWinRatios3 = dWinRatios3;
                            data.dPlaceRatios1 = dPlaceRatios1;
                            data.dPlaceRatios2 = dPlaceRatios2;
                            data.dPlaceRatios3 = dPlaceRatios3;
                            data.dMatchedAmounts = dMatchedAmounts;
                            data.dMatchedPercentages = dMatchedPercentagesFinal;
                            data.dBFBackOdds1 = dBackOdds;
                            data.dBFBackOdds2 = dBackOdds2;
                            data.dBFBackOdds3 = dBackOdds3;
                            data.dBFLayOdds1 = dLayOdds;
                            data.dBFLayOdds2 = dLayOdds2;
                            data.dBFLayOdds3 = dLayOdds3;
                            data.dTotalMatched = totalMatchedAmount;
                            // nRunner is the rank position i, which indexes each array in this
                            // data object.
                            data.nRunnerID = iRankSelectionIDs;
                            data.nBFIndex = iFinalBFIndices;
                            data.nRating = iFinalRatings;
                            data.nRank = tmpRank;
                            data.nLastRank = iTmpRank;
                            data.dSnap1Odds = snapshot1Odds;
                            data.dSnap2Odds = snapshot2Odds;
                            data.dSteamerMovement = steamerPcMovement;
                            data.dDrifterMovement = drifterPcMovement;
                            data.nRunner = i;
                            data.sSelectionName = sTemp;
                            // IsSelection's result replaces bContinue. On rejection, the runner
                            // row's current commentary is what gets logged.
                            bContinue = HorseCustomProcessor.IsSelection(Parameters, Criteria, GlobalModule.TodaysBetfairRaces[nRace], theRace, theRace.Runners[rowIndex], data);
                            if (!bContinue && Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, theRace.Runners[rowIndex].Commentary);
                        }
                    }
                    #endregion

                    #region.... check linked bets
                    if (bContinue)
                    {
                        // CheckLinkedBets rejects a selection that already has a bet on a linked
                        // tab for the same market. It is the last check before the runner is
                        // added.
                        bContinue = CheckLinkedBets(theRace.MarketID, iRankSelectionIDs[i]);
                        if (!bContinue)
                        {
                            theRace.Runners[rowIndex].Commentary = $"{theRace.Runners[rowIndex].Name} - a bet on this selection already exists on a linked betting tab";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, theRace.Runners[rowIndex].Commentary);
                        }
                    }
                    #endregion

                    #region ... add valid selection

                    if (bContinue)
                    {
                        //all criteria passed and valid odds, so add to selected list
                        if (Parameters.BetType == 0)
                        {
                            // BetType 0 adds to the back list and 1 adds to the lay list. Any
                            // other bet type adds nothing but still marks the runner as passed
                            // below.
                            AddSelection(iRankSelectionIDs[i], Criteria.Horses.StopAfterXBets, false, selectionRow, ref backSelectionIDs);
                        }
                        else if (Parameters.BetType == 1)
                        {
                            //add lay selection
                            AddSelection(iRankSelectionIDs[i], Criteria.Horses.StopAfterXBets, false, selectionRow, ref laySelectionIDs);
                        }

                        theRace.Runners[rowIndex].Commentary = $"{sTemp} - Passed all selection criteria";
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[rowIndex].Commentary}");
                    }

                    #endregion
                }
                else
                {
                    //row not found
                    if (Parameters.LogDebug)
                        Utils.LogDebug(DebugLog, $"{nRace}: {sTemp} - Failed to find runner index");
                    // A rowIndex of -2 is logged as a null row list and -1 as a list without this
                    // selection, mirroring the global lookup above.
                    if (rowIndex == -2)
                    {
                        Utils.LogDebug(DebugLog, $"{nRace}: Runners was null");
                    }
                    if (rowIndex == -1)
                    {
                        Utils.LogDebug(DebugLog, $"{nRace}: Runners contained {theRace.Runners.Count} entries");
                    }
                }
                // i advances for each ranked selection, found or not, so the loop visits each
                // ranked ID once.
                i++;
                #endregion

            } //end criteria checking loop
        }

        #endregion

    }
}

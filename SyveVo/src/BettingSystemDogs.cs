/*
 * Works out which runners in one monitored greyhound race to back or lay under this tab's
 * automatic dog criteria. It returns their selection IDs as strings built by AddSelection and
 * writes the reasons into the race and runner commentary. The single method first runs race-level
 * guards that return early. It then gathers per-runner arrays for the monitored race and, when the
 * criteria need it, for its associated race. Next it ranks the runners by odds, by trap name or by
 * money matched, reorders every array into that ranking and splits the values into win and place
 * sets. Each runner then faces a chain of filters in ranking order. The ProcessedActualBSP and
 * ProcessedLivePrices flags it sets on theRace make later calls for the same in-play race return
 * early.
 */
using System;
using System.Collections.Generic;

using MIVEFEN.Data;

namespace SyveVo
{
    public partial class BettingSystem
    {
        #region Determine bet selections
        //------------------------------------------------------
        //  returns:    backSelectionIDs        line separated sting of SelectionIDs to back. "Bet All" for all selections
        //              laySelectionIDs         line separated sting of SelectionIDs to lay. "Bet All" for all selections
        //------------------------------------------------------
        private void GetAutoDogSelections(int nRace, MonitoredRaces theRace, int nAssocRace, 
                                               MonitoredRaces assocRace, int nBetType, out string backSelectionIDs, 
                                               out string laySelectionIDs, ref bool bGroupBetOK)
        {
            // Passed to the ranking helpers and the custom processor as the joint-favourite
            // switch. Each ranking branch sets it from AllowJointFavs, and forces it to true when
            // AllRunners is set.
            bool bAllowJoint                = false;
            // Non-runner flags taken from MarketInfo.Runners. They are reordered with the other
            // arrays and then given to SetReverseRankingValue and CheckDogTrapRanges.
            bool[] blNRMask                 = null;
            bool[] blAssocNRMask            = null;
            // Per-runner arrays for the monitored race. They are first filled in
            // MarketInfo.Runners order, then rearranged by ReorderArraysIntoCorrectOrder so that
            // index n in each one describes the runner at lRunnerIDsUsed[n]. The 1/2/3 suffix is
            // the price or ratio level handed to GetBFPriceArrays.
            double[] dBFOdds1               = null;
            double[] dBFOdds2               = null;
            double[] dBFOdds3               = null;
            // Back and lay level arrays go to the custom processor unchanged after reordering.
            // dBFLayOdds1 can also be the ranking key.
            double[] dBFBackOdds1           = null;
            double[] dBFBackOdds2           = null;
            double[] dBFBackOdds3           = null;
            double[] dBFLayOdds1            = null;
            double[] dBFLayOdds2            = null;
            double[] dBFLayOdds3            = null;
            // Projected and actual BSP per runner, read from NearSPPrice and ActualSPPrice. Which
            // one applies depends on whether theRace.InPlayDelay is positive.
            double[] dProjBSPOdds           = null;
            double[] dActualBSPOdds         = null;
            double[] dLiveOdds              = null;
            double[] dSBOdds                = null;
            double[] dRatios1               = null;
            double[] dRatios2               = null;
            double[] dRatios3               = null;
            // Matched amount per runner, and its share of the market total as computed by
            // GetMatchedPercentages.
            double[] dMatAmts               = null;
            double[] dMatPcts               = null;
            // Selection IDs in market order. Every sort below reorders this array in place, which
            // is why unsorted copies are kept.
            long[] lRunnerIDs               = null;
            // The market's OrderIndex per runner. It ends up in iRankUsed for the monitored race.
            int[] iRank                     = null;
            int[] iFCIndexes                = null;
            long[] lRatings                 = null;
            string[] sNames                 = null;
            // Sum of all runners' matched amounts in the monitored market.
            double dTotalMatched            = 0;
            // The same set of arrays for the associated race. When no associated race is used they
            // are still created, zero-filled and sized to the monitored field, so every later copy
            // and index finds an array.
            double[] dAssocBFOdds1          = null;
            double[] dAssocBFOdds2          = null;
            double[] dAssocBFOdds3          = null;
            double[] dAssocBFBackOdds1      = null;
            double[] dAssocBFBackOdds2      = null;
            double[] dAssocBFBackOdds3      = null;
            double[] dAssocBFLayOdds1       = null;
            double[] dAssocBFLayOdds2       = null;
            double[] dAssocBFLayOdds3       = null;
            double[] dAssocProjBSPOdds      = null;
            double[] dAssocActualBSPOdds    = null;
            double[] dAssocLiveOdds         = null;
            double[] dAssocRatios1          = null;
            double[] dAssocRatios2          = null;
            double[] dAssocRatios3          = null;
            double[] dAssocMatAmts          = null;
            double[] dAssocMatPcts          = null;
            long[] lAssocRunnerIDs          = null;
            int[] iAssocRank                = null;
            int[] iAssocFCIndexes           = null;
            long[] lAssocRatings            = null;
            string[] sAssocNames            = null;
            // Matched total for the associated market only, so its percentages are relative to its
            // own market.
            double dTotalMatchedAssocRace   = 0;
            // The key values the ranking was sorted on. In the trap and money-matched branches it
            // is overwritten afterwards with the reordered level-1 odds.
            double[] dRankOdds              = null;
            // Selection IDs in ranking order. The final loop walks this array, and its index
            // addresses every reordered array and both rank arrays.
            long[] lRunnerIDsUsed           = null;
            // Copies of the runner IDs taken before any in-place sort. They are handed to
            // ReorderArraysIntoCorrectOrder alongside lRunnerIDsUsed.
            long[] lUnsortedRunnerIDs       = null;
            long[] lUnsortedAssocRunnerIDs  = null;
            // Written by GetOddsForChecking. These are the odds that the range, distance and grid
            // CheckedOdds steps use, together with the chosen three levels and ratios for the
            // monitored market type.
            double[] dOddsUsed              = null;
            double[] dLiveOddsUsed          = null;
            double[] dBFOdds1Used           = null;
            double[] dBFOdds2Used           = null;
            double[] dBFOdds3Used           = null;
            // Win-side and place-side copies. The monitored race feeds one side and the associated
            // race the other, decided by the monitored market type once ranking is done.
            double[] dBFWinOdds1            = null;
            double[] dBFWinOdds2            = null;
            double[] dBFWinOdds3            = null;
            double[] dBFPlaceOdds1          = null;
            double[] dBFPlaceOdds2          = null;
            double[] dBFPlaceOdds3          = null;
            double[] dProjBSPWinOdds        = null;
            double[] dProjBSPPlaceOdds      = null;
            double[] dActualBSPWinOdds      = null;
            double[] dActualBSPPlaceOdds    = null;
            double[] dNRFilteredOdds        = null;
            double[] dRatios1Used           = null;
            double[] dRatios2Used           = null;
            double[] dRatios3Used           = null;
            double[] dWinRatios1            = null;
            double[] dWinRatios2            = null;
            double[] dWinRatios3            = null;
            double[] dPlaceRatios1          = null;
            double[] dPlaceRatios2          = null;
            double[] dPlaceRatios3          = null;
            // Matched amounts and percentages used by the per-runner money and distance tests.
            // They always come from the monitored race.
            double[] dMatAmtsUsed           = null;
            double[] dWinMatAmts            = null;
            double[] dPlaceMatAmts          = null;
            double[] dMatPctsUsed           = null;
            double[] dWinMatPcts            = null;
            double[] dPlaceMatPcts          = null;
            int[] iRankUsed                 = null;
            // Ratings from whichever race supplies the win side.
            long[] lRatingsUsed             = null;
            // Rank of each runner in ranking order, produced by SetRankingValueByOdds,
            // SetRankingValueByTrap or SetRankingValueByMatchedAmount. Index 0 is the first runner
            // of the sorted order and is treated as the favourite by the distance tests.
            int[] iHighestRankingArray      = null;
            // Reverse ranking built from iHighestRankingArray by SetReverseRankingValue. It feeds
            // the LastRanking bitmask test and the last-rank units.
            int[] iLastRank                 = null;
            // How many runners share the current runner's rank. It is recomputed for each runner
            // and passed to AddSelection.
            int iNumAtSameRank              = 1;
            int i;
            // Runner's index in the race's Runners list, used only to read its name.
            int iRunnerIndex;
            // Written by GetSnapshotMovement for the current runner. If neither the steamer nor
            // the drifter test is enabled these stay 0 and reach the custom processor as 0.
            double dSnapOdds1               = 0;
            double dSnapOdds2               = 0;
            double dSnapMovement            = 0;
            double dDrifterMvt              = 0;
            double dPctVolMvt               = 0;
            // Gap measures for the distance filters. Each is reset to 0 for every runner before it
            // is measured.
            double dDistToFav               = 0;
            double dDistToNext              = 0;
            double dDistToPrev              = 0;
            double dDistToSpecific          = 0;
            // Runner name used as the prefix of every runner commentary line.
            string sDesc                    = string.Empty;
            // The tab's first snapshot of the market and the live market info it is compared with.
            BetfairMarketInfo snap1Info     = null;
            BetfairMarketInfo miCurrent     = null;
            // Marks that the steamer branch has already settled the runner, so the drifter branch
            // must not judge it again. It is reset to false each time a movement is computed.
            bool snapOK                     = false;
            // Code for the array the ranking was sorted on, passed to
            // ReorderArraysIntoCorrectOrder. The codes seen here are 1 for level-1 odds, 2 for
            // live odds, 4 for money matched, 5 for trap, 6 for projected BSP, 7 for actual BSP
            // and 11 for level-1 lay odds. A negative code means the associated race's array was
            // the key.
            int iSortedOn                   = 0;

            // C# requires both out strings to be assigned before any return. Every early exit
            // below therefore hands back empty strings, and AddSelection appends to them only in
            // the final loop.
            backSelectionIDs                            = string.Empty;
            laySelectionIDs                             = string.Empty;

            // The monitored race must have runners and market info with at least one runner,
            // because every array below is sized from MarketInfo.Runners.Length.
            if (Parameters == null || Criteria == null || Criteria.Dogs == null || GlobalModule.TodaysBetfairRaces[nRace] == null || 
                GlobalModule.TodaysBetfairRaces[nRace].Runners == null || GlobalModule.TodaysBetfairRaces[nRace].MarketInfo == null || 
                GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners == null || GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length == 0)
            {
                // Race-level failures write their reason into theRace.Commentary so the grid shows
                // why nothing was selected.
                theRace.Commentary = "No race information available";
                return;
            }

            // The associated race is validated only when an index was supplied and
            // IsAssocRaceRequired says the criteria need it. Otherwise a missing associated race
            // is not an error.
            if (nAssocRace >= 0 && IsAssocRaceRequired(Criteria, GlobalModule.TodaysBetfairRaces[nRace]))
            {
                if (GlobalModule.TodaysBetfairRaces[nAssocRace] == null || GlobalModule.TodaysBetfairRaces[nAssocRace].Runners == null ||
                    GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo == null || GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners == null ||
                    GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length == 0)
                {
                    // Same guard as above, so the associated arrays can later be sized from its
                    // MarketInfo.Runners without null checks.
                    theRace.Commentary = "No associated race information available";
                    return;
                }
            }

            // Refreshed on every call before the tab checks, even when a later guard returns.
            Parameters.LinkSeqIndex = GetValidSequentialIndex();

            // With sequential linked tabs, only the tab that CheckSequentialTab accepts for this
            // Tag goes on to select.
            if (!CheckSequentialTab((int)Tag))
            {
                theRace.Commentary = "Sequential linked tabs in operation (this tab is not the 'active' tab)";
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }

            // Stops when CheckLinkedRaces reports a linked tab already holding a bet on this
            // market.
            if (!CheckLinkedRaces(theRace.MarketID))
            {
                theRace.Commentary = "A bet on this race already exists on a linked betting tab";
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }

            // Runs only when the checkbox is ticked and a first snapshot time is recorded. Any
            // non-runner declared after that snapshot rejects the whole race.
            if (chkDogNoNRSinceSnap1.Checked && !IsBlank(theRace.TimeSnapshot1Taken) && NRSinceSnap1(theRace) > 0)
            {
                SetCommentary(theRace, "Race contains non-runners declared after first snapshot taken");
                // These repeated rejections log only when CommentaryChanged is true, so the same
                // reason is not logged on every pass.
                if (Parameters.LogDebug && theRace.CommentaryChanged) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }

            // A MinLiquidity below 0.01 disables the check. Otherwise the market's TotalMatched
            // must reach it; for example, 150 matched against a minimum of 200 fails.
            if (Criteria.Dogs.MinLiquidity >= 0.01 && GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.TotalMatched < Criteria.Dogs.MinLiquidity)
            {
                theRace.Commentary = string.Format("Liquidity too low ({0}) - Min: {1}", GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.TotalMatched, Criteria.Dogs.MinLiquidity);
                return;
            }

            // Under a recovery staking plan a race gets a single round: any attempted or
            // in-process bet ends selection here.
            if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters))
            {
                if ((theRace.AttemptedBets != null && theRace.AttemptedBets.Count >= 1) || 
                    (theRace.ProcessingIDs != null && theRace.ProcessingIDs.Count >= 1))
                {
                    // An existing "Bets identified" message is kept rather than replaced by the
                    // processing message.
                    if (theRace.Commentary != "Bets identified")
                    {
                        SetCommentary(theRace, "Selections processing/already processed");
                    }

                    if (Parameters.LogDebug && theRace.CommentaryChanged) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                    return;
                }
            }

            // Collects the IDs already bet or in flight. AttemptedBets is copied whole and
            // ProcessingIDs is merged in through AddUniqueIDsToList, so the two limits below count
            // the merged list.
            List<long> processedLong = new List<long>();
            if (theRace.AttemptedBets != null)
            {
                processedLong.AddRange(theRace.AttemptedBets);
            }
            if (theRace.ProcessingIDs != null)
            {
                AddUniqueIDsToList(theRace.ProcessingIDs, processedLong);
            }

            // A MaxBets of 50 or more turns off both this count limit and the percentage limit.
            // For example, MaxBets 2 with two IDs already in the list ends selection.
            if (Criteria.Dogs.MaxBets < 50 && processedLong.Count >= Criteria.Dogs.MaxBets)
            {
                if (theRace.Commentary != "Bets identified")
                {
                    SetCommentary(theRace, "Selections processing/already processed");
                }

                if (Parameters.LogDebug && theRace.CommentaryChanged) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }

            // Percentage of the field already handled, rounded to a whole number. For example, 2
            // of 6 runners gives 33.33, which rounds to 33 and stops selection when MaxPct is 30.
            if (Criteria.Dogs.MaxBets < 50 && (Math.Round((double)processedLong.Count / (double)theRace.NumRunners * 100) >= Criteria.Dogs.MaxPct))
            {
                if (theRace.Commentary != "Bets identified")
                {
                    SetCommentary(theRace, "Selections processing/already processed");
                }

                if (Parameters.LogDebug && theRace.CommentaryChanged) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }

            // The field size must lie within MinRunners..MaxRunners inclusive. The bounds are
            // shown in the commentary on failure.
            if (GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners < Criteria.Dogs.MinRunners || GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners > Criteria.Dogs.MaxRunners)
            {
                theRace.Commentary = string.Format("The number of runners ({0}) was outside the range specified: {1}-{2}", 
                                        GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners, 
                                             Criteria.Dogs.MinRunners, Criteria.Dogs.MaxRunners);
                return;
            }

            // A BookPct of 0 or less skips the book test entirely.
            if (Criteria.Dogs.BookPct > 0)
            {
                double dBook    = GetBookValue(nRace);
                // With Parameters.BetType 1 the book percentage from GetBookValue is a minimum;
                // any other bet type treats it as a maximum. For example, a book of 104.5 against
                // a setting of 105 fails only in the minimum case.
                if (Parameters.BetType == 1)
                {
                    if (dBook < Criteria.Dogs.BookPct)
                    {
                        theRace.Commentary = string.Format("The book % ({0:F2}) is less than the min specified:  {1:F2}", dBook, Criteria.Dogs.BookPct);
                        return;
                    }
                }
                else
                {
                    if (dBook > Criteria.Dogs.BookPct)
                    {
                        theRace.Commentary = string.Format("The book % ({0:F2}) is greater than the max specified:  {1:F2}", dBook, Criteria.Dogs.BookPct);
                        return;
                    }
                }
            }

            // if the In-Play bets are allowed but the monitored race has not run yet return
            if (Criteria.Dogs.AllowInPlayBets)
            {
                // A market that goes in-play but whose InPlayDelay is still 0 has not turned yet.
                // For each-way bets the associated race must also have turned. Until then the
                // method waits instead of selecting on pre-race prices.
                if ((GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay == 0) || (Criteria.Dogs.EWBet &&
                    nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay == 0))
                {
                    // Uses SetCommentary and change-gated logging because this state repeats on
                    // every poll until the race turns.
                    SetCommentary(theRace, "Waiting for race to go InPlay");

                    if (Parameters.LogDebug && theRace.CommentaryChanged) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                    return;
                }
            }

            // When MarketTypes is 3, the race is skipped only if both the monitored and the
            // associated in-play BSP markets have already been processed with the pricing in use.
            // One unprocessed side keeps selection going.
            if (Criteria.Dogs.MarketTypes == 3)
            {
                // Each flag records that its race has already had its one in-play pass with BSP or
                // live prices.
                bool bSkipMonRaceBSP    = false;
                bool bSkipAssocRaceBSP  = false;
                if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay > 0 &&
                    Criteria.Dogs.AllowInPlayBets)
                {
                    if (Criteria.Dogs.BetWithBSPOdds && theRace.ProcessedActualBSP)
                    {
                        bSkipMonRaceBSP = true;
                    }
                    else if (Criteria.Dogs.BetWithLiveOdds && theRace.ProcessedLivePrices)
                    {
                        bSkipMonRaceBSP = true;
                    }
                }

                // The associated race is tested with its own MarketInfo.InPlayDelay, while the
                // monitored race uses theRace.InPlayDelay.
                if (nAssocRace >= 0 && assocRace != null && GlobalModule.TodaysBetfairRaces[nAssocRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay &&
                    GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay > 0 && Criteria.Dogs.AllowInPlayBets)
                {
                    if (Criteria.Dogs.BetWithBSPOdds && assocRace.ProcessedActualBSP)
                    {
                        bSkipAssocRaceBSP = true;
                    }
                    if (Criteria.Dogs.BetWithLiveOdds && assocRace.ProcessedLivePrices)
                    {
                        bSkipAssocRaceBSP = true;
                    }
                }

                // Returns silently, leaving the current commentary in place.
                if (bSkipMonRaceBSP && bSkipAssocRaceBSP) return;
            }
            else
            {
                // Otherwise an in-play BSP race already processed once with BSP or live prices
                // returns at once. The flags set further down thus limit in-play selection to one
                // pass per race.
                if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && 
                    theRace.InPlayDelay > 0 && Criteria.Dogs.AllowInPlayBets)
                {
                    if (Criteria.Dogs.BetWithBSPOdds && theRace.ProcessedActualBSP)
                    {
                        return;
                    }
                    else if (Criteria.Dogs.BetWithLiveOdds && theRace.ProcessedLivePrices)
                    {
                        return;
                    }
                }
            }

            // All monitored-race arrays share MarketInfo.Runners.Length, so one index addresses
            // the same runner in each. C# zero-fills them, so any slot not written below reads as
            // 0.
            dBFOdds1                    = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dBFOdds2                    = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dBFOdds3                    = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dBFBackOdds1                = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dBFBackOdds2                = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dBFBackOdds3                = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dBFLayOdds1                 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dBFLayOdds2                 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dBFLayOdds3                 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dProjBSPOdds                = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dActualBSPOdds              = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dLiveOdds                   = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dRatios1                    = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dRatios2                    = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dRatios3                    = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dMatAmts                    = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dMatPcts                    = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            dSBOdds                     = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            lRunnerIDs                  = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            iRank                       = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            iFCIndexes                  = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            lRatings                    = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            sNames                      = new string[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            blNRMask                    = new bool[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];

            // First pass over the monitored runners in the market's own order, collecting
            // everything the ranking and filters need.
            for (i=0;i<GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length;i++)
            {
                blNRMask[i]         = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].NonRunner;
                iRank[i]            = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].OrderIndex;
                
                // Forecast index and rating are looked up by selection ID, so their order follows
                // the market's runner list.
                iFCIndexes[i]       = GetFCIndex(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID);
                lRatings[i]         = GetRating(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID);
     
                // Create copy of current runner IDs, in the same order as the runners array
                // This is necessary because a sort will be performed on it showing how to reorder the arrays being used in the ranking
                lRunnerIDs[i]       = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID;
                // Names come from GetSelectionByID; the trap branch later sorts on these strings.
                sNames[i]           = GetSelectionByID(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID, "ZzZz", false);

                // Running total of matched money. It is the denominator GetMatchedPercentages
                // receives for the per-runner shares.
                dTotalMatched               += GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].TotalAmountMatched;
                dMatAmts[i]                 = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].TotalAmountMatched;
                dProjBSPOdds[i]             = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].NearSPPrice;
                dActualBSPOdds[i]           = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].ActualSPPrice;

                // GetBFPriceArrays is given the runner index, bet type and ReversePrices flag,
                // along with all twelve price and ratio arrays for this race.
                GetBFPriceArrays(nRace, i, Parameters.BetType, Criteria.Dogs.ReversePrices, dBFOdds1, dBFOdds2, dBFOdds3,
                                 dRatios1, dRatios2, dRatios3, dBFBackOdds1, dBFBackOdds2, dBFBackOdds3,
                                 dBFLayOdds1, dBFLayOdds2, dBFLayOdds3);

                // Use our own 'odds data' rather than Betfair's
                if (GlobalModule.TodaysBetfairRaces[nRace].Country <= 3 &&
                    Parameters.UseLiveOdds && IsLiveCommsOK())
                {
                    // Live odds are requested only for Country 3 or lower, when UseLiveOdds is on
                    // and IsLiveCommsOK passes. Otherwise the slot stays 0, which CheckOddsExist
                    // and ActualLivePricesExist later examine.
                    dLiveOdds[i] = GetLiveOddsByID(nRace, lRunnerIDs[i], Criteria.Dogs.LiveOddsType);
                }
            }

            /* We need to know how much has been matched (in total) and how much has been matched for each 
                runner - for use when selecting the selection on % money matched for the tops X of runners.     */
            GetMatchedPercentages(nRace, dTotalMatched, dMatAmts, dMatPcts);

            // Same collection for the associated race, under the condition already validated
            // above, so its data is known to be present here.
            if (nAssocRace >= 0 && IsAssocRaceRequired(Criteria, GlobalModule.TodaysBetfairRaces[nRace]))
            {
                // Sized from the associated market, which can have a different runner count; the
                // place-odds guard in the final loop allows for this.
                dAssocBFOdds1           = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocBFOdds2           = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocBFOdds3           = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocBFBackOdds1       = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocBFBackOdds2       = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocBFBackOdds3       = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocBFLayOdds1        = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocBFLayOdds2        = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocBFLayOdds3        = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocProjBSPOdds       = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocActualBSPOdds     = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocLiveOdds          = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocRatios1           = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocRatios2           = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocRatios3           = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocMatAmts           = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                dAssocMatPcts           = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                lAssocRunnerIDs         = new long[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                iAssocRank              = new int[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                iAssocFCIndexes         = new int[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                lAssocRatings           = new long[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                sAssocNames             = new string[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                blAssocNRMask           = new bool[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];

                for (i=0;i<GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length;i++)
                {
                    // Same per-runner reads as the monitored loop, on the associated market's own
                    // runner order.
                    blAssocNRMask[i]    = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].NonRunner;
                    iAssocRank[i]       = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].OrderIndex;
                    
                    iAssocFCIndexes[i]  = GetFCIndex(nAssocRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID);
                    lAssocRatings[i]    = GetRating(nAssocRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID);
     
                    // Create copy of current runner IDs, in the same order as the runners array
                    // This is necessary because a sort will be performed on it showing how to reorder the arrays being used in the ranking
                    lAssocRunnerIDs[i]  = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID;
                    sAssocNames[i]      = GetSelectionByID(nRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID, "ZzZz", false);

                    // Separate total, so the associated percentages are shares of its own market.
                    dTotalMatchedAssocRace          += GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].TotalAmountMatched;
                    dAssocMatAmts[i]                = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].TotalAmountMatched;
                    dAssocProjBSPOdds[i]            = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].NearSPPrice;
                    dAssocActualBSPOdds[i]          = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].ActualSPPrice;

                    GetBFPriceArrays(nAssocRace, i, Parameters.BetType, Criteria.Dogs.ReversePrices, dAssocBFOdds1, dAssocBFOdds2, dAssocBFOdds3,
                                     dAssocRatios1, dAssocRatios2, dAssocRatios3, dAssocBFBackOdds1, dAssocBFBackOdds2, dAssocBFBackOdds3,
                                     dAssocBFLayOdds1, dAssocBFLayOdds2, dAssocBFLayOdds3);

                    // Use our own 'odds data' rather than Betfair's
                    if (GlobalModule.TodaysBetfairRaces[nAssocRace].Country <= 3 &&     
                        Parameters.UseLiveOdds && IsLiveCommsOK())
                    {
                        dAssocLiveOdds[i] = GetLiveOddsByID(nRace, lAssocRunnerIDs[i], Criteria.Dogs.LiveOddsType);
                    }
                }

                /* We need to know how much has been matched (in total) and how much has been matched for each 
                    runner - for use when selecting the selection on % money matched for the tops X of runners.     */
                GetMatchedPercentages(nAssocRace, dTotalMatchedAssocRace, dAssocMatAmts, dAssocMatPcts);
            }
            else
            {
                // No associated race is in use. Zero-filled arrays sized to the monitored field
                // keep later copies, reordering and indexing free of null checks. The other
                // win/place side is therefore all zeros.
                dAssocBFOdds1           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocBFOdds2           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocBFOdds3           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocBFBackOdds1       = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocBFBackOdds2       = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocBFBackOdds3       = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocBFLayOdds1        = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocBFLayOdds2        = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocBFLayOdds3        = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocProjBSPOdds       = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocActualBSPOdds     = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocLiveOdds          = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocRatios1           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocRatios2           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocRatios3           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocMatAmts           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dAssocMatPcts           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                lAssocRunnerIDs         = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                iAssocRank              = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                iAssocFCIndexes         = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                lAssocRatings           = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                sAssocNames             = new string[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                blAssocNRMask           = new bool[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            }

            // AutoSubType 0 ranks on odds. Array.Sort(keys, items) sorts the key array ascending
            // in place and moves the runner IDs with it, so the shortest price comes first.
            if (Criteria.Dogs.AutoSubType == 0)
            {
                // Keep copies of the runner IDs in their original (unsorted) order
                CopyArray(lRunnerIDs, ref lUnsortedRunnerIDs, lRunnerIDs.Length);
                // The unsorted copies must be taken before any sort below rewrites lRunnerIDs or
                // lAssocRunnerIDs.
                CopyArray(lAssocRunnerIDs, ref lUnsortedAssocRunnerIDs, lAssocRunnerIDs.Length);

                // Ranking on live odds needs Country 3 or lower and RankWithLiveOdds. Every other
                // case falls to the market-type branch.
                if (GlobalModule.TodaysBetfairRaces[nRace].Country <= 3 && Criteria.Dogs.RankWithLiveOdds)
                {
                    // Live odds are used only when comms are up and CheckOddsExist accepts the
                    // array; otherwise the global fallback decides.
                    if (IsLiveCommsOK() && CheckOddsExist(dLiveOdds))
                    {
                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: Live odds ={1}", nRace, Utils.OutputDArrayString(dLiveOdds)));
                        // dLiveOdds itself is reordered here; the other arrays are brought into
                        // the same order by ReorderArraysIntoCorrectOrder.
                        Array.Sort(dLiveOdds, lRunnerIDs);
                        // The sorted keys become dRankOdds for SetRankingValueByOdds, and the
                        // moved IDs become the ranking order.
                        CopyArray(dLiveOdds, ref dRankOdds, dLiveOdds.Length);
                        CopyArray(lRunnerIDs, ref lRunnerIDsUsed, lRunnerIDs.Length);
                        iSortedOn = 2;              // Current LTO
                    }
                    else
                    {
                        // The fallback ranks on exchange level-1 odds, either lay or normal as set
                        // by RankWithLayOdds. Without a fallback the race is rejected below.
                        if (GlobalModule.FallbackToBetfairOdds)
                        {
                            if (GlobalModule.RankWithLayOdds)
                            {
                                Array.Sort(dBFLayOdds1, lRunnerIDs);
                                CopyArray(dBFLayOdds1, ref dRankOdds, dBFLayOdds1.Length);
                                CopyArray(lRunnerIDs, ref lRunnerIDsUsed, lRunnerIDs.Length);
                                iSortedOn = 11;         // BF Lay 1  
                            }
                            else
                            {
                                Array.Sort(dBFOdds1, lRunnerIDs);
                                CopyArray(dBFOdds1, ref dRankOdds, dBFOdds1.Length);
                                CopyArray(lRunnerIDs, ref lRunnerIDsUsed, lRunnerIDs.Length);
                                iSortedOn = 1;
                            }
                        }
                        else
                        {
                            // Returns before any ranking exists, so UpdateCurrentRank is not
                            // called for this race on this pass.
                            theRace.Commentary = "Live odds requested but not available. No fallback specified";
                            if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            return;
                        }
                    }
                }
                else
                {
                    // Market type 1 is ranked with its own odds unless RankWithPlaceForWin asks
                    // for the associated race's odds. The else branch mirrors this with
                    // RankWithWinForPlace.
                    if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 1)      // Ranking WIN market - use Win odds unless the place for win ranking flag is set
                    {
                        // Cross-market ranking needs an associated race index; without one the
                        // monitored race's own odds are used.
                        if (Criteria.Dogs.RankWithPlaceForWin && nAssocRace >= 0)
                        {
                            // BSP ranking needs the monitored market to be a BSP market. Once
                            // InPlayDelay is positive the actual BSP is the key; before that the
                            // projected BSP is.
                            if (Criteria.Dogs.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                            {
                                if (theRace.InPlayDelay > 0)        // Ranking with Actual BSP Odds
                                {
                                    // Sorting the associated arrays carries the associated race's
                                    // IDs into lRunnerIDsUsed. The negative code tells
                                    // ReorderArraysIntoCorrectOrder that the order came from that
                                    // race.
                                    Array.Sort(dAssocActualBSPOdds, lAssocRunnerIDs);
                                    CopyArray(dAssocActualBSPOdds, ref dRankOdds, dAssocActualBSPOdds.Length);
                                    CopyArray(lAssocRunnerIDs, ref lRunnerIDsUsed, lAssocRunnerIDs.Length);
                                    iSortedOn = -7;
                                }
                                else                            // Ranking with Projected BSP Odds
                                {
                                    Array.Sort(dAssocProjBSPOdds, lAssocRunnerIDs);
                                    CopyArray(dAssocProjBSPOdds, ref dRankOdds, dAssocProjBSPOdds.Length);
                                    CopyArray(lAssocRunnerIDs, ref lRunnerIDsUsed, lAssocRunnerIDs.Length);
                                    iSortedOn = -6;
                                }
                            }
                            else if (GlobalModule.RankWithLayOdds)
                            {
                                // This branch sorts the associated lay odds and moves the
                                // associated race's runner IDs with them.
                                Array.Sort(dAssocBFLayOdds1, lAssocRunnerIDs);
                                // If no BSP applies, RankWithLayOdds picks level-1 lay odds as the
                                // key, otherwise level-1 odds.
                                CopyArray(dAssocBFLayOdds1, ref dRankOdds, dAssocBFLayOdds1.Length);
                                CopyArray(lAssocRunnerIDs, ref lRunnerIDsUsed, lAssocRunnerIDs.Length);
                                iSortedOn = -11;         
                            }
                            else                                // Ranking with BF Odds 1
                            {
                                Array.Sort(dAssocBFOdds1, lAssocRunnerIDs);
                                CopyArray(dAssocBFOdds1, ref dRankOdds, dAssocBFOdds1.Length);
                                CopyArray(lAssocRunnerIDs, ref lRunnerIDsUsed, lAssocRunnerIDs.Length);
                                iSortedOn = -1;
                            }
                        }
                        else
                        {
                            // Same choice of key as the cross-market case, on the monitored race's
                            // own arrays with positive codes.
                            if (Criteria.Dogs.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                            {
                                if (theRace.InPlayDelay > 0)        // Ranking with Actual BSP Odds
                                {
                                    Array.Sort(dActualBSPOdds, lRunnerIDs);
                                    CopyArray(dActualBSPOdds, ref dRankOdds, dActualBSPOdds.Length);
                                    CopyArray(lRunnerIDs, ref lRunnerIDsUsed, lRunnerIDs.Length);
                                    iSortedOn = 7;
                                }
                                else                            // Ranking with Projected BSP Odds
                                {
                                    Array.Sort(dProjBSPOdds, lRunnerIDs);
                                    CopyArray(dProjBSPOdds, ref dRankOdds, dProjBSPOdds.Length);
                                    CopyArray(lRunnerIDs, ref lRunnerIDsUsed, lRunnerIDs.Length);
                                    iSortedOn = 6;
                                }
                            }
                            else if (GlobalModule.RankWithLayOdds)
                            {
                                Array.Sort(dBFLayOdds1, lRunnerIDs);
                                CopyArray(dBFLayOdds1, ref dRankOdds, dBFLayOdds1.Length);
                                CopyArray(lRunnerIDs, ref lRunnerIDsUsed, lRunnerIDs.Length);
                                iSortedOn = 11;         
                            }
                            else                                // Ranking with BF Odds 1
                            {
                                Array.Sort(dBFOdds1, lRunnerIDs);
                                CopyArray(dBFOdds1, ref dRankOdds, dBFOdds1.Length);
                                CopyArray(lRunnerIDs, ref lRunnerIDsUsed, lRunnerIDs.Length);
                                iSortedOn = 1;
                            }
                        }
                    }
                    else                                    // Ranking PLACE market - use Place odds unless the win for place ranking flag is set
                    {
                        // RankWithWinForPlace with an associated race selects the associated
                        // arrays and negative codes. The choice between actual BSP, projected BSP,
                        // lay and level-1 odds is the same as for the win market.
                        if (Criteria.Dogs.RankWithWinForPlace && nAssocRace >= 0) 
                        {
                            if (Criteria.Dogs.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                            {
                                if (theRace.InPlayDelay > 0)        // Ranking with Actual BSP Odds
                                {
                                    Array.Sort(dAssocActualBSPOdds, lAssocRunnerIDs);
                                    CopyArray(dAssocActualBSPOdds, ref dRankOdds, dAssocActualBSPOdds.Length);
                                    CopyArray(lAssocRunnerIDs, ref lRunnerIDsUsed, lAssocRunnerIDs.Length);
                                    iSortedOn = -7;
                                }
                                else                            // Ranking with Projected BSP Odds
                                {
                                    Array.Sort(dAssocProjBSPOdds, lAssocRunnerIDs);
                                    CopyArray(dAssocProjBSPOdds, ref dRankOdds, dAssocProjBSPOdds.Length);
                                    CopyArray(lAssocRunnerIDs, ref lRunnerIDsUsed, lAssocRunnerIDs.Length);
                                    iSortedOn = -6;
                                }
                            }
                            else if (GlobalModule.RankWithLayOdds)
                            {
                                Array.Sort(dAssocBFLayOdds1, lAssocRunnerIDs);
                                CopyArray(dAssocBFLayOdds1, ref dRankOdds, dAssocBFLayOdds1.Length);
                                CopyArray(lAssocRunnerIDs, ref lRunnerIDsUsed, lAssocRunnerIDs.Length);
                                iSortedOn = -11;         
                            }
                            else                                // Ranking with BF Odds 1
                            {
                                Array.Sort(dAssocBFOdds1, lAssocRunnerIDs);
                                CopyArray(dAssocBFOdds1, ref dRankOdds, dAssocBFOdds1.Length);
                                CopyArray(lAssocRunnerIDs, ref lRunnerIDsUsed, lAssocRunnerIDs.Length);
                                iSortedOn = -1;
                            }
                        }
                        else
                        {
                            // Default for this market type: the monitored race's own arrays rank
                            // it.
                            if (Criteria.Dogs.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                            {
                                if (theRace.InPlayDelay > 0)        // Ranking with Actual BSP Odds
                                {
                                    Array.Sort(dActualBSPOdds, lRunnerIDs);
                                    CopyArray(dActualBSPOdds, ref dRankOdds, dActualBSPOdds.Length);
                                    CopyArray(lRunnerIDs, ref lRunnerIDsUsed, lRunnerIDs.Length);
                                    iSortedOn = 7;
                                }
                                else                            // Ranking with Projected BSP Odds
                                {
                                    Array.Sort(dProjBSPOdds, lRunnerIDs);
                                    CopyArray(dProjBSPOdds, ref dRankOdds, dProjBSPOdds.Length);
                                    CopyArray(lRunnerIDs, ref lRunnerIDsUsed, lRunnerIDs.Length);
                                    iSortedOn = 6;
                                }
                            }
                            else if (GlobalModule.RankWithLayOdds)
                            {
                                Array.Sort(dBFLayOdds1, lRunnerIDs);
                                CopyArray(dBFLayOdds1, ref dRankOdds, dBFLayOdds1.Length);
                                CopyArray(lRunnerIDs, ref lRunnerIDsUsed, lRunnerIDs.Length);
                                iSortedOn = 11;         
                            }
                            else                                // Ranking with BF Odds 1
                            {
                                Array.Sort(dBFOdds1, lRunnerIDs);
                                CopyArray(dBFOdds1, ref dRankOdds, dBFOdds1.Length);
                                CopyArray(lRunnerIDs, ref lRunnerIDsUsed, lRunnerIDs.Length);
                                iSortedOn = 1;
                            }
                        }
                    }
                }

                //************************************
                //      Update reordered lists
                //************************************
                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, iSortedOn, ref dLiveOdds, ref dSBOdds, ref dBFOdds1, ref dBFOdds2,
                    ref dBFOdds3, ref dBFBackOdds1, ref dBFBackOdds2, ref dBFBackOdds3, ref dBFLayOdds1, ref dBFLayOdds2, ref dBFLayOdds3,
                    ref dRatios1, ref dRatios2, ref dRatios3, ref dProjBSPOdds, ref dActualBSPOdds, ref dMatAmts, ref dMatPcts, 
                    ref lRunnerIDs, ref iRank, ref iFCIndexes, ref lRatings, ref sNames, 
                    ref dAssocBFOdds1, ref dAssocBFOdds2, ref dAssocBFOdds3, ref dAssocBFBackOdds1, ref dAssocBFBackOdds2, ref dAssocBFBackOdds3,
                    ref dAssocBFLayOdds1, ref dAssocBFLayOdds2, ref dAssocBFLayOdds3, ref dAssocRatios1, ref dAssocRatios2, ref dAssocRatios3,
                    ref dAssocProjBSPOdds, ref dAssocActualBSPOdds, ref dAssocMatAmts, ref dAssocMatPcts, ref lAssocRunnerIDs, ref iAssocRank,
                    ref iAssocFCIndexes, ref lAssocRatings, ref sAssocNames, ref blNRMask, ref blAssocNRMask,
                    lRunnerIDsUsed, lUnsortedRunnerIDs, lUnsortedAssocRunnerIDs);

                // Every array of both races went to ReorderArraysIntoCorrectOrder by ref along
                // with the sort code and the sorted and unsorted IDs. This log shows the arrays it
                // returned.
                OutputReorderedDebugArrays(nRace, dBFOdds1, dProjBSPOdds, dActualBSPOdds, dLiveOdds, dSBOdds, 
                    dMatAmts, lRunnerIDs, iRank, lRatings, sNames, dAssocBFOdds1, dAssocProjBSPOdds, dAssocActualBSPOdds,
                    dAssocMatAmts, lAssocRunnerIDs, iAssocRank, lAssocRatings, sAssocNames, nAssocRace);

                /* 
                    Will either use Betfair odds or matched amounts for rankings, starting
                        with highest numbers first (for odds highest numbers = lowest frequency)
                */
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(dRankOdds)));
                // Logs the sort key and ID order actually used, before ranks are assigned.
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(lRunnerIDsUsed)));

                // Joint favourites are allowed when AllowJointFavs is set, and always when
                // AllRunners is set.
                bAllowJoint         = Criteria.Dogs.AllowJointFavs;
                if (Criteria.Dogs.AllRunners)
                {
                    bAllowJoint     = true;
                }

                // Ranks are computed from the sorted key values. Both rank arrays are sized to the
                // runner count so they share the loop index.
                iHighestRankingArray = new int[dRankOdds.Length];
                SetRankingValueByOdds(bAllowJoint, dRankOdds, ref iHighestRankingArray);
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(iHighestRankingArray)));
                iLastRank               = new int[iHighestRankingArray.Length];
                // The reverse ranking receives the non-runner mask as well as the forward ranks
                // and the joint-favourite switch.
                SetReverseRankingValue(iHighestRankingArray, blNRMask, bAllowJoint, ref iLastRank);
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(iLastRank)));
            }
            else if (Criteria.Dogs.AutoSubType == 1)        // Trap
            {
                // Keep copies of the runner IDs in their original (unsorted) order
                CopyArray(lRunnerIDs, ref lUnsortedRunnerIDs, lRunnerIDs.Length);
                CopyArray(lAssocRunnerIDs, ref lUnsortedAssocRunnerIDs, lAssocRunnerIDs.Length);

                // Rank by trap numbers with lowest numbers first (for trap lowest numbers = 1 = highest priority)
                Array.Sort(sNames, lRunnerIDs);
                // sNames was just sorted with the default string comparison, carrying the IDs with
                // it. The trap order therefore follows the names GetSelectionByID returned.
                CopyArray(lRunnerIDs, ref lRunnerIDsUsed, lRunnerIDs.Length);
                iSortedOn = 5;      // Ranking on Trap

                //************************************
                //      Update reordered lists
                //************************************
                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, iSortedOn, ref dLiveOdds, ref dSBOdds, ref dBFOdds1, ref dBFOdds2,
                    ref dBFOdds3, ref dBFBackOdds1, ref dBFBackOdds2, ref dBFBackOdds3, ref dBFLayOdds1, ref dBFLayOdds2, ref dBFLayOdds3,
                    ref dRatios1, ref dRatios2, ref dRatios3, ref dProjBSPOdds, ref dActualBSPOdds, ref dMatAmts, ref dMatPcts, 
                    ref lRunnerIDs, ref iRank, ref iFCIndexes, ref lRatings, ref sNames, 
                    ref dAssocBFOdds1, ref dAssocBFOdds2, ref dAssocBFOdds3, ref dAssocBFBackOdds1, ref dAssocBFBackOdds2, ref dAssocBFBackOdds3,
                    ref dAssocBFLayOdds1, ref dAssocBFLayOdds2, ref dAssocBFLayOdds3, ref dAssocRatios1, ref dAssocRatios2, ref dAssocRatios3,
                    ref dAssocProjBSPOdds, ref dAssocActualBSPOdds, ref dAssocMatAmts, ref dAssocMatPcts, ref lAssocRunnerIDs, ref iAssocRank,
                    ref iAssocFCIndexes, ref lAssocRatings, ref sAssocNames, ref blNRMask, ref blAssocNRMask,
                    lRunnerIDsUsed, lUnsortedRunnerIDs, lUnsortedAssocRunnerIDs);

                // Reset what would be the ordered odds to 'forecasted'
                CopyArray(dBFOdds1, ref dRankOdds, dBFOdds1.Length);

                // dRankOdds now holds the reordered level-1 odds rather than a sort key, so the
                // custom processor still receives odds in this branch.
                OutputReorderedDebugArrays(nRace, dBFOdds1, dProjBSPOdds, dActualBSPOdds, dLiveOdds, dSBOdds, 
                    dMatAmts, lRunnerIDs, iRank, lRatings, sNames, dAssocBFOdds1, dAssocProjBSPOdds, dAssocActualBSPOdds,
                    dAssocMatAmts, lAssocRunnerIDs, iAssocRank, lAssocRatings, sAssocNames, nAssocRace);

                /* 
                    Will either use Betfair odds or matched amounts for rankings, starting
                        with highest numbers first (for odds highest numbers = lowest frequency)
                */
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: Matched amounts to be used for ranking={1}", nRace, Utils.OutputDArrayString(dMatAmts)));
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(dRankOdds)));
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(lRunnerIDsUsed)));

                bAllowJoint         = Criteria.Dogs.AllowJointFavs;
                if (Criteria.Dogs.AllRunners)
                {
                    bAllowJoint     = true;
                }

                iHighestRankingArray    = new int[sNames.Length];
                // Trap ranks come from the sorted names and are indexed like sNames and
                // lRunnerIDsUsed.
                SetRankingValueByTrap(sNames, ref iHighestRankingArray);
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(iHighestRankingArray)));
                iLastRank               = new int[iHighestRankingArray.Length];
                // Reverse ranks are built the same way as in the odds branch, so LastRanking
                // behaves alike in every mode.
                SetReverseRankingValue(iHighestRankingArray, blNRMask, bAllowJoint, ref iLastRank);
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(iLastRank)));

            }
            else
            {
                // Rank by Matched Amounts (i.e. money matched) with highest numbers first (for money matched highest numbers = greatest amounts)
                CopyArray(lRunnerIDs, ref lUnsortedRunnerIDs, lRunnerIDs.Length);
                // Any other AutoSubType ranks by money matched. The unsorted IDs are saved first,
                // as in the other branches.
                CopyArray(lAssocRunnerIDs, ref lUnsortedAssocRunnerIDs, lAssocRunnerIDs.Length);

                // Sorting ascending and then reversing both arrays gives a descending order. For
                // example, amounts 50, 200 and 10 sort to 10, 50, 200 with their IDs, and the
                // reversal gives 200, 50, 10, so the most-backed runner comes first.
                Array.Sort(dMatAmts, lRunnerIDs);
                // Both arrays must be reversed together, or the amounts and IDs would no longer
                // line up.
                Array.Reverse(dMatAmts);
                Array.Reverse(lRunnerIDs);
                CopyArray(lRunnerIDs, ref lRunnerIDsUsed, lRunnerIDs.Length);
                iSortedOn = 4;              // Ranking on Money matched

                //************************************
                //      Update reordered lists
                //************************************
                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, iSortedOn, ref dLiveOdds, ref dSBOdds, ref dBFOdds1, ref dBFOdds2,
                    ref dBFOdds3, ref dBFBackOdds1, ref dBFBackOdds2, ref dBFBackOdds3, ref dBFLayOdds1, ref dBFLayOdds2, ref dBFLayOdds3,
                    ref dRatios1, ref dRatios2, ref dRatios3, ref dProjBSPOdds, ref dActualBSPOdds, ref dMatAmts, ref dMatPcts, 
                    ref lRunnerIDs, ref iRank, ref iFCIndexes, ref lRatings, ref sNames, 
                    ref dAssocBFOdds1, ref dAssocBFOdds2, ref dAssocBFOdds3, ref dAssocBFBackOdds1, ref dAssocBFBackOdds2, ref dAssocBFBackOdds3,
                    ref dAssocBFLayOdds1, ref dAssocBFLayOdds2, ref dAssocBFLayOdds3, ref dAssocRatios1, ref dAssocRatios2, ref dAssocRatios3,
                    ref dAssocProjBSPOdds, ref dAssocActualBSPOdds, ref dAssocMatAmts, ref dAssocMatPcts, ref lAssocRunnerIDs, ref iAssocRank,
                    ref iAssocFCIndexes, ref lAssocRatings, ref sAssocNames, ref blNRMask, ref blAssocNRMask,
                    lRunnerIDsUsed, lUnsortedRunnerIDs, lUnsortedAssocRunnerIDs);

                // Reset what would be the ordered odds to 'forecasted'
                CopyArray(dBFOdds1, ref dRankOdds, dBFOdds1.Length);

                // As in the trap branch, dRankOdds now carries the reordered level-1 odds for
                // logging and the custom processor.
                OutputReorderedDebugArrays(nRace, dBFOdds1, dProjBSPOdds, dActualBSPOdds, dLiveOdds, dSBOdds, 
                    dMatAmts, lRunnerIDs, iRank, lRatings, sNames, dAssocBFOdds1, dAssocProjBSPOdds, dAssocActualBSPOdds,
                    dAssocMatAmts, lAssocRunnerIDs, iAssocRank, lAssocRatings, sAssocNames, nAssocRace);

                /* 
                    Will either use Betfair odds or matched amounts for rankings, starting
                        with highest numbers first (for odds highest numbers = lowest frequency)
                */
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: Matched amounts to be used for ranking={1}", nRace, Utils.OutputDArrayString(dMatAmts)));
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(dRankOdds)));
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(lRunnerIDsUsed)));

                bAllowJoint         = Criteria.Dogs.AllowJointFavs;
                if (Criteria.Dogs.AllRunners)
                {
                    bAllowJoint     = true;
                }

                iHighestRankingArray    = new int[dMatAmts.Length];
                // Ranks follow the descending matched amounts, with bAllowJoint passed in for
                // ties.
                SetRankingValueByMatchedAmount(bAllowJoint, dMatAmts, ref iHighestRankingArray);
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(iHighestRankingArray)));
                iLastRank               = new int[iHighestRankingArray.Length];
                SetReverseRankingValue(iHighestRankingArray, blNRMask, bAllowJoint, ref iLastRank);
                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(iLastRank)));

            }

            /* Create win and place copies of the odds - the monitored race supplies one side, the associated race the other */
            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 1)           // Win market for Monitored race
            {
                // The monitored race is the win market: its arrays become the win side and the
                // associated race's become the place side. Live odds always come from the
                // monitored race, and for market type 1 the ratings do too.
                CopyArray(dLiveOdds, ref dLiveOddsUsed, dLiveOdds.Length);
                CopyArray(dProjBSPOdds, ref dProjBSPWinOdds, dProjBSPOdds.Length);
                CopyArray(dActualBSPOdds, ref dActualBSPWinOdds, dActualBSPOdds.Length);
                CopyArray(lRatings, ref lRatingsUsed, lRatings.Length);
                CopyArray(dBFOdds1, ref dBFWinOdds1, dBFOdds1.Length);
                CopyArray(dBFOdds2, ref dBFWinOdds2, dBFOdds2.Length);
                CopyArray(dBFOdds3, ref dBFWinOdds3, dBFOdds3.Length);
                CopyArray(dRatios1, ref dWinRatios1, dRatios1.Length);
                CopyArray(dRatios2, ref dWinRatios2, dRatios2.Length);
                CopyArray(dRatios3, ref dWinRatios3, dRatios3.Length);
                CopyArray(dMatAmts, ref dWinMatAmts, dMatAmts.Length);
                CopyArray(dMatPcts, ref dWinMatPcts, dMatPcts.Length);
                // Without an associated race these place-side copies are all zeros.
                CopyArray(dAssocProjBSPOdds, ref dProjBSPPlaceOdds, dAssocProjBSPOdds.Length);
                CopyArray(dAssocActualBSPOdds, ref dActualBSPPlaceOdds, dAssocActualBSPOdds.Length);
                CopyArray(dAssocBFOdds1, ref dBFPlaceOdds1, dAssocBFOdds1.Length);
                CopyArray(dAssocBFOdds2, ref dBFPlaceOdds2, dAssocBFOdds2.Length);
                CopyArray(dAssocBFOdds3, ref dBFPlaceOdds3, dAssocBFOdds3.Length);
                CopyArray(dAssocRatios1, ref dPlaceRatios1, dAssocRatios1.Length);
                CopyArray(dAssocRatios2, ref dPlaceRatios2, dAssocRatios2.Length);
                CopyArray(dAssocRatios3, ref dPlaceRatios3, dAssocRatios3.Length);
                CopyArray(dAssocMatAmts, ref dPlaceMatAmts, dAssocMatAmts.Length);
                CopyArray(dAssocMatPcts, ref dPlaceMatPcts, dAssocMatPcts.Length);
            }
            else                                                                                    // Place market for Monitored race
            {
                // Any other monitored market type is treated as place. The associated race
                // supplies the win side, including its ratings, and the monitored race the place
                // side.
                CopyArray(dLiveOdds, ref dLiveOddsUsed, dLiveOdds.Length);
                CopyArray(dAssocProjBSPOdds, ref dProjBSPWinOdds, dAssocProjBSPOdds.Length);
                CopyArray(dAssocActualBSPOdds, ref dActualBSPWinOdds, dAssocActualBSPOdds.Length);
                CopyArray(lAssocRatings, ref lRatingsUsed, lAssocRatings.Length);
                CopyArray(dAssocBFOdds1, ref dBFWinOdds1, dAssocBFOdds1.Length);
                CopyArray(dAssocBFOdds2, ref dBFWinOdds2, dAssocBFOdds2.Length);
                CopyArray(dAssocBFOdds3, ref dBFWinOdds3, dAssocBFOdds3.Length);
                CopyArray(dAssocRatios1, ref dWinRatios1, dAssocRatios1.Length);
                CopyArray(dAssocRatios2, ref dWinRatios2, dAssocRatios2.Length);
                CopyArray(dAssocRatios3, ref dWinRatios3, dAssocRatios3.Length);
                CopyArray(dAssocMatAmts, ref dWinMatAmts, dAssocMatAmts.Length);
                CopyArray(dAssocMatPcts, ref dWinMatPcts, dAssocMatPcts.Length);
                CopyArray(dProjBSPOdds, ref dProjBSPPlaceOdds, dProjBSPOdds.Length);
                CopyArray(dActualBSPOdds, ref dActualBSPPlaceOdds, dActualBSPOdds.Length);
                CopyArray(dBFOdds1, ref dBFPlaceOdds1, dBFOdds1.Length);
                CopyArray(dBFOdds2, ref dBFPlaceOdds2, dBFOdds2.Length);
                CopyArray(dBFOdds3, ref dBFPlaceOdds3, dBFOdds3.Length);
                CopyArray(dRatios1, ref dPlaceRatios1, dRatios1.Length);
                CopyArray(dRatios2, ref dPlaceRatios2, dRatios2.Length);
                CopyArray(dRatios3, ref dPlaceRatios3, dRatios3.Length);
                CopyArray(dMatAmts, ref dPlaceMatAmts, dMatAmts.Length);
                CopyArray(dMatPcts, ref dPlaceMatPcts, dMatPcts.Length);
            }

            // Current and last ranks are stored on the race against the reordered runner IDs,
            // before validity is checked.
            UpdateCurrentRank(theRace, lRunnerIDs, iHighestRankingArray, iLastRank);

            // Rankings rejected by AreRankingsValid end processing, after UpdateCurrentRank has
            // already stored them.
            if (!AreRankingsValid(iHighestRankingArray))
            {
                theRace.Commentary = "Invalid rankings";

                if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }

            // Cross-market ranking or betting with BSP needs BSP odds from both races. Actual BSP
            // is required when in-play bets are allowed, projected BSP otherwise.
            if (Criteria.Dogs.RankWithWinForPlace || Criteria.Dogs.RankWithPlaceForWin || Criteria.Dogs.WinForPlace || Criteria.Dogs.PlaceForWin)
            {
                if (Criteria.Dogs.RankWithBSPOdds || Criteria.Dogs.BetWithBSPOdds)
                {
                    if (Criteria.Dogs.AllowInPlayBets)
                    {
                        // HasGotValidOdds must accept both the monitored and the associated array.
                        // With no associated race that array is all zeros.
                        if (!HasGotValidOdds(dActualBSPOdds) || !HasGotValidOdds(dAssocActualBSPOdds))
                        {
                            theRace.Commentary = "Waiting for Win and Place BSP odds to be published";

                            if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            return;
                        }
                    }
                    else
                    {
                        if (!HasGotValidOdds(dProjBSPOdds) || !HasGotValidOdds(dAssocProjBSPOdds))
                        {
                            theRace.Commentary = "Waiting for projected Win and Place BSP odds to be published";

                            if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            return;
                        }
                    }
                }
            }

            /* Make sure that the set bit(s) for the minimum ranking value are 1 or 2 
               This ensures that we will always have clear favourites */
            if (Criteria.Dogs.ClearFavs)
            {
                // With ClearFavs on, GetClearFavs checks the ranking up to a limit. The limit is
                // TopRankValue when SelectionType is 1, and WithinTopX otherwise.
                if (Criteria.Dogs.SelectionType == 1)
                {
                    if (!GetClearFavs(nRace, iHighestRankingArray, Criteria.Dogs.TopRankValue))
                    {
                        theRace.Commentary = string.Format("Check for clear favourites failed - Limit:{0}", Criteria.Dogs.TopRankValue);

                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        return;
                    }
                }
                else
                {
                    if (!GetClearFavs(nRace, iHighestRankingArray, Criteria.Dogs.WithinTopX))
                    {
                        theRace.Commentary = string.Format("Check for clear favourites failed - Limit: {0}", Criteria.Dogs.WithinTopX);

                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        return;
                    }
                }
            }

            // GetOddsForChecking takes the win-side arrays first. For market type 1 the monitored
            // race fills them.
            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 1)           // Win market for Monitored race
            {
                GetOddsForChecking(nRace, theRace, Criteria.Dogs.UseOdds, Criteria.Dogs.BetWithLiveOdds, Criteria.Dogs.PlaceForWin, 
                                    Criteria.Dogs.WinForPlace, Criteria.Dogs.BetWithBSPOdds, dLiveOdds, dBFOdds1, dBFOdds2, dBFOdds3, 
                                    dAssocBFOdds1, dAssocBFOdds2, dAssocBFOdds3, dProjBSPOdds, dAssocProjBSPOdds, dActualBSPOdds, 
                                    dAssocActualBSPOdds, dRatios1, dRatios2, dRatios3, dAssocRatios1, dAssocRatios2, dAssocRatios3,
                                    ref dOddsUsed, ref dBFOdds1Used, ref dBFOdds2Used, ref dBFOdds3Used, ref dNRFilteredOdds, 
                                    ref dRatios1Used, ref dRatios2Used, ref dRatios3Used);

                // Matched amounts, percentages and OrderIndex ranks always come from the monitored
                // race, whatever its market type.
                CopyArray(dMatAmts, ref dMatAmtsUsed, dMatAmts.Length);
                CopyArray(dMatPcts, ref dMatPctsUsed, dMatAmts.Length);
                CopyArray(iRank, ref iRankUsed, iRank.Length);
            }
            else                // Place market for Monitored race
            {
                // In the place branch the associated and monitored arrays swap positions in each
                // win/place argument pair; live odds stay the monitored race's.
                GetOddsForChecking(nRace, theRace, Criteria.Dogs.UseOdds, Criteria.Dogs.BetWithLiveOdds, Criteria.Dogs.PlaceForWin, 
                                    Criteria.Dogs.WinForPlace, Criteria.Dogs.BetWithBSPOdds, dLiveOdds, dAssocBFOdds1, dAssocBFOdds2, dAssocBFOdds3,
                                    dBFOdds1, dBFOdds2, dBFOdds3, dAssocProjBSPOdds, dProjBSPOdds, dAssocActualBSPOdds, 
                                    dActualBSPOdds, dAssocRatios1, dAssocRatios2, dAssocRatios3, dRatios1, dRatios2, dRatios3,
                                    ref dOddsUsed, ref dBFOdds1Used, ref dBFOdds2Used, ref dBFOdds3Used, ref dNRFilteredOdds, 
                                    ref dRatios1Used, ref dRatios2Used, ref dRatios3Used);

                CopyArray(dMatAmts, ref dMatAmtsUsed, dMatAmts.Length);
                CopyArray(dMatPcts, ref dMatPctsUsed, dMatAmts.Length);
                CopyArray(iRank, ref iRankUsed, iRank.Length);
            }

            // For 'live in-play bets', can we assume that the BSP prices we're interested in have actually appeared?
            if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && 
                theRace.InPlayDelay > 0 && Criteria.Dogs.AllowInPlayBets)
            {
                // For an in-play BSP market, the pricing mode in use must confirm its prices
                // before any runner is judged.
                if (Criteria.Dogs.BetWithBSPOdds || RequireBSPFromBothMarkets(nRace, theRace))
                {
                    // Actual BSP must exist for the monitored race. The associated race needs it
                    // too for each-way bets or when RequireBSPFromBothMarkets says so.
                    if (!ActualBSPPricesExist(dActualBSPOdds) || 
                        ((Criteria.Dogs.EWBet || RequireBSPFromBothMarkets(nRace, theRace)) && !ActualBSPPricesExist(dAssocActualBSPOdds)))
                    {
                        theRace.Commentary = "Confirmed BSP prices not received";

                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        return;
                    }
                    // Cross-market betting always needs actual BSP from both races.
                    if (Criteria.Dogs.WinForPlace || Criteria.Dogs.PlaceForWin)
                    {
                        if (!ActualBSPPricesExist(dActualBSPOdds) || !ActualBSPPricesExist(dAssocActualBSPOdds))
                        {
                            theRace.Commentary = "Confirmed BSP prices not received";

                            if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            return;
                        }
                    }

                    // Marks BSP processing done, so the guard near the top returns early on later
                    // calls for this race.
                    theRace.ProcessedActualBSP = true;
                }
                else if (Criteria.Dogs.BetWithLiveOdds)
                {
                    // Live pricing checks the live odds copied from the monitored race.
                    if (!ActualLivePricesExist(dLiveOddsUsed))
                    {
                        // With the fallback, the runner loop still runs on the odds
                        // GetOddsForChecking chose. ProcessedLivePrices stays false, so a later
                        // call can retry.
                        if (GlobalModule.FallbackToBetfairOdds)      
                        {
                            theRace.Commentary = "Trackside prices not received - falling back to Betfair odds";

                            if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        }
                        else
                        {
                            theRace.Commentary = "Trackside prices not received";

                            if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            return;
                        }
                    }
                    else
                    {
                        // Only confirmed live prices set the flag that stops further in-play
                        // passes.
                        theRace.ProcessedLivePrices = true;
                    }
                }
                else
                {
                    // Any other pricing needs ActualPricesExist to confirm current prices for the
                    // monitored race. No processed flag is set in this case.
                    if (!ActualPricesExist(nRace, false))
                    {
                        theRace.Commentary = "Current market prices not available";

                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        return;
                    }
                }
            }

            // Field-wide range test on the chosen odds. Odds and money ranking are tested by rank;
            // trap ranking is tested by trap name and the non-runner mask.
            if (Criteria.Dogs.AutoSubType != 1)
            {
                if (!CheckDogRanges(iHighestRankingArray, dOddsUsed))
                {
                    theRace.Commentary = "Failed dog odds range test";

                    if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                    return;
                }
            }
            else        // Dog Range/Traps
            {
                if (!CheckDogTrapRanges(sNames, blNRMask, dOddsUsed))
                {
                    theRace.Commentary = "Failed dog trap range test";

                    if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                    return;
                }
            }

            /**********************************************************/
            /*  At this stage we have a qualifying group of dogs - apply our betting criteria   */
            /**********************************************************/
            int runner;
            bool possibleDog;
            // Race commentary is cleared once a race reaches the per-runner stage. Reasons after
            // this point go to each runner's own commentary.
            theRace.Commentary = string.Empty;
            // An empty odds array only sets a message; the loop is bounded by lRunnerIDsUsed, not
            // by dOddsUsed.
            if (dOddsUsed.Length == 0)
            {
                theRace.Commentary = "No odds to process!";
            }

            // Walks the runners in ranking order. Most filters test possibleDog first, so once a
            // runner fails, later filters leave it alone.
            for (runner = 0; runner < lRunnerIDsUsed.Length; runner++)
            {
                possibleDog = true;

                // The name comes from the race's runner list, while the grid row is found
                // separately in theRace.
                iRunnerIndex = Utils.GetRunnerIndexByID(nRace, lRunnerIDsUsed[runner]);
                if (iRunnerIndex >= 0)
                {
                    sDesc = GlobalModule.TodaysBetfairRaces[nRace].Runners[iRunnerIndex].Name;
                }

                // All work for a runner needs its grid row; a runner without one only gets the log
                // line in the else branch.
                int gridRunnerIndex = GetRunnerIndex3ByID(theRace, lRunnerIDsUsed[runner]);
                if (gridRunnerIndex >= 0)
                {
                    // UnitsByRank starts from the forward rank. It is replaced by the last-rank
                    // value when LastRanking is in use and that value is positive.
                    theRace.Runners[gridRunnerIndex].UnitsByRank = GetFavUnitsByRank(2, iHighestRankingArray[runner], true);
                    double lastFavUnits = GetLastFavUnitsByRank(2, iLastRank[runner], true);
                    if (Criteria.Dogs.LastRanking > 0 && lastFavUnits > 0)
                    {
                        theRace.Runners[gridRunnerIndex].UnitsByRank = lastFavUnits;
                    }

                    // Non-runners are dropped without new commentary.
                    if (theRace.Runners[gridRunnerIndex].NonRunner)
                    {
                        possibleDog = false;
                    }

                    /**********************************************************/
                    /* Check skip if we're stopping after a certain number of bets  */
                    /**********************************************************/
                    if (possibleDog && Criteria.Dogs.StopAfterXBets > 0)
                    {
                        // The counts include bets already attempted or in flight and selections
                        // added earlier in this call. Reaching the limit returns at once and keeps
                        // the selections gathered so far.
                        if ((theRace.AttemptedBets != null && theRace.AttemptedBets.Count >= Criteria.Dogs.StopAfterXBets) ||
                            (theRace.ProcessingIDs != null && theRace.ProcessingIDs.Count >= Criteria.Dogs.StopAfterXBets) ||
                            GetSelectionCount(backSelectionIDs) >= Criteria.Dogs.StopAfterXBets ||
                            GetSelectionCount(laySelectionIDs) >= Criteria.Dogs.StopAfterXBets)
                        {
                             // Just return (processing over), don't reset race commentary
                            string sSkipped = string.Format("Stop after {0} set and count already reached. Processing cut-short", Criteria.Dogs.StopAfterXBets);

                            // The message is only logged, never stored, and only when the race
                            // commentary has changed.
                            if (Parameters.LogDebug && theRace.CommentaryChanged) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, sSkipped));
                            return;
                        }
                    }

                    /**********************************************************/
                    /* Check lists of runners already processed (bet/in process)    */
                    /**********************************************************/
                    if (possibleDog && theRace.ProcessingIDs != null && theRace.ProcessingIDs.Contains(lRunnerIDsUsed[runner]))
                    {
                        // Runners already in flight are skipped, keeping their existing
                        // commentary.
                        possibleDog = false;

                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                            string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));
                    }

                    // Runners already attempted are skipped the same way.
                    if (possibleDog && theRace.AttemptedBets != null && theRace.AttemptedBets.Contains(lRunnerIDsUsed[runner]))
                    {
                        possibleDog = false;

                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                            string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));
                    }


                    /**********************************************************/

                    /* Check the performance difference between the dogs       */

                    /**********************************************************/

                    if (possibleDog && chkDogUseRatings.Checked)
                    {
                        // With the ratings checkbox on, a positive MinRating or MaxRating bounds
                        // the grid row's Rating; 0 disables that bound. Like the rank and
                        // joint-favourite rejections, this leaves bGroupBetOK unchanged.
                        if ((Criteria.Dogs.MinRating > 0 && theRace.Runners[gridRunnerIndex].Rating < Criteria.Dogs.MinRating) ||
                            (Criteria.Dogs.MaxRating > 0 && theRace.Runners[gridRunnerIndex].Rating > Criteria.Dogs.MaxRating))
                        {
                            possibleDog = false;
                            theRace.Runners[gridRunnerIndex].Commentary =
                                    string.Format("{0} - Invalid rating ({1}", sDesc, theRace.Runners[gridRunnerIndex].Rating);

                            if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                        }
                    }

                    if (possibleDog)
                    {
                        /**********************************************************/

                        /* Check Ranking Value(s)                                    */

                        /**********************************************************/

                        if (Criteria.Dogs.AutoSubType == 0 || Criteria.Dogs.AutoSubType == 2)
                        {
                            // Odds and money-matched ranking need at least one of the Ranking or
                            // LastRanking bitmasks to be set.
                            if (Criteria.Dogs.Ranking == 0 && Criteria.Dogs.LastRanking == 0)
                            {
                                possibleDog = false;
                                theRace.Runners[gridRunnerIndex].Commentary =
                                    string.Format("{0} - No ranking or last ranking value specified on the Favs tab", sDesc);

                                if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                    string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                            }

                            /*
                             * The values of b1, b2, ..., b10 are 1, 2, 4, ..., 512
                             */
                            if (possibleDog && (Criteria.Dogs.Ranking > 0 || Criteria.Dogs.LastRanking > 0))
                            {
                                // Rank r maps to bit 2^(r-1). The runner passes if that bit is set
                                // in Ranking, or failing that if its last rank's bit is set in
                                // LastRanking. For example, rank 3 gives b = 4 and Ranking 5 gives
                                // c = 4, a pass, while rank 2 gives c = 0 and falls to the
                                // last-rank test.
                                int b = (int)Math.Pow(2, (iHighestRankingArray[runner] - 1));
                                int c = (b & Criteria.Dogs.Ranking);

                                /*
                                 * Dog can qualify on either the first or the last ranking system.
                                 * There's nothing to stop a runner having the same 'Ranking' and 'Last Ranking' - 
                                 * otherwise we wouldn't be able to have a fixed selection strategy 
                                 * (e.g. ranked as LTO fav and also BF fav).
                                 */
                                if (c == 0 || c != b)                           // not specified in the ranking option(s)?
                                {
                                    // Because b holds a single bit, c is either 0 or b. A rank of
                                    // 0 makes Math.Pow return 0.5, which casts to 0 and fails the
                                    // test.
                                    b = (int)Math.Pow(2, (iLastRank[runner] - 1));
                                    c = (b & Criteria.Dogs.LastRanking);

                                    if (c == 0 || c != b)
                                    {
                                        possibleDog = false;
                                        theRace.Runners[gridRunnerIndex].Commentary =
                                            string.Format("{0} - Non-selected ranking value ({1})", sDesc, iHighestRankingArray[runner]);

                                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                            string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                                    }
                                }
                            }
                        }
                        else        // Trap
                        {
                            // Trap ranking uses the Traps bitmask, and only ranks up to
                            // TopTrapRankValue are eligible.
                            if (iHighestRankingArray[runner] <= Criteria.Dogs.TopTrapRankValue)
                            {
                                // Same single-bit test as the odds ranking. For example, a runner
                                // ranked 2 passes only when bit value 2 is set in Traps.
                                int b = (int)Math.Pow(2, (iHighestRankingArray[runner] - 1));
                                int c = (b & Criteria.Dogs.Traps);

                                if (c == 0 || c != b)                           // not specified in the ranking option(s)?
                                {
                                    possibleDog = false;
                                    theRace.Runners[gridRunnerIndex].Commentary =
                                        string.Format("{0} - Non-selected ranking value ({1})", sDesc, iHighestRankingArray[runner]);

                                    if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                        string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));
                                }
                            }
                            else
                            {
                                // Ranks above TopTrapRankValue are rejected without consulting the
                                // bitmask.
                                possibleDog = false;
                                theRace.Runners[gridRunnerIndex].Commentary =
                                    string.Format("{0} - Non-selected ranking value ({1}). Top rank ({2})", sDesc, iHighestRankingArray[runner],
                                                        Criteria.Dogs.TopRankValue);

                                if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                    string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));
                            }
                        }
                    }

                    // If this dog is a joint fav (rank 1), we need to know how many other dogs have the same rank
                    iNumAtSameRank      = GetNumAtCurrentRank(iHighestRankingArray[runner], iHighestRankingArray);

                    /**********************************************************/
                    /* Can bet on only one joint fav                                */
                    /**********************************************************/
                    if (possibleDog && !Criteria.Dogs.BetOnJointFavs && iNumAtSameRank > 1)
                    {
                        // The count of runners sharing this rank comes from GetNumAtCurrentRank,
                        // computed even for runners already rejected. BetOnJointFavs must be set,
                        // or a shared rank drops the runner.
                        possibleDog             = false;
                        theRace.Runners[gridRunnerIndex].Commentary =
                            string.Format("{0} - Betting on joint fav is disallowed", sDesc);

                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                            string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));
                    }

                    /**********************************************************/
                    /* Handle odds member                                     */
                    /**********************************************************/
                    if (Criteria.Dogs.UseOdds == 0 || Criteria.Dogs.UseOdds == 7)
                    {
                        // Placement odds are written for every runner with a grid row, including
                        // rejected ones, so the grid shows them. UseOdds 0 and 7 use BSP when
                        // BetWithBSPOdds is set, actual once InPlayDelay is positive and projected
                        // before; otherwise they use level-1 win odds. All values are rounded to 2
                        // places.
                        if (Criteria.Dogs.BetWithBSPOdds)
                        {
                            if (theRace.InPlayDelay > 0)
                            {
                                theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(dActualBSPWinOdds[runner], 2);

                            }
                            else
                            {
                                theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(dProjBSPWinOdds[runner], 2);

                            }
                        }
                        else
                        {
                            theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(dBFWinOdds1[runner], 2);

                        }
                    }

                    // UseOdds 1, 2 and 3 pick win price level 1, 2 or 3.
                    if (Criteria.Dogs.UseOdds == 1)
                    {
                        theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(dBFWinOdds1[runner], 2);
                    }

                    if (Criteria.Dogs.UseOdds == 2)
                    {
                        theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(dBFWinOdds2[runner], 2);
                    }

                    if (Criteria.Dogs.UseOdds == 3)
                    {
                        theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(dBFWinOdds3[runner], 2);
                    }
                    if (Criteria.Dogs.UseOdds == 4)
                    {
                        // UseOdds 4 always stores the fixed BetOdds as the exact odds. Placement
                        // odds are level-1 when UseBestForExact is set, and BetOdds otherwise.
                        if (Criteria.UseBestForExact)
                        {
                            theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(dBFWinOdds1[runner], 2);

                        }
                        else
                        {
                            theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(Criteria.Dogs.BetOdds, 2);
                        }
                        theRace.Runners[gridRunnerIndex].BetPlacementExactOddsWin = Math.Round(Criteria.Dogs.BetOdds, 2);
                    }

                    // UseOdds 5 and 6 adjust level-1 odds through GetSureOdds or GetProfitOdds.
                    // Each gets its ticks, percentage and adjust settings, plus the bet type and
                    // ReversePrices.
                    if (Criteria.Dogs.UseOdds == 5)
                    {
                        theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(dBFWinOdds1[runner],
                            Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, nBetType, Criteria.Dogs.ReversePrices), 2);

                    }

                    if (Criteria.Dogs.UseOdds == 6)
                    {
                        theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(dBFWinOdds1[runner],
                            Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, nBetType, Criteria.Dogs.ReversePrices), 2);

                    }
                    // UseOdds 8 and 9 apply the same two adjustments to BSP when betting with BSP
                    // odds, and to level-1 odds otherwise.
                    if (Criteria.Dogs.UseOdds == 8)
                    {
                        if (Criteria.Dogs.BetWithBSPOdds)
                        {
                            if (theRace.InPlayDelay > 0)
                            {
                                theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(dActualBSPWinOdds[runner],
                                    Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, nBetType, Criteria.Dogs.ReversePrices), 2);

                            }
                            else
                            {
                                theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(dProjBSPWinOdds[runner],
                                                        Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, nBetType, Criteria.Dogs.ReversePrices), 2);
                            }
                        }
                        else
                        {
                            theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(dBFWinOdds1[runner],
                                Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, nBetType, Criteria.Dogs.ReversePrices), 2);
                        }
                    }

                    if (Criteria.Dogs.UseOdds == 9)
                    {
                        if (Criteria.Dogs.BetWithBSPOdds)
                        {
                            if (theRace.InPlayDelay > 0)
                            {
                                theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(dActualBSPWinOdds[runner],
                                    Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, nBetType, Criteria.Dogs.ReversePrices), 2);

                            }
                            else
                            {
                                theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(dProjBSPWinOdds[runner], 
                                    Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, nBetType, Criteria.Dogs.ReversePrices), 2);
                            }
                        }
                        else
                        {
                            theRace.Runners[gridRunnerIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(dBFWinOdds1[runner], 
                                Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, nBetType, Criteria.Dogs.ReversePrices), 2);
                        }
                    }
                    /* PLACE Odds */
                    if (runner >= dBFPlaceOdds1.Length)
                    {
                        // The place side can be shorter than the win side when its race has fewer
                        // runners. Indexes past its end get place odds of 0 and a log line.
                        theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = 0;
                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                            string.Format("{0}: Incompatible runner count (win/place) [{1} :{2}/{3}]", nRace, runner, dBFWinOdds1.Length, dBFPlaceOdds1.Length));

                    }
                    else
                    {
                        // Place odds follow the same UseOdds rules as the win odds, reading the
                        // place-side arrays.
                        if (Criteria.Dogs.UseOdds == 0 || Criteria.Dogs.UseOdds == 7)
                        {
                            if (Criteria.Dogs.BetWithBSPOdds)
                            {
                                if (theRace.InPlayDelay > 0)
                                {
                                    theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace =
                                        Math.Round(dActualBSPPlaceOdds[runner], 2);

                                }
                                else
                                {
                                    theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace =
                                        Math.Round(dProjBSPPlaceOdds[runner], 2);
                                }
                            }
                            else
                            {
                                theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = Math.Round(dBFPlaceOdds1[runner], 2);

                            }
                        }

                        if (Criteria.Dogs.UseOdds == 1)
                        {
                            theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = Math.Round(dBFPlaceOdds1[runner], 2);
                        }

                        if (Criteria.Dogs.UseOdds == 2)
                        {
                            theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = Math.Round(dBFPlaceOdds2[runner], 2);
                        }

                        if (Criteria.Dogs.UseOdds == 3)
                        {
                            theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = Math.Round(dBFPlaceOdds3[runner], 2);
                        }

                        if (Criteria.Dogs.UseOdds == 4)
                        {
                            if (Criteria.UseBestForExact)
                            {
                                theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = Math.Round(dBFPlaceOdds1[runner], 2);

                            }
                            else
                            {
                                theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = Math.Round(Criteria.Dogs.BetOdds, 2);
                            }
                            // The exact place odds are stored whether or not UseBestForExact is
                            // set.
                            theRace.Runners[gridRunnerIndex].BetPlacementExactOddsPlace = Math.Round(Criteria.Dogs.BetOdds, 2);
                        }

                        if (Criteria.Dogs.UseOdds == 5)
                        {
                            theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(dBFPlaceOdds1[runner],
                                Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, nBetType, Criteria.Dogs.ReversePrices), 2);

                        }

                        if (Criteria.Dogs.UseOdds == 6)
                        {
                            theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(dBFPlaceOdds1[runner],
                                Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, nBetType, Criteria.Dogs.ReversePrices), 2);

                        }

                        if (Criteria.Dogs.UseOdds == 8)
                        {
                            if (Criteria.Dogs.BetWithBSPOdds)
                            {
                                if (theRace.InPlayDelay > 0)
                                {
                                    theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(dActualBSPPlaceOdds[runner],
                                        Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, nBetType, Criteria.Dogs.ReversePrices), 2);

                                }
                                else
                                {
                                    theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(dProjBSPPlaceOdds[runner],
                                        Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, nBetType, Criteria.Dogs.ReversePrices), 2);
                                }
                            }
                            else
                            {
                                theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(dBFPlaceOdds1[runner],
                                    Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, nBetType, Criteria.Dogs.ReversePrices), 2);
                            }
                        }

                        if (Criteria.Dogs.UseOdds == 9)
                        {
                            if (Criteria.Dogs.BetWithBSPOdds)
                            {
                                if (theRace.InPlayDelay > 0)
                                {
                                    theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(dActualBSPPlaceOdds[runner],
                                        Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, nBetType, Criteria.Dogs.ReversePrices), 2);

                                }
                                else
                                {
                                    theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(dProjBSPPlaceOdds[runner],
                                        Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, nBetType, Criteria.Dogs.ReversePrices), 2);
                                }
                            }
                            else
                            {
                                theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(dBFPlaceOdds1[runner],
                                    Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, nBetType, Criteria.Dogs.ReversePrices), 2);
                            }
                        }
                    }

                    // Ignore this runner if there is no proper odds available - this means that BetFair have a price of > 1000.0
                    if (possibleDog && Criteria.Dogs.UseOdds != 0)
                    {
                        // A placement price above 1000 for the monitored market type rejects the
                        // runner, unless UseOdds is 0. This rejection, like the odds range, ratio,
                        // matched, distance and snapshot rejections below, also clears
                        // bGroupBetOK.
                        if ((theRace.MarketType == 1 && theRace.Runners[gridRunnerIndex].BetPlacementOddsWin > 1000) ||
                             (theRace.MarketType == 2 && theRace.Runners[gridRunnerIndex].BetPlacementOddsPlace > 1000))
                        {
                            possibleDog = false;
                            bGroupBetOK = false;
                            theRace.Runners[gridRunnerIndex].Commentary =
                                string.Format("{0} - No valid odds available for bet placement", sDesc);

                            if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                        }
                    }

                    // CheckedOdds is filled for every runner, passed or not, from the odds
                    // GetOddsForChecking chose.
                    theRace.Runners[gridRunnerIndex].CheckedOdds = Math.Round(dOddsUsed[runner], 2);           // For output to grid

                    /**********************************************************/

                    /* Check against odds range                               */
                    /**********************************************************/
                    if (possibleDog)
                    {
                        // Both branches apply the same inclusive MinOdds..MaxOdds test after
                        // rounding to 2 places away from zero; for example, 1.999 becomes 2.00 and
                        // passes a minimum of 2.00. They differ only in the flag given to
                        // OddsRangeCommentary.
                        if (Criteria.Dogs.BetWithLiveOdds)
                        {
                            if (Criteria.Dogs.BypassOdds && Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                string.Format("{0} - Bypassing odds check", nRace));

                            // BypassOdds skips the range test, and the line above logs that it
                            // did.
                            if (!Criteria.Dogs.BypassOdds)
                            {
                                if (Math.Round(dOddsUsed[runner], 2, MidpointRounding.AwayFromZero) <
                                    Math.Round(Criteria.Dogs.MinOdds, 2, MidpointRounding.AwayFromZero) ||
                                    Math.Round(dOddsUsed[runner], 2, MidpointRounding.AwayFromZero) > 
                                    Math.Round(Criteria.Dogs.MaxOdds, 2, MidpointRounding.AwayFromZero))
                                {
                                    possibleDog = false;
                                    bGroupBetOK = false;
                                    theRace.Runners[gridRunnerIndex].Commentary = string.Format("{0} - {1}", sDesc, 
                                            OddsRangeCommentary(dOddsUsed[runner], Math.Round(Criteria.Dogs.MinOdds,2,MidpointRounding.AwayFromZero), Math.Round(Criteria.Dogs.MaxOdds, 2, MidpointRounding.AwayFromZero), true));

                                    if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                        string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                                }
                            }
                        }
                        else
                        {
                            if (Criteria.Dogs.BypassOdds && Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                string.Format("{0} - Bypassing odds check", nRace));

                            if (!Criteria.Dogs.BypassOdds)
                            {
                                if (Math.Round(dOddsUsed[runner], 2, MidpointRounding.AwayFromZero) <
                                    Math.Round(Criteria.Dogs.MinOdds, 2, MidpointRounding.AwayFromZero) ||
                                    Math.Round(dOddsUsed[runner], 2, MidpointRounding.AwayFromZero) >
                                    Math.Round(Criteria.Dogs.MaxOdds, 2, MidpointRounding.AwayFromZero))
                                {
                                    possibleDog = false;
                                    bGroupBetOK = false;

                                    theRace.Runners[gridRunnerIndex].Commentary = string.Format("{0} - {1}", sDesc, 
                                            OddsRangeCommentary(dOddsUsed[runner], Math.Round(Criteria.Dogs.MinOdds, 2, MidpointRounding.AwayFromZero), Math.Round(Criteria.Dogs.MaxOdds, 2, MidpointRounding.AwayFromZero), false));
                                    
                                    if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                        string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                                }
                            }
                        }

                    }


                    /**********************************************************/
                    /* Check against maximum odds ratios                      */
                    /**********************************************************/
                    if (possibleDog)
                    {
                        // The ratio test runs only with a positive MaxOddsRatio and without live
                        // odds. GetOddsRatio receives UseOdds and the chosen ratio arrays for this
                        // runner.
                        if (Criteria.Dogs.MaxOddsRatio > 0 && !Criteria.Dogs.BetWithLiveOdds)
                        {
                            double dRatio = GetOddsRatio(Criteria.Dogs.UseOdds, runner, dRatios1Used, dRatios2Used, dRatios3Used);
                            if (dRatio > Criteria.Dogs.MaxOddsRatio)
                            {
                                possibleDog = false;
                                bGroupBetOK = false;

                                theRace.Runners[gridRunnerIndex].Commentary = string.Format("{0} - Odds ratio ({1:F2}) exceeded maximum ({2:F2})", sDesc,
                                                                                dRatio, Criteria.Dogs.MaxOddsRatio);

                                if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                    string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                            }
                        }
                    }

                    /***********************************************************************/
                    /* Check if this dog is above the minimum matched %                    */
                    /***********************************************************************/
                    if (possibleDog)
                    {
                        if (Criteria.Dogs.MinMatched > 0)
                        {
                            // A MinMatchedUnits of 0 compares the runner's matched amount, rounded
                            // to 2 places. Any other value compares its percentage of the market
                            // total without rounding.
                            if (Criteria.Dogs.MinMatchedUnits == 0)     // Units value
                            {
                                if (Math.Round(dMatAmtsUsed[runner], 2, MidpointRounding.AwayFromZero) <
                                        Math.Round(Criteria.Dogs.MinMatched, 2, MidpointRounding.AwayFromZero))
                                {
                                    possibleDog = false;
                                    bGroupBetOK = false;
                                    theRace.Runners[gridRunnerIndex].Commentary = string.Format("{0} - Insufficient money matched", sDesc);

                                    if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                        string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                                }
                            }
                            else                                        // % value so we pull it from the appropriate array
                            {
                                if (dMatPctsUsed[runner] < Criteria.Dogs.MinMatched)
                                {
                                    possibleDog = false;
                                    bGroupBetOK = false;
                                    theRace.Runners[gridRunnerIndex].Commentary = string.Format("{0} - Insufficient % money matched", sDesc);

                                    if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                        string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                                }
                            }
                        }
                    }

                    // Distance checks apply to odds and money-matched ranking only. Each distance
                    // stays 0 unless it applies to this runner, and a 0 limit disables its test. A
                    // measured value is compared after Math.Abs and rounding to 2 places.
                    if (Criteria.Dogs.AutoSubType != 1)
                    {
                        /***********************************************************************/
                        /* Check if this dog is within the minimum distance - Dist to Fav          */
                        /***********************************************************************/
                        dDistToFav              = 0;
                        // The favourite's rank is taken from iHighestRankingArray[0], the first
                        // runner in ranking order. A runner at rank 1 keeps a distance of 0.
                        if (iHighestRankingArray[runner] > 1)
                        {
                            // Money ranking measures in matched amounts or in percentages, as
                            // chosen by DistToFavUnits.
                            if (Criteria.Dogs.AutoSubType == 2)     // Work with market matched volume
                            {
                                if (Criteria.Dogs.DistToFavUnits == 0)
                                {
                                    double dThisRank    = GetValueByRank(dMatAmtsUsed, iHighestRankingArray, iHighestRankingArray[runner]);
                                    double dFavRank     = GetValueByRank(dMatAmtsUsed, iHighestRankingArray, iHighestRankingArray[0]);
                                    // A negative value from either lookup gives -1 instead of a
                                    // difference.
                                    dDistToFav  = dThisRank < 0 || dFavRank < 0 ? -1 : dThisRank - dFavRank;
                                }
                                else
                                {
                                    double dThisRank    = GetValueByRank(dMatPctsUsed, iHighestRankingArray, iHighestRankingArray[runner]);
                                    double dFavRank     = GetValueByRank(dMatPctsUsed, iHighestRankingArray, iHighestRankingArray[0]);
                                    dDistToFav  = dThisRank < 0 || dFavRank < 0 ? -1 : dThisRank - dFavRank;
                                }
                            }
                            else                                    // Work with odds
                            {
                                // Odds ranking measures in points or in ticks. For example, in
                                // points a value of 5.0 against a favourite's 2.5 gives 2.5.
                                if (Criteria.Dogs.DistToFavUnits == 0)  // Handle as points
                                {
                                    double dThisRank    = GetPointOddsByRank(dOddsUsed, iHighestRankingArray, iHighestRankingArray[runner]);
                                    double dFavRank     = GetPointOddsByRank(dOddsUsed, iHighestRankingArray, iHighestRankingArray[0]);
                                    dDistToFav  = dThisRank < 0 || dFavRank < 0 ? -1 : dThisRank - dFavRank;
                                }
                                else                                    // Handle as ticks
                                {
                                    int iThisRank   = GetTickOddsByRank(dOddsUsed, iHighestRankingArray, iHighestRankingArray[runner]);
                                    int iFavRank    = GetTickOddsByRank(dOddsUsed, iHighestRankingArray, iHighestRankingArray[0]);
                                    // Tick counts are integers, so their difference is converted
                                    // to double to share the same comparison.
                                    dDistToFav  = iThisRank < 0 || iFavRank < 0 ? -1 : Convert.ToDouble(iThisRank - iFavRank);
                                }

                            }
                            // Only the size of the gap counts, so a negative difference becomes
                            // positive.
                            dDistToFav = Math.Round(Math.Abs(dDistToFav), 2, MidpointRounding.AwayFromZero);
                        }

                        // For example, a MinDistToFav of 3.0 rejects a runner whose distance is
                        // 2.5.
                        if (possibleDog && Criteria.Dogs.MinDistToFav > 0 && dDistToFav < 
                                Math.Round(Criteria.Dogs.MinDistToFav, 2, MidpointRounding.AwayFromZero))
                        {
                            possibleDog = false;
                            bGroupBetOK = false;
                            theRace.Runners[gridRunnerIndex].Commentary =
                                string.Format("{0}: Distance to favourite ({1:F2}) below min distance ({2:F2})", sDesc, dDistToFav,
                                                                        Criteria.Dogs.MinDistToFav);
                        }

                        if (possibleDog && Criteria.Dogs.MaxDistToFav > 0 && dDistToFav >
                            Math.Round(Criteria.Dogs.MaxDistToFav, 2, MidpointRounding.AwayFromZero))
                        {
                            possibleDog = false;
                            bGroupBetOK = false;
                            theRace.Runners[gridRunnerIndex].Commentary =
                                string.Format("{0}: Distance to favourite ({1:F2}) above max distance ({2:F2})", sDesc, dDistToFav,
                                                                        Criteria.Dogs.MaxDistToFav);
                        }

                        /***********************************************************************/
                        /* Check if this dog is within the min/max distance - Dist to Prev         */
                        /***********************************************************************/
                        dDistToPrev             = 0;
                        // Previous means rank minus one. A runner at rank 1 has no previous runner
                        // and keeps 0.
                        if (iHighestRankingArray[runner] > 1)
                        {
                            if (Criteria.Dogs.AutoSubType == 2)     // Work with market matched volume
                            {
                                if (Criteria.Dogs.DistToPrevUnits == 0)
                                {
                                    double dThisRank    = GetValueByRank(dMatAmtsUsed, iHighestRankingArray, iHighestRankingArray[runner]);
                                    double dPrevRank    = GetValueByRank(dMatAmtsUsed, iHighestRankingArray, iHighestRankingArray[runner] - 1);
                                    dDistToPrev = dThisRank < 0 || dPrevRank < 0 ? -1 : dThisRank - dPrevRank;
                                }
                                else
                                {
                                    double dThisRank    = GetValueByRank(dMatPctsUsed, iHighestRankingArray, iHighestRankingArray[runner]);
                                    double dPrevRank    = GetValueByRank(dMatPctsUsed, iHighestRankingArray, iHighestRankingArray[runner] - 1);
                                    dDistToPrev = dThisRank < 0 || dPrevRank < 0 ? -1 : dThisRank - dPrevRank;
                                }
                            }
                            else                                    // Work with odds
                            {
                                if (Criteria.Dogs.DistToPrevUnits == 0)  // Handle as points
                                {
                                    double dThisRank    =
                                        GetPointOddsByRank(dOddsUsed, iHighestRankingArray, iHighestRankingArray[runner]);
                                    double dPrevRank    =
                                        GetPointOddsByRank(dOddsUsed, iHighestRankingArray, iHighestRankingArray[runner] - 1);
                                    dDistToPrev         = dThisRank < 0 || dPrevRank < 0 ? -1 : dThisRank - dPrevRank;
                                }
                                else                                    // Handle as ticks
                                {
                                    int iThisRank   = GetTickOddsByRank(dOddsUsed, iHighestRankingArray, iHighestRankingArray[runner]);
                                    int iPrevRank   = GetTickOddsByRank(dOddsUsed, iHighestRankingArray, iHighestRankingArray[runner] - 1);
                                    dDistToPrev     = iThisRank < 0 || iPrevRank < 0 ? -1 : Convert.ToDouble(iThisRank - iPrevRank);
                                }
                            }
                            // Rounded like the favourite distance before the min/max tests.
                            dDistToPrev = Math.Round(Math.Abs(dDistToPrev), 2, MidpointRounding.AwayFromZero);
                        }

                        if (possibleDog && Criteria.Dogs.MinDistToPrev > 0 && dDistToPrev <
                                                    Math.Round(Criteria.Dogs.MinDistToPrev, 2, MidpointRounding.AwayFromZero))
                        {
                            possibleDog = false;
                            bGroupBetOK = false;
                            theRace.Runners[gridRunnerIndex].Commentary =
                                string.Format("{0}: Distance to previous dog ({1:F2}) below min distance ({2:F2})", sDesc, dDistToPrev,
                                                                        Criteria.Dogs.MinDistToPrev);
                        }

                        if (possibleDog && Criteria.Dogs.MaxDistToPrev > 0 && dDistToPrev > 
                                                    Math.Round(Criteria.Dogs.MaxDistToPrev, 2, MidpointRounding.AwayFromZero))
                        {
                            possibleDog = false;
                            bGroupBetOK = false;
                            theRace.Runners[gridRunnerIndex].Commentary =
                                string.Format("{0}: Distance to previous dog ({1:F2}) above max distance ({2:F2})", sDesc, dDistToPrev,
                                                                        Criteria.Dogs.MaxDistToPrev);
                        }

                        /***********************************************************************/
                        /* Check if this dog is within the min/max distance - Dist to Next         */
                        /***********************************************************************/
                        int iHighestRank                = GetHighestRank(iHighestRankingArray);
                        // Next means rank plus one. It is measured only below the highest rank
                        // GetHighestRank reports, so the last-ranked runner keeps 0.
                        dDistToNext                     = 0;
                        if (iHighestRankingArray[runner] < iHighestRank)
                        {
                            if (Criteria.Dogs.AutoSubType == 2)     // Work with market matched volume
                            {
                                if (Criteria.Dogs.DistToNextUnits == 0)
                                {
                                    double dThisRank =
                                        GetValueByRank(dMatAmtsUsed, iHighestRankingArray, iHighestRankingArray[runner]);
                                    double dNextRank    =
                                        GetValueByRank(dMatAmtsUsed, iHighestRankingArray, iHighestRankingArray[runner] + 1);
                                    // This subtracts this runner's value from the next one, the
                                    // reverse of the other distances; the absolute value makes the
                                    // order irrelevant.
                                    dDistToNext         = dThisRank < 0 || dNextRank < 0 ? -1 : dNextRank - dThisRank;
                                }
                                else
                                {
                                    double dThisRank    = GetValueByRank(dMatPctsUsed, iHighestRankingArray, iHighestRankingArray[runner]);
                                    double dNextRank    = GetValueByRank(dMatPctsUsed, iHighestRankingArray, iHighestRankingArray[runner] + 1);
                                    dDistToNext         = dThisRank < 0 || dNextRank < 0 ? -1 : dNextRank - dThisRank;
                                }
                            }
                            else                                    // Work with odds
                            {
                                if (Criteria.Dogs.DistToNextUnits == 0)  // Handle as points
                                {
                                    double dThisRank    =
                                        GetPointOddsByRank(dOddsUsed, iHighestRankingArray, iHighestRankingArray[runner]);
                                    double dNextRank    =
                                        GetPointOddsByRank(dOddsUsed, iHighestRankingArray, iHighestRankingArray[runner] + 1);
                                    dDistToNext         = dThisRank < 0 || dNextRank < 0 ? -1 : dNextRank - dThisRank;
                                }
                                else
                                {                                       // Handle as ticks
                                    int iThisRank   = GetTickOddsByRank(dOddsUsed, iHighestRankingArray, iHighestRankingArray[runner]);
                                    int iNextRank   = GetTickOddsByRank(dOddsUsed, iHighestRankingArray, iHighestRankingArray[runner] + 1);
                                    dDistToNext     = iThisRank < 0 || iNextRank < 0 ? -1 : Convert.ToDouble(iNextRank - iThisRank);
                                }
                            }
                            dDistToNext = Math.Round(Math.Abs(dDistToNext), 2, MidpointRounding.AwayFromZero);
                        }

                        if (possibleDog && Criteria.Dogs.MinDistToNext > 0 && dDistToNext < 
                                Math.Round(Criteria.Dogs.MinDistToNext, 2, MidpointRounding.AwayFromZero))
                        {
                            possibleDog = false;
                            bGroupBetOK = false;
                            theRace.Runners[gridRunnerIndex].Commentary =
                                string.Format("{0}: Distance to next dog ({1:F2}) below min distance ({2:F2})", sDesc, dDistToNext,
                                                                        Criteria.Dogs.MinDistToNext);
                        }

                        if (possibleDog && Criteria.Dogs.MaxDistToNext > 0 && dDistToNext >
                             Math.Round(Criteria.Dogs.MaxDistToNext, 2, MidpointRounding.AwayFromZero))
                        {
                            possibleDog = false;
                            bGroupBetOK = false;
                            theRace.Runners[gridRunnerIndex].Commentary =
                                string.Format("{0}: Distance to next dog ({1:F2}) above max distance ({2:F2})", sDesc, dDistToNext,
                                                                        Criteria.Dogs.MaxDistToNext);
                        }

                        /**********************************************************************/
                        /* Check if this dog is within the min/max distance - Dist from Rank  */
                        /**********************************************************************/
                        dDistToSpecific         = 0;
                        // Distance to the configured SpecificRank. A runner at that rank is not
                        // measured and skips both limits.
                        if (iHighestRankingArray[runner] != Criteria.Dogs.SpecificRank)
                        {
                            if (Criteria.Dogs.AutoSubType == 2)     // Work with market matched volume
                            {
                                if (Criteria.Dogs.DistToSpecificUnits == 0)
                                {
                                    double dThisRank =
                                        GetValueByRank(dMatAmtsUsed, iHighestRankingArray, iHighestRankingArray[runner]);
                                    double dSpecRank =
                                        GetValueByRank(dMatAmtsUsed, iHighestRankingArray, Criteria.Dogs.SpecificRank);
                                    dDistToSpecific = dThisRank < 0 || dSpecRank < 0 ? -1 : dThisRank - dSpecRank;
                                }
                                else
                                {
                                    double dThisRank =
                                        GetValueByRank(dMatPctsUsed, iHighestRankingArray, iHighestRankingArray[runner]);
                                    double dSpecRank =
                                        GetValueByRank(dMatPctsUsed, iHighestRankingArray, Criteria.Dogs.SpecificRank);
                                    dDistToSpecific = dThisRank < 0 || dSpecRank < 0 ? -1 : dThisRank - dSpecRank;
                                }
                            }
                            else                                    // Work with odds
                            {
                                if (Criteria.Dogs.DistToSpecificUnits == 0) // Handle as points
                                {
                                    double dThisRank = GetPointOddsByRank(dOddsUsed, iHighestRankingArray,
                                                                              iHighestRankingArray[runner]);
                                    double dSpecRank = GetPointOddsByRank(dOddsUsed, iHighestRankingArray,
                                                                              Criteria.Dogs.SpecificRank);
                                    // Same point or tick measure as the other distances, against
                                    // the specific rank's value.
                                    dDistToSpecific = dThisRank < 0 || dSpecRank < 0 ? -1 : dThisRank - dSpecRank;
                                }
                                else                                    // Handle as ticks
                                {
                                    int iThisRank = GetTickOddsByRank(dOddsUsed, iHighestRankingArray,
                                                                              iHighestRankingArray[runner]);
                                    int iSpecRank = GetTickOddsByRank(dOddsUsed, iHighestRankingArray,
                                                                              Criteria.Dogs.SpecificRank);
                                    dDistToSpecific = iThisRank < 0 || iSpecRank < 0 ? -1 : 
                                                            Convert.ToDouble(iThisRank - iSpecRank);
                                }
                            }
                            dDistToSpecific = Math.Round(Math.Abs(dDistToSpecific), 2, MidpointRounding.AwayFromZero);
                        }

                        if (possibleDog && iHighestRankingArray[runner] != Criteria.Dogs.SpecificRank)
                        {
                            if (Criteria.Dogs.MinDistToSpecific > 0 && dDistToSpecific <
                                Math.Round(Criteria.Dogs.MinDistToSpecific, 2, MidpointRounding.AwayFromZero))
                            {
                                possibleDog = false;
                                bGroupBetOK = false;
                                theRace.Runners[gridRunnerIndex].Commentary =
                                    String.Format("{0}: Distance to specific ranking ({1:F2}) below min distance ({2:F2})", sDesc,
                                                                            dDistToSpecific, Criteria.Dogs.MinDistToSpecific);
                            }

                            if (possibleDog && Criteria.Dogs.MaxDistToSpecific > 0 && dDistToSpecific >
                                    Math.Round(Criteria.Dogs.MaxDistToSpecific, 2, MidpointRounding.AwayFromZero))
                            {
                                possibleDog = false;
                                bGroupBetOK = false;
                                theRace.Runners[gridRunnerIndex].Commentary =
                                    String.Format("{0}: Distance to specific ranking ({1:F2}) above max distance ({2:F2})", sDesc,
                                                                            dDistToSpecific, Criteria.Dogs.MaxDistToSpecific);
                            }
                        }
                    }

                    /***********************************************************************/
                    /* Steamer or Drifter check                                            */
                    /***********************************************************************/
                    if (possibleDog)
                    {
                        // The snapshot test compares the tab's first snapshot with current market
                        // info for the race GetSnapshotRaceIndex returns. It receives both race
                        // indexes and the snapshot win/place switches.
                        if (Criteria.Dogs.SteamerEnabled || Criteria.Dogs.DrifterEnabled)
                        {
                            int index = GetSnapshotRaceIndex(nRace, nAssocRace, Criteria.Dogs.SnapshotWinForPlace, Criteria.Dogs.SnapshotPlaceForWin);

                            if (GlobalModule.TodaysBetfairRaces[index].Snapshot1 != null)
                            {
                                // Snapshots are stored per tab, keyed by this tab's Tag; a missing
                                // entry rejects the runner.
                                int iIndex              = GlobalModule.TodaysBetfairRaces[index].Snapshot1.IndexOfKey((int)Tag);
                                if (iIndex >= 0)
                                {
                                    snap1Info                       = (BetfairMarketInfo)
                                                                        GlobalModule.TodaysBetfairRaces[index].Snapshot1.GetByIndex(iIndex);
                                    miCurrent                       = GlobalModule.TodaysBetfairRaces[index].MarketInfo;
                                    // A result of 0 from GetSnapshotMovement means the movement
                                    // values are usable. The snapshot odds and movements are then
                                    // copied to the grid row.
                                    if (GetSnapshotMovement(nRace, index, lRunnerIDsUsed[runner], snap1Info, miCurrent, 
                                                            out dSnapMovement, out dDrifterMvt, out dPctVolMvt, out dSnapOdds1, out dSnapOdds2) == 0)
                                    {
                                        snapOK                      = false;
                                        theRace.Runners[gridRunnerIndex].Snap1Odds = dSnapOdds1;
                                        theRace.Runners[gridRunnerIndex].Snap2Odds = dSnapOdds2;
                                        theRace.Runners[gridRunnerIndex].SteamerMovement = dSnapMovement;
                                        theRace.Runners[gridRunnerIndex].DrifterMovement = dDrifterMvt;
                                        theRace.Runners[gridRunnerIndex].PctVolMovement = dPctVolMvt;
                                        if (possibleDog && Criteria.Dogs.SteamerEnabled)
                                        {
                                            // A movement of 0 or less counts as a steam. For
                                            // example, with SteamerMvt 0.5 and SteamerMvtMax 2, a
                                            // movement of -0.8 gives 0.8, which is in range, so
                                            // the runner is marked "S". A SteamerMvtMax of 0 or
                                            // less removes the upper bound.
                                            if (dSnapMovement <= 0)         // i.e. this dog has steamed - was it within the range (value or %)
                                            {
                                                dSnapMovement = Math.Abs(dSnapMovement);
                                                if (dSnapMovement >= Criteria.Dogs.SteamerMvt)
                                                {
                                                    if (Criteria.Dogs.SteamerMvtMax <= 0 || (Criteria.Dogs.SteamerMvtMax >0
                                                                && dSnapMovement <= Criteria.Dogs.SteamerMvtMax))
                                                    {
                                                        theRace.Runners[gridRunnerIndex].SDIndicator = "S";        // Steamer
                                                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                                            string.Format("{0}: {1}", nRace,
                                                            string.Format("{0} - steamer. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]", 
                                                                    sDesc, dSnapOdds1, dSnapOdds2, dSnapMovement, Criteria.Dogs.SteamerMvt,
                                                                    Criteria.Dogs.SteamerMvtMax, Criteria.Dogs.SteamerMeasure == 0 ? "" : "%")));

                                                        // SteamerNegate turns the rule round: an in-range
                                                        // steamer is rejected, and an out-of-range one is
                                                        // kept.
                                                        if (Criteria.Dogs.SteamerNegate)
                                                        {
                                                            possibleDog = false;
                                                            bGroupBetOK = false;
                                                            theRace.Runners[gridRunnerIndex].SDIndicator = string.Empty;        // Steamer
                                                            theRace.Runners[gridRunnerIndex].Commentary =
                                                                string.Format("{0} - Steamed outside range. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                                sDesc, dSnapOdds1, dSnapOdds2, dSnapMovement, Criteria.Dogs.SteamerMvt,
                                                                                  Criteria.Dogs.SteamerMvtMax, Criteria.Dogs.SteamerMeasure == 0 ? "" : "%");

                                                            if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                                                string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                                                        }
                                                        // snapOK tells the drifter test below that the
                                                        // steamer test has already ruled.
                                                        snapOK                      = true;
                                                    }
                                                }

                                                // A steam outside the range fails unless
                                                // SteamerNegate is set. Either way the steamer test
                                                // has ruled.
                                                if (!snapOK)
                                                {
                                                    theRace.Runners[gridRunnerIndex].SDIndicator = string.Empty;        // Steamer
                                                    if (!Criteria.Dogs.SteamerNegate)
                                                    {
                                                        possibleDog = false;
                                                        bGroupBetOK = false;
                                                        theRace.Runners[gridRunnerIndex].Commentary =
                                                            string.Format("{0} - Steamed outside range. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                sDesc, dSnapOdds1, dSnapOdds2, dSnapMovement, Criteria.Dogs.SteamerMvt,
                                                                Criteria.Dogs.SteamerMvtMax, Criteria.Dogs.SteamerMeasure == 0 ? "" : "%");

                                                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                                            string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                                                    }
                                                    snapOK                      = true;
                                                }
                                            }
                                            else
                                            {
                                                // A drifting runner fails a steamer-only setup. With
                                                // the drifter test also on, it is left for that
                                                // test.
                                                theRace.Runners[gridRunnerIndex].SDIndicator = string.Empty;        // Steamer             
                                                if (!Criteria.Dogs.DrifterEnabled)
                                                {
                                                    possibleDog = false;
                                                    bGroupBetOK = false;
                                                    snapOK                      = true;

                                                    theRace.Runners[gridRunnerIndex].Commentary =
                                                        string.Format("{0} - Looking for steamer but runner drifted. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                        sDesc, dSnapOdds1, dSnapOdds2, dSnapMovement, Criteria.Dogs.SteamerMvt,
                                                                        Criteria.Dogs.SteamerMvtMax, Criteria.Dogs.SteamerMeasure == 0 ? "" : "%");

                                                    if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                                        string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                                                }
                                            }
                                        }

                                        // The drifter test mirrors the steamer test on
                                        // dDrifterMvt, where 0 or more counts as a drift.
                                        // DrifterMvt, DrifterMvtMax and DrifterNegate play the
                                        // same roles as their steamer counterparts.
                                        if (possibleDog && !snapOK && Criteria.Dogs.DrifterEnabled)
                                        {
                                            if (dDrifterMvt >= 0)         // i.e. this dog has drifted
                                            {
                                                if (dDrifterMvt >= Criteria.Dogs.DrifterMvt)
                                                {
                                                    if (Criteria.Dogs.DrifterMvtMax <= 0 || (Criteria.Dogs.DrifterMvtMax > 0
                                                        && dDrifterMvt <= Criteria.Dogs.DrifterMvtMax))
                                                    {
                                                        // For example, DrifterMvt 1 with no maximum and a
                                                        // movement of 1.5 marks the runner "D".
                                                        theRace.Runners[gridRunnerIndex].SDIndicator = "D" ;        // Drifter
                                                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                                            string.Format("{0}: {1}", nRace, 
                                                            string.Format("{0} - drifter. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]", 
                                                                        sDesc, dSnapOdds1, dSnapOdds2, dDrifterMvt, Criteria.Dogs.DrifterMvt,
                                                                        Criteria.Dogs.DrifterMvtMax, Criteria.Dogs.DrifterMeasure == 0 ? "" : "%")));

                                                        if (Criteria.Dogs.DrifterNegate)
                                                        {
                                                            possibleDog = false;
                                                            bGroupBetOK = false;
                                                            theRace.Runners[gridRunnerIndex].SDIndicator = string.Empty;        // Drifter
                                                            theRace.Runners[gridRunnerIndex].Commentary =
                                                                string.Format("{0} - Drifted outside range. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                            sDesc, dSnapOdds1, dSnapOdds2, dDrifterMvt, Criteria.Dogs.DrifterMvt,
                                                                            Criteria.Dogs.DrifterMvtMax, Criteria.Dogs.DrifterMeasure == 0 ? "" : "%");

                                                            if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                                                string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                                                        }

                                                        snapOK                      = true;
                                                    }
                                                }

                                                // A drift outside the range fails unless
                                                // DrifterNegate is set.
                                                if (!snapOK)
                                                {
                                                    theRace.Runners[gridRunnerIndex].SDIndicator = string.Empty;        // Drifter
                                                    if (!Criteria.Dogs.DrifterNegate)
                                                    {
                                                        possibleDog = false;
                                                        bGroupBetOK = false;

                                                        theRace.Runners[gridRunnerIndex].Commentary =
                                                            string.Format("{0} - Drifted outside range. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                sDesc, dSnapOdds1, dSnapOdds2, dDrifterMvt, Criteria.Dogs.DrifterMvt,
                                                                    Criteria.Dogs.DrifterMvtMax, Criteria.Dogs.DrifterMeasure == 0 ? "" : "%");

                                                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                                            string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                                                    }

                                                    snapOK                      = true;
                                                }
                                            }
                                            else
                                            {
                                                // A steaming runner fails a drifter-only setup.
                                                theRace.Runners[gridRunnerIndex].SDIndicator = string.Empty;        // Drifter
                                                if (!Criteria.Dogs.SteamerEnabled)
                                                {
                                                    possibleDog = false;
                                                    bGroupBetOK = false;
                                                    snapOK                      = true;

                                                    theRace.Runners[gridRunnerIndex].Commentary =
                                                        string.Format("{0} - Looking for drifter but runner steamed. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                sDesc, dSnapOdds1, dSnapOdds2, dDrifterMvt, Criteria.Dogs.DrifterMvt,
                                                                Criteria.Dogs.DrifterMvtMax, Criteria.Dogs.DrifterMeasure == 0 ? "" : "%");

                                                    if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                                        string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // With steamer or drifter checks on, no snapshot for this tab
                                    // means the runner cannot qualify, and the grid's snapshot
                                    // fields are reset.
                                    possibleDog = false;
                                    bGroupBetOK = false;
                                    snapOK                      = true;

                                    theRace.Runners[gridRunnerIndex].Snap1Odds = 0;
                                    theRace.Runners[gridRunnerIndex].Snap2Odds = 0;
                                    theRace.Runners[gridRunnerIndex].SteamerMovement = 0;
                                    theRace.Runners[gridRunnerIndex].DrifterMovement = 0;
                                    theRace.Runners[gridRunnerIndex].SDIndicator = string.Empty;        
                                    theRace.Runners[gridRunnerIndex].Commentary =
                                        string.Format("{0} - Snapshot required but not present", sDesc);

                                    if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                        string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                                }
                            }
                            else
                            {
                                // The same rejection applies when the race holds no first snapshot
                                // at all.
                                possibleDog = false;
                                bGroupBetOK = false;
                                snapOK                      = true;

                                theRace.Runners[gridRunnerIndex].Snap1Odds = 0;
                                theRace.Runners[gridRunnerIndex].Snap2Odds = 0;
                                theRace.Runners[gridRunnerIndex].SteamerMovement = 0;
                                theRace.Runners[gridRunnerIndex].DrifterMovement = 0;
                                theRace.Runners[gridRunnerIndex].SDIndicator = string.Empty;        
                                theRace.Runners[gridRunnerIndex].Commentary =
                                    string.Format("{0} - Snapshot required but not present", sDesc);

                                if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                    string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));

                            }
                        }
                    }

                    /***********************************************************************/
                    /* Custom processing                                                   */
                    /***********************************************************************/
                    if (possibleDog && chkDogCustomProcessing.Checked && DogCustomProcessor != null)
                    {
                        // The custom processor is initialised on first use with the criteria title
                        // and its parameters. If it still reports uninitialised, the runner is not
                        // filtered by it.
                        if (!DogCustomProcessor.IsInitialised())
                        {
                            DogCustomProcessor.Initialise(Criteria.Title, Criteria.Dogs.CustomProcParams);
                        }

                        if (DogCustomProcessor.IsInitialised())
                        {
                            // The race and the runner are flagged as custom processed before the
                            // call is made.
                            theRace.HasBeenCustomProcessed = true;
                            theRace.Runners[gridRunnerIndex].HasBeenCustomProcessed = true;
                            // calcData bundles the chosen arrays, the win/place copies, the rank
                            // array and this runner's index and name for the processor.
                            TBECalculationData calcData = new TBECalculationData();
                            calcData.bAllowJoint        = bAllowJoint;
                            // dRankOdds holds the sort key for odds ranking, and the level-1 odds
                            // for trap and money ranking.
                            calcData.dRankOdds          = dRankOdds;
                            calcData.dOdds              = dOddsUsed;
                            calcData.dLiveOdds          = dLiveOddsUsed;
                            calcData.dBFOdds1           = dBFOdds1Used;
                            calcData.dBFOdds2           = dBFOdds2Used;
                            calcData.dBFOdds3           = dBFOdds3Used;
                            calcData.dBFWinOdds1        = dBFWinOdds1;
                            calcData.dBFWinOdds2        = dBFWinOdds2;
                            calcData.dBFWinOdds3        = dBFWinOdds3;
                            calcData.dBFPlaceOdds1      = dBFPlaceOdds1;
                            calcData.dBFPlaceOdds2      = dBFPlaceOdds2;
                            calcData.dBFPlaceOdds3      = dBFPlaceOdds3;
                            calcData.dProjBSPWinOdds    = dProjBSPWinOdds;
                            calcData.dProjBSPPlaceOdds  = dProjBSPPlaceOdds;
                            calcData.dActualBSPWinOdds  = dActualBSPWinOdds;
                            calcData.dActualBSPPlaceOdds    = dActualBSPPlaceOdds;
                            calcData.dRatios1           = dRatios1Used;
                            calcData.dRatios2           = dRatios2Used;
                            calcData.dRatios3           = dRatios3Used;
                            calcData.dWinRatios1        = dWinRatios1;
                            calcData.dWinRatios2        = dWinRatios2;
                            calcData.dWinRatios3        = dWinRatios3;
                            calcData.dPlaceRatios1      = dPlaceRatios1;
                            calcData.dPlaceRatios2      = dPlaceRatios2;
                            calcData.dPlaceRatios3      = dPlaceRatios3;
                            calcData.dMatchedAmounts    = dMatAmtsUsed;
                            calcData.dMatchedPercentages = dMatPctsUsed;
                            calcData.dBFBackOdds1       = dBFBackOdds1;
                            calcData.dBFBackOdds2       = dBFBackOdds2;
                            calcData.dBFBackOdds3       = dBFBackOdds3;
                            calcData.dBFLayOdds1        = dBFLayOdds1;
                            calcData.dBFLayOdds2        = dBFLayOdds2;
                            calcData.dBFLayOdds3        = dBFLayOdds3;
                            calcData.dTotalMatched      = dTotalMatched;
                            calcData.nRunnerID          = lRunnerIDsUsed;
                            calcData.nBFIndex           = null;
                            calcData.nRank              = iHighestRankingArray;
                            calcData.nLastRank          = null;
                            // The current runner's snapshot values, or 0 when no snapshot test is
                            // enabled.
                            calcData.dSnap1Odds         = dSnapOdds1;
                            calcData.dSnap2Odds         = dSnapOdds2;
                            calcData.dSteamerMovement   = dSnapMovement;
                            calcData.dDrifterMovement   = dDrifterMvt;
                            calcData.nRunner            = runner;
                            calcData.sSelectionName     = sDesc;

                            // The processor's answer replaces possibleDog, so only a runner that
                            // passed every earlier filter reaches it. Its rejections leave
                            // bGroupBetOK unchanged.
                            possibleDog = DogCustomProcessor.IsSelection(Parameters, Criteria, 
                                            GlobalModule.TodaysBetfairRaces[nRace], theRace, 
                                            theRace.Runners[gridRunnerIndex], calcData);

                            if (!possibleDog && Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                                        theRace.Runners[gridRunnerIndex].Commentary);
                        }
                    }

                    /**********************************************************************/
                    /* Joint selection for link betting within the same tab               */
                    /**********************************************************************/
                    if (possibleDog)
                    {
                        // Per-selection linked-tab check, in addition to the race-level check at
                        // the start.
                        possibleDog = CheckLinkedBets(theRace.MarketID, lRunnerIDsUsed[runner]);

                        if (!possibleDog)
                        {
                            theRace.Runners[gridRunnerIndex].Commentary = 
                                string.Format("{0} - a bet on this selection already exists on a linked betting tab",
                                                        theRace.Runners[gridRunnerIndex].Name);

                            if (Parameters.LogDebug) Utils.LogDebug(DebugLog,
                                                        theRace.Runners[gridRunnerIndex].Commentary);
                        }
                    }

                    /*  Flag to this selection that it's qualified */
                    if (possibleDog)
                    {
                        // nBetType 0 appends to the back string and 1 to the lay string.
                        // AddSelection also gets StopAfterXBets, SplitStakeForJF and the count of
                        // runners at this rank. Any other bet type adds nothing, yet the runner is
                        // still marked as passed below.
                        if (nBetType == 0)      // Back bet
                        {
                            AddSelection(lRunnerIDsUsed[runner], Criteria.Dogs.StopAfterXBets, Criteria.Dogs.SplitStakeForJF, 
                                iNumAtSameRank, ref backSelectionIDs);
                        }
                        else if(nBetType == 1)       // Lay bet
                        {
                            AddSelection(lRunnerIDsUsed[runner], Criteria.Dogs.StopAfterXBets, Criteria.Dogs.SplitStakeForJF, 
                                iNumAtSameRank, ref laySelectionIDs);
                        }

                        theRace.Runners[gridRunnerIndex].Commentary = string.Format("{0} - Passed all selection criteria", sDesc);

                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[gridRunnerIndex].Commentary));
                    }
                }
                else
                {
                    // No grid row for this ID, so only a log line is written.
                    if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: {1} - Failed to find runner index", nRace, sDesc));

                }
            }
        }

        #endregion
    }
}

/*
 * Screens races and runners for one betting tab, and answers the questions asked before a bet is
 * placed. Race-level checks cover forecast indices, race class against the allowed UK classes, and
 * whether the other win or place market is also needed. Runner-level checks cover form, horse
 * flags and how far current odds have moved from forecast odds. The flag and movement checks take
 * the current bSelection and return it, so a runner already rejected passes through unchanged. The
 * linked-tab helpers look into other tabs through GlobalModule.bettingSystems to block repeat bets
 * and to rotate betting in sequential mode, reading and writing the shared
 * Parameters.LinkSeqIndex.
 */
using System;
using System.Collections.Generic;
using TBE.Common;
using MIVEFEN.Data;
using TelteDex;

namespace SyveVo
{
    public partial class BettingSystem
    {
        /// <summary>
        /// Returns the largest value in nRank, starting from 0, so an empty array or one with no
        /// positive value gives 0. For {3, 0, 5, 2} the running best goes 3, 3, 5, 5 and the result
        /// is 5.
        /// </summary>
        private int GetHighestRank(int[] nRank)
        {
            int nRank2 = 0;
            for (int i = 0; i < nRank.Length; i++)
            {
                if (nRank[i] <= nRank2) continue;
                nRank2 = nRank[i];
            }

            return nRank2;
        }

        /// <summary>
        /// Decides whether a race's runners carry usable forecast indices. The race must be Sport 1
        /// with Country 2 or lower, horse data must be loaded, and the runners must include at
        /// least one index in 1..98 with no index repeated.
        /// </summary>
        private bool RaceHasFCIndices(int nRace)
        {
            if (GlobalModule.TodaysBetfairRaces[nRace].Sport != 1) return false;
            if (GlobalModule.TodaysBetfairRaces[nRace].Country > 2) return false;

            if (!GlobalModule.HorseDataLoaded) return false;

            if (GlobalModule.TodaysBetfairRaces[nRace].Runners == null || GlobalModule.TodaysBetfairRaces[nRace].Runners.Length == 0) return false;

            var duplicatedIndexes = false;
            var fcIndexes = new List<int>();

            for (int n = 0; n < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length; n++)
            {
                // The value collected and range-tested follows FCOddsSource.
                var fcIndex = Criteria.Horses.FCOddsSource == 1 ? GlobalModule.TodaysBetfairRaces[nRace].Runners[n].RPFCIndex : GlobalModule.TodaysBetfairRaces[nRace].Runners[n].SLFCIndex;
                // Indices of 0 or below, and of 99 or above, are skipped: they neither count
                // toward the result nor trigger the duplicate test. So runners with {0, 1, 2, 99}
                // pass, while {1, 2, 2} fail.
                if (fcIndex > 0 && fcIndex < 99)
                {
                    if (!fcIndexes.Contains(fcIndex))
                    {
                        fcIndexes.Add(fcIndex);
                    }
                    else
                    {
                        duplicatedIndexes = true;
                    }
                }
            }

            // One repeated index rejects the whole race even when every other runner is distinct.
            // An empty list means no runner had an index in range.
            if (fcIndexes.Count <= 0 || duplicatedIndexes) return false;

            return true;
        }

        /// <summary>
        /// Returns true when the criteria for this race's sport also draw on the other market type.
        /// For a MarketType 1 race that means bit 2 of MarketTypes, a place-for-win option or
        /// EWBet. For any other market type it means bit 1, a win-for-place option or EWBet.
        /// </summary>
        private bool IsAssocRaceRequired(BetCriteria theCriteria, BetfairRaces theRace)
        {
            var bReturn = false;

            if (theRace.Sport == 1)
            {
                if (theRace.MarketType == 1)
                {
                    if (((theCriteria.Horses.MarketTypes & 2) == 2) ||
                        (theCriteria.Horses.RankWithPlaceForWin) ||
                        (theCriteria.Horses.PlaceForWin) ||
                        (theCriteria.Horses.EWBet))
                    {
                        bReturn = true;
                    }
                }
                else
                {
                    if (((theCriteria.Horses.MarketTypes & 1) == 1) ||
                        (theCriteria.Horses.RankWithWinForPlace) ||
                        (theCriteria.Horses.WinForPlace) ||
                        (theCriteria.Horses.EWBet))
                    {
                        bReturn = true;
                    }
                }

                // For horses, a custom processor that asks for associated race information forces
                // true even when the criteria alone would not. The dog branch has no such test.
                if ((HorseCustomProcessor != null) && (HorseCustomProcessor.RequiresAssocRaceInfo()))
                {
                    bReturn = true;
                }
            }
            else if (theRace.Sport == 2)
            {
                if (theRace.MarketType == 1)
                {
                    if (((theCriteria.Dogs.MarketTypes & 2) == 2) ||
                        (theCriteria.Dogs.RankWithPlaceForWin) ||
                        (theCriteria.Dogs.PlaceForWin) ||
                        (theCriteria.Dogs.EWBet))
                    {
                        bReturn = true;
                    }
                }
                else
                {
                    if (((theCriteria.Dogs.MarketTypes & 1) == 1) ||
                        (theCriteria.Dogs.RankWithWinForPlace) ||
                        (theCriteria.Dogs.WinForPlace) ||
                        (theCriteria.Dogs.EWBet))
                    {
                        bReturn = true;
                    }
                }
            }

            // Sports other than 1 and 2 fall through with false.
            return bReturn;
        }

        /// <summary>
        /// Resolves the race number to a position in Races, then the selection ID to a runner. It
        /// returns 0 when either lookup fails, a value RaceHasFCIndices also treats as no index.
        /// </summary>
        private int GetFCIndex(int nRace, long nSelectionID)
        {
            var result = 0;

            var raceIndex = GetRaceIndexByRaceNo(nRace);
            if (raceIndex >= 0)
            {
                var runnerIndex = GetRunnerIndex3ByID(raceIndex, nSelectionID);
                if (runnerIndex >= 0)
                {
                    result = Races[raceIndex].Runners[runnerIndex].FCIndex;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the rating from a race object the caller already holds. It returns 0 when the
        /// selection is not among its runners.
        /// </summary>
        private long GetRating(MonitoredRaces theRace, long nSelectionID)
        {
            var result = 0L;

            var runnerIndex = GetRunnerIndex3ByID(theRace, nSelectionID);
            if (runnerIndex >= 0)
            {
                result = theRace.Runners[runnerIndex].Rating;
            }

            return result;
        }

        /// <summary>
        /// Works like the MonitoredRaces overload, but first resolves the race number to a position
        /// in Races. A missing race, a missing runner and a rating of 0 all give 0.
        /// </summary>
        private long GetRating(int nRace, long nSelectionID)
        {
            var result = 0l;

            var raceIndex = GetRaceIndexByRaceNo(nRace);
            if (raceIndex >= 0)
            {
                var runnerIndex = GetRunnerIndex3ByID(raceIndex, nSelectionID);
                if (runnerIndex >= 0)
                {
                    result = Races[raceIndex].Runners[runnerIndex].Rating;
                }
            }

            return result;
        }

        /// <summary>
        /// Reverses UpdateZeroRatings by setting every entry equal to zeroValue back to 0, in
        /// place. With zeroValue 999, {999, 120} becomes {0, 120}.
        /// </summary>
        private void ResetZeroRatings(int zeroValue, ref long[] nMarketRatings)
        {
            for (int i = 0; i < nMarketRatings.Length; i++)
            {
                if (nMarketRatings[i] == zeroValue)
                {
                    nMarketRatings[i] = 0;
                }
            }
        }

        /// <summary>
        /// Replaces each 0 with zeroValue, in place. With zeroValue 999, {0, 120} becomes {999,
        /// 120}, and ResetZeroRatings turns it back.
        /// </summary>
        private void UpdateZeroRatings(int zeroValue, ref long[] nMarketRatings)
        {
            for (int i = 0; i < nMarketRatings.Length; i++)
            {
                if (nMarketRatings[i] == 0)
                {
                    nMarketRatings[i] = zeroValue;
                }
            }
        }

        /// <summary>
        /// Returns true when a bet on this market and selection may be placed. Linking switched off
        /// or an empty linked-tab list always allows it; otherwise the result is false once any
        /// linked tab already holds a bet on the same market and selection.
        /// </summary>
        private bool CheckLinkedBets(string marketID, long selectionID)
        {
            var result = true;

            if (!Parameters.LinkBets || Parameters.LinkedBets == null || Parameters.LinkedBets.Count == 0)
            {
                return result;
            }

            // Because result is part of the loop condition, the loop stops at the first linked tab
            // that holds the bet and skips the rest.
            for (int i = 0; result && i < Parameters.LinkedBets.Count; i++)
            {
                var tabNumber = Parameters.LinkedBets[i];
                result = !CheckBetExistsOnTab(tabNumber, marketID, selectionID);
            }

            return result;
        }

        /// <summary>
        /// Checks to see if a market has been used on any other tabs. If this is the case
        /// do not allow a bet to be placed on this one.
        /// </summary>
        private bool CheckLinkedRaces(string marketID)
        {
            // This check is switched on by LinkRaces but walks the same LinkedBets tab list as
            // CheckLinkedBets. No selection is passed, so CheckBetExistsOnTab counts any bet on
            // the market, and the loop stops at the first tab that has one.
            var result = true;

            if (!Parameters.LinkRaces || Parameters.LinkedBets == null || Parameters.LinkedBets.Count == 0)
            {
                return result;
            }

            for (int i = 0; result && i < Parameters.LinkedBets.Count; i++)
            {
                var tabNumber = Parameters.LinkedBets[i];
                result = !CheckBetExistsOnTab(tabNumber, marketID);
            }

            return result;
        }

        /// <summary>
        /// In sequential mode only the tab at the current sequence position may bet. It returns
        /// true when linking is off, sequential mode is off or the staking tab list is empty, so
        /// those setups never block a bet.
        /// </summary>
        private bool CheckSequentialTab(int tabNumber)
        {
            if (!Parameters.LinkBets && !Parameters.LinkRaces)
            {
                return true;
            }

            if (!Parameters.LinkSequential)
            {
                return true;
            }

            if (Parameters.LinkedTabsForStaking == null || Parameters.LinkedTabsForStaking.Count == 0)
            {
                return true;
            }

            // The position can run past the end of the list, so it is wrapped to 0 and written
            // back to the shared Parameters, which changes what later calls see. With tabs {3, 5,
            // 7} and position 3, the position becomes 0 and only tab 3 gets true.
            if (Parameters.LinkSeqIndex >= Parameters.LinkedTabsForStaking.Count)
            {
                Parameters.LinkSeqIndex = 0;
            }

            var nVal = Parameters.LinkedTabsForStaking[Parameters.LinkSeqIndex];

            return nVal == tabNumber;
        }

        /// <summary>
        /// Starting from the shared sequence position, finds a position whose tab's betting system
        /// has status Running, stepping past stopped tabs with GetNextSeqIndex. It gives 0 with no
        /// staking tab list, and returns the position unchanged when it equals this system's Tag.
        /// </summary>
        private int GetValidSequentialIndex()
        {
            if (Parameters.LinkedTabsForStaking == null)
            {
                return 0;
            }

            if (Parameters.LinkSeqIndex == (int)Tag)
            {
                return Parameters.LinkSeqIndex;
            }

            // LinkSeqIndex is used as an index straight away, so it must already be a valid
            // position in LinkedTabsForStaking; unlike CheckSequentialTab, this method does not
            // wrap it.
            int nSeqIndexResult = Parameters.LinkSeqIndex;
            bool bCheckRunning = true;

            int nFirstIndex = Parameters.LinkSeqIndex;
            int nStartIndex = nFirstIndex;
            // Entries of LinkedTabsForStaking are tab numbers, used directly as indices into
            // GlobalModule.bettingSystems.
            int nBSIndex = Parameters.LinkedTabsForStaking[nSeqIndexResult];

            while (bCheckRunning)
            {
                // A Running tab ends the search at its position. With tabs {4, 6, 8}, position 0
                // and tab 4 stopped, if GetNextSeqIndex gives 1 and tab 6 is running, the result
                // is 1.
                if (GlobalModule.bettingSystems[nBSIndex].Parameters.Status != (byte)BettingStatus.Running)
                {
                    nSeqIndexResult = GetNextSeqIndex(nSeqIndexResult);
                    if (nSeqIndexResult == nStartIndex || nSeqIndexResult == nFirstIndex)
                    {
                        bCheckRunning = false;
                    }
                    else
                    {
                        // nFirstIndex moves with each step, so the comparison above catches
                        // GetNextSeqIndex returning the same index, and nStartIndex ends the loop
                        // after one full cycle. The Tag test below can end it sooner.
                        nFirstIndex = nSeqIndexResult;
                        nBSIndex = Parameters.LinkedTabsForStaking[nSeqIndexResult];
                        // Track back to 'this' index - done it once round the loop!
                        if (nSeqIndexResult == (int)Tag)
                        {
                            bCheckRunning = false;
                        }
                    }
                }
                else
                {
                    bCheckRunning = false;
                }
            }

            // If the loop ends without finding a running tab, the result is the last position
            // reached, so the caller always gets a position and never a failure value.
            return nSeqIndexResult;
        }

        /// <summary>
        /// Looks up a bet by selection ID in a race's bet list, returning its position or -1. A
        /// null or empty list gives -1 without searching.
        /// </summary>
        private int GetBetIndex(List<RaceSelections> betList, long selectionID)
        {
            if (betList == null || betList.Count == 0)
            {
                return -1;
            }

            int nResult = -1;

            var i = 0;
            while (nResult < 1 && i < betList.Count)
            {
                if (betList[i].SelectionID == selectionID)
                {
                    nResult = i;
                }
                i++;
            }

            return nResult;
        }

        /// <summary>
        /// Finds the race with this market ID in another tab's betting system. The default
        /// selectionID of -1 means any bet on that race counts, while a real ID needs a bet on that
        /// selection. A market the tab is not monitoring gives false.
        /// </summary>
        private bool CheckBetExistsOnTab(int tabNumber, string marketID, long selectionID = -1)
        {
            var result = false;

            var raceIndex = GetRaceIndexByMarketID(tabNumber, marketID);
            if (raceIndex >= 0)
            {
                if (selectionID < 0)
                {
                    if (GlobalModule.bettingSystems[tabNumber].Races[raceIndex].Bets.Count > 0)
                    {
                        result = true;
                    }
                }
                else
                {
                    if (GetBetIndex(GlobalModule.bettingSystems[tabNumber].Races[raceIndex].Bets, selectionID) >= 0)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Checks the race class against the allowed UK classes. Races with Country above 1, and
        /// the "|ALL|" setting, pass without a lookup and leave nClass at 0.
        /// </summary>
        private bool CheckRaceClass(int nRace, out int nClass)
        {
            nClass = 0;

            if (GlobalModule.TodaysBetfairRaces[nRace].Country > 1) return true;

            if (Criteria.Horses.UKRaceClasses == "|ALL|") return true;

            nClass = FindRaceClass(nRace);
            // A class that can't be found comes back as 0 and rejects the race here, whereas
            // IsValidClass on its own accepts classes of 0 or below.
            if (nClass == 0)
            {
                return false;
            }

            return IsValidClass(nClass);
        }

        private bool IsValidClass(int nClass)
        {
            var result = false;

            if (Criteria.Horses.UKRaceClasses == "|ALL|") return true;

            if (nClass <= 0) return true;

            // UKRaceClasses holds class numbers between pipes, and wrapping the class in pipes
            // stops 1 from matching inside 12. With "|1|2|4|", class 2 gives "|2|" and passes,
            // while class 3 fails.
            var nValue = $"|{nClass}|";
            if (Criteria.Horses.UKRaceClasses.Contains(nValue))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Looks up the race's SLRaceID key in the sorted race data list and reads its Class. It
        /// gives 0 when the list is not loaded or holds no entry for the race.
        /// </summary>
        private int FindRaceClass(int nRace)
        {
            var result = 0;

            if (GlobalModule.slistRaceData == null)
            {
                return result;
            }

            var raceID = GlobalModule.TodaysBetfairRaces[nRace].SLRaceID;
            var raceDataIndex = GlobalModule.slistRaceData.IndexOfKey(raceID);
            if (raceDataIndex >= 0)
            {
                result = ((RaceData)GlobalModule.slistRaceData.GetByIndex(raceDataIndex)).Class;
            }

            return result;
        }

        /// <summary>
        /// Recomputes CourseType for every race in today's list, passing each race's position to
        /// Utils.FindRaceCourseType. A null or empty list leaves it with nothing to do.
        /// </summary>
        private void UpdateCourseTypes()
        {
            if (GlobalModule.TodaysBetfairRaces == null || GlobalModule.TodaysBetfairRaces.Count == 0)
            {
                return;
            }

            // We will update all the race data.
            for (int i = 0; i < GlobalModule.TodaysBetfairRaces.Count; i++)
            {
                GlobalModule.TodaysBetfairRaces[i].CourseType = Utils.FindRaceCourseType(i);
            }
        }

        /// <summary>
        /// Copies newly computed ranks onto the monitored race's runners. The three arrays are
        /// parallel: nRank[i] and nLastRank[i] belong to runner nMarketRunnerIDs[i], so both must
        /// be at least as long as the ID array.
        /// </summary>
        private void UpdateCurrentRank(MonitoredRaces theRace, long[] nMarketRunnerIDs, int[] nRank, int[] nLastRank)
        {
            if (theRace == null || theRace.Runners == null || theRace.Runners.Count == 0)
            {
                return;
            }

            int index;
            for (int i = 0; i < nMarketRunnerIDs.Length; i++)
            {
                // Market IDs with no matching runner are skipped rather than treated as errors.
                index = GetRunnerIndex3ByID(theRace, nMarketRunnerIDs[i]);
                if (index >= 0)
                {
                    // Non-runners get rank 99 and last rank 0, whatever the passed arrays hold for
                    // them.
                    if (theRace.Runners[index].NonRunner)
                    {
                        theRace.Runners[index].CurrentRank = 99;
                        theRace.Runners[index].CurrentLastRank = 0;
                    }
                    else
                    {
                        theRace.Runners[index].CurrentRank = nRank[i];
                        theRace.Runners[index].CurrentLastRank = nLastRank[i];
                    }
                }
            }
        }

        /// <summary>
        /// Maps gender code 1 to "M" and 2 to "F"; any other value, including 0, gives "M/F".
        /// </summary>
        private string GetGenderString(int nGender)
        {
            string sGender;

            switch (nGender)
            {
                case 1:
                    sGender = "M";
                    break;

                case 2:
                    sGender = "F";
                    break;

                default:
                    sGender = "M/F";
                    break;
            }

            return sGender;
        }

        /// <summary>
        /// Tests one character of a runner's short form against the allowed finishing positions.
        /// nLastRaceIndex counts back from the end, with 1 as the final character, so for "1234" a
        /// value of 1 picks "4" and 2 picks "3".
        /// </summary>
        private bool CheckForm(string sForm, int nLastRaceIndex, string sAllowablePositions)
        {
            var result = false;

            var shortForm = TelteDex.Utils.GetShortName(sForm);
            if (!Utils.IsBlank(shortForm))
            {
                // Check last run.
                var n = shortForm.Length - nLastRaceIndex;
                if (n >= 0)
                {
                    var s = shortForm.Substring(n, 1);
                    result = IsAllowableFinPos(s, sAllowablePositions);
                }
                else if (sAllowablePositions.Contains("||"))
                {
                    result = true;
                }
            }
            else
            {
                // Empty form is rejected when the exclude-no-form box is checked; otherwise it
                // passes only under the same empty-entry rule.
                if (!chkExcludeNoForm.Checked)
                {
                    if (sAllowablePositions.Contains("||"))
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Applies the horse flag filter only when bSelection is already true, and FLAGS_ALL
        /// accepts every runner. Flags are read from the horse data at nHorseIndex. Each rejection
        /// writes a reason to the runner's Commentary and, when debug logging is on, to the debug
        /// log.
        /// </summary>
        private bool CheckHorseFlags(int nRace, MonitoredRaces theRace, int nHorseIndex, string sBetfairRacesSelectionName, bool bSelection, int nRunnerIndex)
        {
            if (bSelection)
            {
                if (Criteria.Horses.Flags == (int)FLAGSTYPE.FLAGS_ALL)
                {
                    return true;
                }

                // Now check the horse flags.
                var nFlags = ((HorseData)GlobalModule.slistHorseData.GetByIndex(nHorseIndex)).FlagValue;

                var horseData = (HorseData)GlobalModule.slistHorseData.GetByIndex(nHorseIndex);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"{nRace}: {sBetfairRacesSelectionName} - HorseIndexName: {horseData.ShortName} - RunnerName: {theRace.Runners[nRunnerIndex].ShortName}");
                }

                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"{nRace}: {sBetfairRacesSelectionName} - Flags ({GetFlagsString(nFlags)})");
                }

                // Under the equals rule the runner's flags must equal the criteria exactly, and a
                // runner with no flags is rejected even when NegateFlags is set. Negation turns an
                // exact match into a rejection and a mismatch into an acceptance.
                if (Criteria.Horses.FlagsType == (int)FLAGSRULE.FLAGS_RULE_EQUALS)
                {
                    if (nFlags == (int)FLAGSTYPE.FLAGS_NONE)
                    {
                        bSelection = false;

                        theRace.Runners[nRunnerIndex].Commentary =
                            $"{sBetfairRacesSelectionName} - Flags ({GetFlagsString(nFlags)}) - Specified: {GetFlagsString(Criteria.Horses.Flags)} - Exact match required";
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                        }
                    }
                    else
                    {
                        if (nFlags == Criteria.Horses.Flags)
                        {
                            if (Criteria.Horses.NegateFlags)
                            {
                                bSelection = false;

                                theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Flags ({GetFlagsString(nFlags)}) - Specified: {GetFlagsString(Criteria.Horses.Flags)} - Exact match negated";
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                                }
                            }
                        }
                        else
                        {
                            if (!Criteria.Horses.NegateFlags)
                            {
                                bSelection = false;

                                theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Flags ({GetFlagsString(nFlags)}) - Specified: {GetFlagsString(Criteria.Horses.Flags)} - No match detected";
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Under the containing rule, any one of the five flags set in both the
                    // criteria and the runner is enough. A runner with no flags is rejected
                    // whatever the negation setting.
                    if (nFlags == (int)FLAGSTYPE.FLAGS_NONE)
                    {
                        bSelection = false;

                        theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Flags ({GetFlagsString(nFlags)}) - Specified: {GetFlagsString(Criteria.Horses.Flags)} - No match detected";
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                        }
                    }
                    else
                    {
                        // Each test needs the flag set in both the criteria and the runner.
                        // Criteria of C with BF and a runner with C alone make c2 true, so the
                        // runner is selected.
                        var c1 =
                            ((Criteria.Horses.Flags & (int)FLAGSTYPE.FLAGS_NONF) == (int)FLAGSTYPE.FLAGS_NONF &&
                             (nFlags & (int)FLAGSTYPE.FLAGS_NONF) == (int)FLAGSTYPE.FLAGS_NONF);
                        var c2 = ((Criteria.Horses.Flags & (int)FLAGSTYPE.FLAGS_C) == (int)FLAGSTYPE.FLAGS_C && (nFlags & (int)FLAGSTYPE.FLAGS_C) == (int)FLAGSTYPE.FLAGS_C);
                        var c3 = ((Criteria.Horses.Flags & (int)FLAGSTYPE.FLAGS_D) == (int)FLAGSTYPE.FLAGS_D && (nFlags & (int)FLAGSTYPE.FLAGS_D) == (int)FLAGSTYPE.FLAGS_D);
                        var c4 =
                            ((Criteria.Horses.Flags & (int)FLAGSTYPE.FLAGS_CD) == (int)FLAGSTYPE.FLAGS_CD &&
                             (nFlags & (int)FLAGSTYPE.FLAGS_CD) == (int)FLAGSTYPE.FLAGS_CD);
                        var c5 = ((Criteria.Horses.Flags & (int)FLAGSTYPE.FLAGS_BF) == (int)FLAGSTYPE.FLAGS_BF && (nFlags & (int)FLAGSTYPE.FLAGS_BF) == (int)FLAGSTYPE.FLAGS_BF);

                        // 09/04/2013 - User can specify CD or C and D.
                        if ((Criteria.Horses.Flags & (int)FLAGSTYPE.FLAGS_C_and_D) == (int)FLAGSTYPE.FLAGS_C_and_D)
                        {
                            // When C and D is requested, these results replace the single-flag
                            // tests: c2 and c3 are true only when the runner has both C and D. A
                            // runner with C alone then no longer matches through c2, even if C
                            // itself was requested.
                            if ((nFlags & (int)FLAGSTYPE.FLAGS_C) == (int)FLAGSTYPE.FLAGS_C && (nFlags & (int)FLAGSTYPE.FLAGS_D) == (int)FLAGSTYPE.FLAGS_D)
                            {
                                c2 = true;
                                c3 = true;
                            }
                            else
                            {
                                c2 = false;
                                c3 = false;
                            }
                        }
                        bSelection = c1 || c2 || c3 || c4 || c5;

                        if (bSelection)
                        {
                            if (Criteria.Horses.NegateFlags)
                            {
                                bSelection = false;

                                theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Flags ({GetFlagsString(nFlags)}) - Specified: {GetFlagsString(Criteria.Horses.Flags)} - Containing match negated";
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                                }
                            }
                        }
                        else
                        {
                            // When nothing matched and negation is off, the runner stays rejected
                            // with a commentary. With negation on, the absence of a match is
                            // wanted, so the runner is accepted.
                            if (!Criteria.Horses.NegateFlags)
                            {
                                theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Flags ({GetFlagsString(nFlags)}) - Specified: {GetFlagsString(Criteria.Horses.Flags)} - No match detected";
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                                }
                            }
                            else
                            {
                                bSelection = true;
                            }
                        }
                    }
                }
            }

            return bSelection;
        }

        /// <summary>
        /// Builds labels in a fixed order, separated by commas: No Flags, C, D, CD, BF, C and D.
        /// The empty-string test keeps the first label free of a leading comma, so C with BF gives
        /// "C,BF".
        /// </summary>
        private string GetFlagsString(int nFlags)
        {
            string sResult = string.Empty;
            if ((nFlags & (int)FLAGSTYPE.FLAGS_NONF) == (int)FLAGSTYPE.FLAGS_NONF)
            {
                if (sResult == string.Empty)
                {
                    sResult = "No Flags";
                }
                else
                {
                    sResult += ",No Flags";
                }
            }

            if ((nFlags & (int)FLAGSTYPE.FLAGS_C) == (int)FLAGSTYPE.FLAGS_C)
            {
                if (sResult == string.Empty)
                {
                    sResult = "C";
                }
                else
                {
                    sResult += ",C";
                }
            }

            if ((nFlags & (int)FLAGSTYPE.FLAGS_D) == (int)FLAGSTYPE.FLAGS_D)
            {
                if (sResult == string.Empty)
                {
                    sResult = "D";
                }
                else
                {
                    sResult += ",D";
                }
            }

            if ((nFlags & (int)FLAGSTYPE.FLAGS_CD) == (int)FLAGSTYPE.FLAGS_CD)
            {
                if (sResult == string.Empty)
                {
                    sResult = "CD";
                }
                else
                {
                    sResult += ",CD";
                }
            }

            if ((nFlags & (int)FLAGSTYPE.FLAGS_BF) == (int)FLAGSTYPE.FLAGS_BF)
            {
                if (sResult == string.Empty)
                {
                    sResult = "BF";
                }
                else
                {
                    sResult += ",BF";
                }
            }

            if ((nFlags & (int)FLAGSTYPE.FLAGS_C_and_D) == (int)FLAGSTYPE.FLAGS_C_and_D)
            {
                if (sResult == string.Empty)
                {
                    sResult = "C and D";
                }
                else
                {
                    sResult += ",C and D";
                }
            }

            return sResult;
        }

        /// <summary>
        /// Rejects a runner whose odds have fallen below forecast by more than MaxFCNegMvt.
        /// Movement is current odds minus forecast odds, in points or as a percentage of forecast
        /// depending on FCMvtType. A limit within ±0.01 counts as unset and skips the check.
        /// </summary>
        private bool CheckHorseMaxFCNegMvt(int nRace, MonitoredRaces theRace, string sBetfairRacesSelectionName, bool bSelection, int nRunnerIndex, double dOdds,
            double dTheFCOdds)
        {
            if (bSelection)
            {
                if (Criteria.Horses.FCMvtType == (int)FCMvtType.FCMVT_PERCENT)
                {
                    // In percent mode, 1 is subtracted from both prices first, and from the
                    // forecast only when it is above 1. Odds 3.0 against a forecast of 5.0 become
                    // 2 and 4, giving (2 - 4) / 4 * 100 = -50, which is flipped to 50 below; a
                    // limit of 40 rejects the runner.
                    dOdds--;
                    if (dTheFCOdds > 1)
                    {
                        dTheFCOdds--;
                    }

                    // A forecast of 0 gives movement 0 instead of a division by zero.
                    var mvt = dTheFCOdds == 0 ? 0 : Math.Round((dOdds - dTheFCOdds) / dTheFCOdds * 100, 2);

                    if (!(Criteria.Horses.MaxFCNegMvt > -0.01 && Criteria.Horses.MaxFCNegMvt < 0.01))
                    {
                        // Positive movement rejects the runner here only when both MinFCPosMvt and
                        // MaxFCPosMvt are unset.
                        if (mvt > 0)
                        {
                            // Max FC Neg mvt is > 0 and there haven't been any limits set for positive mvt.
                            if (Criteria.Horses.MinFCPosMvt > -0.01 && Criteria.Horses.MinFCPosMvt < 0.01 && Criteria.Horses.MaxFCPosMvt > -0.01 && Criteria.Horses.MaxFCPosMvt < 0.01)
                            {
                                bSelection = false;

                                theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Positive movement against FC odds detected. Mvt:{mvt:F2}%";
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                                }
                            }
                        }
                        else
                        {
                            mvt = -1 * mvt;
                            if (mvt > Criteria.Horses.MaxFCNegMvt)
                            {
                                bSelection = false;

                                theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Movement against FC odds too great. Mvt:{mvt:F2}% Max Limit:{Criteria.Horses.MaxFCNegMvt:F2}%";
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                                }
                            }
                        }
                    }
                }
                else
                {
                    // In points mode the movement is the raw difference: odds 6.0 against a
                    // forecast of 8.0 give -2, which is checked as 2 against the limit.
                    var mvt = dTheFCOdds == 0 ? 0 : dOdds - dTheFCOdds;

                    if (!(Criteria.Horses.MaxFCNegMvt > -0.01 && Criteria.Horses.MaxFCNegMvt < 0.01))
                    {
                        if (mvt > 0)
                        {
                            // Max FC Neg mvt is > 0 and there haven't been any limits set for positive mvt.
                            if (Criteria.Horses.MinFCPosMvt > -0.01 && Criteria.Horses.MinFCPosMvt < 0.01 && Criteria.Horses.MaxFCPosMvt > -0.01 && Criteria.Horses.MaxFCPosMvt < 0.01)
                            {
                                bSelection = false;

                                theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Positive movement against FC odds detected. Mvt:{mvt:F2}";
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                                }
                            }
                        }
                        else
                        {
                            mvt = -1 * mvt;
                            if (mvt > Criteria.Horses.MaxFCNegMvt)
                            {
                                bSelection = false;

                                theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Movement against FC odds too great. Mvt:{mvt:F2} Max Limit:{Criteria.Horses.MaxFCNegMvt:F2}";
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                                }
                            }
                        }
                    }
                }
            }

            return bSelection;
        }

        /// <summary>
        /// Works like CheckHorseMaxFCNegMvt but sets a floor: a fall against forecast must reach at
        /// least MinFCNegMvt. It uses the same price adjustment, the same unset-limit rule and the
        /// same handling of positive movement.
        /// </summary>
        private bool CheckHorseMinFCNegMvt(int nRace, MonitoredRaces theRace, string sBetfairRacesSelectionName, bool bSelection, int nRunnerIndex, double dOdds, double dTheFCOdds)
        {
            if (bSelection)
            {
                if (Criteria.Horses.FCMvtType == (int)FCMvtType.FCMVT_PERCENT)
                {
                    dOdds--;
                    if (dTheFCOdds > 1)
                    {
                        dTheFCOdds--;
                    }

                    // Odds 4.5 against a forecast of 5.0 become 3.5 and 4, giving -12.5, checked
                    // as 12.5; a limit of 20 rejects. Movement 0, including from a forecast of 0,
                    // goes to the negative branch and fails any minimum above 0.
                    var mvt = dTheFCOdds == 0 ? 0 : Math.Round((dOdds - dTheFCOdds) / dTheFCOdds * 100, 2);

                    if (!(Criteria.Horses.MinFCNegMvt > -0.01 && Criteria.Horses.MinFCNegMvt < 0.01))
                    {
                        if (mvt > 0)
                        {
                            // Min FC Neg mvt is > 0 and there haven't been any limits set for positive mvt.
                            if (Criteria.Horses.MinFCPosMvt > -0.01 && Criteria.Horses.MinFCPosMvt < 0.01 && Criteria.Horses.MaxFCPosMvt > -0.01 &&
                                Criteria.Horses.MaxFCPosMvt < 0.01)
                            {
                                bSelection = false;

                                theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Positive movement against FC odds detected. Mvt:{mvt:F2}%";
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                                }
                            }
                        }
                        else
                        {
                            mvt = -1 * mvt;
                            if (mvt < Criteria.Horses.MinFCNegMvt)
                            {
                                bSelection = false;

                                theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Movement against FC odds too little. Mvt:{mvt:F2}% Min Limit:{Criteria.Horses.MinFCNegMvt:F2}%";
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                                }
                            }
                        }
                    }
                }
                else
                {
                    // In points mode, odds 4.5 against a forecast of 5.0 give -0.5, checked as
                    // 0.5; a minimum of 1 rejects.
                    var mvt = dTheFCOdds == 0 ? 0 : dOdds - dTheFCOdds;

                    if (!(Criteria.Horses.MinFCNegMvt > -0.01 && Criteria.Horses.MinFCNegMvt < 0.01))
                    {
                        if (mvt > 0)
                        {
                            // Min FC Neg mvt is > 0 and there haven't been any limits set for positive mvt.
                            if (Criteria.Horses.MinFCPosMvt > -0.01 && Criteria.Horses.MinFCPosMvt < 0.01 && Criteria.Horses.MaxFCPosMvt > -0.01 && Criteria.Horses.MaxFCPosMvt < 0.01)
                            {
                                bSelection = false;

                                theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Positive movement against FC odds detected. Mvt:{mvt:F2}";
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                                }
                            }
                        }
                        else
                        {
                            mvt = -1 * mvt;
                            if (mvt < Criteria.Horses.MinFCNegMvt)
                            {
                                bSelection = false;

                                theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Movement against FC odds too little. Mvt:{mvt:F2} Min Limit:{Criteria.Horses.MinFCNegMvt:F2}";
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                                }
                            }
                        }
                    }
                }
            }

            return bSelection;
        }

        /// <summary>
        /// Rejects a runner whose odds have risen above forecast by more than MaxFCPosMvt. Negative
        /// movement is rejected here only when both negative limits are unset.
        /// </summary>
        private bool CheckHorseMaxFCPosMvt(int nRace, MonitoredRaces theRace, string sBetfairRacesSelectionName, bool bSelection, int nRunnerIndex, double dOdds,
            double dTheFCOdds)
        {
            if (bSelection)
            {
                if (Criteria.Horses.FCMvtType == (int)FCMvtType.FCMVT_PERCENT)
                {
                    dOdds--;
                    if (dTheFCOdds > 1)
                    {
                        dTheFCOdds--;
                    }

                    // Odds 7.0 against a forecast of 5.0 become 6 and 4, giving (6 - 4) / 4 * 100
                    // = 50; a limit of 30 rejects. Movement 0 goes to the limit test and passes
                    // any limit above 0.
                    var mvt = dTheFCOdds == 0 ? 0 : Math.Round((dOdds - dTheFCOdds) / dTheFCOdds * 100, 2);

                    if (!(Criteria.Horses.MaxFCPosMvt > -0.01 && Criteria.Horses.MaxFCPosMvt < 0.01))
                    {
                        if (mvt < 0)
                        {
                            if (Criteria.Horses.MinFCNegMvt > -0.01 && Criteria.Horses.MinFCNegMvt < 0.01 && Criteria.Horses.MaxFCNegMvt > -0.01 && Criteria.Horses.MaxFCNegMvt < 0.01)
                            {
                                // If we do have a negative mvt we do not want to catch it when we are checking for a positive mvt
                                bSelection = false;

                                theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Negative movement against FC odds detected. Mvt:-{mvt:F2}%";

                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                                }
                            }
                        }
                        else if (mvt > Criteria.Horses.MaxFCPosMvt)
                        {
                            bSelection = false;

                            theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Movement against FC odds too great. Mvt:{mvt:F2}% Max Limit:{Criteria.Horses.MaxFCPosMvt:F2}%";
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                            }
                        }
                    }
                }
                else
                {
                    // In points mode, odds 7.0 against a forecast of 5.0 give 2, which a limit of
                    // 1.5 rejects.
                    var mvt = dTheFCOdds == 0 ? 0 : dOdds - dTheFCOdds;

                    if (!(Criteria.Horses.MaxFCPosMvt > -0.01 && Criteria.Horses.MaxFCPosMvt < 0.01))
                    {
                        if (mvt < 0)
                        {
                            if (Criteria.Horses.MinFCNegMvt > -0.01 && Criteria.Horses.MinFCNegMvt < 0.01 && Criteria.Horses.MaxFCNegMvt > -0.01 && Criteria.Horses.MaxFCNegMvt < 0.01)
                            {
                                // If we do have a negative mvt we do not want to catch it when we are checking for a positive mvt
                                bSelection = false;

                                theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Negative movement against FC odds detected. Mvt:-{mvt:F2}";
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                                }
                            }
                        }
                        else if (mvt > Criteria.Horses.MaxFCPosMvt)
                        {
                            bSelection = false;

                            theRace.Runners[nRunnerIndex].Commentary = $"{sBetfairRacesSelectionName} - Movement against FC odds too great. Mvt:{mvt:F2} Max Limit:{Criteria.Horses.MaxFCPosMvt:F2}";
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[nRunnerIndex].Commentary}");
                            }
                        }
                    }
                }
            }

            return bSelection;
        }
    }
}

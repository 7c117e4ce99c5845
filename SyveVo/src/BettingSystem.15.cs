/*
 * Ranks runners, builds selection strings and lines up parallel per-runner arrays for the betting
 * system control. RankByOdds sorts odds ascending and carries runner IDs along with them. The
 * SetRankingValueBy methods then walk an already sorted array and give 1-based ranks, with ties
 * sharing a rank. ReorderArrayUsingSelectionID puts other per-runner arrays into a target order by
 * selection ID, so that each index refers to the same runner. The sequence helpers read the shared
 * Parameters and GlobalModule.bettingSystems state to move linked tabs through a staking sequence.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using TBEInterfaces;
using PelmeLin;
using MIVEFEN.Data;

using BitFactory.Logging;

namespace SyveVo
{

    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        #region Global Variables

        #region Debug

        /// <summary>
        /// Log target that NRSinceSnap1 writes to through Utils.LogDebug when
        /// GlobalModule.LogErrors is set.
        /// </summary>
        public AsyncLogger DebugLog;
        #endregion
        #endregion

        #region Calc the Bets
        /// <summary>
        /// Counts the pipe-separated entries built by AddSelection, for example "12_1|34_1" gives
        /// 2. Blank input gives 0. Trim removes only surrounding whitespace, so a stray trailing
        /// pipe still counts as an extra empty entry.
        /// </summary>
        private int GetSelectionCount(string selectionIDs)
        {
            if (Utils.IsBlank(selectionIDs))
            {
                return 0;
            }

            return (selectionIDs.Trim().Split('|').Length);
        }

        /// <summary>
        /// Appends "id_split" to the pipe-separated list and also returns the updated list. When
        /// bSplitJF is false the split is forced to 1. For example, "" plus id 123 with split 2
        /// gives "123_2", and then id 456 gives "123_2|456_2". When nMaxBets is 1, the first
        /// selection is kept and later ones are silently dropped.
        /// </summary>
        private static string AddSelection(long nSelectionID, int nMaxBets, bool bSplitJF, int nSplit, ref string selectionIDs)
        {
            if (!bSplitJF)
            {
                nSplit = 1;
            }

            if (selectionIDs == string.Empty)
            {
                selectionIDs = string.Format("{0}_{1}", nSelectionID, nSplit);
            }
            else if (nMaxBets != 1)
            {
                selectionIDs = string.Format("{0}|{1}", selectionIDs, string.Format("{0}_{1}", nSelectionID, nSplit));
            }

            return selectionIDs;
        }

        /// <summary>
        /// Fills dMatchedPercentages with each runner's share of dTotalMatched. For example, 250 of
        /// 1000 gives 25.0. The loop runs over the race's runner count, so both arrays must be at
        /// least that long.
        /// </summary>
        private void GetMatchedPercentages(int nRace, double dTotalMatched, double[] dMatchedAmounts, double[] dMatchedPercentages)
        {
            for (int rnr = 0; rnr < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length; rnr++)
            {
                dMatchedPercentages[rnr] = (dMatchedAmounts[rnr] / dTotalMatched * 100.0);
            }
        }

        /// <summary>
        /// Copies the odds and IDs, then sorts them together. Array.Sort(keys, items) sorts the
        /// odds ascending and moves each ID with its odds. For example, odds [4.0, 2.5] with IDs
        /// [7, 3] become [2.5, 4.0] and [3, 7]. Callers should pass target arrays at least as long
        /// as the sources.
        /// </summary>
        private void RankByOdds(double[] dUnrankedOdds, int[] nUnrankedIDs, double[] dRankedOdds, int[] nRankedIDs)
        {
            if (dRankedOdds == null)
            {
                dRankedOdds = new double[dUnrankedOdds.Length];
            }
            if (nRankedIDs == null)
            {
                nRankedIDs = new int[nUnrankedIDs.Length];
            }

            for (int rnr = 0; rnr < dUnrankedOdds.Length; rnr++)
            {
                dRankedOdds[rnr] = dUnrankedOdds[rnr];
            }

            for (int rnr = 0; rnr < nUnrankedIDs.Length; rnr++)
            {
                nRankedIDs[rnr] = nUnrankedIDs[rnr];
            }

            Array.Sort(dRankedOdds, nRankedIDs);
        }

        /// <summary>
        /// Expects odds sorted ascending, as RankByOdds produces. Equal odds share a rank. With
        /// bAllowJoint the next rank is one higher; otherwise it skips by the size of the tie. For
        /// example, [2.0, 3.0, 3.0, 5.0] gives 1,2,2,3 when joint and 1,2,2,4 otherwise.
        /// </summary>
        private void SetRankingValueByOdds(bool bAllowJoint, double[] dRankOdds, ref int[] nRank )
        {
            nRank = new int[dRankOdds.Length];

            // Starts below any real price, so the first entry always opens rank 1.
            double dLastOdds = -1;

            int nLastRank = 0;
            int nDiff = 1;

            for (int jdx = 0; jdx < dRankOdds.Length; jdx++)
            {
                // An entry lower than the previous one matches neither branch and keeps the
                // default rank 0, so unsorted input leaves gaps.
                if (dRankOdds[jdx] > dLastOdds)
                {
                    if (bAllowJoint)
                    {
                        nLastRank++;
                    }
                    else
                    {
                        nLastRank+=nDiff;
                    }
                    nDiff = 1;
                    nRank[jdx] = nLastRank;
                    dLastOdds = dRankOdds[jdx];
                }
                else if (dRankOdds[jdx] == dLastOdds)
                {
                    nRank[jdx] = nLastRank;
                    // Counts how many runners share this rank, so that non-joint mode can skip
                    // that many places on the next higher price.
                    nDiff++;
                }
            }
        }

        /// <summary>
        /// Same ranking as SetRankingValueByOdds, except that non-runners, and any index past the
        /// status array, get rank 0. Those entries do not change dLastOdds or the tie count, so the
        /// runners around them are ranked as if they were absent. For example, with odds [2, 3, 4]
        /// and the middle runner out, the ranks are 1,0,2.
        /// </summary>
        private void SetRankingValueByOdds2(bool bAllowJoint, double[] dRankOdds, bool[] bNonRunnerStatus, ref int[] nRank)
        {
            nRank = new int[dRankOdds.Length];

            double dLastOdds = -1;

            int nLastRank = 0;
            int nDiff = 1;

            for (int jdx = 0; jdx < dRankOdds.Length; jdx++)
            {
                if (jdx >= bNonRunnerStatus.Length)
                {
                    nRank[jdx] = 0;
                }
                else if (bNonRunnerStatus[jdx])
                {
                    nRank[jdx] = 0;
                }
                else if (dRankOdds[jdx] > dLastOdds)
                {
                    if (bAllowJoint)
                    {
                        nLastRank++;
                    }
                    else
                    {
                        nLastRank+=nDiff;
                    }
                    nDiff = 1;
                    nRank[jdx] = nLastRank;
                    dLastOdds = dRankOdds[jdx];
                }
                else if (dRankOdds[jdx] == dLastOdds)
                {
                    nRank[jdx] = nLastRank;
                    nDiff++;
                }
            }
        }

        /// <summary>
        /// Takes the rank from the first character of each name, for example "3. Name" gives 3. A
        /// non-digit first character, an empty string or a null entry raises an exception inside
        /// Substring or Convert, which the catch turns into 0.
        /// </summary>
        private void SetRankingValueByTrap(string[] sNamesWithTraps, ref int[] nRank)
        {
            nRank = new int[sNamesWithTraps.Length];

            int nTrap = 0;

            for (int jdx = 0; jdx < sNamesWithTraps.Length; jdx++)
            {
                try
                {
                    nTrap = Convert.ToInt32(sNamesWithTraps[jdx].Substring(0, 1));
                }
                catch
                {
                    nTrap = 0;
                }

                nRank[jdx] = nTrap;
            }
        }


        /// <summary>
        /// Ranks amounts sorted descending, so that the largest matched amount gets rank 1. The tie
        /// handling is the same as for odds. For example, [500, 300, 300, 100] gives 1,2,2,3 when
        /// joint and 1,2,2,4 otherwise.
        /// </summary>
        private void SetRankingValueByMatchedAmount(bool bAllowJoint, double[] dMatchedAmounts, ref int[] nRank)
        {
            nRank = new int[dMatchedAmounts.Length];

            // Sentinel above any expected amount. Any amount at or above it matches neither branch
            // and keeps rank 0.
            double dLastAmount = 100000000000;

            int nLastRank = 0;
            int nDiff = 1;

            for (int jdx = 0; jdx < dMatchedAmounts.Length; jdx++)
            {
                if (dMatchedAmounts[jdx] < dLastAmount)
                {
                    if (bAllowJoint)
                    {
                        nLastRank++;
                    }
                    else
                    {
                        nLastRank+=nDiff;
                    }
                    nDiff = 1;
                    nRank[jdx] = nLastRank;
                    dLastAmount = dMatchedAmounts[jdx];
                }
                else if (dMatchedAmounts[jdx] == dLastAmount)
                {
                    nRank[jdx] = nLastRank;
                    nDiff++;
                }
            }
        }


        /// <summary>
        /// Ranks ratings sorted in the direction given by highToLow. A rating of 0 always gets rank
        /// 0 and is skipped without touching the last rating or the tie count. For example, high to
        /// low [90, 0, 80, 80] gives 1,0,2,2 when joint.
        /// </summary>
        private void SetRankingValueByRating(bool bAllowJoint, bool highToLow, long [] nRatings, ref int[] nRank)
        {
            nRank = new int[nRatings.Length];

            if (!highToLow)
            {
                // Starts at 0, so the first positive rating opens rank 1. Negative ratings are
                // neither greater than nor equal to it, so they keep rank 0.
                long dLastRating = 0;
                int nLastRank = 0;
                int nDiff = 1;

                for (int jdx = 0; jdx < nRatings.Length; jdx++)
                {
                    if (nRatings[jdx] == 0)
                    {
                        nRank[jdx] = 0;
                    }
                    else if (nRatings[jdx] > dLastRating)
                    {
                        if (bAllowJoint)
                        {
                            nLastRank++;
                        }
                        else
                        {
                            nLastRank+=nDiff;
                        }
                        nDiff = 1;
                        nRank[jdx] = nLastRank;
                        dLastRating = nRatings[jdx];
                    }
                    else if (nRatings[jdx] == dLastRating)
                    {
                        nRank[jdx] = nLastRank;
                        nDiff++;
                    }
                }
            }
            else
            {
                // high to low
                long dLastRating = long.MaxValue;

                int nLastRank = 0;
                int nDiff = 1;

                for (int jdx = 0; jdx < nRatings.Length; jdx++)
                {
                    if (nRatings[jdx] == 0)
                    {
                        nRank[jdx] = 0;
                    }
                    else if (nRatings[jdx] < dLastRating)
                    {
                        if (bAllowJoint)
                        {
                            nLastRank++;
                        }
                        else
                        {
                            nLastRank += nDiff;
                        }
                        nDiff = 1;
                        nRank[jdx] = nLastRank;
                        dLastRating = nRatings[jdx];
                    }
                    else if (nRatings[jdx] == dLastRating)
                    {
                        nRank[jdx] = nLastRank;
                        nDiff++;
                    }
                }
            }
        }

        /// <summary>
        /// Ranks indices sorted ascending, starting below 0 so that index 0 can open rank 1. For
        /// example, [0, 2, 2, 5] gives 1,2,2,3 when joint and 1,2,2,4 otherwise.
        /// </summary>
        private void SetRankingValueByIndex(bool bAllowJoint, int[] nIndices, ref int[] nRank)
        {
            nRank = new int[nIndices.Length];

            int nLastIndex = -1;

            int nLastRank = 0;

            int nDiff = 1;

            for (int jdx = 0; jdx < nIndices.Length; jdx++)
            {
                if (nIndices[jdx] > nLastIndex)
                {
                    if (bAllowJoint)
                    {
                        nLastRank++;
                    }
                    else
                    {
                        nLastRank+=nDiff;
                    }

                    nDiff = 1;
                    nRank[jdx] = nLastRank;
                    nLastIndex = nIndices[jdx];
                }
                else if (nIndices[jdx] == nLastIndex)
                {
                    nRank[jdx] = nLastRank;
                    nDiff++;
                }
            }
        }
        #endregion

        /// <summary>
        /// Gives ranks counted from the other end by walking backwards. It expects nRank to ascend
        /// along the array, as the ranking methods above produce. Non-runners and indices past the
        /// status array get 0. For example, ranks [1,2,2,3] become [3,2,2,1] when joint and
        /// [4,2,2,1] otherwise.
        /// </summary>
        private void SetReverseRankingValue(int [] nRank, bool[] bNonRunnerStatus, bool bAllowJoint, ref int[] nLastRank)
        {
            nLastRank = new int[nRank.Length];

            // Starting score. Only ranks below 100 can open a new reverse rank; ranks of 100 or
            // more keep 0.
            int nLastScore = 100;

            int nLast = 0;
            int nDiff = 1;

            for (int jdx = nRank.Length - 1; jdx >= 0 ; jdx--)
            {
                if (jdx >= bNonRunnerStatus.Length)
                {
                    nLastRank[jdx] = 0;
                }
                else if (bNonRunnerStatus[jdx])
                {
                    nLastRank[jdx] = 0;
                }
                else if (nRank[jdx] < nLastScore)
                {
                    if (bAllowJoint)
                    {
                        nLast++;
                    }
                    else
                    {
                        nLast += nDiff;
                    }

                    nDiff = 1;
                    nLastRank[jdx] = nLast;
                    nLastScore = nRank[jdx];
                }
                else if (nRank[jdx] == nLastScore)
                {
                    nLastRank[jdx] = nLast;
                    nDiff++;
                }
            }
        }

        #region Utils
        /// <summary>
        /// Copies into dArray2. It is allocated with nLength only when null, so an existing or
        /// newly made target must be at least dArray1's length or CopyTo throws. A null source
        /// nulls the target.
        /// </summary>
        private void CopyArray(double[] dArray1, ref double[] dArray2, int nLength)
        {
            if (dArray1 == null)
            {
                dArray2 = null;
                return;
            }

            if (dArray2 == null)
            {
                dArray2 = new double[nLength];
            }

            dArray1.CopyTo(dArray2, 0);
        }

        /// <summary>
        /// Int version of the double CopyArray, with the same null and length rules.
        /// </summary>
        private void CopyArray(int[] nArray1, ref int [] nArray2, int nLength)
        {
            if (nArray1 == null)
            {
                nArray2 = null;
                return;
            }

            if (nArray2 == null)
            {
                nArray2 = new int[nLength];
            }

            nArray1.CopyTo(nArray2, 0);
        }

        /// <summary>
        /// Long version of the double CopyArray, with the same null and length rules.
        /// </summary>
        private void CopyArray(long [] nArray1, ref long [] nArray2, int nLength)
        {
            if (nArray1 == null)
            {
                nArray2 = null;
                return;
            }

            if (nArray2 == null)
            {
                nArray2 = new long[nLength];
            }

            nArray1.CopyTo(nArray2, 0);
        }

        /// <summary>
        /// Linear scan that returns the first position holding selectionID, or -1 if none does. The
        /// loop condition stops at the first match.
        /// </summary>
        private int GetKeyIndex(long selectionID, long[] nSelections)
        {
            int ansIdx = -1;

            for (int idx = 0; ansIdx == -1 && idx < nSelections.Length; idx++ )
            {
                if (nSelections[idx] == selectionID)
                {
                    ansIdx = idx;
                }
            }

            return ansIdx;
        }

        /// <summary>
        /// Builds a copy of bToBeOrdered whose entry at jdx belongs to the runner nOrderedIDs[jdx],
        /// looked up by position in nUnorderedIDs. IDs that are not found give false. Positions
        /// beyond nOrderedIDs keep the default value.
        /// </summary>
        private bool[] ReorderArrayUsingSelectionID(int nRace, long [] nOrderedIDs, long[] nUnorderedIDs, bool[] bToBeOrdered)
        {
            bool[] bAns = new bool[bToBeOrdered.Length];

            for (int jdx = 0; jdx < nOrderedIDs.Length; jdx++)
            {
                if (jdx < bToBeOrdered.Length)
                {
                    int kdx = GetKeyIndex(nOrderedIDs[jdx], nUnorderedIDs);

                    if (kdx >= 0)
                    {
                        bAns[jdx] = bToBeOrdered[kdx];
                    }
                    else
                    {
                        bAns[jdx] = false;
                    }
                }
            }

            return bAns;
        }

        /// <summary>
        /// Double version: IDs that are not found, and positions beyond nOrderedIDs, are 0.0.
        /// </summary>
        private double[] ReorderArrayUsingSelectionID(int nRace, long[] nOrderedIDs, long[] nUnorderedIDs, double[] dToBeOrdered)
        {
            double[] dAns = new double[dToBeOrdered.Length];

            for (int jdx = 0; jdx < nOrderedIDs.Length; jdx++)
            {
                if (jdx < dToBeOrdered.Length)
                {
                    int kdx = GetKeyIndex(nOrderedIDs[jdx], nUnorderedIDs);

                    if (kdx >= 0)
                    {
                        dAns[jdx] = dToBeOrdered[kdx];
                    }
                    else
                    {
                        dAns[jdx] = 0.0;
                    }
                }
            }

            return dAns;
        }

        /// <summary>
        /// String version: IDs that are not found give string.Empty, while positions beyond
        /// nOrderedIDs stay null.
        /// </summary>
        private string[] ReorderArrayUsingSelectionID(int nRace, long[] nOrderedIDs, long[] nUnorderedIDs, string[] sToBeOrdered)
        {
            string[] sAns = new string[sToBeOrdered.Length];

            for (int jdx = 0; jdx < nOrderedIDs.Length; jdx++)
            {
                if (jdx < sToBeOrdered.Length)
                {
                    int kdx = GetKeyIndex(nOrderedIDs[jdx], nUnorderedIDs);

                    if (kdx >= 0)
                    {
                        sAns[jdx] = sToBeOrdered[kdx];
                    }
                    else
                    {
                        sAns[jdx] = string.Empty;
                    }
                }
            }

            return sAns;
        }

        /// <summary>
        /// Int version: IDs that are not found give -1, while positions beyond nOrderedIDs stay 0.
        /// </summary>
        private int[] ReorderArrayUsingSelectionID(int nRace, long[] nOrderedIDs, long[] nUnorderedIDs, int[] nToBeOrdered)
        {
            int[] nAns = new int[nToBeOrdered.Length];

            for (int jdx = 0; jdx < nOrderedIDs.Length; jdx++)
            {
                if (jdx < nToBeOrdered.Length)
                {
                    int kdx = GetKeyIndex(nOrderedIDs[jdx], nUnorderedIDs);

                    if (kdx >= 0)
                    {
                        nAns[jdx] = nToBeOrdered[kdx];
                    }
                    else
                    {
                        nAns[jdx] = -1;
                    }
                }
            }

            return nAns;
        }

        /// <summary>
        /// Long version: IDs that are not found give -1, while positions beyond nOrderedIDs stay 0.
        /// </summary>
        private long[] ReorderArrayUsingSelectionID(int nRace, long[] nOrderedIDs, long[] nUnorderedIDs, long[] nToBeOrdered)
        {
            long [] nAns = new long[nToBeOrdered.Length];

            for (int jdx = 0; jdx < nOrderedIDs.Length; jdx++)
            {
                if (jdx < nToBeOrdered.Length)
                {
                    int kdx = GetKeyIndex(nOrderedIDs[jdx], nUnorderedIDs);

                    if (kdx >= 0)
                    {
                        nAns[jdx] = nToBeOrdered[kdx];
                    }
                    else
                    {
                        nAns[jdx] = -1;
                    }
                }
            }

            return nAns;
        }

        /// <summary>
        /// True as soon as any price falls within 1.01 to 1000.0 inclusive. Null or empty input
        /// gives false.
        /// </summary>
        private bool CheckOddsExist(double[] oddsArray)
        {
            bool bHaveOddsExist = false;

            if (oddsArray == null)
            {
                return bHaveOddsExist;
            }

            for (int jdx = 0; !bHaveOddsExist && jdx < oddsArray.Length; jdx++)
            {
                if (!Double.IsNaN(oddsArray[jdx]) && oddsArray[jdx] >= 1.01 && oddsArray[jdx] <= 1000.0)
                {
                    bHaveOddsExist = true;
                }
            }

            return bHaveOddsExist;
        }

        /// <summary>
        /// Maps course type codes 1, 2 and 4 to labels. Any other code gives "Unknown".
        /// </summary>
        private string GetCourseTypeString(int courseType)
        {
            string ansType = "Unknown";

            switch (courseType)
            {
                case 1:
                    ansType = "Flat";
                    break;
                case 2:
                    ansType = "NH";
                    break;
                case 4:
                    ansType="AW";
                    break;
            }

            return ansType;
        }

        /// <summary>
        /// Returns the next linked-tab sequence position, wrapping to 0 at
        /// LinkedTabsForStaking.Count. For example, with a count of 3 the positions go 0, 1, 2, 0.
        /// It returns 0 when there are no linked bets, when neither bets nor races are linked, or
        /// when sequential linking is off.
        /// </summary>
        private int GetNextSeqIndex(int currentIndex)
        {
            if( Parameters.LinkedBets  == null || Parameters.LinkedBets.Count == 0)
            {
                return 0;
            }
            
            if (!Parameters.LinkBets && !Parameters.LinkRaces)
            {
                return 0;
            }

            if (!Parameters.LinkSequential)
            {
                return 0;
            }
            
            int index = currentIndex + 1;

            if (index >= Parameters.LinkedTabsForStaking.Count)
            {
                return 0;
            }
            else
            {
                return index;
            }
        }

        /// <summary>
        /// Writes the same sequence position into each listed tab, so that linked tabs stay in
        /// step. The entries are indices into GlobalModule.bettingSystems and must be valid there.
        /// </summary>
        private void UpdateSeqIndex(int seqIndex, List<int> tabsToUpdate)
        {
            if (tabsToUpdate == null || tabsToUpdate.Count == 0)
            {
                return;
            }

            foreach(int idx in tabsToUpdate)
            {
                GlobalModule.bettingSystems[idx].Parameters.LinkSeqIndex = seqIndex;
            }
        }

        /// <summary>
        /// Counts runners whose TimeRemoved is set and is at or after the time snapshot 1 was
        /// taken. A null race, or a race with no runners, gives 0.
        /// </summary>
        private int NRSinceSnap1(MonitoredRaces theRace)
        {
            if (theRace == null || theRace.Runners == null || theRace.Runners.Count == 0)
            {
                return 0;
            }

            int statusChanges = 0;

            foreach(MonitoredRunners rnr in theRace.Runners)
            {
                if (rnr.TimeRemoved != null && rnr.TimeRemoved >= theRace.TimeSnapshot1Taken)
                {
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0},NRSinceSnap1 - {1} {2:yyyy-MM-dd HH:mm}", theRace.RaceNo, rnr.SelectionID, rnr.TimeRemoved));
                    }
                    statusChanges++;
                }
            }

            return statusChanges;
        }

        private void DumpOutOdds(double[] odds)
        {
            string sOdds = string.Empty;

            for (int jdx = 0; jdx < odds.Length; jdx++)
            {
                if (jdx == 0)
                {
                    sOdds = odds[jdx].ToString("F2");
                }
                else
                {
                    sOdds = string.Format("{0},{1:F2}", sOdds, odds[jdx]);
                }
            }
        }

        /// <summary>
        /// Same inclusive 1.01 to 1000.00 range test as CheckOddsExist. Null or empty input gives
        /// false.
        /// </summary>
        private bool HasGotValidOdds(double[] odds)
        {
            bool hasGotValidOdds = false;

            if (odds == null || odds.Length == 0)
            {
                return false;
            }

            for (int jdx = 0; !hasGotValidOdds && jdx < odds.Length; jdx++)
            {
                if (odds[jdx] >= 1.01 && odds[jdx] <= 1000.00)
                {
                    hasGotValidOdds = true;
                }
            }

            return hasGotValidOdds;
        }
    }
    #endregion
}

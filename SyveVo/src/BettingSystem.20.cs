/*
 * Helpers for the betting-system control fall into three groups: checks on favourite-rank odds
 * against the ranges enabled in Criteria, index lookups that map a selection ID, runner name, race
 * number or market ID to a position in one of several race or runner collections, and converters
 * that turn groups of checkboxes into summed integer values. The range checks read the shared
 * Criteria and Parameters objects and write to DebugLog when debug logging is on. The runner
 * lookups search three different collections (GlobalModule.TodaysBetfairRaces[n].Runners, its
 * MarketInfo.Runners, and this control's Races list), so an index from one lookup is only valid
 * for the collection that lookup searched. The lookups return -1 when no entry matches, and
 * callers need to check for that before indexing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Timers;
using System.Drawing.Drawing2D;
using MIVEFEN.Data;

namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Returns false as soon as one runner's odds fall outside the enabled min/max range for
        /// its favourite rank; nRank[xx] gives the rank of the runner whose odds are dOdds[xx], so
        /// the two arrays are read in step by position.
        /// </summary>
        bool CheckHorseRanges(int[] nRank, double[] dOdds)
        {
            bool bRetVal = true;
            // The bRetVal term in the loop condition is what ends the scan after the first
            // failure, so later positions are not checked or logged.
            for (int xx = 0; (bRetVal) && (xx < dOdds.Length); xx++)
            {
                // If nRank is shorter than dOdds, the extra odds have no rank and are skipped
                // rather than failed.
                if (xx < nRank.Length)
                {
                    // Only ranks 1 to 10 have a case; any other rank value matches nothing and is
                    // accepted without a check.
                    switch (nRank[xx])
                    {
                        case 1:
                            if (Criteria.Horses.Horse1RangeEnabled)
                            {
                                // Both sides are rounded to two places and the bounds are
                                // inclusive, so odds of 2.004 against a minimum of 2.00 compare as
                                // 2.00 and pass, while 1.994 rounds to 1.99 and fails.
                                if ((Math.Round(dOdds[xx], 2) < Math.Round(Criteria.Horses.Horse1MinOdds, 2)) || (Math.Round(dOdds[xx], 2) > Math.Round(Criteria.Horses.Horse1MaxOdds, 2)))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("1st Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[xx], Criteria.Horses.Horse1MinOdds, Criteria.Horses.Horse1MaxOdds));
                                    }

                                    bRetVal = false;
                                    // This break leaves only the switch, not the for loop; the
                                    // loop ends on the next test of its condition because bRetVal
                                    // is now false.
                                    break;
                                }
                            }
                            break;

                        case 2:
                            if (Criteria.Horses.Horse2RangeEnabled)
                            {
                                if ((Math.Round(dOdds[xx], 2) < Math.Round(Criteria.Horses.Horse2MinOdds, 2)) || (Math.Round(dOdds[xx], 2) > Math.Round(Criteria.Horses.Horse2MaxOdds, 2)))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("2nd Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[xx], Criteria.Horses.Horse2MinOdds, Criteria.Horses.Horse2MaxOdds));
                                    }

                                    bRetVal = false;
                                    break;
                                }
                            }
                            break;

                        case 3:
                            if (Criteria.Horses.Horse3RangeEnabled)
                            {
                                if ((Math.Round(dOdds[xx], 2) < Math.Round(Criteria.Horses.Horse3MinOdds, 2)) || (Math.Round(dOdds[xx], 2) > Math.Round(Criteria.Horses.Horse3MaxOdds, 2)))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("3rd Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[xx], Criteria.Horses.Horse3MinOdds, Criteria.Horses.Horse3MaxOdds));
                                    }

                                    bRetVal = false;
                                    break;
                                }
                            }
                            break;

                        case 4:
                            if (Criteria.Horses.Horse4RangeEnabled)
                            {
                                if ((Math.Round(dOdds[xx], 2) < Math.Round(Criteria.Horses.Horse4MinOdds, 2)) || (Math.Round(dOdds[xx], 2) > Math.Round(Criteria.Horses.Horse4MaxOdds, 2)))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("4th Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[xx], Criteria.Horses.Horse4MinOdds, Criteria.Horses.Horse4MaxOdds));
                                    }

                                    bRetVal = false;
                                    break;
                                }
                            }
                            break;

                        case 5:
                            if (Criteria.Horses.Horse5RangeEnabled)
                            {
                                if ((Math.Round(dOdds[xx], 2) < Math.Round(Criteria.Horses.Horse5MinOdds, 2)) || (Math.Round(dOdds[xx], 2) > Math.Round(Criteria.Horses.Horse5MaxOdds, 2)))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("5th Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[xx], Criteria.Horses.Horse5MinOdds, Criteria.Horses.Horse5MaxOdds));
                                    }

                                    bRetVal = false;
                                    break;
                                }
                            }
                            break;

                        case 6:
                            if (Criteria.Horses.Horse6RangeEnabled)
                            {
                                if ((Math.Round(dOdds[xx], 2) < Math.Round(Criteria.Horses.Horse6MinOdds, 2)) || (Math.Round(dOdds[xx], 2) > Math.Round(Criteria.Horses.Horse6MaxOdds, 2)))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("6th Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[xx], Criteria.Horses.Horse6MinOdds, Criteria.Horses.Horse6MaxOdds));
                                    }

                                    bRetVal = false;
                                    break;
                                }
                            }
                            break;

                        case 7:
                            if (Criteria.Horses.Horse7RangeEnabled)
                            {
                                if ((Math.Round(dOdds[xx], 2) < Math.Round(Criteria.Horses.Horse7MinOdds, 2)) || (Math.Round(dOdds[xx], 2) > Math.Round(Criteria.Horses.Horse7MaxOdds, 2)))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("7th Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[xx], Criteria.Horses.Horse7MinOdds, Criteria.Horses.Horse7MaxOdds));
                                    }

                                    bRetVal = false;
                                    break;
                                }
                            }
                            break;

                        case 8:
                            if (Criteria.Horses.Horse8RangeEnabled)
                            {
                                if ((Math.Round(dOdds[xx], 2) < Math.Round(Criteria.Horses.Horse8MinOdds, 2)) || (Math.Round(dOdds[xx], 2) > Math.Round(Criteria.Horses.Horse8MaxOdds, 2)))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("8th Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[xx], Criteria.Horses.Horse8MinOdds, Criteria.Horses.Horse8MaxOdds));
                                    }

                                    bRetVal = false;
                                    break;
                                }
                            }
                            break;

                        case 9:
                            if (Criteria.Horses.Horse9RangeEnabled)
                            {
                                if ((Math.Round(dOdds[xx], 2) < Math.Round(Criteria.Horses.Horse9MinOdds, 2)) || (Math.Round(dOdds[xx], 2) > Math.Round(Criteria.Horses.Horse9MaxOdds, 2)))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("9th Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[xx], Criteria.Horses.Horse9MinOdds, Criteria.Horses.Horse9MaxOdds));
                                    }

                                    bRetVal = false;
                                    break;
                                }
                            }
                            break;

                        // Ranks 1 to 9 above follow the same pattern as this last case; every
                        // rank's min, max and enabled flag are separate Criteria members, so
                        // adding a rank needs a new case here and in RankExistsForEachHorseRange.
                        case 10:
                            if (Criteria.Horses.Horse10RangeEnabled)
                            {
                                if ((Math.Round(dOdds[xx], 2) < Math.Round(Criteria.Horses.Horse10MinOdds, 2)) || (Math.Round(dOdds[xx], 2) > Math.Round(Criteria.Horses.Horse10MaxOdds, 2)))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("10th Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[xx], Criteria.Horses.Horse10MinOdds, Criteria.Horses.Horse10MaxOdds));
                                    }

                                    bRetVal = false;
                                    break;
                                }
                            }
                            break;
                    }
                }
            }

            // Returns true for an empty dOdds array or when no enabled range is broken.
            return bRetVal;
        }

        /// <summary>
        /// Checks that every enabled horse range has a runner of that rank present in nRank, so a
        /// range cannot be skipped just because no runner holds that rank; for example, with range
        /// 3 enabled and nRank {1,2,2,4}, rank 3 is absent and the result is false.
        /// </summary>
        bool RankExistsForEachHorseRange(int[] nRank)
        {
            bool bRetVal = true;
            if (Criteria.Horses.Horse1RangeEnabled && (!RankContains(nRank, 1)))
            {
                bRetVal = false;
                if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, "No 1st Fav Range"); }
            }

            // Testing bRetVal first means only the first missing rank is reported in the debug log
            // and later RankContains scans are skipped.
            if (bRetVal && Criteria.Horses.Horse2RangeEnabled && (!RankContains(nRank, 2)))
            {
                bRetVal = false;
                if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, "No 2nd Fav Range"); }
            }

            if (bRetVal && Criteria.Horses.Horse3RangeEnabled && (!RankContains(nRank, 3)))
            {
                bRetVal = false;
                if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, "No 3rd Fav Range"); }
            }

            if (bRetVal && Criteria.Horses.Horse4RangeEnabled && (!RankContains(nRank, 4)))
            {
                bRetVal = false;
                if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, "No 4th Fav Range"); }
            }

            if (bRetVal && Criteria.Horses.Horse5RangeEnabled && (!RankContains(nRank, 5)))
            {
                bRetVal = false;
                if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, "No 5th Fav Range"); }
            }

            if (bRetVal && Criteria.Horses.Horse6RangeEnabled && (!RankContains(nRank, 6)))
            {
                bRetVal = false;
                if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, "No 6th Fav Range"); }
            }

            if (bRetVal && Criteria.Horses.Horse7RangeEnabled && (!RankContains(nRank, 7)))
            {
                bRetVal = false;
                if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, "No 7th Fav Range"); }
            }

            if (bRetVal && Criteria.Horses.Horse8RangeEnabled && (!RankContains(nRank, 8)))
            {
                bRetVal = false;
                if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, "No 8th Fav Range"); }
            }

            if (bRetVal && Criteria.Horses.Horse9RangeEnabled && (!RankContains(nRank, 9)))
            {
                bRetVal = false;
                if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, "No 9th Fav Range"); }
            }

            if (bRetVal && Criteria.Horses.Horse10RangeEnabled && (!RankContains(nRank, 10)))
            {
                bRetVal = false;
                if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, "No 10th Fav Range"); }
            }

            // With no ranges enabled, every test short-circuits and the result is true.
            return bRetVal;
        }

        /// <summary>
        /// Dog version of the rank-presence test, covering ranks 1 to 8 and writing nothing to the
        /// debug log.
        /// </summary>
        bool RankExistsForEachDogRange(int[] nRank)
        {
            bool bRetVal = true;
            if (Criteria.Dogs.Dog1RangeEnabled && (!RankContains(nRank, 1))) { bRetVal = false; }
            if (bRetVal && Criteria.Dogs.Dog2RangeEnabled && (!RankContains(nRank, 2))) { bRetVal = false; }
            if (bRetVal && Criteria.Dogs.Dog3RangeEnabled && (!RankContains(nRank, 3))) { bRetVal = false; }
            if (bRetVal && Criteria.Dogs.Dog4RangeEnabled && (!RankContains(nRank, 4))) { bRetVal = false; }
            if (bRetVal && Criteria.Dogs.Dog5RangeEnabled && (!RankContains(nRank, 5))) { bRetVal = false; }
            if (bRetVal && Criteria.Dogs.Dog6RangeEnabled && (!RankContains(nRank, 6))) { bRetVal = false; }
            if (bRetVal && Criteria.Dogs.Dog7RangeEnabled && (!RankContains(nRank, 7))) { bRetVal = false; }
            if (bRetVal && Criteria.Dogs.Dog8RangeEnabled && (!RankContains(nRank, 8))) { bRetVal = false; }

            return bRetVal;
        }

        /// <summary>
        /// Same check as above but keyed on trap number, taken from the first character of each dog
        /// name through TrapContains, rather than on rank.
        /// </summary>
        bool DogExistsForEachDogRange(string[] dogNames)
        {
            bool bRetVal = true;
            if (Criteria.Dogs.Dog1RangeEnabled && (!TrapContains(dogNames, 1))) { bRetVal = false; }
            if (bRetVal && Criteria.Dogs.Dog2RangeEnabled && (!TrapContains(dogNames, 2))) { bRetVal = false; }
            if (bRetVal && Criteria.Dogs.Dog3RangeEnabled && (!TrapContains(dogNames, 3))) { bRetVal = false; }
            if (bRetVal && Criteria.Dogs.Dog4RangeEnabled && (!TrapContains(dogNames, 4))) { bRetVal = false; }
            if (bRetVal && Criteria.Dogs.Dog5RangeEnabled && (!TrapContains(dogNames, 5))) { bRetVal = false; }
            if (bRetVal && Criteria.Dogs.Dog6RangeEnabled && (!TrapContains(dogNames, 6))) { bRetVal = false; }
            if (bRetVal && Criteria.Dogs.Dog7RangeEnabled && (!TrapContains(dogNames, 7))) { bRetVal = false; }
            if (bRetVal && Criteria.Dogs.Dog8RangeEnabled && (!TrapContains(dogNames, 8))) { bRetVal = false; }

            return bRetVal;
        }

        /// <summary>
        /// Treats the first character of each trimmed name as the trap number, so "3 Name" matches
        /// target 3; every name must be non-null and non-empty after trimming, or the Substring
        /// call throws.
        /// </summary>
        bool TrapContains(string[] dogNames, int target)
        {
            bool bRetVal = false;
            for (int ii = 0; (!bRetVal) && (ii < dogNames.Length); ii++)
            {
                // Only one character is compared, so a two-digit target such as 10 never matches;
                // the callers above pass only 1 to 8.
                if (dogNames[ii].Trim().Substring(0, 1) == target.ToString())
                {
                    bRetVal = true;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Linear search that stops at the first match; an empty array gives false.
        /// </summary>
        bool RankContains(int[] nRank, int target)
        {
            bool bRetVal = false;
            for (int ii = 0; (!bRetVal) && (ii < nRank.Length); ii++)
            {
                if (nRank[ii] == target)
                {
                    bRetVal = true;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Decides whether the favourites down to position bottomLimit are separated, reading Rank
        /// as a list in which a well-separated entry at index ii holds ii + 1; it returns true when
        /// that run of separated entries is at least bottomLimit long or the whole list is
        /// separated.
        /// </summary>
        bool GetClearFavs(int nRace, int[] Rank, int bottomLimit)
        {
            if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, string.Format("{0}: GetClearFavs: limit set to {1} [{2}]", nRace, bottomLimit, Utils.OutputIArrayString(Rank))); }
            // nRace must be a valid index into GlobalModule.TodaysBetfairRaces; the runner count
            // there may differ from Rank.Length, so both are used as bounds.
            int numRunners = GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners;
            // bottomLimit is clamped first to Rank.Length and then to the runner count; for
            // example, a limit of 5 with Rank.Length 6 and 3 runners ends up as 3.
            if (bottomLimit > Rank.Length)
            {
                bottomLimit = Rank.Length;
                if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, string.Format("{0}: GetClearFavs: bottomLimit adjusted to {1}", nRace, bottomLimit)); }
            }
            if (bottomLimit > numRunners)
            {
                bottomLimit = numRunners;
                if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, string.Format("{0}: GetClearFavs: bottomLimit adjusted to {1}", nRace, bottomLimit)); }
            }

            // A limit of zero or less, which the clamps produce for an empty Rank or a race
            // reporting zero runners, returns true straight away.
            if (bottomLimit <= 0)
            {
                if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, string.Format("{0}: GetClearFavs: single runner so clear fav by default!", nRace)); }
                return true;
            }

            bool sameOdds = false;
            int lastDiffRank = 0;
            // The scan starts at index 1, so Rank[0] is never examined, and it stops at the first
            // mismatch or at whichever bound is smaller.
            for (int ii = 1; (!sameOdds) && (ii < numRunners) && (ii < Rank.Length); ii++)
            {
                // Trace for Rank {1,2,2,4} with 4 runners: ii=1 holds 2, which equals 1+1, so
                // lastDiffRank becomes 1; ii=2 holds 2, not 3, so sameOdds is set and the loop
                // ends with lastDiffRank 1.
                if (Rank[ii] == ii + 1)
                {
                    lastDiffRank++;
                }
                else
                {
                    sameOdds = true;
                }
            }

            if (!sameOdds)
            {
                // When no mismatch was found, one is added so the count includes the entry at
                // index 0.
                lastDiffRank++;
            }

            if (Parameters.LogDebug) { Utils.LogDebug(DebugLog, string.Format("{0}: GetClearFavs: NumRunners={1} LastDiffRank={2} bottomLimit={3} sameOdds={4}", nRace, numRunners, lastDiffRank, bottomLimit, sameOdds)); }
            // A list with no mismatch is accepted whatever bottomLimit is.
            if (!sameOdds) { return true; }

            // Continuing the trace, lastDiffRank 1 passes a bottomLimit of 1 but fails a
            // bottomLimit of 2.
            if (lastDiffRank >= bottomLimit)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The checkbox converters below all work the same way: each checked box adds the integer
        /// in its Tag, read with Convert.ToInt32, so the Tags must be distinct powers of two for
        /// the sum to act as a set of flags. This one has no fallback and returns 0 when neither
        /// box is checked.
        /// </summary>
        int GetDogCountryValue()
        {
            int nRetVal = 0;
            if (this.chkDogUK.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogUK.Tag); }
            if (this.chkDogAUS.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogAUS.Tag); }
            return nRetVal;
        }

        /// <summary>
        /// Unlike the country value, an empty selection here falls back to 7 rather than 0.
        /// </summary>
        int GetDogCourseTypeValue()
        {
            int nRetVal = 0;
            if (this.chkDogBAGS.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogBAGS.Tag); }
            if (this.chkDogEve.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogEve.Tag); }
            if (this.chkDogTV.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogTV.Tag); }
            if (nRetVal == 0) { nRetVal = 7; }
            return nRetVal;
        }

        /// <summary>
        /// Can return 0 when no rank box is checked, because there is no fallback.
        /// </summary>
        int GetDogRankingValue()
        {
            int nRetVal = 0;
            if (this.chkDogRank1.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogRank1.Tag); }
            if (this.chkDogRank2.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogRank2.Tag); }
            if (this.chkDogRank3.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogRank3.Tag); }
            if (this.chkDogRank4.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogRank4.Tag); }
            if (this.chkDogRank5.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogRank5.Tag); }
            if (this.chkDogRank6.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogRank6.Tag); }
            if (this.chkDogRank7.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogRank7.Tag); }
            if (this.chkDogRank8.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogRank8.Tag); }
            return nRetVal;
        }

        /// <summary>
        /// Covers ten trap boxes with no fallback, so 0 means no trap selected.
        /// </summary>
        int GetDogTrapValue()
        {
            int nRetVal = 0;
            if (this.chkDogTrap1.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogTrap1.Tag); }
            if (this.chkDogTrap2.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogTrap2.Tag); }
            if (this.chkDogTrap3.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogTrap3.Tag); }
            if (this.chkDogTrap4.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogTrap4.Tag); }
            if (this.chkDogTrap5.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogTrap5.Tag); }
            if (this.chkDogTrap6.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogTrap6.Tag); }
            if (this.chkDogTrap7.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogTrap7.Tag); }
            if (this.chkDogTrap8.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogTrap8.Tag); }
            if (this.chkDogTrap9.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogTrap9.Tag); }
            if (this.chkDogTrap10.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogTrap10.Tag); }
            return nRetVal;
        }

        /// <summary>
        /// Maps a ladder position 0 to 11 onto the series 1, 2, 3, 5, 8 and so on, so position 4
        /// gives 8; any position outside 0 to 11 throws IndexOutOfRangeException.
        /// </summary>
        static int GetFibonacciSeq(int ladderPos)
        {
            int[] fibonaccSeq = { 1, 2, 3, 5, 8, 13, 21, 34, 55, 89, 144, 233 };
            return fibonaccSeq[ladderPos];
        }

        /// <summary>
        /// Builds a flag value from marker strings, where only an exact, case-sensitive "X" counts;
        /// for example, course winner and beaten favourite marked gives 2 + 16 = 18.
        /// </summary>
        static int GetFlagsValue(string courseWinner, string distanceWinner, string CDWinner, string beatenFav)
        {
            int nRetVal = 0;
            if (courseWinner == "X") { nRetVal = nRetVal + 2; }
            if (distanceWinner == "X") { nRetVal = nRetVal + 4; }
            if (CDWinner == "X") { nRetVal = nRetVal + 8; }
            if (beatenFav == "X") { nRetVal = nRetVal + 16; }
            // With no marker set the result is 1, which is separate from the other bits, so "no
            // flags" is a flag value of its own and never 0.
            if (nRetVal == 0) { nRetVal = 1; }

            return nRetVal;
        }

        /// <summary>
        /// Reads only the first letter, in upper case, giving 1 for M, 2 for F and 0 for anything
        /// else.
        /// </summary>
        static int GetGenderValueFromHorseData(string gender)
        {
            int nRetVal = 0;

            // The blank check comes first because Substring(0, 1) would throw on an empty string.
            if (Utils.IsBlank(gender)) { return nRetVal; }
            switch (gender.ToUpper().Substring(0, 1))
            {
                case "M":
                    nRetVal = 1;
                    break;

                case "F":
                    nRetVal = 2;
                    break;
            }

            return nRetVal;
        }

        /// <summary>
        /// Reads the first letter in lower case, so the comparison ignores case; a blank value
        /// returns 0 before Substring is reached.
        /// </summary>
        static int GetGenderValueFromBetfair(string gender)
        {
            int nRetVal = 0;

            if (Utils.IsBlank(gender)) { return nRetVal; }
            switch (gender.ToLower().Substring(0, 1))
            {
                case "m":
                    nRetVal = 2;
                    break;

                case "f":
                    nRetVal = 2;
                    break;

                default:
                    nRetVal = 1;
                    break;
            }

            return nRetVal;
        }

        /// <summary>
        /// Sums the Tags of the checked country boxes with no fallback, so 0 is possible.
        /// </summary>
        int GetHorseCountryValue()
        {
            int nRetVal = 0;
            if (this.chkHorseUK.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseUK.Tag); }
            if (this.chkHorseIRE.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseIRE.Tag); }
            if (this.chkHorseUSA.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseUSA.Tag); }
            if (this.chkHorseRSA.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRSA.Tag); }
            if (this.chkHorseAUS.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseAUS.Tag); }
            if (this.chkHorseNZ.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseNZ.Tag); }
            if (this.chkHorseUAE.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseUAE.Tag); }

            return nRetVal;
        }

        /// <summary>
        /// Returns 7 when no course type is checked.
        /// </summary>
        int GetHorseCourseTypeValue()
        {
            int nRetVal = 0;
            if (this.chkHorseFlat.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseFlat.Tag); }
            if (this.chkHorseNH.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseNH.Tag); }
            if (this.chkHorseAW.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseAW.Tag); }
            if (nRetVal == 0) { nRetVal = 7; }

            return nRetVal;
        }

        /// <summary>
        /// Six flag boxes are summed, and an empty selection falls back to 63.
        /// </summary>
        int GetHorseFlagsValue()
        {
            int nRetVal = 0;
            if (this.chkHorseCourseWinner.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseCourseWinner.Tag); }
            if (this.chkHorseDistanceWinner.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseDistanceWinner.Tag); }
            if (this.chkHorseCDWinner.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseCDWinner.Tag); }
            if (this.chkHorseBeatenFav.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseBeatenFav.Tag); }
            if (this.chkHorseNoFlags.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseNoFlags.Tag); }
            if (this.chkHorseCandDWinner.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseCandDWinner.Tag); }
            if (nRetVal == 0) { nRetVal = 63; }

            return nRetVal;
        }

        /// <summary>
        /// Falls back to 3 when neither gender box is checked.
        /// </summary>
        int GetHorseGenderValue()
        {
            int nRetVal = 0;
            if (this.chkMaleInclude.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkMaleInclude.Tag); }
            if (this.chkFemaleInclude.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkFemaleInclude.Tag); }
            if (nRetVal == 0) { nRetVal = 3; }
            return nRetVal;
        }

        /// <summary>
        /// Returns the position in theRace.Runners of the runner with this selection ID, keeping
        /// the first match, or -1 when there is none.
        /// </summary>
        static int GetRunnerIndex3ByID(MIVEFEN.Data.MonitoredRaces theRace, long nSelectionID)
        {
            int nRetVal = -1; // retVal = index of horse in the theRace.Runners array
            // A null Runners list is tested on every pass and gives -1 instead of an exception.
            for (int ii = 0; ((theRace.Runners != null) && ((ii < theRace.Runners.Count) && (nRetVal == -1))); ii++)
            {
                if (theRace.Runners[ii].SelectionID == nSelectionID)
                {
                    nRetVal = ii;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// raceNo here is a position in this control's Races list, not a RaceNo value;
        /// GetRaceIndexByRaceNo converts one to the other.
        /// </summary>
        int GetRunnerIndex3ByID(int raceNo, long nSelectionID)
        {
            int nRetVal = -1; // retVal = index of horse in the Races[raceNo].Runners array
            for (int ii = 0; ((Races[raceNo].Runners != null) && ((ii < Races[raceNo].Runners.Count) && (nRetVal == -1))); ii++)
            {
                if (Races[raceNo].Runners[ii].SelectionID == nSelectionID)
                {
                    nRetVal = ii;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Searches MarketInfo.Runners, whose positions can differ from those of the Runners array
        /// searched by GetRunnerIndexByID; null entries are skipped.
        /// </summary>
        int GetRunnerIndex2ByID(int nRace, long nSelectionID)
        {
            int nRetVal = -1; // retVal = index of horse in the GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners array
            for (int ii = 0; ((ii < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length) && (nRetVal == -1)); ii++)
            {
                if ((GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[ii] != null) && (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[ii].SelectionID == nSelectionID))
                {
                    nRetVal = ii;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// The name passed in goes through Utils.StripNumber and then Utils.GetShortName before it
        /// is compared with each stored ShortName, so a stored ShortName must already be in that
        /// short form to match.
        /// </summary>
        static int GetRunnerIndex2ByName(int nRace, string runnerName)
        {
            int nRetVal = -1; // retVal = index of horse in the GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners array
            for (int ii = 0; ((ii < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length) && (nRetVal == -1)); ii++)
            {
                // Unlike GetRunnerIndex2ByID, there is no null test on the array entries, so every
                // entry must be non-null.
                if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[ii].ShortName == Utils.GetShortName(Utils.StripNumber(runnerName)))
                {
                    nRetVal = ii;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Searches GlobalModule.TodaysBetfairRaces[nRace].Runners; the result is not valid for
        /// MarketInfo.Runners or for this control's Races.
        /// </summary>
        int GetRunnerIndexByID(int nRace, long nSelectionID)
        {
            int nRetVal = -1; // retVal = index of horse in the GlobalModule.TodaysBetfairRaces[nRace].Runners array
            for (int ii = 0; ((ii < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length) && (nRetVal == -1)); ii++)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].Runners[ii].SelectionID == nSelectionID)
                {
                    nRetVal = ii;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Applies the same name normalisation as GetRunnerIndex2ByName, but searches the Runners
        /// array.
        /// </summary>
        static int GetRunnerIndexByName(int nRace, string runnerName)
        {
            int nRetVal = -1; // retVal = index of horse in the GlobalModule.TodaysBetfairRaces[nRace].Runners array
            for (int ii = 0; ((ii < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length) && (nRetVal == -1)); ii++)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].Runners[ii].ShortName == Utils.GetShortName(Utils.StripNumber(runnerName)))
                {
                    nRetVal = ii;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Compares the name exactly as given, with no normalisation, so callers must pass the
        /// stored short name; Races[raceNo].Runners must not be null.
        /// </summary>
        int GetRunnerIndex3ByName(int raceNo, string runnerName)
        {
            int nRetVal = -1; // retVal = index of horse in the Races[raceNo].Runners array
            for (int ii = 0; ((ii < Races[raceNo].Runners.Count) && (nRetVal == -1)); ii++)
            {
                if (Races[raceNo].Runners[ii].ShortName == runnerName)
                {
                    nRetVal = ii;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Returns 1 when neither market type is checked.
        /// </summary>
        int GetDogMarketTypeValue()
        {
            int nRetVal = 0;
            if (this.chkDogWin.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogWin.Tag); }
            if (this.chkDogPlace.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogPlace.Tag); }
            if (nRetVal == 0) { nRetVal = 1; }
            return nRetVal;
        }

        /// <summary>
        /// The horse version of the market type value, also falling back to 1.
        /// </summary>
        int GetHorseMarketTypeValue()
        {
            int nRetVal = 0;
            if (this.chkHorseWin.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseWin.Tag); }
            if (this.chkHorsePlace.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorsePlace.Tag); }
            if (nRetVal == 0) { nRetVal = 1; }
            return nRetVal;
        }

        /// <summary>
        /// Ten horse rank boxes with no fallback, so an empty selection yields 0.
        /// </summary>
        int GetHorseRankingValue()
        {
            int nRetVal = 0;
            if (this.chkHorseRank1.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRank1.Tag); }
            if (this.chkHorseRank2.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRank2.Tag); }
            if (this.chkHorseRank3.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRank3.Tag); }
            if (this.chkHorseRank4.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRank4.Tag); }
            if (this.chkHorseRank5.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRank5.Tag); }
            if (this.chkHorseRank6.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRank6.Tag); }
            if (this.chkHorseRank7.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRank7.Tag); }
            if (this.chkHorseRank8.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRank8.Tag); }
            if (this.chkHorseRank9.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRank9.Tag); }
            if (this.chkHorseRank10.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRank10.Tag); }
            return nRetVal;
        }

        /// <summary>
        /// Sums the last-rank boxes and can be 0.
        /// </summary>
        int GetHorseLastRankingValue()
        {
            int nRetVal = 0;
            if (this.chkHorseRankL.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRankL.Tag); }
            if (this.chkHorseRank2L.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRank2L.Tag); }
            if (this.chkHorseRank3L.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRank3L.Tag); }
            if (this.chkHorseRank4L.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkHorseRank4L.Tag); }
            return nRetVal;
        }
        /// <summary>
        /// Dog version covering two last-rank boxes.
        /// </summary>
        int GetDogLastRankingValue()
        {
            int nRetVal = 0;
            if (this.chkDogRankL.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogRankL.Tag); }
            if (this.chkDogRank2L.Checked) { nRetVal = nRetVal + Convert.ToInt32(this.chkDogRank2L.Tag); }
            return nRetVal;
        }

        /// <summary>
        /// Static overload that takes the race directly; unlike the ID version, it does not test
        /// Runners for null.
        /// </summary>
        static int GetRunnerIndex3ByName(MIVEFEN.Data.MonitoredRaces theRace, string horseName)
        {
            int nRetVal = -1;
            for (int hh = 0; ((hh < theRace.Runners.Count) && (nRetVal == -1)); hh++)
            {
                if (theRace.Runners[hh].ShortName == horseName)
                {
                    nRetVal = hh;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Returns -2 when the Races list is null and -1 when it exists but holds no race with this
        /// RaceNo, so callers can tell the two cases apart.
        /// </summary>
        int GetRaceIndexByRaceNo(int nRace)
        {
            int nRetVal = -1;
            if (this.Races == null) { return -2; }
            for (int hh = 0; ((nRetVal == -1) && (hh < this.Races.Count)); hh++)
            {
                if (this.Races[hh].RaceNo == nRace)
                {
                    nRetVal = hh;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Unlike GetRaceIndexByRaceNo, a null Races list and a missing market both give -1.
        /// </summary>
        int GetRaceIndexByMarketID(string marketID)
        {
            int nRetVal = -1;
            if (this.Races == null) { return nRetVal; }
            for (int hh = 0; ((nRetVal == -1) && (hh < this.Races.Count)); hh++)
            {
                if (this.Races[hh].MarketID == marketID)
                {
                    nRetVal = hh;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Searches the Races list of the control held at GlobalModule.bettingSystems[tabNumber]
        /// rather than this instance, so the index is only valid for that control.
        /// </summary>
        int GetRaceIndexByMarketID(int tabNumber, string marketID)
        {
            int nRetVal = -1;
            if (GlobalModule.bettingSystems[tabNumber].Races == null) { return nRetVal; }
            for (int hh = 0; ((nRetVal == -1) && (hh < GlobalModule.bettingSystems[tabNumber].Races.Count)); hh++)
            {
                if (GlobalModule.bettingSystems[tabNumber].Races[hh].MarketID == marketID)
                {
                    nRetVal = hh;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Finds the runner with this selection ID in TodaysBetfairRaces[nRace].Runners and returns
        /// one of its odds fields chosen by nLiveOddsType.
        /// </summary>
        double GetLiveOddsByID(int nRace, long nSelectionID, int nLiveOddsType)
        {
            // 1001 is the result when no runner matches, and it lies above the 1.01 to 1000 band
            // that the fallbacks below test.
            double dRetVal = 1001;
            bool bFound = false;

            for (int hi = 0; ((bFound == false) && (hi < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length)); hi++)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].Runners[hi].SelectionID == nSelectionID)
                {
                    bFound = true;
                    // Type 1 returns FirstShow as stored, type 2 prefers SLBookieOdds, and every
                    // other value prefers TracksideOdds; types 2 and above each fall back to the
                    // other field.
                    switch (nLiveOddsType)
                    {
                        case 1:
                            dRetVal = GlobalModule.TodaysBetfairRaces[nRace].Runners[hi].FirstShow;
                            break;

                        case 2:
                            dRetVal = GlobalModule.TodaysBetfairRaces[nRace].Runners[hi].SLBookieOdds;
                            // For example, with SLBookieOdds 0 and TracksideOdds 4.5, type 2
                            // returns 4.5.
                            if ((dRetVal < 1.01) || (dRetVal > 1000))
                            {
                                dRetVal = GlobalModule.TodaysBetfairRaces[nRace].Runners[hi].TracksideOdds;
                            }
                            break;

                        default:
                            dRetVal = GlobalModule.TodaysBetfairRaces[nRace].Runners[hi].TracksideOdds;
                            if ((dRetVal < 1.01) || (dRetVal > 1000))
                            {
                                // The fallback value is returned without its own range check, so
                                // it can still lie outside 1.01 to 1000.
                                dRetVal = GlobalModule.TodaysBetfairRaces[nRace].Runners[hi].SLBookieOdds;
                            }
                            break;
                    }
                }
            }

            return dRetVal;
        }
    }
}

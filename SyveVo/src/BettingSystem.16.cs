/*
 * Chooses which runners of one race to back or lay for this betting tab. A long chain of
 * race-level gates returns early, each leaving a commentary on theRace. Otherwise, per-runner
 * Betfair data for the race, and for its associated market when the criteria need it, is gathered
 * into parallel arrays indexed by runner position. Those arrays are ranked by the measure in
 * Criteria.Horses.AutoSubType and reordered through ReorderArraysIntoCorrectOrder. A loop then
 * walks runners in ranked order, applies per-runner checks, writes placement odds and commentary
 * to theRace.Runners, and appends passing selection IDs to the back or lay string picked by
 * nBetType.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SyveVo;


using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using Ionic.Zip;

using PelmeLin;
using TBEInterfaces;

using MIVEFEN.Data;
using TBE.PluginsInterface;
using MIVEFEN.Utils;

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        #region Private functions

        //
        // private GetAutoHorseSelections
        //
        private void GetAutoHorseSelections(Int32 nRace, MonitoredRaces theRace, Int32 nAssocRace, MonitoredRaces assocRace, Int32 nBetType, out string backSelectionIDs, out string laySelectionIDs, ref bool bGroupBetOK)
        {
            //
            // Initialisation
            //
            Boolean bAllowJointFavs = false;
            // Holds the values the runners were ranked on, in ranked order. Only the odds and
            // FC-odds rankings fill it from the ranking key. The other rankings copy the reordered
            // win prices into it. There it is logged, sizes nFinalRankings in the rating branches
            // and reaches the plugin as dRankOdds.
            Double[] arrOdds = null;
            // Holds the selection IDs in ranked order, copied straight after the sort. The main
            // selection loop walks this array, and its position nHRIndex is also used to index
            // every reordered per-runner array.
            Int64[] naSelectionIDs = null;
            // Copy of the current race's selection IDs taken before any sort, in
            // MarketInfo.Runners order. It is passed to ReorderArraysIntoCorrectOrder next to the
            // ranked order so that both orders are known.
            Int64[] naBFSelectionIDs = null;
            // Matching pre-sort copy for the associated race. When no associated race is required,
            // it is copied from an array created zero-filled at the current race's size.
            Int64[] naAssocBFSelectionIDs = null;
            // Odds each runner is tested against, as produced by GetOddsForChecking. They are used
            // for the min/max odds check, stored as CheckedOdds on the runner, passed to the FC
            // movement checks and used in every odds-based distance calculation.
            double[] arrCheckedOdds = null;
            // Receives the reordered live odds at the win/place fill-in step. Entries stay 0.0
            // wherever live odds were not fetched. The live price check before the loop and the
            // plugin's dLiveOdds both read it.
            double[] arrCheckedOdds1 = null;
            double[] arrCheckedOdds2 = null;
            // These three Betfair odds arrays come back from GetOddsForChecking by ref. In this
            // method they are read only when the plugin's data object is filled.
            double[] arrBetFairOdds1 = null;
            double[] arrBetFairOdds2 = null;
            double[] arrBetFairOdds3 = null;
            double[] arrOtherRatios = null;
            // Win-market odds, whichever market this tab is on. They are filled from the current
            // race's arrays when it is the WinPlace market and from the associated arrays
            // otherwise, so win placement odds always come from the win market.
            double[] arrBetFairWinOdds1 = null;
            double[] arrBetFairWinOdds2 = null;
            double[] arrBetFairWinOdds3 = null;
            // Place-market counterparts of the win arrays. Their length can differ from the win
            // arrays because they may come from the other market, which is why place placement
            // odds are guarded by a length check in the loop.
            double[] arrBetFairPlaceOdds1 = null;
            double[] arrBetFairPlaceOdds2 = null;
            double[] arrBetFairPlaceOdds3 = null;
            // Projected BSP split into win and place views in the same way. Placement odds use
            // these when betting with BSP while theRace.InPlayDelay is still 0.
            double[] arrProjBSPWinOdds = null;
            double[] arrProjBSPPlaceOdds = null;
            // Actual BSP win and place views. Placement odds use these instead once
            // theRace.InPlayDelay is above zero.
            double[] arrActualBSPWinOdds = null;
            double[] arrActualBSPPlaceOdds = null;
            // Ratio arrays returned by GetOddsForChecking. GetOddsRatio picks one of the three
            // according to UseOdds for the maximum odds ratio check.
            double[] arrRatios1 = null;
            double[] arrRatios2 = null;
            double[] arrRatios3 = null;
            // Win and place ratio views copied at the fill-in step. In this method they are read
            // only as plugin data.
            double[] arrWinRatios1 = null;
            double[] arrWinRatios2 = null;
            double[] arrWinRatios3 = null;
            double[] arrPlaceRatios1 = null;
            double[] arrPlaceRatios2 = null;
            double[] arrPlaceRatios3 = null;
            // Matched money and matched percentage per runner in ranked order. They are always
            // taken from the current race, not from the win or place view, and feed the
            // min-matched check and the volume-based distance checks.
            double[] arrMatchedAmounts = null;
            double[] arrWinMatchedAmounts = null;
            double[] arrPlaceMatchedAmounts = null;
            double[] arrMatchedPercentages = null;
            double[] arrWinMatchedPercentages = null;
            double[] arrPlaceMatchedPercentages = null;
            // Reordered Betfair order indices, copied after GetOddsForChecking. They are passed to
            // the plugin as nBFIndex.
            Int32[] nFinalBFIndices = null;
            // Ratings in ranked order taken from whichever market is the win market. They are
            // passed to the plugin as nRating.
            Int64[] nFinalRatings = null;
            // Rank of each runner in ranked order, with 1 at the top. Equal ranks can appear when
            // joint favourites are allowed. A rank r is later tested as bit 2^(r-1) against
            // Criteria.Horses.Ranking.
            int[] nFinalRankings = null;
            // Reverse ranking per runner from SetReverseRankingValue. It is tested as a bit
            // against Criteria.Horses.LastRanking, drives the last-fav units and is passed to the
            // plugin as nLastRank.
            int[] nArrFCIndices = null;
            // How many runners share the current runner's rank. A value above 1 blocks the runner
            // unless BetOnJointFavs is set, and it is passed to AddSelection together with the
            // split-stake flag.
            Int32 nNumAtCurrentRank = 1;
            // Ranking field code from eRankingFields. It is negated when the sort key came from
            // the associated market, then passed to ReorderArraysIntoCorrectOrder, so its sign
            // records which market's IDs were sorted.
            Int32 nZeroOrMinus = 0;
            // Sum of TotalAmountMatched over the current race's runners. It feeds
            // GetMatchedPercentages and the plugin's dTotalMatched.
            double dTotalDistance      = 0;
            // Same matched total for the associated race, used only for the associated matched
            // percentages.
            double dInitialAssocUnits  = 0;
            // Snapshot results are declared once for the whole method. After one runner's movement
            // check they keep that runner's values until GetSnapshotMovement runs again, and the
            // plugin data receives whatever they hold at that moment.
            Double dSnap1Odds          = 0;
            Double dSnap2Odds          = 0;
            Double dSteamerMovement    = 0;
            Double dDrifterMovement    = 0;
            Double dPctVolumeMovement  = 0;
            // The before state is this tab's first snapshot and the after state is the live
            // MarketInfo. GetSnapshotMovement compares the two.
            BetfairMarketInfo theBeforeState = null;
            BetfairMarketInfo theAfterState = null;
            // Set once the steamer check has settled a runner, so that the drifter check is
            // skipped. It is reset to false only when a movement is read successfully.
            bool bSkipPriceCheck = false;
            // Position counter reused by both data-gathering loops and by the main selection loop,
            // which resets it to zero first.
            Int32 nHRIndex = 0;
            // Index into TodaysBetfairRaces of the race whose snapshots are compared: either this
            // race or its associated race.
            Int32 nSteamerIndex = 0;
            // Rating tested by the rating checks: the plain rating by default, or the official
            // rating when the OR checkbox is ticked.
            Int64 nCurrentRating = 0;
            // Display name used in runner commentaries. It is assigned only when the global runner
            // lookup succeeds.
            string sSelectionName = string.Empty;

            //
            // Initialisation
            //
            backSelectionIDs = string.Empty;
            laySelectionIDs = string.Empty;

            //
            // Validate pointers
            //
            if (Parameters == null ||
                Criteria == null ||
                Criteria.Horses == null ||
                GlobalModule.TodaysBetfairRaces[nRace] == null ||
                GlobalModule.TodaysBetfairRaces[nRace].Runners == null ||
                GlobalModule.TodaysBetfairRaces[nRace].MarketInfo == null ||
                GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners == null ||
                GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length == 0)
            {
                // Missing global race data, missing criteria or a market with no runners stops
                // processing before any array is sized from MarketInfo.Runners.Length.
                SetCommentary(theRace, "No race information available");
                // Parameters is itself one of the failed conditions, so it is checked again before
                // LogDebug is read. The log line is written only when theRace.CommentaryChanged is
                // set.
                if (Parameters != null && Parameters.LogDebug && theRace.CommentaryChanged)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                }
                return;
            }

            //
            // If associated race is required then validate the associated race object
            //
            if (nAssocRace >= 0 && IsAssocRaceRequired(Criteria, GlobalModule.TodaysBetfairRaces[nRace]))
            {
                // A negative nAssocRace means there is no associated market. The associated data
                // is validated only when an index exists and IsAssocRaceRequired reports that the
                // criteria need it; the same test later decides whether the associated arrays are
                // filled.
                if (GlobalModule.TodaysBetfairRaces[nAssocRace] == null ||
                    GlobalModule.TodaysBetfairRaces[nAssocRace].Runners == null ||
                    GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo == null ||
                    GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners == null ||
                    GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length == 0)
                {
                    // Same early exit for the associated market. Like the other SetCommentary
                    // exits, it writes to the debug log only when theRace.CommentaryChanged is
                    // set.
                    SetCommentary(theRace, "No associated race information available");
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                    }
                    return;
                }
            }

            //
            // If we are processing sequentially and this tab is not the active one then skip it.
            //
            Parameters.LinkSeqIndex = GetValidSequentialIndex();
            // LinkSeqIndex is refreshed on Parameters before the tab test. This tab's own number
            // is read from base.Tag as an int, so Tag must hold a boxed int.
            if (!CheckSequentialTab((int)base.Tag))
            {
                // This commentary is assigned directly rather than through SetCommentary. It is
                // therefore logged on every call instead of only when the text changes.
                theRace.Commentary = "Sequential linked tabs in operation (this tab is not the 'active' tab)";
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                }
                return;
            }

            //
            // Validate linked tabs
            //
            if (!CheckLinkedRaces(theRace.MarketID))
            {
                // CheckLinkedRaces receives this market's ID. A false result means a linked tab
                // already holds a bet on the race, so this tab selects nothing.
                theRace.Commentary = "A bet on this race already exists on a linked betting tab";
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                }
                return;
            }

            //
            // Validate NRS since snapshot setting - if the race contains non-runners declared since the
            // first snapshot taken then we can't process it.
            //
            if (chkHorseNoNRSinceSnap1.Checked && !IsBlank(theRace.TimeSnapshot1Taken) &&  NRSinceSnap1(theRace) > 0)
            {
                // Applies only when the checkbox is ticked and the first snapshot time is not
                // blank. A single non-runner declared since that snapshot is enough to skip the
                // race.
                SetCommentary(theRace, "Race contains non-runners declared after first snapshot taken");
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                }
                return;
            }

            //
            // Validate the FC Index rankings - if FC Indices are being used then make sure the race
            // can be ranked by them.
            //
            if (Criteria.Horses.AutoSubType == 5)
            {
                // AutoSubType 5 needs FC indices for ranking. RaceHasFCIndices decides whether
                // this race has them; if not, the race is dropped before any data is gathered.
                if (!RaceHasFCIndices(nRace))
                {
                    SetCommentary(theRace, "Race cannot be ranked by FC Index");
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                    }
                    return;
                }
            }

            //
            // Race status check - if flags are mandated and they're not loaded then give up now.
            //
            if ((GlobalModule.TodaysBetfairRaces[nRace].Country <= 2) && !GlobalModule.HorseDataLoaded)
            {
                // Countries numbered 2 or lower depend on the horse data load. With flags mandated
                // and nothing loaded, no runner could pass the flag checks, so the whole race is
                // skipped.
                if (Criteria.Horses.FlagsAreMandated)
                {
                    SetCommentary(theRace, "Mandated flags specified - but flags are not loaded");
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                    }
                    return;
                }
            }

            //
            // Liquidity check - if we have specified a minimum liquidity value then make sure the race
            // meets that liquidity minimum.
            //
            if (Criteria.Horses.MinLiquidity >= 0.01)
            {
                // Check minimum liquidity
                if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.TotalMatched < Criteria.Horses.MinLiquidity)
                {
                    // A MinLiquidity below 0.01 switches this check off. For example, MinLiquidity
                    // 500 with a market TotalMatched of 320 stops the race with "Liquidity too low
                    // (320) - Min: 500".
                    SetCommentary(theRace, string.Format("Liquidity too low ({0}) - Min: {1}", GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.TotalMatched, Criteria.Horses.MinLiquidity));
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                    }
                    return;
                }
            }

            //
            // Going check - if its specified, is the going in the race different to the specified value(s)
            //
            if (GlobalModule.TodaysBetfairRaces[nRace].Country < (int)eCountry.USA)
            {
                // An empty going filter is written back into the shared Criteria as the |ALL|
                // marker. Later calls and other readers of Criteria therefore see the marker
                // rather than an empty value.
                if (string.IsNullOrEmpty(Criteria.Horses.UKRaceGoing))
                {
                    Criteria.Horses.UKRaceGoing = "|ALL|";
                }
                if (Criteria.Horses.UKRaceGoing != "|ALL|")
                {
                    // The normalised going is wrapped in pipes so that Contains matches whole
                    // entries of the pipe-separated filter. With a filter of |A|B|, a going of B
                    // becomes |B| and passes, while a going that is only part of an entry does not
                    // match.
                    string sRaceGoing = string.Format("|{0}|", Utils.NormaliseGoing(GlobalModule.TodaysBetfairRaces[nRace].Going));
                    if (!Criteria.Horses.UKRaceGoing.Contains(sRaceGoing))
                    {
                        // The pipes are stripped again so that the commentary shows the bare going
                        // value.
                        SetCommentary(theRace, string.Format("Invalid going ({0})", sRaceGoing.Replace("|", "")));
                        if (Parameters.LogDebug && theRace.CommentaryChanged)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        }
                        return;
                    }
                }
            }

            //
            // Race class check
            // 
            if (GlobalModule.TodaysBetfairRaces[nRace].Country == (int)eCountry.UK)
            {
                // CheckRaceClass returns the class through nRaceClass so it can be shown in the
                // commentary. GlobalModule.IgnoreClass lets a failed class through.
                int nRaceClass = 0;
                if (!CheckRaceClass(nRace, out nRaceClass) && !GlobalModule.IgnoreClass)
                {
                    SetCommentary(theRace, string.Format("Invalid race class ({0})", nRaceClass));
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                    }
                    return;
                }
            }

            //
            // Course type check - if the course type is unknown then fail unless course
            // type is being ignored - otherwise check it against the specified value.
            //
            Int32 nCourseType = Utils.FindRaceCourseType(nRace);
            // FindRaceCourseType returns -1 when the course type is unknown. That fails the race
            // unless GlobalModule.IgnoreCourseType is set, in which case the bitmask test below is
            // not applied.
            if (nCourseType == -1)
            {
                if (!GlobalModule.IgnoreCourseType)
                {
                    SetCommentary(theRace, "Course type is unknown");
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                    }
                    return;
                }
            }
            else
            {
                // Course types are bit flags, and the race's bits must all be in the criteria
                // mask. With CourseType 3 (bits 1 and 2), a race type of 2 gives 3 & 2 = 2 and
                // passes, while a race type of 4 gives 0 and fails.
                if ((Criteria.Horses.CourseType & nCourseType) != nCourseType)
                {
                    SetCommentary(theRace, string.Format("Invalid course type ({0})", GetCourseTypeString(nCourseType)));
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                    }
                    return;
                }
            }

            //
            // Recovery staking plan check - if we're using one of these staking plans then
            // don't process this event further now we have some attempted bets or bets being processed.
            //
            if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters))
            {
                // Under a recovery staking plan, one attempted bet or one bet still processing on
                // the race is enough to stop further selections on it.
                if ((theRace.AttemptedBets != null && theRace.AttemptedBets.Count >= 1) ||
                    (theRace.ProcessingIDs != null && theRace.ProcessingIDs.Count >= 1))
                {
                    // An existing "Bets identified" commentary is left in place instead of being
                    // overwritten by the processing message.
                    if (theRace.Commentary != "Bets identified")
                    {
                        SetCommentary(theRace, "Selections processing/already processed");
                    }
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                    }
                    return;
                }
            }

            //
            // Check the max bets doesn't apply - if we've already placed the maximum number of bets
            // as specified then there's no need to process this race.
            //
            List<Int64> lstProcessingSelections = new List<Int64>();
            // Attempted bets plus processing IDs are counted for the max bets and max percentage
            // limits below. The processing IDs are added through AddUniqueIDsToList.
            if (theRace.AttemptedBets != null)
            {
                lstProcessingSelections.AddRange(theRace.AttemptedBets);
            }
            if (theRace.ProcessingIDs != null)
            {
                AddUniqueIDsToList(theRace.ProcessingIDs, lstProcessingSelections);
            }
            // A MaxBets of 50 or more turns off both this limit and the percentage limit that
            // follows.
            if (Criteria.Horses.MaxBets < 50 && lstProcessingSelections.Count >= Criteria.Horses.MaxBets)
            {
                if (theRace.Commentary != "Bets identified")
                {
                    SetCommentary(theRace, "Selections processing/already processed");
                }
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                }
                return;
            }
            //
            // Max pct check
            //
            if (Criteria.Horses.MaxBets < 50 && Math.Round((double)((double)lstProcessingSelections.Count / (double)theRace.NumRunners) * 100) >= Criteria.Horses.MaxPct)
            {
                // Reached when the share of runners already bet on, Math.Round(count / NumRunners
                // * 100), meets MaxPct. One of 8 runners is 12.5, which Math.Round's default
                // half-to-even rounding makes 12, so a MaxPct of 13 lets the race through. With
                // NumRunners 0, any count above zero gives infinity and stops the race, while a
                // count of 0 gives NaN and passes.
                if (theRace.Commentary != "Bets identified")
                {
                    SetCommentary(theRace, "Selections processing/already processed");
                }
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                }
                return;
            }

            //
            // Check the number of Betfair runners is within range specified
            //
            if (GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners < Criteria.Horses.MinRunners || GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners > Criteria.Horses.MaxRunners)
            {
                // Both bounds are inclusive and use the Betfair runner count. With MinRunners 5
                // and MaxRunners 12, races of 5 to 12 runners continue.
                SetCommentary(theRace, string.Format("The number of runners ({0}) was outside the specified range: {1}-{2}", GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners, Criteria.Horses.MinRunners, Criteria.Horses.MaxRunners));
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                }
                return;
            }

            //
            // Check the book % - if custom criteria specifies a value check it
            // but check it differently depending on whether we're backing or laying.
            //
            if (Criteria.Horses.BookPct > 0)
            {
                // GetBookValue is compared in opposite directions: a back tab needs a book of at
                // least BookPct, and any other bet type needs at most BookPct. A BookPct of 0 or
                // less skips the test.
                double dBookValue = GetBookValue(nRace);
                if (Parameters.BetType == (int)TBEInterfaces.eBetType.Back)
                {
                    if (dBookValue < Criteria.Horses.BookPct)
                    {
                        // These book exits set the commentary directly and write no debug line,
                        // unlike the exits above.
                        theRace.Commentary = string.Format("The book % ({0:F2}) is less than the min specified:  {1:F2}", dBookValue, Criteria.Horses.BookPct);
                        return;
                    }
                }
                else
                {
                    if (dBookValue > Criteria.Horses.BookPct)
                    {
                        theRace.Commentary = string.Format("The book % ({0:F2}) is greater than the max specified:  {1:F2}", dBookValue, Criteria.Horses.BookPct);
                        return;
                    }
                }
            }

            //
            // In-play bets - wait until the relevant market(s) have gone in-play
            //
            if (Criteria.Horses.AllowInPlayBets)
            {
                // With in-play bets allowed, the race is held while a market it depends on goes in
                // play but still shows an InPlayDelay of 0. Which market is watched depends on
                // whether this is the WinAndPlaces market and on the cross-market options.
                if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEInterfaces.eMarketType.WinAndPlaces)
                {
                    // When win odds are used for this place market, the associated market is
                    // watched. An each-way bet also watches this market's own
                    // MarketInfo.InPlayDelay.
                    if (Criteria.Horses.RankWithWinForPlace || Criteria.Horses.WinForPlace)
                    {
                        if ((nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay == 0) ||
                            (Criteria.Horses.EWBet && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.InPlayDelay == 0))
                        {
                            SetCommentary(theRace, "Waiting for associated market to go InPlay");
                            if (Parameters.LogDebug && theRace.CommentaryChanged)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            }
                            return;
                        }
                    }
                    else
                    {
                        // Without cross-market options this market watches itself, reading
                        // theRace.InPlayDelay rather than MarketInfo.InPlayDelay. For each-way
                        // bets it also watches the associated market.
                        if ((GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay == 0) ||
                            (Criteria.Horses.EWBet && nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay == 0))
                        {
                            SetCommentary(theRace, "Waiting for race to go InPlay");
                            if (Parameters.LogDebug && theRace.CommentaryChanged)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            }
                            return;
                        }
                    }
                }
                else
                {
                    // Mirror case for the other market type: using place odds for this market
                    // makes the associated market the one that is watched.
                    if (Criteria.Horses.RankWithPlaceForWin || Criteria.Horses.PlaceForWin)
                    {
                        if ((nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay == 0) ||
                           (Criteria.Horses.EWBet && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.InPlayDelay == 0))
                        {
                            SetCommentary(theRace, "Waiting for associated market to go InPlay");
                            if (Parameters.LogDebug && theRace.CommentaryChanged)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            }
                            return;
                        }
                    }
                    else
                    {
                        // Own-market wait for the other market type, with the same each-way
                        // extension to the associated market.
                        if ((GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay == 0) ||
                            (Criteria.Horses.EWBet && nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay == 0))
                        {
                            SetCommentary(theRace, "Waiting for race to go InPlay");
                            if (Parameters.LogDebug && theRace.CommentaryChanged)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            }
                            return;
                        }
                    }
                }
            }

            //
            // If the market(s) are in-play and have already been processed using BSP or live prices
            // then there's no need to continue.
            //
            bool bBothMarkets = false;
            // Only in the All market-types mode must both markets have been processed before the
            // silent exit. bBothMarkets covers this race and bAssocRace covers the associated one.
            bool bAssocRace = false;
            if (Criteria.Horses.MarketTypes == (int)TBEInterfaces.eMarketTypes.All)
            {
                bBothMarkets = false;
                bAssocRace = false;
                // The current race counts as done when it is an in-play BSP market with a positive
                // InPlayDelay and has already been processed with the price source the criteria
                // bet with.
                if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay > 0 && Criteria.Horses.AllowInPlayBets)
                {
                    if (Criteria.Horses.BetWithBSPOdds && theRace.ProcessedActualBSP)
                    {
                        bBothMarkets = true;
                    }
                    else if (Criteria.Horses.BetWithLiveOdds && theRace.ProcessedLivePrices)
                    {
                        bBothMarkets = true;
                    }
                }
                // The associated race uses its own MarketInfo.InPlayDelay and assocRace's flags.
                // Either the BSP flag or the live-price flag can set bAssocRace because the two
                // tests are separate ifs.
                if (nAssocRace >= 0)
                {
                    if (GlobalModule.TodaysBetfairRaces[nAssocRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay > 0 && Criteria.Horses.AllowInPlayBets)
                    {
                        if (Criteria.Horses.BetWithBSPOdds && assocRace.ProcessedActualBSP)
                        {
                            bAssocRace = true;
                        }
                        if (Criteria.Horses.BetWithLiveOdds && assocRace.ProcessedLivePrices)
                        {
                            bAssocRace = true;
                        }
                    }
                }
                else
                {
                    // if there's no associated race then set the associated race flag anyway
                    bAssocRace = true;
                }
                // When both markets are done nothing new can be selected. The return leaves every
                // commentary as it was.
                if (bBothMarkets && bAssocRace)
                {
                    return;
                }
            }
            else
            {
                // Outside the All mode only the current race's flags matter. Those flags are set
                // later in this method, so after going in play a race is processed once per price
                // source and then skipped by this guard.
                if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay > 0 && Criteria.Horses.AllowInPlayBets)
                {
                    if (Criteria.Horses.BetWithBSPOdds && theRace.ProcessedActualBSP)
                    {
                        return;
                    }
                    else if (Criteria.Horses.BetWithLiveOdds && theRace.ProcessedLivePrices)
                    {
                        return;
                    }
                }
            }

            //
            // Betfair:
            // Get the Betfair prices, matched amounts, BSP's and non-runners for this race
            //
            Double[] arrPrices1  = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrPrices2  = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrPrices3  = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrBack1    = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrBack2    = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrBack3    = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrLay1     = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrLay2     = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrLay3     = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrBSP1     = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrBSP2     = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            // Live odds stay 0.0 for any runner where they are not fetched below. A zero sorts
            // ahead of every real price.
            Double[] arrLiveOdds = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            // Forecast odds come from GetFCOdds per selection ID and are the ranking key for the
            // Lowest FC Odds option.
            Double[] arrFCOdds   = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrPriceRatios1 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrPriceRatios2 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrPriceRatios3 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrAmounts1 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Double[] arrPercentages1 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            // Available amounts are reordered only by the odds-ranking branch, which is the only
            // branch that passes them to ReorderArraysIntoCorrectOrder.
            Double[] arrAmounts3 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Int64[] nArrSelectionIDs = new Int64[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            // Betfair's OrderIndex per runner is the ranking key for the FC Index order option.
            int[]    nArrOrderIndices = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            int[] nArrFCIndex = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            Int64[] nArrRating = new Int64[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            string[] nArrSelectionNames = new string[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            // Non-runner flags travel with the other arrays. The odds ranking and every reverse
            // ranking receive them.
            Boolean[] bArrNonRunners = new Boolean[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            // Each array is filled at the same index, so one position describes one runner across
            // all of them.
            for (nHRIndex = 0; nHRIndex < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length; nHRIndex++)
            {
                // NonRunner?
                bArrNonRunners[nHRIndex] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nHRIndex].NonRunner;

                // Order Index
                nArrOrderIndices[nHRIndex] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nHRIndex].OrderIndex;

                // FC Index
                nArrFCIndex[nHRIndex] = GetFCIndex(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nHRIndex].SelectionID);

                // Rating
                nArrRating[nHRIndex] = GetRating(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nHRIndex].SelectionID);

                // Selection ID
                nArrSelectionIDs[nHRIndex] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nHRIndex].SelectionID;

                // And the name of the selection
                nArrSelectionNames[nHRIndex] = GetSelectionByID(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nHRIndex].SelectionID, "ZzZz", false);

                // Then the matched amount
                dTotalDistance += GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nHRIndex].TotalAmountMatched;
                // The total accumulated above is needed by GetMatchedPercentages after the loop,
                // which is why percentages are not filled inside it.
                arrAmounts1[nHRIndex] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nHRIndex].TotalAmountMatched;
                // For this race the amount available at the first lay price is stored; the
                // associated race stores its first back amount instead.
                arrAmounts3[nHRIndex] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nHRIndex].Lay1AmountAvailable;

                // And the projected and actual BSP odds
                arrBSP1[nHRIndex] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nHRIndex].NearSPPrice;
                // NearSPPrice goes to arrBSP1 and ActualSPPrice to arrBSP2. Later code picks
                // between them by whether theRace.InPlayDelay is above zero.
                arrBSP2[nHRIndex] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nHRIndex].ActualSPPrice;

                // Then the reordered odds
                GetBFPriceArrays(nRace, nHRIndex, Parameters.BetType, Criteria.Horses.ReversePrices, arrPrices1, arrPrices2, arrPrices3, 
                                 arrPriceRatios1, arrPriceRatios2, arrPriceRatios3, arrBack1, arrBack2, arrBack3, arrLay1, arrLay2, arrLay3);

                // Get the forecast betting odds for this runner
                arrFCOdds[nHRIndex] = GetFCOdds(nRace, nArrSelectionIDs[nHRIndex]);

                // Get the live odds for this runner if available and we're are using them
                if (GlobalModule.TodaysBetfairRaces[nRace].Country <= (int)TBEInterfaces.eCountry.USA) 
                {
                    // Live odds are fetched only for countries up to eCountry.USA, with
                    // UseLiveOdds on and IsLiveCommsOK true. Otherwise the element keeps its
                    // default 0.0.
                    if(Parameters.UseLiveOdds && IsLiveCommsOK())
                    {
                        // GetLiveOddsByID receives the LiveOddsType chosen in the criteria.
                        arrLiveOdds[nHRIndex] = GetLiveOddsByID(nRace, nArrSelectionIDs[nHRIndex], Criteria.Horses.LiveOddsType);
                    }
                }
            }

            // Update the matched percentages
            GetMatchedPercentages(nRace, dTotalDistance, arrAmounts1, arrPercentages1);

            //
            // Associated race:
            // Get the same details for the associated race if it's required - otherwise create
            // same-sized arrays as the current race.
            //
            Double[] arrAssocPrices1;
            Double[] arrAssocPrices2;
            Double[] arrAssocPrices3;
            double[] arrAssocBackOdds1;
            double[] arrAssocBackOdds2;
            double[] arrAssocBackOdds3;
            double[] arrAssocLayOdds1;
            double[] arrAssocLayOdds2;
            double[] arrAssocLayOdds3;
            Double[] arrAssocBSP1;
            Double[] arrAssocBSP2;
            Double[] arrAssocLiveOdds;
            Double[] arrAssocPriceRatios1;
            Double[] arrAssocPriceRatios2;
            Double[] arrAssocPriceRatios3;
            Double[] arrAmounts2;
            Double[] arrPercentages2;
            Double[] arrAssocAmounts3;
            Int64[] nArrAssocSelectionIDs;
            int[] nArrAssocOrderIndices;
            int[] nArrAssocFCIndex;
            Int64[] nArrAssocRating;
            string[] nArrAssocSelectionNames;
            Boolean[] bArrAssocNonRunners;
            // Uses the same test as the associated-race validation above, so associated arrays are
            // filled only from a market that has already been checked for data.
            if (nAssocRace >= 0 && IsAssocRaceRequired(Criteria, GlobalModule.TodaysBetfairRaces[nRace]))
            {
                // Associated arrays take the associated market's runner count, which can differ
                // from this race's count. The place-odds length guard inside the selection loop
                // exists for that difference.
                arrAssocPrices1 = new Double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocPrices2 = new Double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocPrices3 = new Double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocBackOdds1 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocBackOdds2 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocBackOdds3 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocLayOdds1 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocLayOdds2 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocLayOdds3 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocBSP1 = new Double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocBSP2 = new Double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocLiveOdds = new Double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocPriceRatios1 = new Double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocPriceRatios2 = new Double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocPriceRatios3 = new Double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAmounts2 = new Double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrPercentages2 = new Double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                arrAssocAmounts3 = new Double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                nArrAssocSelectionIDs = new Int64[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                nArrAssocOrderIndices = new int[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                nArrAssocFCIndex = new int[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                nArrAssocRating = new Int64[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                nArrAssocSelectionNames = new string[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                bArrAssocNonRunners = new Boolean[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                // Mirrors the current-race loop over the associated market, filling each
                // associated array position by position.
                for (nHRIndex = 0; nHRIndex < GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length; nHRIndex++)
                {
                    // NonRunner?
                    bArrAssocNonRunners[nHRIndex] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[nHRIndex].NonRunner;

                    // Order Index
                    nArrAssocOrderIndices[nHRIndex] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[nHRIndex].OrderIndex;

                    // FC Index
                    nArrAssocFCIndex[nHRIndex] = GetFCIndex(nAssocRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[nHRIndex].SelectionID);

                    // Rating
                    nArrAssocRating[nHRIndex] = GetRating(nAssocRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[nHRIndex].SelectionID);

                    // Selection ID
                    nArrAssocSelectionIDs[nHRIndex] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[nHRIndex].SelectionID;

                    // And the name of the selection
                    nArrAssocSelectionNames[nHRIndex] = GetSelectionByID(nRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[nHRIndex].SelectionID, "ZzZz", false);

                    // Then the matched amount
                    dInitialAssocUnits += GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[nHRIndex].TotalAmountMatched;
                    // Associated matched amounts are totalled into dInitialAssocUnits for the
                    // associated percentages.
                    arrAmounts2[nHRIndex] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[nHRIndex].TotalAmountMatched;
                    // For the associated race the first back amount available is stored, while the
                    // current race stores its first lay amount.
                    arrAssocAmounts3[nHRIndex] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[nHRIndex].Back1AmountAvailable;

                    // And the projected and actual BSP odds
                    arrAssocBSP1[nHRIndex] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[nHRIndex].NearSPPrice;
                    // Projected and actual BSP of the associated market. They are used for
                    // cross-market BSP ranking and for the both-markets BSP waits.
                    arrAssocBSP2[nHRIndex] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[nHRIndex].ActualSPPrice;

                    // Then the reordered odds
                    GetBFPriceArrays(nAssocRace, nHRIndex, Parameters.BetType, Criteria.Horses.ReversePrices, arrAssocPrices1, arrAssocPrices2, arrAssocPrices3,
                                     arrAssocPriceRatios1, arrAssocPriceRatios2, arrAssocPriceRatios3, arrAssocBackOdds1, arrAssocBackOdds2, arrAssocBackOdds3,
                                     arrAssocLayOdds1, arrAssocLayOdds2, arrAssocLayOdds3);

                    // Get the live odds for this runner if available and we're using them
                    if (GlobalModule.TodaysBetfairRaces[nAssocRace].Country <= (int)TBEInterfaces.eCountry.USA)
                    {
                        if(Parameters.UseLiveOdds && IsLiveCommsOK())
                        {
                            arrAssocLiveOdds[nHRIndex] = GetLiveOddsByID(nRace, nArrAssocSelectionIDs[nHRIndex], Criteria.Horses.LiveOddsType);
                        }
                    }
                }

                // Update the matched percentages for the associated runners
                GetMatchedPercentages(nAssocRace, dInitialAssocUnits, arrAmounts2, arrPercentages2);
            }
            else
            {
                // Assoc. race is not required so create the same-sized arrays as the current race
                arrAssocPrices1 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                // Zero-filled arrays the size of the current race are created so that ranking,
                // reordering and the win/place copies can run unchanged without an associated
                // market. Every associated value starts as 0.
                arrAssocPrices2 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAssocPrices3 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAssocBackOdds1 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAssocBackOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAssocBackOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAssocLayOdds1 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAssocLayOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAssocLayOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAssocBSP1 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAssocBSP2 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAssocLiveOdds = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAssocPriceRatios1 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAssocPriceRatios2 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAssocPriceRatios3 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAmounts2 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrPercentages2 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                arrAssocAmounts3 = new Double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                nArrAssocSelectionIDs = new Int64[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                nArrAssocOrderIndices = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                nArrAssocFCIndex = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                nArrAssocRating = new Int64[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                nArrAssocSelectionNames = new string[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                bArrAssocNonRunners = new Boolean[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            }

            //
            // Rank the data accordingly - we keep copies of the original selection IDs of both
            // markets so that the other arrays can be reordered to match the ranking order.
            //
            if (Criteria.Horses.AutoSubType == (int)eAutoTypeHorse.Odds)
            {
                //
                // "Lowest Betfair Odds"
                //
                CopyArray(nArrSelectionIDs, ref naBFSelectionIDs, nArrSelectionIDs.Length);
                // Both ID arrays are copied in their original order before Array.Sort rearranges
                // them. ReorderArraysIntoCorrectOrder receives the originals alongside the ranked
                // order.
                CopyArray(nArrAssocSelectionIDs, ref naAssocBFSelectionIDs, nArrAssocSelectionIDs.Length);

                // Live-odds ranking applies only to countries up to eCountry.USA with
                // RankWithLiveOdds set. Every other case ranks on Betfair prices.
                if (GlobalModule.TodaysBetfairRaces[nRace].Country <= (int)eCountry.USA && Criteria.Horses.RankWithLiveOdds)
                {
                    //
                    // Live odds sort
                    //
                    if (IsLiveCommsOK() && CheckOddsExist(arrLiveOdds))
                    {
                        // The live odds are logged before the sort, in the original runner order.
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: Live odds ={1}", nRace, Utils.OutputDArrayString(arrLiveOdds)));
                        }
                        // Array.Sort(keys, items) sorts the odds ascending and moves the selection
                        // IDs with them, so the shortest price comes first. The sort is not
                        // stable, so runners with equal odds may come out in either order.
                        Array.Sort(arrLiveOdds, nArrSelectionIDs);
                        CopyArray(arrLiveOdds, ref arrOdds, arrLiveOdds.Length);
                        CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                        // A positive code means the sorted IDs belong to the current race.
                        nZeroOrMinus = (int)eRankingFields.Live;
                    }
                    else
                    {
                        //
                        // Live odds are not available - fall back to Betfair odds if requested
                        //
                        if(GlobalModule.FallbackToBetfairOdds)
                        {

                            // Live odds are unusable here, so the fallback ranks on the first lay
                            // price when GlobalModule.RankWithLayOdds is set and on arrPrices1
                            // otherwise.
                            if (GlobalModule.RankWithLayOdds)
                            {
                                Array.Sort(arrLay1, nArrSelectionIDs);
                                CopyArray(arrLay1, ref arrOdds, arrLay1.Length);
                                CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                                nZeroOrMinus = (int)eRankingFields.Lay;
                            }
                            else
                            {
                                Array.Sort(arrPrices1, nArrSelectionIDs);
                                CopyArray(arrPrices1, ref arrOdds, arrPrices1.Length);
                                CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                                nZeroOrMinus = (int)eRankingFields.Win;
                            }
                        }
                        else
                        {
                            // Without live odds and without a fallback the race cannot be ranked,
                            // so processing stops with no selections.
                            theRace.Commentary = "Live odds requested but not available. No fallback specified";
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            }
                            return;
                        }
                    }
                }
                else
                {
                    //
                    // Betfair odds sort
                    //
                    if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)eMarketType.WinPlace)
                    {
                        // For a win market ranked on place odds, the associated market's arrays
                        // are sorted. The ranked IDs are therefore associated selection IDs, and
                        // the code is negated.
                        if (Criteria.Horses.RankWithPlaceForWin && nAssocRace >= 0) // rank with place (for chosen win)
                        {
                            if (Criteria.Horses.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                            {
                                // A positive InPlayDelay sorts the associated actual BSP;
                                // otherwise the associated projected BSP is sorted.
                                if (theRace.InPlayDelay > 0)
                                {
                                    // wants actual BSP for this runner
                                    Array.Sort(arrAssocBSP2, nArrAssocSelectionIDs);
                                    CopyArray(arrAssocBSP2, ref arrOdds, arrAssocBSP2.Length);
                                    CopyArray(nArrAssocSelectionIDs, ref naSelectionIDs, nArrAssocSelectionIDs.Length);
                                    // Negated so that ReorderArraysIntoCorrectOrder can tell that
                                    // the key belonged to the associated market.
                                    nZeroOrMinus = -(int)eRankingFields.BSP2;
                                }
                                else
                                {
                                    // wants place BSP approximation for this runner
                                    Array.Sort(arrAssocBSP1, nArrAssocSelectionIDs);
                                    CopyArray(arrAssocBSP1, ref arrOdds, arrAssocBSP1.Length);
                                    CopyArray(nArrAssocSelectionIDs, ref naSelectionIDs, nArrAssocSelectionIDs.Length);
                                    nZeroOrMinus = -(int)eRankingFields.BSP1;
                                }
                            }
                            else if (GlobalModule.RankWithLayOdds)
                            {
                                // This branch sorts nArrAssocSelectionIDs against the associated
                                // lay odds, like the neighbouring associated branches.
                                Array.Sort(arrAssocLayOdds1, nArrAssocSelectionIDs);
                                CopyArray(arrAssocLayOdds1, ref arrOdds, arrAssocLayOdds1.Length);
                                CopyArray(nArrAssocSelectionIDs, ref naSelectionIDs, nArrAssocSelectionIDs.Length);
                                // Negated like the other associated ranking keys.
                                nZeroOrMinus = -(int)eRankingFields.Lay;
                            }
                            else
                            {
                                // the default - rank on Betfair odds of the associated race
                                Array.Sort(arrAssocPrices1, nArrAssocSelectionIDs);
                                // The default associated key is arrAssocPrices1 as filled by
                                // GetBFPriceArrays for this bet type and ReversePrices setting.
                                CopyArray(arrAssocPrices1, ref arrOdds, arrAssocPrices1.Length);
                                CopyArray(nArrAssocSelectionIDs, ref naSelectionIDs, nArrAssocSelectionIDs.Length);
                                nZeroOrMinus = -(int)eRankingFields.Win;
                            }
                        }
                        else if (Criteria.Horses.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                        {
                            // The current race's own BSP ranking: actual BSP once InPlayDelay is
                            // above zero, projected BSP before that.
                            if(theRace.InPlayDelay > 0)
                            {
                                // wants actual BSP for this runner
                                Array.Sort(arrBSP2, nArrSelectionIDs);
                                CopyArray(arrBSP2, ref arrOdds, arrBSP2.Length);
                                CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                                nZeroOrMinus = (int)eRankingFields.BSP2;
                            }
                            else
                            {
                                // wants BSP approximation for this runner
                                Array.Sort(arrBSP1, nArrSelectionIDs);
                                CopyArray(arrBSP1, ref arrOdds, arrBSP1.Length);
                                CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                                nZeroOrMinus = (int)eRankingFields.BSP1;
                            }
                        }
                        else if (GlobalModule.RankWithLayOdds)
                        {
                            // Lay odds are logged both before and after the sort so that the
                            // reordering can be checked in the debug log.
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (before) ={1}", nRace, Utils.OutputDArrayString(arrLay1)));
                            }
                            Array.Sort(arrLay1, nArrSelectionIDs);
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (after) ={1}", nRace, Utils.OutputDArrayString(arrLay1)));
                            }
                            CopyArray(arrLay1, ref arrOdds, arrLay1.Length);
                            CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                            nZeroOrMinus = (int)eRankingFields.Lay;
                        }
                        else
                        {
                            // Default ranking key for the win market: arrPrices1 from
                            // GetBFPriceArrays, which received the bet type and ReversePrices
                            // flag.
                            Array.Sort(arrPrices1, nArrSelectionIDs);
                            CopyArray(arrPrices1, ref arrOdds, arrPrices1.Length);
                            CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                            nZeroOrMinus = (int)eRankingFields.Win;
                        }
                    }
                    else
                    {
                        // Place-market side: ranking with win odds sorts the associated market's
                        // arrays and negates the code.
                        if (Criteria.Horses.RankWithWinForPlace && nAssocRace >= 0) // rank with win (for chosen place)
                        {
                            if (Criteria.Horses.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                            {
                                // The same actual-versus-projected BSP choice, taken from the
                                // associated market.
                                if (theRace.InPlayDelay > 0)
                                {
                                    // wants actual BSP for this runner
                                    Array.Sort(arrAssocBSP2, nArrAssocSelectionIDs);
                                    CopyArray(arrAssocBSP2, ref arrOdds, arrAssocBSP2.Length);
                                    CopyArray(nArrAssocSelectionIDs, ref naSelectionIDs, nArrAssocSelectionIDs.Length);
                                    nZeroOrMinus = -(int)eRankingFields.BSP2;
                                }
                                else
                                {
                                    // wants win BSP approximation for this runner
                                    Array.Sort(arrAssocBSP1, nArrAssocSelectionIDs);
                                    CopyArray(arrAssocBSP1, ref arrOdds, arrAssocBSP1.Length);
                                    CopyArray(nArrAssocSelectionIDs, ref naSelectionIDs, nArrAssocSelectionIDs.Length);
                                    nZeroOrMinus = -(int)eRankingFields.BSP1;
                                }
                            }
                            else if (GlobalModule.RankWithLayOdds)
                            {
                                Array.Sort(arrAssocLayOdds1, nArrAssocSelectionIDs);
                                CopyArray(arrAssocLayOdds1, ref arrOdds, arrAssocLayOdds1.Length);
                                CopyArray(nArrAssocSelectionIDs, ref naSelectionIDs, nArrAssocSelectionIDs.Length);
                                nZeroOrMinus = -(int)eRankingFields.Lay;
                            }
                            else
                            {
                                // the default - rank with Betfair win odds of the associated race
                                Array.Sort(arrAssocPrices1, nArrAssocSelectionIDs);
                                CopyArray(arrAssocPrices1, ref arrOdds, arrAssocPrices1.Length);
                                CopyArray(nArrAssocSelectionIDs, ref naSelectionIDs, nArrAssocSelectionIDs.Length);
                                nZeroOrMinus = -(int)eRankingFields.Win;
                            }
                        }
                        else if (Criteria.Horses.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                        {
                            // wants BSP odds for this market
                            if(theRace.InPlayDelay > 0)
                            {
                                // Same BSP choice for the place market's own prices.
                                Array.Sort(arrBSP2, nArrSelectionIDs);
                                CopyArray(arrBSP2, ref arrOdds, arrBSP2.Length);
                                CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                                nZeroOrMinus = (int)eRankingFields.BSP2;
                            }
                            else
                            {
                                Array.Sort(arrBSP1, nArrSelectionIDs);
                                CopyArray(arrBSP1, ref arrOdds, arrBSP1.Length);
                                CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                                nZeroOrMinus = (int)eRankingFields.BSP1;
                            }
                        }
                        else if (GlobalModule.RankWithLayOdds)
                        {
                            // Ranks this market on its first lay price when RankWithLayOdds is
                            // set.
                            Array.Sort(arrLay1, nArrSelectionIDs);
                            CopyArray(arrLay1, ref arrOdds, arrLay1.Length);
                            CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);

                            nZeroOrMinus = (int)eRankingFields.Lay;
                        }
                        else
                        {
                            // Default for the place market: its own arrPrices1.
                            Array.Sort(arrPrices1, nArrSelectionIDs);
                            CopyArray(arrPrices1, ref arrOdds, arrPrices1.Length);
                            CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                            nZeroOrMinus = (int)eRankingFields.Win;
                        }
                    }
                }

                //
                // The arrays are reordered based on the sort - now re-order the other arrays
                // into the same order so that they are cross-refed accordingly.
                //
                ReorderArraysIntoCorrectOrder(nRace,
                                              nAssocRace,
                                              nZeroOrMinus,
                                              ref arrLiveOdds,
                                              ref arrFCOdds,
                                              ref arrPrices1,
                                              ref arrPrices2,
                                              ref arrPrices3,
                                              ref arrBack1,
                                              ref arrBack2,
                                              ref arrBack3,
                                              ref arrLay1,
                                              ref arrLay2,
                                              ref arrLay3,
                                              ref arrPriceRatios1,
                                              ref arrPriceRatios2,
                                              ref arrPriceRatios3,
                                              ref arrBSP1,
                                              ref arrBSP2,
                                              ref arrAmounts1,
                                              ref arrPercentages1,
                                              ref nArrSelectionIDs,
                                              ref nArrOrderIndices,
                                              ref nArrFCIndex,
                                              ref nArrRating,
                                              ref nArrSelectionNames,
                                              ref arrAssocPrices1,
                                              ref arrAssocPrices2,
                                              ref arrAssocPrices3,
                                              ref arrAssocBackOdds1,
                                              ref arrAssocBackOdds2,
                                              ref arrAssocBackOdds3, 
                                              ref arrAssocLayOdds1,
                                              ref arrAssocLayOdds2,
                                              ref arrAssocLayOdds3,
                                              ref arrAssocPriceRatios1,
                                              ref arrAssocPriceRatios2,
                                              ref arrAssocPriceRatios3,
                                              ref arrAssocBSP1,
                                              ref arrAssocBSP2,
                                              ref arrAmounts2,
                                              ref arrPercentages2,
                                              ref nArrAssocSelectionIDs,
                                              ref nArrAssocOrderIndices,
                                              ref nArrAssocFCIndex,
                                              ref nArrAssocRating,
                                              ref nArrAssocSelectionNames,
                                              ref bArrNonRunners,
                                              ref bArrAssocNonRunners,
                                              ref arrAmounts3,
                                              ref arrAssocAmounts3,
                                              naSelectionIDs,
                                              naBFSelectionIDs,
                                              naAssocBFSelectionIDs);

                // ReorderArraysIntoCorrectOrder has just received every per-runner array by ref
                // together with the original and ranked ID orders. All later code indexes these
                // arrays by ranked position. This odds branch also passes arrAmounts3 and
                // arrAssocAmounts3, which the other ranking branches do not pass.
                OutputReorderedDebugArrays(nRace, arrPrices1, arrBSP1, arrBSP2, arrLiveOdds, arrFCOdds, arrAmounts1, 
                                           nArrSelectionIDs, nArrOrderIndices, nArrRating, nArrSelectionNames, arrAssocPrices1,
                                           arrAssocBSP1, arrAssocBSP2, arrAmounts2, nArrAssocSelectionIDs,
                                           nArrAssocOrderIndices, nArrAssocRating, nArrAssocSelectionNames, nAssocRace);

                // These dumps show the reordered arrays next to the ranking key, so a mismatch
                // between them is visible in the log.
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair available amounts (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAmounts3)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrBack1)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrLay1)));
                }
                if (Parameters.LogDebug && nAssocRace >= 0)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAssocBackOdds1)));
                }
                if (Parameters.LogDebug && nAssocRace >= 0)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAssocLayOdds1)));
                }
                if (Parameters.LogDebug)
                {
                    // arrOdds and naSelectionIDs are the pair the ranking is built from; logging
                    // both shows which price produced which rank.
                    Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(arrOdds)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(naSelectionIDs)));
                }

                // AllRunners forces joint favourites on for ranking. The joint-favourite betting
                // test later uses BetOnJointFavs, which is a separate setting.
                bAllowJointFavs = Criteria.Horses.AllowJointFavs;
                if (Criteria.Horses.AllRunners)
                {
                    bAllowJointFavs = true;
                }

                //
                // Calculate ranking
                //
                nFinalRankings = new Int32[arrOdds.Length];
                // SetRankingValueByOdds2 receives the ascending odds and the reordered non-runner
                // flags and writes ranks into nFinalRankings. nFinalRankings must already be sized
                // to arrOdds.Length.
                SetRankingValueByOdds2(bAllowJointFavs, arrOdds, bArrNonRunners, ref nFinalRankings);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(nFinalRankings)));
                }

                //
                // Calculate reverse ranking.
                //
                nArrFCIndices = new Int32[nFinalRankings.Length];
                // Must run after the ranking because it reads nFinalRankings. The loop compares
                // its values with the Criteria.Horses.LastRanking mask.
                SetReverseRankingValue(nFinalRankings, bArrNonRunners, bAllowJointFavs, ref nArrFCIndices);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(nArrFCIndices)));
                }
            }
            else if (Criteria.Horses.AutoSubType == (int)eAutoTypeHorse.FCForm)
            {
                //
                // "Lowest FC Index" 
                //
                CopyArray(nArrSelectionIDs, ref naBFSelectionIDs, nArrSelectionIDs.Length);
                // Lowest FC Index ranks on the OrderIndex values read from MarketInfo.Runners.
                CopyArray(nArrAssocSelectionIDs, ref naAssocBFSelectionIDs, nArrAssocSelectionIDs.Length);
                // Sorting nArrOrderIndices ascending moves the IDs with it. The index array itself
                // is then in ranked order, ready for SetRankingValueByIndex.
                Array.Sort(nArrOrderIndices, nArrSelectionIDs);
                CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                // This code marks the key as this race's own order index, so the sign is positive.
                nZeroOrMinus = (int)eRankingFields.FCIndex;

                // Re-order the other arrays to match
                ReorderArraysIntoCorrectOrder(nRace,
                                              nAssocRace,
                                              nZeroOrMinus,
                                              ref arrLiveOdds,
                                              ref arrFCOdds,
                                              ref arrPrices1,
                                              ref arrPrices2,
                                              ref arrPrices3,
                                              ref arrBack1,
                                              ref arrBack2,
                                              ref arrBack3,
                                              ref arrLay1,
                                              ref arrLay2,
                                              ref arrLay3,
                                              ref arrPriceRatios1,
                                              ref arrPriceRatios2,
                                              ref arrPriceRatios3,
                                              ref arrBSP1,
                                              ref arrBSP2,
                                              ref arrAmounts1,
                                              ref arrPercentages1,
                                              ref nArrSelectionIDs,
                                              ref nArrOrderIndices,
                                              ref nArrFCIndex,
                                              ref nArrRating,
                                              ref nArrSelectionNames,
                                              ref arrAssocPrices1,
                                              ref arrAssocPrices2,
                                              ref arrAssocPrices3,
                                              ref arrAssocBackOdds1,
                                              ref arrAssocBackOdds2,
                                              ref arrAssocBackOdds3, 
                                              ref arrAssocLayOdds1,
                                              ref arrAssocLayOdds2,
                                              ref arrAssocLayOdds3, 
                                              ref arrAssocPriceRatios1,
                                              ref arrAssocPriceRatios2,
                                              ref arrAssocPriceRatios3,
                                              ref arrAssocBSP1,
                                              ref arrAssocBSP2,
                                              ref arrAmounts2,
                                              ref arrPercentages2,
                                              ref nArrAssocSelectionIDs,
                                              ref nArrAssocOrderIndices,
                                              ref nArrAssocFCIndex,
                                              ref nArrAssocRating,
                                              ref nArrAssocSelectionNames,
                                              ref bArrNonRunners,
                                              ref bArrAssocNonRunners,
                                              naSelectionIDs,
                                              naBFSelectionIDs,
                                              naAssocBFSelectionIDs);

                //
                // Test dump
                //
                CopyArray(arrPrices1, ref arrOdds, arrPrices1.Length);
                // With no odds key, arrOdds is filled from the reordered win prices only for the
                // dump, the logs and the plugin.
                OutputReorderedDebugArrays(nRace, arrPrices1, arrBSP1, arrBSP2, arrLiveOdds, arrFCOdds, arrAmounts1,
                                           nArrSelectionIDs, nArrOrderIndices, nArrRating, nArrSelectionNames, arrAssocPrices1,
                                           arrAssocBSP1, arrAssocBSP2, arrAmounts2, nArrAssocSelectionIDs,
                                           nArrAssocOrderIndices, nArrAssocRating, nArrAssocSelectionNames, nAssocRace);

                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrBack1)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrLay1)));
                }
                if (Parameters.LogDebug && nAssocRace >= 0)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAssocBackOdds1)));
                }
                if (Parameters.LogDebug && nAssocRace >= 0)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAssocLayOdds1)));
                }
                if (Parameters.LogDebug)
                {
                    // For this ranking the indices, not the odds, decide the rank; both are logged
                    // for comparison.
                    Utils.LogDebug(DebugLog, string.Format("{0}: Indices to be used for ranking={1}", nRace, Utils.OutputIArrayString(nArrOrderIndices)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(arrOdds)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(naSelectionIDs)));
                }

                bAllowJointFavs = Criteria.Horses.AllowJointFavs;
                if (Criteria.Horses.AllRunners)
                {
                    bAllowJointFavs = true;
                }

                //
                // Calculate ranking.
                //
                nFinalRankings = new Int32[nArrOrderIndices.Length];
                // Ranks come from the sorted order indices, and nFinalRankings is sized to match
                // them.
                SetRankingValueByIndex(bAllowJointFavs, nArrOrderIndices, ref nFinalRankings);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(nFinalRankings)));
                }

                //
                // Calculate reverse ranking.
                //
                nArrFCIndices = new Int32[nFinalRankings.Length];
                // Reverse ranks follow the index ranking that was just computed.
                SetReverseRankingValue(nFinalRankings, bArrNonRunners, bAllowJointFavs, ref nArrFCIndices);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(nArrFCIndices)));
                }
            }
            else if (Criteria.Horses.AutoSubType == (int)eAutoTypeHorse.Volume)
            {
                //
                // "Highest Matched Amount"
                //
                CopyArray(nArrSelectionIDs, ref naBFSelectionIDs, nArrSelectionIDs.Length);
                // Highest Matched Amount needs the largest amount first, so the ascending sort is
                // followed by reversing both arrays.
                CopyArray(nArrAssocSelectionIDs, ref naAssocBFSelectionIDs, nArrAssocSelectionIDs.Length);
                Array.Sort(arrAmounts1, nArrSelectionIDs);
                // Reversing keys and IDs in the same way keeps them paired. Amounts 50, 200, 10
                // sort to 10, 50, 200 and then reverse to 200, 50, 10, with the IDs following.
                Array.Reverse(arrAmounts1);
                Array.Reverse(nArrSelectionIDs);
                CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                // In the loop, the distance checks also switch to matched amounts or percentages
                // when AutoSubType is Volume.
                nZeroOrMinus = (int)eRankingFields.Volume;

                // Re-order the other arrays to match
                ReorderArraysIntoCorrectOrder(nRace,
                                              nAssocRace,
                                              nZeroOrMinus,
                                              ref arrLiveOdds,
                                              ref arrFCOdds,
                                              ref arrPrices1, 
                                              ref arrPrices2,
                                              ref arrPrices3,
                                              ref arrBack1,
                                              ref arrBack2,
                                              ref arrBack3,
                                              ref arrLay1,
                                              ref arrLay2,
                                              ref arrLay3,
                                              ref arrPriceRatios1,
                                              ref arrPriceRatios2,
                                              ref arrPriceRatios3,
                                              ref arrBSP1,
                                              ref arrBSP2,
                                              ref arrAmounts1,
                                              ref arrPercentages1,
                                              ref nArrSelectionIDs,
                                              ref nArrOrderIndices,
                                              ref nArrFCIndex,
                                              ref nArrRating,
                                              ref nArrSelectionNames,
                                              ref arrAssocPrices1,
                                              ref arrAssocPrices2,
                                              ref arrAssocPrices3,
                                              ref arrAssocBackOdds1,
                                              ref arrAssocBackOdds2,
                                              ref arrAssocBackOdds3,
                                              ref arrAssocLayOdds1,
                                              ref arrAssocLayOdds2,
                                              ref arrAssocLayOdds3,
                                              ref arrAssocPriceRatios1,
                                              ref arrAssocPriceRatios2,
                                              ref arrAssocPriceRatios3,
                                              ref arrAssocBSP1,
                                              ref arrAssocBSP2,
                                              ref arrAmounts2,
                                              ref arrPercentages2,
                                              ref nArrAssocSelectionIDs,
                                              ref nArrAssocOrderIndices,
                                              ref nArrAssocFCIndex,
                                              ref nArrAssocRating,
                                              ref nArrAssocSelectionNames,
                                              ref bArrNonRunners,
                                              ref bArrAssocNonRunners,
                                              naSelectionIDs,
                                              naBFSelectionIDs,
                                              naAssocBFSelectionIDs);

                //
                // Test dump
                //
                CopyArray(arrPrices1, ref arrOdds, arrPrices1.Length);
                OutputReorderedDebugArrays(nRace, arrPrices1, arrBSP1, arrBSP2, arrLiveOdds, arrFCOdds, arrAmounts1,
                                           nArrSelectionIDs, nArrOrderIndices, nArrRating, nArrSelectionNames, arrAssocPrices1,
                                           arrAssocBSP1, arrAssocBSP2, arrAmounts2, nArrAssocSelectionIDs,
                                           nArrAssocOrderIndices, nArrAssocRating, nArrAssocSelectionNames, nAssocRace);

                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrBack1)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrLay1)));
                }
                if (Parameters.LogDebug && nAssocRace >= 0)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAssocBackOdds1)));
                }
                if (Parameters.LogDebug && nAssocRace >= 0)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAssocLayOdds1)));
                }
                if (Parameters.LogDebug)
                {
                    // arrAmounts1 is now in descending order and is the key that
                    // SetRankingValueByMatchedAmount ranks on.
                    Utils.LogDebug(DebugLog, string.Format("{0}: Matched amounts to be used for ranking={1}", nRace, Utils.OutputDArrayString(arrAmounts1)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(arrOdds)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(naSelectionIDs)));
                }

                bAllowJointFavs = Criteria.Horses.AllowJointFavs;
                if (Criteria.Horses.AllRunners)
                {
                    bAllowJointFavs = true;
                }

                //
                // Calculate ranking.
                //
                nFinalRankings = new Int32[arrAmounts1.Length];
                // Ranks come from the descending matched amounts rather than from any odds.
                SetRankingValueByMatchedAmount(bAllowJointFavs, arrAmounts1, ref nFinalRankings);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(nFinalRankings)));
                }

                //
                // Calculate reverse ranking.
                //
                nArrFCIndices = new Int32[nFinalRankings.Length];
                SetReverseRankingValue(nFinalRankings, bArrNonRunners, bAllowJointFavs, ref nArrFCIndices);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(nArrFCIndices)));
                }
            }
            else if (Criteria.Horses.AutoSubType == (int)eAutoTypeHorse.FC)
            {
                //
                // "Lowest FC Odds"
                //
                CopyArray(nArrSelectionIDs, ref naBFSelectionIDs, nArrSelectionIDs.Length);
                // Lowest FC Odds ranks on forecast odds when any exist, and on the Betfair win
                // prices otherwise.
                CopyArray(nArrAssocSelectionIDs, ref naAssocBFSelectionIDs, nArrAssocSelectionIDs.Length);
                // CheckOddsExist decides whether the FC odds are usable. If they are not, the race
                // still ranks, using arrPrices1 with the Win code.
                if (CheckOddsExist(arrFCOdds))
                {
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: FC odds={1}", nRace, Utils.OutputDArrayString(arrFCOdds)));
                    }
                    // Ascending FC odds put the shortest forecast first, with the IDs following.
                    Array.Sort(arrFCOdds, nArrSelectionIDs);
                    CopyArray(arrFCOdds, ref arrOdds, arrFCOdds.Length);
                    CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                    nZeroOrMinus = (int)eRankingFields.FC;
                }
                else
                {
                    Array.Sort(arrPrices1, nArrSelectionIDs);
                    CopyArray(arrPrices1, ref arrOdds, arrPrices1.Length);
                    CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                    nZeroOrMinus = (int)eRankingFields.Win;
                }

                // Re-order the other arrays to match
                ReorderArraysIntoCorrectOrder(nRace,
                                              nAssocRace,
                                              nZeroOrMinus,
                                              ref arrLiveOdds,
                                              ref arrFCOdds,
                                              ref arrPrices1,
                                              ref arrPrices2,
                                              ref arrPrices3,
                                              ref arrBack1,
                                              ref arrBack2,
                                              ref arrBack3,
                                              ref arrLay1,
                                              ref arrLay2,
                                              ref arrLay3,
                                              ref arrPriceRatios1,
                                              ref arrPriceRatios2,
                                              ref arrPriceRatios3,
                                              ref arrBSP1,
                                              ref arrBSP2,
                                              ref arrAmounts1,
                                              ref arrPercentages1,
                                              ref nArrSelectionIDs,
                                              ref nArrOrderIndices,
                                              ref nArrFCIndex,
                                              ref nArrRating,
                                              ref nArrSelectionNames,
                                              ref arrAssocPrices1,
                                              ref arrAssocPrices2,
                                              ref arrAssocPrices3,
                                              ref arrAssocBackOdds1,
                                              ref arrAssocBackOdds2,
                                              ref arrAssocBackOdds3, 
                                              ref arrAssocLayOdds1,
                                              ref arrAssocLayOdds2,
                                              ref arrAssocLayOdds3,
                                              ref arrAssocPriceRatios1,
                                              ref arrAssocPriceRatios2,
                                              ref arrAssocPriceRatios3,
                                              ref arrAssocBSP1,
                                              ref arrAssocBSP2,
                                              ref arrAmounts2,
                                              ref arrPercentages2,
                                              ref nArrAssocSelectionIDs,
                                              ref nArrAssocOrderIndices,
                                              ref nArrAssocFCIndex,
                                              ref nArrAssocRating,
                                              ref nArrAssocSelectionNames,
                                              ref bArrNonRunners,
                                              ref bArrAssocNonRunners,
                                              naSelectionIDs,
                                              naBFSelectionIDs,
                                              naAssocBFSelectionIDs);

                OutputReorderedDebugArrays(nRace, arrPrices1, arrBSP1, arrBSP2, arrLiveOdds, arrFCOdds, arrAmounts1,
                                           nArrSelectionIDs, nArrOrderIndices, nArrRating, nArrSelectionNames, arrAssocPrices1,
                                           arrAssocBSP1, arrAssocBSP2, arrAmounts2, nArrAssocSelectionIDs,
                                           nArrAssocOrderIndices, nArrAssocRating, nArrAssocSelectionNames, nAssocRace);

                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrBack1)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrLay1)));
                }
                if (Parameters.LogDebug && nAssocRace >= 0)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAssocBackOdds1)));
                }
                if (Parameters.LogDebug && nAssocRace >= 0)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAssocLayOdds1)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(arrOdds)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(naSelectionIDs)));
                }

                bAllowJointFavs = Criteria.Horses.AllowJointFavs;
                if (Criteria.Horses.AllRunners)
                {
                    bAllowJointFavs = true;
                }

                //
                // Calculate ranking.
                //
                nFinalRankings = new Int32[arrOdds.Length];
                // Both the FC key and the fallback key are odds, so the same
                // SetRankingValueByOdds2 used for Betfair odds ranks them.
                SetRankingValueByOdds2(bAllowJointFavs, arrOdds, bArrNonRunners, ref nFinalRankings);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(nFinalRankings)));
                }

                //
                // Calculate reverse ranking.
                //
                nArrFCIndices = new Int32[nFinalRankings.Length];
                SetReverseRankingValue(nFinalRankings, bArrNonRunners, bAllowJointFavs, ref nArrFCIndices);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(nArrFCIndices)));
                }
            }
            else if (Criteria.Horses.AutoSubType == (int)eAutoTypeHorse.Ranking)
            {
                //
                // "Highest Official Rating"
                //
                CopyArray(nArrSelectionIDs, ref naBFSelectionIDs, nArrSelectionIDs.Length);
                // Highest Official Rating ranks on the GetRating value of each runner.
                CopyArray(nArrAssocSelectionIDs, ref naAssocBFSelectionIDs, nArrAssocSelectionIDs.Length);
                // UpdateZeroRatings and ResetZeroRatings are called with the same Int32.MaxValue
                // on either side of the sort. Whatever they change in nArrRating for the sort is
                // therefore put back before the ratings are used.
                UpdateZeroRatings(Int32.MaxValue, ref nArrRating); 
                // Ratings are sorted ascending with the IDs following. Unlike the lowest-rating
                // branch, nothing is reversed; the direction of the final ranks comes from
                // SetRankingValueByRating and OrderRatingsHToL.
                Array.Sort(nArrRating, nArrSelectionIDs);
                ResetZeroRatings(Int32.MaxValue, ref nArrRating); 
                CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                nZeroOrMinus = (int)eRankingFields.Rating;

                // Re-order the other arrays to match
                ReorderArraysIntoCorrectOrder(nRace,
                                              nAssocRace,
                                              nZeroOrMinus,
                                              ref arrLiveOdds,
                                              ref arrFCOdds,
                                              ref arrPrices1,
                                              ref arrPrices2,
                                              ref arrPrices3,
                                              ref arrBack1,
                                              ref arrBack2,
                                              ref arrBack3,
                                              ref arrLay1,
                                              ref arrLay2,
                                              ref arrLay3,
                                              ref arrPriceRatios1,
                                              ref arrPriceRatios2,
                                              ref arrPriceRatios3,
                                              ref arrBSP1,
                                              ref arrBSP2,
                                              ref arrAmounts1,
                                              ref arrPercentages1,
                                              ref nArrSelectionIDs,
                                              ref nArrOrderIndices,
                                              ref nArrFCIndex,
                                              ref nArrRating,
                                              ref nArrSelectionNames,
                                              ref arrAssocPrices1,
                                              ref arrAssocPrices2,
                                              ref arrAssocPrices3,
                                              ref arrAssocBackOdds1,
                                              ref arrAssocBackOdds2,
                                              ref arrAssocBackOdds3, 
                                              ref arrAssocLayOdds1,
                                              ref arrAssocLayOdds2,
                                              ref arrAssocLayOdds3,
                                              ref arrAssocPriceRatios1,
                                              ref arrAssocPriceRatios2,
                                              ref arrAssocPriceRatios3,
                                              ref arrAssocBSP1,
                                              ref arrAssocBSP2,
                                              ref arrAmounts2,
                                              ref arrPercentages2,
                                              ref nArrAssocSelectionIDs,
                                              ref nArrAssocOrderIndices,
                                              ref nArrAssocFCIndex,
                                              ref nArrAssocRating,
                                              ref nArrAssocSelectionNames,
                                              ref bArrNonRunners,
                                              ref bArrAssocNonRunners,
                                              naSelectionIDs,
                                              naBFSelectionIDs,
                                              naAssocBFSelectionIDs);

                //
                // Test dump
                //
                CopyArray(arrPrices1, ref arrOdds, arrPrices1.Length);
                OutputReorderedDebugArrays(nRace, arrPrices1, arrBSP1, arrBSP2, arrLiveOdds, arrFCOdds, arrAmounts1,
                                           nArrSelectionIDs, nArrOrderIndices, nArrRating, nArrSelectionNames, arrAssocPrices1,
                                           arrAssocBSP1, arrAssocBSP2, arrAmounts2, nArrAssocSelectionIDs,
                                           nArrAssocOrderIndices, nArrAssocRating, nArrAssocSelectionNames, nAssocRace);

                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrBack1)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrLay1)));
                }
                if (Parameters.LogDebug && nAssocRace >= 0)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAssocBackOdds1)));
                }
                if (Parameters.LogDebug && nAssocRace >= 0)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAssocLayOdds1)));
                }
                if (Parameters.LogDebug)
                {
                    // The ratings after reordering are what SetRankingValueByRating ranks on.
                    Utils.LogDebug(DebugLog, string.Format("{0}:Ratings to be used for ranking={1}", nRace, Utils.OutputIArrayString(nArrRating)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(arrOdds)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(naSelectionIDs)));
                }

                bAllowJointFavs = Criteria.Horses.AllowJointFavs;
                // OrderRatingsHToL is handed to the ranking method, which decides from it which
                // end of the ratings gets rank 1.
                bool bOrderOfRatingHighestToLowest = Criteria.Horses.OrderRatingsHToL;
                if (Criteria.Horses.AllRunners)
                {
                    bAllowJointFavs = true;
                }

                //
                // Calculate ranking.
                //
                nFinalRankings = new Int32[arrOdds.Length];
                // nFinalRankings is sized from arrOdds, the copied win prices, which has the same
                // runner count as the ratings.
                SetRankingValueByRating(bAllowJointFavs, bOrderOfRatingHighestToLowest, nArrRating, ref nFinalRankings);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(nFinalRankings)));
                }

                //
                // Calculate reverse ranking.
                //
                nArrFCIndices = new Int32[nFinalRankings.Length];
                SetReverseRankingValue(nFinalRankings, bArrNonRunners, bAllowJointFavs, ref nArrFCIndices);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(nArrFCIndices)));
                }
            }
            else if (Criteria.Horses.AutoSubType == (int)eAutoTypeHorse.FCRating)
            {
                //
                // "Highest FC Index"
                //
                CopyArray(nArrSelectionIDs, ref naBFSelectionIDs, nArrSelectionIDs.Length);
                // Highest FC Index ranks on the GetFCIndex values.
                CopyArray(nArrAssocSelectionIDs, ref naAssocBFSelectionIDs, nArrAssocSelectionIDs.Length);
                // Sorted ascending with the IDs following. The ranks are then produced by
                // SetRankingValueByIndex from the sorted FC indices.
                Array.Sort(nArrFCIndex, nArrSelectionIDs);
                CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                nZeroOrMinus = (int)eRankingFields.FCRating;

                // Re-order the other arrays to match
                ReorderArraysIntoCorrectOrder(nRace,
                                              nAssocRace,
                                              nZeroOrMinus,
                                              ref arrLiveOdds,
                                              ref arrFCOdds,
                                              ref arrPrices1,
                                              ref arrPrices2,
                                              ref arrPrices3,
                                              ref arrBack1,
                                              ref arrBack2,
                                              ref arrBack3,
                                              ref arrLay1,
                                              ref arrLay2,
                                              ref arrLay3,
                                              ref arrPriceRatios1,
                                              ref arrPriceRatios2,
                                              ref arrPriceRatios3,
                                              ref arrBSP1,
                                              ref arrBSP2,
                                              ref arrAmounts1,
                                              ref arrPercentages1,
                                              ref nArrSelectionIDs,
                                              ref nArrOrderIndices,
                                              ref nArrFCIndex,
                                              ref nArrRating,
                                              ref nArrSelectionNames,
                                              ref arrAssocPrices1,
                                              ref arrAssocPrices2,
                                              ref arrAssocPrices3,
                                              ref arrAssocBackOdds1,
                                              ref arrAssocBackOdds2,
                                              ref arrAssocBackOdds3, 
                                              ref arrAssocLayOdds1,
                                              ref arrAssocLayOdds2,
                                              ref arrAssocLayOdds3, 
                                              ref arrAssocPriceRatios1,
                                              ref arrAssocPriceRatios2,
                                              ref arrAssocPriceRatios3,
                                              ref arrAssocBSP1,
                                              ref arrAssocBSP2,
                                              ref arrAmounts2,
                                              ref arrPercentages2,
                                              ref nArrAssocSelectionIDs,
                                              ref nArrAssocOrderIndices,
                                              ref nArrAssocFCIndex,
                                              ref nArrAssocRating,
                                              ref nArrAssocSelectionNames,
                                              ref bArrNonRunners,
                                              ref bArrAssocNonRunners,
                                              naSelectionIDs,
                                              naBFSelectionIDs,
                                              naAssocBFSelectionIDs);

                //
                // Test dump
                //
                CopyArray(arrPrices1, ref arrOdds, arrPrices1.Length);
                OutputReorderedDebugArrays(nRace, arrPrices1, arrBSP1, arrBSP2, arrLiveOdds, arrFCOdds, arrAmounts1,
                                           nArrSelectionIDs, nArrOrderIndices, nArrRating, nArrSelectionNames, arrAssocPrices1,
                                           arrAssocBSP1, arrAssocBSP2, arrAmounts2, nArrAssocSelectionIDs,
                                           nArrAssocOrderIndices, nArrAssocRating, nArrAssocSelectionNames, nAssocRace);

                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrBack1)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrLay1)));
                }
                if (Parameters.LogDebug && nAssocRace >= 0)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAssocBackOdds1)));
                }
                if (Parameters.LogDebug && nAssocRace >= 0)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAssocLayOdds1)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: FC Indices to be used for ranking={1}", nRace, Utils.OutputIArrayString(nArrFCIndex)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(arrOdds)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(naSelectionIDs)));
                }

                bAllowJointFavs = Criteria.Horses.AllowJointFavs;
                if (Criteria.Horses.AllRunners)
                {
                    bAllowJointFavs = true;
                }

                //
                // Calculate ranking
                //
                nFinalRankings = new Int32[nArrOrderIndices.Length];
                // Same index-based ranking as the FC Index order branch, fed with the sorted FC
                // indices instead of order indices.
                SetRankingValueByIndex(bAllowJointFavs, nArrFCIndex, ref nFinalRankings);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(nFinalRankings)));
                }

                //
                // Calculate reverse ranking.
                //
                nArrFCIndices = new Int32[nFinalRankings.Length];
                SetReverseRankingValue(nFinalRankings, bArrNonRunners, bAllowJointFavs, ref nArrFCIndices);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(nArrFCIndices)));
                }
            }
            else
            {
                //
                // "Lowest Official Rating"
                //
                CopyArray(nArrSelectionIDs, ref naBFSelectionIDs, nArrSelectionIDs.Length);
                // Every remaining AutoSubType value ranks on the lowest rating.
                CopyArray(nArrAssocSelectionIDs, ref naAssocBFSelectionIDs, nArrAssocSelectionIDs.Length);
                // This pair uses Int32.MinValue, the opposite extreme from the Int32.MaxValue used
                // in the highest-rating branch.
                UpdateZeroRatings(Int32.MinValue, ref nArrRating);
                // Ascending sort with the IDs following, before the reversal below puts the arrays
                // in descending rating order.
                Array.Sort(nArrRating, nArrSelectionIDs);
                ResetZeroRatings(Int32.MinValue, ref nArrRating); 
                Array.Reverse(nArrRating);              // Lower is best for this ranking option
                Array.Reverse(nArrSelectionIDs);        // Lower is best for this ranking option
                CopyArray(nArrSelectionIDs, ref naSelectionIDs, nArrSelectionIDs.Length);
                nZeroOrMinus = (int)eRankingFields.Rating;

                // Re-order the other arrays to match
                ReorderArraysIntoCorrectOrder(nRace,
                                              nAssocRace,
                                              nZeroOrMinus,
                                              ref arrLiveOdds,
                                              ref arrFCOdds,
                                              ref arrPrices1,
                                              ref arrPrices2,
                                              ref arrPrices3,
                                              ref arrBack1,
                                              ref arrBack2,
                                              ref arrBack3,
                                              ref arrLay1,
                                              ref arrLay2,
                                              ref arrLay3,
                                              ref arrPriceRatios1,
                                              ref arrPriceRatios2,
                                              ref arrPriceRatios3,
                                              ref arrBSP1,
                                              ref arrBSP2,
                                              ref arrAmounts1,
                                              ref arrPercentages1,
                                              ref nArrSelectionIDs,
                                              ref nArrOrderIndices,
                                              ref nArrFCIndex,
                                              ref nArrRating,
                                              ref nArrSelectionNames,
                                              ref arrAssocPrices1,
                                              ref arrAssocPrices2,
                                              ref arrAssocPrices3,
                                              ref arrAssocBackOdds1,
                                              ref arrAssocBackOdds2,
                                              ref arrAssocBackOdds3, 
                                              ref arrAssocLayOdds1,
                                              ref arrAssocLayOdds2,
                                              ref arrAssocLayOdds3,
                                              ref arrAssocPriceRatios1,
                                              ref arrAssocPriceRatios2,
                                              ref arrAssocPriceRatios3,
                                              ref arrAssocBSP1,
                                              ref arrAssocBSP2,
                                              ref arrAmounts2,
                                              ref arrPercentages2,
                                              ref nArrAssocSelectionIDs,
                                              ref nArrAssocOrderIndices,
                                              ref nArrAssocFCIndex,
                                              ref nArrAssocRating,
                                              ref nArrAssocSelectionNames,
                                              ref bArrNonRunners,
                                              ref bArrAssocNonRunners,
                                              naSelectionIDs,
                                              naBFSelectionIDs,
                                              naAssocBFSelectionIDs);

                //
                // Test dump
                //
                CopyArray(arrPrices1, ref arrOdds, arrPrices1.Length);
                OutputReorderedDebugArrays(nRace, arrPrices1, arrBSP1, arrBSP2, arrLiveOdds, arrFCOdds, arrAmounts1,
                                           nArrSelectionIDs, nArrOrderIndices, nArrRating, nArrSelectionNames, arrAssocPrices1,
                                           arrAssocBSP1, arrAssocBSP2, arrAmounts2, nArrAssocSelectionIDs,
                                           nArrAssocOrderIndices, nArrAssocRating, nArrAssocSelectionNames, nAssocRace);

                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrBack1)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrLay1)));
                }
                if (Parameters.LogDebug && nAssocRace >= 0)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAssocBackOdds1)));
                }
                if (Parameters.LogDebug && nAssocRace >= 0)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(arrAssocLayOdds1)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}:Ratings to be used for ranking={1}", nRace, Utils.OutputIArrayString(nArrRating)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(arrOdds)));
                }
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(naSelectionIDs)));
                }

                bAllowJointFavs = Criteria.Horses.AllowJointFavs;
                if (Criteria.Horses.AllRunners)
                {
                    bAllowJointFavs = true;
                }
                bool bOrderOfRatingHighestToLowest = Criteria.Horses.OrderRatingsHToL;

                //
                // Calculate ranking
                //
                nFinalRankings = new Int32[arrOdds.Length];
                // The same ranking call as the highest-rating branch, but its input now arrives in
                // descending rating order.
                SetRankingValueByRating(bAllowJointFavs, bOrderOfRatingHighestToLowest, nArrRating, ref nFinalRankings);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(nFinalRankings)));
                }

                //
                // Calculate reverse ranking.
                //
                nArrFCIndices = new Int32[nFinalRankings.Length];
                SetReverseRankingValue(nFinalRankings, bArrNonRunners, bAllowJointFavs, ref nArrFCIndices);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(nArrFCIndices)));
                }
            }

            //
            // Fill-in the win and place arrays from the re-ordered arrays - which ones depend on
            // whether the current race is the win or the place market.
            //
            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)eMarketType.WinPlace)
            {
                // For a WinPlace race this market supplies the win views and the associated market
                // supplies the place views. The else branch swaps them, so later code reads win
                // and place arrays without knowing which market this tab is on.
                CopyArray(arrLiveOdds, ref arrCheckedOdds1, arrLiveOdds.Length);
                CopyArray(arrFCOdds, ref arrCheckedOdds2, arrFCOdds.Length);
                // Ratings also come from the win market. For the other market type they come from
                // nArrAssocRating, which was created zero-filled when no associated race is
                // required.
                CopyArray(nArrRating, ref nFinalRatings, nArrRating.Length);
                CopyArray(arrBSP1, ref arrProjBSPWinOdds, arrBSP1.Length);
                CopyArray(arrBSP2, ref arrActualBSPWinOdds, arrBSP2.Length);
                CopyArray(arrPrices1, ref arrBetFairWinOdds1, arrPrices1.Length);
                CopyArray(arrPrices2, ref arrBetFairWinOdds2, arrPrices2.Length);
                CopyArray(arrPrices3, ref arrBetFairWinOdds3, arrPrices3.Length);
                CopyArray(arrPriceRatios1, ref arrWinRatios1, arrPriceRatios1.Length);
                CopyArray(arrPriceRatios2, ref arrWinRatios2, arrPriceRatios2.Length);
                CopyArray(arrPriceRatios3, ref arrWinRatios3, arrPriceRatios3.Length);
                CopyArray(arrAmounts1, ref arrWinMatchedAmounts, arrAmounts1.Length);
                CopyArray(arrPercentages1, ref arrWinMatchedPercentages, arrPercentages1.Length);
                CopyArray(arrAssocBSP1, ref arrProjBSPPlaceOdds, arrAssocBSP1.Length);
                CopyArray(arrAssocBSP2, ref arrActualBSPPlaceOdds, arrAssocBSP2.Length);
                CopyArray(arrAssocPrices1, ref arrBetFairPlaceOdds1, arrAssocPrices1.Length);
                CopyArray(arrAssocPrices2, ref arrBetFairPlaceOdds2, arrAssocPrices2.Length);
                CopyArray(arrAssocPrices3, ref arrBetFairPlaceOdds3, arrAssocPrices3.Length);
                CopyArray(arrAssocPriceRatios1, ref arrPlaceRatios1, arrAssocPriceRatios1.Length);
                CopyArray(arrAssocPriceRatios2, ref arrPlaceRatios2, arrAssocPriceRatios2.Length);
                CopyArray(arrAssocPriceRatios3, ref arrPlaceRatios3, arrAssocPriceRatios3.Length);
                CopyArray(arrAmounts2, ref arrPlaceMatchedAmounts, arrAmounts2.Length);
                CopyArray(arrPercentages2, ref arrPlaceMatchedPercentages, arrPercentages2.Length);
            }
            else
            {
                // Live-odds and FC-odds copies come from the current race in both branches.
                CopyArray(arrLiveOdds, ref arrCheckedOdds1, arrLiveOdds.Length);
                CopyArray(arrFCOdds, ref arrCheckedOdds2, arrFCOdds.Length);
                // This race is the place side, so win-market ratings, BSP and prices come from the
                // associated arrays.
                CopyArray(nArrAssocRating, ref nFinalRatings, nArrAssocRating.Length);
                CopyArray(arrAssocBSP1, ref arrProjBSPWinOdds, arrAssocBSP1.Length);
                CopyArray(arrAssocBSP2, ref arrActualBSPWinOdds, arrAssocBSP2.Length);
                CopyArray(arrAssocPrices1, ref arrBetFairWinOdds1, arrAssocPrices1.Length);
                CopyArray(arrAssocPrices2, ref arrBetFairWinOdds2, arrAssocPrices2.Length);
                CopyArray(arrAssocPrices3, ref arrBetFairWinOdds3, arrAssocPrices3.Length);
                CopyArray(arrAssocPriceRatios1, ref arrWinRatios1, arrAssocPriceRatios1.Length);
                CopyArray(arrAssocPriceRatios2, ref arrWinRatios2, arrAssocPriceRatios2.Length);
                CopyArray(arrAssocPriceRatios3, ref arrWinRatios3, arrAssocPriceRatios3.Length);
                CopyArray(arrAmounts2, ref arrWinMatchedAmounts, arrAmounts2.Length);
                CopyArray(arrPercentages2, ref arrWinMatchedPercentages, arrPercentages2.Length);
                CopyArray(arrBSP1, ref arrProjBSPPlaceOdds, arrBSP1.Length);
                CopyArray(arrBSP2, ref arrActualBSPPlaceOdds, arrBSP2.Length);
                CopyArray(arrPrices1, ref arrBetFairPlaceOdds1, arrPrices1.Length);
                CopyArray(arrPrices2, ref arrBetFairPlaceOdds2, arrPrices2.Length);
                CopyArray(arrPrices3, ref arrBetFairPlaceOdds3, arrPrices3.Length);
                CopyArray(arrPriceRatios1, ref arrPlaceRatios1, arrPriceRatios1.Length);
                CopyArray(arrPriceRatios2, ref arrPlaceRatios2, arrPriceRatios2.Length);
                CopyArray(arrPriceRatios3, ref arrPlaceRatios3, arrPriceRatios3.Length);
                CopyArray(arrAmounts1, ref arrPlaceMatchedAmounts, arrAmounts1.Length);
                CopyArray(arrPercentages1, ref arrPlaceMatchedPercentages, arrPercentages1.Length);
            }
            // UpdateCurrentRank stores ranks and reverse ranks against the IDs on theRace before
            // the validity check. The stored ranks are therefore updated even when
            // AreRankingsValid then rejects them.
            UpdateCurrentRank(theRace, nArrSelectionIDs, nFinalRankings, nArrFCIndices);

            //
            // Validate the rankings are OK
            //
            if (!AreRankingsValid(nFinalRankings))
            {
                // The rankings failed validation, so no runner is examined.
                theRace.Commentary = "Invalid rankings";
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                }
                return;
            }

            //
            // Race status check - if we need BSP odds from both markets then wait until they're published.
            //
            if (Criteria.Horses.RankWithWinForPlace || Criteria.Horses.RankWithPlaceForWin || Criteria.Horses.WinForPlace || Criteria.Horses.PlaceForWin)
            {
                // Cross-market options that rank or bet with BSP need BSP from both markets, so
                // the race waits until both are present.
                if (Criteria.Horses.RankWithBSPOdds || Criteria.Horses.BetWithBSPOdds)
                {
                    // In-play betting waits for actual BSP in both markets; otherwise the
                    // projected BSP must be present in both.
                    if (Criteria.Horses.AllowInPlayBets)
                    {
                        // proceed when actual BSP values are OK
                        if (!HasGotValidOdds(arrBSP2) || !HasGotValidOdds(arrAssocBSP2))
                        {
                            theRace.Commentary = "Waiting for Win and Place BSP odds to be published";
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            }
                            return;
                        }
                    }
                    else
                    {
                        // proceed when projected BSP values are OK
                        if (!HasGotValidOdds(arrBSP1) || !HasGotValidOdds(arrAssocBSP1))
                        {
                            theRace.Commentary = "Waiting for projected Win and Place BSP odds to be published";
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            }
                            return;
                        }
                    }
                }
            }

            //
            // Clear favourites check - if we only want to process events when the gap between the rankings
            // is clear enough then finish here if we don't meet the criteria.
            //
            if (Criteria.Horses.ClearFavs)
            {
                // Clear favourites passes TopRankValue as the limit under the Ranking selection
                // method and WithinTopX under any other method.
                if (Criteria.Horses.SelectionType == (int)eMethodSelectionHorse.Ranking)
                {
                    if (!GetClearFavs(nRace, nFinalRankings, Criteria.Horses.TopRankValue)) // Has Rankings
                    {
                        theRace.Commentary = string.Format("Check for clear favourites failed - Limit:{0}", Criteria.Horses.TopRankValue);
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        }
                        return;
                    }
                }
                else
                {
                    if (!GetClearFavs(nRace, nFinalRankings, Criteria.Horses.WithinTopX)) // Within Y of X
                    {
                        theRace.Commentary = string.Format("Check for clear favourites failed - Limit: {0}", Criteria.Horses.WithinTopX);
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        }
                        return;
                    }
                }
            }

            //
            // Calculate the odds to check and the odds ratios
            //
            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)eMarketType.WinPlace)
            {
                // GetOddsForChecking takes win-market arrays before place-market arrays. This call
                // therefore passes this race's arrays first, and the else branch passes the
                // associated arrays first. The odds to check and the ratio arrays come back by
                // ref.
                GetOddsForChecking(nRace, theRace, Criteria.Horses.UseOdds, Criteria.Horses.BetWithLiveOdds, Criteria.Horses.PlaceForWin, Criteria.Horses.WinForPlace, Criteria.Horses.BetWithBSPOdds,
                                   arrLiveOdds, arrPrices1, arrPrices2, arrPrices3,
                                   arrAssocPrices1, arrAssocPrices2, arrAssocPrices3,
                                   arrBSP1, arrAssocBSP1, arrBSP2, arrAssocBSP2,
                                   arrPriceRatios1, arrPriceRatios2, arrPriceRatios3,
                                   arrAssocPriceRatios1, arrAssocPriceRatios2, arrAssocPriceRatios3,
                                   ref arrCheckedOdds, ref arrBetFairOdds1, ref arrBetFairOdds2, ref arrBetFairOdds3,
                                   ref arrOtherRatios, ref arrRatios1, ref arrRatios2, ref arrRatios3);
                // Matched amounts, matched percentages and order indices come from the current
                // race in either branch.
                CopyArray(arrAmounts1, ref arrMatchedAmounts, arrAmounts1.Length);
                CopyArray(arrPercentages1, ref arrMatchedPercentages, arrAmounts1.Length);
                CopyArray(nArrOrderIndices, ref nFinalBFIndices, nArrOrderIndices.Length);
            }
            else
            {
                // For the other market type the associated arrays fill the win positions,
                // including the BSP pairs.
                GetOddsForChecking(nRace, theRace, Criteria.Horses.UseOdds, Criteria.Horses.BetWithLiveOdds, Criteria.Horses.PlaceForWin, Criteria.Horses.WinForPlace, Criteria.Horses.BetWithBSPOdds,
                                   arrLiveOdds, arrAssocPrices1, arrAssocPrices2, arrAssocPrices3,
                                   arrPrices1, arrPrices2, arrPrices3,
                                   arrAssocBSP1, arrBSP1, arrAssocBSP2, arrBSP2,
                                   arrAssocPriceRatios1, arrAssocPriceRatios2, arrAssocPriceRatios3,
                                   arrPriceRatios1, arrPriceRatios2, arrPriceRatios3,
                                   ref arrCheckedOdds, ref arrBetFairOdds1, ref arrBetFairOdds2, ref arrBetFairOdds3,
                                   ref arrOtherRatios, ref arrRatios1, ref arrRatios2, ref arrRatios3);
                CopyArray(arrAmounts1, ref arrMatchedAmounts, arrAmounts1.Length);
                CopyArray(arrPercentages1, ref arrMatchedPercentages, arrAmounts1.Length);
                CopyArray(nArrOrderIndices, ref nFinalBFIndices, nArrOrderIndices.Length);
            }

            //
            // In-Play check - if we're betting in-play make sure the prices we need are available
            // before continuing with the selection process.
            //
            if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay > 0 && Criteria.Horses.AllowInPlayBets)
            {
                // Runs only for an in-play BSP market with in-play betting allowed. Betting with
                // BSP, or needing BSP from both markets, requires confirmed BSP first; otherwise
                // live or current prices are required.
                if (Criteria.Horses.BetWithBSPOdds || RequireBSPFromBothMarkets(nRace, theRace))
                {
                    // Check actual BSP prices have been received
                    if (!ActualBSPPricesExist(arrBSP2) || (Criteria.Horses.EWBet || RequireBSPFromBothMarkets(nRace, theRace)) && !ActualBSPPricesExist(arrAssocBSP2))
                    {
                        // Reached when this race has no actual BSP, or when each-way or
                        // both-market BSP is needed and the associated market has none. Because &&
                        // binds tighter than ||, the each-way part matters only together with the
                        // associated check.
                        theRace.Commentary = "Confirmed BSP prices not received";
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        }
                        return;
                    }

                    // Cross-market betting needs actual BSP in both markets, whatever the each-way
                    // setting.
                    if (Criteria.Horses.WinForPlace || Criteria.Horses.PlaceForWin)
                    {
                        // Check actual BSP prices are received for both markets
                        if (!ActualBSPPricesExist(arrBSP2) || !ActualBSPPricesExist(arrAssocBSP2))
                        {
                            theRace.Commentary = "Confirmed BSP prices not received";
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            }
                            return;
                        }
                    }

                    //
                    // We refuse to bet if the market is not formed - 75% is used as the minimum
                    //
                    bool bBackBet = ((Parameters.BetType == (int)TBEInterfaces.eBetType.Back) ? true : false);
                    // ActualPricesExist receives 75 and whether this tab backs (BetType equal to
                    // eBetType.Back). Passing this test sets ProcessedActualBSP, which makes the
                    // in-play guard near the top skip the race on later calls.
                    if (Criteria.Horses.WinForPlace || Criteria.Horses.PlaceForWin)
                    {
                        if (!ActualPricesExist(nRace, (double)75, bBackBet))
                        {
                            theRace.Commentary = "BSP prices received but market not formed";
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            }
                            return;
                        }
                    }

                    //
                    // ok - we got our confirmed BSP's now let's carry on with the selection process
                    //
                    theRace.ProcessedActualBSP = true;
                }
                else if (Criteria.Horses.BetWithLiveOdds)
                {
                    // ActualLivePricesExist checks the reordered live-odds copy. With
                    // FallbackToBetfairOdds the race continues without setting ProcessedLivePrices
                    // and is evaluated again on the next call; without the fallback it stops.
                    if (!ActualLivePricesExist(arrCheckedOdds1))
                    {
                        if(GlobalModule.FallbackToBetfairOdds)
                        {
                            theRace.Commentary = "Trackside prices not received - falling back to Betfair odds";
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            }
                        }
                        else
                        {
                            theRace.Commentary = "Trackside prices not received";
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            }
                            return;
                        }
                    }
                    else
                    {
                        // This flag makes the in-play guard near the top return on later calls.
                        theRace.ProcessedLivePrices = true;
                    }
                }
                else
                {
                    //
                    // We don't have BSP odds so wait until the current market prices are available
                    //
                    if (!ActualPricesExist(nRace, false))
                    {
                        // The two-argument ActualPricesExist overload is called with false for
                        // in-play markets betting with neither BSP nor live odds.
                        theRace.Commentary = "Current market prices not available";
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        }
                        return;
                    }
                }
            }

            //
            // Check the ranges
            //
            if (!CheckHorseRanges(nFinalRankings, arrCheckedOdds))
            {
                // CheckHorseRanges tests the whole race's ranks and checked odds against the
                // Ranges tab before any runner is examined.
                theRace.Commentary = "The race did not meet the criteria specified on the Ranges tab";
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                }
                return;
            }

            //
            // Now loop through the runners in ranking order and carry out the requested checks
            // to determine whether to bet.
            //
            nHRIndex = 0;
            // bRunnerOK is reset for every runner. bGroupBetOK, a ref parameter, is only ever
            // cleared in this method, so one failing runner leaves it false for the caller; some
            // failures, such as the ranking, rating and form checks, do not clear it.
            bool bRunnerOK = true;
            // The race commentary is cleared so that the per-runner commentaries, or the no-odds
            // message, describe this pass.
            theRace.Commentary = string.Empty;
            if (arrCheckedOdds.Length == 0)
            {
                theRace.Commentary = "No odds to process!";
            }

            // Walks the selections in ranked order. nHRIndex is both the loop position and the
            // index into every reordered array.
            while (nHRIndex < naSelectionIDs.Length)
            {
                //
                // Use the re-ordered array to reference the correct runner
                //
                int nIdx = Utils.GetRunnerIndexByID(nRace, naSelectionIDs[nHRIndex]);
                // GetRunnerIndexByID gives the runner's position in the global Runners list, which
                // supplies its name, gender, age, weight, form and DSLR. A negative result skips
                // those checks.
                if (nIdx >= 0)
                {
                    sSelectionName = GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].Name;
                }
                else
                {
                    // sSelectionName is not updated on this path, so it keeps the previous
                    // runner's name, or stays empty on the first pass.
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: Failed to find runner index for selection {1}", nRace, naSelectionIDs[nHRIndex]));
                    }
                    // -2 and -1 have their own messages, and the switch writes them even when
                    // LogDebug is off.
                    switch (nIdx)
                    {
                        case -2:
                            Utils.LogDebug(DebugLog, string.Format("{0}: Global race runners was null", nRace, naSelectionIDs[nHRIndex]));
                            break;
                        case -1:
                            Utils.LogDebug(DebugLog, string.Format("{0}: Global race runners contained {1} entries", nRace, GlobalModule.TodaysBetfairRaces[nRace].Runners.Length));
                            break;
                        default:
                            break;
                    }
                }

                //
                // Continue now
                //
                bRunnerOK = true;
                // GetRunnerIndex3ByID finds the runner in theRace.Runners, which holds the per-tab
                // state written below. A negative value skips every check for this runner.
                Int32 nTRHRIndex = GetRunnerIndex3ByID(theRace, naSelectionIDs[nHRIndex]);
                if (nTRHRIndex >= 0)
                {
                    // Update the unit for rank value here - including both fav and last fav values
                    theRace.Runners[nTRHRIndex].UnitsByRank = GetFavUnitsByRank(1, nFinalRankings[nHRIndex], true);
                    // UnitsByRank is first set from the rank. A positive last-fav value replaces
                    // it when a LastRanking mask is in use, so a runner found by reverse rank is
                    // staked by that table.
                    double dLastUnitsByRank = GetLastFavUnitsByRank(1, nArrFCIndices[nHRIndex], true);
                    if (Criteria.Horses.LastRanking > 0 && dLastUnitsByRank > 0)
                    {
                        theRace.Runners[nTRHRIndex].UnitsByRank = dLastUnitsByRank;
                    }

                    //
                    // Non-runners
                    //
                    if (theRace.Runners[nTRHRIndex].NonRunner)
                    {
                        // A non-runner fails without any commentary and skips every check that
                        // tests bRunnerOK. Its placement odds below are still written.
                        bRunnerOK = false;
                    }

                    //
                    // Stop-after-X check
                    //
                    if (bRunnerOK && Criteria.Horses.StopAfterXBets > 0)
                    {
                        // Once attempted bets, processing IDs or the selections already added to
                        // either output string reach StopAfterXBets, the method returns at once
                        // and keeps the selections gathered so far.
                        if ((theRace.AttemptedBets != null && theRace.AttemptedBets.Count >= Criteria.Horses.StopAfterXBets) ||
                            (theRace.ProcessingIDs != null && theRace.ProcessingIDs.Count >= Criteria.Horses.StopAfterXBets) ||
                            GetSelectionCount(backSelectionIDs) >= Criteria.Horses.StopAfterXBets ||
                            GetSelectionCount(laySelectionIDs) >= Criteria.Horses.StopAfterXBets)
                        {
                            // This message goes only to the debug log; theRace commentary is left
                            // unchanged.
                            string comment = string.Format("Stop after {0} set and count already reached. Processing cut-short", Criteria.Horses.StopAfterXBets);
                            if (Parameters.LogDebug && theRace.CommentaryChanged)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, comment));
                            }
                            return;
                        }
                    }

                    //
                    // Already-processed check - skip selections that are being processed or have
                    // already been attempted.
                    //
                    if ((theRace.ProcessingIDs != null) && (theRace.ProcessingIDs.Contains(naSelectionIDs[nHRIndex])))
                    {
                        // A selection already being processed fails, and the runner's existing
                        // commentary is what gets logged.
                        bRunnerOK = false;
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                        }
                    }
                    // A selection already attempted fails in the same way.
                    if ((theRace.AttemptedBets != null) && theRace.AttemptedBets.Contains(naSelectionIDs[nHRIndex])) 
                    {
                        bRunnerOK = false;
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                        }
                    }

                    //
                    // Race-criteria check
                    //
                    if (bRunnerOK && !Criteria.Horses.AllRunners)
                    {
                        //
                        // Must use at least Rank(ing) or LastRank(ing)
                        //
                        if (Criteria.Horses.Ranking == 0 && Criteria.Horses.LastRanking == 0)
                        {
                            // Without AllRunners at least one of the two rank masks must be set,
                            // or no runner could pass.
                            bRunnerOK = false;
                            theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - No ranking or last ranking value specified on the Favs tab", sSelectionName);
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                            }
                        }

                        //
                        // Rank(ing) Check
                        //
                        if (bRunnerOK)
                        {
                            if (Criteria.Horses.Ranking > 0 || Criteria.Horses.LastRanking > 0)
                            {
                                // Rank r maps to bit 2^(r-1), so rank 1 is 1 and rank 3 is 4. With
                                // Ranking 5 (binary 101), ranks 1 and 3 pass, while rank 2 gives 2
                                // & 5 = 0 and goes on to the last-ranking test. A rank of 0 gives
                                // 2^-1 = 0.5, which casts to 0 and never passes.
                                Int32 nIndex = (Int32)Math.Pow(2, (nFinalRankings[nHRIndex] - 1));
                                Int32 nCheckValue = (nIndex & Criteria.Horses.Ranking);
                                // An AND with a single bit gives either 0 or that bit, so this
                                // tests whether the rank's bit is set in the mask.
                                if (nCheckValue == 0 || nCheckValue != nIndex)
                                {
                                    //
                                    //    Final Ranking          Last Ranking
                                    //    --------------         -------------
                                    //      Rank = 1               Rank = n
                                    //      Rank = 2               Rank = n-1
                                    //      Rank = 3               Rank = n-2
                                    //    
                                    nIndex = (Int32)Math.Pow(2, (nArrFCIndices[nHRIndex] - 1));
                                    // Reverse rank n maps to bit 2^(n-1) in the same way and is
                                    // tested against the LastRanking mask.
                                    nCheckValue = (nIndex & Criteria.Horses.LastRanking);
                                    // The runner is rejected only when its reverse-rank bit is
                                    // also absent from LastRanking, so either mask can admit it.
                                    // The commentary reports the forward rank.
                                    if (nCheckValue == 0 || nCheckValue != nIndex)
                                    {
                                        bRunnerOK = false;
                                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Non-selected ranking value ({1})", sSelectionName, nFinalRankings[nHRIndex]);
                                        if (Parameters.LogDebug)
                                        {
                                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //
                    // Rating checks - official rating or rating
                    //
                    nCurrentRating = theRace.Runners[nTRHRIndex].Rating;
                    // With the OR checkbox ticked, the official rating is tested against
                    // MinRating..MaxRating with both bounds always applied, so a MaxRating of 0
                    // rejects every positive rating. Otherwise Rating is tested only when the
                    // ratings checkbox is ticked.
                    if (chkHorseOR.Checked)
                    {
                        nCurrentRating = theRace.Runners[nTRHRIndex].OfficialRating;
                        if (bRunnerOK && !theRace.Runners[nTRHRIndex].NonRunner)
                        {
                            if (nCurrentRating < Criteria.Horses.MinRating || nCurrentRating > Criteria.Horses.MaxRating)
                            {
                                bRunnerOK = false;
                                theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Invalid OR rating ({1})", sSelectionName, nCurrentRating);
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                }
                            }
                        }
                    }
                    else if (bRunnerOK && !theRace.Runners[nTRHRIndex].NonRunner && chkHorseUseRatings.Checked)
                    {
                        // Range check - null values (ie 0) equate to pass
                        if ((Criteria.Horses.MinRating > 0 && nCurrentRating < Criteria.Horses.MinRating) || (Criteria.Horses.MaxRating > 0 && nCurrentRating > Criteria.Horses.MaxRating))
                        {
                            // Here a bound of 0 or less means no limit. MinRating 0 with MaxRating
                            // 90 lets 85 pass and rejects 95.
                            bRunnerOK = false;
                            theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Invalid rating ({1})", sSelectionName, nCurrentRating);
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                            }
                        }
                    }

                    //
                    // Flags and runner details - only for races where they are available
                    //
                    if (bRunnerOK && (GlobalModule.TodaysBetfairRaces[nRace].Country < (int)eCountry.USA))
                    {
                        // Flag and runner-detail checks run only for countries below eCountry.USA.
                        // The DSLR rank check after this block runs for every country.
                        if (GlobalModule.HorseDataLoaded == false)
                        {
                            // Mandated flags with no horse data loaded fail the runner and clear
                            // bGroupBetOK.
                            if (Criteria.Horses.FlagsAreMandated)
                            {
                                bRunnerOK = false;
                                bGroupBetOK = false;
                                theRace.Runners[nTRHRIndex].Commentary = string.Format("{0}: Mandated flags not loaded", nRace);
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                }
                            }
                        }
                        else
                        {
                            //
                            // Flag find
                            //
                            string sHorseName = theRace.Runners[nTRHRIndex].ShortName;
                            // Horse data is looked up by the runner's ShortName, and a negative
                            // index means there is no entry for that name.
                            Int32 nKeyIndex = GlobalModule.slistHorseData.IndexOfKey(sHorseName);
                            if (nKeyIndex < 0)
                            {
                                //
                                // If flags are mandated then we have to assume this runner fails
                                //
                                if (Criteria.Horses.FlagsAreMandated)
                                {
                                    // With flags mandated an unmatched name fails the runner.
                                    // Otherwise only a note is written and the runner goes on to
                                    // the later checks.
                                    bRunnerOK = false;
                                    bGroupBetOK = false;
                                    theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Could not match horse name ({1}) against mandated flags", sSelectionName, sHorseName);
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                    }
                                }
                                else
                                {
                                    //
                                    // Make a note that flag checks are being ignored and just continue
                                    //
                                    theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Could not match horse name ({1}) for flag checks", sSelectionName, sHorseName);
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                    }
                                }
                            }
                            else
                            {
                                //
                                // Flag check 
                                //
                                bRunnerOK = CheckHorseFlags(nRace, theRace, nKeyIndex, sSelectionName, bRunnerOK, nTRHRIndex);

                                //
                                // FC minimum check
                                double dHorseFC = (Criteria.Horses.FCOddsSource == 1) ?
                                                   ((HorseData)GlobalModule.slistHorseData.GetByIndex(nKeyIndex)).RPTissuePrice :
                                                   ((HorseData)GlobalModule.slistHorseData.GetByIndex(nKeyIndex)).SLTissuePrice;
                                // FCOddsSource 1 selects RPTissuePrice and any other value
                                // SLTissuePrice. Each check receives the current bRunnerOK and its
                                // return replaces it, chaining the flag, minimum and maximum
                                // checks.
                                bRunnerOK = CheckHorseMinFC(nRace, theRace, sSelectionName, bRunnerOK, nTRHRIndex, dHorseFC);

                                //
                                // FC maximum check
                                //
                                bRunnerOK = CheckHorseMaxFC(nRace, theRace, sSelectionName, bRunnerOK, nTRHRIndex, dHorseFC);

                                //
                                // FC price movement checks
                                //
                                if (bRunnerOK && (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEInterfaces.eMarketType.WinPlace ||
                                                 (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEInterfaces.eMarketType.WinAndPlaces && chkHorseWinForPlace.Checked))
                                   )
                                {
                                    // Price movement against the tissue price is checked only on
                                    // the WinPlace market, or on WinAndPlaces with win-for-place
                                    // ticked, using this runner's checked odds.
                                    bRunnerOK = CheckHorseMinFCNegMvt(nRace, theRace, sSelectionName, bRunnerOK, nTRHRIndex, arrCheckedOdds[nHRIndex], dHorseFC);
                                    bRunnerOK = CheckHorseMaxFCNegMvt(nRace, theRace, sSelectionName, bRunnerOK, nTRHRIndex, arrCheckedOdds[nHRIndex], dHorseFC);
                                    bRunnerOK = CheckHorseMinFCPosMvt(nRace, theRace, sSelectionName, bRunnerOK, nTRHRIndex, arrCheckedOdds[nHRIndex], dHorseFC);
                                    bRunnerOK = CheckHorseMaxFCPosMvt(nRace, theRace, sSelectionName, bRunnerOK, nTRHRIndex, arrCheckedOdds[nHRIndex], dHorseFC);
                                }
                            }
                        }

                        //
                        // Gender check
                        //
                        if (bRunnerOK && nIdx >= 0)
                        {
                            // A gender value of 0 or less from GetGenderValueFromBetfair is
                            // treated as unknown and passes. Otherwise it is a bit that must be in
                            // the Gender mask: with Gender 5, a value of 4 passes (4 & 5 = 4) and
                            // a value of 2 fails.
                            Int32 nBFGenderIdVal = GetGenderValueFromBetfair(GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].BFSex);
                            if (nBFGenderIdVal > 0 && (nBFGenderIdVal & Criteria.Horses.Gender) == 0)
                            {
                                bRunnerOK = false;
                                bGroupBetOK = false;
                                theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Invalid gender ({1}) - Specified: {2}", sSelectionName, GetGenderString(nBFGenderIdVal), GetGenderString(Criteria.Horses.Gender));
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                }
                            }
                        }

                        //
                        // Age check - skipped if the age is not known
                        //
                        if (bRunnerOK && nIdx >= 0)
                        {
                            // An age of 0 or less means unknown and skips the test. A known age
                            // must lie within MinAge..MaxAge inclusive.
                            Int32 nBFAgeVal = GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].Age;
                            if (nBFAgeVal > 0)
                            {
                                if (nBFAgeVal < Criteria.Horses.MinAge || nBFAgeVal > Criteria.Horses.MaxAge)
                                {
                                    bRunnerOK = false;
                                    bGroupBetOK = false;
                                    theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Age ({1}) outside range ({2}-{3})", sSelectionName, nBFAgeVal, Criteria.Horses.MinAge, Criteria.Horses.MaxAge);
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                    }
                                }
                            }
                        }

                        //
                        // Weight checks
                        //
                        if (bRunnerOK && nIdx >= 0)
                        {
                            Int32 nWeight = GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].Weight;
                            // Each weight bound is applied only when both the weight and that
                            // bound are positive. The maximum is tested only if the minimum
                            // passed.
                            if (nWeight > 0 && Criteria.Horses.MinWeight > 0 && nWeight < Criteria.Horses.MinWeight)
                            {
                                bRunnerOK = false;
                                bGroupBetOK = false;
                                theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Horse weight too low. Weight:{1} Limit:{2}", sSelectionName, nWeight, Criteria.Horses.MinWeight);
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                }
                            }
                            if (bRunnerOK && nWeight > 0 && Criteria.Horses.MaxWeight > 0 && nWeight > Criteria.Horses.MaxWeight)
                            {
                                bRunnerOK = false;
                                bGroupBetOK = false;
                                theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Horse weight too high. Weight:{1} Limit:{2}", sSelectionName, nWeight, Criteria.Horses.MaxWeight);
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                }
                            }
                        }

                        //
                        // Weight rank check
                        //
                        string sWeightRank = Criteria.Horses.WeightRank;
                        // Criteria.RankWeightsWithGaps chooses between WeightRankWithGaps and
                        // WeightRank, and IsAllowableRanking tests the chosen rank against the
                        // WeightRank string. A missing global runner gives rank 0 and skips the
                        // test.
                        int nWeightRank = (nIdx < 0) ? 0 : (Criteria.RankWeightsWithGaps ? GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].WeightRankWithGaps : GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].WeightRank);
                        if (bRunnerOK && nIdx >= 0 && !IsAllowableRanking(nWeightRank, sWeightRank))
                        {
                            bRunnerOK = false;
                            bGroupBetOK = false;
                            theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Weight rank {1} not allowable. Allowable Rankings: {2}", sSelectionName, nWeightRank, sWeightRank);
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                            }
                        }

                        //
                        // Form checks
                        //
                        if (bRunnerOK && nIdx >= 0)
                        {
                            // ExcludeNoForm rejects a blank form string only when none of the
                            // last-run checks is enabled.
                            if (!Criteria.Horses.Check1LR && !Criteria.Horses.Check2LR && !Criteria.Horses.Check3LR && Criteria.Horses.ExcludeNoForm && Utils.IsBlank(GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].Form))
                            {
                                bRunnerOK = false;
                                theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Failed form check (no form)", sSelectionName);
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                }
                            }

                            if (bRunnerOK && Criteria.Horses.Check1LR)
                            {
                                // CheckForm is given the form string, the run to inspect (1 for
                                // the last run, 2 and 3 for earlier ones) and the allowed
                                // finishing positions. Each later run is checked only if the
                                // previous check passed.
                                bRunnerOK = CheckForm(GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].Form, 1, Criteria.Horses.FinPos1LR);
                                if (!bRunnerOK)
                                {
                                    theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Failed form check for Last Run ({1}) [{2}]", sSelectionName, Criteria.Horses.FinPos1LRList, GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].Form);
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                    }
                                }
                            }

                            if (bRunnerOK && Criteria.Horses.Check2LR)
                            {
                                bRunnerOK = CheckForm(GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].Form, 2, Criteria.Horses.FinPos2LR);
                                if (!bRunnerOK)
                                {
                                    theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Failed form check for 2nd Last Run ({1}) [{2}]", sSelectionName, Criteria.Horses.FinPos2LRList, GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].Form);
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                    }
                                }
                            }

                            if (bRunnerOK && Criteria.Horses.Check3LR)
                            {
                                bRunnerOK = CheckForm(GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].Form, 3, Criteria.Horses.FinPos3LR);
                                if (!bRunnerOK)
                                {
                                    theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Failed form check for 3rd Last Run ({1}) [{2}]", sSelectionName, Criteria.Horses.FinPos3LRList, GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].Form);
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                    }
                                }
                            }
                        }

                        //
                        // Days since last run checks
                        //
                        if (bRunnerOK && nIdx >= 0)
                        {
                            Int32 nDaysSince = GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].DSLR;
                            // Each DSLR bound applies only when positive. The maximum is tested
                            // only if the minimum did not fail, and both failures use the same
                            // range message.
                            if (Criteria.Horses.MinDSLR > 0 && nDaysSince < Criteria.Horses.MinDSLR)
                            {
                                bRunnerOK = false;
                                bGroupBetOK = false;
                                theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Days Since Last Run ({1}) outside range ({2}-{3})", sSelectionName, nDaysSince, Criteria.Horses.MinDSLR, Criteria.Horses.MaxDSLR);
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                }
                            }
                            else if (Criteria.Horses.MaxDSLR > 0 && nDaysSince > Criteria.Horses.MaxDSLR)
                            {
                                bRunnerOK = false;
                                bGroupBetOK = false;
                                theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Days Since Last Run ({1}) outside range ({2}-{3})", sSelectionName, nDaysSince, Criteria.Horses.MinDSLR, Criteria.Horses.MaxDSLR);
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                }
                            }
                        }
                    }

                    //
                    // DSLR rank check
                    //
                    string sDSLRRank = Criteria.Horses.DSLRRank;
                    // Runs for every country. RankDSLRWithGaps picks which DSLR rank is tested
                    // against the DSLRRank string, and a missing global runner skips the test.
                    int nDSLRRank = (nIdx < 0) ? 0 : (Criteria.RankDSLRWithGaps ? GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].DSLRRankWithGaps : GlobalModule.TodaysBetfairRaces[nRace].Runners[nIdx].DSLRRank);
                    if (bRunnerOK && nIdx >= 0 && !IsAllowableRanking(nDSLRRank, sDSLRRank))
                    {
                        bRunnerOK = false;
                        bGroupBetOK = false;
                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - DSLR rank {1} not allowable. Allowable Rankings: {2}", sSelectionName, nDSLRRank, sDSLRRank);
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                        }
                    }

                    //
                    // Allowable ranking check when processing all runners
                    //
                    string sAllowableRank = Criteria.Horses.AllowableRanking;
                    // Applies only with AllRunners, where the ranking masks were skipped: the
                    // runner's rank must appear in the AllowableRanking string instead.
                    if (bRunnerOK && Criteria.Horses.AllRunners && !IsAllowableRanking(nFinalRankings[nHRIndex], sAllowableRank))
                    {
                        bRunnerOK = false;
                        bGroupBetOK = false;
                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Rank {1} not allowable. Allowable Rankings: {2}", sSelectionName, nFinalRankings[nHRIndex], sAllowableRank);
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                        }
                    }

                    //
                    // Count for joint favs
                    //
                    nNumAtCurrentRank = GetNumAtCurrentRank(nFinalRankings[nHRIndex], nFinalRankings);
                    // GetNumAtCurrentRank counts the runners sharing this rank across
                    // nFinalRankings. More than one means a joint rank, which fails unless
                    // BetOnJointFavs is set.
                    if (bRunnerOK && !Criteria.Horses.BetOnJointFavs && nNumAtCurrentRank > 1)
                    {
                        bRunnerOK = false;
                        bGroupBetOK = false;
                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Betting on joint fav is disallowed", sSelectionName);
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                        }
                    }

                    //
                    // Win bet placement odds
                    //
                    if (Criteria.Horses.UseOdds == (int)eOddsToUse.BestAvailable || Criteria.Horses.UseOdds == (int)eOddsToUse.BestMatched)
                    {
                        // Placement odds are written for every found runner, failed or not. For
                        // BestAvailable and BestMatched they are the BSP when betting with BSP and
                        // the first Betfair win price otherwise, rounded to 2 places.
                        if (Criteria.Horses.BetWithBSPOdds)
                        {
                            // Actual BSP when in-play otherwise projected BSP
                            if(theRace.InPlayDelay > 0)
                            {
                                // A positive InPlayDelay selects the actual BSP, otherwise the
                                // projected BSP, both taken from the win view.
                                theRace.Runners[nTRHRIndex].BetPlacementOddsWin = Math.Round(arrActualBSPWinOdds[nHRIndex], 2);
                            }
                            else
                            {
                                theRace.Runners[nTRHRIndex].BetPlacementOddsWin = Math.Round(arrProjBSPWinOdds[nHRIndex], 2);
                            }
                        }
                        else
                        {
                            theRace.Runners[nTRHRIndex].BetPlacementOddsWin = Math.Round(arrBetFairWinOdds1[nHRIndex], 2);
                        }
                    }

                    if (Criteria.Horses.UseOdds == (int)eOddsToUse.WinPrices)
                    {
                        // WinPrices, PlacePrices and AverageOdds use the first, second and third
                        // Betfair arrays of the win view respectively.
                        theRace.Runners[nTRHRIndex].BetPlacementOddsWin = Math.Round(arrBetFairWinOdds1[nHRIndex], 2);
                    }

                    if (Criteria.Horses.UseOdds == (int)eOddsToUse.PlacePrices)
                    {
                        theRace.Runners[nTRHRIndex].BetPlacementOddsWin = Math.Round(arrBetFairWinOdds2[nHRIndex], 2);
                    }

                    if (Criteria.Horses.UseOdds == (int)eOddsToUse.AverageOdds)
                    {
                        theRace.Runners[nTRHRIndex].BetPlacementOddsWin = Math.Round(arrBetFairWinOdds3[nHRIndex], 2);
                    }

                    if (Criteria.Horses.UseOdds == (int)eOddsToUse.CustomOdds)
                    {
                        // CustomOdds always stores the fixed BetOdds as the exact odds. The
                        // placement odds become the first Betfair price instead when
                        // Criteria.UseBestForExact is set.
                        theRace.Runners[nTRHRIndex].BetPlacementOddsWin = 
                        (Criteria.UseBestForExact) ? Math.Round(arrBetFairWinOdds1[nHRIndex], 2) : Math.Round(Criteria.Horses.BetOdds, 2);
                        theRace.Runners[nTRHRIndex].BetPlacementExactOddsWin = Math.Round(Criteria.Horses.BetOdds, 2);
                    }

                    if (Criteria.Horses.UseOdds == (int)eOddsToUse.SureOdds)
                    {
                        // Sure and profit odds are derived from the first Betfair win price by
                        // GetSureOdds and GetProfitOdds, using the tick count, percentage, adjust
                        // flag, nBetType and ReversePrices from the criteria.
                        theRace.Runners[nTRHRIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(arrBetFairWinOdds1[nHRIndex], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                    }

                    if (Criteria.Horses.UseOdds == (int)eOddsToUse.ProfitOdds)
                    {
                        theRace.Runners[nTRHRIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(arrBetFairWinOdds1[nHRIndex], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                    }

                    if (Criteria.Horses.UseOdds == (int)eOddsToUse.SureOddsBSP)
                    {
                        // The BSP variants feed the same functions with actual or projected BSP
                        // when betting with BSP, and with the first Betfair win price otherwise.
                        if (Criteria.Horses.BetWithBSPOdds)
                        {
                            if (theRace.InPlayDelay > 0)
                            {
                                theRace.Runners[nTRHRIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(arrActualBSPWinOdds[nHRIndex], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                            }
                            else
                            {
                                theRace.Runners[nTRHRIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(arrProjBSPWinOdds[nHRIndex], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                            }
                        }
                        else
                        {
                            theRace.Runners[nTRHRIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(arrBetFairWinOdds1[nHRIndex], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                        }
                    }

                    if (Criteria.Horses.UseOdds == (int)eOddsToUse.ProfitOddsBSP)
                    {
                        if (Criteria.Horses.BetWithBSPOdds)
                        {
                            if (theRace.InPlayDelay > 0)
                            {
                                theRace.Runners[nTRHRIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(arrActualBSPWinOdds[nHRIndex], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                            }
                            else
                            {
                                theRace.Runners[nTRHRIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(arrProjBSPWinOdds[nHRIndex], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                            }
                        }
                        else
                        {
                            theRace.Runners[nTRHRIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(arrBetFairWinOdds1[nHRIndex], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                        }
                    }

                    //
                    // Place bet placement odds
                    //
                    if (nHRIndex >= arrBetFairPlaceOdds1.Length)
                    {
                        // Skip this runner
                        theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = 0.0;
                        // The place view can come from a market with fewer runners than this loop
                        // walks. Past its end the place odds were just set to 0.0, and only this
                        // log line is written.
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: Incompatible runner count (win/place) [{1} :{2}/{3}]", nRace, nHRIndex, arrBetFairWinOdds1.Length, arrBetFairPlaceOdds1.Length));
                        }
                    }
                    else
                    {
                        // Place placement odds follow the same UseOdds rules as the win odds,
                        // reading the place-view arrays.
                        if (Criteria.Horses.UseOdds == (int)eOddsToUse.BestAvailable || Criteria.Horses.UseOdds == (int)eOddsToUse.BestMatched)
                        {
                            if (Criteria.Horses.BetWithBSPOdds)
                            {
                                // Actual BSP when in-play otherwise projected BSP
                                if (theRace.InPlayDelay > 0)
                                {
                                    theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = Math.Round(arrActualBSPPlaceOdds[nHRIndex], 2);
                                }
                                else
                                {
                                    theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = Math.Round(arrProjBSPPlaceOdds[nHRIndex], 2);
                                }
                            }
                            else
                            {
                                theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = Math.Round(arrBetFairPlaceOdds1[nHRIndex], 2);
                            }
                        }

                        if (Criteria.Horses.UseOdds == (int)eOddsToUse.WinPrices)
                        {
                            theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = Math.Round(arrBetFairPlaceOdds1[nHRIndex], 2);
                        }

                        if (Criteria.Horses.UseOdds == (int)eOddsToUse.PlacePrices)
                        {
                            theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = Math.Round(arrBetFairPlaceOdds2[nHRIndex], 2);
                        }

                        if (Criteria.Horses.UseOdds == (int)eOddsToUse.AverageOdds)
                        {
                            theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = Math.Round(arrBetFairPlaceOdds3[nHRIndex], 2);
                        }

                        // CustomOdds on the place side mirrors the win side, with the exact place
                        // odds always set to BetOdds.
                        if (Criteria.Horses.UseOdds == (int)eOddsToUse.CustomOdds)
                        {
                            theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = 
                            (Criteria.UseBestForExact) ? Math.Round(arrBetFairPlaceOdds1[nHRIndex], 2) : Math.Round(Criteria.Horses.BetOdds, 2);
                            theRace.Runners[nTRHRIndex].BetPlacementExactOddsPlace = Math.Round(Criteria.Horses.BetOdds, 2);
                        }

                        if (Criteria.Horses.UseOdds == (int)eOddsToUse.SureOdds)
                        {
                            theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(arrBetFairPlaceOdds1[nHRIndex], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                        }

                        if (Criteria.Horses.UseOdds == (int)eOddsToUse.ProfitOdds)
                        {
                            theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(arrBetFairPlaceOdds1[nHRIndex], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                        }

                        if (Criteria.Horses.UseOdds == (int)eOddsToUse.SureOddsBSP)
                        {
                            if (Criteria.Horses.BetWithBSPOdds)
                            {
                                if (theRace.InPlayDelay > 0)
                                {
                                    theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(arrActualBSPPlaceOdds[nHRIndex], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                                }
                                else
                                {
                                    theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(arrProjBSPPlaceOdds[nHRIndex], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                                }
                            }
                            else
                            {
                                theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(arrBetFairPlaceOdds1[nHRIndex], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                            }
                        }

                        if (Criteria.Horses.UseOdds == (int)eOddsToUse.ProfitOddsBSP)
                        {
                            if (Criteria.Horses.BetWithBSPOdds)
                            {
                                if (theRace.InPlayDelay > 0)
                                {
                                    theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(arrActualBSPPlaceOdds[nHRIndex], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                                }
                                else
                                {
                                    theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(arrProjBSPPlaceOdds[nHRIndex], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                                }
                            }
                            else
                            {
                                theRace.Runners[nTRHRIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(arrBetFairPlaceOdds1[nHRIndex], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, nBetType, Criteria.Horses.ReversePrices), 2);
                            }
                        }
                    }

                    //
                    // A quick check that we do have valid odds for bet placement
                    //
                    if (bRunnerOK && Criteria.Horses.UseOdds != (int)eOddsToUse.BestAvailable)
                    {
                        // Odds above 1000 count as no usable price: the win odds are tested on a
                        // WinPlace market and the place odds on a WinAndPlaces market.
                        // BestAvailable skips this test.
                        if ((theRace.MarketType == (int)eMarketType.WinPlace && theRace.Runners[nTRHRIndex].BetPlacementOddsWin > 1000) ||
                            (theRace.MarketType == (int)eMarketType.WinAndPlaces && theRace.Runners[nTRHRIndex].BetPlacementOddsPlace > 1000))
                        {
                            bRunnerOK = false;
                            bGroupBetOK = false;
                            theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - No valid odds available for bet placement", sSelectionName);
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                            }
                        }
                    }

                    //
                    // Odds range check
                    //
                    if (nHRIndex < arrCheckedOdds.Length)
                    {
                        // CheckedOdds is stored for display before the range test. A position
                        // beyond arrCheckedOdds fails the runner silently in the else branch.
                        theRace.Runners[nTRHRIndex].CheckedOdds = Math.Round(arrCheckedOdds[nHRIndex], 2);
                        if (bRunnerOK)
                        {
                            // The two branches differ only in the flag passed to
                            // OddsRangeCommentary, which is true when betting with live odds and
                            // the criteria country is at most eCountry.USA.
                            if (Criteria.Horses.BetWithLiveOdds && Criteria.Horses.Country <= (int)eCountry.USA)
                            {
                                if (Criteria.Horses.BypassOdds && Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0} - Bypassing odds check", nRace));
                                }
                                // Odds and limits are rounded to 2 places away from zero before
                                // comparing, so with MaxOdds 5.0 a checked price of 5.004 rounds
                                // to 5.00 and passes. BypassOdds skips the test after logging that
                                // it did so.
                                if (!Criteria.Horses.BypassOdds && ((Math.Round(arrCheckedOdds[nHRIndex], 2, MidpointRounding.AwayFromZero) < Math.Round(Criteria.Horses.MinOdds, 2, MidpointRounding.AwayFromZero) ||
                                    (Math.Round(arrCheckedOdds[nHRIndex], 2, MidpointRounding.AwayFromZero) > Math.Round(Criteria.Horses.MaxOdds, 2, MidpointRounding.AwayFromZero)))))
                                {
                                    bRunnerOK = false;
                                    bGroupBetOK = false;
                                    theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - {1}", sSelectionName, OddsRangeCommentary(arrCheckedOdds[nHRIndex], Math.Round(Criteria.Horses.MinOdds, 2, MidpointRounding.AwayFromZero), Math.Round(Criteria.Horses.MaxOdds, 2, MidpointRounding.AwayFromZero), true));
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                    }
                                }
                            }
                            else
                            {
                                if (Criteria.Horses.BypassOdds && Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0} - Bypassing odds check", nRace));
                                }
                                if (!Criteria.Horses.BypassOdds && ((Math.Round(arrCheckedOdds[nHRIndex], 2, MidpointRounding.AwayFromZero) < Math.Round(Criteria.Horses.MinOdds, 2, MidpointRounding.AwayFromZero) ||
                                    (Math.Round(arrCheckedOdds[nHRIndex], 2, MidpointRounding.AwayFromZero) > Math.Round(Criteria.Horses.MaxOdds, 2, MidpointRounding.AwayFromZero)))))
                                {
                                    bRunnerOK = false;
                                    bGroupBetOK = false;
                                    theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - {1}", sSelectionName, OddsRangeCommentary(arrCheckedOdds[nHRIndex], Math.Round(Criteria.Horses.MinOdds, 2, MidpointRounding.AwayFromZero), Math.Round(Criteria.Horses.MaxOdds, 2, MidpointRounding.AwayFromZero), false));
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        bRunnerOK = false;
                    }

                    //
                    // Odds ratio limiting
                    if (bRunnerOK && Criteria.Horses.MaxOddsRatio > 0 && !Criteria.Horses.BetWithLiveOdds) // leave out when betting with live odds
                    {
                        // GetOddsRatio picks the ratio array that matches UseOdds at this runner's
                        // position, and any value above MaxOddsRatio fails. The check is off for
                        // live-odds betting or when MaxOddsRatio is 0.
                        double dOddsRatio = GetOddsRatio(Criteria.Horses.UseOdds, nHRIndex, arrRatios1, arrRatios2, arrRatios3);
                        if (dOddsRatio > Criteria.Horses.MaxOddsRatio)
                        {
                            bRunnerOK = false;
                            bGroupBetOK = false;
                            theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Odds ratio ({1:F2}) exceeded maximum ({2:F2})", sSelectionName, dOddsRatio, Criteria.Horses.MaxOddsRatio);
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                            }
                        }
                    }

                    //
                    // Matched amount
                    //
                    if (bRunnerOK && Criteria.Horses.MinMatched > 0)
                    {
                        // Money mode compares rounded matched amounts, while percentage mode
                        // compares arrMatchedPercentages without rounding.
                        if (Criteria.Horses.MinMatchedUnits == (int)eMatchedUnitsType.Money)
                        {
                            if (Math.Round(arrMatchedAmounts[nHRIndex], 2, MidpointRounding.AwayFromZero) < Math.Round(Criteria.Horses.MinMatched, 2, MidpointRounding.AwayFromZero))
                            {
                                bRunnerOK = false;
                                bGroupBetOK = false;
                                theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Insufficient money matched", sSelectionName);
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                }
                            }
                        }
                        else
                        {
                            if (arrMatchedPercentages[nHRIndex] < Criteria.Horses.MinMatched)
                            {
                                bRunnerOK = false;
                                bGroupBetOK = false;
                                theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Insufficient % money matched", sSelectionName);
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                }
                            }
                        }
                    }

                    //
                    // Distance to favourite
                    //
                    double dDistanceToFav = 0;
                    // Distance to the favourite is computed only for ranks above 1. A rank-1
                    // runner keeps 0 and so fails any MinDistToFav above 0.
                    if (nFinalRankings[nHRIndex] > 1)
                    {
                        // Volume rankings measure distance in matched money or percentage. Every
                        // other ranking measures it in odds points or ticks taken from
                        // arrCheckedOdds.
                        if (Criteria.Horses.AutoSubType == (int)eAutoTypeHorse.Volume)
                        {
                            if (Criteria.Horses.DistToFavUnits == (int)eDistanceUnitsType.Points)
                            {
                                // GetValueByRank finds the value held at a rank. nFinalRankings[0]
                                // is the rank of the first runner in ranked order, which serves as
                                // the favourite.
                                double dRunnerDistToFav = GetValueByRank(arrMatchedAmounts, nFinalRankings, nFinalRankings[nHRIndex]);
                                double dFavDistToFav = GetValueByRank(arrMatchedAmounts, nFinalRankings, nFinalRankings[0]);
                                // A negative lookup result gives -1, which Math.Abs below turns
                                // into 1.00.
                                dDistanceToFav = (dRunnerDistToFav < 0 || dFavDistToFav < 0) ? -1 : dRunnerDistToFav - dFavDistToFav;
                            }
                            else
                            {
                                double dRunnerDistToFav = GetValueByRank(arrMatchedPercentages, nFinalRankings, nFinalRankings[nHRIndex]);
                                double dFavDistToFav = GetValueByRank(arrMatchedPercentages, nFinalRankings, nFinalRankings[0]);
                                dDistanceToFav = (dRunnerDistToFav < 0 || dFavDistToFav < 0) ? -1 : dRunnerDistToFav - dFavDistToFav;
                            }
                        }
                        else
                        {
                            if (Criteria.Horses.DistToFavUnits == (int)eDistanceUnitsType.Points)
                            {
                                // In points the distance is a plain odds difference: a favourite
                                // at 2.5 and a runner at 4.0 give 1.50.
                                double dRunnerDistToFav = GetPointOddsByRank(arrCheckedOdds, nFinalRankings, nFinalRankings[nHRIndex]);
                                double dFavDistToFav = GetPointOddsByRank(arrCheckedOdds, nFinalRankings, nFinalRankings[0]);
                                dDistanceToFav = (dRunnerDistToFav < 0 || dFavDistToFav < 0) ? -1 : (dRunnerDistToFav - dFavDistToFav);
                            }
                            else
                            {
                                // In ticks, GetTickOddsByRank returns a tick position for each
                                // price and the distance is the difference between the two
                                // positions.
                                int nRunnerDistToFav = GetTickOddsByRank(arrCheckedOdds, nFinalRankings, nFinalRankings[nHRIndex]);
                                int nFavDistToFav = GetTickOddsByRank(arrCheckedOdds, nFinalRankings, nFinalRankings[0]);
                                dDistanceToFav = (nRunnerDistToFav < 0 || nFavDistToFav < 0) ? -1 : Convert.ToDouble(nRunnerDistToFav - nFavDistToFav);
                            }
                        }
                        // The absolute value rounded to 2 places is what the minimum and maximum
                        // limits compare against.
                        dDistanceToFav = Math.Round(Math.Abs(dDistanceToFav), 2, MidpointRounding.AwayFromZero);
                    }
                    // The distance failures write no debug line; only the runner commentary
                    // records them.
                    if (bRunnerOK && Criteria.Horses.MinDistToFav > 0 && dDistanceToFav < Math.Round(Criteria.Horses.MinDistToFav, 2, MidpointRounding.AwayFromZero))
                    {
                        bRunnerOK = false;
                        bGroupBetOK = false;
                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Distance to favourite ({1:F2}) below min distance ({2:F2})", sSelectionName, dDistanceToFav, Criteria.Horses.MinDistToFav);
                    }

                    //
                    // Maximum distance checks
                    //
                    if (bRunnerOK && Criteria.Horses.MaxDistToFav > 0 && dDistanceToFav > Math.Round(Criteria.Horses.MaxDistToFav, 2, MidpointRounding.AwayFromZero))
                    {
                        bRunnerOK = false;
                        bGroupBetOK = false;
                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Distance to favourite ({1:F2}) above max distance ({2:F2})", sSelectionName, dDistanceToFav, Criteria.Horses.MaxDistToFav);
                    }

                    //
                    // Distance to previous runner
                    //
                    double dDistanceToPrev = 0;
                    // Distance to the previous runner compares with the value at rank minus 1, and
                    // again only for ranks above 1.
                    if (nFinalRankings[nHRIndex] > 1)
                    {
                        if (Criteria.Horses.AutoSubType == (int)eAutoTypeHorse.Volume)
                        {
                            if (Criteria.Horses.DistToPrevUnits == (int)eDistanceUnitsType.Points)
                            {
                                double dRunnerDistToFav = GetValueByRank(arrMatchedAmounts, nFinalRankings, nFinalRankings[nHRIndex]);
                                double dFavDistToFav = GetValueByRank(arrMatchedAmounts, nFinalRankings, nFinalRankings[nHRIndex] - 1);
                                dDistanceToPrev = (dRunnerDistToFav < 0 || dFavDistToFav < 0) ? -1 : dRunnerDistToFav - dFavDistToFav;
                            }
                            else
                            {
                                double dRunnerDistToFav = GetValueByRank(arrMatchedPercentages, nFinalRankings, nFinalRankings[nHRIndex]);
                                double dFavDistToFav = GetValueByRank(arrMatchedPercentages, nFinalRankings, nFinalRankings[nHRIndex] - 1);
                                dDistanceToPrev = (dRunnerDistToFav < 0 || dFavDistToFav < 0) ? -1 : dRunnerDistToFav - dFavDistToFav;
                            }
                        }
                        else
                        {
                            if (Criteria.Horses.DistToPrevUnits == (int)eDistanceUnitsType.Points)
                            {
                                double dRunnerDistToFav = GetPointOddsByRank(arrCheckedOdds, nFinalRankings, nFinalRankings[nHRIndex]);
                                double dFavDistToFav = GetPointOddsByRank(arrCheckedOdds, nFinalRankings, nFinalRankings[nHRIndex] - 1);
                                dDistanceToPrev = (dRunnerDistToFav < 0 || dFavDistToFav < 0) ? -1 : dRunnerDistToFav - dFavDistToFav;
                            }
                            else
                            {
                                int nRunnerDistToFav = GetTickOddsByRank(arrCheckedOdds, nFinalRankings, nFinalRankings[nHRIndex]);
                                int nFavDistToFav = GetTickOddsByRank(arrCheckedOdds, nFinalRankings, nFinalRankings[nHRIndex] - 1);
                                dDistanceToPrev = (nRunnerDistToFav < 0 || nFavDistToFav < 0) ? -1 : Convert.ToDouble(nRunnerDistToFav - nFavDistToFav);
                            }
                        }
                        // As for the favourite, a -1 from a failed lookup becomes 1.00 here.
                        dDistanceToPrev = Math.Round(Math.Abs(dDistanceToPrev), 2, MidpointRounding.AwayFromZero);
                    }

                    //
                    // Minimum distance checks
                    //
                    if (bRunnerOK && Criteria.Horses.MinDistToPrev > 0 && dDistanceToPrev < Math.Round(Criteria.Horses.MinDistToPrev, 2, MidpointRounding.AwayFromZero))
                    {
                        bRunnerOK = false;
                        bGroupBetOK = false;
                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Distance to previous horse ({1:F2}) below min distance ({2:F2})", sSelectionName, dDistanceToPrev, Criteria.Horses.MinDistToPrev);
                    }

                    //
                    // Maximum distance checks
                    //
                    if (bRunnerOK && Criteria.Horses.MaxDistToPrev > 0 && dDistanceToPrev > Math.Round(Criteria.Horses.MaxDistToPrev, 2, MidpointRounding.AwayFromZero))
                    {
                        bRunnerOK = false;
                        bGroupBetOK = false;
                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Distance to previous horse ({1:F2}) above max distance ({2:F2})", sSelectionName, dDistanceToPrev, Criteria.Horses.MaxDistToPrev);
                    }

                    //
                    // Distance to next runner
                    //
                    Int32 nHighestRank = GetHighestRank(nFinalRankings);
                    double dDistanceToNext = 0;
                    // GetHighestRank gives the largest rank in the race. The last-ranked runner
                    // has no next runner, keeps 0, and fails any MinDistToNext above 0.
                    if (nFinalRankings[nHRIndex] < nHighestRank)
                    {
                        if (Criteria.Horses.AutoSubType == (int)eAutoTypeHorse.Volume)
                        {
                            if (Criteria.Horses.DistToNextUnits == (int)eDistanceUnitsType.Points)
                            {
                                double dRunnerDistToFav = GetValueByRank(arrMatchedAmounts, nFinalRankings, nFinalRankings[nHRIndex]);
                                double dFavDistToFav = GetValueByRank(arrMatchedAmounts, nFinalRankings, nFinalRankings[nHRIndex] + 1);
                                // Here the next runner's value is subtracted from, rather than
                                // subtracted, but Math.Abs afterwards makes the order irrelevant.
                                dDistanceToNext = (dRunnerDistToFav < 0 || dFavDistToFav < 0) ? -1 : dFavDistToFav - dRunnerDistToFav;
                            }
                            else
                            {
                                double dRunnerDistToFav = GetValueByRank(arrMatchedPercentages, nFinalRankings, nFinalRankings[nHRIndex]);
                                double dFavDistToFav = GetValueByRank(arrMatchedPercentages, nFinalRankings, nFinalRankings[nHRIndex] + 1);
                                dDistanceToNext = (dRunnerDistToFav < 0 || dFavDistToFav < 0) ? -1 : dFavDistToFav - dRunnerDistToFav;
                            }
                        }
                        else
                        {
                            if (Criteria.Horses.DistToNextUnits == (int)eDistanceUnitsType.Points)
                            {
                                double dRunnerDistToFav = GetPointOddsByRank(arrCheckedOdds, nFinalRankings, nFinalRankings[nHRIndex]);
                                double dFavDistToFav = GetPointOddsByRank(arrCheckedOdds, nFinalRankings, nFinalRankings[nHRIndex] + 1);
                                dDistanceToNext = (dRunnerDistToFav < 0 || dFavDistToFav < 0) ? -1 : dFavDistToFav - dRunnerDistToFav;
                            }
                            else
                            {
                                int nRunnerDistToFav = GetTickOddsByRank(arrCheckedOdds, nFinalRankings, nFinalRankings[nHRIndex]);
                                int nFavDistToFav = GetTickOddsByRank(arrCheckedOdds, nFinalRankings, nFinalRankings[nHRIndex] + 1);
                                dDistanceToNext = (nRunnerDistToFav < 0 || nFavDistToFav < 0) ? -1 : Convert.ToDouble(nFavDistToFav - nRunnerDistToFav);
                            }
                        }
                        dDistanceToNext = Math.Round(Math.Abs(dDistanceToNext), 2, MidpointRounding.AwayFromZero);
                    }

                    //
                    // Minimum distance checks
                    //
                    if (bRunnerOK && Criteria.Horses.MinDistToNext > 0 && dDistanceToNext < Math.Round(Criteria.Horses.MinDistToNext, 2, MidpointRounding.AwayFromZero))
                    {
                        bRunnerOK = false;
                        bGroupBetOK = false;
                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Distance to next horse ({1:F2}) below min distance ({2:F2})", sSelectionName, dDistanceToNext, Criteria.Horses.MinDistToNext);
                    }

                    //
                    // Maximum distance checks
                    //
                    if (bRunnerOK && Criteria.Horses.MaxDistToNext > 0 && dDistanceToNext > Math.Round(Criteria.Horses.MaxDistToNext, 2, MidpointRounding.AwayFromZero))
                    {
                        bRunnerOK = false;
                        bGroupBetOK = false;
                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Distance to next horse ({1:F2}) above max distance ({2:F2})", sSelectionName, dDistanceToNext, Criteria.Horses.MaxDistToNext);
                    }

                    //
                    // Distance to a specific ranking
                    //
                    double dDistanceToSpecific = 0;
                    // Distance to Criteria.Horses.SpecificRank is skipped for the runner holding
                    // that rank, and the limit checks below skip it too.
                    if (nFinalRankings[nHRIndex] != Criteria.Horses.SpecificRank)
                    {
                        if (Criteria.Horses.AutoSubType == (int)eAutoTypeHorse.Volume)
                        {
                            if (Criteria.Horses.DistToSpecificUnits == (int)eDistanceUnitsType.Points)
                            {
                                double dRunnerDistToFav = GetValueByRank(arrMatchedAmounts, nFinalRankings, nFinalRankings[nHRIndex]); 
                                // If the lookup for SpecificRank returns a negative value, the
                                // distance becomes -1 and then 1.00 after Math.Abs.
                                double dFavDistToFav = GetValueByRank(arrMatchedAmounts, nFinalRankings, Criteria.Horses.SpecificRank);
                                dDistanceToSpecific = (dRunnerDistToFav < 0 || dFavDistToFav < 0) ? -1 : dRunnerDistToFav - dFavDistToFav;
                            }
                            else
                            {
                                double dRunnerDistToFav = GetValueByRank(arrMatchedPercentages, nFinalRankings, nFinalRankings[nHRIndex]);
                                double dFavDistToFav = GetValueByRank(arrMatchedPercentages, nFinalRankings, Criteria.Horses.SpecificRank);
                                dDistanceToSpecific = (dRunnerDistToFav < 0 || dFavDistToFav < 0) ? -1 : dRunnerDistToFav - dFavDistToFav;
                            }
                        }
                        else
                        {
                            if (Criteria.Horses.DistToSpecificUnits == (int)eDistanceUnitsType.Points)
                            {
                                double dRunnerDistToFav = GetPointOddsByRank(arrCheckedOdds, nFinalRankings, nFinalRankings[nHRIndex]);
                                double dFavDistToFav = GetPointOddsByRank(arrCheckedOdds, nFinalRankings, Criteria.Horses.SpecificRank);
                                dDistanceToSpecific = (dRunnerDistToFav < 0 || dFavDistToFav < 0) ? -1 : dRunnerDistToFav - dFavDistToFav;
                            }
                            else
                            {
                                int nRunnerDistToFav = GetTickOddsByRank(arrCheckedOdds, nFinalRankings, nFinalRankings[nHRIndex]);
                                int nFavDistToFav = GetTickOddsByRank(arrCheckedOdds, nFinalRankings, Criteria.Horses.SpecificRank);
                                dDistanceToSpecific = (nRunnerDistToFav < 0 || nFavDistToFav < 0) ? -1 : Convert.ToDouble(nRunnerDistToFav - nFavDistToFav);
                            }
                        }
                        dDistanceToSpecific = Math.Round(Math.Abs(dDistanceToSpecific), 2, MidpointRounding.AwayFromZero);
                    }

                    //
                    // Minimum distance checks
                    //
                    if (bRunnerOK && nFinalRankings[nHRIndex] != Criteria.Horses.SpecificRank &&
                        Criteria.Horses.MinDistToSpecific > 0 && dDistanceToSpecific < Math.Round(Criteria.Horses.MinDistToSpecific, 2, MidpointRounding.AwayFromZero))
                    {
                        bRunnerOK = false;
                        bGroupBetOK = false;
                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Distance to specific ranking ({1:F2}) below min distance ({2:F2})", sSelectionName, dDistanceToSpecific, Criteria.Horses.MinDistToSpecific);
                    }

                    //
                    // Maximum distance checks
                    //
                    if (bRunnerOK && nFinalRankings[nHRIndex] != Criteria.Horses.SpecificRank &&
                        Criteria.Horses.MaxDistToSpecific > 0 && dDistanceToSpecific > Math.Round(Criteria.Horses.MaxDistToSpecific, 2, MidpointRounding.AwayFromZero))
                    {
                        bRunnerOK = false;
                        bGroupBetOK = false;
                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Distance to specific ranking ({1:F2}) above max distance ({2:F2})", sSelectionName, dDistanceToSpecific, Criteria.Horses.MaxDistToSpecific);
                    }

                    //
                    // Movement checks
                    //
                    if (bRunnerOK)
                    {
                        // Movement checks compare the runner's prices between this tab's first
                        // snapshot and the current market. Every case where no snapshot can be
                        // used excludes the runner.
                        if (Criteria.Horses.SteamerEnabled || Criteria.Horses.DrifterEnabled)
                        {
                            // GetSnapshotRaceIndex returns either this race or the associated one,
                            // according to SnapshotWinForPlace and SnapshotPlaceForWin.
                            nSteamerIndex = GetSnapshotRaceIndex(nRace,
                                                                 nAssocRace,
                                                                 Criteria.Horses.SnapshotWinForPlace,
                                                                 Criteria.Horses.SnapshotPlaceForWin);
                            // We need a snapshot ...
                            if (GlobalModule.TodaysBetfairRaces[nSteamerIndex].Snapshot1 != null)
                            {
                                // Snapshots are keyed by tab number (base.Tag), so each betting
                                // tab compares against its own first snapshot.
                                Int32 nAssociatedSnapshotIndex = GlobalModule.TodaysBetfairRaces[nSteamerIndex].Snapshot1.IndexOfKey((int)base.Tag);
                                if (nAssociatedSnapshotIndex >= 0)
                                {
                                    //
                                    // Get the movement - and then whether its within range.
                                    //
                                    theBeforeState = (BetfairMarketInfo)GlobalModule.TodaysBetfairRaces[nSteamerIndex].Snapshot1.GetByIndex(nAssociatedSnapshotIndex);
                                    theAfterState = GlobalModule.TodaysBetfairRaces[nSteamerIndex].MarketInfo;
                                    // GetSnapshotMovement returns 0 on success and fills the
                                    // steamer, drifter and volume movements plus both snapshot
                                    // odds. Any other result is treated as no usable snapshot.
                                    if (GetSnapshotMovement(nRace,
                                                            nSteamerIndex,
                                                            naSelectionIDs[nHRIndex],
                                                            theBeforeState,
                                                            theAfterState,
                                                            out dSteamerMovement,
                                                            out dDrifterMovement,
                                                            out dPctVolumeMovement,
                                                            out dSnap1Odds,
                                                            out dSnap2Odds) == 0)
                                    {
                                        //
                                        // Update these values in the theRace object
                                        //
                                        bSkipPriceCheck = false;
                                        // The movement values are stored on the runner whether or
                                        // not the checks below pass.
                                        theRace.Runners[nTRHRIndex].Snap1Odds = dSnap1Odds;
                                        theRace.Runners[nTRHRIndex].Snap2Odds = dSnap2Odds;
                                        theRace.Runners[nTRHRIndex].SteamerMovement = dSteamerMovement;
                                        theRace.Runners[nTRHRIndex].DrifterMovement = dDrifterMovement;
                                        theRace.Runners[nTRHRIndex].PctVolMovement = dPctVolumeMovement;

                                        //
                                        // Now continue with the checks
                                        //
                                        if (bRunnerOK && Criteria.Horses.SteamerEnabled)
                                        {
                                            // A steamer movement of 0 or less means the price
                                            // shortened, and its absolute value is compared with
                                            // the limits.
                                            if (dSteamerMovement <= 0)
                                            {
                                                //
                                                // Horse's steamed in
                                                //
                                                dSteamerMovement = Math.Abs(dSteamerMovement);
                                                if (dSteamerMovement >= Criteria.Horses.SteamerMvt)
                                                {
                                                    // The band is SteamerMvt to SteamerMvtMax inclusive,
                                                    // and a maximum of 0 or less means no upper bound.
                                                    // With SteamerMvt 10 and SteamerMvtMax 30, a move of
                                                    // -15 (15) is accepted and -40 is rejected.
                                                    if (Criteria.Horses.SteamerMvtMax <= 0 || (Criteria.Horses.SteamerMvtMax > 0 && dSteamerMovement <= Criteria.Horses.SteamerMvtMax))
                                                    {
                                                        //
                                                        // Add an indicator so that the user can see the runner steamed
                                                        theRace.Runners[nTRHRIndex].SDIndicator = "S";
                                                        if (Parameters.LogDebug)
                                                        {
                                                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, string.Format("{0} - steamer. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                   sSelectionName, dSnap1Odds, dSnap2Odds, dSteamerMovement, Criteria.Horses.SteamerMvt, Criteria.Horses.SteamerMvtMax,
                                                                   Criteria.Horses.SteamerMeasure == (int)eSDMeasureType.Points ? "" : "%")));
                                                        }

                                                        //
                                                        // Negation - if someone wants to bet negatively with this check
                                                        // we have to modify the bRunnerOK value.
                                                        //
                                                        if (Criteria.Horses.SteamerNegate)
                                                        {
                                                            // SteamerNegate flips the outcome: a steamer inside
                                                            // the band fails, and one outside the band passes.
                                                            bRunnerOK = false;
                                                            bGroupBetOK = false;
                                                            theRace.Runners[nTRHRIndex].SDIndicator = string.Empty;
                                                            theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Steamed outside range. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                                                                   sSelectionName, dSnap1Odds, dSnap2Odds, dSteamerMovement, Criteria.Horses.SteamerMvt, Criteria.Horses.SteamerMvtMax,
                                                                                                                   Criteria.Horses.SteamerMeasure == (int)eSDMeasureType.Points ? "" : "%");
                                                            if (Parameters.LogDebug)
                                                            {
                                                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                                            }
                                                        }
                                                        // Whatever the result, the steamer check has
                                                        // decided, so the drifter check is skipped.
                                                        bSkipPriceCheck = true;
                                                    }
                                                    else
                                                    {
                                                        // Above SteamerMvtMax, the runner fails unless
                                                        // negated.
                                                        theRace.Runners[nTRHRIndex].SDIndicator = string.Empty;
                                                        if (!Criteria.Horses.SteamerNegate)
                                                        {
                                                            bRunnerOK = false;
                                                            bGroupBetOK = false;
                                                            theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Steamed outside range. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                                                                   sSelectionName, dSnap1Odds, dSnap2Odds, dSteamerMovement, Criteria.Horses.SteamerMvt, Criteria.Horses.SteamerMvtMax, Criteria.Horses.SteamerMeasure == (int)eSDMeasureType.Points ? "" : "%");
                                                            if (Parameters.LogDebug)
                                                            {
                                                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                                            }
                                                        }
                                                        bSkipPriceCheck = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // A move smaller than SteamerMvt is also outside the
                                                    // band and is handled the same way.
                                                    theRace.Runners[nTRHRIndex].SDIndicator = string.Empty;
                                                    if (!Criteria.Horses.SteamerNegate)
                                                    {
                                                        bRunnerOK = false;
                                                        bGroupBetOK = false;
                                                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Steamed outside range. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                                                               sSelectionName, dSnap1Odds, dSnap2Odds, dSteamerMovement, Criteria.Horses.SteamerMvt, Criteria.Horses.SteamerMvtMax,
                                                                                                               Criteria.Horses.SteamerMeasure == (int)eSDMeasureType.Points ? "" : "%");
                                                        if (Parameters.LogDebug)
                                                        {
                                                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                                        }
                                                    }
                                                    bSkipPriceCheck = true;
                                                }
                                            }
                                            else
                                            {
                                                //
                                                // We looked for a steamer but found a drifter!
                                                //
                                                theRace.Runners[nTRHRIndex].SDIndicator = string.Empty;
                                                // A drift fails when only the steamer check is on.
                                                // When the drifter check is also on, the runner is
                                                // left for it, since bSkipPriceCheck stays false.
                                                if (!Criteria.Horses.DrifterEnabled)
                                                {
                                                    bRunnerOK = false;
                                                    bGroupBetOK = false;
                                                    bSkipPriceCheck = true;
                                                    theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Looking for steamer but runner drifted. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                                                           sSelectionName, dSnap1Odds, dSnap2Odds, dSteamerMovement, Criteria.Horses.SteamerMvt, Criteria.Horses.SteamerMvtMax,
                                                                                                           Criteria.Horses.SteamerMeasure == (int)eSDMeasureType.Points ? "" : "%");
                                                    if (Parameters.LogDebug)
                                                    {
                                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                                    }
                                                }
                                            }
                                        }

                                        //
                                        // Drifter check - only if the steamer check hasn't already decided
                                        //
                                        if (bRunnerOK && !bSkipPriceCheck && Criteria.Horses.DrifterEnabled)
                                        {
                                            // The drifter check mirrors the steamer check for
                                            // movements of 0 or more, using DrifterMvt,
                                            // DrifterMvtMax and DrifterNegate.
                                            if (dDrifterMovement >= 0)
                                            {
                                                //
                                                // Horses drifted out
                                                //
                                                if (dDrifterMovement >= Criteria.Horses.DrifterMvt)
                                                {
                                                    // For example, DrifterMvt 5 with DrifterMvtMax 0
                                                    // accepts any drift of 5 or more.
                                                    if (Criteria.Horses.DrifterMvtMax <= 0 || (Criteria.Horses.DrifterMvtMax > 0 && dDrifterMovement <= Criteria.Horses.DrifterMvtMax))
                                                    {
                                                        //
                                                        // Add an indicator so that the user can see the runner drifted
                                                        theRace.Runners[nTRHRIndex].SDIndicator = "D";
                                                        if (Parameters.LogDebug)
                                                        {
                                                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, string.Format("{0} - drifter. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                   sSelectionName, dSnap1Odds, dSnap2Odds, dDrifterMovement, Criteria.Horses.DrifterMvt, Criteria.Horses.DrifterMvtMax,
                                                                   Criteria.Horses.DrifterMeasure == (int)eSDMeasureType.Points ? "" : "%")));
                                                        }

                                                        //
                                                        // Negation - if someone wants to bet negatively with this check
                                                        // we have to modify the bRunnerOK value.
                                                        //
                                                        if (Criteria.Horses.DrifterNegate)
                                                        {
                                                            // Negation flips the drifter outcome as it does for
                                                            // steamers.
                                                            bRunnerOK = false;
                                                            bGroupBetOK = false;
                                                            theRace.Runners[nTRHRIndex].SDIndicator = string.Empty;
                                                            theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Drifted outside range. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                                                                   sSelectionName, dSnap1Odds, dSnap2Odds, dDrifterMovement, Criteria.Horses.DrifterMvt, Criteria.Horses.DrifterMvtMax,
                                                                                                                   Criteria.Horses.DrifterMeasure == (int)eSDMeasureType.Points ? "" : "%");
                                                            if (Parameters.LogDebug)
                                                            {
                                                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                                            }
                                                        }
                                                        bSkipPriceCheck = true;
                                                    }
                                                    else
                                                    {
                                                        theRace.Runners[nTRHRIndex].SDIndicator = string.Empty;
                                                        if (!Criteria.Horses.DrifterNegate)
                                                        {
                                                            bRunnerOK = false;
                                                            bGroupBetOK = false;
                                                            theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Drifted outside range. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                                                                   sSelectionName, dSnap1Odds, dSnap2Odds, dDrifterMovement, Criteria.Horses.DrifterMvt, Criteria.Horses.DrifterMvtMax,
                                                                                                                   Criteria.Horses.DrifterMeasure == (int)eSDMeasureType.Points ? "" : "%");
                                                            if (Parameters.LogDebug)
                                                            {
                                                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                                            }
                                                        }
                                                        bSkipPriceCheck = true;
                                                    }
                                                }
                                                else
                                                {
                                                    theRace.Runners[nTRHRIndex].SDIndicator = string.Empty;
                                                    if (!Criteria.Horses.DrifterNegate)
                                                    {
                                                        bRunnerOK = false;
                                                        bGroupBetOK = false;
                                                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Drifted outside range. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                                                               sSelectionName, dSnap1Odds, dSnap2Odds, dDrifterMovement, Criteria.Horses.DrifterMvt, Criteria.Horses.DrifterMvtMax,
                                                                                                               Criteria.Horses.DrifterMeasure == (int)eSDMeasureType.Points ? "" : "%");
                                                        if (Parameters.LogDebug)
                                                        {
                                                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                                        }
                                                    }
                                                    bSkipPriceCheck = true;
                                                }
                                            }
                                            else
                                            {
                                                //
                                                // We looked for a drifter but found a steamer!
                                                //
                                                theRace.Runners[nTRHRIndex].SDIndicator = string.Empty;
                                                // A steamer found here fails only if steamer checks
                                                // are off; when they are on, the steamer branch has
                                                // already judged it.
                                                if (!Criteria.Horses.SteamerEnabled)
                                                {
                                                    bRunnerOK = false;
                                                    bGroupBetOK = false;
                                                    bSkipPriceCheck = true;
                                                    theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Looking for drifter but runner steamed. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",
                                                                                                           sSelectionName, dSnap1Odds, dSnap2Odds, dDrifterMovement, Criteria.Horses.DrifterMvt, Criteria.Horses.DrifterMvtMax,
                                                                                                           Criteria.Horses.DrifterMeasure == (int)eSDMeasureType.Points ? "" : "%");
                                                    if (Parameters.LogDebug)
                                                    {
                                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //
                                        // Could not determine the movement to use for comparison - exclude the selection
                                        //
                                        bRunnerOK = false;
                                        // The movement values are cleared so the runner row shows
                                        // no old figures. This case covers GetSnapshotMovement
                                        // failing.
                                        bGroupBetOK = false;
                                        bSkipPriceCheck = true;
                                        theRace.Runners[nTRHRIndex].Snap1Odds = 0;
                                        theRace.Runners[nTRHRIndex].Snap2Odds = 0;
                                        theRace.Runners[nTRHRIndex].SteamerMovement = 0;
                                        theRace.Runners[nTRHRIndex].DrifterMovement = 0;
                                        theRace.Runners[nTRHRIndex].SDIndicator = string.Empty;
                                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Snapshot required but not present", sSelectionName);
                                        if (Parameters.LogDebug)
                                        {
                                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                        }
                                    }
                                }
                                else
                                {
                                    //
                                    // No snapshot for this tab - exclude the selection
                                    //
                                    bRunnerOK = false;
                                    // This tab has no entry in the chosen race's snapshot list.
                                    bGroupBetOK = false;
                                    bSkipPriceCheck = true;
                                    theRace.Runners[nTRHRIndex].Snap1Odds = 0;
                                    theRace.Runners[nTRHRIndex].Snap2Odds = 0;
                                    theRace.Runners[nTRHRIndex].SteamerMovement = 0;
                                    theRace.Runners[nTRHRIndex].DrifterMovement = 0;
                                    theRace.Runners[nTRHRIndex].SDIndicator = string.Empty;
                                    theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Snapshot required but not present", sSelectionName);
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                    }
                                }
                            }
                            else
                            {
                                //
                                // No snapshots taken - exclude the selection
                                //
                                bRunnerOK = false;
                                // The chosen race has no snapshots at all.
                                bGroupBetOK = false;
                                bSkipPriceCheck = true;
                                theRace.Runners[nTRHRIndex].Snap1Odds = 0;
                                theRace.Runners[nTRHRIndex].Snap2Odds = 0;
                                theRace.Runners[nTRHRIndex].SteamerMovement = 0;
                                theRace.Runners[nTRHRIndex].DrifterMovement = 0;
                                theRace.Runners[nTRHRIndex].SDIndicator = string.Empty;
                                theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Snapshot required but not present", sSelectionName);
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                                }
                            }
                        }
                    }

                    //
                    // Custom processing - if this race tab has a horse plugin then use it
                    //
                    if (bRunnerOK && chkHorseCustomProcessing.Checked && HorseCustomProcessor != null)
                    {
                        // The plugin is initialised lazily with the criteria title and custom
                        // parameters, then checked again because initialisation may not succeed.
                        // If it still is not initialised, the runner keeps its current result.
                        if (!HorseCustomProcessor.IsInitialised())
                        {
                            HorseCustomProcessor.Initialise(Criteria.Title, Criteria.Horses.CustomProcParams);
                        }
                        if (HorseCustomProcessor.IsInitialised())
                        {
                            // Both the race and the runner are flagged as custom processed before
                            // the plugin runs.
                            theRace.HasBeenCustomProcessed = true;
                            theRace.Runners[nTRHRIndex].HasBeenCustomProcessed = true;
                            // Data passed to the plugin
                            TBECalculationData theDataParams = new TBECalculationData();
                            // The plugin receives references to the method's arrays, all in ranked
                            // order, so nRunner (the loop position) indexes them.
                            theDataParams.bAllowJoint            = bAllowJointFavs;
                            theDataParams.dRankOdds              = arrOdds;
                            theDataParams.dOdds                  = arrCheckedOdds;
                            theDataParams.dLiveOdds              = arrCheckedOdds1;
                            theDataParams.dBFOdds1               = arrBetFairOdds1;
                            theDataParams.dBFOdds2               = arrBetFairOdds2;
                            theDataParams.dBFOdds3               = arrBetFairOdds3;
                            theDataParams.dBFWinOdds1            = arrBetFairWinOdds1;
                            theDataParams.dBFWinOdds2            = arrBetFairWinOdds2;
                            theDataParams.dBFWinOdds3            = arrBetFairWinOdds3;
                            theDataParams.dBFPlaceOdds1          = arrBetFairPlaceOdds1;
                            theDataParams.dBFPlaceOdds2          = arrBetFairPlaceOdds2;
                            theDataParams.dBFPlaceOdds3          = arrBetFairPlaceOdds3;
                            theDataParams.dProjBSPWinOdds        = arrProjBSPWinOdds;
                            theDataParams.dProjBSPPlaceOdds      = arrProjBSPPlaceOdds;
                            theDataParams.dActualBSPWinOdds      = arrActualBSPWinOdds;
                            theDataParams.dActualBSPPlaceOdds    = arrActualBSPPlaceOdds;
                            theDataParams.dRatios1               = arrRatios1;
                            theDataParams.dRatios2               = arrRatios2;
                            theDataParams.dRatios3               = arrRatios3;
                            theDataParams.dWinRatios1            = arrWinRatios1;
                            theDataParams.dWinRatios2            = arrWinRatios2;
                            theDataParams.dWinRatios3            = arrWinRatios3;
                            theDataParams.dPlaceRatios1          = arrPlaceRatios1;
                            theDataParams.dPlaceRatios2          = arrPlaceRatios2;
                            theDataParams.dPlaceRatios3          = arrPlaceRatios3;
                            theDataParams.dMatchedAmounts        = arrMatchedAmounts;
                            theDataParams.dMatchedPercentages    = arrMatchedPercentages;
                            theDataParams.dBFBackOdds1           = arrBack1;
                            theDataParams.dBFBackOdds2           = arrBack2;
                            theDataParams.dBFBackOdds3           = arrBack3;
                            theDataParams.dBFLayOdds1            = arrLay1;
                            theDataParams.dBFLayOdds2            = arrLay2;
                            theDataParams.dBFLayOdds3            = arrLay3;
                            // dTotalMatched is the current race's matched total.
                            theDataParams.dTotalMatched          = dTotalDistance;
                            theDataParams.nRunnerID              = naSelectionIDs;
                            theDataParams.nBFIndex               = nFinalBFIndices;
                            theDataParams.nRating                = nFinalRatings;
                            theDataParams.nRank                  = nFinalRankings;
                            theDataParams.nLastRank              = nArrFCIndices;
                            // The snapshot values are the method-level ones, which may belong to
                            // an earlier runner when no movement check ran for this one.
                            theDataParams.dSnap1Odds             = dSnap1Odds;
                            theDataParams.dSnap2Odds             = dSnap2Odds;
                            theDataParams.dSteamerMovement       = dSteamerMovement;
                            theDataParams.dDrifterMovement       = dDrifterMovement;
                            theDataParams.nRunner                = nHRIndex;
                            theDataParams.sSelectionName         = sSelectionName;
                            // IsSelection's result replaces bRunnerOK. When it rejects, the
                            // runner's current commentary is logged without the race-number
                            // prefix.
                            bRunnerOK = HorseCustomProcessor.IsSelection(Parameters,
                                                                         Criteria, 
                                                                         GlobalModule.TodaysBetfairRaces[nRace], 
                                                                         theRace, 
                                                                         theRace.Runners[nTRHRIndex],
                                                                         theDataParams);
                            if (!bRunnerOK && Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, theRace.Runners[nTRHRIndex].Commentary);
                            }
                        }
                    }

                    //
                    // Check the linked tabs for an existing bet on the current selection
                    //
                    if (bRunnerOK)
                    {
                        // CheckLinkedBets rejects the selection when a linked tab already bet on
                        // it. It runs last, so earlier failures keep their own commentary.
                        bRunnerOK = CheckLinkedBets(theRace.MarketID, naSelectionIDs[nHRIndex]);
                        if (!bRunnerOK)
                        {
                            theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - a bet on this selection already exists on a linked betting tab", theRace.Runners[nTRHRIndex].Name);
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, theRace.Runners[nTRHRIndex].Commentary);
                            }
                        }
                    }

                    //
                    // Test over - BetRunnerOK?
                    //
                    if (bRunnerOK)
                    {
                        //
                        // Selection has passed all current criteria so add it to
                        // the list of selections to bet on
                        //
                        if (nBetType == 0)
                        {
                            // nBetType 0 appends to the back string and 1 to the lay string.
                            // AddSelection also receives StopAfterXBets, the joint-favourite split
                            // flag and the count sharing this rank. Any other nBetType adds
                            // nothing, though the runner still gets the passed commentary.
                            AddSelection(naSelectionIDs[nHRIndex],
                                         Criteria.Horses.StopAfterXBets,
                                         Criteria.Horses.SplitStakeForJF,
                                         nNumAtCurrentRank,
                                         ref backSelectionIDs);
                        }
                        else if (nBetType == 1)
                        {
                            AddSelection(naSelectionIDs[nHRIndex],
                                         Criteria.Horses.StopAfterXBets,
                                         Criteria.Horses.SplitStakeForJF,
                                         nNumAtCurrentRank,
                                         ref laySelectionIDs);
                        }

                        //
                        // Update race commentary
                        //
                        theRace.Runners[nTRHRIndex].Commentary = string.Format("{0} - Passed all selection criteria", sSelectionName);
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[nTRHRIndex].Commentary));
                        }
                    }
                }
                else
                {
                    // The runner is missing from theRace.Runners, so nothing is checked or stored
                    // for it. The name logged is whatever sSelectionName still holds.
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: {1} - Failed to find runner index", nRace, sSelectionName));
                    }
                    // As with the global lookup, -2 and -1 get detail lines written regardless of
                    // LogDebug.
                    switch (nTRHRIndex)
                    {
                        case -2:
                            Utils.LogDebug(DebugLog, string.Format("{0}: Runners was null", nRace));
                            break;
                        case -1:
                            Utils.LogDebug(DebugLog, string.Format("{0}: Runners contained {1} entries", nRace, theRace.Runners.Count));
                            break;
                        default:
                            break;
                    }
                }

                // Next!
                nHRIndex++;
            }
        }
        #endregion
    }
}

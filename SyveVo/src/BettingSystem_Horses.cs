/*
 * Screens one race for this betting tab and builds the strings of selections to back and to lay.
 * GetSystemHorseSelections first runs a chain of race-level gates against the tab's Criteria and
 * Parameters and the shared GlobalModule.TodaysBetfairRaces list. At the first gate that fails it
 * returns early and leaves a commentary on the race. It then copies per-runner prices, ratings and
 * matched amounts from the race, and when needed from its associated win or place market, into
 * parallel arrays, sorts them by the chosen ranking key and assigns ranks. Each ranked runner then
 * goes through a long series of per-runner filters that clear one flag and write a commentary on
 * failure. Survivors go into the back or lay string, and flags left on theRace, such as
 * ProcessedActualBSP, can make later calls for the same race return early.
 */
using System;
using System.Windows.Forms;


using BitFactory.Logging;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using HtmlAgilityPack;

using PelmeLin;
using TBEInterfaces;

namespace SyveVo
{
    /// <summary>
    ///  BettingSystem class
    /// </summary>
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Fills backSelectionIDs and laySelectionIDs for race nRace. Both start empty, so any
        /// early return hands the caller no selections. nRace and nAssocRace index
        /// GlobalModule.TodaysBetfairRaces, and nAssocRace may be negative; each direct index into
        /// that list with it is preceded by an nAssocRace &gt;= 0 test. theRace and assocRace hold
        /// this tab's monitoring state for the two markets. The method reads from them (commentary,
        /// processing IDs, processed flags, in-play delay) and writes to them (commentary, ranks,
        /// per-runner odds, snapshot movements and indicators).
        /// </summary>
        private void GetSystemHorseSelections(int nRace, MIVEFEN.Data.MonitoredRaces theRace, int nAssocRace, MIVEFEN.Data.MonitoredRaces assocRace, out string backSelectionIDs, out string laySelectionIDs)
        {
            // multiPlaces becomes true when joint favourites are allowed or all runners are
            // ranked. It goes to every ranking call and later to the custom processor as
            // bAllowJoint.
            bool multiPlaces = false;
            bool[] nrs, nrs2;
            // These per-runner arrays are all sized from the main market's runner count and filled
            // at the same position for each runner. After ranking they are reordered together, so
            // one index selects the same runner in every array.
            double[] odds, odds2, odds3, bspNPOdds, bspOdds, liveOdds, fcOdds, ratios, ratios2, ratios3, matchedRatings, pctMatchedRatings;
            double[] backOdds, backOdds2, backOdds3, layOdds, layOdds2, layOdds3;
            long[] selectionIDs, ratings;
            int[] orderIndices, fcIndices;
            string[] names;
            double totalMatched = 0;
            // The assoc arrays mirror the main ones for the associated market. When no associated
            // market is needed they are still allocated, at the main market's length, and keep
            // their default entries.
            double[] assocOdds, assocOdds2, assocOdds3, assocBackOdds, assocBackOdds2, assocBackOdds3, assocLayOdds, assocLayOdds2, assocLayOdds3;
            double[] assocBspNPOdds, assocBspOdds, assocLiveOdds, assocRatios, assocRatios2, assocRatios3, assocMatchedRatings, assocPctMatchedRatings;
            long[] assocSelectionIDs, assocRatings;
            int[] assocOrderIndices, assocFcIndices;
            string[] assocNames;
            double assocTotalMatched = 0;
            // These stay null until a CopyArray call fills them; CopyArray takes each one by ref.
            // newOdds and selectionIDs2 are filled in every ranking branch, rOdds and the check
            // arrays by GetOddsForChecking, and the win/place arrays by the role split after
            // ranking.
            double[] newOdds = null, rOdds = null, checkLiveOdds = null, checkFCOdds = null, bfOdds1 = null, bfOdds2 = null, bfOdds3 = null, extraOdds = null;
            double[] bfWinOdds1 = null, bfWinOdds2 = null, bfWinOdds3 = null, bfPlaceOdds1 = null, bfPlaceOdds2 = null, bfPlaceOdds3 = null;
            double[] projBSPWinOdds = null, projBSPPlaceOdds = null, actualBSPWinOdds = null, actualBSPPlaceOdds = null;
            double[] checkRatios1 = null, checkRatios2 = null, checkRatios3 = null, winRatios1 = null, winRatios2 = null, winRatios3 = null, placeRatios1 = null, placeRatios2 = null, placeRatios3 = null;
            double[] checkMatched = null, winMatched = null, placeMatched = null, checkPctMatched = null, winPctMatched = null, placePctMatched = null;
            long[] selectionIDs2 = null, origSelectionIDs = null, origAssocSelectionIDs = null, winRatings = null;
            int[] bfIndices = null, currRankings = null, prevRankings = null;
            // numPlaces is recomputed for each runner as the number of runners that share its
            // rank. It defaults to 1.
            int numPlaces = 1;
            // arrIndex is the runner's position in the global race's Runners list. idx is a
            // different number: its position in theRace.Runners.
            int arrIndex;
            // These are filled for each runner by GetSnapshotMovement, stored on the runner and
            // passed on to the custom processor.
            double snap1Odds = 0, snap2Odds = 0, steamerMvt = 0, drifterMvt = 0, pctVolMvt = 0;
            string strNames = string.Empty;
            MIVEFEN.Data.BetfairMarketInfo snapshotInfo = null, currentInfo = null;
            // sdChecked records that the steamer test reached a verdict for the current runner.
            // That stops the drifter test from running as well.
            bool sdChecked = false;
            // arrCnt records which array the ranking sort used, as set in the branches below: 1
            // odds, 11 lay odds, 2 live odds, 6 near SP, 7 actual SP, 8 FC odds, 3 order index, 4
            // matched amount, 9 ratings, 10 FC index. The value is negated when the associated
            // market's arrays were sorted. It is handed to ReorderArraysIntoCorrectOrder.
            int arrCnt = 0;
            // betType is set to 0 or 1 only inside the steamer and drifter switches. At the end of
            // each runner, 0 adds the selection to the back string and 1 adds it to the lay
            // string.
            int betType = -1;

            // C# requires out parameters to be assigned before any return, so both are cleared
            // first. Every early return below therefore yields empty strings.
            backSelectionIDs = string.Empty;
            laySelectionIDs = string.Empty;
            // The race entry, its runner lists and its market runners must all exist and be
            // non-empty. Every array below is sized from MarketInfo.Runners.Length and indexed
            // without further checks.
            if (Parameters == null || Criteria == null || Criteria.Horses == null || GlobalModule.TodaysBetfairRaces[nRace] == null || GlobalModule.TodaysBetfairRaces[nRace].Runners == null || GlobalModule.TodaysBetfairRaces[nRace].MarketInfo == null || GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners == null || GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length == 0)
            {
                SetCommentary(theRace, "No race information available");
                // Here the message is logged only when theRace.CommentaryChanged is set after
                // SetCommentary. Gates further down that assign Commentary directly log on every
                // call.
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }

            // The associated market is validated only when IsAssocRaceRequired says the criteria
            // need it. Otherwise a missing or empty associated race does not block the main one.
            if (nAssocRace >= 0 && IsAssocRaceRequired(Criteria, GlobalModule.TodaysBetfairRaces[nRace]))
            {
                if (GlobalModule.TodaysBetfairRaces[nAssocRace] == null || GlobalModule.TodaysBetfairRaces[nAssocRace].Runners == null || GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo == null || GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners == null || GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length == 0)
                {
                    SetCommentary(theRace, "No associated race information available");
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                    return;
                }
            }

            // LinkSeqIndex must be refreshed before CheckSequentialTab runs on this tab's Tag cast
            // to int. A tab that is not the active one in a sequential link stops here and logs
            // unconditionally.
            Parameters.LinkSeqIndex = GetValidSequentialIndex();
            // From here an else-if chain runs the gates in a fixed order: sequential tab, linked
            // race, late non-runners, FC indices, mandated flags, liquidity. Only the first
            // failure reports.
            if (!CheckSequentialTab((int)Tag))
            {
                theRace.Commentary = "Sequential linked tabs in operation (this tab is not the 'active' tab)";
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }
            else if (!CheckLinkedRaces(theRace.MarketID))
            {
                // CheckLinkedRaces is given only the market ID, so this gate works per race. The
                // selection-level linked check comes near the end of the runner loop.
                theRace.Commentary = "A bet on this race already exists on a linked betting tab";
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }
            else if (chkHorseNoNRSinceSnap1.Checked && !IsBlank(theRace.TimeSnapshot1Taken) && NRSinceSnap1(theRace) > 0)
            {
                // This gate applies only when the option is ticked and a first snapshot time is
                // recorded. Any non-runner counted by NRSinceSnap1 since then blocks the race.
                SetCommentary(theRace, "Race contains non-runners declared after first snapshot taken");
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }
            else if (Criteria.Horses.AutoSubType == 5 && !RaceHasFCIndices(nRace))
            {
                // AutoSubType 5 is the FC-index ranking mode below. A race whose runners cannot be
                // ranked that way is rejected before any arrays are built.
                SetCommentary(theRace, "Race cannot be ranked by FC Index");
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }
            else if (GlobalModule.TodaysBetfairRaces[nRace].Country == 1 && !GlobalModule.HorseDataLoaded && Criteria.Horses.FlagsAreMandated)
            {
                // Only Country 1 races are stopped here when horse data is missing. Races with
                // Country below 3 meet a per-runner mandated-flag check later instead.
                SetCommentary(theRace, "Mandated flags specified - but flags are not loaded");
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }
            else if (Criteria.Horses.MinLiquidity >= 0.01 && GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.TotalMatched < Criteria.Horses.MinLiquidity)
            {
                // A MinLiquidity below 0.01 turns this check off. For example, MinLiquidity 500
                // against a market total of 320.5 rejects the race, and the message shows both
                // numbers.
                SetCommentary(theRace, string.Format("Liquidity too low ({0}) - Min: {1}", GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.TotalMatched, Criteria.Horses.MinLiquidity));
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }

            // Check specified going suitability
            if (GlobalModule.TodaysBetfairRaces[nRace].Country <= 2)
            {
                // An empty going list is written back into the shared Criteria object as "|ALL|".
                // The default therefore persists for later calls and for anything else reading
                // Criteria.
                if (string.IsNullOrEmpty(Criteria.Horses.UKRaceGoing))
                    Criteria.Horses.UKRaceGoing = "|ALL|";
                if (Criteria.Horses.UKRaceGoing != "|ALL|")
                {
                    // The race going is wrapped in pipes so that Contains matches whole tokens;
                    // "|good|" does not match inside "|good to soft|". Only the race side is
                    // lowercased, so the criteria tokens must already be lowercase to match.
                    // Example: criteria "|good|soft|" and a race going that normalises to Good
                    // give "|good|", which is found, so the race passes.
                    string ukGoing = string.Format("|{0}|", Utils.NormaliseGoing(GlobalModule.TodaysBetfairRaces[nRace].Going));
                    if (!Criteria.Horses.UKRaceGoing.Contains(ukGoing.ToLower()))
                    {
                        SetCommentary(theRace, string.Format("Invalid going ({0})", ukGoing.Replace("|", "")));
                        if (Parameters.LogDebug && theRace.CommentaryChanged)
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        return;
                    }
                }
            }

            // Check specified race class
            if (GlobalModule.TodaysBetfairRaces[nRace].Country == 1)
            {
                int raceClass = 0;
                // CheckRaceClass is always called so that raceClass is available for the message.
                // GlobalModule.IgnoreClass lets a failing class through.
                bool classOK = CheckRaceClass(nRace, out raceClass);
                if (!GlobalModule.IgnoreClass && !classOK)
                {
                    SetCommentary(theRace, string.Format("Invalid race class ({0})", raceClass));
                    if (Parameters.LogDebug && theRace.CommentaryChanged)
                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                    return;
                }
            }
            // Any attempted bet or in-flight selection on the race stops it. The "Bets identified"
            // text is kept rather than replaced, so an earlier success message stays visible.
            if ((theRace.AttemptedBets != null && theRace.AttemptedBets.Count >= 1) || (theRace.ProcessingIDs != null && theRace.ProcessingIDs.Count >= 1))
            {
                if (theRace.Commentary != "Bets identified")
                    SetCommentary(theRace, "Selections processing/already processed");
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }
            // Attempted bets and processing IDs are merged into one list for the MaxBets and
            // MaxPct caps. Attempted bets are appended as they are, and processing IDs go through
            // AddUniqueIDsToList.
            System.Collections.Generic.List<long> allSelectionIDs = new System.Collections.Generic.List<long>();
            if (theRace.AttemptedBets != null)
                allSelectionIDs.AddRange(theRace.AttemptedBets);
            if (theRace.ProcessingIDs != null)
                AddUniqueIDsToList(theRace.ProcessingIDs, allSelectionIDs);
            // A MaxBets of 50 or more turns off both the count cap and the percentage cap.
            if (Criteria.Horses.MaxBets < 50 && allSelectionIDs.Count >= Criteria.Horses.MaxBets)
            {
                if (theRace.Commentary != "Bets identified")
                    SetCommentary(theRace, "Selections processing/already processed");
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }
            else if (Criteria.Horses.MaxBets < 50 && Math.Round((((double)allSelectionIDs.Count / theRace.NumRunners) * 100)) >= Criteria.Horses.MaxPct)
            {
                // The percentage divides the merged count by theRace.NumRunners and rounds half to
                // even. Example: 3 of 8 runners is 37.5, which rounds to 38, so a MaxPct of 35
                // blocks the race. With NumRunners 0 and a non-zero count, the quotient is
                // infinity and the cap always trips.
                if (theRace.Commentary != "Bets identified")
                    SetCommentary(theRace, "Selections processing/already processed");
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }

            // Check specified number of runners
            if (GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners < Criteria.Horses.MinRunners || GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners > Criteria.Horses.MaxRunners)
            {
                // Both limits are inclusive: a race with exactly MinRunners or MaxRunners runners
                // passes.
                SetCommentary(theRace, string.Format("The number of runners ({0}) was outside the specified range: {1}-{2}", GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners, Criteria.Horses.MinRunners, Criteria.Horses.MaxRunners));
                if (Parameters.LogDebug && theRace.CommentaryChanged)
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }

            // A BookPct of 0 or below disables the book test. When BetType is 1 (the lay setting,
            // as layBet shows further down), BookPct acts as a minimum for GetBookValue; otherwise
            // it acts as a maximum.
            if (Criteria.Horses.BookPct > 0)
            {
                double bookPct = GetBookValue(nRace);
                if (Parameters.BetType == 1)
                {
                    if (bookPct < Criteria.Horses.BookPct)
                    {
                        // These two rejections assign Commentary directly and do not write to the
                        // debug log.
                        theRace.Commentary = string.Format("The book % ({0:F2}) is less than the min specified:  {1:F2}", bookPct, Criteria.Horses.BookPct);
                        return;
                    }
                }
                else
                {
                    if (bookPct > Criteria.Horses.BookPct)
                    {
                        theRace.Commentary = string.Format("The book % ({0:F2}) is greater than the max specified:  {1:F2}", bookPct, Criteria.Horses.BookPct);
                        return;
                    }
                }
            }

            // Check if market is inplay
            if (Criteria.Horses.AllowInPlayBets)
            {
                // With in-play bets allowed, a market that will go in play but still reports
                // InPlayDelay 0 has not turned in play yet, so the race waits. Which market's
                // delay counts depends on whether the place market is ranked or priced from the
                // win market. Each-way bets also wait on the other market.
                if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEUtilities.TelteDex.BETFAIR_MARKETTYPES.PLACE)
                {
                    if (Criteria.Horses.RankWithWinForPlace || Criteria.Horses.WinForPlace)
                    {
                        // When the place market is ranked or priced from the win market, it is the
                        // associated market's in-play state that matters. This branch indexes
                        // nAssocRace only after checking that it is non-negative.
                        if ((nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay == 0) || (Criteria.Horses.EWBet && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.InPlayDelay == 0))
                        {
                            SetCommentary(theRace, "Waiting for associated market to go InPlay");
                            if (Parameters.LogDebug && theRace.CommentaryChanged)
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            return;
                        }
                    }
                    else if ((GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay == 0) || (Criteria.Horses.EWBet && nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay == 0))
                    {
                        SetCommentary(theRace, "Waiting for race to go InPlay");
                        if (Parameters.LogDebug && theRace.CommentaryChanged)
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        return;
                    }
                }
                else
                {
                    // This mirrors the place-market branch for win and other market types. When
                    // ranking or pricing uses the place market, that market's in-play state is the
                    // one awaited.
                    if (Criteria.Horses.RankWithPlaceForWin || Criteria.Horses.PlaceForWin)
                    {
                        if ((nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay == 0) || (Criteria.Horses.EWBet && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.InPlayDelay == 0))
                        {
                            SetCommentary(theRace, "Waiting for associated market to go InPlay");
                            if (Parameters.LogDebug && theRace.CommentaryChanged)
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            return;
                        }
                    }
                    else if ((GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay == 0) || (Criteria.Horses.EWBet && nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay == 0))
                    {
                        SetCommentary(theRace, "Waiting for race to go InPlay");
                        if (Parameters.LogDebug && theRace.CommentaryChanged)
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        return;
                    }
                }
            }

            // Check if BSP prices are required but not available
            if (Criteria.Horses.MarketTypes == Convert.ToInt32(TBEUtilities.TelteDex.HORSE_MARKETTYPES.WIN_AND_PLACE))
            {
                // For win-and-place criteria, the race is skipped only when both the main and the
                // associated market have already been processed. mainBSP and assocBSP record each
                // side, and each needs a BSP market that is in play, with in-play bets allowed.
                bool mainBSP = false, assocBSP = false;
                if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay > 0 && Criteria.Horses.AllowInPlayBets)
                {
                    if (Criteria.Horses.BetWithBSPOdds && theRace.ProcessedActualBSP)
                        mainBSP = true;
                    else if (Criteria.Horses.BetWithLiveOdds && theRace.ProcessedLivePrices)
                        mainBSP = true;
                }
                if (nAssocRace >= 0 && assocRace != null && GlobalModule.TodaysBetfairRaces[nAssocRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay > 0 && Criteria.Horses.AllowInPlayBets)
                {
                    if (Criteria.Horses.BetWithBSPOdds && assocRace.ProcessedActualBSP)
                        assocBSP = true;
                    if (Criteria.Horses.BetWithLiveOdds && assocRace.ProcessedLivePrices)
                        assocBSP = true;
                }
                // This return writes no commentary, so the race keeps whatever text the last full
                // pass left.
                if (mainBSP && assocBSP)
                    return;
            }
            else
            {
                // For a single market, once ProcessedActualBSP or ProcessedLivePrices has been set
                // by an earlier call further down, the method returns silently. Those prices are
                // therefore acted on only once while the in-play conditions hold.
                if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay > 0 && Criteria.Horses.AllowInPlayBets)
                {
                    if (Criteria.Horses.BetWithBSPOdds && theRace.ProcessedActualBSP)
                        return;
                    else if (Criteria.Horses.BetWithLiveOdds && theRace.ProcessedLivePrices)
                        return;
                }
            }

            // Add runners
            odds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            odds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            odds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            backOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            backOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            backOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            layOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            layOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            layOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            bspNPOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            bspOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            liveOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            fcOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            ratios = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            ratios2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            ratios3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            matchedRatings = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            pctMatchedRatings = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            selectionIDs = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            orderIndices = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            fcIndices = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            ratings = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            names = new string[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            nrs = new bool[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            // One pass over the main market's runners fills every array at position i, in market
            // order. totalMatched adds up every runner's matched amount, non-runners included, for
            // the percentage step after the loop.
            for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length; i++)
            {
                nrs[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].NonRunner;
                orderIndices[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].OrderIndex;
                // FC index, rating and name are looked up by selection ID against race nRace, not
                // by position.
                fcIndices[i] = GetFCIndex(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID);
                ratings[i] = GetRating(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID);
                selectionIDs[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID;
                names[i] = GetSelectionByID(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID, "ZzZz", false);
                totalMatched += GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].TotalAmountMatched;
                matchedRatings[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].TotalAmountMatched;
                // Near SP and actual SP come straight from the market runner. The ranking and
                // bet-pricing code later picks between them by theRace.InPlayDelay.
                bspNPOdds[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].NearSPPrice;
                bspOdds[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].ActualSPPrice;
                // GetBFPriceArrays receives the runner position, BetType, ReversePrices and twelve
                // arrays: three odds, three ratio, three back and three lay. It is the only source
                // of those values here.
                GetBFPriceArrays(nRace, i, Parameters.BetType, Criteria.Horses.ReversePrices, odds, odds2, odds3, ratios, ratios2, ratios3, backOdds, backOdds2, backOdds3, layOdds, layOdds2, layOdds3);
                fcOdds[i] = GetFCOdds(nRace, selectionIDs[i]);
                // Live odds are fetched only for Country 3 or below, when live odds are enabled
                // and the live link is up. Otherwise the entry stays 0.
                if (GlobalModule.TodaysBetfairRaces[nRace].Country <= 3 && Parameters.UseLiveOdds && IsLiveCommsOK())
                    liveOdds[i] = GetLiveOddsByID(nRace, selectionIDs[i], Criteria.Horses.LiveOddsType);
            }
            // GetMatchedPercentages must run after the loop because it needs the finished
            // totalMatched along with the per-runner amounts.
            GetMatchedPercentages(nRace, totalMatched, matchedRatings, pctMatchedRatings);

            // The associated market's arrays are built the same way but sized by its own runner
            // count. That count can differ from the main market's, which the place-odds step later
            // has to handle.
            if (nAssocRace >= 0 && IsAssocRaceRequired(Criteria, GlobalModule.TodaysBetfairRaces[nRace]))
            {
                assocOdds = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocOdds2 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocOdds3 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocBackOdds = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocBackOdds2 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocBackOdds3 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocLayOdds = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocLayOdds2 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocLayOdds3 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocBspNPOdds = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocBspOdds = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocLiveOdds = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocRatios = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocRatios2 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocRatios3 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocMatchedRatings = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocPctMatchedRatings = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocSelectionIDs = new long[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocOrderIndices = new int[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocFcIndices = new int[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocRatings = new long[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                assocNames = new string[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                nrs2 = new bool[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];

                for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length; i++)
                {
                    nrs2[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].NonRunner;
                    assocOrderIndices[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].OrderIndex;
                    assocFcIndices[i] = GetFCIndex(nAssocRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID);
                    assocRatings[i] = GetRating(nAssocRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID);
                    assocSelectionIDs[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID;
                    assocNames[i] = GetSelectionByID(nRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID, "ZzZz", false);
                    assocTotalMatched += GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].TotalAmountMatched;
                    assocMatchedRatings[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].TotalAmountMatched;
                    assocBspNPOdds[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].NearSPPrice;
                    assocBspOdds[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].ActualSPPrice;
                    GetBFPriceArrays(nAssocRace, i, Parameters.BetType, Criteria.Horses.ReversePrices, assocOdds, assocOdds2, assocOdds3, assocRatios, assocRatios2, assocRatios3, assocBackOdds, assocBackOdds2, assocBackOdds3, assocLayOdds, assocLayOdds2, assocLayOdds3);
                    if (GlobalModule.TodaysBetfairRaces[nAssocRace].Country <= 3 && Parameters.UseLiveOdds && IsLiveCommsOK())
                        assocLiveOdds[i] = GetLiveOddsByID(nRace, assocSelectionIDs[i], Criteria.Horses.LiveOddsType);
                }
                GetMatchedPercentages(nAssocRace, assocTotalMatched, assocMatchedRatings, assocPctMatchedRatings);
            }
            else
            {
                // Without an associated market, the assoc arrays are allocated at the main
                // market's length with default entries (0, null, false). Code that indexes them by
                // a main-market position then stays in range.
                assocOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocBackOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocBackOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocBackOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocLayOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocLayOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocLayOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocBspNPOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocBspOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocLiveOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocRatios = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocRatios2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocRatios3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocMatchedRatings = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocPctMatchedRatings = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocSelectionIDs = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocOrderIndices = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocFcIndices = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocRatings = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                assocNames = new string[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                nrs2 = new bool[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
            }

            // Now sort into ranking order
            if (Criteria.Horses.AutoSubType == 0)          // Rank by odds
            {
                // origSelectionIDs and origAssocSelectionIDs keep the market order from before any
                // sort. ReorderArraysIntoCorrectOrder receives them alongside the sorted
                // selectionIDs2, and every ranking branch makes these two copies first.
                CopyArray(selectionIDs, ref origSelectionIDs, selectionIDs.Length);     // Work on a copy of the selection IDS
                CopyArray(assocSelectionIDs, ref origAssocSelectionIDs, assocSelectionIDs.Length);     // Work on a copy of the selection IDS
                // Live-odds ranking applies only to Country 3 or below. Without usable live odds
                // it falls back to Betfair lay or plain odds only when FallbackToBetfairOdds is
                // set; otherwise the race stops with a logged message.
                if (GlobalModule.TodaysBetfairRaces[nRace].Country <= 3 && Criteria.Horses.RankWithLiveOdds)
                {
                    if (IsLiveCommsOK() && CheckOddsExist(liveOdds))
                    {
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: Live odds ={1}", nRace, Utils.OutputDArrayString(liveOdds)));
                        // Array.Sort(keys, items) sorts the prices ascending and moves each
                        // selection ID with its price. Example: odds [5.0, 2.5, 8.0] with IDs [11,
                        // 22, 33] become [2.5, 5.0, 8.0] and [22, 11, 33], so the shortest price
                        // ranks first.
                        Array.Sort(liveOdds, selectionIDs);
                        // Create a copy so that amends to odds doesn't get applied twice!
                        CopyArray(liveOdds, ref newOdds, liveOdds.Length);
                        CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                        arrCnt = 2;
                    }
                    else if (GlobalModule.FallbackToBetfairOdds)
                    {
                        // GlobalModule.RankWithLayOdds picks the lay array as the ranking key here
                        // and in the market-type branches below. Otherwise the odds array from
                        // GetBFPriceArrays is used.
                        if (GlobalModule.RankWithLayOdds)
                        {
                            Array.Sort(layOdds, selectionIDs);
                            // Create a copy so that amends to odds doesn't get applied twice!
                            CopyArray(layOdds, ref newOdds, layOdds.Length);
                            CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                            arrCnt = 11;
                        }
                        else
                        {
                            Array.Sort(odds, selectionIDs);
                            // Create a copy so that amends to odds doesn't get applied twice!
                            CopyArray(odds, ref newOdds, odds.Length);
                            CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                            arrCnt = 1;
                        }
                    }
                    else
                    {
                        theRace.Commentary = "Live odds requested but not available. No fallback specified";
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        return;
                    }
                }
                else if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEUtilities.TelteDex.BETFAIR_MARKETTYPES.WIN)
                {
                    // A win market ranked by the place market sorts the associated arrays, and
                    // selectionIDs2 is taken from assocSelectionIDs. arrCnt is negated to mark
                    // this.
                    if (Criteria.Horses.RankWithPlaceForWin && nAssocRace >= 0)
                    {
                        // BSP ranking needs a BSP market. With InPlayDelay above 0 the actual SP
                        // prices are sorted; before that, the near SP prices are.
                        if (Criteria.Horses.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                        {
                            if (theRace.InPlayDelay > 0)
                            {
                                Array.Sort(assocBspOdds, assocSelectionIDs);
                                CopyArray(assocBspOdds, ref newOdds, assocBspOdds.Length);
                                CopyArray(assocSelectionIDs, ref selectionIDs2, assocSelectionIDs.Length);
                                arrCnt = -7;
                            }
                            else
                            {
                                Array.Sort(assocBspNPOdds, assocSelectionIDs);
                                CopyArray(assocBspNPOdds, ref newOdds, assocBspNPOdds.Length);
                                CopyArray(assocSelectionIDs, ref selectionIDs2, assocSelectionIDs.Length);
                                arrCnt = -6;
                            }
                        }
                        else
                        {
                            if (GlobalModule.RankWithLayOdds)
                            {
                                // This branch sorts assocSelectionIDs against assocLayOdds,
                                // like the neighbouring branches.
                                Array.Sort(assocLayOdds, assocSelectionIDs);
                                // Create a copy so that amends to odds doesn't get applied twice!
                                CopyArray(assocLayOdds, ref newOdds, assocLayOdds.Length);
                                CopyArray(assocSelectionIDs, ref selectionIDs2, assocSelectionIDs.Length);
                                arrCnt = -11;
                            }
                            else
                            {
                                Array.Sort(assocOdds, assocSelectionIDs);
                                CopyArray(assocOdds, ref newOdds, assocOdds.Length);
                                CopyArray(assocSelectionIDs, ref selectionIDs2, assocSelectionIDs.Length);
                                arrCnt = -1;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the main market's own prices are sorted: BSP as above, then
                        // lay odds when RankWithLayOdds is set, else the odds array.
                        if (Criteria.Horses.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                        {
                            if (theRace.InPlayDelay > 0)
                            {
                                Array.Sort(bspOdds, selectionIDs);
                                CopyArray(bspOdds, ref newOdds, bspOdds.Length);
                                CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                                arrCnt = 7;
                            }
                            else
                            {
                                Array.Sort(bspNPOdds, selectionIDs);
                                CopyArray(bspNPOdds, ref newOdds, bspNPOdds.Length);
                                CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                                arrCnt = 6;
                            }
                        }
                        else
                        {
                            if (GlobalModule.RankWithLayOdds)
                            {
                                Array.Sort(layOdds, selectionIDs);
                                // Create a copy so that amends to odds doesn't get applied twice!
                                CopyArray(layOdds, ref newOdds, layOdds.Length);
                                CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                                arrCnt = 11;
                            }
                            else
                            {
                                Array.Sort(odds, selectionIDs);
                                // Create a copy so that amends to odds doesn't get applied twice!
                                CopyArray(odds, ref newOdds, odds.Length);
                                CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                                arrCnt = 1;
                            }
                        }
                    }
                }
                else
                {
                    // Place and other market types follow the same pattern. They rank from the
                    // associated market when RankWithWinForPlace is set and an associated race
                    // index exists.
                    if (Criteria.Horses.RankWithWinForPlace && nAssocRace >= 0)
                    {
                        if (Criteria.Horses.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                        {
                            if (theRace.InPlayDelay > 0)
                            {
                                Array.Sort(assocBspOdds, assocSelectionIDs);
                                CopyArray(assocBspOdds, ref newOdds, assocBspOdds.Length);
                                CopyArray(assocSelectionIDs, ref selectionIDs2, assocSelectionIDs.Length);
                                arrCnt = -7;
                            }
                            else
                            {
                                Array.Sort(assocBspNPOdds, assocSelectionIDs);
                                CopyArray(assocBspNPOdds, ref newOdds, assocBspNPOdds.Length);
                                CopyArray(assocSelectionIDs, ref selectionIDs2, assocSelectionIDs.Length);
                                arrCnt = -6;
                            }
                        }
                        else
                        {
                            if (GlobalModule.RankWithLayOdds)
                            {
                                Array.Sort(assocLayOdds, assocSelectionIDs);
                                // Create a copy so that amends to odds doesn't get applied twice!
                                CopyArray(assocLayOdds, ref newOdds, assocLayOdds.Length);
                                CopyArray(assocSelectionIDs, ref selectionIDs2, assocSelectionIDs.Length);
                                arrCnt = -11;
                            }
                            else
                            {
                                Array.Sort(assocOdds, assocSelectionIDs);
                                CopyArray(assocOdds, ref newOdds, assocOdds.Length);
                                CopyArray(assocSelectionIDs, ref selectionIDs2, assocSelectionIDs.Length);
                                arrCnt = -1;
                            }
                        }
                    }
                    else
                    {
                        if (Criteria.Horses.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                        {
                            if (theRace.InPlayDelay > 0)
                            {
                                Array.Sort(bspOdds, selectionIDs);
                                CopyArray(bspOdds, ref newOdds, bspOdds.Length);
                                CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                                arrCnt = 7;
                            }
                            else
                            {
                                Array.Sort(bspNPOdds, selectionIDs);
                                CopyArray(bspNPOdds, ref newOdds, bspNPOdds.Length);
                                CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                                arrCnt = 6;
                            }
                        }
                        else
                        {
                            if (GlobalModule.RankWithLayOdds)
                            {
                                Array.Sort(layOdds, selectionIDs);
                                // Create a copy so that amends to odds doesn't get applied twice!
                                CopyArray(layOdds, ref newOdds, layOdds.Length);
                                CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                                arrCnt = 11;
                            }
                            else
                            {
                                Array.Sort(odds, selectionIDs);
                                // Create a copy so that amends to odds doesn't get applied twice!
                                CopyArray(odds, ref newOdds, odds.Length);
                                CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                                arrCnt = 1;
                            }
                        }
                    }
                }

                // After the sort, only the key array and one ID array are in ranked order. This
                // call receives every per-runner array by ref, together with arrCnt and the sorted
                // and original ID orders. All code after it indexes those arrays by ranked
                // position.
                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, arrCnt, ref liveOdds, ref fcOdds, ref odds, ref odds2, ref odds3, ref backOdds, ref backOdds2, ref backOdds3, ref layOdds, ref layOdds2, ref layOdds3, ref ratios, ref ratios2, ref ratios3, ref bspNPOdds, ref bspOdds, ref matchedRatings, ref pctMatchedRatings, ref selectionIDs, ref orderIndices, ref fcIndices, ref ratings, ref names, ref assocOdds, ref assocOdds2, ref assocOdds3, ref assocBackOdds, ref assocBackOdds2, ref assocBackOdds3, ref assocLayOdds, ref assocLayOdds2, ref assocLayOdds3, ref assocRatios, ref assocRatios2, ref assocRatios3, ref assocBspNPOdds, ref assocBspOdds, ref assocMatchedRatings, ref assocPctMatchedRatings, ref assocSelectionIDs, ref assocOrderIndices, ref assocFcIndices, ref assocRatings, ref assocNames, ref nrs, ref nrs2, selectionIDs2, origSelectionIDs, origAssocSelectionIDs);

                OutputReorderedDebugArrays(nRace, odds, bspNPOdds, bspOdds, liveOdds, fcOdds, matchedRatings, selectionIDs, orderIndices, ratings, names, assocOdds, assocBspNPOdds, assocBspOdds, assocMatchedRatings, assocSelectionIDs, assocOrderIndices, assocRatings, assocNames, nAssocRace);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(backOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(layOdds)));
                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(assocBackOdds)));
                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(assocLayOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(newOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(selectionIDs2)));

                // Joint placings are allowed when joint favourites are permitted or when every
                // runner is ranked. The same rule is repeated in each ranking branch.
                multiPlaces = Criteria.Horses.AllowJointFavs;
                if (Criteria.Horses.AllRunners)
                    multiPlaces = true;
                // currRankings gets one rank per ranked position, taken from the sorted newOdds.
                // prevRankings, logged as LastRanking, is then derived from currRankings and the
                // non-runner flags, so it has to follow the ranking call.
                currRankings = new int[newOdds.Length];
                SetRankingValueByOdds(multiPlaces, newOdds, ref currRankings);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(currRankings)));
                prevRankings = new int[currRankings.Length];
                SetReverseRankingValue(currRankings, nrs, multiPlaces, ref prevRankings);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(prevRankings)));
            }
            else if (Criteria.Horses.AutoSubType == 1)     // Rank by runner order index
            {
                // Order-index ranking sorts selection IDs by OrderIndex ascending. newOdds is
                // copied from odds only after the reorder, so it matches the ranked order in which
                // it is later handed on as dRankOdds.
                CopyArray(selectionIDs, ref origSelectionIDs, selectionIDs.Length);     // Work on a copy of the selection IDS
                CopyArray(assocSelectionIDs, ref origAssocSelectionIDs, assocSelectionIDs.Length);     // Work on a copy of the selection IDS
                Array.Sort(orderIndices, selectionIDs);
                CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                arrCnt = 3;

                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, arrCnt, ref liveOdds, ref fcOdds, ref odds, ref odds2, ref odds3, ref backOdds, ref backOdds2, ref backOdds3, ref layOdds, ref layOdds2, ref layOdds3, ref ratios, ref ratios2, ref ratios3, ref bspNPOdds, ref bspOdds, ref matchedRatings, ref pctMatchedRatings, ref selectionIDs, ref orderIndices, ref fcIndices, ref ratings, ref names, ref assocOdds, ref assocOdds2, ref assocOdds3, ref assocBackOdds, ref assocBackOdds2, ref assocBackOdds3, ref assocLayOdds, ref assocLayOdds2, ref assocLayOdds3, ref assocRatios, ref assocRatios2, ref assocRatios3, ref assocBspNPOdds, ref assocBspOdds, ref assocMatchedRatings, ref assocPctMatchedRatings, ref assocSelectionIDs, ref assocOrderIndices, ref assocFcIndices, ref assocRatings, ref assocNames, ref nrs, ref nrs2, selectionIDs2, origSelectionIDs, origAssocSelectionIDs);
                CopyArray(odds, ref newOdds, odds.Length);

                OutputReorderedDebugArrays(nRace, odds, bspNPOdds, bspOdds, liveOdds, fcOdds, matchedRatings, selectionIDs, orderIndices, ratings, names, assocOdds, assocBspNPOdds, assocBspOdds, assocMatchedRatings, assocSelectionIDs, assocOrderIndices, assocRatings, assocNames, nAssocRace);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(backOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(layOdds)));
                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(assocBackOdds)));
                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(assocLayOdds)));

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Indices to be used for ranking={1}", nRace, Utils.OutputIArrayString(orderIndices)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(newOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(selectionIDs2)));

                multiPlaces = Criteria.Horses.AllowJointFavs;
                if (Criteria.Horses.AllRunners)
                    multiPlaces = true;
                currRankings = new int[orderIndices.Length];
                // Ranks come from the sorted order indices themselves rather than from any price.
                SetRankingValueByIndex(multiPlaces, orderIndices, ref currRankings);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(currRankings)));
                prevRankings = new int[currRankings.Length];
                SetReverseRankingValue(currRankings, nrs, multiPlaces, ref prevRankings);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(prevRankings)));
            }
            else if (Criteria.Horses.AutoSubType == 2)     // Rank by matched amounts
            {
                CopyArray(selectionIDs, ref origSelectionIDs, selectionIDs.Length);     // Work on a copy of the selection IDS
                CopyArray(assocSelectionIDs, ref origAssocSelectionIDs, assocSelectionIDs.Length);     // Work on a copy of the selection IDS
                // Matched-amount ranking puts the largest amount first: sort ascending, then
                // reverse keys and IDs together. Example: [100, 900, 400] becomes [900, 400, 100],
                // so the most heavily matched runner ranks first.
                Array.Sort(matchedRatings, selectionIDs);
                Array.Reverse(matchedRatings);
                Array.Reverse(selectionIDs);
                CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                arrCnt = 4;

                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, arrCnt, ref liveOdds, ref fcOdds, ref odds, ref odds2, ref odds3, ref backOdds, ref backOdds2, ref backOdds3, ref layOdds, ref layOdds2, ref layOdds3, ref ratios, ref ratios2, ref ratios3, ref bspNPOdds, ref bspOdds, ref matchedRatings, ref pctMatchedRatings, ref selectionIDs, ref orderIndices, ref fcIndices, ref ratings, ref names, ref assocOdds, ref assocOdds2, ref assocOdds3, ref assocBackOdds, ref assocBackOdds2, ref assocBackOdds3, ref assocLayOdds, ref assocLayOdds2, ref assocLayOdds3, ref assocRatios, ref assocRatios2, ref assocRatios3, ref assocBspNPOdds, ref assocBspOdds, ref assocMatchedRatings, ref assocPctMatchedRatings, ref assocSelectionIDs, ref assocOrderIndices, ref assocFcIndices, ref assocRatings, ref assocNames, ref nrs, ref nrs2, selectionIDs2, origSelectionIDs, origAssocSelectionIDs);
                CopyArray(odds, ref newOdds, odds.Length);

                OutputReorderedDebugArrays(nRace, odds, bspNPOdds, bspOdds, liveOdds, fcOdds, matchedRatings, selectionIDs, orderIndices, ratings, names, assocOdds, assocBspNPOdds, assocBspOdds, assocMatchedRatings, assocSelectionIDs, assocOrderIndices, assocRatings, assocNames, nAssocRace);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(backOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(layOdds)));
                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(assocBackOdds)));
                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(assocLayOdds)));

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Matched amounts to be used for ranking={1}", nRace, Utils.OutputDArrayString(matchedRatings)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(newOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(selectionIDs2)));

                multiPlaces = Criteria.Horses.AllowJointFavs;
                if (Criteria.Horses.AllRunners)
                    multiPlaces = true;

                currRankings = new int[matchedRatings.Length];
                // Ranks come from the descending matched amounts. The distance checks later
                // measure this mode in amounts or percentages rather than odds.
                SetRankingValueByMatchedAmount(multiPlaces, matchedRatings, ref currRankings);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(currRankings)));
                prevRankings = new int[currRankings.Length];
                SetReverseRankingValue(currRankings, nrs, multiPlaces, ref prevRankings);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(prevRankings)));
            }
            else if (Criteria.Horses.AutoSubType == 3)     // Rank by FC price
            {
                CopyArray(selectionIDs, ref origSelectionIDs, selectionIDs.Length);     // Work on a copy of the selection IDS
                CopyArray(assocSelectionIDs, ref origAssocSelectionIDs, assocSelectionIDs.Length);     // Work on a copy of the selection IDS
                // FC-price ranking falls back to Betfair odds, with the same arrCnt as plain odds
                // ranking, when CheckOddsExist finds no FC odds.
                if (CheckOddsExist(fcOdds))
                {
                    if (Parameters.LogDebug)
                        Utils.LogDebug(DebugLog, string.Format("{0}: FC odds={1}", nRace, Utils.OutputDArrayString(fcOdds)));
                    Array.Sort(fcOdds, selectionIDs);
                    // Create a copy so that amends to odds doesn't get applied twice!
                    CopyArray(fcOdds, ref newOdds, fcOdds.Length);
                    CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                    arrCnt = 8;
                }
                else
                {
                    Array.Sort(odds, selectionIDs);
                    // Create a copy so that amends to odds doesn't get applied twice!
                    CopyArray(odds, ref newOdds, odds.Length);
                    CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                    arrCnt = 1;
                }

                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, arrCnt, ref liveOdds, ref fcOdds, ref odds, ref odds2, ref odds3, ref backOdds, ref backOdds2, ref backOdds3, ref layOdds, ref layOdds2, ref layOdds3, ref ratios, ref ratios2, ref ratios3, ref bspNPOdds, ref bspOdds, ref matchedRatings, ref pctMatchedRatings, ref selectionIDs, ref orderIndices, ref fcIndices, ref ratings, ref names, ref assocOdds, ref assocOdds2, ref assocOdds3, ref assocBackOdds, ref assocBackOdds2, ref assocBackOdds3, ref assocLayOdds, ref assocLayOdds2, ref assocLayOdds3, ref assocRatios, ref assocRatios2, ref assocRatios3, ref assocBspNPOdds, ref assocBspOdds, ref assocMatchedRatings, ref assocPctMatchedRatings, ref assocSelectionIDs, ref assocOrderIndices, ref assocFcIndices, ref assocRatings, ref assocNames, ref nrs, ref nrs2, selectionIDs2, origSelectionIDs, origAssocSelectionIDs);

                OutputReorderedDebugArrays(nRace, odds, bspNPOdds, bspOdds, liveOdds, fcOdds, matchedRatings, selectionIDs, orderIndices, ratings, names, assocOdds, assocBspNPOdds, assocBspOdds, assocMatchedRatings, assocSelectionIDs, assocOrderIndices, assocRatings, assocNames, nAssocRace);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(backOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(layOdds)));
                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(assocBackOdds)));
                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(assocLayOdds)));

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(newOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(selectionIDs2)));

                multiPlaces = Criteria.Horses.AllowJointFavs;
                if (Criteria.Horses.AllRunners)
                    multiPlaces = true;
                currRankings = new int[newOdds.Length];
                SetRankingValueByOdds(multiPlaces, newOdds, ref currRankings);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(currRankings)));
                prevRankings = new int[currRankings.Length];
                SetReverseRankingValue(currRankings, nrs, multiPlaces, ref prevRankings);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(prevRankings)));
            }
            else if (Criteria.Horses.AutoSubType == 4)     // Rank by ratings (ascending)
            {
                CopyArray(selectionIDs, ref origSelectionIDs, selectionIDs.Length);     // Work on a copy of the selection IDS
                CopyArray(assocSelectionIDs, ref origAssocSelectionIDs, assocSelectionIDs.Length);     // Work on a copy of the selection IDS
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ratings={1}", nRace, Utils.OutputIArrayString(ratings)));
                // int.MaxValue sorts after every real rating in an ascending sort. It is the value
                // given to UpdateZeroRatings before the sort and to ResetZeroRatings after it.
                UpdateZeroRatings(int.MaxValue, ref ratings);
                Array.Sort(ratings, selectionIDs);
                ResetZeroRatings(int.MaxValue, ref ratings);
                CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                arrCnt = 9;

                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, arrCnt, ref liveOdds, ref fcOdds, ref odds, ref odds2, ref odds3, ref backOdds, ref backOdds2, ref backOdds3, ref layOdds, ref layOdds2, ref layOdds3, ref ratios, ref ratios2, ref ratios3, ref bspNPOdds, ref bspOdds, ref matchedRatings, ref pctMatchedRatings, ref selectionIDs, ref orderIndices, ref fcIndices, ref ratings, ref names, ref assocOdds, ref assocOdds2, ref assocOdds3, ref assocBackOdds, ref assocBackOdds2, ref assocBackOdds3, ref assocLayOdds, ref assocLayOdds2, ref assocLayOdds3, ref assocRatios, ref assocRatios2, ref assocRatios3, ref assocBspNPOdds, ref assocBspOdds, ref assocMatchedRatings, ref assocPctMatchedRatings, ref assocSelectionIDs, ref assocOrderIndices, ref assocFcIndices, ref assocRatings, ref assocNames, ref nrs, ref nrs2, selectionIDs2, origSelectionIDs, origAssocSelectionIDs);
                CopyArray(odds, ref newOdds, odds.Length);

                OutputReorderedDebugArrays(nRace, odds, bspNPOdds, bspOdds, liveOdds, fcOdds, matchedRatings, selectionIDs, orderIndices, ratings, names, assocOdds, assocBspNPOdds, assocBspOdds, assocMatchedRatings, assocSelectionIDs, assocOrderIndices, assocRatings, assocNames, nAssocRace);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(backOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(layOdds)));
                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(assocBackOdds)));
                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(assocLayOdds)));

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}:Ratings to be used for ranking={1}", nRace, Utils.OutputIArrayString(ratings)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(newOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(selectionIDs2)));

                multiPlaces = Criteria.Horses.AllowJointFavs;
                if (Criteria.Horses.AllRunners)
                    multiPlaces = true;
                // OrderRatingsHToL is passed to SetRankingValueByRating in both rating branches.
                // currRankings is sized from newOdds, which has the same length as ratings.
                bool rating_desc = Criteria.Horses.OrderRatingsHToL;
                currRankings = new int[newOdds.Length];
                SetRankingValueByRating(multiPlaces, rating_desc, ratings, ref currRankings);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(currRankings)));
                prevRankings = new int[currRankings.Length];
                SetReverseRankingValue(currRankings, nrs, multiPlaces, ref prevRankings);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(prevRankings)));
            }
            else if (Criteria.Horses.AutoSubType == 5)     // Rank by FC index
            {
                CopyArray(selectionIDs, ref origSelectionIDs, selectionIDs.Length);     // Work on a copy of the selection IDS
                CopyArray(assocSelectionIDs, ref origAssocSelectionIDs, assocSelectionIDs.Length);     // Work on a copy of the selection IDS
                // FC-index ranking sorts ascending by fcIndices. Ranks come from
                // SetRankingValueByIndex as in order-index ranking, and currRankings is sized from
                // orderIndices, whose length matches.
                Array.Sort(fcIndices, selectionIDs);
                CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                arrCnt = 10;

                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, arrCnt, ref liveOdds, ref fcOdds, ref odds, ref odds2, ref odds3, ref backOdds, ref backOdds2, ref backOdds3, ref layOdds, ref layOdds2, ref layOdds3, ref ratios, ref ratios2, ref ratios3, ref bspNPOdds, ref bspOdds, ref matchedRatings, ref pctMatchedRatings, ref selectionIDs, ref orderIndices, ref fcIndices, ref ratings, ref names, ref assocOdds, ref assocOdds2, ref assocOdds3, ref assocBackOdds, ref assocBackOdds2, ref assocBackOdds3, ref assocLayOdds, ref assocLayOdds2, ref assocLayOdds3, ref assocRatios, ref assocRatios2, ref assocRatios3, ref assocBspNPOdds, ref assocBspOdds, ref assocMatchedRatings, ref assocPctMatchedRatings, ref assocSelectionIDs, ref assocOrderIndices, ref assocFcIndices, ref assocRatings, ref assocNames, ref nrs, ref nrs2, selectionIDs2, origSelectionIDs, origAssocSelectionIDs);
                CopyArray(odds, ref newOdds, odds.Length);

                OutputReorderedDebugArrays(nRace, odds, bspNPOdds, bspOdds, liveOdds, fcOdds, matchedRatings, selectionIDs, orderIndices, ratings, names, assocOdds, assocBspNPOdds, assocBspOdds, assocMatchedRatings, assocSelectionIDs, assocOrderIndices, assocRatings, assocNames, nAssocRace);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(backOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(layOdds)));
                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(assocBackOdds)));
                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(assocLayOdds)));

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: FC Indices to be used for ranking={1}", nRace, Utils.OutputIArrayString(fcIndices)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(newOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(selectionIDs2)));

                multiPlaces = Criteria.Horses.AllowJointFavs;
                if (Criteria.Horses.AllRunners)
                    multiPlaces = true;
                currRankings = new int[orderIndices.Length];
                SetRankingValueByIndex(multiPlaces, fcIndices, ref currRankings);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(currRankings)));
                prevRankings = new int[currRankings.Length];
                SetReverseRankingValue(currRankings, nrs, multiPlaces, ref prevRankings);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(prevRankings)));
            }
            else                                           // Rank by ratings (descending)
            {
                // Any AutoSubType outside 0 to 5 lands in this branch.
                CopyArray(selectionIDs, ref origSelectionIDs, selectionIDs.Length);     // Work on a copy of the selection IDS
                CopyArray(assocSelectionIDs, ref origAssocSelectionIDs, assocSelectionIDs.Length);     // Work on a copy of the selection IDS
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ratings={1}", nRace, Utils.OutputIArrayString(ratings)));
                // int.MinValue sorts before every real rating, so after the reverse below it ends
                // last. ratings and selectionIDs are reversed together to give highest-first
                // order. Example: [60, 85, 72] sorts to [60, 72, 85] and reverses to [85, 72, 60].
                UpdateZeroRatings(int.MinValue, ref ratings);
                Array.Sort(ratings, selectionIDs);
                ResetZeroRatings(int.MinValue, ref ratings);
                Array.Reverse(ratings);
                Array.Reverse(selectionIDs);
                CopyArray(selectionIDs, ref selectionIDs2, selectionIDs.Length);
                arrCnt = 9;

                ReorderArraysIntoCorrectOrder(nRace, nAssocRace, arrCnt, ref liveOdds, ref fcOdds, ref odds, ref odds2, ref odds3, ref backOdds, ref backOdds2, ref backOdds3, ref layOdds, ref layOdds2, ref layOdds3, ref ratios, ref ratios2, ref ratios3, ref bspNPOdds, ref bspOdds, ref matchedRatings, ref pctMatchedRatings, ref selectionIDs, ref orderIndices, ref fcIndices, ref ratings, ref names, ref assocOdds, ref assocOdds2, ref assocOdds3, ref assocBackOdds, ref assocBackOdds2, ref assocBackOdds3, ref assocLayOdds, ref assocLayOdds2, ref assocLayOdds3, ref assocRatios, ref assocRatios2, ref assocRatios3, ref assocBspNPOdds, ref assocBspOdds, ref assocMatchedRatings, ref assocPctMatchedRatings, ref assocSelectionIDs, ref assocOrderIndices, ref assocFcIndices, ref assocRatings, ref assocNames, ref nrs, ref nrs2, selectionIDs2, origSelectionIDs, origAssocSelectionIDs);
                CopyArray(odds, ref newOdds, odds.Length);

                OutputReorderedDebugArrays(nRace, odds, bspNPOdds, bspOdds, liveOdds, fcOdds, matchedRatings, selectionIDs, orderIndices, ratings, names, assocOdds, assocBspNPOdds, assocBspOdds, assocMatchedRatings, assocSelectionIDs, assocOrderIndices, assocRatings, assocNames, nAssocRace);

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(backOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(layOdds)));
                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated back odds (reordered) ={1}", nRace, Utils.OutputDArrayString(assocBackOdds)));
                if (Parameters.LogDebug && nAssocRace >= 0)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Betfair associated lay odds (reordered) ={1}", nRace, Utils.OutputDArrayString(assocLayOdds)));

                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}:Ratings to be used for ranking={1}", nRace, Utils.OutputIArrayString(ratings)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Odds to be used for ranking={1}", nRace, Utils.OutputDArrayString(newOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs to be used for ranking={1}", nRace, Utils.OutputIArrayString(selectionIDs2)));

                multiPlaces = Criteria.Horses.AllowJointFavs;
                if (Criteria.Horses.AllRunners)
                    multiPlaces = true;
                var order_desc = Criteria.Horses.OrderRatingsHToL;
                currRankings = new int[newOdds.Length];
                SetRankingValueByRating(multiPlaces, order_desc, ratings, ref currRankings);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: Ranking={1}", nRace, Utils.OutputIArrayString(currRankings)));
                prevRankings = new int[currRankings.Length];
                SetReverseRankingValue(currRankings, nrs, multiPlaces, ref prevRankings);
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: LastRanking={1}", nRace, Utils.OutputIArrayString(prevRankings)));
            }

            // The arrays are split into win and place roles. On a win market the main arrays are
            // the win side and the associated ones the place side; on any other market type the
            // roles swap. Live and FC odds always come from the main market.
            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEUtilities.TelteDex.BETFAIR_MARKETTYPES.WIN)
            {
                CopyArray(liveOdds, ref checkLiveOdds, liveOdds.Length);
                CopyArray(fcOdds, ref checkFCOdds, fcOdds.Length);
                CopyArray(bspNPOdds, ref projBSPWinOdds, bspNPOdds.Length);
                CopyArray(bspOdds, ref actualBSPWinOdds, bspOdds.Length);
                CopyArray(ratings, ref winRatings, ratings.Length);
                CopyArray(odds, ref bfWinOdds1, odds.Length);
                CopyArray(odds2, ref bfWinOdds2, odds2.Length);
                CopyArray(odds3, ref bfWinOdds3, odds3.Length);
                CopyArray(ratios, ref winRatios1, ratios.Length);
                CopyArray(ratios2, ref winRatios2, ratios2.Length);
                CopyArray(ratios3, ref winRatios3, ratios3.Length);
                CopyArray(matchedRatings, ref winMatched, matchedRatings.Length);
                CopyArray(pctMatchedRatings, ref winPctMatched, pctMatchedRatings.Length);
                CopyArray(assocBspNPOdds, ref projBSPPlaceOdds, assocBspNPOdds.Length);
                CopyArray(assocBspOdds, ref actualBSPPlaceOdds, assocBspOdds.Length);
                CopyArray(assocOdds, ref bfPlaceOdds1, assocOdds.Length);
                CopyArray(assocOdds2, ref bfPlaceOdds2, assocOdds2.Length);
                CopyArray(assocOdds3, ref bfPlaceOdds3, assocOdds3.Length);
                CopyArray(assocRatios, ref placeRatios1, assocRatios.Length);
                CopyArray(assocRatios2, ref placeRatios2, assocRatios2.Length);
                CopyArray(assocRatios3, ref placeRatios3, assocRatios3.Length);
                CopyArray(assocMatchedRatings, ref placeMatched, assocMatchedRatings.Length);
                CopyArray(assocPctMatchedRatings, ref placePctMatched, assocPctMatchedRatings.Length);
            }
            else
            {
                CopyArray(liveOdds, ref checkLiveOdds, liveOdds.Length);
                CopyArray(fcOdds, ref checkFCOdds, fcOdds.Length);
                CopyArray(assocBspNPOdds, ref projBSPWinOdds, assocBspNPOdds.Length);
                CopyArray(assocBspOdds, ref actualBSPWinOdds, assocBspOdds.Length);
                CopyArray(assocRatings, ref winRatings, assocRatings.Length);
                CopyArray(assocOdds, ref bfWinOdds1, assocOdds.Length);
                CopyArray(assocOdds2, ref bfWinOdds2, assocOdds2.Length);
                CopyArray(assocOdds3, ref bfWinOdds3, assocOdds3.Length);
                CopyArray(assocRatios, ref winRatios1, assocRatios.Length);
                CopyArray(assocRatios2, ref winRatios2, assocRatios2.Length);
                CopyArray(assocRatios3, ref winRatios3, assocRatios3.Length);
                CopyArray(assocMatchedRatings, ref winMatched, assocMatchedRatings.Length);
                CopyArray(assocPctMatchedRatings, ref winPctMatched, assocPctMatchedRatings.Length);
                CopyArray(bspNPOdds, ref projBSPPlaceOdds, bspNPOdds.Length);
                CopyArray(bspOdds, ref actualBSPPlaceOdds, bspOdds.Length);
                CopyArray(odds, ref bfPlaceOdds1, odds.Length);
                CopyArray(odds2, ref bfPlaceOdds2, odds2.Length);
                CopyArray(odds3, ref bfPlaceOdds3, odds3.Length);
                CopyArray(ratios, ref placeRatios1, ratios.Length);
                CopyArray(ratios2, ref placeRatios2, ratios2.Length);
                CopyArray(ratios3, ref placeRatios3, ratios3.Length);
                CopyArray(matchedRatings, ref placeMatched, matchedRatings.Length);
                CopyArray(pctMatchedRatings, ref placePctMatched, pctMatchedRatings.Length);
            }

            // Update data with current ranking values
            UpdateCurrentRank(theRace, selectionIDs, currRankings, prevRankings);

            // If this race doesn't have valid rankings then don't even bother with it
            if (!AreRankingsValid(currRankings))
            {
                // UpdateCurrentRank has already stored the ranks on theRace, so an invalid ranking
                // is still recorded before the race is rejected here.
                theRace.Commentary = "Invalid rankings";
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }

            // Check if any BSP odds have been received
            if (Criteria.Horses.RankWithWinForPlace || Criteria.Horses.RankWithPlaceForWin || Criteria.Horses.WinForPlace || Criteria.Horses.PlaceForWin)
            {
                // When ranking or pricing crosses between win and place, both markets' BSP arrays
                // must hold valid odds. Actual SP is required when in-play bets are allowed, and
                // near SP otherwise.
                if (Criteria.Horses.RankWithBSPOdds || Criteria.Horses.BetWithBSPOdds)
                {
                    if (Criteria.Horses.AllowInPlayBets)
                    {
                        if (!HasGotValidOdds(bspOdds) || !HasGotValidOdds(assocBspOdds))
                        {
                            theRace.Commentary = "Waiting for Win and Place BSP odds to be published";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            return;
                        }
                    }
                    else
                    {
                        if (!HasGotValidOdds(bspNPOdds) || !HasGotValidOdds(assocBspNPOdds))
                        {
                            theRace.Commentary = "Waiting for projected Win and Place BSP odds to be published";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            return;
                        }
                    }
                }
            }

            // The clear-favourite limit depends on the selection type: TopRankValue when
            // SelectionType is 1, WithinTopX otherwise.
            if (Criteria.Horses.ClearFavs)
            {
                if (Criteria.Horses.SelectionType == 1)
                {
                    if (!GetClearFavs(nRace, currRankings, Criteria.Horses.TopRankValue))
                    {
                        theRace.Commentary = string.Format("Check for clear favourites failed - Limit:{0}", Criteria.Horses.TopRankValue);
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        return;
                    }
                }
                else
                {
                    if (!GetClearFavs(nRace, currRankings, Criteria.Horses.WithinTopX))
                    {
                        theRace.Commentary = string.Format("Check for clear favourites failed - Limit: {0}", Criteria.Horses.WithinTopX);
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        return;
                    }
                }
            }

            // Copy odds into temp storage before calculating exact/sure etc.
            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEUtilities.TelteDex.BETFAIR_MARKETTYPES.WIN)
            {
                // GetOddsForChecking always receives the win-side arrays in the first price
                // positions. On a win market these are the main arrays; the place branch below
                // passes the associated arrays first. It returns rOdds, the per-runner odds
                // checked against MinOdds and MaxOdds, along with the Betfair odds and ratio
                // arrays used for checking.
                GetOddsForChecking(nRace, theRace, Criteria.Horses.UseOdds, Criteria.Horses.BetWithLiveOdds, Criteria.Horses.PlaceForWin, Criteria.Horses.WinForPlace, Criteria.Horses.BetWithBSPOdds, liveOdds, odds, odds2, odds3, assocOdds, assocOdds2, assocOdds3, bspNPOdds, assocBspNPOdds, bspOdds, assocBspOdds, ratios, ratios2, ratios3, assocRatios, assocRatios2, assocRatios3,
                                            ref rOdds, ref bfOdds1, ref bfOdds2, ref bfOdds3, ref extraOdds, ref checkRatios1, ref checkRatios2, ref checkRatios3);
                CopyArray(matchedRatings, ref checkMatched, matchedRatings.Length);
                // checkMatched, checkPctMatched and bfIndices are taken from the main market in
                // both branches, in ranked order.
                CopyArray(pctMatchedRatings, ref checkPctMatched, matchedRatings.Length);
                CopyArray(orderIndices, ref bfIndices, orderIndices.Length);
            }
            else
            {
                GetOddsForChecking(nRace, theRace, Criteria.Horses.UseOdds, Criteria.Horses.BetWithLiveOdds, Criteria.Horses.PlaceForWin, Criteria.Horses.WinForPlace, Criteria.Horses.BetWithBSPOdds, liveOdds, assocOdds, assocOdds2, assocOdds3, odds, odds2, odds3, assocBspNPOdds, bspNPOdds, assocBspOdds, bspOdds, assocRatios, assocRatios2, assocRatios3, ratios, ratios2, ratios3,
                                            ref rOdds, ref bfOdds1, ref bfOdds2, ref bfOdds3, ref extraOdds, ref checkRatios1, ref checkRatios2, ref checkRatios3);
                CopyArray(matchedRatings, ref checkMatched, matchedRatings.Length);
                CopyArray(pctMatchedRatings, ref checkPctMatched, matchedRatings.Length);
                CopyArray(orderIndices, ref bfIndices, orderIndices.Length);
            }

            // Check whether BSP prices have been received, ie. the trading has gone inPlay. If more than one second has elapsed since market went inPlay, we can accept that
            // the trading may have been allowed to continue the next day.
            if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay > 0 && Criteria.Horses.AllowInPlayBets)
            {
                // In-play BSP markets need confirmed prices before betting. When betting with BSP,
                // or when RequireBSPFromBothMarkets says so, actual SP must exist for the main
                // market. For each-way or both-market cases it must also exist for the associated
                // market.
                if (Criteria.Horses.BetWithBSPOdds || RequireBSPFromBothMarkets(nRace, theRace))
                {
                    if (!ActualBSPPricesExist(bspOdds) || ((Criteria.Horses.EWBet || RequireBSPFromBothMarkets(nRace, theRace)) && !ActualBSPPricesExist(assocBspOdds)))
                    {
                        theRace.Commentary = "Confirmed BSP prices not received";
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        return;
                    }
                    else
                    {
                        // Cross-market pricing needs actual SP on both markets. It also needs
                        // ActualPricesExist to report a formed market, with layBet derived from
                        // BetType 1.
                        if (Criteria.Horses.WinForPlace || Criteria.Horses.PlaceForWin)
                        {
                            if (!ActualBSPPricesExist(bspOdds) || !ActualBSPPricesExist(assocBspOdds))
                            {
                                theRace.Commentary = "Confirmed BSP prices not received";
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                                return;
                            }
                        }
                        bool layBet = Parameters.BetType == 1 ? true : false;
                        if (Criteria.Horses.WinForPlace || Criteria.Horses.PlaceForWin)
                        {
                            if (!ActualPricesExist(nRace, 75D, layBet))
                            {
                                theRace.Commentary = "BSP prices received but market not formed";
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                                return;
                            }
                        }
                        // Marking the race as BSP-processed makes the early check near the top
                        // return on later calls while the same in-play conditions hold.
                        theRace.ProcessedActualBSP = true;
                    }
                }
                else if (Criteria.Horses.BetWithLiveOdds)
                {
                    // For live pricing, missing trackside prices either fall through to Betfair
                    // odds with a note or stop the race. Only received prices set
                    // ProcessedLivePrices, so a race that fell back is checked again on later
                    // calls.
                    if (!ActualLivePricesExist(checkLiveOdds))
                    {
                        if (GlobalModule.FallbackToBetfairOdds)
                        {
                            theRace.Commentary = "Trackside prices not received - falling back to Betfair odds";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        }
                        else
                        {
                            theRace.Commentary = "Trackside prices not received";
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                            return;
                        }
                    }
                    else
                        theRace.ProcessedLivePrices = true;
                }
                else
                {
                    // Without BSP or live betting, the market's current prices must exist.
                    if (!ActualPricesExist(nRace, false))
                    {
                        theRace.Commentary = "Current market prices not available";
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                        return;
                    }
                }
            }

            // The Ranges tab criteria are checked once for the whole race, against the ranks and
            // the check odds.
            if (!CheckHorseRanges(currRankings, rOdds))
            {
                theRace.Commentary = "The race did not meet the criteria specified on the Ranges tab";
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Commentary));
                return;
            }

            // Commentary is cleared here so the race-level text reflects only this pass. An empty
            // rOdds leaves a note, but processing continues.
            theRace.Commentary = string.Empty;
            if (rOdds.Length == 0)
            {
                theRace.Commentary = "No odds to process!";
            }

            // The runner loop works in ranked order. Index i selects the runner selectionIDs2[i],
            // its rank currRankings[i], its previous rank prevRankings[i] and its check odds
            // rOdds[i]. A failing test clears b and writes a commentary, and most later tests
            // begin with b, so the first failure's text is usually the one kept.
            for (int i = 0; i < selectionIDs2.Length; i++)
            {
                // arrIndex points into the global runner list and can be negative. A runner with a
                // negative one is rejected before the Country < 3 checks that index with it.
                arrIndex = Utils.GetRunnerIndexByID(nRace, selectionIDs2[i]);
                if (arrIndex >= 0)
                    strNames = GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].Name;
                else
                {
                    // An unmatched runner falls back to its selection ID as its display name. The
                    // -2 and -1 codes from GetRunnerIndexByID are logged whether or not debug
                    // logging is on.
                    strNames = selectionIDs2[i].ToString();
                    if (Parameters.LogDebug)
                        Utils.LogDebug(DebugLog, string.Format("{0}: Failed to find runner index for selection {1}", nRace, selectionIDs2[i]));
                    if (arrIndex == -2)
                        Utils.LogDebug(DebugLog, string.Format("{0}: Global race runners was null", nRace, selectionIDs2[i]));
                    if (arrIndex == -1)
                        Utils.LogDebug(DebugLog, string.Format("{0}: Global race runners contained {1} entries", nRace, GlobalModule.TodaysBetfairRaces[nRace].Runners.Length));
                }
                bool b = true;
                // idx is the runner's slot in theRace.Runners, where commentary, odds and
                // indicators are stored. If it is negative, the runner is not evaluated at all.
                int idx = GetRunnerIndex3ByID(theRace, selectionIDs2[i]);
                if (idx >= 0)
                {
                    // UnitsByRank comes from the current rank. When LastRanking criteria are set
                    // and the previous rank yields a positive value, that value replaces it.
                    theRace.Runners[idx].UnitsByRank = GetFavUnitsByRank(1, currRankings[i], true);
                    double v = GetLastFavUnitsByRank(1, prevRankings[i], true);
                    if (Criteria.Horses.LastRanking > 0 && v > 0)
                        theRace.Runners[idx].UnitsByRank = v;

                    // StopAfterXBets ends the whole method, not just this runner, once the
                    // attempted or processing counts, or GetSelectionCount of either string, reach
                    // the limit. Selections already added stay in the out strings.
                    if (b && Criteria.Horses.StopAfterXBets > 0)
                    {
                        if ((theRace.AttemptedBets != null && theRace.AttemptedBets.Count >= Criteria.Horses.StopAfterXBets) || (theRace.ProcessingIDs != null && theRace.ProcessingIDs.Count >= Criteria.Horses.StopAfterXBets) || GetSelectionCount(backSelectionIDs) >= Criteria.Horses.StopAfterXBets || GetSelectionCount(laySelectionIDs) >= Criteria.Horses.StopAfterXBets)
                        {
                            string cmt = string.Format("Stop after {0} set and count already reached. Processing cut-short", Criteria.Horses.StopAfterXBets);
                            if (Parameters.LogDebug && theRace.CommentaryChanged)
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, cmt));
                            return;
                        }
                    }
                    // A runner already in flight or already attempted is rejected, and its
                    // existing commentary is logged unchanged.
                    if (theRace.ProcessingIDs != null && theRace.ProcessingIDs.Contains(selectionIDs2[i]))
                    {
                        b = false;
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                    }
                    if (theRace.AttemptedBets != null && theRace.AttemptedBets.Contains(selectionIDs2[i]))
                    {
                        b = false;
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                    }
                    long rating = theRace.Runners[idx].Rating;

                    // With the official-rating box ticked, OfficialRating must lie within
                    // MinRating to MaxRating inclusive, zero bounds included. Otherwise Rating is
                    // checked only when the ratings box is ticked, and each bound applies only
                    // when it is above zero. Non-runners skip both tests.
                    if (chkHorseOR.Checked)
                    {
                        rating = theRace.Runners[idx].OfficialRating;
                        if (b && !theRace.Runners[idx].NonRunner && (rating < Criteria.Horses.MinRating || rating > Criteria.Horses.MaxRating))
                        {
                            b = false;
                            theRace.Runners[idx].Commentary = string.Format("{0} - Invalid OR rating ({1})", strNames, rating);
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                        }
                    }
                    else
                    {
                        if (b && !theRace.Runners[idx].NonRunner && chkHorseUseRatings.Checked)
                        {
                            // Ensure we can allow ratings to be zero, since we don't have ratings info until the night before!
                            if ((Criteria.Horses.MinRating > 0 && rating < Criteria.Horses.MinRating) || (Criteria.Horses.MaxRating > 0 && rating > Criteria.Horses.MaxRating))
                            {
                                b = false;
                                theRace.Runners[idx].Commentary = string.Format("{0} - Invalid rating ({1})", strNames, rating);
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                            }
                        }
                    }
                    // For Country below 3 the global runner record must exist, because the block
                    // below reads gender, age, weight, form and ranks from it through arrIndex.
                    if (b && arrIndex < 0 && GlobalModule.TodaysBetfairRaces[nRace].Country < 3)
                    {
                        b = false;
                        theRace.Runners[idx].Commentary = string.Format("{0} - Runner data not found", strNames);
                    }
                    if (b && GlobalModule.TodaysBetfairRaces[nRace].Country < 3)
                    {
                        // Without loaded horse data, a runner is rejected here only when flags are
                        // mandated.
                        if (!GlobalModule.HorseDataLoaded)
                        {
                            if (Criteria.Horses.FlagsAreMandated)
                            {
                                b = false;
                                theRace.Runners[idx].Commentary = string.Format("{0}: Mandated flags not loaded", nRace);
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                            }
                        }
                        else
                        {
                            // Detect gender and flags(first, head, blinkers).
                            string horseName = theRace.Runners[idx].ShortName;
                            // The horse is matched by ShortName in slistHorseData. An unknown name
                            // is rejected only when flags are mandated; otherwise the gender and
                            // FC checks are skipped for it.
                            int i2 = GlobalModule.slistHorseData.IndexOfKey(horseName);
                            if (i2 < 0)
                            {
                                // Ensure we can remove unrecognised horses
                                if (Criteria.Horses.FlagsAreMandated)
                                {
                                    b = false;
                                    theRace.Runners[idx].Commentary = string.Format("{0} - Could not match horse name ({1}) against mandated flags", strNames, horseName);
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                }
                            }
                            else
                            {
                                // Gender is tested as a bit mask: a value above 0 must share a bit
                                // with Criteria.Horses.Gender. Example: a value of 4 against a
                                // mask of 3 gives 0 and is rejected. A value of 0 skips the test.
                                int iGender = GetGenderValueFromBetfair(GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].BFSex);
                                if (iGender > 0 && (iGender & Criteria.Horses.Gender) == 0)
                                {
                                    b = false;
                                    theRace.Runners[idx].Commentary = string.Format("{0} - Invalid gender ({1}) - Specified: {2}", strNames, GetGenderString(iGender), GetGenderString(Criteria.Horses.Gender));
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                }
                                // b is passed through the flag and FC tissue-price checks; each
                                // receives the current flag and returns the new one. FCOddsSource
                                // 1 selects RPTissuePrice, and any other value selects
                                // SLTissuePrice.
                                b = CheckHorseFlags(nRace, theRace, i2, strNames, b, idx);
                                double fc = Criteria.Horses.FCOddsSource == 1 ? ((HorseData)GlobalModule.slistHorseData.GetByIndex(i2)).RPTissuePrice : ((HorseData)GlobalModule.slistHorseData.GetByIndex(i2)).SLTissuePrice;
                                b = CheckHorseMinFC(nRace, theRace, strNames, b, idx, fc);
                                b = CheckHorseMaxFC(nRace, theRace, strNames, b, idx, fc);
                                // The FC movement checks compare rOdds[i] with the tissue price.
                                // They run only on win markets, or on place markets when the
                                // win-for-place box is ticked.
                                if (b && ((GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEUtilities.TelteDex.BETFAIR_MARKETTYPES.WIN) ||
                                        (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEUtilities.TelteDex.BETFAIR_MARKETTYPES.PLACE && chkHorseWinForPlace.Checked)))
                                {
                                    b = CheckHorseMinFCNegMvt(nRace, theRace, strNames, b, idx, rOdds[i], fc);
                                    b = CheckHorseMaxFCNegMvt(nRace, theRace, strNames, b, idx, rOdds[i], fc);
                                    b = CheckHorseMinFCPosMvt(nRace, theRace, strNames, b, idx, rOdds[i], fc);
                                    b = CheckHorseMaxFCPosMvt(nRace, theRace, strNames, b, idx, rOdds[i], fc);
                                }
                            }
                        }
                        // Age
                        if (b)
                        {
                            // An age of 0 or below skips the check. Otherwise the age must fall
                            // within MinAge to MaxAge inclusive.
                            int age = GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].Age;
                            if (age > 0)
                            {
                                if (age < Criteria.Horses.MinAge || age > Criteria.Horses.MaxAge)
                                {
                                    b = false;
                                    theRace.Runners[idx].Commentary = string.Format("{0} - Age ({1}) outside range ({2}-{3})", strNames, age, Criteria.Horses.MinAge, Criteria.Horses.MaxAge);
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                }
                            }
                        }
                        // Check weight
                        if (b)
                        {
                            int weight = GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].Weight;
                            // Each weight bound applies only when both the runner's weight and
                            // that bound are above zero. Example: MinWeight 120 rejects a weight
                            // of 115, while a weight of 0 passes both bounds.
                            if (weight > 0 && Criteria.Horses.MinWeight > 0 && weight < Criteria.Horses.MinWeight)
                            {
                                b = false;
                                theRace.Runners[idx].Commentary = string.Format("{0} - Horse weight too low. Weight:{1} Limit:{2}", strNames, weight, Criteria.Horses.MinWeight);
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                            }
                            if (b && weight > 0 && Criteria.Horses.MaxWeight > 0 && weight > Criteria.Horses.MaxWeight)
                            {
                                b = false;
                                theRace.Runners[idx].Commentary = string.Format("{0} - Horse weight too high. Weight:{1} Limit:{2}", strNames, weight, Criteria.Horses.MaxWeight);
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                            }
                        }
                        string allowableRank_w = Criteria.Horses.WeightRank;
                        // The weight rank is read with or without gaps according to
                        // Criteria.RankWeightsWithGaps. It is then tested against the allowed
                        // rankings in Criteria.Horses.WeightRank. This is computed even when b is
                        // already false.
                        int ranking_w = Criteria.RankWeightsWithGaps ? GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].WeightRankWithGaps : GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].WeightRank;
                        if (b && !IsAllowableRanking(ranking_w, allowableRank_w))
                        {
                            b = false;
                            theRace.Runners[idx].Commentary = string.Format("{0} - Weight rank {1} not allowable. Allowable Rankings: {2}", strNames, ranking_w, allowableRank_w);
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                        }
                        if (b)
                        {
                            // The no-form exclusion applies only when none of the three last-run
                            // checks is on. In that case a blank form string rejects the runner.
                            if (Criteria.Horses.Check1LR == false && Criteria.Horses.Check2LR == false && Criteria.Horses.Check3LR == false && Criteria.Horses.ExcludeNoForm && Utils.IsBlank(GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].Form))
                            {
                                b = false;
                                theRace.Runners[idx].Commentary = string.Format("{0} - Failed form check (no form)", strNames);
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                            }
                            if (b && Criteria.Horses.Check1LR)
                            {
                                // Each enabled last-run check passes CheckForm the form string,
                                // the run number (1, 2 or 3) and the allowed finishing positions.
                                // Its result replaces b directly.
                                b = CheckForm(GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].Form, 1, Criteria.Horses.FinPos1LR);
                                if (!b)
                                {
                                    theRace.Runners[idx].Commentary = string.Format("{0} - Failed form check for Last Run ({1}) [{2}]", strNames, Criteria.Horses.FinPos1LRList, GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].Form);
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                }
                            }
                            if (b && Criteria.Horses.Check2LR)
                            {
                                b = CheckForm(GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].Form, 2, Criteria.Horses.FinPos2LR);
                                if (!b)
                                {
                                    theRace.Runners[idx].Commentary = string.Format("{0} - Failed form check for 2nd Last Run ({1}) [{2}]", strNames, Criteria.Horses.FinPos2LRList, GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].Form);
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                }
                            }
                            if (b && Criteria.Horses.Check3LR)
                            {
                                b = CheckForm(GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].Form, 3, Criteria.Horses.FinPos3LR);
                                if (!b)
                                {
                                    theRace.Runners[idx].Commentary = string.Format("{0} - Failed form check for 3rd Last Run ({1}) [{2}]", strNames, Criteria.Horses.FinPos3LRList, GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].Form);
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                }
                            }
                        }
                        if (b)
                        {
                            // Each DSLR bound applies only when it is above zero. The else-if
                            // means only one message is written.
                            int dslr = GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].DSLR;
                            // Allow min and max values - just in case we need to exclude some rare occasion when DSLR = 999..
                            if (Criteria.Horses.MinDSLR > 0 && dslr < Criteria.Horses.MinDSLR)
                            {
                                b = false;
                                theRace.Runners[idx].Commentary = string.Format("{0} - Days Since Last Run ({1}) outside range ({2}-{3})", strNames, dslr, Criteria.Horses.MinDSLR, Criteria.Horses.MaxDSLR);
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                            }
                            else if (Criteria.Horses.MaxDSLR > 0 && dslr > Criteria.Horses.MaxDSLR)
                            {
                                b = false;
                                theRace.Runners[idx].Commentary = string.Format("{0} - Days Since Last Run ({1}) outside range ({2}-{3})", strNames, dslr, Criteria.Horses.MinDSLR, Criteria.Horses.MaxDSLR);
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                            }
                        }
                        string allowableRank_dslr = Criteria.Horses.DSLRRank;
                        // This repeats the allowable-rank test from weight rank, here on the
                        // days-since-last-run rank, with its own gaps option.
                        int ranking_dslr = Criteria.RankDSLRWithGaps ? GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].DSLRRankWithGaps : GlobalModule.TodaysBetfairRaces[nRace].Runners[arrIndex].DSLRRank;
                        if (b && !IsAllowableRanking(ranking_dslr, allowableRank_dslr))
                        {
                            b = false;
                            theRace.Runners[idx].Commentary = string.Format("{0} - DSLR rank {1} not allowable. Allowable Rankings: {2}", strNames, ranking_dslr, allowableRank_dslr);
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                        }
                    }

                    // The overall allowable-ranking list is enforced only when AllRunners is set.
                    string allowableRank = Criteria.Horses.AllowableRanking;
                    if (b && Criteria.Horses.AllRunners && !IsAllowableRanking(currRankings[i], allowableRank))
                    {
                        b = false;
                        theRace.Runners[idx].Commentary = string.Format("{0} - Rank {1} not allowable. Allowable Rankings: {2}", strNames, currRankings[i], allowableRank);
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                    }

                    // numPlaces counts the runners sharing this rank; two co-favourites at rank 1
                    // give 2. It drives the joint-favourite rejection and is passed to
                    // AddSelection together with SplitStakeForJF.
                    numPlaces = GetNumAtCurrentRank(currRankings[i], currRankings);
                    if (b && !Criteria.Horses.BetOnJointFavs && numPlaces > 1)
                    {
                        b = false;
                        theRace.Runners[idx].Commentary = string.Format("{0} - Betting on joint fav is disallowed", strNames);
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                    }

                    // Check steamers and drifters
                    if (b)
                    {
                        if (Criteria.Horses.SteamerEnabled || Criteria.Horses.DrifterEnabled)
                        {
                            // Snapshot data comes from the race chosen by GetSnapshotRaceIndex,
                            // main or associated, according to the snapshot win-for-place and
                            // place-for-win options. Snapshots are keyed by this tab's Tag. A
                            // missing snapshot at any level rejects the runner and zeroes its
                            // stored movement values.
                            int iSnapIdx = GetSnapshotRaceIndex(nRace, nAssocRace, Criteria.Horses.SnapshotWinForPlace, Criteria.Horses.SnapshotPlaceForWin);
                            if (GlobalModule.TodaysBetfairRaces[iSnapIdx].Snapshot1 != null)
                            {
                                int iIdx = GlobalModule.TodaysBetfairRaces[iSnapIdx].Snapshot1.IndexOfKey((int)Tag);       // Check snapshot for tab index
                                if (iIdx >= 0)
                                {
                                    snapshotInfo = (MIVEFEN.Data.BetfairMarketInfo)GlobalModule.TodaysBetfairRaces[iSnapIdx].Snapshot1.GetByIndex(iIdx);        // Snapshot1
                                    currentInfo = GlobalModule.TodaysBetfairRaces[iSnapIdx].MarketInfo;
                                    // A retVal of 0 means movements were produced. The runner
                                    // stores the signed movements before any sign handling below.
                                    int retVal = GetSnapshotMovement(nRace, iSnapIdx, selectionIDs2[i], snapshotInfo, currentInfo, out steamerMvt, out drifterMvt, out pctVolMvt, out snap1Odds, out snap2Odds);
                                    if (retVal == 0)
                                    {
                                        sdChecked = false;

                                        theRace.Runners[idx].Snap1Odds = snap1Odds;
                                        theRace.Runners[idx].Snap2Odds = snap2Odds;
                                        theRace.Runners[idx].SteamerMovement = steamerMvt;
                                        theRace.Runners[idx].DrifterMovement = drifterMvt;
                                        theRace.Runners[idx].PctVolMovement = pctVolMvt;
                                        if (Criteria.Horses.SteamerEnabled)
                                        {
                                            // A steamer shows a movement of zero or below. Its
                                            // magnitude must reach SteamerMvt and, when
                                            // SteamerMvtMax is above zero, must not exceed it.
                                            // Example: SteamerMvt 10 and SteamerMvtMax 0 with a
                                            // movement of -12 give 12, a steamer. steamerMvt then
                                            // holds the absolute value, and that is what the
                                            // custom processor receives.
                                            if (steamerMvt <= 0)   // Steamer?
                                            {
                                                steamerMvt = Math.Abs(steamerMvt);
                                                if (steamerMvt >= Criteria.Horses.SteamerMvt)
                                                {
                                                    if ((Criteria.Horses.SteamerMvtMax <= 0) || ((Criteria.Horses.SteamerMvtMax > 0) && (steamerMvt <= Criteria.Horses.SteamerMvtMax)))
                                                    {
                                                        theRace.Runners[idx].SDIndicator = "S";
                                                        if (Parameters.LogDebug)
                                                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, string.Format("{0} - steamer. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}{5:F2}]", strNames, snap1Odds, snap2Odds, steamerMvt, Criteria.Horses.SteamerMvt, Criteria.Horses.SteamerMeasure == 0 ? "" : "%")));
                                                        // SteamerBetType 0 or 1 selects back or lay for this
                                                        // runner. Any other value rejects it.
                                                        switch (Criteria.Horses.SteamerBetType)
                                                        {
                                                            case 0:
                                                                betType = 0;
                                                                break;
                                                            case 1:
                                                                betType = 1;
                                                                break;
                                                            default:
                                                                b = false;
                                                                theRace.Runners[idx].Commentary = string.Format("{0}: Could not find steamer bet type", strNames);
                                                                if (Parameters.LogDebug)
                                                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                                                break;
                                                        }
                                                        sdChecked = true;
                                                    }
                                                    else
                                                    {
                                                        b = false;
                                                        theRace.Runners[idx].SDIndicator = "";
                                                        theRace.Runners[idx].Commentary = string.Format("{0} - Did not steam enough. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}{5:F2}]", strNames, snap1Odds, snap2Odds, steamerMvt, Criteria.Horses.SteamerMvt, Criteria.Horses.SteamerMeasure == 0 ? "" : "%");
                                                        if (Parameters.LogDebug)
                                                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                                        sdChecked = true;
                                                    }
                                                }
                                                else
                                                {
                                                    b = false;
                                                    theRace.Runners[idx].SDIndicator = "";
                                                    theRace.Runners[idx].Commentary = string.Format("{0} - Did not steam enough. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}{5:F2}]", strNames, snap1Odds, snap2Odds, steamerMvt, Criteria.Horses.SteamerMvt, Criteria.Horses.SteamerMeasure == 0 ? "" : "%");
                                                    if (Parameters.LogDebug)
                                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                                    sdChecked = true;
                                                }
                                            }
                                            else if (!Criteria.Horses.DrifterEnabled)
                                            {
                                                // A drifting runner is rejected here only when
                                                // drifters are not also wanted. With both enabled,
                                                // sdChecked stays false, so the drifter test below
                                                // decides.
                                                b = false;
                                                theRace.Runners[idx].SDIndicator = "";
                                                theRace.Runners[idx].Commentary = string.Format("{0} - looking for steamer but selection drifted. Snap1:{1:F2} Snap2:{2:F2}", strNames, snap1Odds, snap2Odds);
                                                if (Parameters.LogDebug)
                                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                                sdChecked = true;
                                            }
                                        }
                                        // If  not already steamer - check drifter
                                        if (b && !sdChecked && Criteria.Horses.DrifterEnabled)
                                        {
                                            // A drifter shows a movement of zero or above. It must
                                            // reach DrifterMvt and is capped by DrifterMvtMax when
                                            // that is above zero. Example: DrifterMvt 5 and
                                            // DrifterMvtMax 20 accept 12 and reject 25.
                                            if (drifterMvt >= 0)   // Drifter?
                                            {
                                                if (drifterMvt >= Criteria.Horses.DrifterMvt)
                                                {
                                                    if ((Criteria.Horses.DrifterMvtMax <= 0) || ((Criteria.Horses.DrifterMvtMax > 0) && (drifterMvt <= Criteria.Horses.DrifterMvtMax)))
                                                    {
                                                        theRace.Runners[idx].SDIndicator = "D";
                                                        if (Parameters.LogDebug)
                                                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, string.Format("{0} - drifter. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]", strNames, snap1Odds, snap2Odds, drifterMvt, Criteria.Horses.DrifterMvt, Criteria.Horses.DrifterMvtMax, Criteria.Horses.DrifterMeasure == 0 ? "" : "%")));
                                                        // DrifterBetType picks back or lay in the same way
                                                        // as the steamer switch.
                                                        switch (Criteria.Horses.DrifterBetType)
                                                        {
                                                            case 0:
                                                                betType = 0;
                                                                break;
                                                            case 1:
                                                                betType = 1;
                                                                break;
                                                            default:
                                                                b = false;
                                                                theRace.Runners[idx].Commentary = string.Format("{0}: Could not find drifter bet type", strNames);
                                                                if (Parameters.LogDebug)
                                                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                                                break;
                                                        }
                                                        sdChecked = true;
                                                    }
                                                    else
                                                    {
                                                        b = false;
                                                        theRace.Runners[idx].SDIndicator = "";
                                                        theRace.Runners[idx].Commentary = string.Format("{0} - Drifted outside range. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]", strNames, snap1Odds, snap2Odds, drifterMvt, Criteria.Horses.DrifterMvt, Criteria.Horses.DrifterMvtMax, Criteria.Horses.DrifterMeasure == 0 ? "" : "%");
                                                        if (Parameters.LogDebug)
                                                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                                        sdChecked = true;
                                                    }
                                                }
                                                else
                                                {
                                                    b = false;
                                                    theRace.Runners[idx].SDIndicator = "";
                                                    theRace.Runners[idx].Commentary = string.Format("{0} - Drifted outside range. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]", strNames, snap1Odds, snap2Odds, drifterMvt, Criteria.Horses.DrifterMvt, Criteria.Horses.DrifterMvtMax, Criteria.Horses.DrifterMeasure == 0 ? "" : "%");
                                                    if (Parameters.LogDebug)
                                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                                    sdChecked = true;
                                                }
                                            }
                                            else if (!Criteria.Horses.SteamerEnabled)
                                            {
                                                // This mirrors the steamer case: a steaming runner
                                                // is rejected here only when steamers are not
                                                // wanted.
                                                b = false;
                                                theRace.Runners[idx].SDIndicator = "";
                                                theRace.Runners[idx].Commentary = string.Format("{0} - looking for drifter but selection steamed. Snap1:{1:F2} Snap2:{2:F2}", strNames, snap1Odds, snap2Odds);
                                                if (Parameters.LogDebug)
                                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                                sdChecked = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A non-zero retVal from GetSnapshotMovement rejects the
                                        // runner and clears its snapshot fields, the same as a
                                        // missing snapshot.
                                        b = false;
                                        sdChecked = true;
                                        theRace.Runners[idx].Snap1Odds = 0;
                                        theRace.Runners[idx].Snap2Odds = 0;
                                        theRace.Runners[idx].SteamerMovement = 0;
                                        theRace.Runners[idx].DrifterMovement = 0;
                                        theRace.Runners[idx].SDIndicator = "";
                                        theRace.Runners[idx].Commentary = string.Format("{0} - Snapshot required but not present", strNames);
                                        if (Parameters.LogDebug)
                                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                    }
                                }
                                else
                                {
                                    b = false;
                                    sdChecked = true;
                                    theRace.Runners[idx].Snap1Odds = 0;
                                    theRace.Runners[idx].Snap2Odds = 0;
                                    theRace.Runners[idx].SteamerMovement = 0;
                                    theRace.Runners[idx].DrifterMovement = 0;
                                    theRace.Runners[idx].SDIndicator = "";
                                    theRace.Runners[idx].Commentary = string.Format("{0} - Snapshot required but not present", strNames);
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                }
                            }
                            else
                            {
                                b = false;
                                sdChecked = true;
                                theRace.Runners[idx].Snap1Odds = 0;
                                theRace.Runners[idx].Snap2Odds = 0;
                                theRace.Runners[idx].SteamerMovement = 0;
                                theRace.Runners[idx].DrifterMovement = 0;
                                theRace.Runners[idx].SDIndicator = "";
                                theRace.Runners[idx].Commentary = string.Format("{0} - Snapshot required but not present", strNames);
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                            }
                        }
                    }
                    // The UseOdds tests are separate ifs, and each value matches at most one of
                    // them. For 0 and 7, betting with BSP takes actual SP once InPlayDelay is
                    // above 0 and near SP before that; otherwise the first Betfair price array is
                    // used. Values 1 to 3 select the first to third price arrays.
                    if (Criteria.Horses.UseOdds == 0 || Criteria.Horses.UseOdds == 7)    // Simple = Same as Betfair
                    {
                        if (Criteria.Horses.BetWithBSPOdds)
                        {
                            if (theRace.InPlayDelay > 0)
                                theRace.Runners[idx].BetPlacementOddsWin = Math.Round(actualBSPWinOdds[i], 2);
                            else
                                theRace.Runners[idx].BetPlacementOddsWin = Math.Round(projBSPWinOdds[i], 2);
                        }
                        else
                            theRace.Runners[idx].BetPlacementOddsWin = Math.Round(bfWinOdds1[i], 2);
                    }
                    if (Criteria.Horses.UseOdds == 1)
                        theRace.Runners[idx].BetPlacementOddsWin = Math.Round(bfWinOdds1[i], 2);
                    if (Criteria.Horses.UseOdds == 2)
                        theRace.Runners[idx].BetPlacementOddsWin = Math.Round(bfWinOdds2[i], 2);
                    if (Criteria.Horses.UseOdds == 3)
                        theRace.Runners[idx].BetPlacementOddsWin = Math.Round(bfWinOdds3[i], 2);
                    if (Criteria.Horses.UseOdds == 4)         // Exact
                    {
                        // Exact mode always stores BetOdds as the exact price. The placement price
                        // is either that same value or the first Betfair price when
                        // UseBestForExact is set.
                        theRace.Runners[idx].BetPlacementOddsWin = Criteria.UseBestForExact ? Math.Round(bfWinOdds1[i], 2) : Math.Round(Criteria.Horses.BetOdds, 2);
                        theRace.Runners[idx].BetPlacementExactOddsWin = Math.Round(Criteria.Horses.BetOdds, 2);
                    }
                    // Sure and profit modes adjust a base price by ticks or percentage through
                    // GetSureOdds and GetProfitOdds. Modes 8 and 9 do the same on BSP prices when
                    // betting with BSP.
                    if (Criteria.Horses.UseOdds == 5)        // Sure
                        theRace.Runners[idx].BetPlacementOddsWin = Math.Round(GetSureOdds(bfWinOdds1[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, betType, Criteria.Horses.ReversePrices), 2);
                    if (Criteria.Horses.UseOdds == 6)      // Profit
                        theRace.Runners[idx].BetPlacementOddsWin = Math.Round(GetProfitOdds(bfWinOdds1[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, betType, Criteria.Horses.ReversePrices), 2);
                    if (Criteria.Horses.UseOdds == 8)     // Sure
                    {
                        if (Criteria.Horses.BetWithBSPOdds)
                        {
                            if (theRace.InPlayDelay > 0)
                                theRace.Runners[idx].BetPlacementOddsWin = Math.Round(GetSureOdds(actualBSPWinOdds[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                            else
                                theRace.Runners[idx].BetPlacementOddsWin = Math.Round(GetSureOdds(projBSPWinOdds[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                        }
                        else
                            theRace.Runners[idx].BetPlacementOddsWin = Math.Round(GetSureOdds(bfWinOdds1[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                    }
                    if (Criteria.Horses.UseOdds == 9)   // Profit
                    {
                        if (Criteria.Horses.BetWithBSPOdds)
                        {
                            if (theRace.InPlayDelay > 0)
                                theRace.Runners[idx].BetPlacementOddsWin = Math.Round(GetProfitOdds(actualBSPWinOdds[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                            else
                                theRace.Runners[idx].BetPlacementOddsWin = Math.Round(GetProfitOdds(projBSPWinOdds[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                        }
                        else
                            theRace.Runners[idx].BetPlacementOddsWin = Math.Round(GetProfitOdds(bfWinOdds1[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                    }
                    // The place arrays can be shorter than the ranked list. For example, a win
                    // market with 10 runners whose place market has 8 leaves ranked positions 8
                    // and 9 with place odds 0.
                    if (i >= bfPlaceOdds1.Length)
                    {
                        theRace.Runners[idx].BetPlacementOddsPlace = 0;
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: " + "Incompatible runner count (win/place) [{1} :{2}/{3}]", nRace, i, bfWinOdds1.Length, bfPlaceOdds1.Length));
                    }
                    else
                    {
                        // Place odds follow the same UseOdds rules as the win odds above, using
                        // the place-side arrays.
                        if (Criteria.Horses.UseOdds == 0 || Criteria.Horses.UseOdds == 7)    // Bookies - place odds
                        {
                            if (Criteria.Horses.BetWithBSPOdds)
                            {
                                if (theRace.InPlayDelay > 0)
                                    theRace.Runners[idx].BetPlacementOddsPlace = Math.Round(actualBSPPlaceOdds[i], 2);
                                else
                                    theRace.Runners[idx].BetPlacementOddsPlace = Math.Round(projBSPPlaceOdds[i], 2);
                            }
                            else
                                theRace.Runners[idx].BetPlacementOddsPlace = Math.Round(bfPlaceOdds1[i], 2);
                        }
                        if (Criteria.Horses.UseOdds == 1)
                            theRace.Runners[idx].BetPlacementOddsPlace = Math.Round(bfPlaceOdds1[i], 2);
                        if (Criteria.Horses.UseOdds == 2)
                            theRace.Runners[idx].BetPlacementOddsPlace = Math.Round(bfPlaceOdds2[i], 2);
                        if (Criteria.Horses.UseOdds == 3)
                            theRace.Runners[idx].BetPlacementOddsPlace = Math.Round(bfPlaceOdds3[i], 2);
                        if (Criteria.Horses.UseOdds == 4)         // Exact
                        {
                            theRace.Runners[idx].BetPlacementOddsPlace = Criteria.UseBestForExact ? Math.Round(bfPlaceOdds1[i], 2) : Math.Round(Criteria.Horses.BetOdds, 2);
                            theRace.Runners[idx].BetPlacementExactOddsPlace = Math.Round(Criteria.Horses.BetOdds, 2);
                        }
                        if (Criteria.Horses.UseOdds == 5)        // Sure
                            theRace.Runners[idx].BetPlacementOddsPlace = Math.Round(GetSureOdds(bfPlaceOdds1[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, betType, Criteria.Horses.ReversePrices), 2);
                        if (Criteria.Horses.UseOdds == 6)      // Profit
                            theRace.Runners[idx].BetPlacementOddsPlace = Math.Round(GetProfitOdds(bfPlaceOdds1[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, betType, Criteria.Horses.ReversePrices), 2);
                        if (Criteria.Horses.UseOdds == 8) // Sure
                        {
                            if (Criteria.Horses.BetWithBSPOdds)
                            {
                                if (theRace.InPlayDelay > 0)
                                    theRace.Runners[idx].BetPlacementOddsPlace = Math.Round(GetSureOdds(actualBSPPlaceOdds[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                                else
                                    theRace.Runners[idx].BetPlacementOddsPlace = Math.Round(GetSureOdds(projBSPPlaceOdds[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                            }
                            else
                                theRace.Runners[idx].BetPlacementOddsPlace = Math.Round(GetSureOdds(bfPlaceOdds1[i], Criteria.Horses.SureTicks, Criteria.Horses.SurePct, Criteria.Horses.AdjustSureOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                        }

                        if (Criteria.Horses.UseOdds == 9) // Profit
                        {
                            if (Criteria.Horses.BetWithBSPOdds)
                            {
                                if (theRace.InPlayDelay > 0)
                                    theRace.Runners[idx].BetPlacementOddsPlace = Math.Round(GetProfitOdds(actualBSPPlaceOdds[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                                else
                                    theRace.Runners[idx].BetPlacementOddsPlace = Math.Round(GetProfitOdds(projBSPPlaceOdds[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                            }
                            else
                                theRace.Runners[idx].BetPlacementOddsPlace = Math.Round(GetProfitOdds(bfPlaceOdds1[i], Criteria.Horses.ProfitTicks, Criteria.Horses.ProfitPct, Criteria.Horses.AdjustProfitOdds, Parameters.BetType, Criteria.Horses.ReversePrices), 2);
                        }
                    }

                    // Except in mode 0, a placement price above 1000 on the market's own side
                    // rejects the runner: win odds on a win market, place odds on a place market.
                    if (b && Criteria.Horses.UseOdds != 0)
                    {
                        if ((theRace.MarketType == (int)TBEUtilities.TelteDex.BETFAIR_MARKETTYPES.WIN && theRace.Runners[idx].BetPlacementOddsWin > 1000) ||
                            (theRace.MarketType == (int)TBEUtilities.TelteDex.BETFAIR_MARKETTYPES.PLACE && theRace.Runners[idx].BetPlacementOddsPlace > 1000))
                        {
                            b = false;
                            theRace.Runners[idx].Commentary = string.Format("{0} - No valid odds available for bet placement", strNames);
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                        }
                    }

                    // rOdds[i] is stored before the range test, so rejected runners still show the
                    // odds that were checked.
                    theRace.Runners[idx].CheckedOdds = Math.Round(rOdds[i], 2);

                    if (b)
                    {
                        // Both branches compare rOdds[i] with MinOdds and MaxOdds after rounding
                        // each to two places, midpoint away from zero, and both honour BypassOdds.
                        // They differ only in the flag passed to OddsRangeCommentary. The live
                        // branch is chosen by the criteria's Country, not the race's. Example:
                        // odds of 3.456 round to 3.46 and pass a MaxOdds of 3.46.
                        if (Criteria.Horses.BetWithLiveOdds && Criteria.Horses.Country <= 3)
                        {
                            if (Criteria.Horses.BypassOdds && Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0} - Bypassing odds check", nRace));
                            if (Criteria.Horses.BypassOdds == false && ((Math.Round(rOdds[i], 2, MidpointRounding.AwayFromZero) < Math.Round(Criteria.Horses.MinOdds, 2, MidpointRounding.AwayFromZero)) || (Math.Round(rOdds[i], 2, MidpointRounding.AwayFromZero) > Math.Round(Criteria.Horses.MaxOdds, 2, MidpointRounding.AwayFromZero))))
                            {
                                b = false;
                                theRace.Runners[idx].Commentary = string.Format("{0} - {1}", strNames, OddsRangeCommentary(rOdds[i], Math.Round(Criteria.Horses.MinOdds, 2, MidpointRounding.AwayFromZero), Math.Round(Criteria.Horses.MaxOdds, 2, MidpointRounding.AwayFromZero), true));
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                            }
                        }
                        else
                        {
                            if (Criteria.Horses.BypassOdds && Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0} - Bypassing odds check", nRace));
                            if (Criteria.Horses.BypassOdds == false)
                            {
                                if ((Math.Round(rOdds[i], 2, MidpointRounding.AwayFromZero) < Math.Round(Criteria.Horses.MinOdds, 2, MidpointRounding.AwayFromZero)) || (Math.Round(rOdds[i], 2, MidpointRounding.AwayFromZero) > Math.Round(Criteria.Horses.MaxOdds, 2, MidpointRounding.AwayFromZero)))
                                {
                                    b = false;
                                    theRace.Runners[idx].Commentary = string.Format("{0} - {1}", strNames, OddsRangeCommentary(rOdds[i], Math.Round(Criteria.Horses.MinOdds, 2, MidpointRounding.AwayFromZero), Math.Round(Criteria.Horses.MaxOdds, 2, MidpointRounding.AwayFromZero), false));
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                                }
                            }
                        }
                    }

                    // The ratio check is skipped when betting with live odds. GetOddsRatio picks
                    // one of the three check ratio arrays by UseOdds for position i.
                    if (b && Criteria.Horses.MaxOddsRatio > 0 && Criteria.Horses.BetWithLiveOdds == false)
                    {
                        double ratio = GetOddsRatio(Criteria.Horses.UseOdds, i, checkRatios1, checkRatios2, checkRatios3);
                        if (ratio > Criteria.Horses.MaxOddsRatio)
                        {
                            b = false;
                            theRace.Runners[idx].Commentary = string.Format("{0} - Odds ratio ({1:F2}) exceeded maximum ({2:F2})", strNames, ratio, Criteria.Horses.MaxOddsRatio);
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                        }
                    }
                    // With MinMatchedUnits 0, the runner's matched amount, rounded to two places,
                    // is compared with MinMatched. Any other value compares its matched
                    // percentage, unrounded. Example: MinMatched 250 rejects a runner with 180.40
                    // matched.
                    if (b && Criteria.Horses.MinMatched > 0)
                    {
                        if (Criteria.Horses.MinMatchedUnits == 0)
                        {
                            if (Math.Round(checkMatched[i], 2, MidpointRounding.AwayFromZero) < Math.Round(Criteria.Horses.MinMatched, 2, MidpointRounding.AwayFromZero))
                            {
                                b = false;
                                theRace.Runners[idx].Commentary = string.Format("{0} - Insufficient money matched", strNames);
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                            }
                        }
                        else if (checkPctMatched[i] < Criteria.Horses.MinMatched)
                        {
                            b = false;
                            theRace.Runners[idx].Commentary = string.Format("{0} - Insufficient % money matched", strNames);
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                        }
                    }
                    // The distance to the favourite stays 0 for rank 1. For other runners it is
                    // measured on matched amounts or percentages when ranking by matched amount
                    // (AutoSubType 2), and otherwise on rOdds in points or ticks. The favourite's
                    // rank is taken from currRankings[0], the first ranked position.
                    double distFavo = 0;
                    if (currRankings[i] > 1)
                    {
                        if (Criteria.Horses.AutoSubType == 2)
                        {
                            if (Criteria.Horses.DistToFavUnits == 0)
                            {
                                double favUnits = GetValueByRank(checkMatched, currRankings, currRankings[i]);
                                double fav1Units = GetValueByRank(checkMatched, currRankings, currRankings[0]);
                                distFavo = favUnits <0 || fav1Units < 0 ? -1 :favUnits - fav1Units;
                            }
                            else
                            {
                                double pctUnits = GetValueByRank(checkPctMatched, currRankings, currRankings[i]);
                                double pct1Units = GetValueByRank(checkPctMatched, currRankings, currRankings[0]);
                                distFavo = pctUnits <0 || pct1Units < 0? -1 :pctUnits - pct1Units;
                            }
                        }
                        else
                        {

                            if (Criteria.Horses.DistToFavUnits == 0)
                            {
                                double favUnits = GetPointOddsByRank(rOdds, currRankings, currRankings[i]);
                                double fav1Units = GetPointOddsByRank(rOdds, currRankings, currRankings[0]);
                                distFavo = favUnits <0 || fav1Units < 0 ? -1 :favUnits - fav1Units;
                            }
                            else
                            {
                                // GetTickOddsByRank returns a position in GlobalModule.Ticks, as
                                // the debug line further down shows, so a tick distance is the
                                // difference between two positions. Example: positions 12 and 20
                                // are 8 ticks apart.
                                int favTicks = GetTickOddsByRank(rOdds, currRankings, currRankings[i]);
                                int fav1Ticks = GetTickOddsByRank(rOdds, currRankings, currRankings[0]);
                                distFavo = favTicks  <0 || fav1Ticks < 0 ? -1 : Convert.ToDouble(favTicks - fav1Ticks);
                            }
                        }
                        // Distances are kept as magnitudes rounded to two places. Example: a
                        // runner at 4.5 against a favourite at 2.0 is 2.5 points away.
                        distFavo = Math.Round(Math.Abs(distFavo), 2, MidpointRounding.AwayFromZero);
                    }
                    // Because rank 1 keeps a distance of 0, any MinDistToFav above zero also
                    // rejects the favourite itself.
                    if (b && Criteria.Horses.MinDistToFav > 0 && distFavo < Math.Round(Criteria.Horses.MinDistToFav, 2, MidpointRounding.AwayFromZero))
                    {
                        b = false;
                        theRace.Runners[idx].Commentary = string.Format("{0} - Distance to favourite ({1:F2}) below min distance ({2:F2})", strNames, distFavo, Criteria.Horses.MinDistToFav);
                    }
                    if (b && Criteria.Horses.MaxDistToFav > 0 && distFavo > Math.Round(Criteria.Horses.MaxDistToFav, 2, MidpointRounding.AwayFromZero))
                    {
                        b = false;
                        theRace.Runners[idx].Commentary = string.Format("{0} - Distance to favourite ({1:F2}) above max distance ({2:F2})", strNames, distFavo, Criteria.Horses.MaxDistToFav);
                    }
                    // The distance to the previous runner uses the rank one above (currRankings[i]
                    // - 1) and stays 0 for rank 1. A MinDistToPrev above zero therefore rejects
                    // rank 1 as well.
                    double distPrev = 0;
                    if (currRankings[i] > 1)
                    {
                        if (Criteria.Horses.AutoSubType == 2)
                        {
                            if (Criteria.Horses.DistToPrevUnits == 0)
                            {
                                double favUnits = GetValueByRank(checkMatched, currRankings, currRankings[i]);
                                double fav0Units = GetValueByRank(checkMatched, currRankings, currRankings[i] - 1);
                                distPrev = favUnits <0 || fav0Units < 0? -1 :favUnits - fav0Units;
                            }
                            else
                            {
                                double pctUnits = GetValueByRank(checkPctMatched, currRankings, currRankings[i]);
                                double pct0Units = GetValueByRank(checkPctMatched, currRankings, currRankings[i] - 1);
                                distPrev = pctUnits <0 || pct0Units < 0? -1 :pctUnits - pct0Units;
                            }
                        }
                        else
                        {
                            if (Criteria.Horses.DistToPrevUnits == 0)
                            {
                                double favUnits = GetPointOddsByRank(rOdds, currRankings, currRankings[i]);
                                double fav0Units = GetPointOddsByRank(rOdds, currRankings, currRankings[i] - 1);
                                distPrev = favUnits <0 || fav0Units < 0 ? -1: favUnits - fav0Units;
                            }
                            else
                            {
                                int favTicks = GetTickOddsByRank(rOdds, currRankings, currRankings[i]);
                                int fav0Ticks = GetTickOddsByRank(rOdds, currRankings, currRankings[i] - 1);
                                distPrev = favTicks  <0 || fav0Ticks < 0? -1: Convert.ToDouble(favTicks - fav0Ticks);
                            }
                        }
                        distPrev = Math.Round(Math.Abs(distPrev), 2, MidpointRounding.AwayFromZero);
                    }
                    if (b && Criteria.Horses.MinDistToPrev > 0 && distPrev < Math.Round(Criteria.Horses.MinDistToPrev, 2, MidpointRounding.AwayFromZero))
                    {
                        b = false;
                        theRace.Runners[idx].Commentary = string.Format("{0} - Distance to previous horse ({1:F2}) below min distance ({2:F2})", strNames, distPrev, Criteria.Horses.MinDistToPrev);
                    }
                    if (b && Criteria.Horses.MaxDistToPrev > 0 && distPrev > Math.Round(Criteria.Horses.MaxDistToPrev, 2, MidpointRounding.AwayFromZero))
                    {
                        b = false;
                        theRace.Runners[idx].Commentary = string.Format("{0} - Distance to previous horse ({1:F2}) above max distance ({2:F2})", strNames, distPrev, Criteria.Horses.MaxDistToPrev);
                    }

                    // The distance to the next runner uses rank + 1 and is computed only below the
                    // highest rank present. The last-ranked runner keeps 0, so a MinDistToNext
                    // above zero rejects it. The difference here is taken as next minus current.
                    int maxRank = GetHighestRank(currRankings);
                    double distNext = 0;
                    if (currRankings[i] < maxRank)                            // Not highest rank only since we have rearranged.
                    {
                        if (Criteria.Horses.AutoSubType == 2)
                        {

                            if (Criteria.Horses.DistToNextUnits == 0)
                            {
                                double favUnits = GetValueByRank(checkMatched, currRankings, currRankings[i]);
                                double fav2Units = GetValueByRank(checkMatched, currRankings, currRankings[i] + 1);
                                distNext = favUnits <0 || fav2Units < 0? -1: fav2Units - favUnits;
                            }
                            else
                            {
                                double pctUnits = GetValueByRank(checkPctMatched, currRankings, currRankings[i]);
                                double pct2Units = GetValueByRank(checkPctMatched, currRankings, currRankings[i] + 1);
                                distNext = pctUnits <0 || pct2Units < 0? -1: pct2Units - pctUnits;
                            }
                        }
                        else
                        {
                            if (Criteria.Horses.DistToNextUnits == 0)
                            {
                                double favUnits = GetPointOddsByRank(rOdds, currRankings, currRankings[i]);
                                double fav2Units = GetPointOddsByRank(rOdds, currRankings, currRankings[i] + 1);
                                distNext = favUnits <0 || fav2Units < 0? -1 :fav2Units - favUnits;
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0} - {1} : {2} - DistToNext = {3:F2} pts [{4:F2},{5:F2}]", nRace, theRace.Runners[idx].Name, currRankings[i], distNext, favUnits, fav2Units));
                            }
                            else
                            {
                                int favTicks = GetTickOddsByRank(rOdds, currRankings, currRankings[i]);
                                int fav2Ticks = GetTickOddsByRank(rOdds, currRankings, currRankings[i] + 1);
                                distNext = favTicks  <0 || fav2Ticks < 0? -1: Convert.ToDouble(fav2Ticks - favTicks);
                                // In this debug line, a tick position of -1 is printed as -1
                                // rather than used to index GlobalModule.Ticks.
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0} - {1} : {2} - DistToNext = {3} ticks [{4}({5:F2}),{6}({7:F2})]", nRace, theRace.Runners[idx].Name, currRankings[i], distNext, favTicks, favTicks == -1 ? -1 : GlobalModule.Ticks[favTicks], fav2Ticks, fav2Ticks == -1 ? -1 : GlobalModule.Ticks[fav2Ticks]));
                            }
                        }
                        distNext = Math.Round(Math.Abs(distNext), 2, MidpointRounding.AwayFromZero);
                    }
                    if (b && Criteria.Horses.MinDistToNext > 0 && distNext < Math.Round(Criteria.Horses.MinDistToNext, 2, MidpointRounding.AwayFromZero))
                    {
                        b = false;
                        theRace.Runners[idx].Commentary = string.Format("{0} - Distance to next horse ({1:F2}) below min distance ({2:F2})", strNames, distNext, Criteria.Horses.MinDistToNext);
                    }
                    if (b && Criteria.Horses.MaxDistToNext > 0 && distNext > Math.Round(Criteria.Horses.MaxDistToNext, 2, MidpointRounding.AwayFromZero))
                    {
                        b = false;
                        theRace.Runners[idx].Commentary = string.Format("{0} - Distance to next horse ({1:F2}) above max distance ({2:F2})", strNames, distNext, Criteria.Horses.MaxDistToNext);
                    }
                    // The distance to a specific rank is not computed for a runner already at
                    // SpecificRank, and both of its limits skip that runner too. Example: with
                    // SpecificRank 2, a rank-4 runner at 6.0 against 3.0 at rank 2 is 3 points
                    // away.
                    double distToSpecific = 0;
                    if (currRankings[i] != Criteria.Horses.SpecificRank)
                    {
                        if (Criteria.Horses.AutoSubType == 2)
                        {
                            if (Criteria.Horses.DistToSpecificUnits == 0)
                            {
                                double favUnits = GetValueByRank(checkMatched, currRankings, currRankings[i]);
                                double favXUnits = GetValueByRank(checkMatched, currRankings, Criteria.Horses.SpecificRank);
                                distToSpecific = favUnits <0 || favXUnits < 0 ? -1 : favUnits - favXUnits;
                            }
                            else
                            {
                                double pctUnits = GetValueByRank(checkPctMatched, currRankings, currRankings[i]);
                                double pctXUnits = GetValueByRank(checkPctMatched, currRankings, Criteria.Horses.SpecificRank);
                                distToSpecific = pctUnits <0 || pctXUnits < 0? -1 :  pctUnits - pctXUnits;
                            }
                        }
                        else
                        {
                            if (Criteria.Horses.DistToSpecificUnits == 0)
                            {
                                double favUnits = GetPointOddsByRank(rOdds, currRankings, currRankings[i]);
                                double favXUnits = GetPointOddsByRank(rOdds, currRankings, Criteria.Horses.SpecificRank);
                                distToSpecific = favUnits <0 || favXUnits < 0 ? -1 :favUnits - favXUnits;
                            }
                            else
                            {
                                int favTicks = GetTickOddsByRank(rOdds, currRankings, currRankings[i]);
                                int favXTicks = GetTickOddsByRank(rOdds, currRankings, Criteria.Horses.SpecificRank);
                                distToSpecific = favTicks <0 || favXTicks < 0 ? -1: Convert.ToDouble(favTicks - favXTicks);
                            }
                        }
                        distToSpecific = Math.Round(Math.Abs(distToSpecific), 2, MidpointRounding.AwayFromZero);
                    }
                    if (b && currRankings[i] != Criteria.Horses.SpecificRank && Criteria.Horses.MinDistToSpecific > 0 && distToSpecific < Math.Round(Criteria.Horses.MinDistToSpecific, 2, MidpointRounding.AwayFromZero))
                    {
                        b = false;
                        theRace.Runners[idx].Commentary = string.Format("{0} - Distance to specific ranking ({1:F2}) below min distance ({2:F2})", strNames, distToSpecific, Criteria.Horses.MinDistToSpecific);
                    }
                    if (b && currRankings[i] != Criteria.Horses.SpecificRank && Criteria.Horses.MaxDistToSpecific > 0 && distToSpecific > Math.Round(Criteria.Horses.MaxDistToSpecific, 2, MidpointRounding.AwayFromZero))
                    {
                        b = false;
                        theRace.Runners[idx].Commentary = string.Format("{0} - Distance to specific ranking ({1:F2}) above max distance ({2:F2})", strNames, distToSpecific, Criteria.Horses.MaxDistToSpecific);
                    }

                    // Execute any custom logic (which can override all other checking logic)
                    if(b)
                    {
                        // The custom processor runs only for runners still passing, only when its
                        // box is ticked and an instance exists; its IsSelection result replaces b.
                        // Initialise is tried whenever the processor reports it is not
                        // initialised, and if it still is not, the runner keeps b as it is.
                        if (chkHorseCustomProcessing.Checked && HorseCustomProcessor != null)
                        {
                            if (!HorseCustomProcessor.IsInitialised())
                            {
                                HorseCustomProcessor.Initialise(Criteria.Title, Criteria.Horses.CustomProcParams);
                            }
                            if (HorseCustomProcessor.IsInitialised())
                            {
                                // The race and the runner are marked as custom-processed before
                                // IsSelection is called, whatever it returns.
                                theRace.HasBeenCustomProcessed = true;
                                theRace.Runners[idx].HasBeenCustomProcessed = true;
                                // dataIn carries the ranking, checking, win/place, ratio, matched
                                // and back/lay arrays, all indexed by ranked position. nRunner = i
                                // tells the processor which position is being judged.
                                MIVEFEN.Data.TBECalculationData dataIn = new MIVEFEN.Data.TBECalculationData();
                                dataIn.bAllowJoint = multiPlaces;
                                dataIn.dRankOdds = newOdds;
                                dataIn.dOdds = rOdds;
                                dataIn.dLiveOdds = checkLiveOdds;
                                dataIn.dBFOdds1 = bfOdds1;
                                dataIn.dBFOdds2 = bfOdds2;
                                dataIn.dBFOdds3 = bfOdds3;
                                dataIn.dBFWinOdds1 = bfWinOdds1;
                                dataIn.dBFWinOdds2 = bfWinOdds2;
                                dataIn.dBFWinOdds3 = bfWinOdds3;
                                dataIn.dBFPlaceOdds1 = bfPlaceOdds1;
                                dataIn.dBFPlaceOdds2 = bfPlaceOdds2;
                                dataIn.dBFPlaceOdds3 = bfPlaceOdds3;
                                dataIn.dProjBSPWinOdds = projBSPWinOdds;
                                dataIn.dProjBSPPlaceOdds = projBSPPlaceOdds;
                                dataIn.dActualBSPWinOdds = actualBSPWinOdds;
                                dataIn.dActualBSPPlaceOdds = actualBSPPlaceOdds;
                                dataIn.dRatios1 = checkRatios1;
                                dataIn.dRatios2 = checkRatios2;
                                dataIn.dRatios3 = checkRatios3;
                                dataIn.dWinRatios1 = winRatios1;
                                dataIn.dWinRatios2 = winRatios2;
                                dataIn.dWinRatios3 = winRatios3;
                                dataIn.dPlaceRatios1 = placeRatios1;
                                dataIn.dPlaceRatios2 = placeRatios2;
                                dataIn.dPlaceRatios3 = placeRatios3;
                                dataIn.dMatchedAmounts = checkMatched;
                                dataIn.dMatchedPercentages = checkPctMatched;
                                dataIn.dBFBackOdds1 = backOdds;
                                dataIn.dBFBackOdds2 = backOdds2;
                                dataIn.dBFBackOdds3 = backOdds3;
                                dataIn.dBFLayOdds1 = layOdds;
                                dataIn.dBFLayOdds2 = layOdds2;
                                dataIn.dBFLayOdds3 = layOdds3;
                                // The total passed here is the main market's sum from the first
                                // loop, non-runners included.
                                dataIn.dTotalMatched = totalMatched;
                                dataIn.nRunnerID = selectionIDs2;
                                dataIn.nBFIndex = bfIndices;
                                // nRating receives the win-side ratings, which come from the
                                // associated market when the main market is not a win market.
                                dataIn.nRating = winRatings;
                                dataIn.nRank = currRankings;
                                dataIn.nLastRank = prevRankings;
                                dataIn.dSnap1Odds = snap1Odds;
                                dataIn.dSnap2Odds = snap2Odds;
                                dataIn.dSteamerMovement = steamerMvt;
                                dataIn.dDrifterMovement = drifterMvt;
                                dataIn.nRunner = i;
                                dataIn.sSelectionName = strNames;
                                b = HorseCustomProcessor.IsSelection(Parameters, Criteria, GlobalModule.TodaysBetfairRaces[nRace], theRace, theRace.Runners[idx], dataIn);
                                if (!b)
                                {
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, theRace.Runners[idx].Commentary);
                                }
                            }
                        }
                    }

                    if (b)
                    {
                        // Check whether a bet for this selection has already been attempted by a linked betting tab
                        b = CheckLinkedBets(theRace.MarketID, selectionIDs2[i]);
                        if (!b)
                        {
                            theRace.Runners[idx].Commentary = string.Format("{0} - a bet on this selection already exists on a linked betting tab", theRace.Runners[idx].Name);
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, theRace.Runners[idx].Commentary);
                        }
                    }

                    if (b)
                    {
                        // betType 0 adds the selection to the back string and 1 to the lay string.
                        // numPlaces and SplitStakeForJF are passed with it, along with
                        // StopAfterXBets.
                        if (betType == 0)
                            AddSelection(selectionIDs2[i], Criteria.Horses.StopAfterXBets, Criteria.Horses.SplitStakeForJF, numPlaces, ref backSelectionIDs);
                        else if (betType == 1)
                            AddSelection(selectionIDs2[i], Criteria.Horses.StopAfterXBets, Criteria.Horses.SplitStakeForJF, numPlaces, ref laySelectionIDs);
                        // The pass message is written whichever string, if either, received the
                        // selection.
                        theRace.Runners[idx].Commentary = string.Format("{0} - Passed all selection criteria", strNames);
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1}", nRace, theRace.Runners[idx].Commentary));
                    }
                }
                else
                {
                    // A negative idx means the runner is not in theRace.Runners. The logged
                    // messages tie -2 to a null Runners list and -1 to a miss among its entries.
                    if (Parameters.LogDebug)
                        Utils.LogDebug(DebugLog, string.Format("{0}: " + "{1} - Failed to find runner index", nRace, strNames));
                    if (idx == -2)
                        Utils.LogDebug(DebugLog, string.Format("{0}: " + "Runners was null", nRace));
                    if (idx == -1)
                        Utils.LogDebug(DebugLog, string.Format("{0}: " + "Runners contained {1} entries", nRace, theRace.Runners.Count));
                }
            }
        }

    }
}

/*
 * Decides which runners in one dog-racing market to back or lay. It first runs a chain of
 * race-level guards, each of which writes a reason to theRace.Commentary and returns. It then
 * copies each runner's prices, matched amounts, ratings and names from
 * GlobalModule.TodaysBetfairRaces into parallel arrays for the race and, when needed, its
 * associated market. Runners are ranked by odds, trap name or matched amount, and the arrays are
 * mapped into win and place sets. A per-runner loop applies the Criteria.Dogs filters and
 * per-runner overrides, writing commentary and bet placement odds onto theRace.Runners. Each
 * runner that passes is appended to the out string for the current bet type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVEFEN.Data;

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
		/// <summary>
		/// Both out strings are set to empty before any check runs, so every early return hands
		/// back no selections. In the shown code only AddSelection appends to them: the back string
		/// when Parameters.BetType is 0 and the lay string when it is 1. nAssocRace may be
		/// negative, meaning no associated market is in use.
		/// </summary>
		private void GetManualDogSelections(int nRace, MonitoredRaces theRace, int nAssocRace, MonitoredRaces assocRace, out string backSelectionIDs, out string laySelectionIDs)
		{
			// Decides whether runners with equal odds or matched amounts may share a rank. It is
			// copied from Criteria.Dogs.AllowJointFavs and forced to true when AllRunners is set.
			bool allowJoint = false;
			bool[] raceNonRunners;
			double[] raceOdds1;
			double[] raceOdds2;
			double[] raceOdds3;
			double[] raceProjBSP;
			double[] raceActualBSP;
			double[] raceLiveOdds;
			double[] raceSpareOdds;
			double[] raceRatios1;
			double[] raceRatios2;
			double[] raceRatios3;
			double[] raceMatched;
			double[] raceMatchedPct;
			long[] raceSelectionIDs;
			int[] raceOrderIndex;
			int[] raceFCIndex;
			long[] raceRatings;
			string[] raceSelectionNames;
			// Running total of TotalAmountMatched over the race's market runners, accumulated in
			// the first copy loop. It is passed to GetMatchedPercentages and to the custom
			// processor.
			double raceTotalMatched = 0.0;
			bool[] assocNonRunners;
			double[] assocOdds1;
			double[] assocOdds2;
			double[] assocOdds3;
			double[] assocProjBSP;
			double[] assocActualBSP;
			double[] assocLiveOdds;
			double[] assocRatios1;
			double[] assocRatios2;
			double[] assocRatios3;
			double[] assocMatched;
			double[] assocMatchedPct;
			long[] assocSelectionIDs;
			int[] assocOrderIndex;
			int[] assocFCIndex;
			long[] assocRatings;
			string[] assocSelectionNames;
			// Same running total for the associated market. It stays 0 when no associated market
			// is loaded.
			double assocTotalMatched = 0.0;
			// After ranking, rankOdds and rankSelectionIDs are in ranked order. The selection loop
			// treats index j as the same runner in every array it reads, with rankSelectionIDs[j]
			// identifying it.
			double[] rankOdds = null;
			long[] rankSelectionIDs = null;
			// Copies of the selection IDs in the market's own runner order, taken before any sort.
			// They are handed to ReorderArraysIntoCorrectOrder together with rankSelectionIDs.
			long[] origRaceSelectionIDs = null;
			long[] origAssocSelectionIDs = null;
			// Filled by GetOddsForChecking. checkOdds is the per-runner price used for the range,
			// odds-window and distance checks in the loop.
			double[] checkOdds = null;
			double[] liveOdds = null;
			double[] bfOdds1 = null;
			double[] bfOdds2 = null;
			double[] bfOdds3 = null;
			double[] raceBackOdds1 = null;
			double[] raceBackOdds2 = null;
			double[] raceBackOdds3 = null;
			double[] raceLayOdds1 = null;
			double[] raceLayOdds2 = null;
			double[] raceLayOdds3 = null;
			double[] assocBackOdds1 = null;
			double[] assocBackOdds2 = null;
			double[] assocBackOdds3 = null;
			double[] assocLayOdds1 = null;
			double[] assocLayOdds2 = null;
			double[] assocLayOdds3 = null;
			double[] extraCheckOdds = null;
			// win* and place* arrays are filled from either the race or the associated arrays,
			// depending on whether the race market is MarketType 1. Win-side checks therefore
			// always read win prices, whichever market is being bet.
			double[] winOdds1 = null;
			double[] winOdds2 = null;
			double[] winOdds3 = null;
			double[] placeOdds1 = null;
			double[] placeOdds2 = null;
			double[] placeOdds3 = null;
			double[] projBSPWinOdds = null;
			double[] projBSPPlaceOdds = null;
			double[] actualBSPWinOdds = null;
			double[] actualBSPPlaceOdds = null;
			double[] ratios1 = null;
			double[] ratios2 = null;
			double[] ratios3 = null;
			double[] winRatios1 = null;
			double[] winRatios2 = null;
			double[] winRatios3 = null;
			double[] placeRatios1 = null;
			double[] placeRatios2 = null;
			double[] placeRatios3 = null;
			double[] matchedAmounts = null;
			double[] winMatched = null;
			double[] placeMatched = null;
			double[] matchedPercentages = null;
			double[] winMatchedPct = null;
			double[] placeMatchedPct = null;
			// bfIndex holds each runner's OrderIndex in ranked order and is passed only to the
			// custom processor.
			int[] bfIndex = null;
			long[] ratings = null;
			// ranks[j] is the rank of the runner at position j in the ranked arrays. lastRanks
			// holds the reverse ranking built from it, with non-runners taken into account.
			int[] ranks = null;
			int[] lastRanks = null;
			// Never changed in this method, so every AddSelection call passes 1.
			int selectionUnits = 1;
			// Declared outside the runner loop. The custom processor therefore receives whatever
			// the latest GetSnapshotMovement call left here, which is 0.0 when no snapshot check
			// has run yet.
			double snap1Odds = 0.0;
			double snap2Odds = 0.0;
			double pctVolMovement = 0.0;
			double steamerMovement = 0.0;
			double drifterMovement = 0.0;
			string selectionName = string.Empty;
			// Snapshot and current market data for the steamer/drifter comparison. They are set
			// only when a snapshot exists for this tab.
			BetfairMarketInfo snapshotInfo = null;
			BetfairMarketInfo currentInfo = null;
			// Marks that the steamer branch has already decided this runner, so the drifter branch
			// is skipped. It is reset to false after each successful snapshot read.
			bool movementHandled = false;
			// Code passed to ReorderArraysIntoCorrectOrder that records which array the ranking
			// was sorted by. Negative values are used whenever the associated market's arrays were
			// sorted instead of the race's.
			int reorderType = 0;
			backSelectionIDs = string.Empty;
			laySelectionIDs = string.Empty;
			// Every array built below is sized from MarketInfo.Runners. A missing or empty runner
			// list would leave nothing to rank, so the method returns here with a reason instead.
			if (Parameters == null || Criteria == null || Criteria.Dogs == null || GlobalModule.TodaysBetfairRaces[nRace] == null || GlobalModule.TodaysBetfairRaces[nRace].Runners == null || GlobalModule.TodaysBetfairRaces[nRace].MarketInfo == null || GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners == null || GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length == 0)
			{
				theRace.Commentary = "No race information available";
				return;
			}
			if (nAssocRace >= 0 && IsAssocRaceRequired(Criteria, GlobalModule.TodaysBetfairRaces[nRace]) && (GlobalModule.TodaysBetfairRaces[nAssocRace] == null || GlobalModule.TodaysBetfairRaces[nAssocRace].Runners == null || GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo == null || GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners == null || GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length == 0))
			{
				theRace.Commentary = "No associated race information available";
				return;
			}
			// The runner dump is written at most once per race; the DataDumpedToLog flag blocks
			// repeats. A null runner list is reported once through its own flag, and the dump can
			// still happen on a later call once runners appear.
			if (!theRace.DataDumpedToLog)
			{
				if (theRace.Runners != null)
				{
					Utils.LogRunnerDetails(Criteria.Title, theRace);
					theRace.DataDumpedToLog = true;
				}
				else if (!theRace.NullRunnersDumpedToLog)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: Runners is null");
					theRace.NullRunnersDumpedToLog = true;
				}
			}
			// LinkSeqIndex is refreshed before CheckSequentialTab runs, so that check sees the
			// current active tab of a sequential link.
			Parameters.LinkSeqIndex = GetValidSequentialIndex();
			// The tab index comes from the control's Tag, which must hold a boxed int or the cast
			// throws.
			if (!CheckSequentialTab((int)Tag))
			{
				theRace.Commentary = "Sequential linked tabs in operation (this tab is not the 'active' tab)";
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
				}
				return;
			}
			// Race-level linked-tab check. The per-selection equivalent, CheckLinkedBets, runs
			// near the end of the runner loop.
			if (!CheckLinkedRaces(theRace.MarketID))
			{
				theRace.Commentary = "A bet on this race already exists on a linked betting tab";
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
				}
				return;
			}
			// Only applies when the option is ticked and a first snapshot time exists. One late
			// non-runner is enough to skip the whole race.
			if (chkDogNoNRSinceSnap1.Checked && !IsBlank(theRace.TimeSnapshot1Taken) && NRSinceSnap1(theRace) > 0)
			{
				// SetCommentary is used here rather than a direct assignment because the log line
				// below depends on theRace.CommentaryChanged, so a repeated reason is logged only
				// once.
				SetCommentary(theRace, "Race contains non-runners declared after first snapshot taken");
				if (Parameters.LogDebug && theRace.CommentaryChanged)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
				}
				return;
			}
			// Any must-run runner that became a non-runner stops the race. The reason is written
			// directly, so it is not logged through CommentaryChanged.
			if (!CheckMustRuns(nRace, theRace))
			{
				theRace.Commentary = "Some must run selections were non-runners";
				return;
			}
			// A MinLiquidity below 0.01 switches this check off. Otherwise the market's
			// TotalMatched must reach the minimum; for example, 480 matched against a minimum of
			// 500 stops the race.
			if (Criteria.Dogs.MinLiquidity >= 0.01 && GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.TotalMatched < Criteria.Dogs.MinLiquidity)
			{
				theRace.Commentary = $"Liquidity too low ({GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.TotalMatched}) - Min: {Criteria.Dogs.MinLiquidity}";
				return;
			}
			// Under a recovery staking plan a single attempted or in-flight bet on the race is
			// enough to stop further selections for it.
			if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters) && ((theRace.AttemptedBets != null && theRace.AttemptedBets.Count >= 1) || (theRace.ProcessingIDs != null && theRace.ProcessingIDs.Count >= 1)))
			{
				// An existing "Bets identified" message is left in place so the user keeps seeing
				// it; any other message is replaced.
				if (theRace.Commentary != "Bets identified")
				{
					SetCommentary(theRace, "Selections processing/already processed");
				}
				if (Parameters.LogDebug && theRace.CommentaryChanged)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
				}
				return;
			}
			// A non-blank ranking list gets the same one-bet-per-race treatment as a recovery
			// staking plan.
			if (!Utils.IsBlank(Criteria.Dogs.RankingList) && ((theRace.AttemptedBets != null && theRace.AttemptedBets.Count >= 1) || (theRace.ProcessingIDs != null && theRace.ProcessingIDs.Count >= 1)))
			{
				if (theRace.Commentary != "Bets identified")
				{
					SetCommentary(theRace, "Selections processing/already processed");
				}
				if (Parameters.LogDebug && theRace.CommentaryChanged)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
				}
				return;
			}
			// Union of attempted and in-flight selection IDs. AddUniqueIDsToList keeps an ID from
			// being counted twice when it appears in both lists.
			List<long> list = new List<long>();
			if (theRace.AttemptedBets != null)
			{
				list.AddRange(theRace.AttemptedBets);
			}
			if (theRace.ProcessingIDs != null)
			{
				AddUniqueIDsToList(theRace.ProcessingIDs, list);
			}
			// The bet cap applies only when MaxBets is below 50. For example, with MaxBets 2 and
			// IDs {A, B} already in the list, the race stops.
			if (Criteria.Dogs.MaxBets < 50 && list.Count >= Criteria.Dogs.MaxBets)
			{
				if (theRace.Commentary != "Bets identified")
				{
					SetCommentary(theRace, "Selections processing/already processed");
				}
				if (Parameters.LogDebug && theRace.CommentaryChanged)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
				}
				return;
			}
			// Share of runners already bet, rounded to a whole percent. With 2 of 6 runners it is
			// 33.33, which rounds to 33, so a MaxPct of 30 stops the race. If NumRunners is 0 and
			// the list is empty, 0/0 gives NaN and the comparison is false, so processing goes on.
			if (Criteria.Dogs.MaxBets < 50 && Math.Round((double)list.Count / (double)theRace.NumRunners * 100.0) >= Criteria.Dogs.MaxPct)
			{
				if (theRace.Commentary != "Bets identified")
				{
					SetCommentary(theRace, "Selections processing/already processed");
				}
				if (Parameters.LogDebug && theRace.CommentaryChanged)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
				}
				return;
			}
			// Returns without commentary once every explicitly selected runner has an attempted
			// bet.
			if (theRace.SelectedRunners != null && theRace.AttemptedBets != null && theRace.SelectedRunners.Count > 0 && theRace.AttemptedBets.Count >= theRace.SelectedRunners.Count)
			{
				return;
			}
			// A BookPct of 0 disables the book check. For lay bets (BetType 1) the value is a
			// minimum; for every other bet type it is a maximum.
			if (Criteria.Dogs.BookPct > 0.0)
			{
				double bookValue = GetBookValue(nRace);
				if (Parameters.BetType == 1)
				{
					if (bookValue < Criteria.Dogs.BookPct)
					{
						theRace.Commentary = $"The book % ({bookValue:F2}) is less than the min specified:  {Criteria.Dogs.BookPct:F2}";
						return;
					}
				}
				else if (bookValue > Criteria.Dogs.BookPct)
				{
					theRace.Commentary = $"The book % ({bookValue:F2}) is greater than the max specified:  {Criteria.Dogs.BookPct:F2}";
					return;
				}
			}
			// With in-play bets allowed, a market that goes in play but still has an in-play delay
			// of 0 is treated as not yet in play. For each-way bets, the associated market is
			// checked the same way.
			if (Criteria.Dogs.AllowInPlayBets && ((GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay == 0) || (Criteria.Dogs.EWBet && nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay == 0)))
			{
				SetCommentary(theRace, "Waiting for race to go InPlay");
				if (Parameters.LogDebug && theRace.CommentaryChanged)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
				}
				return;
			}
			// For MarketTypes 3 the race is skipped only when both the race and the associated
			// market have finished their in-play BSP or live-price pass. If only one is done, both
			// are evaluated again.
			if (Criteria.Dogs.MarketTypes == 3)
			{
				bool raceProcessed = false;
				bool assocProcessed = false;
				if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay > 0 && Criteria.Dogs.AllowInPlayBets)
				{
					if (Criteria.Dogs.BetWithBSPOdds && theRace.ProcessedActualBSP)
					{
						raceProcessed = true;
					}
					else if (Criteria.Dogs.BetWithLiveOdds && theRace.ProcessedLivePrices)
					{
						raceProcessed = true;
					}
				}
				// The associated market's in-play delay is read from its MarketInfo, while the
				// race's delay comes from theRace.InPlayDelay.
				if (GlobalModule.TodaysBetfairRaces[nAssocRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay > 0 && Criteria.Dogs.AllowInPlayBets)
				{
					if (Criteria.Dogs.BetWithBSPOdds && assocRace.ProcessedActualBSP)
					{
						assocProcessed = true;
					}
					if (Criteria.Dogs.BetWithLiveOdds && assocRace.ProcessedLivePrices)
					{
						assocProcessed = true;
					}
				}
				if (raceProcessed && assocProcessed)
				{
					return;
				}
			}
			else if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay > 0 && Criteria.Dogs.AllowInPlayBets && ((Criteria.Dogs.BetWithBSPOdds && theRace.ProcessedActualBSP) || (Criteria.Dogs.BetWithLiveOdds && theRace.ProcessedLivePrices)))
			{
				// Outside MarketTypes 3, one completed in-play pass on this race ends processing.
				// ProcessedActualBSP and ProcessedLivePrices are set further down, only after the
				// in-play price checks pass.
				return;
			}
			// Every race array has one slot per market runner, and slot i matches
			// MarketInfo.Runners[i] until the ranking reorder. The twelve price and ratio arrays
			// must be allocated before GetBFPriceArrays writes into them.
			raceOdds1 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceBackOdds1 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceBackOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceBackOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceLayOdds1 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceLayOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceLayOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceProjBSP = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceActualBSP = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceLiveOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceSpareOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceRatios1 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceRatios2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceRatios3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceMatched = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceMatchedPct = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceSelectionIDs = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceOrderIndex = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceFCIndex = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceRatings = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceSelectionNames = new string[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			raceNonRunners = new bool[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			// One pass per market runner, including non-runners. Their flags go into
			// raceNonRunners so the reverse ranking can account for them.
			for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length; i++)
			{
				raceNonRunners[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].NonRunner;
				raceOrderIndex[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].OrderIndex;
				raceFCIndex[i] = GetFCIndex(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID);
				raceRatings[i] = GetRating(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID);
				raceSelectionIDs[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID;
				raceSelectionNames[i] = GetSelectionByID(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID, "ZzZz", false);
				// Adds up the per-runner matched amounts for GetMatchedPercentages. This can
				// differ from the market-level TotalMatched used in the liquidity check.
				raceTotalMatched += GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].TotalAmountMatched;
				raceMatched[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].TotalAmountMatched;
				raceProjBSP[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].NearSPPrice;
				raceActualBSP[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].ActualSPPrice;
				// Fills slot i of the race's odds, ratio, back and lay arrays from market index
				// nRace. The bet type and ReversePrices are passed along so the call can choose
				// which side supplies the odds arrays.
				GetBFPriceArrays(nRace, i, Parameters.BetType, Criteria.Dogs.ReversePrices, raceOdds1, raceOdds2, raceOdds3, raceRatios1, raceRatios2, raceRatios3, raceBackOdds1, raceBackOdds2, raceBackOdds3, raceLayOdds1, raceLayOdds2, raceLayOdds3);
				// Live odds are fetched only when the market's Country is 3 or below, live odds
				// are turned on, and the live feed is up. Otherwise each slot stays 0.0, which the
				// later live checks treat as missing.
				if (GlobalModule.TodaysBetfairRaces[nRace].Country <= 3 && Parameters.UseLiveOdds && IsLiveCommsOK())
				{
					raceLiveOdds[i] = GetLiveOddsByID(nRace, raceSelectionIDs[i], Criteria.Dogs.LiveOddsType);
				}
			}
			// Turns each runner's matched amount into a share of raceTotalMatched, written into
			// raceMatchedPct at the same index.
			GetMatchedPercentages(nRace, raceTotalMatched, raceMatched, raceMatchedPct);
			// Associated arrays are sized from the associated market, so their length can differ
			// from the race's. The j >= placeOdds1.Length guard in the loop handles that mismatch.
			if (nAssocRace >= 0 && IsAssocRaceRequired(Criteria, GlobalModule.TodaysBetfairRaces[nRace]))
			{
				assocOdds1 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocOdds2 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocOdds3 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocBackOdds1 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocBackOdds2 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocBackOdds3 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocLayOdds1 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocLayOdds2 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocLayOdds3 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocProjBSP = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocActualBSP = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocLiveOdds = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocRatios1 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocRatios2 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocRatios3 = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocMatched = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocMatchedPct = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocSelectionIDs = new long[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocOrderIndex = new int[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocFCIndex = new int[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocRatings = new long[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocSelectionNames = new string[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				assocNonRunners = new bool[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
				// Mirrors the race loop for the associated market, so index i here follows the
				// associated market's runner order.
				for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length; i++)
				{
					assocNonRunners[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].NonRunner;
					assocOrderIndex[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].OrderIndex;
					assocFCIndex[i] = GetFCIndex(nAssocRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID);
					assocRatings[i] = GetRating(nAssocRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID);
					assocSelectionIDs[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID;
					assocSelectionNames[i] = GetSelectionByID(nRace, GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID, "ZzZz", false);
					assocTotalMatched += GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].TotalAmountMatched;
					assocMatched[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].TotalAmountMatched;
					assocProjBSP[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].NearSPPrice;
					assocActualBSP[i] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].ActualSPPrice;
					GetBFPriceArrays(nAssocRace, i, Parameters.BetType, Criteria.Dogs.ReversePrices, assocOdds1, assocOdds2, assocOdds3, assocRatios1, assocRatios2, assocRatios3, assocBackOdds1, assocBackOdds2, assocBackOdds3, assocLayOdds1, assocLayOdds2, assocLayOdds3);
					if (GlobalModule.TodaysBetfairRaces[nAssocRace].Country <= 3 && Parameters.UseLiveOdds && IsLiveCommsOK())
					{
						assocLiveOdds[i] = GetLiveOddsByID(nRace, assocSelectionIDs[i], Criteria.Dogs.LiveOddsType);
					}
				}
				GetMatchedPercentages(nAssocRace, assocTotalMatched, assocMatched, assocMatchedPct);
			}
			else
			{
				// With no associated market, the associated arrays are sized to the race but left
				// at zero, null or false. Reorder and win/place mapping can still index them at
				// each race position.
				assocOdds1 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocBackOdds1 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocBackOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocBackOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocLayOdds1 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocLayOdds2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocLayOdds3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocProjBSP = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocActualBSP = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocLiveOdds = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocRatios1 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocRatios2 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocRatios3 = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocMatched = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocMatchedPct = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocSelectionIDs = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocOrderIndex = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocFCIndex = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocRatings = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocSelectionNames = new string[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
				assocNonRunners = new bool[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			}
			// AutoSubType 0 ranks by price, 1 by trap (selection name), and any other value by
			// matched amount.
			if (Criteria.Dogs.AutoSubType == 0)
			{
				// The original market orders are saved before Array.Sort changes raceSelectionIDs
				// in place. ReorderArraysIntoCorrectOrder needs them to relocate every other
				// array.
				CopyArray(raceSelectionIDs, ref origRaceSelectionIDs, raceSelectionIDs.Length);
				CopyArray(assocSelectionIDs, ref origAssocSelectionIDs, assocSelectionIDs.Length);
				// Live-odds ranking is taken before the market-type branches, so it wins over
				// every BSP, place or win ranking option.
				if (GlobalModule.TodaysBetfairRaces[nRace].Country <= 3 && Criteria.Dogs.RankWithLiveOdds)
				{
					if (IsLiveCommsOK() && CheckOddsExist(raceLiveOdds))
					{
						if (Parameters.LogDebug)
						{
							Utils.LogDebug(DebugLog, $"{nRace}: Live odds ={Utils.OutputDArrayString(raceLiveOdds)}");
						}
						// Array.Sort sorts the keys ascending and moves the IDs in step. For
						// example, odds {3.5, 2.0, 6.0} with IDs {A, B, C} become {2.0, 3.5, 6.0}
						// and {B, A, C}, so the shortest price comes first.
						Array.Sort(raceLiveOdds, raceSelectionIDs);
						CopyArray(raceLiveOdds, ref rankOdds, raceLiveOdds.Length);
						CopyArray(raceSelectionIDs, ref rankSelectionIDs, raceSelectionIDs.Length);
						reorderType = 2;
					}
					else
					{
						// With live ranking requested but no usable live odds, the race is
						// abandoned unless FallbackToBetfairOdds is set. With the fallback,
						// ranking switches to lay or best-odds prices.
						if (!GlobalModule.FallbackToBetfairOdds)
						{
							theRace.Commentary = "Live odds requested but not available. No fallback specified";
							if (Parameters.LogDebug)
							{
								Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
							}
							return;
						}
						if (GlobalModule.RankWithLayOdds)
						{
							Array.Sort(raceLayOdds1, raceSelectionIDs);
							CopyArray(raceLayOdds1, ref rankOdds, raceLayOdds1.Length);
							CopyArray(raceSelectionIDs, ref rankSelectionIDs, raceSelectionIDs.Length);
							reorderType = 11;
						}
						else
						{
							Array.Sort(raceOdds1, raceSelectionIDs);
							CopyArray(raceOdds1, ref rankOdds, raceOdds1.Length);
							CopyArray(raceSelectionIDs, ref rankSelectionIDs, raceSelectionIDs.Length);
							reorderType = 1;
						}
					}
				}
				else if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 1)
				{
					// A win market is ranked by the associated place market's prices when
					// RankWithPlaceForWin is set and an associated market exists.
					if (Criteria.Dogs.RankWithPlaceForWin && nAssocRace >= 0)
					{
						if (Criteria.Dogs.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
						{
							// A positive in-play delay ranks on actual BSP; before that, projected
							// BSP is used.
							if (theRace.InPlayDelay > 0)
							{
								Array.Sort(assocActualBSP, assocSelectionIDs);
								CopyArray(assocActualBSP, ref rankOdds, assocActualBSP.Length);
								CopyArray(assocSelectionIDs, ref rankSelectionIDs, assocSelectionIDs.Length);
								// The sorted arrays are associated ones here, hence the negative
								// code. Every associated-side branch uses the negative of the
								// matching race-side code.
								reorderType = -7;
							}
							else
							{
								Array.Sort(assocProjBSP, assocSelectionIDs);
								CopyArray(assocProjBSP, ref rankOdds, assocProjBSP.Length);
								CopyArray(assocSelectionIDs, ref rankSelectionIDs, assocSelectionIDs.Length);
								reorderType = -6;
							}
						}
						else if (GlobalModule.RankWithLayOdds)
						{
							Array.Sort(assocLayOdds1, assocSelectionIDs);
							CopyArray(assocLayOdds1, ref rankOdds, assocLayOdds1.Length);
							CopyArray(assocSelectionIDs, ref rankSelectionIDs, assocSelectionIDs.Length);
							reorderType = -11;
						}
						else
						{
							Array.Sort(assocOdds1, assocSelectionIDs);
							CopyArray(assocOdds1, ref rankOdds, assocOdds1.Length);
							CopyArray(assocSelectionIDs, ref rankSelectionIDs, assocSelectionIDs.Length);
							reorderType = -1;
						}
					}
					else if (Criteria.Dogs.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
					{
						// Same BSP choice as above, but on the race's own prices.
						if (theRace.InPlayDelay > 0)
						{
							Array.Sort(raceActualBSP, raceSelectionIDs);
							CopyArray(raceActualBSP, ref rankOdds, raceActualBSP.Length);
							CopyArray(raceSelectionIDs, ref rankSelectionIDs, raceSelectionIDs.Length);
							reorderType = 7;
						}
						else
						{
							Array.Sort(raceProjBSP, raceSelectionIDs);
							CopyArray(raceProjBSP, ref rankOdds, raceProjBSP.Length);
							CopyArray(raceSelectionIDs, ref rankSelectionIDs, raceSelectionIDs.Length);
							reorderType = 6;
						}
					}
					else if (GlobalModule.RankWithLayOdds)
					{
						Array.Sort(raceLayOdds1, raceSelectionIDs);
						CopyArray(raceLayOdds1, ref rankOdds, raceLayOdds1.Length);
						CopyArray(raceSelectionIDs, ref rankSelectionIDs, raceSelectionIDs.Length);
						reorderType = 11;
					}
					else
					{
						Array.Sort(raceOdds1, raceSelectionIDs);
						CopyArray(raceOdds1, ref rankOdds, raceOdds1.Length);
						CopyArray(raceSelectionIDs, ref rankSelectionIDs, raceSelectionIDs.Length);
						reorderType = 1;
					}
				}
				else if (Criteria.Dogs.RankWithWinForPlace && nAssocRace >= 0)
				{
					// Any market that is not a win market can be ranked by the associated win
					// market's prices when RankWithWinForPlace is set.
					if (Criteria.Dogs.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
					{
						if (theRace.InPlayDelay > 0)
						{
							Array.Sort(assocActualBSP, assocSelectionIDs);
							CopyArray(assocActualBSP, ref rankOdds, assocActualBSP.Length);
							CopyArray(assocSelectionIDs, ref rankSelectionIDs, assocSelectionIDs.Length);
							reorderType = -7;
						}
						else
						{
							Array.Sort(assocProjBSP, assocSelectionIDs);
							CopyArray(assocProjBSP, ref rankOdds, assocProjBSP.Length);
							CopyArray(assocSelectionIDs, ref rankSelectionIDs, assocSelectionIDs.Length);
							reorderType = -6;
						}
					}
					else if (GlobalModule.RankWithLayOdds)
					{
						Array.Sort(assocLayOdds1, assocSelectionIDs);
						CopyArray(assocLayOdds1, ref rankOdds, assocLayOdds1.Length);
						CopyArray(assocSelectionIDs, ref rankSelectionIDs, assocSelectionIDs.Length);
						reorderType = -11;
					}
					else
					{
						Array.Sort(assocOdds1, assocSelectionIDs);
						CopyArray(assocOdds1, ref rankOdds, assocOdds1.Length);
						CopyArray(assocSelectionIDs, ref rankSelectionIDs, assocSelectionIDs.Length);
						reorderType = -1;
					}
				}
				else if (Criteria.Dogs.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
				{
					// Default BSP ranking on the race's own prices for non-win markets.
					if (theRace.InPlayDelay > 0)
					{
						Array.Sort(raceActualBSP, raceSelectionIDs);
						CopyArray(raceActualBSP, ref rankOdds, raceActualBSP.Length);
						CopyArray(raceSelectionIDs, ref rankSelectionIDs, raceSelectionIDs.Length);
						reorderType = 7;
					}
					else
					{
						Array.Sort(raceProjBSP, raceSelectionIDs);
						CopyArray(raceProjBSP, ref rankOdds, raceProjBSP.Length);
						CopyArray(raceSelectionIDs, ref rankSelectionIDs, raceSelectionIDs.Length);
						reorderType = 6;
					}
				}
				else if (GlobalModule.RankWithLayOdds)
				{
					// Lay-odds ranking is chosen by a global setting, not by Criteria.Dogs.
					Array.Sort(raceLayOdds1, raceSelectionIDs);
					CopyArray(raceLayOdds1, ref rankOdds, raceLayOdds1.Length);
					CopyArray(raceSelectionIDs, ref rankSelectionIDs, raceSelectionIDs.Length);
					reorderType = 11;
				}
				else
				{
					// Final fallback: rank on the first odds array for the bet type.
					Array.Sort(raceOdds1, raceSelectionIDs);
					CopyArray(raceOdds1, ref rankOdds, raceOdds1.Length);
					CopyArray(raceSelectionIDs, ref rankSelectionIDs, raceSelectionIDs.Length);
					reorderType = 1;
				}
				// The runner loop reads every array at index j next to rankSelectionIDs[j]. This
				// call must therefore leave all race and associated arrays, including names and
				// non-runner flags, in the ranked order.
				ReorderArraysIntoCorrectOrder(nRace, nAssocRace, reorderType, ref raceLiveOdds, ref raceSpareOdds, ref raceOdds1, ref raceOdds2, ref raceOdds3, ref raceBackOdds1, ref raceBackOdds2, ref raceBackOdds3, ref raceLayOdds1, ref raceLayOdds2, ref raceLayOdds3, ref raceRatios1, ref raceRatios2, ref raceRatios3, ref raceProjBSP, ref raceActualBSP, ref raceMatched, ref raceMatchedPct, ref raceSelectionIDs, ref raceOrderIndex, ref raceFCIndex, ref raceRatings, ref raceSelectionNames, ref assocOdds1, ref assocOdds2, ref assocOdds3, ref assocBackOdds1, ref assocBackOdds2, ref assocBackOdds3, ref assocLayOdds1, ref assocLayOdds2, ref assocLayOdds3, ref assocRatios1, ref assocRatios2, ref assocRatios3, ref assocProjBSP, ref assocActualBSP, ref assocMatched, ref assocMatchedPct, ref assocSelectionIDs, ref assocOrderIndex, ref assocFCIndex, ref assocRatings, ref assocSelectionNames, ref raceNonRunners, ref assocNonRunners, rankSelectionIDs, origRaceSelectionIDs, origAssocSelectionIDs);
				// Writes the reordered arrays to the debug log; this has no effect on selection.
				OutputReorderedDebugArrays(nRace, raceOdds1, raceProjBSP, raceActualBSP, raceLiveOdds, raceSpareOdds, raceMatched, raceSelectionIDs, raceOrderIndex, raceRatings, raceSelectionNames, assocOdds1, assocProjBSP, assocActualBSP, assocMatched, assocSelectionIDs, assocOrderIndex, assocRatings, assocSelectionNames, nAssocRace);
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: Odds to be used for ranking={Utils.OutputDArrayString(rankOdds)}");
				}
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: SelectionIDs to be used for ranking={Utils.OutputIArrayString(rankSelectionIDs)}");
				}
				// AllRunners overrides AllowJointFavs.
				allowJoint = Criteria.Dogs.AllowJointFavs;
				if (Criteria.Dogs.AllRunners)
				{
					allowJoint = true;
				}
				// One rank per entry in rankOdds, which has the race's market runner count even
				// when ranking came from the associated market.
				ranks = new int[rankOdds.Length];
				// Assigns ranks from the sorted odds. allowJoint decides whether equal prices
				// share a rank.
				SetRankingValueByOdds(allowJoint, rankOdds, ref ranks);
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: Ranking={Utils.OutputIArrayString(ranks)}");
				}
				// The reverse ranking is built from ranks plus the race's non-runner flags.
				// UpdateCurrentRank and the custom processor both read it.
				lastRanks = new int[ranks.Length];
				SetReverseRankingValue(ranks, raceNonRunners, allowJoint, ref lastRanks);
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: LastRanking={Utils.OutputIArrayString(lastRanks)}");
				}
			}
			else if (Criteria.Dogs.AutoSubType == 1)
			{
				// Original orders are saved here for the same reason as in the price branch.
				CopyArray(raceSelectionIDs, ref origRaceSelectionIDs, raceSelectionIDs.Length);
				CopyArray(assocSelectionIDs, ref origAssocSelectionIDs, assocSelectionIDs.Length);
				// Sorting names with the IDs orders runners by name. SetRankingValueByTrap then
				// derives ranks from the sorted names.
				Array.Sort(raceSelectionNames, raceSelectionIDs);
				CopyArray(raceSelectionIDs, ref rankSelectionIDs, raceSelectionIDs.Length);
				reorderType = 5;
				ReorderArraysIntoCorrectOrder(nRace, nAssocRace, reorderType, ref raceLiveOdds, ref raceSpareOdds, ref raceOdds1, ref raceOdds2, ref raceOdds3, ref raceBackOdds1, ref raceBackOdds2, ref raceBackOdds3, ref raceLayOdds1, ref raceLayOdds2, ref raceLayOdds3, ref raceRatios1, ref raceRatios2, ref raceRatios3, ref raceProjBSP, ref raceActualBSP, ref raceMatched, ref raceMatchedPct, ref raceSelectionIDs, ref raceOrderIndex, ref raceFCIndex, ref raceRatings, ref raceSelectionNames, ref assocOdds1, ref assocOdds2, ref assocOdds3, ref assocBackOdds1, ref assocBackOdds2, ref assocBackOdds3, ref assocLayOdds1, ref assocLayOdds2, ref assocLayOdds3, ref assocRatios1, ref assocRatios2, ref assocRatios3, ref assocProjBSP, ref assocActualBSP, ref assocMatched, ref assocMatchedPct, ref assocSelectionIDs, ref assocOrderIndex, ref assocFCIndex, ref assocRatings, ref assocSelectionNames, ref raceNonRunners, ref assocNonRunners, rankSelectionIDs, origRaceSelectionIDs, origAssocSelectionIDs);
				// rankOdds is copied after the reorder so it lines up with the trap order, even
				// though ranking does not use odds here.
				CopyArray(raceOdds1, ref rankOdds, raceOdds1.Length);
				OutputReorderedDebugArrays(nRace, raceOdds1, raceProjBSP, raceActualBSP, raceLiveOdds, raceSpareOdds, raceMatched, raceSelectionIDs, raceOrderIndex, raceRatings, raceSelectionNames, assocOdds1, assocProjBSP, assocActualBSP, assocMatched, assocSelectionIDs, assocOrderIndex, assocRatings, assocSelectionNames, nAssocRace);
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: Matched amounts to be used for ranking={Utils.OutputDArrayString(raceMatched)}");
				}
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: Odds to be used for ranking={Utils.OutputDArrayString(rankOdds)}");
				}
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: SelectionIDs to be used for ranking={Utils.OutputIArrayString(rankSelectionIDs)}");
				}
				allowJoint = Criteria.Dogs.AllowJointFavs;
				if (Criteria.Dogs.AllRunners)
				{
					allowJoint = true;
				}
				ranks = new int[raceSelectionNames.Length];
				// Ranks come from the names alone, so allowJoint has no effect on this ranking. It
				// still feeds SetReverseRankingValue.
				SetRankingValueByTrap(raceSelectionNames, ref ranks);
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: Ranking={Utils.OutputIArrayString(ranks)}");
				}
				lastRanks = new int[ranks.Length];
				SetReverseRankingValue(ranks, raceNonRunners, allowJoint, ref lastRanks);
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: LastRanking={Utils.OutputIArrayString(lastRanks)}");
				}
			}
			else
			{
				// Matched-amount ranking: the runner with the most money matched comes first.
				CopyArray(raceSelectionIDs, ref origRaceSelectionIDs, raceSelectionIDs.Length);
				CopyArray(assocSelectionIDs, ref origAssocSelectionIDs, assocSelectionIDs.Length);
				// Array.Sort orders ascending, and reversing both arrays gives descending order.
				// For example, matched {100, 300, 50} with IDs {A, B, C} sorts to {50, 100, 300} /
				// {C, A, B} and reverses to {300, 100, 50} / {B, A, C}.
				Array.Sort(raceMatched, raceSelectionIDs);
				Array.Reverse(raceMatched);
				Array.Reverse(raceSelectionIDs);
				CopyArray(raceSelectionIDs, ref rankSelectionIDs, raceSelectionIDs.Length);
				reorderType = 4;
				ReorderArraysIntoCorrectOrder(nRace, nAssocRace, reorderType, ref raceLiveOdds, ref raceSpareOdds, ref raceOdds1, ref raceOdds2, ref raceOdds3, ref raceBackOdds1, ref raceBackOdds2, ref raceBackOdds3, ref raceLayOdds1, ref raceLayOdds2, ref raceLayOdds3, ref raceRatios1, ref raceRatios2, ref raceRatios3, ref raceProjBSP, ref raceActualBSP, ref raceMatched, ref raceMatchedPct, ref raceSelectionIDs, ref raceOrderIndex, ref raceFCIndex, ref raceRatings, ref raceSelectionNames, ref assocOdds1, ref assocOdds2, ref assocOdds3, ref assocBackOdds1, ref assocBackOdds2, ref assocBackOdds3, ref assocLayOdds1, ref assocLayOdds2, ref assocLayOdds3, ref assocRatios1, ref assocRatios2, ref assocRatios3, ref assocProjBSP, ref assocActualBSP, ref assocMatched, ref assocMatchedPct, ref assocSelectionIDs, ref assocOrderIndex, ref assocFCIndex, ref assocRatings, ref assocSelectionNames, ref raceNonRunners, ref assocNonRunners, rankSelectionIDs, origRaceSelectionIDs, origAssocSelectionIDs);
				// Odds are copied after the reorder so rankOdds stays aligned with the
				// matched-amount order for the custom processor.
				CopyArray(raceOdds1, ref rankOdds, raceOdds1.Length);
				OutputReorderedDebugArrays(nRace, raceOdds1, raceProjBSP, raceActualBSP, raceLiveOdds, raceSpareOdds, raceMatched, raceSelectionIDs, raceOrderIndex, raceRatings, raceSelectionNames, assocOdds1, assocProjBSP, assocActualBSP, assocMatched, assocSelectionIDs, assocOrderIndex, assocRatings, assocSelectionNames, nAssocRace);
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: Matched amounts to be used for ranking={Utils.OutputDArrayString(raceMatched)}");
				}
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: Odds to be used for ranking={Utils.OutputDArrayString(rankOdds)}");
				}
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: SelectionIDs to be used for ranking={Utils.OutputIArrayString(rankSelectionIDs)}");
				}
				allowJoint = Criteria.Dogs.AllowJointFavs;
				if (Criteria.Dogs.AllRunners)
				{
					allowJoint = true;
				}
				ranks = new int[raceMatched.Length];
				// Ranks follow the descending matched amounts, with ties shared when allowJoint is
				// true.
				SetRankingValueByMatchedAmount(allowJoint, raceMatched, ref ranks);
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: Ranking={Utils.OutputIArrayString(ranks)}");
				}
				lastRanks = new int[ranks.Length];
				SetReverseRankingValue(ranks, raceNonRunners, allowJoint, ref lastRanks);
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: LastRanking={Utils.OutputIArrayString(lastRanks)}");
				}
			}
			// In a win market the race arrays are the win side and the associated arrays are the
			// place side.
			if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 1)
			{
				// Live odds always come from the race itself, whichever side it is.
				CopyArray(raceLiveOdds, ref liveOdds, raceLiveOdds.Length);
				CopyArray(raceProjBSP, ref projBSPWinOdds, raceProjBSP.Length);
				CopyArray(raceActualBSP, ref actualBSPWinOdds, raceActualBSP.Length);
				CopyArray(raceRatings, ref ratings, raceRatings.Length);
				CopyArray(raceOdds1, ref winOdds1, raceOdds1.Length);
				CopyArray(raceOdds2, ref winOdds2, raceOdds2.Length);
				CopyArray(raceOdds3, ref winOdds3, raceOdds3.Length);
				CopyArray(raceRatios1, ref winRatios1, raceRatios1.Length);
				CopyArray(raceRatios2, ref winRatios2, raceRatios2.Length);
				CopyArray(raceRatios3, ref winRatios3, raceRatios3.Length);
				CopyArray(raceMatched, ref winMatched, raceMatched.Length);
				CopyArray(raceMatchedPct, ref winMatchedPct, raceMatchedPct.Length);
				CopyArray(assocProjBSP, ref projBSPPlaceOdds, assocProjBSP.Length);
				CopyArray(assocActualBSP, ref actualBSPPlaceOdds, assocActualBSP.Length);
				CopyArray(assocOdds1, ref placeOdds1, assocOdds1.Length);
				CopyArray(assocOdds2, ref placeOdds2, assocOdds2.Length);
				CopyArray(assocOdds3, ref placeOdds3, assocOdds3.Length);
				CopyArray(assocRatios1, ref placeRatios1, assocRatios1.Length);
				CopyArray(assocRatios2, ref placeRatios2, assocRatios2.Length);
				CopyArray(assocRatios3, ref placeRatios3, assocRatios3.Length);
				CopyArray(assocMatched, ref placeMatched, assocMatched.Length);
				CopyArray(assocMatchedPct, ref placeMatchedPct, assocMatchedPct.Length);
			}
			else
			{
				// In any other market the roles swap: the associated market supplies the win side
				// and the race supplies the place side, including the ratings copied into ratings.
				CopyArray(raceLiveOdds, ref liveOdds, raceLiveOdds.Length);
				CopyArray(assocProjBSP, ref projBSPWinOdds, assocProjBSP.Length);
				CopyArray(assocActualBSP, ref actualBSPWinOdds, assocActualBSP.Length);
				CopyArray(assocRatings, ref ratings, assocRatings.Length);
				CopyArray(assocOdds1, ref winOdds1, assocOdds1.Length);
				CopyArray(assocOdds2, ref winOdds2, assocOdds2.Length);
				CopyArray(assocOdds3, ref winOdds3, assocOdds3.Length);
				CopyArray(assocRatios1, ref winRatios1, assocRatios1.Length);
				CopyArray(assocRatios2, ref winRatios2, assocRatios2.Length);
				CopyArray(assocRatios3, ref winRatios3, assocRatios3.Length);
				CopyArray(assocMatched, ref winMatched, assocMatched.Length);
				CopyArray(assocMatchedPct, ref winMatchedPct, assocMatchedPct.Length);
				CopyArray(raceProjBSP, ref projBSPPlaceOdds, raceProjBSP.Length);
				CopyArray(raceActualBSP, ref actualBSPPlaceOdds, raceActualBSP.Length);
				CopyArray(raceOdds1, ref placeOdds1, raceOdds1.Length);
				CopyArray(raceOdds2, ref placeOdds2, raceOdds2.Length);
				CopyArray(raceOdds3, ref placeOdds3, raceOdds3.Length);
				CopyArray(raceRatios1, ref placeRatios1, raceRatios1.Length);
				CopyArray(raceRatios2, ref placeRatios2, raceRatios2.Length);
				CopyArray(raceRatios3, ref placeRatios3, raceRatios3.Length);
				CopyArray(raceMatched, ref placeMatched, raceMatched.Length);
				CopyArray(raceMatchedPct, ref placeMatchedPct, raceMatchedPct.Length);
			}
			// The current ranks are stored on the race before validation, so they are recorded
			// even if the check below rejects them.
			UpdateCurrentRank(theRace, raceSelectionIDs, ranks, lastRanks);
			// If the ranks fail AreRankingsValid, no runner is evaluated.
			if (!AreRankingsValid(ranks))
			{
				theRace.Commentary = "Invalid rankings";
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
				}
				return;
			}
			// BSP with any win/place cross option needs prices from both markets. In-play bets
			// wait for actual BSP; otherwise projected BSP is awaited.
			if ((Criteria.Dogs.RankWithWinForPlace || Criteria.Dogs.RankWithPlaceForWin || Criteria.Dogs.WinForPlace || Criteria.Dogs.PlaceForWin) && (Criteria.Dogs.RankWithBSPOdds || Criteria.Dogs.BetWithBSPOdds))
			{
				if (Criteria.Dogs.AllowInPlayBets)
				{
					if (!HasGotValidOdds(raceActualBSP) || !HasGotValidOdds(assocActualBSP))
					{
						theRace.Commentary = "Waiting for Win and Place BSP odds to be published";
						if (Parameters.LogDebug)
						{
							Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
						}
						return;
					}
				}
				else if (!HasGotValidOdds(raceProjBSP) || !HasGotValidOdds(assocProjBSP))
				{
					theRace.Commentary = "Waiting for projected Win and Place BSP odds to be published";
					if (Parameters.LogDebug)
					{
						Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
					}
					return;
				}
			}
			// SelectionType 1 limits the clear-favourite check by TopRankValue; any other type
			// uses WithinTopX.
			if (Criteria.Dogs.ClearFavs)
			{
				if (Criteria.Dogs.SelectionType == 1)
				{
					if (!GetClearFavs(nRace, ranks, Criteria.Dogs.TopRankValue))
					{
						theRace.Commentary = $"Check for clear favourites failed - Limit:{Criteria.Dogs.TopRankValue}";
						if (Parameters.LogDebug)
						{
							Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
						}
						return;
					}
				}
				else if (!GetClearFavs(nRace, ranks, Criteria.Dogs.WithinTopX))
				{
					theRace.Commentary = $"Check for clear favourites failed - Limit: {Criteria.Dogs.WithinTopX}";
					if (Parameters.LogDebug)
					{
						Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
					}
					return;
				}
			}
			// GetOddsForChecking fills checkOdds, the Betfair odds arrays, the extra odds and the
			// ratios by reference from the chosen price source.
			if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == 1)
			{
				GetOddsForChecking(nRace, theRace, Criteria.Dogs.UseOdds, Criteria.Dogs.BetWithLiveOdds, Criteria.Dogs.PlaceForWin, Criteria.Dogs.WinForPlace, Criteria.Dogs.BetWithBSPOdds, raceLiveOdds, raceOdds1, raceOdds2, raceOdds3, assocOdds1, assocOdds2, assocOdds3, raceProjBSP, assocProjBSP, raceActualBSP, assocActualBSP, raceRatios1, raceRatios2, raceRatios3, assocRatios1, assocRatios2, assocRatios3, ref checkOdds, ref bfOdds1, ref bfOdds2, ref bfOdds3, ref extraCheckOdds, ref ratios1, ref ratios2, ref ratios3);
				// Matched amounts, percentages and order indexes are always taken from the race
				// itself, never from the associated market.
				CopyArray(raceMatched, ref matchedAmounts, raceMatched.Length);
				CopyArray(raceMatchedPct, ref matchedPercentages, raceMatched.Length);
				CopyArray(raceOrderIndex, ref bfIndex, raceOrderIndex.Length);
			}
			else
			{
				// For non-win markets the race and associated arguments are passed in swapped
				// positions, so the call's win parameters receive the associated market's arrays.
				GetOddsForChecking(nRace, theRace, Criteria.Dogs.UseOdds, Criteria.Dogs.BetWithLiveOdds, Criteria.Dogs.PlaceForWin, Criteria.Dogs.WinForPlace, Criteria.Dogs.BetWithBSPOdds, raceLiveOdds, assocOdds1, assocOdds2, assocOdds3, raceOdds1, raceOdds2, raceOdds3, assocProjBSP, raceProjBSP, assocActualBSP, raceActualBSP, assocRatios1, assocRatios2, assocRatios3, raceRatios1, raceRatios2, raceRatios3, ref checkOdds, ref bfOdds1, ref bfOdds2, ref bfOdds3, ref extraCheckOdds, ref ratios1, ref ratios2, ref ratios3);
				CopyArray(raceMatched, ref matchedAmounts, raceMatched.Length);
				CopyArray(raceMatchedPct, ref matchedPercentages, raceMatched.Length);
				CopyArray(raceOrderIndex, ref bfIndex, raceOrderIndex.Length);
			}
			// These checks apply only once an in-play-capable BSP market has a positive in-play
			// delay and in-play bets are allowed.
			if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay > 0 && Criteria.Dogs.AllowInPlayBets)
			{
				// BSP betting, or a requirement for BSP from both markets, needs confirmed actual
				// BSP. Success sets ProcessedActualBSP, and the guards near the top then stop this
				// race from being processed again.
				if (Criteria.Dogs.BetWithBSPOdds || RequireBSPFromBothMarkets(nRace, theRace))
				{
					// The associated market's BSP is also required for each-way bets or when
					// RequireBSPFromBothMarkets says so.
					if (!ActualBSPPricesExist(raceActualBSP) || ((Criteria.Dogs.EWBet || RequireBSPFromBothMarkets(nRace, theRace)) && !ActualBSPPricesExist(assocActualBSP)))
					{
						theRace.Commentary = "Confirmed BSP prices not received";
						if (Parameters.LogDebug)
						{
							Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
						}
						return;
					}
					// Win-for-place or place-for-win needs actual BSP on both markets, whatever
					// the bet type.
					if ((Criteria.Dogs.WinForPlace || Criteria.Dogs.PlaceForWin) && (!ActualBSPPricesExist(raceActualBSP) || !ActualBSPPricesExist(assocActualBSP)))
					{
						theRace.Commentary = "Confirmed BSP prices not received";
						if (Parameters.LogDebug)
						{
							Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
						}
						return;
					}
					theRace.ProcessedActualBSP = true;
				}
				else if (Criteria.Dogs.BetWithLiveOdds)
				{
					// If live prices are missing and FallbackToBetfairOdds is set, processing
					// continues on Betfair odds. ProcessedLivePrices stays false in that case, so
					// the race can be tried again on a later call.
					if (!ActualLivePricesExist(liveOdds))
					{
						if (GlobalModule.FallbackToBetfairOdds)
						{
							theRace.Commentary = "Trackside prices not received - falling back to Betfair odds";
							if (Parameters.LogDebug)
							{
								Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
							}
						}
						else
						{
							theRace.Commentary = "Trackside prices not received";
							if (Parameters.LogDebug)
							{
								Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
							}
							return;
						}
					}
					else
					{
						theRace.ProcessedLivePrices = true;
					}
				}
				else if (!ActualPricesExist(nRace, false))
				{
					// Without BSP or live odds, in-play processing needs the current Betfair
					// prices.
					theRace.Commentary = "Current market prices not available";
					if (Parameters.LogDebug)
					{
						Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
					}
					return;
				}
			}
			// If the Ranges tab check fails, the method ends with empty out strings and no runner
			// commentary updated.
			if (!CheckDogRanges(ranks, checkOdds))
			{
				theRace.Commentary = "The race did not meet the criteria specified on the Ranges tab";
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Commentary}");
				}
			}
			else
			{
				// The race commentary is cleared before the loop so only per-runner commentary
				// remains, unless there are no odds to check.
				theRace.Commentary = string.Empty;
				if (checkOdds.Length == 0)
				{
					theRace.Commentary = "No odds to process!";
				}
				// Walks the runners in ranked order. Each array indexed by j (ranks, checkOdds,
				// winOdds1 and the rest) is assumed to be aligned with rankSelectionIDs.
				for (int j = 0; j < rankSelectionIDs.Length; j++)
				{
					// This lookup only supplies the display name from the global race. A failed
					// lookup is logged but does not stop the runner being evaluated.
					int globalRunnerIndex = Utils.GetRunnerIndexByID(nRace, rankSelectionIDs[j]);
					if (globalRunnerIndex >= 0)
					{
						selectionName = GlobalModule.TodaysBetfairRaces[nRace].Runners[globalRunnerIndex].Name;
					}
					else
					{
						if (Parameters.LogDebug)
						{
							Utils.LogDebug(DebugLog, $"{nRace}: Failed to find runner index for selection {rankSelectionIDs[j]}");
						}
						// GetRunnerIndexByID reports -2 when the global runner list is null and -1
						// when the ID is not in it.
						if (globalRunnerIndex == -2)
						{
							Utils.LogDebug(DebugLog, $"{nRace}: Global race runners was null");
						}
						if (globalRunnerIndex == -1)
						{
							Utils.LogDebug(DebugLog, $"{nRace}: Global race runners contained {GlobalModule.TodaysBetfairRaces[nRace].Runners.Length} entries");
						}
					}
					bool isSelection = true;
					bool conditionalSelection = false;
					// This index points into theRace.Runners, the monitored copy where commentary,
					// odds and overrides are held. It is separate from the global index above.
					int runnerIndex = GetRunnerIndex3ByID(theRace, rankSelectionIDs[j]);
					if (runnerIndex >= 0)
					{
						// With both override switches on, a runner's ConditionalSelection ranking
						// lets it qualify by rank alone, even when it is not in SelectedRunners.
						if (GlobalModule.EnableOverrides && GlobalModule.EnableAdvOverrides && theRace.Runners[runnerIndex].ConditionalSelection != null && theRace.Runners[runnerIndex].ConditionalSelection.Trim() != string.Empty)
						{
							string conditionalRanking = GetAllowableRanking(theRace.Runners[runnerIndex].ConditionalSelection.Trim());
							if (!Utils.IsBlank(conditionalRanking) && IsAllowableRanking(ranks[j], conditionalRanking))
							{
								conditionalSelection = true;
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, $"{nRace} - Conditional selection found : {theRace.Runners[runnerIndex].Name}");
								}
							}
						}
						// A runner is evaluated only if it is in SelectedRunners or passed the
						// conditional check. A null SelectedRunners list rejects every
						// non-conditional runner.
						if (!conditionalSelection && (theRace.SelectedRunners == null || theRace.SelectedRunners.IndexOf(rankSelectionIDs[j]) == -1))
						{
							isSelection = false;
							theRace.Runners[runnerIndex].Commentary = $"{selectionName} - not selected for processing";
							if (Parameters.LogDebug)
							{
								Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
							}
						}
						// Once the count of attempted bets, in-flight bets, or selections already
						// added here reaches StopAfterXBets, the whole method returns. Selections
						// gathered so far remain in the out strings.
						if (isSelection && Criteria.Dogs.StopAfterXBets > 0 && ((theRace.AttemptedBets != null && theRace.AttemptedBets.Count >= Criteria.Dogs.StopAfterXBets) || (theRace.ProcessingIDs != null && theRace.ProcessingIDs.Count >= Criteria.Dogs.StopAfterXBets) || GetSelectionCount(backSelectionIDs) >= Criteria.Dogs.StopAfterXBets || GetSelectionCount(laySelectionIDs) >= Criteria.Dogs.StopAfterXBets))
						{
							string stopMessage = $"Stop after {Criteria.Dogs.StopAfterXBets} set and count already reached. Processing cut-short";
							if (Parameters.LogDebug && theRace.CommentaryChanged)
							{
								Utils.LogDebug(DebugLog, $"{nRace}: {stopMessage}");
							}
							return;
						}
						// A runner with a bet already in flight or attempted is skipped. The log
						// repeats its existing commentary, which is not changed here.
						if (isSelection && theRace.ProcessingIDs != null && theRace.ProcessingIDs.Contains(rankSelectionIDs[j]))
						{
							isSelection = false;
							if (Parameters.LogDebug)
							{
								Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
							}
						}
						if (isSelection && theRace.AttemptedBets != null && theRace.AttemptedBets.Contains(rankSelectionIDs[j]))
						{
							isSelection = false;
							if (Parameters.LogDebug)
							{
								Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
							}
						}
						// Per-runner minimum and maximum field sizes replace the criteria values
						// only when overrides are on and the override is above 0.
						int minRunners = Criteria.Dogs.MinRunners;
						int maxRunners = Criteria.Dogs.MaxRunners;
						if (isSelection && GlobalModule.EnableOverrides)
						{
							if (theRace.Runners[runnerIndex].MinRunners > 0)
							{
								minRunners = theRace.Runners[runnerIndex].MinRunners;
							}
							if (theRace.Runners[runnerIndex].MaxRunners > 0)
							{
								maxRunners = theRace.Runners[runnerIndex].MaxRunners;
							}
						}
						// The field size used is the market's NumberOfRunners. For example, 5
						// runners with limits 6-8 rejects the runner.
						if (isSelection && (GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners < minRunners || GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners > maxRunners))
						{
							isSelection = false;
							theRace.Runners[runnerIndex].Commentary = $"The number of runners ({GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners}) was outside the specified range: {minRunners}-{maxRunners}";
							if (Parameters.LogDebug)
							{
								Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
							}
						}
						// Rating limits apply only when the ratings box is ticked, and a limit of
						// 0 disables that side.
						if (isSelection && chkDogUseRatings.Checked && ((Criteria.Dogs.MinRating > 0 && theRace.Runners[runnerIndex].Rating < Criteria.Dogs.MinRating) || (Criteria.Dogs.MaxRating > 0 && theRace.Runners[runnerIndex].Rating > Criteria.Dogs.MaxRating)))
						{
							isSelection = false;
							theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Invalid rating ({theRace.Runners[runnerIndex].Rating}";
							if (Parameters.LogDebug)
							{
								Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
							}
						}
						// An advanced Rank override replaces the allowable ranking list. If
						// GetAllowableRanking returns an empty string, the criteria list is used
						// again.
						string allowableRanking = Criteria.Dogs.AllowableRanking;
						if (isSelection && GlobalModule.EnableOverrides && GlobalModule.EnableAdvOverrides && theRace.Runners[runnerIndex].Rank != null && theRace.Runners[runnerIndex].Rank.Trim() != string.Empty)
						{
							allowableRanking = GetAllowableRanking(theRace.Runners[runnerIndex].Rank.Trim());
							if (allowableRanking == "")
							{
								allowableRanking = Criteria.Dogs.AllowableRanking;
							}
						}
						// ranks[j] is the runner's rank from the ranking step. For example, rank 3
						// against an allowable list that leaves out 3 rejects it.
						if (isSelection && !IsAllowableRanking(ranks[j], allowableRanking))
						{
							isSelection = false;
							theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Rank {ranks[j]} not allowable. Allowable Rankings: {allowableRanking}";
							if (Parameters.LogDebug)
							{
								Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
							}
						}
						// A per-runner UseOdds override applies only for SelectionType 0. A value
						// of 0 means no override, and -1 forces mode 0, which the criteria value
						// could not be overridden to otherwise.
						int useOdds = Criteria.Dogs.UseOdds;
						if (GlobalModule.EnableOverrides && Criteria.Dogs.SelectionType == 0 && theRace.Runners[runnerIndex].UseOdds != 0)
						{
							useOdds = theRace.Runners[runnerIndex].UseOdds;
							if (theRace.Runners[runnerIndex].UseOdds == -1)
							{
								useOdds = 0;
							}
						}
						// Win placement odds are worked out for every runner reaching this point,
						// even one already rejected. Modes 0 and 7 use BSP (actual once in play,
						// projected before) when betting with BSP, and otherwise the first odds
						// array.
						if (useOdds == 0 || useOdds == 7)
						{
							if (Criteria.Dogs.BetWithBSPOdds)
							{
								if (theRace.InPlayDelay > 0)
								{
									theRace.Runners[runnerIndex].BetPlacementOddsWin = Math.Round(actualBSPWinOdds[j], 2);
								}
								else
								{
									theRace.Runners[runnerIndex].BetPlacementOddsWin = Math.Round(projBSPWinOdds[j], 2);
								}
							}
							else
							{
								theRace.Runners[runnerIndex].BetPlacementOddsWin = Math.Round(winOdds1[j], 2);
							}
						}
						// Modes 1 to 3 pick the first, second or third Betfair odds array
						// directly.
						if (useOdds == 1)
						{
							theRace.Runners[runnerIndex].BetPlacementOddsWin = Math.Round(winOdds1[j], 2);
						}
						if (useOdds == 2)
						{
							theRace.Runners[runnerIndex].BetPlacementOddsWin = Math.Round(winOdds2[j], 2);
						}
						if (useOdds == 3)
						{
							theRace.Runners[runnerIndex].BetPlacementOddsWin = Math.Round(winOdds3[j], 2);
						}
						// Mode 4 uses an advanced per-runner exact price only when it lies between
						// 1.01 and 1000. Otherwise it uses Criteria.Dogs.BetOdds. UseBestForExact
						// places at the best available odds but still records the exact price.
						if (useOdds == 4)
						{
							double exactOdds = theRace.Runners[runnerIndex].ExactOdds;
							if (GlobalModule.EnableOverrides && GlobalModule.EnableAdvOverrides && exactOdds >= 1.01 && exactOdds <= 1000.0)
							{
								theRace.Runners[runnerIndex].BetPlacementOddsWin = (Criteria.UseBestForExact ? Math.Round(winOdds1[j], 2) : Math.Round(exactOdds, 2));
								theRace.Runners[runnerIndex].BetPlacementExactOddsWin = Math.Round(exactOdds, 2);
							}
							else
							{
								theRace.Runners[runnerIndex].BetPlacementOddsWin = (Criteria.UseBestForExact ? Math.Round(winOdds1[j], 2) : Math.Round(Criteria.Dogs.BetOdds, 2));
								theRace.Runners[runnerIndex].BetPlacementExactOddsWin = Math.Round(Criteria.Dogs.BetOdds, 2);
							}
						}
						// Mode 5 moves the first odds by the "sure" ticks or percentage through
						// GetSureOdds. Mode 6 does the same with the profit settings through
						// GetProfitOdds.
						if (useOdds == 5)
						{
							theRace.Runners[runnerIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(winOdds1[j], Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
						}
						if (useOdds == 6)
						{
							theRace.Runners[runnerIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(winOdds1[j], Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
						}
						// Modes 8 and 9 apply the same sure or profit adjustment, but starting
						// from the BSP price when betting with BSP.
						if (useOdds == 8)
						{
							if (Criteria.Dogs.BetWithBSPOdds)
							{
								if (theRace.InPlayDelay > 0)
								{
									theRace.Runners[runnerIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(actualBSPWinOdds[j], Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
								}
								else
								{
									theRace.Runners[runnerIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(projBSPWinOdds[j], Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
								}
							}
							else
							{
								theRace.Runners[runnerIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(winOdds1[j], Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
							}
						}
						if (useOdds == 9)
						{
							if (Criteria.Dogs.BetWithBSPOdds)
							{
								if (theRace.InPlayDelay > 0)
								{
									theRace.Runners[runnerIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(actualBSPWinOdds[j], Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
								}
								else
								{
									theRace.Runners[runnerIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(projBSPWinOdds[j], Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
								}
							}
							else
							{
								theRace.Runners[runnerIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(winOdds1[j], Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
							}
						}
						// The place arrays can be shorter than the ranked list when the associated
						// market has fewer runners. Place odds then default to 0.0 and the
						// mismatch is logged.
						if (j >= placeOdds1.Length)
						{
							theRace.Runners[runnerIndex].BetPlacementOddsPlace = 0.0;
							if (Parameters.LogDebug)
							{
								Utils.LogDebug(DebugLog, $"{nRace}: Incompatible runner count (win/place) [{j} :{winOdds1.Length}/{placeOdds1.Length}]");
							}
						}
						else
						{
							// The place odds follow the same mode rules as the win odds, using the
							// place-side arrays at the same index j.
							if (useOdds == 0 || useOdds == 7)
							{
								if (Criteria.Dogs.BetWithBSPOdds)
								{
									if (theRace.InPlayDelay > 0)
									{
										theRace.Runners[runnerIndex].BetPlacementOddsPlace = Math.Round(actualBSPPlaceOdds[j], 2);
									}
									else
									{
										theRace.Runners[runnerIndex].BetPlacementOddsPlace = Math.Round(projBSPPlaceOdds[j], 2);
									}
								}
								else
								{
									theRace.Runners[runnerIndex].BetPlacementOddsPlace = Math.Round(placeOdds1[j], 2);
								}
							}
							if (useOdds == 1)
							{
								theRace.Runners[runnerIndex].BetPlacementOddsPlace = Math.Round(placeOdds1[j], 2);
							}
							if (useOdds == 2)
							{
								theRace.Runners[runnerIndex].BetPlacementOddsPlace = Math.Round(placeOdds2[j], 2);
							}
							if (useOdds == 3)
							{
								theRace.Runners[runnerIndex].BetPlacementOddsPlace = Math.Round(placeOdds3[j], 2);
							}
							if (useOdds == 4)
							{
								double exactPlaceOdds = theRace.Runners[runnerIndex].ExactOdds;
								if (GlobalModule.EnableOverrides && GlobalModule.EnableAdvOverrides && exactPlaceOdds >= 1.01 && exactPlaceOdds <= 1000.0)
								{
									theRace.Runners[runnerIndex].BetPlacementOddsPlace = (Criteria.UseBestForExact ? Math.Round(placeOdds1[j], 2) : Math.Round(exactPlaceOdds, 2));
									theRace.Runners[runnerIndex].BetPlacementExactOddsPlace = Math.Round(exactPlaceOdds, 2);
								}
								else
								{
									theRace.Runners[runnerIndex].BetPlacementOddsPlace = (Criteria.UseBestForExact ? Math.Round(placeOdds1[j], 2) : Math.Round(Criteria.Dogs.BetOdds, 2));
									theRace.Runners[runnerIndex].BetPlacementExactOddsPlace = Math.Round(Criteria.Dogs.BetOdds, 2);
								}
							}
							if (useOdds == 5)
							{
								theRace.Runners[runnerIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(placeOdds1[j], Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
							}
							if (useOdds == 6)
							{
								theRace.Runners[runnerIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(placeOdds1[j], Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
							}
							if (useOdds == 8)
							{
								if (Criteria.Dogs.BetWithBSPOdds)
								{
									if (theRace.InPlayDelay > 0)
									{
										theRace.Runners[runnerIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(actualBSPPlaceOdds[j], Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
									}
									else
									{
										theRace.Runners[runnerIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(projBSPPlaceOdds[j], Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
									}
								}
								else
								{
									theRace.Runners[runnerIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(placeOdds1[j], Criteria.Dogs.SureTicks, Criteria.Dogs.SurePct, Criteria.Dogs.AdjustSureOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
								}
							}
							if (useOdds == 9)
							{
								if (Criteria.Dogs.BetWithBSPOdds)
								{
									if (theRace.InPlayDelay > 0)
									{
										theRace.Runners[runnerIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(actualBSPPlaceOdds[j], Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
									}
									else
									{
										theRace.Runners[runnerIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(projBSPPlaceOdds[j], Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
									}
								}
								else
								{
									theRace.Runners[runnerIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(placeOdds1[j], Criteria.Dogs.ProfitTicks, Criteria.Dogs.ProfitPct, Criteria.Dogs.AdjustProfitOdds, Parameters.BetType, Criteria.Dogs.ReversePrices), 2);
								}
							}
						}
						// Mode 0 skips this check. Any other mode rejects a runner whose placement
						// odds for the monitored market type (1 = win, 2 = place) exceed 1000.
						if (isSelection && useOdds != 0)
						{
							if ((theRace.MarketType == 1 && theRace.Runners[runnerIndex].BetPlacementOddsWin > 1000.0) || (theRace.MarketType == 2 && theRace.Runners[runnerIndex].BetPlacementOddsPlace > 1000.0))
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName} - No valid odds available for bet placement";
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
								}
							}
						}
						// Per-runner win odds limits are checked only with both override switches
						// on and a best win price of at least 1.01. A limit of 0 is ignored.
						if (isSelection && GlobalModule.EnableOverrides && GlobalModule.EnableAdvOverrides && winOdds1[j] >= 1.01)
						{
							// Limits are rounded to two places with midpoint away from zero. For
							// example, a minimum of 2.125 becomes 2.13, so win odds of 2.12 are
							// rejected.
							if (theRace.Runners[runnerIndex].MinWinOdds > 0.0 && winOdds1[j] < Math.Round(theRace.Runners[runnerIndex].MinWinOdds, 2, MidpointRounding.AwayFromZero))
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Win odds ({winOdds1[j]:F2}) less than min ({Math.Round(theRace.Runners[runnerIndex].MinWinOdds, 2, MidpointRounding.AwayFromZero):F2})";
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
								}
							}
							if (theRace.Runners[runnerIndex].MaxWinOdds > 0.0 && winOdds1[j] > Math.Round(theRace.Runners[runnerIndex].MaxWinOdds, 2, MidpointRounding.AwayFromZero))
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Win odds ({winOdds1[j]:F2}) greater than max ({Math.Round(theRace.Runners[runnerIndex].MaxWinOdds, 2, MidpointRounding.AwayFromZero):F2})";
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
								}
							}
						}
						// The place limits also require j to be within the place arrays, because
						// they may be shorter.
						if (isSelection && GlobalModule.EnableOverrides && GlobalModule.EnableAdvOverrides && j < placeOdds1.Length && placeOdds1[j] >= 1.01)
						{
							if (theRace.Runners[runnerIndex].MinPlaceOdds > 0.0 && placeOdds1[j] < Math.Round(theRace.Runners[runnerIndex].MinPlaceOdds, 2, MidpointRounding.AwayFromZero))
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Place odds ({placeOdds1[j]:F2}) less than min ({Math.Round(theRace.Runners[runnerIndex].MinPlaceOdds, 2, MidpointRounding.AwayFromZero):F2})";
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
								}
							}
							if (theRace.Runners[runnerIndex].MaxPlaceOdds > 0.0 && placeOdds1[j] > Math.Round(theRace.Runners[runnerIndex].MaxPlaceOdds, 2, MidpointRounding.AwayFromZero))
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Place odds ({placeOdds1[j]:F2}) greater than max ({Math.Round(theRace.Runners[runnerIndex].MaxPlaceOdds, 2, MidpointRounding.AwayFromZero):F2})";
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
								}
							}
						}
						// The odds window defaults to the criteria min and max. When overrides are
						// on, a runner's own min or max above 0 replaces it.
						if (isSelection)
						{
							double minOdds = Math.Round(Criteria.Dogs.MinOdds, 2, MidpointRounding.AwayFromZero);
							double maxOdds = Math.Round(Criteria.Dogs.MaxOdds, 2, MidpointRounding.AwayFromZero);
							if (GlobalModule.EnableOverrides)
							{
								if (theRace.Runners[runnerIndex].MinOdds > 0.0)
								{
									minOdds = Math.Round(theRace.Runners[runnerIndex].MinOdds, 2, MidpointRounding.AwayFromZero);
								}
								if (theRace.Runners[runnerIndex].MaxOdds > 0.0)
								{
									maxOdds = Math.Round(theRace.Runners[runnerIndex].MaxOdds, 2, MidpointRounding.AwayFromZero);
								}
							}
							// The checked price is stored on the runner before the range test, so
							// it can be seen even when the runner fails.
							theRace.Runners[runnerIndex].CheckedOdds = Math.Round(checkOdds[j], 2);
							// Both branches apply the same min/max test on checkOdds, and
							// BypassOdds turns it off in both. They differ in the live flag passed
							// to OddsRangeCommentary and in the limits shown in the message.
							if (Criteria.Dogs.BetWithLiveOdds)
							{
								if (Criteria.Dogs.BypassOdds && Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, $"{nRace} - Bypassing odds check");
								}
								if (!Criteria.Dogs.BypassOdds && (Math.Round(checkOdds[j], 2, MidpointRounding.AwayFromZero) < minOdds || Math.Round(checkOdds[j], 2, MidpointRounding.AwayFromZero) > maxOdds))
								{
									isSelection = false;
									theRace.Runners[runnerIndex].Commentary = $"{selectionName} - {OddsRangeCommentary(checkOdds[j], minOdds, maxOdds, true)}";
									if (Parameters.LogDebug)
									{
										Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
									}
								}
							}
							else
							{
								if (Criteria.Dogs.BypassOdds && Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, $"{nRace} - Bypassing odds check");
								}
								if (!Criteria.Dogs.BypassOdds && (Math.Round(checkOdds[j], 2, MidpointRounding.AwayFromZero) < minOdds || Math.Round(checkOdds[j], 2, MidpointRounding.AwayFromZero) > maxOdds))
								{
									isSelection = false;
									theRace.Runners[runnerIndex].Commentary = $"{selectionName} - {OddsRangeCommentary(checkOdds[j], Math.Round(Criteria.Dogs.MinOdds, 2, MidpointRounding.AwayFromZero), Math.Round(Criteria.Dogs.MaxOdds, 2, MidpointRounding.AwayFromZero), false)}";
									if (Parameters.LogDebug)
									{
										Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
									}
								}
							}
						}
						// Skipped when betting with live odds. GetOddsRatio picks one of the three
						// ratio arrays according to useOdds.
						if (isSelection && Criteria.Dogs.MaxOddsRatio > 0.0 && !Criteria.Dogs.BetWithLiveOdds)
						{
							double oddsRatio = GetOddsRatio(useOdds, j, ratios1, ratios2, ratios3);
							if (oddsRatio > Criteria.Dogs.MaxOddsRatio)
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Odds ratio ({oddsRatio:F2}) exceeded maximum ({Criteria.Dogs.MaxOddsRatio:F2})";
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
								}
							}
						}
						// MinMatchedUnits 0 compares the runner's matched amount; any other value
						// compares its share of the total matched, as a percentage.
						if (isSelection && Criteria.Dogs.MinMatched > 0.0)
						{
							if (Criteria.Dogs.MinMatchedUnits == 0)
							{
								if (Math.Round(matchedAmounts[j], 2, MidpointRounding.AwayFromZero) < Math.Round(Criteria.Dogs.MinMatched, 2, MidpointRounding.AwayFromZero))
								{
									isSelection = false;
									theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Insufficient money matched";
									if (Parameters.LogDebug)
									{
										Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
									}
								}
							}
							else if (matchedPercentages[j] < Criteria.Dogs.MinMatched)
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Insufficient % money matched";
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
								}
							}
						}
						// Distance checks are skipped for trap ranking. For matched-amount ranking
						// (AutoSubType 2) distances are measured in matched amount or percent, and
						// for price ranking in odds points or ticks.
						if (Criteria.Dogs.AutoSubType != 1)
						{
							// The distance is worked out only for runners ranked below the
							// favourite. A rank-1 runner keeps 0, so any MinDistToFav above 0
							// rejects it.
							double distToFav = 0.0;
							if (ranks[j] > 1)
							{
								// The favourite's value is looked up through the rank stored at
								// position 0 of the ranked arrays.
								if (Criteria.Dogs.AutoSubType == 2)
								{
									if (Criteria.Dogs.DistToFavUnits == 0)
									{
										double thisValue = GetValueByRank(matchedAmounts, ranks, ranks[j]);
										double favValue = GetValueByRank(matchedAmounts, ranks, ranks[0]);
										// If either lookup gives a negative value, the distance is
										// set to -1, which the Abs below turns into 1.
										distToFav = ((thisValue >= 0.0 && favValue >= 0.0) ? (thisValue - favValue) : (-1.0));
									}
									else
									{
										double thisValue = GetValueByRank(matchedPercentages, ranks, ranks[j]);
										double favValue = GetValueByRank(matchedPercentages, ranks, ranks[0]);
										distToFav = ((thisValue >= 0.0 && favValue >= 0.0) ? (thisValue - favValue) : (-1.0));
									}
								}
								else if (Criteria.Dogs.DistToFavUnits == 0)
								{
									// Points example: a favourite at 2.0 and this runner at 3.5
									// give a distance of 1.5.
									double thisOdds = GetPointOddsByRank(checkOdds, ranks, ranks[j]);
									double favOdds = GetPointOddsByRank(checkOdds, ranks, ranks[0]);
									distToFav = ((thisOdds >= 0.0 && favOdds >= 0.0) ? (thisOdds - favOdds) : (-1.0));
								}
								else
								{
									// The tick version counts price ticks through
									// GetTickOddsByRank and uses the same negative-value rule.
									int thisTicks = GetTickOddsByRank(checkOdds, ranks, ranks[j]);
									int favTicks = GetTickOddsByRank(checkOdds, ranks, ranks[0]);
									distToFav = ((thisTicks >= 0.0 && favTicks >= 0.0) ? ((double)(thisTicks - favTicks)) : (-1.0));
								}
								// The absolute value is taken, so the direction of the gap does
								// not matter for the min/max tests.
								distToFav = Math.Round(Math.Abs(distToFav), 2, MidpointRounding.AwayFromZero);
							}
							// A limit of 0 disables each side, and limits are rounded the same way
							// as the distance.
							if (isSelection && Criteria.Dogs.MinDistToFav > 0.0 && distToFav < Math.Round(Criteria.Dogs.MinDistToFav, 2, MidpointRounding.AwayFromZero))
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName}: Distance to favourite ({distToFav:F2}) below min distance ({Criteria.Dogs.MinDistToFav:F2})";
							}
							if (isSelection && Criteria.Dogs.MaxDistToFav > 0.0 && distToFav > Math.Round(Criteria.Dogs.MaxDistToFav, 2, MidpointRounding.AwayFromZero))
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName}: Distance to favourite ({distToFav:F2}) above max distance ({Criteria.Dogs.MaxDistToFav:F2})";
							}
							// The distance to the previous rank compares this runner with the rank
							// one below its own number. Like the favourite distance, it stays 0
							// for rank 1.
							double distToPrev = 0.0;
							if (ranks[j] > 1)
							{
								if (Criteria.Dogs.AutoSubType == 2)
								{
									if (Criteria.Dogs.DistToPrevUnits == 0)
									{
										double thisValue = GetValueByRank(matchedAmounts, ranks, ranks[j]);
										// ranks[j] - 1 is a rank value, not an array index;
										// GetValueByRank finds the runner that holds it.
										double prevValue = GetValueByRank(matchedAmounts, ranks, ranks[j] - 1);
										distToPrev = ((thisValue >= 0.0 && prevValue >= 0.0) ? (thisValue - prevValue) : (-1.0));
									}
									else
									{
										double thisValue = GetValueByRank(matchedPercentages, ranks, ranks[j]);
										double prevValue = GetValueByRank(matchedPercentages, ranks, ranks[j] - 1);
										distToPrev = ((thisValue >= 0.0 && prevValue >= 0.0) ? (thisValue - prevValue) : (-1.0));
									}
								}
								else if (Criteria.Dogs.DistToPrevUnits == 0)
								{
									double thisOdds = GetPointOddsByRank(checkOdds, ranks, ranks[j]);
									double prevOdds = GetPointOddsByRank(checkOdds, ranks, ranks[j] - 1);
									distToPrev = ((thisOdds >= 0.0 && prevOdds >= 0.0) ? (thisOdds - prevOdds) : (-1.0));
								}
								else
								{
									int thisTicks = GetTickOddsByRank(checkOdds, ranks, ranks[j]);
									int prevTicks = GetTickOddsByRank(checkOdds, ranks, ranks[j] - 1);
									distToPrev = ((thisTicks >= 0.0 && prevTicks >= 0.0) ? ((double)(thisTicks - prevTicks)) : (-1.0));
								}
								distToPrev = Math.Round(Math.Abs(distToPrev), 2, MidpointRounding.AwayFromZero);
							}
							if (isSelection && Criteria.Dogs.MinDistToPrev > 0.0 && distToPrev < Math.Round(Criteria.Dogs.MinDistToPrev, 2, MidpointRounding.AwayFromZero))
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName}: Distance to previous dog ({distToPrev:F2}) below min distance ({Criteria.Dogs.MinDistToPrev:F2})";
							}
							if (isSelection && Criteria.Dogs.MaxDistToPrev > 0.0 && distToPrev > Math.Round(Criteria.Dogs.MaxDistToPrev, 2, MidpointRounding.AwayFromZero))
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName}: Distance to previous dog ({distToPrev:F2}) above max distance ({Criteria.Dogs.MaxDistToPrev:F2})";
							}
							// The highest rank in use marks the last runner, which has no next
							// runner and keeps a distance of 0.
							int highestRank = GetHighestRank(ranks);
							double distToNext = 0.0;
							if (ranks[j] < highestRank)
							{
								if (Criteria.Dogs.AutoSubType == 2)
								{
									if (Criteria.Dogs.DistToNextUnits == 0)
									{
										double thisValue = GetValueByRank(matchedAmounts, ranks, ranks[j]);
										double nextValue = GetValueByRank(matchedAmounts, ranks, ranks[j] + 1);
										// Here the order is next minus this, the reverse of the
										// other distances. The Abs below makes both orders give
										// the same size.
										distToNext = ((thisValue >= 0.0 && nextValue >= 0.0) ? (nextValue - thisValue) : (-1.0));
									}
									else
									{
										double thisValue = GetValueByRank(matchedPercentages, ranks, ranks[j]);
										double nextValue = GetValueByRank(matchedPercentages, ranks, ranks[j] + 1);
										distToNext = ((thisValue >= 0.0 && nextValue >= 0.0) ? (nextValue - thisValue) : (-1.0));
									}
								}
								else if (Criteria.Dogs.DistToNextUnits == 0)
								{
									double thisOdds = GetPointOddsByRank(checkOdds, ranks, ranks[j]);
									double nextOdds = GetPointOddsByRank(checkOdds, ranks, ranks[j] + 1);
									distToNext = ((thisOdds >= 0.0 && nextOdds >= 0.0) ? (nextOdds - thisOdds) : (-1.0));
								}
								else
								{
									int thisTicks = GetTickOddsByRank(checkOdds, ranks, ranks[j]);
									int nextTicks = GetTickOddsByRank(checkOdds, ranks, ranks[j] + 1);
									distToNext = ((thisTicks >= 0.0 && nextTicks >= 0.0) ? ((double)(nextTicks - thisTicks)) : (-1.0));
								}
								distToNext = Math.Round(Math.Abs(distToNext), 2, MidpointRounding.AwayFromZero);
							}
							if (isSelection && Criteria.Dogs.MinDistToNext > 0.0 && distToNext < Math.Round(Criteria.Dogs.MinDistToNext, 2, MidpointRounding.AwayFromZero))
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName}: Distance to next dog ({distToNext:F2}) below min distance ({Criteria.Dogs.MinDistToNext:F2})";
							}
							if (isSelection && Criteria.Dogs.MaxDistToNext > 0.0 && distToNext > Math.Round(Criteria.Dogs.MaxDistToNext, 2, MidpointRounding.AwayFromZero))
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName}: Distance to next dog ({distToNext:F2}) above max distance ({Criteria.Dogs.MaxDistToNext:F2})";
							}
							// The distance to SpecificRank is skipped for the runner holding that
							// rank, and so are its min/max tests below.
							double distToSpecific = 0.0;
							if (ranks[j] != Criteria.Dogs.SpecificRank)
							{
								if (Criteria.Dogs.AutoSubType == 2)
								{
									if (Criteria.Dogs.DistToSpecificUnits == 0)
									{
										double thisValue = GetValueByRank(matchedAmounts, ranks, ranks[j]);
										// A SpecificRank that no runner holds makes the lookup
										// report missing, which gives the distance 1 after the
										// Abs.
										double specificValue = GetValueByRank(matchedAmounts, ranks, Criteria.Dogs.SpecificRank);
										distToSpecific = ((thisValue >= 0.0 && specificValue >= 0.0) ? (thisValue - specificValue) : (-1.0));
									}
									else
									{
										double thisValue = GetValueByRank(matchedPercentages, ranks, ranks[j]);
										double specificValue = GetValueByRank(matchedPercentages, ranks, Criteria.Dogs.SpecificRank);
										distToSpecific = ((thisValue >= 0.0 && specificValue >= 0.0) ? (thisValue - specificValue) : (-1.0));
									}
								}
								else if (Criteria.Dogs.DistToSpecificUnits == 0)
								{
									double thisOdds = GetPointOddsByRank(checkOdds, ranks, ranks[j]);
									double specificOdds = GetPointOddsByRank(checkOdds, ranks, Criteria.Dogs.SpecificRank);
									distToSpecific = ((thisOdds >= 0.0 && specificOdds >= 0.0) ? (thisOdds - specificOdds) : (-1.0));
								}
								else
								{
									int thisTicks = GetTickOddsByRank(checkOdds, ranks, ranks[j]);
									int specificTicks = GetTickOddsByRank(checkOdds, ranks, Criteria.Dogs.SpecificRank);
									distToSpecific = ((thisTicks >= 0.0 && specificTicks >= 0.0) ? ((double)(thisTicks - specificTicks)) : (-1.0));
								}
								distToSpecific = Math.Round(Math.Abs(distToSpecific), 2, MidpointRounding.AwayFromZero);
							}
							if (isSelection && ranks[j] != Criteria.Dogs.SpecificRank && Criteria.Dogs.MinDistToSpecific > 0.0 && distToSpecific < Math.Round(Criteria.Dogs.MinDistToSpecific, 2, MidpointRounding.AwayFromZero))
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName}: Distance to specific ranking ({distToSpecific:F2}) below min distance ({Criteria.Dogs.MinDistToSpecific:F2})";
							}
							if (isSelection && ranks[j] != Criteria.Dogs.SpecificRank && Criteria.Dogs.MaxDistToSpecific > 0.0 && distToSpecific > Math.Round(Criteria.Dogs.MaxDistToSpecific, 2, MidpointRounding.AwayFromZero))
							{
								isSelection = false;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName}: Distance to specific ranking ({distToSpecific:F2}) above max distance ({Criteria.Dogs.MaxDistToSpecific:F2})";
							}
						}
						// Steamer/drifter filtering needs a first snapshot for this tab. If it is
						// missing, the runner is rejected and its movement fields are cleared.
						if (isSelection && (Criteria.Dogs.SteamerEnabled || Criteria.Dogs.DrifterEnabled))
						{
							// GetSnapshotRaceIndex decides from the win-for-place and
							// place-for-win options whether the race or the associated market
							// supplies the snapshot.
							int snapshotRaceIndex = GetSnapshotRaceIndex(nRace, nAssocRace, Criteria.Dogs.SnapshotWinForPlace, Criteria.Dogs.SnapshotPlaceForWin);
							if (GlobalModule.TodaysBetfairRaces[snapshotRaceIndex].Snapshot1 != null)
							{
								// Snapshots are stored per betting tab, keyed by the same Tag
								// integer used for the sequential-tab check.
								int index = GlobalModule.TodaysBetfairRaces[snapshotRaceIndex].Snapshot1.IndexOfKey((int)Tag);
								if (index >= 0)
								{
									snapshotInfo = (BetfairMarketInfo)GlobalModule.TodaysBetfairRaces[snapshotRaceIndex].Snapshot1.GetByIndex(index);
									currentInfo = GlobalModule.TodaysBetfairRaces[snapshotRaceIndex].MarketInfo;
									// A return of 0 is treated as success. Only then are the
									// movement values copied onto the runner and tested.
									if (GetSnapshotMovement(nRace, snapshotRaceIndex, rankSelectionIDs[j], snapshotInfo, currentInfo, out steamerMovement, out drifterMovement, out pctVolMovement, out snap1Odds, out snap2Odds) == 0)
									{
										movementHandled = false;
										theRace.Runners[runnerIndex].Snap1Odds = snap1Odds;
										theRace.Runners[runnerIndex].Snap2Odds = snap2Odds;
										theRace.Runners[runnerIndex].SteamerMovement = steamerMovement;
										theRace.Runners[runnerIndex].DrifterMovement = drifterMovement;
										theRace.Runners[runnerIndex].PctVolMovement = pctVolMovement;
										if (isSelection && Criteria.Dogs.SteamerEnabled)
										{
											// A zero or negative steamer movement counts as a
											// steam. Any positive value means the runner drifted.
											if (steamerMovement <= 0.0)
											{
												// This replaces the variable with its absolute
												// value, so the log text and the custom processor
												// see the positive size of the move.
												steamerMovement = Math.Abs(steamerMovement);
												// A steam must be at least SteamerMvt, and no more
												// than SteamerMvtMax when that is above 0. For
												// example, a movement of -0.6 with a minimum of 0.5
												// and no maximum gives "S".
												if (steamerMovement >= Criteria.Dogs.SteamerMvt && ((Criteria.Dogs.SteamerMvtMax <= 0.0) || (Criteria.Dogs.SteamerMvtMax > 0.0 && steamerMovement <= Criteria.Dogs.SteamerMvtMax)))
												{
													theRace.Runners[runnerIndex].SDIndicator = "S";
													if (Parameters.LogDebug)
													{
														Utils.LogDebug(DebugLog, $"{nRace}: {selectionName} - steamer. Snap1:{snap1Odds:F2} Snap2:{snap2Odds:F2}, Mvt:{steamerMovement:F2} [Limit:{Criteria.Dogs.SteamerMvt:F2}-{Criteria.Dogs.SteamerMvtMax:F2}{((Criteria.Dogs.SteamerMeasure == 0) ? "" : "%")}]");
													}
													// Negate reverses the test: a steam inside the range
													// rejects the runner and clears the indicator.
													if (Criteria.Dogs.SteamerNegate)
													{
														isSelection = false;
														theRace.Runners[runnerIndex].SDIndicator = string.Empty;
														theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Steamed outside range. Snap1:{snap1Odds:F2} Snap2:{snap2Odds:F2}, Mvt:{steamerMovement:F2} [Limit:{Criteria.Dogs.SteamerMvt:F2}-{Criteria.Dogs.SteamerMvtMax:F2}{((Criteria.Dogs.SteamerMeasure == 0) ? "" : "%")}]";
														if (Parameters.LogDebug)
														{
															Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
														}
													}
												}
												else
												{
													// Outside the range the runner is rejected, unless
													// Negate is set, in which case being outside the
													// range is what passes.
													theRace.Runners[runnerIndex].SDIndicator = string.Empty;
													if (!Criteria.Dogs.SteamerNegate)
													{
														isSelection = false;
														theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Steamed outside range. Snap1:{snap1Odds:F2} Snap2:{snap2Odds:F2}, Mvt:{steamerMovement:F2} [Limit:{Criteria.Dogs.SteamerMvt:F2}-{Criteria.Dogs.SteamerMvtMax:F2}{((Criteria.Dogs.SteamerMeasure == 0) ? "" : "%")}]";
														if (Parameters.LogDebug)
														{
															Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
														}
													}
												}
												// Whatever the outcome, the steamer branch has
												// decided this runner, so the drifter test below
												// does not run.
												movementHandled = true;
											}
											else
											{
												// The runner drifted. If drifter checks are off it
												// is rejected. If they are on, movementHandled stays
												// false and the drifter test decides.
												theRace.Runners[runnerIndex].SDIndicator = string.Empty;
												if (!Criteria.Dogs.DrifterEnabled)
												{
													isSelection = false;
													movementHandled = true;
													theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Looking for steamer but runner drifted. Snap1:{snap1Odds:F2} Snap2:{snap2Odds:F2}, Mvt:{steamerMovement:F2} [Limit:{Criteria.Dogs.SteamerMvt:F2}-{Criteria.Dogs.SteamerMvtMax:F2}{((Criteria.Dogs.SteamerMeasure == 0) ? "" : "%")}]";
													if (Parameters.LogDebug)
													{
														Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
													}
												}
											}
										}
										// Runs when steamer checks are off, or when they are on
										// but the runner drifted.
										if (isSelection && !movementHandled && Criteria.Dogs.DrifterEnabled)
										{
											// A zero or positive drifter movement counts as a
											// drift.
											if (drifterMovement >= 0.0)
											{
												// The drift window works like the steamer one, with
												// a DrifterMvtMax of 0 or less meaning no upper
												// limit.
												if (drifterMovement >= Criteria.Dogs.DrifterMvt && ((Criteria.Dogs.DrifterMvtMax <= 0.0) || (Criteria.Dogs.DrifterMvtMax > 0.0 && drifterMovement <= Criteria.Dogs.DrifterMvtMax)))
												{
													theRace.Runners[runnerIndex].SDIndicator = "D";
													if (Parameters.LogDebug)
													{
														Utils.LogDebug(DebugLog, $"{nRace}: {selectionName} - drifter. Snap1:{snap1Odds:F2} Snap2:{snap2Odds:F2}, Mvt:{drifterMovement:F2} [Limit:{Criteria.Dogs.DrifterMvt:F2}-{Criteria.Dogs.DrifterMvtMax:F2}{((Criteria.Dogs.DrifterMeasure == 0) ? "" : "%")}]");
													}
													// With Negate, a drift inside the range rejects the
													// runner.
													if (Criteria.Dogs.DrifterNegate)
													{
														isSelection = false;
														theRace.Runners[runnerIndex].SDIndicator = string.Empty;
														theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Drifted outside range. Snap1:{snap1Odds:F2} Snap2:{snap2Odds:F2}, Mvt:{drifterMovement:F2} [Limit:{Criteria.Dogs.DrifterMvt:F2}-{Criteria.Dogs.DrifterMvtMax:F2}{((Criteria.Dogs.DrifterMeasure == 0) ? "" : "%")}]";
														if (Parameters.LogDebug)
														{
															Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
														}
													}
												}
												else
												{
													// Outside the range the runner is rejected unless
													// Negate is set.
													theRace.Runners[runnerIndex].SDIndicator = string.Empty;
													if (!Criteria.Dogs.DrifterNegate)
													{
														isSelection = false;
														theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Did not drift enough. Snap1:{snap1Odds:F2} Snap2:{snap2Odds:F2}, Mvt:{drifterMovement:F2} [Limit:{Criteria.Dogs.DrifterMvt:F2}-{Criteria.Dogs.DrifterMvtMax:F2}{((Criteria.Dogs.DrifterMeasure == 0) ? "" : "%")}]";
														if (Parameters.LogDebug)
														{
															Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
														}
													}
												}
												movementHandled = true;
											}
											else
											{
												// The runner steamed while drifters were wanted. It
												// is rejected only when steamer checks are off.
												theRace.Runners[runnerIndex].SDIndicator = string.Empty;
												if (!Criteria.Dogs.SteamerEnabled)
												{
													isSelection = false;
													movementHandled = true;
													theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Looking for drifter but runner steamed. Snap1:{snap1Odds:F2} Snap2:{snap2Odds:F2}, Mvt:{drifterMovement:F2} [Limit:{Criteria.Dogs.DrifterMvt:F2}-{Criteria.Dogs.DrifterMvtMax:F2}{((Criteria.Dogs.DrifterMeasure == 0) ? "" : "%")}]";
													if (Parameters.LogDebug)
													{
														Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
													}
												}
											}
										}
									}
									else
									{
										// A failed snapshot read is handled like a missing
										// snapshot: all movement fields are reset and the runner
										// is rejected.
										isSelection = false;
										movementHandled = true;
										theRace.Runners[runnerIndex].Snap1Odds = 0.0;
										theRace.Runners[runnerIndex].Snap2Odds = 0.0;
										theRace.Runners[runnerIndex].SteamerMovement = 0.0;
										theRace.Runners[runnerIndex].DrifterMovement = 0.0;
										theRace.Runners[runnerIndex].SDIndicator = string.Empty;
										theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Snapshot required but not present";
										if (Parameters.LogDebug)
										{
											Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
										}
									}
								}
								else
								{
									isSelection = false;
									movementHandled = true;
									theRace.Runners[runnerIndex].Snap1Odds = 0.0;
									theRace.Runners[runnerIndex].Snap2Odds = 0.0;
									theRace.Runners[runnerIndex].SteamerMovement = 0.0;
									theRace.Runners[runnerIndex].DrifterMovement = 0.0;
									theRace.Runners[runnerIndex].SDIndicator = string.Empty;
									theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Snapshot required but not present";
									if (Parameters.LogDebug)
									{
										Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
									}
								}
							}
							else
							{
								isSelection = false;
								movementHandled = true;
								theRace.Runners[runnerIndex].Snap1Odds = 0.0;
								theRace.Runners[runnerIndex].Snap2Odds = 0.0;
								theRace.Runners[runnerIndex].SteamerMovement = 0.0;
								theRace.Runners[runnerIndex].DrifterMovement = 0.0;
								theRace.Runners[runnerIndex].SDIndicator = string.Empty;
								theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Snapshot required but not present";
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
								}
							}
						}
						// The custom processor is set up lazily on the first runner that needs it.
						// If it still reports not initialised, the runner keeps its current
						// verdict and is not vetoed.
						if (isSelection && chkDogCustomProcessing.Checked && DogCustomProcessor != null)
						{
							if (!DogCustomProcessor.IsInitialised())
							{
								DogCustomProcessor.Initialise(Criteria.Title, Criteria.Dogs.CustomProcParams);
							}
							if (DogCustomProcessor.IsInitialised())
							{
								// These flags record that custom processing ran, even when the
								// processor goes on to reject the runner.
								theRace.HasBeenCustomProcessed = true;
								theRace.Runners[runnerIndex].HasBeenCustomProcessed = true;
								// The arrays are passed by reference in ranked order, with nRunner
								// = j naming the runner being judged. The back and lay arrays are
								// always the race's own, while win and place follow the
								// market-type mapping above.
								TBECalculationData tbeCalcData = new TBECalculationData
								{
									bAllowJoint = allowJoint,
									dRankOdds = rankOdds,
									dOdds = checkOdds,
									dLiveOdds = liveOdds,
									dBFOdds1 = bfOdds1,
									dBFOdds2 = bfOdds2,
									dBFOdds3 = bfOdds3,
									dBFWinOdds1 = winOdds1,
									dBFWinOdds2 = winOdds2,
									dBFWinOdds3 = winOdds3,
									dBFPlaceOdds1 = placeOdds1,
									dBFPlaceOdds2 = placeOdds2,
									dBFPlaceOdds3 = placeOdds3,
									dProjBSPWinOdds = projBSPWinOdds,
									dProjBSPPlaceOdds = projBSPPlaceOdds,
									dActualBSPWinOdds = actualBSPWinOdds,
									dActualBSPPlaceOdds = actualBSPPlaceOdds,
									dRatios1 = ratios1,
									dRatios2 = ratios2,
									dRatios3 = ratios3,
									dWinRatios1 = winRatios1,
									dWinRatios2 = winRatios2,
									dWinRatios3 = winRatios3,
									dPlaceRatios1 = placeRatios1,
									dPlaceRatios2 = placeRatios2,
									dPlaceRatios3 = placeRatios3,
									dMatchedAmounts = matchedAmounts,
									dMatchedPercentages = matchedPercentages,
									dBFBackOdds1 = raceBackOdds1,
									dBFBackOdds2 = raceBackOdds2,
									dBFBackOdds3 = raceBackOdds3,
									dBFLayOdds1 = raceLayOdds1,
									dBFLayOdds2 = raceLayOdds2,
									dBFLayOdds3 = raceLayOdds3,
									dTotalMatched = raceTotalMatched,
									nRunnerID = rankSelectionIDs,
									nBFIndex = bfIndex,
									nRating = ratings,
									nRank = ranks,
									nLastRank = lastRanks,
									dSnap1Odds = snap1Odds,
									dSnap2Odds = snap2Odds,
									dSteamerMovement = steamerMovement,
									dDrifterMovement = drifterMovement,
									nRunner = j,
									sSelectionName = selectionName
								};
								// The processor's answer replaces isSelection. Its own commentary
								// on the runner is logged when it rejects.
								isSelection = DogCustomProcessor.IsSelection(Parameters, Criteria, GlobalModule.TodaysBetfairRaces[nRace], theRace, theRace.Runners[runnerIndex], tbeCalcData);
								if (!isSelection && Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, theRace.Runners[runnerIndex].Commentary);
								}
							}
						}
						if (isSelection)
						{
							// Last gate: no other linked betting tab may already hold a bet on
							// this selection in this market.
							isSelection = CheckLinkedBets(theRace.MarketID, rankSelectionIDs[j]);
							if (!isSelection)
							{
								theRace.Runners[runnerIndex].Commentary = $"{theRace.Runners[runnerIndex].Name} - a bet on this selection already exists on a linked betting tab";
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, theRace.Runners[runnerIndex].Commentary);
								}
							}
						}
						if (isSelection)
						{
							// Bet type 0 appends to the back string and 1 to the lay string.
							// StopAfterXBets is passed along to AddSelection.
							if (Parameters.BetType == 0)
							{
								AddSelection(rankSelectionIDs[j], Criteria.Dogs.StopAfterXBets, false, selectionUnits, ref backSelectionIDs);
							}
							else if (Parameters.BetType == 1)
							{
								AddSelection(rankSelectionIDs[j], Criteria.Dogs.StopAfterXBets, false, selectionUnits, ref laySelectionIDs);
							}
							// This commentary is written for any bet type that reaches here,
							// including ones that add to neither string.
							theRace.Runners[runnerIndex].Commentary = $"{selectionName} - Passed all selection criteria";
							if (Parameters.LogDebug)
							{
								Utils.LogDebug(DebugLog, $"{nRace}: {theRace.Runners[runnerIndex].Commentary}");
							}
						}
					}
					else
					{
						// Runners missing from theRace.Runners are not evaluated. The reason is
						// logged with the -2 (null list) or -1 (not found) codes from
						// GetRunnerIndex3ByID.
						if (Parameters.LogDebug)
						{
							Utils.LogDebug(DebugLog, $"{nRace}: {selectionName} - failed to find runner index");
						}
						if (runnerIndex == -2)
						{
							Utils.LogDebug(DebugLog, $"{nRace}: Runners was null");
						}
						if (runnerIndex == -1)
						{
							Utils.LogDebug(DebugLog, $"{nRace}: Runners contained {theRace.Runners.Count} entries");
						}
					}
				}
			}
		}
	}
}

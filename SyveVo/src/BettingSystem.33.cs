/*
 * Computes per-race market figures: the book percentage from the best prices, whether BSP is
 * needed on both markets, and how a runner's price and traded-volume share moved between two
 * market snapshots. Every method reads race data from GlobalModule.TodaysBetfairRaces by race
 * index, and sport-specific settings come from Criteria.Horses or Criteria.Dogs.
 * GetSnapshotMovement uses GetSnapshotIndex to find the runner in each snapshot.
 * GetSnapshotRaceIndex chooses between a race and its associated race for snapshot data.
 */
using System;
using System.Linq;
using BitFactory.Logging;
using BetfairNGHorses;
using MIVEFEN.Utils;
using MIVEFEN.Data;
using PelmeLin;
using TBE.PluginsInterface;

namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Sport 1 goes only to the horse processor and any other sport only to the dog processor.
        /// A missing processor gives false, so a horse race with no horse processor never falls
        /// back to the dog one.
        /// </summary>
        private bool RequireBSPFromBothMarkets(int nRace, MonitoredRaces theRace)
        {
            if (GlobalModule.TodaysBetfairRaces[nRace].Sport == 1)
            {
                if (HorseCustomProcessor != null)
                    return HorseCustomProcessor.RequiresBSPOnBothMarkets(Parameters, Criteria, GlobalModule.TodaysBetfairRaces[nRace], theRace);
            }
            else if (DogCustomProcessor != null)
                return DogCustomProcessor.RequiresBSPOnBothMarkets(Parameters, Criteria, GlobalModule.TodaysBetfairRaces[nRace], theRace);

            return false;
        }

        /// <summary>
        /// Sums each runner's implied probability (1 / price) and returns it as a percentage
        /// rounded to two places. For example, prices 2.0, 3.0 and 6.0 give 0.5 + 0.3333 + 0.1667 =
        /// 1.0, which returns 100.00. It returns 0 when the race list, the race, its market info or
        /// the runners are missing.
        /// </summary>
        private double GetBookValue(int nRace)
        {
            double dBook = 0;

            if (GlobalModule.TodaysBetfairRaces == null || nRace >= GlobalModule.TodaysBetfairRaces.Count)
                return dBook;

            if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo == null || GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners == null)
                return dBook;

            // Here Sport 2 selects the dog setting and any other value selects the horse setting.
            bool rp = GlobalModule.TodaysBetfairRaces[nRace].Sport == 2 ? Criteria.Dogs.ReversePrices : Criteria.Horses.ReversePrices;

            for (int k = 0; k < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length; k++)
            {
                // Lay prices are used for BetType 1 without reversal or BetType 0 with reversal,
                // so the reverse flag swaps which side of the book is summed. Back prices are used
                // in every other case.
                if ((Parameters.BetType == 1 && !rp) || (Parameters.BetType == 0 && rp) )
                {
                    // Prices below 1.01, including an unset 0, are skipped, so they neither
                    // inflate the book nor divide by zero.
                    if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[k].Lay1Price >= 1.01)
                        dBook += (1 / GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[k].Lay1Price);
                }
                else
                {
                    if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[k].Back1Price >= 1.01)
                        dBook += (1 / GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[k].Back1Price);
                }
            }

            dBook = Math.Round(dBook * 100, 2, MidpointRounding.AwayFromZero);

            return dBook;
        }

        /// <summary>
        /// Returns 0 when the runner is found in both snapshots and in the race, and -1 when a
        /// snapshot is null, any lookup fails or the runner is a non-runner. A result of 0 does not
        /// guarantee valid odds. Unsupported odds types or prices below 1.01 leave the odds at -999
        /// and both movements at 0.
        /// </summary>
        private int GetSnapshotMovement(int nRace, int nSnapshotRace, long nRunnerID, BetfairMarketInfo Snapshot1, BetfairMarketInfo Snapshot2, out double dSteamerMovement, out double dDrifterMovement,
            out double dPctVolMovement, out double dSnapshot1Odds, out double dSnapshot2Odds)
        {
            int nRetVal = 0;
            int nSnapshot1Odds = 0;
            int nSnapshot2Odds = 0;
            int nSteamerMeasure = 0;
            int nDrifterMeasure = 0;
            double dSnapshot1PctVol = 0.0;
            double dSnapshot2PctVol = 0.0;

            // -999 marks odds that no price was taken for, so callers can tell them from a real
            // price.
            dSnapshot1Odds = -999;
            dSnapshot2Odds = -999;

            dSteamerMovement = 0.0;
            dDrifterMovement = 0.0;
            dPctVolMovement = 0.0;

            if (Snapshot1 == null || Snapshot2 == null)
                return -1;

            int nIndexS1 = GetSnapshotIndex(nRunnerID, Snapshot1);
            int nIndexS2 = GetSnapshotIndex(nRunnerID, Snapshot2);
            int nRunnerIndex = Utils.GetRunnerIndexByID(nRace, nRunnerID);
            int nMarketRunnerIndex = Utils.GetMarketInfoRunnerIndexByID(nRace, nRunnerID);

            if (Parameters.LogDebug)
                Utils.LogDebug(GlobalModule.DebugLog, String.Format("Snapshot Indices: S1:{0} S2:{1} RI:{2} MRI:{3}", nIndexS1, nIndexS2, nRunnerIndex, nMarketRunnerIndex));

            // The volume fields and odds are read only when all four indices are found and the
            // runner is still running.
            if (nIndexS1 >= 0 && nIndexS2 >= 0 && nRunnerIndex >= 0 && nMarketRunnerIndex >= 0 && GlobalModule.TodaysBetfairRaces[nRace].Runners[nRunnerIndex].NonRunner == false)
            {
                dSnapshot1PctVol = Snapshot1.Runners[nIndexS1].PctVolume;
                dSnapshot2PctVol = Snapshot2.Runners[nIndexS2].PctVolume;

                // Get the snapshot odds to use
                if (GlobalModule.TodaysBetfairRaces[nRace].Sport == 1)
                {
                    nSnapshot1Odds = Criteria.Horses.Snapshot1Odds;
                    nSnapshot2Odds = Criteria.Horses.Snapshot2Odds;
                }
                else
                {
                    nSnapshot1Odds = Criteria.Dogs.Snapshot1Odds;
                    nSnapshot2Odds = Criteria.Dogs.Snapshot2Odds;
                }

                // Snapshot 1 supports only back or lay prices, and any other type leaves its odds
                // at -999.
                switch ((TBEConstants.SNAPSHOT_ODDS_TYPES)nSnapshot1Odds)
                {
                    case TBEConstants.SNAPSHOT_ODDS_TYPES.BACK_PRICE:
                        dSnapshot1Odds = Snapshot1.Runners[nIndexS1].Back1Price;
                        break;
                    case TBEConstants.SNAPSHOT_ODDS_TYPES.LAY_PRICE:
                        dSnapshot1Odds = Snapshot1.Runners[nIndexS1].Lay1Price;
                        break;
                }

                switch ((TBEConstants.SNAPSHOT_ODDS_TYPES)nSnapshot2Odds)
                {
                    case TBEConstants.SNAPSHOT_ODDS_TYPES.BACK_PRICE:
                        dSnapshot2Odds = Snapshot2.Runners[nIndexS2].Back1Price;
                        break;
                    case TBEConstants.SNAPSHOT_ODDS_TYPES.LAY_PRICE:
                        dSnapshot2Odds = Snapshot2.Runners[nIndexS2].Lay1Price;
                        break;
                    // The BSP for snapshot 2 comes from the ActualSPPrice of the live market info
                    // of nSnapshotRace, not from the Snapshot2 object.
                    case TBEConstants.SNAPSHOT_ODDS_TYPES.BSP:
                        int nSnapshotMarketRunnerIndex = Utils.GetMarketInfoRunnerIndexByID(nSnapshotRace, nRunnerID);
                        if (nSnapshotMarketRunnerIndex >= 0)
                            dSnapshot2Odds = GlobalModule.TodaysBetfairRaces[nSnapshotRace].MarketInfo.Runners[nSnapshotMarketRunnerIndex].ActualSPPrice;
                        break;
                }

                // Both odds must be real prices of at least 1.01. Otherwise both movements stay 0,
                // but the volume change below is still computed.
                if (dSnapshot1Odds >= 1.01 && dSnapshot2Odds >= 1.01)
                {
                    if (GlobalModule.TodaysBetfairRaces[nRace].Sport == 1)
                    {
                        nSteamerMeasure = Criteria.Horses.SteamerMeasure;
                        nDrifterMeasure = Criteria.Horses.DrifterMeasure;
                    }
                    else
                    {
                        nSteamerMeasure = Criteria.Dogs.SteamerMeasure;
                        nDrifterMeasure = Criteria.Dogs.DrifterMeasure;
                    }

                    switch ((TBEConstants.SNAPSHOT_MEASURE_TYPES)nSteamerMeasure)
                    {
                        case TBEConstants.SNAPSHOT_MEASURE_TYPES.SNAPSHOT2_PERCENTAGE_OF_SNAPSHOT1:
                            // A move from 4.0 to 3.0 gives (3 - 4) / 4 * 100 = -25.00.
                            dSteamerMovement = Math.Round(((dSnapshot2Odds - dSnapshot1Odds) / dSnapshot1Odds) * 100, 2, MidpointRounding.AwayFromZero);
                            break;
                        case TBEConstants.SNAPSHOT_MEASURE_TYPES.SNAPSHOT1_MINUS_SNAPSHOT2_PROB:
                            // Compares implied-probability percentages: 4.0 to 3.0 gives 25 -
                            // 33.33 = -8.33. A shortening price therefore comes out negative here
                            // too.
                            dSteamerMovement = Math.Round(((100 / dSnapshot1Odds) - (100 / dSnapshot2Odds)), 2, MidpointRounding.AwayFromZero);
                            break;
                        case TBEConstants.SNAPSHOT_MEASURE_TYPES.SNAPSHOT1_MINUS_SNAPSHOT2_ODDS_TP:
                            // Measures the change in the odds-minus-one value: 4.0 to 3.0 gives (2
                            // - 3) / 3 * 100 = -33.33.
                            dSteamerMovement = Math.Round((((dSnapshot2Odds - 1) - (dSnapshot1Odds - 1)) / (dSnapshot1Odds - 1)) * 100, 2, MidpointRounding.AwayFromZero);
                            break;
                        default:
                            // Any other measure is the raw, unrounded price difference, so 4.0 to
                            // 3.0 gives -1.0.
                            dSteamerMovement = dSnapshot2Odds - dSnapshot1Odds;
                            break;
                    }

                    // Uses the same formulas as the steamer figure under its own setting, so the
                    // two differ only when the configured measures differ.
                    switch ((TBEConstants.SNAPSHOT_MEASURE_TYPES)nDrifterMeasure)
                    {
                        case TBEConstants.SNAPSHOT_MEASURE_TYPES.SNAPSHOT2_PERCENTAGE_OF_SNAPSHOT1:
                            dDrifterMovement = Math.Round(((dSnapshot2Odds - dSnapshot1Odds) / dSnapshot1Odds) * 100, 2, MidpointRounding.AwayFromZero);
                            break;
                        case TBEConstants.SNAPSHOT_MEASURE_TYPES.SNAPSHOT1_MINUS_SNAPSHOT2_PROB:
                            dDrifterMovement = Math.Round(((100 / dSnapshot1Odds) - (100 / dSnapshot2Odds)), 2, MidpointRounding.AwayFromZero);
                            break;
                        case TBEConstants.SNAPSHOT_MEASURE_TYPES.SNAPSHOT1_MINUS_SNAPSHOT2_ODDS_TP:
                            dDrifterMovement = Math.Round((((dSnapshot2Odds - 1) - (dSnapshot1Odds - 1)) / (dSnapshot1Odds - 1)) * 100, 2, MidpointRounding.AwayFromZero);
                            break;
                        default:
                            dDrifterMovement = dSnapshot2Odds - dSnapshot1Odds;
                            break;
                    }
                }
                // Positive when the runner's share of traded volume grew from snapshot 1 to
                // snapshot 2.
                dPctVolMovement = dSnapshot2PctVol - dSnapshot1PctVol;
            }
            else
                nRetVal = -1;

            return nRetVal;
        }

        /// <summary>
        /// A linear search that returns the position of the first runner with the selection ID. It
        /// returns -1 when the market, its runners or the ID are missing. The nIndex &lt; 0
        /// condition ends the loop at the first match.
        /// </summary>
        private int GetSnapshotIndex(long nSelectionID, BetfairMarketInfo marketInfo)
        {
            int nIndex = -1;

            if (marketInfo != null && marketInfo.Runners != null)
            {
                for (int i = 0; nIndex < 0 && i < marketInfo.Runners.Length; i++)
                {
                    if (marketInfo.Runners[i].SelectionID == nSelectionID)
                        nIndex = i;
                }
            }

            return nIndex;
        }
     
        /// <summary>
        /// A WIN market switches to the associated race only when winForPlace is set, and any other
        /// market type switches only when placeForWin is set. A negative associated index always
        /// keeps nRace. For example, race 3 (WIN) with associated race 7 returns 7 when winForPlace
        /// is true and 3 otherwise.
        /// </summary>
        private int GetSnapshotRaceIndex(int nRace, int nAssocRace, bool winForPlace, bool placeForWin)
        {
            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEConstants.MARKET_TYPES.WIN)
            {
                if (winForPlace && nAssocRace >= 0)
                    return nAssocRace;
            }
            else
            {
                if (placeForWin && nAssocRace >= 0)
                    return nAssocRace;
            }
            return nRace;
        }
    }
}

/*
 * Restores a set of parallel per-runner arrays to their original order after a sort, logs runner
 * names and selection IDs for a race and an optional associated race, chooses which odds, BSP and
 * ratio arrays a bet check will read, counts ties at a rank and picks an odds ratio by price
 * level. Race data comes from the shared GlobalModule.TodaysBetfairRaces, indexed by race number,
 * and Parameters.LogDebug controls most logging to DebugLog. An associated race index below zero
 * means there is no associated race, and every associated-race step is skipped. Arrays passed by
 * ref are replaced by the arrays the helper calls return.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using BitFactory.Logging;
using MIVEFEN.Data;
using PelmeLin;





//Primary Source

//New Source

using static System.Windows.Forms.DialogResult;

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        /// <summary>
        /// Replaces each market array, and each associated-market array when nAssocRace is at least
        /// 0, with the result of ReorderArrayUsingSelectionID, which uses nRankRunnerIDs and the
        /// matching original ID list (nOrigMarketRunnerIDs or nOrigAssocRunnerIDs). nSortType names
        /// one array that is left untouched: positive codes refer to market arrays, negative codes
        /// to associated ones. For example, nSortType 4 leaves dMarketMatchedAmounts as it is and
        /// reorders every other market array. nMarketRunnerIDs is not reordered because 4 is not
        /// below zero, while nAssocRunnerIDs is reordered because 4 is above zero.
        /// </summary>
        private void ReorderArraysIntoCorrectOrder( int nRace, int nAssocRace, int nSortType, ref double[] dMarketLiveOdds, 
                                                     ref double[] dMarketFCOdds, ref double[] dMarketOdds1, ref double[] dMarketOdds2, ref double[] dMarketOdds3, 
                                                     ref double[] dBackOdds1, ref double[] dBackOdds2, ref double[] dBackOdds3, ref double[] dLayOdds1, 
                                                     ref double[] dLayOdds2, ref double[] dLayOdds3, ref double[] dMarketRatios1, ref double[] dMarketRatios2, 
                                                     ref double[] dMarketRatios3, ref double[] dMarketProjBSPOdds, ref double[] dMarketActualBSPOdds,
                                                     ref double[] dMarketMatchedAmounts, ref double[] dMarketMatchedPercentages, ref long[] nMarketRunnerIDs, 
                                                     ref int[] nMarketIndices, ref int[] nFCIndices, ref long[] nMarketRatings, ref string[] sMarketSelectionNames, 
                                                     ref double[] dAssocOdds1, ref double[] dAssocOdds2, ref double[] dAssocOdds3, ref double[] dAssocBackOdds1,
                                                     ref double[] dAssocBackOdds2, ref double[] dAssocBackOdds3, ref double[] dAssocLayOdds1, ref double[] dAssocLayOdds2, 
                                                     ref double[] dAssocLayOdds3, ref double[] dAssocRatios1, ref double[] dAssocRatios2, ref double[] dAssocRatios3, 
                                                     ref double[] dAssocProjBSPOdds, ref double[] dAssocActualBSPOdds, ref double[] dAssocMatchedAmounts,
                                                     ref double[] dAssocMatchedPercentages, ref long[] nAssocRunnerIDs, ref int[] nAssocIndices, ref int[] nAssocFCIndices, 
                                                     ref long[] nAssocRatings, ref string[] sAssocSelectionNames, ref bool[] bNonRunnerStatus, ref bool[] bAssocNonRunnerStatus,
                                                     long[] nRankRunnerIDs, long[] nOrigMarketRunnerIDs, long[] nOrigAssocRunnerIDs)
        {
            // Sort everything back into original order. This will be based on selection IDs.
            if(nSortType != 2)
                dMarketLiveOdds = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketLiveOdds ); 
            // Code 8 leaves the FC odds untouched and code 1 leaves the first-level market odds
            // untouched. Codes 2, 11, 4, 6, 7, 3, 10, 9 and 5 below do the same for their own
            // arrays.
            if(nSortType != 8)
                dMarketFCOdds = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketFCOdds ); 
            if(nSortType != 1)
                dMarketOdds1 = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketOdds1 ); 
            // Non-runner flags, the second and third odds levels, all back odds, the second and
            // third lay levels, all ratios and the matched percentages have no skip code, so they
            // are reordered whatever nSortType is.
            bNonRunnerStatus = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, bNonRunnerStatus);
            dMarketOdds2 = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketOdds2 );
            dMarketOdds3 = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketOdds3 );
            dBackOdds1 = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dBackOdds1 ); 
            dBackOdds2 = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dBackOdds2 ); 
            dBackOdds3 = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dBackOdds3 ); 
            if(nSortType != 11)
                dLayOdds1 = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dLayOdds1 ); 
            dLayOdds2 = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dLayOdds2 ); 
            dLayOdds3 = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dLayOdds3 ); 
            dMarketRatios1 = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketRatios1 );
            dMarketRatios2 = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketRatios2 );
            dMarketRatios3 = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketRatios3 );
            if(nSortType != 4)
                dMarketMatchedAmounts = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketMatchedAmounts ); 
            dMarketMatchedPercentages = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketMatchedPercentages );

            if(nSortType != 6)
                dMarketProjBSPOdds = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketProjBSPOdds ); 
            if(nSortType != 7)
                dMarketActualBSPOdds = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketActualBSPOdds );

            if(nSortType != 3)
                nMarketIndices = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, nMarketIndices ); 
            if(nSortType != 10)
                nFCIndices = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, nFCIndices ); 
            if(nSortType != 9)
                nMarketRatings = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, nMarketRatings ); 
            // The market runner IDs are reordered only for negative sort codes. nSortType 0
            // reorders neither the market IDs nor the associated IDs.
            if (nSortType < 0)
                nMarketRunnerIDs = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, nMarketRunnerIDs); 
            if(nSortType != 5)
                sMarketSelectionNames = ReorderArrayUsingSelectionID( nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, sMarketSelectionNames ); 
            // All associated arrays are reordered against nOrigAssocRunnerIDs, but with the same
            // nRankRunnerIDs that the market side uses.
            if(nAssocRace >= 0)
            {
                // On the associated side only codes -1, -11, -4, -6 and -7 leave an array
                // untouched. Indices, FC indices, ratings and selection names are reordered for
                // every code.
                if(nSortType != -1)
                    dAssocOdds1 = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocOdds1 ); 
                bAssocNonRunnerStatus = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, bAssocNonRunnerStatus);
                dAssocOdds2 = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocOdds2 ); 
                dAssocOdds3 = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocOdds3 ); 
                dAssocBackOdds1 = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocBackOdds1 ); 
                dAssocBackOdds2 = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocBackOdds2 ); 
                dAssocBackOdds3 = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocBackOdds3 ); 
                if(nSortType != -11)
                    dAssocLayOdds1 = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocLayOdds1 ); 
                dAssocLayOdds2 = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocLayOdds2 ); 
                dAssocLayOdds3 = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocLayOdds3 ); 
                dAssocRatios1 = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocRatios1 ); 
                dAssocRatios2 = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocRatios2 ); 
                dAssocRatios3 = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocRatios3 ); 
                if(nSortType != -4)
                    dAssocMatchedAmounts = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocMatchedAmounts ); 
                dAssocMatchedPercentages = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocMatchedPercentages ); 

                if(nSortType != -6)
                    dAssocProjBSPOdds = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocProjBSPOdds ); 
                if(nSortType != -7)
                    dAssocActualBSPOdds = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocActualBSPOdds );
                nAssocIndices = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, nAssocIndices ); 
                nAssocFCIndices = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, nAssocFCIndices );
                nAssocRatings = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, nAssocRatings ); 
                // This is the mirror of the market-ID rule: associated runner IDs are reordered
                // only for positive codes, so a negative or zero code keeps them as passed in.
                if(nSortType > 0)
                    nAssocRunnerIDs = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, nAssocRunnerIDs ); 
                sAssocSelectionNames = ReorderArrayUsingSelectionID( nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, sAssocSelectionNames ); 
            }
        }

        /// <summary>
        /// Writes the runner names and selection IDs of nRace, and of nAssocRace when it is at
        /// least 0, as comma-separated debug lines prefixed with the race index. It also writes the
        /// selection IDs from each race's MarketInfo.Runners list.
        /// </summary>
        private void OutputDebugNamesAndIDs(int nRace, int nAssocRace)
        {
            // The two separator lines are sent whether or not Parameters.LogDebug is set; only the
            // lists between them depend on that flag.
            Utils.LogDebug(DebugLog, "-----");
            if (Parameters.LogDebug)
            {
                string sNames = String.Empty;
                string sIDs = string.Empty;

                // Builds one string per list by appending. The first runner carries the label and
                // later runners add ", " before their value. For runners A (101) and B (102) the
                // result is "Market Selection Names: A, B" and "Market Selection IDs: 101, 102". A
                // race with no runners logs just the index and ": ".
                for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length; i++)
                {
                    if (i == 0)
                    {
                        sNames = "Market Selection Names: " + GlobalModule.TodaysBetfairRaces[nRace].Runners[i].Name;
                        sIDs = "Market Selection IDs: " + GlobalModule.TodaysBetfairRaces[nRace].Runners[i].SelectionID;
                    }
                    else
                    {
                        sNames = sNames + ", " + GlobalModule.TodaysBetfairRaces[nRace].Runners[i].Name;
                        sIDs = sIDs + ", " + GlobalModule.TodaysBetfairRaces[nRace].Runners[i].SelectionID;
                    }
                }
                Utils.LogDebug(DebugLog, String.Format("{0}: {1}", nRace.ToString(), sNames));
                Utils.LogDebug(DebugLog, String.Format("{0}: {1}", nRace.ToString(), sIDs));
                if (nAssocRace >= 0)
                {
                    // Both strings are cleared before the associated race is read, so its lines
                    // never carry the market race's values.
                    sNames = String.Empty;
                    sIDs = string.Empty;

                    for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nAssocRace].Runners.Length; i++)
                    {
                        if (i == 0)
                        {
                            sNames = "Associated Market Selection Names: " + GlobalModule.TodaysBetfairRaces[nAssocRace].Runners[i].Name;
                            sIDs = "Associated Market Selection IDs: " + GlobalModule.TodaysBetfairRaces[nAssocRace].Runners[i].SelectionID;
                        }
                        else
                        { 
                            sNames = sNames + ", " + GlobalModule.TodaysBetfairRaces[nAssocRace].Runners[i].Name;
                            sIDs = sIDs + ", " + GlobalModule.TodaysBetfairRaces[nAssocRace].Runners[i].SelectionID;
                        }
                    }
                    Utils.LogDebug(DebugLog, String.Format("{0}: {1}", nAssocRace.ToString(), sNames));
                    Utils.LogDebug(DebugLog, String.Format("{0}: {1}", nAssocRace.ToString(), sIDs));
                }

                // Only sNames is reused for the MarketInfo lists, and these loops add selection
                // IDs, not names. sIDs keeps its previous value and is not logged again.
                sNames = String.Empty;

                for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length; i++)
                {
                    if (i == 0)
                        sNames = "Market MarketInfo Selection IDs: " + GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID;
                    else
                        sNames = sNames + ", " + GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID;
                }
                Utils.LogDebug(DebugLog, String.Format("{0}: {1}", nRace.ToString(), sNames));
                if (nAssocRace >= 0)
                {
                    sNames = String.Empty;

                    for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length; i++)
                    {
                        if (i == 0)
                            sNames = "Associated Market MarketInfoSelection Names: " + GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID;
                        else
                            sNames = sNames + ", " + GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[i].SelectionID;
                    }
                    Utils.LogDebug(DebugLog, String.Format("{0}: {1}", nAssocRace.ToString(), sNames));
                }
            }
            Utils.LogDebug(DebugLog, "-----");
        }

        /// <summary>
        /// Sets dOdds (the prices a check will use) together with dBFOdds1-3, dBSPOdds and
        /// dRatios1-3. Each output is a fresh ToArray copy, so the caller's input arrays are never
        /// aliased. Trackside live prices are used only when bUseLiveOdds is set,
        /// ActualLivePricesExist accepts dLiveOdds and the race's Country is 3 or less. Otherwise
        /// dOdds comes from Betfair or BSP prices, chosen by market type, ExtendedOddsChecks, the
        /// place-for-win and win-for-place switches, bBSPOdds and nUseOdds.
        /// </summary>
        private void GetOddsForChecking( int nRace, MonitoredRaces theRace, int nUseOdds, bool bUseLiveOdds, bool bPlaceForWin, bool bWinForPlace, bool bBSPOdds,
                                         double[] dLiveOdds, double[] dBFWinOdds1, double[] dBFWinOdds2, double[] dBFWinOdds3, double[] dBFPlaceOdds1,
                                         double[] dBFPlaceOdds2, double[] dBFPlaceOdds3, double[] dProjBSPWinOdds, double[] dProjBSPPlaceOdds, 
                                         double[] dActualBSPWinOdds, double[] dActualBSPPlaceOdds, double[] dWinRatios1, double[]  dWinRatios2, 
                                         double[] dWinRatios3, double[] dPlaceRatios1, double[]  dPlaceRatios2, double[] dPlaceRatios3, ref double[] dOdds,
                                         ref double[] dBFOdds1, ref double[] dBFOdds2, ref double[] dBFOdds3, ref double[] dBSPOdds, ref double[] dRatios1,
                                         ref double[] dRatios2, ref double[] dRatios3 )
        {
            // This stays false unless live odds were requested and actually exist, so a race with
            // bUseLiveOdds off always takes the Betfair path.
            bool bTPPricesExist = false;

            if (bUseLiveOdds)
            {
                if (ActualLivePricesExist(dLiveOdds))
                    bTPPricesExist = true;
            }

            // For example, Country 5 with live prices present still goes to the Betfair branch,
            // and no fallback message is logged because bTPPricesExist is true.
            if (GlobalModule.TodaysBetfairRaces[nRace].Country <= 3 && bTPPricesExist != false)
            {
                // Use trackside odds as match odds, everything else stays Betfair.
                dOdds = dLiveOdds.ToArray();
                // MarketType 1 selects the win arrays. Any other value is treated as place.
                if (theRace.MarketType == 1)
                {
                    dBFOdds1 = dBFWinOdds1.ToArray();
                    dBFOdds2 = dBFWinOdds2.ToArray();
                    dBFOdds3 = dBFWinOdds3.ToArray();
                    // A positive InPlayDelay selects actual BSP prices and zero or less selects
                    // projected ones. The same test repeats in every branch below.
                    if (theRace.InPlayDelay > 0)
                        dBSPOdds = dActualBSPWinOdds.ToArray();
                    else
                        dBSPOdds = dProjBSPWinOdds.ToArray();
                    dRatios1 = dWinRatios1.ToArray();
                    dRatios2 = dWinRatios2.ToArray();
                    dRatios3 = dWinRatios3.ToArray();
                }
                else
                {
                    dBFOdds1 = dBFPlaceOdds1.ToArray();
                    dBFOdds2 = dBFPlaceOdds2.ToArray();
                    dBFOdds3 = dBFPlaceOdds3.ToArray();
                    if (theRace.InPlayDelay > 0)
                        dBSPOdds = dActualBSPPlaceOdds.ToArray();
                    else
                        dBSPOdds = dProjBSPPlaceOdds.ToArray();
                    dRatios1 = dPlaceRatios1.ToArray();
                    dRatios2 = dPlaceRatios2.ToArray();
                    dRatios3 = dPlaceRatios3.ToArray();
                }
            }
            else
            {
                // GlobalModule.FallbackToBetfairOdds only controls this message. The Betfair
                // selection below runs whether or not it is set.
                if (bUseLiveOdds && bTPPricesExist == false && GlobalModule.FallbackToBetfairOdds && Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format("{0}: No trackside prices. Falling back to Betfair odds", nRace.ToString()));

                if (theRace.MarketType == 1) // Win odds
                {
                    // With ExtendedOddsChecks, nUseOdds picks the price level and a BSP request on
                    // a non-BSP market falls back to level 1. Without it, nUseOdds is ignored and
                    // only level 1 or BSP prices are used.
                    if (GlobalModule.ExtendedOddsChecks)
                    {
                        // bPlaceForWin makes a win market check against place prices. Only dOdds
                        // changes; the other outputs still come from the win arrays.
                        if (bPlaceForWin)
                        {
                            if (bBSPOdds)
                            {
                                if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                                {
                                    if (theRace.InPlayDelay > 0)
                                        dOdds = dActualBSPPlaceOdds.ToArray();
                                    else
                                        dOdds = dProjBSPPlaceOdds.ToArray();
                                }
                                else
                                    dOdds = dBFPlaceOdds1.ToArray();
                            }
                            else
                            {
                                // Only 1, 2 and 3 select a level, and any other value gets level
                                // 1. For example, MarketType 1, extended checks on, no swap, no
                                // BSP and nUseOdds 2 give a copy of dBFWinOdds2. With extended
                                // checks off the same inputs give dBFWinOdds1.
                                switch (nUseOdds)
                                {
                                    case 1:
                                        dOdds = dBFPlaceOdds1.ToArray();
                                        break;
                                    case 2:
                                        dOdds = dBFPlaceOdds2.ToArray();
                                        break;
                                    case 3:
                                        dOdds = dBFPlaceOdds3.ToArray();
                                        break;
                                    default:
                                        dOdds = dBFPlaceOdds1.ToArray();
                                        break;
                                }
                            }
                        }
                        else
                        {
                            if (bBSPOdds)
                            {
                                if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                                {
                                    if (theRace.InPlayDelay > 0)
                                        dOdds = dActualBSPWinOdds.ToArray();
                                    else
                                        dOdds = dProjBSPWinOdds.ToArray();
                                }
                                else
                                    dOdds = dBFWinOdds1.ToArray();
                            }
                            else
                            {
                                switch (nUseOdds)
                                {
                                    case 1:
                                        dOdds = dBFWinOdds1.ToArray();
                                        break;
                                    case 2:
                                        dOdds = dBFWinOdds2.ToArray();
                                        break;
                                    case 3:
                                        dOdds = dBFWinOdds3.ToArray();
                                        break;
                                    default:
                                        dOdds = dBFWinOdds1.ToArray();
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // BSP prices are taken only when bBSPOdds is set and the race is a BSP
                        // market; every other case uses level-1 Betfair prices.
                        if (bPlaceForWin)
                        {
                            if (bBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                            {
                                if (theRace.InPlayDelay > 0)
                                    dOdds = dActualBSPPlaceOdds.ToArray();
                                else
                                    dOdds = dProjBSPPlaceOdds.ToArray();
                            }
                            else
                                dOdds = dBFPlaceOdds1.ToArray();
                        }
                        else
                        {
                            if (bBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                            {
                                if (theRace.InPlayDelay > 0)
                                    dOdds = dActualBSPWinOdds.ToArray();
                                else
                                    dOdds = dProjBSPWinOdds.ToArray();
                            }
                            else
                                dOdds = dBFWinOdds1.ToArray();
                        }
                    }

                    // The reference arrays always follow the market's own type, whatever dOdds was
                    // switched to above.
                    dBFOdds1 = dBFWinOdds1.ToArray();
                    dBFOdds2 = dBFWinOdds2.ToArray();
                    dBFOdds3 = dBFWinOdds3.ToArray();
                    if (theRace.InPlayDelay > 0)
                        dBSPOdds = dActualBSPWinOdds.ToArray();
                    else
                        dBSPOdds = dProjBSPWinOdds.ToArray();
                    dRatios1 = dWinRatios1.ToArray();
                    dRatios2 = dWinRatios2.ToArray();
                    dRatios3 = dWinRatios3.ToArray();
                }
                else
                {
                    if (GlobalModule.ExtendedOddsChecks)
                    {
                        // bWinForPlace mirrors bPlaceForWin: a place market checks against win
                        // prices, while the reference arrays set after this block stay on place
                        // prices.
                        if (bWinForPlace)
                        {
                            if (bBSPOdds)
                            {
                                if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                                {
                                    if (theRace.InPlayDelay > 0)
                                        dOdds = dActualBSPWinOdds.ToArray();
                                    else
                                        dOdds = dProjBSPWinOdds.ToArray();
                                }
                                else
                                    dOdds = dBFWinOdds1.ToArray();
                            }
                            else
                            {
                                switch (nUseOdds)
                                {
                                    case 1:
                                        dOdds = dBFWinOdds1.ToArray();
                                        break;
                                    case 2:
                                        dOdds = dBFWinOdds2.ToArray();
                                        break;
                                    case 3:
                                        dOdds = dBFWinOdds3.ToArray();
                                        break;
                                    default:
                                        dOdds = dBFWinOdds1.ToArray();
                                        break;
                                }
                            }
                        }
                        else
                        {
                            if (bBSPOdds)
                            {
                                if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                                {
                                    if (theRace.InPlayDelay > 0)
                                        dOdds = dActualBSPPlaceOdds.ToArray();
                                    else
                                        dOdds = dProjBSPPlaceOdds.ToArray();
                                }
                                else
                                    dOdds = dBFPlaceOdds1.ToArray();
                            }
                            else
                            {
                                switch (nUseOdds)
                                {
                                    case 1:
                                        dOdds = dBFPlaceOdds1.ToArray();
                                        break;
                                    case 2:
                                        dOdds = dBFPlaceOdds2.ToArray();
                                        break;
                                    case 3:
                                        dOdds = dBFPlaceOdds3.ToArray();
                                        break;
                                    default:
                                        dOdds = dBFPlaceOdds1.ToArray();
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (bWinForPlace)
                        {
                            if (bBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                            {
                                if (theRace.InPlayDelay > 0)
                                    dOdds = dActualBSPWinOdds.ToArray();
                                else
                                    dOdds = dProjBSPWinOdds.ToArray();
                            }
                            else
                                dOdds = dBFWinOdds1.ToArray();
                        }
                        else
                        {
                            if (bBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                            {
                                if (theRace.InPlayDelay > 0)
                                    dOdds = dActualBSPPlaceOdds.ToArray();
                                else
                                    dOdds = dProjBSPPlaceOdds.ToArray();
                            }
                            else
                                dOdds = dBFPlaceOdds1.ToArray();
                        }
                    }

                    // As on the win side, the place market's own Betfair, BSP and ratio arrays are
                    // copied, whichever prices dOdds uses.
                    dBFOdds1 = dBFPlaceOdds1.ToArray();
                    dBFOdds2 = dBFPlaceOdds2.ToArray();
                    dBFOdds3 = dBFPlaceOdds3.ToArray();
                    if (theRace.InPlayDelay > 0)
                        dBSPOdds = dActualBSPPlaceOdds.ToArray();
                    else
                        dBSPOdds = dProjBSPPlaceOdds.ToArray();
                    dRatios1 = dPlaceRatios1.ToArray();
                    dRatios2 = dPlaceRatios2.ToArray();
                    dRatios3 = dPlaceRatios3.ToArray();
                }
            }
            // Every output array is logged on its own line, each guarded by the debug flag, so the
            // chosen prices can be traced for each race.
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format("{0}: Odds to be used for checking={1}", nRace.ToString(),  Utils.OutputDArrayString(dOdds)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format("{0}: Betfair market odds1={1}", nRace.ToString(), Utils.OutputDArrayString(dBFOdds1)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format("{0}: Betfair market odds2={1}", nRace.ToString(), Utils.OutputDArrayString(dBFOdds2)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format("{0}: Betfair market odds3={1}", nRace.ToString(), Utils.OutputDArrayString(dBFOdds3)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format("{0}: Betfair projected BSP odds3={1}", nRace.ToString(), Utils.OutputDArrayString(dBSPOdds)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format("{0}: Odds ratios1={1}", nRace.ToString(), Utils.OutputDArrayString(dRatios1)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format("{0}: Odds ratios2={1}", nRace.ToString(), Utils.OutputDArrayString(dRatios2)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format("{0}: Odds ratios3={1}", nRace.ToString(), Utils.OutputDArrayString(dRatios3)));
        }

        /// <summary>
        /// Counts the entries in nRank equal to nRankValue. For nRank {1, 2, 2, 3} and value 2 it
        /// returns 2, and an empty array returns 0.
        /// </summary>
        private int GetNumAtCurrentRank(int nRankValue, int[] nRank)
        {
            int nNum = 0;

            for (int i = 0; i < nRank.Length; i++)
            {
                if (nRank[i] == nRankValue)
                    nNum++;
            }
            return nNum;
        }

        /// <summary>
        /// Returns the runner's ratio from the array matching nUseOdds: 2 reads dRatios2 and 3
        /// reads dRatios3. Every other value, including 0 or 4, returns dRatios1.
        /// </summary>
        private double GetOddsRatio(int nUseOdds, int nRunnerIndex, double[] dRatios1, double[] dRatios2, double[] dRatios3)
        {
            double dRatio = 0;
            
            // dRatios1 is indexed before nUseOdds is checked, so it must contain nRunnerIndex even
            // when level 2 or 3 is asked for. Otherwise an IndexOutOfRangeException is thrown.
            dRatio = dRatios1[nRunnerIndex];
            if (nUseOdds == 2)
                dRatio = dRatios2[nRunnerIndex];
            if (nUseOdds == 3)
                dRatio = dRatios3[nRunnerIndex];
            return dRatio;
        }
    }
}

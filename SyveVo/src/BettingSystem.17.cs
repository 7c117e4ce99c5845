/*
 * Filters horse runners on forecast price and checks which price sources a race currently has. The
 * rule methods take the running selection flag and return it. A flag that is already false passes
 * straight through, so the rules can be chained one after another. When a rule rejects a runner,
 * it writes the reason into that runner's Commentary and also logs it when Parameters.LogDebug is
 * on. The price-existence checks scan GlobalModule.TodaysBetfairRaces for runner prices between
 * 1.01 and 1000. The reorder method puts the per-runner arrays of a race, and of an optional
 * associated race, into the order of a ranked list of selection IDs, and the two debug methods log
 * those arrays before and after.
 */
using System;

using DevExpress.XtraEditors;

using BitFactory.Logging;

using MIVEFEN.Data;


namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        #region Implementation

        /// <summary>
        /// Applies the minimum forecast-movement rule, where movement is how far dOdds sits above
        /// dTheFCOdds. When Criteria.Horses.FCMvtType is 1, movement is a percentage of the
        /// fractional forecast price; for any other value it is the plain difference of the two
        /// decimal prices. A rejection writes to theRace.Runners[nRunnerIndex], so nRunnerIndex
        /// must be a valid index there.
        /// </summary>
        private bool CheckHorseMinFCPosMvt(int nRace, MonitoredRaces theRace, String sBetfairRacesSelectionName, bool bSelection,
                                           int nRunnerIndex, double dOdds, double dTheFCOdds)
        {
            // Rule chain: once an earlier check has rejected the runner, nothing here runs and its
            // existing commentary is left alone.
            if (bSelection)
            {
                // Percentage mode works on fractional prices, so each decimal price loses 1 before
                // the comparison.
                if (Criteria.Horses.FCMvtType == 1)
                {
                    // Pct
                    dOdds--;
                    // The forecast is reduced only when above 1, so a forecast of 0 stays 0 and
                    // reaches the zero guard below instead of becoming -1.
                    if (dTheFCOdds > 1)
                        dTheFCOdds--;

                    // Example: dOdds 5.0 becomes 4 and forecast 3.0 becomes 2, so movement is (4 -
                    // 2) / 2 * 100 = 100.00. A zero forecast gives movement 0 instead of a
                    // division by zero.
                    double dMvt = (dTheFCOdds == 0) ? 0 : Math.Round(((dOdds - dTheFCOdds) / dTheFCOdds) * 100, 2);
                    // A minimum within ±0.01 of zero counts as unset, which switches the whole
                    // rule off, so even negative movement passes.
                    if ((Criteria.Horses.MinFCPosMvt > -0.01) && (Criteria.Horses.MinFCPosMvt < 0.01))
                    {
                        // No min movement
                    }
                    else
                    {
                        // Movement below zero means the current price is shorter than the forecast
                        // price.
                        if (dMvt < 0)
                        {
                            // Negative movement (against the fav), so check if we're allowing it
                            // We only allow it if limits are set
                            if ((Criteria.Horses.MinFCNegMvt > -0.01) && (Criteria.Horses.MinFCNegMvt < 0.01))
                            {
                                // The runner is rejected only when both negative limits are unset
                                // (within ±0.01 of zero). If either limit is set, the runner
                                // passes this method, and no comparison with those limits is made
                                // here.
                                if ((Criteria.Horses.MaxFCNegMvt > -0.01) && (Criteria.Horses.MaxFCNegMvt < 0.01))
                                {
                                    bSelection = false;
                                    // The reason is stored on the runner so it can be shown later,
                                    // and with debug logging it is also written to DebugLog,
                                    // prefixed by the race number.
                                    theRace.Runners[nRunnerIndex].Commentary = String.Format(@"{0} - Negative movement against FC odds detected. Mvt:-{1:F2}%", sBetfairRacesSelectionName, dMvt);
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, String.Format(@"{0}: {1}", nRace, theRace.Runners[nRunnerIndex].Commentary));
                                }
                            }
                        }
                        else
                        {
                            // Zero or positive movement must reach the configured minimum.
                            // Example: with a minimum of 20, a movement of 15.5 is rejected and a
                            // movement of 20 is kept. A zero forecast gives movement 0, so it
                            // fails any positive minimum.
                            if (dMvt < Criteria.Horses.MinFCPosMvt)
                            {
                                bSelection = false;
                                theRace.Runners[nRunnerIndex].Commentary = String.Format(@"{0} - Movement against FC odds too little. Mvt:{1:F2}% Min Limit:{2:F2}%", sBetfairRacesSelectionName, dMvt, Criteria.Horses.MinFCPosMvt);
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, String.Format(@"{0}: {1}", nRace, theRace.Runners[nRunnerIndex].Commentary));
                            }
                        }
                    }
                }
                else
                {
                    // Fractional
                    double dMvt = (dTheFCOdds == 0) ? 0 : dOdds - dTheFCOdds;
                    // Difference mode compares raw decimal prices with nothing subtracted. For
                    // example, odds 6.0 against forecast 4.0 give movement 2, which a minimum of
                    // 2.5 rejects. As in percentage mode, a minimum within ±0.01 of zero disables
                    // the rule.
                    if ((Criteria.Horses.MinFCPosMvt > -0.01) && (Criteria.Horses.MinFCPosMvt < 0.01))
                    {
                        // No min movement
                    }
                    else
                    {
                        // Negative movement is handled as in the percentage branch: the runner is
                        // kept here unless both negative limits are unset.
                        if (dMvt < 0)
                        {
                            // Negative movement (against the fav), so check if we're allowing it
                            // We only allow it if limits are set
                            if ((Criteria.Horses.MinFCNegMvt > -0.01) && (Criteria.Horses.MinFCNegMvt < 0.01))
                            {
                                if ((Criteria.Horses.MaxFCNegMvt > -0.01) && (Criteria.Horses.MaxFCNegMvt < 0.01))
                                {
                                    bSelection = false;
                                    theRace.Runners[nRunnerIndex].Commentary = String.Format(@"{0} - Negative movement against FC odds detected. Mvt:-{1:F2}", sBetfairRacesSelectionName, dMvt);
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, String.Format(@"{0}: {1}", nRace, theRace.Runners[nRunnerIndex].Commentary));
                                }
                            }
                        }
                        else
                        {
                            // Here the minimum is in price units rather than percent, which is why
                            // these messages carry no % sign.
                            if (dMvt < Criteria.Horses.MinFCPosMvt)
                            {
                                bSelection = false;
                                theRace.Runners[nRunnerIndex].Commentary = String.Format(@"{0} - Movement against FC odds too little. Mvt:{1:F2} Min Limit:{2:F2}", sBetfairRacesSelectionName, dMvt, Criteria.Horses.MinFCPosMvt);
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, String.Format(@"{0}: {1}", nRace, theRace.Runners[nRunnerIndex].Commentary));
                            }
                        }
                    }
                }
            }
            // The method can turn the flag from true to false but never from false to true.
            return bSelection;
        }

        // Check whether horse FC price greater than max allowed
        private bool CheckHorseMaxFC(int nRace, MonitoredRaces theRace, String sBetfairRacesSelectionName, bool bSelection,
                                     int nRunnerIndex, double dFCOdds)
        {
            // Skipped when an earlier rule has already rejected the runner.
            if (bSelection)
            {
                // A MaxFC of zero or less disables the cap completely.
                if (Criteria.Horses.MaxFC > 0)
                {
                    // A forecast price of zero or less is treated as unknown, and the runner
                    // passes instead of being rejected.
                    if (dFCOdds > 0)
                    {
                        // The comparison is strict: with MaxFC 10, a forecast of 10 passes and
                        // 10.5 is rejected.
                        if (dFCOdds > Criteria.Horses.MaxFC)
                        {
                            bSelection = false;
                            theRace.Runners[nRunnerIndex].Commentary =
                                String.Format(@"{0} - Forecast price ({1:F2}) above maximum ({2:F2})", sBetfairRacesSelectionName, dFCOdds, Criteria.Horses.MaxFC);
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, String.Format(@"{0}: {1}", nRace, theRace.Runners[nRunnerIndex].Commentary));
                        }
                    }
                }
            }

            return bSelection;
        }

        // Check whether horse FC price less than min allowed
        private bool CheckHorseMinFC(int nRace, MonitoredRaces theRace, String sBetfairRacesSelectionName, bool bSelection,
                                     int nRunnerIndex, double dFCOdds)
        {
            // Skipped when an earlier rule has already rejected the runner.
            if (bSelection)
            {
                // A MinFC of zero or less disables the floor.
                if (Criteria.Horses.MinFC > 0)
                {
                    // A missing forecast of zero or less passes, so an unpriced runner is never
                    // rejected by this rule.
                    if (dFCOdds > 0)
                    {
                        // The comparison is strict: with MinFC 3, a forecast of 2.75 is rejected
                        // and 3 is kept.
                        if (dFCOdds < Criteria.Horses.MinFC)
                        {
                            bSelection = false;
                            theRace.Runners[nRunnerIndex].Commentary =
                                String.Format(@"{0} - Forecast price ({1:F2}) below minimum ({2:F2})", sBetfairRacesSelectionName, dFCOdds, Criteria.Horses.MinFC);
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, String.Format(@"{0}: {1}", nRace, theRace.Runners[nRunnerIndex].Commentary));
                        }
                    }
                }
            }

            return bSelection;
        }

        // Whether there are any runners in the Betfair race with prices
        private bool ActualPricesExist(int nRace, bool useLayPrices = false)
        {
            // Reads the exchange runners in MarketInfo.Runners. Unlike the percentage overload, it
            // does not leave out non-runners.
            bool bActualPricesExist = false;

            // The flag is part of the loop condition, so the scan stops at the first priced
            // runner; an empty runner array gives false.
            for (int nIndex = 0; (!bActualPricesExist) && (nIndex < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length); nIndex++)
            {
                // useLayPrices selects the best lay level instead of the best back level.
                if (useLayPrices)
                {
                    // A price counts only if it lies between 1.01 and 1000 and some amount is
                    // available at it, so a quoted price with nothing available is ignored.
                    if ((GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].Lay1Price >= 1.01) && (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].Lay1Price <= 1000) &&
                        (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].Lay1AmountAvailable > 0))
                        bActualPricesExist = true;
                }
                else
                {
                    // The same range and available-amount test, applied to the best back price.
                    if ((GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].Back1Price >= 1.01) && (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].Back1Price <= 1000) &&
                        (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].Back1AmountAvailable > 0))
                        bActualPricesExist = true;
                }
            }

            return bActualPricesExist;
        }

        // Whether enough of the runners in the Betfair race have prices
        private bool ActualPricesExist(int nRace, double minPctWithPrices, bool useLayPrices = false)
        {
            // This overload counts only runners not flagged NonRunner and compares the share that
            // has a price with minPctWithPrices, a percentage on a 0 to 100 scale.
            int nRunnerCount = 0;
            int nPriceCount = 0;

            for (int nIndex = 0; nIndex < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length; nIndex++)
            {
                // Non-runners are left out of both the count of runners and the count of priced
                // runners.
                if (!GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].NonRunner)
                {
                    nRunnerCount++;
                    if (useLayPrices)
                    {
                        if ((GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].Lay1Price >= 1.01) && (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].Lay1Price <= 1000) &&
                            (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].Lay1AmountAvailable > 0))
                            nPriceCount++;
                    }
                    else
                    {
                        // The same 1.01 to 1000 range and positive available amount are required
                        // as in the overload above.
                        if ((GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].Back1Price >= 1.01) && (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].Back1Price <= 1000) &&
                            (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].Back1AmountAvailable > 0))
                            nPriceCount++;
                    }
                }
            }

            // Example: 8 runners with 6 priced give 75.00. If no runner is left after non-runners
            // are removed, 0 / 0.0 is NaN, and NaN compared with any minimum is false, so the
            // method returns false.
            double dPctWithPrices = Math.Round((nPriceCount / (double)nRunnerCount) * 100, 2);
            // Written to the console on every call, whatever the value of Parameters.LogDebug.
            Console.WriteLine("{0} - Pct of runners with prices = {1:F2}", nRace, dPctWithPrices);
            // The comparison is inclusive, so 75.00 meets a minimum of 75.
            if (dPctWithPrices >= minPctWithPrices)
                return true;

            return false;
        }

        // Whether there are any runners in the Betfair race with BSP prices
        private bool ActualBSPPricesExist(double[] dBSPOdds)
        {
            // A null or empty array gives false.
            bool bActualPricesExist = false;

            if (dBSPOdds == null)
                return bActualPricesExist;

            for (int nIndex = 0; (!bActualPricesExist) && (nIndex < dBSPOdds.Length); nIndex++)
            {
                // Values outside 1.01 to 1000, such as 0 for a missing price, do not count; the
                // loop ends at the first value inside the range.
                if ((dBSPOdds[nIndex] >= 1.01) && (dBSPOdds[nIndex] <= 1000))
                    bActualPricesExist = true;
            }

            return bActualPricesExist;
        }

        // Whether there are any runners in the Betfair race with BSP prices
        private bool ActualBSPPricesExist(int nRace)
        {
            // Reads ActualSPPrice from the exchange runners. Unlike the back and lay checks, there
            // is no available-amount test.
            bool bActualPricesExist = false;

            for (int nIndex = 0; (!bActualPricesExist) && (nIndex < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length); nIndex++)
            {
                // The same 1.01 to 1000 range as the other checks, stopping at the first runner
                // that has one.
                if ((GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].ActualSPPrice >= 1.01) && (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].ActualSPPrice <= 1000))
                    bActualPricesExist = true;
            }

            return bActualPricesExist;
        }

        // Whether there are any runners with live prices
        private bool ActualLivePricesExist(double[] dLiveOdds)
        {
            // A null or empty array gives false.
            bool bActualPricesExist = false;

            if (dLiveOdds == null)
                return bActualPricesExist;

            for (int nIndex = 0; (!bActualPricesExist) && (nIndex < dLiveOdds.Length); nIndex++)
            {
                // The same range test as the BSP array overload, stopping at the first value
                // inside the range.
                if ((dLiveOdds[nIndex] >= 1.01) && (dLiveOdds[nIndex] <= 1000))
                    bActualPricesExist = true;
            }

            return bActualPricesExist;
        }

        // Whether there are any runners in the Betfair race with live prices
        private bool ActualLivePricesExist(int nRace)
        {
            // Picks the live price source by sport: Sports.Dogs races use
            // Criteria.Dogs.LiveOddsType, and every other sport uses Criteria.Horses.LiveOddsType.
            bool bActualPricesExist = false;

            if (GlobalModule.TodaysBetfairRaces[nRace].Sport == (int)Sports.Dogs)
            {
                switch (Criteria.Dogs.LiveOddsType)
                {
                    // Type 1 relies on first-show prices alone.
                    case 1:
                        bActualPricesExist = ActualFirstShowPricesExist(nRace);
                        break;

                    default:
                        // Every other type accepts either trackside or SL bookie prices. Both
                        // helpers run before the OR, so both scans always happen.
                        bool bExistsTracksideOdds = ActualTracksidePricesExist(nRace);
                        bool bExistsSLBookieOdds = ActualSLBookiePricesExist(nRace);
                        bActualPricesExist = (bExistsTracksideOdds || bExistsSLBookieOdds);
                        break;
                }
            }
            else
            {
                // The same choice as for dogs, but driven by the horse criteria.
                switch (Criteria.Horses.LiveOddsType)
                {
                    case 1:
                        bActualPricesExist = ActualFirstShowPricesExist(nRace);
                        break;

                    default:
                        bool bExistsTracksideOdds = ActualTracksidePricesExist(nRace);
                        bool bExistsSLBookieOdds = ActualSLBookiePricesExist(nRace);
                        bActualPricesExist = (bExistsTracksideOdds || bExistsSLBookieOdds);
                        break;

                }
            }

            return bActualPricesExist;
        }

        // Whether there are any runners in the Racing race with Trackside prices
        private bool ActualTracksidePricesExist(int nRace)
        {
            // Scans the race's own Runners list, not MarketInfo.Runners, for a TracksideOdds value
            // between 1.01 and 1000, and stops at the first one found.
            bool bActualPricesExist = false;

            for (int nIndex = 0; (!bActualPricesExist) && (nIndex < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length); nIndex++)
            {
                if ((GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].TracksideOdds >= 1.01) && (GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].TracksideOdds <= 1000))
                    bActualPricesExist = true;
            }

            return bActualPricesExist;
        }

        // Whether there are any runners in the Racing race with bookie prices
        private bool ActualSLBookiePricesExist(int nRace)
        {
            bool bActualPricesExist = false;

            // The same scan, but on SLBookieOdds.
            for (int nIndex = 0; (!bActualPricesExist) && (nIndex < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length); nIndex++)
            {
                if ((GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].SLBookieOdds >= 1.01) && (GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].SLBookieOdds <= 1000))
                    bActualPricesExist = true;
            }

            return bActualPricesExist;
        }

        // Whether there are any runners in the Racing race with First Show prices
        private bool ActualFirstShowPricesExist(int nRace)
        {
            bool bActualPricesExist = false;

            // The same scan, but on FirstShow.
            for (int nIndex = 0; (!bActualPricesExist) && (nIndex < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length); nIndex++)
            {
                if ((GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].FirstShow >= 1.01) && (GlobalModule.TodaysBetfairRaces[nRace].Runners[nIndex].FirstShow <= 1000))
                    bActualPricesExist = true;
            }

            return bActualPricesExist;
        }

        // Output arrays used for debugging purposes
        private void OutputUnorderedDebugArrays(int nRace, double[] dMarketOdds1, double[] dMarketProjBSPOdds, double[] dMarketLiveOdds,
                                                double[] dMarketMatchedAmounts, long[] nMarketRatings, long[] nMarketRunnerIDs, int[] nMarketIndices,
                                                String[] sMarketSelectionNames, double[] dAssocOdds1, double[] dAssocProjBSPOdds, double[] dAssocMatchedAmounts,
                                                long[] nAssocRunnerIDs, int[] nAssocIndices, String[] sAssocSelectionNames, int nAssocRace)
        {
            // Each line checks Parameters.LogDebug separately, so no array is formatted when debug
            // logging is off. Every line is prefixed with nRace, including the lines for the
            // associated race.
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: SelectionIDs ={1}", nRace, Utils.OutputIArrayString(nMarketRunnerIDs)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Names ={1}", nRace, Utils.OutputSArrayString(sMarketSelectionNames)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Live odds ={1}", nRace, Utils.OutputDArrayString(dMarketLiveOdds)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Betfair market odds ={1}", nRace, Utils.OutputDArrayString(dMarketOdds1)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Betfair market projected BSP odds ={1}", nRace, Utils.OutputDArrayString(dMarketProjBSPOdds)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Betfair indices ={1}", nRace, Utils.OutputIArrayString(nMarketIndices)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Market matched amounts ={1}", nRace, Utils.OutputDArrayString(dMarketMatchedAmounts)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Market ratings ={1}", nRace, Utils.OutputIArrayString(nMarketRatings)));
            // A "---" line separates the market section from the associated section, and another
            // one follows the associated section.
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"---"));

            // A negative nAssocRace means there is no associated race, so its arrays are neither
            // read nor logged.
            if (nAssocRace >= 0)
            {
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"{0}: Associated SelectionIDs ={1}", nRace, Utils.OutputIArrayString(nAssocRunnerIDs)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"{0}: Associated Names ={1}", nRace, Utils.OutputSArrayString(sAssocSelectionNames)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"{0}: Betfair associated market odds ={1}", nRace, Utils.OutputDArrayString(dAssocOdds1)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"{0}: Betfair associated market projected BSP odds ={1}", nRace, Utils.OutputDArrayString(dAssocProjBSPOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"{0}: Associated Betfair indices ={1}", nRace, Utils.OutputIArrayString(nAssocIndices)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"{0}: Associated market matched amounts ={1}", nRace, Utils.OutputDArrayString(dAssocMatchedAmounts)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"---"));
            }
        }

        // Output arrays used for debugging purposes
        private void OutputReorderedDebugArrays(int nRace, double[] dMarketOdds1, double[] dMarketProjBSPOdds, double[] dMarketActualBSPOdds,
                                                double[] dMarketLiveOdds, double[] dMarketFCOdds, double[] dMarketMatchedAmounts, long[] nMarketRunnerIDs, 
                                                int[] nMarketIndices, long[] nMarketRatings, String[] sMarketSelectionNames, double[] dAssocOdds1, 
                                                double[] dAssocProjBSPOdds, double[] dAssocActualBSPOdds,  double[] dAssocMatchedAmounts, long[] nAssocRunnerIDs, 
                                                int[] nAssocIndices,  long[] nAssocRatings, String[] sAssocSelectionNames, int nAssocRace)
        {
            // Compared with the unordered dump, this one adds FC odds and actual BSP odds, also
            // logs the associated ratings, and writes no separator lines.
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: SelectionIDs (reordered) ={1}", nRace, Utils.OutputIArrayString(nMarketRunnerIDs)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Names (reordered) ={1}", nRace, Utils.OutputSArrayString(sMarketSelectionNames)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Live odds (reordered) ={1}", nRace, Utils.OutputDArrayString(dMarketLiveOdds)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: FC odds (reordered) ={1}", nRace, Utils.OutputDArrayString(dMarketFCOdds)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Betfair market odds (reordered) ={1}", nRace, Utils.OutputDArrayString(dMarketOdds1)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Betfair market projected BSP odds (reordered) ={1}", nRace, Utils.OutputDArrayString(dMarketProjBSPOdds)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Betfair market actual BSP odds (reordered) ={1}", nRace, Utils.OutputDArrayString(dMarketActualBSPOdds)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Betfair indices (reordered) ={1}", nRace, Utils.OutputIArrayString(nMarketIndices)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Market matched amounts (reordered) ={1}", nRace, Utils.OutputDArrayString(dMarketMatchedAmounts)));
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, String.Format(@"{0}: Market ratings (reordered) ={1}", nRace, Utils.OutputIArrayString(nMarketRatings)));

            // A negative nAssocRace means there is no associated race, so its arrays are skipped.
            if (nAssocRace >= 0)
            {
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"{0}: Associated SelectionIDs (reordered) ={1}", nRace, Utils.OutputIArrayString(nAssocRunnerIDs)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"{0}: Associated Names (reordered) ={1}", nRace, Utils.OutputSArrayString(sAssocSelectionNames)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"{0}: Betfair associated market odds (reordered) ={1}", nRace, Utils.OutputDArrayString(dAssocOdds1)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"{0}: Betfair associated market projected BSP odds (reordered) ={1}", nRace, Utils.OutputDArrayString(dAssocProjBSPOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"{0}: Betfair associated market actual BSP odds (reordered) ={1}", nRace, Utils.OutputDArrayString(dAssocActualBSPOdds)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"{0}: Associated Betfair indices (reordered) ={1}", nRace, Utils.OutputIArrayString(nAssocIndices)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"{0}: Associated market matched amounts (reordered) ={1}", nRace, Utils.OutputDArrayString(dAssocMatchedAmounts)));
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, String.Format(@"{0}: Associated market ratings (reordered) ={1}", nRace, Utils.OutputIArrayString(nAssocRatings)));
            }
        }

        // Reorder the arrays for the Betfair market and associated market into the correct order
        private void ReorderArraysIntoCorrectOrder(int nRace, int nAssocRace, int nSortType,
                                                   ref double[] dMarketLiveOdds, ref double[] dMarketFCOdds, ref double[] dMarketOdds1,
                                                   ref double[] dMarketOdds2, ref double[] dMarketOdds3,
                                                   ref double[] dBackOdds1, ref double[] dBackOdds2, ref double[] dBackOdds3,
                                                   ref double[] dLayOdds1, ref double[] dLayOdds2, ref double[] dLayOdds3,
                                                   ref double[] dMarketRatios1, ref double[] dMarketRatios2, ref double[] dMarketRatios3,
                                                   ref double[] dMarketProjBSPOdds, ref double[] dMarketActualBSPOdds,
                                                   ref double[] dMarketMatchedAmounts, ref double[] dMarketMatchedPercentages,
                                                   ref long[] nMarketRunnerIDs, ref int[] nMarketIndices, ref int[] nFCIndices, ref long[] nMarketRatings,
                                                   ref String[] sMarketSelectionNames,
                                                   ref double[] dAssocOdds1, ref double[] dAssocOdds2, ref double[] dAssocOdds3,
                                                   ref double[] dAssocBackOdds1, ref double[] dAssocBackOdds2, ref double[] dAssocBackOdds3,
                                                   ref double[] dAssocLayOdds1, ref double[] dAssocLayOdds2, ref double[] dAssocLayOdds3,
                                                   ref double[] dAssocRatios1, ref double[] dAssocRatios2, ref double[] dAssocRatios3,
                                                   ref double[] dAssocProjBSPOdds, ref double[] dAssocActualBSPOdds,
                                                   ref double[] dAssocMatchedAmounts, ref double[] dAssocMatchedPercentages,
                                                   ref long[] nAssocRunnerIDs, ref int[] nAssocIndices, ref int[] nAssocFCIndices, ref long[] nAssocRatings,
                                                   ref String[] sAssocSelectionNames, ref bool[] bNonRunnerStatus, ref bool[] bAssocNonRunnerStatus,
                                                   ref double[] dMarketAvailableAmounts, ref double[] dAssocAvailableAmounts,
                                                   long[] nRankRunnerIDs, long[] nOrigMarketRunnerIDs, long[] nOrigAssocRunnerIDs)
        {
            // Each array is replaced by what ReorderArrayUsingSelectionID returns, which maps
            // entries from the order of nOrigMarketRunnerIDs to the order of nRankRunnerIDs.
            // Because the parameters are ref, the caller's variables receive the reordered arrays.
            // The market array matching nSortType is left as passed, so for all arrays to line up
            // it must already be in ranked order. Note that SortType.BackOdds leaves
            // dMarketLiveOdds alone, not dBackOdds1.
            if (nSortType != (int)BetCriteria.SortType.BackOdds)
                dMarketLiveOdds = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketLiveOdds);
            if (nSortType != (int)BetCriteria.SortType.FCOdds)
                dMarketFCOdds = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketFCOdds);
            if (nSortType != (int)BetCriteria.SortType.Odds)
                dMarketOdds1 = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketOdds1);

            // Non-runner flags, second and third price levels, back odds and ratios have no
            // matching sort type, so they are always reordered.
            bNonRunnerStatus = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, bNonRunnerStatus);
            dMarketOdds2 = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketOdds2);
            dMarketOdds3 = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketOdds3);

            dBackOdds1 = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dBackOdds1);
            dBackOdds2 = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dBackOdds2);
            dBackOdds3 = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dBackOdds3);

            // SortType.LayOdds skips only the first lay level; levels 2 and 3 always move.
            if (nSortType != (int)BetCriteria.SortType.LayOdds)
                dLayOdds1 = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dLayOdds1);
            dLayOdds2 = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dLayOdds2);
            dLayOdds3 = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dLayOdds3);

            dMarketRatios1 = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketRatios1);
            dMarketRatios2 = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketRatios2);
            dMarketRatios3 = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketRatios3);

            // SortType.Volume skips matched amounts; matched percentages and available amounts are
            // always reordered.
            if (nSortType != (int)BetCriteria.SortType.Volume)
                dMarketMatchedAmounts = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketMatchedAmounts);
            dMarketMatchedPercentages = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketMatchedPercentages);
            dMarketAvailableAmounts = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketAvailableAmounts);

            // ProjBSP, LTT, TI, FI and RI skip, in turn, projected BSP, actual BSP, market
            // indices, FC indices and ratings.
            if (nSortType != (int)BetCriteria.SortType.ProjBSP)
                dMarketProjBSPOdds = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketProjBSPOdds);
            if (nSortType != (int)BetCriteria.SortType.LTT)
                dMarketActualBSPOdds = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, dMarketActualBSPOdds);
            if (nSortType != (int)BetCriteria.SortType.TI)
                nMarketIndices = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, nMarketIndices);
            if (nSortType != (int)BetCriteria.SortType.FI)
                nFCIndices = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, nFCIndices);
            if (nSortType != (int)BetCriteria.SortType.RI)
                nMarketRatings = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, nMarketRatings);

            // Market runner IDs are reordered only when nSortType is negative; for zero or
            // positive sort types they stay as passed.
            if (nSortType < 0)
                nMarketRunnerIDs = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, nMarketRunnerIDs);
            // SortType.Alphabetical leaves the names as passed.
            if (nSortType != (int)BetCriteria.SortType.Alphabetical)
                sMarketSelectionNames = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigMarketRunnerIDs, sMarketSelectionNames);

            // Associated arrays are handled only when nAssocRace is 0 or more. They map from
            // nOrigAssocRunnerIDs to the same ranked ID list used for the market.
            if (nAssocRace >= 0)
            {
                // The skip checks here compare with the negated sort type, so -SortType.Odds
                // leaves dAssocOdds1 as passed.
                if (nSortType != -(int)BetCriteria.SortType.Odds)
                    dAssocOdds1 = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocOdds1);

                bAssocNonRunnerStatus = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigAssocRunnerIDs, bAssocNonRunnerStatus);

                dAssocOdds2 = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocOdds2);
                dAssocOdds3 = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocOdds3);

                dAssocBackOdds1 = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocBackOdds1);
                dAssocBackOdds2 = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocBackOdds2);
                dAssocBackOdds3 = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocBackOdds3);

                // -SortType.LayOdds skips only the first associated lay level.
                if (nSortType != -(int)BetCriteria.SortType.LayOdds)
                    dAssocLayOdds1 = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocLayOdds1);
                dAssocLayOdds2 = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocLayOdds2);
                dAssocLayOdds3 = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocLayOdds3);

                dAssocRatios1 = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocRatios1);
                dAssocRatios2 = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocRatios2);
                dAssocRatios3 = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocRatios3);

                // -SortType.Volume skips associated matched amounts; percentages and available
                // amounts always move.
                if (nSortType != -(int)BetCriteria.SortType.Volume)
                    dAssocMatchedAmounts = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocMatchedAmounts);
                dAssocMatchedPercentages = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocMatchedPercentages);
                dAssocAvailableAmounts = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocAvailableAmounts);

                // -ProjBSP and -LTT skip the associated projected and actual BSP arrays.
                if (nSortType != -(int)BetCriteria.SortType.ProjBSP)
                    dAssocProjBSPOdds = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocProjBSPOdds);
                if (nSortType != -(int)BetCriteria.SortType.LTT)
                    dAssocActualBSPOdds = ReorderArrayUsingSelectionID(nRace, nRankRunnerIDs, nOrigAssocRunnerIDs, dAssocActualBSPOdds);
                // Associated indices, FC indices and ratings are reordered whatever the value of
                // nSortType.
                nAssocIndices = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, nAssocIndices);
                nAssocFCIndices = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, nAssocFCIndices);
                nAssocRatings = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, nAssocRatings);

                // Associated runner IDs are reordered only when nSortType is positive, so a sort
                // type of zero reorders neither runner ID array.
                if (nSortType > 0)
                    nAssocRunnerIDs = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, nAssocRunnerIDs);
                sAssocSelectionNames = ReorderArrayUsingSelectionID(nAssocRace, nRankRunnerIDs, nOrigAssocRunnerIDs, sAssocSelectionNames);
            }
        }
        #endregion
    }
}

/*
 * Filters the back and lay selection strings the host passes in, keeping only runners whose price
 * lies inside a min/max range picked by how many runners the monitored race has selected. One, two
 * and three selected runners each have their own range; any other count gives a range that nothing
 * can pass. Initialise or the Config dialog fills the six bounds and the price source, and
 * SaveConfig packs them into one pipe-separated string through Utils.EDCode. GetSelections gets
 * the range from GetOddsRange, then FilterSelectionsByOdds maps each selection ID to a market
 * runner and asks GetOdds for its price. Debug lines go to Diagnostics.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using MIVEFEN.Utils;

namespace CondOddsRange
{
    // Conditional Odds Range PlugIn
    // This class provides plug-in functionality to The Bot Engine
    public class CondOddsRange : IPostSelectPluginInterface
    {
        /// <summary>
        /// Set true only after a seven-field parse or an accepted dialog, and never reset to false,
        /// so a later Initialise with bad parameters still returns true.
        /// </summary>
        private bool Initialised = false;
        private string TabName;
        private string PluginName = "CondOddsRange";
        private int Sport = 3;
        private int PluginType = 3;
        private bool Configurable = true;
        /// <summary>
        /// Initialise stores the incoming string here even when it fails to parse; Config and
        /// GetConfigDetails overwrite it with SaveConfig output.
        /// </summary>
        private string PluginParams = string.Empty;

        /// <summary>
        /// Each pair is an inclusive range for one selected-runner count; GetOddsRange turns any
        /// bound below 0.01, including the default 0, into 1001, so an unset pair lets nothing
        /// through.
        /// </summary>
        private double MinOdds1 = 0;
        private double MaxOdds1 = 0;
        private double MinOdds2 = 0;
        private double MaxOdds2 = 0;
        private double MinOdds3 = 0;
        private double MaxOdds3 = 0;
        /// <summary>
        /// 0 uses the best back or lay price, 1 uses the BSP rules in GetOdds, and any other value
        /// makes GetOdds return 1001 so every selection is dropped.
        /// </summary>
        private int OddsType = 0;


        #region IPostSelectPluginInterface Members

        // Get the name of this plugin.
        public string GetName()
        {
            return PluginName;
        }

        // Get which sport this plugin is for.
        public int GetSport()
        {
            return Sport;
        }

        // Get the type of this plugin.
        public int GetType()
        {
            return PluginType;
        }

        // Is this plugin (object) initialised ready for use.
        public bool IsInitialised()
        {
            return (Initialised);
        }

        // Initialise this plugin version (same code but running in its own object instance).
        public bool Initialise(string sTabName, string sParameters)
        {
            TabName = sTabName;
            PluginParams = sParameters;

            // The string from Utils.EDCode with a false flag must split into exactly seven fields
            // in SaveConfig's order; with any other count, every field keeps its previous value.
            string[] tabularParams = Utils.EDCode(sParameters, false).Split('|');
            if (tabularParams.Length == 7)
            {
                MinOdds1 = Utils.GetDouble(tabularParams[0].Trim(), 1.01);
                MaxOdds1 = Utils.GetDouble(tabularParams[1].Trim(), 1000);
                MinOdds2 = Utils.GetDouble(tabularParams[2].Trim(), 1.01);
                MaxOdds2 = Utils.GetDouble(tabularParams[3].Trim(), 1000);
                MinOdds3 = Utils.GetDouble(tabularParams[4].Trim(), 1.01);
                MaxOdds3 = Utils.GetDouble(tabularParams[5].Trim(), 1000);
                OddsType = Utils.GetInt(tabularParams[6].Trim(), 0);

                Initialised = true;
            }

            return (Initialised);
        }

        // Is this plugin configurable.
        public bool IsConfigurable()
        {
            return (Configurable);
        }

        // Provide a configuration dialog box to configure this plug-in (if configurable)
        public string Config()
        {
            // The dialog works on copies of the current values; they are copied back, PluginParams
            // rebuilt and Initialised set only when it was not cancelled, so cancelling returns
            // the old PluginParams unchanged.
            CondOddsRangeConfig dlgConfig = new CondOddsRangeConfig();

            dlgConfig.TabName = TabName;
            dlgConfig.PluginParams = PluginParams;

            dlgConfig.MinOdds1 = MinOdds1;
            dlgConfig.MaxOdds1 = MaxOdds1;
            dlgConfig.MinOdds2 = MinOdds2;
            dlgConfig.MaxOdds2 = MaxOdds2;
            dlgConfig.MinOdds3 = MinOdds3;
            dlgConfig.MaxOdds3 = MaxOdds3;
            dlgConfig.OddsType = OddsType;
            


            dlgConfig.ShowDialog();

            if (!dlgConfig.WasCancelled)
            {
                MinOdds1 = dlgConfig.MinOdds1;
                MaxOdds1 = dlgConfig.MaxOdds1;
                MinOdds2 = dlgConfig.MinOdds2;
                MaxOdds2 = dlgConfig.MaxOdds2;
                MinOdds3 = dlgConfig.MinOdds3;
                MaxOdds3 = dlgConfig.MaxOdds3;
                OddsType = dlgConfig.OddsType;
                

                PluginParams = SaveConfig();

                Initialised = true;
            }

            // Disposed only after its properties have been read back, since the values are taken
            // from the dialog after ShowDialog returns.
            dlgConfig.Dispose();

            return PluginParams;
        }

        // Provide a string of configuration information about this plug-in (for logging)
        public string GetConfigDetails()
        {
            // make sure the Plugin Params are up to date
            PluginParams = SaveConfig();

            return (PluginParams);
        }

        // Run selection using data passed in
        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, ref string backSelections, ref string laySelections, out string errorMsg)
        {
            errorMsg = string.Empty;

            // start with an 'odds invalid' value because nothing has been selected
            double minSelOdds = 1001;
            double maxSelOdds = 1001;

            // PreConditions returns true, so both strings are filtered; the else branch clears
            // both and sets errorMsg only if it returns false.
            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                // A null or empty string is left as it is; the lay pass below passes true so
                // Lay1Price is used instead of Back1Price.
                if (!string.IsNullOrEmpty(backSelections))
                {
                    // get the odds range to use to filter the selections
                    GetOddsRange(systemRaceDetails, out minSelOdds, out maxSelOdds);

                    // filter the chosen selections
                    backSelections = FilterSelectionsByOdds(Parameters, Criteria, globalRaceDetails, backSelections, minSelOdds, maxSelOdds, false);
                }

                if (!string.IsNullOrEmpty(laySelections))
                {
                    // get the odds range to use to filter the selections
                    GetOddsRange(systemRaceDetails, out minSelOdds, out maxSelOdds);

                    // filter the chosen selections
                    laySelections = FilterSelectionsByOdds(Parameters, Criteria, globalRaceDetails, laySelections, minSelOdds, maxSelOdds, true);
                }
            }
            else
            {
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = "PLUGIN: Invalid pre-conditions";
            }
        }
        #endregion


        /// <summary>
        /// Returns true whatever arguments it gets.
        /// </summary>
        private bool PreConditions(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails)
        {
            return true;
        }


        // Filter out any selections that weren't selected because of betting criteria (eg price too short)
        private string FilterSelectionsByOdds(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, string selectionsToCheck, double minOdds, double maxOdds, bool useLayOdds)
        {
            int index = -1;
            double odds = 0;

            // split highlighted selections
            string[] thePreSelections = selectionsToCheck.Split('|');

            if (thePreSelections.Length == 0)
            {
                return string.Empty;
            }

            List<string> theSelections = new List<string>();

            int numberOfSelections = 0;

            for (int i = 0; i < thePreSelections.Length; i++)
            {
                // Each item starts with the selection ID before the first underscore, e.g.
                // "12345_2" gives 12345; Convert.ToInt64 throws on non-numeric text and the
                // exception leaves GetSelections.
                Int64 selID = Convert.ToInt64(thePreSelections[i].Split('_')[0]);

                // Lookup runnerIndex
                index = GetMarketRunnerIndexFromSelectionID(globalRaceDetails, selID);

                // -1 means the ID is not in the market runners and -2 means there is no runner
                // array; both skip the selection.
                if (index >= 0)
                {
                    // get the Odds to use for this selection
                    odds = GetOdds(Parameters, Criteria, globalRaceDetails, index, OddsType, useLayOdds);

                    // Prices outside 1.01 to 1000, including the 1001 marker from GetOdds, reject
                    // the runner by resetting index to -1.
                    if (odds < 1.01 || odds > 1000)
                    {
                        index = -1;
                    }
                }


                // if the odds to use for this selection is within the min and max odds, add it to the selections list
                if ((index >= 0) && (odds >= minOdds && odds <= maxOdds))
                {
                    // The whole original item, suffix included, is kept, and input order is
                    // preserved.
                    theSelections.Add(thePreSelections[i]);
                    ++numberOfSelections;

                    Diagnostics.LogDebug(TabName, PluginName, string.Format("{0} - Passed odds check", GetRunnerName(globalRaceDetails, selID)));

                }
            }

            // rebuild the selections string, if there are any selections
            string selectionString = string.Empty;

            if (theSelections.Count > 0)
            {
                // Recreate selection string
                selectionString = theSelections[0];
                // Rejoins kept items with '|', e.g. ["1_a","2_b"] becomes "1_a|2_b"; if none
                // passed, the result is empty.
                for (int j = 1; j < theSelections.Count; j++)
                {
                    selectionString = selectionString + @"|" + theSelections[j];
                }
            }

            return selectionString;
        }


        private int GetNumberOfSelections(MonitoredRaces theRace)
        {
            // A null race or selected-runner list counts as zero, which GetOddsRange maps to the
            // 1001 range.
            if (theRace == null || theRace.SelectedRunners == null)
                return 0;

            return theRace.SelectedRunners.Count;
        }


        /// <summary>
        /// Both bounds default to 1001; since FilterSelectionsByOdds rejects any price above 1000,
        /// that range removes every selection. Example: two selected runners with MinOdds2 2.0 and
        /// MaxOdds2 6.0 keeps runners priced 2.0 to 6.0 inclusive; four selected runners hits the
        /// default case and removes all.
        /// </summary>
        private void GetOddsRange(MonitoredRaces theRace, out double minOdds, out double maxOdds)
        {
            // start with an 'odds invalid' value because nothing has been selected
            minOdds = 1001;
            maxOdds = 1001;

            int numberOfSelections = GetNumberOfSelections(theRace);

            // get the odds range to use to filter the selections
            switch (numberOfSelections)
            {
                case 1:
                    // A bound below 0.01 counts as unset and becomes 1001.
                    minOdds = (MinOdds1 < 0.01) ? 1001 : MinOdds1;
                    maxOdds = (MaxOdds1 < 0.01) ? 1001 : MaxOdds1;
                    break;

                case 2:
                    minOdds = (MinOdds2 < 0.01) ? 1001 : MinOdds2;
                    maxOdds = (MaxOdds2 < 0.01) ? 1001 : MaxOdds2;
                    break;

                case 3:
                    minOdds = (MinOdds3 < 0.01) ? 1001 : MinOdds3;
                    maxOdds = (MaxOdds3 < 0.01) ? 1001 : MaxOdds3;
                    break;

                default:
                    minOdds = 1001;
                    maxOdds = 1001;
                    break;
            }

            Diagnostics.LogDebug(TabName, PluginName, $"{numberOfSelections} selections - Odds Range : Min:{minOdds:F2}  Max:{maxOdds:F2}");
        }


        // OddsType = 1 (BSP) - use going_in_play or projected BSP depending on race state
        private double GetOdds(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, int runnerIndex, int oddsType, bool useLayOdds)
        {
            // 1001 is the out-of-range marker that FilterSelectionsByOdds treats as a rejection.
            double odds = 1001;

            switch (oddsType)
            {
                case 0:
                    odds = (useLayOdds ? globalRaceDetails.MarketInfo.Runners[runnerIndex].Lay1Price : globalRaceDetails.MarketInfo.Runners[runnerIndex].Back1Price);
                    Diagnostics.LogDebug(TabName, PluginName, $"{GetRunnerName(globalRaceDetails, globalRaceDetails.MarketInfo.Runners[runnerIndex].SelectionID)} - Betfair price: {odds:F2}");
                    break;

                case 1:
                    // A BSP market with InPlayDelay above zero takes the in-play branch; otherwise
                    // projected prices are tried.
                    if (globalRaceDetails.BSPMarket)
                    {
                        // Race is In-Play
                        if (globalRaceDetails.InPlayDelay > 0)
                        {
                            // Actual BSP Prices exist so use them.
                            if (ActualBSPPricesExist(globalRaceDetails))
                            {
                                // Chosen when any runner in the market has a valid actual BSP, so
                                // this runner's own value may still be out of range and rejected
                                // by the caller.
                                odds = globalRaceDetails.MarketInfo.Runners[runnerIndex].ActualSPPrice;
                                Diagnostics.LogDebug(TabName, PluginName, $"{GetRunnerName(globalRaceDetails, globalRaceDetails.MarketInfo.Runners[runnerIndex].SelectionID)} - Actual BSP: {odds:F2}");
                            }
                            else
                            {
                                // The subtraction uses UtcNow, so TimeWentInPlay must be UTC;
                                // within the first two seconds in play the 1001 marker rejects the
                                // runner, after that the best back or lay price is used.
                                TimeSpan ts = DateTime.UtcNow.Subtract(globalRaceDetails.TimeWentInPlay);
                                if (ts.TotalSeconds > 2)
                                {
                                    odds = (useLayOdds ? globalRaceDetails.MarketInfo.Runners[runnerIndex].Lay1Price : globalRaceDetails.MarketInfo.Runners[runnerIndex].Back1Price);
                                    Diagnostics.LogDebug(TabName, PluginName, $"{GetRunnerName(globalRaceDetails, globalRaceDetails.MarketInfo.Runners[runnerIndex].SelectionID)} - No actual BSP; Betfair price: {odds:F2}");
                                }
                                else
                                {
                                    odds = 1001;
                                    Diagnostics.LogDebug(TabName, PluginName, $"{GetRunnerName(globalRaceDetails, globalRaceDetails.MarketInfo.Runners[runnerIndex].SelectionID)} - No actual BSP; Return invalid odds: {odds:F2}");
                                }
                            }
                        }
                        else
                        {
                            // Only Projected BSP is present so return that.
                            if (ProjectedBSPPricesExist(globalRaceDetails))
                            {
                                // Chosen when any runner has a valid projected BSP, so this
                                // runner's NearSPPrice may still be rejected by the caller.
                                odds = globalRaceDetails.MarketInfo.Runners[runnerIndex].NearSPPrice;
                                Diagnostics.LogDebug(TabName, PluginName, $"{GetRunnerName(globalRaceDetails, globalRaceDetails.MarketInfo.Runners[runnerIndex].SelectionID)} - Projected BSP: {odds:F2}");
                            }
                            else
                            {
                                odds = (useLayOdds ? globalRaceDetails.MarketInfo.Runners[runnerIndex].Lay1Price : globalRaceDetails.MarketInfo.Runners[runnerIndex].Back1Price);
                                Diagnostics.LogDebug(TabName, PluginName, $"{GetRunnerName(globalRaceDetails, globalRaceDetails.MarketInfo.Runners[runnerIndex].SelectionID)} - No projected BSP; Betfair price: {odds:F2}");
                            }
                        }
                    }
                    else
                    {
                        // non-BSP market
                        odds = (useLayOdds ? globalRaceDetails.MarketInfo.Runners[runnerIndex].Lay1Price : globalRaceDetails.MarketInfo.Runners[runnerIndex].Back1Price);
                        Diagnostics.LogDebug(TabName, PluginName, $"{GetRunnerName(globalRaceDetails, globalRaceDetails.MarketInfo.Runners[runnerIndex].SelectionID)} - Non-BSP market; Betfair price: {odds:F2}");
                    }
                    break;

                default:
                    // Any OddsType other than 0 or 1 rejects every runner.
                    odds = 1001;
                    break;
            }
            return odds;
        }


        // Is there any actual BSP prices.
        private static bool ActualBSPPricesExist(BetfairRaces globalRaceDetails)
        {
            bool anyBSPs = false;

            // Stops at the first runner whose ActualSPPrice is between 1.01 and 1000; an empty
            // runner array gives false.
            for (int i = 0; !anyBSPs && i < globalRaceDetails.MarketInfo.Runners.Length; ++i)
            {
                if (globalRaceDetails.MarketInfo.Runners[i].ActualSPPrice >= 1.01 && globalRaceDetails.MarketInfo.Runners[i].ActualSPPrice <= 1000)
                {
                    anyBSPs = true;
                }
            }

            return anyBSPs;
        }


        // Is there any projected BSP prices.
        private static bool ProjectedBSPPricesExist(BetfairRaces globalRaceDetails)
        {
            bool anyBSPs = false;

            // Same scan as ActualBSPPricesExist, using NearSPPrice.
            for (int i = 0; !anyBSPs && i < globalRaceDetails.MarketInfo.Runners.Length; ++i)
            {
                if (globalRaceDetails.MarketInfo.Runners[i].NearSPPrice >= 1.01 && globalRaceDetails.MarketInfo.Runners[i].NearSPPrice <= 1000)
                {
                    anyBSPs = true;
                }
            }

            return anyBSPs;
        }


        // Looks up a runner index based on the selection id from Markets.
        private static int GetMarketRunnerIndexFromSelectionID(BetfairRaces theRace, long nSelectionID)
        {
            int nRunnerIndex = -1;
            // Searches MarketInfo.Runners, the list whose indices GetOdds uses; it returns the
            // first match.
            if (theRace.MarketInfo.Runners == null)
                return -2;

            for (int i = 0; i < theRace.MarketInfo.Runners.Length && nRunnerIndex == -1; i++)
            {
                if (theRace.MarketInfo.Runners[i].SelectionID == nSelectionID)
                    nRunnerIndex = i;

            }

            return nRunnerIndex;
        }


        // Get the runner index based on the selection id.
        private static int GetRunnerIndexFromSelectionID(BetfairRaces theRace, long nSelectionID)
        {
            int nRunnerIndex = -1;
            // Searches theRace.Runners, a separate list from MarketInfo.Runners, so an index from
            // one is not used with the other.
            if (theRace.Runners == null)
                return -2;

            for (int i = 0; i < theRace.Runners.Length && nRunnerIndex == -1; i++)
            {
                if (theRace.Runners[i].SelectionID == nSelectionID)
                    nRunnerIndex = i;

            }

            return nRunnerIndex;
        }


        // Get the name of a runner based on the selection id.
        private string GetRunnerName(BetfairRaces theRace, long nSelectionID)
        {
            int RunnerIndex = GetRunnerIndexFromSelectionID(theRace, nSelectionID);

            // When the ID is not found or there is no runner list, the ID's digits are logged
            // instead of a name.
            if (RunnerIndex < 0)
                return nSelectionID.ToString();
            else
                return (theRace.Runners[RunnerIndex].Name);
        }


        // Save the plugin params taken from the main form data structore and parcel up for easy storage.
        private string SaveConfig()
        {
            // The field order must match the indices Initialise reads, 0 to 6; doubles are written
            // with the current culture's formatting, so MinOdds1 1.5 under a comma-decimal culture
            // becomes "1,5".
            return (Utils.EDCode(MinOdds1 + "|" + MaxOdds1 + "|" +
                                 MinOdds2 + "|" + MaxOdds2 + "|" +
                                 MinOdds3 + "|" + MaxOdds3 + "|" +
                                 OddsType, true));
        }
    }
}

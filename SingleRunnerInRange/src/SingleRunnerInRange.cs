using System;
using System.Linq;
using MIVEFEN.Data;
using TBE.PluginsInterface;

namespace SingleRunnerInRange
{
    /// <summary>
    /// Processes the Back and Lay selections to return one selection when the
    /// selections is in a price range.
    /// Checks to see whether the selection is being checked at tradeside odds or
    /// at bookie odds.
    /// </summary>
    public class SingleRunnerInRange : IPostSelectPluginInterface
    {
        private string PluginName = "SingleRunnerInRange";
        private int Sport = (int)TBE.Common.Constants.SPORTS.HORSE_RACING;
        private int PluginType = (int)TBE.Common.Constants.SELECTION_PLUGIN_TYPE.POST_SELECT;
        private string PluginParams = string.Empty;
        /// <summary>
        /// Configurable stays false, so Config and GetConfigDetails both return the empty
        /// PluginParams.
        /// </summary>
        private bool Configurable = false;
        private bool Initialised = false;
        private string TabName;

        /// <summary>
        /// Returns the plugin name
        /// </summary>
        /// <returns>Plugin name</returns>
        public string GetName()
        {
            return this.PluginName;
        }

        /// <summary>
        /// Returns the plugin sport name
        /// </summary>
        /// <returns>Plugin sport</returns>
        public int GetSport()
        {
            return this.Sport;
        }

        /// <summary>
        /// Returns the plugin type.
        /// 1 = Pre-select
        /// 2 = Select
        /// 3 = Post-Select
        /// </summary>
        /// <returns>Plugin type</returns>
        public int GetType()
        {
            // This hides Object.GetType and returns the POST_SELECT plugin type constant instead
            // of a System.Type.
            return this.PluginType;
        }

        /// <summary>
        /// Returns whether the plugin has been initialised
        /// </summary>
        /// <returns>Whether plugin has been initialised</returns>
        public bool IsInitialised()
        {
            return this.Initialised;
        }

        /// <summary>
        /// Initialises the plugin
        /// </summary>
        /// <param name="sTabName">Name of the application tab calling the plugin</param>
        /// <param name="sParameters">Optional parameters</param>
        /// <returns>Whether the initialisation worked</returns>
        public bool Initialise(string sTabName, string sParameters)
        {
            // sParameters is ignored, and initialisation always reports success.
            this.TabName = sTabName;
            this.Initialised = true;
            return this.Initialised;
        }

        /// <summary>
        /// Returns whether the plugin is configurable
        /// </summary>
        /// <returns>Whether plugin is configurable</returns>
        public bool IsConfigurable()
        {
            return this.Configurable;
        }

        /// <summary>
        /// Plugin configuration
        /// </summary>
        /// <returns>Configuration settings</returns>
        public string Config()
        {
            return this.PluginParams;
        }

        /// <summary>
        /// Plugin configuration
        /// </summary>
        /// <returns>Configuration settings</returns>
        public string GetConfigDetails()
        {
            return this.PluginParams;
        }

        /// <summary>
        /// Main selection routine
        /// </summary>
        /// <param name="TabID">ID of tab calling this method</param>
        /// <param name="Parameters">Bet parameters</param>
        /// <param name="Criteria">Bet criteria for selection</param>
        /// <param name="globalRaceDetails">All runners in race and race details</param>
        /// <param name="systemRaceDetails">Detailed runners and race information</param>
        /// <param name="backSelections">Current selection that are suitable for BACK bet</param>
        /// <param name="laySelections">Current selection that are suitable for LAY bet</param>
        /// <param name="errorMsg">Error message returned if selection failed</param>
        public void GetSelections
        (int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, ref string backSelections,ref string laySelections, out string errorMsg)
        {
            errorMsg = string.Empty;

            // Back and lay are each reduced on their own, and an empty side is left as it is.
            if (PreConditions(Criteria, globalRaceDetails, backSelections, laySelections))
            {
                if (!String.IsNullOrEmpty(backSelections))
                {
                    backSelections = GetSingleRunner(Criteria, globalRaceDetails, backSelections);
                }

                if (!String.IsNullOrEmpty(laySelections))
                {
                    laySelections = GetSingleRunner(Criteria, globalRaceDetails, laySelections);
                }
            }
            else
            {
                // When preconditions fail, both picks are cleared so that nothing is passed on.
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = "PLUGIN: Invalid pre-conditions : Must use Live odds for checks and Live odds type of On-Course or Bookie";
            }
        }

        /// <summary>
        /// Checks whether the required preconditions have been met.
        /// </summary>
        /// <param name="Criteria">Bet criteria for selection</param>
        /// <param name="globalRaceDetails">All runners in race and race details</param>
        /// <param name="backSelections">Current selection that are suitable for BACK bet</param>
        /// <param name="laySelections">Current selection that are suitable for LAY bet</param>
        /// <returns>Whether the selections can proceed</returns>
        private bool PreConditions(BetCriteria Criteria,BetfairRaces globalRaceDetails, string backSelections, string laySelections)
        {
            // These rules apply only to horse racing, so races of other sports pass through
            // unchanged.
            if (globalRaceDetails.Sport == (int)TBE.Common.Constants.SPORTS.HORSE_RACING)
            {
                //Must be betting using live odds
                if (!Criteria.Horses.BetWithLiveOdds)
                {
                    return false;
                }

                //For horse racing, only On-Course or Bookie odds are supported
                if (Criteria.Horses.LiveOddsType == (int)TBE.Common.Constants.LIVE_ODDS_TYPE.EXCHANGE)
                {
                    return false;
                }

                //We can only trade BACK or LAY in each race
                if (!String.IsNullOrEmpty(backSelections) && !String.IsNullOrEmpty(laySelections))
                {
                    // Returning false here makes the caller clear both the back and lay picks.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Processes the inbound selections and returns one selection if there is only one in range.
        /// </summary>
        /// <param name="Criteria">Bet criteria for selection</param>
        /// <param name="globalRaceDetails">All runners in race and race details</param>
        /// <param name="selectionsToCheck">Selections to check</param>
        /// <returns>Resulting selections</returns>
        private string GetSingleRunner(BetCriteria Criteria, BetfairRaces globalRaceDetails, string selectionsToCheck)
        {

            int count = 0;
            long inRangeID = 0;
            string selectiontoReturn;

            // A list such as "a|b" splits into two entries and the pick is cleared, so only a
            // single inbound selection is processed.
            string[] selArray = selectionsToCheck.Split('|');

            if (selArray.Length == 0 || selArray.Length > 1)
            {
                Diagnostics.LogDebug(this.TabName, this.PluginName, $"Selections to check:{selectionsToCheck}");
                Diagnostics.LogDebug(this.TabName, this.PluginName, $"Selection Count: {selArray.Length}");
                return string.Empty;
            }

            //Check that we have a race with runners 
            if (globalRaceDetails == null)
            {
                Diagnostics.LogDebug(this.TabName, this.PluginName, "globalRaceDetails is null!");
                return string.Empty;
            }
            else
            if (globalRaceDetails.Runners == null || globalRaceDetails.Runners.Length == 0)
            {
                Diagnostics.LogDebug(this.TabName, this.PluginName, "globalRaceDetails contains no runners!");
                return string.Empty;
            }

            //Process runners to see how many are in the odds range specified
            //Can use Tradeside Odds or Bookie SL odds
            for (int i = 0; i < globalRaceDetails.Runners.Length; i++)
            {
                // Any odds type other than TRACKSIDE or BOOKIE counts no runners, so count stays 0
                // and the pick is cleared.
                switch (Criteria.Horses.LiveOddsType)
                {
                    case (int)TBE.Common.Constants.LIVE_ODDS_TYPE.TRACKSIDE:
                        // The range is inclusive at both ends. With MinOdds 2.00 and MaxOdds 5.00,
                        // a price of exactly 5.00 counts.
                        if (globalRaceDetails.Runners[i].TracksideOdds >= Criteria.Horses.MinOdds &&
                            globalRaceDetails.Runners[i].TracksideOdds <= Criteria.Horses.MaxOdds)
                        {
                            Diagnostics.LogDebug(this.TabName, this.PluginName, $"Runner:{globalRaceDetails.Runners[i].DisplayName} Trackside odds:{globalRaceDetails.Runners[i].TracksideOdds.ToString("F2")} [{Criteria.Horses.MinOdds.ToString("F2")}-{Criteria.Horses.MaxOdds.ToString("F2")}]");
                            count++;
                            inRangeID = globalRaceDetails.Runners[i].SelectionID;
                        }
                        break;
                    case (int)TBE.Common.Constants.LIVE_ODDS_TYPE.BOOKIE:
                        if (globalRaceDetails.Runners[i].SLBookieOdds >= Criteria.Horses.MinOdds &&
                            globalRaceDetails.Runners[i].SLBookieOdds <= Criteria.Horses.MaxOdds)
                        {
                            Diagnostics.LogDebug(this.TabName, this.PluginName, $"Runner:{globalRaceDetails.Runners[i].DisplayName} Bookie odds:{globalRaceDetails.Runners[i].SLBookieOdds.ToString("F2")} [{Criteria.Horses.MinOdds.ToString("F2")}-{Criteria.Horses.MaxOdds.ToString("F2")}]");
                            count++;
                            inRangeID = globalRaceDetails.Runners[i].SelectionID;
                        }
                        break;
                }

            }

            //If we only have one, return it!
            selectiontoReturn = StripOutSelectionID(selArray[0]);
            // Having no runner in range clears the pick, and so does having more than one or
            // having the one in range be a runner other than the selection.
            if ( count == 0 || count > 1 || inRangeID.ToString() != selectiontoReturn ) 
            {
                selectiontoReturn = string.Empty;
            }

            return selectiontoReturn;

        }


        /// <summary>
        /// Removes the SelectionID from the SelectionName.
        /// Assumes the SelectionName is of the form nnnnnn_Nnnn
        /// </summary>
        /// <param name="theSelection">Fully modified selection name</param>
        /// <returns>Raw selection name</returns>
        private string StripOutSelectionID(string theSelection)
        {
            // "123456_Abc" gives "123456". With no underscore, the whole string comes back
            // unchanged.
            string[] sels = theSelection.Split('_');

            return sels[0];
        }
    }

}

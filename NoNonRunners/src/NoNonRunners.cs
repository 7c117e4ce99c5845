/*
 * Acts as a post-selection filter: it empties both the back and lay selection strings and sets an
 * error message unless the race passes a sport and country check, has declaration data, and has a
 * declared runner count equal to the monitored runner count. Initialise only records the tab name
 * and sets the initialised flag.
 */
using TBE.PluginsInterface;
using MIVEFEN.Data;

namespace NoNonRunners
{
    public class NoNonRunners : IPostSelectPluginInterface
    {
        private string PluginName = "NoNonRunners";
        private int Sport = 1;
        private int PluginType = 3;
        private string PluginParams = string.Empty;
        private bool Configurable = false;
        private bool Initialised = false;
        private string TabName;

        public string GetName() { return PluginName; }
        public int GetSport() { return Sport; }
        public int GetType() { return PluginType; }
        public bool IsInitialised() { return Initialised; }

        /// <summary>
        /// sParameters is ignored, and the method returns true on every call.
        /// </summary>
        public bool Initialise(string sTabName, string sParameters)
        {
            TabName = sTabName;
            Initialised = true;

            return Initialised;
        }

        public bool IsConfigurable()
        {
            return Configurable;
        }

        public string Config()
        {
            return PluginParams;
        }

        public string GetConfigDetails()
        {
            return PluginParams; ;
        }

        /// <summary>
        /// If every check passes, both selection strings are left as passed in and errorMsg stays
        /// empty. Each failing branch empties both strings.
        /// </summary>
        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, ref string backSelections, ref string laySelections, out string errorMsg)
        {
            errorMsg = string.Empty;

            if (PreConditions(Criteria, globalRaceDetails, backSelections, laySelections))
            {
                // A declared count of zero or below is treated as missing declarations, not as a
                // race with no runners.
                if (globalRaceDetails.DeclaredRunners > 0)
                {
                    // Can only proceed if the declarations are in the dataset
                    if (globalRaceDetails.DeclaredRunners != systemRaceDetails.NumRunners)
                    {
                        // For example, 10 declared runners against 9 monitored runners clears both
                        // selections here.
                        backSelections = string.Empty;
                        laySelections = string.Empty;
                        errorMsg = "PLUGIN: Race contains non-runners";
                        return;
                    }
                }
                else
                {
                    backSelections = string.Empty;
                    laySelections = string.Empty;
                    errorMsg = "PLUGIN: Declarations data is missing";
                    return;
                }
            }
            else
            {
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = "PLUGIN: Invalid pre-conditions : Only UK/IRE horse races are supported";
            }
        }

        // Sport Horses
        private bool PreConditions(BetCriteria Criteria, BetfairRaces globalRaceDetails, string backSelections, string laySelections)
        {
            // A Sport above 1 or a Country above 2 fails. Zero or negative values pass. Criteria
            // and the selection strings are not read.
            if ((globalRaceDetails.Sport > 1) ||
                (globalRaceDetails.Country > 2))
            {
                return false;
            }
            return true;
        }
    }
}

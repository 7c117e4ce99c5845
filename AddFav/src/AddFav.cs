/*
 * Adds the race's rank-1 runner or runners to the host's back and lay selection strings, but only
 * to a list that is non-empty and holds no rank-1 runner yet. GetSelections first runs
 * PreConditions. For each list, SelectionsContainsFav parses the entries and finds each runner
 * through GetIndexFromSelectionID, and GetFav builds the entries to append. If the precondition
 * fails, both lists are cleared and an error message is returned. Initialise only stores the tab
 * name and sets the initialised flag.
 */
using System;
using TBE.PluginsInterface;
using MIVEFEN.Data;

namespace AddFav
{
    public class AddFav : IPostSelectPluginInterface
    {                
        public string GetName() { return PluginName; }                
        public int GetSport() { return Sport; }              
        public int GetType() { return PluginType; }        
        public bool IsInitialised() { return Initialised; }
        /// <summary>
        /// sParameters is ignored, and the method always returns true.
        /// </summary>
        public bool Initialise(string sTabName, string sParameters)
        {
            TabName = sTabName;
            Initialised = true;
            
            return Initialised;
        }  
               
        public bool IsConfigurable() { return Configurable; }
                
        public string Config()
        {                        
            return PluginParams;
        }
        public string GetConfigDetails() { return PluginParams; }
         
        /// <summary>
        /// Example: back "101_2|205_3" where runner 205 has CurrentRank 1 stays unchanged. If
        /// neither has rank 1 but runner 300 does, it becomes "101_2|205_3|300_1". An empty list
        /// stays empty.
        /// </summary>
        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, ref string backSelections, ref string laySelections, out string errorMsg)
        {
            errorMsg = string.Empty;
            if (PreConditions(Criteria, globalRaceDetails, backSelections, laySelections))
            {
                if (!string.IsNullOrEmpty(backSelections))
                {
                    if (!SelectionsContainsFav(Criteria, systemRaceDetails, backSelections))
                    {
                        // GetFav returns null when race details or runners are missing or no
                        // runner has rank 1, and the list is then left as it was.
                        string Fav = GetFav(systemRaceDetails);
                        if (Fav != null)
                            backSelections = $"{backSelections}|{Fav}";
                    }
                }
                if (!string.IsNullOrEmpty(laySelections))
                {
                    if (!SelectionsContainsFav(Criteria, systemRaceDetails, laySelections))
                    {
                        string Fav = GetFav(systemRaceDetails);
                        if (Fav != null)
                            laySelections = $"{laySelections}|{Fav}";
                    }
                }
            }
            else
            {
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = "PLUGIN: Invalid pre-conditions : Race type must be horse or dogs";
            }
        }

        /// <summary>
        /// Every runner with CurrentRank 1 is included, so a tie yields several entries, e.g.
        /// runners 7 and 9 give "7_1|9_1".
        /// </summary>
        private string GetFav(MonitoredRaces systemRaceDetails)
        {
            string Fav = null;
            if (systemRaceDetails == null || systemRaceDetails.Runners == null)
                return Fav;
            for (int runner = 0; runner < systemRaceDetails.Runners.Count; runner++)
                if (systemRaceDetails.Runners[runner].CurrentRank == 1)
                    Fav = (Fav == null) ? $"{systemRaceDetails.Runners[runner].SelectionID}_1" : $"{Fav}|{systemRaceDetails.Runners[runner].SelectionID}_1";
            return Fav;
        }

        /// <summary>
        /// Entries are '|'-separated, and the selection ID is the text before the first '_' in each
        /// entry.
        /// </summary>
        private bool SelectionsContainsFav(BetCriteria Criteria, MonitoredRaces systemRaceDetails, string selectionsToCheck)
        {
            //Split selections into array            
            string[] selections = selectionsToCheck.Split('|');
            if (selections.Length == 0)
                return false;

            if (systemRaceDetails == null || systemRaceDetails.Runners == null || systemRaceDetails.Runners.Count == 0)
                return false;

            bool favFound = false;

            // The loop stops at the first listed runner found with CurrentRank 1.
            for (int sel = 0; !favFound && sel < selections.Length; sel++)
            {
                int nSelectionID = Convert.ToInt32(selections[sel].Split('_')[0]);
                // A negative index means the ID was not found (-1) or there is no runner list
                // (-2). Both are skipped by the check below.
                int runnerIndex = GetIndexFromSelectionID(systemRaceDetails, nSelectionID);
                if (runnerIndex >= 0)
                    if (systemRaceDetails.Runners[runnerIndex].CurrentRank == 1)
                        favFound = true;
            }
            return favFound;
        }

        /// <summary>
        /// Only the Sport value is checked: anything above 3 fails. The other arguments are not
        /// examined.
        /// </summary>
        private bool PreConditions(BetCriteria Criteria, BetfairRaces globalRaceDetails, string backSelections, string laySelections)
        {
            if(globalRaceDetails.Sport > 3)
                return false;
            return true;
        }

        /// <summary>
        /// Returns the index of the first runner whose SelectionID matches.
        /// </summary>
        private static int GetIndexFromSelectionID(MonitoredRaces theRace, int nSelectionID)
        {
            int nRunner = -1;
            if (theRace.Runners == null)
                return -2;

            for (int i = 0; i < theRace.Runners.Count && nRunner == -1; i++)
                if (theRace.Runners[i].SelectionID == nSelectionID)
                    nRunner = i;

            return nRunner;
        }

        #region Local Storage

        private readonly string PluginName = "AddFav";        
        /// <summary>
        /// These values are reported to the host through GetSport and GetType.
        /// </summary>
        private readonly int Sport = 3;
        private readonly int PluginType = 3;

        private readonly string PluginParams = string.Empty;        
        private bool Configurable = false;

        private bool Initialised = false;
        private string TabName;

        #endregion

    }
}

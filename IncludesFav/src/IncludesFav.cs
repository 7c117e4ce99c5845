/*
 * Filters a race's back and lay selection strings so that each one survives only if at least one
 * of its runners has CurrentRank 1 in the monitored race. GetSelections first runs PreConditions
 * on the race's sport. If that fails, it clears both strings and sets an error message. Otherwise
 * each non-empty string is split on '|' into entries. The text before each entry's first '_' is
 * parsed as a selection ID and looked up in the monitored runners through GetIndexFromSelectionID.
 * Initialise only stores the tab name and sets the ready flag.
 */
using System;
using TBE.PluginsInterface;
using MIVEFEN.Data;

namespace IncludesFav
{
    public class IncludesFav : IPostSelectPluginInterface
    {
        private string PluginName = "IncludesFav";
        private int Sport = 3;
        private int PluginType = 3;
        private string PluginParams = string.Empty;
        private bool Configurable = false;
        private bool Initialised = false;
        private string TabName;

        #region Interface

        /// <summary>
        /// Name of plugin, for use in database etc.
        /// </summary>
        public string GetName()
        {
            return PluginName;
        }

        public int GetSport()
        {
            return Sport;
        }

        /// <summary>
        /// Type of plugin : WOM or Post-WOM
        /// </summary>
        public int GetType()
        {
            return PluginType;
        }

        /// <summary>
        /// return true if the plugin is initialised and ready to go
        /// return false otherwise
        /// </summary>
        public bool IsInitialised()
        {
            return Initialised;
        }

        /// <summary>
        /// Initialise function - return true or false to indicate status 
        /// </summary>
        public bool Initialise(string sTabName, string sParameters)
        {
            // The sParameters argument is not read, and initialisation always reports success.
            TabName = sTabName;
            Initialised = true;
            return Initialised;
        }

        /// <summary>
        /// is it configurable?
        /// </summary>
        public bool IsConfigurable()
        {
            return Configurable;
        }

        /// <summary>
        /// returns the list of configurable parameters
        /// </summary>
        public string Config()
        {
            return PluginParams;
        }

        public string GetConfigDetails()
        {
            return PluginParams;
        }


        public void GetSelections(
            int TabID,
            BetParameters Parameters,
            BetCriteria Criteria,
            BetfairRaces globalRaceDetails,
            MonitoredRaces systemRaceDetails,
            ref string backSelections,
            ref string laySelections,
            out string errorMsg)
        {
            errorMsg = string.Empty;
            if (PreConditions(Criteria, globalRaceDetails, backSelections, laySelections))
            {
                if (!string.IsNullOrEmpty(backSelections))
                {
                    // An empty string is left as it is. A non-empty one is cleared unless a listed
                    // runner ranks first. For example, "123_a|456_b" is kept only if runner 123 or
                    // 456 has CurrentRank 1.
                    if (!SelectionsContainsFav(Criteria, systemRaceDetails, backSelections))
                        backSelections = string.Empty;
                }

                if (!string.IsNullOrEmpty(laySelections))
                {
                    if (!SelectionsContainsFav(Criteria, systemRaceDetails, laySelections))
                        laySelections = string.Empty;
                }
                return;
            }
            else
            {
                // Both outputs are cleared, so no selections pass when the sport check fails.
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = "PLUGIN: Invalid pre-conditions : Race type must be horse or dogs";
            }
        }
        #endregion
        private bool SelectionsContainsFav(BetCriteria Criteria, MonitoredRaces systemRaceDetails, string selectionsToCheck)
        {
            int mRaceIdx;
            string[] thisBook, allNow;
            thisBook = selectionsToCheck.Split('|');
            if (thisBook.Length == 0)
                return false;
            // With no monitored runners no rank can be confirmed, so the string is reported as
            // lacking a first-ranked runner and the caller clears it.
            if (systemRaceDetails == null || systemRaceDetails.Runners == null || systemRaceDetails.Runners.Count == 0)
                return false;
            bool includesFav = false;
            // The loop stops at the first entry whose runner has CurrentRank 1.
            for (int i = 0; !includesFav && i < thisBook.Length; i++)
            {
                allNow = thisBook[i].Split('_');
                // Convert.ToInt32 throws on non-numeric ID text, and that exception leaves
                // GetSelections uncaught.
                int selID = Convert.ToInt32(allNow[0]);
                mRaceIdx = GetIndexFromSelectionID(systemRaceDetails, selID);
                // A negative index means the runner was not found or the list was null, so the
                // entry is skipped.
                if (mRaceIdx >= 0 && systemRaceDetails.Runners[mRaceIdx].CurrentRank == 1)
                    includesFav = true;
            }
            return includesFav;
        }

        private bool PreConditions(BetCriteria Criteria, BetfairRaces globalRaceDetails, string backSelections, string laySelections)
        {
            // Sport values above 3 fail, and all others pass.
            if (globalRaceDetails.Sport > 3)
                return false;
            return true;
        }

        /// <summary>
        /// Returns the index of the first runner with a matching SelectionID. It returns -1 when
        /// none matches and -2 when Runners is null.
        /// </summary>
        private static int GetIndexFromSelectionID(MonitoredRaces theRace, int nSelectionID)
        {
            int idx = -1;
            if (theRace.Runners == null) return -2;
            // The idx == -1 test ends the scan at the first match.
            for (int i = 0; i < theRace.Runners.Count && idx == -1; i++)
            {
                if (theRace.Runners[i].SelectionID == nSelectionID)
                    idx = i;
            }
            return idx;
        }
    }
}

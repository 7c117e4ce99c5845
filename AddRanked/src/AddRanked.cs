/*
 * Adds extra runners to a race's back and lay selection strings according to their current rank.
 * Which ranks count is a bit mask, held in Ranks, that Initialise reads from a parameter string,
 * the configuration dialog changes and SaveConfig writes back through Utils.EDCode. At selection
 * time GetSelections checks the race sport and then calls GetRanked once for each non-empty list.
 * Each runner whose rank bit is set and whose ID is not already listed is appended as "id_1",
 * separated by '|'.
 */
using System;
using System.Collections.Generic;
using TBE.PluginsInterface;
using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace AddRanked
{
    public class AddRanked : IPostSelectPluginInterface
    {
        private string PluginName = "AddRanked";
        private int Sport = 3;
        private int PluginType = 3;
        private bool Configurable = true;
        private bool Initialised = false;
        private string TabName;
        private string PluginParams = string.Empty;
        /// <summary>
        /// Bit mask of ranks to add, where bit n-1 stands for rank n; 0 adds no runner.
        /// </summary>
        private int Ranks = 0;

        #region IPluginInterface Members
        public string GetName()
        {
            return PluginName;
        }
        public int GetSport()
        {
            return Sport;
        }
        public int GetType()
        {
            return PluginType;
        }
        public bool IsInitialised()
        {
            return Initialised;
        }
        public bool Initialise(string sTabName, string sParameters)
        {
            TabName = sTabName;
            PluginParams = sParameters;

            // Split always yields at least one element, so Length is 1 exactly when the decoded
            // string holds no '|'. Otherwise neither Ranks nor Initialised changes.
            string[] Params = Utils.EDCode(sParameters, false).Split(new char[] { '|' });
            if (Params.Length == 1)
            {
                try
                {
                    // A non-numeric value falls to the catch and leaves Ranks at 0, but the plugin
                    // still counts as initialised.
                    Ranks = Convert.ToInt32(Params[0].Trim());
                }
                catch
                {
                    Ranks = 0;
                };

                Initialised = true;
            }
            return Initialised;
        }
        public bool IsConfigurable()
        {
            return Configurable;
        }
        public string Config()
        {
            AddRankedConfig frmConfig = new AddRankedConfig();
            frmConfig.TabName = TabName;
            frmConfig.PluginParams = PluginParams;

            frmConfig.Ranks = Ranks;

            if (frmConfig.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only an OK result copies the dialog's mask back and rebuilds the stored
                // parameter string.
                Ranks = frmConfig.Ranks;

                PluginParams = SaveConfig();
                Initialised = true;
            }
            frmConfig.Dispose();
            // After a cancel this returns the string given to Initialise or the last one saved.
            return PluginParams;
        }
        public string GetConfigDetails()
        {
            // Rebuilds the string from the current Ranks, so it reflects the mask even if Config
            // was never confirmed.
            PluginParams = SaveConfig();
            return PluginParams;
        }
        #endregion

        #region IPostSelectPluginInterface Members
        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, ref string backSelections, ref string laySelections, out string errorMsg)
        {
            errorMsg = string.Empty;

            // PreConditions looks only at the global sport, not at the selection strings.
            if (PreConditions(Criteria, globalRaceDetails, backSelections, laySelections))
            {
                if (!string.IsNullOrEmpty(backSelections))
                {
                    string newBackSelections = GetRanked(systemRaceDetails, backSelections);
                    if (newBackSelections != null)
                    {
                        // GetRanked returns null when no runner qualifies, so no trailing '|' is
                        // added. For example, "101_2" with runner 205 at rank 1 and Ranks 1
                        // becomes "101_2|205_1".
                        backSelections = backSelections + "|" + newBackSelections;
                    }
                }

                if (!string.IsNullOrEmpty(laySelections))
                {
                    string newLaySelections = GetRanked(systemRaceDetails, laySelections);
                    if (newLaySelections != null)
                    {
                        laySelections = laySelections + "|" + newLaySelections;
                    }
                }
            }
            else
            {
                // clear the selections
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = "PLUGIN: Invalid pre-conditions : Race type must be horse or dogs";
            }
        }

        private string GetRanked(MonitoredRaces systemRaceDetails, string selections)
        {
            List<long> selectionIds = new List<long>();
            // Each item is "id" or "id_suffix". Only the part before the first '_' is kept, to
            // skip runners already chosen.
            string[] charSelections = selections.Split(new char[] { '|' });
            foreach (string s in charSelections)
            {
                string[] sParts = s.Split(new char[] { '_' });
                long selId = Convert.ToUInt32(sParts[0]);
                selectionIds.Add(selId);
            }

            string retVal = null;
            for (int pos = 0; pos < systemRaceDetails.Runners.Count; pos++)
            {
                // Ranks is a bit mask where bit n-1 stands for rank n, so rank 1 tests 1, rank 3
                // tests 4, and a mask of 5 adds ranks 1 and 3. A rank of 0 gives Math.Pow 0.5,
                // which casts to 0, so an unranked runner is never added.
                int rankMask = (int)Math.Pow(2, systemRaceDetails.Runners[pos].CurrentRank - 1);
                // Requires every bit of rankMask to be set in Ranks; with a single-bit mask this
                // means that one rank bit is on.
                if (rankMask != 0 && (rankMask & Ranks) == rankMask && !selectionIds.Contains(systemRaceDetails.Runners[pos].SelectionID))
                {
                    // The first match starts the string and later ones are prefixed with '|'.
                    retVal = retVal == null ? string.Format("{0}_1", systemRaceDetails.Runners[pos].SelectionID) : string.Format("{0}|{1}_1", retVal, systemRaceDetails.Runners[pos].SelectionID);
                }
            }
            return retVal;
        }

        private bool SelectionsContainsFav(BetCriteria Criteria, MonitoredRaces systemRaceDetails, string selectionsToCheck)
        {
            // Returns true as soon as one listed selection maps to a runner whose current rank is
            // 1.
            string[] checkThese = selectionsToCheck.Split(new char[] { '|' });
            // if there are no selections in the check, there isn't a fav so return false
            if (checkThese.Length == 0)
            {
                return false;
            }

            if (systemRaceDetails == null ||
                systemRaceDetails.Runners == null ||
                systemRaceDetails.Runners.Count == 0)
            {
                return false;
            }

            bool bFavFound = false;
            int nIndex;
            for (int pos = 0; !bFavFound && pos < checkThese.Length; pos++)
            {
                int selnID = Convert.ToInt32(checkThese[pos].Split(new char[] { '_' })[0]);
                // Both -1 (not found) and -2 (no runner list) fail the nIndex >= 0 test and are
                // skipped.
                nIndex = GetIndexFromSelectionID(systemRaceDetails, selnID);
                if (nIndex >= 0 && systemRaceDetails.Runners[nIndex].CurrentRank == 1)
                {
                    bFavFound = true;
                }
            }
            return bFavFound;
        }
        private bool PreConditions(BetCriteria Criteria, BetfairRaces globalRaceDetails, string backSelections, string laySelections)
        {
            // Any sport value above 3 fails. All other values, including 3, pass.
            if (globalRaceDetails.Sport > 3)
            {
                return false;
            }
            return true;
        }
        private static int GetIndexFromSelectionID(MonitoredRaces theRace, int nSelectionID)
        {
            // Returns the first matching index, -1 when no runner matches, or -2 when Runners is
            // null.
            int nIndex = -1;
            if (theRace.Runners == null)
            {
                return -2;
            }
            for (int pos = 0; pos < theRace.Runners.Count && nIndex == -1; pos++)
            {
                if (theRace.Runners[pos].SelectionID == nSelectionID)
                {
                    nIndex = pos;
                }
            }
            return nIndex;
        }

        private string SaveConfig()
        {
            // Stores Ranks as a decimal string passed through EDCode with true. Initialise
            // reverses this with false and parses the single value back.
            return Utils.EDCode(string.Format("{0}", Ranks), true);
        }
        #endregion
    }
}

/*
 * Narrows the host's back and lay selection strings to the runners whose PctVolMovement ranks
 * highest, or lowest when Direction is not 0. Initialise and Config both set the same three
 * settings (MaxSelections, ReturnJoint, Direction), and SaveConfig encodes them as the parameter
 * string. GetSelections first checks the race settings in PreConditions. For each non-empty list
 * it then calls GetLargestPctVolMover, which looks up each selection in the monitored race, sorts
 * by movement and keeps the leaders. Each ranking pass appends one line to a daily debug log
 * through Diagnostics.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TBE.PluginsInterface;
using MIVEFEN.Utils;
using MIVEFEN.Data;

namespace LargestPctVolMover
{
    public class LargestPctVolMover : IPostSelectPluginInterface
    {
        string PluginName = "LargestPctVolMover";
        bool Initialised;
        int Sport = 3;
        int PluginType = 3;
        bool Configurable = true;
        string TabName, PluginParams = string.Empty;
        // Default config values:
        int MaxSelections = 1;
        bool ReturnJoint = false;
        int Direction = 0;
        /// <summary>
        /// Parallel work arrays that every call to GetLargestPctVolMover overwrites; index k in
        /// theSelections pairs with index k in theMovement.
        /// </summary>
        string[] theSelections;
        double[] theMovement;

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
            // Decoding uses Utils.EDCode with false, while SaveConfig encodes with true. Anything
            // other than exactly three '|' fields leaves every setting, and Initialised,
            // unchanged.
            string[] str = Utils.EDCode(sParameters, false).Split('|');
            if (str.Length == 3)
            {
                // Each field falls back to its default on its own, so "2|yes|0" gives
                // MaxSelections 2, ReturnJoint false and Direction 0.
                try { this.MaxSelections = Convert.ToInt32(str[0].Trim()); }
                catch { this.MaxSelections = 1; }
                try { this.ReturnJoint = Convert.ToBoolean(str[1].Trim()); }
                catch { this.ReturnJoint = false; }
                try { this.Direction = Convert.ToInt32(str[2].Trim()); }
                catch { this.Direction = 0; }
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
            LargestPctVolMoverConfig form = new LargestPctVolMoverConfig();
            form.TabName = this.TabName;
            form.PluginParams = this.PluginParams;
            form.MaxSelections = MaxSelections;
            form.ReturnJoint = ReturnJoint;
            form.Direction = Direction;
            // New values are taken and re-encoded only on OK; on cancel the existing PluginParams
            // is returned unchanged.
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.MaxSelections = form.MaxSelections;
                this.ReturnJoint = form.ReturnJoint;
                this.Direction = form.Direction;
                this.PluginParams = SaveConfig();
                this.Initialised = true;
            }
            form.Dispose();
            return this.PluginParams;
        }

        public string GetConfigDetails()
        {
            // Re-encodes the current settings, so PluginParams always reflects the in-memory
            // values after this call.
            this.PluginParams = SaveConfig();
            return this.PluginParams;
        }

        public void GetSelections(int TabID, MIVEFEN.Data.BetParameters Parameters,
                                  MIVEFEN.Data.BetCriteria Criteria,
                                  MIVEFEN.Data.BetfairRaces globalRaceDetails,
                                  MIVEFEN.Data.MonitoredRaces systemRaceDetails,
                                  ref string backSelections, ref string laySelections,
                                  out string errorMsg)
        {
            errorMsg = string.Empty;

            // If the race settings conflict with the plugin settings, both lists are cleared so
            // nothing is bet, and the reason is returned in errorMsg.
            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                // Empty lists are passed back untouched because there is nothing to rank.
                if (!string.IsNullOrEmpty(backSelections))
                {
                    backSelections = GetLargestPctVolMover(systemRaceDetails, backSelections, MaxSelections);
                }
                if (!string.IsNullOrEmpty(laySelections))
                {
                    laySelections = GetLargestPctVolMover(systemRaceDetails, laySelections, MaxSelections);
                }
            }
            else
            {
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = "PLUGIN: Invalid pre-conditions - Check \"Single Pass\" and \"Bet on Joint Favs\" settings";
            }
        }

        bool PreConditions(MIVEFEN.Data.BetParameters Parameters, MIVEFEN.Data.BetCriteria Criteria, MIVEFEN.Data.BetfairRaces globalRaceDetails)
        {
            bool betOnJointFavsSetting = true;
            bool singlePassSetting = true;

            // Sport 1 reads the Horses criteria; any other value reads the Dogs criteria.
            if (globalRaceDetails.Sport == 1)
            {
                // Returning tied runners is only allowed when the race is set to bet on joint
                // favourites.
                if (ReturnJoint && !Criteria.Horses.BetOnJointFavs)
                    betOnJointFavsSetting = false;

                // Single Pass is required unless Utils.IsRecoveryStakingPlan reports a recovery
                // staking plan.
                if (!Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters)
                        && !Criteria.Horses.SinglePass)
                    singlePassSetting = false;
            }

            else
            {
                if (ReturnJoint && !Criteria.Dogs.BetOnJointFavs)
                    betOnJointFavsSetting = false;

                if (!Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters)
                        && !Criteria.Dogs.SinglePass)
                    singlePassSetting = false;
            }

            // Both checks must hold for the plugin to run.
            if (betOnJointFavsSetting)
                if (singlePassSetting)
                    return true;
            return false;
        }

        string GetLargestPctVolMover(MIVEFEN.Data.MonitoredRaces systemRaceDetails, string selectionsToCheck, int maxSelections)
        {
            int nSelectionIndex = -1;
            int nSelectionID, i;
            bool noMoreSelections = true;

            string[] theSelectionsIn = selectionsToCheck.Split('|');
            if (theSelectionsIn.Length == 0)
                return string.Empty;

            theSelections = new string[theSelectionsIn.Length];
            theMovement = new double[theSelectionsIn.Length];

            List<string> plDebugSummary = new List<string>();
            int totalRunnersInRace = 0;

            for (i = 0; i < theSelectionsIn.Length; i++)
            {
                // The selection ID is the text before the first underscore, so "1234_5" looks up
                // runner 1234.
                nSelectionID = Convert.ToInt32(theSelectionsIn[i].Split('_')[0]);
                nSelectionIndex = GetIndexFromSelectionID(systemRaceDetails, nSelectionID);

                // Selections not found in the race (-1), or any selection when Runners is null
                // (-2), are dropped. Found ones are packed to the front of the work arrays.
                if (nSelectionIndex >= 0)
                {
                    theSelections[totalRunnersInRace] = theSelectionsIn[i];
                    theMovement[totalRunnersInRace] = systemRaceDetails.Runners[nSelectionIndex].PctVolMovement;
                    totalRunnersInRace++;
                    plDebugSummary.Add(string.Format("{0} ({1:F2})", theSelectionsIn[i], systemRaceDetails.Runners[nSelectionIndex].PctVolMovement));
                }
            }
            Diagnostics.LogDebug(TabName, this.PluginName, string.Join(",", plDebugSummary));

            // Trimming to the filled count keeps empty slots out of the sort.
            Array.Resize(ref theSelections, totalRunnersInRace);
            Array.Resize(ref theMovement, totalRunnersInRace);
            if (totalRunnersInRace == 0)
                return string.Empty;

            // The movement values are the sort keys and the selections are reordered with them,
            // giving ascending movement.
            Array.Sort(theMovement, theSelections);

            // By default they are ascending order so we need to reverse arrays to get Largest up front:
            if (Direction == 0)
            {
                Array.Reverse(theMovement);
                Array.Reverse(theSelections);
            }

            string selectionsToReturn;

            noMoreSelections = true;
            int j = 0;
            // The top entry is always kept, so at least one selection comes back even if
            // maxSelections is 0 or less.
            selectionsToReturn = theSelections[j++];

            // The loop stops at the first entry past the limit that is not a tie. For example,
            // movements 9,9,7 with maxSelections 1 and ReturnJoint set keep both 9s and stop at 7.
            // Ties are exact double equality with the previous entry, so a run of equal values is
            // kept whole.
            for (i = 1; noMoreSelections && i < theMovement.Length; i++)
            {
                if (j < maxSelections)
                {
                    selectionsToReturn += '|' + theSelections[i];
                    j++;
                }
                else if (ReturnJoint && (theMovement[i - 1] == theMovement[i]))
                {
                    // Joint fav - so add it
                    selectionsToReturn += '|' + theSelections[i];
                    j++;
                }
                else
                    noMoreSelections = false;
            }

            return selectionsToReturn;
        }

        /// <summary>
        /// Returns the index of the first runner with a matching SelectionID, -1 if there is none,
        /// or -2 when Runners is null.
        /// </summary>
        static int GetIndexFromSelectionID (MIVEFEN.Data.MonitoredRaces theRace, int nSelectionID)
        {
            int nIndex = -1;
            if (theRace.Runners == null)
                return -2;

            for (int j = 0; j < theRace.Runners.Count && nIndex == -1; j++)
            {
                if (theRace.Runners[j].SelectionID == nSelectionID)
                    nIndex = j;
            }

            return nIndex;
        }

        string SaveConfig()
        {
            // The booleans format as "True" or "False", which Convert.ToBoolean in Initialise
            // reads back.
            return Utils.EDCode(string.Format("{0}|{1}|{2}", MaxSelections, ReturnJoint, Direction), true);
        }
    }

    public static class Diagnostics
    {
        public static void LogDebug(string tabName, string pluginName, string message)
        {
            System.IO.StreamWriter logFile = null;

            try
            {
                // One file per tab, plugin and day, under a Logs folder beside the application,
                // and each call appends to it.
                string logFileName = string.Format("{0}/Logs/{1}_{2}_Debug_{3}.txt", Application.StartupPath, tabName, pluginName, DateTime.Now.ToString("yyyy-MM-dd"));
                logFile = new System.IO.StreamWriter(logFileName, true);
                // The "T" format writes the long time pattern of the current culture before the
                // message.
                logFile.Write(string.Format("{0:T}: ", DateTime.Now));
                logFile.WriteLine(message);
            }
            catch
            {
                // Any error while opening or writing the log is swallowed, so logging cannot stop
                // selection.
                ;
            }

            finally
            {
                // logFile stays null if the file could not be opened, so the writer is closed only
                // if it was created.
                if (logFile != null)
                    logFile.Close();
            }
        }
    }
}

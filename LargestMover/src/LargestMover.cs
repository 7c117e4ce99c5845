/* ------------------------------------------------------------------------ */
/* Plugin: LargestMover                                                     */
/*                                                                          */
/* Description:                                                             */
/* Returns the selections with the greatest movement                        */
/*                                                                          */
/* ------------------------------------------------------------------------ */
using System;
using System.Windows.Forms;
using TBE.PluginsInterface;
using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace LargestMover
{
    /// <summary>
    /// Class for returning the select the largest mover in the race
    /// </summary> 
	public class LargestMover: IPostSelectPluginInterface
	{
        // Constructor
		public LargestMover()
		{
		}

        // Plugin operating variables
        private string PluginName = "LargestMover";                                 // Name to use to identify plugin
        private int Sport = 3;                                                      // 1 = Horse racing, 3 = Both
        private int PluginType = 3;                                                 // Plugin type          
        private bool Initialised = false;                                           // Set to true when Initialise() called
        private bool Configurable = true;                                           // Use (true/false) to enable/disable the config menu option
        private string TabName;                                                     // Name of the filter tab containing the plugin
        private string PluginParams = string.Empty;                                 // Saved config for the plugin settings
        /// <summary>
        /// Upper limit on the selections kept from each list, though tied entries beyond it can
        /// still be added when ReturnJoint is set.
        /// </summary>
        private int MaxSelections = 1;
        /// <summary>
        /// When true, entries whose movement equals the previous one kept are appended past
        /// MaxSelections, and PreConditions then requires the sport's BetOnJointFavs setting.
        /// </summary>
        private bool ReturnJoint = false;
        /// <summary>
        /// Chooses the runner value GetLargestMover ranks by: false uses SteamerMovement and true
        /// uses DrifterMovement.
        /// </summary>
        private bool DrifterCalc = false;
        /// <summary>
        /// Working arrays rebuilt on every GetLargestMover call and kept index-aligned, so sorting
        /// the movements carries the matching selection strings with them.
        /// </summary>
        private string[] theSelections;
        private double[] theMovement;

        // Methods (interface requirements)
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

        /// <summary>
        /// Stores the tab name and raw settings, then splits the text returned by Utils.EDCode(…,
        /// false) on '|' as MaxSelections|ReturnJoint|DrifterCalc, the layout SaveConfig writes.
        /// Only a three-field string sets Initialised. Any other count keeps the defaults and
        /// returns the current flag, which is false on a fresh instance. Each field falls back on
        /// its own, so "3|yes|True" gives 3, false and true.
        /// </summary>
        public bool Initialise(string sTabName, string sParameters)
        {
            TabName = sTabName;
            PluginParams = sParameters;

            string[] pluginParams = Utils.EDCode(sParameters, false).Split('|');

            if (pluginParams.Length == 3)
            {
                try
                {
                    MaxSelections = Convert.ToInt32(pluginParams[0].Trim());
                }
                catch
                {
                    MaxSelections = 1;
                }

                try
                {
                    ReturnJoint = Convert.ToBoolean(pluginParams[1].Trim());
                }
                catch
                {
                    ReturnJoint = false;
                }

                try
                {
                    DrifterCalc = Convert.ToBoolean(pluginParams[2].Trim());
                }
                catch
                {
                    DrifterCalc = false;
                }

                Initialised = true;
            }

            return Initialised;
        }

        public bool IsConfigurable()
        {
            return Configurable;
        }

        /// <summary>
        /// Shows the settings dialog modally. Only an OK result copies the form's values back,
        /// re-serialises them and marks the plugin initialised, so after Cancel the earlier
        /// parameter string is returned unchanged. The form is disposed whatever the result.
        /// </summary>
        public string Config()
        {
            LargestMoverConfig theConfigForm = new LargestMoverConfig();
            theConfigForm.TabName = TabName;
            // The form reads its starting values from this string when it loads.
            theConfigForm.PluginParams = PluginParams;
            theConfigForm.MaxSelections = MaxSelections;
            theConfigForm.ReturnJoint = ReturnJoint;
            theConfigForm.DrifterCalc = DrifterCalc;

            if (theConfigForm.ShowDialog() == DialogResult.OK)
            {
                MaxSelections = theConfigForm.MaxSelections;
                ReturnJoint = theConfigForm.ReturnJoint;
                DrifterCalc = theConfigForm.DrifterCalc;

                PluginParams = SaveConfig();
                Initialised = true;
            }
            theConfigForm.Dispose();

            return PluginParams;
        }

        /// <summary>
        /// Rebuilds the stored string from the current fields, so it reflects values set through
        /// either Initialise or Config.
        /// </summary>
        public string GetConfigDetails()
        {
            PluginParams = SaveConfig();
            return PluginParams;
        }

        /// <summary>
        /// Narrows the back and lay lists to their largest movers by rewriting the ref strings in
        /// place. Each list is a '|'-separated string of selection tokens, and an empty or null
        /// list is left as it is.
        /// </summary>
        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails,
            ref string backSelections, ref string laySelections, out string errorMsg)
        {
            errorMsg = string.Empty;

            // Check pre-conditions (based on settings) are satisfied
            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                if (!string.IsNullOrEmpty(backSelections))
                {
                    backSelections = GetLargestMover(systemRaceDetails, backSelections, MaxSelections);
                }
                if (!string.IsNullOrEmpty(laySelections))
                {
                    laySelections = GetLargestMover(systemRaceDetails, laySelections, MaxSelections);
                }
            }
            else
            {
                // Failing pre-conditions clears both lists, so nothing comes out of this filter,
                // and the message names the settings to check.
                backSelections = string.Empty;
                laySelections = string.Empty;

                errorMsg = "PLUGIN: Invalid pre-conditions - Check \"Single Pass\" and \"Bet on Joint Favs\" settings";
            }
        }

        #region Private methods

        /// <summary>
        /// Uses the horse criteria when the race sport is 1 and the dog criteria for any other
        /// value. The check fails if ReturnJoint is on while joint favourites are off. It also
        /// fails if the sport's SinglePass is off and Utils.IsRecoveryStakingPlan returns false for
        /// the current bet parameters.
        /// </summary>
        private bool PreConditions(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails)
        {
            bool jointSelectionsOk = true;
            bool singlePassOk = true;

            // Check the inputs based on race type (Horse/Dog)
            if (globalRaceDetails.Sport == 1)
            {
                // Only return joint fav(s) if they are enabled
                if (ReturnJoint && !Criteria.Horses.BetOnJointFavs)
                {
                    jointSelectionsOk = false;
                }

                // Stop any repeated filter passes e.g. Singles, To Be Placed or Forecast/Tricasta non-main favs
                if (!Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters) && !Criteria.Horses.SinglePass)
                {
                    singlePassOk = false;
                }
            }
            else
            {
                if (ReturnJoint && !Criteria.Dogs.BetOnJointFavs)
                {
                    jointSelectionsOk = false;
                }

                if (!Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters) && !Criteria.Dogs.SinglePass)
                {
                    singlePassOk = false;
                }
            }

            if (jointSelectionsOk && singlePassOk)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Matches each token's numeric ID to a runner, ranks the matched tokens by absolute
        /// movement from highest to lowest, and joins the top maxSelections with '|'. Tokens with
        /// no runner are dropped. The top entry is returned whenever any token matches, even when
        /// maxSelections is 0. Example: movements 0.5, 1.2 and 1.2 with maxSelections 1 give both
        /// 1.2 tokens when ReturnJoint is true, and only the first when it is false.
        /// </summary>
        private string GetLargestMover(MonitoredRaces systemRaceDetails, string selectionsToCheck, int maxSelections)
        {
            int runnerIndex = -1;
            string[] selectionsSplit = selectionsToCheck.Split('|');

            int nMax = selectionsSplit.Length;
            if (nMax == 0)
            {
                return string.Empty;
            }

            theSelections = new string[nMax];
            theMovement = new double[nMax];

            int countMax = 0;

            for (int nSelIndex = 0; nSelIndex < nMax; nSelIndex++)
            {
                // The ID is the text before the first '_', and a token with no '_' is converted
                // whole.
                int selectionID = Convert.ToInt32(selectionsSplit[nSelIndex].Split('_')[0]);

                runnerIndex = GetIndexFromSelectionID(systemRaceDetails, selectionID);
                // Both -1 (no match) and -2 (no runner list) are below zero, so such tokens are
                // skipped.
                if (runnerIndex >= 0)
                {
                    theSelections[countMax] = selectionsSplit[nSelIndex];
                    // Math.Abs ranks by the size of the move, whatever its sign.
                    theMovement[countMax] = (!DrifterCalc ? Math.Abs(systemRaceDetails.Runners[runnerIndex].SteamerMovement) : Math.Abs(systemRaceDetails.Runners[runnerIndex].DrifterMovement));
                    countMax++;
                }
            }

            // Trims the unfilled tail so that empty slots with zero movement take no part in the
            // sort.
            if (countMax < nMax)
            {
                Array.Resize(ref theSelections, countMax);
                Array.Resize(ref theMovement, countMax);
            }
            if (countMax == 0)
            {
                return string.Empty;
            }

            // Sorts the movements ascending and reorders the selection strings with them.
            // Reversing both arrays keeps them aligned and puts the largest first.
            Array.Sort(theMovement, theSelections);
            Array.Reverse(theMovement);
            Array.Reverse(theSelections);

            bool isFull = true;
            int selCount = 0;
            // The top entry is taken before the loop, so selCount starts at 1 and the loop begins
            // at index 1.
            string returnSelections = theSelections[selCount++];

            // Once the limit is reached, an entry is added only while ReturnJoint is set and its
            // movement equals the one before it. The first unequal pair clears isFull and ends the
            // loop.
            for (int nSelIndex = 1; isFull && nSelIndex < theMovement.Length; nSelIndex++)
            {
                if (selCount < maxSelections)
                {
                    returnSelections = returnSelections + "|" + theSelections[nSelIndex];
                    selCount++;
                }
                else
                {
                    if (ReturnJoint && (theMovement[nSelIndex - 1] == theMovement[nSelIndex]))
                    {
                        returnSelections = returnSelections + "|" + theSelections[nSelIndex];
                        selCount++;
                    }
                    else
                    {
                        isFull = false;
                    }
                }
            }

            return returnSelections;
        }

        /// <summary>
        /// Linear search that stops as soon as foundIndex is set. It returns the index of the first
        /// runner with the given SelectionID, -1 when none matches, and -2 when the race has no
        /// runner list.
        /// </summary>
        private static int GetIndexFromSelectionID(MonitoredRaces theRace, int nSelectionID)
        {
            int foundIndex = -1;

            if (theRace.Runners == null)
            {
                return -2;
            }

            for (int nSelIndex = 0; nSelIndex < theRace.Runners.Count && foundIndex == -1; nSelIndex++)
            {
                if (theRace.Runners[nSelIndex].SelectionID == nSelectionID)
                {
                    foundIndex = nSelIndex;
                }
            }
            return foundIndex;
        }

        /// <summary>
        /// Writes the three settings in the order Initialise and the config form read them, then
        /// passes the text through Utils.EDCode with true. bool values format as True/False, which
        /// Convert.ToBoolean reads back.
        /// </summary>
        private string SaveConfig()
        {
            string config = string.Format("{0}|{1}|{2}", MaxSelections, ReturnJoint, DrifterCalc);
            return Utils.EDCode(config, true);
        }

        #endregion
    }
}

using System;
using System.Linq;
using System.Windows.Forms;

using TBE.PluginsInterface;
using MIVEFEN.Utils;
using MIVEFEN.Data;

namespace LowestBackOddsWithCutoff
{
    public class LowestBackOddsWithCutoff : IPostSelectPluginInterface
    {
        #region Fields
        private string PluginName = "LowestBackOddsWithCutoff";
        private int Sport = 3;
        private int PluginType = 3;
        private bool Configurable = true;
        private bool Initialised = false;
        private string TabName;
        private string PluginParams = string.Empty;

        private int MaxSelections = 1;
        private bool ReturnJoint = false;
        private double MinOdds = 1.01;
        private double MaxOdds = 1000.0;

        private string[] theSelections = null;
        private double[] theOdds = null;
        #endregion

        #region IPostSelectPluginInterface Members

        /// <summary>
        /// Get name of this plugin
        /// </summary>
        public string GetName()
        {
            return PluginName;
        }

        /// <summary>
        /// Get sport this plugin is for
        /// </summary>
        public int GetSport()
        {
            return Sport;
        }

        /// <summary>
        /// Get plugin type
        /// </summary>
        public int GetType()
        {
            return PluginType;
        }

        /// <summary>
        /// Is this plugin initialised?
        /// </summary>
        public bool IsInitialised()
        {
            return Initialised;
        }

        /// <summary>
        /// Initialise this plugin instance with parameters (returns true or false)
        /// </summary>
        /// <param name="sTabName">TabName on which this plugin is running</param>
        /// <param name="sParameters">Encoded plugin parameters</param>
        public bool Initialise(string sTabName, string sParameters)
        {
            TabName = sTabName;
            PluginParams = sParameters;

            // Exactly four fields are required; otherwise nothing is changed and Initialised keeps
            // its previous value. Each field falls back to its default on its own when it fails to
            // parse.
            string[] Options = Utils.EDCode(sParameters, false).Split(new char[] { '|' });
            if (Options.Length == 4)
            {
                try { MaxSelections = Convert.ToInt32(Options[0].Trim()); } catch { MaxSelections = 1; }
                try { MinOdds = Convert.ToDouble(Options[1].Trim()); } catch { MinOdds = 1.01; }
                try { MaxOdds = Convert.ToDouble(Options[2].Trim()); } catch { MaxOdds = 1000.0; }
                try { ReturnJoint = Convert.ToBoolean(Options[3].Trim()); } catch { ReturnJoint = false; }

                Initialised = true;
            }

            return Initialised;
        }

        /// <summary>
        /// Is this plugin configurable?
        /// </summary>
        public bool IsConfigurable()
        {
            return Configurable;
        }

        /// <summary>
        /// Configure this plugin instance (called from UI) returns parameters
        /// </summary>
        public string Config()
        {
            LowestBackOddsWithCutoffConfig theDialog = new LowestBackOddsWithCutoffConfig();
            theDialog.TabName = TabName;
            theDialog.PluginParams = PluginParams;

            theDialog.MaxSelections = MaxSelections;
            theDialog.MinOdds = MinOdds;
            theDialog.MaxOdds = MaxOdds;
            theDialog.ReturnJoint = ReturnJoint;
            if (theDialog.ShowDialog() == DialogResult.OK)
            {
                MaxSelections = theDialog.MaxSelections;
                MinOdds = theDialog.MinOdds;
                MaxOdds = theDialog.MaxOdds;
                ReturnJoint = theDialog.ReturnJoint;
                // The parameters are refreshed only when the dialog is accepted. On cancel, the
                // previous parameters are returned unchanged.
                PluginParams = SaveConfig();

                Initialised = true;
            }
            theDialog.Dispose();

            return PluginParams;
        }

        /// <summary>
        /// Get the Plugin Parameters as a Encoded String (returns plugin parameters)
        /// </summary>
        /// <returns>string</returns>
        public string GetConfigDetails()
        {
            PluginParams = SaveConfig();

            return PluginParams;
        }

        /// <summary>
        /// Get the Selections for this plugin
        /// </summary>
        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, ref string backSelections, ref string laySelections, out string errorMsg)
        {
            double lowestOdds = 0;

            errorMsg = string.Empty;

            // Check pre-conditions - this is to ensure the plugin has been setup/configured correctly
            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                if (!string.IsNullOrEmpty(backSelections))
                {
                    // Get the selection with the lowest "odds", need to check if the runners are in a dead heat
                    backSelections = GetLowestOdds(globalRaceDetails, backSelections, MaxSelections, MinOdds, MaxOdds, out lowestOdds);
                    if (string.IsNullOrEmpty(backSelections))
                    {
                        // Below 1.01 means no runner was priced, as opposed to the lowest price
                        // falling outside the configured range.
                        if (lowestOdds < 1.01) errorMsg = "PLUGIN: No selections to check";
                        else errorMsg = string.Format("PLUGIN: Lowest odds ({0:F2}) outside range ({1:F2}-{2:F2})", lowestOdds, MinOdds, MaxOdds);
                    }
                }

                if (!string.IsNullOrEmpty(laySelections))
                {
                    // Lay candidates are also ranked by back price. If both back and lay come back
                    // empty, the lay message replaces the back one.
                    laySelections = GetLowestOdds(globalRaceDetails, laySelections, MaxSelections, MinOdds, MaxOdds, out lowestOdds);
                    // Get the selection with the lowest "odds", need to check if the runners are in a dead heat
                    if (string.IsNullOrEmpty(laySelections))
                    {
                        if (lowestOdds < 1.01) errorMsg = "PLUGIN: No selections to check";
                        else errorMsg = string.Format("PLUGIN: Lowest odds ({0:F2}) outside range ({1:F2}-{2:F2})", lowestOdds, MinOdds, MaxOdds);
                    }
                }
            }
            else
            {
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = "PLUGIN: Invalid pre-conditions - Check \"Single Pass\" and \"Bet on Joint Favs\" settings";
            }
        }

        /// <summary>
        /// Perform a pre-condition check - returns false if the checks fail
        /// </summary>
        private bool PreConditions(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails)
        {
            bool T1 = true;
            bool T2 = true;

            // Check that both "Single Pass" (unless a recovery staking plan is active) and "Bet on Joint Favs" are enabled for the Plugin to function correctly
            if (globalRaceDetails.Sport == 1)
            {
                // Returning joint favourites requires "Bet on Joint Favs". Single Pass is required
                // unless a recovery staking plan is active. Sport 1 uses the horse criteria; any
                // other value uses the dog criteria.
                if (ReturnJoint && !(Criteria.Horses.BetOnJointFavs)) T1 = false;
                if (!(Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters))
                    && !(Criteria.Horses.SinglePass)) T2 = false;
            }
            else
            {
                if (ReturnJoint && !(Criteria.Dogs.BetOnJointFavs)) T1 = false;
                if (!(Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters))
                    && !(Criteria.Dogs.SinglePass)) T2 = false;
            }

            if (T1)
            {
                if (T2) return true;
            }

            return false;
        }

        /// <summary>
        /// Get the runners with the lowest back odds (joint favourites are included when ReturnJoint is set)
        /// </summary>
        private string GetLowestOdds(BetfairRaces globalRaceDetails, string selectionsToCheck, int maxSelections, double minOdds, double maxOdds, out double lowestOdds)
        {
            int runnerIndex = -1;
            double theOdd = 0.0;
            string selections = string.Empty;
            lowestOdds = 0.0;

            string[] sels = selectionsToCheck.Split(new char[] { '|' });

            if (sels.Length == 0) return string.Empty;

            // These arrays are reallocated on every call and sized for all entries, though only
            // the first count slots hold data.
            theSelections = new string[sels.Length];
            theOdds = new double[sels.Length];

            int count = 0;
            for (int i = 0; i < sels.Length; i++)
            {
                // The text before the first underscore is the selection id, but the whole entry is
                // copied to the output unchanged.
                int selId = Convert.ToInt32(sels[i].Split(new char[] { '_' })[0]);

                runnerIndex = GetIndexFromSelectionID(globalRaceDetails, selId);
                if (runnerIndex >= 0)
                {
                    theOdd = globalRaceDetails.MarketInfo.Runners[runnerIndex].Back1Price;
                    // Prices outside 1.01 to 1000 are dropped here whatever MinOdds and MaxOdds
                    // are set to, so such runners never count as the lowest.
                    if ((theOdd < 1.01) || (theOdd > 1000.0)) runnerIndex = -1;
                }

                if (runnerIndex >= 0)
                {
                    theSelections[count] = sels[i];
                    theOdds[count] = theOdd;
                    count++;
                }
            }

            // Sort the selections into odds order
            Array.Sort(theOdds, theSelections, 0, count);

            // When no runner qualified, count is 0 and this reads the untouched first slot, which
            // is 0.0 (Split always yields at least one entry, so the array is never empty). The
            // caller relies on that value being below 1.01 to report "No selections" rather than
            // an out-of-range message.
            lowestOdds = theOdds[0];

            // Only the lowest price is checked against the configured range. Later runners are
            // kept even if their odds exceed MaxOdds.
            if ((count > 0) && (lowestOdds >= minOdds) && (lowestOdds <= maxOdds))
            {
                bool KeepGoing = true;
                int selCount = 0;

                selections = theSelections[selCount++];
                // Keeps the first maxSelections runners, then, when ReturnJoint is set, any
                // further runners priced the same as the one before. For example, with odds 2.0,
                // 3.0, 3.0, 4.0 and maxSelections 2, three are returned with ReturnJoint and two
                // without. The 4.0 runner stops the loop either way.
                for (int i = 1; (KeepGoing && (i < count)); i++)
                {
                    if (selCount < maxSelections)
                    {
                        selections += "|" + theSelections[i];
                        selCount++;
                    }
                    else if ((ReturnJoint) && (theOdds[i - 1] == theOdds[i]))
                    {
                        selections += "|" + theSelections[i];
                        selCount++;
                    }
                    else
                    {
                        KeepGoing = false;
                    }
                }
            }

            return selections;
        }

        /// <summary>
        /// Get the index of runner from the selectionId
        /// </summary>
        private static int GetIndexFromSelectionID(BetfairRaces theRace, int nSelectionID)
        {
            int theIndex = -1;

            // -2 is returned when the runner list is null; callers treat any negative index as not
            // found.
            if (theRace.MarketInfo.Runners == null) return (-2); // Fix for exception in this method. Sometimes null is returned, thereby crashing the system

            // The first runner with a matching id wins.
            for (int i = 0; ((i < theRace.MarketInfo.Runners.Length) && (theIndex == -1)); i++)
                if (theRace.MarketInfo.Runners[i].SelectionID == nSelectionID) theIndex = i;

            return theIndex;
        }

        /// <summary>
        /// Encode the current settings as the plugin parameters
        /// </summary>
        private string SaveConfig()
        {
            // Field order must match the parsing in Initialise. Odds are written with two
            // decimals, so for example 1.005 is saved as a rounded two-decimal value. Both
            // formatting and parsing use the current culture.
            string TheConfig = string.Format("{0}|{1:F2}|{2:F2}|{3}"
                            , MaxSelections
                            , MinOdds
                            , MaxOdds
                            , ReturnJoint);

            return Utils.EDCode(TheConfig, true);
        }

        #endregion
    }
}

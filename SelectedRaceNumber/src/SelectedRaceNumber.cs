/*
 * Lets selections through only for races whose number is set in an integer bit mask, where bit n-1
 * stands for race n. Initialise and SaveConfig carry the mask as a single decimal string passed
 * through Utils.EDCode, with false on read and true on write. Config hands the mask to
 * SelectedRaceNumberConfig so it can be edited with checkboxes. GetSelections checks the current
 * race's bit and, when the bit is not in the mask, clears the back and lay selections and sets an
 * error message.
 */
using System;
using System.Windows.Forms;
using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace SelectedRaceNumber
{
    public class SelectedRaceNumber : TBE.PluginsInterface.IPostSelectPluginInterface
    {
        #region IPluginInterface

        private string PluginName = "SelectedRaceNumber";
        private int Sport = 3;
        private int PluginType = 3;
        private bool Configurable = true;

        // Configurable Fields
        private bool Initialised = false;
        /// <summary>
        /// Last parameter string handed in or produced here; Config returns it unchanged when the
        /// dialog is cancelled.
        /// </summary>
        private string PluginParams = string.Empty;
        private string TabName;

        // Plugin variables
        private int AllowableRaceNumbers;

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
            // The decoded parameters must split into exactly one '|'-separated part; any other
            // count leaves the mask and Initialised as they were, and the method returns the old
            // Initialised value.
            string[] TempParams = Utils.EDCode(sParameters, false).Split('|');

            if (TempParams.Length == 1)
            {
                try
                {
                    AllowableRaceNumbers = Convert.ToInt32(TempParams[0]);
                    Initialised = true;
                }
                catch
                {
                    // A non-numeric value resets the mask to 0 without setting Initialised, so a
                    // newly created plugin reports false.
                    AllowableRaceNumbers = 0;
                }
            }

            return Initialised;
        }

        public bool IsConfigurable()
        {
            return Configurable;
        }

        public string Config()
        {
            SelectedRaceNumberConfig frm = new SelectedRaceNumberConfig();
            frm.TabName = TabName;
            frm.PluginParams = PluginParams;
            frm.AllowableRaceNumbers = AllowableRaceNumbers;

            // Only OK adopts the edited mask and re-serialises it; Cancel leaves the mask, the
            // parameters and Initialised untouched.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                AllowableRaceNumbers = Convert.ToInt32(frm.AllowableRaceNumbers);
                PluginParams = SaveConfig();
                Initialised = true;
            }

            frm.Dispose();
            return PluginParams;
        }

        public string GetConfigDetails()
        {
            PluginParams = SaveConfig();
            return PluginParams;
        }
        #endregion

        #region IPostSelectPluginInterface
        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, ref string backSelections, ref string laySelections, out string errorMsg)
        {
            errorMsg = string.Empty;

            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                // Race number 0 has no bit of its own, so it is rejected before the mask test.
                if (globalRaceDetails.RaceNumber == 0)
                {
                    backSelections = string.Empty;
                    laySelections = string.Empty;
                    errorMsg = "PLUGIN: SelectedRaceNumber - Invalid race number";
                    return;
                }

                // Race n maps to 2^(n-1): race 3 gives 4, and a mask of 5 passes it because 5 & 4
                // == 4, while race 5 gives 16 and 5 & 16 == 0 rejects it.
                int AllowableRaceNumber = Convert.ToInt32(Math.Pow(2, globalRaceDetails.RaceNumber - 1));

                // When the bit is set, the method returns with the incoming selections left as
                // they were and errorMsg empty.
                if ((AllowableRaceNumbers & AllowableRaceNumber) != AllowableRaceNumber)
                {
                    backSelections = string.Empty;
                    laySelections = string.Empty;
                    errorMsg = "PLUGIN: SelectedRaceNumber - Invalid race number";
                    return;
                }
            }
            else
            {
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = "PLUGIN: SelectedRaceNumber - Invalid pre-conditions - Invalid sport";
                return;
            }
        }
        #endregion

        #region Private Methods
        private bool PreConditions(BetParameters Parameters, BetCriteria Criteria, MIVEFEN.Data.BetfairRaces globalRaceDetails)
        {
            return true;
        }

        private string SaveConfig()
        {
            string sParams;

            // Writes the mask as a plain decimal string, the single-part format that Initialise
            // and the config form parse back.
            sParams = string.Format("{0}", AllowableRaceNumbers);
            sParams = Utils.EDCode(sParams, true);

            return sParams;
        }
        #endregion
    }
}

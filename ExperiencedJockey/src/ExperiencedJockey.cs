/*
 * Screens horse-racing runners on their jockey, as a processing plugin that the host calls through
 * its plugin interface. Initialise stores the tab name and parameter string, and IsSelection makes
 * the decision. It finds the runner in the race by selection ID and rejects it if the metadata
 * shows a non-zero weight claim. Otherwise it rejects an amateur title or an empty jockey name.
 * Each rejection writes a reason into the runner's Commentary, and a pass leaves Commentary
 * unchanged.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;

using Microsoft.Win32; 

using TBE.PluginsInterface;
using MIVEFEN.Data;


namespace ExperiencedJockey
{
    public class ExperiencedJockey : IProcessingPluginInterface
    {
        // private vars
        private string PluginName = "ExperiencedJockey";
        private int Sport = 1;
        private int PluginType = 2;
        private string PluginParams = String.Empty;

        /// <summary>
        /// IsConfigurable returns this flag, and nothing here sets it to true.
        /// </summary>
        private bool Configurable = false;
        private bool Initialised = false;
        private string TabName;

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
        /// Clears the flag before storing state and sets it again afterwards; no step in between
        /// can fail, so this always returns true.
        /// </summary>
        public bool Initialise(string sTabName, String sParameters)
        {
            Initialised = false;
            TabName = sTabName;

            PluginParams = sParameters;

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

        /// <summary>
        /// Replaces the parameters stored by Initialise with the string SaveConfig builds, so later
        /// Config calls return that string.
        /// </summary>
        public string GetConfigDetails()
        {
            PluginParams = SaveConfig();
            return PluginParams;
        }

        /// <summary>
        /// Returns true unless a check fails. A runner missing from the race returns false without
        /// setting any Commentary.
        /// </summary>
        public bool IsSelection( BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, MonitoredRunners theRunner, TBECalculationData calculations)
        {
            int iClaim;
            string sJockey;

            bool bResult = true;

            int iRunnerIdx = GetRunnerIndex(globalRaceDetails, theRunner.SelectionID);
            if (iRunnerIdx < 0)
            {
                // could not find the runner
                return false;
            }

            // see if the jockey is claiming a weight allowance
            if (globalRaceDetails.Runners[iRunnerIdx].MetaData.ContainsKey("JOCKEY_CLAIM"))
            {
                // convert this to an integer
                if (!string.IsNullOrEmpty(globalRaceDetails.Runners[iRunnerIdx].MetaData["JOCKEY_CLAIM"]))
                {
                    // GetInt turns unparsable text into 0, so "abc" counts as no claim, while "3"
                    // and "-3" are both non-zero and reject the runner.
                    iClaim = GetInt(globalRaceDetails.Runners[iRunnerIdx].MetaData["JOCKEY_CLAIM"], 0);
                }
                else
                {
                    iClaim = 0;
                }

                if (iClaim != 0)
                {
                    // JOCKEY IS CLAIMING A WEIGHT ALLOWANCE - A DISADVANTAGE
                    theRunner.Commentary = string.Format("{0} - Jockey is claiming a weight allowance", calculations.sSelectionName);
                    bResult = false;
                }
            }

            // The name checks run only when no claim was found, so a claiming jockey keeps the
            // claim message.
            if (bResult)
            {
                // A runner with no JOCKEY_NAME key passes; only a name that is present but empty
                // is rejected.
                if (globalRaceDetails.Runners[iRunnerIdx].MetaData.ContainsKey("JOCKEY_NAME"))
                {
                    if (!string.IsNullOrEmpty(globalRaceDetails.Runners[iRunnerIdx].MetaData["JOCKEY_NAME"]))
                    {
                        // The title tests are case-sensitive and need the trailing space, so "Mr J
                        // Smith" is rejected but "MR J Smith" passes.
                        sJockey = globalRaceDetails.Runners[iRunnerIdx].MetaData["JOCKEY_NAME"];
                        
                        // look for amateur-style titles in the jockey name
                        if (sJockey.Contains("Mr ") || sJockey.Contains("Mrs ") || sJockey.Contains("Ms ") || sJockey.Contains("Miss "))
                        {
                            bResult = false;
                            theRunner.Commentary = string.Format("{0} - Amateur jockey ({1})", calculations.sSelectionName, sJockey);
                        }
                    }
                    else
                    {
                        bResult = false;
                        theRunner.Commentary = string.Format("{0} - No jockey data available", calculations.sSelectionName);
                    }
                }
            }

            return bResult;
        }

        public bool RequiresAssocRaceInfo()
        {
            return false;
        }

        public bool RequiresBSPOnBothMarkets(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails)
        {
            return false;
        }

        // generic utils
        private int GetInt(string input, int defaultValue)
        {
            int iResult;

            // TryParse fails on null, blank, non-numeric or out-of-range text, and all of these
            // give defaultValue.
            if (!int.TryParse(input, out iResult)) return defaultValue;

            return iResult;
        }

        private int GetRunnerIndex(BetfairRaces theRace, long selectionID)
        {
            if (theRace == null || theRace.Runners == null || theRace.Runners.Length == 0)
            {
                return -1;
            }

            int iResult = -1;
            // The iResult == -1 test stops the scan at the first match, so a duplicated selection
            // ID resolves to its lowest index; no match leaves -1.
            for (int i = 0; (iResult == -1 && i < theRace.Runners.Length); i++)
            {
                if (theRace.Runners[i].SelectionID == selectionID)
                {
                    iResult = i;
                }
            }

            return iResult;
        }

        /// <summary>
        /// Returns an empty string, which GetConfigDetails then stores as the plugin parameters.
        /// </summary>
        private string SaveConfig()
        {
            string sConfig3String = String.Empty;

            return sConfig3String;
        }
    }
}

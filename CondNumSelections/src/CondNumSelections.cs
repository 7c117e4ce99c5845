/*
 * Trims the back and lay selection lists the host passes to this post-selection plugin, keeping
 * only the first N entries, where N depends on how many runners the race has. Four inclusive
 * runner-count bands each carry their own limit. Initialise reads them from a pipe-separated
 * parameter string, Config edits them through CondNumSelectionsConfig, and SaveConfig writes them
 * back in the same field order. GetSelections applies the bands to each race through
 * GetUpToXSelections. The band fields are the state these paths share, and PluginParams holds
 * their encoded form for the host to store.
 */
using System;
using MIVEFEN.Data;
using MIVEFEN.Utils;
using TBE.PluginsInterface;

namespace CondNumSelections
{
    public class CondNumSelections : IPostSelectPluginInterface
    {
        /// <summary>
        /// Set to true once a parameter string of 9 or 12 fields has been loaded or the dialog has
        /// been saved. The host reads it through IsInitialised.
        /// </summary>
        private bool Initialised;
        private string TabName;

        // CRITERIA
        // RULE
        private int Min1;
        /// <summary>
        /// Band 1 matches races whose runner count lies between Min1 and Max1 inclusive and keeps
        /// NumSelections1 selections. Bands 2 to 4 below follow the same pattern and are tested in
        /// order 1 to 4.
        /// </summary>
        private int Max1;
        private int NumSelections1;

        private int Min2;
        private int Max2;
        private int NumSelections2;

        private int Min3;
        private int Max3;
        private int NumSelections3;

        private int Min4;
        private int Max4;
        private int NumSelections4;

        #region Required interface methods.
        /// <summary>
        /// retrieve the plugin name
        /// </summary>
        /// <returns>plugin name</returns>
        public string GetName()
        {
            return PluginName;
        }

        /// <summary>
        /// retrieve the sport that the plugin is configured for
        /// </summary>
        /// <returns>
        /// 1 = Horses
        /// 2 = Dogs
        /// 3 = Both
        /// </returns>
        public int GetSport()
        {
            return Sport;
        }

        /// <summary>
        /// type of plugin
        /// </summary>
        /// <returns>
        /// 1 = Pre
        /// 2 = Runtime
        /// 3 = Post
        /// </returns>
        public int GetType()
        {
            return PluginType;
        }

        /// <summary>
        /// check whether the plugin is initialised and ready for use (or not) 
        /// </summary>
        /// <returns></returns>
        public bool IsInitialised()
        {
            return Initialised;
        }

        /// <summary>
        /// initialise the plugin 
        /// </summary>
        /// <param name="sParameters">configuration parameters used to initialise the plugin</param>
        /// <returns></returns>
        public bool Initialise(string sTabName, string sParameters)
        {
            TabName = sTabName;
            // Stored before parsing, so GetConfigDetails hands back this raw string even when its
            // field count is rejected and Initialised stays false.
            PluginParams = sParameters;

            // Utils.EDCode is called with false here and with true in SaveConfig, so the two calls
            // must stay paired. Splitting on '|' yields one element per stored value.
            string[] Params = Utils.EDCode(sParameters, false).Split(new char[] { '|' });
            // Twelve fields fill all four bands in Min, Max, NumSelections order. The second
            // argument to each Utils.GetInt call is the same number the dialog's LoadConfig uses
            // as that field's fallback.
            if (Params.Length == 12) // Attempt to load 
            {
            	Min1 = Utils.GetInt(Params[0].Trim(), 1);
                Max1 = Utils.GetInt(Params[1].Trim(), 6);
                NumSelections1 = Utils.GetInt(Params[2].Trim(), 2);

                Min2 = Utils.GetInt(Params[3].Trim(), 7);
                Max2 = Utils.GetInt(Params[4].Trim(), 14);
                NumSelections2 = Utils.GetInt(Params[5].Trim(), 3);

                Min3 = Utils.GetInt(Params[6].Trim(), 15);
                Max3 = Utils.GetInt(Params[7].Trim(), 20);
                NumSelections3 = Utils.GetInt(Params[8].Trim(), 4);

                Min4 = Utils.GetInt(Params[9].Trim(), 21);
                Max4 = Utils.GetInt(Params[10].Trim(), 50);
                NumSelections4 = Utils.GetInt(Params[11].Trim(), 5);

                Initialised = true;
            }
            else if (Params.Length == 9) // Attempt to load 
            {
                // Nine fields describe three bands, with Max3 defaulting to 50. Band 4 is pinned
                // to exactly 50 runners keeping 1, but whenever Max3 is 50, band 3 already catches
                // 50-runner races first, so band 4 only takes effect if Max3 is below 50.
                Min1 = Utils.GetInt(Params[0].Trim(), 1);
                Max1 = Utils.GetInt(Params[1].Trim(), 6);
                NumSelections1 = Utils.GetInt(Params[2].Trim(), 2);

                Min2 = Utils.GetInt(Params[3].Trim(), 7);
                Max2 = Utils.GetInt(Params[4].Trim(), 14);
                NumSelections2 = Utils.GetInt(Params[5].Trim(), 3);

                Min3 = Utils.GetInt(Params[6].Trim(), 15);
                Max3 = Utils.GetInt(Params[7].Trim(), 50);
                NumSelections3 = Utils.GetInt(Params[8].Trim(), 4);

                Min4 = 50;
                Max4 = 50;
                NumSelections4 = 1;

                Initialised = true;
            }

            // Any other field count leaves the bands untouched and returns the previous flag,
            // which is false on a fresh instance.
            return Initialised;
        }

        /// <summary>
        ///  check whether the plugin is configurable or not
        /// </summary>
        /// <returns></returns>
        public bool IsConfigurable()
        {
            return Configurable;
        }

        /// <summary>
        /// show the configuration dialog
        /// </summary>
        /// <returns></returns>
        public string Config()
        {
            // The form's Load handler re-parses PluginParams and overwrites the band values copied
            // in below, so the dialog shows what PluginParams holds. An unparsable string shows
            // the built-in defaults instead.
            CondNumSelectionsConfig f = new CondNumSelectionsConfig();
            f.TabName = TabName;
            f.PluginParams = PluginParams;

            f.Min1 = Min1;
            f.Max1 = Max1;
            f.NumSelections1 = NumSelections1;

            f.Min2 = Min2;
            f.Max2 = Max2;
            f.NumSelections2 = NumSelections2;

            f.Min3 = Min3;
            f.Max3 = Max3;
            f.NumSelections3 = NumSelections3;

            f.Min4 = Min4;
            f.Max4 = Max4;
            f.NumSelections4 = NumSelections4;

            f.ShowDialog();
            if (!f.WasCancelled)
            {
                Min1 = f.Min1;
                Max1 = f.Max1;
                NumSelections1 = f.NumSelections1;

                Min2 = f.Min2;
                Max2 = f.Max2;
                NumSelections2 = f.NumSelections2;

                Min3 = f.Min3;
                Max3 = f.Max3;
                NumSelections3 = f.NumSelections3;

                Min4 = f.Min4;
                Max4 = f.Max4;
                NumSelections4 = f.NumSelections4;

                // Re-encodes the edited bands so the returned string and later GetConfigDetails
                // calls reflect them. Saving also marks the plugin initialised even if Initialise
                // had rejected its input.
                PluginParams = SaveConfig();
                Initialised = true;
            }

            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            f.Dispose();
            return PluginParams;
        }

        /// <summary>
        /// get the configuration details to be saved to the application preferences
        /// </summary>
        /// <returns></returns>
        public string GetConfigDetails()
        {
            // The string is rebuilt only when bands were loaded. Otherwise the string given to
            // Initialise is returned as is, so unparsed settings are not replaced by the
            // zero-valued band fields.
            if (Initialised)
                PluginParams = SaveConfig();
            return PluginParams;
        }

        /// <summary>
        /// plugin execution code
        /// </summary>
        /// <param name="TabID"></param>
        /// <param name="Parameters"></param>
        /// <param name="Criteria"></param>
        /// <param name="globalRaceDetails"></param>
        /// <param name="systemRaceDetails"></param>
        /// <param name="backSelections"></param>
        /// <param name="laySelections"></param>
        /// <param name="errorMsg"></param>
        public void GetSelections(int TabID,
                              BetParameters Parameters,
                              BetCriteria Criteria,
                              BetfairRaces globalRaceDetails,
                              MonitoredRaces systemRaceDetails,
                              ref string backSelections,
                              ref string laySelections,
                              out string errorMsg)
        {
            // Bands are tested in order 1 to 4, and the first whose inclusive range holds the
            // runner count sets the limit, so overlapping bands resolve to the lower-numbered one.
            // With the defaults and 9 runners, band 2 (7 to 14) matches, and back selections
            // 4|7|2|9|1 become 4|7|2. A count outside every band empties the list, while null or
            // empty lists are left as they are.
            errorMsg = string.Empty;

            // PRE CONDITIONS
            if (PreConditions(Parameters, 
                              Criteria,
                              globalRaceDetails))
            {
                // Check the selections to determine whether they break our rule
                if (!string.IsNullOrEmpty(backSelections))
                {
                    // Does the race hit our rule? 
                    if (globalRaceDetails.NumberOfRunners >= Min1 &&
                        globalRaceDetails.NumberOfRunners <= Max1)
                    {
                        backSelections = GetUpToXSelections(backSelections, NumSelections1);
                    }
                    else if (globalRaceDetails.NumberOfRunners >= Min2 &&
                             globalRaceDetails.NumberOfRunners <= Max2)
                    {
                        backSelections = GetUpToXSelections(backSelections, NumSelections2);
                    }
                    else if (globalRaceDetails.NumberOfRunners >= Min3 &&
                             globalRaceDetails.NumberOfRunners <= Max3)
                    {
                        backSelections = GetUpToXSelections(backSelections, NumSelections3);
                    }
                    else if (globalRaceDetails.NumberOfRunners >= Min4 &&
                             globalRaceDetails.NumberOfRunners <= Max4)
                    {
                        backSelections = GetUpToXSelections(backSelections, NumSelections4);
                    }
                    else
                    {
                        backSelections = string.Empty;
                    }
                }

                //LAY Selections
                if (!string.IsNullOrEmpty(laySelections))
                {
                    // Does the race hit our rule? 
                    if (globalRaceDetails.NumberOfRunners >= Min1 &&
                        globalRaceDetails.NumberOfRunners <= Max1)
                    {
                        laySelections = GetUpToXSelections(laySelections, NumSelections1);
                    }
                    else if (globalRaceDetails.NumberOfRunners >= Min2 &&
                             globalRaceDetails.NumberOfRunners <= Max2)
                    {
                        laySelections = GetUpToXSelections(laySelections, NumSelections2);
                    }
                    else if (globalRaceDetails.NumberOfRunners >= Min3 &&
                             globalRaceDetails.NumberOfRunners <= Max3)
                    {
                        laySelections = GetUpToXSelections(laySelections, NumSelections3);
                    }
                    else if (globalRaceDetails.NumberOfRunners >= Min4 &&
                             globalRaceDetails.NumberOfRunners <= Max4)
                    {
                        laySelections = GetUpToXSelections(laySelections, NumSelections4);
                    }
                    else
                    {
                        laySelections = string.Empty;
                    }
                }

            }
            else
            {
                backSelections = string.Empty;
                laySelections = string.Empty;
                // When preconditions fail, both lists are cleared rather than passed through
                // untrimmed, and the host receives this message.
                errorMsg = "PLUGIN: Invalid pre-conditions";
            }
        }
        #endregion

        // Check any required pre conditions 
        private bool PreConditions(BetParameters Parameters,
                                   BetCriteria Criteria,
                                   BetfairRaces globalRaceDetails)
        {
            return true;
        }

        //Return XXX number of selections
        private string GetUpToXSelections(string selectionsToCheck, int maxSelections)
        {
            // Keeps the first maxSelections pipe-separated entries in their original order and
            // rejoins them with '|'. For 5|3|8 with a limit of 2 the result is 5|3. A limit of
            // zero or less returns an empty string, and a limit above the entry count returns
            // every entry.
            string[] sels = selectionsToCheck.Split(new char[] { '|' });
            if (sels.Length == 0)
                return string.Empty;

            string newSelections = string.Empty;

            // Loop through until we reach the stop after value or the end of the selection array
            for (int selCount = 0; selCount < maxSelections && selCount < sels.Length; selCount++)
            {
                if (string.IsNullOrEmpty(newSelections))
                    newSelections = sels[selCount];
                else
                    newSelections = string.Format("{0}|{1}", newSelections, sels[selCount]);
            }

            return newSelections;
        }

        // Save plugin configuration
        private string SaveConfig()
        {
            // Field order must match the indexes read by Initialise and by the dialog's
            // LoadConfig. The defaults serialise as 1|6|2|7|14|3|15|20|4|21|50|5 before
            // Utils.EDCode is applied.
            return Utils.EDCode(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}", 
                                              Min1, Max1, NumSelections1,
                                              Min2, Max2, NumSelections2,
                                              Min3, Max3, NumSelections3, 
                                              Min4, Max4, NumSelections4), 
                                              true);
        }

        //------------------------------------REQUIRED INTERFACE DATA MEMBERS & DEFINITIONS
        string PluginName = "CondNumSelections";   // Plugin name
        int Sport = 3;                // sport the plugin is configured for. 1 = horses, 2 = dogs, 3 = both
        int PluginType = 3;           // plugin type - pre = 1, runtime = 2, post = 3

        bool Configurable = true;     // flag to indicate whether the plugin is configurable or not (if not, then config dialog will not be shown).
        /// <summary>
        /// Encoded parameter string. It starts as the host's input to Initialise and is replaced by
        /// SaveConfig output after a save, or by GetConfigDetails once the plugin is initialised.
        /// </summary>
        string PluginParams = string.Empty;
    }
}

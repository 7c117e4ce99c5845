using System;
using System.Windows.Forms;

using MIVEFEN.Data;
using TBE.PluginsInterface;
using MIVEFEN.Utils;

namespace RaceGenderChecks
{
    /// <summary>
    /// RaceGenderChecks is a plugin that allows bet selections to be filtered and checked,
    /// based on certain conditions.
    /// </summary>
    public class RaceGenderChecks : IProcessingPluginInterface
    {
        #region Private Fields

        private Boolean Initialised = false;
        private String TabName = String.Empty;

        // Specific race gender settings
        private Boolean EnableRaceGenderFilter;
        private Int32 GenderFilter;

        // Specific race composition settings
        private Boolean EnableCompositionFilter;
        private Int32 MinPctMale;
        private Int32 MaxPctMale;
        private Int32 MinPctFemale;
        private Int32 MaxPctFemale;

        #endregion


        #region IProcessingPluginInterface Members

        /// <summary>
        /// Get method that returns the name of the plugin.
        /// </summary>
        /// <returns>Name of the plugin.</returns>
        public String GetName()
        {
            return PluginName;
        }


        /// <summary>
        /// Get method that returns the sport that the plugin is written for.
        /// </summary>
        /// <returns>The sport that the plugin is written for.
        /// 1 is Horse racing, 2 is Greyhound racing, 3 is Both Horse racing and Greyhound racing.</returns>
        public Int32 GetSport()
        {
            return Sport;
        }


        /// <summary>
        /// Get method to determine what type of plugin it is.
        /// </summary>
        /// <returns>The plugin type.
        /// 1 is a Back plugin, 2 is a Lay plugin, 3 is a Back and Lay plugin.</returns>
        public Int32 GetType()
        {
            return PluginType;
        }


        /// <summary>
        /// Return whether plugin has been initialised.
        /// </summary>
        /// <returns>True if plugin has been initialised.</returns>
        public Boolean IsInitialised()
        {
            return Initialised;
        }


        /// <summary>
        /// Check whether runner is a valid selection.
        /// </summary>
        /// <param name="Parameters"></param>
        /// <param name="Criteria"></param>
        /// <param name="globalRaceDetails"></param>
        /// <param name="systemRaceDetails"></param>
        /// <param name="theRunner"></param>
        /// <param name="calculations"></param>
        /// <returns>True if the runner is a valid selection; otherwise false.</returns>
        public Boolean IsSelection(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, MonitoredRunners theRunner, TBECalculationData calculations)
        {
            Boolean isValid = true;

            // Only the race's sport decides; the two selection strings are not used by
            // PreConditions.
            if (PreConditions(Criteria, globalRaceDetails, null, null))
            {
                // Every count stays zero when the race is null or has no runners, so gendersInRace
                // is 0 and both percentages are 0.
                GetGenderCounts(globalRaceDetails, out var gendersInRace, out var percentMale, out var percentFemale);

                Diagnostics.LogDebug(TabName, PluginName, $"{globalRaceDetails.SLRaceID} - GIR:{gendersInRace}; MP:{percentMale}; FP:{percentFemale}");

                // Race gender filter
                if (EnableRaceGenderFilter && !RaceContainsCorrectGenders(gendersInRace))
                {
                    // Parse race gender filter to get messages to display:
                    if (gendersInRace == 1)
                    {
                        isValid = false;
                        theRunner.Commentary = $"{calculations.sSelectionName} - race comprises male runners only";
                    }
                    else if (gendersInRace == 2)
                    {
                        isValid = false;
                        theRunner.Commentary = $"{calculations.sSelectionName} - race comprises female runners only";
                    }
                    else
                    {
                        isValid = false;
                        theRunner.Commentary = $"{calculations.sSelectionName} - race contains runners with wrong gender";
                    }
                }

                // Race composition filter
                if (isValid && EnableCompositionFilter)
                {
                    // A race with no male runners skips the male range check, so a male minimum
                    // cannot reject a 0% male race.
                    if (RaceContainsMaleRunners(gendersInRace) && !MalePctIsValid(percentMale))
                    {
                        isValid = false;
                        theRunner.Commentary = $"{calculations.sSelectionName} - % of male runners ({percentMale}) outside specified range [{MinPctMale}-{MaxPctMale}]";
                    }

                    // Both checks run independently; when both fail, the female message replaces
                    // the male one in Commentary.
                    if (RaceContainsFemaleRunners(gendersInRace) && !FemalePctIsValid(percentFemale))
                    {
                        isValid = false;
                        theRunner.Commentary = $"{calculations.sSelectionName} - % of female runners ({percentFemale}) outside specified range [{MinPctFemale}-{MaxPctFemale}]";
                    }
                }
            }
            else
            {
                // Not correct sport:
                isValid = false;
                theRunner.Commentary = $"{calculations.sSelectionName} - plugin only applies to horse racing";
            }

            return isValid;
        }


        /// <summary>
        /// Initialise the plugin.
        /// </summary>
        /// <param name="sTabName">Name of the tab the plugin is running on.</param>
        /// <param name="sParameters">String containing plugin parameters.</param>
        /// <returns>True if plugin configured correctly.</returns>
        public Boolean Initialise(String sTabName, String sParameters)
        {
            TabName = sTabName;

            // Store the parameters for future use
            PluginParams = sParameters;

            var tokens = Utils.EDCode(PluginParams, false).Split('|');
            // With fewer than seven tokens every setting falls back to "no filtering" and
            // Initialised is left unchanged, so a first call returns false.
            if (tokens.Length < 7)
            {
                // Set to defaults (equates to no filtering)
                EnableRaceGenderFilter = false;
                GenderFilter = 0;

                EnableCompositionFilter = false;
                MinPctMale = 0;
                MaxPctMale = 0;
                MinPctFemale = 0;
                MaxPctFemale = 0;
            }
            else
            {
                // Each token is parsed on its own; a bad token takes its default while the others
                // keep their parsed values.
                if (!Boolean.TryParse(tokens[0], out EnableRaceGenderFilter))
                {
                    EnableRaceGenderFilter = false;
                }

                if (!Int32.TryParse(tokens[1], out GenderFilter))
                {
                    GenderFilter = 0;
                }

                if (!Boolean.TryParse(tokens[2], out EnableCompositionFilter))
                {
                    EnableCompositionFilter = false;
                }

                if (!Int32.TryParse(tokens[3], out MinPctMale))
                {
                    MinPctMale = 0;
                }

                if (!Int32.TryParse(tokens[4], out MaxPctMale))
                {
                    MaxPctMale = 0;
                }

                if (!Int32.TryParse(tokens[5], out MinPctFemale))
                {
                    MinPctFemale = 0;
                }

                if (!Int32.TryParse(tokens[6], out MaxPctFemale))
                {
                    MaxPctFemale = 0;
                }

                // Set only when all seven tokens are present, even if some of them failed to
                // parse.
                Initialised = true;
            }

            return Initialised;
        }


        /// <summary>
        /// Get method to determine whether the plugin can be configured.
        /// </summary>
        /// <returns>True if the plugin can be configured; otherwise false.</returns>
        public Boolean IsConfigurable()
        {
            return Configurable;
        }


        /// <summary>
        /// Configuration method. In this case, it displays the
        /// plugin configuration dialog.
        /// </summary>
        /// <returns>Plugin parameter string.</returns>
        public String Config()
        {
            var configDlg = new RaceGenderChecksConfig();

            // Populate the dialog with the current plugin settings
            configDlg.TabName = TabName;
            // The dialog re-parses PluginParams in its Load handler and overwrites the field
            // values assigned below, so PluginParams must be current before showing it.
            configDlg.PluginParams = PluginParams;
            configDlg.EnableRaceGenderFilter = EnableRaceGenderFilter;
            configDlg.GenderFilter = GenderFilter;
            configDlg.EnableCompositionFilter = EnableCompositionFilter;
            configDlg.MinPctMale = MinPctMale;
            configDlg.MaxPctMale = MaxPctMale;
            configDlg.MinPctFemale = MinPctFemale;
            configDlg.MaxPctFemale = MaxPctFemale;

            // Display the dialog and wait to see whether the user saves or cancels
            if (configDlg.ShowDialog() == DialogResult.OK)
            {
                EnableRaceGenderFilter = configDlg.EnableRaceGenderFilter;
                GenderFilter = configDlg.GenderFilter;
                EnableCompositionFilter = configDlg.EnableCompositionFilter;
                MinPctMale = configDlg.MinPctMale;
                MaxPctMale = configDlg.MaxPctMale;
                MinPctFemale = configDlg.MinPctFemale;
                MaxPctFemale = configDlg.MaxPctFemale;

                // Rebuild the string from the accepted fields, and mark the plugin initialised
                // because a full configuration now exists even if Initialise failed.
                PluginParams = SaveConfig();
                Initialised = true;
            }

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here;
            // on Cancel the previous PluginParams is returned unchanged.
            configDlg.Dispose();

            return PluginParams;
        }


        /// <summary>
        /// Return the details of the plugin's current configuration.
        /// </summary>
        /// <returns>Plugin parameters string.</returns>
        public String GetConfigDetails()
        {
            // Ensure PluginParams is up to date:
            PluginParams = SaveConfig();

            return PluginParams;
        }


        /// <summary>
        /// Place holder for now.
        /// </summary>
        /// <param name="TabID"></param>
        /// <param name="Parameters"></param>
        /// <param name="Criteria"></param>
        /// <param name="globalRaceDetails"></param>
        /// <param name="systemRaceDetails"></param>
        /// <param name="backSelections"></param>
        /// <param name="laySelections"></param>
        /// <param name="errorMsg"></param>
        public void GetSelections(Int32 TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, ref String backSelections, ref String laySelections, out String errorMsg)
        {
            errorMsg = String.Empty;
        }


        /// <summary>
        /// Get method to determine whether plugin need information from the
        /// other race within a given time window.
        /// </summary>
        /// <returns>True</returns>
        public Boolean RequiresAssocRaceInfo()
        {
            // TBE will pull in info from other races with a certain time window:
            return true;
        }


        /// <summary>
        /// Places a hold on TBE until BSP is available on both markets,
        /// as long as the Inplay delay is set to 0.
        /// </summary>
        /// <param name="Parameters"></param>
        /// <param name="Criteria"></param>
        /// <param name="globalRaceDetails"></param>
        /// <param name="systemRaceDetails"></param>
        /// <returns>False for now.</returns>
        public Boolean RequiresBSPOnBothMarkets(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails)
        {
            return false;
        }
        #endregion


        #region Private Methods

        /// <summary>
        /// Determine whether the race contains the correct genders:
        /// </summary>
        /// <param name="gendersInRace"></param>
        /// <returns></returns>
        private Boolean RaceContainsCorrectGenders(Int32 gendersInRace)
        {
            // Male, female or mixed (i.e. resulting in combined number of genders in race)
            if (gendersInRace == 1)
            {
                // GenderFilter bits: 1 allows male-only races, 2 female-only, 4 mixed; for example
                // 5 allows male-only and mixed races.
                return ((GenderFilter & 0x01) == 0x01);
            }

            if (gendersInRace == 2)
            {
                return ((GenderFilter & 0x02) == 0x02);
            }

            // Every other value, including 3 (mixed) and 0 (no readable sex data), is checked
            // against the Mixed bit.
            return ((GenderFilter & 0x04) == 0x04);
        }


        private Boolean MalePctIsValid(Int32 malePct)
        {
            // Bounds are inclusive; with the default 0 and 0, any race containing males fails.
            return (malePct >= MinPctMale && malePct <= MaxPctMale)
                ? true
                : false;
        }


        private Boolean FemalePctIsValid(Int32 femalePct)
        {
            // Same inclusive rule as MalePctIsValid; with both bounds 0, any race containing
            // females fails.
            return (femalePct >= MinPctFemale && femalePct <= MaxPctFemale)
                ? true
                : false;
        }


        private Boolean RaceContainsMaleRunners(Int32 gendersInRace)
        {
            // Bit 1 is set by GetGenderCounts for each runner whose sex value is 1.
            return ((gendersInRace & 0x01) == 0x01)
                ? true
                : false;
        }


        private Boolean RaceContainsFemaleRunners(Int32 gendersInRace)
        {
            // Bit 2 is set by GetGenderCounts for each runner whose sex value is 2.
            return ((gendersInRace & 0x02) == 0x02)
                ? true
                : false;
        }


        /// <summary>
        /// Percentages are of active runners only and are rounded to whole numbers.
        /// </summary>
        private void GetGenderCounts(BetfairRaces globalRaceDetails, out Int32 gendersInRace, out Int32 malePct, out Int32 femalePct)
        {
            gendersInRace = 0;
            malePct = 0;
            femalePct = 0;
            var activeRunners = 0;
            var maleRunners = 0;
            var femaleRunners = 0;

            if (globalRaceDetails is null ||
                globalRaceDetails.Runners.Length == 0)
            {
                return;
            }

            for (var i = 0; i < globalRaceDetails.Runners.Length; i++)
            {
                // Non-runners are left out of both the gender counts and the denominator.
                if (!globalRaceDetails.Runners[i].NonRunner)
                {
                    activeRunners++;
                    // A runner with no sex value counts as active but as neither gender, so the
                    // two percentages can sum below 100: 2 male, 1 female and 1 unknown give 50
                    // and 25.
                    var genderValue = GetGenderValueFromBetfair(globalRaceDetails.Runners[i].BFSex);
                    if (genderValue == 2)
                    {
                        gendersInRace |= 2;
                        femaleRunners++;
                    }
                    else if (genderValue == 1)
                    {
                        gendersInRace |= 1;
                        maleRunners++;
                    }
                }
            }

            // Guards against 0/0 when every runner is a non-runner; NaN would make Convert.ToInt32
            // throw.
            if (activeRunners > 0)
            {
                var pct = (double)maleRunners / activeRunners * 100;
                // Convert.ToInt32 rounds halves to even: 1 of 8 (12.5) gives 12, 3 of 8 (37.5)
                // gives 38, and 1 of 3 gives 33.
                malePct = Convert.ToInt32(pct);

                pct = (double)femaleRunners / activeRunners * 100;
                femalePct = Convert.ToInt32(pct);
            }
        }


        private Int64 GetLong(String input, Int64 defaultValue)
        {
            var value = defaultValue;
            if (!Int64.TryParse(input, out value))
            {
                value = defaultValue;
            }

            return value;
        }


        private Int32 GetRunnerIndex(BetfairRaces globalRaceDetails, Int64 selectionID)
        {
            var index = -1;

            if (globalRaceDetails is null || globalRaceDetails.Runners is null)
            {
                return -1;
            }

            for (var i = 0; index == -1 && i < globalRaceDetails.Runners.Length; i++)
            {
                if (globalRaceDetails.Runners[i].SelectionID == selectionID)
                {
                    index = i;
                }
            }

            return index;
        }


        private Boolean PreConditions(BetCriteria Criteria, BetfairRaces globalRaceDetails, String backSelections, String laySelections)
        {
            // Check horse racing only:
            return (globalRaceDetails.Sport > 1)
                ? false
                : true;
        }


        private String SaveConfig()
        {
            // Token order must match the parse order in Initialise and in the dialog's LoadConfig;
            // Booleans print as "True"/"False", which Boolean.TryParse reads back.
            return Utils.EDCode($"{EnableRaceGenderFilter}|{GenderFilter}|{EnableCompositionFilter}|{MinPctMale}|{MaxPctMale}|{MinPctFemale}|{MaxPctFemale}", true);
        }


        private static Int32 GetGenderValueFromBetfair(String gender)
        {
            // m* and f* -> 2 (female)
            // anything else -> 1 (male)
            // null or empty -> 0
            var val = 0;

            // Null or empty returns 0, so the runner adds to neither gender count.
            if (String.IsNullOrEmpty(gender))
            {
                return val;
            }

            // Only the first character decides, compared in lower case.
            switch (gender.ToLower().Substring(0, 1))
            {
                case "m": val = 2; break;
                case "f": val = 2; break;
                default: val = 1; break;
            }

            return val;
        }

        #endregion


        #region Private Stuff

        // The name of the plugin.
        private String PluginName = "RaceGenderChecks";

        // Defines which type of sport this plugin is written.
        private Int32 Sport = 1;    // 1 is HR, 2 is GH

        // Defines what type of plugin this is (Back, Lay or Both back and lay)
        private Int32 PluginType = 2;    // 2 is Lay

        // Determines whether the plugin can be configured.
        private Boolean Configurable = true;

        private String PluginParams = String.Empty;

        #endregion
    }
}

/*
 * Rejects a runner when its price, matched amount or matched percentage lies too far from other
 * runners in the ranking held by the calculation data. It compares against the favourite, the
 * runners ranked just above and just below, and one configured rank. Initialise decodes a
 * nine-field parameter string into four thresholds, four unit flags and that rank, and it fills
 * the shared tick ladder. Config edits the same fields in a modal dialog, and GetConfigDetails
 * re-encodes them through SaveConfig. IsSelection runs the four checks in a fixed order, stops at
 * the first failure and writes the reason to the runner's Commentary. Tick distances are
 * differences between positions in the ladder built by InitialiseTicks, so Initialise must fill it
 * before any tick-based check can match prices.
 */
using System;
using System.Windows.Forms;
using TBE.PluginsInterface;
using MIVEFEN.Data;
using MIVEFEN.Utils;
using TBE.Common;
using Utils = MIVEFEN.Utils;

namespace MaxDistance
{
    /// <summary>
    /// Keeps one configuration in plain instance fields that every public method reads or writes.
    /// The static Ticks array is the only state shared between instances.
    /// </summary>
    public class MaxDistance : IProcessingPluginInterface
    {
        string PluginName = "MaxDistance";
        int Sport = 3; //3: Horse & Grey; 1: Horse; 2: Grey
        int PluginType = 2;
        bool Configurable = true;
        /// <summary>
        /// Holds the encoded settings string. Initialise stores the caller's string as given,
        /// Config and GetConfigDetails replace it with a fresh SaveConfig result, and a cancelled
        /// Config returns it unchanged.
        /// </summary>
        string PluginParams = string.Empty;

        /// <summary>
        /// Becomes true when Initialise receives exactly nine fields, or when the Config dialog is
        /// confirmed with OK.
        /// </summary>
        bool Initialised;
        /// <summary>
        /// Stored by Initialise and used only to fill the configuration dialog.
        /// </summary>
        string TabName;

        /// <summary>
        /// Maximum allowed distances for the four checks. A value of 0 or less switches that check
        /// off in IsSelection. When compared, both the threshold and the measured distance are
        /// rounded to two decimals.
        /// </summary>
        double DistToFav;
        double DistToPrev;
        double DistToNext;
        double DistToSpecific;

        /// <summary>
        /// Unit flags for the matching thresholds. 0 selects points, meaning a raw price difference
        /// or, under the PU sub-type, a matched amount difference. Any other value selects ticks,
        /// meaning a difference in ladder positions or, under the PU sub-type, a matched percentage
        /// difference.
        /// </summary>
        int DistToFavUnits;
        int DistToPrevUnits;
        int DistToNextUnits;
        int DistToSpecificUnits;

        /// <summary>
        /// The rank that the fourth check measures against. It defaults to 1, so until it is
        /// configured the fourth check compares with the same runner as the favourite check. A
        /// runner that itself holds this rank skips the check.
        /// </summary>
        int SpecificRank = 1;

        public string GetName()
        {
            return PluginName;
        }

        public int GetSport()
        {
            return Sport;
        }
        /// <summary>
        /// Has the same name and parameter list as Object.GetType but returns int, so it hides the
        /// inherited member. A call through a MaxDistance or interface reference gets this int,
        /// while a call through an object reference still gets the runtime Type.
        /// </summary>
        public int GetType()
        {
            return PluginType;
        }

        public bool IsInitialised()
        {
            return Initialised;
        }

        /// <summary>
        /// Clears Initialised first, so a rejected parameter string leaves the plugin reported as
        /// uninitialised. The numeric fields keep whatever values they held before.
        /// </summary>
        public bool Initialise(string sTabName, string sParameters)
        {
            Initialised = false;

            // Rewrites the static ladder before the parameters are parsed, so tick lookups work
            // even when the parameter string is rejected.
            InitialiseTicks();

            TabName = sTabName;
            PluginParams = sParameters;
            // Passes the string through Utils.Utils.EDCode with false and splits the result on
            // '|'. SaveConfig builds its output by joining the same nine fields with '|' and
            // calling the same routine with true.
            string[] arrParams = Utils.Utils.EDCode(sParameters, false).Split('|');
            // Any field count other than nine is rejected silently, and the method returns false.
            if (arrParams.Length == 9)
            {
                // Fields are read in SaveConfig's order: four thresholds, then four unit flags,
                // then the rank. Convert uses the current culture, and a field that is not a
                // number throws FormatException before Initialised is set.
                DistToFav = Convert.ToDouble(arrParams[0]);
                DistToPrev = Convert.ToDouble(arrParams[1]);
                DistToNext = Convert.ToDouble(arrParams[2]);
                DistToSpecific = Convert.ToDouble(arrParams[3]);
                DistToFavUnits = Convert.ToInt32(arrParams[4]);
                DistToPrevUnits = Convert.ToInt32(arrParams[5]);
                DistToNextUnits = Convert.ToInt32(arrParams[6]);
                DistToSpecificUnits = Convert.ToInt32(arrParams[7]);
                SpecificRank = Convert.ToInt32(arrParams[8]);
                Initialised = true;
            }
            return Initialised;
        }

        public bool IsConfigurable()
        {
            return Configurable;
        }

        /// <summary>
        /// Copies the current settings into a new dialog, shows it modally, and writes the settings
        /// back only if the user confirms. Returns the encoded settings in either case.
        /// </summary>
        public string Config()
        {
            MaxDistanceConfig fConfig = new MaxDistanceConfig();

            fConfig.TabName = TabName;
            fConfig.PluginParams = PluginParams;
            // Thresholds are passed to the dialog as two-decimal strings, so 1.5 appears as 1.50
            // under the current culture's decimal separator.
            fConfig.DistToFav = DistToFav.ToString("F2");
            fConfig.DistToPrev = DistToPrev.ToString("F2");
            fConfig.DistToNext = DistToNext.ToString("F2");
            fConfig.DistToSpecific = DistToSpecific.ToString("F2");
            fConfig.DistToFavUnits = DistToFavUnits;
            fConfig.DistToPrevUnits = DistToPrevUnits;
            fConfig.DistToNextUnits = DistToNextUnits;
            fConfig.DistToSpecificUnits = DistToSpecificUnits;
            fConfig.SpecificRank = SpecificRank;

            // Blocks until the dialog closes. Any result other than OK leaves every field and
            // PluginParams untouched.
            DialogResult result = fConfig.ShowDialog();

            if (result == DialogResult.OK)
            {
                // The edited strings are parsed with the current culture. Text that is not a
                // number throws FormatException at this point.
                DistToFav = Convert.ToDouble(fConfig.DistToFav);
                DistToPrev = Convert.ToDouble(fConfig.DistToPrev);
                DistToNext = Convert.ToDouble(fConfig.DistToNext);
                DistToSpecific = Convert.ToDouble(fConfig.DistToSpecific);
                DistToFavUnits = fConfig.DistToFavUnits;
                DistToPrevUnits = fConfig.DistToPrevUnits;
                DistToNextUnits = fConfig.DistToNextUnits;
                DistToSpecificUnits = fConfig.DistToSpecificUnits;
                SpecificRank = fConfig.SpecificRank;
                // Re-encodes the confirmed values, so the string returned below matches what
                // Initialise would later decode.
                PluginParams = SaveConfig();
                // Marks the plugin initialised after a confirmed edit, even if Initialise earlier
                // rejected its parameters.
                Initialised = true;
            }

            // A WinForms form shown with ShowDialog is not disposed when it closes, so it is
            // released explicitly once its values have been read.
            fConfig.Dispose();

            return PluginParams;
        }
        public string GetConfigDetails()
        {
            // Rebuilds the string from the in-memory fields, overwriting whatever PluginParams
            // held, and returns it.
            PluginParams = SaveConfig();

            return PluginParams;
        }

        /// <summary>
        /// Treats nRank, dOdds, dMatchedAmounts and dMatchedPercentages as parallel arrays.
        /// calculations.nRunner indexes this runner, and nRank[i] is the rank of entry i. Returns
        /// true only when every enabled check passes.
        /// </summary>
        public bool IsSelection(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, MonitoredRunners theRunner, TBECalculationData calculations)
        {
            // Each check below starts only while this is still true. The first failing check
            // therefore ends the evaluation, and its message is the one left in Commentary.
            bool bResult = true;

            //Dist to favourite
            double dDistToFav = 0;
            // The favourite check runs only when its threshold is above zero.
            if (bResult && DistToFav > 0)
            {
                // The favourite itself, rank 1, skips the measurement. dDistToFav stays 0, which
                // can never exceed a positive threshold, so the favourite passes.
                if (calculations.nRank[calculations.nRunner] > 1)
                {
                    // A race whose Sport is neither horse nor dog also leaves the distance at 0
                    // and passes.
                    if (globalRaceDetails.Sport == (int)Constants.SPORT.HORSE)
                    {
                        // Pre-play selections measure distance on prices in dOdds.
                        if (Criteria.Horses.SelectionType == (int)Constants.TYPE.PREPLAY)
                        {
                            // Worked example: the runner is ranked 3 at 4.5 and the favourite is
                            // at 3.0. In points the distance is 4.5 - 3.0 = 1.5. In ticks it is
                            // ladder index 174 - 149 = 25.
                            if (DistToFavUnits == 0)
                            {
                                //Points
                                dDistToFav = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, 1);
                            }
                            else
                            {
                                //Ticks
                                dDistToFav = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, 1);
                            }
                        }
                        else
                        {
                            // The PU auto sub-type measures on matched data instead of prices.
                            // Units 0 uses matched amounts, and any other value uses matched
                            // percentages.
                            if (Criteria.Horses.AutoSubType == 2) //PU
                            {
                                if (DistToFavUnits == 0)
                                {
                                    //PU Points
                                    dDistToFav = GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, 1);
                                }
                                else
                                {
                                    //PU Ticks
                                    dDistToFav = GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, 1);
                                }
                            }
                            else
                            {
                                // Every other non-pre-play sub-type uses the same price comparison
                                // as pre-play.
                                if (DistToFavUnits == 0)
                                {
                                    //Points
                                    dDistToFav = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, 1);
                                }
                                else
                                {
                                    //Ticks
                                    dDistToFav = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, 1);
                                }
                            }
                        }
                    }
                    else if (globalRaceDetails.Sport == (int)Constants.SPORT.DOG)
                    {
                        // The dog branch repeats the horse logic but reads its settings from
                        // Criteria.Dogs.
                        if (Criteria.Dogs.SelectionType == (int)Constants.TYPE.PREPLAY)
                        {
                            if (DistToFavUnits == 0)
                            {
                                //Points
                                dDistToFav = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, 1);
                            }
                            else
                            {
                                //Ticks
                                dDistToFav = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, 1);
                            }
                        }
                        else
                        {
                            // The PU sub-type for dogs takes its flag from
                            // Criteria.Dogs.AutoSubType and uses the same matched-data measures.
                            if (Criteria.Dogs.AutoSubType == 2) //PU
                            {
                                if (DistToFavUnits == 0)
                                {
                                    //PU Points
                                    dDistToFav = GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, 1);
                                }
                                else
                                {
                                    //PU Ticks
                                    dDistToFav = GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, 1);
                                }
                            }
                            else
                            {
                                // Other dog sub-types fall back to prices, using points or ticks.
                                if (DistToFavUnits == 0)
                                {
                                    //Points
                                    dDistToFav = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, 1);
                                }
                                else
                                {
                                    //Ticks
                                    dDistToFav = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, 1);
                                }
                            }
                        }
                    }

                }
                // The sign is discarded, so it does not matter which runner is priced higher. For
                // example, -1.5 becomes 1.5 and -25 ticks becomes 25.
                dDistToFav = Math.Round(Math.Abs(dDistToFav), 2, MidpointRounding.AwayFromZero);
                // Only a distance strictly greater than the threshold fails. A distance of 1.5
                // against a threshold of 1.5 passes.
                if (dDistToFav > Math.Round(DistToFav, 2, MidpointRounding.AwayFromZero))
                {
                    bResult = false;
                    // Records the runner name and the rounded distance, for example "Name -
                    // Distance to favourite (1.5) outside range". Commentary is written only on
                    // failure.
                    theRunner.Commentary = string.Format("{0} - Distance to favourite ({1}) outside range", calculations.sSelectionName, dDistToFav);
                }
            }

            //Dist to previous
            double dDistToPrev = 0;
            // The check against the runner ranked immediately above runs only if the favourite
            // check passed or was switched off.
            if (bResult && DistToPrev > 0)
            {
                // Rank 1 has no runner above it, so the distance stays 0 and the check passes.
                if (calculations.nRank[calculations.nRunner] > 1)
                {
                    // The branch structure matches the favourite check. The only change is that
                    // the second operand is the rank one below this runner's rank number.
                    if (globalRaceDetails.Sport == (int)Constants.SPORT.HORSE)
                    {
                        if (Criteria.Horses.SelectionType == (int)Constants.TYPE.PREPLAY)
                        {
                            if (DistToPrevUnits == 0)
                            {
                                //Points
                                dDistToPrev = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] - 1);
                            }
                            else
                            {
                                //Ticks
                                dDistToPrev = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] - 1);
                            }
                        }
                        else
                        {
                            // Under PU, the compared values are the matched amounts or matched
                            // percentages of the two adjacent ranks.
                            if (Criteria.Horses.AutoSubType == 2) //PU
                            {
                                if (DistToPrevUnits == 0)
                                {
                                    //PU Points
                                    dDistToPrev = GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, calculations.nRank[calculations.nRunner] - 1);
                                }
                                else
                                {
                                    //PU Ticks
                                    dDistToPrev = GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, calculations.nRank[calculations.nRunner] - 1);
                                }
                            }
                            else
                            {
                                if (DistToPrevUnits == 0)
                                {
                                    //Points
                                    dDistToPrev = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] - 1);
                                }
                                else
                                {
                                    //Ticks
                                    dDistToPrev = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] - 1);
                                }
                            }
                        }
                    }
                    else if (globalRaceDetails.Sport == (int)Constants.SPORT.DOG)
                    {
                        // Dogs use the same adjacent-rank comparison, driven by Criteria.Dogs.
                        if (Criteria.Dogs.SelectionType == (int)Constants.TYPE.PREPLAY)
                        {
                            if (DistToPrevUnits == 0)
                            {
                                //Points
                                dDistToPrev = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] - 1);
                            }
                            else
                            {
                                //Ticks
                                dDistToPrev = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] - 1);
                            }
                        }
                        else
                        {
                            if (Criteria.Dogs.AutoSubType == 2) //PU
                            {
                                if (DistToPrevUnits == 0)
                                {
                                    //PU Points
                                    dDistToPrev = GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, calculations.nRank[calculations.nRunner] - 1);
                                }
                                else
                                {
                                    //PU Ticks
                                    dDistToPrev = GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, calculations.nRank[calculations.nRunner] - 1);
                                }
                            }
                            else
                            {
                                if (DistToPrevUnits == 0)
                                {
                                    //Points
                                    dDistToPrev = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] - 1);
                                }
                                else
                                {
                                    //Ticks
                                    dDistToPrev = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] - 1);
                                }
                            }
                        }
                    }
                }
                // Rounded to two decimals away from zero before the comparison, the same as the
                // favourite check.
                dDistToPrev = Math.Round(Math.Abs(dDistToPrev), 2, MidpointRounding.AwayFromZero);
                if (dDistToPrev > Math.Round(DistToPrev, 2, MidpointRounding.AwayFromZero))
                {
                    bResult = false;
                    // Overwrites Commentary only here. Because this check is reached only after
                    // the favourite check passed, no earlier failure message is replaced.
                    theRunner.Commentary = string.Format("{0} - Distance to previous runner ({1}) outside range", calculations.sSelectionName, dDistToPrev);
                }
            }

            //Dist to next
            double dDistToNext = 0;
            // The check against the runner ranked immediately below runs only if both earlier
            // checks passed or were skipped.
            if (bResult && DistToNext > 0)
            {
                // With ranks 1 to N stored in an N-element array, the last-ranked runner has no
                // runner below it and passes. In an eight-runner race, rank 8 is not less than 8.
                if (calculations.nRank[calculations.nRunner] < calculations.nRank.Length)
                {
                    // Here the lower-ranked runner's value comes first in the subtraction. Abs
                    // makes the order irrelevant to the result.
                    if (globalRaceDetails.Sport == (int)Constants.SPORT.HORSE)
                    {
                        if (Criteria.Horses.SelectionType == (int)Constants.TYPE.PREPLAY)
                        {
                            if (DistToNextUnits == 0)
                            {
                                //Points
                                dDistToNext = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] + 1) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]);
                            }
                            else
                            {
                                //Ticks
                                dDistToNext = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] + 1) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]);
                            }
                        }
                        else
                        {
                            // PU takes the difference between the next rank's matched value and
                            // this runner's matched value.
                            if (Criteria.Horses.AutoSubType == 2) //PU
                            {
                                if (DistToNextUnits == 0)
                                {
                                    //PU Points
                                    dDistToNext = GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, calculations.nRank[calculations.nRunner] + 1) - GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, calculations.nRank[calculations.nRunner]);
                                }
                                else
                                {
                                    //PU Ticks
                                    dDistToNext = GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, calculations.nRank[calculations.nRunner] + 1) - GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, calculations.nRank[calculations.nRunner]);
                                }
                            }
                            else
                            {
                                if (DistToNextUnits == 0)
                                {
                                    //Points
                                    dDistToNext = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] + 1) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]);
                                }
                                else
                                {
                                    //Ticks
                                    dDistToNext = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] + 1) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]);
                                }
                            }
                        }
                    }
                    else if (globalRaceDetails.Sport == (int)Constants.SPORT.DOG)
                    {
                        // Dogs follow the same next-rank rules, using Criteria.Dogs.
                        if (Criteria.Dogs.SelectionType == (int)Constants.TYPE.PREPLAY)
                        {
                            if (DistToNextUnits == 0)
                            {
                                //Points
                                dDistToNext = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] + 1) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]);
                            }
                            else
                            {
                                //Ticks
                                dDistToNext = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] + 1) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]);
                            }
                        }
                        else
                        {
                            if (Criteria.Dogs.AutoSubType == 2) //PU
                            {
                                if (DistToNextUnits == 0)
                                {
                                    //PU Points
                                    dDistToNext = GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, calculations.nRank[calculations.nRunner] + 1) - GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, calculations.nRank[calculations.nRunner]);
                                }
                                else
                                {
                                    //PU Ticks
                                    dDistToNext = GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, calculations.nRank[calculations.nRunner] + 1) - GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, calculations.nRank[calculations.nRunner]);
                                }
                            }
                            else
                            {
                                if (DistToNextUnits == 0)
                                {
                                    //Points
                                    dDistToNext = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] + 1) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]);
                                }
                                else
                                {
                                    //Ticks
                                    dDistToNext = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner] + 1) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]);
                                }
                            }
                        }
                    }
                }
                // Applies the same two-decimal rounding and absolute value as the earlier checks.
                dDistToNext = Math.Round(Math.Abs(dDistToNext), 2, MidpointRounding.AwayFromZero);
                if (dDistToNext > Math.Round(DistToNext, 2, MidpointRounding.AwayFromZero))
                {
                    bResult = false;
                    // Names the next-runner check in the message, so a failure can be traced to
                    // the correct threshold.
                    theRunner.Commentary = string.Format("{0} - Distance to next runner ({1}) outside range", calculations.sSelectionName, dDistToNext);
                }
            }

            //Dist to specific
            double dDistToSpecific = 0;
            // Runs only if the earlier checks passed, the threshold is positive, and the runner
            // does not itself hold SpecificRank.
            if (bResult && calculations.nRank[calculations.nRunner] !=  SpecificRank && DistToSpecific > 0)
            {
                if (calculations.nRank[calculations.nRunner] != SpecificRank)
                {
                    // Measures from this runner's rank to SpecificRank, which may lie above or
                    // below it.
                    if (globalRaceDetails.Sport == (int)Constants.SPORT.HORSE)
                    {
                        if (Criteria.Horses.SelectionType == (int)Constants.TYPE.PREPLAY)
                        {
                            // If no entry in nRank equals SpecificRank, the points lookup returns
                            // 0, so the measured distance becomes this runner's own price.
                            if (DistToSpecificUnits == 0)
                            {
                                //Points
                                dDistToSpecific = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, SpecificRank);
                            }
                            else
                            {
                                //Ticks
                                dDistToSpecific = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, SpecificRank);
                            }
                        }
                        else
                        {
                            // Under PU, SpecificRank is compared on matched amounts or matched
                            // percentages.
                            if (Criteria.Horses.AutoSubType == 2) //PU
                            {
                                if (DistToSpecificUnits == 0)
                                {
                                    //PU Points
                                    dDistToSpecific = GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, SpecificRank);
                                }
                                else
                                {
                                    //PU Ticks
                                    dDistToSpecific = GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, SpecificRank);
                                }
                            }
                            else
                            {
                                if (DistToSpecificUnits == 0)
                                {
                                    //Points
                                    dDistToSpecific = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, SpecificRank);
                                }
                                else
                                {
                                    //Ticks
                                    dDistToSpecific = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, SpecificRank);
                                }
                            }
                        }
                    }
                    else if (globalRaceDetails.Sport == (int)Constants.SPORT.DOG)
                    {
                        // Dogs take their selection type and sub-type from Criteria.Dogs, the same
                        // as the horse branch does from Criteria.Horses.
                        if (Criteria.Dogs.SelectionType == (int)Constants.TYPE.PREPLAY)
                        {
                            if (DistToSpecificUnits == 0)
                            {
                                //Points
                                dDistToSpecific = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, SpecificRank);
                            }
                            else
                            {
                                //Ticks
                                dDistToSpecific = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, SpecificRank);
                            }
                        }
                        else
                        {
                            if (Criteria.Dogs.AutoSubType == 2) //PU
                            {
                                if (DistToSpecificUnits == 0)
                                {
                                    //PU Points
                                    dDistToSpecific = GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetValueByRank(calculations.dMatchedAmounts, calculations.nRank, SpecificRank);
                                }
                                else
                                {
                                    //PU Ticks
                                    dDistToSpecific = GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetValueByRank(calculations.dMatchedPercentages, calculations.nRank, SpecificRank);
                                }
                            }
                            else
                            {
                                if (DistToSpecificUnits == 0)
                                {
                                    //Points
                                    dDistToSpecific = GetPointOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetPointOddsByRank(calculations.dOdds, calculations.nRank, SpecificRank);
                                }
                                else
                                {
                                    //Ticks
                                    dDistToSpecific = GetTickOddsByRank(calculations.dOdds, calculations.nRank, calculations.nRank[calculations.nRunner]) - GetTickOddsByRank(calculations.dOdds, calculations.nRank, SpecificRank);
                                }
                            }
                        }
                    }
                }
                // Rounded the same way as the other three checks before the final comparison.
                dDistToSpecific = Math.Round(Math.Abs(dDistToSpecific), 2, MidpointRounding.AwayFromZero);
                if (dDistToSpecific > Math.Round(DistToSpecific, 2, MidpointRounding.AwayFromZero))
                {
                    bResult = false;
                    // The message names the specific-ranking check. It is the last place where
                    // Commentary can be set.
                    theRunner.Commentary = string.Format("{0} - Distance to specific ranking ({1}) outside range", calculations.sSelectionName, dDistToSpecific);
                }
            }

            // True means every enabled check passed, or was skipped because of the runner's rank
            // or the race's sport.
            return bResult;
        }

        /// <summary>
        /// Returns false for every call.
        /// </summary>
        public bool RequiresAssocRaceInfo()
        {
            return false;
        }

        /// <summary>
        /// Returns false whatever arguments are passed.
        /// </summary>
        public bool RequiresBSPOnBothMarkets(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails)
        {
            return false;
        }

        //Private functions
        private string SaveConfig()
        {
            // Joins the fields in the order Initialise reads them and passes the result through
            // Utils.Utils.EDCode with true. Doubles use the current culture's default format, so
            // thresholds 1.5, 0, 0, 2 with flags 1, 0, 0, 1 and rank 1 become
            // "1.5|0|0|2|1|0|0|1|1" before encoding.
            return Utils.Utils.EDCode(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}", DistToFav, DistToPrev, DistToNext, DistToSpecific, DistToFavUnits, DistToPrevUnits, DistToNextUnits, DistToSpecificUnits, SpecificRank), true);
        }

        /// <summary>
        /// Returns the price of the runner holding nRankValue, or 0 when no entry in nRank equals
        /// that rank.
        /// </summary>
        private static double GetPointOddsByRank(double[] dOdds, int[] nRank, int nRankValue)
        {
            // Array.IndexOf returns the first match, so when two runners share a rank, the earlier
            // array position is used.
            int nPos = Array.IndexOf(nRank, nRankValue);
            if (nPos >= 0)
            {
                return dOdds[nPos];
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns the ladder position of the price held by the runner at nRankValue. Returns -1 if
        /// no runner has that rank or if the price is not an exact ladder entry.
        /// </summary>
        private static int GetTickOddsByRank(double[] dOdds, int[] nRank, int nRankValue)
        {
            int nPos = Array.IndexOf(nRank, nRankValue);
            if (nPos >= 0)
            {
                // The lookup uses exact double equality. A price of 4.5 finds index 174, but a
                // price between ladder steps, such as 4.55, returns -1.
                nPos = Array.IndexOf(Ticks, dOdds[nPos]);
                {
                    if (nPos >= 0)
                    {
                        return nPos;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
            else
            {
                // Returns -1 when the rank is absent from nRank.
                return -1;
            }
        }
        /// <summary>
        /// Uses the same rank lookup as the price helper but reads any parallel array, such as
        /// matched amounts or matched percentages. Returns 0 when the rank is absent.
        /// </summary>
        private static double GetValueByRank(double[] dValues, int[] nRank, int nRankValue)
        {
            int nPos = Array.IndexOf(nRank, nRankValue);
            if (nPos >= 0)
            {
                return dValues[nPos];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// A static ladder of 350 ascending prices shared by all instances. Each Initialise call
        /// rewrites it with identical values.
        /// </summary>
        private static double[] Ticks = new double[350];
        /// <summary>
        /// Fills the ladder in bands. Each band restarts from a base price and advances by its own
        /// step, and nMult is the band's first index. Because the ladder is strictly ascending, the
        /// difference between two positions counts the steps between two prices.
        /// </summary>
        private void InitialiseTicks()
        {
            double dDiff;
            int nMult;

            // The bands are disjoint ranges of ctr, so each position is written by exactly one of
            // the blocks below.
            for (int ctr = 0; ctr < Ticks.Length; ctr++)
            {
                // Positions 0 to 99 run from 1.01 to 2.00 in steps of 0.01. For example, ctr 0
                // gives 1.01 and ctr 99 gives 2.00.
                if (ctr < 100)
                {
                    dDiff = 0.01;
                    nMult = 1;

                    // Rounding to two decimals removes binary error from the multiplication, which
                    // the exact equality lookup in GetTickOddsByRank would otherwise fail on.
                    Ticks[ctr] = Math.Round(1.01 + (dDiff * (ctr)), 2, MidpointRounding.AwayFromZero);
                }

                // Subtracting nMult - 1 makes the first entry one step above the band base. Here 2
                // + 0.02 * (100 - 99) gives 2.02 at position 100, and position 149 reaches 3.00.
                if (ctr >= 100 && ctr < 150)
                {
                    dDiff = 0.02;
                    nMult = 100;

                    Ticks[ctr] = Math.Round(2 + (dDiff * ((ctr) - (nMult - 1))), 2, MidpointRounding.AwayFromZero);
                }

                // Positions 150 to 169 run from 3.05 to 4.00 in steps of 0.05.
                if (ctr >= 150 && ctr < 170)
                {
                    dDiff = 0.05;
                    nMult = 150;

                    Ticks[ctr] = Math.Round(3 + (dDiff * ((ctr) - (nMult - 1))), 2, MidpointRounding.AwayFromZero);
                }

                // Positions 170 to 189 run from 4.1 to 6.0 in steps of 0.1. For example, 4.5 sits
                // at position 174.
                if (ctr >= 170 && ctr < 190)
                {
                    dDiff = 0.1;
                    nMult = 170;

                    Ticks[ctr] = Math.Round(4 + (dDiff * ((ctr) - (nMult - 1))), 2, MidpointRounding.AwayFromZero);
                }

                // Positions 190 to 209 run from 6.2 to 10.0 in steps of 0.2.
                if (ctr >= 190 && ctr < 210)
                {
                    dDiff = 0.2;
                    nMult = 190;

                    Ticks[ctr] = Math.Round(6 + (dDiff * ((ctr) - (nMult - 1))), 2, MidpointRounding.AwayFromZero);
                }

                // Positions 210 to 229 run from 10.5 to 20 in steps of 0.5.
                if (ctr >= 210 && ctr < 230)
                {
                    dDiff = 0.5;
                    nMult = 210;

                    Ticks[ctr] = Math.Round(10 + (dDiff * ((ctr) - (nMult - 1))), 2, MidpointRounding.AwayFromZero);
                }

                // Positions 230 to 239 run from 21 to 30 in whole units.
                if (ctr >= 230 && ctr < 240)
                {
                    dDiff = 1;
                    nMult = 230;

                    Ticks[ctr] = Math.Round(20 + (dDiff * ((ctr) - (nMult - 1))), 2, MidpointRounding.AwayFromZero);
                }

                // Positions 240 to 249 run from 32 to 50 in steps of 2.
                if (ctr >= 240 && ctr < 250)
                {
                    dDiff = 2;
                    nMult = 240;

                    Ticks[ctr] = Math.Round(30 + (dDiff * ((ctr) - (nMult - 1))), 2, MidpointRounding.AwayFromZero);
                }

                // Positions 250 to 259 run from 55 to 100 in steps of 5.
                if (ctr >= 250 && ctr < 260)
                {
                    dDiff = 5;
                    nMult = 250;

                    Ticks[ctr] = Math.Round(50 + (dDiff * ((ctr) - (nMult - 1))), 2, MidpointRounding.AwayFromZero);
                }

                // The last 90 positions run from 110 at position 260 to 1000 at position 349, in
                // steps of 10.
                if (ctr >= 260 && ctr < 350)
                {
                    dDiff = 10;
                    nMult = 260;

                    Ticks[ctr] = Math.Round(100 + (dDiff * ((ctr) - (nMult - 1))), 2, MidpointRounding.AwayFromZero);
                }
            }
        }

        private void LoadConfig(string sParameters)
        {
        }
    }
}

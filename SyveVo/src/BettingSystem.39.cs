/*
 * Resets the back stake for the active staking plan, copies plugin settings into the selection
 * criteria, writes races and runners to delimited text files, marks a race as awaiting its result,
 * and switches the dog rank and trap check boxes between multi-choice and single-choice use.
 * GetDefaultBackStake works only on the shared Parameters object: each plan case sets Stake and
 * its own counters, then the common tail copies Stake into AdjStake and DisplayStake. SaveRaces
 * and SaveSelections open the output file and take each line from OutputRaceFormat,
 * OutputShortFormat or OutputLongFormat. All three formatters read the Races list and choose '|'
 * or ',' from GlobalModule.Separator.
 */
using BitFactory.Logging;
using DevExpress.XtraEditors;
using System;
using System.IO;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using MIVEFEN.Utils;
using PelmeLin;
using TBEInterfaces;

namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Sets Parameters.Stake to the opening value of the plan named in
        /// Parameters.ActiveStakePlan and resets that plan's sequence counters, so the next bet
        /// starts the progression from its beginning. After the switch, AdjStake copies Stake and
        /// DisplayStake shows either "TBD" or the stake to two decimals. For example, "Level" with
        /// a default stake of 5 gives Stake 5, AdjStake 5 and DisplayStake "5.00". A plan name with
        /// no case leaves every value as it was.
        /// </summary>
        private void GetDefaultBackStake()
        {
            // Set by the plans whose stake can't be worked out until later; they store Stake 0 and
            // show "TBD" instead of "0.00".
            bool stakeToBeDecided = false;
            // The switch compares strings exactly and is case-sensitive, so a name that differs
            // only in case falls to default.
            string stakePlanName = Parameters.ActiveStakePlan;
            switch (stakePlanName)
            {
                case "Level":
                    Parameters.Stake = Parameters.Back_Level_DefaultStake;
                    break;
                case "Fixed %":
                    // Neither ratchet stake is kept for this plan. This case assigns no Stake
                    // itself, so AdjStake takes whatever Stake holds once
                    // CalculateFixedPctStake(1) returns.
                    Parameters.UKRatchetStake = 0.0;
                    Parameters.AUSRatchetStake = 0.0;
                    CalculateFixedPctStake(1);
                    break;
                // These four labels share one body: Stake is 0 and shown as "TBD". Unlike "%
                // Profit", they leave the ratchet stakes as they are.
                case "Fixed Profit":
                case "Kelly":
                case "Secure":
                case "Banded":
                    Parameters.Stake = 0.0;
                    stakeToBeDecided = true;
                    break;
                case "% Profit":
                    Parameters.UKRatchetStake = 0.0;
                    Parameters.AUSRatchetStake = 0.0;
                    Parameters.Stake = 0.0;
                    stakeToBeDecided = true;
                    break;
                case "D'alembert":
                    // Index 0 restarts the progression at its first step.
                    Parameters.Back_Dalembert_SeqIndex = 0;
                    Parameters.Stake = Parameters.Back_Dalembert_DefaultStake;
                    break;
                case "Fibonacci":
                    Parameters.Stake = Parameters.Back_Fibonacci_DefaultStake;
                    break;
                case "% Recovery":
                    Parameters.UKRatchetStake = 0.0;
                    Parameters.AUSRatchetStake = 0.0;
                    // The fixed default stake is used only at the start of a recovery
                    // (RecoveryRace 0) with a stake type of 0 or less. For example, RecoveryRace 2
                    // gives Stake 0 and "TBD", and so does RecoveryRace 0 with stake type 1.
                    if (Parameters.RecoveryRace == 0 && Parameters.Back_PctRecovery_StakeType <= 0)
                    {
                        Parameters.Stake = Parameters.Back_PctRecovery_DefaultStake;
                    }
                    else
                    {
                        Parameters.Stake = 0.0;
                        stakeToBeDecided = true;
                    }
                    break;
                case "1326":
                    Parameters.UKRatchetStake = 0.0;
                    Parameters.AUSRatchetStake = 0.0;
                    Parameters.Stake = Parameters.Back_1326_DefaultStake;
                    break;
                case "XYZ":
                    // The sequence index restarts at 0, and the first multiplier scales the
                    // default stake. For example, a default of 2 and a first multiplier of 3 give
                    // Stake 6. Element 0 must exist, or the indexer throws.
                    Parameters.Back_XYZ_SeqIndex = 0;
                    Parameters.Stake = Parameters.Back_XYZ_DefaultStake * Convert.ToDouble(Parameters.Back_XYZ_Multipliers[0]);
                    break;
                case "Labouchere":
                    {
                        // The working sequence is reloaded from the configured one. A property
                        // can't be passed by ref in C#, so a local copy goes to
                        // GetLabouchereMultiplier, and the string that call may rewrite is stored
                        // back before the stake is worked out.
                        Parameters.Back_Labouchere_CurrentSeq = Parameters.Back_Labouchere_Sequence;
                        string sSeq = Parameters.Back_Labouchere_CurrentSeq;
                        Parameters.Back_Labouchere_Multiplier = GetLabouchereMultiplier(ref sSeq, 0, Parameters.Back_Labouchere_NoSingleSeq);
                        Parameters.Back_Labouchere_CurrentSeq = sSeq;
                        Parameters.Stake = Parameters.Back_Labouchere_DefaultStake * Parameters.Back_Labouchere_Multiplier;
                    }
                    break;
                case "Bookies Bank":
                    // Stake is bank × percent / 100, rounded to pennies. For example, a bank of
                    // 200 at 2.5 gives 5.00. Math.Round with no mode rounds halves to even.
                    Parameters.Stake = Math.Round(Parameters.Back_Bookies_Bank * Parameters.Back_Bookies_BankPct / 100.0, 2);
                    break;
                case "LP28":
                    Parameters.Stake = Parameters.Back_LP28_DefaultStake;
                    break;
                case "Pro":
                    // The race counter starts at 1, not 0, and the carried recovery amount is
                    // cleared. For example, default 10, 3 points per race and divisor 4 give 10 ×
                    // 3 / 4 = 7.50. A divisor of 0 makes a double division, which yields infinity
                    // or NaN rather than an exception.
                    Parameters.Back_Pro_RaceNo = 1;
                    Parameters.Back_Pro_RecoveryAmount = 0.0;
                    Parameters.Stake = Math.Round(Parameters.Back_Pro_DefaultStake * Parameters.Back_Pro_PtsPerRace / Parameters.Back_Pro_Divisor, 2);
                    break;
                case "Square Root":
                    Parameters.Stake = Parameters.Back_SquareRoot_DefaultStake;
                    break;
                case "Price Divisor":
                    Parameters.Stake = Parameters.Back_PriceDivisor_DefaultStake;
                    break;
                case "% Up Down":
                    // Both the running stake and the bet stake start at the default, so later
                    // changes scale from the same base.
                    Parameters.Back_PctUpDown_CurrentStake = Parameters.Back_PctUpDown_DefaultStake;
                    Parameters.Stake = Parameters.Back_PctUpDown_DefaultStake;
                    break;
                case "Rolling":
                    // Clearing the roll count and the carried stake means nothing rolls over from
                    // an earlier run.
                    Parameters.Back_Rolling_RollCount = 0;
                    Parameters.Back_Rolling_CurrentStake = 0.0;
                    Parameters.Stake = Parameters.Back_Rolling_DefaultStake;
                    break;
                case "1-4":
                    Parameters.Stake = Parameters.Back_Back14_DefaultStake;
                    break;
                case "XYZ Threshold":
                    // Works like "XYZ" but keeps its own index and multiplier list. Element 0 must
                    // exist here too.
                    Parameters.Back_XYZThreshold_SeqIndex = 0;
                    Parameters.Stake = Parameters.Back_XYZThreshold_DefaultStake * Convert.ToDouble(Parameters.Back_XYZThreshold_Multipliers[0]);
                    break;
                case "Single Strike":
                    // The win count is a long and the race total an int; both restart from zero.
                    Parameters.SingleStrike_WinCount = 0L;
                    Parameters.SingleStrike_TotalRaces = 0;
                    Parameters.Stake = Parameters.Back_SingleStrike_Stake;
                    break;
                case "1 Point":
                    // The running stake goes back to the default and the debt is cleared, so the
                    // first bet carries no debt.
                    Parameters.Back_OnePoint_CurrentStake = Parameters.Back_OnePoint_DefaultStake;
                    Parameters.Back_OnePoint_Debt = 0.0;
                    Parameters.Stake = Parameters.Back_OnePoint_CurrentStake;
                    break;
                case "Retirement":
                    // Stake type 1 takes the stake from CurrentBank when a virtual bank is in use.
                    // Any other value uses the fixed Back_Retirement_Stake. Every branch works out
                    // the same divisor.
                    if (Parameters.Back_Retirement_StakeType == 1)
                    {
                        if (Parameters.UseVirtualBank)
                        {
                            // Stake is bank × percent / 100, rounded to 2 places with halves going
                            // to even. For example, a bank of 400 at 1% gives 4.00.
                            Parameters.Stake = Math.Round(Parameters.CurrentBank * (Parameters.Back_Retirement_BankPct / 100.0), 2, MidpointRounding.ToEven);
                            // The divisor is (average odds − 1) × 2, rounded to 2 places, then cut
                            // to a whole number. For example, 3.7 gives 5.4 and then 5; with Stake
                            // 4.00 the target is 20.00.
                            double divisor = Math.Round((Parameters.Back_Retirement_AvgOdds - 1.0) * 2.0, 2);
                            divisor = Math.Truncate(divisor);
                            Parameters.Back_Retirement_Divisor = divisor;
                            Parameters.Back_Retirement_CurrentDivisor = Parameters.Back_Retirement_Divisor;
                            double target = Math.Round(Parameters.Stake * Parameters.Back_Retirement_Divisor, 2, MidpointRounding.ToEven);
                            Parameters.Back_Retirement_Target = target;
                            Parameters.Back_Retirement_CurrentTarget = Parameters.Back_Retirement_Target;
                            // The target list restarts with one entry, the first target, and the
                            // sequence number returns to 0.
                            Parameters.Back_Retirement_SeqTargets.Clear();
                            Parameters.Back_Retirement_SeqTargets.Add(Parameters.Back_Retirement_Target);
                            Parameters.Back_Retirement_SeqNo = 0;
                        }
                        else
                        {
                            // With no virtual bank the stake and both targets are 0, but the
                            // divisor is still set. This branch leaves the target list and
                            // sequence number untouched.
                            Parameters.Stake = 0.0;
                            double divisor = Math.Round((Parameters.Back_Retirement_AvgOdds - 1.0) * 2.0, 2);
                            divisor = Math.Truncate(divisor);
                            Parameters.Back_Retirement_Divisor = divisor;
                            Parameters.Back_Retirement_CurrentDivisor = Parameters.Back_Retirement_Divisor;
                            Parameters.Back_Retirement_Target = 0.0;
                            Parameters.Back_Retirement_CurrentTarget = 0.0;
                        }
                    }
                    else
                    {
                        // Fixed-stake branch. Its target rounding uses the default mode, which is
                        // also to-even, so it rounds the same way as the bank branch.
                        Parameters.Stake = Parameters.Back_Retirement_Stake;
                        double divisor = Math.Round((Parameters.Back_Retirement_AvgOdds - 1.0) * 2.0, 2);
                        divisor = Math.Truncate(divisor);
                        Parameters.Back_Retirement_Divisor = divisor;
                        Parameters.Back_Retirement_CurrentDivisor = Parameters.Back_Retirement_Divisor;
                        double target = Math.Round(Parameters.Back_Retirement_Stake * Parameters.Back_Retirement_Divisor, 2);
                        Parameters.Back_Retirement_Target = target;
                        Parameters.Back_Retirement_CurrentTarget = Parameters.Back_Retirement_Target;
                        Parameters.Back_Retirement_SeqTargets.Clear();
                        Parameters.Back_Retirement_SeqTargets.Add(Parameters.Back_Retirement_Target);
                        Parameters.Back_Retirement_SeqNo = 0;
                    }
                    break;
                case "Platinum":
                    // Platinum keeps a per-point stake in Back_Platinum_Stake. Points reset to the
                    // minimum, and the bet stake is points × per-point stake. For example, a bank
                    // of 500 at 1% gives 5.00 per point, and 2 minimum points give Stake 10.00.
                    if (Parameters.Back_Platinum_StakeType == 1)
                    {
                        if (Parameters.UseVirtualBank)
                        {
                            Parameters.Back_Platinum_Stake = Math.Round(Parameters.CurrentBank * (Parameters.Back_Platinum_BankPct / 100.0), 2, MidpointRounding.ToEven);
                            Parameters.Back_Platinum_Points = Parameters.Back_Platinum_MinPoints;
                            Parameters.Stake = Math.Round(Parameters.Back_Platinum_Points * Parameters.Back_Platinum_Stake, 2, MidpointRounding.ToEven);
                        }
                        else
                        {
                            // Not marked TBD, so with no virtual bank DisplayStake shows "0.00".
                            Parameters.Back_Platinum_Stake = 0.0;
                            Parameters.Back_Platinum_Points = Parameters.Back_Platinum_MinPoints;
                            Parameters.Stake = 0.0;
                        }
                    }
                    else
                    {
                        // This branch keeps the configured per-point stake and only resets the
                        // points.
                        Parameters.Back_Platinum_Points = Parameters.Back_Platinum_MinPoints;
                        Parameters.Stake = Math.Round(Parameters.Back_Platinum_Points * Parameters.Back_Platinum_Stake, 2, MidpointRounding.ToEven);
                    }
                    break;
                default:
                    // Returns without reaching the tail, so AdjStake and DisplayStake keep their
                    // earlier values.
                    return;
            }

            // ToString("F2") formats with the current culture, so the decimal mark may be a comma.
            Parameters.AdjStake = Parameters.Stake;
            Parameters.DisplayStake = stakeToBeDecided ? "TBD" : Parameters.AdjStake.ToString("F2");
        }
 
        /// <summary>
        /// For each ticked sport, copies each of five plugin stages' GetConfigDetails() into the
        /// matching Criteria field. A stage is copied only when it is enabled, its plugin name
        /// isn't empty and its plugin object exists. A null name passes the != string.Empty test,
        /// so the object check is what guards it. An unticked sport keeps whatever params were
        /// stored before.
        /// </summary>
        public void SavePluginConfigDetails()
        {
            if (this.chkHorses.Checked)
            {
                if (Criteria.Horses.OneOffSelection && Criteria.Horses.OneOffSelectPlugin != string.Empty && this.HorseOneOffSelector != null)
                {
                    Criteria.Horses.OneOffSelectParams = this.HorseOneOffSelector.GetConfigDetails();
                }
                if (Criteria.Horses.PreRaceSelection && Criteria.Horses.PreRaceSelectPlugin != string.Empty && this.HorsePreRaceSelector != null)
                {
                    Criteria.Horses.PreRaceSelectParams = this.HorsePreRaceSelector.GetConfigDetails();
                }
                if (Criteria.Horses.CustomProcessing && Criteria.Horses.CustomProcPlugin != string.Empty && this.HorseCustomProcessor != null)
                {
                    Criteria.Horses.CustomProcParams = this.HorseCustomProcessor.GetConfigDetails();
                }
                if (Criteria.Horses.CustomSelection && Criteria.Horses.CustomSelectPlugin != string.Empty && this.HorseCustomSelector != null)
                {
                    Criteria.Horses.CustomSelectParams = this.HorseCustomSelector.GetConfigDetails();
                }
                if (Criteria.Horses.PostSelectFilter && Criteria.Horses.PostSelectFilterPlugin != string.Empty && this.HorsePostSelectFilter != null)
                {
                    Criteria.Horses.PostSelectFilterParams = this.HorsePostSelectFilter.GetConfigDetails();
                }
            }
            if (this.chkDogs.Checked)
            {
                // Dogs go through the same five checks as horses, independently of them.
                if (Criteria.Dogs.OneOffSelection && Criteria.Dogs.OneOffSelectPlugin != string.Empty && this.DogOneOffSelector != null)
                {
                    Criteria.Dogs.OneOffSelectParams = this.DogOneOffSelector.GetConfigDetails();
                }
                if (Criteria.Dogs.PreRaceSelection && Criteria.Dogs.PreRaceSelectPlugin != string.Empty && this.DogPreRaceSelector != null)
                {
                    Criteria.Dogs.PreRaceSelectParams = this.DogPreRaceSelector.GetConfigDetails();
                }
                if (Criteria.Dogs.CustomProcessing && Criteria.Dogs.CustomProcPlugin != string.Empty && this.DogCustomProcessor != null)
                {
                    Criteria.Dogs.CustomProcParams = this.DogCustomProcessor.GetConfigDetails();
                }
                if (Criteria.Dogs.CustomSelection && Criteria.Dogs.CustomSelectPlugin != string.Empty && this.DogCustomSelector != null)
                {
                    Criteria.Dogs.CustomSelectParams = this.DogCustomSelector.GetConfigDetails();
                }
                if (Criteria.Dogs.PostSelectFilter && Criteria.Dogs.PostSelectFilterPlugin != string.Empty && this.DogPostSelectFilter != null)
                {
                    Criteria.Dogs.PostSelectFilterParams = this.DogPostSelectFilter.GetConfigDetails();
                }
            }
        }

        /// <summary>
        /// Writes one line per race whose Included flag is set, in the order of the Races list. If
        /// Races is null no file is opened. Otherwise the StreamWriter(path) constructor replaces
        /// any existing file, so a list with no included race leaves an empty file.
        /// </summary>
        private void SaveRaces(string sFilename)
        {
            if (this.Races != null)
            {
                using (StreamWriter swEncrypt = new StreamWriter(sFilename))
                {
                    for (int nIndex = 0; nIndex < Races.Count; ++nIndex)
                    {
                        if (Races[nIndex].Included)
                        {
                            string sRaces = OutputRaceFormat(nIndex);
                            swEncrypt.WriteLine(sRaces);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With shortFormat, writes only the selected runners in the four-field layout. Otherwise
        /// writes every runner in the long layout, where selection is one of the fields. Races
        /// whose Runners is null are skipped. The file is replaced as in SaveRaces.
        /// </summary>
        private void SaveSelections(string sFilename, bool shortFormat)
        {
            if (Races != null)
            {
                using (StreamWriter swEncrypt = new StreamWriter(sFilename))
                {
                    for (int nIndex = 0; nIndex < Races.Count; ++nIndex)
                    {
                        if (Races[nIndex].Runners != null)
                        {
                            for (int nSubIndex = 0; nSubIndex < Races[nIndex].Runners.Count; ++nSubIndex)
                            {
                                if (shortFormat)
                                {
                                    if (Races[nIndex].Runners[nSubIndex].Selected == true)
                                    {
                                        string sRunner = OutputShortFormat(nIndex, nSubIndex);
                                        swEncrypt.WriteLine(sRunner);
                                    }
                                }
                                else
                                {
                                    string sRunner = OutputLongFormat(nIndex, nSubIndex);
                                    swEncrypt.WriteLine(sRunner);
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives date, time and venue. A Separator of 1 uses '|' and any other value uses ','. The
        /// start time is written as stored, with no conversion to local time. In custom .NET
        /// formats, '/' and ':' become the current culture's date and time separators.
        /// </summary>
        private string OutputRaceFormat(int nRace)
        {
            string sRaceInfo;
            if (GlobalModule.Separator == 1)
            {
                sRaceInfo = string.Format("{0:dd/MM/yyyy}|{1:HH:mm}|{2}", Races[nRace].UTCStartTime, Races[nRace].UTCStartTime, Races[nRace].Venue);
            }
            else
            {
                sRaceInfo = string.Format("{0:dd/MM/yyyy},{1:HH:mm},{2}", Races[nRace].UTCStartTime, Races[nRace].UTCStartTime, Races[nRace].Venue);
            }

            return sRaceInfo;
        }

        private string OutputShortFormat(int nRace, int nRunner)
        {
            string sRunnerInfo;
            DateTime startTime = Races[nRace].UTCStartTime;
            // Unlike the race and long formats, this one writes local time. With UseUKTime the
            // local time is then passed through Utils.ConvertToUKTime.
            if (GlobalModule.UseUKTime)
            {
                startTime = Utils.ConvertToUKTime(startTime.ToLocalTime());
            }
            else
            {
                startTime = startTime.ToLocalTime();
            }

            // Four fields: date, time, venue and runner name, with no trailing separator.
            if (GlobalModule.Separator == 1)
            {
                sRunnerInfo = string.Format("{0:dd/MM/yyyy}|{1:HH:mm}|{2}|{3}",
                startTime, startTime, Races[nRace].Venue, Races[nRace].Runners[nRunner].Name);
            }
            else
            {
                sRunnerInfo = string.Format("{0:dd/MM/yyyy},{1:HH:mm},{2},{3}",
                    startTime, startTime, Races[nRace].Venue, Races[nRace].Runners[nRunner].Name);
            }

            return sRunnerInfo;
        }

        /// <summary>
        /// Builds a 32-field line: date (yyyy-MM-dd), time, venue, sport, country, P/W, name,
        /// selected, must-run, reserve, stake, units, min/max runners, min/max odds, live odds,
        /// use-odds, reverse prices, BSP odds limit, rating, rank, min/max win odds, min/max place
        /// odds, conditional selection, Sub, liability, BSP liability, exact odds, UserFC. The
        /// start time is not converted to local time. The two separator branches must keep the same
        /// field order.
        /// </summary>
        private string OutputLongFormat(int nRace, int nRunner)
        {
            string sRunnerInfo;
            if (GlobalModule.Separator == 1)
            {
                sRunnerInfo = string.Format("{0:yyyy-MM-dd}|{1:HH:mm}|{2}|{3}|{4}|",
                    Races[nRace].UTCStartTime, Races[nRace].UTCStartTime, Races[nRace].Venue, Races[nRace].Sport, Races[nRace].Country);

                // MarketType 2 is written as "P" and any other value as "W".
                if (Races[nRace].MarketType == 2)
                    sRunnerInfo += "P|";
                else
                    sRunnerInfo += "W|";

                sRunnerInfo += string.Format("{0}|", Races[nRace].Runners[nRunner].Name);

                // True/false flags are written as "1" or "0" so they don't depend on how bool text
                // is formatted.
                if (Races[nRace].Runners[nRunner].Selected)
                    sRunnerInfo += "1|";
                else
                    sRunnerInfo += "0|";

                if (Races[nRace].Runners[nRunner].MustRun)
                    sRunnerInfo += "1|";
                else
                    sRunnerInfo += "0|";

                // The text built so far goes in as {0}, and the next seven runner values are
                // appended after it, each followed by the separator.
                sRunnerInfo = string.Format("{0}{1}|{2}|{3}|{4}|{5}|{6}|{7}|", sRunnerInfo,
                Races[nRace].Runners[nRunner].Reserve, Races[nRace].Runners[nRunner].Stake, Races[nRace].Runners[nRunner].Units,
                Races[nRace].Runners[nRunner].MinRunners, Races[nRace].Runners[nRunner].MaxRunners,
                Races[nRace].Runners[nRunner].MinOdds, Races[nRace].Runners[nRunner].MaxOdds);

                if (Races[nRace].Runners[nRunner].LiveOdds)
                    sRunnerInfo += "1|";
                else
                    sRunnerInfo += "0|";

                sRunnerInfo += string.Format("{0}|", Races[nRace].Runners[nRunner].UseOdds);

                if (Races[nRace].Runners[nRunner].ReversePrices)
                    sRunnerInfo += "1|";
                else
                    sRunnerInfo += "0|";

                sRunnerInfo += string.Format("{0}|{1}|{2}|",
                Races[nRace].Runners[nRunner].BSPOddsLimit, Races[nRace].Runners[nRunner].Rating, Races[nRace].Runners[nRunner].Rank);

                sRunnerInfo += string.Format("{0}|{1}|{2}|{3}|",
                Races[nRace].Runners[nRunner].MinWinOdds, Races[nRace].Runners[nRunner].MaxWinOdds,
                Races[nRace].Runners[nRunner].MinPlaceOdds, Races[nRace].Runners[nRunner].MaxPlaceOdds);

                sRunnerInfo += string.Format("{0}|{1}|{2}|{3}|",
                Races[nRace].Runners[nRunner].ConditionalSelection, Races[nRace].Runners[nRunner].Sub, Races[nRace].Runners[nRunner].Liability, Races[nRace].Runners[nRunner].BSPLiability);

                sRunnerInfo += string.Format("{0}|",
                Races[nRace].Runners[nRunner].ExactOdds);

                // UserFC is the last field and has no separator after it.
                sRunnerInfo += string.Format("{0}",
                Races[nRace].Runners[nRunner].UserFC);

            }
            else
            {
                // Comma layout. It matches the '|' branch field for field, and values are
                // formatted with the current culture, so a decimal comma in a number would add a
                // column.
                sRunnerInfo = string.Format("{0:yyyy-MM-dd},{1:HH:mm},{2},{3},{4},", Races[nRace].UTCStartTime, Races[nRace].UTCStartTime, Races[nRace].Venue, Races[nRace].Sport, Races[nRace].Country);

                if (Races[nRace].MarketType == 2)
                    sRunnerInfo += "P,";
                else
                    sRunnerInfo += "W,";

                sRunnerInfo += string.Format("{0},", Races[nRace].Runners[nRunner].Name);

                if (Races[nRace].Runners[nRunner].Selected == true)
                    sRunnerInfo += "1,";
                else
                    sRunnerInfo += "0,";

                if (Races[nRace].Runners[nRunner].MustRun == true)
                    sRunnerInfo += "1,";
                else
                    sRunnerInfo += "0,";

                sRunnerInfo = string.Format("{0}{1},{2},{3},{4},{5},{6},{7},", sRunnerInfo,
                Races[nRace].Runners[nRunner].Reserve, Races[nRace].Runners[nRunner].Stake, Races[nRace].Runners[nRunner].Units,
                Races[nRace].Runners[nRunner].MinRunners, Races[nRace].Runners[nRunner].MaxRunners,
                Races[nRace].Runners[nRunner].MinOdds, Races[nRace].Runners[nRunner].MaxOdds);

                if (Races[nRace].Runners[nRunner].LiveOdds == true)
                    sRunnerInfo += "1,";
                else
                    sRunnerInfo += "0,";

                sRunnerInfo += string.Format("{0},", Races[nRace].Runners[nRunner].UseOdds);

                if (Races[nRace].Runners[nRunner].ReversePrices == true)
                    sRunnerInfo += "1,";
                else
                    sRunnerInfo += "0,";

                sRunnerInfo += string.Format("{0},{1},{2},",
                Races[nRace].Runners[nRunner].BSPOddsLimit, Races[nRace].Runners[nRunner].Rating, Races[nRace].Runners[nRunner].Rank);

                sRunnerInfo += string.Format("{0},{1},{2},{3},",
                Races[nRace].Runners[nRunner].MinWinOdds, Races[nRace].Runners[nRunner].MaxWinOdds,
                Races[nRace].Runners[nRunner].MinPlaceOdds, Races[nRace].Runners[nRunner].MaxPlaceOdds);

                sRunnerInfo += string.Format("{0},{1},{2},{3},",
                Races[nRace].Runners[nRunner].ConditionalSelection, Races[nRace].Runners[nRunner].Sub, Races[nRace].Runners[nRunner].Liability, Races[nRace].Runners[nRunner].BSPLiability);

                sRunnerInfo += string.Format("{0},",
                Races[nRace].Runners[nRunner].ExactOdds);

                sRunnerInfo += string.Format("{0}",
                Races[nRace].Runners[nRunner].UserFC);
            }

            return sRunnerInfo;
        }

        /// <summary>
        /// Maps the race number to its index in Races and does nothing to it if none is found. Only
        /// included races with at least one attempted bet and a BetUpdateStatus of 0 are marked.
        /// The grid is refreshed on every call, even when nothing changed.
        /// </summary>
        public void SetAwaitingResult(int nRace)
        {
            int raceIndex = GetRaceIndexByRaceNo(nRace);

            if (raceIndex >= 0)
            {
                // The result type is fetched by race number, not by list index, before any of the
                // checks.
                int Result = GetResultType(nRace);

                if (Races[raceIndex].Included)
                {
                    if ((Races[raceIndex].AttemptedBets.Count > 0) && (GlobalModule.TodaysBetfairRaces[Races[raceIndex].RaceNo].BetUpdateStatus == 0))
                    {
                        // The condition reduces to recovery plan OR NRAwaitResult. When it holds,
                        // both the global AwaitingResult flag and the active market are set as
                        // well as the race's own flag.
                        if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters) || (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters) && Parameters.NRAwaitResult))
                        {
                            Parameters.AwaitingResult = true;
                            Parameters.ActiveBetMarket = GlobalModule.TodaysBetfairRaces[nRace].MarketID;
                            Races[raceIndex].AwaitingResult = Result;
                            Utils.LogDebug(DebugLog, $"{nRace}: Race.AwaitingResult set to {Races[raceIndex].AwaitingResult} in ResetAwaitingResult");
                        }
                        else if ((GlobalModule.TodaysBetfairRaces[nRace].Sport == 1 && !Criteria.Horses.AllowInPlayBets) || (GlobalModule.TodaysBetfairRaces[nRace].Sport == 2 && !Criteria.Dogs.AllowInPlayBets))
                        {
                            Races[raceIndex].AwaitingResult = Result;
                            Utils.LogDebug(DebugLog, $"{nRace}: Race.AwaitingResult set to {Races[raceIndex].AwaitingResult} in ResetAwaitingResult");
                        }
                    }
                }
            }
            grdRaces.RefreshDataSource();

        }

        /// <summary>
        /// With status true, RadioGroupIndex -1 takes all ten rank boxes out of any group, so
        /// several can be ticked at once. With false, they share group 1, so ticking one unticks
        /// the rest, and all ticks are cleared first. Enabling multi-choice keeps the current
        /// ticks.
        /// </summary>
        private void SetDogRankingStatus(bool status)
        {
            if (status)
            {
                chkDogRank1.Properties.RadioGroupIndex = -1;
                chkDogRank2.Properties.RadioGroupIndex = -1;
                chkDogRank3.Properties.RadioGroupIndex = -1;
                chkDogRank4.Properties.RadioGroupIndex = -1;
                chkDogRank5.Properties.RadioGroupIndex = -1;
                chkDogRank6.Properties.RadioGroupIndex = -1;
                chkDogRank7.Properties.RadioGroupIndex = -1;
                chkDogRank8.Properties.RadioGroupIndex = -1;
                chkDogRank2L.Properties.RadioGroupIndex = -1;
                chkDogRankL.Properties.RadioGroupIndex = -1;
            }
            else
            {
                chkDogRank1.Properties.RadioGroupIndex = 1;
                chkDogRank2.Properties.RadioGroupIndex = 1;
                chkDogRank3.Properties.RadioGroupIndex = 1;
                chkDogRank4.Properties.RadioGroupIndex = 1;
                chkDogRank5.Properties.RadioGroupIndex = 1;
                chkDogRank6.Properties.RadioGroupIndex = 1;
                chkDogRank7.Properties.RadioGroupIndex = 1;
                chkDogRank8.Properties.RadioGroupIndex = 1;
                chkDogRank2L.Properties.RadioGroupIndex = 1;
                chkDogRankL.Properties.RadioGroupIndex = 1;

                chkDogRank1.Checked = false;
                chkDogRank2.Checked = false;
                chkDogRank3.Checked = false;
                chkDogRank4.Checked = false;
                chkDogRank5.Checked = false;
                chkDogRank6.Checked = false;
                chkDogRank7.Checked = false;
                chkDogRank8.Checked = false;
                chkDogRank2L.Checked = false;
                chkDogRankL.Checked = false;
            }
        }

        /// <summary>
        /// Does the same for the ten trap boxes. They also use group index 1, just like the rank
        /// boxes.
        /// </summary>
        private void SetDogTrapStatus(bool status)
        {
            if (status)
            {
                chkDogTrap1.Properties.RadioGroupIndex = -1;
                chkDogTrap2.Properties.RadioGroupIndex = -1;
                chkDogTrap3.Properties.RadioGroupIndex = -1;
                chkDogTrap4.Properties.RadioGroupIndex = -1;
                chkDogTrap5.Properties.RadioGroupIndex = -1;
                chkDogTrap6.Properties.RadioGroupIndex = -1;
                chkDogTrap7.Properties.RadioGroupIndex = -1;
                chkDogTrap8.Properties.RadioGroupIndex = -1;
                chkDogTrap9.Properties.RadioGroupIndex = -1;
                chkDogTrap10.Properties.RadioGroupIndex = -1;
            }
            else
            {
                chkDogTrap1.Properties.RadioGroupIndex = 1;
                chkDogTrap2.Properties.RadioGroupIndex = 1;
                chkDogTrap3.Properties.RadioGroupIndex = 1;
                chkDogTrap4.Properties.RadioGroupIndex = 1;
                chkDogTrap5.Properties.RadioGroupIndex = 1;
                chkDogTrap6.Properties.RadioGroupIndex = 1;
                chkDogTrap7.Properties.RadioGroupIndex = 1;
                chkDogTrap8.Properties.RadioGroupIndex = 1;
                chkDogTrap9.Properties.RadioGroupIndex = 1;
                chkDogTrap10.Properties.RadioGroupIndex = 1;

                chkDogTrap1.Checked = false;
                chkDogTrap2.Checked = false;
                chkDogTrap3.Checked = false;
                chkDogTrap4.Checked = false;
                chkDogTrap5.Checked = false;
                chkDogTrap6.Checked = false;
                chkDogTrap7.Checked = false;
                chkDogTrap8.Checked = false;
                chkDogTrap9.Checked = false;
                chkDogTrap10.Checked = false;
            }
        }

    }
}

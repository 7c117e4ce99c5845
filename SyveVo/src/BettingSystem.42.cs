/*
 * Migrates saved betting settings to the current layout, turns stored staking sequences and winner
 * text into usable values, and keeps the settings screen in step with what the user picks.
 * VersionUpdate works on the shared Parameters and Criteria objects. It first fills fields that
 * older saved versions lacked, then range-checks values on every call. Winner lines become runner
 * names by looking each trap up in GlobalModule's list of today's races. The text-box validators
 * share one pattern: parse, then either reject by colouring red and cancelling, or reformat to two
 * decimals, and always report through OnValidationComplete. The combo and checkbox handlers act
 * only once InitialiseComplete is set.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Grid;
using TBE.Common;
using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        /// <summary>
        /// Rewrites a newline-separated list of winners so each line becomes the runner name found
        /// for that line's trap number in race nRace. The output has as many lines as the input, in
        /// the same order, and a trap with no matching runner gives an empty line in its place. For
        /// example, two lines naming traps 2 and 5 give the trap 2 runner's name, a newline, then
        /// the trap 5 runner's name. Non-runners are skipped in the lookup because ignoreNonRunners
        /// is passed as true.
        /// </summary>
        private string UpdateWinnersBasedOnTrap(int nRace, string sRSSWinner)
        {
            // The starting value only gives the variable an assignment: Split on a non-null string
            // returns at least one element, so the loop always runs and replaces it.
            string result = sRSSWinner;
            string[] arr = sRSSWinner.Split('\n');
            for (int i = 0; i < arr.Length; i++)
            {
                int trap = MIVEFEN.Utils.Utils.GetTrapNumber(arr[i]);
                // The first name starts the result and each later name is appended after a
                // newline, so the output has no leading or trailing newline.
                if (i == 0)
                {
                    result = GetRunnerByTrap(nRace, trap, true);
                }
                else
                {
                    result = string.Format("{0}\n{1}", result, GetRunnerByTrap(nRace, trap, true));
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the name of the runner in trap nTrap of race nRace. It returns an empty string
        /// when today's races are not loaded, the race has no runners, or the trap matches no
        /// runner. Utils.GetRunnerIndexByTrap does the matching; this method guards the shared race
        /// data and maps the returned index to a name.
        /// </summary>
        private string GetRunnerByTrap(int nRace, int nTrap, bool ignoreNonRunners)
        {
            string result = string.Empty;
            // The guard stops before Runners is indexed, so callers get an empty string rather
            // than an exception when race data is missing. nRace must already be a valid index
            // into TodaysBetfairRaces, because it is used directly.
            if (GlobalModule.TodaysBetfairRaces == null || GlobalModule.TodaysBetfairRaces[nRace].Runners == null || GlobalModule.TodaysBetfairRaces[nRace].Runners.Length == 0)
            {
                return result;
            }
            int index = Utils.GetRunnerIndexByTrap(nRace, nTrap, ignoreNonRunners);
            // A negative index means no match, so the empty result is kept.
            if (index >= 0)
            {
                result = GlobalModule.TodaysBetfairRaces[nRace].Runners[index].Name;
            }
            return result;
        }

        /// <summary>
        /// True when any of the three live-odds or live-position checkboxes is ticked. The value is
        /// read straight from the controls, so it reflects the screen at the moment of the call.
        /// </summary>
        public bool UsingLiveOdds()
        {
            bool result = false;
            
            if (chkHorseBetWithLiveOdds.Checked || chkHorseRankWithLiveOdds.Checked || chkHorseUseLivePos.Checked)
            {
                result = true;
            }
            return result;
        }

        public void VersionUpdate()
        {
            Parameters.LogDebug = true;
            
            if (GlobalModule.configVersion.CompareTo("2.9.5.9") < 0)
            {
                if (Parameters.ViewMode > 0)
                {
                    Parameters.ViewMode += 2;
                }
            }

            // Seeds every lay recovery XYZ field with a fixed starting set: stake 2.00, sequence
            // "1|2|3|5|8" with its five matching multipliers, sequence index 0, and the win and
            // target trackers cleared. The multipliers list is replaced with a new one, so any
            // earlier list is dropped. SeqLength 5 matches the five entries added.
            if (GlobalModule.configVersion.CompareTo("2.9.5.8N") < 0)
            {
                Parameters.Lay_RecoveryXYZ_StakeType = 0; // Fixed stake
                Parameters.Lay_RecoveryXYZ_DefaultStake = 2.00;
                Parameters.Lay_RecoveryXYZ_OnCycleLoss = 1;
                Parameters.Lay_RecoveryXYZ_OnCycleWin = 7;
                Parameters.Lay_RecoveryXYZ_SeqIndex = 0;
                Parameters.Lay_RecoveryXYZ_SeqLength = 5;
                Parameters.Lay_RecoveryXYZ_Sequence = "1|2|3|5|8";
                Parameters.Lay_RecoveryXYZ_Multipliers = new ArrayList();
                Parameters.Lay_RecoveryXYZ_Multipliers.Add(1);
                Parameters.Lay_RecoveryXYZ_Multipliers.Add(2);
                Parameters.Lay_RecoveryXYZ_Multipliers.Add(3);
                Parameters.Lay_RecoveryXYZ_Multipliers.Add(5);
                Parameters.Lay_RecoveryXYZ_Multipliers.Add(8);
                Parameters.Lay_RecoveryXYZ_PctToRecover = 100.0;
                Parameters.Lay_RecoveryXYZ_RecoverOver = 1;
                Parameters.Lay_RecoveryXYZ_RecoveryAttempts = 2;
                Parameters.Lay_RecoveryXYZ_RecoverInitial = false;
                Parameters.Lay_RecoveryXYZ_RecoverAim = false;
                Parameters.Lay_RecoveryXYZ_Ratchet = false;
                Parameters.Lay_RecoveryXYZ_BankPct = 1.00;
                Parameters.Lay_RecoveryXYZ_RecoveryStake = 0.00;
                Parameters.Lay_RecoveryXYZ_BankPct = 0.00;
                Parameters.RecoveryXYZLastWin = 0;
                Parameters.RecoveryXYZTargetThisBet = 0;
            }

            // Math.Pow(2, 63) is exactly representable as a double, so the conversion gives
            // 9223372036854775808. Subtracting 1 leaves 9223372036854775807, a mask with the low
            // 63 bits set and the top bit clear.
            if (GlobalModule.configVersion.CompareTo("2.9.5.8J") < 0)
            {
                // Set all UK and AUS courses on for existing users
                Criteria.Dogs.UKCourses = (Convert.ToUInt64(Math.Pow(2, 63)) - 1);
                Criteria.Dogs.AUSCourses = (Convert.ToUInt64(Math.Pow(2, 63)) - 1);
            }

            // Every unit field is set to 1.0 whatever it held before, so per-trap values saved
            // before this version are replaced.
            if (GlobalModule.configVersion.CompareTo("2.9.5.8H") < 0)
            {
                // New dog trap multipliers set to 1
                Criteria.Dogs.Dog1Units = 1.0;
                Criteria.Dogs.Dog2Units = 1.0;
                Criteria.Dogs.Dog3Units = 1.0;
                Criteria.Dogs.Dog4Units = 1.0;
                Criteria.Dogs.Dog5Units = 1.0;
                Criteria.Dogs.Dog6Units = 1.0;
                Criteria.Dogs.Dog7Units = 1.0;
                Criteria.Dogs.Dog8Units = 1.0;
                Criteria.Dogs.DogLUnits = 1.0;
                Criteria.Dogs.Dog2LUnits = 1.0;
                Criteria.Dogs.DogTrap1Units = 1.0;
                Criteria.Dogs.DogTrap2Units = 1.0;
                Criteria.Dogs.DogTrap3Units = 1.0;
                Criteria.Dogs.DogTrap4Units = 1.0;
                Criteria.Dogs.DogTrap5Units = 1.0;
                Criteria.Dogs.DogTrap6Units = 1.0;
                Criteria.Dogs.DogTrap7Units = 1.0;
                Criteria.Dogs.DogTrap8Units = 1.0;
                Criteria.Dogs.DogTrap9Units = 1.0;
                Criteria.Dogs.DogTrap10Units = 1.0;

            }

            // Platinum values below the listed thresholds are treated as unset and given defaults.
            // MinPoints, HighCutoff and MinSplit are set outright. Points falls back to MinPoints,
            // which is 2 by then, so an unset Points ends at 2.
            if (GlobalModule.configVersion.CompareTo("2.9.5.7C") < 0)
            {
                if (Parameters.Back_Platinum_Stake < 0.01)
                {
                    Parameters.Back_Platinum_Stake = 2.00;
                }
                if (Parameters.Back_Platinum_MinPoints < 1)
                {
                    Parameters.Back_Platinum_MinPoints = 2;
                }
                if (Parameters.Back_Platinum_LowCutoff < 1.01)
                {
                    Parameters.Back_Platinum_LowCutoff = 1.68;
                }
                Parameters.Back_Platinum_MinPoints = 2;
                if (Parameters.Back_Platinum_Points < 1)
                {
                    Parameters.Back_Platinum_Points = Parameters.Back_Platinum_MinPoints;
                }
                Parameters.Back_Platinum_HighCutoff = 2.00;
                Parameters.Back_Platinum_MinSplit = 4;
            }

            if (GlobalModule.configVersion.CompareTo("2.9.5.4E") < 0)
            {
                Parameters.Back_Platinum_StakeType = 0;
                Parameters.Back_Platinum_Stake = 2.00;
                Parameters.Back_Platinum_Points = 2;
                Parameters.Back_Platinum_MaxPoints = 6;
            }

            // The retirement targets list gets the current Target appended, so it holds that
            // target alongside SeqNo reset to 0.
            if (GlobalModule.configVersion.CompareTo("2.9.4.2") < 0)
            {
                Parameters.Back_Retirement_StakeType = 0; // Fixed stake
                Parameters.Back_Retirement_Stake = 2.00;
                Parameters.Back_Retirement_AvgOdds = 4;
                Parameters.Back_Retirement_Divisor = 6;
                Parameters.Back_Retirement_CurrentTarget = 12;
                Parameters.Back_Retirement_CurrentDivisor = 6;
                Parameters.Back_Retirement_SeqNo = 0;
                Parameters.Back_Retirement_SeqTargets.Add(Parameters.Back_Retirement_Target);
            }

            // SpecificRank moves up by one for both sports, so a stored 0 becomes 1. The range
            // check further down still lifts anything left below 1.
            if (GlobalModule.configVersion.CompareTo("2.6.0.0") < 0)
            {
                // Update Horse and Dog SpecificRank
                Criteria.Horses.SpecificRank = Criteria.Horses.SpecificRank + 1;
                Criteria.Dogs.SpecificRank = Criteria.Dogs.SpecificRank + 1;
            }

            // A minimum book of 100 or more is reset to 1.00. The general check further down only
            // catches values below 0.01, so it would not correct these.
            if (GlobalModule.configVersion.CompareTo("2.6.2.1") < 0)
            {
                // Check dutching min. book %
                if (Criteria.Horses.DutchLayMinBook >= 100)
                {
                    Criteria.Horses.DutchLayMinBook = 1.00;
                }
                if (Criteria.Dogs.DutchLayMinBook >= 100)
                {
                    Criteria.Dogs.DutchLayMinBook = 1.00;
                }
            }

            // A true NoReset flag is carried into the AtTop field as 4. When the flag is false,
            // AtTop keeps its stored value.
            if (GlobalModule.configVersion.CompareTo("2.6.4.0") < 0)
            {
                // Change from Bool to enum
                if (Parameters.Back_XYZ_NoReset)
                {
                    Parameters.Back_XYZ_AtTop = 4;
                }
                if (Parameters.Lay_XYZ_NoReset)
                {
                    Parameters.Lay_XYZ_AtTop = 4;
                }
            }

            // Across these blocks a stake or limit below 0.01 counts as unset. The on-loss and
            // on-win percentages may be negative, so for them only a value within 0.01 of zero
            // counts as unset. Example: Back_PctUpDown_OnWin of 0 becomes -20, while -15 is kept.
            if (GlobalModule.configVersion.CompareTo("2.6.7.0") < 0)
            {
                // Pct Up / Down
                if (Parameters.Back_PctUpDown_DefaultStake < 0.01)
                {
                    Parameters.Back_PctUpDown_DefaultStake = 2.00;
                }
                if (Parameters.Back_PctUpDown_OnLoss > -0.01 && Parameters.Back_PctUpDown_OnLoss < 0.01)
                {
                    Parameters.Back_PctUpDown_OnLoss = 100;
                }
                if (Parameters.Back_PctUpDown_OnWin > -0.01 && Parameters.Back_PctUpDown_OnWin < 0.01)
                {
                    Parameters.Back_PctUpDown_OnWin = -20;
                }
                // The current stake is reset to the default whether or not the default was just
                // filled, so any carried-over current stake is dropped.
                Parameters.Back_PctUpDown_CurrentStake = Parameters.Back_PctUpDown_DefaultStake;

                if (Parameters.Lay_PctUpDown_DefaultStake < 0.01)
                {
                    Parameters.Lay_PctUpDown_DefaultStake = 2.00;
                }
                if (Parameters.Lay_PctUpDown_OnLoss > -0.01 && Parameters.Lay_PctUpDown_OnLoss < 0.01)
                {
                    Parameters.Lay_PctUpDown_OnLoss = 100;
                }
                if (Parameters.Lay_PctUpDown_OnWin > -0.01 && Parameters.Lay_PctUpDown_OnWin < 0.01)
                {
                    Parameters.Lay_PctUpDown_OnWin = -20;
                }
                // The lay side follows the same rules and defaults as the back side just above.
                Parameters.Lay_PctUpDown_CurrentStake = Parameters.Lay_PctUpDown_DefaultStake;

                // Price / Div
                if (Parameters.Back_PriceDivisor_DefaultStake < 0.01)
                {
                    Parameters.Back_PriceDivisor_DefaultStake = 2.00;
                }
                if (Parameters.Back_PriceDivisor_OddsLimit < 1.01)
                {
                    Parameters.Back_PriceDivisor_OddsLimit = 4;
                }
                if (Parameters.Back_PriceDivisor_DivLimit < 0.01)
                {
                    Parameters.Back_PriceDivisor_DivLimit = 4;
                }

                // Secure
                if (Parameters.Back_Secure_MaxStake < 0.01)
                {
                    Parameters.Back_Secure_MaxStake = 2.00;
                }

                // Banded
                if (Parameters.Back_Banded_Stake < 0.01)
                {
                    Parameters.Back_Banded_Stake = 2.00;
                }

                // Rolling
                if (Parameters.Back_Rolling_DefaultStake < 0.01)
                {
                    Parameters.Back_Rolling_DefaultStake = 2.00;
                }
                // Roll counts below 1 become 1, so at least one roll is always configured.
                if (Parameters.Back_Rolling_MaxRolls < 1)
                {
                    Parameters.Back_Rolling_MaxRolls = 1;
                }
                // Back 1/4
                if (Parameters.Back_Back14_DefaultStake < 0.01)
                {
                    Parameters.Back_Back14_DefaultStake = 2.00;
                }

                // Lay - New fields only
                if (Parameters.Lay_Banded_Stake < 0.01)
                {
                    Parameters.Lay_Banded_Stake = 2.00;
                }
                if (Parameters.Lay_Rolling_DefaultStake < 0.01)
                {
                    Parameters.Lay_Rolling_DefaultStake = 2.00;
                }
                if (Parameters.Lay_Rolling_MaxRolls < 1)
                {
                    Parameters.Lay_Rolling_MaxRolls = 1;
                }
            }

            // The whole threshold group is filled only when the default stake looks unset, so a
            // config that already has a threshold stake keeps all its threshold fields. The stake
            // comes from the account currency's minimum, so GlobalModule.AccountDetails must be
            // loaded before this runs on such configs.
            if (GlobalModule.configVersion.CompareTo("2.6.6.9N") < 0)
            {
                // Recovery XYZ - New fields only
                // If any field is zero, then XYZ has not been set
                if (Parameters.Back_XYZThreshold_DefaultStake < 0.01)
                {
                    Parameters.Back_XYZThreshold_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
                    Parameters.Back_XYZThreshold_OnLoss = 1;
                    Parameters.Back_XYZThreshold_OnWin = 7;
                    Parameters.Back_XYZThreshold_SeqIndex = 0;
                    Parameters.Back_XYZThreshold_SeqLength = 5;
                    Parameters.Back_XYZThreshold_Sequence = "1|2|3|5|8";
                    Parameters.Back_XYZThreshold_Multipliers = new ArrayList();
                    Parameters.Back_XYZThreshold_Multipliers.Add(1);
                    Parameters.Back_XYZThreshold_Multipliers.Add(2);
                    Parameters.Back_XYZThreshold_Multipliers.Add(3);
                    Parameters.Back_XYZThreshold_Multipliers.Add(5);
                    Parameters.Back_XYZThreshold_Multipliers.Add(8);
                }
            }

            if (GlobalModule.configVersion.CompareTo("2.9.2.1A") < 0)
            {
                // Dogs - New fields AUSRaceDistance, AUSRaceType
                if (Criteria.Dogs.AUSRaceDistance == 0)
                {
                    // Only zero counts as unset here. Zero is replaced with the same 63-bit mask
                    // used for the course fields.
                    Criteria.Dogs.AUSRaceDistance = (Convert.ToUInt64(Math.Pow(2, 63)) - 1);
                }
                if (Criteria.Dogs.AUSRaceType == null)
                {
                    Criteria.Dogs.AUSRaceType = "|ALL|";
                }
            }

            if (GlobalModule.configVersion.CompareTo("2.9.2.1E") < 0)
            {
                // New Results Source fields
                Criteria.Horses.TestResultsSource = (int)RaceResultsCapture.Advfn;
                Criteria.Horses.LiveResultsSource = (int)RaceResultsCapture.Advfn;
                Criteria.Dogs.TestResultsSource = (int)RaceResultsCapture.GBGreyhounds;
                Criteria.Dogs.LiveResultsSource = (int)RaceResultsCapture.GBGreyhounds;
            }

            // The checks from here on run on every call, whatever the version, so out-of-range
            // values in a saved config are pulled back each time it loads. Example: MinDeclared 0
            // becomes 1 and MaxDeclared 0 becomes 50.
            if (Criteria.Horses.MinDeclared < 1)
            {
                Criteria.Horses.MinDeclared = 1;
            }
            if (Criteria.Horses.MaxDeclared < 1)
            {
                Criteria.Horses.MaxDeclared = 50;
            }

            // For the dutch book limits a value below 0.01 counts as unset. The minimum defaults
            // to 1, the back maximum to 100, and the lay maximum to 200.
            if (Criteria.Horses.DutchBackMinBook < 0.01)
            {
                Criteria.Horses.DutchBackMinBook = 1;
            }
            if (Criteria.Horses.DutchBackMaxBook < 0.01)
            {
                Criteria.Horses.DutchBackMaxBook = 100;
            }

            if (Criteria.Horses.DutchLayMinBook < 0.01)
            {
                Criteria.Horses.DutchLayMinBook = 1;
            }
            if (Criteria.Horses.DutchLayMaxBook < 0.01)
            {
                Criteria.Horses.DutchLayMaxBook = 200;
            }
            if (Criteria.Dogs.DutchBackMinBook < 0.01)
            {
                Criteria.Dogs.DutchBackMinBook = 1;
            }
            if (Criteria.Dogs.DutchBackMaxBook < 0.01)
            {
                Criteria.Dogs.DutchBackMaxBook = 100;
            }

            if (Criteria.Dogs.DutchLayMinBook < 0.01)
            {
                Criteria.Dogs.DutchLayMinBook = 1;
            }
            if (Criteria.Dogs.DutchLayMaxBook < 0.01)
            {
                Criteria.Dogs.DutchLayMaxBook = 200;
            }
            // Negative ROI limits are clamped to zero, and zero itself is kept.
            if (Criteria.Horses.DutchROI < 0)
            {
                Criteria.Horses.DutchROI = 0.00;
            }
            if (Criteria.Dogs.DutchROI < 0)
            {
                Criteria.Dogs.DutchROI = 0.00;
            }
            if (Criteria.Horses.DutchMaxROI < 0)
            {
                Criteria.Horses.DutchMaxROI = 0.00;
            }
            if (Criteria.Dogs.DutchMaxROI < 0)
            {
                Criteria.Dogs.DutchMaxROI = 0.00;
            }
            if (Criteria.Horses.MaxPct < 1)
            {
                Criteria.Horses.MaxPct = 100;
            }
            if (Criteria.Horses.MinBets < 1)
            {
                Criteria.Horses.MinBets = 1;
            }
            if (Criteria.Horses.MaxBets < 1)
            {
                Criteria.Horses.MaxBets = 50;
            }
            if (Criteria.Dogs.MinBets < 1)
            {
                Criteria.Dogs.MinBets = 1;
            }
            if (Criteria.Dogs.MaxBets < 1)
            {
                Criteria.Dogs.MaxBets = 50;
            }
            if (Criteria.Dogs.MaxPct < 1)
            {
                Criteria.Dogs.MaxPct = 100;
            }
            // MinAge is lifted to at least 2. A MaxAge outside 2 to 20 becomes 20.
            if (Criteria.Horses.MinAge < 2)
            {
                Criteria.Horses.MinAge = 2;
            }
            if (Criteria.Horses.MaxAge < 2 || Criteria.Horses.MaxAge > 20)
            {
                Criteria.Horses.MaxAge = 20;
            }
            if (Criteria.Horses.SpecificRank < 1)
            {
                Criteria.Horses.SpecificRank = 1;
            }
            if (Criteria.Dogs.SpecificRank < 1)
            {
                Criteria.Dogs.SpecificRank = 1;
            }

            // OneOff
            if (Criteria.Horses.OneOffSelectRetry < 0 || Criteria.Horses.OneOffSelectRetry > 10)
            {
                // For both sports, a retry count outside 0 to 10 falls back to 0, and an interval
                // outside 1 to 60 falls back to 1.
                Criteria.Horses.OneOffSelectRetry = 0;
            }
            if (Criteria.Horses.OneOffSelectInterval < 1 || Criteria.Horses.OneOffSelectInterval > 60)
            {
                Criteria.Horses.OneOffSelectInterval = 1;
            }
            if (Criteria.Dogs.OneOffSelectRetry < 0 || Criteria.Dogs.OneOffSelectRetry > 10)
            {
                Criteria.Dogs.OneOffSelectRetry = 0;
            }
            if (Criteria.Dogs.OneOffSelectInterval < 1 || Criteria.Dogs.OneOffSelectInterval > 60)
            {
                Criteria.Dogs.OneOffSelectInterval = 1;
            }

            // Null or empty filters become "|ALL|", the bar-wrapped form also used for the AUS
            // type default above. This also covers an AUSRaceType that was empty rather than null.
            if (string.IsNullOrEmpty(Criteria.Horses.UKRaceClasses))
            {
                Criteria.Horses.UKRaceClasses = "|ALL|";
            }
            if (string.IsNullOrEmpty(Criteria.Horses.UKRaceGoing))
            {
                Criteria.Horses.UKRaceGoing = "|ALL|";
            }
            if (string.IsNullOrEmpty(Criteria.Dogs.AUSRaceType))
            {
                Criteria.Dogs.AUSRaceType = "|ALL|";
            }

            // When no race window is chosen at all, day and evening races are both switched on,
            // and custom times stay off.
            if (!Criteria.DayRaces && !Criteria.EveningRaces && !Criteria.CustomRaceTimes)
            {
                Criteria.DayRaces = true;
                Criteria.EveningRaces = true;
            }

            if (Criteria.MinStake < 0.01)
            {
                Criteria.MinStake = 0.01;
            }
            if (Criteria.BelowMinLayOdds < 1.01 || Criteria.BelowMinLayOdds > 1000.0)
            {
                Criteria.BelowMinLayOdds = 1.01;
            }
            if (Parameters.Back_Platinum_LowCutoff < 1.01 || Parameters.Back_Platinum_LowCutoff > 1000.0)
            {
                Parameters.Back_Platinum_LowCutoff = 1.68;
            }
            // BandedEWOddsOther is raised to at least 1000, and larger values are kept.
            if (Criteria.Horses.BandedEWOddsOther < 1000)
            {
                Criteria.Horses.BandedEWOddsOther = 1000;
            }

            // These run only after every correction above has been applied.
            GetTopHorseRange();
            GetTopDogRange();
            GetTopDogTrapRange();

            // The display text is the adjusted stake with two decimals, so 2.5 gives "2.50".
            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
        }

        public void GetXYZSeqMultipliers()
        {
            if (Parameters.Back_XYZ_Multipliers == null)
            {
                Parameters.Back_XYZ_Multipliers = new ArrayList();
            }
            Parameters.Back_XYZ_Multipliers.Clear();
            string[] arrMulti = Parameters.Back_XYZ_Sequence.Trim().Split('|');
            for (int i = 0; i < arrMulti.Length; i++)
            {
                Parameters.Back_XYZ_Multipliers.Add(Convert.ToDouble(arrMulti[i]));
            }
            // SeqLength comes from the piece count, so after a successful parse it equals the
            // number of multipliers added.
            Parameters.Back_XYZ_SeqLength = arrMulti.Length;

            if (Parameters.Lay_XYZ_Multipliers == null)
            {
                Parameters.Lay_XYZ_Multipliers = new ArrayList();
            }
            Parameters.Lay_XYZ_Multipliers.Clear();
            // The same parse is repeated for the lay sequence, reusing the array variable.
            arrMulti = Parameters.Lay_XYZ_Sequence.Trim().Split('|');
            for (int i = 0; i < arrMulti.Length; i++)
            {
                Parameters.Lay_XYZ_Multipliers.Add(Convert.ToDouble(arrMulti[i]));
            }
            Parameters.Lay_XYZ_SeqLength = arrMulti.Length;
        }

        /// <summary>
        /// Converts a sequence written with commas, such as "1,2,3", into the bar form "1|2|3" that
        /// GetXYZSeqMultipliers splits on. A string that already contains a bar is left alone even
        /// if it also holds commas, so "1|2,3" is unchanged.
        /// </summary>
        private void UpdateXYZSequence()
        {
            if (!Parameters.Back_XYZ_Sequence.Contains("|") && Parameters.Back_XYZ_Sequence.Contains(","))
            {
                Parameters.Back_XYZ_Sequence = Parameters.Back_XYZ_Sequence.Replace(',', '|');
            }
            if (!Parameters.Lay_XYZ_Sequence.Contains("|") && Parameters.Lay_XYZ_Sequence.Contains(","))
            {
                Parameters.Lay_XYZ_Sequence = Parameters.Lay_XYZ_Sequence.Replace(',', '|');
            }
        }
        /// <summary>
        /// Keeps the sport tabs and Criteria.Sport in step with the horse and dog checkboxes.
        /// Events raised before InitialiseComplete is set are ignored, so they cannot overwrite
        /// Criteria.
        /// </summary>
        private void SportsValueChanged(object sender, System.EventArgs e)
        {
            if (InitialiseComplete)
            {
                int nCurrent = 0;

                tpHorses.PageEnabled = chkHorses.Checked;
                tpDogs.PageEnabled = chkDogs.Checked;

                // The snapshot tabs are updated from the bet type on every call, even when the
                // sports did not change.
                if (cbBetType.SelectedIndex == (int)TBE.Common.enumBetType.Snapshot)
                {
                    UpdateSnapshotTabs(true);
                }
                else
                {
                    UpdateSnapshotTabs(false);
                }

                // Sport flags are combined with a bitwise OR, so both ticked gives Horses | Dogs
                // and neither gives 0.
                if (chkHorses.Checked)
                {
                    nCurrent = nCurrent | (int)TBE.Common.enumSports.Horses;
                }
                if (chkDogs.Checked)
                {
                    nCurrent = nCurrent | (int)TBE.Common.enumSports.Dogs;
                }

                // Criteria.Sport is written, and reload enabled, only when the combined flags
                // differ from the stored value. Restoring the same combination therefore does not
                // prompt a reload.
                if (Criteria.Sport != nCurrent)
                {
                    Criteria.Sport = nCurrent;
                    btnReloadRaces.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Accepts a max liability of zero or more. The text is parsed, rounded to two places away
        /// from zero, and written back with two decimals, so "3.456" becomes "3.46". Rounding
        /// happens before the sign test, so "-0.004" rounds to zero and is accepted. A rejection
        /// colours the text red and sets e.Cancel, which in Windows Forms keeps focus in the box.
        /// Both outcomes raise OnValidationComplete, with an empty message on success.
        /// </summary>
        private void txtMaxLiability_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                double dValue = Convert.ToDouble(((TextEdit)sender).Text);
                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                if (dValue < 0)
                {
                    ((TextEdit)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Max liability must be a number of 0 or higher");
                    this.OnValidationComplete(args);
                }
                else
                {
                    ((TextEdit)sender).Text = dValue.ToString("F2");

                    ((TextEdit)sender).ForeColor = Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(args);
                }
            }
            catch
            {
                ((TextEdit)sender).ForeColor = Color.Red;
                // Any parse failure, such as empty or non-numeric text, ends up here and is
                // reported with the same message as a negative value.
                e.Cancel = true;
                ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Max liability must be a number of 0 or higher");
                this.OnValidationComplete(args);
            }
        }
        /// <summary>
        /// Follows the same steps as the max liability check, for minimum liquidity; zero is
        /// allowed.
        /// </summary>
        private void txtMinLiquidity_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                double dValue = Convert.ToDouble(((TextEdit)sender).Text);
                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                if (dValue < 0)
                {
                    ((TextEdit)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Min liquidity must be a number of 0 or higher");
                    this.OnValidationComplete(args);
                }
                else
                {
                    ((TextEdit)sender).Text = dValue.ToString("F2");

                    ((TextEdit)sender).ForeColor = Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(args);
                }
            }
            catch
            {
                ((TextEdit)sender).ForeColor = Color.Red;
                // Empty or non-numeric text is rejected here with the same message as a negative
                // value.
                e.Cancel = true;
                ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Min liquidity must be a number of 0 or higher");
                this.OnValidationComplete(args);
            }
        }
        private void btnInfo_Click(object sender, System.EventArgs e)
        {
        }

        public void UpdateMinStakesText(double minStake, double minLiability)
        {
        }

        /// <summary>
        /// The horse bet-odds box is disabled first, then re-enabled only for In_Range, Nth_TVC,
        /// Perc_TVC, Nth_Movement and Perc_Movement. Every other choice therefore leaves it off.
        /// </summary>
        private void cbHorseUseOdds_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (InitialiseComplete)
            {
                txtHorseBetOdds.Enabled = false;
                if (cbHorseUseOdds.SelectedIndex == (int)TBE.Common.enumOddsSource.BSP)
                {
                    // In Test mode a BSP choice triggers a warning, and the selection is switched
                    // to Best in its place.
                    if (cbMode.SelectedIndex == (int)MIVEFEN.Data.enumMode.Test)
                    {                        
                        System.Windows.Forms.MessageBox.Show("SP betting is not allowed in Test mode.\nBest odds will be used instead.\n\nPlease check your stake!", GlobalModule.programName,
                                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                        cbHorseUseOdds.SelectedIndex = (int)TBE.Common.enumOddsSource.Best;
                    }
                }
                else if (cbHorseUseOdds.SelectedIndex == (int)TBE.Common.enumOddsSource.In_Range)
                {
                    txtHorseBetOdds.Enabled = true;
                }
                else if (cbHorseUseOdds.SelectedIndex == (int)TBE.Common.enumOddsSource.Nth_TVC)
                {
                    txtHorseBetOdds.Enabled = true;
                }
                else if (cbHorseUseOdds.SelectedIndex == (int)TBE.Common.enumOddsSource.Perc_TVC)
                {
                    txtHorseBetOdds.Enabled = true;
                }
                else if (cbHorseUseOdds.SelectedIndex == (int)TBE.Common.enumOddsSource.Nth_Movement)
                {
                    txtHorseBetOdds.Enabled = true;
                }
                    else if (cbHorseUseOdds.SelectedIndex == (int)TBE.Common.enumOddsSource.Perc_Movement)
                {
                    txtHorseBetOdds.Enabled = true;
                }
                // The BSP betting group is enabled only when the first list entry is selected,
                // tested by raw index 0.
                gcHorseBSPBetting.Enabled = (cbHorseUseOdds.SelectedIndex == 0);
            }
        }
        /// <summary>
        /// Mirrors the horse handler for dogs, with the same odds sources, the same Test-mode rule
        /// and the same index-0 test.
        /// </summary>
        private void cbDogUseOdds_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (InitialiseComplete)
            {
                txtDogBetOdds.Enabled = false;
                if (cbDogUseOdds.SelectedIndex == (int)TBE.Common.enumOddsSource.BSP)
                {
                    if (cbMode.SelectedIndex == (int)MIVEFEN.Data.enumMode.Test)
                    {
                        System.Windows.Forms.MessageBox.Show("SP betting is not allowed in Test mode.\nBest odds will be used instead.\n\nPlease check your stake!", GlobalModule.programName,
                                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                        // Switching to Best here keeps BSP from staying selected while in Test
                        // mode.
                        cbDogUseOdds.SelectedIndex = (int)TBE.Common.enumOddsSource.Best;
                    }
                }
                else if (cbDogUseOdds.SelectedIndex == (int)TBE.Common.enumOddsSource.In_Range)
                {
                    txtDogBetOdds.Enabled = true;
                }
                else if (cbDogUseOdds.SelectedIndex == (int)TBE.Common.enumOddsSource.Nth_TVC)
                {
                    txtDogBetOdds.Enabled = true;
                }
                else if (cbDogUseOdds.SelectedIndex == (int)TBE.Common.enumOddsSource.Perc_TVC)
                {
                    txtDogBetOdds.Enabled = true;
                }
                else if (cbDogUseOdds.SelectedIndex == (int)TBE.Common.enumOddsSource.Nth_Movement)
                {
                    txtDogBetOdds.Enabled = true;
                }
                else if (cbDogUseOdds.SelectedIndex == (int)TBE.Common.enumOddsSource.Perc_Movement)
                {
                    txtDogBetOdds.Enabled = true;
                }
                gcDogBSPBetting.Enabled = (cbDogUseOdds.SelectedIndex == 0);
            }
        }
        private void gcBettingCriteria_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The adjustment must be strictly above zero. Unlike the liability checks, the value is
        /// not rounded before the test. Only the written-back text is formatted to two decimals.
        /// </summary>
        private void SnapshotAdjust_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                double dValue = Convert.ToDouble(((TextEdit)sender).Text);

                if (dValue <= 0)
                {
                    ((TextEdit)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Adjustment must be greater than zero");
                    this.OnValidationComplete(args);
                }
                else
                {
                    ((TextEdit)sender).ForeColor = Color.Empty;
                    ((TextEdit)sender).Text = dValue.ToString("F2");
                    e.Cancel = false;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(args);
                }
            }
            catch
            {
                ((TextEdit)sender).ForeColor = Color.Red;
                e.Cancel = true;
                // Parse failures get their own message here, unlike the liability handlers, which
                // reuse the range message.
                ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Please enter a number greater than zero");
                this.OnValidationComplete(args);
            }
        }
        /// <summary>
        /// Accepts a movement of zero or more. It follows the SnapshotAdjust pattern, but zero is
        /// allowed and there is no rounding before the test.
        /// </summary>
        private void Movement_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                double dValue = Convert.ToDouble(((TextEdit)sender).Text);

                if (dValue < 0)
                {
                    ((TextEdit)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Movement must be zero or greater");
                    this.OnValidationComplete(args);
                }
                else
                {
                    ((TextEdit)sender).ForeColor = Color.Empty;
                    ((TextEdit)sender).Text = dValue.ToString("F2");
                    e.Cancel = false;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(args);
                }
            }
            catch
            {
                ((TextEdit)sender).ForeColor = Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(args);
            }
        }

        /// <summary>
        /// Applies the same rules and messages as Movement, as a separate handler.
        /// </summary>
        private void FCMovement_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                double dValue = Convert.ToDouble(((TextEdit)sender).Text);

                if (dValue < 0)
                {
                    ((TextEdit)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Movement must be zero or greater");
                    this.OnValidationComplete(args);
                }
                else
                {
                    ((TextEdit)sender).ForeColor = Color.Empty;
                    ((TextEdit)sender).Text = dValue.ToString("F2");
                    e.Cancel = false;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(args);
                }
            }
            catch
            {
                ((TextEdit)sender).ForeColor = Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                this.OnValidationComplete(args);
            }
        }
    }
}

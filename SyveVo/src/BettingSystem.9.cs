/*
 * Works out the next stake for several staking plans on the BettingSystem control, from the profit
 * or loss of the last settled bet and, for the mixed lay plan, from the odds. Each Calculate
 * method reads and updates plan state kept on the shared Parameters object, then writes the result
 * to Parameters.Stake and copies it to AdjStake and to DisplayStake as a two-decimal string. Most
 * plans keep separate back and lay state, chosen by Parameters.BetType being 0 or not, and most
 * treat a profit within half a penny of zero as neither a win nor a loss. The Labouchere plan
 * keeps its progress as a pipe-delimited string that GetLabouchereMultiplier rewrites through
 * RecreateLabouchereSequence. The lay target plan keeps a sorted list of losses that
 * AdjustLayTarget maintains and that CalculateLayTargetStake reads through GetLayTargetAmount.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils.Design;
using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace SyveVo
{
    #region Betting System Class
    /// <summary>
    /// Betting System Class
    /// </summary>
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Sets the next stake to a running target, RaceNo * PtsPerRace * DefaultStake, minus the
        /// accumulated RecoveryAmount, divided by Divisor. Example with PtsPerRace 1, DefaultStake
        /// 2, Divisor 1, starting at RaceNo 1 and recovery 0: a loss of 2 gives RaceNo 2, recovery
        /// -2 and stake 4 + 2 = 6. A win of 5 then gives recovery 3, which is below the old target
        /// of 4, so RaceNo becomes 3 and the stake is 6 - 3 = 3. A further win of 4 gives recovery
        /// 7, which reaches the target of 6, so the plan resets and the stake is 2.
        /// </summary>
        private void CalculateProStake(double profit)
        {
            double dStakeAdj;

            // A profit between -0.005 and 0.005 changes nothing here. The lines at the end still
            // recopy the existing Stake into AdjStake and DisplayStake.
            if (profit <= -0.005)
            {
                Parameters.Back_Pro_RaceNo += 1;
                Parameters.Back_Pro_RecoveryAmount += profit;
                dStakeAdj = (Parameters.Back_Pro_RaceNo * Parameters.Back_Pro_PtsPerRace * Parameters.Back_Pro_DefaultStake) - Parameters.Back_Pro_RecoveryAmount;
                Parameters.Stake = Math.Round(dStakeAdj / Parameters.Back_Pro_Divisor, 2);
            }
            else if (profit >= 0.005)
            {
                Parameters.Back_Pro_RecoveryAmount += profit;
                // The target is measured with the RaceNo of the bet just settled, before any
                // increment. Reaching it ends the cycle.
                if (Parameters.Back_Pro_RecoveryAmount >= (Parameters.Back_Pro_RaceNo * Parameters.Back_Pro_PtsPerRace * Parameters.Back_Pro_DefaultStake))
                {
                    Parameters.Back_Pro_RaceNo = 1;
                    Parameters.Back_Pro_RecoveryAmount = 0.00;
                    Parameters.Stake = Math.Round((Parameters.Back_Pro_DefaultStake * Parameters.Back_Pro_PtsPerRace) / Parameters.Back_Pro_Divisor, 2);
                }
                else
                {
                    Parameters.Back_Pro_RaceNo += 1;
                    dStakeAdj = (Parameters.Back_Pro_RaceNo * Parameters.Back_Pro_PtsPerRace * Parameters.Back_Pro_DefaultStake) - Parameters.Back_Pro_RecoveryAmount;
                    Parameters.Stake = Math.Round(dStakeAdj / Parameters.Back_Pro_Divisor, 2);
                }
            }

            // Both branches, and the no-change case, finish by syncing AdjStake and the formatted
            // display text with Stake.
            Parameters.AdjStake = Parameters.Stake;
            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
        }

        /// <summary>
        /// RecoveryAmount accumulates every profit, however small, because this plan has no dead
        /// zone. The stake stays at the default while the running total is zero or below. Above
        /// zero, the default gets an extra amount equal to the square root of the total.
        /// </summary>
        private void CalculateSquareRootStake(double profit)
        {
            Parameters.RecoveryAmount += profit;
            if (Parameters.RecoveryAmount <= 0.00)
                Parameters.Stake = Parameters.Back_SquareRoot_DefaultStake;
            else
            {
                // sqrt(R * 100) / 10 equals sqrt(R). With R = 4 that is sqrt(400) / 10 = 2, so the
                // stake is the default plus 2.00. Banker's rounding to two places is applied
                // before the addition.
                double dAdjust = Math.Round(Math.Sqrt(Parameters.RecoveryAmount * 100) / 10, 2, MidpointRounding.ToEven);
                Parameters.Stake = Parameters.Back_SquareRoot_DefaultStake + dAdjust;
            }

            Parameters.AdjStake = Parameters.Stake;
            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
        }

        /// <summary>
        /// Moves a position through a table of multipliers and stakes DefaultStake times the entry
        /// at that position. For back bets a loss applies the OnLoss setting and a win the OnWin
        /// setting. For lay bets the settings are applied the other way round: Lay_XYZ_OnWin on a
        /// loss and Lay_XYZ_OnLoss on a win. ResetRecoveryCounts runs on every call, before the
        /// profit is examined.
        /// </summary>
        private void CalculateXYZStake(double profit)
        {
            ResetRecoveryCounts();

            if (profit <= -0.005)
            {
                if (Parameters.BetType == 0)
                {
                    Parameters.Back_XYZ_SeqIndex = GetXYZSeqIndex(Parameters.Back_XYZ_SeqIndex, Parameters.Back_XYZ_OnLoss, Parameters.Back_XYZ_AtTop, Parameters.Back_XYZ_SeqLength);
                    Parameters.Stake = Parameters.Back_XYZ_DefaultStake * Convert.ToDouble(Parameters.Back_XYZ_Multipliers[Parameters.Back_XYZ_SeqIndex]);
                }
                else
                {
                    Parameters.Lay_XYZ_SeqIndex = GetXYZSeqIndex(Parameters.Lay_XYZ_SeqIndex, Parameters.Lay_XYZ_OnWin, Parameters.Lay_XYZ_AtTop, Parameters.Lay_XYZ_SeqLength);
                    Parameters.Stake = Parameters.Lay_XYZ_DefaultStake * Convert.ToDouble(Parameters.Lay_XYZ_Multipliers[Parameters.Lay_XYZ_SeqIndex]);
                }
                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }
            else if (profit >= 0.005)
            {
                if (Parameters.BetType == 0)
                {
                    Parameters.Back_XYZ_SeqIndex = GetXYZSeqIndex(Parameters.Back_XYZ_SeqIndex, Parameters.Back_XYZ_OnWin, Parameters.Back_XYZ_AtTop, Parameters.Back_XYZ_SeqLength);
                    Parameters.Stake = Parameters.Back_XYZ_DefaultStake * Convert.ToDouble(Parameters.Back_XYZ_Multipliers[Parameters.Back_XYZ_SeqIndex]);
                }
                else
                {
                    Parameters.Lay_XYZ_SeqIndex = GetXYZSeqIndex(Parameters.Lay_XYZ_SeqIndex, Parameters.Lay_XYZ_OnLoss, Parameters.Lay_XYZ_AtTop, Parameters.Lay_XYZ_SeqLength);
                    Parameters.Stake = Parameters.Lay_XYZ_DefaultStake * Convert.ToDouble(Parameters.Lay_XYZ_Multipliers[Parameters.Lay_XYZ_SeqIndex]);
                }

                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }

            return;
        }

        /// <summary>
        /// Like the XYZ plan, but on a win it can restart the sequence early once the sequence
        /// profit has recovered a set percentage of its low point. Only the back branch exists. For
        /// other bet types Stake keeps its previous value and is only recopied to AdjStake and
        /// DisplayStake.
        /// </summary>
        private void CalculateXYZThresholdStake(int nRace, double profit)
        {
            if (GlobalModule.LogErrors)
            {
                Utils.LogDebug(DebugLog, String.Format("XYZThreshold. Sequence Profit is {0:F2}; Sequence Low Point is {1:F2}",
                    Parameters.SequenceProfit, Parameters.SequenceLowPoint));
            }

            // Measures how far SequenceProfit has climbed from SequenceLowPoint, as a percentage
            // of the low point's size. With a low point of -50 and a profit of -20 that is 30 / 50
            // * 100 = 60. A low point smaller than one penny in size yields 0 and avoids dividing
            // by almost zero.
            double dRecoveryPct = Math.Abs(Parameters.SequenceLowPoint) < 0.01 ? 0 :
                Math.Round(Math.Abs(Parameters.SequenceProfit - Parameters.SequenceLowPoint) / Math.Abs(Parameters.SequenceLowPoint) * 100, 2);

            if (profit <= -0.005)
            {
                if (Parameters.BetType == 0)
                {
                    Parameters.Back_XYZThreshold_SeqIndex = GetXYZSeqIndex(Parameters.Back_XYZThreshold_SeqIndex, Parameters.Back_XYZThreshold_OnLoss,
                        Parameters.Back_XYZThreshold_AtTop, Parameters.Back_XYZThreshold_SeqLength);
                    // Landing back on index 0 marks the start of a new run, so the recovery counts
                    // are reset only then, unlike the plain XYZ plan, which resets them on every
                    // call.
                    if (Parameters.Back_XYZThreshold_SeqIndex == 0)
                    {
                        ResetRecoveryCounts();
                    }
                    Parameters.Stake = Parameters.Back_XYZThreshold_DefaultStake * Convert.ToDouble(Parameters.Back_XYZThreshold_Multipliers[Parameters.Back_XYZThreshold_SeqIndex]);
                }

                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }
            else if (profit >= 0.005)
            {
                if (Parameters.BetType == 0)
                {
                    // Check whether the recovery % has been exceeded
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogDebug(DebugLog, String.Format("XYZThreshold. Recovery % is {0:F2}; Threshold is {1:F2}",
                            dRecoveryPct, Parameters.Back_XYZThreshold_Pct));
                    }

                    // A threshold of 0 or less switches the early restart off. Otherwise, once
                    // recovery reaches the threshold, the index jumps straight to 0 and
                    // GetXYZSeqIndex is not called.
                    if (Parameters.Back_XYZThreshold_Pct > 0d && dRecoveryPct >= Parameters.Back_XYZThreshold_Pct)
                    {
                        Parameters.Back_XYZThreshold_SeqIndex = 0;
                        ResetRecoveryCounts();
                    }
                    else
                    {
                        Parameters.Back_XYZThreshold_SeqIndex = GetXYZSeqIndex(Parameters.Back_XYZThreshold_SeqIndex, Parameters.Back_XYZThreshold_OnWin,
                            Parameters.Back_XYZThreshold_AtTop, Parameters.Back_XYZThreshold_SeqLength);
                        if (Parameters.Back_XYZThreshold_SeqIndex == 0)
                        {
                            ResetRecoveryCounts();
                        }
                    }

                    Parameters.Stake = Parameters.Back_XYZThreshold_DefaultStake * Convert.ToDouble(Parameters.Back_XYZThreshold_Multipliers[Parameters.Back_XYZThreshold_SeqIndex]);
                }

                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }

            return;
        }

        /// <summary>
        /// Changes a running stake by a percentage of the default stake: OnLoss percent after a
        /// loss and OnWin percent after a win, where a negative setting lowers the stake. If the
        /// result falls below the minimum, the stake returns to the default, not to the minimum.
        /// The minimum is 0.01 when BelowDefault is set and the default otherwise. Example with
        /// default 10 and OnWin -20: a win takes 10 to 8. Without BelowDefault, 8 is below 10 and
        /// resets to 10. With BelowDefault it stays 8.
        /// </summary>
        private void CalculatePctUpDownStake(double profit)
        {
            double dMinimumStake;

            ResetRecoveryCounts();

            if (profit <= -0.005)
            {
                if (Parameters.BetType == 0)
                {
                    Parameters.Back_PctUpDown_CurrentStake = Parameters.Back_PctUpDown_CurrentStake + (Parameters.Back_PctUpDown_DefaultStake * (Parameters.Back_PctUpDown_OnLoss / 100));
                    dMinimumStake = Parameters.Back_PctUpDown_BelowDefault ? 0.01 : Parameters.Back_PctUpDown_DefaultStake;
                    if (Parameters.Back_PctUpDown_CurrentStake < dMinimumStake) Parameters.Back_PctUpDown_CurrentStake = Parameters.Back_PctUpDown_DefaultStake;
                    Parameters.Stake = Parameters.Back_PctUpDown_CurrentStake;
                }
                else
                {
                    Parameters.Lay_PctUpDown_CurrentStake = Parameters.Lay_PctUpDown_CurrentStake + (Parameters.Lay_PctUpDown_DefaultStake * (Parameters.Lay_PctUpDown_OnLoss / 100));
                    dMinimumStake = Parameters.Lay_PctUpDown_BelowDefault ? 0.01 : Parameters.Lay_PctUpDown_DefaultStake;
                    if (Parameters.Lay_PctUpDown_CurrentStake < dMinimumStake) Parameters.Lay_PctUpDown_CurrentStake = Parameters.Lay_PctUpDown_DefaultStake;
                    Parameters.Stake = Parameters.Lay_PctUpDown_CurrentStake;
                }
                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }
            else if (profit >= 0.005)
            {
                if (Parameters.BetType == 0)
                {
                    Parameters.Back_PctUpDown_CurrentStake = Parameters.Back_PctUpDown_CurrentStake + (Parameters.Back_PctUpDown_DefaultStake * (Parameters.Back_PctUpDown_OnWin / 100));
                    dMinimumStake = Parameters.Back_PctUpDown_BelowDefault ? 0.01 : Parameters.Back_PctUpDown_DefaultStake;
                    if (Parameters.Back_PctUpDown_CurrentStake < dMinimumStake) Parameters.Back_PctUpDown_CurrentStake = Parameters.Back_PctUpDown_DefaultStake;
                    Parameters.Stake = Parameters.Back_PctUpDown_CurrentStake;
                }
                else
                {
                    Parameters.Lay_PctUpDown_CurrentStake = Parameters.Lay_PctUpDown_CurrentStake + (Parameters.Lay_PctUpDown_DefaultStake * (Parameters.Lay_PctUpDown_OnWin / 100));
                    dMinimumStake = Parameters.Lay_PctUpDown_BelowDefault ? 0.01 : Parameters.Lay_PctUpDown_DefaultStake;
                    if (Parameters.Lay_PctUpDown_CurrentStake < dMinimumStake) Parameters.Lay_PctUpDown_CurrentStake = Parameters.Lay_PctUpDown_DefaultStake;
                    Parameters.Stake = Parameters.Lay_PctUpDown_CurrentStake;
                }
                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }

            return;
        }

        /// <summary>
        /// Rolls winnings into the next stake. A loss drops back to the default stake and zeroes
        /// the roll count and running stake. A win adds the profit to the running stake, or to the
        /// default if the running stake is zero. It adds the default again if StakePerRace is set
        /// and counts a roll. Example with default 2, no StakePerRace and MaxRolls 1: a win of 3
        /// gives stake 5 and count 1. A second win of 7.5 gives 12.5 and count 2, which exceeds
        /// MaxRolls, so the stake resets to 2.
        /// </summary>
        private void CalculateRollingStake(double profit)
        {
            ResetRecoveryCounts();

            if (profit <= -0.005)
            {
                if (Parameters.BetType == 0)
                {
                    Parameters.Stake = Parameters.Back_Rolling_DefaultStake;
                    Parameters.Back_Rolling_RollCount = 0;
                    Parameters.Back_Rolling_CurrentStake = 0;
                }
                else
                {
                    Parameters.Stake = Parameters.Lay_Rolling_DefaultStake;
                    Parameters.Lay_Rolling_RollCount = 0;
                    Parameters.Lay_Rolling_CurrentStake = 0;
                }

                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }
            else if (profit >= 0.005)
            {
                if (Parameters.BetType == 0)
                {
                    // A running stake below one penny means the roll was just reset by a loss. In
                    // that case the profit is added to the default stake instead.
                    Parameters.Back_Rolling_CurrentStake = (Parameters.Back_Rolling_CurrentStake < 0.01) ? Parameters.Back_Rolling_DefaultStake + profit : Parameters.Back_Rolling_CurrentStake + profit;
                    Parameters.Back_Rolling_RollCount += 1;
                    if (Parameters.Back_Rolling_StakePerRace) Parameters.Back_Rolling_CurrentStake += Parameters.Back_Rolling_DefaultStake;
                    // A MaxStake below 0.01 disables the stake cap, leaving only the roll limit.
                    // After a cap reset the running stake is the default, not 0, so the next win
                    // still builds from the default.
                    if (Parameters.Back_Rolling_RollCount > Parameters.Back_Rolling_MaxRolls || 
                        (Parameters.Back_Rolling_MaxStake >= 0.01 && Parameters.Back_Rolling_CurrentStake > Parameters.Back_Rolling_MaxStake))
                    {
                        Parameters.Back_Rolling_CurrentStake = Parameters.Back_Rolling_DefaultStake;
                        Parameters.Back_Rolling_RollCount = 0;
                    }
                    Parameters.Stake = Parameters.Back_Rolling_CurrentStake;
                }
                else
                {
                    Parameters.Lay_Rolling_CurrentStake = (Parameters.Lay_Rolling_CurrentStake < 0.01) ? Parameters.Lay_Rolling_DefaultStake + profit : Parameters.Lay_Rolling_CurrentStake + profit;
                    Parameters.Lay_Rolling_RollCount += 1;
                    if (Parameters.Lay_Rolling_StakePerRace) Parameters.Lay_Rolling_CurrentStake += Parameters.Lay_Rolling_DefaultStake;
                    if (Parameters.Lay_Rolling_RollCount > Parameters.Lay_Rolling_MaxRolls || 
                        (Parameters.Lay_Rolling_MaxStake >= 0.01 && Parameters.Lay_Rolling_CurrentStake > Parameters.Lay_Rolling_MaxStake))
                    {
                        Parameters.Lay_Rolling_CurrentStake = Parameters.Lay_Rolling_DefaultStake;
                        Parameters.Lay_Rolling_RollCount = 0;
                    }
                    Parameters.Stake = Parameters.Lay_Rolling_CurrentStake;
                }

                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }
        }

        /// <summary>
        /// Crosses off the first and last items of a split sequence and rejoins the rest with '|'.
        /// Example: items 1,2,3,4 give "2|3", and 1,2,3 give "2". Two items or fewer leave nothing,
        /// so the empty string is returned to mark the sequence as finished.
        /// </summary>
        private string RecreateLabouchereSequence(string[] items)
        {
            string sSeq = string.Empty;
            int i;

            if (items.Length <= 2) return sSeq;

            sSeq = items[1];
            for (i = 2; i < items.Length - 1; i++)
            {
                sSeq += string.Format("|{0}", items[i]);
            }

            return sSeq;
        }

        /// <summary>
        /// Reads or updates a pipe-delimited Labouchere sequence and returns the next multiplier,
        /// the sum of the first and last items. Action 0 only reads it. Action 1 crosses off both
        /// ends. Action -1 appends the current sum, then reads the sum of the new ends. The updated
        /// string is passed back through sSequence. Example from "1|2|3": action 0 returns 4.
        /// Action 1 leaves "2" and returns 2, or 0 when bNoSingleSeq is set. Action -1 gives
        /// "1|2|3|4" and returns 5. Any other action returns 0 and leaves the string alone. Every
        /// item must parse as an integer, or Convert.ToInt32 throws.
        /// </summary>
        private int GetLabouchereMultiplier(ref string sSequence, int nAction, bool bNoSingleSeq)
        {
            int nNext = 0;

            // Get the current sequence
            string[] arrSeq = sSequence.Trim().Split('|');

            switch (nAction)
            {
                // Initial position
                case 0:
                    if (arrSeq.Length > 1)
                    {
                        // Determine the next amount
                        nNext = Convert.ToInt32(arrSeq[0]) + Convert.ToInt32(arrSeq[arrSeq.Length - 1]);
                    }
                    else
                    {
                        if (!bNoSingleSeq) nNext = Convert.ToInt32(arrSeq[0]);
                    }
                    break;

                // Progression
                case 1:
                    // Need to re-create sequence and find the next amount
                    sSequence = RecreateLabouchereSequence(arrSeq);
                    // Once every item is crossed off, the string stays empty and 0 is returned.
                    // The caller treats 0 as the signal to start a new sequence.
                    if (sSequence != string.Empty)
                    {
                        arrSeq = sSequence.Trim().Split('|');
                        if (arrSeq.Length > 1)
                        {
                            // Determine the next amount
                            nNext = Convert.ToInt32(arrSeq[0]) + Convert.ToInt32(arrSeq[arrSeq.Length - 1]);
                        }
                        else
                        {
                            if (!bNoSingleSeq) nNext = Convert.ToInt32(arrSeq[0]);
                        }
                    }
                    break;

                // Regression
                case -1:
                    // Determine the next amount
                    if (arrSeq.Length > 1)
                    {
                        nNext = Convert.ToInt32(arrSeq[0]) + Convert.ToInt32(arrSeq[arrSeq.Length - 1]);
                    }
                    else
                    {
                        nNext = Convert.ToInt32(arrSeq[0]);
                    }

                    // Add this value to the current sequence
                    sSequence = sSequence + string.Format("|{0}", nNext);

                    // Now get the amount again
                    arrSeq = sSequence.Trim().Split('|');
                    if (arrSeq.Length > 1)
                    {
                        // Determine the next amount
                        nNext = Convert.ToInt32(arrSeq[0]) + Convert.ToInt32(arrSeq[arrSeq.Length - 1]);
                    }
                    else
                    {
                        // There's only one item in the current sequence, so either skip this state or use it
                        if (!bNoSingleSeq)
                            nNext = Convert.ToInt32(arrSeq[0]);
                        else
                            nNext = 0;
                    }
                    break;
            }

            return nNext;
        }

        /// <summary>
        /// Chooses between a fixed stake and one sized from a liability, depending on which side of
        /// Lay_Mixed_Cutoff the odds fall. Lay_Mixed_Reverse swaps which side gets which. Sizing
        /// from odds needs real odds and no dutching: a liability of 10 at odds 5 gives 10 / 4 =
        /// 2.50. Otherwise Stake holds the liability figure itself, and bReturnLiability is set to
        /// true so the result is known to be a liability rather than a stake.
        /// </summary>
        private void CalculateLayMixedStake(double odds, bool dutch, int nUseOdds, bool bUseProjBSP, out bool bReturnLiability)
        {
            bReturnLiability = false;

            ResetRecoveryCounts();

            if (Parameters.Lay_Mixed_Reverse)
            {
                if (odds < Parameters.Lay_Mixed_Cutoff)
                {
                    // Constant liability
                    Parameters.Stake = Parameters.Lay_Mixed_Stake;
                }
                else
                {
                    // This test is true whenever nUseOdds is non-zero, or when it is zero and
                    // projected BSP is in use.
                    if ((nUseOdds == 0 && bUseProjBSP) || nUseOdds != 0)
                    {
                        // Constant win
                        if (!dutch)
                        { 
                            Parameters.Stake = Math.Round(Parameters.Lay_Mixed_Liability / (odds - 1d), 2, MidpointRounding.ToEven);
                        }
                        else
                        {
                            Parameters.Stake = Parameters.Lay_Mixed_Liability;
                            bReturnLiability = true;
                        }
                    }
                    else
                    {
                        Parameters.Stake = Parameters.Lay_Mixed_Liability;
                        bReturnLiability = true;
                    }
                }
            }
            else
            {
                if (odds >= Parameters.Lay_Mixed_Cutoff)
                {
                    // Constant liability
                    Parameters.Stake = Parameters.Lay_Mixed_Stake;
                }
                else
                {
                    if ((nUseOdds == 0 && bUseProjBSP) || nUseOdds != 0)
                    {
                        // Constant win
                        if (!dutch)
                        { 
                            Parameters.Stake = Math.Round(Parameters.Lay_Mixed_Liability / (odds - 1d), 2, MidpointRounding.ToEven);
                        }
                        else
                        {
                            Parameters.Stake = Parameters.Lay_Mixed_Liability;
                            bReturnLiability = true;
                        }
                    }
                    else
                    {
                        Parameters.Stake = Parameters.Lay_Mixed_Liability;
                        bReturnLiability = true;
                    }
                }
            }

            Parameters.AdjStake = Parameters.Stake;
            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");

            return;
        }

        /// <summary>
        /// Steps the Labouchere sequence after each settled bet and stakes DefaultStake times the
        /// returned multiplier. Normally a loss appends (action -1) and a win crosses off (action
        /// 1); Reverse swaps the two. Example with base "1|2|3" and default 2: a loss gives
        /// "1|2|3|4", multiplier 5, stake 10. A win gives "2|3", stake 10. Another win empties it,
        /// so the base is reloaded with multiplier 4 and stake 8. Profits inside the dead zone
        /// leave everything unchanged.
        /// </summary>
        private void CalculateLabouchereStake(double profit)
        {
            string sSequence;

            ResetRecoveryCounts();

            if (profit <= -0.005)
            {
                if (Parameters.BetType == 0)
                {
                    sSequence = Parameters.Back_Labouchere_CurrentSeq;

                    if (!Parameters.Back_Labouchere_Reverse)
                        Parameters.Back_Labouchere_Multiplier = GetLabouchereMultiplier(ref sSequence, -1, Parameters.Back_Labouchere_NoSingleSeq);
                    else
                        Parameters.Back_Labouchere_Multiplier = GetLabouchereMultiplier(ref sSequence, 1, Parameters.Back_Labouchere_NoSingleSeq);
                    
                    // The sequence string altered by the ref call is saved before the restart
                    // check, so the empty or grown sequence persists even when a restart then
                    // replaces it.
                    Parameters.Back_Labouchere_CurrentSeq = sSequence;

                    // If current sequence is empty then start a new one but skip the betting state
                    if (Parameters.Back_Labouchere_Multiplier == 0 || Parameters.Back_Labouchere_MaxUnits > 0 && Parameters.Back_Labouchere_Multiplier > Parameters.Back_Labouchere_MaxUnits)
                    {
                        // A restart happens when the sequence is exhausted or, when MaxUnits is
                        // above 0, when the multiplier exceeds it. With MaxUnits 6, a multiplier
                        // of 7 restarts from the base sequence. If the base is a single item and
                        // NoSingleSeq is set, the fresh multiplier and stake are 0.
                        Parameters.Back_Labouchere_CurrentSeq = Parameters.Back_Labouchere_Sequence;

                        // Get the multiplier and reset the current sequence
                        sSequence = Parameters.Back_Labouchere_CurrentSeq;
                        Parameters.Back_Labouchere_Multiplier = GetLabouchereMultiplier(ref sSequence, 0, Parameters.Back_Labouchere_NoSingleSeq); 
                        Parameters.Back_Labouchere_CurrentSeq = sSequence;

                        Parameters.Stake = Parameters.Back_Labouchere_DefaultStake * Parameters.Back_Labouchere_Multiplier;
                        Parameters.AdjStake = Parameters.Stake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                        return;
                    }

                    Parameters.Stake = Parameters.Back_Labouchere_DefaultStake * Parameters.Back_Labouchere_Multiplier;
                }
                else
                {
                    sSequence = Parameters.Lay_Labouchere_CurrentSeq;

                    if (!Parameters.Lay_Labouchere_Reverse)
                        Parameters.Lay_Labouchere_Multiplier = GetLabouchereMultiplier(ref sSequence, -1, Parameters.Lay_Labouchere_NoSingleSeq);
                    else
                        Parameters.Lay_Labouchere_Multiplier = GetLabouchereMultiplier(ref sSequence, 1, Parameters.Lay_Labouchere_NoSingleSeq);

                    Parameters.Lay_Labouchere_CurrentSeq = sSequence;

                    // If current sequence is empty then start a new one but skip next state
                    if (Parameters.Lay_Labouchere_Multiplier == 0 || Parameters.Lay_Labouchere_MaxUnits > 0 && Parameters.Lay_Labouchere_Multiplier > Parameters.Lay_Labouchere_MaxUnits)
                    {
                        // Same restart as the back branch, using the lay base sequence, MaxUnits
                        // and NoSingleSeq.
                        Parameters.Lay_Labouchere_CurrentSeq = Parameters.Lay_Labouchere_Sequence;

                        // Get the multiplier and reset the current sequence
                        sSequence = Parameters.Lay_Labouchere_CurrentSeq;
                        Parameters.Lay_Labouchere_Multiplier = GetLabouchereMultiplier(ref sSequence, 0, Parameters.Lay_Labouchere_NoSingleSeq);
                        Parameters.Lay_Labouchere_CurrentSeq = sSequence;

                        Parameters.Stake = Parameters.Lay_Labouchere_DefaultStake * Parameters.Lay_Labouchere_Multiplier;
                        Parameters.AdjStake = Parameters.Stake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                        return;
                    }

                    Parameters.Stake = Parameters.Lay_Labouchere_DefaultStake * Parameters.Lay_Labouchere_Multiplier;
                }

                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }
            else if (profit >= 0.005)
            {
                if (Parameters.BetType == 0)
                {
                    sSequence = Parameters.Back_Labouchere_CurrentSeq;

                    if (!Parameters.Back_Labouchere_Reverse)
                        Parameters.Back_Labouchere_Multiplier = GetLabouchereMultiplier(ref sSequence, 1, Parameters.Back_Labouchere_NoSingleSeq);
                    else
                        Parameters.Back_Labouchere_Multiplier = GetLabouchereMultiplier(ref sSequence, -1, Parameters.Back_Labouchere_NoSingleSeq);
                    
                    Parameters.Back_Labouchere_CurrentSeq = sSequence;

                    // If sequence is empty start a new one
                    if (Parameters.Back_Labouchere_Multiplier == 0)
                    {
                        // After a win only an exhausted sequence restarts. MaxUnits is not checked
                        // on this path.
                        Parameters.Back_Labouchere_CurrentSeq = Parameters.Back_Labouchere_Sequence;

                        // Get the next multiplier and reset the current sequence
                        sSequence = Parameters.Back_Labouchere_CurrentSeq;
                        Parameters.Back_Labouchere_Multiplier = GetLabouchereMultiplier(ref sSequence, 0, Parameters.Back_Labouchere_NoSingleSeq);
                        Parameters.Back_Labouchere_CurrentSeq = sSequence;

                        Parameters.Stake = Parameters.Back_Labouchere_DefaultStake * Parameters.Back_Labouchere_Multiplier;
                        Parameters.AdjStake = Parameters.Stake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                        return;
                    }
             
                    Parameters.Stake = Parameters.Back_Labouchere_DefaultStake * Parameters.Back_Labouchere_Multiplier;
                }
                else
                {
                    sSequence = Parameters.Lay_Labouchere_CurrentSeq;

                    if (!Parameters.Lay_Labouchere_Reverse)
                        Parameters.Lay_Labouchere_Multiplier = GetLabouchereMultiplier(ref sSequence, 1, Parameters.Lay_Labouchere_NoSingleSeq);
                    else
                        Parameters.Lay_Labouchere_Multiplier = GetLabouchereMultiplier(ref sSequence, -1, Parameters.Lay_Labouchere_NoSingleSeq);

                    Parameters.Lay_Labouchere_CurrentSeq = sSequence;

                    // If sequence is empty start a new one
                    if (Parameters.Lay_Labouchere_Multiplier == 0)
                    {
                        Parameters.Lay_Labouchere_CurrentSeq = Parameters.Lay_Labouchere_Sequence;

                        // Get the next multiplier and reset the current sequence
                        sSequence = Parameters.Lay_Labouchere_CurrentSeq;
                        Parameters.Lay_Labouchere_Multiplier = GetLabouchereMultiplier(ref sSequence, 0, Parameters.Lay_Labouchere_NoSingleSeq);
                        Parameters.Lay_Labouchere_CurrentSeq = sSequence;

                        Parameters.Stake = Parameters.Lay_Labouchere_DefaultStake * Parameters.Lay_Labouchere_Multiplier;
                        Parameters.AdjStake = Parameters.Stake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                        return;
                    }

                    Parameters.Stake = Parameters.Lay_Labouchere_DefaultStake * Parameters.Lay_Labouchere_Multiplier;
                }

                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }

            return;
        }

        /// <summary>
        /// Keeps the lay target losses as positive amounts sorted ascending, so the first item is
        /// the smallest and the last the largest. A win with fewer than three losses clears the
        /// list. Otherwise it removes the largest and the smallest. Example: losses 2, 5, 9 become
        /// 5 after a win. Profits in the dead zone, and wins with no list yet, change nothing.
        /// </summary>
        private void AdjustLayTarget(double profit)
        {
            // Adjust the sequence
            if (profit <= -0.005)
            {
                if (Parameters.Lay_Target_Losses == null)
                {
                    Parameters.Lay_Target_Losses = new List<double>();
                }

                Parameters.Lay_Target_Losses.Add(-1 * profit);
                Parameters.Lay_Target_Losses.Sort();
            }
            else if (profit >= 0.005)
            {
                // Nothing in sequence so nothing to do
                if (Parameters.Lay_Target_Losses == null) return;

                if (Parameters.Lay_Target_Losses.Count < 3)
                {
                    // Start a new sequence
                    Parameters.Lay_Target_Losses.Clear();
                }
                else
                {
                    Parameters.Lay_Target_Losses.RemoveAt(Parameters.Lay_Target_Losses.Count - 1);
                    Parameters.Lay_Target_Losses.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Stakes a base amount plus the amount needed to cover outstanding losses, never less than
        /// the initial amount. With no losses outstanding, it recalculates InitialAmt and CycleAmt
        /// as percentages of the virtual bank or the account balance and uses InitialAmt. During a
        /// loss cycle it reuses the saved CycleAmt. Example with bank 1000, Initial 2 and Cycle 1:
        /// amounts are 20 and 10. Losses 5 and 9 give an extra of 14. Grossed up at a 0.05
        /// commission rate that is 14.74, so the stake is 24.74, which is above the floor of 20.
        /// </summary>
        private double CalculateLayTargetStake(int country, int nRaceNo, double odds)
        {
            double dAmount, dCurrVal;

            if (Parameters.Lay_Target_Losses == null || Parameters.Lay_Target_Losses.Count == 0)
            {
                if (Parameters.UseVirtualBank)
                {
                    Parameters.Lay_Target_InitialAmt = Math.Round(Parameters.CurrentBank * (Parameters.Lay_Target_Initial / 100), 2, MidpointRounding.ToEven);
                    Parameters.Lay_Target_CycleAmt = Math.Round(Parameters.CurrentBank * (Parameters.Lay_Target_Cycle / 100), 2, MidpointRounding.ToEven);
                }
                else
                {
                    Parameters.Lay_Target_InitialAmt = Math.Round(GlobalModule.balance * (Parameters.Lay_Target_Initial / 100), 2, MidpointRounding.ToEven);
                    Parameters.Lay_Target_CycleAmt = Math.Round(GlobalModule.balance * (Parameters.Lay_Target_Cycle / 100), 2, MidpointRounding.ToEven);
                }
                dAmount = Parameters.Lay_Target_InitialAmt;
                dCurrVal = Parameters.Lay_Target_InitialAmt;
            }
            else
            {
                dAmount = Parameters.Lay_Target_CycleAmt;
                dCurrVal = Parameters.Lay_Target_InitialAmt;
            }

            double dExtra = GetLayTargetAmount();

            // When Commission is false, the loss amount is divided by one minus the rate, so the
            // amount left after that rate is taken still equals the losses.
            if (!Parameters.Commission)
            {
                double dCommRate = Utils.GetCommissionRate(nRaceNo);
                dExtra = dExtra / (1.00 - dCommRate);
            }

            dAmount += dExtra;
            if (dAmount < dCurrVal) dAmount = dCurrVal;

            Parameters.Stake = Math.Round(dAmount, 2);
            Parameters.AdjStake = Parameters.Stake;

            return Parameters.AdjStake;
        }

        /// <summary>
        /// Returns the sum of the smallest and largest outstanding losses, or the single loss if
        /// only one exists. This relies on AdjustLayTarget keeping the list sorted. An absent or
        /// empty list contributes 0.
        /// </summary>
        private double GetLayTargetAmount()
        {
            if (Parameters.Lay_Target_Losses == null || Parameters.Lay_Target_Losses.Count == 0) return 0;
            if (Parameters.Lay_Target_Losses.Count == 1) return Parameters.Lay_Target_Losses[0];
            if (Parameters.Lay_Target_Losses.Count == 2) return Parameters.Lay_Target_Losses[0] + Parameters.Lay_Target_Losses[1];
            return Parameters.Lay_Target_Losses[0] + Parameters.Lay_Target_Losses[Parameters.Lay_Target_Losses.Count - 1];
        }

        /// <summary>
        /// Tracks a running strike rate over all settled bets and multiplies the stake when the
        /// rate falls too low. A win is any profit above 0, with no dead zone, and the counters are
        /// shared by back and lay. Example: 2 wins in 10 races is 20.00 percent. With StartAfter 10
        /// and StrikeRate 25, the stake becomes the base stake times the multiplier. Until
        /// StartAfter races have run, the base stake is used.
        /// </summary>
        private double CalculateSingleStrikeStake(double profit)
        {
            double dStakeAdj, dCalcPct;

            Parameters.SingleStrike_TotalRaces += 1;
            if (profit > 0) Parameters.SingleStrike_WinCount += 1;
            // TotalRaces is incremented first, so the division is never by zero as long as the
            // counter starts at zero or above. The casts keep the division from truncating to an
            // integer.
            dCalcPct = Math.Round(((double)Parameters.SingleStrike_WinCount / (double)Parameters.SingleStrike_TotalRaces) * 100, 2);

            if (Parameters.BetType == 0)
            {
                dStakeAdj = Parameters.Back_SingleStrike_Stake;
                if (Parameters.SingleStrike_TotalRaces >= Parameters.Back_SingleStrike_StartAfter && dCalcPct < Parameters.Back_SingleStrike_StrikeRate)
                    dStakeAdj = Parameters.Back_SingleStrike_Stake * Parameters.Back_SingleStrike_Multiplier;
            }
            else
            {
                dStakeAdj = Parameters.Lay_SingleStrike_Stake;
                if (Parameters.SingleStrike_TotalRaces >= Parameters.Lay_SingleStrike_StartAfter && dCalcPct < Parameters.Lay_SingleStrike_StrikeRate)
                    dStakeAdj = Parameters.Lay_SingleStrike_Stake * Parameters.Lay_SingleStrike_Multiplier;
            }

            Parameters.Stake = Math.Round(dStakeAdj, 2);
            Parameters.AdjStake = Parameters.Stake;
            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");

            return Parameters.AdjStake;
        }

        /// <summary>
        /// Adds DefaultStake minus the profit to a running debt on every call, then raises the
        /// stake one default unit at a time until the debt is cleared. Example with default 1: a
        /// loss of 1 makes the debt 2 and the stake 2. A loss of 2 makes the debt 5 and the stake
        /// 3. A win of 6 brings the debt to 0, so the stake returns to 1. The debt is not clamped,
        /// so a surplus below zero carries into later calls.
        /// </summary>
        private double CalculateOnePointStake(double profit)
        {
            if (Parameters.BetType == 0)
            {
                Parameters.Back_OnePoint_Debt = Parameters.Back_OnePoint_Debt + Parameters.Back_OnePoint_DefaultStake - profit;
                if (Parameters.Back_OnePoint_Debt < 0.01)
                {
                    Parameters.Back_OnePoint_CurrentStake = Parameters.Back_OnePoint_DefaultStake;
                }
                else
                {
                    Parameters.Back_OnePoint_CurrentStake = Parameters.Back_OnePoint_CurrentStake + Parameters.Back_OnePoint_DefaultStake;
                    // The stake is capped at the debt plus one default unit, so a single win at
                    // that stake can clear the debt without staking more than needed.
                    if (Parameters.Back_OnePoint_CurrentStake > (Parameters.Back_OnePoint_Debt + Parameters.Back_OnePoint_DefaultStake))
                        Parameters.Back_OnePoint_CurrentStake = Parameters.Back_OnePoint_Debt + Parameters.Back_OnePoint_DefaultStake;
                }
                Parameters.Stake = Math.Round(Parameters.Back_OnePoint_CurrentStake, 2);
            }
            else
            {
                Parameters.Lay_OnePoint_Debt = Parameters.Lay_OnePoint_Debt + Parameters.Lay_OnePoint_DefaultStake - profit;
                if (Parameters.Lay_OnePoint_Debt < 0.01)
                {
                    Parameters.Lay_OnePoint_CurrentStake = Parameters.Lay_OnePoint_DefaultStake;
                }
                else
                {
                    Parameters.Lay_OnePoint_CurrentStake = Parameters.Lay_OnePoint_CurrentStake + Parameters.Lay_OnePoint_DefaultStake;
                    if (Parameters.Lay_OnePoint_CurrentStake > (Parameters.Lay_OnePoint_Debt + Parameters.Lay_OnePoint_DefaultStake))
                        Parameters.Lay_OnePoint_CurrentStake = Parameters.Lay_OnePoint_Debt + Parameters.Lay_OnePoint_DefaultStake;
                }
                Parameters.Stake = Math.Round(Parameters.Lay_OnePoint_CurrentStake, 2);
            }

            Parameters.AdjStake = Parameters.Stake;
            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");

            return Parameters.AdjStake;
        }
    }
    #endregion
}

/*
 * Recalculates the next stake for recovery staking schemes after a race has settled, and provides
 * a few race lookups and sequence helpers. The lay variants take the last race's profit or loss,
 * can gross it up for commission, and add the loss to a running Parameters.RecoveryAmount. That
 * amount is spread evenly over the bets or races left in the recovery window, and the next stake
 * is set from the result. Back variants instead reduce the outstanding amount by the previous
 * bet's target plus any shortfall, then set only a per-bet target. Every calculation reads and
 * writes the shared Parameters object, so each one must run exactly once per settled race, and in
 * race order. When the window runs out or the loss has been more than recovered, the recovery
 * state is reset; the XYZ variants also move through a multiplier sequence by calling
 * GetXYZSeqIndex.
 */
using System;
using DevExpress.XtraEditors;
using MIVEFEN.Data;
using MIVEFEN.Utils;
using PelmeLin;
using TelteDex;

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        /// <summary>
        /// Lay percentage recovery without dutching, where the window is measured in bets
        /// (RecoveryBets) rather than races. Steps: advance the counters, reset if the bet window
        /// is used up, optionally gross up the profit for commission, optionally take off the
        /// per-race profit aim, add the loss to RecoveryAmount, reset if it has gone negative, and
        /// otherwise set Stake to the amount still owed divided by the bets left.
        /// </summary>
        private void CalcLayPctRecoveryNoDutch(double profit, int nRaceNo, int nNumBets, double dDiscount, double shortfall)
        {
            // Both counters are advanced before any test, so the bets of the race just settled
            // count toward the window limit checked next.
            Parameters.RecoveryRace += 1;
            Parameters.RecoveryBets += nNumBets;
            // The window closes as soon as RecoveryBets reaches RecoverOver (>=, not >). For
            // example, with RecoverOver 10 and 4 bets per race, the counter runs 4, 8, 12, and the
            // third race triggers the reset. Because of this early return, RecoverOver -
            // RecoveryBets is always at least 1 when the target is divided later.
            double dCommission;

            // See if it's time to start again
            if (Parameters.RecoveryBets >= Parameters.Lay_PctRecovery_RecoverOver)
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, "Recovery race limit exceeded - Recovery reset");
                }
                // A reset drops the stake back to the scheme's default and clears the recovery
                // stake, target and last-win fields, so the next race starts a fresh cycle.
                Parameters.Stake = Parameters.Lay_PctRecovery_DefaultStake;
                Parameters.AdjStake = Parameters.Lay_PctRecovery_DefaultStake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                Parameters.RecoveryBets = -1;
                ResetRecoveryCounts();
                Parameters.Lay_PctRecovery_RecoveryStake = 0;
                Parameters.PctRecoveryTargetThisBet = 0;
                Parameters.PctRecoveryLastWin = 0;
                return;
            }

            if (!Parameters.Commission)
            {
                // The commission rate is a percentage, and the discount percentage reduces it
                // before it becomes a fraction. For example, a rate of 5 with a discount of 20
                // gives 5 * 0.8 / 100 = 0.04. This block runs only when Parameters.Commission is
                // false.
                dCommission = (Convert.ToDouble(GlobalModule.TodaysBetfairRaces[nRaceNo].Commission) * ((100 - dDiscount) / 100)) / 100;
                // Dividing by (1 - commission) grosses the profit or loss up to its pre-commission
                // size. With the 0.04 rate, 9.60 becomes 10.00 and -4.80 becomes -5.00.
                // AwayFromZero rounding keeps a .5 cent rounding up in size for both signs.
                profit = Math.Round(profit / (1 - dCommission), 2, MidpointRounding.AwayFromZero);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"Profit/Loss adjusted for commission: {profit:F2}");
                }
            }

            // From the second race of a cycle onward, when RecoverAim is set, the default stake
            // per bet is charged against the profit. A race that only made its normal profit
            // therefore leaves RecoveryAmount unchanged instead of reducing it. For example,
            // profit 6 with default stake 2 and 3 bets gives an adjusted profit of 0.
            if (Parameters.RecoveryRace > 1)
            {
                if (Parameters.Lay_PctRecovery_RecoverAim)
                {
                    profit = profit - (Parameters.Lay_PctRecovery_DefaultStake * nNumBets);
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, $"Profit/Loss adjusted for profit per race: {profit:F2}");
                    }
                }
            }

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"Recovery Amount was: {Parameters.RecoveryAmount:F2}");
            }
            // The profit is negated before it is added, so a loss of -8 raises the amount owed by
            // 8 and a profit of 5 lowers it by 5.
            Parameters.RecoveryAmount += -1 * profit;
            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"Recovery Amount adjusted for profit on prev race: {Parameters.RecoveryAmount:F2}");
            }

            // A negative amount means more was won back than was owed. The cycle resets in the
            // same way as the window-limit case above.
            if (Parameters.RecoveryAmount < 0)
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, "Recovery Amount is negative (loss over-recovered). Recovery reset");
                }
                Parameters.Stake = Parameters.Lay_PctRecovery_DefaultStake;
                Parameters.AdjStake = Parameters.Lay_PctRecovery_DefaultStake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                Parameters.RecoveryBets = -1;
                ResetRecoveryCounts();
                Parameters.Lay_PctRecovery_RecoveryStake = 0;
                Parameters.PctRecoveryTargetThisBet = 0;
                Parameters.PctRecoveryLastWin = 0;
                return;
            }

            // The remaining debt is spread evenly over the bets left in the window. For example,
            // RecoveryAmount 30 with RecoverOver 10 and RecoveryBets 4 gives 30 / 6 = 5.00.
            // Banker's rounding (ToEven) is used here, unlike the AwayFromZero rounding used for
            // the commission adjustment.
            Parameters.PctRecoveryTargetThisBet = Math.Round(Parameters.RecoveryAmount / (Parameters.Lay_PctRecovery_RecoverOver - Parameters.RecoveryBets), 2, MidpointRounding.ToEven);

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"Recovery Target for this bet: {Parameters.PctRecoveryTargetThisBet:F2} [RO:{Parameters.Lay_PctRecovery_RecoverOver}, RB:{Parameters.RecoveryBets}]");
            }
            Parameters.Lay_PctRecovery_RecoveryStake = Parameters.PctRecoveryTargetThisBet;
            // With RecoverAim set, the stake is the recovery share plus the default stake, so each
            // bet also tries to earn the normal per-race amount. Without it, the stake is only the
            // recovery share.
            if (Parameters.Lay_PctRecovery_RecoverAim)
            {
                Parameters.Stake = Parameters.Lay_PctRecovery_RecoveryStake + Parameters.Lay_PctRecovery_DefaultStake;
                Parameters.AdjStake = Parameters.Stake;
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"Calculated Stake adjusted for profit per race: {Parameters.Stake:F2}");
                }
            }
            else
            {
                Parameters.Stake = Parameters.Lay_PctRecovery_RecoveryStake;
                Parameters.AdjStake = Parameters.Stake;
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"Calculated Stake: {Parameters.Stake:F2}");
                }
            }
            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
        }

        /// <summary>
        /// Same flow as CalcLayPctRecoveryNoDutch, using the RecoveryXYZ settings. The difference
        /// is what happens when a cycle ends. Instead of reverting to a fixed default stake, the
        /// sequence index is moved with GetXYZSeqIndex, and the stake becomes the default stake
        /// times the multiplier at the new index. Lay_RecoveryXYZ_Multipliers must therefore have
        /// an element at every index GetXYZSeqIndex can return, which is 0 to SeqLength - 1.
        /// </summary>
        private void CalcLayRecoveryXYZNoDutch(double profit, int nRaceNo, int nNumBets, double dDiscount, double shortfall)
        {
            Parameters.RecoveryRace += 1;
            Parameters.RecoveryBets += nNumBets;
            double dCommission;
            // See if it's time to start again
            if (Parameters.RecoveryBets >= Parameters.Lay_RecoveryXYZ_RecoverOver)
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, "Recovery race limit exceeded - Cycle completed");
                }
                Parameters.RecoveryBets = -1;
                ResetRecoveryCounts();
                Parameters.Lay_RecoveryXYZ_RecoveryStake = 0;
                Parameters.RecoveryXYZTargetThisBet = 0;
                Parameters.RecoveryXYZLastWin = 0;
                // Reaching the bet limit without recovering counts as a lost cycle, so the index
                // moves by the code held in OnCycleLoss. The updated index is written back first,
                // because the stake on the next line reads the multiplier through it.
                Parameters.Lay_RecoveryXYZ_SeqIndex = GetXYZSeqIndex(Parameters.Lay_RecoveryXYZ_SeqIndex, Parameters.Lay_RecoveryXYZ_OnCycleLoss, Parameters.Lay_RecoveryXYZ_AtTop, Parameters.Lay_RecoveryXYZ_SeqLength);
                // For example, a default stake of 2 and a multiplier of 1.5 at the new index gives
                // a stake of 3.00.
                Parameters.Stake = Parameters.Lay_RecoveryXYZ_DefaultStake * Convert.ToDouble(Parameters.Lay_RecoveryXYZ_Multipliers[Parameters.Lay_RecoveryXYZ_SeqIndex]);
                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                return;
            }

            if (!Parameters.Commission)
            {
                dCommission = (Convert.ToDouble(GlobalModule.TodaysBetfairRaces[nRaceNo].Commission) * ((100 - dDiscount) / 100)) / 100;
                profit = Math.Round(profit / (1 - dCommission), 2, MidpointRounding.AwayFromZero);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"Profit/Loss adjusted for commission: {profit:F2}");
                }
            }

            if (Parameters.RecoveryRace > 1)
            {
                if (Parameters.Lay_RecoveryXYZ_RecoverAim)
                {
                    // As in the percentage variant, the per-race profit aim is deducted once for
                    // each bet placed in the race.
                    profit = profit - (Parameters.Lay_RecoveryXYZ_DefaultStake * nNumBets);
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, $"Profit/Loss adjusted for profit per race: {profit:F2}");
                    }
                }
            }

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"Recovery Amount was: {Parameters.RecoveryAmount:F2}");
            }
            Parameters.RecoveryAmount += -1 * profit;
            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"Recovery Amount adjusted for profit on prev race: {Parameters.RecoveryAmount:F2}");
            }

            if (Parameters.RecoveryAmount < 0)
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, "Recovery Amount is negative (loss over-recovered). Recovery reset");
                }
                // An over-recovered loss ends the cycle as a success. The index moves by the
                // OnRecovery code instead of the OnCycleLoss code, so the two outcomes can step
                // the sequence in different directions.
                Parameters.RecoveryBets = -1;
                ResetRecoveryCounts();
                Parameters.Lay_RecoveryXYZ_RecoveryStake = 0;
                Parameters.RecoveryXYZTargetThisBet = 0;
                Parameters.RecoveryXYZLastWin = 0;
                Parameters.Lay_RecoveryXYZ_SeqIndex = GetXYZSeqIndex(Parameters.Lay_RecoveryXYZ_SeqIndex, Parameters.Lay_RecoveryXYZ_OnRecovery, Parameters.Lay_RecoveryXYZ_AtTop, Parameters.Lay_RecoveryXYZ_SeqLength);
                Parameters.Stake = Parameters.Lay_RecoveryXYZ_DefaultStake * Convert.ToDouble(Parameters.Lay_RecoveryXYZ_Multipliers[Parameters.Lay_RecoveryXYZ_SeqIndex]);
                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                return;
            }
            // The divisor is at least 1 here, because the bet-limit check above has already
            // returned whenever RecoveryBets >= RecoverOver.
            Parameters.RecoveryXYZTargetThisBet = Math.Round(Parameters.RecoveryAmount / (Parameters.Lay_RecoveryXYZ_RecoverOver - Parameters.RecoveryBets), 2, MidpointRounding.ToEven);

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"Recovery Target for this bet: {Parameters.RecoveryXYZTargetThisBet:F2} [RO:{Parameters.Lay_RecoveryXYZ_RecoverOver}, RB:{Parameters.RecoveryBets}]");
            }
            Parameters.Lay_RecoveryXYZ_RecoveryStake = Parameters.RecoveryXYZTargetThisBet;
            if (Parameters.Lay_RecoveryXYZ_RecoverAim)
            {
                // While a cycle is under way, the stake is taken from the recovery target and is
                // not multiplied by the sequence. The multiplier only sets the stake right after a
                // reset.
                Parameters.Stake = Parameters.Lay_RecoveryXYZ_RecoveryStake + Parameters.Lay_RecoveryXYZ_DefaultStake;
                Parameters.AdjStake = Parameters.Stake;
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"Calculated Stake adjusted for profit per race: {Parameters.Stake:F2}");
                }
            }
            else
            {
                Parameters.Stake = Parameters.Lay_RecoveryXYZ_RecoveryStake;
                Parameters.AdjStake = Parameters.Stake;
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"Calculated Stake: {Parameters.Stake:F2}");
                }
            }
            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
        }

        /// <summary>
        /// Dutched lay percentage recovery. The window is counted in races (RecoveryRace), because
        /// one dutched race holds several bets. The per-race profit aim is deducted once per race
        /// rather than once per bet. The first race of a cycle also uses RecoveryAttempt to pick
        /// which setting controls that deduction.
        /// </summary>
        private void CalcLayPctRecoveryDutch(double profit, int nRaceNo, int nNumBets, double dDiscount, double shortfall)
        {
            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"Profit/Loss from last race: {profit:F2}");
            }
            Parameters.RecoveryRace += 1;
            Parameters.RecoveryBets += nNumBets;
            double dCommission;

            // See if it's time to start again
            if (Parameters.RecoveryRace > Parameters.Lay_PctRecovery_RecoverOver)
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, "Recovery race limit exceeded - Recovery reset");
                }
                Parameters.Stake = Parameters.Lay_PctRecovery_DefaultStake;
                Parameters.AdjStake = Parameters.Lay_PctRecovery_DefaultStake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                Parameters.RecoveryBets = -1;
                ResetRecoveryCounts();
                Parameters.Lay_PctRecovery_RecoveryStake = 0;
                Parameters.PctRecoveryTargetThisBet = 0;
                Parameters.PctRecoveryLastWin = 0;
                return;
            }

            if (!Parameters.Commission)
            {
                dCommission = (Convert.ToDouble(GlobalModule.TodaysBetfairRaces[nRaceNo].Commission) * ((100 - dDiscount) / 100)) / 100;
                profit = Math.Round(profit / (1 - dCommission), 2, MidpointRounding.AwayFromZero);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"Profit/Loss adjusted for commission: {profit:F2}");
                }
            }

            if (Parameters.RecoveryRace > 1)
            {
                if (Parameters.Lay_PctRecovery_RecoverAim)
                {
                    // Deducted once whatever nNumBets is, since all the bets in a dutched race
                    // together aim for one race's profit.
                    profit -= Parameters.Lay_PctRecovery_DefaultStake;
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, $"Profit/Loss adjusted for profit per race: {profit:F2}");
                    }
                }
            }
            else
            {
                // On the first race of a cycle, a RecoveryAttempt of 1 uses the RecoverInitial
                // setting, a RecoveryAttempt above 1 uses RecoverAim, and a value of 0 or less
                // leaves the profit unadjusted.
                if (Parameters.RecoveryAttempt == 1)
                {
                    if (Parameters.Lay_PctRecovery_RecoverInitial)
                    {
                        profit -= Parameters.Lay_PctRecovery_DefaultStake;
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, $"Profit/Loss adjusted for initial profit: {profit:F2}");
                        }
                    }
                }
                else if (Parameters.RecoveryAttempt > 1)
                {
                    if (Parameters.Lay_PctRecovery_RecoverAim)
                    {
                        profit -= Parameters.Lay_PctRecovery_DefaultStake;
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, $"Profit/Loss adjusted for profit per race: {profit:F2}");
                        }
                    }
                }
            }

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"Recovery Amount was: {Parameters.RecoveryAmount:F2}");
            }
            Parameters.RecoveryAmount += -1 * profit;
            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"Recovery Amount adjusted for {Parameters.Lay_PctRecovery_PctToRecover}% recovery: {Parameters.RecoveryAmount:F2}");
            }

            // Same reset as the window limit: default stake restored and the recovery fields
            // cleared.
            if (Parameters.RecoveryAmount < 0)
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, "Recovery Amount is negative (loss over-recovered). Recovery reset");
                }
                Parameters.Stake = Parameters.Lay_PctRecovery_DefaultStake;
                Parameters.AdjStake = Parameters.Lay_PctRecovery_DefaultStake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                Parameters.RecoveryBets = -1;
                ResetRecoveryCounts();
                Parameters.Lay_PctRecovery_RecoveryStake = 0;
                Parameters.PctRecoveryTargetThisBet = 0;
                Parameters.PctRecoveryLastWin = 0;
                return;
            }
            // The remaining debt is split over the races left, counting the current one. For
            // example, RecoverOver 5 and RecoveryRace 3 give 5 - 3 + 1 = 3 races, so an amount of
            // 12 becomes a target of 4.00. The race check above keeps the divisor at 1 or more.
            Parameters.PctRecoveryTargetThisBet = Math.Round(Parameters.RecoveryAmount / (Parameters.Lay_PctRecovery_RecoverOver - Parameters.RecoveryRace + 1), 2, MidpointRounding.ToEven);

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"Recovery Target for this bet: {Parameters.PctRecoveryTargetThisBet:F2} [RO:{Parameters.Lay_PctRecovery_RecoverOver}, RR:{Parameters.RecoveryRace}]");
            }
            Parameters.Lay_PctRecovery_RecoveryStake = Parameters.PctRecoveryTargetThisBet;
            // Stake is the recovery share, plus the default stake when RecoverAim is set.
            if (Parameters.Lay_PctRecovery_RecoverAim)
            {
                Parameters.Stake = Parameters.Lay_PctRecovery_RecoveryStake + Parameters.Lay_PctRecovery_DefaultStake;
                Parameters.AdjStake = Parameters.Stake;
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"Calculated Stake adjusted for profit per race: {Parameters.Stake:F2}");
                }
            }
            else
            {
                Parameters.Stake = Parameters.Lay_PctRecovery_RecoveryStake;
                Parameters.AdjStake = Parameters.Stake;
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"Calculated Stake: {Parameters.Stake:F2}");
                }
            }
            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
        }

        /// <summary>
        /// Dutched form of the XYZ lay recovery. The window is counted in races, and the per-race
        /// aim is deducted once per race as in CalcLayPctRecoveryDutch. When a cycle ends, the
        /// stake comes from the multiplier sequence.
        /// </summary>
        private void CalcLayRecoveryXYZDutch(double profit, int nRaceNo, int nNumBets, double dDiscount, double shortfall)
        {
            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"Profit/Loss from last race: {profit:F2}");
            }
            Parameters.RecoveryRace += 1;
            Parameters.RecoveryBets += nNumBets;
            double dCommission;
            // See if it's time to start again
            if (Parameters.RecoveryRace > Parameters.Lay_RecoveryXYZ_RecoverOver)
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, "Recovery race limit exceeded - Cycle completed");
                }
                Parameters.RecoveryBets = -1;
                ResetRecoveryCounts();
                Parameters.Lay_RecoveryXYZ_RecoveryStake = 0;
                Parameters.RecoveryXYZTargetThisBet = 0;
                Parameters.RecoveryXYZLastWin = 0;
                Parameters.Lay_RecoveryXYZ_SeqIndex = GetXYZSeqIndex(Parameters.Lay_RecoveryXYZ_SeqIndex, Parameters.Lay_RecoveryXYZ_OnCycleLoss, Parameters.Lay_RecoveryXYZ_AtTop, Parameters.Lay_RecoveryXYZ_SeqLength);
                Parameters.Stake = Parameters.Lay_RecoveryXYZ_DefaultStake * Convert.ToDouble(Parameters.Lay_RecoveryXYZ_Multipliers[Parameters.Lay_RecoveryXYZ_SeqIndex]);
                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                return;
            }

            if (!Parameters.Commission)
            {
                dCommission = (Convert.ToDouble(GlobalModule.TodaysBetfairRaces[nRaceNo].Commission) * ((100 - dDiscount) / 100)) / 100;
                profit = Math.Round(profit / (1 - dCommission), 2, MidpointRounding.AwayFromZero);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"Profit/Loss adjusted for commission: {profit:F2}");
                }
            }

            if (Parameters.RecoveryRace > 1)
            {
                if (Parameters.Lay_RecoveryXYZ_RecoverAim)
                {
                    profit -= Parameters.Lay_RecoveryXYZ_DefaultStake;
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, $"Profit/Loss adjusted for profit per race: {profit:F2}");
                    }
                }
            }
            else
            {
                // The first-race deduction follows the same RecoveryAttempt rules as the dutched
                // percentage variant, but reads the RecoveryXYZ settings.
                if (Parameters.RecoveryAttempt == 1)
                {
                    if (Parameters.Lay_RecoveryXYZ_RecoverInitial)
                    {
                        profit -= Parameters.Lay_RecoveryXYZ_DefaultStake;
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, $"Profit/Loss adjusted for initial profit: {profit:F2}");
                        }
                    }
                }
                else if (Parameters.RecoveryAttempt > 1)
                {
                    if (Parameters.Lay_RecoveryXYZ_RecoverAim)
                    {
                        profit -= Parameters.Lay_RecoveryXYZ_DefaultStake;
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, $"Profit/Loss adjusted for profit per race: {profit:F2}");
                        }
                    }
                }
            }
            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"Recovery Amount was: {Parameters.RecoveryAmount:F2}");
            }
            Parameters.RecoveryAmount += -1 * profit;
            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"Recovery Amount adjusted for {Parameters.Lay_RecoveryXYZ_PctToRecover}% recovery: {Parameters.RecoveryAmount:F2}");
            }
            // An over-recovered loss completes the cycle. The sequence advances by the OnRecovery
            // code and the stake is re-based on the new multiplier.
            if (Parameters.RecoveryAmount < 0)
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, "Recovery Amount is negative (loss over-recovered). Cycle completed");
                }
                Parameters.RecoveryBets = -1;
                ResetRecoveryCounts();
                Parameters.Lay_RecoveryXYZ_RecoveryStake = 0;
                Parameters.RecoveryXYZTargetThisBet = 0;
                Parameters.RecoveryXYZLastWin = 0;
                Parameters.Lay_RecoveryXYZ_SeqIndex = GetXYZSeqIndex(Parameters.Lay_RecoveryXYZ_SeqIndex, Parameters.Lay_RecoveryXYZ_OnRecovery, Parameters.Lay_RecoveryXYZ_AtTop, Parameters.Lay_RecoveryXYZ_SeqLength);
                Parameters.Stake = Parameters.Lay_RecoveryXYZ_DefaultStake * Convert.ToDouble(Parameters.Lay_RecoveryXYZ_Multipliers[Parameters.Lay_RecoveryXYZ_SeqIndex]);
                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                return;
            }
            // The target is the debt divided by the races left, including this one. For example,
            // RecoverOver 4 and RecoveryRace 4 leave one race, so the whole amount owed is staked
            // for.
            Parameters.RecoveryXYZTargetThisBet = Math.Round(Parameters.RecoveryAmount / (Parameters.Lay_RecoveryXYZ_RecoverOver - Parameters.RecoveryRace + 1), 2, MidpointRounding.ToEven);

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"Recovery Target for this bet: {Parameters.RecoveryXYZTargetThisBet:F2} [RO:{Parameters.Lay_RecoveryXYZ_RecoverOver}, RR:{Parameters.RecoveryRace}]");
            }
            Parameters.Lay_RecoveryXYZ_RecoveryStake = Parameters.RecoveryXYZTargetThisBet;
            if (Parameters.Lay_RecoveryXYZ_RecoverAim)
            {
                Parameters.Stake = Parameters.Lay_RecoveryXYZ_RecoveryStake + Parameters.Lay_RecoveryXYZ_DefaultStake;
                Parameters.AdjStake = Parameters.Stake;
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"Calculated Stake adjusted for profit per race: {Parameters.Stake:F2}");
                }
            }
            else
            {
                Parameters.Stake = Parameters.Lay_RecoveryXYZ_RecoveryStake;
                Parameters.AdjStake = Parameters.Stake;
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"Calculated Stake: {Parameters.Stake:F2}");
                }
            }
            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
        }

        /// <summary>
        /// Back percentage recovery without dutching. No profit figure is passed in. Instead the
        /// previous bet is assumed to have won its target, less any shortfall, and RecoveryAmount
        /// is reduced by that. The method sets only a target for the next bet and clears Stake and
        /// AdjStake. What is then shown is left to DisplayNextStake.
        /// </summary>
        private void CalcBackPctRecoveryNoDutch(int nRaceNo, int nNumBets, double dDiscount, double shortfall)
        {
            Parameters.RecoveryRace += 1;
            Parameters.RecoveryBets += nNumBets;
            double dCommission;

            // See if it's time to start again
            if (Parameters.RecoveryBets >= Parameters.Back_PctRecovery_RecoverOver)
            {
                Parameters.RecoveryBets = -1;
                ResetRecoveryCounts();
                Parameters.Back_PctRecovery_RecoveryStake = 0;
                Parameters.PctRecoveryTargetThisBet = 0;
                Parameters.PctRecoveryLastWin = 0;
                // Back resets return to Parameters.DefaultStake, not to a scheme-specific default.
                Parameters.Stake = Parameters.DefaultStake;
                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                return;
            }

            // The last target plus the shortfall is taken off the amount owed. For example, an
            // amount of 20, a previous target of 5 and a shortfall of 1 leave 14.
            Parameters.RecoveryAmount += -1 * (Parameters.PctRecoveryTargetThisBet + shortfall);
            if (Parameters.RecoveryAmount < 0)
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, "Recovery Amount is negative (loss over-recovered). Recovery reset");
                }
                Parameters.Stake = Parameters.DefaultStake;
                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                Parameters.RecoveryBets = -1;
                ResetRecoveryCounts();
                Parameters.Back_PctRecovery_RecoveryStake = 0;
                Parameters.PctRecoveryTargetThisBet = 0;
                Parameters.PctRecoveryLastWin = 0;
                return;
            }

            // A copy is made so that the commission gross-up changes only the profit to aim for,
            // while RecoveryAmount keeps the net debt.
            double fProfitRequired = Parameters.RecoveryAmount;

            if (!Parameters.Commission)
            {
                dCommission = (Convert.ToDouble(GlobalModule.TodaysBetfairRaces[nRaceNo].Commission) * ((100 - dDiscount) / 100)) / 100;
                // With a 0.04 commission fraction, an amount of 14 needs 14 / 0.96 = 14.583…,
                // which rounds to 14.58 (AwayFromZero, to 2 places) before commission.
                fProfitRequired = Math.Round(fProfitRequired / (1 - dCommission), 2, MidpointRounding.AwayFromZero);
            }

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"{nRaceNo}: Target:{Parameters.PctRecoveryTargetThisBet} Amount:{Parameters.RecoveryAmount} Stake={fProfitRequired}");
            }

            // The grossed-up amount is spread evenly over the bets left. For example, 14.58 with
            // RecoverOver 10 and RecoveryBets 7 gives 14.58 / 3 = 4.86.
            Parameters.PctRecoveryTargetThisBet = Math.Round(fProfitRequired / (Parameters.Back_PctRecovery_RecoverOver - Parameters.RecoveryBets), 2, MidpointRounding.ToEven);

            Parameters.Back_PctRecovery_RecoveryStake = Parameters.PctRecoveryTargetThisBet;
            // Zeroing the stakes leaves the target as the only recovery input. It is stored in
            // both PctRecoveryTargetThisBet and Back_PctRecovery_RecoveryStake, and its next use
            // is the subtraction at the start of the next call.
            Parameters.Stake = 0;
            Parameters.AdjStake = 0;

            DisplayNextStake();
        }

        /// <summary>
        /// Dutched back percentage recovery. It matches CalcBackPctRecoveryNoDutch except that the
        /// window is counted in races with &gt;, and the target is divided by the races left
        /// including the current one.
        /// </summary>
        private void CalcBackPctRecoveryDutch(int nRaceNo, int nNumBets, double dDiscount, double shortfall)
        {
            Parameters.RecoveryRace += 1;
            Parameters.RecoveryBets += nNumBets;
            double dCommission;

            // See if it's time to start again
            if (Parameters.RecoveryRace > Parameters.Back_PctRecovery_RecoverOver)
            {
                Parameters.RecoveryBets = -1;
                ResetRecoveryCounts();
                Parameters.Back_PctRecovery_RecoveryStake = 0;
                Parameters.PctRecoveryTargetThisBet = 0;
                Parameters.PctRecoveryLastWin = 0;
                Parameters.Stake = Parameters.DefaultStake;
                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                return;
            }

            Parameters.RecoveryAmount += -1 * (Parameters.PctRecoveryTargetThisBet + shortfall);
            if (Parameters.RecoveryAmount < 0)
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, "Recovery Amount is negative (loss over-recovered). Recovery reset");
                }
                Parameters.Stake = Parameters.DefaultStake;
                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                Parameters.RecoveryBets = -1;
                ResetRecoveryCounts();
                Parameters.Back_PctRecovery_RecoveryStake = 0;
                Parameters.PctRecoveryTargetThisBet = 0;
                Parameters.PctRecoveryLastWin = 0;
                return;
            }

            double fProfitRequired = Parameters.RecoveryAmount;

            if (!Parameters.Commission)
            {
                dCommission = (Convert.ToDouble(GlobalModule.TodaysBetfairRaces[nRaceNo].Commission) * ((100 - dDiscount) / 100)) / 100;
                fProfitRequired = Math.Round(fProfitRequired / (1 - dCommission), 2, MidpointRounding.AwayFromZero);
            }

            // For example, an amount of 9 with RecoverOver 3 and RecoveryRace 2 gives 9 / (3 - 2 +
            // 1) = 4.50.
            Parameters.PctRecoveryTargetThisBet = Math.Round(fProfitRequired / (Parameters.Back_PctRecovery_RecoverOver - Parameters.RecoveryRace + 1), 2, MidpointRounding.ToEven);

            Parameters.Back_PctRecovery_RecoveryStake = Parameters.PctRecoveryTargetThisBet;
            Parameters.Stake = 0;
            Parameters.AdjStake = 0;

            DisplayNextStake();
        }

        /// <summary>
        /// Reports whether a back profit fell short of its target by more than a tolerance that
        /// depends on the size of the target. The profit is first grossed up for commission when
        /// bAddCommission is false, so that it can be compared with a pre-commission target. A
        /// profit at or above the target gives a shortfall of zero or less, which is never outside
        /// the tolerance.
        /// </summary>
        private bool IsOutsideRecoveryTolerance(double profit, double target, bool bAddCommission, double dCommissionRate, double dDiscount)
        {
            bool bIsOutside = false;
            double dCommission;

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, $"IsOutsideRecoveryTolerance : profit={profit}, target={target}");
            }
            if (!bAddCommission)
            {
                // The same commission formula as the staking methods, but using the rate passed in
                // instead of a race lookup.
                dCommission = (Convert.ToDouble(dCommissionRate) * ((100 - dDiscount) / 100)) / 100;
                profit = Math.Round(profit / (1 - dCommission), 2, MidpointRounding.AwayFromZero);
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, $"IsOutsideRecoveryTolerance : Adjusted profit={profit}, target={target}");
                }
            }

            // The tolerance bands are tested from the largest target down: above 2 uses
            // RecoveryTolerance3, above 1 up to 2 uses RecoveryTolerance2, above 0.2 up to 1 uses
            // RecoveryTolerance1, and 0.2 or less uses RecoveryTolerance. For example, a target of
            // 1.50 with a profit of 1.20 is a shortfall of 0.30, which is checked against
            // RecoveryTolerance2.
            if (target > 2)
            {
                if (target - profit > GlobalModule.RecoveryTolerance3)
                {
                    bIsOutside = true;
                }
            }
            else if (target > 1)
            {
                if (target - profit > GlobalModule.RecoveryTolerance2)
                {
                    {
                        bIsOutside = true;
                    }
                }
            }
            else if (target > 0.2)
            {
                if (target - profit > GlobalModule.RecoveryTolerance1)
                {
                    bIsOutside = true;
                }
            }
            else if (target - profit > GlobalModule.RecoveryTolerance)
            {
                bIsOutside = true;
            }

            return bIsOutside;
        }

        /// <summary>
        /// A race number with no entry in Races is reported as done (true), so callers waiting for
        /// completion do not wait on an unknown race.
        /// </summary>
        public bool IsRaceAllDone(int nRace)
        {
            int nEntry = GetRaceIndexByRaceNo(nRace);
            if (nEntry < 0)
            {
                return true;
            }

            return Races[nEntry].AllDone;
        }

        /// <summary>
        /// A race number with no entry in Races is reported as INACTIVE instead of throwing.
        /// </summary>
        public TBEMarketStatus GetRaceStatus(int nRace)
        {
            int nEntry = GetRaceIndexByRaceNo(nRace);
            if (nEntry < 0)
            {
                return TBEMarketStatus.INACTIVE;
            }

            return Races[nEntry].MarketStatus;
        }

        /// <summary>
        /// Fills each entry's Description with the market status and in-play delay taken from
        /// TodaysBetfairRaces. It returns without changes if either collection is null or the
        /// Betfair list is empty.
        /// </summary>
        public void OutputDebugText()
        {
            if (Races == null)
            {
                return;
            }

            if (GlobalModule.TodaysBetfairRaces == null)
            {
                return;
            }

            if (GlobalModule.TodaysBetfairRaces.Count == 0)
            {
                return;
            }

            for (int i = 0; i < Races.Count; i++)
            {
                // TodaysBetfairRaces is indexed by RaceNo, which must be a valid index into that
                // collection for every entry in Races.
                Races[i].Description = $"{GlobalModule.TodaysBetfairRaces[Races[i].RaceNo].MarketStatus:0} ({GlobalModule.TodaysBetfairRaces[Races[i].RaceNo].InPlayDelay:0})";
            }
        }

        /// <summary>
        /// Moves a position in a stake-multiplier sequence. raceResult selects the step: 1, 2, 3, 8
        /// and 9 move up by 1, 2, 3, 4 and 5; 4, 5, 6, 10 and 11 move down by 1, 2, 3, 4 and 5; 7
        /// jumps to 0; any other value leaves the index as it is. The result is then kept within 0
        /// to seqLength - 1, and atTop decides where an overshoot at the top ends up.
        /// </summary>
        private static int GetXYZSeqIndex(int currentIndex, int raceResult, int atTop, int seqLength)
        {
            switch (raceResult)
            {
                case 1:
                    currentIndex += 1;
                    break;
                case 2:
                    currentIndex += 2;
                    break;
                case 3:
                    currentIndex += 3;
                    break;
                case 4:
                    currentIndex -= 1;
                    break;
                case 5:
                    currentIndex -= 2;
                    break;
                case 6:
                    currentIndex -= 3;
                    break;
                case 7:
                    currentIndex = 0;
                    break;
                case 8:
                    currentIndex += 4;
                    break;
                case 9:
                    currentIndex += 5;
                    break;
                case 10:
                    currentIndex -= 4;
                    break;
                case 11:
                    currentIndex -= 5;
                    break;
                default:
                    break;
            }

            // An overshoot is first pinned to the last index, and atTop then picks the landing
            // spot: 0 wraps to the start, 1, 2 and 3 step back by that many, 5 and 6 step back by
            // 4 and 5, and any other value, 4 included, stays on the last index. For example,
            // index 3 with raceResult 2 and seqLength 5 gives 5, which is pinned to 4, and atTop 1
            // makes it 3.
            if (currentIndex >= seqLength)
            {
                currentIndex = seqLength - 1;
                switch (atTop)
                {
                    case 0:
                        currentIndex = 0;
                        break;
                    case 1:
                        currentIndex -= 1;
                        break;
                    case 2:
                        currentIndex -= 2;
                        break;
                    case 3:
                        currentIndex -= 3;
                        break;
                    case 5:
                        currentIndex -= 4;
                        break;
                    case 6:
                        currentIndex -= 5;
                        break;
                    default:
                        break;
                }
            }

            // The floor at 0 applies after the atTop step-back as well, so a short sequence cannot
            // return a negative index. For example, seqLength 2 with atTop 3 gives 1 - 3 = -2,
            // which becomes 0.
            if (currentIndex < 0)
            {
                currentIndex = 0;
            }

            return currentIndex;
        }

        /// <summary>
        /// D'Alembert-style position: a result of -1 moves down one step, 1 moves up one step, and
        /// any other value leaves the index alone. The index never goes below 0, and this method
        /// puts no upper limit on it.
        /// </summary>
        private static int GetDalembertSeqIndex(int currentIndex, int raceResult)
        {
            if (raceResult == -1)
            {
                currentIndex -= 1;
            }
            else if (raceResult == 1)
            {
                currentIndex += 1;
            }

            if (currentIndex < 0)
            {
                currentIndex = 0;
            }

            return currentIndex;
        }
    }
}

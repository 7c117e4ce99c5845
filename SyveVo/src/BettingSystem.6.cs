/*
 * Works out the next bet stake for several staking plans. Each plan reads the last bet's profit or
 * odds plus the bank, and writes its result into the shared Parameters object as Stake, AdjStake
 * (always set equal to Stake here) and the DisplayStake text. The LP28, Platinum and Retirement
 * progressions count a profit at or below -0.005 as a loss and one at or above 0.005 as a win.
 * Profits between those limits leave their state untouched. ResetRecoveryCounts clears the
 * recovery counters these plans share. The Maria, Kelly and percentage plans take their balance
 * from Parameters.CurrentBank when the virtual bank is on, and otherwise from
 * GlobalModule.balance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;

using DevExpress.XtraEditors;


using TBE.Common;
using MIVEFEN.Data;
using MIVEFEN.Utils;

using BitFactory.Logging;

using HtmlAgilityPack;

namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Loss progression on a default stake. Each loss bumps RecoveryRace and RecoveryAttempt,
        /// adds the negative profit to RecoveryAmount, and sets the stake to the default times
        /// GetLP28Seq(RecoveryRace). For example, after the third loss since a reset the stake is
        /// the default times GetLP28Seq(3). A win drops back to the default stake and clears the
        /// counters.
        /// </summary>
        private void CalculateLP28Stake(double profit)
        {
            // A profit within half a cent of zero matches neither branch, so stakes and counters
            // keep their current values.
            if (profit <= -0.005)
            {
                // Last bet was a loss
                Parameters.RecoveryRace += 1;
                Parameters.RecoveryAttempt += 1;
                Parameters.RecoveryAmount += profit;

                // RecoveryAttempt has just been incremented, so this fires on the 28th loss
                // counted since the last reset. The progression is abandoned, the default stake
                // returns, and the next loss starts again from sequence position 1.
                if (Parameters.RecoveryAttempt >= 28)
                {
                    Parameters.Stake = Parameters.Back_LP28_DefaultStake;
                    Parameters.AdjStake = Parameters.Back_LP28_DefaultStake;
                    ResetRecoveryCounts();
                }
                else
                {
                    // RecoveryRace was incremented just above, so the first loss after a reset
                    // reads sequence position 1, not 0.
                    Parameters.Stake = Parameters.Back_LP28_DefaultStake * GetLP28Seq(Parameters.RecoveryRace);
                    Parameters.AdjStake = Parameters.Stake;
                }
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }
            else if (profit >= 0.005)
            {
                // Last bet was a win
                ResetRecoveryCounts();
                Parameters.Stake = Parameters.Back_LP28_DefaultStake;
                Parameters.AdjStake = Parameters.Back_LP28_DefaultStake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }
        }
        /// <summary>
        /// Points plan: the stake is the point count times a per-point stake. A loss adds one
        /// point. A win removes one or two points, depending on the effective odds taken from the
        /// race's market figures. Nothing changes when theRace is null or its MarketPL or
        /// TotalMatchedStake is zero. That check also keeps the win branch from dividing by zero.
        /// The odds argument is overwritten in the win branch before it is read.
        /// </summary>
        private void CalculatePlatinumStake(double profit, double odds, MonitoredRaces theRace)
        {
            // For the time being this plan cannot work if the team is running more than one betfair account. There 
            // is no mechanism to link the stake with the same tupster on another betfair account.

            if (theRace == null || theRace.MarketPL == 0 || theRace.TotalMatchedStake == 0)
            {
                return;
            }

            // Cutoffs outside 1.01 to 1000 are written back into Parameters as 1.68 and 2.0, so
            // the correction persists for later calls.
            if (Parameters.Back_Platinum_LowCutoff < 1.01 || Parameters.Back_Platinum_LowCutoff > 1000)
            {
                Parameters.Back_Platinum_LowCutoff = 1.68;
            }

            if (Parameters.Back_Platinum_HighCutoff < 1.01 || Parameters.Back_Platinum_HighCutoff > 1000)
            {
                Parameters.Back_Platinum_HighCutoff = 2.0;
            }

            if (profit <= -0.005)
            {
                // Last bet was a loss
                Parameters.RecoveryRace += 1;
                // Only RecoveryRace moves on a loss here. RecoveryAttempt and RecoveryAmount are
                // left alone, unlike in the LP28 and Retirement plans.
                Parameters.Back_Platinum_Points += 1;
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("Platinum plan - points increased by 1 - now {0}", Parameters.Back_Platinum_Points));
                }
                // Going past MaxPoints wraps the count back to MinPoints and clears the recovery
                // counters, which caps a losing run at MaxPoints points.
                if (Parameters.Back_Platinum_Points > Parameters.Back_Platinum_MaxPoints)
                {
                    Parameters.Back_Platinum_Points = Parameters.Back_Platinum_MinPoints;
                    ResetRecoveryCounts();

                    // if virtual bank and the point stake is zero then means we are waiting to get to the first bEtID - so do NOT reset - as we will never get there
                    if(Parameters.Back_Platinum_StakeType == 1)
                    {
                        // Stake type 1 rebuilds the per-point stake from the bank. For example,
                        // CurrentBank 500 at BankPct 2 gives a point stake of 10.00, so one point
                        // stakes 10.00. Without the virtual bank, the point stake and the stake
                        // are zeroed and shown as "TBD".
                        if(Parameters.UseVirtualBank)
                        {
                            Parameters.Back_Platinum_Stake = Math.Round(Parameters.CurrentBank * (Parameters.Back_Platinum_BankPct / 100), 2, MidpointRounding.ToEven);
                            Parameters.Stake = Math.Round(Parameters.Back_Platinum_Points * Parameters.Back_Platinum_Stake, 2, MidpointRounding.ToEven);
                            Parameters.AdjStake = Parameters.Stake;
                            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");

                        }
                        else
                        {
                            Parameters.Back_Platinum_Stake = 0;
                            Parameters.Stake = 0;
                            Parameters.AdjStake = Parameters.Stake;
                            Parameters.DisplayStake = "TBD";

                        }
                    }
                    else
                    {
                        // Other stake types keep the configured per-point stake and only multiply
                        // it by the reset point count.
                        Parameters.Stake = Math.Round(Parameters.Back_Platinum_Points * Parameters.Back_Platinum_Stake, 2, MidpointRounding.ToEven);
                        Parameters.AdjStake = Parameters.Stake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    }

                }
                else
                {
                    // Within the range, for example 3 points times a point stake of 5.00 gives a
                    // stake of 15.00.
                    Parameters.Stake = Math.Round(Parameters.Back_Platinum_Points * Parameters.Back_Platinum_Stake, 2, MidpointRounding.ToEven);
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                }
            }
            else if (profit >= 0.005)
            {
                // Last bet was a win
                odds = (theRace.MarketPL / theRace.TotalMatchedStake) + 1;
                // The odds just derived are the return on total matched stake. A MarketPL of 8 on
                // 10 matched gives 8/10 + 1 = 1.80.
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("Platinum plan - effective odds were {0:F2}", odds));
                }
                // With the default cutoffs, effective odds of 2.50 remove 2 points and 1.80
                // removes 1. Odds of 1.50 remove none, yet the stake is still recomputed below.
                if (odds > Parameters.Back_Platinum_HighCutoff)
                {
                    Parameters.Back_Platinum_Points -= 2;
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("Platinum plan - points reduced by 2 - now {0}", Parameters.Back_Platinum_Points));
                    }
                }
                else if (odds >= Parameters.Back_Platinum_LowCutoff)
                {
                    Parameters.Back_Platinum_Points -= 1;
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("Platinum plan - points reduced by 1 - now {0}", Parameters.Back_Platinum_Points));
                    }
                }
                // Dropping below MinPoints clamps the count to MinPoints and clears the counters.
                // The stake is then rebuilt exactly as in the loss-side wrap.
                if (Parameters.Back_Platinum_Points < Parameters.Back_Platinum_MinPoints)
                {
                    Parameters.Back_Platinum_Points = Parameters.Back_Platinum_MinPoints;
                    ResetRecoveryCounts();
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("Platinum plan - points reset to min - now {0}", Parameters.Back_Platinum_Points));
                    }

                    // if virtual bank and the point stake is zero then means we are waiting to get to the first bank high - so do NOT reset - as we will never get there
                    if (Parameters.Back_Platinum_StakeType == 1)
                    {
                        if (Parameters.UseVirtualBank)
                        {
                            Parameters.Back_Platinum_Stake = Math.Round(Parameters.CurrentBank * (Parameters.Back_Platinum_BankPct / 100), 2, MidpointRounding.ToEven);
                            Parameters.Stake = Math.Round(Parameters.Back_Platinum_Points * Parameters.Back_Platinum_Stake, 2, MidpointRounding.ToEven);
                            Parameters.AdjStake = Parameters.Stake;
                            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");

                        }
                        else
                        {
                            Parameters.Back_Platinum_Stake = 0;
                            Parameters.Stake = 0;
                            Parameters.AdjStake = Parameters.Stake;
                            Parameters.DisplayStake = "TBD";

                        }
                    }
                    else
                    {
                        Parameters.Stake = Math.Round(Parameters.Back_Platinum_Points * Parameters.Back_Platinum_Stake, 2, MidpointRounding.ToEven);
                        Parameters.AdjStake = Parameters.Stake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    }

                }
                else
                {
                    // The point count is still in range, so the stake simply follows the current
                    // points times the point stake.
                    Parameters.Stake = Math.Round(Parameters.Back_Platinum_Points * Parameters.Back_Platinum_Stake, 2, MidpointRounding.ToEven);
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                }
            }
        }
        /// <summary>
        /// Recovery plan built on a target amount spread over a divisor. A loss raises
        /// CurrentTarget by the amount lost, adds it to SeqTargets, and stakes CurrentTarget /
        /// CurrentDivisor rounded to two places. For example, with Target 50 and Divisor 5 (stake
        /// 10), a loss of 10 gives CurrentTarget 60, SeqNo 1 and a stake of 12.00. A win lowers
        /// CurrentTarget and either restarts the plan or falls back to an earlier step.
        /// </summary>
        private void CalculateRetirementStake(double profit)
        {
            // Snapshot of the plan state before the update, matched by the NEW snapshot at the end
            // of the method.
            TempLog(string.Format("OLD - CB:{0:F2} D:{1:F2} T:{2:F2} CT:{3:F2} SEQ:{4}", Parameters.CurrentBank, Parameters.Back_Retirement_CurrentDivisor,
                                              Parameters.Back_Retirement_Target, Parameters.Back_Retirement_CurrentTarget, Parameters.Back_Retirement_SeqNo)); // Temp
            TempLog(string.Format("OLD - Sequence is {0}", DumpSequence(Parameters.Back_Retirement_SeqTargets)));

            if (profit <= -0.005)
            {
                // Last bet was a loss
                Parameters.RecoveryRace += 1;
                // These shared counters grow on every loss and are cleared only through
                // ResetRecoveryCounts when the plan restarts.
                Parameters.RecoveryAttempt += 1;
                Parameters.RecoveryAmount += profit;

                // From the loss that brings SeqNo up to Divisor, each further loss adds one to
                // CurrentDivisor, spreading the bigger target over more bets. With Divisor 5, the
                // fifth loss makes SeqNo 5 and the divisor 6.
                Parameters.Back_Retirement_SeqNo += 1;

                // See if we elongate the sequence in accordance with rules
                if (Parameters.Back_Retirement_SeqNo >= Parameters.Back_Retirement_Divisor)
                {
                    Parameters.Back_Retirement_CurrentDivisor += 1;
                }

                

                // Get next target amount
                Parameters.Back_Retirement_CurrentTarget -= profit;

                // Add this amount to our history
                Parameters.Back_Retirement_SeqTargets.Add(Parameters.Back_Retirement_CurrentTarget);

                // Next stake amount
                Parameters.Stake = Math.Round(Parameters.Back_Retirement_CurrentTarget / Parameters.Back_Retirement_CurrentDivisor, 2);
                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }
            else if (profit >= 0.005)
            {
                // Last bet was a win
                Parameters.Back_Retirement_CurrentTarget -= profit;
                // Subtracting the win lowers the target. Once it falls below the base Target the
                // sequence is finished. For example, a current target of 60 and a win of 12 give
                // 48, which is below 50, so the plan restarts.
                if (Parameters.Back_Retirement_CurrentTarget < Parameters.Back_Retirement_Target)
                {
                    // Back to first sequence
                    ResetRecoveryCounts();
                    Parameters.Back_Retirement_SeqTargets.Clear();
                    // With stake type 1 and the virtual bank, the stake is the bank percentage and
                    // the base target is that stake times Divisor. For example, a bank of 1000 at
                    // 1% stakes 10 with a target of 50, and SeqTargets restarts holding only 50.
                    // Without the virtual bank, the stake and targets are zeroed, shown as "TBD",
                    // and the list stays empty.
                    if (Parameters.Back_Retirement_StakeType == 1)
                    {
                        if (Parameters.UseVirtualBank)
                        {
                            Parameters.Stake = Math.Round(Parameters.CurrentBank * (Parameters.Back_Retirement_BankPct / 100), 2, MidpointRounding.ToEven);
                            Parameters.AdjStake = Parameters.Stake;
                            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                            Parameters.Back_Retirement_Target = Math.Round(Parameters.Stake * Parameters.Back_Retirement_Divisor, 2, MidpointRounding.ToEven);
                            Parameters.Back_Retirement_CurrentDivisor = Parameters.Back_Retirement_Divisor;
                            Parameters.Back_Retirement_CurrentTarget = Parameters.Back_Retirement_Target;
                            Parameters.Back_Retirement_SeqTargets.Add(Parameters.Back_Retirement_Target);
                            Parameters.Back_Retirement_SeqNo = 0;
                        }
                        else
                        {
                            Parameters.Stake = 0;
                            Parameters.AdjStake = Parameters.Stake;
                            Parameters.DisplayStake = "TBD";
                            Parameters.Back_Retirement_Target = 0;
                            Parameters.Back_Retirement_CurrentTarget = 0;
                        }

                    }
                    else
                    {
                        // Reset back to first initial point
                        Parameters.Back_Retirement_Target = Parameters.Back_Retirement_Stake * Parameters.Back_Retirement_Divisor;
                        // The base target was just rebuilt from the fixed Back_Retirement_Stake
                        // times Divisor. The current target, the divisor and a one-entry list all
                        // restart from it.
                        Parameters.Back_Retirement_CurrentTarget = Parameters.Back_Retirement_Target;
                        Parameters.Back_Retirement_CurrentDivisor = Parameters.Back_Retirement_Divisor;
                        Parameters.Back_Retirement_SeqTargets.Add(Parameters.Back_Retirement_Target);
                        Parameters.Back_Retirement_SeqNo = 0;
                        Parameters.Stake = Parameters.Back_Retirement_Stake;
                        Parameters.AdjStake = Parameters.Stake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    }
                }
                else
                {
                    // Get next target amount, and stake based on which sequence we've come back to
                    Parameters.Back_Retirement_SeqNo = GetRetirementSeqNo(Parameters.Back_Retirement_SeqTargets, Parameters.Back_Retirement_CurrentTarget);
                    // SeqNo becomes the index of the last step whose target is below
                    // CurrentTarget, and the list is cut after it. For example, with [50, 60, 72]
                    // and a current target of 65 after a win, SeqNo is 1 and the list becomes [50,
                    // 60]. A current target equal to the first entry gives -1, and the list falls
                    // back to [Target].
                    Parameters.Back_Retirement_SeqTargets = TruncateRetirementSequence(Parameters.Back_Retirement_SeqTargets, Parameters.Back_Retirement_SeqNo, Parameters.Back_Retirement_CurrentTarget, Parameters.Back_Retirement_Target);
                    // Up to Divisor steps deep the base divisor applies. Deeper in, the divisor
                    // equals SeqNo. In the example above, 1 <= 5, so the stake is 65 / 5 = 13.00.
                    if (Parameters.Back_Retirement_SeqNo <= Parameters.Back_Retirement_Divisor)
                    {
                        Parameters.Back_Retirement_CurrentDivisor = Parameters.Back_Retirement_Divisor;
                    }
                    else
                    {
                        Parameters.Back_Retirement_CurrentDivisor = Parameters.Back_Retirement_SeqNo;
                    }
                    Parameters.Stake = Math.Round(Parameters.Back_Retirement_CurrentTarget / Parameters.Back_Retirement_CurrentDivisor, 2);
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                }
            }

            // Snapshot after the update, for comparison with the OLD lines logged on entry.
            TempLog(string.Format("NEW - CB:{0:F2} D:{1:F2} T:{2:F2} CT:{3:F2} SEQ:{4}", Parameters.CurrentBank, Parameters.Back_Retirement_CurrentDivisor,
                                              Parameters.Back_Retirement_Target, Parameters.Back_Retirement_CurrentTarget, Parameters.Back_Retirement_SeqNo)); // Temp
            TempLog(string.Format("NEW - Sequence is {0}", DumpSequence(Parameters.Back_Retirement_SeqTargets)));
        }

        private void TempLog(string logLine)
        {
        }

        /// <summary>
        /// Joins the entries into one string with " | " between them and two decimals each, so [50,
        /// 60] becomes "50.00 | 60.00". A null or empty list gives an empty string.
        /// </summary>
        private string DumpSequence(List<double> targetList)
        {
            string retVal = null;

            if (targetList == null || targetList.Count == 0)
            {
                return string.Empty;
            }
            
            for (int i = 0; i < targetList.Count; i++)
            {
                // The first entry is written alone, and every later one is appended after a
                // separator, so the string never starts with " | ".
                retVal = (retVal == null) ? targetList[i].ToString("F2") : string.Format("{0} | {1:F2}", retVal, targetList[i]);
            }
            return retVal;
        }


        /// <summary>
        /// Builds a new list holding entries 0 through seqNo inclusive. seqNo must be below
        /// targetList.Count or the indexer throws. GetRetirementSeqNo never returns more than Count
        /// - 1. A seqNo of -1 copies nothing, and the list is then seeded with baseTarget so it is
        /// never returned empty.
        /// </summary>
        private List<double> TruncateRetirementSequence(List<double> targetList, int seqNo, double currentTarget, double baseTarget)
        {
            List<double> retVal = new List<double>();

            for (int i = 0; i <= seqNo; i++)
            {
                retVal.Add(targetList[i]);
            }

            if (retVal.Count == 0)
            {
                retVal.Add(baseTarget);
            }

            return retVal;
        }

        /// <summary>
        /// Scans the whole list and keeps the last index whose entry is strictly below target, not
        /// the first. It returns -1 when no entry is below, including for an empty list. Losses
        /// append ever larger targets, so this is the deepest step the current target still
        /// exceeds.
        /// </summary>
        private int GetRetirementSeqNo(List<double> targetList, double target)
        {
            int foundSeqNo = -1;

            for (int i = 0; i < targetList.Count; i++)
            {
                if ( target > targetList[i])
                {
                    foundSeqNo = i;
                }
            }

            return foundSeqNo;
        }

        /// <summary>
        /// Returns every shared recovery counter to its starting state: TotalRecoveryRaces to 1 and
        /// the rest to 0. The plans call it whenever a progression restarts. Kelly calls it on
        /// every bet, and the percentage plan calls it whenever ratchet is off.
        /// </summary>
        private void ResetRecoveryCounts()
        {
            Parameters.TotalRecoveryRaces = 1;
            Parameters.RecoveryRace = 0;
            Parameters.RecoveryAttempt = 0;
            Parameters.RecoveryAmount = 0;
            Parameters.PctRecoveryTargetThisBet = 0;
            Parameters.PctRecoveryLastWin = 0;
            Parameters.RecoveryXYZTargetThisBet = 0;
            Parameters.RecoveryXYZLastWin = 0;
            Parameters.SequenceProfit = 0;
            Parameters.SequenceLowPoint = 0;
        }
        /// <summary>
        /// Lay plan with three stake tiers, each a percentage of the balance, picked by odds band.
        /// Tier stakes are set on the first bet of the day, or whenever any tier is zero or
        /// negative. After that they stay fixed unless the balance falls to the BankReset
        /// percentage of BankHigh.
        /// </summary>
        private void CalculateMariaStake(int sport, int country, double odds)
        {
            double balance;
            if (Parameters.UseVirtualBank)
            {
                balance = Parameters.CurrentBank;
            }
            else
            {
                balance = GlobalModule.balance;
            }
            // On the first bet of the day, tiers are recomputed only when the balance is at or
            // above BankHigh, or a tier is missing. A lower balance keeps the earlier tiers. The
            // flag is cleared in both cases.
            if (Parameters.Lay_Maria_FirstBetOfDay || Parameters.Lay_Maria_Stake1 <= 0 || Parameters.Lay_Maria_Stake2 <= 0 || Parameters.Lay_Maria_Stake3 <= 0)
            {
                // Calculate on first bet per session - so use current bank, do not ratchet
                if (balance >= Parameters.Lay_Maria_BankHigh || Parameters.Lay_Maria_Stake1 <= 0 || Parameters.Lay_Maria_Stake2 <= 0 || Parameters.Lay_Maria_Stake3 <= 0)
                {
                    Parameters.Lay_Maria_BankHigh = balance;
                    Parameters.Lay_Maria_Stake1 = Math.Round(balance * (Parameters.Lay_Maria_Bank1 / 100), 2, MidpointRounding.ToEven);
                    Parameters.Lay_Maria_Stake2 = Math.Round(balance * (Parameters.Lay_Maria_Bank2 / 100), 2, MidpointRounding.ToEven);
                    Parameters.Lay_Maria_Stake3 = Math.Round(balance * (Parameters.Lay_Maria_Bank3 / 100), 2, MidpointRounding.ToEven);
                    Parameters.Lay_Maria_FirstBetOfDay = false;
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("Maria staking set. Bank:{0:F2} ({1:F2}) Stakes:{2:F2} {3:F2} {4:F2}",
                                                        balance, Parameters.Lay_Maria_BankHigh, Parameters.Lay_Maria_Stake1, Parameters.Lay_Maria_Stake2, Parameters.Lay_Maria_Stake3));
                    }
                }
                Parameters.Lay_Maria_FirstBetOfDay = false;
            }
            else
            {
                // Later bets reset the tiers downward when the balance sinks to BankReset% of the
                // high. For example, BankHigh 1000 with BankReset 50 gives a limit of 500. A
                // balance of 480 then becomes the new BankHigh, and the tiers are recomputed from
                // 480.
                double halfBank = Math.Round(Parameters.Lay_Maria_BankHigh * (Parameters.Lay_Maria_BankReset / 100), 2, MidpointRounding.AwayFromZero);
                if (balance <= halfBank)
                {
                    Parameters.Lay_Maria_BankHigh = balance;
                    Parameters.Lay_Maria_Stake1 = Math.Round(balance * (Parameters.Lay_Maria_Bank1 / 100), 2, MidpointRounding.ToEven);
                    Parameters.Lay_Maria_Stake2 = Math.Round(balance * (Parameters.Lay_Maria_Bank2 / 100), 2, MidpointRounding.ToEven);
                    Parameters.Lay_Maria_Stake3 = Math.Round(balance * (Parameters.Lay_Maria_Bank3 / 100), 2, MidpointRounding.ToEven);
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("Maria staking reset. Bank:{0:F2} ({1:F2}) Stakes:{2:F2} {3:F2} {4:F2}",
                                                        balance, Parameters.Lay_Maria_BankHigh, Parameters.Lay_Maria_Stake1, Parameters.Lay_Maria_Stake2, Parameters.Lay_Maria_Stake3));
                    }
                }
            }
            // Work out our stake
            if (odds <= Parameters.Lay_Maria_Odds1)
            {
                // Odds up to Odds1 take tier 1. Odds up to Odds2 take tier 2. Anything higher is
                // settled per sport below.
                Parameters.Stake = Parameters.Lay_Maria_Stake1;
                Parameters.AdjStake = Parameters.Stake;
            }
            else if (odds <= Parameters.Lay_Maria_Odds2)
            {
                Parameters.Stake = Parameters.Lay_Maria_Stake2;
                Parameters.AdjStake = Parameters.Stake;
            }
            else
            {
                switch (sport)
                {
                    // For sports 1 and 2, odds above the Criteria maximum assign nothing, so Stake
                    // and AdjStake keep whatever values they already held.
                    case 1:
                        if (odds <= Criteria.Horses.MaxOdds)
                        {
                            Parameters.Stake = Parameters.Lay_Maria_Stake3;
                            Parameters.AdjStake = Parameters.Stake;
                        }
                        break;
                    case 2:
                        if (odds <= Criteria.Dogs.MaxOdds)
                        {
                            Parameters.Stake = Parameters.Lay_Maria_Stake3;
                            Parameters.AdjStake = Parameters.Stake;
                        }
                        break;
                    // Any other sport code stakes zero once the odds exceed Odds2.
                    default:
                        Parameters.Stake = 0;
                        Parameters.AdjStake = 0;
                        break;

                }
            }
            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2"); ;
        }
        /// <summary>
        /// Kelly sizing with b = odds - 1 and p = edge / 100. A back stake is ((b*p - (1-p)) / b) *
        /// bank / divisor. For example, odds 3 and edge 40 give (0.8 - 0.6) / 2 = 0.1, so a bank of
        /// 1000 with divisor 4 stakes 25.00. A lay stake is ((1 - p - p*b) / b) * bank / divisor.
        /// Odds must be above 1 for b to be positive.
        /// </summary>
        private void CalculateKellyStake(int country, double odds, bool dutch)
        {
            // Recovery counters are cleared on every call, so Kelly never carries a progression.
            ResetRecoveryCounts();
            if (Parameters.UseVirtualBank)
            {
                // According to Kelly Formulae
                if (!dutch)
                {
                    if (Parameters.BetType == 0)
                    {
                        double edge = Parameters.Back_Kelly_EdgePct / 100;
                        Parameters.Stake = Math.Round((((odds - 1) * edge - (1 - edge)) / (odds - 1) * Parameters.CurrentBank) / Parameters.Back_Kelly_Divisor, 2, MidpointRounding.ToEven);
                    }
                    else
                    {
                        double edge = Parameters.Lay_Kelly_EdgePct / 100;
                        Parameters.Stake = Math.Round((((1 - edge - edge * (odds - 1)) / (odds - 1)) * Parameters.CurrentBank) / Parameters.Lay_Kelly_Divisor, 2, MidpointRounding.ToEven);
                    }
                    // Results of 0.01 or less, including every negative result where the edge does
                    // not justify a bet, become a zero stake.
                    if (Parameters.Stake <= 0.01)
                    {
                        Parameters.Stake = 0;
                    }
                }
                else
                {
                    // Dutch bets get a fixed 0.01 stake here instead of a Kelly fraction.
                    Parameters.Stake = 0.01;
                }
            }
            else
            {
                if (!dutch)
                {
                    if (Parameters.BetType == 0)
                    {
                        // According to Kelly Formulae
                        double edge = Parameters.Back_Kelly_EdgePct / 100;
                        Parameters.Stake = Math.Round((((odds - 1) * edge - (1 - edge)) / (odds - 1) * GlobalModule.balance) / Parameters.Back_Kelly_Divisor, 2, MidpointRounding.ToEven);
                    }
                    else
                    {
                        // According to Proposal
                        double edge = Parameters.Lay_Kelly_EdgePct / 100;
                        // Lay example: odds 3 and edge 20 give (1 - 0.2 - 0.4) / 2 = 0.2, so a
                        // bank of 1000 with divisor 4 stakes 50.00. At edge 40 the result is
                        // negative and becomes 0.
                        Parameters.Stake = Math.Round((((1 - edge - edge * (odds - 1)) / (odds - 1)) * GlobalModule.balance) / Parameters.Lay_Kelly_Divisor, 2, MidpointRounding.ToEven);
                    }
                    if (Parameters.Stake <= 0.01)
                    {
                        Parameters.Stake = 0;
                    }
                }
                else
                {
                    Parameters.Stake = 0.01;
                }
            }
            Parameters.AdjStake = Parameters.Stake;
            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
        }

        /// <summary>
        /// Stakes a percentage of the balance either as liability or as a flat stake. For example,
        /// a balance of 1000 at 2% gives 20. In liability mode at odds 5 that becomes a stake of 20
        /// / 4 = 5.00. In flat mode the stake is 20.00 and bReturnLiability is set to true. Back
        /// bets read the PctProfit settings and lays the PctLiab settings.
        /// </summary>
        private void CalculatePctLiabilityStake(int country, double odds, bool dutch, int nUseOdds, bool bUseProjBSP, double dOveriddenLiability, out bool bReturnLiability)
        {
            bReturnLiability = false;
            double balance; // Normally Bank
            double pctBank;
            bool ratchet;
            if (Parameters.BetType == 0)
            {
                pctBank = Parameters.Back_PctProfit_BankPct;
                ratchet = Parameters.Back_PctProfit_Ratchet;
            }
            else
            {
                pctBank = Parameters.Lay_PctLiab_BankPct;
                ratchet = Parameters.Lay_PctLiab_Ratchet;
            }
            // With ratchet off, the recovery counters are cleared on every call. With it on, they
            // are left as they are.
            if (!ratchet)
            {
                ResetRecoveryCounts();
            }
            if (Parameters.UseVirtualBank)
            {
                balance = Parameters.CurrentBank;
                if (ratchet)
                {
                    // The ratchet holds a high-water mark. A balance of 1000 under a ratchet of
                    // 1200 is treated as 1200. A balance of 1300 raises the ratchet to 1300. A
                    // ratchet below 0.01 is simply replaced by the balance.
                    if (balance < Parameters.UKRatchetStake && Parameters.UKRatchetStake >= 0.01)
                    {
                        balance = Parameters.UKRatchetStake;
                    }
                    else
                    {
                        Parameters.UKRatchetStake = balance;
                    }
                }
                // Liability mode applies to non-dutch bets when nUseOdds is nonzero, or when it is
                // zero and bUseProjBSP is true. Every other case, including all dutch bets, stakes
                // flat.
                if ((nUseOdds == 0 && bUseProjBSP != false && !dutch) || (nUseOdds != 0 && !dutch))
                {
                    // Stakes and return is liablility - profit is BASE STAKE: for lays.
                    if (dOveriddenLiability >= 0.01)
                    {
                        // An overridden liability of at least 0.01 replaces the bank percentage.
                        // For example, a liability of 30 at odds 4 stakes 10.00.
                        Parameters.Stake = Math.Round(dOveriddenLiability / (odds - 1), 2, MidpointRounding.ToEven);
                    }
                    else
                    {
                        Parameters.Stake = Math.Round((balance * (pctBank / 100)) / (odds - 1), 2, MidpointRounding.ToEven);
                    }
                }
                else
                {
                    // Stakes and returns profit & COUNTRY IS NOT UK -  LAYS ONLY
                    Parameters.Stake = Math.Round((balance * (pctBank / 100)), 2, MidpointRounding.ToEven);
                    bReturnLiability = true;
                }
            }
            else
            {
                balance = GlobalModule.balance;
                if (ratchet)
                {
                    if (balance < Parameters.UKRatchetStake && Parameters.UKRatchetStake >= 0.01)
                    {
                        balance = Parameters.UKRatchetStake;
                    }
                    else
                    {
                        Parameters.UKRatchetStake = balance;
                    }
                }
                // The real-balance path ignores bUseProjBSP and dOveriddenLiability. Only a
                // nonzero nUseOdds on a non-dutch bet selects liability mode.
                if (nUseOdds != 0 && !dutch)
                {
                    // Stakes and return is liablility
                    Parameters.Stake = Math.Round((balance * (pctBank / 100)) / (odds - 1), 2, MidpointRounding.ToEven);
                }
                else
                {
                    // Stakes and returns profit
                    Parameters.Stake = Math.Round((balance * (pctBank / 100)), 2, MidpointRounding.ToEven);
                    bReturnLiability = true;
                }
            }
            // Both paths finish by copying Stake to AdjStake and formatting it to two decimals for
            // display.
            Parameters.AdjStake = Parameters.Stake;
            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
        }
    }
}

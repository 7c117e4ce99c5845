/*
 * Works out the next stake for two loss-recovery staking schemes after each settled race, from
 * that race's profit or loss. Each method first refreshes the base stake, which is either a fixed
 * value or a percentage of the virtual or real balance, with an optional ratchet that stops it
 * from falling. It then sorts the result into one of three cases: a loss, a win that missed its
 * recovery target on the last race of the window (handled as a loss), or a win. A loss restarts
 * the recovery window and adds to RecoveryAmount, which is split over the configured number of
 * races into a per-race target. A win inside a window goes to Dutch or non-Dutch helpers, and the
 * XYZ scheme also ends cycles and steps through a multiplier sequence. All state lives in the
 * shared Parameters object, so each call depends on what the previous call left there, such as
 * RecoveryRace, RecoveryAttempt and the current target.
 */
using System;
using System.Windows.Forms;
using BitFactory.Logging;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using HtmlAgilityPack;
using Ionic.Zip;
using Newtonsoft.Json;
using MIVEFEN.Data;
using PelmeLin;
using TBEInterfaces;
using TelteDex;



namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
          /// <summary>
          /// Sets the next lay stake under the XYZ scheme from the profit of race nRaceNo, which
          /// also indexes GlobalModule.TodaysBetfairRaces. When bDutch is false, the base stake is
          /// counted nNumBets times; when it is true, it is counted once. Every path that acts ends
          /// by writing Stake, AdjStake and DisplayStake. It either resets the cycle and picks the
          /// next sequence multiplier, or it sets a recovery stake.
          /// </summary>
          private void CalculateRecoveryXYZStake(double profit, int nNumBets, int nRaceNo, bool bDutch)
        {
            // Stake type 1 sizes the base stake as a bank percentage. Any other value uses the
            // fixed configured stake.
            if (Parameters.Lay_RecoveryXYZ_StakeType == 1)
            {
                if (Parameters.UseVirtualBank)
                {
                    // Example: CurrentBank 1000 and BankPct 2 give 1000 * 0.02 = 20.00, rounded to
                    // two decimal places.
                    Parameters.DefaultStake = Math.Round(Parameters.CurrentBank * (Parameters.Lay_RecoveryXYZ_BankPct / 100.00), 2);
                }
                else
                {
                    // Same percentage, taken from GlobalModule.balance when the virtual bank is
                    // off.
                    Parameters.DefaultStake = Math.Round(GlobalModule.balance * (Parameters.Lay_RecoveryXYZ_BankPct / 100.00), 2);
                }

                // The ratchet keeps the base stake from falling. UKRatchetStake holds the highest
                // stake reached so far and is raised whenever the new stake matches or beats it.
                // Example: with a ratchet of 25 and a bank stake of 20, the stake stays 25; a bank
                // stake of 30 raises the ratchet to 30. A ratchet below 0.01 counts as unset, so
                // the first computed stake seeds it.
                if (Parameters.Lay_RecoveryXYZ_Ratchet)
                {
                    if (Parameters.DefaultStake < Parameters.UKRatchetStake && Parameters.UKRatchetStake >= 0.01)
                    {
                        Parameters.DefaultStake = Parameters.UKRatchetStake;
                    }
                    else
                    {
                        Parameters.UKRatchetStake = Parameters.DefaultStake;
                    }
                }
                
                
            }
            else
            {
                // Lay_RecoveryXYZ_DefaultStake is written back on every loss below, so this reads
                // the last stored base stake.
                Parameters.DefaultStake = Parameters.Lay_RecoveryXYZ_DefaultStake;
            }

            // Refreshed here even though the branches below usually overwrite it with the recovery
            // or sequence stake.
            Parameters.DisplayStake = Parameters.DefaultStake.ToString("F2");

            // np is the number of races a loss is spread over. RecoveryRace is compared with it to
            // tell whether the recovery window has run out.
            int np = Parameters.Lay_RecoveryXYZ_RecoverOver;

            
            bool outsideTolerance = false;
            bool treatAsLoss = false;
            // Tolerance is only checked on a win. The profit is passed with the target this bet
            // was meant to earn, the global commission flag, the race's own commission and its
            // discount.
            if (profit > 0)
            {
                outsideTolerance = IsOutsideRecoveryTolerance(profit, Parameters.RecoveryXYZTargetThisBet, Parameters.Commission,
                    GlobalModule.TodaysBetfairRaces[nRaceNo].Commission, Utils.GetDiscount(nRaceNo));

                // A win outside tolerance on the last race of a running window is handled as a
                // loss, so its shortfall starts a new recovery. Example: with np 3 and
                // RecoveryRace 3, a profit of 8 against a target of 10 that is outside tolerance
                // sets treatAsLoss.
                if (outsideTolerance && Parameters.RecoveryRace > 0 && Parameters.RecoveryRace >= np)
                {
                    treatAsLoss = true;
                }
            }

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, string.Format("{0}: Profit:{1} IsOutsideRecoveryTolerance={2}  TreatAsLoss={3}",
                    nRaceNo, profit, outsideTolerance, treatAsLoss));
            }

            // Tracks only the running deficit across the cycle, clamped to zero once the sum turns
            // positive. Example: -10 followed by a profit of 15 gives 5, which resets to 0; -10
            // followed by 4 leaves -6.
            Parameters.RecoveryXYZTotalLoss += profit;
            if (Parameters.RecoveryXYZTotalLoss > 0.005) Parameters.RecoveryXYZTotalLoss = 0;

            // Loss path. Anything within 0.005 of zero counts as break-even, so a profit between
            // -0.005 and 0.005 matches neither this branch nor the win branch. Such a profit
            // leaves the recovery state as it was.
            if (profit <= -0.005 || treatAsLoss)
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, string.Format("{0}: Last bet was a loss", nRaceNo));
                }

                // Each loss restarts the window at race 1 and counts a new attempt.
                // TotalRecoveryRaces keeps counting across attempts and is the value stored as the
                // last-win race.
                Parameters.RecoveryRace = 1;
                Parameters.RecoveryBets = 0;
                Parameters.RecoveryAttempt += 1;
                Parameters.TotalRecoveryRaces += 1;

                // Stores the freshly computed base stake so the recovery and sequence stakes
                // below, and later fixed-stake calls, use it.
                Parameters.Lay_RecoveryXYZ_DefaultStake = Parameters.DefaultStake;

                // A limit of 0 disables the cap. Example: with a limit of 3, the cycle is given up
                // as lost once RecoveryAttempt reaches 4.
                if (Parameters.Lay_RecoveryXYZ_RecoveryAttempts > 0 && Parameters.RecoveryAttempt > Parameters.Lay_RecoveryXYZ_RecoveryAttempts)
                {
                    if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: Recovery attempts limit reached ({1} - Limit:{2}) - end of cycle", nRaceNo, Parameters.RecoveryAttempt, Parameters.Lay_RecoveryXYZ_RecoveryAttempts));
                    // RecoveryBets of -1 and the zeroed recovery stake, target and last-win race
                    // mark that no recovery is running, together with ResetRecoveryCounts.
                    Parameters.RecoveryBets = -1;
                    ResetRecoveryCounts();
                    Parameters.Lay_RecoveryXYZ_RecoveryStake = 0;
                    Parameters.RecoveryXYZTargetThisBet = 0;
                    Parameters.RecoveryXYZLastWin = 0;
                 
                    if(Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: Cycle Loss : Current RecoveryXYZSeq = {1}", nRaceNo, Parameters.Lay_RecoveryXYZ_SeqIndex));
                    // GetXYZSeqIndex picks the next sequence position from the current one using
                    // the OnCycleLoss rule, with AtTop and SeqLength passed along.
                    Parameters.Lay_RecoveryXYZ_SeqIndex = GetXYZSeqIndex(Parameters.Lay_RecoveryXYZ_SeqIndex, Parameters.Lay_RecoveryXYZ_OnCycleLoss, Parameters.Lay_RecoveryXYZ_AtTop, Parameters.Lay_RecoveryXYZ_SeqLength);
                    if(Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: Cycle Loss : New RecoveryXYZSeq = {1}", nRaceNo,Parameters.Lay_RecoveryXYZ_SeqIndex));

                    // The next stake is the base stake times the multiplier at the new index.
                    // Example: a base of 5 and a multiplier of 2 give 10. DisplayNextStake is not
                    // called on this early return.
                    Parameters.Stake = Parameters.Lay_RecoveryXYZ_DefaultStake * Convert.ToDouble(Parameters.Lay_RecoveryXYZ_Multipliers[Parameters.Lay_RecoveryXYZ_SeqIndex]);

                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    return;
                }
                
                // The rate is fetched once and serves both to net a short win and to gross up a
                // real loss.
                double rate = Utils.GetCommissionRate(nRaceNo);
                // Only reached for a win handled as a loss. Its shortfall is profit minus target,
                // netted for commission when Commission is off. Example: profit 8, target 10 and
                // rate 0.05 give -2 * 0.95 = -1.90.
                if (profit >= 0.005)
                {
                    profit -= Parameters.RecoveryXYZTargetThisBet;
                    if (!Parameters.Commission)
                    {
                        profit = Math.Round(profit * (1 - rate), 2, MidpointRounding.AwayFromZero);
                    }

                    // Records the running race count at which the last win happened.
                    Parameters.RecoveryXYZLastWin = Parameters.TotalRecoveryRaces;
                }

                // With Commission off, a real loss is divided by (1 - rate), so a later win that
                // pays this amount still covers the loss after commission. Example: -20 at a rate
                // of 0.05 becomes -20 / 0.95 = -21.05.
                if (!Parameters.Commission && !treatAsLoss)
                {
                    profit = Math.Round(profit / (1 - rate), 2, MidpointRounding.AwayFromZero);
                }

                if (Parameters.RecoveryRace > 1)
                {
                    if (Parameters.Lay_RecoveryXYZ_RecoverAim)
                    {
                        if (bDutch)
                        {
                            profit -= Parameters.Lay_RecoveryXYZ_DefaultStake;
                        }
                        else
                        {
                            profit -= Parameters.Lay_RecoveryXYZ_DefaultStake * nNumBets;
                        }
                    }
                }
                else
                {
                    // When the base stake is to be recovered as well, it is added to the deficit
                    // by making profit more negative. It is added once for a Dutch bet and once
                    // per selection otherwise. RecoverInitial governs the first attempt and
                    // RecoverAim later ones. Example: -21.05 with a base of 5 and 2 non-Dutch bets
                    // becomes -31.05.
                    if ((Parameters.RecoveryAttempt == 1) && Parameters.Lay_RecoveryXYZ_RecoverInitial)
                    {
                        if (bDutch)
                        {
                            profit -= Parameters.Lay_RecoveryXYZ_DefaultStake;
                        }
                        else
                        {
                            profit -= Parameters.Lay_RecoveryXYZ_DefaultStake * nNumBets;
                        }
                    }
                    else
                    {
                        if ((Parameters.RecoveryAttempt > 1) && Parameters.Lay_RecoveryXYZ_RecoverAim)
                        {
                            if (bDutch)
                            {
                                profit -= Parameters.Lay_RecoveryXYZ_DefaultStake;
                            }
                            else
                            {
                                profit -= Parameters.Lay_RecoveryXYZ_DefaultStake * nNumBets;
                            }
                        }
                    }
                }

                // A real loss adds its configured percentage to the amount still owed. A win
                // handled as a loss replaces that amount with its own shortfall's percentage.
                // Example: -31.05 at 100% adds 31.05.
                if (!treatAsLoss)
                {
                    Parameters.RecoveryAmount += -1 * profit * (Parameters.Lay_RecoveryXYZ_PctToRecover / 100);
                }
                else
                {
                    Parameters.RecoveryAmount = -1 *profit * (Parameters.Lay_RecoveryXYZ_PctToRecover / 100);
                }

                // The amount is split evenly over np races and rounded to two decimal places with
                // banker's rounding. Example: 31.05 / 3 = 10.35.
                Parameters.RecoveryXYZTargetThisBet = Math.Round(Parameters.RecoveryAmount / Parameters.Lay_RecoveryXYZ_RecoverOver, 2, MidpointRounding.ToEven);
                Parameters.Lay_RecoveryXYZ_RecoveryStake = Parameters.RecoveryXYZTargetThisBet;

                // With RecoverAim on, and not after a short win, the base stake is added on top of
                // the recovery stake. Example: 10.35 + 5 = 15.35; otherwise the stake is 10.35
                // alone.
                if (!treatAsLoss && Parameters.Lay_RecoveryXYZ_RecoverAim)
                {
                    Parameters.Stake = Parameters.Lay_RecoveryXYZ_RecoveryStake + Parameters.Lay_RecoveryXYZ_DefaultStake;
                    Parameters.AdjStake = Parameters.Stake; 
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                }
                else
                {
                    Parameters.Stake = Parameters.Lay_RecoveryXYZ_RecoveryStake;
                    Parameters.AdjStake = Parameters.Stake; 
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                }

                // Reached only on this loss path; the paths in this method that end a cycle do not
                // call it.
                DisplayNextStake();
            }
            else
            {
                // Win path. Profits above 0 but below 0.005 fall through without changing
                // anything.
                if (profit >= 0.005)
                {
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: Last bet was a win", nRaceNo));
                    }

                    // Holds the shortfall of a win that missed its target while the window is
                    // still open, and is passed to the helper. Example: target 10 and profit 8
                    // give 2. It stays 0 when the target was met.
                    double insideTolerance = 0;
                    if (outsideTolerance)
                    {
                        insideTolerance = Parameters.RecoveryXYZTargetThisBet - profit;
                    }
                    
                    // Are we still in recovery???
                    if (Parameters.RecoveryRace > 0)
                    {
                        // The window is not yet used up. The race is counted and the base stake
                        // stored, and the Dutch or non-Dutch helper works out the next stake from
                        // the profit, discount and shortfall.
                        if (Parameters.RecoveryRace < np)
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: Winning race BUT still in recovery!", nRaceNo));
                            }

                            Parameters.TotalRecoveryRaces += 1;
                            Parameters.RecoveryXYZLastWin = Parameters.TotalRecoveryRaces;
                            Parameters.Lay_RecoveryXYZ_DefaultStake = Parameters.DefaultStake;

                            if (bDutch)
                            {
                                CalcLayRecoveryXYZDutch(profit, nRaceNo, nNumBets, Utils.GetDiscount(nRaceNo), insideTolerance);
                            }
                            else
                            {
                                CalcLayRecoveryXYZNoDutch(profit, nRaceNo, nNumBets, Utils.GetDiscount(nRaceNo), insideTolerance);
                            }
                        }
                        else
                        {
                            // End of recovery cycle
                            if (Parameters.LogDebug)
                            {
                                // Window used up with a win: the cycle ends as a successful
                                // recovery.
                                Utils.LogDebug(DebugLog, string.Format("{0}: Current recovery successful - end of cycle [{1},{2}]",
                                    nRaceNo, Parameters.RecoveryAttempt, Parameters.Lay_RecoveryXYZ_RecoveryAttempts));
                            }


                            // Logged only; an open overall deficit does not stop the cycle from
                            // ending.
                            if (Parameters.RecoveryXYZTotalLoss < -.005)
                            {
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: Still in overall loss position ({1:F2})", nRaceNo, Parameters.RecoveryXYZTotalLoss));
                                }
                            }

                            // Same reset as when the attempt limit is reached.
                            Parameters.RecoveryBets = -1;
                            ResetRecoveryCounts();
                            Parameters.Lay_RecoveryXYZ_RecoveryStake = 0;
                            Parameters.RecoveryXYZTargetThisBet = 0;
                            Parameters.RecoveryXYZLastWin = 0;

                            // The sequence step depends on whether the overall deficit is still
                            // open. OnCycleWin applies while RecoveryXYZTotalLoss is below -0.005,
                            // and OnRecovery applies once it is back to zero.
                            if (Parameters.RecoveryXYZTotalLoss < -0.005)
                            {
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: Cycle Win : Current RecoveryXYZSeq = {1}", nRaceNo,Parameters.Lay_RecoveryXYZ_SeqIndex));
                                }

                                Parameters.Lay_RecoveryXYZ_SeqIndex = GetXYZSeqIndex(Parameters.Lay_RecoveryXYZ_SeqIndex, Parameters.Lay_RecoveryXYZ_OnCycleWin, Parameters.Lay_RecoveryXYZ_AtTop, Parameters.Lay_RecoveryXYZ_SeqLength);

                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: Cycle Win : New RecoveryXYZSeq = {1}", nRaceNo,Parameters.Lay_RecoveryXYZ_SeqIndex));
                                }

                            }
                            else
                            {
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: Cycle Recovery : Current RecoveryXYZSeq = {1}", nRaceNo,Parameters.Lay_RecoveryXYZ_SeqIndex));
                                }

                                Parameters.Lay_RecoveryXYZ_SeqIndex = GetXYZSeqIndex(Parameters.Lay_RecoveryXYZ_SeqIndex, Parameters.Lay_RecoveryXYZ_OnRecovery, Parameters.Lay_RecoveryXYZ_AtTop, Parameters.Lay_RecoveryXYZ_SeqLength);

                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: Cycle Recovery : New RecoveryXYZSeq = {1}", nRaceNo, Parameters.Lay_RecoveryXYZ_SeqIndex));
                                }

                            }

                            // The next stake is the stored base stake times the multiplier at the
                            // new index.
                            Parameters.Stake =
                                Parameters.Lay_RecoveryXYZ_DefaultStake *
                                Convert.ToDouble(Parameters.Lay_RecoveryXYZ_Multipliers[Parameters.Lay_RecoveryXYZ_SeqIndex]);
                            Parameters.AdjStake = Parameters.Stake;
                            Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                        }
                    }
                    else
                    {
                        // A win with no recovery running ends the cycle the same way, clearing
                        // state and stepping the sequence.
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: Winning cycle", nRaceNo));
                        }

                        if (Parameters.RecoveryXYZTotalLoss < -.005)
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: Still in overall loss position ({1:F2})", nRaceNo, Parameters.RecoveryXYZTotalLoss));
                            }
                        }

                        Parameters.RecoveryBets = -1;
                        ResetRecoveryCounts();
                        Parameters.Lay_RecoveryXYZ_RecoveryStake = 0;
                        Parameters.RecoveryXYZTargetThisBet = 0;
                        Parameters.RecoveryXYZLastWin = 0;

                        // Same choice as above between OnCycleWin and OnRecovery, driven by the
                        // overall deficit.
                        if (Parameters.RecoveryXYZTotalLoss < -0.005)
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: [Cycle Win] : Current RecoveryXYZSeq = {1}", nRaceNo, Parameters.Lay_RecoveryXYZ_SeqIndex));
                            }

                            Parameters.Lay_RecoveryXYZ_SeqIndex = GetXYZSeqIndex(Parameters.Lay_RecoveryXYZ_SeqIndex, Parameters.Lay_RecoveryXYZ_OnCycleWin, Parameters.Lay_RecoveryXYZ_AtTop, Parameters.Lay_RecoveryXYZ_SeqLength);

                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: [Cycle Win] : New RecoveryXYZSeq = {1}", nRaceNo, Parameters.Lay_RecoveryXYZ_SeqIndex));
                            }
                        }
                        else
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: Cycle Recovery : Current RecoveryXYZSeq = {1}", nRaceNo,Parameters.Lay_RecoveryXYZ_SeqIndex));
                            }

                            Parameters.Lay_RecoveryXYZ_SeqIndex = GetXYZSeqIndex(Parameters.Lay_RecoveryXYZ_SeqIndex, Parameters.Lay_RecoveryXYZ_OnRecovery, Parameters.Lay_RecoveryXYZ_AtTop, Parameters.Lay_RecoveryXYZ_SeqLength);

                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: Cycle Recovery : New RecoveryXYZSeq = {1}", nRaceNo,Parameters.Lay_RecoveryXYZ_SeqIndex));
                            }

                        }

                        // The base stake is scaled by the multiplier at the updated sequence
                        // position.
                        Parameters.Stake =
                            Parameters.Lay_RecoveryXYZ_DefaultStake *
                            Convert.ToDouble(Parameters.Lay_RecoveryXYZ_Multipliers[Parameters.Lay_RecoveryXYZ_SeqIndex]);
                        Parameters.AdjStake = Parameters.Stake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets the next bet under the percentage recovery scheme, for back bets (BetType 0) and
        /// lay bets (any other BetType). On a loss, back recovery produces only a per-race target
        /// and leaves Stake at zero, while lay recovery produces a concrete Stake. Unlike the XYZ
        /// scheme, it keeps no running total loss and uses no multiplier sequence. A win also never
        /// ends the cycle here.
        /// </summary>
        private void CalculatePctRecoveryStake(double profit, int nNumBets, int nRaceNo, bool bDutch)
        {
            // Back bets choose the base stake by stake type: 1 for a bank percentage, 2 for the
            // target profit, and anything else for a fixed stake.
            if (Parameters.BetType == 0)
            {
                if (Parameters.Back_PctRecovery_StakeType == 1)
                {
                    if (Parameters.UseVirtualBank)
                    {
                        Parameters.DefaultStake = Math.Round(Parameters.CurrentBank * (Parameters.Back_PctRecovery_BankPct / 100.00), 2);
                    }
                    else
                    {
                        Parameters.DefaultStake = Math.Round(GlobalModule.balance * (Parameters.Back_PctRecovery_BankPct / 100.00), 2);
                    }

                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: Default Stake:{1}", nRaceNo, Parameters.DefaultStake));
                    }

                    // Same ratchet rule as the XYZ scheme. It shares UKRatchetStake with the lay
                    // branch and the XYZ method, so they all raise one common floor.
                    if (Parameters.Back_PctRecovery_Ratchet)
                    {
                        if (Parameters.DefaultStake < Parameters.UKRatchetStake && Parameters.UKRatchetStake >= 0.01)
                        {
                            Parameters.DefaultStake = Parameters.UKRatchetStake;
                        }
                        else
                        {
                            Parameters.UKRatchetStake = Parameters.DefaultStake;
                        }

                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: Ratcheted Stake:{1}", nRaceNo, Parameters.UKRatchetStake));
                        }
                    }

                    Parameters.DisplayStake = Parameters.DefaultStake.ToString("F2");
                }
                else if (Parameters.Back_PctRecovery_StakeType == 2)
                {
                    // Stake type 2 stores the target profit in DefaultStake, and DisplayStake is
                    // not refreshed on this branch.
                    Parameters.DefaultStake = Parameters.Back_PctRecovery_TargetProfit;
                }
                else
                {
                    Parameters.DefaultStake = Parameters.Back_PctRecovery_DefaultStake;
                    Parameters.DisplayStake = Parameters.DefaultStake.ToString("F2");
                }
            }
            else
            {
                // Lay bets choose between a bank percentage with optional ratchet and a fixed
                // stake; DisplayStake is refreshed for both.
                if (Parameters.Lay_PctRecovery_StakeType == 1)
                {
                    if (Parameters.UseVirtualBank)
                    {
                        Parameters.DefaultStake = Math.Round(Parameters.CurrentBank * (Parameters.Lay_PctRecovery_BankPct / 100.00), 2);
                    }
                    else
                    {
                        Parameters.DefaultStake = Math.Round(GlobalModule.balance * (Parameters.Lay_PctRecovery_BankPct / 100.00), 2);
                    }

                    if (Parameters.Lay_PctRecovery_Ratchet)
                    {
                        if (Parameters.DefaultStake < Parameters.UKRatchetStake && Parameters.UKRatchetStake >= 0.01)
                        {
                            Parameters.DefaultStake = Parameters.UKRatchetStake;
                        }
                        else
                        {
                            Parameters.UKRatchetStake = Parameters.DefaultStake;
                        }
                    }
                }
                else
                {
                    Parameters.DefaultStake = Parameters.Lay_PctRecovery_DefaultStake;
                }
                Parameters.DisplayStake = Parameters.DefaultStake.ToString("F2");
            }


            // The window length comes from the back or lay settings to match the bet type.
            int np = Parameters.BetType == 0 ? Parameters.Back_PctRecovery_RecoverOver : Parameters.Lay_PctRecovery_RecoverOver;

            bool outsideTolerance = false;
            bool treatAsLoss = false;
            if (profit > 0)
            {
                // Same tolerance test as the XYZ scheme, checked against PctRecoveryTargetThisBet.
                outsideTolerance = IsOutsideRecoveryTolerance(profit, Parameters.PctRecoveryTargetThisBet, Parameters.Commission,
                    GlobalModule.TodaysBetfairRaces[nRaceNo].Commission, Utils.GetDiscount(nRaceNo));

                if (outsideTolerance && Parameters.RecoveryRace > 0 && Parameters.RecoveryRace >= np)
                {
                    treatAsLoss = true;
                }
            }

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, string.Format("{0}: Profit:{1} IsOutsideRecoveryTolerance={2}  TreatAsLoss={3}",
                    nRaceNo, profit, outsideTolerance, treatAsLoss));
            }

            // Loss path, including a short win on the last race of the window. Profits within
            // 0.005 of zero reach neither branch.
            if (profit <= -0.005 || treatAsLoss)
            {
                // Restarts the window and counts the attempt, as in the XYZ scheme.
                Parameters.RecoveryRace = 1;
                Parameters.RecoveryBets = 0;
                Parameters.RecoveryAttempt += 1;
                Parameters.TotalRecoveryRaces += 1;

                if (Parameters.BetType == 0)
                {
                    // Back limit reached: recovery state is cleared and the next bet returns to
                    // the base stake. A limit of 0 means no cap.
                    if (Parameters.Back_PctRecovery_RecoveryAttempts > 0 && Parameters.RecoveryAttempt > Parameters.Back_PctRecovery_RecoveryAttempts)
                    {
                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: Recovery attempts limit reached ({1} - Limit:{2}) - resetting", nRaceNo, Parameters.RecoveryAttempt, Parameters.Back_PctRecovery_RecoveryAttempts));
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

                    // A real loss adds its percentage to the amount owed. Example: a loss of -10
                    // at 50% adds 5.
                    if (profit <= -0.005)
                    {
                        Parameters.RecoveryAmount += -1 * profit * (Parameters.Back_PctRecovery_StakePctToRecover / 100);
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: Profit < 0 - Recovery Amount:{1} Recovery Stake %:{2}", nRaceNo, Parameters.RecoveryAmount, Parameters.Back_PctRecovery_StakePctToRecover));
                        }
                    }
                    else
                    {
                        // Short win: the profit is taken off the outstanding amount, and the
                        // percentage is then applied to the whole remaining amount, not just the
                        // change. Example: an amount of 30 and a profit of 8 leave 22, and at 50%
                        // that becomes 11.
                        Parameters.RecoveryAmount -= profit;
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: Profit > 0 - Initial Recovery Amount:{1}", nRaceNo, Parameters.RecoveryAmount));
                        }

                        Parameters.RecoveryAmount = Parameters.RecoveryAmount * (Parameters.Back_PctRecovery_StakePctToRecover / 100);
                        Parameters.PctRecoveryLastWin = Parameters.TotalRecoveryRaces;
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: Profit > 0 - Recovery Amount:{1} Recovery Stake %:{2}", nRaceNo, Parameters.RecoveryAmount, Parameters.Back_PctRecovery_StakePctToRecover));
                        }
                    }

                    // out_amt grosses the amount up for commission when Commission is off, while
                    // RecoveryAmount itself is left unchanged. Example: 22 / (1 - 0.05) = 23.157…,
                    // which rounds to 23.16.
                    double out_amt = Parameters.RecoveryAmount;
                    if (!Parameters.Commission)
                    {
                        double rate = Utils.GetCommissionRate(nRaceNo);
                        out_amt = Math.Round(out_amt / (1 - rate), 2, MidpointRounding.AwayFromZero);
                    }

                    // Target per race: 23.16 over 2 races gives 11.58. Back recovery sets only
                    // this target, so Stake and AdjStake are zeroed rather than given a stake.
                    Parameters.PctRecoveryTargetThisBet = Math.Round(out_amt / Parameters.Back_PctRecovery_RecoverOver, 2, MidpointRounding.ToEven);
                    Parameters.Back_PctRecovery_RecoveryStake = Parameters.PctRecoveryTargetThisBet;
                    Parameters.Stake = 0;
                    Parameters.AdjStake = 0;

                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: Target:{1}", nRaceNo, Parameters.PctRecoveryTargetThisBet));
                    }

                    DisplayNextStake();
                }
                else
                {
                    // The base stake is stored before the limit check so the reset below can fall
                    // back to it.
                    Parameters.Lay_PctRecovery_DefaultStake = Parameters.DefaultStake;

                    // Lay limit reached: the next stake returns to the stored base stake and
                    // recovery state is cleared. A limit of 0 means no cap.
                    if (Parameters.Lay_PctRecovery_RecoveryAttempts > 0 && Parameters.RecoveryAttempt > Parameters.Lay_PctRecovery_RecoveryAttempts)
                    {
                        if (Parameters.LogDebug) Utils.LogDebug(DebugLog, string.Format("{0}: Recovery attempts limit reached ({1} - Limit:{2}) - resetting", nRaceNo, Parameters.RecoveryAttempt, Parameters.Lay_PctRecovery_RecoveryAttempts));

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

                    // From here the lay calculation follows the XYZ scheme. It nets a short win,
                    // grosses up a real loss and adds the base stake according to RecoverInitial
                    // or RecoverAim. It then adds to or replaces RecoveryAmount and splits it over
                    // np races.
                    double rate = Utils.GetCommissionRate(nRaceNo);
                    if (profit >= 0.005)
                    {
                        profit -= Parameters.PctRecoveryTargetThisBet;
                        if (!Parameters.Commission)
                        {
                            profit = Math.Round(profit * (1 - rate), 2, MidpointRounding.AwayFromZero);
                        }

                        Parameters.PctRecoveryLastWin = Parameters.TotalRecoveryRaces;
                    }

                    if (!Parameters.Commission && !treatAsLoss)
                    {
                        profit = Math.Round(profit / (1 - rate), 2, MidpointRounding.AwayFromZero);
                    }

                    if (Parameters.RecoveryRace > 1)
                    {
                        if (Parameters.Lay_PctRecovery_RecoverAim)
                        {
                            if (bDutch)
                            {
                                profit -= Parameters.Lay_PctRecovery_DefaultStake;
                            }
                            else
                            {
                                profit -= Parameters.Lay_PctRecovery_DefaultStake * nNumBets;
                            }
                        }
                    }
                    else
                    {
                        // On the first attempt, RecoverInitial decides whether the base stake is
                        // added. On later attempts RecoverAim decides, adding it once for a Dutch
                        // bet and nNumBets times otherwise.
                        if ((Parameters.RecoveryAttempt == 1) && Parameters.Lay_PctRecovery_RecoverInitial)
                        {
                            if (bDutch)
                            {
                                profit -= Parameters.Lay_PctRecovery_DefaultStake;
                            }
                            else
                            {
                                profit -= Parameters.Lay_PctRecovery_DefaultStake * nNumBets;
                            }
                        }
                        else
                        {
                            if ((Parameters.RecoveryAttempt > 1) && Parameters.Lay_PctRecovery_RecoverAim)
                            {
                                if (bDutch)
                                {
                                    profit -= Parameters.Lay_PctRecovery_DefaultStake;
                                }
                                else
                                {
                                    profit -= Parameters.Lay_PctRecovery_DefaultStake * nNumBets;
                                }
                            }
                        }
                    }

                    // A real loss accumulates; a short win replaces the amount with its own
                    // shortfall's percentage.
                    if (!treatAsLoss)
                    {
                        Parameters.RecoveryAmount += -1 * profit * (Parameters.Lay_PctRecovery_PctToRecover / 100);
                    }
                    else
                    {
                        Parameters.RecoveryAmount = -1 * profit * (Parameters.Lay_PctRecovery_PctToRecover / 100);
                    }

                    // Example: 31.05 owed over 3 races gives a target of 10.35 with banker's
                    // rounding.
                    Parameters.PctRecoveryTargetThisBet = Math.Round(Parameters.RecoveryAmount / Parameters.Lay_PctRecovery_RecoverOver, 2, MidpointRounding.ToEven);
                    Parameters.Lay_PctRecovery_RecoveryStake = Parameters.PctRecoveryTargetThisBet;

                    // With RecoverAim on, and not after a short win, the base stake rides on top
                    // of the recovery stake.
                    if (!treatAsLoss && Parameters.Lay_PctRecovery_RecoverAim)
                    {
                        Parameters.Stake = Parameters.Lay_PctRecovery_RecoveryStake + Parameters.Lay_PctRecovery_DefaultStake;
                        Parameters.AdjStake = Parameters.Stake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    }
                    else
                    {
                        Parameters.Stake = Parameters.Lay_PctRecovery_RecoveryStake;
                        Parameters.AdjStake = Parameters.Stake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    }

                    DisplayNextStake();
                }
            }
            else
            {
                // Win path. Profits below 0.005, and wins while no recovery is running
                // (RecoveryRace 0), leave Stake and the recovery state unchanged; only the base
                // stake above is refreshed.
                if (profit >= 0.005)
                {
                    double insideTolerance = 0;
                    if (outsideTolerance)
                    {
                        // Shortfall of a win that missed its target, passed to the helper; 0 when
                        // the target was met.
                        insideTolerance = Parameters.PctRecoveryTargetThisBet - profit;
                    }
                    
                    if (Parameters.RecoveryRace > 0)
                    {
                        // Only the message is limited to races inside the window. The race count
                        // and helper call below run even when the window is used up.
                        if (Parameters.LogDebug && Parameters.RecoveryRace < np)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: Winning race BUT still in recovery!", nRaceNo));
                        }

                        Parameters.TotalRecoveryRaces += 1;
                        Parameters.PctRecoveryLastWin = Parameters.TotalRecoveryRaces;
                        // Back helpers receive no profit argument. Lay helpers receive the profit,
                        // after the freshly computed base stake has been stored.
                        if (Parameters.BetType == 0)
                        {
                            if (bDutch)
                            {
                                CalcBackPctRecoveryDutch(nRaceNo, nNumBets, Utils.GetDiscount(nRaceNo), insideTolerance);
                            }
                            else
                            {
                                CalcBackPctRecoveryNoDutch(nRaceNo, nNumBets, Utils.GetDiscount(nRaceNo), insideTolerance);
                            }
                        }
                        else
                        {
                            Parameters.Lay_PctRecovery_DefaultStake = Parameters.DefaultStake;

                            if (bDutch)
                            {
                                CalcLayPctRecoveryDutch(profit, nRaceNo, nNumBets, Utils.GetDiscount(nRaceNo), insideTolerance);
                            }
                            else
                            {
                                CalcLayPctRecoveryNoDutch(profit, nRaceNo, nNumBets, Utils.GetDiscount(nRaceNo), insideTolerance);
                            }
                        }
                    }
                }
            }
        }
    }
}

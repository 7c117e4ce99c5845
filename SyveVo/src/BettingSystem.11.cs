/*
 * Settles monitored races for one betting-system control and checks its profit and loss limits.
 * CheckWinner, UpdateBetsForAbandonedRace and UpdateBetsForDeadHeatRace each find the race in
 * Races, price its bets through CheckBets, stamp TimeMarketSettledByTBE so the race is not settled
 * twice, and release the exposure the bets held from Parameters.CurrentExposure, AUSExposure and
 * UKExposure. CheckWinner also gates on the result source and the bet update status, then updates
 * runs, bank and profit totals, picks the next stake from the active stake plan and calls
 * CheckLimits. The linked helpers add this system's figures to those of each system listed in
 * Parameters.LinkedSystems, found through GlobalModule.bettingSystems. CheckLinkedLimits and
 * CheckSessionLimits compare totals with targets and stop losses, then either reset the cycle and
 * switch to test or stop it.
 */
using BetfairNGHorses;
using BitFactory.Logging;
using DevExpress.Data.Linq.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using MIVEFEN.Data;
using PelmeLin;
using Timer = System.Windows.Forms.Timer;

namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Maps the four known market states to their names; any other value, including an enum
        /// member added later without a case here, gives "UNKNOWN".
        /// </summary>
        private string GetMarketStatusString(TBEMarketStatus status)
        {
            switch (status)
            {
                case TBEMarketStatus.ACTIVE:
                    return "ACTIVE";
                case TBEMarketStatus.CLOSED:
                    return "CLOSED";
                case TBEMarketStatus.INACTIVE:
                    return "INACTIVE";
                case TBEMarketStatus.SUSPENDED:
                    return "SUSPENDED";
                default:
                    return "UNKNOWN";
            }
        }
        /// <summary>
        /// The codes are fixed here, not taken from the enum's own values: ACTIVE 0, INACTIVE 1,
        /// SUSPENDED 2, CLOSED 3, and -1 for anything else. The order differs from the case order
        /// in GetMarketStatusString, so keep both in step when a state is added.
        /// </summary>
        private int GetMarketStatusCode(TBEMarketStatus status)
        {
            switch (status)
            {
                case TBEMarketStatus.ACTIVE:
                    return 0;
                case TBEMarketStatus.INACTIVE:
                    return 1;
                case TBEMarketStatus.SUSPENDED:
                    return 2;
                case TBEMarketStatus.CLOSED:
                    return 3;
                default:
                    return -1;
            }
        }
        /// <summary>
        /// Takes a raw int and compares it with the Status members cast to int; any number matching
        /// none of ACTIVE, INACTIVE or STOPPED gives "UNKNOWN".
        /// </summary>
        private string GetTabStatus(int status)
        {
            switch (status)
            {
                case (int)Status.ACTIVE:
                    return "ACTIVE";
                case (int)Status.INACTIVE:
                    return "INACTIVE";
                case (int)Status.STOPPED:
                    return "STOPPED";
                default:
                    return "UNKNOWN";
            }
        }

        /// <summary>
        /// Raises the stored Parameters.Lay_Maria_Odds3 to maxOdds and returns maxOdds only when it
        /// actually raised it; otherwise the stored value stays and 0 is returned. Example: stored
        /// 4.0 and maxOdds 5.5 stores and returns 5.5; a later call with 5.0, or with 5.5 again
        /// (the comparison is strict), returns 0.
        /// </summary>
        private double CheckMariaOdds(double maxOdds)
        {
            double result = 0;

            if (Parameters.Lay_Maria_Odds3 < maxOdds)
            {
                Parameters.Lay_Maria_Odds3 = maxOdds;
                result = maxOdds;
            }

            return result;
        }

        #region Methods

        /// <summary>
        /// Returns false as soon as a runner flagged MustRun in the monitored race is a NonRunner
        /// in today's Betfair race list; the while condition then ends the loop. Runners whose
        /// ShortName is not found (index below 0) are skipped, and an empty Runners list gives
        /// true.
        /// </summary>
        private static bool CheckMustRuns(int nRace, MonitoredRaces theRace)
        {
            bool result = true;
            int i = 0;
            int nRunner = -1;

            while (result && i < theRace.Runners.Count)
            {
                // The index found here points into GlobalModule.TodaysBetfairRaces[nRace].Runners,
                // not into theRace.Runners, which is why the next line reads NonRunner from the
                // global list.
                nRunner = GetRunnerIndexByName(nRace, theRace.Runners[i].ShortName);
                if ((nRunner >= 0) && theRace.Runners[i].MustRun && GlobalModule.TodaysBetfairRaces[nRace].Runners[nRunner].NonRunner)
                {
                    result = false;
                }
                i++;
            }

            return result;
        }

        /// <summary>
        /// Settles a race that has no winner. Unlike CheckWinner it changes no bank, profit, run or
        /// stake figures; it only lets CheckBets process the bets, releases their exposure and
        /// clears the race's waiting state.
        /// </summary>
        public void UpdateBetsForAbandonedRace(int nRace)
        {
            bool bHadBets = false;
            double dAdjProfit = 0;
            double dTotProfit = 0, dTotLiveProfit = 0, dTotTestProfit = 0, dTotSLOpenLiability = 0, dTotAUSOpenLiability = 0;
            int winnerAdjCount = 0;
            int nIndex = GetRaceIndexByRaceNo(nRace);

            // The race must exist and still carry nullDate as its settle time; once stamped below,
            // repeated calls for the same race do nothing.
            if ((nIndex >= 0) && (Races[nIndex].TimeMarketSettledByTBE == nullDate))
            {
                // CheckBets runs only when the race has at least one bet and is not AllDone;
                // without bets only the waiting flags further down are cleared.
                if ((Races[nIndex].Bets != null) && !Races[nIndex].AllDone && (Races[nIndex].Bets.Count > 0))
                {
                    // The out arguments bind by position, so the slots named dTotTestProfit and
                    // dTotAUSOpenLiability here are the ones CheckWinner calls dLastTestProfit and
                    // dLastAUSOpenLiability. Only those two feed the exposure release below; the
                    // returned profit and the other outs are not applied.
                    dAdjProfit = CheckBets(Races[nIndex], // The race object
                                            nRace,        // The race number
                                            (int)base.Tag, // The TAB Index
                                            GlobalModule.NetCommission,
                                            out winnerAdjCount,
                                            out dTotProfit,
                                            out dTotLiveProfit,
                                            out dTotTestProfit,
                                            out dTotAUSOpenLiability,
                                            out dTotSLOpenLiability,
                                            out bHadBets);

                    // Stamping the settle time makes the nullDate gate above reject later calls
                    // for this race.
                    Races[nIndex].TimeMarketSettledByTBE = DateTime.Now;
                    // Total exposure drops by both released amounts, UK exposure by the
                    // test-profit slot and AUS exposure by the AUS liability. Example: 20 and 15
                    // lower CurrentExposure by 35, UKExposure by 20 and AUSExposure by 15.
                    Parameters.CurrentExposure = Parameters.CurrentExposure - (dTotTestProfit + dTotAUSOpenLiability);
                    Parameters.AUSExposure = Parameters.AUSExposure - dTotAUSOpenLiability;
                    Parameters.UKExposure = Parameters.UKExposure - dTotTestProfit;
                    DisplaySessionCounts();
                }

                // Both the counter and the flag are cleared, whether or not the race had bets to
                // settle.
                Races[nIndex].AwaitingResult = 0;
                Races[nIndex].AwaitingResultFlag = false;
                Utils.LogDebug(DebugLog, String.Format("{0}: Race.AwaitingResult set to 0 in UpdateBetsForAbandonedRace", nIndex));

                // The system-wide wait is released only when this race is the market currently
                // being bet; a wait on a different market stays active.
                if (Parameters.AwaitingResult && (IsCurrentBettingMarket(nRace, Parameters.ActiveBetMarket)))
                {
                    Parameters.AwaitingResult = false;
                    Parameters.ActiveBetMarket = String.Empty;
                }
                // AllDone is set last and blocks the CheckBets step in all three settle methods
                // for this race.
                Races[nIndex].AllDone = true;
            }
        }
        /// <summary>
        /// Runs the same sequence as UpdateBetsForAbandonedRace, differing only in the log text:
        /// bets are processed by CheckBets, exposure is released and waiting state cleared, but no
        /// profit reaches the bank or running totals.
        /// </summary>
        public void UpdateBetsForDeadHeatRace(int nRace)
        {
            bool bHadBets = false;
            int nAdjCount = 0;
            double dAdjProfit = 0;
            double dTotProfit = 0, dTotLiveProfit = 0, dTotTestProfit = 0, dTotSLOpenLiability = 0, dTotAUSOpenLiability = 0;
            int nIndex = GetRaceIndexByRaceNo(nRace);

            if ((nIndex >= 0) && (Races[nIndex].TimeMarketSettledByTBE == nullDate))
            {
                if ((Races[nIndex].Bets != null) && !Races[nIndex].AllDone && (Races[nIndex].Bets.Count > 0))
                {
                    // Same positional mapping of out values as in the abandoned case; only the
                    // test-profit slot and AUS liability are used afterwards.
                    dAdjProfit = CheckBets(Races[nIndex], nRace, (int)base.Tag, GlobalModule.NetCommission, out nAdjCount, out dTotProfit, out dTotLiveProfit, out dTotTestProfit, out dTotAUSOpenLiability, out dTotSLOpenLiability, out bHadBets);

                    Races[nIndex].TimeMarketSettledByTBE = DateTime.Now;
                    Parameters.CurrentExposure = Parameters.CurrentExposure - (dTotTestProfit + dTotAUSOpenLiability);
                    Parameters.AUSExposure = Parameters.AUSExposure - dTotAUSOpenLiability;
                    Parameters.UKExposure = Parameters.UKExposure - dTotTestProfit;
                    DisplaySessionCounts();
                }

                Races[nIndex].AwaitingResult = 0;
                Races[nIndex].AwaitingResultFlag = false;
                Utils.LogDebug(DebugLog, String.Format("{0}: Race.AwaitingResult set to 0 in UpdateBetsForDeadHeatRace", nIndex));

                if (Parameters.AwaitingResult && (IsCurrentBettingMarket(nRace, Parameters.ActiveBetMarket)))
                {
                    Parameters.AwaitingResult = false;
                    Parameters.ActiveBetMarket = String.Empty;
                }
                Races[nIndex].AllDone = true;
            }
        }
        /// <summary>
        /// nCheck is a bit mask of the result sources the caller accepts. Returns true only when
        /// CheckBets reports changed bets; it returns false when there is no winner, the source
        /// does not fit, the bet update status is below DONEFIRST, the race is unknown or already
        /// settled, or nothing changed.
        /// </summary>
        public bool CheckWinner(int nRace, int nCheck)
        {
            bool result = false;
            bool bHadBets = false;
            bool isDutch = false;
            int nChanged = 0;
            int theResultType = 0;
            int nIndex = GetRaceIndexByRaceNo(nRace);
            double dFinalLiveProfit = 0;
            double dFinalTestProfit = 0;
            double dLastTestProfit = 0;
            double dLastAUSOpenLiability = 0;
            double dLastSLOpenLiability = 0;
            double dAdjProfit = 0;

            // The result type is worked out before the winner test and is matched against nCheck
            // below.
            theResultType = GetFinalResultType(nRace);

            // A Winner equal to String.Empty leaves everything untouched and returns false, so a
            // later call can settle the race once a winner is known.
            if (GlobalModule.TodaysBetfairRaces[nRace].Winner == String.Empty) return result;

            //
            // nCheck - 4 = TBE, 2 = Betfair, 1= Other
            // theResultType - 4 = TBE, 2 = Betfair, 1= Other

            // if the result type doesn't match what we are tested
            // then bypass this

            // theResultType sets the order and priority

            if ((theResultType & nCheck) != theResultType)
            {
                // the exception is that inferred winner may use a backup valid
                // winner
                if ((theResultType == (int)ResultSource.OTHER) && ((nCheck & (int)ResultSource.TBE) == (int)ResultSource.TBE) &&
                    ((GlobalModule.TodaysBetfairRaces[nRace].Winner == "?") || (GlobalModule.TodaysBetfairRaces[nRace].InferredWinner == null) || (GlobalModule.TodaysBetfairRaces[nRace].InferredWinner.Count == 0)))
                {
                    // We haven't got a valid inferred winner
                    if (Parameters.LogDebug)
                    {
                        // After this log the method carries on to settlement despite the mismatch:
                        // an OTHER result is accepted when the caller includes TBE and the winner
                        // is "?" or no inferred winner is held.
                        Utils.LogDebug(DebugLog, String.Format("{0}: Result Type:{1}, nCheck:{2}; Failed to find inferred winner", nRace, theResultType, nCheck));
                    }
                }
                else
                {
                    // The test passes only when every bit of the result type is in nCheck. With
                    // the values in the comment above, a Betfair result (2) and nCheck 5 give 2 &
                    // 5 = 0, so the method returns here; nCheck 6 gives 2 and settlement goes on.
                    return result;
                }
            }

            // The race's bets must have had at least their first update before settlement;
            // returning false leaves the race unsettled so a later call can retry.
            if (GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus < (int)BetUpdateStatus.DONEFIRST)
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, String.Format("{0}: CheckWinner unable to proceed as bet update status is incorrect ({1})", nRace, GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus));
                }
                return result;
            }

            // As in the other settle methods, a race is processed only while its settle time is
            // still nullDate.
            if ((nIndex >= 0) && (Races[nIndex].TimeMarketSettledByTBE == nullDate))
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, String.Format("{0}: Result Type:{1}, nCheck:{2}", nRace, theResultType, nCheck));
                }

                if ((Races[nIndex].Bets != null) && !Races[nIndex].AllDone && (Races[nIndex].Bets.Count > 0))
                {
                    // Dutch status is taken before CheckBets and is passed on to the % Recovery
                    // and Recovery XYZ stake plans.
                    isDutch = IsDutchBetting(nRace);

                    // nChanged counts changed bets and decides which branch follows; the final
                    // live and test profits add to the running totals; the last test profit and
                    // AUS liability release exposure; bHadBets lets WinOnBet count a race as won.
                    dAdjProfit = CheckBets(   Races[nIndex], // The race object
                                              nRace,        // The race number
                                              (int)base.Tag, // The TAB Index
                                              GlobalModule.NetCommission,
                                              out nChanged,
                                              out dFinalLiveProfit,
                                              out dFinalTestProfit,
                                              out dLastTestProfit,
                                              out dLastAUSOpenLiability,
                                              out dLastSLOpenLiability,
                                              out bHadBets);

                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, String.Format("{0}: CheckWinner returned a profit of {1:F2}", nRace, dAdjProfit));
                    }

                    // The race is stamped even when nChanged is 0, so the else branch still
                    // releases exposure only once.
                    Races[nIndex].TimeMarketSettledByTBE = DateTime.Now;

                    if (nChanged != 0)
                    {
                        #region Bets changed; take required action

                        // Tells the caller that profit figures changed for this race.
                        result = true;

                        // Half a cent is the win threshold, or any race with bets when WinOnBet is
                        // set, whatever the profit. A profit between -0.005 and 0.005 without
                        // WinOnBet counts as neither: 0.004 leaves every run unchanged, while
                        // -0.01 is a loss.
                        if ((dAdjProfit >= 0.005) || (Criteria.WinOnBet && bHadBets))
                        {
                            Parameters.WinningRun++;
                            Parameters.SessionWinningRun++;
                            Parameters.SessionWinCount++;
                            Parameters.LinkedWinningRun++;
                            Parameters.LinkedWinCount++;
                            Parameters.LosingRun = 0;
                            Parameters.SessionLosingRun = 0;
                            Parameters.LinkedLosingRun = 0;

                            // Check if we use a skip on number of wins 
                            // -----------------------------------------
                            if (Criteria.SkipOnWin > 0)
                            {
                                // The market is added to the skip list and SkipLimit is taken from
                                // the criteria's win setting.
                                Parameters.Skipping = true;
                                Parameters.SkipLimit = Criteria.SkipOnWin;
                                AddToSkipList(nRace);
                            }
                        }
                        else if (dAdjProfit <= -0.005)
                        {
                            // A loss ends all winning runs and extends the losing runs and session
                            // loss count.
                            Parameters.WinningRun = 0;
                            Parameters.SessionWinningRun = 0;
                            Parameters.LinkedWinningRun = 0;

                            Parameters.LosingRun++;
                            Parameters.SessionLosingRun++;
                            Parameters.SessionLossCount++;
                            Parameters.LinkedLosingRun++;
                            Parameters.LinkedWinCount++;

                            // Check if we use a skip on number of losses 
                            // ------------------------------------------
                            if (Criteria.SkipOnLoss > 0)
                            {
                                // Same skip handling as for wins, with the limit taken from
                                // SkipOnLoss.
                                Parameters.Skipping = true;
                                Parameters.SkipLimit = Criteria.SkipOnLoss;
                                AddToSkipList(nRace);
                            }
                        }

                        // The bank moves by the adjusted profit even when the race counted as
                        // neither win nor loss; the label is only updated when the virtual bank is
                        // in use.
                        Parameters.CurrentBank += dAdjProfit;

                        if (Parameters.UseVirtualBank)
                        {
                            labVirtualBank.Text = Parameters.CurrentBank.ToString("F2");
                        }

                        // Releases the exposure these bets held, the same way as the no-change
                        // branch.
                        Parameters.CurrentExposure = Parameters.CurrentExposure - (dLastTestProfit + dLastAUSOpenLiability);
                        Parameters.AUSExposure = Parameters.AUSExposure - dLastAUSOpenLiability;
                        Parameters.UKExposure = Parameters.UKExposure - dLastTestProfit;
                        // Every running profit receives the same adjusted profit, while live and
                        // test profit receive CheckBets' separate final figures.
                        Parameters.CurrentProfit += dAdjProfit;
                        Parameters.CycleProfit += dAdjProfit;
                        Parameters.LinkedCurrentProfit += dAdjProfit;
                        Parameters.LinkedCycleProfit += dAdjProfit;
                        Parameters.LiveProfit += dFinalLiveProfit;
                        Parameters.TestProfit += dFinalTestProfit;
                        Parameters.SequenceProfit += dAdjProfit;
                        // SequenceLowPoint is the lowest sequence profit reached and is capped at
                        // 0. For example, with the low point at -10 a sequence profit of -15 makes
                        // it -15; a sequence profit of -5 leaves it at -10.
                        Parameters.SequenceLowPoint = Math.Min(Parameters.SequenceLowPoint, Parameters.SequenceProfit);
                        Parameters.SequenceLowPoint = Math.Min(0, Parameters.SequenceLowPoint);

                        // Need to update highest properly or SS session stop isn't accurate
                        if (Parameters.CurrentProfit > Parameters.HighestProfit)
                        {
                            // These high-water marks only rise. CycleHighestProfit is the base
                            // from which CheckSessionLimits measures its sliding stop loss.
                            Parameters.HighestProfit = Parameters.CurrentProfit;
                        }
                        if (Parameters.CycleProfit > Parameters.CycleHighestProfit)
                        {
                            Parameters.CycleHighestProfit = Parameters.CycleProfit;
                        }

                        if (Parameters.LinkedCurrentProfit > Parameters.LinkedHighestProfit)
                        {
                            Parameters.LinkedHighestProfit = Parameters.LinkedCurrentProfit;
                        }
                        if (Parameters.LinkedCycleProfit > Parameters.LinkedCycleHighestProfit)
                        {
                            Parameters.LinkedCycleHighestProfit = Parameters.LinkedCycleProfit;
                        }

                        // labSystemPL shows CycleProfit and labCycleProfit shows CurrentProfit;
                        // each turns red below zero and green at zero or above.
                        labSystemPL.Text = Parameters.CycleProfit.ToString("F2");
                        if (Parameters.CycleProfit < 0)
                        {
                            labSystemPL.ForeColor = Color.Red;
                        }
                        else
                        {
                            labSystemPL.ForeColor = Color.ForestGreen;
                        }

                        labCycleProfit.Text = Parameters.CurrentProfit.ToString("F2");
                        if (Parameters.CurrentProfit < 0)
                        {
                            labCycleProfit.ForeColor = Color.Red;
                        }
                        else
                        {
                            labCycleProfit.ForeColor = Color.ForestGreen;
                        }

                        // Plans are chosen by exact string match on ActiveStakePlan, and a name
                        // with no case leaves the stake as it was. Many plans receive dAdjProfit
                        // so they can move on after a win or loss; the rest set Stake and AdjStake
                        // to 0 here.
                        switch (Parameters.ActiveStakePlan)
                        {
                            case "Level":
                                // Level only refreshes the shown stake text from AdjStake; the
                                // stake itself stays.
                                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                                break;
                            case "Fixed %":
                                // Fixed % works from the country of the race just settled.
                                CalculateFixedPctStake(GlobalModule.TodaysBetfairRaces[nRace].Country);
                                break;
                            case "Fixed Profit":
                                Parameters.Stake = 0;
                                Parameters.AdjStake = 0;
                                break;
                            case "Fixed Liability":
                                Parameters.Stake = 0;
                                Parameters.AdjStake = 0;
                                break;
                            case "% Profit":
                                Parameters.Stake = 0;
                                Parameters.AdjStake = 0;
                                break;
                            case "% Liability":
                                Parameters.Stake = 0;
                                Parameters.AdjStake = 0;
                                break;
                            case "1326":
                                Calculate1326Stake();
                                break;
                            case "HiPro86":
                                CalculateHiProStake(dAdjProfit);
                                break;
                            case "Kelly":
                                Parameters.Stake = 0;
                                Parameters.AdjStake = 0;
                                break;
                            case "D'alembert":
                                CalculateDalembertStake(dAdjProfit);
                                break;
                            case "Labouchere":
                                CalculateLabouchereStake(dAdjProfit);
                                break;
                            case "Lay Formula":
                                CalculateLayFormulaStake(dAdjProfit);
                                break;
                            case "Ladder":
                                CalculateLadderStake(dAdjProfit);
                                break;
                            case "Mixed":
                                Parameters.Stake = 0;
                                Parameters.AdjStake = 0;
                                break;
                            case "% Recovery":
                                CalculatePctRecoveryStake(dAdjProfit, nChanged, nRace, isDutch);
                                // For % Recovery with BetType 0 and a non-zero RecoveryRace the
                                // stake is zeroed and shown straight away; DisplayNextStake then
                                // runs again after the switch.
                                if ((Parameters.BetType == 0) && (Parameters.RecoveryRace != 0))
                                {
                                    // Kludge to reflect recovery level for horses
                                    Parameters.Stake = 0;
                                    Parameters.AdjStake = 0;
                                    DisplayNextStake();
                                }
                                break;
                            case "Fibonacci":
                                CalculateFibonacciStake(dAdjProfit);
                                break;
                            case "Ratchet":
                                Parameters.Stake = 0;
                                Parameters.AdjStake = 0;
                                break;
                            case "1-4":
                                Calculate14Stake(dAdjProfit);
                                break;
                            case "XYZ":
                                CalculateXYZStake(dAdjProfit);
                                break;
                            case "Bookies Bank":
                                CalculateBookiesBankStake(dAdjProfit);
                                break;
                            case "LP28":
                                CalculateLP28Stake(dAdjProfit);
                                break;
                            case "Square Root":
                                CalculateSquareRootStake(dAdjProfit);
                                break;
                            case "Pro":
                                CalculateProStake(dAdjProfit);
                                break;
                            case "% Up Down":
                                CalculatePctUpDownStake(dAdjProfit);
                                break;
                            case "Secure":
                                Parameters.Stake = 0;
                                Parameters.AdjStake = 0;
                                break;
                            case "Banded":
                                Parameters.Stake = 0;
                                Parameters.AdjStake = 0;
                                break;
                            case "Price Divisor":
                                CalculatePriceDivisorRecovery(dAdjProfit);
                                break;
                            case "Rolling":
                                CalculateRollingStake(dAdjProfit);
                                break;
                            case "XYZ Threshold":
                                CalculateXYZThresholdStake(nRace, dAdjProfit);
                                break;
                            case "Lay Target":
                                // Lay Target first adjusts its target from the profit, then zeroes
                                // the stake.
                                AdjustLayTarget(dAdjProfit);
                                Parameters.Stake = 0;
                                Parameters.AdjStake = 0;
                                break;
                            case "Single Strike":
                                CalculateSingleStrikeStake(dAdjProfit);
                                break;
                            case "1 Point":
                                CalculateOnePointStake(dAdjProfit);
                                break;
                            case "Retirement":
                                CalculateRetirementStake(dAdjProfit);
                                break;
                            case "Platinum":
                                // Platinum receives the stored win odds and the race object as
                                // well as the profit.
                                CalculatePlatinumStake(dAdjProfit, Parameters.Back_Platinum_WinOdds, Races[nIndex]);
                                break;
                            case "Recovery XYZ":
                                CalculateRecoveryXYZStake(dAdjProfit, nChanged, nRace, isDutch);
                                break;
                        } // end switch

                        // Runs after the switch so it shows whatever stake the chosen plan left.
                        DisplayNextStake();

                        // CheckLimits is told whether this race was a win by the same half-cent
                        // threshold. For Platinum, a true result clears the stored odds and resets
                        // the stake and recovery counts.
                        if (CheckLimits(false, (dAdjProfit >= 0.005)))
                        {
                            if (Parameters.ActiveStakePlan == "Platinum")
                            {
                                // Reset back_platinum_winodds because it will need to be recalculated
                                Parameters.Back_Platinum_WinOdds = 0;
                                Parameters.Back_Platinum_PlaceOdds = 0;
                                ResetStake();
                                ResetRecoveryCounts();
                                DisplayNextStake();
                            }
                        }

                        // Logs and shows the session counts after all run, profit and stake
                        // changes are done.
                        OutputSessionCounts("CheckWinner", nRace);
                        DisplaySessionCounts();
                        #endregion
                    }
                    else
                    {
                        #region No profit change, so only release the exposure
                        Parameters.CurrentExposure = Parameters.CurrentExposure - (dLastTestProfit + dLastAUSOpenLiability);
                        Parameters.AUSExposure = Parameters.AUSExposure - dLastAUSOpenLiability;
                        Parameters.UKExposure = Parameters.UKExposure - dLastTestProfit;
                        DisplaySessionCounts();
                        #endregion
                    }
                }

                // These are cleared whenever the race passed the settle gate, even when it had no
                // bets.
                Races[nIndex].AwaitingResult = 0;
                Races[nIndex].AwaitingResultFlag = false;

                if (Parameters.AwaitingResult && (IsCurrentBettingMarket(nRace, Parameters.ActiveBetMarket)))
                {
                    Parameters.AwaitingResult = false;
                    Parameters.ActiveBetMarket = String.Empty;
                }

                // AllDone is set only for a TBE result. For other sources it stays false, and when
                // the race had no bets its settle time is also left unset, so a later call can
                // still reach this block.
                if (theResultType == (int)ResultSource.TBE)
                {
                    // At the end of the day so we can release the awaiting result flag - prevent REVERSE-REVERSE from updating subsequent cycles
                    Races[nIndex].AllDone = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the list on first use and appends the race's MarketID with no duplicate check,
        /// so the same market can appear more than once.
        /// </summary>
        private void AddToSkipList(int nRace)
        {
            if (Parameters.SkipList == null)
            {
                Parameters.SkipList = new List<string>();
            }

            Parameters.SkipList.Add(GlobalModule.TodaysBetfairRaces[nRace].MarketID);
        }

        #region Linked System Management

        /// <summary>
        /// Starts from this system's own session figures and adds each linked system's counts and
        /// profits. Winning and losing runs stay this system's own. The highs start from this
        /// system's own highs and rise only when the running sum passes them. Example: own profit
        /// 10, highest 12, linked profits 5 then -4: after 15 the high is 15, and the result is 11
        /// with high 15.
        /// </summary>
        private void GetLinkedSessionLimits(out int nSessionRaceCount, out int nSessionBetCount, out int nSessionWinCount, out int nSessionLossCount, out int nSessionWinningRun, out int nSessionLosingRun, out double dCurrentProfit, out double dHighestProfit, out double dCycleProfit, out double dCycleHighestProfit)
        {
            nSessionRaceCount = Parameters.SessionRaceCount;
            nSessionBetCount = Parameters.SessionBetCount;
            nSessionWinCount = Parameters.SessionWinCount;
            nSessionLossCount = Parameters.SessionLossCount;
            nSessionWinningRun = Parameters.SessionWinningRun;
            nSessionLosingRun = Parameters.SessionLosingRun;

            dCurrentProfit = Parameters.CurrentProfit;
            dHighestProfit = Parameters.HighestProfit;
            dCycleProfit = Parameters.CycleProfit;
            dCycleHighestProfit = Parameters.CycleHighestProfit;

            for (int i = 0; i < Parameters.LinkedSystems.Count; i++)
            {
                // LinkedSystems holds indexes into GlobalModule.bettingSystems.
                int nIndex = Parameters.LinkedSystems[i];
                nSessionRaceCount = nSessionRaceCount + GlobalModule.bettingSystems[nIndex].Parameters.SessionRaceCount;
                nSessionBetCount = nSessionBetCount + GlobalModule.bettingSystems[nIndex].Parameters.SessionBetCount;
                nSessionWinCount = nSessionWinCount + GlobalModule.bettingSystems[nIndex].Parameters.SessionWinCount;
                nSessionLossCount = nSessionLossCount + GlobalModule.bettingSystems[nIndex].Parameters.SessionLossCount;

                dCurrentProfit = dCurrentProfit + GlobalModule.bettingSystems[nIndex].Parameters.CurrentProfit;
                if (dCurrentProfit > dHighestProfit)
                {
                    dHighestProfit = dCurrentProfit;
                }

                dCycleProfit = dCycleProfit + GlobalModule.bettingSystems[nIndex].Parameters.CycleProfit;
                if (dCycleProfit > dCycleHighestProfit)
                {
                    dCycleHighestProfit = dCycleProfit;
                }
            }
        }

        /// <summary>
        /// Same profit and high-water aggregation as GetLinkedSessionLimits, without the race, bet,
        /// win and loss counts.
        /// </summary>
        private void GetRestrictedLinkedSessionLimits(out double dCurrentProfit, out double dHighestProfit, out double dCycleProfit, out double dCycleHighestProfit)
        {
            dCurrentProfit = Parameters.CurrentProfit;
            dHighestProfit = Parameters.HighestProfit;
            dCycleProfit = Parameters.CycleProfit;
            dCycleHighestProfit = Parameters.CycleHighestProfit;

            for (int i = 0; i < Parameters.LinkedSystems.Count; i++)
            {
                int nIndex = Parameters.LinkedSystems[i];

                dCurrentProfit = dCurrentProfit + GlobalModule.bettingSystems[nIndex].Parameters.CurrentProfit;
                if (dCurrentProfit > dHighestProfit)
                {
                    dHighestProfit = dCurrentProfit;
                }

                dCycleProfit = dCycleProfit + GlobalModule.bettingSystems[nIndex].Parameters.CycleProfit;
                if (dCycleProfit > dCycleHighestProfit)
                {
                    dCycleHighestProfit = dCycleProfit;
                }
            }
        }

        /// <summary>
        /// Sums current and cycle profit over this system and its linked systems. In a session
        /// (Action non-zero) the cycle sum is tested, otherwise the current sum. Targets count only
        /// when above 0 and stop losses only when below 0 after rounding. The first check that
        /// trips runs the action and blocks the later ones.
        /// </summary>
        private bool CheckLinkedLimits()
        {
            bool result = false;
            // Action decides whether the session (cycle profit) or the non-session (current
            // profit) pair of checks can apply.
            bool isInSession = Parameters.Action != 0;
            double linkedCurrentProfit = Parameters.CurrentProfit;
            double linkedCycleProfit = Parameters.CycleProfit;

            int i;
            for (i = 0; i < Parameters.LinkedSystems.Count; i++)
            {
                int nIndex = Parameters.LinkedSystems[i];
                linkedCurrentProfit += GlobalModule.bettingSystems[nIndex].Parameters.CurrentProfit;
                linkedCycleProfit += GlobalModule.bettingSystems[nIndex].Parameters.CycleProfit;
            }

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, String.Format("CheckLimits: Linked Session Counts: [Cycle]CurrentProfit:{0:F2} [Session]CurrentProfit:{1:F2}",
                                            linkedCurrentProfit,
                                            linkedCycleProfit));
            }

            // Compares at two decimals. Example: target 50 and linked cycle profit 49.996, which
            // rounds to 50.00, count as reached.
            if (isInSession && (Math.Round(Parameters.LinkedProfitTarget, 2) > 0) && (Math.Round(linkedCycleProfit, 2) >= Math.Round(Parameters.LinkedProfitTarget, 2)))
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, String.Format("Limits: Linked session profit target reached ({0})({1})",
                                                            Math.Round(linkedCycleProfit, 2),
                                                            Math.Round(Parameters.LinkedProfitTarget, 2)));
                }
                result = true;

                switch (Parameters.LinkedAction)
                {
                    case 1:     // Reset cycle and switch back to TEST
                        ResetCycle();
                        SwitchToTest();
                        break;
                    default:    // Go to STOP
                        StopCycle();
                        break;
                }
            }

            // Example: stop loss -30 and linked cycle profit -30.004, which rounds to -30.00, trip
            // the stop.
            if (!result && isInSession && (Math.Round(Parameters.LinkedStopLoss, 2) < 0) && (Math.Round(linkedCycleProfit, 2) <= Math.Round(Parameters.LinkedStopLoss, 2)))
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, String.Format("Limits: Linked session stop loss limit reached ({0})({1})",
                                                            Math.Round(linkedCycleProfit, 2),
                                                            Math.Round(Parameters.LinkedStopLoss, 2)));
                }

                result = true;

                switch (Parameters.LinkedAction)
                {
                    case 1:     // Reset cycle and switch back to TEST
                        ResetCycle();
                        SwitchToTest();
                        break;
                    default:    // Go to STOP
                        StopCycle();
                        break;
                }
            }

            // Outside a session the summed current profit is tested against the same target.
            if (!result && !isInSession && (Math.Round(Parameters.LinkedProfitTarget, 2) > 0) && (Math.Round(linkedCurrentProfit, 2) >= Math.Round(Parameters.LinkedProfitTarget, 2)))
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, String.Format("Limits: Linked profit target reached ({0})({1})",
                                                            Math.Round(linkedCurrentProfit, 2),
                                                            Math.Round(Parameters.LinkedProfitTarget, 2)));
                }
                result = true;

                switch (Parameters.LinkedAction)
                {
                    case 1:     // Reset cycle and switch back to TEST
                        ResetCycle();
                        SwitchToTest();
                        break;
                    default:    // Go to STOP
                        StopCycle();
                        break;
                }
            }

            if (!result && !isInSession && (Math.Round(Parameters.LinkedStopLoss, 2) < 0) && (Math.Round(linkedCurrentProfit, 2) <= Math.Round(Parameters.LinkedStopLoss, 2)))
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, String.Format("Limits: Linked stop loss limit reached ({0})({1})",
                                                            Math.Round(linkedCurrentProfit, 2),
                                                            Math.Round(Parameters.LinkedStopLoss, 2)));
                }

                result = true;

                switch (Parameters.LinkedAction)
                {
                    case 1:     // Reset cycle and switch back to TEST
                        ResetCycle();
                        SwitchToTest();
                        break;
                    default:    // Go to STOP
                        StopCycle();
                        break;
                }
            }


            // The event carries the same linked list and the action chosen from LinkedAction, so
            // the linked systems can carry out the reset or stop that this system just did.
            if (result)
            {
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, "Linked Limits: Limits reached. Performing required action on linked systems");
                }

                EndCycleEventArgs e = new EndCycleEventArgs();
                e.LinkedSystems = Parameters.LinkedSystems;
                e.Action = (Parameters.LinkedAction == 1 ? (int)EndCycleOnLinked.RESETSWITCH : (int)EndCycleOnLinked.STOP);
                OnEndCycle(e);
            }

            return result;
        }

        /// <summary>
        /// Uses only this system's cycle profit and its high-water mark. The target is checked
        /// first; the stop losses only when the target was not hit and SessionStopLoss is below 0.
        /// The fixed stop is tested before the sliding one. Unlike CheckLinkedLimits, no event is
        /// raised.
        /// </summary>
        private bool CheckSessionLimits()
        {
            bool result = false;
            double dCurrentProfit = Parameters.CycleProfit;
            double dHighestProfit = Parameters.CycleHighestProfit;

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, String.Format("CheckLimits: Session Counts: CurrentProfit:{0:F2}, HighestProfit:{1:F2}",
                                            dCurrentProfit,
                                            dHighestProfit));
            }

            if (Math.Round(Parameters.SessionProfitTarget, 2) > 0)
            {
                if (Math.Round(dCurrentProfit, 2) >= Math.Round(Parameters.SessionProfitTarget, 2))
                {
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, String.Format("Limits: Session profit target reached ({0})({1})",
                                                                Math.Round(dCurrentProfit, 2),
                                                                Math.Round(Parameters.SessionProfitTarget, 2)));
                    }
                    result = true;
                    // SessionAction 1 resets the cycle and switches to test; any other value stops
                    // the cycle.
                    switch (Parameters.SessionAction)
                    {
                        case 1: // Reset session and switch back to TEST
                            ResetCycle();
                            SwitchToTest();
                            break;
                        default:  // Stop
                            StopCycle();
                            break;
                    }
                }
            }

            if (!result && (Parameters.SessionStopLoss < 0))
            {
                // Fixed stop: trips once rounded cycle profit is at or below the stop loss itself,
                // e.g. -20.00 against a stop of -20.
                if (Math.Round(dCurrentProfit, 2) <= Math.Round(Parameters.SessionStopLoss, 2))
                {
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, String.Format("Limits: Session stop loss limit reached ({0})({1})",
                                                                Math.Round(dCurrentProfit, 2),
                                                                Math.Round(Parameters.SessionStopLoss, 2)));
                    }
                    result = true;

                    switch (Parameters.SessionAction)
                    {
                        case 1: // Reset session and switch back to TEST
                            ResetCycle();
                            SwitchToTest();
                            break;
                        default:  // Stop
                            StopCycle();
                            break;
                    }
                }
                else if (Parameters.SessionSliding && (Math.Round(dCurrentProfit, 2) <= Math.Round(dHighestProfit + Parameters.SessionStopLoss, 2)))
                {
                    // Sliding stop: trips when profit has fallen the stop-loss amount from its
                    // high. Example: stop -20, high 35 and profit 14 miss the fixed stop, but 14
                    // <= 35 - 20 = 15 trips this one.
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, String.Format("Limits: Session sliding stop loss limit reached ({0})({1})",
                                                                Math.Round(dCurrentProfit, 2),
                                                                Math.Round(dHighestProfit + Parameters.SessionStopLoss, 2)));
                    }
                    result = true;
                    switch (Parameters.SessionAction)
                    {
                        case 1: // Reset session and switch back to TEST
                            ResetCycle();
                            SwitchToTest();
                            break;
                        default:  // Stop
                            StopCycle();
                            break;
                    }
                }
            }

            return result;
        }
        #endregion
        #endregion
    }
}

namespace SyveVo
{
    using System;
    using DevExpress.XtraEditors;
    using MIVEFEN.Data;

    public partial class BettingSystem : XtraUserControl
    {
        /// <summary>
        /// Updates the price-divisor losing run from a settled profit. A loss raises both counters
        /// and adds the negative profit to RecoveryAmount. A win adds its profit; if that brings
        /// RecoveryAmount to zero or above the run is over, otherwise the run goes on and both
        /// counters still rise. Example: RecoveryAmount -6 and a win of 4 gives -2, so the run
        /// continues; a later win of 3 gives +1 and resets the counts.
        /// </summary>
        private void CalculatePriceDivisorRecovery(double profit)
        {
            if (profit <= -0.005)
            {
                //this is a loser
                Parameters.RecoveryRace++;
                // RecoveryAttempt moves in step with RecoveryRace in this plan.
                Parameters.RecoveryAttempt++;
                Parameters.RecoveryAmount += profit;
            }
            else if (profit >= 0.005)
            {
                // this is a winner
                Parameters.RecoveryAmount += profit;
                // Zero counts as recovered, so a run that exactly breaks even is closed.
                if (Parameters.RecoveryAmount >= 0.00)
                {
                    ResetRecoveryCounts();
                }
                else
                {
                    // A win that leaves RecoveryAmount negative still counts as another race in
                    // the run.
                    Parameters.RecoveryRace++;
                    Parameters.RecoveryAttempt++;
                }
            }

            // Both stake fields are cleared on every call, whatever the profit, so no stake exists
            // until CalculatePriceDivisorStake has run.
            this.Parameters.Stake = 0;
            this.Parameters.AdjStake = 0;
        }

        /// <summary>
        /// Sizes the next price-divisor stake from the run state left by
        /// CalculatePriceDivisorRecovery. Outside a run it uses the default stake. Inside a run it
        /// takes the default stake minus RecoveryAmount divided by a divisor; RecoveryAmount is
        /// negative during a run, so this adds a slice of the loss. The divisor is
        /// Back_PriceDivisor_DivLimit at or below Back_PriceDivisor_OddsLimit and the odds
        /// themselves above it.
        /// </summary>
        private void CalculatePriceDivisorStake(double odds, bool dutch, int nUseOdds)
        {
            
            // Dutch bets and an nUseOdds of 0 get a zero stake, and DisplayStake is not touched,
            // so it keeps whatever an earlier call wrote.
            if (dutch || nUseOdds == 0)
            {
                Parameters.Stake = 0;
                Parameters.AdjStake = 0;
                return;
            }

            // RecoveryRace of 0 means no losing run is open.
            if (this.Parameters.RecoveryRace == 0)
            {
                this.Parameters.Stake = this.Parameters.Back_PriceDivisor_DefaultStake;
                this.Parameters.AdjStake = this.Parameters.Stake;
                this.Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }
            else
            {
                // Now to do the calc on the stake
                if (odds <= this.Parameters.Back_PriceDivisor_OddsLimit)
                {
                    // Example: default 2, RecoveryAmount -10, DivLimit 5, odds 4 within a limit of
                    // 6: 2 - (-10 / 5) = 4.00. The result is rounded to two places with banker's
                    // rounding; DivLimit must not be zero.
                    this.Parameters.Stake = Math.Round(this.Parameters.Back_PriceDivisor_DefaultStake - (this.Parameters.RecoveryAmount / this.Parameters.Back_PriceDivisor_DivLimit), 2, MidpointRounding.ToEven);

                    this.Parameters.AdjStake = this.Parameters.Stake;
                    this.Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                }
                else
                {
                    // Example: default 2, RecoveryAmount -10, odds 8 above the limit: 2 - (-10 /
                    // 8) = 3.25, so higher odds add a smaller share of the loss.
                    this.Parameters.Stake = Math.Round(this.Parameters.Back_PriceDivisor_DefaultStake - (this.Parameters.RecoveryAmount / odds), 2, MidpointRounding.ToEven);

                    this.Parameters.AdjStake = this.Parameters.Stake;
                    this.Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                }
            }

        }

        /// <summary>
        /// Returns and stores a stake that is a percentage of a base amount, where the percentage
        /// depends on which odds band the price falls into. BetType 0 reads the Back_Banded
        /// settings and 1 reads the Lay_Banded settings; for any other BetType neither block runs
        /// and the current Stake passes unchanged into AdjStake. After AdjStake is set it calls
        /// DisplayNextStake and returns AdjStake.
        /// </summary>
        private double CalculateBandedStake(double odds)
        {
            // Stays 0 only when neither bet-type block runs.
            double PctToUse = 0;

            if (this.Parameters.BetType == 0) // its a back bet
            {
                // check if we are stake or balance based here
                // this is to cut down on restricting clients

                if (this.Parameters.Back_Banded_StakeType == 1)
                {
                    // StakeType 1 takes the base as a percentage of CurrentBank under
                    // UseVirtualBank, otherwise of GlobalModule.balance; for example 200 at 5
                    // percent gives 10.00. Any other StakeType uses Back_Banded_Stake as the base.
                    if (Parameters.UseVirtualBank)
                        Parameters.DefaultStake = Math.Round((Parameters.CurrentBank) * (Parameters.Back_Banded_BankPct / 100), 2);
                    else
                        Parameters.DefaultStake = Math.Round((GlobalModule.balance) * (Parameters.Back_Banded_BankPct / 100), 2);
                }
                else
                {
                    // The fixed base is copied into the shared DefaultStake, so later readers of
                    // DefaultStake see the banded base.
                    this.Parameters.DefaultStake = this.Parameters.Back_Banded_Stake;
                }

                    
                // Bands are tested in index order and the first match wins, so bounds 0 to 8
                // should rise. A bound below 1.01 turns that band off, and the test is strictly
                // less than, so odds equal to a bound fall into a later band. Example: bounds 2
                // and 4 with the rest 0: odds 3.5 skips band 0 and takes Back_Banded_Pct[1], while
                // odds 4 or 10 falls through to index 9.
                if (this.Parameters.Back_Banded_Odds[0] >= 1.01 && odds < this.Parameters.Back_Banded_Odds[0])
                {
                    PctToUse = (this.Parameters.Back_Banded_Pct[0] / 100);
                }
                else if (this.Parameters.Back_Banded_Odds[1] >= 1.01 && odds < this.Parameters.Back_Banded_Odds[1])
                {
                    PctToUse = (this.Parameters.Back_Banded_Pct[1] / 100);
                }
                else if (this.Parameters.Back_Banded_Odds[2] >= 1.01 && odds < this.Parameters.Back_Banded_Odds[2])
                {
                    PctToUse = (this.Parameters.Back_Banded_Pct[2] / 100);
                }
                else if (this.Parameters.Back_Banded_Odds[3] >= 1.01 && odds < this.Parameters.Back_Banded_Odds[3])
                {
                    PctToUse = (this.Parameters.Back_Banded_Pct[3] / 100);
                }
                else if (this.Parameters.Back_Banded_Odds[4] >= 1.01 && odds < this.Parameters.Back_Banded_Odds[4])
                {
                    PctToUse = (this.Parameters.Back_Banded_Pct[4] / 100);
                }
                else if (this.Parameters.Back_Banded_Odds[5] >= 1.01 && odds < this.Parameters.Back_Banded_Odds[5])
                {
                    PctToUse = (this.Parameters.Back_Banded_Pct[5] / 100);
                }
                else if (this.Parameters.Back_Banded_Odds[6] >= 1.01 && odds < this.Parameters.Back_Banded_Odds[6])
                {
                    PctToUse = (this.Parameters.Back_Banded_Pct[6] / 100);
                }
                else if (this.Parameters.Back_Banded_Odds[7] >= 1.01 && odds < this.Parameters.Back_Banded_Odds[7])
                {
                    PctToUse = (this.Parameters.Back_Banded_Pct[7] / 100);
                }
                else if (this.Parameters.Back_Banded_Odds[8] >= 1.01 && odds < this.Parameters.Back_Banded_Odds[8])
                {
                    PctToUse = (this.Parameters.Back_Banded_Pct[8] / 100);
                }
                else
                {
                    // Index 9 is the catch-all for odds at or above every enabled bound; the odds
                    // and percentage arrays must each hold at least ten items.
                    PctToUse = (this.Parameters.Back_Banded_Pct[9] / 100);
                }

                // Percentages are stored as whole numbers, hence the division by 100 above.
                // Example: base 10 and a band percentage of 50 gives 5.00.
                this.Parameters.Stake = Math.Round(this.Parameters.DefaultStake * PctToUse, 2);
            }
            else if (this.Parameters.BetType == 1) // its a lay bet
            {
                // check if we are stake or balance based here
                // this is to cut down on restricting clients

                if (this.Parameters.Lay_Banded_StakeType == 1)
                {
                    // Same base rule as the back branch, using Lay_Banded_BankPct or
                    // Lay_Banded_Stake.
                    if (Parameters.UseVirtualBank)
                        Parameters.DefaultStake = Math.Round((Parameters.CurrentBank) * (Parameters.Lay_Banded_BankPct / 100), 2);
                    else
                        Parameters.DefaultStake = Math.Round((GlobalModule.balance) * (Parameters.Lay_Banded_BankPct / 100), 2);
                }
                else
                {
                    this.Parameters.DefaultStake = this.Parameters.Lay_Banded_Stake;
                }

                
                // Same first-match banding as the back branch, reading Lay_Banded_Odds and
                // Lay_Banded_Pct, with index 9 as the catch-all.
                if (this.Parameters.Lay_Banded_Odds[0] >= 1.01 && odds < this.Parameters.Lay_Banded_Odds[0])
                {
                    PctToUse = (this.Parameters.Lay_Banded_Pct[0] / 100);
                }
                else if (this.Parameters.Lay_Banded_Odds[1] >= 1.01 && odds < this.Parameters.Lay_Banded_Odds[1])
                {
                    PctToUse = (this.Parameters.Lay_Banded_Pct[1] / 100);
                }
                else if (this.Parameters.Lay_Banded_Odds[2] >= 1.01 && odds < this.Parameters.Lay_Banded_Odds[2])
                {
                    PctToUse = (this.Parameters.Lay_Banded_Pct[2] / 100);
                }
                else if (this.Parameters.Lay_Banded_Odds[3] >= 1.01 && odds < this.Parameters.Lay_Banded_Odds[3])
                {
                    PctToUse = (this.Parameters.Lay_Banded_Pct[3] / 100);
                }
                else if (this.Parameters.Lay_Banded_Odds[4] >= 1.01 && odds < this.Parameters.Lay_Banded_Odds[4])
                {
                    PctToUse = (this.Parameters.Lay_Banded_Pct[4] / 100);
                }
                else if (this.Parameters.Lay_Banded_Odds[5] >= 1.01 && odds < this.Parameters.Lay_Banded_Odds[5])
                {
                    PctToUse = (this.Parameters.Lay_Banded_Pct[5] / 100);
                }
                else if (this.Parameters.Lay_Banded_Odds[6] >= 1.01 && odds < this.Parameters.Lay_Banded_Odds[6])
                {
                    PctToUse = (this.Parameters.Lay_Banded_Pct[6] / 100);
                }
                else if (this.Parameters.Lay_Banded_Odds[7] >= 1.01 && odds < this.Parameters.Lay_Banded_Odds[7])
                {
                    PctToUse = (this.Parameters.Lay_Banded_Pct[7] / 100);
                }
                else if (this.Parameters.Lay_Banded_Odds[8] >= 1.01 && odds < this.Parameters.Lay_Banded_Odds[8])
                {
                    PctToUse = (this.Parameters.Lay_Banded_Pct[8] / 100);
                }
                else 
                {
                    PctToUse = (this.Parameters.Lay_Banded_Pct[9] / 100);
                }

                this.Parameters.Stake = Math.Round(this.Parameters.DefaultStake * PctToUse, 2);
            }

            // AdjStake always equals the rounded Stake here; this plan applies no cap.
            this.Parameters.AdjStake = this.Parameters.Stake;
            DisplayNextStake();
            return Parameters.AdjStake;
        }

        /// <summary>
        /// Works out a back stake that wins back the open loss. It first sets the base DefaultStake
        /// by Back_PctRecovery_StakeType: 1 is a percentage of the bank with an optional ratchet, 2
        /// is the target profit, and any other value is the fixed Back_PctRecovery_DefaultStake.
        /// Outside a run it stakes the base, or for type 2 the stake that wins the target. Inside a
        /// run it stakes enough to win Back_PctRecovery_RecoveryStake, optionally plus the target
        /// or the base. Single bets turn amounts into stakes by dividing by (odds - 1), so odds
        /// must be above 1; dutch bets use the amounts as they are.
        /// </summary>
        private void CalculateBackPctRecoveryStake(double odds, bool dutch, int nRaceNo)
        {
            double PctToRecover = 0;


            if (this.Parameters.Back_PctRecovery_StakeType == 1)
            {
                // percentage stake selected
                // work out our reserve amount to use as default stake

                if (Parameters.UseVirtualBank)
                    Parameters.DefaultStake = Math.Round(this.Parameters.CurrentBank * (this.Parameters.Back_PctRecovery_BankPct / 100), 2);
                else
                    this.Parameters.DefaultStake = Math.Round(GlobalModule.balance * (this.Parameters.Back_PctRecovery_BankPct / 100), 2);

                //check if ratchet is on
                if (this.Parameters.Back_PctRecovery_Ratchet)
                {
                    // Ratchet: the base never drops below UKRatchetStake, and a value under 0.01
                    // counts as unset. Example: a ratchet of 10 and a new base of 9 keeps 10; a
                    // new base of 12 lifts the ratchet to 12. UKRatchetStake is also read by the
                    // lay recovery and fixed-percentage plans.
                    if (this.Parameters.DefaultStake < this.Parameters.UKRatchetStake && this.Parameters.UKRatchetStake >= 0.01)
                    {
                        this.Parameters.DefaultStake = this.Parameters.UKRatchetStake;
                    }
                    else
                    {
                        this.Parameters.UKRatchetStake = this.Parameters.DefaultStake;
                    }
                }

                // For type 2 DisplayStake is not set here; the later stake steps set it.
                this.Parameters.DisplayStake = this.Parameters.DefaultStake.ToString("F2");
            }
            else if (this.Parameters.Back_PctRecovery_StakeType == 2)
            {
                // For type 2 DefaultStake holds a profit target, not a stake.
                this.Parameters.DefaultStake = this.Parameters.Back_PctRecovery_TargetProfit;
            }
            else
            {
                this.Parameters.DefaultStake = this.Parameters.Back_PctRecovery_DefaultStake;
                this.Parameters.DisplayStake = this.Parameters.Back_PctRecovery_DefaultStake.ToString("F2");
            }

            // The computed base is copied back into Back_PctRecovery_DefaultStake, which the rest
            // of this method reads. For types 1 and 2 this replaces that setting with the
            // bank-based amount or the target.
            this.Parameters.Back_PctRecovery_DefaultStake = this.Parameters.DefaultStake;

            // No open run: the recovery amount is cleared so a new run starts from zero.
            if (this.Parameters.RecoveryRace == 0)
            {
                this.Parameters.Back_PctRecovery_RecoveryStake = 0;

                if (this.Parameters.Back_PctRecovery_StakeType == 2) // target profit is the staking method
                {
                    if (dutch == false) // this is a single bet and so not a dutch or splits
                    {
                        if (this.Parameters.Back_PctRecovery_ProfitPerRace)
                        {
                            // Profit per race multiplies the target by the races since the last
                            // win. Example: target 2, TotalRecoveryRaces 5, PctRecoveryLastWin 3,
                            // odds 5: 2 * 2 / 4 = 1.00. This count is neither clamped nor
                            // incremented, unlike the in-run branches below.
                            this.Parameters.Stake = Math.Round(this.Parameters.Back_PctRecovery_TargetProfit * (this.Parameters.TotalRecoveryRaces - this.Parameters.PctRecoveryLastWin) / (odds - 1), 2, MidpointRounding.ToEven);
                        }
                        else
                        {
                            // Example: target 3 at odds 4 gives 3 / 3 = 1.00, which wins 3.00.
                            this.Parameters.Stake = Math.Round(this.Parameters.Back_PctRecovery_TargetProfit / (odds - 1), 2, MidpointRounding.ToEven);
                        }  
                    }
                    else if (dutch == true)
                    {
                        // use profit per race option or not
                        if (this.Parameters.Back_PctRecovery_ProfitPerRace)
                            this.Parameters.Stake = Math.Round(this.Parameters.Back_PctRecovery_TargetProfit * (this.Parameters.TotalRecoveryRaces - this.Parameters.PctRecoveryLastWin), 2, MidpointRounding.ToEven);
                        else
                            this.Parameters.Stake = Math.Round(this.Parameters.Back_PctRecovery_TargetProfit, 2, MidpointRounding.ToEven);
                    }
                }
                else
                {
                    // Types other than 2 stake the base amount as it is.
                    this.Parameters.Stake = this.Parameters.Back_PctRecovery_DefaultStake;
                }

                this.Parameters.AdjStake = this.Parameters.Stake;
                this.Parameters.DisplayStake = this.Parameters.AdjStake.ToString("F2");
                // Returning here skips the in-run calculation below.
                return;
            }

            if (!dutch)
            {
                // This is the stake that wins RecoveryStake at these odds. Example: RecoveryStake
                // 20 at odds 5 gives 20 / 4 = 5.00.
                PctToRecover = Math.Round((this.Parameters.Back_PctRecovery_RecoveryStake / (odds - 1)), 2, MidpointRounding.ToEven);

                // With RecoverAim on, the usual aim is added on top: for type 2 the stake that
                // wins the target, otherwise the base stake added directly without dividing by the
                // odds.
                if (this.Parameters.Back_PctRecovery_RecoverAim == true)
                {
                    if (this.Parameters.Back_PctRecovery_StakeType == 2)
                    {
                        if (this.Parameters.Back_PctRecovery_ProfitPerRace)
                        {
                            // work this out from the last win
                            int n = this.Parameters.TotalRecoveryRaces - this.Parameters.PctRecoveryLastWin;

                            // n is clamped at zero and, once a win has been recorded, counts the
                            // current race as well. Example: TotalRecoveryRaces 6 and
                            // PctRecoveryLastWin 3 give n = 3 + 1 = 4; a target of 2 at odds 5
                            // adds 2 * 4 / 4 = 2.00, making 7.00 with the 5.00 above.
                            if (n < 0)
                                n = 0;
                            if (this.Parameters.PctRecoveryLastWin > 0)
                                n++;

                            PctToRecover += Math.Round((this.Parameters.Back_PctRecovery_TargetProfit * n) / (odds - 1), 2, MidpointRounding.ToEven);
                        }
                        else
                        {
                            PctToRecover += Math.Round(this.Parameters.Back_PctRecovery_TargetProfit / (odds - 1), 2, MidpointRounding.ToEven);

                        }
                    }
                    else
                    {
                        PctToRecover = PctToRecover + this.Parameters.Back_PctRecovery_DefaultStake;
                    }
                }
            }
            else
            {
                // Dutch bets take the amount to recover from PctRecoveryTargetThisBet as it stands
                // and do not read Back_PctRecovery_RecoveryStake. Nothing in this branch is
                // divided by the odds.
                PctToRecover = this.Parameters.PctRecoveryTargetThisBet;

                if (this.Parameters.Back_PctRecovery_RecoverAim == true)
                {
                    if (this.Parameters.Back_PctRecovery_StakeType == 2)
                    {
                        if (this.Parameters.Back_PctRecovery_ProfitPerRace)
                        {
                            // work this out from the last win
                            int n = this.Parameters.TotalRecoveryRaces - this.Parameters.PctRecoveryLastWin;
                            if (n < 0)
                                n = 0;
                            if (this.Parameters.PctRecoveryLastWin > 0)
                                n++;

                            // Same n rule as the single-bet branch, without the odds: a target of
                            // 2 with n 4 adds 8.00.
                            PctToRecover += Math.Round(this.Parameters.Back_PctRecovery_TargetProfit * n, 2, MidpointRounding.ToEven);
                        }
                        else
                        {
                            PctToRecover += Math.Round(this.Parameters.Back_PctRecovery_TargetProfit, 2, MidpointRounding.ToEven);

                        }
                    }
                    else
                    {
                        PctToRecover = PctToRecover + this.Parameters.Back_PctRecovery_DefaultStake;
                    }
                }
            }

            // Stake is not rounded again here, because each part was rounded when it was added.
            this.Parameters.Stake = PctToRecover;
            this.Parameters.AdjStake = this.Parameters.Stake;
            this.Parameters.DisplayStake = this.Parameters.AdjStake.ToString("F2");

        }

        /// <summary>
        /// Lay version of percentage recovery, with no target-profit type and no odds. The base
        /// comes from Lay_PctRecovery_StakeType (1 is a bank percentage with the shared ratchet,
        /// otherwise the fixed Lay_PctRecovery_DefaultStake) and is written back to that field.
        /// Outside a run it stakes the base and clears Lay_PctRecovery_RecoveryStake. Inside a run
        /// it stakes the recovery amount, plus the base when RecoverAim is set. Example: recovery
        /// 12 and base 3 with RecoverAim gives 15.00.
        /// </summary>
        void CalculateLayPctRecoveryStake(int nRaceNo)
        {
            if (this.Parameters.Lay_PctRecovery_StakeType == 1)
            {
                // percentage stake selected
                // work out our reserve amount to use as default stake

                if (Parameters.UseVirtualBank)
                    Parameters.DefaultStake = Math.Round(this.Parameters.CurrentBank * (this.Parameters.Lay_PctRecovery_BankPct / 100), 2);
                else
                    this.Parameters.DefaultStake = Math.Round(GlobalModule.balance * (this.Parameters.Lay_PctRecovery_BankPct / 100), 2);

                //check if ratchet is on
                if (this.Parameters.Lay_PctRecovery_Ratchet)
                {
                    // Same ratchet rule as the back plan, on the same UKRatchetStake, so a floor
                    // raised by one plan applies to the others.
                    if (this.Parameters.DefaultStake < this.Parameters.UKRatchetStake && this.Parameters.UKRatchetStake >= 0.01)
                    {
                        this.Parameters.DefaultStake = this.Parameters.UKRatchetStake;
                    }
                    else
                    {
                        this.Parameters.UKRatchetStake = this.Parameters.DefaultStake;
                    }
                }
            }
            else
            {
                this.Parameters.DefaultStake = this.Parameters.Lay_PctRecovery_DefaultStake;
            }

            // The written-back base is what the stake steps below read.
            this.Parameters.Lay_PctRecovery_DefaultStake = this.Parameters.DefaultStake;

            // RecoveryRace of 0 means no run is open, so the stake is just the base.
            if (this.Parameters.RecoveryRace == 0)
            {
                this.Parameters.Lay_PctRecovery_RecoveryStake = 0;
                this.Parameters.Stake = this.Parameters.Lay_PctRecovery_DefaultStake;
                this.Parameters.AdjStake = this.Parameters.Stake;
            }
            else
            {
                if (this.Parameters.Lay_PctRecovery_RecoverAim)
                {
                    this.Parameters.Stake = this.Parameters.Lay_PctRecovery_RecoveryStake + this.Parameters.Lay_PctRecovery_DefaultStake;
                    this.Parameters.AdjStake =  this.Parameters.Stake;
                }
                else
                {
                    this.Parameters.Stake = this.Parameters.Lay_PctRecovery_RecoveryStake;
                    this.Parameters.AdjStake = this.Parameters.Stake;
                }
            }

            
            // DisplayStake is refreshed on every path through this method.
            this.Parameters.DisplayStake = this.Parameters.AdjStake.ToString("F2");
        }

        /// <summary>
        /// Stakes a fixed percentage of a bank that grows by the open loss. On a loss, or on a win
        /// that leaves RecoveryAmount negative, the stake is Back_Bookies_BankPct of
        /// Back_Bookies_Bank minus RecoveryAmount. A win that recovers everything resets the counts
        /// and goes back to that percentage of the bank alone. A break-even profit leaves Stake
        /// unchanged, but AdjStake and DisplayStake are still refreshed from it.
        /// </summary>
        private void CalculateBookiesBankStake(double profit)
        {
            double nRatio;

            //Equal profit means no change

            if (profit <= -0.005)
            {
                //this is a loser
                Parameters.RecoveryRace++;
                Parameters.RecoveryAttempt++;
                Parameters.RecoveryAmount += profit;

                // RecoveryAmount is negative here, so subtracting it adds the loss. Example: bank
                // 100, RecoveryAmount -20, 5 percent: 120 * 0.05 = 6.00.
                nRatio = this.Parameters.Back_Bookies_Bank - Parameters.RecoveryAmount;
                Parameters.Stake = Math.Round(nRatio * (this.Parameters.Back_Bookies_BankPct / 100), 2, MidpointRounding.ToEven);
            }
            else if (profit >= 0.005)
            {
                // this is a winner
                Parameters.RecoveryAmount += profit;
                // Reaching zero or above counts as fully recovered; on a bank of 100 at 5 percent
                // the stake goes back to 5.00.
                if (Parameters.RecoveryAmount >= 0.00)
                {
                    ResetRecoveryCounts();
                    Parameters.Stake = Math.Round(this.Parameters.Back_Bookies_Bank * (this.Parameters.Back_Bookies_BankPct / 100), 2, MidpointRounding.ToEven);
                }
                else
                {
                    Parameters.RecoveryRace++;
                    Parameters.RecoveryAttempt++;

                    // A partial recovery shrinks the grown bank: RecoveryAmount -8 on a bank of
                    // 100 at 5 percent gives 108 * 0.05 = 5.40.
                    nRatio = this.Parameters.Back_Bookies_Bank - Parameters.RecoveryAmount;
                    Parameters.Stake = Math.Round(nRatio * (this.Parameters.Back_Bookies_BankPct / 100), 2, MidpointRounding.ToEven);
                }
            }
            this.Parameters.AdjStake = this.Parameters.Stake;
            this.Parameters.DisplayStake = this.Parameters.AdjStake.ToString("F2");
        }

        /// <summary>
        /// Stakes the default times a multiplier from GetFibonacciSeq for the current RecoveryRace.
        /// A loss moves one step along; reaching the configured sequence length gives up the run
        /// and goes back to the default. A win either resets fully or moves back two steps, as
        /// chosen below. A break-even profit changes neither the counters nor any stake field.
        /// </summary>
        void CalculateFibonacciStake(double profit)
        {
            if (profit <= -0.005)
            {
                //this is a loser
                Parameters.RecoveryRace++;
                // RecoveryAttempt is set to 1 rather than counted up in this plan.
                Parameters.RecoveryAttempt = 1;
                Parameters.RecoveryAmount += profit;

                // BetType 0 reads the Back_Fibonacci settings; every other BetType reads the
                // Lay_Fibonacci settings in the branch below.
                if (this.Parameters.BetType == 0)  // back bet
                {
                    // Example: with a sequence length of 5, the loss that brings RecoveryRace to 5
                    // resets, so a run only stakes at positions 1 to 4.
                    if (Parameters.RecoveryRace >= this.Parameters.Back_Fibonacci_SeqLength)
                    {
                        Parameters.Stake = this.Parameters.Back_Fibonacci_DefaultStake;
                        Parameters.AdjStake = this.Parameters.Back_Fibonacci_DefaultStake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");

                        ResetRecoveryCounts();
                    }
                    else
                    {
                        // The product is not rounded here.
                        Parameters.Stake = this.Parameters.Back_Fibonacci_DefaultStake * GetFibonacciSeq(Parameters.RecoveryRace);
                        Parameters.AdjStake = Parameters.Stake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    }
                }
                else // lay bet
                {
                    // Same length limit as the back branch, using Lay_Fibonacci_SeqLength.
                    if (Parameters.RecoveryRace >= this.Parameters.Lay_Fibonacci_SeqLength)
                    {
                        Parameters.Stake = this.Parameters.Lay_Fibonacci_DefaultStake;
                        Parameters.AdjStake = this.Parameters.Lay_Fibonacci_DefaultStake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");

                        ResetRecoveryCounts();
                    }
                    else
                    {
                        Parameters.Stake = this.Parameters.Lay_Fibonacci_DefaultStake * GetFibonacciSeq(Parameters.RecoveryRace);
                        Parameters.AdjStake = Parameters.Stake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    }
                }
            }
            else if (profit >= 0.005)
            {
                // Lay wins, and back wins with Back_Fibonacci_Reset set, go straight back to the
                // default and end the run. Back wins without the flag, and wins for any BetType
                // other than 0 or 1, move back along the sequence instead.
                if (this.Parameters.BetType == 1 ||
                   (this.Parameters.BetType == 0 && this.Parameters.Back_Fibonacci_Reset))
                {
                    //this is a winner, go back to the default stake
                    if (this.Parameters.BetType == 0)
                    {
                        Parameters.Stake = this.Parameters.Back_Fibonacci_DefaultStake;
                        Parameters.AdjStake = this.Parameters.Back_Fibonacci_DefaultStake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    }
                    else
                    {
                        Parameters.Stake = this.Parameters.Lay_Fibonacci_DefaultStake;
                        Parameters.AdjStake = this.Parameters.Lay_Fibonacci_DefaultStake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    }
                    ResetRecoveryCounts();
                }
                else
                {
                    // Moves back two steps and clamps at 0. Example: position 4 goes to 2, and
                    // position 1 goes to 0. The stake is then built from
                    // Back_Fibonacci_DefaultStake whatever the BetType, and the other counters are
                    // not reset.
                    Parameters.RecoveryRace = Parameters.RecoveryRace - 2;
                    Parameters.RecoveryAmount -= profit;
                    if (Parameters.RecoveryRace < 0)
                    {
                        Parameters.RecoveryRace = 0;
                    }
                    Parameters.Stake = this.Parameters.Back_Fibonacci_DefaultStake * GetFibonacciSeq(Parameters.RecoveryRace);
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                }
            }
        }

        /// <summary>
        /// Fixed-profit back and fixed-liability lay staking, which keeps no losing run, so the
        /// counts are reset on every call. For single bets with usable odds, the configured amount
        /// (or a positive override) is divided by (odds - 1). Otherwise the amount is used as the
        /// stake itself, and for lays bReturnLiability is set so the caller knows Stake holds a
        /// liability.
        /// </summary>
        private void CalculateFixedLiabiltyStake(double odds, bool dutch, int nUseOdds, bool bUseProjBSP, bool bUseFixedLiability, double dOveriddenLiability, out bool bReturnLiability)
        {
            ResetRecoveryCounts();
            bReturnLiability = false;


            if (this.Parameters.BetType == 0)  // this is a back bet
            {
                // The && operators bind tighter than ||, so the amount is converted only when the
                // bet is not dutch and either nUseOdds is nonzero, or nUseOdds is 0 with
                // bUseProjBSP set. Dutch bets always take the raw amount.
                if (nUseOdds == 0  && bUseProjBSP != false && !dutch ||
                        nUseOdds != 0 && !dutch)
                {
                    // An override of at least 0.01 replaces the configured amount. Example: an
                    // override of 10 at odds 3 gives 10 / 2 = 5.00.
                    if (dOveriddenLiability >= 0.01)
                    {
                        Parameters.Stake = Math.Round(dOveriddenLiability / (odds - 1), 2, MidpointRounding.ToEven);
                    }
                    else
                    {
                        // Example: a profit of 6 at odds 4 gives a 2.00 stake, which wins 6.00.
                        Parameters.Stake = Math.Round(this.Parameters.Back_FixedProfit_Profit / (odds - 1), 2, MidpointRounding.ToEven); 
                    }
                }
                else
                {
                    // Without converting odds, the profit figure itself is passed on as the stake.
                    Parameters.Stake = this.Parameters.Back_FixedProfit_Profit;
                }
                
                
                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }
            else
            {
                // Same rule as the back branch, except that the projected-price case is also
                // skipped when bUseFixedLiability is set.
                if (nUseOdds == 0  && bUseProjBSP != false && !dutch && !bUseFixedLiability ||
                        nUseOdds != 0 && !dutch)
                {
                    if (dOveriddenLiability >= 0.01)
                    {
                        // For a lay, liability / (odds - 1) gives the lay stake: a liability of 30
                        // at odds 4 gives 10.00.
                        Parameters.Stake = Math.Round(dOveriddenLiability / (odds - 1), 2, MidpointRounding.ToEven);
                    }
                    else
                    {
                        Parameters.Stake = Math.Round(this.Parameters.Lay_FixedLiab_Liability / (odds - 1), 2, MidpointRounding.ToEven); 
                    }
                }
                else
                {
                    // Here Stake holds the liability amount, and the out flag marks it as one.
                    Parameters.Stake = this.Parameters.Lay_FixedLiab_Liability;
                    bReturnLiability = true;
                }
                
            
                Parameters.AdjStake = Parameters.Stake;
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }

            
        }

         /// <summary>
         /// Platinum back staking is counted in points, with a minimum that is lower or higher for
         /// split bets as configured. Points at or below the minimum are lifted to it. With
         /// StakeType 1 that also recomputes the per-point Back_Platinum_Stake from the bank and
         /// sets Stake to points times per point. Otherwise Stake keeps its earlier value and only
         /// AdjStake and DisplayStake are refreshed from it.
         /// </summary>
         void CalculateBackPlatinumStake(bool isSplitBet)
        {
            int nMinPoints = (isSplitBet) ? this.Parameters.Back_Platinum_MinSplit : this.Parameters.Back_Platinum_MinPoints;

            if (this.Parameters.Back_Platinum_StakeType == 1)
            {
                // use percentage method
                // check if points are less than min points
                if (this.Parameters.Back_Platinum_Points <= nMinPoints)
                {
                    // Example: balance 1000 at 1 percent gives 10.00 per point; with a minimum of
                    // 3 points the stake is 30.00.
                    this.Parameters.Back_Platinum_Points = nMinPoints;

                    if (Parameters.UseVirtualBank)
                    {
                        this.Parameters.Back_Platinum_Stake = Math.Round(Parameters.CurrentBank * (this.Parameters.Back_Platinum_BankPct / 100), 2, MidpointRounding.ToEven);
                        this.Parameters.Stake = Math.Round(this.Parameters.Back_Platinum_Points * this.Parameters.Back_Platinum_Stake, 2, MidpointRounding.ToEven);
                    }
                    else
                    {
                        this.Parameters.Back_Platinum_Stake = Math.Round(GlobalModule.balance * (this.Parameters.Back_Platinum_BankPct / 100), 2, MidpointRounding.ToEven);
                        this.Parameters.Stake = Math.Round(this.Parameters.Back_Platinum_Points * this.Parameters.Back_Platinum_Stake, 2, MidpointRounding.ToEven);
                    }
                }
            }
            else
            {
                //use stake max out at min points value
                if (this.Parameters.Back_Platinum_Points <= nMinPoints)
                {
                    this.Parameters.Back_Platinum_Points = nMinPoints;
                }
            }

            // When points stay above the minimum, or the stake type is not 1, this republishes
            // whatever Stake already holds.
            this.Parameters.AdjStake = Parameters.Stake;
            this.Parameters.DisplayStake = this.Parameters.AdjStake.ToString("F2");
        }

        /// <summary>
        /// Sets up the retirement plan on first use. A stored target at or below half a penny
        /// counts as unset. In that case it stakes Back_FixedPct_BankPct of the bank, sets the
        /// target to that stake times Back_Retirement_Divisor, and starts the target sequence with
        /// that single target. Once a target exists, Stake is not recalculated here, only
        /// republished.
        /// </summary>
        private void CalculateBackRetirementStake()
        {
            // if target is less than half a penny - ie it actually is zero - then we need to set it
            // because we are starting and just loaded the system
            if (this.Parameters.Back_Retirement_Target <= 0.005)
            {
                if (Parameters.UseVirtualBank)
                {
                    // This plan reads the fixed-percentage setting for its bank share, not a
                    // retirement-specific one.
                    this.Parameters.Stake = Math.Round(this.Parameters.CurrentBank * (this.Parameters.Back_FixedPct_BankPct / 100), 2, MidpointRounding.ToEven);

                    // Example: bank 500 at 2 percent stakes 10.00; a divisor of 5 gives a target
                    // of 50.00.
                    this.Parameters.Back_Retirement_Target = Math.Round(this.Parameters.Stake * this.Parameters.Back_Retirement_Divisor, 2, MidpointRounding.ToEven);
                    this.Parameters.Back_Retirement_CurrentTarget = this.Parameters.Back_Retirement_Target;

                    this.Parameters.Back_Retirement_SeqNo = 0;
                    // The list is cleared before the first target is added, so after setup it
                    // holds exactly one entry and SeqNo 0 points at it.
                    this.Parameters.Back_Retirement_SeqTargets.Clear();
                    this.Parameters.Back_Retirement_SeqTargets.Add(this.Parameters.Back_Retirement_Target);
                }
                else
                {
                    this.Parameters.Stake = Math.Round(GlobalModule.balance * (this.Parameters.Back_FixedPct_BankPct / 100), 2, MidpointRounding.ToEven);

                    this.Parameters.Back_Retirement_Target = Math.Round(this.Parameters.Stake * this.Parameters.Back_Retirement_Divisor, 2, MidpointRounding.ToEven);
                    this.Parameters.Back_Retirement_CurrentTarget = this.Parameters.Back_Retirement_Target;

                    this.Parameters.Back_Retirement_SeqNo = 0;
                    this.Parameters.Back_Retirement_SeqTargets.Clear();
                    this.Parameters.Back_Retirement_SeqTargets.Add(this.Parameters.Back_Retirement_Target);
                }
            }

            this.Parameters.AdjStake = this.Parameters.Stake;
            this.Parameters.DisplayStake = this.Parameters.AdjStake.ToString("F2");
        }

        /// <summary>
        /// Stakes a fixed share of the bank for back (BetType 0) or lay (any other BetType), with
        /// an optional ratchet floor. RecoveryRace is increased first. Without the ratchet the
        /// counts are reset. With the ratchet, RecoveryRace goes back to 0 whenever the new stake
        /// reaches or lifts the floor, so it counts the bets staked at the floor since it last
        /// rose.
        /// </summary>
        private void CalculateFixedPctStake(int country)
        {
            double FixedBack;

            Parameters.RecoveryRace += 1;

            if (this.Parameters.BetType == 0)  // back
            {
                if (this.Parameters.Back_FixedPct_Ratchet != true)
                {
                    ResetRecoveryCounts();
                }

                if (Parameters.UseVirtualBank)
                {
                    FixedBack = Math.Round(this.Parameters.CurrentBank * (this.Parameters.Back_FixedPct_BankPct / 100), 2, MidpointRounding.ToEven);

                    if (this.Parameters.Back_FixedPct_Ratchet) //ratchet is on
                    {
                        // Example: ratchet 10, balance 450 at 2 percent gives 9.00, so the stake
                        // stays 10.00 and RecoveryRace keeps counting. A balance of 600 gives
                        // 12.00, which lifts the ratchet to 12 and sets RecoveryRace to 0.
                        if (FixedBack < this.Parameters.UKRatchetStake && this.Parameters.UKRatchetStake >= 0.01)
                        {
                            FixedBack = this.Parameters.UKRatchetStake;
                        }
                        else
                        {
                            this.Parameters.UKRatchetStake = FixedBack;
                            this.Parameters.RecoveryRace = 0;
                        }
                    }  
                }
                else
                {
                    FixedBack = Math.Round(GlobalModule.balance * (this.Parameters.Back_FixedPct_BankPct / 100), 2, MidpointRounding.ToEven);

                    if (this.Parameters.Back_FixedPct_Ratchet) //ratchet is on
                    {
                        if (FixedBack < this.Parameters.UKRatchetStake && this.Parameters.UKRatchetStake >= 0.01)
                        {
                            FixedBack = this.Parameters.UKRatchetStake;
                        }
                        else
                        {
                            this.Parameters.UKRatchetStake = FixedBack;
                            this.Parameters.RecoveryRace = 0;
                        }
                    } 
                }

                
                // The stake is already rounded to two places when it is worked out.
                this.Parameters.Stake = FixedBack;
            }
            else  // its lay
            {
                if (this.Parameters.Lay_FixedPct_Ratchet != true)
                {
                    ResetRecoveryCounts();
                }

                if (Parameters.UseVirtualBank)
                {
                    FixedBack = Math.Round(this.Parameters.CurrentBank * (this.Parameters.Lay_FixedPct_BankPct / 100), 2, MidpointRounding.ToEven);
                    // Same ratchet rule as the back branch, on the same UKRatchetStake, using
                    // Lay_FixedPct_BankPct.
                    if (this.Parameters.Lay_FixedPct_Ratchet) //ratchet is on
                    {
                        if (FixedBack < this.Parameters.UKRatchetStake && this.Parameters.UKRatchetStake >= 0.01)
                        {
                            FixedBack = this.Parameters.UKRatchetStake;
                        }
                        else
                        {
                            this.Parameters.UKRatchetStake = FixedBack;
                            this.Parameters.RecoveryRace = 0;
                        }
                    } 
                }
                else
                {
                    FixedBack = Math.Round(GlobalModule.balance * (this.Parameters.Lay_FixedPct_BankPct / 100), 2, MidpointRounding.ToEven);
                    if (this.Parameters.Lay_FixedPct_Ratchet) //ratchet is on
                    {
                        if (FixedBack < this.Parameters.UKRatchetStake && this.Parameters.UKRatchetStake >= 0.01)
                        {
                            FixedBack = this.Parameters.UKRatchetStake;
                        }
                        else
                        {
                            this.Parameters.UKRatchetStake = FixedBack;
                            this.Parameters.RecoveryRace = 0;
                        }
                    } 
                }
                
                this.Parameters.Stake = FixedBack;
            }

            this.Parameters.AdjStake = this.Parameters.Stake;
            this.Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
        }

        /// <summary>
        /// Lay staking that recovers a loss in quarters. A loss starts an attempt and adds a
        /// quarter of that loss to the base stake. That raised stake is then kept while wins move
        /// RecoveryRace from 1 to 4, and the fourth win ends the attempt. A loss during the second
        /// attempt, or at race 4 of the first, gives up and goes back to Lay_HiPro_Stake.
        /// </summary>
        private void CalculateHiProStake(double profit)
        {
            double pc;

            if (profit <= -0.005)
            {
                //this is a loser
                if ((this.Parameters.RecoveryAttempt == 2) || (this.Parameters.RecoveryAttempt == 1 && this.Parameters.RecoveryRace == 4))
                {
                    // Giving up resets the counts and returns to the base stake.
                    ResetRecoveryCounts();
                    this.Parameters.Stake = this.Parameters.Lay_HiPro_Stake;
                }
                else
                {
                    // RecoveryAmount is replaced by this loss, not added to it, so the stake only
                    // covers the latest loss.
                    Parameters.RecoveryRace = 1;
                    Parameters.RecoveryAttempt += 1;
                    Parameters.RecoveryAmount = profit;
                    // Example: base 10 and a loss of 20 gives a quarter of 5.00 and a stake of
                    // 15.00.
                    pc = (-Parameters.RecoveryAmount / 4);
                    Parameters.Stake = Math.Round((this.Parameters.Lay_HiPro_Stake + pc), 2, MidpointRounding.ToEven);
                }
            }
            else if (profit >= 0.005)
            {
                // this is a winner
                if (Parameters.RecoveryRace == 4)
                {
                    // The fourth win of an attempt ends recovery. After a loss the wins move
                    // RecoveryRace 1 to 2 to 3 to 4, and the next win resets.
                    ResetRecoveryCounts();
                    Parameters.Stake = this.Parameters.Lay_HiPro_Stake;
                }
                else if (Parameters.RecoveryAttempt >= 1)
                {
                    // Wins outside an attempt, with RecoveryAttempt at 0, change nothing, so the
                    // stake stays as it was.
                    Parameters.RecoveryRace++;
                }
            }
            

            this.Parameters.AdjStake = this.Parameters.Stake;
            this.Parameters.DisplayStake = this.Parameters.AdjStake.ToString("F2");
        }

        /// <summary>
        /// Lay staking that raises the stake to cover the total loss so far. Each loss adds the
        /// lost amount to RecoveryAmount and stakes it, until Lay_Ladder_ResetAfter losses in a row
        /// end the run. Any win goes back to Lay_Ladder_DefaultStake. A break-even profit changes
        /// nothing.
        /// </summary>
        void CalculateLadderStake(double profit)
        {
            // this is a loser
            if (profit <= -0.005)
            {
                // Both counters rise by one for each loss in a row.
                Parameters.RecoveryRace++;
                this.Parameters.RecoveryAttempt++;

                // Example: with ResetAfter 3, the third loss in a row resets to the default
                // instead of climbing again.
                if (this.Parameters.RecoveryAttempt >= this.Parameters.Lay_Ladder_ResetAfter)
                {
                    Parameters.Stake = this.Parameters.Lay_Ladder_DefaultStake;
                    this.Parameters.AdjStake = this.Parameters.Lay_Ladder_DefaultStake;
                    this.Parameters.DisplayStake = this.Parameters.AdjStake.ToString("F2");

                    // reset counts
                    ResetRecoveryCounts();
                }
                else
                {
                    // only add the default stake onto the liability if this is the first
                    if (this.Parameters.RecoveryAttempt == 1)
                        Parameters.RecoveryAmount = Math.Round((-1 * profit) + this.Parameters.Lay_Ladder_DefaultStake, 2, MidpointRounding.AwayFromZero);
                    else
                        Parameters.RecoveryAmount += Math.Round((-1 * profit), 2, MidpointRounding.AwayFromZero);

                    // The stake equals the running total: default 2 and a first loss of 2 gives
                    // 4.00; a next loss of 4 gives 8.00. Amounts are rounded away from zero.
                    Parameters.Stake = Parameters.RecoveryAmount;
                    this.Parameters.AdjStake = Parameters.RecoveryAmount;
                    this.Parameters.DisplayStake = this.Parameters.AdjStake.ToString("F2");
                }
            }
            else if (profit >= 0.005)
            {
                //this is a winner, reset the stake to default
                this.Parameters.Stake = this.Parameters.Lay_Ladder_DefaultStake;
                this.Parameters.AdjStake = this.Parameters.Lay_Ladder_DefaultStake;
                this.Parameters.DisplayStake = this.Parameters.AdjStake.ToString("F2");

                //reset counters - we haven't lost
                ResetRecoveryCounts();
            }
        }

        /// <summary>
        /// Staking for the Back14 and Lay14 plans. Each loss adds one default stake to the stake,
        /// up to four times the default. After that the stake is held until wins bring
        /// RecoveryAmount back to within a penny of zero, which returns to the default and resets
        /// the counts.
        /// </summary>
        private void Calculate14Stake(double profit)
        {
            double recoveryAmount;
            double defaultStake;
            if (Parameters.BetType == 0)
            {
                // The cap is four default stakes; BetType 0 uses the back default and any other
                // BetType the lay default.
                recoveryAmount = this.Parameters.Back_Back14_DefaultStake * 4;
                defaultStake = this.Parameters.Back_Back14_DefaultStake;
            }
            else
            {
                recoveryAmount = this.Parameters.Lay_Lay14_DefaultStake * 4;
                defaultStake = this.Parameters.Lay_Lay14_DefaultStake;
            }

            // this is a loser
            // if stake is less than the default stake * 4
            //  add the default stake to the stake
            // else use that stake until a winner
            if (profit <= -0.005)
            {
                // The loss is counted and added to RecoveryAmount even once the stake has reached
                // the cap.
                Parameters.RecoveryRace += 1;
                this.Parameters.RecoveryAttempt += 1;

                Parameters.RecoveryAmount += profit;

                // Example: default 2 and cap 8: successive losses give 4, 6, 8, then it holds at
                // 8. At the cap the stake fields are not rewritten, so they keep their last
                // values.
                if (this.Parameters.Stake < recoveryAmount)
                {
                    this.Parameters.Stake = this.Parameters.Stake + defaultStake;
                    this.Parameters.AdjStake = this.Parameters.Stake;
                    this.Parameters.DisplayStake = this.Parameters.AdjStake.ToString("F2");
                }
            }
            else if (profit >= 0.005)
            {
                // A win with no open run (RecoveryRace 0) changes nothing.
                if (this.Parameters.RecoveryRace > 0)
                {

                    Parameters.RecoveryRace += 1;
                    this.Parameters.RecoveryAttempt += 1;
                    Parameters.RecoveryAmount += profit;

                    // A penny of shortfall is accepted as fully recovered.
                    if (Parameters.RecoveryAmount >= -0.01)
                    {
                        this.Parameters.Stake = defaultStake;
                        this.Parameters.AdjStake = this.Parameters.Stake;
                        this.Parameters.DisplayStake = this.Parameters.AdjStake.ToString("F2");

                        //reset counters - we must have recovered the lot
                        ResetRecoveryCounts();
                    }
                }
            }
        }

        /// <summary>
        /// Lay staking that climbs by one default stake per loss and steps back down by a fraction
        /// of the default per win. Lay_LayFormula_MaxStake, when above zero, caps only AdjStake, so
        /// Stake can keep growing beyond it. A win that brings Stake within half a step of the
        /// default resets the plan.
        /// </summary>
        private void CalculateLayFormulaStake(double profit)
        {
            if (profit <= -0.005)
            {
                //this is a loser
                Parameters.RecoveryRace += 1;
                Parameters.RecoveryAttempt += 1;
                // Each loss sets RecoveryAmount to 0; this plan tracks its progress through Stake
                // instead.
                Parameters.RecoveryAmount = 0;

                // Stake builds on its previous value, so calls must come in bet order.
                Parameters.Stake = Parameters.Stake + this.Parameters.Lay_LayFormula_DefaultStake;
                // Example: default 2, MaxStake 5, Stake 6 gives AdjStake 5.00 while Stake stays 6.
                if (this.Parameters.Lay_LayFormula_MaxStake > 0 && (Parameters.Stake > this.Parameters.Lay_LayFormula_MaxStake))
                {
                    Parameters.AdjStake = this.Parameters.Lay_LayFormula_MaxStake;
                } 
                else
                {
                    Parameters.AdjStake = Parameters.Stake;
                }
                
                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }
            else if (profit >= 0.005)
            {
                // The step down is the default divided by Lay_LayFormula_RecoverOver, which must
                // not be zero. Example: default 2 over 4 gives a step of 0.50 and a half step of
                // 0.25.
                double subtractDefault = Math.Round(this.Parameters.Lay_LayFormula_DefaultStake / Parameters.Lay_LayFormula_RecoverOver, 2, MidpointRounding.AwayFromZero);
                double subtractDefaultHalf = Math.Round(this.Parameters.Lay_LayFormula_DefaultStake / (Parameters.Lay_LayFormula_RecoverOver * 2), 2, MidpointRounding.AwayFromZero);

                //this is a winner, reduce the stake
                Parameters.Stake = Parameters.Stake - subtractDefault;

                // Example: with that step, Stake 4 goes to 3.5, then 3, then 2.5, then 2.0; 2.0 is
                // below 2.25, so it returns to the default and the counts reset.
                if (Parameters.Stake < (this.Parameters.Lay_LayFormula_DefaultStake + subtractDefaultHalf))
                {
                    Parameters.Stake = this.Parameters.Lay_LayFormula_DefaultStake;
                    this.Parameters.AdjStake = this.Parameters.Lay_LayFormula_DefaultStake;

                    //reset counters - we must have recovered the lot
                    ResetRecoveryCounts();
                }
                else if (this.Parameters.Lay_LayFormula_MaxStake > 0 && (Parameters.Stake > this.Parameters.Lay_LayFormula_MaxStake))
                {
                    Parameters.AdjStake = this.Parameters.Lay_LayFormula_MaxStake;
                }
                else
                {
                    Parameters.AdjStake = Parameters.Stake;
                }

                Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
            }
        }
    }
}

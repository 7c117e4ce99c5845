/*
 * Turns a pipe-separated list of selection IDs for one dog race into win bets, plus optional
 * each-way place bets on a linked place race, and then sends the set on for simulated or live
 * placement. A first phase handles each selection in turn. It skips runners that are still in
 * flight or were already tried, then chooses the odds source and asks the active staking plan for
 * a stake. That stake is scaled by units, joint divisor, each-way split, qualifying multiplier and
 * commission, then checked against the liability cap and the virtual bank before a RaceSelections
 * is added to the race's Bets. A second phase checks the whole set (bet count, selection
 * percentage, suspension); on failure it rewinds exposure and clears the bets, otherwise it
 * dutches and clamps stakes before placement. Parameters carries the state shared between steps:
 * the per-direction placing markers, AdjStake as read back after each stake calculator, and the
 * running exposure totals.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TBEInterfaces;
using PelmeLin;
using MIVEFEN.Data;
using BitFactory.Logging;
using HtmlAgilityPack;
using System.Diagnostics;
using Process = System.Diagnostics.Process;

namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        #region ProcessDogSelections

        /// <summary>
        /// Entry point for one race and one bet direction. nRace indexes
        /// GlobalModule.TodaysBetfairRaces and nIndex indexes Races; nPlaceRace and nPlaceIndex are
        /// their place-market counterparts, and a negative nPlaceIndex means no place bets.
        /// selectionIDs is passed by reference and is set to empty whenever validation rejects the
        /// race or dutching removes every bet, so the caller can tell nothing went out. nOffset is
        /// only passed on to PlaceLiveBets.
        /// </summary>
        private void ProcessDogSelections(ref string selectionIDs, int nRace, int nPlaceRace, int nOffset, int nIndex, int nPlaceIndex, int nBetType)
        {
            // Stake and place stake for the current runner. stake is reset at the start of each
            // runner, while stakePlace only gets a new value when each-way betting applies.
            double stake = 0;
            double stakePlace = 0;
            double odds = 0;
            double oddsPlace = 0;
            // rawOdds and rawPlaceOdds keep the numeric price returned next to the odds string.
            // Real-time bets record these raw values as their odds, while the parsed odds and
            // oddsPlace drive staking and validation.
            double rawOdds = 0;
            double rawPlaceOdds = 0;
            double exposure = 0;
            // bspLimit is the BSP odds cap for the win bet and bspplimit its copy for the place
            // bet. bsplimit is a different value: the overridden liability handed to the
            // liability-based stake calculators (zero for the profit plans).
            double bspLimit = 0;
            double bspplimit = 0;
            double bsplimit = 0;
            // Despite its name, adjStake holds the place bet's liability. It is split off from
            // liability by the each-way percentages and later stored as the place bet's Liability.
            double adjStake = 0;
            double liability = 0;
            // The bet-count and percentage limits are read once here and used for both the win
            // race and the place race checks in the second phase.
            int minBets = Criteria.Dogs.MinBets;
            int maxBets = Criteria.Dogs.MaxBets;
            int maxPct = Criteria.Dogs.MaxPct;
            int nUseOdds = Criteria.Dogs.UseOdds;
            bool bEWBetting = false;
            // Holds the most recent refusal reason from the first phase. If the race ends up with
            // no bets, this text becomes the race commentary, so it reflects the last runner
            // refused rather than every refusal.
            string denyReason = string.Empty;
            int nRunnerIndex;
            string selectionName;
            string sEntryType;
            string sOdds;
            string[] arrSelectionIDs;
            int[] arrMultipliers;
            double[] arrUnits;
            bool bIsSplitBet;
            int selectedPct;
            bool valid;

            // An empty list means the selection step found nothing. Only the debug log records
            // that case and no race state is touched.
            if (selectionIDs != string.Empty)
            {
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, string.Format("{0}: SelectionIDs not empty", nRace));

                // PlacingBackBets and PlacingLayBets act as per-direction in-progress markers.
                // They hold a market ID while bets in that direction are being worked, so a
                // non-empty value sends this call to the "still being processed" branch and no new
                // bets are built.
                if ((nBetType == (int)TBEBetMode.Back && Parameters.PlacingBackBets == string.Empty) ||
                    (nBetType == (int)TBEBetMode.Lay && Parameters.PlacingLayBets == string.Empty))
                {
                    // bEWBetting is set again for each runner below. Once that runner's win bet
                    // is refused it stays false, so the runner gets no place bet either.
                    if (Criteria.Dogs.EWBet)
                        bEWBetting = true;

                    // Claim the marker for this direction before any work starts. Each later exit
                    // path that finishes the simulated or no-bets flow releases it by writing
                    // string.Empty.
                    if (nBetType == (int)TBEBetMode.Back)
                        Parameters.PlacingBackBets = GlobalModule.TodaysBetfairRaces[nRace].MarketID;

                    if (nBetType == (int)TBEBetMode.Lay)
                        Parameters.PlacingLayBets = GlobalModule.TodaysBetfairRaces[nRace].MarketID;

                    // Each piece between '|' characters is one selection. The three arrays share
                    // one index, so arrMultipliers[i] and arrUnits[i] always refer to
                    // arrSelectionIDs[i]. Afterwards every entry must parse as an integer, because
                    // each one goes through Convert.ToInt32 below.
                    arrSelectionIDs = selectionIDs.Trim().Split('|');
                    arrMultipliers = new int[arrSelectionIDs.Length];
                    arrUnits = new double[arrSelectionIDs.Length];

                    // Fills the per-selection joint divisors and unit weights in place. Both are
                    // used later when scaling stake and liability for the runner at the same
                    // index.
                    SplitOutDivisorsAndMultipliers(ref arrSelectionIDs, ref arrMultipliers, ref arrUnits);

                    //First phase
                    for (int i = 0; i < arrSelectionIDs.Length; i++)
                    {
                        // ProcessingIDs is filled by Utils.StoreProcessingIDs just before
                        // PlaceLiveBets. A selection found in it still has live bets outstanding
                        // from an earlier call, so only that selection is skipped and the loop
                        // moves on to the next ID.
                        if (Races[nIndex].ProcessingIDs != null && Races[nIndex].ProcessingIDs.Count > 0 && Races[nIndex].ProcessingIDs.Contains(Convert.ToInt32(arrSelectionIDs[i])))
                        {
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: Still processing bets. Processing abandoned", nRace));
                        }
                        else
                        {
                            // AttemptedBets is filled by Utils.StoreAttemptedBets after a
                            // simulated placement. This check stops the same selection being
                            // staked twice across repeated calls for the same race.
                            if (Races[nIndex].AttemptedBets != null && Races[nIndex].AttemptedBets.Contains(Convert.ToInt32(arrSelectionIDs[i])))
                            {
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0}: Selection already processed", nRace));
                            }
                            else
                            {
                                stake = 0;
                                // Re-arms each-way betting for this runner, so a refusal on an
                                // earlier runner does not block the place bet of this one.
                                if (Criteria.Dogs.EWBet)
                                    bEWBetting = true;
                                // The name is looked up before the runner index so that the
                                // not-found branch at the end of the loop can still log it.
                                selectionName = GetSelectionByID(nRace, Convert.ToInt32(arrSelectionIDs[i]), string.Empty, false);

                                // A negative index means the selection is not among this race's
                                // runners; the runner is then only logged and gets no bet.
                                nRunnerIndex = GetRunnerIndex3ByID(Races[nIndex], Convert.ToInt32(arrSelectionIDs[i]));
                                if (nRunnerIndex >= 0)
                                {
                                    // The odds source starts from the criteria for every runner. A
                                    // per-runner override applies only when overrides are enabled
                                    // and SelectionType is 0. A runner UseOdds of 0 means no
                                    // override, and -1 forces 0, since 0 itself cannot signal an
                                    // override. Example: runner UseOdds -1 gives 0 (BSP), and
                                    // runner UseOdds 1 gives 1.
                                    nUseOdds = Criteria.Dogs.UseOdds;
                                    if (GlobalModule.EnableOverrides && Criteria.Dogs.SelectionType == 0)
                                    {
                                        if (Races[nIndex].Runners[nRunnerIndex].UseOdds != 0)
                                        {
                                            nUseOdds = Races[nIndex].Runners[nRunnerIndex].UseOdds;

                                            if (Races[nIndex].Runners[nRunnerIndex].UseOdds == -1)
                                                nUseOdds = 0;
                                        }
                                    }

                                    // Simulation always uses real-time prices. A market without
                                    // BSP cannot take a BSP request, so a value of 0 there also
                                    // becomes 1.
                                    if (Parameters.Mode == (int)TBEBetEngineMode.Simulation ||
                                        (!GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && nUseOdds == 0))
                                        nUseOdds = 1;     //Get Wapped Realtime

                                    // BSP path. Four cases fill odds and bspLimit in order of
                                    // priority: best-price lookup, per-runner cumulative override,
                                    // projected BSP odds, and finally the criteria limit.
                                    if (nUseOdds == 0)  //Get BSP
                                    {
                                        // sEntryType is only a label here. In the place-odds
                                        // branch below it is reused to hold the place odds string.
                                        sEntryType = "BSP";
                                        // With UseBestForExact the current market price is read,
                                        // from place prices when this race is a place market and
                                        // from win prices otherwise. The cap still comes from the
                                        // runner's own BSPOddsLimit.
                                        if (Criteria.UseBestForExact)
                                        {
                                            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEMarketType.Place)
                                                GetPlaceOddsByID(nIndex, Convert.ToInt32(arrSelectionIDs[i]), out sOdds, out rawOdds);
                                            else
                                                GetOddsByID(nIndex, Convert.ToInt32(arrSelectionIDs[i]), out sOdds, out rawOdds);

                                            // odds is reset first so that a "BSP" string or a
                                            // failed parse leaves 0 rather than the previous
                                            // runner's price.
                                            odds = 0;
                                            if (sOdds != "BSP")
                                            {
                                                try
                                                {
                                                    odds = Convert.ToDouble(sOdds);

                                                    // Prices outside 1.01 to 1000 are only logged here
                                                    // and are still used for staking. They are rejected
                                                    // later only when the criteria UseOdds is non-zero.
                                                    if (odds < 1.01 || odds > 1000)
                                                        Utils.LogError(string.Format("{0}-{1}: Invalid odds [{2}]", (int)Tag, nRace, sOdds));
                                                }
                                                catch
                                                {
                                                    // A non-numeric odds string leaves odds at 0 after
                                                    // this error is logged.
                                                    Utils.LogError(string.Format("{0}-{1}: Invalid odds [{2}]", (int)Tag, nRace, sOdds));
                                                }
                                            }
                                            bspLimit = Races[nIndex].Runners[nRunnerIndex].BSPOddsLimit;
                                        }
                                        else if (GlobalModule.EnableOverrides && Criteria.Dogs.SelectionType == (int)TBEOddsFilterMode.Cumulative &&
                                            Races[nIndex].Runners[nRunnerIndex].BSPOddsLimit > 1)
                                        {
                                            // A cumulative-mode override above 1 serves as both
                                            // the staking odds and the BSP cap for this runner.
                                            odds = Races[nIndex].Runners[nRunnerIndex].BSPOddsLimit;
                                            bspLimit = Races[nIndex].Runners[nRunnerIndex].BSPOddsLimit;
                                        }
                                        else if (Criteria.Dogs.BetWithBSPOdds)
                                        {
                                            // The projected BSP price matching this race's market
                                            // type is used for staking, capped by the criteria
                                            // limit.
                                            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEMarketType.Place)
                                                odds = GetBSPPlaceOddsByID(nIndex, Convert.ToInt32(arrSelectionIDs[i]));
                                            else
                                                odds = GetBSPWinOddsByID(nIndex, Convert.ToInt32(arrSelectionIDs[i]));
                                            bspLimit = Criteria.Dogs.BSPOddsLimit;
                                        }
                                        else
                                        {
                                            // With no other source, staking works from the
                                            // criteria BSP odds limit, and that same value becomes
                                            // the cap.
                                            odds = Criteria.Dogs.BSPOddsLimit;
                                            bspLimit = Criteria.Dogs.BSPOddsLimit;
                                        }
                                    }
                                    else
                                    {
                                        // Real-time path. The same market-type rule picks place or
                                        // win prices. A "BSP" string leaves odds at 0, which fails
                                        // the later range check when the criteria UseOdds is
                                        // non-zero.
                                        if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEMarketType.Place)
                                            GetPlaceOddsByID(nIndex, Convert.ToInt32(arrSelectionIDs[i]), out sOdds, out rawOdds);
                                        else
                                            GetOddsByID(nIndex, Convert.ToInt32(arrSelectionIDs[i]), out sOdds, out rawOdds);

                                        odds = 0;
                                        if (sOdds != "BSP")
                                        {
                                            try
                                            {
                                                odds = Convert.ToDouble(sOdds);

                                                if (odds < 1.01 || odds > 1000)
                                                    Utils.LogError(string.Format("{0}-{1}: Invalid odds [{2}]", (int)Tag, nRace, sOdds));
                                            }
                                            catch
                                            {
                                                Utils.LogError(string.Format("{0}-{1}: Invalid odds [{2}]", (int)Tag, nRace, sOdds));
                                            }
                                        }
                                    }

                                    // Place odds come from the opposite market. When this race is
                                    // a Win market the place price is read, otherwise the win
                                    // price, because the place bet goes to the linked race.
                                    if (nPlaceIndex >= 0 && Criteria.Dogs.EWBet)
                                    {
                                        if (nUseOdds == 0)  //Get BSP
                                        {
                                            sEntryType = "BSP";
                                            // The place bet inherits the win bet's BSP cap
                                            // whatever branch set it above.
                                            bspplimit = bspLimit;
                                            if (Criteria.Dogs.BetWithBSPOdds)
                                            {
                                                if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEMarketType.Win)
                                                    oddsPlace = GetBSPPlaceOddsByID(nIndex, Convert.ToInt32(arrSelectionIDs[i]));
                                                else
                                                    oddsPlace = GetBSPWinOddsByID(nIndex, Convert.ToInt32(arrSelectionIDs[i]));
                                            }
                                            else
                                                oddsPlace = odds;
                                        }
                                        else
                                        {
                                            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)TBEMarketType.Win)
                                                GetPlaceOddsByID(nIndex, Convert.ToInt32(arrSelectionIDs[i]), out sEntryType, out rawPlaceOdds);
                                            else
                                                GetOddsByID(nIndex, Convert.ToInt32(arrSelectionIDs[i]), out sEntryType, out rawPlaceOdds);

                                            // Reset so that a "BSP" string or a parse failure
                                            // leaves the place odds at 0 for this runner.
                                            oddsPlace = 0;
                                            if (sEntryType != "BSP")
                                            {
                                                try
                                                {
                                                    oddsPlace = Convert.ToDouble(sEntryType);

                                                    if (oddsPlace < 1.01 || oddsPlace > 1000)
                                                        Utils.LogError(string.Format("{0}-{1}: Invalid place odds [{2}]", (int)Tag, nRace, sEntryType));
                                                }
                                                catch
                                                {
                                                    Utils.LogError(string.Format("{0}-{1}: Invalid place odds [{2}]", (int)Tag, nRace, sEntryType));
                                                }
                                            }
                                        }
                                    }

                                    // These values are cleared before the plan runs. A plan that
                                    // sets none of them leaves stake and liability at 0, so the
                                    // AdjStake fallback after the switch applies.
                                    bIsSplitBet = false;
                                    liability = 0;
                                    adjStake = 0;
                                    Parameters.Liability = 0;
                                    // Plan names are matched as exact strings. An unrecognised
                                    // name runs no calculator, stake stays 0, and the fallback
                                    // then takes whatever Parameters.AdjStake already holds.
                                    switch (Parameters.ActiveStakePlan)
                                    {
                                        case "Fixed %":
                                            CalculateFixedPctStake(GlobalModule.TodaysBetfairRaces[nRace].Country);
                                            break;
                                        case "Fixed Profit":
                                            // The profit plan passes a zero override liability,
                                            // while the liability plan below passes the runner's
                                            // overridden liability.
                                            bsplimit = 0;
                                            CalculateFixedLiabiltyStake(odds, Criteria.Dogs.Dutch, nUseOdds, Criteria.Dogs.BetWithBSPOdds, Criteria.Dogs.BSPFixedLiability, bsplimit, out bIsSplitBet);
                                            break;
                                        case "Fixed Liability":
                                            bsplimit = GetOveriddenLiability(nRace, nIndex, nRunnerIndex);
                                            CalculateFixedLiabiltyStake(odds, Criteria.Dogs.Dutch, nUseOdds, Criteria.Dogs.BetWithBSPOdds, Criteria.Dogs.BSPFixedLiability, bsplimit, out bIsSplitBet);

                                            // Only a BSP split bet is sent by liability: stake
                                            // becomes 0 and liability takes AdjStake, so the
                                            // fallback after the switch is skipped. In every other
                                            // case liability is 0 and stake is later filled from
                                            // AdjStake.
                                            if (nUseOdds == 0)  //Is BSP selection
                                            {
                                                if (bIsSplitBet)
                                                {
                                                    stake = 0;
                                                    liability = Parameters.AdjStake;
                                                }
                                                else
                                                    liability = 0;
                                            }
                                            else
                                                liability = 0;
                                            break;
                                        case "Lay Formula":
                                            // The cap applies only when a positive maximum is set
                                            // and Parameters.Stake exceeds it. Example: max 50 and
                                            // Stake 80 gives stake 50. With Stake 40, stake stays
                                            // 0 and the fallback supplies AdjStake.
                                            if (Parameters.Lay_LayFormula_MaxStake > 0 && Parameters.Stake > Parameters.Lay_LayFormula_MaxStake)
                                                stake = Parameters.Lay_LayFormula_MaxStake;
                                            break;
                                        case "Mixed":
                                            // Follows the same BSP split-bet rule as "Fixed
                                            // Liability", with liability read from AdjStake.
                                            CalculateLayMixedStake(odds, Criteria.Dogs.Dutch, nUseOdds, Criteria.Dogs.BetWithBSPOdds, out bIsSplitBet);
                                            if (nUseOdds == 0)  //Is BSP selection
                                            {
                                                if (bIsSplitBet)
                                                {
                                                    stake = 0;
                                                    liability = Parameters.AdjStake;
                                                }
                                                else
                                                    liability = 0;
                                            }
                                            else
                                                liability = 0;
                                            break;
                                        case "% Profit":
                                            bsplimit = 0;
                                            // Percentage profit passes a zero override liability
                                            // and keeps liability at 0, so the fallback supplies
                                            // the stake.
                                            CalculatePctLiabilityStake(GlobalModule.TodaysBetfairRaces[nRace].Country, odds, Criteria.Dogs.Dutch,
                                                nUseOdds, Criteria.Dogs.BetWithBSPOdds, bsplimit, out bIsSplitBet);
                                            break;
                                        case "% Liability":
                                            // Percentage liability uses the runner's overridden
                                            // liability and then applies the same split-bet rule
                                            // as the fixed liability plan.
                                            bsplimit = GetOveriddenLiability(nRace, nIndex, nRunnerIndex);
                                            CalculatePctLiabilityStake(GlobalModule.TodaysBetfairRaces[nRace].Country, odds, Criteria.Dogs.Dutch, nUseOdds,
                                                Criteria.Dogs.BetWithBSPOdds, bsplimit, out bIsSplitBet);

                                            if (nUseOdds == 0)  //Is BSP selection
                                            {
                                                if (bIsSplitBet)
                                                {
                                                    stake = 0;
                                                    liability = Parameters.AdjStake;
                                                }
                                                else
                                                    liability = 0;
                                            }
                                            else
                                                liability = 0;
                                            break;
                                        case "Kelly":
                                            // Kelly writes its result straight into stake. With
                                            // dutching enabled it is computed again across the
                                            // whole race in the second phase.
                                            CalculateKellyStake(GlobalModule.TodaysBetfairRaces[nRace].Country, odds, Criteria.Dogs.Dutch);
                                            stake = Parameters.AdjStake;
                                            break;
                                        case "% Recovery":
                                            // Recovery staking differs by direction: the back
                                            // version uses the odds and race, and the lay version
                                            // uses only the race.
                                            if (nBetType == (int)TBEBetMode.Back)
                                                CalculateBackPctRecoveryStake(odds, Criteria.Dogs.Dutch, nRace);
                                            else if (nBetType == (int)TBEBetMode.Lay)
                                                CalculateLayPctRecoveryStake(nRace);
                                            break;
                                        case "Ratchet":
                                            // A Ratchet result below one penny means the odds are
                                            // outside the plan. The commentary written here
                                            // contains "Ratchet", which later stops the generic
                                            // low-stake message from overwriting it.
                                            CalculateMariaStake((int)TBERatchetType.Previous, GlobalModule.TodaysBetfairRaces[nRace].Country, odds);
                                            if (Parameters.AdjStake < 0.01)
                                            {
                                                Races[nIndex].Runners[nRunnerIndex].Commentary = string.Format("Betfair odds ({0}) exceed top limit ({1}) on Ratchet staking", odds, Criteria.Dogs.MaxOdds);
                                                if (Parameters.LogDebug)
                                                    Utils.LogDebug(DebugLog, Races[nIndex].Runners[nRunnerIndex].Commentary);
                                            }
                                            break;
                                        case "Secure":
                                            CalculateSecureStake(odds);
                                            break;
                                        case "Banded":
                                            CalculateBandedStake(odds);
                                            break;
                                        case "Price Divisor":
                                            CalculatePriceDivisorStake(odds, Criteria.Dogs.Dutch, Criteria.Dogs.UseOdds);
                                            break;
                                        case "Lay Target":
                                            CalculateLayTargetStake(GlobalModule.TodaysBetfairRaces[nRace].Country, nRace, odds);
                                            break;
                                        case "Retirement":
                                            if (Parameters.Back_Retirement_StakeType == (int)TBEBackRetirementStakeType.Current)
                                                CalculateBackRetirementStake();
                                            break;
                                        case "Platinum":
                                            // Platinum reads both prices from Parameters, so they
                                            // are stored before the split test and the stake
                                            // calculation run.
                                            Parameters.Back_Platinum_WinOdds = odds;
                                            Parameters.Back_Platinum_PlaceOdds = oddsPlace;
                                            bIsSplitBet = IsSplitBet((int)TBEBackPlatinumQualification.SelectionIndex, nPlaceIndex, odds, oddsPlace);
                                            CalculateBackPlatinumStake(bIsSplitBet);
                                            break;
                                    }

                                    //Override STAKE if required
                                    if (GlobalModule.EnableOverrides && !MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters))
                                    {
                                        if (Races[nIndex].Runners[nRunnerIndex].Stake > 0)
                                        {
                                            stake = Races[nIndex].Runners[nRunnerIndex].Stake;
                                            if (Parameters.LogDebug)
                                                Utils.LogDebug(DebugLog, string.Format("{0} - Overridden stake deployed: ({1:F2})", nRace, stake));
                                        }
                                    }

                                    // Called before the fallback below, so the displayed next
                                    // stake comes from the calculator's state.
                                    DisplayNextStake();

                                    // Fallback for plans that write only Parameters.AdjStake.
                                    // Example: "Fixed %" leaves stake and liability at 0, so stake
                                    // becomes AdjStake. A split bet with liability of at least one
                                    // penny keeps stake at 0.
                                    if (stake < 0.01 && liability < 0.01)
                                        stake = Parameters.AdjStake;

                                    // In Individual mode, units are recomputed on every call from
                                    // the rank weighting times the selection's unit weight. Other
                                    // modes only give a selected runner with no units the plain
                                    // unit weight.
                                    if (Criteria.Dogs.SelectionType == (int)TBEOddsFilterMode.Individual)
                                        Races[nIndex].Runners[nRunnerIndex].Units = Races[nIndex].Runners[nRunnerIndex].UnitsByRank * arrUnits[i];
                                    else
                                    {
                                        if (Races[nIndex].Runners[nRunnerIndex].Selected && Races[nIndex].Runners[nRunnerIndex].Units < 0.01)
                                            Races[nIndex].Runners[nRunnerIndex].Units = 1 * arrUnits[i];
                                    }

                                    //If JOINT apply the JOINT weighting
                                    stake = stake * Races[nIndex].Runners[nRunnerIndex].Units / arrMultipliers[i];
                                    // Liability gets the same scaling as stake. Example: stake 10,
                                    // Units 2 and joint divisor 4 give stake 5; liability 0 stays
                                    // 0.
                                    liability = liability * Races[nIndex].Runners[nRunnerIndex].Units / arrMultipliers[i];

                                    // Logged only when some scaling actually changed the amounts.
                                    if (Races[nIndex].Runners[nRunnerIndex].Units != 1 || arrMultipliers[i] != 1)
                                    {
                                        if (Parameters.LogDebug)
                                            Utils.LogDebug(DebugLog, string.Format("{0} - Stake adjusted. Units: {1:F2} Joint: {2:F2}", nRace, Races[nIndex].Runners[nRunnerIndex].Units, arrMultipliers[i]));
                                    }

                                    //If E/W applt the E/W weighting
                                    if (nPlaceIndex >= 0 && Criteria.Dogs.EWBet)
                                    {
                                        // The place share is taken first, from the unsplit stake;
                                        // reversing these two lines would base it on the reduced
                                        // win stake. Example: stake 10 with place 40% and win 60%
                                        // gives stakePlace 4.00 and stake 6.00. Midpoints round to
                                        // even, so 0.125 becomes 0.12.
                                        stakePlace = Math.Round((stake * (Convert.ToDouble(Criteria.Dogs.EWPlacePct) / 100)), 2, MidpointRounding.ToEven);
                                        stake = Math.Round((stake * (Convert.ToDouble(Criteria.Dogs.EWWinPct) / 100)), 2, MidpointRounding.ToEven);

                                        // The place liability is split from liability before
                                        // liability itself is reduced to its win share, in the
                                        // same order as the stakes.
                                        adjStake = Math.Round((liability * (Convert.ToDouble(Criteria.Dogs.EWPlacePct) / 100)), 2, MidpointRounding.ToEven);
                                        liability = Math.Round((liability * (Convert.ToDouble(Criteria.Dogs.EWWinPct) / 100)), 2, MidpointRounding.ToEven);

                                        if (Parameters.LogDebug)
                                            Utils.LogDebug(DebugLog, string.Format("{0} - E/W Betting - Stakes adjusted. Win Pct: {1:F2} Place Pct: {2:F2}", nRace, Criteria.Dogs.EWWinPct, Criteria.Dogs.EWPlacePct));
                                    }

                                    //Adjust for Qualifying multipliers
                                    if (!Utils.IsBlank(Criteria.QualifyingRaceSeq))
                                    {
                                        // When a qualifying race sequence is set, all four amounts
                                        // are scaled by the same multiplier for this race.
                                        stake = AdjustForQualifyingMultiplier(nIndex, stake);
                                        stakePlace = AdjustForQualifyingMultiplier(nIndex, stakePlace);
                                        liability = AdjustForQualifyingMultiplier(nIndex, liability);
                                        adjStake = AdjustForQualifyingMultiplier(nIndex, adjStake);
                                    }

                                    // Commission adjustment is skipped for the three
                                    // liability-based plans. For each-way bets only non-zero
                                    // amounts are adjusted; otherwise both stakes are adjusted
                                    // unconditionally.
                                    if (Parameters.ActiveStakePlan != "Fixed Liability" && Parameters.ActiveStakePlan != "% Liability" && Parameters.ActiveStakePlan != "Mixed")
                                    {
                                        if (nPlaceIndex >= 0 && Criteria.Dogs.EWBet)
                                        {
                                            if (stake >= 0.01)
                                                stake = Utils.AdjustForCommission(nRace, stake, Parameters.AdjStake, Parameters.Commission);

                                            if (stakePlace >= 0.01)
                                                stakePlace = Utils.AdjustForCommission(nRace, stakePlace, Parameters.AdjStake, Parameters.Commission);
                                        }
                                        else
                                        {
                                            stake = Utils.AdjustForCommission(nRace, stake, Parameters.AdjStake, Parameters.Commission);
                                            stakePlace = Utils.AdjustForCommission(nRace, stakePlace, Parameters.AdjStake, Parameters.Commission);
                                        }
                                    }

                                    // Odds validity depends on the criteria UseOdds, not the
                                    // per-runner value. With criteria BSP (0), odds of 0 or out of
                                    // range still pass, so BSP bets go ahead without a usable
                                    // price.
                                    valid = true;
                                    if (Criteria.Dogs.UseOdds != 0)
                                    {
                                        if (Double.IsNaN(odds) || odds < 1.01 || odds > 1000)
                                            valid = false;
                                    }

                                    if (valid)
                                    {
                                        // GetValidStake may rewrite stake and liability by
                                        // reference, using the BSP limits, bet type and
                                        // commission. Every check after it works on its results.
                                        GetValidStake(nRace, ref stake, ref liability, odds, Criteria.Dogs.BSPLiability, Races[nIndex].Runners[nRunnerIndex].BSPLiability, bspLimit,
                                            nUseOdds, nBetType, Criteria.Dogs.BSPBetting, Criteria.Dogs.BSPMaxBetting, Parameters.Commission, Criteria.Dogs.BetWithBSPOdds, Criteria.Dogs.BSPFixedLiability);

                                        // A bet needs at least one penny of stake or of liability;
                                        // a BSP split bet qualifies through its liability alone.
                                        if (stake >= 0.01 || liability >= 0.01)
                                        {
                                            // Dutched bets get zero exposure here, so the
                                            // liability cap and bank check always pass for them;
                                            // their stakes are reworked later by
                                            // AdjustDutchStakes.
                                            if (!Criteria.Dogs.Dutch)
                                            {
                                                exposure = Utils.GetExposure(stake, liability, odds, nBetType, nUseOdds);
                                                if (Parameters.LogDebug)
                                                    Utils.LogDebug(DebugLog, string.Format("{0}: GetExposure: Stake:{1:F2} Liability:{2:F2} Odds:{3:F2} BetType:{4} UseOdds:{5} Exposure:{6:F2}", nRace, stake, liability, odds, nBetType, nUseOdds, exposure));
                                            }
                                            else
                                                exposure = 0;

                                            // A MaxLiability below one penny switches the cap off.
                                            // Exceeding it refuses the win bet and clears
                                            // bEWBetting, so this runner gets no place bet either.
                                            if (Criteria.Dogs.MaxLiability >= 0.01 && exposure > Criteria.Dogs.MaxLiability)
                                            {
                                                denyReason = "Bets exceeded max liability";

                                                Races[nIndex].Runners[nRunnerIndex].Commentary = string.Format("Liability ({0:F2}) exceeded max ({1:F2}) - bet ignored", exposure, Criteria.Dogs.MaxLiability);
                                                if (Parameters.LogDebug)
                                                    Utils.LogDebug(DebugLog, Races[nIndex].Runners[nRunnerIndex].Commentary);

                                                // The race-level note is written only when the race
                                                // already holds exactly one bet at this point.
                                                if (Races[nIndex].Bets.Count == 1)
                                                    Races[nIndex].Commentary = string.Format("{0} - bet exceeded max liability - bet ignored", Races[nIndex].Runners[nRunnerIndex].Name);

                                                bEWBetting = false;
                                            }
                                            else if (!Parameters.UseVirtualBank || (Parameters.UseVirtualBank && Math.Round(exposure, 2) <= Math.Round(Parameters.CurrentBank - Parameters.CurrentExposure, 2)))
                                            {
                                                // Reached when the virtual bank is off, or when
                                                // exposure rounded to pennies fits within
                                                // CurrentBank minus CurrentExposure. Example: bank
                                                // 100 with 95 already exposed accepts 5.00 and
                                                // refuses 5.01. Exposure added below is what
                                                // RewindAllExposureOnRace later reverses if the race
                                                // fails validation.
                                                RaceSelections betDetails = new RaceSelections();
                                                betDetails.BetDateTime = DateTime.Now;
                                                betDetails.BetDateTimeUTC = DateTime.UtcNow;
                                                // Simulated bets are recorded as already filled at
                                                // the requested stake and odds. Their exposure is
                                                // added to the total and to a regional total: AUS/NZ
                                                // or everything else.
                                                if (Parameters.Mode == (int)TBEBetEngineMode.Simulation)
                                                {
                                                    betDetails.TestMode = true;
                                                    betDetails.BetReference = string.Empty;
                                                    betDetails.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                                                    betDetails.MatchedStake = stake;
                                                    betDetails.AvgOdds = odds;
                                                    betDetails.Exposure = exposure;
                                                    Parameters.CurrentExposure = Parameters.CurrentExposure + exposure;

                                                    if (GlobalModule.TodaysBetfairRaces[nRace].Country == (int)TBERegionCode.AUS ||
                                                        GlobalModule.TodaysBetfairRaces[nRace].Country == (int)TBERegionCode.NZ)
                                                    {
                                                        Parameters.AUSExposure = Parameters.AUSExposure + exposure;
                                                    }
                                                    else
                                                    {
                                                        Parameters.UKExposure = Parameters.UKExposure + exposure;
                                                    }
                                                }
                                                else
                                                {
                                                    // Live bets start with zero matched stake and
                                                    // average odds, and only the total exposure is
                                                    // increased here, not the regional totals.
                                                    betDetails.TestMode = false;
                                                    betDetails.BetReference = string.Empty;
                                                    betDetails.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                                                    betDetails.MatchedStake = 0;
                                                    betDetails.AvgOdds = 0;
                                                    betDetails.Exposure = exposure;
                                                    Parameters.CurrentExposure = Parameters.CurrentExposure + exposure;
                                                }

                                                // Result and error code stay Unknown until placement
                                                // reports back.
                                                betDetails.BetResult = TBEExecutionReportStatus.Unknown;
                                                betDetails.BetErrorCode = TBEExecutionReportErrorCode.Unknown;

                                                // The market type string comes from the local race
                                                // state, while market ID and commission come from
                                                // today's race list.
                                                betDetails.MarketType = GetMarketTypeString(Races[nIndex].MarketType);

                                                betDetails.MarketID = GlobalModule.TodaysBetfairRaces[nRace].MarketID;
                                                betDetails.Commission = GlobalModule.TodaysBetfairRaces[nRace].Commission;
                                                betDetails.BetType = nBetType;
                                                betDetails.SelectionID = Convert.ToInt32(arrSelectionIDs[i]);
                                                betDetails.SelectionName = selectionName;
                                                betDetails.DisplayName = Races[nIndex].Runners[nRunnerIndex].DisplayName;
                                                betDetails.SDIndicator = (Races[nIndex].Runners[nRunnerIndex].SDIndicator == null) ? string.Empty : Races[nIndex].Runners[nRunnerIndex].SDIndicator;

                                                betDetails.SDIndicator = Races[nIndex].Runners[nRunnerIndex].SDIndicator;

                                                betDetails.Stake = stake;
                                                betDetails.Liability = liability;
                                                // The liability override flag is set only for lay
                                                // bets with overrides enabled, and only when the
                                                // runner's BSP liability reaches the account
                                                // currency's minimum BSP lay liability.
                                                if (GlobalModule.EnableOverrides && nBetType == (int)TBEBetMode.Lay && Races[nIndex].Runners[nRunnerIndex].BSPLiability >= GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability)
                                                    betDetails.OverrideLiability = true;
                                                else
                                                    betDetails.OverrideLiability = false;

                                                // Real-time bets carry the raw price from the
                                                // lookup. Every other mode records the odds used for
                                                // staking.
                                                if (nUseOdds == (int)TBEOddsMode.RealTime)
                                                    betDetails.Odds = rawOdds;
                                                else
                                                    betDetails.Odds = odds;

                                                // The cap travels with the bet so that placement can
                                                // apply it to BSP bets.
                                                betDetails.BSPMaxOdds = bspLimit;

                                                if (nUseOdds == (int)TBEOddsMode.BSP)
                                                    betDetails.BSP = true;
                                                else
                                                    betDetails.BSP = false;

                                                //Identify Betting Persistence type
                                                int unmatchedAction = Criteria.Dogs.UnmatchedAction;
                                                // Any action ranked above Ignore in the enum drops
                                                // to Ignore in simulation or when in-play bets are
                                                // allowed. Example: an InPlay action with
                                                // AllowInPlayBets set becomes Ignore and the bet
                                                // lapses. Default on a priced bet in a BSP market
                                                // gives MarketOnCloseLapse, and InPlay on a market
                                                // that goes in play gives InPlay.
                                                if (Parameters.Mode == (int)TBEBetEngineMode.Simulation && unmatchedAction > (int)TBEUnmatchedAction.Ignore)
                                                    unmatchedAction = (int)TBEUnmatchedAction.Ignore;

                                                if (Criteria.Dogs.AllowInPlayBets && unmatchedAction > (int)TBEUnmatchedAction.Ignore)
                                                    unmatchedAction = (int)TBEUnmatchedAction.Ignore;

                                                if (unmatchedAction == (int)TBEUnmatchedAction.Default && !betDetails.BSP && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                                                    //If we are betting with odds and the race as a BSP market, it can be sent to in-play
                                                    betDetails.BetPersistence = TBEBetPersistence.MarketOnCloseLapse;
                                                else
                                                {
                                                    if (unmatchedAction == (int)TBEUnmatchedAction.InPlay && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay)
                                                        //Whether BSP or realtime, we can move it inplay as the market can go in play
                                                        betDetails.BetPersistence = TBEBetPersistence.InPlay;
                                                    else
                                                        //Either we are not betting with odds (i.e BSP) or the race is not BSP or in-play so we have to lapse the bet
                                                        betDetails.BetPersistence = TBEBetPersistence.Lapse;
                                                }
                                                // The bet joins the race's Bets list, whose count
                                                // drives the second-phase checks and placement.
                                                betDetails.Completed = false;
                                                Races[nIndex].Bets.Add(betDetails);
                                            }
                                            else
                                            {
                                                // The bank check failed. Exposure is not added, and
                                                // bEWBetting is cleared, so no place bet follows for
                                                // this runner.
                                                denyReason = "Exposure exceeded available bank";

                                                Races[nIndex].Runners[nRunnerIndex].Commentary = string.Format("Exposure ({0:F2}) is greater than available bank ({1:F2}) - bet ignored", exposure, Parameters.CurrentBank - Parameters.CurrentExposure);
                                                if (Parameters.LogDebug)
                                                    Utils.LogDebug(DebugLog, Races[nIndex].Runners[nRunnerIndex].Commentary);

                                                bEWBetting = false;
                                            }
                                        }
                                        else
                                        {
                                            // When the runner's commentary already mentions
                                            // Ratchet, this branch leaves commentary, denyReason
                                            // and bEWBetting untouched, so the place bet below is
                                            // still attempted for that runner.
                                            if (!Races[nIndex].Runners[nRunnerIndex].Commentary.Contains("Ratchet"))
                                            {
                                                denyReason = "Stake/Liability limit exceeded";

                                                Races[nIndex].Runners[nRunnerIndex].Commentary = string.Format("Stake ({0:F2}) and Liability ({1:F2}) less than 1p - bet ignored", stake, liability);
                                                if (Parameters.LogDebug)
                                                    Utils.LogDebug(DebugLog, Races[nIndex].Runners[nRunnerIndex].Commentary);

                                                bEWBetting = false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Reached only when the criteria UseOdds is non-zero and
                                        // the odds are NaN or outside 1.01 to 1000.
                                        denyReason = "No valid odds available for the bet";

                                        Races[nIndex].Runners[nRunnerIndex].Commentary = "No valid odds available for the bet";
                                        if (Parameters.LogDebug)
                                            Utils.LogDebug(DebugLog, Races[nIndex].Runners[nRunnerIndex].Commentary);

                                        bEWBetting = false;
                                    }

                                    // The place bet for a runner is built only after its win bet
                                    // succeeded, since every win refusal clears bEWBetting.
                                    if (nPlaceIndex >= 0 && Criteria.Dogs.EWBet)
                                    {
                                        if (bEWBetting)
                                        {
                                            // The same selection ID is looked up in the place
                                            // race, whose runner order may differ from the win
                                            // race's.
                                            int nPlaceRunnerIndex = GetRunnerIndex3ByID(Races[nPlaceIndex], Convert.ToInt32(arrSelectionIDs[i]));
                                            valid = true;
                                            // This repeats the win-odds range check. The place
                                            // price is tested by CheckOddsLimitForEWBet next.
                                            if (Criteria.Dogs.UseOdds != 0)
                                            {
                                                if (Double.IsNaN(odds) || odds < 1.01 || odds > 1000)
                                                    valid = false;
                                            }

                                            if (valid)
                                            {
                                                // Compares the win and place prices against
                                                // EWPlaceOddsLimit for the bet direction and odds
                                                // mode. A failure is reported on the place runner
                                                // with the win odds.
                                                valid = CheckOddsLimitForEWBet(nBetType, nUseOdds, odds, oddsPlace, Criteria.Dogs.EWPlaceOddsLimit);
                                                if (valid)
                                                {
                                                    // The place stake and its liability (adjStake) go
                                                    // through the same limits as the win bet, but at the
                                                    // place odds.
                                                    GetValidStake(nRace, ref stakePlace, ref adjStake, oddsPlace, Criteria.Dogs.BSPLiability, Races[nIndex].Runners[nRunnerIndex].BSPLiability, bspLimit,
                                                        nUseOdds, nBetType, Criteria.Dogs.BSPBetting, Criteria.Dogs.BSPMaxBetting, Parameters.Commission, Criteria.Dogs.BetWithBSPOdds, Criteria.Dogs.BSPFixedLiability);

                                                    // Unlike the win bet, only the place stake is
                                                    // tested, so a place bet carried only by liability
                                                    // is refused here.
                                                    if (stakePlace >= 0.01)
                                                    {
                                                        if (!Criteria.Dogs.Dutch)
                                                        {
                                                            exposure = Utils.GetExposure(stakePlace, adjStake, oddsPlace, nBetType, nUseOdds);
                                                            if (Parameters.LogDebug)
                                                                Utils.LogDebug(DebugLog, string.Format("{0}: GetExposure: Stake:{1:F2} Liability:{2:F2} Odds:{3:F2} BetType:{4} UseOdds:{5} Exposure:{6:F2}", nRace, stakePlace, adjStake, oddsPlace, nBetType, nUseOdds, exposure));
                                                        }
                                                        else
                                                            exposure = 0;

                                                        // Place refusals neither clear nor touch the win bet
                                                        // that was already added for this runner.
                                                        if (Criteria.Dogs.MaxLiability >= 0.01 && exposure > Criteria.Dogs.MaxLiability)
                                                        {
                                                            denyReason = "Bets exceeded max liability";

                                                            Races[nIndex].Runners[nRunnerIndex].Commentary = string.Format("Liability ({0:F2}) exceeded max ({1:F2}) - bet ignored", exposure, Criteria.Dogs.MaxLiability);
                                                            if (Parameters.LogDebug)
                                                                Utils.LogDebug(DebugLog, Races[nIndex].Runners[nRunnerIndex].Commentary);
                                                        }
                                                        else if (!Parameters.UseVirtualBank || (Parameters.UseVirtualBank && Math.Round(exposure, 2) <= Math.Round(Parameters.CurrentBank - Parameters.CurrentExposure, 2)))
                                                        {
                                                            RaceSelections betDetails = new RaceSelections();
                                                            betDetails.BetDateTime = DateTime.Now;
                                                            betDetails.BetDateTimeUTC = DateTime.UtcNow;
                                                            if (Parameters.Mode == (int)TBEBetEngineMode.Simulation)
                                                            {
                                                                betDetails.TestMode = true;
                                                                betDetails.BetReference = string.Empty;
                                                                betDetails.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                                                                betDetails.MatchedStake = stakePlace;
                                                                betDetails.AvgOdds = oddsPlace;
                                                                betDetails.Exposure = exposure;

                                                                // The regional exposure total is chosen by the place
                                                                // race's country, which may differ from the win
                                                                // race's.
                                                                Parameters.CurrentExposure = Parameters.CurrentExposure + exposure;
                                                                if (GlobalModule.TodaysBetfairRaces[nPlaceRace].Country == (int)TBERegionCode.AUS ||
                                                                    GlobalModule.TodaysBetfairRaces[nPlaceRace].Country == (int)TBERegionCode.NZ)
                                                                {
                                                                    Parameters.AUSExposure = Parameters.AUSExposure + exposure;
                                                                }
                                                                else
                                                                {
                                                                    Parameters.UKExposure = Parameters.UKExposure + exposure;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                betDetails.TestMode = false;
                                                                betDetails.BetReference = string.Empty;
                                                                betDetails.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                                                                betDetails.MatchedStake = 0;
                                                                betDetails.AvgOdds = 0;
                                                                betDetails.Exposure = exposure;
                                                                Parameters.CurrentExposure = Parameters.CurrentExposure + exposure;
                                                            }

                                                            betDetails.BetResult = TBEExecutionReportStatus.Unknown;
                                                            betDetails.BetErrorCode = TBEExecutionReportErrorCode.Unknown;

                                                            // Market type, ID and commission come from the place
                                                            // race, so the bet is sent to that market.
                                                            betDetails.MarketType = GetMarketTypeString(Races[nPlaceIndex].MarketType);

                                                            betDetails.MarketID = GlobalModule.TodaysBetfairRaces[nPlaceRace].MarketID;
                                                            betDetails.Commission = GlobalModule.TodaysBetfairRaces[nPlaceRace].Commission;
                                                            betDetails.BetType = nBetType;
                                                            betDetails.SelectionID = Convert.ToInt32(arrSelectionIDs[i]);
                                                            betDetails.SelectionName = selectionName;
                                                            betDetails.DisplayName = Races[nPlaceIndex].Runners[nPlaceRunnerIndex].DisplayName;
                                                            betDetails.SDIndicator = (Races[nPlaceIndex].Runners[nPlaceRunnerIndex].SDIndicator == null) ? string.Empty : Races[nPlaceIndex].Runners[nPlaceRunnerIndex].SDIndicator;

                                                            betDetails.Stake = stakePlace;
                                                            betDetails.Liability = adjStake;
                                                            // The override flag uses the win-race runner's BSP
                                                            // liability.
                                                            if (GlobalModule.EnableOverrides && nBetType == (int)TBEBetMode.Lay && Races[nIndex].Runners[nRunnerIndex].BSPLiability >= GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability)
                                                                betDetails.OverrideLiability = true;
                                                            else
                                                                betDetails.OverrideLiability = false;

                                                            if (nUseOdds == (int)TBEOddsMode.RealTime)
                                                                betDetails.Odds = rawPlaceOdds;
                                                            else
                                                                betDetails.Odds = oddsPlace;


                                                            // Carries the place copy of the BSP cap.
                                                            betDetails.BSPMaxOdds = bspplimit;

                                                            if (nUseOdds == (int)TBEOddsMode.BSP)
                                                                betDetails.BSP = true;
                                                            else
                                                                betDetails.BSP = false;

                                                            //Identify Betting Persistence type
                                                            int unmatchedAction = Criteria.Dogs.UnmatchedAction;
                                                            if (Parameters.Mode == (int)TBEBetEngineMode.Simulation && unmatchedAction > (int)TBEUnmatchedAction.Ignore)
                                                                unmatchedAction = (int)TBEUnmatchedAction.Ignore;

                                                            if (Criteria.Dogs.AllowInPlayBets && unmatchedAction > (int)TBEUnmatchedAction.Ignore)
                                                                unmatchedAction = (int)TBEUnmatchedAction.Ignore;

                                                            // The persistence rules match the win bet's, with
                                                            // the BSP-market and in-play flags read from
                                                            // TodaysBetfairRaces[nRace].
                                                            if (unmatchedAction == (int)TBEUnmatchedAction.Default && !betDetails.BSP && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket)
                                                                //If we are betting with odds and the race as a BSP market, it can be sent to in-play
                                                                betDetails.BetPersistence = TBEBetPersistence.MarketOnCloseLapse;
                                                            else
                                                            {
                                                                if (unmatchedAction == (int)TBEUnmatchedAction.InPlay && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay)
                                                                    //Whether BSP or realtime, we can move it inplay as the market can go in play
                                                                    betDetails.BetPersistence = TBEBetPersistence.InPlay;
                                                                else
                                                                    //Either we are not betting with odds (i.e BSP) or the race is not BSP or in-play, so we have to lapse the bet
                                                                    betDetails.BetPersistence = TBEBetPersistence.Lapse;
                                                            }
                                                            betDetails.Completed = false;
                                                            // Added to the place race's own Bets list, which the
                                                            // second phase checks separately.
                                                            Races[nPlaceIndex].Bets.Add(betDetails);
                                                        }
                                                        else
                                                        {
                                                            denyReason = "Exposure exceeded available bank";

                                                            Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary = string.Format("Exposure ({0:F2}) is greater than available bank ({1:F2}) - bet ignored", exposure, Parameters.CurrentBank - Parameters.CurrentExposure);
                                                            if (Parameters.LogDebug)
                                                                Utils.LogDebug(DebugLog, Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        denyReason = "Stake/Liability limit exceeded";

                                                        Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary = string.Format("Stake ({0:F2}) and Liability ({1:F2}) less than 1p - bet ignored", stake, liability);
                                                        if (Parameters.LogDebug)
                                                            Utils.LogDebug(DebugLog, Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary);
                                                    }
                                                }
                                                else
                                                {
                                                    denyReason = "Win odds failed EW odds limit check";

                                                    Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary = string.Format("Win odds ({0:F2}) failed odds limit check ({1:F2})", odds, Criteria.Dogs.EWPlaceOddsLimit);
                                                    if (Parameters.LogDebug)
                                                        Utils.LogDebug(DebugLog, Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary);
                                                }
                                            }
                                            else
                                            {
                                                denyReason = "No valid odds available for the bet";

                                                Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary = "No valid odds available for the bet - bet ignored";

                                                if (Parameters.LogDebug)
                                                    Utils.LogDebug(DebugLog, Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The selection ID is missing from the race's runners; no bet
                                    // is made and nothing else changes for it.
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, string.Format("{0}: Selection ({1}) not found", nRace, selectionName));
                                }
                            }
                        }
                    }

                    // Percentage of selections is taken from the bet count before any second-phase
                    // check removes bets.
                    selectedPct = GetSelectionPct(nIndex, Races[nIndex].Bets.Count);

                    //Second phase
                    valid = true;
                    // The checks run in order and the first one to fail wins: no bets, bet count
                    // out of range, too high a selection percentage, betting suspended. Each
                    // failure reverses exposure added in the first phase and writes its reason to
                    // the race commentary. With no bets, an empty denyReason leaves an empty
                    // commentary.
                    if (Races[nIndex].Bets == null || Races[nIndex].Bets.Count == 0)
                    {
                        valid = false;
                        RewindAllExposureOnRace(nRace, Races[nIndex]);

                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: Bets discarded - {1}", nRace, denyReason));

                        Races[nIndex].Commentary = denyReason;
                    }
                    else if (Races[nIndex].Bets.Count < minBets || Races[nIndex].Bets.Count > maxBets)
                    {
                        // Example: minBets 1 and maxBets 3 reject a race with 4 bets, and all four
                        // are rewound.
                        valid = false;
                        RewindAllExposureOnRace(nRace, Races[nIndex]);

                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: Invalid number of bets ({1}) [{2}-{3}]", nRace, Races[nIndex].Bets.Count, Criteria.Dogs.MinBets, Criteria.Dogs.MaxBets));

                        Races[nIndex].Commentary = string.Format("Invalid number of bets ({0}) [{1}-{2}]", Races[nIndex].Bets.Count, Criteria.Dogs.MinBets, Criteria.Dogs.MaxBets);
                    }
                    else if (selectedPct > maxPct)
                    {
                        // Rejected when the percentage of selections that became bets exceeds the
                        // criteria maximum.
                        valid = false;
                        RewindAllExposureOnRace(nRace, Races[nIndex]);

                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: % number of selections ({1}) exceeds max value ({2})", nRace, selectedPct, maxPct));

                        Races[nIndex].Commentary = string.Format("% selections too great ({0}) [Max:{1}]", selectedPct, maxPct);
                    }
                    else if (Parameters.Mode == (int)TBEBetEngineMode.Default && GlobalModule.BettingSuspended)
                    {
                        // Suspension blocks only Default (live) mode; simulation still goes ahead.
                        valid = false;
                        RewindAllExposureOnRace(nRace, Races[nIndex]);

                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: Unable to place bets due to comms issues", nRace));

                        Races[nIndex].Commentary = "Unable to place bets due to comms issues";
                    }

                    if (valid)
                    {
                        // With dutching, Kelly is recomputed across the whole race. Otherwise the
                        // stake passed on is the last runner's final stake. AdjustDutchStakes may
                        // drop bets, and if none are left selectionIDs is cleared for the caller.
                        if (Criteria.Dogs.Dutch)
                        {
                            if (Parameters.ActiveStakePlan == "Kelly")
                            {
                                CalculateKellyDutchStake(Races[nIndex]);
                                stake = Parameters.AdjStake;
                            }
                            AdjustDutchStakes(nRace, Races[nIndex], stake,
                                Criteria.Dogs.DutchROI,
                                Criteria.Dogs.DutchMaxROI,
                                Criteria.Dogs.DutchBackMinBook,
                                Criteria.Dogs.DutchBackMaxBook,
                                Criteria.Dogs.DutchLayMinBook,
                                Criteria.Dogs.DutchLayMaxBook,
                                Criteria.Dogs.DutchMaxMultiplier,
                                Criteria.Dogs.DutchBetType,
                                Parameters.BetType,
                                Criteria.Dogs.UseOdds,
                                IsBettingOnTheWholeField(nRace, Races[nIndex].Bets, Criteria.Dogs.DutchBookIgnore));

                            if (Races[nIndex].Bets == null || Races[nIndex].Bets.Count == 0)
                                selectionIDs = string.Empty;
                        }
                    }
                    else
                    {
                        // Clearing AttemptedBets lets these runners pass the already-processed
                        // check on a later call. Clearing Bets and selectionIDs tells the caller
                        // nothing was placed.
                        if (Races[nIndex].AttemptedBets != null)
                            ClearAttemptedBets(Races[nIndex]);

                        if (Races[nIndex].Bets != null)
                            ClearBets(Races[nIndex]);

                        selectionIDs = string.Empty;
                    }

                    // Applied whether or not validation passed; after a rejection the list is
                    // empty.
                    AdjustForMinAndMaxStakes(nRace, Races[nIndex].Bets);

                    if (nPlaceIndex >= 0 && Criteria.Dogs.EWBet)
                    {
                        // The place race is checked against the same limits as the win race, using
                        // its own bet count.
                        selectedPct = GetSelectionPct(nPlaceIndex, Races[nPlaceIndex].Bets.Count);
                        valid = true;
                        // Exposure for the place race is rewound only when one of its checks
                        // fails.
                        if (Races[nPlaceIndex].Bets == null || Races[nPlaceIndex].Bets.Count == 0)
                        {
                            valid = false;
                            // A place race with no bets rewinds and reports the same denyReason as
                            // the win race.
                            RewindAllExposureOnRace(nPlaceRace, Races[nPlaceIndex]);

                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: Bets discarded - {1}", nPlaceRace, denyReason));

                            Races[nPlaceIndex].Commentary = denyReason;
                        }
                        else if (Races[nPlaceIndex].Bets.Count < minBets || Races[nPlaceIndex].Bets.Count > maxBets)
                        {
                            valid = false;
                            RewindAllExposureOnRace(nPlaceRace, Races[nPlaceIndex]);

                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: Invalid number of bets ({1}) [{2}-{3}]", nPlaceRace, Races[nPlaceIndex].Bets.Count, Criteria.Dogs.MinBets, Criteria.Dogs.MaxBets));

                            Races[nPlaceIndex].Commentary = string.Format("Invalid number of bets ({0}) [{1}-{2}]", Races[nPlaceIndex].Bets.Count, Criteria.Dogs.MinBets, Criteria.Dogs.MaxBets);
                        }
                        else if (selectedPct > maxPct)
                        {
                            valid = false;
                            RewindAllExposureOnRace(nPlaceRace, Races[nPlaceIndex]);

                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: % number of selections ({1}) exceeds max value ({2})", nPlaceRace, selectedPct, maxPct));

                            Races[nPlaceIndex].Commentary = string.Format("% selections too great ({0}) [Max:{1}]", selectedPct, maxPct);
                        }
                        else if (Parameters.Mode == (int)TBEBetEngineMode.Default && GlobalModule.BettingSuspended)
                        {
                            valid = false;
                            // As for the win race, suspension blocks only live mode.
                            RewindAllExposureOnRace(nPlaceRace, Races[nPlaceIndex]);

                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: Unable to place bets due to comms issues", nPlaceRace, denyReason));

                            Races[nPlaceIndex].Commentary = "Unable to place bets due to comms issues";
                        }

                        if (valid)
                        {
                            // Dutching of the place race uses stakePlace, which Kelly replaces
                            // with a race-wide result.
                            if (Criteria.Dogs.Dutch)
                            {
                                if (Parameters.ActiveStakePlan == "Kelly")
                                {
                                    CalculateKellyDutchStake(Races[nPlaceIndex]);
                                    stakePlace = Parameters.AdjStake;
                                }

                                AdjustDutchStakes(nPlaceRace, Races[nPlaceIndex], stakePlace,
                                    Criteria.Dogs.DutchROI,
                                    Criteria.Dogs.DutchMaxROI,
                                    Criteria.Dogs.DutchBackMinBook,
                                    Criteria.Dogs.DutchBackMaxBook,
                                    Criteria.Dogs.DutchLayMinBook,
                                    Criteria.Dogs.DutchLayMaxBook,
                                    Criteria.Dogs.DutchMaxMultiplier,
                                    Criteria.Dogs.DutchBetType,
                                    Parameters.BetType,
                                    Criteria.Dogs.UseOdds,
                                    IsBettingOnTheWholeField(nPlaceRace, Races[nPlaceIndex].Bets, Criteria.Dogs.DutchBookIgnore));

                                if (Races[nPlaceIndex].Bets == null || Races[nPlaceIndex].Bets.Count == 0)
                                    selectionIDs = string.Empty;
                            }
                        }
                        else
                        {
                            // A rejected place race clears its own attempted and current bets and
                            // also clears selectionIDs, even when the win bets passed.
                            if (Races[nPlaceIndex].AttemptedBets != null)
                                ClearAttemptedBets(Races[nPlaceIndex]);

                            if (Races[nPlaceIndex].Bets != null)
                                ClearBets(Races[nPlaceIndex]);

                            selectionIDs = string.Empty;
                        }
                        // Place stakes are clamped separately against the same minimum and maximum
                        // rules.
                        AdjustForMinAndMaxStakes(nPlaceRace, Races[nPlaceIndex].Bets);
                    }

                    // Both races rebuild their selection state after any clearing or dutching
                    // above.
                    if (nIndex >= 0)
                        RebuildSelections(nRace, Races[nIndex], true);

                    if (nPlaceIndex >= 0)
                        RebuildSelections(nPlaceRace, Races[nPlaceIndex], true);

                    // Placement happens only inside this block, so place bets go out only when the
                    // win race still holds at least one bet.
                    if (Races[nIndex].Bets.Count > 0)
                    {
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: {1} bets to process", nRace, Races[nIndex].Bets.Count));

                        if (Parameters.Mode == (int)TBEBetEngineMode.Simulation)
                        {
                            // Recording attempted bets before marking them matched makes later
                            // calls skip these selections.
                            Utils.StoreAttemptedBets(Races[nIndex]);
                            MarkTestBetsAsMatchedOK(Races[nIndex]);

                            for (int nBetNo = 0; nBetNo < Races[nIndex].Bets.Count; nBetNo++)
                            {
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog, string.Format("{0}: Placing bet - Bet No. {1}, Stake:{2:F2}, Price:{3:F2}", nRace, nBetNo, Races[nIndex].Bets[nBetNo].MatchedStake, Races[nIndex].Bets[nBetNo].AvgOdds));
                            }

                            // Dual betting releases both direction markers; otherwise only this
                            // direction's marker is released.
                            if (Parameters.BetType == (int)TBEBetType.Dual)
                            {
                                Parameters.PlacingBackBets = string.Empty;
                                Parameters.PlacingLayBets = string.Empty;
                            }
                            else
                            {
                                if (Criteria.Dogs.SelectionType == (int)TBEOddsFilterMode.Individual)
                                {
                                    if (nBetType == (int)TBEBetMode.Back)
                                        Parameters.PlacingBackBets = string.Empty;

                                    if (nBetType == (int)TBEBetMode.Lay)
                                        Parameters.PlacingLayBets = string.Empty;

                                    // The race waits for its result once betting on it is
                                    // complete: not all runners, dutching, single pass, stop-after
                                    // count reached, post-select filter, or a recovery plan or
                                    // NRAwaitResult. The last pair reduces to "recovery plan or
                                    // NRAwaitResult", and only that pair also sets the global
                                    // AwaitingResult and ActiveBetMarket.
                                    if ((!Criteria.Dogs.AllRunners || Criteria.Dogs.Dutch || Criteria.Dogs.SinglePass) ||
                                        (Criteria.Dogs.AllRunners && Criteria.Dogs.StopAfterXBets > 0 && Races[nIndex].AttemptedBets.Count >= Criteria.Dogs.StopAfterXBets) ||
                                        (Criteria.Dogs.AllRunners && Criteria.Dogs.PostSelectFilter) ||
                                        (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters)) || (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) && Parameters.NRAwaitResult))
                                    {
                                        Races[nIndex].AwaitingResult = GetResultType(nRace);
                                        Utils.LogDebug(DebugLog, string.Format("{0}: Race.AwaitingResult set to {1} in ProcessDogSelections", nRace, Races[nIndex].AwaitingResult));
                                        Races[nIndex].SnapshotStatus = (int)TBESnapshotStatus.Betting;
                                        if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) || (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) && Parameters.NRAwaitResult))
                                        {
                                            Parameters.AwaitingResult = true;
                                            Parameters.ActiveBetMarket = Races[nIndex].MarketID;
                                        }
                                    }
                                }
                                else
                                {
                                    if (nBetType == (int)TBEBetMode.Back)
                                        Parameters.PlacingBackBets = string.Empty;

                                    if (nBetType == (int)TBEBetMode.Lay)
                                        Parameters.PlacingLayBets = string.Empty;

                                    // Outside Individual mode the race is complete when dutching
                                    // or single pass is on, or when attempts reach the selected
                                    // runner count (StopAfterXBets 0) or the StopAfterXBets limit.
                                    // Example: 3 selected runners with 2 attempted is not yet
                                    // complete.
                                    if ((Criteria.Dogs.Dutch) ||
                                        (!Criteria.Dogs.Dutch && !Criteria.Dogs.SinglePass && Criteria.Dogs.StopAfterXBets == 0 && Races[nIndex].AttemptedBets.Count >= Races[nIndex].SelectedRunners.Count) ||
                                        (!Criteria.Dogs.Dutch && !Criteria.Dogs.SinglePass && Criteria.Dogs.StopAfterXBets > 0 && Races[nIndex].AttemptedBets.Count >= Criteria.Dogs.StopAfterXBets) ||
                                        (Criteria.Dogs.SinglePass) ||
                                        (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters)) || (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) && Parameters.NRAwaitResult))
                                    {
                                        Races[nIndex].AwaitingResult = GetResultType(nRace);
                                        Utils.LogDebug(DebugLog, string.Format("{0}: Race.AwaitingResult set to {1} in ProcessDogSelections", nRace, Races[nIndex].AwaitingResult));

                                        Races[nIndex].SnapshotStatus = (int)TBESnapshotStatus.Betting;
                                        if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) || (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) && Parameters.NRAwaitResult))
                                        {
                                            Parameters.AwaitingResult = true;
                                            Parameters.ActiveBetMarket = Races[nIndex].MarketID;
                                        }
                                    }
                                }
                            }

                            // LoggedBets records each selection ID once, so repeated calls on the
                            // same race log each new bet a single time; the list is created on
                            // first use.
                            for (int i = 0; i < Races[nIndex].Bets.Count; i++)
                            {
                                if ((Races[nIndex].LoggedBets == null) || !Races[nIndex].LoggedBets.Contains(Races[nIndex].Bets[i].SelectionID))
                                {
                                    if (Races[nIndex].LoggedBets == null)
                                        Races[nIndex].LoggedBets = new List<int>();

                                    Utils.LogNewBet((int)Tag, Criteria.Title, i, Races[nIndex]);
                                    Races[nIndex].LoggedBets.Add(Races[nIndex].Bets[i].SelectionID);
                                }
                            }

                            if (nPlaceIndex >= 0 && Criteria.Dogs.EWBet)
                            {
                                // Place bets follow the same simulated path but never set the
                                // global AwaitingResult. The result type is taken from the win
                                // race index.
                                Utils.StoreAttemptedBets(Races[nPlaceIndex]);
                                MarkTestBetsAsMatchedOK(Races[nPlaceIndex]);

                                for (int nBetNo = 0; nBetNo < Races[nPlaceIndex].Bets.Count; nBetNo++)
                                {
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, string.Format("{0}: Placing bet - Bet No. {1}, Stake:{2:F2}, Price:{3:F2}", nRace, nBetNo, Races[nPlaceIndex].Bets[nBetNo].MatchedStake, Races[nPlaceIndex].Bets[nBetNo].AvgOdds));
                                }

                                if (Parameters.BetType == (int)TBEBetType.Dual)
                                {
                                    Parameters.PlacingBackBets = string.Empty;
                                    Parameters.PlacingLayBets = string.Empty;
                                }
                                else
                                {
                                    if (Criteria.Dogs.SelectionType == (int)TBEOddsFilterMode.Individual)
                                    {
                                        if (nBetType == (int)TBEBetMode.Back)
                                            Parameters.PlacingBackBets = string.Empty;

                                        if (nBetType == (int)TBEBetMode.Lay)
                                            Parameters.PlacingLayBets = string.Empty;

                                        // The place race's completion test drops the post-select
                                        // filter term and adds the case where attempts reach the
                                        // selected runner count with no StopAfterXBets limit.
                                        if ((!Criteria.Dogs.AllRunners || Criteria.Dogs.Dutch || Criteria.Dogs.SinglePass) ||
                                            (Criteria.Dogs.AllRunners && Criteria.Dogs.StopAfterXBets > 0 && Races[nPlaceIndex].AttemptedBets.Count >= Criteria.Dogs.StopAfterXBets) ||
                                            (Criteria.Dogs.AllRunners && Criteria.Dogs.StopAfterXBets == 0 && Races[nPlaceIndex].AttemptedBets.Count >= Races[nPlaceIndex].SelectedRunners.Count) ||
                                            (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters)) || (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) && Parameters.NRAwaitResult))
                                        {
                                            Races[nPlaceIndex].AwaitingResult = GetResultType(nRace);
                                            Utils.LogDebug(DebugLog, string.Format("{0}: [Place]Race.AwaitingResult set to {1} in ProcessDogSelections", nRace, Races[nPlaceIndex].AwaitingResult));
                                            Races[nPlaceIndex].SnapshotStatus = (int)TBESnapshotStatus.Betting;
                                        }
                                    }
                                    else
                                    {
                                        if (nBetType == (int)TBEBetMode.Back)
                                            Parameters.PlacingBackBets = string.Empty;

                                        if (nBetType == (int)TBEBetMode.Lay)
                                            Parameters.PlacingLayBets = string.Empty;

                                        if ((Criteria.Dogs.Dutch) ||
                                            (!Criteria.Dogs.Dutch && !Criteria.Dogs.SinglePass && Criteria.Dogs.StopAfterXBets == 0 && Races[nPlaceIndex].AttemptedBets.Count >= Races[nPlaceIndex].SelectedRunners.Count) ||
                                            (!Criteria.Dogs.Dutch && !Criteria.Dogs.SinglePass && Criteria.Dogs.StopAfterXBets > 0 && Races[nPlaceIndex].AttemptedBets.Count >= Criteria.Dogs.StopAfterXBets) ||
                                            (Criteria.Dogs.SinglePass) ||
                                            (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters)) || (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) && Parameters.NRAwaitResult))
                                        {
                                            Races[nPlaceIndex].AwaitingResult = GetResultType(nRace);
                                            Utils.LogDebug(DebugLog, string.Format("{0}: [Place]Race.AwaitingResult set to {1} in ProcessDogSelections", nRace, Races[nPlaceIndex].AwaitingResult));
                                            Races[nPlaceIndex].SnapshotStatus = (int)TBESnapshotStatus.Betting;
                                        }
                                    }
                                }

                                for (int i = 0; i < Races[nPlaceIndex].Bets.Count; i++)
                                {
                                    if ((Races[nPlaceIndex].LoggedBets == null) || !Races[nPlaceIndex].LoggedBets.Contains(Races[nPlaceIndex].Bets[i].SelectionID))
                                    {
                                        if (Races[nPlaceIndex].LoggedBets == null)
                                            Races[nPlaceIndex].LoggedBets = new List<int>();

                                        Utils.LogNewBet((int)Tag, Criteria.Title, i, Races[nPlaceIndex]);
                                        Races[nPlaceIndex].LoggedBets.Add(Races[nPlaceIndex].Bets[i].SelectionID);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Live path. Storing the processing IDs first makes later calls skip
                            // these selections while their bets are in flight. This path does not
                            // release the PlacingBackBets or PlacingLayBets marker.
                            Utils.StoreProcessingIDs(Races[nIndex]);

                            // Sends the race's Bets list to the exchange, with the last computed
                            // stake and the win BSP cap.
                            PlaceLiveBets((int)TBEProcess.Dogs, nRace, nIndex, nOffset, nBetType, nUseOdds, Criteria.MaxMatching, stake, bspLimit, Parameters, Criteria, Races[nIndex]);

                            // The completion rules match the simulated path; Dual betting sets no
                            // awaiting state here.
                            if (Parameters.BetType != (int)TBEBetType.Dual)
                            {
                                if (Criteria.Dogs.SelectionType == (int)TBEOddsFilterMode.Individual)
                                {
                                    if ((!Criteria.Dogs.AllRunners || Criteria.Dogs.Dutch || Criteria.Dogs.SinglePass) ||
                                        (Criteria.Dogs.AllRunners && Criteria.Dogs.StopAfterXBets > 0 && Races[nIndex].AttemptedBets.Count >= Criteria.Dogs.StopAfterXBets) ||
                                        (Criteria.Dogs.AllRunners && Criteria.Dogs.PostSelectFilter) ||
                                        (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters)) || (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) && Parameters.NRAwaitResult))
                                    {
                                        Races[nIndex].AwaitingResult = GetResultType(nRace);
                                        Utils.LogDebug(DebugLog, string.Format("{0}: Race.AwaitingResult set to {1} in ProcessDogSelections", nRace, Races[nIndex].AwaitingResult));
                                        Races[nIndex].SnapshotStatus = (int)TBESnapshotStatus.Betting;
                                        if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) || (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) && Parameters.NRAwaitResult))
                                        {
                                            Parameters.AwaitingResult = true;
                                            Parameters.ActiveBetMarket = Races[nIndex].MarketID;
                                        }
                                    }
                                }
                                else
                                {
                                    if ((Criteria.Dogs.Dutch) ||
                                        (!Criteria.Dogs.Dutch && !Criteria.Dogs.SinglePass && Criteria.Dogs.StopAfterXBets == 0 && Races[nIndex].AttemptedBets.Count >= Races[nIndex].SelectedRunners.Count) ||
                                        (!Criteria.Dogs.Dutch && !Criteria.Dogs.SinglePass && Criteria.Dogs.StopAfterXBets > 0 && Races[nIndex].AttemptedBets.Count >= Criteria.Dogs.StopAfterXBets) ||
                                        (Criteria.Dogs.SinglePass) ||
                                        (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters)) || (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) && Parameters.NRAwaitResult))
                                    {
                                        Races[nIndex].AwaitingResult = GetResultType(nRace);
                                        Utils.LogDebug(DebugLog, string.Format("{0}: Race.AwaitingResult set to {1} in ProcessDogSelections", nRace, Races[nIndex].AwaitingResult));
                                        Races[nIndex].SnapshotStatus = (int)TBESnapshotStatus.Betting;
                                        if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) || (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) && Parameters.NRAwaitResult))
                                        {
                                            Parameters.AwaitingResult = true;
                                            Parameters.ActiveBetMarket = Races[nIndex].MarketID;
                                        }
                                    }
                                }
                            }

                            if (nPlaceIndex >= 0 && Criteria.Dogs.EWBet)
                            {
                                // The place race's bets are marked as processing and placed with
                                // the place BSP cap.
                                Utils.StoreProcessingIDs(Races[nPlaceIndex]);

                                PlaceLiveBets((int)TBEProcess.Dogs, nPlaceRace, nPlaceIndex, nOffset, nBetType, nUseOdds, Criteria.MaxMatching, stake, bspplimit, Parameters, Criteria, Races[nPlaceIndex]);

                                if (Parameters.BetType != (int)TBEBetType.Dual)
                                {
                                    if (Criteria.Dogs.SelectionType == (int)TBEOddsFilterMode.Individual)
                                    {
                                        if ((!Criteria.Dogs.AllRunners || Criteria.Dogs.Dutch || Criteria.Dogs.SinglePass) ||
                                            (Criteria.Dogs.AllRunners && Criteria.Dogs.StopAfterXBets > 0 && Races[nPlaceIndex].AttemptedBets.Count >= Criteria.Dogs.StopAfterXBets) ||
                                            (Criteria.Dogs.AllRunners && Criteria.Dogs.StopAfterXBets == 0 && Races[nPlaceIndex].AttemptedBets.Count >= Races[nPlaceIndex].SelectedRunners.Count) ||
                                            (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters)) || (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) && Parameters.NRAwaitResult))
                                        {
                                            Races[nPlaceIndex].AwaitingResult = GetResultType(nRace);
                                            Utils.LogDebug(DebugLog, string.Format("{0}: [Place]Race.AwaitingResult set to {1} in ProcessDogSelections", nRace, Races[nPlaceIndex].AwaitingResult));
                                            Races[nPlaceIndex].SnapshotStatus = (int)TBESnapshotStatus.Betting;
                                        }
                                    }
                                    else
                                    {
                                        // Same completion test as the win race outside Individual
                                        // mode; a match here sets no debug log or global state.
                                        if ((Criteria.Dogs.Dutch) ||
                                            (!Criteria.Dogs.Dutch && !Criteria.Dogs.SinglePass && Criteria.Dogs.StopAfterXBets == 0 && Races[nPlaceIndex].AttemptedBets.Count >= Races[nPlaceIndex].SelectedRunners.Count) ||
                                            (!Criteria.Dogs.Dutch && !Criteria.Dogs.SinglePass && Criteria.Dogs.StopAfterXBets > 0 && Races[nPlaceIndex].AttemptedBets.Count >= Criteria.Dogs.StopAfterXBets) ||
                                            (Criteria.Dogs.SinglePass) ||
                                            (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters)) || (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) && Parameters.NRAwaitResult))
                                        {
                                            Races[nPlaceIndex].AwaitingResult = GetResultType(nRace);
                                            Races[nPlaceIndex].SnapshotStatus = (int)TBESnapshotStatus.Betting;
                                        }
                                    }
                                }
                            }
                        }

                        // Runs only after some bets were placed, so the session counts and linked
                        // staking move on once per race that betted.
                        DisplaySessionCounts();

                        //If Linked Staking - use the next Race Sequence Staking
                        Parameters.LinkSeqIndex = GetNextSeqIndex(Parameters.LinkSeqIndex);
                        // The linked sequence index advances only when bets were placed, and the
                        // new value is passed on with Parameters.LinkedTabsForStaking.
                        UpdateSeqIndex(Parameters.LinkSeqIndex, Parameters.LinkedTabsForStaking);
                    }
                    else
                    {
                        // Without bets the marker for this direction is released, so the next call
                        // can process this direction again.
                        if (nBetType == (int)TBEBetMode.Back)
                            Parameters.PlacingBackBets = string.Empty;

                        if (nBetType == (int)TBEBetMode.Lay)
                            Parameters.PlacingLayBets = string.Empty;

                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, "No bets found");
                    }
                }
                else
                {
                    // Another call still holds the marker for this direction, so identified bets
                    // are left unplaced and only the race commentary records why.
                    Races[nIndex].Commentary = "Bets identified but cannot be placed (previous bets still being processed)";
                    if (Parameters.LogDebug)
                        Utils.LogDebug(DebugLog, string.Format("Still processing bets. Back:{0}, Lay:{1}", Parameters.PlacingBackBets, Parameters.PlacingLayBets));
                }
            }
            else
            {
                // Nothing was selected, so no race state or marker is touched.
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, "No selection ids to process");
            }
        }

        #endregion ProcessDogSelections
    }
}

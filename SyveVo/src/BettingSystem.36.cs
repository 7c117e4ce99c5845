/*
 * Turns one race's pipe-separated list of selection IDs into pending bet records, then either
 * records them as filled test bets or passes them to PlaceLiveBets. For each selection it works
 * out the odds, a stake from the active staking plan, per-runner units and overrides, an optional
 * each-way split onto a paired place market, a commission adjustment and the exposure. It rejects
 * bets that break liability, bank or odds limits. The race's bets are then checked as a set,
 * Dutch-adjusted and clamped to minimum and maximum stakes. Parameters.PlacingBackBets and
 * PlacingLayBets act as per-bet-type busy markers, and Parameters.CurrentExposure grows across
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using HtmlAgilityPack;
using Ionic.Zip;
using Microsoft.Win32;
using MIVEFEN.Data;
using MIVEFEN.Utils;
using PelmeLin;
using TBEInterfaces;
using Process = System.Diagnostics.Process;
using BetType = SyveVo.BettingSystem.BetTypes;
using EventSubType = PelmeLin.TBEMarketType;

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        /// <summary>
        /// nRace indexes GlobalModule.TodaysBetfairRaces and nIndex indexes Races for the main
        /// market. nPlaceRace and nPlaceIndex do the same for the paired place market, and a
        /// negative nPlaceIndex turns off all place-leg handling. nBetType 0 is back and 1 is lay,
        /// matching the BetType.Back and BetType.Lay comparisons further down. selectionIDs is
        /// passed by ref because it is set to empty when the race's bets are discarded or when
        /// Dutch adjustment removes them all. nOffset is only passed through to PlaceLiveBets.
        /// </summary>
        private void ProcessHorseSelections(ref string selectionIDs, int nRace, int nPlaceRace, int nOffset, int nIndex,
            int nPlaceIndex, int nBetType)
        {
            // These working values are declared once and shared by every pass of the selection
            // loop. Only dStake is reset at the start of each selection, so the others keep the
            // last selection's value until a branch overwrites them. dStake, dPlaceStake, dMaxOdds
            // and dPlaceMaxOdds are read again after the loop by the Dutch and live-placement
            // calls, so those calls see the values left by the last processed selection.
            var dStake = 0d;
            var dPlaceStake = 0d;
            var dOdds = 0d;
            var dExtraOdds = 0d;
            var dPlaceOdds = 0d;
            var dPlaceExtraOdds = 0d;
            var dExposure = 0d;
            var dMaxOdds = 0d;
            var dPlaceMaxOdds = 0d;
            // Despite their names, these two hold the criteria's MinBets and MaxBets. They are
            // used only as the inclusive range for the number of bets a race may end up with. For
            // example, with MinBets 1 and MaxBets 3, a race holding 4 bets is discarded in the
            // race-level checks.
            var dBackMinBFOdds = Criteria.Horses.MinBets;
            var dBackMaxBFOdds = Criteria.Horses.MaxBets;
            // nMaxPct is the ceiling for the percentage returned by GetSelectionPct in the
            // race-level checks. nUseOdds starts as the criteria's odds mode but is recomputed for
            // every runner, because per-runner overrides and the bets-only mode rewrite it.
            var nMaxPct = Criteria.Horses.MaxPct;
            var nUseOdds = Criteria.Horses.UseOdds;
            // bPlacedOK gates the place leg of an each-way bet. It becomes true only when EWBet is
            // on, and it is set false whenever the win leg of the same selection is rejected. As a
            // result, a place bet is only built for a selection whose win bet got through the
            // liability, bank, stake and odds checks.
            var bPlacedOK = false;
            // strError keeps the most recent rejection reason from the loop. If the race ends with
            // no bets at all, this text becomes the race commentary, so later rejections overwrite
            // earlier ones.
            var strError = string.Empty;
            var dLiability = 0d;

            // An empty list means there is nothing to bet on, and the method only writes a debug
            // line.
            if (selectionIDs != string.Empty)
            {
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, "SelectionIDs not empty");

                // The placing marker for this bet type must be empty before a new batch can start.
                // If it is not empty, the whole race is skipped and its commentary explains why.
                // Back (0) and lay (1) markers are independent, so a back batch does not block a
                // lay batch.
                if ((nBetType == 0 && Parameters.PlacingBackBets == string.Empty) ||
                    (nBetType == 1 && Parameters.PlacingLayBets == string.Empty))
                {
                    // Sets bPlacedOK before any selection is examined. It is reset again for each
                    // selection inside the loop.
                    if (Criteria.Horses.EWBet)
                        bPlacedOK = true;

                    // Claims the busy marker by storing this market's ID. Within this method the
                    // marker is cleared again on the test-mode paths and when no bets result.
                    if (nBetType == 0)
                        Parameters.PlacingBackBets = GlobalModule.TodaysBetfairRaces[nRace].MarketID;
                    if (nBetType == 1)
                        Parameters.PlacingLayBets = GlobalModule.TodaysBetfairRaces[nRace].MarketID;

                    var runnerIndex = -1;
                    var strSelectionName = string.Empty;
                    var strRunnerPrice = string.Empty;
                    var strPlaceRunnerPrice = string.Empty;

                    // The list is trimmed and split on '|'. For example, "123|456" gives two
                    // entries, and the two side arrays are sized to match: one for a
                    // joint-favourite divisor and one for a units multiplier.
                    var selectionsToProcess = selectionIDs.Trim().Split('|');
                    var nJointFavArray = new int[selectionsToProcess.Length];
                    var dUnitsArray = new double[selectionsToProcess.Length];

                    // Called by ref so it can rewrite each entry and fill in the two side arrays.
                    // Every entry is later passed to Convert.ToInt32, so after this call each must
                    // be a plain integer ID or a FormatException is thrown. Each joint-favourite
                    // value is used as a divisor for the stake, so a zero there would make the
                    // stake infinite or NaN.
                    SplitOutDivisorsAndMultipliers(ref selectionsToProcess, ref nJointFavArray, ref dUnitsArray);

                    for (var nSelectionsIndex = 0; nSelectionsIndex < selectionsToProcess.Length; nSelectionsIndex++)
                    {
                        // A selection whose ID is still in ProcessingIDs was sent for live
                        // placement by an earlier call (StoreProcessingIDs runs just before
                        // PlaceLiveBets), so it is skipped. This stops a repeated call for the
                        // same race from placing the same bet twice.
                        if (Races[nIndex].ProcessingIDs != null && Races[nIndex].ProcessingIDs.Count > 0 && Races[nIndex].ProcessingIDs.Contains(Convert.ToInt32(selectionsToProcess[nSelectionsIndex]))==true)
                        {
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog,
                                    string.Format("{0}: Still processing bets. Processing abandoned", nRace));
                            continue;
                        }
                        else if (Races[nIndex].AttemptedBets != null && Races[nIndex].AttemptedBets.Contains(Convert.ToInt32(selectionsToProcess[nSelectionsIndex])))
                        {
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: Selection already processed", nRace));
                            continue;
                        }

                        {
                            // dStake is reset for each selection so one runner's stake does not
                            // leak into the next. bPlacedOK is restored so a rejection of the
                            // previous runner's win leg does not block this runner's place leg.
                            dStake = 0d;
                            if (Criteria.Horses.EWBet)
                                bPlacedOK = true;
                            // Looks up the selection's display name and its position in the race's
                            // runner list. A negative runnerIndex means the ID is not among the
                            // runners; the selection is then only logged and no bet is built for
                            // it.
                            strSelectionName = GetSelectionByID(nRace, Convert.ToInt32(selectionsToProcess[nSelectionsIndex]), "", false);
                            runnerIndex = GetRunnerIndex3ByID(Races[nIndex], Convert.ToInt32(selectionsToProcess[nSelectionsIndex]));

                            if (runnerIndex >= 0)
                            {
                                // Restored for each runner because the override and bets-only
                                // rules below change nUseOdds, and the next runner must start from
                                // the criteria value.
                                nUseOdds = Criteria.Horses.UseOdds;

                                // A per-runner odds mode applies only when overrides are enabled,
                                // the selection type is 0 and the runner has a non-zero value. A
                                // runner override equal to SelOddType.Fixed is stored as 0, which
                                // the branch below treats as the BSP path.
                                if (GlobalModule.EnableOverrides && Criteria.Horses.SelectionType == 0 && Races[nIndex].Runners[runnerIndex].UseOdds != 0)
                                {
                                    nUseOdds = Races[nIndex].Runners[runnerIndex].UseOdds;
                                    if (Races[nIndex].Runners[runnerIndex].UseOdds == (int) SelOddType.Fixed)
                                        nUseOdds =  0;
                                }

                                // Bets-only mode always uses the exact-price path. A market that
                                // is not a BSP market also cannot take the BSP path, so a mode of
                                // 0 there is switched to 1. For example, a runner set to 0 in a
                                // market whose BSPMarket is false is handled as an exact-price
                                // bet.
                                if (Parameters.Mode == (int)Mode.BetsOnly || (!GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && nUseOdds == 0))
                                    nUseOdds = 1;

                                // BSP path. strRunnerPrice defaults to "BSP" so the parse below is
                                // skipped unless a getter returns a numeric price.
                                if (nUseOdds == 0) // BSP selected
                                {
                                    strRunnerPrice = "BSP";
                                    // With UseBestForExact, the current price is read from the
                                    // place or win getter to match the market type. A numeric
                                    // price becomes dOdds; otherwise dOdds stays 0. The runner's
                                    // own BSPOddsLimit becomes the odds cap.
                                    if (Criteria.UseBestForExact)
                                    {
                                        if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int) EventSubType.Place)
                                            GetPlaceOddsByID(nIndex,
                                                Convert.ToInt32(selectionsToProcess[nSelectionsIndex]),
                                                out strRunnerPrice, out dExtraOdds);
                                        else
                                            GetOddsByID(nIndex, Convert.ToInt32(selectionsToProcess[nSelectionsIndex]),
                                                out strRunnerPrice, out dExtraOdds);

                                        dOdds = 0d;
                                        if (strRunnerPrice != "BSP")
                                        {
                                            try
                                            {
                                                // Parsing uses the current culture. Prices outside
                                                // 1.01 to 1000 are only logged here; they are
                                                // rejected later by the odds validity check. A
                                                // string that fails to parse is logged and leaves
                                                // dOdds at 0.
                                                dOdds = Convert.ToDouble(strRunnerPrice);
                                                if (dOdds < 1.01 || dOdds > 1000.0)
                                                    Utils.LogError(string.Format("{0}-{1}: Invalid odds [{2}]",
                                                        (int) Tag, nRace, strRunnerPrice));
                                            }
                                            catch
                                            {
                                                Utils.LogError(string.Format("{0}-{1}: Invalid odds [{2}]", (int) Tag,
                                                    nRace, strRunnerPrice));
                                            }
                                        }

                                        dMaxOdds = Races[nIndex].Runners[runnerIndex].BSPOddsLimit;
                                    }
                                    else if (GlobalModule.EnableOverrides && Criteria.Horses.SelectionType == 0 && Races[nIndex].Runners[runnerIndex].BSPOddsLimit > 1.0)
                                    {
                                        dOdds = Races[nIndex].Runners[runnerIndex].BSPOddsLimit;
                                        dMaxOdds = Races[nIndex].Runners[runnerIndex].BSPOddsLimit;
                                    }
                                    else
                                    {
                                        // With BetWithBSPOdds, the odds come from the BSP getter
                                        // that matches the market type, and the criteria's
                                        // BSPOddsLimit is the cap. Without it, the criteria limit
                                        // is used for both, so staking is worked out as if the bet
                                        // were struck at the cap.
                                        if (Criteria.Horses.BetWithBSPOdds)
                                        {
                                            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType ==
                                                (int) EventSubType.Place)
                                                dOdds = GetBSPPlaceOddsByID(nIndex,
                                                    Convert.ToInt32(selectionsToProcess[nSelectionsIndex]));
                                            else
                                                dOdds = GetBSPWinOddsByID(nIndex,
                                                    Convert.ToInt32(selectionsToProcess[nSelectionsIndex]));

                                            dMaxOdds = Criteria.Horses.BSPOddsLimit;
                                        }
                                        else
                                        {
                                            dOdds = Criteria.Horses.BSPOddsLimit;
                                            dMaxOdds = Criteria.Horses.BSPOddsLimit;
                                        }
                                    }
                                }
                                else //Exact price selected
                                {
                                    // Exact-price path. The getter's second output, dExtraOdds, is
                                    // stored as the bet's odds when the mode is BestAvailable;
                                    // dOdds is still the value used for staking and exposure.
                                    if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int) EventSubType.Place)
                                        GetPlaceOddsByID(nIndex, Convert.ToInt32(selectionsToProcess[nSelectionsIndex]),
                                            out strRunnerPrice, out dExtraOdds);
                                    else
                                        GetOddsByID(nIndex, Convert.ToInt32(selectionsToProcess[nSelectionsIndex]),
                                            out strRunnerPrice, out dExtraOdds);

                                    // Reset before parsing so that a "BSP" answer or a failed
                                    // parse leaves 0, which the odds validity check then rejects
                                    // unless the criteria mode is BSP.
                                    dOdds = 0d;
                                    if (strRunnerPrice != "BSP")
                                    {
                                        try
                                        {
                                            dOdds = Convert.ToDouble(strRunnerPrice);
                                            if (dOdds < 1.01 || dOdds > 1000.0)
                                                Utils.LogError(string.Format("{0}-{1}: Invalid odds [{2}]", (int) Tag,
                                                    nRace, strRunnerPrice));
                                        }
                                        catch
                                        {
                                            Utils.LogError(string.Format("{0}-{1}: Invalid odds [{2}]", (int) Tag, nRace,
                                                strRunnerPrice));
                                        }
                                    }
                                }

                                // Place-leg odds are read from the market opposite to the main
                                // one: a Win main market reads place getters, and any other type
                                // reads the win getters. The place cap always copies the win cap
                                // on the BSP path.
                                if (nPlaceIndex >= 0 && Criteria.Horses.EWBet)
                                {
                                    if (nUseOdds == 0) // BSP selected
                                    {
                                        strPlaceRunnerPrice = "BSP";
                                        dPlaceMaxOdds = dMaxOdds;
                                        if (Criteria.Horses.BetWithBSPOdds)
                                        {
                                            if (GlobalModule.TodaysBetfairRaces[nRace].MarketType ==
                                                (int) EventSubType.Win)
                                                dPlaceOdds = GetBSPPlaceOddsByID(nIndex,
                                                    Convert.ToInt32(selectionsToProcess[nSelectionsIndex]));
                                            else
                                                dPlaceOdds = GetBSPWinOddsByID(nIndex,
                                                    Convert.ToInt32(selectionsToProcess[nSelectionsIndex]));
                                        }
                                        else
                                        {
                                            // Without BetWithBSPOdds, the place leg reuses the win
                                            // odds chosen above, which on this path may be a
                                            // criteria or runner limit.
                                            dPlaceOdds = dOdds;
                                        }
                                    }
                                    else //Exact price selected
                                    {
                                        if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int) EventSubType.Win)
                                            GetPlaceOddsByID(nIndex, Convert.ToInt32(selectionsToProcess[nSelectionsIndex]),
                                                out strPlaceRunnerPrice, out dPlaceExtraOdds);
                                        else
                                            GetOddsByID(nIndex, Convert.ToInt32(selectionsToProcess[nSelectionsIndex]),
                                                out strPlaceRunnerPrice, out dPlaceExtraOdds);

                                        dPlaceOdds = 0d;
                                        if (strPlaceRunnerPrice != "BSP")
                                        {
                                            try
                                            {
                                                // Parsed and checked the same way as the win price.
                                                // A bad value leaves dPlaceOdds at 0, which the
                                                // place odds check later rejects unless the criteria
                                                // mode is BSP.
                                                dPlaceOdds = Convert.ToDouble(strPlaceRunnerPrice);
                                                if (dPlaceOdds < 1.01 || dPlaceOdds > 1000.0)
                                                    Utils.LogError(string.Format("{0}-{1}: Invalid place odds [{2}]",
                                                        (int) Tag, nRace, strPlaceRunnerPrice));
                                            }
                                            catch
                                            {
                                                Utils.LogError(string.Format("{0}-{1}: Invalid place odds [{2}]",
                                                    (int) Tag, nRace, strPlaceRunnerPrice));
                                            }
                                        }
                                    }
                                }

                                // bIsSplitBet is set by the liability-based plans. dBackLiability
                                // carries a liability amount in place of a stake when such a plan
                                // returns one for a BSP bet. Parameters.Liability is cleared so
                                // each selection's plan call starts from zero.
                                var bIsSplitBet = false;
                                var dBackLiability = 0d;
                                var dPlaceBackLiability = 0d;
                                Parameters.Liability = 0.0d;

                                // Each plan writes its result into Parameters.AdjStake (or sets
                                // dStake directly in the Kelly and Lay Formula cases). The match
                                // is on the exact, case-sensitive plan name. A name with no case
                                // runs no calculation and leaves AdjStake as it was, and the
                                // fallback after the switch then uses that value.
                                switch (Parameters.ActiveStakePlan)
                                {
                                    case "Fixed %":
                                        CalculateFixedPctStake(GlobalModule.TodaysBetfairRaces[nRace].Country);
                                        break;
                                    case "Fixed Profit":
                                        // Fixed Profit shares the fixed-liability calculation but
                                        // is given a liability of 0. Its split-bet result is not
                                        // used to move the amount into dBackLiability, so it
                                        // always ends up as a stake.
                                        dLiability = 0.0d;
                                        CalculateFixedLiabiltyStake(dOdds, Criteria.Horses.Dutch, nUseOdds,
                                            Criteria.Horses.BetWithBSPOdds, Criteria.Horses.BSPFixedLiability, dLiability, out bIsSplitBet);
                                        break;
                                    case "Fixed Liability":
                                        // The liability may be replaced per runner by
                                        // GetOveriddenLiability before the fixed-liability
                                        // calculation runs.
                                        dLiability = GetOveriddenLiability(nRace, nIndex, runnerIndex);

                                        CalculateFixedLiabiltyStake(dOdds, Criteria.Horses.Dutch, nUseOdds,
                                            Criteria.Horses.BetWithBSPOdds, Criteria.Horses.BSPFixedLiability, dLiability, out bIsSplitBet);
                                        // For a BSP bet flagged as a split bet, the plan's result
                                        // is a liability, not a stake. It moves into
                                        // dBackLiability and dStake is cleared; because the
                                        // liability is then at least 1p, the AdjStake fallback
                                        // after the switch is skipped.
                                        if ((nUseOdds == 0) && bIsSplitBet)
                                        {
                                            dStake = 0.0d;
                                            dBackLiability = Parameters.AdjStake;
                                        }
                                        else
                                            dBackLiability = 0.0d;
                                        break;
                                    case "Lay Formula":
                                        // Lay Formula only caps the stake. For example, with a
                                        // maximum of 50 and a stake of 80, dStake becomes 50.
                                        // Otherwise dStake stays 0 and the fallback after the
                                        // switch uses AdjStake.
                                        if (Parameters.Lay_LayFormula_MaxStake > 0 && Parameters.Stake > Parameters.Lay_LayFormula_MaxStake)
                                            dStake = Parameters.Lay_LayFormula_MaxStake;
                                        break;
                                    case "Mixed":
                                        // Mixed follows the same split-bet rule as Fixed
                                        // Liability: a BSP split bet is carried as a liability
                                        // with a zero stake.
                                        CalculateLayMixedStake(dOdds, Criteria.Horses.Dutch, nUseOdds,
                                            Criteria.Horses.BetWithBSPOdds, out bIsSplitBet);
                                        if ((nUseOdds == 0) && bIsSplitBet)
                                        {
                                            dStake = 0.0d;
                                            dBackLiability = Parameters.AdjStake;
                                        }
                                        else
                                            dBackLiability = 0.0d;
                                        break;
                                    case "% Profit":
                                        // % Profit uses the percentage calculation with a zero
                                        // liability. Like Fixed Profit, its split-bet flag does
                                        // not move the result into dBackLiability.
                                        dLiability = 0.0d;
                                        CalculatePctLiabilityStake(GlobalModule.TodaysBetfairRaces[nRace].Country, dOdds,
                                            Criteria.Horses.Dutch, nUseOdds, Criteria.Horses.BetWithBSPOdds, dLiability, out bIsSplitBet);
                                        break;
                                    case "% Liability":
                                        dLiability = GetOveriddenLiability(nRace, nIndex, runnerIndex);
                                        CalculatePctLiabilityStake(GlobalModule.TodaysBetfairRaces[nRace].Country, dOdds,
                                            Criteria.Horses.Dutch, nUseOdds, Criteria.Horses.BetWithBSPOdds, dLiability, out bIsSplitBet);
                                        if ((nUseOdds == 0) && bIsSplitBet)
                                        {
                                            dStake = 0.0d;
                                            dBackLiability = Parameters.AdjStake;
                                        }
                                        else
                                            dBackLiability = 0.0d;
                                        break;
                                    case "Kelly":
                                        // Kelly takes AdjStake straight into dStake. When Dutch is
                                        // on, the stake is worked out again for the whole race
                                        // after the loop.
                                        CalculateKellyStake(GlobalModule.TodaysBetfairRaces[nRace].Country, dOdds,
                                            Criteria.Horses.Dutch);
                                        dStake = Parameters.AdjStake;
                                        break;
                                    case "% Recovery":
                                        // The recovery calculation depends on direction: the back
                                        // variant uses the odds and the Dutch flag, and the lay
                                        // variant only the race. Any other bet-type value computes
                                        // nothing here.
                                        if (nBetType == 0)
                                            CalculateBackPctRecoveryStake(dOdds, Criteria.Horses.Dutch, nRace);
                                        else if (nBetType == 1)
                                            CalculateLayPctRecoveryStake(nRace);
                                        break;
                                    case "Ratchet":
                                        if (Parameters.LogDebug)
                                            Utils.LogDebug(DebugLog, string.Format("Calling Ratchet staking plan. Bet:{0} Odds:{1}", nSelectionsIndex, dOdds));
                                        CalculateMariaStake((int) StakingMethod.RATCHET, GlobalModule.TodaysBetfairRaces[nRace].Country, dOdds);
                                        // An AdjStake below 1p means the ratchet plan declined the
                                        // bet, and the runner commentary says why. That commentary
                                        // contains "Ratchet", which the stake check later looks
                                        // for so that the generic "less than 1p" message does not
                                        // overwrite it.
                                        if (Parameters.AdjStake < 0.01d)
                                        {
                                            Races[nIndex].Runners[runnerIndex].Commentary =
                                                string.Format("Betfair odds ({0}) exceed top limit ({1}) on Ratchet staking", dOdds,
                                                    Criteria.Horses.MaxOdds);
                                            if (Parameters.LogDebug)
                                                Utils.LogDebug(DebugLog, Races[nIndex].Runners[runnerIndex].Commentary);
                                        }
                                        break;
                                    case "Secure":
                                        CalculateSecureStake(dOdds);
                                        break;
                                    case "Banded":
                                        CalculateBandedStake(dOdds);
                                        break;
                                    case "Price Divisor":
                                        CalculatePriceDivisorStake(dOdds, Criteria.Horses.Dutch, Criteria.Horses.UseOdds);
                                        break;
                                    case "Lay Target":
                                        CalculateLayTargetStake(GlobalModule.TodaysBetfairRaces[nRace].Country, nRace, dOdds);
                                        break;
                                    case "Retirement":
                                        // Retirement only computes a stake for the PctRetire stake
                                        // type. For any other type, AdjStake is left unchanged for
                                        // the fallback.
                                        if (Parameters.Back_Retirement_StakeType == (int)RetirementStakeType.PctRetire)
                                            CalculateBackRetirementStake();
                                        break;
                                    case "Platinum": //Platinum 
                                        // The win and place odds are stored in Parameters before
                                        // the Platinum calculation so that it can read them. The
                                        // split decision from IsSplitBet is passed straight into
                                        // the stake calculation.
                                        Parameters.Back_Platinum_WinOdds = dOdds;
                                        Parameters.Back_Platinum_PlaceOdds = dPlaceOdds;
                                        Console.WriteLine("Parameters.Back_Platinum_WinOdds={0:F2}", Parameters.Back_Platinum_WinOdds);
                                        Console.WriteLine("Parameters.Back_Platinum_PlaceOdds={0:F2}", Parameters.Back_Platinum_PlaceOdds);
                                        var oBack = IsSplitBet((int) BetType.Lay, nPlaceIndex, dOdds, dPlaceOdds);
                                        CalculateBackPlatinumStake(oBack);
                                        break;
                                }

                                // A runner's own positive stake replaces the plan result when
                                // overrides are on and the plan is not a recovery plan. Because
                                // dStake is then at least 1p, the AdjStake fallback is skipped.
                                if (GlobalModule.EnableOverrides && !MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) && Races[nIndex].Runners[runnerIndex].Stake > 0)
                                {
                                    dStake = Races[nIndex].Runners[runnerIndex].Stake;
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog,
                                            string.Format("{0} - Overridden stake deployed: ({1:F2})", nRace, dStake));
                                }

                                DisplayNextStake();

                                // If no branch produced a stake or a liability of at least 1p, the
                                // plan's AdjStake is used. For example, after "Fixed %" dStake is
                                // still 0, so dStake becomes AdjStake.
                                if (dStake < 0.01d && dBackLiability < 0.01d)
                                    dStake = Parameters.AdjStake;

                                // A units multiplier of at least 0.01 changes the runner's stored
                                // Units. Ranked selections get UnitsByRank times the multiplier,
                                // for example 2 × 1.5 = 3. Already-selected runners keep existing
                                // units unless these are below 0.01. Other runners get the
                                // multiplier itself. The value is stored on the runner, so it
                                // persists to later calls.
                                if (dUnitsArray[nSelectionsIndex] >= 0.01d)
                                {
                                    if (Criteria.Horses.SelectionType == (int) RaceRunnerSelectionType.RANKED)
                                    {
                                        Races[nIndex].Runners[runnerIndex].Units =
                                            Races[nIndex].Runners[runnerIndex].UnitsByRank*
                                            dUnitsArray[nSelectionsIndex];
                                    }
                                    else if (Races[nIndex].Runners[runnerIndex].Selected)
                                    {
                                        if (Races[nIndex].Runners[runnerIndex].Units < 0.01d)
                                            Races[nIndex].Runners[runnerIndex].Units = 1.0d*dUnitsArray[nSelectionsIndex];
                                    }
                                    else
                                    {
                                        Races[nIndex].Runners[runnerIndex].Units = 1.0d*dUnitsArray[nSelectionsIndex];
                                    }

                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog,
                                            string.Format("{0} - Units adjusted to {1:F2}", nRace,
                                                Races[nIndex].Runners[runnerIndex].Units));
                                }

                                // Both amounts are scaled by the runner's units and divided among
                                // joint favourites. For example, a stake of 10 with 3 units and a
                                // divisor of 2 gives 15. Units of 0 reduce both amounts to 0,
                                // which the 1p check then rejects.
                                dStake = dStake*Races[nIndex].Runners[runnerIndex].Units/nJointFavArray[nSelectionsIndex];
                                dBackLiability = dBackLiability*Races[nIndex].Runners[runnerIndex].Units/
                                                 nJointFavArray[nSelectionsIndex];

                                if (Races[nIndex].Runners[runnerIndex].Units != 1.0d ||
                                    nJointFavArray[nSelectionsIndex] != 1)
                                {
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, string.Format(
                                            "{0} - Stake adjusted. Units: {1:F2} Joint: {2:F2}", nRace,
                                            Races[nIndex].Runners[runnerIndex].Units,
                                            nJointFavArray[nSelectionsIndex]));
                                }

                                if (nPlaceIndex >= 0 && Criteria.Horses.EWBet)
                                {
                                    // The each-way percentages are divided by 100 to give
                                    // fractions, for example 50 gives 0.5. When UseBandedEW is
                                    // set, GetBandedEWSplit can replace both.
                                    var dWinPct = System.Convert.ToDouble(Criteria.Horses.EWWinPct)/100.0d;
                                    var dPlacePct = System.Convert.ToDouble(Criteria.Horses.EWPlacePct)/100.0d;

                                    if (Criteria.Horses.UseBandedEW)
                                        GetBandedEWSplit((int) BetType.Lay, dOdds, dPlaceOdds, out dWinPct, out dPlacePct);

                                    // The place share is taken from the undivided stake before
                                    // dStake itself is reduced to the win share; swapping these
                                    // two lines would base the place stake on the already reduced
                                    // amount. Rounding is to two places with ties going to the
                                    // even digit, so an exact 0.125 becomes 0.12.
                                    dPlaceStake = Math.Round(dStake*dPlacePct, 2, MidpointRounding.ToEven);
                                    dStake = Math.Round(dStake*dWinPct, 2, MidpointRounding.ToEven);
                                    dPlaceBackLiability = Math.Round(dBackLiability*dPlacePct, 2, MidpointRounding.ToEven);
                                    dBackLiability = Math.Round(dBackLiability*dWinPct, 2, MidpointRounding.ToEven);

                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog,
                                            string.Format("{0} - E/W Betting - Stakes adjusted. Win Pct: {1:F2} Place Pct: {2:F2}",
                                                nRace, dWinPct, dPlacePct));
                                }

                                // When a qualifying race sequence is configured, all four amounts
                                // go through the same multiplier for this race.
                                if (Utils.IsBlank(Criteria.QualifyingRaceSeq) == false)
                                {
                                    dStake = AdjustForQualifyingMultiplier(nIndex, dStake);
                                    dPlaceStake = AdjustForQualifyingMultiplier(nIndex, dPlaceStake);
                                    dBackLiability = AdjustForQualifyingMultiplier(nIndex, dBackLiability);
                                    dPlaceBackLiability = AdjustForQualifyingMultiplier(nIndex, dPlaceBackLiability);
                                }

                                // The three liability-based plans skip the commission adjustment.
                                // For each-way bets only non-zero amounts are adjusted, so a zero
                                // place stake stays zero. Without each-way, both stakes are passed
                                // through.
                                if (Parameters.ActiveStakePlan != "Fixed Liability" &&
                                    Parameters.ActiveStakePlan != "% Liability" &&
                                    Parameters.ActiveStakePlan != "Mixed")
                                {
                                    if (nPlaceIndex >= 0 && Criteria.Horses.EWBet)
                                    {
                                        if (dStake >= 0.01d)
                                            dStake = Utils.AdjustForCommission(nRace, dStake, Parameters.AdjStake,
                                                Parameters.Commission);
                                        if (dPlaceStake >= 0.01d)
                                            dPlaceStake = Utils.AdjustForCommission(nRace, dPlaceStake, Parameters.AdjStake,
                                                Parameters.Commission);
                                    }
                                    else
                                    {
                                        dStake = Utils.AdjustForCommission(nRace, dStake, Parameters.AdjStake,
                                            Parameters.Commission);
                                        dPlaceStake = Utils.AdjustForCommission(nRace, dPlaceStake, Parameters.AdjStake,
                                            Parameters.Commission);
                                    }
                                }

                                bool bBetOK;
                                // Odds validity is checked against the criteria-level UseOdds, not
                                // the per-runner nUseOdds. When that mode is not BSP, NaN odds or
                                // odds outside 1.01 to 1000 reject the win bet.
                                bBetOK = true;
                                if (Criteria.Horses.UseOdds != (int) SelOddType.BSP)
                                {
                                    if (Double.IsNaN(dOdds) || dOdds < 1.01d || dOdds > 1000d)
                                        bBetOK = false;
                                }
                                if (bBetOK)
                                {
                                    // GetValidStake can change both the stake and the liability by
                                    // ref. It applies the BSP liability settings, the odds cap and
                                    // the commission for this bet type and odds mode.
                                    GetValidStake(nRace, ref dStake, ref dBackLiability, dOdds,
                                        Criteria.Horses.BSPLiability, Races[nIndex].Runners[runnerIndex].BSPLiability,
                                        dMaxOdds,
                                        nUseOdds,
                                        nBetType, Criteria.Horses.BSPBetting, Criteria.Horses.BSPMaxBetting,
                                        Parameters.Commission, Criteria.Horses.BetWithBSPOdds, Criteria.Horses.BSPFixedLiability);

                                    // A bet goes ahead only if the stake or the liability is at
                                    // least 1p after all the adjustments above.
                                    if (dStake >= 0.01d || dBackLiability >= 0.01d)
                                    {
                                        // Dutch bets carry zero exposure at this point, so the
                                        // max-liability and virtual-bank checks below pass for
                                        // them. Their stakes are set again after the loop by
                                        // AdjustDutchStakes.
                                        if (!Criteria.Horses.Dutch)
                                        {
                                            dExposure = Utils.GetExposure(dStake, dBackLiability, dOdds, nBetType, nUseOdds);
                                            if (Parameters.LogDebug)
                                                Utils.LogDebug(DebugLog, string.Format(
                                                    "{0}: GetExposure: Stake:{1:F2} Liability:{2:F2} Odds:{3:F2} BetType:{4} UseOdds:{5} Exposure:{6:F2}",
                                                    nRace, dStake, dBackLiability, dOdds, nBetType, nUseOdds, dExposure));
                                        }
                                        else
                                            dExposure = 0.0d;

                                        // The max-liability limit applies only when it is set to
                                        // at least 0.01. The race-level commentary is written only
                                        // when the race already holds exactly one bet.
                                        if (Criteria.Horses.MaxLiability >= 0.01d && dExposure > Criteria.Horses.MaxLiability)
                                        {
                                            strError = "Bets exceeded max liability";
                                            Races[nIndex].Runners[runnerIndex].Commentary =
                                                string.Format("Liability ({0:F2}) exceeded max ({1:F2}) - bet ignored",
                                                    dExposure, Criteria.Horses.MaxLiability);
                                            if (Parameters.LogDebug)
                                                Utils.LogDebug(DebugLog, Races[nIndex].Runners[runnerIndex].Commentary);

                                            if (Races[nIndex].Bets.Count == 1)
                                                Races[nIndex].Commentary =
                                                    string.Format("{0} - bet exceeded max liability - bet ignored",
                                                        Races[nIndex].Runners[runnerIndex].Name);

                                            bPlacedOK = false;
                                        }
                                        else if ((Parameters.UseVirtualBank == false) ||
                                                 ((Parameters.UseVirtualBank) &&
                                                  Math.Round(dExposure, 2) <=
                                                  Math.Round(Parameters.CurrentBank - Parameters.CurrentExposure, 2)))
                                        {
                                            var newBet = new RaceSelections();

                                            newBet.BetDateTime = DateTime.Now;
                                            newBet.BetDateTimeUTC = DateTime.UtcNow;

                                            // In bets-only mode the bet is recorded as if filled
                                            // at once: the matched stake equals the stake and the
                                            // average odds equal the odds. Its exposure is also
                                            // added to the AUS pot for Australian and New Zealand
                                            // races, or to the UK pot for all others.
                                            if (Parameters.Mode == (int)Mode.BetsOnly)
                                            {
                                                newBet.TestMode = true;

                                                newBet.BetReference = string.Empty;
                                                newBet.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                                                newBet.MatchedStake = dStake;
                                                newBet.AvgOdds = dOdds;

                                                newBet.Exposure = dExposure;
                                                Parameters.CurrentExposure += dExposure;

                                                if ((GlobalModule.TodaysBetfairRaces[nRace].Country ==
                                                     (int) TBECountryCode.AUS) ||
                                                    (GlobalModule.TodaysBetfairRaces[nRace].Country ==
                                                     (int) TBECountryCode.NZL))
                                                    Parameters.AUSExposure += dExposure;
                                                else
                                                    Parameters.UKExposure += dExposure;
                                            }
                                            else
                                            {
                                                // A live bet starts with no matched stake or average
                                                // odds. Only CurrentExposure is increased; the
                                                // regional pots are not touched on this path.
                                                newBet.TestMode = false;

                                                newBet.BetReference = string.Empty;
                                                newBet.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                                                newBet.MatchedStake = 0.0d;
                                                newBet.AvgOdds = 0.0d;

                                                newBet.Exposure = dExposure;
                                                Parameters.CurrentExposure += dExposure;
                                            }

                                            // Result and error code start as NOT_CHECKED so that
                                            // later status handling can tell the bet has not been
                                            // reported on.
                                            newBet.BetResult = TBEExecutionReportStatus.NOT_CHECKED;
                                            newBet.BetErrorCode = TBEExecutionReportErrorCode.ERROR_NOT_CHECKED;
                                            newBet.MarketType =
                                                GetMarketTypeString(Races[nIndex].MarketType);
                                            newBet.MarketID = GlobalModule.TodaysBetfairRaces[nRace].MarketID;
                                            newBet.Commission = GlobalModule.TodaysBetfairRaces[nRace].Commission;
                                            newBet.BetType = nBetType;
                                            newBet.SelectionID = Convert.ToInt32(selectionsToProcess[nSelectionsIndex]);
                                            newBet.SelectionName = strSelectionName;
                                            newBet.DisplayName = Races[nIndex].Runners[runnerIndex].DisplayName;
                                            newBet.SDIndicator = Races[nIndex].Runners[runnerIndex].SDIndicator ?? string.Empty;
                                            newBet.SDIndicator = Races[nIndex].Runners[runnerIndex].SDIndicator;
                                            newBet.Stake = dStake;
                                            newBet.Liability = dBackLiability;
                                            // OverrideLiability is set only for lay bets with
                                            // overrides enabled and a runner BSP liability at
                                            // least the account currency's minimum BSP lay
                                            // liability.
                                            if (GlobalModule.EnableOverrides && nBetType == (int)BetType.Lay && Races[nIndex].Runners[runnerIndex].BSPLiability >= GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability)
                                                newBet.OverrideLiability = true;
                                            else
                                                newBet.OverrideLiability = false;
                                            // BestAvailable bets carry the getter's second price
                                            // as their odds. All other modes carry dOdds, the
                                            // value used for staking.
                                            if (nUseOdds == (int) SelOddType.BestAvailable)
                                                newBet.Odds = dExtraOdds;
                                            else
                                                newBet.Odds = dOdds;
                                            newBet.BSPMaxOdds = dMaxOdds;

                                            if (nUseOdds == (int) SelOddType.BSP)
                                                newBet.BSP = true;
                                            else
                                                newBet.BSP = false;

                                            // Any unmatched action above CANCEL is lowered to
                                            // CANCEL in bets-only mode or when in-play bets are
                                            // allowed.
                                            var nBetAction = Criteria.Horses.UnmatchedAction;

                                            if (Parameters.Mode == (int)Mode.BetsOnly && nBetAction > (int) UnmatchedAction.CANCEL)
                                                nBetAction = (int) UnmatchedAction.CANCEL;
                                            if (Criteria.Horses.AllowInPlayBets && nBetAction > (int) UnmatchedAction.CANCEL)
                                                nBetAction = (int) UnmatchedAction.CANCEL;

                                            // SP persistence needs a bet that is not BSP on a BSP
                                            // market, and InPlay persistence needs a market that
                                            // goes in play. Any other combination falls back to
                                            // Lapse.
                                            if (nBetAction == (int) UnmatchedAction.SP && newBet.BSP == false && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket == true)
                                                newBet.BetPersistence = TBEBetPersistence.Sp;
                                            else if (nBetAction == (int) UnmatchedAction.INPLAY && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay == true)
                                                newBet.BetPersistence = TBEBetPersistence.InPlay;
                                            else
                                                newBet.BetPersistence = TBEBetPersistence.Lapse;

                                            newBet.Completed = false;
                                            // The new bet joins the race's bet list. The size of
                                            // that list drives the race-level count and percentage
                                            // checks after the loop.
                                            Races[nIndex].Bets.Add(newBet);
                                        }
                                        else
                                        {
                                            strError = "Exposure exceeded available bank";
                                            Races[nIndex].Runners[runnerIndex].Commentary =
                                                string.Format(
                                                    "Exposure ({0:F2}) is greater than available bank ({1:F2}) - bet ignored",
                                                    dExposure, Parameters.CurrentBank - Parameters.CurrentExposure);
                                            if (Parameters.LogDebug)
                                                Utils.LogDebug(DebugLog, Races[nIndex].Runners[runnerIndex].Commentary);

                                            bPlacedOK = false;
                                        }
                                    }
                                    else if (!Races[nIndex].Runners[runnerIndex].Commentary.Contains("Ratchet"))
                                    {
                                        strError = "Stake/Liability limit exceeded";
                                        Races[nIndex].Runners[runnerIndex].Commentary =
                                            string.Format("Stake ({0:F2}) and Liability ({1:F2}) less than 1p - bet ignored", dStake, dBackLiability);
                                        if (Parameters.LogDebug)
                                            Utils.LogDebug(DebugLog, Races[nIndex].Runners[runnerIndex].Commentary);

                                        bPlacedOK = false;
                                    }
                                }
                                else
                                {
                                    // Reached when the odds validity check fails; the win bet is
                                    // rejected and the place leg is blocked by clearing bPlacedOK.
                                    strError = "No valid odds available for the bet";
                                    Races[nIndex].Runners[runnerIndex].Commentary = "No valid odds available for the bet - bet ignored";
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog, Races[nIndex].Runners[runnerIndex].Commentary);

                                    bPlacedOK = false;
                                }

                                if (nPlaceIndex >= 0 && Criteria.Horses.EWBet)
                                {
                                    // The place leg runs only if the win leg for this selection
                                    // was not rejected. The runner is looked up again in the place
                                    // race, because its position there can differ from its
                                    // position in the win race.
                                    if (bPlacedOK)
                                    {
                                        var nPlaceRunnerIndex =
                                            GetRunnerIndex3ByID(Races[nPlaceIndex],
                                                Convert.ToInt32(selectionsToProcess[nSelectionsIndex]));
                                        bBetOK = true;
                                        // The place odds pass the same NaN and 1.01 to 1000 check
                                        // as the win odds, again keyed on the criteria-level mode.
                                        if (Criteria.Horses.UseOdds != (int) SelOddType.BSP)
                                        {
                                            if (Double.IsNaN(dPlaceOdds) || dPlaceOdds < 1.01d || dPlaceOdds > 1000d)
                                                bBetOK = false;
                                        }
                                        if (bBetOK)
                                        {
                                            // CheckOddsLimitForEWBet compares the win and place
                                            // odds with EWPlaceOddsLimit. A failure records "Win
                                            // odds failed EW odds limit check" against the place
                                            // runner.
                                            bBetOK = CheckOddsLimitForEWBet(nBetType, nUseOdds, dOdds, dPlaceOdds,
                                                Criteria.Horses.EWPlaceOddsLimit);
                                            if (bBetOK)
                                            {
                                                // The place amounts go through GetValidStake with
                                                // the place odds. The cap passed is the win market's
                                                // dMaxOdds.
                                                GetValidStake(nRace, ref dPlaceStake, ref dPlaceBackLiability, dPlaceOdds,
                                                    Criteria.Horses.BSPLiability,
                                                    Races[nIndex].Runners[runnerIndex].BSPLiability, dMaxOdds,
                                                    nUseOdds,
                                                    nBetType, Criteria.Horses.BSPBetting, Criteria.Horses.BSPMaxBetting,
                                                    Parameters.Commission, Criteria.Horses.BetWithBSPOdds, Criteria.Horses.BSPFixedLiability);

                                                // Only the place stake is tested here; a place
                                                // liability alone does not create a place bet.
                                                if (dPlaceStake >= 0.01d)
                                                {
                                                    if (!Criteria.Horses.Dutch)
                                                    {
                                                        dExposure =
                                                            Utils.GetExposure(dPlaceStake, dPlaceBackLiability, dPlaceOdds, nBetType, nUseOdds);
                                                        if (Parameters.LogDebug)
                                                            Utils.LogDebug(DebugLog, string.Format(
                                                                "{0}: GetExposure: Stake:{1:F2} Liability:{2:F2} Odds:{3:F2} BetType:{4} UseOdds:{5} Exposure:{6:F2}",
                                                                nRace, dPlaceStake, dPlaceBackLiability, dPlaceOdds, nBetType, nUseOdds,
                                                                dExposure));
                                                    }
                                                    else
                                                        dExposure = 0.0d;

                                                    // Unlike the win leg, a place rejection does not
                                                    // clear bPlacedOK. The flag is reset for the next
                                                    // selection anyway.
                                                    if (Criteria.Horses.MaxLiability >= 0.01d &&
                                                        dExposure > Criteria.Horses.MaxLiability)
                                                    {
                                                        strError = "Bets exceeded max liability";
                                                        Races[nIndex].Runners[runnerIndex].Commentary =
                                                            string.Format(
                                                                "Liability ({0:F2}) exceeded max ({1:F2}) - bet ignored",
                                                                dExposure, Criteria.Horses.MaxLiability);
                                                        if (Parameters.LogDebug)
                                                            Utils.LogDebug(DebugLog,
                                                                Races[nIndex].Runners[runnerIndex].Commentary);
                                                    }
                                                    else if ((Parameters.UseVirtualBank == false) ||
                                                             ((Parameters.UseVirtualBank) &&
                                                              Math.Round(dExposure, 2) <=
                                                              Math.Round(
                                                                  Parameters.CurrentBank - Parameters.CurrentExposure,
                                                                  2)))
                                                    {
                                                        var newBet = new RaceSelections();

                                                        newBet.BetDateTime = DateTime.Now;
                                                        newBet.BetDateTimeUTC = DateTime.UtcNow;

                                                        if (Parameters.Mode == (int)Mode.BetsOnly)
                                                        {
                                                            newBet.TestMode = true;

                                                            newBet.BetReference = string.Empty;
                                                            newBet.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                                                            newBet.MatchedStake = dPlaceStake;
                                                            newBet.AvgOdds = dPlaceOdds;

                                                            newBet.Exposure = dExposure;
                                                            Parameters.CurrentExposure += dExposure;

                                                            // Test-mode place exposure is split by the country
                                                            // of the place race, nPlaceRace, which may differ
                                                            // from the win race.
                                                            if ((GlobalModule.TodaysBetfairRaces[nPlaceRace].Country ==
                                                                 (int) TBECountryCode.AUS) ||
                                                                (GlobalModule.TodaysBetfairRaces[nPlaceRace].Country ==
                                                                 (int) TBECountryCode.NZL))
                                                                Parameters.AUSExposure += dExposure;
                                                            else
                                                                Parameters.UKExposure += dExposure;
                                                        }
                                                        else
                                                        {
                                                            newBet.TestMode = false;

                                                            newBet.BetReference = string.Empty;
                                                            newBet.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                                                            newBet.MatchedStake = 0.0d;
                                                            newBet.AvgOdds = 0.0d;

                                                            newBet.Exposure = dExposure;
                                                            Parameters.CurrentExposure += dExposure;
                                                        }

                                                        newBet.BetResult = TBEExecutionReportStatus.NOT_CHECKED;
                                                        newBet.BetErrorCode = TBEExecutionReportErrorCode.ERROR_NOT_CHECKED;
                                                        // Market type, market ID, commission, display name
                                                        // and indicator come from the place race. The
                                                        // override-liability check still reads the win
                                                        // runner's BSPLiability.
                                                        newBet.MarketType =
                                                            GetMarketTypeString(Races[nPlaceIndex].MarketType);
                                                        newBet.MarketID =
                                                            GlobalModule.TodaysBetfairRaces[nPlaceRace].MarketID;
                                                        newBet.Commission =
                                                            GlobalModule.TodaysBetfairRaces[nPlaceRace].Commission;
                                                        newBet.BetType = nBetType;
                                                        newBet.SelectionID = Convert.ToInt32(selectionsToProcess[nSelectionsIndex]);
                                                        newBet.SelectionName = strSelectionName;
                                                        newBet.DisplayName = Races[nPlaceIndex].Runners[nPlaceRunnerIndex].DisplayName;
                                                        newBet.SDIndicator = Races[nPlaceIndex].Runners[nPlaceRunnerIndex].SDIndicator ?? string.Empty;
                                                        newBet.Stake = dPlaceStake;
                                                        newBet.Liability = dPlaceBackLiability;
                                                        if (GlobalModule.EnableOverrides && nBetType == (int)BetType.Lay && Races[nIndex].Runners[runnerIndex].BSPLiability >= GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability)
                                                            newBet.OverrideLiability = true;
                                                        else
                                                            newBet.OverrideLiability = false;
                                                        if (nUseOdds == (int) SelOddType.BestAvailable)
                                                            newBet.Odds = dPlaceExtraOdds;
                                                        else
                                                            newBet.Odds = dPlaceOdds;
                                                        newBet.BSPMaxOdds = dPlaceMaxOdds;
                                                        if (nUseOdds == (int) SelOddType.BSP)
                                                            newBet.BSP = true;
                                                        else
                                                            newBet.BSP = false;

                                                        var nBetAction = Criteria.Horses.UnmatchedAction;

                                                        if (Parameters.Mode == (int)Mode.BetsOnly && nBetAction > (int) UnmatchedAction.CANCEL)
                                                            nBetAction = (int) UnmatchedAction.CANCEL;
                                                        if (Criteria.Horses.AllowInPlayBets && nBetAction > (int) UnmatchedAction.CANCEL)
                                                            nBetAction = (int) UnmatchedAction.CANCEL;

                                                        // Persistence for the place bet is decided from the
                                                        // win race's BSPMarket and GoesInPlay flags, not the
                                                        // place race's.
                                                        if (nBetAction == (int) UnmatchedAction.SP && newBet.BSP == false && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket == true)
                                                            newBet.BetPersistence = TBEBetPersistence.Sp;
                                                        else if (nBetAction == (int) UnmatchedAction.INPLAY && GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay == true)
                                                            newBet.BetPersistence = TBEBetPersistence.InPlay;
                                                        else
                                                            newBet.BetPersistence = TBEBetPersistence.Lapse;

                                                        newBet.Completed = false;
                                                        // Added to the place race's bet list, which gets its
                                                        // own set of checks after the main race.
                                                        Races[nPlaceIndex].Bets.Add(newBet);
                                                    }
                                                    else
                                                    {
                                                        strError = "Exposure exceeds available bank";
                                                        Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary =
                                                            string.Format("Exposure ({0:F2}) is greater than available bank ({1:F2}) - bet ignored", dExposure,
                                                                Parameters.CurrentBank - Parameters.CurrentExposure);
                                                        if (Parameters.LogDebug)
                                                            Utils.LogDebug(DebugLog,
                                                                Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary);
                                                    }
                                                }
                                                else
                                                {
                                                    strError = "Stake/Liability limit exceeded";
                                                    // The commentary records the win leg's stake and
                                                    // liability values, not the place amounts.
                                                    Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary =
                                                        string.Format("Stake ({0:F2}) and Liability ({1:F2}) less than 1p - bet ignored", dStake, dBackLiability);
                                                    if (Parameters.LogDebug)
                                                        Utils.LogDebug(DebugLog,
                                                            Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary);
                                                }
                                            }
                                            else
                                            {
                                                strError = "Win odds failed EW odds limit check";
                                                Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary =
                                                    string.Format(
                                                        "Win odds ({0:F2}) failed odds limit check ({1:F2})", dOdds,
                                                        Criteria.Horses.EWPlaceOddsLimit);
                                                if (Parameters.LogDebug)
                                                    Utils.LogDebug(DebugLog,
                                                        Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary);
                                            }
                                        }
                                        else
                                        {
                                            strError = "No valid odds available for the bet";
                                            Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary =
                                                "No valid odds available for the bet";
                                            if (Parameters.LogDebug)
                                                Utils.LogDebug(DebugLog,
                                                    Races[nPlaceIndex].Runners[nPlaceRunnerIndex].Commentary);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog,
                                        string.Format("{0}: Selection ({1}) not found", nRace, strSelectionName));
                            }
                        }
                    }

                    // The race's final bet list is checked in order: no bets, a count outside
                    // MinBets to MaxBets, a selection percentage above the maximum, then live mode
                    // with betting suspended. The first failure stops the checks, and any failure
                    // rewinds all exposure committed for the race.
                    var nPct = GetSelectionPct(nIndex, Races[nIndex].Bets.Count);
                    var bFailedOK = true;

                    if (Races[nIndex].Bets == null || Races[nIndex].Bets.Count == 0)
                    {
                        bFailedOK = false;
                        RewindAllExposureOnRace(nRace, Races[nIndex]);
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: Bets discarded - {1}", nRace, strError));

                        // With no bets, the last rejection reason from the loop becomes the race
                        // commentary; it is empty if every selection was skipped as already
                        // processing or attempted.
                        Races[nIndex].Commentary = strError;
                    }
                    else if (Races[nIndex].Bets.Count < dBackMinBFOdds || Races[nIndex].Bets.Count > dBackMaxBFOdds)
                    {
                        bFailedOK = false;
                        RewindAllExposureOnRace(nRace, Races[nIndex]);
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: Invalid number of bets ({1}) [{2}-{3}]", nRace,
                                Races[nIndex].Bets.Count, Criteria.Horses.MinBets, Criteria.Horses.MaxBets));

                        Races[nIndex].Commentary = string.Format("Invalid number of bets ({0}) [{1}-{2}]",
                            Races[nIndex].Bets.Count, Criteria.Horses.MinBets, Criteria.Horses.MaxBets);
                    }
                    else if (nPct > nMaxPct)
                    {
                        bFailedOK = false;
                        RewindAllExposureOnRace(nRace, Races[nIndex]);
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: % number of selections ({1}) exceeds max value ({2})",
                                nRace,
                                nPct,
                                nMaxPct));

                        Races[nIndex].Commentary = string.Format("% selections too great ({0}) [Max:{1}]", nPct, nMaxPct);
                    }
                    else if (Parameters.Mode == (int)Mode.Live && GlobalModule.BettingSuspended)
                    {
                        bFailedOK = false;
                        RewindAllExposureOnRace(nRace, Races[nIndex]);
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0}: Unable to place bets due to comms issues", nRace, strError));
                        Races[nIndex].Commentary = "Unable to place bets due to comms issues";
                    }

                    if (bFailedOK)
                    {
                        // Dutch staking works over the whole race. Kelly first recomputes a single
                        // Dutch stake for all the race's bets, and AdjustDutchStakes then spreads
                        // dStake within the ROI and book limits.
                        if (Criteria.Horses.Dutch)
                        {
                            if (Parameters.ActiveStakePlan == "Kelly")
                            {
                                CalculateKellyDutchStake(Races[nIndex]);
                                dStake = Parameters.AdjStake;
                            }

                            AdjustDutchStakes(nRace, Races[nIndex],
                                dStake,
                                Criteria.Horses.DutchROI,
                                Criteria.Horses.DutchMaxROI,
                                Criteria.Horses.DutchBackMinBook,
                                Criteria.Horses.DutchBackMaxBook,
                                Criteria.Horses.DutchLayMinBook,
                                Criteria.Horses.DutchLayMaxBook,
                                Criteria.Horses.DutchMaxMultiplier,
                                Criteria.Horses.DutchBetType,
                                Parameters.BetType,
                                Criteria.Horses.UseOdds,
                                IsBettingOnTheWholeField(nRace, Races[nIndex].Bets, Criteria.Horses.DutchBookIgnore));

                            // If Dutch adjustment removed every bet, clearing selectionIDs tells
                            // the caller nothing remains to place.
                            if (Races[nIndex].Bets == null || Races[nIndex].Bets.Count == 0)
                                selectionIDs = string.Empty;
                        }
                    }
                    else
                    {
                        // A failed race loses both its attempted and current bets, and
                        // selectionIDs is cleared so the caller does not retry the same list.
                        if (Races[nIndex].AttemptedBets != null)
                            ClearAttemptedBets(Races[nIndex]);

                        if (Races[nIndex].Bets != null)
                            ClearBets(Races[nIndex]);

                        selectionIDs = string.Empty;
                    }

                    // Runs whether the checks passed or failed; after a failure the bet list has
                    // just been cleared.
                    AdjustForMinAndMaxStakes(nRace, Races[nIndex].Bets);

                    if (nPlaceIndex >= 0 && Criteria.Horses.EWBet)
                    {
                        // The place race goes through the same four checks, with exposure rewound
                        // against nPlaceRace.
                        nPct = GetSelectionPct(nPlaceIndex, Races[nPlaceIndex].Bets.Count);
                        bFailedOK = true;

                        if (Races[nPlaceIndex].Bets == null || Races[nPlaceIndex].Bets.Count == 0)
                        {
                            bFailedOK = false;
                            RewindAllExposureOnRace(nPlaceRace, Races[nPlaceIndex]);
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: Bets discarded - {1}", nPlaceRace, strError));

                            Races[nPlaceIndex].Commentary = strError;
                        }
                        else if (Races[nPlaceIndex].Bets.Count < dBackMinBFOdds ||
                                 Races[nPlaceIndex].Bets.Count >
                                 dBackMaxBFOdds)
                        {
                            bFailedOK = false;
                            RewindAllExposureOnRace(nPlaceRace, Races[nPlaceIndex]);
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: Invalid number of bets ({1}) [{2}-{3}]",
                                    nPlaceRace,
                                    Races[nPlaceIndex].Bets.Count,
                                    Criteria.Horses.MinBets, Criteria.Horses.MaxBets));

                            Races[nPlaceIndex].Commentary = string.Format("Invalid number of bets ({0}) [{1}-{2}]",
                                Races[nPlaceIndex].Bets.Count, Criteria.Horses.MinBets, Criteria.Horses.MaxBets);
                        }
                        else if (nPct > nMaxPct)
                        {
                            bFailedOK = false;
                            RewindAllExposureOnRace(nPlaceRace, Races[nPlaceIndex]);
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog, string.Format("{0}: % number of selections ({1}) exceeds max value ({2})",
                                    nPlaceRace,
                                    nPct,
                                    nMaxPct));

                            Races[nPlaceIndex].Commentary = string.Format("% selections too great ({0}) [Max:{1}]",
                                nPct, nMaxPct);
                        }
                        else if (Parameters.Mode == (int)Mode.Live && GlobalModule.BettingSuspended)
                        {
                            bFailedOK = false;
                            RewindAllExposureOnRace(nPlaceRace, Races[nPlaceIndex]);
                            if (Parameters.LogDebug)
                                Utils.LogDebug(DebugLog,
                                    string.Format("{0}: Unable to place bets due to comms issues", nPlaceRace, strError));

                            Races[nPlaceIndex].Commentary = "Unable to place bets due to comms issues";
                        }

                        if (bFailedOK)
                        {
                            // The place Kelly call is given the place race, and it runs even when
                            // Dutch is off.
                            if (Parameters.ActiveStakePlan == "Kelly")
                            {
                                CalculateKellyDutchStake(Races[nPlaceIndex]);
                                dPlaceStake = Parameters.AdjStake;
                            }

                            // Without Dutch, the place stakes built in the loop are kept as they
                            // are, apart from the min and max clamp that follows.
                            if (Criteria.Horses.Dutch)
                            {
                                AdjustDutchStakes(nPlaceRace, Races[nPlaceIndex],
                                    dPlaceStake,
                                    Criteria.Horses.DutchROI,
                                    Criteria.Horses.DutchMaxROI,
                                    Criteria.Horses.DutchBackMinBook,
                                    Criteria.Horses.DutchBackMaxBook,
                                    Criteria.Horses.DutchLayMinBook,
                                    Criteria.Horses.DutchLayMaxBook,
                                    Criteria.Horses.DutchMaxMultiplier,
                                    Criteria.Horses.DutchBetType,
                                    Parameters.BetType,
                                    Criteria.Horses.UseOdds,
                                    IsBettingOnTheWholeField(nPlaceRace, Races[nPlaceIndex].Bets,
                                        Criteria.Horses.DutchBookIgnore));

                                if (Races[nPlaceIndex].Bets == null || Races[nPlaceIndex].Bets.Count == 0)
                                    selectionIDs = string.Empty;
                            }
                        }
                        else
                        {
                            if (Races[nPlaceIndex].AttemptedBets != null)
                                ClearAttemptedBets(Races[nPlaceIndex]);

                            if (Races[nPlaceIndex].Bets != null)
                                ClearBets(Races[nPlaceIndex]);

                            // A failed place race also clears selectionIDs, even if the win race
                            // passed.
                            selectionIDs = string.Empty;
                        }

                        AdjustForMinAndMaxStakes(nPlaceRace, Races[nPlaceIndex].Bets);
                    }

                    //Rebuild Lists of Selections
                    if (nIndex >= 0)
                        RebuildSelections(nRace, Races[nIndex], true);

                    // Selections are rebuilt for both markets after the checks, so the rebuilt
                    // lists reflect any bets cleared above.
                    if (nPlaceIndex >= 0)
                        RebuildSelections(nPlaceRace, Races[nPlaceIndex], true);

                    // Process the bets
                    if (Races[nIndex].Bets.Count > 0)
                    {
                        // From here on the race has at least one bet; the test-mode and live paths
                        // each decide whether the race is finished with.
                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, string.Format("{0} bets to process", Races[nIndex].Bets.Count));

                        if (Parameters.Mode == (int)Mode.BetsOnly)
                        {
                            // Stores the attempted bets before marking the test bets as matched,
                            // so a later call for the same race skips these selections.
                            Utils.StoreAttemptedBets(Races[nIndex]);
                            MarkTestBetsAsMatchedOK(Races[nIndex]);

                            for (var n = 0; n < Races[nIndex].Bets.Count; n++)
                            {
                                if (Parameters.LogDebug)
                                    Utils.LogDebug(DebugLog,
                                        string.Format("{0}: Placing bet - Bet No. {1}, Stake:{2:F2}, Price:{3:F2}", nRace,
                                            n,
                                            Races[nIndex].Bets[n].MatchedStake, Races[nIndex].Bets[n].AvgOdds));
                            }

                            // JUSTEW frees both markers and leaves the race open. Otherwise only
                            // this bet type's marker is freed before deciding whether the race is
                            // finished.
                            if (Parameters.BetType == (int) BetType.JUSTEW)
                            {
                                Parameters.PlacingBackBets = string.Empty;
                                Parameters.PlacingLayBets = string.Empty;
                            }
                            else if (Criteria.Horses.SelectionType == (int) RaceRunnerSelectionType.RANKED)
                            {
                                if (nBetType == (int) BetType.Back)
                                    Parameters.PlacingBackBets = string.Empty;
                                if (nBetType == (int) BetType.Lay)
                                    Parameters.PlacingLayBets = string.Empty;

                                // A ranked race is treated as finished when: it is not betting on
                                // all runners; it is Dutch or single-pass; the stop-after count
                                // has been reached; or a post-select filter is on. Recovery plans,
                                // or NRAwaitResult, also finish it. The last clause reduces to
                                // "recovery plan or NRAwaitResult".
                                if (!Criteria.Horses.AllRunners || Criteria.Horses.Dutch ||
                                    Criteria.Horses.SinglePass ||
                                    (Criteria.Horses.AllRunners && (Criteria.Horses.StopAfterXBets > 0 && Races[nIndex].AttemptedBets.Count >= Criteria.Horses.StopAfterXBets)) ||
                                    (Criteria.Horses.AllRunners && Criteria.Horses.PostSelectFilter) ||
                                    (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) ||
                                     (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters)) &&
                                     Parameters.NRAwaitResult))
                                {
                                    // A finished race waits for its result, and its scanner status
                                    // is set to MARKETRESULTED.
                                    Races[nIndex].AwaitingResult =
                                        GetResultType(nRace);

                                    Utils.LogDebug(DebugLog,
                                        string.Format("{0}: Race.AwaitingResult set to {1} in ProcessHorseSelections",
                                            nRace, Races[nIndex].AwaitingResult));

                                    Races[nIndex].SnapshotStatus = (int) RaceScannerStatus.MARKETRESULTED;

                                    // For recovery plans or NRAwaitResult, the global
                                    // AwaitingResult flag is set and this market ID is recorded as
                                    // the active bet market.
                                    if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) ||
                                        (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) &&
                                         Parameters.NRAwaitResult))
                                    {
                                        Parameters.AwaitingResult = true;
                                        Parameters.ActiveBetMarket = Races[nIndex].MarketID;
                                    }
                                }
                            }
                            else
                            {
                                if (nBetType == (int) BetType.Back)
                                    Parameters.PlacingBackBets = string.Empty;
                                if (nBetType == (int) BetType.Lay)
                                    Parameters.PlacingLayBets = string.Empty;

                                // A non-ranked race is treated as finished when it is Dutch or
                                // single-pass, or its attempts reach the stop-after count. With a
                                // count of 0, it finishes once attempts reach the selected-runner
                                // count; for example, 3 selected and 3 attempted. Recovery plans
                                // or NRAwaitResult also finish it.
                                if (Criteria.Horses.Dutch ||
                                    Criteria.Horses.SinglePass ||
                                    (Criteria.Horses.StopAfterXBets > 0 && 
                                     Races[nIndex].AttemptedBets.Count >= Criteria.Horses.StopAfterXBets) ||
                                    (Criteria.Horses.StopAfterXBets == 0 &&
                                        Races[nIndex].AttemptedBets.Count >= Races[nIndex].SelectedRunners.Count) ||
                                    (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) ||
                                    (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) &&
                                     Parameters.NRAwaitResult)))
                                {
                                    Races[nIndex].AwaitingResult = GetResultType(nRace);
                                    Utils.LogDebug(DebugLog,
                                        string.Format("{0}: Race.AwaitingResult set to {1} in ProcessHorseSelections",
                                            nRace, Races[nIndex].AwaitingResult));

                                    Races[nIndex].SnapshotStatus = (int) RaceScannerStatus.MARKETRESULTED;

                                    if ((MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters)) ||
                                        (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) &&
                                         Parameters.NRAwaitResult))
                                    {
                                        Parameters.AwaitingResult = true;
                                        Parameters.ActiveBetMarket = Races[nIndex].MarketID;
                                    }
                                }
                            }

                            for (var n = 0; n < Races[nIndex].Bets.Count; n++)
                            {
                                // Each selection's bet is logged once per race: LoggedBets is
                                // created on first use and keyed by SelectionID, so later calls
                                // that see the same bet do not log it again.
                                if (Races[nIndex].LoggedBets == null || Races[nIndex].LoggedBets.Contains(Races[nIndex].Bets[n].SelectionID) == false)
                                {
                                    if (Races[nIndex].LoggedBets == null)
                                        Races[nIndex].LoggedBets = new List<int>();

                                    Utils.LogNewBet((int) Tag, Criteria.Title, n, Races[nIndex]);
                                    Races[nIndex].LoggedBets.Add(Races[nIndex].Bets[n].SelectionID);
                                }
                            }

                            // The place race gets the same test fill and finished checks. Here the
                            // ranked case also finishes when attempts reach the selected-runner
                            // count. The global AwaitingResult flag is never set for the place
                            // race.
                            if (nPlaceIndex >= 0 && Criteria.Horses.EWBet)
                            {
                                Utils.StoreAttemptedBets(Races[nPlaceIndex]);
                                MarkTestBetsAsMatchedOK(Races[nPlaceIndex]);

                                for (var n = 0; n < Races[nPlaceIndex].Bets.Count; n++)
                                {
                                    if (Parameters.LogDebug)
                                        Utils.LogDebug(DebugLog,
                                            string.Format("{0}: Placing bet - Bet No. {1}, Stake:{2:F2}, Price:{3:F2}",
                                                nRace,
                                                n,
                                                Races[nPlaceIndex].Bets[n].MatchedStake, Races[nPlaceIndex].Bets[n].AvgOdds));
                                }

                                if (Parameters.BetType == (int) BetType.JUSTEW)
                                {
                                    Parameters.PlacingBackBets = string.Empty;
                                    Parameters.PlacingLayBets = string.Empty;
                                }
                                else if (Criteria.Horses.SelectionType == (int) RaceRunnerSelectionType.RANKED)
                                {
                                    if (nBetType == (int) BetType.Back)
                                        Parameters.PlacingBackBets = string.Empty;
                                    if (nBetType == (int) BetType.Lay)
                                        Parameters.PlacingLayBets = string.Empty;

                                    if (!Criteria.Horses.AllRunners || Criteria.Horses.Dutch ||
                                        Criteria.Horses.SinglePass ||
                                        (Criteria.Horses.AllRunners && (Criteria.Horses.StopAfterXBets > 0 && Races[nPlaceIndex].AttemptedBets.Count >= Criteria.Horses.StopAfterXBets)) ||
                                        (Criteria.Horses.AllRunners && (Criteria.Horses.StopAfterXBets == 0 && Races[nPlaceIndex].AttemptedBets.Count >= Races[nPlaceIndex].SelectedRunners.Count)) ||
                                        (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) ||
                                         (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) &&
                                          Parameters.NRAwaitResult)))
                                    {
                                        // The place race's result type is taken from the win race
                                        // index, nRace.
                                        Races[nPlaceIndex].AwaitingResult =
                                            GetResultType(nRace);

                                        Utils.LogDebug(DebugLog,
                                            string.Format(
                                                "{0}: [Place]Race.AwaitingResult set to {1} in ProcessHorseSelections",
                                                nRace, Races[nPlaceIndex].AwaitingResult));

                                        Races[nPlaceIndex].SnapshotStatus = (int) RaceScannerStatus.MARKETRESULTED;
                                    }
                                }
                                else
                                {
                                    if (nBetType == (int) BetType.Back)
                                        Parameters.PlacingBackBets = string.Empty;
                                    if (nBetType == (int) BetType.Lay)
                                        Parameters.PlacingLayBets = string.Empty;

                                    if (Criteria.Horses.Dutch ||
                                        Criteria.Horses.SinglePass ||
                                        (Criteria.Horses.StopAfterXBets > 0 && Races[nPlaceIndex].AttemptedBets.Count >= Criteria.Horses.StopAfterXBets) ||
                                        (Criteria.Horses.StopAfterXBets == 0 && Races[nPlaceIndex].AttemptedBets.Count >= Races[nPlaceIndex].SelectedRunners.Count) ||
                                        (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) ||
                                         (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) &&
                                          Parameters.NRAwaitResult)))
                                    {
                                        Races[nPlaceIndex].AwaitingResult = GetResultType(nRace);
                                        Utils.LogDebug(DebugLog,
                                            string.Format(
                                                "{0}: [Place]Race.AwaitingResult set to {1} in ProcessHorseSelections",
                                                nRace, Races[nPlaceIndex].AwaitingResult));

                                        Races[nPlaceIndex].SnapshotStatus = (int) RaceScannerStatus.MARKETRESULTED;
                                    }
                                }

                                for (var n = 0; n < Races[nPlaceIndex].Bets.Count; n++)
                                {
                                    if (Races[nPlaceIndex].LoggedBets == null || Races[nPlaceIndex].LoggedBets.Contains(Races[nPlaceIndex].Bets[n].SelectionID) == false)
                                    {
                                        if (Races[nPlaceIndex].LoggedBets == null)
                                            Races[nPlaceIndex].LoggedBets = new List<int>();

                                        Utils.LogNewBet((int) Tag, Criteria.Title, n, Races[nPlaceIndex]);
                                        Races[nPlaceIndex].LoggedBets.Add(Races[nPlaceIndex].Bets[n].SelectionID);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Processing IDs are stored before placing live bets so that a call
                            // arriving during placement skips these selections. The stake and odds
                            // cap passed are the values left by the last selection in the loop.
                            Utils.StoreProcessingIDs(Races[nIndex]);

                            PlaceLiveBets(1, nRace, nIndex, nOffset, nBetType, nUseOdds,
                                Criteria.MaxMatching, dStake, dMaxOdds,
                                Parameters, Criteria, Races[nIndex]);

                            // In live mode JUSTEW skips the finished checks entirely. Unlike the
                            // test-mode path, no placing marker is cleared here.
                            if (Parameters.BetType != (int)BetType.JUSTEW)
                            {
                                if (Criteria.Horses.SelectionType == (int) RaceRunnerSelectionType.RANKED)
                                {
                                    // Same finished rule as the test-mode ranked case, including
                                    // the post-select filter clause.
                                    if (!Criteria.Horses.AllRunners || Criteria.Horses.Dutch ||
                                        Criteria.Horses.SinglePass ||
                                        (Criteria.Horses.AllRunners && Criteria.Horses.StopAfterXBets > 0 && Races[nIndex].AttemptedBets.Count >= Criteria.Horses.StopAfterXBets) ||
                                        (Criteria.Horses.AllRunners && Criteria.Horses.PostSelectFilter) ||
                                        (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) ||
                                         (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) &&
                                          Parameters.NRAwaitResult)))
                                    {
                                        Races[nIndex].AwaitingResult =
                                            GetResultType(nRace);

                                        Utils.LogDebug(DebugLog,
                                            string.Format(
                                                "{0}: [Place]Race.AwaitingResult set to {1} in ProcessHorseSelections",
                                                nRace, Races[nIndex].AwaitingResult));

                                        Races[nIndex].SnapshotStatus = (int) RaceScannerStatus.MARKETRESULTED;

                                        if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan,
                                                Parameters) ||
                                            (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan,
                                                 Parameters) && Parameters.NRAwaitResult))
                                        {
                                            Parameters.AwaitingResult = true;
                                            Parameters.ActiveBetMarket = Races[nIndex].MarketID;
                                        }
                                    }
                                }
                                else
                                {
                                    // Same finished rule as the test-mode non-ranked case, ending
                                    // with the global AwaitingResult and active market update for
                                    // recovery plans or NRAwaitResult.
                                    if (Criteria.Horses.Dutch ||
                                        Criteria.Horses.SinglePass ||
                                        (Criteria.Horses.StopAfterXBets > 0 && Races[nIndex].AttemptedBets.Count >=
                                         Criteria.Horses.StopAfterXBets) ||
                                        (Criteria.Horses.StopAfterXBets == 0 && Races[nIndex].AttemptedBets.Count >=
                                         Races[nIndex].SelectedRunners.Count) ||
                                        (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) ||
                                         (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) &&
                                          Parameters.NRAwaitResult)))
                                    {
                                        Races[nIndex].AwaitingResult =
                                            GetResultType(nRace);
                                        Utils.LogDebug(DebugLog,
                                            string.Format(
                                                "{0}: Race.AwaitingResult set to {1} in ProcessHorseSelections",
                                                nRace, Races[nIndex].AwaitingResult));
                                        Races[nIndex].SnapshotStatus = (int) RaceScannerStatus.MARKETRESULTED;

                                        if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) ||
                                             (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan, Parameters) && Parameters.NRAwaitResult))
                                        {
                                            Parameters.AwaitingResult = true;
                                            Parameters.ActiveBetMarket = Races[nIndex].MarketID;
                                        }
                                    }
                                }
                            }

                            if (nPlaceIndex >= 0 && Criteria.Horses.EWBet)
                            {
                                // The place race is placed live with the win stake value and the
                                // place odds cap, after its own processing IDs are stored.
                                Utils.StoreProcessingIDs(Races[nPlaceIndex]);

                                PlaceLiveBets(1, nPlaceRace, nPlaceIndex, nOffset, nBetType, nUseOdds,
                                    Criteria.MaxMatching, dStake, dPlaceMaxOdds,
                                    Parameters, Criteria, Races[nPlaceIndex]);

                                if (Parameters.BetType != (int)BetType.JUSTEW)
                                {
                                    if (Criteria.Horses.SelectionType == (int) RaceRunnerSelectionType.RANKED)
                                    {
                                        // The place finished rule for the ranked case also
                                        // finishes when attempts reach the selected-runner count.
                                        // It never sets the global AwaitingResult flag.
                                        if (!Criteria.Horses.AllRunners || Criteria.Horses.Dutch ||
                                            Criteria.Horses.SinglePass ||
                                            (Criteria.Horses.AllRunners && Criteria.Horses.StopAfterXBets > 0 &&
                                             Races[nPlaceIndex].AttemptedBets.Count >=
                                             Criteria.Horses.StopAfterXBets) ||
                                            (Criteria.Horses.AllRunners && Criteria.Horses.StopAfterXBets == 0 &&
                                             Races[nPlaceIndex].AttemptedBets.Count >=
                                             Races[nPlaceIndex].SelectedRunners.Count) ||
                                            (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan,
                                                 Parameters) ||
                                             (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan,
                                                  Parameters) && Parameters.NRAwaitResult)))

                                        {
                                            Races[nPlaceIndex].AwaitingResult =
                                                GetResultType(nRace);
                                            Utils.LogDebug(DebugLog,
                                                string.Format(
                                                    "{0}: [Place]Race.AwaitingResult set to {1} in ProcessHorseSelections",
                                                    nRace, Races[nPlaceIndex].AwaitingResult));
                                            Races[nPlaceIndex].SnapshotStatus = (int) RaceScannerStatus.MARKETRESULTED;
                                        }
                                    }
                                    else
                                    {
                                        if (Criteria.Horses.Dutch ||
                                            Criteria.Horses.SinglePass ||
                                            (Criteria.Horses.StopAfterXBets > 0 &&
                                             Races[nPlaceIndex].AttemptedBets.Count >=
                                             Criteria.Horses.StopAfterXBets) ||
                                            (Criteria.Horses.StopAfterXBets == 0 &&
                                             Races[nPlaceIndex].AttemptedBets.Count >=
                                             Races[nPlaceIndex].SelectedRunners.Count) ||
                                            (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan,
                                                 Parameters) ||
                                             (!MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(nBetType, Parameters.ActiveStakePlan,
                                                  Parameters) && Parameters.NRAwaitResult)))
                                        {
                                            Races[nPlaceIndex].AwaitingResult =
                                                GetResultType(nRace);
                                            Utils.LogDebug(DebugLog,
                                                string.Format(
                                                    "{0}: [Place]Race.AwaitingResult set to {1} in ProcessHorseSelections",
                                                    nRace, Races[nPlaceIndex].AwaitingResult));
                                            Races[nPlaceIndex].SnapshotStatus = (int) RaceScannerStatus.MARKETRESULTED;
                                        }
                                    }
                                }
                            }
                        }

                        // Session counts are refreshed and the linked staking sequence moves on
                        // only when the race had bets. The new index is pushed to the linked tabs.
                        DisplaySessionCounts();

                        Parameters.LinkSeqIndex = GetNextSeqIndex(Parameters.LinkSeqIndex);
                        UpdateSeqIndex(Parameters.LinkSeqIndex, Parameters.LinkedTabsForStaking);
                    }
                    else
                    {
                        // With no bets left, only this bet type's marker is freed so the next call
                        // can start a new batch.
                        if (nBetType == 0)
                            Parameters.PlacingBackBets = string.Empty;
                        if (nBetType == 1)
                            Parameters.PlacingLayBets = string.Empty;

                        if (Parameters.LogDebug)
                            Utils.LogDebug(DebugLog, "No bets found");
                    }
                }
                else
                {
                    // The busy marker was already held, so the race keeps this commentary and the
                    // log shows which markets hold the back and lay markers.
                    Races[nIndex].Commentary =
                        "Bets identified but cannot be placed (previous bets still being processed)";
                    if (Parameters.LogDebug)
                        Utils.LogDebug(DebugLog,
                            string.Format("Still processing bets. Back:{0}, Lay:{1}", Parameters.PlacingBackBets,
                                Parameters.PlacingLayBets));
                }
            }
            else
            {
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, "No selection ids to process");
            }
        }
    }
}

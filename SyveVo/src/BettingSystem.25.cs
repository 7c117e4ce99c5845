/*
 * Helper methods for the betting control. They look up races and runners in the local Races list
 * and in GlobalModule.TodaysBetfairRaces, read win and place odds, and reconcile a placed bet
 * against the race's matched, unmatched, lapsed and void bet lists. They also check stakes and
 * liabilities against the account currency minimums and BSP liability limits, and reset the
 * Criteria object. The lookups return a sentinel instead of throwing: -1 for a missing race or
 * tick index, and 0 for missing odds or values. Callers must test for these before using the
 * result. Debug logging in most methods runs only while Parameters.LogDebug is set, so turning it
 * off changes no results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Common;
using Ionic.Zip;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraBars;
using MIVEFEN.Data;
using MIVEFEN.Utils;
using PelmeLin;
using TBEInterfaces;
using BitFactory.Logging;
using HtmlAgilityPack;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Web;
using BetTypeValues = SyveVo.BettingSystem.BetTypes;
using SportType = SyveVo.Sports;



namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        // this function adds unique values to a list...
        // arguments are new values, and the existing values
        // nb: arguments may be null
        void AddUniqueIDsToList(List<long> newIDs, List<long> existingIDs)
        {
            // Returns without doing anything if either list is null. Otherwise each new ID is
            // checked against the growing list, so repeats inside newIDs are added once; e.g. new
            // {5,5,7} into existing {7} leaves {7,5}. Contains is a linear scan, so cost grows
            // with the product of both lengths.
            if (newIDs == null || existingIDs == null)
                return;

            for (int i = 0; i < newIDs.Count; i++)
            {
                if (!existingIDs.Contains(newIDs[i]))
                {
                    existingIDs.Add(newIDs[i]);
                }
            }
        }

        /// <summary>
        /// sRankings is a pipe-delimited set such as "|1|3|". A blank value or a lone "|" means no
        /// restriction and allows every rank. The value must not be null, because Trim is called on
        /// it before the blank test.
        /// </summary>
        bool IsAllowableRanking(int nRank, string sRankings)
        {
		    bool	bStatus = true;

            sRankings = sRankings.Trim();
            if (!Utils.IsBlank(sRankings) && sRankings != "|")
            {
                // Wrapping the rank in pipes stops partial matches: rank 3 finds "|3|" in "|1|3|",
                // but rank 13 looks for "|13|" and is rejected. The stored set therefore needs a
                // pipe at both ends.
                string sRank = string.Format("|{0}|", nRank);
			    if (!sRankings.Contains(sRank))
			    {
				    bStatus = false;
			    }
            }

		    return bStatus;
        }

        bool IsAllowableFinPos(string sFinPos, string sAllowablePositions)
        {
            // Same pipe-delimited membership test as IsAllowableRanking, applied to a
            // finishing-position string instead of a number. Blank or "|" allows any position, and
            // a null list throws at Trim.
            bool	bStatus = true;

            sAllowablePositions = sAllowablePositions.Trim();
            if (!Utils.IsBlank(sAllowablePositions) && sAllowablePositions != "|")
            {
                sFinPos = string.Format("|{0}|", sFinPos);
                if (!sAllowablePositions.Contains(sFinPos))
                {
                    bStatus = false;
                }
            }

            return bStatus;
        }

        static string GetMarketTypeString(int nMarketType)
        {
            // Only the Place and EachWay market types map to a letter; any other value gives an
            // empty string.
            string sMarketType = string.Empty;

            switch (nMarketType)
            {
                case (int)BetMarketTypes.Place:
                    sMarketType = "W";		// Change for each-way names...
                    break;
                case (int)BetMarketTypes.EachWay:
                    sMarketType = "P";		// Change for each-way names...
                    break;
                default:
                    sMarketType = string.Empty;
                    break;
            }

            return sMarketType;
        }

		int GetMatchedBet(int nRaceNo, RaceSelections theBet)
        {
            TBEBet	theMatchedBet;
            // nMatchStatus starts at -1, and that value is returned when the race index is not
            // found or the bet reference is in none of the four lists.
            int	nMatchStatus = -1, nBetfairIndex = 0;
            double	dTotalMatchedStake = 0, dTotalMatchedOdds = 0,
                    dOdds = 0;

            // The lookup result is used only as a guard; the lists below are read from
            // TodaysBetfairRaces at position nRaceNo.
            nBetfairIndex = GetRaceIndexByRaceNo(nRaceNo);
            if (nBetfairIndex >= 0)
            {
                try
                {
                    // Resets the bet's matched totals before scanning, so a bet with no qualifying
                    // fragments does not keep figures from an earlier call.
                    theBet.MatchedStake = 0.0;
                    theBet.AvgOdds = 0.0;

                    // check for a matched bet
                    if (GlobalModule.TodaysBetfairRaces[nRaceNo].MatchedBets != null)
                    {
                        int nMatchedBets = 0;

                        // One bet reference can appear as several matched fragments. Each fragment
                        // that passes the filter adds its size to the total stake and its size
                        // times price to a running sum, which is later used for a weighted average
                        // price.
                        for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nRaceNo].MatchedBets.Count; i++)
                        {
                            theMatchedBet = (TBEBet)GlobalModule.TodaysBetfairRaces[nRaceNo].MatchedBets[i];

                            // discard any matched bets where the size matched is less than the minimum stake or the matched price is less than 1
                            if (theMatchedBet.BetId != theBet.BetReference || theMatchedBet.SizeMatched < 0.005 || theMatchedBet.AverageMatchedPrice < 1.01)
                                continue;

                            nMatchedBets++;
                            nMatchStatus = (int)BetMatchedStatus.MATCHED;
                            dTotalMatchedStake += theMatchedBet.SizeMatched;
                            dTotalMatchedOdds += theMatchedBet.SizeMatched * theMatchedBet.AverageMatchedPrice;
                            if (GlobalModule.LogErrors)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: GetMatchedBet - found a matched bet ({1})", nRaceNo, theBet.BetReference));
                            }
                            // Each accepted fragment is passed on to UpdateLoggedBet individually,
                            // before the totals are final.
                            UpdateLoggedBet(nRaceNo, (int)Tag, theMatchedBet);
                        }

                    }
                    // if no matched bet, check for an unmatched bet
                    if (dTotalMatchedStake == 0 && GlobalModule.TodaysBetfairRaces[nRaceNo].UnmatchedBets != null)
                    {
                        for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nRaceNo].UnmatchedBets.Count; i++)
                        {
                            if (((TBEBet)GlobalModule.TodaysBetfairRaces[nRaceNo].UnmatchedBets[i]).BetId == theBet.BetReference)
                            {
                                nMatchStatus = (int)BetMatchedStatus.UNMATCHED;
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: GetMatchedBet - found an unmatched bet ({1})", nRaceNo, theBet.BetReference));
                                }
                            }
                        }
                    }
                    // if no matched or unmatched bet, check for a lapsed bet
                    if (dTotalMatchedStake == 0 && GlobalModule.TodaysBetfairRaces[nRaceNo].LapsedBets != null)
                    {
                        for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nRaceNo].LapsedBets.Count; i++)
                        {
                            if (((TBEBet)GlobalModule.TodaysBetfairRaces[nRaceNo].LapsedBets[i]).BetId == theBet.BetReference)
                            {
                                nMatchStatus = (int)BetMatchedStatus.LAPSED;
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: GetMatchedBet - found a lapsed bet ({1})", nRaceNo, theBet.BetReference));
                                }
                            }
                        }
                    }
                    // if no matched or unmatched or lapsed bet, check for a void bet
                    if (dTotalMatchedStake == 0 && GlobalModule.TodaysBetfairRaces[nRaceNo].VoidBets != null)
                    {
                        for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nRaceNo].VoidBets.Count; i++)
                        {
                            if (((TBEBet)GlobalModule.TodaysBetfairRaces[nRaceNo].VoidBets[i]).BetId == theBet.BetReference)
                            {
                                nMatchStatus = (int)BetMatchedStatus.VOID;
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: GetMatchedBet - found a void bet ({1})", nRaceNo, theBet.BetReference));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utils.LogException(string.Format("Error in GetMatchedBet ({0})", nRaceNo), ex);
                }

                if (dTotalMatchedStake > 0)
                {
                    // Weighted average price, rounded to two places: fragments of 2.00 at 3.0 and
                    // 3.00 at 4.0 give (6 + 12) / 5 = 3.60.
                    dOdds = Math.Round((dTotalMatchedOdds / dTotalMatchedStake), 2);
                    theBet.MatchedStake = dTotalMatchedStake;
                    theBet.AvgOdds = dOdds;
                    // For a BSP bet, the matched figures replace the requested odds and stake,
                    // because the final price is known only once the bet is matched.
                    if (theBet.BSP)
                    {
                        theBet.Odds = dOdds;
                        theBet.Stake = dTotalMatchedStake;
                    }
                    else
                    {
                        // For a fixed-odds bet, the two stakes are compared at two decimal places,
                        // so rounding noise does not flag a partial match; requested 10.00 against
                        // matched 7.50 sets PartialMatch.
                        if (Math.Round(theBet.MatchedStake, 2) != Math.Round(theBet.Stake, 2))
                        {
                            theBet.PartialMatch = true;
                        }
                    }
                }
            }

            return nMatchStatus;
        }

        // BetTypes:
        // 0 - LAY - StakeOrLiability=HorseStake
        // 1 - BACK - StakeOrLiability=Liability
        // BET - Liability=Stake*(Odds-1) => Stake = Liability/(Odds-1)
        void GetValidStake(int nRace, ref double dStake, ref double dLiability, double dOdds, 
            // the BSP liability...
            double dBSPLiability,
            // any override of the BSP liability (may be -1 - ignore in this case!)
            double dOverrideBSPLiability,
            double dBSPOdds,
            int nUseOdds,
            int nBetType,
            int nAdjustStakeMin, int nAdjustStakeMax,
            bool bAdjustCommission, 
            // if bet is a lay and is qualifying with BSP, is current odds BSP odds?
            bool bBetWithBSPOdds,
            // if liability is fixed, is it fixed at calculated rate?
            bool bFixedBSPLiability)
        {
            // dBetfairLiability is the working liability for the BACK path. Results go back
            // through dStake and dLiability, and -1 in either marks the bet as disallowed. dOdds
            // is passed by value, so any odds adjustment here affects only the calculations in
            // this method.
            double	dBetfairLiability = 0;

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, string.Format("{0}: Stake:{1:F2} Liability:{2:F2} Odds:{3:F2} UseOdds:{4} BetType:{5} AdjStakeMin:{6} AdjStakeMax:{7} AdjComm:{8}",
                    nRace, dStake, dLiability, dOdds,
                    nUseOdds, nBetType, nAdjustStakeMin, nAdjustStakeMax, bAdjustCommission));
            }

            // UseOdds 0 takes the BSP path, which has separate LAY and BACK rules. Any other
            // UseOdds value takes the last-traded-price path at the end, which applies only stake
            // checks. A BSP-path call with a bet type other than LAY or BACK changes nothing.
            if (nUseOdds == 0)
            {
                // is this a LOW?
                if (nBetType == (int)BetTypeValues.LAY)
                {
                    // LOW:
                    // only apply the BSP odds 'bottom around' rule if the BSP odds are 1.01 or greater
                    // (some 'mug punters' do actually set BSP to 1.01...)
                    if (dBSPOdds >= 1.01)
                    {
                        // if odds offered is less than BSP odds, set to BSP odds
                        if (dOdds < dBSPOdds)
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: Odds ({1:F2}) adjusted to BSP Min Odds ({2:F2})", nRace, dOdds, dBSPOdds));
                            }
                            dOdds = dBSPOdds;
                        }
                    }
                    // LOW
                    // nb: stake could be below minimum due to a previous adjustment
                    if (Math.Round(dStake, 2) >= Math.Round(GlobalModule.AccountDetails.Currency.MinimumStake, 2))
                    {
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: Stake: {1:F2} Min Stake: {2:F2} - Stake OK",
                                nRace, dStake, GlobalModule.AccountDetails.Currency.MinimumStake));
                        }
                    }
                    else
                    {
                        // nAdjustStakeMin set to 1 raises a short stake to the currency minimum.
                        // Any other value disallows the bet by setting the stake to -1.
                        if (nAdjustStakeMin == 1)
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: Stake: {1:F2} Min Stake: {2:F2} - Stake Adjusted to Min",
                                    nRace, dStake, GlobalModule.AccountDetails.Currency.MinimumStake));
                            }
                            dStake = GlobalModule.AccountDetails.Currency.MinimumStake;
                            // When commission adjustment is on, the raised minimum stake is then
                            // passed through Utils.AdjustForCommission for this race, so the final
                            // stake may differ from the plain minimum.
                            if (bAdjustCommission)
                                dStake = Utils.AdjustForCommission(nRace, dStake, 0.0, bAdjustCommission);
                        }
                        else
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: Stake: {1:F2} Min Stake: {2:F2} - Bet Disallowed",
                                    nRace, dStake, GlobalModule.AccountDetails.Currency.MinimumStake));
                            }
                            dStake = -1;
                        }
                    }
                }
                // is this a HIGH?
                else if (nBetType == (int)BetTypeValues.BACK)
                {
                    // HI at BSP
                    // calculate the BSP odds...
                    if (dBSPOdds >= 1.01)
                    {
                        if (Math.Round(dOdds, 2) > Math.Round(dBSPOdds, 2))
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: Odds ({1:F2}) adjusted to BSP Max Odds ({2:F2})", nRace, dOdds, dBSPOdds));
                            }
                            dOdds = dBSPOdds;
                        }
                    }

                    // check for a competitor-specific overriden liability
                    if (GlobalModule.EnableOverrides && dOverrideBSPLiability > 0)
                    {
                        dBetfairLiability = dOverrideBSPLiability;
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: Overridden BSP liability set to: {1:F2}", nRace, dBetfairLiability));
                        }
                    }
                    // HI
                    // stake not set so set it based on BSP liability and odds
                    else if (dLiability < 0.01)
                    {
                        // prevent divide by zero
                        if (dOdds < 1.01)
                        {
                            if (bBetWithBSPOdds && !bFixedBSPLiability)
                            { 
                                // set liability to the actual liability in the odds calculator
                                dBetfairLiability = dLiability;
                            }
                            else
                            {
                                // set liability to the pre-calculated BSP liability
                                dBetfairLiability = dBSPLiability;
                            }
                        }
                        else
                        {
                            // Only when betting at the BSP odds with a non-fixed liability is the
                            // liability recalculated: stake 4.00 at odds 3.50 gives 4 × 2.5 =
                            // 10.00. Otherwise the pre-calculated BSP liability is used.
                            if (bBetWithBSPOdds && !bFixedBSPLiability)
                            {
                                // recalculate liability based on stake (the default) and calculated odds...
                                dBetfairLiability = dStake * (dOdds - 1);
                            }
                            else
                            {
                                // set liability to the pre-calculated BSP liability
                                dBetfairLiability = dBSPLiability;
                            }
                        }

                        // Now re-test the liability against the limit and set accordingly:

                        // nb: only apply BSP liability limits if the minimum threshold has been exceeded
                        if (Math.Round(dBSPLiability, 2) >= Math.Round(GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability, 2) && Math.Round(dBetfairLiability, 2) > Math.Round(dBSPLiability, 2))
                        {
                            // nAdjustStakeMax picks the outcome. 0 discards the bet by setting all
                            // three values to -1. 1 caps the liability at the BSP liability (25
                            // becomes 20 in the example above). Any other value keeps the larger
                            // liability.
                            if (nAdjustStakeMax == 0)
                            {
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: BSP liability {1:F2} exceeds max {2:F2} - bet discarded",
                                        nRace, dBetfairLiability, dBSPLiability));
                                }
                                dBetfairLiability = -1;
                                dStake = -1;
                                dLiability = -1;
                            }
                            else if (nAdjustStakeMax == 1)
                            {
                                dBetfairLiability = dBSPLiability;
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: BSP liability set to: {1:F2}", nRace, dBetfairLiability));
                                }
                            }
                            else
                            {
                                // bet is explicitly allowed
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: BSP liability {1:F2}, exceeds max {2:F2} - bet explicitly allowed",
                                        nRace, dBetfairLiability, dBSPLiability));
                                }
                            }
                        }
                    }
                    else
                    {
                        // stake already set
                        dBetfairLiability = dLiability;
                        if (Math.Round(dBSPLiability, 2) >= Math.Round(GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability, 2) && Math.Round(dBetfairLiability, 2) > Math.Round(dBSPLiability, 2))
                        {
                            if (nAdjustStakeMax == 0)
                            {
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: BSP liability {1:F2} exceeds max {2:F2} - bet discarded",
                                        nRace, dBetfairLiability, dBSPLiability));
                                }
                                dBetfairLiability = -1;
                                dStake = -1;
                                dLiability = -1;
                            }
                            else if (nAdjustStakeMax == 1)
                            {
                                dBetfairLiability = dBSPLiability;
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: BSP liability set to: {1:F2}", nRace, dBetfairLiability));
                                }
                            }
                            else
                            {
                                // bet is explicitly allowed
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: BSP liability {1:F2}, exceeds max {2:F2} - bet explicitly allowed",
                                        nRace, dBetfairLiability, dBSPLiability));
                                }
                            }
                        }
                    }

                    // always check bets against min liability - cannot back with inflated liability!
                    if (Math.Round(dBetfairLiability, 2) >= Math.Round(GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability, 2))
                    {
                        dLiability = dBetfairLiability;
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: Liability: {1:F2} Min Liability: {2:F2} - Stake OK",
                                nRace, dBetfairLiability, GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability));
                        }
                    }
                    else if (dBetfairLiability >= 0)
                    {
                        // nAdjustStakeMin set to 1 raises the liability to the minimum. Any other
                        // value disallows the bet by setting the stake and the liability to -1.
                        if (nAdjustStakeMin == 1)
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: Liability: {1:F2} Min Liability: {2:F2} - Liability adjusted to Min",
                                    nRace, dBetfairLiability, GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability));
                            }
                            dLiability = GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability;
                        }
                        else
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: Liability: {1:F2} Min Liability: {2:F2} - Bet Disallowed",
                                    nRace, dBetfairLiability, GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability));
                            }
                            dLiability = -1;
                            dStake = -1;
                        }
                    }
                }
            }
            // is this a HIGH at LTP? (a 'MOD')
            else
            {
                // HI at LTP
                // no min or max checks necessary
                if (dStake < 0.01)
                {
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: Stake ({1}) less than 1p - bet disallowed", nRace, dStake));
                    }
                    dStake = -1;
                }
                else
                {
                    // if the stake is lower than the minimum stake, and the odds are 999.99, then Betfair will adjust to the minimum stake
                    if (Math.Round(dStake, 2) < Math.Round(GlobalModule.AccountDetails.Currency.MinimumStake, 2) && dOdds > 990)
                    {
                        // check setting in min stake = if set, adjust stake to minimum
                        // in this instance, Betfair will override anyway - so this is more for local purposes (cash out records etc)
                        if (Criteria.BetfairMinAt1000)
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: Odds > 990 and stake below min - bet adjusted to min", nRace));
                            }
                            dStake = Math.Round(GlobalModule.AccountDetails.Currency.MinimumStake, 2);
                        }
                        else
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0}: GetValidStake: Odds > 990 and stake below min - bet disallowed", nRace));
                            }
                            dStake = -1;
                        }
                    }
                }
            }
        }

        static double GetValueByRank(double[] dValues, int[] nRank, int nRankValue)
        {
            // nRank and dValues are parallel arrays. The first position holding nRankValue selects
            // the value; nRank {3,1,2} with values {5.0,2.5,4.0} and rank 1 gives 2.5. A missing
            // rank returns 0, and dValues must be at least as long as nRank.
            int nIndex = Array.IndexOf<int>(nRank, nRankValue);
            if (nIndex >= 0)
                return dValues[nIndex];
            else
                return 0;
        }

        int GetNumMatchedBets(MonitoredRaces theRace)
        {
            // Counts both fully and partially matched bets. A null race or a null Bets list gives
            // 0.
            int nCnt = 0;

            if (theRace != null && theRace.Bets != null)
            {
                for (int i = 0; i < theRace.Bets.Count; i++)
                {
                    if (theRace.Bets[i].BetMatchedStatus == TBEBetMatchedStatus.MATCHED ||
                        theRace.Bets[i].BetMatchedStatus == TBEBetMatchedStatus.PARTIALLY_MATCHED)
                    {
                        nCnt++;
                    }
                }
            }

            return nCnt;
        }

        void GetOddsByID(int nIndex, long nSelectionID, out string sOdds, out double dExactOdds)
        {
            bool bFound = false;
            double dOdds = 0;

            // Default outputs are used when the selection is absent: zero formatted to two
            // decimals, and zero exact odds.
            sOdds = dOdds.ToString("F2");
            dExactOdds = 0;
            // The search stops at the first runner with this SelectionID. A null Runners list ends
            // the loop at once, but nIndex must still be a valid index into Races.
            for (int i = 0; Races[nIndex].Runners != null &&
                   i < Races[nIndex].Runners.Count && !bFound; i++)
            {
                if (Races[nIndex].Runners[i].SelectionID == nSelectionID)
                {
                    // Greyhound races read the dog criteria and every other sport reads the horse
                    // criteria. UseOdds 0 or 4 selects the exact win odds; any other value selects
                    // the rounded win odds.
                    int nUseOdds = (Races[nIndex].Sport == (int)SportType.GREYHOUND_RACING ?
                        Criteria.Dogs.UseOdds : Criteria.Horses.UseOdds);
                    dExactOdds = 
                        ((nUseOdds == 0 || nUseOdds == 4) ? 
                            Races[nIndex].Runners[i].BetPlacementExactOddsWin :
                            Races[nIndex].Runners[i].BetPlacementOddsWin);
                    dOdds = Races[nIndex].Runners[i].BetPlacementOddsWin;
                    // Win odds below 1.01 mean no fixed price, so the odds are reported as "BSP".
                    // dOdds becomes 0.01 so the not-found log below does not fire for a runner
                    // that was found.
                    if (dOdds < 1.01)
                    {
                        sOdds = "BSP";
                        dOdds = 0.01;
                    }
                    else
                    {
                        sOdds = dOdds.ToString("F2");      // send back regular odds...
                    }
                    bFound = true;
                }
            }
            // dOdds stays 0 only when no runner matched, or when a matched runner's stored odds
            // were exactly 0 and took the other branch.
            if (dOdds == 0)
            {
                Utils.LogDebug(DebugLog, string.Format("{0}: Unable to locate {1} in MarketInfo.Runners for odds purposes", nIndex, nSelectionID));
            }
        }

        void GetPlaceOddsByID(int nIndex, long nSelectionID, out string sOdds, out double dExactOdds)
        {
            bool bFound = false;
            double dOdds = 0;

            // Place-odds version of GetOddsByID. It uses the same defaults, sport-based criteria
            // and "BSP" marking, but does not log when the selection is missing.
            sOdds = dOdds.ToString("F2");
            dExactOdds = 0;
            for (int i = 0; Races[nIndex].Runners != null &&
                    i < Races[nIndex].Runners.Count && !bFound; i++)
            {
                if (Races[nIndex].Runners[i].SelectionID == nSelectionID)
                {
                    int nUseOdds = (Races[nIndex].Sport == (int)SportType.GREYHOUND_RACING ?
                        Criteria.Dogs.UseOdds : Criteria.Horses.UseOdds);
                    dExactOdds = ((nUseOdds == 0 || nUseOdds == 4) ?
                            Races[nIndex].Runners[i].BetPlacementExactOddsPlace :
                            Races[nIndex].Runners[i].BetPlacementOddsPlace);
                    dOdds = Races[nIndex].Runners[i].BetPlacementOddsPlace;
                    if (dOdds < 1.01)
                    {
                        sOdds = "BSP";
                        dOdds = 0.01;
                    }
                    else
                    {
                        sOdds = dOdds.ToString("F2");      // send back regular odds...
                    }
                    bFound = true;
                }
            }
        }

        double GetBSPWinOddsByID(int nIndex, long nSelectionID)
        {
            bool bFound = false;
            // Returns the stored win odds of the first runner with this SelectionID, with no BSP
            // conversion. It returns 0 when there is no such runner or Runners is null.
            double dOdds = 0;

            for (int i = 0; Races[nIndex].Runners != null &&
                    i < Races[nIndex].Runners.Count && !bFound; i++)
            {
                if (Races[nIndex].Runners[i].SelectionID == nSelectionID)
                {
                    dOdds = Races[nIndex].Runners[i].BetPlacementOddsWin;
                    bFound = true;
                }
            }

            return dOdds;
        }

        double GetBSPPlaceOddsByID(int nIndex, long nSelectionID)
        {
            bool bFound = false;
            // Place-odds version of GetBSPWinOddsByID: it returns the stored place odds, or 0 when
            // the runner is not found.
            double dOdds = 0;

            for (int i = 0; Races[nIndex].Runners != null &&
                    i < Races[nIndex].Runners.Count && !bFound; i++)
            {
                if (Races[nIndex].Runners[i].SelectionID == nSelectionID)
                {
                    dOdds = Races[nIndex].Runners[i].BetPlacementOddsPlace;
                    bFound = true;
                }
            }

            return dOdds;
        }

        static double GetPointOddsByRank(double[] dOdds, int[] nRank, int nRankValue)
        {
            // Same first-match parallel-array lookup as GetValueByRank, returning 0 when the rank
            // is absent.
            int nIndex = Array.IndexOf<int>(nRank, nRankValue);

            if (nIndex >= 0)
                return dOdds[nIndex];
            else
                return 0;
        }

        int GetRaceByID(string ID)
        {
            int nIndex = 0;
            bool bFoundRace = false;

            // Linear search for the first race with this ID. A null Races list gives -1.
            while (!bFoundRace && Races != null && nIndex < Races.Count)
            {
                if (Races[nIndex].ID == ID)
                {
                    bFoundRace = true;
                    // When a match is found, continue goes back to the loop test without
                    // incrementing, so the loop exits with nIndex still pointing at the matching
                    // race.
                    continue;
                }
                nIndex++;
            }

            // After a full scan without a match, nIndex equals the list count, so it is replaced
            // with -1.
            if (!bFoundRace)
            {
                nIndex = -1;
            }
            return nIndex;
        }


        int GetRaceByAltID(string ID)
        {
            int nIndex = 0;
            bool bFoundRace = false;

            // Same search as GetRaceByID, matching on AltID instead of ID.
            while (!bFoundRace && Races != null && nIndex < Races.Count)
            {
                if (Races[nIndex].AltID == ID)
                {
                    bFoundRace = true;
                    continue;
                }
                nIndex++;
            }

            if (!bFoundRace)
            {
                nIndex = -1;
            }
            return nIndex;
        }


        int GetTodaysRaceByID(string ID)
        {
            int nIndex = 0;
            bool bFoundRace = false;

            // Same search over GlobalModule.TodaysBetfairRaces instead of the local Races list.
            // The returned index is a position in that list.
            while (!bFoundRace && GlobalModule.TodaysBetfairRaces != null && nIndex < GlobalModule.TodaysBetfairRaces.Count)
            {
                if (GlobalModule.TodaysBetfairRaces[nIndex].ID == ID)
                {
                    bFoundRace = true;
                    continue;
                }
                nIndex++;
            }

            if (!bFoundRace)
            {
                nIndex = -1;
            }
            return nIndex;
        }


        int GetTodaysRaceByAltID(string ID)
        {
            int nIndex = 0;
            bool bFoundRace = false;

            // AltID search over GlobalModule.TodaysBetfairRaces; it returns -1 when the list is
            // null or has no match.
            while (!bFoundRace && GlobalModule.TodaysBetfairRaces != null && nIndex < GlobalModule.TodaysBetfairRaces.Count)
            {
                if (GlobalModule.TodaysBetfairRaces[nIndex].AltID == ID)
                {
                    bFoundRace = true;
                    continue;
                }
                nIndex++;
            }

            if (!bFoundRace)
            {
                nIndex = -1;
            }
            return nIndex;
        }

        // used for greyhounds
        int GetRaceByVenueTime(string venueTime)
        {
            int nIndex = 0;
            bool bFoundRace = false;

            while (!bFoundRace && Races != null && nIndex < Races.Count)
            {
                // The key is the venue's short name followed directly by the 24-hour start time,
                // with no separator, so a 19:05 race's key ends in "19:05". The caller must build
                // venueTime the same way.
                if (Utils.GetShortName(Races[nIndex].Venue) + Races[nIndex].StartTime.ToString("HH:mm") == venueTime)
                {
                    bFoundRace = true;
                    continue;
                }
                nIndex++;
            }

            if (!bFoundRace)
            {
                nIndex = -1;
            }
            return nIndex;
        }

        static string GetSelectionByID(int nRace, long nSelectionID, 
            string sBlankEntry, bool prefixWithSaddlecloth = false)
        {
            // sBlankEntry is both the not-found result and the loop's "still searching" marker.
            // The loop stops at the first runner whose Name replaces it, and nRace must index
            // TodaysBetfairRaces.
            string sSelection = sBlankEntry;

            for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length 
                && (sSelection == sBlankEntry); i++)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].Runners[i].SelectionID == nSelectionID)
                {
                    if (prefixWithSaddlecloth)
                    {
                        sSelection = GlobalModule.TodaysBetfairRaces[nRace].Runners[i].Name;
                    }
                    else
                    {
                        sSelection = GlobalModule.TodaysBetfairRaces[nRace].Runners[i].Name;
                    }
                }
            }

            return sSelection;
        }

        int GetSportValue()
        {
            // Adds up the Tag values of the checked horse and dog boxes. With neither box checked
            // the result is 0.
            int nSport = 0;
            if (chkHorses.Checked)
                nSport += Convert.ToInt32(chkHorses.Tag);
            if (chkDogs.Checked)
                nSport += Convert.ToInt32(chkDogs.Tag);
            return nSport;
        }

        static double GetNearestOdds(double[] ticks, double odds)
        {
            // Odds below 1.01 are raised to 1.01. Odds above 1000 are returned unchanged, and
            // GetTickOddsByRank uses that to spot out-of-range odds.
            if (odds < 1.01)
            {
                return 1.01;
            }

            if (odds > 1000.0)
            {
                return odds;
            }

            int index = 0;
            // Scans at most the first 350 ticks for the first one above the odds, comparing at two
            // decimal places. The ticks array must hold at least 350 entries.
            while (index < 350)
            {
                if (Math.Round(odds, 2) < Math.Round(ticks[index], 2))
                {
                    break;
                }

                index++;
            }

            // Stepping back one place gives the tick just below the first larger one. With
            // ascending ticks this is the largest tick not above the odds: 2.07 between 2.06 and
            // 2.08 gives 2.06. Odds above every scanned tick end at index 349.
            index--;
            if (index < 0)
                index = 0;
            if (index > 349)
                index = 349;

            return ticks[index];
        }

        static int GetTickOddsByRank(double[] dOdds, int[] nRank, int nRankValue)
        {
            // A missing rank returns -1 straight from Array.IndexOf.
            int nIndex = Array.IndexOf<int>(nRank, nRankValue);

            if (nIndex < 0)
                return nIndex;

            // The rank's odds are moved onto the tick ladder before the index lookup. Odds above
            // 1000 come back unchanged and are rejected with -1 just below.
            double odds = GetNearestOdds(GlobalModule.Ticks, dOdds[nIndex]);

            if (odds > 1000.0)
            {
                // invalid odds...
                return -1;
            }

            // Exact equality works because the value was taken from GlobalModule.Ticks itself. The
            // one exception is the 1.01 floor, which returns -1 if 1.01 is not an element.
            nIndex = Array.IndexOf(GlobalModule.Ticks, odds);

            return nIndex;
        }

        static int GetTopRankValue(int rankValue)
        {
            // Position p in this table holds 2 to the power (p − 1) for p from 1 to 16. The scan
            // stops at the highest such bit set in rankValue and returns its position; e.g. 12 (8
            // + 4) gives 4.
            int[] nMaxRunnersValues = {
                0, 1, 2, 4, 8, 16, 32, 64, 128,
                256, 512, 1024, 2048, 4096, 8192, 16384, 32768 };
            int nCheckPos = 16;  // 0-16, where 16 is highest
            bool bChecking = true;

            // The loop never tests position 0, so a rankValue with none of the lowest 16 bits set,
            // including 0, returns 0.
            while (bChecking && nCheckPos > 0)
            {
                if ((rankValue & nMaxRunnersValues[nCheckPos]) == nMaxRunnersValues[nCheckPos])
                {
                    bChecking = false;
                }
                else
                {
                    nCheckPos--;
                }
            }

            return nCheckPos;
        }


        #region Initialise

        // -----------------
        // Call this function to (re)initialise the Criteria object to sensible values...
        // -----------------
        public void InitialiseCriteria(int systemCount)
        {
            // Replaces the Criteria object entirely, so no earlier settings survive. The horse and
            // dog initialisers run after this, once the new object is in place.
            Criteria = new BetCriteria();

            // The title is built from the caller's count, so 3 gives "Sys3".
            Criteria.Title = string.Format("Sys{0}", systemCount);
            Criteria.Sport = (int)SportType.HORSE_RACING;   // nb: this is a sport value not an array index!
            Criteria.Auto = false;
            Criteria.AutoInclude = (int)AutoIncludeType.ALL;
            Criteria.CustomAutoInclude = string.Empty;
            Criteria.RaceDays = 127;
            Criteria.RaceMonths = 4095;
            Criteria.MinMeetings = 1;
            Criteria.MaxMatching = false;
            Criteria.BelowMinNoMaxMatching = false;
            Criteria.SkipOnWin = 0;
            Criteria.SkipOnLoss = 0;
            Criteria.AdjustTimes = false;
            Criteria.AutoSelectMustRun = false;
            Criteria.Duplicates = false;
            Criteria.EnablePassForward = false;
            Criteria.PassForwardFilename = string.Empty;
            Criteria.PassForwardWin = true;
            Criteria.PassForwardPlace = false;
            Criteria.RankWeightsWithGaps = false;
            Criteria.RankDSLRWithGaps = false;
            Criteria.AutoActivateManualTab = false;
            Criteria.AutoHideNonSelectedRaces = false;
            Criteria.FilePrefix = string.Empty;
            Criteria.TipsURL = string.Empty;
            Criteria.LoadTipsStatus = (int)LoadTipsType.DONT_LOAD_TIPS;
            Criteria.SkipPreOffTime = 0;
            Criteria.SkipInPlayBeforeTime = 0;
            Criteria.SkipInPlayTime = 0;
            Criteria.RacePctComplete = 0;
            Criteria.QualifyingRaceSeq = string.Empty;
            Criteria.UnlimitedLiability = false;
            Criteria.ExcludeWin = false;
            Criteria.ExcludePlace = false;
            // The default minimum stake of 0.01 is the same one-penny level the stake checks in
            // GetValidStake treat as the smallest usable stake.
            Criteria.MinStake = 0.01;  // min stake at std rates...
            Criteria.DayRaces = true;
            Criteria.EveningRaces = true;
            Criteria.CustomRaceTimes = false;
            Criteria.CustomRaceTimeFrom = "10:00";
            Criteria.CustomRaceTimeTo = "22:00";
            Criteria.BelowMinLayOdds = 1.01;

            // The horse and dog initialisers run last, after every shared field has been set.
            InitialiseHorseCriteria();
            InitialiseDogCriteria();
        }
        #endregion        
    }
}

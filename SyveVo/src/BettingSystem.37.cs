/*
 * Staking and display helpers for a betting-system control. The largest part is dutch staking:
 * AdjustDutchStakes checks a race's bet list against book and ROI limits, splits a target stake
 * across the runners for back or lay bets, calls WeightDutchStake to scale each stake by a unit
 * count, and rejects the whole set on a zero stake, an over-limit total or too much exposure.
 * Accepted dutches add their exposure to the shared Parameters.CurrentExposure and to the UK or
 * AUS total, and RewindAllExposureOnRace takes those same per-bet amounts back off. The other
 * helpers pick each-way win/place splits by odds band, clamp stakes, parse selection suffixes,
 * build newline-joined summary text for a race's bets and refresh the race and runner grids.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MIVEFEN.Data;

using BitFactory.Logging;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        /// <summary>
        /// Returns the each-way win and place shares as fractions of 1, for example a configured
        /// 60/40 split gives 0.6 and 0.4. Greyhounds always use the fixed dog split. Horses go
        /// through a band table keyed on either the place odds or the win odds, depending on
        /// BandedEWUseOdds.
        /// </summary>
        private void GetBandedEWSplit(int sport, double winOdds, double placeOdds, out double winPct, out double placePct)
        {
            // Only the sport code decides the branch, so every sport that is not a dog uses the
            // horse band table.
            if (sport == (int)Sports.DOG)
            {
                // Greyhound Systems are sticking with standard EWSplit for now (Mar'20)
                winPct = Criteria.Dogs.EWWinPct;
                placePct = Criteria.Dogs.EWPlacePct;
            }
            else
            {
                // Horse Betting Systems
                double odds = (Criteria.Horses.BandedEWUseOdds == 1) ? placeOdds : winOdds;

                // Bands are tested in ascending order and the first match wins. Suppose the base
                // limit is 3.0 and Band1 (enabled) is 6.0: odds of 2.5 take the base split, odds
                // of 5.0 take the Band1 split, and a disabled band is skipped whatever its odds.
                if (odds <= Criteria.Horses.BandedEWOdds)
                {
                    winPct = Criteria.Horses.BandedEWWinPct;
                    placePct = Criteria.Horses.BandedEWPlacePct;
                }
                else
                {
                    // Each band is reached only when the odds are above every earlier limit, so a
                    // band's limit only matters if it is higher than the limits before it.
                    if ((Criteria.Horses.BandedEWBand1Enabled) && (odds <= Criteria.Horses.BandedEWBand1Odds))
                    {
                        winPct = Criteria.Horses.BandedEWBand1WinPct;
                        placePct = Criteria.Horses.BandedEWBand1PlacePct;
                    }
                    else
                    {
                        if ((Criteria.Horses.BandedEWBand2Enabled) && (odds <= Criteria.Horses.BandedEWBand2Odds))
                        {
                            winPct = Criteria.Horses.BandedEWBand2WinPct;
                            placePct = Criteria.Horses.BandedEWBand2PlacePct;
                        }
                        else
                        {
                            // Band3 is the last configured band. Anything it does not catch falls
                            // to the "Other" split.
                            if ((Criteria.Horses.BandedEWBand3Enabled) && (odds <= Criteria.Horses.BandedEWBand3Odds))
                            {
                                winPct = Criteria.Horses.BandedEWBand3WinPct;
                                placePct = Criteria.Horses.BandedEWBand3PlacePct;
                            }
                            else
                            {
                                // This catch-all also covers the case where all three bands are
                                // disabled and the odds are above the base limit.
                                winPct = Criteria.Horses.BandedEWWinPctOther;
                                placePct = Criteria.Horses.BandedEWPlacePctOther;
                            }
                        }
                    }
                }
            }

            // The criteria hold whole percentages. Dividing by 100 here means callers can multiply
            // a stake by the result directly.
            winPct = winPct / 100;
            placePct = placePct / 100;
        }

        /// <summary>
        /// Clamps each bet's Stake, and MatchedStake with it, into the range set by
        /// Criteria.MinStake and Criteria.MaxStake, after passing both limits through
        /// Utils.AdjustForCommission for the race. A null or empty list returns at once and changes
        /// nothing.
        /// </summary>
        private void AdjustForMinAndMaxStakes(int nRace, List<MIVEFEN.Data.RaceSelections> bets)
        {
            if ((bets == null) || (bets.Count == 0))
            {
                return;
            }

            for (int nBet = 0; nBet < bets.Count; nBet++)
            {
                // When betting in GBP now, always calculate must get back/lay in GBP!!
                double minMustGetBackOrLay = Utils.AdjustForCommission(nRace, Criteria.MinStake, 0, Parameters.Commission);
                // Both limits depend only on the race and the criteria, so they come out the same
                // for every bet in the list.
                double maxMustGetBackOrLay = Utils.AdjustForCommission(nRace, Criteria.MaxStake, 0, Parameters.Commission);

                // A MinStake below 0.01 (zero, for instance) switches the lower clamp off. When it
                // fires, MatchedStake is overwritten along with Stake so the two stay equal.
                if ((Criteria.MinStake >= 0.01) && (bets[nBet].Stake < minMustGetBackOrLay))
                {
                    bets[nBet].Stake = minMustGetBackOrLay;     // must get back
                    bets[nBet].MatchedStake = minMustGetBackOrLay;
                }

                // The maximum is applied after the minimum, so if the adjusted maximum is below
                // the adjusted minimum, the bet ends at the maximum.
                if ((Criteria.MaxStake >= 0.01) && (bets[nBet].Stake > maxMustGetBackOrLay))
                {
                    bets[nBet].Stake = maxMustGetBackOrLay;     // must get back
                    bets[nBet].MatchedStake = maxMustGetBackOrLay;
                }
            }
        }

        // Check odds limit
        private bool CheckOddsLimitForEWBet(int betType, int nUseOdds, double dOdds, double dPlaceOdds, double oddsLimit)
        {
            // An nUseOdds of 0 turns the check off, and so does any limit below 1.01, which is
            // below the lowest possible decimal odds. In both cases the bet passes.
            if ((nUseOdds == 0) || (oddsLimit < 1.01))
            {
                return true;        // Either ignoring this check or limit not set
            }

            // Bet type 0 is a back bet: it fails when its odds are under the limit. Any other type
            // fails when its odds are over the limit. Odds exactly equal to the limit pass in both
            // cases.
            if (betType == 0)
            {
                if (dOdds < oddsLimit)
                {
                    return false;
                }
            }
            else
            {
                if (dOdds > oddsLimit)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rewrites each selection string in place and fills the parallel divisor and multiplier
        /// arrays. Both arrays must be at least as long as theSelections or the indexing throws.
        /// For example, "12345" gives 1 and 1.0, "12345_2" gives 12345 with divisor 2, and
        /// "12345_2_1.5" also sets the multiplier to 1.5.
        /// </summary>
        private void SplitOutDivisorsAndMultipliers(ref string[] theSelections, ref int[] theDivisors, ref double[] theMultipliers)
        {
            for (int nSel = 0; nSel < theSelections.Length; nSel++)
            {
                // Any parts after the third are ignored by the final branch. A non-numeric divisor
                // or multiplier part makes Convert throw a FormatException, and the multiplier is
                // parsed with the current culture.
                string[] temp = theSelections[nSel].Split(new char[] { '_' });

                // A string with no underscore is left unchanged and gets neutral values, so
                // callers can multiply and divide by them without any special case.
                if (temp.Length == 1)
                {
                    theDivisors[nSel] = 1;
                    theMultipliers[nSel] = 1.0;
                }
                else if (temp.Length == 2)
                {
                    theSelections[nSel] = temp[0];
                    theDivisors[nSel] = Convert.ToInt32(temp[1]);
                    theMultipliers[nSel] = 1.0;
                }
                else
                {
                    // Three or more parts: the first part becomes the selection ID, the second the
                    // divisor and the third the multiplier.
                    theSelections[nSel] = temp[0];
                    theDivisors[nSel] = Convert.ToInt32(temp[1]);
                    theMultipliers[nSel] = Convert.ToDouble(temp[2]);
                }
            }
        }

        /// <summary>
        /// Undoes the exposure that AdjustDutchStakes added for a race. Each bet's Exposure is
        /// subtracted from the overall total and from the country total the race maps to, using the
        /// same two country codes the adding code uses.
        /// </summary>
        private void RewindAllExposureOnRace(int nRace, MonitoredRaces theRace)
        {
            for (int nBet = 0; nBet < theRace.Bets.Count; nBet++)
            {
                // Bets with zero or negative exposure are skipped, so a race whose stakes were
                // never accepted leaves the totals untouched.
                if (theRace.Bets[nBet].Exposure > 0.0)
                {
                    Parameters.CurrentExposure -= theRace.Bets[nBet].Exposure;

                    // Adjust Country exposure
                    if ((GlobalModule.TodaysBetfairRaces[nRace].Country == 16) || (GlobalModule.TodaysBetfairRaces[nRace].Country == 32)) // AUS
                    {
                        Parameters.AUSExposure -= theRace.Bets[nBet].Exposure;
                    }
                    else    // UK (and everywhere else)
                    {
                        Parameters.UKExposure -= theRace.Bets[nBet].Exposure;
                    }
                }
            }
        }

        /// <summary>
        /// Works out the combined price of a back dutch over the race's bets. Lay bet types and
        /// empty races give 0.0.
        /// </summary>
        private double CalculateKellyDutchStake(MonitoredRaces theRace)
        {
            if ((theRace == null) || (theRace.Bets == null) || (theRace.Bets.Count == 0))
                return 0.0;

            if (Parameters.BetType == 0)        // Back
            {
                // SumP = Sum of PractProbs on runners (e.g. 1/odds of each run)
                double sumP = 0.0;
                double prodCO = 1.0;
                // prodCO is the product of all the odds, and sumCO adds prodCO/odds for each
                // runner. So sumCO/prodCO equals the sum of 1/odds. For odds 3 and 4, prodCO = 12,
                // sumCO = 4 + 3 = 7 and sumP = 0.5833.
                for (int nRunner = 0; nRunner < theRace.Bets.Count; nRunner++)
                {
                    sumP += (1 / theRace.Bets[nRunner].Odds);
                    prodCO *= theRace.Bets[nRunner].Odds;
                }

                double sumCO = 0.0;
                for (int nRunner = 0; nRunner < theRace.Bets.Count; nRunner++)
                {
                    sumCO += prodCO / theRace.Bets[nRunner].Odds;
                }

                // backBook/sumCO equals 1/sumP − 1, so outside is the combined decimal odds of the
                // dutch. For odds 3 and 4: 5/7 = 0.714, which rounds to 0.71, and adding 1 gives
                // 1.71.
                double backBook = prodCO - sumCO;

                //outside is Odds1.Odds2 - Odds1/Odds2 - Odds1 - Odds2;
                double outside = (Math.Round((backBook / sumCO), 2, MidpointRounding.AwayFromZero)) + 1;
                // dutchBook is the same ratio as a percentage (71.43 for odds 3 and 4). It goes
                // negative when the implied probabilities add up to more than 1, meaning no split
                // of the stake returns more than it costs.
                double dutchBook = Math.Round((((prodCO - sumCO) / sumCO) * 100), 2, MidpointRounding.AwayFromZero);
                // If negative then the bet is negative, i.e. you are guaranteed to lose some of your stake!
                if (dutchBook < 0.0)
                        return 0;

                // The combined odds are passed to CalculateKellyStake together with the race's
                // country.
                CalculateKellyStake(theRace.Country, outside, false);
            }
            else
                return 0.0;

            return 0.0;
        }

        /// <summary>
        /// Turns the target stake theStake into per-runner stakes for a dutch on theRace.Bets and
        /// validates them. Each failure sets Commentary and clears the bets. When the stakes are
        /// accepted, it computes exposure and adds it to the shared exposure totals. nDutchType 0
        /// means Fixed Profit and 1 means Fixed Stake. Parameters.BetType chooses the back branch
        /// or the lay branch.
        /// </summary>
        private void AdjustDutchStakes(int nRace, MonitoredRaces theRace, double theStake, double minROI, double maxROI, double minBackBook, double maxBackBook, double minLayBook, double maxLayBook, double maxMultiplier, int nDutchType, int nBetType, int nUseOdds, bool bAllRunners)
        {
            // Running total of the per-runner stakes. maxMultiplier is checked against it, and the
            // lay branch also uses it first as a scratch sum.
            double totalStake = 0.0;
            bool errorFound = false;

            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, String.Format("AdjustDutchStakes: Target set to {0:F2}", theStake));
            }

            // Without bets there is nothing to split, so no commentary is set and the exposure
            // totals stay as they were.
            if ((theRace == null) || (theRace.Bets == null) || (theRace.Bets.Count == 0))
            {
                return;
            }

            // Sanity check
            if (minBackBook <= 0.0)
            {
                // A zero or negative limit means "not set". The defaults are 1–100 for a back book
                // and 1–200 for a lay book, so the range checks always have usable bounds.
                minBackBook = 1.0;
            }

            if (maxBackBook <= 0.0)
            {
                maxBackBook = 100.0;
            }

            if (minLayBook <= 0.0)
            {
                minLayBook = 1.0;
            }

            if (maxLayBook <= 0.0)
            {
                maxLayBook = 200.0;
            }

            // Back Bet
            if (Parameters.BetType == 0)
            {
                // SumP = Sum of PractProbs on runners (e.g. 1/odds of each run)
                double sumP = 0.0;
                // Same product and sum as the Kelly calculation. For odds 3 and 4: sumP = 0.5833,
                // prodCO = 12 and sumCO = 7.
                double prodCO = 1.0;
                for (int nRunner = 0; nRunner < theRace.Bets.Count; nRunner++)
                {
                    sumP += (1 / theRace.Bets[nRunner].Odds);
                    prodCO *= theRace.Bets[nRunner].Odds;
                }

                double sumCO = 0.0;
                for (int nRunner = 0; nRunner < theRace.Bets.Count; nRunner++)
                {
                    sumCO += prodCO / theRace.Bets[nRunner].Odds;
                }

                double backBook = prodCO - sumCO;
                // outside is the dutch's return as a percentage of the stake, that is (1/sumP − 1)
                // × 100. For odds 3 and 4: 5/7 × 100 = 71.43.
                double outside = Math.Round((backBook / sumCO * 100), 2, MidpointRounding.AwayFromZero);
                // The back book is the sum of implied probabilities as a percentage (58.33 for
                // odds 3 and 4). For this method it is compared with the book limits, or with 100
                // when the dutch covers the whole field.
                double dutchBook = Math.Round((sumP * 100), 2, MidpointRounding.AwayFromZero);

                // Check Back Booking is in acceptable range - if "Ignore Check" is not enabled
                if (((theRace.Sport == (int)Sports.HORSE) && (!Criteria.Horses.DutchBookIgnore))
                || ((theRace.Sport == (int)Sports.DOG) && (!Criteria.Dogs.DutchBookIgnore))
                )
                {
                    // A failed book check clears the bets but does not return. The ROI block below
                    // runs only while theRace.Bets still holds bets.
                    if (!bAllRunners)
                    {
                        // For example, a book of 58.33 with a 60–95 range is rejected, while the
                        // same book with a 50–95 range passes.
                        if ((dutchBook < minBackBook) || (dutchBook > maxBackBook))
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, String.Format("{0}: Invalid dutch back book value ({1:F2}). Range: {2:F2}-{3:F2}", nRace, dutchBook, minBackBook, maxBackBook));
                            }

                            theRace.Commentary = String.Format("Invalid dutch back book value ({0:F2}). Range: {1:F2}-{2:F2}", dutchBook, minBackBook, maxBackBook);

                            if (theRace.Bets != null) ClearBets(theRace);
                            if (theRace.AttemptedBets != null) ClearAttemptedBets(theRace);
                        }
                    }
                    else if ((bAllRunners) && (dutchBook > 100.0))
                    {
                        // Backing every runner with a book over 100 means the implied
                        // probabilities add up to more than 1, so the bet is rejected. A book of
                        // 100 or less passes.
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, String.Format("{0}: All Runners - Dutch bet book value too great ({1:F2}); Limit:{2:F2}", nRace, dutchBook, 100.0));
                        }

                        theRace.Commentary = String.Format("All Runners - Dutch book value too great ({0:F2}); Limit:{1:F2}", dutchBook, 100.0);

                        if (theRace.Bets != null) ClearBets(theRace);
                        if (theRace.AttemptedBets != null) ClearAttemptedBets(theRace);
                    }
                }

                // Check ROI is in acceptable range
                if (theRace.Bets != null && theRace.Bets.Count > 0)
                {
                    // Each ROI limit applies only when it is above zero. For example, with minROI
                    // 80 a dutch at 71.43 is rejected. Both rejections return straight away, so no
                    // exposure is recorded.
                    if ((minROI > 0.0) && (outside < minROI))
                    {
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, String.Format("{0}: ROI on dutch bet ({1:F2}) is less than minimum specified ({2:F2})", nRace, outside, minROI));
                        }

                        theRace.Commentary = String.Format("ROI on dutch bet ({0:F2}) is less than minimum specified ({1:F2})", outside, minROI);

                        if (theRace.Bets != null) ClearBets(theRace);
                        if (theRace.AttemptedBets != null) ClearAttemptedBets(theRace);

                        return;
                    }
                    else if ((maxROI > 0.0) && (outside > maxROI))
                    {
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, String.Format("{0}: ROI on dutch bet ({1:F2}) is greater than maximum specified ({2:F2})", nRace, outside, maxROI));
                        }

                        theRace.Commentary = String.Format("ROI on dutch bet ({0:F2}) is greater than maximum specified ({1:F2})", outside, maxROI);

                        if (theRace.Bets != null) ClearBets(theRace);
                        if (theRace.AttemptedBets != null) ClearAttemptedBets(theRace);

                        return;
                    }
                    else
                    {
                        // Adjust staking method on a Banded basis
                        if (Parameters.ActiveStakePlan == "Banded")
                        {
                            // outside/100 + 1 turns the ROI percentage back into decimal dutch
                            // odds (71.43 becomes 1.7143). Those odds are what the Banded plan
                            // prices the stake from.
                            theStake = CalculateBandedStake(outside / 100 + 1);

                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, String.Format("Dutching with Banded staking plan - Dutch odds:{0:F2} Adj stake:{1:F2}", outside, theStake));
                            }

                            // A plan that yields less than 0.01 clears the bets and sets
                            // Commentary but does not return. The stake loop then runs over
                            // whatever is left in theRace.Bets.
                            if (theStake < 0.01)
                            {
                                theRace.Commentary = String.Format("ROI on dutch bet ({0:F2}) resulted in zero stake", outside);

                                if (theRace.Bets != null) ClearBets(theRace);
                                if (theRace.AttemptedBets != null) ClearAttemptedBets(theRace);
                            }
                        }
                        else if (Parameters.ActiveStakePlan == "Secure")
                        {
                            theStake = CalculateSecureStake(outside / 100 + 1);

                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, String.Format("Dutching with Secure staking plan - Dutch odds:{0:F2} Adj stake:{1:F2}", outside, theStake));
                            }

                            if (theStake < 0.01)
                            {
                                theRace.Commentary = String.Format("ROI on dutch bet ({0:F2}) resulted in zero stake", outside);

                                if (theRace.Bets != null) ClearBets(theRace);
                                if (theRace.AttemptedBets != null) ClearAttemptedBets(theRace);
                            }
                        }

                        // Check for stake validity (negative or zero)
                        bool checkForErrors = false;

                        // Each runner gets its base stake first. WeightDutchStake then scales it,
                        // and only after that are MatchedStake, the total and the zero check
                        // worked out, so all three see the weighted value.
                        for (int nBet = 0; nBet < theRace.Bets.Count; nBet++)
                        {
                            if (nDutchType == 0)
                            {
                                // Fixed Profit
                                double prob = (1 / theRace.Bets[nBet].Odds) / sumP;
                                // Fixed Profit shares theStake in proportion to implied
                                // probability, so every outcome returns about the same. With
                                // theStake 10 and odds 3 and 4: 0.3333/0.5833 gives 5.71 and
                                // 0.25/0.5833 gives 4.29. The returns are 17.13 and 17.16.
                                theRace.Bets[nBet].Stake = Math.Round((theStake * prob), 2, MidpointRounding.ToEven);

                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, String.Format("AdjustDutchStakes: Bet {0} Stake {1:F2}", nBet, theRace.Bets[nBet].Stake));
                                }
                            }
                            else
                            {
                                // Fixed Stake
                                double backP = prodCO / theRace.Bets[nBet].Odds;
                                // In Fixed Stake, theStake is the profit to win. With odds 3 and 4
                                // (backBook 5) and theStake 10: 4×10/5 = 8 and 3×10/5 = 6. Either
                                // winner returns 24 for a total outlay of 14, which is a profit of
                                // 10.
                                theRace.Bets[nBet].Stake = Math.Round((theStake * backP) / backBook, 2, MidpointRounding.ToEven);

                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, String.Format("AdjustDutchStakes: Bet {0} Stake {1:F2}", nBet, theRace.Bets[nBet].Stake));
                                }
                            }

                            // Weight staking on those runners with larger units
                            WeightDutchStake(theRace, theRace.Bets[nBet]);

                            // A BSP order has nothing matched yet, so MatchedStake starts at zero.
                            // For other orders it is assumed to match at the full stake.
                            if (theRace.Bets[nBet].BSP)
                            {
                                theRace.Bets[nBet].MatchedStake = 0.0;
                            }
                            else
                            {
                                theRace.Bets[nBet].MatchedStake = theRace.Bets[nBet].Stake;
                            }

                            totalStake += theRace.Bets[nBet].Stake;

                            // A stake that rounds to zero or below, for example one multiplied by
                            // zero units, marks the whole dutch as invalid rather than just
                            // dropping that one runner.
                            if (theRace.Bets[nBet].Stake <= 0.0)
                            {
                                checkForErrors = true;
                            }
                        }

                        if (checkForErrors)
                        {
                            errorFound = true;

                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, String.Format("{0}: Invalid dutch (zero or negative stake)", nRace));
                            }

                            theRace.Commentary = String.Format("Invalid dutch (zero or negative stake)");

                            if (theRace.Bets != null) ClearBets(theRace);
                            if (theRace.AttemptedBets != null) ClearAttemptedBets(theRace);
                        }

                        if (!errorFound)
                        {
                            // Confirm that all stakes are within specified max; setting this bet instruction (race) as invalid otherwise
                            if (Math.Round(maxMultiplier, 2) > 0.0)
                            {
                                // maxMultiplier limits the total outlay to a multiple of theStake,
                                // and the limit applies to Fixed Stake only. In the example above,
                                // a multiplier of 1.5 allows 15, so a total of 14 passes and a
                                // multiplier of 1.2 (allowing 12) rejects it.
                                double totalAllowedStake = Math.Round((theStake * maxMultiplier), 2, MidpointRounding.ToEven);

                                if ((nDutchType == 1) && (totalStake > totalAllowedStake))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, String.Format("{0}: Dutch bet stake value ({1:F2}) exceeds max stake ({2:F2})", nRace, totalStake, totalAllowedStake));
                                    }

                                    theRace.Commentary = String.Format("Dutch bet stake value ({0:F2}) exceeds max stake ({1:F2})", totalStake, totalAllowedStake);

                                    if (theRace.Bets != null) ClearBets(theRace);
                                    if (theRace.AttemptedBets != null) ClearAttemptedBets(theRace);
                                }
                            }
                        }

                        if (!errorFound)
                        {
                            // Exposure for every runner is added into expo first. The bets are
                            // accepted only if that whole sum fits into CurrentBank −
                            // CurrentExposure when the virtual bank is in use. Only then is expo
                            // added to the overall exposure and to the country total picked by the
                            // race's country code.
                            double expo = 0.0;

                            for (int nBet = 0; nBet < theRace.Bets.Count; nBet++)
                            {
                                // Each bet's Exposure is stored on the bet itself, so
                                // RewindAllExposureOnRace can later take the same amounts back
                                // off.
                                theRace.Bets[nBet].Exposure = Utils.GetExposure(theRace.Bets[nBet].Stake, 0.0, theRace.Bets[nBet].Odds, nBetType, nUseOdds);
                                expo += theRace.Bets[nBet].Exposure;
                            }

                            // Final check to make sure total exposure of this dutch bet (which consists of multiple bets) is OK
                            if ((Parameters.UseVirtualBank) && (Math.Round(expo, 2) > Math.Round(Parameters.CurrentBank - Parameters.CurrentExposure, 2)))
                            {
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, String.Format("{0}: Dutch bet - total exposure ({1:F2}) too great - bets discarded", nRace, expo));
                                }

                                theRace.Commentary = String.Format("Dutch bet - total exposure ({0:F2}) too great - bets discarded", expo);

                                if (theRace.Bets != null) ClearBets(theRace);
                                if (theRace.AttemptedBets != null) ClearAttemptedBets(theRace);

                                return;
                            }
                            else
                            {
                                // Bet within tolerances
                                Parameters.CurrentExposure += expo;

                                // Adjust Country exposure
                                if ((GlobalModule.TodaysBetfairRaces[nRace].Country == 16) || (GlobalModule.TodaysBetfairRaces[nRace].Country == 32)) // AUS
                                {
                                    Parameters.AUSExposure += expo;
                                }
                                else    // UK (and everywhere else)
                                {
                                    Parameters.UKExposure += expo;
                                }
                            }
                        }
                    }
                }
            }

            // Lay Bet
            // Implements both Fixed Profit AND Fixed Stake.
            else if (Parameters.BetType == 1)
            {
                // OdSum = Sum of 1/Odds on runners (the implicit probability in Betfair terms)
                double OdSum = 0.0;
                // OdSum is the sum of implied probabilities. For lay odds 2 and 4 it is 0.75,
                // which gives a lay book of 75.
                double prodP = 1.0;

                // Calculate SumO
                for (int nRunner = 0; nRunner < theRace.Bets.Count; nRunner++)
                {
                    OdSum += (1 / theRace.Bets[nRunner].Odds);
                    prodP *= theRace.Bets[nRunner].Odds;
                }

                double dutchBook = Math.Round((OdSum * 100), 2, MidpointRounding.AwayFromZero);

                // Check Lay Booking is in acceptable range - if "Ignore Check" is not enabled
                if (((theRace.Sport == (int)Sports.HORSE) && !Criteria.Horses.DutchBookIgnore)
                || ((theRace.Sport == (int)Sports.DOG) && !Criteria.Dogs.DutchBookIgnore)
                )
                {
                    if (!bAllRunners)
                    {
                        if ((dutchBook < minLayBook) || (dutchBook > maxLayBook))
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, String.Format("{0}: Invalid dutch lay book value ({1:F2}). Range: {2:F2}-{3:F2}", nRace, dutchBook, minLayBook, maxLayBook));
                            }

                            theRace.Commentary = String.Format("Invalid dutch lay book value ({0:F2}). Range: {1:F2}-{2:F2}", dutchBook, minLayBook, maxLayBook);

                            if (theRace.Bets != null) ClearBets(theRace);
                            if (theRace.AttemptedBets != null) ClearAttemptedBets(theRace);
                        }
                    }
                    else if ((bAllRunners) && (dutchBook < 100.0))
                    {
                        // Laying every runner with a book under 100 is rejected. A book of exactly
                        // 100 passes.
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, String.Format("{0}: All Runners - Dutch bet book value too small ({1:F2}); Limit:{2:F2}", nRace, dutchBook, 100.0));
                        }

                        theRace.Commentary = String.Format("All Runners - Dutch book value too small ({0:F2}); Limit:{1:F2}", dutchBook, 100.0);

                        if (theRace.Bets != null) ClearBets(theRace);
                        if (theRace.AttemptedBets != null) ClearAttemptedBets(theRace);
                    }
                }

                if (theRace.Bets != null && theRace.Bets.Count > 0)
                {
                    // oddsProb[n] = theStake/odds[n] gives stakes in proportion to implied
                    // probability. totalStake therefore ends up as theStake × OdSum. For theStake
                    // 10 and odds 2 and 4, that is 5 + 2.5 = 7.5.
                    double[] oddsProb = new double[theRace.Bets.Count];

                    // Calculate sum of odds probability
                    for (int nBet = 0; nBet < theRace.Bets.Count; nBet++)
                    {
                        try
                        {
                            oddsProb[nBet] = ((double)theStake / theRace.Bets[nBet].Odds);
                        }
                        catch
                        {
                            oddsProb[nBet] = 0.0;
                        }

                        totalStake += oddsProb[nBet];
                    }

                    double adjStakeMultiplier = 1.0;

                    // In Fixed Profit the multiplier is 1/OdSum, so the stakes add up to theStake
                    // and every selection that wins leaves the same result. For odds 2 and 4 the
                    // multiplier is 1.333 and the stakes are 6.67 and 3.33. Either winner loses
                    // about 3.33, and a non-selected winner gains 10.
                    if (nDutchType == 0)
                    {
                        // This algorithm drives towards a correct Fixed Profit setting depending on the outcome of the race
                        adjStakeMultiplier = theStake / totalStake;
                    }
                    else
                    {
                        // Fixed Stake
                        if (Parameters.Commission)
                        {
                            // There is no recommended "simple" way to calculate liability stake for Fixed Stake lays, so just adjust the dutch stake
                            theStake *= ((100 - GlobalModule.TodaysBetfairRaces[nRace].Commission) / 100);
                        }

                        // sumO is the result, per unit of scale, if the first selection wins: its
                        // liability is lost and every other lay stake is won. For odds 2 and 4
                        // with theStake 10: −5×1 + 2.5 = −2.5.
                        double sumO = -1 * oddsProb[0] * (theRace.Bets[0].Odds - 1);

                        for (int nRunner = 1; nRunner < theRace.Bets.Count; nRunner++)
                        {
                            sumO += oddsProb[nRunner];
                        }

                        // Scaling by theStake/|sumO| makes the result if the first selection wins
                        // equal to theStake in size. In the example the multiplier is 4, the
                        // stakes are 20 and 10, and a win for the first selection costs 20 − 10 =
                        // 10.
                        adjStakeMultiplier = theStake / Math.Abs(sumO);
                    }

                    // Stake and Exposure Calcs and Validation Routines
                    bool checkForErrors = false;
                    // The total is reset because it has so far held the unscaled oddsProb sum.
                    // From here it holds the final rounded, weighted stakes for the maxMultiplier
                    // check.
                    totalStake = 0.0;

                    for (int nBet = 0; nBet < theRace.Bets.Count; nBet++)
                    {
                        // For the lay branch, weighting, the BSP handling of MatchedStake and the
                        // zero-stake check follow the same order as in the back branch.
                        theRace.Bets[nBet].Stake = Math.Round((oddsProb[nBet] * adjStakeMultiplier), 2, MidpointRounding.ToEven);

                        // Weight staking on those runners with larger units
                        WeightDutchStake(theRace, theRace.Bets[nBet]);

                        if (theRace.Bets[nBet].BSP)
                        {
                            theRace.Bets[nBet].MatchedStake = 0.0;
                        }
                        else
                        {
                            theRace.Bets[nBet].MatchedStake = theRace.Bets[nBet].Stake;
                        }

                        totalStake += theRace.Bets[nBet].Stake;

                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, String.Format("AdjustDutchStakes: Bet {0} Stake {1:F2}", nBet, theRace.Bets[nBet].Stake));
                        }

                        if (theRace.Bets[nBet].Stake <= 0.0)
                        {
                            checkForErrors = true;
                        }
                    }

                    if (checkForErrors)
                    {
                        errorFound = true;

                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, String.Format("{0}: Invalid dutch (zero or negative stake)", nRace));
                        }

                        theRace.Commentary = String.Format("Invalid dutch (zero or negative stake)");

                        if (theRace.Bets != null) ClearBets(theRace);
                        if (theRace.AttemptedBets != null) ClearAttemptedBets(theRace);
                    }

                    if (!errorFound)
                    {
                        // Confirm that all stakes are within specified max; setting this bet instruction (race) as invalid otherwise
                        double totalAllowedStake = Math.Round((theStake * maxMultiplier), 2, MidpointRounding.ToEven);

                        // totalAllowedStake is based on theStake after any commission reduction
                        // above, so with commission on the cap is lower than theStake ×
                        // maxMultiplier on the original figure.
                        if ((Math.Round(maxMultiplier, 2) > 0.0) && (nDutchType == 1) && (totalStake > totalAllowedStake))
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, String.Format("{0}: Dutch bet stake value ({1}) exceeds max stake ({2})", nRace, totalStake, totalAllowedStake));
                            }

                            theRace.Commentary = String.Format("Dutch bet stake value ({0:F2}) exceeds max stake ({1:F2})", totalStake, totalAllowedStake);

                            if (theRace.Bets != null) ClearBets(theRace);
                            if (theRace.AttemptedBets != null) ClearAttemptedBets(theRace);
                        }
                    }

                    if (!errorFound)
                    {
                        // Each lay bet's exposure is added to the overall total and the matching
                        // country total as it is computed.
                        for (int nBet = 0; nBet < theRace.Bets.Count; nBet++)
                        {
                            theRace.Bets[nBet].Exposure = Utils.GetExposure(theRace.Bets[nBet].Stake, 0.0, theRace.Bets[nBet].Odds, nBetType, nUseOdds);
                            Parameters.CurrentExposure += theRace.Bets[nBet].Exposure;

                            // Adjust Country exposure
                            if ((GlobalModule.TodaysBetfairRaces[nRace].Country == 16) || (GlobalModule.TodaysBetfairRaces[nRace].Country == 32)) // AUS
                            {
                                Parameters.AUSExposure += theRace.Bets[nBet].Exposure;
                            }
                            else    // UK (and everywhere else)
                            {
                                Parameters.UKExposure += theRace.Bets[nBet].Exposure;
                            }
                        }
                    }
                }
            }
        }

        // True if dutch bet covers all selections - we want to handle these differently
        private bool IsBettingOnTheWholeField(int nRace, List<MIVEFEN.Data.RaceSelections> betList, bool ignoreCheck)
        {
            /*
                nRace - id of race
                betList - List of bets to check
                ignoreCheck - Bypass check if this is set
            */

            if (ignoreCheck)        // All Runners has been switched off at a higher level - forget this check...
            {
                // A set ignoreCheck makes the method report "not the whole field", so callers fall
                // back to the normal book range checks.
                return false;
            }

            // A null list counts as zero bets. The count has to reach the race's NumberOfRunners.
            // For example, 6 bets in a 6-runner race gives true and 5 bets gives false.
            if ((betList != null ? betList.Count : 0)
                        >= GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners)
            {
                return true;
            }
            else
                return false;
        }

        // Weight dutch stakes by units
        private void WeightDutchStake(MonitoredRaces theRace, MIVEFEN.Data.RaceSelections theBet)
        {
            // Multiplies one bet's Stake by a unit count taken from the runner's rank. If the
            // selection is not among the race's runners, the stake is left as it is.
            double numUnits;
            double lastNumUnits = 0.0;

            // does this runner in our Betting Events appear in the Runners List?
            int rID = GetRunnerIndex3ByID(theRace, (long)theBet.SelectionID);

            // GetRunnerIndex3ByID gives a negative index when the selection ID is not found, and
            // then nothing is weighted or logged.
            if (rID >= 0)
            {
                // The default unit count comes from the runner's current rank. It is replaced by
                // the last-rank count only when that count is positive and the sport's LastRanking
                // setting is on.
                numUnits = GetFavUnitsByRank(theRace.Sport, theRace.Runners[rID].CurrentRank, false);
                lastNumUnits = GetLastFavUnitsByRank(theRace.Sport, theRace.Runners[rID].CurrentLastRank, false);

                if (lastNumUnits > 0.0)
                {
                    if (((theRace.Sport == (int)Sports.HORSE) && (Criteria.Horses.LastRanking > 0))
                            || ((theRace.Sport == (int)Sports.DOG) && (Criteria.Dogs.LastRanking > 0)))
                    {
                        numUnits = lastNumUnits;
                    }
                }

                // Handle Dutch with Racing Schedule Overrides enabled.
                //  When processing an override, there is stipulation for units required...
                if (GlobalModule.EnableOverrides)
                {
                    // With overrides enabled, horses can take their unit count from the runner's
                    // own Units value. Dogs just recompute the default rank-based count.
                    if (theRace.Sport == (int)Sports.HORSE)
                    {
                        double selectionSpecificFavUnits = theRace.Runners[rID].Units;

                        // Enabled/Disabled (0/1) status of this option is recorded in this PS sports horses "SelectionType" field
                        //  if it's 0 - disabled..., continue to derive Favs position via program side setting governing...
                        if (Criteria.Horses.SelectionType == 0)
                        {
                            // SelectionType 0 uses the runner's own Units when it is positive and
                            // not exactly 1. Otherwise the rank-based count from above stays. A
                            // value of 1 is treated as "unset", the same as 0.
                            numUnits = (selectionSpecificFavUnits > 0.0 && selectionSpecificFavUnits != 1.0) ? selectionSpecificFavUnits : numUnits;
                        }
                        // if it's 1 - enabled, and the units for this horse specified in the racing schedule aren't 0 or 1, continue if the units
                        //      count for this horse is anything else
                        else
                        {
                            // SelectionType 1 uses the same test. When it fails, it recomputes the
                            // rank and last-rank counts below, which follow the same rules as the
                            // default path.
                            if (selectionSpecificFavUnits > 0.0 && selectionSpecificFavUnits != 1.0)
                            {
                                numUnits = selectionSpecificFavUnits;
                            }
                            // Should this horse have zero Units (or one), the betting program wants 
                            //  to perform additional actions...
                            else
                            {
                                // Derive value of fav based off how the program has been told to consider units for these...
                                numUnits = GetFavUnitsByRank(theRace.Sport, theRace.Runners[rID].CurrentRank, false);

                                // which by default is falling under "lastRank" override of liking the last favourite, derive
                                // the value and overwrite it as number of units..
                                lastNumUnits = GetLastFavUnitsByRank(theRace.Sport, theRace.Runners[rID].CurrentLastRank, false);

                                if (lastNumUnits > 0.0)
                                {
                                    if ((theRace.Sport == (int)Sports.HORSE) && (Criteria.Horses.LastRanking > 0))
                                    {
                                        numUnits = lastNumUnits;
                                    }
                                }
                            }
                        }
                    }
                    else if (theRace.Sport == (int)Sports.DOG)
                    {
                        // No interaction with Greyhounds here
                        numUnits = GetFavUnitsByRank(theRace.Sport, theRace.Runners[rID].CurrentRank, false);
                        // Only LastRanking for dogs is checked here, which matches the default
                        // path for dogs.
                        lastNumUnits = GetLastFavUnitsByRank(theRace.Sport, theRace.Runners[rID].CurrentLastRank, false);

                        if (lastNumUnits > 0.0)
                        {
                            if ((theRace.Sport == (int)Sports.DOG) && (Criteria.Dogs.LastRanking > 0))
                            {
                                numUnits = lastNumUnits;
                            }
                        }
                    }
                }

                // Weight the stake by number of units
                theBet.Stake = Math.Round(theBet.Stake * numUnits, 2, MidpointRounding.ToEven);

                // By this point Stake has been multiplied by numUnits and rounded, so a stake of
                // 5.71 with 2 units becomes 11.42. A count of 0 produces a zero stake, which
                // AdjustDutchStakes then rejects.
                if (Parameters.LogDebug)
                {
                    Utils.LogDebug(DebugLog, String.Format("Dutch Weight ({0:F2}): Stake adjusted to {1:F2}", numUnits, theBet.Stake));
                }
            }
        }

        private void WeightDutchStakes(int nRace, MonitoredRaces theRace, MIVEFEN.Data.DogBetCriteria theCriteria)
        {
        }

        // Attempts to promote a reserve
        private void PromoteReserve(int nIndex)
        {
            // Only the first reserve in the list is tried. The other reserves wait for later
            // calls.
            if ((Races[nIndex].Reserves != null) && (Races[nIndex].Reserves.Count > 0))
            {
                // This overload of GetRunnerIndex3ByID takes the race index and the reserve ID as
                // an int. A negative result means that runner is not in the race, and nothing
                // changes.
                int rIndex = GetRunnerIndex3ByID(nIndex, (int)Races[nIndex].Reserves[0]);

                if (rIndex >= 0)
                {
                    Races[nIndex].Runners[rIndex].Selected = true;
                    Races[nIndex].Runners[rIndex].Reserve = 0;		// Clear reserve indicator
                    // The selection is refreshed before BuildReserveList so the rebuilt reserve
                    // list reflects the newly selected runner with its reserve marker cleared.
                    UpdateSelectedRunners(nIndex, false);
                    BuildReserveList(nIndex);
                }
            }
            else
            {
                UpdateSelectedRunners(nIndex, false);
            }
        }

        /// <summary>
        /// Rebuilds the race's summary columns. Each display field becomes a newline-joined list
        /// with one line per shown bet, so line n of DisplayOdds, DisplayStakes, DisplayBetTypes
        /// and DisplaySelections all describe the same bet.
        /// </summary>
        private void RebuildSelections(int raceNo, MonitoredRaces theRace, bool displayUnmatched)
        {
            int nTotalLines = 0;
            theRace.DisplayStakes = string.Empty;
            theRace.DisplayOdds = string.Empty;
            theRace.DisplaySelections = string.Empty;
            theRace.DisplayProfits = string.Empty;
            theRace.DisplayNetProfits = string.Empty;
            theRace.DisplayBetTypes = string.Empty;

            // A null bet list leaves every display field empty, because they were all reset just
            // above.
            if (theRace.Bets != null)
            {
                for (int nBet = 0; nBet < theRace.Bets.Count; nBet++)
                {
                    // Check that this bet for this race even deserves a place on the bet summary list
                    if (theRace.Bets[nBet] != null)
                    {
                        // Matched and partially matched bets show the average matched odds and the
                        // matched stake, not the requested ones. Profit and net profit are only
                        // added for bets marked Completed.
                        if ((theRace.Bets[nBet].BetMatchedStatus == PelmeLin.TBEBetMatchedStatus.Matched)
                             || (theRace.Bets[nBet].BetMatchedStatus == PelmeLin.TBEBetMatchedStatus.PartiallyMatched))
                        {
                            nTotalLines++;

                            // nTotalLines counts only the bets actually shown. The first one sets
                            // each field without a leading newline, and later ones add "\n" plus
                            // their value. For example, odds 3.5 then 4.0 give "3.50\n4.00".
                            if (nTotalLines == 1)       // First one in the list
                            {
                                theRace.DisplayOdds = theRace.Bets[nBet].AvgOdds.ToString("F2");
                                theRace.DisplayStakes = theRace.Bets[nBet].MatchedStake.ToString("F2");
                                theRace.DisplayBetTypes = (theRace.Bets[nBet].BetType == 0) ? "B" : "L";    // "Back" : "Lay";
                                theRace.DisplaySelections = GetDisplayName(raceNo, theRace, theRace.Bets[nBet].DisplayName);

                                if (theRace.Bets[nBet].Completed)
                                {
                                    theRace.DisplayNetProfits = theRace.Bets[nBet].NetProfit.ToString("F2");
                                    theRace.DisplayProfits = theRace.Bets[nBet].Profit.ToString("F2");
                                }
                            }
                            else
                            {
                                theRace.DisplayOdds = theRace.DisplayOdds + "\n" + theRace.Bets[nBet].AvgOdds.ToString("F2");
                                theRace.DisplayStakes = theRace.DisplayStakes + "\n" + theRace.Bets[nBet].MatchedStake.ToString("F2");
                                theRace.DisplayBetTypes = theRace.DisplayBetTypes + "\n" + ((theRace.Bets[nBet].BetType == 0) ? "B" : "L");
                                theRace.DisplaySelections = theRace.DisplaySelections + "\n" + GetDisplayName(raceNo, theRace, theRace.Bets[nBet].DisplayName);

                                if (theRace.Bets[nBet].Completed)
                                {
                                    theRace.DisplayNetProfits += "\n" + theRace.Bets[nBet].NetProfit.ToString("N");
                                    theRace.DisplayProfits += "\n" + theRace.Bets[nBet].Profit.ToString("N");
                                }
                            }
                        }
                        // Unmatched
                        else if (displayUnmatched && (theRace.Bets[nBet].BetMatchedStatus == PelmeLin.TBEBetMatchedStatus.Unmatched))
                        {
                            // Unmatched bets are shown only when displayUnmatched is set, and they
                            // use the requested odds and stake because nothing has matched yet.
                            nTotalLines++;

                            if (nTotalLines == 1)       // First one in the list
                            {
                                // A BSP order has no fixed odds, so it shows "BSP" instead.
                                if (theRace.Bets[nBet].BSP)     // Order placed at the BSP
                                {
                                    theRace.DisplayOdds = "BSP";

                                    // A positive Liability shows the liability with an "L" suffix.
                                    // Otherwise it shows the stake, or "-" when the stake is under
                                    // 0.01.
                                    if (theRace.Bets[nBet].Liability > 0.0)      // Lay Bet
                                    {
                                        theRace.DisplayStakes = theRace.Bets[nBet].Liability.ToString("F2") + "L";
                                    }
                                    else
                                    {
                                        if (theRace.Bets[nBet].Stake < 0.01)
                                        {
                                            theRace.DisplayStakes = "-";
                                        }
                                        else
                                        {
                                            theRace.DisplayStakes = theRace.Bets[nBet].Stake.ToString("F2");
                                        }
                                    }
                                }
                                else
                                {
                                    theRace.DisplayOdds = theRace.Bets[nBet].Odds.ToString("F2");
                                    theRace.DisplayStakes = theRace.Bets[nBet].Stake.ToString("F2");     // Unmatched bets display original stake
                                }

                                theRace.DisplayBetTypes = (theRace.Bets[nBet].BetType == 0) ? "B" : "L";    // "Back" : "Lay";
                                theRace.DisplaySelections = GetDisplayName(raceNo, theRace, theRace.Bets[nBet].DisplayName);
                            }
                            else
                            {
                                if (theRace.Bets[nBet].BSP)     // Order placed at the BSP
                                {
                                    theRace.DisplayOdds = theRace.DisplayOdds + "\n" + "BSP";

                                    if (theRace.Bets[nBet].Liability > 0.0)      // Lay Bet
                                    {
                                        theRace.DisplayStakes = theRace.DisplayStakes + "\n" + theRace.Bets[nBet].Liability.ToString("F2") + "L";
                                    }
                                    else
                                    {
                                        if (theRace.Bets[nBet].Stake < 0.01)
                                        {
                                            theRace.DisplayStakes = theRace.DisplayStakes + "\n" + "-";
                                        }
                                        else
                                        {
                                            theRace.DisplayStakes = theRace.DisplayStakes + "\n" + theRace.Bets[nBet].Stake.ToString("F2");
                                        }
                                    }
                                }
                                else
                                {
                                    theRace.DisplayOdds = theRace.DisplayOdds + "\n" + theRace.Bets[nBet].Odds.ToString("F2");
                                    theRace.DisplayStakes = theRace.DisplayStakes + "\n" + theRace.Bets[nBet].Stake.ToString("F2");
                                }

                                theRace.DisplayBetTypes = theRace.DisplayBetTypes + "\n" + ((theRace.Bets[nBet].BetType == 0) ? "B" : "L");
                                theRace.DisplaySelections = theRace.DisplaySelections + "\n" + GetDisplayName(raceNo, theRace, theRace.Bets[nBet].DisplayName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dogs keep the name as given. Horses have their runner number added by AddRunnerNumber
        /// only when Criteria.DisplayHorseNumbers is set.
        /// </summary>
        private string GetDisplayName(int raceNo, MonitoredRaces theRace, string existingName)
        {
            if (theRace.Sport == (int)Sports.DOG)
            {
                return existingName;
            }
            else
            {
                if (Criteria.DisplayHorseNumbers)
                {
                    return AddRunnerNumber(raceNo, existingName);
                }
                else
                {
                    return existingName;
                }
            }
        }

        /// <summary>
        /// Refreshes the races view first and then the grid's data source, so the view shows
        /// current values from Races.
        /// </summary>
        public void RefreshRaceGrid()
        {
            gvRaces.RefreshData();
            grdRaces.RefreshDataSource();
        }

        /// <summary>
        /// Refreshes the runners view and grid in the same order as the race grid.
        /// </summary>
        public void RefreshRunnersGrid()
        {
            gvRunners.RefreshData();
            grdRunners.RefreshDataSource();
        }

        /// <summary>
        /// Shows the first race in the title label and runner grid. When Races is null or empty,
        /// the label and grid are left as they were.
        /// </summary>
        public void ReloadFirstRace()
        {
            if (Races != null && Races.Count > 0)
            {
                // For example, this produces "14:30 Venue (Description)" from DisplayStartTime in
                // 24-hour time, then Venue and Description.
                labRaceTitle.Text = String.Format("{0:HH:mm} {1} ({2})", Races[0].DisplayStartTime, Races[0].Venue, Races[0].Description);

                // The checkbox decides which runner property the name column is bound to. It is
                // set before the data source is assigned so the grid shows the right field
                // straight away.
                if (chkDisplayHorseNumber.Checked)
                {
                    gcRunnerName.FieldName = "DisplayName";
                }
                else
                {
                    gcRunnerName.FieldName = "Name";
                }

                // The grid is bound to the first race's Runners list itself, so later changes show
                // up through RefreshRunnersGrid.
                grdRunners.DataSource = Races[0].Runners;
                grdRunners.RefreshDataSource();
            }
        }
    }
}

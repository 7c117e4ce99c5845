/*
 * Keeps each loaded race's on-screen state in step with results and bets. UpdateRaceCommentary
 * picks a race's commentary from its bets, the race-level commentary in
 * GlobalModule.TodaysBetfairRaces, or a reason for not betting, and UpdateRaceLevelResultFlag
 * decides when a race stops waiting for its winner. UpdateRaceSettledBets matches each matched bet
 * to a settled exchange bet, fetching and appending any missing one through
 * GetClearedBetByReference and AppendSettledBet, then totals profit, net of commission, per race.
 * Races are addressed two ways: by race number into GlobalModule.TodaysBetfairRaces, and by index
 * into Races, which GetRaceIndexByRaceNo maps and returns negative when absent.
 */
using BetfairNGHorses;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data.OleDb;
using static TBEInterfaces.InternalsModule;
using MIVEFEN.Utils;
using MIVEFEN.Data;
using PelmeLin;
using MODE = SyveVo.BettingSystem.Mode;

namespace SyveVo
{
    public partial class BettingSystem
    {
        /// <summary>
        /// Rewrites stake and odds on the logged BetsPlaced row for one bet; the row is matched on
        /// strategy, bet reference, selection and today's date, so a bet logged under another date
        /// is not touched.
        /// </summary>
        private static void UpdateLoggedBet(int nRace, int nStrategyID, TBEBet theBet)
        {
            OleDbConnection conn = new OleDbConnection(GlobalModule.DBConnection);

            using (OleDbCommand comm = new OleDbCommand())
            {
                // The connection is opened before the try, so the finally block only has to close
                // a connection that actually opened.
                conn.Open();
                try
                {
                    // OleDb binds parameters by position, not by name, so the AddWithValue calls
                    // below must stay in the same order as the @ placeholders in this text.
                    comm.CommandText = "UPDATE BetsPlaced SET Stake=@stake, Odds=@odds WHERE StrategyID=@strategyID"
                        + " and BetReference=@betReference and SelectionID=@selectionID and BotDate=@botDate";

                    comm.CommandType = System.Data.CommandType.Text;
                    comm.Parameters.Clear();
                    comm.Parameters.AddWithValue("@stake", theBet.Size);
                    comm.Parameters.AddWithValue("@odds", theBet.Price);
                    comm.Parameters.AddWithValue("@strategyID", nStrategyID);
                    comm.Parameters.AddWithValue("@betReference", theBet.BetId);
                    comm.Parameters.AddWithValue("@selectionID", theBet.SelectionId);
                    // The date is compared as text, so it has to be formatted the same way as when
                    // the row was first written.
                    comm.Parameters.AddWithValue("@botDate", Convert.ToString(GlobalModule.todaysDate));
                    comm.Connection = conn;
                    comm.ExecuteNonQuery();   //update proven bet
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// Sets the grid commentary for one race; the branches run in priority order and a final
        /// step may still replace whatever they chose.
        /// </summary>
        public void UpdateRaceCommentary(int nRace)
        {
            int nIndex = GetRaceIndexByRaceNo(nRace);
            if (nIndex >= 0)
            {
                // A race the bot advanced or closed itself always shows the bot's own commentary.
                if (GlobalModule.TodaysBetfairRaces[nRace].AutoAdvanced || GlobalModule.TodaysBetfairRaces[nRace].AutoClosed )
                {
                    Races[nIndex].Commentary = GlobalModule.TodaysBetfairRaces[nRace].Commentary;
                }
                else if (!Races[nIndex].DeadHeat)
                {
                    // Commentary about a Dutch stake or an exceeded maximum is kept here, though
                    // the bot-commentary step at the end can still replace it.
                    if (Races[nIndex].Commentary.Contains("Dutch bet stake") || Races[nIndex].Commentary.Contains("exceeded max"))
                    {
                        //do not change
                    }
                    else if (Races[nIndex].AttemptedBets != null && Races[nIndex].AttemptedBets.Count > 0)
                    {
                        // At status 1 or below, updates are still arriving, so only the plain
                        // "Bets identified" text is set.
                        if (GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus > 1)   //apply commentary if in place updates enabled and the bet has either been placed (or attempted - still more updates happening in 1 status)
                        {
                            // A winner text containing "->Set" with a results source other than
                            // the settled market means no result arrived, so the race is written
                            // off.
                            if (GlobalModule.TodaysBetfairRaces[nRace].Winner.Contains("->Set") && !IsUsingSettledMarket(nRace))
                            {
                                Races[nIndex].Commentary = "Results not received. Race/bets disregarded";
                            }
                            else
                            {
                                int numMatched = GetNumMatchedBets(Races[nIndex].Bets);   //can't use GetNumActiveBets as the bet list has been updated (can't use previous count as settled bets will have disappeared from the list)
                                // Example: two attempted bets, both matched and one only partly,
                                // gives "Bets identified (some partially matched)"; one of two
                                // matched gives one of the "some not matched" texts.
                                if (numMatched >= Races[nIndex].AttemptedBets.Count)
                                {
                                    if (GetNumPartialMatches(nIndex) == 0)
                                        Races[nIndex].Commentary = "Bets identified (all matched)";
                                    else
                                        Races[nIndex].Commentary = "Bets identified (some partially matched)";
                                }
                                else if (numMatched == 0)
                                {
                                    Races[nIndex].Commentary = "Bets identified (none matched)";
                                }
                                else
                                {
                                    if (GetNumPartialMatches(nIndex) == 0)
                                        Races[nIndex].Commentary = "Bets identified (some not matched)";
                                    else
                                        Races[nIndex].Commentary = "Bets identified (some not matched/some partially matched)";
                                }
                                // The cancelled-bet note is appended to whichever
                                // matched/unmatched text was chosen above.
                                if (GetNumCancelledBets(nIndex) > 0)
                                    Races[nIndex].Commentary += " - stranded bets cancelled";
                            }
                        }
                        else
                            Races[nIndex].Commentary = "Bets identified";    //may well now be overwritten with matched/unmatched/partial match commentary
                    }
                    else
                    {
                        Races[nIndex].Commentary = GetReasonForNotBetting(nIndex);
                    }
                }
                else
                    return;

                // Runs after every non-dead-heat branch above, so a non-empty race-level
                // commentary wins whenever bets were attempted.
                if (GlobalModule.TodaysBetfairRaces[nRace].Commentary != string.Empty && Races[nIndex].AttemptedBets != null && Races[nIndex].AttemptedBets.Count > 0)
                {
                    //always use "bot" commentary when successfully bet
                    Races[nIndex].Commentary = GlobalModule.TodaysBetfairRaces[nRace].Commentary;
                }
            }
        }
        /// <summary>
        /// True when the chosen results source is the settled market: option 1 for horses and
        /// option 2 for greyhounds.
        /// </summary>
        private bool IsUsingSettledMarket(int nRace)
        {
            bool bUsingSettledMarket = false;
            int nHorseResultsSource = GetHorseResultsSource();
            int nDogResultsSource = GetDogResultsSource();
            if ((GlobalModule.TodaysBetfairRaces[nRace].Sport == HORSE_RACING &&  nHorseResultsSource == 1) || (GlobalModule.TodaysBetfairRaces[nRace].Sport == GREYHOUND_RACING && nDogResultsSource == 2))
                bUsingSettledMarket = true;
            return bUsingSettledMarket;
        }

        /// <summary>
        /// Returns the selected option of the live or test results-source group, chosen by the mode
        /// combo rather than by the mode actually running.
        /// </summary>
        private int GetHorseResultsSource()
        {
            //need to know live/test status to be 100% accurate on results source - but estimate based on UI tab
            if (cbMode.SelectedIndex == (int)MODE.LIVE)
                return rgHorseLiveResultsSource.SelectedIndex;
            else
                return rgHorseTestResultsSource.SelectedIndex;
        }
        private int GetDogResultsSource()
        {
            //need to know live/test status to be 100% accurate on results source - but estimate based on UI tab
            if (cbMode.SelectedIndex == (int)MODE.LIVE)
                return rgDogLiveResultsSource.SelectedIndex;
            else
                return rgDogTestResultsSource.SelectedIndex;
        }
        /// <summary>
        /// Counts bets flagged Cancelled in the race's bet list; UpdateRaceCommentary uses a
        /// non-zero count to add the stranded-bets note.
        /// </summary>
        private int GetNumCancelledBets(int nIndex)
        {
            int numCancelled = 0;
            for (int i = 0; i < Races[nIndex].Bets.Count; i++)
            {
                if (Races[nIndex].Bets[i].Cancelled)
                    numCancelled++;
            }
            return numCancelled;
        }
        /// <summary>
        /// Counts bets flagged PartialMatch; any non-zero count switches the commentary to a
        /// partially matched wording.
        /// </summary>
        private int GetNumPartialMatches(int nIndex)
        {
            int numPartialMatch = 0;
            for (int i = 0; i < Races[nIndex].Bets.Count; i++)
            {
                if (Races[nIndex].Bets[i].PartialMatch)
                    numPartialMatch++;
            }
            return numPartialMatch;
        }
        /// <summary>
        /// Counts bets that IsBetMatchedOrSettled accepts; a null list counts as zero.
        /// </summary>
        private int GetNumMatchedBets(List<RaceSelections> BetList)
        {
            int numMatched = 0;
            if (BetList != null)
            {
                for (int i = 0; i < BetList.Count; i++)
                {
                    if (IsBetMatchedOrSettled(BetList[i]))
                        numMatched++;
                }
            }
            return numMatched;
        }
        /// <summary>
        /// Builds the reason text shown when a race had no bets, or when the commentary needs one.
        /// </summary>
        private string GetReasonForNotBetting(int nIndex)
        {
            string retVal = string.Empty;
            int i;

            // A TimeClosed later than nullDate means a close time was recorded; closing before the
            // scheduled UTC start takes priority over every other reason.
            if (GlobalModule.TodaysBetfairRaces[Races[nIndex].RaceNo].TimeClosed > nullDate)
            {
                // if market was closed for a reason other than it was advertised to be in play below just it's scheduled start
                if (GlobalModule.TodaysBetfairRaces[Races[nIndex].RaceNo].TimeClosed.ToUniversalTime() < GlobalModule.TodaysBetfairRaces[Races[nIndex].RaceNo].UTCStartTime)
                    retVal = "Market was closed before the scheduled start";
            }
            if (retVal == string.Empty)
            {
                // Existing race commentary is returned unchanged; only an empty one is rebuilt
                // from the runners.
                if (Races[nIndex].Commentary == string.Empty)
                {
                    if (Races[nIndex].Runners != null && Races[nIndex].Runners.Count > 0)
                    {
                        // For custom-processed races, only custom-processed runners contribute,
                        // joined with newlines in runner order.
                        if (Races[nIndex].HasBeenCustomProcessed)    //i.e. ignore commentary for runners and use any custom race level commentary
                        {
                            for (i = 0; i < Races[nIndex].Runners.Count; i++)
                            {
                                if (Races[nIndex].Runners[i].HasBeenCustomProcessed)
                                {
                                    retVal = Utils.IsBlank(retVal) ? Races[nIndex].Runners[i].Commentary : $"{retVal}\n{Races[nIndex].Runners[i].Commentary}";  //concat runner comms
                                }
                            }
                        }
                        else
                        {
                            bool bfound = false;
                            i = 0;
                            int nBase = 0;
                            // Without extended commentary the loop stops at the first runner whose
                            // text passes the filter; with it, every passing text is joined by
                            // newlines.
                            while (!bfound && i < Races[nIndex].Runners.Count)
                            {
                                if (Races[nIndex].Runners[i].Commentary != null && Races[nIndex].Runners[i].Commentary != string.Empty && 
                                    !Races[nIndex].Runners[i].Commentary.Contains("Non-selected ranking value") && !Races[nIndex].Runners[i].Commentary.Contains("not selected") && !Races[nIndex].Runners[i].Commentary.Contains("Passed all"))   //use the first non-empty one that isn't about a null (always occurs for the favourite)
                                {
                                    if (!GlobalModule.ExtendedComms)
                                    {
                                        retVal = Races[nIndex].Runners[i].Commentary;
                                        bfound = true;  //quit outer loop
                                    }
                                    else
                                    {
                                        // A leading text containing "The number" is replaced by
                                        // the next passing runner text instead of having it
                                        // appended.
                                        if (retVal == string.Empty || retVal.Contains("The number"))
                                            retVal = Races[nIndex].Runners[i].Commentary;
                                        else
                                            retVal += '\n' + Races[nIndex].Runners[i].Commentary;
                                    }
                                    nBase++;
                                }
                                i++;
                            }
                            // When no runner text passed the filter, the fallback depends on
                            // whether any bets were attempted.
                            if (retVal == string.Empty)
                            {
                                if (Races[nIndex].AttemptedBets != null && Races[nIndex].AttemptedBets.Count > 0)
                                    retVal = "Bets identified";
                                else
                                    retVal = "Selections could not be processed (or the race contained no selections)";
                            }
                        }
                    }
                    else
                    {
                        // No runners at all is reported as the market having been suspended or
                        // closed before race data was read.
                        retVal = "No race information available (market already suspended/closed)";
                    }
                }
                else
                    retVal = Races[nIndex].Commentary;
            }

            return retVal;
        }

        /// <summary>
        /// Updates the AwaitingResult flag - this indicates we will be periodically making requests to BF to obtain the winner.
        /// </summary>
        /// <param name="nRace"></param>
        /// <param name="status">In-play status in cache: true if market believed in-play, false if not in-play.</param>
        public void UpdateRaceLevelResultFlag(int nRace, bool status, bool inPlay)   //can be set to TRUE even if not betting on this race (we won't request results in this case as there will be no blue selections)
        {
            int i = GetRaceIndexByRaceNo(nRace);
            try
            {
                // Removed markets and races already settled by TBE are left alone so their
                // AwaitingResult value survives.
                if (i >= 0 && Races[i].MarketStatus != TBEMarketStatus.TBEMARKET_REMOVED && Utils.IsBlank(Races[i].TimeMarketSettledByTBE))  //don't touch AwaitingResult collection...we may need it!
                {
                    // The awaited result type is refreshed on every call, before any decision to
                    // clear it.
                    Races[i].AwaitingResult = GetResultType(nRace);
                    Utils.LogDebug(DebugLog, $"{nRace}: Race.AwaitingResult set to {Races[i].AwaitingResult} in UpdateRaceLevelResultFlag");
                    if (Races[i].Sport == HORSE_RACING)
                    {
                        // With horse results source 0 the update runs whether or not the market is
                        // in play; other horse sources and all greyhound races only update when
                        // inPlay is false.
                        if (GetHorseResultsSource() == 0)
                        {
                            // A true status just raises AwaitingResultFlag; clearing it needs
                            // status false and every awaited result bit already checked.
                            if (!status)  //in-play status in cache: false if market currently believed not in-play 
                            {
                                if ((GlobalModule.TodaysBetfairRaces[nRace].CheckedResults & Races[i].AwaitingResult) == Races[i].AwaitingResult)
                                {
                                    // While one bet market is being awaited globally, only that
                                    // market may clear its flag, and doing so releases the global
                                    // wait and its market id.
                                    if (Parameters.AwaitingResult)
                                    {
                                        if (IsCurrentBettingMarket(nRace, Parameters.ActiveBetMarket))
                                        {
                                            Races[i].AwaitingResultFlag = status;
                                            Races[i].AwaitingResult = 0;
                                            Parameters.AwaitingResult = false;
                                            Parameters.ActiveBetMarket = string.Empty;
                                        }
                                    }
                                    else
                                    {
                                        // With no global wait active, any race whose results are
                                        // all checked clears its flag and awaited type.
                                        Races[i].AwaitingResultFlag = status;
                                        Races[i].AwaitingResult = 0;
                                    }
                                }
                            }
                            else
                                Races[i].AwaitingResultFlag = status;
                        }
                        else if (!inPlay)
                        {
                            if (!status)  //in-play status in cache: false if market currently believed not in-play 
                            {
                                if ((GlobalModule.TodaysBetfairRaces[nRace].CheckedResults & Races[i].AwaitingResult) == Races[i].AwaitingResult)
                                {
                                    if (Parameters.AwaitingResult)
                                    {
                                        if (IsCurrentBettingMarket(nRace, Parameters.ActiveBetMarket))
                                        {
                                            Races[i].AwaitingResultFlag = status;
                                            Races[i].AwaitingResult = 0;
                                            Parameters.AwaitingResult = false;
                                            Parameters.ActiveBetMarket = string.Empty;
                                        }
                                    }
                                    else
                                    {
                                        Races[i].AwaitingResultFlag = status;
                                        Races[i].AwaitingResult = 0;
                                    }
                                }
                            }
                            else
                                Races[i].AwaitingResultFlag = status;
                        }
                    }
                    else if (!inPlay)  //Greyhounds don't pay out on non-runners, so no need to hold off until market closed
                    {
                        // Greyhound races follow the same clearing rules as horse races.
                        if (!status)  //in-play status in cache: false if market currently believed not in-play 
                        {
                            if ((GlobalModule.TodaysBetfairRaces[nRace].CheckedResults & Races[i].AwaitingResult) == Races[i].AwaitingResult)
                            {
                                if (Parameters.AwaitingResult)
                                {
                                    if (IsCurrentBettingMarket(nRace, Parameters.ActiveBetMarket))
                                    {
                                        Races[i].AwaitingResultFlag = status;
                                        Races[i].AwaitingResult = 0;
                                        Parameters.AwaitingResult = false;
                                        Parameters.ActiveBetMarket = string.Empty;
                                    }
                                }
                                else
                                {
                                    Races[i].AwaitingResultFlag = status;
                                    Races[i].AwaitingResult = 0;
                                }
                            }
                        }
                        else
                            Races[i].AwaitingResultFlag = status;
                    }
                }
            } catch (Exception Ex)
            {
                // Errors are logged and swallowed, so a failed update leaves the race's flags as
                // they were before the failing step.
                Utils.LogException($"Error in {nameof(UpdateRaceLevelResultFlag)}", Ex);
            }
        }

        /// <summary>
        /// Add bet to race settled bets array
        /// </summary>
        /// <param name="nRaceNo"></param>
        /// <param name="bet"></param>
        private void AppendSettledBet(int nRaceNo, TBEBet bet)
        {
            if (GlobalModule.TodaysBetfairRaces[nRaceNo].SettledBets == null)
            {
                // A null array is replaced by a one-element array rather than copied.
                GlobalModule.TodaysBetfairRaces[nRaceNo].SettledBets = new TBEBet[1];
                GlobalModule.TodaysBetfairRaces[nRaceNo].SettledBets[0] = bet;
            }
            else
            {
                int nOldSize = GlobalModule.TodaysBetfairRaces[nRaceNo].SettledBets.Length;
                TBEBet[] newSettledBets = new TBEBet[nOldSize + 1];
                for (int i = 0; i < nOldSize; i++)
                {
                    newSettledBets[i] = GlobalModule.TodaysBetfairRaces[nRaceNo].SettledBets[i];
                }
                newSettledBets[nOldSize] = bet;
                // The array is swapped only after the copy is filled, so readers see either the
                // old or the complete new array.
                GlobalModule.TodaysBetfairRaces[nRaceNo].SettledBets = newSettledBets;
            }
        }
        /// <summary>
        /// Settles every bet in one race and returns its net market profit; the out values give the
        /// count of matched or settled bets, live and test profit net of commission, released
        /// exposure and total matched stake.
        /// </summary>
        private double UpdateRaceSettledBets(MIVEFEN.Data.MonitoredRaces theRace, int nRaceNo, int strategyID, int nBetType, bool bAdjustCommission, out int betCount, out double dLiveProfit, out double dTestProfit, 
            out double dExposure, out double dAUSExposure, out double dTotalStaked)  //only called if race was settled by bf
        {
            double rPL = 0, rNetPL = 0, rTotalPL = 0, rCommission = 0;
            dLiveProfit = 0.00;
            dTestProfit = 0.00;
            dAUSExposure = 0.00;
            dExposure = 0.00;
            dTotalStaked = 0.00;
            bool bTestMode = false;
            betCount = 0;

            if (theRace.Bets != null && theRace.Bets.Count > 0)
            {
                for (int i = 0; i < theRace.Bets.Count; i++)
                {
                    // Only matched or settled bets are counted and priced; all others fall to the
                    // zero-profit branch below.
                    if (IsBetMatchedOrSettled(theRace.Bets[i]))
                    {
                        betCount++;
                        // A negative index means the bet is not yet in the race's settled bets, so
                        // it is fetched from the exchange cleared bets, appended, and looked up
                        // again.
                        int nElement = Utils.GetSettledBetIndex(nRaceNo, theRace.Bets[i].BetReference);
                        if (nElement < 0)
                        {
                            // Possible that the bet has roll for roll and pushed the longest existing bet out of memory cache - if so we need to find it next (only want to)
                            // check back 1 period.
                            TBEBet clearedBet = GetClearedBetByReference(nRaceNo, theRace.Bets[i].BetReference, DateTime.Now.Date.AddDays(-1));
                            if (clearedBet != null)
                                this.AppendSettledBet(nRaceNo, clearedBet);

                            nElement = Utils.GetSettledBetIndex(nRaceNo, theRace.Bets[i].BetReference);
                        }

                        // A bet still missing after the fetch is closed with zero profit instead
                        // of being left open.
                        if (nElement >= 0)
                        {
                            rPL = GetSettledBetPL(nRaceNo, theRace.Bets[i].BetReference);

                            //just count numbers of wins and losses, but dead heats considered losses
                            if (rPL >= 0.005)
                            {
                                GlobalModule.winningBets++; GlobalModule.totalBets++;
                                //use separate commission rate - this win may be either ANZ or UK
                                double rCommRate = Utils.GetCommissionRate(nRaceNo);
                                // Example: a profit of 10.00 at a commission rate of 0.05 gives a
                                // net of 9.50; losses keep their full amount.
                                rNetPL = Math.Round(rPL * (1 - rCommRate), 2, MidpointRounding.AwayFromZero);
                            }
                            else if (rPL <= -0.005)
                            {
                                GlobalModule.losingBets++; GlobalModule.totalBets++;
                                rNetPL = rPL;
                            }
                            else
                                rNetPL = rPL;
                            rTotalPL += rPL;

                            // Exposure is added to the total before being zeroed further down, so
                            // the exposure outputs report what this settlement releases.
                            dTotalStaked += theRace.Bets[i].MatchedStake;   //MatchedStake is potentially reduced for partial matches, but Stake can't be relied on as may have been increased if the first part didn't match and we re-ran the bet
                            if (bTestMode)
                                dAUSExposure += theRace.Bets[i].Exposure;
                            else
                                dExposure += theRace.Bets[i].Exposure;

                            // Live and test profits are split by each bet's own TestMode flag,
                            // before any commission.
                            if (theRace.Bets[i].TestMode)
                                dTestProfit += rPL;
                            else
                                dLiveProfit += rPL;

                            theRace.Bets[i].Profit = rPL;
                            theRace.Bets[i].NetProfit = rNetPL;
                            theRace.Bets[i].Discount = Utils.GetDiscount(nRaceNo);
                            theRace.Bets[i].Exposure = 0.00;
                            theRace.Bets[i].Completed = true;
                        }
                        else
                        {
                            if (bTestMode)
                                dAUSExposure += theRace.Bets[i].Exposure;
                            else
                                dExposure += theRace.Bets[i].Exposure;
                            theRace.Bets[i].Profit = 0.00;
                            theRace.Bets[i].NetProfit = 0.00;
                            theRace.Bets[i].Discount = Utils.GetDiscount(nRaceNo);
                            theRace.Bets[i].Exposure = 0.00;
                            theRace.Bets[i].Completed = true;
                        }
                    }
                    else
                    {
                        if (bTestMode)
                            dAUSExposure += theRace.Bets[i].Exposure;
                        else
                            dExposure += theRace.Bets[i].Exposure;
                        theRace.Bets[i].Profit = 0.00;
                        theRace.Bets[i].NetProfit = 0.00;
                        theRace.Bets[i].Discount = Utils.GetDiscount(nRaceNo);
                        theRace.Bets[i].Exposure = 0.00;
                        theRace.Bets[i].Completed = true;
                    }
                }
                if (rTotalPL >= 0.005)   //commission is only subtracted on net wins (turnover taxes)
                {
                    //use separate commission rate - this win may be either ANZ or UK
                    double rCommRate = Utils.GetCommissionRate(nRaceNo);
                    // Commission comes off the race total, not each bet: bets of +10.00 and -4.00
                    // total 6.00, giving 5.70 at 0.05, whereas the per-bet nets would sum to 5.50.
                    rCommission = Math.Round(rTotalPL * (1 - rCommRate), 2, MidpointRounding.AwayFromZero);
                }
                else
                    rCommission = rTotalPL;

                // The race keeps both gross and net totals; the net value is also this method's
                // return value.
                theRace.MarketPL = rTotalPL;
                theRace.NetMarketPL = rCommission;

                //rough cut for live/australia modes
                if (dLiveProfit >= 0.005)
                {
                    //use separate commission rate - this win may be either ANZ or UK
                    double rCommRate = Utils.GetCommissionRate(nRaceNo);
                    // Live and test totals are only reduced when positive, using the same rounding
                    // as the race total.
                    dLiveProfit = Math.Round(dLiveProfit * (1 - rCommRate), 2, MidpointRounding.AwayFromZero);
                }
                if (dTestProfit >= 0.005)
                {
                    //use separate commission rate - this win may be either ANZ or UK
                    double rCommRate = Utils.GetCommissionRate(nRaceNo);
                    dTestProfit = Math.Round(dTestProfit * (1 - rCommRate), 2, MidpointRounding.AwayFromZero);
                }

                //update bets with race P/L
                for (int i = 0; i < theRace.Bets.Count; i++)
                {
                    theRace.Bets[i].MarketProfit = rTotalPL;
                    theRace.Bets[i].NetMarketProfit = rCommission;
                    UpdateBetResult(strategyID, 0, i, theRace, theRace.Bets[i].BetMatchedStatus);
                }
                // Display columns hold the totals as two-decimal text.
                theRace.DisplayNetMarketPL = rCommission.ToString("F2");
                theRace.DisplayMarketPL = rTotalPL.ToString("F2");
                RebuildSelections(nRaceNo, theRace, false);
            }
            // The grid refresh also runs for races with no bets, and then the return value is 0.
            grdRaces.RefreshDataSource();
            return rCommission;
        }

        /// <summary>
        /// Retrieve settled P/L and Commission from bf
        /// </summary>
        /// <param name="nRace"></param>
        /// <param name="betReference"></param>
        private TBEBet GetClearedBetByReference(int nRace, string betReference, DateTime lastRefresh)
        {
            TBEBet matchedBet = null;
            if (string.IsNullOrEmpty(betReference))
                return null;

            HashSet<string> betRefs = new HashSet<string>();
            betRefs.Add(betReference);
            // The search start is never earlier than midnight yesterday; example: a lastRefresh
            // two days back is raised to midnight yesterday.
            DateTime betRefFrom = lastRefresh;
            if (betRefFrom < DateTime.Now.Date.AddDays(-1))
                betRefFrom = DateTime.Now.Date.AddDays(-1);
            // A single-item reference set limits the query to this bet on the race's exchange.
            List<TBEBet> currentOrders = GlobalModule.TheAPI.ListClearedBetsByRef(GlobalModule.TodaysBetfairRaces[nRace].ExchangeID, betRefs, betRefFrom);

            if (currentOrders != null && currentOrders.Count > 0)
            {
                matchedBet = currentOrders[0];
            }            
            return matchedBet;
        }
    }
}

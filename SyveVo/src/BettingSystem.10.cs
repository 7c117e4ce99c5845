/*
 * Decides, race by race, whether the betting tab may process a greyhound or horse market, and
 * supplies the stake, result and status helpers that process uses. CheckDogSelections and
 * CheckHorseSelections each run a long chain of early-return tests against the shared
 * GlobalModule.TodaysBetfairRaces entry and the tab's own Races entry. The tests cover tab and
 * market state, timing windows, skip and limit counters, and live data. Each failing test writes a
 * Commentary or SubReason, reports it through LogChangedCommentary and returns; only a race that
 * passes every test reaches ProcessDogs or ProcessHorses. Parameters and Criteria hold the state
 * shared across calls, including stakes, skip lists, limits and the recovery flag. GetStatusCode
 * and GetLPCode translate between live race status text and the integer codes that the trigger
 * comparisons use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using BitFactory.Logging;
using HtmlAgilityPack;
using System.Web;
using MIVEFEN.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using MIVEFEN.Utils;
using PelmeLin;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;

namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Moves a D'Alembert sequence index after a settled result and sets the stake to the
        /// default stake times (index + 1). Back bets step up on a loss and down on a win; lay bets
        /// step the other way. Only an upward step can pass the sequence length, and when it does
        /// the stake goes back to the default and the index to 0. For example, a back default of
        /// 2.00 with the index stepped to 3 gives a Stake of 8.00. With a SeqLength of 3 the same
        /// step resets to 2.00 and index 0.
        /// </summary>
        private void CalculateDalembertStake(double profit)
        {
            // profit here has to be in backer's terms
            ResetRecoveryCounts();

            // Results between -0.005 and +0.005 count as neither win nor loss, so a P/L that
            // rounds to 0.00 leaves the stake and index untouched. ResetRecoveryCounts has still
            // run above.
            if (profit <= -.005)
            {
                // BetType 0 uses the Back_ D'Alembert fields; every other BetType value uses the
                // Lay_ fields.
                if (Parameters.BetType == 0)
                {
                    Parameters.Back_Dalembert_SeqIndex = GetDalembertSeqIndex(Parameters.Back_Dalembert_SeqIndex, +1);
                    // The index has already been stepped, so reaching SeqLength means the loss run
                    // has gone past the last step. With a SeqLength of 5, the step to index 5
                    // triggers the reset.
                    if (Parameters.Back_Dalembert_SeqIndex >= Parameters.Back_Dalembert_SeqLength)
                    {
                        // reset to beginning of sequence
                        Parameters.Stake = Parameters.Back_Dalembert_DefaultStake;
                        // Stake, AdjStake and DisplayStake are kept in step; DisplayStake is the
                        // two-decimal text form of AdjStake.
                        Parameters.AdjStake = Parameters.Back_Dalembert_DefaultStake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                        Parameters.Back_Dalembert_SeqIndex = 0;
                    }
                    else
                    {
                        // The stake grows linearly with the index: index 0 gives the default
                        // stake, and index 4 gives five times the default.
                        Parameters.Stake = Parameters.Back_Dalembert_DefaultStake * (Parameters.Back_Dalembert_SeqIndex + 1);
                        Parameters.AdjStake = Parameters.Stake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    }
                }
                else
                {
                    // layer betting so make sure layer specific dalembert variables are used
                    Parameters.Lay_Dalembert_SeqIndex = GetDalembertSeqIndex(Parameters.Lay_Dalembert_SeqIndex, -1);
                    // For lay bets a loss steps the index down, so no SeqLength wrap test is
                    // needed on this side.
                    Parameters.Stake = Parameters.Lay_Dalembert_DefaultStake * (Parameters.Lay_Dalembert_SeqIndex + 1);
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                }
            }
            else if (profit >= .005)
            {
                if (Parameters.BetType == 0)
                {
                    // A back win steps the index down, mirroring the lay loss branch above.
                    Parameters.Back_Dalembert_SeqIndex = GetDalembertSeqIndex(Parameters.Back_Dalembert_SeqIndex, -1);
                    Parameters.Stake = Parameters.Back_Dalembert_DefaultStake * (Parameters.Back_Dalembert_SeqIndex + 1);
                    Parameters.AdjStake = Parameters.Stake;
                    Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                }
                else
                {
                    // layer betting so make sure layer specific dalembert variables are used
                    Parameters.Lay_Dalembert_SeqIndex = GetDalembertSeqIndex(Parameters.Lay_Dalembert_SeqIndex, +1);
                    // A lay win steps the index up, so this is where the lay sequence can pass its
                    // length and start again from the default stake.
                    if (Parameters.Lay_Dalembert_SeqIndex >= Parameters.Lay_Dalembert_SeqLength)
                    {
                        // reset to beginning of sequence
                        Parameters.Stake = Parameters.Lay_Dalembert_DefaultStake;
                        Parameters.AdjStake = Parameters.Lay_Dalembert_DefaultStake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                        Parameters.Lay_Dalembert_SeqIndex = 0;
                    }
                    else
                    {
                        Parameters.Stake = Parameters.Lay_Dalembert_DefaultStake * (Parameters.Lay_Dalembert_SeqIndex + 1);
                        Parameters.AdjStake = Parameters.Stake;
                        Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
                    }
                }
            }
        }

        /// <summary>
        /// Looks up one settled bet on a race by its reference. It gets the list position from
        /// Utils.GetSettledBetIndex and reads that entry's ProfitLoss.
        /// </summary>
        private double GetSettledBetPL(int nRace, string betReference)
        {
            // retrieves the profit/loss for the specified bet
            // if bet is not available return zero
            double retVal = 0.0;

            // A race whose SettledBets list has not been filled yet yields 0.0 before any index
            // lookup is attempted.
            if (GlobalModule.TodaysBetfairRaces[nRace].SettledBets == null)
            {
                return retVal;
            }

            // The returned position is used directly as the index into this race's SettledBets
            // list.
            int retIndex = Utils.GetSettledBetIndex(nRace, betReference);
            retVal = GlobalModule.TodaysBetfairRaces[nRace].SettledBets[retIndex].ProfitLoss;

            // The debug line carries the global race number, the P/L to two decimals and the bet
            // reference.
            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, string.Format("{0}: GetSettledBetPL returned PL of {1:F2} for reference {2}", nRace, retVal, betReference));
            }
            
            return retVal;
        }

        /// <summary>
        /// Copies the mode combo's selected index into Parameters.Mode and colours the combo to
        /// match. Index 0 turns it gold and index 1 green; any other index is still stored but
        /// changes no colour and logs nothing.
        /// </summary>
        private void ChangeMode()
        {
            Parameters.Mode = cbMode.SelectedIndex;

            switch (cbMode.SelectedIndex)
            {
                case 0:     // Test
                    cbMode.BackColor = Color.Gold;
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, "Mode set to TEST");
                    }
                    break;
                case 1:     // Live
                    cbMode.BackColor = Color.ForestGreen;
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, "Mode set to LIVE");
                    }
                    break;
            }
        }

        /// <summary>
        /// Reports whether a selection name matches the race's recorded winner or winners. An empty
        /// Winner string returns false at once, and so does any MarketType other than 1 or 2.
        /// </summary>
        public bool IsWinner(int nRace, string sSelection)
        {
            bool isWinner = false;

            if (GlobalModule.TodaysBetfairRaces[nRace].Winner == string.Empty)
            {
                // race has no winner set at this point so not a winner !
                return isWinner;
            }

            int marketType = GlobalModule.TodaysBetfairRaces[nRace].MarketType;
            switch (marketType)
            {
                case 1:
                    // Both sides pass through the same chain (StripNumber, then RemoveBrackets,
                    // then GetShortName) before an exact string comparison, so the forms must
                    // normalise identically to match.
                    if (Utils.GetShortName(Utils.RemoveBrackets(Utils.StripNumber(GlobalModule.TodaysBetfairRaces[nRace].Winner))) ==
                        Utils.GetShortName(Utils.RemoveBrackets(Utils.StripNumber(sSelection))))
                    {
                        isWinner = true;
                    }
                    break;
                case 2:

                    // For MarketType 2 the Winner field holds several names separated by newlines,
                    // one per line, and the selection may match any of them.
                    string[] s_winnerlist = GlobalModule.TodaysBetfairRaces[nRace].Winner.Split('\n');

                    bool matchFound = false;
                    // The loop stops at the first match. Entries are normalised in place in this
                    // local array only, so the stored Winner text is not changed.
                    for (int i = 0; ((!matchFound) && (i < s_winnerlist.Length)); i++)
                    {
                        // only dogs have greyhound numbers
                        s_winnerlist[i] = Utils.GetShortName(Utils.RemoveBrackets(Utils.StripNumber(s_winnerlist[i])));
                        if (s_winnerlist[i] == Utils.GetShortName(Utils.RemoveBrackets(Utils.StripNumber(sSelection))))
                        {
                            matchFound = true;
                        }
                    }
                    if (matchFound) { isWinner = true; }
                    break;
            }
            return isWinner;
        }

        /// <summary>
        /// Writes to the debug log only when Parameters.LogDebug is on; LogChangedCommentary
        /// reports its changes through this wrapper.
        /// </summary>
        private void LogDebug(string message)
        {
            if (Parameters.LogDebug)
            {
                Utils.LogDebug(DebugLog, message);
            }
        }

        #region GREYHOUND Selection Checks
        /// <summary>
        /// Runs the gate chain for one greyhound race, identified by its global race number nRace.
        /// Every early exit leaves a message in Commentary or SubReason. The order of the tests
        /// matters: "Bets identified" is written before the later tests, and most of those tests
        /// keep it by checking Contains("Bets identified"). Only a race that passes everything goes
        /// to ProcessDogs. Any exception from ProcessDogs, UpdateRaceCommentary or the grid refresh
        /// is logged and not rethrown.
        /// </summary>
        public void CheckDogSelections(int nRace, int nPlaceRace,
            TimeSpan timeSinceStart,
            TBEMarketStatus raceStatus, int raceInPlay)
        {
            // Criteria.Sport is a bit mask. Dogs need bit value 2 and horses need bit value 1, so
            // Sport 3 enables both and Sport 1 returns here.
            if ((this.Criteria.Sport & 2) != 2)
            {
                return;
            }

            // Every bit of the race's MarketType must also be set in the dogs' MarketTypes mask.
            // MarketTypes 3 accepts types 1 and 2; MarketTypes 1 rejects type 2.
            if ((this.Criteria.Dogs.MarketTypes & GlobalModule.TodaysBetfairRaces[nRace].MarketType)
                != GlobalModule.TodaysBetfairRaces[nRace].MarketType)
            {
                return;
            }

            // Converts the global race number into this tab's Races index; a negative result means
            // the tab does not monitor the race.
            int raceIndex = GetRaceIndexByRaceNo(nRace);
            if (raceIndex < 0) { return; }

            // The previous texts are saved before any test runs, so LogChangedCommentary reports
            // only changes made during this call.
            Races[raceIndex].LastCommentary = Races[raceIndex].Commentary;
            Races[raceIndex].LastSubReason = Races[raceIndex].SubReason;

            // For auto-advanced or auto-closed races the global commentary is copied across and no
            // further tests run.
            if ((GlobalModule.TodaysBetfairRaces[nRace].AutoAdvanced) ||
                (GlobalModule.TodaysBetfairRaces[nRace].AutoClosed))
            {
                Races[raceIndex].Commentary = GlobalModule.TodaysBetfairRaces[nRace].Commentary;
                LogChangedCommentary(nRace, raceIndex);
                return;
            }

            // Each-way markets are never processed here. They only show whether bets exist,
            // otherwise the commentary is cleared.
            if (IsEWMarket(nRace))
            {
                // test for m/c bets
                if (((Races[raceIndex].Bets != null) && (Races[raceIndex].Bets.Count > 0)))
                {
                    Races[raceIndex].Commentary = "Bets identified";
                    LogChangedCommentary(nRace, raceIndex);
                }
                else
                {
                    // event has already happened
                    Races[raceIndex].Commentary = string.Empty;
                    LogChangedCommentary(nRace, raceIndex);
                }
                return;
            }

            // While a back or lay placement is under way, PlacingBackBets or PlacingLayBets holds
            // a market ID and every race returns here. Only the race with that MarketID gets
            // "Still processing bets", and only if it does not already say "Bets identified".
            if ((Parameters.PlacingBackBets != string.Empty) || (Parameters.PlacingLayBets != string.Empty))
            {
                // processing bets
                if ((Parameters.PlacingBackBets == Races[raceIndex].MarketID) ||
                    (Parameters.PlacingLayBets == Races[raceIndex].MarketID))
                {
                    if (Races[raceIndex].Commentary != "Bets identified")
                    {
                        Races[raceIndex].Commentary = "Still processing bets";
                    }
                    LogChangedCommentary(nRace, raceIndex);
                }
                return;
            }

            // This is set before the later tests so that their Contains("Bets identified") guards
            // keep this message instead of overwriting it.
            if (((Races[raceIndex].Bets != null) && (Races[raceIndex].Bets.Count > 0)))
            {
                Races[raceIndex].Commentary = "Bets identified";
                LogChangedCommentary(nRace, raceIndex);
            }

            // The tab counts as active at combo index 0 or when the text is "ACTIVE". Otherwise
            // the race always returns, but the message is written only for an open market with no
            // in-play delay.
            if (this.cbStatus.SelectedIndex != 0 && cbStatus.Text != "ACTIVE")
            {
                // result not yet recorded
                if (!(Races[raceIndex].Commentary.Contains("Bets identified"))
                    && (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus == TBEMarketStatus.OPEN)
                    && (GlobalModule.TodaysBetfairRaces[nRace].InPlayDelay == 0))
                {
                    Races[raceIndex].Commentary = string.Format("Betting tab not active. Status: {0}", GetTabStatus(this.cbStatus.SelectedIndex));
                    LogChangedCommentary(nRace, raceIndex);
                }
                return;
            }

            // When the market is not open, a message is written only if Commentary is still empty,
            // so any earlier reason stays visible.
            if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.OPEN)
            {
                if (!(Races[raceIndex].Commentary.Contains("Bets identified")) && Races[raceIndex].Commentary == string.Empty)
                {
                    Races[raceIndex].Commentary = string.Format("Market not active. Status: {0}",
                        GetMarketStatusString(GlobalModule.TodaysBetfairRaces[nRace].MarketStatus));
                }
                LogChangedCommentary(nRace, raceIndex);
                return;
            }

            // A race with Included false stops here, even if it already has bets.
            if (!Races[raceIndex].Included)
            {
                // race not included in processing for some reason - although it may have bets !
                if (!(Races[raceIndex].Commentary.Contains("Bets identified")) && Races[raceIndex].Commentary == string.Empty)
                {
                    Races[raceIndex].Commentary = "Market not selected for processing";
                }
                LogChangedCommentary(nRace, raceIndex);
                return;
            }

            // Unlike most of the later tests, this one overwrites any commentary except "Bets
            // identified", not just an empty one.
            if (Races[raceIndex].CantGetResult)
            {
                // race has just finished and we cant get the result for some reason !
                if (!(Races[raceIndex].Commentary.Contains("Bets identified")))
                {
                    Races[raceIndex].Commentary = "Result cannot be determined using current results mode - race ignored";
                }
                LogChangedCommentary(nRace, raceIndex);
                return;
            }

            // A pending result is reported in SubReason, leaving Commentary as it was.
            if (Races[raceIndex].AwaitingResult != 0)
            {
                // race has just finished and we are waiting for the result to be determined
                if (!(Races[raceIndex].Commentary.Contains("Bets identified")))
                {
                    Races[raceIndex].SubReason = "Awaiting result for this race";
                }
                LogChangedCommentary(nRace, raceIndex);
                return;
            }

            // A race is processed only while _NumMeetings is at least Criteria.MinMeetings. For
            // example, 2 meetings against a minimum of 3 stops the race.
            if (_NumMeetings < Criteria.MinMeetings)
            {
                if (!(Races[raceIndex].Commentary.Contains("Bets identified")))
                {
                    Races[raceIndex].Commentary = string.Format("Too few meetings ({0})", _NumMeetings);
                }
                LogChangedCommentary(nRace, raceIndex);
                return;
            }

            // Pre-off window for races that may not be bet in play. The bet time is the start time
            // minus TimeToBet, and the window closes SkipPreOffTime seconds after that. With a
            // start at 14:00:00, TimeToBet 60 and SkipPreOffTime 30, the window runs to 13:59:30
            // UTC; after that, the race reports that no bet was found.
            if ((!Criteria.Dogs.AllowInPlayBets) && (raceInPlay == 0) && (Criteria.SkipPreOffTime > 0))
            {
                // must be before market start
                DateTime nBetTime = GlobalModule.TodaysBetfairRaces[nRace].UTCStartTime.AddSeconds(-Criteria.Dogs.TimeToBet);
                DateTime nStopTime = nBetTime.AddSeconds(Criteria.SkipPreOffTime);

                if (DateTime.UtcNow > nStopTime)
                {
                    if (!(Races[raceIndex].Commentary.Contains("Bets identified")) && Races[raceIndex].Commentary == string.Empty)
                    {
                        Races[raceIndex].Commentary = "No bet found within specified bet window";
                    }
                    LogChangedCommentary(nRace, raceIndex);
                    return;
                }
            }

            // In-play window, measured from TimeWentInPlay. A race passes only once it has been in
            // play for at least SkipInPlayBeforeTime and for no more than SkipInPlayTime, counting
            // each limit only if it is above 0. With 5 and 60, a race 10 seconds into play
            // continues.
            if (Criteria.Dogs.AllowInPlayBets && (raceInPlay != 0))
            {
                // race already in play
                TimeSpan inPlaySpan = DateTime.UtcNow.Subtract(GlobalModule.TodaysBetfairRaces[nRace].TimeWentInPlay);

                if ((Criteria.SkipInPlayBeforeTime > 0) && (inPlaySpan.TotalSeconds < Criteria.SkipInPlayBeforeTime))
                {
                    // not been in play for long enough
                    if (!(Races[raceIndex].Commentary.Contains("Bets identified")) && Races[raceIndex].Commentary == string.Empty)
                    {
                        Races[raceIndex].Commentary = "InPlay race waiting for specfied bet time";
                    }
                    LogChangedCommentary(nRace, raceIndex);
                    return;
                }

                if ((Criteria.SkipInPlayTime > 0) && (inPlaySpan.TotalSeconds > Criteria.SkipInPlayTime))
                {
                    // has been in play for too long
                    if (!(Races[raceIndex].Commentary.Contains("Bets identified")) && Races[raceIndex].Commentary == string.Empty)
                    {
                        Races[raceIndex].Commentary = "InPlay race skipped - went InPlay too long ago";
                    }
                    LogChangedCommentary(nRace, raceIndex);
                    return;
                }

                // A negative TimeToBet means seconds after going in play. For example, -20 holds
                // the race until inPlaySpan reaches 20 seconds.
                if (Criteria.Dogs.TimeToBet < 0) // +ve values are only for pre-race bets
                {
                    if (inPlaySpan.TotalSeconds < -1 * Criteria.Dogs.TimeToBet)
                    {
                        // not been in play for long enough
                        if (!(Races[raceIndex].Commentary.Contains("Bets identified")) && Races[raceIndex].Commentary == string.Empty)
                        {
                            Races[raceIndex].Commentary = "InPlay race - bet time not reached yet";
                        }
                        LogChangedCommentary(nRace, raceIndex);
                        return;
                    }
                }
            }

            // Skip mode. Each race still to be processed is counted once, by MarketID, through
            // SkipList, and it returns while SkipCount is at most SkipLimit. With SkipLimit 2, the
            // first two new races show "1 of 2" and "2 of 2". The third makes SkipCount 3, which
            // clears the skip state and lets that third race go on through the checks.
            if (Parameters.Skipping)
            {
                // Check to see if race has already been skipped
                if (IsRaceStillToBeProcessed(nRace, raceIndex))
                {
                    if ((Parameters.SkipList != null) && (!Parameters.SkipList.Contains(Races[raceIndex].MarketID)))
                    {
                        // scenario-based races removed from skip list - count every time a race is skipped
                        Parameters.SkipCount++;
                        Races[raceIndex].Skipped = true;
                        Parameters.SkipList.Add(Races[raceIndex].MarketID);
                    }

                    // If SkipList is null nothing is counted, so SkipCount stays at 0 and the race
                    // returns with no message.
                    if (Parameters.SkipCount <= Parameters.SkipLimit)
                    {
                        if (Parameters.SkipCount > 0)
                        {
                            Races[raceIndex].Commentary = string.Format("Race skipped. {0} of {1} races skipped", Parameters.SkipCount, Parameters.SkipLimit);
                            LogChangedCommentary(nRace, raceIndex);
                        }
                        return;
                    }
                    // skip limit reached so reset
                    Parameters.SkipCount = 0;
                    Parameters.SkipLimit = 0;
                    Parameters.SkipList = null;
                    Parameters.Skipping = false;
                }
            }

            // has race limit been reached ?
            int raceBetCount = GetSessionRaceCountWithPossibleBets();
            // The count is always taken, but a RaceLimit of 0 turns the test off. With RaceLimit 3
            // and 3 races already holding possible bets, the race waits.
            if (Parameters.RaceLimit > 0)
            {
                // if the number of races is at the limit then dont check this race
                if (raceBetCount >= Parameters.RaceLimit)
                {
                    Races[raceIndex].Commentary = string.Format("Waiting for cycle to complete (races limit may already have been reached - {0},{1})"
                        ,raceBetCount, Parameters.RaceLimit);
                    LogChangedCommentary(nRace, raceIndex);
                    return;
                }
            }

            // has the bet limit been reached ?
            int sesBetCount = GetSessionPossibleBetCount();
            // Same pattern for individual bets: a BetLimit of 0 disables the test, and a count
            // equal to or above the limit makes the race wait.
            if (Parameters.BetLimit > 0)
            {
                // if the number of bets is at the limit then dont check this race
                if (sesBetCount >= Parameters.BetLimit)
                {
                    Races[raceIndex].Commentary = string.Format("Waiting for cycle to complete (bet limit may already have been reached - {0},{1})"
                        ,sesBetCount, Parameters.BetLimit);
                    LogChangedCommentary(nRace, raceIndex);
                    return;
                }
            }

            // The race goes on only when timeSinceStart.TotalSeconds is at most TimeToBet. For
            // example, 45 against a TimeToBet of 60 passes, while 120 stops here with a waiting
            // SubReason.
            if (timeSinceStart.TotalSeconds > Criteria.Dogs.TimeToBet)
            {
                // If in-play bets are not allowed and the race is already in play, the bet time
                // has been missed. The texts are not overwritten when the tab-inactive message is
                // showing.
                if ((!Criteria.Dogs.AllowInPlayBets) && (raceInPlay != 0)
                   && !Races[raceIndex].Commentary.Contains("Betting tab not active"))
                {
                    Races[raceIndex].SubReason = "Race went InPlay before bet time was reached.";
                    Races[raceIndex].Commentary = "Race went InPlay before bet time was reached.";
                    LogChangedCommentary(nRace, raceIndex);
                    return;
                }
                Races[raceIndex].SubReason = "Waiting for specified bet time";
                LogChangedCommentary(nRace, raceIndex);
                return;
            }
            // Uses the raceStatus passed in by the caller rather than the global MarketStatus
            // checked earlier.
            if (raceStatus != TBEMarketStatus.OPEN)
            {
                // race finished so can skip future checks
                Races[raceIndex].SubReason = string.Format("Invalid race status:{0}", raceStatus);
                LogChangedCommentary(nRace, raceIndex);
                return;
            }
            // A race that has ever been in play is refused when in-play bets are disallowed, even
            // if it is no longer in play.
            if ((!Criteria.Dogs.AllowInPlayBets) && Races[raceIndex].HasBeenInPlay)
            {
                // race has already gone inplay
                Races[raceIndex].SubReason = "Race has already been inplay!";
                LogChangedCommentary(nRace, raceIndex);
                return;
            }

            // Under a recovery staking plan, no new race is processed while
            // Parameters.AwaitingResult is true, so each stake can take the previous result into
            // account.
            if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters))
            {
                if (Parameters.AwaitingResult == true)
                {
                    if (!(Races[raceIndex].Commentary.Contains("Bets identified")) && Races[raceIndex].Commentary == string.Empty)
                    {
                        Races[raceIndex].Commentary = "Recovery staking plan in operation and result still awaited";
                    }
                    LogChangedCommentary(nRace, raceIndex);
                    return;
                }
            }

            // Live odds data handling for in-play races. While SLCommsProblemCount is from 0 up to
            // one below the threshold, cached values are used, and the problem is logged only when
            // the count is above 0. At or above the threshold, live position only logs and
            // continues. Live ranking or betting stops the race unless fallback to the Betfair
            // odds is enabled.
            if (raceInPlay != 0)
            {
                // With a threshold of 3, counts 0 to 2 use the cache, and a count of 3 falls
                // through to the branches below.
                if ((GlobalModule.SLCommsProblemCount >= 0) && (GlobalModule.SLCommsProblemCount < GlobalModule.SLCommsProblemThreshold))
                {
                    // error count has incremeneted but not yet reached threshold, so use cached values
                    if ((GlobalModule.SLCommsProblemCount > 0) && (Parameters.LogDebug))
                    {
                        Utils.LogDebug(DebugLog, string.Format("Problem with live odds comms - cached values being used. (Count: {0})", GlobalModule.SLCommsProblemCount));
                    }
                }
                else if (Criteria.Dogs.UseLivePos)
                {
                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, "Live odds not available, so live position cannot be used");
                    }
                }
                else if ((Criteria.Dogs.RankWithLiveOdds) || (Criteria.Dogs.BetWithLiveOdds))
                {
                    if (!GlobalModule.FallbackToBetfairOdds)
                    {
                        Races[raceIndex].Commentary = "Live odds not available and fallback to Betfair odds is not selected";
                        LogChangedCommentary(nRace, raceIndex);
                        return;
                    }
                }
            }

            // Any status below 7 is raised to 7. A race that already has a status above 7 is left
            // alone and takes the branch below instead of being processed.
            if (Races[raceIndex].SnapshotStatus < 7)
            {
                Races[raceIndex].SnapshotStatus = 7;    // set to final status
            }

            // Here the race is not processed; "Bets identified" is written only if AttemptedBets
            // holds entries.
            if (Races[raceIndex].SnapshotStatus != 7)
            {
                if (((Races[raceIndex].AttemptedBets != null) && (Races[raceIndex].AttemptedBets.Count != 0)))
                {
                    Races[raceIndex].Commentary = string.Format("Bets identified", Races[raceIndex].SnapshotStatus);
                    LogChangedCommentary(nRace, raceIndex);
                }
                return;
            }

            // All tests should be complete for the race at this point so process race details
            try
            {
                // ProcessDogs must run before UpdateRaceCommentary and the grid refresh so that
                // both show the state it leaves behind.
                ProcessDogs(nRace, nPlaceRace);
                UpdateRaceCommentary(nRace);
                this.grdRaces.RefreshDataSource();
            }
            catch (Exception exc)
            {
                Utils.LogException("Error in ProcessDogs", exc);
            }
        }

        /// <summary>
        /// Logs a change in Commentary and, separately, a change in SubReason against the saved
        /// Last values. A change away from a blank previous value is not logged, so a race's first
        /// message is silent. The Last values are left for the caller to update.
        /// </summary>
        private void LogChangedCommentary(int globalRaceIndex, int localRaceIndex)
        {
            if (Races[localRaceIndex].Commentary != Races[localRaceIndex].LastCommentary)
            {
                if (!Utils.IsBlank(Races[localRaceIndex].LastCommentary))
                {
                    this.LogDebug(string.Format("{0}: Commentary changed from <{1}> to <{2}>", globalRaceIndex,
                        Races[localRaceIndex].LastCommentary, Races[localRaceIndex].Commentary));
                }
                
            }
            if (Races[localRaceIndex].SubReason != Races[localRaceIndex].LastSubReason)
            {
                if (!Utils.IsBlank(Races[localRaceIndex].LastSubReason))
                {
                    this.LogDebug(string.Format("{0}: SubReason changed from <{1}> to <{2}>", globalRaceIndex,
                        Races[localRaceIndex].LastSubReason, Races[localRaceIndex].SubReason));
                }
            }
        }

        /// <summary>
        /// Counts the distinct Venue values among the monitored races. For example, venues A, B, A
        /// give 2, and a null or empty Races list gives 0.
        /// </summary>
        private int GetNumMeetings()
        {
            if (this.Races == null || this.Races.Count == 0)
            {
                return 0;
            }
            List<string> uniqueVenues = new List<string>();
            foreach (MonitoredRaces monitoredRace in this.Races)
            {
                if (!uniqueVenues.Contains(monitoredRace.Venue))
                {
                    uniqueVenues.Add(monitoredRace.Venue);
                }
            }
            return uniqueVenues.Count;
        }
        #endregion

        #region HORSE Selection Checks
        /// <summary>
        /// Turns live race status text into the integer code used by the live-position triggers.
        /// The seven pre-off states map to -3 through 3, the post-off states to -10 through -17,
        /// ABA and VOID to -97 and -98, and any other text, including null, to -99. Because every
        /// post-off code is below every pre-off code, a race that is already OFF fails any trigger
        /// set at SCH (-3) or higher.
        /// </summary>
        private int GetStatusCode(string statusText)
        {
            int nRetVal = -99;
            switch (statusText)
            {
                case "SCH":
                    nRetVal = -3;
                    break;
                case "DLY":
                    nRetVal = -2;
                    break;
                case "PAR":
                    nRetVal = -1;
                    break;
                case "GD":
                    nRetVal = 0;
                    break;
                case "ATP":
                    nRetVal = 1;
                    break;
                case "GB":
                    nRetVal = 2;
                    break;
                case "UO":
                    nRetVal = 3;
                    break;
                case "OFF":
                    nRetVal = -10;
                    break;
                case "FS":
                    nRetVal = -11;
                    break;
                case "FIN":
                    nRetVal = -12;
                    break;
                case "RES":
                    nRetVal = -13;
                    break;
                case "PHO":
                    nRetVal = -14;
                    break;
                case "WIN":
                    nRetVal = -15;
                    break;
                case "APP":
                    nRetVal = -16;
                    break;
                case "GIT":
                    nRetVal = -17;
                    break;
                case "ABA":
                    nRetVal = -97;
                    break;
                case "VOID":
                    nRetVal = -98;
                    break;
                default:
                    nRetVal = -99;
                    break;
            }
            return nRetVal;
        }

        /// <summary>
        /// Runs the same gate chain as CheckDogSelections for horse races, using Criteria.Horses
        /// and Sport bit value 1. It adds two horse-only tests. An in-play race must reach an
        /// estimated percentage of completion. A pre-off race must reach a live-position trigger,
        /// taken from the race status text. Only a race that passes every test goes to
        /// ProcessHorses; exceptions there are logged and not rethrown.
        /// </summary>
        public void CheckHorseSelections(int nRace, int nPlaceRace,
            TimeSpan timeSinceStart,
            TBEMarketStatus raceStatus, int raceInPlay)
        {
            if ((this.Criteria.Sport & 1) != 1)
            {
                return;
            }

            // Every bit of the race's MarketType must also be set in the horses' MarketTypes mask;
            // a race MarketType of 0 always passes this test.
            if ((this.Criteria.Horses.MarketTypes & GlobalModule.TodaysBetfairRaces[nRace].MarketType)
                != GlobalModule.TodaysBetfairRaces[nRace].MarketType)
            {
                return;
            }

            // get the correct race for the given racenumber
            int raceIndex = GetRaceIndexByRaceNo(nRace);
            if (raceIndex < 0) { return; }

            if ((GlobalModule.TodaysBetfairRaces[nRace].AutoAdvanced) ||
                (GlobalModule.TodaysBetfairRaces[nRace].AutoClosed))
            {
                Races[raceIndex].Commentary = GlobalModule.TodaysBetfairRaces[nRace].Commentary;
                LogChangedCommentary(nRace, raceIndex);

                return;
            }

            // Each-way markets are never processed here; they show "Bets identified" or have their
            // commentary cleared.
            if (IsEWMarket(nRace))
            {
                // deal with m/c bets
                if (((Races[raceIndex].Bets != null) && (Races[raceIndex].Bets.Count > 0)))
                {
                    Races[raceIndex].Commentary = "Bets identified";
                    LogChangedCommentary(nRace, raceIndex);
                }
                else
                {
                    // assume event has finished - no commentary required
                    Races[raceIndex].Commentary = string.Empty;
                    LogChangedCommentary(nRace, raceIndex);
                }
                return;
            }

            if ((Parameters.PlacingBackBets != string.Empty) || (Parameters.PlacingLayBets != string.Empty))
            {
                // processing bets
                if ((Parameters.PlacingBackBets == Races[raceIndex].MarketID) ||
                    (Parameters.PlacingLayBets == Races[raceIndex].MarketID))
                {
                    if (Races[raceIndex].Commentary != "Bets identified")
                    {
                        Races[raceIndex].Commentary = "Still processing bets";
                    }
                    LogChangedCommentary(nRace, raceIndex);
                }
                return;
            }

            if (((Races[raceIndex].Bets != null) && (Races[raceIndex].Bets.Count > 0)))
            {
                Races[raceIndex].Commentary = "Bets identified";
                LogChangedCommentary(nRace, raceIndex);
            }

            // The tab counts as active at combo index 0 or when the text is "ACTIVE". An inactive
            // tab always returns, writing its status only for an open market with no in-play
            // delay.
            if (this.cbStatus.SelectedIndex != 0 && this.cbStatus.Text != "ACTIVE")
            {
                // race result not yet recorded
                if (!(Races[raceIndex].Commentary.Contains("Bets identified"))
                    && (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus == TBEMarketStatus.OPEN)
                    && (GlobalModule.TodaysBetfairRaces[nRace].InPlayDelay == 0))
                {
                    Races[raceIndex].Commentary = string.Format("Betting tab not active. Status: {0}", GetTabStatus(this.cbStatus.SelectedIndex));
                    LogChangedCommentary(nRace, raceIndex);
                }
                return;
            }

            if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.OPEN)
            {
                if (!(Races[raceIndex].Commentary.Contains("Bets identified")) && Races[raceIndex].Commentary == string.Empty)
                {
                    Races[raceIndex].Commentary = string.Format("Market not active. Status: {0}",
                        GetMarketStatusString(GlobalModule.TodaysBetfairRaces[nRace].MarketStatus));
                }
                LogChangedCommentary(nRace, raceIndex);
                return;
            }

            if (!Races[raceIndex].Included)
            {
                // race not included in processing for some reason - although it may have bets !
                if (!(Races[raceIndex].Commentary.Contains("Bets identified")) && Races[raceIndex].Commentary == string.Empty)
                {
                    Races[raceIndex].Commentary = "Market not selected for processing";
                }
                LogChangedCommentary(nRace, raceIndex);
                return;
            }

            // This version writes the message only when Commentary is still empty, so other
            // earlier reasons are kept as well as "Bets identified".
            if (Races[raceIndex].CantGetResult)
            {
                // race has just finished and we cant get the result for some reason !
                if (!(Races[raceIndex].Commentary.Contains("Bets identified")) && Races[raceIndex].Commentary == string.Empty)
                {
                    Races[raceIndex].Commentary = "Result cannot be determined using current results mode - race ignored";
                }
                LogChangedCommentary(nRace, raceIndex);
                return;
            }

            if (Races[raceIndex].AwaitingResult != 0)
            {
                // race has just finished and we are waiting for the result to be determined
                if (!(Races[raceIndex].Commentary.Contains("Bets identified")))
                {
                    Races[raceIndex].SubReason = "Awaiting result for this race";
                }
                LogChangedCommentary(nRace, raceIndex);
                return;
            }

            if (_NumMeetings < Criteria.MinMeetings)
            {
                if (!(Races[raceIndex].Commentary.Contains("Bets identified")))
                {
                    Races[raceIndex].Commentary = string.Format("Too few meetings ({0})", _NumMeetings);
                }
                LogChangedCommentary(nRace, raceIndex);
                return;
            }

            // Same pre-off window as for dogs, but using Horses.TimeToBet: the window closes
            // SkipPreOffTime seconds after the start time minus TimeToBet.
            if ((!Criteria.Horses.AllowInPlayBets) && (raceInPlay == 0) && (Criteria.SkipPreOffTime > 0))
            {
                // must be before market start
                DateTime nBetTime = GlobalModule.TodaysBetfairRaces[nRace].UTCStartTime.AddSeconds(-Criteria.Horses.TimeToBet);
                DateTime nStopTime = nBetTime.AddSeconds(Criteria.SkipPreOffTime);

                if (DateTime.UtcNow > nStopTime)
                {
                    if (!(Races[raceIndex].Commentary.Contains("Bets identified")) && Races[raceIndex].Commentary == string.Empty)
                    {
                        Races[raceIndex].Commentary = "No bet found within specified bet window";
                    }
                    LogChangedCommentary(nRace, raceIndex);
                    return;
                }
            }

            if (Criteria.Horses.AllowInPlayBets && (raceInPlay != 0))
            {
                // race already in play
                TimeSpan inPlaySpan = DateTime.UtcNow.Subtract(GlobalModule.TodaysBetfairRaces[nRace].TimeWentInPlay);

                if ((Criteria.SkipInPlayBeforeTime > 0) && (inPlaySpan.TotalSeconds < Criteria.SkipInPlayBeforeTime))
                {
                    // not been in play for long enough
                    if (!(Races[raceIndex].Commentary.Contains("Bets identified")) && Races[raceIndex].Commentary == string.Empty)
                    {
                        Races[raceIndex].Commentary = "InPlay race waiting for specfied bet time";
                    }
                    LogChangedCommentary(nRace, raceIndex);
                    return;
                }

                if ((Criteria.SkipInPlayTime > 0) && (inPlaySpan.TotalSeconds > Criteria.SkipInPlayTime))
                {
                    // has been in play for too long
                    if (!(Races[raceIndex].Commentary.Contains("Bets identified")) && Races[raceIndex].Commentary == string.Empty)
                    {
                        Races[raceIndex].Commentary = "InPlay race skipped - went InPlay too long ago";
                    }
                    LogChangedCommentary(nRace, raceIndex);
                    return;
                }

                // When RacePctComplete is set, GetRacePctComplete estimates progress from the
                // seconds in play. With a target of 60 and an estimate of 45, the race waits and
                // says so unless bets are already identified.
                if (Criteria.RacePctComplete > 0)
                {
                    int pctComplete = GetRacePctComplete(nRace, inPlaySpan.TotalSeconds);

                    if (pctComplete < Criteria.RacePctComplete)
                    {
                        if (!(Races[raceIndex].Commentary.Contains("Bets identified")))
                        {
                            Races[raceIndex].Commentary = string.Format("Race is estimated to be {0}% complete (target is {1}%)",
                                pctComplete, Criteria.RacePctComplete);
                        }
                        LogChangedCommentary(nRace, raceIndex);
                        return;
                    }
                }

                if (Criteria.Horses.TimeToBet < 0) // +ve values are only for pre-race bets
                {
                    if (inPlaySpan.TotalSeconds < -1 * Criteria.Horses.TimeToBet)
                    {
                        // not been in play for long enough
                        if (!(Races[raceIndex].Commentary.Contains("Bets identified")) && Races[raceIndex].Commentary == string.Empty)
                        {
                            Races[raceIndex].Commentary = "InPlay race - bet time not reached yet";
                        }
                        LogChangedCommentary(nRace, raceIndex);
                        return;
                    }
                }
            }

            if (Parameters.Skipping)
            {
                // Check to see if race has already been skipped
                if (IsRaceStillToBeProcessed(nRace, raceIndex))
                {
                    if ((Parameters.SkipList != null) && (!Parameters.SkipList.Contains(Races[raceIndex].MarketID)))
                    {
                        // scenario-based races removed from skip list - count every time a race is skipped
                        Parameters.SkipCount++;
                        Races[raceIndex].Skipped = true;
                        Parameters.SkipList.Add(Races[raceIndex].MarketID);
                    }

                    if (Parameters.SkipCount <= Parameters.SkipLimit)
                    {
                        if (Parameters.SkipCount > 0)
                        {
                            Races[raceIndex].Commentary = string.Format("Race skipped. {0} of {1} races skipped", Parameters.SkipCount, Parameters.SkipLimit);
                            LogChangedCommentary(nRace, raceIndex);
                        }
                        return;
                    }
                    // skip limit reached so reset
                    Parameters.SkipCount = 0;
                    Parameters.SkipLimit = 0;
                    Parameters.SkipList = null;
                    Parameters.Skipping = false;
                }
            }

            // has race limit been reached ?
            int raceBetCount = GetSessionRaceCountWithPossibleBets();
            if (Parameters.RaceLimit > 0)
            {
                // if the number of races is at the limit then dont check this race
                if (raceBetCount >= Parameters.RaceLimit)
                {
                    Races[raceIndex].Commentary = string.Format("Waiting for cycle to complete (races limit may already have been reached - {0},{1})"
                        ,raceBetCount, Parameters.RaceLimit);
                    LogChangedCommentary(nRace, raceIndex);
                    return;
                }
            }

            // has the bet limit been reached ?
            int sesBetCount = GetSessionPossibleBetCount();
            if (Parameters.BetLimit > 0)
            {
                // if the number of bets is at the limit then dont check this race
                if (sesBetCount >= Parameters.BetLimit)
                {
                    Races[raceIndex].Commentary = string.Format("Waiting for cycle to complete (bet limit may already have been reached - {0},{1})"
                        ,sesBetCount, Parameters.BetLimit);
                    LogChangedCommentary(nRace, raceIndex);
                    return;
                }
            }

            // The race goes on only when timeSinceStart.TotalSeconds is at most Horses.TimeToBet.
            // The waiting text here is "Not reached specified bet time", unlike the dog version.
            if (timeSinceStart.TotalSeconds > Criteria.Horses.TimeToBet)
            {
                if ((!Criteria.Horses.AllowInPlayBets) && (raceInPlay != 0)
                   && !Races[raceIndex].Commentary.Contains("Betting tab not active"))
                {
                    Races[raceIndex].SubReason = "Race went InPlay before bet time was reached.";
                    Races[raceIndex].Commentary = "Race went InPlay before bet time was reached.";
                    LogChangedCommentary(nRace, raceIndex);
                    return;
                }
                Races[raceIndex].SubReason = "Not reached specified bet time";
                LogChangedCommentary(nRace, raceIndex);
                return;
            }
            if (raceStatus != TBEMarketStatus.OPEN)
            {
                // race finished so can skip future checks
                Races[raceIndex].SubReason = string.Format("Invalid race status:{0}", raceStatus);
                LogChangedCommentary(nRace, raceIndex);
                return;
            }
            if ((!Criteria.Horses.AllowInPlayBets) && Races[raceIndex].HasBeenInPlay)
            {
                // race has already gone inplay
                Races[raceIndex].SubReason = "Race has already been inplay!";
                LogChangedCommentary(nRace, raceIndex);
                return;
            }

            // Under a recovery plan the race waits for the pending result. Unlike the dog version,
            // this message replaces any non-empty commentary except "Bets identified".
            if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters))
            {
                if (Parameters.AwaitingResult == true)
                {
                    if (!(Races[raceIndex].Commentary.Contains("Bets identified")))
                    {
                        Races[raceIndex].Commentary = "Recovery staking plan in operation and result still awaited";
                    }
                    LogChangedCommentary(nRace, raceIndex);
                    return;
                }
            }

            // Live-position trigger, applied only before the off and only for races with a Country
            // index of 3 or less, when Horses.UseLivePos is set and the status feed is working.
            // National Hunt courses (course type 2) use NHLiveTrigger; all others use
            // FlatLiveTrigger. For example, FlatLiveTrigger 1 (ATP) with status GD (0) stops the
            // race as "specified as ATP but only reached GD".
            if (raceInPlay == 0)
            {
                if (GlobalModule.RaceStatusOperational)
                {
                    if (Criteria.Horses.UseLivePos && (GlobalModule.TodaysBetfairRaces[nRace].Country <= 3))
                    {
                        // UTL Country Indices = 1,2,3
                        int nStatusCode = GetStatusCode(GlobalModule.TodaysBetfairRaces[nRace].RaceStatusText);
                        // Unknown status text (-99) only sets a message. There is no return, so
                        // the race continues to processing.
                        if (nStatusCode == -99)
                        {
                            Races[raceIndex].Commentary = "Live Position: Unable to get race status";
                            LogChangedCommentary(nRace, raceIndex);
                        }
                        else if (Utils.FindRaceCourseType(nRace) == 2)
                        {
                            if (nStatusCode < GlobalModule.NHLiveTrigger)
                            {
                                Races[raceIndex].Commentary = string.Format("Live Position: NH race - trigger point specified as {0} but only reached {1}",
                                    GetLPCode(GlobalModule.NHLiveTrigger), GlobalModule.TodaysBetfairRaces[nRace].RaceStatusText);
                                LogChangedCommentary(nRace, raceIndex);
                                return;
                            }
                        }
                        else
                        {
                            if (nStatusCode < GlobalModule.FlatLiveTrigger)
                            {
                                Races[raceIndex].Commentary = string.Format("Live Position: Flat/AW race - trigger point specified as {0} but only reached {1}",
                                    GetLPCode(GlobalModule.FlatLiveTrigger), GlobalModule.TodaysBetfairRaces[nRace].RaceStatusText);
                                LogChangedCommentary(nRace, raceIndex);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    if (Criteria.Horses.UseLivePos)
                    {
                        Races[raceIndex].Commentary = "Live position: Unable to get race status";
                        LogChangedCommentary(nRace, raceIndex);
                    }
                }
            }

            // As for dogs, statuses below 7 become 7, and a status above 7 diverts the race away
            // from processing.
            if (Races[raceIndex].SnapshotStatus < 7)
            {
                Races[raceIndex].SnapshotStatus = 7;    // set to final status
            }

            if (Races[raceIndex].SnapshotStatus != 7)
            {
                if (((Races[raceIndex].AttemptedBets != null) && (Races[raceIndex].AttemptedBets.Count != 0)))
                {
                    Races[raceIndex].Commentary = string.Format("Bets identified", Races[raceIndex].SnapshotStatus);
                    LogChangedCommentary(nRace, raceIndex);
                }
                return;
            }

            // All tests should be complete for the race at this point so process race details
            try
            {
                // ProcessHorses runs before UpdateRaceCommentary and the grid refresh so that both
                // show the state it leaves behind.
                ProcessHorses(nRace, nPlaceRace);
                UpdateRaceCommentary(nRace);
                this.grdRaces.RefreshDataSource();
            }
            catch (Exception exc)
            {
                Utils.LogException("Error in ProcessHorses", exc);
            }
        }

        /// <summary>
        /// Inverse of GetStatusCode for building trigger messages. Every code that GetStatusCode
        /// produces maps back to its text, and -99 or any other unmapped number gives "UNK".
        /// </summary>
        private string GetLPCode(int nLPStatus)
        {
            switch (nLPStatus)
            {
                case -99:
                    return "UNK";
                case -98:
                    return "VOID";
                case -97:
                    return "ABA";
                case -17:
                    return "GIT";
                case -16:
                    return "APP";
                case -15:
                    return "WIN";
                case -14:
                    return "PHO";
                case -13:
                    return "RES";
                case -12:
                    return "FIN";
                case -11:
                    return "FS";
                case -10:
                    return "OFF";
                case -3:
                    return "SCH";
                case -2:
                    return "DLY";
                case -1:
                    return "PAR";
                case 0:
                    return "GD";
                case 1:
                    return "ATP";
                case 2:
                    return "GB";
                case 3:
                    return "UO";
                default:
                    return "UNK";
            }
        }
        #endregion
    }
}

/*
 * Settles race markets once betting has closed, and builds new race records from market details.
 * GetClosedMarketResults calls GetDeclaredWinners to count the runners the market marks as winners
 * and compares that count with the race's NumberOfWinners. From there it either closes the race at
 * once, retries later, hands settlement to the bwSettledBetsLoader background worker, clears test
 * bets, or abandons the race. All state lives in GlobalModule.TodaysBetfairRaces, indexed by race
 * number, and GlobalModule.RetrievingResult records which race the background loader is handling.
 * The queue helpers add market ids or race numbers to shared GlobalModule queues without
 * duplicates, and AddRace resets and fills a BetfairRaces record.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using MIVEFEN.Data;
using MIVEFEN.Utils;
using PelmeLin;

namespace SyveVo
{
    public partial class MainForm : XtraForm
    {
        /// <summary>
        /// Called repeatedly for a race and moves it toward a settled, closed state; every early
        /// exit returns 0 without changing anything beyond the status promotion below.
        /// </summary>
        private int GetClosedMarketResults(int nRace)
        {
            int nWinnersRetrieved = 0;
            string sHorsePrice = string.Empty;
            string sHorseName = string.Empty;
            string sInferredWinner = string.Empty;
            // Guards against a race list that is not loaded yet, or a race index past its end,
            // before any indexing happens.
            if (GlobalModule.TodaysBetfairRaces == null)
            {
                return 0;

            }
            if (nRace >= GlobalModule.TodaysBetfairRaces.Count)
            {
                return 0;
            }
            // A fresh race starts at BetUpdateStatus 0 (see AddRace). Moving it to 2 here lets the
            // "BetUpdateStatus == 2" tests below pass on the first visit. A race already at 3,
            // which is set after synchronous settling, is left alone so it cannot be settled
            // twice.
            if (GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus == 0)
            {
                GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus = 2;
            }
            // Each synchronous closing path below stamps GotSettledMarketTime, so any later call
            // for that race stops here. The background path does not stamp it, so those races keep
            // being visited.
            if (GlobalModule.TodaysBetfairRaces[nRace].GotSettledMarketTime != nullDate)
            {
                return 0;

            }

            // see what the market reports as declared winners first of all
            int nGotWinners = GetDeclaredWinners(nRace);

            // Only an exact match with the expected count counts as a full result.
            // GetDeclaredWinners returns -1 for an abandoned race and a higher count for a dead
            // heat, so both fall through to the last branch. Example: NumberOfWinners is 1 and two
            // runners show Winner, so the count is 2 and the dead-heat handling runs. Inside, the
            // race must have no SettledBets, no bit 2 in CheckedResults and BetUpdateStatus 2, so
            // the settlement runs only once.
            if (nGotWinners == GlobalModule.TodaysBetfairRaces[nRace].NumberOfWinners)
            {
                // we have all the winners

                if (GlobalModule.TodaysBetfairRaces[nRace].SettledBets == null
                    && (GlobalModule.TodaysBetfairRaces[nRace].CheckedResults & 2) != 2
                    && GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus == 2)
                {
                    // Logs the market result as the source of the result before the winners are
                    // written out.
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Obtaining results from Betfair market", nRace));
                    }

                    // update SL with the Betfair winners - carry out this step synchronously
                    SetWinners(nRace, GlobalModule.TodaysBetfairRaces[nRace].Winner, true);
                    // Status 3 makes the "== 2" guards false from now on, even if the try block
                    // below throws before the settled time is stamped.
                    GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus = 3;

                    try
                    {
                        // The sound needs three things: CheckForWinners(nRace, 6) returns true,
                        // the sound option is on, and a sound is configured. Playback errors are
                        // swallowed so the settlement is not interrupted.
                        if (CheckForWinners(nRace, 6) && GlobalModule.PlaySettledBetSound && GlobalModule.SettledBetSound != null)
                        {
                            try
                            {
                                // only play sound if we know bets were winners
                                SettledBetSound.Play();
                            }
                            catch
                            {
                                // do nothing
                            }
                        }
                        // The OR sets bit 2 and keeps any other CheckedResults bits. Bit 2 is what
                        // the guards above and below test.
                        GlobalModule.TodaysBetfairRaces[nRace].CheckedResults |= 2;
                        if (GlobalModule.LogErrors)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},CheckedResults=2", nRace));
                        }
                        GlobalModule.TodaysBetfairRaces[nRace].GotSettledMarket = true;
                        // The stored time is in UTC. Once it is no longer nullDate, the check near
                        // the top makes later calls exit straight away.
                        GlobalModule.TodaysBetfairRaces[nRace].GotSettledMarketTime = System.DateTime.Now.ToUniversalTime();
                    }
                    catch (Exception ex)
                    {
                        // A failure is only logged and the race is still closed below. It may
                        // leave GotSettledMarketTime unset, but BetUpdateStatus 3 keeps this block
                        // from running again.
                        Utils.LogException(string.Format("Error in CheckSettledBets({0})", nRace), ex);
                    }

                    // After the result flag is updated, each closing path runs the same sequence.
                    // It logs a status change only when the race was not already Closed, then sets
                    // Closed on both the record and through SetRaceStatus, and zeroes the in-play
                    // delay. Finally it switches monitoring off in the record and through
                    // SetMonitoringFlags, and redraws the grids.
                    UpdateRaceLevelResultFlag(nRace, false, false);

                    if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.Closed)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Changed from status {1} to CLOSED", nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketStatus));
                    }
                    GlobalModule.TodaysBetfairRaces[nRace].MarketStatus = TBEMarketStatus.Closed;
                    GlobalModule.TodaysBetfairRaces[nRace].InPlayDelay = 0;
                    SetRaceStatus(nRace, TBEMarketStatus.Closed, 0);
                    GlobalModule.TodaysBetfairRaces[nRace].Monitoring = false;
                    SetMonitoringFlags(nRace, false);

                    RefreshRaceGrids();
                }
            }
            else if (nGotWinners == 0 && GlobalModule.TodaysBetfairRaces[nRace].DeclaredWinnerCounter < 10)
            {
                // API results not showing yet - allow ten more attempts
                if (GlobalModule.LogErrors)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, string.Format("No. of winners returned from GetDeclaredWinners is {0}. Keep looking!", nGotWinners));
                }
                // Counts polls that came back with no winner. Values 0 to 9 are incremented here.
                // When the counter reaches 10, a further zero result goes to the branch below and
                // the result is worked out from the bets instead.
                GlobalModule.TodaysBetfairRaces[nRace].DeclaredWinnerCounter++;
            }
            else
            {
                // Reached when the count is neither the expected number nor a zero still within
                // its retries. That covers a dead heat (more winners), an abandoned race (-1), a
                // partial result, or zero after the retries run out. The path is chosen by whether
                // the race has live bets, test bets, both or neither.
                Utils.LogDebug(GlobalModule.DebugLog, string.Format("No. of winners returned from GetDeclaredWinners is {0}. {1} was expected!", nGotWinners, GlobalModule.TodaysBetfairRaces[nRace].NumberOfWinners));

                // we haven't got all the winners - is there a reason?
                if (HasLiveBets(nRace) && !HasTestBets(nRace))
                {
                    // this is a real race with real bets and there are no test bets
                    Utils.LogDebug(GlobalModule.DebugLog, string.Format("CheckedResults: {0}   BetUpdateStatus: {1}", GlobalModule.TodaysBetfairRaces[nRace].CheckedResults, GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus));

                    // One background load runs at a time. RetrievingResult must be -1, and it is
                    // set to this race before RunWorkerAsync so the worker knows which race to
                    // load. If another race holds it, nothing starts now, and a later call tries
                    // again because no settled time has been stamped.
                    if (GlobalModule.TodaysBetfairRaces[nRace].SettledBets == null
                        && (GlobalModule.TodaysBetfairRaces[nRace].CheckedResults & 2) != 2
                        && GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus == 2
                        && GlobalModule.RetrievingResult == -1)
                    {
                        GlobalModule.RetrievingResult = nRace;

                        // now see if we can get the settled bet results from live SL data
                        if (GlobalModule.LogErrors)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Obtaining results from live bets", nRace));
                        }

                        // run this in the background as it's (potentially) a long-running process thanks to the throttling on GetBetDetails
                        bwSettledBetsLoader.RunWorkerAsync();
                    }
                }
                else if (!HasLiveBets(nRace) && HasTestBets(nRace))
                {
                    // only test bets were placed on this race
                    Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Closing dead-heat race - only test bets found on market", nRace));

                    // update SL with the Betfair winners - carry out this step synchronously
                    SetWinners(nRace, GlobalModule.TodaysBetfairRaces[nRace].Winner, true);

                    // The test-bet-only path clears the dead-heat race and closes it like the
                    // full-result path. It differs in two ways: BetUpdateStatus is not moved to 3
                    // and no sound is played.
                    ClearDeadHeatRace(nRace);
                    GlobalModule.TodaysBetfairRaces[nRace].CheckedResults |= 2;
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},CheckedResults=2", nRace));
                    }

                    GlobalModule.TodaysBetfairRaces[nRace].GotSettledMarket = true;
                    GlobalModule.TodaysBetfairRaces[nRace].GotSettledMarketTime = System.DateTime.Now.ToUniversalTime();

                    UpdateRaceLevelResultFlag(nRace, false, false);

                    if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.Closed)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Changed from status {1} to CLOSED", nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketStatus));
                    }
                    GlobalModule.TodaysBetfairRaces[nRace].MarketStatus = TBEMarketStatus.Closed;
                    GlobalModule.TodaysBetfairRaces[nRace].InPlayDelay = 0;
                    SetRaceStatus(nRace, TBEMarketStatus.Closed, 0);
                    GlobalModule.TodaysBetfairRaces[nRace].Monitoring = false;
                    SetMonitoringFlags(nRace, false);

                    RefreshRaceGrids();
                }
                else if (HasLiveBets(nRace) && HasTestBets(nRace))
                {
                    // real and test bets placed on this race and no winner detected by API

                    // nullify the test bets, because they will have a status of HOMEWIN or AWAYWIN etc.,
                    // even though they are actually VOID
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Dead-Heat : Nullifying test bets", nRace));
                    }

                    // set winners on all bets
                    SetWinners(nRace, GlobalModule.TodaysBetfairRaces[nRace].Winner, true);

                    // we need to get the real results from the live bets

                    // nullify the test bets for ALL systems
                    for (int nSys = 0; nSys < GlobalModule.bettingSystems.Length; ++nSys)
                    {
                        // Clears test bets in every betting system that has any on this race, not
                        // only in this form's own bets. This runs before the background loader
                        // starts.
                        if (GlobalModule.bettingSystems[nSys].HasTestBets(nRace))
                        {
                            GlobalModule.bettingSystems[nSys].ClearDeadHeatRace(nRace);
                        }
                    }

                    // Uses the same single-loader guard as the live-bets-only case; the winners
                    // and cleared test bets above are applied even when the loader cannot start
                    // now.
                    if (GlobalModule.TodaysBetfairRaces[nRace].SettledBets == null
                        && (GlobalModule.TodaysBetfairRaces[nRace].CheckedResults & 2) != 2
                        && GlobalModule.TodaysBetfairRaces[nRace].BetUpdateStatus == 2
                        && GlobalModule.RetrievingResult == -1)
                    {
                        GlobalModule.RetrievingResult = nRace;

                        // now see if we can get the settled bet results from live SL data
                        if (GlobalModule.LogErrors)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Dead-Heat : Obtaining results from live bets", nRace));
                        }

                        // run this in the background as it's (potentially) a long-running process thanks to the throttling on GetBetDetails
                        bwSettledBetsLoader.RunWorkerAsync();
                    }
                }
                else
                {
                    // only unmatched or matched bets were placed on this race (no HomeWin, AwayWin, Void entries)
                    Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Closing abandoned race - no live bets found on market", nRace));

                    // update SL with the Betfair winners - carry out this step synchronously
                    SetWinners(nRace, GlobalModule.TodaysBetfairRaces[nRace].Winner, true);

                    // With no live and no test bets the race is abandoned after the winners are
                    // written. It is then closed and stamped like the other synchronous paths.
                    AbandonRace(nRace);
                    GlobalModule.TodaysBetfairRaces[nRace].CheckedResults |= 2;
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},CheckedResults=2", nRace));
                    }

                    GlobalModule.TodaysBetfairRaces[nRace].GotSettledMarket = true;
                    GlobalModule.TodaysBetfairRaces[nRace].GotSettledMarketTime = System.DateTime.Now.ToUniversalTime();

                    UpdateRaceLevelResultFlag(nRace, false, false);

                    if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.Closed)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Changed from status {1} to CLOSED", nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketStatus));
                    }
                    GlobalModule.TodaysBetfairRaces[nRace].MarketStatus = TBEMarketStatus.Closed;
                    GlobalModule.TodaysBetfairRaces[nRace].InPlayDelay = 0;
                    SetRaceStatus(nRace, TBEMarketStatus.Closed, 0);
                    GlobalModule.TodaysBetfairRaces[nRace].Monitoring = false;
                    SetMonitoringFlags(nRace, false);

                    RefreshRaceGrids();
                }
            }

            // No path shown changes this local from its starting value.
            return nWinnersRetrieved;
        }

        /// <summary>
        /// Counts runners with status Winner in MarketInfo.Runners and appends each one's name to
        /// DeclaredWinner. It also builds a newline-separated Winner string. The result is 0 when
        /// there is no market info or no runners, -1 when the race looks abandoned, and otherwise
        /// the winner count.
        /// </summary>
        private int GetDeclaredWinners(int nRace)
        {
            int nWinners = 0;
            string sWinner = string.Empty;

            // Returns before the loop when there is no runner list, so no abandoned or dead-heat
            // flag is set from missing data.
            if( GlobalModule.TodaysBetfairRaces[nRace].MarketInfo == null || GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners == null
                || GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length == 0)
            {
                return 0;
            }

            // bAllActive stays true only if no runner is Active or Winner. bAllRemoved also needs
            // no runner to be a Loser. Null entries change neither flag, so a list of only null
            // runners keeps both true.
            bool bAllRemoved = true;
            bool bAllActive = true;
            string sShortName;
            for(int nRunner = 0; nRunner < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length; ++nRunner)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner] != null)
                {
                    switch (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Status)
                    {
                        case TBERunnerStatus.Active:    // Active
                            bAllRemoved = false;
                            bAllActive = false;
                            break;

                        case TBERunnerStatus.Winner:    // Winner
                            bAllRemoved = false;
                            bAllActive = false;
                            nWinners++;
                            // For sport 2 the selection name is kept as found. For other sports it
                            // first goes through Utils.StripNumber. Either way the trimmed name is
                            // added to DeclaredWinner, which is created here if it is null.
                            if (GlobalModule.TodaysBetfairRaces[nRace].Sport == 2)
                            {
                                sShortName = GetSelectionByName(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].SelectionID, false).Trim();
                                if (GlobalModule.TodaysBetfairRaces[nRace].DeclaredWinner == null)
                                {
                                    GlobalModule.TodaysBetfairRaces[nRace].DeclaredWinner = new List<string>();
                                }
                                GlobalModule.TodaysBetfairRaces[nRace].DeclaredWinner.Add(sShortName);
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},GetDeclaredWinners says {1} ({2}) has status WINNER", nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].SelectionID, sShortName));
                                }
                            }
                            else
                            {
                                sShortName = Utils.StripNumber(GetSelectionByName(nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].SelectionID, false).Trim());
                                if (GlobalModule.TodaysBetfairRaces[nRace].DeclaredWinner == null)
                                {
                                    GlobalModule.TodaysBetfairRaces[nRace].DeclaredWinner = new List<string>();
                                }
                                GlobalModule.TodaysBetfairRaces[nRace].DeclaredWinner.Add(sShortName);
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},GetDeclaredWinners says {1} ({2}) has status WINNER", nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].SelectionID, sShortName));
                                }
                            }
                            // Joins winners with '\n' in runner order. Example: winners A and then
                            // B give "A\nB", which is the format AddAllRunnerNumbers splits on.
                            sWinner = string.IsNullOrEmpty(sWinner) ? sShortName : string.Format("{0}\n{1}", sWinner, sShortName);
                            break;

                        case TBERunnerStatus.Loser:    // Loser
                            bAllRemoved = false;
                            if (GlobalModule.LogErrors)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},GetDeclaredWinners says {1} has status {2}", nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].SelectionID, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Status));
                            }
                            break;

                        default:
                            if (GlobalModule.LogErrors)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},GetDeclaredWinners says {1} has status {2}", nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].SelectionID, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Status));
                            }
                            break;
                    }
                }
            }

            // Because bAllActive is true whenever bAllRemoved is, this branch runs when no runner
            // is Active or Winner. Example: runners [Loser, Loser, Removed] mark the race
            // abandoned and give -1. Runners [Active, Loser] give 0 and leave every flag
            // unchanged.
            if (bAllRemoved || bAllActive)
            {
                // abandoned race
                GlobalModule.TodaysBetfairRaces[nRace].AbandonedRaceDetected = true;
                if (GlobalModule.LogErrors)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Abandoned race detected", nRace));
                }
                nWinners = -1;
            }
            else if (nWinners > 0)
            {
                // Runs only when winners exist. It records whether they disagree with the inferred
                // winners and stores the joined Winner string. DeadHeatDetected is set when there
                // are more winners than expected, for example 2 when NumberOfWinners is 1.
                GlobalModule.TodaysBetfairRaces[nRace].CorrectedWinnerDetected = IsDeclaredWinnerDifferent(nRace);
                GlobalModule.TodaysBetfairRaces[nRace].Winner = sWinner;
                if (nWinners > GlobalModule.TodaysBetfairRaces[nRace].NumberOfWinners)
                {
                    GlobalModule.TodaysBetfairRaces[nRace].DeadHeatDetected = true;
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Dead-heat detected", nRace));
                    }
                }
            }

            return nWinners;
        }

        /// <summary>
        /// Keeps at most nNumberOfWinners comma-separated entries. Example: "A, B, C" with 2 gives
        /// "A, B", because only the first entry is trimmed and later ones keep their leading space.
        /// A null or empty input gives an empty string, and a limit of 0 or less still returns the
        /// first entry.
        /// </summary>
        private string GetWinnersFromRSSList(string sAllWinners, int nNumberOfWinners)
        {
            string sWinners = string.Empty;

            if (!string.IsNullOrEmpty(sAllWinners))
            {
                string[] sRunners = sAllWinners.Split(',');
                sWinners = sRunners[0].Trim();

                for (int n = 1; n < sRunners.Length && n < nNumberOfWinners; ++n)
                {
                    sWinners = string.Format("{0},{1}", sWinners, sRunners[n]);
                }
            }
            return sWinners;
        }

        /// <summary>
        /// Splits a newline-separated winner string and finds each name's runner by stripped short
        /// name. It then builds a newline-separated list of those runners' DisplayName values, and
        /// names with no matching runner add nothing.
        /// </summary>
        private string AddAllRunnerNumbers(int nRace, string sEntry)
        {
            string sAllEntries = string.Empty;

            string[] sNames = sEntry.Split('\n');
            for (int n = 0; n < sNames.Length; ++n)
            {
                int nSLRunner = Utils.GetRunnerIndexByName(nRace, Utils.GetShortName(Utils.StripNumber(sNames[n])));
                if (nSLRunner >= 0)
                {
                    if (n == 0)
                    {
                        sAllEntries = GlobalModule.TodaysBetfairRaces[nRace].Runners[nSLRunner].DisplayName;
                    }
                    else
                    {
                        sAllEntries = string.Format("{0}\n{1}", sAllEntries, GlobalModule.TodaysBetfairRaces[nRace].Runners[nSLRunner].DisplayName);
                    }
                }
            }
            return sAllEntries;
        }

        /// <summary>
        /// Returns true only when the inferred winners and the RSS winners both have a non-empty
        /// first entry and the two disagree. If no inferred winner could be found, or either list
        /// is empty, the result is false.
        /// </summary>
        private bool IsRSSWinnerDifferent(int nRace)
        {
            bool isDifferent = false;

            if (GlobalModule.TodaysBetfairRaces[nRace].InferredWinner.Count == 0
                || GlobalModule.TodaysBetfairRaces[nRace].InferredWinner[0] == string.Empty
                || GlobalModule.TodaysBetfairRaces[nRace].FailedToGetInferredWinner)
            {
                return isDifferent;
            }

            if (GlobalModule.TodaysBetfairRaces[nRace].RSSWinner.Count == 0
                || GlobalModule.TodaysBetfairRaces[nRace].RSSWinner[0] == string.Empty)
            {
                return isDifferent;
            }

            // Names on both sides go through StripNumber, RemoveBrackets and GetShortName before
            // comparing. That way numbering or bracketed text alone does not count as a
            // difference. Market types other than 1 and 2 always report no difference.
            switch (GlobalModule.TodaysBetfairRaces[nRace].MarketType)
            {
                case 1: // WIN market (1st place)
                    // remove position info
                    string sInferred = Utils.GetShortName(Utils.RemoveBrackets(Utils.StripNumber(GlobalModule.TodaysBetfairRaces[nRace].InferredWinner[0].Trim())));
                    string sRSSWinner = Utils.GetShortName(Utils.RemoveBrackets(Utils.StripNumber(GlobalModule.TodaysBetfairRaces[nRace].RSSWinner[0].Trim())));
                    if (sInferred != sRSSWinner)
                    {
                        isDifferent = true;
                    }
                    break;

                // Place markets compare as unordered lists. The counts must match and every RSS
                // name must appear among the inferred names. Example: inferred [A, B] and RSS [B,
                // A] are the same, while [A, B] and [A, C] differ.
                case 2: // PLACE market (1st place,2nd place)
                    List<string> inferredWinners = new List<string>();
                    List<string> winnersFromRSS = new List<string>();

                    for (int n = 0; n < GlobalModule.TodaysBetfairRaces[nRace].InferredWinner.Count; ++n)
                    {    // create list of inferred place winners
                        inferredWinners.Add(Utils.GetShortName(Utils.RemoveBrackets(Utils.StripNumber(GlobalModule.TodaysBetfairRaces[nRace].InferredWinner[n].Trim()))));
                    }
                    for (int n = 0; n < GlobalModule.TodaysBetfairRaces[nRace].RSSWinner.Count; ++n)
                    {    // create list of place winners from RSS
                        winnersFromRSS.Add(Utils.GetShortName(Utils.RemoveBrackets(Utils.StripNumber(GlobalModule.TodaysBetfairRaces[nRace].RSSWinner[n].Trim()))));
                    }
                    if (inferredWinners.Count != winnersFromRSS.Count)
                    {
                        isDifferent = true;
                    }
                    else
                    {
                        bool bStillSame = true;
                        // Stops at the first RSS name missing from the inferred list.
                        for (int n = 0; bStillSame && n < winnersFromRSS.Count; ++n)
                        {
                            bStillSame = inferredWinners.Contains(winnersFromRSS[n]);
                        }

                        if (!bStillSame)
                        {
                            isDifferent = true;
                        }
                    }
                    break;

            }
            return isDifferent;
        }

        /// <summary>
        /// Follows the same rules as IsRSSWinnerDifferent but compares against DeclaredWinner, and
        /// also treats a null list as no difference. GetDeclaredWinners stores the result in
        /// CorrectedWinnerDetected.
        /// </summary>
        private bool IsDeclaredWinnerDifferent(int nRace)
        {
            bool isDifferent = false;

            if (GlobalModule.TodaysBetfairRaces[nRace].InferredWinner == null
                || GlobalModule.TodaysBetfairRaces[nRace].InferredWinner.Count == 0
                || GlobalModule.TodaysBetfairRaces[nRace].InferredWinner[0] == string.Empty
                || GlobalModule.TodaysBetfairRaces[nRace].FailedToGetInferredWinner)
            {
                return isDifferent;
            }

            if (GlobalModule.TodaysBetfairRaces[nRace].DeclaredWinner == null
                || GlobalModule.TodaysBetfairRaces[nRace].DeclaredWinner.Count == 0
                || GlobalModule.TodaysBetfairRaces[nRace].DeclaredWinner[0] == string.Empty)
            {
                return isDifferent;
            }

            switch (GlobalModule.TodaysBetfairRaces[nRace].MarketType)
            {
                case 1: // WIN market (1st place)
                        // remove position info
                    string sInferred = Utils.GetShortName(Utils.RemoveBrackets(Utils.StripNumber(GlobalModule.TodaysBetfairRaces[nRace].InferredWinner[0].Trim())));
                    string sDeclaredWinner = Utils.GetShortName(Utils.RemoveBrackets(Utils.StripNumber(GlobalModule.TodaysBetfairRaces[nRace].DeclaredWinner[0].Trim())));
                    if (sInferred != sDeclaredWinner)
                    {
                        isDifferent = true;
                    }
                    break;

                // As in the RSS version, place winners match when the counts agree and every
                // declared name is in the inferred list, whatever the order.
                case 2: // PLACE market (1st place,2nd place)
                    List<string> inferredWinners = new List<string>();
                    List<string> declaredWinners = new List<string>();

                    for (int n = 0; n < GlobalModule.TodaysBetfairRaces[nRace].InferredWinner.Count; ++n)
                    {    // create list of inferred place winners
                        inferredWinners.Add(Utils.GetShortName(Utils.RemoveBrackets(Utils.StripNumber(GlobalModule.TodaysBetfairRaces[nRace].InferredWinner[n].Trim()))));
                    }
                    for (int n = 0; n < GlobalModule.TodaysBetfairRaces[nRace].DeclaredWinner.Count; ++n)
                    {    // create list of place winners from API
                        declaredWinners.Add(Utils.GetShortName(Utils.RemoveBrackets(Utils.StripNumber(GlobalModule.TodaysBetfairRaces[nRace].DeclaredWinner[n].Trim()))));
                    }
                    if (inferredWinners.Count != declaredWinners.Count)
                    {
                        isDifferent = true;
                    }
                    else
                    {
                        bool bStillSame = true;
                        for (int n = 0; bStillSame && n < declaredWinners.Count; ++n)
                        {
                            bStillSame = inferredWinners.Contains(declaredWinners[n]);
                        }

                        if (!bStillSame)
                        {
                            isDifferent = true;
                        }
                    }
                    break;

            }
            return isDifferent;
        }

        /// <summary>
        /// Turns a comma-separated list into a newline-separated one. The two-space form is
        /// replaced first so no stray space is left over. Example: "A,  B, C" becomes "A\nB, C" and
        /// then "A\nB\nC". Commas with no following space are kept.
        /// </summary>
        private string ReplaceCommas(string sInput)
        {
            string result = sInput.Trim();
            if (result.Contains(",  "))
            {
                result = result.Replace(",  ", "\n");
            }
            if (result.Contains(", "))
            {
                result = result.Replace(", ", "\n");
            }
            result = result.Trim();
            return result;
        }

        /// <summary>
        /// Creates the queue the first time it is needed. A market id is added only if it is not
        /// already waiting, and the Enqueue itself runs under the queue's SyncRoot lock.
        /// </summary>
        private static void QueueMarket(string marketReqID)
        {
            // make sure market is not queued
            if (GlobalModule.MonitoredMarkets == null)
            {
                GlobalModule.MonitoredMarkets = new Queue();
            }
            if (!GlobalModule.MonitoredMarkets.Contains(marketReqID))
            {
                lock (GlobalModule.MonitoredMarkets.SyncRoot)
                {
                    GlobalModule.MonitoredMarkets.Enqueue(marketReqID);
                }
            }
        }

        /// <summary>
        /// Works like QueueMarket but for the in-play queue. An id that is already waiting is not
        /// added a second time.
        /// </summary>
        private static void QueueInPlayMarket(string marketReqID)
        {
            // make sure market is not queued
            if (GlobalModule.InPlayMarkets == null)
            {
                GlobalModule.InPlayMarkets = new Queue();
            }
            if (!GlobalModule.InPlayMarkets.Contains(marketReqID))
            {
                lock (GlobalModule.InPlayMarkets.SyncRoot)
                {
                    GlobalModule.InPlayMarkets.Enqueue(marketReqID);
                }
            }
        }

        /// <summary>
        /// Queues race indexes rather than ids. Queue.Contains compares boxed ints by value, so the
        /// same race number is not queued twice while it is still waiting.
        /// </summary>
        private static void QueueSingleMarket(int nRace)
        {
            // make sure market is not queued
            if (GlobalModule.RetrieveSingleMarkets == null)
            {
                GlobalModule.RetrieveSingleMarkets = new Queue();
            }
            if (!GlobalModule.RetrieveSingleMarkets.Contains(nRace))
            {
                lock (GlobalModule.RetrieveSingleMarkets.SyncRoot)
                {
                    GlobalModule.RetrieveSingleMarkets.Enqueue(nRace);
                }
            }
        }

        /// <summary>
        /// Fills theRace from raceDetails and resets its run-time state. The record can then be
        /// monitored and later settled by GetClosedMarketResults.
        /// </summary>
        private void AddRace(int sport,
                     int country,
                     string sVenueCode,
                     string sRace,
                     TBEMarket raceDetails,
                     BetfairRaces theRace,
                     int dogCardType)
        {
            string sLongVenueName;
            ulong c1 = 0, c2 = 0, c3 = 0, c4 = 0, c5 = 0;

            // When the market has no Course, the venue is cut out of sRace from index 13 up to the
            // first '('. sRace must have a '(' at index 13 or later, otherwise Substring throws.
            sLongVenueName = raceDetails.Course;
            if (string.IsNullOrEmpty(sLongVenueName))
            {
                sLongVenueName = sRace;
                int nPos = sLongVenueName.IndexOf('(');
                sLongVenueName = sLongVenueName.Substring(13, nPos - 13).Trim();
            }
            else
            {
                sLongVenueName = Utils.RemoveBrackets(sLongVenueName).Trim();
            }

            double[] dRunnerWinningPrices = new double[50];    // to store the Betfair prices for the settled market

            theRace.StartTime = raceDetails.LocalStartTime;
            theRace.UTCStartTime = theRace.StartTime.ToUniversalTime();
            theRace.UKStartTime = Utils.ConvertToUKTime(raceDetails.LocalStartTime);
            // OrigUTCStartTime is set only while it is blank. If theRace already holds a start
            // time, that first value is kept when later loads move the start.
            if (Utils.IsBlank(theRace.OrigUTCStartTime))
            {
                theRace.OrigUTCStartTime = theRace.UTCStartTime;
            }
            theRace.Venue = sLongVenueName;
            theRace.VenueCode = sVenueCode;

            theRace.Country = country;
            theRace.Sport = sport;
            theRace.Name = raceDetails.MarketName;
            // Example: the format gives "14:30 Venue (Name)" from the local start time.
            theRace.Description = string.Format("{0:HH:mm} {1} ({2})", theRace.StartTime, theRace.Venue, theRace.Name);
            theRace.DetailsID = raceDetails.DetailsID;

            // Race keys are built from the UK start time plus the normalised short venue name.
            // SLRaceID and OCRaceID use "HH:mm" and are identical, while BHAID and TheDogsID put
            // the date in front. The lookups further down are all keyed by SLRaceID.
            theRace.SLRaceID = Utils.GetShortName(string.Format("{0:HH:mm}{1}", theRace.UKStartTime, MIVEFEN.Utils.Utils.NormaliseCourseName(Utils.GetShortName(theRace.Venue))));
            theRace.OCRaceID = Utils.GetShortName(string.Format("{0:HH:mm}{1}", theRace.UKStartTime, MIVEFEN.Utils.Utils.NormaliseCourseName(Utils.GetShortName(theRace.Venue))));
            theRace.BHAID = Utils.GetShortName(string.Format("{0:yyyy-MM-ddHH:mm}{1}", theRace.UKStartTime, MIVEFEN.Utils.Utils.NormaliseCourseName(Utils.GetShortName(theRace.Venue))));
            theRace.TheDogsID = Utils.GetShortName(string.Format("{0:yyyy-MM-ddHH:mm}{1}", theRace.UKStartTime, MIVEFEN.Utils.Utils.NormaliseCourseName(Utils.GetShortName(theRace.Venue))));
            // ID and AltID use the UTC start time with "_P" for place markets and "_W" otherwise.
            // This keeps a race's win and place markets under different keys.
            if (IsPlaceMarket(theRace.Name))
            {
                // place market
                theRace.ID = Utils.GetShortName(string.Format("{0:yyyy-MM-ddHH:mm}{1}_P", theRace.UTCStartTime, MIVEFEN.Utils.Utils.NormaliseCourseName(Utils.GetShortName(theRace.Venue))));
                theRace.AltID = Utils.GetShortName(string.Format("{0:yyyy-MM-ddHH:mm}{1}_P", theRace.UTCStartTime, MIVEFEN.Utils.Utils.NormaliseCourseName(Utils.GetShortName(theRace.Venue))));
            }
            else
            {
                theRace.ID = Utils.GetShortName(string.Format("{0:yyyy-MM-ddHH:mm}{1}_W", theRace.UTCStartTime, MIVEFEN.Utils.Utils.NormaliseCourseName(Utils.GetShortName(theRace.Venue))));
                theRace.AltID = Utils.GetShortName(string.Format("{0:yyyy-MM-ddHH:mm}{1}_W", theRace.UTCStartTime, MIVEFEN.Utils.Utils.NormaliseCourseName(Utils.GetShortName(theRace.Venue))));
            }
            theRace.Information = string.Empty;
            theRace.Commission = 0.0;
            theRace.DiscountAllowed = true;
            theRace.GoesInPlay = raceDetails.IsTurnInPlayEnabled;
            theRace.MenuPath = string.Empty;
            theRace.ResultsURL = string.Empty;
            theRace.Winner = string.Empty;
            // Market-specific values get defaults here, and some of them (Commission,
            // DiscountAllowed, Information) are overwritten from raceDetails at the end.
            theRace.ExchangeID = TBEExchangeType.NonBF;

            theRace.MarketID = raceDetails.MarketId;
            theRace.AssocMarketID = string.Empty;
            theRace.AssocRaceNo = -1;
            // MarketType 2 selects the place-market comparison in IsDeclaredWinnerDifferent and
            // IsRSSWinnerDifferent, and 1 selects the single-winner comparison.
            if (IsPlaceMarket(raceDetails.MarketName))
            {
                theRace.MarketType = 2;    // place
            }
            else
            {
                theRace.MarketType = 1;    // win
            }
            theRace.NumberOfWinners = raceDetails.NumberOfWinners;
            theRace.MarketStatus =  TBEMarketStatus.Active;
            theRace.InPlayDelay = 0;
            theRace.LoadMarket = 2;
            theRace.TimeSuspended = nullDate;
            theRace.TimeWentInPlay = nullDate;
            theRace.TimeOddsRefreshed = nullDate;
            theRace.TimeLiveOddsRefreshed = nullDate;
            theRace.TimeInferredWinnerRecorded = nullDate;
            theRace.TimeFinalWinnerRecorded = nullDate;
            theRace.TimeSettledBetsRequested = nullDate;
            // The race is left unsettled, and BetUpdateStatus 0 below is the state
            // GetClosedMarketResults promotes to 2 on its first visit.
            theRace.GotSettledMarketTime = nullDate;
            theRace.HasBeenInPlay = false;
            theRace.Monitoring = false;
            theRace.BetUpdateStatus = 0;
            theRace.PriceSnapshot1 = null;
            theRace.PriceSnapshot2 = null;
            theRace.PriceData = null;
            theRace.NoBetReason = string.Empty;
            theRace.Commentary = string.Empty;
            theRace.Runners = null;
            theRace.MarketInfo = null;
            theRace.Snapshot1 = null;
            theRace.Snapshot2 = null;
            theRace.MatchedBets = null;
            theRace.UnmatchedBets = null;
            theRace.FirstLiveOddsData = string.Empty;
            theRace.LiveOddsData = string.Empty;
            theRace.SLOdds = null;
            theRace.OddsRequested = 0;
            theRace.SLOddsRequested = 0;


            // For sport 2 the card type passed in is used as the course type. Other sports look it
            // up by SLRaceID and fall back to analysing the venue when the lookup gives -1.
            if (theRace.Sport == 2)
            {
                theRace.CourseType = dogCardType;
            }
            else
            {
                theRace.CourseType = GetRaceCourseType(theRace.SLRaceID);
                if (theRace.CourseType == -1)
                {

                    theRace.CourseType = AnalyseCourseType(sport, country, sLongVenueName);
                }
            }

            theRace.Going = GetRaceGoing(theRace.SLRaceID);
            theRace.MeetingTimeType = GetMeetingTimeType(theRace.SLRaceID);
            theRace.RaceClass = GetRaceClass(theRace.SLRaceID);
            theRace.Handicap = GetRaceHandicap(theRace.SLRaceID);
            theRace.DeclaredRunners = GetRaceDeclaredRunners(theRace.SLRaceID);

            // The adjusted name is used only for the two race-type analyses. Distance and metres
            // are read from the unadjusted market name.
            string sAdjustedMarketName = CorrectGrpAndGrd(raceDetails.MarketName);
            theRace.RaceType = AnalyseRaceType(sport, country, sAdjustedMarketName);
            theRace.AltRaceType = AnalyseAltRaceType(sport, country, sAdjustedMarketName);
            theRace.RaceDistance = AnalyseRaceDistance(sport, country, raceDetails.MarketName);
            theRace.RaceDistanceInMetres = GetRaceDistanceInMetres(sport, country, raceDetails.MarketName);
            AnalyseCourse(sport, country, sLongVenueName, out c1, out c2, out c3, out c4, out c5);
            theRace.Course1 = c1;
            theRace.Course2 = c2;
            theRace.Course3 = c3;
            theRace.Course4 = c4;
            theRace.Course5 = c5;
            
            // These are fresh, empty, non-null lists, so winner detection and the comparisons
            // start from nothing for this record.
            theRace.InferredWinner = new List<string>();
            theRace.DeclaredWinner = new List<string>();
            theRace.RSSWinner = new List<string>();
            theRace.FailedToGetInferredWinner = false;
            theRace.RSSData = string.Empty;

            // NumberOfRunners is taken from the array StoreRunnerData returns, so that array must
            // not be null.
            theRace.Runners = StoreRunnerData(theRace, raceDetails);

            theRace.NumberOfRunners = theRace.Runners.Length;
            theRace.NumberOfNonRunners = 0;
            theRace.Information = "Non-runner information will be available when the market is being monitored";
            // Commission, BSP and discount settings come from the market, replacing the defaults
            // above, and ResultsURL is built from sport, country and market id.
            theRace.Commission = raceDetails.MarketBaseRate;
            theRace.BSPMarket = raceDetails.IsBSPMarket;
            theRace.DiscountAllowed = raceDetails.IsDiscountAllowed;
            theRace.ResultsURL = GetRSSURL(theRace.Sport, theRace.Country, theRace.MarketID);
            // The dead-heat flag is cleared; GetDeclaredWinners sets it when more winners appear
            // than expected.
            theRace.DeadHeatDetected = false;
        }

        /// <summary>
        /// Checks the market name, ignoring case, for "to be placed" or "tbp". Example: "2 TBP" is
        /// a place market. A null name throws.
        /// </summary>
        private static bool IsPlaceMarket(string marketName)
        {
            if (marketName.ToLower().Contains("to be placed"))
            {
                return true;
            }
            if (marketName.ToLower().Contains("tbp"))
            {
                return true;
            }
            return false;
        }
    }
}

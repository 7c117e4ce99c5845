/*
 * Reconciles the bets for one race, held in the shared GlobalModule.TodaysBetfairRaces array, with
 * what the exchange API reports, sorting each bet into the race's matched, unmatched, lapsed or
 * void lists and counting only matched bets that are new. GetBetUpdates(int, List, List) makes
 * sure the four lists exist and then hands off to GetMatchedAndUnmatchedBets, which reads the
 * cached BetsByReference and BetsByID dictionaries instead of calling the API. GetMUBets and
 * GetClearedBets call ListCurrentBetsByMarket and ListClearedBetsByMarket directly and zero
 * GlobalModule.CommsProblemCount after a call returns (GetClearedBets only for a non-null list).
 * On an APINGException they increment that count and return -99. The other helpers sum profit
 * across betting systems, start background price and catalogue tasks, read the local database
 * version, turn course and horse data into numeric codes, find runner indexes, and load horse
 * attributes from a remote database into slistHorseData.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Net.Mail;
using System.Net.Sockets; 
using System.Media;
using System.Threading;
using System.Security;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.AccessControl;
using Ionic.Zip;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using System.Web.Services.Protocols;
using TBEInterfaces;
using SyveVo.Tasks;
using PelmeLin;
using MIVEFEN.Data;
using BitFactory.Logging;

namespace SyveVo
{
    #region Forms Code
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Returns 0 when AllBets is null. It returns 1 without touching any list when AllTestBets
        /// has exactly as many entries as AllBets. Otherwise it returns the number of newly matched
        /// bets found by GetMatchedAndUnmatchedBets.
        /// </summary>
        public int GetBetUpdates(int nRace, List<string> AllBets, List<string> AllTestBets)
        {
            Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace},GetBetUpdates called.");

            if (AllBets == null)
            {
                Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace},GetBetUpdates - AllBets is null");
                return 0;
            }

            if (AllTestBets != null)
            {
                // Only the two counts are compared, not the IDs, so 3 bet IDs and 3 test IDs
                // return 1 even if the IDs differ.
                if (AllTestBets.Count == AllBets.Count)
                    return 1;
            }
            Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace},GetBetUpdates - AllBets={AllBets.Count}");
            // The four per-race lists are created only when null, so bets stored by earlier calls
            // are kept and the Add calls further down always have a list to work on.
            if (GlobalModule.TodaysBetfairRaces[nRace].MatchedBets == null)
            {
                GlobalModule.TodaysBetfairRaces[nRace].MatchedBets = new ArrayList();
            }

            if (GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets == null)
            {
                GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets = new ArrayList();
            }

            if (GlobalModule.TodaysBetfairRaces[nRace].LapsedBets == null)
            {
                GlobalModule.TodaysBetfairRaces[nRace].LapsedBets = new ArrayList();
            }

            if (GlobalModule.TodaysBetfairRaces[nRace].VoidBets == null)
            {
                GlobalModule.TodaysBetfairRaces[nRace].VoidBets = new ArrayList();
            }

            return GetMatchedAndUnmatchedBets(nRace, AllBets, AllTestBets);
        }

        /// <summary>
        /// Classifies this race's bets from the cached dictionaries and returns how many matched
        /// bets were added to the race's MatchedBets list. Bets already present, unmatched bets and
        /// placeholders do not add to the count. MatchedOrUnmatchedBetsByMarket and
        /// NewUnmatchedBets record what this pass saw, so the BetsByID pass and the final AllBets
        /// loop can tell which IDs are already accounted for.
        /// </summary>
        private int GetMatchedAndUnmatchedBets(int nRace, List<string> AllBets, List<string> AllTestBets)
        {
            int nRetVal = 0;

            // An empty ID list means there is nothing to reconcile, so the caches are not read at
            // all.
            if ((AllBets == null) || (AllBets.Count == 0))
                return 0;

            List<TBEBet> MatchedOrUnmatchedBetsByMarket = new List<TBEBet>();
            List<TBEBet> NewUnmatchedBets = new List<TBEBet>();

            // A null dictionary is replaced with an empty one and stored globally, so the loop
            // below runs zero times instead of throwing.
            if (GlobalModule.BetsByReference == null)
            {
                if (GlobalModule.LogErrors)
                {
                    Utils.LogDebug(GlobalModule.DebugLog, "GlobalModule.BetsByReference is NULL!!");
                }
                GlobalModule.BetsByReference = new Dictionary<string, TBEBet>();
            }

            // Counts entries in BetsByReference that have a null key or value. Any nonzero count
            // triggers a second scan over GlobalModule.BetsByID further down.
            int intNullBets = 0;

            foreach (KeyValuePair<string, TBEBet> kvp in GlobalModule.BetsByReference)
            {
                // A null entry cannot be classified, so it is logged, counted and skipped.
                if ((kvp.Key == null) || (kvp.Value == null))
                {
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, $"Bet details are NULL for reference { ((kvp.Key == null) ? "[null_key]" : kvp.Key ) }");
                    }
                    intNullBets += 1;
                    continue;
                }

                // Entries with no market ID cannot be tied to a race and are only logged. Entries
                // for other markets are skipped without logging.
                if (!string.IsNullOrEmpty(kvp.Value.MarketId))
                {
                    if (kvp.Value.MarketId == GlobalModule.TodaysBetfairRaces[nRace].MarketID)
                    {
                        if (GlobalModule.LogErrors)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, $"{nRace},Bet Reference:{ kvp.Key } Bet ID:{ ( string.IsNullOrEmpty( kvp.Value.BetId ) ? "[]" : kvp.Value.BetId ) } SizeMatched:{ kvp.Value.SizeMatched :F2}");
                        }
                        // Both MATCHED and COMPLETE count as matched. Every other status value
                        // falls into the unmatched branch.
                        if ((kvp.Value.BetMatchedStatus == TBEBetMatchedStatus.BetMatchedStatus_MATCHED) ||
                            (kvp.Value.BetMatchedStatus == TBEBetMatchedStatus.BetMatchedStatus_COMPLETE)) // matched
                        {
                            MatchedOrUnmatchedBetsByMarket.Add(kvp.Value);

                            // A result of -1 is taken to mean the bet is not yet in this race's
                            // MatchedBets. Only then is it added and counted, so running this
                            // again over the same cache does not count the bet twice.
                            int betIndex = Utils.GetMatchedBetIndex(nRace, kvp.Value.BetId);

                            if (betIndex == -1)
                            {
                                nRetVal += 1;

                                GlobalModule.TodaysBetfairRaces[nRace].MatchedBets.Add(kvp.Value);
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Matched bet received. Bet ID: { kvp.Value.BetId } MatchedStake: { kvp.Value.SizeMatched :F2} Odds: { kvp.Value.AverageMatchedPrice :F2} Matched At:{ kvp.Value.MatchedDate :HH:mm:ss.fff} BetMatchedStatus:{ kvp.Value.BetMatchedStatus}");
                                }
                            }
                            else
                            {
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Matched bet received again or not found!! Reference:{ kvp.Key } Id:{ ( string.IsNullOrEmpty( kvp.Value.BetId ) ? "[]" : kvp.Value.BetId ) } MatchedStake: { kvp.Value.SizeMatched :F2} Odds: { kvp.Value.AverageMatchedPrice :F2} Matched At:{ kvp.Value.MatchedDate :HH:mm:ss.fff} BetMatchedStatus:{ kvp.Value.BetMatchedStatus}");
                                }
                            }
                        }
                        else // unmatched
                        {
                            // The bet goes into the local list whether or not it is new, so the
                            // final AllBets loop treats its ID as known.
                            NewUnmatchedBets.Add(kvp.Value);

                            // Uses the same -1 rule as for matched bets, but adding an unmatched
                            // bet never raises the return value.
                            if (Utils.GetUnmatchedBetIndex(nRace, kvp.Value.BetId) == -1)
                            {
                                GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets.Add(kvp.Value);
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Unmatched bet received. Reference: { kvp.Value.BetId }");
                                }
                            }
                            else
                            {
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Unmatched bet received again or not found! Reference:{ kvp.Value.TBEReference } Id:{ ( string.IsNullOrEmpty( kvp.Value.BetId ) ? "[]" : kvp.Value.BetId ) }");
                                }

                            }
                        }
                    }
                }
                else
                {
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, $"MarketID is NULL for reference { kvp.Key }");
                    }
                }

            }

            // Runs only when some BetsByReference entries were null. It applies the same market
            // filter and status split to BetsByID, but it first checks the local lists by BetId,
            // so a bet already handled in the first pass is neither added nor counted again.
            if (intNullBets > 0)
            {
                foreach (KeyValuePair<string, TBEBet> kvp in GlobalModule.BetsByID)
                {
                    if ((kvp.Key == null) || (kvp.Value == null))
                    {
                        if (GlobalModule.LogErrors)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, $"Bet details are NULL for ID {((kvp.Key == null) ? "[null_key]" : kvp.Key)}");
                        }
                        continue;
                    }
                    if (!string.IsNullOrEmpty(kvp.Value.MarketId))
                    {
                        if (kvp.Value.MarketId == GlobalModule.TodaysBetfairRaces[nRace].MarketID)
                        {
                            if (GlobalModule.LogErrors)
                            {
                                Utils.LogDebug(GlobalModule.DebugLog, $"{nRace},Bet ID:{kvp.Key} Bet Reference:{(string.IsNullOrEmpty(kvp.Value.BetId) ? "[]" : kvp.Value.BetId)} SizeMatched:{kvp.Value.SizeMatched :F2}");
                            }
                            if ((kvp.Value.BetMatchedStatus == TBEBetMatchedStatus.BetMatchedStatus_MATCHED) ||
                                (kvp.Value.BetMatchedStatus == TBEBetMatchedStatus.BetMatchedStatus_COMPLETE)) // matched
                            {
                                // Example: a bet with ID "A" taken from BetsByReference sits at
                                // index 0 of MatchedOrUnmatchedBetsByMarket, so this returns 0 and
                                // the whole block is skipped for its BetsByID entry.
                                if (GetConsolidatedMUBetIndex(MatchedOrUnmatchedBetsByMarket, kvp.Value.BetId) == -1) // need to add
                                {
                                    MatchedOrUnmatchedBetsByMarket.Add(kvp.Value);

                                    int betIndex = Utils.GetMatchedBetIndex(nRace, kvp.Value.BetId);

                                    if (betIndex == -1)
                                    {
                                        nRetVal += 1;

                                        GlobalModule.TodaysBetfairRaces[nRace].MatchedBets.Add(kvp.Value);
                                        if (GlobalModule.LogErrors)
                                        {
                                            Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Matched bet received. Bet ID: { kvp.Value.BetId } MatchedStake: { kvp.Value.SizeMatched :F2} Odds: { kvp.Value.AverageMatchedPrice :F2} Matched At:{ kvp.Value.MatchedDate :HH:mm:ss.fff} BetMatchedStatus:{ kvp.Value.BetMatchedStatus}");
                                        }
                                    }
                                    else
                                    {
                                        if (GlobalModule.LogErrors)
                                        {
                                            Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Matched bet received again or not found!! Reference:{ kvp.Key } Id:{ ( string.IsNullOrEmpty( kvp.Value.BetId ) ? "[]" : kvp.Value.BetId ) } MatchedStake: { kvp.Value.SizeMatched :F2} Odds: { kvp.Value.AverageMatchedPrice :F2} Matched At:{ kvp.Value.MatchedDate :HH:mm:ss.fff} BetMatchedStatus:{ kvp.Value.BetMatchedStatus}");
                                        }
                                    }

                                }
                            }
                            else // unmatched
                            {
                                // Same de-duplication against the bets already sorted as unmatched
                                // in this call.
                                if (GetConsolidatedMUBetIndex(NewUnmatchedBets, kvp.Value.BetId) == -1) // need to add
                                {
                                    NewUnmatchedBets.Add(kvp.Value);

                                    if (Utils.GetUnmatchedBetIndex(nRace, kvp.Value.BetId) == -1)
                                    {
                                        GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets.Add(kvp.Value);
                                        if (GlobalModule.LogErrors)
                                        {
                                            Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Unmatched bet received. Reference: { kvp.Value.BetId }");
                                        }
                                    }
                                    else
                                    {
                                        if (GlobalModule.LogErrors)
                                        {
                                            Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Unmatched bet received again or not found! Reference:{ kvp.Value.TBEReference } Id:{ ( string.IsNullOrEmpty( kvp.Value.BetId ) ? "[]" : kvp.Value.BetId ) }");
                                        }

                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (GlobalModule.LogErrors)
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, $"MarketID is NULL for reference { kvp.Key }");
                        }
                    }

                }
            }

            // The final pass over the IDs passed in does nothing when AllTestBets is null.
            // Otherwise, an ID that is not a test ID, not empty, not seen in either local list and
            // not a key of BetsByID gets a placeholder in UnmatchedBets.
            for (int i = 0; i < AllBets.Count; i++)
            {
                if (AllTestBets != null)
                {
                    if (!AllTestBets.Contains(AllBets[i]))
                    {
                        if (!string.IsNullOrEmpty(AllBets[i]))
                        {
                            int indexMOU1 = GetConsolidatedMUBetIndex(MatchedOrUnmatchedBetsByMarket, AllBets[i]);
                            int indexU1 = GetConsolidatedMUBetIndex(NewUnmatchedBets, AllBets[i]);

                            if ((indexMOU1 == -1) && (indexU1 == -1))
                            {
                                // An ID that is a key of BetsByID gets no placeholder even when
                                // neither pass classified it, for example when it belongs to
                                // another market or when the BetsByID pass did not run.
                                if (!GlobalModule.BetsByID.ContainsKey(AllBets[i]))
                                {
                                    // The placeholder carries only the BetId. Its other fields
                                    // keep whatever values a new TBEBet starts with.
                                    TBEBet unmatchedBetTBD = new TBEBet();
                                    unmatchedBetTBD.BetId = AllBets[i];
                                    GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets.Add(unmatchedBetTBD);
                                    if (GlobalModule.LogErrors)
                                    {
                                        Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Bet status not returned by ListCurrentBets - treated as unmatched. Reference: { AllBets[i] }");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Only bets added to MatchedBets during this call were counted.
            return nRetVal;
        }

        /// <summary>
        /// Fetches settled results for this race's market since lastRefresh and merges them:
        /// SETTLED bets go to MatchedBets, VOIDED to VoidBets and LAPSED to UnmatchedBets. Returns
        /// the number of newly added matched bets, 0 with retryRequired set on a null response, or
        /// -99 on an APINGException.
        /// </summary>
        private int GetClearedBets(int nRace, List<string> AllBets, List<string> AllTestBets, DateTime lastRefresh, out bool retryRequired)
        {
            List<TBEBet> settledBets;
            int nRetVal = 0;
            int nMatched = 0;
            // An out parameter must be assigned on every path, so it starts false and only a null
            // response or a missing ID sets it.
            retryRequired = false;

            try
            {
                HashSet<string> marketsToCheck = new HashSet<string>();
                marketsToCheck.Add(GlobalModule.TodaysBetfairRaces[nRace].MarketID);

                // lastRefresh is raised to no earlier than midnight at the start of yesterday.
                // Example: called at 14:00 with lastRefresh three days back, the request uses
                // 00:00 of the previous day, while a lastRefresh of 09:00 today is passed through
                // unchanged.
                DateTime oldestSettleRefresh = DateTime.Now.Date.AddDays(-1);

                if (lastRefresh < oldestSettleRefresh)
                    lastRefresh = DateTime.Now.Date.AddDays(-1);

                // The set holds just this race's MarketID, and ExchangeID is taken from the same
                // race entry.
                settledBets = GlobalModule.TheAPI.ListClearedBetsByMarket(GlobalModule.TodaysBetfairRaces[nRace].ExchangeID, marketsToCheck, lastRefresh); 
                if (settledBets != null)
                {
                    // This total is only logged; it is replaced with the new-matched count once
                    // classification finishes.
                    nRetVal = settledBets.Count;
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, $"GetClearedBets - { nRetVal } bets returned");
                    }
                    GlobalModule.CommsProblemCount = 0;

                    List<TBEBet> MatchedBetsByMarket = new List<TBEBet>();
                    List<TBEBet> UnmatchedBetsByMarket = new List<TBEBet>();
                    List<TBEBet> VoidBetsByMarket = new List<TBEBet>();

                    // Bets with a status other than SETTLED, VOIDED or LAPSED are ignored and are
                    // not recorded in any local list.
                    foreach (TBEBet bfBet in settledBets)
                    {
                        if (bfBet.BetStatus == TBEBetStatus.BetStatus_SETTLED) // matched
                        {
                            MatchedBetsByMarket.Add(bfBet);

                            // A bet already in MatchedBets is not added again. Instead its stored
                            // object is updated in place with the settled average price, matched
                            // size and profit/loss.
                            int nIdx = Utils.GetMatchedBetIndex(nRace, bfBet.BetId);

                            if (nIdx == -1)
                            {
                                nMatched += 1;
                                GlobalModule.TodaysBetfairRaces[nRace].MatchedBets.Add(bfBet);
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Matched bet received. Reference: { bfBet.BetId } MatchedStake: { bfBet.SizeMatched :F2} Odds: { bfBet.AverageMatchedPrice :F2} Matched At:{ bfBet.MatchedDate :HH:mm:ss.fff}");
                                }
                            }
                            else
                            {
                                ((TBEBet)GlobalModule.TodaysBetfairRaces[nRace].MatchedBets[nIdx]).AverageMatchedPrice = bfBet.AverageMatchedPrice;
                                ((TBEBet)GlobalModule.TodaysBetfairRaces[nRace].MatchedBets[nIdx]).SizeMatched = bfBet.SizeMatched;
                                ((TBEBet)GlobalModule.TodaysBetfairRaces[nRace].MatchedBets[nIdx]).ProfitLoss = bfBet.ProfitLoss;
                            }
                        }
                        else if (bfBet.BetStatus == TBEBetStatus.BetStatus_VOIDED) // voided
                        {
                            // The local VoidBetsByMarket list is filled even for known bets, so
                            // the check over AllBets below sees the ID.
                            VoidBetsByMarket.Add(bfBet);
                            if (Utils.GetVoidBetIndex(nRace, bfBet.BetId) == -1)
                            {
                                GlobalModule.TodaysBetfairRaces[nRace].VoidBets.Add(bfBet);
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Void bet received. Reference: { bfBet.BetId }");
                                }
                            }
                            else
                            {
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Void bet received again! Reference: { bfBet.BetId }");
                                }
                            }
                        }
                        else if (bfBet.BetStatus == TBEBetStatus.BetStatus_LAPSED) // unmatched
                        {
                            // Lapsed settled bets are stored in UnmatchedBets here, unlike
                            // GetMUBets, which keeps lapsed bets in LapsedBets.
                            UnmatchedBetsByMarket.Add(bfBet);
                            if (Utils.GetUnmatchedBetIndex(nRace, bfBet.BetId) == -1)
                            {
                                GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets.Add(bfBet);
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Unmatched bet received. Reference: { bfBet.BetId }");
                                }
                            }
                            else
                            {
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Unmatched bet received again! Reference: { bfBet.BetId }");
                                }
                            }
                        }
                    }

                    // Every non-empty ID in AllBets that is not in AllTestBets must turn up as
                    // matched, lapsed or void in this response. Any ID that appears in none of
                    // them sets retryRequired and is logged.
                    for (int i = 0; i < AllBets.Count; i++)
                    {
                        if ((!AllTestBets.Contains(AllBets[i])) && (AllBets[i] != string.Empty))
                        {
                            int indexM = GetConsolidatedMUBetIndex(MatchedBetsByMarket, AllBets[i]);
                            int indexU = GetConsolidatedMUBetIndex(UnmatchedBetsByMarket, AllBets[i]);
                            int indexV = GetConsolidatedMUBetIndex(VoidBetsByMarket, AllBets[i]);

                            if ((indexM == -1) && (indexU == -1) && (indexV == -1))
                            {
                                retryRequired = true;
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Bet status not returned by ListClearedBets. Reference: { AllBets[i] }");
                                }
                            }
                        }
                    }

                    // Overwrites the earlier returned-bets total, so the result counts only
                    // matched bets newly added to the race.
                    nRetVal = nMatched;
                }
                else
                {
                    if (GlobalModule.LogErrors)
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, "GetClearedBets - null response received");
                    }
                    // A null list is treated as a failed read. It sets retryRequired but does not
                    // change CommsProblemCount.
                    retryRequired = true;
                }
            }
            catch (BetfairNGHorses.APINGException apiEx)
            {
                Utils.LogError($"ListClearedBets returned [{apiEx.ErrorCode}][{apiEx.ErrorDetails}]");
                // An invalid-session code clears the session token and sets NoSession. Every API
                // error increments CommsProblemCount, and -99 keeps a failure apart from a result
                // of zero new matches.
                if ( apiEx.ErrorCode == "INVALID_SESSION_INFORMATION" )
                {
                    GlobalModule.NoSession = true;
                    GlobalModule.sessionToken = string.Empty;
                }
                GlobalModule.CommsProblemCount++;
                nRetVal = -99;
            }

            return nRetVal;
        }

        /// <summary>
        /// Linear search by BetId that returns the first matching index, or -1. The loop condition
        /// stops at the first match, and a null or empty list returns -1 straight away. The
        /// comparison is ordinal string equality, so "a1" does not match "A1".
        /// </summary>
        private int GetConsolidatedMUBetIndex(List<TBEBet> muBets, string betReference)
        {
            int nRetVal = -1;
            if ((muBets == null) || (muBets.Count == 0))
                return nRetVal;

            for (int i = 0; (nRetVal == -1) && (i < muBets.Count); i++)
            {
                if (muBets[i].BetId == betReference)
                {
                    nRetVal = i;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Delegates to GetMUBets. The market queried is the MarketID stored on the race entry.
        /// </summary>
        public int GetBetUpdates(int nRace, int MarketID)
        {
            return GetMUBets(nRace, MarketID);
        }

        /// <summary>
        /// Fetches current bets for the race's market and classifies each by its size fields, in
        /// this order. A matched amount of at least 0.01 makes the bet matched. Otherwise a lapsed
        /// size equal to its size within 0.01 makes it lapsed, and a voided size within 0.01 makes
        /// it void; anything else is unmatched. Example: Size 10, SizeMatched 4, SizeLapsed 6
        /// counts as matched, while Size 10, SizeMatched 0, SizeLapsed 10 counts as lapsed.
        /// </summary>
        public int GetMUBets(int nRace, int MarketID)
        {
            List<TBEBet> listMUBets = null;
            int nRetVal = 0;
            int nMatched = 0;

            try
            {
                HashSet<string> marketsToCheck = new HashSet<string>();
                marketsToCheck.Add(GlobalModule.TodaysBetfairRaces[nRace].MarketID);

                // The problem count is reset only after the call returns without error. A failure in
                // the catch block below then increments it from its previous value.
                listMUBets = GlobalModule.TheAPI.ListCurrentBetsByMarket(GlobalModule.TodaysBetfairRaces[nRace].ExchangeID, marketsToCheck);
                GlobalModule.CommsProblemCount = 0;

                // A null or empty response skips list creation and classification entirely, so the
                // method returns 0.
                if ((listMUBets != null) && (listMUBets.Count > 0))
                {
                    if (GlobalModule.TodaysBetfairRaces[nRace].MatchedBets == null)
                    {
                        GlobalModule.TodaysBetfairRaces[nRace].MatchedBets = new ArrayList();
                    }

                    if (GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets == null)
                    {
                        GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets = new ArrayList();
                    }

                    if (GlobalModule.TodaysBetfairRaces[nRace].LapsedBets == null)
                    {
                        GlobalModule.TodaysBetfairRaces[nRace].LapsedBets = new ArrayList();
                    }

                    if (GlobalModule.TodaysBetfairRaces[nRace].VoidBets == null)
                    {
                        GlobalModule.TodaysBetfairRaces[nRace].VoidBets = new ArrayList();
                    }

                    foreach (TBEBet bfBet in listMUBets)
                    {
                        // The 0.01 threshold treats any matched amount of at least one hundredth
                        // as matched, even when the rest of the bet lapsed or was voided.
                        if (bfBet.SizeMatched >= 0.01) // matched
                        {
                            // For a bet already stored, Price and Size are overwritten with the
                            // average matched price and the matched size. Example: a stored bet
                            // for 10 at 3.0 that matched 4 at an average of 3.1 becomes Size 4,
                            // Price 3.1.
                            int nIdx = Utils.GetMatchedBetIndex(nRace, bfBet.BetId);
                            if (nIdx == -1)
                            {
                                nMatched += 1;
                                GlobalModule.TodaysBetfairRaces[nRace].MatchedBets.Add(bfBet);
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Matched bet received. Reference: { bfBet.BetId } MatchedStake: { bfBet.Size :F2} Odds: { bfBet.Price :F2} Matched At:{ bfBet.MatchedDate :HH:mm:ss.fff}");
                                }
                            }
                            else
                            {
                                ((TBEBet)GlobalModule.TodaysBetfairRaces[nRace].MatchedBets[nIdx]).Price = bfBet.AverageMatchedPrice;
                                ((TBEBet)GlobalModule.TodaysBetfairRaces[nRace].MatchedBets[nIdx]).Size = bfBet.SizeMatched;
                            }
                        }
                        else if (Math.Abs(bfBet.Size - bfBet.SizeLapsed) < 0.01) // lapsed
                        {
                            if (Utils.GetLapsedBetIndex(nRace, bfBet.BetId) == -1)
                            {
                                GlobalModule.TodaysBetfairRaces[nRace].LapsedBets.Add(bfBet);
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Lapsed bet received. Reference: { bfBet.BetId }");
                                }
                            }
                            else
                            {
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Lapsed bet received again! Reference: { bfBet.BetId }");
                                }
                            }
                        }
                        else if (Math.Abs(bfBet.Size - bfBet.SizeVoided) < 0.01) // voided
                        {
                            if (Utils.GetVoidBetIndex(nRace, bfBet.BetId) == -1)
                            {
                                GlobalModule.TodaysBetfairRaces[nRace].VoidBets.Add(bfBet);
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Void bet received. Reference: { bfBet.BetId }");
                                }
                            }
                            else
                            {
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Void bet received again! Reference: { bfBet.BetId }");
                                }
                            }
                        }
                        else // unmatched
                        {
                            if (Utils.GetUnmatchedBetIndex(nRace, bfBet.BetId) == -1)
                            {
                                GlobalModule.TodaysBetfairRaces[nRace].UnmatchedBets.Add(bfBet);
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Unmatched bet received. Reference: { bfBet.BetId }");
                                }
                            }
                            else
                            {
                                if (GlobalModule.LogErrors)
                                {
                                    Utils.LogDebug(GlobalModule.DebugLog, $"{ nRace },Unmatched bet received again! Reference: { bfBet.BetId }");
                                }
                            }
                        }
                    }
                }

                nRetVal = nMatched;
            }
            catch (BetfairNGHorses.APINGException apiEx)
            {
                Utils.LogError($"ListCurrentBets returned [{apiEx.ErrorCode}][{apiEx.ErrorDetails}]");
                if (apiEx.ErrorCode == "INVALID_SESSION_INFORMATION")
                {
                    GlobalModule.NoSession = true;
                    GlobalModule.sessionToken = string.Empty;
                }
                GlobalModule.CommsProblemCount++;
                // Same failure handling as GetClearedBets: the problem count rises and -99 marks
                // the failure.
                nRetVal = -99;
            }

            return nRetVal;
        }

        /// <summary>
        /// Adds each BetId from betList that is not already in uniqueBetIDs and returns the list's
        /// total size. Calling it on several lists in turn with the same uniqueBetIDs therefore
        /// gives the number of distinct IDs across all of them. Example: passing [A,B] returns 2,
        /// and then passing [B,C] returns 3.
        /// </summary>
        private int GetUniqueBetCount(int nRace, ArrayList betList, ref List<string> uniqueBetIDs)
        {
            for (int i = 0; i < betList.Count; i++)
            {
                if (!uniqueBetIDs.Contains((((TBEBet)betList[i]).BetId)))
                {
                    uniqueBetIDs.Add((((TBEBet)betList[i]).BetId));
                }
            }

            return uniqueBetIDs.Count;
        }

        /// <summary>
        /// Get total live profit from all betting systems.
        /// </summary>
        public double GetCurrentLivePL()
        {
            int count;
            double current = 0;

            // A null systems array returns 0 instead of throwing.
            if (GlobalModule.bettingSystems == null)
            {
                return current;
            }

            for (count = 0; count < GlobalModule.bettingSystems.Length; count++)
            {
                // Each system's LiveProfit is added in array order, so the total depends only on
                // the current Parameters values.
                current += GlobalModule.bettingSystems[count].Parameters.LiveProfit;
            }

            return current;
        }

        /// <summary>
        /// Get total profit from all betting systems.
        /// </summary>
        public double GetCurrentPL()
        {
            int count;
            double current = 0;

            if (GlobalModule.bettingSystems == null)
            {
                return current;
            }

            for (count = 0; count < GlobalModule.bettingSystems.Length; count++)
            {
                // Adds live and test profit for each system. Example: a system with LiveProfit 5
                // and TestProfit -2 adds 3 to the total.
                current += GlobalModule.bettingSystems[count].Parameters.LiveProfit + GlobalModule.bettingSystems[count].Parameters.TestProfit;
            }

            return current;
        }

        /// <summary>
        /// Get total test profit from all betting systems.
        /// </summary>
        public double GetCurrentTestPL()
        {
            int count;
            double current = 0;

            if (GlobalModule.bettingSystems == null)
            {
                return current;
            }

            for (count = 0; count < GlobalModule.bettingSystems.Length; count++)
            {
                current += GlobalModule.bettingSystems[count].Parameters.TestProfit;
            }

            return current;
        }

        /// <summary>
        /// Returns at once after starting a background thread, which in turn starts a second
        /// background thread to run GetMarketPricesCompressedTask.PerformTask. Background threads
        /// do not keep the process alive at exit. Only errors raised while creating or starting the
        /// first thread are caught here; the task's results are not reported back to this method.
        /// </summary>
        public void GetCurrentPrices(string marketReqID)
        {
            try
            {
                Thread pricesThread = new Thread(new ParameterizedThreadStart(GetCurrentPricesThread));
                pricesThread.IsBackground = true;
                pricesThread.Start(marketReqID);
            }
            catch (Exception ex)
            {
                Utils.LogException($"Error in GetCurrentPrices ({marketReqID})",ex);
                DisplayError(ex.Message, 5);
            }
        }

        /// <summary>
        /// The argument must be a string, because the cast throws otherwise and the catch below
        /// logs it. Each call builds a new task instance and binds its PerformTask to the thread.
        /// </summary>
        public void GetCurrentPricesThread(object marketReqID)
        {
            try
            {
                Thread pricesThread = new Thread((((IApiTask)new GetMarketPricesCompressedTask((string)marketReqID))).PerformTask);
                pricesThread.IsBackground = true;
                pricesThread.Start();
            }
            catch (Exception ex)
            {
                Utils.LogException($"Error in GetCurrentPricesThread ({marketReqID})", ex);
                DisplayError(ex.Message, 5);
            }
        }

        /// <summary>
        /// Same two-step thread launch as GetCurrentPrices, but it runs GetMarketCatalogueTask for
        /// the requested market.
        /// </summary>
        public void GetMarketData(string marketReqID)
        {
            try
            {
                Thread marketsThread = new Thread(new ParameterizedThreadStart(GetMarketDataThread));
                marketsThread.IsBackground = true;
                marketsThread.Start(marketReqID);
            }
            catch (Exception ex)
            {
                Utils.LogException($"Error in GetMarketData ({marketReqID})", ex);
                DisplayError(ex.Message, 5);
            }
        }

        /// <summary>
        /// The catch covers only building the task and starting its thread, not errors inside
        /// PerformTask.
        /// </summary>
        public void GetMarketDataThread(object marketReqID)
        {
            try
            {
                Thread marketsThread = new Thread((((IApiTask)new GetMarketCatalogueTask((string)marketReqID))).PerformTask);
                marketsThread.IsBackground = true;
                marketsThread.Start();
            }
            catch (Exception ex)
            {
                Utils.LogException($"Error in GetMarketDataThread ({marketReqID})", ex);
                DisplayError(ex.Message, 5);
            }
        }

        /// <summary>
        /// Reads the first row of the Version table in the local database and returns its DBVersion
        /// column. A missing row and any exception, such as a failed connection, a missing table or
        /// a failed cast, all return 0.
        /// </summary>
        public static int GetDBVersion()
        {
            int nRetVal = 0;

            OleDbDataReader rdr = null;
            using (OleDbConnection cnSqlDb = new OleDbConnection(GlobalModule.DBConnection))
            {
                using (OleDbCommand versionCommand = new OleDbCommand("SELECT * FROM Version", cnSqlDb))
                {
                    try
                    {
                        cnSqlDb.Open();
                        rdr = versionCommand.ExecuteReader();
                        
                        if (rdr.Read())
                        { 
                            // The direct (int) cast requires the column to come back as a 32-bit
                            // integer. Any other type throws InvalidCastException, which the catch
                            // turns into 0.
                            nRetVal = (int)rdr["DBVersion"];
                        }
                    }
                    catch
                    {
                        nRetVal = 0;
                    }
                    finally
                    {
                        // The reader is closed before the connection, in the finally block, so
                        // both are released even after an exception.
                        if (rdr != null)
                        {
                            rdr.Close();
                        }

                        if (cnSqlDb != null)
                        {
                            cnSqlDb.Close();
                        }
                    }
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Returns a course type code: AW marked "X" gives 4, otherwise NH gives 2, otherwise Flat
        /// gives 1, and none gives 0. Only the first match in that order counts, so a course marked
        /// both AW and Flat gives 4. The test is exact, so "x" does not count.
        /// </summary>
        private static int GetHorseCourseTypeValue(CourseData courseInfo)
        {
            int nRetVal = 0;

            if (courseInfo.AW == "X")
            {
                nRetVal = 4;
            }
            else if (courseInfo.NH == "X")
            {
                nRetVal = 2;
            }
            else if (courseInfo.Flat == "X")
            {
                nRetVal = 1;
            }

            return nRetVal;
        }

        /// <summary>
        /// Meeting time types 1 and 2 pass through unchanged, and any other value, including 0,
        /// becomes 3.
        /// </summary>
        private static int GetHorseMeetingTimeTypeValue(CourseData courseInfo)
        {
            int nRetVal = 3;

            switch (courseInfo.MeetingTimeType)
            {
                case 1:
                    nRetVal = 1; // early
                    break;
                case 2:
                    nRetVal = 2; // late
                    break;
                default:
                    nRetVal = 3; // unknown
                    break;
            }

            return nRetVal;
        }

        /// <summary>
        /// Builds a bit sum: course winner adds 2, distance winner 4, course-and-distance winner 8
        /// and beaten favourite 16. Example: a course winner that was a beaten favourite gives 2 +
        /// 16 = 18. horseInfo is passed by ref but only read here.
        /// </summary>
        private static int GetHorseFlagsValue(ref HorseData horseInfo)
        {
            int nRetVal = 0;

            if (horseInfo.CourseWinner == "X")
            {
                nRetVal += 2;
            }

            if (horseInfo.DistanceWinner == "X")
            {
                nRetVal += 4;
            }

            if (horseInfo.CDWinner == "X")
            {
                nRetVal += 8;
            }

            if (horseInfo.BeatenFav == "X")
            {
                nRetVal += 16;
            }

            // 1 stands for a horse with none of the four flags, so the result is never 0.
            if (nRetVal == 0)
            {
                nRetVal = 1;
            }

            return nRetVal;
        }

        /// <summary>
        /// Returns the first index in the race's Runners whose ShortName exactly equals horseName.
        /// It returns -1 when nothing matches or Runners is null.
        /// </summary>
        private static int GetHorseIndex(int nRace, string horseName)
        {
            if (GlobalModule.TodaysBetfairRaces[nRace].Runners == null)
                return -1;

            int nRetVal = -1;

            for (int i = 0; (i < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length) && (nRetVal == -1); i++)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].Runners[i].ShortName == horseName)
                {
                    nRetVal = i;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Same search as the name overload, but compares SelectionID instead of ShortName.
        /// </summary>
        private static int GetHorseIndex(int nRace, long selectionID)
        {
            if (GlobalModule.TodaysBetfairRaces[nRace].Runners == null)
                return -1;

            int nRetVal = -1;

            for (int i = 0; (i < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length) && (nRetVal == -1); i++)
            {
                if (GlobalModule.TodaysBetfairRaces[nRace].Runners[i].SelectionID == selectionID)
                {
                    nRetVal = i;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Searches MarketInfo.Runners, not Runners, so the index it returns refers to
        /// MarketInfo.Runners. It returns -1 when Runners or MarketInfo is null or when no
        /// ShortName matches.
        /// </summary>
        private static int GetHorseIndex2(int nRace, string horseName)
        {
            if (GlobalModule.TodaysBetfairRaces[nRace].Runners == null)
                return -1;

            int nRetVal = -1;

            int i = 0;
            if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo != null)
            {
                for (; (i < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length) && (nRetVal == -1); i++)
                {
                    if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].ShortName == horseName)
                    {
                        nRetVal = i;
                    }
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Unless bypass is set, connects to the remote BetEngine catalog and loads every be_horses
        /// row as a HorseData entry into slistHorseData, keyed by short name. There is no catch, so
        /// any exception reaches the caller after the finally block closes the connection.
        /// </summary>
        public static void GetHorseSpecifics()
        {
            if (GlobalModule.bypass)
                return;

            HorseData nextHorse;

            const string connectionString = "Provider=SQLOLEDB;Data Source=203.0.113.10;Initial Catalog=BetEngine";
            // The user ID and password are not part of the constant; they are decrypted from
            // secureTag1 and secureTag2 with programPublisher when the method runs and appended in
            // that order.
            string cs = string.Format("{0};User ID={1}", connectionString, Utils.Decrypt(GlobalModule.secureTag1, GlobalModule.programPublisher));
            cs = string.Format("{0};Password={1}", cs, Utils.Decrypt(GlobalModule.secureTag2, GlobalModule.programPublisher));

            OleDbConnection myConnection = new OleDbConnection(cs);

            using (OleDbCommand updateServerCommand = new OleDbCommand())
            {
                try
                {
                    myConnection.Open();

                    updateServerCommand.CommandText = "SELECT be_short_name, be_sex, be_distance_winner, be_course_winner, be_cd_winner, be_beaten_fav FROM be_horses";

                    updateServerCommand.CommandType = CommandType.Text;

                    updateServerCommand.Connection = myConnection;

                    // Column positions follow the SELECT list, with 2 as distance winner and 3 as
                    // course winner. A database NULL in any column makes GetString throw, which
                    // ends the load with the rows read so far kept.
                    OleDbDataReader rdr = updateServerCommand.ExecuteReader();
                    while (rdr.Read())
                    {
                        nextHorse = new HorseData();
                        string shortName = rdr.GetString(0);
                        nextHorse.ShortName = shortName;
                        nextHorse.Gender = rdr.GetString(1);
                        nextHorse.CourseWinner = rdr.GetString(3);
                        nextHorse.DistanceWinner = rdr.GetString(2);
                        nextHorse.CDWinner = rdr.GetString(4);
                        nextHorse.BeatenFav = rdr.GetString(5);

                        // Each row is added with Add under its short name.
                        GlobalModule.slistHorseData.Add(shortName, nextHorse);
                    }
                }

                finally
                {
                    // Runs whether or not the query or a read threw, so the connection opened
                    // above is always closed.
                    myConnection.Close();
                }
            }
        }
    }
    #endregion
}

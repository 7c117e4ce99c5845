/*
 * Wraps the exchange's JSON-RPC client behind the IBettingAPI interface and turns its replies into
 * the TBE types the rest of the program uses. InitialiseClient must run first because it creates
 * TheClient, which most calls go through; Login or SetSessionID then supplies the session, and
 * SetAccountDetails must run before any bet is placed. Every call feeds shared failure counters
 * and sets NoSession when the exchange reports a dead session. SignalExit switches most methods
 * from rethrowing API errors to returning null or defaults. Bets are sent one instruction at a
 * time, stakes under the account minimum take a place, partial cancel and replace route, and price
 * calls copy fresh book data into tracked markets through UpdateMarket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BitFactory.Logging;
using BetfairNG;
using System.Net;
using System.IO;
using PelmeLin;
using TBEInterfaces;
using TelteDex;
using System.Threading;

namespace BetfairNGHorses
{
    /// <summary>
    /// One instance holds one client, one session id, one set of account details and the failure
    /// counters. Dispose releases the client, and InitialiseClient builds a new one, so a disposed
    /// instance can be brought back only by calling InitialiseClient again before any other call.
    /// </summary>
    public class BetfairNGHorses : IBettingAPI, IDisposable
    {
        /// <summary>
        /// These are process-wide ServicePointManager settings, so they apply to every HTTP
        /// connection in the process and not only to this instance. The client itself is not
        /// created here but in InitialiseClient, so a new instance cannot make calls until that has
        /// run.
        /// </summary>
        public BetfairNGHorses()
        {
            // Several market, price and bet requests can run at once, and the default per-host
            // limit of 2 would queue them.
            ServicePointManager.DefaultConnectionLimit = 30;
            // Without this, each POST waits for a 100-Continue reply before sending its body,
            // costing an extra round trip.
            ServicePointManager.Expect100Continue = false;
            // Only TLS 1.2 is offered. Older protocols are not negotiated.
            ServicePointManager.SecurityProtocol = (SecurityProtocolType)(SecurityProtocolType.Tls12);
        }

        #region Private
        /// <summary>
        /// Set only by SetAccountDetails. IsUnderBetfairMinimum and PlaceBelowMinBet read the
        /// currency minimums from it, so it must be set before any bet is placed through PlaceBets
        /// or PlaceBetRequests.
        /// </summary>
        private TBEAccountDetails AccountDetails;

        /// <summary>
        /// Account calls are counted apart from the other calls; GetCommsFailureCount reports the
        /// sum of the two.
        /// </summary>
        private int AccountCommsFailureCount = 0;
        /// <summary>
        /// Set by an INVALID_APP_KEY error in IsActivationRequired or KeepAlive, and by a Forbidden
        /// detail in LoadMarkets. No method in this class ever sets it back to false, so once
        /// raised it stays raised for the life of the instance.
        /// </summary>
        private bool ActivationRequired = false;
        /// <summary>
        /// Sent as the X-Application header by InvokeAPILogin and passed to the client in
        /// InitialiseClient. InitialiseClient replaces it only when the override is neither null
        /// nor empty.
        /// </summary>
        private string AppKey = "YOUR_APP_KEY";
        /// <summary>
        /// Once set, API errors are logged but no longer rethrown, so calls during shutdown return
        /// null or defaults instead of throwing.
        /// </summary>
        private bool Exiting = false;
        /// <summary>
        /// Counts a run of failures rather than a total: most calls reset it to 0 on any reply and
        /// add 1 on a null reply or an exception. Example: two failed price calls then one good one
        /// leave it at 0, not 2.
        /// </summary>
        private int GeneralCommsFailureCount = 0;
        private int KeepAliveCommsFailureCount = 0;
        /// <summary>
        /// Logging switch shared with the client. When it is DISABLED, every ErrorLog write and the
        /// DebugLog writes that test it are dropped even if a logger is set. SetLoggingTypes and
        /// InitialiseClient are the only places that change it.
        /// </summary>
        private TBELogMessageType LogData;
        /// <summary>
        /// Starts true, so IsSessionActive reports false until Login succeeds or SetSessionID is
        /// called. Any call that sees INVALID_SESSION_INFORMATION or NO_SESSION sets it back to
        /// true, and Logout sets it on success.
        /// </summary>
        private bool NoSession = true;
        /// <summary>
        /// Default stake for the price roll-up. Offers below this amount are merged into the next
        /// price level in returned prices.
        /// </summary>
        private int RollUpStakeLimit = 2;
        /// <summary>
        /// Passed to the client constructor by ref and overwritten by Login, Logout and
        /// SetSessionID. Of those three, only SetSessionID also calls the client's own SetSessionID
        /// with the new value.
        /// </summary>
        private string SessionID;
        /// <summary>
        /// Created by InitialiseClient, or by IsActivationRequired when no client exists yet, and
        /// set to null by Dispose. KeepAlive and SetCommsTimeout test it for null before use.
        /// </summary>
        private JSONRPCClient TheClient;
        /// <summary>
        /// Marker for a time that has not been set yet. It is written into new markets and into
        /// bets with no placed date.
        /// </summary>
        private static DateTime NullDate = new DateTime(1900, 1, 1, 0, 0, 0);
        /// <summary>
        /// DateTime's default value. It also counts as never refreshed, for markets whose times
        /// were never initialised.
        /// </summary>
        private static DateTime NullDate2 = new DateTime(1, 1, 1, 0, 0, 0);

        /// <summary>
        /// Any of the four loggers may be null, and each write in this class checks for that first.
        /// ErrorLog writes also require LogData not to be DISABLED, while some DebugLog writes test
        /// only for null. JSONLog and PriceLog are only handed to the client.
        /// </summary>
        public AsyncLogger DebugLog = null;
        public AsyncLogger ErrorLog = null;
        public AsyncLogger JSONLog = null;
        public AsyncLogger PriceLog = null;
        #endregion

        #region IBettingAPI Implementation
        /// <summary>
        /// Any failure is rethrown unless exiting, so the false result is only seen on shutdown.
        /// </summary>
        public bool ActivateToken(string token)
        {
            bool result = false;

            try
            {
                result = TheClient.activateApplicationSubscription(token);
                // Any reply at all, whether the activation returned true or false, clears the run
                // of general failures, since only an exception counts as a communication failure
                // here.
                GeneralCommsFailureCount = 0;
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                // Those two codes mean the session has gone. The flag lets callers see
                // IsSessionActive turn false and log in again.
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                // The message joins the exception text, the exchange error code, its details and
                // the request id, so a single log line carries everything needed to match the
                // failed request.
                string message = string.Format("activateApplicationSubscription: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                // A bare throw rethrows the same exception with its original stack trace. After
                // SignalExit the method instead falls through and returns false, which is the only
                // way that value comes back from a failure.
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                // Exceptions other than APINGException are counted and rethrown the same way, but
                // nothing is written to ErrorLog for them.
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }
            return result;
        }

        /// <summary>
        /// Cancels each bet in full, one call per bet. The return code is set by the last
        /// non-success: 0 for a concurrent-bets refusal, which is treated as still pending, -1 for
        /// no report, -2 for any other failure. It is 1 if all bets succeeded.
        /// </summary>
        public int CancelBets(List<TBECancelInstruction> theBets, string customerStrategyRef, out List<TBEBetResponse> theOrders, out TBEExecutionReportErrorCode errorCode)
        {
            // One report variable serves the whole loop; each pass either assigns CancelBet's
            // result or sets it to null in the catch, so a previous bet's report is never read for
            // the next bet.
            TBECancelExecutionReport report = null;
            // errorCode is shared by every bet in the list: each CancelBet call overwrites it, so
            // after the loop it holds the code from the last bet that was sent.
            errorCode = TBEExecutionReportErrorCode.ErrorUnknown;
            theOrders = new List<TBEBetResponse>();
            int response = 1;
            // theBets must not be null. An empty list skips the loop, leaves response at 1 and
            // ends with theOrders set to null.
            for (int i = 0; i < theBets.Count; i++)
            {
                try
                {
                    // CancelBet rethrows API errors unless exiting; the catch below takes them so
                    // one failing bet does not stop the rest. Exceptions of other types are not
                    // caught here and leave the loop.
                    report = CancelBet(theBets[i].Exchange, theBets[i].MarketId, theBets[i].BetId, theBets[i].TBEReference, out errorCode);
                }
                catch (APINGException ex)
                {
                    if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                    {
                        NoSession = true;
                    }
                    report = null;
                }

                // No report means the exchange gave no reply or an API error was caught above. The
                // bet is marked BetFailed with nothing cancelled, and errorCode carries whatever
                // CancelBet last set, which may still be ErrorUnknown.
                if (report == null)
                {
                    GeneralCommsFailureCount++;
                    response = -1;
                    TBEBet order = new TBEBet();
                    order.TBEReference = theBets[i].TBEReference;
                    order.MarketId = theBets[i].MarketId;
                    order.CustomerStrategyRef = customerStrategyRef;
                    order.BetId = theBets[i].BetId;
                    order.SizeCancelled = 0;
                    order.RequestType = TBEBetRequestType.BetCancel;
                    order.ProcessingStatus = TBEBetProcessingStatus.BetFailed;
                    order.ErrorCode = errorCode;
                    TBEBetResponse tbeBetResponse = new TBEBetResponse();
                    tbeBetResponse.TBEReference = order.TBEReference;
                    tbeBetResponse.BetRequestType = TBEBetRequestType.BetCancel;
                    tbeBetResponse.BetDetails = order;
                    theOrders.Add(tbeBetResponse);
                }
                else if (report.Status != TBEExecutionReportStatus.Success && report.InstructionReports[0].ErrorCode == TBEInstructionReportErrorCode.LimitActionDisallowedForConcurrentBets)
                {
                    // A concurrent-bets refusal is not a communication failure, so the counter is
                    // cleared like any other reply, and response 0 marks this bet as still
                    // pending.
                    GeneralCommsFailureCount = 0;
                    response = 0;
                    // Only the first instruction report is read, because CancelBet always sends
                    // exactly one instruction, so the first report belongs to this bet.
                    TBECancelInstructionReport instruction = report.InstructionReports[0];
                    TBEBet order = new TBEBet();
                    order.TBEReference = theBets[i].TBEReference;
                    order.MarketId = theBets[i].MarketId;
                    order.CustomerStrategyRef = customerStrategyRef;
                    order.BetId = theBets[i].BetId;
                    order.SizeCancelled = 0;
                    order.RequestType = TBEBetRequestType.BetCancel;
                    // Requested, rather than BetFailed or CancelFailure, keeps the bet open from
                    // the caller's point of view so it can be cancelled again.
                    order.ProcessingStatus = TBEBetProcessingStatus.Requested;
                    order.Status = report.Status;
                    order.ErrorCode = report.ErrorCode;
                    order.CancelInstructionReport = instruction;
                    TBEBetResponse tbeBetResponse = new TBEBetResponse();
                    tbeBetResponse.TBEReference = order.TBEReference;
                    tbeBetResponse.BetRequestType = TBEBetRequestType.BetCancel;
                    tbeBetResponse.BetDetails = order;
                    theOrders.Add(tbeBetResponse);
                }
                else if (report.Status != TBEExecutionReportStatus.Success)
                {
                    GeneralCommsFailureCount = 0;
                    // Any other exchange failure: the bet stays as it was on the exchange, nothing
                    // is cancelled, and the exchange's report-level error code is copied onto the
                    // order.
                    response = -2;
                    TBECancelInstructionReport instruction = report.InstructionReports[0];
                    TBEBet order = new TBEBet();
                    order.TBEReference = theBets[i].TBEReference;
                    order.MarketId = theBets[i].MarketId;
                    order.CustomerStrategyRef = customerStrategyRef;
                    order.BetId = theBets[i].BetId;
                    order.SizeCancelled = 0;
                    order.RequestType = TBEBetRequestType.BetCancel;
                    order.ProcessingStatus = TBEBetProcessingStatus.CancelFailure;
                    order.Status = report.Status;
                    order.ErrorCode = report.ErrorCode;
                    order.CancelInstructionReport = instruction;
                    TBEBetResponse tbeBetResponse = new TBEBetResponse();
                    tbeBetResponse.TBEReference = order.TBEReference;
                    tbeBetResponse.BetRequestType = TBEBetRequestType.BetCancel;
                    tbeBetResponse.BetDetails = order;
                    theOrders.Add(tbeBetResponse);
                }
                else
                {
                    GeneralCommsFailureCount = 0;
                    TBECancelInstructionReport instruction = report.InstructionReports[0];
                    TBEBet order = new TBEBet();
                    order.TBEReference = theBets[i].TBEReference;
                    order.MarketId = theBets[i].MarketId;
                    order.CustomerStrategyRef = customerStrategyRef;
                    order.BetId = theBets[i].BetId;
                    // Only the success branch reads the cancelled amount from the instruction
                    // report; every failure branch records 0.
                    order.SizeCancelled = instruction.SizeCancelled;
                    order.RequestType = TBEBetRequestType.BetCancel;
                    order.ProcessingStatus = TBEBetProcessingStatus.Normal;
                    order.Status = report.Status;
                    // ErrorUnknown is the code this class writes on every successful order, so on
                    // success it does not signal a problem.
                    order.ErrorCode = TBEExecutionReportErrorCode.ErrorUnknown;
                    order.CancelInstructionReport = instruction;
                    TBEBetResponse tbeBetResponse = new TBEBetResponse();
                    tbeBetResponse.TBEReference = order.TBEReference;
                    tbeBetResponse.BetRequestType = TBEBetRequestType.BetCancel;
                    tbeBetResponse.BetDetails = order;
                    theOrders.Add(tbeBetResponse);
                }
            }

            // Empty input gives a null list, not an empty one.
            if (theOrders.Count == 0) theOrders = null;

            return response;
        }

        /// <summary>
        /// A second call does nothing, because the client field is set to null after the first
        /// disposal.
        /// </summary>
        public void Dispose()
        {
            if (TheClient != null)
            {
                TheClient.Dispose();
                TheClient = null;
            }
        }

        public TBEAccountDetails GetAccountDetails(TBEExchangeType exchange)
        {
            TBEAccountDetails details = null;

            try
            {
                // Both the call and the conversion run inside the try, so an exception thrown
                // while converting is counted and rethrown in the same way as a network error.
                AccountDetailsResponse gadr = TheClient.getAccountDetails(exchange);

                details = AccountDetailsResponse.ToTBEAccountDetails(gadr);

                // A null conversion counts as a failure even though the call itself succeeded.
                AccountCommsFailureCount = details == null ? ++AccountCommsFailureCount : 0;
            }
            catch (APINGException ex)
            {
                // Account calls add to AccountCommsFailureCount, not the general counter, so a
                // failed account poll does not reset or inflate the market and bet run.
                ++AccountCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = string.Format("getAccountDetails: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++AccountCommsFailureCount;
                if (!Exiting) throw;
            }

            return details;
        }

        public TBEAccountFunds GetAccountFunds(TBEExchangeType exchange)
        {
            TBEAccountFunds funds = null;

            try
            {
                // The UK wallet is always read, whatever exchange value is passed in.
                AccountFundsResponse gafr = TheClient.getAccountFunds(exchange, TBEWallet.UKWallet);

                funds = AccountFundsResponse.ToTBEAccountFunds(gafr);

                // Same rule as GetAccountDetails: a null conversion adds 1 to the account run and
                // a good one clears it. Example: two null conversions then a good one go 1, 2, 0.
                AccountCommsFailureCount = funds == null ? ++AccountCommsFailureCount : 0;
            }
            catch (APINGException ex)
            {
                ++AccountCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = string.Format("getAccountFunds: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++AccountCommsFailureCount;
                if (!Exiting) throw;
            }

            return funds;
        }

        public string GetClientID()
        {
            // A null id from the client is returned as an empty string, so this method never
            // returns null.
            string theSSOid = TheClient.GetClientID();

            return theSSOid == null ? string.Empty : theSSOid;
        }

        public int GetCommsFailureCount()
        {
            // Sum of the general and account runs. Example: two failed fund calls then three
            // failed price calls report 5; one good price call then drops it to 2, because only
            // the general run resets.
            return GeneralCommsFailureCount + AccountCommsFailureCount;
        }

        public IList<CompetitionResult> GetCompetitions(string eventTypeID)
        {
            try
            {
                MarketFilter filter = new MarketFilter();
                // A blank id leaves the filter empty, so competitions for all sports are returned.
                if (!Utils.IsBlank(eventTypeID)) filter.EventTypeIds = new HashSet<string>() { eventTypeID };

                // Always queries the UK exchange, whatever exchange the caller uses elsewhere.
                IList<CompetitionResult> comps = TheClient.listCompetitions(TBEExchangeType.UK, filter);

                // A null list counts as a failure but is still returned to the caller as null.
                GeneralCommsFailureCount = comps == null ? ++GeneralCommsFailureCount : 0;

                return comps;
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = string.Format("listCompetitions: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            // Reached only after an exception while exiting, since every other path returns or
            // rethrows above.
            return null;
        }

        public IList<EventResult> GetEvents(string eventTypeID)
        {
            try
            {
                MarketFilter filter = new MarketFilter();
                // Same blank-id rule as GetCompetitions: with no id the filter stays empty and
                // events of every type are returned.
                if (!Utils.IsBlank(eventTypeID)) filter.EventTypeIds = new HashSet<string>() { eventTypeID };

                IList<EventResult> events = TheClient.listEvents(TBEExchangeType.UK, filter);

                GeneralCommsFailureCount = events == null ? ++GeneralCommsFailureCount : 0;

                return events;
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = string.Format("listEvents: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            // Reached only after an exception while exiting.
            return null;
        }

        public IList<EventTypeResult> GetEventTypes()
        {
            try
            {
                // An empty filter places no limit, so every event type is listed.
                MarketFilter filter = new MarketFilter();
                IList<EventTypeResult> eventTypes = TheClient.listEventTypes(TBEExchangeType.UK, filter);

                GeneralCommsFailureCount = eventTypes == null ? ++GeneralCommsFailureCount : 0;

                return eventTypes;
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = string.Format("listEventTypes: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            // Reached only after an exception while exiting.
            return null;
        }

        public TBEMarket GetMarket(TBEExchangeType exchange, string marketID)
        {
            TBEMarket result = null;

            try
            {
                MarketFilter filter = new MarketFilter();
                // The filter holds this one market id. An empty catalogue list leaves the result
                // null but still resets the counter, so a market that is not found is not a
                // communication failure.
                filter.MarketIds = new HashSet<string>();
                filter.MarketIds.Add(marketID);
                HashSet<MarketProjection> marketProjections = new HashSet<MarketProjection> { MarketProjection.EVENT, MarketProjection.MARKET_DESCRIPTION, MarketProjection.RUNNER_DESCRIPTION, MarketProjection.MARKET_START_TIME };
                // The cast requires the client to return a List. Only the first market is kept, so
                // the call limit is 1.
                var markets = (List<MarketCatalogue>)TheClient.listMarketCatalogue(exchange, filter, marketProjections, MarketSort.FIRST_TO_START, 1);

                // A null reply is the only case that counts as a failure here; an empty list is a
                // normal answer.
                if (markets != null)
                {
                    GeneralCommsFailureCount = 0;
                    if (markets.Count > 0)
                    {
                        // Unlike LoadMarkets, this does not go through CreateMarket, so DetailsID,
                        // the unset-time markers and the venue rules from CreateMarket are not
                        // applied to this result.
                        result = MarketCatalogue.ToTBEMarket(markets[0]);
                    }
                }
                else
                {
                    GeneralCommsFailureCount++;
                }
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = string.Format("listMarketCatalogue: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            return result;
        }

        /// <summary>
        /// Returns only markets whose books decoded. Null means no data at all, never an empty
        /// list.
        /// </summary>
        public List<TBEMarket> GetMarketPrices(TBEExchangeType exchange, List<string> marketList)
        {
            // A null list returns at once, before the client is called and without touching the
            // counter.
            if (marketList == null) return null;

            List<TBEMarket> marketData = null;
            string responseMessage = string.Empty;

            try
            {
                List<string> markets = new List<string>();
                // The ids are copied into a new list, so the client receives its own list separate
                // from the caller's.
                markets.AddRange(marketList);

                PriceProjection priceProjection = new PriceProjection();

                priceProjection.PriceData = new HashSet<PriceData> { PriceData.EX_BEST_OFFERS, PriceData.EX_TRADED, PriceData.SP_AVAILABLE, PriceData.SP_TRADED };
                // Virtual prices are requested so the offers match those shown on the exchange's
                // own site.
                priceProjection.Virtualise = true;
                ExBestOffersOverrides exBestOffersOverrides = new ExBestOffersOverrides();
                // Each request builds its projection afresh from RollUpStakeLimit, so a value set
                // by SetRollupStakeLimit takes effect from the next price request.
                exBestOffersOverrides.RollUpModel = RollUpModel.STAKE;
                exBestOffersOverrides.RollUpLimit = RollUpStakeLimit;
                priceProjection.ExBestOffersOverrides = exBestOffersOverrides;

                // The cast requires the client's IList to be a List. responseMessage receives the
                // raw reply text, and is used only in the debug lines below.
                var books = (List<MarketBook>)TheClient.listMarketBook(exchange, markets, priceProjection, out responseMessage);

                if (books != null)
                {
                    GeneralCommsFailureCount = 0;

                    // Books are decoded one by one; a bad book adds 1 to the counter and is
                    // skipped, so the rest still come back. Example: 3 books with 1 bad return 2
                    // markets and leave the counter at 1.
                    for (int i = 0; i < books.Count; i++)
                    {
                        TBEMarket data = MarketBook.ToTBEMarket(books[i]);

                        if (data == null)
                        {
                            GeneralCommsFailureCount++;
                            if (DebugLog != null) DebugLog.LogDebug(string.Format("Failed to decode market book:\n{0}", responseMessage));
                        }
                        else
                        {
                            // The list is created only on the first good book, which is why a
                            // reply with no decodable books returns null.
                            if (marketData == null) marketData = new List<TBEMarket>();
                            marketData.Add(data);
                        }
                    }
                }
                else
                {
                    // A null reply counts as a failure and leaves the result null.
                    GeneralCommsFailureCount++;
                }
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = $"listMarketBook: API-NG Exception: {ex.Message} / {ex.ErrorCode} / {ex.ErrorDetails} / {ex.RequestUUID}";
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            return marketData;
        }

        /// <summary>
        /// Returns null for a blank id, no books, or a book that failed to decode.
        /// </summary>
        public TBEMarket GetMarketPrices(TBEExchangeType exchange, string marketID)
        {
            TBEMarket marketData = null;

            string responseMessage = string.Empty;

            // A null or empty id returns before the client is called, and the counter is left
            // unchanged.
            if (string.IsNullOrEmpty(marketID)) return null;

            try
            {
                List<string> markets = new List<string>();
                markets.Add(marketID);

                PriceProjection priceProjection = new PriceProjection();

                priceProjection.PriceData = new HashSet<PriceData> { PriceData.EX_BEST_OFFERS, PriceData.EX_TRADED, PriceData.SP_AVAILABLE, PriceData.SP_TRADED };
                priceProjection.Virtualise = true;
                ExBestOffersOverrides exBestOffersOverrides = new ExBestOffersOverrides();
                exBestOffersOverrides.RollUpModel = RollUpModel.STAKE;
                exBestOffersOverrides.RollUpLimit = RollUpStakeLimit;
                priceProjection.ExBestOffersOverrides = exBestOffersOverrides;

                IList<MarketBook> books = TheClient.listMarketBook(exchange, markets, priceProjection, out responseMessage);

                if (books == null)
                {
                    GeneralCommsFailureCount++;
                    if (DebugLog != null) DebugLog.LogDebug(string.Format("Failed to decode market book:\n{0}", responseMessage));
                }
                else
                {
                    GeneralCommsFailureCount = 0;
                    // Only the first book is used. The request names a single market, so a reply
                    // with more than one book is unexpected.
                    if (books.Count >= 1)
                    {
                        marketData = MarketBook.ToTBEMarket(books[0]);

                        if (marketData == null)
                        {
                            GeneralCommsFailureCount++;
                            if (DebugLog != null) DebugLog.LogDebug(string.Format("Failed to decode market book:\n{0}", responseMessage));
                        }
                    }

                    if (DebugLog != null && books.Count > 1)
                    {
                        GeneralCommsFailureCount++;
                        DebugLog.LogDebug(string.Format("Unexpected extra data in market book:\n{0}", responseMessage));
                    }
                }
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = $"listMarketBook: API-NG Exception: {ex.Message} / {ex.ErrorCode} / {ex.ErrorDetails} / {ex.RequestUUID}";
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            return marketData;
        }

        /// <summary>
        /// Copies fresh prices into the market passed in and returns that same object, even when
        /// the refresh failed.
        /// </summary>
        public TBEMarket GetMarketPrices(TBEMarket theMarket)
        {
            TBEMarket marketData = null;

            string responseMessage = string.Empty;

            if (theMarket == null) return null;

            try
            {
                List<string> markets = new List<string>();
                // The market's own id and exchange drive the request, and theMarket itself is not
                // changed until a book has decoded.
                markets.Add(theMarket.MarketId);

                PriceProjection priceProjection = new PriceProjection();

                priceProjection.PriceData = new HashSet<PriceData> { PriceData.EX_BEST_OFFERS, PriceData.EX_TRADED, PriceData.SP_AVAILABLE, PriceData.SP_TRADED };
                priceProjection.Virtualise = true;
                ExBestOffersOverrides exBestOffersOverrides = new ExBestOffersOverrides();
                exBestOffersOverrides.RollUpModel = RollUpModel.STAKE;
                exBestOffersOverrides.RollUpLimit = RollUpStakeLimit;
                priceProjection.ExBestOffersOverrides = exBestOffersOverrides;

                IList<MarketBook> books = TheClient.listMarketBook(theMarket.Exchange, markets, priceProjection, out responseMessage);

                if (books == null)
                {
                    GeneralCommsFailureCount++;
                    if (DebugLog != null) DebugLog.LogDebug(string.Format("Failed to decode market book:\n{0}", responseMessage));
                }
                else
                {
                    GeneralCommsFailureCount = 0;
                    if (books.Count >= 1)
                    {
                        marketData = MarketBook.ToTBEMarket(books[0]);

                        if (marketData == null)
                        {
                            GeneralCommsFailureCount++;
                            if (DebugLog != null) DebugLog.LogDebug(string.Format("Failed to decode market book:\n{0}", responseMessage));
                        }
                        else
                        {
                            // UpdateMarket writes the new live fields into the caller's own
                            // object, and the caller sees them through the returned reference.
                            UpdateMarket(theMarket, marketData);
                        }
                    }

                    if (DebugLog != null && books.Count > 1)
                    {
                        GeneralCommsFailureCount++;
                        DebugLog.LogDebug(string.Format("Unexpected extra data in market book:\n{0}", responseMessage));
                    }
                }
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = $"listMarketBook: API-NG Exception: {ex.Message} / {ex.ErrorCode} / {ex.ErrorDetails} / {ex.RequestUUID}";
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            // A failed refresh returns the same object as a good one; TimeOddsRefreshed changes
            // only when UpdateMarket ran, so it is the field that shows whether prices were
            // refreshed.
            return theMarket;
        }

        /// <summary>
        /// Updates matching markets in place. Returns true on error, not success. A null list also
        /// returns true; books with no matching market are ignored.
        /// </summary>
        public bool GetMarketPrices(TBEExchangeType exchange, List<TBEMarket> marketList)
        {
            bool networkError = false;

            string responseMessage = string.Empty;

            if (marketList == null) return true;

            try
            {
                List<string> markets = new List<string>();
                // One request is sent for every market in the list, with ids taken in list order.
                for (int i = 0; i < marketList.Count; i++)
                {
                    markets.Add(marketList[i].MarketId);
                }

                PriceProjection priceProjection = new PriceProjection();
                priceProjection.PriceData = new HashSet<PriceData> { PriceData.EX_BEST_OFFERS, PriceData.EX_TRADED, PriceData.SP_AVAILABLE, PriceData.SP_TRADED };
                priceProjection.Virtualise = true;
                ExBestOffersOverrides exBestOffersOverrides = new ExBestOffersOverrides();
                exBestOffersOverrides.RollUpModel = RollUpModel.STAKE;
                exBestOffersOverrides.RollUpLimit = RollUpStakeLimit;
                priceProjection.ExBestOffersOverrides = exBestOffersOverrides;

                var books = (List<MarketBook>)TheClient.listMarketBook(exchange, markets, priceProjection, out responseMessage);

                if (books != null)
                {
                    GeneralCommsFailureCount = 0;

                    // Books are matched back to markets by MarketId, not by position, so the order
                    // of the reply does not matter.
                    for (int i = 0; i < books.Count; i++)
                    {
                        TBEMarket data = MarketBook.ToTBEMarket(books[i]);

                        if (data == null)
                        {
                            GeneralCommsFailureCount++;
                            if (DebugLog != null) DebugLog.LogDebug(string.Format("Failed to decode market book:\n{0}", responseMessage));
                        }
                        else
                        {
                            // If the same id appears twice in marketList, only the first entry is
                            // updated, because GetMarketIndex stops at the first match.
                            UpdateMarket(marketList, data);
                        }
                    }
                }
                else
                {
                    GeneralCommsFailureCount++;
                }
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = $"listMarketBook: API-NG Exception: {ex.Message} / {ex.ErrorCode} / {ex.ErrorDetails} / {ex.RequestUUID}";
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                // Unlike the other price calls, errors here are never rethrown, even when not
                // exiting.
                networkError = true;
            }
            catch (Exception)
            {
                // Other exceptions are swallowed too; the only sign of them is the true return and
                // the counter.
                ++GeneralCommsFailureCount;
                networkError = true;
            }

            // false means the request completed; books that failed to decode are counted but do
            // not make this true.
            return networkError;
        }

        /// <summary>
        /// The client is given null for its first argument and only race ids.
        /// </summary>
        public List<TBERaceDetails> GetRaceDetails(List<string> raceList)
        {
            if (raceList == null) return null;

            List<TBERaceDetails> raceDetails = null;
            string responseMessage = string.Empty;

            try
            {
                List<string> races = new List<string>();
                races.AddRange(raceList);

                var details = (List<RaceDetails>)TheClient.listRaceDetails(null, races);

                if (details != null)
                {
                    GeneralCommsFailureCount = 0;

                    for (int i = 0; i < details.Count; i++)
                    {
                        // Each decoded item is added and each failed one is counted and skipped,
                        // as in the list price call.
                        TBERaceDetails data = RaceDetails.ToTBERaceDetails(details[i]);

                        if (data == null)
                        {
                            GeneralCommsFailureCount++;
                            if (DebugLog != null) DebugLog.LogDebug(string.Format("Failed to retrieve race details:\n{0}", responseMessage));
                        }
                        else
                        {
                            if (raceDetails == null) raceDetails = new List<TBERaceDetails>();
                            raceDetails.Add(data);
                        }
                    }
                }
                else
                {
                    GeneralCommsFailureCount++;
                }
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                // This message uses ex.APIMessage where the other methods log ex.Message.
                string message = $"listRaceDetails: API-NG Exception: {ex.APIMessage} / {ex.ErrorCode} / {ex.ErrorDetails} / {ex.RequestUUID}";
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            return raceDetails;
        }

        public int GetRollupStakeLimit()
        {
            // The current roll-up limit, which every later price request sends.
            return RollUpStakeLimit;
        }

        /// <summary>
        /// Must run before any API call, because it creates the client; the session id is taken
        /// from the current SessionID.
        /// </summary>
        public void InitialiseClient(TBELogMessageType logData, AsyncLogger debugLogger, AsyncLogger errorLogger, AsyncLogger jsonLogger, AsyncLogger priceLogger, string overrideAppKey = null)
        {
            // Only a non-empty override replaces AppKey; null or empty keeps the key already held.
            if (overrideAppKey != null && overrideAppKey != string.Empty) AppKey = overrideAppKey;

            LogData = logData;

            DebugLog = debugLogger;
            ErrorLog = errorLogger;
            JSONLog = jsonLogger;
            PriceLog = priceLogger;

            // DefaultFormatterClass is a static setting of the logging library, so it applies to
            // loggers across the process, not only to this instance's.
            Logger.DefaultFormatterClass = typeof(MIVEFEN.Utils.LogEntryDateAndMessageFormatter);

            // Each call builds a client from the current AppKey, SessionID, loggers and LogData.
            // Session changes made after this reach the client only through SetSessionID.
            TheClient = new JSONRPCClient(AppKey, ref SessionID, debugLogger, errorLogger, jsonLogger, priceLogger, logData);
        }

        /// <summary>
        /// Returns an empty string on any failure, and the exception is only logged. Login then
        /// treats the result as a missing response.
        /// </summary>
        public string InvokeAPILogin(string endpoint, string postData)
        {
            string jsonResponse = string.Empty;

            try
            {
                // Login uses a plain HttpWebRequest rather than the JSON-RPC client, so none of
                // the client's timeout or logging settings apply to it.
                HttpWebRequest loginRequest = (HttpWebRequest)WebRequest.Create(endpoint);
                // Asks for compressed replies; AutomaticDecompression below inflates them before
                // the body is read.
                loginRequest.Headers.Add("Accept-Encoding", "gzip, deflate");
                // Sends the AppKey held at the time of the call, so an override given to
                // InitialiseClient must be in place before logging in.
                loginRequest.Headers.Add("X-Application", AppKey);
                loginRequest.Method = "POST";
                // The body is form-encoded, so values in postData must already be URL-escaped;
                // Login escapes the password with EncodePunctuation before building it.
                loginRequest.ContentType = "application/x-www-form-urlencoded";
                // Set values for the request headers.
                loginRequest.Accept = "application/json";
                loginRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                // Thirty seconds, in milliseconds.
                loginRequest.Timeout = 30000;
                loginRequest.KeepAlive = true;
                // The system proxy is used, and both the request and the proxy get the credentials
                // of the current security context.
                loginRequest.Proxy = WebRequest.DefaultWebProxy;
                loginRequest.Credentials = CredentialCache.DefaultCredentials;
                loginRequest.Proxy.Credentials = CredentialCache.DefaultCredentials;

                if (!string.IsNullOrEmpty(postData))
                {
                    // Disposing the writer flushes and closes the request stream, and that has to
                    // happen before GetResponse is called.
                    using (StreamWriter streamWriter = new StreamWriter(loginRequest.GetRequestStream()))
                    {
                        streamWriter.Write(postData);
                    }
                }

                // GetResponse throws a WebException for HTTP error statuses, so an error reply
                // lands in the catch below and yields an empty string.
                using (HttpWebResponse loginResponse = (HttpWebResponse)loginRequest.GetResponse())
                {
                    using (StreamReader streamReader = new StreamReader(loginResponse.GetResponseStream()))
                    {
                        jsonResponse = streamReader.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the status and body of a failed reply are
                // not kept.
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(ex.Message);
            }

            return jsonResponse;
        }

        /// <summary>
        /// Creates a client with no logging if needed. With testAccess, probes with a horse racing
        /// (event type 7) country list; INVALID_APP_KEY marks the app key as needing activation.
        /// The flag is never cleared here.
        /// </summary>
        public bool IsActivationRequired(bool testAccess)
        {
            // A client built here has logging switched off, and it stays as this instance's client
            // for later calls.
            if (TheClient == null) InitialiseClient(TBELogMessageType.DISABLED, null, null, null, null, null);

            if (testAccess)
            {
                try
                {
                    MarketFilter filter = new MarketFilter();
                    filter.EventTypeIds = new HashSet<string>() { "7" };

                    // The country list itself is thrown away; only whether the call throws, and
                    // with which code, matters.
                    IList<CountryCodeResult> countries = TheClient.listCountries(TBEExchangeType.UK, filter);

                    GeneralCommsFailureCount = 0;
                }
                catch (APINGException ex)
                {
                    ++GeneralCommsFailureCount;
                    if (ex.ErrorCode == "INVALID_APP_KEY") ActivationRequired = true;
                    if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                    {
                        NoSession = true;
                    }
                }
                catch (Exception)
                {
                    ++GeneralCommsFailureCount;
                }
            }

            // Without testAccess no call is made, and the flag left by earlier calls is returned
            // as it stands.
            return ActivationRequired;
        }

        public bool IsSessionActive()
        {
            // Reflects only the local flag; no call is made to the exchange to check the session.
            return !NoSession;
        }

        /// <summary>
        /// Returns false only when a client is missing, there is no response, or the status is not
        /// SUCCESS; those last two also mark the session as gone. An exception still returns true.
        /// </summary>
        public bool KeepAlive()
        {
            if (TheClient == null) return false;

            try
            {
                // A null reply is taken as a dead session, just like a non-SUCCESS status below.
                KeepAliveResponse response = TheClient.KeepAlive();
                if (response == null)
                {
                    NoSession = true;
                    return false;
                }
                else
                {
                    // Any reply, whatever its status, clears the keep-alive run.
                    KeepAliveCommsFailureCount = 0;
                }

                // The status is compared as a raw string; anything other than SUCCESS marks the
                // session gone.
                if (response.Status != "SUCCESS")
                {
                    NoSession = true;
                    return false;
                }
            }
            catch (APINGException ex)
            {
                // API errors here leave NoSession untouched, unlike in the other methods, so a
                // session error from KeepAlive alone does not mark the session gone.
                if (ex.ErrorCode == "INVALID_APP_KEY") ActivationRequired = true;
            }
            catch (Exception)
            {
            }

            // Reached after a good reply and after any exception.
            return true;
        }

        /// <summary>
        /// Runs four queries, for settled, voided, lapsed and cancelled bets, and merges them into
        /// one list. Settled bets are tagged BetWonFirstPrice, the others by their status. A query
        /// that returns null is skipped, so the list can be partial.
        /// </summary>
        public List<TBEBet> ListClearedBets(TBEExchangeType exchange, ISet<string> betIDs, ISet<string> marketList, ISet<string> customerOrderRefs, ISet<string> customerStrategyRefs, DateTime fromDate, DateTime? toDate = null)
        {
            List<TBEBet> bets = null;

            // One range is built and sent with all four status queries, so they cover the same
            // window.
            TimeRange tr = new TimeRange(fromDate, toDate);

            try
            {
                // Only this first query may leave an empty list from the conversion; later queries
                // add results only when they have any.
                ClearedOrderSummaryReport cosr = TheClient.listClearedOrders(exchange, betIDs, marketList, customerOrderRefs, customerStrategyRefs, BetStatus.SETTLED, tr);
                // A null report only counts as a failure; the remaining status queries still run.
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;

                    // Every settled bet gets the same BetWonFirstPrice tag, whatever its outcome;
                    // the status argument is the only thing that differs between the four
                    // conversions.
                    bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetWonFirstPrice, cosr);
                }

                cosr = TheClient.listClearedOrders(exchange, betIDs, marketList, customerOrderRefs, customerStrategyRefs, BetStatus.VOIDED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;

                    if (bets != null)
                    {
                        // Later results are appended only when their report holds orders, so an
                        // empty report adds nothing.
                        if (cosr.ClearedOrders != null && cosr.ClearedOrders.Count > 0) bets.AddRange(ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetVoid, cosr));
                    }
                    else
                    {
                        // If the settled query returned null, the first later report that comes
                        // back starts the list, even when it is empty.
                        bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetVoid, cosr);
                    }
                }

                cosr = TheClient.listClearedOrders(exchange, betIDs, marketList, customerOrderRefs, customerStrategyRefs, BetStatus.LAPSED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;

                    if (bets != null)
                    {
                        if (cosr.ClearedOrders != null && cosr.ClearedOrders.Count > 0) bets.AddRange(ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetLapsed, cosr));
                    }
                    else
                    {
                        bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetLapsed, cosr);
                    }
                }

                cosr = TheClient.listClearedOrders(exchange, betIDs, marketList, customerOrderRefs, customerStrategyRefs, BetStatus.CANCELLED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;

                    if (bets != null)
                    {
                        if (cosr.ClearedOrders != null && cosr.ClearedOrders.Count > 0) bets.AddRange(ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetCancelled, cosr));
                    }
                    else
                    {
                        bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetCancelled, cosr);
                    }
                }
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = string.Format("listClearedOrders: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            // The list runs settled, then voided, lapsed and cancelled, and is null only if every
            // query returned null. The counter reflects the last query: three good replies and a
            // null cancelled reply leave it at 1.
            return bets;
        }

        public List<TBEBet> ListClearedBetsByMarket(TBEExchangeType exchange, ISet<string> marketList, DateTime fromDate, DateTime? toDate = null)
        {
            List<TBEBet> bets = null;

            TimeRange tr = new TimeRange(fromDate, toDate);

            try
            {
                // Same four queries as ListClearedBets, filtered by market only.
                ClearedOrderSummaryReport cosr = TheClient.listClearedOrders(exchange, null, marketList, null, null, BetStatus.SETTLED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;

                    bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetWonFirstPrice, cosr);
                }

                cosr = TheClient.listClearedOrders(exchange, null, marketList, null, null, BetStatus.VOIDED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;

                    if (bets != null)
                    {
                        if (cosr.ClearedOrders != null && cosr.ClearedOrders.Count > 0) bets.AddRange(ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetVoid, cosr));
                    }
                    else
                    {
                        bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetVoid, cosr);
                    }
                }

                cosr = TheClient.listClearedOrders(exchange, null, marketList, null, null, BetStatus.LAPSED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;
                    if (bets != null)
                    {
                        if (cosr.ClearedOrders != null && cosr.ClearedOrders.Count > 0) bets.AddRange(ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetLapsed, cosr));
                    }
                    else
                    {
                        bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetLapsed, cosr);
                    }
                }

                cosr = TheClient.listClearedOrders(exchange, null, marketList, null, null, BetStatus.CANCELLED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;

                    if (bets != null)
                    {
                        if (cosr.ClearedOrders != null && cosr.ClearedOrders.Count > 0) bets.AddRange(ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetCancelled, cosr));
                    }
                    else
                    {
                        bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetCancelled, cosr);
                    }
                }
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = string.Format("listClearedOrders: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            return bets;
        }

        public List<TBEBet> ListClearedBetsByID(TBEExchangeType exchange, ISet<string> betIDs, DateTime fromDate, DateTime? toDate = null)
        {
            List<TBEBet> bets = null;

            TimeRange tr = new TimeRange(fromDate, toDate);

            try
            {
                // Same four queries as ListClearedBets, filtered by bet id only.
                ClearedOrderSummaryReport cosr = TheClient.listClearedOrders(exchange, betIDs, null, null, null, BetStatus.SETTLED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;
                    bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetWonFirstPrice, cosr);
                }

                cosr = TheClient.listClearedOrders(exchange, betIDs, null, null, null, BetStatus.VOIDED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;

                    if (bets != null)
                    {
                        if (cosr.ClearedOrders != null && cosr.ClearedOrders.Count > 0) bets.AddRange(ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetVoid, cosr));
                    }
                    else
                    {
                        bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetVoid, cosr);
                    }
                }

                cosr = TheClient.listClearedOrders(exchange, betIDs, null, null, null, BetStatus.LAPSED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;
                    if (bets != null)
                    {
                        if (cosr.ClearedOrders != null && cosr.ClearedOrders.Count > 0) bets.AddRange(ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetLapsed, cosr));
                    }
                    else
                    {
                        bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetLapsed, cosr);
                    }
                }

                cosr = TheClient.listClearedOrders(exchange, betIDs, null, null, null, BetStatus.CANCELLED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;

                    if (bets != null)
                    {
                        if (cosr.ClearedOrders != null && cosr.ClearedOrders.Count > 0) bets.AddRange(ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetCancelled, cosr));
                    }
                    else
                    {
                        bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetCancelled, cosr);
                    }
                }
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = string.Format("listClearedOrders: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            return bets;
        }

        public List<TBEBet> ListClearedBetsByRef(TBEExchangeType exchange, ISet<string> betRefs, DateTime fromDate, DateTime? toDate = null)
        {
            List<TBEBet> bets = null;

            TimeRange tr = new TimeRange(fromDate, toDate);

            try
            {
                // The refs go into the customer order reference position; bet ids, markets and
                // strategy refs are null.
                ClearedOrderSummaryReport cosr = TheClient.listClearedOrders(exchange, null, null, betRefs, null, BetStatus.SETTLED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;
                    bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetWonFirstPrice, cosr);
                }

                cosr = TheClient.listClearedOrders(exchange, null, null, betRefs, null, BetStatus.VOIDED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;

                    if (bets != null)
                    {
                        if (cosr.ClearedOrders != null && cosr.ClearedOrders.Count > 0) bets.AddRange(ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetVoid, cosr));
                    }
                    else
                    {
                        bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetVoid, cosr);
                    }
                }

                cosr = TheClient.listClearedOrders(exchange, null, null, betRefs, null, BetStatus.LAPSED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;
                    if (bets != null)
                    {
                        if (cosr.ClearedOrders != null && cosr.ClearedOrders.Count > 0) bets.AddRange(ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetLapsed, cosr));
                    }
                    else
                    {
                        bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetLapsed, cosr);
                    }
                }

                cosr = TheClient.listClearedOrders(exchange, null, null, betRefs, null, BetStatus.CANCELLED, tr);
                if (cosr == null)
                {
                    GeneralCommsFailureCount++;
                }
                else
                {
                    GeneralCommsFailureCount = 0;

                    if (bets != null)
                    {
                        if (cosr.ClearedOrders != null && cosr.ClearedOrders.Count > 0) bets.AddRange(ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetCancelled, cosr));
                    }
                    else
                    {
                        bets = ClearedOrderSummaryReport.ToTBEBetList(TBEBetStatus.BetCancelled, cosr);
                    }
                }
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = string.Format("listClearedOrders: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            return bets;
        }

        public List<TBEBet> ListCurrentBetsByMarket(TBEExchangeType exchange, ISet<string> marketList)
        {
            List<TBEBet> bets = null;

            try
            {
                // Bet ids are null, so the market set alone selects the orders.
                var cors = TheClient.listCurrentOrders(exchange, null, marketList);
                bets = CurrentOrderSummaryReport.ToTBEBetList(cors);

                // The counter resets whenever the call returns, even if the conversion gives null.
                GeneralCommsFailureCount = 0;
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = string.Format("listCurrentOrders: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            return bets;
        }

        public List<TBEBet> ListCurrentBetsByID(TBEExchangeType exchange, ISet<string> betIDs)
        {
            List<TBEBet> bets = null;

            try
            {
                // Only bet ids are passed; the other filters are left at the client's defaults.
                CurrentOrderSummaryReport cors = TheClient.listCurrentOrders(exchange, betIDs);
                bets = CurrentOrderSummaryReport.ToTBEBetList(cors);

                GeneralCommsFailureCount = 0;
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = string.Format("listCurrentOrders: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            return bets;
        }

        public List<TBEBet> ListCurrentBetsByRef(TBEExchangeType exchange, ISet<string> betRefs)
        {
            List<TBEBet> bets = null;

            try
            {
                // The refs go in the fourth position, the customer order refs, with bet ids and
                // markets null.
                CurrentOrderSummaryReport cors = TheClient.listCurrentOrders(exchange, null, null, betRefs);
                bets = CurrentOrderSummaryReport.ToTBEBetList(cors);

                GeneralCommsFailureCount = 0;
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = string.Format("listCurrentOrders: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            return bets;
        }

        public List<TBEBet> ListCurrentBets(TBEExchangeType exchange, ISet<string> betList, ISet<string> marketList, ISet<string> customerOrderRefs, ISet<string> customerStrategyRefs)
        {
            List<TBEBet> bets = null;

            try
            {
                // All four filters go to a single call, passed through as given.
                CurrentOrderSummaryReport cors = TheClient.listCurrentOrders(exchange, betList, marketList, customerOrderRefs, customerStrategyRefs);
                bets = CurrentOrderSummaryReport.ToTBEBetList(cors);

                GeneralCommsFailureCount = 0;
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = string.Format("listCurrentOrders: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
                if (!Exiting) throw;
            }

            return bets;
        }

        /// <summary>
        /// Lists events matching the filter, then loads up to 50 market catalogues per event. A
        /// catalogue error skips only that event, but any other exception stops the loop and
        /// returns the markets loaded so far.
        /// </summary>
        public Dictionary<string, TBEMarket> LoadMarkets(TBEExchangeType exchange, List<string> sports, List<string> marketTypes, List<string> countries, List<string> competitions, bool? bspOnly, bool? turnInPlayEnabled, bool? inPlayNow, DateTime fromTime, DateTime toTime)
        {
            // Created before the try, so every exit, including the error paths, returns a
            // dictionary and never null.
            Dictionary<string, TBEMarket> markets = new Dictionary<string, TBEMarket>();

            try
            {
                MarketFilter filter = new MarketFilter();
                // Names not known to GetEventTypeIds are dropped, and a null or empty sports list
                // leaves the event type filter unset.
                filter.EventTypeIds = GetEventTypeIds(sports);

                if (countries != null && countries.Count > 0)
                {
                    filter.MarketCountries = new HashSet<string>(countries);
                }

                TimeRange tr = new TimeRange(fromTime, toTime);
                // Both bounds come from the caller; unlike the cleared-bet calls, there is no
                // nullable upper bound here.
                filter.MarketStartTime = tr;

                if (marketTypes != null && marketTypes.Count > 0)
                {
                    filter.MarketTypeCodes = new HashSet<string>();
                    for (int i = 0; i < marketTypes.Count; i++)
                    {
                        filter.MarketTypeCodes.Add(marketTypes[i]);
                    }
                }

                if (competitions != null && competitions.Count > 0)
                {
                    filter.CompetitionIds = new HashSet<string>(competitions);
                }

                // A null flag leaves that filter field unset, so only the flags the caller gave
                // narrow the search.
                if (bspOnly.HasValue) filter.BspOnly = bspOnly;
                if (turnInPlayEnabled.HasValue) filter.TurnInPlayEnabled = turnInPlayEnabled;
                if (inPlayNow.HasValue) filter.InPlayOnly = inPlayNow;

                // A null event list throws in the loop below and lands in the general catch,
                // giving an empty result.
                IList<EventResult> events = TheClient.listEvents(exchange, filter);

                // Reset as soon as the event list comes back, before any catalogue call.
                GeneralCommsFailureCount = 0;

                // The same filter object is reused for every catalogue call, so countries, types,
                // competitions, times and flags all still apply per event.
                filter.TextQuery = null;
                // EVENT_TYPE too, since CreateMarket reads the catalogue's event type.
                HashSet<MarketProjection> marketProjections = new HashSet<MarketProjection> { MarketProjection.EVENT, MarketProjection.EVENT_TYPE, MarketProjection.RUNNER_METADATA, MarketProjection.MARKET_DESCRIPTION, MarketProjection.RUNNER_DESCRIPTION, MarketProjection.MARKET_START_TIME };
                foreach (EventResult theEvent in events)
                {
                    try
                    {
                        // EventIds is replaced on each pass, so each catalogue call covers a
                        // single event.
                        filter.EventIds = new HashSet<string>() { theEvent.Event.Id };

                        // At most 50 markets per event, earliest start first; any markets beyond
                        // 50 for one event are not loaded.
                        var catalogue = TheClient.listMarketCatalogue(exchange, filter, marketProjections, MarketSort.FIRST_TO_START, 50);
                        if (catalogue != null)
                        {
                            foreach (MarketCatalogue market in catalogue)
                            {
                                // Internal id built from the market date (yyyyMMdd), venue and
                                // market type, then shortened.
                                string tbeMarketID = Utils.GetShortName(market.Description.MarketTime.ToString("yyyyMMdd") + market.Event.Venue + market.Description.MarketType);

                                // CreateMarket fills the fixed catalogue fields only; live prices
                                // arrive later through GetMarketPrices and UpdateMarket.
                                TBEMarket theMarket = CreateMarket(tbeMarketID, market.Event, market);

                                // Keyed by exchange market id. A duplicate id throws, which ends
                                // the whole load in the outer catch.
                                markets.Add(theMarket.MarketId, theMarket);
                            }
                        }
                    }
                    catch (APINGException ex)
                    {
                        ++GeneralCommsFailureCount;
                        if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                        {
                            NoSession = true;
                        }
                        string message = $"listMarketCatalogue: API-NG Exception: {ex.Message} / {ex.ErrorCode} / {ex.ErrorDetails} / {ex.RequestUUID}";
                        if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                        // A Forbidden error is taken as a sign that the app key needs activation.
                        if (ex.ErrorDetails.Contains("Forbidden")) ActivationRequired = true;
                    }
                }
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = $"listEvents: API-NG Exception: {ex.Message} / {ex.ErrorCode} / {ex.ErrorDetails} / {ex.RequestUUID}";
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                // Same Forbidden check as the inner catch, here for the event list call.
                if (ex.ErrorDetails.Contains("Forbidden")) ActivationRequired = true;
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
            }

            // Holds every market added before any failure, keyed by the exchange market id.
            return markets;
        }

        /// <summary>
        /// Errors are counted but never logged or rethrown. Null means not found or failed.
        /// </summary>
        public TBEMarket LoadSingleMarket(TBEExchangeType exchange, string marketID)
        {
            TBEMarket result = null;

            if (string.IsNullOrEmpty(marketID)) return null;

            try
            {
                HashSet<string> markets = new HashSet<string>();
                markets.Add(marketID);

                MarketFilter filter = new MarketFilter();
                filter.MarketIds = markets;

                HashSet<MarketProjection> marketProjections = new HashSet<MarketProjection> { MarketProjection.EVENT, MarketProjection.MARKET_DESCRIPTION, MarketProjection.RUNNER_DESCRIPTION, MarketProjection.MARKET_START_TIME };

                // Asks for up to 50 markets although the filter names one; only the first is
                // converted.
                var markets2 = TheClient.listMarketCatalogue(exchange, filter, marketProjections, MarketSort.FIRST_TO_START, 50);
                if (markets2 != null)
                {
                    GeneralCommsFailureCount = 0;

                    if (markets2.Count != 0)
                    {
                        // Converted with MarketCatalogue.ToTBEMarket, as in GetMarket, not with
                        // CreateMarket.
                        result = MarketCatalogue.ToTBEMarket(markets2[0]);
                    }
                }
                else
                {
                    GeneralCommsFailureCount++;
                }
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
            }
            catch (Exception)
            {
                ++GeneralCommsFailureCount;
            }

            return result;
        }

        /// <summary>
        /// Returns the session token, or an empty string on failure, with the exchange's code in
        /// errorCode when one was given. Unknown server names use the .com endpoint. SessionID is
        /// overwritten in every case.
        /// </summary>
        public string Login(string username, string password, string server, out string errorCode)
        {
            errorCode = string.Empty;
            string ssoID = string.Empty;

            string apiUrl;
            // The server name must match exactly, including case; any other value uses the default
            // host.
            switch (server)
            {
                case "betfair.es":
                    apiUrl = "https://identitysso.betfair.es/api/login";
                    break;
                case "betfair.it":
                    apiUrl = "https://identitysso.betfair.it/api/login";
                    break;
                case "betfair.ro":
                    apiUrl = "https://identitysso.betfair.ro/api/login";
                    break;
                case "betfair.se":
                    apiUrl = "https://identitysso.betfair.se/api/login";
                    break;
                case "betfair.com.au":
                    apiUrl = "https://identitysso.betfair.com.au/api/login";
                    break;
                default:
                    apiUrl = "https://identitysso.betfair.com/api/login";
                    break;
            }
            // A BetfairIdentityUrl setting (e.g. a stand-in) takes the place of the country's host.
            if (JSONRPCClient.IdentityUrl != null) apiUrl = JSONRPCClient.IdentityUrl + "login";

            try
            {
                // tricky characters
                password = EncodePunctuation(password);

                // Only the password is escaped, so a username with & or = would break the form
                // body.
                string jsonResponse = InvokeAPILogin(apiUrl, $"username={username}&password={password}");
                // An empty string from a failed request deserialises to null, so the method falls
                // through with an empty token and no error code.
                LoginResponse loginResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<LoginResponse>(jsonResponse);
                if (loginResponse != null)
                {
                    if (loginResponse.Status == "SUCCESS")
                    {
                        ssoID = loginResponse.Token;
                        // Only a SUCCESS status marks the session as live.
                        NoSession = false;
                    }
                    else
                    {
                        // On failure the exchange's error code is passed out and the token stays
                        // empty.
                        errorCode = loginResponse.ErrorCode;
                    }
                }
            }
            catch (APINGException ex)
            {
                string message = string.Format("Login: API-NG Exception: {0} / {1} / {2} / {3}", ex.Message, ex.ErrorCode, ex.ErrorDetails, ex.RequestUUID);
                if(LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
            }
            catch (Exception )
            {
            }

            // Only the local field changes; the client is given the new token through
            // SetSessionID, which this method does not call.
            SessionID = ssoID;
            return ssoID;
        }

        /// <summary>
        /// Treats an already-dead session as a successful logout, so local session state is still
        /// cleared.
        /// </summary>
        public bool Logout()
        {
            LogoutResponse response = TheClient.Logout();

            // No reply leaves the session id and flag as they were.
            if (response == null)
            {
                return false;
            }
            else if (response.Status != "SUCCESS" && response.ErrorCode != "NO_SESSION" && response.ErrorCode != "INVALID_SESSION_INFORMATION")
            {
                return false;
            }

            // Clearing both the stored id and the flag makes IsSessionActive return false.
            SessionID = string.Empty;
            NoSession = true;
            return true;
        }

        /// <summary>
        /// Sends each request in turn. theOrders gathers every request's orders, in request order.
        /// The return code and errorCode are those of the first request that did not return 1, or
        /// the last request's if all returned 1.
        /// </summary>
        public int PlaceBetRequests(List<TBEBetRequest> theBets, string customerStrategyRef, out List<TBEBetResponse> theOrders, out TBEExecutionReportErrorCode errorCode)
        {
            int response = 1;
            // Stays null unless some request produced orders.
            theOrders = null;
            errorCode = TBEExecutionReportErrorCode.ErrorUnknown;

            for (int i = 0; i < theBets.Count; i++)
            {
                string marketId = theBets[i].MarketId;
                int result = 1;
                List<TBEBetResponse> orders = null;
                // code starts from the current errorCode, so a request type matching no case
                // passes the previous code on with result 1.
                TBEExecutionReportErrorCode code = errorCode;
                switch (theBets[i].BetRequestType)
                {
                    case TBEBetRequestType.BetPlace:
                        List<TBEPlaceInstruction> placeBet = new List<TBEPlaceInstruction>();
                        placeBet.Add(theBets[i].Params as TBEPlaceInstruction);
                        // Each request goes out as a one-item list, so the batch methods run once
                        // per request.
                        result = PlaceBets(placeBet, customerStrategyRef, theBets[i].MaximiseChances, theBets[i].BelowMinLayOdds, out orders, out code);
                        break;

                    case TBEBetRequestType.BetCancel:
                        List<TBECancelInstruction> cancelBet = new List<TBECancelInstruction>();
                        cancelBet.Add(theBets[i].Params as TBECancelInstruction);
                        result = CancelBets(cancelBet, customerStrategyRef, out orders, out code);
                        break;

                    case TBEBetRequestType.BetUpdate:
                        List<TBEUpdateInstruction> updateBet = new List<TBEUpdateInstruction>();
                        updateBet.Add(theBets[i].Params as TBEUpdateInstruction);
                        result = UpdateBets(updateBet, customerStrategyRef, out orders, out code);
                        break;

                    case TBEBetRequestType.BetReplace:
                        List<TBEReplaceInstruction> replaceBet = new List<TBEReplaceInstruction>();
                        replaceBet.Add(theBets[i].Params as TBEReplaceInstruction);
                        result = ReplaceBets(replaceBet, customerStrategyRef, out orders, out code);
                        break;
                }

                if (orders != null)
                {
                    if (theOrders == null) theOrders = new List<TBEBetResponse>();
                    theOrders.AddRange(orders);
                }
                // Once a request has failed, response and errorCode are frozen, but later requests
                // are still sent and their orders still collected.
                if (response == 1)
                {
                    response = result;
                    errorCode = code;
                }
            }

            // Example: results 1, -2, -1 return -2 with the second request's code; results 1, 1
            // return 1 with the last request's code.
            return response;
        }

        /// <summary>
        /// Returns how far, in percent, rounding the bet's profit (back) or liability (lay) to
        /// pennies moves it from the exact value. Example, back 0.03 at 1.20: exact win 0.006
        /// rounds to 0.01, giving (0.01 - 0.006) / 0.006 * 100, about 66.7.
        /// </summary>
        private double GetProfitRatioPct(double size, double price, TBEBetSide side)
        {
            // 100 is the lay result when the liability rounds to zero, so callers always see that
            // case as outside the accepted band.
            double ratioPct = 100.0D;
            if (side == TBEBetSide.Back)
            {
                // Back profit is stake times (price - 1).
                double winAmount = size * (price - 1);
                double roundWin = Math.Round(winAmount, 2);
                // No zero check is needed for a back bet as long as size > 0 and price > 1; a
                // price of exactly 1 would divide by zero.
                ratioPct = ((roundWin - winAmount) * 100) / winAmount;
            }
            else
            {
                // Lay liability is held as a negative amount. Example, lay 0.50 at 1.04: it is
                // -0.02, which rounds to itself, so the ratio is about 0.
                double losAmount = -size * (price - 1);
                double roundLos = Math.Round(losAmount, 2);
                // The lay ratio divides by the rounded value. Example, lay 0.03 at 1.20: -0.006
                // rounds to -0.01, giving 0.4 / -0.01, that is -40.
                if (roundLos != 0) ratioPct = (-(roundLos - losAmount) * 100) / roundLos;
            }

            return ratioPct;
        }

        /// <summary>
        /// Raises the stake a penny at a time until the rounding ratio falls inside the band -20
        /// &lt; ratio &lt; 25. Example at 1.20: 0.03 gives 66.7; 0.04 gives 25, which is still
        /// rejected because the upper bound is exclusive; 0.05 gives 0 and is accepted.
        /// </summary>
        private bool AdjustSizeForInvalidProfitRatio(double size, double price, TBEBetSide side, out double revisedSize)
        {
            bool retVal = false;

            int attempts = 0;
            revisedSize = size;
            // Lay example: 0.03 at 1.20 gives -40; 0.04 gives liability 0.008, rounded to 0.01,
            // ratio -20, still rejected because -20 is inclusive; 0.05 gives ratio 0 and is
            // accepted.
            double ratioPct = GetProfitRatioPct(revisedSize, price, side);
            Console.WriteLine("Bet {0:F2} at {1:F2} ==> ProfitRatioPct = {2}", revisedSize, price, ratioPct);
            // The ratio is rounded to 2 places first, so a value like 24.9999 from floating-point
            // error counts as 25 and is rejected.
            while ((Math.Round(ratioPct, 2) <= -20 || Math.Round(ratioPct, 2) >= 25) && attempts < 10)
            {
                attempts++;
                // Repeated additions of 0.01 can pick up binary rounding error; the size is
                // rounded to 2 places when the order is built.
                revisedSize += 0.01;
                ratioPct = GetProfitRatioPct(revisedSize, price, side);
                Console.WriteLine("Adjusted bet {0:F2} at {1:F2} ==> ProfitRatioPct = {2}", revisedSize, price, ratioPct);
            }
            // Ten steps allow the stake to rise by at most 0.10. If no valid stake turns up by
            // then, this returns false, and revisedSize holds the last size tried, not the
            // original one.
            if (attempts < 10)
            {
                retVal = true;
                Console.WriteLine("Valid Size Found!");
            }

            return retVal;
        }

        /// <summary>
        /// Same search as the size version but on the price, in 0.01 steps for up to 200 attempts,
        /// so at most 2.00 above the start price. The price is capped at 1000, and at the cap the
        /// loop keeps retrying the same price.
        /// </summary>
        private bool AdjustPriceForInvalidProfitRatio(double size, double price, TBEBetSide side, out double revisedPrice)
        {
            bool retVal = false;

            int attempts = 0;
            revisedPrice = price;
            // Example, back 0.03 from 1.01: up to 1.16 the profit rounds to 0 (ratio -100); 1.17
            // rounds to 0.01 but gives about 96; 1.27 is the first price, with profit 0.0081 and
            // ratio about 23.5, inside the band.
            double ratioPct = GetProfitRatioPct(size, revisedPrice, side);
            Console.WriteLine("Bet {0:F2} at {1:F2} ==> ProfitRatioPct = {2}", size, revisedPrice, ratioPct);
            while ((Math.Round(ratioPct, 2) <= -20 || Math.Round(ratioPct, 2) >= 25) && attempts < 200)
            {
                attempts++;
                revisedPrice += 0.01;
                // Keeps the price at or below the 1000 ceiling that this class also uses as the
                // back placeholder price.
                if (revisedPrice > 1000) revisedPrice = 1000;
                ratioPct = GetProfitRatioPct(size, revisedPrice, side);
                Console.WriteLine("Adjusted bet {0:F2} at {1:F2} ==> ProfitRatioPct = {2}", size, revisedPrice, ratioPct);
            }
            // Callers in this file ignore the return value and use revisedPrice anyway, so on
            // failure they receive the last price tried.
            if (attempts < 200)
            {
                retVal = true;
                Console.WriteLine("Valid Price Found!");
            }

            return retVal;
        }

        /// <summary>
        /// Places bets one at a time. Normal bets below the exchange minimum go through the
        /// four-step below-minimum route; SP and LSP bets below the minimum are rejected with -4.
        /// The return is the code of the last failure seen (-1 no report, -2 exchange failure, -4
        /// under minimum), or 1 if every bet succeeded.
        /// </summary>
        public int PlaceBets(List<TBEPlaceInstruction> theBets, string customerStrategyRef, bool maximiseChances, double belowMinLayOdds, out List<TBEBetResponse> theOrders, out TBEExecutionReportErrorCode errorCode)
        {
            theOrders = null;
            errorCode = TBEExecutionReportErrorCode.ErrorUnknown;

            // theOrder and both report variables are shared across loop passes and overwritten by
            // each call.
            TBEBet theOrder = null;
            TBEPlaceExecutionReport report = null;
            TBEReplaceExecutionReport report1 = null;
            int response = 1;
            theOrders = new List<TBEBetResponse>();

            for (int i = 0; i < theBets.Count; i++)
            {
                // Normal bets are sent as limit orders; SP and LSP bets take the else branch
                // below.
                if (theBets[i].BetType == TBEBetType.Normal)
                {
                    if (DebugLog != null) DebugLog.LogDebug($"Bet {i + 1}: Type:{theBets[i].BetType} Stake:{theBets[i].Size:F2} Odds:{theBets[i].Price:F2} MaximiseChances:{maximiseChances} MinLayOdds:{belowMinLayOdds:F2}");

                    // Needs SetAccountDetails to have been called first, because the minimums come
                    // from the account currency.
                    if (IsUnderBetfairMinimum(theBets[i]))
                    {
                        // The stake may be raised here by up to 0.10 so the rounding ratio passes.
                        // The raised size is written back into the caller's instruction.
                        if(AdjustSizeForInvalidProfitRatio(theBets[i].Size, theBets[i].Price, theBets[i].Side, out double revisedSize))
                        {
                            theBets[i].Size = revisedSize;
                            try
                            {
                                // The below-minimum route returns a replace report, so this branch
                                // reads replace-style reports, unlike the normal route's place
                                // reports.
                                report1 = PlaceBelowMinBet(theBets[i], customerStrategyRef, maximiseChances, belowMinLayOdds, false, out theOrder, out errorCode);
                            }
                            catch (APINGException ex)
                            {
                                // Unlike the normal route, this catch also writes the exception
                                // and its inner message to the debug log.
                                if (DebugLog != null) DebugLog.LogDebug($"PlaceBets error: {ex.Message}\n{(ex.InnerException == null ? "[]" : ex.InnerException.Message)}");
                                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                                {
                                    NoSession = true;
                                }
                                report1 = null;
                            }
                        }
                        else
                        {
                            // No valid size was found, so the bet is reported as failed without
                            // calling the exchange.
                            report1 = null;
                        }

                        if (report1 == null)
                        {
                            // Reached when PlaceBelowMinBet gave nothing back, its exception was
                            // caught above, or no valid size was found. errorCode holds whatever
                            // the last step set.
                            response = -1;
                            TBEBet order = new TBEBet();
                            order.TBEReference = theBets[i].TBEReference;
                            order.MarketId = theBets[i].MarketId;
                            order.SelectionId = theBets[i].SelectionId;
                            order.SelectionName = theBets[i].SelectionName;
                            order.CustomerStrategyRef = customerStrategyRef;
                            order.Side = theBets[i].Side;
                            order.Size = theBets[i].Size;
                            order.Price = theBets[i].Price;
                            // Failed bets are shown as lapsed and unmatched, at the size and price
                            // that were asked for.
                            order.BetStatus = TBEBetStatus.BetLapsed;
                            order.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                            order.ProcessingStatus = TBEBetProcessingStatus.BetFailed;
                            order.Status = TBEExecutionReportStatus.Failure;
                            order.ErrorCode = errorCode;
                            TBEBetResponse tbeBetResponse = new TBEBetResponse();
                            tbeBetResponse.TBEReference = order.TBEReference;
                            tbeBetResponse.BetRequestType = TBEBetRequestType.BetPlace;
                            tbeBetResponse.BetDetails = order;
                            theOrders.Add(tbeBetResponse);
                        }
                        else if (report1.Status != TBEExecutionReportStatus.Success)
                        {
                            response = -2;
                            TBEReplaceInstructionReport instruction = report1.InstructionReports[0];
                            TBEBet order = new TBEBet();
                            order.TBEReference = theBets[i].TBEReference;
                            order.MarketId = theBets[i].MarketId;
                            order.SelectionId = theBets[i].SelectionId;
                            order.SelectionName = theBets[i].SelectionName;
                            order.CustomerStrategyRef = customerStrategyRef;
                            order.Side = theBets[i].Side;
                            order.Size = theBets[i].Size;
                            order.Price = theBets[i].Price;
                            order.BetStatus = TBEBetStatus.BetLapsed;
                            order.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                            order.ProcessingStatus = TBEBetProcessingStatus.CancelFailure;
                            order.Status = report1.Status;
                            order.ErrorCode = errorCode;
                            order.ReplaceInstructionReport = instruction;
                            TBEBetResponse tbeBetResponse = new TBEBetResponse();
                            tbeBetResponse.TBEReference = order.TBEReference;
                            tbeBetResponse.BetRequestType = TBEBetRequestType.BetPlace;
                            tbeBetResponse.BetDetails = order;
                            theOrders.Add(tbeBetResponse);
                        }
                        else
                        {
                            // Reads the place part of the replace report; on the placeholder path
                            // this is the original placement rebuilt at the parked price.
                            TBEReplaceInstructionReport instruction = report1.InstructionReports[0];
                            // theOrder comes from the below-minimum routine. It is null when a
                            // stranded bet was fully cancelled, and this branch dereferences it.
                            TBEBet order = theOrder;
                            order.MarketId = theBets[i].MarketId;
                            // Matched figures come from the place part of the report, and a
                            // missing value counts as 0.
                            order.AverageMatchedPrice = (instruction.PlaceInstructionReport.AveragePriceMatched == null ? 0 : (double)instruction.PlaceInstructionReport.AveragePriceMatched);
                            order.SizeMatched = (instruction.PlaceInstructionReport.SizeMatched == null ? 0 : (double)instruction.PlaceInstructionReport.SizeMatched);
                            order.PlacedDate = instruction.PlaceInstructionReport.PlacedDate == null ? NullDate : (DateTime)instruction.PlaceInstructionReport.PlacedDate;
                            order.ProcessingStatus = TBEBetProcessingStatus.Normal;
                            // Any matched amount, however small, marks the bet Matched; a partly
                            // matched bet is not told apart from a fully matched one.
                            order.BetMatchedStatus = (order.SizeMatched > 0 ? TBEBetMatchedStatus.Matched : TBEBetMatchedStatus.Unmatched);
                            order.Status = report1.Status;
                            order.ErrorCode = report1.ErrorCode;
                            order.ReplaceInstructionReport = instruction;
                            TBEBetResponse tbeBetResponse = new TBEBetResponse();
                            tbeBetResponse.TBEReference = order.TBEReference;
                            tbeBetResponse.BetRequestType = TBEBetRequestType.BetPlace;
                            tbeBetResponse.BetDetails = order;
                            theOrders.Add(tbeBetResponse);
                        }
                    }
                    else
                    {
                        try
                        {
                            // Bets at or above the minimum are placed in a single call.
                            report = PlaceBet(theBets[i], customerStrategyRef, maximiseChances, out theOrder, out errorCode);
                        }
                        catch (APINGException ex)
                        {
                            // This catch neither logs nor counts; PlaceBet has already logged the
                            // error before rethrowing it.
                            if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                            {
                                NoSession = true;
                            }
                            report = null;
                        }

                        if (report == null)
                        {
                            response = -1;
                            TBEBet order = new TBEBet();
                            order.TBEReference = theBets[i].TBEReference;
                            order.MarketId = theBets[i].MarketId;
                            order.SelectionId = theBets[i].SelectionId;
                            order.SelectionName = theBets[i].SelectionName;
                            order.CustomerStrategyRef = customerStrategyRef;
                            order.Side = theBets[i].Side;
                            order.Size = theBets[i].Size;
                            order.Price = theBets[i].Price;
                            order.BetStatus = TBEBetStatus.BetLapsed;
                            order.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                            order.ProcessingStatus = TBEBetProcessingStatus.BetFailed;
                            order.Status = TBEExecutionReportStatus.Failure;
                            order.ErrorCode = errorCode;
                            TBEBetResponse tbeBetResponse = new TBEBetResponse();
                            tbeBetResponse.TBEReference = order.TBEReference;
                            tbeBetResponse.BetRequestType = TBEBetRequestType.BetPlace;
                            tbeBetResponse.BetDetails = order;
                            theOrders.Add(tbeBetResponse);
                        }
                        else if (report.Status != TBEExecutionReportStatus.Success)
                        {
                            response = -2;
                            TBEPlaceInstructionReport instruction = report.InstructionReports[0];
                            TBEBet order = new TBEBet();
                            order.TBEReference = theBets[i].TBEReference;
                            order.MarketId = theBets[i].MarketId;
                            order.SelectionId = theBets[i].SelectionId;
                            order.SelectionName = theBets[i].SelectionName;
                            order.CustomerStrategyRef = customerStrategyRef;
                            order.Side = theBets[i].Side;
                            order.Size = theBets[i].Size;
                            order.Price = theBets[i].Price;
                            order.BetStatus = TBEBetStatus.BetLapsed;
                            order.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                            order.ProcessingStatus = TBEBetProcessingStatus.CancelFailure;
                            order.Status = report.Status;
                            order.ErrorCode = errorCode;
                            order.PlaceInstructionReport = instruction;
                            TBEBetResponse tbeBetResponse = new TBEBetResponse();
                            tbeBetResponse.TBEReference = order.TBEReference;
                            tbeBetResponse.BetRequestType = TBEBetRequestType.BetPlace;
                            tbeBetResponse.BetDetails = order;
                            theOrders.Add(tbeBetResponse);
                        }
                        else
                        {
                            // PlaceBet builds theOrder whenever the report status is SUCCESS, so
                            // it is set here.
                            TBEPlaceInstructionReport instruction = report.InstructionReports[0];
                            TBEBet order = theOrder;
                            order.TBEReference = theBets[i].TBEReference;
                            order.MarketId = theBets[i].MarketId;
                            order.CustomerStrategyRef = customerStrategyRef;
                            order.BetId = instruction.BetId;
                            // A missing placed date becomes the NullDate marker, not DateTime's
                            // default value.
                            order.PlacedDate = instruction.PlacedDate == null ? NullDate : (DateTime)instruction.PlacedDate;
                            order.AverageMatchedPrice = (instruction.AveragePriceMatched == null ? 0 : (double)instruction.AveragePriceMatched);
                            order.SizeMatched = (instruction.SizeMatched == null ? 0 : (double)instruction.SizeMatched);
                            order.ProcessingStatus = TBEBetProcessingStatus.Normal;
                            order.BetMatchedStatus = (order.SizeMatched > 0 ? TBEBetMatchedStatus.Matched : TBEBetMatchedStatus.Unmatched);
                            order.Status = report.Status;
                            order.ErrorCode = TBEExecutionReportErrorCode.ErrorUnknown;
                            order.PlaceInstructionReport = instruction;
                            TBEBetResponse tbeBetResponse = new TBEBetResponse();
                            tbeBetResponse.TBEReference = order.TBEReference;
                            tbeBetResponse.BetRequestType = TBEBetRequestType.BetPlace;
                            tbeBetResponse.BetDetails = order;
                            theOrders.Add(tbeBetResponse);
                        }
                    }
                }
                else
                {
                    // SP and LSP bets have no below-minimum route, so only bets at or above the
                    // minimum are placed.
                    if (!IsUnderBetfairMinimum(theBets[i]))
                    {
                        try
                        {
                            // Same call as the normal route; PlaceBet picks MARKET_ON_CLOSE or
                            // LIMIT_ON_CLOSE from BetType.
                            report = PlaceBet(theBets[i], customerStrategyRef, maximiseChances, out theOrder, out errorCode);
                        }
                        catch (APINGException ex)
                        {
                            if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                            {
                                NoSession = true;
                            }
                            report = null;
                        }

                        if (report == null)
                        {
                            response = -1;
                            TBEBet order = new TBEBet();
                            order.TBEReference = theBets[i].TBEReference;
                            order.MarketId = theBets[i].MarketId;
                            order.SelectionId = theBets[i].SelectionId;
                            order.SelectionName = theBets[i].SelectionName;
                            order.CustomerStrategyRef = customerStrategyRef;
                            order.Side = theBets[i].Side;
                            order.Size = theBets[i].Size;
                            order.Price = theBets[i].Price;
                            order.BetStatus = TBEBetStatus.BetLapsed;
                            order.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                            order.ProcessingStatus = TBEBetProcessingStatus.BetFailed;
                            order.Status = TBEExecutionReportStatus.Failure;
                            order.ErrorCode = errorCode;
                            TBEBetResponse tbeBetResponse = new TBEBetResponse();
                            tbeBetResponse.TBEReference = order.TBEReference;
                            tbeBetResponse.BetRequestType = TBEBetRequestType.BetPlace;
                            tbeBetResponse.BetDetails = order;
                            theOrders.Add(tbeBetResponse);
                        }
                        else if (report.Status != TBEExecutionReportStatus.Success)
                        {
                            response = -2;
                            TBEPlaceInstructionReport instruction = report.InstructionReports[0];
                            TBEBet order = new TBEBet();
                            order.TBEReference = theBets[i].TBEReference;
                            order.MarketId = theBets[i].MarketId;
                            order.SelectionId = theBets[i].SelectionId;
                            order.SelectionName = theBets[i].SelectionName;
                            order.CustomerStrategyRef = customerStrategyRef;
                            order.Side = theBets[i].Side;
                            order.Size = theBets[i].Size;
                            order.Price = theBets[i].Price;
                            order.BetStatus = TBEBetStatus.BetLapsed;
                            order.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                            order.ProcessingStatus = TBEBetProcessingStatus.CancelFailure;
                            order.Status = report.Status;
                            order.ErrorCode = errorCode;
                            order.PlaceInstructionReport = instruction;
                            TBEBetResponse tbeBetResponse = new TBEBetResponse();
                            tbeBetResponse.TBEReference = order.TBEReference;
                            tbeBetResponse.BetRequestType = TBEBetRequestType.BetPlace;
                            tbeBetResponse.BetDetails = order;
                            theOrders.Add(tbeBetResponse);
                        }
                        else
                        {
                            TBEPlaceInstructionReport instruction = report.InstructionReports[0];
                            TBEBet order = theOrder;
                            order.TBEReference = theBets[i].TBEReference;
                            order.MarketId = theBets[i].MarketId;
                            order.CustomerStrategyRef = customerStrategyRef;
                            order.BetId = instruction.BetId;
                            order.AverageMatchedPrice = (instruction.AveragePriceMatched == null ? 0 : (double)instruction.AveragePriceMatched);
                            order.SizeMatched = (instruction.SizeMatched == null ? 0 : (double)instruction.SizeMatched);
                            order.PlacedDate = instruction.PlacedDate == null ? NullDate : (DateTime)instruction.PlacedDate;
                            order.ProcessingStatus = TBEBetProcessingStatus.Normal;
                            order.BetMatchedStatus = (order.SizeMatched > 0 ? TBEBetMatchedStatus.Matched : TBEBetMatchedStatus.Unmatched);
                            order.Status = report.Status;
                            order.ErrorCode = TBEExecutionReportErrorCode.ErrorUnknown;
                            order.PlaceInstructionReport = instruction;
                            TBEBetResponse tbeBetResponse = new TBEBetResponse();
                            tbeBetResponse.TBEReference = order.TBEReference;
                            tbeBetResponse.BetRequestType = TBEBetRequestType.BetPlace;
                            tbeBetResponse.BetDetails = order;
                            theOrders.Add(tbeBetResponse);
                        }
                    }
                    else
                    {
                        // -4 marks a bet never sent because it is under the minimum. errorCode is
                        // not set for it, so it holds the previous call's code or ErrorUnknown.
                        response = -4;
                        TBEBet order = new TBEBet();
                        order.TBEReference = theBets[i].TBEReference;
                        order.MarketId = theBets[i].MarketId;
                        order.SelectionId = theBets[i].SelectionId;
                        order.SelectionName = theBets[i].SelectionName;
                        order.CustomerStrategyRef = customerStrategyRef;
                        order.Side = theBets[i].Side;
                        order.Size = theBets[i].Size;
                        order.Price = theBets[i].Price;
                        order.BetStatus = TBEBetStatus.BetLapsed;
                        order.BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                        order.ProcessingStatus = TBEBetProcessingStatus.BetFailed;
                        order.Status = TBEExecutionReportStatus.Failure;
                        order.ErrorCode = errorCode;
                        TBEBetResponse tbeBetResponse = new TBEBetResponse();
                        tbeBetResponse.TBEReference = order.TBEReference;
                        tbeBetResponse.BetRequestType = TBEBetRequestType.BetPlace;
                        tbeBetResponse.BetDetails = order;
                        theOrders.Add(tbeBetResponse);
                    }
                }
            }

            // Empty input gives a null list, not an empty one.
            if (theOrders.Count == 0) theOrders = null;

            // Example: bets that succeed, get no report, then succeed return -1; an exchange
            // failure followed by a missing report returns -1, since the later failure overwrites
            // -2.
            return response;
        }

        /// <summary>
        /// Moves each bet to a new price, one call per bet. The exchange gives the moved bet a new
        /// id, which is taken from the place part of the report.
        /// </summary>
        public int ReplaceBets(List<TBEReplaceInstruction> theBets, string customerStrategyRef, out List<TBEBetResponse> theOrders, out TBEExecutionReportErrorCode errorCode)
        {
            TBEReplaceExecutionReport report = null;
            errorCode = TBEExecutionReportErrorCode.ErrorUnknown;
            int response = 1;
            theOrders = new List<TBEBetResponse>();
            for (int i = 0; i < theBets.Count; i++)
            {
                try
                {
                    // ReplaceBet rounds the new price to 2 places before sending it.
                    report = ReplaceBet(theBets[i].Exchange, theBets[i].MarketId, theBets[i].BetId, theBets[i].NewPrice, theBets[i].TBEReference, out errorCode);
                }
                catch (APINGException ex)
                {
                    if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                    {
                        NoSession = true;
                    }
                    report = null;
                }

                if (report == null)
                {
                    response = -1;
                    TBEBet order = new TBEBet();
                    order.TBEReference = theBets[i].TBEReference;
                    order.MarketId = theBets[i].MarketId;
                    order.CustomerStrategyRef = customerStrategyRef;
                    // No report means the new bet id is unknown, so a fixed marker is used.
                    order.BetId = "UNKNOWN";
                    order.AverageMatchedPrice = 0;
                    order.SizeMatched = 0;
                    order.RequestType = TBEBetRequestType.BetReplace;
                    order.ProcessingStatus = TBEBetProcessingStatus.BetFailed;
                    order.ErrorCode = errorCode;
                    TBEBetResponse tbeBetResponse = new TBEBetResponse();
                    tbeBetResponse.TBEReference = order.TBEReference;
                    tbeBetResponse.BetRequestType = TBEBetRequestType.BetReplace;
                    tbeBetResponse.BetDetails = order;
                    theOrders.Add(tbeBetResponse);
                }
                else if (report.Status != TBEExecutionReportStatus.Success)
                {
                    response = -2;
                    TBEReplaceInstructionReport instruction = report.InstructionReports[0];
                    TBEBet order = new TBEBet();
                    order.TBEReference = theBets[i].TBEReference;
                    order.MarketId = theBets[i].MarketId;
                    order.CustomerStrategyRef = customerStrategyRef;
                    // On failure the id is still taken from the report's place part, not from the
                    // request.
                    order.BetId = instruction.PlaceInstructionReport.BetId;
                    order.AverageMatchedPrice = (instruction.PlaceInstructionReport.AveragePriceMatched == null ? 0 : (double)instruction.PlaceInstructionReport.AveragePriceMatched);
                    order.SizeMatched = (instruction.PlaceInstructionReport.SizeMatched == null ? 0 : (double)instruction.PlaceInstructionReport.SizeMatched);
                    order.RequestType = TBEBetRequestType.BetReplace;
                    order.ProcessingStatus = TBEBetProcessingStatus.CancelFailure;
                    order.Status = report.Status;
                    order.ErrorCode = report.ErrorCode;
                    order.ReplaceInstructionReport = instruction;
                    TBEBetResponse tbeBetResponse = new TBEBetResponse();
                    tbeBetResponse.TBEReference = order.TBEReference;
                    tbeBetResponse.BetRequestType = TBEBetRequestType.BetReplace;
                    tbeBetResponse.BetDetails = order;
                    theOrders.Add(tbeBetResponse);
                }
                else
                {
                    TBEReplaceInstructionReport instruction = report.InstructionReports[0];
                    TBEBet order = new TBEBet();
                    order.TBEReference = theBets[i].TBEReference;
                    order.MarketId = theBets[i].MarketId;
                    order.CustomerStrategyRef = customerStrategyRef;
                    // Callers that key bets by id must switch to this new id from now on.
                    order.BetId = instruction.PlaceInstructionReport.BetId;
                    order.AverageMatchedPrice = (instruction.PlaceInstructionReport.AveragePriceMatched == null ? 0 : (double)instruction.PlaceInstructionReport.AveragePriceMatched);
                    order.SizeMatched = (instruction.PlaceInstructionReport.SizeMatched == null ? 0 : (double)instruction.PlaceInstructionReport.SizeMatched);
                    order.RequestType = TBEBetRequestType.BetReplace;
                    order.ProcessingStatus = TBEBetProcessingStatus.Normal;
                    order.Status = report.Status;
                    order.ErrorCode = TBEExecutionReportErrorCode.ErrorUnknown;
                    order.ReplaceInstructionReport = instruction;
                    TBEBetResponse tbeBetResponse = new TBEBetResponse();
                    tbeBetResponse.TBEReference = order.TBEReference;
                    tbeBetResponse.BetRequestType = TBEBetRequestType.BetReplace;
                    tbeBetResponse.BetDetails = order;
                    theOrders.Add(tbeBetResponse);
                }
            }

            if (theOrders.Count == 0) theOrders = null;

            return response;
        }

        /// <summary>
        /// Must be called before placing bets, because the minimum stake and BSP lay liability are
        /// read from it.
        /// </summary>
        public void SetAccountDetails(TBEAccountDetails accountDetails)
        {
            AccountDetails = accountDetails;
            // Logs the two minimums that IsUnderBetfairMinimum and PlaceBelowMinBet will use.
            string message = $"Setting AccountDetails: MinStake:{accountDetails.Currency.MinimumStake:F2} MinLiab:{accountDetails.Currency.MinimumBSPLayLiability:F2}";
            if (LogData != TBELogMessageType.DISABLED && DebugLog != null) DebugLog.LogDebug(message);
        }

        public void SetCommsTimeout(int timeoutUK)
        {
            // Ignored until InitialiseClient has created a client; the value is not kept for
            // later.
            if (TheClient == null) return;

            TheClient.SetCommsTimeout(timeoutUK);
        }

        /// <summary>
        /// Log slots: 0 debug, 1 error, 2 JSON, 3 price. Other values are ignored.
        /// </summary>
        public void SetLogFile(int logType, AsyncLogger logger)
        {
            // Only this class's fields change; the client keeps the loggers it was built with.
            switch (logType)
            {
                case 0: DebugLog = logger; break;
                case 1: ErrorLog = logger; break;
                case 2: JSONLog = logger; break;
                case 3: PriceLog = logger; break;
            }
        }

        public void SetLoggingTypes(TBELogMessageType logType)
        {
            // Updates both the local switch and the client's, so both layers filter the same
            // message types.
            LogData = logType;
            TheClient.SetLoggingTypes(logType);
        }

        public void SetRollupStakeLimit(int limit)
        {
            // Any int is stored as given, and applies from the next price request.
            RollUpStakeLimit = limit;
        }

        /// <summary>
        /// Marks the session as live without checking it with the exchange.
        /// </summary>
        public void SetSessionID(string ssoid)
        {
            // Unlike Login, this also passes the id to the client, so later calls use it.
            SessionID = ssoid;
            NoSession = false;
            TheClient.SetSessionID(ssoid);
        }

        public void SignalExit()
        {
            // One-way: nothing resets Exiting, so after this every method that tests it stops
            // rethrowing.
            Exiting = true;
        }

        /// <summary>
        /// Changes persistence one bet at a time. Unknown persistence values fall back to PERSIST.
        /// Return codes follow the same scheme as the cancel method.
        /// </summary>
        public int UpdateBets(List<TBEUpdateInstruction> theBets, string customerStrategyRef, out List<TBEBetResponse> theOrders, out TBEExecutionReportErrorCode errorCode)
        {
            TBEUpdateExecutionReport report = null;
            errorCode = TBEExecutionReportErrorCode.ErrorUnknown;
            theOrders = new List<TBEBetResponse>();
            int response = 1;
            PersistenceType persistenceType;
            for (int i = 0; i < theBets.Count; i++)
            {
                // Persist and any unmapped value both send PERSIST.
                switch (theBets[i].NewPersistence)
                {
                    case TBEBetPersistence.Persist: persistenceType = PersistenceType.PERSIST; break;
                    case TBEBetPersistence.MarketOnClose: persistenceType = PersistenceType.MARKET_ON_CLOSE; break;
                    case TBEBetPersistence.Lapse: persistenceType = PersistenceType.LAPSE; break;
                    default: persistenceType = PersistenceType.PERSIST; break;
                }
                try
                {
                    // errorCode is overwritten by every bet, so after the loop it holds the last
                    // bet's code.
                    report = UpdateBet(theBets[i].Exchange, theBets[i].MarketId, theBets[i].BetId, persistenceType, theBets[i].TBEReference, out errorCode);
                }
                catch (APINGException ex)
                {
                    if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                    {
                        NoSession = true;
                    }
                    report = null;
                }

                if (report == null)
                {
                    response = -1;
                    TBEBet order = new TBEBet();
                    order.TBEReference = theBets[i].TBEReference;
                    order.MarketId = theBets[i].MarketId;
                    order.CustomerStrategyRef = customerStrategyRef;
                    order.BetId = theBets[i].BetId;
                    // The order records the persistence that was asked for, even when the update
                    // failed.
                    order.Persistence = theBets[i].NewPersistence;
                    order.RequestType = TBEBetRequestType.BetUpdate;
                    order.ProcessingStatus = TBEBetProcessingStatus.BetFailed;
                    order.ErrorCode = errorCode;
                    TBEBetResponse tbeBetResponse = new TBEBetResponse();
                    tbeBetResponse.TBEReference = order.TBEReference;
                    tbeBetResponse.BetRequestType = TBEBetRequestType.BetUpdate;
                    tbeBetResponse.BetDetails = order;
                    theOrders.Add(tbeBetResponse);
                }
                else if (report.Status != TBEExecutionReportStatus.Success)
                {
                    response = -2;
                    TBEUpdateInstructionReport instruction = report.InstructionReports[0];
                    TBEBet order = new TBEBet();
                    order.TBEReference = theBets[i].TBEReference;
                    order.MarketId = theBets[i].MarketId;
                    order.CustomerStrategyRef = customerStrategyRef;
                    order.BetId = theBets[i].BetId;
                    order.Persistence = theBets[i].NewPersistence;
                    order.RequestType = TBEBetRequestType.BetUpdate;
                    order.ProcessingStatus = TBEBetProcessingStatus.CancelFailure;
                    order.Status = report.Status;
                    order.ErrorCode = report.ErrorCode;
                    order.UpdateInstructionReport = instruction;
                    TBEBetResponse tbeBetResponse = new TBEBetResponse();
                    tbeBetResponse.TBEReference = order.TBEReference;
                    tbeBetResponse.BetRequestType = TBEBetRequestType.BetUpdate;
                    tbeBetResponse.BetDetails = order;
                    theOrders.Add(tbeBetResponse);
                }
                else
                {
                    TBEUpdateInstructionReport instruction = report.InstructionReports[0];
                    TBEBet order = new TBEBet();
                    order.TBEReference = theBets[i].TBEReference;
                    order.MarketId = theBets[i].MarketId;
                    order.CustomerStrategyRef = customerStrategyRef;
                    order.BetId = theBets[i].BetId;
                    order.Persistence = theBets[i].NewPersistence;
                    order.RequestType = TBEBetRequestType.BetUpdate;
                    order.ProcessingStatus = TBEBetProcessingStatus.Normal;
                    order.Status = report.Status;
                    order.ErrorCode = TBEExecutionReportErrorCode.ErrorUnknown;
                    order.UpdateInstructionReport = instruction;
                    TBEBetResponse tbeBetResponse = new TBEBetResponse();
                    tbeBetResponse.TBEReference = order.TBEReference;
                    tbeBetResponse.BetRequestType = TBEBetRequestType.BetUpdate;
                    tbeBetResponse.BetDetails = order;
                    theOrders.Add(tbeBetResponse);
                }
            }

            if (theOrders.Count == 0) theOrders = null;

            return response;
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Cancels the whole bet. Only an API exception is rethrown; a null response just comes
        /// back as a null report for the caller to treat as failed.
        /// </summary>
        private TBECancelExecutionReport CancelBet(TBEExchangeType exchange, string marketId, string betId, string customerRef, out TBEExecutionReportErrorCode errorCode)
        {
            TBECancelExecutionReport report = null;
            errorCode = TBEExecutionReportErrorCode.ErrorUnknown;

            // One instruction per call, so the report's first instruction report always belongs to
            // this bet.
            IList<CancelInstruction> instructions = new List<CancelInstruction>();
            CancelInstruction instruction;
            instruction = new CancelInstruction(); ;
            instruction.BetId = betId;
            instruction.SizeReduction = null;           // Complete cancellation
            instructions.Add(instruction);

            try
            {
                // customerRef is the caller's TBEReference for this bet.
                CancelExecutionReport cer = TheClient.cancelOrders(exchange, marketId, instructions, customerRef);
                if (cer == null)
                {
                    report = null;
                }
                else if (cer.Status != BetfairNG.ExecutionReportStatus.SUCCESS)
                {
                    // The exchange error code is converted only on failure; success leaves
                    // ErrorUnknown.
                    errorCode = BetfairNG.Conversion.ExecutionReportErrorCode.ToTBEExecutionReportErrorCode(cer.ErrorCode);
                    report = CancelExecutionReport.ToTBECancelExecutionReport(cer);
                }
                else
                {
                    report = CancelExecutionReport.ToTBECancelExecutionReport(cer);
                }

                // Reset even when cer is null, so a missing reply is not counted here; CancelBets
                // counts it when it sees the null report.
                GeneralCommsFailureCount = 0;

                return report;
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = $"CancelBet error:\n{(ex.ErrorDetails == null ? "" : ex.ErrorDetails)}";
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }

            // Reached only after an API error while exiting.
            return null;
        }

        /// <summary>
        /// New markets start as OPEN with all event times at the unset marker, so the first price
        /// refresh counts as the first set of prices.
        /// </summary>
        private TBEMarket CreateMarket(string TBEMarketID, BetfairNG.Event theEvent, MarketCatalogue theMarket)
        {
            TBEMarket market = new TBEMarket();
            market.TBEMarketId = TBEMarketID;
            market.MarketId = theMarket.MarketId;
            market.MarketName = theMarket.MarketName;
            // Converted from the catalogue time using the machine's time zone.
            market.LocalStartTime = theMarket.Description.MarketTime.ToLocalTime();
            market.UTCStartTime = theMarket.Description.MarketTime;
            market.MarketBaseRate = theMarket.Description.MarketBaseRate;
            market.IsDiscountAllowed = theMarket.Description.IsDiscountAllowed;
            market.IsBSPMarket = theMarket.Description.IsBspMarket;
            market.IsPersistenceEnabled = theMarket.Description.IsPersistenceEnabled;
            market.IsTurnInPlayEnabled = theMarket.Description.IsTurnInPlayEnabled;
            market.MarketType = Utils.GetMarketType(theMarket.Description.MarketType);
            market.EventId = theEvent.Id;
            market.EventName = theEvent.Name;
            // Needs the EVENT_TYPE projection, which LoadMarkets requests; GetMarket and
            // LoadSingleMarket do not request it and do not call this.
            market.EventType = theMarket.EventType.Id;
            market.Status = TBEMarketStatus.OPEN;
            market.Runners = RunnerCatalog.ToTBERunner(theMarket.Runners);
            
            market.DisplayStatus = -1;
            // Starts as every listed runner, before any price data says which runners are active.
            market.NumberOfActiveRunners = market.Runners == null ? 0 : market.Runners.Count;
            market.TimeAllDone = NullDate;
            market.TimeBetStatusRequested = NullDate;
            market.TimeClosed = NullDate;
            market.TimeOddsRefreshed = NullDate;
            market.TimeSuspended = NullDate;
            market.TimeSuspensionLifted = NullDate;
            market.TimeWentInPlay = NullDate;

            // Id made from the event id and the start time as HHmm, used to link race details.
            market.DetailsID = $"{theMarket.Event.Id}.{theMarket.Description.MarketTime:HHmm}";
            // Example for DetailsID: event id 123 starting at 14:05 gives 123.1405, with the hour
            // taken from the catalogue time, not LocalStartTime.
            switch (market.EventType)
            {
                // Horse racing (7) has its venue normalised, greyhounds (4339) keep the raw venue,
                // and other sports use the event name.
                case "7":
                    // Course and Venue get the same normalised name; a blank venue gives empty
                    // strings.
                    market.Course = Utils.IsBlank(theEvent.Venue) ? string.Empty : NormaliseVenue(theEvent.Venue);
                    market.Venue = Utils.IsBlank(theEvent.Venue) ? string.Empty : NormaliseVenue(theEvent.Venue);
                    break;
                case "4339":
                    market.Course = Utils.IsBlank(theEvent.Venue) ? string.Empty : theEvent.Venue;
                    market.Venue = Utils.IsBlank(theEvent.Venue) ? string.Empty : theEvent.Venue;
                    break;
                default:
                    // Other sports use the full event name for both fields.
                    market.Course = theEvent.Name;
                    market.Venue = theEvent.Name;
                    break;
            }

            return market;
        }

        /// <summary>
        /// Returns the first space-separated word of the event name, trimmed; a null event or blank
        /// name gives an empty string. Example: Ascot (GB) gives Ascot.
        /// </summary>
        private string CreateVenueFromEventName(BetfairNG.Event theEvent)
        {
            if (theEvent == null || Utils.IsBlank(theEvent.Name)) return string.Empty;

            string[] splitStrings = theEvent.Name.Split(' ');

            return splitStrings[0].Trim();
        }

        /// <summary>
        /// EscapeDataString leaves ' and ~ unescaped, so they are encoded by hand for the form
        /// body.
        /// </summary>
        private string EncodePunctuation(string input)
        {
            // Example: a&b~ becomes a%26b%7e.
            string output = Uri.EscapeDataString(input);

            output = output.Replace(" ", "%20");
            output = output.Replace("'", "%27");
            output = output.Replace("~", "%7e");

            return output;
        }

        /// <summary>
        /// Expects the header to contain both "ssoid=" and a later ";". Without them the Substring
        /// calls throw.
        /// </summary>
        private string ExtractSSOID(string headerInfo)
        {
            string ssoID = string.Empty;

            // Example: header x; ssoid=abc; path=/ puts the start just after ssoid=, leaves abc;
            // path=/ as the rest, and returns abc.
            int headerPosition = headerInfo.IndexOf("ssoid=") + 6;
            string headerKey = headerInfo.Substring(headerPosition);
            int headerPosEnd = headerKey.IndexOf(";");
            ssoID = headerInfo.Substring(headerPosition, headerPosEnd);

            return ssoID;
        }

        private double GetDouble(double? value)
        {
            // Null becomes 0, so a missing amount reads the same as zero.
            if (value == null) return 0;

            return (double)value;
        }

        /// <summary>
        /// Finds the first errorCode parameter. Splitting on '&amp;' still finds it as the first
        /// parameter after '?', because Contains is used.
        /// </summary>
        private string GetErrorCode(Uri URL)
        {
            //e.g. https://www.betfair.com/?errorCode=NO_SESSION
            string errorCode = string.Empty;

            // Example: ...?errorCode=NO_SESSION&x=1 splits into two parts; the first holds
            // errorCode=, and splitting it on = gives NO_SESSION as its second part.
            string[] qParams = URL.ToString().Split('&');
            int i = 0;
            while (errorCode == string.Empty && i < qParams.Length)
            {
                if (qParams[i].Contains("errorCode="))
                {
                    string[] qParamParts = qParams[i].Split('=');
                    if (qParamParts.Length < 2)
                    {
                        errorCode = string.Empty;
                    }
                    else
                    {
                        errorCode = qParamParts[1].Trim();
                    }
                }

                i++;
            }

            return errorCode;
        }

        /// <summary>
        /// Maps sport names to exchange event type ids. Unknown names are dropped, so a list of
        /// only unknown names gives an empty set rather than null.
        /// </summary>
        private HashSet<string> GetEventTypeIds(List<string> sports)
        {
            // Null or empty input returns null, which leaves the filter's event types unset.
            if (sports == null || sports.Count == 0) return null;

            HashSet<string> ids = new HashSet<string>();
            foreach (string sport in sports)
            {
                // Names must match exactly, including case.
                switch (sport)
                {
                    case "Horse Racing": ids.Add("7"); break;
                    case "Greyhound Racing": ids.Add("4339"); break;
                    default: break;
                }
            }

            return ids;
        }

        /// <summary>
        /// Linear search returning the first market with the id, or -1.
        /// </summary>
        private int GetMarketIndex(List<TBEMarket> marketList, string marketID)
        {
            int index = -1;

            if (marketList == null || string.IsNullOrEmpty(marketID)) return -1;

            int i = 0;
            // Stops at the first match, so with duplicate ids later entries are never found.
            while (index == -1 && i < marketList.Count)
            {
                if (marketList[i].MarketId == marketID) index = i;
                i++;
            }

            return index;
        }

        /// <summary>
        /// True until the market has had a price refresh, which stamps TimeOddsRefreshed.
        /// </summary>
        private bool IsFirstSetOfPrices(TBEMarket theMarket)
        {
            // A market with no runners is never treated as new, so UpdateMarket does not set
            // InPlayAtStart for it.
            if (theMarket == null || theMarket.Runners == null) return false;
            if (theMarket.TimeOddsRefreshed == NullDate || theMarket.TimeOddsRefreshed == NullDate2) return true;

            return false;
        }

        /// <summary>
        /// SP and LSP lays are checked on liability against the BSP minimum. Everything else is
        /// checked on stake against the minimum stake.
        /// </summary>
        private bool IsUnderBetfairMinimum(TBEPlaceInstruction theBet)
        {
            if (theBet.Side == TBEBetSide.Lay && (theBet.BetType == TBEBetType.SP || theBet.BetType == TBEBetType.LSP))
            {
                // Both tests are strict, so a stake or liability exactly at the minimum is placed
                // directly. Example with minimum stake 2.00: a 1.50 normal back is under the
                // minimum, and 2.00 is not.
                if (theBet.Liability < AccountDetails.Currency.MinimumBSPLayLiability) return true;
            }
            else if (theBet.Size < AccountDetails.Currency.MinimumStake) return true;

            return false;
        }

        /// <summary>
        /// Only exact, case-sensitive matches are changed; every other name passes through
        /// unchanged.
        /// </summary>
        private string NormaliseVenue(string inputVenue)
        {
            // Add any changes required to convert venue names
            if (inputVenue == "Royal Ascot") return "Ascot";
            if (inputVenue == "Bangor-on-Dee") return "Bangor";

            return inputVenue;
        }

        private void OutputDiagnosticData(TBEMarket theMarket, TBEMarket marketData)
        {
        }

        /// <summary>
        /// Lay price used while a below-minimum lay is parked. Price - 1 = 0.02 / size, so the
        /// parked liability stays about 0.02. Example: size 0.50 gives 1.04.
        /// </summary>
        private double GetBelowMinLayOdds(double size)
        {
            // Very small sizes would give huge prices, so anything under a penny falls back to the
            // lowest price, 1.01.
            if (size < 0.01) return 1.01;

            // The ratio is rounded before 1 is added, so the result has 2 places. Example: 0.03
            // gives 0.67 + 1 = 1.67, a parked liability of about 0.02.
            double odds = Math.Round((0.02 / size), 2) + 1;
            Console.WriteLine("GetBelowMinOdds returned {0:F2}", odds);

            return odds;
        }

        /// <summary>
        /// Gets a stake below the exchange minimum matched in four steps. It places size + minimum
        /// stake at a price that will not match (1000 back, a low lay price). It then cancels the
        /// minimum-stake part and replaces the remaining bet at the wanted price. Example: minimum
        /// 2.00, size 0.50: place 2.50, cancel 2.00, leaving 0.50 to be moved to the real price.
        /// </summary>
        private TBEReplaceExecutionReport PlaceBelowMinBet(TBEPlaceInstruction theBet, string customerStrategyRef, bool maximiseChances, double belowMinLayOdds, bool cancelStrandedBets, out TBEBet theOrder, out TBEExecutionReportErrorCode errorCode)
        {
            PlaceExecutionReport report = null;
            TBEReplaceExecutionReport report2 = null;
            theOrder = null;
            errorCode = TBEExecutionReportErrorCode.ErrorUnknown;

            IList<PlaceInstruction> instructions = new List<PlaceInstruction>();
            PlaceInstruction instruction;
            instruction = new PlaceInstruction();
            instruction.Handicap = 0;
            instruction.OrderType = OrderType.LIMIT;
            instruction.Side = (theBet.Side == TBEBetSide.Back ? BetfairNG.Side.BACK : BetfairNG.Side.LAY);
            // CustomerOrderRef stays the original TBEReference on every attempt, even when the
            // request-level customerRef is changed.
            instruction.CustomerOrderRef = theBet.TBEReference;

            LimitOrder limitOrder = new LimitOrder();
            // Persist and any unmapped value both send PERSIST.
            switch (theBet.Persistence)
            {
                case TBEBetPersistence.Persist:
                    limitOrder.PersistenceType = PersistenceType.PERSIST;
                    break;
                case TBEBetPersistence.MarketOnClose:
                    limitOrder.PersistenceType = PersistenceType.MARKET_ON_CLOSE;
                    break;
                case TBEBetPersistence.Lapse:
                    limitOrder.PersistenceType = PersistenceType.LAPSE;
                    break;
                default:
                    limitOrder.PersistenceType = PersistenceType.PERSIST;
                    break;
            }

            // A lay is parked at the lower of the requested price and the searched low price. That
            // keeps the parked liability tiny and the rounding ratio valid.
            if(theBet.Side == TBEBetSide.Lay)
            {
                // Example, lay 0.50 asked at 3.00: GetBelowMinLayOdds gives 1.04 with a ratio
                // about 0, so the bet is parked at 1.04 rather than 3.00.
                double revisedPrice = Math.Round(GetBelowMinLayOdds(theBet.Size), 2);
                AdjustPriceForInvalidProfitRatio(theBet.Size, revisedPrice, theBet.Side, out double revisedPrice1);
                limitOrder.Price = theBet.Price > revisedPrice1 ? Math.Round(revisedPrice1, 2) : Math.Round(theBet.Price, 2);
            }
            else
            {
                limitOrder.Price = Math.Round(1000.0D, 2);
            }

            // The placed size must reach the exchange minimum. The extra is exactly what the later
            // partial cancel removes, and AccountDetails must already be set.
            limitOrder.Size = Math.Round(theBet.Size + AccountDetails.Currency.MinimumStake,2);

            instruction.LimitOrder = limitOrder;
            instruction.SelectionId = theBet.SelectionId;
            instructions.Add(instruction);

            string customerRef = theBet.TBEReference;
            // firstCustomerRef is kept only for the retry log message.
            string firstCustomerRef = customerRef;

            try
            {
                bool RetryBet = true;
                int Attempts = 0;
                // At most two attempts. Only an ERROR_IN_MATCHER failure triggers the second, and
                // it goes out under a new customerRef so the exchange does not treat it as a
                // repeat of the first.
                while (RetryBet && Attempts < 2)
                {
                    RetryBet = false;
                    ++Attempts;

                    // The same instruction list is resent on retry; only the request reference
                    // differs.
                    report = TheClient.placeOrders(theBet.Exchange, theBet.MarketId, instructions, customerRef);
                    if (report != null)
                    {
                        Console.WriteLine($"PlaceExecutionReport for bet {customerRef}\nStatus:{report.Status}\nErrorCode:{report.ErrorCode}");
                        if (report.Status == BetfairNG.ExecutionReportStatus.FAILURE && report.ErrorCode == BetfairNG.ExecutionReportErrorCode.ERROR_IN_MATCHER)
                        {
                            RetryBet = true;
                            customerRef = Guid.NewGuid().ToString("N");
                            string message = $"Retrying bet placement due to ERROR_IN_MATCHER fault. customerRef changed from {firstCustomerRef} to {customerRef}";
                            Console.WriteLine(message);
                            if (LogData != TBELogMessageType.DISABLED && DebugLog != null) DebugLog.LogDebug(message);
                        }
                    }
                }

                // report is the last attempt's, so if both attempts hit ERROR_IN_MATCHER, the
                // second failure is the one handled.
                if (report != null)
                {
                    // Any reply, success or failure, clears the general run.
                    GeneralCommsFailureCount = 0;
                    if (report.Status == BetfairNG.ExecutionReportStatus.SUCCESS)
                    {
                        theOrder = new TBEBet();
                        theOrder.TBEReference = theBet.TBEReference;
                        theOrder.Exchange = theBet.Exchange;
                        theOrder.MarketId = theBet.MarketId;
                        theOrder.CustomerStrategyRef = customerStrategyRef;
                        theOrder.SelectionId = theBet.SelectionId;
                        theOrder.BetType = theBet.BetType;
                        theOrder.Persistence = (TBEBetPersistence)theBet.Persistence;
                        theOrder.Side = theBet.Side;
                        // Example: size 0.50 with minimum 2.00 records 2.50 until the partial
                        // cancel succeeds.
                        theOrder.Size = Math.Round(limitOrder.Size, 2);
                        // Records the parked placeholder price. It becomes the real price only
                        // once the replace succeeds.
                        theOrder.Price = (theBet.Side == TBEBetSide.Back ? 1000.0D : 1.01D);      // The success price
                        theOrder.PriceLimit = Math.Round(theBet.PriceLimit, 2);
                        theOrder.Status = BetfairNG.Conversion.ExecutionReportStatus.ToTBEExecutionReportStatus(report.Status);
                        theOrder.OrderStatus = TBEOrderStatus.Order;
                        // The placed bet's id, which the cancel and replace steps below both
                        // target.
                        theOrder.BetId = report.InstructionReports[0].BetId;
                        theOrder.ErrorCode = TBEExecutionReportErrorCode.ErrorUnknown;

                        // Cancel the bet immediately
                        IList<CancelInstruction> cancelInstructions = new List<CancelInstruction>();
                        CancelInstruction cancelInstruction = new CancelInstruction();
                        cancelInstruction.BetId = report.InstructionReports[0].BetId;
                        cancelInstruction.SizeReduction = Math.Round(AccountDetails.Currency.MinimumStake,2);
                        cancelInstructions.Add(cancelInstruction);

                        // Each later request gets a fresh reference, because the first one was
                        // already used by the place call.
                        customerRef = customerRef == null ? null : Guid.NewGuid().ToString("N");
                        try
                        {
                            CancelExecutionReport cancelReport = TheClient.cancelOrders(theBet.Exchange, theBet.MarketId, cancelInstructions, customerRef);
                            if (cancelReport != null)
                            {
                                GeneralCommsFailureCount = 0;
                                if (cancelReport.Status == BetfairNG.ExecutionReportStatus.SUCCESS)
                                {
                                    // From here theOrder reflects the reduced size. If the replace
                                    // then fails, the bet stays open at the placeholder price.
                                    theOrder.Size = Math.Round(theBet.Size,2);
                                    IList<ReplaceInstruction> replaceInstructions = new List<ReplaceInstruction>();
                                    ReplaceInstruction replaceInstruction = new ReplaceInstruction();
                                    replaceInstruction.BetId = report.InstructionReports[0].BetId;
                                    // The replace targets the reduced bet by its placed id and
                                    // moves it to the requested price.
                                    replaceInstruction.NewPrice = Math.Round(theBet.Price,2);
                                    // With maximiseChances a back bet goes to the lowest price
                                    // from 1.01 upward that keeps the rounding ratio valid, if
                                    // that is below the requested price.
                                    if (theBet.Side == TBEBetSide.Back && maximiseChances)
                                    {
                                        // Example: a 0.03 back asked at 5.00 is replaced at 1.27,
                                        // the first valid price found from 1.01.
                                        AdjustPriceForInvalidProfitRatio(theBet.Size, 1.01D, theBet.Side, out double revisedPrice);
                                        if (replaceInstruction.NewPrice > revisedPrice) replaceInstruction.NewPrice = Math.Round(revisedPrice, 2);
                                    }
                                    replaceInstructions.Add(replaceInstruction);

                                    customerRef = customerRef == null ? null : Guid.NewGuid().ToString("N");
                                    try
                                    {
                                        ReplaceExecutionReport replaceReport = TheClient.replaceOrders(theBet.Exchange, theBet.MarketId, replaceInstructions, customerRef);
                                        if (replaceReport != null)
                                        {
                                            GeneralCommsFailureCount = 0;
                                            // Converted before the status is checked, so report2
                                            // carries the exchange's own report in any failure
                                            // branch that does not rebuild it.
                                            report2 = ReplaceExecutionReport.ToTBEReplaceExecutionReport(replaceReport);
                                            if (replaceReport.Status == BetfairNG.ExecutionReportStatus.SUCCESS)
                                            {
                                                string oldBetID = theOrder.BetId;
                                                theOrder.Price = Math.Round(theBet.Price,2);
                                                // A replace creates a new bet, so the id changes to
                                                // the one from the replace report.
                                                theOrder.BetId = replaceReport.InstructionReports[0].PlaceInstructionReport.BetId;
                                            }
                                            else
                                            {
                                                // errorCode takes the replace step's error, and a
                                                // later step may overwrite it.
                                                errorCode = BetfairNG.Conversion.ExecutionReportErrorCode.ToTBEExecutionReportErrorCode(replaceReport.ErrorCode);

                                                string message = $"replaceOrders error:\n{errorCode}";
                                                if (LogData != TBELogMessageType.DISABLED && DebugLog != null) DebugLog.LogDebug(message);
                                                if (LogData != TBELogMessageType.DISABLED && DebugLog != null) DebugLog.LogDebug($"cancelStrandedBets={cancelStrandedBets}");

                                                // For any failure other than INVALID_PRICE_EDIT, the
                                                // parked bet is either fully cancelled (when
                                                // cancelStrandedBets is set) or reported as a
                                                // success at the placeholder price.
                                                if (replaceReport.InstructionReports != null && replaceReport.InstructionReports[0].ErrorCode != BetfairNG.InstructionReportErrorCode.INVALID_PRICE_EDIT)
                                                {
                                                    // PlaceBets always passes false here, so a stranded
                                                    // bet is left open and reported, not cancelled.
                                                    if (cancelStrandedBets)
                                                    {
                                                        cancelInstruction.BetId = report.InstructionReports[0].BetId;
                                                        cancelInstruction.SizeReduction = null;            // Complete cancellation
                                                        // SizeReduction null cancels the whole remaining
                                                        // bet. The list already holds this instruction.

                                                        customerRef = customerRef == null ? null : Guid.NewGuid().ToString("N");
                                                        try
                                                        {
                                                            cancelReport = TheClient.cancelOrders(theBet.Exchange, theBet.MarketId, cancelInstructions, customerRef);
                                                            if (cancelReport != null)
                                                            {
                                                                GeneralCommsFailureCount = 0;
                                                                if (cancelReport.Status == BetfairNG.ExecutionReportStatus.SUCCESS)
                                                                {
                                                                    // A null theOrder tells the caller nothing is left
                                                                    // open on the exchange.
                                                                    theOrder = null;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                GeneralCommsFailureCount++;
                                                            }
                                                        }
                                                        catch (APINGException ex)
                                                        {
                                                            ++GeneralCommsFailureCount;
                                                            if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                                                            {
                                                                NoSession = true;
                                                            }
                                                            string message2 = $"cancelOrders error:\n{(ex.ErrorDetails == null ? "" : ex.ErrorDetails)}";
                                                            if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message2);
                                                            if (!Exiting) throw;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Leave the converted order - will probably get matched
                                                        report2 = new TBEReplaceExecutionReport();
                                                        // This report claims Success, so PlaceBets records
                                                        // the bet as open at the placeholder price and keeps
                                                        // tracking it.
                                                        report2.MarketId = theBet.MarketId;
                                                        report2.TBEReference = theBet.TBEReference;
                                                        if (report2.InstructionReports == null) report2.InstructionReports = new List<TBEReplaceInstructionReport>();
                                                        if (report2.InstructionReports.Count == 0)
                                                        {
                                                            TBEReplaceInstructionReport instructionReport = new TBEReplaceInstructionReport();
                                                            report2.InstructionReports.Add(instructionReport);
                                                        }
                                                        // Built from the original placement's instruction
                                                        // report, then set to the placeholder price and the
                                                        // reduced size.
                                                        report2.InstructionReports[0].PlaceInstructionReport = PlaceInstructionReport.ToTBEPlaceInstructionReport(report.InstructionReports[0]);
                                                        report2.InstructionReports[0].PlaceInstructionReport.Instruction.Price = theOrder.Side == TBEBetSide.Back ? 1000.0D : 1.01D;
                                                        report2.InstructionReports[0].PlaceInstructionReport.Instruction.Size = theOrder.Size;
                                                        report2.InstructionReports[0].Status = TBEInstructionReportStatus.Success;
                                                        report2.InstructionReports[0].ErrorCode = TBEInstructionReportErrorCode.ErrorUnknown;
                                                        report2.Status = TBEExecutionReportStatus.Success;
                                                        report2.ErrorCode = TBEExecutionReportErrorCode.Success;
                                                    }
                                                }
                                                else
                                                {
                                                    // INVALID_PRICE_EDIT, or no instruction reports,
                                                    // keeps the converted replace report but overwrites
                                                    // its first instruction with the placement, marked
                                                    // Success.
                                                    if (report2.InstructionReports == null) report2.InstructionReports = new List<TBEReplaceInstructionReport>();
                                                    if (report2.InstructionReports.Count == 0)
                                                    {
                                                        TBEReplaceInstructionReport instructionReport = new TBEReplaceInstructionReport();
                                                        report2.InstructionReports.Add(instructionReport);
                                                    }
                                                    report2.InstructionReports[0].PlaceInstructionReport = PlaceInstructionReport.ToTBEPlaceInstructionReport(report.InstructionReports[0]);
                                                    report2.InstructionReports[0].PlaceInstructionReport.Instruction.Price = theOrder.Side == TBEBetSide.Back ? 1000.0D : 1.01D;
                                                    report2.InstructionReports[0].PlaceInstructionReport.Instruction.Size = theOrder.Size;
                                                    report2.InstructionReports[0].Status = TBEInstructionReportStatus.Success;
                                                    report2.InstructionReports[0].ErrorCode = TBEInstructionReportErrorCode.ErrorUnknown;
                                                    report2.Status = TBEExecutionReportStatus.Success;
                                                    report2.ErrorCode = TBEExecutionReportErrorCode.Success;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // No replace reply at all gives the same placeholder
                                            // success report, so the bet stays tracked at its
                                            // parked price.
                                            GeneralCommsFailureCount++;
                                            report2 = new TBEReplaceExecutionReport();
                                            report2.MarketId = theBet.MarketId;
                                            report2.TBEReference = theBet.TBEReference;
                                            if (report2.InstructionReports == null) report2.InstructionReports = new List<TBEReplaceInstructionReport>();
                                            if (report2.InstructionReports.Count == 0)
                                            {
                                                TBEReplaceInstructionReport instructionReport = new TBEReplaceInstructionReport();
                                                report2.InstructionReports.Add(instructionReport);
                                            }
                                            report2.InstructionReports[0].PlaceInstructionReport = PlaceInstructionReport.ToTBEPlaceInstructionReport(report.InstructionReports[0]);
                                            report2.InstructionReports[0].PlaceInstructionReport.Instruction.Price = theOrder.Side == TBEBetSide.Back ? 1000.0D : 1.01D;
                                            report2.InstructionReports[0].PlaceInstructionReport.Instruction.Size = theOrder.Size;
                                            report2.InstructionReports[0].Status = TBEInstructionReportStatus.Success;
                                            report2.InstructionReports[0].ErrorCode = TBEInstructionReportErrorCode.ErrorUnknown;
                                            report2.Status = TBEExecutionReportStatus.Success;
                                            report2.ErrorCode = TBEExecutionReportErrorCode.Success;
                                        }
                                    }
                                    catch (APINGException ex)
                                    {
                                        ++GeneralCommsFailureCount;
                                        if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                                        {
                                            NoSession = true;
                                        }
                                        string message = $"replaceOrders error:\n{(ex.ErrorDetails == null ? "" : ex.ErrorDetails)}";
                                        if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                                        if (!Exiting) throw;
                                    }
                                }
                                else
                                {
                                    // The partial cancel failed, so the bet may still be open at
                                    // the full size + minimum stake.
                                    errorCode = BetfairNG.Conversion.ExecutionReportErrorCode.ToTBEExecutionReportErrorCode(cancelReport.ErrorCode);
                                    string message = $"cancelOrders error:\n{errorCode}";
                                    if (LogData != TBELogMessageType.DISABLED && DebugLog != null) DebugLog.LogDebug(message);
                                    // When the cancel failed for a reason other than
                                    // INVALID_PRICE_EDIT and cancelStrandedBets is false, nothing
                                    // is built and report2 stays null, so PlaceBets reports the
                                    // bet as failed.
                                    if (cancelReport.InstructionReports != null && cancelReport.InstructionReports[0].ErrorCode != BetfairNG.InstructionReportErrorCode.INVALID_PRICE_EDIT)
                                    {
                                        if (cancelStrandedBets)
                                        {
                                            cancelInstruction.BetId = report.InstructionReports[0].BetId;
                                            cancelInstruction.SizeReduction = null;            // Complete cancellation

                                            customerRef = customerRef == null ? null : Guid.NewGuid().ToString("N");
                                            // This full cancel has no catch of its own; an API
                                            // error goes to the cancelOrders catch further down.
                                            cancelReport = TheClient.cancelOrders(theBet.Exchange, theBet.MarketId, cancelInstructions, customerRef);
                                            if (cancelReport != null)
                                            {
                                                if (cancelReport.Status == BetfairNG.ExecutionReportStatus.SUCCESS)
                                                {
                                                    theOrder = null;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Leave the converted order - will probably get matched
                                        report2 = new TBEReplaceExecutionReport();
                                        report2.MarketId = theBet.MarketId;
                                        report2.TBEReference = theBet.TBEReference;
                                        if (report2.InstructionReports == null) report2.InstructionReports = new List<TBEReplaceInstructionReport>();
                                        if (report2.InstructionReports.Count == 0)
                                        {
                                            TBEReplaceInstructionReport instructionReport = new TBEReplaceInstructionReport();
                                            report2.InstructionReports.Add(instructionReport);
                                        }
                                        report2.InstructionReports[0].PlaceInstructionReport = PlaceInstructionReport.ToTBEPlaceInstructionReport(report.InstructionReports[0]);
                                        report2.InstructionReports[0].PlaceInstructionReport.Instruction.Price = theOrder.Side == TBEBetSide.Back ? 1000.0D : 1.01D;
                                        report2.InstructionReports[0].Status = TBEInstructionReportStatus.Success;
                                        report2.InstructionReports[0].ErrorCode = TBEInstructionReportErrorCode.ErrorUnknown;
                                        report2.Status = TBEExecutionReportStatus.Success;
                                        report2.ErrorCode = TBEExecutionReportErrorCode.Success;
                                    }
                                }
                            }
                            else
                            {
                                GeneralCommsFailureCount++;
                                // No cancel reply: reported as a success at the placeholder price
                                // and the full placed size.
                                report2 = new TBEReplaceExecutionReport();
                                report2.MarketId = theBet.MarketId;
                                report2.TBEReference = theBet.TBEReference;
                                if (report2.InstructionReports == null) report2.InstructionReports = new List<TBEReplaceInstructionReport>();
                                if (report2.InstructionReports.Count == 0)
                                {
                                    TBEReplaceInstructionReport instructionReport = new TBEReplaceInstructionReport();
                                    report2.InstructionReports.Add(instructionReport);
                                }
                                report2.InstructionReports[0].PlaceInstructionReport = PlaceInstructionReport.ToTBEPlaceInstructionReport(report.InstructionReports[0]);
                                report2.InstructionReports[0].PlaceInstructionReport.Instruction.Price = theOrder.Side == TBEBetSide.Back ? 1000.0D : 1.01D;
                                report2.InstructionReports[0].Status = TBEInstructionReportStatus.Success;
                                report2.InstructionReports[0].ErrorCode = TBEInstructionReportErrorCode.ErrorUnknown;
                                report2.Status = TBEExecutionReportStatus.Success;
                                report2.ErrorCode = TBEExecutionReportErrorCode.Success;
                            }
                        }
                        catch (APINGException ex)
                        {
                            ++GeneralCommsFailureCount;
                            if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                            {
                                NoSession = true;
                            }
                            string message = $"cancelOrders error:\n{(ex.ErrorDetails == null ? "" : ex.ErrorDetails)}";
                            if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                            if (!Exiting) throw;
                        }
                    }
                    else
                    {
                        // The placement itself failed, so no bet was left open; theOrder and
                        // report2 both stay null.
                        GeneralCommsFailureCount++;
                        errorCode = BetfairNG.Conversion.ExecutionReportErrorCode.ToTBEExecutionReportErrorCode(report.ErrorCode);
                        string message = $"placeOrders error:\n{errorCode}";
                        if (LogData != TBELogMessageType.DISABLED && DebugLog != null) DebugLog.LogDebug(message);
                    }
                }
                else
                {
                    // No reply to either attempt.
                    GeneralCommsFailureCount++;
                }
            }
            catch (APINGException ex)
            {
                ++GeneralCommsFailureCount;
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = $"placeOrders error:\n{(ex.ErrorDetails == null ? "" : ex.ErrorDetails)}";
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }
            // Null means nothing usable was placed; otherwise the report describes the bet as it
            // stands after the last step that succeeded.
            return report2;
        }

        /// <summary>
        /// Places one bet of any type in one call. SP and LSP send a liability amount: the stake
        /// for a back bet, the Liability field for a lay.
        /// </summary>
        private TBEPlaceExecutionReport PlaceBet(TBEPlaceInstruction theBet, string customerStrategyRef, bool maximiseChances, out TBEBet theOrder, out TBEExecutionReportErrorCode errorCode)
        {
            PlaceExecutionReport report = null;
            TBEPlaceExecutionReport report2 = null;
            theOrder = null;
            errorCode = TBEExecutionReportErrorCode.ErrorUnknown;

            // PlaceBets passes instructions through unchecked, so a null bet arrives here and
            // produces no report.
            if (theBet == null)
            {
                return null;
            }

            IList<PlaceInstruction> instructions = new List<PlaceInstruction>();
            PlaceInstruction instruction;
            instruction = new PlaceInstruction();
            instruction.Handicap = 0;
            // Side is mapped the same way for all three bet types.
            instruction.Side = (theBet.Side == TBEBetSide.Back ? Side.BACK : Side.LAY);
            switch (theBet.BetType)
            {
                // Example: an SP back of 5.00 sends liability 5.00, while an SP lay with Liability
                // 20 sends 20.
                case TBEBetType.SP:
                    instruction.OrderType = OrderType.MARKET_ON_CLOSE;
                    MarketOnCloseOrder marketOnCloseOrder = new MarketOnCloseOrder();
                    if (theBet.Side == TBEBetSide.Back)
                    {
                        marketOnCloseOrder.Liability = Math.Round(theBet.Size, 2);
                    }
                    else
                    {
                        marketOnCloseOrder.Liability = Math.Round(theBet.Liability, 2);
                    }
                    instruction.MarketOnCloseOrder = marketOnCloseOrder;
                    break;
                case TBEBetType.LSP:
                    instruction.OrderType = OrderType.LIMIT_ON_CLOSE;
                    LimitOnCloseOrder limitOnCloseOrder = new LimitOnCloseOrder();
                    if (theBet.Side == TBEBetSide.Back)
                    {
                        limitOnCloseOrder.Liability = Math.Round(theBet.Size, 2);
                    }
                    else
                    {
                        limitOnCloseOrder.Liability = Math.Round(theBet.Liability, 2);
                    }
                    // LSP also carries a price limit, taken from PriceLimit rather than Price.
                    limitOnCloseOrder.Price = Math.Round(theBet.PriceLimit,2);
                    instruction.LimitOnCloseOrder = limitOnCloseOrder;
                    break;
                default:
                    instruction.OrderType = OrderType.LIMIT;
                    LimitOrder limitOrder = new LimitOrder();
                    switch (theBet.Persistence)
                    {
                        case TBEBetPersistence.Persist:
                            limitOrder.PersistenceType = PersistenceType.PERSIST;
                            break;
                        case TBEBetPersistence.MarketOnClose:
                            limitOrder.PersistenceType = PersistenceType.MARKET_ON_CLOSE;
                            break;
                        case TBEBetPersistence.Lapse:
                            limitOrder.PersistenceType = PersistenceType.LAPSE;
                            break;
                        default:
                            limitOrder.PersistenceType = PersistenceType.PERSIST;
                            break;
                    }
                    limitOrder.Price = Math.Round(theBet.Price, 2);
                    limitOrder.Size = Math.Round(theBet.Size, 2);
                    if (theBet.Side == TBEBetSide.Back && maximiseChances)
                    {
                        // The price search starts at 1.01, so the bet is moved down to the lowest
                        // valid price at or above 1.01. This only happens if that price is lower
                        // than the one asked for.
                        AdjustPriceForInvalidProfitRatio(limitOrder.Size, 1.01D, theBet.Side, out double revisedPrice);
                        if (limitOrder.Price > revisedPrice) limitOrder.Price = Math.Round(revisedPrice, 2);
                    }
                    instruction.LimitOrder = limitOrder;
                    break;
            }

            instruction.SelectionId = theBet.SelectionId;
            // The bet's TBEReference is the order-level ref, and also the request ref on the first
            // attempt.
            instruction.CustomerOrderRef = theBet.TBEReference;
            instructions.Add(instruction);

            string customerRef = theBet.TBEReference;
            string firstCustomerRef = customerRef;

            try
            {
                bool RetryBet = true;
                int Attempts = 0;
                // Same single ERROR_IN_MATCHER retry as below-minimum bets, with a new reference
                // so the retry is not taken as a repeat.
                while (RetryBet && Attempts < 2)
                {
                    RetryBet = false;
                    ++Attempts;

                    report = TheClient.placeOrders(theBet.Exchange, theBet.MarketId, instructions, customerRef);
                    if (report != null && report.Status == BetfairNG.ExecutionReportStatus.FAILURE && report.ErrorCode == BetfairNG.ExecutionReportErrorCode.ERROR_IN_MATCHER)
                    {
                        RetryBet = true;
                        customerRef = Guid.NewGuid().ToString("N");
                        string message = $"Retrying bet placement due to ERROR_IN_MATCHER fault. customerRef changed from {firstCustomerRef} to {customerRef}";
                        if (LogData != TBELogMessageType.DISABLED && DebugLog != null) DebugLog.LogDebug(message);
                    }
                }

                // No reply: no report and no order, and the counter is not changed here.
                if (report == null)
                {
                    report2 = null;
                }
                else if (report.Status == BetfairNG.ExecutionReportStatus.SUCCESS)
                {
                    GeneralCommsFailureCount = 0;
                    theOrder = new TBEBet();
                    theOrder.TBEReference = theBet.TBEReference;
                    theOrder.Exchange = theBet.Exchange;
                    theOrder.MarketId = theBet.MarketId;
                    theOrder.SelectionId = theBet.SelectionId;
                    theOrder.CustomerStrategyRef = customerStrategyRef;
                    theOrder.BetType = theBet.BetType;
                    theOrder.Persistence = (TBEBetPersistence)theBet.Persistence;
                    theOrder.Side = theBet.Side;
                    // The order records the instruction's price, not a lower price chosen by the
                    // maximiseChances search.
                    theOrder.Size = Math.Round(theBet.Size, 2);
                    theOrder.Price = Math.Round(theBet.Price, 2);
                    theOrder.PriceLimit = Math.Round(theBet.PriceLimit, 2);
                    theOrder.Status = BetfairNG.Conversion.ExecutionReportStatus.ToTBEExecutionReportStatus(report.Status);
                    theOrder.OrderStatus = TBEOrderStatus.Order;
                    theOrder.ProcessingStatus = TBEBetProcessingStatus.Normal;
                    // The bet id comes from the first instruction report, the only one sent.
                    theOrder.BetId = report.InstructionReports[0].BetId;
                    theOrder.ErrorCode = TBEExecutionReportErrorCode.ErrorUnknown;
                    report2 = PlaceExecutionReport.ToTBEPlaceExecutionReport(report);
                }
                else
                {
                    GeneralCommsFailureCount = 0;
                    errorCode = BetfairNG.Conversion.ExecutionReportErrorCode.ToTBEExecutionReportErrorCode(report.ErrorCode);
                    report2 = PlaceExecutionReport.ToTBEPlaceExecutionReport(report);
                }
            }
            catch (APINGException ex)
            {
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = $"placeOrders error:\n{(ex.ErrorDetails == null ? "" : ex.ErrorDetails)}";
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
                // These two lines run only while exiting, since otherwise the exception has
                // already been rethrown.
                GeneralCommsFailureCount++;
                report2 = null;
            }
            return report2;
        }

        /// <summary>
        /// GeneralCommsFailureCount is incremented only on the exiting path after an exception; a
        /// null response returns null without counting.
        /// </summary>
        private TBEReplaceExecutionReport ReplaceBet(TBEExchangeType exchange, string marketId, string betId, double newPrice, string customerRef, out TBEExecutionReportErrorCode errorCode)
        {
            TBEReplaceExecutionReport report = null;
            errorCode = TBEExecutionReportErrorCode.ErrorUnknown;

            IList<ReplaceInstruction> instructions = new List<ReplaceInstruction>();
            ReplaceInstruction instruction;
            instruction = new ReplaceInstruction(); ;
            instruction.BetId = betId;
            // The price is rounded to 2 places before it is sent.
            instruction.NewPrice = Math.Round(newPrice,2);
            instructions.Add(instruction);

            try
            {
                ReplaceExecutionReport rer = TheClient.replaceOrders(exchange, marketId, instructions, customerRef);
                if (rer == null)
                {
                    report = null;
                }
                else if (rer.Status != BetfairNG.ExecutionReportStatus.SUCCESS)
                {
                    GeneralCommsFailureCount = 0;
                    errorCode = BetfairNG.Conversion.ExecutionReportErrorCode.ToTBEExecutionReportErrorCode(rer.ErrorCode);
                    report = ReplaceExecutionReport.ToTBEReplaceExecutionReport(rer);
                }
                else
                {
                    GeneralCommsFailureCount = 0;
                    report = ReplaceExecutionReport.ToTBEReplaceExecutionReport(rer);
                }

                return report;
            }
            catch (APINGException ex)
            {
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = $"ReplaceBet error:\n{(ex.ErrorDetails == null ? "" : ex.ErrorDetails)}";
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }

            GeneralCommsFailureCount++;
            return null;
        }

        /// <summary>
        /// Same error handling as ReplaceBet.
        /// </summary>
        private TBEUpdateExecutionReport UpdateBet(TBEExchangeType exchange, string marketId, string betId, PersistenceType newPersistence, string customerRef, out TBEExecutionReportErrorCode errorCode)
        {
            TBEUpdateExecutionReport report = null;
            errorCode = TBEExecutionReportErrorCode.ErrorUnknown;

            IList<UpdateInstruction> instructions = new List<UpdateInstruction>();
            UpdateInstruction instruction;
            instruction = new UpdateInstruction(); ;
            instruction.BetId = betId;
            // Only persistence changes; price and size are left as they are.
            instruction.NewPersistenceType = newPersistence;
            instructions.Add(instruction);

            try
            {
                UpdateExecutionReport uer = TheClient.updateOrders(exchange, marketId, instructions, customerRef);
                if (uer == null)
                {
                    report = null;
                }
                else if (uer.Status != BetfairNG.ExecutionReportStatus.SUCCESS)
                {
                    GeneralCommsFailureCount = 0;
                    errorCode = BetfairNG.Conversion.ExecutionReportErrorCode.ToTBEExecutionReportErrorCode(uer.ErrorCode);
                    report = UpdateExecutionReport.ToTBEUpdateExecutionReport(uer);
                }
                else
                {
                    GeneralCommsFailureCount = 0;
                    report = UpdateExecutionReport.ToTBEUpdateExecutionReport(uer);
                }

                return report;
            }
            catch (APINGException ex)
            {
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    NoSession = true;
                }
                string message = $"UpdateBet error:\n{(ex.ErrorDetails == null ? "" : ex.ErrorDetails)}";
                if (LogData != TBELogMessageType.DISABLED && ErrorLog != null) ErrorLog.LogError(message);
                if (!Exiting) throw;
            }

            GeneralCommsFailureCount++;
            return null;
        }

        private void UpdateMarket(List<TBEMarket> marketList, TBEMarket marketData)
        {
            // A book whose market is not in the list is ignored without error.
            int marketIndex = GetMarketIndex(marketList, marketData.MarketId);

            if (marketIndex >= 0)
            {
                UpdateMarket(marketList[marketIndex], marketData);
            }
        }

        /// <summary>
        /// Copies live fields from a fresh book into the tracked market, keeping its catalogue
        /// details.
        /// </summary>
        private void UpdateMarket(TBEMarket theMarket, TBEMarket marketData)
        {
            theMarket.Status = marketData.Status;
            theMarket.IsInplay = marketData.IsInplay;
            theMarket.NumberOfWinners = marketData.NumberOfWinners;
            theMarket.NumberOfRunners = marketData.NumberOfRunners;
            theMarket.NumberOfActiveRunners = marketData.NumberOfActiveRunners;
            theMarket.TotalMatched = marketData.TotalMatched;
            theMarket.TotalAvailable = marketData.TotalAvailable;

            // On the first refresh only, InPlayAtStart records whether the market was already in
            // play: 2 for yes, 1 for no.
            if (IsFirstSetOfPrices(theMarket))
            {
                if (theMarket.IsInplay)
                {
                    theMarket.InPlayAtStart = 2;
                }
                else
                {
                    theMarket.InPlayAtStart = 1;
                }
            }
            OutputDiagnosticData(theMarket, marketData);

            // The runner list is replaced by the new book's list, not merged with the old one.
            theMarket.Runners = marketData.Runners;
            theMarket.IsBspReconciled = marketData.IsBspReconciled;
            theMarket.BetDelay = marketData.BetDelay;
            theMarket.LastMatchTime = marketData.LastMatchTime;

            // Keeps the previous version so callers can tell whether the book changed since the
            // last refresh.
            theMarket.PreviousVersion = theMarket.Version;
            theMarket.Version = marketData.Version;

            // Stamped after the InPlayAtStart check above; moving it earlier would make
            // IsFirstSetOfPrices false on the very first refresh.
            theMarket.TimeOddsRefreshed = DateTime.UtcNow;
            // Flips on every refresh so watchers can detect an update even when no values changed.
            theMarket.Toggle = !theMarket.Toggle;

            theMarket.IsMarketDataDelayed = marketData.IsMarketDataDelayed;
        }
        #endregion
    }
}

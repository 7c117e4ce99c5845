using System;
using System.Collections.Generic;
using BitFactory.Logging;
using PelmeLin;

namespace TBEInterfaces
{
    /// <summary>
    /// The exchange facade the program drives (BetfairNGHorses implements it). The competition,
    /// event and event-type lists return the exchange's own result records, which live in the
    /// implementing assembly, so they stay members of the class alone.
    /// </summary>
    public interface IBettingAPI
    {
        bool ActivateToken(string token);
        /// <summary>
        /// As out parameters, the order list and error code must be assigned by every
        /// implementation on every return path.
        /// </summary>
        int CancelBets(List<TBECancelInstruction> theBets, string customerStrategyRef, out List<TBEBetResponse> theOrders, out TBEExecutionReportErrorCode errorCode);
        TBEAccountDetails GetAccountDetails(TBEExchangeType exchange);
        TBEAccountFunds GetAccountFunds(TBEExchangeType exchange);
        string GetClientID();
        int GetCommsFailureCount();
        TBEMarket GetMarket(TBEExchangeType exchange, string marketID);
        /// <summary>
        /// There are four price overloads: a list of IDs, one ID, one market object, or a market
        /// list that returns only a bool.
        /// </summary>
        List<TBEMarket> GetMarketPrices(TBEExchangeType exchange, List<string> marketList);
        TBEMarket GetMarketPrices(TBEExchangeType exchange, string marketID);
        TBEMarket GetMarketPrices(TBEMarket theMarket);
        bool GetMarketPrices(TBEExchangeType exchange, List<TBEMarket> marketList);
        List<TBERaceDetails> GetRaceDetails(List<string> raceList);
        int GetRollupStakeLimit();
        /// <summary>
        /// Callers through the interface get the default written here. A different default on the
        /// implementing class applies only to calls made on the class type.
        /// </summary>
        void InitialiseClient(TBELogMessageType logData, AsyncLogger debugLogger, AsyncLogger errorLogger, AsyncLogger jsonLogger, AsyncLogger priceLogger, string overrideAppKey = null);
        string InvokeAPILogin(string endpoint, string postData);
        bool IsActivationRequired(bool testAccess);
        bool IsSessionActive();
        bool KeepAlive();
        /// <summary>
        /// The set arguments filter the cleared bets, and the ByMarket, ByID and ByRef forms each
        /// take one of them. Being sets, they hold no duplicate IDs.
        /// </summary>
        List<TBEBet> ListClearedBets(TBEExchangeType exchange, ISet<string> betIDs, ISet<string> marketList, ISet<string> customerOrderRefs, ISet<string> customerStrategyRefs, DateTime fromDate, DateTime? toDate = null);
        List<TBEBet> ListClearedBetsByMarket(TBEExchangeType exchange, ISet<string> marketList, DateTime fromDate, DateTime? toDate = null);
        List<TBEBet> ListClearedBetsByID(TBEExchangeType exchange, ISet<string> betIDs, DateTime fromDate, DateTime? toDate = null);
        List<TBEBet> ListClearedBetsByRef(TBEExchangeType exchange, ISet<string> betRefs, DateTime fromDate, DateTime? toDate = null);
        /// <summary>
        /// Current-bet lookups take no date range, while the cleared ones need a fromDate.
        /// </summary>
        List<TBEBet> ListCurrentBetsByMarket(TBEExchangeType exchange, ISet<string> marketList);
        List<TBEBet> ListCurrentBetsByID(TBEExchangeType exchange, ISet<string> betIDs);
        List<TBEBet> ListCurrentBetsByRef(TBEExchangeType exchange, ISet<string> betRefs);
        List<TBEBet> ListCurrentBets(TBEExchangeType exchange, ISet<string> betList, ISet<string> marketList, ISet<string> customerOrderRefs, ISet<string> customerStrategyRefs);
        Dictionary<string, TBEMarket> LoadMarkets(TBEExchangeType exchange, List<string> sports, List<string> marketTypes, List<string> countries, List<string> competitions, bool? bspOnly, bool? turnInPlayEnabled, bool? inPlayNow, DateTime fromTime, DateTime toTime);
        TBEMarket LoadSingleMarket(TBEExchangeType exchange, string marketID);
        string Login(string username, string password, string server, out string errorCode);
        bool Logout();
        int PlaceBetRequests(List<TBEBetRequest> theBets, string customerStrategyRef, out List<TBEBetResponse> theOrders, out TBEExecutionReportErrorCode errorCode);
        int PlaceBets(List<TBEPlaceInstruction> theBets, string customerStrategyRef, bool maximiseChances, double belowMinLayOdds, out List<TBEBetResponse> theOrders, out TBEExecutionReportErrorCode errorCode);
        int ReplaceBets(List<TBEReplaceInstruction> theBets, string customerStrategyRef, out List<TBEBetResponse> theOrders, out TBEExecutionReportErrorCode errorCode);
        void SetAccountDetails(TBEAccountDetails accountDetails);
        void SetCommsTimeout(int timeoutUK);
        void SetLogFile(int logType, AsyncLogger logger);
        void SetLoggingTypes(TBELogMessageType logType);
        void SetRollupStakeLimit(int limit);
        void SetSessionID(string ssoid);
        void SignalExit();
        int UpdateBets(List<TBEUpdateInstruction> theBets, string customerStrategyRef, out List<TBEBetResponse> theOrders, out TBEExecutionReportErrorCode errorCode);
    }
}

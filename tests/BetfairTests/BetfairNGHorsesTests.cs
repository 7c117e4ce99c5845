/*
 * Runs the BetfairNGHorses facade against a local exchange server process, one per test, because
 * xUnit builds a new class instance for each test and disposes it afterwards. The constructor
 * finds the solution folder, starts the server on a free port and learns its address from the
 * server's first output line. It then points the four static JSONRPCClient URLs at that address.
 * The Place and Cancel helpers wrap one instruction in a list and unwrap the single response.
 * Tests that move the server's state, such as settling a market or dropping sessions, do it
 * through the control endpoint.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using BetfairNG;
using BetfairNGHorses;
using PelmeLin;
using Xunit;

namespace BetfairTests
{
    /// <summary>
    /// Each test starts its own stand-in exchange (fresh markets and balances) and drives the
    /// facade the way the program does: InitialiseClient, Login, SetSessionID, then the calls.
    /// </summary>
    public class BetfairNGHorsesTests : IDisposable
    {
        /// <summary>
        /// Market ids shared by several tests; they must be keys that LoadMarkets returns from the
        /// server's data folder, as the sorted key list asserted in the first test shows.
        /// </summary>
        const string Ascot2m = "1.300000001", Ascot1m = "1.300000003", Leopardstown = "1.300000011";
        readonly Process server;
        readonly string url;
        readonly BetfairNGHorses.BetfairNGHorses api = new BetfairNGHorses.BetfairNGHorses();

        public BetfairNGHorsesTests()
        {
            // Walks up from the test output folder to the folder holding TheBetEngine.sln, so the
            // output folder must lie somewhere beneath the solution folder.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "TheBetEngine.sln"))) dir = dir.Parent;
            // Port 0 is passed and the real address is read back from the server, so parallel or
            // repeated runs need no fixed port; stdout must be redirected for that read.
            var start = new ProcessStartInfo("mono", $"\"{Path.Combine(dir.FullName, "bin", "StandInServer.exe")}\" --port 0 --data \"{Path.Combine(dir.FullName, "tests", "data", "standin")}\"")
            { UseShellExecute = false, RedirectStandardOutput = true };
            server = Process.Start(start);
            // Takes the third space-separated word of the server's first line as the base URL; the
            // paths appended below have no leading slash, so this word must end with '/'.
            url = server.StandardOutput.ReadLine().Split(' ')[2];
            // Drains the rest of the server's output in the background so the server cannot stall
            // on a full pipe; the task is not awaited.
            server.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            // As the exe's BetfairApiUrl, BetfairAccountUrl, BetfairScoresUrl and BetfairIdentityUrl settings would.
            JSONRPCClient.BettingUrl = url + "exchange/betting/json-rpc/v1";
            JSONRPCClient.AccountUrl = url + "exchange/account/json-rpc/v1";
            JSONRPCClient.ScoresUrl = url + "exchange/scores/json-rpc/v1";
            JSONRPCClient.IdentityUrl = url + "api/";
            // Logging is disabled; this runs before any Login, which each test does directly or
            // through LogIn.
            api.InitialiseClient(TBELogMessageType.DISABLED, null, null, null, null);
        }

        public void Dispose()
        {
            // The facade is disposed before the server is killed, and WaitForExit makes sure the
            // process has ended before the next test starts its own.
            api.Dispose();
            server.Kill();
            server.WaitForExit();
        }

        void LogIn()
        {
            // The session id returned by Login is handed to SetSessionID, and the error text is
            // ignored here. The account's currency is then replaced with fixed values and written
            // back before any bet is placed.
            api.SetSessionID(api.Login("tester", "secret1", "betfair.com", out string error));
            TBEAccountDetails details = api.GetAccountDetails(TBEExchangeType.UK);
            details.Currency = new TBECurrency("GBP", 10, 0, 1);
            api.SetAccountDetails(details);
        }

        /// <summary>
        /// Each call changes server state via a GET on control/..., for example settling a market
        /// or dropping every session.
        /// </summary>
        void Control(string query) => new WebClient().DownloadString(url + "control/" + query);

        TBEBet Place(string marketId, long selectionId, TBEBetSide side, double price, double size, out int result)
        {
            // Each bet gets a fresh GUID reference, which Cancel later reuses to match the cancel
            // to the placement.
            var bet = new TBEPlaceInstruction { TBEReference = Guid.NewGuid().ToString("N"), Exchange = TBEExchangeType.UK, MarketId = marketId, SelectionId = selectionId, Side = side, BetType = TBEBetType.Normal, Persistence = TBEBetPersistence.Lapse, Price = price, Size = size };
            // Single() throws unless exactly one response comes back; the batch error code is
            // discarded, and callers read bet.Status and bet.ErrorCode instead.
            result = api.PlaceBets(new List<TBEPlaceInstruction> { bet }, "tests", false, 0, out List<TBEBetResponse> orders, out TBEExecutionReportErrorCode errorCode);
            return orders.Single().BetDetails;
        }

        int Cancel(TBEBet bet, out TBEBet details)
        {
            var cancel = new TBECancelInstruction { TBEReference = bet.TBEReference, Exchange = TBEExchangeType.UK, MarketId = bet.MarketId, BetId = bet.BetId };
            int result = api.CancelBets(new List<TBECancelInstruction> { cancel }, "tests", out List<TBEBetResponse> orders, out TBEExecutionReportErrorCode errorCode);
            details = orders.Single().BetDetails;
            return result;
        }

        [Fact]
        public void LogsInAndListsTodaysHorseAndGreyhoundMarkets()
        {
            // A failed login returns an empty session id and reports the server's error code
            // through the out parameter.
            Assert.Equal(string.Empty, api.Login("tester", "wrong", "betfair.com", out string error));
            Assert.Equal("INVALID_USERNAME_OR_PASSWORD", error);
            Assert.False(api.IsSessionActive());
            LogIn();
            Assert.True(api.IsSessionActive());

            // The time window runs from an hour ago to a day ahead, so markets starting later
            // today are included.
            Dictionary<string, TBEMarket> markets = api.LoadMarkets(TBEExchangeType.UK, new List<string> { "Horse Racing", "Greyhound Racing" }, new List<string> { "WIN" }, null, null, null, null, null, DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddDays(1));

            Assert.Equal(new[] { "1.300000001", "1.300000003", "1.300000011", "1.300000021", "1.300000023" }, markets.Keys.OrderBy(k => k));
            TBEMarket ascot = markets[Ascot2m], romford = markets["1.300000021"];
            Assert.Equal(("7", "Ascot", 1), (ascot.EventType, ascot.Venue, ascot.MarketType));
            Assert.Equal(("4339", "Romford"), (romford.EventType, romford.Venue));
            Assert.Equal("A Rider", ascot.Runners.Single(r => r.SelectionName == "Prince Valiant").MetaData["JOCKEY_NAME"]);
        }

        [Fact]
        public void ReadsPrices()
        {
            LogIn();
            TBEMarket market = api.GetMarketPrices(TBEExchangeType.UK, Ascot1m);

            Assert.Equal(TBEMarketStatus.OPEN, market.Status);
            TBERunner favourite = market.Runners.Single(r => r.SelectionId == 1011);
            // Back prices come best first: 2.0 ahead of 1.99.
            Assert.Equal(new[] { 2.0, 1.99 }, favourite.Prices.BackPrices.Select(p => p.Price));
            Assert.Equal((2.02, 80.0), (favourite.Prices.LayPrices[0].Price, favourite.Prices.LayPrices[0].Size));
        }

        [Fact]
        public void PlacesAMatchedBackAndAnUnmatchedLay()
        {
            LogIn();
            TBEBet back = Place(Leopardstown, 1021, TBEBetSide.Back, 2.5, 10, out int backResult);
            TBEBet lay = Place(Leopardstown, 1022, TBEBetSide.Lay, 3.0, 5, out int layResult);

            // The back at 2.5 for 10 is fully matched at 2.5, while the lay at 3.0 stays unmatched
            // with nothing matched.
            Assert.Equal((1, TBEBetMatchedStatus.Matched, 10.0, 2.5), (backResult, back.BetMatchedStatus, back.SizeMatched, back.AverageMatchedPrice));
            Assert.Equal((1, TBEBetMatchedStatus.Unmatched, 0.0), (layResult, lay.BetMatchedStatus, lay.SizeMatched));
            // Current bets are listed in the order they were placed.
            Assert.Equal(new[] { back.BetId, lay.BetId }, api.ListCurrentBetsByMarket(TBEExchangeType.UK, new HashSet<string> { Leopardstown }).Select(b => b.BetId));
        }

        [Fact]
        public void CancelsTheUnmatchedLay()
        {
            LogIn();
            TBEBet lay = Place(Leopardstown, 1022, TBEBetSide.Lay, 3.0, 5, out int layResult);

            Assert.Equal(1, Cancel(lay, out TBEBet cancelled));
            Assert.Equal((TBEExecutionReportStatus.Success, 5.0), (cancelled.Status, cancelled.SizeCancelled));
            Assert.Empty(api.ListCurrentBetsByMarket(TBEExchangeType.UK, new HashSet<string> { Leopardstown }));
        }

        [Fact]
        public void AfterSettlementListsClearedBetsWithProfitAndTheNewBalance()
        {
            LogIn();
            // Taken a minute before placing, so the cleared-bets query covers both bets.
            DateTime from = DateTime.UtcNow.AddMinutes(-1);
            // Worked numbers: a winning back of 10 at 3.0 gives 10 × (3.0 − 1) = 20; the cancelled
            // lay adds nothing. The balance assert of 1020 therefore implies an opening available
            // balance of 1000.
            TBEBet back = Place(Ascot2m, 1001, TBEBetSide.Back, 3.0, 10, out int backResult);
            TBEBet lay = Place(Ascot2m, 1002, TBEBetSide.Lay, 4.0, 5, out int layResult);
            Cancel(lay, out TBEBet cancelled);
            Control($"settle?marketId={Ascot2m}&winner=1001");

            List<TBEBet> cleared = api.ListClearedBetsByMarket(TBEExchangeType.UK, new HashSet<string> { Ascot2m }, from);

            TBEBet settled = cleared.Single(b => b.BetId == back.BetId);
            Assert.Equal((TBEBetStatus.BetStatus_SETTLED, 20.0, 10.0), (settled.BetStatus, settled.ProfitLoss, settled.SizeMatched));
            Assert.Equal((TBEBetStatus.BetCancelled, 5.0), cleared.Where(b => b.BetId == lay.BetId).Select(b => (b.BetStatus, b.SizeCancelled)).Single());
            Assert.Equal(1020.0, api.GetAccountFunds(TBEExchangeType.UK).AvailableToBetBalance);
        }

        [Fact]
        public void ALostSessionIsNoticed()
        {
            LogIn();
            // After the server forgets the session, the next call throws
            // INVALID_SESSION_INFORMATION and the facade reports the session as inactive.
            Control("dropSessions");

            APINGException ex = Assert.Throws<APINGException>(() => api.GetAccountFunds(TBEExchangeType.UK));

            Assert.Equal("INVALID_SESSION_INFORMATION", ex.ErrorCode);
            Assert.False(api.IsSessionActive());
            Assert.False(api.KeepAlive());
        }

        [Fact]
        public void ABatchOfTwoPlacesReturnsBothResponses()
        {
            LogIn();
            // The first request's stake of 2000 is more than the account can cover, while the
            // second is the same bet that matches in the earlier test.
            var requests = new[] { (Ascot1m, 1011L, TBEBetSide.Back, 2.0, 2000.0), (Leopardstown, 1021L, TBEBetSide.Back, 2.5, 10.0) }
                .Select(r => new TBEBetRequest { BetRequestType = TBEBetRequestType.BetPlace, MarketId = r.Item1, Params = new TBEPlaceInstruction { TBEReference = Guid.NewGuid().ToString("N"), Exchange = TBEExchangeType.UK, MarketId = r.Item1, SelectionId = r.Item2, Side = r.Item3, BetType = TBEBetType.Normal, Persistence = TBEBetPersistence.Lapse, Price = r.Item4, Size = r.Item5 } }).ToList();

            int result = api.PlaceBetRequests(requests, "tests", out List<TBEBetResponse> orders, out TBEExecutionReportErrorCode errorCode);

            // One failing instruction makes the whole batch return -2 with InsufficientFunds, even
            // though the second bet is placed and is then listed as current.
            Assert.Equal((-2, TBEExecutionReportErrorCode.InsufficientFunds), (result, errorCode));
            Assert.Equal(requests.Select(r => ((TBEPlaceInstruction)r.Params).TBEReference), orders.Select(o => o.TBEReference));
            Assert.Equal((TBEExecutionReportStatus.Failure, TBEExecutionReportStatus.Success), (orders[0].BetDetails.Status, orders[1].BetDetails.Status));
            Assert.Equal(orders[1].BetDetails.BetId, api.ListCurrentBetsByMarket(TBEExchangeType.UK, new HashSet<string> { Leopardstown }).Single().BetId);
        }

        [Fact]
        public void ARejectedOrderReportsFailureAndErrorCode()
        {
            LogIn();
            // The same 2000 stake on its own returns -2, and the failure appears both on the bet
            // and on its place instruction report.
            TBEBet bet = Place(Ascot1m, 1011, TBEBetSide.Back, 2.0, 2000, out int result);

            Assert.Equal(-2, result);
            Assert.Equal((TBEExecutionReportStatus.Failure, TBEExecutionReportErrorCode.InsufficientFunds), (bet.Status, bet.ErrorCode));
            Assert.Equal(TBEInstructionReportErrorCode.InsufficientFunds, bet.PlaceInstructionReport.ErrorCode);
        }
    }
}

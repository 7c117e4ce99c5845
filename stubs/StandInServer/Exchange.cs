// STAND-IN, not Betfair. A small exchange standing in for Betfair's identity SSO (/api/login, keepAlive, logout) and the
// Exchange API-NG JSON-RPC endpoints (/exchange/betting|account|scores/json-rpc/v1: SportsAPING, AccountAPING,
// ScoresAPING), speaking Betfair's documented shapes over markets read from DATA/markets.json. Orders are matched against
// the offered prices, kept per user, settled by a control request (/control/...), and settled bets change the balance.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    internal class User
    {
        public string Username, Password, FirstName = "Test", LastName = "User", CurrencyCode = "GBP", CountryCode = "GB";
        public string Timezone = "GMT", LocaleCode = "en", Region = "GBR", VendorClientId;
        public double Balance, DiscountRate;
        public int PointsBalance;
    }

    internal class Event
    {
        public string Id, Name, EventTypeId = "7", CountryCode = "GB", Timezone = "Europe/London", Venue, CompetitionId, CompetitionName;
        public List<Market> Markets = new List<Market>();
    }

    internal class Market
    {
        public string MarketId, MarketName, MarketType = "WIN", Start = "+60", Status = "OPEN", RaceStatus;
        public bool InPlay;
        public int NumberOfWinners = 1;
        public JObject Description;
        public List<Runner> Runners = new List<Runner>();
        [JsonIgnore] public Event Ev;
        [JsonIgnore] public DateTime StartTime;
        [JsonIgnore] public DateTime? LastMatch;
        [JsonIgnore] public bool Reconciled;
        [JsonIgnore] public long Version = 1;
        [JsonIgnore] public JObject Desc;
    }

    internal class Runner
    {
        public long SelectionId;
        public string RunnerName, Status = "ACTIVE";
        public double Handicap, TotalMatched;
        public int SortPriority;
        public double? Bsp, LastPriceTraded, AdjustmentFactor;
        public Dictionary<string, string> Metadata;
        public List<double[]> Back = new List<double[]>(), Lay = new List<double[]>(), Traded = new List<double[]>();
        [JsonIgnore] public DateTime? RemovalDate;
    }

    internal class Bet
    {
        public string BetId, MarketId, Side, OrderType, Persistence, OrderRef, StrategyRef, Cleared;
        public User User;
        public Market Market;
        public Runner Runner;
        public double Price, Size, Liability, Matched, MatchedValue, Cancelled, Lapsed, Voided, Profit;
        public DateTime Placed;
        public DateTime? MatchedDate, SettledDate;
        public double Remaining { get { return OrderType == "LIMIT" ? R(Size - Matched - Cancelled - Lapsed - Voided) : 0; } }
        public double Average { get { return Matched > 0 ? R(MatchedValue / Matched) : 0; } }
        // Worst-case loss while the bet is open (matched and unmatched parts alike).
        public double Exposure { get { return R((Side == "BACK" ? Matched : MatchedValue - Matched) + (OrderType != "LIMIT" ? (Market.Reconciled ? 0 : Liability) : Side == "BACK" ? Remaining : Remaining * (Price - 1))); } }
        public static double R(double v) { return Math.Round(v, 2); }
    }

    internal class Exchange
    {
        readonly object sync = new object();
        readonly List<User> users = new List<User>();
        readonly List<Event> events = new List<Event>();
        readonly Dictionary<string, Market> markets = new Dictionary<string, Market>();
        /// <summary>
        /// Tokens here never expire. Only logout and dropSessions end a session, whereas Betfair
        /// session tokens lapse unless kept alive.
        /// </summary>
        readonly Dictionary<string, User> sessions = new Dictionary<string, User>();
        readonly List<Bet> bets = new List<Bet>();
        readonly HashSet<string> appKeys;          // null: any app key is accepted
        readonly HashSet<string> subscriptionTokens = new HashSet<string>();   // only codes a test admits (/control/admitCode)
        readonly double minStake = 1, minBspLayLiability = 10;
        long nextBetId = 300000000001;
        static readonly JsonSerializer ser = JsonSerializer.Create(new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        static readonly Dictionary<string, string> eventTypeNames = new Dictionary<string, string> { { "7", "Horse Racing" }, { "4339", "Greyhound Racing" } };

        public Exchange(string file)
        {
            if (!File.Exists(file)) return;
            JObject data = JObject.Parse(File.ReadAllText(file));
            users = data["users"]?.ToObject<List<User>>() ?? users;
            events = data["events"]?.ToObject<List<Event>>() ?? events;
            if (data["appKeys"] != null) appKeys = new HashSet<string>(data["appKeys"].Values<string>());
            minStake = (double?)data["minStake"] ?? minStake;
            minBspLayLiability = (double?)data["minBspLayLiability"] ?? minBspLayLiability;
            // Start times are "+N"/"-N" minutes from now or "HH:mm" (UTC) today, so the markets are always today's.
            DateTime now = DateTime.UtcNow;
            now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0, DateTimeKind.Utc);
            foreach (Event e in events)
            {
                if (e.Name == null) e.Name = string.Format("{0} {1}{2} {3:MMM}", e.Venue, now.Day, now.Day % 10 == 1 && now.Day != 11 ? "st" : now.Day % 10 == 2 && now.Day != 12 ? "nd" : now.Day % 10 == 3 && now.Day != 13 ? "rd" : "th", now);
                foreach (Market m in e.Markets)
                {
                    m.Ev = e;
                    m.StartTime = m.Start.StartsWith("+") || m.Start.StartsWith("-") ? now.AddMinutes(int.Parse(m.Start)) : now.Date + TimeSpan.Parse(m.Start);
                    m.Desc = JObject.FromObject(new
                    {
                        persistenceEnabled = true, bspMarket = true, marketTime = D(m.StartTime), suspendTime = D(m.StartTime), bettingType = "ODDS",
                        turnInPlayEnabled = e.EventTypeId == "7", marketType = m.MarketType, regulator = "GIBRALTAR REGULATOR", marketBaseRate = 5.0,
                        discountAllowed = true, wallet = "UK wallet", rules = "", rulesHasDate = true, priceLadderDescription = new { type = "CLASSIC" }
                    });
                    if (m.Description != null) m.Desc.Merge(m.Description);
                    markets[m.MarketId] = m;
                }
            }
        }

        static string D(DateTime? d) { return d?.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'"); }
        static JToken J(object o) { return JToken.FromObject(o, ser); }
        static HashSet<string> Set(JToken t) { return t == null || t.Type == JTokenType.Null || !t.Any() ? null : new HashSet<string>(t.Values<string>()); }
        static DateTime? Utc(JToken t) { return t == null || t.Type == JTokenType.Null ? (DateTime?)null : ((DateTime)t).Kind == DateTimeKind.Local ? ((DateTime)t).ToUniversalTime() : DateTime.SpecifyKind((DateTime)t, DateTimeKind.Utc); }
        static bool InRange(DateTime? d, JToken range) { return range == null || range.Type == JTokenType.Null || d != null && !(d < Utc(range["from"])) && !(d > Utc(range["to"])); }

        #region Identity SSO
        public string Identity(string op, NameValueCollection form, string appKey, string token)
        {
            lock (sync)
            {
                User user = null;
                if (op == "login")
                {
                    user = users.FirstOrDefault(u => u.Username == form["username"] && u.Password == form["password"]);
                    if (user == null) return Sso("", appKey, "FAIL", "INVALID_USERNAME_OR_PASSWORD");
                    token = Convert.ToBase64String(Guid.NewGuid().ToByteArray()).TrimEnd('=').Replace('/', 'x').Replace('+', 'y');
                    sessions[token] = user;
                    return Sso(token, appKey, "SUCCESS", "");
                }
                if (token == null || !sessions.ContainsKey(token)) return Sso("", appKey, "FAIL", "NO_SESSION");
                if (op == "logout") sessions.Remove(token);
                else if (op != "keepAlive") return Sso("", appKey, "FAIL", "INPUT_VALIDATION_ERROR");
                return Sso(token, appKey, "SUCCESS", "");
            }
        }

        static string Sso(string token, string product, string status, string error)
        {
            return JsonConvert.SerializeObject(new { token, product = product ?? "", status, error });
        }
        #endregion

        #region JSON-RPC
        class ApiError : Exception
        {
            public string Code;
            public ApiError(string code, string details) : base(details) { Code = code; }
        }

        public string JsonRpc(string service, string body, string appKey, string token)
        {
            JObject request;
            try { request = JObject.Parse(body); }
            catch (Exception) { return JsonConvert.SerializeObject(new { jsonrpc = "2.0", error = new { code = -32700, message = "Parse error" }, id = (int?)null }); }
            JToken id = request["id"];
            string method = (string)request["method"] ?? "";
            string prefix = service == "betting" ? "SportsAPING/v1.0/" : service == "account" ? "AccountAPING/v1.0/" : service == "scores" ? "ScoresAPING/v1.0/" : "?";
            string exceptionName = service == "account" ? "AccountAPINGException" : "APINGException";
            if (!method.StartsWith(prefix)) return JsonConvert.SerializeObject(new { jsonrpc = "2.0", error = new { code = -32601, message = "Method not found" }, id });
            string op = method.Substring(prefix.Length);
            JObject p = request["params"] as JObject ?? new JObject();
            try
            {
                lock (sync)
                {
                    if (string.IsNullOrEmpty(appKey)) throw new ApiError("NO_APP_KEY", "An application key header ('X-Application') has not been provided in the request");
                    if (appKeys != null && !appKeys.Contains(appKey) && op != "activateApplicationSubscription") throw new ApiError("INVALID_APP_KEY", "The application key passed is invalid or is not present");
                    if (string.IsNullOrEmpty(token)) throw new ApiError("NO_SESSION", "A session token header ('X-Authentication') has not been provided in the request");
                    User user;
                    if (!sessions.TryGetValue(token, out user)) throw new ApiError("INVALID_SESSION_INFORMATION", "The session token hasn't been provided, is invalid or has expired");
                    JToken result = Call(op, p, user, appKey);
                    if (result == null) return JsonConvert.SerializeObject(new { jsonrpc = "2.0", error = new { code = -32601, message = "Method not found" }, id });
                    return JsonConvert.SerializeObject(new JObject { ["jsonrpc"] = "2.0", ["result"] = result, ["id"] = id });
                }
            }
            catch (ApiError e)
            {
                string[] codes = { "TOO_MUCH_DATA", "INVALID_INPUT_DATA", "INVALID_SESSION_INFORMATION", "NO_APP_KEY", "NO_SESSION", "UNEXPECTED_ERROR", "INVALID_APP_KEY" };
                JObject data = new JObject { ["exceptionname"] = exceptionName };
                data[exceptionName] = J(new { requestUUID = Guid.NewGuid().ToString(), errorCode = e.Code, errorDetails = e.Message });
                return JsonConvert.SerializeObject(new { jsonrpc = "2.0", error = new { code = -32099, message = string.Format("ANGX-{0:0000}", Array.IndexOf(codes, e.Code) + 1), data }, id });
            }
        }

        JToken Call(string op, JObject p, User user, string appKey)
        {
            JObject f = p["filter"] as JObject;
            switch (op)
            {
                case "listEventTypes": return Group(f, m => m.Ev.EventTypeId, m => new { eventType = new { id = m.Ev.EventTypeId, name = EventTypeName(m) } });
                case "listCompetitions": return Group(f, m => m.Ev.CompetitionId, m => new { competition = new { id = m.Ev.CompetitionId, name = m.Ev.CompetitionName }, competitionRegion = m.Ev.CountryCode });
                case "listCountries": return Group(f, m => m.Ev.CountryCode, m => new { countryCode = m.Ev.CountryCode });
                case "listEvents": return Group(f, m => m.Ev.Id, m => new { @event = EventOf(m.Ev) });
                case "listMarketCatalogue": return ListMarketCatalogue(f, p);
                case "listMarketBook": return new JArray(p["marketIds"].Values<string>().Where(markets.ContainsKey).Select(id => Book(markets[id], p["priceProjection"] as JObject)));
                case "placeOrders": return PlaceOrders(user, p);
                case "cancelOrders": return CancelOrders(user, p);
                case "replaceOrders": return ReplaceOrders(user, p);
                case "updateOrders": return UpdateOrders(user, p);
                case "listCurrentOrders": return ListCurrentOrders(user, p);
                case "listClearedOrders": return ListClearedOrders(user, p);
                case "getAccountDetails":
                    return J(new { currencyCode = user.CurrencyCode, firstName = user.FirstName, lastName = user.LastName, localeCode = user.LocaleCode, region = user.Region, timezone = user.Timezone, discountRate = user.DiscountRate, pointsBalance = user.PointsBalance, countryCode = user.CountryCode });
                case "getAccountFunds":
                    double exposure = Bet.R(bets.Where(b => b.User == user && b.Cleared == null).Sum(b => b.Exposure));
                    return J(new { availableToBetBalance = Bet.R(user.Balance - exposure), exposure = -exposure, retainedCommission = 0.0, exposureLimit = -10000.0, discountRate = user.DiscountRate, pointsBalance = user.PointsBalance, wallet = "UK" });
                case "getVendorClientId": return user.VendorClientId ?? "vc-" + user.Username;
                case "activateApplicationSubscription":
                    if (!subscriptionTokens.Contains((string)p["subscriptionToken"] ?? "")) throw new ApiError("INVALID_INPUT_DATA", "Invalid subscription token");
                    if (appKeys != null) appKeys.Add(appKey);
                    return "SUCCESS";
                case "listRaceDetails": return ListRaceDetails(p);
            }
            return null;
        }

        static string EventTypeName(Market m)
        {
            string name;
            return eventTypeNames.TryGetValue(m.Ev.EventTypeId, out name) ? name : m.Ev.EventTypeId;
        }

        static object EventOf(Event e)
        {
            return new { id = e.Id, name = e.Name, countryCode = e.CountryCode, timezone = e.Timezone, venue = e.Venue, openDate = D(e.Markets.Min(x => x.StartTime)) };
        }
        #endregion

        #region Markets
        IEnumerable<Market> Find(JObject f)
        {
            // Closed markets are not listed, as on the exchange; listMarketBook still reports them.
            return markets.Values.Where(m => m.Status != "CLOSED" && Matches(m, f));
        }

        static bool Matches(Market m, JObject f)
        {
            if (f == null) return true;
            Func<string, string, bool> any = (key, value) => { HashSet<string> s = Set(f[key]); return s == null || value != null && s.Contains(value); };
            string text = (string)f["textQuery"];
            return any("eventTypeIds", m.Ev.EventTypeId) && any("eventIds", m.Ev.Id) && any("marketIds", m.MarketId) && any("marketCountries", m.Ev.CountryCode)
                && any("marketTypeCodes", m.MarketType) && any("venues", m.Ev.Venue) && any("competitionIds", m.Ev.CompetitionId) && any("exchangeIds", "1")
                && any("marketBettingTypes", (string)m.Desc["bettingType"]) && any("raceTypes", (string)m.Desc["raceType"])
                && (f["bspOnly"] == null || (bool)f["bspOnly"] == (bool)m.Desc["bspMarket"])
                && (f["turnInPlayEnabled"] == null || (bool)f["turnInPlayEnabled"] == (bool)m.Desc["turnInPlayEnabled"])
                && (f["inPlayOnly"] == null || (bool)f["inPlayOnly"] == m.InPlay)
                && (string.IsNullOrEmpty(text) || (m.Ev.Name + " " + m.MarketName).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                && InRange(m.StartTime, f["marketStartTime"]);
        }

        JArray Group(JObject f, Func<Market, string> key, Func<Market, object> make)
        {
            JArray result = new JArray();
            Dictionary<string, JObject> seen = new Dictionary<string, JObject>();
            foreach (Market m in Find(f))
            {
                string k = key(m);
                if (k == null) continue;
                JObject o;
                if (!seen.TryGetValue(k, out o))
                {
                    seen[k] = o = (JObject)J(make(m));
                    o["marketCount"] = 0;
                    result.Add(o);
                }
                o["marketCount"] = (int)o["marketCount"] + 1;
            }
            return result;
        }

        JArray ListMarketCatalogue(JObject f, JObject p)
        {
            int max = (int?)p["maxResults"] ?? 0;
            if (max <= 0 || max > 1000) throw new ApiError("INVALID_INPUT_DATA", "maxResults must be between 1 and 1000");
            HashSet<string> proj = Set(p["marketProjection"]) ?? new HashSet<string>();
            IEnumerable<Market> list = Find(f);
            switch ((string)p["sort"])
            {
                case "FIRST_TO_START": list = list.OrderBy(m => m.StartTime); break;
                case "LAST_TO_START": list = list.OrderByDescending(m => m.StartTime); break;
                case "MINIMUM_TRADED": list = list.OrderBy(m => m.Runners.Sum(r => r.TotalMatched)); break;
                case "MAXIMUM_TRADED": list = list.OrderByDescending(m => m.Runners.Sum(r => r.TotalMatched)); break;
                case "MINIMUM_AVAILABLE": list = list.OrderBy(Available); break;
                case "MAXIMUM_AVAILABLE": list = list.OrderByDescending(Available); break;
            }
            JArray result = new JArray();
            foreach (Market m in list.Take(max))
            {
                JObject o = new JObject { ["marketId"] = m.MarketId, ["marketName"] = m.MarketName };
                if (proj.Contains("MARKET_START_TIME")) o["marketStartTime"] = D(m.StartTime);
                if (proj.Contains("MARKET_DESCRIPTION")) o["description"] = m.Desc;
                o["totalMatched"] = Bet.R(m.Runners.Sum(r => r.TotalMatched));
                if (proj.Contains("RUNNER_DESCRIPTION") || proj.Contains("RUNNER_METADATA"))
                    o["runners"] = new JArray(m.Runners.Select(r => J(new { selectionId = r.SelectionId, runnerName = r.RunnerName, handicap = r.Handicap, sortPriority = r.SortPriority, metadata = proj.Contains("RUNNER_METADATA") ? r.Metadata : null })));
                if (proj.Contains("EVENT_TYPE")) o["eventType"] = J(new { id = m.Ev.EventTypeId, name = EventTypeName(m) });
                if (proj.Contains("COMPETITION") && m.Ev.CompetitionId != null) o["competition"] = J(new { id = m.Ev.CompetitionId, name = m.Ev.CompetitionName });
                if (proj.Contains("EVENT")) o["event"] = J(EventOf(m.Ev));
                result.Add(o);
            }
            return result;
        }

        static double Available(Market m) { return m.Runners.Sum(r => r.Back.Sum(l => l[1]) + r.Lay.Sum(l => l[1])); }

        static JObject Book(Market m, JObject pp)
        {
            HashSet<string> data = Set(pp?["priceData"]) ?? new HashSet<string>();
            int depth = data.Contains("EX_ALL_OFFERS") ? int.MaxValue : (int?)pp?["exBestOffersOverrides"]?["bestPricesDepth"] ?? 3;
            bool offers = data.Contains("EX_BEST_OFFERS") || data.Contains("EX_ALL_OFFERS");
            Func<IEnumerable<double[]>, JArray> ladder = l => new JArray(l.Take(depth).Select(x => J(new { price = x[0], size = Bet.R(x[1]) })));
            JArray runners = new JArray();
            foreach (Runner r in m.Runners)
            {
                JObject o = (JObject)J(new { selectionId = r.SelectionId, handicap = r.Handicap, status = r.Status, adjustmentFactor = r.AdjustmentFactor, lastPriceTraded = r.LastPriceTraded, totalMatched = Bet.R(r.TotalMatched), removalDate = D(r.RemovalDate) });
                if (data.Contains("SP_AVAILABLE") || data.Contains("SP_TRADED"))
                    o["sp"] = J(new { nearPrice = r.Bsp, farPrice = r.Bsp, actualSP = m.Reconciled ? r.Bsp : null, backStakeTaken = new object[0], layLiabilityTaken = new object[0] });
                if (data.Any(x => x.StartsWith("EX_")))
                    o["ex"] = new JObject
                    {
                        ["availableToBack"] = offers ? ladder(r.Back.OrderByDescending(x => x[0])) : new JArray(),
                        ["availableToLay"] = offers ? ladder(r.Lay.OrderBy(x => x[0])) : new JArray(),
                        ["tradedVolume"] = data.Contains("EX_TRADED") ? new JArray(r.Traded.OrderBy(x => x[0]).Select(x => J(new { price = x[0], size = Bet.R(x[1]) }))) : new JArray(),
                    };
                runners.Add(o);
            }
            return (JObject)J(new
            {
                marketId = m.MarketId, isMarketDataDelayed = false, status = m.Status, betDelay = m.InPlay ? 1 : 0, bspReconciled = m.Reconciled, complete = true,
                inplay = m.InPlay, numberOfWinners = m.NumberOfWinners, numberOfRunners = m.Runners.Count, numberOfActiveRunners = m.Runners.Count(r => r.Status == "ACTIVE"),
                lastMatchTime = D(m.LastMatch), totalMatched = Bet.R(m.Runners.Sum(r => r.TotalMatched)), totalAvailable = Bet.R(Available(m)), crossMatching = true,
                runnersVoidable = false, version = m.Version, runners
            });
        }

        JArray ListRaceDetails(JObject p)
        {
            // A race is an event and its start time (raceId "eventId.HHmm", UTC); its status follows its first market.
            HashSet<string> meetings = Set(p["meetingIds"]), races = Set(p["raceIds"]);
            JArray result = new JArray();
            foreach (var race in markets.Values.GroupBy(m => m.Ev.Id + "." + m.StartTime.ToString("HHmm")))
            {
                Market m = race.First();
                if (meetings != null && !meetings.Contains(m.Ev.Id) || races != null && !races.Contains(race.Key)) continue;
                string status = m.RaceStatus ?? (m.Status == "CLOSED" ? "RESULT" : m.InPlay ? "OFF" : "DORMANT");
                result.Add(J(new { meetingId = m.Ev.Id, raceId = race.Key, raceStatus = status, lastUpdated = D(DateTime.UtcNow), responseCode = "OK" }));
            }
            return result;
        }
        #endregion

        #region Orders
        static bool ValidPrice(double p)
        {
            double[,] bands = { { 2, 0.01 }, { 3, 0.02 }, { 4, 0.05 }, { 6, 0.1 }, { 10, 0.2 }, { 20, 0.5 }, { 30, 1 }, { 50, 2 }, { 100, 5 }, { 1000, 10 } };
            if (p < 1.01 || p > 1000) return false;
            double low = 1;
            for (int i = 0; ; low = bands[i++, 0])
                if (p <= bands[i, 0] + 1e-9)
                {
                    double steps = (p - low) / bands[i, 1];
                    return Math.Abs(steps - Math.Round(steps)) < 1e-6;
                }
        }

        static JObject Report(JToken customerRef, string marketId, JArray reports)
        {
            int failed = reports.Count(r => (string)r["status"] == "FAILURE");
            string status = failed == 0 ? "SUCCESS" : failed == reports.Count ? "FAILURE" : "PROCESSED_WITH_ERRORS";
            string error = failed == 0 ? null : reports.Select(r => (string)r["errorCode"]).FirstOrDefault(c => c == "MARKET_NOT_OPEN_FOR_BETTING" || c == "INSUFFICIENT_FUNDS")
                ?? (status == "FAILURE" ? "BET_ACTION_ERROR" : "PROCESSED_WITH_ERRORS");
            return (JObject)J(new { customerRef = (string)customerRef, status, errorCode = error, marketId, instructionReports = reports });
        }

        static JObject Failed(string code, JToken instruction) { return (JObject)J(new { status = "FAILURE", errorCode = code, instruction }); }

        JObject PlaceOrders(User user, JObject p)
        {
            string marketId = (string)p["marketId"];
            JArray instructions = p["instructions"] as JArray ?? new JArray();
            Market m;
            markets.TryGetValue(marketId ?? "", out m);
            if (m == null || instructions.Count == 0 || instructions.Count > 200)
                return (JObject)J(new { customerRef = (string)p["customerRef"], status = "FAILURE", errorCode = m == null ? "INVALID_MARKET_ID" : instructions.Count == 0 ? "INVALID_ORDER" : "TOO_MANY_INSTRUCTIONS", marketId, instructionReports = new object[0] });
            // Every instruction is checked before any is placed; one failure fails them all.
            List<string> errors = new List<string>();
            List<Bet> placed = new List<Bet>();
            double available = user.Balance - bets.Where(b => b.User == user && b.Cleared == null).Sum(b => b.Exposure);
            foreach (JObject i in instructions)
            {
                Bet b = new Bet
                {
                    BetId = (nextBetId + placed.Count).ToString(), User = user, Market = m, MarketId = marketId, Side = (string)i["side"], OrderType = (string)i["orderType"],
                    OrderRef = (string)i["customerOrderRef"], StrategyRef = (string)p["customerStrategyRef"], Placed = DateTime.UtcNow,
                    Runner = m.Runners.FirstOrDefault(r => r.SelectionId == (long?)i["selectionId"] && r.Handicap == ((double?)i["handicap"] ?? 0))
                };
                JToken order = i["limitOrder"] ?? i["limitOnCloseOrder"] ?? i["marketOnCloseOrder"];
                string error = null;
                if (m.Status != "OPEN") error = "MARKET_NOT_OPEN_FOR_BETTING";
                else if (b.Runner == null) error = "INVALID_RUNNER";
                else if (b.Runner.Status != "ACTIVE") error = "RUNNER_REMOVED";
                else if (b.Side != "BACK" && b.Side != "LAY") error = "INVALID_BACK_LAY_COMBINATION";
                else if (order == null) error = "INVALID_ORDER_TYPE";
                else if (b.OrderType == "LIMIT")
                {
                    b.Size = Bet.R((double?)order["size"] ?? 0);
                    b.Price = (double?)order["price"] ?? 0;
                    b.Persistence = (string)order["persistenceType"] ?? "LAPSE";
                    if (b.Size < minStake) error = "INVALID_BET_SIZE";
                    else if (!ValidPrice(b.Price)) error = "INVALID_ODDS";
                    else if (b.Persistence != "LAPSE" && b.Persistence != "PERSIST" && b.Persistence != "MARKET_ON_CLOSE" || b.Persistence == "MARKET_ON_CLOSE" && !(bool)m.Desc["bspMarket"]) error = "INVALID_PERSISTENCE_TYPE";
                }
                else if (b.OrderType == "LIMIT_ON_CLOSE" || b.OrderType == "MARKET_ON_CLOSE")
                {
                    b.Liability = Bet.R((double?)order["liability"] ?? 0);
                    b.Price = (double?)order["price"] ?? 0;
                    b.Persistence = "MARKET_ON_CLOSE";
                    if (!(bool)m.Desc["bspMarket"] || m.InPlay || m.Reconciled) error = "MARKET_NOT_OPEN_FOR_BSP_BETTING";
                    else if (b.Liability < (b.Side == "LAY" ? minBspLayLiability : minStake)) error = "INVALID_BET_SIZE";
                    else if (b.OrderType == "LIMIT_ON_CLOSE" && !ValidPrice(b.Price)) error = "INVALID_ODDS";
                }
                else error = "INVALID_ORDER_TYPE";
                if (error == null && (available -= b.Exposure) < -0.001) error = "INSUFFICIENT_FUNDS";
                errors.Add(error);
                placed.Add(b);
            }
            bool ok = errors.All(e => e == null);
            JArray reports = new JArray();
            for (int n = 0; n < placed.Count; n++)
            {
                if (!ok)
                {
                    reports.Add(Failed(errors[n] ?? "RELATED_ACTION_FAILED", instructions[n]));
                    continue;
                }
                Bet b = placed[n];
                nextBetId++;
                bets.Add(b);
                if (b.OrderType == "LIMIT") Match(b);
                reports.Add(Placed(b, instructions[n]));
            }
            return Report(p["customerRef"], marketId, reports);
        }

        static JObject Placed(Bet b, JToken instruction)
        {
            return (JObject)J(new { status = "SUCCESS", orderStatus = Status(b), instruction, betId = b.BetId, placedDate = D(b.Placed), averagePriceMatched = b.Average, sizeMatched = Bet.R(b.Matched) });
        }

        /// <summary>A back takes the offers to back at its price or higher, a lay those to lay at its price or lower, best first.</summary>
        static void Match(Bet b)
        {
            // An unmatched remainder is never offered to other users here, so orders match only
            // the offers loaded from the file or set by the price control. On Betfair an unmatched
            // order stays in the market for others to take.
            bool back = b.Side == "BACK";
            List<double[]> offers = back ? b.Runner.Back : b.Runner.Lay;
            foreach (double[] level in (back ? offers.OrderByDescending(x => x[0]) : offers.OrderBy(x => x[0])).ToList())
            {
                if (b.Remaining <= 0 || (back ? level[0] < b.Price : level[0] > b.Price)) break;
                double size = Math.Min(level[1], b.Remaining);
                Fill(b, level[0], size);
                level[1] = Bet.R(level[1] - size);
                if (level[1] <= 0) offers.Remove(level);
            }
        }

        static void Fill(Bet b, double price, double size)
        {
            if (size <= 0) return;
            b.Matched = Bet.R(b.Matched + size);
            b.MatchedValue += size * price;
            b.MatchedDate = b.Market.LastMatch = DateTime.UtcNow;
            b.Runner.LastPriceTraded = price;
            b.Runner.TotalMatched += size;
            double[] traded = b.Runner.Traded.FirstOrDefault(x => x[0] == price);
            if (traded == null) b.Runner.Traded.Add(new[] { price, size });
            else traded[1] += size;
            b.Market.Version++;
        }

        Bet Open(User user, string marketId, string betId)
        {
            return bets.FirstOrDefault(b => b.User == user && b.BetId == betId && (marketId == null || b.MarketId == marketId) && b.Cleared == null);
        }

        /// <summary>Cancels (part of) the unmatched size; an order left with nothing matched is then a CANCELLED cleared order.</summary>
        static double Cancel(Bet b, double? reduction)
        {
            double size = b.OrderType == "LIMIT" ? Math.Min(reduction ?? b.Remaining, b.Remaining) : b.Liability;
            if (b.OrderType == "LIMIT") b.Cancelled = Bet.R(b.Cancelled + size);
            if (b.Remaining <= 0 && b.Matched == 0 || b.OrderType != "LIMIT") Clear(b, "CANCELLED");
            return size;
        }

        static void Clear(Bet b, string status)
        {
            b.Cleared = status;
            b.SettledDate = DateTime.UtcNow;
        }

        JObject CancelOrders(User user, JObject p)
        {
            string marketId = (string)p["marketId"];
            JArray instructions = p["instructions"] as JArray;
            // No instructions: every unmatched order of the market (or of all markets) is cancelled.
            if (instructions == null || instructions.Count == 0)
                instructions = new JArray(bets.Where(b => b.User == user && b.Cleared == null && (b.Remaining > 0 || b.OrderType != "LIMIT") && (marketId == null || b.MarketId == marketId)).Select(b => new JObject { ["betId"] = b.BetId }));
            JArray reports = new JArray();
            foreach (JObject i in instructions)
            {
                Bet b = Open(user, marketId, (string)i["betId"]);
                if (b == null) reports.Add(Failed("INVALID_BET_ID", i));
                else if (b.Remaining <= 0 && b.OrderType == "LIMIT" || b.Market.Reconciled) reports.Add(Failed("BET_TAKEN_OR_LAPSED", i));
                else reports.Add(J(new { status = "SUCCESS", instruction = i, sizeCancelled = Cancel(b, (double?)i["sizeReduction"]), cancelledDate = D(DateTime.UtcNow) }));
            }
            return Report(p["customerRef"], marketId, reports);
        }

        JObject ReplaceOrders(User user, JObject p)
        {
            string marketId = (string)p["marketId"];
            JArray reports = new JArray();
            foreach (JObject i in p["instructions"] as JArray ?? new JArray())
            {
                Bet b = Open(user, marketId, (string)i["betId"]);
                double price = (double?)i["newPrice"] ?? 0;
                string error = b == null ? "INVALID_BET_ID" : b.Market.Status != "OPEN" ? "MARKET_NOT_OPEN_FOR_BETTING" : b.OrderType != "LIMIT" || price == b.Price ? "INVALID_PRICE_EDIT"
                    : b.Remaining <= 0 ? "BET_TAKEN_OR_LAPSED" : !ValidPrice(price) ? "INVALID_ODDS" : null;
                if (error != null)
                {
                    reports.Add(J(new { status = "FAILURE", errorCode = error, cancelInstructionReport = Failed(error, new JObject { ["betId"] = i["betId"] }) }));
                    continue;
                }
                double size = Cancel(b, null);
                Bet n = new Bet
                {
                    BetId = (nextBetId++).ToString(), User = user, Market = b.Market, MarketId = b.MarketId, Runner = b.Runner, Side = b.Side, OrderType = "LIMIT",
                    Persistence = b.Persistence, OrderRef = b.OrderRef, StrategyRef = b.StrategyRef, Placed = DateTime.UtcNow, Size = size, Price = price
                };
                bets.Add(n);
                Match(n);
                JObject placeInstruction = (JObject)J(new { orderType = "LIMIT", selectionId = n.Runner.SelectionId, handicap = n.Runner.Handicap, side = n.Side, limitOrder = new { size, price, persistenceType = n.Persistence }, customerOrderRef = n.OrderRef });
                reports.Add(J(new
                {
                    status = "SUCCESS",
                    cancelInstructionReport = new { status = "SUCCESS", instruction = new { betId = b.BetId }, sizeCancelled = size, cancelledDate = D(DateTime.UtcNow) },
                    placeInstructionReport = Placed(n, placeInstruction)
                }));
            }
            return Report(p["customerRef"], marketId, reports);
        }

        JObject UpdateOrders(User user, JObject p)
        {
            string marketId = (string)p["marketId"];
            JArray reports = new JArray();
            foreach (JObject i in p["instructions"] as JArray ?? new JArray())
            {
                Bet b = Open(user, marketId, (string)i["betId"]);
                string persistence = (string)i["newPersistenceType"];
                string error = b == null ? "INVALID_BET_ID" : b.OrderType != "LIMIT" || b.Remaining <= 0 ? "BET_TAKEN_OR_LAPSED"
                    : persistence != "LAPSE" && persistence != "PERSIST" && persistence != "MARKET_ON_CLOSE" ? "INVALID_PERSISTENCE_TYPE"
                    : persistence == b.Persistence ? "NO_ACTION_REQUIRED" : null;
                if (error == null) b.Persistence = persistence;
                reports.Add(error == null ? J(new { status = "SUCCESS", instruction = i }) : Failed(error, i));
            }
            return Report(p["customerRef"], marketId, reports);
        }

        static IEnumerable<Bet> Page(IEnumerable<Bet> list, JObject p, out bool more)
        {
            int from = (int?)p["fromRecord"] ?? 0, count = (int?)p["recordCount"] ?? 0;
            List<Bet> all = list.ToList();
            more = count > 0 && all.Count > from + count;
            return all.Skip(from).Take(count > 0 ? count : int.MaxValue);
        }

        JObject ListCurrentOrders(User user, JObject p)
        {
            HashSet<string> ids = Set(p["betIds"]), marketIds = Set(p["marketIds"]), orderRefs = Set(p["customerOrderRefs"]), strategyRefs = Set(p["customerStrategyRefs"]);
            string projection = (string)p["orderProjection"] ?? "ALL";
            IEnumerable<Bet> list = bets.Where(b => b.User == user && b.Cleared == null && (ids == null || ids.Contains(b.BetId)) && (marketIds == null || marketIds.Contains(b.MarketId))
                && (orderRefs == null || orderRefs.Contains(b.OrderRef)) && (strategyRefs == null || strategyRefs.Contains(b.StrategyRef))
                && InRange(b.Placed, p["placedDateRange"] ?? p["dateRange"]) && (projection == "ALL" || projection == Status(b)));
            if ((string)p["sortDir"] == "LATEST_TO_EARLIEST") list = list.Reverse();
            bool more;
            JArray orders = new JArray(Page(list, p, out more).Select(b => J(new
            {
                betId = b.BetId, marketId = b.MarketId, selectionId = b.Runner.SelectionId, handicap = b.Runner.Handicap, priceSize = new { price = b.Price, size = b.Size },
                bspLiability = b.Liability, side = b.Side, status = Status(b), persistenceType = b.Persistence, orderType = b.OrderType, placedDate = D(b.Placed),
                matchedDate = D(b.MatchedDate), averagePriceMatched = b.Average, sizeMatched = b.Matched, sizeRemaining = b.Remaining, sizeLapsed = b.Lapsed,
                sizeCancelled = b.Cancelled, sizeVoided = b.Voided, regulatorCode = "GIBRALTAR REGULATOR", customerOrderRef = b.OrderRef, customerStrategyRef = b.StrategyRef
            })));
            return new JObject { ["currentOrders"] = orders, ["moreAvailable"] = more };
        }

        static string Status(Bet b) { return b.Remaining > 0 || b.OrderType != "LIMIT" && !b.Market.Reconciled ? "EXECUTABLE" : "EXECUTION_COMPLETE"; }

        JObject ListClearedOrders(User user, JObject p)
        {
            // A missing betStatus is not rejected here. It selects the user's uncleared bets,
            // while Betfair requires betStatus.
            string status = (string)p["betStatus"];
            HashSet<string> types = Set(p["eventTypeIds"]), eventIds = Set(p["eventIds"]), marketIds = Set(p["marketIds"]), ids = Set(p["betIds"]), orderRefs = Set(p["customerOrderRefs"]), strategyRefs = Set(p["customerStrategyRefs"]);
            HashSet<string> runnerIds = p["runnerIds"] is JArray ? new HashSet<string>(p["runnerIds"].Select(r => (string)r["marketId"] + "/" + (long)r["selectionId"])) : null;
            if (runnerIds != null && runnerIds.Count == 0) runnerIds = null;
            string side = (string)p["side"];
            bool describe = (bool?)p["includeItemDescription"] ?? false;
            IEnumerable<Bet> list = bets.Where(b => b.User == user && b.Cleared == status && (types == null || types.Contains(b.Market.Ev.EventTypeId)) && (eventIds == null || eventIds.Contains(b.Market.Ev.Id))
                && (marketIds == null || marketIds.Contains(b.MarketId)) && (ids == null || ids.Contains(b.BetId)) && (orderRefs == null || orderRefs.Contains(b.OrderRef))
                && (strategyRefs == null || strategyRefs.Contains(b.StrategyRef)) && (runnerIds == null || runnerIds.Contains(b.MarketId + "/" + b.Runner.SelectionId))
                && (side == null || side == b.Side) && InRange(b.SettledDate, p["settledDateRange"]));
            bool more;
            JArray orders = new JArray(Page(list, p, out more).Select(b => J(new
            {
                eventTypeId = b.Market.Ev.EventTypeId, eventId = b.Market.Ev.Id, marketId = b.MarketId, selectionId = b.Runner.SelectionId, handicap = b.Runner.Handicap, betId = b.BetId,
                placedDate = D(b.Placed), persistenceType = b.Persistence, orderType = b.OrderType, side = b.Side,
                itemDescription = describe ? new { eventTypeDesc = EventTypeName(b.Market), eventDesc = b.Market.Ev.Name, marketDesc = b.Market.MarketName, marketType = b.Market.MarketType, marketStartTime = D(b.Market.StartTime), runnerDesc = b.Runner.RunnerName, numberOfWinners = b.Market.NumberOfWinners } : null,
                betOutcome = status == "SETTLED" ? (b.Profit >= 0 ? "WON" : "LOST") : null, priceRequested = b.Price > 0 ? b.Price : (double?)null, settledDate = D(b.SettledDate), lastMatchedDate = D(b.MatchedDate), betCount = 1,
                commission = 0.0, priceMatched = b.Matched > 0 ? b.Average : (double?)null, priceReduced = false, sizeSettled = status == "SETTLED" || status == "VOIDED" ? b.Matched : (double?)null,
                profit = status == "SETTLED" || status == "VOIDED" ? b.Profit : (double?)null, sizeCancelled = status == "SETTLED" ? Bet.R(b.Cancelled + b.Lapsed) : status == "CANCELLED" || status == "LAPSED" ? (b.OrderType == "LIMIT" ? b.Size : b.Liability) : (double?)null,
                customerOrderRef = b.OrderRef, customerStrategyRef = b.StrategyRef
            })));
            return new JObject { ["clearedOrders"] = orders, ["moreAvailable"] = more };
        }
        #endregion

        #region Control
        /// <summary>
        /// settle?marketId=&amp;winner=ID[,ID]    close the market, reconcile SP bets, settle matched bets (balance changes), lapse the rest
        /// void?marketId=[&amp;selectionId=]      void the market (or remove one runner): matched bets VOIDED, unmatched LAPSED
        /// market?marketId=[&amp;status=OPEN|SUSPENDED|CLOSED][&amp;inplay=true][&amp;raceStatus=..]   going in-play lapses LAPSE orders
        /// price?marketId=&amp;selectionId=[&amp;back=p:s,p:s][&amp;lay=p:s][&amp;bsp=x]   new offers, then unmatched orders are matched again
        /// dropSessions                          every session token becomes invalid
        /// </summary>
        public string Control(string op, NameValueCollection q)
        {
            lock (sync)
            {
                if (op == "dropSessions")
                {
                    sessions.Clear();
                    return "{\"ok\":true}";
                }
                if (op == "admitCode" && q["code"] != null)
                {
                    subscriptionTokens.Add(q["code"]);
                    return "{\"ok\":true}";
                }
                Market m;
                if (!markets.TryGetValue(q["marketId"] ?? "", out m)) return null;
                Runner runner = q["selectionId"] == null ? null : m.Runners.FirstOrDefault(r => r.SelectionId.ToString() == q["selectionId"]);
                if (q["selectionId"] != null && runner == null) return null;
                List<Bet> open = bets.Where(b => b.Market == m && b.Cleared == null).ToList();
                switch (op)
                {
                    case "settle":
                        HashSet<string> winners = new HashSet<string>((q["winner"] ?? "").Split(','));
                        foreach (Runner r in m.Runners.Where(r => r.Status == "ACTIVE")) r.Status = winners.Contains(r.SelectionId.ToString()) ? "WINNER" : "LOSER";
                        Reconcile(m, open);
                        m.Status = "CLOSED";
                        m.InPlay = false;
                        // A dead heat (more winners than the market pays) settles a winning bet on its share of the stake
                        // at the full price; the rest of the stake is settled as a loser.
                        int winnerCount = m.Runners.Count(r => r.Status == "WINNER");
                        double share = winnerCount > m.NumberOfWinners ? (double)m.NumberOfWinners / winnerCount : 1;
                        foreach (Bet b in open)
                        {
                            b.Lapsed = Bet.R(b.Lapsed + b.Remaining);
                            if (b.Runner.Status == "REMOVED" && b.Matched > 0) { b.Voided = b.Matched; Clear(b, "VOIDED"); continue; }
                            if (b.Matched == 0) { Clear(b, "LAPSED"); continue; }
                            bool won = b.Runner.Status == "WINNER";
                            double backWin = share * (b.MatchedValue - b.Matched) - (1 - share) * b.Matched;
                            b.Profit = Bet.R(b.Side == "BACK" ? (won ? backWin : -b.Matched) : (won ? -backWin : b.Matched));
                            // The full profit goes to the balance, and cleared orders report zero
                            // commission. Betfair charges commission on net winnings in a market.
                            b.User.Balance = Bet.R(b.User.Balance + b.Profit);
                            Clear(b, "SETTLED");
                        }
                        break;
                    case "void":
                        if (runner != null) { runner.Status = "REMOVED"; runner.RemovalDate = DateTime.UtcNow; }
                        else m.Status = "CLOSED";
                        // Only bets on the removed runner are touched. Unlike Betfair, no
                        // reduction factor is applied to matched bets or prices on the other
                        // runners.
                        foreach (Bet b in open.Where(b => runner == null || b.Runner == runner))
                        {
                            b.Lapsed = Bet.R(b.Lapsed + b.Remaining);
                            b.Voided = b.Matched;
                            Clear(b, b.Matched > 0 ? "VOIDED" : "LAPSED");
                        }
                        break;
                    case "market":
                        m.Status = q["status"] ?? m.Status;
                        m.RaceStatus = q["raceStatus"] ?? m.RaceStatus;
                        if (q["inplay"] == "true" && !m.InPlay)
                        {
                            m.InPlay = true;
                            Reconcile(m, open);
                            foreach (Bet b in open.Where(b => b.Persistence == "LAPSE" && b.Remaining > 0))
                            {
                                b.Lapsed = Bet.R(b.Lapsed + b.Remaining);
                                if (b.Matched == 0) Clear(b, "LAPSED");
                            }
                        }
                        break;
                    case "price":
                        if (runner == null) return null;
                        Func<string, List<double[]>> levels = s => s.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split(':').Select(double.Parse).ToArray()).ToList();
                        if (q["back"] != null) runner.Back = levels(q["back"]);
                        if (q["lay"] != null) runner.Lay = levels(q["lay"]);
                        if (q["bsp"] != null) runner.Bsp = double.Parse(q["bsp"]);
                        foreach (Bet b in open.Where(b => b.Runner == runner && b.Remaining > 0)) Match(b);
                        break;
                    default:
                        return null;
                }
                m.Version++;
                return "{\"ok\":true}";
            }
        }

        /// <summary>At the off, SP orders and MARKET_ON_CLOSE remainders are matched at the runner's starting price (a limit-on-close only within its limit).</summary>
        static void Reconcile(Market m, List<Bet> open)
        {
            if (m.Reconciled || !(bool)m.Desc["bspMarket"]) return;
            m.Reconciled = true;
            foreach (Bet b in open.Where(b => b.Runner.Status != "REMOVED"))
            {
                // Without a set bsp, the last traded price is taken as the starting price. Betfair
                // computes the starting price at the off from SP bets and exchange offers.
                double sp = b.Runner.Bsp ?? b.Runner.LastPriceTraded ?? 0;
                if (sp <= 1) continue;
                if (b.OrderType == "LIMIT" && b.Persistence == "MARKET_ON_CLOSE") Fill(b, sp, b.Remaining);
                else if (b.OrderType != "LIMIT" && (b.OrderType == "MARKET_ON_CLOSE" || (b.Side == "BACK" ? sp >= b.Price : sp <= b.Price)))
                    Fill(b, sp, Bet.R(b.Side == "BACK" ? b.Liability : b.Liability / (sp - 1)));
            }
        }
        #endregion
    }
}

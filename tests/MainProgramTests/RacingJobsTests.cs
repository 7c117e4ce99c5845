using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.XtraEditors;
using MIVEFEN.Data;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;
using PelmeLin;
using SyveVo;
using Xunit;

namespace MainProgramTests
{
	/// <summary>Drives a betting tab as its user does: its controls, its own handlers, its status box.</summary>
	static class RacingTab
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public static BettingSystem Tab(int n) => GlobalModule.bettingSystems[n];

		public static T Control<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

		public static object Call(object o, string method, params object[] args) =>
			(o as Type ?? o.GetType()).GetMethods(Any).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(o is Type ? null : o, args);

		/// <summary>Ticks a box through its CheckState, which raises CheckedChanged and CheckStateChanged as a click does (Mono's Checked setter raises only the first).</summary>
		public static void Check(BettingSystem tab, string box, bool value) => Control<CheckEdit>(tab, box).CheckState = value ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;

		public static void Spin(BettingSystem tab, string spin, decimal value) => Control<SpinEdit>(tab, spin).Value = value;

		public static void Pick(BettingSystem tab, string combo, int index) => Control<ComboBoxEdit>(tab, combo).SelectedIndex = index;

		public static bool Idle() => !GlobalModule.LoadingRaces && !GlobalModule.LoadRunners && GlobalModule.RequestedReload == -1 && GlobalModule.monitorMarkets;

		/// <summary>Changes the tab's criteria with change, then presses its Reload Races button and waits for its race grid.</summary>
		public static void Reload(MainProgram p, int n, Action<BettingSystem> change)
		{
			p.WaitFor(Idle, 90, "today's races");
			p.Invoke(() =>
			{
				change(Tab(n));
				Call(Tab(n), "btnReloadRaces_Click", null, EventArgs.Empty);
			});
			p.WaitFor(() => Idle() && Control<bool>(Tab(n), "_RaceListBuilt"), 60, "the tab's reloaded races");
		}

		/// <summary>Sets the tab to bet up to 59 minutes before the off, the most its box takes (the stand-in's races start 20 to 65 minutes after it), in the mode given, and makes it ACTIVE.</summary>
		public static void Activate(MainProgram p, int n, bool live)
		{
			p.Invoke(() =>
			{
				BettingSystem tab = Tab(n);
				Spin(tab, "spinHorseTimeToBetMins", 59);
				Spin(tab, "spinDogTimeToBetMins", 59);
				Pick(tab, "cbMode", live ? 1 : 0);
				Pick(tab, "cbStatus", 0);
			});
			p.WaitFor(() => Tab(n).Parameters.Status == 0, 10, "the tab ACTIVE");
		}

		/// <summary>The stake the tab's plan gives next, grossed up for the market's 5% commission (the tab's Commission option, on by default).</summary>
		public static double PlanStake(MainProgram p, int n) => Math.Round(p.Invoke(() => Tab(n).Parameters.AdjStake) / 0.95, 2, MidpointRounding.AwayFromZero);

		public static MonitoredRaces Race(int n, string marketId) => Tab(n).Races.First(r => r.MarketID == marketId);

		/// <summary>The stand-in's data file (markets with their events).</summary>
		public static IEnumerable<JObject> Markets(Func<JToken, JToken, bool> which) =>
			JObject.Parse(File.ReadAllText(Path.Combine(MainProgram.Root, "tests", "data", "standin", "markets.json")))["events"]
				.SelectMany(e => e["markets"].Where(m => which(e, m)).Cast<JObject>());

		/// <summary>The bets the stand-in exchange holds on a market, asked through the program's own exchange client.</summary>
		public static List<TBEBet> ExchangeBets(string marketId) =>
			GlobalModule.TheAPI.ListCurrentBetsByMarket(TBEExchangeType.UK, new HashSet<string> { marketId }) ?? new List<TBEBet>();
	}

	/// <summary>
	/// Today's races and their form data: the race loader (timLoadRaces -> LoadSpecifiedRaces -> bwRaceLoader
	/// -> AddRace) fills each tab's race grid by its filters; the Info\*.csv form files feed the runners.
	/// </summary>
	public class RacingJobsLoadTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public RacingJobsLoadTests(HarnessFixture program)
		{
			this.program = program;
		}

		// Tab 1 adds Irish races and place markets to its GB horse win markets, tab 2 takes GB greyhounds only: each
		// Reload Races loads the missing countries and market types from the stand-in and lists what its filters pass.
		[Fact]
		public void ReloadListsTheStandInsRacesThatPassEachTabsFilters() => program.Run(p =>
		{
			RacingTab.Reload(p, 0, t => { RacingTab.Check(t, "chkHorseIRE", true); RacingTab.Check(t, "chkHorsePlace", true); });
			RacingTab.Reload(p, 1, t => { RacingTab.Check(t, "chkHorses", false); RacingTab.Check(t, "chkDogs", true); RacingTab.Check(t, "chkDogUK", true); });

			string[] horses = RacingTab.Markets((e, m) => (string)e["eventTypeId"] == "7" && ((string)e["countryCode"] == "GB" || (string)e["countryCode"] == "IE")).Select(m => (string)m["marketId"]).OrderBy(m => m).ToArray();
			string[] dogs = RacingTab.Markets((e, m) => (string)e["eventTypeId"] == "4339" && (string)e["countryCode"] == "GB" && (string)m["marketType"] == "WIN").Select(m => (string)m["marketId"]).OrderBy(m => m).ToArray();
			Assert.Contains(horses, m => RacingTab.Markets((e, x) => (string)x["marketId"] == m && (string)x["marketType"] == "PLACE").Any());
			Assert.Equal(horses, p.Invoke(() => RacingTab.Tab(0).Races.Select(r => r.MarketID).OrderBy(m => m).ToArray()));
			Assert.Equal(dogs, p.Invoke(() => RacingTab.Tab(1).Races.Select(r => r.MarketID).OrderBy(m => m).ToArray()));
			// A place market carries its places from the exchange, and its win market is paired with it.
			Assert.Equal(2, p.Invoke(() => GlobalModule.TodaysBetfairRaces.First(r => r.MarketID == "1.300000002").NumberOfWinners));
			Assert.Equal("1.300000002", p.Invoke(() => GlobalModule.TodaysBetfairRaces.First(r => r.MarketID == "1.300000001").AssocMarketID));
			// The place market takes the live show odds of its win market, which keeps its own.
			double[] odds = p.Invoke(() =>
			{
				int win = GlobalModule.TodaysBetfairRaces.FindIndex(r => r.MarketID == "1.300000001"), place = GlobalModule.TodaysBetfairRaces.FindIndex(r => r.MarketID == "1.300000002");
				GlobalModule.TodaysBetfairRaces[win].Runners.First(r => r.SelectionID == 1001).TracksideOdds = 3.25;
				RacingTab.Call(p.Form, "CopyLiveOdds", place, win);
				return new[] { place, win }.Select(i => GlobalModule.TodaysBetfairRaces[i].Runners.First(r => r.SelectionID == 1001).TracksideOdds).ToArray();
			});
			Assert.Equal(new[] { 3.25, 3.25 }, odds);
			// An Australian race type of one word has no distance: horses take 1000m, dogs 400m.
			Assert.Equal(RacingTab.Call(typeof(MainForm), "AnalyseRaceDistance", 1, 16, "R1 1000m"), RacingTab.Call(typeof(MainForm), "AnalyseRaceDistance", 1, 16, "R1"));
			Assert.Equal(RacingTab.Call(typeof(MainForm), "AnalyseRaceDistance", 2, 16, "R1 400m"), RacingTab.Call(typeof(MainForm), "AnalyseRaceDistance", 2, 16, "R1"));
		});

		// A tab whose filters changed is not made ACTIVE until its races are reloaded.
		[Fact]
		public void ChangedFiltersMustBeReloadedBeforeActivation() => program.Run(p =>
		{
			p.WaitFor(RacingTab.Idle, 90, "today's races");
			p.Answers["need to reload the race grid"] = System.Windows.Forms.DialogResult.OK;
			p.Invoke(() =>
			{
				RacingTab.Check(RacingTab.Tab(1), "chkHorseUSA", true);
				RacingTab.Pick(RacingTab.Tab(1), "cbStatus", 0);
			});
			Assert.Contains(p.Dialogs, d => d.Contains("You have changed the betting criteria and need to reload the race grid"));
			Assert.Equal(1, p.Invoke(() => RacingTab.Tab(1).Parameters.Status));
		});

		// Runners carry the sex, age, weight, days since last run and form of the exchange's metadata. Today's
		// Info\Horses_, Races_ and Courses_ files (the copies the remote database leaves; behind the check that
		// database is never asked): runners take their tissue prices and ratings, races their class, lines that are
		// not records are skipped. A forced update goes to the database only, so behind the check nothing loads and
		// the missing-data flag shows.
		[Fact]
		public void FormDataComesFromTodaysInfoFiles() => program.Run(p =>
		{
			p.WaitFor(RacingTab.Idle, 90, "today's races");
			var race = p.Invoke(() => GlobalModule.TodaysBetfairRaces.First(r => r.MarketID == "1.300000001"));
			string day = $"{GlobalModule.loadDate:yyyyMMdd}";
			Directory.CreateDirectory(Path.Combine(p.Folder, "Info"));
			File.WriteAllLines(Path.Combine(p.Folder, "Info", $"Horses_{day}.csv"), new[]
			{
				"PRINCEVALIANT,G,C,D,CD,BF,M,4.5,12,5.0,4.0,1,2,121",
				"SILVERCOMET,M,,,,,F,9",
				"not a record",
			});
			File.WriteAllLines(Path.Combine(p.Folder, "Info", $"Races_{day}.csv"), new[] { $"{race.SLRaceID},3,2,1,8,Good,1", "x" });
			File.WriteAllLines(Path.Combine(p.Folder, "Info", $"Courses_{day}.csv"), new[] { "ASCOT,1,1,Y,Y,N" });

			p.Invoke(() =>
			{
				RacingTab.Call(p.Form, "LoadHorseInfo", false);
				RacingTab.Call(p.Form, "LoadRaceInfo", false);
				RacingTab.Call(p.Form, "LoadCourseInfo", false);
			});

			var runners = p.Invoke(() => race.Runners.ToDictionary(r => r.ShortName));
			Assert.True(GlobalModule.HorseDataLoaded && GlobalModule.RaceDataLoaded);
			Assert.Equal(2, GlobalModule.slistHorseData.Count);
			Assert.Equal(new object[] { 4.5, 5.0, 4.0, 2, 1, 121 }, new object[] { runners["PRINCEVALIANT"].SLTissue, runners["PRINCEVALIANT"].RPTissue, runners["PRINCEVALIANT"].ATRTissue, runners["PRINCEVALIANT"].SLFCIndex, runners["PRINCEVALIANT"].RPFCIndex, runners["PRINCEVALIANT"].OfficialRating });
			Assert.Equal(9.0, runners["SILVERCOMET"].SLTissue);
			Assert.Equal(new object[] { "g", 5, 165, 21, "1-23" }, new object[] { runners["PRINCEVALIANT"].BFSex, runners["PRINCEVALIANT"].Age, runners["PRINCEVALIANT"].Weight, runners["PRINCEVALIANT"].DSLR, runners["PRINCEVALIANT"].Form });
			Assert.Equal(3, p.Invoke(() => (int)RacingTab.Call(p.Form, "GetRaceClass", race.SLRaceID)));
			Assert.Equal(1, p.Invoke(() => ((System.Collections.SortedList)RacingTab.Control<object>(p.Form, "slistCourseInfo")).Count));
			// Loaded horse data stays when the load runs again (as while the race data is still missing).
			p.Invoke(() => RacingTab.Call(p.Form, "LoadHorseInfo", false));
			Assert.Equal(2, GlobalModule.slistHorseData.Count);

			// Forced: the remote database only (its connection needs the hidden credentials): nothing behind the check.
			p.Invoke(() =>
			{
				GlobalModule.HorseDataLoaded = false;
				RacingTab.Call(p.Form, "LoadHorseInfo", true);
			});
			Assert.False(GlobalModule.HorseDataLoaded);
			Assert.Equal(0, GlobalModule.slistHorseData.Count);
			Assert.Equal(DevExpress.XtraBars.BarItemVisibility.Always, p.Invoke(() => RacingTab.Control<DevExpress.XtraBars.BarStaticItem>(p.Form, "slHorseData").Visibility));
		});
	}

	/// <summary>
	/// Automatic betting: the monitoring cycle (timTicker -> ProcessActiveMarket) computes each ACTIVE tab's
	/// selections by its rank and odds rules and places them (ProcessHorseSelections / ProcessDogSelections ->
	/// PlaceLiveBetsTask) on the stand-in exchange in Live mode.
	/// </summary>
	public class RacingJobsBettingTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public RacingJobsBettingTests(HarnessFixture program)
		{
			this.program = program;
		}

		// The first tab's defaults: GB horse win markets, back the favourite (rank 1). Live: the favourite of a race within
		// its betting time is backed on the exchange at its best back price with the stake of the tab's stake plan.
		[Fact]
		public void LiveTabBacksTheFavouriteOnTheExchangeAtThePlansStake() => program.Run(p =>
		{
			p.WaitFor(RacingTab.Idle, 90, "today's races");
			double stake = RacingTab.PlanStake(p, 0);
			RacingTab.Activate(p, 0, true);
			p.WaitFor(() => RacingTab.Race(0, "1.300000001").Bets.Count > 0 && RacingTab.ExchangeBets("1.300000001").Count > 0, 60, "a bet on 1.300000001");
			TBEBet bet = p.Invoke(() => RacingTab.ExchangeBets("1.300000001")).Single();
			RaceSelections mine = p.Invoke(() => RacingTab.Race(0, "1.300000001").Bets.Single());
			Assert.Equal(new object[] { 1001L, TBEBetSide.Back, stake, 3.0 }, new object[] { bet.SelectionId, bet.Side, bet.Size, bet.Price });
			Assert.Equal(bet.BetId, mine.BetReference);
			Assert.False(mine.TestMode);
			// The 65-minute race is beyond the tab's betting time: not monitored, nothing placed.
			Assert.Equal("Not reached monitoring time", p.Invoke(() => GlobalModule.TodaysBetfairRaces[RacingTab.Race(0, "1.300000003").RaceNo].NoBetReason));
			Assert.Empty(p.Invoke(() => RacingTab.ExchangeBets("1.300000003")));
		});

		// The second tab lays GB greyhound favourites in Live mode: the lay reaches the exchange at the best lay price.
		[Fact]
		public void LiveTabLaysTheDogFavouriteOnTheExchange() => program.Run(p =>
		{
			RacingTab.Reload(p, 1, t => { RacingTab.Check(t, "chkHorses", false); RacingTab.Check(t, "chkDogs", true); RacingTab.Check(t, "chkDogUK", true); });
			p.Invoke(() => RacingTab.Pick(RacingTab.Tab(1), "cbBetType", 1));
			double stake = RacingTab.PlanStake(p, 1);
			RacingTab.Activate(p, 1, true);
			p.WaitFor(() => RacingTab.ExchangeBets("1.300000021").Count > 0, 60, "a lay on 1.300000021");
			TBEBet bet = p.Invoke(() => RacingTab.ExchangeBets("1.300000021")).Single();
			Assert.Equal(new object[] { 2001L, TBEBetSide.Lay, 3.1 }, new object[] { bet.SelectionId, bet.Side, bet.Price });
			Assert.Equal(stake, bet.Size);
		});
	}

	/// <summary>
	/// Test mode and the monitoring cycle: timTicker -> ProcessActiveMarket / ProcessSuspendedMarket /
	/// ProcessClosedMarket over a market the stand-in moves on, with its prices polled before the off (GetPrices) and in
	/// play (GetPricesInPlay).
	/// </summary>
	public class RacingJobsCycleTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public RacingJobsCycleTests(HarnessFixture program)
		{
			this.program = program;
		}

		static BetfairRunnerInfo Price(string marketId, long runner) =>
			GlobalModule.TodaysBetfairRaces.First(r => r.MarketID == marketId).MarketInfo?.Runners?.FirstOrDefault(r => r.SelectionID == runner);

		// A Test tab on GB greyhounds backs the favourite trap as a simulated bet: nothing reaches the exchange. The trap is
		// then withdrawn and the race settled: the bet's row in BetsPlaced reads Lapsed.
		[Fact]
		public void TestTabSimulatesItsBetsWithoutTheExchange() => program.Run(p =>
		{
			RacingTab.Reload(p, 1, t => { RacingTab.Check(t, "chkHorses", false); RacingTab.Check(t, "chkDogs", true); RacingTab.Check(t, "chkDogUK", true); });
			RacingTab.Activate(p, 1, false);
			p.WaitFor(() => RacingTab.Race(1, "1.300000021").Bets.Count > 0, 60, "a test bet on 1.300000021");
			RaceSelections bet = p.Invoke(() => RacingTab.Race(1, "1.300000021").Bets.Single());
			Assert.True(bet.TestMode);
			Assert.Equal(new object[] { 2001, 3.0 }, new object[] { bet.SelectionID, bet.Odds });
			Assert.Empty(p.Invoke(() => RacingTab.ExchangeBets("1.300000021")));
			Assert.DoesNotContain("placeOrders", p.Logs("JSON"));
			p.StandIn("void?marketId=1.300000021&selectionId=2001");
			p.WaitFor(() => GlobalModule.TodaysBetfairRaces.First(r => r.MarketID == "1.300000021").NumberOfNonRunners == 1, 30, "the non-runner");
			p.StandIn("settle?marketId=1.300000021&winner=2002");
			using (SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine(p.Folder, "TheBetEngine.mdb")))
			{
				db.Open();
				p.WaitFor(() => new SqliteCommand("SELECT Result FROM BetsPlaced WHERE SelectionID = 2001", db).ExecuteScalar() as string == "Lapsed", 60, "the lapsed bet's result");
			}
		});

		// A monitored market: a new price and a removed runner before the off and a new price in play reach the race,
		// then its suspension and its close (settled by the stand-in) are stamped on it.
		[Fact]
		public void MonitoringFollowsAMarketFromItsPricesToItsClose() => program.Run(p =>
		{
			p.WaitFor(RacingTab.Idle, 90, "today's races");
			RacingTab.Activate(p, 0, false);
			p.WaitFor(() => Price("1.300000001", 1001)?.Back1Price == 3.0, 30, "the stand-in's prices");
			p.StandIn("price?marketId=1.300000001&selectionId=1001&back=3.2:50");
			p.WaitFor(() => Price("1.300000001", 1001)?.Back1Price == 3.2, 30, "the new price before the off");
			// A market whose runners are not loaded (as after a failed load) is reloaded by the cycle (GetSingleMarket);
			// a runner the exchange removes becomes a non-runner at the next prices.
			p.Invoke(() => GlobalModule.TodaysBetfairRaces.First(r => r.MarketID == "1.300000001").LoadMarket = 0);
			p.WaitFor(() => GlobalModule.TodaysBetfairRaces.First(r => r.MarketID == "1.300000001").LoadMarket == 2, 30, "the market reloaded");
			Assert.Equal(1, p.Invoke(() => GlobalModule.TodaysBetfairRaces.First(r => r.MarketID == "1.300000001").LoadRunnersAttempts));
			p.StandIn("void?marketId=1.300000001&selectionId=1004");
			p.WaitFor(() => GlobalModule.TodaysBetfairRaces.First(r => r.MarketID == "1.300000001").NumberOfNonRunners == 1, 30, "the non-runner");

			p.StandIn("market?marketId=1.300000001&inplay=true");
			p.WaitFor(() => GlobalModule.TodaysBetfairRaces.First(r => r.MarketID == "1.300000001").TimeWentInPlay > new DateTime(1901, 1, 1), 30, "the race in play");
			p.StandIn("price?marketId=1.300000001&selectionId=1001&back=3.5:50");
			p.WaitFor(() => Price("1.300000001", 1001)?.Back1Price == 3.5, 30, "the new price in play");

			p.StandIn("market?marketId=1.300000001&status=SUSPENDED");
			p.WaitFor(() => GlobalModule.TodaysBetfairRaces.First(r => r.MarketID == "1.300000001").MarketStatus == TBEMarketStatus.SUSPENDED, 30, "the suspension");
			p.StandIn("settle?marketId=1.300000001&winner=1001");
			p.WaitFor(() => GlobalModule.TodaysBetfairRaces.First(r => r.MarketID == "1.300000001").TimeClosed > new DateTime(1901, 1, 1), 30, "the close");
			Assert.Equal(TBEMarketStatus.CLOSED, p.Invoke(() => GlobalModule.TodaysBetfairRaces.First(r => r.MarketID == "1.300000001").MarketStatus));
		});
	}

	/// <summary>
	/// Computing selections: the ranking and odds rules with dutching (GetSystemHorseSelections,
	/// AdjustDutchStakes, Live) and a manual selection of dogs (the runner grid's tick, Test mode).
	/// </summary>
	public class RacingJobsSelectionTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public RacingJobsSelectionTests(HarnessFixture program)
		{
			this.program = program;
		}

		// Several ranks allowed, 1 to 3, up to odds of 5.0, dutched, Live: the favourite (3.0) and the second (4.5) are
		// backed, the third (6.0) is over the odds; the plan's stake is dutched so that either winner returns the same,
		// and the parts below the exchange's minimum stake still reach it (placed high, cut down and re-priced).
		[Fact]
		public void RankedRunnersWithinTheOddsAreDutched() => program.Run(p =>
		{
			p.WaitFor(RacingTab.Idle, 90, "today's races");
			double stake = RacingTab.PlanStake(p, 0);
			p.Invoke(() =>
			{
				BettingSystem tab = RacingTab.Tab(0);
				RacingTab.Check(tab, "chkHorseAllowMultiple", true);
				RacingTab.Check(tab, "chkHorseRank1", true);
				RacingTab.Check(tab, "chkHorseRank2", true);
				RacingTab.Check(tab, "chkHorseRank3", true);
				RacingTab.Control<TextEdit>(tab, "txtHorseMaxOdds").Text = "5.00";
				RacingTab.Check(tab, "chkHorseDutch", true);
			});
			RacingTab.Activate(p, 0, true);
			p.WaitFor(() => RacingTab.ExchangeBets("1.300000001").Count(b => b.SizeMatched > 0) == 2, 60, "the dutched bets on the exchange");
			var bets = p.Invoke(() => RacingTab.ExchangeBets("1.300000001").OrderBy(b => b.SelectionId).Select(b => new { b.SelectionId, b.Price, b.SizeMatched }).ToArray());
			Assert.Equal(new[] { 1001L, 1002L }, bets.Select(b => b.SelectionId));
			Assert.Equal(new[] { 3.0, 4.5 }, bets.Select(b => b.Price));
			Assert.InRange(bets[0].SizeMatched * 3.0 - bets[1].SizeMatched * 4.5, -0.05, 0.05);
			Assert.InRange(bets.Sum(b => b.SizeMatched), stake - 0.01, stake + 0.01);
		});

		// Manual dogs: only the trap ticked in the runner grid of one race is bet; the other race has no selection.
		[Fact]
		public void ManualDogSelectionIsBetAlone() => program.Run(p =>
		{
			RacingTab.Reload(p, 1, t => { RacingTab.Check(t, "chkHorses", false); RacingTab.Check(t, "chkDogs", true); RacingTab.Check(t, "chkDogUK", true); RacingTab.Control<RadioGroup>(t, "rgDogSelectionType").SelectedIndex = 0; });
			p.Invoke(() =>
			{
				BettingSystem tab = RacingTab.Tab(1);
				int race = tab.Races.FindIndex(r => r.MarketID == "1.300000023");
				tab.Races[race].Runners.First(r => r.SelectionID == 2013).Selected = true;
				RacingTab.Call(tab, "UpdateSelectedRunners", race, true);
			});
			RacingTab.Activate(p, 1, false);
			p.WaitFor(() => RacingTab.Race(1, "1.300000023").Bets.Count > 0, 60, "the manual selection's bet");
			Assert.Equal(new[] { 2013 }, p.Invoke(() => RacingTab.Race(1, "1.300000023").Bets.Select(b => b.SelectionID).ToArray()));
			Assert.Empty(p.Invoke(() => RacingTab.Race(1, "1.300000021").Bets));
		});
	}

	/// <summary>Lay dutching (AdjustDutchStakes' lay branch), in a program of its own so that its tab starts from the defaults.</summary>
	public class RacingJobsLayDutchTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public RacingJobsLayDutchTests(HarnessFixture program)
		{
			this.program = program;
		}

		// Ranks 1 and 2 up to odds of 5.0 laid as a Profit dutch with the max multiplier left at 0 (no cap, as for backs),
		// Live: both lays reach the exchange.
		[Fact]
		public void LayDutchWithNoMaxMultiplierIsPlaced() => program.Run(p =>
		{
			p.WaitFor(RacingTab.Idle, 90, "today's races");
			p.Invoke(() =>
			{
				BettingSystem tab = RacingTab.Tab(0);
				RacingTab.Pick(tab, "cbBetType", 1);
				RacingTab.Check(tab, "chkHorseAllowMultiple", true);
				RacingTab.Check(tab, "chkHorseRank1", true);
				RacingTab.Check(tab, "chkHorseRank2", true);
				RacingTab.Control<TextEdit>(tab, "txtHorseMaxOdds").Text = "5.00";
				RacingTab.Check(tab, "chkHorseDutch", true);
				RacingTab.Control<RadioGroup>(tab, "rgHorseDutchType").SelectedIndex = 1;
				RacingTab.Control<TextEdit>(tab, "txtHorseDutchMaxMultiplier").Text = "0";
			});
			RacingTab.Activate(p, 0, true);
			p.WaitFor(() => RacingTab.ExchangeBets("1.300000001").Count == 2, 60, "the dutched lays on the exchange");
			var bets = p.Invoke(() => RacingTab.ExchangeBets("1.300000001").OrderBy(b => b.SelectionId).Select(b => new { b.SelectionId, b.Side }).ToArray());
			Assert.Equal(new[] { 1001L, 1002L }, bets.Select(b => b.SelectionId));
			Assert.All(bets, b => Assert.Equal(TBEBetSide.Lay, b.Side));
		});
	}

	// A class of its own: its second tab bets the dog races each way.
	public class RacingJobsEachWayTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public RacingJobsEachWayTests(HarnessFixture program)
		{
			this.program = program;
		}

		// Each way with in-play bets allowed: a dog race with no place market (1.300000023) is still assessed, and its
		// favourite is bet.
		[Fact]
		public void EachWayDogRaceWithoutAPlaceMarketIsStillBet() => program.Run(p =>
		{
			RacingTab.Reload(p, 1, t => { RacingTab.Check(t, "chkHorses", false); RacingTab.Check(t, "chkDogs", true); RacingTab.Check(t, "chkDogUK", true); RacingTab.Check(t, "chkDogPlace", true); RacingTab.Check(t, "chkDogEWBet", true); RacingTab.Check(t, "chkDogAllowInPlay", true); });
			RacingTab.Activate(p, 1, false);
			p.WaitFor(() => RacingTab.Race(1, "1.300000023").Bets.Count > 0, 60, "a test bet on 1.300000023");
			Assert.Equal(new[] { 2011 }, p.Invoke(() => RacingTab.Race(1, "1.300000023").Bets.Select(b => b.SelectionID).ToArray()));
		});
	}

	/// <summary>
	/// Profit targets and stop-losses of a cycle (CheckCycleLimits): checked when a Live tab's bet is settled
	/// by the stand-in; the default action stops the tab.
	/// </summary>
	public class RacingJobsLimitsTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public RacingJobsLimitsTests(HarnessFixture program)
		{
			this.program = program;
		}

		static void BetThenSettle(MainProgram p, int tab, string limitBox, string limit, string market, string winner)
		{
			p.Invoke(() => RacingTab.Control<TextEdit>(RacingTab.Tab(tab), limitBox).Text = limit);
			RacingTab.Activate(p, tab, true);
			p.WaitFor(() => RacingTab.ExchangeBets(market).Any(b => b.SizeRemaining == 0), 60, "a matched bet on " + market);
			p.StandIn($"settle?marketId={market}&winner={winner}");
			p.WaitFor(() => RacingTab.Tab(tab).Parameters.Status == 2, 60, "the tab stopped by its limit");
		}

		// Action RESET and Link limits open the Session and Linked limit pages at once, STOP and unticking grey them again.
		// A target of "10%" then "25" is 25 (not 25% of the bank). Backing the favourite that wins (1.05 at 3.0, less 5%
		// commission) passes a cycle profit target of 1.00.
		[Fact]
		public void ProfitTargetStopsTheTabAfterAWin() => program.Run(p =>
		{
			p.WaitFor(RacingTab.Idle, 90, "today's races");
			bool[] Pages(int action, bool link) => p.Invoke(() =>
			{
				RacingTab.Pick(RacingTab.Tab(0), "cbAction", action);
				RacingTab.Check(RacingTab.Tab(0), "chkLinkLimits", link);
				return new[] { "txtSessionProfitTarget", "txtLinkedProfitTarget" }.Select(box => RacingTab.Control<TextEdit>(RacingTab.Tab(0), box).Enabled).ToArray();
			});
			Assert.Equal(new[] { true, true }, Pages(1, true));
			Assert.Equal(new[] { false, false }, Pages(0, false));
			double[] targets = p.Invoke(() =>
			{
				BettingSystem t = RacingTab.Tab(0);
				foreach (string text in new[] { "10%", "25" })
				{
					foreach (string box in new[] { "txtProfitTarget", "txtSessionProfitTarget", "txtLinkedProfitTarget" }) RacingTab.Control<TextEdit>(t, box).Text = text;
					t.LoadGlobals();
				}
				return new[] { t.Parameters.ProfitTarget, t.Parameters.SessionProfitTarget, t.Parameters.LinkedProfitTarget };
			});
			Assert.Equal(new[] { 25.0, 25, 25 }, targets);
			BetThenSettle(p, 0, "txtProfitTarget", "1.00", "1.300000001", "1001");
			Assert.Equal(2.0, p.Invoke(() => Math.Round(RacingTab.Tab(0).Parameters.CycleProfit, 2)));
		});

		// Laying the dog favourite that wins (liability 1.05 x 2.1) goes below a stop-loss of -1.00.
		[Fact]
		public void StopLossStopsTheTabAfterALoss() => program.Run(p =>
		{
			RacingTab.Reload(p, 1, t => { RacingTab.Check(t, "chkHorses", false); RacingTab.Check(t, "chkDogs", true); RacingTab.Check(t, "chkDogUK", true); });
			p.Invoke(() => RacingTab.Pick(RacingTab.Tab(1), "cbBetType", 1));
			BetThenSettle(p, 1, "txtStopLoss", "-1.00", "1.300000021", "2001");
			Assert.InRange(p.Invoke(() => RacingTab.Tab(1).Parameters.CycleProfit), -2.21, -2.2);
		});
	}

	/// <summary>
	/// SYSTEM bets on odds snapshots: GetSnapshots takes a tab's first snapshot, and at its betting time
	/// the tab backs a runner that steamed since (GetAutoHorseSelections' movement checks).
	/// </summary>
	public class RacingJobsSystemTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public RacingJobsSystemTests(HarnessFixture program)
		{
			this.program = program;
		}

		// The first snapshot at a fixed time already past; the favourite then shortens from 3.0 to 2.5 (0.5 points,
		// over the 0.25 asked); once the tab bets (its time to bet widened) only that steamer is backed. A snapshot
		// before the off that is not earlier than the betting time is refused on activation.
		[Fact]
		public void SystemTabBacksTheRunnerThatSteamedSinceItsSnapshot() => program.Run(p =>
		{
			p.WaitFor(RacingTab.Idle, 90, "today's races");
			p.Invoke(() =>
			{
				BettingSystem tab = RacingTab.Tab(0);
				RacingTab.Pick(tab, "cbBetType", 2);
				RacingTab.Check(tab, "chkHorseSteamerEnabled", true);
				RacingTab.Control<TextEdit>(tab, "txtHorseSteamerMvt").Text = "0.25";
				RacingTab.Spin(tab, "spinHorseSnap1Mins", 5);
				RacingTab.Spin(tab, "spinHorseTimeToBetMins", 10);
			});
			p.Answers["Snapshot time and bet time are inconsistent"] = System.Windows.Forms.DialogResult.OK;
			p.Invoke(() => RacingTab.Pick(RacingTab.Tab(0), "cbStatus", 0));
			Assert.Contains(p.Dialogs, d => d.Contains("Snapshot time and bet time are inconsistent"));
			Assert.NotEqual(0, p.Invoke(() => RacingTab.Tab(0).Parameters.Status));

			p.Invoke(() =>
			{
				BettingSystem tab = RacingTab.Tab(0);
				RacingTab.Control<RadioGroup>(tab, "rgHorseSnap1Type").SelectedIndex = 1;
				RacingTab.Control<TimeEdit>(tab, "tedHorseSnap1Fixed").Time = DateTime.Now.AddMinutes(-1);
				RacingTab.Spin(tab, "spinHorseTimeToBetMins", 0);
				RacingTab.Pick(tab, "cbStatus", 0);
			});
			p.WaitFor(() => RacingTab.Race(0, "1.300000001").TimeSnapshot1Taken > new DateTime(1901, 1, 1), 30, "the first snapshot");
			p.StandIn("price?marketId=1.300000001&selectionId=1001&back=2.5:50&lay=2.52:50");
			p.Invoke(() => RacingTab.Pick(RacingTab.Tab(0), "cbStatus", 1));
			RacingTab.Activate(p, 0, false);
			p.WaitFor(() => RacingTab.Race(0, "1.300000001").Bets.Count > 0, 60, "the steamer's bet");
			var bet = p.Invoke(() => RacingTab.Race(0, "1.300000001").Bets.Select(b => new { b.SelectionID, b.BetType }).Single());
			Assert.Equal(new object[] { 1001, 0 }, new object[] { bet.SelectionID, bet.BetType });
		});
	}

	/// <summary>The unmatched-bet action: the persistence a Live tab gives its bets on the exchange.</summary>
	public class RacingJobsUnmatchedTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public RacingJobsUnmatchedTests(HarnessFixture program)
		{
			this.program = program;
		}

		// Only 0.50 is offered at the favourite's 3.0: the rest of the bet stays unmatched and, with the action "keep
		// at SP", is kept to the off as MARKET_ON_CLOSE, where the stand-in matches it at the runner's BSP (3.1).
		[Fact]
		public void UnmatchedPartIsKeptToTheStartingPrice() => program.Run(p =>
		{
			p.WaitFor(RacingTab.Idle, 90, "today's races");
			p.StandIn("price?marketId=1.300000001&selectionId=1001&back=3.0:0.5");
			p.Invoke(() => RacingTab.Pick(RacingTab.Tab(0), "cbHorseUnmatchedAction", 2));
			double stake = RacingTab.PlanStake(p, 0);
			RacingTab.Activate(p, 0, true);
			p.WaitFor(() => RacingTab.ExchangeBets("1.300000001").Count > 0, 60, "the bet on the exchange");
			TBEBet bet = p.Invoke(() => RacingTab.ExchangeBets("1.300000001")).Single();
			Assert.Equal(new object[] { TBEBetPersistence.MarketOnClose, 0.5, stake - 0.5 }, new object[] { bet.Persistence, bet.SizeMatched, Math.Round(bet.SizeRemaining, 2) });

			p.StandIn("market?marketId=1.300000001&inplay=true");
			bet = p.Invoke(() => RacingTab.ExchangeBets("1.300000001")).Single();
			Assert.Equal(new object[] { stake, 0.0 }, new object[] { Math.Round(bet.SizeMatched, 2), bet.SizeRemaining });
		});
	}

	/// <summary>A linked group's profit target (CheckLinkedLimits): reached by one tab, it stops the whole group.</summary>
	public class RacingJobsLinkedTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public RacingJobsLinkedTests(HarnessFixture program)
		{
			this.program = program;
		}

		// Tab 1 (Live, GB horses) is linked with tab 2 (Test, Irish horses) under a linked target of 1.00: tab 1's
		// winning bet (2.00 after commission) reaches it, and both tabs stop.
		[Fact]
		public void LinkedProfitTargetStopsTheWholeGroup() => program.Run(p =>
		{
			RacingTab.Reload(p, 1, t => { RacingTab.Check(t, "chkHorseUK", false); RacingTab.Check(t, "chkHorseIRE", true); });
			p.Invoke(() =>
			{
				BettingSystem tab = RacingTab.Tab(0);
				RacingTab.Check(tab, "chkLinkLimits", true);
				RacingTab.Control<TextEdit>(tab, "txtLinkedProfitTarget").Text = "1.00";
				tab.Parameters.LinkedSystemNames = "|" + RacingTab.Tab(1).Criteria.Title + "|";
				RacingTab.Call(p.Form, "LinkLimits");
			});
			RacingTab.Activate(p, 1, false);
			RacingTab.Activate(p, 0, true);
			Assert.Equal(new[] { 1 }, p.Invoke(() => RacingTab.Tab(0).Parameters.LinkedSystems.ToArray()));
			p.WaitFor(() => RacingTab.ExchangeBets("1.300000001").Any(b => b.SizeRemaining == 0), 60, "a matched bet on 1.300000001");
			p.StandIn("settle?marketId=1.300000001&winner=1001");
			p.WaitFor(() => RacingTab.Tab(0).Parameters.Status == 2 && RacingTab.Tab(1).Parameters.Status == 2, 60, "both tabs stopped");
		});
	}
}

using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SyveVo;
using Xunit;

namespace MainProgramTests
{
	// Plug-ins in the host, races and selections from files and URLs, a live bet's life from the
	// stand-in's settlement to the tab's profit, the stake plan, balance, statistics, the bets database and the logs,
	// and the day's reload. The first tab (Sys1) takes the stand-in's GB horse WIN markets; tests that settle or suspend a
	// market have a class (so a stand-in) of their own.
	public class BetLifeJobsTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public BetLifeJobsTests(HarnessFixture program)
		{
			this.program = program;
		}

		internal static BettingSystem Tab => GlobalModule.bettingSystems?[0];

		internal static object Get(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

		static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);

		internal static void Click(object o, string handler) => Call(o, handler, null, EventArgs.Empty);

		// Opens a plug-in's own config dialog through the tab's Config button, fills it and saves it as the user does, and
		// waits until the plug-in has taken it.
		internal static void Configure(MainProgram p, string button, string dialog, Action<Form> fill, int tab = 0)
		{
			p.Invoke(() => p.Form.BeginInvoke((Action)(() => Click(GlobalModule.bettingSystems[tab], button))));
			p.WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == dialog), 20, dialog);
			p.Invoke(() =>
			{
				Form config = Application.OpenForms.Cast<Form>().First(f => f.GetType().Name == dialog);
				fill(config);
				Click(config, "btnSave_Click");
				config.DialogResult = DialogResult.OK;
			});
			p.WaitFor(() => !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == dialog && f.Visible), 20, dialog + " closed");
		}

		internal static void WaitForRaces(MainProgram p) => p.WaitFor(() => Tab?.Races?.Count > 0 && !GlobalModule.LoadingRaces, 60, "races in the first tab");

		// Ticking each of the five slots fills its combo from bin/Plugins by interface; the one-off plug-in chosen there is
		// found and configured through the host (its own dialog), and Load Now selects the runner of the tips file the
		// stand-in serves. Activating with a ticked slot whose plug-in cannot be found is refused with the host's message.
		[Fact]
		public void PluginSlotsLoadFromThePluginsFolderAndAOneOffPluginSelectsFromAUrl() => program.Run(p =>
		{
			WaitForRaces(p);
			string[][] slots = p.Invoke(() => new[] { "OneOffSelection", "PreRaceSelection", "CustomProcessing", "CustomSelection", "PostSelectFiltering" }
				.Select(slot =>
				{
					((CheckEdit)Get(Tab, "chkHorse" + slot)).Checked = true;
					return ((ComboBoxEdit)Get(Tab, "cbHorse" + slot)).Properties.Items.Cast<object>().Select(i => i.ToString()).ToArray();
				}).ToArray());
			Assert.Contains("LoadSelectionsFromURL", slots[0]);
			Assert.Contains("RaceSelectionsFromURL", slots[1]);
			Assert.Contains("ExperiencedJockey", slots[2]);
			Assert.Contains("FRMethod", slots[3]);
			Assert.Contains("NoNonRunners", slots[4]);
			Assert.DoesNotContain("NoNonRunners", slots[0]);

			var race = p.Invoke(() => new { Tab.Races[1].UTCStartTime, Tab.Races[1].Venue, Runner = Tab.Races[1].Runners[1].Name });
			File.WriteAllText(Path.Combine(p.StandInData, "tips17.csv"), string.Format("{0:dd/MM/yyyy},{0:HH:mm},{1},{2}\r\n", race.UTCStartTime, race.Venue, race.Runner));
			p.Invoke(() => ((ComboBoxEdit)Get(Tab, "cbHorseOneOffSelection")).SelectedIndex = Array.IndexOf(slots[0], "LoadSelectionsFromURL"));
			Configure(p, "btnHorseConfigOneOffSelect_Click", "LoadSelectionsFromURLConfig", f => ((TextBox)Get(f, "txtTipsURL")).Text = p.StandInUrl + "/tips17.csv");
			p.WaitFor(() => Tab.Criteria.Horses.OneOffSelectParams != string.Empty, 20, "the plug-in's parameters stored");
			p.Invoke(() => Click(Tab, "btnHorseGetOneOffSelect_Click"));

			var picked = p.Invoke(() => Tab.Races.SelectMany(r => r.Runners.Where(x => x.Selected).Select(x => x.Name)).ToArray());
			Assert.Equal(new[] { race.Runner }, picked);

			// error path: a ticked post-select slot with no plug-in of that name stops the activation
			p.Answers["not found"] = DialogResult.OK;
			p.Invoke(() =>
			{
				Tab.Criteria.Horses.PostSelectFilter = true;
				Tab.Criteria.Horses.PostSelectFilterPlugin = "NoSuchPlugin";
				((ComboBoxEdit)Get(Tab, "cbHorsePostSelectFiltering")).Text = "NoSuchPlugin";
				((ComboBoxEdit)Get(Tab, "cbStatus")).SelectedIndex = 1;
				((ComboBoxEdit)Get(Tab, "cbStatus")).SelectedIndex = 0;
			});
			Assert.Contains(p.Dialogs, d => d.Contains("Plugin (NoSuchPlugin) not found."));
			Assert.Equal(1, p.Invoke(() => ((ComboBoxEdit)Get(Tab, "cbStatus")).SelectedIndex));
		});

		// A DLL in the Plugins folder that is no .NET assembly (a native dependency) is skipped: the slots still list their
		// plug-ins and a plug-in chosen there is found.
		[Fact]
		public void ANativeDllInThePluginsFolderIsSkipped() => program.Run(p =>
		{
			WaitForRaces(p);
			string native = Path.Combine(p.Folder, "Plugins", "Native.dll");
			File.WriteAllBytes(native, new byte[] { 0x4D, 0x5A, 0x90, 0, 3, 0, 0, 0 });
			try
			{
				string[][] slots = p.Invoke(() => new[] { "PreRaceSelection", "CustomProcessing" }.Select(slot =>
				{
					((CheckEdit)Get(Tab, "chkHorse" + slot)).Checked = false;
					((CheckEdit)Get(Tab, "chkHorse" + slot)).Checked = true;
					return ((ComboBoxEdit)Get(Tab, "cbHorse" + slot)).Properties.Items.Cast<object>().Select(i => i.ToString()).ToArray();
				}).ToArray());
				Assert.Contains("RaceSelectionsFromURL", slots[0]);
				Assert.Contains("ExperiencedJockey", slots[1]);
				p.Invoke(() => ((ComboBoxEdit)Get(Tab, "cbHorsePreRaceSelection")).SelectedIndex = Array.IndexOf(slots[0], "RaceSelectionsFromURL"));
				Assert.True(p.Invoke(() => Get(Tab, "HorsePreRaceSelector") != null));
			}
			finally
			{
				File.Delete(native);
			}
		});

		// A tab on horses and dogs whose ticked horse slot has no plug-in of that name is refused with that message, though
		// its dog one-off plug-in is initialised.
		[Fact]
		public void AMissingHorsePluginIsNotMaskedByAnInitialisedDogPlugin() => program.RunNew(p =>
		{
			p.Start();
			WaitForRaces(p);
			string[] plugins = p.Invoke(() =>
			{
				((CheckEdit)Get(Tab, "chkDogs")).Checked = true;
				((CheckEdit)Get(Tab, "chkDogOneOffSelection")).Checked = true;
				return ((ComboBoxEdit)Get(Tab, "cbDogOneOffSelection")).Properties.Items.Cast<object>().Select(i => i.ToString()).ToArray();
			});
			p.Invoke(() => ((ComboBoxEdit)Get(Tab, "cbDogOneOffSelection")).SelectedIndex = Array.IndexOf(plugins, "LoadSelectionsFromURL"));
			Configure(p, "btnDogConfigOneOffSelect_Click", "LoadSelectionsFromURLConfig", f => ((TextBox)Get(f, "txtTipsURL")).Text = p.StandInUrl + "/tips17.csv");
			p.Answers[GlobalModule.programName] = DialogResult.OK;
			p.Invoke(() =>
			{
				Tab.Criteria.Dogs.OneOffSelection = true;
				Tab.Criteria.Horses.PostSelectFilter = true;
				Tab.Criteria.Horses.PostSelectFilterPlugin = "NoSuchPlugin";
				((ComboBoxEdit)Get(Tab, "cbHorsePostSelectFiltering")).Text = "NoSuchPlugin";
				((ComboBoxEdit)Get(Tab, "cbStatus")).SelectedIndex = 1;
				((ComboBoxEdit)Get(Tab, "cbStatus")).SelectedIndex = 0;
			});
			Assert.Contains(p.Dialogs, d => d.Contains("Plugin (NoSuchPlugin) not found."));
			Assert.Equal(1, p.Invoke(() => ((ComboBoxEdit)Get(Tab, "cbStatus")).SelectedIndex));
		});

		// Plug-ins in the cycle of two TEST tabs that alone back the favourite of the +30 race: with AddRanked (rank 2 ticked
		// in its dialog) in its post-select slot and RaceGenderChecks (male-only races) in its processing slot the first
		// tab backs the second favourite as well, its runners being the exchange's geldings and horse; with BSPRanges
		// (rank 1 within 3.08-3.12) in its processing slot the second tab backs the favourite by its projected BSP (3.10)
		// alone. Test bets stay local.
		[Fact]
		public void PostSelectAndProcessingPluginsChangeWhatTheTabsBet() => program.RunNew(p =>
		{
			p.Start();
			WaitForRaces(p);
			p.WaitFor(() => GlobalModule.bettingSystems[1].Races?.Count > 0, 30, "races in the second tab");
			foreach (var slot in new[] { new { Tab = 0, Slot = "PostSelectFiltering", Plugin = "AddRanked" }, new { Tab = 0, Slot = "CustomProcessing", Plugin = "RaceGenderChecks" }, new { Tab = 1, Slot = "CustomProcessing", Plugin = "BSPRanges" } })
				p.Invoke(() =>
				{
					BettingSystem tab = GlobalModule.bettingSystems[slot.Tab];
					((CheckEdit)Get(tab, "chkHorse" + slot.Slot)).Checked = true;
					ComboBoxEdit plugins = (ComboBoxEdit)Get(tab, "cbHorse" + slot.Slot);
					plugins.SelectedIndex = plugins.Properties.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(slot.Plugin);
				});
			Configure(p, "btnHorseConfigPostSelectFiltering_Click", "AddRankedConfig", f => ((CheckBox)Get(f, "chkFav2")).Checked = true);
			Configure(p, "btnHorseConfigCustomProcessing_Click", "RaceGenderChecksConfig", f => ((CheckBox)Get(f, "chkRaceGender")).Checked = ((CheckBox)Get(f, "chkMaleOnly")).Checked = true);
			Configure(p, "btnHorseConfigCustomProcessing_Click", "BSPRangesConfig", f =>
			{
				((CheckBox)Get(f, "chkFav1")).Checked = true;
				((TextBox)Get(f, "txtMin1")).Text = "3.08";
				((TextBox)Get(f, "txtMax1")).Text = "3.12";
			}, 1);
			p.Invoke(() =>
			{
				GlobalModule.StartHorseMonitoring = 60;
				foreach (BettingSystem tab in GlobalModule.bettingSystems)
				{
					((SpinEdit)Get(tab, "spinHorseTimeToBetMins")).Value = 40;
					((ComboBoxEdit)Get(tab, "cbStatus")).SelectedIndex = 0;
				}
			});
			p.WaitFor(() => Tab.Races[0].Bets?.Count > 0, 90, "test bets on the first race");
			var bets = p.Invoke(() => Tab.Races[0].Bets.Select(b => new { b.SelectionID, b.TestMode, b.BetReference }).ToArray());
			Assert.Equal(new[] { 1001, 1002 }, bets.Select(b => b.SelectionID).OrderBy(i => i));
			Assert.All(bets, b => Assert.True(b.TestMode && b.BetReference == "TEST"));
			p.WaitFor(() => GlobalModule.bettingSystems[1].Races[0].Bets?.Count > 0, 30, "the BSP plug-in's bet");
			Assert.Equal(new[] { 1001 }, p.Invoke(() => GlobalModule.bettingSystems[1].Races[0].Bets.Select(b => b.SelectionID).ToArray()));
		});

		// An active tab with auto races on loads the race list from the URL on its cycle: a URL the stand-in does not
		// serve leaves every race in and counts a retry; the served file keeps only its race. Selections: a file
		// imported (what Import does after its file dialog) selects its runner, the menu's export lists it, the tab's
		// export (what Export writes) imports back to the same selection, and an empty file clears them with the program's warning.
		[Fact]
		public void RacesFromAUrlAndSelectionsImportedAndExported() => program.RunNew(p =>
		{
			p.Start();
			WaitForRaces(p);
			var second = p.Invoke(() => new { Tab.Races[1].UTCStartTime, Tab.Races[1].Venue, Tab.Races[1].Description, Runner = Tab.Races[1].Runners[1].Name });
			string line = string.Format("{0:dd/MM/yyyy},{0:HH:mm},{1}", second.UTCStartTime, second.Venue);
			File.WriteAllText(Path.Combine(p.StandInData, "races17.csv"), line + "\r\n");
			p.Invoke(() => ((ComboBoxEdit)Get(Tab, "cbStatus")).SelectedIndex = 0);
			p.Invoke(() =>
			{
				Tab.Criteria.AutoRacesEnabled = true;
				Tab.Criteria.AutoRacesTime = "00:00";
				Tab.Criteria.AutoRacesRetry = 2;
				Tab.Criteria.AutoRacesInterval = 0;
				((TextEdit)Get(Tab, "txtAutoRacesURL")).Text = p.StandInUrl + "/missing17.csv";
			});
			p.WaitFor(() => (int)Get(Tab, "AutoRacesRetryCount") > 0, 30, "a failed auto races load");
			Assert.True(p.Invoke(() => Tab.Races.All(r => r.Included)));
			p.Invoke(() => ((TextEdit)Get(Tab, "txtAutoRacesURL")).Text = p.StandInUrl + "/races17.csv");
			p.WaitFor(() => (bool)Get(Tab, "AutoRacesComplete"), 30, "the auto races loaded");
			Assert.Equal(new[] { false, true }, p.Invoke(() => Tab.Races.Select(r => r.Included).ToArray()));

			string imported = Path.Combine(p.Folder, "Selections", "import17.csv"), exported = Path.Combine(p.Folder, "Selections", "export17.csv");
			File.WriteAllText(imported, $"{line},{second.Runner}\r\n");
			Func<string[]> selected = () => p.Invoke(() => Tab.Races.SelectMany(r => r.Runners.Where(x => x.Selected).Select(x => x.Name)).ToArray());
			Assert.True(p.Invoke(() => (bool)Call(Tab, "LoadSelectionFile", imported, false, false)));
			Assert.Equal(new[] { second.Runner }, selected());
			p.Invoke(() => Call(p.Form, "miExportSelections_ItemClick", null, null));
			Assert.Contains(File.ReadAllLines(Path.Combine(p.Folder, "Logs", $"AllSelections_{GlobalModule.loadDate:yyyyMMdd}.csv")),
				l => l.Contains($",{second.Venue},{second.Description},{second.Runner},B,TEST,"));
			p.Invoke(() => Call(Tab, "SaveSelections", exported, false));
			File.WriteAllText(imported, "\r\n");
			p.Answers["No selections have been loaded"] = DialogResult.OK;
			Assert.False(p.Invoke(() => (bool)Call(Tab, "LoadSelectionFile", imported, false, false)));
			Assert.Empty(selected());
			Assert.Contains(p.Dialogs, d => d.Contains("No selections have been loaded"));
			Assert.True(p.Invoke(() => (bool)Call(Tab, "LoadSelectionFile", exported, false, false)));
			Assert.Equal(new[] { second.Runner }, selected());
		});

		// Reload of the current day (confirmed) and the day's rollover on the monitoring cycle once the date has moved on:
		// each rebuilds the tabs' races from the stand-in, dropping the day's selections.
		[Fact]
		public void ReloadOfTheDayAndRolloverRebuildTheRaces() => program.Run(p =>
		{
			WaitForRaces(p);
			p.Answers["Are you sure you want to continue?"] = DialogResult.Yes;
			foreach (Action start in new Action[] { () => Click(p.Form, "btnReloadCurrentDay_Click"), () => GlobalModule.loadDateString = "2000-01-01" })
			{
				var before = p.Invoke(() => { Tab.Races[0].Runners[0].Selected = true; return Tab.Races; });
				p.Invoke(start);
				p.WaitFor(() => Tab.Races != before && Tab.Races?.Count > 0 && !GlobalModule.LoadingRaces, 60, "the races reloaded");
				Assert.Equal(GlobalModule.todaysDate, GlobalModule.loadDateString);
				Assert.False(p.Invoke(() => Tab.Races.Any(r => r.Runners.Any(x => x.Selected))));
			}
		});
	}

	// A class of its own: its stand-in's first market is settled.
	public class BetSettlementJobsTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public BetSettlementJobsTests(HarnessFixture program)
		{
			this.program = program;
		}

		static BettingSystem Tab => BetLifeJobsTests.Tab;

		static object Get(object o, string name) => BetLifeJobsTests.Get(o, name);

		static void Click(object o, string handler) => BetLifeJobsTests.Click(o, handler);

		static void WaitForRaces(MainProgram p) => BetLifeJobsTests.WaitForRaces(p);

		// A LIVE tab bets on the stand-in (monitoring from an hour before the off, bets 40 minutes before it: only the +30
		// race); the bet status the program reads from the exchange is matched, and the bet lands in BetsPlaced. The stand-in settles the market with the bet's runner as winner: the tab
		// shows stake x (odds - 1) (net of commission in the bank), the stake plan counts the win and moves its bank on, the statistics and the balance
		// follow, the tab's log, summary and dumps record it, and the bet's row (read back through ViewLogForm) holds the result.
		[Fact]
		public void LiveBetSettlesIntoTheTabsProfitStakePlanBalanceAndBetsDatabase() => program.Run(p =>
		{
			WaitForRaces(p);
			p.Invoke(() =>
			{
				GlobalModule.StartHorseMonitoring = 60;
				((SpinEdit)Get(Tab, "spinHorseTimeToBetMins")).Value = 40;
				((ComboBoxEdit)Get(Tab, "cbMode")).SelectedIndex = 1;
				((ComboBoxEdit)Get(Tab, "cbStatus")).SelectedIndex = 0;
			});
			p.WaitFor(() => Tab.Races[0].Bets?.Count > 0 && !string.IsNullOrEmpty(Tab.Races[0].Bets[0].BetReference), 90, "a live bet on the first race");
			var bet = p.Invoke(() => Tab.Races[0].Bets[0]);
			double bank = p.Invoke(() => Tab.Parameters.CurrentBank);
			Func<DataTable> betLog = () => p.Invoke(() =>
			{
				using (ViewLogForm log = new ViewLogForm((int)Tab.Tag, Tab.Criteria.Title, Tab.Parameters))
					return ((DataTable)((DataGridView)Get(log, "dgvBets")).DataSource).Copy();
			});
			p.WaitFor(() => GlobalModule.BetsByID.TryGetValue(bet.BetReference, out PelmeLin.TBEBet status) && status.BetMatchedStatus == PelmeLin.TBEBetMatchedStatus.Matched, 30, "the bet's status from the exchange");
			p.WaitFor(() => betLog().Rows.Count == 1, 30, "the bet's row in BetsPlaced");
			Assert.Equal(bet.SelectionName, betLog().Rows[0]["Selection"]);

			p.StandIn($"settle?marketId={bet.MarketID}&winner={bet.SelectionID}");
			double profit = Math.Round(bet.Stake * (bet.Odds - 1), 2);
			p.WaitFor(() => Tab.Races[0].DisplayProfits == profit.ToString("F2"), 120, "the settled profit in the race grid");
			p.WaitFor(() => ((LabelControl)Get(p.Form, "labUKBalance")).Text == (1000 + profit).ToString("F2"), 30, "the balance after settlement");
			var shown = p.Invoke(() => new { Net = Tab.Races[0].NetMarketPL, Tab.Parameters.WinningRun, Tab.Parameters.CurrentBank, Bets = ((LabelControl)Get(p.Form, "labTotalBets")).Text, Won = ((LabelControl)Get(p.Form, "labWinningBets")).Text });
			Assert.Equal(1, shown.WinningRun);
			Assert.InRange(shown.Net, 0.9 * profit, profit);     // net of the market's commission
			Assert.Equal(bank + shown.Net, shown.CurrentBank, 2);
			Assert.Equal("1", shown.Bets);
			Assert.Equal("1", shown.Won);
			p.WaitFor(() => betLog().Rows[0]["Result"].ToString() != string.Empty, 30, "the bet's result in BetsPlaced");
			Assert.Equal(shown.Net, (double)betLog().Rows[0]["P/L"], 2);
			string tabLog = Path.Combine(p.Folder, "Logs", $"{p.Invoke(() => Tab.Criteria.Title)}_Debug_{GlobalModule.todaysDate}.txt");
			p.WaitFor(() => File.ReadAllText(tabLog).Contains($"CheckWinner returned a profit of {shown.Net:F2}"), 20, "the settlement in the tab's log");
			p.Invoke(() => { Click(Tab, "btnSummary_Click"); Click(Tab, "btnDumpBets_Click"); Click(Tab, "btnDumpRaces_Click"); });
			string title = p.Invoke(() => Tab.Criteria.Title);
			Assert.Contains(File.ReadAllLines(Path.Combine(p.Folder, "Summary", $"{title}_{GlobalModule.todaysDate}.csv")), l => l.Contains(shown.Net.ToString("F2")));
			Assert.Contains($"{bet.BetReference},{bet.SelectionID},{bet.SelectionName}", File.ReadAllText(Path.Combine(p.Folder, "Logs", $"{title}_Bets_{DateTime.Now:yyyyMMdd}.txt")));
			Assert.Contains(p.Invoke(() => $"{Tab.Races[0].StartTime:HH:mm} {Tab.Races[0].Venue} {Tab.Races[0].Description}"), File.ReadAllText(Path.Combine(p.Folder, "Logs", $"{title}_Races_{GlobalModule.todaysDate}.txt")));
		});
	}

	// A class of its own: its stand-in's first market goes in play and is suspended.
	public class WinnerJobsTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public WinnerJobsTests(HarnessFixture program)
		{
			this.program = program;
		}

		static BettingSystem Tab => BetLifeJobsTests.Tab;

		static object Get(object o, string name) => BetLifeJobsTests.Get(o, name);

		static void Click(object o, string handler) => BetLifeJobsTests.Click(o, handler);

		static void WaitForRaces(MainProgram p) => BetLifeJobsTests.WaitForRaces(p);

		// A win market that went in play and stays suspended with no result yet: the winner is inferred from the runners'
		// last matched prices (the lowest, the stand-in's 3.0 favourite) and shown on the tab's race row.
		[Fact]
		public void WinnerIsInferredFromTheLastMatchedOdds() => program.Run(p =>
		{
			WaitForRaces(p);
			string market = p.Invoke(() =>
			{
				GlobalModule.StartHorseMonitoring = 60;
				GlobalModule.suspensionCount = 2;
				((ComboBoxEdit)Get(Tab, "cbStatus")).SelectedIndex = 0;
				return Tab.Races[0].MarketID;
			});
			p.StandIn($"market?marketId={market}&inplay=true");
			p.WaitFor(() => GlobalModule.TodaysBetfairRaces[0].HasBeenInPlay, 60, "the race in play");
			p.StandIn($"market?marketId={market}&status=SUSPENDED");
			p.WaitFor(() => GlobalModule.TodaysBetfairRaces[0].InferredWinner?.Count > 0, 60, "an inferred winner");
			Assert.Equal("Prince Valiant", GlobalModule.TodaysBetfairRaces[0].Winner);
			p.WaitFor(() => Tab.Races[0].Winner == "Prince Valiant", 30, "the winner on the tab's race row");
		});
	}
}

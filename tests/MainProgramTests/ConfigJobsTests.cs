/*
 * Drives the main program's configuration features through its own controls, menus and dialogs,
 * then checks what reached the tab parameters, the criteria, the saved files and the shown
 * messages. Every test runs inside the shared fixture, waits for the first race list, and touches
 * controls only through Invoke on the program's UI thread. Private fields and handlers are reached
 * by reflection through F, Call, Click and Leave. Dialog and FileDialog let a modal window open on
 * that thread while the test fills it. State such as tab status and stake plan persists from one
 * test to the next, so several tests put it back when they finish.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using SyveVo;
using Xunit;

namespace MainProgramTests
{
	/// <summary>
	/// The main program's configuration jobs: tab status, mode and bet type; selection
	/// criteria; the filter forms; stake plans; linked tabs and a tab's settings files; the Settings form and its
	/// sounds; the Help menu; the tray icon and the save on close. Each drives a tab of the started program.
	/// </summary>
	public class ConfigJobsTests : IClassFixture<HarnessFixture>
	{
		/// <summary>
		/// One fixture instance is shared by every test in this class, so program state set by one
		/// test is seen by the next.
		/// </summary>
		readonly HarnessFixture program;

		public ConfigJobsTests(HarnessFixture program)
		{
			this.program = program;
		}

		/// <summary>
		/// Instance members of any visibility, so the helpers can reach the program's private
		/// fields and event handlers.
		/// </summary>
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// Reads a field by name and casts it; a misspelt name makes GetField return null and the
		/// read fails with an exception.
		/// </summary>
		static T F<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

		/// <summary>
		/// Invokes a method by name, private handlers included; the argument count must match its
		/// parameters.
		/// </summary>
		static object Call(object o, string method, params object[] args) => o.GetType().GetMethod(method, Any).Invoke(o, args);

		/// <summary>A click on a control as its own Click wiring sees it (also on a tab page that is not shown).</summary>
		static void Click(object owner, string control) => typeof(Control).GetMethod("OnClick", Any).Invoke(F<Control>(owner, control), new object[] { EventArgs.Empty });

		/// <summary>Leaving an editor: its Validating handlers run; true when they accept the text.</summary>
		static bool Leave(Control c)
		{
			var e = new CancelEventArgs();
			// OnValidating raises Validating; a handler refuses the text by setting Cancel on the
			// shared event args.
			typeof(Control).GetMethod("OnValidating", Any).Invoke(c, new object[] { e });
			return !e.Cancel;
		}

		static BettingSystem Tab(int n) => GlobalModule.bettingSystems[n];

		static ComboBoxEdit Combo(BettingSystem t, string name) => F<ComboBoxEdit>(t, name);

		/// <summary>
		/// The null-conditional chain yields a null count while nothing is loaded, and null &gt; 0
		/// is false. The check also stays false while either load flag is set.
		/// </summary>
		static bool RacesLoaded() => GlobalModule.bettingSystems?[0].Races?.Count > 0 && !GlobalModule.LoadingRaces && !GlobalModule.LoadRunners;

		/// <summary>
		/// Only visible forms count, so a dialog that has been created but not shown is not
		/// matched.
		/// </summary>
		static Form Open(Func<Form, bool> which) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && which(f));

		static ToolStripMenuItem Menu(Form f, params string[] path)
		{
			// Each text in the path goes one level deeper: "Help", "About" looks for About in
			// Help's drop-down. The & mnemonic markers are removed before comparing.
			ToolStripItemCollection items = f.MainMenuStrip.Items;
			ToolStripMenuItem item = null;
			foreach (string text in path)
			{
				// First throws when no item at this level matches, so a renamed menu fails the
				// test here.
				item = items.OfType<ToolStripMenuItem>().First(i => i.Text.Replace("&", "") == text);
				items = item.DropDownItems;
			}
			return item;
		}

		/// <summary>
		/// Opens a modal dialog as the user does (start runs after this returns), fills it once shown (Mono shows the
		/// window before its Load handler has filled it) and waits until the handler that opened it has finished.
		/// </summary>
		static void Dialog(MainProgram p, Action start, Func<Form, bool> which, Action<Form> fill)
		{
			bool done = false;
			// BeginInvoke queues start, so the outer Invoke returns before the modal loop begins.
			// Calling start directly would block Invoke until the dialog closed, and the test
			// could never fill it. The done flag is set only when start returns, after the dialog
			// is closed.
			p.Invoke(() => p.Form.BeginInvoke(new Action(() => { start(); done = true; })));
			// shown_raised is read only where the field exists; on a runtime without it the ??
			// true treats the found form as shown.
			p.WaitFor(() => Open(which) is Form f && ((bool?)typeof(Form).GetField("shown_raised", Any)?.GetValue(f) ?? true), 30, "the dialog");
			p.Invoke(() => fill(Open(which)));
			// Waiting for done means the caller's code after ShowDialog has run before the test
			// asserts on its results.
			p.WaitFor(() => done, 30, "the dialog to close and its caller to finish");
		}

		/// <summary>Clicks the tab's Reload Races when no load runs (else it refuses) and waits for the new race list.</summary>
		static void Reload(MainProgram p, BettingSystem t)
		{
			p.WaitFor(() =>
			{
				// Returning false keeps WaitFor polling, so the button is clicked exactly once, at
				// the first poll with no load running.
				if (GlobalModule.LoadingRaces || GlobalModule.LoadRunners) return false;
				Click(t, "btnReloadRaces");
				return true;
			}, 60, "no load running");
			// _RaceListBuilt together with both load flags cleared marks the end of the reload the
			// click started.
			p.WaitFor(() => F<bool>(t, "_RaceListBuilt") && !GlobalModule.LoadingRaces && !GlobalModule.LoadRunners, 60, "the reload");
		}

		/// <summary>Mono's file dialog: types the file name and presses its Save/Open button.</summary>
		static void FileDialog(MainProgram p, Action start, string title, string file)
		{
			Dialog(p, start, f => f.Text == title, d =>
			{
				// The name goes into the first ComboBox of exactly that type (subclasses are
				// skipped) whose text does not start with "Betting".
				d.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.StartsWith("Betting")).Text = file;
				d.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
			});
		}

		[Fact]
		public void StatusModeAndBetTypeAreSetOnTheTabAndFromTheMenu() => program.Run(p =>
		{
			p.WaitFor(RacesLoaded, 90, "races");
			// The preset answer is keyed by the start of the expected message, and the assert
			// below looks the message up in p.Dialogs.
			p.Answers["You cannot use a Use Odds setting of Exact"] = DialogResult.OK;
			var r = p.Invoke(() =>
			{
				BettingSystem t = Tab(0);
				ComboBoxEdit mode = Combo(t, "cbMode"), type = Combo(t, "cbBetType"), status = Combo(t, "cbStatus");
				// Index 1 in the mode box gives Mode 1, and index 1 in the bet type box gives
				// BetType 1. The lay stake plans are read while the type is still 1.
				mode.SelectedIndex = 1;
				int live = t.Parameters.Mode;
				type.SelectedIndex = 1;
				int lay = t.Parameters.BetType;
				bool layPlans = Combo(t, "cbStakePlan").Items.Contains("Fixed Liability");
				type.SelectedIndex = 0;
				mode.SelectedIndex = 0;
				Combo(t, "cbHorseUseOdds").SelectedIndex = 4;   // Exact: refused in TEST mode
				// Status index 0 is ACTIVE (0), index 1 is INACTIVE (1). With Exact odds in TEST
				// mode the switch is refused and the status stays 1.
				status.SelectedIndex = 0;
				int refused = t.Parameters.Status;
				Combo(t, "cbHorseUseOdds").SelectedIndex = 1;
				status.SelectedIndex = 0;
				int active = t.Parameters.Status;
				// Read while the tab is ACTIVE, so both boxes should be disabled.
				bool locked = !mode.Enabled && !type.Enabled;
				Call(p.Form, "miAllInactive_ItemClick", null, null);
				int[] all = GlobalModule.bettingSystems.Select(b => b.Parameters.Status).ToArray();
				Call(p.Form, "miAllActive_ItemClick", null, null);
				// All inactive has set every tab's status to 1. All active then restores only the
				// tab that was ACTIVE before, giving 0 here.
				int back = t.Parameters.Status;
				// Leaves the tab INACTIVE again for the next test in the shared program.
				status.SelectedIndex = 1;
				return new { live, lay, layPlans, refused, active, locked, all, back, mode = t.Parameters.Mode };
			});
			Assert.Equal(1, r.live);
			Assert.Equal(1, r.lay);
			Assert.True(r.layPlans, "LAY offers the lay stake plans");
			Assert.Equal(1, r.refused);
			Assert.Contains(p.Dialogs, d => d.Contains("You cannot use a Use Odds setting of Exact"));
			Assert.Equal(0, r.active);
			Assert.True(r.locked, "an ACTIVE tab locks its mode and bet type");
			Assert.All(r.all, s => Assert.Equal(1, s));
			Assert.Equal(0, r.back);   // all ACTIVE brings back the tab that was active
			Assert.Equal(0, r.mode);

			// Dutch backing on a % Recovery plan needs the Profit dutch type: Stake is refused, Profit is made ACTIVE.
			p.Answers["you must set the dutch type to Profit"] = DialogResult.OK;
			int[] dutch = p.Invoke(() =>
			{
				BettingSystem t = Tab(0);
				ComboBoxEdit plans = Combo(t, "cbStakePlan"), status = Combo(t, "cbStatus");
				GlobalModule.RecoveryStakingEnabled = true;
				t.LoadStakingPlans();
				plans.SelectedIndex = plans.FindStringExact("% Recovery");
				F<CheckEdit>(t, "chkHorseDutch").Checked = true;
				// Dutch type 0 is Stake and 1 is Profit. Each pass tries to activate, records the
				// status, then sets it back to INACTIVE so the next type starts from the same
				// state.
				int[] got = new[] { 0, 1 }.Select(type =>
				{
					F<RadioGroup>(t, "rgHorseDutchType").SelectedIndex = type;
					status.SelectedIndex = 0;
					int s = t.Parameters.Status;
					status.SelectedIndex = 1;
					return s;
				}).ToArray();
				// Dutching off and the Level plan undo the setup, so later tests do not start on %
				// Recovery.
				F<CheckEdit>(t, "chkHorseDutch").Checked = false;
				plans.SelectedIndex = plans.FindStringExact("Level");
				return got;
			});
			Assert.Equal(new[] { 1, 0 }, dutch);
		});

		[Fact]
		public void CriteriaEnteredOnTheTabReachTheCriteriaAndInvalidOnesAreRefused() => program.Run(p =>
		{
			p.WaitFor(RacesLoaded, 90, "races");
			var r = p.Invoke(() =>
			{
				BettingSystem t = Tab(0);
				TextEdit max = F<TextEdit>(t, "txtHorseMaxOdds"), dog = F<TextEdit>(t, "txtDogMinOdds");
				max.Text = "25";
				// Leave runs the Validating handlers; "25" is accepted and the assert then expects
				// the box to show it reformatted as "25.00".
				bool maxOk = Leave(max);
				dog.Text = "0.5";
				bool lowOk = Leave(dog);
				// The refusal text for 0.5 is read from the main form's status bar item.
				string shown = F<BarStaticItem>(p.Form, "slError").Caption;
				dog.Text = "two";
				bool textOk = Leave(dog);
				// A valid 2 is left in the box, so the reload below must carry 2 into the dog
				// criteria.
				dog.Text = "2";
				Leave(dog);
				return new { maxOk, maxText = max.Text, lowOk, shown, textOk };
			});
			Reload(p, Tab(0));   // reloading takes the tab's criteria (LoadGlobals)
			var crit = p.Invoke(() => new { max = Tab(0).Criteria.Horses.MaxOdds, dogMin = Tab(0).Criteria.Dogs.MinOdds });
			Assert.True(r.maxOk);
			Assert.Equal("25.00", r.maxText);
			Assert.False(r.lowOk);
			Assert.Equal("Odds must be at least 1.01", r.shown);
			Assert.False(r.textOk);
			Assert.Equal(25, crit.max);
			Assert.Equal(2, crit.dogMin);
		});

		[Fact]
		public void FilterFormsChangeTheCriteriaTheRaceListUses() => program.Run(p =>
		{
			p.WaitFor(RacesLoaded, 90, "races");
			// Each filter save asks before clearing the current selections; Yes lets the save go
			// through.
			p.Answers["All current selections will now be cleared"] = DialogResult.Yes;
			BettingSystem t = p.Invoke(() => Tab(1));
			var forms = new (string button, string form, Func<object> value)[]
			{
				("btnHorseCourseConfig", "CoursesForm", () => t.Criteria.Horses.UKCourses),
				("btnHorseRaceDistanceConfig", "DistanceForm", () => t.Criteria.Horses.UKRaceDistance),
				("btnHorseRaceTypeConfig", "RaceTypeForm", () => t.Criteria.Horses.UKRaceType),
				("btnHorseRaceClassConfig", "RaceClassForm", () => t.Criteria.Horses.UKRaceClasses),
				("btnConfigureGoing", "RaceGoingForm", () => t.Criteria.Horses.UKRaceGoing),
				("btnDogCourseConfig", "DogCoursesForm", () => t.Criteria.Dogs.UKCourses),
				("btnDogRaceDistanceConfig", "DogDistanceForm", () => t.Criteria.Dogs.RaceDistance),
				("btnDogRaceTypeConfig", "DogRaceTypeForm", () => t.Criteria.Dogs.RaceType),
			};
			foreach (var f in forms)
			{
				// The criteria value is captured before the dialog opens, and Equals must report
				// it changed after save. Each form keeps only the first available entry after
				// Remove All.
				object before = p.Invoke(f.value);
				Dialog(p, () => Click(t, f.button), d => d.GetType().Name == f.form, d =>
				{
					Click(d, "btnUKRemoveAll");
					F<ListBox>(d, "listUKAvailable").SelectedIndex = 0;
					Click(d, "btnUKAdd");
					F<Button>(d, "btnSave").PerformClick();
				});
				Assert.True(!before.Equals(p.Invoke(f.value)), f.form + " saved no change");
			}

			Dialog(p, () => Click(t, "btnEWBandedConfig"), d => d is EWBandedForm, d =>
			{
				// Band 1 is switched on with odds 3.5 and a win share of 60, and the assert reads
				// those values back from the horse criteria.
				F<CheckEdit>(d, "chkOdds1").Checked = true;
				F<TextEdit>(d, "txtOdds1").Text = "3.5";
				F<TextEdit>(d, "txtWinPct1").Text = "60";
				F<Button>(d, "btnOK").PerformClick();
			});
			var band = p.Invoke(() => new { on = t.Criteria.Horses.BandedEWBand1Enabled, odds = t.Criteria.Horses.BandedEWBand1Odds, win = t.Criteria.Horses.BandedEWBand1WinPct });
			Assert.True(band.on);
			Assert.Equal(3.5, band.odds);
			Assert.Equal(60, band.win);

			// On the first tab: only Ayr (the stand-in's races are at Ascot), reload, then all courses again.
			BettingSystem first = p.Invoke(() => Tab(0));
			int RacesWith(string course)
			{
				Dialog(p, () => Click(first, "btnHorseCourseConfig"), d => d is CoursesForm, d =>
				{
					Click(d, "btnUKRemoveAll");
					ListBox list = F<ListBox>(d, "listUKAvailable");
					// A null course means Add All; otherwise only the named course is selected
					// before Add.
					if (course == null) Click(d, "btnUKAddAll");
					else list.SelectedIndex = list.FindStringExact(course);
					Click(d, "btnUKAdd");
					F<Button>(d, "btnSave").PerformClick();
				});
				Reload(p, first);
				return p.Invoke(() => first.Races.Count);
			}
			// Only Ayr selected gives an empty race list. Adding every course back gives a
			// non-empty one and restores the filter for later tests.
			Assert.Equal(0, RacesWith("Ayr"));
			Assert.True(RacesWith(null) > 0);
			// Every UK race type taken out of the selection: no UK race is loaded (then all again).
			void RaceTypes(string button)
			{
				Dialog(p, () => Click(first, "btnHorseRaceTypeConfig"), d => d is RaceTypeForm, d =>
				{
					Click(d, button);
					F<Button>(d, "btnSave").PerformClick();
				});
				Reload(p, first);
			}
			// Removing every race type leaves no race after the reload; the Add All call
			// afterwards restores the selection.
			RaceTypes("btnUKRemoveAll");
			Assert.Equal(0, p.Invoke(() => first.Races.Count));
			RaceTypes("btnUKAddAll");
		});

		[Fact]
		public void StakePlansAreChosenConfiguredAndGiveTheNextStake() => program.Run(p =>
		{
			p.WaitFor(RacesLoaded, 90, "races");
			BettingSystem t = p.Invoke(() => Tab(1));
			p.Invoke(() =>
			{
				Combo(t, "cbBetType").SelectedIndex = 0;
				// Recovery plans appear in the plan list only after recovery staking is enabled
				// and the plans are reloaded.
				GlobalModule.RecoveryStakingEnabled = true;
				t.LoadStakingPlans();
				ComboBoxEdit plans = Combo(t, "cbStakePlan");
				plans.SelectedIndex = plans.FindStringExact("Labouchere");
			});
			Dialog(p, () => Click(t, "btnConfigure"), d => d is BackStakePlanForm, d =>
			{
				F<TextEdit>(d, "txtLabouchereStake").Text = "2";
				F<TextEdit>(d, "txtLabouchereSeq").Text = "1|2|3";
				F<Button>(d, "btnSave").PerformClick();
			});
			// Labouchere 1|2|3 at 2 a unit: first+last = 4 units; a loss adds 4 (1+4 = 5), a win crosses off both ends.
			var stakes = p.Invoke(() => new[] { 0.0, -1, 1, 1 }.Select(profit =>
			{
				if (profit != 0) Call(t, "CalculateLabouchereStake", profit);
				return t.Parameters.AdjStake;
			}).ToArray());
			// After the second win, 2|3 is crossed off and the list is empty. The expected 8
			// matches a stake computed from 1|2|3 again.
			Assert.Equal(new[] { 8.0, 10, 10, 8 }, stakes);

			// A single-number sequence with "Ignore single sequence" is refused: the form stays open and nothing is stored.
			p.Answers["single length Labouchere"] = DialogResult.OK;
			bool closed = false, closedOnRefusal = true;
			Dialog(p, () => Click(t, "btnConfigure"), d => d is BackStakePlanForm, d =>
			{
				F<TextEdit>(d, "txtLabouchereSeq").Text = "5";
				F<CheckEdit>(d, "chkLabouchereNoSingleSeq").Checked = true;
				// The handler records any close attempt, so a refused save can be told apart from
				// a save that closed the form.
				d.FormClosing += (s, e) => closed = true;
				F<Button>(d, "btnSave").PerformClick();
				closedOnRefusal = closed;
				// Cancel closes the form without storing, and the sequence stays the earlier
				// 1|2|3.
				F<Button>(d, "btnCancel").PerformClick();
			});
			Assert.Contains(p.Dialogs, d => d.Contains("single length Labouchere"));
			Assert.False(closedOnRefusal);
			Assert.Equal("1|2|3", p.Invoke(() => t.Parameters.Back_Labouchere_Sequence));

			// Fibonacci: losses climb 1,2,3,5 times the stake; leaving the plan in recovery asks first.
			p.Answers["You are currently in recovery mode"] = DialogResult.No;
			var fib = p.Invoke(() =>
			{
				ComboBoxEdit plans = Combo(t, "cbStakePlan");
				plans.SelectedIndex = plans.FindStringExact("Fibonacci");
				t.Parameters.Back_Fibonacci_DefaultStake = 2;
				// With a default stake of 2 and three losses, the stakes come out as 2, 4, 6 and
				// 10.
				t.Parameters.Back_Fibonacci_SeqLength = 5;
				t.ResetStake();
				double[] run = new[] { 0.0, -1, -1, -1 }.Select(profit =>
				{
					if (profit != 0) Call(t, "CalculateFibonacciStake", profit);
					return t.Parameters.AdjStake;
				}).ToArray();
				// The first switch to Level is answered No, so the plan stays Fibonacci. The
				// second is answered Yes, so the plan changes to Level and RecoveryRace is cleared
				// to 0.
				plans.SelectedIndex = plans.FindStringExact("Level");
				string kept = t.Parameters.ActiveStakePlan;
				p.Answers["You are currently in recovery mode"] = DialogResult.Yes;
				plans.SelectedIndex = plans.FindStringExact("Level");
				return new { run, kept, now = t.Parameters.ActiveStakePlan, recovery = t.Parameters.RecoveryRace };
			});
			Assert.Equal(new[] { 2.0, 4, 6, 10 }, fib.run);
			Assert.Equal("Fibonacci", fib.kept);
			Assert.Equal("Level", fib.now);
			Assert.Equal(0, fib.recovery);

			// % Recovery backing: a win that over-recovers goes back to the back default stake and clears the back target.
			double[] pct = p.Invoke(() =>
			{
				t.Parameters.DefaultStake = 2;
				t.Parameters.Lay_PctRecovery_DefaultStake = 5;
				t.Parameters.Back_PctRecovery_RecoverOver = 5;
				t.Parameters.RecoveryBets = 0;
				t.Parameters.RecoveryAmount = 1;
				t.Parameters.PctRecoveryTargetThisBet = 3;
				t.Parameters.Back_PctRecovery_RecoveryStake = 3;
				// The expected result is AdjStake back at DefaultStake 2 and the back recovery
				// stake cleared from 3 to 0.
				Call(t, "CalcBackPctRecoveryNoDutch", 0, 1, 0.0, 0.0);
				return new[] { t.Parameters.AdjStake, t.Parameters.Back_PctRecovery_RecoveryStake };
			});
			Assert.Equal(new[] { 2.0, 0 }, pct);

			p.Invoke(() => { t.Parameters.SessionWinCount = 3; t.Parameters.CurrentProfit = 5; });
			Dialog(p, () => Click(t, "btnResetStake"), d => d is ResetStakeForm, d => F<Button>(d, "btnResetStakeCountPL").PerformClick());
			// The reset button is expected to clear both the win count of 3 and the profit of 5,
			// and the test checks their sum.
			Assert.Equal(0, p.Invoke(() => t.Parameters.SessionWinCount + t.Parameters.CurrentProfit));
		});

		[Fact]
		public void BackPlatinumMinSplitSurvivesTheStakePlanDialog() => program.Run(p =>
		{
			p.WaitFor(RacesLoaded, 90, "races");
			BettingSystem t = p.Invoke(() => Tab(1));
			p.Invoke(() =>
			{
				Combo(t, "cbBetType").SelectedIndex = 0;
				// The values are set directly and the dialog is saved without edits, so its
				// load-and-save round trip must keep both unchanged.
				t.Parameters.Back_Platinum_MinPoints = 2;
				t.Parameters.Back_Platinum_MinSplit = 4;
			});
			Dialog(p, () => Click(t, "btnConfigure"), d => d is BackStakePlanForm, d => F<Button>(d, "btnSave").PerformClick());
			Assert.Equal(new[] { 2, 4 }, p.Invoke(() => new[] { t.Parameters.Back_Platinum_MinPoints, t.Parameters.Back_Platinum_MinSplit }));
		});

		[Fact]
		public void TabsAreLinkedAndATabsSettingsAreSavedAndLoaded() => program.Run(p =>
		{
			p.WaitFor(RacesLoaded, 90, "races");
			BettingSystem first = p.Invoke(() => Tab(0)), second = p.Invoke(() => Tab(1));
			string other = p.Invoke(() => second.Criteria.Title);
			// The link-limits box is checked before the links dialog is opened from the button
			// below.
			p.Invoke(() => F<CheckEdit>(first, "chkLinkLimits").Checked = true);
			Dialog(p, () => Click(first, "btnLimitLinks"), d => d is LinkedSystemsForm, d =>
			{
				ListBox list = F<ListBox>(d, "listAvailable");
				list.SelectedIndex = list.FindStringExact(other);
				Click(d, "btnAdd");
				F<Button>(d, "btnSave").PerformClick();
			});
			// Linked names are stored between | delimiters, and LinkedSystems holds index 1, which
			// is the second tab.
			Assert.Equal($"|{other}|", p.Invoke(() => first.Parameters.LinkedSystemNames));
			Assert.Equal(new[] { 1 }, p.Invoke(() => first.Parameters.LinkedSystems.ToArray()));

			string file = Path.Combine(p.Folder, "Settings", other + ".bbc");
			FileDialog(p, () => Click(second, "btnSave"), "Save As", file);
			Assert.Contains("<ManualBetCriteria>", File.ReadAllText(file));
			double saved = p.Invoke(() => second.Criteria.Horses.MinOdds);
			// Changing MinOdds to 7 lets the load be seen taking effect when the value goes back
			// to the saved one.
			p.Invoke(() => second.Criteria.Horses.MinOdds = 7);
			p.Answers["Loading new settings will replace"] = DialogResult.Yes;
			// The three preset answers cover every prompt the load raises: replace settings Yes,
			// update criteria No, and the recovery staking notice OK.
			p.Answers["Your betting criteria will now be updated"] = DialogResult.No;
			p.Answers["Recovery staking is not enabled"] = DialogResult.OK;
			FileDialog(p, () => Click(second, "btnLoad"), "Load Settings", file);
			p.WaitFor(() => second.Criteria.Horses.MinOdds == saved, 30, "the loaded criteria");
			// The min odds text box is expected to show the loaded value formatted with two
			// decimals.
			Assert.Equal(saved.ToString("F2"), p.Invoke(() => F<TextEdit>(second, "txtHorseMinOdds").Text));
		});

		[Fact]
		public void SettingsFormStoresTheSettingsAndItsSounds() => program.Run(p =>
		{
			p.WaitFor(RacesLoaded, 90, "races");
			string missing = Path.Combine(p.Folder, "nosuch.wav"), own = Path.Combine(p.Folder, "Sounds", "ding.wav");
			p.Answers["Unable to play"] = DialogResult.OK;
			Dialog(p, () => Menu(p.Form, "Settings").PerformClick(), d => d is Settings, d =>
			{
				F<CheckEdit>(d, "chkAllowRecoveryStaking").Checked = true;
				// Click toggles the box, so it is clicked only when unchecked; clicking a checked
				// box would turn the error sound off.
				if (!F<CheckEdit>(d, "chkPlayErrorSound").Checked) Click(d, "chkPlayErrorSound");
				F<Control>(d, "bedErrorSound").Text = missing;
				Click(d, "btnTestError");
				F<Control>(d, "bedErrorSound").Text = own;
				Click(d, "btnTestError");
				F<Button>(d, "btnSave").PerformClick();
			});
			// Only the missing file gives the error message, and only once; testing the existing
			// file shows none.
			Assert.Single(p.Dialogs, d => d.Contains("Unable to play"));
			Assert.Contains(p.Dialogs, d => d.Contains("Unable to play " + missing));
			Assert.True(GlobalModule.RecoveryStakingEnabled);
			Assert.True(GlobalModule.PlayErrorSound);
			Assert.Equal(own, p.Invoke(() => F<SoundPlayer>(p.Form, "ErrorSound").SoundLocation));
			string cfg = File.ReadAllText(Path.Combine(p.Folder, "TheBetEngine.cfg"));
			Assert.Contains("<RecoveryStakingEnabled>true</RecoveryStakingEnabled>", cfg);
			Assert.Contains(own, cfg);
		});

		[Fact]
		public void HelpMenuShowsAboutTheManualAndTheWebPageFromTheSettings() => program.Run(p =>
		{
			p.WaitFor(RacesLoaded, 90, "races");
			string about = null;
			Dialog(p, () => Menu(p.Form, "Help", "About").PerformClick(), d => d is AboutForm, d =>
			{
				// The texts of the About form's controls are joined into one string to search for
				// the version.
				about = string.Join(" ", d.Controls.Cast<Control>().Select(c => c.Text));
				d.Close();
			});
			Assert.Contains("Version " + GlobalModule.programVersion, about);

			// No manual beside the program: the menu says so.
			p.Answers["Unable to display the manual"] = DialogResult.OK;
			p.Invoke(() => Menu(p.Form, "Help", "View manual").PerformClick());
			Assert.Contains(p.Dialogs, d => d.Contains("Unable to display the manual"));

			// The status page is whatever the BetfairStatusURL setting names: here an opener that records its start.
			string opener = Path.Combine(p.Folder, "opener.sh"), config = Path.Combine(p.Folder, "MainProgramTests.exe.config");
			// The script writes its own path to a .log file beside it, so the wait below can tell
			// that it was started.
			File.WriteAllText(opener, "#!/bin/sh\necho \"$0\" > \"$0.log\"\n");
			Process.Start("chmod", "+x " + opener).WaitForExit();
			// Group 1 keeps the key attribute and the opening of value, and [^"]* consumes the old
			// value up to its closing quote. The replacement therefore keeps the quote and puts
			// the script path in as the value.
			File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "(key=\"BetfairStatusURL\" value=\")[^\"]*", "${1}" + opener));
			ConfigurationManager.RefreshSection("appSettings");
			object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null);
			// Nulling the cached configuration makes the next setting read go back to the
			// rewritten file.
			system?.GetType().GetField("cfg", Any)?.SetValue(system, null);   // Mono keeps the whole file cached
			p.Invoke(() => Menu(p.Form, "Help", "Show Betfair status").PerformClick());
			p.WaitFor(() => File.Exists(opener + ".log"), 10, "the status page opened");
		});

		[Fact]
		public void TrayIconRestoresTheWindowAndCloseSavesTheSettings() => program.RunNew(p =>
		{
			// This test starts the program itself and closes it below, so the save on close can be
			// checked against the config file.
			p.Start();
			p.WaitFor(RacesLoaded, 90, "races");
			var tray = p.Invoke(() =>
			{
				GlobalModule.Minimise = true;
				NotifyIcon icon = F<NotifyIcon>(p.Form, "niBetEngine");
				// Minimised with "Minimise to system tray" (MainForm_Resize): hidden, icon shown. Xvfb has no window
				// manager to minimise, so the test leaves the window in that state itself.
				icon.Visible = true;
				p.Form.Hide();
				// Double-clicking the icon shows the window again. The resize handler that follows
				// is expected to hide the icon while the window is shown.
				Call(p.Form, "niBetEngine_MouseDoubleClick", null, null);
				Call(p.Form, "MainForm_Resize", p.Form, EventArgs.Empty);
				return new { shown = p.Form.Visible, icon = icon.Visible };
			});
			Assert.True(tray.shown);
			Assert.False(tray.icon);

			p.Invoke(() => F<TextEdit>(Tab(0), "txtHorseMaxOdds").Text = "40");
			// Closing writes the settings, including the 40 just typed into the max odds box, to
			// TheBetEngine.cfg.
			p.Close();
			Assert.Contains("<MaxOdds>40</MaxOdds>", File.ReadAllText(Path.Combine(p.Folder, "TheBetEngine.cfg")));
		});
	}
}

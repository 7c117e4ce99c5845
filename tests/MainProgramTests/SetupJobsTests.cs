using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using SyveVo;
using Xunit;

namespace MainProgramTests
{
	/// <summary>
	/// The main program's set-up jobs: command-line credentials and flags, the settings file,
	/// Betfair login (stored, login form, two-factor, re-login), app-key activation, system tabs and lookup tables.
	/// </summary>
	public class SetupJobsTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public SetupJobsTests(HarnessFixture program)
		{
			this.program = program;
		}

		static BettingSystem Tab => GlobalModule.bettingSystems[0];

		/// <summary>
		/// The LoadingRaces check stops a list still being filled from passing.
		/// </summary>
		static bool RacesLoaded() => GlobalModule.bettingSystems?[0].Races?.Count > 0 && !GlobalModule.LoadingRaces;

		/// <summary>True once MainForm_Load has run to its end (its last step puts the day in the reload button's tip).</summary>
		static bool Loaded(MainProgram p) => !((DevExpress.XtraEditors.SimpleButton)Field(p.Form, "btnReloadCurrentDay")).ToolTip.EndsWith("yyyy-MM-dd");

		static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);

		static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

		/// <summary>Waits for the dialog T, types the values into its named text fields and clicks its named button.</summary>
		static void Fill<T>(MainProgram p, string button, params string[] fieldValues) where T : Form
		{
			p.WaitFor(() => Open<T>() != null, 60, typeof(T).Name);
			p.Invoke(() =>
			{
				T f = Open<T>();
				// fieldValues holds name/value pairs; an odd count throws on fieldValues[i + 1].
				for (int i = 0; i < fieldValues.Length; i += 2) ((Control)Field(f, fieldValues[i])).Text = fieldValues[i + 1];
				// BeginInvoke makes the click run after Invoke returns, so a modal dialog it opens
				// cannot block the test thread.
				f.BeginInvoke(new Action(() => ((Button)Field(f, button)).PerformClick()));
			});
		}

		/// <summary>Starts the program from args and waits for today's races in its first tab.</summary>
		static void StartAndLoad(MainProgram p, params string[] args)
		{
			p.Start(true, args);
			p.WaitFor(RacesLoaded, 90, "races in the first tab");
		}

		[Fact]
		public void DashFlagsSetCredentialsAndSwitches() => program.RunNew(p =>
		{
			// -noactive is applied with saved settings (a first run takes its tab states from FirstTimeForm).
			WriteSettings(Path.Combine(p.Folder, "TheBetEngine.cfg"), 2);
			p.Start(true, "-u", MainProgram.User, "-p", MainProgram.Password, "-pr", MainProgram.Account, "-shutdown", "-meta", "-noactive");
			p.WaitFor(() => Loaded(p), 90, "the start");
			Assert.Equal(MainProgram.User, GlobalModule.userName);
			Assert.Equal(MainProgram.Account, GlobalModule.TBEAccount);
			// -shutdown sets ShutdownApp to 1.
			Assert.Equal(1, GlobalModule.ShutdownApp);
			Assert.True(GlobalModule.DumpMetaData, "-meta");
			Assert.True(GlobalModule.NoActiveTabs, "-noactive");
		});

		[Fact]
		public void DashFormWithoutAUserNameAsksThroughTheLoginForm() => program.RunNew(p =>
		{
			// "-u" last gives no user name, so the start takes the interactive login instead of the stored credentials.
			p.Start(true, "-p", MainProgram.Password, "-pr", MainProgram.Account, "-u");
			Fill<LoginForm>(p, "btnLogin", "txtUserName", MainProgram.User, "txtPassword", MainProgram.Password);
			p.WaitFor(RacesLoaded, 90, "races after the login form");
			Assert.Equal(MainProgram.User, GlobalModule.userName);
		});

		[Fact]
		public void FourthPlainArgumentSetsOneFlag() => program.RunNew(p =>
		{
			// The fourth plain argument sets only NoAutoActivationFlag: ShutdownApp stays 0 and
			// the account still comes from the third argument.
			StartAndLoad(p, MainProgram.User, MainProgram.Password, MainProgram.Account, "NoActive");
			Assert.True(GlobalModule.NoAutoActivationFlag);
			Assert.Equal(0, GlobalModule.ShutdownApp);
			Assert.Equal(MainProgram.Account, GlobalModule.TBEAccount);
		});

		[Fact]
		public void SettingsSavedOnCloseComeBackAtNextStart()
		{
			// Two program processes: the first (a first run) renames tab 1, configures its post-select plug-in and closes;
			// the second starts on its file, with the plug-in's settings, and the tab goes ACTIVE.
			program.RunNew(p =>
			{
				StartAndLoad(p);
				Assert.Contains(p.Dialogs, d => d.StartsWith("First Time Setup"));
				Rename(p, "Kept Tab");
				p.Invoke(() =>
				{
					((CheckEdit)Field(Tab, "chkHorsePostSelectFiltering")).Checked = true;
					ComboBoxEdit plugins = (ComboBoxEdit)Field(Tab, "cbHorsePostSelectFiltering");
					plugins.SelectedIndex = plugins.FindStringExact("AddRanked");
				});
				BetLifeJobsTests.Configure(p, "btnHorseConfigPostSelectFiltering_Click", "AddRankedConfig", f => ((CheckBox)Field(f, "chkFav2")).Checked = true);
				p.Close();
				// Each RunNew gets a new folder, so the settings pass to the second process
				// through StandInData.
				File.Copy(Path.Combine(p.Folder, "TheBetEngine.cfg"), Path.Combine(p.StandInData, "SetupJobs.cfg"));
			});
			program.RunNew(p =>
			{
				File.Copy(Path.Combine(p.StandInData, "SetupJobs.cfg"), Path.Combine(p.Folder, "TheBetEngine.cfg"));
				StartAndLoad(p);
				Assert.DoesNotContain(p.Dialogs, d => d.StartsWith("First Time Setup"));
				Assert.Equal("Kept Tab", Tab.Criteria.Title);
				// A start on good settings leaves a copy of them in Lastknownsafe.
				Assert.True(File.Exists(Path.Combine(p.Folder, "Lastknownsafe", "TheBetEngine.cfg")));
				// The ticked chkFav2 comes back as "2" from the stored parameters.
				Assert.Equal("2", MIVEFEN.Utils.Utils.EDCode(Tab.Criteria.Horses.PostSelectFilterParams, false));
				// Going ACTIVE may raise a plug-in dialog, which is answered here.
				p.Answers["Plugin"] = DialogResult.OK;
				p.Invoke(() => ((ComboBoxEdit)Field(Tab, "cbStatus")).SelectedIndex = 0);
				Assert.Equal(0, Tab.Parameters.Status);
			});
		}

		static void WriteSettings(string path, int numSystems)
		{
			// Needed for the Lastknownsafe subfolder, which does not yet exist.
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (StreamWriter w = new StreamWriter(path))
			{
				// Only NumSystems and Version are set; every other setting keeps its default.
				new XmlSerializer(typeof(SyveVoConfig)).Serialize(w, new SyveVoConfig { NumSystems = numSystems, Version = GlobalModule.programVersion });
			}
		}

		[Fact]
		public void CorruptSettingsRecoverTheLastknownsafeCopyWithItsTabs() => program.RunNew(p =>
		{
			// Truncated XML cannot be deserialised, so the settings count as corrupt.
			File.WriteAllText(Path.Combine(p.Folder, "TheBetEngine.cfg"), "<SyveVoConfig><NumSystems>");
			WriteSettings(Path.Combine(p.Folder, "Lastknownsafe", "TheBetEngine.cfg"), 3);
			p.Answers["Corrupt Settings Detected"] = DialogResult.Yes;
			p.Start();
			p.WaitFor(() => Loaded(p), 90, "the start");
			Assert.Contains(p.Dialogs, d => d.StartsWith("Corrupt Settings Detected"));
			Assert.DoesNotContain(p.Dialogs, d => d.StartsWith("First Time Setup"));
			// Answering Yes copies the Lastknownsafe file over the main one unchanged.
			Assert.Equal(File.ReadAllText(Path.Combine(p.Folder, "Lastknownsafe", "TheBetEngine.cfg")), File.ReadAllText(Path.Combine(p.Folder, "TheBetEngine.cfg")));
			p.Invoke(() =>
			{
				// Tabs 1 to 3 follow the recovered NumSystems of 3, and tab 4 stays hidden.
				for (int n = 1; n <= 4; n++) Assert.Equal(n <= 3, ((XtraTabPage)Field(p.Form, "tpSystem" + n)).PageVisible);
			});
		});

		[Fact]
		public void CorruptSettingsClearStartsAsAFirstRun() => program.RunNew(p =>
		{
			File.WriteAllText(Path.Combine(p.Folder, "TheBetEngine.cfg"), "not settings");
			// Answering No clears the settings, so the start runs as a first run.
			p.Answers["Corrupt Settings Detected"] = DialogResult.No;
			StartAndLoad(p);
			Assert.Contains(p.Dialogs, d => d.StartsWith("First Time Setup"));
		});

		[Fact]
		public void CorruptSettingsCancelEndsTheProgram()
		{
			int? exit = program.RunNew(p =>
			{
				File.WriteAllText(Path.Combine(p.Folder, "TheBetEngine.cfg"), "not settings");
				p.Answers["Corrupt Settings Detected"] = DialogResult.Cancel;
				p.Start();
				p.WaitForExit();
			}, true);
			// NotNull comes first because NotEqual(0, null) would pass on a missing exit code.
			Assert.NotNull(exit);
			// Unlike a cancelled login, cancelling here exits with a non-zero code.
			Assert.NotEqual(0, exit);
			Assert.DoesNotContain("First Time Setup", program.Output);
		}

		[Fact]
		public void RefusedStoredCredentialsAskThroughTheLoginForm() => program.RunNew(p =>
		{
			p.Answers["Betfair reports"] = DialogResult.OK;
			// With three plain arguments, the password "wrong" is refused and the login form
			// appears.
			p.Start(true, MainProgram.User, "wrong", MainProgram.Account);
			Fill<LoginForm>(p, "btnLogin", "txtUserName", MainProgram.User, "txtPassword", MainProgram.Password);
			p.WaitFor(RacesLoaded, 90, "races after the login form");
			Assert.Contains(p.Dialogs, d => d.Contains("Betfair reports"));
			Assert.Equal(MainProgram.User, GlobalModule.userName);
			Assert.NotEqual("", GlobalModule.sessionToken);
		});

		[Fact]
		public void LoginFormCancelEndsTheProgram()
		{
			int? exit = program.RunNew(p =>
			{
				p.Answers["Betfair reports"] = DialogResult.OK;
				p.Answers["TheBetEngine Login"] = DialogResult.Cancel;
				p.Start(true, MainProgram.User, "wrong", MainProgram.Account);
				p.WaitForExit();
			}, true);
			Assert.Equal(0, exit);
			Assert.Contains("DIALOG TheBetEngine Login", program.Output);
		}

		[Fact]
		public void TwoFactorLoginSendsPasswordAndCode() => program.RunNew(p =>
		{
			// Betfair takes the code appended to the password; the stand-in's password "secret1" is "secret" + code "1".
			File.Create(Path.Combine(p.Folder, "TwoFactor.cfg")).Dispose();
			p.Answers["Betfair reports"] = DialogResult.OK;
			p.Start();
			Fill<BFLoginForm>(p, "btnLogin", "txtPassword", "secret", "txtCode", "2");
			p.WaitFor(() => p.Dialogs.Any(d => d.Contains("Betfair reports")), 30, "the refusal of a wrong code");
			Fill<BFLoginForm>(p, "btnLogin", "txtPassword", "secret", "txtCode", "1");
			p.WaitFor(RacesLoaded, 90, "races after the two-factor login");
			Assert.True(GlobalModule.TwoFactorLogin);
			Assert.NotEqual("", GlobalModule.sessionToken);
		});

		[Fact]
		public void TwoFactorStartKeepsTheAccountDialogOpenOnAnEmptyAccount()
		{
			// In front of the check: an empty account is refused and the dialog stays, so no check and no Betfair login is passed.
			program.RunNew(p =>
			{
				File.Create(Path.Combine(p.Folder, "TwoFactor.cfg")).Dispose();
				p.Answers["Please enter your TBE account"] = DialogResult.OK;
				p.Start(false);
				Fill<AccountName>(p, "btnOK", "txtAccount", "");
				// The refusal must show while AccountName is still the last open form.
				p.WaitFor(() => p.Dialogs.Any(d => d.Contains("Please enter your TBE account")) && Application.OpenForms.Cast<Form>().Last() is AccountName, 30, "the refusal");
			});
			Assert.DoesNotContain("/api/login", program.StandInLog);
		}

		[Fact]
		public void LogsInAgainAfterTheSessionIsDropped() => program.Run(p =>
		{
			p.WaitFor(RacesLoaded, 90, "races");
			string before = GlobalModule.sessionToken;
			p.StandIn("dropSessions");
			// The new token has to differ from the dropped one, and NoSession must clear.
			p.WaitFor(() => GlobalModule.sessionToken != "" && GlobalModule.sessionToken != before && !GlobalModule.NoSession, 90, "a new session");
		});

		[Fact]
		public void ActivationCodeFromTheMenuIsCheckedWithBetfair() => program.Run(p =>
		{
			p.WaitFor(RacesLoaded, 90, "races");
			p.StandIn("admitCode?code=sub-token-1");
			p.Answers["activation code was not accepted"] = DialogResult.OK;
			p.Invoke(() =>
			{
				BarItem item = (BarItem)Field(p.Form, "miActivationCode");
				// The menu item has no PerformClick, so its private ItemClick delegate is raised
				// through reflection.
				Delegate click = (Delegate)typeof(BarItem).GetField("ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item);
				p.Form.BeginInvoke(new Action(() => click.DynamicInvoke(item, new ItemClickEventArgs(item))));
			});
			// A code that was never admitted is refused first; the form stays open for the second
			// try.
			Fill<Activation>(p, "btnOK", "txtCode", "not-a-token");
			p.WaitFor(() => p.Dialogs.Any(d => d.Contains("not accepted")), 30, "the refusal");
			Fill<Activation>(p, "btnOK", "txtCode", "sub-token-1");
			p.WaitFor(() => Open<Activation>() == null, 30, "the form to close");
			Assert.Equal("sub-token-1", GlobalModule.ActivationCode);
		});

		/// <summary>Double-clicks the first tab and enters each name in RenameTab in turn (all but the last refused).</summary>
		static void Rename(MainProgram p, params string[] names)
		{
			p.Invoke(() =>
			{
				// tcSystems is nested, so the search includes child controls.
				XtraTabControl tabs = (XtraTabControl)p.Form.Controls.Find("tcSystems", true)[0];
				tabs.SelectedTabPage = (XtraTabPage)GlobalModule.bettingSystems[0].Parent;
				// OnDoubleClick is protected and is called through reflection; BeginInvoke keeps
				// the RenameTab dialog from blocking Invoke.
				p.Form.BeginInvoke(new Action(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tabs, new object[] { EventArgs.Empty })));
			});
			for (int i = 0; i < names.Length; i++)
			{
				// Refusals are counted before each entry, so only one caused by this name is
				// awaited.
				int refusals = p.Dialogs.Count(d => d.Contains("without |"));
				Fill<RenameTab>(p, "btnOK", "txtName", names[i]);
				if (i < names.Length - 1) p.WaitFor(() => p.Dialogs.Count(d => d.Contains("without |")) > refusals, 30, "the refusal of " + names[i]);
			}
			p.WaitFor(() => GlobalModule.bettingSystems[0].Criteria.Title == names.Last(), 30, "the rename");
		}

		[Fact]
		public void TabsFollowNumSystemsAndRenameByDoubleClick() => program.Run(p =>
		{
			p.WaitFor(RacesLoaded, 90, "races");
			p.Answers["without |"] = DialogResult.OK;
			p.Invoke(() =>
			{
				Assert.Equal(GlobalModule.NumSystems, GlobalModule.bettingSystems.Length);
				// The loop goes one past NumSystems to check that the next tab is hidden.
				for (int n = 1; n <= GlobalModule.NumSystems + 1; n++) Assert.Equal(n <= GlobalModule.NumSystems, ((XtraTabPage)Field(p.Form, "tpSystem" + n)).PageVisible);
			});
			Rename(p, "Bad|Name", "Morning Backs");
			Assert.Equal("Morning Backs", GlobalModule.bettingSystems[0].Criteria.Title);
			Assert.Equal("Morning Backs", p.Invoke(() => GlobalModule.bettingSystems[0].Parent.Text));
		});

		[Fact]
		public void LookupTablesAreFilledAndTheTickLadderIsBetfairs() => program.Run(p =>
		{
			p.WaitFor(RacesLoaded, 90, "races");
			Assert.True(GlobalModule.ukCourses.ContainsKey("Ascot"));
			Assert.True(GlobalModule.ukRaceTypes.ContainsKey("Hrd") && GlobalModule.ukRaceTypes.ContainsKey("Hcap"));
			Assert.True(GlobalModule.ukRaceDistances.ContainsKey("2m"));
			Assert.NotEmpty(GlobalModule.ukRaceGoing);
			Assert.NotEqual(0, GlobalModule.ukRaceClasses.Count);
			Assert.NotEqual(0, GlobalModule.ukDogCourses.Count * GlobalModule.ukDogRaceDistances.Count * GlobalModule.ukDogRaceTypes.Count);
			double[] ticks = GlobalModule.Ticks;
			// Betfair ladder steps: 0.01 up to 2 (99 ticks), 0.02 up to 3 (149), 0.05 up to 4
			// (169), 0.1 up to 6 (189), 0.2 up to 10 (209), 0.5 up to 20 (229), 1 up to 30 (239),
			// 2 up to 50 (249), 5 up to 100 (259), 10 up to 1000 (349).
			Assert.Equal(new[] { 1.01, 2.0, 3.0, 4.0, 6.0, 10.0, 20.0, 30.0, 50.0, 100.0, 1000.0 }, new[] { 0, 99, 149, 169, 189, 209, 229, 239, 249, 259, 349 }.Select(i => ticks[i]));
			// The ladder must rise strictly, with no repeated price.
			for (int i = 1; i < ticks.Length; i++) Assert.True(ticks[i] > ticks[i - 1], "tick " + i);
		});
	}
}

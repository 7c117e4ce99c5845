using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json.Linq;
using SyveVo;
using Xunit;

namespace MainProgramTests
{
	public class StartTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public StartTests(HarnessFixture program)
		{
			this.program = program;
		}

		// Behind the check, with the stand-in's user as three plain arguments: MainForm logs in to the stand-in Betfair
		// without a login form, builds its tabs, shows its menu and status bar and loads today's races into the first
		// tab's race grid: the first tab's default criteria take the GB horse WIN markets of the stand-in's data file.
		[Fact]
		public void StartLoadsTodaysRacesIntoTheFirstTab() => program.Run(p =>
		{
			p.WaitFor(() => GlobalModule.bettingSystems?[0].Races?.Count > 0 && !GlobalModule.LoadingRaces, 60, "races in the first tab");

			var shown = p.Invoke(() =>
			{
				BettingSystem tab = GlobalModule.bettingSystems[0];
				GridView view = (GridView)((GridControl)typeof(BettingSystem).GetField("grdRaces", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tab)).MainView;
				return new
				{
					Races = tab.Races.Select(r => $"{r.MarketID} {r.Venue} {r.Description}").ToArray(),
					Rows = Enumerable.Range(0, 99).Select(i => (string)view.GetRowCellValue(i, new GridColumn { FieldName = "MarketID" })).TakeWhile(id => id != null).ToArray(),
					Window = p.Form.Visible && tab.Visible && p.Form.MainMenuStrip?.Items.Count > 0
						&& AllStrips(p.Form).Any(s => s is StatusStrip && s.Items.Count > 0),
				};
			});
			JObject data = JObject.Parse(File.ReadAllText(Path.Combine(MainProgram.Root, "tests", "data", "standin", "markets.json")));
			string[] expected = data["events"].Where(e => (string)e["eventTypeId"] == "7" && (string)e["countryCode"] == "GB")
				.SelectMany(e => e["markets"].Where(m => (string)m["marketType"] == "WIN").Select(m => $"{m["marketId"]} {e["venue"]} {m["marketName"]}")).ToArray();

			Assert.Equal((MainProgram.User, MainProgram.Account, 0), (GlobalModule.userName, GlobalModule.TBEAccount, GlobalModule.ShutdownApp));
			Assert.DoesNotContain(p.Dialogs, d => d.Contains("Login"));
			Assert.False(string.IsNullOrEmpty(GlobalModule.sessionToken));
			Assert.Equal(2, GlobalModule.bettingSystems.Length);
			Assert.True(shown.Window);
			Assert.Equal(expected, shown.Races);
			Assert.Equal(expected.Select(r => r.Split(' ')[0]), shown.Rows);
		});

		// The plain start (GlobalModule.bypass stays false): the stand-in subscription server refuses, the program says
		// so and ends (Environment.Exit(-1)) before the Betfair login, with nothing thrown.
		[Fact]
		public void PlainStartEndsAtTheSubscriptionRefusal()
		{
			int? exit = program.RunNew(p =>
			{
				p.Answers["valid subscription"] = DialogResult.OK;
				p.Start(behindCheck: false);
				p.WaitForExit();
			}, expectExit: true);

			Assert.Equal(255, exit);
			Assert.Contains("is_subscribed", program.StandInLog);
			Assert.DoesNotContain("/api/login", program.StandInLog);
			string refusal = "DIALOG TheBetEngine Subscription: Login attempted with TBE account - " + MainProgram.Account;
			Assert.Contains(refusal + "  You do not appear to have a valid subscription", program.Output);
			Assert.DoesNotContain("Exception", program.Output);
		}

		static System.Collections.Generic.IEnumerable<ToolStrip> AllStrips(Control c) => c.Controls.OfType<ToolStrip>().Concat(c.Controls.Cast<Control>().SelectMany(AllStrips));
	}
}

using System;
using System.IO;
using DevExpress.XtraEditors;
using Mono.Data.Sqlite;
using SyveVo;
using Xunit;

namespace MainProgramTests
{
	// A class of its own: its stand-in's first market is settled as a dead heat, its second after a runner is withdrawn.
	public class SettledBetsJobsTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public SettledBetsJobsTests(HarnessFixture program)
		{
			this.program = program;
		}

		static BettingSystem Tab => BetLifeJobsTests.Tab;

		// A LIVE tab's bet on the +30 race; the stand-in settles that one-winner market with two winners (a dead heat), so no
		// single winner is known and the race is settled from the exchange's cleared orders: the tab shows the profit the
		// exchange paid (half the stake wins at the full price, half loses), the stake plan counts the win and the bet reads matched.
		[Fact]
		public void DeadHeatSettlesFromTheClearedOrders() => program.Run(p =>
		{
			BetLifeJobsTests.WaitForRaces(p);
			p.Invoke(() =>
			{
				GlobalModule.StartHorseMonitoring = 60;
				((SpinEdit)BetLifeJobsTests.Get(Tab, "spinHorseTimeToBetMins")).Value = 40;
				((ComboBoxEdit)BetLifeJobsTests.Get(Tab, "cbMode")).SelectedIndex = 1;
				((ComboBoxEdit)BetLifeJobsTests.Get(Tab, "cbStatus")).SelectedIndex = 0;
			});
			p.WaitFor(() => Tab.Races[0].Bets?.Count > 0 && !string.IsNullOrEmpty(Tab.Races[0].Bets[0].BetReference), 90, "a live bet on the first race");
			var bet = p.Invoke(() => Tab.Races[0].Bets[0]);
			long other = p.Invoke(() => Tab.Races[0].Runners.Find(r => r.SelectionID != bet.SelectionID).SelectionID);
			p.StandIn($"settle?marketId={bet.MarketID}&winner={bet.SelectionID},{other}");
			double profit = 0.5 * bet.Stake * (bet.Odds - 1) - 0.5 * bet.Stake;
			p.WaitFor(() => !string.IsNullOrEmpty(Tab.Races[0].DisplayProfits), 120, "the dead heat's profit in the race grid");
			Assert.InRange(double.Parse(p.Invoke(() => Tab.Races[0].DisplayProfits)), profit - 0.006, profit + 0.006);
			Assert.Equal(1, p.Invoke(() => Tab.Parameters.WinningRun));
			Assert.Equal(PelmeLin.TBEBetMatchedStatus.Matched, p.Invoke(() => bet.BetMatchedStatus));

			// Then the +65 race's bet, matched, has its runner withdrawn: the exchange's voided bet reaches the program as
			// voided, and the race, settled from its declared winner, records it Lapsed (CheckBets settles every bet on a
			// non-runner as lapsed, whatever the exchange said).
			p.Invoke(() => { GlobalModule.StartHorseMonitoring = 90; Tab.Criteria.Horses.TimeToBet = 70 * 60; });
			p.WaitFor(() => Tab.Races[1].Bets?.Count > 0 && !string.IsNullOrEmpty(Tab.Races[1].Bets[0].BetReference), 90, "a live bet on the second race");
			var withdrawn = p.Invoke(() => Tab.Races[1].Bets[0]);
			p.WaitFor(() => GlobalModule.BetsByID.TryGetValue(withdrawn.BetReference, out PelmeLin.TBEBet s) && s.BetMatchedStatus == PelmeLin.TBEBetMatchedStatus.Matched, 30, "the second bet matched");
			p.StandIn($"void?marketId={withdrawn.MarketID}&selectionId={withdrawn.SelectionID}");
			p.WaitFor(() => GlobalModule.BetsByID[withdrawn.BetReference].BetMatchedStatus == PelmeLin.TBEBetMatchedStatus.Voided, 30, "the second bet voided");
			p.StandIn($"settle?marketId={withdrawn.MarketID}&winner={p.Invoke(() => Tab.Races[1].Runners.Find(r => r.SelectionID != withdrawn.SelectionID).SelectionID)}");
			using (SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine(p.Folder, "TheBetEngine.mdb")))
			{
				db.Open();
				SqliteCommand result = new SqliteCommand("SELECT Result FROM BetsPlaced WHERE BetReference = @betReference", db);
				result.Parameters.AddWithValue("@betReference", withdrawn.BetReference);
				p.WaitFor(() => result.ExecuteScalar() as string == "Lapsed", 60, "the withdrawn runner's bet settled");
			}
		});
	}
}

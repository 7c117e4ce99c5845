using System;
using DevExpress.XtraEditors;
using SyveVo;
using Xunit;

namespace MainProgramTests
{
	// A class of its own: its stand-in's first market is settled as a dead heat.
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
		});
	}
}

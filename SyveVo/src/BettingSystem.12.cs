/*
 * Handles what happens after a race settles in one betting system: it records the settled profit,
 * updates the run counters and bank, picks the next stake and checks whether any stop limit has
 * been hit. CheckSettledBets is the main entry point. It updates Parameters, calls the stake-plan
 * method named by ActiveStakePlan, then calls CheckLimits. CheckLimits runs the bank, linked,
 * session and cycle checks in turn and stops at the first one that reports a limit. A limit leads
 * to StopCycle, ResetCycle or ResetCycle plus SwitchToTest. The remaining helpers keep settings in
 * range, copy runners from market data and refresh forecast odds and ratings on the monitored
 * races.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;
using System.Web;
using System.Web.Mail;
using System.Web.Services;
using System.Windows.Forms;
using System.Xml.Serialization;
using BitFactory.Logging;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using HtmlAgilityPack;
using Ionic.Zip;
using MIVEFEN.Utils;
using PelmeLin;
using TBEInterfaces;
using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;
using Graphics = System.Drawing.Graphics;
using Image = System.Drawing.Image;
using Timer = System.Timers.Timer;

namespace SyveVo
{
	public partial class BettingSystem : XtraUserControl
	{
		/// <summary>
		/// Tests the per-cycle limits against values read once from Parameters at entry. Every
		/// branch is guarded by limitReached, so at most one limit fires and at most one action
		/// runs per call, and the earlier checks take priority. bNoRaceCheck skips only the
		/// race-count and bet-count limits; the win, loss, profit and stop-loss limits are still
		/// tested.
		/// </summary>
		private bool CheckCycleLimits(bool bNoRaceCheck, bool lastResultWasWin)
		{
			bool limitReached = false;
			int raceCount = Parameters.SessionRaceCount;
			int racesLeft = Parameters.SessionRacesLeft;
			int betCount = Parameters.SessionBetCount;
			int winCount = Parameters.SessionWinCount;
			int lossCount = Parameters.SessionLossCount;
			int winningRun = Parameters.SessionWinningRun;
			int losingRun = Parameters.SessionLosingRun;
			double currentProfit = Parameters.CurrentProfit;
			double highestProfit = Parameters.HighestProfit;
			if (Parameters.LogDebug)
			{
				Utils.LogDebug(DebugLog, $"CheckLimits: Cycle Counts: Races:{raceCount} Bets:{betCount}, Wins:{winCount}, Losses:{lossCount}, WinningRun:{winningRun}, LosingRun:{losingRun}, CurrentProfit:{currentProfit:F2}, HighestProfit:{highestProfit:F2}");
			}
			// The conditional race limit fires only when fewer races are left than StopIfLessLimit
			// and the last settled result was a win. For example, with a limit of 3 and 2 races
			// left, a loss does nothing here, while a win stops the cycle or resets it. This check
			// uses StopIfLessAction, not Parameters.Action, to choose what happens.
			if (!limitReached && Criteria.StopIfLessThanX && Criteria.StopIfLessLimit > 0 && racesLeft < Criteria.StopIfLessLimit)
			{
				if (lastResultWasWin)
				{
					if (Parameters.LogDebug)
					{
						Utils.LogDebug(DebugLog, $"Limits: Conditional Race limit reached ({racesLeft})({Criteria.StopIfLessLimit})");
					}
					limitReached = true;
					if (Criteria.StopIfLessAction == 1)
					{
						ResetCycle();
						SwitchToTest();
					}
					else
					{
						StopCycle();
					}
				}
			}
			if (!limitReached && !bNoRaceCheck && Parameters.RaceLimit > 0 && raceCount >= Parameters.RaceLimit)
			{
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"Limits: Race limit reached ({raceCount})({Parameters.RaceLimit})");
				}
				limitReached = true;
				ApplyLimitAction();
			}
			if (!limitReached && !bNoRaceCheck && Parameters.BetLimit > 0 && betCount >= Parameters.BetLimit)
			{
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"Limits: Bet limit reached ({betCount})({Parameters.BetLimit})");
				}
				limitReached = true;
				ApplyLimitAction();
			}
			// With ConsecutiveWins set, WinLimit is compared with the current winning run;
			// otherwise it is compared with the total session wins. The loss limit below follows
			// the same pattern.
			if (!limitReached && Parameters.WinLimit > 0)
			{
				if (Parameters.ConsecutiveWins)
				{
					if (winningRun >= Parameters.WinLimit)
					{
						if (Parameters.LogDebug)
						{
							Utils.LogDebug(DebugLog, $"Limits: Consecutive wins limit reached ({winningRun})({Parameters.WinLimit})");
						}
						limitReached = true;
						ApplyLimitAction();
					}
				}
				else if (winCount >= Parameters.WinLimit)
				{
					if (Parameters.LogDebug)
					{
						Utils.LogDebug(DebugLog, $"Limits: Win limit reached ({winCount})({Parameters.WinLimit})");
					}
					limitReached = true;
					ApplyLimitAction();
				}
			}
			if (!limitReached && Parameters.LossLimit > 0)
			{
				if (Parameters.ConsecutiveLosses)
				{
					if (losingRun >= Parameters.LossLimit)
					{
						if (Parameters.LogDebug)
						{
							Utils.LogDebug(DebugLog, $"Limits: Consecutive losses limit reached ({losingRun})({Parameters.LossLimit})");
						}
						limitReached = true;
						ApplyLimitAction();
					}
				}
				else if (lossCount >= Parameters.LossLimit)
				{
					if (Parameters.LogDebug)
					{
						Utils.LogDebug(DebugLog, $"Limits: Loss limit reached ({lossCount})({Parameters.LossLimit})");
					}
					limitReached = true;
					ApplyLimitAction();
				}
			}
			// Both sides are rounded to 2 decimals, so a profit of 9.996 rounds to 10.00 and meets
			// a target of 10. A target that rounds to zero or below turns this check off.
			if (!limitReached && Math.Round(Parameters.ProfitTarget, 2) > 0.0 && Math.Round(currentProfit, 2) >= Math.Round(Parameters.ProfitTarget, 2))
			{
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, $"Limits: Profit target reached ({Math.Round(currentProfit, 2)})({Math.Round(Parameters.ProfitTarget, 2)})");
				}
				limitReached = true;
				ApplyLimitAction();
			}
			// StopLoss is held as a negative number, and zero or positive turns it off. The fixed
			// floor is tested first. The sliding floor follows the best profit: with HighestProfit
			// 30 and StopLoss -20 the floor is 10, so a current profit of 9.50 triggers it even
			// though the fixed floor of -20 has not been reached.
			if (!limitReached && Parameters.StopLoss < 0.0)
			{
				if (Math.Round(currentProfit, 2) <= Math.Round(Parameters.StopLoss, 2))
				{
					if (Parameters.LogDebug)
					{
						Utils.LogDebug(DebugLog, $"Limits: Stop loss limit reached ({Math.Round(currentProfit, 2)})({Math.Round(Parameters.StopLoss, 2)})");
					}
					limitReached = true;
					ApplyLimitAction();
				}
				else if (Parameters.Sliding && Math.Round(currentProfit, 2) <= Math.Round(highestProfit + Parameters.StopLoss, 2))
				{
					if (Parameters.LogDebug)
					{
						Utils.LogDebug(DebugLog, $"Limits: Sliding stop loss limit reached ({Math.Round(currentProfit, 2)})({Math.Round(highestProfit + Parameters.StopLoss, 2)})");
					}
					limitReached = true;
					ApplyLimitAction();
				}
			}
			return limitReached;
		}

		/// <summary>
		/// Action 1 resets the cycle counters and keeps running. Action 2 resets and then moves the
		/// mode selector to index 0 through SwitchToTest. Any other value, including 0, stops the
		/// cycle.
		/// </summary>
		private void ApplyLimitAction()
		{
			switch (Parameters.Action)
			{
				case 1:
					ResetCycle();
					break;
				case 2:
					ResetCycle();
					SwitchToTest();
					break;
				default:
					StopCycle();
					break;
			}
		}

		/// <summary>
		/// Runs the limit checks in a fixed order and returns as soon as one reports a limit, so
		/// later checks don't run. A virtual bank below 0.01 always stops the cycle. Linked limits
		/// are checked only when LinkLimits is set and at least one linked name is present. Session
		/// limits are skipped when Action is 0.
		/// </summary>
		private bool CheckLimits(bool bNoRaceCheck, bool lastResultWasWin)
		{
			bool limitReached = false;
			if (Parameters.UseVirtualBank && Parameters.CurrentBank < 0.01)
			{
				limitReached = true;
				StopCycle();
			}
			if (!limitReached && Parameters.LinkLimits && Parameters.LinkedSystemNames != null && Parameters.LinkedSystemNames != string.Empty)
			{
				limitReached = CheckLinkedLimits();
			}
			if (!limitReached && Parameters.Action != 0)
			{
				limitReached = CheckSessionLimits();
			}
			if (!limitReached)
			{
				limitReached = CheckCycleLimits(bNoRaceCheck, lastResultWasWin);
			}
			return limitReached;
		}

		/// <summary>
		/// Sets Status 2 and moves the status selector to index 2. Nothing happens while the
		/// selector is at index 1.
		/// </summary>
		public void StopCycle()
		{
			if (cbStatus.SelectedIndex != 1)
			{
				Parameters.Status = 2;
				cbStatus.SelectedIndex = 2;
			}
		}

		/// <summary>
		/// Moves the mode selector to index 0 if it is not there already. ResetSwitchToLive copies
		/// the global setting, and SwitchToLive later reads it to decide whether to return to index
		/// 1.
		/// </summary>
		public void SwitchToTest()
		{
			if (cbMode.SelectedIndex != 0)
			{
				cbMode.SelectedIndex = 0;
			}
			if (GlobalModule.ResetSwitchToLive)
			{
				Parameters.ResetSwitchToLive = true;
			}
			else
			{
				Parameters.ResetSwitchToLive = false;
			}
		}

		/// <summary>
		/// Acts only when the limit action is 2, the same action that calls SwitchToTest. A global
		/// setting that is off clears the per-system flag first, so the selector goes back to index
		/// 1 only when both the global and the per-system flags are on.
		/// </summary>
		public void SwitchToLive()
		{
			if (Parameters.Action == 2)
			{
				if (GlobalModule.ResetSwitchToLive == false)
				{
					Parameters.ResetSwitchToLive = false;
				}
				if (Parameters.ResetSwitchToLive)
				{
					cbMode.SelectedIndex = 1;
				}
			}
		}

		/// <summary>
		/// Clears both run counters and resets the session counts, profit and loss, stake and
		/// targets. It then shows the next stake and the current profit again. The profit label is
		/// red below zero and forest green at zero or above.
		/// </summary>
		public void ResetCycle()
		{
			Parameters.WinningRun = 0;
			Parameters.LosingRun = 0;
			ResetSessionCounts(true);
			ResetPL(false, false);
			ResetStake();
			DisplayNextStake();
			ResetTargets();
			labCycleProfit.Text = Parameters.CurrentProfit.ToString("F2");
			if (Parameters.CurrentProfit < 0.0)
			{
				labCycleProfit.ForeColor = Color.Red;
				return;
			}
			labCycleProfit.ForeColor = Color.ForestGreen;
		}

		/// <summary>
		/// Settles a race once and returns true only when the settlement reported at least one
		/// settled bet. Processing needs a final result type of 2, a race in Races, an empty settle
		/// time and AllDone still false. The settle time is stamped and AllDone is set, so later
		/// calls for the same race do nothing.
		/// </summary>
		public bool CheckSettledBets(int nRace)
		{
			bool settled = false;
			bool isDutch = false;
			int settledCount = 0;
			double ukExposure = 0.0;
			double ausExposure = 0.0;
			double liveProfit = 0.0;
			double testProfit = 0.0;
			double otherAmount = 0.0;
			bool result;
			if (GetFinalResultType(nRace) == 2)
			{
				int raceIndexByRaceNo = GetRaceIndexByRaceNo(nRace);

				if (raceIndexByRaceNo >= 0)
				{
					if (Races[raceIndexByRaceNo].TimeMarketSettledByTBE == nullDate)
					{
						if (Races[raceIndexByRaceNo].AllDone == false)
						{
							int horseResultsSource = GetHorseResultsSource();

							// A race with Sport 1 is settled only when GetHorseResultsSource
							// returns 1 or more. A race that fails this test, or that has no bets,
							// is still marked AllDone further down, so it is never settled later.
							if (Races[raceIndexByRaceNo].Sport != 1 || horseResultsSource >= 1)
							{
								if (Races[raceIndexByRaceNo].Bets != null)
								{
									if (Races[raceIndexByRaceNo].Bets.Count > 0)
									{
										isDutch = IsDutchBetting(nRace);

										#region Update Race Settled Bets
										// base.Tag must hold a boxed int or the cast throws. The
										// out values give the number of settled bets, the live and
										// test parts of the profit, and the exposure to release
										// for the two regions.
										double profit = this.UpdateRaceSettledBets(Races[raceIndexByRaceNo], nRace, (int)base.Tag, Parameters.BetType, GlobalModule.NetCommission, 
											out settledCount, out liveProfit, out testProfit, out ukExposure, out ausExposure, out otherAmount);
										if (this.Parameters.LogDebug)
										{
											Utils.LogDebug(DebugLog, $"{nRace}: UpdateRaceSettledBets returned a profit of {profit:F2}");
										}
										// Stamped even when settledCount is zero, so a race whose
										// bets were not yet settled is not tried again.
										this.Races[raceIndexByRaceNo].TimeMarketSettledByTBE = System.DateTime.Now;
										if (settledCount != 0)
										{
											settled = true;
											// Half a penny is the dead band. A profit of 0.004
											// counts as neither a win nor a loss and leaves both
											// runs unchanged, but it is still added to the bank
											// and the profit totals below. A win resets the losing
											// runs to zero, a loss resets the winning runs, and
											// either can start skipping when the matching SkipOn
											// value is positive.
											if (profit >= 0.005)
											{
												this.Parameters.WinningRun++;
												this.Parameters.SessionWinningRun++;
												this.Parameters.SessionWinCount++;
												this.Parameters.LinkedWinningRun++;
												this.Parameters.LinkedWinCount++;
												this.Parameters.LosingRun = 0;
												this.Parameters.SessionLosingRun = 0;
												this.Parameters.LinkedLosingRun = 0;
												if (this.Criteria.SkipOnWin > 0)
												{
													this.Parameters.Skipping = true;
													this.Parameters.SkipLimit = this.Criteria.SkipOnWin;
													this.AddToSkipList(nRace);
												}
											}
											else if (profit <= -0.005)
											{
												this.Parameters.WinningRun = 0;
												this.Parameters.SessionWinningRun = 0;
												this.Parameters.LinkedWinningRun = 0;
												this.Parameters.LosingRun++;
												this.Parameters.SessionLosingRun++;
												this.Parameters.LinkedLosingRun++;
												this.Parameters.SessionLossCount++;
												this.Parameters.LinkedLossCount++;
												if (this.Criteria.SkipOnLoss > 0)
												{
													this.Parameters.Skipping = true;
													this.Parameters.SkipLimit = this.Criteria.SkipOnLoss;
													this.AddToSkipList(nRace);
												}
											}
											this.Parameters.CurrentBank += profit;
											if (this.Parameters.UseVirtualBank)
											{
												this.labVirtualBank.Text = this.Parameters.CurrentBank.ToString("F2");
											}
											// The total exposure drops by the sum of the two
											// regional amounts, so it stays equal to the regional
											// figures. For example, releasing 5 UK and 3 AUS
											// lowers CurrentExposure by 8.
											this.Parameters.CurrentExposure -= ukExposure + ausExposure;
											this.Parameters.AUSExposure -= ausExposure;
											this.Parameters.UKExposure -= ukExposure;
											this.Parameters.CurrentProfit += profit;
											this.Parameters.CycleProfit += profit;
											this.Parameters.LinkedCurrentProfit += profit;
											this.Parameters.LinkedCycleProfit += profit;
											this.Parameters.LiveProfit += liveProfit;
											this.Parameters.TestProfit += testProfit;
											this.Parameters.SequenceProfit += profit;
											// The sequence low point is the lowest sequence profit
											// reached, only moves down and is never above zero.
											// Example: at -10, a sequence profit of -15 gives -15,
											// while a sequence profit of -5 leaves it at -10.
											this.Parameters.SequenceLowPoint = Math.Min(this.Parameters.SequenceLowPoint, this.Parameters.SequenceProfit);
											this.Parameters.SequenceLowPoint = Math.Min(0.0, this.Parameters.SequenceLowPoint);
											// These high-water marks only ever rise. HighestProfit
											// sets the floor for the sliding stop loss in
											// CheckCycleLimits.
											if (this.Parameters.CurrentProfit > this.Parameters.HighestProfit)
											{
												this.Parameters.HighestProfit = this.Parameters.CurrentProfit;
											}
											if (this.Parameters.CycleProfit > this.Parameters.CycleHighestProfit)
											{
												this.Parameters.CycleHighestProfit = this.Parameters.CycleProfit;
											}
											this.labSystemPL.Text = this.Parameters.CycleProfit.ToString("F2");
											if (this.Parameters.CycleProfit < 0.0)
											{
												this.labSystemPL.ForeColor = System.Drawing.Color.Red;
											}
											else
											{
												this.labSystemPL.ForeColor = System.Drawing.Color.ForestGreen;
											}
											this.labCycleProfit.Text = this.Parameters.CurrentProfit.ToString("F2");
											if (this.Parameters.CurrentProfit < 0.0)
											{
												this.labCycleProfit.ForeColor = System.Drawing.Color.Red;
											}
											else
											{
												this.labCycleProfit.ForeColor = System.Drawing.Color.ForestGreen;
											}

											// now we can process next stake plan
											switch (Parameters.ActiveStakePlan)
											{
												case "Level":
													Parameters.DisplayStake = Parameters.AdjStake.ToString("F2");
													break;
												case "Fixed %":
													CalculateFixedPctStake(GlobalModule.TodaysBetfairRaces[nRace].Country);
													break;
												case "Fixed Profit":
													Parameters.Stake = 0.0;
													Parameters.AdjStake = 0.0;
													break;
												case "Fixed Liability":
													Parameters.Stake = 0.0;
													Parameters.AdjStake = 0.0;
													break;
												case "% Profit":
													Parameters.Stake = 0.0;
													Parameters.AdjStake = 0.0;
													break;
												case "% Liability":
													Parameters.Stake = 0.0;
													Parameters.AdjStake = 0.0;
													break;
												case "1326":
													Calculate1326Stake();
													break;
												case "HiPro86":
													CalculateHiProStake(profit);
													break;
												case "Kelly":
													Parameters.Stake = 0.0;
													Parameters.AdjStake = 0.0;
													break;
												case "D'alembert":
													CalculateDalembertStake(profit);
													break;
												case "Labouchere":
													CalculateLabouchereStake(profit);
													break;
												case "Lay Formula":
													CalculateLayFormulaStake(profit);
													break;
												case "Ladder":
													CalculateLadderStake(profit);
													break;
												case "Mixed":
													Parameters.Stake = 0.0;
													Parameters.AdjStake = 0.0;
													break;
												case "% Recovery":
													CalculatePctRecoveryStake(profit, settledCount, nRace, isDutch);
													// For "% Recovery", the calculated stake is kept
													// unless BetType is 0 and RecoveryRace is nonzero;
													// in that case the stake is cleared.
													if (Parameters.BetType != 0 || Parameters.RecoveryRace == 0)
													{
														break;
													}
													Parameters.Stake = 0.0;
													Parameters.AdjStake = 0.0;
													break;
												case "Fibonacci":
													CalculateFibonacciStake(profit);
													break;
												case "Ratchet":
													Parameters.Stake = 0.0;
													Parameters.AdjStake = 0.0;
													break;
												case "1-4":
													Calculate14Stake(profit);
													break;
												case "XYZ":
													CalculateXYZStake(profit);
													break;
												case "Bookies Bank":
													CalculateBookiesBankStake(profit);
													break;
												case "LP28":
													CalculateLP28Stake(profit);
													break;
												case "Square Root":
													CalculateSquareRootStake(profit);
													break;
												case "Pro":
													CalculateProStake(profit);
													break;
												case "% Up Down":
													CalculatePctUpDownStake(profit);
													break;
												case "Secure":
													Parameters.Stake = 0.0;
													Parameters.AdjStake = 0.0;
													break;
												case "Banded":
													Parameters.Stake = 0.0;
													Parameters.AdjStake = 0.0;
													break;
												case "Price Divisor":
													CalculatePriceDivisorRecovery(profit);
													break;
												case "Rolling":
													CalculateRollingStake(profit);
													break;
												case "XYZ Threshold":
													CalculateXYZThresholdStake(nRace, profit);
													break;
												case "Lay Target":
													AdjustLayTarget(profit);
													Parameters.Stake = 0.0;
													Parameters.AdjStake = 0.0;
													break;
												case "Single Strike":
													CalculateSingleStrikeStake(profit);
													break;
												case "1 Point":
													CalculateOnePointStake(profit);
													break;
												case "Retirement":
													CalculateRetirementStake(profit);
													break;
												case "Platinum":
													CalculatePlatinumStake(profit, Parameters.Back_Platinum_WinOdds, Races[raceIndexByRaceNo]);
													break;
											}
											DisplayNextStake();
											// A result counts as a win for the limit check only at
											// 0.005 or more, matching the threshold above. When a
											// limit fires under the Platinum plan, its stored odds
											// are cleared and the stake is reset and displayed
											// again.
											if (CheckLimits(false, (profit >= 0.005)))
											{
												if (Parameters.ActiveStakePlan == "Platinum")
												{
													Parameters.Back_Platinum_WinOdds = 0.0;
													Parameters.Back_Platinum_PlaceOdds = 0.0;
													ResetStake();
													DisplayNextStake();
												}
											}
											OutputSessionCounts("CheckSettledBets", nRace);
											DisplaySessionCounts();
										}
										// Runs even when nothing was settled, so the race no
										// longer waits for a result. The system-wide waiting flag
										// and active market are cleared only when this race is the
										// active betting market.
										Races[raceIndexByRaceNo].AwaitingResult = 0;
										Races[raceIndexByRaceNo].AwaitingResultFlag = false;
										if (Parameters.AwaitingResult)
										{
											if (IsCurrentBettingMarket(nRace, Parameters.ActiveBetMarket))
											{
												Parameters.AwaitingResult = false;
												Parameters.ActiveBetMarket = string.Empty;
											}
										}
										#endregion
									}
								}
							}
							Races[raceIndexByRaceNo].AllDone = true;
						}
					}
				}
			}
			result = settled;
			return result;
		}

		/// <summary>
		/// Sport 1 reads the Dutch setting from the Horses criteria and Sport 2 from the Dogs
		/// criteria. Any other sport returns false.
		/// </summary>
		private bool IsDutchBetting(int nRace)
		{
			bool result = false;
			if (GlobalModule.TodaysBetfairRaces[nRace].Sport == 1 && Criteria.Horses.Dutch)
			{
				result = true;
			}
			else if (GlobalModule.TodaysBetfairRaces[nRace].Sport == 2 && Criteria.Dogs.Dutch)
			{
				result = true;
			}
			return result;
		}

		public void ClearRaceTitle()
		{
			labRaceTitle.Text = string.Empty;
		}

		/// <summary>
		/// Brings loaded settings back into range, replacing out-of-range values with defaults. For
		/// example, MaxAge 25 becomes 20, and OneOffSelectInterval 0 becomes 1. Out-of-range values
		/// are replaced by a fixed default, not clamped to the nearest bound: a MaxDeclared below 1
		/// becomes 50, not 1.
		/// </summary>
		public void ConfigUpdate()
		{
			if (Criteria.Horses.LiveOddsType > 2)
			{
				Criteria.Horses.LiveOddsType = 0;
			}
			if (Criteria.Horses.MinDeclared < 1)
			{
				Criteria.Horses.MinDeclared = 1;
			}
			if (Criteria.Horses.MaxDeclared < 1)
			{
				Criteria.Horses.MaxDeclared = 50;
			}
			if (Criteria.Horses.DutchBackMinBook < 0.01)
			{
				Criteria.Horses.DutchBackMinBook = 1.0;
			}
			if (Criteria.Horses.DutchBackMaxBook < 0.01)
			{
				Criteria.Horses.DutchBackMaxBook = 100.0;
			}
			if (Criteria.Horses.DutchLayMinBook < 0.01)
			{
				Criteria.Horses.DutchLayMinBook = 1.0;
			}
			if (Criteria.Horses.DutchLayMaxBook < 0.01)
			{
				Criteria.Horses.DutchLayMaxBook = 200.0;
			}
			if (Criteria.Horses.DutchROI < 0.0)
			{
				Criteria.Horses.DutchROI = 0.0;
			}
			if (Criteria.Horses.DutchMaxROI < 0.0)
			{
				Criteria.Horses.DutchMaxROI = 0.0;
			}
			if (Criteria.Horses.MaxPct < 1)
			{
				Criteria.Horses.MaxPct = 100;
			}
			if (Criteria.Horses.MinBets < 1)
			{
				Criteria.Horses.MinBets = 1;
			}
			if (Criteria.Horses.MaxBets < 1)
			{
				Criteria.Horses.MaxBets = 50;
			}
			if (Criteria.Horses.MinAge < 2)
			{
				Criteria.Horses.MinAge = 2;
			}
			if (Criteria.Horses.MaxAge < 2 || Criteria.Horses.MaxAge > 20)
			{
				Criteria.Horses.MaxAge = 20;
			}
			if (Criteria.Horses.SpecificRank < 1)
			{
				Criteria.Horses.SpecificRank = 1;
			}
			if (Criteria.Horses.OneOffSelectRetry < 0 || Criteria.Horses.OneOffSelectRetry > 99)
			{
				Criteria.Horses.OneOffSelectRetry = 0;
			}
			if (Criteria.Horses.OneOffSelectInterval < 1 || Criteria.Horses.OneOffSelectInterval > 60)
			{
				Criteria.Horses.OneOffSelectInterval = 1;
			}
			if (Criteria.Horses.UKRaceClasses == string.Empty)
			{
				Criteria.Horses.UKRaceClasses = "|ALL|";
			}
			if (Criteria.Dogs.DutchBackMinBook < 0.01)
			{
				Criteria.Dogs.DutchBackMinBook = 1.0;
			}
			if (Criteria.Dogs.DutchBackMaxBook < 0.01)
			{
				Criteria.Dogs.DutchBackMaxBook = 100.0;
			}
			if (Criteria.Dogs.DutchLayMinBook < 0.01)
			{
				Criteria.Dogs.DutchLayMinBook = 1.0;
			}
			if (Criteria.Dogs.DutchLayMaxBook < 0.01)
			{
				Criteria.Dogs.DutchLayMaxBook = 200.0;
			}
			if (Criteria.Dogs.DutchROI < 0.0)
			{
				Criteria.Dogs.DutchROI = 0.0;
			}
			if (Criteria.Dogs.DutchMaxROI < 0.0)
			{
				Criteria.Dogs.DutchMaxROI = 0.0;
			}
			if (Criteria.Dogs.MaxPct < 1)
			{
				Criteria.Dogs.MaxPct = 100;
			}
			if (Criteria.Dogs.MinBets < 1)
			{
				Criteria.Dogs.MinBets = 1;
			}
			if (Criteria.Dogs.MaxBets < 1)
			{
				Criteria.Dogs.MaxBets = 50;
			}
			if (Criteria.Dogs.SpecificRank < 1)
			{
				Criteria.Dogs.SpecificRank = 1;
			}
			if (Criteria.Dogs.OneOffSelectRetry < 0 || Criteria.Dogs.OneOffSelectRetry > 99)
			{
				Criteria.Dogs.OneOffSelectRetry = 0;
			}
			if (Criteria.Dogs.OneOffSelectInterval < 1 || Criteria.Dogs.OneOffSelectInterval > 60)
			{
				Criteria.Dogs.OneOffSelectInterval = 1;
			}
			if (Criteria.Dogs.AUSRaceType == null || Criteria.Dogs.AUSRaceType == string.Empty)
			{
				Criteria.Dogs.AUSRaceType = "|ALL|";
			}
			if (Criteria.SkipOnWin < 0)
			{
				Criteria.SkipOnWin = 0;
			}
			if (Criteria.SkipOnLoss < 0)
			{
				Criteria.SkipOnLoss = 0;
			}
			if (Criteria.MinMeetings < 1)
			{
				Criteria.MinMeetings = 1;
			}
			// update labouchere sequences to | delimited, if needed
			if (Parameters.Back_Labouchere_Sequence != null && Parameters.Back_Labouchere_Sequence.Contains(","))
			{
				Parameters.Back_Labouchere_Sequence = Parameters.Back_Labouchere_Sequence.Replace(",", "|");
				Parameters.Back_Labouchere_CurrentSeq = Parameters.Back_Labouchere_CurrentSeq.Replace(",", "|");
			}
			if (Parameters.Lay_Labouchere_Sequence != null && Parameters.Lay_Labouchere_Sequence.Contains(","))
			{
				Parameters.Lay_Labouchere_Sequence = Parameters.Lay_Labouchere_Sequence.Replace(",", "|");
				Parameters.Lay_Labouchere_CurrentSeq = Parameters.Lay_Labouchere_CurrentSeq.Replace(",", "|");
			}
		}

		/// <summary>
		/// Fills BFOdds with each runner's best lay price, matching RunnerID entries to the
		/// market's selection IDs. BFOdds must have at least as many slots as RunnerID. An ID
		/// missing from the market gives 0.0 for that slot.
		/// </summary>
		private static void CopyBFOdds(int nRace, int[] RunnerID, ref double[] BFOdds)
		{
			double[] layPrices = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			long[] selectionIds = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
			int i = 0;
			while (i < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length)
			{
				selectionIds[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID;
				layPrices[i] = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].Lay1Price;
				i++;
			}
			i = 0;
			while (i < RunnerID.Length)
			{
				int index = Array.IndexOf<long>(selectionIds, (long)RunnerID[i]);
				if (index >= 0)
				{
					BFOdds[i] = layPrices[index];
				}
				else
				{
					BFOdds[i] = 0.0;
				}
				i++;
			}
		}

		/// <summary>
		/// Adds one monitored runner per market runner to Runners without clearing it first, so
		/// calling it twice duplicates the entries. Runners are sorted by saddlecloth only when
		/// horse numbers are both displayed and used for sorting, and the race Country is below 3.
		/// </summary>
		public void CopyRunners(MIVEFEN.Data.MonitoredRaces theRace, MIVEFEN.Data.BetfairRunnerInfo[] BFRunners, List<MIVEFEN.Data.MonitoredRunners> Runners, bool bAutoSelect)
		{
			for (int i = 0; i < BFRunners.Length; i++)
			{
				MIVEFEN.Data.MonitoredRunners monitoredRunners = new MIVEFEN.Data.MonitoredRunners();
				MIVEFEN.Utils.Utils.ClearSingleRunner(monitoredRunners);
				this.CopySingleRunner(theRace, monitoredRunners, BFRunners[i], bAutoSelect);
				Runners.Add(monitoredRunners);
			}
			if (this.Criteria.DisplayHorseNumbers && this.Criteria.SortByHorseNumbers && theRace.Country < 3)
			{
				Runners.Sort((MIVEFEN.Data.MonitoredRunners r1, MIVEFEN.Data.MonitoredRunners r2) => r1.Saddlecloth.CompareTo(r2.Saddlecloth));
			}
		}

		/// <summary>
		/// When numbers are displayed and the saddlecloth is positive, the display name becomes
		/// "number. name", for example "7. Name". Otherwise the market display name is kept.
		/// Forecast odds and rating are looked up by race and selection. Auto-select marks the
		/// runner and adds its ID to the race's selected list only once.
		/// </summary>
		private void CopySingleRunner(MIVEFEN.Data.MonitoredRaces theRace, MIVEFEN.Data.MonitoredRunners theRunner, MIVEFEN.Data.BetfairRunnerInfo BFRunner, bool bAutoSelect)
		{
			theRunner.Name = BFRunner.Name;
			theRunner.DisplayName = BFRunner.DisplayName;
			if (this.Criteria.DisplayHorseNumbers && BFRunner.Saddlecloth > 0)
			{
				theRunner.DisplayName = string.Format("{0}. {1}", BFRunner.Saddlecloth, BFRunner.Name);
			}
			else
			{
				theRunner.DisplayName = BFRunner.DisplayName;
			}
			theRunner.SelectionID = BFRunner.SelectionID;
			theRunner.ShortName = BFRunner.ShortName;
			theRunner.Saddlecloth = BFRunner.Saddlecloth;
			theRunner.BFIndex = BFRunner.OrderIndex;
			theRunner.OfficialRating = this.GetOR(theRace.RaceNo, BFRunner.SelectionID);
			theRunner.TimeRemoved = BFRunner.TimeRemoved;
			theRunner.UnitsByRank = 1.0;
			theRunner.FCOdds = this.GetFCOdds(theRace.RaceNo, BFRunner.SelectionID);
			theRunner.Selected = bAutoSelect;
			if (bAutoSelect && !theRace.SelectedRunners.Contains(theRunner.SelectionID))
			{
				theRace.SelectedRunners.Add(theRunner.SelectionID);
			}
		}

		/// <summary>
		/// Treats null and either of the two sentinel dates as blank.
		/// </summary>
		private bool IsBlank(DateTime? input)
		{
			if (input == null)
			{
				return true;
			}
			if (input.Value == this.nullDate)
			{
				return true;
			}
			return input.Value == this.nullDate2;
		}

		/// <summary>
		/// Reloads forecast odds and forecast index for every runner in every race, then refreshes
		/// the grid. Races with no runner list are skipped.
		/// </summary>
		public void UpdateFCOdds()
		{
			if (Races == null)
			{
				return;
			}
			for (int i = 0; i < Races.Count; i++)
			{
				if (Races[i].Runners != null)
				{
					for (int j = 0; j < Races[i].Runners.Count; j++)
					{
						Races[i].Runners[j].FCOdds = GetFCOdds(Races[i].RaceNo, Races[i].Runners[j].SelectionID);
						Races[i].Runners[j].FCIndex = GetFCIndexValue(Races[i].RaceNo, Races[i].Runners[j].SelectionID);
					}
				}
			}
			grdRunners.RefreshDataSource();
		}

		/// <summary>
		/// Same walk as UpdateFCOdds but for ratings only, and it does not refresh the grid.
		/// </summary>
		public void UpdateOR()
		{
			if (this.Races == null)
			{
				return;
			}
			for (int i = 0; i < this.Races.Count; i++)
			{
				if (this.Races[i].Runners != null)
				{
					for (int j = 0; j < this.Races[i].Runners.Count; j++)
					{
						this.Races[i].Runners[j].OfficialRating = this.GetOR(this.Races[i].RaceNo, this.Races[i].Runners[j].SelectionID);
					}
				}
			}
		}

		/// <summary>
		/// Returns 0 when the selection is not found in the day's race data.
		/// </summary>
		private int GetOR(int nRace, long nSelectionID)
		{
			int result = 0;
			int runnerIndexByID = Utils.GetRunnerIndexByID(nRace, nSelectionID);
			if (runnerIndexByID >= 0)
			{
				result = GlobalModule.TodaysBetfairRaces[nRace].Runners[runnerIndexByID].OfficialRating;
			}
			return result;
		}

		/// <summary>
		/// Selector index 1 reads RPTissue, and every other index reads SLTissue. Returns 0.0 when
		/// the runner is not found.
		/// </summary>
		private double GetFCOdds(int nRace, long nSelectionID)
		{
			double result = 0.0;
			int runnerIndexByID = Utils.GetRunnerIndexByID(nRace, nSelectionID);
			if (runnerIndexByID >= 0)
			{
				if (cbHorseFCOddsSource.SelectedIndex == 1)
				{
					result = (double)GlobalModule.TodaysBetfairRaces[nRace].Runners[runnerIndexByID].RPTissue;
				}
				else if (cbHorseFCOddsSource.SelectedIndex == 2)
				{
					result = (double)GlobalModule.TodaysBetfairRaces[nRace].Runners[runnerIndexByID].SLTissue;
				}
				else
				{
					result = (double)GlobalModule.TodaysBetfairRaces[nRace].Runners[runnerIndexByID].SLTissue;
				}
			}
			return result;
		}

		/// <summary>
		/// Uses the same source choice as GetFCOdds. The default of 99 when the runner is not found
		/// keeps unknown runners apart from real index values.
		/// </summary>
		private int GetFCIndexValue(int nRace, long nSelectionID)
		{
			int result = 99;
			int runnerIndexByID = Utils.GetRunnerIndexByID(nRace, nSelectionID);
			if (runnerIndexByID >= 0)
			{
				if (cbHorseFCOddsSource.SelectedIndex == 1)
				{
					result = GlobalModule.TodaysBetfairRaces[nRace].Runners[runnerIndexByID].RPFCIndex;
				}
				else if (cbHorseFCOddsSource.SelectedIndex == 2)
				{
					result = GlobalModule.TodaysBetfairRaces[nRace].Runners[runnerIndexByID].SLFCIndex;
				}
				else
				{
					result = GlobalModule.TodaysBetfairRaces[nRace].Runners[runnerIndexByID].SLFCIndex;
				}
			}
			return result;
		}
	}
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using System.Xml.Serialization;
using BetfairNGHorses;
using BitFactory.Logging;
using DevExpress.Utils.DirectXPaint;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Scrolling;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.Layout.ViewLayoutEngine;
using DevExpress.XtraGrid.Views.Layout.ViewLayoutEngine.TileViewEngine;
using DevExpress.XtraGrid.Views.Layout.ViewLayoutEngine.TileViewEngine.Loader;
using DevExpress.XtraGrid.Views.Layout.ViewLayoutEngine.TileViewEngine.MyRenderer;
using DevExpress.XtraGrid.Views.Layout.ViewLayoutEngine.TileViewEngine.MyRenderer.BrickProperties;
using DevExpress.XtraGrid.Views.Layout.ViewRenderers;
using DevExpress.XtraGrid.Views.Tile;
using HtmlAgilityPack;
using Ionic.Zip;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TBE.Common;
using MIVEFEN.Data;
using PelmeLin;
using TBEInterfaces;
using TelteDex;

namespace SyveVo;

public partial class BettingSystem : XtraUserControl
{
	private void btnImport_Click(object sender, EventArgs e)
	{
		bool flag = Control.ModifierKeys == Keys.Shift;
		using OpenFileDialog openFileDialog = new OpenFileDialog();
		if (!Directory.Exists(Parameters.SelectionDirectory))
		{
			Parameters.SelectionDirectory = string.Format("{0}\\Selections", Application.StartupPath);
		}
		openFileDialog.InitialDirectory = Parameters.SelectionDirectory;
		if (txtFilePrefix.Text == string.Empty)
		{
			openFileDialog.FileName = $"{Criteria.Title}_{GlobalModule.loadDate:yyyyMMdd}.csv";
		}
		else
		{
			openFileDialog.FileName = $"{txtFilePrefix.Text}_{GlobalModule.loadDate:yyyyMMdd}.csv";
		}
		openFileDialog.Filter = "Betting Selections (*.csv)|*.csv";
		openFileDialog.Title = (flag ? "Load Additional Selections" : "Load selections");
		if (openFileDialog.ShowDialog() == DialogResult.OK)
		{
			Parameters.SelectionDirectory = Path.GetDirectoryName(openFileDialog.FileName);
			LoadSelectionFile(openFileDialog.FileName, false, flag);
			if (Parameters.LogDebug)
			{
				if (flag)
				{
					Utils.LogDebug(DebugLog, $"Loaded additional selection file: {openFileDialog.FileName}");
				}
				else
				{
					Utils.LogDebug(DebugLog, $"Loaded selection file: {openFileDialog.FileName}");
				}
			}
			ColumnView columnView = (ColumnView)grdRaces.FocusedView;
			int num = Convert.ToInt32(columnView.GetRowCellValue(columnView.FocusedRowHandle, columnView.Columns["RaceNo"]));
			if (GlobalModule.TodaysBetfairRaces != null && GlobalModule.TodaysBetfairRaces.Count > 0 && GlobalModule.TodaysBetfairRaces[num].Runners != null)
			{
				int raceIndexByRaceNo = GetRaceIndexByRaceNo(num);
				if (raceIndexByRaceNo >= 0)
				{
					if (chkDisplayHorseNumber.Checked)
					{
						gcRunnerName.FieldName = "DisplayName";
					}
					else
					{
						gcRunnerName.FieldName = "Name";
					}
					grdRunners.DataSource = Races[raceIndexByRaceNo].Runners;
					grdRunners.RefreshDataSource();
				}
			}
		}
	}

	private void btnLoad_Click(object sender, EventArgs e)
	{
		if (MessageBox.Show("Loading new settings will replace the current settings.\n\nDo you want to continue?", GlobalModule.programName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return;
		}
		using OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.InitialDirectory = string.Format("{0}\\Settings", Application.StartupPath);
		openFileDialog.Filter = "Betting Criteria (*.bbc)|*.bbc";
		openFileDialog.Title = "Load Settings";
		if (openFileDialog.ShowDialog() != DialogResult.OK)
		{
			return;
		}
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(ExtendedSettings));
		FileStream fileStream = new FileStream(openFileDialog.FileName, FileMode.Open);
		try
		{
			ExtendedSettings extendedSettings = (ExtendedSettings)xmlSerializer.Deserialize(fileStream);
			DialogResult dialogResult = MessageBox.Show("Your betting criteria will now be updated.\nDo you want to overwrite your current bank and staking parameters with the stored values?\n\nClick Yes to update betting criteria and bank/staking details\nClick No to update betting criteria only\nClick Cancel to cancel the whole operation.", GlobalModule.programName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dialogResult != DialogResult.Cancel)
			{
				bool flag = true;
				if (string.IsNullOrEmpty(extendedSettings.Version) || extendedSettings.Version.CompareTo(GlobalModule.programVersion) < 0)
				{
					flag = ProcessOldSettingsFile(extendedSettings);
				}
				if (flag)
				{
					if (GlobalModule.LogErrors)
					{
						Utils.LogDebug(GlobalModule.DebugLog, $"Loaded new settings ({extendedSettings.ManualBetCriteria.Title}) into tab {(int)base.Tag + 1}");
					}
					InitialiseCriteria((int)base.Tag + 1);
					Criteria = extendedSettings.ManualBetCriteria;
					InitPlugins();
					if (dialogResult == DialogResult.Yes)
					{
						InitialiseParameters((int)base.Tag, false);
						if (GlobalModule.LogErrors)
						{
							Utils.LogDebug(GlobalModule.DebugLog, $"Loaded new staking ({extendedSettings.ManualBetParams.ActiveStakePlan}) into tab {(int)base.Tag + 1}");
						}
						Parameters = extendedSettings.ManualBetParams;
						Parameters.AwaitingResult = false;
						Parameters.ActiveBetMarket = string.Empty;
						Parameters.PlacingBackBets = string.Empty;
						Parameters.PlacingLayBets = string.Empty;
						Parameters.LiveProfit = 0.0;
						Parameters.TestProfit = 0.0;
						ResetPL(false, true);
						ResetSessionCounts(false);
						ResetTargets();
						Parameters.Status = 1;
					}
				}
			}
			ConfigUpdate();
			panRaces.Parent.Parent.Text = Criteria.Title;
			InitialiseLogger(GlobalModule.todaysDate);
			UpdateUI();
			ReloadRaces();
			SetRecoveryStatus();
			if (GlobalModule.MakeRecoveryInactive)
			{
				MessageBox.Show("Recovery staking is not enabled, but the requested system uses a recovery staking plan.\n\nThis system has been set to INACTIVE.\n\nYou will not be able to set it ACTIVE until either recovery staking is enabled, or a non-recovery staking plan is selected.", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		catch
		{
			MessageBox.Show("The configuration file is invalid.\nNo settings have been loaded", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		finally
		{
			fileStream?.Close();
		}
	}

	private bool ProcessOldSettingsFile(ExtendedSettings settings)
	{
		if (string.IsNullOrEmpty(settings.Version) || settings.Version.CompareTo("2.9.5.8J") < 0)
		{
			settings.ManualBetCriteria.Dogs.UKCourses = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1;
			settings.ManualBetCriteria.Dogs.AUSCourses = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1;
		}
		if (string.IsNullOrEmpty(settings.Version) || settings.Version.CompareTo("2.9.2.1E") < 0)
		{
			settings.ManualBetCriteria.Horses.TestResultsSource = 2;
			settings.ManualBetCriteria.Horses.LiveResultsSource = 2;
			settings.ManualBetCriteria.Dogs.TestResultsSource = 2;
			settings.ManualBetCriteria.Dogs.LiveResultsSource = 2;
			MessageBox.Show("This settings file was generated by an old version of SyveVo.\n\nChanges have been made to the options on the Results tab.\n\nPlease review your settings after loading.", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		return true;
	}

	private void btnResetAll_Click(object sender, EventArgs e)
	{
		if (AwaitingRaceResults())
		{
			MessageBox.Show("A result is still awaited.\n\nUnable to reset criteria at this time.", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		else
		{
			if (MessageBox.Show("Resetting will clear all current betting criteria and reset the betting parameters.\n\nDo you want to continue?", GlobalModule.programName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
			{
				return;
			}
			InitialiseCriteria((int)base.Tag + 1);
			InitialiseParameters((int)base.Tag, true);
			HorseOneOffSelectLastLoadTime = nullDate;
			HorseOneOffSelectRetryCount = 0;
			HorseOneOffSelectionComplete = false;
			DogOneOffSelectLastLoadTime = nullDate;
			DogOneOffSelectRetryCount = 0;
			DogOneOffSelectionComplete = false;
			ResetStake();
			ResetSessionCounts(true);
			ResetPL(true, false);
			Parameters.CurrentBank = 0.0;
			ResetTargets();
			SetRecoveryStatus();
			DisplayNextStake();
			panRaces.Parent.Parent.Text = Criteria.Title;
			labSystemPL.Text = Parameters.CycleProfit.ToString("F2");
			labSystemPL.ForeColor = Color.ForestGreen;
			labCycleProfit.Text = Parameters.CurrentProfit.ToString("F2");
			labCycleProfit.ForeColor = Color.ForestGreen;
			UpdateUI();
			ReloadRaces();
			LinkedSystemsEventArgs e2 = new LinkedSystemsEventArgs("");
			OnLinkSystems(e2);
		}
	}

	private void btnResetStake_Click(object sender, EventArgs e)
	{
		using ResetStakeForm resetStakeForm = new ResetStakeForm();
		if (resetStakeForm.ShowDialog() == DialogResult.OK)
		{
			int resetMode = resetStakeForm.ResetMode;
			ResetStake();
			DisplayNextStake();
			if (Parameters.LogDebug)
			{
				Utils.LogDebug(DebugLog, "Reset stake clicked - stake reset to default.");
			}
			if (resetMode > 1)
			{
				ResetSessionCounts(true);
				ResetTargets();
				Parameters.WinningRun = 0;
				Parameters.LosingRun = 0;
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, "Reset stake clicked - session data cleared.");
				}
			}
			if (resetMode > 2)
			{
				ResetPL(true, false);
				labSystemPL.Text = Parameters.CycleProfit.ToString("F2");
				labSystemPL.ForeColor = Color.ForestGreen;
				labCycleProfit.Text = Parameters.CurrentProfit.ToString("F2");
				labCycleProfit.ForeColor = Color.ForestGreen;
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, "Reset stake clicked - profit/loss data cleared.");
				}
			}
		}
		DisplaySessionCounts();
		DisplayLinkedCounts();
	}

	public void DisplayLinkedCounts()
	{
		labLinkedBetCount.Text = Parameters.LinkedBetCount.ToString("0");
		labLinkedRaceCount.Text = Parameters.LinkedRaceCount.ToString("0");
		labLinkedWinCount.Text = Parameters.LinkedWinCount.ToString("0");
		labLinkedLossCount.Text = Parameters.LinkedLossCount.ToString("0");
		labLinkedWinningRun.Text = Parameters.LinkedWinningRun.ToString("0");
		labLinkedLosingRun.Text = Parameters.LinkedLosingRun.ToString("0");
	}

	public void DisplaySessionCounts()
	{
		labSessionCounts.Text = $"R:{Parameters.SessionRaceCount} RR:{GetRemainingRaces()} B:{Parameters.SessionBetCount} W:{Parameters.SessionWinCount} L:{Parameters.SessionLossCount} WR:{Parameters.SessionWinningRun} LR:{Parameters.SessionLosingRun} | RC:{Parameters.RecoveryAttempt} RR:{Parameters.RecoveryRace} RA:{Parameters.RecoveryAmount:F2} | HP:{Parameters.HighestProfit:F2} CP:{Parameters.CurrentProfit:F2} CE:{Parameters.CurrentExposure:F2} | SHP:{Parameters.CycleHighestProfit:F2} SP:{Parameters.CycleProfit:F2} | CB:{(Parameters.UseVirtualBank ? Parameters.CurrentBank : GlobalModule.balance):F2} AB:{(Parameters.UseVirtualBank ? Parameters.CurrentBank - Parameters.CurrentExposure : GlobalModule.balance - Parameters.CurrentExposure):F2}";
		labSessionBetCount.Text = Parameters.SessionBetCount.ToString("0");
		labSessionRaceCount.Text = Parameters.SessionRaceCount.ToString("0");
		labSessionWinCount.Text = Parameters.SessionWinCount.ToString("0");
		labSessionLossCount.Text = Parameters.SessionLossCount.ToString("0");
		labSessionWinningRun.Text = Parameters.SessionWinningRun.ToString("0");
		labSessionLosingRun.Text = Parameters.SessionLosingRun.ToString("0");
	}

	private void OutputSessionCounts(string routine, int nRace)
	{
		string message = $"{nRace} : {routine} - R:{Parameters.SessionRaceCount} RR:{GetRemainingRaces()} B:{Parameters.SessionBetCount} W:{Parameters.SessionWinCount} L:{Parameters.SessionLossCount} WR:{Parameters.SessionWinningRun} LR:{Parameters.SessionLosingRun} | RC:{Parameters.RecoveryAttempt} RR:{Parameters.RecoveryRace} RA:{Parameters.RecoveryAmount:F2} | HP:{Parameters.HighestProfit:F2} CP:{Parameters.CurrentProfit:F2} CE:{Parameters.CurrentExposure:F2} | SHP:{Parameters.CycleHighestProfit:F2} SCP:{Parameters.CycleProfit:F2} | CB:{(Parameters.UseVirtualBank ? Parameters.CurrentBank : GlobalModule.balance):F2} AB:{(Parameters.UseVirtualBank ? Parameters.CurrentBank - Parameters.CurrentExposure : GlobalModule.balance - Parameters.CurrentExposure):F2}";
		if (Parameters.LogDebug)
		{
			Utils.LogDebug(DebugLog, message);
		}
	}

	private void btnSave_Click(object sender, EventArgs e)
	{
		SaveSettingsEventArgs e2 = new SaveSettingsEventArgs("");
		OnSaveSettings(e2);
		using SaveFileDialog saveFileDialog = new SaveFileDialog();
		saveFileDialog.InitialDirectory = string.Format("{0}\\Settings", Application.StartupPath);
		saveFileDialog.Filter = "Betting Criteria (*.bbc)|*.bbc";
		saveFileDialog.FileName = $"{Criteria.Title}.bbc";
		if (saveFileDialog.ShowDialog() == DialogResult.OK)
		{
			SaveSettingsFile(saveFileDialog.FileName);
		}
	}

	private void SaveSettingsFile(string filename)
	{
		ExtendedSettings extendedSettings = new ExtendedSettings();
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(ExtendedSettings));
		using TextWriter textWriter = new StreamWriter(filename, append: false);
		extendedSettings.Version = GlobalModule.programVersion;
		extendedSettings.ManualBetCriteria = Criteria;
		extendedSettings.ManualBetParams = Parameters;
		xmlSerializer.Serialize(textWriter, extendedSettings);
		textWriter.Close();
	}

	private void btnViewLog_Click(object sender, EventArgs e)
	{
		using ViewLogForm viewLogForm = new ViewLogForm((int)base.Tag, Criteria.Title, Parameters);
		viewLogForm.ShowDialog();
		Parameters.ViewMode = viewLogForm.viewMode;
		Parameters.ViewFromDate = viewLogForm.fromDate;
		Parameters.ViewBetFilter = viewLogForm.betFilter;
		Parameters.MarkDutchBets = viewLogForm.markDutchBets;
		Parameters.IgnoreZeroProfit = viewLogForm.ignoreZeroProfit;
	}

	public void UpdateRaceStatus()
	{
		if (Races == null || GlobalModule.TodaysBetfairRaces == null || GlobalModule.TodaysBetfairRaces.Count <= 0)
		{
			return;
		}
		for (int i = 0; i < Races.Count; i++)
		{
			Races[i].MarketStatus = GlobalModule.TodaysBetfairRaces[Races[i].RaceNo].MarketStatus;
			Races[i].MarketStatusCode = GetMarketStatusCode(GlobalModule.TodaysBetfairRaces[Races[i].RaceNo].MarketStatus);
			Races[i].RaceStatus = string.Empty;
			if (Races[i].MarketStatus == TBEMarketStatus.CLOSED)
			{
				Races[i].InPlayDelay = 0;
				Races[i].Monitoring = false;
				Races[i].AwaitingResult = 0;
				Races[i].AwaitingResultFlag = false;
				Utils.LogDebug(DebugLog, $"{i}: Race.AwaitingResult set to 0 in UpdateRaceStatus");
				if (!(Parameters.ActiveBetMarket == Races[i].MarketID))
				{
					continue;
				}
				if (Parameters.PlacingBackBets == Races[i].MarketID)
				{
					Parameters.PlacingBackBets = string.Empty;
				}
				if (Parameters.PlacingLayBets == Races[i].MarketID)
				{
					Parameters.PlacingLayBets = string.Empty;
				}
				if (Parameters.AwaitingResult)
				{
					Parameters.AwaitingResult = false;
					Parameters.ActiveBetMarket = string.Empty;
				}
				continue;
			}
			Races[i].InPlayDelay = GlobalModule.TodaysBetfairRaces[Races[i].RaceNo].InPlayDelay;
			Races[i].Monitoring = GlobalModule.TodaysBetfairRaces[Races[i].RaceNo].Monitoring;
			if (Races[i].MarketStatus == TBEMarketStatus.INPLAY && Races[i].HasBeenInPlay)
			{
				if (Parameters.PlacingBackBets == Races[i].MarketID)
				{
					Parameters.PlacingBackBets = string.Empty;
				}
				if (Parameters.PlacingLayBets == Races[i].MarketID)
				{
					Parameters.PlacingLayBets = string.Empty;
				}
			}
		}
	}

	private void UpdateSnapshotTabs(bool status)
	{
		gcHorseSystemBets.Enabled = status;
		chkHorseSteamerNegate.Enabled = !status;
		gcDogSystemBets.Enabled = status;
		chkDogSteamerNegate.Enabled = !status;
	}

	private void cbBetType_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (InitialiseComplete && Parameters.RecoveryRace != 0)
		{
			if (MessageBox.Show("You are currently in recovery mode.\nChanging the bet type will exit\nrecovery mode and reset the stake.\n\nDo you want to continue?", GlobalModule.programName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
			{
				cbBetType.SelectedIndex = Parameters.BetType;
				return;
			}
			Parameters.BetType = cbBetType.SelectedIndex;
			switch (cbBetType.SelectedIndex)
			{
			case 0:
				cbBetType.BackColor = Color.LightBlue;
				UpdateSnapshotTabs(false);
				UpdateMaxBSPLiability(bEnabled: false);
				UpdateDutchStakeLiabPrompt(isLiability: false);
				btnViewLog.Focus();
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, "Bet type changed to BACK");
				}
				break;
			case 1:
				cbBetType.BackColor = Color.Pink;
				UpdateSnapshotTabs(false);
				UpdateMaxBSPLiability(bEnabled: true);
				UpdateDutchStakeLiabPrompt(isLiability: true);
				btnViewLog.Focus();
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, "Bet type changed to LAY");
				}
				break;
			case 2:
				cbBetType.BackColor = Color.Gold;
				UpdateSnapshotTabs(true);
				UpdateMaxBSPLiability(bEnabled: true);
				UpdateDutchStakeLiabPrompt(isLiability: false);
				btnViewLog.Focus();
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, "Bet type changed to SYSTEM");
				}
				break;
			}
			cbStakePlan.Properties.Items.Clear();
			LoadStakingPlans();
			if (InitialiseComplete)
			{
				cbStakePlan.SelectedIndex = 0;
				Parameters.ActiveStakePlan = "Level";
				ResetStake();
			}
			DisplayNextStake();
		}
		else
		{
			Parameters.BetType = cbBetType.SelectedIndex;
			switch (cbBetType.SelectedIndex)
			{
			case 0:
				cbBetType.BackColor = Color.LightBlue;
				UpdateSnapshotTabs(false);
				UpdateMaxBSPLiability(bEnabled: false);
				UpdateDutchStakeLiabPrompt(isLiability: false);
				btnViewLog.Focus();
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, "Bet type changed to BACK");
				}
				break;
			case 1:
				cbBetType.BackColor = Color.Pink;
				UpdateSnapshotTabs(false);
				UpdateMaxBSPLiability(bEnabled: true);
				UpdateDutchStakeLiabPrompt(isLiability: true);
				btnViewLog.Focus();
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, "Bet type changed to LAY");
				}
				break;
			case 2:
				cbBetType.BackColor = Color.Gold;
				UpdateSnapshotTabs(true);
				UpdateMaxBSPLiability(bEnabled: true);
				UpdateDutchStakeLiabPrompt(isLiability: false);
				btnViewLog.Focus();
				if (Parameters.LogDebug)
				{
					Utils.LogDebug(DebugLog, "Bet type changed to SYSTEM");
				}
				break;
			}
			LoadStakingPlans();
			if (InitialiseComplete)
			{
				cbStakePlan.SelectedIndex = 0;
				Parameters.ActiveStakePlan = "Level";
				ResetStake();
			}
			DisplayNextStake();
		}
	}

	private void UpdateDutchStakeLiabPrompt(bool isLiability)
	{
		rgHorseDutchType.Properties.Items[1].Description = (isLiability ? "Liability" : "Profit");
		rgDogDutchType.Properties.Items[1].Description = (isLiability ? "Liability" : "Profit");
	}

	private void UpdateMaxBSPLiability(bool bEnabled)
	{
		txtHorseBSPMaxLiability.Enabled = bEnabled;
		txtDogBSPMaxLiability.Enabled = bEnabled;
	}

	private void cbDogDistToFavUnits_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (cbDogDistToFavUnits.SelectedIndex == 0)
		{
			double num = Convert.ToDouble(txtDogMinDistToFav.Text);
			txtDogMinDistToFav.Text = num.ToString("F2");
			return;
		}
		double num2 = Convert.ToDouble(txtDogMinDistToFav.Text);
		int num3 = Convert.ToInt32(num2);
		txtDogMinDistToFav.Text = num3.ToString("0");
	}

	private void cbDogDistToNextUnits_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (cbDogDistToNextUnits.SelectedIndex == 0)
		{
			double num = Convert.ToDouble(txtDogMinDistToNext.Text);
			txtDogMinDistToNext.Text = num.ToString("F2");
			return;
		}
		double num2 = Convert.ToDouble(txtDogMinDistToNext.Text);
		int num3 = Convert.ToInt32(num2);
		txtDogMinDistToNext.Text = num3.ToString("0");
	}

	private void cbDogDistToPrevUnits_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (cbDogDistToPrevUnits.SelectedIndex == 0)
		{
			double num = Convert.ToDouble(txtDogMinDistToPrev.Text);
			txtDogMinDistToPrev.Text = num.ToString("F2");
			return;
		}
		double num2 = Convert.ToDouble(txtDogMinDistToPrev.Text);
		int num3 = Convert.ToInt32(num2);
		txtDogMinDistToPrev.Text = num3.ToString("0");
	}

	private void cbHorseDistToFavUnits_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (cbHorseDistToFavUnits.SelectedIndex == 0)
		{
			double num = Convert.ToDouble(txtHorseMinDistToFav.Text);
			txtHorseMinDistToFav.Text = num.ToString("F2");
			return;
		}
		double num2 = Convert.ToDouble(txtHorseMinDistToFav.Text);
		int num3 = Convert.ToInt32(num2);
		txtHorseMinDistToFav.Text = num3.ToString("0");
	}

	private void cbHorseDistToNextUnits_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (cbHorseDistToNextUnits.SelectedIndex == 0)
		{
			double num = Convert.ToDouble(txtHorseMinDistToNext.Text);
			txtHorseMinDistToNext.Text = num.ToString("F2");
			return;
		}
		double num2 = Convert.ToDouble(txtHorseMinDistToNext.Text);
		int num3 = Convert.ToInt32(num2);
		txtHorseMinDistToNext.Text = num3.ToString("0");
	}

	private void cbHorseDistToPrevUnits_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (cbHorseDistToPrevUnits.SelectedIndex == 0)
		{
			double num = Convert.ToDouble(txtHorseMinDistToPrev.Text);
			txtHorseMinDistToPrev.Text = num.ToString("F2");
			return;
		}
		double num2 = Convert.ToDouble(txtHorseMinDistToPrev.Text);
		int num3 = Convert.ToInt32(num2);
		txtHorseMinDistToPrev.Text = num3.ToString("0");
	}

	private void cbHorseDistToSpecificUnits_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (cbHorseDistToSpecificUnits.SelectedIndex == 0)
		{
			double num = Convert.ToDouble(txtHorseMinDistToSpecific.Text);
			txtHorseMinDistToSpecific.Text = num.ToString("F2");
			return;
		}
		double num2 = Convert.ToDouble(txtHorseMinDistToSpecific.Text);
		int num3 = Convert.ToInt32(num2);
		txtHorseMinDistToSpecific.Text = num3.ToString("0");
	}

	private void cbMode_SelectedIndexChanged(object sender, EventArgs e)
	{
		ChangeMode();
		if (cbMode.SelectedIndex == 0)
		{
			if (chkHorses.Checked && cbHorseUseOdds.SelectedIndex == 0)
			{
				MessageBox.Show("Horse SP betting is not allowed in test mode.\nBest odds will be used instead.", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				cbHorseUseOdds.SelectedIndex = 1;
			}
			if (chkDogs.Checked && cbDogUseOdds.SelectedIndex == 0)
			{
				MessageBox.Show("Dog SP betting is not allowed in test mode.\nBest odds will be used instead.", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				cbDogUseOdds.SelectedIndex = 1;
			}
		}
		UpdateUnreachableResult();
		btnViewLog.Focus();
	}
}

/*
 * Adds the menu, tray-icon and tab handlers plus the form's timer ticks, which keep prices,
 * snapshots, request counters, session keep-alive, clock sync and live-shows data up to date. Most
 * of the work reads and writes shared static state on GlobalModule, so the order in which a
 * handler updates those fields and then refreshes the UI matters. Timer ticks return early once
 * Closing is set. Background work goes through BackgroundWorker components, each started only when
 * it is not already busy. Snapshot and sweep requests are queued as pipe-separated strings of
 * exchange ID, market ID, tab, type and adjustment.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Diagnostics;
using System.Configuration;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System.CodeDom;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using HtmlAgilityPack;
using System.Security.Cryptography;
using BitFactory.Logging;

using TelteDex;

namespace SyveVo
{
	#region General handlers

	public partial class MainForm : XtraForm
	{
		private void miBetfairCharges_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// A configured URL overrides the built-in address; the null-coalescing fallback
			// applies only when the key is absent.
			Utils.ShowWebPage(ConfigurationManager.AppSettings["BetfairChargesURL"] ?? "https://content.betfair.com/aboutus/content.asp?product=exchange&sWhichKey=Betfair%20Charges");
		}

		private void miBetfairStatus_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Utils.ShowWebPage(ConfigurationManager.AppSettings["BetfairStatusURL"] ?? "https://status.developer.betfair.com/");
		}

		private void miExit_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.Close();
		}

		private void miGambleAware_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Utils.ShowWebPage(ConfigurationManager.AppSettings["GambleAwareURL"] ?? "https://www.gambleaware.co.uk");
		}

		private void miSettings_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The dialog is modal, so every line after ShowDialog sees the values the user just
			// saved into GlobalModule.
			Settings sf = new Settings();
			sf.ShowDialog();
			sf.Dispose();

			// Reload sounds on sound player
			LoadSoundFiles();

			GlobalModule.TheAPI.SetCommsTimeout(GlobalModule.BFTimeout);
			// GetMessagesToLog has to run before SetLoggingTypes, because SetLoggingTypes reads
			// the MessagesToLog value that GetMessagesToLog fills.
			GetMessagesToLog();
			GlobalModule.TheAPI.SetLoggingTypes(GlobalModule.MessagesToLog);
			CreateFileFor2FA(GlobalModule.Enable2FA);
			UpdateRaceStartTimes();
			UpdateDiagnostics();
			LoadStakingPlans();
			SetRecoveryStatus();

			// A single ShowBalance flag shows or hides the whole account panel: balance, exposure,
			// discount and points, each with its prompt label.
			labUserName.Visible = GlobalModule.ShowBalance;
			labBalancePrompt.Visible = GlobalModule.ShowBalance;
			labUKBalance.Visible = GlobalModule.ShowBalance;
			labExposurePrompt.Visible = GlobalModule.ShowBalance;
			labUKExposure.Visible = GlobalModule.ShowBalance;
			labDiscountPrompt.Visible = GlobalModule.ShowBalance;
			labUKDiscount.Visible = GlobalModule.ShowBalance;
			labPointsPrompt.Visible = GlobalModule.ShowBalance;
			labBFPoints.Visible = GlobalModule.ShowBalance;
			
			gcUKTime.Visible = GlobalModule.DisplayUKTime;
			gcLocalTime.Visible = GlobalModule.DisplayLocalTime;
			gcTestProfit.Visible = GlobalModule.SeparatePL;
			// With separate P&L the main profit column and label hold live profit only, and test
			// profit gets its own column and label. Otherwise the combined total is shown instead.
			if (GlobalModule.SeparatePL)
			{
				gcProfit.Text = "Live Profit";
				labOverallProfit.Text = GlobalModule.totalLiveProfit.ToString("F2");
				labTestProfit.Text = GlobalModule.totalTestProfit.ToString("F2");
			}
			else
			{
				gcProfit.Text = "Profit";
				labOverallProfit.Text = GlobalModule.totalProfit.ToString("F2");
			}

			SetGridPLDisplay(GlobalModule.MarketPL);
			UpdateDisplayLimitCounts(GlobalModule.ShowLimitCounts);
			UpdateOverrides(GlobalModule.EnableOverrides, GlobalModule.EnableAdvOverrides);
			Utils.LogDebug(GlobalModule.DebugLog, "Settings amended by user?");

			// Saving comes last, so settings are persisted only after they have been applied to
			// the API and the UI.
			SaveSettings();
		}

		private void miViewManual_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Process help = new Process();

			// Shell execute lets the OS open the manual file with whatever program is associated
			// with its type, instead of running it as an executable.
			help.StartInfo.UseShellExecute = true;
			help.StartInfo.FileName = GlobalModule.manualFileName;
			try
			{
				help.Start(); 
			}
			catch (Exception )
			{ 
				// If the launch fails, the user is told to use the desktop shortcut instead. The
				// finally block still releases the Process object on this return path.
				MessageBox.Show("Unable to display the manual.\n\nPlease use the shortcut on your desktop instead", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			finally
			{
				help.Close(); 
				help = null; 
			}
		}

		private void niBetEngine_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Restores the form from the tray icon to the window state stored in GlobalModule,
			// rather than always to Normal.
			this.Show();
			this.WindowState = GlobalModule.windowState;
		}

		private void slRequests_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Utils.ShowWebPage(ConfigurationManager.AppSettings["BetfairChargesURL"] ?? "https://content.betfair.com/aboutus/content.asp?product=exchange&sWhichKey=Betfair%20Charges");
		}

		private void tcSystems_DoubleClick(object sender, EventArgs e)
		{
			int nTab;

			// Each tab page's Tag holds its index into bettingSystems. This index links the
			// visible tab to its system.
			nTab = Convert.ToInt32(tcSystems.SelectedTabPage.Tag);
			// GlobalModule.ActiveTab acts as a shared slot: it passes the current title into the
			// modal RenameTab dialog and holds the new title once the dialog closes.
			GlobalModule.ActiveTab = GlobalModule.bettingSystems[nTab].Criteria.Title;

			RenameTab RnTab = new RenameTab();
			RnTab.ShowDialog();
			RnTab.Dispose();

			tcSystems.SelectedTabPage.Text = GlobalModule.ActiveTab;
			// After the rename, the limits and bets are linked again so they match the renamed
			// tab.
			GlobalModule.bettingSystems[nTab].UpdateTabName(GlobalModule.ActiveTab, GlobalModule.todaysDate);

			LinkLimits();
			LinkBets();
		}

		private int GetRaceIndexFromMarketID(string marketID)
		{
			// Linear search that stops at the first race whose MarketID matches and returns its
			// index. It returns -1 if no race matches or the list is empty.
			int nRes = -1;
			for (int i=0; nRes == -1 && i<GlobalModule.TodaysBetfairRaces.Count; i++)
			{
				if (GlobalModule.TodaysBetfairRaces[i].MarketID == marketID)
				{
					nRes = i;
				}
			}
			return nRes;
		}
		#endregion General handlers

		#region Timers

		private void timGetPrices_Tick(object sender, EventArgs e)
		{
			if (Closing)
				return;
			// A queued single-market load is started before prices are fetched, so at most one
			// pending market begins loading per tick.
			RetrieveSingleMarket();
			GetPrices();

			// Flag restriction issue?
			if (GlobalModule.DelayedDataDetected)
			{
				// This banner is driven only by DelayedDataDetected, and the status-bar item
				// follows the same flag on every tick.
				labMsgToUser.Text = " ACCOUNT RESTRICTIONS DETECTED - STOP THEBETENGINE AND CONTACT BETFAIR SUPPORT ";
				labMsgToUser.Visible = true;
				slRestricted.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			}
			else
			{
				slRestricted.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			}
		}

		private void RetrieveSingleMarket()
		{
			// Does nothing when there is no queue, the queue is empty, or the loader is still
			// busy, since RunWorkerAsync throws if the worker is already running.
			if (GlobalModule.RetrieveSingleMarkets == null || GlobalModule.RetrieveSingleMarkets.Count == 0)
				return;

			if (bwSingleMarketLoader.IsBusy)
				return;

			try
			{
				int marketIndex;

				// The queue is non-generic and shared with other threads, so the dequeue runs
				// under its SyncRoot. The item is cast to the race index that is passed to the
				// worker.
				lock (GlobalModule.RetrieveSingleMarkets.SyncRoot)
				{
					marketIndex = (int)GlobalModule.RetrieveSingleMarkets.Dequeue();
				}

				bwSingleMarketLoader.RunWorkerAsync(marketIndex);
			}
			catch { };
		}


		private void timGetPricesInPlay_Tick(object sender, EventArgs e)
		{
			if (Closing)
				return;
			GetPricesInPlay();
		}

		private void timSnapshot_Tick(object sender, EventArgs e)
		{
			if (Closing)
				return;
			GetSnapshots();
		}

		private void GetSnapshots()
		{
			// nullDate (1900-01-01) stands for "no time set" across this form, so comparisons
			// against it mean "never".
			int sType = 0;
			int retrieveBefore = 0;
			// The adjustment defaults to 1 and is written into the queued request with two
			// decimals, so 1 becomes "1.00".
			double adjustTime = 1;
			DateTime fixedTime = nullDate;
			DateTime now = System.DateTime.Now.ToUniversalTime();

			if (GlobalModule.bettingSystems == null)
				return;

			for (int nTab = 0; nTab < GlobalModule.bettingSystems.Length; nTab++)
			{

                bool isSnapshotEnabled = GlobalModule.bettingSystems[nTab].IsSnapshotEnabled();

				// Only tabs whose Status is 0, that have a race list and that have snapshots
				// enabled are scanned.
				if (GlobalModule.bettingSystems[nTab].Parameters.Status == 0 && GlobalModule.bettingSystems[nTab].Races != null)
				{
					if (isSnapshotEnabled)
					{
						for (int nRace = 0; nRace < GlobalModule.bettingSystems[nTab].Races.Count; nRace++)
						{
							// Resetting to -1 for each race means a sport other than 1 or 2, or a
							// sport whose steamer and drifter checks are both off, skips the race.
							retrieveBefore = -1;
							TimeSpan timeToOff = GlobalModule.bettingSystems[nTab].Races[nRace].UTCStartTime.Subtract(now);
							switch (GlobalModule.bettingSystems[nTab].Races[nRace].Sport)
							{
								// Sport 1 takes its snapshot settings from the Horses criteria and
								// sport 2 from the Dogs criteria. GetFixedTime is given a default
								// time string for each.
								case 1:
									if (GlobalModule.bettingSystems[nTab].Criteria.Horses.SteamerEnabled || GlobalModule.bettingSystems[nTab].Criteria.Horses.DrifterEnabled)
									{
										sType = GlobalModule.bettingSystems[nTab].Criteria.Horses.Snapshot1Type;
										GlobalModule.bettingSystems[nTab].GetFixedTime(GlobalModule.bettingSystems[nTab].Criteria.Horses.Snapshot1FixedTime, "11:00", out fixedTime, true);
										retrieveBefore = GlobalModule.bettingSystems[nTab].Criteria.Horses.Snapshot1Time;
										adjustTime = GlobalModule.bettingSystems[nTab].Criteria.Horses.Snapshot1Adj;
										double adjustTime2 = GlobalModule.bettingSystems[nTab].Criteria.Horses.Snapshot2Adj;
									}
									break;
								case 2:
									if (GlobalModule.bettingSystems[nTab].Criteria.Dogs.SteamerEnabled || GlobalModule.bettingSystems[nTab].Criteria.Dogs.DrifterEnabled)
									{
										sType = GlobalModule.bettingSystems[nTab].Criteria.Dogs.Snapshot1Type;
										GlobalModule.bettingSystems[nTab].GetFixedTime(GlobalModule.bettingSystems[nTab].Criteria.Dogs.Snapshot1FixedTime, "10:00", out fixedTime, true);
										retrieveBefore = GlobalModule.bettingSystems[nTab].Criteria.Dogs.Snapshot1Time;
										adjustTime = GlobalModule.bettingSystems[nTab].Criteria.Dogs.Snapshot1Adj;
										double adjustTime2 = GlobalModule.bettingSystems[nTab].Criteria.Dogs.Snapshot2Adj;
									}
									break;
							}
							if (retrieveBefore >= 0)
							{
								// Snapshot type 1 fires once the fixed clock time has passed. Any
								// other type fires within a window of retrieveBefore seconds
								// before the off.
								if (sType == 1)
								{
									// Get the snapshot at a fixed time
									TimeSpan ts = fixedTime.Subtract(now);
									if (ts.TotalSeconds <= 0 && GlobalModule.bettingSystems[nTab].Races[nRace].SnapshotStatus < 3)
									{
										// SnapshotStatus is set to 3 before queueing, and the
										// check above requires it to be below 3, so each race is
										// queued at most once.
										GlobalModule.bettingSystems[nTab].Races[nRace].SnapshotStatus = 3;
										QueueMarket(string.Format("{0}|{1}|{2}|{3}|{4:F2}", 
                                            GlobalModule.bettingSystems[nTab].Races[nRace].ExchangeID, 
                                            GlobalModule.bettingSystems[nTab].Races[nRace].MarketID,
                                            nTab, 
                                            1,
                                            adjustTime));
									}
								}
								else
								{
									// Get the snapshot at a specified time before off
									if (timeToOff.TotalSeconds > retrieveBefore)
										break;
									// Example: with retrieveBefore 300, a race due in 250 seconds
									// is queued. A race that has already started, with a negative
									// time to off, is not queued.
									if (timeToOff.TotalSeconds >= 0 && timeToOff.TotalSeconds < retrieveBefore && GlobalModule.bettingSystems[nTab].Races[nRace].SnapshotStatus < 3)
									{
										GlobalModule.bettingSystems[nTab].Races[nRace].SnapshotStatus = 3;
										QueueMarket(string.Format("{0}|{1}|{2}|{3}|{4:F2}", 
                                            GlobalModule.bettingSystems[nTab].Races[nRace].ExchangeID, 
                                            GlobalModule.bettingSystems[nTab].Races[nRace].MarketID,
                                            nTab, 
                                            1,
                                            adjustTime));
									}
								}
							}
						}
					}
				}
			}
		}

		private void timLiveOddsReset_Tick(object sender, EventArgs e)
		{
			if (Closing)
				return;
			// One-shot timer: it clears the odds hiatus flag and turns itself off until something
			// enables it again.
			GlobalModule.SLOddsHiatus = false;
			this.timLiveOddsReset.Enabled = false;
		}

		private void timLoadMarkets_Tick(object sender, EventArgs e)
		{
			if (Closing)
				return;
			// The timer is disabled before the worker starts, so a later tick cannot call
			// RunWorkerAsync while the loader is still running.
			this.timLoadMarkets.Enabled = false;
			this.bwRunnerLoader.RunWorkerAsync();
		}

		#endregion Timers

		#region Maintenance

		private void timOnePerMin_Tick(object sender, EventArgs e)
		{
			if (Closing)
				return;

			Utils.FlushGlobalLog();

			if (GlobalModule.GetAusResults && !bwAusResults.IsBusy)
			{
				bwAusResults.RunWorkerAsync();
			}

			CheckNoSession();

			lock (GlobalModule.RequestCounters)
			{
				// Elapsed time is measured from GlobalModule.today. The average uses integer
				// division: for example, 1500 requests over 90 minutes gives 16.
				TimeSpan t = System.DateTime.Now.Subtract(GlobalModule.today);
				int ticks = (int)t.TotalMinutes;
				if (ticks > 0)
				{
					GlobalModule.RequestCounters.avgRequestsPerMinute = GlobalModule.RequestCounters.totalRequests / ticks;
				}
				else
				{
					GlobalModule.RequestCounters.avgRequestsPerMinute = 0;
				}
				// The per-minute counter is reset on every tick, so it counts only the requests
				// made since the last one-minute tick.
				GlobalModule.RequestCounters.requestsPerMinute = 0;

				int curHours = (int) t.TotalHours;
				// When the whole-hour count of elapsed time changes, the previous hour's total is
				// compared with the maximum. Only a new maximum above 10000 raises the charges
				// warning, and then the hourly counter starts again.
				if (curHours != GlobalModule.RequestCounters.totalHours)
				{
					if (GlobalModule.RequestCounters.requestsPerHour > GlobalModule.RequestCounters.maxRequestsPerHour)
					{
						GlobalModule.RequestCounters.maxRequestsPerHour = GlobalModule.RequestCounters.requestsPerHour;
						if (GlobalModule.RequestCounters.maxRequestsPerHour > 10000)
						{
							DisplayError("Maximum requests per hour exceeded! Betfair charges may apply!!", 10);
						}
					}
					GlobalModule.RequestCounters.requestsPerHour = 0;
					GlobalModule.RequestCounters.totalHours = curHours;
				}

				// CheckAllRaces runs while the request-counter lock is still held.
				CheckAllRaces();
			}

			// Keep alive every 15 minutes
			if (GlobalModule.LastKeepAliveAttempt != nullDate)
			{
				TimeSpan t = System.DateTime.Now.Subtract(GlobalModule.LastKeepAliveAttempt);
				if (t.TotalMinutes >= 15)
				{
					GlobalModule.TheAPI.KeepAlive();
				}
			}
			else
			{
				GlobalModule.TheAPI.KeepAlive();
			}

			// Check for update to clock drift every hour
			if (GlobalModule.SyncClocks)
			{
				// The attempt time is stamped before SyncClock runs, giving an hourly cadence. The
				// first sync runs at once and does not stamp the time here.
				if (GlobalModule.ClockLastSyncAttempt != nullDate)
				{
					TimeSpan t = System.DateTime.Now.Subtract(GlobalModule.ClockLastSyncAttempt);
					if (t.TotalMinutes >= 60)
					{
						GlobalModule.ClockLastSyncAttempt = System.DateTime.Now;
						SyncClock();
					}
				}
				else
				{
					SyncClock();
				}
			}
			else
			{
				// With syncing turned off, the difference is forced to zero and both timestamps
				// are set to now, so the warning below never comes from stale drift.
				GlobalModule.ClockLastSyncAttempt = System.DateTime.Now;
				GlobalModule.ClockLastSyncedAt = System.DateTime.Now;
				GlobalModule.ClockDifference = 0;
			}

			// Display a clock warning if clock is more than specified value out from its last sync check
            if ((!GlobalModule.WIN8 && GlobalModule.ClockLastSyncedAt <= nullDate) || Math.Abs(GlobalModule.ClockDifference) > GlobalModule.ClockWarning)
			{
				Utils.LogDebug(GlobalModule.DebugLog, string.Format("CLOCK: ClockLastSyncedAt:{0:yyyy-MM-dd HH:mm:ss} Difference:{1}",
					GlobalModule.ClockLastSyncedAt, GlobalModule.ClockDifference));
				slClockWarning.Caption = string.Format("CLOCK ({0:F1})", (GlobalModule.ClockDifference / 1000));
				slClockWarning.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			}
			else
			{
				slClockWarning.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			}

			LoadLiveShowsData();

			// The pulse is recorded only while DisablePulse is 0 and the previous recording has
			// finished.
			if (GlobalModule.DisablePulse == 0 && !bwRecordPulse.IsBusy)
			{
				bwRecordPulse.RunWorkerAsync();
			}
		}

        private bool IsRaceClosedOrSuspended(int nRace)
        {
			// True for Closed or Suspended only. Open and every other status give false.
			return GlobalModule.TodaysBetfairRaces[nRace].MarketStatus == PelmeLin.TBEMarketStatus.Closed ||
			   GlobalModule.TodaysBetfairRaces[nRace].MarketStatus == PelmeLin.TBEMarketStatus.Suspended;
		}

        private void SweepMarkets()
        {
            for (int nRace = 0; nRace < GlobalModule.TodaysBetfairRaces.Count; nRace++)
            {
                // Only races whose UTC start time has already passed are swept. A race still
                // pending on any tab gets its AllDone flag cleared and is queued again.
                TimeSpan ts = System.DateTime.UtcNow.Subtract(GlobalModule.TodaysBetfairRaces[nRace].UTCStartTime);
                if (ts.TotalSeconds > 0)
                {
                    bool isRaceAllDone = IsRaceAllDoneOnAllTabs(nRace);
                    if (isRaceAllDone)
                    {
                        // It is all done but is it still closed or suspended?
      					if (IsRaceClosedOrSuspended(nRace))
                        {
                            Utils.LogDebug(GlobalModule.DebugLog, 
                                string.Format("SweepMarkets - Race {0} is all done on all tabs, but has status {1}. Setting AllDone flag", 
                                nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketStatus)); 
                        }
                    }
                    else
                    {
                        Utils.LogDebug(GlobalModule.DebugLog, 
							string.Format("{0},IsRaceAllDoneOnAllTabs reported {1}", 
							nRace, GetAllDoneStatusForAllTabs(nRace)));

                        Utils.LogDebug(GlobalModule.DebugLog, 
                            string.Format("{0},SweepMarkets has added market id - {1} - {2} : {3}", 
                            nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketID, 
							GlobalModule.TodaysBetfairRaces[nRace].AllDone, isRaceAllDone)); 

                        GlobalModule.TodaysBetfairRaces[nRace].AllDone = false;
                        // Sweep requests use -1 for both tab and type, and a fixed adjustment of
                        // 1.0, unlike the per-tab snapshot requests.
                        QueueMarket(string.Format("{0}|{1}|{2}|{3}|1.0", 
                            GlobalModule.TodaysBetfairRaces[nRace].ExchangeID, 
                            GlobalModule.TodaysBetfairRaces[nRace].MarketID, -1, -1));
                    }
                }
            }
        }

		private bool IsRaceAllDoneOnAllTabs(int nRace)
		{
			bool bRes = true;
			// The loop stops at the first tab that is not all done. With no tabs at all the result
			// stays true.
			for (int nTab = 0; bRes && nTab < GlobalModule.bettingSystems.Length; nTab++)
			{
				bRes = GlobalModule.bettingSystems[nTab].IsRaceAllDone(nRace);
			}
			return bRes;
		}

		private string GetRaceStatusForAllTabs(int nRace)
		{
			string sRes = string.Empty;
			for (int nTab = 0; nTab < GlobalModule.bettingSystems.Length; nTab++)
			{
				switch (GlobalModule.bettingSystems[nTab].GetRaceStatus(nRace))
				{
					case PelmeLin.TBEMarketStatus.Open:
						// Builds a summary such as "0:OPEN,1:CLOSED". A comma is added only after
						// the first entry, and any status not listed counts as INACTIVE.
						sRes = string.Format("{0}{1}{2}:OPEN", sRes, (sRes == string.Empty ? "" : ","), nTab);
						break;
					case PelmeLin.TBEMarketStatus.Closed:
						sRes = string.Format("{0}{1}{2}:CLOSED", sRes, (sRes == string.Empty ? "" : ","), nTab);
						break;
					case PelmeLin.TBEMarketStatus.Suspended:
						sRes = string.Format("{0}{1}{2}:SUSPENDED", sRes, (sRes == string.Empty ? "" : ","), nTab);
						break;
					default:
						sRes = string.Format("{0}{1}{2}:INACTIVE", sRes, (sRes == string.Empty ? "" : ","), nTab);
						break;
				}
			}
			return sRes;
		}

		private string GetAllDoneStatusForAllTabs(int nRace)
		{
			string sRes = string.Empty;
			for (int nTab = 0; nTab < GlobalModule.bettingSystems.Length; nTab++)
			{
				bool allDone = GlobalModule.bettingSystems[nTab].IsRaceAllDone(nRace);
				// Produces entries like "0:True,1:False", which SweepMarkets writes to the debug
				// log when a race is not finished on every tab.
				sRes = string.Format("{0}{1}{2}:{3}", sRes, (sRes == string.Empty ? "" : ","), nTab, allDone);
			}
			return sRes;
		}

		private void LoadLiveShowsData()
		{
			// Load live shows profit figures at specidic time in local time - about 1 second before hour. 
			if (!GlobalModule.LiveShowsSLDataLoaded && System.DateTime.UtcNow > GlobalModule.LoadLiveShowsTime.ToUniversalTime())
			{
				// At most two loads are attempted. The first runs once the scheduled time passes;
				// if it fails, the schedule moves 5 minutes later, so the second attempt needs
				// that new time to pass.
				if (GlobalModule.LoadLiveShowsDataAttempts == 0)
				{
					GlobalModule.LoadLiveShowsDataAttempts = 1;
					GlobalModule.LoadLiveShowsDataAttempt1 = System.DateTime.UtcNow;
					GlobalModule.LoadLiveShowsDataAttempt2 = nullDate;
					if (GlobalModule.LogErrors)
						Utils.LogDebug(GlobalModule.DebugLog, "First attempt to load SL live shows data");
					LoadLiveShowsInfoFromSL();

					// Retry 5 mins later
					if (!GlobalModule.LiveShowsSLDataLoaded)
					{
						GlobalModule.LoadLiveShowsTime = GlobalModule.LoadLiveShowsTime.AddMinutes(5);
						if (GlobalModule.LogErrors)
							Utils.LogDebug(GlobalModule.DebugLog, string.Format("LiveShows data load time adjusted to {0}", GlobalModule.LoadLiveShowsTime.ToUniversalTime()));
					}
				}
				else if (GlobalModule.LoadLiveShowsDataAttempts == 1)
				{
					// The count goes to 2 even when the data is already loaded, and no third
					// attempt is made after that.
					GlobalModule.LoadLiveShowsDataAttempts = 2;
					GlobalModule.LoadLiveShowsDataAttempt2 = System.DateTime.UtcNow;
					if (!GlobalModule.LiveShowsSLDataLoaded)
					{
						if (GlobalModule.LogErrors)
							Utils.LogDebug(GlobalModule.DebugLog, "Second attempt to load SL live shows data");
						LoadLiveShowsInfoFromSL();
					}
				}
			}
		}
		#endregion Maintenance
	}
}

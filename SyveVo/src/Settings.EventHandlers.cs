using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Media;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Ionic.Zip;

namespace SyveVo
{
    public partial class Settings : DevExpress.XtraEditors.XtraForm
    {
        public Settings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the application settings held in GlobalModule. Timeouts kept in milliseconds
        /// (Betfair, RSS, clock warning) are shown in seconds.
        /// </summary>
        private void Settings_Load(object sender, EventArgs e)
        {
            // General
            chkShowBalance.Checked = GlobalModule.ShowBalance;
            chkResetSwitchToLive.Checked = GlobalModule.ResetSwitchToLive;
            chkSplitProfits.Checked = GlobalModule.SeparatePL;
            chkMinimise.Checked = GlobalModule.Minimise;
            chkLogErrors.Checked = GlobalModule.LogErrors;
            chkEnableOverrides.Checked = GlobalModule.EnableOverrides;
            chkEnableAdvOverrides.Checked = GlobalModule.EnableAdvOverrides;
            chkEnableAdvOverrides.Enabled = GlobalModule.EnableOverrides;
            chkUseUKTime.Checked = GlobalModule.UseUKTime;
            chkUKTimeOnRaceGrid.Checked = GlobalModule.UKTimeOnRaceGrid;
            chkUKTimeOnRaceGrid.Enabled = !GlobalModule.UseUKTime;
            chkDisplayUKTime.Checked = GlobalModule.DisplayUKTime;
            chkDisplayLocalTime.Checked = GlobalModule.DisplayLocalTime;
            chkSyncClocks.Checked = GlobalModule.SyncClocks;
            chkMarketPL.Checked = GlobalModule.MarketPL;
            chkNetCommission.Checked = GlobalModule.NetCommission;
            chkDisableRollover.Checked = GlobalModule.DisableRollover;
            chkForceRollover.Checked = GlobalModule.ForceRollover;
            chkNoAutoActivation.Checked = GlobalModule.NoAutoActivation;
            chkDisableColours.Checked = GlobalModule.DisableColours;
            chkExtendedComms.Checked = GlobalModule.ExtendedComms;
            chkAllowExtendedOddsChecks.Checked = GlobalModule.ExtendedOddsChecks;
            chkLastMatchedOnInPlay.Checked = GlobalModule.UseLastMatchedOddsOnInPlay;
            chkLastMatchedOnInPlayPlace.Checked = GlobalModule.UseLastMatchedOddsOnInPlayPlace;
            chkIgnoreClass.Checked = GlobalModule.IgnoreClass;
            chkIgnoreCourseType.Checked = GlobalModule.IgnoreCourseType;
            chkCancelStrandedBets.Checked = GlobalModule.CancelStrandedBets;
            chkAutoSaveSettings.Checked = GlobalModule.AutoSaveSettings;
            chkShowLimitCounts.Checked = GlobalModule.ShowLimitCounts;
            chkScreenWarning.Checked = GlobalModule.DisableScreenSizeWarning;
            chkNewBackLayRatio.Checked = GlobalModule.UseNewBackLayRatio;
            chkRankWithLayOdds.Checked = GlobalModule.RankWithLayOdds;
            chkSubDate.Checked = GlobalModule.ShowSubscriptionDate;
            chkEnable2FA.Checked = GlobalModule.Enable2FA;
            chkManSelCount.Checked = GlobalModule.ShowManualSelCount;
            cbSeparator.SelectedIndex = GlobalModule.Separator;
            cbFlatLiveTrigger.SelectedIndex = GlobalModule.FlatLiveTrigger;
            cbNHLiveTrigger.SelectedIndex = GlobalModule.NHLiveTrigger;
            // The speed is shown to two decimals, e.g. 1.236 as "1.24". Saving without editing
            // writes back whatever GetDouble makes of that text.
            txtSpeedOnFlat.Text = GlobalModule.SpeedOnFlat.ToString("F2");
            txtSpeedOnJumps.Text = GlobalModule.SpeedOnJumps.ToString("F2");
            spinThrottle.Value = GlobalModule.Throttle;
            spinMaxWaitForResults.Value = GlobalModule.MaxWaitForResults;
            spinAutoAdvance.Value = GlobalModule.AutoAdvanceWaitTime;
            spinAutoClose.Value = GlobalModule.AutoCloseWaitTime;
            spinAutoCloseInPlay.Value = GlobalModule.AutoCloseInPlayWaitTime;
            spinDogAutoAdvance.Value = GlobalModule.DogAutoAdvanceWaitTime;
            spinDogAutoClose.Value = GlobalModule.DogAutoCloseWaitTime;
            spinDogAutoCloseInPlay.Value = GlobalModule.DogAutoCloseInPlayWaitTime;

            // Live odds
            chkDisableSL.Checked = GlobalModule.DisableSL;
            // This is display only and is not written back on save.
            labSLStatus.Text = string.Format("[Current Status: {0}]", GlobalModule.SLStatus);
            chkFallbackToBetfairOdds.Checked = GlobalModule.FallbackToBetfairOdds;
            spinLiveOddsPeriod.Value = GlobalModule.LiveOddsPeriod;
            // CheckedChanged fires only when Checked really changes. If DisableSL stays at the
            // control's initial state, the handler never runs, so it is called here to set the
            // enabled state of the live odds options.
            chkDisableSL_CheckedChanged(chkDisableSL, EventArgs.Empty);

            // Betting
            chkAllowRecoveryStaking.Checked = GlobalModule.RecoveryStakingEnabled;
            // chkMaxMatching is not loaded from GlobalModule here. The handler is still called so
            // that chkBelowMinNoMaxMatch starts with an enabled state that matches chkMaxMatching.
            chkMaxMatching_CheckedChanged(chkMaxMatching, EventArgs.Empty);

            // Sounds: a sound's file box and test button are usable while its sound is on
            chkPlayErrorSound.Checked = GlobalModule.PlayErrorSound;
            chkPlayMonitoringSound.Checked = GlobalModule.PlayMonitoringSound;
            chkPlayInPlaySound.Checked = GlobalModule.PlayInPlaySound;
            chkPlayMatchedBetSound.Checked = GlobalModule.PlayMatchedBetSound;
            chkPlaySettledBetSound.Checked = GlobalModule.PlaySettledBetSound;
            bedErrorSound.Text = GlobalModule.ErrorSound;
            bedMonitoringSound.Text = GlobalModule.MonitoringSound;
            bedInPlaySound.Text = GlobalModule.InPlaySound;
            bedMatchedBetSound.Text = GlobalModule.MatchedBetSound;
            bedSettledBetSound.Text = GlobalModule.SettledBetSound;
            EnableSound(chkPlayErrorSound, bedErrorSound, btnTestError);
            EnableSound(chkPlayMonitoringSound, bedMonitoringSound, btnTestMonitoring);
            EnableSound(chkPlayInPlaySound, bedInPlaySound, btnTestInPlay);
            EnableSound(chkPlayMatchedBetSound, bedMatchedBetSound, btnTestMatched);
            EnableSound(chkPlaySettledBetSound, bedSettledBetSound, btnTestSettled);

            // Shutdown (kept for this session only)
            chkPCShutdown.Checked = GlobalModule.ShutdownPC;
            rgAppShutdown.SelectedIndex = GlobalModule.ShutdownApp;
            // The editor is given a time only when one later than nullDate2 is held. Otherwise it
            // keeps the time it was created with.
            if (GlobalModule.ShutdownAppTime > GlobalModule.nullDate2)
                timeAppShutdown.Time = GlobalModule.ShutdownAppTime;
            // Index 2 is the shutdown-at-a-time option. This mirrors
            // rgAppShutdown_SelectedIndexChanged, which does not fire if the loaded index equals
            // the control's initial one.
            timeAppShutdown.Enabled = GlobalModule.ShutdownApp == 2;

            // Diagnostics
            chkLogAccounts.Checked = GlobalModule.LogAccounts;
            chkLogTimes.Checked = GlobalModule.LogTimes;
            chkLogCountries.Checked = GlobalModule.LogCountries;
            chkLogVenues.Checked = GlobalModule.LogVenues;
            chkLogCompetitions.Checked = GlobalModule.LogCompetitions;
            chkLogEvents.Checked = GlobalModule.LogEvents;
            chkLogMarkets.Checked = GlobalModule.LogMarkets;
            chkLogBetPlacement.Checked = GlobalModule.LogBetPlacement;
            chkLogOrders.Checked = GlobalModule.LogOrders;
            chkLogRaceDetails.Checked = GlobalModule.LogRaceDetails;
            chkLogPrices.Checked = GlobalModule.LogPrices;
            chkLogMissing.Checked = GlobalModule.LogMissingSelections;
            chkRaceDiagnostics.Checked = GlobalModule.RaceDiagnoticsEnabled;
            chkBetDiagnostics.Checked = GlobalModule.BetDiagnosticsEnabled;
            chkDebugDiagnostics.Checked = GlobalModule.DebugDiagnosticsEnabled;
            chkDisplaySessionCounts.Checked = GlobalModule.DisplaySessionCounts;
            spinBFTimeout.Value = GlobalModule.BFTimeout / 1000;
            spinRSSTimeout.Value = GlobalModule.RSSTimeout / 1000;
            spinRSSAttempts.Value = GlobalModule.RSSAttemptLimit;
            spinRSSRefresh.Value = GlobalModule.RSSRefreshThreshold;
            spinClockWarning.Value = GlobalModule.ClockWarning / 1000;
            spinMaxDelay.Value = GlobalModule.MaxDelay;
            spinMaxInPlay.Value = GlobalModule.MaxInPlay;
            spinAutoClearData.Value = GlobalModule.AutoClearData;
            // The debug log date always starts at today, whatever was picked last time.
            dteLogDate.DateTime = DateTime.Today;
        }

        /// <summary>
        /// Writes the controls back to GlobalModule. The caller (MainForm.miSettings_Click) then
        /// applies them and saves them to the .cfg file with SaveSettings.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            GlobalModule.ShowBalance = chkShowBalance.Checked;
            GlobalModule.ResetSwitchToLive = chkResetSwitchToLive.Checked;
            GlobalModule.SeparatePL = chkSplitProfits.Checked;
            GlobalModule.Minimise = chkMinimise.Checked;
            GlobalModule.LogErrors = chkLogErrors.Checked;
            GlobalModule.EnableOverrides = chkEnableOverrides.Checked;
            // Advanced overrides are stored as on only while overrides are on, whatever the
            // advanced box shows.
            GlobalModule.EnableAdvOverrides = chkEnableOverrides.Checked && chkEnableAdvOverrides.Checked;
            GlobalModule.UseUKTime = chkUseUKTime.Checked;
            GlobalModule.UKTimeOnRaceGrid = chkUKTimeOnRaceGrid.Checked;
            GlobalModule.DisplayUKTime = chkDisplayUKTime.Checked;
            GlobalModule.DisplayLocalTime = chkDisplayLocalTime.Checked;
            GlobalModule.SyncClocks = chkSyncClocks.Checked;
            GlobalModule.MarketPL = chkMarketPL.Checked;
            GlobalModule.NetCommission = chkNetCommission.Checked;
            GlobalModule.DisableRollover = chkDisableRollover.Checked;
            GlobalModule.ForceRollover = chkForceRollover.Checked;
            GlobalModule.NoAutoActivation = chkNoAutoActivation.Checked;
            GlobalModule.DisableColours = chkDisableColours.Checked;
            GlobalModule.ExtendedComms = chkExtendedComms.Checked;
            GlobalModule.ExtendedOddsChecks = chkAllowExtendedOddsChecks.Checked;
            GlobalModule.UseLastMatchedOddsOnInPlay = chkLastMatchedOnInPlay.Checked;
            GlobalModule.UseLastMatchedOddsOnInPlayPlace = chkLastMatchedOnInPlayPlace.Checked;
            GlobalModule.IgnoreClass = chkIgnoreClass.Checked;
            GlobalModule.IgnoreCourseType = chkIgnoreCourseType.Checked;
            GlobalModule.CancelStrandedBets = chkCancelStrandedBets.Checked;
            GlobalModule.AutoSaveSettings = chkAutoSaveSettings.Checked;
            GlobalModule.ShowLimitCounts = chkShowLimitCounts.Checked;
            GlobalModule.DisableScreenSizeWarning = chkScreenWarning.Checked;
            GlobalModule.UseNewBackLayRatio = chkNewBackLayRatio.Checked;
            GlobalModule.RankWithLayOdds = chkRankWithLayOdds.Checked;
            GlobalModule.ShowSubscriptionDate = chkSubDate.Checked;
            GlobalModule.Enable2FA = chkEnable2FA.Checked;
            GlobalModule.ShowManualSelCount = chkManSelCount.Checked;
            // A combo with nothing selected reports -1, which is stored as 0 here.
            GlobalModule.Separator = Math.Max(0, cbSeparator.SelectedIndex);
            GlobalModule.FlatLiveTrigger = cbFlatLiveTrigger.SelectedIndex;
            GlobalModule.NHLiveTrigger = cbNHLiveTrigger.SelectedIndex;
            GlobalModule.SpeedOnFlat = MIVEFEN.Utils.Utils.GetDouble(txtSpeedOnFlat.Text, GlobalModule.SpeedOnFlat);
            GlobalModule.SpeedOnJumps = MIVEFEN.Utils.Utils.GetDouble(txtSpeedOnJumps.Text, GlobalModule.SpeedOnJumps);
            GlobalModule.Throttle = (int)spinThrottle.Value;
            GlobalModule.MaxWaitForResults = (int)spinMaxWaitForResults.Value;
            GlobalModule.AutoAdvanceWaitTime = (int)spinAutoAdvance.Value;
            GlobalModule.AutoCloseWaitTime = (int)spinAutoClose.Value;
            GlobalModule.AutoCloseInPlayWaitTime = (int)spinAutoCloseInPlay.Value;
            GlobalModule.DogAutoAdvanceWaitTime = (int)spinDogAutoAdvance.Value;
            GlobalModule.DogAutoCloseWaitTime = (int)spinDogAutoClose.Value;
            GlobalModule.DogAutoCloseInPlayWaitTime = (int)spinDogAutoCloseInPlay.Value;

            GlobalModule.DisableSL = chkDisableSL.Checked;
            GlobalModule.FallbackToBetfairOdds = chkFallbackToBetfairOdds.Checked;
            GlobalModule.LiveOddsPeriod = (int)spinLiveOddsPeriod.Value;

            GlobalModule.RecoveryStakingEnabled = chkAllowRecoveryStaking.Checked;

            GlobalModule.PlayErrorSound = chkPlayErrorSound.Checked;
            GlobalModule.PlayMonitoringSound = chkPlayMonitoringSound.Checked;
            GlobalModule.PlayInPlaySound = chkPlayInPlaySound.Checked;
            GlobalModule.PlayMatchedBetSound = chkPlayMatchedBetSound.Checked;
            GlobalModule.PlaySettledBetSound = chkPlaySettledBetSound.Checked;
            // Trimming makes a path of only spaces count as empty, the same test TestSound uses.
            GlobalModule.ErrorSound = bedErrorSound.Text.Trim();
            GlobalModule.MonitoringSound = bedMonitoringSound.Text.Trim();
            GlobalModule.InPlaySound = bedInPlaySound.Text.Trim();
            GlobalModule.MatchedBetSound = bedMatchedBetSound.Text.Trim();
            GlobalModule.SettledBetSound = bedSettledBetSound.Text.Trim();

            // The shutdown time is a time of day: today's date is put with it, in the clock
            // (UK or local) the monitoring cycle compares it against.
            GlobalModule.ShutdownPC = chkPCShutdown.Checked;
            // SelectedIndex is -1 when no option is selected. Math.Max stores 0 in that case.
            GlobalModule.ShutdownApp = Math.Max(0, rgAppShutdown.SelectedIndex);
            DateTime now = GlobalModule.UseUKTime ? Utils.ConvertToUKTime(DateTime.Now) : DateTime.Now;
            // Only the time of day is taken from the editor. The date is today's date on the
            // chosen clock. The value is stored even when no timed shutdown is selected. Example:
            // 22:30 picked → today at 22:30.
            GlobalModule.ShutdownAppTime = now.Date + timeAppShutdown.Time.TimeOfDay;

            GlobalModule.LogAccounts = chkLogAccounts.Checked;
            GlobalModule.LogTimes = chkLogTimes.Checked;
            GlobalModule.LogCountries = chkLogCountries.Checked;
            GlobalModule.LogVenues = chkLogVenues.Checked;
            GlobalModule.LogCompetitions = chkLogCompetitions.Checked;
            GlobalModule.LogEvents = chkLogEvents.Checked;
            GlobalModule.LogMarkets = chkLogMarkets.Checked;
            GlobalModule.LogBetPlacement = chkLogBetPlacement.Checked;
            GlobalModule.LogOrders = chkLogOrders.Checked;
            GlobalModule.LogRaceDetails = chkLogRaceDetails.Checked;
            GlobalModule.LogPrices = chkLogPrices.Checked;
            GlobalModule.LogMissingSelections = chkLogMissing.Checked;
            GlobalModule.RaceDiagnoticsEnabled = chkRaceDiagnostics.Checked;
            GlobalModule.BetDiagnosticsEnabled = chkBetDiagnostics.Checked;
            GlobalModule.DebugDiagnosticsEnabled = chkDebugDiagnostics.Checked;
            GlobalModule.DisplaySessionCounts = chkDisplaySessionCounts.Checked;
            // The spin holds seconds; the stored value is in milliseconds, e.g. 45 → 45000.
            GlobalModule.BFTimeout = (int)spinBFTimeout.Value * 1000;
            GlobalModule.RSSTimeout = (int)spinRSSTimeout.Value * 1000;
            GlobalModule.RSSAttemptLimit = (int)spinRSSAttempts.Value;
            GlobalModule.RSSRefreshThreshold = (int)spinRSSRefresh.Value;
            GlobalModule.ClockWarning = (int)spinClockWarning.Value * 1000;
            GlobalModule.MaxDelay = (int)spinMaxDelay.Value;
            GlobalModule.MaxInPlay = (int)spinMaxInPlay.Value;
            GlobalModule.AutoClearData = (int)spinAutoClearData.Value;
            // Close happens only after every value is written, so the caller sees a complete set
            // of settings.
            Close();
        }

        #region Sounds

        private void EnableSound(CheckEdit chkPlay, ButtonEdit bedFile, SimpleButton btnTest)
        {
            // The file box and its test button follow the tick. A cleared sound keeps its path,
            // which is still saved.
            bedFile.Enabled = chkPlay.Checked;
            btnTest.Enabled = chkPlay.Checked;
        }

        /// <summary>Lets the user pick a .wav file for a sound; Cancel keeps the current one.</summary>
        private void BrowseSound(ButtonEdit bedFile)
        {
            odSoundFile.Filter = "Sound files (*.wav)|*.wav";
            // The dialog opens on the current file, so Cancel leaves the text as it was.
            odSoundFile.FileName = bedFile.Text;
            if (odSoundFile.ShowDialog(this) == DialogResult.OK)
                bedFile.Text = odSoundFile.FileName;
        }

        /// <summary>
        /// Plays the chosen file, or the program's own sound (Sounds folder) when none is chosen,
        /// as MainForm.LoadSoundFiles does.
        /// </summary>
        private void TestSound(ButtonEdit bedFile, string defaultFile)
        {
            // A path that is empty or only spaces plays the built-in file from the Sounds folder
            // under the program directory.
            string file = bedFile.Text.Trim() != string.Empty ? bedFile.Text.Trim() : string.Format("{0}/Sounds/{1}", Application.StartupPath, defaultFile);
            try
            {
                using (SoundPlayer player = new SoundPlayer(file))
                {
                    // Load reads the file synchronously, so a missing or invalid file throws here
                    // and reaches the catch. Without it the failure would not surface as a
                    // message.
                    player.Load();
                    player.Play();
                }
            }
            catch (Exception ex)
            {
                // A failed test only shows a message. Nothing is logged and no setting changes.
                MessageBox.Show(string.Format("Unable to play {0}\n\n{1}", file, ex.Message), GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void chkPlayErrorSound_Click(object sender, EventArgs e) { EnableSound(chkPlayErrorSound, bedErrorSound, btnTestError); }
        private void chkPlayMonitoringSound_Click(object sender, EventArgs e) { EnableSound(chkPlayMonitoringSound, bedMonitoringSound, btnTestMonitoring); }
        private void chkPlayInPlaySound_Click(object sender, EventArgs e) { EnableSound(chkPlayInPlaySound, bedInPlaySound, btnTestInPlay); }
        private void chkPlayMatchedBetSound_Click(object sender, EventArgs e) { EnableSound(chkPlayMatchedBetSound, bedMatchedBetSound, btnTestMatched); }
        private void chkPlaySettledBetSound_Click(object sender, EventArgs e) { EnableSound(chkPlaySettledBetSound, bedSettledBetSound, btnTestSettled); }

        private void bedErrorSound_Click(object sender, EventArgs e) { BrowseSound(bedErrorSound); }
        private void bedMonitoringSound_Click(object sender, EventArgs e) { BrowseSound(bedMonitoringSound); }
        private void bedInPlaySound_Click(object sender, EventArgs e) { BrowseSound(bedInPlaySound); }
        private void bedMatchedBetSound_Click(object sender, EventArgs e) { BrowseSound(bedMatchedBetSound); }
        private void bedSettledBetSound_Click(object sender, EventArgs e) { BrowseSound(bedSettledBetSound); }

        private void btnTestError_Click(object sender, EventArgs e) { TestSound(bedErrorSound, "error.wav"); }
        private void btnTestMonitoring_Click(object sender, EventArgs e) { TestSound(bedMonitoringSound, "notify.wav"); }
        private void btnTestInPlay_Click(object sender, EventArgs e) { TestSound(bedInPlaySound, "chimes.wav"); }
        private void btnTestMatched_Click(object sender, EventArgs e) { TestSound(bedMatchedBetSound, "ding.wav"); }
        private void btnTestSettled_Click(object sender, EventArgs e) { TestSound(bedSettledBetSound, "ding.wav"); }

        #endregion Sounds

        #region Options that depend on others

        // UK time on the race grid is an alternative to running on UK time.
        private void chkUseUKTime_CheckedChanged(object sender, EventArgs e)
        {
            // Running on UK time already shows UK time everywhere, so the race grid option is
            // turned off.
            chkUKTimeOnRaceGrid.Enabled = !chkUseUKTime.Checked;
        }

        // Advanced overrides extend the overrides and are only offered with them.
        private void chkEnableOverrides_CheckedChanged(object sender, EventArgs e)
        {
            chkEnableAdvOverrides.Enabled = chkEnableOverrides.Checked;
            if (!chkEnableOverrides.Checked)
                chkEnableAdvOverrides.Checked = false;
        }

        // The live odds options only apply while Sporting Life is used.
        private void chkDisableSL_CheckedChanged(object sender, EventArgs e)
        {
            spinLiveOddsPeriod.Enabled = !chkDisableSL.Checked;
            chkFallbackToBetfairOdds.Enabled = !chkDisableSL.Checked;
        }

        // Turning recovery staking off makes any tab on a recovery plan INACTIVE (SetRecoveryStatus).
        private void chkAllowRecoveryStaking_CheckedChanged(object sender, EventArgs e)
        {
            // The null check lets the box be cleared before any betting systems are loaded. This
            // only warns; the tabs are changed elsewhere.
            if (!chkAllowRecoveryStaking.Checked && GlobalModule.bettingSystems != null &&
                GlobalModule.bettingSystems.Any(bs => MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(bs.Parameters.BetType, bs.Parameters.ActiveStakePlan, bs.Parameters)))
            {
                MessageBox.Show("Tabs using a recovery staking plan will be made INACTIVE.", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        // Not maximising for below-minimum stakes is a refinement of maximising.
        private void chkMaxMatching_CheckedChanged(object sender, EventArgs e)
        {
            chkBelowMinNoMaxMatch.Enabled = chkMaxMatching.Checked;
        }

        // Settling on the trap number is part of the fast dog results.
        private void chkFastDogResults_CheckedChanged(object sender, EventArgs e)
        {
            chkFastDogSettleOnTrap.Enabled = chkFastDogResults.Checked;
        }

        // The time is only needed for a shutdown at a specific time.
        private void rgAppShutdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            timeAppShutdown.Enabled = rgAppShutdown.SelectedIndex == 2;
        }

        #endregion

        #region Data and debug files

        /// <summary>
        /// Zips the chosen day's debug logs (with its error and JSON logs when ticked) and puts
        /// the zip at the address in the DebugLogsURL setting.
        /// </summary>
        private void btnSendDebug_Click(object sender, EventArgs e)
        {
            // With no address set, nothing is zipped or sent.
            string url = ConfigurationManager.AppSettings["DebugLogsURL"];
            if (string.IsNullOrEmpty(url))
            {
                MessageBox.Show("No address is set for debug logs (setting DebugLogsURL).", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string date = dteLogDate.DateTime.ToString("yyyy-MM-dd");
            // The pattern already restricts files to the day. The filter then drops names
            // containing "_Error_" or "_JSON_" unless their box is ticked.
            string[] files = Directory.GetFiles(string.Format("{0}\\Logs", Application.StartupPath), string.Format("*_{0}.txt", date))
                .Where(f => (chkIncludeErrors.Checked || !f.Contains("_Error_")) && (chkIncludeJSON.Checked || !f.Contains("_JSON_"))).ToArray();
            // If the filter removes every file, nothing is zipped or uploaded.
            if (files.Length == 0)
            {
                MessageBox.Show(string.Format("There are no log files for {0}.", date), GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            labSendingDebug.Visible = true;
            // The zip and the upload run on the UI thread and block it. Refresh paints the label
            // now, or it would not show until the work had finished.
            labSendingDebug.Refresh();
            Cursor = Cursors.WaitCursor;
            string zipName = string.Format("{0}_{1}_{2}.zip", GlobalModule.programName, GlobalModule.userName, date);
            // The zip is built in the temp folder and deleted in the finally block, whether or not
            // the upload succeeded.
            string zipPath = Path.Combine(Path.GetTempPath(), zipName);
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    // The logs are open for writing, so each is read through a shared stream.
                    foreach (string file in files)
                        using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        using (MemoryStream ms = new MemoryStream())
                        {
                            fs.CopyTo(ms);
                            // Only the file name is used for the entry, so the zip has no folders.
                            // The bytes are copied in full first, so later writes to the log do
                            // not reach the zip.
                            zip.AddEntry(Path.GetFileName(file), ms.ToArray());
                        }
                    zip.Save(zipPath);
                }
                using (WebClient wc = new WebClient())
                    wc.UploadData(string.Format("{0}/{1}", url.TrimEnd('/'), Uri.EscapeDataString(zipName)), "PUT", File.ReadAllBytes(zipPath));
                MessageBox.Show("The debug logs have been sent.", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Utils.LogException("btnSendDebug_Click reported:", ex);
                MessageBox.Show(string.Format("Unable to send the debug logs.\n\n{0}", ex.Message), GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // This runs on every path, including a failure before the zip was saved.
                // File.Delete does not throw for a file that does not exist, so an earlier error
                // is not replaced by one from here.
                File.Delete(zipPath);
                Cursor = Cursors.Default;
                labSendingDebug.Visible = false;
            }
        }

        /// <summary>Deletes today's Info files so the next load fetches them again.</summary>
        private void btnClearTodaysInfo_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to clear today's info files?", GlobalModule.programName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Only the Info CSVs for GlobalModule.loadDate match, e.g. "*_yyyyMMdd.csv". Other
            // days' files are kept.
            DeleteFiles("Info", string.Format("*_{0:yyyyMMdd}.csv", GlobalModule.loadDate));
        }

        /// <summary>Deletes every file in the ticked data directories; files in use are left.</summary>
        private void btnClearDirectories_Click(object sender, EventArgs e)
        {
            // With no directory ticked, the user is not asked and nothing is deleted.
            if (!chkInfoDir.Checked && !chkLogsDir.Checked && !chkSelectionsDir.Checked)
                return;
            if (MessageBox.Show("Are you sure you want to clear the ticked directories?", GlobalModule.programName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            if (chkInfoDir.Checked)
                DeleteFiles("Info", "*");
            if (chkLogsDir.Checked)
                DeleteFiles("Logs", "*");
            if (chkSelectionsDir.Checked)
                DeleteFiles("Selections", "*");
        }

        private static void DeleteFiles(string directory, string pattern)
        {
            string path = string.Format("{0}\\{1}", Application.StartupPath, directory);
            // A missing directory is not an error; nothing is deleted.
            if (!Directory.Exists(path))
                return;
            foreach (string file in Directory.GetFiles(path, pattern))
            {
                // Files that are locked or read-only are skipped without a message. Any other
                // exception from deleting still reaches the caller.
                try { File.Delete(file); }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }

        #endregion
    }
}

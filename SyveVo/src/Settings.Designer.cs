using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using Ionic.Zip;
using PelmeLin;
using TelteDex;

namespace SyveVo
{
    public partial class Settings : XtraForm
    {
        private void InitializeComponent()
        {
            SuperToolTip superToolTip = new SuperToolTip();
            ToolTipItem toolTipItem = new ToolTipItem();
            SuperToolTip superToolTip2 = new SuperToolTip();
            ToolTipItem toolTipItem2 = new ToolTipItem();
            SuperToolTip superToolTip3 = new SuperToolTip();
            ToolTipItem toolTipItem3 = new ToolTipItem();
            SuperToolTip superToolTip4 = new SuperToolTip();
            ToolTipItem toolTipItem4 = new ToolTipItem();
            SuperToolTip superToolTip5 = new SuperToolTip();
            ToolTipItem toolTipItem5 = new ToolTipItem();
            SuperToolTip superToolTip6 = new SuperToolTip();
            ToolTipItem toolTipItem6 = new ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyveVo.Settings));
            this.tcSettings = new XtraTabControl();
            this.tpGeneral = new XtraTabPage();
            this.labelControl7 = new LabelControl();
            this.labelControl57 = new LabelControl();
            this.spinDogAutoCloseInPlay = new SpinEdit();
            this.labelControl58 = new LabelControl();
            this.labelControl59 = new LabelControl();
            this.labelControl60 = new LabelControl();
            this.spinDogAutoClose = new SpinEdit();
            this.labelControl61 = new LabelControl();
            this.labelControl62 = new LabelControl();
            this.labelControl63 = new LabelControl();
            this.spinDogAutoAdvance = new SpinEdit();
            this.chkEnable2FA = new CheckEdit();
            this.cbNHLiveTrigger = new ComboBoxEdit();
            this.labelControl12 = new LabelControl();
            this.cbFlatLiveTrigger = new ComboBoxEdit();
            this.labelControl11 = new LabelControl();
            this.labelControl56 = new LabelControl();
            this.chkSubDate = new CheckEdit();
            this.labelControl48 = new LabelControl();
            this.labelControl47 = new LabelControl();
            this.txtSpeedOnJumps = new TextEdit();
            this.labelControl46 = new LabelControl();
            this.labelControl45 = new LabelControl();
            this.txtSpeedOnFlat = new TextEdit();
            this.labelControl44 = new LabelControl();
            this.chkRankWithLayOdds = new CheckEdit();
            this.chkNewBackLayRatio = new CheckEdit();
            this.chkScreenWarning = new CheckEdit();
            this.chkShowLimitCounts = new CheckEdit();
            this.chkAutoSaveSettings = new CheckEdit();
            this.labelControl42 = new LabelControl();
            this.labelControl43 = new LabelControl();
            this.spinAutoCloseInPlay = new SpinEdit();
            this.chkUKTimeOnRaceGrid = new CheckEdit();
            this.chkIgnoreCourseType = new CheckEdit();
            this.chkCancelStrandedBets = new CheckEdit();
            this.labelControl41 = new LabelControl();
            this.chkIgnoreClass = new CheckEdit();
            this.labelControl40 = new LabelControl();
            this.labelControl39 = new LabelControl();
            this.labelControl38 = new LabelControl();
            this.labelControl35 = new LabelControl();
            this.labelControl36 = new LabelControl();
            this.labelControl37 = new LabelControl();
            this.spinAutoClose = new SpinEdit();
            this.labelControl32 = new LabelControl();
            this.labelControl33 = new LabelControl();
            this.labelControl34 = new LabelControl();
            this.spinAutoAdvance = new SpinEdit();
            this.labelControl30 = new LabelControl();
            this.chkForceRollover = new CheckEdit();
            this.chkFastDogSettleOnTrap = new CheckEdit();
            this.chkFastDogResults = new CheckEdit();
            this.chkNoAutoActivation = new CheckEdit();
            this.chkDisableColours = new CheckEdit();
            this.labelControl24 = new LabelControl();
            this.chkAllowExtendedOddsChecks = new CheckEdit();
            this.chkExtendedComms = new CheckEdit();
            this.labelControl23 = new LabelControl();
            this.chkLastMatchedOnInPlayPlace = new CheckEdit();
            this.cbSeparator = new ComboBoxEdit();
            this.labelControl20 = new LabelControl();
            this.labelControl21 = new LabelControl();
            this.chkEnableAdvOverrides = new CheckEdit();
            this.chkSyncClocks = new CheckEdit();
            this.chkDisableRollover = new CheckEdit();
            this.chkNetCommission = new CheckEdit();
            this.chkMarketPL = new CheckEdit();
            this.chkDisplayLocalTime = new CheckEdit();
            this.chkDisplayUKTime = new CheckEdit();
            this.labelControl15 = new LabelControl();
            this.labelControl16 = new LabelControl();
            this.spinMaxWaitForResults = new SpinEdit();
            this.labelControl14 = new LabelControl();
            this.chkLastMatchedOnInPlay = new CheckEdit();
            this.labelControl10 = new LabelControl();
            this.labelControl5 = new LabelControl();
            this.spinThrottle = new SpinEdit();
            this.labelControl4 = new LabelControl();
            this.chkUseUKTime = new CheckEdit();
            this.chkEnableOverrides = new CheckEdit();
            this.labelControl3 = new LabelControl();
            this.chkLogErrors = new CheckEdit();
            this.chkMinimise = new CheckEdit();
            this.chkSplitProfits = new CheckEdit();
            this.chkResetSwitchToLive = new CheckEdit();
            this.chkShowBalance = new CheckEdit();
            this.tpLiveOdds = new XtraTabPage();
            this.labSLStatus = new LabelControl();
            this.chkDisableSL = new CheckEdit();
            this.chkFallbackToBetfairOdds = new CheckEdit();
            this.labelControl13 = new LabelControl();
            this.labelControl9 = new LabelControl();
            this.spinLiveOddsPeriod = new SpinEdit();
            this.labelControl8 = new LabelControl();
            this.tpBetting = new XtraTabPage();
            this.chkBelowMinNoMaxMatch = new CheckEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl66 = new LabelControl();
            this.labelControl65 = new LabelControl();
            this.labelControl64 = new LabelControl();
            this.labelControl53 = new LabelControl();
            this.labelControl52 = new LabelControl();
            this.labelControl51 = new LabelControl();
            this.labelControl50 = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.chkAllowRecoveryStaking = new CheckEdit();
            this.labelControl2 = new LabelControl();
            this.chkMaxMatching = new CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl17 = new LabelControl();
            this.panRetries = new DevExpress.XtraEditors.PanelControl();
            this.spinRetries = new SpinEdit();
            this.labelControl18 = new LabelControl();
            this.radioGroup1 = new RadioGroup();
            this.tpSounds = new XtraTabPage();
            this.btnTestSettled = new DevExpress.XtraEditors.SimpleButton();
            this.btnTestMatched = new DevExpress.XtraEditors.SimpleButton();
            this.btnTestInPlay = new DevExpress.XtraEditors.SimpleButton();
            this.btnTestMonitoring = new DevExpress.XtraEditors.SimpleButton();
            this.btnTestError = new DevExpress.XtraEditors.SimpleButton();
            this.bedSettledBetSound = new ButtonEdit();
            this.chkPlaySettledBetSound = new CheckEdit();
            this.bedMatchedBetSound = new ButtonEdit();
            this.chkPlayMatchedBetSound = new CheckEdit();
            this.bedInPlaySound = new ButtonEdit();
            this.chkPlayInPlaySound = new CheckEdit();
            this.bedMonitoringSound = new ButtonEdit();
            this.chkPlayMonitoringSound = new CheckEdit();
            this.bedErrorSound = new ButtonEdit();
            this.chkPlayErrorSound = new CheckEdit();
            this.tpShutdown = new XtraTabPage();
            this.groupControl2 = new GroupControl();
            this.chkPCShutdown = new CheckEdit();
            this.groupControl1 = new GroupControl();
            this.rgAppShutdown = new RadioGroup();
            this.timeAppShutdown = new TimeEdit();
            this.labelControl6 = new LabelControl();
            this.tpDiagnostics = new XtraTabPage();
            this.spinMaxInPlay = new SpinEdit();
            this.labelControl55 = new LabelControl();
            this.spinMaxDelay = new SpinEdit();
            this.labelControl54 = new LabelControl();
            this.chkLogRaceDetails = new CheckEdit();
            this.chkLogOrders = new CheckEdit();
            this.chkLogBetPlacement = new CheckEdit();
            this.chkLogMarkets = new CheckEdit();
            this.chkLogCompetitions = new CheckEdit();
            this.chkLogVenues = new CheckEdit();
            this.chkLogCountries = new CheckEdit();
            this.chkLogTimes = new CheckEdit();
            this.chkLogAccounts = new CheckEdit();
            this.labelControl49 = new LabelControl();
            this.chkLogEvents = new CheckEdit();
            this.chkLogMissing = new CheckEdit();
            this.chkLogPrices = new CheckEdit();
            this.labSendingDebug = new LabelControl();
            this.spinClockWarning = new SpinEdit();
            this.labelControl31 = new LabelControl();
            this.spinRSSRefresh = new SpinEdit();
            this.labelControl27 = new LabelControl();
            this.spinRSSAttempts = new SpinEdit();
            this.labelControl26 = new LabelControl();
            this.spinRSSTimeout = new SpinEdit();
            this.labelControl25 = new LabelControl();
            this.groupControl4 = new GroupControl();
            this.chkIncludeJSON = new CheckEdit();
            this.btnSendDebug = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl22 = new LabelControl();
            this.chkIncludeErrors = new CheckEdit();
            this.dteLogDate = new DevExpress.XtraEditors.DateEdit();
            this.groupControl3 = new GroupControl();
            this.btnClearTodaysInfo = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl29 = new LabelControl();
            this.labelControl28 = new LabelControl();
            this.spinAutoClearData = new SpinEdit();
            this.btnClearDirectories = new DevExpress.XtraEditors.SimpleButton();
            this.chkInfoDir = new CheckEdit();
            this.chkLogsDir = new CheckEdit();
            this.chkSelectionsDir = new CheckEdit();
            this.spinBFTimeout = new SpinEdit();
            this.labelControl19 = new LabelControl();
            this.chkDisplaySessionCounts = new CheckEdit();
            this.chkDebugDiagnostics = new CheckEdit();
            this.chkBetDiagnostics = new CheckEdit();
            this.chkRaceDiagnostics = new CheckEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.odSoundFile = new System.Windows.Forms.OpenFileDialog();
            this.chkManSelCount = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tcSettings)).BeginInit();
            this.tcSettings.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinDogAutoCloseInPlay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDogAutoClose.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDogAutoAdvance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnable2FA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNHLiveTrigger.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFlatLiveTrigger.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSubDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpeedOnJumps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpeedOnFlat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRankWithLayOdds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNewBackLayRatio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScreenWarning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowLimitCounts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoSaveSettings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAutoCloseInPlay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUKTimeOnRaceGrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreCourseType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCancelStrandedBets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreClass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAutoClose.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAutoAdvance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForceRollover.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFastDogSettleOnTrap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFastDogResults.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoAutoActivation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableColours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowExtendedOddsChecks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExtendedComms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLastMatchedOnInPlayPlace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSeparator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableAdvOverrides.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSyncClocks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableRollover.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNetCommission.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMarketPL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplayLocalTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplayUKTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxWaitForResults.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLastMatchedOnInPlay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinThrottle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseUKTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableOverrides.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogErrors.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMinimise.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSplitProfits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResetSwitchToLive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowBalance.Properties)).BeginInit();
            this.tpLiveOdds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableSL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFallbackToBetfairOdds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLiveOddsPeriod.Properties)).BeginInit();
            this.tpBetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkBelowMinNoMaxMatch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowRecoveryStaking.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaxMatching.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panRetries)).BeginInit();
            this.panRetries.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinRetries.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.tpSounds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bedSettledBetSound.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPlaySettledBetSound.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bedMatchedBetSound.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPlayMatchedBetSound.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bedInPlaySound.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPlayInPlaySound.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bedMonitoringSound.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPlayMonitoringSound.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bedErrorSound.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPlayErrorSound.Properties)).BeginInit();
            this.tpShutdown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPCShutdown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgAppShutdown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeAppShutdown.Properties)).BeginInit();
            this.tpDiagnostics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxInPlay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogRaceDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogOrders.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogBetPlacement.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogMarkets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogCompetitions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogVenues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogCountries.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogTimes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogAccounts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogEvents.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogMissing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogPrices.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinClockWarning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRSSRefresh.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRSSAttempts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRSSTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeJSON.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeErrors.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteLogDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteLogDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinAutoClearData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInfoDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogsDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelectionsDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBFTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplaySessionCounts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDebugDiagnostics.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBetDiagnostics.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRaceDiagnostics.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkManSelCount.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tcSettings
            // 
            this.tcSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcSettings.Location = new System.Drawing.Point(6, 6);
            this.tcSettings.Name = "tcSettings";
            this.tcSettings.SelectedTabPage = this.tpGeneral;
            this.tcSettings.Size = new System.Drawing.Size(642, 521);
            this.tcSettings.TabIndex = 0;
            this.tcSettings.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpGeneral,
            this.tpLiveOdds,
            this.tpBetting,
            this.tpSounds,
            this.tpShutdown,
            this.tpDiagnostics});
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.chkManSelCount);
            this.tpGeneral.Controls.Add(this.labelControl7);
            this.tpGeneral.Controls.Add(this.labelControl57);
            this.tpGeneral.Controls.Add(this.spinDogAutoCloseInPlay);
            this.tpGeneral.Controls.Add(this.labelControl58);
            this.tpGeneral.Controls.Add(this.labelControl59);
            this.tpGeneral.Controls.Add(this.labelControl60);
            this.tpGeneral.Controls.Add(this.spinDogAutoClose);
            this.tpGeneral.Controls.Add(this.labelControl61);
            this.tpGeneral.Controls.Add(this.labelControl62);
            this.tpGeneral.Controls.Add(this.labelControl63);
            this.tpGeneral.Controls.Add(this.spinDogAutoAdvance);
            this.tpGeneral.Controls.Add(this.chkEnable2FA);
            this.tpGeneral.Controls.Add(this.cbNHLiveTrigger);
            this.tpGeneral.Controls.Add(this.labelControl12);
            this.tpGeneral.Controls.Add(this.cbFlatLiveTrigger);
            this.tpGeneral.Controls.Add(this.labelControl11);
            this.tpGeneral.Controls.Add(this.labelControl56);
            this.tpGeneral.Controls.Add(this.chkSubDate);
            this.tpGeneral.Controls.Add(this.labelControl48);
            this.tpGeneral.Controls.Add(this.labelControl47);
            this.tpGeneral.Controls.Add(this.txtSpeedOnJumps);
            this.tpGeneral.Controls.Add(this.labelControl46);
            this.tpGeneral.Controls.Add(this.labelControl45);
            this.tpGeneral.Controls.Add(this.txtSpeedOnFlat);
            this.tpGeneral.Controls.Add(this.labelControl44);
            this.tpGeneral.Controls.Add(this.chkRankWithLayOdds);
            this.tpGeneral.Controls.Add(this.chkNewBackLayRatio);
            this.tpGeneral.Controls.Add(this.chkScreenWarning);
            this.tpGeneral.Controls.Add(this.chkShowLimitCounts);
            this.tpGeneral.Controls.Add(this.chkAutoSaveSettings);
            this.tpGeneral.Controls.Add(this.labelControl42);
            this.tpGeneral.Controls.Add(this.labelControl43);
            this.tpGeneral.Controls.Add(this.spinAutoCloseInPlay);
            this.tpGeneral.Controls.Add(this.chkUKTimeOnRaceGrid);
            this.tpGeneral.Controls.Add(this.chkIgnoreCourseType);
            this.tpGeneral.Controls.Add(this.chkCancelStrandedBets);
            this.tpGeneral.Controls.Add(this.labelControl41);
            this.tpGeneral.Controls.Add(this.chkIgnoreClass);
            this.tpGeneral.Controls.Add(this.labelControl40);
            this.tpGeneral.Controls.Add(this.labelControl39);
            this.tpGeneral.Controls.Add(this.labelControl38);
            this.tpGeneral.Controls.Add(this.labelControl35);
            this.tpGeneral.Controls.Add(this.labelControl36);
            this.tpGeneral.Controls.Add(this.labelControl37);
            this.tpGeneral.Controls.Add(this.spinAutoClose);
            this.tpGeneral.Controls.Add(this.labelControl32);
            this.tpGeneral.Controls.Add(this.labelControl33);
            this.tpGeneral.Controls.Add(this.labelControl34);
            this.tpGeneral.Controls.Add(this.spinAutoAdvance);
            this.tpGeneral.Controls.Add(this.labelControl30);
            this.tpGeneral.Controls.Add(this.chkForceRollover);
            this.tpGeneral.Controls.Add(this.chkFastDogSettleOnTrap);
            this.tpGeneral.Controls.Add(this.chkFastDogResults);
            this.tpGeneral.Controls.Add(this.chkNoAutoActivation);
            this.tpGeneral.Controls.Add(this.chkDisableColours);
            this.tpGeneral.Controls.Add(this.labelControl24);
            this.tpGeneral.Controls.Add(this.chkAllowExtendedOddsChecks);
            this.tpGeneral.Controls.Add(this.chkExtendedComms);
            this.tpGeneral.Controls.Add(this.labelControl23);
            this.tpGeneral.Controls.Add(this.chkLastMatchedOnInPlayPlace);
            this.tpGeneral.Controls.Add(this.cbSeparator);
            this.tpGeneral.Controls.Add(this.labelControl20);
            this.tpGeneral.Controls.Add(this.labelControl21);
            this.tpGeneral.Controls.Add(this.chkEnableAdvOverrides);
            this.tpGeneral.Controls.Add(this.chkSyncClocks);
            this.tpGeneral.Controls.Add(this.chkDisableRollover);
            this.tpGeneral.Controls.Add(this.chkNetCommission);
            this.tpGeneral.Controls.Add(this.chkMarketPL);
            this.tpGeneral.Controls.Add(this.chkDisplayLocalTime);
            this.tpGeneral.Controls.Add(this.chkDisplayUKTime);
            this.tpGeneral.Controls.Add(this.labelControl15);
            this.tpGeneral.Controls.Add(this.labelControl16);
            this.tpGeneral.Controls.Add(this.spinMaxWaitForResults);
            this.tpGeneral.Controls.Add(this.labelControl14);
            this.tpGeneral.Controls.Add(this.chkLastMatchedOnInPlay);
            this.tpGeneral.Controls.Add(this.labelControl10);
            this.tpGeneral.Controls.Add(this.labelControl5);
            this.tpGeneral.Controls.Add(this.spinThrottle);
            this.tpGeneral.Controls.Add(this.labelControl4);
            this.tpGeneral.Controls.Add(this.chkUseUKTime);
            this.tpGeneral.Controls.Add(this.chkEnableOverrides);
            this.tpGeneral.Controls.Add(this.labelControl3);
            this.tpGeneral.Controls.Add(this.chkLogErrors);
            this.tpGeneral.Controls.Add(this.chkMinimise);
            this.tpGeneral.Controls.Add(this.chkSplitProfits);
            this.tpGeneral.Controls.Add(this.chkResetSwitchToLive);
            this.tpGeneral.Controls.Add(this.chkShowBalance);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(640, 498);
            this.tpGeneral.Text = "General";
            // 
            // labelControl7
            // 
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.Location = new System.Drawing.Point(243, 226);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(116, 13);
            this.labelControl7.TabIndex = 100;
            this.labelControl7.Text = "Max wait (InPlay races):";
            // 
            // labelControl57
            // 
            this.labelControl57.Location = new System.Drawing.Point(409, 226);
            this.labelControl57.Name = "labelControl57";
            this.labelControl57.Size = new System.Drawing.Size(21, 13);
            this.labelControl57.TabIndex = 99;
            this.labelControl57.Text = "mins";
            // 
            // spinDogAutoCloseInPlay
            // 
            this.spinDogAutoCloseInPlay.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinDogAutoCloseInPlay.Enabled = false;
            this.spinDogAutoCloseInPlay.Location = new System.Drawing.Point(362, 223);
            this.spinDogAutoCloseInPlay.Name = "spinDogAutoCloseInPlay";
            this.spinDogAutoCloseInPlay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinDogAutoCloseInPlay.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinDogAutoCloseInPlay.Size = new System.Drawing.Size(41, 20);
            this.spinDogAutoCloseInPlay.TabIndex = 98;
            // 
            // labelControl58
            // 
            this.labelControl58.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl58.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl58.Appearance.Options.UseBackColor = true;
            this.labelControl58.Appearance.Options.UseFont = true;
            this.labelControl58.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl58.Location = new System.Drawing.Point(233, 188);
            this.labelControl58.Name = "labelControl58";
            this.labelControl58.Size = new System.Drawing.Size(207, 13);
            this.labelControl58.TabIndex = 97;
            this.labelControl58.Text = " Auto-close race (Dogs)";
            // 
            // labelControl59
            // 
            this.labelControl59.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl59.Location = new System.Drawing.Point(290, 207);
            this.labelControl59.Name = "labelControl59";
            this.labelControl59.Size = new System.Drawing.Size(69, 13);
            this.labelControl59.TabIndex = 96;
            this.labelControl59.Text = "Max wait time:";
            // 
            // labelControl60
            // 
            this.labelControl60.Location = new System.Drawing.Point(409, 207);
            this.labelControl60.Name = "labelControl60";
            this.labelControl60.Size = new System.Drawing.Size(21, 13);
            this.labelControl60.TabIndex = 95;
            this.labelControl60.Text = "mins";
            // 
            // spinDogAutoClose
            // 
            this.spinDogAutoClose.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinDogAutoClose.Location = new System.Drawing.Point(362, 204);
            this.spinDogAutoClose.Name = "spinDogAutoClose";
            this.spinDogAutoClose.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinDogAutoClose.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinDogAutoClose.Size = new System.Drawing.Size(41, 20);
            this.spinDogAutoClose.TabIndex = 94;
            // 
            // labelControl61
            // 
            this.labelControl61.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl61.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl61.Appearance.Options.UseBackColor = true;
            this.labelControl61.Appearance.Options.UseFont = true;
            this.labelControl61.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl61.Location = new System.Drawing.Point(233, 134);
            this.labelControl61.Name = "labelControl61";
            this.labelControl61.Size = new System.Drawing.Size(207, 13);
            this.labelControl61.TabIndex = 93;
            this.labelControl61.Text = " Auto-advance race (Dogs)";
            // 
            // labelControl62
            // 
            this.labelControl62.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl62.Location = new System.Drawing.Point(243, 153);
            this.labelControl62.Name = "labelControl62";
            this.labelControl62.Size = new System.Drawing.Size(69, 13);
            this.labelControl62.TabIndex = 92;
            this.labelControl62.Text = "Max wait time:";
            // 
            // labelControl63
            // 
            this.labelControl63.Location = new System.Drawing.Point(409, 153);
            this.labelControl63.Name = "labelControl63";
            this.labelControl63.Size = new System.Drawing.Size(21, 13);
            this.labelControl63.TabIndex = 91;
            this.labelControl63.Text = "mins";
            // 
            // spinDogAutoAdvance
            // 
            this.spinDogAutoAdvance.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinDogAutoAdvance.Location = new System.Drawing.Point(362, 150);
            this.spinDogAutoAdvance.Name = "spinDogAutoAdvance";
            this.spinDogAutoAdvance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinDogAutoAdvance.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinDogAutoAdvance.Size = new System.Drawing.Size(41, 20);
            this.spinDogAutoAdvance.TabIndex = 90;
            // 
            // chkEnable2FA
            // 
            this.chkEnable2FA.Location = new System.Drawing.Point(463, 325);
            this.chkEnable2FA.Name = "chkEnable2FA";
            this.chkEnable2FA.Properties.Caption = "Enable 2FA";
            this.chkEnable2FA.Size = new System.Drawing.Size(162, 19);
            this.chkEnable2FA.TabIndex = 89;
            // 
            // cbNHLiveTrigger
            // 
            this.cbNHLiveTrigger.EditValue = "At The Post (ATP)";
            this.cbNHLiveTrigger.Location = new System.Drawing.Point(323, 292);
            this.cbNHLiveTrigger.Name = "cbNHLiveTrigger";
            this.cbNHLiveTrigger.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbNHLiveTrigger.Properties.Items.AddRange(new object[] {
            "Going Down (GD)",
            "At The Post (ATP)"});
            this.cbNHLiveTrigger.Size = new System.Drawing.Size(117, 20);
            this.cbNHLiveTrigger.TabIndex = 88;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Options.UseTextOptions = true;
            this.labelControl12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl12.Location = new System.Drawing.Point(233, 295);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(84, 13);
            this.labelControl12.TabIndex = 87;
            this.labelControl12.Text = "National Hunt:";
            // 
            // cbFlatLiveTrigger
            // 
            this.cbFlatLiveTrigger.EditValue = "Going Behind (GB)";
            this.cbFlatLiveTrigger.Location = new System.Drawing.Point(323, 273);
            this.cbFlatLiveTrigger.Name = "cbFlatLiveTrigger";
            this.cbFlatLiveTrigger.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbFlatLiveTrigger.Properties.Items.AddRange(new object[] {
            "Going Down (GD)",
            "At The Post (ATP)",
            "Going Behind (GB)"});
            this.cbFlatLiveTrigger.Size = new System.Drawing.Size(117, 20);
            this.cbFlatLiveTrigger.TabIndex = 86;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Options.UseTextOptions = true;
            this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl11.Location = new System.Drawing.Point(233, 276);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(84, 13);
            this.labelControl11.TabIndex = 85;
            this.labelControl11.Text = "Turf/All Weather:";
            // 
            // labelControl56
            // 
            this.labelControl56.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl56.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl56.Appearance.Options.UseBackColor = true;
            this.labelControl56.Appearance.Options.UseFont = true;
            this.labelControl56.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl56.Location = new System.Drawing.Point(233, 256);
            this.labelControl56.Name = "labelControl56";
            this.labelControl56.Size = new System.Drawing.Size(207, 13);
            this.labelControl56.TabIndex = 84;
            this.labelControl56.Text = " Live Position Triggers";
            // 
            // chkSubDate
            // 
            this.chkSubDate.Location = new System.Drawing.Point(13, 185);
            this.chkSubDate.Name = "chkSubDate";
            this.chkSubDate.Properties.Caption = "Show subscription renewal date";
            this.chkSubDate.Size = new System.Drawing.Size(178, 19);
            this.chkSubDate.TabIndex = 83;
            // 
            // labelControl48
            // 
            this.labelControl48.Location = new System.Drawing.Point(328, 370);
            this.labelControl48.Name = "labelControl48";
            this.labelControl48.Size = new System.Drawing.Size(53, 13);
            this.labelControl48.TabIndex = 82;
            this.labelControl48.Text = "s per 100m";
            // 
            // labelControl47
            // 
            this.labelControl47.Location = new System.Drawing.Point(328, 351);
            this.labelControl47.Name = "labelControl47";
            this.labelControl47.Size = new System.Drawing.Size(53, 13);
            this.labelControl47.TabIndex = 81;
            this.labelControl47.Text = "s per 100m";
            // 
            // txtSpeedOnJumps
            // 
            this.txtSpeedOnJumps.EditValue = "7.5";
            this.txtSpeedOnJumps.Location = new System.Drawing.Point(280, 367);
            this.txtSpeedOnJumps.Name = "txtSpeedOnJumps";
            this.txtSpeedOnJumps.Size = new System.Drawing.Size(45, 20);
            this.txtSpeedOnJumps.TabIndex = 80;
            // 
            // labelControl46
            // 
            this.labelControl46.Location = new System.Drawing.Point(243, 370);
            this.labelControl46.Name = "labelControl46";
            this.labelControl46.Size = new System.Drawing.Size(34, 13);
            this.labelControl46.TabIndex = 79;
            this.labelControl46.Text = "Jumps:";
            // 
            // labelControl45
            // 
            this.labelControl45.Location = new System.Drawing.Point(255, 351);
            this.labelControl45.Name = "labelControl45";
            this.labelControl45.Size = new System.Drawing.Size(22, 13);
            this.labelControl45.TabIndex = 78;
            this.labelControl45.Text = "Flat:";
            // 
            // txtSpeedOnFlat
            // 
            this.txtSpeedOnFlat.EditValue = "6.0";
            this.txtSpeedOnFlat.Location = new System.Drawing.Point(280, 348);
            this.txtSpeedOnFlat.Name = "txtSpeedOnFlat";
            this.txtSpeedOnFlat.Size = new System.Drawing.Size(45, 20);
            this.txtSpeedOnFlat.TabIndex = 77;
            // 
            // labelControl44
            // 
            this.labelControl44.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl44.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl44.Appearance.Options.UseBackColor = true;
            this.labelControl44.Appearance.Options.UseFont = true;
            this.labelControl44.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl44.Location = new System.Drawing.Point(233, 332);
            this.labelControl44.Name = "labelControl44";
            this.labelControl44.Size = new System.Drawing.Size(207, 13);
            this.labelControl44.TabIndex = 76;
            this.labelControl44.Text = " Speed";
            // 
            // chkRankWithLayOdds
            // 
            this.chkRankWithLayOdds.Location = new System.Drawing.Point(242, 452);
            this.chkRankWithLayOdds.Name = "chkRankWithLayOdds";
            this.chkRankWithLayOdds.Properties.Caption = "Rank with lay odds";
            this.chkRankWithLayOdds.Size = new System.Drawing.Size(198, 19);
            this.chkRankWithLayOdds.TabIndex = 75;
            // 
            // chkNewBackLayRatio
            // 
            this.chkNewBackLayRatio.Location = new System.Drawing.Point(242, 434);
            this.chkNewBackLayRatio.Name = "chkNewBackLayRatio";
            this.chkNewBackLayRatio.Properties.Caption = "Use new back/lay ratio calculation";
            this.chkNewBackLayRatio.Size = new System.Drawing.Size(198, 19);
            this.chkNewBackLayRatio.TabIndex = 74;
            // 
            // chkScreenWarning
            // 
            this.chkScreenWarning.Location = new System.Drawing.Point(13, 167);
            this.chkScreenWarning.Name = "chkScreenWarning";
            this.chkScreenWarning.Properties.Caption = "Disable screen size warning";
            this.chkScreenWarning.Size = new System.Drawing.Size(162, 19);
            this.chkScreenWarning.TabIndex = 73;
            // 
            // chkShowLimitCounts
            // 
            this.chkShowLimitCounts.Location = new System.Drawing.Point(13, 149);
            this.chkShowLimitCounts.Name = "chkShowLimitCounts";
            this.chkShowLimitCounts.Properties.Caption = "Show current limit counts";
            this.chkShowLimitCounts.Size = new System.Drawing.Size(162, 19);
            this.chkShowLimitCounts.TabIndex = 72;
            // 
            // chkAutoSaveSettings
            // 
            this.chkAutoSaveSettings.Location = new System.Drawing.Point(463, 307);
            this.chkAutoSaveSettings.Name = "chkAutoSaveSettings";
            this.chkAutoSaveSettings.Properties.Caption = "Auto save settings files";
            this.chkAutoSaveSettings.Size = new System.Drawing.Size(162, 19);
            this.chkAutoSaveSettings.TabIndex = 71;
            // 
            // labelControl42
            // 
            this.labelControl42.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl42.Location = new System.Drawing.Point(243, 100);
            this.labelControl42.Name = "labelControl42";
            this.labelControl42.Size = new System.Drawing.Size(116, 13);
            this.labelControl42.TabIndex = 69;
            this.labelControl42.Text = "Max wait (InPlay races):";
            // 
            // labelControl43
            // 
            this.labelControl43.Location = new System.Drawing.Point(409, 100);
            this.labelControl43.Name = "labelControl43";
            this.labelControl43.Size = new System.Drawing.Size(21, 13);
            this.labelControl43.TabIndex = 68;
            this.labelControl43.Text = "mins";
            // 
            // spinAutoCloseInPlay
            // 
            this.spinAutoCloseInPlay.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinAutoCloseInPlay.Location = new System.Drawing.Point(362, 97);
            this.spinAutoCloseInPlay.Name = "spinAutoCloseInPlay";
            this.spinAutoCloseInPlay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinAutoCloseInPlay.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinAutoCloseInPlay.Size = new System.Drawing.Size(41, 20);
            this.spinAutoCloseInPlay.TabIndex = 67;
            // 
            // chkUKTimeOnRaceGrid
            // 
            this.chkUKTimeOnRaceGrid.Location = new System.Drawing.Point(29, 289);
            this.chkUKTimeOnRaceGrid.Name = "chkUKTimeOnRaceGrid";
            this.chkUKTimeOnRaceGrid.Properties.Caption = "Display UK time on race grid";
            this.chkUKTimeOnRaceGrid.Size = new System.Drawing.Size(162, 19);
            this.chkUKTimeOnRaceGrid.TabIndex = 66;
            // 
            // chkIgnoreCourseType
            // 
            this.chkIgnoreCourseType.Location = new System.Drawing.Point(13, 470);
            this.chkIgnoreCourseType.Name = "chkIgnoreCourseType";
            this.chkIgnoreCourseType.Properties.Caption = "Ignore course type (if not available)";
            this.chkIgnoreCourseType.Size = new System.Drawing.Size(198, 19);
            toolTipItem.Text = "Enable overriding critieria to be specified for manual selections";
            superToolTip.Items.Add(toolTipItem);
            this.chkIgnoreCourseType.SuperTip = superToolTip;
            this.chkIgnoreCourseType.TabIndex = 65;
            // 
            // chkCancelStrandedBets
            // 
            this.chkCancelStrandedBets.Location = new System.Drawing.Point(462, 96);
            this.chkCancelStrandedBets.Name = "chkCancelStrandedBets";
            this.chkCancelStrandedBets.Properties.Caption = "Cancel stranded bets";
            this.chkCancelStrandedBets.Size = new System.Drawing.Size(162, 19);
            this.chkCancelStrandedBets.TabIndex = 62;
            // 
            // labelControl41
            // 
            this.labelControl41.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl41.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl41.Appearance.Options.UseBackColor = true;
            this.labelControl41.Appearance.Options.UseFont = true;
            this.labelControl41.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl41.Location = new System.Drawing.Point(454, 62);
            this.labelControl41.Name = "labelControl41";
            this.labelControl41.Size = new System.Drawing.Size(177, 13);
            this.labelControl41.TabIndex = 61;
            this.labelControl41.Text = " Error Processing";
            // 
            // chkIgnoreClass
            // 
            this.chkIgnoreClass.Location = new System.Drawing.Point(13, 452);
            this.chkIgnoreClass.Name = "chkIgnoreClass";
            this.chkIgnoreClass.Properties.Caption = "Ignore class (if not available)";
            this.chkIgnoreClass.Size = new System.Drawing.Size(162, 19);
            toolTipItem2.Text = "Enable overriding critieria to be specified for manual selections";
            superToolTip2.Items.Add(toolTipItem2);
            this.chkIgnoreClass.SuperTip = superToolTip2;
            this.chkIgnoreClass.TabIndex = 60;
            // 
            // labelControl40
            // 
            this.labelControl40.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl40.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl40.Appearance.Options.UseBackColor = true;
            this.labelControl40.Appearance.Options.UseFont = true;
            this.labelControl40.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl40.Location = new System.Drawing.Point(5, 400);
            this.labelControl40.Name = "labelControl40";
            this.labelControl40.Size = new System.Drawing.Size(206, 13);
            this.labelControl40.TabIndex = 59;
            this.labelControl40.Text = " Criteria Processing";
            // 
            // labelControl39
            // 
            this.labelControl39.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl39.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl39.Appearance.Options.UseBackColor = true;
            this.labelControl39.Appearance.Options.UseFont = true;
            this.labelControl39.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl39.Location = new System.Drawing.Point(5, 256);
            this.labelControl39.Name = "labelControl39";
            this.labelControl39.Size = new System.Drawing.Size(206, 13);
            this.labelControl39.TabIndex = 58;
            this.labelControl39.Text = " Time";
            // 
            // labelControl38
            // 
            this.labelControl38.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl38.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl38.Appearance.Options.UseBackColor = true;
            this.labelControl38.Appearance.Options.UseFont = true;
            this.labelControl38.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl38.Location = new System.Drawing.Point(5, 8);
            this.labelControl38.Name = "labelControl38";
            this.labelControl38.Size = new System.Drawing.Size(206, 13);
            this.labelControl38.TabIndex = 57;
            this.labelControl38.Text = " Display";
            // 
            // labelControl35
            // 
            this.labelControl35.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl35.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl35.Appearance.Options.UseBackColor = true;
            this.labelControl35.Appearance.Options.UseFont = true;
            this.labelControl35.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl35.Location = new System.Drawing.Point(233, 62);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(207, 13);
            this.labelControl35.TabIndex = 56;
            this.labelControl35.Text = " Auto-close race (Horses)";
            // 
            // labelControl36
            // 
            this.labelControl36.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl36.Location = new System.Drawing.Point(290, 81);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(69, 13);
            this.labelControl36.TabIndex = 55;
            this.labelControl36.Text = "Max wait time:";
            // 
            // labelControl37
            // 
            this.labelControl37.Location = new System.Drawing.Point(409, 81);
            this.labelControl37.Name = "labelControl37";
            this.labelControl37.Size = new System.Drawing.Size(21, 13);
            this.labelControl37.TabIndex = 54;
            this.labelControl37.Text = "mins";
            // 
            // spinAutoClose
            // 
            this.spinAutoClose.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinAutoClose.Location = new System.Drawing.Point(362, 78);
            this.spinAutoClose.Name = "spinAutoClose";
            this.spinAutoClose.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinAutoClose.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinAutoClose.Size = new System.Drawing.Size(41, 20);
            this.spinAutoClose.TabIndex = 53;
            // 
            // labelControl32
            // 
            this.labelControl32.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl32.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl32.Appearance.Options.UseBackColor = true;
            this.labelControl32.Appearance.Options.UseFont = true;
            this.labelControl32.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl32.Location = new System.Drawing.Point(233, 8);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(207, 13);
            this.labelControl32.TabIndex = 52;
            this.labelControl32.Text = " Auto-advance race (Horses)";
            // 
            // labelControl33
            // 
            this.labelControl33.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl33.Location = new System.Drawing.Point(243, 27);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(69, 13);
            this.labelControl33.TabIndex = 51;
            this.labelControl33.Text = "Max wait time:";
            // 
            // labelControl34
            // 
            this.labelControl34.Location = new System.Drawing.Point(409, 27);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(21, 13);
            this.labelControl34.TabIndex = 50;
            this.labelControl34.Text = "mins";
            // 
            // spinAutoAdvance
            // 
            this.spinAutoAdvance.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinAutoAdvance.Location = new System.Drawing.Point(362, 24);
            this.spinAutoAdvance.Name = "spinAutoAdvance";
            this.spinAutoAdvance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinAutoAdvance.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinAutoAdvance.Size = new System.Drawing.Size(41, 20);
            this.spinAutoAdvance.TabIndex = 49;
            // 
            // labelControl30
            // 
            this.labelControl30.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl30.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl30.Appearance.Options.UseBackColor = true;
            this.labelControl30.Appearance.Options.UseFont = true;
            this.labelControl30.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl30.Location = new System.Drawing.Point(454, 256);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(177, 13);
            this.labelControl30.TabIndex = 48;
            this.labelControl30.Text = " Rollover/Login";
            // 
            // chkForceRollover
            // 
            this.chkForceRollover.Location = new System.Drawing.Point(463, 271);
            this.chkForceRollover.Name = "chkForceRollover";
            this.chkForceRollover.Properties.Caption = "Force rollover at midnight";
            this.chkForceRollover.Size = new System.Drawing.Size(162, 19);
            this.chkForceRollover.TabIndex = 47;
            // 
            // chkFastDogSettleOnTrap
            // 
            this.chkFastDogSettleOnTrap.Location = new System.Drawing.Point(678, 170);
            this.chkFastDogSettleOnTrap.Name = "chkFastDogSettleOnTrap";
            this.chkFastDogSettleOnTrap.Properties.Caption = "Settle on Trap number";
            this.chkFastDogSettleOnTrap.Size = new System.Drawing.Size(149, 19);
            this.chkFastDogSettleOnTrap.TabIndex = 46;
            this.chkFastDogSettleOnTrap.Visible = false;
            // 
            // chkFastDogResults
            // 
            this.chkFastDogResults.Location = new System.Drawing.Point(661, 152);
            this.chkFastDogResults.Name = "chkFastDogResults";
            this.chkFastDogResults.Properties.Caption = "Enable fast dog results";
            this.chkFastDogResults.Size = new System.Drawing.Size(176, 19);
            this.chkFastDogResults.TabIndex = 45;
            this.chkFastDogResults.Visible = false;
            this.chkFastDogResults.CheckedChanged += new System.EventHandler(this.chkFastDogResults_CheckedChanged);
            // 
            // chkNoAutoActivation
            // 
            this.chkNoAutoActivation.Location = new System.Drawing.Point(463, 168);
            this.chkNoAutoActivation.Name = "chkNoAutoActivation";
            this.chkNoAutoActivation.Properties.Caption = "Don\'t reactivate ACTIVE tabs";
            this.chkNoAutoActivation.Size = new System.Drawing.Size(170, 19);
            this.chkNoAutoActivation.TabIndex = 44;
            // 
            // chkDisableColours
            // 
            this.chkDisableColours.Location = new System.Drawing.Point(13, 113);
            this.chkDisableColours.Name = "chkDisableColours";
            this.chkDisableColours.Properties.Caption = "Disable coloured tabs";
            this.chkDisableColours.Size = new System.Drawing.Size(176, 19);
            this.chkDisableColours.TabIndex = 43;
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl24.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl24.Appearance.Options.UseBackColor = true;
            this.labelControl24.Appearance.Options.UseFont = true;
            this.labelControl24.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl24.Location = new System.Drawing.Point(233, 400);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(207, 13);
            this.labelControl24.TabIndex = 42;
            this.labelControl24.Text = " Odds";
            // 
            // chkAllowExtendedOddsChecks
            // 
            this.chkAllowExtendedOddsChecks.Location = new System.Drawing.Point(242, 416);
            this.chkAllowExtendedOddsChecks.Name = "chkAllowExtendedOddsChecks";
            this.chkAllowExtendedOddsChecks.Properties.Caption = "Allow 2nd/3rd best checks";
            this.chkAllowExtendedOddsChecks.Size = new System.Drawing.Size(182, 19);
            this.chkAllowExtendedOddsChecks.TabIndex = 41;
            // 
            // chkExtendedComms
            // 
            this.chkExtendedComms.Location = new System.Drawing.Point(13, 95);
            this.chkExtendedComms.Name = "chkExtendedComms";
            this.chkExtendedComms.Properties.Caption = "Extended commentary";
            this.chkExtendedComms.Size = new System.Drawing.Size(176, 19);
            this.chkExtendedComms.TabIndex = 40;
            // 
            // labelControl23
            // 
            this.labelControl23.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl23.Location = new System.Drawing.Point(652, 114);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(141, 13);
            this.labelControl23.TabIndex = 39;
            this.labelControl23.Text = "RSS Results Processing";
            this.labelControl23.Visible = false;
            // 
            // chkLastMatchedOnInPlayPlace
            // 
            this.chkLastMatchedOnInPlayPlace.Location = new System.Drawing.Point(661, 85);
            this.chkLastMatchedOnInPlayPlace.Name = "chkLastMatchedOnInPlayPlace";
            this.chkLastMatchedOnInPlayPlace.Properties.Caption = "Use last odds for Place markets";
            this.chkLastMatchedOnInPlayPlace.Size = new System.Drawing.Size(182, 19);
            this.chkLastMatchedOnInPlayPlace.TabIndex = 38;
            this.chkLastMatchedOnInPlayPlace.Visible = false;
            // 
            // cbSeparator
            // 
            this.cbSeparator.EditValue = "comma (,)";
            this.cbSeparator.Location = new System.Drawing.Point(539, 24);
            this.cbSeparator.Name = "cbSeparator";
            this.cbSeparator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSeparator.Properties.Items.AddRange(new object[] {
            "comma (,)",
            "pipe (|)"});
            this.cbSeparator.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSeparator.Size = new System.Drawing.Size(79, 20);
            this.cbSeparator.TabIndex = 37;
            // 
            // labelControl20
            // 
            this.labelControl20.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl20.Location = new System.Drawing.Point(464, 27);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(69, 13);
            this.labelControl20.TabIndex = 36;
            this.labelControl20.Text = "Separator:";
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl21.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl21.Appearance.Options.UseBackColor = true;
            this.labelControl21.Appearance.Options.UseFont = true;
            this.labelControl21.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl21.Location = new System.Drawing.Point(454, 8);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(177, 13);
            this.labelControl21.TabIndex = 35;
            this.labelControl21.Text = " Selection Files";
            // 
            // chkEnableAdvOverrides
            // 
            this.chkEnableAdvOverrides.Enabled = false;
            this.chkEnableAdvOverrides.Location = new System.Drawing.Point(29, 432);
            this.chkEnableAdvOverrides.Name = "chkEnableAdvOverrides";
            this.chkEnableAdvOverrides.Properties.Caption = "Enable advanced overrides";
            this.chkEnableAdvOverrides.Size = new System.Drawing.Size(162, 19);
            toolTipItem3.Text = "Enable overriding critieria to be specified for manual selections";
            superToolTip3.Items.Add(toolTipItem3);
            this.chkEnableAdvOverrides.SuperTip = superToolTip3;
            this.chkEnableAdvOverrides.TabIndex = 34;
            // 
            // chkSyncClocks
            // 
            this.chkSyncClocks.Location = new System.Drawing.Point(13, 343);
            this.chkSyncClocks.Name = "chkSyncClocks";
            this.chkSyncClocks.Properties.Caption = "Synchronise clocks every hour";
            this.chkSyncClocks.Size = new System.Drawing.Size(176, 19);
            this.chkSyncClocks.TabIndex = 33;
            // 
            // chkDisableRollover
            // 
            this.chkDisableRollover.Location = new System.Drawing.Point(463, 289);
            this.chkDisableRollover.Name = "chkDisableRollover";
            this.chkDisableRollover.Properties.Caption = "Disable rollover to new day";
            this.chkDisableRollover.Size = new System.Drawing.Size(162, 19);
            this.chkDisableRollover.TabIndex = 32;
            // 
            // chkNetCommission
            // 
            this.chkNetCommission.Location = new System.Drawing.Point(13, 77);
            this.chkNetCommission.Name = "chkNetCommission";
            this.chkNetCommission.Properties.Caption = "Display results net commission";
            this.chkNetCommission.Size = new System.Drawing.Size(176, 19);
            toolTipItem4.Text = "Enable overriding critieria to be specified for manual selections";
            superToolTip4.Items.Add(toolTipItem4);
            this.chkNetCommission.SuperTip = superToolTip4;
            this.chkNetCommission.TabIndex = 31;
            // 
            // chkMarketPL
            // 
            this.chkMarketPL.Location = new System.Drawing.Point(13, 59);
            this.chkMarketPL.Name = "chkMarketPL";
            this.chkMarketPL.Properties.Caption = "Enable market profit/loss";
            this.chkMarketPL.Size = new System.Drawing.Size(162, 19);
            toolTipItem5.Text = "Enable overriding critieria to be specified for manual selections";
            superToolTip5.Items.Add(toolTipItem5);
            this.chkMarketPL.SuperTip = superToolTip5;
            this.chkMarketPL.TabIndex = 30;
            // 
            // chkDisplayLocalTime
            // 
            this.chkDisplayLocalTime.Location = new System.Drawing.Point(13, 325);
            this.chkDisplayLocalTime.Name = "chkDisplayLocalTime";
            this.chkDisplayLocalTime.Properties.Caption = "Display local time";
            this.chkDisplayLocalTime.Size = new System.Drawing.Size(162, 19);
            this.chkDisplayLocalTime.TabIndex = 29;
            // 
            // chkDisplayUKTime
            // 
            this.chkDisplayUKTime.Location = new System.Drawing.Point(13, 307);
            this.chkDisplayUKTime.Name = "chkDisplayUKTime";
            this.chkDisplayUKTime.Properties.Caption = "Display UK time";
            this.chkDisplayUKTime.Size = new System.Drawing.Size(162, 19);
            this.chkDisplayUKTime.TabIndex = 28;
            // 
            // labelControl15
            // 
            this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl15.Location = new System.Drawing.Point(709, 133);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(69, 13);
            this.labelControl15.TabIndex = 27;
            this.labelControl15.Text = "Max wait time:";
            this.labelControl15.Visible = false;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(828, 133);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(21, 13);
            this.labelControl16.TabIndex = 26;
            this.labelControl16.Text = "mins";
            // 
            // spinMaxWaitForResults
            // 
            this.spinMaxWaitForResults.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinMaxWaitForResults.Location = new System.Drawing.Point(781, 130);
            this.spinMaxWaitForResults.Name = "spinMaxWaitForResults";
            this.spinMaxWaitForResults.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMaxWaitForResults.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinMaxWaitForResults.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMaxWaitForResults.Size = new System.Drawing.Size(41, 20);
            this.spinMaxWaitForResults.TabIndex = 25;
            this.spinMaxWaitForResults.Visible = false;
            // 
            // labelControl14
            // 
            this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl14.Location = new System.Drawing.Point(652, 51);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(141, 13);
            this.labelControl14.TabIndex = 24;
            this.labelControl14.Text = "InPlay Results Processing";
            this.labelControl14.Visible = false;
            // 
            // chkLastMatchedOnInPlay
            // 
            this.chkLastMatchedOnInPlay.Location = new System.Drawing.Point(661, 67);
            this.chkLastMatchedOnInPlay.Name = "chkLastMatchedOnInPlay";
            this.chkLastMatchedOnInPlay.Properties.Caption = "Use last odds for Win markets";
            this.chkLastMatchedOnInPlay.Size = new System.Drawing.Size(182, 19);
            this.chkLastMatchedOnInPlay.TabIndex = 23;
            this.chkLastMatchedOnInPlay.Visible = false;
            // 
            // labelControl10
            // 
            this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl10.Location = new System.Drawing.Point(662, 27);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(69, 13);
            this.labelControl10.TabIndex = 22;
            this.labelControl10.Text = "Max requests:";
            this.labelControl10.Visible = false;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(784, 27);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(35, 13);
            this.labelControl5.TabIndex = 17;
            this.labelControl5.Text = "per sec";
            this.labelControl5.Visible = false;
            // 
            // spinThrottle
            // 
            this.spinThrottle.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinThrottle.Location = new System.Drawing.Point(737, 24);
            this.spinThrottle.Name = "spinThrottle";
            this.spinThrottle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinThrottle.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinThrottle.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinThrottle.Size = new System.Drawing.Size(41, 20);
            this.spinThrottle.TabIndex = 9;
            this.spinThrottle.Visible = false;
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.Location = new System.Drawing.Point(652, 8);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(114, 13);
            this.labelControl4.TabIndex = 15;
            this.labelControl4.Text = "Data request throttling:";
            this.labelControl4.Visible = false;
            // 
            // chkUseUKTime
            // 
            this.chkUseUKTime.Location = new System.Drawing.Point(13, 271);
            this.chkUseUKTime.Name = "chkUseUKTime";
            this.chkUseUKTime.Properties.Caption = "Use UK time";
            this.chkUseUKTime.Size = new System.Drawing.Size(162, 19);
            this.chkUseUKTime.TabIndex = 2;
            this.chkUseUKTime.CheckedChanged += new System.EventHandler(this.chkUseUKTime_CheckedChanged);
            // 
            // chkEnableOverrides
            // 
            this.chkEnableOverrides.Location = new System.Drawing.Point(13, 415);
            this.chkEnableOverrides.Name = "chkEnableOverrides";
            this.chkEnableOverrides.Properties.Caption = "Enable overrides";
            this.chkEnableOverrides.Size = new System.Drawing.Size(162, 19);
            toolTipItem6.Text = "Enable overriding critieria to be specified for manual selections";
            superToolTip6.Items.Add(toolTipItem6);
            this.chkEnableOverrides.SuperTip = superToolTip6;
            this.chkEnableOverrides.TabIndex = 3;
            this.chkEnableOverrides.CheckedChanged += new System.EventHandler(this.chkEnableOverrides_CheckedChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.Options.UseBackColor = true;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new System.Drawing.Point(454, 134);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(177, 13);
            this.labelControl3.TabIndex = 14;
            this.labelControl3.Text = " Auto re-start on new session";
            // 
            // chkLogErrors
            // 
            this.chkLogErrors.Location = new System.Drawing.Point(462, 78);
            this.chkLogErrors.Name = "chkLogErrors";
            this.chkLogErrors.Properties.Caption = "Log errors to file";
            this.chkLogErrors.Size = new System.Drawing.Size(162, 19);
            this.chkLogErrors.TabIndex = 6;
            // 
            // chkMinimise
            // 
            this.chkMinimise.Location = new System.Drawing.Point(13, 131);
            this.chkMinimise.Name = "chkMinimise";
            this.chkMinimise.Properties.Caption = "Minimise to system tray";
            this.chkMinimise.Size = new System.Drawing.Size(162, 19);
            this.chkMinimise.TabIndex = 5;
            // 
            // chkSplitProfits
            // 
            this.chkSplitProfits.Location = new System.Drawing.Point(13, 41);
            this.chkSplitProfits.Name = "chkSplitProfits";
            this.chkSplitProfits.Properties.Caption = "Show separate Live and Test profits";
            this.chkSplitProfits.Size = new System.Drawing.Size(201, 19);
            this.chkSplitProfits.TabIndex = 1;
            // 
            // chkResetSwitchToLive
            // 
            this.chkResetSwitchToLive.Location = new System.Drawing.Point(463, 150);
            this.chkResetSwitchToLive.Name = "chkResetSwitchToLive";
            this.chkResetSwitchToLive.Properties.Caption = "Reset SWITCH systems to live";
            this.chkResetSwitchToLive.Size = new System.Drawing.Size(170, 19);
            this.chkResetSwitchToLive.TabIndex = 7;
            // 
            // chkShowBalance
            // 
            this.chkShowBalance.Location = new System.Drawing.Point(13, 23);
            this.chkShowBalance.Name = "chkShowBalance";
            this.chkShowBalance.Properties.Caption = "Show balance on main screen";
            this.chkShowBalance.Size = new System.Drawing.Size(201, 19);
            this.chkShowBalance.TabIndex = 0;
            // 
            // tpLiveOdds
            // 
            this.tpLiveOdds.Controls.Add(this.labSLStatus);
            this.tpLiveOdds.Controls.Add(this.chkDisableSL);
            this.tpLiveOdds.Controls.Add(this.chkFallbackToBetfairOdds);
            this.tpLiveOdds.Controls.Add(this.labelControl13);
            this.tpLiveOdds.Controls.Add(this.labelControl9);
            this.tpLiveOdds.Controls.Add(this.spinLiveOddsPeriod);
            this.tpLiveOdds.Controls.Add(this.labelControl8);
            this.tpLiveOdds.Name = "tpLiveOdds";
            this.tpLiveOdds.Size = new System.Drawing.Size(640, 498);
            this.tpLiveOdds.Text = "Live Odds";
            // 
            // labSLStatus
            // 
            this.labSLStatus.Location = new System.Drawing.Point(186, 15);
            this.labSLStatus.Name = "labSLStatus";
            this.labSLStatus.Size = new System.Drawing.Size(130, 13);
            this.labSLStatus.TabIndex = 35;
            this.labSLStatus.Text = "[Current Status: Unknown]";
            // 
            // chkDisableSL
            // 
            this.chkDisableSL.Location = new System.Drawing.Point(5, 12);
            this.chkDisableSL.Name = "chkDisableSL";
            this.chkDisableSL.Properties.Caption = "Disable access to Sporting Life";
            this.chkDisableSL.Size = new System.Drawing.Size(175, 19);
            this.chkDisableSL.TabIndex = 33;
            this.chkDisableSL.CheckedChanged += new System.EventHandler(this.chkDisableSL_CheckedChanged);
            // 
            // chkFallbackToBetfairOdds
            // 
            this.chkFallbackToBetfairOdds.Location = new System.Drawing.Point(404, 39);
            this.chkFallbackToBetfairOdds.Name = "chkFallbackToBetfairOdds";
            this.chkFallbackToBetfairOdds.Properties.Caption = "Fallback to Betfair odds";
            this.chkFallbackToBetfairOdds.Size = new System.Drawing.Size(142, 19);
            this.chkFallbackToBetfairOdds.TabIndex = 32;
            // 
            // labelControl13
            // 
            this.labelControl13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl13.Location = new System.Drawing.Point(280, 42);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(129, 13);
            this.labelControl13.TabIndex = 31;
            this.labelControl13.Text = "If live odds not available:";
            // 
            // labelControl9
            // 
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl9.Location = new System.Drawing.Point(160, 42);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(23, 13);
            this.labelControl9.TabIndex = 25;
            this.labelControl9.Text = "secs";
            // 
            // spinLiveOddsPeriod
            // 
            this.spinLiveOddsPeriod.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinLiveOddsPeriod.Location = new System.Drawing.Point(113, 39);
            this.spinLiveOddsPeriod.Name = "spinLiveOddsPeriod";
            this.spinLiveOddsPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinLiveOddsPeriod.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinLiveOddsPeriod.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinLiveOddsPeriod.Size = new System.Drawing.Size(41, 20);
            this.spinLiveOddsPeriod.TabIndex = 24;
            // 
            // labelControl8
            // 
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl8.Location = new System.Drawing.Point(7, 42);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(112, 13);
            this.labelControl8.TabIndex = 23;
            this.labelControl8.Text = "Gather odds every:";
            // 
            // tpBetting
            // 
            this.tpBetting.Controls.Add(this.chkBelowMinNoMaxMatch);
            this.tpBetting.Controls.Add(this.panelControl2);
            this.tpBetting.Controls.Add(this.chkMaxMatching);
            this.tpBetting.Controls.Add(this.panelControl1);
            this.tpBetting.Name = "tpBetting";
            this.tpBetting.Size = new System.Drawing.Size(640, 498);
            this.tpBetting.Text = "Betting";
            // 
            // chkBelowMinNoMaxMatch
            // 
            this.chkBelowMinNoMaxMatch.Enabled = false;
            this.chkBelowMinNoMaxMatch.Location = new System.Drawing.Point(23, 240);
            this.chkBelowMinNoMaxMatch.Name = "chkBelowMinNoMaxMatch";
            this.chkBelowMinNoMaxMatch.Properties.Caption = "Disable for below-min stakes";
            this.chkBelowMinNoMaxMatch.Size = new System.Drawing.Size(173, 19);
            this.chkBelowMinNoMaxMatch.TabIndex = 33;
            this.chkBelowMinNoMaxMatch.Visible = false;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.labelControl66);
            this.panelControl2.Controls.Add(this.labelControl65);
            this.panelControl2.Controls.Add(this.labelControl64);
            this.panelControl2.Controls.Add(this.labelControl53);
            this.panelControl2.Controls.Add(this.labelControl52);
            this.panelControl2.Controls.Add(this.labelControl51);
            this.panelControl2.Controls.Add(this.labelControl50);
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Controls.Add(this.chkAllowRecoveryStaking);
            this.panelControl2.Controls.Add(this.labelControl2);
            this.panelControl2.Location = new System.Drawing.Point(5, 5);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(626, 209);
            this.panelControl2.TabIndex = 32;
            // 
            // labelControl66
            // 
            this.labelControl66.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl66.Appearance.Options.UseForeColor = true;
            this.labelControl66.Appearance.Options.UseTextOptions = true;
            this.labelControl66.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl66.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl66.Location = new System.Drawing.Point(20, 132);
            this.labelControl66.Name = "labelControl66";
            this.labelControl66.Size = new System.Drawing.Size(577, 13);
            this.labelControl66.TabIndex = 23;
            this.labelControl66.Text = "enabled.";
            // 
            // labelControl65
            // 
            this.labelControl65.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl65.Appearance.Options.UseForeColor = true;
            this.labelControl65.Appearance.Options.UseTextOptions = true;
            this.labelControl65.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl65.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl65.Location = new System.Drawing.Point(20, 119);
            this.labelControl65.Name = "labelControl65";
            this.labelControl65.Size = new System.Drawing.Size(577, 13);
            this.labelControl65.TabIndex = 22;
            this.labelControl65.Text = "then you should use non-recovery staking plans. It might be possible to use recov" +
    "ery staking plans if dutching is";
            // 
            // labelControl64
            // 
            this.labelControl64.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl64.Appearance.Options.UseForeColor = true;
            this.labelControl64.Appearance.Options.UseTextOptions = true;
            this.labelControl64.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl64.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl64.Location = new System.Drawing.Point(20, 104);
            this.labelControl64.Name = "labelControl64";
            this.labelControl64.Size = new System.Drawing.Size(577, 13);
            this.labelControl64.TabIndex = 21;
            this.labelControl64.Text = "Recovery staking plans are designed for use with single selections. If your syste" +
    "m generates multiple selections per race";
            // 
            // labelControl53
            // 
            this.labelControl53.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl53.Appearance.Options.UseForeColor = true;
            this.labelControl53.Appearance.Options.UseTextOptions = true;
            this.labelControl53.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl53.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl53.Location = new System.Drawing.Point(20, 87);
            this.labelControl53.Name = "labelControl53";
            this.labelControl53.Size = new System.Drawing.Size(577, 13);
            this.labelControl53.TabIndex = 20;
            this.labelControl53.Text = "Recovery staking may be adversely affected by delays to races/race meetings.";
            // 
            // labelControl52
            // 
            this.labelControl52.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl52.Appearance.Options.UseForeColor = true;
            this.labelControl52.Appearance.Options.UseTextOptions = true;
            this.labelControl52.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl52.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl52.Location = new System.Drawing.Point(20, 71);
            this.labelControl52.Name = "labelControl52";
            this.labelControl52.Size = new System.Drawing.Size(577, 13);
            this.labelControl52.TabIndex = 19;
            this.labelControl52.Text = "Recovery staking is dependent upon Betfair settling the results of previous bets " +
    "before another bet can be placed.";
            // 
            // labelControl51
            // 
            this.labelControl51.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl51.Appearance.Options.UseForeColor = true;
            this.labelControl51.Appearance.Options.UseTextOptions = true;
            this.labelControl51.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl51.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl51.Location = new System.Drawing.Point(20, 55);
            this.labelControl51.Name = "labelControl51";
            this.labelControl51.Size = new System.Drawing.Size(577, 13);
            this.labelControl51.TabIndex = 18;
            this.labelControl51.Text = "It is not possible to guarantee that recoveries will be completed and this may l" +
    "ead to further losses.";
            // 
            // labelControl50
            // 
            this.labelControl50.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl50.Appearance.Options.UseForeColor = true;
            this.labelControl50.Appearance.Options.UseTextOptions = true;
            this.labelControl50.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl50.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl50.Location = new System.Drawing.Point(5, 38);
            this.labelControl50.Name = "labelControl50";
            this.labelControl50.Size = new System.Drawing.Size(616, 13);
            this.labelControl50.TabIndex = 17;
            this.labelControl50.Text = "When using recovery-based staking, please be aware:";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(5, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(616, 31);
            this.labelControl1.TabIndex = 15;
            this.labelControl1.Text = "The Gambling Commission requires explicit approval to use staking plans that adju" +
    "st the stake to compensate for previous losses.";
            // 
            // chkAllowRecoveryStaking
            // 
            this.chkAllowRecoveryStaking.Location = new System.Drawing.Point(3, 182);
            this.chkAllowRecoveryStaking.Name = "chkAllowRecoveryStaking";
            this.chkAllowRecoveryStaking.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.chkAllowRecoveryStaking.Properties.Appearance.Options.UseForeColor = true;
            this.chkAllowRecoveryStaking.Properties.Caption = "Enable recovery staking plans";
            this.chkAllowRecoveryStaking.Size = new System.Drawing.Size(188, 19);
            this.chkAllowRecoveryStaking.TabIndex = 14;
            this.chkAllowRecoveryStaking.CheckedChanged += new System.EventHandler(this.chkAllowRecoveryStaking_CheckedChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Location = new System.Drawing.Point(5, 159);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(616, 13);
            this.labelControl2.TabIndex = 16;
            this.labelControl2.Text = "I have read and understood the information presented above and wish to activate r" +
    "ecovery-based staking:";
            // 
            // chkMaxMatching
            // 
            this.chkMaxMatching.Location = new System.Drawing.Point(8, 220);
            this.chkMaxMatching.Name = "chkMaxMatching";
            this.chkMaxMatching.Properties.Caption = "Maximise chances of matching";
            this.chkMaxMatching.Size = new System.Drawing.Size(188, 19);
            this.chkMaxMatching.TabIndex = 31;
            this.chkMaxMatching.Visible = false;
            this.chkMaxMatching.CheckedChanged += new System.EventHandler(this.chkMaxMatching_CheckedChanged);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl17);
            this.panelControl1.Controls.Add(this.panRetries);
            this.panelControl1.Controls.Add(this.radioGroup1);
            this.panelControl1.Location = new System.Drawing.Point(228, 224);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(200, 106);
            this.panelControl1.TabIndex = 30;
            this.panelControl1.Visible = false;
            // 
            // labelControl17
            // 
            this.labelControl17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl17.Location = new System.Drawing.Point(6, 6);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(87, 13);
            this.labelControl17.TabIndex = 25;
            this.labelControl17.Text = "Unmatched Bets";
            // 
            // panRetries
            // 
            this.panRetries.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panRetries.Controls.Add(this.spinRetries);
            this.panRetries.Controls.Add(this.labelControl18);
            this.panRetries.Enabled = false;
            this.panRetries.Location = new System.Drawing.Point(42, 70);
            this.panRetries.Name = "panRetries";
            this.panRetries.Size = new System.Drawing.Size(111, 26);
            this.panRetries.TabIndex = 29;
            // 
            // spinRetries
            // 
            this.spinRetries.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRetries.Location = new System.Drawing.Point(75, 3);
            this.spinRetries.Name = "spinRetries";
            this.spinRetries.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRetries.Properties.MaxValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinRetries.Size = new System.Drawing.Size(31, 20);
            this.spinRetries.TabIndex = 28;
            // 
            // labelControl18
            // 
            this.labelControl18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl18.Location = new System.Drawing.Point(5, 6);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(74, 13);
            this.labelControl18.TabIndex = 27;
            this.labelControl18.Text = "No. of retries:";
            // 
            // radioGroup1
            // 
            this.radioGroup1.EditValue = 0;
            this.radioGroup1.Location = new System.Drawing.Point(21, 20);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Leave"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Kill"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Retry")});
            this.radioGroup1.Size = new System.Drawing.Size(100, 58);
            this.radioGroup1.TabIndex = 26;
            // 
            // tpSounds
            // 
            this.tpSounds.Controls.Add(this.btnTestSettled);
            this.tpSounds.Controls.Add(this.btnTestMatched);
            this.tpSounds.Controls.Add(this.btnTestInPlay);
            this.tpSounds.Controls.Add(this.btnTestMonitoring);
            this.tpSounds.Controls.Add(this.btnTestError);
            this.tpSounds.Controls.Add(this.bedSettledBetSound);
            this.tpSounds.Controls.Add(this.chkPlaySettledBetSound);
            this.tpSounds.Controls.Add(this.bedMatchedBetSound);
            this.tpSounds.Controls.Add(this.chkPlayMatchedBetSound);
            this.tpSounds.Controls.Add(this.bedInPlaySound);
            this.tpSounds.Controls.Add(this.chkPlayInPlaySound);
            this.tpSounds.Controls.Add(this.bedMonitoringSound);
            this.tpSounds.Controls.Add(this.chkPlayMonitoringSound);
            this.tpSounds.Controls.Add(this.bedErrorSound);
            this.tpSounds.Controls.Add(this.chkPlayErrorSound);
            this.tpSounds.Name = "tpSounds";
            this.tpSounds.Size = new System.Drawing.Size(640, 498);
            this.tpSounds.Text = "Sounds";
            // 
            // btnTestSettled
            // 
            this.btnTestSettled.Enabled = false;
            this.btnTestSettled.Location = new System.Drawing.Point(547, 196);
            this.btnTestSettled.Name = "btnTestSettled";
            this.btnTestSettled.Size = new System.Drawing.Size(75, 23);
            this.btnTestSettled.TabIndex = 14;
            this.btnTestSettled.Text = "TEST";
            this.btnTestSettled.Click += new System.EventHandler(this.btnTestSettled_Click);
            // 
            // btnTestMatched
            // 
            this.btnTestMatched.Enabled = false;
            this.btnTestMatched.Location = new System.Drawing.Point(547, 152);
            this.btnTestMatched.Name = "btnTestMatched";
            this.btnTestMatched.Size = new System.Drawing.Size(75, 23);
            this.btnTestMatched.TabIndex = 13;
            this.btnTestMatched.Text = "TEST";
            this.btnTestMatched.Click += new System.EventHandler(this.btnTestMatched_Click);
            // 
            // btnTestInPlay
            // 
            this.btnTestInPlay.Enabled = false;
            this.btnTestInPlay.Location = new System.Drawing.Point(547, 108);
            this.btnTestInPlay.Name = "btnTestInPlay";
            this.btnTestInPlay.Size = new System.Drawing.Size(75, 23);
            this.btnTestInPlay.TabIndex = 12;
            this.btnTestInPlay.Text = "TEST";
            this.btnTestInPlay.Click += new System.EventHandler(this.btnTestInPlay_Click);
            // 
            // btnTestMonitoring
            // 
            this.btnTestMonitoring.Enabled = false;
            this.btnTestMonitoring.Location = new System.Drawing.Point(547, 64);
            this.btnTestMonitoring.Name = "btnTestMonitoring";
            this.btnTestMonitoring.Size = new System.Drawing.Size(75, 23);
            this.btnTestMonitoring.TabIndex = 11;
            this.btnTestMonitoring.Text = "TEST";
            this.btnTestMonitoring.Click += new System.EventHandler(this.btnTestMonitoring_Click);
            // 
            // btnTestError
            // 
            this.btnTestError.Enabled = false;
            this.btnTestError.Location = new System.Drawing.Point(547, 20);
            this.btnTestError.Name = "btnTestError";
            this.btnTestError.Size = new System.Drawing.Size(75, 23);
            this.btnTestError.TabIndex = 10;
            this.btnTestError.Text = "TEST";
            this.btnTestError.Click += new System.EventHandler(this.btnTestError_Click);
            // 
            // bedSettledBetSound
            // 
            this.bedSettledBetSound.Enabled = false;
            this.bedSettledBetSound.Location = new System.Drawing.Point(19, 198);
            this.bedSettledBetSound.Name = "bedSettledBetSound";
            this.bedSettledBetSound.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.bedSettledBetSound.Properties.Appearance.Options.UseBackColor = true;
            this.bedSettledBetSound.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.bedSettledBetSound.Size = new System.Drawing.Size(522, 20);
            this.bedSettledBetSound.TabIndex = 9;
            this.bedSettledBetSound.Click += new System.EventHandler(this.bedSettledBetSound_Click);
            // 
            // chkPlaySettledBetSound
            // 
            this.chkPlaySettledBetSound.Location = new System.Drawing.Point(3, 180);
            this.chkPlaySettledBetSound.Name = "chkPlaySettledBetSound";
            this.chkPlaySettledBetSound.Properties.Caption = "Play a sound when a bet is setttled";
            this.chkPlaySettledBetSound.Size = new System.Drawing.Size(237, 19);
            this.chkPlaySettledBetSound.TabIndex = 8;
            this.chkPlaySettledBetSound.Click += new System.EventHandler(this.chkPlaySettledBetSound_Click);
            // 
            // bedMatchedBetSound
            // 
            this.bedMatchedBetSound.Enabled = false;
            this.bedMatchedBetSound.Location = new System.Drawing.Point(19, 154);
            this.bedMatchedBetSound.Name = "bedMatchedBetSound";
            this.bedMatchedBetSound.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.bedMatchedBetSound.Properties.Appearance.Options.UseBackColor = true;
            this.bedMatchedBetSound.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.bedMatchedBetSound.Size = new System.Drawing.Size(522, 20);
            this.bedMatchedBetSound.TabIndex = 7;
            this.bedMatchedBetSound.Click += new System.EventHandler(this.bedMatchedBetSound_Click);
            // 
            // chkPlayMatchedBetSound
            // 
            this.chkPlayMatchedBetSound.Location = new System.Drawing.Point(3, 136);
            this.chkPlayMatchedBetSound.Name = "chkPlayMatchedBetSound";
            this.chkPlayMatchedBetSound.Properties.Caption = "Play a sound when a bet is matched";
            this.chkPlayMatchedBetSound.Size = new System.Drawing.Size(237, 19);
            this.chkPlayMatchedBetSound.TabIndex = 6;
            this.chkPlayMatchedBetSound.Click += new System.EventHandler(this.chkPlayMatchedBetSound_Click);
            // 
            // bedInPlaySound
            // 
            this.bedInPlaySound.Enabled = false;
            this.bedInPlaySound.Location = new System.Drawing.Point(19, 110);
            this.bedInPlaySound.Name = "bedInPlaySound";
            this.bedInPlaySound.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.bedInPlaySound.Properties.Appearance.Options.UseBackColor = true;
            this.bedInPlaySound.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.bedInPlaySound.Size = new System.Drawing.Size(522, 20);
            this.bedInPlaySound.TabIndex = 5;
            this.bedInPlaySound.Click += new System.EventHandler(this.bedInPlaySound_Click);
            // 
            // chkPlayInPlaySound
            // 
            this.chkPlayInPlaySound.Location = new System.Drawing.Point(3, 92);
            this.chkPlayInPlaySound.Name = "chkPlayInPlaySound";
            this.chkPlayInPlaySound.Properties.Caption = "Play a sound when race goes InPlay";
            this.chkPlayInPlaySound.Size = new System.Drawing.Size(237, 19);
            this.chkPlayInPlaySound.TabIndex = 4;
            this.chkPlayInPlaySound.Click += new System.EventHandler(this.chkPlayInPlaySound_Click);
            // 
            // bedMonitoringSound
            // 
            this.bedMonitoringSound.Enabled = false;
            this.bedMonitoringSound.Location = new System.Drawing.Point(19, 66);
            this.bedMonitoringSound.Name = "bedMonitoringSound";
            this.bedMonitoringSound.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.bedMonitoringSound.Properties.Appearance.Options.UseBackColor = true;
            this.bedMonitoringSound.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.bedMonitoringSound.Size = new System.Drawing.Size(522, 20);
            this.bedMonitoringSound.TabIndex = 3;
            this.bedMonitoringSound.Click += new System.EventHandler(this.bedMonitoringSound_Click);
            // 
            // chkPlayMonitoringSound
            // 
            this.chkPlayMonitoringSound.Location = new System.Drawing.Point(3, 48);
            this.chkPlayMonitoringSound.Name = "chkPlayMonitoringSound";
            this.chkPlayMonitoringSound.Properties.Caption = "Play a sound when race starts monitoring";
            this.chkPlayMonitoringSound.Size = new System.Drawing.Size(237, 19);
            this.chkPlayMonitoringSound.TabIndex = 2;
            this.chkPlayMonitoringSound.Click += new System.EventHandler(this.chkPlayMonitoringSound_Click);
            // 
            // bedErrorSound
            // 
            this.bedErrorSound.Enabled = false;
            this.bedErrorSound.Location = new System.Drawing.Point(19, 22);
            this.bedErrorSound.Name = "bedErrorSound";
            this.bedErrorSound.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.bedErrorSound.Properties.Appearance.Options.UseBackColor = true;
            this.bedErrorSound.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.bedErrorSound.Size = new System.Drawing.Size(522, 20);
            this.bedErrorSound.TabIndex = 1;
            this.bedErrorSound.Click += new System.EventHandler(this.bedErrorSound_Click);
            // 
            // chkPlayErrorSound
            // 
            this.chkPlayErrorSound.Location = new System.Drawing.Point(3, 5);
            this.chkPlayErrorSound.Name = "chkPlayErrorSound";
            this.chkPlayErrorSound.Properties.Caption = "Play a sound when an error is detected";
            this.chkPlayErrorSound.Size = new System.Drawing.Size(237, 19);
            this.chkPlayErrorSound.TabIndex = 0;
            this.chkPlayErrorSound.Click += new System.EventHandler(this.chkPlayErrorSound_Click);
            // 
            // tpShutdown
            // 
            this.tpShutdown.Controls.Add(this.groupControl2);
            this.tpShutdown.Controls.Add(this.groupControl1);
            this.tpShutdown.Controls.Add(this.labelControl6);
            this.tpShutdown.Name = "tpShutdown";
            this.tpShutdown.Size = new System.Drawing.Size(640, 498);
            this.tpShutdown.Text = "Shutdown";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.chkPCShutdown);
            this.groupControl2.Location = new System.Drawing.Point(246, 5);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(179, 92);
            this.groupControl2.TabIndex = 10;
            this.groupControl2.Text = "Shutdown PC";
            // 
            // chkPCShutdown
            // 
            this.chkPCShutdown.Location = new System.Drawing.Point(5, 25);
            this.chkPCShutdown.Name = "chkPCShutdown";
            this.chkPCShutdown.Properties.Caption = "Enable PC shutdown";
            this.chkPCShutdown.Size = new System.Drawing.Size(126, 19);
            this.chkPCShutdown.TabIndex = 5;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.rgAppShutdown);
            this.groupControl1.Controls.Add(this.timeAppShutdown);
            this.groupControl1.Location = new System.Drawing.Point(5, 5);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(235, 92);
            this.groupControl1.TabIndex = 9;
            this.groupControl1.Text = "Shutdown Application";
            // 
            // rgAppShutdown
            // 
            this.rgAppShutdown.EditValue = 0;
            this.rgAppShutdown.Location = new System.Drawing.Point(5, 19);
            this.rgAppShutdown.Name = "rgAppShutdown";
            this.rgAppShutdown.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgAppShutdown.Properties.Appearance.Options.UseBackColor = true;
            this.rgAppShutdown.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgAppShutdown.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "No automatic shutdown"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Shutdown after last race"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Shutdown at specific time")});
            this.rgAppShutdown.Size = new System.Drawing.Size(148, 67);
            this.rgAppShutdown.TabIndex = 6;
            this.rgAppShutdown.SelectedIndexChanged += new System.EventHandler(this.rgAppShutdown_SelectedIndexChanged);
            // 
            // timeAppShutdown
            // 
            this.timeAppShutdown.EditValue = new System.DateTime(((long)(0)));
            this.timeAppShutdown.Enabled = false;
            this.timeAppShutdown.Location = new System.Drawing.Point(159, 61);
            this.timeAppShutdown.Name = "timeAppShutdown";
            this.timeAppShutdown.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeAppShutdown.Size = new System.Drawing.Size(67, 20);
            this.timeAppShutdown.TabIndex = 7;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Appearance.Options.UseForeColor = true;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl6.Location = new System.Drawing.Point(5, 103);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(316, 13);
            this.labelControl6.TabIndex = 8;
            this.labelControl6.Text = "Note: These settings are NOT retained between sessions!";
            // 
            // tpDiagnostics
            // 
            this.tpDiagnostics.Controls.Add(this.spinMaxInPlay);
            this.tpDiagnostics.Controls.Add(this.labelControl55);
            this.tpDiagnostics.Controls.Add(this.spinMaxDelay);
            this.tpDiagnostics.Controls.Add(this.labelControl54);
            this.tpDiagnostics.Controls.Add(this.chkLogRaceDetails);
            this.tpDiagnostics.Controls.Add(this.chkLogOrders);
            this.tpDiagnostics.Controls.Add(this.chkLogBetPlacement);
            this.tpDiagnostics.Controls.Add(this.chkLogMarkets);
            this.tpDiagnostics.Controls.Add(this.chkLogCompetitions);
            this.tpDiagnostics.Controls.Add(this.chkLogVenues);
            this.tpDiagnostics.Controls.Add(this.chkLogCountries);
            this.tpDiagnostics.Controls.Add(this.chkLogTimes);
            this.tpDiagnostics.Controls.Add(this.chkLogAccounts);
            this.tpDiagnostics.Controls.Add(this.labelControl49);
            this.tpDiagnostics.Controls.Add(this.chkLogEvents);
            this.tpDiagnostics.Controls.Add(this.chkLogMissing);
            this.tpDiagnostics.Controls.Add(this.chkLogPrices);
            this.tpDiagnostics.Controls.Add(this.labSendingDebug);
            this.tpDiagnostics.Controls.Add(this.spinClockWarning);
            this.tpDiagnostics.Controls.Add(this.labelControl31);
            this.tpDiagnostics.Controls.Add(this.spinRSSRefresh);
            this.tpDiagnostics.Controls.Add(this.labelControl27);
            this.tpDiagnostics.Controls.Add(this.spinRSSAttempts);
            this.tpDiagnostics.Controls.Add(this.labelControl26);
            this.tpDiagnostics.Controls.Add(this.spinRSSTimeout);
            this.tpDiagnostics.Controls.Add(this.labelControl25);
            this.tpDiagnostics.Controls.Add(this.groupControl4);
            this.tpDiagnostics.Controls.Add(this.groupControl3);
            this.tpDiagnostics.Controls.Add(this.spinBFTimeout);
            this.tpDiagnostics.Controls.Add(this.labelControl19);
            this.tpDiagnostics.Controls.Add(this.chkDisplaySessionCounts);
            this.tpDiagnostics.Controls.Add(this.chkDebugDiagnostics);
            this.tpDiagnostics.Controls.Add(this.chkBetDiagnostics);
            this.tpDiagnostics.Controls.Add(this.chkRaceDiagnostics);
            this.tpDiagnostics.Name = "tpDiagnostics";
            this.tpDiagnostics.Size = new System.Drawing.Size(640, 498);
            this.tpDiagnostics.Text = "Diagnostics";
            // 
            // spinMaxInPlay
            // 
            this.spinMaxInPlay.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinMaxInPlay.Location = new System.Drawing.Point(282, 143);
            this.spinMaxInPlay.Name = "spinMaxInPlay";
            this.spinMaxInPlay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMaxInPlay.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinMaxInPlay.Size = new System.Drawing.Size(43, 20);
            this.spinMaxInPlay.TabIndex = 23;
            // 
            // labelControl55
            // 
            this.labelControl55.Location = new System.Drawing.Point(222, 146);
            this.labelControl55.Name = "labelControl55";
            this.labelControl55.Size = new System.Drawing.Size(57, 13);
            this.labelControl55.TabIndex = 59;
            this.labelControl55.Text = "Max InPlay:";
            // 
            // spinMaxDelay
            // 
            this.spinMaxDelay.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinMaxDelay.Location = new System.Drawing.Point(282, 120);
            this.spinMaxDelay.Name = "spinMaxDelay";
            this.spinMaxDelay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMaxDelay.Properties.MaxValue = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.spinMaxDelay.Size = new System.Drawing.Size(43, 20);
            this.spinMaxDelay.TabIndex = 22;
            // 
            // labelControl54
            // 
            this.labelControl54.Location = new System.Drawing.Point(226, 123);
            this.labelControl54.Name = "labelControl54";
            this.labelControl54.Size = new System.Drawing.Size(53, 13);
            this.labelControl54.TabIndex = 57;
            this.labelControl54.Text = "Max delay:";
            // 
            // chkLogRaceDetails
            // 
            this.chkLogRaceDetails.Location = new System.Drawing.Point(3, 345);
            this.chkLogRaceDetails.Name = "chkLogRaceDetails";
            this.chkLogRaceDetails.Properties.Caption = "Log race details";
            this.chkLogRaceDetails.Size = new System.Drawing.Size(148, 19);
            this.chkLogRaceDetails.TabIndex = 15;
            // 
            // chkLogOrders
            // 
            this.chkLogOrders.Location = new System.Drawing.Point(3, 324);
            this.chkLogOrders.Name = "chkLogOrders";
            this.chkLogOrders.Properties.Caption = "Log order processing";
            this.chkLogOrders.Size = new System.Drawing.Size(148, 19);
            this.chkLogOrders.TabIndex = 14;
            // 
            // chkLogBetPlacement
            // 
            this.chkLogBetPlacement.EditValue = true;
            this.chkLogBetPlacement.Location = new System.Drawing.Point(3, 303);
            this.chkLogBetPlacement.Name = "chkLogBetPlacement";
            this.chkLogBetPlacement.Properties.Caption = "Log bet placement";
            this.chkLogBetPlacement.Size = new System.Drawing.Size(148, 19);
            this.chkLogBetPlacement.TabIndex = 13;
            // 
            // chkLogMarkets
            // 
            this.chkLogMarkets.Location = new System.Drawing.Point(3, 282);
            this.chkLogMarkets.Name = "chkLogMarkets";
            this.chkLogMarkets.Properties.Caption = "Log markets";
            this.chkLogMarkets.Size = new System.Drawing.Size(148, 19);
            this.chkLogMarkets.TabIndex = 12;
            // 
            // chkLogCompetitions
            // 
            this.chkLogCompetitions.Location = new System.Drawing.Point(3, 240);
            this.chkLogCompetitions.Name = "chkLogCompetitions";
            this.chkLogCompetitions.Properties.Caption = "Log competitions";
            this.chkLogCompetitions.Size = new System.Drawing.Size(148, 19);
            this.chkLogCompetitions.TabIndex = 10;
            // 
            // chkLogVenues
            // 
            this.chkLogVenues.Location = new System.Drawing.Point(3, 219);
            this.chkLogVenues.Name = "chkLogVenues";
            this.chkLogVenues.Properties.Caption = "Log venues";
            this.chkLogVenues.Size = new System.Drawing.Size(148, 19);
            this.chkLogVenues.TabIndex = 9;
            // 
            // chkLogCountries
            // 
            this.chkLogCountries.Location = new System.Drawing.Point(3, 198);
            this.chkLogCountries.Name = "chkLogCountries";
            this.chkLogCountries.Properties.Caption = "Log countries";
            this.chkLogCountries.Size = new System.Drawing.Size(148, 19);
            this.chkLogCountries.TabIndex = 8;
            // 
            // chkLogTimes
            // 
            this.chkLogTimes.Location = new System.Drawing.Point(3, 177);
            this.chkLogTimes.Name = "chkLogTimes";
            this.chkLogTimes.Properties.Caption = "Log times";
            this.chkLogTimes.Size = new System.Drawing.Size(148, 19);
            this.chkLogTimes.TabIndex = 7;
            // 
            // chkLogAccounts
            // 
            this.chkLogAccounts.Location = new System.Drawing.Point(3, 156);
            this.chkLogAccounts.Name = "chkLogAccounts";
            this.chkLogAccounts.Properties.Caption = "Log accounts";
            this.chkLogAccounts.Size = new System.Drawing.Size(148, 19);
            this.chkLogAccounts.TabIndex = 6;
            // 
            // labelControl49
            // 
            this.labelControl49.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl49.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl49.Appearance.Options.UseBackColor = true;
            this.labelControl49.Appearance.Options.UseFont = true;
            this.labelControl49.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl49.Location = new System.Drawing.Point(3, 137);
            this.labelControl49.Name = "labelControl49";
            this.labelControl49.Size = new System.Drawing.Size(169, 13);
            this.labelControl49.TabIndex = 47;
            this.labelControl49.Text = "Betfair Message Logging";
            // 
            // chkLogEvents
            // 
            this.chkLogEvents.Location = new System.Drawing.Point(3, 261);
            this.chkLogEvents.Name = "chkLogEvents";
            this.chkLogEvents.Properties.Caption = "Log events";
            this.chkLogEvents.Size = new System.Drawing.Size(148, 19);
            this.chkLogEvents.TabIndex = 46;
            // 
            // chkLogMissing
            // 
            this.chkLogMissing.Location = new System.Drawing.Point(3, 97);
            this.chkLogMissing.Name = "chkLogMissing";
            this.chkLogMissing.Properties.Caption = "Log missing selections";
            this.chkLogMissing.Size = new System.Drawing.Size(148, 19);
            this.chkLogMissing.TabIndex = 43;
            // 
            // chkLogPrices
            // 
            this.chkLogPrices.Location = new System.Drawing.Point(3, 366);
            this.chkLogPrices.Name = "chkLogPrices";
            this.chkLogPrices.Properties.Caption = "Log prices";
            this.chkLogPrices.Size = new System.Drawing.Size(148, 19);
            this.chkLogPrices.TabIndex = 42;
            this.chkLogPrices.Visible = false;
            // 
            // labSendingDebug
            // 
            this.labSendingDebug.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labSendingDebug.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labSendingDebug.Appearance.Options.UseFont = true;
            this.labSendingDebug.Appearance.Options.UseForeColor = true;
            this.labSendingDebug.Location = new System.Drawing.Point(5, 393);
            this.labSendingDebug.Name = "labSendingDebug";
            this.labSendingDebug.Size = new System.Drawing.Size(318, 19);
            this.labSendingDebug.TabIndex = 41;
            this.labSendingDebug.Text = "Sending debug info - this may take a while...";
            this.labSendingDebug.Visible = false;
            // 
            // spinClockWarning
            // 
            this.spinClockWarning.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinClockWarning.Location = new System.Drawing.Point(282, 97);
            this.spinClockWarning.Name = "spinClockWarning";
            this.spinClockWarning.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinClockWarning.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinClockWarning.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinClockWarning.Size = new System.Drawing.Size(43, 20);
            this.spinClockWarning.TabIndex = 40;
            // 
            // labelControl31
            // 
            this.labelControl31.Location = new System.Drawing.Point(201, 100);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(78, 13);
            this.labelControl31.TabIndex = 39;
            this.labelControl31.Text = "CLOCK warning:";
            // 
            // spinRSSRefresh
            // 
            this.spinRSSRefresh.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.spinRSSRefresh.Location = new System.Drawing.Point(282, 74);
            this.spinRSSRefresh.Name = "spinRSSRefresh";
            this.spinRSSRefresh.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRSSRefresh.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinRSSRefresh.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinRSSRefresh.Size = new System.Drawing.Size(43, 20);
            this.spinRSSRefresh.TabIndex = 38;
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(218, 77);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(61, 13);
            this.labelControl27.TabIndex = 37;
            this.labelControl27.Text = "RSS refresh:";
            // 
            // spinRSSAttempts
            // 
            this.spinRSSAttempts.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinRSSAttempts.Location = new System.Drawing.Point(282, 51);
            this.spinRSSAttempts.Name = "spinRSSAttempts";
            this.spinRSSAttempts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRSSAttempts.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinRSSAttempts.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinRSSAttempts.Size = new System.Drawing.Size(43, 20);
            this.spinRSSAttempts.TabIndex = 36;
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(210, 54);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(69, 13);
            this.labelControl26.TabIndex = 35;
            this.labelControl26.Text = "RSS attempts:";
            // 
            // spinRSSTimeout
            // 
            this.spinRSSTimeout.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.spinRSSTimeout.Location = new System.Drawing.Point(282, 28);
            this.spinRSSTimeout.Name = "spinRSSTimeout";
            this.spinRSSTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRSSTimeout.Properties.MaxValue = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.spinRSSTimeout.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinRSSTimeout.Size = new System.Drawing.Size(43, 20);
            this.spinRSSTimeout.TabIndex = 34;
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(217, 31);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(62, 13);
            this.labelControl25.TabIndex = 33;
            this.labelControl25.Text = "RSS timeout:";
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.chkIncludeJSON);
            this.groupControl4.Controls.Add(this.btnSendDebug);
            this.groupControl4.Controls.Add(this.labelControl22);
            this.groupControl4.Controls.Add(this.chkIncludeErrors);
            this.groupControl4.Controls.Add(this.dteLogDate);
            this.groupControl4.Location = new System.Drawing.Point(379, 137);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(192, 121);
            this.groupControl4.TabIndex = 32;
            this.groupControl4.Text = "Debug Files";
            // 
            // chkIncludeJSON
            // 
            this.chkIncludeJSON.Location = new System.Drawing.Point(54, 66);
            this.chkIncludeJSON.Name = "chkIncludeJSON";
            this.chkIncludeJSON.Properties.Caption = "Include JSON data";
            this.chkIncludeJSON.Size = new System.Drawing.Size(122, 19);
            this.chkIncludeJSON.TabIndex = 3;
            // 
            // btnSendDebug
            // 
            this.btnSendDebug.Location = new System.Drawing.Point(5, 94);
            this.btnSendDebug.Name = "btnSendDebug";
            this.btnSendDebug.Size = new System.Drawing.Size(182, 19);
            this.btnSendDebug.TabIndex = 26;
            this.btnSendDebug.Text = "Send Debug Logs";
            this.btnSendDebug.Click += new System.EventHandler(this.btnSendDebug_Click);
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(5, 28);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(45, 13);
            this.labelControl22.TabIndex = 28;
            this.labelControl22.Text = "For date:";
            // 
            // chkIncludeErrors
            // 
            this.chkIncludeErrors.Location = new System.Drawing.Point(54, 48);
            this.chkIncludeErrors.Name = "chkIncludeErrors";
            this.chkIncludeErrors.Properties.Caption = "Include error file";
            this.chkIncludeErrors.Size = new System.Drawing.Size(122, 19);
            this.chkIncludeErrors.TabIndex = 30;
            // 
            // dteLogDate
            // 
            this.dteLogDate.EditValue = null;
            this.dteLogDate.Location = new System.Drawing.Point(56, 25);
            this.dteLogDate.Name = "dteLogDate";
            this.dteLogDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteLogDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dteLogDate.Size = new System.Drawing.Size(131, 20);
            this.dteLogDate.TabIndex = 29;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.btnClearTodaysInfo);
            this.groupControl3.Controls.Add(this.labelControl29);
            this.groupControl3.Controls.Add(this.labelControl28);
            this.groupControl3.Controls.Add(this.spinAutoClearData);
            this.groupControl3.Controls.Add(this.btnClearDirectories);
            this.groupControl3.Controls.Add(this.chkInfoDir);
            this.groupControl3.Controls.Add(this.chkLogsDir);
            this.groupControl3.Controls.Add(this.chkSelectionsDir);
            this.groupControl3.Location = new System.Drawing.Point(379, 5);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(192, 126);
            this.groupControl3.TabIndex = 31;
            this.groupControl3.Text = "Data Directories";
            // 
            // btnClearTodaysInfo
            // 
            this.btnClearTodaysInfo.Location = new System.Drawing.Point(5, 98);
            this.btnClearTodaysInfo.Name = "btnClearTodaysInfo";
            this.btnClearTodaysInfo.Size = new System.Drawing.Size(182, 19);
            this.btnClearTodaysInfo.TabIndex = 29;
            this.btnClearTodaysInfo.Text = "Clear Today\'s Info Files";
            this.btnClearTodaysInfo.Click += new System.EventHandler(this.btnClearTodaysInfo_Click);
            // 
            // labelControl29
            // 
            this.labelControl29.Location = new System.Drawing.Point(164, 75);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(23, 13);
            this.labelControl29.TabIndex = 28;
            this.labelControl29.Text = "days";
            // 
            // labelControl28
            // 
            this.labelControl28.Location = new System.Drawing.Point(5, 75);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(115, 13);
            this.labelControl28.TabIndex = 27;
            this.labelControl28.Text = "Auto-clear all older than";
            // 
            // spinAutoClearData
            // 
            this.spinAutoClearData.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinAutoClearData.Location = new System.Drawing.Point(123, 72);
            this.spinAutoClearData.Name = "spinAutoClearData";
            this.spinAutoClearData.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinAutoClearData.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinAutoClearData.Size = new System.Drawing.Size(35, 20);
            this.spinAutoClearData.TabIndex = 26;
            // 
            // btnClearDirectories
            // 
            this.btnClearDirectories.Location = new System.Drawing.Point(5, 47);
            this.btnClearDirectories.Name = "btnClearDirectories";
            this.btnClearDirectories.Size = new System.Drawing.Size(182, 19);
            this.btnClearDirectories.TabIndex = 25;
            this.btnClearDirectories.Text = "Clear Directories";
            this.btnClearDirectories.Click += new System.EventHandler(this.btnClearDirectories_Click);
            // 
            // chkInfoDir
            // 
            this.chkInfoDir.Location = new System.Drawing.Point(3, 23);
            this.chkInfoDir.Name = "chkInfoDir";
            this.chkInfoDir.Properties.Caption = "Info";
            this.chkInfoDir.Size = new System.Drawing.Size(46, 19);
            this.chkInfoDir.TabIndex = 22;
            // 
            // chkLogsDir
            // 
            this.chkLogsDir.Location = new System.Drawing.Point(51, 23);
            this.chkLogsDir.Name = "chkLogsDir";
            this.chkLogsDir.Properties.Caption = "Logs";
            this.chkLogsDir.Size = new System.Drawing.Size(47, 19);
            this.chkLogsDir.TabIndex = 23;
            // 
            // chkSelectionsDir
            // 
            this.chkSelectionsDir.Location = new System.Drawing.Point(102, 23);
            this.chkSelectionsDir.Name = "chkSelectionsDir";
            this.chkSelectionsDir.Properties.Caption = "Selections";
            this.chkSelectionsDir.Size = new System.Drawing.Size(74, 19);
            this.chkSelectionsDir.TabIndex = 24;
            // 
            // spinBFTimeout
            // 
            this.spinBFTimeout.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinBFTimeout.Location = new System.Drawing.Point(282, 5);
            this.spinBFTimeout.Name = "spinBFTimeout";
            this.spinBFTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinBFTimeout.Properties.MaxValue = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.spinBFTimeout.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinBFTimeout.Size = new System.Drawing.Size(43, 20);
            this.spinBFTimeout.TabIndex = 20;
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(204, 8);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(75, 13);
            this.labelControl19.TabIndex = 19;
            this.labelControl19.Text = "Betfair timeout:";
            // 
            // chkDisplaySessionCounts
            // 
            this.chkDisplaySessionCounts.Location = new System.Drawing.Point(3, 74);
            this.chkDisplaySessionCounts.Name = "chkDisplaySessionCounts";
            this.chkDisplaySessionCounts.Properties.Caption = "Display session counts";
            this.chkDisplaySessionCounts.Size = new System.Drawing.Size(148, 19);
            this.chkDisplaySessionCounts.TabIndex = 18;
            // 
            // chkDebugDiagnostics
            // 
            this.chkDebugDiagnostics.Location = new System.Drawing.Point(3, 51);
            this.chkDebugDiagnostics.Name = "chkDebugDiagnostics";
            this.chkDebugDiagnostics.Properties.Caption = "Enable debug diagnostics";
            this.chkDebugDiagnostics.Size = new System.Drawing.Size(148, 19);
            this.chkDebugDiagnostics.TabIndex = 17;
            // 
            // chkBetDiagnostics
            // 
            this.chkBetDiagnostics.Location = new System.Drawing.Point(3, 28);
            this.chkBetDiagnostics.Name = "chkBetDiagnostics";
            this.chkBetDiagnostics.Properties.Caption = "Enable bet diagnostics";
            this.chkBetDiagnostics.Size = new System.Drawing.Size(148, 19);
            this.chkBetDiagnostics.TabIndex = 16;
            // 
            // chkRaceDiagnostics
            // 
            this.chkRaceDiagnostics.Location = new System.Drawing.Point(3, 5);
            this.chkRaceDiagnostics.Name = "chkRaceDiagnostics";
            this.chkRaceDiagnostics.Properties.Caption = "Enable race diagnostics";
            this.chkRaceDiagnostics.Size = new System.Drawing.Size(148, 19);
            this.chkRaceDiagnostics.TabIndex = 15;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(571, 533);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(490, 533);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            // 
            // chkManSelCount
            // 
            this.chkManSelCount.Location = new System.Drawing.Point(13, 203);
            this.chkManSelCount.Name = "chkManSelCount";
            this.chkManSelCount.Properties.Caption = "Show manual selection count on tab";
            this.chkManSelCount.Size = new System.Drawing.Size(198, 19);
            this.chkManSelCount.TabIndex = 101;
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 562);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tcSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.Settings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tcSettings)).EndInit();
            this.tcSettings.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinDogAutoCloseInPlay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDogAutoClose.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDogAutoAdvance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnable2FA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNHLiveTrigger.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFlatLiveTrigger.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSubDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpeedOnJumps.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpeedOnFlat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRankWithLayOdds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNewBackLayRatio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScreenWarning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowLimitCounts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoSaveSettings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAutoCloseInPlay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUKTimeOnRaceGrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreCourseType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCancelStrandedBets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreClass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAutoClose.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAutoAdvance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForceRollover.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFastDogSettleOnTrap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFastDogResults.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoAutoActivation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableColours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowExtendedOddsChecks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExtendedComms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLastMatchedOnInPlayPlace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSeparator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableAdvOverrides.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSyncClocks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableRollover.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNetCommission.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMarketPL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplayLocalTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplayUKTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxWaitForResults.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLastMatchedOnInPlay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinThrottle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseUKTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableOverrides.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogErrors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMinimise.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSplitProfits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResetSwitchToLive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowBalance.Properties)).EndInit();
            this.tpLiveOdds.ResumeLayout(false);
            this.tpLiveOdds.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableSL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFallbackToBetfairOdds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLiveOddsPeriod.Properties)).EndInit();
            this.tpBetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkBelowMinNoMaxMatch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowRecoveryStaking.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaxMatching.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panRetries)).EndInit();
            this.panRetries.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinRetries.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.tpSounds.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bedSettledBetSound.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPlaySettledBetSound.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bedMatchedBetSound.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPlayMatchedBetSound.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bedInPlaySound.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPlayInPlaySound.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bedMonitoringSound.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPlayMonitoringSound.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bedErrorSound.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPlayErrorSound.Properties)).EndInit();
            this.tpShutdown.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkPCShutdown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgAppShutdown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeAppShutdown.Properties)).EndInit();
            this.tpDiagnostics.ResumeLayout(false);
            this.tpDiagnostics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxInPlay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogRaceDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogOrders.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogBetPlacement.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogMarkets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogCompetitions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogVenues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogCountries.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogTimes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogAccounts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogEvents.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogMissing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogPrices.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinClockWarning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRSSRefresh.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRSSAttempts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRSSTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            this.groupControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeJSON.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeErrors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteLogDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteLogDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinAutoClearData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInfoDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLogsDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelectionsDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBFTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplaySessionCounts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDebugDiagnostics.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBetDiagnostics.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRaceDiagnostics.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkManSelCount.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private XtraTabControl tcSettings;
        private XtraTabPage tpGeneral;
        private LabelControl labelControl7;
        private LabelControl labelControl57;
        private SpinEdit spinDogAutoCloseInPlay;
        private LabelControl labelControl58;
        private LabelControl labelControl59;
        private LabelControl labelControl60;
        private SpinEdit spinDogAutoClose;
        private LabelControl labelControl61;
        private LabelControl labelControl62;
        private LabelControl labelControl63;
        private SpinEdit spinDogAutoAdvance;
        private CheckEdit chkEnable2FA;
        private ComboBoxEdit cbNHLiveTrigger;
        private LabelControl labelControl12;
        private ComboBoxEdit cbFlatLiveTrigger;
        private LabelControl labelControl11;
        private LabelControl labelControl56;
        private CheckEdit chkSubDate;
        private LabelControl labelControl48;
        private LabelControl labelControl47;
        private TextEdit txtSpeedOnJumps;
        private LabelControl labelControl46;
        private LabelControl labelControl45;
        private TextEdit txtSpeedOnFlat;
        private LabelControl labelControl44;
        private CheckEdit chkRankWithLayOdds;
        private CheckEdit chkNewBackLayRatio;
        private CheckEdit chkScreenWarning;
        private CheckEdit chkShowLimitCounts;
        private CheckEdit chkAutoSaveSettings;
        private LabelControl labelControl42;
        private LabelControl labelControl43;
        private SpinEdit spinAutoCloseInPlay;
        private CheckEdit chkUKTimeOnRaceGrid;
        private CheckEdit chkIgnoreCourseType;
        private CheckEdit chkCancelStrandedBets;
        private LabelControl labelControl41;
        private CheckEdit chkIgnoreClass;
        private LabelControl labelControl40;
        private LabelControl labelControl39;
        private LabelControl labelControl38;
        private LabelControl labelControl35;
        private LabelControl labelControl36;
        private LabelControl labelControl37;
        private SpinEdit spinAutoClose;
        private LabelControl labelControl32;
        private LabelControl labelControl33;
        private LabelControl labelControl34;
        private SpinEdit spinAutoAdvance;
        private LabelControl labelControl30;
        private CheckEdit chkForceRollover;
        private CheckEdit chkFastDogSettleOnTrap;
        private CheckEdit chkFastDogResults;
        private CheckEdit chkNoAutoActivation;
        private CheckEdit chkDisableColours;
        private LabelControl labelControl24;
        private CheckEdit chkAllowExtendedOddsChecks;
        private CheckEdit chkExtendedComms;
        private LabelControl labelControl23;
        private CheckEdit chkLastMatchedOnInPlayPlace;
        private ComboBoxEdit cbSeparator;
        private LabelControl labelControl20;
        private LabelControl labelControl21;
        private CheckEdit chkEnableAdvOverrides;
        private CheckEdit chkSyncClocks;
        private CheckEdit chkDisableRollover;
        private CheckEdit chkNetCommission;
        private CheckEdit chkMarketPL;
        private CheckEdit chkDisplayLocalTime;
        private CheckEdit chkDisplayUKTime;
        private LabelControl labelControl15;
        private LabelControl labelControl16;
        private SpinEdit spinMaxWaitForResults;
        private LabelControl labelControl14;
        private CheckEdit chkLastMatchedOnInPlay;
        private LabelControl labelControl10;
        private LabelControl labelControl5;
        private SpinEdit spinThrottle;
        private LabelControl labelControl4;
        private CheckEdit chkUseUKTime;
        private CheckEdit chkEnableOverrides;
        private LabelControl labelControl3;
        private CheckEdit chkLogErrors;
        private CheckEdit chkMinimise;
        private CheckEdit chkSplitProfits;
        private CheckEdit chkResetSwitchToLive;
        private CheckEdit chkShowBalance;
        private XtraTabPage tpLiveOdds;
        private LabelControl labSLStatus;
        private CheckEdit chkDisableSL;
        private CheckEdit chkFallbackToBetfairOdds;
        private LabelControl labelControl13;
        private LabelControl labelControl9;
        private SpinEdit spinLiveOddsPeriod;
        private LabelControl labelControl8;
        private XtraTabPage tpBetting;
        private CheckEdit chkBelowMinNoMaxMatch;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private LabelControl labelControl66;
        private LabelControl labelControl65;
        private LabelControl labelControl64;
        private LabelControl labelControl53;
        private LabelControl labelControl52;
        private LabelControl labelControl51;
        private LabelControl labelControl50;
        private LabelControl labelControl1;
        private CheckEdit chkAllowRecoveryStaking;
        private LabelControl labelControl2;
        private CheckEdit chkMaxMatching;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private LabelControl labelControl17;
        private DevExpress.XtraEditors.PanelControl panRetries;
        private SpinEdit spinRetries;
        private LabelControl labelControl18;
        private RadioGroup radioGroup1;
        private XtraTabPage tpSounds;
        private DevExpress.XtraEditors.SimpleButton btnTestSettled;
        private DevExpress.XtraEditors.SimpleButton btnTestMatched;
        private DevExpress.XtraEditors.SimpleButton btnTestInPlay;
        private DevExpress.XtraEditors.SimpleButton btnTestMonitoring;
        private DevExpress.XtraEditors.SimpleButton btnTestError;
        private ButtonEdit bedSettledBetSound;
        private CheckEdit chkPlaySettledBetSound;
        private ButtonEdit bedMatchedBetSound;
        private CheckEdit chkPlayMatchedBetSound;
        private ButtonEdit bedInPlaySound;
        private CheckEdit chkPlayInPlaySound;
        private ButtonEdit bedMonitoringSound;
        private CheckEdit chkPlayMonitoringSound;
        private ButtonEdit bedErrorSound;
        private CheckEdit chkPlayErrorSound;
        private XtraTabPage tpShutdown;
        private GroupControl groupControl2;
        private CheckEdit chkPCShutdown;
        private GroupControl groupControl1;
        private RadioGroup rgAppShutdown;
        private TimeEdit timeAppShutdown;
        private LabelControl labelControl6;
        private XtraTabPage tpDiagnostics;
        private SpinEdit spinMaxInPlay;
        private LabelControl labelControl55;
        private SpinEdit spinMaxDelay;
        private LabelControl labelControl54;
        private CheckEdit chkLogRaceDetails;
        private CheckEdit chkLogOrders;
        private CheckEdit chkLogBetPlacement;
        private CheckEdit chkLogMarkets;
        private CheckEdit chkLogCompetitions;
        private CheckEdit chkLogVenues;
        private CheckEdit chkLogCountries;
        private CheckEdit chkLogTimes;
        private CheckEdit chkLogAccounts;
        private LabelControl labelControl49;
        private CheckEdit chkLogEvents;
        private CheckEdit chkLogMissing;
        private CheckEdit chkLogPrices;
        private LabelControl labSendingDebug;
        private SpinEdit spinClockWarning;
        private LabelControl labelControl31;
        private SpinEdit spinRSSRefresh;
        private LabelControl labelControl27;
        private SpinEdit spinRSSAttempts;
        private LabelControl labelControl26;
        private SpinEdit spinRSSTimeout;
        private LabelControl labelControl25;
        private GroupControl groupControl4;
        private CheckEdit chkIncludeJSON;
        private DevExpress.XtraEditors.SimpleButton btnSendDebug;
        private LabelControl labelControl22;
        private CheckEdit chkIncludeErrors;
        private DevExpress.XtraEditors.DateEdit dteLogDate;
        private GroupControl groupControl3;
        private DevExpress.XtraEditors.SimpleButton btnClearTodaysInfo;
        private LabelControl labelControl29;
        private LabelControl labelControl28;
        private SpinEdit spinAutoClearData;
        private DevExpress.XtraEditors.SimpleButton btnClearDirectories;
        private CheckEdit chkInfoDir;
        private CheckEdit chkLogsDir;
        private CheckEdit chkSelectionsDir;
        private SpinEdit spinBFTimeout;
        private LabelControl labelControl19;
        private CheckEdit chkDisplaySessionCounts;
        private CheckEdit chkDebugDiagnostics;
        private CheckEdit chkBetDiagnostics;
        private CheckEdit chkRaceDiagnostics;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.OpenFileDialog odSoundFile;
        private CheckEdit chkManSelCount;
    }
}

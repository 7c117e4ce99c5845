namespace SyveVo
{

    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {

        #region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyveVo.MainForm));
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.timLoadMarkets = new System.Windows.Forms.Timer(this.components);
            this.timMarketStatus = new System.Windows.Forms.Timer(this.components);
            this.timOnePerMin = new System.Windows.Forms.Timer(this.components);
            this.timTicker = new System.Windows.Forms.Timer(this.components);
            this.panSystems = new DevExpress.XtraEditors.PanelControl();
            this.tcSystems = new DevExpress.XtraTab.XtraTabControl();
            this.tpSystem1 = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem2 = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem3 = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem4 = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem5 = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem6 = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem7 = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem8 = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem9 = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem10 = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem11 = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem12 = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem13 = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem14 = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem15 = new DevExpress.XtraTab.XtraTabPage();
            this.panSession = new DevExpress.XtraEditors.PanelControl();
            this.btnReloadCurrentDay = new DevExpress.XtraEditors.SimpleButton();
            this.btnRollover = new DevExpress.XtraEditors.SimpleButton();
            this.gcUKTime = new DevExpress.XtraEditors.GroupControl();
            this.labUKTime = new DevExpress.XtraEditors.LabelControl();
            this.gcLocalTime = new DevExpress.XtraEditors.GroupControl();
            this.labLocalTime = new DevExpress.XtraEditors.LabelControl();
            this.gcTestProfit = new DevExpress.XtraEditors.GroupControl();
            this.labTestProfit = new DevExpress.XtraEditors.LabelControl();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.gcStatistics = new DevExpress.XtraEditors.GroupControl();
            this.labStrikeRate = new DevExpress.XtraEditors.LabelControl();
            this.labLosingBets = new DevExpress.XtraEditors.LabelControl();
            this.labWinningBets = new DevExpress.XtraEditors.LabelControl();
            this.labTotalBets = new DevExpress.XtraEditors.LabelControl();
            this.labTotalRaces = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.gcProfit = new DevExpress.XtraEditors.GroupControl();
            this.labOverallProfit = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labBFPoints = new DevExpress.XtraEditors.LabelControl();
            this.labPointsPrompt = new DevExpress.XtraEditors.LabelControl();
            this.labUKDiscount = new DevExpress.XtraEditors.LabelControl();
            this.labUKExposure = new DevExpress.XtraEditors.LabelControl();
            this.labUKBalance = new DevExpress.XtraEditors.LabelControl();
            this.labUserName = new DevExpress.XtraEditors.LabelControl();
            this.labDiscountPrompt = new DevExpress.XtraEditors.LabelControl();
            this.labExposurePrompt = new DevExpress.XtraEditors.LabelControl();
            this.labBalancePrompt = new DevExpress.XtraEditors.LabelControl();
            this.timOnePerSec = new System.Windows.Forms.Timer(this.components);
            this.timGetPrices = new System.Windows.Forms.Timer(this.components);
            this.niBetEngine = new System.Windows.Forms.NotifyIcon(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.miFile = new DevExpress.XtraBars.BarSubItem();
            this.miExportSelections = new DevExpress.XtraBars.BarStaticItem();
            this.miExit = new DevExpress.XtraBars.BarSubItem();
            this.miSettings = new DevExpress.XtraBars.BarSubItem();
            this.Help = new DevExpress.XtraBars.BarSubItem();
            this.miActivationCode = new DevExpress.XtraBars.BarSubItem();
            this.miCheckForUpdates = new DevExpress.XtraBars.BarSubItem();
            this.miViewManual = new DevExpress.XtraBars.BarSubItem();
            this.miBetfairStatus = new DevExpress.XtraBars.BarSubItem();
            this.miBetfairCharges = new DevExpress.XtraBars.BarSubItem();
            this.miGambleAware = new DevExpress.XtraBars.BarSubItem();
            this.miAbout = new DevExpress.XtraBars.BarSubItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.slStatus = new DevExpress.XtraBars.BarStaticItem();
            this.slError = new DevExpress.XtraBars.BarStaticItem();
            this.slCourseData = new DevExpress.XtraBars.BarStaticItem();
            this.slHorseData = new DevExpress.XtraBars.BarStaticItem();
            this.slRaceData = new DevExpress.XtraBars.BarStaticItem();
            this.slClockWarning = new DevExpress.XtraBars.BarStaticItem();
            this.slRequests = new DevExpress.XtraBars.BarStaticItem();
            this.slBetfairComms = new DevExpress.XtraBars.BarStaticItem();
            this.slSLComms = new DevExpress.XtraBars.BarStaticItem();
            this.slOCComms = new DevExpress.XtraBars.BarStaticItem();
            this.slRSSComms = new DevExpress.XtraBars.BarStaticItem();
            this.slRestricted = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.miAllInactive = new DevExpress.XtraBars.BarStaticItem();
            this.miAllActive = new DevExpress.XtraBars.BarStaticItem();
            this.miAllTest = new DevExpress.XtraBars.BarStaticItem();
            this.miAllLive = new DevExpress.XtraBars.BarStaticItem();
            this.timSnapshot = new System.Windows.Forms.Timer(this.components);
            this.timLiveOddsReset = new System.Windows.Forms.Timer(this.components);
            this.bwRunnerLoader = new System.ComponentModel.BackgroundWorker();
            this.bwRaceLoader = new System.ComponentModel.BackgroundWorker();
            this.timGetPricesInPlay = new System.Windows.Forms.Timer(this.components);
            this.labMsgToUser = new DevExpress.XtraEditors.LabelControl();
            this.bwAusResults = new System.ComponentModel.BackgroundWorker();
            this.bwBHAResults = new System.ComponentModel.BackgroundWorker();
            this.bwRecordPulse = new System.ComponentModel.BackgroundWorker();
            this.bwClockSync = new System.ComponentModel.BackgroundWorker();
            this.bwDeleteMessage = new System.ComponentModel.BackgroundWorker();
            this.bwDogResults = new System.ComponentModel.BackgroundWorker();
            this.bwSingleMarketLoader = new System.ComponentModel.BackgroundWorker();
            this.timBookieOddsReset = new System.Windows.Forms.Timer(this.components);
            this.timLoadRaces = new System.Windows.Forms.Timer(this.components);
            this.bwSettledBetsLoader = new System.ComponentModel.BackgroundWorker();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panSystems)).BeginInit();
            this.panSystems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcSystems)).BeginInit();
            this.tcSystems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSession)).BeginInit();
            this.panSession.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcUKTime)).BeginInit();
            this.gcUKTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcLocalTime)).BeginInit();
            this.gcLocalTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcTestProfit)).BeginInit();
            this.gcTestProfit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcStatistics)).BeginInit();
            this.gcStatistics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcProfit)).BeginInit();
            this.gcProfit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(677, 390);
            // 
            // timLoadMarkets
            // 
            this.timLoadMarkets.Interval = 500;
            this.timLoadMarkets.Tick += new System.EventHandler(this.timLoadMarkets_Tick);
            // 
            // timOnePerMin
            // 
            this.timOnePerMin.Interval = 61000;
            this.timOnePerMin.Tick += new System.EventHandler(this.timOnePerMin_Tick);
            // 
            // timTicker
            // 
            this.timTicker.Interval = 200;
            this.timTicker.Tick += new System.EventHandler(this.timTicker_Tick);
            // 
            // panSystems
            // 
            this.panSystems.Appearance.BackColor = System.Drawing.Color.White;
            this.panSystems.Appearance.Options.UseBackColor = true;
            this.panSystems.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panSystems.Controls.Add(this.tcSystems);
            this.panSystems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panSystems.Location = new System.Drawing.Point(136, 26);
            this.panSystems.Name = "panSystems";
            this.panSystems.Size = new System.Drawing.Size(872, 637);
            this.panSystems.TabIndex = 5;
            // 
            // tcSystems
            // 
            this.tcSystems.AccessibleDescription = "Betting system tabs";
            this.tcSystems.AccessibleName = "BettingSystems";
            this.tcSystems.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTabList;
            this.tcSystems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcSystems.Appearance.BackColor = System.Drawing.Color.White;
            this.tcSystems.Appearance.Options.UseBackColor = true;
            this.tcSystems.AppearancePage.HeaderActive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tcSystems.AppearancePage.HeaderActive.Options.UseFont = true;
            this.tcSystems.Location = new System.Drawing.Point(0, 4);
            this.tcSystems.Name = "tcSystems";
            this.tcSystems.SelectedTabPage = this.tpSystem1;
            this.tcSystems.Size = new System.Drawing.Size(870, 631);
            this.tcSystems.TabIndex = 0;
            this.tcSystems.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpSystem1,
            this.tpSystem2,
            this.tpSystem3,
            this.tpSystem4,
            this.tpSystem5,
            this.tpSystem6,
            this.tpSystem7,
            this.tpSystem8,
            this.tpSystem9,
            this.tpSystem10,
            this.tpSystem11,
            this.tpSystem12,
            this.tpSystem13,
            this.tpSystem14,
            this.tpSystem15});
            this.tcSystems.DoubleClick += new System.EventHandler(this.tcSystems_DoubleClick);
            // 
            // tpSystem1
            // 
            this.tpSystem1.AccessibleDescription = "System details for Sys 1";
            this.tpSystem1.AccessibleName = "Sys1Page";
            this.tpSystem1.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem1.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.tpSystem1.Appearance.PageClient.Options.UseBackColor = true;
            this.tpSystem1.Name = "tpSystem1";
            this.tpSystem1.Size = new System.Drawing.Size(868, 608);
            this.tpSystem1.Tag = "0";
            this.tpSystem1.Text = "Sys1";
            this.tpSystem1.Paint += new System.Windows.Forms.PaintEventHandler(this.tpSystem1_Paint);
            // 
            // tpSystem2
            // 
            this.tpSystem2.AccessibleDescription = "System details for Sys 2";
            this.tpSystem2.AccessibleName = "Sys2Page";
            this.tpSystem2.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem2.Name = "tpSystem2";
            this.tpSystem2.PageVisible = false;
            this.tpSystem2.Size = new System.Drawing.Size(868, 608);
            this.tpSystem2.Tag = "1";
            this.tpSystem2.Text = "Sys2";
            // 
            // tpSystem3
            // 
            this.tpSystem3.AccessibleDescription = "System details for Sys 3";
            this.tpSystem3.AccessibleName = "Sys3Page";
            this.tpSystem3.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem3.Name = "tpSystem3";
            this.tpSystem3.PageVisible = false;
            this.tpSystem3.Size = new System.Drawing.Size(868, 608);
            this.tpSystem3.Tag = "2";
            this.tpSystem3.Text = "Sys3";
            // 
            // tpSystem4
            // 
            this.tpSystem4.AccessibleDescription = "System details for Sys 4";
            this.tpSystem4.AccessibleName = "Sys4Page";
            this.tpSystem4.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem4.Name = "tpSystem4";
            this.tpSystem4.PageVisible = false;
            this.tpSystem4.Size = new System.Drawing.Size(868, 608);
            this.tpSystem4.Tag = "3";
            this.tpSystem4.Text = "Sys4";
            // 
            // tpSystem5
            // 
            this.tpSystem5.AccessibleDescription = "System details for Sys 5";
            this.tpSystem5.AccessibleName = "Sys5Page";
            this.tpSystem5.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem5.Name = "tpSystem5";
            this.tpSystem5.PageVisible = false;
            this.tpSystem5.Size = new System.Drawing.Size(868, 608);
            this.tpSystem5.Tag = "4";
            this.tpSystem5.Text = "Sys5";
            // 
            // tpSystem6
            // 
            this.tpSystem6.AccessibleDescription = "System details for Sys 6";
            this.tpSystem6.AccessibleName = "Sys6Page";
            this.tpSystem6.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem6.Name = "tpSystem6";
            this.tpSystem6.PageVisible = false;
            this.tpSystem6.Size = new System.Drawing.Size(868, 608);
            this.tpSystem6.Tag = "5";
            this.tpSystem6.Text = "Sys6";
            // 
            // tpSystem7
            // 
            this.tpSystem7.AccessibleDescription = "System details for Sys 7";
            this.tpSystem7.AccessibleName = "Sys7Page";
            this.tpSystem7.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem7.Name = "tpSystem7";
            this.tpSystem7.PageVisible = false;
            this.tpSystem7.Size = new System.Drawing.Size(868, 608);
            this.tpSystem7.Tag = "6";
            this.tpSystem7.Text = "Sys7";
            // 
            // tpSystem8
            // 
            this.tpSystem8.AccessibleDescription = "System details for Sys 8";
            this.tpSystem8.AccessibleName = "Sys8Page";
            this.tpSystem8.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem8.Name = "tpSystem8";
            this.tpSystem8.PageVisible = false;
            this.tpSystem8.Size = new System.Drawing.Size(868, 608);
            this.tpSystem8.Tag = "7";
            this.tpSystem8.Text = "Sys8";
            // 
            // tpSystem9
            // 
            this.tpSystem9.AccessibleDescription = "System details for Sys 9";
            this.tpSystem9.AccessibleName = "Sys9Page";
            this.tpSystem9.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem9.Name = "tpSystem9";
            this.tpSystem9.PageVisible = false;
            this.tpSystem9.Size = new System.Drawing.Size(868, 608);
            this.tpSystem9.Tag = "8";
            this.tpSystem9.Text = "Sys9";
            // 
            // tpSystem10
            // 
            this.tpSystem10.AccessibleDescription = "System details for Sys 10";
            this.tpSystem10.AccessibleName = "Sys10Page";
            this.tpSystem10.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem10.Name = "tpSystem10";
            this.tpSystem10.PageVisible = false;
            this.tpSystem10.Size = new System.Drawing.Size(868, 608);
            this.tpSystem10.Tag = "9";
            this.tpSystem10.Text = "Sys10";
            // 
            // tpSystem11
            // 
            this.tpSystem11.AccessibleDescription = "System details for Sys 11";
            this.tpSystem11.AccessibleName = "Sys11Page";
            this.tpSystem11.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem11.Name = "tpSystem11";
            this.tpSystem11.PageVisible = false;
            this.tpSystem11.Size = new System.Drawing.Size(868, 608);
            this.tpSystem11.Tag = "10";
            this.tpSystem11.Text = "Sys11";
            // 
            // tpSystem12
            // 
            this.tpSystem12.AccessibleDescription = "System details for Sys 12";
            this.tpSystem12.AccessibleName = "Sys12Page";
            this.tpSystem12.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem12.Name = "tpSystem12";
            this.tpSystem12.PageVisible = false;
            this.tpSystem12.Size = new System.Drawing.Size(868, 608);
            this.tpSystem12.Tag = "11";
            this.tpSystem12.Text = "Sys12";
            // 
            // tpSystem13
            // 
            this.tpSystem13.AccessibleDescription = "System details for Sys 13";
            this.tpSystem13.AccessibleName = "Sys13Page";
            this.tpSystem13.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem13.Name = "tpSystem13";
            this.tpSystem13.PageVisible = false;
            this.tpSystem13.Size = new System.Drawing.Size(868, 608);
            this.tpSystem13.Tag = "12";
            this.tpSystem13.Text = "Sys13";
            // 
            // tpSystem14
            // 
            this.tpSystem14.AccessibleDescription = "System details for Sys 14";
            this.tpSystem14.AccessibleName = "Sys14Page";
            this.tpSystem14.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem14.Name = "tpSystem14";
            this.tpSystem14.PageVisible = false;
            this.tpSystem14.Size = new System.Drawing.Size(868, 608);
            this.tpSystem14.Tag = "13";
            this.tpSystem14.Text = "Sys14";
            // 
            // tpSystem15
            // 
            this.tpSystem15.AccessibleDescription = "System details for Sys 15";
            this.tpSystem15.AccessibleName = "Sys15Page";
            this.tpSystem15.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
            this.tpSystem15.Name = "tpSystem15";
            this.tpSystem15.PageVisible = false;
            this.tpSystem15.Size = new System.Drawing.Size(868, 608);
            this.tpSystem15.Tag = "14";
            this.tpSystem15.Text = "Sys15";
            // 
            // panSession
            // 
            this.panSession.Appearance.BackColor = System.Drawing.Color.White;
            this.panSession.Appearance.Options.UseBackColor = true;
            this.panSession.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panSession.Controls.Add(this.btnReloadCurrentDay);
            this.panSession.Controls.Add(this.btnRollover);
            this.panSession.Controls.Add(this.gcUKTime);
            this.panSession.Controls.Add(this.gcLocalTime);
            this.panSession.Controls.Add(this.gcTestProfit);
            this.panSession.Controls.Add(this.picLogo);
            this.panSession.Controls.Add(this.gcStatistics);
            this.panSession.Controls.Add(this.gcProfit);
            this.panSession.Controls.Add(this.groupControl1);
            this.panSession.Dock = System.Windows.Forms.DockStyle.Left;
            this.panSession.Location = new System.Drawing.Point(0, 26);
            this.panSession.Name = "panSession";
            this.panSession.Size = new System.Drawing.Size(136, 637);
            this.panSession.TabIndex = 4;
            // 
            // btnReloadCurrentDay
            // 
            this.btnReloadCurrentDay.Location = new System.Drawing.Point(3, 111);
            this.btnReloadCurrentDay.Name = "btnReloadCurrentDay";
            this.btnReloadCurrentDay.Size = new System.Drawing.Size(130, 19);
            this.btnReloadCurrentDay.TabIndex = 8;
            this.btnReloadCurrentDay.Text = "Reload Current Day";
            this.btnReloadCurrentDay.ToolTip = "\'Current\' day is yyyy-MM-dd";
            this.btnReloadCurrentDay.Click += new System.EventHandler(this.btnReloadCurrentDay_Click);
            // 
            // btnRollover
            // 
            this.btnRollover.Location = new System.Drawing.Point(3, 134);
            this.btnRollover.Name = "btnRollover";
            this.btnRollover.Size = new System.Drawing.Size(130, 19);
            this.btnRollover.TabIndex = 7;
            this.btnRollover.Text = "Rollover to New Day";
            this.btnRollover.Click += new System.EventHandler(this.btnRollover_Click);
            // 
            // gcUKTime
            // 
            this.gcUKTime.AccessibleDescription = "Time in the UK";
            this.gcUKTime.AccessibleName = "UKTimeGroup";
            this.gcUKTime.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gcUKTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gcUKTime.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gcUKTime.AppearanceCaption.Options.UseFont = true;
            this.gcUKTime.Controls.Add(this.labUKTime);
            this.gcUKTime.Location = new System.Drawing.Point(3, 398);
            this.gcUKTime.Name = "gcUKTime";
            this.gcUKTime.Size = new System.Drawing.Size(130, 49);
            this.gcUKTime.TabIndex = 6;
            this.gcUKTime.Text = "UK Time";
            this.gcUKTime.Visible = false;
            // 
            // labUKTime
            // 
            this.labUKTime.AccessibleDescription = "Current time in the UK";
            this.labUKTime.AccessibleName = "UKTime";
            this.labUKTime.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labUKTime.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.labUKTime.Appearance.Options.UseFont = true;
            this.labUKTime.Appearance.Options.UseTextOptions = true;
            this.labUKTime.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labUKTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labUKTime.Location = new System.Drawing.Point(5, 21);
            this.labUKTime.Name = "labUKTime";
            this.labUKTime.Size = new System.Drawing.Size(120, 24);
            this.labUKTime.TabIndex = 4;
            this.labUKTime.Text = "00:00:00";
            // 
            // gcLocalTime
            // 
            this.gcLocalTime.AccessibleDescription = "Time in the local region";
            this.gcLocalTime.AccessibleName = "LocalTimeGroup";
            this.gcLocalTime.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gcLocalTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gcLocalTime.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gcLocalTime.AppearanceCaption.Options.UseFont = true;
            this.gcLocalTime.Controls.Add(this.labLocalTime);
            this.gcLocalTime.Location = new System.Drawing.Point(3, 451);
            this.gcLocalTime.Name = "gcLocalTime";
            this.gcLocalTime.Size = new System.Drawing.Size(130, 49);
            this.gcLocalTime.TabIndex = 5;
            this.gcLocalTime.Text = "Local Time";
            // 
            // labLocalTime
            // 
            this.labLocalTime.AccessibleDescription = "Current local time";
            this.labLocalTime.AccessibleName = "LocalTime";
            this.labLocalTime.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labLocalTime.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.labLocalTime.Appearance.Options.UseFont = true;
            this.labLocalTime.Appearance.Options.UseTextOptions = true;
            this.labLocalTime.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labLocalTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labLocalTime.Location = new System.Drawing.Point(5, 21);
            this.labLocalTime.Name = "labLocalTime";
            this.labLocalTime.Size = new System.Drawing.Size(120, 24);
            this.labLocalTime.TabIndex = 4;
            this.labLocalTime.Text = "00:00:00";
            // 
            // gcTestProfit
            // 
            this.gcTestProfit.AccessibleDescription = "Test profit";
            this.gcTestProfit.AccessibleName = "TestProfitGroup";
            this.gcTestProfit.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gcTestProfit.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gcTestProfit.AppearanceCaption.Options.UseFont = true;
            this.gcTestProfit.Controls.Add(this.labTestProfit);
            this.gcTestProfit.Location = new System.Drawing.Point(3, 325);
            this.gcTestProfit.Name = "gcTestProfit";
            this.gcTestProfit.Size = new System.Drawing.Size(130, 49);
            this.gcTestProfit.TabIndex = 4;
            this.gcTestProfit.Text = "Test Profit";
            // 
            // labTestProfit
            // 
            this.labTestProfit.AccessibleDescription = "Test profit";
            this.labTestProfit.AccessibleName = "TestProfit";
            this.labTestProfit.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labTestProfit.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.labTestProfit.Appearance.ForeColor = System.Drawing.Color.ForestGreen;
            this.labTestProfit.Appearance.Options.UseFont = true;
            this.labTestProfit.Appearance.Options.UseForeColor = true;
            this.labTestProfit.Appearance.Options.UseTextOptions = true;
            this.labTestProfit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labTestProfit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labTestProfit.Location = new System.Drawing.Point(5, 21);
            this.labTestProfit.Name = "labTestProfit";
            this.labTestProfit.Size = new System.Drawing.Size(120, 24);
            this.labTestProfit.TabIndex = 4;
            this.labTestProfit.Text = "0.00";
            // 
            // picLogo
            // 
            this.picLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
            this.picLogo.AccessibleDescription = "TheBetEngine logo";
            this.picLogo.AccessibleName = "TBELogo";
            this.picLogo.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
            this.picLogo.Location = new System.Drawing.Point(2, 505);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(131, 131);
            this.picLogo.TabIndex = 3;
            this.picLogo.TabStop = false;
            this.picLogo.Click += new System.EventHandler(this.picLogo_Click);
            // 
            // gcStatistics
            // 
            this.gcStatistics.AccessibleDescription = "Statistics";
            this.gcStatistics.AccessibleName = "StatisticsGroup";
            this.gcStatistics.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gcStatistics.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gcStatistics.AppearanceCaption.Options.UseFont = true;
            this.gcStatistics.Controls.Add(this.labStrikeRate);
            this.gcStatistics.Controls.Add(this.labLosingBets);
            this.gcStatistics.Controls.Add(this.labWinningBets);
            this.gcStatistics.Controls.Add(this.labTotalBets);
            this.gcStatistics.Controls.Add(this.labTotalRaces);
            this.gcStatistics.Controls.Add(this.labelControl9);
            this.gcStatistics.Controls.Add(this.labelControl8);
            this.gcStatistics.Controls.Add(this.labelControl7);
            this.gcStatistics.Controls.Add(this.labelControl6);
            this.gcStatistics.Controls.Add(this.labelControl5);
            this.gcStatistics.Location = new System.Drawing.Point(3, 157);
            this.gcStatistics.Name = "gcStatistics";
            this.gcStatistics.Size = new System.Drawing.Size(130, 111);
            this.gcStatistics.TabIndex = 2;
            this.gcStatistics.Text = "Statistics";
            this.gcStatistics.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gcStatistics_MouseUp);
            // 
            // labStrikeRate
            // 
            this.labStrikeRate.AccessibleDescription = "Strike rate";
            this.labStrikeRate.AccessibleName = "StrikeRate";
            this.labStrikeRate.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labStrikeRate.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labStrikeRate.Appearance.Options.UseFont = true;
            this.labStrikeRate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labStrikeRate.Location = new System.Drawing.Point(79, 91);
            this.labStrikeRate.Name = "labStrikeRate";
            this.labStrikeRate.Size = new System.Drawing.Size(47, 13);
            this.labStrikeRate.TabIndex = 10;
            this.labStrikeRate.Text = "0";
            // 
            // labLosingBets
            // 
            this.labLosingBets.AccessibleDescription = "Number of unsuccessful bets";
            this.labLosingBets.AccessibleName = "UnsuccessfulBets";
            this.labLosingBets.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labLosingBets.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labLosingBets.Appearance.Options.UseFont = true;
            this.labLosingBets.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labLosingBets.Location = new System.Drawing.Point(79, 74);
            this.labLosingBets.Name = "labLosingBets";
            this.labLosingBets.Size = new System.Drawing.Size(47, 13);
            this.labLosingBets.TabIndex = 9;
            this.labLosingBets.Text = "0";
            // 
            // labWinningBets
            // 
            this.labWinningBets.AccessibleDescription = "Number of successful bets";
            this.labWinningBets.AccessibleName = "SuccessfulBets";
            this.labWinningBets.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labWinningBets.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labWinningBets.Appearance.Options.UseFont = true;
            this.labWinningBets.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labWinningBets.Location = new System.Drawing.Point(79, 57);
            this.labWinningBets.Name = "labWinningBets";
            this.labWinningBets.Size = new System.Drawing.Size(47, 13);
            this.labWinningBets.TabIndex = 8;
            this.labWinningBets.Text = "0";
            // 
            // labTotalBets
            // 
            this.labTotalBets.AccessibleDescription = "Number of bets";
            this.labTotalBets.AccessibleName = "NumberOfBets";
            this.labTotalBets.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labTotalBets.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labTotalBets.Appearance.Options.UseFont = true;
            this.labTotalBets.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labTotalBets.Location = new System.Drawing.Point(79, 40);
            this.labTotalBets.Name = "labTotalBets";
            this.labTotalBets.Size = new System.Drawing.Size(47, 13);
            this.labTotalBets.TabIndex = 7;
            this.labTotalBets.Text = "0";
            // 
            // labTotalRaces
            // 
            this.labTotalRaces.AccessibleDescription = "Number of races";
            this.labTotalRaces.AccessibleName = "NumberOfRaces";
            this.labTotalRaces.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labTotalRaces.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labTotalRaces.Appearance.Options.UseFont = true;
            this.labTotalRaces.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labTotalRaces.Location = new System.Drawing.Point(79, 23);
            this.labTotalRaces.Name = "labTotalRaces";
            this.labTotalRaces.Size = new System.Drawing.Size(47, 13);
            this.labTotalRaces.TabIndex = 6;
            this.labTotalRaces.Text = "0";
            // 
            // labelControl9
            // 
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl9.Location = new System.Drawing.Point(6, 91);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(57, 13);
            this.labelControl9.TabIndex = 5;
            this.labelControl9.Text = "Strike Rate:";
            // 
            // labelControl8
            // 
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl8.Location = new System.Drawing.Point(6, 74);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(66, 13);
            this.labelControl8.TabIndex = 4;
            this.labelControl8.Text = "Unsuccessful:";
            // 
            // labelControl7
            // 
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.Location = new System.Drawing.Point(6, 57);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(54, 13);
            this.labelControl7.TabIndex = 3;
            this.labelControl7.Text = "Successful:";
            // 
            // labelControl6
            // 
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl6.Location = new System.Drawing.Point(6, 40);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(58, 13);
            this.labelControl6.TabIndex = 2;
            this.labelControl6.Text = "No. of Bets:";
            // 
            // labelControl5
            // 
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Location = new System.Drawing.Point(6, 23);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(66, 13);
            this.labelControl5.TabIndex = 1;
            this.labelControl5.Text = "No. of Races:";
            // 
            // gcProfit
            // 
            this.gcProfit.AccessibleDescription = "Profit";
            this.gcProfit.AccessibleName = "ProfitGroup";
            this.gcProfit.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gcProfit.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gcProfit.AppearanceCaption.Options.UseFont = true;
            this.gcProfit.Controls.Add(this.labOverallProfit);
            this.gcProfit.Location = new System.Drawing.Point(3, 272);
            this.gcProfit.Name = "gcProfit";
            this.gcProfit.Size = new System.Drawing.Size(130, 49);
            this.gcProfit.TabIndex = 1;
            this.gcProfit.Text = "Live Profit";
            // 
            // labOverallProfit
            // 
            this.labOverallProfit.AccessibleDescription = "Current profit";
            this.labOverallProfit.AccessibleName = "CurrentProfit";
            this.labOverallProfit.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labOverallProfit.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.labOverallProfit.Appearance.ForeColor = System.Drawing.Color.ForestGreen;
            this.labOverallProfit.Appearance.Options.UseFont = true;
            this.labOverallProfit.Appearance.Options.UseForeColor = true;
            this.labOverallProfit.Appearance.Options.UseTextOptions = true;
            this.labOverallProfit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labOverallProfit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labOverallProfit.Location = new System.Drawing.Point(5, 21);
            this.labOverallProfit.Name = "labOverallProfit";
            this.labOverallProfit.Size = new System.Drawing.Size(120, 24);
            this.labOverallProfit.TabIndex = 4;
            this.labOverallProfit.Text = "0.00";
            // 
            // groupControl1
            // 
            this.groupControl1.AccessibleDescription = "Account Details";
            this.groupControl1.AccessibleName = "AccountGroup";
            this.groupControl1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.labBFPoints);
            this.groupControl1.Controls.Add(this.labPointsPrompt);
            this.groupControl1.Controls.Add(this.labUKDiscount);
            this.groupControl1.Controls.Add(this.labUKExposure);
            this.groupControl1.Controls.Add(this.labUKBalance);
            this.groupControl1.Controls.Add(this.labUserName);
            this.groupControl1.Controls.Add(this.labDiscountPrompt);
            this.groupControl1.Controls.Add(this.labExposurePrompt);
            this.groupControl1.Controls.Add(this.labBalancePrompt);
            this.groupControl1.Location = new System.Drawing.Point(3, 4);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(130, 103);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Account Details";
            // 
            // labBFPoints
            // 
            this.labBFPoints.AccessibleDescription = "Betfair discount for UK wallet";
            this.labBFPoints.AccessibleName = "UKDiscount";
            this.labBFPoints.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labBFPoints.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labBFPoints.Appearance.Options.UseFont = true;
            this.labBFPoints.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labBFPoints.Location = new System.Drawing.Point(57, 86);
            this.labBFPoints.Name = "labBFPoints";
            this.labBFPoints.Size = new System.Drawing.Size(70, 13);
            this.labBFPoints.TabIndex = 17;
            this.labBFPoints.Text = "N/A";
            // 
            // labPointsPrompt
            // 
            this.labPointsPrompt.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labPointsPrompt.Location = new System.Drawing.Point(6, 86);
            this.labPointsPrompt.Name = "labPointsPrompt";
            this.labPointsPrompt.Size = new System.Drawing.Size(45, 13);
            this.labPointsPrompt.TabIndex = 16;
            this.labPointsPrompt.Text = "Points:";
            // 
            // labUKDiscount
            // 
            this.labUKDiscount.AccessibleDescription = "Betfair discount for UK wallet";
            this.labUKDiscount.AccessibleName = "UKDiscount";
            this.labUKDiscount.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labUKDiscount.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labUKDiscount.Appearance.Options.UseFont = true;
            this.labUKDiscount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labUKDiscount.Location = new System.Drawing.Point(57, 71);
            this.labUKDiscount.Name = "labUKDiscount";
            this.labUKDiscount.Size = new System.Drawing.Size(70, 13);
            this.labUKDiscount.TabIndex = 7;
            this.labUKDiscount.Text = "N/A";
            // 
            // labUKExposure
            // 
            this.labUKExposure.AccessibleDescription = "Betfair exposure for UK wallet";
            this.labUKExposure.AccessibleName = "UKExposure";
            this.labUKExposure.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labUKExposure.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labUKExposure.Appearance.Options.UseFont = true;
            this.labUKExposure.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labUKExposure.Location = new System.Drawing.Point(57, 56);
            this.labUKExposure.Name = "labUKExposure";
            this.labUKExposure.Size = new System.Drawing.Size(70, 13);
            this.labUKExposure.TabIndex = 6;
            this.labUKExposure.Text = "N/A";
            // 
            // labUKBalance
            // 
            this.labUKBalance.AccessibleDescription = "Betfair balance for UK wallet";
            this.labUKBalance.AccessibleName = "UKBalance";
            this.labUKBalance.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labUKBalance.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labUKBalance.Appearance.Options.UseFont = true;
            this.labUKBalance.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labUKBalance.Location = new System.Drawing.Point(57, 41);
            this.labUKBalance.Name = "labUKBalance";
            this.labUKBalance.Size = new System.Drawing.Size(70, 13);
            this.labUKBalance.TabIndex = 5;
            this.labUKBalance.Text = "N/A";
            // 
            // labUserName
            // 
            this.labUserName.AccessibleDescription = "Account name";
            this.labUserName.AccessibleName = "AccountName";
            this.labUserName.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.labUserName.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labUserName.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labUserName.Appearance.Options.UseBackColor = true;
            this.labUserName.Appearance.Options.UseFont = true;
            this.labUserName.Appearance.Options.UseTextOptions = true;
            this.labUserName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labUserName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labUserName.Location = new System.Drawing.Point(6, 24);
            this.labUserName.Name = "labUserName";
            this.labUserName.Size = new System.Drawing.Size(117, 13);
            this.labUserName.TabIndex = 4;
            this.labUserName.Text = "N/A";
            this.labUserName.Click += new System.EventHandler(this.labUserName_Click);
            // 
            // labDiscountPrompt
            // 
            this.labDiscountPrompt.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labDiscountPrompt.Location = new System.Drawing.Point(6, 71);
            this.labDiscountPrompt.Name = "labDiscountPrompt";
            this.labDiscountPrompt.Size = new System.Drawing.Size(45, 13);
            this.labDiscountPrompt.TabIndex = 3;
            this.labDiscountPrompt.Text = "Discount:";
            // 
            // labExposurePrompt
            // 
            this.labExposurePrompt.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labExposurePrompt.Location = new System.Drawing.Point(6, 56);
            this.labExposurePrompt.Name = "labExposurePrompt";
            this.labExposurePrompt.Size = new System.Drawing.Size(49, 13);
            this.labExposurePrompt.TabIndex = 2;
            this.labExposurePrompt.Text = "Exposure:";
            // 
            // labBalancePrompt
            // 
            this.labBalancePrompt.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labBalancePrompt.Location = new System.Drawing.Point(6, 41);
            this.labBalancePrompt.Name = "labBalancePrompt";
            this.labBalancePrompt.Size = new System.Drawing.Size(41, 13);
            this.labBalancePrompt.TabIndex = 1;
            this.labBalancePrompt.Text = "Balance:";
            // 
            // timOnePerSec
            // 
            this.timOnePerSec.Interval = 1000;
            this.timOnePerSec.Tick += new System.EventHandler(this.timOnePerSec_Tick);
            // 
            // timGetPrices
            // 
            this.timGetPrices.Interval = 1000;
            this.timGetPrices.Tick += new System.EventHandler(this.timGetPrices_Tick);
            // 
            // niBetEngine
            // 
            this.niBetEngine.Icon = ((System.Drawing.Icon)(resources.GetObject("niBetEngine.Icon")));
            this.niBetEngine.Text = "TheBetEngine";
            this.niBetEngine.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.niBetEngine_MouseDoubleClick);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowItemAnimatedHighlighting = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miFile,
            this.miSettings,
            this.Help,
            this.slStatus,
            this.slError,
            this.slRequests,
            this.miExit,
            this.miAbout,
            this.miBetfairCharges,
            this.slBetfairComms,
            this.slSLComms,
            this.miGambleAware,
            this.slClockWarning,
            this.slRSSComms,
            this.slOCComms,
            this.miExportSelections,
            this.slRaceData,
            this.slHorseData,
            this.slCourseData,
            this.miCheckForUpdates,
            this.barStaticItem1,
            this.miActivationCode,
            this.miViewManual,
            this.miBetfairStatus,
            this.miAllInactive,
            this.miAllActive,
            this.miAllTest,
            this.miAllLive,
            this.slRestricted});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 33;
            this.barManager1.ShowFullMenus = true;
            this.barManager1.ShowFullMenusAfterDelay = false;
            this.barManager1.ShowShortcutInScreenTips = false;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSettings),
            new DevExpress.XtraBars.LinkPersistInfo(this.Help)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // miFile
            // 
            this.miFile.Caption = "&File";
            this.miFile.Id = 0;
            this.miFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miExportSelections),
            new DevExpress.XtraBars.LinkPersistInfo(this.miExit)});
            this.miFile.Name = "miFile";
            // 
            // miExportSelections
            // 
            this.miExportSelections.Caption = "&Export today\'s selections";
            this.miExportSelections.Id = 18;
            this.miExportSelections.Name = "miExportSelections";
            this.miExportSelections.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.miExportSelections.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miExportSelections_ItemClick);
            // 
            // miExit
            // 
            this.miExit.Caption = "E&xit";
            this.miExit.Id = 7;
            this.miExit.Name = "miExit";
            this.miExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miExit_Click);
            // 
            // miSettings
            // 
            this.miSettings.Caption = "&Settings";
            this.miSettings.Id = 1;
            this.miSettings.Name = "miSettings";
            this.miSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSettings_Click);
            // 
            // Help
            // 
            this.Help.Caption = "&Help";
            this.Help.Id = 2;
            this.Help.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miActivationCode),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCheckForUpdates, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miViewManual, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miBetfairStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.miBetfairCharges),
            new DevExpress.XtraBars.LinkPersistInfo(this.miGambleAware),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAbout, true)});
            this.Help.Name = "Help";
            // 
            // miActivationCode
            // 
            this.miActivationCode.Caption = "Enter &activation code";
            this.miActivationCode.Id = 24;
            this.miActivationCode.Name = "miActivationCode";
            this.miActivationCode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.miActivationCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miActivationCode_ItemClick);
            // 
            // miCheckForUpdates
            // 
            this.miCheckForUpdates.Caption = "Check for &updates";
            this.miCheckForUpdates.Id = 22;
            this.miCheckForUpdates.Name = "miCheckForUpdates";
            this.miCheckForUpdates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miCheckForUpdates_ItemClick);
            // 
            // miViewManual
            // 
            this.miViewManual.Caption = "View &manual";
            this.miViewManual.Id = 25;
            this.miViewManual.Name = "miViewManual";
            this.miViewManual.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miViewManual_Click);
            // 
            // miBetfairStatus
            // 
            this.miBetfairStatus.Caption = "Show Betfair &status";
            this.miBetfairStatus.Id = 26;
            this.miBetfairStatus.Name = "miBetfairStatus";
            this.miBetfairStatus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miBetfairStatus_Click);
            // 
            // miBetfairCharges
            // 
            this.miBetfairCharges.Caption = "Show Betfair &charges...";
            this.miBetfairCharges.Id = 9;
            this.miBetfairCharges.Name = "miBetfairCharges";
            this.miBetfairCharges.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miBetfairCharges_Click);
            // 
            // miGambleAware
            // 
            this.miGambleAware.Caption = "&GambleAware...";
            this.miGambleAware.Id = 13;
            this.miGambleAware.Name = "miGambleAware";
            this.miGambleAware.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miGambleAware_Click);
            // 
            // miAbout
            // 
            this.miAbout.Caption = "&About";
            this.miAbout.Id = 8;
            this.miAbout.Name = "miAbout";
            this.miAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAbout_Click);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.slStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.slError),
            new DevExpress.XtraBars.LinkPersistInfo(this.slCourseData),
            new DevExpress.XtraBars.LinkPersistInfo(this.slHorseData),
            new DevExpress.XtraBars.LinkPersistInfo(this.slRaceData),
            new DevExpress.XtraBars.LinkPersistInfo(this.slClockWarning),
            new DevExpress.XtraBars.LinkPersistInfo(this.slRequests),
            new DevExpress.XtraBars.LinkPersistInfo(this.slBetfairComms),
            new DevExpress.XtraBars.LinkPersistInfo(this.slSLComms),
            new DevExpress.XtraBars.LinkPersistInfo(this.slOCComms),
            new DevExpress.XtraBars.LinkPersistInfo(this.slRSSComms),
            new DevExpress.XtraBars.LinkPersistInfo(this.slRestricted)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.RotateWhenVertical = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // slStatus
            // 
            this.slStatus.AccessibleDescription = "Status message";
            this.slStatus.AccessibleName = "Status";
            this.slStatus.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.slStatus.Id = 3;
            this.slStatus.Name = "slStatus";
            this.slStatus.Size = new System.Drawing.Size(125, 0);
            this.slStatus.Width = 125;
            // 
            // slError
            // 
            this.slError.AccessibleDescription = "Error message";
            this.slError.AccessibleName = "ErrorText";
            this.slError.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.slError.Id = 4;
            this.slError.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.slError.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Red;
            this.slError.ItemAppearance.Normal.Options.UseFont = true;
            this.slError.ItemAppearance.Normal.Options.UseForeColor = true;
            this.slError.Name = "slError";
            this.slError.Size = new System.Drawing.Size(340, 0);
            this.slError.Width = 340;
            // 
            // slCourseData
            // 
            this.slCourseData.Caption = "CD";
            this.slCourseData.Id = 21;
            this.slCourseData.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Red;
            this.slCourseData.ItemAppearance.Normal.Options.UseForeColor = true;
            this.slCourseData.Name = "slCourseData";
            this.slCourseData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // slHorseData
            // 
            this.slHorseData.Caption = "HD";
            this.slHorseData.Id = 20;
            this.slHorseData.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Red;
            this.slHorseData.ItemAppearance.Normal.Options.UseForeColor = true;
            this.slHorseData.Name = "slHorseData";
            this.slHorseData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // slRaceData
            // 
            this.slRaceData.Caption = "RD";
            this.slRaceData.Id = 19;
            this.slRaceData.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Red;
            this.slRaceData.ItemAppearance.Normal.Options.UseForeColor = true;
            this.slRaceData.Name = "slRaceData";
            this.slRaceData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // slClockWarning
            // 
            this.slClockWarning.Caption = "CLOCK (xx.x)";
            this.slClockWarning.Id = 14;
            this.slClockWarning.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Red;
            this.slClockWarning.ItemAppearance.Normal.Options.UseForeColor = true;
            this.slClockWarning.Name = "slClockWarning";
            this.slClockWarning.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.slClockWarning.ItemDoubleClick += new DevExpress.XtraBars.ItemClickEventHandler(this.slClockWarning_ItemDoubleClick);
            // 
            // slRequests
            // 
            this.slRequests.AccessibleDescription = "Betfair API request counts";
            this.slRequests.AccessibleName = "Requests";
            this.slRequests.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.slRequests.Caption = "Req: 0 (0) : 0 (0)";
            this.slRequests.Id = 6;
            this.slRequests.Name = "slRequests";
            this.slRequests.Size = new System.Drawing.Size(110, 0);
            this.slRequests.TextAlignment = System.Drawing.StringAlignment.Center;
            this.slRequests.Width = 110;
            this.slRequests.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.slRequests_ItemClick);
            // 
            // slBetfairComms
            // 
            this.slBetfairComms.AccessibleDescription = "Betfair comms status indicator";
            this.slBetfairComms.AccessibleName = "BetfairCommsStatus";
            this.slBetfairComms.Caption = "l";
            this.slBetfairComms.Id = 10;
            this.slBetfairComms.ItemAppearance.Disabled.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slBetfairComms.ItemAppearance.Disabled.Options.UseFont = true;
            this.slBetfairComms.ItemAppearance.Hovered.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slBetfairComms.ItemAppearance.Hovered.Options.UseFont = true;
            this.slBetfairComms.ItemAppearance.Normal.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slBetfairComms.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Gray;
            this.slBetfairComms.ItemAppearance.Normal.Options.UseFont = true;
            this.slBetfairComms.ItemAppearance.Normal.Options.UseForeColor = true;
            this.slBetfairComms.ItemAppearance.Pressed.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slBetfairComms.ItemAppearance.Pressed.Options.UseFont = true;
            this.slBetfairComms.Name = "slBetfairComms";
            toolTipItem5.Text = "Betfair comms inactive";
            superToolTip5.Items.Add(toolTipItem5);
            this.slBetfairComms.SuperTip = superToolTip5;
            this.slBetfairComms.TextAlignment = System.Drawing.StringAlignment.Center;
            this.slBetfairComms.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.slBetfairComms_ItemClick);
            // 
            // slSLComms
            // 
            this.slSLComms.AccessibleDescription = "SL odds comms status indicator";
            this.slSLComms.AccessibleName = "SLOddsComms";
            this.slSLComms.Caption = "l";
            this.slSLComms.Id = 11;
            this.slSLComms.ItemAppearance.Disabled.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slSLComms.ItemAppearance.Disabled.Options.UseFont = true;
            this.slSLComms.ItemAppearance.Hovered.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slSLComms.ItemAppearance.Hovered.Options.UseFont = true;
            this.slSLComms.ItemAppearance.Normal.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slSLComms.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Gray;
            this.slSLComms.ItemAppearance.Normal.Options.UseFont = true;
            this.slSLComms.ItemAppearance.Normal.Options.UseForeColor = true;
            this.slSLComms.ItemAppearance.Pressed.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slSLComms.ItemAppearance.Pressed.Options.UseFont = true;
            this.slSLComms.Name = "slSLComms";
            toolTipItem6.Text = "SL odds comms inactive";
            superToolTip6.Items.Add(toolTipItem6);
            this.slSLComms.SuperTip = superToolTip6;
            this.slSLComms.TextAlignment = System.Drawing.StringAlignment.Center;
            this.slSLComms.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.slLiveComms_ItemClick);
            // 
            // slOCComms
            // 
            this.slOCComms.Caption = "l";
            this.slOCComms.Id = 17;
            this.slOCComms.ItemAppearance.Disabled.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slOCComms.ItemAppearance.Disabled.Options.UseFont = true;
            this.slOCComms.ItemAppearance.Hovered.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slOCComms.ItemAppearance.Hovered.Options.UseFont = true;
            this.slOCComms.ItemAppearance.Normal.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slOCComms.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Gray;
            this.slOCComms.ItemAppearance.Normal.Options.UseFont = true;
            this.slOCComms.ItemAppearance.Normal.Options.UseForeColor = true;
            this.slOCComms.ItemAppearance.Pressed.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slOCComms.ItemAppearance.Pressed.Options.UseFont = true;
            this.slOCComms.Name = "slOCComms";
            toolTipItem7.Text = "OC odds comms inactive";
            superToolTip7.Items.Add(toolTipItem7);
            this.slOCComms.SuperTip = superToolTip7;
            this.slOCComms.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // slRSSComms
            // 
            this.slRSSComms.Caption = "l";
            this.slRSSComms.Id = 16;
            this.slRSSComms.ItemAppearance.Disabled.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slRSSComms.ItemAppearance.Disabled.Options.UseFont = true;
            this.slRSSComms.ItemAppearance.Hovered.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slRSSComms.ItemAppearance.Hovered.Options.UseFont = true;
            this.slRSSComms.ItemAppearance.Normal.Font = new System.Drawing.Font("Wingdings", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.slRSSComms.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Gray;
            this.slRSSComms.ItemAppearance.Normal.Options.UseFont = true;
            this.slRSSComms.ItemAppearance.Normal.Options.UseForeColor = true;
            this.slRSSComms.ItemAppearance.Pressed.Font = new System.Drawing.Font("Wingdings", 10F);
            this.slRSSComms.ItemAppearance.Pressed.Options.UseFont = true;
            this.slRSSComms.Name = "slRSSComms";
            toolTipItem8.Text = "Results Service comms inactive";
            superToolTip8.Items.Add(toolTipItem8);
            this.slRSSComms.SuperTip = superToolTip8;
            this.slRSSComms.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // slRestricted
            // 
            this.slRestricted.Caption = "RESTRICTED";
            this.slRestricted.Id = 31;
            this.slRestricted.ItemAppearance.Disabled.BackColor = System.Drawing.Color.Red;
            this.slRestricted.ItemAppearance.Disabled.ForeColor = System.Drawing.Color.White;
            this.slRestricted.ItemAppearance.Disabled.Options.UseBackColor = true;
            this.slRestricted.ItemAppearance.Disabled.Options.UseForeColor = true;
            this.slRestricted.ItemAppearance.Hovered.BackColor = System.Drawing.Color.Red;
            this.slRestricted.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.White;
            this.slRestricted.ItemAppearance.Hovered.Options.UseBackColor = true;
            this.slRestricted.ItemAppearance.Hovered.Options.UseForeColor = true;
            this.slRestricted.ItemAppearance.Normal.BackColor = System.Drawing.Color.Red;
            this.slRestricted.ItemAppearance.Normal.ForeColor = System.Drawing.Color.White;
            this.slRestricted.ItemAppearance.Normal.Options.UseBackColor = true;
            this.slRestricted.ItemAppearance.Normal.Options.UseForeColor = true;
            this.slRestricted.ItemAppearance.Pressed.BackColor = System.Drawing.Color.Red;
            this.slRestricted.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.White;
            this.slRestricted.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.slRestricted.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.slRestricted.Name = "slRestricted";
            this.slRestricted.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1008, 26);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 663);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1008, 28);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 26);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 637);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1008, 26);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 637);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "-";
            this.barStaticItem1.Id = 23;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // miAllInactive
            // 
            this.miAllInactive.Caption = "Set all tabs INACTIVE";
            this.miAllInactive.Id = 27;
            this.miAllInactive.Name = "miAllInactive";
            this.miAllInactive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAllInactive_ItemClick);
            // 
            // miAllActive
            // 
            this.miAllActive.Caption = "Set all tabs ACTIVE";
            this.miAllActive.Id = 28;
            this.miAllActive.Name = "miAllActive";
            this.miAllActive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAllActive_ItemClick);
            // 
            // miAllTest
            // 
            this.miAllTest.Caption = "Set all tabs to TEST";
            this.miAllTest.Id = 29;
            this.miAllTest.Name = "miAllTest";
            // 
            // miAllLive
            // 
            this.miAllLive.Caption = "Set all tabs to LIVE";
            this.miAllLive.Id = 30;
            this.miAllLive.Name = "miAllLive";
            // 
            // timSnapshot
            // 
            this.timSnapshot.Interval = 1000;
            this.timSnapshot.Tick += new System.EventHandler(this.timSnapshot_Tick);
            // 
            // timLiveOddsReset
            // 
            this.timLiveOddsReset.Interval = 20000;
            this.timLiveOddsReset.Tick += new System.EventHandler(this.timLiveOddsReset_Tick);
            // 
            // bwRunnerLoader
            // 
            this.bwRunnerLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRunnerLoader_DoWork);
            this.bwRunnerLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRunnerLoader_RunWorkerCompleted);
            // 
            // bwRaceLoader
            // 
            this.bwRaceLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRaceLoader_DoWork);
            this.bwRaceLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRaceLoader_RunWorkerCompleted);
            // 
            // timGetPricesInPlay
            // 
            this.timGetPricesInPlay.Interval = 200;
            this.timGetPricesInPlay.Tick += new System.EventHandler(this.timGetPricesInPlay_Tick);
            // 
            // labMsgToUser
            // 
            this.labMsgToUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labMsgToUser.Appearance.BackColor = System.Drawing.Color.Red;
            this.labMsgToUser.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labMsgToUser.Appearance.ForeColor = System.Drawing.Color.White;
            this.labMsgToUser.Appearance.Options.UseBackColor = true;
            this.labMsgToUser.Appearance.Options.UseFont = true;
            this.labMsgToUser.Appearance.Options.UseForeColor = true;
            this.labMsgToUser.Appearance.Options.UseTextOptions = true;
            this.labMsgToUser.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labMsgToUser.Location = new System.Drawing.Point(451, 5);
            this.labMsgToUser.Name = "labMsgToUser";
            this.labMsgToUser.Size = new System.Drawing.Size(550, 13);
            this.labMsgToUser.TabIndex = 0;
            this.labMsgToUser.Text = "  LICENCE VIOLATION DETECTED AND REPORTED. PLEASE PLAY FAIR AND BUY ADDITIONAL LICE" +
                "NCES. ";
            this.labMsgToUser.Visible = false;
            this.labMsgToUser.Click += new System.EventHandler(this.labMsgToUser_Click);
            // 
            // bwAusResults
            // 
            this.bwAusResults.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwAusResults_DoWork);
            // 
            // bwBHAResults
            // 
            this.bwBHAResults.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwBHAResults_DoWork);
            // 
            // bwRecordPulse
            // 
            this.bwRecordPulse.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRecordPulse_DoWork);
            // 
            // bwClockSync
            // 
            this.bwClockSync.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwClockSync_DoWork);
            // 
            // bwDeleteMessage
            // 
            this.bwDeleteMessage.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwDeleteMessage_DoWork);
            // 
            // bwDogResults
            // 
            this.bwDogResults.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwDogResults_DoWork);
            // 
            // bwSingleMarketLoader
            // 
            this.bwSingleMarketLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwSingleMarketLoader_DoWork);
            this.bwSingleMarketLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwSingleMarketLoader_RunWorkerCompleted);
            // 
            // timBookieOddsReset
            // 
            this.timBookieOddsReset.Interval = 20000;
            // 
            // timLoadRaces
            // 
            this.timLoadRaces.Interval = 200;
            this.timLoadRaces.Tick += new System.EventHandler(this.timLoadRaces_Tick);
            // 
            // bwSettledBetsLoader
            // 
            this.bwSettledBetsLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwSettledBetsLoader_DoWork);
            this.bwSettledBetsLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwSettledBetsLoader_RunWorkerCompleted);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miAllInactive),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAllActive),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAllTest),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAllLive)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // MainForm
            // 
            this.AccessibleDescription = "TheBetEngine main window";
            this.AccessibleName = "TBEForm";
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Application;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 691);
            this.Controls.Add(this.labMsgToUser);
            this.Controls.Add(this.panSystems);
            this.Controls.Add(this.panSession);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1016, 600);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TheBetEngine";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.panSystems)).EndInit();
            this.panSystems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcSystems)).EndInit();
            this.tcSystems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panSession)).EndInit();
            this.panSession.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcUKTime)).EndInit();
            this.gcUKTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcLocalTime)).EndInit();
            this.gcLocalTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcTestProfit)).EndInit();
            this.gcTestProfit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcStatistics)).EndInit();
            this.gcStatistics.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcProfit)).EndInit();
            this.gcProfit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}

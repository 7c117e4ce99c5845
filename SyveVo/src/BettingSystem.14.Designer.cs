using System.ComponentModel;
using System.Windows.Forms;
using Drawing = System.Drawing;

namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        void InitializeComponentPart21()
        {
            ComponentResourceManager resources = (new System.ComponentModel.ComponentResourceManager(typeof(BettingSystem)));

            this.chkAutoSelectMustRun.Properties.Caption = "Auto-select Must Run";
            this.chkAutoSelectMustRun.Size = new Drawing.Size(152, 19);
            this.chkAutoSelectMustRun.TabIndex = 48;
            // 
            // groupControl11
            // 
            this.groupControl11.Controls.Add(this.chkUnlimitedLiability);
            this.groupControl11.Location = new Drawing.Point(281, 6);
            this.groupControl11.Name = "groupControl11";
            this.groupControl11.Size = new Drawing.Size(167, 74);
            this.groupControl11.TabIndex = 62;
            this.groupControl11.Text = "BSP Lay Bets";
            this.groupControl11.Visible = false;
            // 
            // chkUnlimitedLiability
            // 
            this.chkUnlimitedLiability.Location = new Drawing.Point(5, 31);
            this.chkUnlimitedLiability.Name = "chkUnlimitedLiability";
            this.chkUnlimitedLiability.Properties.Caption = "Unlimited liability";
            this.chkUnlimitedLiability.Size = new Drawing.Size(118, 19);
            this.chkUnlimitedLiability.TabIndex = 50;
            // 
            // grpLinkedBets
            // 
            this.grpLinkedBets.Controls.Add(this.btnResetSeqIndex);
            this.grpLinkedBets.Controls.Add(this.chkLinkSequential);
            this.grpLinkedBets.Controls.Add(this.chkLinkedRaces);
            this.grpLinkedBets.Controls.Add(this.btnLinkedBets);
            this.grpLinkedBets.Controls.Add(this.chkLinkedBets);
            this.grpLinkedBets.Location = new Drawing.Point(6, 6);
            this.grpLinkedBets.Name = "grpLinkedBets";
            this.grpLinkedBets.Size = new Drawing.Size(163, 74);
            this.grpLinkedBets.TabIndex = 61;
            this.grpLinkedBets.Text = "Linked Tabs";
            // 
            // btnResetSeqIndex
            // 
            this.btnResetSeqIndex.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnResetSeqIndex.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.btnResetSeqIndex.Appearance.Options.UseFont = true;
            this.btnResetSeqIndex.Enabled = false;
            this.btnResetSeqIndex.Location = new Drawing.Point(96, 52);
            this.btnResetSeqIndex.Name = "btnResetSeqIndex";
            this.btnResetSeqIndex.Size = new Drawing.Size(58, 20);
            this.btnResetSeqIndex.TabIndex = 55;
            this.btnResetSeqIndex.Text = "Reset Idx";
            this.btnResetSeqIndex.Click += new System.EventHandler(this.btnResetSeqIndex_Click);
            // 
            // chkLinkSequential
            // 
            this.chkLinkSequential.Location = new Drawing.Point(4, 54);
            this.chkLinkSequential.Name = "chkLinkSequential";
            this.chkLinkSequential.Properties.Caption = "Sequential";
            this.chkLinkSequential.Size = new Drawing.Size(71, 19);
            this.chkLinkSequential.TabIndex = 54;
            // 
            // chkLinkedRaces
            // 
            this.chkLinkedRaces.Location = new Drawing.Point(4, 37);
            this.chkLinkedRaces.Name = "chkLinkedRaces";
            this.chkLinkedRaces.Properties.Caption = "Linked races";
            this.chkLinkedRaces.Size = new Drawing.Size(88, 19);
            this.chkLinkedRaces.TabIndex = 53;
            this.chkLinkedRaces.CheckedChanged += new System.EventHandler(this.chkLinkedRaces_CheckedChanged);
            // 
            // btnLinkedBets
            // 
            this.btnLinkedBets.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnLinkedBets.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.btnLinkedBets.Appearance.Options.UseFont = true;
            this.btnLinkedBets.Enabled = false;
            this.btnLinkedBets.Location = new Drawing.Point(96, 27);
            this.btnLinkedBets.Name = "btnLinkedBets";
            this.btnLinkedBets.Size = new Drawing.Size(58, 20);
            this.btnLinkedBets.TabIndex = 52;
            this.btnLinkedBets.Text = "Links";
            this.btnLinkedBets.Click += new System.EventHandler(this.btnLinkedBets_Click);
            // 
            // chkLinkedBets
            // 
            this.chkLinkedBets.Location = new Drawing.Point(4, 20);
            this.chkLinkedBets.Name = "chkLinkedBets";
            this.chkLinkedBets.Properties.Caption = "Linked bets";
            this.chkLinkedBets.Size = new Drawing.Size(88, 19);
            this.chkLinkedBets.TabIndex = 51;
            this.chkLinkedBets.CheckedChanged += new System.EventHandler(this.chkLinkedBets_CheckedChanged);
            // 
            // tpAdvanced2
            // 
            this.tpAdvanced2.Controls.Add(this.groupControl17);
            this.tpAdvanced2.Controls.Add(this.groupControl12);
            this.tpAdvanced2.Controls.Add(this.groupControl16);
            this.tpAdvanced2.Name = "tpAdvanced2";
            this.tpAdvanced2.Size = new Drawing.Size(469, 219);
            this.tpAdvanced2.Text = "Advanced2";
            // 
            // groupControl17
            // 
            this.groupControl17.Controls.Add(this.labelControl241);
            this.groupControl17.Controls.Add(this.spinPreOffMaxTime);
            this.groupControl17.Controls.Add(this.labelControl246);
            this.groupControl17.Location = new Drawing.Point(129, 6);
            this.groupControl17.Name = "groupControl17";
            this.groupControl17.Size = new Drawing.Size(122, 130);
            this.groupControl17.TabIndex = 66;
            this.groupControl17.Text = "Bet Window (Pre)";
            // 
            // labelControl241
            // 
            this.labelControl241.Appearance.Options.UseTextOptions = true;
            this.labelControl241.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl241.Location = new Drawing.Point(5, 67);
            this.labelControl241.Name = "labelControl241";
            this.labelControl241.Size = new Drawing.Size(40, 13);
            this.labelControl241.TabIndex = 54;
            this.labelControl241.Text = "Max (s):";
            // 
            // spinPreOffMaxTime
            // 
            this.spinPreOffMaxTime.EditValue = new decimal(new int[] { 0, 0, 0, 0});
            this.spinPreOffMaxTime.Location = new Drawing.Point(45, 64);
            this.spinPreOffMaxTime.Name = "spinPreOffMaxTime";
            this.spinPreOffMaxTime.Properties.Appearance.BackColor = Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.spinPreOffMaxTime.Properties.Appearance.Options.UseBackColor = true;
            this.spinPreOffMaxTime.Properties.AppearanceDisabled.BackColor = Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.spinPreOffMaxTime.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinPreOffMaxTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinPreOffMaxTime.Properties.MaxValue = new decimal(new int[] { 4200, 0, 0, 0});
            this.spinPreOffMaxTime.Size = new Drawing.Size(64, 20);
            this.spinPreOffMaxTime.TabIndex = 46;
            // 
            // labelControl246
            // 
            this.labelControl246.Appearance.Options.UseTextOptions = true;
            this.labelControl246.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl246.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl246.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl246.Location = new Drawing.Point(5, 26);
            this.labelControl246.Name = "labelControl246";
            this.labelControl246.Size = new Drawing.Size(124, 29);
            this.labelControl246.TabIndex = 48;
            this.labelControl246.Text = "Bet only from specified bet time for...";
            // 
            // groupControl12
            // 
            this.groupControl12.Controls.Add(this.labelControl235);
            this.groupControl12.Controls.Add(this.spinInPlayMaxTime);
            this.groupControl12.Controls.Add(this.spinInPlayMinTime);
            this.groupControl12.Controls.Add(this.labelControl234);
            this.groupControl12.Controls.Add(this.spinRacePctComplete);
            this.groupControl12.Controls.Add(this.labelControl231);
            this.groupControl12.Controls.Add(this.labelControl187);
            this.groupControl12.Controls.Add(this.labelControl203);
            this.groupControl12.Location = new Drawing.Point(257, 6);
            this.groupControl12.Name = "groupControl12";
            this.groupControl12.Size = new Drawing.Size(119, 130);
            this.groupControl12.TabIndex = 65;
            this.groupControl12.Text = "Bet Window (IP)";
            // 
            // labelControl235
            // 
            this.labelControl235.Appearance.Options.UseTextOptions = true;
            this.labelControl235.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl235.Location = new Drawing.Point(6, 67);
            this.labelControl235.Name = "labelControl235";
            this.labelControl235.Size = new Drawing.Size(40, 13);
            this.labelControl235.TabIndex = 54;
            this.labelControl235.Text = "Max (s):";
            // 
            // spinInPlayMaxTime
            // 
            this.spinInPlayMaxTime.EditValue = new decimal(new int[] { 0, 0, 0, 0});
            this.spinInPlayMaxTime.Location = new Drawing.Point(52, 64);
            this.spinInPlayMaxTime.Name = "spinInPlayMaxTime";
            this.spinInPlayMaxTime.Properties.Appearance.BackColor = Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.spinInPlayMaxTime.Properties.Appearance.Options.UseBackColor = true;
            this.spinInPlayMaxTime.Properties.AppearanceDisabled.BackColor = Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.spinInPlayMaxTime.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinInPlayMaxTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinInPlayMaxTime.Properties.MaxValue = new decimal(new int[] { 600, 0, 0, 0});
            this.spinInPlayMaxTime.Size = new Drawing.Size(58, 20);
            this.spinInPlayMaxTime.TabIndex = 46;
            // 
            // spinInPlayMinTime
            // 
            this.spinInPlayMinTime.EditValue = new decimal(new int[] { 0, 0, 0, 0});
            this.spinInPlayMinTime.Location = new Drawing.Point(52, 45);
            this.spinInPlayMinTime.Name = "spinInPlayMinTime";
            this.spinInPlayMinTime.Properties.Appearance.BackColor = Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.spinInPlayMinTime.Properties.Appearance.Options.UseBackColor = true;
            this.spinInPlayMinTime.Properties.AppearanceDisabled.BackColor = Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.spinInPlayMinTime.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinInPlayMinTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinInPlayMinTime.Properties.MaxValue = new decimal(new int[] { 600, 0, 0, 0});
            this.spinInPlayMinTime.Size = new Drawing.Size(58, 20);
            this.spinInPlayMinTime.TabIndex = 53;
            // 
            // labelControl234
            // 
            this.labelControl234.Appearance.Options.UseTextOptions = true;
            this.labelControl234.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl234.Location = new Drawing.Point(58, 107);
            this.labelControl234.Name = "labelControl234";
            this.labelControl234.Size = new Drawing.Size(57, 13);
            this.labelControl234.TabIndex = 52;
            this.labelControl234.Text = "% complete";
            // 
            // spinRacePctComplete
            // 
            this.spinRacePctComplete.EditValue = new decimal(new int[] { 0, 0, 0, 0});
            this.spinRacePctComplete.Location = new Drawing.Point(16, 104);
            this.spinRacePctComplete.Name = "spinRacePctComplete";
            this.spinRacePctComplete.Properties.Appearance.BackColor = Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.spinRacePctComplete.Properties.Appearance.Options.UseBackColor = true;
            this.spinRacePctComplete.Properties.AppearanceDisabled.BackColor = Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.spinRacePctComplete.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinRacePctComplete.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRacePctComplete.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0});
            this.spinRacePctComplete.Size = new Drawing.Size(40, 20);
            this.spinRacePctComplete.TabIndex = 51;
            // 
            // labelControl231
            // 
            this.labelControl231.Appearance.Options.UseTextOptions = true;
            this.labelControl231.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl231.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl231.Location = new Drawing.Point(6, 89);
            this.labelControl231.Name = "labelControl231";
            this.labelControl231.Size = new Drawing.Size(103, 13);
            this.labelControl231.TabIndex = 50;
            this.labelControl231.Text = "Bet after race is";
            // 
            // labelControl187
            // 
            this.labelControl187.Appearance.Options.UseTextOptions = true;
            this.labelControl187.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl187.Location = new Drawing.Point(10, 48);
            this.labelControl187.Name = "labelControl187";
            this.labelControl187.Size = new Drawing.Size(36, 13);
            this.labelControl187.TabIndex = 49;
            this.labelControl187.Text = "Min (s):";
            // 
            // labelControl203
            // 
            this.labelControl203.Appearance.Options.UseTextOptions = true;
            this.labelControl203.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl203.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl203.Location = new Drawing.Point(6, 29);
            this.labelControl203.Name = "labelControl203";
            this.labelControl203.Size = new Drawing.Size(103, 13);
            this.labelControl203.TabIndex = 48;
            this.labelControl203.Text = "Bet only between";
            // 
            // groupControl16
            // 
            this.groupControl16.Controls.Add(this.txtBelowMinLayOdds);
            this.groupControl16.Controls.Add(this.labelControl242);
            this.groupControl16.Location = new Drawing.Point(6, 6);
            this.groupControl16.Name = "groupControl16";
            this.groupControl16.Size = new Drawing.Size(117, 54);
            this.groupControl16.TabIndex = 64;
            this.groupControl16.Text = "Below Min Lays";
            // 
            // txtBelowMinLayOdds
            // 
            this.txtBelowMinLayOdds.EditValue = "1.01";
            this.txtBelowMinLayOdds.Location = new Drawing.Point(44, 25);
            this.txtBelowMinLayOdds.Name = "txtBelowMinLayOdds";
            this.txtBelowMinLayOdds.Properties.Appearance.BackColor = Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtBelowMinLayOdds.Properties.Appearance.Options.UseBackColor = true;
            this.txtBelowMinLayOdds.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBelowMinLayOdds.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBelowMinLayOdds.Properties.AppearanceDisabled.BackColor = Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtBelowMinLayOdds.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBelowMinLayOdds.Size = new Drawing.Size(64, 20);
            this.txtBelowMinLayOdds.TabIndex = 48;
            this.txtBelowMinLayOdds.Validating += new System.ComponentModel.CancelEventHandler(this.txtBelowMinLayOdds_Validating);
            // 
            // labelControl242
            // 
            this.labelControl242.Appearance.Options.UseTextOptions = true;
            this.labelControl242.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl242.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl242.Location = new Drawing.Point(7, 28);
            this.labelControl242.Name = "labelControl242";
            this.labelControl242.Size = new Drawing.Size(31, 13);
            this.labelControl242.TabIndex = 47;
            this.labelControl242.Text = "Odds:";
            // 
            // tpLimits
            // 
            this.tpLimits.Controls.Add(this.grpWins);
            this.tpLimits.Controls.Add(this.grpMeetings);
            this.tpLimits.Controls.Add(this.grpLinkedLimits);
            this.tpLimits.Controls.Add(this.grpConditionalLimits);
            this.tpLimits.Name = "tpLimits";
            this.tpLimits.Size = new Drawing.Size(469, 219);
            this.tpLimits.Text = "Limits";
            // 
            // grpWins
            // 
            this.grpWins.Controls.Add(this.pictureBox1);
            this.grpWins.Controls.Add(this.chkWinOnBet);
            this.grpWins.Location = new Drawing.Point(6, 148);
            this.grpWins.Name = "grpWins";
            this.grpWins.Size = new Drawing.Size(167, 53);
            this.grpWins.TabIndex = 69;
            this.grpWins.Text = "Wins";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Drawing.Point(142, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 70;
            this.pictureBox1.TabStop = false;
            this.ttcGridTips.SetToolTip(this.pictureBox1, "Ticking this may adversely affect recovery-based staking plans as TBE may stop on " +
        "a losing race.");
            // 
            // chkWinOnBet
            // 
            this.chkWinOnBet.Location = new Drawing.Point(4, 23);
            this.chkWinOnBet.Name = "chkWinOnBet";
            this.chkWinOnBet.Properties.Caption = "Treat winning bet as win";
            this.chkWinOnBet.Size = new Drawing.Size(154, 19);
            this.chkWinOnBet.TabIndex = 48;
            this.chkWinOnBet.ToolTip = "Ticking this may adversely affect recovery-based staking plans as TBE may stop on" +
    " a losing race.";
            // 
            // grpMeetings
            // 
            this.grpMeetings.Controls.Add(this.cbMinMeetings);
            this.grpMeetings.Controls.Add(this.labelControl104);
            this.grpMeetings.Location = new Drawing.Point(6, 82);
            this.grpMeetings.Name = "grpMeetings";
            this.grpMeetings.Size = new Drawing.Size(167, 60);
            this.grpMeetings.TabIndex = 68;
            this.grpMeetings.Text = "No. of Meetings";
            // 
            // cbMinMeetings
            // 
            this.cbMinMeetings.EditValue = "1";
            this.cbMinMeetings.Location = new Drawing.Point(33, 26);
            this.cbMinMeetings.Name = "cbMinMeetings";
            this.cbMinMeetings.Properties.Appearance.BackColor = Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbMinMeetings.Properties.Appearance.Options.UseBackColor = true;
            this.cbMinMeetings.Properties.AppearanceDisabled.BackColor = Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbMinMeetings.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbMinMeetings.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbMinMeetings.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cbMinMeetings.Size = new Drawing.Size(46, 20);
            this.cbMinMeetings.TabIndex = 1;
            // 
            // labelControl104
            // 
            this.labelControl104.Location = new Drawing.Point(8, 29);
            this.labelControl104.Name = "labelControl104";
            this.labelControl104.Size = new Drawing.Size(20, 13);
            this.labelControl104.TabIndex = 0;
            this.labelControl104.Text = "Min:";
            // 
            // grpLinkedLimits
            // 
            this.grpLinkedLimits.Controls.Add(this.chkRestrictedLimits);
            this.grpLinkedLimits.Location = new Drawing.Point(178, 6);
            this.grpLinkedLimits.Name = "grpLinkedLimits";
            this.grpLinkedLimits.Size = new Drawing.Size(163, 70);
            this.grpLinkedLimits.TabIndex = 67;
            this.grpLinkedLimits.Text = "Linked Limits";
            // 
            // chkRestrictedLimits
            // 
            this.chkRestrictedLimits.Location = new Drawing.Point(4, 23);
            this.chkRestrictedLimits.Name = "chkRestrictedLimits";
            this.chkRestrictedLimits.Properties.Caption = "Restrict to Profit/Stop Loss";
            this.chkRestrictedLimits.Size = new Drawing.Size(152, 19);
            this.chkRestrictedLimits.TabIndex = 48;
            // 
            // grpConditionalLimits
            // 
            this.grpConditionalLimits.Controls.Add(this.panConditionalLimits);
            this.grpConditionalLimits.Controls.Add(this.chkStopIfLessThanX);
            this.grpConditionalLimits.Location = new Drawing.Point(6, 6);
            this.grpConditionalLimits.Name = "grpConditionalLimits";
            this.grpConditionalLimits.Size = new Drawing.Size(167, 70);
            this.grpConditionalLimits.TabIndex = 66;
            this.grpConditionalLimits.Text = "Conditional Limits";
            // 
            // panConditionalLimits
            // 
            this.panConditionalLimits.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panConditionalLimits.Controls.Add(this.labelControl218);
            this.panConditionalLimits.Controls.Add(this.cbStopIfLessAction);
            this.panConditionalLimits.Controls.Add(this.labelControl217);
            this.panConditionalLimits.Controls.Add(this.spinStopIfLess);
            this.panConditionalLimits.Dock = DockStyle.Fill;
            this.panConditionalLimits.Enabled = false;
            this.panConditionalLimits.Location = new Drawing.Point(2, 22);
            this.panConditionalLimits.Name = "panConditionalLimits";
            this.panConditionalLimits.Size = new Drawing.Size(163, 46);
            this.panConditionalLimits.TabIndex = 53;
            // 
            // labelControl218
            // 
            this.labelControl218.Location = new Drawing.Point(72, 7);
            this.labelControl218.Name = "labelControl218";
            this.labelControl218.Size = new Drawing.Size(88, 13);
            this.labelControl218.TabIndex = 54;
            this.labelControl218.Text = "on Win if less than";
            // 
            // cbStopIfLessAction
            // 
            this.cbStopIfLessAction.EditValue = "STOP";
            this.cbStopIfLessAction.Location = new Drawing.Point(5, 4);
            this.cbStopIfLessAction.Name = "cbStopIfLessAction";
            this.cbStopIfLessAction.Properties.Appearance.BackColor = Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbStopIfLessAction.Properties.Appearance.Options.UseBackColor = true;
            this.cbStopIfLessAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbStopIfLessAction.Properties.Items.AddRange(new object[] {
            "STOP",
            "SWITCH"});
            this.cbStopIfLessAction.Size = new Drawing.Size(65, 20);
            this.cbStopIfLessAction.TabIndex = 53;
            // 
            // labelControl217
            // 
            this.labelControl217.Location = new Drawing.Point(51, 24);
            this.labelControl217.Name = "labelControl217";
            this.labelControl217.Size = new Drawing.Size(45, 13);
            this.labelControl217.TabIndex = 52;
            this.labelControl217.Text = "races left";
            // 
            // spinStopIfLess
            // 
            this.spinStopIfLess.EditValue = new decimal(new int[] { 0, 0, 0, 0});
            this.spinStopIfLess.Location = new Drawing.Point(5, 23);
            this.spinStopIfLess.Name = "spinStopIfLess";
            this.spinStopIfLess.Properties.Appearance.BackColor = Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.spinStopIfLess.Properties.Appearance.Options.UseBackColor = true;
            this.spinStopIfLess.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinStopIfLess.Properties.MaxValue = new decimal(new int[] { 10, 0, 0, 0});
            this.spinStopIfLess.Size = new Drawing.Size(43, 20);
            this.spinStopIfLess.TabIndex = 51;
            // 
            // chkStopIfLessThanX
            // 
            this.chkStopIfLessThanX.Location = new Drawing.Point(142, 1);
            this.chkStopIfLessThanX.Name = "chkStopIfLessThanX";
            this.chkStopIfLessThanX.Properties.Caption = "";
            this.chkStopIfLessThanX.Size = new Drawing.Size(20, 19);
            this.chkStopIfLessThanX.TabIndex = 50;
            this.chkStopIfLessThanX.CheckedChanged += new System.EventHandler(this.chkStopIfLessThanX_CheckedChanged_1);
            // 
            // panRaceTitle
            // 
            this.panRaceTitle.Appearance.BackColor = System.Drawing.Color.White;
            this.panRaceTitle.Appearance.Options.UseBackColor = true;
            this.panRaceTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panRaceTitle.Controls.Add(this.labRaceTitle);
            this.panRaceTitle.Dock = DockStyle.Top;
            this.panRaceTitle.Location = new Drawing.Point(0, 0);
            this.panRaceTitle.Name = "panRaceTitle";
            this.panRaceTitle.Size = new Drawing.Size(868, 27);
            this.panRaceTitle.TabIndex = 0;
            // 
            // labRaceTitle
            // 
            this.labRaceTitle.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.labRaceTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 14F);
            this.labRaceTitle.Appearance.Options.UseFont = true;
            this.labRaceTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labRaceTitle.Location = new Drawing.Point(4, 2);
            this.labRaceTitle.Name = "labRaceTitle";
            this.labRaceTitle.Size = new Drawing.Size(855, 23);
            this.labRaceTitle.TabIndex = 0;
            this.labRaceTitle.Text = "Race title";
            // 
            // panRaces
            // 
            this.panRaces.Appearance.BackColor = System.Drawing.Color.White;
            this.panRaces.Appearance.Options.UseBackColor = true;
            this.panRaces.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panRaces.Controls.Add(this.panLinkedCounts);
            this.panRaces.Controls.Add(this.panCounts);
            this.panRaces.Controls.Add(this.chkDogs);
            this.panRaces.Controls.Add(this.chkHorses);
            this.panRaces.Controls.Add(this.panLegend);
            this.panRaces.Controls.Add(this.labCycleProfit);
            this.panRaces.Controls.Add(this.gcTodaysRaces);
            this.panRaces.Controls.Add(this.labCycleProfitPrompt);
            this.panRaces.Controls.Add(this.labelControl10);
            this.panRaces.Controls.Add(this.labSystemPL);
            this.panRaces.Dock = DockStyle.Fill;
            this.panRaces.Location = new Drawing.Point(0, 0);
            this.panRaces.Name = "panRaces";
            this.panRaces.Size = new Drawing.Size(868, 272);
            this.panRaces.TabIndex = 2;
            // 
            // panLinkedCounts
            // 
            this.panLinkedCounts.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.panLinkedCounts.Appearance.BackColor = System.Drawing.Color.Snow;
            this.panLinkedCounts.Appearance.Options.UseBackColor = true;
            this.panLinkedCounts.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panLinkedCounts.Controls.Add(this.labLinkedLosingRun);
            this.panLinkedCounts.Controls.Add(this.labLinkedWinningRun);
            this.panLinkedCounts.Controls.Add(this.labelControl245);
            this.panLinkedCounts.Controls.Add(this.labelControl247);
            this.panLinkedCounts.Controls.Add(this.labLinkedLossCount);
            this.panLinkedCounts.Controls.Add(this.labLinkedWinCount);
            this.panLinkedCounts.Controls.Add(this.labelControl250);
            this.panLinkedCounts.Controls.Add(this.labelControl251);
            this.panLinkedCounts.Controls.Add(this.labLinkedBetCount);
            this.panLinkedCounts.Controls.Add(this.labLinkedRaceCount);
            this.panLinkedCounts.Controls.Add(this.labelControl254);
            this.panLinkedCounts.Controls.Add(this.labelControl255);
            this.panLinkedCounts.Location = new Drawing.Point(231, 239);
            this.panLinkedCounts.Name = "panLinkedCounts";
            this.panLinkedCounts.Size = new Drawing.Size(212, 32);
            this.panLinkedCounts.TabIndex = 21;
            // 
            // labLinkedLosingRun
            // 
            this.labLinkedLosingRun.Location = new Drawing.Point(176, 19);
            this.labLinkedLosingRun.Name = "labLinkedLosingRun";
            this.labLinkedLosingRun.Size = new Drawing.Size(6, 13);
            this.labLinkedLosingRun.TabIndex = 11;
            this.labLinkedLosingRun.Text = "0";
            // 
            // labLinkedWinningRun
            // 
            this.labLinkedWinningRun.Location = new Drawing.Point(176, 6);
            this.labLinkedWinningRun.Name = "labLinkedWinningRun";
            this.labLinkedWinningRun.Size = new Drawing.Size(6, 13);
            this.labLinkedWinningRun.TabIndex = 10;
            this.labLinkedWinningRun.Text = "0";
            // 
            // labelControl245
            // 
            this.labelControl245.Location = new Drawing.Point(155, 18);
            this.labelControl245.Name = "labelControl245";
            this.labelControl245.Size = new Drawing.Size(16, 13);
            this.labelControl245.TabIndex = 9;
            this.labelControl245.Text = "LR:";
            // 
            // labelControl247
            // 
            this.labelControl247.Location = new Drawing.Point(150, 6);
            this.labelControl247.Name = "labelControl247";
            this.labelControl247.Size = new Drawing.Size(21, 13);
            this.labelControl247.TabIndex = 8;
            this.labelControl247.Text = "WR:";
            // 
            // labLinkedLossCount
            // 
            this.labLinkedLossCount.Location = new Drawing.Point(117, 19);
            this.labLinkedLossCount.Name = "labLinkedLossCount";
            this.labLinkedLossCount.Size = new Drawing.Size(6, 13);
            this.labLinkedLossCount.TabIndex = 7;
            this.labLinkedLossCount.Text = "0";
            // 
            // labLinkedWinCount
            // 
            this.labLinkedWinCount.Location = new Drawing.Point(117, 6);
            this.labLinkedWinCount.Name = "labLinkedWinCount";
            this.labLinkedWinCount.Size = new Drawing.Size(6, 13);
            this.labLinkedWinCount.TabIndex = 6;
            this.labLinkedWinCount.Text = "0";
            // 
            // labelControl250
            // 
            this.labelControl250.Location = new Drawing.Point(76, 18);
            this.labelControl250.Name = "labelControl250";
            this.labelControl250.Size = new Drawing.Size(36, 13);
            this.labelControl250.TabIndex = 5;
            this.labelControl250.Text = "Losses:";
            // 
            // labelControl251
            // 
            this.labelControl251.Location = new Drawing.Point(85, 6);
            this.labelControl251.Name = "labelControl251";
            this.labelControl251.Size = new Drawing.Size(27, 13);
            this.labelControl251.TabIndex = 4;
            this.labelControl251.Text = "Wins:";
            // 
            // labLinkedBetCount
            // 
            this.labLinkedBetCount.Location = new Drawing.Point(43, 19);
            this.labLinkedBetCount.Name = "labLinkedBetCount";
            this.labLinkedBetCount.Size = new Drawing.Size(6, 13);
            this.labLinkedBetCount.TabIndex = 3;
            this.labLinkedBetCount.Text = "0";
            // 
            // labLinkedRaceCount
            // 
            this.labLinkedRaceCount.Location = new Drawing.Point(43, 6);
            this.labLinkedRaceCount.Name = "labLinkedRaceCount";
            this.labLinkedRaceCount.Size = new Drawing.Size(6, 13);
            this.labLinkedRaceCount.TabIndex = 2;
            this.labLinkedRaceCount.Text = "0";
            // 
            // labelControl254
            // 
            this.labelControl254.Location = new Drawing.Point(13, 18);
            this.labelControl254.Name = "labelControl254";
            this.labelControl254.Size = new Drawing.Size(25, 13);
            this.labelControl254.TabIndex = 1;
            this.labelControl254.Text = "Bets:";
            // 
            // labelControl255
            // 
            this.labelControl255.Location = new Drawing.Point(5, 6);
            this.labelControl255.Name = "labelControl255";
            this.labelControl255.Size = new Drawing.Size(33, 13);
            this.labelControl255.TabIndex = 0;
            this.labelControl255.Text = "Races:";
            // 
            // panCounts
            // 
            this.panCounts.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.panCounts.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panCounts.Appearance.Options.UseBackColor = true;
            this.panCounts.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCounts.Controls.Add(this.labSessionLosingRun);
            this.panCounts.Controls.Add(this.labSessionWinningRun);
            this.panCounts.Controls.Add(this.labelControl232);
            this.panCounts.Controls.Add(this.labelControl233);
            this.panCounts.Controls.Add(this.labSessionLossCount);
            this.panCounts.Controls.Add(this.labSessionWinCount);
            this.panCounts.Controls.Add(this.labelControl228);
            this.panCounts.Controls.Add(this.labelControl229);
            this.panCounts.Controls.Add(this.labSessionBetCount);
            this.panCounts.Controls.Add(this.labSessionRaceCount);
            this.panCounts.Controls.Add(this.labelControl223);
            this.panCounts.Controls.Add(this.labelControl222);
            this.panCounts.Location = new Drawing.Point(442, 239);
            this.panCounts.Name = "panCounts";
            this.panCounts.Size = new Drawing.Size(212, 32);
            this.panCounts.TabIndex = 20;
            // 
            // labSessionLosingRun
            // 
            this.labSessionLosingRun.Location = new Drawing.Point(176, 19);
            this.labSessionLosingRun.Name = "labSessionLosingRun";
            this.labSessionLosingRun.Size = new Drawing.Size(6, 13);
            this.labSessionLosingRun.TabIndex = 11;
            this.labSessionLosingRun.Text = "0";
            // 
            // labSessionWinningRun
            // 
            this.labSessionWinningRun.Location = new Drawing.Point(176, 6);
            this.labSessionWinningRun.Name = "labSessionWinningRun";
            this.labSessionWinningRun.Size = new Drawing.Size(6, 13);
            this.labSessionWinningRun.TabIndex = 10;
            this.labSessionWinningRun.Text = "0";
            // 
            // labelControl232
            // 
            this.labelControl232.Location = new Drawing.Point(155, 18);
            this.labelControl232.Name = "labelControl232";
            this.labelControl232.Size = new Drawing.Size(16, 13);
            this.labelControl232.TabIndex = 9;
            this.labelControl232.Text = "LR:";
            // 
            // labelControl233
            // 
            this.labelControl233.Location = new Drawing.Point(150, 6);
            this.labelControl233.Name = "labelControl233";
            this.labelControl233.Size = new Drawing.Size(21, 13);
            this.labelControl233.TabIndex = 8;
            this.labelControl233.Text = "WR:";
            // 
            // labSessionLossCount
            // 
            this.labSessionLossCount.Location = new Drawing.Point(117, 19);
            this.labSessionLossCount.Name = "labSessionLossCount";
            this.labSessionLossCount.Size = new Drawing.Size(6, 13);
            this.labSessionLossCount.TabIndex = 7;
            this.labSessionLossCount.Text = "0";
            // 
            // labSessionWinCount
            // 
            this.labSessionWinCount.Location = new Drawing.Point(117, 6);
            this.labSessionWinCount.Name = "labSessionWinCount";
            this.labSessionWinCount.Size = new Drawing.Size(6, 13);
            this.labSessionWinCount.TabIndex = 6;
            this.labSessionWinCount.Text = "0";
            // 
            // labelControl228
            // 
            this.labelControl228.Location = new Drawing.Point(76, 18);
            this.labelControl228.Name = "labelControl228";
            this.labelControl228.Size = new Drawing.Size(36, 13);
            this.labelControl228.TabIndex = 5;
            this.labelControl228.Text = "Losses:";
            // 
            // labelControl229
            // 
            this.labelControl229.Location = new Drawing.Point(85, 6);
            this.labelControl229.Name = "labelControl229";
            this.labelControl229.Size = new Drawing.Size(27, 13);
            this.labelControl229.TabIndex = 4;
            this.labelControl229.Text = "Wins:";
            // 
            // labSessionBetCount
            // 
            this.labSessionBetCount.Location = new Drawing.Point(43, 19);
            this.labSessionBetCount.Name = "labSessionBetCount";
            this.labSessionBetCount.Size = new Drawing.Size(6, 13);
            this.labSessionBetCount.TabIndex = 3;
            this.labSessionBetCount.Text = "0";
            // 
            // labSessionRaceCount
            // 
            this.labSessionRaceCount.Location = new Drawing.Point(43, 6);
            this.labSessionRaceCount.Name = "labSessionRaceCount";
            this.labSessionRaceCount.Size = new Drawing.Size(6, 13);
            this.labSessionRaceCount.TabIndex = 2;
            this.labSessionRaceCount.Text = "0";
            // 
            // labelControl223
            // 
            this.labelControl223.Location = new Drawing.Point(13, 18);
            this.labelControl223.Name = "labelControl223";
            this.labelControl223.Size = new Drawing.Size(25, 13);
            this.labelControl223.TabIndex = 1;
            this.labelControl223.Text = "Bets:";
            // 
            // labelControl222
            // 
            this.labelControl222.Location = new Drawing.Point(5, 6);
            this.labelControl222.Name = "labelControl222";
            this.labelControl222.Size = new Drawing.Size(33, 13);
            this.labelControl222.TabIndex = 0;
            this.labelControl222.Text = "Races:";
            // 
            // chkDogs
            // 
            this.chkDogs.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.chkDogs.Location = new Drawing.Point(8, 253);
            this.chkDogs.Name = "chkDogs";
            this.chkDogs.Properties.Caption = "Greyhound Racing";
            this.chkDogs.Size = new Drawing.Size(109, 19);
            this.chkDogs.TabIndex = 11;
            this.chkDogs.Tag = "2";
            this.chkDogs.CheckedChanged += new System.EventHandler(this.SportsValueChanged);
            // 
            // chkHorses
            // 
            this.chkHorses.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.chkHorses.Location = new Drawing.Point(8, 237);
            this.chkHorses.Name = "chkHorses";
            this.chkHorses.Properties.Caption = "Horse Racing";
            this.chkHorses.Size = new Drawing.Size(109, 19);
            this.chkHorses.TabIndex = 12;
            this.chkHorses.Tag = "1";
            this.chkHorses.CheckedChanged += new System.EventHandler(this.SportsValueChanged);
            // 
            // panLegend
            // 
            this.panLegend.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panLegend.Controls.Add(this.labelControl8);
            this.panLegend.Controls.Add(this.labelControl107);
            this.panLegend.Controls.Add(this.panelControl1);
            this.panLegend.Controls.Add(this.panelControl6);
            this.panLegend.Controls.Add(this.labelControl5);
            this.panLegend.Controls.Add(this.panelControl3);
            this.panLegend.Controls.Add(this.labelControl6);
            this.panLegend.Controls.Add(this.panelControl5);
            this.panLegend.Controls.Add(this.labelControl9);
            this.panLegend.Controls.Add(this.panelControl4);
            this.panLegend.Controls.Add(this.panelControl2);
            this.panLegend.Controls.Add(this.labelControl7);
            this.panLegend.Location = new Drawing.Point(2, 264);
            this.panLegend.Name = "panLegend";
            this.panLegend.Size = new Drawing.Size(259, 32);
            this.panLegend.TabIndex = 19;
            this.panLegend.Visible = false;
            // 
            // labelControl8
            // 
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl8.Location = new Drawing.Point(103, 1);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new Drawing.Size(55, 13);
            this.labelControl8.TabIndex = 6;
            this.labelControl8.Text = "In Progress";
            // 
            // labelControl107
            // 
            this.labelControl107.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl107.Location = new Drawing.Point(201, 17);
            this.labelControl107.Name = "labelControl107";
            this.labelControl107.Size = new Drawing.Size(55, 13);
            this.labelControl107.TabIndex = 18;
            this.labelControl107.Text = "Unavailable";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl1.Location = new Drawing.Point(2, 2);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Drawing.Size(12, 12);
            this.panelControl1.TabIndex = 1;
            // 
            // panelControl6
            // 
            this.panelControl6.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelControl6.Appearance.Options.UseBackColor = true;
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl6.Location = new Drawing.Point(185, 18);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new Drawing.Size(12, 12);
            this.panelControl6.TabIndex = 17;
            // 
            // labelControl5
            // 
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new Drawing.Point(18, 1);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Drawing.Size(55, 13);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "Not started";
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        }
    }
}

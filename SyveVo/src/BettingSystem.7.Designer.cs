using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraGrid;

namespace SyveVo {
    public partial class BettingSystem : XtraUserControl {

        private void InitializeComponentPart9() {
            labelControl156.Appearance.Options.UseForeColor = true;
            labelControl156.Location = new Point(23, 147);
            labelControl156.Name = "labelControl156";
            labelControl156.Size = new Size(20, 13);
            labelControl156.TabIndex = 3;
            labelControl156.Text = "Min:";
            //
            // chkHorse3LR
            //
            chkHorse3LR.Location = new Point(2, 78);
            chkHorse3LR.Name = "chkHorse3LR";
            chkHorse3LR.Properties.Appearance.ForeColor = Color.Blue;
            chkHorse3LR.Properties.Appearance.Options.UseForeColor = true;
            chkHorse3LR.Properties.Caption = "3LR:";
            chkHorse3LR.Size = new Size(46, 19);
            chkHorse3LR.TabIndex = 5;
            chkHorse3LR.CheckedChanged += new EventHandler(chkHorse3LR_CheckedChanged);
            //
            // txtHorseMinDSLR
            //
            txtHorseMinDSLR.EditValue = "0";
            txtHorseMinDSLR.Location = new Point(48, 146);
            txtHorseMinDSLR.Name = "txtHorseMinDSLR";
            txtHorseMinDSLR.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            txtHorseMinDSLR.Properties.Appearance.Options.UseBackColor = true;
            txtHorseMinDSLR.Properties.Appearance.Options.UseTextOptions = true;
            txtHorseMinDSLR.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtHorseMinDSLR.Size = new Size(52, 20);
            txtHorseMinDSLR.TabIndex = 7;
            //
            // txtHorseFinPos3LR
            //
            txtHorseFinPos3LR.Enabled = false;
            txtHorseFinPos3LR.Location = new Point(48, 78);
            txtHorseFinPos3LR.Name = "txtHorseFinPos3LR";
            txtHorseFinPos3LR.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            txtHorseFinPos3LR.Properties.Appearance.Options.UseBackColor = true;
            txtHorseFinPos3LR.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            txtHorseFinPos3LR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtHorseFinPos3LR.Size = new Size(52, 20);
            txtHorseFinPos3LR.TabIndex = 6;
            //
            // chkHorse2LR
            //
            chkHorse2LR.Location = new Point(2, 59);
            chkHorse2LR.Name = "chkHorse2LR";
            chkHorse2LR.Properties.Appearance.ForeColor = Color.Blue;
            chkHorse2LR.Properties.Appearance.Options.UseForeColor = true;
            chkHorse2LR.Properties.Caption = "2LR:";
            chkHorse2LR.Size = new Size(46, 19);
            chkHorse2LR.TabIndex = 3;
            chkHorse2LR.CheckedChanged += new EventHandler(chkHorse2LR_CheckedChanged);
            //
            // chkHorse1LR
            //
            chkHorse1LR.Location = new Point(2, 40);
            chkHorse1LR.Name = "chkHorse1LR";
            chkHorse1LR.Properties.Appearance.ForeColor = Color.Blue;
            chkHorse1LR.Properties.Appearance.Options.UseForeColor = true;
            chkHorse1LR.Properties.Caption = "1LR:";
            chkHorse1LR.Size = new Size(46, 19);
            chkHorse1LR.TabIndex = 1;
            chkHorse1LR.CheckedChanged += new EventHandler(chkHorse1LR_CheckedChanged);
            //
            // txtHorseFinPos2LR
            //
            txtHorseFinPos2LR.Enabled = false;
            txtHorseFinPos2LR.Location = new Point(48, 59);
            txtHorseFinPos2LR.Name = "txtHorseFinPos2LR";
            txtHorseFinPos2LR.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            txtHorseFinPos2LR.Properties.Appearance.Options.UseBackColor = true;
            txtHorseFinPos2LR.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            txtHorseFinPos2LR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtHorseFinPos2LR.Size = new Size(52, 20);
            txtHorseFinPos2LR.TabIndex = 4;
            //
            // txtHorseFinPos1LR
            //
            txtHorseFinPos1LR.Enabled = false;
            txtHorseFinPos1LR.Location = new Point(48, 40);
            txtHorseFinPos1LR.Name = "txtHorseFinPos1LR";
            txtHorseFinPos1LR.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            txtHorseFinPos1LR.Properties.Appearance.Options.UseBackColor = true;
            txtHorseFinPos1LR.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            txtHorseFinPos1LR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtHorseFinPos1LR.Size = new Size(52, 20);
            txtHorseFinPos1LR.TabIndex = 2;
            //
            // gcForecastOdds
            //
            gcForecastOdds.Controls.Add(txtHorseMaxFCPosMvt);
            gcForecastOdds.Controls.Add(txtHorseMinFCPosMvt);
            gcForecastOdds.Controls.Add(txtHorseMaxFCNegMvt);
            gcForecastOdds.Controls.Add(txtHorseMinFCNegMvt);
            gcForecastOdds.Controls.Add(txtHorseMaxFC);
            gcForecastOdds.Controls.Add(txtHorseMinFC);
            gcForecastOdds.Controls.Add(cbHorseFCOddsSource);
            gcForecastOdds.Controls.Add(labelControl209);
            gcForecastOdds.Controls.Add(labelControl205);
            gcForecastOdds.Controls.Add(labelControl206);
            gcForecastOdds.Controls.Add(cbHorseFCMvtType);
            gcForecastOdds.Controls.Add(labelControl204);
            gcForecastOdds.Controls.Add(labelControl152);
            gcForecastOdds.Controls.Add(labelControl154);
            gcForecastOdds.Controls.Add(labelControl153);
            gcForecastOdds.Controls.Add(labelControl151);
            gcForecastOdds.Controls.Add(labelControl150);
            gcForecastOdds.Location = new Point(361, 3);
            gcForecastOdds.Name = "gcForecastOdds";
            gcForecastOdds.Size = new Size(89, 208);
            gcForecastOdds.TabIndex = 9;
            gcForecastOdds.Text = "FC Odds";
            //
            // txtHorseMaxFCPosMvt
            //
            txtHorseMaxFCPosMvt.Location = new Point(34, 178);
            txtHorseMaxFCPosMvt.Name = "txtHorseMaxFCPosMvt";
            txtHorseMaxFCPosMvt.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            txtHorseMaxFCPosMvt.Properties.Appearance.Options.UseBackColor = true;
            txtHorseMaxFCPosMvt.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            txtHorseMaxFCPosMvt.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtHorseMaxFCPosMvt.Size = new Size(49, 20);
            txtHorseMaxFCPosMvt.TabIndex = 8;
            txtHorseMaxFCPosMvt.Validating += new System.ComponentModel.CancelEventHandler(FCMovement_Validating);
            //
            // txtHorseMinFCPosMvt
            //
            txtHorseMinFCPosMvt.Location = new Point(34, 159);
            txtHorseMinFCPosMvt.Name = "txtHorseMinFCPosMvt";
            txtHorseMinFCPosMvt.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            txtHorseMinFCPosMvt.Properties.Appearance.Options.UseBackColor = true;
            txtHorseMinFCPosMvt.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            txtHorseMinFCPosMvt.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtHorseMinFCPosMvt.Size = new Size(49, 20);
            txtHorseMinFCPosMvt.TabIndex = 7;
            txtHorseMinFCPosMvt.Validating += new System.ComponentModel.CancelEventHandler(FCMovement_Validating);
            //
            // txtHorseMaxFCNegMvt
            //
            txtHorseMaxFCNegMvt.Location = new Point(34, 140);
            txtHorseMaxFCNegMvt.Name = "txtHorseMaxFCNegMvt";
            txtHorseMaxFCNegMvt.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            txtHorseMaxFCNegMvt.Properties.Appearance.Options.UseBackColor = true;
            txtHorseMaxFCNegMvt.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            txtHorseMaxFCNegMvt.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtHorseMaxFCNegMvt.Size = new Size(49, 20);
            txtHorseMaxFCNegMvt.TabIndex = 4;
            txtHorseMaxFCNegMvt.Validating += new System.ComponentModel.CancelEventHandler(FCMovement_Validating);
            //
            // txtHorseMinFCNegMvt
            //
            txtHorseMinFCNegMvt.Location = new Point(34, 121);
            txtHorseMinFCNegMvt.Name = "txtHorseMinFCNegMvt";
            txtHorseMinFCNegMvt.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            txtHorseMinFCNegMvt.Properties.Appearance.Options.UseBackColor = true;
            txtHorseMinFCNegMvt.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            txtHorseMinFCNegMvt.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtHorseMinFCNegMvt.Size = new Size(49, 20);
            txtHorseMinFCNegMvt.TabIndex = 3;
            txtHorseMinFCNegMvt.Validating += new System.ComponentModel.CancelEventHandler(FCMovement_Validating);
            //
            // txtHorseMaxFC
            //
            txtHorseMaxFC.Location = new Point(34, 62);
            txtHorseMaxFC.Name = "txtHorseMaxFC";
            txtHorseMaxFC.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            txtHorseMaxFC.Properties.Appearance.Options.UseBackColor = true;
            txtHorseMaxFC.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            txtHorseMaxFC.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtHorseMaxFC.Size = new Size(49, 20);
            txtHorseMaxFC.TabIndex = 2;
            txtHorseMaxFC.Validating += new System.ComponentModel.CancelEventHandler(txtOdds_ValidatingAllowZero);
            //
            // txtHorseMinFC
            //
            txtHorseMinFC.Location = new Point(34, 43);
            txtHorseMinFC.Name = "txtHorseMinFC";
            txtHorseMinFC.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            txtHorseMinFC.Properties.Appearance.Options.UseBackColor = true;
            txtHorseMinFC.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            txtHorseMinFC.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtHorseMinFC.Size = new Size(49, 20);
            txtHorseMinFC.TabIndex = 1;
            txtHorseMinFC.Validating += new System.ComponentModel.CancelEventHandler(txtOdds_ValidatingAllowZero);
            //
            // cbHorseFCOddsSource
            //
            cbHorseFCOddsSource.EditValue = "SL";
            cbHorseFCOddsSource.Location = new Point(34, 24);
            cbHorseFCOddsSource.Name = "cbHorseFCOddsSource";
            cbHorseFCOddsSource.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            cbHorseFCOddsSource.Properties.Appearance.Options.UseBackColor = true;
            cbHorseFCOddsSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cbHorseFCOddsSource.Properties.Items.AddRange(new object[] {
            "SL",
            "RP"});
            cbHorseFCOddsSource.Size = new Size(49, 20);
            cbHorseFCOddsSource.TabIndex = 12;
            cbHorseFCOddsSource.SelectedIndexChanged += new EventHandler(cbHorseFCOddsSource_SelectedIndexChanged);
            //
            // labelControl209
            //
            labelControl209.Appearance.ForeColor = Color.Blue;
            labelControl209.Appearance.Options.UseForeColor = true;
            labelControl209.Location = new Point(14, 26);
            labelControl209.Name = "labelControl209";
            labelControl209.Size = new Size(19, 13);
            labelControl209.TabIndex = 11;
            labelControl209.Text = "Src:";
            //
            // labelControl205
            //
            labelControl205.Appearance.ForeColor = Color.Blue;
            labelControl205.Appearance.Options.UseForeColor = true;
            labelControl205.Location = new Point(1, 181);
            labelControl205.Name = "labelControl205";
            labelControl205.Size = new Size(32, 13);
            labelControl205.TabIndex = 10;
            labelControl205.Text = "+Max:";
            //
            // labelControl206
            //
            labelControl206.Appearance.ForeColor = Color.Blue;
            labelControl206.Appearance.Options.UseForeColor = true;
            labelControl206.Location = new Point(5, 162);
            labelControl206.Name = "labelControl206";
            labelControl206.Size = new Size(28, 13);
            labelControl206.TabIndex = 9;
            labelControl206.Text = "+Min:";
            //
            // cbHorseFCMvtType
            //
            cbHorseFCMvtType.EditValue = "Odds";
            cbHorseFCMvtType.Location = new Point(34, 102);
            cbHorseFCMvtType.Name = "cbHorseFCMvtType";
            cbHorseFCMvtType.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            cbHorseFCMvtType.Properties.Appearance.Options.UseBackColor = true;
            cbHorseFCMvtType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cbHorseFCMvtType.Properties.Items.AddRange(new object[] {
            "Odds",
            "%"});
            cbHorseFCMvtType.Size = new Size(49, 20);
            cbHorseFCMvtType.TabIndex = 6;
            //
            // labelControl204
            //
            labelControl204.Appearance.ForeColor = Color.Blue;
            labelControl204.Appearance.Options.UseForeColor = true;
            labelControl204.Location = new Point(5, 104);
            labelControl204.Name = "labelControl204";
            labelControl204.Size = new Size(28, 13);
            labelControl204.TabIndex = 5;
            labelControl204.Text = "Type:";
            //
            // labelControl152
            //
            labelControl152.Appearance.ForeColor = Color.Blue;
            labelControl152.Appearance.Options.UseForeColor = true;
            labelControl152.Location = new Point(5, 143);
            labelControl152.Name = "labelControl152";
            labelControl152.Size = new Size(28, 13);
            labelControl152.TabIndex = 2;
            labelControl152.Text = "-Max:";
            //
            // labelControl154
            //
            labelControl154.Appearance.BackColor = Color.LightSteelBlue;
            labelControl154.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            labelControl154.Appearance.Options.UseBackColor = true;
            labelControl154.Appearance.Options.UseFont = true;
            labelControl154.Appearance.Options.UseTextOptions = true;
            labelControl154.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            labelControl154.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl154.Location = new Point(5, 85);
            labelControl154.Name = "labelControl154";
            labelControl154.Size = new Size(78, 14);
            labelControl154.TabIndex = 4;
            labelControl154.Text = "Movement";
            //
            // labelControl153
            //
            labelControl153.Appearance.ForeColor = Color.Blue;
            labelControl153.Appearance.Options.UseForeColor = true;
            labelControl153.Location = new Point(9, 124);
            labelControl153.Name = "labelControl153";
            labelControl153.Size = new Size(24, 13);
            labelControl153.TabIndex = 0;
            labelControl153.Text = "-Min:";
            //
            // labelControl151
            //
            labelControl151.Appearance.ForeColor = Color.Blue;
            labelControl151.Appearance.Options.UseForeColor = true;
            labelControl151.Location = new Point(9, 65);
            labelControl151.Name = "labelControl151";
            labelControl151.Size = new Size(24, 13);
            labelControl151.TabIndex = 2;
            labelControl151.Text = "Max:";
            //
            // labelControl150
            //
            labelControl150.Appearance.ForeColor = Color.Blue;
            labelControl150.Appearance.Options.UseForeColor = true;
            labelControl150.Location = new Point(13, 46);
            labelControl150.Name = "labelControl150";
            labelControl150.Size = new Size(20, 13);
            labelControl150.TabIndex = 0;
            labelControl150.Text = "Min:";
            //
            // labFlagStatus
            //
            labFlagStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labFlagStatus.Appearance.ForeColor = Color.Red;
            labFlagStatus.Appearance.Options.UseForeColor = true;
            labFlagStatus.AutoSizeMode = LabelAutoSizeMode.None;
            labFlagStatus.Location = new Point(238, 128);
            labFlagStatus.Name = "labFlagStatus";
            labFlagStatus.Size = new Size(55, 13);
            labFlagStatus.TabIndex = 8;
            labFlagStatus.Text = "Not Loaded";
            labFlagStatus.Click += new EventHandler(labFlagStatus_Click);
            //
            // labelControl30
            //
            labelControl30.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelControl30.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl30.Location = new Point(199, 128);
            labelControl30.Name = "labelControl30";
            labelControl30.Size = new Size(35, 13);
            labelControl30.TabIndex = 7;
            labelControl30.Text = "Status:";
            //
            // gcFlags
            //
            gcFlags.Controls.Add(chkHorseCandDWinner);
            gcFlags.Controls.Add(chkHorseFlagsNegate);
            gcFlags.Controls.Add(rgHorseFilterType);
            gcFlags.Controls.Add(chkHorseNoFlags);
            gcFlags.Controls.Add(chkHorseBeatenFav);
            gcFlags.Controls.Add(chkHorseCDWinner);
            gcFlags.Controls.Add(chkHorseDistanceWinner);
            gcFlags.Controls.Add(chkHorseCourseWinner);
            gcFlags.Location = new Point(198, 3);
            gcFlags.Name = "gcFlags";
            gcFlags.Size = new Size(157, 114);
            gcFlags.TabIndex = 6;
            gcFlags.Text = "Flags";
            //
            // chkHorseCandDWinner
            //
            chkHorseCandDWinner.Location = new Point(77, 49);
            chkHorseCandDWinner.Name = "chkHorseCandDWinner";
            chkHorseCandDWinner.Properties.Appearance.ForeColor = Color.Blue;
            chkHorseCandDWinner.Properties.Appearance.Options.UseForeColor = true;
            chkHorseCandDWinner.Properties.Caption = "C and D";
            chkHorseCandDWinner.Size = new Size(62, 19);
            chkHorseCandDWinner.TabIndex = 9;
            chkHorseCandDWinner.Tag = "32";
            //
            // chkHorseFlagsNegate
            //
            chkHorseFlagsNegate.Location = new Point(9, 92);
            chkHorseFlagsNegate.Name = "chkHorseFlagsNegate";
            chkHorseFlagsNegate.Properties.Appearance.ForeColor = Color.Blue;
            chkHorseFlagsNegate.Properties.Appearance.Options.UseForeColor = true;
            chkHorseFlagsNegate.Properties.Caption = "Negate flags";
            chkHorseFlagsNegate.Size = new Size(143, 19);
            chkHorseFlagsNegate.TabIndex = 8;
            chkHorseFlagsNegate.Tag = "4";
            //
            // rgHorseFilterType
            //
            rgHorseFilterType.EditValue = 0;
            rgHorseFilterType.Location = new Point(6, 21);
            rgHorseFilterType.Name = "rgHorseFilterType";
            rgHorseFilterType.Properties.Appearance.BackColor = Color.Transparent;
            rgHorseFilterType.Properties.Appearance.ForeColor = Color.Blue;
            rgHorseFilterType.Properties.Appearance.Options.UseBackColor = true;
            rgHorseFilterType.Properties.Appearance.Options.UseForeColor = true;
            rgHorseFilterType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            rgHorseFilterType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Contains"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Exact")});
            rgHorseFilterType.Size = new Size(146, 23);
            rgHorseFilterType.TabIndex = 7;
            //
            // chkHorseNoFlags
            //
            chkHorseNoFlags.Location = new Point(77, 67);
            chkHorseNoFlags.Name = "chkHorseNoFlags";
            chkHorseNoFlags.Properties.Appearance.ForeColor = Color.Blue;
            chkHorseNoFlags.Properties.Appearance.Options.UseForeColor = true;
            chkHorseNoFlags.Properties.Caption = "No Flags";
            chkHorseNoFlags.Size = new Size(62, 19);
            chkHorseNoFlags.TabIndex = 6;
            chkHorseNoFlags.Tag = "1";
            //
            // chkHorseBeatenFav
            //
            chkHorseBeatenFav.Location = new Point(41, 67);
            chkHorseBeatenFav.Name = "chkHorseBeatenFav";
            chkHorseBeatenFav.Properties.Appearance.ForeColor = Color.Blue;
            chkHorseBeatenFav.Properties.Appearance.Options.UseForeColor = true;
            chkHorseBeatenFav.Properties.Caption = "BF";
            chkHorseBeatenFav.Size = new Size(38, 19);
            chkHorseBeatenFav.TabIndex = 5;
            chkHorseBeatenFav.Tag = "16";
            //
            // chkHorseCDWinner
            //
            chkHorseCDWinner.Location = new Point(41, 49);
            chkHorseCDWinner.Name = "chkHorseCDWinner";
            chkHorseCDWinner.Properties.Appearance.ForeColor = Color.Blue;
            chkHorseCDWinner.Properties.Appearance.Options.UseForeColor = true;
            chkHorseCDWinner.Properties.Caption = "CD";
            chkHorseCDWinner.Size = new Size(38, 19);
            chkHorseCDWinner.TabIndex = 3;
            chkHorseCDWinner.Tag = "8";
            //
            // chkHorseDistanceWinner
            //
            chkHorseDistanceWinner.Location = new Point(9, 67);
            chkHorseDistanceWinner.Name = "chkHorseDistanceWinner";
            chkHorseDistanceWinner.Properties.Appearance.ForeColor = Color.Blue;
            chkHorseDistanceWinner.Properties.Appearance.Options.UseForeColor = true;
            chkHorseDistanceWinner.Properties.Caption = "D";
            chkHorseDistanceWinner.Size = new Size(36, 19);
            chkHorseDistanceWinner.TabIndex = 4;
            chkHorseDistanceWinner.Tag = "4";
            //
            // chkHorseCourseWinner
            //
            chkHorseCourseWinner.Location = new Point(9, 49);
            chkHorseCourseWinner.Name = "chkHorseCourseWinner";
            chkHorseCourseWinner.Properties.Appearance.ForeColor = Color.Blue;
            chkHorseCourseWinner.Properties.Appearance.Options.UseForeColor = true;
            chkHorseCourseWinner.Properties.Caption = "C";
            chkHorseCourseWinner.Size = new Size(36, 19);
            chkHorseCourseWinner.TabIndex = 2;
            chkHorseCourseWinner.Tag = "2";
            //
            // gcGender
            //
            gcGender.Controls.Add(txtHorseWeightRank);
            gcGender.Controls.Add(spinHorseMaxWeight);
            gcGender.Controls.Add(spinHorseMinWeight);
            gcGender.Controls.Add(labelControl207);
            gcGender.Controls.Add(labelControl208);
            gcGender.Controls.Add(spinHorseMaxAge);
            gcGender.Controls.Add(spinHorseMinAge);
            gcGender.Controls.Add(labelControl167);
            gcGender.Controls.Add(labelControl166);
            gcGender.Controls.Add(labelControl165);
            gcGender.Controls.Add(labelControl162);
            gcGender.Controls.Add(labelControl164);
            gcGender.Controls.Add(labelControl163);
            gcGender.Controls.Add(chkFemaleInclude);
            gcGender.Controls.Add(chkMaleInclude);
            gcGender.Location = new Point(3, 3);
            gcGender.Name = "gcGender";
            gcGender.Size = new Size(77, 208);
            gcGender.TabIndex = 5;
            gcGender.Text = "Data";
            //
            // txtHorseWeightRank
            //
            txtHorseWeightRank.EditValue = "";
            txtHorseWeightRank.Location = new Point(32, 184);
            txtHorseWeightRank.Name = "txtHorseWeightRank";
            txtHorseWeightRank.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            txtHorseWeightRank.Properties.Appearance.Options.UseBackColor = true;
            txtHorseWeightRank.Properties.Appearance.Options.UseTextOptions = true;
            txtHorseWeightRank.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtHorseWeightRank.Size = new Size(41, 20);
            txtHorseWeightRank.TabIndex = 5;
            txtHorseWeightRank.Validating += new System.ComponentModel.CancelEventHandler(AllowableRanking_Validating);
            //
            // spinHorseMaxWeight
            //
            spinHorseMaxWeight.EditValue = new decimal(new int[] {181, 0, 0, 0});
            spinHorseMaxWeight.Location = new Point(32, 165);
            spinHorseMaxWeight.Name = "spinHorseMaxWeight";
            spinHorseMaxWeight.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            spinHorseMaxWeight.Properties.Appearance.Options.UseBackColor = true;
            spinHorseMaxWeight.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            spinHorseMaxWeight.Properties.AppearanceDisabled.Options.UseBackColor = true;
            spinHorseMaxWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            spinHorseMaxWeight.Properties.MaxValue = new decimal(new int[] {181, 0, 0, 0});
            spinHorseMaxWeight.Properties.MinValue = new decimal(new int[] {98, 0, 0, 0});
            spinHorseMaxWeight.Size = new Size(41, 20);
            spinHorseMaxWeight.TabIndex = 24;
            //
            // spinHorseMinWeight
            //
            spinHorseMinWeight.EditValue = new decimal(new int[] {98, 0, 0, 0});
            spinHorseMinWeight.Location = new Point(32, 146);
            spinHorseMinWeight.Name = "spinHorseMinWeight";
            spinHorseMinWeight.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            spinHorseMinWeight.Properties.Appearance.Options.UseBackColor = true;
            spinHorseMinWeight.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            spinHorseMinWeight.Properties.AppearanceDisabled.Options.UseBackColor = true;
            spinHorseMinWeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            spinHorseMinWeight.Properties.MaxValue = new decimal(new int[] {181, 0, 0, 0});
            spinHorseMinWeight.Properties.MinValue = new decimal(new int[] {98, 0, 0, 0});
            spinHorseMinWeight.Size = new Size(41, 20);
            spinHorseMinWeight.TabIndex = 23;
            //
            // labelControl207
            //
            labelControl207.Appearance.ForeColor = Color.Blue;
            labelControl207.Appearance.Options.UseForeColor = true;
            labelControl207.Location = new Point(7, 168);
            labelControl207.Name = "labelControl207";
            labelControl207.Size = new Size(24, 13);
            labelControl207.TabIndex = 22;
            labelControl207.Text = "Max:";
            //
            // labelControl208
            //
            labelControl208.Appearance.ForeColor = Color.Blue;
            labelControl208.Appearance.Options.UseForeColor = true;
            labelControl208.Location = new Point(11, 149);
            labelControl208.Name = "labelControl208";
            labelControl208.Size = new Size(20, 13);
            labelControl208.TabIndex = 21;
            labelControl208.Text = "Min:";
            //
            // spinHorseMaxAge
            //
            spinHorseMaxAge.EditValue = new decimal(new int[] {20, 0, 0, 0});
            spinHorseMaxAge.Location = new Point(32, 107);
            spinHorseMaxAge.Name = "spinHorseMaxAge";
            spinHorseMaxAge.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            spinHorseMaxAge.Properties.Appearance.Options.UseBackColor = true;
            spinHorseMaxAge.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            spinHorseMaxAge.Properties.AppearanceDisabled.Options.UseBackColor = true;
            spinHorseMaxAge.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            spinHorseMaxAge.Properties.MaxValue = new decimal(new int[] {20, 0, 0, 0});
            spinHorseMaxAge.Properties.MinValue = new decimal(new int[] {2, 0, 0, 0});
            spinHorseMaxAge.Size = new Size(41, 20);
            spinHorseMaxAge.TabIndex = 4;
            //
            // spinHorseMinAge
            //
            spinHorseMinAge.EditValue = new decimal(new int[] {2, 0, 0, 0});
            spinHorseMinAge.Location = new Point(32, 88);
            spinHorseMinAge.Name = "spinHorseMinAge";
            spinHorseMinAge.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            spinHorseMinAge.Properties.Appearance.Options.UseBackColor = true;
            spinHorseMinAge.Properties.AppearanceDisabled.BackColor = Color.FromArgb(224, 224, 224);
            spinHorseMinAge.Properties.AppearanceDisabled.Options.UseBackColor = true;
            spinHorseMinAge.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            spinHorseMinAge.Properties.MaxValue = new decimal(new int[] {20, 0, 0, 0});
            spinHorseMinAge.Properties.MinValue = new decimal(new int[] {2, 0, 0, 0});
            spinHorseMinAge.Size = new Size(41, 20);
            spinHorseMinAge.TabIndex = 3;
            //
            // labelControl167
            //
            labelControl167.Appearance.ForeColor = Color.Blue;
            labelControl167.Appearance.Options.UseForeColor = true;
            labelControl167.Location = new Point(3, 187);
            labelControl167.Name = "labelControl167";
            labelControl167.Size = new Size(28, 13);
            labelControl167.TabIndex = 18;
            labelControl167.Text = "Rank:";
            //
            // labelControl166
            //
            labelControl166.Appearance.BackColor = Color.LightSteelBlue;
            labelControl166.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            labelControl166.Appearance.Options.UseBackColor = true;
            labelControl166.Appearance.Options.UseFont = true;
            labelControl166.Appearance.Options.UseTextOptions = true;
            labelControl166.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            labelControl166.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl166.Location = new Point(3, 130);
            labelControl166.Name = "labelControl166";
            labelControl166.Size = new Size(71, 14);
            labelControl166.TabIndex = 17;
            labelControl166.Text = "Weight";
            //
            // labelControl165
            //
            labelControl165.Appearance.BackColor = Color.LightSteelBlue;
            labelControl165.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            labelControl165.Appearance.Options.UseBackColor = true;
            labelControl165.Appearance.Options.UseFont = true;
            labelControl165.Appearance.Options.UseTextOptions = true;
            labelControl165.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            labelControl165.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl165.Location = new Point(3, 71);
            labelControl165.Name = "labelControl165";
            labelControl165.Size = new Size(71, 14);
            labelControl165.TabIndex = 16;
            labelControl165.Text = "Age";
            //
            // labelControl162
            //
            labelControl162.Appearance.ForeColor = Color.Blue;
            labelControl162.Appearance.Options.UseForeColor = true;
            labelControl162.Location = new Point(7, 110);
            labelControl162.Name = "labelControl162";
            labelControl162.Size = new Size(24, 13);
            labelControl162.TabIndex = 4;
            labelControl162.Text = "Max:";
            //
            // labelControl164
            //
            labelControl164.Appearance.BackColor = Color.LightSteelBlue;
            labelControl164.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            labelControl164.Appearance.Options.UseBackColor = true;
            labelControl164.Appearance.Options.UseFont = true;
            labelControl164.Appearance.Options.UseTextOptions = true;
            labelControl164.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            labelControl164.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl164.Location = new Point(3, 23);
            labelControl164.Name = "labelControl164";
            labelControl164.Size = new Size(71, 14);
            labelControl164.TabIndex = 15;
            labelControl164.Text = "Gender";
            //
            // labelControl163
            //
            labelControl163.Appearance.ForeColor = Color.Blue;
            labelControl163.Appearance.Options.UseForeColor = true;
            labelControl163.Location = new Point(11, 91);
            labelControl163.Name = "labelControl163";
            labelControl163.Size = new Size(20, 13);
            labelControl163.TabIndex = 3;
            labelControl163.Text = "Min:";
            //
            // chkFemaleInclude
            //
            chkFemaleInclude.Location = new Point(5, 52);
            chkFemaleInclude.Name = "chkFemaleInclude";
            chkFemaleInclude.Properties.Appearance.ForeColor = Color.Blue;
            chkFemaleInclude.Properties.Appearance.Options.UseForeColor = true;
            chkFemaleInclude.Properties.Caption = "Female";
            chkFemaleInclude.Size = new Size(57, 19);
            chkFemaleInclude.TabIndex = 2;
            chkFemaleInclude.Tag = "2";
            //
            // chkMaleInclude
            //
            chkMaleInclude.Location = new Point(5, 36);
            chkMaleInclude.Name = "chkMaleInclude";
            chkMaleInclude.Properties.Appearance.ForeColor = Color.Blue;
            chkMaleInclude.Properties.Appearance.Options.UseForeColor = true;
            chkMaleInclude.Properties.Caption = "Male";
            chkMaleInclude.Size = new Size(55, 19);
            chkMaleInclude.TabIndex = 1;
            chkMaleInclude.Tag = "1";
            //
            // labelControl32
            //
            labelControl32.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelControl32.Appearance.Font = new Font("Tahoma", 7F);
            labelControl32.Appearance.ForeColor = Color.Blue;
            labelControl32.Appearance.Options.UseFont = true;
            labelControl32.Appearance.Options.UseForeColor = true;
            labelControl32.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl32.Location = new Point(199, 200);
            labelControl32.Name = "labelControl32";
            labelControl32.Size = new Size(121, 11);
            labelControl32.TabIndex = 4;
            labelControl32.Text = "Covers UK/IRE racing only";
            //
            // chkHorseMandated
            //
            chkHorseMandated.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkHorseMandated.Location = new Point(196, 142);
            chkHorseMandated.Name = "chkHorseMandated";
            chkHorseMandated.Properties.Appearance.ForeColor = Color.Blue;
            chkHorseMandated.Properties.Appearance.Options.UseForeColor = true;
            chkHorseMandated.Properties.Caption = "Prevent bets";
            chkHorseMandated.Size = new Size(84, 19);
            chkHorseMandated.TabIndex = 3;
            //
            // tpHorseSnapshots
            //
            tpHorseSnapshots.Controls.Add(gcHorseSnap1);
            tpHorseSnapshots.Controls.Add(gcHorseDrifters);
            tpHorseSnapshots.Controls.Add(gcHorseSteamers);
            tpHorseSnapshots.Controls.Add(gcHorseSystemBets);
            tpHorseSnapshots.Controls.Add(gcHorseSnap2);
            tpHorseSnapshots.Name = "tpHorseSnapshots";
            tpHorseSnapshots.Size = new Size(614, 222);
            tpHorseSnapshots.Text = "Snapshots";
            //
            // gcHorseSnap1
            //
            gcHorseSnap1.Controls.Add(chkHorseSnapPlaceForWin);
            gcHorseSnap1.Controls.Add(chkHorseSnapWinForPlace);
            gcHorseSnap1.Controls.Add(panHorseSnap1Dynamic);
            gcHorseSnap1.Controls.Add(panHorseSnap1Fixed);
            gcHorseSnap1.Controls.Add(panHorseSnap1Type);
            gcHorseSnap1.Enabled = false;
            gcHorseSnap1.Location = new Point(3, 3);
            gcHorseSnap1.Name = "gcHorseSnap1";
            gcHorseSnap1.Size = new Size(185, 123);
            gcHorseSnap1.TabIndex = 0;
            gcHorseSnap1.Text = "Snapshot 1";
            //
            // chkHorseSnapPlaceForWin
            //
            chkHorseSnapPlaceForWin.Location = new Point(94, 104);
            chkHorseSnapPlaceForWin.Name = "chkHorseSnapPlaceForWin";
            chkHorseSnapPlaceForWin.Properties.Caption = "Place for Win";
            chkHorseSnapPlaceForWin.Size = new Size(87, 19);
            chkHorseSnapPlaceForWin.TabIndex = 58;
            //
            // chkHorseSnapWinForPlace
            //
            chkHorseSnapWinForPlace.Location = new Point(3, 104);
            chkHorseSnapWinForPlace.Name = "chkHorseSnapWinForPlace";
            chkHorseSnapWinForPlace.Properties.Caption = "Win for Place";
            chkHorseSnapWinForPlace.Size = new Size(87, 19);
            chkHorseSnapWinForPlace.TabIndex = 57;
            //
            // panHorseSnap1Dynamic
            //
            panHorseSnap1Dynamic.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panHorseSnap1Dynamic.Controls.Add(spinHorseSnap1Mins);
            panHorseSnap1Dynamic.Controls.Add(labelControl57);
            panHorseSnap1Dynamic.Controls.Add(labelControl58);
            panHorseSnap1Dynamic.Controls.Add(spinHorseSnap1Secs);
            panHorseSnap1Dynamic.Controls.Add(labelControl66);
            panHorseSnap1Dynamic.Location = new Point(2, 81);
            panHorseSnap1Dynamic.Name = "panHorseSnap1Dynamic";
            panHorseSnap1Dynamic.Size = new Size(181, 22);
            panHorseSnap1Dynamic.TabIndex = 56;
        }
    }
}

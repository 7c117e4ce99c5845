using System;
using System.ComponentModel;

namespace SyveVo
{
    public partial class BettingSystem
    {
        private void InitializeComponentPart10()
        {
            this.spinHorseSnap1Mins.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinHorseSnap1Mins.Location = new System.Drawing.Point(39, 0);
            this.spinHorseSnap1Mins.Name = "spinHorseSnap1Mins";
            this.spinHorseSnap1Mins.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.spinHorseSnap1Mins.Properties.Appearance.Options.UseBackColor = true;
            this.spinHorseSnap1Mins.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.spinHorseSnap1Mins.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinHorseSnap1Mins.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHorseSnap1Mins.Properties.MaxValue = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.spinHorseSnap1Mins.Size = new System.Drawing.Size(55, 20);
            this.spinHorseSnap1Mins.TabIndex = 52;
            this.labelControl57.Appearance.Options.UseTextOptions = true;
            this.labelControl57.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl57.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl57.Location = new System.Drawing.Point(11, 3);
            this.labelControl57.Name = "labelControl57";
            this.labelControl57.Size = new System.Drawing.Size(26, 13);
            this.labelControl57.TabIndex = 51;
            this.labelControl57.Text = "Time:";
            this.labelControl58.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl58.Location = new System.Drawing.Point(96, 3);
            this.labelControl58.Name = "labelControl58";
            this.labelControl58.Size = new System.Drawing.Size(26, 13);
            this.labelControl58.TabIndex = 53;
            this.labelControl58.Text = "mins";
            this.spinHorseSnap1Secs.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinHorseSnap1Secs.Location = new System.Drawing.Point(123, 0);
            this.spinHorseSnap1Secs.Name = "spinHorseSnap1Secs";
            this.spinHorseSnap1Secs.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.spinHorseSnap1Secs.Properties.Appearance.Options.UseBackColor = true;
            this.spinHorseSnap1Secs.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.spinHorseSnap1Secs.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinHorseSnap1Secs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHorseSnap1Secs.Properties.MaxValue = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.spinHorseSnap1Secs.Size = new System.Drawing.Size(47, 20);
            this.spinHorseSnap1Secs.TabIndex = 54;
            this.labelControl66.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl66.Location = new System.Drawing.Point(172, 3);
            this.labelControl66.Name = "labelControl66";
            this.labelControl66.Size = new System.Drawing.Size(8, 13);
            this.labelControl66.TabIndex = 55;
            this.labelControl66.Text = "s";
            this.panHorseSnap1Fixed.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panHorseSnap1Fixed.Controls.Add(this.labelControl108);
            this.panHorseSnap1Fixed.Controls.Add(this.tedHorseSnap1Fixed);
            this.panHorseSnap1Fixed.Dock = System.Windows.Forms.DockStyle.Top;
            this.panHorseSnap1Fixed.Enabled = false;
            this.panHorseSnap1Fixed.Location = new System.Drawing.Point(2, 62);
            this.panHorseSnap1Fixed.Name = "panHorseSnap1Fixed";
            this.panHorseSnap1Fixed.Size = new System.Drawing.Size(181, 19);
            this.panHorseSnap1Fixed.TabIndex = 54;
            this.labelControl108.Appearance.Options.UseTextOptions = true;
            this.labelControl108.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl108.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl108.Location = new System.Drawing.Point(-1, 3);
            this.labelControl108.Name = "labelControl108";
            this.labelControl108.Size = new System.Drawing.Size(38, 13);
            this.labelControl108.TabIndex = 55;
            this.labelControl108.Text = "Fixed:";
            this.tedHorseSnap1Fixed.EditValue = new System.DateTime(2011, 1, 27, 0, 0, 0, 0);
            this.tedHorseSnap1Fixed.Location = new System.Drawing.Point(39, 0);
            this.tedHorseSnap1Fixed.Name = "tedHorseSnap1Fixed";
            this.tedHorseSnap1Fixed.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.tedHorseSnap1Fixed.Properties.Appearance.Options.UseBackColor = true;
            this.tedHorseSnap1Fixed.Properties.Appearance.Options.UseTextOptions = true;
            this.tedHorseSnap1Fixed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tedHorseSnap1Fixed.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.tedHorseSnap1Fixed.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.tedHorseSnap1Fixed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tedHorseSnap1Fixed.Properties.DisplayFormat.FormatString = "HH:mm";
            this.tedHorseSnap1Fixed.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.tedHorseSnap1Fixed.Properties.EditFormat.FormatString = "HH:mm";
            this.tedHorseSnap1Fixed.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.tedHorseSnap1Fixed.Properties.Mask.EditMask = "HH:mm";
            this.tedHorseSnap1Fixed.Size = new System.Drawing.Size(55, 20);
            this.tedHorseSnap1Fixed.TabIndex = 54;
            this.panHorseSnap1Type.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panHorseSnap1Type.Controls.Add(this.labelControl77);
            this.panHorseSnap1Type.Controls.Add(this.cbHorseSnap1Odds);
            this.panHorseSnap1Type.Controls.Add(this.txtHorseSnap1Adj);
            this.panHorseSnap1Type.Controls.Add(this.labelControl76);
            this.panHorseSnap1Type.Controls.Add(this.rgHorseSnap1Type);
            this.panHorseSnap1Type.Dock = System.Windows.Forms.DockStyle.Top;
            this.panHorseSnap1Type.Location = new System.Drawing.Point(2, 22);
            this.panHorseSnap1Type.Name = "panHorseSnap1Type";
            this.panHorseSnap1Type.Size = new System.Drawing.Size(181, 40);
            this.panHorseSnap1Type.TabIndex = 55;
            this.labelControl77.Appearance.Options.UseTextOptions = true;
            this.labelControl77.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl77.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl77.Location = new System.Drawing.Point(8, 6);
            this.labelControl77.Name = "labelControl77";
            this.labelControl77.Size = new System.Drawing.Size(29, 13);
            this.labelControl77.TabIndex = 63;
            this.labelControl77.Text = "Odds:";
            this.cbHorseSnap1Odds.EditValue = "Back";
            this.cbHorseSnap1Odds.Location = new System.Drawing.Point(39, 3);
            this.cbHorseSnap1Odds.Name = "cbHorseSnap1Odds";
            this.cbHorseSnap1Odds.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.cbHorseSnap1Odds.Properties.Appearance.Options.UseBackColor = true;
            this.cbHorseSnap1Odds.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.cbHorseSnap1Odds.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbHorseSnap1Odds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHorseSnap1Odds.Properties.Items.AddRange(new object[] {
            "Back",
            "Lay"});
            this.cbHorseSnap1Odds.Size = new System.Drawing.Size(55, 20);
            this.cbHorseSnap1Odds.TabIndex = 62;
            this.txtHorseSnap1Adj.EditValue = "1.00";
            this.txtHorseSnap1Adj.Location = new System.Drawing.Point(123, 3);
            this.txtHorseSnap1Adj.Name = "txtHorseSnap1Adj";
            this.txtHorseSnap1Adj.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseSnap1Adj.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseSnap1Adj.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseSnap1Adj.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseSnap1Adj.Size = new System.Drawing.Size(47, 20);
            this.txtHorseSnap1Adj.TabIndex = 61;
            this.labelControl76.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl76.Location = new System.Drawing.Point(101, 6);
            this.labelControl76.Name = "labelControl76";
            this.labelControl76.Size = new System.Drawing.Size(20, 13);
            this.labelControl76.TabIndex = 60;
            this.labelControl76.Text = "Adj:";
            this.rgHorseSnap1Type.EditValue = 0;
            this.rgHorseSnap1Type.Location = new System.Drawing.Point(34, 20);
            this.rgHorseSnap1Type.Name = "rgHorseSnap1Type";
            this.rgHorseSnap1Type.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgHorseSnap1Type.Properties.Appearance.Options.UseBackColor = true;
            this.rgHorseSnap1Type.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgHorseSnap1Type.Properties.Columns = 2;
            this.rgHorseSnap1Type.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Dynamic"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Fixed")});
            this.rgHorseSnap1Type.Size = new System.Drawing.Size(136, 22);
            this.rgHorseSnap1Type.TabIndex = 51;
            this.rgHorseSnap1Type.SelectedIndexChanged += new System.EventHandler(this.rgHorseSnap1Type_SelectedIndexChanged);
            this.gcHorseDrifters.Controls.Add(this.panHorseDrifter);
            this.gcHorseDrifters.Controls.Add(this.chkHorseDrifterEnabled);
            this.gcHorseDrifters.Location = new System.Drawing.Point(317, 3);
            this.gcHorseDrifters.Name = "gcHorseDrifters";
            this.gcHorseDrifters.Size = new System.Drawing.Size(115, 123);
            this.gcHorseDrifters.TabIndex = 2;
            this.gcHorseDrifters.Text = "Drifters";
            this.panHorseDrifter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panHorseDrifter.Controls.Add(this.labelControl214);
            this.panHorseDrifter.Controls.Add(this.txtHorseDrifterMvtMax);
            this.panHorseDrifter.Controls.Add(this.chkHorseDrifterNegate);
            this.panHorseDrifter.Controls.Add(this.labelControl81);
            this.panHorseDrifter.Controls.Add(this.txtHorseDrifterMvt);
            this.panHorseDrifter.Controls.Add(this.labelControl97);
            this.panHorseDrifter.Controls.Add(this.cbHorseDrifterMeasure);
            this.panHorseDrifter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panHorseDrifter.Enabled = false;
            this.panHorseDrifter.Location = new System.Drawing.Point(2, 22);
            this.panHorseDrifter.Name = "panHorseDrifter";
            this.panHorseDrifter.Size = new System.Drawing.Size(111, 99);
            this.panHorseDrifter.TabIndex = 61;
            this.labelControl214.Appearance.Options.UseTextOptions = true;
            this.labelControl214.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl214.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl214.Location = new System.Drawing.Point(4, 43);
            this.labelControl214.Name = "labelControl214";
            this.labelControl214.Size = new System.Drawing.Size(54, 13);
            this.labelControl214.TabIndex = 60;
            this.labelControl214.Text = "Max Mvt:";
            this.txtHorseDrifterMvtMax.EditValue = "0.00";
            this.txtHorseDrifterMvtMax.Location = new System.Drawing.Point(62, 41);
            this.txtHorseDrifterMvtMax.Name = "txtHorseDrifterMvtMax";
            this.txtHorseDrifterMvtMax.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseDrifterMvtMax.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseDrifterMvtMax.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseDrifterMvtMax.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseDrifterMvtMax.Size = new System.Drawing.Size(47, 20);
            this.txtHorseDrifterMvtMax.TabIndex = 61;
            this.txtHorseDrifterMvtMax.Validating += new System.ComponentModel.CancelEventHandler(this.Movement_Validating);
            this.chkHorseDrifterNegate.Location = new System.Drawing.Point(2, 61);
            this.chkHorseDrifterNegate.Name = "chkHorseDrifterNegate";
            this.chkHorseDrifterNegate.Properties.Caption = "Negate selection";
            this.chkHorseDrifterNegate.Size = new System.Drawing.Size(106, 19);
            this.chkHorseDrifterNegate.TabIndex = 59;
            this.labelControl81.Appearance.Options.UseTextOptions = true;
            this.labelControl81.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl81.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl81.Location = new System.Drawing.Point(4, 24);
            this.labelControl81.Name = "labelControl81";
            this.labelControl81.Size = new System.Drawing.Size(54, 13);
            this.labelControl81.TabIndex = 53;
            this.labelControl81.Text = "Min Mvt:";
            this.txtHorseDrifterMvt.EditValue = "0.00";
            this.txtHorseDrifterMvt.Location = new System.Drawing.Point(62, 22);
            this.txtHorseDrifterMvt.Name = "txtHorseDrifterMvt";
            this.txtHorseDrifterMvt.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseDrifterMvt.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseDrifterMvt.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseDrifterMvt.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseDrifterMvt.Size = new System.Drawing.Size(47, 20);
            this.txtHorseDrifterMvt.TabIndex = 54;
            this.txtHorseDrifterMvt.Validating += new System.ComponentModel.CancelEventHandler(this.Movement_Validating);
            this.labelControl97.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl97.Location = new System.Drawing.Point(13, 6);
            this.labelControl97.Name = "labelControl97";
            this.labelControl97.Size = new System.Drawing.Size(45, 13);
            this.labelControl97.TabIndex = 58;
            this.labelControl97.Text = "Measure:";
            this.cbHorseDrifterMeasure.EditValue = "Odds";
            this.cbHorseDrifterMeasure.Location = new System.Drawing.Point(62, 3);
            this.cbHorseDrifterMeasure.Name = "cbHorseDrifterMeasure";
            this.cbHorseDrifterMeasure.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.cbHorseDrifterMeasure.Properties.Appearance.Options.UseBackColor = true;
            this.cbHorseDrifterMeasure.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.cbHorseDrifterMeasure.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbHorseDrifterMeasure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHorseDrifterMeasure.Properties.Items.AddRange(new object[] {
            "Odds",
            "%",
            "Book",
            "Dec%"});
            this.cbHorseDrifterMeasure.Size = new System.Drawing.Size(47, 20);
            this.cbHorseDrifterMeasure.TabIndex = 57;
            this.chkHorseDrifterEnabled.Location = new System.Drawing.Point(94, 2);
            this.chkHorseDrifterEnabled.Name = "chkHorseDrifterEnabled";
            this.chkHorseDrifterEnabled.Properties.Caption = "";
            this.chkHorseDrifterEnabled.Size = new System.Drawing.Size(20, 19);
            this.chkHorseDrifterEnabled.TabIndex = 60;
            this.chkHorseDrifterEnabled.CheckedChanged += new System.EventHandler(this.chkHorseDrifterEnabled_CheckedChanged);
            this.gcHorseSteamers.Controls.Add(this.panHorseSteamer);
            this.gcHorseSteamers.Controls.Add(this.chkHorseSteamerEnabled);
            this.gcHorseSteamers.Location = new System.Drawing.Point(195, 3);
            this.gcHorseSteamers.Name = "gcHorseSteamers";
            this.gcHorseSteamers.Size = new System.Drawing.Size(115, 123);
            this.gcHorseSteamers.TabIndex = 1;
            this.gcHorseSteamers.Text = "Steamers";
            this.panHorseSteamer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panHorseSteamer.Controls.Add(this.txtHorseSteamerMvtMax);
            this.panHorseSteamer.Controls.Add(this.txtHorseSteamerMvt);
            this.panHorseSteamer.Controls.Add(this.labelControl13);
            this.panHorseSteamer.Controls.Add(this.cbHorseSteamerMeasure);
            this.panHorseSteamer.Controls.Add(this.labelControl78);
            this.panHorseSteamer.Controls.Add(this.chkHorseSteamerNegate);
            this.panHorseSteamer.Controls.Add(this.labelControl96);
            this.panHorseSteamer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panHorseSteamer.Enabled = false;
            this.panHorseSteamer.Location = new System.Drawing.Point(2, 22);
            this.panHorseSteamer.Name = "panHorseSteamer";
            this.panHorseSteamer.Size = new System.Drawing.Size(111, 99);
            this.panHorseSteamer.TabIndex = 57;
            this.txtHorseSteamerMvtMax.EditValue = "0.00";
            this.txtHorseSteamerMvtMax.Location = new System.Drawing.Point(62, 41);
            this.txtHorseSteamerMvtMax.Name = "txtHorseSteamerMvtMax";
            this.txtHorseSteamerMvtMax.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseSteamerMvtMax.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseSteamerMvtMax.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseSteamerMvtMax.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseSteamerMvtMax.Size = new System.Drawing.Size(47, 20);
            this.txtHorseSteamerMvtMax.TabIndex = 57;
            this.txtHorseSteamerMvtMax.Validating += new System.ComponentModel.CancelEventHandler(this.Movement_Validating);
            this.txtHorseSteamerMvt.EditValue = "0.00";
            this.txtHorseSteamerMvt.Location = new System.Drawing.Point(62, 22);
            this.txtHorseSteamerMvt.Name = "txtHorseSteamerMvt";
            this.txtHorseSteamerMvt.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseSteamerMvt.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseSteamerMvt.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseSteamerMvt.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseSteamerMvt.Size = new System.Drawing.Size(47, 20);
            this.txtHorseSteamerMvt.TabIndex = 50;
            this.txtHorseSteamerMvt.Validating += new System.ComponentModel.CancelEventHandler(this.Movement_Validating);
            this.labelControl13.Appearance.Options.UseTextOptions = true;
            this.labelControl13.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl13.Location = new System.Drawing.Point(4, 43);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(54, 13);
            this.labelControl13.TabIndex = 56;
            this.labelControl13.Text = "Max Mvt:";
            this.cbHorseSteamerMeasure.EditValue = "Odds";
            this.cbHorseSteamerMeasure.Location = new System.Drawing.Point(62, 3);
            this.cbHorseSteamerMeasure.Name = "cbHorseSteamerMeasure";
            this.cbHorseSteamerMeasure.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.cbHorseSteamerMeasure.Properties.Appearance.Options.UseBackColor = true;
            this.cbHorseSteamerMeasure.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.cbHorseSteamerMeasure.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbHorseSteamerMeasure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHorseSteamerMeasure.Properties.Items.AddRange(new object[] {
            "Odds",
            "%",
            "Book",
            "Dec%"});
            this.cbHorseSteamerMeasure.Size = new System.Drawing.Size(47, 20);
            this.cbHorseSteamerMeasure.TabIndex = 53;
            this.labelControl78.Appearance.Options.UseTextOptions = true;
            this.labelControl78.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl78.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl78.Location = new System.Drawing.Point(4, 24);
            this.labelControl78.Name = "labelControl78";
            this.labelControl78.Size = new System.Drawing.Size(54, 13);
            this.labelControl78.TabIndex = 49;
            this.labelControl78.Text = "Min Mvt:";
            this.chkHorseSteamerNegate.Location = new System.Drawing.Point(2, 61);
            this.chkHorseSteamerNegate.Name = "chkHorseSteamerNegate";
            this.chkHorseSteamerNegate.Properties.Caption = "Negate selection";
            this.chkHorseSteamerNegate.Size = new System.Drawing.Size(106, 19);
            this.chkHorseSteamerNegate.TabIndex = 55;
            this.labelControl96.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl96.Location = new System.Drawing.Point(13, 6);
            this.labelControl96.Name = "labelControl96";
            this.labelControl96.Size = new System.Drawing.Size(45, 13);
            this.labelControl96.TabIndex = 54;
            this.labelControl96.Text = "Measure:";
            this.chkHorseSteamerEnabled.Location = new System.Drawing.Point(94, 2);
            this.chkHorseSteamerEnabled.Name = "chkHorseSteamerEnabled";
            this.chkHorseSteamerEnabled.Properties.Caption = "";
            this.chkHorseSteamerEnabled.Size = new System.Drawing.Size(20, 19);
            this.chkHorseSteamerEnabled.TabIndex = 56;
            this.chkHorseSteamerEnabled.CheckedChanged += new System.EventHandler(this.chkHorseSteamerEnabled_CheckedChanged);
            this.gcHorseSystemBets.Controls.Add(this.cbHorseSteamerBetType);
            this.gcHorseSystemBets.Controls.Add(this.labelControl79);
            this.gcHorseSystemBets.Controls.Add(this.labelControl80);
            this.gcHorseSystemBets.Controls.Add(this.cbHorseDrifterBetType);
            this.gcHorseSystemBets.Enabled = false;
            this.gcHorseSystemBets.Location = new System.Drawing.Point(195, 130);
            this.gcHorseSystemBets.Name = "gcHorseSystemBets";
            this.gcHorseSystemBets.Size = new System.Drawing.Size(237, 90);
            this.gcHorseSystemBets.TabIndex = 4;
            this.gcHorseSystemBets.Text = "System Bets";
            this.cbHorseSteamerBetType.EditValue = "Back";
            this.cbHorseSteamerBetType.Location = new System.Drawing.Point(97, 24);
            this.cbHorseSteamerBetType.Name = "cbHorseSteamerBetType";
            this.cbHorseSteamerBetType.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.cbHorseSteamerBetType.Properties.Appearance.Options.UseBackColor = true;
            this.cbHorseSteamerBetType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.cbHorseSteamerBetType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbHorseSteamerBetType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHorseSteamerBetType.Properties.Items.AddRange(new object[] {
            "Back",
            "Lay"});
            this.cbHorseSteamerBetType.Size = new System.Drawing.Size(47, 20);
            this.cbHorseSteamerBetType.TabIndex = 51;
            this.labelControl79.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl79.Location = new System.Drawing.Point(5, 27);
            this.labelControl79.Name = "labelControl79";
            this.labelControl79.Size = new System.Drawing.Size(88, 13);
            this.labelControl79.TabIndex = 52;
            this.labelControl79.Text = "Steamer bet type:";
            this.labelControl80.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl80.Location = new System.Drawing.Point(14, 46);
            this.labelControl80.Name = "labelControl80";
            this.labelControl80.Size = new System.Drawing.Size(79, 13);
            this.labelControl80.TabIndex = 56;
            this.labelControl80.Text = "Drifter bet type:";
            this.cbHorseDrifterBetType.EditValue = "Lay";
            this.cbHorseDrifterBetType.Location = new System.Drawing.Point(97, 43);
            this.cbHorseDrifterBetType.Name = "cbHorseDrifterBetType";
            this.cbHorseDrifterBetType.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.cbHorseDrifterBetType.Properties.Appearance.Options.UseBackColor = true;
            this.cbHorseDrifterBetType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.cbHorseDrifterBetType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbHorseDrifterBetType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHorseDrifterBetType.Properties.Items.AddRange(new object[] {
            "Back",
            "Lay"});
            this.cbHorseDrifterBetType.Size = new System.Drawing.Size(47, 20);
            this.cbHorseDrifterBetType.TabIndex = 55;
            this.gcHorseSnap2.Controls.Add(this.chkHorseNoNRSinceSnap1);
            this.gcHorseSnap2.Controls.Add(this.chkHorseSnapshotSinglePass);
            this.gcHorseSnap2.Controls.Add(this.labelControl56);
            this.gcHorseSnap2.Controls.Add(this.cbHorseSnap2Odds);
            this.gcHorseSnap2.Controls.Add(this.txtHorseSnap2Adj);
            this.gcHorseSnap2.Controls.Add(this.labelControl67);
            this.gcHorseSnap2.Enabled = false;
            this.gcHorseSnap2.Location = new System.Drawing.Point(3, 130);
            this.gcHorseSnap2.Name = "gcHorseSnap2";
            this.gcHorseSnap2.Size = new System.Drawing.Size(185, 90);
            this.gcHorseSnap2.TabIndex = 3;
            this.gcHorseSnap2.Text = "Snapshot 2";
            this.chkHorseNoNRSinceSnap1.Location = new System.Drawing.Point(3, 65);
            this.chkHorseNoNRSinceSnap1.Name = "chkHorseNoNRSinceSnap1";
            this.chkHorseNoNRSinceSnap1.Properties.Caption = "No NR since Snapshot 1";
            this.chkHorseNoNRSinceSnap1.Size = new System.Drawing.Size(155, 19);
            this.chkHorseNoNRSinceSnap1.TabIndex = 57;
            this.chkHorseSnapshotSinglePass.Location = new System.Drawing.Point(3, 46);
            this.chkHorseSnapshotSinglePass.Name = "chkHorseSnapshotSinglePass";
            this.chkHorseSnapshotSinglePass.Properties.Caption = "Check one time only";
            this.chkHorseSnapshotSinglePass.Size = new System.Drawing.Size(155, 19);
            this.chkHorseSnapshotSinglePass.TabIndex = 56;
            this.labelControl56.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl56.Location = new System.Drawing.Point(5, 27);
            this.labelControl56.Name = "labelControl56";
            this.labelControl56.Size = new System.Drawing.Size(29, 13);
            this.labelControl56.TabIndex = 50;
            this.labelControl56.Text = "Odds:";
            this.cbHorseSnap2Odds.EditValue = "Back";
            this.cbHorseSnap2Odds.Location = new System.Drawing.Point(35, 24);
            this.cbHorseSnap2Odds.Name = "cbHorseSnap2Odds";
            this.cbHorseSnap2Odds.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.cbHorseSnap2Odds.Properties.Appearance.Options.UseBackColor = true;
            this.cbHorseSnap2Odds.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.cbHorseSnap2Odds.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbHorseSnap2Odds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHorseSnap2Odds.Properties.Items.AddRange(new object[] {
            "Back",
            "Lay",
            "BSP"});
            this.cbHorseSnap2Odds.Size = new System.Drawing.Size(61, 20);
            this.cbHorseSnap2Odds.TabIndex = 49;
            this.txtHorseSnap2Adj.EditValue = "1.00";
            this.txtHorseSnap2Adj.Location = new System.Drawing.Point(123, 24);
            this.txtHorseSnap2Adj.Name = "txtHorseSnap2Adj";
            this.txtHorseSnap2Adj.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseSnap2Adj.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseSnap2Adj.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseSnap2Adj.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseSnap2Adj.Size = new System.Drawing.Size(47, 20);
            this.txtHorseSnap2Adj.TabIndex = 48;
            this.txtHorseSnap2Adj.Visible = false;
            this.txtHorseSnap2Adj.Validating += new System.ComponentModel.CancelEventHandler(this.SnapshotAdjust_Validating);
            this.labelControl67.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl67.Location = new System.Drawing.Point(101, 27);
            this.labelControl67.Name = "labelControl67";
            this.labelControl67.Size = new System.Drawing.Size(20, 13);
            this.labelControl67.TabIndex = 47;
            this.labelControl67.Text = "Adj:";
            this.labelControl67.Visible = false;
            this.tpHorseBet.Controls.Add(this.grpHorseNumBets);
            this.tpHorseBet.Controls.Add(this.gcHorseEWBetting);
            this.tpHorseBet.Controls.Add(this.gcHorseGeneralBetting);
            this.tpHorseBet.Controls.Add(this.gcHorseBSPBetting);
            this.tpHorseBet.Name = "tpHorseBet";
            this.tpHorseBet.Size = new System.Drawing.Size(614, 222);
            this.tpHorseBet.Text = "Bet";
            this.grpHorseNumBets.Controls.Add(this.spinHorseStopAfterXBets);
            this.grpHorseNumBets.Controls.Add(this.spinHorseMaxPct);
            this.grpHorseNumBets.Controls.Add(this.labelControl159);
            this.grpHorseNumBets.Controls.Add(this.labelControl172);
            this.grpHorseNumBets.Controls.Add(this.spinHorseMaxBets);
            this.grpHorseNumBets.Controls.Add(this.spinHorseMinBets);
            this.grpHorseNumBets.Controls.Add(this.labelControl111);
            this.grpHorseNumBets.Controls.Add(this.labelControl113);
            this.grpHorseNumBets.Location = new System.Drawing.Point(3, 147);
            this.grpHorseNumBets.Name = "grpHorseNumBets";
            this.grpHorseNumBets.Size = new System.Drawing.Size(211, 68);
            this.grpHorseNumBets.TabIndex = 56;
            this.grpHorseNumBets.Text = "No. of Bets";
            this.spinHorseStopAfterXBets.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinHorseStopAfterXBets.Location = new System.Drawing.Point(156, 43);
            this.spinHorseStopAfterXBets.Name = "spinHorseStopAfterXBets";
            this.spinHorseStopAfterXBets.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.spinHorseStopAfterXBets.Properties.Appearance.Options.UseBackColor = true;
            this.spinHorseStopAfterXBets.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.spinHorseStopAfterXBets.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinHorseStopAfterXBets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHorseStopAfterXBets.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinHorseStopAfterXBets.Size = new System.Drawing.Size(41, 20);
            this.spinHorseStopAfterXBets.TabIndex = 17;
            this.spinHorseMaxPct.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinHorseMaxPct.Location = new System.Drawing.Point(58, 43);
            this.spinHorseMaxPct.Name = "spinHorseMaxPct";
            this.spinHorseMaxPct.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.spinHorseMaxPct.Properties.Appearance.Options.UseBackColor = true;
            this.spinHorseMaxPct.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.spinHorseMaxPct.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinHorseMaxPct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHorseMaxPct.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinHorseMaxPct.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinHorseMaxPct.Size = new System.Drawing.Size(41, 20);
            this.spinHorseMaxPct.TabIndex = 20;
            this.labelControl159.Location = new System.Drawing.Point(102, 45);
            this.labelControl159.Name = "labelControl159";
            this.labelControl159.Size = new System.Drawing.Size(53, 13);
            this.labelControl159.TabIndex = 18;
            this.labelControl159.Text = "Stop after:";
            this.labelControl172.Location = new System.Drawing.Point(19, 46);
            this.labelControl172.Name = "labelControl172";
            this.labelControl172.Size = new System.Drawing.Size(38, 13);
            this.labelControl172.TabIndex = 19;
            this.labelControl172.Text = "Max %:";
            this.spinHorseMaxBets.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinHorseMaxBets.Location = new System.Drawing.Point(156, 24);
            this.spinHorseMaxBets.Name = "spinHorseMaxBets";
            this.spinHorseMaxBets.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.spinHorseMaxBets.Properties.Appearance.Options.UseBackColor = true;
            this.spinHorseMaxBets.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.spinHorseMaxBets.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinHorseMaxBets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHorseMaxBets.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinHorseMaxBets.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinHorseMaxBets.Size = new System.Drawing.Size(41, 20);
            this.spinHorseMaxBets.TabIndex = 16;
            this.spinHorseMinBets.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinHorseMinBets.Location = new System.Drawing.Point(58, 24);
            this.spinHorseMinBets.Name = "spinHorseMinBets";
            this.spinHorseMinBets.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.spinHorseMinBets.Properties.Appearance.Options.UseBackColor = true;
            this.spinHorseMinBets.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.spinHorseMinBets.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinHorseMinBets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHorseMinBets.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinHorseMinBets.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinHorseMinBets.Size = new System.Drawing.Size(41, 20);
            this.spinHorseMinBets.TabIndex = 15;
            this.labelControl111.Location = new System.Drawing.Point(13, 27);
            this.labelControl111.Name = "labelControl111";
            this.labelControl111.Size = new System.Drawing.Size(44, 13);
            this.labelControl111.TabIndex = 9;
            this.labelControl111.Text = "Min bets:";
            this.labelControl113.Location = new System.Drawing.Point(107, 26);
            this.labelControl113.Name = "labelControl113";
            this.labelControl113.Size = new System.Drawing.Size(48, 13);
            this.labelControl113.TabIndex = 11;
            this.labelControl113.Text = "Max bets:";
            this.gcHorseEWBetting.Controls.Add(this.panHorseEW);
            this.gcHorseEWBetting.Controls.Add(this.chkHorseEWBet);
            this.gcHorseEWBetting.Location = new System.Drawing.Point(220, 147);
            this.gcHorseEWBetting.Name = "gcHorseEWBetting";
            this.gcHorseEWBetting.Size = new System.Drawing.Size(223, 68);
            this.gcHorseEWBetting.TabIndex = 44;
            this.gcHorseEWBetting.Text = "E/W Betting";
            this.panHorseEW.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panHorseEW.Controls.Add(this.btnEWBandedConfig);
            this.panHorseEW.Controls.Add(this.chkEWBanded);
            this.panHorseEW.Controls.Add(this.txtHorseEWPlaceOddsLimit);
            this.panHorseEW.Controls.Add(this.labelControl72);
            this.panHorseEW.Controls.Add(this.spinHorseEWPlacePct);
            this.panHorseEW.Controls.Add(this.labelControl74);
            this.panHorseEW.Controls.Add(this.spinHorseEWWinPct);
            this.panHorseEW.Controls.Add(this.labelControl211);
            this.panHorseEW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panHorseEW.Enabled = false;
            this.panHorseEW.Location = new System.Drawing.Point(2, 22);
            this.panHorseEW.Name = "panHorseEW";
            this.panHorseEW.Size = new System.Drawing.Size(219, 44);
            this.panHorseEW.TabIndex = 46;
            this.btnEWBandedConfig.Enabled = false;
            this.btnEWBandedConfig.Location = new System.Drawing.Point(65, 24);
            this.btnEWBandedConfig.Name = "btnEWBandedConfig";
            this.btnEWBandedConfig.Size = new System.Drawing.Size(39, 20);
            this.btnEWBandedConfig.TabIndex = 57;
            this.btnEWBandedConfig.Text = "Config";
            this.btnEWBandedConfig.Visible = false;
            this.btnEWBandedConfig.Click += new System.EventHandler(this.btnHorseEWBandedConfig_Click);
            this.chkEWBanded.Location = new System.Drawing.Point(2, 24);
            this.chkEWBanded.Name = "chkEWBanded";
            this.chkEWBanded.Properties.Caption = "Banded";
            this.chkEWBanded.Size = new System.Drawing.Size(60, 19);
            this.chkEWBanded.TabIndex = 52;
            this.chkEWBanded.Visible = false;
            this.chkEWBanded.CheckedChanged += new System.EventHandler(this.chkEWPlatinum_CheckedChanged);
            this.txtHorseEWPlaceOddsLimit.EditValue = "0.00";
            this.txtHorseEWPlaceOddsLimit.Location = new System.Drawing.Point(164, 22);
            this.txtHorseEWPlaceOddsLimit.Name = "txtHorseEWPlaceOddsLimit";
            this.txtHorseEWPlaceOddsLimit.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseEWPlaceOddsLimit.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseEWPlaceOddsLimit.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseEWPlaceOddsLimit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseEWPlaceOddsLimit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseEWPlaceOddsLimit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseEWPlaceOddsLimit.Size = new System.Drawing.Size(47, 20);
            this.txtHorseEWPlaceOddsLimit.TabIndex = 43;
            this.txtHorseEWPlaceOddsLimit.Validating += new System.ComponentModel.CancelEventHandler(this.txtOdds_ValidatingAllowZero);
            this.labelControl72.Appearance.Options.UseTextOptions = true;
        }
    }
}

/*
 * Lays out the dog snapshot, steamer, drifter, system-bet and bet-count editors, setting their
 * defaults, limits and colours, and wires their change and validation handlers.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MIVEFEN.Data;
using TelteDex;

#endregion

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        #region Component initialization

        /// <summary>
        /// Each decimal array is a plain integer, so {120,0,0,0} caps the minutes spinner at 120
        /// and {59,0,0,0} caps seconds at 59.
        /// </summary>
        private void InitializeComponentPart17()
        {
            spinDogSnap1Mins.Location = new Point(39, 0);
            spinDogSnap1Mins.Name = "spinDogSnap1Mins";
            spinDogSnap1Mins.Properties.Appearance.BackColor =
                                   Color.FromArgb(255, 255, 192);
            spinDogSnap1Mins.Properties.Appearance.Options.UseBackColor = true;
            spinDogSnap1Mins.Properties.AppearanceDisabled.BackColor =
                                   Color.FromArgb(224, 224, 224);
            spinDogSnap1Mins.Properties.AppearanceDisabled.Options.UseBackColor = true;
            spinDogSnap1Mins.Properties.Buttons.AddRange(new[]
                                                        {
                                                        new EditorButton()
                                                        });
            spinDogSnap1Mins.Properties.MaxValue = new decimal(new[]
                                                                {
                                                                120,
                                                                0,
                                                                0,
                                                                0
                                                                });
            spinDogSnap1Mins.Size = new Size(55, 20);
            spinDogSnap1Mins.TabIndex = 52;
            labelControl93.Appearance.Options.UseTextOptions = true;
            labelControl93.Appearance.TextOptions.HAlignment = DevExpress
                .Utils.HorzAlignment.Far;
            labelControl93.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl93.Location = new Point(11, 3);
            labelControl93.Name = "labelControl93";
            labelControl93.Size = new Size(26, 13);
            labelControl93.TabIndex = 51;
            labelControl93.Text = "Time:";
            labelControl94.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl94.Location = new Point(96, 3);
            labelControl94.Name = "labelControl94";
            labelControl94.Size = new Size(26, 13);
            labelControl94.TabIndex = 53;
            labelControl94.Text = "mins";
            spinDogSnap1Secs.EditValue = new decimal(new[]
                                                     {
                                                     0,
                                                     0,
                                                     0,
                                                     0
                                                     });
            spinDogSnap1Secs.Location = new Point(123, 0);
            spinDogSnap1Secs.Name = "spinDogSnap1Secs";
            spinDogSnap1Secs.Properties.Appearance.BackColor =
                                   Color.FromArgb(255, 255, 192);
            spinDogSnap1Secs.Properties.Appearance.Options.UseBackColor = true;
            spinDogSnap1Secs.Properties.AppearanceDisabled.BackColor =
                                   Color.FromArgb(224, 224, 224);
            spinDogSnap1Secs.Properties.AppearanceDisabled.Options.
                             UseBackColor = true;
            spinDogSnap1Secs.Properties.Buttons.AddRange(new[]
                                                        {
                                                        new EditorButton()
                                                        });
            spinDogSnap1Secs.Properties.MaxValue = new decimal(new[]
                                                                {
                                                                59,
                                                                0,
                                                                0,
                                                                0
                                                                });
            spinDogSnap1Secs.Size = new Size(47, 20);
            spinDogSnap1Secs.TabIndex = 54;
            labelControl95.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl95.Location = new Point(172, 3);
            labelControl95.Name = "labelControl95";
            labelControl95.Size = new Size(8, 13);
            labelControl95.TabIndex = 55;
            labelControl95.Text = "s";
            panDogSnap1Fixed.BorderStyle = BorderStyles.NoBorder;
            panDogSnap1Fixed.Controls.Add(labelControl109);
            panDogSnap1Fixed.Controls.Add(tedDogSnap1Fixed);
            panDogSnap1Fixed.Dock = DockStyle.Top;
            panDogSnap1Fixed.Enabled = false;
            panDogSnap1Fixed.Location = new Point(2, 62);
            panDogSnap1Fixed.Name = "panDogSnap1Fixed";
            panDogSnap1Fixed.Size = new Size(181, 19);
            panDogSnap1Fixed.TabIndex = 54;
            labelControl109.Appearance.Options.UseTextOptions = true;
            labelControl109.Appearance.TextOptions.HAlignment = DevExpress.Utils
                .HorzAlignment.Far;
            labelControl109.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl109.Location = new Point(-1, 3);
            labelControl109.Name = "labelControl109";
            labelControl109.Size = new Size(38, 13);
            labelControl109.TabIndex = 55;
            labelControl109.Text = "Fixed:";
            tedDogSnap1Fixed.EditValue = new DateTime(2011, 1, 27, 0, 0, 0, 0);
            tedDogSnap1Fixed.Location = new Point(39, 0);
            tedDogSnap1Fixed.Name = "tedDogSnap1Fixed";
            tedDogSnap1Fixed.Properties.Appearance.BackColor =
                                   Color.FromArgb(255, 255, 192);
            tedDogSnap1Fixed.Properties.Appearance.Options.UseBackColor = true;
            tedDogSnap1Fixed.Properties.Appearance.Options.UseTextOptions = true;
            tedDogSnap1Fixed.Properties.Appearance.TextOptions.
                             HAlignment = DevExpress.Utils.HorzAlignment.Far;
            tedDogSnap1Fixed.Properties.AppearanceDisabled.BackColor =
                                   Color.FromArgb(224, 224, 224);
            tedDogSnap1Fixed.Properties.AppearanceDisabled.Options.
                             UseBackColor = true;
            tedDogSnap1Fixed.Properties.Buttons.AddRange(new[]
                                                        {
                                                        new EditorButton()
                                                        });
            tedDogSnap1Fixed.Properties.DisplayFormat.FormatString = "HH:mm";
            tedDogSnap1Fixed.Properties.DisplayFormat.FormatType = DevExpress
                .Utils.FormatType.DateTime;
            tedDogSnap1Fixed.Properties.EditFormat.FormatString = "HH:mm";
            tedDogSnap1Fixed.Properties.EditFormat.FormatType = DevExpress.Utils
                                    .FormatType
                                    .DateTime;
            tedDogSnap1Fixed.Properties.Mask.EditMask = "HH:mm";
            tedDogSnap1Fixed.Size = new Size(55, 20);
            tedDogSnap1Fixed.TabIndex = 54;
            panDogSnap1Type.BorderStyle = BorderStyles.NoBorder;
            panDogSnap1Type.Controls.Add(labelControl91);
            panDogSnap1Type.Controls.Add(cbDogSnap1Odds);
            panDogSnap1Type.Controls.Add(txtDogSnap1Adj);
            panDogSnap1Type.Controls.Add(labelControl92);
            panDogSnap1Type.Controls.Add(rgDogSnap1Type);
            panDogSnap1Type.Dock = DockStyle.Top;
            panDogSnap1Type.Location = new Point(2, 22);
            panDogSnap1Type.Name = "panDogSnap1Type";
            panDogSnap1Type.Size = new Size(181, 40);
            panDogSnap1Type.TabIndex = 55;
            labelControl91.Appearance.Options.UseTextOptions = true;
            labelControl91.Appearance.TextOptions.HAlignment = DevExpress
                .Utils.HorzAlignment.Far;
            labelControl91.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl91.Location = new Point(8, 6);
            labelControl91.Name = "labelControl91";
            labelControl91.Size = new Size(29, 13);
            labelControl91.TabIndex = 63;
            labelControl91.Text = "Odds:";
            cbDogSnap1Odds.EditValue = "Back";
            cbDogSnap1Odds.Location = new Point(39, 3);
            cbDogSnap1Odds.Name = "cbDogSnap1Odds";
            cbDogSnap1Odds.Properties.Appearance.BackColor =
                                Color.FromArgb(255, 255, 192);
            cbDogSnap1Odds.Properties.Appearance.Options.UseBackColor = true;
            cbDogSnap1Odds.Properties.AppearanceDisabled.BackColor =
                                Color.FromArgb(224, 224, 224);
            cbDogSnap1Odds.Properties.AppearanceDisabled.Options.
                           UseBackColor = true;
            cbDogSnap1Odds.Properties.Buttons.AddRange(new[]
                                                      {
                                                      new EditorButton(ButtonPredefines.Combo)
                                                      });
            cbDogSnap1Odds.Properties.Items.AddRange(new object[]
                                                     {
                                                     "Back",
                                                     "Lay"
                                                     });
            cbDogSnap1Odds.Size = new Size(55, 20);
            cbDogSnap1Odds.TabIndex = 62;
            txtDogSnap1Adj.EditValue = "1.00";
            txtDogSnap1Adj.Location = new Point(123, 3);
            txtDogSnap1Adj.Name = "txtDogSnap1Adj";
            txtDogSnap1Adj.Properties.Appearance.BackColor =
                               Color.FromArgb(255, 255, 192);
            txtDogSnap1Adj.Properties.Appearance.Options.UseBackColor = true;
            txtDogSnap1Adj.Properties.AppearanceDisabled.BackColor =
                               Color.FromArgb(224, 224, 224);
            txtDogSnap1Adj.Properties.AppearanceDisabled.Options.
                           UseBackColor = true;
            txtDogSnap1Adj.Size = new Size(47, 20);
            txtDogSnap1Adj.TabIndex = 61;
            labelControl92.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl92.Location = new Point(101, 6);
            labelControl92.Name = "labelControl92";
            labelControl92.Size = new Size(20, 13);
            labelControl92.TabIndex = 60;
            labelControl92.Text = "Adj:";
            rgDogSnap1Type.EditValue = 0;
            rgDogSnap1Type.Location = new Point(34, 20);
            rgDogSnap1Type.Name = "rgDogSnap1Type";
            rgDogSnap1Type.Properties.Appearance.BackColor = Color.
                                   Transparent;
            rgDogSnap1Type.Properties.Appearance.Options.UseBackColor = true;
            rgDogSnap1Type.Properties.BorderStyle = BorderStyles.NoBorder;
            rgDogSnap1Type.Properties.Columns = 2;
            this.rgDogSnap1Type.Properties.Items.AddRange(new DevExpress
                .XtraEditors.Controls.RadioGroupItem[]
                                                             {
                                                             new DevExpress
                                                             .XtraEditors
                                                             .Controls
                                                             .RadioGroupItem(
                                                                0,
                                                                "Dynamic"),
                                                             new DevExpress
                                                             .XtraEditors
                                                             .Controls
                                                             .RadioGroupItem(
                                                                1,
                                                                "Fixed")
                                                             });
            rgDogSnap1Type.Size = new Size(136, 22);
            rgDogSnap1Type.TabIndex = 51;
            rgDogSnap1Type.SelectedIndexChanged +=
                new EventHandler(rgDogSnap1Type_SelectedIndexChanged);
            gcDogSnap2.Controls.Add(chkDogNoNRSinceSnap1);
            gcDogSnap2.Controls.Add(chkDogSnapshotSinglePass);
            gcDogSnap2.Controls.Add(labelControl82);
            gcDogSnap2.Controls.Add(cbDogSnap2Odds);
            gcDogSnap2.Controls.Add(txtDogSnap2Adj);
            gcDogSnap2.Controls.Add(labelControl83);
            gcDogSnap2.Enabled = false;
            gcDogSnap2.Location = new Point(3, 129);
            gcDogSnap2.Name = "gcDogSnap2";
            gcDogSnap2.Size = new Size(185, 90);
            gcDogSnap2.TabIndex = 7;
            gcDogSnap2.Text = "Snapshot 2";
            chkDogNoNRSinceSnap1.Location = new Point(3, 65);
            chkDogNoNRSinceSnap1.Name = "chkDogNoNRSinceSnap1";
            chkDogNoNRSinceSnap1.Properties.Caption = "No NR since Snapshot 1";
            chkDogNoNRSinceSnap1.Size = new Size(155, 19);
            chkDogNoNRSinceSnap1.TabIndex = 58;
            chkDogSnapshotSinglePass.Location = new Point(3, 46);
            chkDogSnapshotSinglePass.Name = "chkDogSnapshotSinglePass";
            chkDogSnapshotSinglePass.Properties.Caption =
                "Check one time only";
            chkDogSnapshotSinglePass.Size = new Size(155, 19);
            chkDogSnapshotSinglePass.TabIndex = 57;
            labelControl82.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl82.Location = new Point(5, 27);
            labelControl82.Name = "labelControl82";
            labelControl82.Size = new Size(29, 13);
            labelControl82.TabIndex = 50;
            labelControl82.Text = "Odds:";
            cbDogSnap2Odds.EditValue = "Back";
            cbDogSnap2Odds.Location = new Point(35, 24);
            cbDogSnap2Odds.Name = "cbDogSnap2Odds";
            cbDogSnap2Odds.Properties.Appearance.BackColor =
                                Color.FromArgb(255, 255, 192);
            cbDogSnap2Odds.Properties.Appearance.Options.UseBackColor = true;
            cbDogSnap2Odds.Properties.AppearanceDisabled.BackColor =
                                Color.FromArgb(224, 224, 224);
            cbDogSnap2Odds.Properties.AppearanceDisabled.Options.
                           UseBackColor = true;
            cbDogSnap2Odds.Properties.Buttons.AddRange(new[]
                                                      {
                                                      new EditorButton(ButtonPredefines.Combo)
                                                      });
            cbDogSnap2Odds.Properties.Items.AddRange(new object[]
                                                     {
                                                     "Back",
                                                     "Lay",
                                                     "BSP"
                                                     });
            cbDogSnap2Odds.Size = new Size(61, 20);
            cbDogSnap2Odds.TabIndex = 49;
            txtDogSnap2Adj.EditValue = "1.00";
            txtDogSnap2Adj.Location = new Point(123, 24);
            txtDogSnap2Adj.Name = "txtDogSnap2Adj";
            txtDogSnap2Adj.Properties.Appearance.BackColor =
                               Color.FromArgb(255, 255, 192);
            txtDogSnap2Adj.Properties.Appearance.Options.UseBackColor = true;
            txtDogSnap2Adj.Properties.AppearanceDisabled.BackColor =
                               Color.FromArgb(224, 224, 224);
            txtDogSnap2Adj.Properties.AppearanceDisabled.Options.
                           UseBackColor = true;
            txtDogSnap2Adj.Size = new Size(47, 20);
            txtDogSnap2Adj.TabIndex = 48;
            txtDogSnap2Adj.Visible = false;
            txtDogSnap2Adj.Validating +=
                new System.ComponentModel.CancelEventHandler(
                    SnapshotAdjust_Validating);
            labelControl83.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl83.Location = new Point(101, 27);
            labelControl83.Name = "labelControl83";
            labelControl83.Size = new Size(20, 13);
            labelControl83.TabIndex = 47;
            labelControl83.Text = "Adj:";
            labelControl83.Visible = false;
            gcDogDrifters.Controls.Add(chkDogDrifterEnabled);
            gcDogDrifters.Controls.Add(panDogDrifter);
            gcDogDrifters.Location = new Point(317, 3);
            gcDogDrifters.Name = "gcDogDrifters";
            gcDogDrifters.Size = new Size(115, 122);
            gcDogDrifters.TabIndex = 6;
            gcDogDrifters.Text = "Drifters";
            chkDogDrifterEnabled.Location = new Point(94, 2);
            chkDogDrifterEnabled.Name = "chkDogDrifterEnabled";
            chkDogDrifterEnabled.Properties.Caption = "";
            chkDogDrifterEnabled.Size = new Size(20, 19);
            chkDogDrifterEnabled.TabIndex = 61;
            chkDogDrifterEnabled.CheckedChanged +=
                new EventHandler(chkDogDrifterEnabled_CheckedChanged);
            panDogDrifter.BorderStyle = BorderStyles.NoBorder;
            panDogDrifter.Controls.Add(txtDogDrifterMvtMax);
            panDogDrifter.Controls.Add(labelControl216);
            panDogDrifter.Controls.Add(chkDogDrifterNegate);
            panDogDrifter.Controls.Add(txtDogDrifterMvt);
            panDogDrifter.Controls.Add(labelControl99);
            panDogDrifter.Controls.Add(labelControl88);
            panDogDrifter.Controls.Add(cbDogDrifterMeasure);
            panDogDrifter.Dock = DockStyle.Fill;
            panDogDrifter.Enabled = false;
            panDogDrifter.Location = new Point(2, 22);
            panDogDrifter.Name = "panDogDrifter";
            panDogDrifter.Size = new Size(111, 98);
            panDogDrifter.TabIndex = 59;
            txtDogDrifterMvtMax.EditValue = "0.00";
            txtDogDrifterMvtMax.Location = new Point(62, 41);
            txtDogDrifterMvtMax.Name = "txtDogDrifterMvtMax";
            txtDogDrifterMvtMax.Properties.Appearance.BackColor =
                                Color.FromArgb(255, 255, 192);
            txtDogDrifterMvtMax.Properties.Appearance.Options.
                                UseBackColor = true;
            txtDogDrifterMvtMax.Properties.AppearanceDisabled.BackColor =
                                Color.FromArgb(224, 224, 224);
            txtDogDrifterMvtMax.Properties.AppearanceDisabled.Options.
                                UseBackColor = true;
            txtDogDrifterMvtMax.Size = new Size(47, 20);
            txtDogDrifterMvtMax.TabIndex = 61;
            txtDogDrifterMvtMax.Validating +=
                new System.ComponentModel.CancelEventHandler(
                    Movement_Validating);
            labelControl216.Appearance.Options.UseTextOptions = true;
            labelControl216.Appearance.TextOptions.HAlignment = DevExpress
                .Utils.HorzAlignment.Far;
            labelControl216.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl216.Location = new Point(4, 43);
            labelControl216.Name = "labelControl216";
            labelControl216.Size = new Size(54, 13);
            labelControl216.TabIndex = 60;
            labelControl216.Text = "Max Mvt:";
            chkDogDrifterNegate.Location = new Point(2, 61);
            chkDogDrifterNegate.Name = "chkDogDrifterNegate";
            chkDogDrifterNegate.Properties.Caption = "Negate selection";
            chkDogDrifterNegate.Size = new Size(105, 19);
            chkDogDrifterNegate.TabIndex = 59;
            txtDogDrifterMvt.EditValue = "0.00";
            txtDogDrifterMvt.Location = new Point(62, 22);
            txtDogDrifterMvt.Name = "txtDogDrifterMvt";
            txtDogDrifterMvt.Properties.Appearance.BackColor =
                             Color.FromArgb(255, 255, 192);
            txtDogDrifterMvt.Properties.Appearance.Options.UseBackColor = true;
            txtDogDrifterMvt.Properties.AppearanceDisabled.BackColor =
                             Color.FromArgb(224, 224, 224);
            txtDogDrifterMvt.Properties.AppearanceDisabled.Options.
                             UseBackColor = true;
            txtDogDrifterMvt.Size = new Size(47, 20);
            txtDogDrifterMvt.TabIndex = 54;
            txtDogDrifterMvt.Validating +=
                new System.ComponentModel.CancelEventHandler(
                    Movement_Validating);
            labelControl99.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl99.Location = new Point(13, 6);
            labelControl99.Name = "labelControl99";
            labelControl99.Size = new Size(45, 13);
            labelControl99.TabIndex = 58;
            labelControl99.Text = "Measure:";
            labelControl88.Appearance.Options.UseTextOptions = true;
            labelControl88.Appearance.TextOptions.HAlignment = DevExpress
                .Utils.HorzAlignment.Far;
            labelControl88.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl88.Location = new Point(4, 24);
            labelControl88.Name = "labelControl88";
            labelControl88.Size = new Size(54, 13);
            labelControl88.TabIndex = 53;
            labelControl88.Text = "Min Mvt:";
            cbDogDrifterMeasure.EditValue = "Odds";
            cbDogDrifterMeasure.Location = new Point(62, 3);
            cbDogDrifterMeasure.Name = "cbDogDrifterMeasure";
            cbDogDrifterMeasure.Properties.Appearance.BackColor =
                                Color.FromArgb(255, 255, 192);
            cbDogDrifterMeasure.Properties.Appearance.Options.
                                UseBackColor = true;
            cbDogDrifterMeasure.Properties.AppearanceDisabled.BackColor =
                                Color.FromArgb(224, 224, 224);
            cbDogDrifterMeasure.Properties.AppearanceDisabled.Options.
                                UseBackColor = true;
            cbDogDrifterMeasure.Properties.Buttons.AddRange(new[]
                                                           {
                                                           new EditorButton(
                                                                ButtonPredefines
                                                               .Combo)
                                                           });
            cbDogDrifterMeasure.Properties.Items.AddRange(new object[]
                                                          {
                                                          "Odds",
                                                          "%",
                                                          "Book",
                                                          "Dec%"
                                                          });
            cbDogDrifterMeasure.Size = new Size(47, 20);
            cbDogDrifterMeasure.TabIndex = 57;
            gcDogSteamers.Controls.Add(chkDogSteamerEnabled);
            gcDogSteamers.Controls.Add(panDogSteamer);
            gcDogSteamers.Location = new Point(195, 3);
            gcDogSteamers.Name = "gcDogSteamers";
            gcDogSteamers.Size = new Size(115, 122);
            gcDogSteamers.TabIndex = 5;
            gcDogSteamers.Text = "Steamers";
            chkDogSteamerEnabled.Location = new Point(94, 2);
            chkDogSteamerEnabled.Name = "chkDogSteamerEnabled";
            chkDogSteamerEnabled.Properties.Caption = "";
            chkDogSteamerEnabled.Size = new Size(20, 19);
            chkDogSteamerEnabled.TabIndex = 58;
            chkDogSteamerEnabled.CheckedChanged +=
                new EventHandler(chkDogSteamerEnabled_CheckedChanged);
            panDogSteamer.BorderStyle = BorderStyles.NoBorder;
            panDogSteamer.Controls.Add(txtDogSteamerMvtMax);
            panDogSteamer.Controls.Add(labelControl215);
            panDogSteamer.Controls.Add(chkDogSteamerNegate);
            panDogSteamer.Controls.Add(txtDogSteamerMvt);
            panDogSteamer.Controls.Add(labelControl98);
            panDogSteamer.Controls.Add(labelControl90);
            panDogSteamer.Controls.Add(cbDogSteamerMeasure);
            panDogSteamer.Dock = DockStyle.Fill;
            panDogSteamer.Enabled = false;
            panDogSteamer.Location = new Point(2, 22);
            panDogSteamer.Name = "panDogSteamer";
            panDogSteamer.Size = new Size(111, 98);
            panDogSteamer.TabIndex = 57;
            txtDogSteamerMvtMax.EditValue = "0.00";
            txtDogSteamerMvtMax.Location = new Point(62, 41);
            txtDogSteamerMvtMax.Name = "txtDogSteamerMvtMax";
            txtDogSteamerMvtMax.Properties.Appearance.BackColor =
                                Color.FromArgb(255, 255, 192);
            txtDogSteamerMvtMax.Properties.Appearance.Options.
                                UseBackColor = true;
            txtDogSteamerMvtMax.Properties.AppearanceDisabled.BackColor =
                                Color.FromArgb(224, 224, 224);
            txtDogSteamerMvtMax.Properties.AppearanceDisabled.Options.
                                UseBackColor = true;
            txtDogSteamerMvtMax.Size = new Size(47, 20);
            txtDogSteamerMvtMax.TabIndex = 59;
            txtDogSteamerMvtMax.Validating +=
                new System.ComponentModel.CancelEventHandler(
                    Movement_Validating);
            labelControl215.Appearance.Options.UseTextOptions = true;
            labelControl215.Appearance.TextOptions.HAlignment = DevExpress
                .Utils.HorzAlignment.Far;
            labelControl215.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl215.Location = new Point(4, 43);
            labelControl215.Name = "labelControl215";
            labelControl215.Size = new Size(54, 13);
            labelControl215.TabIndex = 58;
            labelControl215.Text = "Max Mvt:";
            chkDogSteamerNegate.Location = new Point(2, 61);
            chkDogSteamerNegate.Name = "chkDogSteamerNegate";
            chkDogSteamerNegate.Properties.Caption = "Negate selection";
            chkDogSteamerNegate.Size = new Size(105, 19);
            chkDogSteamerNegate.TabIndex = 57;
            txtDogSteamerMvt.EditValue = "0.00";
            txtDogSteamerMvt.Location = new Point(62, 22);
            txtDogSteamerMvt.Name = "txtDogSteamerMvt";
            txtDogSteamerMvt.Properties.Appearance.BackColor =
                             Color.FromArgb(255, 255, 192);
            txtDogSteamerMvt.Properties.Appearance.Options.UseBackColor = true;
            txtDogSteamerMvt.Properties.AppearanceDisabled.BackColor =
                             Color.FromArgb(224, 224, 224);
            txtDogSteamerMvt.Properties.AppearanceDisabled.Options.
                             UseBackColor = true;
            txtDogSteamerMvt.Size = new Size(47, 20);
            txtDogSteamerMvt.TabIndex = 50;
            txtDogSteamerMvt.Validating +=
                new System.ComponentModel.CancelEventHandler(
                    Movement_Validating);
            labelControl98.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl98.Location = new Point(13, 6);
            labelControl98.Name = "labelControl98";
            labelControl98.Size = new Size(45, 13);
            labelControl98.TabIndex = 56;
            labelControl98.Text = "Measure:";
            labelControl90.Appearance.Options.UseTextOptions = true;
            labelControl90.Appearance.TextOptions.HAlignment = DevExpress
                .Utils.HorzAlignment.Far;
            labelControl90.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl90.Location = new Point(4, 24);
            labelControl90.Name = "labelControl90";
            labelControl90.Size = new Size(54, 13);
            labelControl90.TabIndex = 49;
            labelControl90.Text = "Min Mvt:";
            cbDogSteamerMeasure.EditValue = "Odds";
            cbDogSteamerMeasure.Location = new Point(62, 3);
            cbDogSteamerMeasure.Name = "cbDogSteamerMeasure";
            cbDogSteamerMeasure.Properties.Appearance.BackColor =
                                Color.FromArgb(255, 255, 192);
            cbDogSteamerMeasure.Properties.Appearance.Options.
                                UseBackColor = true;
            cbDogSteamerMeasure.Properties.AppearanceDisabled.BackColor =
                                Color.FromArgb(224, 224, 224);
            cbDogSteamerMeasure.Properties.AppearanceDisabled.Options.
                                UseBackColor = true;
            cbDogSteamerMeasure.Properties.Buttons.AddRange(new[]
                                                           {
                                                           new EditorButton(
                                                                ButtonPredefines
                                                               .Combo)
                                                           });
            cbDogSteamerMeasure.Properties.Items.AddRange(new object[]
                                                          {
                                                          "Odds",
                                                          "%",
                                                          "Book",
                                                          "Dec%"
                                                          });
            cbDogSteamerMeasure.Size = new Size(47, 20);
            cbDogSteamerMeasure.TabIndex = 55;
            gcDogSystemBets.Controls.Add(cbDogSteamerBetType);
            gcDogSystemBets.Controls.Add(labelControl89);
            gcDogSystemBets.Controls.Add(labelControl87);
            gcDogSystemBets.Controls.Add(cbDogDrifterBetType);
            gcDogSystemBets.Enabled = false;
            gcDogSystemBets.Location = new Point(195, 129);
            gcDogSystemBets.Name = "gcDogSystemBets";
            gcDogSystemBets.Size = new Size(237, 67);
            gcDogSystemBets.TabIndex = 8;
            gcDogSystemBets.Text = "System Bets";
            cbDogSteamerBetType.EditValue = "Back";
            cbDogSteamerBetType.Location = new Point(97, 24);
            cbDogSteamerBetType.Name = "cbDogSteamerBetType";
            cbDogSteamerBetType.Properties.Appearance.BackColor =
                                Color.FromArgb(255, 255, 192);
            cbDogSteamerBetType.Properties.Appearance.Options.
                                UseBackColor = true;
            cbDogSteamerBetType.Properties.AppearanceDisabled.BackColor =
                                Color.FromArgb(224, 224, 224);
            cbDogSteamerBetType.Properties.AppearanceDisabled.Options.
                                UseBackColor = true;
            cbDogSteamerBetType.Properties.Buttons.AddRange(new[]
                                                           {
                                                           new EditorButton(
                                                                ButtonPredefines
                                                               .Combo)
                                                           });
            cbDogSteamerBetType.Properties.Items.AddRange(new object[]
                                                          {
                                                          "Back",
                                                          "Lay"
                                                          });
            cbDogSteamerBetType.Size = new Size(47, 20);
            cbDogSteamerBetType.TabIndex = 51;
            labelControl89.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl89.Location = new Point(5, 27);
            labelControl89.Name = "labelControl89";
            labelControl89.Size = new Size(88, 13);
            labelControl89.TabIndex = 52;
            labelControl89.Text = "Steamer bet type:";
            labelControl87.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl87.Location = new Point(14, 46);
            labelControl87.Name = "labelControl87";
            labelControl87.Size = new Size(79, 13);
            labelControl87.TabIndex = 56;
            labelControl87.Text = "Drifter bet type:";
            cbDogDrifterBetType.EditValue = "Lay";
            cbDogDrifterBetType.Location = new Point(97, 43);
            cbDogDrifterBetType.Name = "cbDogDrifterBetType";
            cbDogDrifterBetType.Properties.Appearance.BackColor =
                                Color.FromArgb(255, 255, 192);
            cbDogDrifterBetType.Properties.Appearance.Options.UseBackColor = true;
            cbDogDrifterBetType.Properties.AppearanceDisabled.BackColor =
                                Color.FromArgb(224, 224, 224);
            cbDogDrifterBetType.Properties.AppearanceDisabled.Options.
                                UseBackColor = true;
            cbDogDrifterBetType.Properties.Buttons.AddRange(new[]
                                                           {
                                                           new EditorButton(
                                                                ButtonPredefines
                                                               .Combo)
                                                           });
            cbDogDrifterBetType.Properties.Items.AddRange(new object[]
                                                          {
                                                          "Back",
                                                          "Lay"
                                                          });
            cbDogDrifterBetType.Size = new Size(47, 20);
            cbDogDrifterBetType.TabIndex = 55;
            tpDogBet.Controls.Add(grpDogsNumBets);
            tpDogBet.Controls.Add(gcDogEWBetting);
            tpDogBet.Controls.Add(gcDogBSPBetting);
            tpDogBet.Controls.Add(gcDogGeneralBetting);
            tpDogBet.Name = "tpDogBet";
            tpDogBet.Size = new Size(614, 222);
            tpDogBet.Text = "Bet";
            grpDogsNumBets.Controls.Add(spinDogStopAfterXBets);
            grpDogsNumBets.Controls.Add(spinDogMaxPct);
            grpDogsNumBets.Controls.Add(labelControl175);
            grpDogsNumBets.Controls.Add(labelControl160);
            grpDogsNumBets.Controls.Add(spinDogMinBets);
            grpDogsNumBets.Controls.Add(spinDogMaxBets);
            grpDogsNumBets.Controls.Add(labelControl114);
            grpDogsNumBets.Controls.Add(labelControl112);
            grpDogsNumBets.Location = new Point(3, 147);
            grpDogsNumBets.Name = "grpDogsNumBets";
            grpDogsNumBets.Size = new Size(211, 68);
            grpDogsNumBets.TabIndex = 55;
            grpDogsNumBets.Text = "No. of Bets";
            spinDogStopAfterXBets.EditValue = new decimal(new[]
                                                          {
                                                          0,
                                                          0,
                                                          0,
                                                          0
                                                          });
            spinDogStopAfterXBets.Location = new Point(156, 43);
            spinDogStopAfterXBets.Name = "spinDogStopAfterXBets";
            spinDogStopAfterXBets.Properties.Appearance.BackColor =
                                  Color.FromArgb(255, 255, 192);
            spinDogStopAfterXBets.Properties.Appearance.Options.
                                  UseBackColor = true;
            spinDogStopAfterXBets.Properties.AppearanceDisabled.BackColor =
                                  Color.FromArgb(224, 224, 224);
            spinDogStopAfterXBets.Properties.AppearanceDisabled.Options.
                                  UseBackColor = true;
            spinDogStopAfterXBets.Properties.Buttons.AddRange(new[]
                                                             {
                                                             new EditorButton()
                                                             });
            spinDogStopAfterXBets.Properties.MaxValue = new decimal(new[]
                                                                     {
                                                                     50,
                                                                     0,
                                                                     0,
                                                                     0
                                                                     });
            spinDogStopAfterXBets.Size = new Size(41, 20);
            spinDogStopAfterXBets.TabIndex = 16;
            spinDogMaxPct.EditValue = new decimal(new[]
                                                  {
                                                  100,
                                                  0,
                                                  0,
                                                  0
                                                  });
            spinDogMaxPct.Location = new Point(58, 43);
            spinDogMaxPct.Name = "spinDogMaxPct";
            spinDogMaxPct.Properties.Appearance.BackColor =
                          Color.FromArgb(255, 255, 192);
            spinDogMaxPct.Properties.Appearance.Options.UseBackColor = true;
            spinDogMaxPct.Properties.AppearanceDisabled.BackColor =
                          Color.FromArgb(224, 224, 224);
            spinDogMaxPct.Properties.AppearanceDisabled.Options.
                          UseBackColor = true;
            spinDogMaxPct.Properties.Buttons.AddRange(new[]
                                                     {
                                                     new EditorButton()
                                                     });
            spinDogMaxPct.Properties.MaxValue = new decimal(new[]
                                                             {
                                                             100,
                                                             0,
                                                             0,
                                                             0
                                                             });
            spinDogMaxPct.Properties.MinValue = new decimal(new[]
                                                             {
                                                             1,
                                                             0,
                                                             0,
                                                             0
                                                             });
            spinDogMaxPct.Size = new Size(41, 20);
            spinDogMaxPct.TabIndex = 19;
            labelControl175.Location = new Point(19, 46);
            labelControl175.Name = "labelControl175";
            labelControl175.Size = new Size(38, 13);
            labelControl175.TabIndex = 18;
            labelControl175.Text = "Max %:";
            labelControl160.Location = new Point(102, 45);
            labelControl160.Name = "labelControl160";
            labelControl160.Size = new Size(53, 13);
            labelControl160.TabIndex = 17;
            labelControl160.Text = "Stop after:";
            spinDogMinBets.EditValue = new decimal(new[]
                                                   {
                                                   1,
                                                   0,
                                                   0,
                                                   0
                                                   });
            spinDogMinBets.Location = new Point(58, 24);
            spinDogMinBets.Name = "spinDogMinBets";
            spinDogMinBets.Properties.Appearance.BackColor =
                           Color.FromArgb(255, 255, 192);
            spinDogMinBets.Properties.Appearance.Options.UseBackColor = true;
            spinDogMinBets.Properties.AppearanceDisabled.BackColor =
                           Color.FromArgb(224, 224, 224);
            spinDogMinBets.Properties.AppearanceDisabled.Options.
                           UseBackColor = true;
            spinDogMinBets.Properties.Buttons.AddRange(new[]
                                                      {
                                                      new EditorButton()
                                                      });
            spinDogMinBets.Properties.MaxValue = new decimal(new[]
                                                              {
                                                              50,
                                                              0,
                                                              0,
                                                              0
                                                              });
            spinDogMinBets.Properties.MinValue = new decimal(new[]
                                                              {
                                                              1,
                                                              0,
                                                              0,
                                                              0
                                                              });
            spinDogMinBets.Size = new Size(41, 20);
            spinDogMinBets.TabIndex = 14;
            spinDogMaxBets.EditValue = new decimal(new[]
                                                   {
                                                   1,
                                                   0,
                                                   0,
                                                   0
                                                   });
            spinDogMaxBets.Location = new Point(156, 24);
            spinDogMaxBets.Name = "spinDogMaxBets";
            spinDogMaxBets.Properties.Appearance.BackColor =
                           Color.FromArgb(255, 255, 192);
            spinDogMaxBets.Properties.Appearance.Options.UseBackColor = true;
            spinDogMaxBets.Properties.AppearanceDisabled.BackColor =
                           Color.FromArgb(224, 224, 224);
            spinDogMaxBets.Properties.AppearanceDisabled.Options.
                           UseBackColor = true;
            spinDogMaxBets.Properties.Buttons.AddRange(new[]
                                                      {
                                                      new EditorButton()
                                                      });
            spinDogMaxBets.Properties.MaxValue = new decimal(new[]
                                                              {
                                                              50,
                                                              0,
                                                              0,
                                                              0
                                                              });
            spinDogMaxBets.Properties.MinValue = new decimal(new[]
                                                              {
                                                              1,
                                                              0,
                                                              0,
                                                              0
                                                              });
            spinDogMaxBets.Size = new Size(41, 20);
            spinDogMaxBets.TabIndex = 15;
            labelControl114.Location = new Point(107, 26);
            labelControl114.Name = "labelControl114";
            labelControl114.Size = new Size(48, 13);
            labelControl114.TabIndex = 13;
            labelControl114.Text = "Max bets:";
            labelControl112.Location = new Point(13, 27);
            labelControl112.Name = "labelControl112";
            labelControl112.Size = new Size(44, 13);
            labelControl112.TabIndex = 11;
            labelControl112.Text = "Min bets:";
            gcDogEWBetting.Controls.Add(panDogEW);
            gcDogEWBetting.Controls.Add(chkDogEWBet);
            gcDogEWBetting.Location = new Point(220, 147);
            gcDogEWBetting.Name = "gcDogEWBetting";
            gcDogEWBetting.Size = new Size(223, 68);
            gcDogEWBetting.TabIndex = 53;
            gcDogEWBetting.Text = "E/W Betting";
            panDogEW.BorderStyle = BorderStyles.NoBorder;
            panDogEW.Controls.Add(txtDogEWPlaceOddsLimit);
            panDogEW.Controls.Add(labelControl212);
            panDogEW.Controls.Add(labelControl19);
            panDogEW.Controls.Add(spinDogEWPlacePct);
            panDogEW.Controls.Add(labelControl21);
            panDogEW.Controls.Add(spinDogEWWinPct);
            panDogEW.Dock = DockStyle.Fill;
            panDogEW.Enabled = false;
            panDogEW.Location = new Point(2, 22);
            panDogEW.Name = "panDogEW";
            panDogEW.Size = new Size(219, 44);
            panDogEW.TabIndex = 51;
            txtDogEWPlaceOddsLimit.EditValue = "0.00";
            txtDogEWPlaceOddsLimit.Location = new Point(164, 22);
            txtDogEWPlaceOddsLimit.Name = "txtDogEWPlaceOddsLimit";
            txtDogEWPlaceOddsLimit.Properties.Appearance.BackColor =
                                   Color.FromArgb(255, 255, 192);
            txtDogEWPlaceOddsLimit.Properties.Appearance.Options.
                                   UseBackColor = true;
            txtDogEWPlaceOddsLimit.Properties.Appearance.Options.
                                   UseTextOptions = true;
            txtDogEWPlaceOddsLimit.Properties.Appearance.TextOptions.
                                   HAlignment = DevExpress.Utils.HorzAlignment
                                      .Far;
            txtDogEWPlaceOddsLimit.Properties.AppearanceDisabled.BackColor =
                                   Color.FromArgb(224, 224, 224);
            txtDogEWPlaceOddsLimit.Properties.AppearanceDisabled.Options.
                                   UseBackColor = true;
            txtDogEWPlaceOddsLimit.Size = new Size(47, 20);
            txtDogEWPlaceOddsLimit.TabIndex = 45;
            txtDogEWPlaceOddsLimit.Validating +=
                new System.ComponentModel.CancelEventHandler(
                    txtOdds_ValidatingAllowZero);
            labelControl212.Appearance.Options.UseTextOptions = true;
            labelControl212.Appearance.TextOptions.HAlignment = DevExpress
                .Utils.HorzAlignment.Near;
            labelControl212.Location = new Point(111, 25);
            labelControl212.Name = "labelControl212";
            labelControl212.Size = new Size(50, 13);
            labelControl212.TabIndex = 50;
            labelControl212.Text = "Odds limit:";
            labelControl19.Appearance.Options.UseTextOptions = true;
            labelControl19.Appearance.TextOptions.HAlignment = DevExpress.Utils
                .HorzAlignment.Near;
            labelControl19.Location = new Point(32, 6);
            labelControl19.Name = "labelControl19";
            labelControl19.Size = new Size(22, 13);
            labelControl19.TabIndex = 48;
            labelControl19.Text = "Win:";
            spinDogEWPlacePct.EditValue = new decimal(new[]
                                                      {
                                                      50,
                                                      0,
                                                      0,
                                                      0
                                                      });
            spinDogEWPlacePct.Location = new Point(164, 3);
            spinDogEWPlacePct.Name = "spinDogEWPlacePct";
            spinDogEWPlacePct.Properties.Appearance.BackColor =
                              Color.FromArgb(255, 255, 192);
            spinDogEWPlacePct.Properties.Appearance.Options.UseBackColor = true;
            spinDogEWPlacePct.Properties.AppearanceDisabled.BackColor =
                              Color.FromArgb(224, 224, 224);
            spinDogEWPlacePct.Properties.AppearanceDisabled.Options.
                              UseBackColor = true;
            spinDogEWPlacePct.Properties.Buttons.AddRange(new[]
                                                         {
                                                         new EditorButton()
                                                         });
            spinDogEWPlacePct.Properties.MaxValue = new decimal(new[]
                                                                 {
                                                                 1000,
                                                                 0,
                                                                 0,
                                                                 0
                                                                 });
            spinDogEWPlacePct.Properties.MinValue = new decimal(new[]
                                                                 {
                                                                 1,
                                                                 0,
                                                                 0,
                                                                 0
                                                                 });
            spinDogEWPlacePct.Size = new Size(47, 20);
        }
        #endregion
    }
}

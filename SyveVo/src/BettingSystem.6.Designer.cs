using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyveVo
{
    public partial class BettingSystem
    {
        private void InitializeComponentPart8()
        {
            this.txtHorse6Units.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseFavs_Validating);
            // 
            // chkHorseRank7
            // 
            this.chkHorseRank7.Location = new System.Drawing.Point(128, 36);
            this.chkHorseRank7.Name = "chkHorseRank7";
            this.chkHorseRank7.Properties.Caption = "7th Fav:";
            this.chkHorseRank7.Size = new System.Drawing.Size(65, 19);
            this.chkHorseRank7.TabIndex = 24;
            this.chkHorseRank7.Tag = "64";
            this.chkHorseRank7.CheckedChanged += new System.EventHandler(this.chkHorseFavs_CheckedChanged);
            // 
            // chkHorseRank8
            // 
            this.chkHorseRank8.Location = new System.Drawing.Point(128, 55);
            this.chkHorseRank8.Name = "chkHorseRank8";
            this.chkHorseRank8.Properties.Caption = "8th Fav:";
            this.chkHorseRank8.Size = new System.Drawing.Size(65, 19);
            this.chkHorseRank8.TabIndex = 25;
            this.chkHorseRank8.Tag = "128";
            this.chkHorseRank8.CheckedChanged += new System.EventHandler(this.chkHorseFavs_CheckedChanged);
            // 
            // chkHorseRank9
            // 
            this.chkHorseRank9.Location = new System.Drawing.Point(128, 74);
            this.chkHorseRank9.Name = "chkHorseRank9";
            this.chkHorseRank9.Properties.Caption = "9th Fav:";
            this.chkHorseRank9.Size = new System.Drawing.Size(65, 19);
            this.chkHorseRank9.TabIndex = 26;
            this.chkHorseRank9.Tag = "256";
            this.chkHorseRank9.CheckedChanged += new System.EventHandler(this.chkHorseFavs_CheckedChanged);
            // 
            // chkHorseRank10
            // 
            this.chkHorseRank10.Location = new System.Drawing.Point(128, 93);
            this.chkHorseRank10.Name = "chkHorseRank10";
            this.chkHorseRank10.Properties.Caption = "10th Fav:";
            this.chkHorseRank10.Size = new System.Drawing.Size(65, 19);
            this.chkHorseRank10.TabIndex = 27;
            this.chkHorseRank10.Tag = "512";
            this.chkHorseRank10.CheckedChanged += new System.EventHandler(this.chkHorseFavs_CheckedChanged);
            // 
            // chkHorseAllRunners
            // 
            this.chkHorseAllRunners.Location = new System.Drawing.Point(6, 171);
            this.chkHorseAllRunners.Name = "chkHorseAllRunners";
            this.chkHorseAllRunners.Properties.Caption = "All runners";
            this.chkHorseAllRunners.Size = new System.Drawing.Size(83, 19);
            this.chkHorseAllRunners.TabIndex = 28;
            this.chkHorseAllRunners.CheckedChanged += new System.EventHandler(this.chkHorseAllRunners_CheckedChanged);
            // 
            // chkHorseAllowMultiple
            // 
            this.chkHorseAllowMultiple.Location = new System.Drawing.Point(6, 155);
            this.chkHorseAllowMultiple.Name = "chkHorseAllowMultiple";
            this.chkHorseAllowMultiple.Properties.Caption = "Allow multiple";
            this.chkHorseAllowMultiple.Size = new System.Drawing.Size(90, 19);
            this.chkHorseAllowMultiple.TabIndex = 23;
            this.chkHorseAllowMultiple.CheckedChanged += new System.EventHandler(this.chkHorseAllowMultiple_CheckStateChanged);
            // 
            // tpHorseRanges
            // 
            this.tpHorseRanges.Controls.Add(this.gcHorseOddsRanges);
            this.tpHorseRanges.Name = "tpHorseRanges";
            this.tpHorseRanges.Size = new System.Drawing.Size(614, 222);
            this.tpHorseRanges.Text = "Ranges";
            // 
            // gcHorseOddsRanges
            // 
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse1Max);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse1Min);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse2Min);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse2Max);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse3Min);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse3Max);
            this.gcHorseOddsRanges.Controls.Add(this.chkHorse10RangeEnabled);
            this.gcHorseOddsRanges.Controls.Add(this.chkHorse9RangeEnabled);
            this.gcHorseOddsRanges.Controls.Add(this.labelControl35);
            this.gcHorseOddsRanges.Controls.Add(this.chkHorse8RangeEnabled);
            this.gcHorseOddsRanges.Controls.Add(this.labelControl36);
            this.gcHorseOddsRanges.Controls.Add(this.chkHorse7RangeEnabled);
            this.gcHorseOddsRanges.Controls.Add(this.chkHorse6RangeEnabled);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse10Max);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse10Min);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse9Max);
            this.gcHorseOddsRanges.Controls.Add(this.chkHorse5RangeEnabled);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse9Min);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse8Max);
            this.gcHorseOddsRanges.Controls.Add(this.chkHorse4RangeEnabled);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse8Min);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse4Min);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse7Max);
            this.gcHorseOddsRanges.Controls.Add(this.chkHorse3RangeEnabled);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse7Min);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse4Max);
            this.gcHorseOddsRanges.Controls.Add(this.labelControl42);
            this.gcHorseOddsRanges.Controls.Add(this.chkHorse2RangeEnabled);
            this.gcHorseOddsRanges.Controls.Add(this.labelControl43);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse5Min);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse6Max);
            this.gcHorseOddsRanges.Controls.Add(this.chkHorse1RangeEnabled);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse6Min);
            this.gcHorseOddsRanges.Controls.Add(this.txtHorse5Max);
            this.gcHorseOddsRanges.Location = new System.Drawing.Point(3, 3);
            this.gcHorseOddsRanges.Name = "gcHorseOddsRanges";
            this.gcHorseOddsRanges.Size = new System.Drawing.Size(355, 139);
            this.gcHorseOddsRanges.TabIndex = 51;
            this.gcHorseOddsRanges.Text = "Odds Ranges";
            // 
            // txtHorse1Max
            // 
            this.txtHorse1Max.EditValue = "1000.00";
            this.txtHorse1Max.Enabled = false;
            this.txtHorse1Max.Location = new System.Drawing.Point(124, 38);
            this.txtHorse1Max.Name = "txtHorse1Max";
            this.txtHorse1Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse1Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse1Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse1Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse1Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse1Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse1Max.Size = new System.Drawing.Size(47, 20);
            this.txtHorse1Max.TabIndex = 7;
            this.txtHorse1Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtHorse1Min
            // 
            this.txtHorse1Min.EditValue = "1.01";
            this.txtHorse1Min.Enabled = false;
            this.txtHorse1Min.Location = new System.Drawing.Point(78, 38);
            this.txtHorse1Min.Name = "txtHorse1Min";
            this.txtHorse1Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse1Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse1Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse1Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse1Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse1Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse1Min.Size = new System.Drawing.Size(47, 20);
            this.txtHorse1Min.TabIndex = 6;
            this.txtHorse1Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtHorse2Min
            // 
            this.txtHorse2Min.EditValue = "1.01";
            this.txtHorse2Min.Enabled = false;
            this.txtHorse2Min.Location = new System.Drawing.Point(78, 57);
            this.txtHorse2Min.Name = "txtHorse2Min";
            this.txtHorse2Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse2Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse2Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse2Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse2Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse2Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse2Min.Size = new System.Drawing.Size(47, 20);
            this.txtHorse2Min.TabIndex = 11;
            this.txtHorse2Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtHorse2Max
            // 
            this.txtHorse2Max.EditValue = "1000.00";
            this.txtHorse2Max.Enabled = false;
            this.txtHorse2Max.Location = new System.Drawing.Point(124, 57);
            this.txtHorse2Max.Name = "txtHorse2Max";
            this.txtHorse2Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse2Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse2Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse2Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse2Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse2Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse2Max.Size = new System.Drawing.Size(47, 20);
            this.txtHorse2Max.TabIndex = 12;
            this.txtHorse2Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtHorse3Min
            // 
            this.txtHorse3Min.EditValue = "1.01";
            this.txtHorse3Min.Enabled = false;
            this.txtHorse3Min.Location = new System.Drawing.Point(78, 76);
            this.txtHorse3Min.Name = "txtHorse3Min";
            this.txtHorse3Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse3Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse3Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse3Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse3Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse3Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse3Min.Size = new System.Drawing.Size(47, 20);
            this.txtHorse3Min.TabIndex = 14;
            this.txtHorse3Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtHorse3Max
            // 
            this.txtHorse3Max.EditValue = "1000.00";
            this.txtHorse3Max.Enabled = false;
            this.txtHorse3Max.Location = new System.Drawing.Point(124, 76);
            this.txtHorse3Max.Name = "txtHorse3Max";
            this.txtHorse3Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse3Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse3Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse3Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse3Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse3Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse3Max.Size = new System.Drawing.Size(47, 20);
            this.txtHorse3Max.TabIndex = 15;
            this.txtHorse3Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // chkHorse10RangeEnabled
            // 
            this.chkHorse10RangeEnabled.Location = new System.Drawing.Point(186, 112);
            this.chkHorse10RangeEnabled.Name = "chkHorse10RangeEnabled";
            this.chkHorse10RangeEnabled.Properties.Caption = "10th Fav:";
            this.chkHorse10RangeEnabled.Size = new System.Drawing.Size(67, 19);
            this.chkHorse10RangeEnabled.TabIndex = 49;
            this.chkHorse10RangeEnabled.Tag = "10";
            this.chkHorse10RangeEnabled.CheckedChanged += new System.EventHandler(this.chkHorseRangeEnabled_CheckedChanged);
            // 
            // chkHorse9RangeEnabled
            // 
            this.chkHorse9RangeEnabled.Location = new System.Drawing.Point(186, 93);
            this.chkHorse9RangeEnabled.Name = "chkHorse9RangeEnabled";
            this.chkHorse9RangeEnabled.Properties.Caption = "9th Fav:";
            this.chkHorse9RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkHorse9RangeEnabled.TabIndex = 48;
            this.chkHorse9RangeEnabled.Tag = "9";
            this.chkHorse9RangeEnabled.CheckedChanged += new System.EventHandler(this.chkHorseRangeEnabled_CheckedChanged);
            // 
            // labelControl35
            // 
            this.labelControl35.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl35.Appearance.Options.UseFont = true;
            this.labelControl35.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl35.Location = new System.Drawing.Point(280, 23);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(20, 13);
            this.labelControl35.TabIndex = 8;
            this.labelControl35.Text = "Min";
            // 
            // chkHorse8RangeEnabled
            // 
            this.chkHorse8RangeEnabled.Location = new System.Drawing.Point(186, 74);
            this.chkHorse8RangeEnabled.Name = "chkHorse8RangeEnabled";
            this.chkHorse8RangeEnabled.Properties.Caption = "8th Fav:";
            this.chkHorse8RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkHorse8RangeEnabled.TabIndex = 47;
            this.chkHorse8RangeEnabled.Tag = "8";
            this.chkHorse8RangeEnabled.CheckedChanged += new System.EventHandler(this.chkHorseRangeEnabled_CheckedChanged);
            // 
            // labelControl36
            // 
            this.labelControl36.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl36.Appearance.Options.UseFont = true;
            this.labelControl36.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl36.Location = new System.Drawing.Point(322, 23);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(24, 13);
            this.labelControl36.TabIndex = 9;
            this.labelControl36.Text = "Max";
            // 
            // chkHorse7RangeEnabled
            // 
            this.chkHorse7RangeEnabled.Location = new System.Drawing.Point(186, 55);
            this.chkHorse7RangeEnabled.Name = "chkHorse7RangeEnabled";
            this.chkHorse7RangeEnabled.Properties.Caption = "7th Fav:";
            this.chkHorse7RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkHorse7RangeEnabled.TabIndex = 46;
            this.chkHorse7RangeEnabled.Tag = "7";
            this.chkHorse7RangeEnabled.CheckedChanged += new System.EventHandler(this.chkHorseRangeEnabled_CheckedChanged);
            // 
            // chkHorse6RangeEnabled
            // 
            this.chkHorse6RangeEnabled.Location = new System.Drawing.Point(186, 37);
            this.chkHorse6RangeEnabled.Name = "chkHorse6RangeEnabled";
            this.chkHorse6RangeEnabled.Properties.Caption = "6th Fav:";
            this.chkHorse6RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkHorse6RangeEnabled.TabIndex = 45;
            this.chkHorse6RangeEnabled.Tag = "6";
            this.chkHorse6RangeEnabled.CheckedChanged += new System.EventHandler(this.chkHorseRangeEnabled_CheckedChanged);
            // 
            // txtHorse10Max
            // 
            this.txtHorse10Max.EditValue = "1000.00";
            this.txtHorse10Max.Enabled = false;
            this.txtHorse10Max.Location = new System.Drawing.Point(299, 114);
            this.txtHorse10Max.Name = "txtHorse10Max";
            this.txtHorse10Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse10Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse10Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse10Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse10Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse10Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse10Max.Size = new System.Drawing.Size(47, 20);
            this.txtHorse10Max.TabIndex = 38;
            this.txtHorse10Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtHorse10Min
            // 
            this.txtHorse10Min.EditValue = "1.01";
            this.txtHorse10Min.Enabled = false;
            this.txtHorse10Min.Location = new System.Drawing.Point(253, 114);
            this.txtHorse10Min.Name = "txtHorse10Min";
            this.txtHorse10Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse10Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse10Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse10Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse10Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse10Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse10Min.Size = new System.Drawing.Size(47, 20);
            this.txtHorse10Min.TabIndex = 37;
            this.txtHorse10Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtHorse9Max
            // 
            this.txtHorse9Max.EditValue = "1000.00";
            this.txtHorse9Max.Enabled = false;
            this.txtHorse9Max.Location = new System.Drawing.Point(299, 95);
            this.txtHorse9Max.Name = "txtHorse9Max";
            this.txtHorse9Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse9Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse9Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse9Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse9Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse9Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse9Max.Size = new System.Drawing.Size(47, 20);
            this.txtHorse9Max.TabIndex = 35;
            this.txtHorse9Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // chkHorse5RangeEnabled
            // 
            this.chkHorse5RangeEnabled.Location = new System.Drawing.Point(7, 112);
            this.chkHorse5RangeEnabled.Name = "chkHorse5RangeEnabled";
            this.chkHorse5RangeEnabled.Properties.Caption = "5th Fav:";
            this.chkHorse5RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkHorse5RangeEnabled.TabIndex = 44;
            this.chkHorse5RangeEnabled.Tag = "5";
            this.chkHorse5RangeEnabled.CheckedChanged += new System.EventHandler(this.chkHorseRangeEnabled_CheckedChanged);
            // 
            // txtHorse9Min
            // 
            this.txtHorse9Min.EditValue = "1.01";
            this.txtHorse9Min.Enabled = false;
            this.txtHorse9Min.Location = new System.Drawing.Point(253, 95);
            this.txtHorse9Min.Name = "txtHorse9Min";
            this.txtHorse9Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse9Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse9Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse9Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse9Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse9Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse9Min.Size = new System.Drawing.Size(47, 20);
            this.txtHorse9Min.TabIndex = 34;
            this.txtHorse9Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtHorse8Max
            // 
            this.txtHorse8Max.EditValue = "1000.00";
            this.txtHorse8Max.Enabled = false;
            this.txtHorse8Max.Location = new System.Drawing.Point(299, 76);
            this.txtHorse8Max.Name = "txtHorse8Max";
            this.txtHorse8Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse8Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse8Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse8Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse8Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse8Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse8Max.Size = new System.Drawing.Size(47, 20);
            this.txtHorse8Max.TabIndex = 32;
            this.txtHorse8Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // chkHorse4RangeEnabled
            // 
            this.chkHorse4RangeEnabled.Location = new System.Drawing.Point(7, 93);
            this.chkHorse4RangeEnabled.Name = "chkHorse4RangeEnabled";
            this.chkHorse4RangeEnabled.Properties.Caption = "4th Fav:";
            this.chkHorse4RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkHorse4RangeEnabled.TabIndex = 43;
            this.chkHorse4RangeEnabled.Tag = "4";
            this.chkHorse4RangeEnabled.CheckedChanged += new System.EventHandler(this.chkHorseRangeEnabled_CheckedChanged);
            // 
            // txtHorse8Min
            // 
            this.txtHorse8Min.EditValue = "1.01";
            this.txtHorse8Min.Enabled = false;
            this.txtHorse8Min.Location = new System.Drawing.Point(253, 76);
            this.txtHorse8Min.Name = "txtHorse8Min";
            this.txtHorse8Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse8Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse8Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse8Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse8Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse8Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse8Min.Size = new System.Drawing.Size(47, 20);
            this.txtHorse8Min.TabIndex = 31;
            this.txtHorse8Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtHorse4Min
            // 
            this.txtHorse4Min.EditValue = "1.01";
            this.txtHorse4Min.Enabled = false;
            this.txtHorse4Min.Location = new System.Drawing.Point(78, 95);
            this.txtHorse4Min.Name = "txtHorse4Min";
            this.txtHorse4Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse4Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse4Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse4Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse4Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse4Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse4Min.Size = new System.Drawing.Size(47, 20);
            this.txtHorse4Min.TabIndex = 17;
            this.txtHorse4Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtHorse7Max
            // 
            this.txtHorse7Max.EditValue = "1000.00";
            this.txtHorse7Max.Enabled = false;
            this.txtHorse7Max.Location = new System.Drawing.Point(299, 57);
            this.txtHorse7Max.Name = "txtHorse7Max";
            this.txtHorse7Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse7Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse7Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse7Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse7Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse7Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse7Max.Size = new System.Drawing.Size(47, 20);
            this.txtHorse7Max.TabIndex = 29;
            this.txtHorse7Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // chkHorse3RangeEnabled
            // 
            this.chkHorse3RangeEnabled.Location = new System.Drawing.Point(7, 74);
            this.chkHorse3RangeEnabled.Name = "chkHorse3RangeEnabled";
            this.chkHorse3RangeEnabled.Properties.Caption = "3rd Fav:";
            this.chkHorse3RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkHorse3RangeEnabled.TabIndex = 42;
            this.chkHorse3RangeEnabled.Tag = "3";
            this.chkHorse3RangeEnabled.CheckedChanged += new System.EventHandler(this.chkHorseRangeEnabled_CheckedChanged);
            // 
            // txtHorse7Min
            // 
            this.txtHorse7Min.EditValue = "1.01";
            this.txtHorse7Min.Enabled = false;
            this.txtHorse7Min.Location = new System.Drawing.Point(253, 57);
            this.txtHorse7Min.Name = "txtHorse7Min";
            this.txtHorse7Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse7Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse7Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse7Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse7Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse7Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse7Min.Size = new System.Drawing.Size(47, 20);
            this.txtHorse7Min.TabIndex = 28;
            this.txtHorse7Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtHorse4Max
            // 
            this.txtHorse4Max.EditValue = "1000.00";
            this.txtHorse4Max.Enabled = false;
            this.txtHorse4Max.Location = new System.Drawing.Point(124, 95);
            this.txtHorse4Max.Name = "txtHorse4Max";
            this.txtHorse4Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse4Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse4Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse4Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse4Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse4Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse4Max.Size = new System.Drawing.Size(47, 20);
            this.txtHorse4Max.TabIndex = 18;
            this.txtHorse4Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // labelControl42
            // 
            this.labelControl42.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl42.Appearance.Options.UseFont = true;
            this.labelControl42.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl42.Location = new System.Drawing.Point(147, 23);
            this.labelControl42.Name = "labelControl42";
            this.labelControl42.Size = new System.Drawing.Size(24, 13);
            this.labelControl42.TabIndex = 26;
            this.labelControl42.Text = "Max";
            // 
            // chkHorse2RangeEnabled
            // 
            this.chkHorse2RangeEnabled.Location = new System.Drawing.Point(7, 55);
            this.chkHorse2RangeEnabled.Name = "chkHorse2RangeEnabled";
            this.chkHorse2RangeEnabled.Properties.Caption = "2nd Fav:";
            this.chkHorse2RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkHorse2RangeEnabled.TabIndex = 41;
            this.chkHorse2RangeEnabled.Tag = "2";
            this.chkHorse2RangeEnabled.CheckedChanged += new System.EventHandler(this.chkHorseRangeEnabled_CheckedChanged);
            // 
            // labelControl43
            // 
            this.labelControl43.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl43.Appearance.Options.UseFont = true;
            this.labelControl43.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl43.Location = new System.Drawing.Point(105, 23);
            this.labelControl43.Name = "labelControl43";
            this.labelControl43.Size = new System.Drawing.Size(20, 13);
            this.labelControl43.TabIndex = 25;
            this.labelControl43.Text = "Min";
            // 
            // txtHorse5Min
            // 
            this.txtHorse5Min.EditValue = "1.01";
            this.txtHorse5Min.Enabled = false;
            this.txtHorse5Min.Location = new System.Drawing.Point(78, 114);
            this.txtHorse5Min.Name = "txtHorse5Min";
            this.txtHorse5Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse5Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse5Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse5Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse5Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse5Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse5Min.Size = new System.Drawing.Size(47, 20);
            this.txtHorse5Min.TabIndex = 20;
            this.txtHorse5Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtHorse6Max
            // 
            this.txtHorse6Max.EditValue = "1000.00";
            this.txtHorse6Max.Enabled = false;
            this.txtHorse6Max.Location = new System.Drawing.Point(299, 38);
            this.txtHorse6Max.Name = "txtHorse6Max";
            this.txtHorse6Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse6Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse6Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse6Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse6Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse6Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse6Max.Size = new System.Drawing.Size(47, 20);
            this.txtHorse6Max.TabIndex = 24;
            this.txtHorse6Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // chkHorse1RangeEnabled
            // 
            this.chkHorse1RangeEnabled.Location = new System.Drawing.Point(7, 37);
            this.chkHorse1RangeEnabled.Name = "chkHorse1RangeEnabled";
            this.chkHorse1RangeEnabled.Properties.Caption = "1st Fav:";
            this.chkHorse1RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkHorse1RangeEnabled.TabIndex = 40;
            this.chkHorse1RangeEnabled.Tag = "1";
            this.chkHorse1RangeEnabled.CheckedChanged += new System.EventHandler(this.chkHorseRangeEnabled_CheckedChanged);
            // 
            // txtHorse6Min
            // 
            this.txtHorse6Min.EditValue = "1.01";
            this.txtHorse6Min.Enabled = false;
            this.txtHorse6Min.Location = new System.Drawing.Point(253, 38);
            this.txtHorse6Min.Name = "txtHorse6Min";
            this.txtHorse6Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse6Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse6Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse6Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse6Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse6Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse6Min.Size = new System.Drawing.Size(47, 20);
            this.txtHorse6Min.TabIndex = 23;
            this.txtHorse6Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtHorse5Max
            // 
            this.txtHorse5Max.EditValue = "1000.00";
            this.txtHorse5Max.Enabled = false;
            this.txtHorse5Max.Location = new System.Drawing.Point(124, 114);
            this.txtHorse5Max.Name = "txtHorse5Max";
            this.txtHorse5Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse5Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse5Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse5Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse5Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse5Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse5Max.Size = new System.Drawing.Size(47, 20);
            this.txtHorse5Max.TabIndex = 21;
            this.txtHorse5Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // tpHorseFlags
            // 
            this.tpHorseFlags.Controls.Add(this.gcForm);
            this.tpHorseFlags.Controls.Add(this.gcForecastOdds);
            this.tpHorseFlags.Controls.Add(this.labFlagStatus);
            this.tpHorseFlags.Controls.Add(this.labelControl30);
            this.tpHorseFlags.Controls.Add(this.gcFlags);
            this.tpHorseFlags.Controls.Add(this.gcGender);
            this.tpHorseFlags.Controls.Add(this.labelControl32);
            this.tpHorseFlags.Controls.Add(this.chkHorseMandated);
            this.tpHorseFlags.Name = "tpHorseFlags";
            this.tpHorseFlags.Size = new System.Drawing.Size(614, 222);
            this.tpHorseFlags.Text = "Filters";
            // 
            // gcForm
            // 
            this.gcForm.Controls.Add(this.chkExcludeNoForm);
            this.gcForm.Controls.Add(this.txtHorseDSLRRank);
            this.gcForm.Controls.Add(this.labelControl210);
            this.gcForm.Controls.Add(this.txtHorseMaxDSLR);
            this.gcForm.Controls.Add(this.labelControl169);
            this.gcForm.Controls.Add(this.labelControl155);
            this.gcForm.Controls.Add(this.labelControl168);
            this.gcForm.Controls.Add(this.labelControl156);
            this.gcForm.Controls.Add(this.chkHorse3LR);
            this.gcForm.Controls.Add(this.txtHorseMinDSLR);
            this.gcForm.Controls.Add(this.txtHorseFinPos3LR);
            this.gcForm.Controls.Add(this.chkHorse2LR);
            this.gcForm.Controls.Add(this.chkHorse1LR);
            this.gcForm.Controls.Add(this.txtHorseFinPos2LR);
            this.gcForm.Controls.Add(this.txtHorseFinPos1LR);
            this.gcForm.Location = new System.Drawing.Point(86, 3);
            this.gcForm.Name = "gcForm";
            this.gcForm.Size = new System.Drawing.Size(106, 208);
            this.gcForm.TabIndex = 10;
            this.gcForm.Text = "Form";
            // 
            // chkExcludeNoForm
            // 
            this.chkExcludeNoForm.Location = new System.Drawing.Point(2, 98);
            this.chkExcludeNoForm.Name = "chkExcludeNoForm";
            this.chkExcludeNoForm.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.chkExcludeNoForm.Properties.Appearance.Options.UseForeColor = true;
            this.chkExcludeNoForm.Properties.Caption = "Exclude no form";
            this.chkExcludeNoForm.Size = new System.Drawing.Size(98, 19);
            this.chkExcludeNoForm.TabIndex = 24;
            this.chkExcludeNoForm.ToolTip = "Runners with no form fail the form test";
            // 
            // txtHorseDSLRRank
            // 
            this.txtHorseDSLRRank.EditValue = "";
            this.txtHorseDSLRRank.Location = new System.Drawing.Point(48, 184);
            this.txtHorseDSLRRank.Name = "txtHorseDSLRRank";
            this.txtHorseDSLRRank.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseDSLRRank.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseDSLRRank.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseDSLRRank.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseDSLRRank.Size = new System.Drawing.Size(52, 20);
            this.txtHorseDSLRRank.TabIndex = 22;
            this.txtHorseDSLRRank.Validating += new System.ComponentModel.CancelEventHandler(this.AllowableRanking_Validating);
            // 
            // labelControl210
            // 
            this.labelControl210.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl210.Appearance.Options.UseForeColor = true;
            this.labelControl210.Location = new System.Drawing.Point(15, 187);
            this.labelControl210.Name = "labelControl210";
            this.labelControl210.Size = new System.Drawing.Size(28, 13);
            this.labelControl210.TabIndex = 23;
            this.labelControl210.Text = "Rank:";
            // 
            // txtHorseMaxDSLR
            // 
            this.txtHorseMaxDSLR.EditValue = "0";
            this.txtHorseMaxDSLR.Location = new System.Drawing.Point(48, 165);
            this.txtHorseMaxDSLR.Name = "txtHorseMaxDSLR";
            this.txtHorseMaxDSLR.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMaxDSLR.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMaxDSLR.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMaxDSLR.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMaxDSLR.Size = new System.Drawing.Size(52, 20);
            this.txtHorseMaxDSLR.TabIndex = 8;
            // 
            // labelControl169
            // 
            this.labelControl169.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl169.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl169.Appearance.Options.UseBackColor = true;
            this.labelControl169.Appearance.Options.UseFont = true;
            this.labelControl169.Appearance.Options.UseTextOptions = true;
            this.labelControl169.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl169.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl169.Location = new System.Drawing.Point(3, 130);
            this.labelControl169.Name = "labelControl169";
            this.labelControl169.Size = new System.Drawing.Size(100, 14);
            this.labelControl169.TabIndex = 21;
            this.labelControl169.Text = "DSLR";
            // 
            // labelControl155
            // 
            this.labelControl155.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl155.Appearance.Options.UseForeColor = true;
            this.labelControl155.Location = new System.Drawing.Point(19, 166);
            this.labelControl155.Name = "labelControl155";
            this.labelControl155.Size = new System.Drawing.Size(24, 13);
            this.labelControl155.TabIndex = 4;
            this.labelControl155.Text = "Max:";
            // 
            // labelControl168
            // 
            this.labelControl168.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl168.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl168.Appearance.Options.UseBackColor = true;
            this.labelControl168.Appearance.Options.UseFont = true;
            this.labelControl168.Appearance.Options.UseTextOptions = true;
            this.labelControl168.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl168.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl168.Location = new System.Drawing.Point(3, 23);
            this.labelControl168.Name = "labelControl168";
            this.labelControl168.Size = new System.Drawing.Size(100, 14);
            this.labelControl168.TabIndex = 20;
            this.labelControl168.Text = "Last Time Out";
            // 
            // labelControl156
            // 
            this.labelControl156.Appearance.ForeColor = System.Drawing.Color.Blue;
        }
    }
}

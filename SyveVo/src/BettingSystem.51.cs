/*
 * Sets designer properties for part of the control: dog odds-range editors by favourite position
 * and by trap, a hidden "Filters" page, and snapshot settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Remoting.Channels;
using System.Threading;
using System.Windows.Forms;
using BetfairNGHorses;
using BitFactory.Logging;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using MIVEFEN.Utils;
using PelmeLin;
using TBEInterfaces;
using TelteDex;
using Control = System.Windows.Forms.Control;
using Timer = System.Windows.Forms.Timer;


namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Every control here must already be constructed, since each is dereferenced. The range
        /// boxes start disabled at 1.01 and 1000.00 and share txtRange_Validating. Each range
        /// checkbox's Tag holds its position or trap number for the shared CheckedChanged handler.
        /// </summary>
        private void InitializeComponentPart16()
        {

            // 
            // txtDog5Min
            // 
            this.txtDog5Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDog5Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtDog5Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDog5Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDog5Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDog5Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDog5Min.Size = new System.Drawing.Size(47, 20);
            this.txtDog5Min.TabIndex = 20;
            this.txtDog5Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtDog6Max
            // 
            this.txtDog6Max.EditValue = "1000.00";
            this.txtDog6Max.Enabled = false;
            this.txtDog6Max.Location = new System.Drawing.Point(299, 55);
            this.txtDog6Max.Name = "txtDog6Max";
            this.txtDog6Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDog6Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtDog6Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDog6Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDog6Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDog6Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDog6Max.Size = new System.Drawing.Size(47, 20);
            this.txtDog6Max.TabIndex = 24;
            this.txtDog6Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // chkDog1RangeEnabled
            // 
            this.chkDog1RangeEnabled.Location = new System.Drawing.Point(7, 37);
            this.chkDog1RangeEnabled.Name = "chkDog1RangeEnabled";
            this.chkDog1RangeEnabled.Properties.Caption = "1st Fav:";
            this.chkDog1RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkDog1RangeEnabled.TabIndex = 40;
            this.chkDog1RangeEnabled.Tag = "1";
            this.chkDog1RangeEnabled.CheckedChanged += new System.EventHandler(this.chkDogRangeEnabled_CheckedChanged);
            // 
            // txtDog6Min
            // 
            this.txtDog6Min.EditValue = "1.01";
            this.txtDog6Min.Enabled = false;
            this.txtDog6Min.Location = new System.Drawing.Point(253, 55);
            this.txtDog6Min.Name = "txtDog6Min";
            this.txtDog6Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDog6Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtDog6Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDog6Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDog6Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDog6Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDog6Min.Size = new System.Drawing.Size(47, 20);
            this.txtDog6Min.TabIndex = 23;
            this.txtDog6Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtDog5Max
            // 
            this.txtDog5Max.EditValue = "1000.00";
            this.txtDog5Max.Enabled = false;
            this.txtDog5Max.Location = new System.Drawing.Point(299, 36);
            this.txtDog5Max.Name = "txtDog5Max";
            this.txtDog5Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDog5Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtDog5Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDog5Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDog5Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDog5Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDog5Max.Size = new System.Drawing.Size(47, 20);
            this.txtDog5Max.TabIndex = 21;
            this.txtDog5Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // tpDogTrapRanges
            // 
            this.tpDogTrapRanges.Controls.Add(this.gcDogTrapRanges);
            this.tpDogTrapRanges.Name = "tpDogTrapRanges";
            this.tpDogTrapRanges.Size = new System.Drawing.Size(607, 194);
            this.tpDogTrapRanges.Text = "Trap";
            // 
            // gcDogTrapRanges
            // 
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap1Max);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap1Min);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap2Min);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap2Max);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap3Min);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap3Max);
            this.gcDogTrapRanges.Controls.Add(this.labelControl11);
            this.gcDogTrapRanges.Controls.Add(this.chkDogTrap8RangeEnabled);
            this.gcDogTrapRanges.Controls.Add(this.labelControl18);
            this.gcDogTrapRanges.Controls.Add(this.chkDogTrap7RangeEnabled);
            this.gcDogTrapRanges.Controls.Add(this.chkDogTrap6RangeEnabled);
            this.gcDogTrapRanges.Controls.Add(this.chkDogTrap5RangeEnabled);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap8Max);
            this.gcDogTrapRanges.Controls.Add(this.chkDogTrap4RangeEnabled);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap8Min);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap4Min);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap7Max);
            this.gcDogTrapRanges.Controls.Add(this.chkDogTrap3RangeEnabled);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap7Min);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap4Max);
            this.gcDogTrapRanges.Controls.Add(this.labelControl49);
            this.gcDogTrapRanges.Controls.Add(this.chkDogTrap2RangeEnabled);
            this.gcDogTrapRanges.Controls.Add(this.labelControl50);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap5Min);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap6Max);
            this.gcDogTrapRanges.Controls.Add(this.chkDogTrap1RangeEnabled);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap6Min);
            this.gcDogTrapRanges.Controls.Add(this.txtDogTrap5Max);
            this.gcDogTrapRanges.Location = new System.Drawing.Point(3, 3);
            this.gcDogTrapRanges.Name = "gcDogTrapRanges";
            this.gcDogTrapRanges.Size = new System.Drawing.Size(355, 123);
            this.gcDogTrapRanges.TabIndex = 52;
            this.gcDogTrapRanges.Text = "Odds Ranges";
            // 
            // txtDogTrap1Max
            // 
            this.txtDogTrap1Max.EditValue = "1000.00";
            this.txtDogTrap1Max.Enabled = false;
            this.txtDogTrap1Max.Location = new System.Drawing.Point(124, 38);
            this.txtDogTrap1Max.Name = "txtDogTrap1Max";
            this.txtDogTrap1Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap1Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap1Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap1Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap1Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap1Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap1Max.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap1Max.TabIndex = 7;
            this.txtDogTrap1Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtDogTrap1Min
            // 
            this.txtDogTrap1Min.EditValue = "1.01";
            this.txtDogTrap1Min.Enabled = false;
            this.txtDogTrap1Min.Location = new System.Drawing.Point(78, 38);
            this.txtDogTrap1Min.Name = "txtDogTrap1Min";
            this.txtDogTrap1Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap1Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap1Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap1Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap1Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap1Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap1Min.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap1Min.TabIndex = 6;
            this.txtDogTrap1Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtDogTrap2Min
            // 
            this.txtDogTrap2Min.EditValue = "1.01";
            this.txtDogTrap2Min.Enabled = false;
            this.txtDogTrap2Min.Location = new System.Drawing.Point(78, 57);
            this.txtDogTrap2Min.Name = "txtDogTrap2Min";
            this.txtDogTrap2Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap2Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap2Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap2Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap2Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap2Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap2Min.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap2Min.TabIndex = 11;
            this.txtDogTrap2Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtDogTrap2Max
            // 
            this.txtDogTrap2Max.EditValue = "1000.00";
            this.txtDogTrap2Max.Enabled = false;
            this.txtDogTrap2Max.Location = new System.Drawing.Point(124, 57);
            this.txtDogTrap2Max.Name = "txtDogTrap2Max";
            this.txtDogTrap2Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap2Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap2Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap2Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap2Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap2Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap2Max.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap2Max.TabIndex = 12;
            this.txtDogTrap2Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtDogTrap3Min
            // 
            this.txtDogTrap3Min.EditValue = "1.01";
            this.txtDogTrap3Min.Enabled = false;
            this.txtDogTrap3Min.Location = new System.Drawing.Point(78, 76);
            this.txtDogTrap3Min.Name = "txtDogTrap3Min";
            this.txtDogTrap3Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap3Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap3Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap3Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap3Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap3Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap3Min.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap3Min.TabIndex = 14;
            this.txtDogTrap3Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtDogTrap3Max
            // 
            this.txtDogTrap3Max.EditValue = "1000.00";
            this.txtDogTrap3Max.Enabled = false;
            this.txtDogTrap3Max.Location = new System.Drawing.Point(124, 76);
            this.txtDogTrap3Max.Name = "txtDogTrap3Max";
            this.txtDogTrap3Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap3Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap3Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap3Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap3Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap3Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap3Max.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap3Max.TabIndex = 15;
            this.txtDogTrap3Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl11.Appearance.Options.UseFont = true;
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl11.Location = new System.Drawing.Point(280, 23);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(20, 13);
            this.labelControl11.TabIndex = 8;
            this.labelControl11.Text = "Min";
            // 
            // chkDogTrap8RangeEnabled
            // 
            this.chkDogTrap8RangeEnabled.Location = new System.Drawing.Point(186, 94);
            this.chkDogTrap8RangeEnabled.Name = "chkDogTrap8RangeEnabled";
            this.chkDogTrap8RangeEnabled.Properties.Caption = "Trap 8:";
            this.chkDogTrap8RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkDogTrap8RangeEnabled.TabIndex = 47;
            this.chkDogTrap8RangeEnabled.Tag = "8";
            this.chkDogTrap8RangeEnabled.CheckedChanged += new System.EventHandler(this.chkDogTrapRangeEnabled_CheckedChanged);
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl18.Appearance.Options.UseFont = true;
            this.labelControl18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl18.Location = new System.Drawing.Point(322, 23);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(24, 13);
            this.labelControl18.TabIndex = 9;
            this.labelControl18.Text = "Max";
            // 
            // chkDogTrap7RangeEnabled
            // 
            this.chkDogTrap7RangeEnabled.Location = new System.Drawing.Point(186, 75);
            this.chkDogTrap7RangeEnabled.Name = "chkDogTrap7RangeEnabled";
            this.chkDogTrap7RangeEnabled.Properties.Caption = "Trap 7:";
            this.chkDogTrap7RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkDogTrap7RangeEnabled.TabIndex = 46;
            this.chkDogTrap7RangeEnabled.Tag = "7";
            this.chkDogTrap7RangeEnabled.CheckedChanged += new System.EventHandler(this.chkDogTrapRangeEnabled_CheckedChanged);
            // 
            // chkDogTrap6RangeEnabled
            // 
            this.chkDogTrap6RangeEnabled.Location = new System.Drawing.Point(186, 57);
            this.chkDogTrap6RangeEnabled.Name = "chkDogTrap6RangeEnabled";
            this.chkDogTrap6RangeEnabled.Properties.Caption = "Trap 6:";
            this.chkDogTrap6RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkDogTrap6RangeEnabled.TabIndex = 45;
            this.chkDogTrap6RangeEnabled.Tag = "6";
            this.chkDogTrap6RangeEnabled.CheckedChanged += new System.EventHandler(this.chkDogTrapRangeEnabled_CheckedChanged);
            // 
            // chkDogTrap5RangeEnabled
            // 
            this.chkDogTrap5RangeEnabled.Location = new System.Drawing.Point(186, 38);
            this.chkDogTrap5RangeEnabled.Name = "chkDogTrap5RangeEnabled";
            this.chkDogTrap5RangeEnabled.Properties.Caption = "Trap 5:";
            this.chkDogTrap5RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkDogTrap5RangeEnabled.TabIndex = 44;
            this.chkDogTrap5RangeEnabled.Tag = "5";
            this.chkDogTrap5RangeEnabled.CheckedChanged += new System.EventHandler(this.chkDogTrapRangeEnabled_CheckedChanged);
            // 
            // txtDogTrap8Max
            // 
            this.txtDogTrap8Max.EditValue = "1000.00";
            this.txtDogTrap8Max.Enabled = false;
            this.txtDogTrap8Max.Location = new System.Drawing.Point(299, 93);
            this.txtDogTrap8Max.Name = "txtDogTrap8Max";
            this.txtDogTrap8Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap8Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap8Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap8Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap8Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap8Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap8Max.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap8Max.TabIndex = 32;
            this.txtDogTrap8Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // chkDogTrap4RangeEnabled
            // 
            this.chkDogTrap4RangeEnabled.Location = new System.Drawing.Point(7, 93);
            this.chkDogTrap4RangeEnabled.Name = "chkDogTrap4RangeEnabled";
            this.chkDogTrap4RangeEnabled.Properties.Caption = "Trap 4:";
            this.chkDogTrap4RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkDogTrap4RangeEnabled.TabIndex = 43;
            this.chkDogTrap4RangeEnabled.Tag = "4";
            this.chkDogTrap4RangeEnabled.CheckedChanged += new System.EventHandler(this.chkDogTrapRangeEnabled_CheckedChanged);
            // 
            // txtDogTrap8Min
            // 
            this.txtDogTrap8Min.EditValue = "1.01";
            this.txtDogTrap8Min.Enabled = false;
            this.txtDogTrap8Min.Location = new System.Drawing.Point(253, 93);
            this.txtDogTrap8Min.Name = "txtDogTrap8Min";
            this.txtDogTrap8Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap8Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap8Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap8Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap8Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap8Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap8Min.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap8Min.TabIndex = 31;
            this.txtDogTrap8Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtDogTrap4Min
            // 
            this.txtDogTrap4Min.EditValue = "1.01";
            this.txtDogTrap4Min.Enabled = false;
            this.txtDogTrap4Min.Location = new System.Drawing.Point(78, 95);
            this.txtDogTrap4Min.Name = "txtDogTrap4Min";
            this.txtDogTrap4Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap4Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap4Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap4Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap4Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap4Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap4Min.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap4Min.TabIndex = 17;
            this.txtDogTrap4Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtDogTrap7Max
            // 
            this.txtDogTrap7Max.EditValue = "1000.00";
            this.txtDogTrap7Max.Enabled = false;
            this.txtDogTrap7Max.Location = new System.Drawing.Point(299, 74);
            this.txtDogTrap7Max.Name = "txtDogTrap7Max";
            this.txtDogTrap7Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap7Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap7Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap7Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap7Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap7Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap7Max.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap7Max.TabIndex = 29;
            this.txtDogTrap7Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // chkDogTrap3RangeEnabled
            // 
            this.chkDogTrap3RangeEnabled.Location = new System.Drawing.Point(7, 74);
            this.chkDogTrap3RangeEnabled.Name = "chkDogTrap3RangeEnabled";
            this.chkDogTrap3RangeEnabled.Properties.Caption = "Trap 3:";
            this.chkDogTrap3RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkDogTrap3RangeEnabled.TabIndex = 42;
            this.chkDogTrap3RangeEnabled.Tag = "3";
            this.chkDogTrap3RangeEnabled.CheckedChanged += new System.EventHandler(this.chkDogTrapRangeEnabled_CheckedChanged);
            // 
            // txtDogTrap7Min
            // 
            this.txtDogTrap7Min.EditValue = "1.01";
            this.txtDogTrap7Min.Enabled = false;
            this.txtDogTrap7Min.Location = new System.Drawing.Point(253, 74);
            this.txtDogTrap7Min.Name = "txtDogTrap7Min";
            this.txtDogTrap7Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap7Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap7Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap7Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap7Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap7Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap7Min.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap7Min.TabIndex = 28;
            this.txtDogTrap7Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtDogTrap4Max
            // 
            this.txtDogTrap4Max.EditValue = "1000.00";
            this.txtDogTrap4Max.Enabled = false;
            this.txtDogTrap4Max.Location = new System.Drawing.Point(124, 95);
            this.txtDogTrap4Max.Name = "txtDogTrap4Max";
            this.txtDogTrap4Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap4Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap4Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap4Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap4Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap4Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap4Max.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap4Max.TabIndex = 18;
            this.txtDogTrap4Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // labelControl49
            // 
            this.labelControl49.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl49.Appearance.Options.UseFont = true;
            this.labelControl49.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl49.Location = new System.Drawing.Point(147, 23);
            this.labelControl49.Name = "labelControl49";
            this.labelControl49.Size = new System.Drawing.Size(24, 13);
            this.labelControl49.TabIndex = 26;
            this.labelControl49.Text = "Max";
            // 
            // chkDogTrap2RangeEnabled
            // 
            this.chkDogTrap2RangeEnabled.Location = new System.Drawing.Point(7, 55);
            this.chkDogTrap2RangeEnabled.Name = "chkDogTrap2RangeEnabled";
            this.chkDogTrap2RangeEnabled.Properties.Caption = "Trap 2:";
            this.chkDogTrap2RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkDogTrap2RangeEnabled.TabIndex = 41;
            this.chkDogTrap2RangeEnabled.Tag = "2";
            this.chkDogTrap2RangeEnabled.CheckedChanged += new System.EventHandler(this.chkDogTrapRangeEnabled_CheckedChanged);
            // 
            // labelControl50
            // 
            this.labelControl50.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl50.Appearance.Options.UseFont = true;
            this.labelControl50.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl50.Location = new System.Drawing.Point(105, 23);
            this.labelControl50.Name = "labelControl50";
            this.labelControl50.Size = new System.Drawing.Size(20, 13);
            this.labelControl50.TabIndex = 25;
            this.labelControl50.Text = "Min";
            // 
            // txtDogTrap5Min
            // 
            this.txtDogTrap5Min.EditValue = "1.01";
            this.txtDogTrap5Min.Enabled = false;
            this.txtDogTrap5Min.Location = new System.Drawing.Point(253, 36);
            this.txtDogTrap5Min.Name = "txtDogTrap5Min";
            this.txtDogTrap5Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap5Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap5Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap5Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap5Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap5Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap5Min.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap5Min.TabIndex = 20;
            this.txtDogTrap5Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtDogTrap6Max
            // 
            this.txtDogTrap6Max.EditValue = "1000.00";
            this.txtDogTrap6Max.Enabled = false;
            this.txtDogTrap6Max.Location = new System.Drawing.Point(299, 55);
            this.txtDogTrap6Max.Name = "txtDogTrap6Max";
            this.txtDogTrap6Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap6Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap6Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap6Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap6Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap6Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap6Max.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap6Max.TabIndex = 24;
            this.txtDogTrap6Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // chkDogTrap1RangeEnabled
            // 
            this.chkDogTrap1RangeEnabled.Location = new System.Drawing.Point(7, 37);
            this.chkDogTrap1RangeEnabled.Name = "chkDogTrap1RangeEnabled";
            this.chkDogTrap1RangeEnabled.Properties.Caption = "Trap 1:";
            this.chkDogTrap1RangeEnabled.Size = new System.Drawing.Size(65, 19);
            this.chkDogTrap1RangeEnabled.TabIndex = 40;
            this.chkDogTrap1RangeEnabled.Tag = "1";
            this.chkDogTrap1RangeEnabled.CheckedChanged += new System.EventHandler(this.chkDogTrapRangeEnabled_CheckedChanged);
            // 
            // txtDogTrap6Min
            // 
            this.txtDogTrap6Min.EditValue = "1.01";
            this.txtDogTrap6Min.Enabled = false;
            this.txtDogTrap6Min.Location = new System.Drawing.Point(253, 55);
            this.txtDogTrap6Min.Name = "txtDogTrap6Min";
            this.txtDogTrap6Min.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap6Min.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap6Min.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap6Min.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap6Min.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap6Min.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap6Min.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap6Min.TabIndex = 23;
            this.txtDogTrap6Min.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // txtDogTrap5Max
            // 
            this.txtDogTrap5Max.EditValue = "1000.00";
            this.txtDogTrap5Max.Enabled = false;
            this.txtDogTrap5Max.Location = new System.Drawing.Point(299, 36);
            this.txtDogTrap5Max.Name = "txtDogTrap5Max";
            this.txtDogTrap5Max.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogTrap5Max.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogTrap5Max.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogTrap5Max.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtDogTrap5Max.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogTrap5Max.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogTrap5Max.Size = new System.Drawing.Size(47, 20);
            this.txtDogTrap5Max.TabIndex = 21;
            this.txtDogTrap5Max.Validating += new System.ComponentModel.CancelEventHandler(this.txtRange_Validating);
            // 
            // tpDogFlags
            // 
            this.tpDogFlags.Controls.Add(this.labelControl63);
            this.tpDogFlags.Controls.Add(this.labelControl64);
            this.tpDogFlags.Controls.Add(this.groupControl2);
            this.tpDogFlags.Controls.Add(this.groupControl3);
            this.tpDogFlags.Controls.Add(this.labelControl65);
            this.tpDogFlags.Controls.Add(this.checkEdit44);
            this.tpDogFlags.Name = "tpDogFlags";
            this.tpDogFlags.PageEnabled = false;
            this.tpDogFlags.PageVisible = false;
            this.tpDogFlags.Size = new System.Drawing.Size(614, 222);
            this.tpDogFlags.Text = "Filters";
            // 
            // labelControl63
            // 
            this.labelControl63.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl63.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl63.Appearance.Options.UseForeColor = true;
            this.labelControl63.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl63.Location = new System.Drawing.Point(361, 203);
            this.labelControl63.Name = "labelControl63";
            this.labelControl63.Size = new System.Drawing.Size(55, 13);
            this.labelControl63.TabIndex = 8;
            this.labelControl63.Text = "Not Loaded";
            // 
            // labelControl64
            // 
            this.labelControl64.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl64.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl64.Location = new System.Drawing.Point(322, 203);
            this.labelControl64.Name = "labelControl64";
            this.labelControl64.Size = new System.Drawing.Size(35, 13);
            this.labelControl64.TabIndex = 7;
            this.labelControl64.Text = "Status:";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.checkEdit34);
            this.groupControl2.Controls.Add(this.checkEdit35);
            this.groupControl2.Controls.Add(this.checkEdit36);
            this.groupControl2.Controls.Add(this.checkEdit37);
            this.groupControl2.Controls.Add(this.checkEdit38);
            this.groupControl2.Location = new System.Drawing.Point(75, 3);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(106, 109);
            this.groupControl2.TabIndex = 6;
            this.groupControl2.Text = "Flags";
            // 
            // checkEdit34
            // 
            this.checkEdit34.Location = new System.Drawing.Point(4, 89);
            this.checkEdit34.Name = "checkEdit34";
            this.checkEdit34.Properties.Caption = "No Flags";
            this.checkEdit34.Size = new System.Drawing.Size(100, 19);
            this.checkEdit34.TabIndex = 6;
            this.checkEdit34.Tag = "1";
            // 
            // checkEdit35
            // 
            this.checkEdit35.Location = new System.Drawing.Point(4, 72);
            this.checkEdit35.Name = "checkEdit35";
            this.checkEdit35.Properties.Caption = "Beaten Fav";
            this.checkEdit35.Size = new System.Drawing.Size(100, 19);
            this.checkEdit35.TabIndex = 5;
            this.checkEdit35.Tag = "16";
            // 
            // checkEdit36
            // 
            this.checkEdit36.Location = new System.Drawing.Point(4, 55);
            this.checkEdit36.Name = "checkEdit36";
            this.checkEdit36.Properties.Caption = "Course/Distance";
            this.checkEdit36.Size = new System.Drawing.Size(100, 19);
            this.checkEdit36.TabIndex = 3;
            this.checkEdit36.Tag = "8";
            // 
            // checkEdit37
            // 
            this.checkEdit37.Location = new System.Drawing.Point(4, 38);
            this.checkEdit37.Name = "checkEdit37";
            this.checkEdit37.Properties.Caption = "Distance";
            this.checkEdit37.Size = new System.Drawing.Size(100, 19);
            this.checkEdit37.TabIndex = 4;
            this.checkEdit37.Tag = "4";
            // 
            // checkEdit38
            // 
            this.checkEdit38.Location = new System.Drawing.Point(4, 21);
            this.checkEdit38.Name = "checkEdit38";
            this.checkEdit38.Properties.Caption = "Course";
            this.checkEdit38.Size = new System.Drawing.Size(100, 19);
            this.checkEdit38.TabIndex = 2;
            this.checkEdit38.Tag = "2";
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.checkEdit39);
            this.groupControl3.Controls.Add(this.checkEdit40);
            this.groupControl3.Controls.Add(this.checkEdit41);
            this.groupControl3.Controls.Add(this.checkEdit42);
            this.groupControl3.Controls.Add(this.checkEdit43);
            this.groupControl3.Location = new System.Drawing.Point(3, 3);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(66, 109);
            this.groupControl3.TabIndex = 5;
            this.groupControl3.Text = "Gender";
            // 
            // checkEdit39
            // 
            this.checkEdit39.Location = new System.Drawing.Point(5, 55);
            this.checkEdit39.Name = "checkEdit39";
            this.checkEdit39.Properties.Caption = "Horse";
            this.checkEdit39.Size = new System.Drawing.Size(55, 19);
            this.checkEdit39.TabIndex = 16;
            this.checkEdit39.Tag = "4";
            // 
            // checkEdit40
            // 
            this.checkEdit40.Location = new System.Drawing.Point(5, 89);
            this.checkEdit40.Name = "checkEdit40";
            this.checkEdit40.Properties.Caption = "Mare";
            this.checkEdit40.Size = new System.Drawing.Size(55, 19);
            this.checkEdit40.TabIndex = 15;
            this.checkEdit40.Tag = "16";
            // 
            // checkEdit41
            // 
            this.checkEdit41.Location = new System.Drawing.Point(5, 38);
            this.checkEdit41.Name = "checkEdit41";
            this.checkEdit41.Properties.Caption = "Gelding";
            this.checkEdit41.Size = new System.Drawing.Size(57, 19);
            this.checkEdit41.TabIndex = 14;
            this.checkEdit41.Tag = "2";
            // 
            // checkEdit42
            // 
            this.checkEdit42.Location = new System.Drawing.Point(5, 72);
            this.checkEdit42.Name = "checkEdit42";
            this.checkEdit42.Properties.Caption = "Filly";
            this.checkEdit42.Size = new System.Drawing.Size(55, 19);
            this.checkEdit42.TabIndex = 13;
            this.checkEdit42.Tag = "8";
            // 
            // checkEdit43
            // 
            this.checkEdit43.Location = new System.Drawing.Point(5, 21);
            this.checkEdit43.Name = "checkEdit43";
            this.checkEdit43.Properties.Caption = "Colt";
            this.checkEdit43.Size = new System.Drawing.Size(55, 19);
            this.checkEdit43.TabIndex = 12;
            this.checkEdit43.Tag = "1";
            // 
            // labelControl65
            // 
            this.labelControl65.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.labelControl65.Appearance.Options.UseFont = true;
            this.labelControl65.Appearance.Options.UseTextOptions = true;
            this.labelControl65.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl65.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl65.Location = new System.Drawing.Point(189, 3);
            this.labelControl65.Name = "labelControl65";
            this.labelControl65.Size = new System.Drawing.Size(206, 11);
            this.labelControl65.TabIndex = 4;
            this.labelControl65.Text = "These criteria can only be used on UK/IRE racing";
            // 
            // checkEdit44
            // 
            this.checkEdit44.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkEdit44.Location = new System.Drawing.Point(1, 201);
            this.checkEdit44.Name = "checkEdit44";
            this.checkEdit44.Properties.Caption = "Prevent bets if specific data not available";
            this.checkEdit44.Size = new System.Drawing.Size(222, 19);
            this.checkEdit44.TabIndex = 3;
            // 
            // tpDogSnapshots
            // 
            this.tpDogSnapshots.Controls.Add(this.gcDogSnap1);
            this.tpDogSnapshots.Controls.Add(this.gcDogSnap2);
            this.tpDogSnapshots.Controls.Add(this.gcDogDrifters);
            this.tpDogSnapshots.Controls.Add(this.gcDogSteamers);
            this.tpDogSnapshots.Controls.Add(this.gcDogSystemBets);
            this.tpDogSnapshots.Name = "tpDogSnapshots";
            this.tpDogSnapshots.Size = new System.Drawing.Size(614, 222);
            this.tpDogSnapshots.Text = "Snapshots";
            // 
            // gcDogSnap1
            // 
            this.gcDogSnap1.Controls.Add(this.chkDogSnapPlaceForWin);
            this.gcDogSnap1.Controls.Add(this.chkDogSnapWinForPlace);
            this.gcDogSnap1.Controls.Add(this.panDogSnap1Dynamic);
            this.gcDogSnap1.Controls.Add(this.panDogSnap1Fixed);
            this.gcDogSnap1.Controls.Add(this.panDogSnap1Type);
            this.gcDogSnap1.Enabled = false;
            this.gcDogSnap1.Location = new System.Drawing.Point(3, 3);
            this.gcDogSnap1.Name = "gcDogSnap1";
            this.gcDogSnap1.Size = new System.Drawing.Size(185, 122);
            this.gcDogSnap1.TabIndex = 9;
            this.gcDogSnap1.Text = "Snapshot 1";
            // 
            // chkDogSnapPlaceForWin
            // 
            this.chkDogSnapPlaceForWin.Location = new System.Drawing.Point(94, 104);
            this.chkDogSnapPlaceForWin.Name = "chkDogSnapPlaceForWin";
            this.chkDogSnapPlaceForWin.Properties.Caption = "Place for Win";
            this.chkDogSnapPlaceForWin.Size = new System.Drawing.Size(87, 19);
            this.chkDogSnapPlaceForWin.TabIndex = 59;
            // 
            // chkDogSnapWinForPlace
            // 
            this.chkDogSnapWinForPlace.Location = new System.Drawing.Point(3, 104);
            this.chkDogSnapWinForPlace.Name = "chkDogSnapWinForPlace";
            this.chkDogSnapWinForPlace.Properties.Caption = "Win for Place";
            this.chkDogSnapWinForPlace.Size = new System.Drawing.Size(87, 19);
            this.chkDogSnapWinForPlace.TabIndex = 58;
            // 
            // panDogSnap1Dynamic
            // 
            this.panDogSnap1Dynamic.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panDogSnap1Dynamic.Controls.Add(this.spinDogSnap1Mins);
            this.panDogSnap1Dynamic.Controls.Add(this.labelControl93);
            this.panDogSnap1Dynamic.Controls.Add(this.labelControl94);
            this.panDogSnap1Dynamic.Controls.Add(this.spinDogSnap1Secs);
            this.panDogSnap1Dynamic.Controls.Add(this.labelControl95);
            this.panDogSnap1Dynamic.Location = new System.Drawing.Point(2, 81);
            this.panDogSnap1Dynamic.Name = "panDogSnap1Dynamic";
            this.panDogSnap1Dynamic.Size = new System.Drawing.Size(181, 22);
            this.panDogSnap1Dynamic.TabIndex = 56;
            // 
            // spinDogSnap1Mins
            // 
            this.spinDogSnap1Mins.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
        }
    }
}

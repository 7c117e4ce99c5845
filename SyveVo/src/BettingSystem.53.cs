/*
 * Sets position, size, colours, default values, value ranges and event handlers for the betting,
 * Dutch, results and custom-tab editors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Compression;
using DevExpress.XtraEditors;
using System.Xml.Serialization;
using System.Web;
using System.Timers;

using MIVEFEN.Utils;
using PelmeLin;


namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        #region InitializeComponentPart18
        /// <summary>
        /// A decimal array ending in -2147483648 sets the sign bit, so the time spin minimums are
        /// -1 minute and -59 seconds.
        /// </summary>
        private void InitializeComponentPart18()
        {
            this.spinDogEWPlacePct.TabIndex = 47;
            this.labelControl21.Appearance.Options.UseTextOptions = true;
            this.labelControl21.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl21.Location = new System.Drawing.Point(132, 6);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(29, 13);
            this.labelControl21.TabIndex = 49;
            this.labelControl21.Text = "Place:";
            this.spinDogEWWinPct.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinDogEWWinPct.Location = new System.Drawing.Point(57, 3);
            this.spinDogEWWinPct.Name = "spinDogEWWinPct";
            this.spinDogEWWinPct.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.spinDogEWWinPct.Properties.Appearance.Options.UseBackColor = true;
            this.spinDogEWWinPct.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.spinDogEWWinPct.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinDogEWWinPct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinDogEWWinPct.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spinDogEWWinPct.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinDogEWWinPct.Size = new System.Drawing.Size(47, 20);
            this.spinDogEWWinPct.TabIndex = 46;
            this.chkDogEWBet.Enabled = false;
            this.chkDogEWBet.Location = new System.Drawing.Point(196, 2);
            this.chkDogEWBet.Name = "chkDogEWBet";
            this.chkDogEWBet.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.chkDogEWBet.Properties.Appearance.Options.UseForeColor = true;
            this.chkDogEWBet.Properties.Caption = "";
            this.chkDogEWBet.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkDogEWBet.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkDogEWBet.Size = new System.Drawing.Size(20, 19);
            this.chkDogEWBet.TabIndex = 50;
            this.chkDogEWBet.CheckedChanged += new System.EventHandler(this.chkDogEWBet_CheckedChanged);
            this.gcDogBSPBetting.Controls.Add(this.rgDogBSPMax);
            this.gcDogBSPBetting.Controls.Add(this.labelControl158);
            this.gcDogBSPBetting.Controls.Add(this.chkDogFixedBSPLiability);
            this.gcDogBSPBetting.Controls.Add(this.txtDogBSPMaxLiability);
            this.gcDogBSPBetting.Controls.Add(this.labelControl149);
            this.gcDogBSPBetting.Controls.Add(this.txtDogBSPOddsLimit);
            this.gcDogBSPBetting.Controls.Add(this.labelControl84);
            this.gcDogBSPBetting.Controls.Add(this.rgDogBSPMin);
            this.gcDogBSPBetting.Controls.Add(this.labelControl54);
            this.gcDogBSPBetting.Location = new System.Drawing.Point(220, 3);
            this.gcDogBSPBetting.Name = "gcDogBSPBetting";
            this.gcDogBSPBetting.Size = new System.Drawing.Size(223, 141);
            this.gcDogBSPBetting.TabIndex = 52;
            this.gcDogBSPBetting.Text = "BSP Betting";
            this.rgDogBSPMax.EditValue = 0;
            this.rgDogBSPMax.Location = new System.Drawing.Point(95, 80);
            this.rgDogBSPMax.Name = "rgDogBSPMax";
            this.rgDogBSPMax.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgDogBSPMax.Properties.Appearance.Options.UseBackColor = true;
            this.rgDogBSPMax.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgDogBSPMax.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Discard bet"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Adjust to liability"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(2), "Allow bet")});
            this.rgDogBSPMax.Size = new System.Drawing.Size(117, 60);
            this.rgDogBSPMax.TabIndex = 44;
            this.labelControl158.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl158.Location = new System.Drawing.Point(100, 68);
            this.labelControl158.Name = "labelControl158";
            this.labelControl158.Size = new System.Drawing.Size(112, 13);
            this.labelControl158.TabIndex = 43;
            this.labelControl158.Text = "Above liability:";
            this.chkDogFixedBSPLiability.Location = new System.Drawing.Point(163, 46);
            this.chkDogFixedBSPLiability.Name = "chkDogFixedBSPLiability";
            this.chkDogFixedBSPLiability.Properties.Caption = "Fixed";
            this.chkDogFixedBSPLiability.Size = new System.Drawing.Size(53, 19);
            this.chkDogFixedBSPLiability.TabIndex = 42;
            this.txtDogBSPMaxLiability.EditValue = "0.00";
            this.txtDogBSPMaxLiability.Location = new System.Drawing.Point(166, 26);
            this.txtDogBSPMaxLiability.Name = "txtDogBSPMaxLiability";
            this.txtDogBSPMaxLiability.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogBSPMaxLiability.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogBSPMaxLiability.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogBSPMaxLiability.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDogBSPMaxLiability.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogBSPMaxLiability.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogBSPMaxLiability.Size = new System.Drawing.Size(47, 20);
            this.txtDogBSPMaxLiability.TabIndex = 41;
            this.txtDogBSPMaxLiability.Validating += new System.ComponentModel.CancelEventHandler(this.txtBSPLiability_Validating);
            this.labelControl149.Appearance.Options.UseTextOptions = true;
            this.labelControl149.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl149.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl149.Location = new System.Drawing.Point(106, 29);
            this.labelControl149.Name = "labelControl149";
            this.labelControl149.Size = new System.Drawing.Size(58, 13);
            this.labelControl149.TabIndex = 40;
            this.labelControl149.Text = "Liability:";
            this.txtDogBSPOddsLimit.EditValue = "0.00";
            this.txtDogBSPOddsLimit.Location = new System.Drawing.Point(59, 26);
            this.txtDogBSPOddsLimit.Name = "txtDogBSPOddsLimit";
            this.txtDogBSPOddsLimit.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogBSPOddsLimit.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogBSPOddsLimit.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogBSPOddsLimit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDogBSPOddsLimit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogBSPOddsLimit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogBSPOddsLimit.Size = new System.Drawing.Size(47, 20);
            this.txtDogBSPOddsLimit.TabIndex = 39;
            this.txtDogBSPOddsLimit.Validating += new System.ComponentModel.CancelEventHandler(this.txtBSPOdds_Validating);
            this.labelControl84.Appearance.Options.UseTextOptions = true;
            this.labelControl84.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl84.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl84.Location = new System.Drawing.Point(4, 29);
            this.labelControl84.Name = "labelControl84";
            this.labelControl84.Size = new System.Drawing.Size(53, 13);
            this.labelControl84.TabIndex = 38;
            this.labelControl84.Text = "Odds limit:";
            this.rgDogBSPMin.EditValue = 0;
            this.rgDogBSPMin.Location = new System.Drawing.Point(0, 80);
            this.rgDogBSPMin.Name = "rgDogBSPMin";
            this.rgDogBSPMin.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgDogBSPMin.Properties.Appearance.Options.UseBackColor = true;
            this.rgDogBSPMin.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgDogBSPMin.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Discard bet"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Adjust to min")});
            this.rgDogBSPMin.Size = new System.Drawing.Size(98, 44);
            this.rgDogBSPMin.TabIndex = 1;
            this.labelControl54.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl54.Location = new System.Drawing.Point(5, 68);
            this.labelControl54.Name = "labelControl54";
            this.labelControl54.Size = new System.Drawing.Size(60, 13);
            this.labelControl54.TabIndex = 0;
            this.labelControl54.Text = "Below min:";
            this.gcDogGeneralBetting.Controls.Add(this.chkDogUseLivePos);
            this.gcDogGeneralBetting.Controls.Add(this.txtDogBetOdds);
            this.gcDogGeneralBetting.Controls.Add(this.cbDogUnmatchedAction);
            this.gcDogGeneralBetting.Controls.Add(this.labelControl117);
            this.gcDogGeneralBetting.Controls.Add(this.chkDogGroupBet);
            this.gcDogGeneralBetting.Controls.Add(this.chkDogSplitStake);
            this.gcDogGeneralBetting.Controls.Add(this.chkDogBetJointFavs);
            this.gcDogGeneralBetting.Controls.Add(this.labelControl70);
            this.gcDogGeneralBetting.Controls.Add(this.cbDogUseOdds);
            this.gcDogGeneralBetting.Controls.Add(this.labelControl37);
            this.gcDogGeneralBetting.Controls.Add(this.spinDogTimeToBetMins);
            this.gcDogGeneralBetting.Controls.Add(this.chkDogRevPrices);
            this.gcDogGeneralBetting.Controls.Add(this.labelControl34);
            this.gcDogGeneralBetting.Controls.Add(this.labelControl31);
            this.gcDogGeneralBetting.Controls.Add(this.spinDogTimeToBetSecs);
            this.gcDogGeneralBetting.Location = new System.Drawing.Point(3, 3);
            this.gcDogGeneralBetting.Name = "gcDogGeneralBetting";
            this.gcDogGeneralBetting.Size = new System.Drawing.Size(211, 141);
            this.gcDogGeneralBetting.TabIndex = 50;
            this.gcDogGeneralBetting.Text = "General";
            this.chkDogUseLivePos.Location = new System.Drawing.Point(130, 65);
            this.chkDogUseLivePos.Name = "chkDogUseLivePos";
            this.chkDogUseLivePos.Properties.Caption = "Use LP";
            this.chkDogUseLivePos.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkDogUseLivePos.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkDogUseLivePos.Size = new System.Drawing.Size(55, 19);
            this.chkDogUseLivePos.TabIndex = 61;
            this.chkDogUseLivePos.Visible = false;
            this.txtDogBetOdds.EditValue = "0.00";
            this.txtDogBetOdds.Enabled = false;
            this.txtDogBetOdds.Location = new System.Drawing.Point(119, 45);
            this.txtDogBetOdds.Name = "txtDogBetOdds";
            this.txtDogBetOdds.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogBetOdds.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogBetOdds.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDogBetOdds.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDogBetOdds.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogBetOdds.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogBetOdds.Size = new System.Drawing.Size(61, 20);
            this.txtDogBetOdds.TabIndex = 60;
            this.txtDogBetOdds.Validating += new System.ComponentModel.CancelEventHandler(this.txtDogExactOdds_Validating);
            this.cbDogUnmatchedAction.EditValue = "Cancel";
            this.cbDogUnmatchedAction.Location = new System.Drawing.Point(66, 64);
            this.cbDogUnmatchedAction.Name = "cbDogUnmatchedAction";
            this.cbDogUnmatchedAction.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbDogUnmatchedAction.Properties.Appearance.Options.UseBackColor = true;
            this.cbDogUnmatchedAction.Properties.Appearance.Options.UseTextOptions = true;
            this.cbDogUnmatchedAction.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.cbDogUnmatchedAction.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbDogUnmatchedAction.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbDogUnmatchedAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDogUnmatchedAction.Properties.Items.AddRange(new object[] {
            "Cancel",
            "Keep",
            "BSP"});
            this.cbDogUnmatchedAction.Size = new System.Drawing.Size(54, 20);
            this.cbDogUnmatchedAction.TabIndex = 59;
            this.labelControl117.Location = new System.Drawing.Point(6, 68);
            this.labelControl117.Name = "labelControl117";
            this.labelControl117.Size = new System.Drawing.Size(58, 13);
            this.labelControl117.TabIndex = 58;
            this.labelControl117.Text = "Unmatched:";
            this.chkDogGroupBet.Location = new System.Drawing.Point(116, 86);
            this.chkDogGroupBet.Name = "chkDogGroupBet";
            this.chkDogGroupBet.Properties.Caption = "Group";
            this.chkDogGroupBet.Size = new System.Drawing.Size(57, 19);
            this.chkDogGroupBet.TabIndex = 47;
            this.chkDogSplitStake.Location = new System.Drawing.Point(116, 102);
            this.chkDogSplitStake.Name = "chkDogSplitStake";
            this.chkDogSplitStake.Properties.Caption = "Split stake (JF)";
            this.chkDogSplitStake.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkDogSplitStake.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkDogSplitStake.Size = new System.Drawing.Size(96, 19);
            this.chkDogSplitStake.TabIndex = 56;
            this.chkDogBetJointFavs.Location = new System.Drawing.Point(3, 102);
            this.chkDogBetJointFavs.Name = "chkDogBetJointFavs";
            this.chkDogBetJointFavs.Properties.Caption = "Bet on Joint Favs";
            this.chkDogBetJointFavs.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkDogBetJointFavs.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkDogBetJointFavs.Size = new System.Drawing.Size(114, 19);
            this.chkDogBetJointFavs.TabIndex = 51;
            this.chkDogBetJointFavs.CheckedChanged += new System.EventHandler(this.chkDogBetJointFavs_CheckedChanged);
            this.labelControl70.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl70.Location = new System.Drawing.Point(14, 48);
            this.labelControl70.Name = "labelControl70";
            this.labelControl70.Size = new System.Drawing.Size(50, 13);
            this.labelControl70.TabIndex = 48;
            this.labelControl70.Text = "Use Odds:";
            this.cbDogUseOdds.EditValue = "Best";
            this.cbDogUseOdds.Location = new System.Drawing.Point(66, 45);
            this.cbDogUseOdds.Name = "cbDogUseOdds";
            this.cbDogUseOdds.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbDogUseOdds.Properties.Appearance.Options.UseBackColor = true;
            this.cbDogUseOdds.Properties.Appearance.Options.UseTextOptions = true;
            this.cbDogUseOdds.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.cbDogUseOdds.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbDogUseOdds.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbDogUseOdds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDogUseOdds.Properties.Items.AddRange(new object[] {
            "BSP",
            "Best",
            "2nd",
            "3rd",
            "Exact",
            "Sure",
            "Profit"});
            this.cbDogUseOdds.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDogUseOdds.Size = new System.Drawing.Size(54, 20);
            this.cbDogUseOdds.TabIndex = 49;
            this.cbDogUseOdds.SelectedIndexChanged += new System.EventHandler(this.cbDogUseOdds_SelectedIndexChanged);
            this.labelControl37.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl37.Location = new System.Drawing.Point(19, 29);
            this.labelControl37.Name = "labelControl37";
            this.labelControl37.Size = new System.Drawing.Size(45, 13);
            this.labelControl37.TabIndex = 42;
            this.labelControl37.Text = "Bet Time:";
            this.spinDogTimeToBetMins.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinDogTimeToBetMins.Location = new System.Drawing.Point(66, 26);
            this.spinDogTimeToBetMins.Name = "spinDogTimeToBetMins";
            this.spinDogTimeToBetMins.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.spinDogTimeToBetMins.Properties.Appearance.Options.UseBackColor = true;
            this.spinDogTimeToBetMins.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.spinDogTimeToBetMins.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinDogTimeToBetMins.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinDogTimeToBetMins.Properties.MaxValue = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.spinDogTimeToBetMins.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.spinDogTimeToBetMins.Size = new System.Drawing.Size(54, 20);
            this.spinDogTimeToBetMins.TabIndex = 43;
            this.chkDogRevPrices.Location = new System.Drawing.Point(3, 86);
            this.chkDogRevPrices.Name = "chkDogRevPrices";
            this.chkDogRevPrices.Properties.Caption = "Reverse Prices";
            this.chkDogRevPrices.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkDogRevPrices.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkDogRevPrices.Size = new System.Drawing.Size(96, 19);
            this.chkDogRevPrices.TabIndex = 47;
            this.labelControl34.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl34.Location = new System.Drawing.Point(122, 29);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(11, 13);
            this.labelControl34.TabIndex = 44;
            this.labelControl34.Text = "m";
            this.labelControl31.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl31.Location = new System.Drawing.Point(183, 29);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(11, 13);
            this.labelControl31.TabIndex = 46;
            this.labelControl31.Text = "s";
            this.spinDogTimeToBetSecs.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinDogTimeToBetSecs.Location = new System.Drawing.Point(133, 26);
            this.spinDogTimeToBetSecs.Name = "spinDogTimeToBetSecs";
            this.spinDogTimeToBetSecs.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.spinDogTimeToBetSecs.Properties.Appearance.Options.UseBackColor = true;
            this.spinDogTimeToBetSecs.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.spinDogTimeToBetSecs.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinDogTimeToBetSecs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinDogTimeToBetSecs.Properties.MaxValue = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.spinDogTimeToBetSecs.Properties.MinValue = new decimal(new int[] {
            59,
            0,
            0,
            -2147483648});
            this.spinDogTimeToBetSecs.Size = new System.Drawing.Size(47, 20);
            this.spinDogTimeToBetSecs.TabIndex = 45;
            this.tpDogDutch.Controls.Add(this.gcDogDutchBook);
            this.tpDogDutch.Controls.Add(this.gcDogDutchLimits);
            this.tpDogDutch.Controls.Add(this.gcDogDutchType);
            this.tpDogDutch.Controls.Add(this.gcDogDutchROI);
            this.tpDogDutch.Controls.Add(this.chkDogDutch);
            this.tpDogDutch.Name = "tpDogDutch";
            this.tpDogDutch.Size = new System.Drawing.Size(614, 222);
            this.tpDogDutch.Text = "Dutch";
            this.gcDogDutchBook.Controls.Add(this.chkDogDutchBookIgnore);
            this.gcDogDutchBook.Controls.Add(this.labelControl196);
            this.gcDogDutchBook.Controls.Add(this.txtDogDutchLayMaxBook);
            this.gcDogDutchBook.Controls.Add(this.txtDogDutchLayMinBook);
            this.gcDogDutchBook.Controls.Add(this.labelControl197);
            this.gcDogDutchBook.Controls.Add(this.labelControl198);
            this.gcDogDutchBook.Controls.Add(this.labelControl199);
            this.gcDogDutchBook.Controls.Add(this.txtDogDutchBackMaxBook);
            this.gcDogDutchBook.Controls.Add(this.txtDogDutchBackMinBook);
            this.gcDogDutchBook.Controls.Add(this.labelControl200);
            this.gcDogDutchBook.Controls.Add(this.labelControl201);
            this.gcDogDutchBook.Enabled = false;
            this.gcDogDutchBook.Location = new System.Drawing.Point(138, 28);
            this.gcDogDutchBook.Name = "gcDogDutchBook";
            this.gcDogDutchBook.Size = new System.Drawing.Size(144, 106);
            this.gcDogDutchBook.TabIndex = 60;
            this.gcDogDutchBook.Text = "Book Value";
            this.chkDogDutchBookIgnore.Location = new System.Drawing.Point(88, 1);
            this.chkDogDutchBookIgnore.Name = "chkDogDutchBookIgnore";
            this.chkDogDutchBookIgnore.Properties.Caption = "Ignore";
            this.chkDogDutchBookIgnore.Size = new System.Drawing.Size(55, 19);
            this.chkDogDutchBookIgnore.TabIndex = 61;
            this.labelControl196.Location = new System.Drawing.Point(72, 83);
            this.labelControl196.Name = "labelControl196";
            this.labelControl196.Size = new System.Drawing.Size(24, 13);
            this.labelControl196.TabIndex = 61;
            this.labelControl196.Text = "Max:";
            this.txtDogDutchLayMaxBook.EditValue = "200.0";
            this.txtDogDutchLayMaxBook.Location = new System.Drawing.Point(98, 80);
            this.txtDogDutchLayMaxBook.Name = "txtDogDutchLayMaxBook";
            this.txtDogDutchLayMaxBook.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogDutchLayMaxBook.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogDutchLayMaxBook.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogDutchLayMaxBook.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogDutchLayMaxBook.Size = new System.Drawing.Size(40, 20);
            this.txtDogDutchLayMaxBook.TabIndex = 60;
            this.txtDogDutchLayMaxBook.Validating += new System.ComponentModel.CancelEventHandler(this.txtDutchLayBook_Validating);
            this.txtDogDutchLayMinBook.EditValue = "100.0";
            this.txtDogDutchLayMinBook.Location = new System.Drawing.Point(28, 80);
            this.txtDogDutchLayMinBook.Name = "txtDogDutchLayMinBook";
            this.txtDogDutchLayMinBook.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogDutchLayMinBook.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogDutchLayMinBook.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogDutchLayMinBook.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogDutchLayMinBook.Size = new System.Drawing.Size(40, 20);
            this.txtDogDutchLayMinBook.TabIndex = 59;
            this.txtDogDutchLayMinBook.Validating += new System.ComponentModel.CancelEventHandler(this.txtDutchLayBook_Validating);
            this.labelControl197.Location = new System.Drawing.Point(6, 83);
            this.labelControl197.Name = "labelControl197";
            this.labelControl197.Size = new System.Drawing.Size(20, 13);
            this.labelControl197.TabIndex = 58;
            this.labelControl197.Text = "Min:";
            this.labelControl198.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl198.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl198.Appearance.Options.UseBackColor = true;
            this.labelControl198.Appearance.Options.UseFont = true;
            this.labelControl198.Appearance.Options.UseTextOptions = true;
            this.labelControl198.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl198.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl198.Location = new System.Drawing.Point(5, 64);
            this.labelControl198.Name = "labelControl198";
            this.labelControl198.Size = new System.Drawing.Size(133, 13);
            this.labelControl198.TabIndex = 57;
            this.labelControl198.Text = "LAY";
            this.labelControl199.Location = new System.Drawing.Point(72, 44);
            this.labelControl199.Name = "labelControl199";
            this.labelControl199.Size = new System.Drawing.Size(24, 13);
            this.labelControl199.TabIndex = 56;
            this.labelControl199.Text = "Max:";
            this.txtDogDutchBackMaxBook.EditValue = "100.0";
            this.txtDogDutchBackMaxBook.Location = new System.Drawing.Point(98, 41);
            this.txtDogDutchBackMaxBook.Name = "txtDogDutchBackMaxBook";
            this.txtDogDutchBackMaxBook.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogDutchBackMaxBook.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogDutchBackMaxBook.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogDutchBackMaxBook.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogDutchBackMaxBook.Size = new System.Drawing.Size(40, 20);
            this.txtDogDutchBackMaxBook.TabIndex = 55;
            this.txtDogDutchBackMaxBook.Validating += new System.ComponentModel.CancelEventHandler(this.txtDutchBackBook_Validating);
            this.txtDogDutchBackMinBook.EditValue = "1.0";
            this.txtDogDutchBackMinBook.Location = new System.Drawing.Point(28, 41);
            this.txtDogDutchBackMinBook.Name = "txtDogDutchBackMinBook";
            this.txtDogDutchBackMinBook.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogDutchBackMinBook.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogDutchBackMinBook.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogDutchBackMinBook.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogDutchBackMinBook.Size = new System.Drawing.Size(40, 20);
            this.txtDogDutchBackMinBook.TabIndex = 54;
            this.txtDogDutchBackMinBook.Validating += new System.ComponentModel.CancelEventHandler(this.txtDutchBackBook_Validating);
            this.labelControl200.Location = new System.Drawing.Point(6, 44);
            this.labelControl200.Name = "labelControl200";
            this.labelControl200.Size = new System.Drawing.Size(20, 13);
            this.labelControl200.TabIndex = 53;
            this.labelControl200.Text = "Min:";
            this.labelControl201.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl201.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl201.Appearance.Options.UseBackColor = true;
            this.labelControl201.Appearance.Options.UseFont = true;
            this.labelControl201.Appearance.Options.UseTextOptions = true;
            this.labelControl201.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl201.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl201.Location = new System.Drawing.Point(5, 25);
            this.labelControl201.Name = "labelControl201";
            this.labelControl201.Size = new System.Drawing.Size(133, 13);
            this.labelControl201.TabIndex = 52;
            this.labelControl201.Text = "BACK";
            this.gcDogDutchLimits.Controls.Add(this.labDogDutchPrompt);
            this.gcDogDutchLimits.Controls.Add(this.txtDogDutchMaxMultiplier);
            this.gcDogDutchLimits.Enabled = false;
            this.gcDogDutchLimits.Location = new System.Drawing.Point(5, 80);
            this.gcDogDutchLimits.Name = "gcDogDutchLimits";
            this.gcDogDutchLimits.Size = new System.Drawing.Size(127, 54);
            this.gcDogDutchLimits.TabIndex = 59;
            this.gcDogDutchLimits.Text = "Limits";
            this.labDogDutchPrompt.Location = new System.Drawing.Point(6, 29);
            this.labDogDutchPrompt.Name = "labDogDutchPrompt";
            this.labDogDutchPrompt.Size = new System.Drawing.Size(69, 13);
            this.labDogDutchPrompt.TabIndex = 5;
            this.labDogDutchPrompt.Text = "Max multiplier:";
            this.txtDogDutchMaxMultiplier.EditValue = "3.0";
            this.txtDogDutchMaxMultiplier.Location = new System.Drawing.Point(78, 26);
            this.txtDogDutchMaxMultiplier.Name = "txtDogDutchMaxMultiplier";
            this.txtDogDutchMaxMultiplier.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogDutchMaxMultiplier.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogDutchMaxMultiplier.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogDutchMaxMultiplier.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogDutchMaxMultiplier.Size = new System.Drawing.Size(40, 20);
            this.txtDogDutchMaxMultiplier.TabIndex = 6;
            this.txtDogDutchMaxMultiplier.Validating += new System.ComponentModel.CancelEventHandler(this.txtDutchMultiplier_Validating);
            this.gcDogDutchType.Controls.Add(this.rgDogDutchType);
            this.gcDogDutchType.Enabled = false;
            this.gcDogDutchType.Location = new System.Drawing.Point(5, 28);
            this.gcDogDutchType.Name = "gcDogDutchType";
            this.gcDogDutchType.Size = new System.Drawing.Size(127, 48);
            this.gcDogDutchType.TabIndex = 58;
            this.gcDogDutchType.Text = "Dutch Type";
            this.rgDogDutchType.EditValue = 0;
            this.rgDogDutchType.Location = new System.Drawing.Point(7, 23);
            this.rgDogDutchType.Name = "rgDogDutchType";
            this.rgDogDutchType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgDogDutchType.Properties.Appearance.Options.UseBackColor = true;
            this.rgDogDutchType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgDogDutchType.Properties.Columns = 2;
            this.rgDogDutchType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Stake"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Profit")});
            this.rgDogDutchType.Size = new System.Drawing.Size(120, 22);
            this.rgDogDutchType.TabIndex = 4;
            this.gcDogDutchROI.Controls.Add(this.labelControl202);
            this.gcDogDutchROI.Controls.Add(this.txtDogDutchMaxROI);
            this.gcDogDutchROI.Controls.Add(this.labelControl146);
            this.gcDogDutchROI.Controls.Add(this.txtDogDutchROI);
            this.gcDogDutchROI.Enabled = false;
            this.gcDogDutchROI.Location = new System.Drawing.Point(288, 28);
            this.gcDogDutchROI.Name = "gcDogDutchROI";
            this.gcDogDutchROI.Size = new System.Drawing.Size(157, 54);
            this.gcDogDutchROI.TabIndex = 55;
            this.gcDogDutchROI.Text = "ROI";
            this.labelControl202.Location = new System.Drawing.Point(79, 29);
            this.labelControl202.Name = "labelControl202";
            this.labelControl202.Size = new System.Drawing.Size(24, 13);
            this.labelControl202.TabIndex = 19;
            this.labelControl202.Text = "Max:";
            this.txtDogDutchMaxROI.EditValue = "0.0";
            this.txtDogDutchMaxROI.Location = new System.Drawing.Point(105, 26);
            this.txtDogDutchMaxROI.Name = "txtDogDutchMaxROI";
            this.txtDogDutchMaxROI.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogDutchMaxROI.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogDutchMaxROI.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogDutchMaxROI.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogDutchMaxROI.Size = new System.Drawing.Size(42, 20);
            this.txtDogDutchMaxROI.TabIndex = 18;
            this.txtDogDutchMaxROI.Validating += new System.ComponentModel.CancelEventHandler(this.txtDutchROI_Validating);
            this.labelControl146.Location = new System.Drawing.Point(6, 29);
            this.labelControl146.Name = "labelControl146";
            this.labelControl146.Size = new System.Drawing.Size(20, 13);
            this.labelControl146.TabIndex = 16;
            this.labelControl146.Text = "Min:";
            this.txtDogDutchROI.EditValue = "0.0";
            this.txtDogDutchROI.Location = new System.Drawing.Point(28, 26);
            this.txtDogDutchROI.Name = "txtDogDutchROI";
            this.txtDogDutchROI.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDogDutchROI.Properties.Appearance.Options.UseBackColor = true;
            this.txtDogDutchROI.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDogDutchROI.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDogDutchROI.Size = new System.Drawing.Size(42, 20);
            this.txtDogDutchROI.TabIndex = 17;
            this.txtDogDutchROI.Validating += new System.ComponentModel.CancelEventHandler(this.txtDutchROI_Validating);
            this.chkDogDutch.Location = new System.Drawing.Point(3, 5);
            this.chkDogDutch.Name = "chkDogDutch";
            this.chkDogDutch.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.chkDogDutch.Properties.Appearance.Options.UseForeColor = true;
            this.chkDogDutch.Properties.Caption = "Enable Dutch betting";
            this.chkDogDutch.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkDogDutch.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkDogDutch.Size = new System.Drawing.Size(127, 19);
            this.chkDogDutch.TabIndex = 57;
            this.chkDogDutch.CheckedChanged += new System.EventHandler(this.chkDogDutch_CheckedChanged);
            this.tpDogResults.Controls.Add(this.labelControl225);
            this.tpDogResults.Controls.Add(this.gcDogLiveResults);
            this.tpDogResults.Controls.Add(this.gcDogTestResults);
            this.tpDogResults.Name = "tpDogResults";
            this.tpDogResults.Size = new System.Drawing.Size(614, 222);
            this.tpDogResults.Text = "Results";
            this.labelControl225.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.labelControl225.Appearance.Options.UseFont = true;
            this.labelControl225.Location = new System.Drawing.Point(3, 105);
            this.labelControl225.Name = "labelControl225";
            this.labelControl225.Size = new System.Drawing.Size(345, 11);
            this.labelControl225.TabIndex = 2;
            this.labelControl225.Text = "Fast Results are available only for UK races. AUS races always use Settled Market";
            this.gcDogLiveResults.Controls.Add(this.rgDogLiveResultsSource);
            this.gcDogLiveResults.Location = new System.Drawing.Point(176, 3);
            this.gcDogLiveResults.Name = "gcDogLiveResults";
            this.gcDogLiveResults.Size = new System.Drawing.Size(167, 96);
            this.gcDogLiveResults.TabIndex = 1;
            this.gcDogLiveResults.Text = "Live Mode";
            this.rgDogLiveResultsSource.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.rgDogLiveResultsSource.Location = new System.Drawing.Point(5, 23);
            this.rgDogLiveResultsSource.Name = "rgDogLiveResultsSource";
            this.rgDogLiveResultsSource.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgDogLiveResultsSource.Properties.Appearance.Options.UseBackColor = true;
            this.rgDogLiveResultsSource.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgDogLiveResultsSource.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        0,
                        0,
                        0,
                        0}), "Fast Results (Name)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        2,
                        0,
                        0,
                        0}), "Fast Results (Trap)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        1,
                        0,
                        0,
                        0}), "Settled Market")});
            this.rgDogLiveResultsSource.Size = new System.Drawing.Size(158, 70);
            this.rgDogLiveResultsSource.TabIndex = 0;
            this.gcDogTestResults.Controls.Add(this.rgDogTestResultsSource);
            this.gcDogTestResults.Location = new System.Drawing.Point(3, 3);
            this.gcDogTestResults.Name = "gcDogTestResults";
            this.gcDogTestResults.Size = new System.Drawing.Size(167, 96);
            this.gcDogTestResults.TabIndex = 0;
            this.gcDogTestResults.Text = "Test Mode";
            this.rgDogTestResultsSource.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.rgDogTestResultsSource.Location = new System.Drawing.Point(5, 23);
            this.rgDogTestResultsSource.Name = "rgDogTestResultsSource";
            this.rgDogTestResultsSource.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgDogTestResultsSource.Properties.Appearance.Options.UseBackColor = true;
            this.rgDogTestResultsSource.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgDogTestResultsSource.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        0,
                        0,
                        0,
                        0}), "Fast Results (Name)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        2,
                        0,
                        0,
                        0}), "Fast Results (Trap)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        1,
                        0,
                        0,
                        0}), "Settled Market")});
            this.rgDogTestResultsSource.Size = new System.Drawing.Size(158, 70);
            this.rgDogTestResultsSource.TabIndex = 0;
            this.rgDogTestResultsSource.SelectedIndexChanged += new System.EventHandler(this.rgDogResultsSource_SelectedIndexChanged);
            this.tpDogCustom.Controls.Add(this.groupControl5);
            this.tpDogCustom.Controls.Add(this.grpDogPostSelectFiltering);
            this.tpDogCustom.Controls.Add(this.grpDogOneOffSelection);
            this.tpDogCustom.Controls.Add(this.grpDogCustomProcessing);
            this.tpDogCustom.Controls.Add(this.grpDogPreRaceSelection);
            this.tpDogCustom.Name = "tpDogCustom";
            this.tpDogCustom.Size = new System.Drawing.Size(614, 222);
            this.tpDogCustom.Text = "Custom";
            this.groupControl5.Controls.Add(this.panDogCustomSelection);
            this.groupControl5.Controls.Add(this.chkDogCustomSelection);
            this.groupControl5.Location = new System.Drawing.Point(3, 148);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(228, 50);
            this.groupControl5.TabIndex = 17;
            this.groupControl5.Text = "Custom Selection";
            this.panDogCustomSelection.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panDogCustomSelection.Controls.Add(this.cbDogCustomSelection);
            this.panDogCustomSelection.Controls.Add(this.labelControl170);
            this.panDogCustomSelection.Controls.Add(this.btnDogConfigCustSel);
        }
        #endregion
    }
}

/*
 * Lays out controls on the AutoLoad, Options and Advanced tab pages and sets their captions,
 * positions, defaults and ranges, and attaches their event handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;
using DevExpress.XtraBars;
using BetfairNGHorses;
using TBEInterfaces;
using PelmeLin;
using MIVEFEN.Data;
using System.Security.Principal;
using HtmlAgilityPack;
using System.Data.Common;
using DevExpress.XtraGrid;
using Newtonsoft.Json;
using MIVEFEN.Utils;
using System.Web;

namespace SyveVo
{
	public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {

		/// <summary>
		/// Only assigns properties and handlers, so every referenced control must already be
		/// constructed before this runs.
		/// </summary>
		private void InitializeComponentPart20()
		{
            this.chkAug.Properties.Caption = "Aug";
            this.chkAug.Size = new System.Drawing.Size(41, 19);
            this.chkAug.TabIndex = 7;
            // 
            // chkJun
            // 
            this.chkJun.EditValue = true;
            this.chkJun.Location = new System.Drawing.Point(51, 38);
            this.chkJun.Name = "chkJun";
            this.chkJun.Properties.Caption = "Jun";
            this.chkJun.Size = new System.Drawing.Size(41, 19);
            this.chkJun.TabIndex = 6;
            // 
            // chkMay
            // 
            this.chkMay.EditValue = true;
            this.chkMay.Location = new System.Drawing.Point(5, 38);
            this.chkMay.Name = "chkMay";
            this.chkMay.Properties.Caption = "May";
            this.chkMay.Size = new System.Drawing.Size(41, 19);
            this.chkMay.TabIndex = 5;
            // 
            // chkApr
            // 
            this.chkApr.EditValue = true;
            this.chkApr.Location = new System.Drawing.Point(143, 22);
            this.chkApr.Name = "chkApr";
            this.chkApr.Properties.Caption = "Apr";
            this.chkApr.Size = new System.Drawing.Size(41, 19);
            this.chkApr.TabIndex = 4;
            // 
            // chkMar
            // 
            this.chkMar.EditValue = true;
            this.chkMar.Location = new System.Drawing.Point(97, 22);
            this.chkMar.Name = "chkMar";
            this.chkMar.Properties.Caption = "Mar";
            this.chkMar.Size = new System.Drawing.Size(41, 19);
            this.chkMar.TabIndex = 3;
            // 
            // chkFeb
            // 
            this.chkFeb.EditValue = true;
            this.chkFeb.Location = new System.Drawing.Point(51, 22);
            this.chkFeb.Name = "chkFeb";
            this.chkFeb.Properties.Caption = "Feb";
            this.chkFeb.Size = new System.Drawing.Size(41, 19);
            this.chkFeb.TabIndex = 2;
            // 
            // chkJan
            // 
            this.chkJan.EditValue = true;
            this.chkJan.Location = new System.Drawing.Point(5, 22);
            this.chkJan.Name = "chkJan";
            this.chkJan.Properties.Caption = "Jan";
            this.chkJan.Size = new System.Drawing.Size(41, 19);
            this.chkJan.TabIndex = 1;
            // 
            // chkJul
            // 
            this.chkJul.EditValue = true;
            this.chkJul.Location = new System.Drawing.Point(97, 38);
            this.chkJul.Name = "chkJul";
            this.chkJul.Properties.Caption = "Jul";
            this.chkJul.Size = new System.Drawing.Size(41, 19);
            this.chkJul.TabIndex = 0;
            // 
            // tpAutoLoad
            // 
			this.tpAutoLoad.Controls.Add(this.groupControl8);
			this.tpAutoLoad.Name = "tpAutoLoad";
            this.tpAutoLoad.Size = new System.Drawing.Size(469, 219);
            this.tpAutoLoad.Text = "AutoLoad";
			this.groupControl8.Controls.Add(this.panAutoRaces);
			this.groupControl8.Controls.Add(this.chkAutoRaces);
			this.groupControl8.Location = new System.Drawing.Point(5, 6);
			this.groupControl8.Name = "groupControl8";
			this.groupControl8.Size = new System.Drawing.Size(441, 82);
			this.groupControl8.TabIndex = 19;
			this.groupControl8.Text = "Auto-Load Races";
			this.panAutoRaces.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			this.panAutoRaces.Controls.Add(this.chkAutoRacesAdjustTimes);
			this.panAutoRaces.Controls.Add(this.btnCheckForTips);
			this.panAutoRaces.Controls.Add(this.spinAutoRacesInterval);
			this.panAutoRaces.Controls.Add(this.txtAutoRacesURL);
			this.panAutoRaces.Controls.Add(this.labelControl103);
			this.panAutoRaces.Controls.Add(this.labelControl185);
			this.panAutoRaces.Controls.Add(this.spinAutoRacesRetry);
			this.panAutoRaces.Controls.Add(this.labelControl186);
			this.panAutoRaces.Controls.Add(this.timeAutoRacesTime);
			this.panAutoRaces.Controls.Add(this.labelControl188);
			this.panAutoRaces.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panAutoRaces.Enabled = false;
			this.panAutoRaces.Location = new System.Drawing.Point(2, 22);
			this.panAutoRaces.Name = "panAutoRaces";
			this.panAutoRaces.Size = new System.Drawing.Size(437, 58);
			this.panAutoRaces.TabIndex = 12;
			this.chkAutoRacesAdjustTimes.Location = new System.Drawing.Point(222, 6);
			this.chkAutoRacesAdjustTimes.Name = "chkAutoRacesAdjustTimes";
			this.chkAutoRacesAdjustTimes.Properties.Caption = "Adjust times";
			this.chkAutoRacesAdjustTimes.Size = new System.Drawing.Size(84, 19);
			this.chkAutoRacesAdjustTimes.TabIndex = 49;
			this.btnCheckForTips.Anchor = ((AnchorStyles)(AnchorStyles.Top|AnchorStyles.Right));
			this.btnCheckForTips.Location = new System.Drawing.Point(391, 31);
			this.btnCheckForTips.Name = "btnCheckForTips";
			this.btnCheckForTips.Size = new System.Drawing.Size(40, 20);
			this.btnCheckForTips.TabIndex = 47;
			this.btnCheckForTips.Text = "Check";
			this.btnCheckForTips.Click += new System.EventHandler(this.btnCheckForTips_Click);
			this.spinAutoRacesInterval.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.spinAutoRacesInterval.Location = new System.Drawing.Point(183, 6);
			this.spinAutoRacesInterval.Name = "spinAutoRacesInterval";
			this.spinAutoRacesInterval.Properties.Appearance.BackColor = ColorTranslator.FromOle(12648447);
			this.spinAutoRacesInterval.Properties.Appearance.Options.UseBackColor = true;
			this.spinAutoRacesInterval.Properties.AppearanceDisabled.BackColor = ColorTranslator.FromOle(14737632);
			this.spinAutoRacesInterval.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.spinAutoRacesInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinAutoRacesInterval.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.spinAutoRacesInterval.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinAutoRacesInterval.Size = new System.Drawing.Size(33, 20);
			this.spinAutoRacesInterval.TabIndex = 42;
			this.txtAutoRacesURL.Anchor = ((AnchorStyles)(((AnchorStyles.Top|AnchorStyles.Left)|AnchorStyles.Right)));
			this.txtAutoRacesURL.EditValue = "";
			this.txtAutoRacesURL.Location = new System.Drawing.Point(34, 32);
			this.txtAutoRacesURL.Name = "txtAutoRacesURL";
			this.txtAutoRacesURL.Properties.Appearance.BackColor = ColorTranslator.FromOle(12648447);
			this.txtAutoRacesURL.Properties.Appearance.Options.UseBackColor = true;
			this.txtAutoRacesURL.Properties.AppearanceDisabled.BackColor = ColorTranslator.FromOle(14737632);
			this.txtAutoRacesURL.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtAutoRacesURL.Size = new System.Drawing.Size(353, 20);
			this.txtAutoRacesURL.TabIndex = 46;
			this.labelControl103.Appearance.Options.UseTextOptions = true;
			this.labelControl103.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.labelControl103.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl103.Location = new System.Drawing.Point(6, 35);
			this.labelControl103.Name = "labelControl103";
			this.labelControl103.Size = new System.Drawing.Size(25, 13);
			this.labelControl103.TabIndex = 45;
			this.labelControl103.Text = "URL:";
			this.labelControl185.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl185.Location = new System.Drawing.Point(164, 9);
			this.labelControl185.Name = "labelControl185";
			this.labelControl185.Size = new System.Drawing.Size(18, 13);
			this.labelControl185.TabIndex = 41;
			this.labelControl185.Text = "Int:";
			this.spinAutoRacesRetry.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spinAutoRacesRetry.Location = new System.Drawing.Point(125, 6);
			this.spinAutoRacesRetry.Name = "spinAutoRacesRetry";
			this.spinAutoRacesRetry.Properties.Appearance.BackColor = ColorTranslator.FromOle(12648447);
			this.spinAutoRacesRetry.Properties.Appearance.Options.UseBackColor = true;
			this.spinAutoRacesRetry.Properties.AppearanceDisabled.BackColor = ColorTranslator.FromOle(14737632);
			this.spinAutoRacesRetry.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.spinAutoRacesRetry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinAutoRacesRetry.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.spinAutoRacesRetry.Size = new System.Drawing.Size(33, 20);
			this.spinAutoRacesRetry.TabIndex = 40;
			this.labelControl186.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl186.Location = new System.Drawing.Point(92, 9);
			this.labelControl186.Name = "labelControl186";
			this.labelControl186.Size = new System.Drawing.Size(32, 13);
			this.labelControl186.TabIndex = 39;
			this.labelControl186.Text = "Retry:";
			this.timeAutoRacesTime.EditValue = new System.DateTime(2011, 11, 13, 0, 0, 0, 0);
			this.timeAutoRacesTime.Location = new System.Drawing.Point(34, 6);
			this.timeAutoRacesTime.Name = "timeAutoRacesTime";
			this.timeAutoRacesTime.Properties.Appearance.BackColor = ColorTranslator.FromOle(12648447);
			this.timeAutoRacesTime.Properties.Appearance.Options.UseBackColor = true;
			this.timeAutoRacesTime.Properties.AppearanceDisabled.BackColor = ColorTranslator.FromOle(14737632);
			this.timeAutoRacesTime.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.timeAutoRacesTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.timeAutoRacesTime.Properties.DisplayFormat.FormatString = "HH:mm";
			this.timeAutoRacesTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.timeAutoRacesTime.Properties.EditFormat.FormatString = "HH:mm";
			this.timeAutoRacesTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.timeAutoRacesTime.Properties.Mask.EditMask = "HH:mm";
			this.timeAutoRacesTime.Size = new System.Drawing.Size(54, 20);
			this.timeAutoRacesTime.TabIndex = 37;
			this.labelControl188.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl188.Location = new System.Drawing.Point(3, 9);
			this.labelControl188.Name = "labelControl188";
			this.labelControl188.Size = new System.Drawing.Size(36, 13);
			this.labelControl188.TabIndex = 36;
			this.labelControl188.Text = "Time:";
			this.chkAutoRaces.Location = new System.Drawing.Point(418, 2);
			this.chkAutoRaces.Name = "chkAutoRaces";
			this.chkAutoRaces.Properties.Caption = "";
			this.chkAutoRaces.Size = new System.Drawing.Size(20, 19);
			this.chkAutoRaces.TabIndex = 41;
			this.chkAutoRaces.CheckedChanged += new System.EventHandler(this.chkAutoRaces_CheckedChanged);
            // 
            // tpOptions
            // 
			this.tpOptions.Controls.Add(this.grpRankingOptions);
			this.tpOptions.Controls.Add(this.groupControl10);
			this.tpOptions.Controls.Add(this.gcSelectionFile);
			this.tpOptions.Controls.Add(this.groupControl6);
			this.tpOptions.Controls.Add(this.gcSkipRaces);
			this.tpOptions.Controls.Add(this.gcHorseNumbers);
			this.tpOptions.Controls.Add(this.gcBackMatching);
			this.tpOptions.Name = "tpOptions";
            this.tpOptions.Size = new System.Drawing.Size(469, 219);
            this.tpOptions.Text = "Options";
			this.grpRankingOptions.Controls.Add(this.chkRankDSLRWithGaps);
			this.grpRankingOptions.Controls.Add(this.chkRankWeightWithGaps);
			this.grpRankingOptions.Location = new System.Drawing.Point(6, 148);
			this.grpRankingOptions.Name = "grpRankingOptions";
			this.grpRankingOptions.Size = new System.Drawing.Size(163, 61);
			this.grpRankingOptions.TabIndex = 60;
			this.grpRankingOptions.Text = "Ranking";
			this.chkRankDSLRWithGaps.Location = new System.Drawing.Point(4, 40);
			this.chkRankDSLRWithGaps.Name = "chkRankDSLRWithGaps";
			this.chkRankDSLRWithGaps.Properties.Caption = "Rank DSLR \"with gaps\"";
			this.chkRankDSLRWithGaps.Size = new System.Drawing.Size(151, 19);
			this.chkRankDSLRWithGaps.TabIndex = 51;
			this.chkRankWeightWithGaps.Location = new System.Drawing.Point(4, 23);
			this.chkRankWeightWithGaps.Name = "chkRankWeightWithGaps";
			this.chkRankWeightWithGaps.Properties.Caption = "Rank weights \"with gaps\"";
			this.chkRankWeightWithGaps.Size = new System.Drawing.Size(151, 19);
			this.chkRankWeightWithGaps.TabIndex = 50;
			this.groupControl10.Controls.Add(this.chkAutoHide);
			this.groupControl10.Location = new System.Drawing.Point(175, 148);
			this.groupControl10.Name = "groupControl10";
			this.groupControl10.Size = new System.Drawing.Size(128, 61);
			this.groupControl10.TabIndex = 59;
			this.groupControl10.Text = "Auto-Hide";
			this.chkAutoHide.Location = new System.Drawing.Point(5, 23);
			this.chkAutoHide.Name = "chkAutoHide";
			this.chkAutoHide.Properties.Caption = "Hide non-selected";
			this.chkAutoHide.Size = new System.Drawing.Size(111, 19);
			this.chkAutoHide.TabIndex = 50;
			this.gcSelectionFile.Controls.Add(this.chkDuplicates);
			this.gcSelectionFile.Controls.Add(this.chkAdjustTime);
			this.gcSelectionFile.Controls.Add(this.txtFilePrefix);
			this.gcSelectionFile.Controls.Add(this.labelControl147);
			this.gcSelectionFile.Location = new System.Drawing.Point(6, 79);
			this.gcSelectionFile.Name = "gcSelectionFile";
			this.gcSelectionFile.Size = new System.Drawing.Size(163, 66);
			this.gcSelectionFile.TabIndex = 59;
			this.gcSelectionFile.Text = "Selection File";
			this.chkDuplicates.Location = new System.Drawing.Point(84, 45);
			this.chkDuplicates.Name = "chkDuplicates";
			this.chkDuplicates.Properties.Caption = "Duplicates";
			this.chkDuplicates.Size = new System.Drawing.Size(74, 19);
			this.chkDuplicates.TabIndex = 49;
			this.chkAdjustTime.Location = new System.Drawing.Point(2, 45);
			this.chkAdjustTime.Name = "chkAdjustTime";
			this.chkAdjustTime.Properties.Caption = "Adjust times";
			this.chkAdjustTime.Size = new System.Drawing.Size(84, 19);
			this.chkAdjustTime.TabIndex = 48;
			this.txtFilePrefix.Anchor = ((AnchorStyles)(((AnchorStyles.Top|AnchorStyles.Left)|AnchorStyles.Right)));
			this.txtFilePrefix.EditValue = "";
			this.txtFilePrefix.Location = new System.Drawing.Point(64, 24);
			this.txtFilePrefix.Name = "txtFilePrefix";
			this.txtFilePrefix.Properties.Appearance.BackColor = ColorTranslator.FromOle(12648447);
			this.txtFilePrefix.Properties.Appearance.Options.UseBackColor = true;
			this.txtFilePrefix.Properties.AppearanceDisabled.BackColor = ColorTranslator.FromOle(14737632);
			this.txtFilePrefix.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtFilePrefix.Size = new System.Drawing.Size(92, 20);
			this.txtFilePrefix.TabIndex = 47;
			this.labelControl147.Location = new System.Drawing.Point(6, 27);
			this.labelControl147.Name = "labelControl147";
			this.labelControl147.Size = new System.Drawing.Size(51, 13);
			this.labelControl147.TabIndex = 0;
			this.labelControl147.Text = "File Prefix:";
			this.groupControl6.Controls.Add(this.chkAutoActivateManualTab);
			this.groupControl6.Location = new System.Drawing.Point(175, 79);
			this.groupControl6.Name = "groupControl6";
			this.groupControl6.Size = new System.Drawing.Size(128, 66);
			this.groupControl6.TabIndex = 58;
			this.groupControl6.Text = "Auto-Activation";
			this.chkAutoActivateManualTab.Location = new System.Drawing.Point(5, 25);
			this.chkAutoActivateManualTab.Name = "chkAutoActivateManualTab";
			this.chkAutoActivateManualTab.Properties.Caption = "Activate manual tab";
			this.chkAutoActivateManualTab.Size = new System.Drawing.Size(118, 19);
			this.chkAutoActivateManualTab.TabIndex = 50;
			this.gcSkipRaces.Controls.Add(this.labelControl173);
			this.gcSkipRaces.Controls.Add(this.spinSkipOnWin);
			this.gcSkipRaces.Controls.Add(this.spinSkipOnLoss);
			this.gcSkipRaces.Controls.Add(this.labelControl174);
			this.gcSkipRaces.Location = new System.Drawing.Point(309, 6);
			this.gcSkipRaces.Name = "gcSkipRaces";
			this.gcSkipRaces.Size = new System.Drawing.Size(153, 69);
			this.gcSkipRaces.TabIndex = 57;
			this.gcSkipRaces.Text = "Skip Races";
			this.labelControl173.Appearance.Options.UseTextOptions = true;
			this.labelControl173.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl173.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl173.Location = new System.Drawing.Point(25, 28);
			this.labelControl173.Name = "labelControl173";
			this.labelControl173.Size = new System.Drawing.Size(41, 13);
			this.labelControl173.TabIndex = 48;
			this.labelControl173.Text = "On Win:";
			this.spinSkipOnWin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spinSkipOnWin.Location = new System.Drawing.Point(70, 25);
			this.spinSkipOnWin.Name = "spinSkipOnWin";
			this.spinSkipOnWin.Properties.Appearance.BackColor = ColorTranslator.FromOle(12648447);
			this.spinSkipOnWin.Properties.Appearance.Options.UseBackColor = true;
			this.spinSkipOnWin.Properties.AppearanceDisabled.BackColor = ColorTranslator.FromOle(14737632);
			this.spinSkipOnWin.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.spinSkipOnWin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinSkipOnWin.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.spinSkipOnWin.Size = new System.Drawing.Size(40, 20);
			this.spinSkipOnWin.TabIndex = 46;
			this.spinSkipOnLoss.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spinSkipOnLoss.Location = new System.Drawing.Point(70, 44);
			this.spinSkipOnLoss.Name = "spinSkipOnLoss";
			this.spinSkipOnLoss.Properties.Appearance.BackColor = ColorTranslator.FromOle(12648447);
			this.spinSkipOnLoss.Properties.Appearance.Options.UseBackColor = true;
			this.spinSkipOnLoss.Properties.AppearanceDisabled.BackColor = ColorTranslator.FromOle(14737632);
			this.spinSkipOnLoss.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.spinSkipOnLoss.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinSkipOnLoss.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.spinSkipOnLoss.Size = new System.Drawing.Size(40, 20);
			this.spinSkipOnLoss.TabIndex = 47;
			this.labelControl174.Appearance.Options.UseTextOptions = true;
			this.labelControl174.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl174.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl174.Location = new System.Drawing.Point(20, 47);
			this.labelControl174.Name = "labelControl174";
			this.labelControl174.Size = new System.Drawing.Size(46, 13);
			this.labelControl174.TabIndex = 49;
			this.labelControl174.Text = "On Loss:";
			this.gcHorseNumbers.Controls.Add(this.btnRefreshNumbering);
			this.gcHorseNumbers.Controls.Add(this.chkDisplayHorseNumber);
			this.gcHorseNumbers.Controls.Add(this.chkSortHorseNumbers);
			this.gcHorseNumbers.Location = new System.Drawing.Point(6, 6);
			this.gcHorseNumbers.Name = "gcHorseNumbers";
			this.gcHorseNumbers.Size = new System.Drawing.Size(163, 69);
			this.gcHorseNumbers.TabIndex = 49;
			this.gcHorseNumbers.Text = "Horse Numbering";
			this.btnRefreshNumbering.Anchor = ((AnchorStyles)(AnchorStyles.Top|AnchorStyles.Right));
			this.btnRefreshNumbering.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
			this.btnRefreshNumbering.Appearance.Options.UseFont = true;
			this.btnRefreshNumbering.Location = new System.Drawing.Point(99, 3);
			this.btnRefreshNumbering.Name = "btnRefreshNumbering";
			this.btnRefreshNumbering.Size = new System.Drawing.Size(57, 16);
			this.btnRefreshNumbering.TabIndex = 49;
			this.btnRefreshNumbering.Text = "Refresh";
			this.btnRefreshNumbering.Click += new System.EventHandler(this.btnRefreshNumbering_Click);
			this.chkDisplayHorseNumber.Location = new System.Drawing.Point(4, 25);
			this.chkDisplayHorseNumber.Name = "chkDisplayHorseNumber";
			this.chkDisplayHorseNumber.Properties.Caption = "Display horse numbers";
			this.chkDisplayHorseNumber.Size = new System.Drawing.Size(152, 19);
			this.chkDisplayHorseNumber.TabIndex = 48;
			this.chkSortHorseNumbers.Location = new System.Drawing.Point(4, 44);
			this.chkSortHorseNumbers.Name = "chkSortHorseNumbers";
			this.chkSortHorseNumbers.Properties.Caption = "Sort by horse numbers";
			this.chkSortHorseNumbers.Size = new System.Drawing.Size(152, 19);
			this.chkSortHorseNumbers.TabIndex = 48;
			this.gcBackMatching.Controls.Add(this.chkBelowMinNoMaxMatch);
			this.gcBackMatching.Controls.Add(this.chkMaximiseMatching);
			this.gcBackMatching.Location = new System.Drawing.Point(175, 6);
			this.gcBackMatching.Name = "gcBackMatching";
			this.gcBackMatching.Size = new System.Drawing.Size(128, 69);
			this.gcBackMatching.TabIndex = 48;
			this.gcBackMatching.Text = "Matching (Back Bets)";
			this.chkBelowMinNoMaxMatch.Location = new System.Drawing.Point(18, 45);
			this.chkBelowMinNoMaxMatch.Name = "chkBelowMinNoMaxMatch";
			this.chkBelowMinNoMaxMatch.Properties.Caption = "Below min disable";
			this.chkBelowMinNoMaxMatch.Size = new System.Drawing.Size(107, 19);
			this.chkBelowMinNoMaxMatch.TabIndex = 50;
			this.chkMaximiseMatching.Location = new System.Drawing.Point(5, 25);
			this.chkMaximiseMatching.Name = "chkMaximiseMatching";
			this.chkMaximiseMatching.Properties.Caption = "Maximise chances";
			this.chkMaximiseMatching.Size = new System.Drawing.Size(118, 19);
			this.chkMaximiseMatching.TabIndex = 49;
			this.chkMaximiseMatching.CheckedChanged += new System.EventHandler(this.chkMaximiseMatching_CheckedChanged);
            // 
            // tpAdvanced
            // 
			this.tpAdvanced.Controls.Add(this.groupControl9);
			this.tpAdvanced.Controls.Add(this.groupControl4);
			this.tpAdvanced.Controls.Add(this.groupControl15);
			this.tpAdvanced.Controls.Add(this.grpNoResultSettlement);
			this.tpAdvanced.Controls.Add(this.groupControl14);
			this.tpAdvanced.Controls.Add(this.groupControl13);
			this.tpAdvanced.Controls.Add(this.groupControl11);
			this.tpAdvanced.Controls.Add(this.grpLinkedBets);
			this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Size = new System.Drawing.Size(469, 219);
            this.tpAdvanced.Text = "Advanced";
			this.groupControl9.Controls.Add(this.tedCustomRaceTimeTo);
			this.groupControl9.Controls.Add(this.labelControl237);
			this.groupControl9.Controls.Add(this.labelControl236);
			this.groupControl9.Controls.Add(this.tedCustomRaceTimeFrom);
			this.groupControl9.Controls.Add(this.chkCustomRaceTime);
			this.groupControl9.Controls.Add(this.chkEvening);
			this.groupControl9.Controls.Add(this.chkDay);
			this.groupControl9.Location = new System.Drawing.Point(175, 149);
			this.groupControl9.Name = "groupControl9";
			this.groupControl9.Size = new System.Drawing.Size(180, 62);
			this.groupControl9.TabIndex = 64;
			this.groupControl9.Text = "(Horses) Race Times";
			this.tedCustomRaceTimeTo.EditValue = new System.DateTime(2011, 11, 13, 22, 0, 0, 0);
			this.tedCustomRaceTimeTo.Enabled = false;
			this.tedCustomRaceTimeTo.Location = new System.Drawing.Point(111, 40);
			this.tedCustomRaceTimeTo.Name = "tedCustomRaceTimeTo";
			this.tedCustomRaceTimeTo.Properties.Appearance.BackColor = ColorTranslator.FromOle(12648447);
			this.tedCustomRaceTimeTo.Properties.Appearance.Options.UseBackColor = true;
			this.tedCustomRaceTimeTo.Properties.AppearanceDisabled.BackColor = ColorTranslator.FromOle(14737632);
			this.tedCustomRaceTimeTo.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.tedCustomRaceTimeTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.tedCustomRaceTimeTo.Properties.DisplayFormat.FormatString = "HH:mm";
			this.tedCustomRaceTimeTo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.tedCustomRaceTimeTo.Properties.EditFormat.FormatString = "HH:mm";
			this.tedCustomRaceTimeTo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.tedCustomRaceTimeTo.Properties.Mask.EditMask = "HH:mm";
			this.tedCustomRaceTimeTo.Size = new System.Drawing.Size(54, 20);
			this.tedCustomRaceTimeTo.TabIndex = 55;
			this.tedCustomRaceTimeTo.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.tedCustomRaceTimeTo_EditValueChanging);
			this.labelControl237.Appearance.Options.UseTextOptions = true;
			this.labelControl237.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl237.Location = new System.Drawing.Point(93, 43);
			this.labelControl237.Name = "labelControl237";
			this.labelControl237.Size = new System.Drawing.Size(16, 13);
			this.labelControl237.TabIndex = 54;
			this.labelControl237.Text = "To:";
			this.labelControl236.Appearance.Options.UseTextOptions = true;
			this.labelControl236.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl236.Location = new System.Drawing.Point(4, 43);
			this.labelControl236.Name = "labelControl236";
			this.labelControl236.Size = new System.Drawing.Size(28, 13);
			this.labelControl236.TabIndex = 53;
			this.labelControl236.Text = "From:";
			this.tedCustomRaceTimeFrom.EditValue = new System.DateTime(2011, 11, 13, 10, 0, 0, 0);
			this.tedCustomRaceTimeFrom.Enabled = false;
			this.tedCustomRaceTimeFrom.Location = new System.Drawing.Point(35, 40);
			this.tedCustomRaceTimeFrom.Name = "tedCustomRaceTimeFrom";
			this.tedCustomRaceTimeFrom.Properties.Appearance.BackColor = ColorTranslator.FromOle(12648447);
			this.tedCustomRaceTimeFrom.Properties.Appearance.Options.UseBackColor = true;
			this.tedCustomRaceTimeFrom.Properties.AppearanceDisabled.BackColor = ColorTranslator.FromOle(14737632);
			this.tedCustomRaceTimeFrom.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.tedCustomRaceTimeFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.tedCustomRaceTimeFrom.Properties.DisplayFormat.FormatString = "HH:mm";
			this.tedCustomRaceTimeFrom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.tedCustomRaceTimeFrom.Properties.EditFormat.FormatString = "HH:mm";
			this.tedCustomRaceTimeFrom.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.tedCustomRaceTimeFrom.Properties.Mask.EditMask = "HH:mm";
			this.tedCustomRaceTimeFrom.Size = new System.Drawing.Size(54, 20);
			this.tedCustomRaceTimeFrom.TabIndex = 52;
			this.tedCustomRaceTimeFrom.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.tedCustomRaceTimeFrom_EditValueChanging);
			this.chkCustomRaceTime.Location = new System.Drawing.Point(117, 22);
			this.chkCustomRaceTime.Name = "chkCustomRaceTime";
			this.chkCustomRaceTime.Properties.Caption = "Custom";
			this.chkCustomRaceTime.Size = new System.Drawing.Size(60, 19);
			this.chkCustomRaceTime.TabIndex = 51;
			this.chkCustomRaceTime.CheckedChanged += new System.EventHandler(this.chkCustomRaceTime_CheckedChanged);
			this.chkEvening.EditValue = true;
			this.chkEvening.Location = new System.Drawing.Point(50, 22);
			this.chkEvening.Name = "chkEvening";
			this.chkEvening.Properties.Appearance.ForeColor = Color.Blue;
			this.chkEvening.Properties.Appearance.Options.UseForeColor = true;
			this.chkEvening.Properties.Caption = "Evening";
			this.chkEvening.Size = new System.Drawing.Size(71, 19);
			this.chkEvening.TabIndex = 50;
			this.chkEvening.CheckedChanged += new System.EventHandler(this.chkEvening_CheckedChanged);
			this.chkDay.EditValue = true;
			this.chkDay.Location = new System.Drawing.Point(4, 22);
			this.chkDay.Name = "chkDay";
			this.chkDay.Properties.Appearance.ForeColor = Color.Blue;
			this.chkDay.Properties.Appearance.Options.UseForeColor = true;
			this.chkDay.Properties.Caption = "Day";
			this.chkDay.Size = new System.Drawing.Size(60, 19);
			this.chkDay.TabIndex = 49;
			this.chkDay.CheckedChanged += new System.EventHandler(this.chkDay_CheckedChanged);
			this.groupControl4.Controls.Add(this.chkBetfairMinAt1000);
			this.groupControl4.Controls.Add(this.txtMaxStake);
			this.groupControl4.Controls.Add(this.labelControl230);
			this.groupControl4.Controls.Add(this.txtMinStake);
			this.groupControl4.Controls.Add(this.labelControl227);
			this.groupControl4.Location = new System.Drawing.Point(175, 6);
			this.groupControl4.Name = "groupControl4";
			this.groupControl4.Size = new System.Drawing.Size(180, 74);
			this.groupControl4.TabIndex = 63;
			this.groupControl4.Text = "Min/Max Stakes";
			this.chkBetfairMinAt1000.Location = new System.Drawing.Point(3, 51);
			this.chkBetfairMinAt1000.Name = "chkBetfairMinAt1000";
			this.chkBetfairMinAt1000.Properties.Caption = "Use Betfair min at 1000 odds";
			this.chkBetfairMinAt1000.Size = new System.Drawing.Size(172, 19);
			this.chkBetfairMinAt1000.TabIndex = 51;
			this.txtMaxStake.EditValue = "0.00";
			this.txtMaxStake.Location = new System.Drawing.Point(109, 25);
			this.txtMaxStake.Name = "txtMaxStake";
			this.txtMaxStake.Properties.Appearance.BackColor = ColorTranslator.FromOle(12648447);
			this.txtMaxStake.Properties.Appearance.Options.UseBackColor = true;
			this.txtMaxStake.Properties.Appearance.Options.UseTextOptions = true;
			this.txtMaxStake.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.txtMaxStake.Properties.AppearanceDisabled.BackColor = ColorTranslator.FromOle(14737632);
			this.txtMaxStake.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtMaxStake.Size = new System.Drawing.Size(55, 20);
			this.txtMaxStake.TabIndex = 50;
			this.txtMaxStake.Validating += new System.ComponentModel.CancelEventHandler(this.txtMaxStake_Validating);
			this.labelControl230.Location = new System.Drawing.Point(86, 28);
			this.labelControl230.Name = "labelControl230";
			this.labelControl230.Size = new System.Drawing.Size(20, 13);
			this.labelControl230.TabIndex = 49;
			this.labelControl230.Text = "Max";
			this.txtMinStake.EditValue = "0.00";
			this.txtMinStake.Location = new System.Drawing.Point(23, 25);
			this.txtMinStake.Name = "txtMinStake";
			this.txtMinStake.Properties.Appearance.BackColor = ColorTranslator.FromOle(12648447);
			this.txtMinStake.Properties.Appearance.Options.UseBackColor = true;
			this.txtMinStake.Properties.Appearance.Options.UseTextOptions = true;
			this.txtMinStake.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.txtMinStake.Properties.AppearanceDisabled.BackColor = ColorTranslator.FromOle(14737632);
			this.txtMinStake.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtMinStake.Size = new System.Drawing.Size(55, 20);
			this.txtMinStake.TabIndex = 48;
			this.txtMinStake.Validating += new System.ComponentModel.CancelEventHandler(this.txtMinStake_Validating);
			this.labelControl227.Appearance.Options.UseTextOptions = true;
			this.labelControl227.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.labelControl227.Location = new System.Drawing.Point(4, 28);
			this.labelControl227.Name = "labelControl227";
			this.labelControl227.Size = new System.Drawing.Size(16, 13);
			this.labelControl227.TabIndex = 47;
			this.labelControl227.Text = "Min";
			this.groupControl15.Controls.Add(this.btnConfigureGoing);
			this.groupControl15.Controls.Add(this.labHorseRaceGoing);
			this.groupControl15.Controls.Add(this.labelControl226);
			this.groupControl15.Location = new System.Drawing.Point(175, 86);
			this.groupControl15.Name = "groupControl15";
			this.groupControl15.Size = new System.Drawing.Size(180, 57);
			this.groupControl15.TabIndex = 67;
			this.groupControl15.Text = "(Horses) Race Going";
			this.btnConfigureGoing.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
			this.btnConfigureGoing.Appearance.Options.UseFont = true;
			this.btnConfigureGoing.Location = new System.Drawing.Point(100, 29);
			this.btnConfigureGoing.Name = "btnConfigureGoing";
			this.btnConfigureGoing.Size = new System.Drawing.Size(62, 20);
			this.btnConfigureGoing.TabIndex = 7;
			this.btnConfigureGoing.Text = "Configure...";
			this.btnConfigureGoing.Click += new System.EventHandler(this.btnConfigureGoing_Click);
			this.labHorseRaceGoing.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labHorseRaceGoing.Location = new System.Drawing.Point(43, 32);
			this.labHorseRaceGoing.Name = "labHorseRaceGoing";
			this.labHorseRaceGoing.Size = new System.Drawing.Size(55, 13);
			this.labHorseRaceGoing.TabIndex = 6;
			this.labHorseRaceGoing.Text = "All";
			this.labelControl226.Appearance.ForeColor = Color.Blue;
			this.labelControl226.Appearance.Options.UseForeColor = true;
			this.labelControl226.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl226.Location = new System.Drawing.Point(7, 32);
			this.labelControl226.Name = "labelControl226";
			this.labelControl226.Size = new System.Drawing.Size(37, 13);
			this.labelControl226.TabIndex = 5;
			this.labelControl226.Text = "Going:";
			this.grpNoResultSettlement.Controls.Add(this.cbNoResultSettlement);
			this.grpNoResultSettlement.Controls.Add(this.labelControl219);
			this.grpNoResultSettlement.Location = new System.Drawing.Point(281, 86);
			this.grpNoResultSettlement.Name = "grpNoResultSettlement";
			this.grpNoResultSettlement.Size = new System.Drawing.Size(167, 62);
			this.grpNoResultSettlement.TabIndex = 66;
			this.grpNoResultSettlement.Text = "No Result Settlement";
			this.grpNoResultSettlement.Visible = false;
			this.cbNoResultSettlement.EditValue = "NO RESULT";
			this.cbNoResultSettlement.Location = new System.Drawing.Point(53, 24);
			this.cbNoResultSettlement.Name = "cbNoResultSettlement";
			this.cbNoResultSettlement.Properties.Appearance.BackColor = ColorTranslator.FromOle(12648447);
			this.cbNoResultSettlement.Properties.Appearance.Options.UseBackColor = true;
			this.cbNoResultSettlement.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbNoResultSettlement.Properties.Items.AddRange(new object[] {
            "NO RESULT",
            "WIN",
            "LOSS"});
			this.cbNoResultSettlement.Size = new System.Drawing.Size(79, 20);
			this.cbNoResultSettlement.TabIndex = 54;
			this.labelControl219.Location = new System.Drawing.Point(7, 27);
			this.labelControl219.Name = "labelControl219";
			this.labelControl219.Size = new System.Drawing.Size(42, 13);
			this.labelControl219.TabIndex = 53;
			this.labelControl219.Text = "Settle as";
			this.groupControl14.Controls.Add(this.chkUseBestForExact);
			this.groupControl14.Location = new System.Drawing.Point(6, 149);
			this.groupControl14.Name = "groupControl14";
			this.groupControl14.Size = new System.Drawing.Size(163, 62);
			this.groupControl14.TabIndex = 64;
			this.groupControl14.Text = "Calculation Odds";
			this.chkUseBestForExact.Location = new System.Drawing.Point(4, 22);
			this.chkUseBestForExact.Name = "chkUseBestForExact";
			this.chkUseBestForExact.Properties.Caption = "Best odds for BSP/Exact";
			this.chkUseBestForExact.Size = new System.Drawing.Size(152, 19);
			this.chkUseBestForExact.TabIndex = 48;
			this.groupControl13.Controls.Add(this.chkExcludePlace);
			this.groupControl13.Controls.Add(this.chkExcludeWin);
			this.groupControl13.Controls.Add(this.chkAutoSelectMustRun);
			this.groupControl13.Location = new System.Drawing.Point(6, 86);
			this.groupControl13.Name = "groupControl13";
			this.groupControl13.Size = new System.Drawing.Size(163, 57);
			this.groupControl13.TabIndex = 63;
			this.groupControl13.Text = "Selection File";
			this.chkExcludePlace.Location = new System.Drawing.Point(70, 37);
			this.chkExcludePlace.Name = "chkExcludePlace";
			this.chkExcludePlace.Properties.Caption = "Excl Place";
			this.chkExcludePlace.Size = new System.Drawing.Size(71, 19);
			this.chkExcludePlace.TabIndex = 50;
			this.chkExcludeWin.Location = new System.Drawing.Point(4, 37);
			this.chkExcludeWin.Name = "chkExcludeWin";
			this.chkExcludeWin.Properties.Caption = "Excl Win";
			this.chkExcludeWin.Size = new System.Drawing.Size(65, 19);
			this.chkExcludeWin.TabIndex = 49;
			this.chkAutoSelectMustRun.Location = new System.Drawing.Point(4, 21);
			this.chkAutoSelectMustRun.Name = "chkAutoSelectMustRun";
		}
	}
}

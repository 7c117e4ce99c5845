/*
 * Sets layout, defaults and handlers for horse filter, ranking and favourite controls.
 */
#pragma warning disable 1591

namespace SyveVo {
    partial class BettingSystem {

        /// <summary>
        /// Grouped checkboxes share one handler and carry power-of-two Tag strings.
        /// </summary>
        private void InitializeComponentPart7()
        {
            this.chkHcap.Properties.Caption = "Hcap";
            this.chkHcap.Size = new System.Drawing.Size(50, 19);
            this.chkHcap.TabIndex = 7;
            this.chkHcap.CheckedChanged += new System.EventHandler(this.chkHcap_CheckedChanged);
            // 
            // btnHorseRaceTypeConfig
            // 
            this.btnHorseRaceTypeConfig.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.btnHorseRaceTypeConfig.Appearance.Options.UseFont = true;
            this.btnHorseRaceTypeConfig.Location = new System.Drawing.Point(6, 39);
            this.btnHorseRaceTypeConfig.Name = "btnHorseRaceTypeConfig";
            this.btnHorseRaceTypeConfig.Size = new System.Drawing.Size(62, 20);
            this.btnHorseRaceTypeConfig.TabIndex = 6;
            this.btnHorseRaceTypeConfig.Text = "Configure...";
            this.btnHorseRaceTypeConfig.Click += new System.EventHandler(this.btnHorseRaceTypeConfig_Click);
            // 
            // labHorseRaceType
            // 
            this.labHorseRaceType.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labHorseRaceType.Location = new System.Drawing.Point(38, 24);
            this.labHorseRaceType.Name = "labHorseRaceType";
            this.labHorseRaceType.Size = new System.Drawing.Size(55, 13);
            this.labHorseRaceType.TabIndex = 5;
            this.labHorseRaceType.Text = "N/A";
            // 
            // labHorseRaceTypePrompt
            // 
            this.labHorseRaceTypePrompt.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labHorseRaceTypePrompt.Location = new System.Drawing.Point(7, 24);
            this.labHorseRaceTypePrompt.Name = "labHorseRaceTypePrompt";
            this.labHorseRaceTypePrompt.Size = new System.Drawing.Size(32, 13);
            this.labHorseRaceTypePrompt.TabIndex = 4;
            this.labHorseRaceTypePrompt.Text = "Type:";
            // 
            // gcHorseMarketType
            // 
            this.gcHorseMarketType.Controls.Add(this.chkHorsePlace);
            this.gcHorseMarketType.Controls.Add(this.chkHorseWin);
            this.gcHorseMarketType.Location = new System.Drawing.Point(334, 3);
            this.gcHorseMarketType.Name = "gcHorseMarketType";
            this.gcHorseMarketType.Size = new System.Drawing.Size(110, 59);
            this.gcHorseMarketType.TabIndex = 7;
            this.gcHorseMarketType.Text = "Market Types";
            // 
            // chkHorsePlace
            // 
            this.chkHorsePlace.Location = new System.Drawing.Point(47, 23);
            this.chkHorsePlace.Name = "chkHorsePlace";
            this.chkHorsePlace.Properties.Caption = "Place";
            this.chkHorsePlace.Size = new System.Drawing.Size(55, 19);
            this.chkHorsePlace.TabIndex = 4;
            this.chkHorsePlace.Tag = "2";
            this.chkHorsePlace.CheckStateChanged += new System.EventHandler(this.HorseMarketTypeChanged);
            // 
            // chkHorseWin
            // 
            this.chkHorseWin.EditValue = true;
            this.chkHorseWin.Location = new System.Drawing.Point(3, 23);
            this.chkHorseWin.Name = "chkHorseWin";
            this.chkHorseWin.Properties.Caption = "Win";
            this.chkHorseWin.Size = new System.Drawing.Size(45, 19);
            this.chkHorseWin.TabIndex = 2;
            this.chkHorseWin.Tag = "1";
            this.chkHorseWin.CheckStateChanged += new System.EventHandler(this.HorseMarketTypeChanged);
            // 
            // gcHorseCourseType
            // 
            this.gcHorseCourseType.Controls.Add(this.chkHorseAW);
            this.gcHorseCourseType.Controls.Add(this.chkHorseNH);
            this.gcHorseCourseType.Controls.Add(this.chkHorseFlat);
            this.gcHorseCourseType.Location = new System.Drawing.Point(180, 3);
            this.gcHorseCourseType.Name = "gcHorseCourseType";
            this.gcHorseCourseType.Size = new System.Drawing.Size(148, 59);
            this.gcHorseCourseType.TabIndex = 6;
            this.gcHorseCourseType.Text = "Course Types";
            // 
            // chkHorseAW
            // 
            this.chkHorseAW.EditValue = true;
            this.chkHorseAW.Location = new System.Drawing.Point(102, 23);
            this.chkHorseAW.Name = "chkHorseAW";
            this.chkHorseAW.Properties.Caption = "AW";
            this.chkHorseAW.Size = new System.Drawing.Size(41, 19);
            this.chkHorseAW.TabIndex = 9;
            this.chkHorseAW.Tag = "4";
            this.chkHorseAW.CheckStateChanged += new System.EventHandler(this.CourseTypeCheck);
            // 
            // chkHorseNH
            // 
            this.chkHorseNH.EditValue = true;
            this.chkHorseNH.Location = new System.Drawing.Point(54, 23);
            this.chkHorseNH.Name = "chkHorseNH";
            this.chkHorseNH.Properties.Caption = "NH";
            this.chkHorseNH.Size = new System.Drawing.Size(46, 19);
            this.chkHorseNH.TabIndex = 8;
            this.chkHorseNH.Tag = "2";
            this.chkHorseNH.CheckStateChanged += new System.EventHandler(this.CourseTypeCheck);
            // 
            // chkHorseFlat
            // 
            this.chkHorseFlat.EditValue = true;
            this.chkHorseFlat.Location = new System.Drawing.Point(3, 23);
            this.chkHorseFlat.Name = "chkHorseFlat";
            this.chkHorseFlat.Properties.Caption = "Flat";
            this.chkHorseFlat.Size = new System.Drawing.Size(45, 19);
            this.chkHorseFlat.TabIndex = 7;
            this.chkHorseFlat.Tag = "1";
            this.chkHorseFlat.CheckStateChanged += new System.EventHandler(this.CourseTypeCheck);
            // 
            // gcHorseCountry
            // 
            this.gcHorseCountry.Controls.Add(this.chkHorseUAE);
            this.gcHorseCountry.Controls.Add(this.chkHorseNZ);
            this.gcHorseCountry.Controls.Add(this.chkHorseRSA);
            this.gcHorseCountry.Controls.Add(this.chkHorseAUS);
            this.gcHorseCountry.Controls.Add(this.chkHorseUSA);
            this.gcHorseCountry.Controls.Add(this.chkHorseIRE);
            this.gcHorseCountry.Controls.Add(this.chkHorseUK);
            this.gcHorseCountry.Location = new System.Drawing.Point(3, 3);
            this.gcHorseCountry.Name = "gcHorseCountry";
            this.gcHorseCountry.Size = new System.Drawing.Size(171, 59);
            this.gcHorseCountry.TabIndex = 5;
            this.gcHorseCountry.Text = "Countries";
            // 
            // chkHorseUAE
            // 
            this.chkHorseUAE.Location = new System.Drawing.Point(125, 23);
            this.chkHorseUAE.Name = "chkHorseUAE";
            this.chkHorseUAE.Properties.Caption = "UAE";
            this.chkHorseUAE.Size = new System.Drawing.Size(41, 19);
            this.chkHorseUAE.TabIndex = 14;
            this.chkHorseUAE.Tag = "64";
            this.chkHorseUAE.CheckStateChanged += new System.EventHandler(this.CountryCheck);
            // 
            // chkHorseNZ
            // 
            this.chkHorseNZ.Location = new System.Drawing.Point(83, 39);
            this.chkHorseNZ.Name = "chkHorseNZ";
            this.chkHorseNZ.Properties.Caption = "NZL";
            this.chkHorseNZ.Size = new System.Drawing.Size(41, 19);
            this.chkHorseNZ.TabIndex = 13;
            this.chkHorseNZ.Tag = "32";
            this.chkHorseNZ.CheckStateChanged += new System.EventHandler(this.CountryCheck);
            // 
            // chkHorseRSA
            // 
            this.chkHorseRSA.Location = new System.Drawing.Point(41, 39);
            this.chkHorseRSA.Name = "chkHorseRSA";
            this.chkHorseRSA.Properties.Caption = "RSA";
            this.chkHorseRSA.Size = new System.Drawing.Size(41, 19);
            this.chkHorseRSA.TabIndex = 12;
            this.chkHorseRSA.Tag = "8";
            this.chkHorseRSA.CheckStateChanged += new System.EventHandler(this.CountryCheck);
            // 
            // chkHorseAUS
            // 
            this.chkHorseAUS.Location = new System.Drawing.Point(83, 23);
            this.chkHorseAUS.Name = "chkHorseAUS";
            this.chkHorseAUS.Properties.Caption = "AUS";
            this.chkHorseAUS.Size = new System.Drawing.Size(41, 19);
            this.chkHorseAUS.TabIndex = 11;
            this.chkHorseAUS.Tag = "16";
            this.chkHorseAUS.CheckStateChanged += new System.EventHandler(this.CountryCheck);
            // 
            // chkHorseUSA
            // 
            this.chkHorseUSA.Location = new System.Drawing.Point(41, 23);
            this.chkHorseUSA.Name = "chkHorseUSA";
            this.chkHorseUSA.Properties.Caption = "USA";
            this.chkHorseUSA.Size = new System.Drawing.Size(45, 19);
            this.chkHorseUSA.TabIndex = 10;
            this.chkHorseUSA.Tag = "4";
            this.chkHorseUSA.CheckStateChanged += new System.EventHandler(this.CountryCheck);
            // 
            // chkHorseIRE
            // 
            this.chkHorseIRE.Location = new System.Drawing.Point(1, 39);
            this.chkHorseIRE.Name = "chkHorseIRE";
            this.chkHorseIRE.Properties.Caption = "IRE";
            this.chkHorseIRE.Size = new System.Drawing.Size(45, 19);
            this.chkHorseIRE.TabIndex = 9;
            this.chkHorseIRE.Tag = "2";
            this.chkHorseIRE.CheckStateChanged += new System.EventHandler(this.CountryCheck);
            // 
            // chkHorseUK
            // 
            this.chkHorseUK.Location = new System.Drawing.Point(1, 23);
            this.chkHorseUK.Name = "chkHorseUK";
            this.chkHorseUK.Properties.Caption = "UK";
            this.chkHorseUK.Size = new System.Drawing.Size(45, 19);
            this.chkHorseUK.TabIndex = 8;
            this.chkHorseUK.Tag = "1";
            this.chkHorseUK.CheckStateChanged += new System.EventHandler(this.CountryCheck);
            // 
            // tpHorseRanking
            // 
            this.tpHorseRanking.Controls.Add(this.gcHorseLiveOdds);
            this.tpHorseRanking.Controls.Add(this.gcHorseRankingOptions);
            this.tpHorseRanking.Controls.Add(this.gcHorseAutoSubType);
            this.tpHorseRanking.Controls.Add(this.gcHorseSelectionType);
            this.tpHorseRanking.Controls.Add(this.labelControl16);
            this.tpHorseRanking.Name = "tpHorseRanking";
            this.tpHorseRanking.Size = new System.Drawing.Size(614, 222);
            this.tpHorseRanking.Text = "Ranking";
            // 
            // gcHorseLiveOdds
            // 
            this.gcHorseLiveOdds.Controls.Add(this.rgHorseLiveOdds);
            this.gcHorseLiveOdds.Enabled = false;
            this.gcHorseLiveOdds.Location = new System.Drawing.Point(233, 91);
            this.gcHorseLiveOdds.Name = "gcHorseLiveOdds";
            this.gcHorseLiveOdds.Size = new System.Drawing.Size(212, 76);
            this.gcHorseLiveOdds.TabIndex = 20;
            this.gcHorseLiveOdds.Text = "Live Odds";
            // 
            // rgHorseLiveOdds
            // 
            this.rgHorseLiveOdds.EditValue = 0;
            this.rgHorseLiveOdds.Location = new System.Drawing.Point(3, 20);
            this.rgHorseLiveOdds.Name = "rgHorseLiveOdds";
            this.rgHorseLiveOdds.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgHorseLiveOdds.Properties.Appearance.Options.UseBackColor = true;
            this.rgHorseLiveOdds.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgHorseLiveOdds.Properties.Columns = 2;
            this.rgHorseLiveOdds.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "On Course (SL)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "First Show (SL)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Bookie (SL)")});
            this.rgHorseLiveOdds.Size = new System.Drawing.Size(204, 48);
            this.rgHorseLiveOdds.TabIndex = 2;
            // 
            // gcHorseRankingOptions
            // 
            this.gcHorseRankingOptions.Controls.Add(this.chkHorseRankWithBSP);
            this.gcHorseRankingOptions.Controls.Add(this.chkHorseRankPlaceForWin);
            this.gcHorseRankingOptions.Controls.Add(this.chkHorseRankWinForPlace);
            this.gcHorseRankingOptions.Controls.Add(this.chkHorseJointFavs);
            this.gcHorseRankingOptions.Controls.Add(this.chkHorseRankWithLiveOdds);
            this.gcHorseRankingOptions.Controls.Add(this.chkHorseClearFavs);
            this.gcHorseRankingOptions.Location = new System.Drawing.Point(3, 91);
            this.gcHorseRankingOptions.Name = "gcHorseRankingOptions";
            this.gcHorseRankingOptions.Size = new System.Drawing.Size(226, 76);
            this.gcHorseRankingOptions.TabIndex = 19;
            this.gcHorseRankingOptions.Text = "Ranking Options";
            // 
            // chkHorseRankWithBSP
            // 
            this.chkHorseRankWithBSP.Location = new System.Drawing.Point(112, 54);
            this.chkHorseRankWithBSP.Name = "chkHorseRankWithBSP";
            this.chkHorseRankWithBSP.Properties.Caption = "Use BSP odds";
            this.chkHorseRankWithBSP.Size = new System.Drawing.Size(110, 19);
            this.chkHorseRankWithBSP.TabIndex = 16;
            // 
            // chkHorseRankPlaceForWin
            // 
            this.chkHorseRankPlaceForWin.Enabled = false;
            this.chkHorseRankPlaceForWin.Location = new System.Drawing.Point(112, 38);
            this.chkHorseRankPlaceForWin.Name = "chkHorseRankPlaceForWin";
            this.chkHorseRankPlaceForWin.Properties.Caption = "Place odds for win";
            this.chkHorseRankPlaceForWin.Size = new System.Drawing.Size(110, 19);
            this.chkHorseRankPlaceForWin.TabIndex = 15;
            // 
            // chkHorseRankWinForPlace
            // 
            this.chkHorseRankWinForPlace.Enabled = false;
            this.chkHorseRankWinForPlace.Location = new System.Drawing.Point(3, 38);
            this.chkHorseRankWinForPlace.Name = "chkHorseRankWinForPlace";
            this.chkHorseRankWinForPlace.Properties.Caption = "Win odds for place";
            this.chkHorseRankWinForPlace.Size = new System.Drawing.Size(110, 19);
            this.chkHorseRankWinForPlace.TabIndex = 14;
            // 
            // chkHorseJointFavs
            // 
            this.chkHorseJointFavs.Location = new System.Drawing.Point(112, 22);
            this.chkHorseJointFavs.Name = "chkHorseJointFavs";
            this.chkHorseJointFavs.Properties.Caption = "No gaps";
            this.chkHorseJointFavs.Size = new System.Drawing.Size(101, 19);
            this.chkHorseJointFavs.TabIndex = 11;
            // 
            // chkHorseRankWithLiveOdds
            // 
            this.chkHorseRankWithLiveOdds.Location = new System.Drawing.Point(3, 54);
            this.chkHorseRankWithLiveOdds.Name = "chkHorseRankWithLiveOdds";
            this.chkHorseRankWithLiveOdds.Properties.Caption = "Use live odds";
            this.chkHorseRankWithLiveOdds.Size = new System.Drawing.Size(110, 19);
            this.chkHorseRankWithLiveOdds.TabIndex = 13;
            this.chkHorseRankWithLiveOdds.CheckedChanged += new System.EventHandler(this.chkHorseUseLiveOdds_CheckedChanged);
            // 
            // chkHorseClearFavs
            // 
            this.chkHorseClearFavs.Location = new System.Drawing.Point(3, 22);
            this.chkHorseClearFavs.Name = "chkHorseClearFavs";
            this.chkHorseClearFavs.Properties.Caption = "Clear favs only";
            this.chkHorseClearFavs.Size = new System.Drawing.Size(101, 19);
            this.chkHorseClearFavs.TabIndex = 12;
            // 
            // gcHorseAutoSubType
            // 
            this.gcHorseAutoSubType.Controls.Add(this.rgHorseAutoSubType);
            this.gcHorseAutoSubType.Location = new System.Drawing.Point(3, 47);
            this.gcHorseAutoSubType.Name = "gcHorseAutoSubType";
            this.gcHorseAutoSubType.Size = new System.Drawing.Size(442, 42);
            this.gcHorseAutoSubType.TabIndex = 18;
            this.gcHorseAutoSubType.Text = "Auto Sub-Type";
            // 
            // rgHorseAutoSubType
            // 
            this.rgHorseAutoSubType.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.rgHorseAutoSubType.Location = new System.Drawing.Point(3, 20);
            this.rgHorseAutoSubType.Name = "rgHorseAutoSubType";
            this.rgHorseAutoSubType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgHorseAutoSubType.Properties.Appearance.Options.UseBackColor = true;
            this.rgHorseAutoSubType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgHorseAutoSubType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        0,
                        0,
                        0,
                        0}), "Odds"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        1,
                        0,
                        0,
                        0}), "Index"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Matched"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "FC Odds"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "Rating"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(5, "FC Index")});
            this.rgHorseAutoSubType.Size = new System.Drawing.Size(434, 22);
            this.rgHorseAutoSubType.TabIndex = 16;
            this.rgHorseAutoSubType.SelectedIndexChanged += new System.EventHandler(this.rgHorseAutoSubType_SelectedIndexChanged);
            // 
            // gcHorseSelectionType
            // 
            this.gcHorseSelectionType.Controls.Add(this.rgHorseSelectionType);
            this.gcHorseSelectionType.Location = new System.Drawing.Point(3, 3);
            this.gcHorseSelectionType.Name = "gcHorseSelectionType";
            this.gcHorseSelectionType.Size = new System.Drawing.Size(226, 42);
            this.gcHorseSelectionType.TabIndex = 17;
            this.gcHorseSelectionType.Text = "Selection Type";
            // 
            // rgHorseSelectionType
            // 
            this.rgHorseSelectionType.EditValue = 0;
            this.rgHorseSelectionType.Location = new System.Drawing.Point(3, 20);
            this.rgHorseSelectionType.Name = "rgHorseSelectionType";
            this.rgHorseSelectionType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgHorseSelectionType.Properties.Appearance.Options.UseBackColor = true;
            this.rgHorseSelectionType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgHorseSelectionType.Properties.Columns = 2;
            this.rgHorseSelectionType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Manual"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Auto")});
            this.rgHorseSelectionType.Size = new System.Drawing.Size(132, 22);
            this.rgHorseSelectionType.TabIndex = 2;
            this.rgHorseSelectionType.SelectedIndexChanged += new System.EventHandler(this.rgHorseSelectionType_SelectedIndexChanged);
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.labelControl16.Appearance.Options.UseFont = true;
            this.labelControl16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl16.Location = new System.Drawing.Point(3, 188);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(300, 11);
            this.labelControl16.TabIndex = 12;
            this.labelControl16.Text = "Note: Ranking options are used for both manual and automatic selections";
            // 
            // tpHorseFavs
            // 
            this.tpHorseFavs.Controls.Add(this.gcHorseAutoRanking);
            this.tpHorseFavs.Name = "tpHorseFavs";
            this.tpHorseFavs.Size = new System.Drawing.Size(614, 222);
            this.tpHorseFavs.Text = "Favs";
            // 
            // gcHorseAutoRanking
            // 
            this.gcHorseAutoRanking.Controls.Add(this.panFavSelection);
            this.gcHorseAutoRanking.Controls.Add(this.chkHorseAllRunners);
            this.gcHorseAutoRanking.Controls.Add(this.chkHorseAllowMultiple);
            this.gcHorseAutoRanking.Location = new System.Drawing.Point(3, 3);
            this.gcHorseAutoRanking.Name = "gcHorseAutoRanking";
            this.gcHorseAutoRanking.Size = new System.Drawing.Size(434, 195);
            this.gcHorseAutoRanking.TabIndex = 17;
            this.gcHorseAutoRanking.Text = "Automatic Ranking Selections";
            // 
            // panFavSelection
            // 
            this.panFavSelection.Controls.Add(this.txtHorse1Units);
            this.panFavSelection.Controls.Add(this.txtHorse4LUnits);
            this.panFavSelection.Controls.Add(this.chkHorseRank1);
            this.panFavSelection.Controls.Add(this.chkHorseRank4L);
            this.panFavSelection.Controls.Add(this.chkHorseRank2);
            this.panFavSelection.Controls.Add(this.labelControl121);
            this.panFavSelection.Controls.Add(this.chkHorseRank3);
            this.panFavSelection.Controls.Add(this.txtHorse3LUnits);
            this.panFavSelection.Controls.Add(this.chkHorseRank4);
            this.panFavSelection.Controls.Add(this.txtHorse2LUnits);
            this.panFavSelection.Controls.Add(this.chkHorseRank5);
            this.panFavSelection.Controls.Add(this.txtHorseLUnits);
            this.panFavSelection.Controls.Add(this.labelControl119);
            this.panFavSelection.Controls.Add(this.chkHorseRankL);
            this.panFavSelection.Controls.Add(this.chkHorseRank2L);
            this.panFavSelection.Controls.Add(this.labelControl120);
            this.panFavSelection.Controls.Add(this.chkHorseRank3L);
            this.panFavSelection.Controls.Add(this.txtHorse2Units);
            this.panFavSelection.Controls.Add(this.txtHorse10Units);
            this.panFavSelection.Controls.Add(this.txtHorse3Units);
            this.panFavSelection.Controls.Add(this.txtHorse9Units);
            this.panFavSelection.Controls.Add(this.txtHorse4Units);
            this.panFavSelection.Controls.Add(this.txtHorse8Units);
            this.panFavSelection.Controls.Add(this.txtHorse5Units);
            this.panFavSelection.Controls.Add(this.txtHorse7Units);
            this.panFavSelection.Controls.Add(this.chkHorseRank6);
            this.panFavSelection.Controls.Add(this.txtHorse6Units);
            this.panFavSelection.Controls.Add(this.chkHorseRank7);
            this.panFavSelection.Controls.Add(this.chkHorseRank8);
            this.panFavSelection.Controls.Add(this.chkHorseRank9);
            this.panFavSelection.Controls.Add(this.chkHorseRank10);
            this.panFavSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.panFavSelection.Location = new System.Drawing.Point(2, 22);
            this.panFavSelection.Name = "panFavSelection";
            this.panFavSelection.Size = new System.Drawing.Size(430, 121);
            this.panFavSelection.TabIndex = 50;
            // 
            // txtHorse1Units
            // 
            this.txtHorse1Units.EditValue = "1.00";
            this.txtHorse1Units.Enabled = false;
            this.txtHorse1Units.Location = new System.Drawing.Point(75, 18);
            this.txtHorse1Units.Name = "txtHorse1Units";
            this.txtHorse1Units.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse1Units.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse1Units.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse1Units.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse1Units.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse1Units.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse1Units.Size = new System.Drawing.Size(47, 20);
            this.txtHorse1Units.TabIndex = 33;
            this.txtHorse1Units.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseFavs_Validating);
            // 
            // txtHorse4LUnits
            // 
            this.txtHorse4LUnits.EditValue = "1.00";
            this.txtHorse4LUnits.Enabled = false;
            this.txtHorse4LUnits.Location = new System.Drawing.Point(344, 75);
            this.txtHorse4LUnits.Name = "txtHorse4LUnits";
            this.txtHorse4LUnits.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse4LUnits.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse4LUnits.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse4LUnits.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse4LUnits.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse4LUnits.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse4LUnits.Size = new System.Drawing.Size(47, 20);
            this.txtHorse4LUnits.TabIndex = 49;
            this.txtHorse4LUnits.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseFavs_Validating);
            // 
            // chkHorseRank1
            // 
            this.chkHorseRank1.Location = new System.Drawing.Point(4, 17);
            this.chkHorseRank1.Name = "chkHorseRank1";
            this.chkHorseRank1.Properties.Caption = "1st Fav:";
            this.chkHorseRank1.Size = new System.Drawing.Size(65, 19);
            this.chkHorseRank1.TabIndex = 17;
            this.chkHorseRank1.Tag = "1";
            this.chkHorseRank1.CheckedChanged += new System.EventHandler(this.chkHorseFavs_CheckedChanged);
            // 
            // chkHorseRank4L
            // 
            this.chkHorseRank4L.Location = new System.Drawing.Point(273, 74);
            this.chkHorseRank4L.Name = "chkHorseRank4L";
            this.chkHorseRank4L.Properties.Caption = "4th Last:";
            this.chkHorseRank4L.Size = new System.Drawing.Size(65, 19);
            this.chkHorseRank4L.TabIndex = 48;
            this.chkHorseRank4L.Tag = "8";
            this.chkHorseRank4L.CheckedChanged += new System.EventHandler(this.chkHorseLastFavs_CheckedChanged);
            // 
            // chkHorseRank2
            // 
            this.chkHorseRank2.Location = new System.Drawing.Point(4, 36);
            this.chkHorseRank2.Name = "chkHorseRank2";
            this.chkHorseRank2.Properties.Caption = "2nd Fav:";
            this.chkHorseRank2.Size = new System.Drawing.Size(65, 19);
            this.chkHorseRank2.TabIndex = 18;
            this.chkHorseRank2.Tag = "2";
            this.chkHorseRank2.CheckedChanged += new System.EventHandler(this.chkHorseFavs_CheckedChanged);
            // 
            // labelControl121
            // 
            this.labelControl121.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl121.Appearance.Options.UseFont = true;
            this.labelControl121.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl121.Location = new System.Drawing.Point(361, 4);
            this.labelControl121.Name = "labelControl121";
            this.labelControl121.Size = new System.Drawing.Size(30, 13);
            this.labelControl121.TabIndex = 47;
            this.labelControl121.Text = "Units";
            // 
            // chkHorseRank3
            // 
            this.chkHorseRank3.Location = new System.Drawing.Point(4, 55);
            this.chkHorseRank3.Name = "chkHorseRank3";
            this.chkHorseRank3.Properties.Caption = "3rd Fav:";
            this.chkHorseRank3.Size = new System.Drawing.Size(65, 19);
            this.chkHorseRank3.TabIndex = 19;
            this.chkHorseRank3.Tag = "4";
            this.chkHorseRank3.CheckedChanged += new System.EventHandler(this.chkHorseFavs_CheckedChanged);
            // 
            // txtHorse3LUnits
            // 
            this.txtHorse3LUnits.EditValue = "1.00";
            this.txtHorse3LUnits.Enabled = false;
            this.txtHorse3LUnits.Location = new System.Drawing.Point(344, 56);
            this.txtHorse3LUnits.Name = "txtHorse3LUnits";
            this.txtHorse3LUnits.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse3LUnits.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse3LUnits.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse3LUnits.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse3LUnits.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse3LUnits.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse3LUnits.Size = new System.Drawing.Size(47, 20);
            this.txtHorse3LUnits.TabIndex = 46;
            this.txtHorse3LUnits.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseFavs_Validating);
            // 
            // chkHorseRank4
            // 
            this.chkHorseRank4.Location = new System.Drawing.Point(4, 74);
            this.chkHorseRank4.Name = "chkHorseRank4";
            this.chkHorseRank4.Properties.Caption = "4th Fav:";
            this.chkHorseRank4.Size = new System.Drawing.Size(65, 19);
            this.chkHorseRank4.TabIndex = 20;
            this.chkHorseRank4.Tag = "8";
            this.chkHorseRank4.CheckedChanged += new System.EventHandler(this.chkHorseFavs_CheckedChanged);
            // 
            // txtHorse2LUnits
            // 
            this.txtHorse2LUnits.EditValue = "1.00";
            this.txtHorse2LUnits.Enabled = false;
            this.txtHorse2LUnits.Location = new System.Drawing.Point(344, 37);
            this.txtHorse2LUnits.Name = "txtHorse2LUnits";
            this.txtHorse2LUnits.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse2LUnits.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse2LUnits.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse2LUnits.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse2LUnits.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse2LUnits.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse2LUnits.Size = new System.Drawing.Size(47, 20);
            this.txtHorse2LUnits.TabIndex = 45;
            this.txtHorse2LUnits.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseFavs_Validating);
            // 
            // chkHorseRank5
            // 
            this.chkHorseRank5.Location = new System.Drawing.Point(4, 93);
            this.chkHorseRank5.Name = "chkHorseRank5";
            this.chkHorseRank5.Properties.Caption = "5th Fav:";
            this.chkHorseRank5.Size = new System.Drawing.Size(65, 19);
            this.chkHorseRank5.TabIndex = 21;
            this.chkHorseRank5.Tag = "16";
            this.chkHorseRank5.CheckedChanged += new System.EventHandler(this.chkHorseFavs_CheckedChanged);
            // 
            // txtHorseLUnits
            // 
            this.txtHorseLUnits.EditValue = "1.00";
            this.txtHorseLUnits.Enabled = false;
            this.txtHorseLUnits.Location = new System.Drawing.Point(344, 18);
            this.txtHorseLUnits.Name = "txtHorseLUnits";
            this.txtHorseLUnits.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseLUnits.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseLUnits.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseLUnits.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseLUnits.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseLUnits.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseLUnits.Size = new System.Drawing.Size(47, 20);
            this.txtHorseLUnits.TabIndex = 44;
            this.txtHorseLUnits.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseFavs_Validating);
            // 
            // labelControl119
            // 
            this.labelControl119.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl119.Appearance.Options.UseFont = true;
            this.labelControl119.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl119.Location = new System.Drawing.Point(92, 3);
            this.labelControl119.Name = "labelControl119";
            this.labelControl119.Size = new System.Drawing.Size(30, 13);
            this.labelControl119.TabIndex = 32;
            this.labelControl119.Text = "Units";
            // 
            // chkHorseRankL
            // 
            this.chkHorseRankL.Location = new System.Drawing.Point(273, 17);
            this.chkHorseRankL.Name = "chkHorseRankL";
            this.chkHorseRankL.Properties.Caption = "Last:";
            this.chkHorseRankL.Size = new System.Drawing.Size(65, 19);
            this.chkHorseRankL.TabIndex = 31;
            this.chkHorseRankL.Tag = "1";
            this.chkHorseRankL.CheckedChanged += new System.EventHandler(this.chkHorseLastFavs_CheckedChanged);
            // 
            // chkHorseRank2L
            // 
            this.chkHorseRank2L.Location = new System.Drawing.Point(273, 36);
            this.chkHorseRank2L.Name = "chkHorseRank2L";
            this.chkHorseRank2L.Properties.Caption = "2nd Last:";
            this.chkHorseRank2L.Size = new System.Drawing.Size(65, 19);
            this.chkHorseRank2L.TabIndex = 30;
            this.chkHorseRank2L.Tag = "2";
            this.chkHorseRank2L.CheckedChanged += new System.EventHandler(this.chkHorseLastFavs_CheckedChanged);
            // 
            // labelControl120
            // 
            this.labelControl120.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl120.Appearance.Options.UseFont = true;
            this.labelControl120.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl120.Location = new System.Drawing.Point(216, 3);
            this.labelControl120.Name = "labelControl120";
            this.labelControl120.Size = new System.Drawing.Size(30, 13);
            this.labelControl120.TabIndex = 43;
            this.labelControl120.Text = "Units";
            // 
            // chkHorseRank3L
            // 
            this.chkHorseRank3L.Location = new System.Drawing.Point(273, 55);
            this.chkHorseRank3L.Name = "chkHorseRank3L";
            this.chkHorseRank3L.Properties.Caption = "3rd Last:";
            this.chkHorseRank3L.Size = new System.Drawing.Size(65, 19);
            this.chkHorseRank3L.TabIndex = 29;
            this.chkHorseRank3L.Tag = "4";
            this.chkHorseRank3L.CheckedChanged += new System.EventHandler(this.chkHorseLastFavs_CheckedChanged);
            // 
            // txtHorse2Units
            // 
            this.txtHorse2Units.EditValue = "1.00";
            this.txtHorse2Units.Enabled = false;
            this.txtHorse2Units.Location = new System.Drawing.Point(75, 37);
            this.txtHorse2Units.Name = "txtHorse2Units";
            this.txtHorse2Units.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse2Units.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse2Units.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse2Units.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse2Units.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse2Units.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse2Units.Size = new System.Drawing.Size(47, 20);
            this.txtHorse2Units.TabIndex = 34;
            this.txtHorse2Units.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseFavs_Validating);
            // 
            // txtHorse10Units
            // 
            this.txtHorse10Units.EditValue = "1.00";
            this.txtHorse10Units.Enabled = false;
            this.txtHorse10Units.Location = new System.Drawing.Point(199, 94);
            this.txtHorse10Units.Name = "txtHorse10Units";
            this.txtHorse10Units.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse10Units.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse10Units.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse10Units.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse10Units.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse10Units.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse10Units.Size = new System.Drawing.Size(47, 20);
            this.txtHorse10Units.TabIndex = 42;
            this.txtHorse10Units.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseFavs_Validating);
            // 
            // txtHorse3Units
            // 
            this.txtHorse3Units.EditValue = "1.00";
            this.txtHorse3Units.Enabled = false;
            this.txtHorse3Units.Location = new System.Drawing.Point(75, 56);
            this.txtHorse3Units.Name = "txtHorse3Units";
            this.txtHorse3Units.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse3Units.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse3Units.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse3Units.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse3Units.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse3Units.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse3Units.Size = new System.Drawing.Size(47, 20);
            this.txtHorse3Units.TabIndex = 35;
            this.txtHorse3Units.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseFavs_Validating);
            // 
            // txtHorse9Units
            // 
            this.txtHorse9Units.EditValue = "1.00";
            this.txtHorse9Units.Enabled = false;
            this.txtHorse9Units.Location = new System.Drawing.Point(199, 75);
            this.txtHorse9Units.Name = "txtHorse9Units";
            this.txtHorse9Units.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse9Units.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse9Units.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse9Units.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse9Units.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse9Units.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse9Units.Size = new System.Drawing.Size(47, 20);
            this.txtHorse9Units.TabIndex = 41;
            this.txtHorse9Units.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseFavs_Validating);
            // 
            // txtHorse4Units
            // 
            this.txtHorse4Units.EditValue = "1.00";
            this.txtHorse4Units.Enabled = false;
            this.txtHorse4Units.Location = new System.Drawing.Point(75, 75);
            this.txtHorse4Units.Name = "txtHorse4Units";
            this.txtHorse4Units.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse4Units.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse4Units.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse4Units.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse4Units.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse4Units.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse4Units.Size = new System.Drawing.Size(47, 20);
            this.txtHorse4Units.TabIndex = 36;
            this.txtHorse4Units.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseFavs_Validating);
            // 
            // txtHorse8Units
            // 
            this.txtHorse8Units.EditValue = "1.00";
            this.txtHorse8Units.Enabled = false;
            this.txtHorse8Units.Location = new System.Drawing.Point(199, 56);
            this.txtHorse8Units.Name = "txtHorse8Units";
            this.txtHorse8Units.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse8Units.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse8Units.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse8Units.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse8Units.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse8Units.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse8Units.Size = new System.Drawing.Size(47, 20);
            this.txtHorse8Units.TabIndex = 40;
            this.txtHorse8Units.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseFavs_Validating);
            // 
            // txtHorse5Units
            // 
            this.txtHorse5Units.EditValue = "1.00";
            this.txtHorse5Units.Enabled = false;
            this.txtHorse5Units.Location = new System.Drawing.Point(75, 94);
            this.txtHorse5Units.Name = "txtHorse5Units";
            this.txtHorse5Units.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse5Units.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse5Units.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse5Units.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse5Units.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse5Units.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse5Units.Size = new System.Drawing.Size(47, 20);
            this.txtHorse5Units.TabIndex = 37;
            this.txtHorse5Units.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseFavs_Validating);
            // 
            // txtHorse7Units
            // 
            this.txtHorse7Units.EditValue = "1.00";
            this.txtHorse7Units.Enabled = false;
            this.txtHorse7Units.Location = new System.Drawing.Point(199, 37);
            this.txtHorse7Units.Name = "txtHorse7Units";
            this.txtHorse7Units.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse7Units.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse7Units.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse7Units.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse7Units.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse7Units.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse7Units.Size = new System.Drawing.Size(47, 20);
            this.txtHorse7Units.TabIndex = 39;
            this.txtHorse7Units.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseFavs_Validating);
            // 
            // chkHorseRank6
            // 
            this.chkHorseRank6.Location = new System.Drawing.Point(128, 17);
            this.chkHorseRank6.Name = "chkHorseRank6";
            this.chkHorseRank6.Properties.Caption = "6th Fav:";
            this.chkHorseRank6.Size = new System.Drawing.Size(65, 19);
            this.chkHorseRank6.TabIndex = 22;
            this.chkHorseRank6.Tag = "32";
            this.chkHorseRank6.CheckedChanged += new System.EventHandler(this.chkHorseFavs_CheckedChanged);
            // 
            // txtHorse6Units
            // 
            this.txtHorse6Units.EditValue = "1.00";
            this.txtHorse6Units.Enabled = false;
            this.txtHorse6Units.Location = new System.Drawing.Point(199, 18);
            this.txtHorse6Units.Name = "txtHorse6Units";
            this.txtHorse6Units.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorse6Units.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorse6Units.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorse6Units.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorse6Units.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorse6Units.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorse6Units.Size = new System.Drawing.Size(47, 20);
            this.txtHorse6Units.TabIndex = 38;
        }
    }
}

using DevExpress.XtraEditors.Repository;
namespace SyveVo
{
    partial class BettingSystem
    {
        private void InitializeComponentPart5()
        {
            this.gcMinOdds.OptionsColumn.AllowShowHide = false;
            this.gcMinOdds.OptionsColumn.AllowSize = false;
            this.gcMinOdds.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcMinOdds.OptionsColumn.FixedWidth = true;
            this.gcMinOdds.OptionsColumn.ShowInCustomizationForm = false;
            this.gcMinOdds.Width = 50;
            // 
            // gcMaxOdds
            // 
            this.gcMaxOdds.AppearanceCell.Options.UseTextOptions = true;
            this.gcMaxOdds.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMaxOdds.AppearanceHeader.Options.UseTextOptions = true;
            this.gcMaxOdds.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMaxOdds.Caption = "MaxO";
            this.gcMaxOdds.FieldName = "MaxOddsStr";
            this.gcMaxOdds.Name = "gcMaxOdds";
            this.gcMaxOdds.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcMaxOdds.OptionsColumn.AllowIncrementalSearch = false;
            this.gcMaxOdds.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcMaxOdds.OptionsColumn.AllowMove = false;
            this.gcMaxOdds.OptionsColumn.AllowShowHide = false;
            this.gcMaxOdds.OptionsColumn.AllowSize = false;
            this.gcMaxOdds.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcMaxOdds.OptionsColumn.FixedWidth = true;
            this.gcMaxOdds.OptionsColumn.ShowInCustomizationForm = false;
            this.gcMaxOdds.Width = 50;
            // 
            // gcLiveOdds
            // 
            this.gcLiveOdds.AppearanceCell.Options.UseTextOptions = true;
            this.gcLiveOdds.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcLiveOdds.AppearanceHeader.Options.UseTextOptions = true;
            this.gcLiveOdds.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcLiveOdds.Caption = "Live";
            this.gcLiveOdds.FieldName = "LiveOdds";
            this.gcLiveOdds.Name = "gcLiveOdds";
            this.gcLiveOdds.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcLiveOdds.OptionsColumn.AllowIncrementalSearch = false;
            this.gcLiveOdds.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcLiveOdds.OptionsColumn.AllowMove = false;
            this.gcLiveOdds.OptionsColumn.AllowShowHide = false;
            this.gcLiveOdds.OptionsColumn.AllowSize = false;
            this.gcLiveOdds.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcLiveOdds.OptionsColumn.FixedWidth = true;
            this.gcLiveOdds.OptionsColumn.ShowInCustomizationForm = false;
            this.gcLiveOdds.Width = 30;
            // 
            // gcUseOdds
            // 
            this.gcUseOdds.AppearanceCell.Options.UseTextOptions = true;
            this.gcUseOdds.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcUseOdds.AppearanceHeader.Options.UseTextOptions = true;
            this.gcUseOdds.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcUseOdds.Caption = "UseO";
            this.gcUseOdds.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcUseOdds.FieldName = "UseOdds";
            this.gcUseOdds.Name = "gcUseOdds";
            this.gcUseOdds.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcUseOdds.OptionsColumn.AllowIncrementalSearch = false;
            this.gcUseOdds.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcUseOdds.OptionsColumn.AllowMove = false;
            this.gcUseOdds.OptionsColumn.AllowShowHide = false;
            this.gcUseOdds.OptionsColumn.AllowSize = false;
            this.gcUseOdds.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcUseOdds.OptionsColumn.FixedWidth = true;
            this.gcUseOdds.OptionsColumn.ShowInCustomizationForm = false;
            this.gcUseOdds.Width = 40;
            // 
            // gcExactOdds
            // 
            this.gcExactOdds.AppearanceCell.Options.UseTextOptions = true;
            this.gcExactOdds.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcExactOdds.AppearanceHeader.Options.UseTextOptions = true;
            this.gcExactOdds.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcExactOdds.Caption = "Exact";
            this.gcExactOdds.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcExactOdds.FieldName = "ExactOdds";
            this.gcExactOdds.Name = "gcExactOdds";
            this.gcExactOdds.Width = 50;
            // 
            // gcReverse
            // 
            this.gcReverse.AppearanceCell.Options.UseTextOptions = true;
            this.gcReverse.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcReverse.AppearanceHeader.Options.UseTextOptions = true;
            this.gcReverse.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcReverse.Caption = "Rev";
            this.gcReverse.FieldName = "ReversePrices";
            this.gcReverse.Name = "gcReverse";
            this.gcReverse.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcReverse.OptionsColumn.AllowIncrementalSearch = false;
            this.gcReverse.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcReverse.OptionsColumn.AllowMove = false;
            this.gcReverse.OptionsColumn.AllowShowHide = false;
            this.gcReverse.OptionsColumn.AllowSize = false;
            this.gcReverse.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcReverse.OptionsColumn.FixedWidth = true;
            this.gcReverse.OptionsColumn.ShowInCustomizationForm = false;
            this.gcReverse.Width = 30;
            // 
            // gcRatingValue
            // 
            this.gcRatingValue.Caption = "Rating";
            this.gcRatingValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcRatingValue.FieldName = "Rating";
            this.gcRatingValue.Name = "gcRatingValue";
            this.gcRatingValue.Width = 50;
            // 
            // gcRatingRank
            // 
            this.gcRatingRank.AppearanceCell.Options.UseTextOptions = true;
            this.gcRatingRank.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcRatingRank.AppearanceHeader.Options.UseTextOptions = true;
            this.gcRatingRank.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcRatingRank.Caption = "RatingRank";
            this.gcRatingRank.FieldName = "RatingRank";
            this.gcRatingRank.Name = "gcRatingRank";
            this.gcRatingRank.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcRatingRank.Width = 50;
            // 
            // gcRank
            // 
            this.gcRank.Caption = "Rank";
            this.gcRank.FieldName = "Rank";
            this.gcRank.Name = "gcRank";
            this.gcRank.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcRank.Width = 40;
            // 
            // gcMinWinOdds
            // 
            this.gcMinWinOdds.AppearanceCell.Options.UseTextOptions = true;
            this.gcMinWinOdds.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMinWinOdds.AppearanceHeader.Options.UseTextOptions = true;
            this.gcMinWinOdds.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMinWinOdds.Caption = "MinW";
            this.gcMinWinOdds.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcMinWinOdds.FieldName = "MinWinOdds";
            this.gcMinWinOdds.Name = "gcMinWinOdds";
            this.gcMinWinOdds.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcMinWinOdds.Width = 50;
            // 
            // gcMaxWinOdds
            // 
            this.gcMaxWinOdds.AppearanceCell.Options.UseTextOptions = true;
            this.gcMaxWinOdds.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMaxWinOdds.AppearanceHeader.Options.UseTextOptions = true;
            this.gcMaxWinOdds.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMaxWinOdds.Caption = "MaxW";
            this.gcMaxWinOdds.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcMaxWinOdds.FieldName = "MaxWinOdds";
            this.gcMaxWinOdds.Name = "gcMaxWinOdds";
            this.gcMaxWinOdds.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcMaxWinOdds.Width = 50;
            // 
            // gcMinPlaceOdds
            // 
            this.gcMinPlaceOdds.AppearanceCell.Options.UseTextOptions = true;
            this.gcMinPlaceOdds.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMinPlaceOdds.AppearanceHeader.Options.UseTextOptions = true;
            this.gcMinPlaceOdds.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMinPlaceOdds.Caption = "MinP";
            this.gcMinPlaceOdds.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcMinPlaceOdds.FieldName = "MinPlaceOdds";
            this.gcMinPlaceOdds.Name = "gcMinPlaceOdds";
            this.gcMinPlaceOdds.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcMinPlaceOdds.Width = 50;
            // 
            // gcMaxPlaceOdds
            // 
            this.gcMaxPlaceOdds.AppearanceCell.Options.UseTextOptions = true;
            this.gcMaxPlaceOdds.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMaxPlaceOdds.AppearanceHeader.Options.UseTextOptions = true;
            this.gcMaxPlaceOdds.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcMaxPlaceOdds.Caption = "MaxP";
            this.gcMaxPlaceOdds.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gcMaxPlaceOdds.FieldName = "MaxPlaceOdds";
            this.gcMaxPlaceOdds.Name = "gcMaxPlaceOdds";
            this.gcMaxPlaceOdds.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcMaxPlaceOdds.Width = 50;
            // 
            // gcCondSelection
            // 
            this.gcCondSelection.Caption = "CSel";
            this.gcCondSelection.FieldName = "ConditionalSelection";
            this.gcCondSelection.Name = "gcCondSelection";
            this.gcCondSelection.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcCondSelection.Width = 50;
            // 
            // gcSubstitute
            // 
            this.gcSubstitute.Caption = "Sub";
            this.gcSubstitute.FieldName = "Substitute";
            this.gcSubstitute.Name = "gcSubstitute";
            this.gcSubstitute.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcSubstitute.Width = 30;
            // 
            // gcUserFC
            // 
            this.gcUserFC.AppearanceCell.Options.UseTextOptions = true;
            this.gcUserFC.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcUserFC.AppearanceHeader.Options.UseTextOptions = true;
            this.gcUserFC.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcUserFC.Caption = "UserFC";
            this.gcUserFC.FieldName = "UserFCStr";
            this.gcUserFC.Name = "gcUserFC";
            this.gcUserFC.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcUserFC.OptionsColumn.AllowIncrementalSearch = false;
            this.gcUserFC.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcUserFC.OptionsColumn.AllowMove = false;
            this.gcUserFC.OptionsColumn.AllowShowHide = false;
            this.gcUserFC.OptionsColumn.AllowSize = false;
            this.gcUserFC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcUserFC.OptionsColumn.FixedWidth = true;
            this.gcUserFC.Width = 50;
            // 
            // gcFCIndex
            // 
            this.gcFCIndex.Caption = "FCIdx";
            this.gcFCIndex.FieldName = "FCIndex";
            this.gcFCIndex.Name = "gcFCIndex";
            this.gcFCIndex.Width = 50;
            // 
            // gcReferenceOdds
            // 
            this.gcReferenceOdds.Caption = "RefO";
            this.gcReferenceOdds.FieldName = "RefOdds";
            this.gcReferenceOdds.Name = "gcReferenceOdds";
            this.gcReferenceOdds.Width = 50;
            // 
            // gcBettingCriteria
            // 
            this.gcBettingCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcBettingCriteria.Controls.Add(this.btnReloadRaces);
            this.gcBettingCriteria.Controls.Add(this.btnLoad);
            this.gcBettingCriteria.Controls.Add(this.btnSave);
            this.gcBettingCriteria.Controls.Add(this.tcBettingCriteria);
            this.gcBettingCriteria.Location = new System.Drawing.Point(2, 1);
            this.gcBettingCriteria.Name = "gcBettingCriteria";
            this.gcBettingCriteria.Size = new System.Drawing.Size(623, 323);
            this.gcBettingCriteria.TabIndex = 0;
            this.gcBettingCriteria.Text = "Betting Criteria";
            this.gcBettingCriteria.Click += new System.EventHandler(this.gcBettingCriteria_Click);
            this.gcBettingCriteria.DoubleClick += new System.EventHandler(this.gcBettingCriteria_DoubleClick);
            // 
            // btnReloadRaces
            // 
            this.btnReloadRaces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReloadRaces.Enabled = false;
            this.btnReloadRaces.Location = new System.Drawing.Point(3, 295);
            this.btnReloadRaces.Name = "btnReloadRaces";
            this.btnReloadRaces.Size = new System.Drawing.Size(89, 23);
            this.btnReloadRaces.TabIndex = 4;
            this.btnReloadRaces.Text = "Reload Races";
            this.btnReloadRaces.Click += new System.EventHandler(this.btnReloadRaces_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoad.Location = new System.Drawing.Point(462, 295);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(75, 23);
            this.btnLoad.TabIndex = 5;
            this.btnLoad.Text = "Load Settings";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(543, 295);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save Settings";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tcBettingCriteria
            // 
            this.tcBettingCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcBettingCriteria.Location = new System.Drawing.Point(4, 23);
            this.tcBettingCriteria.Name = "tcBettingCriteria";
            this.tcBettingCriteria.SelectedTabPage = this.tpHorses;
            this.tcBettingCriteria.Size = new System.Drawing.Size(618, 268);
            this.tcBettingCriteria.TabIndex = 3;
            this.tcBettingCriteria.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpHorses,
            this.tpDogs,
            this.tpGeneralCriteria});
            // 
            // tpHorses
            // 
            this.tpHorses.Controls.Add(this.tcHorseCriteria);
            this.tpHorses.Name = "tpHorses";
            this.tpHorses.PageEnabled = false;
            this.tpHorses.Size = new System.Drawing.Size(616, 245);
            this.tpHorses.Text = "Horses";
            // 
            // tcHorseCriteria
            // 
            this.tcHorseCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcHorseCriteria.Location = new System.Drawing.Point(2, 1);
            this.tcHorseCriteria.Name = "tcHorseCriteria";
            this.tcHorseCriteria.SelectedTabPage = this.tpHorseCriteria;
            this.tcHorseCriteria.Size = new System.Drawing.Size(616, 245);
            this.tcHorseCriteria.TabIndex = 0;
            this.tcHorseCriteria.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpHorseEvents,
            this.tpHorseRanking,
            this.tpHorseFavs,
            this.tpHorseCriteria,
            this.tpHorseRanges,
            this.tpHorseFlags,
            this.tpHorseSnapshots,
            this.tpHorseBet,
            this.tpHorseDutch,
            this.tpHorseResults,
            this.tpHorseCustom});
            // 
            // tpHorseCriteria
            // 
            this.tpHorseCriteria.Controls.Add(this.gcHorseMoney);
            this.tpHorseCriteria.Controls.Add(this.gcHorseDistance);
            this.tpHorseCriteria.Controls.Add(this.gcHorseMarket);
            this.tpHorseCriteria.Name = "tpHorseCriteria";
            this.tpHorseCriteria.Size = new System.Drawing.Size(614, 222);
            this.tpHorseCriteria.Text = "Criteria";
            // 
            // gcHorseMoney
            // 
            this.gcHorseMoney.Controls.Add(this.txtHorseMinMatched);
            this.gcHorseMoney.Controls.Add(this.labelControl52);
            this.gcHorseMoney.Controls.Add(this.cbHorseMinMatchedUnits);
            this.gcHorseMoney.Location = new System.Drawing.Point(241, 169);
            this.gcHorseMoney.Name = "gcHorseMoney";
            this.gcHorseMoney.Size = new System.Drawing.Size(206, 46);
            this.gcHorseMoney.TabIndex = 40;
            this.gcHorseMoney.Text = "Runners - Money";
            // 
            // txtHorseMinMatched
            // 
            this.txtHorseMinMatched.EditValue = "0.00";
            this.txtHorseMinMatched.Location = new System.Drawing.Point(72, 23);
            this.txtHorseMinMatched.Name = "txtHorseMinMatched";
            this.txtHorseMinMatched.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMinMatched.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMinMatched.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMinMatched.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMinMatched.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMinMatched.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMinMatched.Size = new System.Drawing.Size(70, 20);
            this.txtHorseMinMatched.TabIndex = 36;
            // 
            // labelControl52
            // 
            this.labelControl52.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl52.Location = new System.Drawing.Point(6, 26);
            this.labelControl52.Name = "labelControl52";
            this.labelControl52.Size = new System.Drawing.Size(64, 13);
            this.labelControl52.TabIndex = 35;
            this.labelControl52.Text = "Min matched:";
            // 
            // cbHorseMinMatchedUnits
            // 
            this.cbHorseMinMatchedUnits.EditValue = "GBP";
            this.cbHorseMinMatchedUnits.Location = new System.Drawing.Point(141, 23);
            this.cbHorseMinMatchedUnits.Name = "cbHorseMinMatchedUnits";
            this.cbHorseMinMatchedUnits.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbHorseMinMatchedUnits.Properties.Appearance.Options.UseBackColor = true;
            this.cbHorseMinMatchedUnits.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbHorseMinMatchedUnits.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbHorseMinMatchedUnits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHorseMinMatchedUnits.Properties.Items.AddRange(new object[] {
            "GBP",
            "%"});
            this.cbHorseMinMatchedUnits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbHorseMinMatchedUnits.Size = new System.Drawing.Size(60, 20);
            this.cbHorseMinMatchedUnits.TabIndex = 37;
            // 
            // gcHorseDistance
            // 
            this.gcHorseDistance.Controls.Add(this.chkHorseOR);
            this.gcHorseDistance.Controls.Add(this.txtHorseMaxRating);
            this.gcHorseDistance.Controls.Add(this.txtHorseMinRating);
            this.gcHorseDistance.Controls.Add(this.txtHorseCondSelect);
            this.gcHorseDistance.Controls.Add(this.txtHorseAllowableRanking);
            this.gcHorseDistance.Controls.Add(this.txtHorseMaxDistToSpecific);
            this.gcHorseDistance.Controls.Add(this.txtHorseMinDistToSpecific);
            this.gcHorseDistance.Controls.Add(this.cbHorseDistToSpecificUnits);
            this.gcHorseDistance.Controls.Add(this.cbHorseDistToNextUnits);
            this.gcHorseDistance.Controls.Add(this.cbHorseDistToPrevUnits);
            this.gcHorseDistance.Controls.Add(this.cbHorseSpecificRank);
            this.gcHorseDistance.Controls.Add(this.txtHorseMinDistToNext);
            this.gcHorseDistance.Controls.Add(this.txtHorseMinDistToPrev);
            this.gcHorseDistance.Controls.Add(this.txtHorseMaxDistToNext);
            this.gcHorseDistance.Controls.Add(this.txtHorseMaxDistToPrev);
            this.gcHorseDistance.Controls.Add(this.txtHorseMaxDistToFav);
            this.gcHorseDistance.Controls.Add(this.labelControl124);
            this.gcHorseDistance.Controls.Add(this.labelControl118);
            this.gcHorseDistance.Controls.Add(this.labelControl27);
            this.gcHorseDistance.Controls.Add(this.labelControl23);
            this.gcHorseDistance.Controls.Add(this.labelControl24);
            this.gcHorseDistance.Controls.Add(this.cbHorseDistToFavUnits);
            this.gcHorseDistance.Controls.Add(this.txtHorseMinDistToFav);
            this.gcHorseDistance.Controls.Add(this.labelControl26);
            this.gcHorseDistance.Controls.Add(this.labelControl25);
            this.gcHorseDistance.Location = new System.Drawing.Point(241, 3);
            this.gcHorseDistance.Name = "gcHorseDistance";
            this.gcHorseDistance.Size = new System.Drawing.Size(206, 164);
            this.gcHorseDistance.TabIndex = 39;
            this.gcHorseDistance.Text = "Runners - Distance/Position/Rating";
            // 
            // chkHorseOR
            // 
            this.chkHorseOR.Location = new System.Drawing.Point(151, 138);
            this.chkHorseOR.Name = "chkHorseOR";
            this.chkHorseOR.Properties.Caption = "OR";
            this.chkHorseOR.Size = new System.Drawing.Size(50, 19);
            this.chkHorseOR.TabIndex = 33;
            this.chkHorseOR.CheckedChanged += new System.EventHandler(this.chkHorseOR_CheckedChanged);
            // 
            // txtHorseMaxRating
            // 
            this.txtHorseMaxRating.EditValue = "";
            this.txtHorseMaxRating.Enabled = false;
            this.txtHorseMaxRating.Location = new System.Drawing.Point(110, 138);
            this.txtHorseMaxRating.Name = "txtHorseMaxRating";
            this.txtHorseMaxRating.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMaxRating.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMaxRating.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMaxRating.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMaxRating.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMaxRating.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMaxRating.Size = new System.Drawing.Size(39, 20);
            this.txtHorseMaxRating.TabIndex = 32;
            // 
            // txtHorseMinRating
            // 
            this.txtHorseMinRating.EditValue = "";
            this.txtHorseMinRating.Enabled = false;
            this.txtHorseMinRating.Location = new System.Drawing.Point(72, 138);
            this.txtHorseMinRating.Name = "txtHorseMinRating";
            this.txtHorseMinRating.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMinRating.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMinRating.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMinRating.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMinRating.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMinRating.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMinRating.Size = new System.Drawing.Size(39, 20);
            this.txtHorseMinRating.TabIndex = 24;
            // 
            // txtHorseCondSelect
            // 
            this.txtHorseCondSelect.EditValue = "";
            this.txtHorseCondSelect.Enabled = false;
            this.txtHorseCondSelect.Location = new System.Drawing.Point(72, 119);
            this.txtHorseCondSelect.Name = "txtHorseCondSelect";
            this.txtHorseCondSelect.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseCondSelect.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseCondSelect.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseCondSelect.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseCondSelect.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseCondSelect.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseCondSelect.Size = new System.Drawing.Size(77, 20);
            this.txtHorseCondSelect.TabIndex = 26;
            // 
            // txtHorseAllowableRanking
            // 
            this.txtHorseAllowableRanking.EditValue = "";
            this.txtHorseAllowableRanking.Enabled = false;
            this.txtHorseAllowableRanking.Location = new System.Drawing.Point(72, 100);
            this.txtHorseAllowableRanking.Name = "txtHorseAllowableRanking";
            this.txtHorseAllowableRanking.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseAllowableRanking.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseAllowableRanking.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseAllowableRanking.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseAllowableRanking.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseAllowableRanking.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseAllowableRanking.Size = new System.Drawing.Size(77, 20);
            this.txtHorseAllowableRanking.TabIndex = 23;
            this.txtHorseAllowableRanking.Validating += new System.ComponentModel.CancelEventHandler(this.AllowableRanking_Validating);
            // 
            // txtHorseMaxDistToSpecific
            // 
            this.txtHorseMaxDistToSpecific.EditValue = "0.00";
            this.txtHorseMaxDistToSpecific.Location = new System.Drawing.Point(110, 81);
            this.txtHorseMaxDistToSpecific.Name = "txtHorseMaxDistToSpecific";
            this.txtHorseMaxDistToSpecific.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMaxDistToSpecific.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMaxDistToSpecific.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMaxDistToSpecific.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMaxDistToSpecific.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMaxDistToSpecific.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMaxDistToSpecific.Size = new System.Drawing.Size(39, 20);
            this.txtHorseMaxDistToSpecific.TabIndex = 31;
            this.txtHorseMaxDistToSpecific.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseMaxDistToSpecific_Validating);
            // 
            // txtHorseMinDistToSpecific
            // 
            this.txtHorseMinDistToSpecific.EditValue = "0.00";
            this.txtHorseMinDistToSpecific.Location = new System.Drawing.Point(72, 81);
            this.txtHorseMinDistToSpecific.Name = "txtHorseMinDistToSpecific";
            this.txtHorseMinDistToSpecific.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMinDistToSpecific.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMinDistToSpecific.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMinDistToSpecific.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMinDistToSpecific.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMinDistToSpecific.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMinDistToSpecific.Size = new System.Drawing.Size(39, 20);
            this.txtHorseMinDistToSpecific.TabIndex = 19;
            this.txtHorseMinDistToSpecific.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseMinDistToSpecific_Validating);
            // 
            // cbHorseDistToSpecificUnits
            // 
            this.cbHorseDistToSpecificUnits.EditValue = "points";
            this.cbHorseDistToSpecificUnits.Location = new System.Drawing.Point(148, 81);
            this.cbHorseDistToSpecificUnits.Name = "cbHorseDistToSpecificUnits";
            this.cbHorseDistToSpecificUnits.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbHorseDistToSpecificUnits.Properties.Appearance.Options.UseBackColor = true;
            this.cbHorseDistToSpecificUnits.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbHorseDistToSpecificUnits.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbHorseDistToSpecificUnits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHorseDistToSpecificUnits.Properties.Items.AddRange(new object[] {
            "points",
            "ticks"});
            this.cbHorseDistToSpecificUnits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbHorseDistToSpecificUnits.Size = new System.Drawing.Size(53, 20);
            this.cbHorseDistToSpecificUnits.TabIndex = 20;
            // 
            // cbHorseDistToNextUnits
            // 
            this.cbHorseDistToNextUnits.EditValue = "points";
            this.cbHorseDistToNextUnits.Location = new System.Drawing.Point(148, 62);
            this.cbHorseDistToNextUnits.Name = "cbHorseDistToNextUnits";
            this.cbHorseDistToNextUnits.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbHorseDistToNextUnits.Properties.Appearance.Options.UseBackColor = true;
            this.cbHorseDistToNextUnits.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbHorseDistToNextUnits.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbHorseDistToNextUnits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHorseDistToNextUnits.Properties.Items.AddRange(new object[] {
            "points",
            "ticks"});
            this.cbHorseDistToNextUnits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbHorseDistToNextUnits.Size = new System.Drawing.Size(53, 20);
            this.cbHorseDistToNextUnits.TabIndex = 18;
            this.cbHorseDistToNextUnits.SelectedIndexChanged += new System.EventHandler(this.cbHorseDistToNextUnits_SelectedIndexChanged);
            // 
            // cbHorseDistToPrevUnits
            // 
            this.cbHorseDistToPrevUnits.EditValue = "points";
            this.cbHorseDistToPrevUnits.Location = new System.Drawing.Point(148, 43);
            this.cbHorseDistToPrevUnits.Name = "cbHorseDistToPrevUnits";
            this.cbHorseDistToPrevUnits.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbHorseDistToPrevUnits.Properties.Appearance.Options.UseBackColor = true;
            this.cbHorseDistToPrevUnits.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbHorseDistToPrevUnits.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbHorseDistToPrevUnits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHorseDistToPrevUnits.Properties.Items.AddRange(new object[] {
            "points",
            "ticks"});
            this.cbHorseDistToPrevUnits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbHorseDistToPrevUnits.Size = new System.Drawing.Size(53, 20);
            this.cbHorseDistToPrevUnits.TabIndex = 17;
            this.cbHorseDistToPrevUnits.SelectedIndexChanged += new System.EventHandler(this.cbHorseDistToPrevUnits_SelectedIndexChanged);
            // 
            // cbHorseSpecificRank
            // 
            this.cbHorseSpecificRank.EditValue = "1";
            this.cbHorseSpecificRank.Location = new System.Drawing.Point(34, 81);
            this.cbHorseSpecificRank.Name = "cbHorseSpecificRank";
            this.cbHorseSpecificRank.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbHorseSpecificRank.Properties.Appearance.Options.UseBackColor = true;
            this.cbHorseSpecificRank.Properties.Appearance.Options.UseTextOptions = true;
            this.cbHorseSpecificRank.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.cbHorseSpecificRank.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbHorseSpecificRank.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbHorseSpecificRank.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHorseSpecificRank.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cbHorseSpecificRank.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbHorseSpecificRank.Size = new System.Drawing.Size(39, 20);
            this.cbHorseSpecificRank.TabIndex = 22;
            // 
            // txtHorseMinDistToNext
            // 
            this.txtHorseMinDistToNext.EditValue = "0.00";
            this.txtHorseMinDistToNext.Location = new System.Drawing.Point(72, 62);
            this.txtHorseMinDistToNext.Name = "txtHorseMinDistToNext";
            this.txtHorseMinDistToNext.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMinDistToNext.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMinDistToNext.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMinDistToNext.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMinDistToNext.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMinDistToNext.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMinDistToNext.Size = new System.Drawing.Size(39, 20);
            this.txtHorseMinDistToNext.TabIndex = 14;
            this.txtHorseMinDistToNext.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseMinDistToNext_Validating);
            // 
            // txtHorseMinDistToPrev
            // 
            this.txtHorseMinDistToPrev.EditValue = "0.00";
            this.txtHorseMinDistToPrev.Location = new System.Drawing.Point(72, 43);
            this.txtHorseMinDistToPrev.Name = "txtHorseMinDistToPrev";
            this.txtHorseMinDistToPrev.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMinDistToPrev.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMinDistToPrev.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMinDistToPrev.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMinDistToPrev.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMinDistToPrev.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMinDistToPrev.Size = new System.Drawing.Size(39, 20);
            this.txtHorseMinDistToPrev.TabIndex = 13;
            this.txtHorseMinDistToPrev.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseMinDistToPrev_Validating);
            // 
            // txtHorseMaxDistToNext
            // 
            this.txtHorseMaxDistToNext.EditValue = "0.00";
            this.txtHorseMaxDistToNext.Location = new System.Drawing.Point(110, 62);
            this.txtHorseMaxDistToNext.Name = "txtHorseMaxDistToNext";
            this.txtHorseMaxDistToNext.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMaxDistToNext.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMaxDistToNext.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMaxDistToNext.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMaxDistToNext.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMaxDistToNext.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMaxDistToNext.Size = new System.Drawing.Size(39, 20);
            this.txtHorseMaxDistToNext.TabIndex = 30;
            this.txtHorseMaxDistToNext.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseMaxDistToNext_Validating);
            // 
            // txtHorseMaxDistToPrev
            // 
            this.txtHorseMaxDistToPrev.EditValue = "0.00";
            this.txtHorseMaxDistToPrev.Location = new System.Drawing.Point(110, 43);
            this.txtHorseMaxDistToPrev.Name = "txtHorseMaxDistToPrev";
            this.txtHorseMaxDistToPrev.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMaxDistToPrev.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMaxDistToPrev.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMaxDistToPrev.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMaxDistToPrev.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMaxDistToPrev.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMaxDistToPrev.Size = new System.Drawing.Size(39, 20);
            this.txtHorseMaxDistToPrev.TabIndex = 29;
            this.txtHorseMaxDistToPrev.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseMaxDistToPrev_Validating);
            // 
            // txtHorseMaxDistToFav
            // 
            this.txtHorseMaxDistToFav.EditValue = "0.00";
            this.txtHorseMaxDistToFav.Location = new System.Drawing.Point(110, 24);
            this.txtHorseMaxDistToFav.Name = "txtHorseMaxDistToFav";
            this.txtHorseMaxDistToFav.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMaxDistToFav.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMaxDistToFav.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMaxDistToFav.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMaxDistToFav.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMaxDistToFav.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMaxDistToFav.Size = new System.Drawing.Size(39, 20);
            this.txtHorseMaxDistToFav.TabIndex = 28;
            this.txtHorseMaxDistToFav.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseMaxDistToFav_Validating);
            // 
            // labelControl124
            // 
            this.labelControl124.Appearance.Options.UseTextOptions = true;
            this.labelControl124.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl124.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl124.Location = new System.Drawing.Point(4, 122);
            this.labelControl124.Name = "labelControl124";
            this.labelControl124.Size = new System.Drawing.Size(65, 13);
            this.labelControl124.TabIndex = 27;
            this.labelControl124.Text = "Cond Select:";
            // 
            // labelControl118
            // 
            this.labelControl118.Appearance.Options.UseTextOptions = true;
            this.labelControl118.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl118.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl118.Location = new System.Drawing.Point(16, 141);
            this.labelControl118.Name = "labelControl118";
            this.labelControl118.Size = new System.Drawing.Size(53, 13);
            this.labelControl118.TabIndex = 25;
            this.labelControl118.Text = "Rating:";
            // 
            // labelControl27
            // 
            this.labelControl27.Appearance.Options.UseTextOptions = true;
            this.labelControl27.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl27.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl27.Location = new System.Drawing.Point(8, 84);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(22, 13);
            this.labelControl27.TabIndex = 21;
            this.labelControl27.Text = "To:";
            // 
            // labelControl23
            // 
            this.labelControl23.Appearance.Options.UseTextOptions = true;
            this.labelControl23.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl23.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl23.Location = new System.Drawing.Point(16, 104);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(53, 13);
            this.labelControl23.TabIndex = 11;
            this.labelControl23.Text = "Rank:";
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.Options.UseTextOptions = true;
            this.labelControl24.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl24.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl24.Location = new System.Drawing.Point(28, 65);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(41, 13);
            this.labelControl24.TabIndex = 10;
            this.labelControl24.Text = "To next:";
            // 
            // cbHorseDistToFavUnits
            // 
            this.cbHorseDistToFavUnits.EditValue = "points";
            this.cbHorseDistToFavUnits.Location = new System.Drawing.Point(148, 24);
            this.cbHorseDistToFavUnits.Name = "cbHorseDistToFavUnits";
            this.cbHorseDistToFavUnits.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbHorseDistToFavUnits.Properties.Appearance.Options.UseBackColor = true;
            this.cbHorseDistToFavUnits.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbHorseDistToFavUnits.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbHorseDistToFavUnits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHorseDistToFavUnits.Properties.Items.AddRange(new object[] {
            "points",
            "ticks"});
            this.cbHorseDistToFavUnits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbHorseDistToFavUnits.Size = new System.Drawing.Size(53, 20);
            this.cbHorseDistToFavUnits.TabIndex = 16;
            this.cbHorseDistToFavUnits.SelectedIndexChanged += new System.EventHandler(this.cbHorseDistToFavUnits_SelectedIndexChanged);
            // 
            // txtHorseMinDistToFav
            // 
            this.txtHorseMinDistToFav.EditValue = "0.00";
            this.txtHorseMinDistToFav.Location = new System.Drawing.Point(72, 24);
            this.txtHorseMinDistToFav.Name = "txtHorseMinDistToFav";
            this.txtHorseMinDistToFav.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMinDistToFav.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMinDistToFav.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMinDistToFav.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMinDistToFav.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMinDistToFav.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMinDistToFav.Size = new System.Drawing.Size(39, 20);
            this.txtHorseMinDistToFav.TabIndex = 12;
            this.txtHorseMinDistToFav.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseMinDistToFav_Validating);
            // 
            // labelControl26
            // 
            this.labelControl26.Appearance.Options.UseTextOptions = true;
            this.labelControl26.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl26.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl26.Location = new System.Drawing.Point(6, 27);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(63, 13);
            this.labelControl26.TabIndex = 8;
            this.labelControl26.Text = "To favourite:";
            // 
            // labelControl25
            // 
            this.labelControl25.Appearance.Options.UseTextOptions = true;
            this.labelControl25.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl25.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl25.Location = new System.Drawing.Point(9, 46);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(60, 13);
            this.labelControl25.TabIndex = 9;
            this.labelControl25.Text = "To previous:";
            // 
            // gcHorseMarket
            // 
            this.gcHorseMarket.Controls.Add(this.chkHorseOrderRatingsHToL);
        }
    }
}

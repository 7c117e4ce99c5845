namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        private void InitializeComponentPart6()
        {
            this.gcHorseMarket.Controls.Add(this.txtHorseOddsRatio);
            this.gcHorseMarket.Controls.Add(this.txtHorseBookPct);
            this.gcHorseMarket.Controls.Add(this.labelControl178);
            this.gcHorseMarket.Controls.Add(this.chkHorseBetWithBSPOdds);
            this.gcHorseMarket.Controls.Add(this.chkHorseBypassOdds);
            this.gcHorseMarket.Controls.Add(this.chkHorseReorderRatings);
            this.gcHorseMarket.Controls.Add(this.chkHorseUseRatings);
            this.gcHorseMarket.Controls.Add(this.txtMaxLiability);
            this.gcHorseMarket.Controls.Add(this.labelControl127);
            this.gcHorseMarket.Controls.Add(this.labelControl122);
            this.gcHorseMarket.Controls.Add(this.chkHorseSinglePass);
            this.gcHorseMarket.Controls.Add(this.chkHorsePlaceForWin);
            this.gcHorseMarket.Controls.Add(this.chkHorseSingleMatch);
            this.gcHorseMarket.Controls.Add(this.chkHorseAllowInPlay);
            this.gcHorseMarket.Controls.Add(this.labelControl22);
            this.gcHorseMarket.Controls.Add(this.labelControl86);
            this.gcHorseMarket.Controls.Add(this.labelControl85);
            this.gcHorseMarket.Controls.Add(this.txtHorseMinOdds);
            this.gcHorseMarket.Controls.Add(this.labelControl20);
            this.gcHorseMarket.Controls.Add(this.txtHorseMinLiquidity);
            this.gcHorseMarket.Controls.Add(this.labelControl71);
            this.gcHorseMarket.Controls.Add(this.chkHorseWinForPlace);
            this.gcHorseMarket.Controls.Add(this.chkHorseBetWithLiveOdds);
            this.gcHorseMarket.Controls.Add(this.txtHorseMaxOdds);
            this.gcHorseMarket.Controls.Add(this.spinHorseMinRunners);
            this.gcHorseMarket.Controls.Add(this.spinHorseMaxRunners);
            this.gcHorseMarket.Controls.Add(this.txtHorseMaxRF);
            this.gcHorseMarket.Controls.Add(this.labelControl68);
            this.gcHorseMarket.Location = new System.Drawing.Point(3, 3);
            this.gcHorseMarket.Name = "gcHorseMarket";
            this.gcHorseMarket.Size = new System.Drawing.Size(234, 212);
            this.gcHorseMarket.TabIndex = 38;
            this.gcHorseMarket.Text = "Market";
            // 
            // chkHorseOrderRatingsHToL
            // 
            this.chkHorseOrderRatingsHToL.Enabled = false;
            this.chkHorseOrderRatingsHToL.Location = new System.Drawing.Point(1, 173);
            this.chkHorseOrderRatingsHToL.Name = "chkHorseOrderRatingsHToL";
            this.chkHorseOrderRatingsHToL.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.Black;
            this.chkHorseOrderRatingsHToL.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.chkHorseOrderRatingsHToL.Properties.Caption = "Ratings (H->L)";
            this.chkHorseOrderRatingsHToL.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorseOrderRatingsHToL.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorseOrderRatingsHToL.Size = new System.Drawing.Size(120, 19);
            this.chkHorseOrderRatingsHToL.TabIndex = 53;
            // 
            // txtHorseOddsRatio
            // 
            this.txtHorseOddsRatio.EditValue = "0.00";
            this.txtHorseOddsRatio.Location = new System.Drawing.Point(172, 81);
            this.txtHorseOddsRatio.Name = "txtHorseOddsRatio";
            this.txtHorseOddsRatio.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseOddsRatio.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseOddsRatio.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseOddsRatio.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseOddsRatio.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseOddsRatio.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseOddsRatio.Size = new System.Drawing.Size(47, 20);
            this.txtHorseOddsRatio.TabIndex = 44;
            this.txtHorseOddsRatio.Validating += new System.ComponentModel.CancelEventHandler(this.txtOddsRatio_Validating);
            // 
            // txtHorseBookPct
            // 
            this.txtHorseBookPct.EditValue = "0.00";
            this.txtHorseBookPct.Location = new System.Drawing.Point(172, 62);
            this.txtHorseBookPct.Name = "txtHorseBookPct";
            this.txtHorseBookPct.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseBookPct.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseBookPct.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseBookPct.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseBookPct.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseBookPct.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseBookPct.Size = new System.Drawing.Size(47, 20);
            this.txtHorseBookPct.TabIndex = 52;
            this.txtHorseBookPct.Validating += new System.ComponentModel.CancelEventHandler(this.txtBookPct_Validating);
            // 
            // labelControl178
            // 
            this.labelControl178.Appearance.Options.UseTextOptions = true;
            this.labelControl178.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl178.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl178.Location = new System.Drawing.Point(130, 65);
            this.labelControl178.Name = "labelControl178";
            this.labelControl178.Size = new System.Drawing.Size(40, 13);
            this.labelControl178.TabIndex = 51;
            this.labelControl178.Text = "Book%:";
            // 
            // chkHorseBetWithBSPOdds
            // 
            this.chkHorseBetWithBSPOdds.Location = new System.Drawing.Point(123, 139);
            this.chkHorseBetWithBSPOdds.Name = "chkHorseBetWithBSPOdds";
            this.chkHorseBetWithBSPOdds.Properties.Caption = "BSP for checks";
            this.chkHorseBetWithBSPOdds.Size = new System.Drawing.Size(109, 19);
            this.chkHorseBetWithBSPOdds.TabIndex = 50;
            this.chkHorseBetWithBSPOdds.CheckedChanged += new System.EventHandler(this.chkHorseBetWithBSPOdds_CheckedChanged);
            // 
            // chkHorseBypassOdds
            // 
            this.chkHorseBypassOdds.Location = new System.Drawing.Point(123, 173);
            this.chkHorseBypassOdds.Name = "chkHorseBypassOdds";
            this.chkHorseBypassOdds.Properties.Caption = "Omit odds check";
            this.chkHorseBypassOdds.Size = new System.Drawing.Size(109, 19);
            this.chkHorseBypassOdds.TabIndex = 49;
            this.chkHorseBypassOdds.CheckedChanged += new System.EventHandler(this.chkHorseBypassOdds_CheckedChanged);
            // 
            // chkHorseReorderRatings
            // 
            this.chkHorseReorderRatings.Enabled = false;
            this.chkHorseReorderRatings.Location = new System.Drawing.Point(1, 190);
            this.chkHorseReorderRatings.Name = "chkHorseReorderRatings";
            this.chkHorseReorderRatings.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.Black;
            this.chkHorseReorderRatings.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.chkHorseReorderRatings.Properties.Caption = "Order ratings (NR)";
            this.chkHorseReorderRatings.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorseReorderRatings.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorseReorderRatings.Size = new System.Drawing.Size(120, 19);
            this.chkHorseReorderRatings.TabIndex = 48;
            this.chkHorseReorderRatings.Visible = false;
            // 
            // chkHorseUseRatings
            // 
            this.chkHorseUseRatings.Enabled = false;
            this.chkHorseUseRatings.Location = new System.Drawing.Point(1, 156);
            this.chkHorseUseRatings.Name = "chkHorseUseRatings";
            this.chkHorseUseRatings.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.Black;
            this.chkHorseUseRatings.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.chkHorseUseRatings.Properties.Caption = "Use Ratings";
            this.chkHorseUseRatings.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorseUseRatings.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorseUseRatings.Size = new System.Drawing.Size(121, 19);
            this.chkHorseUseRatings.TabIndex = 47;
            // 
            // txtMaxLiability
            // 
            this.txtMaxLiability.EditValue = "0.00";
            this.txtMaxLiability.Location = new System.Drawing.Point(75, 100);
            this.txtMaxLiability.Name = "txtMaxLiability";
            this.txtMaxLiability.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMaxLiability.Properties.Appearance.Options.UseBackColor = true;
            this.txtMaxLiability.Properties.Appearance.Options.UseTextOptions = true;
            this.txtMaxLiability.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtMaxLiability.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMaxLiability.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtMaxLiability.Size = new System.Drawing.Size(47, 20);
            this.txtMaxLiability.TabIndex = 46;
            this.txtMaxLiability.Validating += new System.ComponentModel.CancelEventHandler(this.txtMaxLiability_Validating);
            // 
            // labelControl127
            // 
            this.labelControl127.Appearance.Options.UseTextOptions = true;
            this.labelControl127.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl127.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl127.Location = new System.Drawing.Point(5, 103);
            this.labelControl127.Name = "labelControl127";
            this.labelControl127.Size = new System.Drawing.Size(68, 13);
            this.labelControl127.TabIndex = 45;
            this.labelControl127.Text = "Max Liability:";
            // 
            // labelControl122
            // 
            this.labelControl122.Appearance.Options.UseTextOptions = true;
            this.labelControl122.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl122.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl122.Location = new System.Drawing.Point(139, 84);
            this.labelControl122.Name = "labelControl122";
            this.labelControl122.Size = new System.Drawing.Size(31, 13);
            this.labelControl122.TabIndex = 43;
            this.labelControl122.Text = "Ratio:";
            // 
            // chkHorseSinglePass
            // 
            this.chkHorseSinglePass.Location = new System.Drawing.Point(123, 156);
            this.chkHorseSinglePass.Name = "chkHorseSinglePass";
            this.chkHorseSinglePass.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.Black;
            this.chkHorseSinglePass.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.chkHorseSinglePass.Properties.Caption = "Single pass";
            this.chkHorseSinglePass.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorseSinglePass.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorseSinglePass.Size = new System.Drawing.Size(109, 19);
            this.chkHorseSinglePass.TabIndex = 42;
            // 
            // chkHorsePlaceForWin
            // 
            this.chkHorsePlaceForWin.Enabled = false;
            this.chkHorsePlaceForWin.Location = new System.Drawing.Point(123, 122);
            this.chkHorsePlaceForWin.Name = "chkHorsePlaceForWin";
            this.chkHorsePlaceForWin.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.Black;
            this.chkHorsePlaceForWin.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.chkHorsePlaceForWin.Properties.Caption = "Place odds for win";
            this.chkHorsePlaceForWin.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorsePlaceForWin.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorsePlaceForWin.Size = new System.Drawing.Size(109, 19);
            this.chkHorsePlaceForWin.TabIndex = 41;
            // 
            // chkHorseSingleMatch
            // 
            this.chkHorseSingleMatch.Enabled = false;
            this.chkHorseSingleMatch.Location = new System.Drawing.Point(87, 1);
            this.chkHorseSingleMatch.Name = "chkHorseSingleMatch";
            this.chkHorseSingleMatch.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.Black;
            this.chkHorseSingleMatch.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.chkHorseSingleMatch.Properties.Caption = "Stop after 1st match";
            this.chkHorseSingleMatch.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorseSingleMatch.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorseSingleMatch.Size = new System.Drawing.Size(121, 19);
            this.chkHorseSingleMatch.TabIndex = 40;
            this.chkHorseSingleMatch.Visible = false;
            // 
            // chkHorseAllowInPlay
            // 
            this.chkHorseAllowInPlay.Location = new System.Drawing.Point(123, 190);
            this.chkHorseAllowInPlay.Name = "chkHorseAllowInPlay";
            this.chkHorseAllowInPlay.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.Black;
            this.chkHorseAllowInPlay.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.chkHorseAllowInPlay.Properties.Caption = "Enable InPlay";
            this.chkHorseAllowInPlay.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorseAllowInPlay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorseAllowInPlay.Size = new System.Drawing.Size(109, 19);
            this.chkHorseAllowInPlay.TabIndex = 39;
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Options.UseTextOptions = true;
            this.labelControl22.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl22.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl22.Location = new System.Drawing.Point(141, 46);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(29, 13);
            this.labelControl22.TabIndex = 37;
            this.labelControl22.Text = "Max:";
            // 
            // labelControl86
            // 
            this.labelControl86.Appearance.Options.UseTextOptions = true;
            this.labelControl86.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl86.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl86.Location = new System.Drawing.Point(6, 46);
            this.labelControl86.Name = "labelControl86";
            this.labelControl86.Size = new System.Drawing.Size(67, 13);
            this.labelControl86.TabIndex = 36;
            this.labelControl86.Text = "Min Runners:";
            // 
            // labelControl85
            // 
            this.labelControl85.Appearance.Options.UseTextOptions = true;
            this.labelControl85.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl85.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl85.Location = new System.Drawing.Point(22, 27);
            this.labelControl85.Name = "labelControl85";
            this.labelControl85.Size = new System.Drawing.Size(51, 13);
            this.labelControl85.TabIndex = 35;
            this.labelControl85.Text = "Min Odds:";
            // 
            // txtHorseMinOdds
            // 
            this.txtHorseMinOdds.EditValue = "0.00";
            this.txtHorseMinOdds.Location = new System.Drawing.Point(75, 24);
            this.txtHorseMinOdds.Name = "txtHorseMinOdds";
            this.txtHorseMinOdds.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMinOdds.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMinOdds.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMinOdds.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMinOdds.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMinOdds.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMinOdds.Size = new System.Drawing.Size(47, 20);
            this.txtHorseMinOdds.TabIndex = 4;
            this.txtHorseMinOdds.Validating += new System.ComponentModel.CancelEventHandler(this.txtOdds_Validating);
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Options.UseTextOptions = true;
            this.labelControl20.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl20.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl20.Location = new System.Drawing.Point(141, 27);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(29, 13);
            this.labelControl20.TabIndex = 1;
            this.labelControl20.Text = "Max:";
            // 
            // txtHorseMinLiquidity
            // 
            this.txtHorseMinLiquidity.EditValue = "0.00";
            this.txtHorseMinLiquidity.Location = new System.Drawing.Point(75, 62);
            this.txtHorseMinLiquidity.Name = "txtHorseMinLiquidity";
            this.txtHorseMinLiquidity.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMinLiquidity.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMinLiquidity.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMinLiquidity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMinLiquidity.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMinLiquidity.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMinLiquidity.Size = new System.Drawing.Size(47, 20);
            this.txtHorseMinLiquidity.TabIndex = 32;
            this.txtHorseMinLiquidity.Validating += new System.ComponentModel.CancelEventHandler(this.txtMinLiquidity_Validating);
            // 
            // labelControl71
            // 
            this.labelControl71.Appearance.Options.UseTextOptions = true;
            this.labelControl71.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl71.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl71.Location = new System.Drawing.Point(7, 65);
            this.labelControl71.Name = "labelControl71";
            this.labelControl71.Size = new System.Drawing.Size(66, 13);
            this.labelControl71.TabIndex = 31;
            this.labelControl71.Text = "Min Liquidity:";
            // 
            // chkHorseWinForPlace
            // 
            this.chkHorseWinForPlace.Enabled = false;
            this.chkHorseWinForPlace.Location = new System.Drawing.Point(1, 122);
            this.chkHorseWinForPlace.Name = "chkHorseWinForPlace";
            this.chkHorseWinForPlace.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.Black;
            this.chkHorseWinForPlace.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.chkHorseWinForPlace.Properties.Caption = "Win odds for place";
            this.chkHorseWinForPlace.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorseWinForPlace.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorseWinForPlace.Size = new System.Drawing.Size(117, 19);
            this.chkHorseWinForPlace.TabIndex = 34;
            // 
            // chkHorseBetWithLiveOdds
            // 
            this.chkHorseBetWithLiveOdds.Location = new System.Drawing.Point(1, 139);
            this.chkHorseBetWithLiveOdds.Name = "chkHorseBetWithLiveOdds";
            this.chkHorseBetWithLiveOdds.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.Black;
            this.chkHorseBetWithLiveOdds.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.chkHorseBetWithLiveOdds.Properties.Caption = "Live odds for checks";
            this.chkHorseBetWithLiveOdds.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorseBetWithLiveOdds.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorseBetWithLiveOdds.Size = new System.Drawing.Size(120, 19);
            this.chkHorseBetWithLiveOdds.TabIndex = 33;
            // 
            // txtHorseMaxOdds
            // 
            this.txtHorseMaxOdds.EditValue = "0.00";
            this.txtHorseMaxOdds.Location = new System.Drawing.Point(172, 24);
            this.txtHorseMaxOdds.Name = "txtHorseMaxOdds";
            this.txtHorseMaxOdds.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMaxOdds.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMaxOdds.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMaxOdds.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMaxOdds.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMaxOdds.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMaxOdds.Size = new System.Drawing.Size(47, 20);
            this.txtHorseMaxOdds.TabIndex = 5;
            this.txtHorseMaxOdds.Validating += new System.ComponentModel.CancelEventHandler(this.txtMaxOdds_Validating);
            // 
            // spinHorseMinRunners
            // 
            this.spinHorseMinRunners.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinHorseMinRunners.Location = new System.Drawing.Point(75, 43);
            this.spinHorseMinRunners.Name = "spinHorseMinRunners";
            this.spinHorseMinRunners.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.spinHorseMinRunners.Properties.Appearance.Options.UseBackColor = true;
            this.spinHorseMinRunners.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.spinHorseMinRunners.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinHorseMinRunners.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHorseMinRunners.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinHorseMinRunners.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinHorseMinRunners.Size = new System.Drawing.Size(47, 20);
            this.spinHorseMinRunners.TabIndex = 6;
            // 
            // spinHorseMaxRunners
            // 
            this.spinHorseMaxRunners.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinHorseMaxRunners.Location = new System.Drawing.Point(172, 43);
            this.spinHorseMaxRunners.Name = "spinHorseMaxRunners";
            this.spinHorseMaxRunners.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.spinHorseMaxRunners.Properties.Appearance.Options.UseBackColor = true;
            this.spinHorseMaxRunners.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.spinHorseMaxRunners.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinHorseMaxRunners.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHorseMaxRunners.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinHorseMaxRunners.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinHorseMaxRunners.Size = new System.Drawing.Size(47, 20);
            this.spinHorseMaxRunners.TabIndex = 7;
            // 
            // txtHorseMaxRF
            // 
            this.txtHorseMaxRF.EditValue = "0.00";
            this.txtHorseMaxRF.Location = new System.Drawing.Point(75, 81);
            this.txtHorseMaxRF.Name = "txtHorseMaxRF";
            this.txtHorseMaxRF.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHorseMaxRF.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseMaxRF.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseMaxRF.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseMaxRF.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtHorseMaxRF.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseMaxRF.Size = new System.Drawing.Size(47, 20);
            this.txtHorseMaxRF.TabIndex = 27;
            this.txtHorseMaxRF.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseMaxRF_Validating);
            // 
            // labelControl68
            // 
            this.labelControl68.Appearance.Options.UseTextOptions = true;
            this.labelControl68.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl68.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl68.Location = new System.Drawing.Point(22, 84);
            this.labelControl68.Name = "labelControl68";
            this.labelControl68.Size = new System.Drawing.Size(51, 13);
            this.labelControl68.TabIndex = 26;
            this.labelControl68.Text = "Max RF%:";
            // 
            // tpHorseEvents
            // 
            this.tpHorseEvents.Controls.Add(this.gcHorseBSPIP);
            this.tpHorseEvents.Controls.Add(this.gcDeclaredRunners);
            this.tpHorseEvents.Controls.Add(this.gcHorseRacePlaces);
            this.tpHorseEvents.Controls.Add(this.gcHorseRaceClass);
            this.tpHorseEvents.Controls.Add(this.gcHorseRaceCourse);
            this.tpHorseEvents.Controls.Add(this.gcHorseRaceDistance);
            this.tpHorseEvents.Controls.Add(this.gcHorseRaceType);
            this.tpHorseEvents.Controls.Add(this.gcHorseMarketType);
            this.tpHorseEvents.Controls.Add(this.gcHorseCourseType);
            this.tpHorseEvents.Controls.Add(this.gcHorseCountry);
            this.tpHorseEvents.Name = "tpHorseEvents";
            this.tpHorseEvents.Size = new System.Drawing.Size(614, 222);
            this.tpHorseEvents.Text = "Events";
            // 
            // gcHorseBSPIP
            // 
            this.gcHorseBSPIP.Controls.Add(this.chkHorseIPOnly);
            this.gcHorseBSPIP.Controls.Add(this.chkHorseBSPOnly);
            this.gcHorseBSPIP.Location = new System.Drawing.Point(92, 132);
            this.gcHorseBSPIP.Name = "gcHorseBSPIP";
            this.gcHorseBSPIP.Size = new System.Drawing.Size(82, 69);
            this.gcHorseBSPIP.TabIndex = 14;
            this.gcHorseBSPIP.Text = "BSP/IP";
            // 
            // chkHorseIPOnly
            // 
            this.chkHorseIPOnly.Location = new System.Drawing.Point(3, 43);
            this.chkHorseIPOnly.Name = "chkHorseIPOnly";
            this.chkHorseIPOnly.Properties.Caption = "InPlay only";
            this.chkHorseIPOnly.Size = new System.Drawing.Size(74, 19);
            this.chkHorseIPOnly.TabIndex = 10;
            this.chkHorseIPOnly.CheckedChanged += new System.EventHandler(this.chkHorseIPOnly_CheckedChanged);
            // 
            // chkHorseBSPOnly
            // 
            this.chkHorseBSPOnly.Location = new System.Drawing.Point(3, 25);
            this.chkHorseBSPOnly.Name = "chkHorseBSPOnly";
            this.chkHorseBSPOnly.Properties.Caption = "BSP only";
            this.chkHorseBSPOnly.Size = new System.Drawing.Size(71, 19);
            this.chkHorseBSPOnly.TabIndex = 9;
            this.chkHorseBSPOnly.CheckedChanged += new System.EventHandler(this.chkHorseBSPOnly_CheckedChanged);
            // 
            // gcDeclaredRunners
            // 
            this.gcDeclaredRunners.Controls.Add(this.spinMinDeclared);
            this.gcDeclaredRunners.Controls.Add(this.labelControl220);
            this.gcDeclaredRunners.Controls.Add(this.spinMaxDeclared);
            this.gcDeclaredRunners.Controls.Add(this.labelControl221);
            this.gcDeclaredRunners.Location = new System.Drawing.Point(180, 132);
            this.gcDeclaredRunners.Name = "gcDeclaredRunners";
            this.gcDeclaredRunners.Size = new System.Drawing.Size(148, 69);
            this.gcDeclaredRunners.TabIndex = 13;
            this.gcDeclaredRunners.Text = "Declared Runners";
            // 
            // spinMinDeclared
            // 
            this.spinMinDeclared.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMinDeclared.Location = new System.Drawing.Point(80, 25);
            this.spinMinDeclared.Name = "spinMinDeclared";
            this.spinMinDeclared.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.spinMinDeclared.Properties.Appearance.Options.UseBackColor = true;
            this.spinMinDeclared.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.spinMinDeclared.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinMinDeclared.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMinDeclared.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinMinDeclared.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMinDeclared.Size = new System.Drawing.Size(40, 20);
            this.spinMinDeclared.TabIndex = 7;
            this.spinMinDeclared.EditValueChanged += new System.EventHandler(this.spinMinDeclared_EditValueChanged);
            // 
            // labelControl220
            // 
            this.labelControl220.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl220.Location = new System.Drawing.Point(7, 28);
            this.labelControl220.Name = "labelControl220";
            this.labelControl220.Size = new System.Drawing.Size(71, 13);
            this.labelControl220.TabIndex = 6;
            this.labelControl220.Text = "Min declared:";
            // 
            // spinMaxDeclared
            // 
            this.spinMaxDeclared.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinMaxDeclared.Location = new System.Drawing.Point(80, 44);
            this.spinMaxDeclared.Name = "spinMaxDeclared";
            this.spinMaxDeclared.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.spinMaxDeclared.Properties.Appearance.Options.UseBackColor = true;
            this.spinMaxDeclared.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.spinMaxDeclared.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinMaxDeclared.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMaxDeclared.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinMaxDeclared.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMaxDeclared.Size = new System.Drawing.Size(40, 20);
            this.spinMaxDeclared.TabIndex = 5;
            this.spinMaxDeclared.EditValueChanged += new System.EventHandler(this.spinMaxDeclared_EditValueChanged);
            // 
            // labelControl221
            // 
            this.labelControl221.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl221.Location = new System.Drawing.Point(7, 47);
            this.labelControl221.Name = "labelControl221";
            this.labelControl221.Size = new System.Drawing.Size(71, 13);
            this.labelControl221.TabIndex = 4;
            this.labelControl221.Text = "Max declared:";
            // 
            // gcHorseRacePlaces
            // 
            this.gcHorseRacePlaces.Controls.Add(this.spinHorseMinPlaces);
            this.gcHorseRacePlaces.Controls.Add(this.labelControl126);
            this.gcHorseRacePlaces.Controls.Add(this.spinHorseMaxPlaces);
            this.gcHorseRacePlaces.Controls.Add(this.labelControl116);
            this.gcHorseRacePlaces.Enabled = false;
            this.gcHorseRacePlaces.Location = new System.Drawing.Point(334, 132);
            this.gcHorseRacePlaces.Name = "gcHorseRacePlaces";
            this.gcHorseRacePlaces.Size = new System.Drawing.Size(110, 69);
            this.gcHorseRacePlaces.TabIndex = 12;
            this.gcHorseRacePlaces.Text = "No. of Places";
            // 
            // spinHorseMinPlaces
            // 
            this.spinHorseMinPlaces.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinHorseMinPlaces.Location = new System.Drawing.Point(69, 25);
            this.spinHorseMinPlaces.Name = "spinHorseMinPlaces";
            this.spinHorseMinPlaces.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.spinHorseMinPlaces.Properties.Appearance.Options.UseBackColor = true;
            this.spinHorseMinPlaces.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.spinHorseMinPlaces.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinHorseMinPlaces.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHorseMinPlaces.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinHorseMinPlaces.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinHorseMinPlaces.Size = new System.Drawing.Size(34, 20);
            this.spinHorseMinPlaces.TabIndex = 7;
            this.spinHorseMinPlaces.EditValueChanged += new System.EventHandler(this.spinHorseMinPlaces_EditValueChanged);
            // 
            // labelControl126
            // 
            this.labelControl126.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl126.Location = new System.Drawing.Point(7, 28);
            this.labelControl126.Name = "labelControl126";
            this.labelControl126.Size = new System.Drawing.Size(55, 13);
            this.labelControl126.TabIndex = 6;
            this.labelControl126.Text = "Min places:";
            // 
            // spinHorseMaxPlaces
            // 
            this.spinHorseMaxPlaces.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinHorseMaxPlaces.Location = new System.Drawing.Point(69, 44);
            this.spinHorseMaxPlaces.Name = "spinHorseMaxPlaces";
            this.spinHorseMaxPlaces.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.spinHorseMaxPlaces.Properties.Appearance.Options.UseBackColor = true;
            this.spinHorseMaxPlaces.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.spinHorseMaxPlaces.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinHorseMaxPlaces.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHorseMaxPlaces.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinHorseMaxPlaces.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinHorseMaxPlaces.Size = new System.Drawing.Size(34, 20);
            this.spinHorseMaxPlaces.TabIndex = 5;
            this.spinHorseMaxPlaces.EditValueChanged += new System.EventHandler(this.spinHorseMaxPlaces_EditValueChanged);
            // 
            // labelControl116
            // 
            this.labelControl116.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl116.Location = new System.Drawing.Point(7, 47);
            this.labelControl116.Name = "labelControl116";
            this.labelControl116.Size = new System.Drawing.Size(55, 13);
            this.labelControl116.TabIndex = 4;
            this.labelControl116.Text = "Max places:";
            // 
            // gcHorseRaceClass
            // 
            this.gcHorseRaceClass.Controls.Add(this.btnHorseRaceClassConfig);
            this.gcHorseRaceClass.Controls.Add(this.labHorseRaceClass);
            this.gcHorseRaceClass.Controls.Add(this.labelControl110);
            this.gcHorseRaceClass.Location = new System.Drawing.Point(3, 132);
            this.gcHorseRaceClass.Name = "gcHorseRaceClass";
            this.gcHorseRaceClass.Size = new System.Drawing.Size(82, 69);
            this.gcHorseRaceClass.TabIndex = 11;
            this.gcHorseRaceClass.Text = "Race Class";
            // 
            // btnHorseRaceClassConfig
            // 
            this.btnHorseRaceClassConfig.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.btnHorseRaceClassConfig.Appearance.Options.UseFont = true;
            this.btnHorseRaceClassConfig.Location = new System.Drawing.Point(6, 39);
            this.btnHorseRaceClassConfig.Name = "btnHorseRaceClassConfig";
            this.btnHorseRaceClassConfig.Size = new System.Drawing.Size(62, 20);
            this.btnHorseRaceClassConfig.TabIndex = 6;
            this.btnHorseRaceClassConfig.Text = "Configure...";
            this.btnHorseRaceClassConfig.Click += new System.EventHandler(this.btnHorseRaceClassConfig_Click);
            // 
            // labHorseRaceClass
            // 
            this.labHorseRaceClass.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labHorseRaceClass.Location = new System.Drawing.Point(39, 24);
            this.labHorseRaceClass.Name = "labHorseRaceClass";
            this.labHorseRaceClass.Size = new System.Drawing.Size(55, 13);
            this.labHorseRaceClass.TabIndex = 5;
            this.labHorseRaceClass.Text = "N/A";
            // 
            // labelControl110
            // 
            this.labelControl110.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl110.Location = new System.Drawing.Point(7, 24);
            this.labelControl110.Name = "labelControl110";
            this.labelControl110.Size = new System.Drawing.Size(34, 13);
            this.labelControl110.TabIndex = 4;
            this.labelControl110.Text = "Class:";
            // 
            // gcHorseRaceCourse
            // 
            this.gcHorseRaceCourse.Controls.Add(this.btnHorseCourseConfig);
            this.gcHorseRaceCourse.Controls.Add(this.labHorseCourse);
            this.gcHorseRaceCourse.Controls.Add(this.labelControl12);
            this.gcHorseRaceCourse.Location = new System.Drawing.Point(334, 64);
            this.gcHorseRaceCourse.Name = "gcHorseRaceCourse";
            this.gcHorseRaceCourse.Size = new System.Drawing.Size(110, 66);
            this.gcHorseRaceCourse.TabIndex = 10;
            this.gcHorseRaceCourse.Text = "Course";
            // 
            // btnHorseCourseConfig
            // 
            this.btnHorseCourseConfig.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.btnHorseCourseConfig.Appearance.Options.UseFont = true;
            this.btnHorseCourseConfig.Location = new System.Drawing.Point(6, 39);
            this.btnHorseCourseConfig.Name = "btnHorseCourseConfig";
            this.btnHorseCourseConfig.Size = new System.Drawing.Size(62, 20);
            this.btnHorseCourseConfig.TabIndex = 7;
            this.btnHorseCourseConfig.Text = "Configure...";
            this.btnHorseCourseConfig.Click += new System.EventHandler(this.btnHorseCourseConfig_Click);
            // 
            // labHorseCourse
            // 
            this.labHorseCourse.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labHorseCourse.Location = new System.Drawing.Point(48, 24);
            this.labHorseCourse.Name = "labHorseCourse";
            this.labHorseCourse.Size = new System.Drawing.Size(55, 13);
            this.labHorseCourse.TabIndex = 6;
            this.labHorseCourse.Text = "N/A";
            // 
            // labelControl12
            // 
            this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl12.Location = new System.Drawing.Point(7, 24);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(38, 13);
            this.labelControl12.TabIndex = 5;
            this.labelControl12.Text = "Course:";
            // 
            // gcHorseRaceDistance
            // 
            this.gcHorseRaceDistance.Controls.Add(this.btnHorseRaceDistanceConfig);
            this.gcHorseRaceDistance.Controls.Add(this.labHorseRaceDistance);
            this.gcHorseRaceDistance.Controls.Add(this.labelControl14);
            this.gcHorseRaceDistance.Location = new System.Drawing.Point(180, 64);
            this.gcHorseRaceDistance.Name = "gcHorseRaceDistance";
            this.gcHorseRaceDistance.Size = new System.Drawing.Size(148, 66);
            this.gcHorseRaceDistance.TabIndex = 9;
            this.gcHorseRaceDistance.Text = "Race Distance";
            // 
            // btnHorseRaceDistanceConfig
            // 
            this.btnHorseRaceDistanceConfig.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.btnHorseRaceDistanceConfig.Appearance.Options.UseFont = true;
            this.btnHorseRaceDistanceConfig.Location = new System.Drawing.Point(6, 39);
            this.btnHorseRaceDistanceConfig.Name = "btnHorseRaceDistanceConfig";
            this.btnHorseRaceDistanceConfig.Size = new System.Drawing.Size(62, 20);
            this.btnHorseRaceDistanceConfig.TabIndex = 7;
            this.btnHorseRaceDistanceConfig.Text = "Configure...";
            this.btnHorseRaceDistanceConfig.Click += new System.EventHandler(this.btnHorseRaceDistanceConfig_Click);
            // 
            // labHorseRaceDistance
            // 
            this.labHorseRaceDistance.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labHorseRaceDistance.Location = new System.Drawing.Point(55, 24);
            this.labHorseRaceDistance.Name = "labHorseRaceDistance";
            this.labHorseRaceDistance.Size = new System.Drawing.Size(55, 13);
            this.labHorseRaceDistance.TabIndex = 6;
            this.labHorseRaceDistance.Text = "N/A";
            // 
            // labelControl14
            // 
            this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl14.Location = new System.Drawing.Point(7, 24);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(50, 13);
            this.labelControl14.TabIndex = 5;
            this.labelControl14.Text = "Distance:";
            // 
            // gcHorseRaceType
            // 
            this.gcHorseRaceType.Controls.Add(this.chkNonHcap);
            this.gcHorseRaceType.Controls.Add(this.chkHcap);
            this.gcHorseRaceType.Controls.Add(this.btnHorseRaceTypeConfig);
            this.gcHorseRaceType.Controls.Add(this.labHorseRaceType);
            this.gcHorseRaceType.Controls.Add(this.labHorseRaceTypePrompt);
            this.gcHorseRaceType.Location = new System.Drawing.Point(3, 64);
            this.gcHorseRaceType.Name = "gcHorseRaceType";
            this.gcHorseRaceType.Size = new System.Drawing.Size(171, 66);
            this.gcHorseRaceType.TabIndex = 8;
            this.gcHorseRaceType.Text = "Race Type";
            // 
            // chkNonHcap
            // 
            this.chkNonHcap.Location = new System.Drawing.Point(92, 42);
            this.chkNonHcap.Name = "chkNonHcap";
            this.chkNonHcap.Properties.Caption = "NonHcap";
            this.chkNonHcap.Size = new System.Drawing.Size(64, 19);
            this.chkNonHcap.TabIndex = 8;
            this.chkNonHcap.CheckedChanged += new System.EventHandler(this.chkHcap_CheckedChanged);
            // 
            // chkHcap
            // 
            this.chkHcap.Location = new System.Drawing.Point(92, 24);
            this.chkHcap.Name = "chkHcap";
        }
    }
}

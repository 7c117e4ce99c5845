namespace SyveVo
{
    public partial class BettingSystem
    {
        private void InitializeComponentPart11()
        {
            this.labelControl72.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl72.Location = new System.Drawing.Point(32, 6);
            this.labelControl72.Name = "labelControl72";
            this.labelControl72.Size = new System.Drawing.Size(22, 13);
            this.labelControl72.TabIndex = 48;
            this.labelControl72.Text = "Win:";
            // 
            // spinHorseEWPlacePct
            // 
            this.spinHorseEWPlacePct.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinHorseEWPlacePct.Location = new System.Drawing.Point(164, 3);
            this.spinHorseEWPlacePct.Name = "spinHorseEWPlacePct";
            this.spinHorseEWPlacePct.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.spinHorseEWPlacePct.Properties.Appearance.Options.UseBackColor = true;
            this.spinHorseEWPlacePct.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.spinHorseEWPlacePct.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinHorseEWPlacePct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHorseEWPlacePct.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spinHorseEWPlacePct.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinHorseEWPlacePct.Size = new System.Drawing.Size(47, 20);
            this.spinHorseEWPlacePct.TabIndex = 47;
            // 
            // labelControl74
            // 
            this.labelControl74.Appearance.Options.UseTextOptions = true;
            this.labelControl74.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl74.Location = new System.Drawing.Point(132, 6);
            this.labelControl74.Name = "labelControl74";
            this.labelControl74.Size = new System.Drawing.Size(29, 13);
            this.labelControl74.TabIndex = 49;
            this.labelControl74.Text = "Place:";
            // 
            // spinHorseEWWinPct
            // 
            this.spinHorseEWWinPct.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinHorseEWWinPct.Location = new System.Drawing.Point(57, 3);
            this.spinHorseEWWinPct.Name = "spinHorseEWWinPct";
            this.spinHorseEWWinPct.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.spinHorseEWWinPct.Properties.Appearance.Options.UseBackColor = true;
            this.spinHorseEWWinPct.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.spinHorseEWWinPct.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinHorseEWWinPct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHorseEWWinPct.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spinHorseEWWinPct.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinHorseEWWinPct.Size = new System.Drawing.Size(47, 20);
            this.spinHorseEWWinPct.TabIndex = 46;
            // 
            // labelControl211
            // 
            this.labelControl211.Appearance.Options.UseTextOptions = true;
            this.labelControl211.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl211.Location = new System.Drawing.Point(111, 25);
            this.labelControl211.Name = "labelControl211";
            this.labelControl211.Size = new System.Drawing.Size(50, 13);
            this.labelControl211.TabIndex = 51;
            this.labelControl211.Text = "Odds limit:";
            // 
            // chkHorseEWBet
            // 
            this.chkHorseEWBet.Enabled = false;
            this.chkHorseEWBet.Location = new System.Drawing.Point(196, 2);
            this.chkHorseEWBet.Name = "chkHorseEWBet";
            this.chkHorseEWBet.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.chkHorseEWBet.Properties.Appearance.Options.UseForeColor = true;
            this.chkHorseEWBet.Properties.Caption = "";
            this.chkHorseEWBet.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorseEWBet.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorseEWBet.Size = new System.Drawing.Size(20, 19);
            this.chkHorseEWBet.TabIndex = 39;
            this.chkHorseEWBet.CheckedChanged += new System.EventHandler(this.chkHorseEWBet_CheckedChanged);
            // 
            // gcHorseGeneralBetting
            // 
            this.gcHorseGeneralBetting.Controls.Add(this.txtHorseBetOdds);
            this.gcHorseGeneralBetting.Controls.Add(this.cbHorseUnmatchedAction);
            this.gcHorseGeneralBetting.Controls.Add(this.labelControl115);
            this.gcHorseGeneralBetting.Controls.Add(this.chkHorseGroupBet);
            this.gcHorseGeneralBetting.Controls.Add(this.chkHorseUseLivePos);
            this.gcHorseGeneralBetting.Controls.Add(this.chkHorseSplitStake);
            this.gcHorseGeneralBetting.Controls.Add(this.chkHorseBetJointFavs);
            this.gcHorseGeneralBetting.Controls.Add(this.spinHorseTimeToBetMins);
            this.gcHorseGeneralBetting.Controls.Add(this.labelControl28);
            this.gcHorseGeneralBetting.Controls.Add(this.labelControl29);
            this.gcHorseGeneralBetting.Controls.Add(this.cbHorseUseOdds);
            this.gcHorseGeneralBetting.Controls.Add(this.spinHorseTimeToBetSecs);
            this.gcHorseGeneralBetting.Controls.Add(this.labelControl33);
            this.gcHorseGeneralBetting.Controls.Add(this.labelControl69);
            this.gcHorseGeneralBetting.Controls.Add(this.chkHorseRevPrices);
            this.gcHorseGeneralBetting.Location = new System.Drawing.Point(3, 3);
            this.gcHorseGeneralBetting.Name = "gcHorseGeneralBetting";
            this.gcHorseGeneralBetting.Size = new System.Drawing.Size(211, 141);
            this.gcHorseGeneralBetting.TabIndex = 43;
            this.gcHorseGeneralBetting.Text = "General";
            // 
            // txtHorseBetOdds
            // 
            this.txtHorseBetOdds.EditValue = "0.00";
            this.txtHorseBetOdds.Enabled = false;
            this.txtHorseBetOdds.Location = new System.Drawing.Point(119, 45);
            this.txtHorseBetOdds.Name = "txtHorseBetOdds";
            this.txtHorseBetOdds.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseBetOdds.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseBetOdds.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseBetOdds.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseBetOdds.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseBetOdds.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseBetOdds.Size = new System.Drawing.Size(61, 20);
            this.txtHorseBetOdds.TabIndex = 38;
            this.txtHorseBetOdds.Validating += new System.ComponentModel.CancelEventHandler(this.txtHorseExactOdds_Validating);
            // 
            // cbHorseUnmatchedAction
            // 
            this.cbHorseUnmatchedAction.EditValue = "Cancel";
            this.cbHorseUnmatchedAction.Location = new System.Drawing.Point(66, 64);
            this.cbHorseUnmatchedAction.Name = "cbHorseUnmatchedAction";
            this.cbHorseUnmatchedAction.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.cbHorseUnmatchedAction.Properties.Appearance.Options.UseBackColor = true;
            this.cbHorseUnmatchedAction.Properties.Appearance.Options.UseTextOptions = true;
            this.cbHorseUnmatchedAction.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.cbHorseUnmatchedAction.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.cbHorseUnmatchedAction.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbHorseUnmatchedAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHorseUnmatchedAction.Properties.Items.AddRange(new object[] {
            "Cancel",
            "Keep",
            "BSP"});
            this.cbHorseUnmatchedAction.Size = new System.Drawing.Size(54, 20);
            this.cbHorseUnmatchedAction.TabIndex = 50;
            // 
            // labelControl115
            // 
            this.labelControl115.Location = new System.Drawing.Point(6, 68);
            this.labelControl115.Name = "labelControl115";
            this.labelControl115.Size = new System.Drawing.Size(58, 13);
            this.labelControl115.TabIndex = 49;
            this.labelControl115.Text = "Unmatched:";
            // 
            // chkHorseGroupBet
            // 
            this.chkHorseGroupBet.Location = new System.Drawing.Point(116, 86);
            this.chkHorseGroupBet.Name = "chkHorseGroupBet";
            this.chkHorseGroupBet.Properties.Caption = "Group";
            this.chkHorseGroupBet.Size = new System.Drawing.Size(57, 19);
            this.chkHorseGroupBet.TabIndex = 46;
            // 
            // chkHorseUseLivePos
            // 
            this.chkHorseUseLivePos.Location = new System.Drawing.Point(130, 65);
            this.chkHorseUseLivePos.Name = "chkHorseUseLivePos";
            this.chkHorseUseLivePos.Properties.Caption = "Use LP";
            this.chkHorseUseLivePos.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorseUseLivePos.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorseUseLivePos.Size = new System.Drawing.Size(55, 19);
            this.chkHorseUseLivePos.TabIndex = 47;
            // 
            // chkHorseSplitStake
            // 
            this.chkHorseSplitStake.Location = new System.Drawing.Point(116, 102);
            this.chkHorseSplitStake.Name = "chkHorseSplitStake";
            this.chkHorseSplitStake.Properties.Caption = "Split stake (JF)";
            this.chkHorseSplitStake.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorseSplitStake.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorseSplitStake.Size = new System.Drawing.Size(93, 19);
            this.chkHorseSplitStake.TabIndex = 46;
            // 
            // chkHorseBetJointFavs
            // 
            this.chkHorseBetJointFavs.Location = new System.Drawing.Point(3, 102);
            this.chkHorseBetJointFavs.Name = "chkHorseBetJointFavs";
            this.chkHorseBetJointFavs.Properties.Caption = "Bet on Joint Favs";
            this.chkHorseBetJointFavs.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorseBetJointFavs.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorseBetJointFavs.Size = new System.Drawing.Size(104, 19);
            this.chkHorseBetJointFavs.TabIndex = 41;
            this.chkHorseBetJointFavs.CheckedChanged += new System.EventHandler(this.chkHorseBetJointFavs_CheckedChanged);
            // 
            // spinHorseTimeToBetMins
            // 
            this.spinHorseTimeToBetMins.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinHorseTimeToBetMins.Location = new System.Drawing.Point(66, 26);
            this.spinHorseTimeToBetMins.Name = "spinHorseTimeToBetMins";
            this.spinHorseTimeToBetMins.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.spinHorseTimeToBetMins.Properties.Appearance.Options.UseBackColor = true;
            this.spinHorseTimeToBetMins.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.spinHorseTimeToBetMins.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinHorseTimeToBetMins.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHorseTimeToBetMins.Properties.MaxValue = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.spinHorseTimeToBetMins.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.spinHorseTimeToBetMins.Size = new System.Drawing.Size(54, 20);
            this.spinHorseTimeToBetMins.TabIndex = 32;
            // 
            // labelControl28
            // 
            this.labelControl28.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl28.Location = new System.Drawing.Point(19, 29);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(45, 13);
            this.labelControl28.TabIndex = 31;
            this.labelControl28.Text = "Bet Time:";
            // 
            // labelControl29
            // 
            this.labelControl29.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl29.Location = new System.Drawing.Point(122, 29);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(11, 13);
            this.labelControl29.TabIndex = 33;
            this.labelControl29.Text = "m";
            // 
            // cbHorseUseOdds
            // 
            this.cbHorseUseOdds.EditValue = "Best";
            this.cbHorseUseOdds.Location = new System.Drawing.Point(66, 45);
            this.cbHorseUseOdds.Name = "cbHorseUseOdds";
            this.cbHorseUseOdds.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.cbHorseUseOdds.Properties.Appearance.Options.UseBackColor = true;
            this.cbHorseUseOdds.Properties.Appearance.Options.UseTextOptions = true;
            this.cbHorseUseOdds.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.cbHorseUseOdds.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.cbHorseUseOdds.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbHorseUseOdds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHorseUseOdds.Properties.Items.AddRange(new object[] {
            "BSP",
            "Best",
            "2nd",
            "3rd",
            "Exact",
            "Sure",
            "Profit",
            "ABSP",
            "BSure",
            "BProfit"});
            this.cbHorseUseOdds.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbHorseUseOdds.Size = new System.Drawing.Size(54, 20);
            this.cbHorseUseOdds.TabIndex = 40;
            this.cbHorseUseOdds.SelectedIndexChanged += new System.EventHandler(this.cbHorseUseOdds_SelectedIndexChanged);
            // 
            // spinHorseTimeToBetSecs
            // 
            this.spinHorseTimeToBetSecs.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinHorseTimeToBetSecs.Location = new System.Drawing.Point(133, 26);
            this.spinHorseTimeToBetSecs.Name = "spinHorseTimeToBetSecs";
            this.spinHorseTimeToBetSecs.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.spinHorseTimeToBetSecs.Properties.Appearance.Options.UseBackColor = true;
            this.spinHorseTimeToBetSecs.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.spinHorseTimeToBetSecs.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinHorseTimeToBetSecs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHorseTimeToBetSecs.Properties.MaxValue = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.spinHorseTimeToBetSecs.Properties.MinValue = new decimal(new int[] {
            59,
            0,
            0,
            -2147483648});
            this.spinHorseTimeToBetSecs.Size = new System.Drawing.Size(47, 20);
            this.spinHorseTimeToBetSecs.TabIndex = 34;
            // 
            // labelControl33
            // 
            this.labelControl33.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl33.Location = new System.Drawing.Point(183, 29);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(14, 13);
            this.labelControl33.TabIndex = 35;
            this.labelControl33.Text = "s";
            // 
            // labelControl69
            // 
            this.labelControl69.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl69.Location = new System.Drawing.Point(14, 48);
            this.labelControl69.Name = "labelControl69";
            this.labelControl69.Size = new System.Drawing.Size(50, 13);
            this.labelControl69.TabIndex = 37;
            this.labelControl69.Text = "Use Odds:";
            // 
            // chkHorseRevPrices
            // 
            this.chkHorseRevPrices.Location = new System.Drawing.Point(3, 86);
            this.chkHorseRevPrices.Name = "chkHorseRevPrices";
            this.chkHorseRevPrices.Properties.Caption = "Reverse Prices";
            this.chkHorseRevPrices.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorseRevPrices.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorseRevPrices.Size = new System.Drawing.Size(96, 19);
            this.chkHorseRevPrices.TabIndex = 36;
            // 
            // gcHorseBSPBetting
            // 
            this.gcHorseBSPBetting.Controls.Add(this.rgHorseBSPMax);
            this.gcHorseBSPBetting.Controls.Add(this.labelControl157);
            this.gcHorseBSPBetting.Controls.Add(this.chkHorseFixedBSPLiability);
            this.gcHorseBSPBetting.Controls.Add(this.txtHorseBSPMaxLiability);
            this.gcHorseBSPBetting.Controls.Add(this.labelControl148);
            this.gcHorseBSPBetting.Controls.Add(this.txtHorseBSPOddsLimit);
            this.gcHorseBSPBetting.Controls.Add(this.labelControl75);
            this.gcHorseBSPBetting.Controls.Add(this.rgHorseBSPMin);
            this.gcHorseBSPBetting.Controls.Add(this.labelControl51);
            this.gcHorseBSPBetting.Location = new System.Drawing.Point(220, 3);
            this.gcHorseBSPBetting.Name = "gcHorseBSPBetting";
            this.gcHorseBSPBetting.Size = new System.Drawing.Size(223, 141);
            this.gcHorseBSPBetting.TabIndex = 41;
            this.gcHorseBSPBetting.Text = "BSP Betting";
            // 
            // rgHorseBSPMax
            // 
            this.rgHorseBSPMax.EditValue = 0;
            this.rgHorseBSPMax.Location = new System.Drawing.Point(95, 80);
            this.rgHorseBSPMax.Name = "rgHorseBSPMax";
            this.rgHorseBSPMax.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgHorseBSPMax.Properties.Appearance.Options.UseBackColor = true;
            this.rgHorseBSPMax.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgHorseBSPMax.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Discard bet"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Adjust to liability"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(2)), "Allow bet")});
            this.rgHorseBSPMax.Size = new System.Drawing.Size(117, 59);
            this.rgHorseBSPMax.TabIndex = 42;
            // 
            // labelControl157
            // 
            this.labelControl157.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl157.Location = new System.Drawing.Point(100, 68);
            this.labelControl157.Name = "labelControl157";
            this.labelControl157.Size = new System.Drawing.Size(112, 13);
            this.labelControl157.TabIndex = 41;
            this.labelControl157.Text = "Above liability:";
            // 
            // chkHorseFixedBSPLiability
            // 
            this.chkHorseFixedBSPLiability.Location = new System.Drawing.Point(163, 46);
            this.chkHorseFixedBSPLiability.Name = "chkHorseFixedBSPLiability";
            this.chkHorseFixedBSPLiability.Properties.Caption = "Fixed";
            this.chkHorseFixedBSPLiability.Size = new System.Drawing.Size(53, 19);
            this.chkHorseFixedBSPLiability.TabIndex = 40;
            // 
            // txtHorseBSPMaxLiability
            // 
            this.txtHorseBSPMaxLiability.EditValue = "0.00";
            this.txtHorseBSPMaxLiability.Enabled = false;
            this.txtHorseBSPMaxLiability.Location = new System.Drawing.Point(166, 26);
            this.txtHorseBSPMaxLiability.Name = "txtHorseBSPMaxLiability";
            this.txtHorseBSPMaxLiability.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseBSPMaxLiability.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseBSPMaxLiability.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseBSPMaxLiability.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseBSPMaxLiability.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseBSPMaxLiability.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseBSPMaxLiability.Size = new System.Drawing.Size(47, 20);
            this.txtHorseBSPMaxLiability.TabIndex = 39;
            this.txtHorseBSPMaxLiability.Validating += new System.ComponentModel.CancelEventHandler(this.txtBSPLiability_Validating);
            // 
            // labelControl148
            // 
            this.labelControl148.Appearance.Options.UseTextOptions = true;
            this.labelControl148.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl148.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl148.Location = new System.Drawing.Point(109, 29);
            this.labelControl148.Name = "labelControl148";
            this.labelControl148.Size = new System.Drawing.Size(55, 13);
            this.labelControl148.TabIndex = 38;
            this.labelControl148.Text = "Liability:";
            // 
            // txtHorseBSPOddsLimit
            // 
            this.txtHorseBSPOddsLimit.EditValue = "0.00";
            this.txtHorseBSPOddsLimit.Location = new System.Drawing.Point(59, 26);
            this.txtHorseBSPOddsLimit.Name = "txtHorseBSPOddsLimit";
            this.txtHorseBSPOddsLimit.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseBSPOddsLimit.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseBSPOddsLimit.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHorseBSPOddsLimit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHorseBSPOddsLimit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseBSPOddsLimit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseBSPOddsLimit.Size = new System.Drawing.Size(47, 20);
            this.txtHorseBSPOddsLimit.TabIndex = 37;
            this.txtHorseBSPOddsLimit.Validating += new System.ComponentModel.CancelEventHandler(this.txtBSPOdds_Validating);
            // 
            // labelControl75
            // 
            this.labelControl75.Appearance.Options.UseTextOptions = true;
            this.labelControl75.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl75.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl75.Location = new System.Drawing.Point(5, 29);
            this.labelControl75.Name = "labelControl75";
            this.labelControl75.Size = new System.Drawing.Size(52, 13);
            this.labelControl75.TabIndex = 36;
            this.labelControl75.Text = "Odds limit:";
            // 
            // rgHorseBSPMin
            // 
            this.rgHorseBSPMin.EditValue = 0;
            this.rgHorseBSPMin.Location = new System.Drawing.Point(0, 80);
            this.rgHorseBSPMin.Name = "rgHorseBSPMin";
            this.rgHorseBSPMin.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgHorseBSPMin.Properties.Appearance.Options.UseBackColor = true;
            this.rgHorseBSPMin.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgHorseBSPMin.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Discard bet"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Adjust to min")});
            this.rgHorseBSPMin.Size = new System.Drawing.Size(89, 44);
            this.rgHorseBSPMin.TabIndex = 1;
            // 
            // labelControl51
            // 
            this.labelControl51.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl51.Location = new System.Drawing.Point(5, 68);
            this.labelControl51.Name = "labelControl51";
            this.labelControl51.Size = new System.Drawing.Size(56, 13);
            this.labelControl51.TabIndex = 0;
            this.labelControl51.Text = "Below min:";
            // 
            // tpHorseDutch
            // 
            this.tpHorseDutch.Controls.Add(this.gcHorseDutchLimits);
            this.tpHorseDutch.Controls.Add(this.gcHorseDutchBook);
            this.tpHorseDutch.Controls.Add(this.chkHorseRealBSP);
            this.tpHorseDutch.Controls.Add(this.gcHorseDutchType);
            this.tpHorseDutch.Controls.Add(this.gcHorseDutchROI);
            this.tpHorseDutch.Controls.Add(this.chkHorseDutch);
            this.tpHorseDutch.Name = "tpHorseDutch";
            this.tpHorseDutch.Size = new System.Drawing.Size(614, 222);
            this.tpHorseDutch.Text = "Dutch";
            // 
            // gcHorseDutchLimits
            // 
            this.gcHorseDutchLimits.Controls.Add(this.txtHorseDutchMaxMultiplier);
            this.gcHorseDutchLimits.Controls.Add(this.labHorseDutchPrompt);
            this.gcHorseDutchLimits.Enabled = false;
            this.gcHorseDutchLimits.Location = new System.Drawing.Point(5, 80);
            this.gcHorseDutchLimits.Name = "gcHorseDutchLimits";
            this.gcHorseDutchLimits.Size = new System.Drawing.Size(127, 54);
            this.gcHorseDutchLimits.TabIndex = 50;
            this.gcHorseDutchLimits.Text = "Limits";
            // 
            // txtHorseDutchMaxMultiplier
            // 
            this.txtHorseDutchMaxMultiplier.EditValue = "3.0";
            this.txtHorseDutchMaxMultiplier.Location = new System.Drawing.Point(78, 26);
            this.txtHorseDutchMaxMultiplier.Name = "txtHorseDutchMaxMultiplier";
            this.txtHorseDutchMaxMultiplier.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseDutchMaxMultiplier.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseDutchMaxMultiplier.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseDutchMaxMultiplier.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseDutchMaxMultiplier.Size = new System.Drawing.Size(40, 20);
            this.txtHorseDutchMaxMultiplier.TabIndex = 8;
            this.txtHorseDutchMaxMultiplier.Validating += new System.ComponentModel.CancelEventHandler(this.txtDutchMultiplier_Validating);
            // 
            // labHorseDutchPrompt
            // 
            this.labHorseDutchPrompt.Location = new System.Drawing.Point(6, 29);
            this.labHorseDutchPrompt.Name = "labHorseDutchPrompt";
            this.labHorseDutchPrompt.Size = new System.Drawing.Size(69, 13);
            this.labHorseDutchPrompt.TabIndex = 7;
            this.labHorseDutchPrompt.Text = "Max multiplier:";
            // 
            // gcHorseDutchBook
            // 
            this.gcHorseDutchBook.Controls.Add(this.chkHorseDutchBookIgnore);
            this.gcHorseDutchBook.Controls.Add(this.labelControl193);
            this.gcHorseDutchBook.Controls.Add(this.txtHorseDutchLayMaxBook);
            this.gcHorseDutchBook.Controls.Add(this.txtHorseDutchLayMinBook);
            this.gcHorseDutchBook.Controls.Add(this.labelControl194);
            this.gcHorseDutchBook.Controls.Add(this.labelControl195);
            this.gcHorseDutchBook.Controls.Add(this.labelControl191);
            this.gcHorseDutchBook.Controls.Add(this.txtHorseDutchBackMaxBook);
            this.gcHorseDutchBook.Controls.Add(this.txtHorseDutchBackMinBook);
            this.gcHorseDutchBook.Controls.Add(this.labelControl192);
            this.gcHorseDutchBook.Controls.Add(this.labelControl190);
            this.gcHorseDutchBook.Enabled = false;
            this.gcHorseDutchBook.Location = new System.Drawing.Point(138, 28);
            this.gcHorseDutchBook.Name = "gcHorseDutchBook";
            this.gcHorseDutchBook.Size = new System.Drawing.Size(144, 106);
            this.gcHorseDutchBook.TabIndex = 49;
            this.gcHorseDutchBook.Text = "Book Value";
            // 
            // chkHorseDutchBookIgnore
            // 
            this.chkHorseDutchBookIgnore.Location = new System.Drawing.Point(88, 1);
            this.chkHorseDutchBookIgnore.Name = "chkHorseDutchBookIgnore";
            this.chkHorseDutchBookIgnore.Properties.Caption = "Ignore";
            this.chkHorseDutchBookIgnore.Size = new System.Drawing.Size(54, 19);
            this.chkHorseDutchBookIgnore.TabIndex = 52;
            // 
            // labelControl193
            // 
            this.labelControl193.Location = new System.Drawing.Point(72, 83);
            this.labelControl193.Name = "labelControl193";
            this.labelControl193.Size = new System.Drawing.Size(24, 13);
            this.labelControl193.TabIndex = 51;
            this.labelControl193.Text = "Max:";
            // 
            // txtHorseDutchLayMaxBook
            // 
            this.txtHorseDutchLayMaxBook.EditValue = "200.0";
            this.txtHorseDutchLayMaxBook.Location = new System.Drawing.Point(98, 80);
            this.txtHorseDutchLayMaxBook.Name = "txtHorseDutchLayMaxBook";
            this.txtHorseDutchLayMaxBook.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseDutchLayMaxBook.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseDutchLayMaxBook.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseDutchLayMaxBook.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseDutchLayMaxBook.Size = new System.Drawing.Size(40, 20);
            this.txtHorseDutchLayMaxBook.TabIndex = 50;
            this.txtHorseDutchLayMaxBook.Validating += new System.ComponentModel.CancelEventHandler(this.txtDutchLayBook_Validating);
            // 
            // txtHorseDutchLayMinBook
            // 
            this.txtHorseDutchLayMinBook.EditValue = "100.0";
            this.txtHorseDutchLayMinBook.Location = new System.Drawing.Point(28, 80);
            this.txtHorseDutchLayMinBook.Name = "txtHorseDutchLayMinBook";
            this.txtHorseDutchLayMinBook.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseDutchLayMinBook.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseDutchLayMinBook.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseDutchLayMinBook.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseDutchLayMinBook.Size = new System.Drawing.Size(40, 20);
            this.txtHorseDutchLayMinBook.TabIndex = 49;
            this.txtHorseDutchLayMinBook.Validating += new System.ComponentModel.CancelEventHandler(this.txtDutchLayBook_Validating);
            // 
            // labelControl194
            // 
            this.labelControl194.Location = new System.Drawing.Point(6, 83);
            this.labelControl194.Name = "labelControl194";
            this.labelControl194.Size = new System.Drawing.Size(20, 13);
            this.labelControl194.TabIndex = 48;
            this.labelControl194.Text = "Min:";
            // 
            // labelControl195
            // 
            this.labelControl195.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl195.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl195.Appearance.Options.UseBackColor = true;
            this.labelControl195.Appearance.Options.UseFont = true;
            this.labelControl195.Appearance.Options.UseTextOptions = true;
            this.labelControl195.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl195.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl195.Location = new System.Drawing.Point(5, 64);
            this.labelControl195.Name = "labelControl195";
            this.labelControl195.Size = new System.Drawing.Size(133, 13);
            this.labelControl195.TabIndex = 47;
            this.labelControl195.Text = "LAY";
            // 
            // labelControl191
            // 
            this.labelControl191.Location = new System.Drawing.Point(72, 44);
            this.labelControl191.Name = "labelControl191";
            this.labelControl191.Size = new System.Drawing.Size(24, 13);
            this.labelControl191.TabIndex = 46;
            this.labelControl191.Text = "Max:";
            // 
            // txtHorseDutchBackMaxBook
            // 
            this.txtHorseDutchBackMaxBook.EditValue = "100.0";
            this.txtHorseDutchBackMaxBook.Location = new System.Drawing.Point(98, 41);
            this.txtHorseDutchBackMaxBook.Name = "txtHorseDutchBackMaxBook";
            this.txtHorseDutchBackMaxBook.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseDutchBackMaxBook.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseDutchBackMaxBook.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseDutchBackMaxBook.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseDutchBackMaxBook.Size = new System.Drawing.Size(40, 20);
            this.txtHorseDutchBackMaxBook.TabIndex = 45;
            this.txtHorseDutchBackMaxBook.Validating += new System.ComponentModel.CancelEventHandler(this.txtDutchBackBook_Validating);
            // 
            // txtHorseDutchBackMinBook
            // 
            this.txtHorseDutchBackMinBook.EditValue = "1.0";
            this.txtHorseDutchBackMinBook.Location = new System.Drawing.Point(28, 41);
            this.txtHorseDutchBackMinBook.Name = "txtHorseDutchBackMinBook";
            this.txtHorseDutchBackMinBook.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseDutchBackMinBook.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseDutchBackMinBook.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseDutchBackMinBook.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseDutchBackMinBook.Size = new System.Drawing.Size(40, 20);
            this.txtHorseDutchBackMinBook.TabIndex = 44;
            this.txtHorseDutchBackMinBook.Validating += new System.ComponentModel.CancelEventHandler(this.txtDutchBackBook_Validating);
            // 
            // labelControl192
            // 
            this.labelControl192.Location = new System.Drawing.Point(6, 44);
            this.labelControl192.Name = "labelControl192";
            this.labelControl192.Size = new System.Drawing.Size(20, 13);
            this.labelControl192.TabIndex = 43;
            this.labelControl192.Text = "Min:";
            // 
            // labelControl190
            // 
            this.labelControl190.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.labelControl190.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl190.Appearance.Options.UseBackColor = true;
            this.labelControl190.Appearance.Options.UseFont = true;
            this.labelControl190.Appearance.Options.UseTextOptions = true;
            this.labelControl190.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl190.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl190.Location = new System.Drawing.Point(5, 25);
            this.labelControl190.Name = "labelControl190";
            this.labelControl190.Size = new System.Drawing.Size(133, 13);
            this.labelControl190.TabIndex = 0;
            this.labelControl190.Text = "BACK";
            // 
            // chkHorseRealBSP
            // 
            this.chkHorseRealBSP.Location = new System.Drawing.Point(366, 5);
            this.chkHorseRealBSP.Name = "chkHorseRealBSP";
            this.chkHorseRealBSP.Properties.Caption = "Use BSP";
            this.chkHorseRealBSP.Size = new System.Drawing.Size(60, 19);
            this.chkHorseRealBSP.TabIndex = 40;
            this.chkHorseRealBSP.Visible = false;
            // 
            // gcHorseDutchType
            // 
            this.gcHorseDutchType.Controls.Add(this.rgHorseDutchType);
            this.gcHorseDutchType.Enabled = false;
            this.gcHorseDutchType.Location = new System.Drawing.Point(5, 28);
            this.gcHorseDutchType.Name = "gcHorseDutchType";
            this.gcHorseDutchType.Size = new System.Drawing.Size(127, 48);
            this.gcHorseDutchType.TabIndex = 48;
            this.gcHorseDutchType.Text = "Dutch Type";
            // 
            // rgHorseDutchType
            // 
            this.rgHorseDutchType.EditValue = 0;
            this.rgHorseDutchType.Location = new System.Drawing.Point(7, 23);
            this.rgHorseDutchType.Name = "rgHorseDutchType";
            this.rgHorseDutchType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgHorseDutchType.Properties.Appearance.Options.UseBackColor = true;
            this.rgHorseDutchType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgHorseDutchType.Properties.Columns = 2;
            this.rgHorseDutchType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Stake"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Profit")});
            this.rgHorseDutchType.Size = new System.Drawing.Size(120, 22);
            this.rgHorseDutchType.TabIndex = 4;
            // 
            // gcHorseDutchROI
            // 
            this.gcHorseDutchROI.Controls.Add(this.labelControl189);
            this.gcHorseDutchROI.Controls.Add(this.txtHorseDutchMaxROI);
            this.gcHorseDutchROI.Controls.Add(this.txtHorseDutchROI);
            this.gcHorseDutchROI.Controls.Add(this.labelControl145);
            this.gcHorseDutchROI.Enabled = false;
            this.gcHorseDutchROI.Location = new System.Drawing.Point(288, 28);
            this.gcHorseDutchROI.Name = "gcHorseDutchROI";
            this.gcHorseDutchROI.Size = new System.Drawing.Size(157, 54);
            this.gcHorseDutchROI.TabIndex = 46;
            this.gcHorseDutchROI.Text = "ROI";
            // 
            // labelControl189
            // 
            this.labelControl189.Location = new System.Drawing.Point(77, 29);
            this.labelControl189.Name = "labelControl189";
            this.labelControl189.Size = new System.Drawing.Size(24, 13);
            this.labelControl189.TabIndex = 42;
            this.labelControl189.Text = "Max:";
            // 
            // txtHorseDutchMaxROI
            // 
            this.txtHorseDutchMaxROI.EditValue = "0.0";
            this.txtHorseDutchMaxROI.Location = new System.Drawing.Point(103, 26);
            this.txtHorseDutchMaxROI.Name = "txtHorseDutchMaxROI";
            this.txtHorseDutchMaxROI.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseDutchMaxROI.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseDutchMaxROI.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseDutchMaxROI.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseDutchMaxROI.Size = new System.Drawing.Size(42, 20);
            this.txtHorseDutchMaxROI.TabIndex = 41;
            this.txtHorseDutchMaxROI.Validating += new System.ComponentModel.CancelEventHandler(this.txtDutchROI_Validating);
            // 
            // txtHorseDutchROI
            // 
            this.txtHorseDutchROI.EditValue = "0.0";
            this.txtHorseDutchROI.Location = new System.Drawing.Point(28, 26);
            this.txtHorseDutchROI.Name = "txtHorseDutchROI";
            this.txtHorseDutchROI.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtHorseDutchROI.Properties.Appearance.Options.UseBackColor = true;
            this.txtHorseDutchROI.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtHorseDutchROI.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtHorseDutchROI.Size = new System.Drawing.Size(42, 20);
            this.txtHorseDutchROI.TabIndex = 18;
            this.txtHorseDutchROI.Validating += new System.ComponentModel.CancelEventHandler(this.txtDutchROI_Validating);
            // 
            // labelControl145
            // 
            this.labelControl145.Location = new System.Drawing.Point(6, 29);
            this.labelControl145.Name = "labelControl145";
            this.labelControl145.Size = new System.Drawing.Size(20, 13);
            this.labelControl145.TabIndex = 17;
            this.labelControl145.Text = "Min:";
            // 
            // chkHorseDutch
            // 
            this.chkHorseDutch.Location = new System.Drawing.Point(3, 5);
            this.chkHorseDutch.Name = "chkHorseDutch";
            this.chkHorseDutch.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.chkHorseDutch.Properties.Appearance.Options.UseForeColor = true;
            this.chkHorseDutch.Properties.Caption = "Enable Dutch betting";
            this.chkHorseDutch.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.chkHorseDutch.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkHorseDutch.Size = new System.Drawing.Size(129, 19);
            this.chkHorseDutch.TabIndex = 47;
            this.chkHorseDutch.CheckedChanged += new System.EventHandler(this.chkHorseDutch_CheckedChanged);
            // 
            // tpHorseResults
            // 
            this.tpHorseResults.Controls.Add(this.gcHorseLiveResults);
            this.tpHorseResults.Controls.Add(this.gcHorseTestResults);
            this.tpHorseResults.Name = "tpHorseResults";
            this.tpHorseResults.Size = new System.Drawing.Size(614, 222);
            this.tpHorseResults.Text = "Results";
            // 
            // gcHorseLiveResults
            // 
            this.gcHorseLiveResults.Controls.Add(this.rgHorseLiveResultsSource);
            this.gcHorseLiveResults.Location = new System.Drawing.Point(180, 3);
            this.gcHorseLiveResults.Name = "gcHorseLiveResults";
            this.gcHorseLiveResults.Size = new System.Drawing.Size(171, 96);
            this.gcHorseLiveResults.TabIndex = 1;
            this.gcHorseLiveResults.Text = "Live Mode";
            // 
            // rgHorseLiveResultsSource
            // 
            this.rgHorseLiveResultsSource.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.rgHorseLiveResultsSource.Location = new System.Drawing.Point(5, 23);
            this.rgHorseLiveResultsSource.Name = "rgHorseLiveResultsSource";
            this.rgHorseLiveResultsSource.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgHorseLiveResultsSource.Properties.Appearance.Options.UseBackColor = true;
            this.rgHorseLiveResultsSource.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgHorseLiveResultsSource.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        0,
                        0,
                        0,
                        0}), "Last Matched Odds"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        1,
                        0,
                        0,
                        0}), "Settled Market")});
            this.rgHorseLiveResultsSource.Size = new System.Drawing.Size(166, 70);
            this.rgHorseLiveResultsSource.TabIndex = 0;
            // 
            // gcHorseTestResults
            // 
            this.gcHorseTestResults.Controls.Add(this.rgHorseTestResultsSource);
            this.gcHorseTestResults.Location = new System.Drawing.Point(3, 3);
            this.gcHorseTestResults.Name = "gcHorseTestResults";
            this.gcHorseTestResults.Size = new System.Drawing.Size(171, 96);
            this.gcHorseTestResults.TabIndex = 0;
            this.gcHorseTestResults.Text = "Test Mode";
            // 
            // rgHorseTestResultsSource
            // 
            this.rgHorseTestResultsSource.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
        }
    }
}

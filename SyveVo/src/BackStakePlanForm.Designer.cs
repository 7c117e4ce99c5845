// The layout of the back stake plan dialog: the virtual bank, one group per back staking plan
// (non-recovery plans first, then the recovery plans, in the order of the plan list) and Save/Cancel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace SyveVo
{
	public partial class BackStakePlanForm
	{
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// gcVirtualBank: Virtual Bank
			this.gcVirtualBank = new GroupControl { Text = "Virtual Bank", Location = new Point(8, 8), Size = new Size(440, 84), TabIndex = 0 };
			this.chkVirtualBank = new CheckEdit { Location = new Point(8, 24), Size = new Size(280, 20), TabIndex = 0 }; this.chkVirtualBank.Properties.Caption = "Use a virtual bank";
			this.label15 = new Label { Text = "Initial bank", Location = new Point(10, 53), AutoSize = true };
			this.txtInitialBank = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtInitialBank.Validating += new CancelEventHandler(this.txtInitialBank_Validating);
			this.btnResetBank = new SimpleButton { Text = "Reset Bank", Location = new Point(300, 48), Size = new Size(90, 23), TabIndex = 2 };
			this.btnResetBank.Click += new EventHandler(this.btnResetBank_Click);
			this.gcVirtualBank.Controls.AddRange(new Control[] { this.chkVirtualBank, this.label15, this.txtInitialBank, this.btnResetBank });

			// gcLevel: Level
			this.gcLevel = new GroupControl { Text = "Level", Location = new Point(0, 0), Size = new Size(400, 58), TabIndex = 0 };
			this.label1 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtLevelStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtLevelStake.Validating += new CancelEventHandler(this.txtLevelStake_Validating);
			this.gcLevel.Controls.AddRange(new Control[] { this.label1, this.txtLevelStake });

			// gcFixedPct: Fixed %
			this.gcFixedPct = new GroupControl { Text = "Fixed %", Location = new Point(0, 64), Size = new Size(400, 84), TabIndex = 1 };
			this.label6 = new Label { Text = "% of bank", Location = new Point(10, 27), AutoSize = true };
			this.txtFixedPctStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtFixedPctStake.Validating += new CancelEventHandler(this.txtFixedPctStake_Validating);
			this.chkFixedPctRatchet = new CheckEdit { Location = new Point(8, 50), Size = new Size(280, 20), TabIndex = 1 }; this.chkFixedPctRatchet.Properties.Caption = "Ratchet";
			this.gcFixedPct.Controls.AddRange(new Control[] { this.label6, this.txtFixedPctStake, this.chkFixedPctRatchet });

			// gcFixedProfit: Fixed Profit
			this.gcFixedProfit = new GroupControl { Text = "Fixed Profit", Location = new Point(0, 154), Size = new Size(400, 58), TabIndex = 2 };
			this.label28 = new Label { Text = "Profit", Location = new Point(10, 27), AutoSize = true };
			this.txtFixedProfitStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtFixedProfitStake.Validating += new CancelEventHandler(this.txtFixedProfitStake_Validating);
			this.gcFixedProfit.Controls.AddRange(new Control[] { this.label28, this.txtFixedProfitStake });

			// groupControl1: % Profit
			this.groupControl1 = new GroupControl { Text = "% Profit", Location = new Point(0, 218), Size = new Size(400, 84), TabIndex = 3 };
			this.label3 = new Label { Text = "% of bank", Location = new Point(10, 27), AutoSize = true };
			this.txtPctProfitStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtPctProfitStake.Validating += new CancelEventHandler(this.txtPctProfitStake_Validating);
			this.chkPctProfitRatchet = new CheckEdit { Location = new Point(8, 50), Size = new Size(280, 20), TabIndex = 1 }; this.chkPctProfitRatchet.Properties.Caption = "Ratchet";
			this.groupControl1.Controls.AddRange(new Control[] { this.label3, this.txtPctProfitStake, this.chkPctProfitRatchet });

			// gcKelly: Kelly
			this.gcKelly = new GroupControl { Text = "Kelly", Location = new Point(0, 308), Size = new Size(400, 84), TabIndex = 4 };
			this.label46 = new Label { Text = "Edge %", Location = new Point(10, 27), AutoSize = true };
			this.txtKellyEdgePct = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtKellyEdgePct.Validating += new CancelEventHandler(this.txtKellyEdgePct_Validating);
			this.label43 = new Label { Text = "Divisor", Location = new Point(10, 53), AutoSize = true };
			this.cbKellyDivisor = new ComboBoxEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 }; this.cbKellyDivisor.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbKellyDivisor.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.gcKelly.Controls.AddRange(new Control[] { this.label46, this.txtKellyEdgePct, this.label43, this.cbKellyDivisor });

			// gcSecure: Secure
			this.gcSecure = new GroupControl { Text = "Secure", Location = new Point(0, 398), Size = new Size(400, 396), TabIndex = 5 };
			this.label20 = new Label { Text = "Maximum stake", Location = new Point(10, 27), AutoSize = true };
			this.txtSecureMaxStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtSecureMaxStake.Validating += new CancelEventHandler(this.txtSecureMaxStake_Validating);
			this.label24 = new Label { Text = "Odds below 2.1: win %", Location = new Point(10, 53), AutoSize = true };
			this.txtSecure21 = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtSecure21.Validating += new CancelEventHandler(this.txtSecurePct_Validating);
			this.label18 = new Label { Text = "Odds 2.1 to 2.2: win %", Location = new Point(10, 79), AutoSize = true };
			this.txtSecure22 = new TextEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.txtSecure22.Validating += new CancelEventHandler(this.txtSecurePct_Validating);
			this.label39 = new Label { Text = "Odds 2.2 to 2.3: win %", Location = new Point(10, 105), AutoSize = true };
			this.txtSecure23 = new TextEdit { Location = new Point(200, 102), Size = new Size(90, 20), TabIndex = 3 };
			this.txtSecure23.Validating += new CancelEventHandler(this.txtSecurePct_Validating);
			this.label37 = new Label { Text = "Odds 2.3 to 2.6: win %", Location = new Point(10, 131), AutoSize = true };
			this.txtSecure26 = new TextEdit { Location = new Point(200, 128), Size = new Size(90, 20), TabIndex = 4 };
			this.txtSecure26.Validating += new CancelEventHandler(this.txtSecurePct_Validating);
			this.label36 = new Label { Text = "Odds 2.6 to 3.0: win %", Location = new Point(10, 157), AutoSize = true };
			this.txtSecure30 = new TextEdit { Location = new Point(200, 154), Size = new Size(90, 20), TabIndex = 5 };
			this.txtSecure30.Validating += new CancelEventHandler(this.txtSecurePct_Validating);
			this.label35 = new Label { Text = "Odds 3.0 to 3.2: win %", Location = new Point(10, 183), AutoSize = true };
			this.txtSecure32 = new TextEdit { Location = new Point(200, 180), Size = new Size(90, 20), TabIndex = 6 };
			this.txtSecure32.Validating += new CancelEventHandler(this.txtSecurePct_Validating);
			this.label34 = new Label { Text = "Odds 3.2 to 3.5: win %", Location = new Point(10, 209), AutoSize = true };
			this.txtSecure35 = new TextEdit { Location = new Point(200, 206), Size = new Size(90, 20), TabIndex = 7 };
			this.txtSecure35.Validating += new CancelEventHandler(this.txtSecurePct_Validating);
			this.label33 = new Label { Text = "Odds 3.5 to 4.0: win %", Location = new Point(10, 235), AutoSize = true };
			this.txtSecure40 = new TextEdit { Location = new Point(200, 232), Size = new Size(90, 20), TabIndex = 8 };
			this.txtSecure40.Validating += new CancelEventHandler(this.txtSecurePct_Validating);
			this.label32 = new Label { Text = "Odds 4.0 to 4.5: win %", Location = new Point(10, 261), AutoSize = true };
			this.txtSecure45 = new TextEdit { Location = new Point(200, 258), Size = new Size(90, 20), TabIndex = 9 };
			this.txtSecure45.Validating += new CancelEventHandler(this.txtSecurePct_Validating);
			this.label31 = new Label { Text = "Odds 4.5 to 5.5: win %", Location = new Point(10, 287), AutoSize = true };
			this.txtSecure55 = new TextEdit { Location = new Point(200, 284), Size = new Size(90, 20), TabIndex = 10 };
			this.txtSecure55.Validating += new CancelEventHandler(this.txtSecurePct_Validating);
			this.label30 = new Label { Text = "Odds 5.5 to 7.0: win %", Location = new Point(10, 313), AutoSize = true };
			this.txtSecure70 = new TextEdit { Location = new Point(200, 310), Size = new Size(90, 20), TabIndex = 11 };
			this.txtSecure70.Validating += new CancelEventHandler(this.txtSecurePct_Validating);
			this.label27 = new Label { Text = "Odds 7.0 to 13.0: win %", Location = new Point(10, 339), AutoSize = true };
			this.txtSecure130 = new TextEdit { Location = new Point(200, 336), Size = new Size(90, 20), TabIndex = 12 };
			this.txtSecure130.Validating += new CancelEventHandler(this.txtSecurePct_Validating);
			this.label26 = new Label { Text = "Odds 13.0 and over: win %", Location = new Point(10, 365), AutoSize = true };
			this.txtSecure130Plus = new TextEdit { Location = new Point(200, 362), Size = new Size(90, 20), TabIndex = 13 };
			this.txtSecure130Plus.Validating += new CancelEventHandler(this.txtSecurePct_Validating);
			this.gcSecure.Controls.AddRange(new Control[] { this.label20, this.txtSecureMaxStake, this.label24, this.txtSecure21, this.label18, this.txtSecure22, this.label39, this.txtSecure23, this.label37, this.txtSecure26, this.label36, this.txtSecure30, this.label35, this.txtSecure32, this.label34, this.txtSecure35, this.label33, this.txtSecure40, this.label32, this.txtSecure45, this.label31, this.txtSecure55, this.label30, this.txtSecure70, this.label27, this.txtSecure130, this.label26, this.txtSecure130Plus });

			// groupControl3: Banded
			this.groupControl3 = new GroupControl { Text = "Banded", Location = new Point(0, 800), Size = new Size(400, 370), TabIndex = 6 };
			this.label48 = new Label { Text = "Stake type", Location = new Point(10, 27), AutoSize = true };
			this.cbBandedStakeType = new ComboBoxEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 }; this.cbBandedStakeType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbBandedStakeType.Properties.Items.AddRange(new object[] { "Stake", "% of Bank" });
			this.label47 = new Label { Text = "Stake (or % of bank)", Location = new Point(10, 53), AutoSize = true };
			this.txtBandedStake = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtBandedStake.Validating += new CancelEventHandler(this.txtBandedStake_Validating);
			this.label61 = new Label { Text = "Odds below        Stake %", Location = new Point(200, 79), AutoSize = true };
			this.label52 = new Label { Text = "Band 1", Location = new Point(10, 105), AutoSize = true };
			this.txtBandedOdds1 = new TextEdit { Location = new Point(200, 102), Size = new Size(70, 20), TabIndex = 2 };
			this.txtBandedOdds1.Validating += new CancelEventHandler(this.txtBandedOdds_Validating);
			this.txtBandedPct1 = new TextEdit { Location = new Point(290, 102), Size = new Size(70, 20), TabIndex = 3 };
			this.txtBandedPct1.Validating += new CancelEventHandler(this.txtBandedPct_Validating);
			this.label60 = new Label { Text = "Band 2", Location = new Point(10, 131), AutoSize = true };
			this.txtBandedOdds2 = new TextEdit { Location = new Point(200, 128), Size = new Size(70, 20), TabIndex = 4 };
			this.txtBandedOdds2.Validating += new CancelEventHandler(this.txtBandedOdds_Validating);
			this.txtBandedPct2 = new TextEdit { Location = new Point(290, 128), Size = new Size(70, 20), TabIndex = 5 };
			this.txtBandedPct2.Validating += new CancelEventHandler(this.txtBandedPct_Validating);
			this.label59 = new Label { Text = "Band 3", Location = new Point(10, 157), AutoSize = true };
			this.txtBandedOdds3 = new TextEdit { Location = new Point(200, 154), Size = new Size(70, 20), TabIndex = 6 };
			this.txtBandedOdds3.Validating += new CancelEventHandler(this.txtBandedOdds_Validating);
			this.txtBandedPct3 = new TextEdit { Location = new Point(290, 154), Size = new Size(70, 20), TabIndex = 7 };
			this.txtBandedPct3.Validating += new CancelEventHandler(this.txtBandedPct_Validating);
			this.label58 = new Label { Text = "Band 4", Location = new Point(10, 183), AutoSize = true };
			this.txtBandedOdds4 = new TextEdit { Location = new Point(200, 180), Size = new Size(70, 20), TabIndex = 8 };
			this.txtBandedOdds4.Validating += new CancelEventHandler(this.txtBandedOdds_Validating);
			this.txtBandedPct4 = new TextEdit { Location = new Point(290, 180), Size = new Size(70, 20), TabIndex = 9 };
			this.txtBandedPct4.Validating += new CancelEventHandler(this.txtBandedPct_Validating);
			this.label57 = new Label { Text = "Band 5", Location = new Point(10, 209), AutoSize = true };
			this.txtBandedOdds5 = new TextEdit { Location = new Point(200, 206), Size = new Size(70, 20), TabIndex = 10 };
			this.txtBandedOdds5.Validating += new CancelEventHandler(this.txtBandedOdds_Validating);
			this.txtBandedPct5 = new TextEdit { Location = new Point(290, 206), Size = new Size(70, 20), TabIndex = 11 };
			this.txtBandedPct5.Validating += new CancelEventHandler(this.txtBandedPct_Validating);
			this.label56 = new Label { Text = "Band 6", Location = new Point(10, 235), AutoSize = true };
			this.txtBandedOdds6 = new TextEdit { Location = new Point(200, 232), Size = new Size(70, 20), TabIndex = 12 };
			this.txtBandedOdds6.Validating += new CancelEventHandler(this.txtBandedOdds_Validating);
			this.txtBandedPct6 = new TextEdit { Location = new Point(290, 232), Size = new Size(70, 20), TabIndex = 13 };
			this.txtBandedPct6.Validating += new CancelEventHandler(this.txtBandedPct_Validating);
			this.label55 = new Label { Text = "Band 7", Location = new Point(10, 261), AutoSize = true };
			this.txtBandedOdds7 = new TextEdit { Location = new Point(200, 258), Size = new Size(70, 20), TabIndex = 14 };
			this.txtBandedOdds7.Validating += new CancelEventHandler(this.txtBandedOdds_Validating);
			this.txtBandedPct7 = new TextEdit { Location = new Point(290, 258), Size = new Size(70, 20), TabIndex = 15 };
			this.txtBandedPct7.Validating += new CancelEventHandler(this.txtBandedPct_Validating);
			this.label54 = new Label { Text = "Band 8", Location = new Point(10, 287), AutoSize = true };
			this.txtBandedOdds8 = new TextEdit { Location = new Point(200, 284), Size = new Size(70, 20), TabIndex = 16 };
			this.txtBandedOdds8.Validating += new CancelEventHandler(this.txtBandedOdds_Validating);
			this.txtBandedPct8 = new TextEdit { Location = new Point(290, 284), Size = new Size(70, 20), TabIndex = 17 };
			this.txtBandedPct8.Validating += new CancelEventHandler(this.txtBandedPct_Validating);
			this.label53 = new Label { Text = "Band 9", Location = new Point(10, 313), AutoSize = true };
			this.txtBandedOdds9 = new TextEdit { Location = new Point(200, 310), Size = new Size(70, 20), TabIndex = 18 };
			this.txtBandedOdds9.Validating += new CancelEventHandler(this.txtBandedOdds_Validating);
			this.txtBandedPct9 = new TextEdit { Location = new Point(290, 310), Size = new Size(70, 20), TabIndex = 19 };
			this.txtBandedPct9.Validating += new CancelEventHandler(this.txtBandedPct_Validating);
			this.label14 = new Label { Text = "Band 10: all higher odds", Location = new Point(10, 339), AutoSize = true };
			this.txtBandedPct10 = new TextEdit { Location = new Point(290, 336), Size = new Size(70, 20), TabIndex = 20 };
			this.txtBandedPct10.Validating += new CancelEventHandler(this.txtBandedPct_Validating);
			this.groupControl3.Controls.AddRange(new Control[] { this.label48, this.cbBandedStakeType, this.label47, this.txtBandedStake, this.label61, this.label52, this.txtBandedOdds1, this.txtBandedPct1, this.label60, this.txtBandedOdds2, this.txtBandedPct2, this.label59, this.txtBandedOdds3, this.txtBandedPct3, this.label58, this.txtBandedOdds4, this.txtBandedPct4, this.label57, this.txtBandedOdds5, this.txtBandedPct5, this.label56, this.txtBandedOdds6, this.txtBandedPct6, this.label55, this.txtBandedOdds7, this.txtBandedPct7, this.label54, this.txtBandedOdds8, this.txtBandedPct8, this.label53, this.txtBandedOdds9, this.txtBandedPct9, this.label14, this.txtBandedPct10 });

			// gcPctRecovery: % Recovery
			this.gcPctRecovery = new GroupControl { Text = "% Recovery", Location = new Point(0, 0), Size = new Size(400, 240), TabIndex = 0 };
			this.label38 = new Label { Text = "Stake type", Location = new Point(10, 27), AutoSize = true };
			this.cbPctRecoveryStakeType = new ComboBoxEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 }; this.cbPctRecoveryStakeType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbPctRecoveryStakeType.Properties.Items.AddRange(new object[] { "Stake", "% of Bank", "Target Profit" });
			this.cbPctRecoveryStakeType.SelectedIndexChanged += new EventHandler(this.cbPctRecoveryStakeType_SelectedIndexChanged);
			this.label9 = new Label { Text = "Stake (% of bank, target profit)", Location = new Point(10, 53), AutoSize = true };
			this.txtPctRecoveryStake = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtPctRecoveryStake.Validating += new CancelEventHandler(this.txtPctRecoveryStake_Validating);
			this.label13 = new Label { Text = "% of losses to recover", Location = new Point(10, 79), AutoSize = true };
			this.txtPctRecoveryStakePct = new TextEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.txtPctRecoveryStakePct.Validating += new CancelEventHandler(this.txtPctRecoveryStakePct_Validating);
			this.label8 = new Label { Text = "Recover over (races)", Location = new Point(10, 105), AutoSize = true };
			this.cbPctRecoveryRecoverOver = new ComboBoxEdit { Location = new Point(200, 102), Size = new Size(90, 20), TabIndex = 3 };
			this.cbPctRecoveryRecoverOver.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.label10 = new Label { Text = "Recovery attempts", Location = new Point(10, 131), AutoSize = true };
			this.cbPctRecoveryMaxCycles = new ComboBoxEdit { Location = new Point(200, 128), Size = new Size(90, 20), TabIndex = 4 };
			this.cbPctRecoveryMaxCycles.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.chkPctRecoveryAddToStake = new CheckEdit { Location = new Point(8, 154), Size = new Size(280, 20), TabIndex = 5 }; this.chkPctRecoveryAddToStake.Properties.Caption = "Add the recovery to the stake (recover aim)";
			this.chkPctRecoveryRatchet = new CheckEdit { Location = new Point(8, 180), Size = new Size(280, 20), TabIndex = 6 }; this.chkPctRecoveryRatchet.Properties.Caption = "Ratchet";
			this.chkPctRecoveryProfitPerRace = new CheckEdit { Location = new Point(8, 206), Size = new Size(280, 20), TabIndex = 7 }; this.chkPctRecoveryProfitPerRace.Properties.Caption = "Profit per race";
			this.gcPctRecovery.Controls.AddRange(new Control[] { this.label38, this.cbPctRecoveryStakeType, this.label9, this.txtPctRecoveryStake, this.label13, this.txtPctRecoveryStakePct, this.label8, this.cbPctRecoveryRecoverOver, this.label10, this.cbPctRecoveryMaxCycles, this.chkPctRecoveryAddToStake, this.chkPctRecoveryRatchet, this.chkPctRecoveryProfitPerRace });

			// gcFibonacci: Fibonacci
			this.gcFibonacci = new GroupControl { Text = "Fibonacci", Location = new Point(0, 246), Size = new Size(400, 110), TabIndex = 1 };
			this.label12 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtFibonacciStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtFibonacciStake.Validating += new CancelEventHandler(this.txtFibonacciStake_Validating);
			this.label22 = new Label { Text = "Sequence length", Location = new Point(10, 53), AutoSize = true };
			this.cbFibonacciSeqLen = new ComboBoxEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.cbFibonacciSeqLen.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15" });
			this.chkFibonacciReset = new CheckEdit { Location = new Point(8, 76), Size = new Size(280, 20), TabIndex = 2 }; this.chkFibonacciReset.Properties.Caption = "Reset at end of sequence";
			this.gcFibonacci.Controls.AddRange(new Control[] { this.label12, this.txtFibonacciStake, this.label22, this.cbFibonacciSeqLen, this.chkFibonacciReset });

			// gc1326: 1326
			this.gc1326 = new GroupControl { Text = "1326", Location = new Point(0, 362), Size = new Size(400, 110), TabIndex = 2 };
			this.label29 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txt1326Stake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txt1326Stake.Validating += new CancelEventHandler(this.txt1326Stake_Validating);
			this.label25 = new Label { Text = "Mode", Location = new Point(10, 53), AutoSize = true };
			this.cb1326Mode = new ComboBoxEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 }; this.cb1326Mode.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cb1326Mode.Properties.Items.AddRange(new object[] { "1-3-2-6" });
			this.chk1326Ratchet = new CheckEdit { Location = new Point(8, 76), Size = new Size(280, 20), TabIndex = 2 }; this.chk1326Ratchet.Properties.Caption = "Ratchet";
			this.gc1326.Controls.AddRange(new Control[] { this.label29, this.txt1326Stake, this.label25, this.cb1326Mode, this.chk1326Ratchet });

			// groupControl2: XYZ
			this.groupControl2 = new GroupControl { Text = "XYZ", Location = new Point(0, 478), Size = new Size(400, 162), TabIndex = 3 };
			this.label17 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtXYZStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtXYZStake.Validating += new CancelEventHandler(this.txtXYZStake_Validating);
			this.label19 = new Label { Text = "Sequence (e.g. 1|2|3)", Location = new Point(10, 53), AutoSize = true };
			this.txtXYZSequence = new TextEdit { Location = new Point(200, 50), Size = new Size(180, 20), TabIndex = 1 };
			this.txtXYZSequence.Validating += new CancelEventHandler(this.txtXYZSequence_Validating);
			this.label21 = new Label { Text = "On win", Location = new Point(10, 79), AutoSize = true };
			this.cbXYZOnWin = new ComboBoxEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 }; this.cbXYZOnWin.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbXYZOnWin.Properties.Items.AddRange(new object[] { "No change", "Up 1", "Up 2", "Up 3", "Down 1", "Down 2", "Down 3", "Restart", "Up 4", "Up 5", "Down 4", "Down 5" });
			this.label23 = new Label { Text = "On loss", Location = new Point(10, 105), AutoSize = true };
			this.cbXYZOnLoss = new ComboBoxEdit { Location = new Point(200, 102), Size = new Size(90, 20), TabIndex = 3 }; this.cbXYZOnLoss.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbXYZOnLoss.Properties.Items.AddRange(new object[] { "No change", "Up 1", "Up 2", "Up 3", "Down 1", "Down 2", "Down 3", "Restart", "Up 4", "Up 5", "Down 4", "Down 5" });
			this.label40 = new Label { Text = "At top of sequence", Location = new Point(10, 131), AutoSize = true };
			this.cbXYZAtTop = new ComboBoxEdit { Location = new Point(200, 128), Size = new Size(90, 20), TabIndex = 4 }; this.cbXYZAtTop.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbXYZAtTop.Properties.Items.AddRange(new object[] { "Restart", "Back 1", "Back 2", "Back 3", "Stay at top", "Back 4", "Back 5" });
			this.groupControl2.Controls.AddRange(new Control[] { this.label17, this.txtXYZStake, this.label19, this.txtXYZSequence, this.label21, this.cbXYZOnWin, this.label23, this.cbXYZOnLoss, this.label40, this.cbXYZAtTop });

			// gcBookiesBank: Bookies Bank
			this.gcBookiesBank = new GroupControl { Text = "Bookies Bank", Location = new Point(0, 646), Size = new Size(400, 84), TabIndex = 4 };
			this.label2 = new Label { Text = "Bank", Location = new Point(10, 27), AutoSize = true };
			this.txtBookiesBank = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtBookiesBank.Validating += new CancelEventHandler(this.txtBookiesBank_Validating);
			this.label42 = new Label { Text = "% of bank", Location = new Point(10, 53), AutoSize = true };
			this.txtBookiesBankPct = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtBookiesBankPct.Validating += new CancelEventHandler(this.txtBookiesBankPct_Validating);
			this.gcBookiesBank.Controls.AddRange(new Control[] { this.label2, this.txtBookiesBank, this.label42, this.txtBookiesBankPct });

			// gcLP28: LP28
			this.gcLP28 = new GroupControl { Text = "LP28", Location = new Point(0, 736), Size = new Size(400, 58), TabIndex = 5 };
			this.label41 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtLP28DefaultStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtLP28DefaultStake.Validating += new CancelEventHandler(this.txtLP28DefaultStake_Validating);
			this.gcLP28.Controls.AddRange(new Control[] { this.label41, this.txtLP28DefaultStake });

			// gcSquareRoot: Square Root
			this.gcSquareRoot = new GroupControl { Text = "Square Root", Location = new Point(0, 800), Size = new Size(400, 58), TabIndex = 6 };
			this.label16 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtSquareRootStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtSquareRootStake.Validating += new CancelEventHandler(this.txtSquareRootStake_Validating);
			this.gcSquareRoot.Controls.AddRange(new Control[] { this.label16, this.txtSquareRootStake });

			// gcPro: Pro
			this.gcPro = new GroupControl { Text = "Pro", Location = new Point(0, 864), Size = new Size(400, 110), TabIndex = 7 };
			this.label4 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtProStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtProStake.Validating += new CancelEventHandler(this.txtProStake_Validating);
			this.label44 = new Label { Text = "Points per race", Location = new Point(10, 53), AutoSize = true };
			this.cbProPtsPerRace = new ComboBoxEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 }; this.cbProPtsPerRace.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbProPtsPerRace.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.label11 = new Label { Text = "Divisor", Location = new Point(10, 79), AutoSize = true };
			this.txtProDivisor = new TextEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.txtProDivisor.Validating += new CancelEventHandler(this.txtProDivisor_Validating);
			this.gcPro.Controls.AddRange(new Control[] { this.label4, this.txtProStake, this.label44, this.cbProPtsPerRace, this.label11, this.txtProDivisor });

			// gcDalembert: D'alembert
			this.gcDalembert = new GroupControl { Text = "D'alembert", Location = new Point(0, 980), Size = new Size(400, 84), TabIndex = 8 };
			this.label50 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtDalembertStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtDalembertStake.Validating += new CancelEventHandler(this.txtDalembertStake_Validating);
			this.label51 = new Label { Text = "Sequence length", Location = new Point(10, 53), AutoSize = true };
			this.cbDalembertSeqLength = new ComboBoxEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 }; this.cbDalembertSeqLength.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbDalembertSeqLength.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15" });
			this.gcDalembert.Controls.AddRange(new Control[] { this.label50, this.txtDalembertStake, this.label51, this.cbDalembertSeqLength });

			// gcLabouchere: Labouchere
			this.gcLabouchere = new GroupControl { Text = "Labouchere", Location = new Point(0, 1070), Size = new Size(400, 162), TabIndex = 9 };
			this.label45 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtLabouchereStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtLabouchereStake.Validating += new CancelEventHandler(this.txtLabouchereStake_Validating);
			this.label49 = new Label { Text = "Sequence (e.g. 1|2|3)", Location = new Point(10, 53), AutoSize = true };
			this.txtLabouchereSeq = new TextEdit { Location = new Point(200, 50), Size = new Size(180, 20), TabIndex = 1 };
			this.txtLabouchereSeq.Validating += new CancelEventHandler(this.txtLabouchereSeq_Validating);
			this.label67 = new Label { Text = "Max units", Location = new Point(10, 79), AutoSize = true };
			this.txtLabouchereMaxUnits = new TextEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.txtLabouchereMaxUnits.Validating += new CancelEventHandler(this.txtLabouchereMaxUnits_Validating);
			this.chkLabouchereReverse = new CheckEdit { Location = new Point(8, 102), Size = new Size(280, 20), TabIndex = 3 }; this.chkLabouchereReverse.Properties.Caption = "Reverse";
			this.chkLabouchereNoSingleSeq = new CheckEdit { Location = new Point(8, 128), Size = new Size(280, 20), TabIndex = 4 }; this.chkLabouchereNoSingleSeq.Properties.Caption = "Ignore single sequence";
			this.gcLabouchere.Controls.AddRange(new Control[] { this.label45, this.txtLabouchereStake, this.label49, this.txtLabouchereSeq, this.label67, this.txtLabouchereMaxUnits, this.chkLabouchereReverse, this.chkLabouchereNoSingleSeq });

			// gcPriceDivisor: Price Divisor
			this.gcPriceDivisor = new GroupControl { Text = "Price Divisor", Location = new Point(0, 1238), Size = new Size(400, 110), TabIndex = 10 };
			this.label64 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtPriceDivisorStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtPriceDivisorStake.Validating += new CancelEventHandler(this.txtPriceDivisorStake_Validating);
			this.label65 = new Label { Text = "Odds limit", Location = new Point(10, 53), AutoSize = true };
			this.txtPriceDivisorOddsLimit = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtPriceDivisorOddsLimit.Validating += new CancelEventHandler(this.txtPriceDivisorOddsLimit_Validating);
			this.label66 = new Label { Text = "Divisor limit", Location = new Point(10, 79), AutoSize = true };
			this.txtPriceDivisorDivLimit = new TextEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.txtPriceDivisorDivLimit.Validating += new CancelEventHandler(this.txtPriceDivisorDivLimit_Validating);
			this.gcPriceDivisor.Controls.AddRange(new Control[] { this.label64, this.txtPriceDivisorStake, this.label65, this.txtPriceDivisorOddsLimit, this.label66, this.txtPriceDivisorDivLimit });

			// gcPctUpDown: % Up Down
			this.gcPctUpDown = new GroupControl { Text = "% Up Down", Location = new Point(0, 1354), Size = new Size(400, 136), TabIndex = 11 };
			this.label62 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtPctUpDownStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtPctUpDownStake.Validating += new CancelEventHandler(this.txtPctUpDownStake_Validating);
			this.label68 = new Label { Text = "On win: change %", Location = new Point(10, 53), AutoSize = true };
			this.txtPctUpDownOnWin = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtPctUpDownOnWin.Validating += new CancelEventHandler(this.txtPctUpDownOnWin_Validating);
			this.label69 = new Label { Text = "On loss: change %", Location = new Point(10, 79), AutoSize = true };
			this.txtPctUpDownOnLoss = new TextEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.txtPctUpDownOnLoss.Validating += new CancelEventHandler(this.txtPctUpDownOnLoss_Validating);
			this.chkPctUpDownBelowDefault = new CheckEdit { Location = new Point(8, 102), Size = new Size(280, 20), TabIndex = 3 }; this.chkPctUpDownBelowDefault.Properties.Caption = "Allow stakes below the default";
			this.gcPctUpDown.Controls.AddRange(new Control[] { this.label62, this.txtPctUpDownStake, this.label68, this.txtPctUpDownOnWin, this.label69, this.txtPctUpDownOnLoss, this.chkPctUpDownBelowDefault });

			// groupControl4: Rolling
			this.groupControl4 = new GroupControl { Text = "Rolling", Location = new Point(0, 1496), Size = new Size(400, 136), TabIndex = 12 };
			this.label70 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtRollingStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtRollingStake.Validating += new CancelEventHandler(this.txtRollingStake_Validating);
			this.label71 = new Label { Text = "Max rolls", Location = new Point(10, 53), AutoSize = true };
			this.cbRollingMaxRolls = new ComboBoxEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 }; this.cbRollingMaxRolls.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbRollingMaxRolls.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.chkRollingStakePerRace = new CheckEdit { Location = new Point(8, 76), Size = new Size(280, 20), TabIndex = 2 }; this.chkRollingStakePerRace.Properties.Caption = "Stake per race";
			this.label72 = new Label { Text = "Max stake", Location = new Point(10, 105), AutoSize = true };
			this.txtRollingMaxStake = new TextEdit { Location = new Point(200, 102), Size = new Size(90, 20), TabIndex = 3 };
			this.txtRollingMaxStake.Validating += new CancelEventHandler(this.txtRollingMaxStake_Validating);
			this.groupControl4.Controls.AddRange(new Control[] { this.label70, this.txtRollingStake, this.label71, this.cbRollingMaxRolls, this.chkRollingStakePerRace, this.label72, this.txtRollingMaxStake });

			// gc1to4: 1-4
			this.gc1to4 = new GroupControl { Text = "1-4", Location = new Point(0, 1638), Size = new Size(400, 58), TabIndex = 13 };
			this.label74 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtBack14Stake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtBack14Stake.Validating += new CancelEventHandler(this.txtBack14Stake_Validating);
			this.gc1to4.Controls.AddRange(new Control[] { this.label74, this.txtBack14Stake });

			// gcXYZThreshold: XYZ Threshold
			this.gcXYZThreshold = new GroupControl { Text = "XYZ Threshold", Location = new Point(0, 1702), Size = new Size(400, 188), TabIndex = 14 };
			this.label80 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtXYZThresholdStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtXYZThresholdStake.Validating += new CancelEventHandler(this.txtXYZThresholdStake_Validating);
			this.label75 = new Label { Text = "Sequence (e.g. 1|2|3)", Location = new Point(10, 53), AutoSize = true };
			this.txtXYZThresholdSequence = new TextEdit { Location = new Point(200, 50), Size = new Size(180, 20), TabIndex = 1 };
			this.txtXYZThresholdSequence.Validating += new CancelEventHandler(this.txtXYZThresholdSequence_Validating);
			this.label76 = new Label { Text = "On win", Location = new Point(10, 79), AutoSize = true };
			this.cbXYZThresholdOnWin = new ComboBoxEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 }; this.cbXYZThresholdOnWin.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbXYZThresholdOnWin.Properties.Items.AddRange(new object[] { "No change", "Up 1", "Up 2", "Up 3", "Down 1", "Down 2", "Down 3", "Restart", "Up 4", "Up 5", "Down 4", "Down 5" });
			this.label77 = new Label { Text = "On loss", Location = new Point(10, 105), AutoSize = true };
			this.cbXYZThresholdOnLoss = new ComboBoxEdit { Location = new Point(200, 102), Size = new Size(90, 20), TabIndex = 3 }; this.cbXYZThresholdOnLoss.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbXYZThresholdOnLoss.Properties.Items.AddRange(new object[] { "No change", "Up 1", "Up 2", "Up 3", "Down 1", "Down 2", "Down 3", "Restart", "Up 4", "Up 5", "Down 4", "Down 5" });
			this.label78 = new Label { Text = "At top of sequence", Location = new Point(10, 131), AutoSize = true };
			this.cbXYZThresholdAtTop = new ComboBoxEdit { Location = new Point(200, 128), Size = new Size(90, 20), TabIndex = 4 }; this.cbXYZThresholdAtTop.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbXYZThresholdAtTop.Properties.Items.AddRange(new object[] { "Restart", "Back 1", "Back 2", "Back 3", "Stay at top", "Back 4", "Back 5" });
			this.label79 = new Label { Text = "Threshold: recovered %", Location = new Point(10, 157), AutoSize = true };
			this.txtXYZThresholdPct = new TextEdit { Location = new Point(200, 154), Size = new Size(90, 20), TabIndex = 5 };
			this.txtXYZThresholdPct.Validating += new CancelEventHandler(this.txtXYZThresholdPct_Validating);
			this.gcXYZThreshold.Controls.AddRange(new Control[] { this.label80, this.txtXYZThresholdStake, this.label75, this.txtXYZThresholdSequence, this.label76, this.cbXYZThresholdOnWin, this.label77, this.cbXYZThresholdOnLoss, this.label78, this.cbXYZThresholdAtTop, this.label79, this.txtXYZThresholdPct });

			// gcSingleStrike: Single Strike
			this.gcSingleStrike = new GroupControl { Text = "Single Strike", Location = new Point(0, 1896), Size = new Size(400, 136), TabIndex = 15 };
			this.label81 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtSingleStrikeStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtSingleStrikeStake.Validating += new CancelEventHandler(this.txtSingleStrikeStake_Validating);
			this.label82 = new Label { Text = "Multiplier", Location = new Point(10, 53), AutoSize = true };
			this.txtSingleStrikeMultiplier = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtSingleStrikeMultiplier.Validating += new CancelEventHandler(this.txtSingleStrikeMultiplier_Validating);
			this.label83 = new Label { Text = "Strike rate %", Location = new Point(10, 79), AutoSize = true };
			this.txtSingleStrikeStrikeRate = new TextEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.txtSingleStrikeStrikeRate.Validating += new CancelEventHandler(this.txtSingleStrikeStrikeRate_Validating);
			this.label84 = new Label { Text = "Start after (races)", Location = new Point(10, 105), AutoSize = true };
			this.cbSingleStrikeStartAfter = new ComboBoxEdit { Location = new Point(200, 102), Size = new Size(90, 20), TabIndex = 3 }; this.cbSingleStrikeStartAfter.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbSingleStrikeStartAfter.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20" });
			this.gcSingleStrike.Controls.AddRange(new Control[] { this.label81, this.txtSingleStrikeStake, this.label82, this.txtSingleStrikeMultiplier, this.label83, this.txtSingleStrikeStrikeRate, this.label84, this.cbSingleStrikeStartAfter });

			// gcOnePoint: 1 Point
			this.gcOnePoint = new GroupControl { Text = "1 Point", Location = new Point(0, 2038), Size = new Size(400, 58), TabIndex = 16 };
			this.label63 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtOnePointStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtOnePointStake.Validating += new CancelEventHandler(this.txtOnePointStake_Validating);
			this.gcOnePoint.Controls.AddRange(new Control[] { this.label63, this.txtOnePointStake });

			// groupControl5: Retirement
			this.groupControl5 = new GroupControl { Text = "Retirement", Location = new Point(0, 2102), Size = new Size(400, 110), TabIndex = 17 };
			this.label91 = new Label { Text = "Stake type", Location = new Point(10, 27), AutoSize = true };
			this.cbRetirementStakeType = new ComboBoxEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 }; this.cbRetirementStakeType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbRetirementStakeType.Properties.Items.AddRange(new object[] { "Stake", "% of Bank" });
			this.label87 = new Label { Text = "Stake (or % of bank)", Location = new Point(10, 53), AutoSize = true };
			this.txtRetirementStake = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtRetirementStake.Validating += new CancelEventHandler(this.txtRetirementStake_Validating);
			this.label7 = new Label { Text = "Average odds", Location = new Point(10, 79), AutoSize = true };
			this.txtRetirementAvgOdds = new TextEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.txtRetirementAvgOdds.Validating += new CancelEventHandler(this.txtRetirementDivisor_Validating);
			this.groupControl5.Controls.AddRange(new Control[] { this.label91, this.cbRetirementStakeType, this.label87, this.txtRetirementStake, this.label7, this.txtRetirementAvgOdds });

			// groupControl6: Platinum
			this.groupControl6 = new GroupControl { Text = "Platinum", Location = new Point(0, 2218), Size = new Size(400, 214), TabIndex = 18 };
			this.label88 = new Label { Text = "Stake type", Location = new Point(10, 27), AutoSize = true };
			this.cbPlatinumStakeType = new ComboBoxEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 }; this.cbPlatinumStakeType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbPlatinumStakeType.Properties.Items.AddRange(new object[] { "Stake", "% of Bank" });
			this.label89 = new Label { Text = "Stake (or % of bank)", Location = new Point(10, 53), AutoSize = true };
			this.txtPlatinumStake = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtPlatinumStake.Validating += new CancelEventHandler(this.txtPlatinumStake_Validating);
			this.label92 = new Label { Text = "Min points", Location = new Point(10, 79), AutoSize = true };
			this.cbPlatinumMinPts = new ComboBoxEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 }; this.cbPlatinumMinPts.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbPlatinumMinPts.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.label93 = new Label { Text = "Max points", Location = new Point(10, 105), AutoSize = true };
			this.cbPlatinumMaxPts = new ComboBoxEdit { Location = new Point(200, 102), Size = new Size(90, 20), TabIndex = 3 }; this.cbPlatinumMaxPts.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbPlatinumMaxPts.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.label90 = new Label { Text = "Low odds cutoff", Location = new Point(10, 131), AutoSize = true };
			this.txtPlatinumLowCutoff = new TextEdit { Location = new Point(200, 128), Size = new Size(90, 20), TabIndex = 4 };
			this.txtPlatinumLowCutoff.Validating += new CancelEventHandler(this.txtPlatinumLowCutoff_Validating);
			this.label73 = new Label { Text = "High odds cutoff", Location = new Point(10, 157), AutoSize = true };
			this.txtPlatinumHighCutoff = new TextEdit { Location = new Point(200, 154), Size = new Size(90, 20), TabIndex = 5 };
			this.txtPlatinumHighCutoff.Validating += new CancelEventHandler(this.txtPlatinumHighCutoff_Validating);
			this.label85 = new Label { Text = "Min points for a split bet", Location = new Point(10, 183), AutoSize = true };
			this.cbPlatinumMinSplit = new ComboBoxEdit { Location = new Point(200, 180), Size = new Size(90, 20), TabIndex = 6 }; this.cbPlatinumMinSplit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbPlatinumMinSplit.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.groupControl6.Controls.AddRange(new Control[] { this.label88, this.cbPlatinumStakeType, this.label89, this.txtPlatinumStake, this.label92, this.cbPlatinumMinPts, this.label93, this.cbPlatinumMaxPts, this.label90, this.txtPlatinumLowCutoff, this.label73, this.txtPlatinumHighCutoff, this.label85, this.cbPlatinumMinSplit });

			// panNonRecovery holds the plans without a recovery element (the non-recovery list), panRecovery the rest
			this.panNonRecovery = new PanelControl { Location = new Point(4, 4), Size = new Size(402, 1176), BorderStyle = BorderStyles.NoBorder };
			this.panNonRecovery.Controls.AddRange(new Control[] { this.gcLevel, this.gcFixedPct, this.gcFixedProfit, this.groupControl1, this.gcKelly, this.gcSecure, this.groupControl3 });
			this.panRecovery = new PanelControl { Location = new Point(4, 1186), Size = new Size(402, 2438), BorderStyle = BorderStyles.NoBorder };
			this.panRecovery.Controls.AddRange(new Control[] { this.gcPctRecovery, this.gcFibonacci, this.gc1326, this.groupControl2, this.gcBookiesBank, this.gcLP28, this.gcSquareRoot, this.gcPro, this.gcDalembert, this.gcLabouchere, this.gcPriceDivisor, this.gcPctUpDown, this.groupControl4, this.gc1to4, this.gcXYZThreshold, this.gcSingleStrike, this.gcOnePoint, this.groupControl5, this.groupControl6 });
			this.xtraScrollableControl1 = new XtraScrollableControl { Dock = DockStyle.Fill };
			this.xtraScrollableControl1.Controls.AddRange(new Control[] { this.panNonRecovery, this.panRecovery });
			this.gcStaking = new GroupControl { Text = "Staking Plans", Location = new Point(8, 98), Size = new Size(440, 460), TabIndex = 1 };
			this.gcStaking.Controls.Add(this.xtraScrollableControl1);
			this.btnSave = new SimpleButton { Text = "Save", Location = new Point(8, 566), Size = new Size(75, 23), TabIndex = 2 };
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			this.btnCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, CausesValidation = false, Location = new Point(373, 566), Size = new Size(75, 23), TabIndex = 3 };
			this.slStatus = new ToolStripStatusLabel { ForeColor = Color.Red, Visible = false };
			this.ssStatus = new StatusStrip { AutoSize = false, Size = new Size(456, 22) };
			this.ssStatus.Items.Add(this.slStatus);
			// BackStakePlanForm
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(456, 619);
			this.Controls.AddRange(new Control[] { this.gcVirtualBank, this.gcStaking, this.btnSave, this.btnCancel, this.ssStatus });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BackStakePlanForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.BackStakePlanForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

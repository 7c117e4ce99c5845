// The layout of the lay stake plan dialog: the virtual bank, one group per lay staking plan
// (non-recovery plans first, then the recovery plans, in the order of the plan list) and Save/Cancel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace SyveVo
{
	public partial class LayStakePlanForm
	{
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// gcVirtualBank: Virtual Bank
			this.gcVirtualBank = new GroupControl { Text = "Virtual Bank", Location = new Point(8, 8), Size = new Size(440, 84), TabIndex = 0 };
			this.chkVirtualBank = new CheckEdit { Location = new Point(8, 24), Size = new Size(280, 20), TabIndex = 0 }; this.chkVirtualBank.Properties.Caption = "Use a virtual bank";
			this.label36 = new Label { Text = "Initial bank", Location = new Point(10, 53), AutoSize = true };
			this.txtInitialBank = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtInitialBank.Validating += new CancelEventHandler(this.txtInitialBank_Validating);
			this.btnResetBank = new SimpleButton { Text = "Reset Bank", Location = new Point(300, 48), Size = new Size(90, 23), TabIndex = 2 };
			this.btnResetBank.Click += new EventHandler(this.btnResetBank_Click);
			this.gcVirtualBank.Controls.AddRange(new Control[] { this.chkVirtualBank, this.label36, this.txtInitialBank, this.btnResetBank });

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

			// gcFixedLiab: Fixed Liability
			this.gcFixedLiab = new GroupControl { Text = "Fixed Liability", Location = new Point(0, 154), Size = new Size(400, 58), TabIndex = 2 };
			this.label5 = new Label { Text = "Liability", Location = new Point(10, 27), AutoSize = true };
			this.txtFixedLiabStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtFixedLiabStake.Validating += new CancelEventHandler(this.txtFixedLiabStake_Validating);
			this.gcFixedLiab.Controls.AddRange(new Control[] { this.label5, this.txtFixedLiabStake });

			// gcPctLiab: % Liability
			this.gcPctLiab = new GroupControl { Text = "% Liability", Location = new Point(0, 218), Size = new Size(400, 84), TabIndex = 3 };
			this.label7 = new Label { Text = "% of bank", Location = new Point(10, 27), AutoSize = true };
			this.txtPctLiabStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtPctLiabStake.Validating += new CancelEventHandler(this.txtPctLiabStake_Validating);
			this.chkPctLiabRatchet = new CheckEdit { Location = new Point(8, 50), Size = new Size(280, 20), TabIndex = 1 }; this.chkPctLiabRatchet.Properties.Caption = "Ratchet";
			this.gcPctLiab.Controls.AddRange(new Control[] { this.label7, this.txtPctLiabStake, this.chkPctLiabRatchet });

			// gcMixed: Mixed
			this.gcMixed = new GroupControl { Text = "Mixed", Location = new Point(0, 308), Size = new Size(400, 136), TabIndex = 4 };
			this.label38 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtMixedStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtMixedStake.Validating += new CancelEventHandler(this.txtMixedStake_Validating);
			this.label9 = new Label { Text = "Odds cutoff", Location = new Point(10, 53), AutoSize = true };
			this.txtMixedCutoff = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtMixedCutoff.Validating += new CancelEventHandler(this.txtMixedCutoff_Validating);
			this.label13 = new Label { Text = "Liability", Location = new Point(10, 79), AutoSize = true };
			this.txtMixedLiability = new TextEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.txtMixedLiability.Validating += new CancelEventHandler(this.txtMixedLiability_Validating);
			this.chkMixedReverse = new CheckEdit { Location = new Point(8, 102), Size = new Size(280, 20), TabIndex = 3 }; this.chkMixedReverse.Properties.Caption = "Reverse";
			this.gcMixed.Controls.AddRange(new Control[] { this.label38, this.txtMixedStake, this.label9, this.txtMixedCutoff, this.label13, this.txtMixedLiability, this.chkMixedReverse });

			// gcMaria: Ratchet
			this.gcMaria = new GroupControl { Text = "Ratchet", Location = new Point(0, 450), Size = new Size(400, 214), TabIndex = 5 };
			this.label27 = new Label { Text = "Band 1: odds up to", Location = new Point(10, 27), AutoSize = true };
			this.txtMariaOdds1 = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtMariaOdds1.Validating += new CancelEventHandler(this.txtMariaOdds1_Validating);
			this.label26 = new Label { Text = "Band 1: % of bank", Location = new Point(10, 53), AutoSize = true };
			this.txtMariaBank1 = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtMariaBank1.Validating += new CancelEventHandler(this.txtMariaBank1_Validating);
			this.label25 = new Label { Text = "Band 2: odds up to", Location = new Point(10, 79), AutoSize = true };
			this.txtMariaOdds2 = new TextEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.txtMariaOdds2.Validating += new CancelEventHandler(this.txtMariaOdds2_Validating);
			this.label24 = new Label { Text = "Band 2: % of bank", Location = new Point(10, 105), AutoSize = true };
			this.txtMariaBank2 = new TextEdit { Location = new Point(200, 102), Size = new Size(90, 20), TabIndex = 3 };
			this.txtMariaBank2.Validating += new CancelEventHandler(this.txtMariaBank2_Validating);
			this.label23 = new Label { Text = "Band 3: odds up to", Location = new Point(10, 131), AutoSize = true };
			this.txtMariaOdds3 = new TextEdit { Text = "1000.00", Location = new Point(200, 128), Size = new Size(90, 20), TabIndex = 4 };
			this.txtMariaOdds3.Validating += new CancelEventHandler(this.txtMariaOdds3_Validating);
			this.label21 = new Label { Text = "Band 3: % of bank", Location = new Point(10, 157), AutoSize = true };
			this.txtMariaBank3 = new TextEdit { Location = new Point(200, 154), Size = new Size(90, 20), TabIndex = 5 };
			this.txtMariaBank3.Validating += new CancelEventHandler(this.txtMariaBank3_Validating);
			this.label29 = new Label { Text = "Reset at % of the high bank", Location = new Point(10, 183), AutoSize = true };
			this.txtMariaBankReset = new TextEdit { Location = new Point(200, 180), Size = new Size(90, 20), TabIndex = 6 };
			this.txtMariaBankReset.Validating += new CancelEventHandler(this.txtMariaBankReset_Validating);
			this.gcMaria.Controls.AddRange(new Control[] { this.label27, this.txtMariaOdds1, this.label26, this.txtMariaBank1, this.label25, this.txtMariaOdds2, this.label24, this.txtMariaBank2, this.label23, this.txtMariaOdds3, this.label21, this.txtMariaBank3, this.label29, this.txtMariaBankReset });

			// gcKelly: Kelly
			this.gcKelly = new GroupControl { Text = "Kelly", Location = new Point(0, 670), Size = new Size(400, 84), TabIndex = 6 };
			this.label46 = new Label { Text = "Edge %", Location = new Point(10, 27), AutoSize = true };
			this.txtKellyEdgePct = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtKellyEdgePct.Validating += new CancelEventHandler(this.txtKellyEdgePct_Validating);
			this.label43 = new Label { Text = "Divisor", Location = new Point(10, 53), AutoSize = true };
			this.cbKellyDivisor = new ComboBoxEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 }; this.cbKellyDivisor.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbKellyDivisor.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.gcKelly.Controls.AddRange(new Control[] { this.label46, this.txtKellyEdgePct, this.label43, this.cbKellyDivisor });

			// groupControl3: Banded
			this.groupControl3 = new GroupControl { Text = "Banded", Location = new Point(0, 760), Size = new Size(400, 370), TabIndex = 7 };
			this.label61 = new Label { Text = "Stake type", Location = new Point(10, 27), AutoSize = true };
			this.cbBandedStakeType = new ComboBoxEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 }; this.cbBandedStakeType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbBandedStakeType.Properties.Items.AddRange(new object[] { "Stake", "% of Bank" });
			this.label48 = new Label { Text = "Stake (or % of bank)", Location = new Point(10, 53), AutoSize = true };
			this.txtBandedStake = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtBandedStake.Validating += new CancelEventHandler(this.txtBandedStake_Validating);
			this.label47 = new Label { Text = "Odds below        Stake %", Location = new Point(200, 79), AutoSize = true };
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
			this.label8 = new Label { Text = "Band 10: all higher odds", Location = new Point(10, 339), AutoSize = true };
			this.txtBandedPct10 = new TextEdit { Location = new Point(290, 336), Size = new Size(70, 20), TabIndex = 20 };
			this.txtBandedPct10.Validating += new CancelEventHandler(this.txtBandedPct_Validating);
			this.groupControl3.Controls.AddRange(new Control[] { this.label61, this.cbBandedStakeType, this.label48, this.txtBandedStake, this.label47, this.label52, this.txtBandedOdds1, this.txtBandedPct1, this.label60, this.txtBandedOdds2, this.txtBandedPct2, this.label59, this.txtBandedOdds3, this.txtBandedPct3, this.label58, this.txtBandedOdds4, this.txtBandedPct4, this.label57, this.txtBandedOdds5, this.txtBandedPct5, this.label56, this.txtBandedOdds6, this.txtBandedPct6, this.label55, this.txtBandedOdds7, this.txtBandedPct7, this.label54, this.txtBandedOdds8, this.txtBandedPct8, this.label53, this.txtBandedOdds9, this.txtBandedPct9, this.label8, this.txtBandedPct10 });

			// gcLayFormula: Lay Formula
			this.gcLayFormula = new GroupControl { Text = "Lay Formula", Location = new Point(0, 0), Size = new Size(400, 110), TabIndex = 0 };
			this.label10 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtLayFormulaStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtLayFormulaStake.Validating += new CancelEventHandler(this.txtLayFormulaStake_Validating);
			this.label16 = new Label { Text = "Max stake", Location = new Point(10, 53), AutoSize = true };
			this.txtLayFormulaMaxStake = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtLayFormulaMaxStake.Validating += new CancelEventHandler(this.txtLayFormulaMaxStake_Validating);
			this.labLF1RecoveryPrompt1 = new Label { Text = "Recover over", Location = new Point(10, 79), AutoSize = true };
			this.cbLayFormulaRecoverOver = new ComboBoxEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.cbLayFormulaRecoverOver.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.labLF1RecoveryPrompt2 = new Label { Text = "races", Location = new Point(300, 79), AutoSize = true };
			this.gcLayFormula.Controls.AddRange(new Control[] { this.label10, this.txtLayFormulaStake, this.label16, this.txtLayFormulaMaxStake, this.labLF1RecoveryPrompt1, this.cbLayFormulaRecoverOver, this.labLF1RecoveryPrompt2 });

			// gcLadder: Ladder
			this.gcLadder = new GroupControl { Text = "Ladder", Location = new Point(0, 116), Size = new Size(400, 110), TabIndex = 1 };
			this.label2 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtLadderStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtLadderStake.Validating += new CancelEventHandler(this.txtLadderStake_Validating);
			this.txtLadderStake.TextChanged += new EventHandler(this.ladderParamsChanged);
			this.label3 = new Label { Text = "Reset after (attempts)", Location = new Point(10, 53), AutoSize = true };
			this.cbLadderResetAfter = new ComboBoxEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.cbLadderResetAfter.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.cbLadderResetAfter.TextChanged += new EventHandler(this.ladderParamsChanged);
			this.label4 = new Label { Text = "Max possible loss", Location = new Point(10, 79), AutoSize = true };
			this.labLadderMaxLoss = new Label { Text = "0.00", Location = new Point(200, 79), AutoSize = true };
			this.gcLadder.Controls.AddRange(new Control[] { this.label2, this.txtLadderStake, this.label3, this.cbLadderResetAfter, this.label4, this.labLadderMaxLoss });

			// gcPctRecovery: % Recovery
			this.gcPctRecovery = new GroupControl { Text = "% Recovery", Location = new Point(0, 232), Size = new Size(400, 240), TabIndex = 2 };
			this.label17 = new Label { Text = "Stake type", Location = new Point(10, 27), AutoSize = true };
			this.cbPctRecoveryStakeType = new ComboBoxEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 }; this.cbPctRecoveryStakeType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbPctRecoveryStakeType.Properties.Items.AddRange(new object[] { "Stake", "% of Bank" });
			this.cbPctRecoveryStakeType.SelectedIndexChanged += new EventHandler(this.cbPctRecoveryStakeType_SelectedIndexChanged);
			this.label20 = new Label { Text = "Stake (or % of bank)", Location = new Point(10, 53), AutoSize = true };
			this.txtPctRecoveryStake = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtPctRecoveryStake.Validating += new CancelEventHandler(this.txtPctRecoveryStake_Validating);
			this.label19 = new Label { Text = "% of losses to recover", Location = new Point(10, 79), AutoSize = true };
			this.txtPctRecoveryPct = new TextEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.txtPctRecoveryPct.Validating += new CancelEventHandler(this.txtPctRecoveryPct_Validating);
			this.label18 = new Label { Text = "Recover over (races)", Location = new Point(10, 105), AutoSize = true };
			this.cbPctRecoveryRecoverOver = new ComboBoxEdit { Location = new Point(200, 102), Size = new Size(90, 20), TabIndex = 3 };
			this.cbPctRecoveryRecoverOver.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.label15 = new Label { Text = "Recovery attempts", Location = new Point(10, 131), AutoSize = true };
			this.cbPctRecoveryMaxCycles = new ComboBoxEdit { Location = new Point(200, 128), Size = new Size(90, 20), TabIndex = 4 };
			this.cbPctRecoveryMaxCycles.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.chkPctRecoveryRecoverInitial = new CheckEdit { Location = new Point(8, 154), Size = new Size(280, 20), TabIndex = 5 }; this.chkPctRecoveryRecoverInitial.Properties.Caption = "Recover the initial stake";
			this.chkPctRecoveryRecoverAim = new CheckEdit { Location = new Point(8, 180), Size = new Size(280, 20), TabIndex = 6 }; this.chkPctRecoveryRecoverAim.Properties.Caption = "Recover aim";
			this.chkPctRecoveryRatchet = new CheckEdit { Location = new Point(8, 206), Size = new Size(280, 20), TabIndex = 7 }; this.chkPctRecoveryRatchet.Properties.Caption = "Ratchet";
			this.gcPctRecovery.Controls.AddRange(new Control[] { this.label17, this.cbPctRecoveryStakeType, this.label20, this.txtPctRecoveryStake, this.label19, this.txtPctRecoveryPct, this.label18, this.cbPctRecoveryRecoverOver, this.label15, this.cbPctRecoveryMaxCycles, this.chkPctRecoveryRecoverInitial, this.chkPctRecoveryRecoverAim, this.chkPctRecoveryRatchet });

			// gcFibonacci: Fibonacci
			this.gcFibonacci = new GroupControl { Text = "Fibonacci", Location = new Point(0, 478), Size = new Size(400, 84), TabIndex = 3 };
			this.label12 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtFibonacciStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtFibonacciStake.Validating += new CancelEventHandler(this.txtFibonacciStake_Validating);
			this.label22 = new Label { Text = "Sequence length", Location = new Point(10, 53), AutoSize = true };
			this.cbFibonacciSeqLen = new ComboBoxEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.cbFibonacciSeqLen.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15" });
			this.gcFibonacci.Controls.AddRange(new Control[] { this.label12, this.txtFibonacciStake, this.label22, this.cbFibonacciSeqLen });

			// gc1to4: 1-4
			this.gc1to4 = new GroupControl { Text = "1-4", Location = new Point(0, 568), Size = new Size(400, 58), TabIndex = 4 };
			this.label14 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtLay14Stake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtLay14Stake.Validating += new CancelEventHandler(this.txtLay14Stake_Validating);
			this.gc1to4.Controls.AddRange(new Control[] { this.label14, this.txtLay14Stake });

			// groupControl2: XYZ
			this.groupControl2 = new GroupControl { Text = "XYZ", Location = new Point(0, 632), Size = new Size(400, 162), TabIndex = 5 };
			this.label31 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtXYZStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtXYZStake.Validating += new CancelEventHandler(this.txtXYZStake_Validating);
			this.label32 = new Label { Text = "Sequence (e.g. 1|2|3)", Location = new Point(10, 53), AutoSize = true };
			this.txtXYZSequence = new TextEdit { Location = new Point(200, 50), Size = new Size(180, 20), TabIndex = 1 };
			this.txtXYZSequence.Validating += new CancelEventHandler(this.txtXYZSequence_Validating);
			this.label33 = new Label { Text = "On win", Location = new Point(10, 79), AutoSize = true };
			this.cbXYZOnWin = new ComboBoxEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 }; this.cbXYZOnWin.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbXYZOnWin.Properties.Items.AddRange(new object[] { "No change", "Up 1", "Up 2", "Up 3", "Down 1", "Down 2", "Down 3", "Restart", "Up 4", "Up 5", "Down 4", "Down 5" });
			this.label34 = new Label { Text = "On loss", Location = new Point(10, 105), AutoSize = true };
			this.cbXYZOnLoss = new ComboBoxEdit { Location = new Point(200, 102), Size = new Size(90, 20), TabIndex = 3 }; this.cbXYZOnLoss.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbXYZOnLoss.Properties.Items.AddRange(new object[] { "No change", "Up 1", "Up 2", "Up 3", "Down 1", "Down 2", "Down 3", "Restart", "Up 4", "Up 5", "Down 4", "Down 5" });
			this.label44 = new Label { Text = "At top of sequence", Location = new Point(10, 131), AutoSize = true };
			this.cbXYZAtTop = new ComboBoxEdit { Location = new Point(200, 128), Size = new Size(90, 20), TabIndex = 4 }; this.cbXYZAtTop.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbXYZAtTop.Properties.Items.AddRange(new object[] { "Restart", "Back 1", "Back 2", "Back 3", "Stay at top", "Back 4", "Back 5" });
			this.groupControl2.Controls.AddRange(new Control[] { this.label31, this.txtXYZStake, this.label32, this.txtXYZSequence, this.label33, this.cbXYZOnWin, this.label34, this.cbXYZOnLoss, this.label44, this.cbXYZAtTop });

			// gcLabouchere: Labouchere
			this.gcLabouchere = new GroupControl { Text = "Labouchere", Location = new Point(0, 800), Size = new Size(400, 162), TabIndex = 6 };
			this.label45 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtLabouchereStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtLabouchereStake.Validating += new CancelEventHandler(this.txtLabouchereStake_Validating);
			this.label49 = new Label { Text = "Sequence (e.g. 1|2|3)", Location = new Point(10, 53), AutoSize = true };
			this.txtLabouchereSeq = new TextEdit { Location = new Point(200, 50), Size = new Size(180, 20), TabIndex = 1 };
			this.txtLabouchereSeq.Validating += new CancelEventHandler(this.txtLabouchereSeq_Validating);
			this.label11 = new Label { Text = "Max units", Location = new Point(10, 79), AutoSize = true };
			this.txtLabouchereMaxUnits = new TextEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.txtLabouchereMaxUnits.Validating += new CancelEventHandler(this.txtLabouchereMaxUnits_Validating);
			this.chkLabouchereReverse = new CheckEdit { Location = new Point(8, 102), Size = new Size(280, 20), TabIndex = 3 }; this.chkLabouchereReverse.Properties.Caption = "Reverse";
			this.chkLabouchereNoSingleSeq = new CheckEdit { Location = new Point(8, 128), Size = new Size(280, 20), TabIndex = 4 }; this.chkLabouchereNoSingleSeq.Properties.Caption = "Ignore single sequence";
			this.gcLabouchere.Controls.AddRange(new Control[] { this.label45, this.txtLabouchereStake, this.label49, this.txtLabouchereSeq, this.label11, this.txtLabouchereMaxUnits, this.chkLabouchereReverse, this.chkLabouchereNoSingleSeq });

			// gcHiPro: HiPro86
			this.gcHiPro = new GroupControl { Text = "HiPro86", Location = new Point(0, 968), Size = new Size(400, 58), TabIndex = 7 };
			this.label41 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtHiProStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtHiProStake.Validating += new CancelEventHandler(this.txtHiProStake_Validating);
			this.gcHiPro.Controls.AddRange(new Control[] { this.label41, this.txtHiProStake });

			// grpPctUpDown: % Up Down
			this.grpPctUpDown = new GroupControl { Text = "% Up Down", Location = new Point(0, 1032), Size = new Size(400, 136), TabIndex = 8 };
			this.label35 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtPctUpDownStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtPctUpDownStake.Validating += new CancelEventHandler(this.txtPctUpDownStake_Validating);
			this.label37 = new Label { Text = "On win: change %", Location = new Point(10, 53), AutoSize = true };
			this.txtPctUpDownOnWin = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtPctUpDownOnWin.Validating += new CancelEventHandler(this.txtPctUpDownOnWin_Validating);
			this.label39 = new Label { Text = "On loss: change %", Location = new Point(10, 79), AutoSize = true };
			this.txtPctUpDownOnLoss = new TextEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.txtPctUpDownOnLoss.Validating += new CancelEventHandler(this.txtPctUpDownOnLoss_Validating);
			this.chkPctUpDownBelowDefault = new CheckEdit { Location = new Point(8, 102), Size = new Size(280, 20), TabIndex = 3 }; this.chkPctUpDownBelowDefault.Properties.Caption = "Allow stakes below the default";
			this.grpPctUpDown.Controls.AddRange(new Control[] { this.label35, this.txtPctUpDownStake, this.label37, this.txtPctUpDownOnWin, this.label39, this.txtPctUpDownOnLoss, this.chkPctUpDownBelowDefault });

			// grpRolling: Rolling
			this.grpRolling = new GroupControl { Text = "Rolling", Location = new Point(0, 1174), Size = new Size(400, 136), TabIndex = 9 };
			this.label30 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtRollingStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtRollingStake.Validating += new CancelEventHandler(this.txtRollingStake_Validating);
			this.label28 = new Label { Text = "Max rolls", Location = new Point(10, 53), AutoSize = true };
			this.cbMaxRolls = new ComboBoxEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 }; this.cbMaxRolls.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbMaxRolls.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.chkRollingStakePerRace = new CheckEdit { Location = new Point(8, 76), Size = new Size(280, 20), TabIndex = 2 }; this.chkRollingStakePerRace.Properties.Caption = "Stake per race";
			this.label40 = new Label { Text = "Max stake", Location = new Point(10, 105), AutoSize = true };
			this.txtRollingMaxStake = new TextEdit { Location = new Point(200, 102), Size = new Size(90, 20), TabIndex = 3 };
			this.txtRollingMaxStake.Validating += new CancelEventHandler(this.txtRollingMaxStake_Validating);
			this.grpRolling.Controls.AddRange(new Control[] { this.label30, this.txtRollingStake, this.label28, this.cbMaxRolls, this.chkRollingStakePerRace, this.label40, this.txtRollingMaxStake });

			// gcLayTarget: Lay Target
			this.gcLayTarget = new GroupControl { Text = "Lay Target", Location = new Point(0, 1316), Size = new Size(400, 84), TabIndex = 10 };
			this.label51 = new Label { Text = "Initial target: % of bank", Location = new Point(10, 27), AutoSize = true };
			this.txtTargetInitial = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtTargetInitial.Validating += new CancelEventHandler(this.txtTargetInitial_Validating);
			this.label42 = new Label { Text = "Cycle target: % of bank", Location = new Point(10, 53), AutoSize = true };
			this.txtTargetCycle = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtTargetCycle.Validating += new CancelEventHandler(this.txtTargetCycle_Validating);
			this.gcLayTarget.Controls.AddRange(new Control[] { this.label51, this.txtTargetInitial, this.label42, this.txtTargetCycle });

			// gcSingleStrike: Single Strike
			this.gcSingleStrike = new GroupControl { Text = "Single Strike", Location = new Point(0, 1406), Size = new Size(400, 136), TabIndex = 11 };
			this.label66 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtSingleStrikeStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtSingleStrikeStake.Validating += new CancelEventHandler(this.txtSingleStrikeStake_Validating);
			this.label65 = new Label { Text = "Multiplier", Location = new Point(10, 53), AutoSize = true };
			this.txtSingleStrikeMultiplier = new TextEdit { Location = new Point(200, 50), Size = new Size(90, 20), TabIndex = 1 };
			this.txtSingleStrikeMultiplier.Validating += new CancelEventHandler(this.txtSingleStrikeMultiplier_Validating);
			this.label63 = new Label { Text = "Strike rate %", Location = new Point(10, 79), AutoSize = true };
			this.txtSingleStrikeStrikeRate = new TextEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 };
			this.txtSingleStrikeStrikeRate.Validating += new CancelEventHandler(this.txtSingleStrikeStrikeRate_Validating);
			this.label62 = new Label { Text = "Start after (races)", Location = new Point(10, 105), AutoSize = true };
			this.cbSingleStrikeStartAfter = new ComboBoxEdit { Location = new Point(200, 102), Size = new Size(90, 20), TabIndex = 3 }; this.cbSingleStrikeStartAfter.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbSingleStrikeStartAfter.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20" });
			this.gcSingleStrike.Controls.AddRange(new Control[] { this.label66, this.txtSingleStrikeStake, this.label65, this.txtSingleStrikeMultiplier, this.label63, this.txtSingleStrikeStrikeRate, this.label62, this.cbSingleStrikeStartAfter });

			// gcOnePoint: 1 Point
			this.gcOnePoint = new GroupControl { Text = "1 Point", Location = new Point(0, 1548), Size = new Size(400, 58), TabIndex = 12 };
			this.label67 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtOnePointStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtOnePointStake.Validating += new CancelEventHandler(this.txtOnePointStake_Validating);
			this.gcOnePoint.Controls.AddRange(new Control[] { this.label67, this.txtOnePointStake });

			// gcRecoveryXYZ: Recovery XYZ
			this.gcRecoveryXYZ = new GroupControl { Text = "Recovery XYZ", Location = new Point(0, 1612), Size = new Size(400, 344), TabIndex = 13 };
			this.label75 = new Label { Text = "Stake", Location = new Point(10, 27), AutoSize = true };
			this.txtRecoveryXYZStake = new TextEdit { Location = new Point(200, 24), Size = new Size(90, 20), TabIndex = 0 };
			this.txtRecoveryXYZStake.Validating += new CancelEventHandler(this.txtRecoveryXYZStake_Validating);
			this.label76 = new Label { Text = "Sequence (e.g. 1|2|3)", Location = new Point(10, 53), AutoSize = true };
			this.txtRecoveryXYZSequence = new TextEdit { Location = new Point(200, 50), Size = new Size(180, 20), TabIndex = 1 };
			this.txtRecoveryXYZSequence.Validating += new CancelEventHandler(this.txtRecoveryXYZSequence_Validating);
			this.label77 = new Label { Text = "On cycle win", Location = new Point(10, 79), AutoSize = true };
			this.cbRecoveryXYZOnWin = new ComboBoxEdit { Location = new Point(200, 76), Size = new Size(90, 20), TabIndex = 2 }; this.cbRecoveryXYZOnWin.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbRecoveryXYZOnWin.Properties.Items.AddRange(new object[] { "No change", "Up 1", "Up 2", "Up 3", "Down 1", "Down 2", "Down 3", "Restart", "Up 4", "Up 5", "Down 4", "Down 5" });
			this.label70 = new Label { Text = "On cycle loss", Location = new Point(10, 105), AutoSize = true };
			this.cbRecoveryXYZOnLoss = new ComboBoxEdit { Location = new Point(200, 102), Size = new Size(90, 20), TabIndex = 3 }; this.cbRecoveryXYZOnLoss.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbRecoveryXYZOnLoss.Properties.Items.AddRange(new object[] { "No change", "Up 1", "Up 2", "Up 3", "Down 1", "Down 2", "Down 3", "Restart", "Up 4", "Up 5", "Down 4", "Down 5" });
			this.label71 = new Label { Text = "On recovery", Location = new Point(10, 131), AutoSize = true };
			this.cbRecoveryXYZOnRecovery = new ComboBoxEdit { Location = new Point(200, 128), Size = new Size(90, 20), TabIndex = 4 }; this.cbRecoveryXYZOnRecovery.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbRecoveryXYZOnRecovery.Properties.Items.AddRange(new object[] { "No change", "Up 1", "Up 2", "Up 3", "Down 1", "Down 2", "Down 3", "Restart", "Up 4", "Up 5", "Down 4", "Down 5" });
			this.label72 = new Label { Text = "At top of sequence", Location = new Point(10, 157), AutoSize = true };
			this.cbRecoveryXYZAtTop = new ComboBoxEdit { Location = new Point(200, 154), Size = new Size(90, 20), TabIndex = 5 }; this.cbRecoveryXYZAtTop.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbRecoveryXYZAtTop.Properties.Items.AddRange(new object[] { "Restart", "Back 1", "Back 2", "Back 3", "Stay at top", "Back 4", "Back 5" });
			this.label73 = new Label { Text = "% of losses to recover", Location = new Point(10, 183), AutoSize = true };
			this.txtRecoveryXYZRecoveryPct = new TextEdit { Text = "100.00", Location = new Point(200, 180), Size = new Size(90, 20), TabIndex = 6 };
			this.txtRecoveryXYZRecoveryPct.Validating += new CancelEventHandler(this.txtRecoveryXYZRecoveryPct_Validating);
			this.label74 = new Label { Text = "Recover over (races)", Location = new Point(10, 209), AutoSize = true };
			this.cbRecoveryXYZRecoverOver = new ComboBoxEdit { Location = new Point(200, 206), Size = new Size(90, 20), TabIndex = 7 };
			this.cbRecoveryXYZRecoverOver.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.label78 = new Label { Text = "Recovery attempts", Location = new Point(10, 235), AutoSize = true };
			this.cbRecoveryXYZMaxCycles = new ComboBoxEdit { Location = new Point(200, 232), Size = new Size(90, 20), TabIndex = 8 };
			this.cbRecoveryXYZMaxCycles.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.chkRecoveryXYZRecoverInitial = new CheckEdit { Location = new Point(8, 258), Size = new Size(280, 20), TabIndex = 9 }; this.chkRecoveryXYZRecoverInitial.Properties.Caption = "Recover the initial stake";
			this.chkRecoveryXYZRecoverAim = new CheckEdit { Location = new Point(8, 284), Size = new Size(280, 20), TabIndex = 10 }; this.chkRecoveryXYZRecoverAim.Properties.Caption = "Recover aim";
			this.chkRecoveryXYZRatchet = new CheckEdit { Location = new Point(8, 310), Size = new Size(280, 20), TabIndex = 11 }; this.chkRecoveryXYZRatchet.Properties.Caption = "Ratchet";
			this.gcRecoveryXYZ.Controls.AddRange(new Control[] { this.label75, this.txtRecoveryXYZStake, this.label76, this.txtRecoveryXYZSequence, this.label77, this.cbRecoveryXYZOnWin, this.label70, this.cbRecoveryXYZOnLoss, this.label71, this.cbRecoveryXYZOnRecovery, this.label72, this.cbRecoveryXYZAtTop, this.label73, this.txtRecoveryXYZRecoveryPct, this.label74, this.cbRecoveryXYZRecoverOver, this.label78, this.cbRecoveryXYZMaxCycles, this.chkRecoveryXYZRecoverInitial, this.chkRecoveryXYZRecoverAim, this.chkRecoveryXYZRatchet });

			// panNonRecovery holds the plans without a recovery element (the non-recovery list), panRecovery the rest
			this.panNonRecovery = new PanelControl { Location = new Point(4, 4), Size = new Size(402, 1136), BorderStyle = BorderStyles.NoBorder };
			this.panNonRecovery.Controls.AddRange(new Control[] { this.gcLevel, this.gcFixedPct, this.gcFixedLiab, this.gcPctLiab, this.gcMixed, this.gcMaria, this.gcKelly, this.groupControl3 });
			this.panRecovery = new PanelControl { Location = new Point(4, 1146), Size = new Size(402, 1962), BorderStyle = BorderStyles.NoBorder };
			this.panRecovery.Controls.AddRange(new Control[] { this.gcLayFormula, this.gcLadder, this.gcPctRecovery, this.gcFibonacci, this.gc1to4, this.groupControl2, this.gcLabouchere, this.gcHiPro, this.grpPctUpDown, this.grpRolling, this.gcLayTarget, this.gcSingleStrike, this.gcOnePoint, this.gcRecoveryXYZ });
			this.xtraScrollableControl1 = new XtraScrollableControl { Dock = DockStyle.Fill };
			this.xtraScrollableControl1.Controls.AddRange(new Control[] { this.panNonRecovery, this.panRecovery });
			this.gcStaking = new GroupControl { Text = "Staking Plans", Location = new Point(8, 98), Size = new Size(440, 460), TabIndex = 1 };
			this.gcStaking.Controls.Add(this.xtraScrollableControl1);
			this.btnSave = new SimpleButton { Text = "Save", Location = new Point(8, 566), Size = new Size(75, 23), TabIndex = 2 };
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			this.btnCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, CausesValidation = false, Location = new Point(373, 566), Size = new Size(75, 23), TabIndex = 3 };
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.slStatus = new ToolStripStatusLabel { ForeColor = Color.Red, Visible = false };
			this.ssStatus = new StatusStrip { AutoSize = false, Size = new Size(456, 22) };
			this.ssStatus.Items.Add(this.slStatus);
			// LayStakePlanForm
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(456, 619);
			this.Controls.AddRange(new Control[] { this.gcVirtualBank, this.gcStaking, this.btnSave, this.btnCancel, this.ssStatus });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LayStakePlanForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.StakePlanForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

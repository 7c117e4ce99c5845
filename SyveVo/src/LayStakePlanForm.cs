/*
 * Loads the saved settings of many lay staking plans into one form of editors, each plan with its
 * own group of text boxes, combo boxes and check boxes. Whoever opens the form has to assign the
 * public betParams object first. When the load handler then runs, it copies each plan's values
 * from that shared object into the controls and picks a sound file for the error player. Amounts
 * and percentages appear with two decimals and counts as whole numbers. Some combo boxes are set
 * by zero-based index from one-based stored values. If either banded array is missing, a
 * zero-filled array is written back into betParams.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace SyveVo
{
    public partial class LayStakePlanForm : XtraForm
    {
        /// <summary>
        /// Player for the form's error cue, created by the load handler and null until that handler
        /// has run. It uses GlobalModule.ErrorSound when that setting is not the empty string, and
        /// otherwise error.wav in the Sounds folder under the executable's folder.
        /// </summary>
        private System.Media.SoundPlayer ErrorSound;

        /// <summary>
        /// Settings object shared with the code that opens the form. It must be assigned before the
        /// load handler runs, because every line there reads it with no null check. The handler
        /// also writes into it when Lay_Banded_Odds or Lay_Banded_Pct is null, so the caller sees
        /// those new arrays.
        /// </summary>
        public MIVEFEN.Data.BetParameters betParams;

        public bool bankReset;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraEditors.GroupControl gcLayFormula;
        private DevExpress.XtraEditors.GroupControl gcLevel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label36;
        /// <summary>
        /// Filled through its Text property with the stored value as a whole number, unlike the
        /// combos that are filled by item index.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbLayFormulaRecoverOver;
        private System.Windows.Forms.Label labLF1RecoveryPrompt2;
        private System.Windows.Forms.Label labLF1RecoveryPrompt1;
        private System.Windows.Forms.Label label29;
        private DevExpress.XtraEditors.GroupControl gcLadder;
        private DevExpress.XtraEditors.ComboBoxEdit cbLadderResetAfter;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.GroupControl gcFixedLiab;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.GroupControl gcPctRecovery;
        private DevExpress.XtraEditors.GroupControl gcPctLiab;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.GroupControl gcFixedPct;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.GroupControl gcMixed;
        private System.Windows.Forms.Label label38;
        private DevExpress.XtraEditors.ComboBoxEdit cbPctRecoveryMaxCycles;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.ComboBoxEdit cbPctRecoveryRecoverOver;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.GroupControl gcHiPro;
        private DevExpress.XtraEditors.GroupControl gc1to4;
        private System.Windows.Forms.StatusStrip ssStatus;
        private System.Windows.Forms.ToolStripStatusLabel slStatus;
        private DevExpress.XtraEditors.CheckEdit chkPctRecoveryRecoverAim;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label labLadderMaxLoss;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private DevExpress.XtraEditors.GroupControl gcFibonacci;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.ComboBoxEdit cbFibonacciSeqLen;
        private System.Windows.Forms.Label label22;
        private DevExpress.XtraEditors.GroupControl gcVirtualBank;
        private DevExpress.XtraEditors.GroupControl gcStaking;
        private System.Windows.Forms.Label label15;
        private DevExpress.XtraEditors.CheckEdit chkVirtualBank;
        private DevExpress.XtraEditors.SimpleButton btnResetBank;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.Label label31;
        private DevExpress.XtraEditors.ComboBoxEdit cbXYZOnLoss;
        private System.Windows.Forms.Label label32;
        private DevExpress.XtraEditors.ComboBoxEdit cbXYZOnWin;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private DevExpress.XtraEditors.PanelControl panNonRecovery;
        private DevExpress.XtraEditors.PanelControl panRecovery;
        private DevExpress.XtraEditors.CheckEdit chkPctRecoveryRecoverInitial;
        private DevExpress.XtraEditors.GroupControl gcLabouchere;
        private DevExpress.XtraEditors.CheckEdit chkLabouchereReverse;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label49;
        private DevExpress.XtraEditors.CheckEdit chkFixedPctRatchet;
        private DevExpress.XtraEditors.CheckEdit chkPctLiabRatchet;
        private DevExpress.XtraEditors.CheckEdit chkMixedReverse;
        /// <summary>
        /// Index 1 makes txtPctRecoveryStake show a bank percentage and enables the ratchet check
        /// box. Any other index shows a fixed default stake and disables the ratchet box.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbPctRecoveryStakeType;
        private DevExpress.XtraEditors.CheckEdit chkPctRecoveryRatchet;
        private DevExpress.XtraEditors.GroupControl gcMaria;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label21;
        private DevExpress.XtraEditors.GroupControl gcKelly;
        private System.Windows.Forms.Label label46;
        /// <summary>
        /// Its item index is one less than the stored divisor: a stored divisor of 1 selects the
        /// first entry and 2 selects the second.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbKellyDivisor;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private DevExpress.XtraEditors.CheckEdit chkLabouchereNoSingleSeq;
        private DevExpress.XtraEditors.ComboBoxEdit cbXYZAtTop;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.GroupControl grpPctUpDown;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label39;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label53;
        private DevExpress.XtraEditors.CheckEdit chkPctUpDownBelowDefault;
        private DevExpress.XtraEditors.GroupControl grpRolling;
        /// <summary>
        /// Like cbKellyDivisor, its index is the stored maximum number of rolls minus one, so 3
        /// rolls selects index 2.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbMaxRolls;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label28;
        private DevExpress.XtraEditors.CheckEdit chkRollingStakePerRace;
        private System.Windows.Forms.Label label40;
        private DevExpress.XtraEditors.GroupControl gcLayTarget;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label50;
        /// <summary>
        /// Index 1 makes txtBandedStake show Lay_Banded_BankPct; any other index shows the fixed
        /// Lay_Banded_Stake.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbBandedStakeType;
        private DevExpress.XtraEditors.GroupControl gcSingleStrike;
        private System.Windows.Forms.Label label66;
        /// <summary>
        /// Its index is the stored StartAfter value minus one, so a stored value of 1 selects the
        /// first item.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbSingleStrikeStartAfter;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label64;
        private DevExpress.XtraEditors.GroupControl gcOnePoint;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label68;
        private DevExpress.XtraEditors.TextEdit txtInitialBank;
        private DevExpress.XtraEditors.TextEdit txtLevelStake;
        private DevExpress.XtraEditors.TextEdit txtFixedLiabStake;
        private DevExpress.XtraEditors.TextEdit txtFixedPctStake;
        private DevExpress.XtraEditors.TextEdit txtPctLiabStake;
        private DevExpress.XtraEditors.TextEdit txtMixedLiability;
        private DevExpress.XtraEditors.TextEdit txtMixedCutoff;
        private DevExpress.XtraEditors.TextEdit txtMixedStake;
        private DevExpress.XtraEditors.TextEdit txtMariaBankReset;
        private DevExpress.XtraEditors.TextEdit txtMariaOdds3;
        private DevExpress.XtraEditors.TextEdit txtMariaOdds2;
        private DevExpress.XtraEditors.TextEdit txtMariaOdds1;
        private DevExpress.XtraEditors.TextEdit txtMariaBank3;
        private DevExpress.XtraEditors.TextEdit txtMariaBank2;
        private DevExpress.XtraEditors.TextEdit txtMariaBank1;
        private DevExpress.XtraEditors.TextEdit txtKellyEdgePct;
        private DevExpress.XtraEditors.TextEdit txtBandedStake;
        /// <summary>
        /// txtBandedOdds1 to txtBandedOdds9 show Lay_Banded_Odds[0] to Lay_Banded_Odds[8], in that
        /// order. A non-null odds array therefore needs at least nine entries for the load to
        /// finish.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtBandedOdds9;
        private DevExpress.XtraEditors.TextEdit txtBandedOdds8;
        private DevExpress.XtraEditors.TextEdit txtBandedOdds7;
        private DevExpress.XtraEditors.TextEdit txtBandedOdds6;
        private DevExpress.XtraEditors.TextEdit txtBandedOdds5;
        private DevExpress.XtraEditors.TextEdit txtBandedOdds4;
        private DevExpress.XtraEditors.TextEdit txtBandedOdds3;
        private DevExpress.XtraEditors.TextEdit txtBandedOdds2;
        private DevExpress.XtraEditors.TextEdit txtBandedOdds1;
        /// <summary>
        /// txtBandedPct1 to txtBandedPct10 show Lay_Banded_Pct[0] to Lay_Banded_Pct[9], so a
        /// non-null percentage array needs at least ten entries.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtBandedPct10;
        private DevExpress.XtraEditors.TextEdit txtBandedPct9;
        private DevExpress.XtraEditors.TextEdit txtBandedPct8;
        private DevExpress.XtraEditors.TextEdit txtBandedPct7;
        private DevExpress.XtraEditors.TextEdit txtBandedPct6;
        private DevExpress.XtraEditors.TextEdit txtBandedPct5;
        private DevExpress.XtraEditors.TextEdit txtBandedPct4;
        private DevExpress.XtraEditors.TextEdit txtBandedPct3;
        private DevExpress.XtraEditors.TextEdit txtBandedPct2;
        private DevExpress.XtraEditors.TextEdit txtBandedPct1;
        private DevExpress.XtraEditors.TextEdit txtLayFormulaMaxStake;
        private DevExpress.XtraEditors.TextEdit txtLayFormulaStake;
        private DevExpress.XtraEditors.TextEdit txtLadderStake;
        private DevExpress.XtraEditors.TextEdit txtPctRecoveryPct;
        private DevExpress.XtraEditors.TextEdit txtPctRecoveryStake;
        private DevExpress.XtraEditors.TextEdit txtFibonacciStake;
        private DevExpress.XtraEditors.TextEdit txtLay14Stake;
        private DevExpress.XtraEditors.TextEdit txtXYZSequence;
        private DevExpress.XtraEditors.TextEdit txtXYZStake;
        private DevExpress.XtraEditors.TextEdit txtLabouchereSeq;
        private DevExpress.XtraEditors.TextEdit txtLabouchereStake;
        private DevExpress.XtraEditors.TextEdit txtHiProStake;
        private DevExpress.XtraEditors.TextEdit txtPctUpDownOnWin;
        private DevExpress.XtraEditors.TextEdit txtPctUpDownOnLoss;
        private DevExpress.XtraEditors.TextEdit txtPctUpDownStake;
        private DevExpress.XtraEditors.TextEdit txtRollingMaxStake;
        private DevExpress.XtraEditors.TextEdit txtRollingStake;
        private DevExpress.XtraEditors.TextEdit txtTargetCycle;
        private DevExpress.XtraEditors.TextEdit txtTargetInitial;
        private DevExpress.XtraEditors.TextEdit txtSingleStrikeStrikeRate;
        private DevExpress.XtraEditors.TextEdit txtSingleStrikeMultiplier;
        private DevExpress.XtraEditors.TextEdit txtSingleStrikeStake;
        private DevExpress.XtraEditors.TextEdit txtOnePointStake;
        private DevExpress.XtraEditors.TextEdit txtLabouchereMaxUnits;
        private System.Windows.Forms.Label label69;
        private DevExpress.XtraEditors.GroupControl gcRecoveryXYZ;
        private DevExpress.XtraEditors.CheckEdit chkRecoveryXYZRatchet;
        private DevExpress.XtraEditors.CheckEdit chkRecoveryXYZRecoverInitial;
        private DevExpress.XtraEditors.CheckEdit chkRecoveryXYZRecoverAim;
        private DevExpress.XtraEditors.ComboBoxEdit cbRecoveryXYZRecoverOver;
        private DevExpress.XtraEditors.TextEdit txtRecoveryXYZRecoveryPct;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label77;
        private DevExpress.XtraEditors.ComboBoxEdit cbRecoveryXYZAtTop;
        /// <summary>
        /// The RecoveryXYZ outcome combos take the stored integers directly as item indexes, with
        /// no offset, so their item order must match the stored numbering.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbRecoveryXYZOnWin;
        private DevExpress.XtraEditors.ComboBoxEdit cbRecoveryXYZOnLoss;
        private DevExpress.XtraEditors.TextEdit txtRecoveryXYZSequence;
        private DevExpress.XtraEditors.TextEdit txtRecoveryXYZStake;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label74;
        private DevExpress.XtraEditors.ComboBoxEdit cbRecoveryXYZMaxCycles;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label79;
        private DevExpress.XtraEditors.ComboBoxEdit cbRecoveryXYZOnRecovery;
        private System.Windows.Forms.Label label80;

        /// <summary>
        /// The only step here is InitializeComponent. The constructor does not set betParams, so
        /// the creator must assign it before the form is shown.
        /// </summary>
        public LayStakePlanForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Copies every plan's stored settings into its controls. It works through the plans in a
        /// fixed sequence and makes no changes to the settings, except that null banded arrays are
        /// replaced. It does not check that values lie inside any range. An index outside a combo's
        /// items, or a short banded array, surfaces as an exception partway through, which leaves
        /// the controls after that point unfilled.
        /// </summary>
        private void StakePlanForm_Load(object sender, EventArgs e)
        {
            int layLevel;

            // Convert.ToInt32 turns a null Tag into 0 and a numeric string such as "2" into 2. A
            // Tag that cannot be converted throws here, before any control is filled.
            layLevel = Convert.ToInt32(this.Tag);

            // The setting is compared only with the empty string; any other value is passed to
            // SoundPlayer unchanged, whether or not that file exists.
            if (GlobalModule.ErrorSound != string.Empty)
            {
                this.ErrorSound = new System.Media.SoundPlayer(GlobalModule.ErrorSound);
            }
            else
            {
                // The path is built by appending "/Sounds/error.wav" to Application.StartupPath,
                // the folder that holds the executable.
                this.ErrorSound = new System.Media.SoundPlayer(string.Format("{0}/Sounds/error.wav", Application.StartupPath));
            }

            this.chkVirtualBank.Checked = this.betParams.UseVirtualBank;
            // Format F2 always gives two decimals in the current culture, so 10 shows as 10.00 and
            // 2.5 as 2.50. The same format is used for every amount and percentage text box below.
            this.txtInitialBank.Text = this.betParams.InitialBank.ToString("F2");

            this.txtLevelStake.Text = this.betParams.Lay_Level_DefaultStake.ToString("F2");
            
            this.txtFixedLiabStake.Text = this.betParams.Lay_FixedLiab_Liability.ToString("F2");
            
            this.txtFixedPctStake.Text = this.betParams.Lay_FixedPct_BankPct.ToString("F2");
            this.chkFixedPctRatchet.Checked = this.betParams.Lay_FixedPct_Ratchet;

            this.txtPctLiabStake.Text = this.betParams.Lay_PctLiab_BankPct.ToString("F2");
            this.chkPctLiabRatchet.Checked = this.betParams.Lay_PctLiab_Ratchet;

            this.txtLayFormulaStake.Text = this.betParams.Lay_LayFormula_DefaultStake.ToString("F2");
            this.txtLayFormulaMaxStake.Text = this.betParams.Lay_LayFormula_MaxStake.ToString("F2");
            // Format 0 shows the value with no decimal places. The ResetAfter, RecoveryAttempts,
            // SeqLength and RecoverOver values below are shown the same way.
            this.cbLayFormulaRecoverOver.Text = this.betParams.Lay_LayFormula_RecoverOver.ToString("0");

            this.txtLadderStake.Text = this.betParams.Lay_Ladder_DefaultStake.ToString("F2");
            this.cbLadderResetAfter.Text = this.betParams.Lay_Ladder_ResetAfter.ToString("0");

            this.cbPctRecoveryStakeType.SelectedIndex = this.betParams.Lay_PctRecovery_StakeType;
            // The stake type decides which stored figure fills the shared stake box. With type 1,
            // a BankPct of 2 shows as 2.00. With any other type, the DefaultStake is shown
            // instead, and the value not chosen stays in betParams untouched.
            if (this.betParams.Lay_PctRecovery_StakeType == 1)
            {
                this.txtPctRecoveryStake.Text = this.betParams.Lay_PctRecovery_BankPct.ToString("F2");
                this.chkPctRecoveryRatchet.Checked = false;
                this.chkPctRecoveryRatchet.Enabled = true;
            }
            else
            {
                this.txtPctRecoveryStake.Text = this.betParams.Lay_PctRecovery_DefaultStake.ToString("F2");
                this.chkPctRecoveryRatchet.Checked = false;
                this.chkPctRecoveryRatchet.Enabled = false;
            }

            this.txtPctRecoveryPct.Text = this.betParams.Lay_PctRecovery_PctToRecover.ToString("F2");
            this.cbPctRecoveryRecoverOver.Text = this.betParams.Lay_PctRecovery_RecoverOver.ToString("0");
            this.cbPctRecoveryMaxCycles.Text = this.betParams.Lay_PctRecovery_RecoveryAttempts.ToString("0");
            this.chkPctRecoveryRecoverInitial.Checked = this.betParams.Lay_PctRecovery_RecoverInitial;
            this.chkPctRecoveryRecoverAim.Checked = this.betParams.Lay_PctRecovery_RecoverAim;
            // Runs after the stake-type branch above and replaces the Checked value that branch
            // set. Only the Enabled state chosen by the branch survives.
            this.chkPctRecoveryRatchet.Checked = this.betParams.Lay_PctRecovery_Ratchet;

            this.txtFibonacciStake.Text = this.betParams.Lay_Fibonacci_DefaultStake.ToString("F2");
            this.cbFibonacciSeqLen.Text = this.betParams.Lay_Fibonacci_SeqLength.ToString("0");

            this.txtMariaOdds1.Text = this.betParams.Lay_Maria_Odds1.ToString("F2");
            this.txtMariaBank1.Text = this.betParams.Lay_Maria_Bank1.ToString("F2");
            this.txtMariaOdds2.Text = this.betParams.Lay_Maria_Odds2.ToString("F2");
            this.txtMariaBank2.Text = this.betParams.Lay_Maria_Bank2.ToString("F2");
            this.txtMariaBank3.Text = this.betParams.Lay_Maria_Bank3.ToString("F2");
            this.txtMariaBankReset.Text = this.betParams.Lay_Maria_BankReset.ToString("F2");

            this.txtLay14Stake.Text = this.betParams.Lay_Lay14_DefaultStake.ToString("F2");

            this.txtXYZStake.Text = this.betParams.Lay_XYZ_DefaultStake.ToString("F2");
            // Sequence strings go into their text boxes exactly as stored, with no parsing or
            // checks at load time.
            this.txtXYZSequence.Text = this.betParams.Lay_XYZ_Sequence;
            // The stored on-win, on-loss and at-top choices are used directly as zero-based item
            // indexes, so stored 0 selects each combo's first item.
            this.cbXYZOnWin.SelectedIndex = this.betParams.Lay_XYZ_OnWin;
            this.cbXYZOnLoss.SelectedIndex = this.betParams.Lay_XYZ_OnLoss;
            this.cbXYZAtTop.SelectedIndex = this.betParams.Lay_XYZ_AtTop;

            this.txtKellyEdgePct.Text = this.betParams.Lay_Kelly_EdgePct.ToString("F2");
            // The stored divisor is one-based while SelectedIndex is zero-based: a divisor of 4
            // selects the fourth item, at index 3.
            this.cbKellyDivisor.SelectedIndex = this.betParams.Lay_Kelly_Divisor - 1;

            this.txtLabouchereStake.Text = this.betParams.Lay_Labouchere_DefaultStake.ToString("F2");
            this.txtLabouchereSeq.Text = this.betParams.Lay_Labouchere_Sequence;
            this.txtLabouchereMaxUnits.Text = this.betParams.Lay_Labouchere_MaxUnits.ToString("F2");
            this.chkLabouchereReverse.Checked = this.betParams.Lay_Labouchere_Reverse;
            this.chkLabouchereNoSingleSeq.Checked = this.betParams.Lay_Labouchere_NoSingleSeq;

            this.txtMixedStake.Text = this.betParams.Lay_Mixed_Stake.ToString("F2");
            this.txtMixedCutoff.Text = this.betParams.Lay_Mixed_Cutoff.ToString("F2");
            this.txtMixedLiability.Text = this.betParams.Lay_Mixed_Liability.ToString("F2");
            this.chkMixedReverse.Checked = this.betParams.Lay_Mixed_Reverse;

            this.txtHiProStake.Text = this.betParams.Lay_HiPro_Stake.ToString("F2");

            this.txtPctUpDownStake.Text = this.betParams.Lay_PctUpDown_DefaultStake.ToString("F2");
            this.txtPctUpDownOnLoss.Text = this.betParams.Lay_PctUpDown_OnLoss.ToString("F2");
            this.txtPctUpDownOnWin.Text = this.betParams.Lay_PctUpDown_OnWin.ToString("F2");
            this.chkPctUpDownBelowDefault.Checked = this.betParams.Lay_PctUpDown_BelowDefault;

            this.txtRollingStake.Text = this.betParams.Lay_Rolling_DefaultStake.ToString("F2");
            // Same one-based to zero-based shift: a stored maximum of 1 roll selects index 0.
            this.cbMaxRolls.SelectedIndex = this.betParams.Lay_Rolling_MaxRolls - 1;
            this.chkRollingStakePerRace.Checked = this.betParams.Lay_Rolling_StakePerRace;
            this.txtRollingMaxStake.Text = this.betParams.Lay_Rolling_MaxStake.ToString("F2");

            this.txtTargetInitial.Text = this.betParams.Lay_Target_Initial.ToString("F2");
            this.txtTargetCycle.Text = this.betParams.Lay_Target_Cycle.ToString("F2");

            this.cbBandedStakeType.SelectedIndex = this.betParams.Lay_Banded_StakeType;
            // Same choice as for percentage recovery: type 1 shows Lay_Banded_BankPct, any other
            // type shows the fixed Lay_Banded_Stake.
            if (this.betParams.Lay_Banded_StakeType == 1)
            {
                this.txtBandedStake.Text = this.betParams.Lay_Banded_BankPct.ToString("F2");
            }
            else
            {
                this.txtBandedStake.Text = this.betParams.Lay_Banded_Stake.ToString("F2");
            }

            // A null odds array is replaced on the shared betParams by nine zeros, so all nine
            // odds boxes show 0.00 and the caller keeps the new array afterwards.
            if (this.betParams.Lay_Banded_Odds == null)
            {
                this.betParams.Lay_Banded_Odds = new double[9];
            }
            this.txtBandedOdds1.Text = this.betParams.Lay_Banded_Odds[0].ToString("F2");
            this.txtBandedOdds2.Text = this.betParams.Lay_Banded_Odds[1].ToString("F2");
            this.txtBandedOdds3.Text = this.betParams.Lay_Banded_Odds[2].ToString("F2");
            this.txtBandedOdds4.Text = this.betParams.Lay_Banded_Odds[3].ToString("F2");
            this.txtBandedOdds5.Text = this.betParams.Lay_Banded_Odds[4].ToString("F2");
            this.txtBandedOdds6.Text = this.betParams.Lay_Banded_Odds[5].ToString("F2");
            this.txtBandedOdds7.Text = this.betParams.Lay_Banded_Odds[6].ToString("F2");
            this.txtBandedOdds8.Text = this.betParams.Lay_Banded_Odds[7].ToString("F2");
            this.txtBandedOdds9.Text = this.betParams.Lay_Banded_Odds[8].ToString("F2");

            // A null percentage array is likewise replaced by ten zeros, giving 0.00 in all ten
            // percentage boxes.
            if (this.betParams.Lay_Banded_Pct == null)
            {
                this.betParams.Lay_Banded_Pct = new double[10];
            }
            this.txtBandedPct1.Text = this.betParams.Lay_Banded_Pct[0].ToString("F2");
            this.txtBandedPct2.Text = this.betParams.Lay_Banded_Pct[1].ToString("F2");
            this.txtBandedPct3.Text = this.betParams.Lay_Banded_Pct[2].ToString("F2");
            this.txtBandedPct4.Text = this.betParams.Lay_Banded_Pct[3].ToString("F2");
            this.txtBandedPct5.Text = this.betParams.Lay_Banded_Pct[4].ToString("F2");
            this.txtBandedPct6.Text = this.betParams.Lay_Banded_Pct[5].ToString("F2");
            this.txtBandedPct7.Text = this.betParams.Lay_Banded_Pct[6].ToString("F2");
            this.txtBandedPct8.Text = this.betParams.Lay_Banded_Pct[7].ToString("F2");
            this.txtBandedPct9.Text = this.betParams.Lay_Banded_Pct[8].ToString("F2");
            this.txtBandedPct10.Text = this.betParams.Lay_Banded_Pct[9].ToString("F2");

            // maximum ladder risk
            calcMaxLadderLoss();

            this.txtSingleStrikeStake.Text = this.betParams.Lay_SingleStrike_Stake.ToString("F2");
            this.txtSingleStrikeMultiplier.Text = this.betParams.Lay_SingleStrike_Multiplier.ToString("F2");
            this.txtSingleStrikeStrikeRate.Text = this.betParams.Lay_SingleStrike_StrikeRate.ToString("F2");
            // The stored StartAfter is one-based: a value of 2 selects index 1.
            this.cbSingleStrikeStartAfter.SelectedIndex = this.betParams.Lay_SingleStrike_StartAfter - 1;

            this.txtOnePointStake.Text = this.betParams.Lay_OnePoint_DefaultStake.ToString("F2");

            this.txtRecoveryXYZStake.Text = this.betParams.Lay_RecoveryXYZ_DefaultStake.ToString("F2");
            this.txtRecoveryXYZSequence.Text = this.betParams.Lay_RecoveryXYZ_Sequence;
            // The four RecoveryXYZ choice combos use the stored values directly as indexes, the
            // same way as the plain XYZ combos, with no shift.
            this.cbRecoveryXYZOnWin.SelectedIndex = this.betParams.Lay_RecoveryXYZ_OnCycleWin;
            this.cbRecoveryXYZOnLoss.SelectedIndex = this.betParams.Lay_RecoveryXYZ_OnCycleLoss;
            this.cbRecoveryXYZOnRecovery.SelectedIndex = this.betParams.Lay_RecoveryXYZ_OnRecovery;
            this.cbRecoveryXYZAtTop.SelectedIndex = this.betParams.Lay_RecoveryXYZ_AtTop;
            this.txtRecoveryXYZRecoveryPct.Text = this.betParams.Lay_RecoveryXYZ_PctToRecover.ToString("F2");
            // RecoverOver and RecoveryAttempts are shown as whole numbers through Text, like the
            // matching percentage-recovery combos.
            this.cbRecoveryXYZRecoverOver.Text = this.betParams.Lay_RecoveryXYZ_RecoverOver.ToString("0");
            this.cbRecoveryXYZMaxCycles.Text = this.betParams.Lay_RecoveryXYZ_RecoveryAttempts.ToString("0");
            // These three check boxes are copied straight across; unlike the percentage-recovery
            // ratchet, nothing here enables or disables them depending on another setting.
            this.chkRecoveryXYZRecoverInitial.Checked = this.betParams.Lay_RecoveryXYZ_RecoverInitial;
            this.chkRecoveryXYZRecoverAim.Checked = this.betParams.Lay_RecoveryXYZ_RecoverAim;
            this.chkRecoveryXYZRatchet.Checked = this.betParams.Lay_RecoveryXYZ_Ratchet;
        }
    }
}

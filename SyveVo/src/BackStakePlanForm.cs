/*
 * Fills a stake-plan settings dialog from a BetParameters object when the form loads. The caller
 * must assign betParams after construction and before the form is shown, because the Load handler
 * reads it without a null check. Load first picks an error sound file, then copies each stored
 * setting into its editor. Amounts and percentages are shown with two decimals. Settings stored
 * from 1 are turned into 0-based combo positions. When an odds or percentage array is missing,
 * Load puts a zero-filled array of the expected length back into betParams, so loading the form
 * can change the caller's object.
 */
#region Using Directives

using DevExpress.XtraEditors;

using System;
using System.Media;
using System.Windows.Forms;
using MIVEFEN.Data;

#endregion

namespace SyveVo
{
    public partial class BackStakePlanForm : DevExpress.XtraEditors.XtraForm
    {
        #region Constructor

        /// <summary>
        /// Builds the designer controls only; betParams and ErrorSound stay unset until the caller
        /// and the Load handler set them.
        /// </summary>
        public BackStakePlanForm()
        {
            // Must run before anything touches a control field, because those fields are null
            // until it creates them.
            InitializeComponent();
        }

        #endregion Constructor

        #region Private Vars

        /// <summary>
        /// Stays null until BackStakePlanForm_Load builds it, so any code that runs before Load
        /// must handle null.
        /// </summary>
        private SoundPlayer ErrorSound = null;

        #endregion Private Vars

        #region Public Vars

        /// <summary>
        /// Load reads this object and may also write to it: a null Secure, Banded odds or Banded
        /// percentage array is replaced with zeros. It must be non-null by the time Load fires, or
        /// the first read in the handler throws.
        /// </summary>
        public BetParameters betParams;
        /// <summary>
        /// Starts false; nothing in the Load handler reads or changes it.
        /// </summary>
        public bool bankReset = false;

        #endregion Public Vars

        #region Controls

        /// <summary>
        /// Designer-owned container for components that need disposing along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private StatusStrip ssStatus;
        private ToolStripStatusLabel slStatus;
        private GroupControl gcStaking;
        private XtraScrollableControl xtraScrollableControl1;
        private GroupControl gcFibonacci;
        private Label label12;
        private ComboBoxEdit cbFibonacciSeqLen;
        private Label label22;
        private GroupControl gcSquareRoot;
        private Label label16;
        private GroupControl gcFixedPct;
        private Label label6;
        private GroupControl gcLevel;
        private Label label1;
        private GroupControl gc1326;
        private Label label29;
        private GroupControl gcVirtualBank;
        private SimpleButton btnResetBank;
        private Label label15;
        private CheckEdit chkVirtualBank;
        private SimpleButton btnCancel;
        private SimpleButton btnSave;
        private GroupControl gcFixedProfit;
        private Label label28;
        private CheckEdit chkFixedPctRatchet;
        private ComboBoxEdit cb1326Mode;
        private CheckEdit chk1326Ratchet;
        private GroupControl gcBookiesBank;
        private Label label2;
        private GroupControl groupControl1;
        private Label label3;
        private CheckEdit chkFibonacciReset;
        private GroupControl gcPctRecovery;
        private Label label38;
        private ComboBoxEdit cbPctRecoveryMaxCycles;
        private Label label9;
        private Label label13;
        private ComboBoxEdit cbPctRecoveryRecoverOver;
        private Label label8;
        private Label label10;
        private Label label14;
        private CheckEdit chkPctRecoveryAddToStake;
        private GroupControl groupControl2;
        private Label label17;
        private ComboBoxEdit cbXYZOnLoss;
        private Label label19;
        private ComboBoxEdit cbXYZOnWin;
        private Label label21;
        private Label label23;
        private GroupControl gcPro;
        private Label label4;
        private GroupControl gcSecure;
        private Label label20;
        private Label label24;
        private Label label18;
        private Label label39;
        private Label label37;
        private Label label36;
        private Label label35;
        private Label label34;
        private Label label33;
        private Label label32;
        private Label label31;
        private Label label30;
        private Label label27;
        private Label label26;
        private Label label25;
        private Label label40;
        private GroupControl gcLP28;
        private Label label41;
        private Label label42;
        private ComboBoxEdit cbProPtsPerRace;
        /// <summary>
        /// Two panels whose names split the plans into non-recovery and recovery groups; Load does
        /// not touch them directly.
        /// </summary>
        private PanelControl panNonRecovery;
        private PanelControl panRecovery;
        private GroupControl gcDalembert;
        private ComboBoxEdit cbDalembertSeqLength;
        private Label label50;
        private Label label51;
        private GroupControl gcLabouchere;
        private CheckEdit chkLabouchereReverse;
        private Label label45;
        private Label label49;
        private CheckEdit chkPctProfitRatchet;
        private CheckEdit chkPctRecoveryProfitPerRace;
        private CheckEdit chkPctRecoveryRatchet;
        private ComboBoxEdit cbPctRecoveryStakeType;
        private GroupControl gcKelly;
        private Label label46;
        private ComboBoxEdit cbKellyDivisor;
        private Label label43;
        private Label label44;
        private CheckEdit chkLabouchereNoSingleSeq;
        private ComboBoxEdit cbXYZAtTop;
        private Label label11;
        private GroupControl groupControl3;
        private Label label48;
        private Label label47;
        private Label label61;
        private Label label52;
        private Label label60;
        private Label label59;
        private Label label58;
        private Label label57;
        private Label label56;
        private Label label55;
        private Label label54;
        private Label label53;
        private GroupControl gcPriceDivisor;
        private Label label64;
        private Label label65;
        private Label label66;
        private Label label67;
        private GroupControl gcPctUpDown;
        private Label label62;
        private Label label68;
        private Label label69;
        private CheckEdit chkPctUpDownBelowDefault;
        private GroupControl groupControl4;
        private Label label70;
        private ComboBoxEdit cbRollingMaxRolls;
        private Label label71;
        private Label label72;
        private CheckEdit chkRollingStakePerRace;
        private Label label73;
        private GroupControl gc1to4;
        private Label label74;
        private GroupControl gcXYZThreshold;
        private Label label80;
        private ComboBoxEdit cbXYZThresholdAtTop;
        private Label label75;
        private Label label76;
        private ComboBoxEdit cbXYZThresholdOnLoss;
        private Label label77;
        private ComboBoxEdit cbXYZThresholdOnWin;
        private Label label78;
        private Label label79;
        private ComboBoxEdit cbBandedStakeType;
        private GroupControl gcOnePoint;
        private Label label63;
        private GroupControl gcSingleStrike;
        private Label label81;
        private Label label82;
        private ComboBoxEdit cbSingleStrikeStartAfter;
        private Label label83;
        private Label label84;
        private Label label85;
        private Label label86;
        /// <summary>
        /// The text boxes below take numbers that Load formats as two-decimal strings, for example
        /// a bank of 250 shows as "250.00".
        /// </summary>
        private TextEdit txtInitialBank;
        private TextEdit txtLevelStake;
        private TextEdit txtFixedPctStake;
        private TextEdit txtFixedProfitStake;
        private TextEdit txtPctProfitStake;
        private TextEdit txtKellyEdgePct;
        private TextEdit txtSecureMaxStake;
        /// <summary>
        /// The Secure boxes are declared out of order. Load maps them by the number in their names:
        /// 21, 22, 23, 26, 30, 32, 35, 40, 45, 55, 70 and 130 take array slots 0 to 11, and 130Plus
        /// takes slot 12.
        /// </summary>
        private TextEdit txtSecure21;
        private TextEdit txtSecure22;
        private TextEdit txtSecure23;
        private TextEdit txtSecure26;
        private TextEdit txtSecure130Plus;
        private TextEdit txtSecure130;
        private TextEdit txtSecure70;
        private TextEdit txtSecure55;
        private TextEdit txtSecure45;
        private TextEdit txtSecure40;
        private TextEdit txtSecure35;
        private TextEdit txtSecure32;
        private TextEdit txtSecure30;
        private TextEdit txtBandedStake;
        /// <summary>
        /// Nine odds boxes, Odds1 to Odds9, which Load fills from Back_Banded_Odds slots 0 to 8.
        /// </summary>
        private TextEdit txtBandedOdds9;
        private TextEdit txtBandedOdds8;
        private TextEdit txtBandedOdds7;
        private TextEdit txtBandedOdds6;
        private TextEdit txtBandedOdds5;
        private TextEdit txtBandedOdds4;
        private TextEdit txtBandedOdds3;
        private TextEdit txtBandedOdds2;
        private TextEdit txtBandedOdds1;
        /// <summary>
        /// Ten percentage boxes, one more than the odds boxes; Load fills Pct1 to Pct10 from
        /// Back_Banded_Pct slots 0 to 9.
        /// </summary>
        private TextEdit txtBandedPct10;
        private TextEdit txtBandedPct9;
        private TextEdit txtBandedPct8;
        private TextEdit txtBandedPct7;
        private TextEdit txtBandedPct6;
        private TextEdit txtBandedPct5;
        private TextEdit txtBandedPct4;
        private TextEdit txtBandedPct3;
        private TextEdit txtBandedPct2;
        private TextEdit txtBandedPct1;
        private TextEdit txtPctRecoveryStakePct;
        private TextEdit txtPctRecoveryStake;
        private TextEdit txtFibonacciStake;
        private TextEdit txt1326Stake;
        private TextEdit txtXYZSequence;
        private TextEdit txtXYZStake;
        private TextEdit txtSquareRootStake;
        private TextEdit txtBookiesBankPct;
        private TextEdit txtBookiesBank;
        private TextEdit txtProDivisor;
        private TextEdit txtProStake;
        private TextEdit txtLP28DefaultStake;
        private TextEdit txtLabouchereSeq;
        private TextEdit txtLabouchereStake;
        private TextEdit txtDalembertStake;
        private TextEdit txtPriceDivisorStake;
        private TextEdit txtPriceDivisorOddsLimit;
        private TextEdit txtPriceDivisorDivLimit;
        private TextEdit txtPctUpDownOnWin;
        private TextEdit txtPctUpDownOnLoss;
        private TextEdit txtPctUpDownStake;
        private TextEdit txtRollingMaxStake;
        private TextEdit txtRollingStake;
        private TextEdit txtBack14Stake;
        private TextEdit txtXYZThresholdPct;
        private TextEdit txtXYZThresholdSequence;
        private TextEdit txtXYZThresholdStake;
        private TextEdit txtSingleStrikeStrikeRate;
        private TextEdit txtSingleStrikeMultiplier;
        private TextEdit txtSingleStrikeStake;
        private TextEdit txtOnePointStake;
        private TextEdit txtLabouchereMaxUnits;
        private Label label5;
        private GroupControl groupControl5;
        private TextEdit txtRetirementAvgOdds;
        private TextEdit txtRetirementStake;
        private Label label91;
        private ComboBoxEdit cbRetirementStakeType;
        private Label label87;
        private Label label7;
        private GroupControl groupControl6;
        private ComboBoxEdit cbPlatinumStakeType;
        private TextEdit txtPlatinumStake;
        private ComboBoxEdit cbPlatinumMaxPts;
        private Label label88;
        private Label label89;
        private TextEdit txtPlatinumLowCutoff;
        private Label label92;
        private TextEdit txtPlatinumHighCutoff;
        private ComboBoxEdit cbPlatinumMinSplit;
        private Label label93;
        private ComboBoxEdit cbPlatinumMinPts;
        private Label label90;

        #endregion Controls

        #region EVENT HANDLERS

        /// <summary>
        /// Raised once when the form first loads. It sets the error sound and then copies every
        /// plan setting into the editors in one pass. It does not validate the values, and an index
        /// outside a combo's item list is left for the control to handle.
        /// </summary>
        private void BackStakePlanForm_Load(object sender, EventArgs e)
        {
            // A non-empty configured sound path is used as given. Otherwise the player points at
            // error.wav in a Sounds folder beside the executable.
            if (GlobalModule.ErrorSound != String.Empty)
            {
                ErrorSound = new SoundPlayer(GlobalModule.ErrorSound);
            }
            else
            {
                // Builds the path with a forward slash. For example, a startup path of C:\App
                // gives C:\App/Sounds/error.wav, which Windows file APIs accept.
                ErrorSound = new SoundPlayer(String.Format("{0}/Sounds/error.wav", Application.StartupPath));
            }

            // The virtual-bank checkbox and initial bank come first. The plan settings after them
            // follow the order of the plan group boxes.
            chkVirtualBank.Checked = betParams.UseVirtualBank;
            txtInitialBank.Text = betParams.InitialBank.ToString("F2");
            txtLevelStake.Text = betParams.Back_Level_DefaultStake.ToString("F2");
            txtFixedPctStake.Text = betParams.Back_FixedPct_BankPct.ToString("F2");
            chkFixedPctRatchet.Checked = betParams.Back_FixedPct_Ratchet;
            txtFixedProfitStake.Text = betParams.Back_FixedProfit_Profit.ToString("F2");
            txtPctProfitStake.Text = betParams.Back_PctProfit_BankPct.ToString("F2");
            chkPctProfitRatchet.Checked = betParams.Back_PctProfit_Ratchet;
            txtFibonacciStake.Text = betParams.Back_Fibonacci_DefaultStake.ToString("F2");
            // Uses the "0" format and sets Text instead of SelectedIndex, so the combo shows the
            // stored length as a whole number, for example 8 becomes "8".
            cbFibonacciSeqLen.Text = betParams.Back_Fibonacci_SeqLength.ToString("0");
            chkFibonacciReset.Checked = betParams.Back_Fibonacci_Reset;
            txt1326Stake.Text = betParams.Back_1326_DefaultStake.ToString("F2");
            // The stored mode is used directly as the 0-based combo position, with no offset.
            cb1326Mode.SelectedIndex = betParams.Back_1326_Mode;
            chk1326Ratchet.Checked = betParams.Back_1326_Ratchet;
            // The stake type picks which stored value the single stake box shows: 1 shows the bank
            // percentage, 2 the target profit, and any other value the default stake.
            cbPctRecoveryStakeType.SelectedIndex = betParams.Back_PctRecovery_StakeType;
            // Bank-percentage mode allows ratcheting but not profit per race, so profit-per-race
            // is cleared and locked.
            if (betParams.Back_PctRecovery_StakeType == 1)
            {
                txtPctRecoveryStake.Text = betParams.Back_PctRecovery_BankPct.ToString("F2");
                chkPctRecoveryRatchet.Enabled = true;
                chkPctRecoveryProfitPerRace.Checked = false;
                chkPctRecoveryProfitPerRace.Enabled = false;
            }
            else if (betParams.Back_PctRecovery_StakeType == 2)
            {
                // Target-profit mode is the opposite: ratchet is cleared and locked, and
                // profit-per-race is enabled.
                txtPctRecoveryStake.Text = betParams.Back_PctRecovery_TargetProfit.ToString("F2");
                chkPctRecoveryRatchet.Checked = false;
                chkPctRecoveryRatchet.Enabled = false;
                chkPctRecoveryProfitPerRace.Enabled = true;
            }
            else
            {
                // The default-stake mode (type 0 or any value not handled above) locks both
                // options.
                txtPctRecoveryStake.Text = betParams.Back_PctRecovery_DefaultStake.ToString("F2");
                chkPctRecoveryProfitPerRace.Checked = false;
                chkPctRecoveryProfitPerRace.Enabled = false;
                chkPctRecoveryRatchet.Checked = false;
                chkPctRecoveryRatchet.Enabled = false;
            }
            txtPctRecoveryStakePct.Text = betParams.Back_PctRecovery_StakePctToRecover.ToString("F2");
            // Recover-over and max-cycles counts go into the combo Text using the "0" format, the
            // same way as the Fibonacci length.
            cbPctRecoveryRecoverOver.Text = betParams.Back_PctRecovery_RecoverOver.ToString("0");
            cbPctRecoveryMaxCycles.Text = betParams.Back_PctRecovery_RecoveryAttempts.ToString("0");
            chkPctRecoveryAddToStake.Checked = betParams.Back_PctRecovery_RecoverAim;
            // These two lines run after the stake-type branch, so the stored values set the final
            // Checked state of both boxes. What the branch leaves in place is their Enabled state.
            chkPctRecoveryRatchet.Checked = betParams.Back_PctRecovery_Ratchet;
            chkPctRecoveryProfitPerRace.Checked = betParams.Back_PctRecovery_ProfitPerRace;
            txtXYZStake.Text = betParams.Back_XYZ_DefaultStake.ToString("F2");
            // Sequence strings are copied into the box unchanged, with no parsing or formatting.
            txtXYZSequence.Text = betParams.Back_XYZ_Sequence;
            // The XYZ win, loss and at-top choices are stored 0-based and used directly as
            // positions.
            cbXYZOnWin.SelectedIndex = betParams.Back_XYZ_OnWin;
            cbXYZOnLoss.SelectedIndex = betParams.Back_XYZ_OnLoss;
            cbXYZAtTop.SelectedIndex = betParams.Back_XYZ_AtTop;
            txtBookiesBank.Text = betParams.Back_Bookies_Bank.ToString("F2");
            txtBookiesBankPct.Text = betParams.Back_Bookies_BankPct.ToString("F2");
            txtProStake.Text = betParams.Back_Pro_DefaultStake.ToString("F2");
            // Points per race is stored starting from 1, so 3 selects index 2. There is no clamp
            // here, unlike the Platinum combos.
            cbProPtsPerRace.SelectedIndex = (betParams.Back_Pro_PtsPerRace - 1);
            txtProDivisor.Text = betParams.Back_Pro_Divisor.ToString("F2");
            txtSecureMaxStake.Text = betParams.Back_Secure_MaxStake.ToString("F2");
            // A null array is replaced with thirteen zeros, so every Secure box shows "0.00". A
            // non-null array must have at least thirteen entries, because slots 0 to 12 are read
            // below.
            if (betParams.Back_Secure_SecurePct == null)
                betParams.Back_Secure_SecurePct = new double[13];
            // Slots go in ascending order of the number in each box's name, ending with the
            // open-ended 130Plus band in slot 12.
            txtSecure21.Text = betParams.Back_Secure_SecurePct[0].ToString("F2");
            txtSecure22.Text = betParams.Back_Secure_SecurePct[1].ToString("F2");
            txtSecure23.Text = betParams.Back_Secure_SecurePct[2].ToString("F2");
            txtSecure26.Text = betParams.Back_Secure_SecurePct[3].ToString("F2");
            txtSecure30.Text = betParams.Back_Secure_SecurePct[4].ToString("F2");
            txtSecure32.Text = betParams.Back_Secure_SecurePct[5].ToString("F2");
            txtSecure35.Text = betParams.Back_Secure_SecurePct[6].ToString("F2");
            txtSecure40.Text = betParams.Back_Secure_SecurePct[7].ToString("F2");
            txtSecure45.Text = betParams.Back_Secure_SecurePct[8].ToString("F2");
            txtSecure55.Text = betParams.Back_Secure_SecurePct[9].ToString("F2");
            txtSecure70.Text = betParams.Back_Secure_SecurePct[10].ToString("F2");
            txtSecure130.Text = betParams.Back_Secure_SecurePct[11].ToString("F2");
            txtSecure130Plus.Text = betParams.Back_Secure_SecurePct[12].ToString("F2");
            txtLP28DefaultStake.Text = betParams.Back_LP28_DefaultStake.ToString("F2");
            txtSquareRootStake.Text = betParams.Back_SquareRoot_DefaultStake.ToString("F2");
            txtKellyEdgePct.Text = betParams.Back_Kelly_EdgePct.ToString("F2");
            // The Kelly divisor is stored starting from 1, so a divisor of 2 selects index 1.
            cbKellyDivisor.SelectedIndex = betParams.Back_Kelly_Divisor - 1;
            txtDalembertStake.Text = betParams.Back_Dalembert_DefaultStake.ToString("F2");
            // The Dalembert sequence length uses the same offset: a length of 4 selects index 3.
            cbDalembertSeqLength.SelectedIndex = betParams.Back_Dalembert_SeqLength - 1;
            txtLabouchereStake.Text = betParams.Back_Labouchere_DefaultStake.ToString("F2");
            txtLabouchereSeq.Text = betParams.Back_Labouchere_Sequence;
            // Max units is a number, so it gets two decimals even though the sequence beside it is
            // plain text.
            txtLabouchereMaxUnits.Text = betParams.Back_Labouchere_MaxUnits.ToString("F2");
            chkLabouchereReverse.Checked = betParams.Back_Labouchere_Reverse;
            chkLabouchereNoSingleSeq.Checked = betParams.Back_Labouchere_NoSingleSeq;
            // Banded plans have only two stake meanings: type 1 shows the bank percentage, and any
            // other type shows the fixed stake.
            cbBandedStakeType.SelectedIndex = betParams.Back_Banded_StakeType;
            if (betParams.Back_Banded_StakeType == 1)
            {
                txtBandedStake.Text = betParams.Back_Banded_BankPct.ToString("F2");
            }
            else
            {
                txtBandedStake.Text = betParams.Back_Banded_Stake.ToString("F2");
            }
            // A missing odds array becomes nine zeros. A non-null array needs at least nine
            // entries for the reads below.
            if (betParams.Back_Banded_Odds == null)
                betParams.Back_Banded_Odds = new double[9];
            txtBandedOdds1.Text = betParams.Back_Banded_Odds[0].ToString("F2");
            txtBandedOdds2.Text = betParams.Back_Banded_Odds[1].ToString("F2");
            txtBandedOdds3.Text = betParams.Back_Banded_Odds[2].ToString("F2");
            txtBandedOdds4.Text = betParams.Back_Banded_Odds[3].ToString("F2");
            txtBandedOdds5.Text = betParams.Back_Banded_Odds[4].ToString("F2");
            txtBandedOdds6.Text = betParams.Back_Banded_Odds[5].ToString("F2");
            txtBandedOdds7.Text = betParams.Back_Banded_Odds[6].ToString("F2");
            txtBandedOdds8.Text = betParams.Back_Banded_Odds[7].ToString("F2");
            txtBandedOdds9.Text = betParams.Back_Banded_Odds[8].ToString("F2");
            // The percentage array is separate and needs ten entries, one per Pct box. A null
            // array becomes ten zeros.
            if (betParams.Back_Banded_Pct == null)
                betParams.Back_Banded_Pct = new double[10];
            txtBandedPct1.Text = betParams.Back_Banded_Pct[0].ToString("F2");
            txtBandedPct2.Text = betParams.Back_Banded_Pct[1].ToString("F2");
            txtBandedPct3.Text = betParams.Back_Banded_Pct[2].ToString("F2");
            txtBandedPct4.Text = betParams.Back_Banded_Pct[3].ToString("F2");
            txtBandedPct5.Text = betParams.Back_Banded_Pct[4].ToString("F2");
            txtBandedPct6.Text = betParams.Back_Banded_Pct[5].ToString("F2");
            txtBandedPct7.Text = betParams.Back_Banded_Pct[6].ToString("F2");
            txtBandedPct8.Text = betParams.Back_Banded_Pct[7].ToString("F2");
            txtBandedPct9.Text = betParams.Back_Banded_Pct[8].ToString("F2");
            txtBandedPct10.Text = betParams.Back_Banded_Pct[9].ToString("F2");
            txtPriceDivisorStake.Text = betParams.Back_PriceDivisor_DefaultStake.ToString("F2");
            txtPriceDivisorOddsLimit.Text = betParams.Back_PriceDivisor_OddsLimit.ToString("F2");
            txtPriceDivisorDivLimit.Text = betParams.Back_PriceDivisor_DivLimit.ToString("F2");
            // The percent up/down settings are the default stake plus the win and loss
            // adjustments, each shown with two decimals.
            txtPctUpDownStake.Text = betParams.Back_PctUpDown_DefaultStake.ToString("F2");
            txtPctUpDownOnWin.Text = betParams.Back_PctUpDown_OnWin.ToString("F2");
            txtPctUpDownOnLoss.Text = betParams.Back_PctUpDown_OnLoss.ToString("F2");
            chkPctUpDownBelowDefault.Checked = betParams.Back_PctUpDown_BelowDefault;
            txtRollingStake.Text = betParams.Back_Rolling_DefaultStake.ToString("F2");
            // Max rolls is stored starting from 1, so 1 selects the first entry.
            cbRollingMaxRolls.SelectedIndex = betParams.Back_Rolling_MaxRolls - 1;
            chkRollingStakePerRace.Checked = betParams.Back_Rolling_StakePerRace;
            txtRollingMaxStake.Text = betParams.Back_Rolling_MaxStake.ToString("F2");
            txtBack14Stake.Text = betParams.Back_Back14_DefaultStake.ToString("F2");
            txtXYZThresholdStake.Text = betParams.Back_XYZThreshold_DefaultStake.ToString("F2");
            txtXYZThresholdSequence.Text = betParams.Back_XYZThreshold_Sequence;
            // The XYZ Threshold combos follow the same 0-based mapping as the plain XYZ plan.
            cbXYZThresholdOnWin.SelectedIndex = betParams.Back_XYZThreshold_OnWin;
            cbXYZThresholdOnLoss.SelectedIndex = betParams.Back_XYZThreshold_OnLoss;
            cbXYZThresholdAtTop.SelectedIndex = betParams.Back_XYZThreshold_AtTop;
            txtXYZThresholdPct.Text = betParams.Back_XYZThreshold_Pct.ToString("F2");
            txtSingleStrikeStake.Text = betParams.Back_SingleStrike_Stake.ToString("F2");
            txtSingleStrikeMultiplier.Text = betParams.Back_SingleStrike_Multiplier.ToString("F2");
            txtSingleStrikeStrikeRate.Text = betParams.Back_SingleStrike_StrikeRate.ToString("F2");
            // Start-after is stored starting from 1, so a value of 3 selects index 2.
            cbSingleStrikeStartAfter.SelectedIndex = betParams.Back_SingleStrike_StartAfter - 1;
            txtOnePointStake.Text = betParams.Back_OnePoint_DefaultStake.ToString("F2");
            // Retirement uses the same two-way stake type as Banded: 1 shows the bank percentage,
            // and anything else the fixed stake.
            cbRetirementStakeType.SelectedIndex = betParams.Back_Retirement_StakeType;
            if (betParams.Back_Retirement_StakeType == 1)
            {
                txtRetirementStake.Text = betParams.Back_Retirement_BankPct.ToString("F2");
            }
            else
            {
                txtRetirementStake.Text = betParams.Back_Retirement_Stake.ToString("F2");
            }
            // Average odds is shown whichever stake type is in use.
            txtRetirementAvgOdds.Text = betParams.Back_Retirement_AvgOdds.ToString("F2");
            // The Platinum stake box follows the same rule, with type 1 meaning a bank percentage.
            cbPlatinumStakeType.SelectedIndex = betParams.Back_Platinum_StakeType;
            if (betParams.Back_Platinum_StakeType == 1)
            {
                txtPlatinumStake.Text = betParams.Back_Platinum_BankPct.ToString("F2");
            }
            else
            {
                txtPlatinumStake.Text = betParams.Back_Platinum_Stake.ToString("F2");
            }
            // Values below 1, such as the 0 of an unset setting, are clamped to index 0, the same
            // as 1. For example, 0 gives index 0 and 5 gives index 4. The upper end is not
            // clamped.
            cbPlatinumMinPts.SelectedIndex = (betParams.Back_Platinum_MinPoints < 1 ? 0 : betParams.Back_Platinum_MinPoints - 1);
            // The maximum-points combo uses the same clamp and offset as the minimum.
            cbPlatinumMaxPts.SelectedIndex = (betParams.Back_Platinum_MaxPoints < 1 ? 0 : betParams.Back_Platinum_MaxPoints - 1);
            // The low and high cutoffs are plain two-decimal values, and their order is not
            // checked here.
            txtPlatinumLowCutoff.Text = betParams.Back_Platinum_LowCutoff.ToString("F2");
            txtPlatinumHighCutoff.Text = betParams.Back_Platinum_HighCutoff.ToString("F2");
            // Index is derived from Back_Platinum_MinSplit with the same clamp as the
            // minimum-points combo.
            cbPlatinumMinSplit.SelectedIndex = (betParams.Back_Platinum_MinSplit < 1 ? 0 : betParams.Back_Platinum_MinSplit - 1);
        }

        #endregion EVENT HANDLERS
    }
}

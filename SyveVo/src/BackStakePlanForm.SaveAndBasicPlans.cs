/*
 * Copies the stake-plan settings entered on this form into the shared betParams object, and checks
 * single numeric boxes as the user leaves them. The bank reset button and the save button each
 * write betParams directly, so either one takes effect without the other being clicked. Save first
 * applies the Labouchere sequence rule, then parses every control in a fixed order and sets
 * DialogResult to OK, or to None with a message when the rule fails. The Validating handlers round
 * the text to two places, reject zero, negatives, unparseable text and text holding
 * ThousandsSeparator, and set e.Cancel to hold focus until fixed. All of them share the one status
 * label slStatus.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Media;
using static SyveVo.GlobalModule;
using MIVEFEN.Utils;
using System.Resources;
using TBEInterfaces;

namespace SyveVo
{
    public partial class BackStakePlanForm : XtraForm
    {
        //reset bank to the initial value
        private void btnResetBank_Click(object sender, EventArgs e)
        {
            // Only a Yes answer changes anything; No leaves betParams and the bankReset flag as
            // they were.
            if (MessageBox.Show("Are you sure you want to reset the bank?",
                programName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {                
                slStatus.Text = "The bank has been reset.";
                slStatus.Visible = true;

                // InitialBank is taken from the text box rather than from the stored value, so an
                // edited but unsaved bank figure becomes the new starting point. CurrentBank is
                // then set equal to it, e.g. text 250.00 gives both 250, whatever the virtual bank
                // setting.
                betParams.InitialBank = Convert.ToDouble(txtInitialBank.Text);
                betParams.CurrentBank = betParams.InitialBank;
                // Nothing in this handler clears the flag again, so it stays true after a reset
                // for the rest of the form's life unless other code resets it.
                bankReset = true;                
            }
        }

        //Take the values from the form and store them in the appropriate fields in betParams.
        private void btnSave_Click(object sender, EventArgs e)
        {
            //make sure one single length Labouchere sequence isn't specified with Ignore single sequence ticked
            if (!(GetSeqLength(txtLabouchereSeq.Text) == 1 && chkLabouchereNoSingleSeq.Checked))
            {
                //store virtual bank data
                if (betParams.UseVirtualBank != chkVirtualBank.Checked)
                {
                    // CurrentBank is touched only when the checkbox differs from the stored
                    // setting, which is why UseVirtualBank is compared before it is overwritten
                    // below. Turning the virtual bank on starts CurrentBank from the bank text,
                    // e.g. 500 gives 500; leaving it on keeps the running CurrentBank.
                    if (chkVirtualBank.Checked)
                    {
                        betParams.CurrentBank = Convert.ToDouble(txtInitialBank.Text);
                    }
                    else
                    {
                        // Turning the virtual bank off sets CurrentBank to 0 rather than keeping
                        // the running figure.
                        betParams.CurrentBank = 0;
                    }
                }

                // Assigned only after the comparison above; moving this earlier would make the two
                // values always equal, and the CurrentBank branch would never run.
                betParams.UseVirtualBank = chkVirtualBank.Checked;
                // InitialBank is refreshed on every save even when the virtual bank state is
                // unchanged, but CurrentBank is not. A changed starting bank with the box left
                // ticked therefore doesn't alter the running bank; the reset button is what copies
                // it across.
                betParams.InitialBank = Convert.ToDouble(txtInitialBank.Text);
                
                //store stake plan settings
                betParams.Back_Level_DefaultStake = Convert.ToDouble(txtLevelStake.Text);
                // Each Convert call throws on text it can't parse, for example an empty box. The
                // assignments run in order, so a throw part-way through leaves the fields above it
                // already updated in betParams and DialogResult unset.
                betParams.Back_FixedPct_BankPct = Convert.ToDouble(txtFixedPctStake.Text);
                betParams.Back_FixedPct_Ratchet = chkFixedPctRatchet.Checked;
                betParams.Back_FixedProfit_Profit = Convert.ToDouble(txtFixedProfitStake.Text);
                betParams.Back_PctProfit_BankPct  = Convert.ToDouble(txtPctProfitStake.Text);
                betParams.Back_PctProfit_Ratchet = chkPctProfitRatchet.Checked;
                betParams.Back_Fibonacci_DefaultStake = Convert.ToDouble(txtFibonacciStake.Text);
                // The Fibonacci length is parsed from the combo's displayed text, whereas several
                // lists below store SelectedIndex + 1 instead.
                betParams.Back_Fibonacci_SeqLength = Convert.ToInt32(cbFibonacciSeqLen.Text);
                betParams.Back_Fibonacci_Reset = chkFibonacciReset.Checked;
                betParams.Back_1326_DefaultStake = Convert.ToDouble(txt1326Stake.Text);
                // Mode is stored as the raw zero-based position in the list, not as its text.
                betParams.Back_1326_Mode = cb1326Mode.SelectedIndex;
                betParams.Back_1326_Ratchet = chk1326Ratchet.Checked;
                // The stake type index decides which of the three recovery fields the single
                // txtPctRecoveryStake box feeds.
                betParams.Back_PctRecovery_StakeType = cbPctRecoveryStakeType.SelectedIndex;

                // Type 1 reads the box as a bank percentage and zeroes the other two fields, so
                // only the chosen field carries a value. E.g. text 2.50 stores BankPct 2.5,
                // DefaultStake 0 and TargetProfit 0.
                if (betParams.Back_PctRecovery_StakeType == 1)
                {
                    betParams.Back_PctRecovery_DefaultStake = 0;
                    betParams.Back_PctRecovery_TargetProfit = 0;
                    betParams.Back_PctRecovery_BankPct = Convert.ToDouble(txtPctRecoveryStake.Text);
                }
                else if (betParams.Back_PctRecovery_StakeType == 2)
                {
                    // Type 2 reads the same box as a target profit instead.
                    betParams.Back_PctRecovery_DefaultStake = 0;
                    betParams.Back_PctRecovery_TargetProfit = Convert.ToDouble(txtPctRecoveryStake.Text);
                    betParams.Back_PctRecovery_BankPct = 0;
                }
                else
                {
                    // Any other index, including 0, and -1 when nothing is selected, treats the
                    // box as a plain default stake.
                    betParams.Back_PctRecovery_DefaultStake = Convert.ToDouble(txtPctRecoveryStake.Text);
                    betParams.Back_PctRecovery_TargetProfit = 0;
                    betParams.Back_PctRecovery_BankPct = 0;
                }

                betParams.Back_PctRecovery_StakePctToRecover = Convert.ToDouble(txtPctRecoveryStakePct.Text);
                // Recover-over and max-cycles come from the combos' text, so that text must parse
                // as a whole number or Convert.ToInt32 throws.
                betParams.Back_PctRecovery_RecoverOver = Convert.ToInt32(cbPctRecoveryRecoverOver.Text);
                betParams.Back_PctRecovery_RecoveryAttempts = Convert.ToInt32(cbPctRecoveryMaxCycles.Text);
                betParams.Back_PctRecovery_RecoverAim = chkPctRecoveryAddToStake.Checked;
                betParams.Back_PctRecovery_Ratchet = chkPctRecoveryRatchet.Checked;
                betParams.Back_PctRecovery_ProfitPerRace = chkPctRecoveryProfitPerRace.Checked;
                betParams.Back_XYZ_DefaultStake = Convert.ToDouble(txtXYZStake.Text);
                // The XYZ sequence is stored as unparsed text.
                betParams.Back_XYZ_Sequence = txtXYZSequence.Text;
                betParams.Back_XYZ_OnWin = cbXYZOnWin.SelectedIndex;
                betParams.Back_XYZ_OnLoss = cbXYZOnLoss.SelectedIndex;
                betParams.Back_XYZ_AtTop = cbXYZAtTop.SelectedIndex;
                // Runs after the XYZ sequence and its win, loss and top settings have been written
                // to betParams. Its return value, if any, isn't used here.
                GetXYZMultipliers();
                betParams.Back_Bookies_Bank = Convert.ToDouble(txtBookiesBank.Text);
                betParams.Back_Bookies_BankPct = Convert.ToDouble(txtBookiesBankPct.Text);
                betParams.Back_LP28_DefaultStake = Convert.ToDouble(txtLP28DefaultStake.Text);
                betParams.Back_Pro_DefaultStake = Convert.ToDouble(txtProStake.Text);
                // SelectedIndex is zero-based, so the + 1 maps the first entry to 1 and the third
                // to 3. With no selection (-1) the stored value becomes 0.
                betParams.Back_Pro_PtsPerRace = cbProPtsPerRace.SelectedIndex + 1;
                betParams.Back_Pro_Divisor = Convert.ToDouble(txtProDivisor.Text);
                betParams.Back_SquareRoot_DefaultStake = Convert.ToDouble(txtSquareRootStake.Text);
                betParams.Back_Kelly_EdgePct = Convert.ToDouble(txtKellyEdgePct.Text);
                betParams.Back_Kelly_Divisor = cbKellyDivisor.SelectedIndex + 1;
                betParams.Back_Dalembert_DefaultStake = Convert.ToDouble(txtDalembertStake.Text);
                // The same index + 1 mapping applies to the Kelly divisor above and to this
                // sequence length.
                betParams.Back_Dalembert_SeqLength = cbDalembertSeqLength.SelectedIndex + 1;
                betParams.Back_Labouchere_DefaultStake = Convert.ToDouble(txtLabouchereStake.Text);
                // The Labouchere sequence is stored as raw text, the same text that was measured
                // by GetSeqLength in the guard at the top.
                betParams.Back_Labouchere_Sequence = txtLabouchereSeq.Text;
                betParams.Back_Labouchere_MaxUnits = Convert.ToDouble(txtLabouchereMaxUnits.Text);
                betParams.Back_Labouchere_Reverse = chkLabouchereReverse.Checked;
                // Stored only after the guard has confirmed it isn't ticked together with a
                // single-length sequence.
                betParams.Back_Labouchere_NoSingleSeq = chkLabouchereNoSingleSeq.Checked;
                betParams.Back_Secure_MaxStake = Convert.ToDouble(txtSecureMaxStake.Text);
                // GetSecurePct returns a fixed thirteen-entry array whose positions follow the
                // txtSecure boxes in order.
                betParams.Back_Secure_SecurePct = GetSecurePct();
                betParams.Back_Banded_StakeType = cbBandedStakeType.SelectedIndex;

                // Banded stake type 1 reads txtBandedStake as a bank percentage. Every other index
                // reads it as a fixed stake, and the unused field is set to 0.
                if (betParams.Back_Banded_StakeType == 1)
                {
                    betParams.Back_Banded_Stake = 0;
                    betParams.Back_Banded_BankPct = Convert.ToDouble(txtBandedStake.Text);
                }
                else
                {
                    betParams.Back_Banded_Stake = Convert.ToDouble(txtBandedStake.Text);
                    betParams.Back_Banded_BankPct = 0;
                }

                // Odds and percentages are stored as separate arrays of nine and ten values; each
                // follows the order of its numbered text boxes.
                betParams.Back_Banded_Odds = GetBandedOdds();
                betParams.Back_Banded_Pct = GetBandedPct();
                betParams.Back_PriceDivisor_DefaultStake = Convert.ToDouble(txtPriceDivisorStake.Text);
                betParams.Back_PriceDivisor_OddsLimit = Convert.ToDouble(txtPriceDivisorOddsLimit.Text);
                betParams.Back_PriceDivisor_DivLimit = Convert.ToDouble(txtPriceDivisorDivLimit.Text);
                betParams.Back_PctUpDown_DefaultStake = Convert.ToDouble(txtPctUpDownStake.Text);
                betParams.Back_PctUpDown_OnWin = Convert.ToDouble(txtPctUpDownOnWin.Text);
                betParams.Back_PctUpDown_OnLoss = Convert.ToDouble(txtPctUpDownOnLoss.Text);
                betParams.Back_PctUpDown_BelowDefault = chkPctUpDownBelowDefault.Checked;
                betParams.Back_Rolling_DefaultStake = Convert.ToDouble(txtRollingStake.Text);
                betParams.Back_Rolling_MaxRolls = cbRollingMaxRolls.SelectedIndex + 1;
                betParams.Back_Rolling_StakePerRace = chkRollingStakePerRace.Checked;
                betParams.Back_Rolling_MaxStake = Convert.ToDouble(txtRollingMaxStake.Text);
                betParams.Back_Back14_DefaultStake = Convert.ToDouble(txtBack14Stake.Text);
                betParams.Back_XYZThreshold_DefaultStake = Convert.ToDouble(txtXYZThresholdStake.Text);
                // The threshold sequence is also kept as raw text.
                betParams.Back_XYZThreshold_Sequence = txtXYZThresholdSequence.Text;
                betParams.Back_XYZThreshold_OnWin = cbXYZThresholdOnWin.SelectedIndex;
                betParams.Back_XYZThreshold_OnLoss = cbXYZThresholdOnLoss.SelectedIndex;
                betParams.Back_XYZThreshold_AtTop = cbXYZThresholdAtTop.SelectedIndex;
                betParams.Back_XYZThreshold_Pct = Convert.ToDouble(txtXYZThresholdPct.Text);
                // As with the XYZ plan, this runs only after the threshold plan's sequence,
                // outcomes and percentage are already in betParams.
                GetXYZThresholdMultipliers();
                betParams.Back_SingleStrike_Stake = Convert.ToDouble(txtSingleStrikeStake.Text);
                betParams.Back_SingleStrike_Multiplier = Convert.ToDouble(txtSingleStrikeMultiplier.Text);
                betParams.Back_SingleStrike_StrikeRate = Convert.ToDouble(txtSingleStrikeStrikeRate.Text);
                // Start-after uses the same index + 1 mapping, so the first entry stores 1.
                betParams.Back_SingleStrike_StartAfter = cbSingleStrikeStartAfter.SelectedIndex + 1;
                betParams.Back_OnePoint_DefaultStake = Convert.ToDouble(txtOnePointStake.Text);
                betParams.Back_Retirement_StakeType = cbRetirementStakeType.SelectedIndex;

                // Unlike the recovery and banded plans, only the field for the chosen type is
                // written. The other keeps whatever value it already held rather than being
                // zeroed.
                if (betParams.Back_Retirement_StakeType == 1)
                {
                    betParams.Back_Retirement_BankPct = Convert.ToDouble(txtRetirementStake.Text);
                }
                else
                {
                    betParams.Back_Retirement_Stake = Convert.ToDouble(txtRetirementStake.Text);
                }

                betParams.Back_Retirement_AvgOdds = Convert.ToDouble(txtRetirementAvgOdds.Text);
                // The divisor is twice the average odds minus one, rounded to two places and then
                // truncated to a whole number. AvgOdds 3.5 gives 2.5 * 2 = 5, and 3.26 gives 4.52,
                // which truncates to 4. Rounding first stops a product that floating point leaves
                // just below a whole number, such as 4.9999999, from truncating one lower.
                betParams.Back_Retirement_Divisor = Math.Truncate(Math.Round((betParams.Back_Retirement_AvgOdds - 1) * 2, 2));
                // Each save resets the current divisor to the freshly computed starting divisor,
                // discarding any value it had moved to.
                betParams.Back_Retirement_CurrentDivisor = betParams.Back_Retirement_Divisor;
                betParams.Back_Platinum_StakeType  = cbPlatinumStakeType.SelectedIndex;

                // Same pattern as Retirement: type 1 writes only the bank percentage, and any
                // other index writes only the fixed stake.
                if (betParams.Back_Platinum_StakeType == 1)
                {
                    betParams.Back_Platinum_BankPct  = Convert.ToDouble(txtPlatinumStake.Text);
                }
                else
                {
                    betParams.Back_Platinum_Stake = Convert.ToDouble(txtPlatinumStake.Text);
                }

                // Min points, max points and min split below all store index + 1.
                betParams.Back_Platinum_MinPoints = cbPlatinumMinPts.SelectedIndex + 1;
                betParams.Back_Platinum_MaxPoints = cbPlatinumMaxPts.SelectedIndex + 1;
                betParams.Back_Platinum_LowCutoff = MIVEFEN.Utils.Utils.GetDouble(txtPlatinumLowCutoff.Text, 1.68);
                betParams.Back_Platinum_HighCutoff = MIVEFEN.Utils.Utils.GetDouble(txtPlatinumHighCutoff.Text, 1.68);
                betParams.Back_Platinum_MinSplit  = cbPlatinumMinSplit.SelectedIndex + 1;
                // Setting OK is what ends the dialog when the form is shown modally. It is reached
                // only after every field above has parsed without throwing.
                DialogResult = DialogResult.OK;
            }
            else //error message
            {
                // The guard rejects only one combination: a sequence of length exactly 1 with the
                // ignore-single-sequence box ticked. Nothing in betParams has been changed at this
                // point.
                MessageBox.Show("You cannot have a single length Labouchere sequence with Ignore single sequence ticked!",
                    programName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // None keeps a modal form open and overrides any result the button itself would
                // set, so the user can correct the sequence or the checkbox.
                DialogResult = DialogResult.None;
            }
        }

        //---GetValues subroutines

        //Get array of Secure percentage increments
        private double[] GetSecurePct()
        {
            // Reads thirteen boxes in a fixed order; any box that doesn't parse throws, and no
            // array is returned. Position is the only thing tying each value to its box, so
            // inserting a box shifts every later index.
            return new double[]{
                Convert.ToDouble(txtSecure21.Text),
                Convert.ToDouble(txtSecure22.Text),
                Convert.ToDouble(txtSecure23.Text),
                Convert.ToDouble(txtSecure26.Text),
                Convert.ToDouble(txtSecure30.Text),
                Convert.ToDouble(txtSecure32.Text),
                Convert.ToDouble(txtSecure35.Text),
                Convert.ToDouble(txtSecure40.Text),
                Convert.ToDouble(txtSecure45.Text),
                Convert.ToDouble(txtSecure55.Text),
                Convert.ToDouble(txtSecure70.Text),
                Convert.ToDouble(txtSecure130.Text),
                Convert.ToDouble(txtSecure130Plus.Text)
            };
        }

        //Get array of Banded percentages
        private double[] GetBandedPct()
        {
            // Ten percentage values in box order, one more entry than GetBandedOdds returns.
            return new double[]{
                Convert.ToDouble(txtBandedPct1.Text),
                Convert.ToDouble(txtBandedPct2.Text),
                Convert.ToDouble(txtBandedPct3.Text),
                Convert.ToDouble(txtBandedPct4.Text),
                Convert.ToDouble(txtBandedPct5.Text),
                Convert.ToDouble(txtBandedPct6.Text),
                Convert.ToDouble(txtBandedPct7.Text),
                Convert.ToDouble(txtBandedPct8.Text),
                Convert.ToDouble(txtBandedPct9.Text),
                Convert.ToDouble(txtBandedPct10.Text)
            };
        }

        //Get array of Banded Odds
        private double[] GetBandedOdds()
        {
            // Nine odds values in box order; like the other readers, it throws on unparseable
            // text.
            return new double[]{
                Convert.ToDouble(txtBandedOdds1.Text),
                Convert.ToDouble(txtBandedOdds2.Text),
                Convert.ToDouble(txtBandedOdds3.Text),
                Convert.ToDouble(txtBandedOdds4.Text),
                Convert.ToDouble(txtBandedOdds5.Text),
                Convert.ToDouble(txtBandedOdds6.Text),
                Convert.ToDouble(txtBandedOdds7.Text),
                Convert.ToDouble(txtBandedOdds8.Text),
                Convert.ToDouble(txtBandedOdds9.Text)
            };
        }

        //Validate 1326 stake before storing
        private void txt1326Stake_Validating(object sender, CancelEventArgs e)
        {
            if (!txt1326Stake.Text.Contains(ThousandsSeparator))
            {
                try
                {
                    double stake = Convert.ToDouble(txt1326Stake.Text);
                    // Rounding to two places away from zero happens before the range check, so
                    // 2.125 becomes 2.13, and 0.004 becomes 0 and is rejected.
                    stake = Math.Round(stake,2,MidpointRounding.AwayFromZero);

                    if (stake <= 0)
                    {
                        ErrorSound.Play();
                        txt1326Stake.ForeColor = Color.Red;
                        slStatus.Text = "Stake must be greater than zero";
                        slStatus.Visible = true;
                        // Cancel = true stops focus leaving the box, so the user stays here until
                        // the value is valid; the text stays red.
                        e.Cancel = true;
                    }
                    else
                    {
                        // A valid value is written back in two-place form, e.g. 5 becomes 5.00, so
                        // the box shows exactly what save will parse.
                        txt1326Stake.Text = stake.ToString("F2");
                        txt1326Stake.ForeColor = Color.Black;
                        // Clearing slStatus also removes any message another field or the reset
                        // button put there, since they all share one label.
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch (Exception ex)
                {
                    // Any parse failure, including an empty box or non-numeric text, lands here
                    // and shows the same message as a zero stake.
                    ErrorSound.Play();
                    txt1326Stake.ForeColor = Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                // This branch fails without trying to parse the text at all.
                ErrorSound.Play();
                txt1326Stake.ForeColor = Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        //Validate Fibonacci stake before storing
        private void txtFibonacciStake_Validating(object sender, CancelEventArgs e)
        {
            // Same checks as the 1-3-2-6 stake: separator rejected, text parsed and rounded to two
            // places, and the result must be above zero.
            if (!txtFibonacciStake.Text.Contains(ThousandsSeparator))
            {
                try
                {
                    double stake = Convert.ToDouble(txtFibonacciStake.Text);
                    stake = Math.Round(stake, 2, MidpointRounding.AwayFromZero);

                    if (stake <= 0)
                    {
                        ErrorSound.Play();
                        txtFibonacciStake.ForeColor = Color.Red;
                        slStatus.Text = "Stake must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        txtFibonacciStake.Text = stake.ToString("F2");
                        txtFibonacciStake.ForeColor = Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch (Exception ex)
                {
                    ErrorSound.Play();
                    txtFibonacciStake.ForeColor = Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                ErrorSound.Play();
                txtFibonacciStake.ForeColor = Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        //Validate Fixed % stake before storing
        private void txtFixedPctStake_Validating(object sender, CancelEventArgs e)
        {
            // After rounding, the fixed percentage must be above 0 and no more than 100, so
            // 100.004 rounds to 100.00 and passes while 100.006 becomes 100.01 and fails.
            if (!txtFixedPctStake.Text.Contains(ThousandsSeparator))
            {
                try
                {
                    double stake = Convert.ToDouble(txtFixedPctStake.Text);
                    stake = Math.Round(stake, 2, MidpointRounding.AwayFromZero);

                    if (stake <= 0)
                    {
                        ErrorSound.Play();
                        txtFixedPctStake.ForeColor = Color.Red;
                        slStatus.Text = "Percentage must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else if (stake > 100)
                    {
                        // The upper bound applies only to the two percentage-of-bank boxes; the
                        // stake and profit boxes have no maximum.
                        ErrorSound.Play();
                        txtFixedPctStake.ForeColor = Color.Red;
                        slStatus.Text = "Percentage must be 100 or less";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        txtFixedPctStake.Text = stake.ToString("F2");
                        txtFixedPctStake.ForeColor = Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch (Exception ex)
                {
                    ErrorSound.Play();
                    txtFixedPctStake.ForeColor = Color.Red;
                    // Non-numeric text is reported with the lower-bound message rather than a
                    // parse message.
                    slStatus.Text = "Percentage must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                ErrorSound.Play();
                txtFixedPctStake.ForeColor = Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        //Validate fixed profit stake before storing
        private void txtFixedProfitStake_Validating(object sender, CancelEventArgs e)
        {
            // The profit check mirrors the stake checks: the value must be positive after
            // rounding, with no upper bound.
            if (!txtFixedProfitStake.Text.Contains(ThousandsSeparator))
            {
                try
                {
                    double stake = Convert.ToDouble(txtFixedProfitStake.Text);
                    stake = Math.Round(stake, 2, MidpointRounding.AwayFromZero);

                    if (stake <= 0)
                    {
                        ErrorSound.Play();
                        txtFixedProfitStake.ForeColor = Color.Red;
                        slStatus.Text = "Profit must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        txtFixedProfitStake.Text = stake.ToString("F2");
                        txtFixedProfitStake.ForeColor = Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch (Exception ex)
                {
                    ErrorSound.Play();
                    txtFixedProfitStake.ForeColor = Color.Red;
                    slStatus.Text = "Profit must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                ErrorSound.Play();
                txtFixedProfitStake.ForeColor = Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        //Validate bank contents before storing
        private void txtInitialBank_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double stake = Convert.ToDouble(txtInitialBank.Text);
                stake = Math.Round(stake, 2, MidpointRounding.AwayFromZero);

                if (stake <= 0)
                {
                    ErrorSound.Play();
                    txtInitialBank.ForeColor = Color.Red;
                    slStatus.Text = "Bank must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
                else
                {
                    // The two-place text written here is what both save and the reset button
                    // parse.
                    txtInitialBank.Text = stake.ToString("F2");
                    txtInitialBank.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            }
            catch (Exception ex)
            {
                ErrorSound.Play();
                txtInitialBank.ForeColor = Color.Red;
                slStatus.Text = "Bank must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        //Validate Level stake before storing
        private void txtLevelStake_Validating(object sender, CancelEventArgs e)
        {
            // The level stake follows the same rules as the other stake boxes: no separator, and
            // above zero after rounding.
            if (!txtLevelStake.Text.Contains(ThousandsSeparator))
            {
                try
                {
                    double stake = Convert.ToDouble(txtLevelStake.Text);
                    stake = Math.Round(stake, 2, MidpointRounding.AwayFromZero);

                    if (stake <= 0)
                    {
                        ErrorSound.Play();
                        txtLevelStake.ForeColor = Color.Red;
                        slStatus.Text = "Stake must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        txtLevelStake.Text = stake.ToString("F2");
                        txtLevelStake.ForeColor = Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch (Exception ex)
                {
                    ErrorSound.Play();
                    txtLevelStake.ForeColor = Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                ErrorSound.Play();
                txtLevelStake.ForeColor = Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        //Validate % of Profit stake before storing
        private void txtPctProfitStake_Validating(object sender, CancelEventArgs e)
        {
            // Same range, above 0 and up to 100, as the fixed percentage box.
            if (!txtPctProfitStake.Text.Contains(ThousandsSeparator))
            {
                try
                {
                    double stake = Convert.ToDouble(txtPctProfitStake.Text);
                    stake = Math.Round(stake, 2, MidpointRounding.AwayFromZero);

                    if (stake <= 0)
                    {
                        ErrorSound.Play();
                        txtPctProfitStake.ForeColor = Color.Red;
                        slStatus.Text = "Percentage must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else if (stake > 100)
                    {
                        ErrorSound.Play();
                        txtPctProfitStake.ForeColor = Color.Red;
                        slStatus.Text = "Percentage must be 100 or less";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        txtPctProfitStake.Text = stake.ToString("F2");
                        txtPctProfitStake.ForeColor = Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch (Exception ex)
                {
                    ErrorSound.Play();
                    txtPctProfitStake.ForeColor = Color.Red;
                    slStatus.Text = "Percentage must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                ErrorSound.Play();
                txtPctProfitStake.ForeColor = Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        //Validate PctRecovery stake before storing
        private void txtPctRecoveryStake_Validating(object sender, CancelEventArgs e)
        {
            // One box serves three meanings, chosen by cbPctRecoveryStakeType at save. It is
            // checked with the same positive-only rule whichever type is selected, with no 100 cap
            // even when it holds a bank percentage.
            if (!txtPctRecoveryStake.Text.Contains(ThousandsSeparator))
            {
                string stakeText = txtPctRecoveryStake.Text;

                try
                {
                    // Parsed from the copy taken above; as with the other boxes, empty or
                    // non-numeric text throws and is caught below.
                    double stake = Convert.ToDouble(stakeText);
                    stake = Math.Round(stake, 2, MidpointRounding.AwayFromZero);

                    if (stake <= 0)
                    {
                        ErrorSound.Play();
                        txtPctRecoveryStake.ForeColor = Color.Red;
                        slStatus.Text = "Stake must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        txtPctRecoveryStake.Text = stake.ToString("F2");
                        txtPctRecoveryStake.ForeColor = Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch (Exception ex)
                {
                    ErrorSound.Play();
                    txtPctRecoveryStake.ForeColor = Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                ErrorSound.Play();
                txtPctRecoveryStake.ForeColor = Color.Red;
                slStatus.Text = "Stake contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        //Validate PctRecovery stake pct before storing
        private void txtPctRecoveryStakePct_Validating(object sender, CancelEventArgs e)
        {
            // The percentage to recover must be positive after rounding. Unlike the fixed
            // percentage boxes it has no upper limit, so 150 is accepted.
            if (!txtPctRecoveryStakePct.Text.Contains(ThousandsSeparator))
            {
                try
                {
                    double stake = Convert.ToDouble(txtPctRecoveryStakePct.Text);
                    stake = Math.Round(stake, 2, MidpointRounding.AwayFromZero);

                    if (stake <= 0)
                    {
                        ErrorSound.Play();
                        txtPctRecoveryStakePct.ForeColor = Color.Red;
                        slStatus.Text = "Percentage must be greater than zero";
                        slStatus.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        // Written back with two decimals, e.g. 25 becomes 25.00.
                        txtPctRecoveryStakePct.Text = stake.ToString("F2");
                        txtPctRecoveryStakePct.ForeColor = Color.Black;
                        slStatus.Text = "";
                        slStatus.Visible = false;
                        e.Cancel = false;
                    }
                }
                catch (Exception ex)
                {
                    ErrorSound.Play();
                    txtPctRecoveryStakePct.ForeColor = Color.Red;
                    slStatus.Text = "Percentage must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
            }
            else
            {
                ErrorSound.Play();
                txtPctRecoveryStakePct.ForeColor = Color.Red;
                slStatus.Text = "Percentage contains invalid characters";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }
    }
}

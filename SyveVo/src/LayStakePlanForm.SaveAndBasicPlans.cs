/*
 * Copies the lay staking plan settings from the dialog's controls into betParams when Save is
 * clicked, and checks each numeric text box as focus leaves it. Every Validating handler follows
 * the same steps: reject text containing the thousands separator, parse and round to two decimals,
 * check the range, then either rewrite the box in F2 form or play ErrorSound, colour it red, show
 * a message in slStatus and cancel the focus change. Save parses the box text again with Convert,
 * so it works from values those handlers have already normalised. The ladder preview and the bank
 * reset button also read box text directly and write to the shared betParams.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TBEInterfaces;
using BitFactory.Logging;

namespace SyveVo
{
	public partial class LayStakePlanForm : XtraForm
	{

		/// <summary>
		/// Runs one cross-field check, then stores every plan's settings whatever plan is selected.
		/// Text fields go through Convert, combo numbers through Convert.ToInt32 on their Text, and
		/// option lists through SelectedIndex.
		/// </summary>
		private void btnSave_Click(System.Object sender, System.EventArgs e)
		{
            // Labouchere must have more than a single length sequence with ignore single sequence ticked
            if (GetSeqLength(txtLabouchereSeq.Text) == 1 && chkLabouchereNoSingleSeq.Checked)
            {
                MessageBox.Show("You cannot have a single length Labouchere sequence with Ignore single sequence ticked!", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Setting the form's DialogResult back to None stops a modal dialog from closing,
                // so the user stays on the form to fix the sequence and nothing is stored.
                DialogResult = DialogResult.None;
                return;
            }

			int Index = Convert.ToInt32(Tag);
			// virtual bank switched on or off - set the current bank accordingly
			if (betParams.UseVirtualBank != chkVirtualBank.Checked)
			{
				// CurrentBank changes only when the checkbox differs from the stored flag.
				// Switching on starts it at the initial bank text, switching off zeroes it, and an
				// unchanged setting keeps the running bank across saves.
				if (chkVirtualBank.Checked)
				{
					betParams.CurrentBank = Convert.ToDouble(txtInitialBank.Text);
				}
				else
				{
					betParams.CurrentBank = 0.0;
				}
			}
			// This assignment must come after the comparison above, or the toggle would never be
			// detected.
			betParams.UseVirtualBank = chkVirtualBank.Checked;
			// InitialBank is always overwritten, but CurrentBank only follows it on a toggle or
			// through the reset button.
			betParams.InitialBank = Convert.ToDouble(txtInitialBank.Text);
			betParams.Lay_Level_DefaultStake = Convert.ToDouble(txtLevelStake.Text);
			betParams.Lay_FixedLiab_Liability = Convert.ToDouble(txtFixedLiabStake.Text);
			betParams.Lay_FixedPct_BankPct = Convert.ToDouble(txtFixedPctStake.Text);
			betParams.Lay_FixedPct_Ratchet = chkFixedPctRatchet.Checked;
			betParams.Lay_PctLiab_BankPct = Convert.ToDouble(txtPctLiabStake.Text);
			betParams.Lay_PctLiab_Ratchet = chkPctLiabRatchet.Checked;
			betParams.Lay_LayFormula_DefaultStake = Convert.ToDouble(txtLayFormulaStake.Text);
			betParams.Lay_LayFormula_MaxStake = Convert.ToDouble(txtLayFormulaMaxStake.Text);
			// Convert.ToInt32 on the combo's Text throws a FormatException if the text is not a
			// whole number.
			betParams.Lay_LayFormula_RecoverOver = Convert.ToInt32(cbLayFormulaRecoverOver.Text);
			betParams.Lay_Ladder_DefaultStake = Convert.ToDouble(txtLadderStake.Text);
			betParams.Lay_Ladder_ResetAfter = Convert.ToInt32(cbLadderResetAfter.Text);
			// The stake type chooses where the single box value goes. Index 1 stores it as BankPct
			// and zeroes DefaultStake; any other index, including -1 for no selection, stores it
			// as DefaultStake and zeroes BankPct. For example, index 1 with "2.50" gives BankPct
			// 2.5 and DefaultStake 0.
			betParams.Lay_PctRecovery_StakeType = cbPctRecoveryStakeType.SelectedIndex;
			if (betParams.Lay_PctRecovery_StakeType == 1)
			{
				betParams.Lay_PctRecovery_DefaultStake = 0.0;
				betParams.Lay_PctRecovery_BankPct = Convert.ToDouble(txtPctRecoveryStake.Text);
			}
			else
			{
				betParams.Lay_PctRecovery_DefaultStake = Convert.ToDouble(txtPctRecoveryStake.Text);
				betParams.Lay_PctRecovery_BankPct = 0.0;
			}
			betParams.Lay_PctRecovery_PctToRecover = Convert.ToDouble(txtPctRecoveryPct.Text);
			betParams.Lay_PctRecovery_RecoverOver = Convert.ToInt32(cbPctRecoveryRecoverOver.Text);
			betParams.Lay_PctRecovery_RecoveryAttempts = Convert.ToInt32(cbPctRecoveryMaxCycles.Text);
			betParams.Lay_PctRecovery_RecoverInitial = chkPctRecoveryRecoverInitial.Checked;
			betParams.Lay_PctRecovery_RecoverAim = chkPctRecoveryRecoverAim.Checked;
			betParams.Lay_PctRecovery_Ratchet = chkPctRecoveryRatchet.Checked;
			betParams.Lay_Fibonacci_DefaultStake = Convert.ToDouble(txtFibonacciStake.Text);
			betParams.Lay_Fibonacci_SeqLength = Convert.ToInt32(cbFibonacciSeqLen.Text);
			betParams.Lay_Maria_Odds1 = Convert.ToDouble(txtMariaOdds1.Text);
			betParams.Lay_Maria_Bank1 = Convert.ToDouble(txtMariaBank1.Text);
			betParams.Lay_Maria_Odds2 = Convert.ToDouble(txtMariaOdds2.Text);
			betParams.Lay_Maria_Bank2 = Convert.ToDouble(txtMariaBank2.Text);
			betParams.Lay_Maria_Bank3 = Convert.ToDouble(txtMariaBank3.Text);
			betParams.Lay_Maria_BankReset = Convert.ToDouble(txtMariaBankReset.Text);
			betParams.Lay_Lay14_DefaultStake = Convert.ToDouble(txtLay14Stake.Text);
			betParams.Lay_XYZ_DefaultStake = Convert.ToDouble(txtXYZStake.Text);
			betParams.Lay_XYZ_Sequence = txtXYZSequence.Text;
			betParams.Lay_XYZ_OnWin = cbXYZOnWin.SelectedIndex;
			betParams.Lay_XYZ_OnLoss = cbXYZOnLoss.SelectedIndex;
			betParams.Lay_XYZ_AtTop = cbXYZAtTop.SelectedIndex;
			GetXYZMultipliers(); // get multipliers for sequence
			betParams.Lay_Kelly_EdgePct = Convert.ToDouble(txtKellyEdgePct.Text);
			// Adding one maps list position 0 to divisor 1. With no selection (-1) the stored
			// value is 0.
			betParams.Lay_Kelly_Divisor = cbKellyDivisor.SelectedIndex + 1;
			betParams.Lay_Labouchere_DefaultStake = Convert.ToDouble(txtLabouchereStake.Text);
			betParams.Lay_Labouchere_Sequence = txtLabouchereSeq.Text;
			betParams.Lay_Labouchere_MaxUnits = Convert.ToDouble(txtLabouchereMaxUnits.Text);
			betParams.Lay_Labouchere_Reverse = chkLabouchereReverse.Checked;
            betParams.Lay_Labouchere_NoSingleSeq = chkLabouchereNoSingleSeq.Checked;
            betParams.Lay_Mixed_Stake = Convert.ToDouble(txtMixedStake.Text);
			betParams.Lay_Mixed_Cutoff = Convert.ToDouble(txtMixedCutoff.Text);
			betParams.Lay_Mixed_Liability = Convert.ToDouble(txtMixedLiability.Text);
			betParams.Lay_Mixed_Reverse = chkMixedReverse.Checked;
			betParams.Lay_HiPro_Stake = Convert.ToDouble(txtHiProStake.Text);
			betParams.Lay_PctUpDown_DefaultStake = Convert.ToDouble(txtPctUpDownStake.Text);
			betParams.Lay_PctUpDown_OnLoss = Convert.ToDouble(txtPctUpDownOnLoss.Text);
			betParams.Lay_PctUpDown_OnWin = Convert.ToDouble(txtPctUpDownOnWin.Text);
			betParams.Lay_PctUpDown_BelowDefault = chkPctUpDownBelowDefault.Checked;
            betParams.Lay_Rolling_DefaultStake = Convert.ToDouble(txtRollingStake.Text);
			// Same index-plus-one mapping as the Kelly divisor: position 0 means 1 roll.
			betParams.Lay_Rolling_MaxRolls = cbMaxRolls.SelectedIndex + 1;
			betParams.Lay_Rolling_StakePerRace = chkRollingStakePerRace.Checked;
			betParams.Lay_Rolling_MaxStake = Convert.ToDouble(txtRollingMaxStake.Text);
			betParams.Lay_Target_Initial = Convert.ToDouble(txtTargetInitial.Text);
			betParams.Lay_Target_Cycle = Convert.ToDouble(txtTargetCycle.Text);
			// Same split as the percentage recovery stake: index 1 stores the box as BankPct, and
			// every other index stores it as a fixed stake.
			betParams.Lay_Banded_StakeType = cbBandedStakeType.SelectedIndex;
			if (betParams.Lay_Banded_StakeType == 1)
			{
				betParams.Lay_Banded_Stake = 0.0;
				betParams.Lay_Banded_BankPct = Convert.ToDouble(txtBandedStake.Text);
			}
			else
			{
				betParams.Lay_Banded_Stake = Convert.ToDouble(txtBandedStake.Text);
				betParams.Lay_Banded_BankPct = 0.0;
			}
			betParams.Lay_Banded_Odds = GetBandedOdds();
			betParams.Lay_Banded_Pct = GetBandedPct();
			betParams.Lay_SingleStrike_Stake = Convert.ToDouble(txtSingleStrikeStake.Text);
			betParams.Lay_SingleStrike_Multiplier = Convert.ToDouble(txtSingleStrikeMultiplier.Text);
			betParams.Lay_SingleStrike_StrikeRate = Convert.ToDouble(txtSingleStrikeStrikeRate.Text);
			// Position 0 is stored as 1, as with the other index-plus-one settings.
			betParams.Lay_SingleStrike_StartAfter = cbSingleStrikeStartAfter.SelectedIndex + 1;
			betParams.Lay_OnePoint_DefaultStake = Convert.ToDouble(txtOnePointStake.Text);
			betParams.Lay_RecoveryXYZ_DefaultStake = Convert.ToDouble(txtRecoveryXYZStake.Text);
			betParams.Lay_RecoveryXYZ_Sequence = txtRecoveryXYZSequence.Text;
			betParams.Lay_RecoveryXYZ_OnCycleWin = cbRecoveryXYZOnWin.SelectedIndex;
			betParams.Lay_RecoveryXYZ_OnCycleLoss = cbRecoveryXYZOnLoss.SelectedIndex;
			betParams.Lay_RecoveryXYZ_OnRecovery = cbRecoveryXYZOnRecovery.SelectedIndex;
			betParams.Lay_RecoveryXYZ_AtTop = cbRecoveryXYZAtTop.SelectedIndex;
			betParams.Lay_RecoveryXYZ_PctToRecover = Convert.ToDouble(txtRecoveryXYZRecoveryPct.Text);
			betParams.Lay_RecoveryXYZ_RecoverOver = Convert.ToInt32(cbRecoveryXYZRecoverOver.Text);
			betParams.Lay_RecoveryXYZ_RecoveryAttempts = Convert.ToInt32(cbRecoveryXYZMaxCycles.Text);
			betParams.Lay_RecoveryXYZ_RecoverInitial = chkRecoveryXYZRecoverInitial.Checked;
			betParams.Lay_RecoveryXYZ_RecoverAim = chkRecoveryXYZRecoverAim.Checked;
			betParams.Lay_RecoveryXYZ_Ratchet = chkRecoveryXYZRatchet.Checked;
			GetRecoveryXYZMultipliers(); // get recovery multipliers for sequence
			// OK is set only when every conversion above has succeeded. If any Convert call throws
			// first, the handler stops there, the fields already assigned keep their new values
			// and OK is never set.
			DialogResult = DialogResult.OK;
		}

		// virtual bank
		private void txtInitialBank_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!txtInitialBank.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double dBank = Convert.ToDouble(txtInitialBank.Text);
					// Rounding comes before the range check, so "0.004" becomes 0.00 and is
					// rejected, while "7.5" passes and is shown as "7.50".
					dBank = Math.Round(dBank, 2, MidpointRounding.AwayFromZero);
					if (dBank <= 0.0)
					{
						ErrorSound.Play();
						txtInitialBank.ForeColor = Color.Red;
						slStatus.Text = "Bank must be greater than zero";
						slStatus.Visible = true;
						// Cancelling the event keeps focus in the box until the value is
						// corrected.
						e.Cancel = true;
					}
					else
					{
						// Writing back the rounded F2 text means Save later parses exactly the
						// two-decimal value the user sees.
						txtInitialBank.Text = dBank.ToString("F2");
						txtInitialBank.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtInitialBank.ForeColor = Color.Red;
					slStatus.Text = "Bank must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				// The separator case gets its own message but otherwise has the same effect as an
				// invalid value.
				ErrorSound.Play();
				txtInitialBank.ForeColor = Color.Red;
				slStatus.Text = "Bank contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		// Level Stake
		private void txtLevelStake_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same steps as the bank check: no separator, rounded to two decimals, strictly
			// positive.
			if (!txtLevelStake.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double stake = Convert.ToDouble(txtLevelStake.Text);
					stake = Math.Round(stake, 2, MidpointRounding.AwayFromZero);
					if (stake <= 0.0)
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
				catch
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

		// Lay Formula
		private void txtLayFormulaStake_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Accepts any strictly positive stake. The max-stake box below compares itself against
			// this value.
			if (!txtLayFormulaStake.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double lfl = Convert.ToDouble(txtLayFormulaStake.Text);
					lfl = Math.Round(lfl, 2, MidpointRounding.AwayFromZero);
					if (lfl <= 0.0)
					{
						ErrorSound.Play();
						txtLayFormulaStake.ForeColor = Color.Red;
						slStatus.Text = "Stake must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtLayFormulaStake.Text = lfl.ToString("F2");
						txtLayFormulaStake.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtLayFormulaStake.ForeColor = Color.Red;
					slStatus.Text = "Stake must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtLayFormulaStake.ForeColor = Color.Red;
				slStatus.Text = "Stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}


		// Lay Formula Max Stake
		private void txtLayFormulaMaxStake_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!txtLayFormulaMaxStake.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					// The default stake is read from its own box. If that text does not parse, the
					// catch below reports a max-stake error even when the max-stake text is valid.
					double maxStake = Convert.ToDouble(txtLayFormulaMaxStake.Text);
					double defaultStake = Convert.ToDouble(txtLayFormulaStake.Text);
					maxStake = Math.Round(maxStake, 2, MidpointRounding.AwayFromZero);
					// Zero is accepted and skips the comparison with the default stake. For
					// example, with a default of 5.00, 3.00 is rejected, 0.00 is accepted and 8.00
					// is accepted. The comparison uses the rounded max against the unrounded
					// default.
					if (maxStake < 0.0)
					{
						ErrorSound.Play();
						txtLayFormulaMaxStake.ForeColor = Color.Red;
						slStatus.Text = "Max stake must be zero or greater";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else if (maxStake != 0.0 && maxStake < defaultStake)
					{
						ErrorSound.Play();
						txtLayFormulaMaxStake.ForeColor = Color.Red;
						slStatus.Text = "Max stake must be >= default stake";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtLayFormulaMaxStake.Text = maxStake.ToString("F2");
						txtLayFormulaMaxStake.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtLayFormulaMaxStake.ForeColor = Color.Red;
					slStatus.Text = "Max stake must be zero or greater";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtLayFormulaMaxStake.ForeColor = Color.Red;
				slStatus.Text = "Max stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		// Ladder Stake
		private void txtLadderStake_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same positive-stake rule as the level stake. The ladder max-loss preview parses this
			// box separately.
			if (!txtLadderStake.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double stake = Convert.ToDouble(txtLadderStake.Text);
					stake = Math.Round(stake, 2, MidpointRounding.AwayFromZero);
					if (stake <= 0.0)
					{
						ErrorSound.Play();
						txtLadderStake.ForeColor = Color.Red;
						slStatus.Text = "Stake must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtLadderStake.Text = stake.ToString("F2");
						txtLadderStake.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtLadderStake.ForeColor = Color.Red;
					slStatus.Text = "Stake must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtLadderStake.ForeColor = Color.Red;
				slStatus.Text = "Stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		// Percentage Recovery Stake
		private void txtPctRecoveryStake_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!txtPctRecoveryStake.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				string stsk = txtPctRecoveryStake.Text;
				try
				{
					// This box holds either a fixed stake or a bank percentage, depending on the
					// stake type chosen at Save, but it gets the same positive-only check in both
					// cases and has no upper bound.
					double stake = Convert.ToDouble(stsk);
					stake = Math.Round(stake, 2, MidpointRounding.AwayFromZero);
					if (stake <= 0.0)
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
				catch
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


		/// <summary>
		/// The percentage to recover must be above zero after rounding. Unlike the fixed percentage
		/// box, it has no ceiling of 100.
		/// </summary>
		private void txtPctRecoveryPct_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!txtPctRecoveryPct.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double pct = Convert.ToDouble(txtPctRecoveryPct.Text);
					pct = Math.Round(pct, 2, MidpointRounding.AwayFromZero);
					if (pct <= 0.0)
					{
						ErrorSound.Play();
						txtPctRecoveryPct.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtPctRecoveryPct.Text = pct.ToString("F2");
						txtPctRecoveryPct.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtPctRecoveryPct.ForeColor = Color.Red;
					slStatus.Text = "Percentage must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtPctRecoveryPct.ForeColor = Color.Red;
				slStatus.Text = "Percentage contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}


		// Fibonacci

		private void txtFibonacciStake_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same positive-stake steps as the other stake boxes.
			if (!txtFibonacciStake.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double sk = Convert.ToDouble(txtFibonacciStake.Text);
					sk = Math.Round(sk, 2, MidpointRounding.AwayFromZero);
					if (sk <= 0.0)
					{
						ErrorSound.Play();
						txtFibonacciStake.ForeColor = Color.Red;
						slStatus.Text = "Stake must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtFibonacciStake.Text = sk.ToString("F2");
						txtFibonacciStake.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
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

		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			// Calling Close on a modal dialog sets its result to Cancel, so the betParams fields
			// above are not written by this button.
			Close();
		}

		// calculate max possible ladder loss
		private double calcMaxLadderLoss()
		{
			// Sums the losses over resetPoint losing steps. Each step's aim is the losses so far
			// plus the ladder stake, and that aim times (stakingMaxOdds - 1) is added to the
			// total. For example, with stake 2, max odds 3 and reset 3 and no commission: aims are
			// 2, 6 and 18, losses are 4, 12 and 36, and the total is 52.
			double totLoss = 0.0;
			double aim;
			int Index = Convert.ToInt32(Tag);
			// Parse failures end the calculation and return the total reached so far. In practice
			// both parses fail on the first pass, so the result is 0. A reset point of zero or
			// less also gives 0.
			try
			{
				int resetPoint = Convert.ToInt32(cbLadderResetAfter.Text);
				for (int I = 0; I < resetPoint; I++)
				{
					aim = totLoss + Convert.ToDouble(txtLadderStake.Text);
					if (betParams.Commission == true)
					{
						// Takes a 5% commission and reduces it by the discount percentage, so a
						// discount of 20 gives 5 × 0.8 / 100 = 0.04. With a discount of 0, a stake
						// of 2 grosses up to 2 / 0.95 = 2.11 and adds 2.11 × 2 = 4.22 at odds 3.
						double commRate = (5.0 * ((100.0 - GlobalModule.discount) / 100.0)) / 100.0;
						aim = aim / (1.0 - commRate);
						aim = Math.Round(aim, 2, MidpointRounding.AwayFromZero);
						totLoss = totLoss + Math.Round(aim * (GlobalModule.stakingMaxOdds - 1), 2, MidpointRounding.AwayFromZero);
					}
					else
					{
						totLoss = totLoss + Math.Round(aim * (GlobalModule.stakingMaxOdds - 1), 2, MidpointRounding.AwayFromZero);
					}
				}
			}
			catch
			{
				// ignored
			}
			return totLoss;
		}

		// ladder parameters changed - calc max loss
		private void ladderParamsChanged(object sender, System.EventArgs e)
		{
			// Recomputed from the current control text on every call, and shown in F2 form. It
			// shows 0.00 whenever a parse fails.
			double maxloss = calcMaxLadderLoss();
			labLadderMaxLoss.Text = maxloss.ToString("F2");
		}

		// reset bank button
		private void btnResetBank_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Are you sure you want to reset the bank?", GlobalModule.programName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				slStatus.Text = "The bank has been reset.";
				slStatus.Visible = true;
				betParams.InitialBank = Convert.ToDouble(txtInitialBank.Text);
				betParams.CurrentBank = betParams.InitialBank;
				bankReset = true;
			}
		}

		// Fixed Liability
		private void txtFixedLiabStake_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same steps as the stake boxes, applied to the fixed liability amount.
			if (!txtFixedLiabStake.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double liability = Convert.ToDouble(txtFixedLiabStake.Text);
					liability = Math.Round(liability, 2, MidpointRounding.AwayFromZero);
					if (liability <= 0.0)
					{
						ErrorSound.Play();
						txtFixedLiabStake.ForeColor = Color.Red;
						slStatus.Text = "Liability must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtFixedLiabStake.Text = liability.ToString("F2");
						txtFixedLiabStake.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtFixedLiabStake.ForeColor = Color.Red;
					slStatus.Text = "Liability must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtFixedLiabStake.ForeColor = Color.Red;
				slStatus.Text = "Liability contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		// Fixed Percentage
		private void txtFixedPctStake_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The accepted range is above 0 and up to 100 after rounding. For example, "100.004"
			// rounds to 100.00 and passes, while "100.01" is rejected. A parse failure still shows
			// the "greater than zero" message.
			if (!txtFixedPctStake.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double pct = Convert.ToDouble(txtFixedPctStake.Text);
					pct = Math.Round(pct, 2, MidpointRounding.AwayFromZero);
					if (pct <= 0.0)
					{
						ErrorSound.Play();
						txtFixedPctStake.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else if (pct > 100.0)
					{
						ErrorSound.Play();
						txtFixedPctStake.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be 100 or less";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtFixedPctStake.Text = pct.ToString("F2");
						txtFixedPctStake.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtFixedPctStake.ForeColor = Color.Red;
					slStatus.Text = "Percentage must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtFixedPctStake.ForeColor = Color.Red;
				slStatus.Text = "Percentage contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

	}
}

using System;
using System.Collections;

namespace SyveVo {
	public partial class BackStakePlanForm : DevExpress.XtraEditors.XtraForm {
		#region Validation Events
		/// <summary>
		/// Index 1 allows only the ratchet box and index 2 allows only the profit-per-race box. Any
		/// other index, including 0 and -1 when nothing is selected, turns both off.
		/// </summary>
		private void cbPctRecoveryStakeType_SelectedIndexChanged(object sender, EventArgs e) {
			if (cbPctRecoveryStakeType.SelectedIndex == 1) {
				chkPctRecoveryRatchet.Enabled = true;
				// Clearing Checked as well as Enabled stops a box that is switched off from
				// staying ticked from an earlier stake-type choice.
				chkPctRecoveryProfitPerRace.Checked = false;
				chkPctRecoveryProfitPerRace.Enabled = false;
			}  else if (cbPctRecoveryStakeType.SelectedIndex == 2) {
				chkPctRecoveryRatchet.Checked = false;
				chkPctRecoveryRatchet.Enabled = false;
				chkPctRecoveryProfitPerRace.Enabled = true;
			} else {
				// Both boxes are unchecked and disabled here, so no stale option survives a switch
				// back to a type without options.
				chkPctRecoveryProfitPerRace.Checked = false;
				chkPctRecoveryProfitPerRace.Enabled = false;
				chkPctRecoveryRatchet.Checked = false;
				chkPctRecoveryRatchet.Enabled = false;
			}
		}

		/// <summary>
		/// Counts the elements of a '|'-separated sequence as separators plus one. "1|2|3" gives 3,
		/// and text with no '|' gives 1 because Split always returns at least one element. Empty
		/// pieces such as those in "1||2" are counted too.
		/// </summary>
		private int GetSeqLength(string p) {
			return p.Split('|').Length;
		}

		private void txtPctUpDownStake_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			bool LocalizationError = txtPctUpDownStake.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtPctUpDownStake.Text);
					// Rounding comes before the range test, so the test judges the value that will
					// be shown. For example, 0.004 rounds to 0.00 and is refused, while 12.5
					// passes and is shown as "12.50".
					dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
					if (dResult <= 0) {
						// All three failure branches end the same way: sound, red text, a status
						// message and e.Cancel set.
						ErrorSound.Play();
						txtPctUpDownStake.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Stake must be greater than zero";
						slStatus.Visible = true;
						// Under default WinForms validation, a cancelled Validating event keeps
						// focus in this box until the entry passes.
						e.Cancel = true;
					} else {
						txtPctUpDownStake.Text = dResult.ToString("F2");
						txtPctUpDownStake.ForeColor = System.Drawing.Color.Black;
						// Clearing the shared status label also hides a message that another field
						// left behind, even though that field's text stays red.
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				} catch {
					ErrorSound.Play();
					txtPctUpDownStake.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Stake must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtPctUpDownStake.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The on-loss amount has no range rule, so zero and negatives pass: "-3" becomes "-3.00".
		/// There is no Math.Round step, and the "F2" format does the rounding of the displayed
		/// text.
		/// </summary>
		private void txtPctUpDownOnLoss_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			bool LocalizationError = txtPctUpDownOnLoss.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtPctUpDownOnLoss.Text);
					txtPctUpDownOnLoss.Text = dResult.ToString("F2");
					txtPctUpDownOnLoss.ForeColor = System.Drawing.Color.Black;
					slStatus.Text = "";
					slStatus.Visible = false;
					e.Cancel = false;
				} catch {
					ErrorSound.Play();
					txtPctUpDownOnLoss.ForeColor = System.Drawing.Color.Red;
					// Only non-numeric text reaches this branch, because every number is accepted
					// above.
					slStatus.Text = "Please enter a number";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtPctUpDownOnLoss.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Entry contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The on-win amount is rounded away from zero and then accepted whatever its sign. Only
		/// unparsable text or text containing the separator is refused.
		/// </summary>
		private void txtPctUpDownOnWin_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			bool LocalizationError = txtPctUpDownOnWin.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtPctUpDownOnWin.Text);
					dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
					txtPctUpDownOnWin.Text = dResult.ToString("F2");
					txtPctUpDownOnWin.ForeColor = System.Drawing.Color.Black;
					slStatus.Text = "";
					slStatus.Visible = false;
					e.Cancel = false;
				} catch {
					ErrorSound.Play();
					txtPctUpDownOnWin.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Please enter a number";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtPctUpDownOnWin.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Entry contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The rolling stake must stay above zero after rounding. An entry of 0.001 rounds to 0.00
		/// and is refused with the same message as a negative one.
		/// </summary>
		private void txtRollingStake_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			bool LocalizationError = txtRollingStake.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtRollingStake.Text);
					dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
					if (dResult <= 0.0d) {
						ErrorSound.Play();
						txtRollingStake.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Stake must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					} else {
						txtRollingStake.Text = dResult.ToString("F2");
						txtRollingStake.ForeColor = System.Drawing.Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				} catch {
					ErrorSound.Play();
					txtRollingStake.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Stake must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtRollingStake.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The maximum stake allows zero: only a rounded value below zero is refused. "0" is
		/// accepted as "0.00" and -0.01 is refused.
		/// </summary>
		private void txtRollingMaxStake_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			bool LocalizationError = txtRollingMaxStake.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtRollingMaxStake.Text);
					dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
					if (dResult < 0.0d) {
						ErrorSound.Play();
						txtRollingMaxStake.ForeColor = System.Drawing.Color.Red;
						// The message states the inclusive rule: zero is a valid maximum.
						slStatus.Text = "Stake must be greater than or equal to zero";
						slStatus.Visible = true;
						e.Cancel = true;
					} else {
						txtRollingMaxStake.Text = dResult.ToString("F2");
						txtRollingMaxStake.ForeColor = System.Drawing.Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				} catch {
					ErrorSound.Play();
					txtRollingMaxStake.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Stake must be greater than or equal to zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtRollingMaxStake.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// This field follows the same zero-or-more rule as the rolling maximum. 0 passes, while
		/// -0.01 and unparsable text are refused.
		/// </summary>
		private void txtBack14Stake_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			bool LocalizationError = txtBack14Stake.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtBack14Stake.Text);
					dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
					if (dResult < 0.0d) {
						ErrorSound.Play();
						txtBack14Stake.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Stake must be greater than or equal to zero";
						slStatus.Visible = true;
						e.Cancel = true;
					} else {
						txtBack14Stake.Text = dResult.ToString("F2");
						txtBack14Stake.ForeColor = System.Drawing.Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				} catch {
					ErrorSound.Play();
					txtBack14Stake.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Stake must be greater than or equal to zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtBack14Stake.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The threshold stake must be strictly positive after rounding to two decimals.
		/// </summary>
		private void txtXYZThresholdStake_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			bool LocalizationError = txtXYZThresholdStake.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtXYZThresholdStake.Text);
					dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
					if (dResult <= 0.0d) {
						ErrorSound.Play();
						txtXYZThresholdStake.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Stake must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					} else {
						txtXYZThresholdStake.Text = dResult.ToString("F2");
						txtXYZThresholdStake.ForeColor = System.Drawing.Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				} catch {
					ErrorSound.Play();
					txtXYZThresholdStake.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Stake must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtXYZThresholdStake.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// A sequence must be non-blank after trimming, must contain at least one '|', and must
		/// have at most 100 elements, each of which parses as a double.
		/// </summary>
		private void txtXYZThresholdSequence_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (txtXYZThresholdSequence.Text.Trim() != string.Empty) {
				// A single number with no '|' is refused, so any accepted sequence has at least
				// two elements.
				if (txtXYZThresholdSequence.Text.Contains("|")) {
					string[] sVals = txtXYZThresholdSequence.Text.Trim().Split('|');
					// Worked limit: 100 values joined by 99 '|' give 100 elements and pass, while
					// 101 values give 101 and are refused.
					if (sVals.Length > 100) {
						ErrorSound.Play();
						txtXYZThresholdSequence.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Sequence can contain 100 elements max";
						slStatus.Visible = true;
						e.Cancel = true;
					} else {
						ArrayList a = new ArrayList();
						try {
							bool LocalizationError2 = false;
							// The loop stops at the first element that holds a thousands
							// separator. Later elements are not parsed, and the message reports
							// invalid characters rather than a format error.
							for (int p = 0; (!LocalizationError2 && p < sVals.Length); p++) {
								bool LocalizationError = sVals[p].Contains(GlobalModule.ThousandsSeparator);
								if (!LocalizationError) {
									a.Add(Convert.ToDouble(sVals[p]));
								} else {
									LocalizationError2 = true;
									ErrorSound.Play();
									txtXYZThresholdSequence.ForeColor = System.Drawing.Color.Red;
									slStatus.Text = "Sequence contains invalid characters";
									slStatus.Visible = true;
									e.Cancel = true;
								}
							}
							// The red colour and the status are cleared only when no element was
							// flagged. e.Cancel is not assigned on this path, so it keeps the
							// value it arrived with.
							if (!LocalizationError2) {
								txtXYZThresholdSequence.ForeColor = System.Drawing.Color.Black;
								slStatus.Text = "";
								slStatus.Visible = false;
							}
						} catch {
							ErrorSound.Play();
							txtXYZThresholdSequence.ForeColor = System.Drawing.Color.Red;
							slStatus.Text = "Enter numbers separated by | symbol";
							slStatus.Visible = true;
							e.Cancel = true;
						}
					}
				} else {
					ErrorSound.Play();
					txtXYZThresholdSequence.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Enter numbers separated by | symbol";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtXYZThresholdSequence.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Enter numbers separated by | symbol";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		private void txtXYZThresholdPct_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			try {
				double dResult = Convert.ToDouble(txtXYZThresholdPct.Text);
				dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
				if (dResult < 0.0d) {
					ErrorSound.Play();
					txtXYZThresholdPct.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Threshold % must be zero or greater";
					slStatus.Visible = true;
					e.Cancel = true;
				} else if (dResult > 500.0d) {
					ErrorSound.Play();
					txtXYZThresholdPct.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Threshold % must be 500 or less";
					slStatus.Visible = true;
					e.Cancel = true;
				} else {
					txtXYZThresholdPct.Text = dResult.ToString("F2");
					txtXYZThresholdPct.ForeColor = System.Drawing.Color.Black;
					slStatus.Text = "";
					slStatus.Visible = false;
					e.Cancel = false;
				}
			} catch {
				ErrorSound.Play();
				txtXYZThresholdPct.ForeColor = System.Drawing.Color.Red;
				// A parse failure shows the combined range message rather than one of the two
				// one-sided messages above.
				slStatus.Text = "Threshold % must be between 0 and 500";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The single-strike stake must be strictly positive after rounding to two decimals.
		/// </summary>
		private void txtSingleStrikeStake_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			bool LocalizationError = txtSingleStrikeStake.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtSingleStrikeStake.Text);
					dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
					if (dResult <= 0.0d) {
						ErrorSound.Play();
						txtSingleStrikeStake.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Stake must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					} else {
						txtSingleStrikeStake.Text = dResult.ToString("F2");
						txtSingleStrikeStake.ForeColor = System.Drawing.Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				} catch {
					ErrorSound.Play();
					txtSingleStrikeStake.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Stake must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtSingleStrikeStake.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The multiplier must be strictly above 1 after rounding. 1.004 rounds to 1.00 and is
		/// refused, while 1.006 rounds to 1.01 and is accepted.
		/// </summary>
		private void txtSingleStrikeMultiplier_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			bool LocalizationError = txtSingleStrikeMultiplier.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtSingleStrikeMultiplier.Text);
					dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
					if (dResult <= 1.0d) {
						ErrorSound.Play();
						txtSingleStrikeMultiplier.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Multiplier must be greater than 1.0";
						slStatus.Visible = true;
						e.Cancel = true;
					} else {
						txtSingleStrikeMultiplier.Text = dResult.ToString("F2");
						txtSingleStrikeMultiplier.ForeColor = System.Drawing.Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				} catch {
					ErrorSound.Play();
					txtSingleStrikeMultiplier.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Multiplier must be greater than 1.0";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtSingleStrikeMultiplier.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Multiplier contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The strike rate must be above zero after rounding, and there is no upper bound.
		/// </summary>
		private void txtSingleStrikeStrikeRate_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			bool LocalizationError = txtSingleStrikeStrikeRate.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtSingleStrikeStrikeRate.Text);
					dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
					if (dResult <= 0.0d) {
						ErrorSound.Play();
						txtSingleStrikeStrikeRate.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Strike rate must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					} else {
						txtSingleStrikeStrikeRate.Text = dResult.ToString("F2");
						txtSingleStrikeStrikeRate.ForeColor = System.Drawing.Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				} catch {
					ErrorSound.Play();
					txtSingleStrikeStrikeRate.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Strike rate must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtSingleStrikeStrikeRate.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Strike rate contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The one-point stake follows the strictly positive stake rule: it is rounded first, and
		/// 0.00 or less is refused.
		/// </summary>
		private void txtOnePointStake_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			bool LocalizationError = txtOnePointStake.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtOnePointStake.Text);
					dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
					if (dResult <= 0.0d) {
						ErrorSound.Play();
						txtOnePointStake.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Stake must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					} else {
						txtOnePointStake.Text = dResult.ToString("F2");
						txtOnePointStake.ForeColor = System.Drawing.Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				} catch {
					ErrorSound.Play();
					txtOnePointStake.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Stake must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtOnePointStake.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The price-divisor flat stake must be strictly positive after rounding to two decimals.
		/// </summary>
		private void txtPriceDivisorStake_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			//Validate Price Divisor Flat Stake
			bool LocalizationError = txtPriceDivisorStake.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtPriceDivisorStake.Text);
					dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
					if (dResult <= 0.0d) {
						ErrorSound.Play();
						txtPriceDivisorStake.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Stake must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					} else {
						txtPriceDivisorStake.Text = dResult.ToString("F2");
						txtPriceDivisorStake.ForeColor = System.Drawing.Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				} catch {
					ErrorSound.Play();
					txtPriceDivisorStake.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Stake must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtPriceDivisorStake.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The odds must lie between 1.01 and 1000 inclusive after rounding. 1.004 becomes 1.00 and
		/// is refused, while 1000.004 becomes 1000.00 and passes. Both out-of-range branches show
		/// the same message.
		/// </summary>
		private void txtPriceDivisorOddsLimit_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			//Validate Price Divisor Odds Limit
			bool LocalizationError = txtPriceDivisorOddsLimit.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtPriceDivisorOddsLimit.Text);
					dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
					if (dResult < 1.01) {
						ErrorSound.Play();
						txtPriceDivisorOddsLimit.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Odds must be between 1.01 and 1000";
						slStatus.Visible = true;
						e.Cancel = true;
					} else if (dResult > 1000.00d) {
						ErrorSound.Play();
						txtPriceDivisorOddsLimit.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Odds must be between 1.01 and 1000";
						slStatus.Visible = true;
						e.Cancel = true;
					} else {
						txtPriceDivisorOddsLimit.Text = dResult.ToString("F2");
						txtPriceDivisorOddsLimit.ForeColor = System.Drawing.Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				} catch {
					ErrorSound.Play();
					txtPriceDivisorOddsLimit.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Odds must be between 1.01 and 1000";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtPriceDivisorOddsLimit.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Odds contain invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The value is not rounded before the range test, so the raw number must be above zero and
		/// at most 100. For example, 100.004 is refused even though "F2" would show it as 100.00.
		/// </summary>
		private void txtPriceDivisorDivLimit_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			//Validate Price Divisor Divisor Limit
			bool LocalizationError = txtPriceDivisorDivLimit.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtPriceDivisorDivLimit.Text);
					if (dResult <= 0.0d || dResult > 100.0d) {
						ErrorSound.Play();
						txtPriceDivisorDivLimit.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Divisor must be between 1.0 and 100.0";
						slStatus.Visible = true;
						e.Cancel = true;
					} else {
						// Formatting with "F2" is the only rounding this value receives, and it
						// happens after the value has passed the range test.
						txtPriceDivisorDivLimit.Text = dResult.ToString("F2");
						txtPriceDivisorDivLimit.ForeColor = System.Drawing.Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				} catch {
					ErrorSound.Play();
					txtPriceDivisorDivLimit.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Divisor must be between 1.0 and 100.0";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtPriceDivisorDivLimit.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Divisor contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The retirement flat stake must be strictly positive after rounding. Its messages name no
		/// field because they describe only the value.
		/// </summary>
		private void txtRetirementStake_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			//Validate Retirement Flat Stake
			bool LocalizationError = txtRetirementStake.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtRetirementStake.Text);
					dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
					if (dResult <= 0.0d) {
						ErrorSound.Play();
						txtRetirementStake.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					} else {
						txtRetirementStake.Text = dResult.ToString("F2");
						txtRetirementStake.ForeColor = System.Drawing.Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				} catch {
					ErrorSound.Play();
					txtRetirementStake.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtRetirementStake.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// This handler reads, checks and rewrites txtRetirementAvgOdds. The value must be above
		/// zero after rounding, so 0.004 is refused and 2.5 becomes "2.50".
		/// </summary>
		private void txtRetirementDivisor_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			//Validate Retirement Divisor
			bool LocalizationError = txtRetirementAvgOdds.Text.Contains(GlobalModule.ThousandsSeparator);
			if (!LocalizationError) {
				try {
					double dResult = Convert.ToDouble(txtRetirementAvgOdds.Text);
					dResult = System.Math.Round(dResult, 2, System.MidpointRounding.AwayFromZero);
					if (dResult <= 0.0d) {
						ErrorSound.Play();
						txtRetirementAvgOdds.ForeColor = System.Drawing.Color.Red;
						slStatus.Text = "Divisor must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					} else {
						txtRetirementAvgOdds.Text = dResult.ToString("F2");
						txtRetirementAvgOdds.ForeColor = System.Drawing.Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				} catch {
					ErrorSound.Play();
					txtRetirementAvgOdds.ForeColor = System.Drawing.Color.Red;
					slStatus.Text = "Divisor must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			} else {
				ErrorSound.Play();
				txtRetirementAvgOdds.ForeColor = System.Drawing.Color.Red;
				slStatus.Text = "Divisor contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}
		#endregion
	}
}

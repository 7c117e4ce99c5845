using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;

namespace SyveVo
{
	public partial class LayStakePlanForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Accepts a liability percentage greater than zero and at most 100, judged after rounding
		/// to two decimals.
		/// </summary>
		private void txtPctLiabStake_Validating(object sender, CancelEventArgs e)
		{
			if (!txtPctLiabStake.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double dPct = Convert.ToDouble(txtPctLiabStake.Text);
					// Rounding comes before the range test. So 0.004 becomes 0.00 and fails the
					// greater-than-zero check, while 100.004 becomes 100.00 and passes.
					dPct = Math.Round(dPct, 2, MidpointRounding.AwayFromZero);
					if (dPct <= 0)
					{
						ErrorSound.Play();
						txtPctLiabStake.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be greater than zero";
						slStatus.Visible = true;
						// Setting e.Cancel keeps focus in the field until the text is corrected.
						// Every failure branch in this file does the same.
						e.Cancel = true;
					}
					else if (dPct > 100)
					{
						ErrorSound.Play();
						txtPctLiabStake.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be 100 or less";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						// The accepted value is written back in F2 form, so 12.3456 shows as
						// 12.35. ToString uses the current culture, so the decimal mark stays the
						// one the parser expects.
						txtPctLiabStake.Text = dPct.ToString("F2");
						txtPctLiabStake.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtPctLiabStake.ForeColor = Color.Red;
					slStatus.Text = "Percentage must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtPctLiabStake.ForeColor = Color.Red;
				slStatus.Text = "Percentage contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Checks the first Maria odds against the 1.01 to 1000 range and against the second odds,
		/// so the pair never decreases. Equal odds pass.
		/// </summary>
		private void txtMariaOdds1_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				double dOdds1 = Convert.ToDouble(txtMariaOdds1.Text);
				// Both fields are parsed inside the try. Unparsable text in the second field
				// therefore also sends this handler to the catch and marks the first field red.
				double dOdds2 = Convert.ToDouble(txtMariaOdds2.Text);
				// Both values are rounded before comparing. So 2.004 against 2.00 counts as equal
				// and passes the order check.
				dOdds1 = Math.Round(dOdds1, 2, MidpointRounding.AwayFromZero);
				dOdds2 = Math.Round(dOdds2, 2, MidpointRounding.AwayFromZero);
				if (dOdds1 < 1.01)
				{
					ErrorSound.Play();
					txtMariaOdds1.ForeColor = Color.Red;
					slStatus.Text = "Odds must be 1.01 or greater";
					slStatus.Visible = true;
					e.Cancel = true;
				}
				else if (dOdds1 > 1000)
				{
					ErrorSound.Play();
					txtMariaOdds1.ForeColor = Color.Red;
					slStatus.Text = "Odds must be 1000 or less";
					slStatus.Visible = true;
					e.Cancel = true;
				}
				else if (dOdds1 > dOdds2)
				{
					ErrorSound.Play();
					txtMariaOdds1.ForeColor = Color.Red;
					slStatus.Text = "1st odds must be less than or equal to 2nd odds";
					slStatus.Visible = true;
					e.Cancel = true;
				}
				else
				{
					txtMariaOdds1.Text = dOdds1.ToString("F2");
					txtMariaOdds1.ForeColor = Color.Black;
					slStatus.Text = "";
					slStatus.Visible = false;
					e.Cancel = false;
				}
			}
			catch
			{
				ErrorSound.Play();
				txtMariaOdds1.ForeColor = Color.Red;
				slStatus.Text = "Odds must be 1.01 or greater";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Mirrors the first odds handler for the second field: same range, with the order test
		/// seen from the other side. Either field of the pair can then be the one flagged and
		/// corrected.
		/// </summary>
		private void txtMariaOdds2_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				double dOdds1 = Convert.ToDouble(txtMariaOdds1.Text);
				double dOdds2 = Convert.ToDouble(txtMariaOdds2.Text);
				dOdds1 = Math.Round(dOdds1, 2, MidpointRounding.AwayFromZero);
				dOdds2 = Math.Round(dOdds2, 2, MidpointRounding.AwayFromZero);
				if (dOdds2 < 1.01)
				{
					ErrorSound.Play();
					txtMariaOdds2.ForeColor = Color.Red;
					slStatus.Text = "Odds must be 1.01 or greater";
					slStatus.Visible = true;
					e.Cancel = true;
				}
				else if (dOdds2 > 1000)
				{
					ErrorSound.Play();
					txtMariaOdds2.ForeColor = Color.Red;
					slStatus.Text = "Odds must be 1000 or less";
					slStatus.Visible = true;
					e.Cancel = true;
				}
				else if (dOdds1 > dOdds2)
				{
					ErrorSound.Play();
					txtMariaOdds2.ForeColor = Color.Red;
					slStatus.Text = "2nd odds must be greater than or equal to 1st odds";
					slStatus.Visible = true;
					e.Cancel = true;
				}
				else
				{
					txtMariaOdds2.Text = dOdds2.ToString("F2");
					txtMariaOdds2.ForeColor = Color.Black;
					slStatus.Text = "";
					slStatus.Visible = false;
					e.Cancel = false;
				}
			}
			catch
			{
				ErrorSound.Play();
				txtMariaOdds2.ForeColor = Color.Red;
				slStatus.Text = "Odds must be 1.01 or greater";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Here dOdds1 holds the second Maria odds and dOdds2 the third, so the shared comparison
		/// requires second less than or equal to third. For example, 2.50 followed by 2.40 is
		/// rejected. The first odds are not read; the first link of the chain rests on the other
		/// two handlers.
		/// </summary>
		private void txtMariaOdds3_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				double dOdds1 = Convert.ToDouble(txtMariaOdds2.Text);
				double dOdds2 = Convert.ToDouble(txtMariaOdds3.Text);
				dOdds1 = Math.Round(dOdds1, 2, MidpointRounding.AwayFromZero);
				dOdds2 = Math.Round(dOdds2, 2, MidpointRounding.AwayFromZero);
				if (dOdds2 < 1.01)
				{
					ErrorSound.Play();
					txtMariaOdds3.ForeColor = Color.Red;
					slStatus.Text = "Odds must be 1.01 or greater";
					slStatus.Visible = true;
					e.Cancel = true;
				}
				else if (dOdds2 > 1000)
				{
					ErrorSound.Play();
					txtMariaOdds3.ForeColor = Color.Red;
					slStatus.Text = "Odds must be 1000 or less";
					slStatus.Visible = true;
					e.Cancel = true;
				}
				else if (dOdds1 > dOdds2)
				{
					ErrorSound.Play();
					txtMariaOdds3.ForeColor = Color.Red;
					slStatus.Text = "3rd odds must be greater than or equal to 2nd odds";
					slStatus.Visible = true;
					e.Cancel = true;
				}
				else
				{
					// Only the third field's text is rewritten; the second field is read but left
					// as typed.
					txtMariaOdds3.Text = dOdds2.ToString("F2");
					txtMariaOdds3.ForeColor = Color.Black;
					slStatus.Text = "";
					slStatus.Visible = false;
					e.Cancel = false;
				}
			}
			catch
			{
				ErrorSound.Play();
				txtMariaOdds3.ForeColor = Color.Red;
				slStatus.Text = "Odds must be 1.01 or greater";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The banded stake must be above zero after rounding; no upper limit is applied.
		/// </summary>
		private void txtBandedStake_Validating(object sender, CancelEventArgs e)
		{
			if (!txtBandedStake.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double dStake = Convert.ToDouble(txtBandedStake.Text);
					dStake = Math.Round(dStake, 2, MidpointRounding.AwayFromZero);
					if (dStake <= 0)
					{
						ErrorSound.Play();
						txtBandedStake.ForeColor = Color.Red;
						slStatus.Text = "Stake must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtBandedStake.Text = dStake.ToString("F2");
						txtBandedStake.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtBandedStake.ForeColor = Color.Red;
					slStatus.Text = "Stake must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtBandedStake.ForeColor = Color.Red;
				slStatus.Text = "Stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The control comes from sender, so one handler can serve every banded odds TextEdit wired
		/// to it. The cast throws if the handler is attached to a control that is not a TextEdit.
		/// </summary>
		private void txtBandedOdds_Validating(object sender, CancelEventArgs e)
		{
			TextEdit txtControl = (TextEdit)sender;
			if (!txtControl.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double dOdds = Convert.ToDouble(txtControl.Text);
					dOdds = Math.Round(dOdds, 2, MidpointRounding.AwayFromZero);
					// Zero is accepted as its own value, while anything else below 1.01, negatives
					// included, is rejected. For example, 0.004 rounds to 0.00 and passes as zero,
					// but 1.004 rounds to 1.00 and fails.
					if (dOdds != 0 && dOdds < 1.01)
					{
						ErrorSound.Play();
						txtControl.ForeColor = Color.Red;
						slStatus.Text = "Odds must zero, or 1.01 or greater";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else if (dOdds > 1000)
					{
						ErrorSound.Play();
						txtControl.ForeColor = Color.Red;
						slStatus.Text = "Odds must be zero, or 1000 or less";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtControl.Text = dOdds.ToString("F2");
						txtControl.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtControl.ForeColor = Color.Red;
					slStatus.Text = "Odds must be zero, or between 1.01 and 1000";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtControl.ForeColor = Color.Red;
				slStatus.Text = "Odds contain invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Also takes its control from sender. It accepts 0 to 1000 inclusive, so zero is allowed
		/// here and the cap is 1000 rather than 100.
		/// </summary>
		private void txtBandedPct_Validating(object sender, CancelEventArgs e)
		{
			TextEdit txtControl = (TextEdit)sender;
			if (!txtControl.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double dPct = Convert.ToDouble(txtControl.Text);
					dPct = Math.Round(dPct, 2, MidpointRounding.AwayFromZero);
					if (dPct < 0)
					{
						ErrorSound.Play();
						txtControl.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be zero or greater";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else if (dPct > 1000)
					{
						ErrorSound.Play();
						txtControl.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be 1000 or less";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtControl.Text = dPct.ToString("F2");
						txtControl.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtControl.ForeColor = Color.Red;
					slStatus.Text = "Percentage must be zero or greater";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtControl.ForeColor = Color.Red;
				slStatus.Text = "Percentage contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Same rule as the liability percentage: above zero and at most 100 after rounding,
		/// applied to the first Maria bank field.
		/// </summary>
		private void txtMariaBank1_Validating(object sender, CancelEventArgs e)
		{
			if (!txtMariaBank1.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double dPct = Convert.ToDouble(txtMariaBank1.Text);
					dPct = Math.Round(dPct, 2, MidpointRounding.AwayFromZero);
					if (dPct <= 0)
					{
						ErrorSound.Play();
						txtMariaBank1.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else if (dPct > 100)
					{
						ErrorSound.Play();
						txtMariaBank1.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be 100 or less";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtMariaBank1.Text = dPct.ToString("F2");
						txtMariaBank1.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtMariaBank1.ForeColor = Color.Red;
					slStatus.Text = "Percentage must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtMariaBank1.ForeColor = Color.Red;
				slStatus.Text = "Percentage contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Same percentage rule, for the second Maria bank field.
		/// </summary>
		private void txtMariaBank2_Validating(object sender, CancelEventArgs e)
		{
			if (!txtMariaBank2.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double dPct = Convert.ToDouble(txtMariaBank2.Text);
					dPct = Math.Round(dPct, 2, MidpointRounding.AwayFromZero);
					if (dPct <= 0)
					{
						ErrorSound.Play();
						txtMariaBank2.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else if (dPct > 100)
					{
						ErrorSound.Play();
						txtMariaBank2.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be 100 or less";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtMariaBank2.Text = dPct.ToString("F2");
						txtMariaBank2.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtMariaBank2.ForeColor = Color.Red;
					slStatus.Text = "Percentage must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtMariaBank2.ForeColor = Color.Red;
				slStatus.Text = "Percentage contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Same percentage rule, for the third Maria bank field.
		/// </summary>
		private void txtMariaBank3_Validating(object sender, CancelEventArgs e)
		{
			if (!txtMariaBank3.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double dPct = Convert.ToDouble(txtMariaBank3.Text);
					dPct = Math.Round(dPct, 2, MidpointRounding.AwayFromZero);
					if (dPct <= 0)
					{
						ErrorSound.Play();
						txtMariaBank3.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else if (dPct > 100)
					{
						ErrorSound.Play();
						txtMariaBank3.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be 100 or less";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtMariaBank3.Text = dPct.ToString("F2");
						txtMariaBank3.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtMariaBank3.ForeColor = Color.Red;
					slStatus.Text = "Percentage must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtMariaBank3.ForeColor = Color.Red;
				slStatus.Text = "Percentage contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Same percentage rule, for the reset bank field; 0.001 rounds to 0.00 and is refused.
		/// </summary>
		private void txtMariaBankReset_Validating(object sender, CancelEventArgs e)
		{
			if (!txtMariaBankReset.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double dPct = Convert.ToDouble(txtMariaBankReset.Text);
					dPct = Math.Round(dPct, 2, MidpointRounding.AwayFromZero);
					if (dPct <= 0)
					{
						ErrorSound.Play();
						txtMariaBankReset.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else if (dPct > 100)
					{
						ErrorSound.Play();
						txtMariaBankReset.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be 100 or less";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtMariaBankReset.Text = dPct.ToString("F2");
						txtMariaBankReset.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtMariaBankReset.ForeColor = Color.Red;
					slStatus.Text = "Percentage must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtMariaBankReset.ForeColor = Color.Red;
				slStatus.Text = "Percentage contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The Lay14 stake must be above zero after rounding, with no upper limit.
		/// </summary>
		private void txtLay14Stake_Validating(object sender, CancelEventArgs e)
		{
			if (!txtLay14Stake.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double dStake = Convert.ToDouble(txtLay14Stake.Text);
					dStake = Math.Round(dStake, 2, MidpointRounding.AwayFromZero);
					if (dStake <= 0)
					{
						ErrorSound.Play();
						txtLay14Stake.ForeColor = Color.Red;
						slStatus.Text = "Stake must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtLay14Stake.Text = dStake.ToString("F2");
						txtLay14Stake.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtLay14Stake.ForeColor = Color.Red;
					slStatus.Text = "Stake must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtLay14Stake.ForeColor = Color.Red;
				slStatus.Text = "Stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Parses multipliers separated by | into betParams. Blank text and text with no | are both
		/// rejected, so a valid sequence has at least two elements. On success the text is left as
		/// typed and the values are not rounded.
		/// </summary>
		private void txtXYZSequence_Validating(object sender, CancelEventArgs e)
		{
			if (txtXYZSequence.Text.Trim() != string.Empty)
			{
				if (txtXYZSequence.Text.Contains("|"))
				{
					string[] XYZSeq = txtXYZSequence.Text.Trim().Split('|');
					// The cap is checked before betParams is touched, so an over-long entry leaves
					// the stored list as it was. An entry of 101 elements, that is 100 separators,
					// is the first count refused.
					if (XYZSeq.Length > 100)
					{
						ErrorSound.Play();
						txtXYZSequence.ForeColor = Color.Red;
						slStatus.Text = "Sequence can contain 100 elements max";
						slStatus.Visible = true;
						e.Cancel = true;
						return;
					}

					// The list is replaced before any element parses. After a rejected entry it
					// therefore holds only the elements read before the failure, while
					// Lay_XYZ_SeqLength keeps its earlier value.
					betParams.Lay_XYZ_Multipliers = new ArrayList();

					try
					{
						bool bException = false;
						for (int i = 0; (!bException && (i < XYZSeq.Length)); i++)
						{
							if (!XYZSeq[i].Contains(GlobalModule.ThousandsSeparator))
							{
								betParams.Lay_XYZ_Multipliers.Add(Convert.ToDouble(XYZSeq[i]));
							}
							else
							{
								bException = true;
								ErrorSound.Play();
								txtXYZSequence.ForeColor = Color.Red;
								slStatus.Text = "Sequence contains invalid characters";
								slStatus.Visible = true;
								e.Cancel = true;
							}
						}
						if (!bException)
						{
							// Only a full pass records the length. For 1|2|4 the list becomes 1, 2
							// and 4, and the length 3. e.Cancel is not set on this path and keeps
							// its incoming value.
							betParams.Lay_XYZ_SeqLength = XYZSeq.Length;
							txtXYZSequence.ForeColor = Color.Black;
							slStatus.Text = "";
							slStatus.Visible = false;
						}
					}
					catch
					{
						ErrorSound.Play();
						txtXYZSequence.ForeColor = Color.Red;
						slStatus.Text = "Enter numbers separated by | symbol";
						slStatus.Visible = true;
						e.Cancel = true;
					}
				}
				else
				{
					ErrorSound.Play();
					txtXYZSequence.ForeColor = Color.Red;
					slStatus.Text = "Enter numbers separated by | symbol";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtXYZSequence.ForeColor = Color.Red;
				slStatus.Text = "Enter numbers separated by | symbol";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The XYZ stake must be above zero after rounding, with no upper limit.
		/// </summary>
		private void txtXYZStake_Validating(object sender, CancelEventArgs e)
		{
			if (!txtXYZStake.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double dStake = Convert.ToDouble(txtXYZStake.Text);
					dStake = Math.Round(dStake, 2, MidpointRounding.AwayFromZero);
					if (dStake <= 0)
					{
						ErrorSound.Play();
						txtXYZStake.ForeColor = Color.Red;
						slStatus.Text = "Stake must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtXYZStake.Text = dStake.ToString("F2");
						txtXYZStake.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtXYZStake.ForeColor = Color.Red;
					slStatus.Text = "Stake must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtXYZStake.ForeColor = Color.Red;
				slStatus.Text = "Stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The stake for the percentage up/down plan must be above zero after rounding, with no
		/// upper limit.
		/// </summary>
		private void txtPctUpDownStake_Validating(object sender, CancelEventArgs e)
		{
			if (!txtPctUpDownStake.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double dStake = Convert.ToDouble(txtPctUpDownStake.Text);
					dStake = Math.Round(dStake, 2, MidpointRounding.AwayFromZero);
					if (dStake <= 0)
					{
						ErrorSound.Play();
						txtPctUpDownStake.ForeColor = Color.Red;
						slStatus.Text = "Stake must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtPctUpDownStake.Text = dStake.ToString("F2");
						txtPctUpDownStake.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtPctUpDownStake.ForeColor = Color.Red;
					slStatus.Text = "Stake must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtPctUpDownStake.ForeColor = Color.Red;
				slStatus.Text = "Stake contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Accepts any number, zero and negatives included, with no range test. The value is not
		/// rounded first, so F2 formatting alone rounds the displayed text.
		/// </summary>
		private void txtPctUpDownOnLoss_Validating(object sender, CancelEventArgs e)
		{
			if (!txtPctUpDownOnLoss.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double dPercentage = Convert.ToDouble(txtPctUpDownOnLoss.Text);
					// Formatting decides what is stored in the field, so later readers of this
					// text see the two-decimal form, not the typed digits.
					txtPctUpDownOnLoss.Text = dPercentage.ToString("F2");
					txtPctUpDownOnLoss.ForeColor = Color.Black;
					slStatus.Text = "";
					slStatus.Visible = false;
					e.Cancel = false;
				}
				catch
				{
					ErrorSound.Play();
					txtPctUpDownOnLoss.ForeColor = Color.Red;
					slStatus.Text = "Please enter a number";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtPctUpDownOnLoss.ForeColor = Color.Red;
				slStatus.Text = "Entry contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Same open range as the on-loss field, but it rounds away from zero before formatting, so
		/// -3.456 is shown as -3.46.
		/// </summary>
		private void txtPctUpDownOnWin_Validating(object sender, CancelEventArgs e)
		{
			if (!txtPctUpDownOnWin.Text.Contains(GlobalModule.ThousandsSeparator))
			{
				try
				{
					double dPercentage = Convert.ToDouble(txtPctUpDownOnWin.Text);
					dPercentage = Math.Round(dPercentage, 2, MidpointRounding.AwayFromZero);
					txtPctUpDownOnWin.Text = dPercentage.ToString("F2");
					txtPctUpDownOnWin.ForeColor = Color.Black;
					slStatus.Text = "";
					slStatus.Visible = false;
					e.Cancel = false;
				}
				catch
				{
					ErrorSound.Play();
					txtPctUpDownOnWin.ForeColor = Color.Red;
					slStatus.Text = "Please enter a number";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtPctUpDownOnWin.ForeColor = Color.Red;
				slStatus.Text = "Entry contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}
	}
}

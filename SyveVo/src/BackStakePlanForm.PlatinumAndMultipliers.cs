/*
 * Validates the platinum stake and the low and high odds cutoff boxes as each loses focus, and
 * parses two pipe-separated multiplier sequences into betParams. The three validators share the
 * slStatus label and ErrorSound: a failure turns the box red, shows a message and cancels the
 * focus change, while a pass rewrites the text to two decimals and clears the label. Dispose
 * releases the designer components before the base form.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using MIVEFEN.Utils;
using System.Linq;
using Newtonsoft.Json;
using System.Media;
using DevExpress.XtraEditors.DXErrorProvider;

namespace SyveVo
{
	public partial class BackStakePlanForm : DevExpress.XtraEditors.XtraForm
	{
		private void txtPlatinumStake_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Text containing the thousands separator is rejected outright rather than parsed.
			if (txtPlatinumStake.Text.Contains(GlobalModule.ThousandsSeparator) == false)
			{
				try
				{
					// Parsing follows the current culture. Empty or non-numeric text throws, and
					// the catch below reports it as an invalid value.
					double dblValue = Convert.ToDouble(txtPlatinumStake.Text);
					dblValue = Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
					// The check is made after rounding, so "0.004" becomes 0 and is rejected.
					if (dblValue <= 0)
					{
						ErrorSound.Play();
						txtPlatinumStake.ForeColor = Color.Red;
						slStatus.Text = "Must be greater than zero";
						slStatus.Visible = true;
						// Cancelling keeps focus in this box until the value is corrected.
						e.Cancel = true;
					}
					else
					{
						// Writing back the rounded value makes the box show what was accepted, for
						// example "5" becomes "5.00".
						txtPlatinumStake.Text = dblValue.ToString("F2");
						txtPlatinumStake.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtPlatinumStake.ForeColor = Color.Red;
					slStatus.Text = "Must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtPlatinumStake.ForeColor = Color.Red;
				slStatus.Text = "Contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}
		private void txtPlatinumLowCutoff_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (txtPlatinumLowCutoff.Text.Contains(GlobalModule.ThousandsSeparator) == false)
			{
				try
				{
					double dblValue = Convert.ToDouble(txtPlatinumLowCutoff.Text);
					dblValue = Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
					// Bounds are inclusive once rounded: "1.006" rounds to 1.01 and passes, but
					// "1.004" rounds to 1.00 and fails.
					if (dblValue < (double)1.01M)
					{
						ErrorSound.Play();
						txtPlatinumLowCutoff.ForeColor = Color.Red;
						slStatus.Text = "Odds must be between 1.01 and 1000";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else if (dblValue > (double)1000)
					{
						ErrorSound.Play();
						txtPlatinumLowCutoff.ForeColor = Color.Red;
						slStatus.Text = "Odds must be between 1.01 and 1000";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtPlatinumLowCutoff.Text = dblValue.ToString("F2");
						txtPlatinumLowCutoff.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtPlatinumLowCutoff.ForeColor = Color.Red;
					slStatus.Text = "Odds must be between 1.01 and 1000";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtPlatinumLowCutoff.ForeColor = Color.Red;
				slStatus.Text = "Odds contain invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}
		/// <summary>
		/// Uses the same rules as the low cutoff. Nothing here compares the high cutoff with the
		/// low one.
		/// </summary>
		private void txtPlatinumHighCutoff_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (txtPlatinumHighCutoff.Text.Contains(GlobalModule.ThousandsSeparator) == false)
			{
				try
				{
					double dblValue = Convert.ToDouble(txtPlatinumHighCutoff.Text);
					dblValue = Math.Round(dblValue, 2, MidpointRounding.AwayFromZero);
					if (dblValue < (double)1.01M)
					{
						ErrorSound.Play();
						txtPlatinumHighCutoff.ForeColor = Color.Red;
						slStatus.Text = "Odds must be between 1.01 and 1000";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else if (dblValue > (double)1000)
					{
						ErrorSound.Play();
						txtPlatinumHighCutoff.ForeColor = Color.Red;
						slStatus.Text = "Odds must be between 1.01 and 1000";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else
					{
						txtPlatinumHighCutoff.Text = dblValue.ToString("F2");
						txtPlatinumHighCutoff.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtPlatinumHighCutoff.ForeColor = Color.Red;
					slStatus.Text = "Odds must be between 1.01 and 1000";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else
			{
				ErrorSound.Play();
				txtPlatinumHighCutoff.ForeColor = Color.Red;
				slStatus.Text = "Odds contain invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}
		private void GetXYZMultipliers()
		{
			// Splitting "1|2|x|3" gives four pieces, and blank text gives one empty piece.
			string[] strXYZVals = txtXYZSequence.Text.Trim().Split('|');

			// A new list replaces any earlier one, so calling this again does not append to old
			// values.
			betParams.Back_XYZ_Multipliers = new ArrayList();
			for (int i = 0; i < strXYZVals.Length; i++)
			{
				try
				{
					// A piece that fails to parse is skipped silently, so "1|2|x|3" yields 1, 2
					// and 3.
					betParams.Back_XYZ_Multipliers.Add(Convert.ToDouble(strXYZVals[i]));
				}
				catch (Exception)
				{
				}
			}
			// The length counts parsed values, not pieces: 3 for "1|2|x|3" and 0 for blank text.
			betParams.Back_XYZ_SeqLength = betParams.Back_XYZ_Multipliers.Count;
		}
		/// <summary>
		/// Builds the threshold list with the same split, skip and count rules as
		/// GetXYZMultipliers.
		/// </summary>
		private void GetXYZThresholdMultipliers()
		{
			string[] strVals = txtXYZThresholdSequence.Text.Trim().Split('|');

			betParams.Back_XYZThreshold_Multipliers = new ArrayList();
			for (int i = 0; i < strVals.Length; i++)
			{
				try
				{
					betParams.Back_XYZThreshold_Multipliers.Add(Convert.ToDouble(strVals[i]));
				}
				catch (Exception)
				{
				}
			}
			betParams.Back_XYZThreshold_SeqLength = betParams.Back_XYZThreshold_Multipliers.Count;
		}
		#region Windows Form Designer generated code 
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit dispose, not when called from a
			// finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion		
	}
}

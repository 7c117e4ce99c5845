/*
 * Validates the recovery sequence and recovery percentage boxes of the lay stake plan form, and
 * parses sequence text into multiplier lists stored on betParams. On bad input the Validating
 * handlers play an error sound, turn the box red, show a status message and cancel the focus
 * change. On good input they reset the colour and hide the status. The two Get methods parse
 * without reporting errors and replace the stored list and its length on each call. Dispose
 * releases designer components before the base form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Collections;
using System.ComponentModel;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using BitFactory.Logging;

using HtmlAgilityPack;
using Newtonsoft.Json;

using MIVEFEN.Data;

namespace SyveVo
{
	public partial class LayStakePlanForm : DevExpress.XtraEditors.XtraForm
    {
		#region >--------- XYZ Event handlers --------------------------< XYZ Event handlers |---------------< 
		#region >--------- txtRecoveryXYZSequence_Validating -----------------< txtRecoveryXYZSequence_Validating |---------------< 
		private void txtRecoveryXYZSequence_Validating(object sender, CancelEventArgs e)
		{
			// Empty text, or text with no '|' at all, goes to the else branch, so a single number
			// like "5" is rejected and at least two terms are needed.
			if(txtRecoveryXYZSequence.Text.Trim() != string.Empty && txtRecoveryXYZSequence.Text.Contains("|"))
			{
				// "1|2|4" splits into three terms, and "5|" splits into "5" and an empty term,
				// which later fails to convert.
				string[] terms = txtRecoveryXYZSequence.Text.Trim().Split("|".ToCharArray()[0]);
				// Up to 100 terms are accepted; 101 or more are refused before any parsing.
				if(terms.Length > 100) {
					ErrorSound.Play();
					txtRecoveryXYZSequence.ForeColor = Color.Red;
					slStatus.Text = "Sequence can contain 100 elements max";
					slStatus.Visible = true;
					e.Cancel = true;
				} else {
					ArrayList multipliers = new ArrayList();
					try {
						bool wrongTerm = false;
						for(int i = 0; i < terms.Length && !wrongTerm; i++) {
							if(!terms[i].Contains(GlobalModule.ThousandsSeparator)) {
								multipliers.Add(Convert.ToDouble(terms[i]));
							}
							else {
								wrongTerm = true;
								ErrorSound.Play();
								txtRecoveryXYZSequence.ForeColor = Color.Red;
								slStatus.Text = "Sequence contains invalid characters";
								slStatus.Visible = true;
								e.Cancel = true;
							}
						}
						if(!wrongTerm) {
							txtRecoveryXYZSequence.ForeColor = Color.Black;
							slStatus.Text = "";
							slStatus.Visible = false;
						}
					}
					catch {
						ErrorSound.Play();
						txtRecoveryXYZSequence.ForeColor = Color.Red;
						slStatus.Text = "Enter numbers separated by | symbol";
						slStatus.Visible = true;
						e.Cancel = true;
					}
				}
			}
			else {
				ErrorSound.Play();
				txtRecoveryXYZSequence.ForeColor = Color.Red;
				slStatus.Text = "Enter numbers separated by | symbol";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}
		#endregion <---------- txtRecoveryXYZSequence_Validating -----------< txtRecoveryXYZSequence_Validating |---------------< 
		#region >--------- txtRecoveryXYZRecoveryPct_Validating ----------------------< txtRecoveryXYZRecoveryPct_Validating |---------------< 
		private void txtRecoveryXYZRecoveryPct_Validating(object sender, CancelEventArgs e)
		{
			if(!txtRecoveryXYZRecoveryPct.Text.Contains(GlobalModule.ThousandsSeparator)) {
				try
				{
					double rpct = Convert.ToDouble(txtRecoveryXYZRecoveryPct.Text);
					// The value is rounded to two places before the check, so 0.004 becomes 0.00
					// and is rejected as not greater than zero.
					rpct = Math.Round(rpct, 2, MidpointRounding.AwayFromZero);

					if(rpct <= 0.00)
					{
						ErrorSound.Play();
						txtRecoveryXYZRecoveryPct.ForeColor = Color.Red;
						slStatus.Text = "Percentage must be greater than zero";
						slStatus.Visible = true;
						e.Cancel = true;
					}
					else 
					{
						// Writes the normalized value back, so 12.3 shows as "12.30" for any later
						// read of the box.
						txtRecoveryXYZRecoveryPct.Text = rpct.ToString("F2");
						txtRecoveryXYZRecoveryPct.ForeColor = Color.Black;
						slStatus.Text = "";
						slStatus.Visible = false;
						e.Cancel = false;
					}
				}
				catch
				{
					ErrorSound.Play();
					txtRecoveryXYZRecoveryPct.ForeColor = Color.Red;
					slStatus.Text = "Percentage must be greater than zero";
					slStatus.Visible = true;
					e.Cancel = true;
				}
			}
			else {
				ErrorSound.Play();
				txtRecoveryXYZRecoveryPct.ForeColor = Color.Red;
				slStatus.Text = "Percentage contains invalid characters";
				slStatus.Visible = true;
				e.Cancel = true;
			}
		}
		#endregion <---------- txtRecoveryXYZRecoveryPct_Validating -----------------< txtRecoveryXYZRecoveryPct_Validating |---------------< 
		#endregion <---------- XYZ Event handlers --------------------------< XYZ Event handlers |---------------< 
		#region >--------- Private methods -----------------------------------< Private methods |---------------< 
		#region >--------- GetXYZMultipliers ---------------------------------< GetXYZMultipliers |---------------< 
		/// <summary>
		/// Reads txtXYZSequence without validation and drops any term that fails to convert, so
		/// "1|x|3" stores [1, 3] with a sequence length of 2.
		/// </summary>
		private void GetXYZMultipliers()
		{
			string[] terms = txtXYZSequence.Text.Trim().Split("|".ToCharArray()[0]);

			betParams.Lay_XYZ_Multipliers = new ArrayList();

			for(int i = 0; i < terms.Length; i++) {
				try {
					betParams.Lay_XYZ_Multipliers.Add(Convert.ToDouble(terms[i]));
				}
				catch(Exception) {
				}
			}
            // The length comes from the parsed count, not the number of typed terms, so it always
            // matches the list.
            betParams.Lay_XYZ_SeqLength = betParams.Lay_XYZ_Multipliers.Count;
        }
		#endregion <-------- GetXYZMultipliers -------------< GetXYZMultipliers |---------------< 
		#region >--------- GetRecoveryXYZMultipliers ---------------------------------< GetRecoveryXYZMultipliers |---------------< 
		/// <summary>
		/// Works the same way on the recovery box, which is normally already checked by its
		/// Validating handler. Its list and length are still rebuilt from scratch on each call.
		/// </summary>
		private void GetRecoveryXYZMultipliers()
		{
			string[] terms = txtRecoveryXYZSequence.Text.Trim().Split("|".ToCharArray()[0]);

            betParams.Lay_RecoveryXYZ_Multipliers = new ArrayList();

			for(int i = 0; i < terms.Length; i++) {
				try {
                    betParams.Lay_RecoveryXYZ_Multipliers.Add(Convert.ToDouble(terms[i]));
				}
				catch(Exception) {
				}
			}
            betParams.Lay_RecoveryXYZ_SeqLength = betParams.Lay_RecoveryXYZ_Multipliers.Count;
        }
        #endregion <------- GetRecoveryXYZMultipliers --< GetRecoveryXYZMultipliers |---------------< 
        #endregion <----- Private methods -----------------< Private methods |---------------< 
		#region >--------- Protected methods --------------------------< Protected methods |---------------< 
		#region >--------- Dispose ------------------------------------< Dispose |---------------< 
		/// <summary>
		/// Designer components are disposed only on an explicit dispose, then the base form cleans
		/// up.
		/// </summary>
		protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion <-------- Dispose ---------------------< Dispose |---------------< 
		#endregion <--- Protected methods --------------< Protected methods |---------------< 
    }
}

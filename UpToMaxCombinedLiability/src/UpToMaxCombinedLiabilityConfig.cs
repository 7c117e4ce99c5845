/*
 * Dialog that edits the selection range, maximum combined liability and BSP flag. The caller sets
 * PluginParams and the public fields before showing it, and LoadConfig fills the controls from
 * them on load. Validating handlers hold focus in a textbox until its text is in range, and Save
 * copies the controls back into the fields for the caller to read after OK.
 */
using System;
using System.Windows.Forms;
using MIVEFEN.Utils;
using System.Drawing;

namespace UpToMaxCombinedLiability
{
    public partial class UpToMaxCombinedLiabilityConfig : Form
    {
        public string TabName;
        /// <summary>
        /// Encoded settings string; when it decodes into at least four parts, LoadConfig lets its
        /// values replace the field values the caller set.
        /// </summary>
        public string PluginParams;
        public int MinSelections;
        public int MaxSelections;
        public double MaxLiab;
        public bool UseBSP;

        //
        // Initialisation
        //
        public UpToMaxCombinedLiabilityConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to the form's Load event, so the controls are filled before the dialog first
        /// appears.
        /// </summary>
        private void MaxCombinedOddsConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        //
        // Button event handling
        //
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Runs as the dialog closes with OK, because the Save button's DialogResult is OK; a
            // parse failure resets all four settings to zero or false instead of keeping earlier
            // values.
            try
            {
                // Store the configuration here
                MinSelections = Convert.ToInt32(txtMinSelections.Text);
                MaxSelections = Convert.ToInt32(txtMaxSelections.Text);
                MaxLiab = Convert.ToDouble(txtMaxCombinedLiab.Text);
                UseBSP = chkUseBSP.Checked;

                // unlikely yet possible, set them the same
                if(MaxSelections < MinSelections)
                {
                    // For example, Min 5 and Max 3 becomes Max 5, so the range is never inverted.
                    MaxSelections = MinSelections;
                }
            }
            catch
            {
                MinSelections = 0;
                MaxSelections = 0;
                MaxLiab = 0.0;
                UseBSP = false;
            }
        }

        //
        // Internal methods
        //
        private void LoadConfig()
        {
            string[] aPluginData = Utils.EDCode(PluginParams, false).Split('|');

            // Fewer than four parts, such as an empty decoded string, skips parsing and keeps the
            // caller's field values.
            if (aPluginData.Length >= 4)
            {
                try
                {
                    MinSelections = Convert.ToInt32(aPluginData[0].Trim());
                    MaxSelections = Convert.ToInt32(aPluginData[1].Trim());
                    MaxLiab = Convert.ToDouble(aPluginData[2].Trim());
                    if (MaxSelections < MinSelections)
                    {
                        MaxSelections = MinSelections;
                    }
                    UseBSP = Convert.ToBoolean(aPluginData[3].Trim());
                }
                catch
                {
                    // One malformed part resets all four values, not just the bad one.
                    MinSelections = 0;
                    MaxSelections = 0;
                    MaxLiab = 0.0;
                    UseBSP = false;
                }
            }

            // And then apply them to the controls
            txtMinSelections.Text = MinSelections.ToString("0");
            txtMaxSelections.Text = MaxSelections.ToString("0");
            txtMaxCombinedLiab.Text = MaxLiab.ToString("F2");
            chkUseBSP.Checked = UseBSP;
        }

        //
        // Control validation
        //
        private void txtMaxCombinedLiab_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                double nValue = Convert.ToDouble(txtMaxCombinedLiab.Text);
                // For example, 0.126 becomes 0.13 and 0.004 becomes 0.
                nValue = Math.Round(nValue, 2, MidpointRounding.AwayFromZero);    // Round to 2 decimal places

                // After rounding, a positive value is either 0 or at least 0.01, so this rejects
                // negative entries while zero is accepted.
                if (nValue != 0 && nValue < 0.01)
                {
                    txtMaxCombinedLiab.ForeColor = Color.Red;
                    e.Cancel = true;

                    return;
                }
                else
                {
                    // Writes back the rounded text, so btnSave_Click parses the two-decimal value.
                    txtMaxCombinedLiab.Text = nValue.ToString("F2");
                    txtMaxCombinedLiab.ForeColor = Color.Black;
                    e.Cancel = false;
                }
            }
            catch
            {
                txtMaxCombinedLiab.ForeColor = Color.Red;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shared by both selection boxes; sender is the box being checked.
        /// </summary>
        private void txtSelections_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                int nValue = Convert.ToInt32(((TextBox)sender).Text);

                // Accepts 0 to 50 inclusive; 51 or -1 turns the text red and blocks the focus
                // change.
                if (nValue < 0 || nValue > 50)
                {
                    ((TextBox)sender).ForeColor = Color.Red;
                    e.Cancel = true;

                    return;
                }
                else
                {
                    ((TextBox)sender).Text = nValue.ToString("0");
                    ((TextBox)sender).ForeColor = Color.Black;
                    e.Cancel = false;
                }
            }
            catch
            {
                ((TextBox)sender).ForeColor = Color.Red;
                e.Cancel = true;
            }
        }
    }
}

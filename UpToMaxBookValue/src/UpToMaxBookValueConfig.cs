/*
 * Edits the plugin's maximum book value in a modal dialog. The plugin sets TabName, PluginParams
 * and MaxBookValue before ShowDialog, and reads MaxBookValue back only after OK. On load,
 * LoadConfig decodes PluginParams and shows the value with two decimals. On Save, btnSave_Click
 * parses the text box. Unparseable text on either path becomes 100.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;              

namespace UpToMaxBookValue
{
    public partial class UpToMaxBookValueConfig : Form
    {
        #region Member declarations...
        public string TabName;
        public string PluginParams;
        /// <summary>
        /// Holds the plugin's current value on entry and the edited value when the dialog closes
        /// with OK.
        /// </summary>
        public double MaxBookValue;
        #endregion

        public UpToMaxBookValueConfig()
        {
            InitializeComponent();
        }

        private void UpToMaxBookValueConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                MaxBookValue = Convert.ToDouble(txtMaxBookValue.Text);
            }
            catch
            {
                MaxBookValue = 100;
            }
        }
        private void LoadConfig()
        {
            string[] theParam = MIVEFEN.Utils.Utils.EDCode(PluginParams, false).Split('|');
            // Only a single-field string is read; any other field count keeps the value the caller
            // passed in.
            if (theParam.Length == 1)
            {
                try
                {
                    MaxBookValue = Convert.ToDouble(theParam[0].Trim());
                }
                catch
                {
                    MaxBookValue = 100;
                }
            }
            // Shown with two decimals, e.g. 100 appears as "100.00".
            txtMaxBookValue.Text = MaxBookValue.ToString("F2");
        }
        private void txtMaxCombinedOdds_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double val = Convert.ToDouble(txtMaxBookValue.Text);
                val = Math.Round(val, 2, MidpointRounding.AwayFromZero);

                // Zero is accepted; any other value must lie in 1.01 to 1000 after rounding to two
                // places, so 1000.004 rounds to 1000 and passes while 0.5 is rejected.
                if (val != 0 && (val < 1.01 || val > 1000))
                {
                    txtMaxBookValue.ForeColor = Color.Red;
                    e.Cancel = true;
                }
                else
                {
                    txtMaxBookValue.Text = val.ToString("F2");
                    txtMaxBookValue.ForeColor = Color.Black;
                    e.Cancel = false;
                }
            }
            catch
            {
                txtMaxBookValue.ForeColor = Color.Red;
                e.Cancel = true;
            }
        }
        private void txtSelections_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                int val = Convert.ToInt32(((TextBox)sender).Text);
                // Accepts whole numbers from 0 to 50 inclusive; text that does not parse as an
                // integer falls to the catch and is marked red.
                if (val < 0 || val > 50)
                {
                    ((TextBox)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                }
                else
                {
                    ((TextBox)sender).Text = val.ToString("0");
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

/*
 * Shows and edits the three plugin settings: minimum rank, maximum rank and maximum book value.
 * The caller sets the public fields and PluginParams before ShowDialog. On load, LoadConfig parses
 * PluginParams, if it splits into three parts, and copies the results into the controls. Pressing
 * Save copies the controls back into the fields, which the caller reads after an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace MaxBookValue
{
    /// <summary>
    /// Form to allow the plugin to be configured by the user
    /// </summary>
    public partial class MaxBookValueConfig : Form
    {
        public string TabName;
        public String PluginParams;
        public Int32 MinRank;
        public Int32 MaxRank;
        public double MaxBookValue;

        public MaxBookValueConfig()
        {
            InitializeComponent();
        }

        private void MaxBookValueConfig_Load(Object sender, EventArgs e)
        {
            LoadConfig();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                MinRank = (Int32)spinMinRank.Value;
                MaxRank = (Int32)spinMaxRank.Value;
                // A non-numeric entry throws here, and the catch then resets all three settings to
                // their defaults, including any rank values already assigned above.
                MaxBookValue = System.Convert.ToDouble(txtMaxBookValue.Text);
                // Max rank is raised to min rank, so min 5 and max 3 become 5 and 5.
                if(MaxRank < MinRank)
                    MaxRank = MinRank;
            }
            catch
            {
                MinRank = 1;
                MaxRank = 50;
                MaxBookValue = 100;
            }
        }

         private void LoadConfig()
        {
            string[] arrParams;
            arrParams = Utils.EDCode(PluginParams, false).Split('|');
            // Any other part count leaves the fields as the caller set them.
            if(arrParams.Length == 3)
            {
                try
                {
                    MinRank = System.Convert.ToInt32(arrParams[0].Trim());
                    MaxRank = System.Convert.ToInt32(arrParams[1].Trim());
                    MaxBookValue = System.Convert.ToDouble(arrParams[2].Trim());
                    if(MaxRank < MinRank)
                        MaxRank = MinRank;
                }
                catch
                {
                    MinRank = 1;
                    MaxRank = 50;
                    MaxBookValue = 100;
                }
            }

            // The controls show whichever values survived: the parsed ones, the defaults, or the
            // caller's.
            spinMinRank.Value = MinRank;
            spinMaxRank.Value = MaxRank;
            txtMaxBookValue.Text = MaxBookValue.ToString("F2");
        }

        private void txtMaxCombinedOdds_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double dOdds = System.Convert.ToDouble(txtMaxBookValue.Text);
                // 12.3456 becomes 12.35 before the range check.
                dOdds = Math.Round(dOdds, 2, MidpointRounding.AwayFromZero);
                // Zero is accepted, as is anything from 1.01 to 1000 inclusive, so 0.5 and 1500
                // are rejected.
                if((dOdds != 0.0) && ((dOdds < 1.01) || (dOdds > 1000)))
                {
                    txtMaxBookValue.ForeColor = Color.Red;
                    // Cancelling keeps focus in the box until the text is valid.
                    e.Cancel = true;
                }
                else
                {
                    txtMaxBookValue.Text = dOdds.ToString("F2");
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
                Int32 nSelections = System.Convert.ToInt32(((TextBox)(sender)).Text);
                // The sender is cast rather than a named field, so one handler can serve several
                // boxes. Valid input is rewritten, so "007" becomes "7".
                if((nSelections < 0) || (nSelections > 50))
                {
                    ((TextBox)(sender)).ForeColor = Color.Red;
                    e.Cancel = true;
                }
                else
                {
                    ((TextBox)(sender)).Text = nSelections.ToString("0");
                    ((TextBox)(sender)).ForeColor = Color.Black;
                    e.Cancel = false;
                }
            }
            catch
            {
                ((TextBox)(sender)).ForeColor = Color.Red;
                e.Cancel = true;
            }
        }
    }
}

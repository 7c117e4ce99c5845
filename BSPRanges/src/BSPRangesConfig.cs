/*
 * Edits ten favourite slots, each with an on/off flag and a minimum and maximum odds value, held
 * in public fields. When the form loads, LoadConfig splits PluginParams into those fields, then
 * UpdateUI sets the checkboxes and UpdateTextBoxes writes the values into the text boxes and
 * enables only the boxes whose checkbox is ticked. Each text box's Validating handler rejects
 * input it cannot read as a non-negative number and rewrites accepted input to two decimals. Save
 * copies the checkbox states and parsed texts back into the fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace BSPRanges
{
    public partial class BSPRangesConfig : Form
    {
        public string TabName;
        /// <summary>
        /// Read once, in LoadConfig during Load, so it must be set before the form is shown;
        /// changing it later does not reload the controls.
        /// </summary>
        public string PluginParams;
        public bool Fav1;
        public bool Fav2;
        public bool Fav3;
        public bool Fav4;
        public bool Fav5;
        public bool Fav6;
        public bool Fav7;
        public bool Fav8;
        public bool Fav9;
        public bool Fav10;
        /// <summary>
        /// These defaults, 1.01 and 1000, match the designer's initial box texts and the fallbacks
        /// passed to GetDouble, so a slot with no stored value shows and saves the same numbers.
        /// </summary>
        public double Fav1Min = 1.01;
        public double Fav1Max = 1000;
        public double Fav2Min = 1.01;
        public double Fav2Max = 1000;
        public double Fav3Min = 1.01;
        public double Fav3Max = 1000;
        public double Fav4Min = 1.01;
        public double Fav4Max = 1000;
        public double Fav5Min = 1.01;
        public double Fav5Max = 1000;
        public double Fav6Min = 1.01;
        public double Fav6Max = 1000;
        public double Fav7Min = 1.01;
        public double Fav7Max = 1000;
        public double Fav8Min = 1.01;
        public double Fav8Max = 1000;
        public double Fav9Min = 1.01;
        public double Fav9Max = 1000;
        public double Fav10Min = 1.01;
        public double Fav10Max = 1000;

        public BSPRangesConfig()
        {
            InitializeComponent();
        }

        private void BSPRangesConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The Save button's DialogResult is OK, so the form closes after this handler. Texts
            // are read even for unticked slots, whose disabled boxes still hold their last values.
            Fav1 = chkFav1.Checked;
            Fav1Min = GetDouble(txtMin1.Text, 1.01);
            Fav1Max = GetDouble(txtMax1.Text, 1000);
            Fav2 = chkFav2.Checked;
            Fav2Min = GetDouble(txtMin2.Text, 1.01);
            Fav2Max = GetDouble(txtMax2.Text, 1000);
            Fav3 = chkFav3.Checked;
            Fav3Min = GetDouble(txtMin3.Text, 1.01);
            Fav3Max = GetDouble(txtMax3.Text, 1000);
            Fav4 = chkFav4.Checked;
            Fav4Min = GetDouble(txtMin4.Text, 1.01);
            Fav4Max = GetDouble(txtMax4.Text, 1000);
            Fav5 = chkFav5.Checked;
            Fav5Min = GetDouble(txtMin5.Text, 1.01);
            Fav5Max = GetDouble(txtMax5.Text, 1000);
            Fav6 = chkFav6.Checked;
            Fav6Min = GetDouble(txtMin6.Text, 1.01);
            Fav6Max = GetDouble(txtMax6.Text, 1000);
            Fav7 = chkFav7.Checked;
            Fav7Min = GetDouble(txtMin7.Text, 1.01);
            Fav7Max = GetDouble(txtMax7.Text, 1000);
            Fav8 = chkFav8.Checked;
            Fav8Min = GetDouble(txtMin8.Text, 1.01);
            Fav8Max = GetDouble(txtMax8.Text, 1000);
            Fav9 = chkFav9.Checked;
            Fav9Min = GetDouble(txtMin9.Text, 1.01);
            Fav9Max = GetDouble(txtMax9.Text, 1000);
            Fav10 = chkFav10.Checked;
            Fav10Min = GetDouble(txtMin10.Text, 1.01);
            Fav10Max = GetDouble(txtMax10.Text, 1000);
        }

        /// <summary>
        /// Needed because double.TryParse sets result to 0 on failure, which would overwrite the
        /// preset default; for example, "abc" gives 1.01 here rather than 0. Parsing follows the
        /// current culture.
        /// </summary>
        private double GetDouble(string input, double defaultValue)
        {
            double result = defaultValue;
            if (!double.TryParse(input, out result))
                return defaultValue;
            return result;
        }

        private void LoadConfig()
        {
            // The parameter string is passed through Utils.EDCode with false before being split on
            // '|'. Three fields per slot, in the order flag, min, max, so slot n uses indexes
            // 3(n-1), 3(n-1)+1 and 3(n-1)+2; slot 4, for example, reads 9, 10 and 11.
            string[] config = Utils.EDCode(PluginParams, false).Split('|');
            // Any other field count, including the one field from an empty string, skips parsing
            // entirely and leaves every slot at its current field values.
            if (config.Length == 30)
            {
                // Convert.ToBoolean on a string accepts only true or false, ignoring case;
                // anything else throws and the slot is switched off.
                try { Fav1 = Convert.ToBoolean(config[0]); }
                catch { Fav1 = false; }
                Fav1Min = GetDouble(config[1].Trim(), 1.01);
                Fav1Max = GetDouble(config[2].Trim(), 1000);
                try { Fav2 = Convert.ToBoolean(config[3]); }
                catch { Fav2 = false; }
                Fav2Min = GetDouble(config[4].Trim(), 1.01);
                Fav2Max = GetDouble(config[5].Trim(), 1000);
                try { Fav3 = Convert.ToBoolean(config[6]); }
                catch { Fav3 = false; }
                Fav3Min = GetDouble(config[7].Trim(), 1.01);
                Fav3Max = GetDouble(config[8].Trim(), 1000);
                try { Fav4 = Convert.ToBoolean(config[9]); }
                catch { Fav4 = false; }
                Fav4Min = GetDouble(config[10].Trim(), 1.01);
                Fav4Max = GetDouble(config[11].Trim(), 1000);
                try { Fav5 = Convert.ToBoolean(config[12]); }
                catch { Fav5 = false; }
                Fav5Min = GetDouble(config[13].Trim(), 1.01);
                Fav5Max = GetDouble(config[14].Trim(), 1000);
                try { Fav6 = Convert.ToBoolean(config[15]); }
                catch { Fav6 = false; }
                Fav6Min = GetDouble(config[16].Trim(), 1.01);
                Fav6Max = GetDouble(config[17].Trim(), 1000);
                try { Fav7 = Convert.ToBoolean(config[18]); }
                catch { Fav7 = false; }
                Fav7Min = GetDouble(config[19].Trim(), 1.01);
                Fav7Max = GetDouble(config[20].Trim(), 1000);
                try { Fav8 = Convert.ToBoolean(config[21]); }
                catch { Fav8 = false; }
                Fav8Min = GetDouble(config[22].Trim(), 1.01);
                Fav8Max = GetDouble(config[23].Trim(), 1000);
                try { Fav9 = Convert.ToBoolean(config[24]); }
                catch { Fav9 = false; }
                Fav9Min = GetDouble(config[25].Trim(), 1.01);
                Fav9Max = GetDouble(config[26].Trim(), 1000);
                try { Fav10 = Convert.ToBoolean(config[27]); }
                catch { Fav10 = false; }
                Fav10Min = GetDouble(config[28].Trim(), 1.01);
                Fav10Max = GetDouble(config[29].Trim(), 1000);
            }
            // Checkboxes are set before the texts so that UpdateTextBoxes, which ends by enabling
            // boxes from the checkbox states, sees the loaded flags.
            UpdateUI();
            UpdateTextBoxes();
        }

        private void UpdateUI()
        {
            // Setting Checked raises CheckedChanged only when the value changes, so this alone
            // does not refresh every box's Enabled state; UpdateTextBoxes does that afterwards.
            chkFav1.Checked = Fav1;
            chkFav2.Checked = Fav2;
            chkFav3.Checked = Fav3;
            chkFav4.Checked = Fav4;
            chkFav5.Checked = Fav5;
            chkFav6.Checked = Fav6;
            chkFav7.Checked = Fav7;
            chkFav8.Checked = Fav8;
            chkFav9.Checked = Fav9;
            chkFav10.Checked = Fav10;
        }

        /// <summary>
        /// Text is rebuilt from the fields; toggling a checkbox only enables the boxes, so unsaved
        /// edits stay.
        /// </summary>
        private void UpdateTextBoxes()
        {
            txtMin1.Text = Fav1Min.ToString("F2");
            txtMax1.Text = Fav1Max.ToString("F2");
            txtMin2.Text = Fav2Min.ToString("F2");
            txtMax2.Text = Fav2Max.ToString("F2");
            txtMin3.Text = Fav3Min.ToString("F2");
            txtMax3.Text = Fav3Max.ToString("F2");
            txtMin4.Text = Fav4Min.ToString("F2");
            txtMax4.Text = Fav4Max.ToString("F2");
            txtMin5.Text = Fav5Min.ToString("F2");
            txtMax5.Text = Fav5Max.ToString("F2");
            txtMin6.Text = Fav6Min.ToString("F2");
            txtMax6.Text = Fav6Max.ToString("F2");
            txtMin7.Text = Fav7Min.ToString("F2");
            txtMax7.Text = Fav7Max.ToString("F2");
            txtMin8.Text = Fav8Min.ToString("F2");
            txtMax8.Text = Fav8Max.ToString("F2");
            txtMin9.Text = Fav9Min.ToString("F2");
            txtMax9.Text = Fav9Max.ToString("F2");
            txtMin10.Text = Fav10Min.ToString("F2");
            txtMax10.Text = Fav10Max.ToString("F2");
            // Enabled state is set here as well because a checkbox whose value did not change
            // during UpdateUI raised no event.
            EnableTextBoxes();
        }

        /// <summary>
        /// Each slot's min and max boxes follow its checkbox, so an unticked slot cannot be edited
        /// but keeps its text.
        /// </summary>
        private void EnableTextBoxes()
        {
            txtMin1.Enabled = chkFav1.Checked;
            txtMax1.Enabled = chkFav1.Checked;
            txtMin2.Enabled = chkFav2.Checked;
            txtMax2.Enabled = chkFav2.Checked;
            txtMin3.Enabled = chkFav3.Checked;
            txtMax3.Enabled = chkFav3.Checked;
            txtMin4.Enabled = chkFav4.Checked;
            txtMax4.Enabled = chkFav4.Checked;
            txtMin5.Enabled = chkFav5.Checked;
            txtMax5.Enabled = chkFav5.Checked;
            txtMin6.Enabled = chkFav6.Checked;
            txtMax6.Enabled = chkFav6.Checked;
            txtMin7.Enabled = chkFav7.Checked;
            txtMax7.Enabled = chkFav7.Checked;
            txtMin8.Enabled = chkFav8.Checked;
            txtMax8.Enabled = chkFav8.Checked;
            txtMin9.Enabled = chkFav9.Checked;
            txtMax9.Enabled = chkFav9.Checked;
            txtMin10.Enabled = chkFav10.Checked;
            txtMax10.Enabled = chkFav10.Checked;
        }

        /// <summary>
        /// Shared by all ten checkboxes; it re-applies every slot rather than looking at sender, so
        /// the one handler works for any of them.
        /// </summary>
        private void Check_CheckedChanged(object sender, EventArgs e)
        {
            EnableTextBoxes();
        }

        /// <summary>
        /// Shared by all twenty odds boxes; the sender is cast to the box being validated.
        /// </summary>
        private void Odds_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Uses the current culture; empty or non-numeric text throws and falls to the
                // catch below.
                double v = Convert.ToDouble(((TextBox)sender).Text);
                // Rounds half away from zero to two places, so 2.125 becomes 2.13 and -0.004
                // becomes 0, which is then accepted.
                v = Math.Round(v, 2, MidpointRounding.AwayFromZero);
                // Only negative values are rejected here; zero passes and so does a minimum above
                // its maximum.
                if (v < 0)
                {
                    ((TextBox)sender).ForeColor = Color.Red;
                    // Cancelling keeps focus in the box until the text is valid, with red text
                    // marking the error.
                    e.Cancel = true;
                }
                else
                {
                    ((TextBox)sender).Text = v.ToString("F2");
                    ((TextBox)sender).ForeColor = Color.Black;
                    // An accepted value is rewritten in F2 form, so 3 shows as 3.00 and the colour
                    // resets from any earlier error.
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

/*
 * Modal settings dialog for the dutch plugin; its public fields carry values in and out. On Load,
 * LoadConfig decodes PluginParams into the fields and fills the controls. Validating handlers
 * round and reformat the text boxes, and they cancel the focus change while input is out of range.
 * Clicking Save parses the boxes and reads the radio and check states back into the fields before
 * the dialog closes with OK, and the caller then copies them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace DutchToTargetROI
{
    public partial class DutchToTargetROIConfig : Form
    {
        /// <summary>
        /// Set by the caller before ShowDialog and read back after an OK result.
        /// </summary>
        public string TabName;
        public string PluginParams;
        public double MinROI;
        public double MaxROI;
        public double MaxOdds;
        /// <summary>
        /// 0 means bottom to top (radUp) and 1 means top to bottom (radDown).
        /// </summary>
        public int Direction;
        public bool RankByOdds;
        public bool IgnoreFav;

        public DutchToTargetROIConfig()
        {
            InitializeComponent();
        }

        private void DutchToTargetROIConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        /// <summary>
        /// Because btnSave's DialogResult is OK, these fields are filled before ShowDialog returns;
        /// unparsable text falls back to 0, 0 and 1000.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                MinROI = Convert.ToDouble(txtMinROI.Text);
            }
            catch
            {
                MinROI = 0;
            }
            try
            {
                MaxROI = Convert.ToDouble(txtMaxROI.Text);
            }
            catch
            {
                MaxROI = 0;
            }
            try
            {
                MaxOdds = Convert.ToDouble(txtMaxOdds.Text);
            }
            catch
            {
                MaxOdds = 1000;
            }
            // Any state other than radUp checked, including neither radio checked, stores 1.
            Direction = radUp.Checked ? 0 : 1;
            RankByOdds = chkRankByOdds.Checked;
            IgnoreFav = chkIgnoreFav.Checked;
        }

        private void LoadConfig()
        {
            // EDCode(sParameters, bEncode 0=Decode, 1=Encode)
            string[] ConfigParams = Utils.EDCode(PluginParams, false).Split('|');
            // A string that does not decode to six fields keeps the values the caller assigned; a
            // single bad field resets all six settings to their defaults.
            if (ConfigParams.Length == 6)
            {
                try
                {
                    MinROI = Convert.ToDouble(ConfigParams[0].Trim());
                    MaxROI = Convert.ToDouble(ConfigParams[1].Trim());
                    MaxOdds = Convert.ToDouble(ConfigParams[2].Trim());
                    Direction = Convert.ToInt32(ConfigParams[3].Trim());
                    RankByOdds = Convert.ToBoolean(ConfigParams[4].Trim());
                    IgnoreFav = Convert.ToBoolean(ConfigParams[5].Trim());
                }
                catch
                {
                    MinROI = 0;
                    MaxROI = 0;
                    MaxOdds = 1000;
                    Direction = 0;
                    RankByOdds = true;
                    IgnoreFav = true;
                }
            }
            txtMinROI.Text = MinROI.ToString("F2");
            txtMaxROI.Text = MaxROI.ToString("F2");
            txtMaxOdds.Text = MaxOdds.ToString("F2");
            radUp.Checked = (Direction == 0);
            radDown.Checked = (Direction == 1);
            chkRankByOdds.Checked = RankByOdds;
            chkIgnoreFav.Checked = IgnoreFav;
        }

        /// <summary>
        /// Shared by both ROI boxes: rounds to two places, so "7.126" becomes "7.13"; negative or
        /// unparsable input turns red and cancels, which keeps focus in the box.
        /// </summary>
        private void txtROI_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double dValue = Convert.ToDouble(((TextBox)sender).Text);
                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                if (dValue < 0)
                {
                    ((TextBox)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                }
                else
                {
                    ((TextBox)sender).Text = dValue.ToString("F2");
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

        /// <summary>
        /// Accepts odds from 1.01 to 1000 after rounding; values such as 0.5 or 1500 turn red and
        /// keep focus.
        /// </summary>
        private void txtOdds_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double dValue = Convert.ToDouble(((TextBox)sender).Text);
                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                if (dValue < 1.01 || dValue > 1000)
                {
                    ((TextBox)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                }
                else
                {
                    ((TextBox)sender).Text = dValue.ToString("F2");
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

/*
 * Loads the banded each-way settings from Criteria.Horses into a Win/Place radio group, a base
 * odds row, three optional bands and a catch-all row, and writes them back when OK is clicked.
 * InitializeComponent must run before SetUI, because SetUI fills controls that it creates. When
 * Sport is 2, both loading and saving are skipped, so the designer defaults are shown and Criteria
 * is left unchanged. Checkbox events all call UpdateUI, which enables each band's fields and
 * chains the band checkboxes so each one depends on the one before it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MIVEFEN.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors;
using TBEInterfaces;

namespace SyveVo
{
    public partial class EWBandedForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Settings are read from and written to Criteria.Horses; the form keeps no other copy of
        /// them.
        /// </summary>
        public BetCriteria Criteria { get; set; }
        public int Sport { get; set; }

        public EWBandedForm(BetCriteria criteria, int sport)
        {
            InitializeComponent();
            Criteria = criteria;
            Sport = sport;
            SetUI();
        }

        private void SetUI()
        {
            if (Sport != 2)
            {
                // The stored int is the radio index: 0 is Win and 1 is Place, matching the order
                // of rgUseOdds items.
                rgUseOdds.SelectedIndex = Criteria.Horses.BandedEWUseOdds;

                // F2 shows two decimals, so a stored 1.6 is displayed as "1.60".
                txtOdds.Text = Criteria.Horses.BandedEWOdds.ToString("F2");
                txtWinPct.Text = Criteria.Horses.BandedEWWinPct.ToString("F2");
                txtPlacePct.Text = Criteria.Horses.BandedEWPlacePct.ToString("F2");

                // Setting Checked raises CheckedChanged, and so UpdateUI, only when the value
                // differs from the designer state of unchecked; bands loaded as disabled leave the
                // designer's Enabled flags in place.
                chkOdds1.Checked = Criteria.Horses.BandedEWBand1Enabled;
                txtOdds1.Text = Criteria.Horses.BandedEWBand1Odds.ToString("F2");
                txtWinPct1.Text = Criteria.Horses.BandedEWBand1WinPct.ToString("F2");
                txtPlacePct1.Text = Criteria.Horses.BandedEWBand1PlacePct.ToString("F2");

                chkOdds2.Checked = Criteria.Horses.BandedEWBand2Enabled;
                txtOdds2.Text = Criteria.Horses.BandedEWBand2Odds.ToString("F2");
                txtWinPct2.Text = Criteria.Horses.BandedEWBand2WinPct.ToString("F2");
                txtPlacePct2.Text = Criteria.Horses.BandedEWBand2PlacePct.ToString("F2");

                chkOdds3.Checked = Criteria.Horses.BandedEWBand3Enabled;
                txtOdds3.Text = Criteria.Horses.BandedEWBand3Odds.ToString("F2");
                txtWinPct3.Text = Criteria.Horses.BandedEWBand3WinPct.ToString("F2");
                txtPlacePct3.Text = Criteria.Horses.BandedEWBand3PlacePct.ToString("F2");

                txtOddsOther.Text = Criteria.Horses.BandedEWOddsOther.ToString("F2");
                txtWinPctOther.Text = Criteria.Horses.BandedEWWinPctOther.ToString("F2");
                txtPlacePctOther.Text = Criteria.Horses.BandedEWPlacePctOther.ToString("F2");
            }
        }

        private void SaveSettings()
        {
            if (Sport != 2)
            {
                // Writes back the radio index, so 0 means Win and 1 means Place.
                Criteria.Horses.BandedEWUseOdds = rgUseOdds.SelectedIndex;

                // The second GetDouble argument varies by field: 1.01 for the base and band odds,
                // 1000 for the catch-all odds, and 0 for every percentage.
                Criteria.Horses.BandedEWOdds = MIVEFEN.Utils.Utils.GetDouble(txtOdds.Text, 1.01);
                Criteria.Horses.BandedEWWinPct = MIVEFEN.Utils.Utils.GetDouble(txtWinPct.Text, 0);
                Criteria.Horses.BandedEWPlacePct = MIVEFEN.Utils.Utils.GetDouble(txtPlacePct.Text, 0);

                // A band's odds and percentages are saved even when its checkbox is unticked, so
                // values in disabled fields are kept.
                Criteria.Horses.BandedEWBand1Enabled = chkOdds1.Checked;
                Criteria.Horses.BandedEWBand1Odds = MIVEFEN.Utils.Utils.GetDouble(txtOdds1.Text, 1.01);
                Criteria.Horses.BandedEWBand1WinPct = MIVEFEN.Utils.Utils.GetDouble(txtWinPct1.Text, 0);
                Criteria.Horses.BandedEWBand1PlacePct = MIVEFEN.Utils.Utils.GetDouble(txtPlacePct1.Text, 0);

                Criteria.Horses.BandedEWBand2Enabled = chkOdds2.Checked;
                Criteria.Horses.BandedEWBand2Odds = MIVEFEN.Utils.Utils.GetDouble(txtOdds2.Text, 1.01);
                Criteria.Horses.BandedEWBand2WinPct = MIVEFEN.Utils.Utils.GetDouble(txtWinPct2.Text, 0);
                Criteria.Horses.BandedEWBand2PlacePct = MIVEFEN.Utils.Utils.GetDouble(txtPlacePct2.Text, 0);

                Criteria.Horses.BandedEWBand3Enabled = chkOdds3.Checked;
                Criteria.Horses.BandedEWBand3Odds = MIVEFEN.Utils.Utils.GetDouble(txtOdds3.Text, 1.01);
                Criteria.Horses.BandedEWBand3WinPct = MIVEFEN.Utils.Utils.GetDouble(txtWinPct3.Text, 0);
                Criteria.Horses.BandedEWBand3PlacePct = MIVEFEN.Utils.Utils.GetDouble(txtPlacePct3.Text, 0);

                Criteria.Horses.BandedEWOddsOther = MIVEFEN.Utils.Utils.GetDouble(txtOddsOther.Text, 1000);
                Criteria.Horses.BandedEWWinPctOther = MIVEFEN.Utils.Utils.GetDouble(txtWinPctOther.Text, 0);
                Criteria.Horses.BandedEWPlacePctOther = MIVEFEN.Utils.Utils.GetDouble(txtPlacePctOther.Text, 0);
            }
        }

        /// <summary>
        /// Each band's three boxes follow that band's own checkbox, while chkOdds2 is usable only
        /// when chkOdds1 is ticked and chkOdds3 only when chkOdds2 is ticked. Unticking a checkbox
        /// disables the next checkbox but leaves its Checked value and its band's fields as they
        /// are.
        /// </summary>
        private void UpdateUI()
        {
            txtOdds1.Enabled = chkOdds1.Checked;
            txtWinPct1.Enabled = chkOdds1.Checked;
            txtPlacePct1.Enabled = chkOdds1.Checked;
            txtOdds2.Enabled = chkOdds2.Checked;
            txtWinPct2.Enabled = chkOdds2.Checked;
            txtPlacePct2.Enabled = chkOdds2.Checked;
            chkOdds3.Enabled = chkOdds2.Checked;
            chkOdds2.Enabled = chkOdds1.Checked;
            txtOdds3.Enabled = chkOdds3.Checked;
            txtWinPct3.Enabled = chkOdds3.Checked;
            txtPlacePct3.Enabled = chkOdds3.Checked;
        }

        private void chkOdds1_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void chkOdds2_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void chkOdds3_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// SaveSettings runs here, and the button's DialogResult of OK then closes the dialog;
        /// Cancel closes it without saving.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }
    }
}

/*
 * Handles editor events for the betting-system settings control. It validates typed stakes, odds,
 * profit targets and stop losses and rewrites them in a standard form. It switches dependent
 * controls on and off, and enables the reload-races button once the race filter boxes or time
 * editors differ from the stored Criteria. The numeric validators share one pattern: parse the
 * text and round it to two decimals. On success they rewrite it as two-place text; on failure they
 * colour it red and set e.Cancel. Then they raise OnValidationComplete with either an empty
 * message or the error text. The banded each-way dialog's settings are copied back into
 * Criteria.Horses only when it closes with OK.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Layout;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using MIVEFEN.Data;
using System.Xml.Serialization;
using BitFactory.Logging;
using System.Web;
using PelmeLin;
using TBEInterfaces;
using TelteDex;

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        #region Controls

        /// <summary>
        /// Accepts any number that rounds to zero or more, so "3.456" becomes 3.46 and is written
        /// back as "3.46". Text that fails to parse, including empty text, lands in the catch and
        /// gets the same message as a negative value.
        /// </summary>
        private void txtMinStake_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value = Convert.ToDouble(((TextEdit)sender).Text);
                // Rounding comes before the sign test, so the check and the rewritten text both
                // use the two-place value.
                value = Math.Round(value, 2, MidpointRounding.AwayFromZero);

                if (value < 0)
                {
                    ((TextEdit)sender).ForeColor = Color.Red;
                    // Setting Cancel keeps focus in the editor until an acceptable value is typed.
                    e.Cancel = true;

                    ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("Min stake must be a number of 0 or higher");
                    this.OnValidationComplete(val);
                }
                else
                {
                    ((TextEdit)sender).Text = value.ToString("F2");
                    ((TextEdit)sender).ForeColor = Color.Empty;
                    e.Cancel = false;

                    // An empty message is raised on success, so listeners get a result for valid
                    // input as well as for invalid input.
                    ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(val);
                }
            }
            catch
            {
                ((TextEdit)sender).ForeColor = Color.Red;
                e.Cancel = true;

                ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("Min stake must be a number of 0 or higher");
                this.OnValidationComplete(val);
            }
        }

        /// <summary>
        /// Same steps as the min stake check, with its own message; this handler makes no
        /// comparison of max against min.
        /// </summary>
        private void txtMaxStake_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value = Convert.ToDouble(((TextEdit)sender).Text);
                value = Math.Round(value, 2, MidpointRounding.AwayFromZero);

                if (value < 0)
                {
                    ((TextEdit)sender).ForeColor = Color.Red;
                    e.Cancel = true;

                    ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("Max stake must be a number of 0 or higher");
                    this.OnValidationComplete(val);
                }
                else
                {
                    ((TextEdit)sender).Text = value.ToString("F2");
                    ((TextEdit)sender).ForeColor = Color.Empty;
                    e.Cancel = false;

                    ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(val);
                }
            }
            catch
            {
                ((TextEdit)sender).ForeColor = Color.Red;
                e.Cancel = true;

                ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("Max stake must be a number of 0 or higher");
                this.OnValidationComplete(val);
            }
        }

        private void chkAutoRaces_CheckedChanged(object sender, EventArgs e)
        {
            // The auto-races panel and its child controls are usable only while auto races is
            // ticked.
            panAutoRaces.Enabled = chkAutoRaces.Checked;
        }

        private void btnCheckForTips_Click(object sender, EventArgs e)
        {
            GetAutoRaces();
        }

        private void chkHorseBSPOnly_CheckedChanged(object sender, EventArgs e)
        {
            // Each of the four BSP and in-play handlers only ever enables the reload button, when
            // its box differs from the stored Criteria; ticking the box back to the stored value
            // does not disable the button again.
            if (chkHorseBSPOnly.Checked != Criteria.Horses.BSPOnly)
                btnReloadRaces.Enabled = true;
        }

        private void chkHorseIPOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHorseIPOnly.Checked != Criteria.Horses.IPOnly)
                btnReloadRaces.Enabled = true;
        }

        private void chkDogBSPOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDogBSPOnly.Checked != Criteria.Dogs.BSPOnly)
                btnReloadRaces.Enabled = true;
        }

        private void chkDogIPOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDogIPOnly.Checked != Criteria.Dogs.IPOnly)
                btnReloadRaces.Enabled = true;
        }

        public void CheckAllRaces()
        {
        }

        /// <summary>
        /// Colours text that Int32.TryParse rejects red and accepted text black, so "-3" passes
        /// while "3.5" or empty text turns red. Unlike the other validators it leaves e.Cancel
        /// untouched and raises no validation message.
        /// </summary>
        private void IntegerPlusZero_Validating(object sender, CancelEventArgs e)
        {
            int output = 0;
            if (!Int32.TryParse(((TextEdit)sender).Text, out output))
            {
                ((TextEdit)sender).ForeColor = Color.Red;
                return;
            }
            else
                ((TextEdit)sender).ForeColor = Color.Black;
        }

        private void chkHorseOR_CheckedChanged(object sender, EventArgs e)
        {
            UpdateHorseRatingUI();
        }

        private void cbAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 of cbAction disables the session limits page, and every other choice enables
            // it.
            tpSessionLimits.PageEnabled = cbAction.SelectedIndex != 0;
        }

        /// <summary>
        /// Accepts a plain amount or a percentage. "10%" sets PctType, has the sign stripped,
        /// rounds to 10 and is rewritten as "10.00%", while "25.5" becomes "25.50". Negative values
        /// and unparsable text are rejected.
        /// </summary>
        private void txtSessionProfitTarget_Validating(object sender, CancelEventArgs e)
        {
            string txt = txtSessionProfitTarget.Text;
            try
            {
                bool PctType = txtSessionProfitTarget.Text.Contains("%");
                double value = Convert.ToDouble(PctType ? txtSessionProfitTarget.Text.Replace("%", "") : txtSessionProfitTarget.Text);
                value = Math.Round(value, 2, MidpointRounding.AwayFromZero);

                if (value < 0)
                {
                    // dirtyParameters is set on rejection and cleared on acceptance, so it
                    // reflects the outcome of whichever of these target and stop-loss editors was
                    // validated last.
                    GlobalModule.dirtyParameters = true;
                    txtSessionProfitTarget.ForeColor = Color.Red;
                    e.Cancel = true;

                    ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("Profit target must be greater than or equal to zero");
                    this.OnValidationComplete(val);
                }
                else
                {
                    value = Math.Round(value, 2, MidpointRounding.AwayFromZero);
                    txtSessionProfitTarget.Text = String.Format("{0:F2}{1}", value, PctType ? "%" : "");
                    txtSessionProfitTarget.ForeColor = Color.Empty;
                    GlobalModule.dirtyParameters = false;
                    
                    // A percentage target entered while Parameters.SessionRaceCount is zero raises
                    // _ResetTargets; this handler only ever sets the flag.
                    if (Parameters.SessionRaceCount == 0 && PctType)
                        _ResetTargets = true;

                    e.Cancel = false;

                    ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(val);
                }
            }
            catch
            {
                GlobalModule.dirtyParameters = true;
                txtSessionProfitTarget.ForeColor = Color.Red;
                e.Cancel = true;

                ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("Please enter a number");
                // The wider message is chosen when the virtual bank is on, though the percent
                // parsing above runs whatever that setting is.
                if (Parameters.UseVirtualBank)
                    val.Message = "Please enter a number or percentage";

                this.OnValidationComplete(val);
            }

        }

        /// <summary>
        /// Any number is accepted and forced to zero or below, so "25" is negated to -25 and shown
        /// as "-25.00". Only a parse failure is rejected, and that is when the "less than or equal
        /// to zero" message appears.
        /// </summary>
        private void txtSessionStopLoss_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value = Convert.ToDouble(txtSessionStopLoss.Text);
                if (value > 0)
                    value = value * -1;
                // Midpoints round to even here, unlike the away-from-zero rounding in the stake,
                // target and odds checks. For example, "2.125" becomes -2.125 and then -2.12,
                // where away-from-zero would give -2.13.
                value = Math.Round(value, 2, MidpointRounding.ToEven);
                txtSessionStopLoss.Text = value.ToString("F2");
                txtSessionStopLoss.ForeColor = Color.Empty;
                GlobalModule.dirtyParameters = false;
                e.Cancel = false;

                ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("");
                this.OnValidationComplete(val);
            }
            catch
            {
                GlobalModule.dirtyParameters = true;
                txtSessionStopLoss.ForeColor = Color.Red;
                e.Cancel = true;

                ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("Stop loss must be less than or equal to zero");
                this.OnValidationComplete(val);
            }

        }

        /// <summary>
        /// Mirrors the session profit target check for the linked target, including the percentage
        /// form and the _ResetTargets rule, which still tests Parameters.SessionRaceCount.
        /// </summary>
        private void txtLinkedProfitTarget_Validating(object sender, CancelEventArgs e)
        {
            string txt = txtLinkedProfitTarget.Text;
            try
            {
                bool PctType = txtLinkedProfitTarget.Text.Contains("%");
                double value = Convert.ToDouble(PctType ? txtLinkedProfitTarget.Text.Replace("%", "") : txtLinkedProfitTarget.Text);
                value = Math.Round(value, 2, MidpointRounding.AwayFromZero);

                if (value < 0)
                {
                    GlobalModule.dirtyParameters = true;
                    txtLinkedProfitTarget.ForeColor = Color.Red;
                    e.Cancel = true;

                    ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("Profit target must be greater than or equal to zero");
                    this.OnValidationComplete(val);
                }
                else
                {
                    value = Math.Round(value, 2, MidpointRounding.AwayFromZero);
                    txtLinkedProfitTarget.Text = String.Format("{0:F2}{1}", value, PctType ? "%" : "");
                    txtLinkedProfitTarget.ForeColor = Color.Empty;
                    GlobalModule.dirtyParameters = false;
                    
                    if (Parameters.SessionRaceCount == 0 && PctType)
                        _ResetTargets = true;

                    e.Cancel = false;

                    ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(val);
                }
            }
            catch
            {
                GlobalModule.dirtyParameters = true;
                txtLinkedProfitTarget.ForeColor = Color.Red;
                e.Cancel = true;

                ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("Please enter a number");
                if (Parameters.UseVirtualBank)
                    val.Message = "Please enter a number or percentage";
                this.OnValidationComplete(val);
            }

        }

        /// <summary>
        /// Mirrors the session stop loss: positive input is negated, midpoints round to even, and
        /// only parse failure is rejected.
        /// </summary>
        private void txtLinkedStopLoss_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value = Convert.ToDouble(txtLinkedStopLoss.Text);
                if (value > 0)
                    value = value * -1;
                value = Math.Round(value, 2, MidpointRounding.ToEven);
                txtLinkedStopLoss.Text = value.ToString("F2");
                txtLinkedStopLoss.ForeColor = Color.Empty;
                GlobalModule.dirtyParameters = false;
                e.Cancel = false;

                ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("");
                this.OnValidationComplete(val);
            }
            catch
            {
                GlobalModule.dirtyParameters = true;
                txtLinkedStopLoss.ForeColor = Color.Red;
                e.Cancel = true;

                ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("Stop loss must be less than or equal to zero");
                this.OnValidationComplete(val);
            }
        }
        
        private void chkCustomRaceTime_CheckedChanged(object sender, EventArgs e)
        {
            // Reload stays disabled only while the day, evening and custom-time boxes all match
            // Criteria. When Criteria.CustomRaceTimes is on, both time editors' text must also
            // match; with it off, the editor text is ignored.
            btnReloadRaces.Enabled = !(chkDay.Checked == Criteria.DayRaces && chkEvening.Checked == Criteria.EveningRaces && chkCustomRaceTime.Checked == Criteria.CustomRaceTimes && (!Criteria.CustomRaceTimes || tedCustomRaceTimeFrom.Text == Criteria.CustomRaceTimeFrom) && (!Criteria.CustomRaceTimes || tedCustomRaceTimeTo.Text == Criteria.CustomRaceTimeTo));
            // Custom times and the day and evening boxes exclude each other: ticking custom
            // enables the time editors and disables day and evening.
            tedCustomRaceTimeFrom.Enabled = chkCustomRaceTime.Checked;
            tedCustomRaceTimeTo.Enabled = chkCustomRaceTime.Checked;
            chkDay.Enabled = !chkCustomRaceTime.Checked;
            chkEvening.Enabled = !chkCustomRaceTime.Checked;
        }
        
        /// <summary>
        /// Accepts odds from 1.01 to 1000 after rounding: "0.5" fails the lower bound, "1200" fails
        /// the upper one, and "2.5" is rewritten as "2.50".
        /// </summary>
        private void txtBelowMinLayOdds_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double value = Convert.ToDouble(((TextEdit)sender).Text);
                value = Math.Round(value, 2, MidpointRounding.AwayFromZero);

                if (value < 1.01)
                {
                    ((TextEdit)sender).ForeColor = Color.Red;
                    e.Cancel = true;

                    ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("Odds must be at least 1.01");
                    this.OnValidationComplete(val);
                }
                else if (value > 1000)
                {
                    ((TextEdit)sender).ForeColor = Color.Red;
                    e.Cancel = true;

                    ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("Odds must be 1000 or less");
                    this.OnValidationComplete(val);
                }
                else
                {
                    ((TextEdit)sender).Text = value.ToString("F2");
                    ((TextEdit)sender).ForeColor = Color.Empty;
                    e.Cancel = false;

                    ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(val);
                }

            }
            catch
            {
                ((TextEdit)sender).ForeColor = Color.Red;
                e.Cancel = true;

                ValidationCompleteEventArgs val = new ValidationCompleteEventArgs("Odds must be a number between 1.01 and 1000");
                this.OnValidationComplete(val);
            }
        }

        private void btnResetSeqIndex_Click(object sender, EventArgs e)
        {
            // Does nothing unless sequential linking is ticked. Then the stored index is always
            // reset to 0, but the shown index is refreshed only when linked bets or linked races
            // are on.
            if (chkLinkSequential.Checked)
            {
                Parameters.LinkSeqIndex = 0;
                if (chkLinkedBets.Checked || chkLinkedRaces.Checked)
                    UpdateSeqIndex(Parameters.LinkSeqIndex, Parameters.LinkedTabsForStaking);
            }
        }
        
        /// <summary>
        /// Whether chkEWBanded is ticked decides which each-way controls are usable. The win
        /// percentage, place percentage and place odds limit are editable only while it is clear,
        /// and the banded config button only while it is ticked.
        /// </summary>
        private void chkEWPlatinum_CheckedChanged(object sender, EventArgs e)
        {
            spinHorseEWWinPct.Enabled = !chkEWBanded.Checked;
            spinHorseEWPlacePct.Enabled = !chkEWBanded.Checked;
            txtHorseEWPlaceOddsLimit.Enabled = !chkEWBanded.Checked;

            btnEWBandedConfig.Enabled = chkEWBanded.Checked;
        }

        private void btnHorseEWBandedConfig_Click(object sender, EventArgs e)
        {
            // The dialog receives the current Criteria; values are copied back from the dialog's
            // own Criteria only when it returns OK.
            EWBandedForm frmEdit = new EWBandedForm(Criteria, 1);
            DialogResult result = frmEdit.ShowDialog();

            if (result == DialogResult.OK)
            {
                Criteria.Horses.BandedEWUseOdds = frmEdit.Criteria.Horses.BandedEWUseOdds;

                Criteria.Horses.BandedEWOdds = frmEdit.Criteria.Horses.BandedEWOdds;
                Criteria.Horses.BandedEWWinPct = frmEdit.Criteria.Horses.BandedEWWinPct;
                Criteria.Horses.BandedEWPlacePct = frmEdit.Criteria.Horses.BandedEWPlacePct;

                // Each of the three numbered bands carries an enabled flag, an odds value and win
                // and place percentages, copied field by field.
                Criteria.Horses.BandedEWBand1Enabled = frmEdit.Criteria.Horses.BandedEWBand1Enabled;
                Criteria.Horses.BandedEWBand1Odds = frmEdit.Criteria.Horses.BandedEWBand1Odds;
                Criteria.Horses.BandedEWBand1WinPct = frmEdit.Criteria.Horses.BandedEWBand1WinPct;
                Criteria.Horses.BandedEWBand1PlacePct = frmEdit.Criteria.Horses.BandedEWBand1PlacePct;
                
                Criteria.Horses.BandedEWBand2Enabled = frmEdit.Criteria.Horses.BandedEWBand2Enabled;
                Criteria.Horses.BandedEWBand2Odds = frmEdit.Criteria.Horses.BandedEWBand2Odds;
                Criteria.Horses.BandedEWBand2WinPct = frmEdit.Criteria.Horses.BandedEWBand2WinPct;
                Criteria.Horses.BandedEWBand2PlacePct = frmEdit.Criteria.Horses.BandedEWBand2PlacePct;
                
                Criteria.Horses.BandedEWBand3Enabled = frmEdit.Criteria.Horses.BandedEWBand3Enabled;
                Criteria.Horses.BandedEWBand3Odds = frmEdit.Criteria.Horses.BandedEWBand3Odds;
                Criteria.Horses.BandedEWBand3WinPct = frmEdit.Criteria.Horses.BandedEWBand3WinPct;
                Criteria.Horses.BandedEWBand3PlacePct = frmEdit.Criteria.Horses.BandedEWBand3PlacePct;

                // The catch-all band's odds is fixed at 1000 here rather than taken from the
                // dialog; only its win and place percentages come from the form.
                Criteria.Horses.BandedEWOddsOther = 1000;
                Criteria.Horses.BandedEWWinPctOther = frmEdit.Criteria.Horses.BandedEWWinPctOther;
                Criteria.Horses.BandedEWPlacePctOther = frmEdit.Criteria.Horses.BandedEWPlacePctOther;
            }
        }
        
        /// <summary>
        /// Any edit to either custom time editor enables reload, even one that returns the text to
        /// the stored value. Unlike the checkbox handlers, nothing here compares against Criteria.
        /// </summary>
        private void tedCustomRaceTimeFrom_EditValueChanging(object sender, ChangingEventArgs e)
        {
            btnReloadRaces.Enabled = true;
        }

        private void tedCustomRaceTimeTo_EditValueChanging(object sender, ChangingEventArgs e)
        {
            btnReloadRaces.Enabled = true;
        }

        private void chkPassForward_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkDay_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the same reload test as the custom-time handler, but leaves the other controls'
            // enabled state alone.
            btnReloadRaces.Enabled = !(chkDay.Checked == Criteria.DayRaces && chkEvening.Checked == Criteria.EveningRaces && chkCustomRaceTime.Checked == Criteria.CustomRaceTimes && (!Criteria.CustomRaceTimes || tedCustomRaceTimeFrom.Text == Criteria.CustomRaceTimeFrom) && (!Criteria.CustomRaceTimes || tedCustomRaceTimeTo.Text == Criteria.CustomRaceTimeTo));
        }

        private void chkEvening_CheckedChanged(object sender, EventArgs e)
        {
            btnReloadRaces.Enabled = !(chkDay.Checked == Criteria.DayRaces && chkEvening.Checked == Criteria.EveningRaces && chkCustomRaceTime.Checked == Criteria.CustomRaceTimes && (!Criteria.CustomRaceTimes || tedCustomRaceTimeFrom.Text == Criteria.CustomRaceTimeFrom) && (!Criteria.CustomRaceTimes || tedCustomRaceTimeTo.Text == Criteria.CustomRaceTimeTo));
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose call; the base class then
            // releases the control's own resources in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}

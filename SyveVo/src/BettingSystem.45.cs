/*
 * Gives one strategy tab its input checks, runner-number display and grid sorting, filter toggles,
 * and the settling of a race's bets into profit and exposure figures, plus two text exports.
 * CheckBets is the core: it refreshes unmatched bets from GlobalModule.BetsByID and sorts each bet
 * by runner status and result. It adds up gross, live, test and whole-market profit, takes
 * commission off positive totals, then writes the figures back onto the race and every bet before
 * calling UpdateBetResult and RebuildSelections. The handlers share the Races list, the saved
 * Criteria and Parameters, and the InitialiseComplete flag, which stops prompts and odds reloads
 * while the tab is being filled. DebugLog must be set by InitialiseLogger before any debug logging
 * runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;
using Newtonsoft.Json;

namespace SyveVo
{
    /// <summary>
    /// this form is created as a new tab for each betting system being monitored.
    /// </summary>
    public partial class BettingSystem : XtraUserControl
    {        
        #region user interface functions (NO CODE CHANGES)
        /// <summary>
        /// functions required when user leaves a control with a value that must
        /// be between a lowest and highest value. currently used for ROI, BSPLiability,
        /// DutchBackBook and DutchLayBook controls.
        /// </summary>
        private void txtDutchROI_Validating(object sender, CancelEventArgs e)
        {
            try
            {   // get the control's value
                double x = System.Convert.ToDouble(((TextEdit)sender).Text);
                // force to 2 d.p.
                x = Math.Round(x, 2, MidpointRounding.AwayFromZero);
                // The check runs on the rounded value, so -0.004 rounds to zero, is accepted and
                // is written back with two decimals.
                if (x < 0)
                {   // value is out of range, colour in red, warn user and cancel change
                    ((TextEdit)sender).ForeColor = Color.Red;
                    // Cancelling the Validating event keeps focus in the editor until the user
                    // enters an accepted value.
                    e.Cancel = true;
                    // The parent is told of the failure through OnValidationComplete; the success
                    // branch sends an empty message, which is how a warning shown earlier gets
                    // cleared.
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("ROI value must be zero or greater");
                    this.OnValidationComplete(args);
                }
                else
                {   // value is OK
                    ((TextEdit)sender).Text = x.ToString("F2");
                    ((TextEdit)sender).ForeColor = Color.Empty;
                    // Color.Empty puts back the editor's default text colour after an earlier red
                    // warning.
                    e.Cancel = false;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(args);
                }
            }
            catch
            {   // value is out of range, colour in red, warn user and cancel change
                ((TextEdit)sender).ForeColor = Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("ROI value must be zero or greater");
                this.OnValidationComplete(args);
            }
        }
        /// <summary>
        /// Uses the same parse, round and non-negative check as the ROI handler, and differs only
        /// in its warning text.
        /// </summary>
        private void txtDutchBackBook_Validating(object sender, CancelEventArgs e)
        {
            try
            {   // get the control's value
                double x = System.Convert.ToDouble(((TextEdit)sender).Text);
                // force to 2 d.p.
                x = Math.Round(x, 2, MidpointRounding.AwayFromZero);
                if (x < 0)
                {   // value is out of range, colour in red, warn user and cancel change
                    ((TextEdit)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Back book value must be zero or greater");
                    this.OnValidationComplete(args);
                }
                else
                {   // value is OK
                    ((TextEdit)sender).Text = x.ToString("F2");
                    ((TextEdit)sender).ForeColor = Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(args);
                }
            }
            catch
            {   // value is out of range, colour in red, warn user and cancel change
                ((TextEdit)sender).ForeColor = Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Back book value must be zero or greater");
                this.OnValidationComplete(args);
            }
        }
        /// <summary>
        /// Uses the same parse, round and non-negative check as the ROI handler, with the lay book
        /// warning text.
        /// </summary>
        private void txtDutchLayBook_Validating(object sender, CancelEventArgs e)
        {
            try
            {   // get the control's value
                double x = System.Convert.ToDouble(((TextEdit)sender).Text);
                // force to 2 d.p.
                x = Math.Round(x, 2, MidpointRounding.AwayFromZero);
                if (x < 0)
                {   // value is out of range, colour in red, warn user and cancel change
                    ((TextEdit)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Lay book value must be zero or greater");
                    this.OnValidationComplete(args);
                }
                else
                {   // value is OK
                    ((TextEdit)sender).Text = x.ToString("F2");
                    ((TextEdit)sender).ForeColor = Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(args);
                }
            }
            catch
            {   // value is out of range, colour in red, warn user and cancel change
                ((TextEdit)sender).ForeColor = Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Lay book value must be zero or greater");
                this.OnValidationComplete(args);
            }
        }
        /// <summary>
        /// Works like the other range handlers, but the lower bound is the account currency's
        /// minimum BSP lay liability instead of zero.
        /// </summary>
        private void txtBSPLiability_Validating(object sender, CancelEventArgs e)
        {
            try
            {   // get the control's value
                double x = System.Convert.ToDouble(((TextEdit)sender).Text);
                // force to 2 d.p.
                x = Math.Round(x, 2, MidpointRounding.AwayFromZero);
                // Rounding comes first, so with a minimum of 10.00 a typed 9.996 becomes 10.00 and
                // passes, while 9.99 is refused.
                if (x < GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability)
                {   // value is out of range, colour in red, warn user and cancel change
                    ((TextEdit)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                    // The message shows the currency minimum to two decimals so the user can see
                    // the lowest accepted amount.
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs(string.Format("BSP Liability must bet at least {0:F2}", GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability));
                    this.OnValidationComplete(args);
                }
                else
                {   // value is OK
                    ((TextEdit)sender).Text = x.ToString("F2");
                    ((TextEdit)sender).ForeColor = Color.Empty;
                    e.Cancel = false;
                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("");
                    this.OnValidationComplete(args);
                }
            }
            catch
            {   // value is out of range, colour in red, warn user and cancel change
                ((TextEdit)sender).ForeColor = Color.Red;
                e.Cancel = true;
                ValidationCompleteEventArgs args = new ValidationCompleteEventArgs(string.Format("BSP Liability must be at least {0:F2}", GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability));
                this.OnValidationComplete(args);
            }
        }

        /// <summary>
        /// Rebuilds each runner's DisplayName from the checkbox settings, sorts some runner lists
        /// by saddlecloth, and then points the grid's name column at the field to show.
        /// </summary>
        private void btnRefreshNumbering_Click(object sender, EventArgs e)
        {
            // No races are loaded yet, so there is nothing to renumber.
            if (Races == null)
            {
                return;
            }

            for (int x = 0; x < Races.Count; x++)
            {
                if (Races[x].Runners != null)
                {
                    for (int y = 0; y < Races[x].Runners.Count; y++)
                    {
                        // A prefix is added only when the option is ticked, the race has Sport 1
                        // and a Country code below 4, and the runner has a saddlecloth above zero.
                        // For example, saddlecloth 7 gives "7. " before the name.
                        if ((chkDisplayHorseNumber.Checked) && (Races[x].Sport == 1) && (Races[x].Country < 4) && (Races[x].Runners[y].Saddlecloth > 0))
                        {   // append saddlecloth no.   
                            Races[x].Runners[y].DisplayName = string.Format("{0}. {1}", Races[x].Runners[y].Saddlecloth, Races[x].Runners[y].Name);
                        }
                        else
                        {
                            // Any other runner gets its plain name back, so unticking the option
                            // removes prefixes added on an earlier click.
                            Races[x].Runners[y].DisplayName = Races[x].Runners[y].Name;
                        }
                    }
                    // Sorting needs the sort box ticked too and a Country code below 3, which is a
                    // narrower range than the one used for numbering. Runners with saddlecloth 0
                    // come first in the sorted list.
                    if ((chkDisplayHorseNumber.Checked) && (chkSortHorseNumbers.Checked) && (Races[x].Country < 3))
                    {   // sort on saddlecloth no.   
                        Races[x].Runners.Sort(
                            delegate(MIVEFEN.Data.MonitoredRunners r1, MIVEFEN.Data.MonitoredRunners r2)
                            {
                                return r1.Saddlecloth.CompareTo(r2.Saddlecloth);
                            });
                    }
                }
            }

            // The column's bound field decides whether the grid shows the prefixed DisplayName or
            // the plain Name.
            if (chkDisplayHorseNumber.Checked)
            {
                gcRunnerName.FieldName = "DisplayName";
            }
            else
            {
                gcRunnerName.FieldName = "Name";
            }

            // Makes the grid re-read the runner objects whose names and order were changed above.
            gvRunners.RefreshData();
        }

        /// <summary>
        /// Replaces the default sort only for the runner name column; for every other column
        /// Handled stays false and the grid sorts as usual.
        /// </summary>
        private void gvRunners_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            e.Handled = false;
            if (e.Column.Name == "gcRunnerName")
            {   // Runner, set up a custom sort
                // Uses the saved Criteria setting, not the checkbox, to decide whether to sort by
                // saddlecloth number.
                if (Criteria.DisplayHorseNumbers)
                {   // display numbers option - sort by saddlecloth no.
                    int iValue1 = ((MIVEFEN.Data.MonitoredRunners)e.RowObject1).Saddlecloth;
                    int iValue2 = ((MIVEFEN.Data.MonitoredRunners)e.RowObject2).Saddlecloth;
                    // Both rows need a saddlecloth of at least 1. If either is 0 (for example 3
                    // against 0), the pair falls through to the BFIndex comparison below.
                    if ((iValue1 >= 1) && (iValue2 >= 1))
                    {   // use the saddlecloth no.
                        e.Result = Comparer<int>.Default.Compare(iValue1, iValue2);
                        e.Handled = true;
                    }
                }
                if (!e.Handled)
                {   // just sort on ID
                    // The fallback compares BFIndex, so every pair of runner rows gets a result
                    // and is marked handled.
                    int iValue1 = ((MIVEFEN.Data.MonitoredRunners)e.RowObject1).BFIndex;
                    int iValue2 = ((MIVEFEN.Data.MonitoredRunners)e.RowObject2).BFIndex;
                    e.Result = Comparer<int>.Default.Compare(iValue1, iValue2);
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Toggling the BSP odds option resets the fixed-liability box to the value stored in the
        /// horse criteria.
        /// </summary>
        private void chkHorseBetWithBSPOdds_CheckedChanged(object sender, EventArgs e)
        {
            chkHorseFixedBSPLiability.Checked = Criteria.Horses.BSPFixedLiability;
        }

        /// <summary>
        /// Toggling the BSP odds option resets the fixed-liability box to the value stored in the
        /// dog criteria.
        /// </summary>
        private void chkDogBetWithBSPOdds_CheckedChanged(object sender, EventArgs e)
        {
            chkDogFixedBSPLiability.Checked = Criteria.Dogs.BSPFixedLiability;
        }

        #endregion


        #region horse racing filters event subroutines
        /// <summary>
        /// Each last-run checkbox enables its own finishing-position box. These three handlers only
        /// ever enable chkExcludeNoForm; none of them disables it when all three boxes are cleared.
        /// </summary>
        private void chkHorse1LR_CheckedChanged(object sender, EventArgs e)
        {
            txtHorseFinPos1LR.Enabled = chkHorse1LR.Checked;
            if (IsFormCheckEnabled())
            {
                chkExcludeNoForm.Enabled = true;
            }
        }

        private void chkHorse2LR_CheckedChanged(object sender, EventArgs e)
        {
            txtHorseFinPos2LR.Enabled = chkHorse2LR.Checked;
            if (IsFormCheckEnabled())
            {
                chkExcludeNoForm.Enabled = true;
            }
        }

        private void chkHorse3LR_CheckedChanged(object sender, EventArgs e)
        {
            txtHorseFinPos3LR.Enabled = chkHorse3LR.Checked;
            if (IsFormCheckEnabled())
            {
                chkExcludeNoForm.Enabled = true;
            }
        }

        /// <summary>
        /// True when at least one of the three last-run form checks is ticked.
        /// </summary>
        private bool IsFormCheckEnabled()
        {
            return chkHorse1LR.Checked || chkHorse2LR.Checked || chkHorse3LR.Checked;
        }

        private void AllowableRanking_Validating(object sender, CancelEventArgs e)
        {
            // Removes every character that may appear in a ranking list (commas, hyphens,
            // asterisks and digits) and trims the ends. Any other character left over refuses the
            // value. "1-3,5*" is accepted and "1a" is not. No message or colour change goes with
            // the refusal.
            if (((TextEdit)sender).Text.Replace(",", "").Replace("-", "").Replace("*", "").Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "").Trim() != string.Empty)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The below-minimum option only applies while maximise matching is ticked.
        /// </summary>
        private void chkMaximiseMatching_CheckedChanged(object sender, EventArgs e)
        {
            chkBelowMinNoMaxMatch.Enabled = chkMaximiseMatching.Checked;
        }

        /// <summary>
        /// Changing the horse one-off selection time resets its load time, retry count and
        /// completion flag, so the one-off selection is run again for the new time.
        /// </summary>
        private void timeHorseOneOffSelection_EditValueChanged(object sender, EventArgs e)
        {
            HorseOneOffSelectLastLoadTime = nullDate;
            HorseOneOffSelectRetryCount = 0;
            HorseOneOffSelectionComplete = false;
        }
        #endregion


        #region dog racing filters event subroutines
        /// <summary>
        /// Changing the dog one-off selection time resets its load time, retry count and completion
        /// flag, so the selection is run again.
        /// </summary>
        private void timeDogOneOffSelection_EditValueChanged(object sender, EventArgs e)
        {
            DogOneOffSelectLastLoadTime = nullDate;
            DogOneOffSelectRetryCount = 0;
            DogOneOffSelectionComplete = false;
        }
        #endregion


        #region functions
        /// <summary>
        /// True when the race has any attempted bets, test ones included. An unknown race number
        /// gives a negative index and returns false.
        /// </summary>
        public bool RaceContainsAnyBets(int nRace)
        {
            bool bFound = false;
            int nIndex;

            // find the race index
            nIndex = GetRaceIndexByRaceNo(nRace);
            // A negative index from GetRaceIndexByRaceNo means the race number is not in Races.
            if (nIndex >= 0)
            {
                if ((Races[nIndex].AttemptedBets != null) && (Races[nIndex].AttemptedBets.Count > 0))
                {
                    bFound = true;
                }
            }

            return bFound;
        }

        /// <summary>
        /// True only when at least one of the race's bets is not in test mode.
        /// </summary>
        public bool RaceContainsLiveBets(int nRace)
        {
            bool bFound = false;
            int nIndex;

            // find the race index
            nIndex = GetRaceIndexByRaceNo(nRace);
            if (nIndex >= 0)
            {
                if ((Races[nIndex].Bets != null) && (Races[nIndex].Bets.Count > 0))
                {
                    // The loop stops at the first live bet it finds.
                    for (int x = 0; ((!bFound) && (x < Races[nIndex].Bets.Count)); x++)
                    {
                        if (!Races[nIndex].Bets[x].TestMode)
                        {
                            bFound = true;
                        }
                    }
                }
            }
            return bFound;
        }
        #endregion

        private void chkHorseBypassOdds_CheckedChanged(object sender, EventArgs e)
        {
            // The prompt appears only after setup is done, so restoring a saved ticked setting
            // does not ask the question.
            if (InitialiseComplete)
            {
                if (chkHorseBypassOdds.Checked)
                {
                    if (MessageBox.Show("Do you really want to omit the odds check?", GlobalModule.programName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // Unticking here raises this handler again with Checked false, which skips
                        // the prompt, so there is no loop.
                        chkHorseBypassOdds.Checked = false;
                    }
                }
            }
        }

        private void cbHorseFCOddsSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Forecast odds are recalculated only once setup is done, so changes made while the
            // form is being filled in do not trigger it.
            if (InitialiseComplete)
            {
                UpdateFCOdds();
            }
        }

        /// <summary>
        /// Writes one line to the caller's writer for each selected runner: title, start time,
        /// venue, description, runner, bet side, account mode and the odds range. The caller opens
        /// and closes the writer.
        /// </summary>
        public void OutputAllSelections(StreamWriter swOutput)
        {
            string strOutput = string.Empty;

            for (int x = 0; x < Races.Count; x++)
            {
                for (int y = 0; y < Races[x].Runners.Count; y++)
                {
                    if (Races[x].Runners[y].Selected)
                    {   
                        MIVEFEN.Data.MonitoredRunners thisRunner = Races[x].Runners[y];
                        // A race with Sport 2 takes the dog odds limits; any other sport takes the
                        // horse limits.
                        double dMinOdds = (Races[x].Sport == 2) ? Criteria.Dogs.MinOdds : Criteria.Horses.MinOdds;
                        double dMaxOdds = (Races[x].Sport == 2) ? Criteria.Dogs.MaxOdds : Criteria.Horses.MaxOdds;
                        // A runner's own odds limit of at least 1.01 overrides the strategy limit.
                        // With a horse MinOdds of 2.0, a runner MinOdds of 0 writes 2.00 and a
                        // runner MinOdds of 3.5 writes 3.50.
                        dMinOdds = (Races[x].Runners[y].MinOdds >= 1.01) ? Races[x].Runners[y].MinOdds : dMinOdds;
                        dMaxOdds = (Races[x].Runners[y].MaxOdds >= 1.01) ? Races[x].Runners[y].MaxOdds : dMaxOdds;

                        // BetType 1 is written as "L" and any other value as "B"; Mode 1 is
                        // written as "LIVE" and anything else as "TEST".
                        string strBetType = Parameters.BetType == 1 ? "L" : "B";
                        string strAccountMode = Parameters.Mode == 1 ? "LIVE":"TEST";

                        strOutput = string.Format("{0},{1},{2},{3},{4},{5},{6},{7:F2},{8:F2}", Criteria.Title, Races[x].StartTime, Races[x].Venue, Races[x].Description, thisRunner.Name, strBetType, strAccountMode, dMinOdds, dMaxOdds);
                        if (GlobalModule.Separator == 1)
                        {   // seperator is pipe character
                            // Every comma in the line is changed, including any comma inside the
                            // title, venue or description text.
                            strOutput = strOutput.Replace(",", "|");
                        }

                        swOutput.WriteLine(strOutput);
                    }
                }
            }
        }

        private void chkHcap_CheckedChanged(object sender, EventArgs e)
        {
            // Any difference between the two race-type boxes and the saved criteria means races
            // must be reloaded, so the reload button is enabled.
            if ((Criteria.Horses.Handicap != chkHcap.Checked) || (Criteria.Horses.NonHandicap != chkNonHcap.Checked))
            {   // changes have been made 
                btnReloadRaces.Enabled = true;
                labHorseRaceTypePrompt.Enabled = false;
                labHorseRaceType.Enabled = false;
                btnHorseRaceTypeConfig.Enabled = false;
            }
            // The race-type prompt, label and config button end up enabled only when both handicap
            // boxes are clear, whatever the branch above set.
            labHorseRaceTypePrompt.Enabled = (!chkHcap.Checked) && (!chkNonHcap.Checked);
            labHorseRaceType.Enabled = (!chkHcap.Checked) && (!chkNonHcap.Checked);
            btnHorseRaceTypeConfig.Enabled = (!chkHcap.Checked) && (!chkNonHcap.Checked);
        }

        /// <summary>
        /// Reports whether any Australian, New Zealand or US course mask differs from
        /// long.MaxValue, the value these checks treat as unfiltered. UK courses are not part of
        /// this check.
        /// </summary>
        public bool AreCoursesFiltered()
        {
            if ((Criteria.Horses.AUSCourses1 != long.MaxValue) || (Criteria.Horses.AUSCourses2 != long.MaxValue) ||
                (Criteria.Horses.AUSCourses3 != long.MaxValue) || (Criteria.Horses.AUSCourses4 != long.MaxValue) ||
                (Criteria.Horses.AUSCourses5 != long.MaxValue))
            {
                return true;
            }

            if (Criteria.Horses.NZCourses != long.MaxValue)
            {
                return true;
            }

            if ((Criteria.Horses.USACourses1 != long.MaxValue) || (Criteria.Horses.USACourses2 != long.MaxValue) ||
                (Criteria.Horses.USACourses3 != long.MaxValue) || (Criteria.Horses.USACourses4 != long.MaxValue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Settles every bet on one race. It returns the commission-adjusted whole-market P/L and
        /// sets, through the out parameters, the count of matched bets, the live and test profit,
        /// exposure released, total matched stake and whether any bet won. It also updates the
        /// global win, loss and total counters for every settled bet that had a matched price.
        /// </summary>
        private double CheckBets(MIVEFEN.Data.MonitoredRaces theRace, int nRaceNo, int strategyID, bool bAdjustCommission, out int nNumBets, out double dLiveProfit, out double dTestProfit, out double dExposure, out double dAUSExposure, out  double dTotalStaked, out bool containsWinner)
        {
            double dMarketPL = 0;
            double dWinnings = 0, dWinPercent = 0, dProfit = 0;
            double dMarketBets = 0;
            double commission = 0;
            // 09-07-14 - added AUS exposure reporting
            bool bAUS = false;

            // The out values start at zero, so a race with no bets reports zeros and returns 0.
            dExposure = 0;
            dAUSExposure = 0;
            dLiveProfit = 0;
            dTestProfit = 0;
            dTotalStaked = 0;
            containsWinner = false;

            nNumBets = 0;

            if ((theRace.Bets != null) && (theRace.Bets.Count > 0))
            {   // bets were placed for this race
                for (int y = 0; y < theRace.Bets.Count; y++)
                {
                    // A bet still unmatched is refreshed from GlobalModule.BetsByID, so a bet
                    // matched since it was placed is settled on its latest status, average price
                    // and matched size.
                    if (theRace.Bets[y].BetMatchedStatus == PelmeLin.TBEBetMatchedStatus.bfUnmatched)
                    {
                        if (!Utils.IsBlank(theRace.Bets[y].BetReference))
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0} - Bet reference: {1} Status: UNMATCHED", nRaceNo, theRace.Bets[y].BetReference));
                            }
                            PelmeLin.TBEBet thisBet;
                            if (GlobalModule.BetsByID.TryGetValue(theRace.Bets[y].BetReference, out thisBet))
                            {   // found the bet
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0} - Bet reference: {1} Updating details from BetsByID", nRaceNo, theRace.Bets[y].BetReference));
                                }
                                theRace.Bets[y].BetMatchedStatus = thisBet.BetMatchedStatus;
                                theRace.Bets[y].AvgOdds = thisBet.AverageMatchedPrice;
                                theRace.Bets[y].MatchedStake = thisBet.SizeMatched;
                            }
                            else
                            {
                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, string.Format("{0} - Could not find bet reference {1} in BetsByID!", nRaceNo, theRace.Bets[y].BetReference));
                                }
                            }
                        }
                        else
                        {
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0} - Bet no. {1} Bet reference was blank!", nRaceNo, y));
                            }
                            // A bet with no reference is zeroed and marked completed, but its
                            // status stays unmatched, so below it is only settled if the runner
                            // was removed or the race was a dead heat.
                            theRace.Bets[y].Profit = 0;
                            theRace.Bets[y].NetProfit = 0;
                            theRace.Bets[y].Discount = Utils.GetDiscount(nRaceNo);
                            theRace.Bets[y].Exposure = 0;
                            theRace.Bets[y].Completed = true;
                        }
                    }
                    else
                    {
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("{0} - Bet reference: {1} Status: {2}", nRaceNo, theRace.Bets[y].BetReference, theRace.Bets[y].BetMatchedStatus));
                        }
                    }

                    // The runner must be found both in this race's runner list and in the global
                    // market's runner list; otherwise the bet is not settled in this pass, though
                    // it still gets the market figures at the end.
                    int ai = GetRunnerIndex3ByID(theRace, (long)theRace.Bets[y].SelectionID);
                    int ai2 = GetRunnerIndex2ByID(nRaceNo, theRace.Bets[y].SelectionID);
                    if ((ai >= 0) && (ai2 >= 0))
                    {
                        // A non-runner, or a runner removed from the global market, makes the bet
                        // lapsed. Its exposure is added to the released total and its profit is
                        // set to zero.
                        if ((theRace.Runners[ai].NonRunner) || (GlobalModule.TodaysBetfairRaces[nRaceNo].MarketInfo.Runners[ai2].Status == PelmeLin.TBERunnerStatus.bfRemoved))
                        {   // runner was a non-runner or a late NR
                            theRace.Bets[y].BetMatchedStatus = PelmeLin.TBEBetMatchedStatus.bfLapsed;
                            // 09-07-14 - added AUS exposure reporting
                            if (bAUS)
                            {
                                dAUSExposure += theRace.Bets[y].Exposure;
                            }
                            else
                            {
                                dExposure += theRace.Bets[y].Exposure;
                            }
                            theRace.Bets[y].Profit = 0;
                            theRace.Bets[y].NetProfit = 0;
                            theRace.Bets[y].Discount = Utils.GetDiscount(nRaceNo);
                            theRace.Bets[y].Exposure = 0;
                            theRace.Bets[y].Completed = true;
                        }
                        else if (theRace.DeadHeat)
                        {   // dead heat, void bets and return stakes
                            // In a dead heat every bet on the race is voided: its status is set to
                            // unmatched, its exposure is released and its profit is zero.
                            theRace.Bets[y].BetMatchedStatus = PelmeLin.TBEBetMatchedStatus.bfUnmatched;
                            // 09-07-14 - added AUS exposure reporting
                            if (bAUS)
                            {
                                dAUSExposure += theRace.Bets[y].Exposure;
                            }
                            else
                            {
                                dExposure += theRace.Bets[y].Exposure;
                            }
                            theRace.Bets[y].Profit = 0;
                            theRace.Bets[y].NetProfit = 0;
                            theRace.Bets[y].Discount = Utils.GetDiscount(nRaceNo);
                            theRace.Bets[y].Exposure = 0;
                            theRace.Bets[y].Completed = true;
                        }
                        else if ((theRace.Bets[y].BetMatchedStatus == PelmeLin.TBEBetMatchedStatus.bfWon) || (theRace.Bets[y].BetMatchedStatus == PelmeLin.TBEBetMatchedStatus.bfMatched))
                        {
                            // Only won or matched bets are counted in nNumBets.
                            nNumBets++;
                            if (theRace.Bets[y].BetType == 0)
                            {
                                // This branch handles back bets (BetType 0). A winning back bet
                                // earns the matched stake times the average odds minus 1.
                                if (IsWinner(nRaceNo, theRace.Bets[y].SelectionName))
                                {
                                    containsWinner = true;
                                    GlobalModule.winningBets++;
                                    GlobalModule.totalBets++;
                                    // For a stake of 10 at 3.5 the gross win is 25.00, and at 5%
                                    // commission the net is 23.75.
                                    dWinnings = (double)theRace.Bets[y].MatchedStake * (System.Convert.ToDouble(theRace.Bets[y].AvgOdds) - 1);
                                    commission = Utils.GetCommissionRate(nRaceNo);
                                    dWinPercent = Math.Round(dWinnings * (1 - commission), 2, MidpointRounding.AwayFromZero);
                                    dMarketBets += dWinnings;
                                    // 10-07-14 - added AUS exposure reporting
                                    dTotalStaked += theRace.Bets[y].MatchedStake;
                                    if (bAUS)
                                    {
                                        dAUSExposure += theRace.Bets[y].Exposure;
                                    }
                                    else
                                    {
                                        dExposure += theRace.Bets[y].Exposure;
                                    }
                                    if (theRace.Bets[y].TestMode)
                                    {
                                        dTestProfit += dWinnings;
                                    }
                                    else
                                    {
                                        dLiveProfit += dWinnings;
                                    }
                                    theRace.Bets[y].Profit = dWinnings;
                                    theRace.Bets[y].NetProfit = dWinPercent;
                                    theRace.Bets[y].Discount = Utils.GetDiscount(nRaceNo);
                                    theRace.Bets[y].Exposure = 0;
                                    theRace.Bets[y].Completed = true;
                                }
                                else
                                {
                                    // An average price of zero means nothing was matched, so the
                                    // bet settles at zero and the global counters are left alone.
                                    if (System.Convert.ToDouble(theRace.Bets[y].AvgOdds) == 0)
                                    {   // zero stake/exposure
                                        dProfit = 0;
                                        dWinPercent = 0;
                                    }
                                    else
                                    {
                                        GlobalModule.losingBets++;
                                        GlobalModule.totalBets++;
                                        // A losing back bet loses its whole matched stake; a stake
                                        // of 10 gives -10, and no commission is taken from a loss.
                                        dProfit = -1 * (double)theRace.Bets[y].MatchedStake;
                                        dWinPercent = dProfit;
                                        dMarketBets += dProfit;
                                        dTotalStaked += theRace.Bets[y].MatchedStake;
                                        if (bAUS)
                                        {
                                            dAUSExposure += theRace.Bets[y].Exposure;
                                        }
                                        else
                                        {
                                            dExposure += theRace.Bets[y].Exposure;
                                        }
                                        if (theRace.Bets[y].TestMode)
                                        {
                                            dTestProfit += dProfit;
                                        }
                                        else
                                        {
                                            dLiveProfit += dProfit;
                                        }
                                    }
                                    theRace.Bets[y].Profit = dProfit;
                                    theRace.Bets[y].NetProfit = dWinPercent;
                                    theRace.Bets[y].Discount = Utils.GetDiscount(nRaceNo);
                                    theRace.Bets[y].Exposure = 0;
                                    theRace.Bets[y].Completed = true;
                                }
                            }
                            else
                            {   // LAY bet
                                // This branch handles lay bets. A lay bet wins when the selection
                                // does not win, and it sets containsWinner, so that flag means
                                // some bet won, not that a backed runner won.
                                if (!IsWinner(nRaceNo, theRace.Bets[y].SelectionName))
                                {
                                    containsWinner = true;
                                    GlobalModule.winningBets++;
                                    GlobalModule.totalBets++;
                                    // A winning lay bet keeps the backer's stake, so a matched
                                    // stake of 10 gives 10 gross.
                                    dWinnings = (double)theRace.Bets[y].MatchedStake;
                                    dMarketBets += dWinnings;
                                    // 10-07-14 - added AUS exposure reporting
                                    dTotalStaked += theRace.Bets[y].MatchedStake;
                                    if (bAUS)
                                    {
                                        dAUSExposure += theRace.Bets[y].Exposure;
                                    }
                                    else
                                    {
                                        dExposure += theRace.Bets[y].Exposure;
                                    }
                                    if (theRace.Bets[y].TestMode)
                                    {
                                        dTestProfit += dWinnings;
                                    }
                                    else
                                    {
                                        dLiveProfit += dWinnings;
                                    }
                                    commission = Utils.GetCommissionRate(nRaceNo);
                                    dWinPercent = Math.Round(dWinnings * (1 - commission), 2, MidpointRounding.AwayFromZero);
                                    theRace.Bets[y].Profit = dWinnings;
                                    theRace.Bets[y].NetProfit = dWinPercent;
                                    theRace.Bets[y].Discount = Utils.GetDiscount(nRaceNo);
                                    theRace.Bets[y].Exposure = 0;
                                    theRace.Bets[y].Completed = true;
                                }
                                else
                                {
                                    // An average price of zero means nothing was matched, so the
                                    // lay bet settles at zero and no counter changes.
                                    if (System.Convert.ToDouble(theRace.Bets[y].AvgOdds) == 0)
                                    {   // zero stake/exposure
                                        dProfit = 0;
                                        dWinPercent = 0;
                                    }
                                    else
                                    {
                                        GlobalModule.losingBets++;
                                        GlobalModule.totalBets++;
                                        // A losing lay bet pays the liability: a stake of 10 at
                                        // 4.0 gives -30.
                                        dProfit = -1 * (double)theRace.Bets[y].MatchedStake * (System.Convert.ToDouble(theRace.Bets[y].AvgOdds) - 1);
                                        dWinPercent = dProfit;
                                        dMarketBets += dProfit;
                                        dTotalStaked += theRace.Bets[y].MatchedStake;
                                        if (bAUS)
                                        {
                                            dAUSExposure += theRace.Bets[y].Exposure;
                                        }
                                        else
                                        {
                                            dExposure += theRace.Bets[y].Exposure;
                                        }
                                        if (theRace.Bets[y].TestMode)
                                        {
                                            dTestProfit += dProfit;
                                        }
                                        else
                                        {
                                            dLiveProfit += dProfit;
                                        }
                                    }
                                    theRace.Bets[y].Profit = dProfit;
                                    theRace.Bets[y].NetProfit = dWinPercent;
                                    theRace.Bets[y].Discount = Utils.GetDiscount(nRaceNo);
                                    theRace.Bets[y].Exposure = 0;
                                    theRace.Bets[y].Completed = true;
                                }
                            }
                        }
                        else
                        {   // unmatched or other odds
                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, string.Format("{0} - Bet reference: {1} Status:{2}", nRaceNo, theRace.Bets[y].BetReference, theRace.Bets[y].BetMatchedStatus));
                            }
                        }
                    }
                }
                // TotalMatchedStake adds up matched stakes from won and lost bets only; lapsed and
                // voided bets are not included.
                theRace.TotalMatchedStake = Math.Round(dTotalStaked, 2, MidpointRounding.AwayFromZero);
                // 20-06-14 - commission not applied on zero winnings
                if (dMarketBets >= 0.005)
                {
                    // Commission is taken once from the whole-market net win, and only when that
                    // net is at least half a penny. Winning 25 and losing 10 gives 15, or 14.25 at
                    // 5%. A zero or losing market keeps its raw value.
                    double dCommission = Utils.GetCommissionRate(nRaceNo);
                    dMarketPL = Math.Round(dMarketBets * (1 - dCommission), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    dMarketPL = dMarketBets;
                }
                // MarketPL holds the gross figure and NetMarketPL the figure after commission.
                theRace.MarketPL = dMarketBets;
                theRace.NetMarketPL = dMarketPL;
                // 09-07-14 - added AUS exposure reporting
                if (dLiveProfit >= 0.005)
                {
                    // Live and test totals each get commission only when positive and are rounded
                    // separately, so together they can differ slightly from NetMarketPL.
                    double dCommission = Utils.GetCommissionRate(nRaceNo);
                    dLiveProfit = Math.Round(dLiveProfit * (1 - dCommission), 2, MidpointRounding.AwayFromZero);
                }
                if (dTestProfit >= 0.005)
                {
                    double dCommission = Utils.GetCommissionRate(nRaceNo);
                    dTestProfit = Math.Round(dTestProfit * (1 - dCommission), 2, MidpointRounding.AwayFromZero);
                }
                // Every bet on the race, settled or not, gets the same market figures and is
                // passed to UpdateBetResult with its current status. This has to run after the
                // totals above are final.
                for (int y = 0; y < theRace.Bets.Count; y++)
                {
                    theRace.Bets[y].MarketProfit = dMarketBets;
                    theRace.Bets[y].NetMarketProfit = dMarketPL;
                    UpdateBetResult(strategyID, 0, y, theRace, theRace.Bets[y].BetMatchedStatus);
                }
                theRace.DisplayNetMarketPL = dMarketPL.ToString("F2");
                theRace.DisplayMarketPL = dMarketBets.ToString("F2");
                // The race's selections are rebuilt last, once every bet and market figure has
                // been updated.
                RebuildSelections(nRaceNo, theRace, false);
            }
            else
            {
                if (Parameters.LogDebug)
                {
                    // No bets: the race is left as it is, the outs stay zero and the method
                    // returns 0.
                    Utils.LogDebug(DebugLog, string.Format("{0} - CheckWinner - No bets found for this race", nRaceNo));
                }
            }
            return dMarketPL;
        }

        private void btnSummary_Click(object sender, EventArgs e)
        {
            // With no races loaded, no summary file is written.
            if ((Races == null) || (Races.Count == 0))
            {
                return;
            }

            // The file goes in a Summary folder under the program folder, named after the strategy
            // title and today's date. An existing file of that name is overwritten.
            string strFile = string.Format("{0}/Summary/{1}_{2}.csv", Application.StartupPath, Criteria.Title, GlobalModule.todaysDate);
            string strPrt;
            try
            {
                using (StreamWriter swPrt = new StreamWriter(strFile))
                {
                    // Separator 0 means commas and any other value keeps pipes, the same rule
                    // OutputAllSelections uses.
                    strPrt = "Date|Time|Course|Description|P/L|Commentary";
                    if (GlobalModule.Separator == 0)
                    {
                        strPrt = strPrt.Replace("|", ",");
                    }
                    swPrt.WriteLine(strPrt);

                    for (int x = 0; x < Races.Count; x++)
                    {
                        // Line breaks in the commentary become " + " so each race stays on one
                        // row.
                        string strCommentary = Races[x].Commentary.Replace("\n", " + ");
                        // Argument 0 is used twice to write the date and time of the start as
                        // separate columns.
                        strPrt = string.Format("{0:yyyy-MM-dd}|{0:HH:mm}|{1}|{2}|{3:F2}|{4}", Races[x].StartTime, Races[x].Venue, Races[x].Description, Races[x].NetMarketPL, strCommentary);
                        if (GlobalModule.Separator == 0)
                        {
                            // The whole line is changed, so any pipe inside the commentary or
                            // venue text also becomes a comma.
                            strPrt = strPrt.Replace("|", ",");
                        }
                        swPrt.WriteLine(strPrt);
                    }
                }
            }
            catch
            {
                // Any failure, such as a missing Summary folder or a file held open by another
                // program, shows this message and writes nothing further.
                MessageBox.Show("Unable to write daily summary file");
            }
        }

        private void chkStopIfLessThanX_CheckedChanged(object sender, EventArgs e)
        {
            // The conditional limit settings can only be edited while the stop-if-less-than option
            // is ticked.
            panConditionalLimits.Enabled = chkStopIfLessThanX.Checked;
        }

        /// <summary>
        /// Renaming the tab changes the strategy title and reopens the debug log, so later debug
        /// lines go to a file named after the new title.
        /// </summary>
        public void UpdateTabName(string newName, string loadDate)
        {
            Criteria.Title = newName;
            InitialiseLogger(loadDate);
        }

        public void InitialiseLogger(string loadDate)
        {
            // The debug file goes in the Logs folder under the program folder, named from the
            // title and load date. The file logger is wrapped by the insistent and async loggers.
            DebugLog = new BitFactory.Logging.AsyncLogger(new BitFactory.Logging.InsistentLogger(new BitFactory.Logging.FileLogger(string.Format("{0}\\Logs\\{1}_Debug_{2}.txt", Application.StartupPath, Criteria.Title, loadDate)), 200, 10));
        }

        private void spinMinDeclared_EditValueChanged(object sender, EventArgs e)
        {
            // A min-declared value that differs from the saved criteria enables the reload button.
            // Setting it back does not disable the button again.
            if (spinMinDeclared.Value != Criteria.Horses.MinDeclared)
            {   // value changed
                btnReloadRaces.Enabled = true;
            }
        }

        private void spinMaxDeclared_EditValueChanged(object sender, EventArgs e)
        {
            // A max-declared value that differs from the saved criteria enables the reload button.
            // Setting it back does not disable the button again.
            if (spinMaxDeclared.Value != Criteria.Horses.MaxDeclared)
            {   // value changed
                btnReloadRaces.Enabled = true;
            }
        }

        private void chkStopIfLessThanX_CheckedChanged_1(object sender, EventArgs e)
        {
            // Enables the conditional limits panel while the stop option is ticked, the same as
            // the handler above.
            panConditionalLimits.Enabled = chkStopIfLessThanX.Checked;
        }

        private void btnConfigureGoing_Click(object sender, EventArgs e)
        {
            // The going form is filled with the current UK going string and shown modally, so the
            // code below runs only after it closes.
            SyveVo.RaceGoingForm theForm = new SyveVo.RaceGoingForm();
            theForm.UKRaceGoing = Criteria.Horses.UKRaceGoing;
            theForm.ShowDialog();

            if (Criteria.Horses.UKRaceGoing != theForm.UKRaceGoing)
            {   // changes made, save them
                // The criteria are updated only when the form returns a different string.
                Criteria.Horses.UKRaceGoing = theForm.UKRaceGoing;
            }

            // display the current status
            if (theForm.UKRaceGoing == "|ALL|")
            {   // all NG levels
                // Only the exact string "|ALL|" shows as All; any other value shows as Selected.
                labHorseRaceGoing.Text = "All";
            }
            else
            {   // only some levels
                labHorseRaceGoing.Text = "Selected";
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after its value has been read.
            theForm.Dispose();
        }
    }
}

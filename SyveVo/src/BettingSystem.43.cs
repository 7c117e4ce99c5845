/*
 * Event handlers and helpers for a betting-system user control that check typed limits and
 * multipliers, switch option panels on and off as checkboxes change, run the race grid's
 * right-click menu and row filter, write diagnostic text dumps, and recompute a race's bet
 * exposure. Most handlers share one state: the Races list, which is the race grid's data source,
 * plus the Parameters, Criteria and GlobalModule settings. The grid menu actions change Included
 * or RowVisible on the race objects and then call gvRaces.RefreshData, which reruns
 * gvRaces_CustomRowFilter to read those flags. The validators report their result by raising
 * OnValidationComplete, with an empty message when the value is accepted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using PelmeLin;
using MIVEFEN.Data;
using TelteDex;
using TBE.PluginsInterface;
using BFSportType = SyveVo.Sports;
using BFMarketType = PelmeLin.TBEMarketType;

using LinkedBetsForm = SyveVo.LinkedSystemsForm;

namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Accepts a whole number of zero or more. A valid entry is rewritten in plain form, so
        /// "007" becomes "7". A negative number, or text that Convert.ToInt32 cannot parse (empty,
        /// non-numeric, too large), turns the text red and cancels validation.
        /// </summary>
        private void Limit_Validating(Object sender, CancelEventArgs e)
        {
            // Convert.ToInt32 throws on text it cannot parse, and the catch block below handles
            // that as a failed entry.
            try
            {
                int limit = Convert.ToInt32(((TextEdit)sender).Text);

                if (limit < 0)
                {
                    ((TextEdit)sender).ForeColor = Color.Red;

                    // Setting Cancel keeps the failed value from being accepted, so WinForms holds
                    // focus in the editor until the entry is corrected.
                    e.Cancel = true;

                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Limit must be zero or greater");

                    // Listeners get the error text through this event. A success raises the same
                    // event with an empty message.
                    this.OnValidationComplete(args);
                }
                else
                {
                    ((TextEdit)sender).ForeColor = Color.Empty;

                    ((TextEdit)sender).Text = limit.ToString("0");

                    // Color.Empty on the line above puts back the editor's default text colour,
                    // which clears any red left by an earlier failure.
                    e.Cancel = false;

                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("");

                    this.OnValidationComplete(args);
                }
            }
            catch
            {
                ((TextEdit)sender).ForeColor = Color.Red;

                // Text that cannot be parsed is treated like a negative number: the editor turns
                // red and validation is cancelled.
                e.Cancel = true;

                ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");

                this.OnValidationComplete(args);
            }
        }

        /// <summary>
        /// Enables the dog steamer panel to match its checkbox. The two dog snap group boxes stay
        /// enabled while the steamer or the drifter option is on.
        /// </summary>
        private void chkDogSteamerEnabled_CheckedChanged(object sender, EventArgs e)
        {
            panDogSteamer.Enabled = chkDogSteamerEnabled.Checked;

            // The drifter handler runs the same test, so the result does not depend on which box
            // was ticked last.
            if (chkDogSteamerEnabled.Checked || chkDogDrifterEnabled.Checked)
            {
                gcDogSnap1.Enabled = true;
                gcDogSnap2.Enabled = true;
            }
            else
            {
                gcDogSnap1.Enabled = false;
                gcDogSnap2.Enabled = false;
            }
        }

        /// <summary>
        /// This only enables or disables the split-stake checkbox. Its Checked value is left as it
        /// is.
        /// </summary>
        private void chkDogBetJointFavs_CheckedChanged(object sender, EventArgs e)
        {
            chkDogSplitStake.Enabled = chkDogBetJointFavs.Checked;
        }

        /// <summary>
        /// Mirror of the dog steamer handler for the drifter panel. The snap group boxes depend on
        /// both checkboxes.
        /// </summary>
        private void chkDogDrifterEnabled_CheckedChanged(object sender, EventArgs e)
        {
            panDogDrifter.Enabled = chkDogDrifterEnabled.Checked;

            if (chkDogSteamerEnabled.Checked || chkDogDrifterEnabled.Checked)
            {
                gcDogSnap1.Enabled = true;
                gcDogSnap2.Enabled = true;
            }
            else
            {
                gcDogSnap1.Enabled = false;
                gcDogSnap2.Enabled = false;
            }
        }

        /// <summary>
        /// Horse version of the steamer logic: the steamer panel follows its checkbox, and the
        /// horse snap groups are enabled while either horse option is on.
        /// </summary>
        private void chkHorseSteamerEnabled_CheckedChanged(object sender, EventArgs e)
        {
            panHorseSteamer.Enabled = chkHorseSteamerEnabled.Checked;

            if (chkHorseSteamerEnabled.Checked || chkHorseDrifterEnabled.Checked)
            {
                gcHorseSnap1.Enabled = true;
                gcHorseSnap2.Enabled = true;
            }
            else
            {
                gcHorseSnap1.Enabled = false;
                gcHorseSnap2.Enabled = false;
            }
        }

        /// <summary>
        /// The horse split-stake option is available only while joint favourites is checked. Its
        /// checked state is not changed here.
        /// </summary>
        private void chkHorseBetJointFavs_CheckedChanged(object sender, EventArgs e)
        {
            chkHorseSplitStake.Enabled = chkHorseBetJointFavs.Checked;
        }

        /// <summary>
        /// Horse drifter counterpart. It repeats the steamer or drifter test so the snap groups
        /// agree with both checkboxes.
        /// </summary>
        private void chkHorseDrifterEnabled_CheckedChanged(object sender, EventArgs e)
        {
            panHorseDrifter.Enabled = chkHorseDrifterEnabled.Checked;

            if (chkHorseSteamerEnabled.Checked || chkHorseDrifterEnabled.Checked)
            {
                gcHorseSnap1.Enabled = true;
                gcHorseSnap2.Enabled = true;
            }
            else
            {
                gcHorseSnap1.Enabled = false;
                gcHorseSnap2.Enabled = false;
            }
        }

        /// <summary>
        /// Writes this system's races and bets to Logs/&lt;title&gt;_Bets_&lt;yyyyMMdd&gt;.txt
        /// under the startup folder, and replaces any file of the same name from an earlier dump
        /// that day.
        /// </summary>
        private void btnDumpBets_Click(object sender, EventArgs e)
        {
            if (Races != null)
            {
                // Each race adds a header line of "HH:mm Venue", one comma-separated line per bet,
                // and a blank separator line.
                using (StreamWriter sw = new StreamWriter(String.Format("{0}/Logs/{1}_Bets_{2:yyyyMMdd}.txt", Application.StartupPath, Criteria.Title, DateTime.Now)))
                {
                    int raceNo;
                    int nBets;

                    for (raceNo = 0; raceNo < Races.Count; raceNo++)
                    {
                        sw.WriteLine(Races[raceNo].StartTime.ToString("HH:mm") + " " + Races[raceNo].Venue);

                        // A race with a null Bets list still gets its header and blank line, but
                        // no bet lines.
                        if (Races[raceNo].Bets != null)
                        {
                            for (nBets = 0; nBets < Races[raceNo].Bets.Count; nBets++)
                            {
                                // Columns are reference, selection ID, name, stake, odds, matched
                                // stake, average odds, then two status columns. When BetResult is
                                // not Success, the first status column shows ERROR and the second
                                // shows the error code. On success they show the matched status
                                // and SUCCESS.
                                sw.WriteLine($"Bet {nBets}: {(Utils.IsBlank(Races[raceNo].Bets[nBets].BetReference) ? "<no bet reference>" : Races[raceNo].Bets[nBets].BetReference)},{Races[raceNo].Bets[nBets].SelectionID},{Races[raceNo].Bets[nBets].SelectionName},{Races[raceNo].Bets[nBets].Stake:F2},{Races[raceNo].Bets[nBets].Odds:F2},{Races[raceNo].Bets[nBets].MatchedStake:F2},{Races[raceNo].Bets[nBets].AvgOdds:F2},{(Races[raceNo].Bets[nBets].BetResult == PelmeLin.TBEExecutionReportStatus.Success ? Races[raceNo].Bets[nBets].BetMatchedStatus.ToString() : "ERROR")},{(Races[raceNo].Bets[nBets].BetResult == PelmeLin.TBEExecutionReportStatus.Success ? "SUCCESS" : Races[raceNo].Bets[nBets].BetErrorCode.ToString())}");
                            }
                        }

                        sw.WriteLine("");
                    }
                }
            }
            else
            {
                // Shown only when Races is null. An empty list instead writes an empty file.
                MessageBox.Show($"There are no races/bets to process!", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Lets a race grid cell be edited only on rows whose race is an each-way market. Cancel is
        /// set to the opposite of EWMarket.
        /// </summary>
        private void gvRaces_ShowingEditor(object sender, CancelEventArgs e)
        {
            int rowHandle = gvRaces.FocusedRowHandle;
            // The focused row handle is turned into a data-source index so it lines up with the
            // Races list after sorting or filtering.
            int raceIndex = gvRaces.GetDataSourceRowIndex(rowHandle);

            // When the index is out of range, Cancel is left unchanged and the grid's default
            // choice stands.
            if (raceIndex >= 0 && raceIndex < Races.Count)
            {
                MonitoredRaces monitoredRace = Races[raceIndex];

                e.Cancel = !monitoredRace.EWMarket;
            }
        }

        /// <summary>
        /// Allows editing in the runners grid only for runners flagged as non-runners.
        /// </summary>
        private void gvRunners_ShowingEditor(object sender, CancelEventArgs e)
        {
            // The race is found from the RaceNo cell of the focused row in the races grid. It is
            // not found by position, so GetRaceIndexByRaceNo maps the number to an index in Races.
            int raceNo = Convert.ToInt32(gvRaces.GetRowCellValue(gvRaces.FocusedRowHandle, gvRaces.Columns["RaceNo"]));
            int raceIndex = GetRaceIndexByRaceNo(raceNo);
            int rowHandle = gvRunners.FocusedRowHandle;

            // This is a data-source index, so it addresses Runners of the selected race even when
            // the runners grid is sorted.
            int runnerIndex = gvRunners.GetDataSourceRowIndex(rowHandle);

            if (raceIndex >= 0 && raceIndex <= Races.Count)
            {
                if (runnerIndex >= 0 && runnerIndex < Races[raceIndex].Runners.Count)
                {
                    MonitoredRunners monitoredRunner = Races[raceIndex].Runners[runnerIndex];

                    e.Cancel = !monitoredRunner.NonRunner;
                }
            }
        }

        /// <summary>
        /// Sets the flag that UpdateExposure and the other debug logging checks before writing to
        /// DebugLog.
        /// </summary>
        private void chkDebug_CheckedChanged(object sender, EventArgs e)
        {
            Parameters.LogDebug = chkDebug.Checked;
        }

        /// <summary>
        /// With Shift alone held, dumps raw live-odds responses from the global race list.
        /// Otherwise it dumps only this system's races through Utils.DumpSystemRaces.
        /// </summary>
        private void btnDumpRaces_Click(object sender, EventArgs e)
        {
            // This is an equality test, so Shift together with Ctrl or Alt falls through to the
            // normal dump.
            if (Control.ModifierKeys == Keys.Shift)
            {
                if (GlobalModule.TodaysBetfairRaces != null)
                {
                    using (StreamWriter sw = new StreamWriter(String.Format("{0}/Logs/{1}_LiveOdds_{2}.txt", Application.StartupPath, Criteria.Title, GlobalModule.todaysDate)))
                    {
                        int raceNo;

                        for (raceNo = 0; raceNo < GlobalModule.TodaysBetfairRaces.Count; raceNo++)
                        {
                            // Only races holding errant live-odds data are written. Each entry is
                            // a header, the raw response and a separator line.
                            if (!Utils.IsBlank(GlobalModule.TodaysBetfairRaces[raceNo].ErrantLiveOddsData))
                            {
                                sw.WriteLine($"{GlobalModule.TodaysBetfairRaces[raceNo].StartTime.ToString("HH:mm")} {GlobalModule.TodaysBetfairRaces[raceNo].Venue} {GlobalModule.TodaysBetfairRaces[raceNo].Description}");
                                sw.WriteLine($"--> Live Odds Response:\n{GlobalModule.TodaysBetfairRaces[raceNo].ErrantLiveOddsData}");
                                sw.WriteLine($"===========================================================================================");
                            }
                        }
                    }
                }
            }
            else
            {
                if (Races != null)
                {
                    Utils.DumpSystemRaces(Criteria.Title, Races);
                }
                else
                {
                    MessageBox.Show($"There are no races to process!", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Shows or hides the diagnostic controls from the global flags. The session counts are
        /// redrawn before their label's visibility is set.
        /// </summary>
        public void UpdateDiagnostics()
        {
            btnDumpRaces.Visible = GlobalModule.RaceDiagnoticsEnabled;
            btnDumpBets.Visible = GlobalModule.BetDiagnosticsEnabled;
            chkDebug.Visible = GlobalModule.DebugDiagnosticsEnabled;
            DisplaySessionCounts();
            labSessionCounts.Visible = GlobalModule.DisplaySessionCounts;
        }

        /// <summary>
        /// Recomputes the exposure of race number nRace and adds it to the running totals in
        /// Parameters. It also sets each bet's Exposure field.
        /// </summary>
        public void UpdateExposure(int nRace, int nBetUpdateStatus)
        {
            double totalExposure = 0;
            double ausExposure = 0;
            double ukExposure = 0;

            // nRace is a race number. It is mapped to an index into Races, and a number that is
            // not found skips all the work.
            int raceNo = GetRaceIndexByRaceNo(nRace);

            if (raceNo >= 0)
            {
                // UnwindExposure runs before any bet is recalculated, so each case below adds onto
                // whatever totals it leaves.
                UnwindExposure(nRace, false);

                switch (nBetUpdateStatus)
                {
                    // Status 0 and status 1 follow the same steps. Any other status value calls
                    // UnwindExposure, adds nothing back, and then refreshes the counts.
                    case 0:
                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, $"{nRace}: Updating exposure - BetUpdateStatus = 0");
                        }

                        for (int i = 0; i < Races[raceNo].Bets.Count; i++)
                        {
                            // Only bets that IsBetMatchedOrSettled accepts carry exposure. Every
                            // other bet has its Exposure reset to zero, so it adds nothing to the
                            // totals.
                            if (IsBetMatchedOrSettled(Races[raceNo].Bets[i]))
                            {
                                // GetExposure is passed the stake, a liability of 0, the odds, the
                                // bet type and a final 1.
                                Races[raceNo].Bets[i].Exposure = Utils.GetExposure(Races[raceNo].Bets[i].Stake, 0, Races[raceNo].Bets[i].Odds, Races[raceNo].Bets[i].BetType, 1);

                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: UpdateExposure: Stake:{Races[raceNo].Bets[i].Stake:F2} Liability:0.00 Odds:{Races[raceNo].Bets[i].Odds:F2} BetType:{Races[raceNo].Bets[i].BetType} Exposure:{Races[raceNo].Bets[i].Exposure:F2}");
                                }

                                totalExposure += Races[raceNo].Bets[i].Exposure;

                                // The country is read from the global race list by nRace, not by
                                // the local index raceNo. Codes 16 and 32 add to the AUS total,
                                // and every other code adds to the UK total.
                                if (GlobalModule.TodaysBetfairRaces[nRace].Country == 16 || GlobalModule.TodaysBetfairRaces[nRace].Country == 32)
                                {
                                    ausExposure += Races[raceNo].Bets[i].Exposure;
                                }
                                else
                                {
                                    ukExposure += Races[raceNo].Bets[i].Exposure;
                                }
                            }
                            else
                            {
                                Races[raceNo].Bets[i].Exposure = 0;
                            }
                        }

                        // The new sums are added onto the Parameters totals, not assigned to them.
                        // The overall total and the regional split therefore change by the same
                        // amount.
                        Parameters.CurrentExposure += totalExposure;
                        Parameters.AUSExposure += ausExposure;
                        Parameters.UKExposure += ukExposure;

                        break;

                    // Same recalculation as status 0. Only the debug text differs.
                    case 1:

                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, $"{nRace}: Updating exposure - BetUpdateStatus = 1");
                        }

                        for (int i = 0; i < Races[raceNo].Bets.Count; i++)
                        {
                            if (IsBetMatchedOrSettled(Races[raceNo].Bets[i]))
                            {
                                Races[raceNo].Bets[i].Exposure = Utils.GetExposure(Races[raceNo].Bets[i].Stake, 0, Races[raceNo].Bets[i].Odds, Races[raceNo].Bets[i].BetType, 1);

                                if (Parameters.LogDebug)
                                {
                                    Utils.LogDebug(DebugLog, $"{nRace}: UpdateExposure..: Stake:{Races[raceNo].Bets[i].Stake:F2} Liability:0.00 Odds:{Races[raceNo].Bets[i].Odds:F2} BetType:{Races[raceNo].Bets[i].BetType} Exposure:{Races[raceNo].Bets[i].Exposure:F2}");
                                }

                                totalExposure += Races[raceNo].Bets[i].Exposure;

                                if (GlobalModule.TodaysBetfairRaces[nRace].Country == 16 || GlobalModule.TodaysBetfairRaces[nRace].Country == 32)
                                {
                                    ausExposure += Races[raceNo].Bets[i].Exposure;
                                }
                                else
                                {
                                    ukExposure += Races[raceNo].Bets[i].Exposure;
                                }
                            }
                            else
                            {
                                Races[raceNo].Bets[i].Exposure = 0;
                            }
                        }

                        Parameters.CurrentExposure += totalExposure;
                        Parameters.AUSExposure += ausExposure;
                        Parameters.UKExposure += ukExposure;

                        break;
                }

                // The session counts label is refreshed only when the race was found.
                DisplaySessionCounts();
            }
        }

        /// <summary>
        /// A right-click on the dump races button calls DumpRaces and DumpRunners with true. A left
        /// click goes to the Click handler.
        /// </summary>
        private void btnDumpRaces_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Utils.DumpRaces(true);
                Utils.DumpRunners(true);
            }
        }

        /// <summary>
        /// A right-click on the view log button calls the same two dumps with false.
        /// </summary>
        private void btnViewLog_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Utils.DumpRaces(false);
                Utils.DumpRunners(false);
            }
        }

        /// <summary>
        /// Any change to the dog time flags the race list for reloading. Unlike the spin editors,
        /// there is no comparison with the saved criteria.
        /// </summary>
        private void tedDogTime_EditValueChanged(object sender, EventArgs e)
        {
            btnReloadRaces.Enabled = true;
        }

        /// <summary>
        /// All four horse dutching group boxes follow the dutch checkbox together.
        /// </summary>
        private void chkHorseDutch_CheckedChanged(object sender, EventArgs e)
        {
            gcHorseDutchType.Enabled = chkHorseDutch.Checked;
            gcHorseDutchBook.Enabled = chkHorseDutch.Checked;
            gcHorseDutchROI.Enabled = chkHorseDutch.Checked;
            gcHorseDutchLimits.Enabled = chkHorseDutch.Checked;
        }

        /// <summary>
        /// The dog each-way panel can be edited only while each-way betting is checked.
        /// </summary>
        private void chkDogEWBet_CheckedChanged(object sender, EventArgs e)
        {
            panDogEW.Enabled = chkDogEWBet.Checked;
        }

        /// <summary>
        /// Dog counterpart of the horse dutching toggle. It switches the same four groups.
        /// </summary>
        private void chkDogDutch_CheckedChanged(object sender, EventArgs e)
        {
            gcDogDutchType.Enabled = chkDogDutch.Checked;
            gcDogDutchBook.Enabled = chkDogDutch.Checked;
            gcDogDutchROI.Enabled = chkDogDutch.Checked;
            gcDogDutchLimits.Enabled = chkDogDutch.Checked;
        }

        /// <summary>
        /// Only the third option, index 2, enables the custom auto-include text box.
        /// </summary>
        private void rgAutoInclude_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rgAutoInclude.SelectedIndex == 2)
            {
                txtCustomAutoInclude.Enabled = true;
            }
            else
            {
                txtCustomAutoInclude.Enabled = false;
            }
        }

        /// <summary>
        /// The linked-bets button stays available while linked bets or linked races is checked. The
        /// races handler below uses the same test.
        /// </summary>
        private void chkLinkedBets_CheckedChanged(object sender, EventArgs e)
        {
            btnLinkedBets.Enabled = chkLinkedBets.Checked || chkLinkedRaces.Checked;
        }

        private void chkLinkedRaces_CheckedChanged(object sender, EventArgs e)
        {
            btnLinkedBets.Enabled = chkLinkedBets.Checked || chkLinkedRaces.Checked;
        }

        /// <summary>
        /// One checkbox controls both the limit-links button and the linked limits tab page.
        /// </summary>
        private void chkLinkLimits_CheckedChanged(object sender, EventArgs e)
        {
            btnLimitLinks.Enabled = chkLinkLimits.Checked;
            tpLinkedLimits.PageEnabled = chkLinkLimits.Checked;
        }

        /// <summary>
        /// Opens the linked systems dialog for this system, whose number is taken from Tag, so Tag
        /// must hold a boxed int.
        /// </summary>
        private void btnLimitLinks_Click(object sender, EventArgs e)
        {
            LinkedSystemsForm form = new LinkedSystemsForm();

            form.SysNo = (int)Tag;
            form.SelectedSystems = Parameters.LinkedSystemNames;

            // Only OK writes the chosen systems back. Cancel keeps the previous list.
            if (form.ShowDialog() == DialogResult.OK)
            {
                Parameters.LinkedSystemNames = form.SelectedSystems;
            }

            form.Dispose();

            LinkedSystemsEventArgs args = new LinkedSystemsEventArgs("");

            // The link-systems event is raised whether the dialog returned OK or not.
            this.OnLinkSystems(args);
        }

        /// <summary>
        /// Opens the same kind of dialog for linked bets, filled with the current linked bet names.
        /// </summary>
        private void btnLinkedBets_Click(object sender, EventArgs e)
        {
            LinkedBetsForm form = new LinkedBetsForm();

            form.SysNo = (int)Tag;
            form.SelectedSystems = Parameters.LinkedBetNames;

            // On OK, the link flags are copied from the checkboxes, the names are stored, and then
            // LinkBetSystems and LinkTabsForStaking run in that order using the new settings. On
            // Cancel, none of these Parameters values change.
            if (form.ShowDialog() == DialogResult.OK)
            {
                Parameters.LinkBets = chkLinkedBets.Checked;
                Parameters.LinkRaces = chkLinkedRaces.Checked;
                Parameters.LinkedBetNames = form.SelectedSystems;

                LinkBetSystems(true);
                LinkTabsForStaking((int)Tag, Criteria.Title);
            }

            form.Dispose();
        }

        /// <summary>
        /// Index 0 enables the dynamic horse snap panel and index 1 the fixed one. Any other index
        /// disables both.
        /// </summary>
        private void rgHorseSnap1Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            panHorseSnap1Dynamic.Enabled = rgHorseSnap1Type.SelectedIndex == 0;
            panHorseSnap1Fixed.Enabled = rgHorseSnap1Type.SelectedIndex == 1;
        }

        /// <summary>
        /// Same dynamic or fixed switch for the dog snap settings.
        /// </summary>
        private void rgDogSnap1Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            panDogSnap1Dynamic.Enabled = rgDogSnap1Type.SelectedIndex == 0;
            panDogSnap1Fixed.Enabled = rgDogSnap1Type.SelectedIndex == 1;
        }

        /// <summary>
        /// Checks the dutch multiplier after rounding it to two decimals, so 0.996 becomes 1.00 and
        /// is accepted, and 100.004 becomes 100.00 and is accepted.
        /// </summary>
        private void txtDutchMultiplier_Validating(Object sender, CancelEventArgs e)
        {
            try
            {
                // Text that cannot be parsed as a double throws and is handled by the catch block.
                double book = Convert.ToDouble(((TextEdit)sender).Text);

                book = Math.Round(book, 2, MidpointRounding.AwayFromZero);

                // The valid values are exactly 0, or anything from 1.00 up to 100.00. Something
                // like 0.5 is rejected. A negative entry is rejected as well.
                if (book < 0 || (book > 0 && book < 1.0))
                {
                    ((TextEdit)sender).ForeColor = Color.Red;

                    e.Cancel = true;

                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Multiplier must be 0.0, or 1.0 or greater");

                    this.OnValidationComplete(args);
                }
                else if (book > 100)
                {
                    ((TextEdit)sender).ForeColor = Color.Red;

                    e.Cancel = true;

                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Multiplier must be 100.0 or less");

                    this.OnValidationComplete(args);
                }
                else
                {
                    ((TextEdit)sender).Text = book.ToString("F2");

                    ((TextEdit)sender).ForeColor = Color.Empty;

                    e.Cancel = false;

                    ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("");

                    this.OnValidationComplete(args);
                }
            }
            catch
            {
                ((TextEdit)sender).ForeColor = Color.Red;

                e.Cancel = true;

                ValidationCompleteEventArgs args = new ValidationCompleteEventArgs("Book value must be a number between 1.0 and 10.0");

                this.OnValidationComplete(args);
            }
        }

        /// <summary>
        /// Supplies a tooltip for race grid cells. The tooltip shows the race's commentary unless
        /// that is empty or reads "Bets selected".
        /// </summary>
        private void ttcGridTips_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != grdRaces)
                return;

            ToolTipControlInfo info = null;

            GridView view = grdRaces.GetViewAt(e.ControlMousePosition) as GridView;

            if (view == null)
                return;

            GridHitInfo hInfo = view.CalcHitInfo(e.ControlMousePosition);

            if (hInfo.InRowCell)
            {
                // The tooltip object key joins the hit-test kind and the row handle, so moving to
                // another row gives a new key and a new tooltip.
                object o = hInfo.HitTest.ToString() + hInfo.RowHandle.ToString();

                // The grid row handle is converted to a data-source index so it matches the Races
                // list when the grid is sorted or filtered.
                MonitoredRaces race = Races[view.GetDataSourceRowIndex(hInfo.RowHandle)];

                if (race.Commentary != string.Empty && race.Commentary != "Bets selected")
                {
                    string text = race.Commentary;
                    info = new ToolTipControlInfo(o, text);
                }
            }

            if (info != null)
                e.Info = info;
        }

        /// <summary>
        /// The reload button is enabled only when the value differs from the saved criteria.
        /// Changing the value back does not disable it again.
        /// </summary>
        private void spinHorseMinPlaces_EditValueChanged(object sender, EventArgs e)
        {
            if (spinHorseMinPlaces.Value != Criteria.Horses.MinPlaces)
            {
                btnReloadRaces.Enabled = true;
            }
        }

        /// <summary>
        /// Same comparison as for the minimum, made against the saved maximum places.
        /// </summary>
        private void spinHorseMaxPlaces_EditValueChanged(object sender, EventArgs e)
        {
            if (spinHorseMaxPlaces.Value != Criteria.Horses.MaxPlaces)
            {
                btnReloadRaces.Enabled = true;
            }
        }

        /// <summary>
        /// Menu callback. It does nothing unless the sender is a menu item, and otherwise hides the
        /// races that are not included.
        /// </summary>
        private void HideNonSelected(object sender, EventArgs e)
        {
            DXMenuItem menuItem = sender as DXMenuItem;

            if (menuItem == null)
                return;

            HideNonSelectedRaces(true);
        }

        /// <summary>
        /// Menu callback that makes every race row visible again.
        /// </summary>
        private void ShowNonSelected(object sender, EventArgs e)
        {
            DXMenuItem menuItem = sender as DXMenuItem;

            if (menuItem == null)
                return;

            HideNonSelectedRaces(false);
        }

        /// <summary>
        /// Sets RowVisible on every race, then refreshes the grid so the custom row filter applies
        /// the new flags.
        /// </summary>
        private void HideNonSelectedRaces(bool hidden)
        {
            if (Races == null)
                return;

            for (int raceNo = 0; raceNo < Races.Count; raceNo++)
            {
                if (!Races[raceNo].Included)
                {
                    int raceIndex = Races[raceNo].AssocRaceIndex;

                    // An excluded race stays visible when each-way betting is on for its sport and
                    // its linked race, found by AssocRaceIndex, is included. For example, an
                    // excluded horse race whose AssocRaceIndex is 4 stays shown while Races[4] is
                    // included and horse each-way is checked.
                    if ( (Races[raceNo].Sport == (int)BFSportType.Greyhounds) && chkDogEWBet.Checked && raceIndex >= 0 && Races[raceIndex].Included )
                    {
                        Races[raceNo].RowVisible = true;    // E/W market so leave visible
                    }
                    else if ( (Races[raceNo].Sport == (int)BFSportType.HorseRacing) && chkHorseEWBet.Checked && raceIndex >= 0 && Races[raceIndex].Included )
                    {
                        Races[raceNo].RowVisible = true;    // E/W market so leave visible
                    }
                    else
                    {
                        // Other excluded races are hidden when hidden is true and shown when it is
                        // false.
                        Races[raceNo].RowVisible = hidden ? false : true;
                    }
                }
                else
                {
                    // Included races are shown whichever way the menu was used.
                    Races[raceNo].RowVisible = true;
                }
            }

            gvRaces.RefreshData();
        }

        /// <summary>
        /// Marks every race at the venue stored in the menu item's Tag as included.
        /// </summary>
        private void IncludeVenue(object sender, EventArgs e)
        {
            DXMenuItem menuItem = sender as DXMenuItem;

            if (menuItem == null)
                return;

            string venue = menuItem.Tag as string;

            for (int raceNo = 0; raceNo < Races.Count; raceNo++)
            {
                if (Races[raceNo].Venue == venue)
                {
                    Races[raceNo].Included = true;
                }
            }

            gvRaces.RefreshData();
        }

        /// <summary>
        /// Clears Included on every race at the venue named in the menu item's Tag.
        /// </summary>
        private void ExcludeVenue(object sender, EventArgs e)
        {
            DXMenuItem menuItem = sender as DXMenuItem;

            if (menuItem == null)
                return;

            string venue = menuItem.Tag as string;

            for (int raceNo = 0; raceNo < Races.Count; raceNo++)
            {
                if (Races[raceNo].Venue == venue)
                {
                    Races[raceNo].Included = false;
                }
            }

            gvRaces.RefreshData();
        }

        /// <summary>
        /// Includes every race whose market type is Place. The int stored in MarketType is compared
        /// with the enum value.
        /// </summary>
        private void SelectPlaceMarkets(object sender, EventArgs e)
        {
            DXMenuItem menuItem = sender as DXMenuItem;

            if (menuItem == null)
                return;

            for (int raceNo = 0; raceNo < Races.Count; raceNo++)
            {
                if (Races[raceNo].MarketType == (int)BFMarketType.Place)
                {
                    Races[raceNo].Included = true;
                }
            }

            gvRaces.RefreshData();
        }

        /// <summary>
        /// Excludes every Place market and leaves win markets as they are.
        /// </summary>
        private void DeselectPlaceMarkets(object sender, EventArgs e)
        {
            DXMenuItem menuItem = sender as DXMenuItem;

            if (menuItem == null)
                return;

            for (int raceNo = 0; raceNo < Races.Count; raceNo++)
            {
                if (Races[raceNo].MarketType == (int)BFMarketType.Place)
                {
                    Races[raceNo].Included = false;
                }
            }

            gvRaces.RefreshData();
        }

        /// <summary>
        /// Clears Included on every race and refreshes the grid.
        /// </summary>
        private void DeselectAllMarkets()
        {
            for (int raceNo = 0; raceNo < Races.Count; raceNo++)
            {
                Races[raceNo].Included = false;
            }

            gvRaces.RefreshData();
        }

        /// <summary>
        /// A right-click on the Included column header builds a context menu with show and hide
        /// items, place market items, and a select and deselect pair for each venue.
        /// </summary>
        private void gvRaces_MouseDown(object sender, MouseEventArgs e)
        {
            if (Races == null)
                return;

            Point gridPoint = grdRaces.PointToClient(Control.MousePosition);
            GridHitInfo info = gvRaces.CalcHitInfo(gridPoint);

            // InColumn is true over a column header, so clicks on cells do not open this menu.
            if ((e.Button & MouseButtons.Right) != 0 && info.InColumn && info.Column.Name == "gcIncluded")
            {
                ViewMenu menu = new ViewMenu(gvRaces);

                DXMenuItem menuItem = new DXMenuItem("Hide non-selected", new EventHandler(HideNonSelected));
                menuItem.Tag = gvRaces;
                menu.Items.Add(menuItem);

                menuItem = new DXMenuItem("Show non-selected", new EventHandler(ShowNonSelected));
                menuItem.Tag = gvRaces;
                menu.Items.Add(menuItem);

                // The place market items are offered only when horse or dog MarketTypes equals 3.
                if (Criteria.Horses.MarketTypes == 3 || Criteria.Dogs.MarketTypes == 3)
                {
                    menuItem = new DXMenuItem("Select place markets", new EventHandler(SelectPlaceMarkets));
                    menuItem.Tag = gvRaces;
                    menuItem.BeginGroup = true;
                    menu.Items.Add(menuItem);

                    menuItem = new DXMenuItem("Deselect place markets", new EventHandler(DeselectPlaceMarkets));
                    menuItem.Tag = gvRaces;
                    menu.Items.Add(menuItem);
                }

                // Each venue is listed once. For races at B, A, B the list becomes A and B after
                // sorting, giving four venue menu items.
                List<string> venues = new List<string>();

                for (int raceNo = 0; raceNo < Races.Count; raceNo++)
                {
                    if (!venues.Contains(Races[raceNo].Venue))
                    {
                        venues.Add(Races[raceNo].Venue);
                    }
                }

                if (venues.Count > 0)
                {
                    // CompareTo is culture-sensitive, so venues are sorted in the current
                    // culture's order.
                    venues.Sort(delegate (string r1, string r2) { return r1.CompareTo(r2); });

                    for (int venueNo = 0; venueNo < venues.Count; venueNo++)
                    {
                        menuItem = new DXMenuItem($"Select all {venues[venueNo]}", new EventHandler(IncludeVenue));
                        menuItem.Tag = venues[venueNo];

                        // A group separator goes before the first venue pair only.
                        if (venueNo == 0)
                        {
                            menuItem.BeginGroup = true;
                        }

                        menu.Items.Add(menuItem);

                        menuItem = new DXMenuItem($"Deselect all {venues[venueNo]}", new EventHandler(ExcludeVenue));
                        menuItem.Tag = venues[venueNo];

                        menu.Items.Add(menuItem);
                    }
                }

                venues.Clear();

                // The menu is shown at the hit point found from the current mouse position.
                menu.Show(info.HitPoint);
            }
        }

        /// <summary>
        /// ListSourceRow indexes Races directly, so the Races order must match the grid's data
        /// source for the right row to be shown or hidden.
        /// </summary>
        private void gvRaces_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            if (Races[e.ListSourceRow].RowVisible)
            {
                e.Visible = true;
                // Setting Handled makes the RowVisible choice replace the grid's own filter result
                // for this row.
                e.Handled = true;
            }
            else
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// UpdateUnreachableResult runs only after initialisation, so setting the results source
        /// while the control loads does not trigger it.
        /// </summary>
        private void rgHorseResultsSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (InitialiseComplete)
            {
                UpdateUnreachableResult();
            }
        }

        private void rgDogResultsSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (InitialiseComplete)
            {
                UpdateUnreachableResult();
            }
        }

        /// <summary>
        /// A click on the splitter resets it to a fixed 230 pixels.
        /// </summary>
        private void splitCriteria_Click(object sender, EventArgs e)
        {
            splitCriteria.SplitterPosition = 230;
        }

        /// <summary>
        /// Moves the splitter to 60 pixels short of the full width. For a width of 1000 it goes to
        /// 940.
        /// </summary>
        private void gcRunners_DoubleClick(object sender, EventArgs e)
        {
            splitCriteria.SplitterPosition = splitCriteria.Width - 60;
        }

        /// <summary>
        /// Moves the splitter to 30 pixels from the start.
        /// </summary>
        private void gcBettingCriteria_DoubleClick(object sender, EventArgs e)
        {
            splitCriteria.SplitterPosition = 30;
        }

        private void chkDogRaceTimes_CheckedChanged(object sender, EventArgs e)
        {
            panDogRaceTimes.Enabled = chkDogRaceTimes.Checked;

            // A reload is flagged only when the checkbox differs from the saved dog race-times
            // setting.
            if (chkDogRaceTimes.Checked != Criteria.Dogs.RaceTimes)
            {
                btnReloadRaces.Enabled = true;
            }
        }

        /// <summary>
        /// When checked, the horse pre-race selection plugins are loaded, and the configure button
        /// follows the current selector's IsConfigurable result. Unchecking only disables the panel
        /// and leaves the button's state as it is.
        /// </summary>
        private void chkHorsePreRaceSelection_CheckedChanged(object sender, EventArgs e)
        {
            panHorsePreRaceSelection.Enabled = chkHorsePreRaceSelection.Checked;

            if (chkHorsePreRaceSelection.Checked)
            {
                LoadHorsePreRaceSelectionPlugins();

                // The configure button is updated only when a plugin name is shown and a selector
                // object exists. Otherwise the button keeps its previous state.
                if (cbHorsePreRaceSelection.Text != String.Empty && HorsePreRaceSelector != null)
                {
                    btnHorseConfigPreRaceSelect.Enabled = HorsePreRaceSelector.IsConfigurable();
                }
            }
        }
    }
}

/*
 * Handles two settings changes on a betting-system tab: picking a staking plan and moving the
 * system between ACTIVE, INACTIVE and STOPPED. A plan change records the new plan in Parameters
 * and resets counts, runs, stake, P/L and targets; in recovery mode the user must confirm first.
 * Choosing ACTIVE rebuilds the race and selection lists, then runs a chain of checks: unique tab
 * names, snapshot timing, mode rules, plugins, E/W plan and % Recovery dutch type. Only if every
 * check passes is the status stored in Parameters.Status and the controls locked or unlocked for
 * that state. The helper methods supply the snapshot and tab-name checks, the highest enabled
 * range box and the selection-type text used in the debug log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Skins;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using BitFactory.Logging;
using TBE.Common;
using MIVEFEN.Utils;
using PelmeLin;
using TBEInterfaces;
using HtmlAgilityPack;
using SystemStatus = SyveVo.BettingSystem.Status;
using UseOdds = SyveVo.BettingSystem.SystemOdds;
using BettingTypes = SyveVo.BettingSystem.BetTypes;

namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Applies a newly picked staking plan. The handler acts only when the combo text differs
        /// from Parameters.ActiveStakePlan, so putting the old text back on cancel does nothing
        /// more even if it raises this event again.
        /// </summary>
        private void cbStakePlan_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set only when the user declines to leave recovery mode; it blocks the final step
            // that enables the status combo and clears Inactive.
            bool cancel = false;

            // Guard: picking the plan that is already active changes nothing.
            if (cbStakePlan.Text != Parameters.ActiveStakePlan)
            {
                // Recovery staking plans cannot be used with Await Result, so the checkbox is
                // disabled for them and enabled for every other plan.
                if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(cbBetType.SelectedIndex, cbStakePlan.Text, Parameters))
                {
                    chkAwaitResult.Enabled = false;
                }
                else
                {
                    chkAwaitResult.Enabled = true;
                }

                // Recovery mode is detected in two ways: a nonzero RecoveryRace, or the Pro plan
                // with Back_Pro_RaceNo at any value other than 1.
                if (Parameters.RecoveryRace != 0 || (Parameters.ActiveStakePlan == "Pro" && Parameters.Back_Pro_RaceNo != 1))
                {
                    if (MessageBox.Show("You are currently in recovery mode.\nChanging the staking plan will exit\nrecovery mode and reset the stake.\n\nDo you want to continue?",
                        GlobalModule.programName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        // if user does not want to change plan
                        cancel = true;
                        // Restores the previous plan name so the combo matches the plan still in
                        // force.
                        cbStakePlan.Text = Parameters.ActiveStakePlan;
                    }
                    else
                    {
                        // The confirmed branch and the plain-change branch below run the same
                        // reset sequence, so a change to one should be made to both.
                        ResetSessionCounts(true);

                        Parameters.WinningRun = 0;
                        Parameters.LosingRun = 0;

                        // ActiveStakePlan is assigned before ResetStake, ResetPL, DisplayNextStake
                        // and ResetTargets, so those resets run only after the new plan is
                        // recorded.
                        Parameters.ActiveStakePlan = cbStakePlan.Text;
                        ResetStake();
                        ResetPL(true, false);
                        DisplayNextStake();
                        ResetTargets();

                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, string.Format("Staking plan changed to {0}", cbStakePlan.Text));
                        }
                    }
                }
                else
                {
                    // if just changing the staking plan
                    if (cbStakePlan.Text == "XYZ")
                    {
                        // An XYZ sequence is treated as invalid unless both the back and the lay
                        // sequence contain a '|' separator; either one failing makes both get
                        // rebuilt.
                        if (!Parameters.Back_XYZ_Sequence.Contains("|") || !Parameters.Lay_XYZ_Sequence.Contains("|"))
                        {
                            // The sequence is rebuilt first and its multipliers derived from it
                            // afterwards; the user is then warned to review the settings.
                            UpdateXYZSequence();
                            GetXYZSeqMultipliers();
                            MessageBox.Show("Invalid XYZ sequence detected and updated.\n\nPlease double check your staking plan settings!",
                                GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    ResetSessionCounts(true);

                    Parameters.WinningRun = 0;
                    Parameters.LosingRun = 0;

                    Parameters.ActiveStakePlan = cbStakePlan.Text;
                    ResetStake();
                    ResetPL(true, false);
                    DisplayNextStake();
                    ResetTargets();

                    if (Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog, string.Format("Staking plan changed to {0}", cbStakePlan.Text));
                    }
                }

                // Reached after any accepted change, with or without recovery mode. It marks the
                // plan combo with a pale yellow background and lets the status be chosen again.
                if (!cancel)
                {
                    cbStatus.Enabled = true;
                    cbStakePlan.BackColor = Color.FromArgb(255, 255, 192);
                    //reset the INACTIVE state for when the user has activated the system, the system picked up a stop, and the user reactivates
                    Parameters.Inactive = false;
                }
            }
        }

        /// <summary>
        /// Validates and applies a status change. Only a move to ACTIVE is validated; INACTIVE and
        /// STOPPED keep checkedOut true and go straight to the UI switch at the end. Every failed
        /// rule sets the combo back to "INACTIVE", shows its own warning and clears checkedOut, so
        /// the status is not stored.
        /// </summary>
        private void cbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Holds the warning text for whichever rule fails; CheckPlugins can also fill it
            // through its ref parameter.
            string msg = string.Empty;
            string tabName = string.Empty;
            // Starts true so that non-ACTIVE selections skip all validation below.
            bool checkedOut = true;

            // Every rule in this block runs only when ACTIVE is picked.
            if (cbStatus.SelectedIndex == (int)SystemStatus.Active) //ACTIVE
            {
                // first cut off any attempt to activate if the races are not loaded
                if (GlobalModule.LoadingRaces || GlobalModule.LoadRunners || !_RaceListBuilt)
                {
                    // Leaves ACTIVE while races are still loading or the race list is not built.
                    // It returns before any plugin set-up or status handling, so Parameters.Status
                    // keeps its old value.
                    cbStatus.SelectedIndex = 1;
                    System.Windows.Forms.MessageBox.Show("Please wait until all races have been loaded", GlobalModule.programName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // call into betting plugins here to ensure that everything is ready
                // do this first just in case we get the results immediately after activation!!
                InitialisePlugins();

                // The meeting count, qualifying races and the reserve, ratings, sub and FC index
                // lists are rebuilt on every activation attempt. This runs before the result of
                // the name check is acted on, so it happens even if activation later fails.
                _NumMeetings = GetNumMeetings();

                InitQualifyingRaces();

                // Fails activation if two tabs share a title; the duplicate title is passed back
                // for the message shown further down.
                checkedOut = AllUniqueNames(out tabName);

                BuildAllReserveLists();
                BuildAllRatingsLists();
                BuildAllSubLists();
                BuildAllFCIndexLists();

                if (checkedOut)
                {
                    // check snapshot and time to bet values
                    checkedOut = CheckSnapshotTime();
                    // A failed snapshot check leaves checkedOut false and shows the snapshot
                    // warning in the else branch further down.
                    if (checkedOut)
                    {
                        // check number of eligible races
                        Parameters.SessionRacesLeft = GetRacesLeftCount();

                        // The mode rules below run only when CheckLimits(false, false) returns
                        // false. When it returns true they are skipped and checkedOut stays true.
                        if (!CheckLimits(false, false))
                        {
                            // Each-way betting needs Place betting enabled, so without Place the
                            // E/W box is cleared and locked for horses and dogs separately.
                            if (!chkHorsePlace.Checked)
                            {
                                chkHorseEWBet.Checked = false;
                                chkHorseEWBet.Enabled = false;
                            }
                            if (!chkDogPlace.Checked)
                            {
                                chkDogEWBet.Checked = false;
                                chkDogEWBet.Enabled = false;
                            }

                            // TEST mode rules form an else-if chain, so only the first rule that
                            // fails is reported; the user may hit the next one on the following
                            // attempt.
                            if (cbMode.SelectedIndex == (int)Mode.TEST)
                            {
                                // TEST mode
                                if (chkHorses.Checked && cbHorseUseOdds.SelectedIndex == (int)UseOdds.BSP ||
                                    chkDogs.Checked && cbDogUseOdds.SelectedIndex == (int)UseOdds.BSP)
                                {
                                    cbStatus.EditValue = "INACTIVE";
                                    msg = "You cannot use a Use Odds setting of BSP in TEST mode.\n\nPlease adjust your settings on the Bet tab";
                                    MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    checkedOut = false;
                                }
                                else if ((chkHorses.Checked &&
                                         ((cbHorseUseOdds.SelectedIndex >= (int)UseOdds.Exact && cbHorseUseOdds.SelectedIndex <= (int)UseOdds.Profit) ||
                                          (cbHorseUseOdds.SelectedIndex >= (int)UseOdds.BSure && cbHorseUseOdds.SelectedIndex <= (int)UseOdds.BProfit))) ||
                                        (chkDogs.Checked && cbDogUseOdds.SelectedIndex >= (int)UseOdds.Exact))
                                {
                                    cbStatus.EditValue = "INACTIVE";
                                    msg = "You cannot use a Use Odds setting of Exact, Sure, Profit, BSure or BProfit in TEST mode.\n\nPlease adjust your settings on the Bet tab";
                                    MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    checkedOut = false;
                                }
                                else if ((chkHorses.Checked && cbHorseUnmatchedAction.SelectedIndex == (int)UnmatchedAction.BSP && chkHorseAllowInPlay.Checked) ||
                                         (chkDogs.Checked && cbDogUnmatchedAction.SelectedIndex == (int)UnmatchedAction.BSP && chkDogAllowInPlay.Checked))
                                {
                                    cbStatus.EditValue = "INACTIVE";
                                    msg = "You cannot use a Unmatched setting of BSP when InPlay betting is enabled.\n\nPlease adjust your settings on the Bet tab";
                                    MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    checkedOut = false;
                                }
                                else if ((chkHorses.Checked && chkHorseEWBet.Checked && chkAwaitResult.Checked) ||
                                         (chkDogs.Checked && chkDogEWBet.Checked && chkAwaitResult.Checked))
                                {
                                    cbStatus.EditValue = "INACTIVE";
                                    msg = "You cannot use Await Result with E/W betting.\n\nPlease untick Await Result in the Staking box";
                                    MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    checkedOut = false;
                                }
                                else if ((chkHorses.Checked && chkHorseSinglePass.Checked && chkHorseAllowInPlay.Checked) ||
                                         (chkDogs.Checked && chkDogSinglePass.Checked && chkDogAllowInPlay.Checked))
                                {
                                    cbStatus.EditValue = "INACTIVE";
                                    msg = "You cannot use Single Pass with InPlay betting.\n\nPlease adjust your settings on the Criteria tab";
                                    MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    checkedOut = false;
                                }
                                else if ((cbBetType.SelectedIndex == (int)BettingTypes.Back &&
                                          chkMaximiseMatching.Checked && chkHorses.Checked && cbHorseUseOdds.SelectedIndex == (int)UseOdds.Exact) ||
                                          (chkDogs.Checked && cbDogUseOdds.SelectedIndex == (int)UseOdds.Exact))
                                {
                                    cbStatus.EditValue = "INACTIVE";
                                    msg = "You cannot use Maximise Matching (General/Options tab) with a Use Odds setting of EXACT.\n\nPlease turn off Max Matching on the General/Options tab";
                                    MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    checkedOut = false;
                                }
                                else if (chkLinkSequential.Checked && !MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(cbBetType.SelectedIndex, cbStakePlan.Text, Parameters) && !chkAwaitResult.Checked)
                                {
                                    cbStatus.EditValue = "INACTIVE";
                                    msg = "You have selected Sequential linked bets in General/Advanced.\nThis can only be used with recovery staking plans or when Await Result is ticked";
                                    MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    checkedOut = false;
                                }
                            }
                            else if (cbMode.SelectedIndex == (int)Mode.LIVE)
                            {
                                // PLACE mode
                                if ((chkHorses.Checked && cbHorseUseOdds.SelectedIndex == (int)UseOdds.BSP && chkHorseDutch.Checked) ||
                                    (chkDogs.Checked && cbDogUseOdds.SelectedIndex == (int)UseOdds.BSP && chkDogDutch.Checked))
                                {
                                    cbStatus.EditValue = "INACTIVE";
                                    msg = "You cannot use a Use Odds setting of BSP with Dutch betting enabled\n\nPlease adjust your settings on the Bet tab";
                                    MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    checkedOut = false;
                                }
                                else if ((chkHorses.Checked && cbHorseUseOdds.SelectedIndex == (int)UseOdds.BSP && chkHorseAllowInPlay.Checked) ||
                                         (chkDogs.Checked && cbDogUseOdds.SelectedIndex == (int)UseOdds.BSP && chkDogAllowInPlay.Checked))
                                {
                                    cbStatus.EditValue = "INACTIVE";
                                    msg = "You cannot use a Use Odds setting of BSP when InPlay betting is enabled.\n\nPlease adjust your settings on the Bet tab";
                                    MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    checkedOut = false;
                                }
                                else
                                {
                                    // % Recovery logic
                                    if (cbStakePlan.Text == "% Recovery")
                                    {
                                        // With % Recovery, BSP odds pass only when "bet with BSP
                                        // odds" is ticked for that animal type.
                                        if ((chkHorses.Checked && cbHorseUseOdds.SelectedIndex == (int)UseOdds.BSP && !chkHorseBetWithBSPOdds.Checked) ||
                                            (chkDogs.Checked && cbDogUseOdds.SelectedIndex == (int)UseOdds.BSP && !chkDogBetWithBSPOdds.Checked))
                                        {
                                            cbStatus.EditValue = "INACTIVE";
                                            msg = "You cannot use a Use Odds setting of BSP and a staking plan of % recovery as the BSP odds are " +
                                                  "not known when the stake needs to be calculated.\n\nPlease adjust your settings on the Bet tab";
                                            MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            checkedOut = false;
                                        }
                                    }

                                    // Skipped if the % Recovery rule just failed, so at most one
                                    // LIVE warning is shown.
                                    if (checkedOut)
                                    {
                                        // lay bets can only use BSP if max liability is specified or unlimited liability is enabled
                                        if (chkLinkSequential.Checked && !MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(cbBetType.SelectedIndex, cbStakePlan.Text, Parameters) && !chkAwaitResult.Checked)
                                        {
                                            cbStatus.EditValue = "INACTIVE";
                                            msg = "You have selected Sequential linked bets in General/Advanced.\nThis can only be used with recovery staking plans or when Await Result is ticked";
                                            MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            checkedOut = false;
                                        }
                                        else
                                        {
                                            // Unparsable or empty liability text converts to 0.
                                            // That is below any positive MinimumBSPLayLiability,
                                            // so the lay BSP rule then fails unless Unlimited
                                            // Liability is ticked.
                                            double hmlim = Utils.ConvertStringToDouble(txtHorseBSPMaxLiability.Text, 0d);
                                            double dmlim = Utils.ConvertStringToDouble(txtDogBSPMaxLiability.Text, 0d);

                                            // Applies only to Lay bets using BSP odds. Each animal
                                            // type's liability is compared with the account
                                            // currency's minimum BSP lay liability, and an amount
                                            // below the minimum rejects activation.
                                            if (cbBetType.SelectedIndex == (int)BettingTypes.Lay && !chkUnlimitedLiability.Checked &&
                                                ((chkHorses.Checked && cbHorseUseOdds.SelectedIndex == (int)UseOdds.BSP &&
                                                  hmlim < GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability) ||
                                                 (chkDogs.Checked && cbDogUseOdds.SelectedIndex == (int)UseOdds.BSP &&
                                                  dmlim < GlobalModule.AccountDetails.Currency.MinimumBSPLayLiability)))
                                            {
                                                cbStatus.EditValue = "INACTIVE";
                                                msg = "You cannot use a Use Odds setting of BSP with Lay bets unless a liability is specified on the Bet tab or you select Unlimited Liability in the General Criteria\n\n" +
                                                      "Please adjust your settings";
                                                MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                checkedOut = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when CheckSnapshotTime returned false; checkedOut is already
                        // false here.
                        cbStatus.EditValue = "INACTIVE";
                        msg = "Snapshot time and bet time are inconsistent.\nThe snapshot time must be earlier than the bet time.\n\nPlease check the times on the Bet and Snapshot tabs";
                        MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // Reached when AllUniqueNames found a duplicate; tabName holds the title seen
                    // a second time.
                    cbStatus.EditValue = "INACTIVE";
                    msg = string.Format("Duplicate tab names detected! ({0})\nAll betting tabs must have unique names.\n\nDouble click on a tab name to change it", tabName);
                    MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // ok, we haven't detected any errors in the settings so now check the plugins
                if (checkedOut)
                {
                    // Plugins run only after all settings rules pass. CheckPlugins may clear
                    // checkedOut and supply its own message through the ref parameters.
                    CheckPlugins(ref checkedOut, ref msg);
                    if (!checkedOut)
                    {
                        cbStatus.EditValue = "INACTIVE";
                        MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                if (checkedOut)
                {
                    // E/W on either enabled animal type restricts the staking plan to those
                    // accepted by IsAllowableEWStakingPlan.
                    if ((chkHorses.Checked && chkHorseEWBet.Checked) || (chkDogs.Checked && chkDogEWBet.Checked))
                    {
                        if (!MIVEFEN.Utils.Utils.IsAllowableEWStakingPlan(cbStakePlan.Text))
                        {
                            cbStatus.EditValue = "INACTIVE";
                            msg = "E/W betting only supports Level Stakes and % Bank staking plans";
                            MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            checkedOut = false;
                        }
                    }
                }

                // Check the dutch type when dutching with a % Recovery staking plan
                if (checkedOut && cbStakePlan.Text == "% Recovery")
                {
                    // Horse dutching is checked first; the dog branch runs only when horses are
                    // not both enabled and dutching. Backing requires the Profit dutch type and
                    // laying requires Stake.
                    if (chkHorses.Checked && chkHorseDutch.Checked)
                    {
                        if (cbBetType.SelectedIndex == (int)BettingTypes.Back && rgHorseDutchType.SelectedIndex != (int)DutchTypes.Profit)
                        {
                            cbStatus.EditValue = "INACTIVE";
                            msg = "When dutch backing with a % Recovery staking plan, you must set the dutch type to Profit.\n\nPlease adjust your settings on the Dutch tab";
                            MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            checkedOut = false;
                        }
                        else if (cbBetType.SelectedIndex == (int)BettingTypes.Lay && rgHorseDutchType.SelectedIndex != (int)DutchTypes.Stake)
                        {
                            cbStatus.EditValue = "INACTIVE";
                            msg = "When dutch laying with a % Recovery staking plan, you must set the dutch type to Stake.\n\nPlease adjust your settings on the Dutch tab";
                            MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            checkedOut = false;
                        }
                    }
                    else if (chkDogs.Checked && chkDogDutch.Checked)
                    {
                        if (cbBetType.SelectedIndex == (int)BettingTypes.Back && rgDogDutchType.SelectedIndex != (int)DutchTypes.Profit)
                        {
                            cbStatus.EditValue = "INACTIVE";
                            msg = "When dutch backing with a % Recovery staking plan, you must set\nthe dutch type to Profit.\n\nPlease adjust your settings on the Dutch tab";
                            MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            checkedOut = false;
                        }
                        else if (cbBetType.SelectedIndex == (int)BettingTypes.Lay && rgDogDutchType.SelectedIndex != (int)DutchTypes.Stake)
                        {
                            cbStatus.EditValue = "INACTIVE";
                            msg = "When dutch laying with a % Recovery staking plan, you must set the dutch type to Stake.\n\nPlease adjust your settings on the Dutch tab";
                            MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            checkedOut = false;
                        }
                    }
                }
            }

            // True for INACTIVE and STOPPED picks, and for ACTIVE only when every rule above
            // passed.
            if (checkedOut)
            {
                // Stored before the switch. The reload-needed branch below overwrites it with
                // Inactive.
                Parameters.Status = cbStatus.SelectedIndex;

                switch (cbStatus.SelectedIndex)
                {
                    case (int)SystemStatus.Active: // ACTIVE

                        // we allow activation if reloading is not needed
                        if (!btnReloadRaces.Enabled)
                        {
                            // ACTIVE locks the mode, bet type, stake and limit controls, both
                            // reset buttons, the animal checkboxes and row focus highlighting, and
                            // hides the race info panel.
                            cbStatus.BackColor = Color.ForestGreen;

                            // reload is not needed so we can set the WasActive bit to true
                            // WasActive is set to true after the LoadingTabs so that we don't
                            // accidentally activate on start up!
                            if (!GlobalModule.NoAutoActivation)
                            {
                                Parameters.WasActive = true;
                            }

                            Parameters.WasStopped = false;
                            btnViewLog.Focus();
                            labMode.Enabled = false;
                            cbMode.Enabled = false;
                            labBetType.Enabled = false;
                            cbBetType.Enabled = false;
                            tcStakeAndLimits.Enabled = false;
                            tpSessionLimits.PageEnabled = false;
                            btnResetStake.Enabled = false;
                            btnResetAll.Enabled = false;
                            gvRaces.OptionsSelection.EnableAppearanceFocusedRow = false;
                            chkHorses.Enabled = false;
                            chkDogs.Enabled = false;
                            panRaceInfo.Visible = false;

                            // Settings are saved through the SaveSettings event only once
                            // initialisation has completed.
                            if (InitialiseComplete)
                            {
                                SaveSettingsEventArgs args = new SaveSettingsEventArgs("");
                                OnSaveSettings(args);
                            }

                            if ((Criteria.Horses.SelectionType == (int)SelectionType.Manual) ||
                                (Criteria.Dogs.SelectionType == (int)SelectionType.Manual))
                            {
                                // save the users manual selections
                                if (chkAuto.Checked && !_NoSave && SystemHasSelections())
                                {
                                    string selFile = String.Format("{0}\\Selections\\{1}_{2:yyyyMMdd}.csv",
                                                   System.Windows.Forms.Application.StartupPath, this.Parent.Text, GlobalModule.loadDate);

                                    SaveSelections(selFile, false);
                                }
                            }

                            // check if we need to hide all but the selected races
                            if (CanHideNonSelectedRaces())
                            {
                                HideNonSelectedRaces(chkAutoHide.Checked);
                            }

                            if (Parameters.LogDebug)
                            {
                                Utils.LogDebug(DebugLog, String.Format("Betting types set to {0}", GetSelectionTypeString()));
                                Utils.LogDebug(DebugLog, "Status set to ACTIVE");

                                // For XYZ plans the log records the back or lay sequence state,
                                // chosen by the stored bet type: anything other than Back logs the
                                // lay values.
                                if (Parameters.ActiveStakePlan == "XYZ")
                                {
                                    if (Parameters.BetType == (int)BettingTypes.Back)
                                    {
                                        Utils.LogDebug(DebugLog, String.Format("XYZ Sequence:{0} OnWin:{1} OnLoss:{2} NoReset:{3} Index:{4}",
                                            Parameters.Back_XYZ_Sequence, Parameters.Back_XYZ_OnWin, Parameters.Back_XYZ_OnLoss, Parameters.Back_XYZ_NoReset, Parameters.Back_XYZ_SeqIndex));
                                    }
                                    else
                                    {
                                        Utils.LogDebug(DebugLog, String.Format("XYZ Sequence:{0} OnWin:{1} OnLoss:{2} NoReset:{3} Index:{4}",
                                            Parameters.Lay_XYZ_Sequence, Parameters.Lay_XYZ_OnWin, Parameters.Lay_XYZ_OnLoss, Parameters.Lay_XYZ_NoReset, Parameters.Lay_XYZ_SeqIndex));
                                    }
                                }

                                // log the criteria and parameters
                                Utils.LogDebug(DebugLog, String.Format("Criteria:\r\n{0}", StringCompressor.CompressString(Utils.BetCriteriaToString(Criteria))));
                                // Criteria and parameters are logged as compressed strings, not
                                // plain text.
                                Utils.LogDebug(DebugLog, String.Format("Parameters:\r\n{0}", StringCompressor.CompressString(Utils.BetParametersToString(Parameters))));
                            }

                            // Cleared after each successful activation, so a _NoSave set earlier
                            // applies to only one activation.
                            _NoSave = false;
                        }
                        else
                        {
                            // Refusal path: the status is forced to Inactive, WasActive is cleared
                            // and the combo text is set back.
                            Parameters.Status = (int)SystemStatus.Inactive;
                            Parameters.WasActive = false;
                            cbStatus.Text = "INACTIVE";

                            msg = "You have changed the betting criteria and need to reload the race grid.\n\nPlease click on the Reload Races button in the Betting Criteria area.";
                            MessageBox.Show(msg, GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // Called on both activation paths, whether the reload was needed or not.
                        UpdateUnreachableResult();
                        break;

                    // INACTIVE undoes the ACTIVE lockout, except for the session limits page
                    // handled on the next line.
                    case (int)SystemStatus.Inactive: // INACTIVE
                        cbStatus.BackColor = Color.White;
                        btnViewLog.Focus();
                        labMode.Enabled = true;
                        cbMode.Enabled = true;
                        labBetType.Enabled = true;
                        cbBetType.Enabled = true;
                        tcStakeAndLimits.Enabled = true;

                        // The session limits page is enabled only when the stop/start action is
                        // something other than NoAction.
                        tpSessionLimits.PageEnabled = (cbAction.SelectedIndex != (int)StopStart.NoAction);

                        btnResetStake.Enabled = true;
                        btnResetAll.Enabled = true;
                        gvRaces.OptionsSelection.EnableAppearanceFocusedRow = true;
                        chkHorses.Enabled = true;
                        chkDogs.Enabled = true;
                        panRaceInfo.Visible = true;

                        // if we're not loading the settings from file, then reset the WasActive bit
                        // if we are, we want to track the value read in from the file!
                        if (!GlobalModule.LoadingTabs)
                        {
                            Parameters.WasActive = false;
                        }

                        // if we're not loading the settings from file, then reset the WasStopped bit
                        // if we are, we want to track the value read in from the file!
                        if (!GlobalModule.LoadingTabs)
                        {
                            Parameters.WasStopped = false;
                        }

                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, "Status set to INACTIVE");
                        }
                        // Called with false, unlike activation, which passes the Auto Hide
                        // setting.
                        HideNonSelectedRaces(false);

                        break;

                    // STOPPED locks the same controls as ACTIVE but leaves both reset buttons
                    // enabled.
                    case (int)SystemStatus.Stopped: // STOPPED
                        cbStatus.BackColor = Color.Red;

                        // set WasStopped to true so that on restarting we know that we should be ACTIVE
                        // WasStopped is set to true after the LoadingTabs so that we don't
                        // accidentally stop on start up!
                        Parameters.WasStopped = true;

                        btnViewLog.Focus();
                        labMode.Enabled = false;
                        cbMode.Enabled = false;
                        labBetType.Enabled = false;
                        cbBetType.Enabled = false;
                        tcStakeAndLimits.Enabled = false;
                        tpSessionLimits.PageEnabled = false;
                        btnResetStake.Enabled = true;
                        btnResetAll.Enabled = true;
                        gvRaces.OptionsSelection.EnableAppearanceFocusedRow = false;
                        chkHorses.Enabled = false;
                        chkDogs.Enabled = false;
                        panRaceInfo.Visible = false;

                        if (Parameters.LogDebug)
                        {
                            Utils.LogDebug(DebugLog, "Status set to STOPPED");
                        }
                        break;
                }
            }

            // Focus moves to View Log on every path, including failed activations.
            btnViewLog.Focus();

        }

        /// <summary>
        /// Returns false when, for an enabled animal type with Steamer or Drifter on, the first
        /// snapshot is "before the off" and its CalculateBetTime value is not greater than that of
        /// the time-to-bet. Equal settings fail because the test is &lt;=. Horses are checked first
        /// and a horse failure returns at once without checking dogs. Snapshot types other than
        /// BeforeTheOff are not checked.
        /// </summary>
        private bool CheckSnapshotTime()
        {
            bool checkedOut = true;
            int steamerSs, timeToBetSs;

            if (chkHorses.Checked)
            {
                // check for Steamer/Drifter where Snap1 is 'before the off'
                if (chkHorseSteamerEnabled.Checked || chkHorseDrifterEnabled.Checked)
                {
                    steamerSs = CalculateBetTime((int)spinHorseSnap1Mins.Value, (int)spinHorseSnap1Secs.Value);
                    timeToBetSs = CalculateBetTime((int)spinHorseTimeToBetMins.Value, (int)spinHorseTimeToBetSecs.Value);

                    if (rgHorseSnap1Type.SelectedIndex == (int)SnapshotType.BeforeTheOff)
                    {
                        if (steamerSs <= timeToBetSs)
                        {
                            return (false);
                        }
                    }
                }
            }

            if (chkDogs.Checked)
            {
                if (chkDogSteamerEnabled.Checked || chkDogDrifterEnabled.Checked)
                {
                    steamerSs = CalculateBetTime((int)spinDogSnap1Mins.Value, (int)spinDogSnap1Secs.Value);
                    timeToBetSs = CalculateBetTime((int)spinDogTimeToBetMins.Value, (int)spinDogTimeToBetSecs.Value);

                    if (rgDogSnap1Type.SelectedIndex == (int)SnapshotType.BeforeTheOff)
                    {
                        if (steamerSs <= timeToBetSs)
                        {
                            return (false);
                        }
                    }
                }
            }

            // checkedOut is never changed, so reaching here always returns true.
            return (checkedOut);
        }

        /// <summary>
        /// Scans every betting system's Criteria.Title, this tab included, in array order and stops
        /// at the first title already seen. For titles A, B, A it fails at the third entry and
        /// reports "A". List.Contains uses ordinal string equality, so "A" and "a" count as
        /// different. An empty array returns true with an empty name.
        /// </summary>
        private bool AllUniqueNames(out string duplicateTabName)
        {
            bool ok = true;
            List<string> tabNames = new List<string>();
            duplicateTabName = string.Empty;

            for (int i = 0; ok && i < GlobalModule.bettingSystems.Length; i++)
            {
                if (!tabNames.Contains(GlobalModule.bettingSystems[i].Criteria.Title))
                {
                    tabNames.Add(GlobalModule.bettingSystems[i].Criteria.Title);
                }
                else
                {
                    ok = false;
                    duplicateTabName = GlobalModule.bettingSystems[i].Criteria.Title;
                }
            }

            return (ok);
        }

        /// <summary>
        /// Returns the number of the highest enabled horse range checkbox, not how many are
        /// enabled. With boxes 2 and 5 ticked, the later test overwrites the earlier one and the
        /// result is 5. Returns 0 when none are ticked. Horse ranges go up to 10.
        /// </summary>
        private int GetTopHorseRange()
        {
            int range = 0;

            if (chkHorse1RangeEnabled.Checked) { range = 1; }
            if (chkHorse2RangeEnabled.Checked) { range = 2; }
            if (chkHorse3RangeEnabled.Checked) { range = 3; }
            if (chkHorse4RangeEnabled.Checked) { range = 4; }
            if (chkHorse5RangeEnabled.Checked) { range = 5; }
            if (chkHorse6RangeEnabled.Checked) { range = 6; }
            if (chkHorse7RangeEnabled.Checked) { range = 7; }
            if (chkHorse8RangeEnabled.Checked) { range = 8; }
            if (chkHorse9RangeEnabled.Checked) { range = 9; }
            if (chkHorse10RangeEnabled.Checked) { range = 10; }

            return (range);
        }

        /// <summary>
        /// Same scheme as GetTopHorseRange for the dog ranges, which go up to 8; returns 0 when
        /// none are ticked.
        /// </summary>
        private int GetTopDogRange()
        {
            int range = 0;

            if (chkDog1RangeEnabled.Checked) { range = 1; }
            if (chkDog2RangeEnabled.Checked) { range = 2; }
            if (chkDog3RangeEnabled.Checked) { range = 3; }
            if (chkDog4RangeEnabled.Checked) { range = 4; }
            if (chkDog5RangeEnabled.Checked) { range = 5; }
            if (chkDog6RangeEnabled.Checked) { range = 6; }
            if (chkDog7RangeEnabled.Checked) { range = 7; }
            if (chkDog8RangeEnabled.Checked) { range = 8; }

            return (range);
        }

        /// <summary>
        /// Same highest-enabled-box scheme for the eight dog trap ranges; for example, traps 1 and
        /// 6 ticked give 6.
        /// </summary>
        private int GetTopDogTrapRange()
        {
            int range = 0;

            if (chkDogTrap1RangeEnabled.Checked) { range = 1; }
            if (chkDogTrap2RangeEnabled.Checked) { range = 2; }
            if (chkDogTrap3RangeEnabled.Checked) { range = 3; }
            if (chkDogTrap4RangeEnabled.Checked) { range = 4; }
            if (chkDogTrap5RangeEnabled.Checked) { range = 5; }
            if (chkDogTrap6RangeEnabled.Checked) { range = 6; }
            if (chkDogTrap7RangeEnabled.Checked) { range = 7; }
            if (chkDogTrap8RangeEnabled.Checked) { range = 8; }

            return (range);
        }

        /// <summary>
        /// Builds the "horse / dog" selection-type text for the debug log, for example "MANUAL /
        /// AUTO". Any SelectionType value other than Manual or Automatic shows as "UNKNOWN".
        /// </summary>
        private string GetSelectionTypeString()
        {
            string hrse = string.Empty;
            string dog = string.Empty;

            switch (Criteria.Horses.SelectionType)
            {
                case (int)SelectionType.Manual:
                    hrse = "MANUAL";
                    break;
                case (int)SelectionType.Automatic:
                    hrse = "AUTO";
                    break;
                default:
                    hrse = "UNKNOWN";
                    break;
            }

            switch (Criteria.Dogs.SelectionType)
            {
                case (int)SelectionType.Manual:
                    dog = "MANUAL";
                    break;
                case (int)SelectionType.Automatic:
                    dog = "AUTO";
                    break;
                default:
                    dog = "UNKNOWN";
                    break;
            }

            return (string.Format("{0} / {1}", hrse, dog));
        }
    }
}

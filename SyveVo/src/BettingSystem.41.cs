/*
 * Keeps the betting control's screen in step with race and criteria state: it builds the Today's
 * Races caption, enables or greys out the runner grid and the dog and horse ranking editors for
 * the chosen selection mode, and lays out the result grid's columns. It also reacts to market
 * events. A runner flagged as a non-runner has its reserve and rating cleared, then the reserve,
 * ratings, substitution and forecast lists are rebuilt before a reserve is promoted in its place.
 * Bet statuses are refreshed by looking each bet reference up in the exchange's matched,
 * unmatched, lapsed and void lists in that order. The local Races list is indexed by race index
 * (or grid row handle), while GlobalModule.TodaysBetfairRaces is indexed by race number, so the
 * two indexes must not be swapped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MIVEFEN.Data;
using PelmeLin;
using TelteDex;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using Newtonsoft.Json;

namespace SyveVo
{
	public partial class BettingSystem: XtraUserControl
	{
        /// <summary>
        /// Rebuilds the races group caption from the pending back and lay bet values and the lock
        /// state, and leaves the caption untouched while Parameters is null.
        /// </summary>
        public void UpdateDebugStatus()
        {
            // Stays empty unless a result is awaited, so an unlocked caption ends with a trailing
            // space.
            var s = string.Empty;
            if (Parameters == null)
                return;
            if (Parameters.AwaitingResult)
                s = "(LOCKED: " + Parameters.ActiveBetMarket + ")";
            // An empty back or lay value is shown as 0. For example, back "" and lay "2" while
            // awaiting result on market M gives "Todays Races [0,2] (LOCKED: M)".
            gcTodaysRaces.Text = "Todays Races" + $" [{(Parameters.PlacingBackBets == string.Empty ? "0" : Parameters.PlacingBackBets)},{(Parameters.PlacingLayBets == string.Empty ? "0" : Parameters.PlacingLayBets)}] {s}";
		}


        /// <summary>
        /// Selection index 0 enables the runner grid with pale yellow rows and hides the activation
        /// label. Any other index disables the grid, greys its rows and shows the label. The grid
        /// is only restyled when Races is null or the focused race is greyhound racing, so a
        /// focused horse race keeps its current styling. The dog text boxes follow the mode
        /// whatever race is focused.
        /// </summary>
        private void UpdateDogRankingUI()
        {
            // The grid row handle is used directly as an index into Races; a negative handle (no
            // focused row) fails the bounds check below and leaves the grid alone.
            var n = gvRaces.FocusedRowHandle;
            if (rgDogSelectionType.SelectedIndex == 0)
            {
                if (Races == null)
                {
                    labRunnerGridActivation.Visible = false;
                    gcRunners.Enabled = true;
                    gvRunners.Appearance.Row.BackColor = Color.FromArgb(255, 255, 192);
                    gvRunners.Appearance.Row.ForeColor = Color.Empty;
                }
                else if (n >= 0 && n < Races.Count && Races[n].Sport == Sports.GreyhoundRacing)
                {
                    labRunnerGridActivation.Visible = false;
                    gcRunners.Enabled = true;
                    gvRunners.Appearance.Row.BackColor = Color.FromArgb(255, 255, 192);
                    gvRunners.Appearance.Row.ForeColor = Color.Empty;
                }
                txtDogAllowableRanking.Enabled = true;
                txtDogCondSelect.Enabled = true;
                txtDogMinRating.Enabled = true;
                txtDogMaxRating.Enabled = true;
                // Both branches apply the same rule: the ranking options group is disabled only
                // when the auto sub-type is index 1.
                if (rgDogAutoSubType.SelectedIndex != 1)
                {
                    gcDogRankingOptions.Enabled = true;
                }
                else
                    gcDogRankingOptions.Enabled = false;
            }
            else
            {
                if (Races == null)
                {
                    labRunnerGridActivation.Visible = true;
                    gcRunners.Enabled = false;
                    gvRunners.Appearance.Row.BackColor = Color.WhiteSmoke;
                    gvRunners.Appearance.Row.ForeColor = Color.Silver;
                }
                else if (n >= 0 && n < Races.Count && Races[n].Sport == Sports.GreyhoundRacing)
                {
                    labRunnerGridActivation.Visible = true;
                    gcRunners.Enabled = false;
                    gvRunners.Appearance.Row.BackColor = Color.WhiteSmoke;
                    gvRunners.Appearance.Row.ForeColor = Color.Silver;
                }
                txtDogAllowableRanking.Enabled = false;
                txtDogCondSelect.Enabled = false;
                txtDogMinRating.Enabled = false;
                txtDogMaxRating.Enabled = false;
                if (rgDogAutoSubType.SelectedIndex != 1)
                {
                    gcDogRankingOptions.Enabled = true;
                }
                else
                    gcDogRankingOptions.Enabled = false;
            }
       }

        /// <summary>
        /// For any selection type other than 0, the OR checkbox drives both the enabled and the
        /// checked state of the three rating checkboxes, so unchecking it also unchecks them. Index
        /// 0 re-enables everything but keeps whatever checked states were set.
        /// </summary>
        private void UpdateHorseRatingUI()
        {
            if (rgHorseSelectionType.SelectedIndex != 0)
            {
                chkHorseUseRatings.Enabled = chkHorseOR.Checked;
                chkHorseUseRatings.Checked = chkHorseOR.Checked;
                chkHorseReorderRatings.Enabled = chkHorseOR.Checked;
                chkHorseReorderRatings.Checked = chkHorseOR.Checked;
                chkHorseOrderRatingsHToL.Enabled = chkHorseOR.Checked;
                chkHorseOrderRatingsHToL.Checked = chkHorseOR.Checked;
                txtHorseMinRating.Enabled = chkHorseOR.Checked;
                txtHorseMaxRating.Enabled = chkHorseOR.Checked;

                // When OR is checked and the max rating reads as 0 (the fallback passed to
                // CheckInt), the max defaults to 220 so the rating range is not left at zero.
                var i = Utils.CheckInt(txtHorseMaxRating.Text, 0);
                if (chkHorseOR.Checked && i == 0)
                {
                    txtHorseMaxRating.Text = "220";
                }
            }
            else
            {
                // Only enabled states are restored here; the checked states of the three rating
                // checkboxes stay as the user last left them.
                chkHorseUseRatings.Enabled = true;
                chkHorseReorderRatings.Enabled = true;
                chkHorseOrderRatingsHToL.Enabled = true;
                txtHorseMinRating.Enabled = true;
                txtHorseMaxRating.Enabled = true;
            }
        }

        /// <summary>
        /// The horse counterpart of the dog ranking update, with the same grid styling rules but
        /// restyling only when the focused race is horse racing. In addition, the auto ranking
        /// group is enabled only outside mode 0. Sub-type 0 enables the options with live odds,
        /// sub-type 1 disables the whole options group, and any other sub-type enables the options
        /// but disables the live odds checkbox.
        /// </summary>
        private void UpdateHorseRankingUI()
        {
            var n = gvRaces.FocusedRowHandle;
            if (rgHorseSelectionType.SelectedIndex == 0)
            {
                if (Races == null)
                {
                    labRunnerGridActivation.Visible = false;
                    gcRunners.Enabled = true;
                    gvRunners.Appearance.Row.BackColor = Color.FromArgb(255, 255, 192);
                    gvRunners.Appearance.Row.ForeColor = Color.Empty;
                }
                else if (n >= 0 && n < Races.Count && Races[n].Sport == Sports.HorseRacing)
                {
                    labRunnerGridActivation.Visible = false;
                    gcRunners.Enabled = true;
                    gvRunners.Appearance.Row.BackColor = Color.FromArgb(255, 255, 192);
                    gvRunners.Appearance.Row.ForeColor = Color.Empty;
                }

                // In mode 0 the allowable ranking and conditional selection boxes are editable and
                // the auto ranking group is off.
                gcHorseAutoRanking.Enabled = false;
                txtHorseAllowableRanking.Enabled = true;
                txtHorseCondSelect.Enabled = true;
                if (rgHorseAutoSubType.SelectedIndex == 0)
                {
                    gcHorseRankingOptions.Enabled = true;
                    chkHorseRankWithLiveOdds.Enabled = true;
                }
                else if (rgHorseAutoSubType.SelectedIndex == 1)
                {
                    gcHorseRankingOptions.Enabled = false;
                }
                else
                {
                    gcHorseRankingOptions.Enabled = true;
                    chkHorseRankWithLiveOdds.Enabled = false;
                }
            }
            else
            {
                if (Races == null)
                {
                    labRunnerGridActivation.Visible = true;
                    gcRunners.Enabled = false;
                    gvRunners.Appearance.Row.BackColor = Color.WhiteSmoke;
                    gvRunners.Appearance.Row.ForeColor = Color.Silver;
                }
                else if (Races != null && n >= 0 && n < Races.Count && Races[n].Sport == Sports.HorseRacing)
                {
                    labRunnerGridActivation.Visible = true;
                    gcRunners.Enabled = false;
                    gvRunners.Appearance.Row.BackColor = Color.WhiteSmoke;
                    gvRunners.Appearance.Row.ForeColor = Color.Silver;
                }

                gcHorseAutoRanking.Enabled = true;

                // In the other modes the allowable ranking box is editable only while all runners
                // is checked, and conditional selection is always locked.
                txtHorseAllowableRanking.Enabled = chkHorseAllRunners.Checked;
                txtHorseCondSelect.Enabled = false;
                if (rgHorseAutoSubType.SelectedIndex == 0)
                {
                    gcHorseRankingOptions.Enabled = true;
                    chkHorseRankWithLiveOdds.Enabled = true;
                }
                else if (rgHorseAutoSubType.SelectedIndex == 1)
                {
                    gcHorseRankingOptions.Enabled = false;
                }
                else
                {
                    gcHorseRankingOptions.Enabled = true;
                    chkHorseRankWithLiveOdds.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This event handler is called when a runner is marked as a non-runner in the betting system
        /// </summary>
        /// <param name="nRace"></param>
        /// <param name="nSelectionID"></param>
        public void UpdateNonRunner(int nRace, long nSelectionID)
        {
            // nRace is a race number; it is mapped to the local race index inside the helper.
            UpdateReservesAfterNonRunner(nRace, nSelectionID);
        }

        /// <summary>
        /// This event handler is called when the Bet status is raised as updated for the specific race
        /// </summary>
        /// <param name="nRace"></param>
        public void UpdateBetStatuses(int nRace)
        {
            //Update the bet statuses for the race bets in the Betting system
            var nIndex = GetRaceIndexByRaceNo(nRace);
            // Race numbers that are not in Races are ignored.
            if (nIndex >= 0)
            {
                for (var i = 0; i < Races[nIndex].Bets.Count; i++)
                {
                    // Test-mode bets are skipped, so their status is never overwritten from the
                    // exchange lists.
                    if (!Races[nIndex].Bets[i].TestMode)
                    {
                        //Check for matched first
                        var nBet = Utils.GetMatchedBetIndex(nRace, Races[nIndex].Bets[i].BetReference);
                        if (nBet >= 0)
                        {
                            // Matched status is copied from the exchange record, which is looked
                            // up by race number, while the local bet is reached through the race
                            // index.
                            Races[nIndex].Bets[i].BetMatchedStatus = ((TBEBet)GlobalModule.TodaysBetfairRaces[nRace].MatchedBets[nBet]).BetMatchedStatus;
                            if (GlobalModule.LogErrors)
                                Utils.LogDebug(DebugLog, $"{nRace}: Updated bet status for bet {Races[nIndex].Bets[i].BetReference} to {Races[nIndex].Bets[i].BetMatchedStatus}");
                        }
                        else
                        {
                            //Check for unmatched
                            nBet = Utils.GetUnmatchedBetIndex(nRace, Races[nIndex].Bets[i].BetReference);
                            // Later lists are only searched when the earlier ones miss, so a
                            // reference present in several lists takes the status of the first
                            // list that has it.
                            if (nBet >= 0)
                            {
                                Races[nIndex].Bets[i].BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                                if (GlobalModule.LogErrors)
                                    Utils.LogDebug(DebugLog, $"{nRace}: Updated bet status for bet {Races[nIndex].Bets[i].BetReference} to {Races[nIndex].Bets[i].BetMatchedStatus}");
                            }
                            else
                            {
                                //Check for lapsed
                                nBet = Utils.GetLapsedBetIndex(nRace, Races[nIndex].Bets[i].BetReference);
                                if (nBet >= 0)
                                {
                                    Races[nIndex].Bets[i].BetMatchedStatus = TBEBetMatchedStatus.Lapsed;
                                    if (GlobalModule.LogErrors)
                                        Utils.LogDebug(DebugLog, $"{nRace}: Updated bet status for bet {Races[nIndex].Bets[i].BetReference} to {Races[nIndex].Bets[i].BetMatchedStatus}");
                                }
                                else
                                {
                                    //Check for void
                                    nBet = Utils.GetVoidBetIndex(nRace, Races[nIndex].Bets[i].BetReference);
                                    if (nBet >= 0)
                                    {
                                        Races[nIndex].Bets[i].BetMatchedStatus = TBEBetMatchedStatus.Void;
                                        if (GlobalModule.LogErrors)
                                            Utils.LogDebug(DebugLog, $"{nRace}: Updated bet status for bet {Races[nIndex].Bets[i].BetReference} to {Races[nIndex].Bets[i].BetMatchedStatus}");
                                    }
                                    else
                                    {
                                        // A reference found in none of the four lists is set to
                                        // Unmatched and logged as unknown.
                                        Races[nIndex].Bets[i].BetMatchedStatus = TBEBetMatchedStatus.Unmatched;
                                        if (GlobalModule.LogErrors)
                                            Utils.LogDebug(DebugLog, $"{nRace}: Updated bet status for unknown bet {Races[nIndex].Bets[i].BetReference} to {Races[nIndex].Bets[i].BetMatchedStatus}");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the runner in the exchange market info for race number nRace by selection ID and
        /// returns its removal time, or nullDate when the runner is not found.
        /// </summary>
        private DateTime? GetTimeRemoved(int nRace, long nSelectionID)
        {
            var nIndex = GetRunnerIndex2ByID(nRace, nSelectionID);
            if (nIndex >= 0)
            {
                return GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[nIndex].TimeRemoved;
            }
            return nullDate;
        }

        private void UpdateReservesAfterNonRunner(int nRace, long nSelectionID)
        {
            // Resolves the race index first; the runner lookup below then takes that index, unlike
            // GetTimeRemoved, which takes the race number.
            var nIndex = GetRaceIndexByRaceNo(nRace);
            if (nIndex >= 0)
            {
                var runnerIndex = GetRunnerIndex3ByID(nIndex, nSelectionID);
                if (runnerIndex >= 0)
                {
                    // Sports other than horse and greyhound racing leave useRatings false.
                    bool useRatings = false;
                    if (Races[nIndex].Sport == Sports.HorseRacing)
                    {
                        useRatings = Criteria.Horses.UseRatings;
                    }
                    else if (Races[nIndex].Sport == Sports.GreyhoundRacing)
                    {
                        useRatings = Criteria.Dogs.UseRatings;
                    }

                    //Log it
                    Utils.LogDebug(DebugLog, $"Runner flagged as Non-Runner - {Races[nIndex].Runners[runnerIndex].SelectionID} [{Races[nIndex].Runners[runnerIndex].Name}]");
                    // Flags the runner, records when it was removed and clears its reserve before
                    // any list is rebuilt, so the rebuilds see it as withdrawn.
                    Races[nIndex].Runners[runnerIndex].NonRunner = true;
                    Races[nIndex].Runners[runnerIndex].TimeRemoved = GetTimeRemoved(nRace, nSelectionID);
                    Races[nIndex].Runners[runnerIndex].Reserve = 0;

                    if (useRatings)
                    {
                        GetRatings(nIndex);
                    }
                    // Rating is zeroed after the ratings are read, and ReorderRatings never
                    // reselects a runner whose rating is 0.
                    Races[nIndex].Runners[runnerIndex].Rating = 0;
                    // Greyhound races use the dog high-to-low order flag, and every other sport
                    // uses the horse flag.
                    var reverseRatings = (Races[nIndex].Sport == Sports.GreyhoundRacing ? Criteria.Dogs.OrderRatingsHToL : Criteria.Horses.OrderRatingsHToL);
                    
                    //Update Reserve list
                    BuildReserveList(nIndex);

                    //Update Ratings list
                    BuildRatingsList(nIndex, reverseRatings);

                    //Update Substitution list
                    BuildSubList(nIndex);

                    //Update Forecast List
                    BuildFCIndexList(nIndex);

                    // Deselection and reserve promotion run only after all four lists have been
                    // rebuilt with this runner marked as a non-runner.
                    if (Races[nIndex].Runners[runnerIndex].Selected)
                    {
                        Utils.LogDebug(DebugLog, $"Runner deselected - {Races[nIndex].Runners[runnerIndex].SelectionID} [{Races[nIndex].Runners[runnerIndex].Name}]");
                        Races[nIndex].Runners[runnerIndex].Selected = false;
                        PromoteReserve(nIndex);
                    }

                    //Refresh the runners window
                    gvRunners.RefreshData();
                }
            }
        }

        /// <summary>
        /// When bCheckRatings is set and oldRatings is not null, selects every runner whose
        /// non-zero rating appears in oldRatings and deselects all others. It then refreshes the
        /// selected runners list without reordering and empties oldRatings, which also empties the
        /// caller's list. For example, oldRatings {90, 0} with runner ratings 90, 85 and 0 selects
        /// only the first runner.
        /// </summary>
        private void ReorderRatings(int nIndex, bool bCheckRatings, List<long> oldRatings)
        {
            //Reorder the runner ratings
            if (bCheckRatings)
            {
                if (oldRatings != null)
                {
                    for (var j = 0; j < Races[nIndex].Runners.Count; j++)
                    {
                        // The zero check keeps unrated runners out, even when 0 is one of the old
                        // ratings.
                        if (oldRatings.Contains(Races[nIndex].Runners[j].Rating) && Races[nIndex].Runners[j].Rating != 0)
                        {
                            Races[nIndex].Runners[j].Selected = true;
                        }
                        else
                        {
                            Races[nIndex].Runners[j].Selected = false;
                        }
                    }

                    //Update Selected Runners list, but don't order
                    UpdateSelectedRunners(nIndex, true);
                    oldRatings.Clear();
                }
            }
        }

        /// <summary>
        /// Collects the distinct ratings of the selected runners. It returns null rather than an
        /// empty list when Runners is null or no runner is selected. For example, selected ratings
        /// 90, 90 and 85 give [90, 85].
        /// </summary>
        private List<long> GetRatings(int nIndex)
        {
            List<long> result = null;
            if (Races[nIndex].Runners == null)
                return result;
            for (var i = 0; i < Races[nIndex].Runners.Count; i++)
            {
                if (Races[nIndex].Runners[i].Selected)
                {
                    if (result == null)
                        result = new List<long>();

                    if (!result.Contains(Races[nIndex].Runners[i].Rating))
                        result.Add(Races[nIndex].Runners[i].Rating);
                }
            }
            return result;
        }

        /// <summary>
        /// Toggle the visibility of the display limit count panels (dependent upon the status of the Display Limit Counts radio button
        /// </summary>
        /// <param name="status">Status of radio button or form.ActiveControl</param>
        public void UpdateDisplayLimitCounts(bool status)
        {
            // The linked counts panel follows status only when limits are linked and is hidden
            // otherwise; Parameters is read without a null check.
            panCounts.Visible = status;
            if (Parameters.LinkLimits)
            {
                panLinkedCounts.Visible = status;
            }
            else
            {
                panLinkedCounts.Visible = false;
            }
        }

        /// <summary>
        /// Toggle the visibility of all columns in the results grid not needed in their current mode
        /// </summary>
        /// <param name="status"></param>
        /// <param name="advStatus"></param>
        public void UpdateOverrides(bool status, bool advStatus)
        {
            // vIndex gives each column that is shown the next consecutive visible position, so the
            // order of the assignments below sets the order of the columns on screen.
            int vIndex = 0;
            // Before initialisation completes, the column layout is left unchanged.
            if (InitialiseComplete)
            {
                this.gcRunnerIncluded.VisibleIndex = vIndex++;
                this.gcRunnerIncluded.Visible = true;
                this.gcRunnerName.VisibleIndex = vIndex++;
                this.gcRunnerName.Visible = true;
                this.gcMustRun.VisibleIndex = vIndex++;
                this.gcMustRun.Visible = true;

                // With status false, only four columns stay visible: included, name, must run and
                // FC odds, at positions 0 to 3.
                if (!status)
                {
                    this.gcFCOdds.VisibleIndex = vIndex++;
                    this.gcFCOdds.Visible = true;

                    this.gcReserve.Visible = false;
                    this.gcStakeOverride.Visible = false;

                    this.gcLiability.Visible = false;
                    this.gcBSPLiability.Visible = false;
                    this.gcBSPLimit.Visible = false;

                    this.gcUnits.Visible = false;
                    this.gcMinRunners.Visible = false;
                    this.gcMaxRunners.Visible = false;
                    this.gcMinOdds.Visible = false;
                    this.gcMaxOdds.Visible = false;

                    this.gcLiveOdds.Visible = false;
                    this.gcUseOdds.Visible = false;
                    this.gcExactOdds.Visible = false;
                    this.gcReverse.Visible = false;
                    this.gcRatingValue.Visible = false;
                    this.gcRank.Visible = false;
                    this.gcMinWinOdds.Visible = false;
                    this.gcMaxWinOdds.Visible = false;
                    this.gcMinPlaceOdds.Visible = false;
                    this.gcMaxPlaceOdds.Visible = false;
                    this.gcCondSelection.Visible = false;
                    this.gcSubstitute.Visible = false;
                    this.gcUserFC.Visible = false;
                }
                else
                {
                    // In this branch status is true, so every column assigned status here is
                    // shown. With advStatus false, the last visible column is max odds at position
                    // 13; with advStatus true, the thirteen advanced columns follow at positions
                    // 14 to 26.
                    this.gcFCOdds.VisibleIndex = vIndex++;
                    this.gcFCOdds.Visible = true;
                    this.gcReserve.VisibleIndex = vIndex++;
                    this.gcReserve.Visible = status;
                    this.gcStakeOverride.VisibleIndex = vIndex++;
                    this.gcStakeOverride.Visible = status;

                    this.gcLiability.VisibleIndex = vIndex++;
                    this.gcLiability.Visible = status;
                    this.gcBSPLiability.VisibleIndex = vIndex++;
                    this.gcBSPLiability.Visible = true;
                    this.gcBSPLimit.VisibleIndex = vIndex++;
                    this.gcBSPLimit.Visible = true;

                    this.gcUnits.VisibleIndex = vIndex++;
                    this.gcUnits.Visible = status;
                    this.gcMinRunners.VisibleIndex = vIndex++;
                    this.gcMinRunners.Visible = status;
                    this.gcMaxRunners.VisibleIndex = vIndex++;
                    this.gcMaxRunners.Visible = status;
                    this.gcMinOdds.VisibleIndex = vIndex++;
                    this.gcMinOdds.Visible = status;
                    this.gcMaxOdds.VisibleIndex = vIndex++;
                    this.gcMaxOdds.Visible = status;
                    if (advStatus)
                    {
                        this.gcLiveOdds.VisibleIndex = vIndex++;
                        this.gcLiveOdds.Visible = advStatus;
                        this.gcUseOdds.VisibleIndex = vIndex++;
                        this.gcUseOdds.Visible = advStatus;
                        this.gcExactOdds.VisibleIndex = vIndex++;
                        this.gcExactOdds.Visible = advStatus;
                        this.gcReverse.VisibleIndex = vIndex++;
                        this.gcReverse.Visible = advStatus;
                        this.gcRatingValue.VisibleIndex = vIndex++;
                        this.gcRatingValue.Visible = advStatus;
                        this.gcRank.VisibleIndex = vIndex++;
                        this.gcRank.Visible = advStatus;
                        this.gcMinWinOdds.VisibleIndex = vIndex++;
                        this.gcMinWinOdds.Visible = advStatus;
                        this.gcMaxWinOdds.VisibleIndex = vIndex++;
                        this.gcMaxWinOdds.Visible = advStatus;
                        this.gcMinPlaceOdds.VisibleIndex = vIndex++;
                        this.gcMinPlaceOdds.Visible = advStatus;
                        this.gcMaxPlaceOdds.VisibleIndex = vIndex++;
                        this.gcMaxPlaceOdds.Visible = advStatus;
                        this.gcCondSelection.VisibleIndex = vIndex++;
                        this.gcCondSelection.Visible = advStatus;
                        this.gcSubstitute.VisibleIndex = vIndex++;
                        this.gcSubstitute.Visible = advStatus;
                        this.gcUserFC.VisibleIndex = vIndex++;
                        this.gcUserFC.Visible = advStatus;
                    }
                    else
                    {
                        // Advanced columns are hidden without being given a position, so they keep
                        // whatever visible index they last had.
                        this.gcLiveOdds.Visible = false;
                        this.gcUseOdds.Visible = false;
                        this.gcExactOdds.Visible = false;
                        this.gcReverse.Visible = false;
                        this.gcRatingValue.Visible = false;
                        this.gcRank.Visible = false;
                        this.gcMinWinOdds.Visible = false;
                        this.gcMaxWinOdds.Visible = false;
                        this.gcMinPlaceOdds.Visible = false;
                        this.gcMaxPlaceOdds.Visible = false;
                        this.gcCondSelection.Visible = false;
                        this.gcSubstitute.Visible = false;
                        this.gcUserFC.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// This function updates the placed bets for the selected race
        /// </summary>
        /// <param name="nRace"></param>
        public void UpdatePlacedBets(int nRace)
		{
			// Maps the race number to a local index; UpdateBets still receives the race number
			// along with the race object.
			int nIndex = GetRaceIndexByRaceNo(nRace);
			if (nIndex >= 0)
			{
				// Races without a bets list are skipped.
				if (Races[nIndex].Bets != null)
                    UpdateBets(nRace, Races[nIndex]);
            }
		}

        /// <summary>
        /// If the stored split position is larger than the splitter's current position, the splitter is moved to it,
        /// otherwise the stored split position is updated from the splitter
        /// </summary>
        public void UpdateSplitterPos()
        {
            // Nothing is synced before Parameters exists.
            if (Parameters == null)
                return;

            // The splitter is only ever moved outward. Stored 300 with splitter at 250 moves the
            // splitter to 300, while stored 200 with splitter at 250 stores 250, so this method
            // never lowers the stored position.
            if (Parameters.SplitPosition > splitCriteria.SplitterPosition)
			{
				splitCriteria.SplitterPosition = Parameters.SplitPosition;
			}
			else
			{
				Parameters.SplitPosition = splitCriteria.SplitterPosition;
			}                
        }
    }
}

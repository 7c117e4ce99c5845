/*
 * Handles the BettingSystem control's UI events. Checkboxes and radio groups enable, disable or
 * reset related editors, and edits and header clicks in the race and runner grids are written back
 * into the Races list behind those grids. Which race's runners are shown and edited depends on the
 * row focused in gvRaces: the runner handlers read that row's RaceNo and map it through
 * GetRaceIndexByRaceNo. Runner selection changes pass through UpdateSelectedRunners and then
 * UpdateSelectedRaces, so a race's Included flag follows whether it has selected runners. Several
 * radio-group handlers do nothing while Initialising is set. A distance text box is validated
 * against the unit chosen in its combo box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using PelmeLin;
using TBEInterfaces;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using BitFactory.Logging;

using Ionic.Zip;

using MIVEFEN.Utils;
using MIVEFEN.Data;

using HtmlAgilityPack;

namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The CheckEdit's Tag (1 to 8) selects which trap's min/max editors to switch, and both
        /// follow the box's Checked state. A Tag outside 1 to 8, including a null Tag, which
        /// Convert.ToInt32 turns into 0, matches no case and changes nothing.
        /// </summary>
        private void chkDogTrapRangeEnabled_CheckedChanged(object sender, EventArgs e)
        {
            switch (Convert.ToInt32((sender as DevExpress.XtraEditors.CheckEdit).Tag))
            {
                case 1:
                    txtDogTrap1Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    txtDogTrap1Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    break;
                case 2:
                    txtDogTrap2Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    txtDogTrap2Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    break;
                case 3:
                    txtDogTrap3Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    txtDogTrap3Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    break;
                case 4:
                    txtDogTrap4Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    txtDogTrap4Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    break;
                case 5:
                    txtDogTrap5Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    txtDogTrap5Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    break;
                case 6:
                    txtDogTrap6Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    txtDogTrap6Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    break;
                case 7:
                    txtDogTrap7Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    txtDogTrap7Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    break;
                case 8:
                    txtDogTrap8Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    txtDogTrap8Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
                    break;
            }
        }

        private void chkHorseEWBet_CheckedChanged(object sender, EventArgs e)
        {
            // The each-way panel and the place-range group are always set to opposite states, so
            // only one of them can be edited at a time.
            panHorseEW.Enabled = chkHorseEWBet.Checked;
            gcHorseRacePlaces.Enabled = !chkHorseEWBet.Checked;
        }

        private void chkHorseUseLiveOdds_CheckedChanged(object sender, EventArgs e)
        {
            // Reads chkHorseRankWithLiveOdds directly, not the sender, so the live-odds group
            // follows that box whichever control raised the event.
            gcHorseLiveOdds.Enabled = chkHorseRankWithLiveOdds.Checked;
        }

        private void repositoryItemCheckEdit1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // The race is found by the focused row's data-source index, so this relies on Races
            // being the grid's data source in the same order.
            int nRaceIndex = gvRaces.GetDataSourceRowIndex(gvRaces.FocusedRowHandle);

            // Checked is read before the edit is applied, so this branch runs only when a checked
            // race is being cleared.
            if ((sender as DevExpress.XtraEditors.CheckEdit).Checked )
            {
                if (Parameters.ActiveBetMarket == Races[nRaceIndex].MarketID )
                {
                    // Excluding the race the staking plan is waiting on needs confirmation. Yes
                    // clears the pending-result state both globally and on the race; No cancels
                    // the edit, so the race stays included.
                    if (MessageBox.Show("The staking plan is dependent upon the result of this race.\n\nDo you really want to continue?", "Result Awaited", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        Parameters.ActiveBetMarket = string.Empty;
                        Parameters.AwaitingResult = false;
                        Races[nRaceIndex].AwaitingResult = 0;
                        Races[nRaceIndex].AwaitingResultFlag = false;
                    }
                    else
                        e.Cancel = true;
                }
            }
        }

        private void gvRaces_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // The new cell value is copied straight into the race at the focused row's data-source
            // index. Only the gcIncluded column is handled.
            int nRaceIndex = gvRaces.GetDataSourceRowIndex(gvRaces.FocusedRowHandle);

            if (e.Column.Name == "gcIncluded")
            {
                Races[nRaceIndex].Included = (Boolean)e.Value;
            }
        }

        private void gvRaces_Click(object sender, EventArgs e)
        {
            Point gridPoint = grdRaces.PointToClient(Control.MousePosition);
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info;

            info = gvRaces.CalcHitInfo(gridPoint);
            // InColumn is true for a click on a column header, so clicking the gcIncluded header
            // toggles every race at once.
            if (info.InColumn && (info.Column.Name == "gcIncluded") )
            {
                int i;

                // Finds the first included race. If none is included, i ends equal to Races.Count
                // and every race becomes included. Otherwise every race is cleared. For example,
                // with 3 races and only the second included, i stops at 1, so all three are
                // cleared.
                for (i = 0; i < Races.Count; i++)
                {
                    if (Races[i].Included)
                        break;
                }
                if (i >= Races.Count)
                    _IncludeStatus = true;
                else
                    _IncludeStatus = false;

                for (int j = 0; j < Races.Count; j++)
                {
                    Races[j].Included = _IncludeStatus;
                }

                if (GlobalModule.LogErrors)
                    Utils.LogDebug(DebugLog, string.Format("Race grid - all races {0}", _IncludeStatus ? "selected" : "deselected"));
            }
            // Runs on every click, not just header clicks, so the grid always shows the current
            // Included values.
            grdRaces.RefreshDataSource();
        }

        private void gvRaces_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // A negative handle means no data row has focus, so the title and runner grid are left
            // as they are.
            if (e.FocusedRowHandle >= 0)
            {
                ColumnView view = sender as ColumnView;

                // The title has the form "HH:mm Venue (Description)", built from the focused row's
                // cells.
                labRaceTitle.Text = Convert.ToDateTime(view.GetRowCellValue(e.FocusedRowHandle, view.Columns["DisplayStartTime"])).ToString("HH:mm") + " " + view.GetRowCellValue(e.FocusedRowHandle, view.Columns["Venue"]).ToString() + " (" + view.GetRowCellValue(e.FocusedRowHandle, view.Columns["Description"]).ToString() + ")";
                int nRace = Convert.ToInt32(view.GetRowCellValue(e.FocusedRowHandle, view.Columns["RaceNo"]));
                if ((GlobalModule.TodaysBetfairRaces != null) && (GlobalModule.TodaysBetfairRaces.Count > 0) )
                {
                    // The global Betfair race list is indexed directly by RaceNo, while the local
                    // Races entry is looked up by RaceNo through GetRaceIndexByRaceNo.
                    if (GlobalModule.TodaysBetfairRaces[nRace].Runners != null)
                    {
                        int nIdx = GetRaceIndexByRaceNo(nRace);

                        // The name column is rebound before the data source is set, so runners
                        // appear with DisplayName or Name depending on the checkbox.
                        if (chkDisplayHorseNumber.Checked)
                            gcRunnerName.FieldName = "DisplayName";
                        else
                            gcRunnerName.FieldName = "Name";

                        // If there is no matching race or it has no runners, the grid is emptied,
                        // so runners from a previously focused race are not left on screen.
                        if ((nIdx >= 0) && (Races != null) && (Races[nIdx].Runners != null) )
                        {
                            grdRunners.DataSource = Races[nIdx].Runners;
                            grdRunners.RefreshDataSource();
                        }
                        else
                        {
                            grdRunners.DataSource = null;
                            grdRunners.RefreshDataSource();
                        }
                    }
                }
            }
        }

        private void gvRunners_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // The race comes from the RaceNo of the focused race row and the runner from its
            // data-source index. gvRunners_Click sorts Runners in place, so that index stays equal
            // to the runner's current position in the list.
            int nRace = Convert.ToInt32(gvRaces.GetRowCellValue(gvRaces.FocusedRowHandle, gvRaces.Columns["RaceNo"]));
            int nRaceIndex = GetRaceIndexByRaceNo(nRace);

            int nSelIndex = gvRunners.GetDataSourceRowIndex(gvRunners.FocusedRowHandle);

            // Changing a runner's inclusion rebuilds the race's SelectedRunners and may include or
            // exclude the race itself. Both grids are refreshed so the race's Included box shows
            // the result.
            if (e.Column.Name == "gcRunnerIncluded")
            {
                Races[nRaceIndex].Runners[nSelIndex].Selected = (Boolean)e.Value;

                Utils.LogDebug(DebugLog, string.Format("Race {0} - Runner {1} [{2}] Included set to {3}", nRaceIndex, nSelIndex, Races[nRaceIndex].Runners[nSelIndex].Name, (Boolean)e.Value));

                UpdateSelectedRunners(nRaceIndex, true);

                gvRaces.RefreshData();
                gvRunners.RefreshData();
            }
            else if (e.Column.Name == "gcMustRun")
            {
                Races[nRaceIndex].Runners[nSelIndex].MustRun = (Boolean)e.Value;

                Utils.LogDebug(DebugLog, string.Format("Race {0} - Runner {1} [{2}] Must Run set to {3}", nRaceIndex, nSelIndex, Races[nRaceIndex].Runners[nSelIndex].Name, (Boolean)e.Value));

                // The MustRun ID list is rebuilt from every runner's flag and replaces the old
                // list, so it always matches the grid and never grows stale.
                List<long> list = new List<long>();
                for (int j = 0; j < Races[nRaceIndex].Runners.Count; j++)
                {
                    if (Races[nRaceIndex].Runners[j].MustRun)
                        list.Add(Races[nRaceIndex].Runners[j].SelectionID);
                }
                Races[nRaceIndex].MustRun = list;
            }
            else if (e.Column.Name == "gcReserve")
            {
                // Reserve changes only for a positive integer. Zero, a negative value or text that
                // will not convert leaves the previous value in place.
                int n = 0;

                try
                {
                    n = Convert.ToInt32(e.Value);
                }
                catch
                {
                    n = 0;
                }

                if (n > 0)
                    Races[nRaceIndex].Runners[nSelIndex].Reserve = n;
            }
            else if (e.Column.Name == "gcStakeOverride")
            {
                // Unlike Reserve, a value that will not convert is stored as 0, not ignored. The
                // same rule applies to Liability, BSP liability, BSP limit, the runner limits,
                // ExactOdds and the win/place odds bounds.
                try
                {
                    Races[nRaceIndex].Runners[nSelIndex].Stake = Convert.ToDouble(e.Value);
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].Stake = 0;
                }
            }
            else if (e.Column.Name == "gcLiability")
            {
                try
                {
                    Races[nRaceIndex].Runners[nSelIndex].Liability = Convert.ToDouble(e.Value);
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].Liability = 0;
                }
            }
            else if (e.Column.Name == "gcBSPLiab")
            {
                try
                {
                    Races[nRaceIndex].Runners[nSelIndex].BSPLiability = Convert.ToDouble(e.Value);
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].BSPLiability = 0;
                }
            }
            else if (e.Column.Name == "gcBSPLimit")
            {
                try
                {
                    Races[nRaceIndex].Runners[nSelIndex].BSPOddsLimit = Convert.ToDouble(e.Value);
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].BSPOddsLimit = 0;
                }
            }
            else if (e.Column.Name == "gcUnits")
            {
                // Units, like Reserve, is updated only for a positive value, so it cannot be set
                // to zero here.
                double n = 0;

                try
                {
                    n = Convert.ToDouble(e.Value);
                }
                catch
                {
                    n = 0;
                }

                if (n > 0)
                    Races[nRaceIndex].Runners[nSelIndex].Units = n;
            }
            else if (e.Column.Name == "gcMinRunners")
            {
                try
                {
                    Races[nRaceIndex].Runners[nSelIndex].MinRunners = Convert.ToInt32(e.Value);
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].MinRunners = 0;
                }
            }
            else if (e.Column.Name == "gcMaxRunners")
            {
                try
                {
                    Races[nRaceIndex].Runners[nSelIndex].MaxRunners = Convert.ToInt32(e.Value);
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].MaxRunners = 0;
                }
            }
            else if (e.Column.Name == "gcMinOdds")
            {
                // The raw text is kept in MinOddsStr and a decimal price is derived from it.
                // Fractional "a/b" becomes a/b + 1, so "5/2" gives 2.5 + 1 = 3.5. A plain number
                // is stored as entered.
                Races[nRaceIndex].Runners[nSelIndex].MinOddsStr = e.Value.ToString();
                try
                {
                    if (e.Value.ToString().Contains("/"))
                    {
                        string[] strings = e.Value.ToString().Split('/');

                        // Text with more than one slash, such as "1/2/3", or parts that are not
                        // numbers, gives 0. The division is on doubles, so "5/0" gives infinity
                        // rather than an exception.
                        if (strings.Length == 2)
                        {
                            try
                            {
                                double d1 = Convert.ToDouble(strings[0]);
                                double d2 = Convert.ToDouble(strings[1]);

                                Races[nRaceIndex].Runners[nSelIndex].MinOdds = (d1 / d2) + 1;
                            }
                            catch
                            {
                                Races[nRaceIndex].Runners[nSelIndex].MinOdds = 0;
                            }
                        }
                        else
                            Races[nRaceIndex].Runners[nSelIndex].MinOdds = 0;
                    }
                    else
                        Races[nRaceIndex].Runners[nSelIndex].MinOdds = Convert.ToDouble(e.Value);
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].MinOdds = 0;
                }
            }
            else if (e.Column.Name == "gcMaxOdds")
            {
                // Same conversion as MinOdds, with the raw text kept in MaxOddsStr. For example,
                // "1/4" gives 0.25 + 1 = 1.25.
                Races[nRaceIndex].Runners[nSelIndex].MaxOddsStr = e.Value.ToString();
                try
                {
                    if (e.Value.ToString().Contains("/"))
                    {
                        string[] strings = e.Value.ToString().Split('/');

                        if (strings.Length == 2)
                        {
                            try
                            {
                                double d1 = Convert.ToDouble(strings[0]);
                                double d2 = Convert.ToDouble(strings[1]);

                                Races[nRaceIndex].Runners[nSelIndex].MaxOdds = (d1 / d2) + 1;
                            }
                            catch
                            {
                                Races[nRaceIndex].Runners[nSelIndex].MaxOdds = 0;
                            }
                        }
                        else
                            Races[nRaceIndex].Runners[nSelIndex].MaxOdds = 0;
                    }
                    else
                        Races[nRaceIndex].Runners[nSelIndex].MaxOdds = Convert.ToDouble(e.Value);
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].MaxOdds = 0;
                }
            }
            else if (e.Column.Name == "gcLiveOdds")
            {
                try
                {
                    // Any value that is not a boolean, including null, is stored as false.
                    Races[nRaceIndex].Runners[nSelIndex].LiveOdds = (bool)e.Value;
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].LiveOdds = false;
                }
            }
            else if (e.Column.Name == "gcUseOdds")
            {
                try
                {
                    // UseOdds is stored as whatever integer converts, including zero and
                    // negatives. Unconvertible input becomes 0.
                    Races[nRaceIndex].Runners[nSelIndex].UseOdds = Convert.ToInt32(e.Value);
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].UseOdds = 0;
                }
            }
            else if (e.Column.Name == "gcExactOdds")
            {
                try
                {
                    Races[nRaceIndex].Runners[nSelIndex].ExactOdds = Convert.ToDouble(e.Value);
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].ExactOdds = 0;
                }
            }
            else if (e.Column.Name == "gcReversePrices")
            {
                Races[nRaceIndex].Runners[nSelIndex].ReversePrices = (bool)e.Value;
            }
            else if (e.Column.Name == "gcRatingValue")
            {
                int n = 0;

                try
                {
                    n = Convert.ToInt32(e.Value);
                }
                catch
                {
                    n = 0;
                }

                // Rating, like Reserve and Units, ignores values that are not positive.
                if (n > 0)
                    Races[nRaceIndex].Runners[nSelIndex].Rating = n;
            }
            else if (e.Column.Name == "gcRank")
            {
            }
            else if (e.Column.Name == "gcMinWinOdds")
            {
                try
                {
                    Races[nRaceIndex].Runners[nSelIndex].MinWinOdds = Convert.ToDouble(e.Value);
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].MinWinOdds = 0;
                }
            }
            else if (e.Column.Name == "gcMaxWinOdds")
            {
                try
                {
                    Races[nRaceIndex].Runners[nSelIndex].MaxWinOdds = Convert.ToDouble(e.Value);
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].MaxWinOdds = 0;
                }
            }
            else if (e.Column.Name == "gcMinPlaceOdds")
            {
                try
                {
                    Races[nRaceIndex].Runners[nSelIndex].MinPlaceOdds = Convert.ToDouble(e.Value);
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].MinPlaceOdds = 0;
                }
            }
            else if (e.Column.Name == "gcMaxPlaceOdds")
            {
                try
                {
                    Races[nRaceIndex].Runners[nSelIndex].MaxPlaceOdds = Convert.ToDouble(e.Value);
                }
                catch
                {
                    Races[nRaceIndex].Runners[nSelIndex].MaxPlaceOdds = 0;
                }
            }
            else if (e.Column.Name == "gcConditionalSelection")
            {
            }
            else if (e.Column.Name == "gcSubstitute")
            {
                int n = 0;

                try
                {
                    n = Convert.ToInt32(e.Value);
                }
                catch
                {
                    n = 0;
                }

                // Sub keeps its previous value unless a positive integer is entered.
                if (n > 0)
                    Races[nRaceIndex].Runners[nSelIndex].Sub = n;
            }
            else if (e.Column.Name == "gcUserFC")
            {
                // The raw text is kept in UserFCStr. "evs", in any case and with surrounding
                // spaces, stands for evens and maps to decimal 2.
                Races[nRaceIndex].Runners[nSelIndex].UserFCStr = e.Value.ToString();
                if (Races[nRaceIndex].Runners[nSelIndex].UserFCStr.Trim().ToLower() == "evs")
                    Races[nRaceIndex].Runners[nSelIndex].UserFC = 2;
                else
                {
                    try
                    {
                        // Other text uses the same fractional rule as MinOdds, so "11/10" gives
                        // 1.1 + 1 = 2.1, and bad input gives 0.
                        if (e.Value.ToString().Contains("/"))
                        {
                            string[] strings = e.Value.ToString().Split('/');

                            if (strings.Length == 2)
                            {
                                try
                                {
                                    double d1 = Convert.ToDouble(strings[0]);
                                    double d2 = Convert.ToDouble(strings[1]);

                                    Races[nRaceIndex].Runners[nSelIndex].UserFC = (d1 / d2) + 1;
                                }
                                catch
                                {
                                    Races[nRaceIndex].Runners[nSelIndex].UserFC = 0;
                                }
                            }
                            else
                                Races[nRaceIndex].Runners[nSelIndex].UserFC = 0;
                        }
                        else
                            Races[nRaceIndex].Runners[nSelIndex].UserFC = Convert.ToDouble(e.Value);
                    }
                    catch
                    {
                        Races[nRaceIndex].Runners[nSelIndex].UserFC = 0;
                    }
                }
            }
            else if (e.Column.Name == "gcRatingRank")
            {
                int n = 0;

                try
                {
                    n = Convert.ToInt32(e.Value);
                }
                catch
                {
                    n = 0;
                }

                // RatingRank keeps its previous value unless a positive integer is entered.
                if (n > 0)
                    Races[nRaceIndex].Runners[nSelIndex].RatingRank = n;
            }
        }

        /// <summary>
        /// Rebuilds SelectedRunners from the runners' Selected flags, skipping null entries, then
        /// lets UpdateSelectedRaces decide whether the race is included. The old list is replaced,
        /// not appended to.
        /// </summary>
        private void UpdateSelectedRunners(int nIndex, bool bAllowRaceInclusion)
        {
            List<long> list = new List<long>();
            list.Clear();

            for (int j = 0; j < Races[nIndex].Runners.Count; j++)
            {
                if (Races[nIndex].Runners[j] != null && Races[nIndex].Runners[j].Selected)
                    list.Add(Races[nIndex].Runners[j].SelectionID);
            }
            Races[nIndex].SelectedRunners = list;

            UpdateSelectedRaces(nIndex, bAllowRaceInclusion);
        }

        /// <summary>
        /// With at least one selected runner, the race becomes included only if bAllowInclusion is
        /// true; otherwise its Included flag is left as it is. With no selected runners, or a null
        /// list, the race is always excluded, whatever bAllowInclusion says. So selecting a runner
        /// can pull a race in, and clearing the last one pushes it out.
        /// </summary>
        private void UpdateSelectedRaces(int nIndex, bool bAllowInclusion)
        {
            if (Races[nIndex].SelectedRunners != null && Races[nIndex].SelectedRunners.Count > 0)
            {
                Utils.LogDebug(DebugLog, string.Format("Race {0} - Selection Count is now {1}", nIndex, Races[nIndex].SelectedRunners.Count));
                if (bAllowInclusion)
                {
                    Races[nIndex].Included = true;

                    Utils.LogDebug(DebugLog, string.Format("Race {0} - Included set to true", nIndex));
                }
            }
            else
            {
                if (Races[nIndex].SelectedRunners != null)
                    Utils.LogDebug(DebugLog, string.Format("Race {0} - Selection Count is now {1}", nIndex, Races[nIndex].SelectedRunners.Count));

                Races[nIndex].Included = false;

                Utils.LogDebug(DebugLog, string.Format("Race {0} - Included set to false", nIndex));
            }
        }

        private void gvRunners_Click(object sender, EventArgs e)
        {
            int nRace = Convert.ToInt32(gvRaces.GetRowCellValue(gvRaces.FocusedRowHandle, gvRaces.Columns["RaceNo"]));
            int nRaceIndex = GetRaceIndexByRaceNo(nRace);

            Point gridPoint = grdRunners.PointToClient(Control.MousePosition);
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gvRunners.CalcHitInfo(gridPoint);

            // Clicking the inclusion header toggles every runner in the focused race the same way
            // the race grid does. If none is selected all are selected; otherwise all are cleared.
            if (info.InColumn && (info.Column.Name == "gcRunnerIncluded") )
            {
                int i;

                for (i = 0; i < Races[nRaceIndex].Runners.Count; i++)
                {
                    if (Races[nRaceIndex].Runners[i].Selected)
                        break;
                }
                if (i >= Races[nRaceIndex].Runners.Count)
                    _RunnerIncludeStatus = true;
                else
                    _RunnerIncludeStatus = false;

                for (int j = 0; j < Races[nRaceIndex].Runners.Count; j++)
                {
                    Races[nRaceIndex].Runners[j].Selected = _RunnerIncludeStatus;
                }

                // Rebuilds SelectedRunners the same way UpdateSelectedRunners does, then always
                // allows the race to be included when runners end up selected.
                List<long> list = new List<long>();
                for (int j = 0; j < Races[nRaceIndex].Runners.Count; j++)
                {
                    if (Races[nRaceIndex].Runners[j] != null && Races[nRaceIndex].Runners[j].Selected)
                        list.Add(Races[nRaceIndex].Runners[j].SelectionID);
                }
                Races[nRaceIndex].SelectedRunners = list;
                UpdateSelectedRaces(nRaceIndex, true);
            }
            else if (info.InColumn && (info.Column.Name == "gcRunnerName") )
            {
                // Clicking the name header sorts the underlying list in place, by saddlecloth when
                // the race's Sport is 1 and Criteria.DisplayHorseNumbers is set, otherwise by
                // BFIndex. List.Sort is not stable, so runners with equal keys may change order.
                if ( (Races[nRaceIndex].Sport == 1) && Criteria.DisplayHorseNumbers)
                    Races[nRaceIndex].Runners.Sort((r1, r2) => r1.Saddlecloth.CompareTo(r2.Saddlecloth));
                else
                    Races[nRaceIndex].Runners.Sort((r1, r2) => r1.BFIndex.CompareTo(r2.BFIndex));
            }
            else if (info.InColumn && (info.Column.Name == "gcFCOdds") )
            {
                // Sorting by FCOdds or RefOdds is ascending, so the lowest odds come first.
                Races[nRaceIndex].Runners.Sort((r1, r2) => r1.FCOdds.CompareTo(r2.FCOdds));
            }
            else if (info.InColumn && (info.Column.Name == "gcRefOdds") )
            {
                Races[nRaceIndex].Runners.Sort((r1, r2) => r1.RefOdds.CompareTo(r2.RefOdds));
            }

            // The grid is refreshed after any click so it shows the list in its newly sorted
            // order. Cell edits then address runners by that same order.
            grdRunners.RefreshDataSource();
        }

        private void labFlagStatus_Click(object sender, EventArgs e)
        {
            // Set the Flags to reflect loading to be done
            GlobalModule.RaceDataLoaded = false;
            // Both loaded flags are cleared before the load request is raised, so anything
            // checking them treats the data as not loaded until loading finishes.
            GlobalModule.HorseDataLoaded = false;

            bool bSetWebTestDataDate = false;

            // The comparison is an equality with ModifierKeys, so the flag is set only when Shift
            // alone is held. Shift together with Ctrl or Alt does not count.
            if (ModifierKeys == Keys.Shift)
                bSetWebTestDataDate = true;

            LoadHorseInfoEventArgs e1 = new LoadHorseInfoEventArgs(true, bSetWebTestDataDate);
            OnLoadHorseInfo(e1);
        }

        private void rgDogAutoSubType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while Initialising, so loading saved settings does not reset the unit
            // choices.
            if (!Initialising)
            {
                // Choices 0 and 1 both offer "points" and "ticks" as distance units. Only choice 1
                // disables the ranking options.
                if (rgDogAutoSubType.SelectedIndex == 0)        // Auto
                {
                    gcDogRankingOptions.Enabled = true;

                    // Each list is cleared before it is filled so items do not build up over
                    // repeated changes. Index 0 is then reselected, which
                    // txtDogMinDistToFav_Validating treats as a two-decimal value.
                    cbDogDistToFavUnits.Properties.Items.Clear();
                    cbDogDistToFavUnits.Properties.Items.AddRange(new[] { "points", "ticks" });
                    cbDogDistToFavUnits.SelectedIndex = 0;
                    cbDogDistToPrevUnits.Properties.Items.Clear();
                    cbDogDistToPrevUnits.Properties.Items.AddRange(new[] { "points", "ticks" });
                    cbDogDistToPrevUnits.SelectedIndex = 0;
                    cbDogDistToNextUnits.Properties.Items.Clear();
                    cbDogDistToNextUnits.Properties.Items.AddRange(new[] { "points", "ticks" });
                    cbDogDistToNextUnits.SelectedIndex = 0;
                }
                else if (rgDogAutoSubType.SelectedIndex == 1)   // Odds Mirror
                {
                    gcDogRankingOptions.Enabled = false;

                    cbDogDistToFavUnits.Properties.Items.Clear();
                    cbDogDistToFavUnits.Properties.Items.AddRange(new[] { "points", "ticks" });
                    cbDogDistToFavUnits.SelectedIndex = 0;
                    cbDogDistToPrevUnits.Properties.Items.Clear();
                    cbDogDistToPrevUnits.Properties.Items.AddRange(new[] { "points", "ticks" });
                    cbDogDistToPrevUnits.SelectedIndex = 0;
                    cbDogDistToNextUnits.Properties.Items.Clear();
                    cbDogDistToNextUnits.Properties.Items.AddRange(new[] { "points", "ticks" });
                    cbDogDistToNextUnits.SelectedIndex = 0;
                }
                else // ratings
                {
                    gcDogRankingOptions.Enabled = true;

                    cbDogDistToFavUnits.Properties.Items.Clear();
                    // Any other choice measures distances in the account's currency code or as a
                    // percentage, and keeps ranking options enabled.
                    cbDogDistToFavUnits.Properties.Items.AddRange(new[] { GlobalModule.AccountDetails.CurrencyCode, "%" });
                    cbDogDistToFavUnits.SelectedIndex = 0;
                    cbDogDistToPrevUnits.Properties.Items.Clear();
                    cbDogDistToPrevUnits.Properties.Items.AddRange(new[] { GlobalModule.AccountDetails.CurrencyCode, "%" });
                    cbDogDistToPrevUnits.SelectedIndex = 0;
                    cbDogDistToNextUnits.Properties.Items.Clear();
                    cbDogDistToNextUnits.Properties.Items.AddRange(new[] { GlobalModule.AccountDetails.CurrencyCode, "%" });
                    cbDogDistToNextUnits.SelectedIndex = 0;
                }
            }
        }

        private void rgDogSelectionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Initialising)
            {
                // Any choice other than 0 turns on the favourites panel and clears and disables
                // the one-off, pre-race and ratings options.
                if (rgDogSelectionType.SelectedIndex != 0)      // Favourites
                {
                    panDogFavs.Enabled = true;
                    chkDogOneOffSelection.Checked = false;
                    grpDogOneOffSelection.Enabled = false;
                    chkDogPreRaceSelection.Checked = false;
                    grpDogPreRaceSelection.Enabled = false;
                    chkDogUseRatings.Checked = false;
                    chkDogUseRatings.Enabled = false;
                    chkDogReorderRatings.Checked = false;
                    chkDogReorderRatings.Enabled = false;
                    chkDogOrderRatingsHToL.Checked = false;
                    chkDogOrderRatingsHToL.Enabled = false;
                }
                else
                {
                    // Going back to choice 0 re-enables those options but does not restore their
                    // earlier checked states.
                    panDogFavs.Enabled = false;
                    grpDogOneOffSelection.Enabled = true;
                    grpDogPreRaceSelection.Enabled = true;
                    chkDogUseRatings.Enabled = true;
                    chkDogReorderRatings.Enabled = true;
                    chkDogOrderRatingsHToL.Enabled = true;
                }

                // Runs after the enable states above are set, so the ranking UI sees the final
                // state.
                UpdateDogRankingUI();
            }
        }

        private void rgHorseAutoSubType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Initialising)
            {
                if (rgHorseAutoSubType.SelectedIndex == 0)      // Auto
                {
                    gcHorseRankingOptions.Enabled = true;
                    chkHorseRankWithLiveOdds.Enabled = true;
                }
                else if (rgHorseAutoSubType.SelectedIndex == 1) // Odds Mirror
                {
                    // Choice 1 leaves chkHorseRankWithLiveOdds in whatever enabled state it
                    // already had.
                    gcHorseRankingOptions.Enabled = false;
                }
                else
                {
                    gcHorseRankingOptions.Enabled = true;
                    chkHorseRankWithLiveOdds.Enabled = false;
                }
            }
        }

        private void rgHorseSelectionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Initialising)
            {
                // Any choice other than 0 clears and disables the one-off and pre-race groups.
                // Choice 0 only re-enables them.
                if (rgHorseSelectionType.SelectedIndex != 0)        // Favourites
                {
                    chkHorseOneOffSelection.Checked = false;
                    grpHorseOneOffSelection.Enabled = false;
                    chkHorsePreRaceSelection.Checked = false;
                    grpHorsePreRaceSelection.Enabled = false;
                }
                else
                {
                    grpHorseOneOffSelection.Enabled = true;
                    grpHorsePreRaceSelection.Enabled = true;
                }
                // Rating UI is refreshed before ranking UI once the group states are set.
                UpdateHorseRatingUI();
                UpdateHorseRankingUI();
            }
        }

        private void txtDogMinDistToFav_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double n = 0;

            try
            {
                // In points mode the text is parsed as a decimal and rounded to two places away
                // from zero, so "1.5" is shown again as "1.50".
                if (cbDogDistToFavUnits.SelectedIndex == 0) // points
                {
                    n = Convert.ToDouble(txtDogMinDistToFav.Text);
                    n = Math.Round(n, 2, MidpointRounding.AwayFromZero);
                }
                else // Ticks
                {
                    // In ticks mode Convert.ToInt32 is used on the text, so a fractional entry
                    // such as "3.5", or an empty box, throws and is reported by the catch below.
                    n = Convert.ToDouble(Convert.ToInt32(txtDogMinDistToFav.Text));
                }

                // A negative value turns the text red and sets e.Cancel, which keeps focus in the
                // box until the value is corrected.
                if (n < 0)
                {
                    txtDogMinDistToFav.ForeColor = Color.Red;
                    e.Cancel = true;

                    ValidationCompleteEventArgs e1 = new ValidationCompleteEventArgs("Distance must be zero or greater");
                    OnValidationComplete(e1);
                }
                else
                {
                    if (cbDogDistToFavUnits.SelectedIndex == 0) // points
                    {
                        // On success the text is rewritten in its normalised form: two decimals
                        // for points, a whole number for ticks.
                        txtDogMinDistToFav.Text = n.ToString("F2");
                    }
                    else // Ticks
                    {
                        txtDogMinDistToFav.Text = n.ToString("0");
                    }
                    txtDogMinDistToFav.ForeColor = Color.Empty;
                    e.Cancel = false;

                    // An empty message tells the listener that validation passed, so any earlier
                    // error text can be cleared.
                    ValidationCompleteEventArgs e1 = new ValidationCompleteEventArgs("");
                    OnValidationComplete(e1);
                }
            }
            catch
            {
                // Any text that will not parse ends here and is reported the same way as a
                // negative value, with a message asking for a number.
                txtDogMinDistToFav.ForeColor = Color.Red;
                e.Cancel = true;

                ValidationCompleteEventArgs e1 = new ValidationCompleteEventArgs("Please enter a number (zero or greater)");
                OnValidationComplete(e1);
            }
        }
    }
}

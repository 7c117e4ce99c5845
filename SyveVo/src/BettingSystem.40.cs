/*
 * Holds the betting control's methods that feed race and runner state into the races grid, switch
 * the tab between active and inactive, reset session totals, and record bet outcomes. Most public
 * setters find the race's position in Races with GetRaceIndexByRaceNo. They change that
 * MonitoredRaces entry only when the index is zero or more, then call grdRaces.RefreshDataSource
 * so the bound grid shows the change. GlobalModule.TodaysBetfairRaces is indexed directly by race
 * number, while Races is indexed by the looked-up position. Parameters and Criteria carry the
 * session state and settings that every method reads or changes. UpdateBets counts matched bets
 * into the session totals before RebuildSelections and the limit check run, and UpdateBetResult
 * writes a bet's final figures to the BetsPlaced table through OleDb.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Web;
using System.Web.Services;
using System.Web.UI;

using MIVEFEN.Data;
using MIVEFEN.Utils;

using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;

using HtmlAgilityPack;

using DevExpress.XtraPrinting;

namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        /// <summary>
        /// Chooses which row property the profit/loss column reads. marketPL picks a market-level
        /// figure and false picks the per-bet profits; GlobalModule.NetCommission then picks the
        /// Net variant of either, giving four possible field names. The refresh afterwards makes
        /// the grid read values again under the new FieldName.
        /// </summary>
        public void SetGridPLDisplay(bool marketPL)
        {
            if (marketPL)
            {
                if (GlobalModule.NetCommission)
                    gcProfitLoss.FieldName = "DisplayNetMarketPL";
                else
                    gcProfitLoss.FieldName = "DisplayMarketPL";
            }
            else
            {
                if (GlobalModule.NetCommission)
                    gcProfitLoss.FieldName = "DisplayNetProfits";
                else
                    gcProfitLoss.FieldName = "DisplayProfits";
            }
            grdRaces.RefreshDataSource();
        }

        /// <summary>
        /// Shows whether horse flags are loaded, as a green "Loaded" or a red "Not Loaded" label.
        /// Only the label changes; no flag state is stored here.
        /// </summary>
        public void SetHorseFlagStatus(bool status)
        {
            if (status)
            {
                labFlagStatus.Text = "Loaded";
                labFlagStatus.ForeColor = Color.ForestGreen;
            }
            else
            {
                labFlagStatus.Text = "Not Loaded";
                labFlagStatus.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Switches the fourteen horse-rank check editors (ranks 1 to 10 and the four L variants)
        /// between grouped and ungrouped behaviour. With status false they all share
        /// RadioGroupIndex 1, so checking one unchecks the rest, and all are then cleared so no
        /// rank is left selected. With status true the index becomes -1, which takes them out of
        /// any radio group; their checked state is left as it was.
        /// </summary>
        private void SetHorseRankingStatus(bool status)
        {
            if (status == false)
            {
                // allow radio button to be clicked
                chkHorseRank1.Properties.RadioGroupIndex = 1;
                chkHorseRank2.Properties.RadioGroupIndex = 1;
                chkHorseRank3.Properties.RadioGroupIndex = 1;
                chkHorseRank4.Properties.RadioGroupIndex = 1;
                chkHorseRank5.Properties.RadioGroupIndex = 1;
                chkHorseRank6.Properties.RadioGroupIndex = 1;
                chkHorseRank7.Properties.RadioGroupIndex = 1;
                chkHorseRank8.Properties.RadioGroupIndex = 1;
                chkHorseRank9.Properties.RadioGroupIndex = 1;
                chkHorseRank10.Properties.RadioGroupIndex = 1;
                chkHorseRank4L.Properties.RadioGroupIndex = 1;
                chkHorseRank3L.Properties.RadioGroupIndex = 1;
                chkHorseRank2L.Properties.RadioGroupIndex = 1;
                chkHorseRankL.Properties.RadioGroupIndex = 1;

                // unselect all the horse ranks
                chkHorseRank1.Checked = false;
                chkHorseRank2.Checked = false;
                chkHorseRank3.Checked = false;
                chkHorseRank4.Checked = false;
                chkHorseRank5.Checked = false;
                chkHorseRank6.Checked = false;
                chkHorseRank7.Checked = false;
                chkHorseRank8.Checked = false;
                chkHorseRank9.Checked = false;
                chkHorseRank10.Checked = false;
                chkHorseRank4L.Checked = false;
                chkHorseRank3L.Checked = false;
                chkHorseRank2L.Checked = false;
                chkHorseRankL.Checked = false;
            }
            else
            {
                // prevent radio button click
                chkHorseRank1.Properties.RadioGroupIndex = -1;
                chkHorseRank2.Properties.RadioGroupIndex = -1;
                chkHorseRank3.Properties.RadioGroupIndex = -1;
                chkHorseRank4.Properties.RadioGroupIndex = -1;
                chkHorseRank5.Properties.RadioGroupIndex = -1;
                chkHorseRank6.Properties.RadioGroupIndex = -1;
                chkHorseRank7.Properties.RadioGroupIndex = -1;
                chkHorseRank8.Properties.RadioGroupIndex = -1;
                chkHorseRank9.Properties.RadioGroupIndex = -1;
                chkHorseRank10.Properties.RadioGroupIndex = -1;
                chkHorseRank4L.Properties.RadioGroupIndex = -1;
                chkHorseRank3L.Properties.RadioGroupIndex = -1;
                chkHorseRank2L.Properties.RadioGroupIndex = -1;
                chkHorseRankL.Properties.RadioGroupIndex = -1;
            }
        }

        /// <summary>
        /// Records whether the race has been in play. An unknown race number leaves Races
        /// untouched, but the grid is refreshed either way.
        /// </summary>
        public void SetInPlay(int nRace, bool status)
        {
            int raceIndex = GetRaceIndexByRaceNo(nRace);
            if (raceIndex >= 0)
                Races[raceIndex].HasBeenInPlay = status;
            grdRaces.RefreshDataSource();
        }

        /// <summary>
        /// Sets the status and its derived code together, so the two fields always describe the
        /// same state for this race; GetMarketStatusCode does the mapping.
        /// </summary>
        public void SetMarketStatus(int nRace, PelmeLin.TBEMarketStatus status)
        {
            int raceIndex = GetRaceIndexByRaceNo(nRace);
            if (raceIndex >= 0)
            {
                Races[raceIndex].MarketStatus = status;
                Races[raceIndex].MarketStatusCode = GetMarketStatusCode(status);
            }
            grdRaces.RefreshDataSource();
        }

        /// <summary>
        /// Sets the race's Monitoring flag; unknown race numbers are ignored, and the grid is still
        /// refreshed.
        /// </summary>
        public void SetMonitoringFlag(int nRace, bool status)
        {
            int raceIndex = GetRaceIndexByRaceNo(nRace);
            if (raceIndex >= 0)
                Races[raceIndex].Monitoring = status;
            grdRaces.RefreshDataSource();
        }

        /// <summary>
        /// Binds the grid to the Races list itself, so the setters above only need
        /// RefreshDataSource after they change an entry and never rebind. When Races is null it
        /// only logs (if debug logging is on) and leaves any earlier binding in place.
        /// </summary>
        public void SetRaceGridSource()
        {
            if (Races == null)
            {
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, "There are no races to load into the race grid");
                return;
            }
            grdRaces.DataSource = Races;
        }

        /// <summary>
        /// Like SetMarketStatus but also stores the in-play delay, with all three fields written
        /// before a single grid refresh.
        /// </summary>
        public void SetRaceStatus(int nRace, PelmeLin.TBEMarketStatus status, int InPlayDelay)
        {
            int raceIndex = GetRaceIndexByRaceNo(nRace);
            if (raceIndex >= 0)
            {
                Races[raceIndex].MarketStatus = status;
                Races[raceIndex].MarketStatusCode = GetMarketStatusCode(status);
                Races[raceIndex].InPlayDelay = InPlayDelay;
            }
            grdRaces.RefreshDataSource();
        }

        /// <summary>
        /// Applies the global recovery-staking switch to this tab. When recovery staking is off and
        /// the current bet type and stake plan form a recovery plan (per
        /// Utils.IsRecoveryStakingPlan), the tab is forced inactive, the status box is locked on
        /// INACTIVE, the stake plan box turns red and GlobalModule.MakeRecoveryInactive is set. In
        /// all other cases Inactive is cleared and the box is unlocked, but Status is left as it
        /// is, so the tab stays inactive until it is switched back.
        /// </summary>
        public void SetRecoveryStatus()
        {
            if (!GlobalModule.RecoveryStakingEnabled)
            {
                if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(Parameters.BetType, Parameters.ActiveStakePlan, Parameters))
                {
                    // Status 1 is the inactive value, the same one SetTabInactive uses with
                    // cbStatus index 1.
                    Parameters.Inactive = true;
                    Parameters.Status = 1;
                    GlobalModule.MakeRecoveryInactive = true;
                    cbStatus.Text = "INACTIVE";
                    cbStatus.Enabled = false;
                    cbStakePlan.BackColor = Color.Red;
                }
                else
                {
                    Parameters.Inactive = false;
                    cbStatus.Enabled = true;
                    cbStakePlan.BackColor = Color.FromArgb(255, 255, 192); // ivory
                }
            }
            else
            {
                Parameters.Inactive = false;
                cbStatus.Enabled = true;
                cbStakePlan.BackColor = Color.FromArgb(255, 255, 192); // ivory
            }
        }

        /// <summary>
        /// Sport 1 is horses and 2 is dogs, as in SetTabActive. Returns true when that sport is
        /// ticked and at least one of its one-off, pre-race or custom selection options is both
        /// ticked and has a loaded selector object; any other sport value gives false. For example,
        /// dogs ticked with only pre-race ticked but DogPreRaceSelector null gives false.
        /// </summary>
        private bool HasActiveSelectionPlugins(int sport)
        {
            bool bRv = false;

            if (sport == 1 && chkHorses.Checked)
            {
                if (chkHorseOneOffSelection.Checked && HorseOneOffSelector != null) bRv = true;
                if (chkHorsePreRaceSelection.Checked && HorsePreRaceSelector != null) bRv = true;
                if (chkHorseCustomSelection.Checked && HorseCustomSelector != null) bRv = true;
            }

            if (sport == 2 && chkDogs.Checked)
            {
                if (chkDogOneOffSelection.Checked && DogOneOffSelector != null) bRv = true;
                if (chkDogPreRaceSelection.Checked && DogPreRaceSelector != null) bRv = true;
                if (chkDogCustomSelection.Checked && DogCustomSelector != null) bRv = true;
            }

            return bRv;
        }

        /// <summary>
        /// Turns a tab back on only if Parameters.WasActive is still true after the checks below;
        /// the four debug lines log every input to that decision. GlobalModule.NoActiveTabs clears
        /// WasActive outright. Non-manual selection types and sports other than 1 and 2 keep
        /// WasActive as it is.
        /// </summary>
        public void SetTabActive()
        {
            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, string.Format("NoActiveTabs:{0} WasActive:{1} WasStopped:{2}",
                    GlobalModule.NoActiveTabs,
                    Parameters.WasActive,
                    Parameters.WasStopped));

            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, string.Format("AutoActivateManual:{0} AutoSelectRunners:{1} SystemHasSelections:{2}",
                    Criteria.AutoActivateManualTab,
                    Criteria.AutoSelectRunners,
                    SystemHasSelections()));

            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, string.Format("Horses. SelectionType:{0} HaveSelectionPlugin:{1}",
                    Criteria.Horses.SelectionType,
                    HasActiveSelectionPlugins(1)));

            if (Parameters.LogDebug)
                Utils.LogDebug(DebugLog, string.Format("Dogs. SelectionType:{0} HaveSelectionPlugin:{1}",
                    Criteria.Dogs.SelectionType,
                    HasActiveSelectionPlugins(2)));

            if (GlobalModule.NoActiveTabs)
            {
                Parameters.WasActive = false;
            }

            // For a manual selection type (SelectionType 0), the tab stays off unless
            // AutoActivateManualTab is on and runners can come from somewhere: auto-selection, an
            // active plugin, existing selections, or runners already auto-loaded. For example,
            // horses with SelectionType 0 and AutoActivateManualTab true, but with
            // AutoSelectRunners false, no plugin, no selections and _RunnersAutoLoaded false, end
            // with WasActive false.
            if (Parameters.WasActive)
            {
                switch (Criteria.Sport)
                {
                    case 1:
                        {
                            // Horses
                            if (Criteria.Horses.SelectionType == 0)
                            {
                                if (Criteria.AutoActivateManualTab == false)
                                    Parameters.WasActive = false;
                                else
                                {
                                    if (Criteria.AutoSelectRunners == false && !HasActiveSelectionPlugins(1) &&
                                        !SystemHasSelections() && _RunnersAutoLoaded == false)
                                        Parameters.WasActive = false;
                                }
                            }
                        }
                        break;
                    case 2:
                        {
                            // Dogs
                            if (Criteria.Dogs.SelectionType == 0)
                            {
                                if (Criteria.AutoActivateManualTab == false)
                                    Parameters.WasActive = false;
                                else
                                {
                                    if (Criteria.AutoSelectRunners == false && !HasActiveSelectionPlugins(2) &&
                                            !SystemHasSelections() && _RunnersAutoLoaded == false)
                                        Parameters.WasActive = false;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            // Status 0 with cbStatus index 0 is the active state; WasActive itself is not cleared
            // here.
            if (Parameters.WasActive)
            {
                if (Parameters.LogDebug)
                    Utils.LogDebug(DebugLog, "Tab has been set to ACTIVE automatically");

                Parameters.Status = 0;
                cbStatus.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Always leaves the tab inactive with Status 1 and box index 1. On a tab that is already
        /// inactive, only the last two assignments take effect and WasActive keeps whatever value
        /// it had, so a tab that was off stays off when SetTabActive runs.
        /// </summary>
        public void SetTabInactive()
        {
            // WasActive is set once the box shows INACTIVE (its handler clears the flag), so
            // SetTabActive can bring back only tabs that were active before.
            if (Parameters.Status == 0)
            {
                cbStatus.SelectedIndex = 1;
                Parameters.WasActive = true;
            }

            // Repeated for every call so the tab ends inactive whatever Status was before.
            Parameters.Status = 1;
            cbStatus.SelectedIndex = 1;
        }

        /// <summary>
        /// Enables the races grid according to status and colours both grids to match. The runners
        /// grid starts out disabled with its explanation label shown. It is enabled, and the label
        /// hidden, only when the tab is active and a ticked sport uses selection index 0 (manual).
        /// When status is false, or no sport is ticked, the runners grid stays disabled; with no
        /// sport ticked, its row colours are left unchanged.
        /// </summary>
        public void SetTabStatus(bool status)
        {
            gcTodaysRaces.Enabled = status;
            gcRunners.Enabled = false;
            labRunnerGridActivation.Visible = true;

            if (status)
            {
                labRunnerGridActivation.Text = "The Runners Grid is only visible when the Selection Type is set to Manual on the Ranking tab";

                gvRaces.Appearance.Row.BackColor = Color.FromArgb(255, 255, 192); // Ivory
                gvRaces.Appearance.Row.ForeColor = Color.Empty;
                if (chkHorses.Checked && chkDogs.Checked)
                {
                    // One manual sport is enough when both are ticked: for example, horses at
                    // index 0 and dogs at index 1 still enables the runners grid.
                    if (rgHorseSelectionType.SelectedIndex == 0 || rgDogSelectionType.SelectedIndex == 0)
                    {
                        gvRunners.Appearance.Row.BackColor = Color.FromArgb(255, 255, 192); // Ivory
                        gvRunners.Appearance.Row.ForeColor = Color.Empty;
                        gcRunners.Enabled = true;
                        labRunnerGridActivation.Visible = false;
                    }
                    else
                    {
                        gvRunners.Appearance.Row.BackColor = Color.WhiteSmoke;
                        gvRunners.Appearance.Row.ForeColor = Color.Silver;
                    }
                }
                else if (chkHorses.Checked)
                {
                    if (rgHorseSelectionType.SelectedIndex == 0)
                    {
                        gvRunners.Appearance.Row.BackColor = Color.FromArgb(255, 255, 192); // Ivory
                        gvRunners.Appearance.Row.ForeColor = Color.Empty;
                        gcRunners.Enabled = true;
                        labRunnerGridActivation.Visible = false;
                    }
                    else
                    {
                        gvRunners.Appearance.Row.BackColor = Color.WhiteSmoke;
                        gvRunners.Appearance.Row.ForeColor = Color.Silver;
                    }
                }
                else if (chkDogs.Checked)
                {
                    if (rgDogSelectionType.SelectedIndex == 0)
                    {
                        gvRunners.Appearance.Row.BackColor = Color.FromArgb(255, 255, 192); // Ivory
                        gvRunners.Appearance.Row.ForeColor = Color.Empty;
                        gcRunners.Enabled = true;
                        labRunnerGridActivation.Visible = false;
                    }
                    else
                    {
                        gvRunners.Appearance.Row.BackColor = Color.WhiteSmoke;
                        gvRunners.Appearance.Row.ForeColor = Color.Silver;
                    }
                }
            }
            else
            {
                // Inactive tab: both grids are greyed out; gcRunners was already disabled at the
                // top.
                gvRaces.Appearance.Row.BackColor = Color.WhiteSmoke;
                gvRaces.Appearance.Row.ForeColor = Color.Silver;
                gvRunners.Appearance.Row.BackColor = Color.WhiteSmoke;
                gvRunners.Appearance.Row.ForeColor = Color.Silver;
            }
        }

        /// <summary>
        /// Returns true when the race is known and its Bets list has at least one entry, whatever
        /// each bet's mode or status. An unknown race number or a null list gives false.
        /// </summary>
        public bool HasBets(int nRace)
        {
            bool bRv = false;
            int raceIndex = GetRaceIndexByRaceNo(nRace);
            if (raceIndex >= 0)
            {
                if (Races[raceIndex].Bets != null && Races[raceIndex].Bets.Count > 0)
                {
                    for (int i = 0; !bRv && i < Races[raceIndex].Bets.Count; i++)
                    {
                        bRv = true;
                    }
                }
            }
            return bRv;
        }

        /// <summary>
        /// Stops at the first bet whose TestMode is false: bets [test, live, test] return true
        /// after checking the second. A race with only test bets, no bets or an unknown number
        /// gives false.
        /// </summary>
        public bool HasLiveBets(int nRace)
        {
            bool bRv = false;

            int raceIndex = GetRaceIndexByRaceNo(nRace);
            if (raceIndex >= 0)
            {
                if (Races[raceIndex].Bets != null && Races[raceIndex].Bets.Count > 0)
                {
                    for (int i = 0; !bRv && i < Races[raceIndex].Bets.Count; i++)
                    {
                        if (!Races[raceIndex].Bets[i].TestMode)
                        {
                            bRv = true;
                        }
                    }
                }
            }

            return bRv;
        }

        /// <summary>
        /// Mirror of HasLiveBets that looks for the first TestMode bet instead; a race with only
        /// live bets returns false.
        /// </summary>
        public bool HasTestBets(int nRace)
        {
            bool bRv = false;

            int raceIndex = GetRaceIndexByRaceNo(nRace);
            if (raceIndex >= 0)
            {
                if (Races[raceIndex].Bets != null && Races[raceIndex].Bets.Count > 0)
                {
                    for (int i = 0; !bRv && i < Races[raceIndex].Bets.Count; i++)
                    {
                        if (Races[raceIndex].Bets[i].TestMode)
                        {
                            bRv = true;
                        }
                    }
                }
            }

            return bRv;
        }

        /// <summary>
        /// Sets the Abandoned flag before UpdateBetsForAbandonedRace is called with the same race
        /// number. Race numbers not found in Races are ignored, and no bet update is made for them.
        /// </summary>
        public void AbandonRace(int nRace)
        {
            int raceIndex = GetRaceIndexByRaceNo(nRace);
            if (raceIndex >= 0)
            {
                Races[raceIndex].Abandoned = true;

                UpdateBetsForAbandonedRace(nRace);
            }
        }

        /// <summary>
        /// Marks the dead heat, then lets UpdateBetsForDeadHeatRace adjust the race's bets. The
        /// commentary is written last, after that update, so it is the text the race is left with.
        /// </summary>
        public void ClearDeadHeatRace(int nRace)
        {
            int raceIndex = GetRaceIndexByRaceNo(nRace);
            if (raceIndex >= 0)
            {
                Races[raceIndex].DeadHeat = true;

                UpdateBetsForDeadHeatRace(nRace);
                Races[raceIndex].Commentary = "Dead-Heat detected. Unable to determine P/L";
            }
        }

        /// <summary>
        /// Does nothing unless InPlay is true. The winner text is formatted per sport: dog results
        /// from source 1 go through UpdateWinnersBasedOnTrap, and horse names get saddlecloth
        /// numbers when DisplayHorseNumbers is set. The formatted text is copied to
        /// Parameters.LastWinner, and to LastBetWinner only when bets were attempted on this race.
        /// A Closed status on the global race entry is copied across before the grid refresh.
        /// </summary>
        public void SetWinner(int nRace, string sWinner, bool InPlay)
        {
            if (InPlay)
            {
                int raceIndex = GetRaceIndexByRaceNo(nRace);
                if (raceIndex >= 0)
                {
                    // The global race list is indexed by nRace itself, while Races uses the
                    // looked-up raceIndex.
                    Races[raceIndex].CorrectedWinner = GlobalModule.TodaysBetfairRaces[nRace].CorrectedWinnerDetected;

                    if (GlobalModule.TodaysBetfairRaces[nRace].Sport == 2)
                    {
                        // Dogs
                        if (GetDogResultsSource() == 1)
                        {
                            Races[raceIndex].Winner = UpdateWinnersBasedOnTrap(nRace, sWinner);
                        }
                        else
                        {
                            Races[raceIndex].Winner = sWinner;
                        }
                    }
                    else
                    {
                        // Horses
                        if (Criteria.DisplayHorseNumbers)
                        {
                            Races[raceIndex].Winner = AddRunnerNumber(nRace, sWinner);
                        }
                        else
                        {
                            Races[raceIndex].Winner = sWinner;
                        }
                    }
                    Parameters.LastWinner = Races[raceIndex].Winner;
                    if (Races[raceIndex].AttemptedBets != null && Races[raceIndex].AttemptedBets.Count > 0)
                    {
                        Parameters.LastBetWinner = Races[raceIndex].Winner;
                    }

                    if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus == PelmeLin.TBEMarketStatus.Closed)
                    {
                        Races[raceIndex].MarketStatus = PelmeLin.TBEMarketStatus.Closed;
                        Races[raceIndex].MarketStatusCode = GetMarketStatusCode(Races[raceIndex].MarketStatus);
                    }

                    RefreshRaceGrid();
                }
            }
        }

        /// <summary>
        /// Adds saddlecloth numbers to each newline-separated winner name. Each name is matched to
        /// a runner after Utils.StripNumber and Utils.GetShortName. A match whose Saddlecloth is
        /// above zero and whose Name lacks "N." is written as "N. DisplayName"; unmatched names,
        /// zero saddlecloths and names that are already numbered pass through unchanged. For
        /// example, "Alpha\nBeta", where Alpha matches saddlecloth 3 and Beta does not match,
        /// becomes "3. &lt;Alpha's DisplayName&gt;\nBeta".
        /// </summary>
        private string AddRunnerNumber(int nRace, string sWinner)
        {
            int index;
            string newWinner = string.Empty;

            string[] names = sWinner.Split(new[] { '\n' });
            for (int i = 0; i < names.Length; i++)
            {
                index = GetRunnerIndexByName(nRace, Utils.GetShortName(Utils.StripNumber(names[i])));
                if (index >= 0)
                {
                    // The Contains test prevents double numbering: a runner named "3. Alpha" with
                    // saddlecloth 3 already contains "3." and keeps its given text.
                    if (GlobalModule.TodaysBetfairRaces[nRace].Runners[index].Saddlecloth > 0 &&
                                                                    !GlobalModule.TodaysBetfairRaces[nRace].Runners[index].Name.Contains(string.Format("{0}.", GlobalModule.TodaysBetfairRaces[nRace].Runners[index].Saddlecloth)))
                    {
                        // The first entry is written without a leading newline; each later entry
                        // is joined to the text so far with "\n", keeping the input's
                        // one-name-per-line layout.
                        if (newWinner == string.Empty)
                            newWinner = string.Format("{0}. {1}", GlobalModule.TodaysBetfairRaces[nRace].Runners[index].Saddlecloth, GlobalModule.TodaysBetfairRaces[nRace].Runners[index].DisplayName);
                        else
                            newWinner = string.Format("{0}\n{1}. {2}", newWinner, GlobalModule.TodaysBetfairRaces[nRace].Runners[index].Saddlecloth, GlobalModule.TodaysBetfairRaces[nRace].Runners[index].DisplayName);
                    }
                    else
                    {
                        if (newWinner == string.Empty)
                            newWinner = names[i];
                        else
                            newWinner = newWinner + "\n" + names[i];
                    }
                }
                else
                {
                    if (newWinner == string.Empty)
                        newWinner = names[i];
                    else
                        newWinner = newWinner + "\n" + names[i];
                }
            }

            // Falls back to the input when the loop built nothing, for example when the winner
            // string is empty.
            if (newWinner == string.Empty)
            {
                newWinner = sWinner;
            }

            return newWinner;
        }

        /// <summary>
        /// Starts a session by zeroing the session money totals, exposures and link sequence. It
        /// then resets P/L, stake and counts according to the carry-forward settings, and redraws
        /// the P/L labels. Finally it clears the load state of the one-off selections and the auto
        /// race list so they load again.
        /// </summary>
        public void StartNewSession()
        {
            Parameters.LiveProfit = 0;
            Parameters.TestProfit = 0;
            Parameters.CurrentExposure = 0;
            Parameters.AUSExposure = 0;
            Parameters.UKExposure = 0;
            Parameters.LinkSeqIndex = 0;

            if (Parameters.WasStopped)
            {
                Utils.LogDebug(DebugLog, "StartNewSession - WasStopped detected. P/L reset called");
                ResetPL(true, false);
            }

            // The stake is reset only when neither the saved CarryForward setting nor the
            // carry-losses checkbox asks for losses to be carried.
            if ((Parameters.CarryForward == false) && (chkCarryLosses.Checked == false))
            {
                ResetStake();
                DisplayNextStake();
            }

            // Because && binds tighter than ||, this reads (no count carrying) or (count carrying
            // and WasStopped). Whenever WasStopped is true the branch runs, so the flag is always
            // cleared here, after the ResetPL above.
            if ((Parameters.CarryForwardCounts == false) && (chkCarryCounts.Checked == false) || (Parameters.CarryForwardCounts || chkCarryCounts.Checked) && Parameters.WasStopped)
            {
                ResetSessionCounts(true);
                ResetTargets();
                Parameters.WasStopped = false;
            }

            // The high-water marks only ever rise: for example, CurrentProfit 12.50 with
            // HighestProfit 10 sets HighestProfit to 12.50, while 8 leaves it at 10.
            if (Parameters.CurrentProfit > Parameters.HighestProfit)
                Parameters.HighestProfit = Parameters.CurrentProfit;

            if (Parameters.CycleProfit > Parameters.CycleHighestProfit)
                Parameters.CycleHighestProfit = Parameters.CycleProfit;

            // labSystemPL shows CycleProfit and labCycleProfit shows CurrentProfit, each to two
            // decimals, red below zero and green at zero or above.
            labSystemPL.Text = Parameters.CycleProfit.ToString("F2");
            if (Parameters.CycleProfit < 0)
                labSystemPL.ForeColor = Color.Red;
            else
                labSystemPL.ForeColor = Color.ForestGreen;

            labCycleProfit.Text = Parameters.CurrentProfit.ToString("F2");
            if (Parameters.CurrentProfit < 0)
                labCycleProfit.ForeColor = Color.Red;
            else
                labCycleProfit.ForeColor = Color.ForestGreen;

            Parameters.PlacingBackBets = string.Empty;
            Parameters.PlacingLayBets = string.Empty;

            // nullDate, zero retries and the cleared completion flags make the one-off and auto
            // race loads run again as if for the first time.
            HorseOneOffSelectLastLoadTime = nullDate;
            HorseOneOffSelectRetryCount = 0;
            HorseOneOffSelectionComplete = false;

            DogOneOffSelectLastLoadTime = nullDate;
            DogOneOffSelectRetryCount = 0;
            DogOneOffSelectionComplete = false;

            AutoRacesLastLoadTime = nullDate;
            AutoRacesRetryCount = 0;
            AutoRacesComplete = false;

            // ensure we get betting targets inserted as required in case this is the first time yo9u are running later in the day
            if (Parameters.BetType == 1) UpdateDutchStakeLiabPrompt(true);
        }

        /// <summary>
        /// Writes compressed text forms of Criteria and Parameters to the debug log on every call,
        /// without the LogDebug check that gates the other debug lines.
        /// </summary>
        public void StoreLastKnownSettings()
        {
            Utils.LogDebug(DebugLog, string.Format("Criteria:\r\n{0}", StringCompressor.CompressString(Utils.BetCriteriaToString(Criteria))));
            Utils.LogDebug(DebugLog, string.Format("Parameters:\r\n{0}", StringCompressor.CompressString(Utils.BetParametersToString(Parameters))));
        }

        /// <summary>
        /// Saves to Settings\&lt;Title&gt;.bbc under the application start folder, with
        /// Criteria.Title used as the file name, so two tabs with the same title write the same
        /// file.
        /// </summary>
        public void SaveLastKnownSettingsToDisk()
        {
            string path = string.Format(@"{0}\Settings\{1}.bbc", Application.StartupPath, Criteria.Title);
            SaveSettingsFile(path);
        }

        /// <summary>
        /// Passes every entry of the global race list to StoreRunners, using its list position as
        /// the race number; positions with no matching entry in Races are skipped there.
        /// </summary>
        public void StoreRunnerDetails()
        {
            for (int raceCount = 0; raceCount < GlobalModule.TodaysBetfairRaces.Count; raceCount++)
            {
                StoreRunners(raceCount, GlobalModule.TodaysBetfairRaces[raceCount].Runners);
            }
        }

        /// <summary>
        /// Rebuilds the race's runner list from scratch: CopyRunners fills a new list that then
        /// replaces the old one, so runners absent from Runners are dropped. Auto-selection applies
        /// only when the race's sport uses manual selection (type 0) and AutoSelectRunners is on;
        /// &amp;&amp; binds tighter than ||, so the test reads (horse and manual) or (dog and
        /// manual).
        /// </summary>
        public void StoreRunners(int nRace, BetfairRunnerInfo[] Runners)
        {
            bool autoSelect = false;
            int raceIndex = GetRaceIndexByRaceNo(nRace);

            if (raceIndex >= 0)
            {
                List<MonitoredRunners> newRunners = new List<MonitoredRunners>();

                if (Races[raceIndex].Sport == 1 && Criteria.Horses.SelectionType == 0 || Races[raceIndex].Sport == 2 && Criteria.Dogs.SelectionType == 0)
                {
                    if (Criteria.AutoSelectRunners) autoSelect = true;
                }

                CopyRunners(Races[raceIndex], Runners, newRunners, autoSelect);
                Races[raceIndex].Runners = newRunners;
            }
        }

        /// <summary>
        /// Unlike StoreRunners, this only appends runners whose SelectionID is not already in the
        /// race. Existing entries keep their state and none are removed, so calling it twice with
        /// the same runners adds each only once.
        /// </summary>
        public void StoreSubstitutedRunner(int nRace, BetfairRunnerInfo[] Runners)
        {
            bool autoSelect = false;
            int raceIndex = GetRaceIndexByRaceNo(nRace);

            if (raceIndex >= 0)
            {
                if (Races[raceIndex].Sport == 1 && Criteria.Horses.SelectionType == 0 || Races[raceIndex].Sport == 2 && Criteria.Dogs.SelectionType == 0)
                {
                    if (Criteria.AutoSelectRunners) autoSelect = true;
                }

                for (int i = 0; i < Runners.Length; i++)
                {
                    // GetRunnerIndex3ByID takes the position in Races, not the race number; a
                    // negative result means the runner is new.
                    int runnerIndex = GetRunnerIndex3ByID(raceIndex, Runners[i].SelectionID);

                    if (runnerIndex < 0)
                    {
                        MonitoredRunners runner = new MonitoredRunners();
                        CopySingleRunner(Races[raceIndex], runner, Runners[i], autoSelect);
                        Races[raceIndex].Runners.Add(runner);
                    }
                }
            }
        }

        /// <summary>
        /// True as soon as any race in Races has BSPMarket set; the loop stops at the first such
        /// race, and a null Races gives false.
        /// </summary>
        private bool SystemContainsBSPMarkets()
        {
            bool bRv = false;
            int raceIndex = 0;

            if (Races != null)
            {
                while (!bRv && raceIndex < Races.Count)
                {
                    if (Races[raceIndex].BSPMarket) bRv = true;
                    raceIndex++;
                }
            }

            return bRv;
        }

        /// <summary>
        /// Runs only while the global entry's BetUpdateStatus is below 2. Test bets are marked
        /// Matched. Live bets take their state from GetMatchedBet: -2 Voided, -1 PartiallyMatched,
        /// 0 Unmatched, 1 Matched; any other value leaves the status unchanged. Each live match
        /// adds to SessionBetCount, while SessionRaceCount rises at most once per race through
        /// RaceCountedForLimits. Selections, limits and the count display are then updated.
        /// </summary>
        private void UpdateBets(int raceNo, MonitoredRaces theRace)
        {
            int status;
            int betsPlaced = 0;

            // only check for matched bets if the race is not yet settled
            if (GlobalModule.TodaysBetfairRaces[raceNo].BetUpdateStatus < 2)
            {
                if (theRace.Bets != null)
                {
                    if (Parameters.LogDebug)
                        Utils.LogDebug(DebugLog, string.Format("{0}: UpdateBets called. Bet count: {1}", raceNo, theRace.Bets.Count));

                    // Read once before the loop: with three test bets on a race not yet counted,
                    // SessionBetCount rises by 3 and betsPlaced becomes 1, and a later call adds
                    // nothing for them.
                    bool raceCounted = theRace.RaceCountedForLimits;
                    for (int i = 0; i < theRace.Bets.Count; i++)
                    {
                        if (theRace.Bets[i] != null)
                        {
                            // Test bets count as matched straight away. They are marked matched
                            // when placed, so each is counted only on the first call for its race
                            // (raceCounted), and the race once towards SessionRaceCount.
                            if (theRace.Bets[i].TestMode)
                            {
                                theRace.Bets[i].BetMatchedStatus = PelmeLin.TBEBetMatchedStatus.Matched;
                                if (!raceCounted)
                                {
                                    Parameters.SessionBetCount++;
                                    theRace.RaceCountedForLimits = true;
                                    betsPlaced = 1;
                                }
                            }
                            else
                            {
                                status = GetMatchedBet(raceNo, theRace.Bets[i]);
                                if (status == -2)
                                {
                                    theRace.Bets[i].BetMatchedStatus = PelmeLin.TBEBetMatchedStatus.Voided;
                                }
                                else if (status == -1)
                                {
                                    theRace.Bets[i].BetMatchedStatus = PelmeLin.TBEBetMatchedStatus.PartiallyMatched;
                                }
                                else if (status == 0)
                                {
                                    theRace.Bets[i].BetMatchedStatus = PelmeLin.TBEBetMatchedStatus.Unmatched;
                                }
                                else if (status == 1)
                                {
                                    theRace.Bets[i].BetMatchedStatus = PelmeLin.TBEBetMatchedStatus.Matched;
                                    Parameters.SessionBetCount++;

                                    if (theRace.RaceCountedForLimits == false)
                                    {
                                        theRace.RaceCountedForLimits = true;
                                        betsPlaced = 1;
                                    }
                                }
                            }
                        }
                    }
                    // betsPlaced is only ever 0 or 1, so one call raises the race count by at most
                    // one.
                    Parameters.SessionRaceCount = Parameters.SessionRaceCount + betsPlaced;
                    Parameters.SessionRacesLeft = GetRacesLeftCount();

                    RebuildSelections(raceNo, theRace, false);

                    // Only the Platinum plan restarts its stake sequence when CheckLimits returns
                    // true.
                    if (CheckLimits(true, false) && Parameters.ActiveStakePlan == "Platinum")
                    {
                        ResetStake();
                        DisplayNextStake();
                    }

                    OutputSessionCounts("UpdateBets", raceNo);
                    DisplaySessionCounts();
                }
            }
        }

        /// <summary>
        /// Subtracts each positive bet exposure from the overall total and from one regional total:
        /// country codes 16 and 32 go to AUSExposure, all others to UKExposure. For example, a bet
        /// with Exposure 20 on a country-16 race lowers CurrentExposure and AUSExposure by 20 each.
        /// With bResetExposure the bet's exposure is then zeroed, so a second call skips it;
        /// without it, each call subtracts the same amount again.
        /// </summary>
        public void UnwindExposure(int nRace, bool bResetExposure)
        {
            int raceIndex = GetRaceIndexByRaceNo(nRace);
            if (raceIndex >= 0)
            {
                if (Races != null)
                {
                    if (Races[raceIndex].Bets != null)
                    {
                        for (int i = 0; i < Races[raceIndex].Bets.Count; i++)
                        {
                            if (Races[raceIndex].Bets[i].Exposure > 0)
                            {
                                Parameters.CurrentExposure = Parameters.CurrentExposure - Races[raceIndex].Bets[i].Exposure;
                                if (GlobalModule.TodaysBetfairRaces[nRace].Country == 16 || GlobalModule.TodaysBetfairRaces[nRace].Country == 32)
                                {
                                    Parameters.AUSExposure = Parameters.AUSExposure - Races[raceIndex].Bets[i].Exposure;
                                }
                                else
                                {
                                    Parameters.UKExposure = Parameters.UKExposure - Races[raceIndex].Bets[i].Exposure;
                                }
                                if (bResetExposure)
                                    Races[raceIndex].Bets[i].Exposure = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Treats Settled like Matched, so UpdateBetResult reports the matched figures and a Won
        /// result near zero for either.
        /// </summary>
        private static bool IsBetMatchedOrSettled(RaceSelections theBet)
        {
            return theBet.BetMatchedStatus == PelmeLin.TBEBetMatchedStatus.Matched || theBet.BetMatchedStatus == PelmeLin.TBEBetMatchedStatus.Settled;
        }

        /// <summary>
        /// Writes one bet's final stake, odds, result text and profit figures into its existing
        /// BetsPlaced row. The row is found by strategy, bet reference, market type, selection and
        /// bot date. A null race, an empty bet list or a bet without a reference returns before any
        /// connection is opened. Errors from executing the statement are only logged, and only when
        /// LogErrors is set, so the caller is not told when the write fails.
        /// </summary>
        private static void UpdateBetResult(int nStrategyID, int BetType, int nBet, MonitoredRaces theRace, PelmeLin.TBEBetMatchedStatus status)
        {
            // send settled bet to the database for all strategies

            if (theRace == null || theRace.Bets == null || theRace.Bets.Count == 0) return;
            if (string.IsNullOrEmpty(theRace.Bets[nBet].BetReference)) return;

            OleDbConnection dbCon = new OleDbConnection(GlobalModule.DBConnection);

            using (OleDbCommand insCmd = new OleDbCommand())
            {
                // Open is called before the try, so a failure to open goes straight to the caller
                // and the finally block does not run.
                dbCon.Open();
                try
                {
                    // OleDb binds parameters by position, not by name, so the AddWithValue calls
                    // below must stay in the same order as the placeholders in this text: stake,
                    // odds, result, the four profits, discount, then the five WHERE values.
                    insCmd.CommandText = "UPDATE BetsPlaced SET Stake=@stake, Odds=@odds, [Result]=@result, ProfitLoss=@profit, NetProfitLoss=@netProfit, MarketProfitLoss=@marketProfit, NetMarketProfitLoss=@netMarketProfit, Discount=@discount WHERE StrategyID=@strategyID AND BetReference=@betReference AND MarketType=@marketType AND SelectionID=@selectionID AND BotDate=@botDate";
                    insCmd.CommandType = CommandType.Text;
                    insCmd.Parameters.Clear();

                    // Matched or settled bets report what was actually matched (MatchedStake and
                    // AvgOdds); all other bets report the requested Stake and Odds.
                    if (IsBetMatchedOrSettled(theRace.Bets[nBet]))
                    {
                        insCmd.Parameters.AddWithValue("@stake", theRace.Bets[nBet].MatchedStake);
                        insCmd.Parameters.AddWithValue("@odds", theRace.Bets[nBet].AvgOdds);
                    }
                    else
                    {
                        insCmd.Parameters.AddWithValue("@stake", theRace.Bets[nBet].Stake);
                        insCmd.Parameters.AddWithValue("@odds", theRace.Bets[nBet].Odds);
                    }

                    // For back bets, Profit of 0.01 or more is Won and -0.01 or less is Lost; for
                    // lay bets the signs are reversed. In the band between, the bet's own matched
                    // or settled state gives Won first, then a Voided status argument gives Void,
                    // and anything else gives Lapsed. For example, a back bet with Profit 0.004
                    // that is not matched, with status Unmatched, is recorded as Lapsed.
                    if (theRace.Bets[nBet].BetType == 0)
                    {
                        // Back bet
                        if (theRace.Bets[nBet].Profit >= 0.01)
                        {
                            insCmd.Parameters.AddWithValue("@result", "Won");
                        }
                        else if (theRace.Bets[nBet].Profit > -0.01 && theRace.Bets[nBet].Profit < 0.01)
                        {
                            if (IsBetMatchedOrSettled(theRace.Bets[nBet]))
                            {
                                insCmd.Parameters.AddWithValue("@result", "Won");
                            }
                            else if (status == PelmeLin.TBEBetMatchedStatus.Voided)
                            {
                                insCmd.Parameters.AddWithValue("@result", "Void");
                            }
                            else
                            {
                                insCmd.Parameters.AddWithValue("@result", "Lapsed");
                            }
                        }
                        else
                        {
                            insCmd.Parameters.AddWithValue("@result", "Lost");
                        }
                    }
                    else
                    {
                        // Lay bet
                        if (theRace.Bets[nBet].Profit <= -0.01)
                        {
                            insCmd.Parameters.AddWithValue("@result", "Won");
                        }
                        else if (theRace.Bets[nBet].Profit > -0.01 && theRace.Bets[nBet].Profit < 0.01)
                        {
                            if (IsBetMatchedOrSettled(theRace.Bets[nBet]))
                            {
                                insCmd.Parameters.AddWithValue("@result", "Won");
                            }
                            else if (status == PelmeLin.TBEBetMatchedStatus.Voided)
                            {
                                insCmd.Parameters.AddWithValue("@result", "Void");
                            }
                            else
                            {
                                insCmd.Parameters.AddWithValue("@result", "Lapsed");
                            }
                        }
                        else
                        {
                            insCmd.Parameters.AddWithValue("@result", "Lost");
                        }
                    }
                    insCmd.Parameters.AddWithValue("@profit", theRace.Bets[nBet].Profit);
                    insCmd.Parameters.AddWithValue("@netProfit", theRace.Bets[nBet].NetProfit);
                    insCmd.Parameters.AddWithValue("@marketProfit", theRace.Bets[nBet].MarketProfit);
                    insCmd.Parameters.AddWithValue("@netMarketProfit", theRace.Bets[nBet].NetMarketProfit);
                    insCmd.Parameters.AddWithValue("@discount", theRace.Bets[nBet].Discount);

                    insCmd.Parameters.AddWithValue("@strategyID", nStrategyID);
                    insCmd.Parameters.AddWithValue("@betReference", theRace.Bets[nBet].BetReference);

                    // Any market type other than "W" is stored as "P".
                    if (theRace.Bets[nBet].MarketType == "W")
                    {
                        insCmd.Parameters.AddWithValue("@marketType", "W");
                    }
                    else
                    {
                        insCmd.Parameters.AddWithValue("@marketType", "P");
                    }

                    insCmd.Parameters.AddWithValue("@selectionID", theRace.Bets[nBet].SelectionID);
                    // BotDate is bound as text formatted from GlobalModule.todaysDate.
                    insCmd.Parameters.AddWithValue("@botDate", string.Format("{0}", GlobalModule.todaysDate));

                    insCmd.Connection = dbCon;
                    try
                    {
                        insCmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        if (GlobalModule.LogErrors)
                            Utils.LogException("UpdateBetResult failed to update bet", ex);
                    }
                }
                finally
                {
                    // The connection is closed even when building the parameters throws;
                    // exceptions outside ExecuteNonQuery still reach the caller.
                    dbCon.Close();
                }
            }
        }
    }
}

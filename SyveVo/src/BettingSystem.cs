/*
 * Backs one betting system's settings panel: it holds the system's race filters (Criteria) and
 * staking state (Parameters), and lets the user edit them through modal dialogs. Each filter
 * dialog is loaded from Criteria, and its results are copied back only when they differ; a change
 * enables the Reload Races button, and the summary label shows "All" or "Selected". The Configure
 * handler works out the maximum staking odds, shows the stake plan dialog for the chosen bet type,
 * and may reset stakes before refreshing the next-stake label. The public events are stored in
 * private delegate fields and raised through the protected On* methods. The market type handlers
 * do nothing until InitialiseComplete is true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraBars;

using HtmlAgilityPack;
using MIVEFEN.Data;
using Ionic.Zip;
using TBE.PluginsInterface;
using MIVEFEN.Utils;
using PelmeLin;
using TBEInterfaces;


namespace SyveVo
{
    public partial class BettingSystem : XtraUserControl
    {
        // Events

        #region Event Properties

        /// <summary>Validation/cycle result event.</summary>
        public event EventHandler<EndCycleEventArgs> EndCycle
        {
            // Handlers are combined into the private _endCycle field. Adding the same handler
            // twice makes it run twice, and one removal drops only one copy.
            add { _endCycle += value; }
            remove { _endCycle -= value; }
        }
        /// <summary>Error event.</summary>
        public event EventHandler<ErrorEventArgs> RaiseError
        {
            // The same accessor pattern is used for every event below: add and remove go straight
            // to the matching private delegate field.
            add { _raiseError += value; }
            remove { _raiseError -= value; }
        }
        /// <summary>Validation event.</summary>
        public event EventHandler<LinkedSystemsEventArgs> LinkSystems
        {
            add { _linkSystems += value; }
            remove { _linkSystems -= value; }
        }
        /// <summary>Validation event.</summary>
        public event EventHandler<LinkedBetsEventArgs> LinkBets
        {
            add { _linkBets += value; }
            remove { _linkBets -= value; }
        }
        /// <summary>Validation event.</summary>
        public event EventHandler<LinkedTabsForStakingEventArgs> LinkTabs
        {
            // The backing field for LinkTabs is named _linkTabsForStaking, which does not match
            // the event name.
            add { _linkTabsForStaking += value; }
            remove { _linkTabsForStaking -= value; }
        }
        /// <summary>Validation event.</summary>
        public event EventHandler<ValidationCompleteEventArgs> ValidationComplete
        {
            add { _validationComplete += value; }
            remove { _validationComplete -= value; }
        }
        /// <summary>Save settings event.</summary>
        public event EventHandler<SaveSettingsEventArgs> SaveSettings
        {
            add { _saveSettings += value; }
            remove { _saveSettings -= value; }
        }
        /// <summary>Load 1 or more races event.</summary>
        public event EventHandler<LoadRacesEventArgs> LoadRaces
        {
            add { _loadRaces += value; }
            remove { _loadRaces -= value; }
        }
        /// <summary>Load horse information event.</summary>
        public event EventHandler<LoadHorseInfoEventArgs> LoadHorseInfo
        {
            add { _loadHorseInfo += value; }
            remove { _loadHorseInfo -= value; }
        }

        #endregion

        #region Event Invocations

        /// <summary>
        /// Raising the event with no subscribers does nothing because of the null check. Handlers
        /// run in turn on the calling thread, with this control as the sender.
        /// </summary>
        protected void OnEndCycle(EndCycleEventArgs e)
        {
            if (_endCycle != null) {
                _endCycle(this, e);
            }
        }

        protected void OnRaiseError(ErrorEventArgs e)
        {
            if (_raiseError != null) {
                _raiseError(this, e);
            }
        }

        /// <summary>
        /// This method raises the LoadRaces event, even though its name says "additional races".
        /// </summary>
        protected void OnLoadAdditionalRaces(LoadRacesEventArgs e)
        {
            if (_loadRaces != null) {
                _loadRaces(this, e);
            }
        }

        protected void OnLinkSystems(LinkedSystemsEventArgs e)
        {
            if (_linkSystems != null) {
                _linkSystems(this, e);
            }
        }

        protected void OnLinkBets(LinkedBetsEventArgs e)
        {
            if (_linkBets != null) {
                _linkBets(this, e);
            }
        }

        protected void OnLoadHorseInfo(LoadHorseInfoEventArgs e)
        {
            if (_loadHorseInfo != null) {
                _loadHorseInfo(this, e);
            }
        }

        protected void OnSaveSettings(SaveSettingsEventArgs e)
        {
            if (_saveSettings != null) {
                _saveSettings(this, e);
            }
        }

        protected void OnValidationComplete(ValidationCompleteEventArgs e)
        {
            if (_validationComplete != null) {
                _validationComplete(this, e);
            }
        }

        #endregion

        // Members

        #region Private Data

        private DateTime nullDate = Convert.ToDateTime("1900-01-01 00:00:00");
        /// <summary>
        /// 0001-01-01 00:00:00 is DateTime.MinValue, the default of an unset DateTime. nullDate
        /// holds the separate 1900-01-01 marker. Both are parsed from ISO-style text by
        /// Convert.ToDateTime.
        /// </summary>
        private DateTime nullDate2 = Convert.ToDateTime("0001-01-01 00:00:00");

        /// <summary>
        /// Starts true. The Configure handler calls ResetTargets separately, and only when the user
        /// confirms a stake reset after a bank reset.
        /// </summary>
        private bool _ResetTargets = true;

        /// <summary>
        /// Each last-load time starts at the same 1900-01-01 value as nullDate, so it reads as
        /// "never loaded".
        /// </summary>
        private DateTime AutoRacesLastLoadTime = Convert.ToDateTime("1900-01-01 00:00:00");
        private DateTime HorseOneOffSelectLastLoadTime = Convert.ToDateTime("1900-01-01 00:00:00");
        private DateTime DogOneOffSelectLastLoadTime = Convert.ToDateTime("1900-01-01 00:00:00");

        /// <summary>Array containing headers for the system export file.</summary>
        private string[] SelFileHeaders = new string[] {
            "Date", "Time", "Course", "Sport", "Country", "Market", "Selection", "Included",
            "Must Run", "Reserve", "Stake", "Units", "MinR", "MaxR", "MinO", "MaxO", "Live",
            "Use Odds", "Reverse", "BSP Limit"
        };

        /// <summary>
        /// Backing delegates for the public events. Each stays null until a handler is added, which
        /// is why every On* method checks for null.
        /// </summary>
        private EventHandler<EndCycleEventArgs> _endCycle;
        private EventHandler<ErrorEventArgs> _raiseError;
        private EventHandler<LinkedSystemsEventArgs> _linkSystems;
        private EventHandler<LinkedBetsEventArgs> _linkBets;
        private EventHandler<LinkedTabsForStakingEventArgs> _linkTabsForStaking;
        private EventHandler<ValidationCompleteEventArgs> _validationComplete;
        private EventHandler<SaveSettingsEventArgs> _saveSettings;
        private EventHandler<LoadRacesEventArgs> _loadRaces;
        private EventHandler<LoadHorseInfoEventArgs> _loadHorseInfo;

        /// <summary>Plug-ins in use, found by name on first use and then kept.</summary>
        private IOneOffPluginInterface HorseOneOffSelector;
        /// <summary>
        /// Horses and dogs each have their own set of the five plug-in kinds: one-off, pre-race,
        /// processing, custom select and post-select.
        /// </summary>
        private IPreRacePluginInterface HorsePreRaceSelector;
        private IProcessingPluginInterface HorseCustomProcessor;
        private ICustomSelectPluginInterface HorseCustomSelector;
        private IPostSelectPluginInterface HorsePostSelectFilter;
        private IOneOffPluginInterface DogOneOffSelector;
        private IPreRacePluginInterface DogPreRaceSelector;
        private IProcessingPluginInterface DogCustomProcessor;
        private ICustomSelectPluginInterface DogCustomSelector;
        private IPostSelectPluginInterface DogPostSelectFilter;

        /// <summary>
        /// Completion flags and retry counters are kept separately for horses and dogs, next to the
        /// single pair used for automatic race loading.
        /// </summary>
        private bool HorseOneOffSelectionComplete;
        private bool DogOneOffSelectionComplete;
        private int HorseOneOffSelectRetryCount;
        private int DogOneOffSelectRetryCount;
        private bool AutoRacesComplete;
        private int AutoRacesRetryCount;
        private bool _RaceListBuilt;
        private bool _RunnersAutoLoaded;
        private bool _NoSave;
        private bool _IncludeStatus;
        private bool _RunnerIncludeStatus;
        private int _NumMeetings;
        /// <summary>Stake multipliers of the qualifying race sequence, one per qualified race.</summary>
        private List<double> QualifyingRaces;
        /// <summary>True until the saved settings have been applied to the controls.</summary>
        private bool Initialising { get { return !InitialiseComplete; } }

        #endregion

        #region Public Properties

        /// <summary>User control initialisation result.</summary>
        public bool InitialiseComplete { get; set; }

        /// <summary>Values entered by the user and parameters calculated for the bet progression.</summary>
        public BetCriteria Criteria { get; set; }

        /// <summary>Bet progression parameters.</summary>
        public BetParameters Parameters { get; set; }

        /// <summary>The races this system monitors.</summary>
        public List<MonitoredRaces> Races { get; set; }

        #endregion

        // Public Methods

        /// <summary>Constructor for BettingSystem.</summary>
        public BettingSystem()
        {
            // InitializeComponent creates the labels, so it must run before the two assignments
            // below.
            InitializeComponent();

            // The N format prints zero with the culture's default group and decimal settings, for
            // example 0.00.
            labSystemPL.Text = string.Format("{0:N}", 0);
            labCycleProfit.Text = string.Format("{0:N}", 0);
        }

        // Protected Methods

        /// <summary>Method to determine if the rankings specified by the user are valid.</summary>
        /// <param name="ranking"></param>
        /// <returns></returns>
        private bool AreRankingsValid(int[] ranking)
        {
            // Returns true as soon as any entry lies strictly between 1 and 99, that is from 2 to
            // 98. An empty array gives false.
            bool validRanking = false;

            // The loop ends at the first valid entry. For {1, 99, 5}, entries 1 and 99 fail and 5
            // passes at index 2, so the result is true.
            for (int i = 0; !validRanking && i < ranking.Length; i++) {
                if (ranking[i] > 1 && ranking[i] < 99) {
                    validRanking = true;
                }
            }
            return validRanking;
        }

        /// <summary>
        /// Runs for the dog win and place checkboxes. It enables or clears the place-dependent
        /// options, then compares the selected market types with the saved
        /// Criteria.Dogs.MarketTypes.
        /// </summary>
        private void DogMarketTypeChanged(object sender, EventArgs e)
        {
            // During initialisation the checkboxes are set from saved settings, and this guard
            // keeps those changes from flipping the dependent boxes or the reload button.
            if (InitialiseComplete) {
                // Market types are encoded as win = 1 and place = 2, so ticking both gives 3.
                int marketTypes = 0;

                if (chkDogWin.Checked) {
                    marketTypes++;
                }
                if (chkDogPlace.Checked) {
                    // With place ticked, the win-for-place options are restored from Criteria
                    // instead of being left as they were.
                    marketTypes += 2;
                    chkDogRankWinForPlace.Enabled = true;
                    chkDogRankWinForPlace.Checked = Criteria.Dogs.RankWithWinForPlace;
                    chkDogWinForPlace.Enabled = true;
                    chkDogWinForPlace.Checked = Criteria.Dogs.WinForPlace;
                    // The place-for-win options are only set when win is also ticked. Otherwise
                    // their state is left as it was.
                    if (chkDogWin.Checked) {
                        chkDogRankPlaceForWin.Enabled = true;
                        chkDogRankPlaceForWin.Checked = Criteria.Dogs.RankWithPlaceForWin;
                        chkDogPlaceForWin.Enabled = true;
                        chkDogPlaceForWin.Checked = Criteria.Dogs.PlaceForWin;
                    }
                    // Each-way needs both markets: it is enabled only when win is also ticked, and
                    // is otherwise cleared and disabled.
                    if (chkDogWin.Checked) {
                        chkDogEWBet.Enabled = true;
                    } else {
                        chkDogEWBet.Checked = false;
                        chkDogEWBet.Enabled = false;
                    }
                } else {
                    // Without place, every place-dependent option, each-way included, is cleared
                    // and disabled.
                    chkDogEWBet.Checked = false;
                    chkDogEWBet.Enabled = false;
                    chkDogRankWinForPlace.Checked = false;
                    chkDogRankWinForPlace.Enabled = false;
                    chkDogRankPlaceForWin.Checked = false;
                    chkDogRankPlaceForWin.Enabled = false;
                    chkDogWinForPlace.Checked = false;
                    chkDogWinForPlace.Enabled = false;
                    chkDogPlaceForWin.Checked = false;
                    chkDogPlaceForWin.Enabled = false;
                }
                // No market ticked is treated as win only (1), so unticking both boxes compares
                // like a plain win selection.
                if (marketTypes == 0) {
                    marketTypes = 1;
                }
                // The reload button is enabled only while the selection differs from the saved
                // setting. For example, saved 1 with both now ticked gives 3 and enables reload;
                // unticking place returns to 1 and disables it.
                if (marketTypes != Criteria.Dogs.MarketTypes) {
                    btnReloadRaces.Enabled = true;
                } else {
                    btnReloadRaces.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Same logic as the dog handler, applied to the horse checkboxes and Criteria.Horses. The
        /// horse version also controls the race places group.
        /// </summary>
        private void HorseMarketTypeChanged(object sender, EventArgs e)
        {
            if (InitialiseComplete) {
                int marketTypes = 0;

                if (chkHorseWin.Checked) {
                    marketTypes++;
                }
                if (chkHorsePlace.Checked) {
                    marketTypes += 2;
                    chkHorseRankWinForPlace.Enabled = true;
                    chkHorseRankWinForPlace.Checked = Criteria.Horses.RankWithWinForPlace;
                    chkHorseWinForPlace.Enabled = true;
                    chkHorseWinForPlace.Checked = Criteria.Horses.WinForPlace;
                    if (chkHorseWin.Checked) {
                        chkHorseRankPlaceForWin.Enabled = true;
                        chkHorseRankPlaceForWin.Checked = Criteria.Horses.RankWithPlaceForWin;
                        chkHorsePlaceForWin.Enabled = true;
                        chkHorsePlaceForWin.Checked = Criteria.Horses.PlaceForWin;
                    }
                    if (chkHorseWin.Checked) {
                        chkHorseEWBet.Enabled = true;
                    } else {
                        chkHorseEWBet.Checked = false;
                        chkHorseEWBet.Enabled = false;
                    }
                    // The race places group is enabled only when each-way is unticked. If each-way
                    // is ticked, the group's enabled state is left unchanged.
                    if (!chkHorseEWBet.Checked) {
                        gcHorseRacePlaces.Enabled = true;
                    }
                } else {
                    chkHorseEWBet.Checked = false;
                    chkHorseEWBet.Enabled = false;
                    chkHorseRankWinForPlace.Checked = false;
                    chkHorseRankWinForPlace.Enabled = false;
                    chkHorseRankPlaceForWin.Checked = false;
                    chkHorseRankPlaceForWin.Enabled = false;
                    chkHorseWinForPlace.Checked = false;
                    chkHorseWinForPlace.Enabled = false;
                    chkHorsePlaceForWin.Checked = false;
                    chkHorsePlaceForWin.Enabled = false;
                    // Without the place market, the race places group is always disabled.
                    gcHorseRacePlaces.Enabled = false;
                }
                if (marketTypes == 0) {
                    marketTypes = 1;
                }
                // Uses the same encoding as the dog handler: win 1, place 2, none counted as 1.
                if (marketTypes != Criteria.Horses.MarketTypes) {
                    btnReloadRaces.Enabled = true;
                } else {
                    btnReloadRaces.Enabled = false;
                }
            }
        }

        #region Event Handlers

        /// <summary>Event handler for the Configure button click on the system tab.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfigure_Click(object sender, EventArgs e)
        {
            DialogResult result;
            bool resetBank = false;

            switch (GetSportValue()) {
                case (int)Sports.Horses:
                    GlobalModule.stakingMaxOdds = Convert.ToDouble(txtHorseMaxOdds.Text);
                    break;

                case (int)Sports.Dogs:
                    GlobalModule.stakingMaxOdds = Convert.ToDouble(txtDogMaxOdds.Text);
                    break;

                // For both sports the larger of the two limits is used. For example, horse 12.5
                // and dog 20 give 20.
                case (int)Sports.Both:
                    GlobalModule.stakingMaxOdds = Convert.ToDouble(txtHorseMaxOdds.Text);
                    if (Convert.ToDouble(txtDogMaxOdds.Text) > GlobalModule.stakingMaxOdds) {
                        GlobalModule.stakingMaxOdds = Convert.ToDouble(txtDogMaxOdds.Text);
                    }
                    break;
            }
            // Rounded to two decimals with banker's rounding (MidpointRounding.ToEven).
            GlobalModule.stakingMaxOdds = Math.Round(GlobalModule.stakingMaxOdds, 2, MidpointRounding.ToEven);

            // Display the dialog box for the chosen staking plan.
            if (cbBetType.SelectedIndex == 0) {
                // Index 0 opens the back plan dialog. The caption is built from the text of
                // panRaces' grandparent, and the same Parameters object is handed to the dialog.
                BackStakePlanForm backpForm = new BackStakePlanForm {
                    Text = string.Format("{0} Staking", panRaces.Parent.Parent.Text),
                    Tag = 1,
                    betParams = Parameters
                };

                // bankReset is read before Dispose, so the flag is captured while the form still
                // exists.
                result = backpForm.ShowDialog();
                resetBank = backpForm.bankReset;
                backpForm.Dispose();
            } else if (cbBetType.SelectedIndex == 1) {
                LayStakePlanForm laypForm = new LayStakePlanForm {
                    Text = string.Format("{0} Staking", panRaces.Parent.Parent.Text),
                    Tag = 1,
                    betParams = Parameters
                };

                result = laypForm.ShowDialog();
                resetBank = laypForm.bankReset;
                laypForm.Dispose();
            } else {
                // Every index other than 0 and 1, including -1 when nothing is selected, opens the
                // system stake plan dialog.
                SystemStakePlanForm sysForm = new SystemStakePlanForm {
                    Text = string.Format("{0} Staking", panRaces.Parent.Parent.Text),
                    Tag = 1,
                    betParams = Parameters
                };

                result = sysForm.ShowDialog();
                resetBank = sysForm.bankReset;
                sysForm.Dispose();
            }

            // If Save was clicked...
            if (result == DialogResult.OK) {
                // Debug logging in this handler depends on GlobalModule.LogErrors, while Reload
                // Races uses Parameters.LogDebug.
                if (GlobalModule.LogErrors) {
                    Utils.LogDebug(DebugLog, "Staking dialog exited with Save button");
                }

                // Reset stakes here if:
                // 1. The recovery race reached is 0 irrespective of the staking plan being used. 
                // 2. The Pro plan is active and Back_Pro_RaceNo equals 1.  This will hold on the second and subsequent cycles.
                //    If Back_Pro_RaceNo equals 1, it means that there has been no loss.
                // 3. The Retirement or Platinum plan is active and Back_StakeType equals 1.
                if (Parameters.RecoveryRace == 0 || 
                    Parameters.ActiveStakePlan == "Pro" && Parameters.Back_Pro_RaceNo == 1 || 
                    Parameters.ActiveStakePlan == "Retirement" && Parameters.Back_Retirement_StakeType == 1 ||
                    Parameters.ActiveStakePlan == "Platinum" && Parameters.Back_Platinum_StakeType == 1) {

                    // resetBank will be true if the stakes, profit target or unit size has changed, irrespective of what the user has clicked.
                    if (resetBank) {
                        // The result variable is reused for this prompt. Answering No leaves
                        // stakes, targets and the next-stake label unchanged.
                        result = MessageBox.Show("The bank has been reset.\n\nReset the stakes?", GlobalModule.programName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes) {
                            // The stake is reset first, then the targets, and the label is
                            // refreshed last so it shows the new stake.
                            ResetStake();
                            ResetTargets();
                            DisplayNextStake();
                            if (GlobalModule.LogErrors) {
                                Utils.LogDebug(DebugLog, "Staking has been reset");
                            }
                        }
                    } else {
                        // Without a bank reset, the stake is reset without asking and the targets
                        // are not touched.
                        ResetStake();
                        DisplayNextStake();
                        if (GlobalModule.LogErrors) {
                            Utils.LogDebug(DebugLog, "Staking has been reset");
                        }
                    }
                }
            }

            // If using a virtual bank, display the virtual bank group control.
            gcVirtualBank.Visible = Parameters.UseVirtualBank;
            // This runs whether the dialog was saved or cancelled. The bank is shown with two
            // decimals, for example 100.5 appears as 100.50.
            labVirtualBank.Text = Parameters.CurrentBank.ToString("F2");

            // Await Result is disabled for recovery staking plans, judged from the bet type index,
            // the plan name and Parameters.
            bool isRecoveryStakingPlan = MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(cbBetType.SelectedIndex, cbStakePlan.Text, Parameters);

            if (isRecoveryStakingPlan) {
                chkAwaitResult.Enabled = false;
            } else {
                chkAwaitResult.Enabled = true;
            }
        }

        /// <summary>Method to display the stake to be placed for the next bet.</summary>
        private void DisplayNextStake()
        {
            // Builds the next-stake label from Parameters.DisplayStake. A zero adjusted stake, or
            // a failed qualifying-race calculation, shows TBD instead.
            string displayStake = Parameters.DisplayStake;

            // A zero adjusted stake also overwrites Parameters.DisplayStake with "TBD", so later
            // reads of that field see the text too.
            if (Parameters.AdjStake == 0) {
                Parameters.DisplayStake = "TBD";
                displayStake = "TBD";
            }
            // If the system is using qualifying races, calculate the next stake now.
            else if (!Utils.IsBlank(Criteria.QualifyingRaceSeq)) {
                try {
                    // QualifyingRaceCount selects the multiplier for the current qualifying race.
                    // If the list is null, the raw DisplayStake is shown unchanged.
                    if (QualifyingRaces != null && Parameters.QualifyingRaceCount <= QualifyingRaces.Count) {
                        // Example: DisplayStake "5.00", QualifyingRaces {1, 2, 4} and count 1 give
                        // 5 × 2 = 10, displayed as "10.00".
                        double stake = Convert.ToDouble(Parameters.DisplayStake) * QualifyingRaces[Parameters.QualifyingRaceCount];
                        displayStake = stake.ToString("F2");
                    }
                } catch {
                    // Any exception from parsing DisplayStake or reading the list ends up here and
                    // shows TBD.
                    displayStake = "TBD";
                }
            }

            // Only the label is updated here; Parameters.DisplayStake keeps the unmultiplied
            // value.
            labNextStake.Text = displayStake;
        }

        /// <summary>Event handler for the Courses button click on the system tab.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDogCourseConfig_Click(object sender, EventArgs e)
        {
            // The dialog is given both course values. There is no cancel check: whatever the form
            // holds afterwards is compared with Criteria.
            DogCoursesForm dogCoursesForm = new DogCoursesForm();

            dogCoursesForm.UKCourses = Criteria.Dogs.UKCourses;
            dogCoursesForm.AUSCourses = Criteria.Dogs.AUSCourses;
            dogCoursesForm.ShowDialog();
            // The values are copied back, and reload enabled, only if either one differs from
            // Criteria.
            if (Criteria.Dogs.UKCourses != dogCoursesForm.UKCourses || Criteria.Dogs.AUSCourses != dogCoursesForm.AUSCourses) {
                Criteria.Dogs.UKCourses = dogCoursesForm.UKCourses;
                Criteria.Dogs.AUSCourses = dogCoursesForm.AUSCourses;
                btnReloadRaces.Enabled = true;
            }
            // long.MaxValue in both UK and AUS counts as All. The label is updated even when
            // nothing changed.
            if (dogCoursesForm.UKCourses == long.MaxValue && dogCoursesForm.AUSCourses == long.MaxValue) {
                labDogCourse.Text = "All";
            } else {
                labDogCourse.Text = "Selected";
            }
            dogCoursesForm.Dispose();
        }

        /// <summary>Event handler for the Distances button click on the system tab.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDogRaceDistanceConfig_Click(object sender, EventArgs e)
        {
            // Unlike the course dialog, this one reports a ReturnCode, and a cancel leaves
            // Criteria and the label untouched.
            DogDistanceForm dogDistanceForm = new DogDistanceForm();

            dogDistanceForm.UKRaceDistances = Criteria.Dogs.RaceDistance;
            dogDistanceForm.AUSRaceDistances = Criteria.Dogs.AUSRaceDistance;
            dogDistanceForm.ShowDialog();
            // Any result other than Cancel copies both values and enables reload, even if they are
            // unchanged.
            if (dogDistanceForm.ReturnCode != DialogResult.Cancel) {
                Criteria.Dogs.RaceDistance = dogDistanceForm.UKRaceDistances;
                Criteria.Dogs.AUSRaceDistance = dogDistanceForm.AUSRaceDistances;
                btnReloadRaces.Enabled = true;
                // Math.Pow(2, 63) - 1 rounds to 2^63 as a double, and long.MaxValue converted to
                // double rounds to the same value, so the test matches long.MaxValue.
                if (dogDistanceForm.UKRaceDistances == Math.Pow(2, 63) - 1 && dogDistanceForm.AUSRaceDistances == Math.Pow(2, 63) - 1) {
                    labDogRaceDistance.Text = "All";
                } else {
                    labDogRaceDistance.Text = "Selected";
                }
            }
            dogDistanceForm.Dispose();
        }

        /// <summary>Event handler for the Race Type button click on the system tab.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDogRaceTypeConfig_Click(object sender, EventArgs e)
        {
            // Follows the same pattern as the distance dialog: the results are applied only when
            // ReturnCode is not Cancel.
            DogRaceTypeForm dogRaceTypeForm = new DogRaceTypeForm();

            dogRaceTypeForm.UKRaceTypes = Criteria.Dogs.RaceType;
            dogRaceTypeForm.AUSRaceTypes = Criteria.Dogs.AUSRaceType;
            dogRaceTypeForm.ShowDialog();
            if (dogRaceTypeForm.ReturnCode != DialogResult.Cancel) {
                Criteria.Dogs.RaceType = dogRaceTypeForm.UKRaceTypes;
                Criteria.Dogs.AUSRaceType = dogRaceTypeForm.AUSRaceTypes;
                btnReloadRaces.Enabled = true;
                // Race types are strings, and "|ALL|" in both UK and AUS counts as All.
                if (dogRaceTypeForm.UKRaceTypes == "|ALL|" && dogRaceTypeForm.AUSRaceTypes == "|ALL|") {
                    labDogRaceType.Text = "All";
                } else {
                    labDogRaceType.Text = "Selected";
                }
            }
            dogRaceTypeForm.Dispose();
        }

        /// <summary>Event handler for the Export button click on the manual selection tab.</summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Holding Shift when clicking asks for all fields, and holding Ctrl exports every
            // runner instead of selections. The keys are read at click time.
            bool allFields = (ModifierKeys & Keys.Shift) == Keys.Shift;
            bool allRunners = (ModifierKeys & Keys.Control) == Keys.Control;
            string fileName = string.Empty;

            // Create a default file name.
            if (!SystemHasSelections()) {
                // With no selections, answering Yes proposes Runners_yyyyMMdd.csv from
                // GlobalModule.loadDate. Answering No still opens the save dialog, but with an
                // empty file name.
                if (MessageBox.Show("No selections found.\nSave all runners file instead?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    fileName = string.Format("Runners_{0:yyyyMMdd}.csv", GlobalModule.loadDate);
                }
            } else {
                fileName = string.Format("{0}_{1:yyyyMMdd}.csv", Criteria.Title, GlobalModule.loadDate);
            }
            // The dialog starts in the Selections folder under the application's startup path.
            // With selections, the proposed name is the system title followed by the load date, as
            // Title_yyyyMMdd.csv.
            using (SaveFileDialog fileDialog = new SaveFileDialog()) {
                fileDialog.InitialDirectory = string.Format(@"{0}\Selections", Application.StartupPath);
                fileDialog.Filter = string.Format("Betting Selections (*.csv)|*.csv");
                fileDialog.FileName = fileName;
                if (fileDialog.ShowDialog() == DialogResult.OK) {
                    try {
                        // Ctrl takes priority over Shift: SaveRaces is called without the
                        // all-fields flag.
                        if (allRunners) {
                            SaveRaces(fileDialog.FileName);
                        } else {
                            SaveSelections(fileDialog.FileName, allFields);
                        }
                    } catch {
                        // Any exception from either save method is reported in this single message
                        // box and not rethrown.
                        MessageBox.Show("Unable to save selections file", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>Event handler for the Courses button click on the horses tab.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHorseCourseConfig_Click(object sender, EventArgs e)
        {
            // The horse course dialog takes fifteen course values. There is no cancel check: the
            // form's values are compared with Criteria after it closes.
            CoursesForm coursesForm = new CoursesForm();

            coursesForm.UKCourses = Criteria.Horses.UKCourses;
            coursesForm.IRECourses = Criteria.Horses.IRECourses;
            coursesForm.USACourses1 = Criteria.Horses.USACourses1;
            coursesForm.USACourses2 = Criteria.Horses.USACourses2;
            coursesForm.USACourses3 = Criteria.Horses.USACourses3;
            coursesForm.USACourses4 = Criteria.Horses.USACourses4;
            coursesForm.RSACourses = Criteria.Horses.RSACourses;
            coursesForm.AUSCourses1 = Criteria.Horses.AUSCourses1;
            coursesForm.AUSCourses2 = Criteria.Horses.AUSCourses2;
            coursesForm.AUSCourses3 = Criteria.Horses.AUSCourses3;
            coursesForm.AUSCourses4 = Criteria.Horses.AUSCourses4;
            coursesForm.AUSCourses5 = Criteria.Horses.AUSCourses5;
            // The form's NZCourses1 maps to Criteria.Horses.NZCourses. The two names differ, so
            // keep this pairing when adding fields.
            coursesForm.NZCourses1 = Criteria.Horses.NZCourses;
            coursesForm.NZCourses2 = Criteria.Horses.NZCourses2;
            coursesForm.UAECourses = Criteria.Horses.UAECourses;
            coursesForm.ShowDialog();
            // If any of the fifteen values differs, all fifteen are copied back and reload is
            // enabled.
            if (Criteria.Horses.UKCourses != coursesForm.UKCourses || Criteria.Horses.IRECourses != coursesForm.IRECourses ||
                Criteria.Horses.USACourses1 != coursesForm.USACourses1 || Criteria.Horses.USACourses2 != coursesForm.USACourses2 ||
                Criteria.Horses.USACourses3 != coursesForm.USACourses3 || Criteria.Horses.USACourses4 != coursesForm.USACourses4 ||
                Criteria.Horses.RSACourses != coursesForm.RSACourses || Criteria.Horses.AUSCourses1 != coursesForm.AUSCourses1 ||
                Criteria.Horses.AUSCourses2 != coursesForm.AUSCourses2 || Criteria.Horses.AUSCourses3 != coursesForm.AUSCourses3 ||
                Criteria.Horses.AUSCourses4 != coursesForm.AUSCourses4 || Criteria.Horses.AUSCourses5 != coursesForm.AUSCourses5 ||
                Criteria.Horses.NZCourses != coursesForm.NZCourses1 || Criteria.Horses.NZCourses2 != coursesForm.NZCourses2 ||
                Criteria.Horses.UAECourses != coursesForm.UAECourses) {
                Criteria.Horses.UKCourses = coursesForm.UKCourses;
                Criteria.Horses.IRECourses = coursesForm.IRECourses;
                Criteria.Horses.USACourses1 = coursesForm.USACourses1;
                Criteria.Horses.USACourses2 = coursesForm.USACourses2;
                Criteria.Horses.USACourses3 = coursesForm.USACourses3;
                Criteria.Horses.USACourses4 = coursesForm.USACourses4;
                Criteria.Horses.RSACourses = coursesForm.RSACourses;
                Criteria.Horses.AUSCourses1 = coursesForm.AUSCourses1;
                Criteria.Horses.AUSCourses2 = coursesForm.AUSCourses2;
                Criteria.Horses.AUSCourses3 = coursesForm.AUSCourses3;
                Criteria.Horses.AUSCourses4 = coursesForm.AUSCourses4;
                Criteria.Horses.AUSCourses5 = coursesForm.AUSCourses5;
                Criteria.Horses.NZCourses = coursesForm.NZCourses1;
                Criteria.Horses.NZCourses2 = coursesForm.NZCourses2;
                Criteria.Horses.UAECourses = coursesForm.UAECourses;
                btnReloadRaces.Enabled = true;
            }
            // All is shown only when every one of the fifteen values is long.MaxValue; one
            // narrower region makes it Selected.
            if (coursesForm.UKCourses == long.MaxValue && coursesForm.IRECourses == long.MaxValue &&
                coursesForm.USACourses1 == long.MaxValue && coursesForm.USACourses2 == long.MaxValue &&
                coursesForm.USACourses3 == long.MaxValue && coursesForm.USACourses4 == long.MaxValue &&
                coursesForm.RSACourses == long.MaxValue && coursesForm.AUSCourses1 == long.MaxValue &&
                coursesForm.AUSCourses2 == long.MaxValue && coursesForm.AUSCourses3 == long.MaxValue &&
                coursesForm.AUSCourses4 == long.MaxValue && coursesForm.AUSCourses5 == long.MaxValue &&
                coursesForm.NZCourses1 == long.MaxValue && coursesForm.NZCourses2 == long.MaxValue &&
                coursesForm.UAECourses == long.MaxValue) {
                labHorseCourse.Text = "All";
            } else {
                labHorseCourse.Text = "Selected";
            }
            coursesForm.Dispose();
        }

        /// <summary>Event handler for the Distances button click on the horses tab.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHorseRaceDistanceConfig_Click(object sender, EventArgs e)
        {
            // Covers five regions. The form's USRaceDistances maps to
            // Criteria.Horses.USARaceDistance.
            DistanceForm distanceForm = new DistanceForm();

            distanceForm.UKRaceDistances = Criteria.Horses.UKRaceDistance;
            distanceForm.USRaceDistances = Criteria.Horses.USARaceDistance;
            distanceForm.RSARaceDistances = Criteria.Horses.RSARaceDistance;
            distanceForm.AUSRaceDistances = Criteria.Horses.AUSRaceDistance;
            distanceForm.UAERaceDistances = Criteria.Horses.UAERaceDistance;
            distanceForm.ShowDialog();
            // If any of the five distances changed, all are copied back and reload is enabled.
            // There is no cancel check.
            if (Criteria.Horses.UKRaceDistance != distanceForm.UKRaceDistances || Criteria.Horses.USARaceDistance != distanceForm.USRaceDistances ||
                Criteria.Horses.RSARaceDistance != distanceForm.RSARaceDistances || Criteria.Horses.AUSRaceDistance != distanceForm.AUSRaceDistances ||
                Criteria.Horses.UAERaceDistance != distanceForm.UAERaceDistances) {
                Criteria.Horses.UKRaceDistance = distanceForm.UKRaceDistances;
                Criteria.Horses.USARaceDistance = distanceForm.USRaceDistances;
                Criteria.Horses.RSARaceDistance = distanceForm.RSARaceDistances;
                Criteria.Horses.AUSRaceDistance = distanceForm.AUSRaceDistances;
                Criteria.Horses.UAERaceDistance = distanceForm.UAERaceDistances;
                btnReloadRaces.Enabled = true;
            }
            // Uses the same double comparison against Math.Pow(2, 63) - 1 as the dog distance
            // handler, applied to all five regions.
            if (distanceForm.UKRaceDistances == Math.Pow(2, 63) - 1 && distanceForm.USRaceDistances == Math.Pow(2, 63) - 1 &&
                distanceForm.RSARaceDistances == Math.Pow(2, 63) - 1 && distanceForm.AUSRaceDistances == Math.Pow(2, 63) - 1 &&
                distanceForm.UAERaceDistances == Math.Pow(2, 63) - 1) {
                labHorseRaceDistance.Text = "All";
            } else {
                labHorseRaceDistance.Text = "Selected";
            }
            distanceForm.Dispose();
        }

        /// <summary>Event handler for the Race Type button click on the horses tab.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHorseRaceTypeConfig_Click(object sender, EventArgs e)
        {
            // Race types are passed as strings, together with the GrpGrdNonExplicit flag.
            RaceTypeForm raceTypeForm = new RaceTypeForm();

            raceTypeForm.UKRaceTypes = Criteria.Horses.UKRaceType;
            raceTypeForm.USARaceTypes = Criteria.Horses.USARaceType;
            raceTypeForm.RSARaceTypes = Criteria.Horses.RSARaceType;
            raceTypeForm.AUSRaceTypes = Criteria.Horses.AUSRaceType;
            raceTypeForm.UAERaceTypes = Criteria.Horses.UAERaceType;
            raceTypeForm.GrpGrdNonExplicit = Criteria.Horses.GrpGrdNonExplicit;
            raceTypeForm.ShowDialog();
            // A change to the GrpGrdNonExplicit flag alone is enough to copy everything back and
            // enable reload.
            if (Criteria.Horses.UKRaceType != raceTypeForm.UKRaceTypes || Criteria.Horses.USARaceType != raceTypeForm.USARaceTypes ||
                Criteria.Horses.RSARaceType != raceTypeForm.RSARaceTypes || Criteria.Horses.AUSRaceType != raceTypeForm.AUSRaceTypes ||
                Criteria.Horses.UAERaceType != raceTypeForm.UAERaceTypes || Criteria.Horses.GrpGrdNonExplicit != raceTypeForm.GrpGrdNonExplicit) {
                Criteria.Horses.UKRaceType = raceTypeForm.UKRaceTypes;
                Criteria.Horses.USARaceType = raceTypeForm.USARaceTypes;
                Criteria.Horses.RSARaceType = raceTypeForm.RSARaceTypes;
                Criteria.Horses.AUSRaceType = raceTypeForm.AUSRaceTypes;
                Criteria.Horses.UAERaceType = raceTypeForm.UAERaceTypes;
                Criteria.Horses.GrpGrdNonExplicit = raceTypeForm.GrpGrdNonExplicit;
                btnReloadRaces.Enabled = true;
            }
            // The All test looks only at the five "|ALL|" strings, so GrpGrdNonExplicit does not
            // affect the label.
            if (raceTypeForm.UKRaceTypes == "|ALL|" && raceTypeForm.USARaceTypes == "|ALL|" && raceTypeForm.RSARaceTypes == "|ALL|" &&
                raceTypeForm.AUSRaceTypes == "|ALL|" && raceTypeForm.UAERaceTypes == "|ALL|") {
                labHorseRaceType.Text = "All";
            } else {
                labHorseRaceType.Text = "Selected";
            }
            raceTypeForm.Dispose();
        }

        /// <summary>Event handler for the Race Class button click on the horses tab.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHorseRaceClassConfig_Click(object sender, EventArgs e)
        {
            // Only UK race classes can be configured here, as a single string.
            RaceClassForm raceClassForm = new RaceClassForm();

            raceClassForm.UKRaceClasses = Criteria.Horses.UKRaceClasses;
            raceClassForm.ShowDialog();
            // Reload is enabled and the new value stored only when the string changed.
            if (Criteria.Horses.UKRaceClasses != raceClassForm.UKRaceClasses) {
                btnReloadRaces.Enabled = true;
                Criteria.Horses.UKRaceClasses = raceClassForm.UKRaceClasses;
            }
            // "|ALL|" shows All; any other string shows Selected.
            if (raceClassForm.UKRaceClasses == "|ALL|") {
                labHorseRaceClass.Text = "All";
            } else {
                labHorseRaceClass.Text = "Selected";
            }
            raceClassForm.Dispose();
        }

        /// <summary>Event handler for the Reload Races button click on the horses/combined tabs.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReloadRaces_Click(object sender, EventArgs e)
        {
            // Reloading clears manual selections, so the user is asked to confirm only when
            // selections exist. Answering No does nothing.
            if (SystemHasSelections()) {
                DialogResult result = MessageBox.Show("All current selections will now be cleared.\n\nDo you want to continue?", "Reload Races", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes) {
                    // Logging here depends on Parameters.LogDebug, and the message records that
                    // selections were erased.
                    if (Parameters.LogDebug) {
                        Utils.LogDebug(DebugLog, "Reload Races clicked - all manual selections erased");
                    }
                    // ReloadRaces is reached by both branches, so the confirmation is the only
                    // difference between them.
                    ReloadRaces();
                }
            } else {
                if (Parameters.LogDebug) {
                    Utils.LogDebug(DebugLog, "Reload Races clicked");
                }
                ReloadRaces();
            }
        }

        #endregion // Event Handlers
    }
}

using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SyveVo {
    public partial class BettingSystem : XtraUserControl {
        public void UpdateUI() {
            DateTime startTime;
            DateTime finishTime;
            DateTime Date;

            this.InitialiseComplete = false;

            if (this.Parameters.Status == 2) {
                this.Parameters.Status = 0;
            }
            this.cbStatus.SelectedIndex = this.Parameters.Status;                                                       // Activity status
            this.cbMode.SelectedIndex = this.Parameters.Mode;                                                           // Betting mode
            this.cbBetType.SelectedIndex = this.Parameters.BetType;                                                     // Bet type
            this.chkHorseSteamerNegate.Enabled = true;
            this.chkHorseDrifterNegate.Enabled = true;
            this.chkDogSteamerNegate.Enabled = true;
            this.chkDogDrifterNegate.Enabled = true;

            if (this.cbBetType.SelectedIndex == 2) {
                this.gcHorseSystemBets.Enabled = true;
                this.chkHorseSteamerNegate.Enabled = false;
                this.chkHorseDrifterNegate.Enabled = false;
                this.gcDogSystemBets.Enabled = true;
                this.chkDogSteamerNegate.Enabled = false;
                this.chkDogDrifterNegate.Enabled = false;
            }

            this.chkDebug.Checked = this.Parameters.LogDebug;                                                           // Debug flag
            this.cbStakePlan.Text = this.Parameters.ActiveStakePlan;                                                    // Current stake plan
            this.chkAwaitResult.Checked = this.Parameters.NRAwaitResult;                                                // Await result flag

            if (MIVEFEN.Utils.Utils.IsRecoveryStakingPlan(this.Parameters.BetType, this.Parameters.ActiveStakePlan, this.Parameters)) {
                this.chkAwaitResult.Enabled = false;
            }
            else {
                this.chkAwaitResult.Enabled = true;
            }
            this.chkCommission.Checked = this.Parameters.Commission;                                                    // Commission flag
            this.chkCarryLosses.Checked = this.Parameters.CarryForward;                                                 // Carry Forward flag
            this.chkCarryCounts.Checked = this.Parameters.CarryForwardCounts;                                           // Carry forward Count flag

            this.txtRaceLimit.Text = this.Parameters.RaceLimit.ToString("0");                                           // Race limit
            this.txtRacesRemainingLimit.Text = this.Parameters.RemainingRaceLimit.ToString();                           // Races remaining limit
            this.txtBetLimit.Text = this.Parameters.BetLimit.ToString("0");                                             // Bet limit
            this.txtWinLimit.Text = this.Parameters.WinLimit.ToString("0");                                             // Win limit
            this.chkConsecutiveWins.Checked = this.Parameters.ConsecutiveWins;                                          // Consecutive wins flag
            this.txtLossLimit.Text = this.Parameters.LossLimit.ToString("0");                                           // Loss limit
            this.chkConsecutiveLosses.Checked = this.Parameters.ConsecutiveLosses;                                      // Consecutive losses flag
            if (string.IsNullOrEmpty(this.Parameters.ProfitTargetString)) {
                this.Parameters.ProfitTargetString = this.Parameters.ProfitTarget.ToString("F2");
            }
            this.txtProfitTarget.Text = this.Parameters.ProfitTargetString;                                             // Profit target
            this.txtStopLoss.Text = this.Parameters.StopLoss.ToString("F2");                                            // Stop loss
            this.chkSliding.Checked = this.Parameters.Sliding;                                                          // Sliding flag
            this.cbAction.SelectedIndex = this.Parameters.Action;                                                       // Limits action
            this.chkLinkLimits.Checked = this.Parameters.LinkLimits;                                                    // Link limits flag
            this.btnLimitLinks.Tag = this.Parameters.LinkedSystemNames;                                                 // Linked limits object on back of button
            this.chkLinkedBets.Checked = this.Parameters.LinkBets;                                                      // Link bets flag
            this.chkLinkedRaces.Checked = this.Parameters.LinkRaces;                                                    // Link races flag
            this.chkLinkSequential.Checked = this.Parameters.LinkSequential;                                            // Link sequential flag
            this.btnLinkedBets.Tag = this.Parameters.LinkedBetNames;                                                    // Linked bets object on back of button
            this.chkRestrictedLimits.Checked = this.Parameters.RestrictLimits;                                          // Restricted limits flag
            if (string.IsNullOrEmpty(this.Parameters.SessionProfitTargetString)) {
                this.Parameters.SessionProfitTargetString = this.Parameters.SessionProfitTarget.ToString("F2");
            }
            this.txtSessionProfitTarget.Text = this.Parameters.SessionProfitTargetString;                               // Profit target
            this.txtSessionStopLoss.Text = this.Parameters.SessionStopLoss.ToString("F2");                              // Stop loss
            this.chkSessionSliding.Checked = this.Parameters.SessionSliding;                                            // Sliding flag
            this.cbSessionAction.SelectedIndex = this.Parameters.SessionAction;                                         // Limits action
            this.tpSessionLimits.Enabled = this.cbAction.SelectedIndex != 0;

            if (string.IsNullOrEmpty(this.Parameters.LinkedProfitTargetString)) {
                this.Parameters.LinkedProfitTargetString = this.Parameters.LinkedProfitTarget.ToString("F2");
            }
            this.txtLinkedProfitTarget.Text = this.Parameters.LinkedProfitTargetString;                                 // Profit target
            this.txtLinkedStopLoss.Text = this.Parameters.LinkedStopLoss.ToString("F2");                                // Stop loss
            this.cbLinkedAction.SelectedIndex = this.Parameters.LinkedAction;                                           // Limits action
            this.tpLinkedLimits.Enabled = this.chkLinkLimits.Checked;

            this.splitCriteria.SplitterPosition = this.Parameters.SplitPosition;                                       // Criteria split position

            if (!this.Parameters.CarryForward) {
                this.ResetStake();
            }
            this.DisplayNextStake();

            this.gcVirtualBank.Visible = this.Parameters.UseVirtualBank;                                                // Virtual bank checkbox button
            this.labVirtualBank.Text = this.Parameters.CurrentBank.ToString("F2");                                      // Virtual bank balance

            this.picStakingInfo.Visible = (!GlobalModule.RecoveryStakingEnabled);

            this.UpdateDisplayLimitCounts(GlobalModule.ShowLimitCounts);

            // Sport
            this.chkHorses.Checked = (this.Criteria.Sport & 1) == 1;                                                    // Horses
            this.tpHorses.PageEnabled = this.chkHorses.Checked;
            this.chkDogs.Checked = (this.Criteria.Sport & 2) == 2;                                                      // Dogs
            this.tpDogs.PageEnabled = this.chkDogs.Checked;

            // Co-Regional Bets
            this.rgAutoInclude.SelectedIndex = this.Criteria.AutoInclude;
            this.txtCustomAutoInclude.Text = this.Criteria.CustomAutoInclude;

            // Common
            this.chkDeselectWin.Checked = this.Criteria.DeselectWin;
            this.chkDeselectPlace.Checked = this.Criteria.DeselectPlace;
            this.txtQualifyingRaceSeq.Text = this.Criteria.QualifyingRaceSeq;
            this.chkAutoSelectRunners.Checked = this.Criteria.AutoSelectRunners;

            this.SetRaceDays();
            this.SetRaceMonths();
            this.chkAutoRaces.Checked = this.Criteria.AutoRacesEnabled;
            this.panAutoRaces.Enabled = this.chkAutoRaces.Checked;
            this.GetFixedTime(this.Criteria.AutoRacesTime, "09:00", out Date, false);
            this.timeAutoRacesTime.Time = Date;
            this.spinAutoRacesRetry.Value = this.Criteria.AutoRacesRetry;
            this.spinAutoRacesInterval.Value = this.Criteria.AutoRacesInterval;
            this.chkAutoRacesAdjustTimes.Checked = this.Criteria.AutoRacesAdjustTimes;
            this.txtAutoRacesURL.Text = this.Criteria.AutoRacesURL;
            this.chkDisplayHorseNumber.Checked = Convert.ToBoolean(this.Criteria.DisplayHorseNumbers);            // List Races with horse numbers
            this.chkSortHorseNumbers.Checked = Convert.ToBoolean(this.Criteria.SortByHorseNumbers);               // Sort races by horse numbers
            this.chkRankWeightWithGaps.Checked = Convert.ToBoolean(this.Criteria.RankWeightsWithGaps);            // Horse Weights with ranking gaps
            this.chkRankDSLRWithGaps.Checked = Convert.ToBoolean(this.Criteria.RankDSLRWithGaps);                // Horse DSRs with ranking gaps
            this.cbMinMeetings.SelectedIndex = this.Criteria.MinMeetings - 1;                                         // Minimum meetings for points co-regional pattern sorting
            this.chkMaximiseMatching.Checked = this.Criteria.MaxMatching;                                         // Maximise coregional matching
            this.chkBelowMinNoMaxMatch.Checked = this.Criteria.BelowMinNoMaxMatching;                             // don't maximise matching for bets below the minimum
            this.chkBelowMinNoMaxMatch.Enabled = this.Criteria.MaxMatching;
            this.spinSkipOnWin.Value = this.Criteria.SkipOnWin;                                                         // Skip on win
            this.spinSkipOnLoss.Value = this.Criteria.SkipOnLoss;                                                       // Skip on loss
            this.chkAutoActivateManualTab.Checked = Convert.ToBoolean(this.Criteria.AutoActivateManualTab);       // Auto Activate Manual tab
            this.chkAutoHide.Checked = Convert.ToBoolean(this.Criteria.AutoHideNonSelectedRaces);                // Auto hide non selected races
            this.txtMinStake.Text = this.Criteria.MinStake.ToString("F2");                                              // Minimum Stake
            this.txtMaxStake.Text = this.Criteria.MaxStake.ToString("F2");                                              // Maximum Stake
            this.chkBetfairMinAt1000.Checked = this.Criteria.BetfairMinAt1000;                                    // BF £1.01 after >£1000 profit
            this.spinPreOffMaxTime.Value = this.Criteria.SkipPreOffTime;                   // Below max time
            this.spinInPlayMinTime.Value = this.Criteria.SkipInPlayBeforeTime;             // Above min time
            this.spinInPlayMaxTime.Value = this.Criteria.SkipInPlayTime;                   // Below max time
            this.spinRacePctComplete.Value = this.Criteria.RacePctComplete;                                             // RacePctComplete
            this.chkUnlimitedLiability.Checked = Convert.ToBoolean(this.Criteria.UnlimitedLiability);            // Unlimited liability

            // CSV Race Data Source specific
            this.txtFilePrefix.Text = this.Criteria.FilePrefix;                                                         // File prefix
            this.chkAdjustTime.Checked = Convert.ToBoolean(this.Criteria.AdjustTimes);                            // Adjust start times

            // Tips Race Data Source specific
            this.chkDuplicates.Checked = Convert.ToBoolean(this.Criteria.Duplicates);                             // Disallow duplicate events
            this.txtAutoRacesURL.Text = this.Criteria.TipsURL;                                                          // Tips URL

            // UKRacingPost Race Data Source specific
            this.chkAutoSelectMustRun.Checked = Convert.ToBoolean(this.Criteria.AutoSelectMustRun);               // Auto select must run
            this.chkExcludeWin.Checked = Convert.ToBoolean(this.Criteria.ExcludeWin);                             // Exclude Win Market
            this.chkExcludePlace.Checked = Convert.ToBoolean(this.Criteria.ExcludePlace);                         // Exclude Place Market

            this.chkDay.Checked = Convert.ToBoolean(this.Criteria.DayRaces);                                      // Race Time filters
            this.chkEvening.Checked = Convert.ToBoolean(this.Criteria.EveningRaces);
            this.chkCustomRaceTime.Checked = Convert.ToBoolean(this.Criteria.CustomRaceTimes);
            this.GetFixedTime(this.Criteria.CustomRaceTimeFrom, "10:00", out startTime, false);
            this.tedCustomRaceTimeFrom.Time = startTime;
            this.GetFixedTime(this.Criteria.CustomRaceTimeTo, "22:00", out finishTime, false);
            this.tedCustomRaceTimeTo.Time = finishTime;

            if (!this.chkDay.Checked && !this.chkEvening.Checked && !this.chkCustomRaceTime.Checked) {
                this.chkDay.Checked = true;
                this.chkEvening.Checked = true;
            }
            this.chkDay.Enabled = !this.chkCustomRaceTime.Checked;
            this.chkEvening.Enabled = !this.chkCustomRaceTime.Checked;
            this.tedCustomRaceTimeFrom.Enabled = this.chkCustomRaceTime.Checked;
            this.tedCustomRaceTimeTo.Enabled = this.chkCustomRaceTime.Checked;

            this.chkUseBestForExact.Checked = Convert.ToBoolean(this.Criteria.UseBestForExact);                  // Use Best coregional bet for exact matches

            // Below Minimum strategy
            if (this.Criteria.BelowMinLayOdds < 1.01) {
                this.Criteria.BelowMinLayOdds = 1.01; // Can happen if flag hasn't been set or the Settings file was being either being edited or copied when saved.
            }
            this.txtBelowMinLayOdds.Text = this.Criteria.BelowMinLayOdds.ToString("F2");                         // Min odds at which to lay below-min-coreg runners
            this.chkStopIfLessThanX.Checked = Convert.ToBoolean(this.Criteria.StopIfLessThanX);                  // Stop if less than X strategy
            this.cbStopIfLessAction.SelectedIndex = this.Criteria.StopIfLessAction;                                     // stop if less than X action
            this.spinStopIfLess.Value = (decimal)this.Criteria.StopIfLessLimit;                                         // stop if less than X number

            this.chkWinOnBet.Checked = this.Criteria.WinOnBet;                                                          // clear non-selected runners on selection
            this.cbNoResultSettlement.SelectedIndex = this.Criteria.NoResultSettlement;                                 // no_result bet settlement for non-market rules

            // Horses
            // Master Settings 
            this.chkHorseUK.Checked = Convert.ToBoolean(this.Criteria.Horses.Country & 1);                              // UK/ROI
            this.chkHorseIRE.Checked = Convert.ToBoolean(this.Criteria.Horses.Country & 2);
            this.chkHorseUSA.Checked = Convert.ToBoolean(this.Criteria.Horses.Country & 4);
            this.chkHorseRSA.Checked = Convert.ToBoolean(this.Criteria.Horses.Country & 8);
            this.chkHorseAUS.Checked = Convert.ToBoolean(this.Criteria.Horses.Country & 16);
            this.chkHorseNZ.Checked = Convert.ToBoolean(this.Criteria.Horses.Country & 32);
            this.chkHorseUAE.Checked = Convert.ToBoolean(this.Criteria.Horses.Country & 64);
            this.chkHorseFlat.Checked = Convert.ToBoolean(this.Criteria.Horses.CourseType & 1);                         // Flat
            this.chkHorseNH.Checked = Convert.ToBoolean(this.Criteria.Horses.CourseType & 2);                           // NH
            this.chkHorseAW.Checked = Convert.ToBoolean(this.Criteria.Horses.CourseType & 4);                           // Flat (AW)
            this.chkAuto.Checked = this.Criteria.Auto;                                                                                  // Auto
            this.chkHcap.Checked = this.Criteria.Horses.Handicap;                                                                       // Handicap
            this.chkNonHcap.Checked = this.Criteria.Horses.NonHandicap;                                                                 // Non-handicap
            if (string.IsNullOrEmpty(this.Criteria.Horses.UKRaceGoing)) {
                this.Criteria.Horses.UKRaceGoing = "|ALL|";
            }
            if (this.Criteria.Horses.UKRaceGoing == "|ALL|") {
                this.labHorseRaceGoing.Text = "All";
            }
            else {
                this.labHorseRaceGoing.Text = "Selected";
            }
            if (this.Criteria.Horses.UKRaceClasses == string.Empty) {
                this.Criteria.Horses.UKRaceClasses = "|ALL|";
            }
            if (this.Criteria.Horses.UKRaceClasses == "|ALL|") {
                this.labHorseRaceClass.Text = "All";
            }
            else {
                this.labHorseRaceClass.Text = "Selected";
            }
            if (this.Criteria.Horses.UKRaceType == "|ALL|" &&
                this.Criteria.Horses.USARaceType == "|ALL|" &&
                this.Criteria.Horses.RSARaceType == "|ALL|" &&
                this.Criteria.Horses.AUSRaceType == "|ALL|" &&
                this.Criteria.Horses.UAERaceType == "|ALL|") {
                this.labHorseRaceType.Text = "All";
            }
            else {
                this.labHorseRaceType.Text = "Selected";
            }
            if (this.Criteria.Horses.UKRaceDistance == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.USARaceDistance == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.RSARaceDistance == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.AUSRaceDistance == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.UAERaceDistance == Convert.ToUInt64(Math.Pow(2, 63)) - 1) {
                this.labHorseRaceDistance.Text = "All";
            }
            else {
                this.labHorseRaceDistance.Text = "Selected";
            }
            if (this.Criteria.Horses.UKCourses == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.IRECourses == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.USACourses1 == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.USACourses2 == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.USACourses3 == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.USACourses4 == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.RSACourses == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.AUSCourses1 == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.AUSCourses2 == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.AUSCourses3 == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.AUSCourses4 == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.NZCourses == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.NZCourses2 == Convert.ToUInt64(Math.Pow(2, 63)) - 1 &&
                this.Criteria.Horses.UAECourses == Convert.ToUInt64(Math.Pow(2, 63)) - 1) {
                this.labHorseCourse.Text = "All";
            }
            else {
                this.labHorseCourse.Text = "Selected";
            }
            this.chkHorseWin.Checked = Convert.ToBoolean(this.Criteria.Horses.MarketTypes & 1);                         // Win
            this.chkHorsePlace.Checked = Convert.ToBoolean(this.Criteria.Horses.MarketTypes & 2);                       // Place
            if (this.chkHorsePlace.Checked) {
                this.chkHorseRankWinForPlace.Enabled = true;                                                                            // Rank WIN for Place
                this.chkHorseRankWinForPlace.Checked = this.Criteria.Horses.RankWithWinForPlace;
                this.chkHorseWinForPlace.Enabled = true;                                                                                // Use WIN % for Coregional Place selections
                this.chkHorseWinForPlace.Checked = this.Criteria.Horses.WinForPlace;
                if (this.chkHorseWin.Checked) {
                    this.chkHorseRankPlaceForWin.Enabled = true;                                                                        // Rank PLACE for Win
                    this.chkHorseRankPlaceForWin.Checked = this.Criteria.Horses.RankWithPlaceForWin;
                    this.chkHorsePlaceForWin.Enabled = true;                                                                            // Use PLACE % for Coregional WIN selections
                    this.chkHorsePlaceForWin.Checked = this.Criteria.Horses.PlaceForWin;
                }
                if (this.chkHorseWin.Checked) {                                                                                         // Each-Way allowed if Win/Place
                    this.chkHorseEWBet.Enabled = true;
                    this.chkHorseEWBet.Checked = this.Criteria.Horses.EWBet;
                }
                else {
                    this.chkHorseEWBet.Checked = false;                                                                                 // Ensure flag off for Place-only
                    this.chkHorseEWBet.Enabled = false;                                                                                 // & disallow its selection
                }
                if (!this.chkHorseEWBet.Checked) {                                                                                      // When doing EW bets, ignore Race places (force 2/3)
                    this.gcHorseRacePlaces.Enabled = true;                                                                              // Race Places section available only when Win/Place
                }
            }
            else {
                this.chkHorseEWBet.Checked = false;                                                                                     // Ensure allowed flag off for Win-only
                this.chkHorseEWBet.Enabled = false;                                                                                     // & disallow its selection
                this.chkHorseRankWinForPlace.Enabled = false;
                this.chkHorseRankWinForPlace.Checked = false;
                this.chkHorseRankPlaceForWin.Enabled = false;
                this.chkHorseRankPlaceForWin.Checked = false;
                this.chkHorseWinForPlace.Checked = false;
                this.chkHorseWinForPlace.Enabled = false;
                this.chkHorsePlaceForWin.Checked = false;
                this.chkHorsePlaceForWin.Enabled = false;
                this.gcHorseRacePlaces.Enabled = false;                                                                                 // Place-only race ignored Race/Eachway places
            }
            this.chkHorseBSPOnly.Checked = this.Criteria.Horses.BSPOnly;                                                                // BSP Reconciled Only
            this.chkHorseIPOnly.Checked = this.Criteria.Horses.IPOnly;                                                                  // In-Play Enabled Only
            this.spinMinDeclared.Value = this.Criteria.Horses.MinDeclared;                                                              // Store Min. Declared Runners value
            this.spinMaxDeclared.Value = this.Criteria.Horses.MaxDeclared;                                                              // Store Max. Declared Runners value
            this.spinHorseMinPlaces.Value = this.Criteria.Horses.MinPlaces;                                                             // Store Min. Race Place value
            this.spinHorseMaxPlaces.Value = this.Criteria.Horses.MaxPlaces;                                                             // Store Max. Race Place value
            this.chkHorseRankWithBSP.Checked = this.Criteria.Horses.RankWithBSPOdds;                                              // Rank with BSP or rank with Live Odds
            this.chkHorseAllowMultiple.Checked = this.Criteria.Horses.AllowMultiple;                                              // Allow multiple rankings
            this.chkHorseAllRunners.Checked = this.Criteria.Horses.AllRunners;                                              // All Runners in market
            this.panFavSelection.Enabled = (this.chkHorseAllRunners.Checked == false);                                              // Favourite Selection Config valid only if NOT all runners
            this.rgHorseSelectionType.SelectedIndex = this.Criteria.Horses.SelectionType;                                           // Game type
            this.rgHorseAutoSubType.SelectedIndex = this.Criteria.Horses.AutoSubType;                                               // Auto subtype

            this.SetHorseRankingStatus(this.chkHorseAllowMultiple.Checked);                                                         // Ensure we enable/disable appropriate controls

            this.chkHorseRank1.Checked = Convert.ToBoolean(this.Criteria.Horses.Ranking & 1);                       // 1st
            this.chkHorseRank2.Checked = Convert.ToBoolean(this.Criteria.Horses.Ranking & 2);                       // 2nd
            this.chkHorseRank3.Checked = Convert.ToBoolean(this.Criteria.Horses.Ranking & 4);                       // 3rd
            this.chkHorseRank4.Checked = Convert.ToBoolean(this.Criteria.Horses.Ranking & 8);                       // 4rd
            this.chkHorseRank5.Checked = Convert.ToBoolean(this.Criteria.Horses.Ranking & 16);                      // 5th
            this.chkHorseRank6.Checked = Convert.ToBoolean(this.Criteria.Horses.Ranking & 32);                      // 6th
            this.chkHorseRank7.Checked = Convert.ToBoolean(this.Criteria.Horses.Ranking & 64);                      // 7th
            this.chkHorseRank8.Checked = Convert.ToBoolean(this.Criteria.Horses.Ranking & 128);                     // 8th
            this.chkHorseRank9.Checked = Convert.ToBoolean(this.Criteria.Horses.Ranking & 256);                     // 9th
            this.chkHorseRank10.Checked = Convert.ToBoolean(this.Criteria.Horses.Ranking & 512);                    // 10th
            this.chkHorseRankL.Checked = Convert.ToBoolean(this.Criteria.Horses.LastRanking & 1);                   // Last
            this.chkHorseRank2L.Checked = Convert.ToBoolean(this.Criteria.Horses.LastRanking & 2);                  // 2nd Last
            this.chkHorseRank3L.Checked = Convert.ToBoolean(this.Criteria.Horses.LastRanking & 4);                  // 3rd Last
            this.chkHorseRank4L.Checked = Convert.ToBoolean(this.Criteria.Horses.LastRanking & 8);                  // 4rd Last
            this.chkHorseJointFavs.Checked = this.Criteria.Horses.AllowJointFavs;                                                   // Allow Joint-Favourites
            this.chkHorseClearFavs.Checked = this.Criteria.Horses.ClearFavs;                                                        // Ignore Races Without Clear Favourite
            this.chkHorseRankWinForPlace.Checked = this.Criteria.Horses.RankWithWinForPlace;                                      // Rank Win for Place
            this.chkHorseRankPlaceForWin.Checked = this.Criteria.Horses.RankWithPlaceForWin;                                      // Rank Place for Win
            this.chkHorseRankWithLiveOdds.Checked = this.Criteria.Horses.RankWithLiveOdds;                                        // Rank with Live Odds
            this.chkHorseRankWithBSP.Checked = this.Criteria.Horses.RankWithBSPOdds;                                              // Rank with BSP Odds
            this.chkHorseSinglePass.Checked = this.Criteria.Horses.SinglePass;                                                      // Single-Pass Ranking
            this.chkHorseSingleMatch.Checked = this.Criteria.Horses.SingleMatch;                                                    // Exact-Match only selection
            this.chkHorseAllowInPlay.Checked = this.Criteria.Horses.AllowInPlayBets;                                              // In-Play bets
            this.chkHorseUseRatings.Checked = this.Criteria.Horses.UseRatings;                                                          // Use ratings
            this.chkHorseReorderRatings.Checked = false;                                                                            // Clear Re-Order Ratings checkbox, so it displays unchecked regardless of last time.
            this.chkHorseOrderRatingsHToL.Checked = this.Criteria.Horses.OrderRatingsHToL;                                        // Order Ratings High to Low
            this.rgHorseLiveOdds.SelectedIndex = this.Criteria.Horses.LiveOddsType;                                                 // Which Odds to compare

            this.txtHorseMinOdds.Text = this.Criteria.Horses.MinOdds.ToString("F2");                                                // Min Odds
            this.txtHorseMaxOdds.Text = this.Criteria.Horses.MaxOdds.ToString("F2");                                                // Max Odds
            this.chkHorseBypassOdds.Checked = this.Criteria.Horses.BypassOdds;                                                    // Bypass Odds Filtering

            this.spinHorseMinRunners.Value = (decimal)this.Criteria.Horses.MinRunners;                                              // Min Runners
            this.spinHorseMaxRunners.Value = (decimal)this.Criteria.Horses.MaxRunners;                                              // Max Runners
            this.txtHorseMinMatched.Text = this.Criteria.Horses.MinMatched.ToString("F2");                                        // Total amt matched
            this.cbHorseMinMatchedUnits.SelectedIndex = this.Criteria.Horses.MinMatchedUnits;                                       // Units
            this.txtHorseMaxRF.Text = this.Criteria.Horses.MaxRF.ToString("F2");                                                    // Max. Runners factor
            this.txtHorseBookPct.Text = this.Criteria.Horses.BookPct.ToString("F2");                                                // Maximum market book %
            this.txtHorseMinLiquidity.Text = this.Criteria.Horses.MinLiquidity.ToString("F2");                                      // Minimum market liquidity
            this.txtMaxLiability.Text = this.Criteria.Horses.MaxLiability.ToString("F2");                                           // Maximum Runner liability
            this.txtHorseOddsRatio.Text = this.Criteria.Horses.MaxOddsRatio.ToString("F2");                                        // Maximum odds ratio

            // Fav/sec/third conditional selection values
            this.txtHorseMinDistToFav.Text = this.Criteria.Horses.MinDistToFav.ToString("F2");                                      // Min distance to fav
            this.txtHorseMinDistToPrev.Text = this.Criteria.Horses.MinDistToPrev.ToString("F2");                                    // Min distance to previous rank
            this.txtHorseMinDistToNext.Text = this.Criteria.Horses.MinDistToNext.ToString("F2");                                    // Min distance to next rank
            this.txtHorseMinDistToSpecific.Text = this.Criteria.Horses.MinDistToSpecific.ToString("F2");                            // Min distance to user-specified specific rank
            this.txtHorseMaxDistToFav.Text = this.Criteria.Horses.MaxDistToFav.ToString("F2");                                      // Max distance to fav
            this.txtHorseMaxDistToPrev.Text = this.Criteria.Horses.MaxDistToPrev.ToString("F2");                                    // Max distance to previous rank
            this.txtHorseMaxDistToNext.Text = this.Criteria.Horses.MaxDistToNext.ToString("F2");                                    // Max distance to next rank
            this.txtHorseMaxDistToSpecific.Text = this.Criteria.Horses.MaxDistToSpecific.ToString("F2");                            // Max distance to user-specified specific rank

            this.cbHorseDistToFavUnits.SelectedIndex = this.Criteria.Horses.DistToFavUnits;                                         // Distance to fav units (Odds/Probability %)
            this.cbHorseDistToPrevUnits.SelectedIndex = this.Criteria.Horses.DistToPrevUnits;                                       // Distance to previous rank units (Odds/Probability %)
            this.cbHorseDistToNextUnits.SelectedIndex = this.Criteria.Horses.DistToNextUnits;                                       // Distance to next rank units (Odds/Probability %)
            this.cbHorseDistToSpecificUnits.SelectedIndex = this.Criteria.Horses.DistToSpecificUnits;                               // Distance to user specified specific rank units (Odds/Probability %)
            this.cbHorseSpecificRank.SelectedIndex = this.Criteria.Horses.SpecificRank - 1;                                         // Which rank to use for specific ranking comparisons
            this.txtHorseAllowableRanking.Text = this.Criteria.Horses.RankingList;                                                  // Allowable Ranking
            this.txtHorseCondSelect.Text = this.Criteria.Horses.CondSelectionList;                                                  // Conditional Selection List

            this.txtHorseMinRating.Text = this.Criteria.Horses.MinRating.ToString("0");                                             // Minimum Rating
            this.txtHorseMaxRating.Text = this.Criteria.Horses.MaxRating.ToString("0");                                             // Maximum Rating
            this.chkHorseOR.Checked = this.Criteria.Horses.UseOR;                                                                   // Use OR for tie-breaks

            this.spinHorseTimeToBetMins.Value = this.Criteria.Horses.TimeToBet / 60;                                                // Time to bet in minutes
            this.spinHorseTimeToBetSecs.Value = this.Criteria.Horses.TimeToBet % 60;                                                // Time to bet seconds

            // Adjusting with Pcts or Ticks
            this.cbHorseUseOdds.SelectedIndex = this.Criteria.Horses.UseOdds;                                                       // odds to bet at
            this.gcHorseBSPBetting.Enabled = (this.Criteria.Horses.UseOdds == 0);                                                   // Disable BSP section for Live-Odds

            if (this.Criteria.Horses.UseOdds == 4) {
                this.txtHorseBetOdds.Text = this.Criteria.Horses.BetOdds.ToString("F2");
            }

            if (this.Criteria.Horses.UseOdds == 5 || this.Criteria.Horses.UseOdds == 8) {
                if (this.Criteria.Horses.AdjustSureOdds == 1) {
                    this.txtHorseBetOdds.Text = string.Format("{0:F2}%", this.Criteria.Horses.SurePct);
                }
                else if (this.Criteria.Horses.AdjustSureOdds == 2) {
                    this.txtHorseBetOdds.Text = string.Format("{0:F2}!", this.Criteria.Horses.SurePct); 
                }
                else {
                    this.txtHorseBetOdds.Text = this.Criteria.Horses.SureTicks.ToString("0");
                }
            }

            if (this.Criteria.Horses.UseOdds == 6 || this.Criteria.Horses.UseOdds == 9) {
                if (this.Criteria.Horses.AdjustProfitOdds == 1) {
                    this.txtHorseBetOdds.Text = string.Format("{0:F2}%", this.Criteria.Horses.ProfitPct);
                }
                else if (this.Criteria.Horses.AdjustProfitOdds == 2) {
                    this.txtHorseBetOdds.Text = string.Format("{0:F2}!", this.Criteria.Horses.ProfitPct);
                }
                else {
                    this.txtHorseBetOdds.Text = this.Criteria.Horses.ProfitTicks.ToString("0");
                }
            }

            this.txtHorseBetOdds.Enabled = false;
            if (this.Criteria.Horses.UseOdds >= 4) {                                                                                // Enable 'bet-at-x' option when we aren't betting at BSP
                this.txtHorseBetOdds.Enabled = true;
            }

            this.chkHorseUseLivePos.Checked = this.Criteria.Horses.UseLivePos;                                                     // Use live positions
            this.chkHorseRevPrices.Checked = this.Criteria.Horses.ReversePrices;                                                   // Reverse Prices
            this.chkHorseGroupBet.Checked = this.Criteria.Horses.GroupBet;                                                         // Bet Co-Runners from the same race in same market
            this.chkHorseBetJointFavs.Checked = this.Criteria.Horses.BetOnJointFavs;                                              // Bet on joint favourites too
            this.chkHorseSplitStake.Checked = this.Criteria.Horses.SplitStakeForJF;                                               // Split stake for joint favourites
            this.chkHorseSplitStake.Enabled = this.Criteria.Horses.BetOnJointFavs;
            this.cbHorseUnmatchedAction.SelectedIndex = this.Criteria.Horses.UnmatchedAction;                                       // Unmatched Action

            // Dutching parameters
            this.chkHorseDutch.Checked = this.Criteria.Horses.Dutch;                                                                // Dutching active
            this.rgHorseDutchType.SelectedIndex = this.Criteria.Horses.DutchBetType;                                                // Dutching type
            this.chkHorseDutchBookIgnore.Checked = this.Criteria.Horses.DutchBookIgnore;                                            // Dutch book warnings
            this.txtHorseDutchBackMinBook.Text = (this.Criteria.Horses.DutchBackMinBook >= 0) ? this.Criteria.Horses.DutchBackMinBook.ToString("F2") : string.Format("{0:F2}", 0);                // Min back book value to issue dutch book warning
            this.txtHorseDutchBackMaxBook.Text = (this.Criteria.Horses.DutchBackMaxBook >= 0) ? this.Criteria.Horses.DutchBackMaxBook.ToString("F2") : string.Format("{0:F2}", 0);                // Max back book value to issue dutch book warning
            this.txtHorseDutchLayMinBook.Text = (this.Criteria.Horses.DutchLayMinBook >= 0) ? this.Criteria.Horses.DutchLayMinBook.ToString("F2") : string.Format("{0:F2}", 0);                // Min lay book value to issue dutch book warning
            this.txtHorseDutchLayMaxBook.Text = (this.Criteria.Horses.DutchLayMaxBook >= 0) ? this.Criteria.Horses.DutchLayMaxBook.ToString("F2") : string.Format("{0:F2}", 0);                // Max lay book value to issue dutch book warning
            this.txtHorseDutchROI.Text = (this.Criteria.Horses.DutchROI >= 0) ? this.Criteria.Horses.DutchROI.ToString("F2") : string.Format("{0:F2}", 0);                            // Min ROI enabling dutching
            this.txtHorseDutchMaxROI.Text = (this.Criteria.Horses.DutchMaxROI >= 0) ? this.Criteria.Horses.DutchMaxROI.ToString("F2") : string.Format("{0:F2}", 0);                            // Max ROI enabling dutching
            this.txtHorseDutchMaxMultiplier.Text = this.Criteria.Horses.DutchMaxMultiplier.ToString("F2");                          // Max multiplier enabling dutching

            this.spinHorseMinBets.Value = (decimal)this.Criteria.Horses.MinBets;                                                    // Min Bets Value
            this.spinHorseMaxBets.Value = (decimal)this.Criteria.Horses.MaxBets;                                                    // Max Bets
            this.spinHorseMaxPct.Value = (decimal)this.Criteria.Horses.MaxPct;                                                      // Max Pct To Bet With
            this.spinHorseStopAfterXBets.Value = this.Criteria.Horses.StopAfterXBets;                                               // Stop After X BSPBets

            this.rgHorseBSPMin.SelectedIndex = this.Criteria.Horses.BSPBetting;                                                     // Bsp Min Match Rule
            this.rgHorseBSPMax.SelectedIndex = this.Criteria.Horses.BSPMaxBetting;                                                  // Bsp Max Match Rule
            this.txtHorseBSPOddsLimit.Text = this.Criteria.Horses.BSPOddsLimit.ToString("F2");                                      // Bsp Odds limit
            this.txtHorseBSPMaxLiability.Text = this.Criteria.Horses.BSPLiability.ToString("F2");                                   // Maximum BSP Liability
            this.chkHorseBetWithLiveOdds.Checked = this.Criteria.Horses.BetWithLiveOdds;                                           // Bet with live odds
            this.chkHorseBetWithBSPOdds.Checked = this.Criteria.Horses.BetWithBSPOdds;                                              // Bet with BSP odds
            this.chkHorseFixedBSPLiability.Checked = this.Criteria.Horses.BSPFixedLiability;                                        // Fixed BSP liability

            this.spinHorseEWWinPct.Value = (int)this.Criteria.Horses.EWWinPct;                                              // Each-Way Win Pct
            this.spinHorseEWPlacePct.Value = (int)this.Criteria.Horses.EWPlacePct;                                          // Each-Way Place Pct
            this.txtHorseEWPlaceOddsLimit.Text = this.Criteria.Horses.EWPlaceOddsLimit.ToString("F2");              // Each-Way place odds limit
            this.chkEWBanded.Checked = this.Criteria.Horses.UseBandedEW;                                                    // Use banded each-way
            this.btnEWBandedConfig.Enabled = this.chkEWBanded.Checked;                                                      // Config ew banded - only enabled if banded enabled

            // Filters
            if (this.Criteria.Horses.Gender == 0) { // Repair defective value if invalid
                this.Criteria.Horses.Gender = 3;
            }
            this.chkMaleInclude.Checked = Convert.ToBoolean(this.Criteria.Horses.Gender & 1);                                      // Male
            this.chkFemaleInclude.Checked = Convert.ToBoolean(this.Criteria.Horses.Gender & 2);                                    // Female
            if (this.Criteria.Horses.Flags == 0) { // Repair defective value if invalid
                this.Criteria.Horses.Flags = 63;
            }
            this.chkHorseNoFlags.Checked = Convert.ToBoolean(this.Criteria.Horses.Flags & 1);                                      // No Flags
            this.chkHorseCourseWinner.Checked = Convert.ToBoolean(this.Criteria.Horses.Flags & 2);                                 // Course winner
            this.chkHorseDistanceWinner.Checked = Convert.ToBoolean(this.Criteria.Horses.Flags & 4);                               // Distance winner
            this.chkHorseCDWinner.Checked = Convert.ToBoolean(this.Criteria.Horses.Flags & 8);                                     // Course/Distance winner
            this.chkHorseBeatenFav.Checked = Convert.ToBoolean(this.Criteria.Horses.Flags & 16);                                   // Beaten favourite last start
            this.chkHorseCandDWinner.Checked = Convert.ToBoolean(this.Criteria.Horses.Flags & 32);                                 // Conditional Selection
            this.rgHorseFilterType.SelectedIndex = this.Criteria.Horses.FlagsType;                                                  // Filter flags type
            this.chkHorseFlagsNegate.Checked = Convert.ToBoolean(this.Criteria.Horses.NegateFlags);                                 // Negate filter flags
            this.txtHorseMinDSLR.Text = this.Criteria.Horses.MinDSLR.ToString("0");                                                 // Min days since last run
            this.txtHorseMaxDSLR.Text = this.Criteria.Horses.MaxDSLR.ToString("0");                                                 // Max days since last run
            this.txtHorseDSLRRank.Text = this.Criteria.Horses.DisplayDSLRRank;                                                      // Eligible DSLR ranks
            this.spinHorseMinAge.Value = this.Criteria.Horses.MinAge;                                                               // Min age
            this.spinHorseMaxAge.Value = this.Criteria.Horses.MaxAge;                                                               // Max age
            this.txtHorseWeightRank.Text = this.Criteria.Horses.DisplayWeightRank;                                                  // Eligible weight ranks
            // As at 2.13.2, minimum weight value < 98lb (i.e. 7stone) is no longer accepted for UK/IRE
            if (this.Criteria.Horses.MinWeight < 98 || this.Criteria.Horses.MinWeight > 191) { // Repair defective value if invalid
                this.Criteria.Horses.MinWeight = 98;
            }

            this.spinHorseMinWeight.Value = this.Criteria.Horses.MinWeight;                                                         // Min weight
            if (this.Criteria.Horses.MaxWeight < 98 || this.Criteria.Horses.MaxWeight > 191) { // Repair defective value if invalid
                this.Criteria.Horses.MaxWeight = 191;
            }

            this.spinHorseMaxWeight.Value = this.Criteria.Horses.MaxWeight;                                                         // Max weight
            this.cbHorseFCOddsSource.SelectedIndex = ((this.Criteria.Horses.FCOddsSource >= 2) ? 0 : this.Criteria.Horses.FCOddsSource);
            this.txtHorseMinFC.Text = this.Criteria.Horses.MinFC.ToString("F2");                                                    // Min starting (irrespective of direction) price change
            this.txtHorseMaxFC.Text = this.Criteria.Horses.MaxFC.ToString("F2");                                                    // Max starting (irrespective of direction) price change
            this.cbHorseFCMvtType.SelectedIndex = this.Criteria.Horses.FCMvtType;                                                   // Filter (drift/shorten)
            this.txtHorseMinFCNegMvt.Text = this.Criteria.Horses.MinFCNegMvt.ToString("F2");                                        // Min starting negative (drift) price change
            this.txtHorseMaxFCNegMvt.Text = this.Criteria.Horses.MaxFCNegMvt.ToString("F2");                                        // Max starting negative (drift) price change
            this.txtHorseMinFCPosMvt.Text = this.Criteria.Horses.MinFCPosMvt.ToString("F2");                                        // Min starting negative (shorten) price change
            this.txtHorseMaxFCPosMvt.Text = this.Criteria.Horses.MaxFCPosMvt.ToString("F2");                                        // Max starting negative (shorten) price change

            // Last run filtering
            this.chkHorse1LR.Checked = this.Criteria.Horses.Check1LR;                                                               // Check last run in the last 1 races
            this.chkHorse2LR.Checked = this.Criteria.Horses.Check2LR;                                                               // Check last run in the last 2 races
            this.chkHorse3LR.Checked = this.Criteria.Horses.Check3LR;                                                               // Check last run in the last 3 races
            this.txtHorseFinPos1LR.Text = this.Criteria.Horses.FinPos1LRList;                                                       // Allowable list on last run
            this.txtHorseFinPos2LR.Text = this.Criteria.Horses.FinPos2LRList;                                                       // Allowable list on last 2 runs
            this.txtHorseFinPos3LR.Text = this.Criteria.Horses.FinPos3LRList;                                                       // Allowable list on last 3 runs            
            this.chkExcludeNoForm.Checked = this.Criteria.Horses.ExcludeNoForm;                                                   // Exclude if no form data
            this.chkHorseMandated.Checked = this.Criteria.Horses.FlagsAreMandated;                                                // Mandated flag order

            // Staking parameters
            this.txtHorse1Units.Text = this.Criteria.Horses.Horse1Units.ToString("F2");                                            // Win rank R1    
            this.txtHorse2Units.Text = this.Criteria.Horses.Horse2Units.ToString("F2");                                            // Win rank R2
            this.txtHorse3Units.Text = this.Criteria.Horses.Horse3Units.ToString("F2");                                            // Win rank R3
            this.txtHorse4Units.Text = this.Criteria.Horses.Horse4Units.ToString("F2");                                            // Win rank R4
            this.txtHorse5Units.Text = this.Criteria.Horses.Horse5Units.ToString("F2");                                            // Win rank R5
            this.txtHorse6Units.Text = this.Criteria.Horses.Horse6Units.ToString("F2");                                            // Win rank R6
            this.txtHorse7Units.Text = this.Criteria.Horses.Horse7Units.ToString("F2");                                            // Win rank R7
            this.txtHorse8Units.Text = this.Criteria.Horses.Horse8Units.ToString("F2");                                            // Win rank R8
            this.txtHorse9Units.Text = this.Criteria.Horses.Horse9Units.ToString("F2");                                            // Win rank R9
            this.txtHorse10Units.Text = this.Criteria.Horses.Horse10Units.ToString("F2");                                          // Win rank R10
            this.txtHorseLUnits.Text = this.Criteria.Horses.HorseLUnits.ToString("F2");                                            // Win rank RL
            this.txtHorse2LUnits.Text = this.Criteria.Horses.Horse2LUnits.ToString("F2");                                          // Win rank RL2
            this.txtHorse3LUnits.Text = this.Criteria.Horses.Horse3LUnits.ToString("F2");                                          // Win rank RL3  

            this.chkHorse1RangeEnabled.Checked = this.Criteria.Horses.Horse1RangeEnabled;                                           // Enable Odds range for R1
            this.txtHorse1Min.Text = this.Criteria.Horses.Horse1MinOdds.ToString("F2");                                             // Odds Range "from" Value for R1
            this.txtHorse1Max.Text = this.Criteria.Horses.Horse1MaxOdds.ToString("F2");                                             // Odds Range "to" Value for R1
            this.chkHorse2RangeEnabled.Checked = this.Criteria.Horses.Horse2RangeEnabled;                                           // Enable Odds range for R2
            this.txtHorse2Min.Text = this.Criteria.Horses.Horse2MinOdds.ToString("F2");                                             // Odds Range "from" Value for R2
            this.txtHorse2Max.Text = this.Criteria.Horses.Horse2MaxOdds.ToString("F2");                                             // Odds Range "to" Value for R2
            this.chkHorse3RangeEnabled.Checked = this.Criteria.Horses.Horse3RangeEnabled;                                           // Enable Odds range for R3
            this.txtHorse3Min.Text = this.Criteria.Horses.Horse3MinOdds.ToString("F2");                                             // Odds Range "from" Value for R3
            this.txtHorse3Max.Text = this.Criteria.Horses.Horse3MaxOdds.ToString("F2");                                             // Odds Range "to" Value for R3
            this.chkHorse4RangeEnabled.Checked = this.Criteria.Horses.Horse4RangeEnabled;                                           // Enable Odds range for R4
            this.txtHorse4Min.Text = this.Criteria.Horses.Horse4MinOdds.ToString("F2");                                             // Odds Range "from" Value for R4
            this.txtHorse4Max.Text = this.Criteria.Horses.Horse4MaxOdds.ToString("F2");                                             // Odds Range "to" Value for R4
            this.chkHorse5RangeEnabled.Checked = this.Criteria.Horses.Horse5RangeEnabled;                                           // Enable Odds range for R5
            this.txtHorse5Min.Text = this.Criteria.Horses.Horse5MinOdds.ToString("F2");                                             // Odds Range "from" Value for R5
            this.txtHorse5Max.Text = this.Criteria.Horses.Horse5MaxOdds.ToString("F2");                                             // Odds Range "to" Value for R5
            this.chkHorse6RangeEnabled.Checked = this.Criteria.Horses.Horse6RangeEnabled;                                           // Enable Odds range for R6
            this.txtHorse6Min.Text = this.Criteria.Horses.Horse6MinOdds.ToString("F2");                                             // Odds Range "from" Value for R6
            this.txtHorse6Max.Text = this.Criteria.Horses.Horse6MaxOdds.ToString("F2");                                             // Odds Range "to" Value for R6
            this.chkHorse7RangeEnabled.Checked = this.Criteria.Horses.Horse7RangeEnabled;                                           // Enable Odds range for R7
            this.txtHorse7Min.Text = this.Criteria.Horses.Horse7MinOdds.ToString("F2");                                             // Odds Range "from" Value for R7
            this.txtHorse7Max.Text = this.Criteria.Horses.Horse7MaxOdds.ToString("F2");                                             // Odds Range "to" Value for R7
            this.chkHorse8RangeEnabled.Checked = this.Criteria.Horses.Horse8RangeEnabled;                                           // Enable Odds range for R8
            this.txtHorse8Min.Text = this.Criteria.Horses.Horse8MinOdds.ToString("F2");                                             // Odds Range "from" Value for R8
            this.txtHorse8Max.Text = this.Criteria.Horses.Horse8MaxOdds.ToString("F2");                                             // Odds Range "to" Value for R8
            this.chkHorse9RangeEnabled.Checked = this.Criteria.Horses.Horse9RangeEnabled;                                           // Enable Odds range for R9
            this.txtHorse9Min.Text = this.Criteria.Horses.Horse9MinOdds.ToString("F2");                                             // Odds Range "from" Value for R9
            this.txtHorse9Max.Text = this.Criteria.Horses.Horse9MaxOdds.ToString("F2");                                             // Odds Range "to" Value for R9
            this.chkHorse10RangeEnabled.Checked = this.Criteria.Horses.Horse10RangeEnabled;                                         // Enable Odds range for R10
            this.txtHorse10Min.Text = this.Criteria.Horses.Horse10MinOdds.ToString("F2");                                           // Odds Range "from" Value for R10
            this.txtHorse10Max.Text = this.Criteria.Horses.Horse10MaxOdds.ToString("F2");                                           // Odds Range "to" Value for R10

            // Snapshots
            this.rgHorseTestResultsSource.SelectedIndex = this.Criteria.Horses.TestResultsSource;                                   // Test results
            this.rgHorseLiveResultsSource.SelectedIndex = this.Criteria.Horses.LiveResultsSource;                                   // Live results
            this.rgHorseSnap1Type.SelectedIndex = this.Criteria.Horses.Snapshot1Type;                                               // Snapshot Type
            this.GetFixedTime(this.Criteria.Horses.Snapshot1FixedTime, "11:00", out Date, false);                                   // Start time (for non-fixed)
            this.tedHorseSnap1Fixed.Time = Date;                                                                                    // Start time (fixed)
            this.spinHorseSnap1Mins.Value = this.Criteria.Horses.Snapshot1Time / 60;                                                // Min dec before off
            this.spinHorseSnap1Secs.Value = this.Criteria.Horses.Snapshot1Time % 60;                                                // Sec dec before off
            this.cbHorseSnap1Odds.SelectedIndex = this.Criteria.Horses.Snapshot1Odds;                                               // Odds type
            this.cbHorseSnap2Odds.SelectedIndex = this.Criteria.Horses.Snapshot2Odds;                                               // Odds type
            this.chkHorseSnapWinForPlace.Checked = this.Criteria.Horses.SnapshotWinForPlace;                                    // Snapshot WIN for Place
            this.chkHorseSnapPlaceForWin.Checked = this.Criteria.Horses.SnapshotPlaceForWin;                                    // Snapshot PLACE for Win
            this.txtHorseSnap1Adj.Text = this.Criteria.Horses.Snapshot1Adj.ToString("F2");                                          // Adjustment at dec
            this.txtHorseSnap2Adj.Text = this.Criteria.Horses.Snapshot2Adj.ToString("F2");                                          // Adjustment at dec
            this.chkHorseSnapshotSinglePass.Checked = this.Criteria.Horses.SnapshotSinglePass;                                      // Snapshot single-pass ranking
            this.chkHorseNoNRSinceSnap1.Checked = this.Criteria.Horses.NoNRSinceSnapshot1;                                          // No NRs since snapshot 1

            // Movement
            this.chkHorseSteamerEnabled.Checked = this.Criteria.Horses.SteamerEnabled;                                              // Enable Steamer
            this.cbHorseSteamerMeasure.SelectedIndex = this.Criteria.Horses.SteamerMeasure;                                         // Steamer Measure
            this.txtHorseSteamerMvt.Text = this.Criteria.Horses.SteamerMvt.ToString("F2");                                          // Steamer Movement
            this.txtHorseSteamerMvtMax.Text = this.Criteria.Horses.SteamerMvtMax.ToString("F2");                                    // Steamer Max Movement
            this.chkHorseSteamerNegate.Checked = this.Criteria.Horses.SteamerNegate;                                                // Steamer negate 
            this.cbHorseSteamerBetType.SelectedIndex = this.Criteria.Horses.SteamerBetType;                                         // Steamer bet mode
            this.chkHorseDrifterEnabled.Checked = this.Criteria.Horses.DrifterEnabled;                                              // Enable Drifter
            this.cbHorseDrifterMeasure.SelectedIndex = this.Criteria.Horses.DrifterMeasure;                                         // Drifter Measure
            this.txtHorseDrifterMvt.Text = this.Criteria.Horses.DrifterMvt.ToString("F2");                                          // Drifter Movement
            this.txtHorseDrifterMvtMax.Text = this.Criteria.Horses.DrifterMvtMax.ToString("F2");                                    // Drifter Max Movement
            this.chkHorseDrifterNegate.Checked = this.Criteria.Horses.DrifterNegate;                                                // Drifter negate 
            this.cbHorseDrifterBetType.SelectedIndex = this.Criteria.Horses.DrifterBetType;                                         // Drifter bet mode

            // One-off selections
            this.chkHorseOneOffSelection.Checked = this.Criteria.Horses.OneOffSelection;                                            // One-off selection
            this.GetFixedTime(this.Criteria.Horses.OneOffSelectTime, "00:00", out Date, false);                                     // One-off selecttion time
            this.timeHorseOneOffSelection.Time = Date;                                                                              // One-off selection display
            this.spinHorseOneOffRetry.Value = this.Criteria.Horses.OneOffSelectRetry;                                               // One Off Retry       
            this.spinHorseOneOffInterval.Value = this.Criteria.Horses.OneOffSelectInterval;                                         // One Off Retry Interval
            this.cbHorseOneOffSelection.Text = this.Criteria.Horses.OneOffSelectPlugin;                                             // Which plugin we use for this

            // Pre-race selection
            this.chkHorsePreRaceSelection.Checked = this.Criteria.Horses.PreRaceSelection;                                          // Pre Race selection
            this.spinHorsePreRaceSelectMins.Value = this.Criteria.Horses.PreRaceSelectTime / 60;                                    // Mins before off
            this.spinHorsePreRaceSelectSecs.Value = this.Criteria.Horses.PreRaceSelectTime % 60;                                    // Seconds before off
            this.cbHorsePreRaceSelection.Text = this.Criteria.Horses.PreRaceSelectPlugin;                                           // Which plugin we use for this

            // Custom processing
            this.chkHorseCustomProcessing.Checked = this.Criteria.Horses.CustomProcessing;                                          // Custom Processing
            this.cbHorseCustomProcessing.Text = this.Criteria.Horses.CustomProcPlugin;                                              // Which plugin we use for this

            // Custom selection
            this.chkHorseCustomSelection.Checked = this.Criteria.Horses.CustomSelection;                                            // Custom Selection
            this.cbHorseCustomSelection.Text = this.Criteria.Horses.CustomSelectPlugin;                                             // Which plugin we use for this

            // Post selection filtering
            this.chkHorsePostSelectFiltering.Checked = this.Criteria.Horses.PostSelectFilter;                                        // Post Selection filtering
            this.cbHorsePostSelectFiltering.Text = this.Criteria.Horses.PostSelectFilterPlugin;                                      // Which plugin we use for this

            if (this.Criteria.Horses.SelectionType != 0) {                                                                          // Disable One-off/Pre-race selection controls if not in Fav Selection Type
                this.chkHorseOneOffSelection.Checked = false;
                this.grpHorseOneOffSelection.Enabled = false;
                this.chkHorsePreRaceSelection.Checked = false;
                this.grpHorsePreRaceSelection.Enabled = false;
            }
            else {
                this.grpHorseOneOffSelection.Enabled = true;
                this.grpHorsePreRaceSelection.Enabled = true;
            }

            this.UpdateHorseRatingUI();
            this.UpdateHorseRankingUI();

            // Dogs ---------------
            // Master Settings 
            this.chkDogUK.Checked = Convert.ToBoolean(this.Criteria.Dogs.Country & 1);                                  // UK/I
            this.chkDogAUS.Checked = Convert.ToBoolean(this.Criteria.Dogs.Country & 16);                                // AUS
            this.chkDogBAGS.Checked = Convert.ToBoolean(this.Criteria.Dogs.CourseType & 1);                             // Bags
            this.chkDogEve.Checked = Convert.ToBoolean(this.Criteria.Dogs.CourseType & 2);                              // Evening
            this.chkDogTV.Checked = Convert.ToBoolean(this.Criteria.Dogs.CourseType & 4);                               // TV
            this.chkAuto.Checked = this.Criteria.Auto;                                                                                  // Auto flag
            if (this.Criteria.Dogs.UKCourses == Convert.ToUInt64(Math.Pow(2, 63)) - 1 && this.Criteria.Dogs.AUSCourses == Convert.ToUInt64(Math.Pow(2, 63)) - 1) {
                this.labDogCourse.Text = "All";
            }
            else {
                this.labDogCourse.Text = "Selected";
            }
            if (this.Criteria.Dogs.RaceType == "|ALL|" && this.Criteria.Dogs.AUSRaceType == "|ALL|") {
                this.labDogRaceType.Text = "All";
            }
            else {
                this.labDogRaceType.Text = "Selected";
            }
            if (this.Criteria.Dogs.RaceDistance == Convert.ToUInt64(Math.Pow(2, 63)) - 1 && this.Criteria.Dogs.AUSRaceDistance == Convert.ToUInt64(Math.Pow(2, 63)) - 1) {
                this.labDogRaceDistance.Text = "All";
            }
            else {
                this.labDogRaceDistance.Text = "Selected";
            }
            this.chkDogWin.Checked = Convert.ToBoolean(this.Criteria.Dogs.MarketTypes & 1);                             // Win
            this.chkDogPlace.Checked = Convert.ToBoolean(this.Criteria.Dogs.MarketTypes & 2);                           // Place
            if (this.chkDogPlace.Checked) {
                this.chkDogRankWinForPlace.Enabled = true;                                                                                      // Rank WIN for Place
                this.chkDogRankWinForPlace.Checked = this.Criteria.Dogs.RankWithWinForPlace;
                this.chkDogWinForPlace.Enabled = true;                                                                                          // Use WIN % for Coregional Place selections
                this.chkDogWinForPlace.Checked = this.Criteria.Dogs.WinForPlace;
                if (this.chkDogWin.Checked) {
                    this.chkDogRankPlaceForWin.Enabled = true;                                                                                  // Rank PLACE for Win
                    this.chkDogRankPlaceForWin.Checked = this.Criteria.Dogs.RankWithPlaceForWin;
                    this.chkDogPlaceForWin.Enabled = true;                                                                                      // Use PLACE % for Coregional WIN selections
                    this.chkDogPlaceForWin.Checked = this.Criteria.Dogs.PlaceForWin;
                }
                if (this.chkDogWin.Checked) {                                                                                                   // Each-Way allowed if Win/Place
                    this.chkDogEWBet.Enabled = true;
                    this.chkDogEWBet.Checked = this.Criteria.Dogs.EWBet;
                }
                else {
                    this.chkDogEWBet.Checked = false;                                                                                           // Ensure flag off for Place-only
                    this.chkDogEWBet.Enabled = false;                                                                                           // & disallow its selection
                }
            }
            else {
                this.chkDogEWBet.Checked = false;                                                                                               // Ensure allowed flag off for Win-only
                this.chkDogEWBet.Enabled = false;                                                                                               // & disallow its selection
                this.chkDogRankWinForPlace.Enabled = false;
                this.chkDogRankWinForPlace.Checked = false;
                this.chkDogRankPlaceForWin.Enabled = false;
                this.chkDogRankPlaceForWin.Checked = false;
                this.chkDogWinForPlace.Checked = false;
                this.chkDogWinForPlace.Enabled = false;
                this.chkDogPlaceForWin.Checked = false;
                this.chkDogPlaceForWin.Enabled = false;
            }
            this.chkDogRankWithBSP.Checked = this.Criteria.Dogs.RankWithBSPOdds;                                                    // Rank with BSP or rank with Live Odds
            this.GetDogRaceTimeFilters(this.Criteria.Dogs, out startTime, out finishTime, false);
            this.chkDogRaceTimes.Checked = Convert.ToBoolean(this.Criteria.Dogs.RaceTimes);
            this.tedDogStartTime.EditValue = startTime;
            this.tedDogEndTime.EditValue = finishTime;
            this.chkDogBSPOnly.Checked = this.Criteria.Dogs.BSPOnly;                                                               // BSP Reconciled Only
            this.chkDogIPOnly.Checked = this.Criteria.Dogs.IPOnly;                                                                 // In-Play Enabled Only
            this.chkDogAllowMultiple.Checked = this.Criteria.Dogs.RankAllowMultiple;                                         // Allow runners to rank multiple times
            this.chkDogTrapAllowMultiple.Checked = this.Criteria.Dogs.TrapAllowMultiple;                                     // Allow traps to rank multiple times
            this.rgDogSelectionType.SelectedIndex = this.Criteria.Dogs.SelectionType;                                              // Game type
            this.rgDogAutoSubType.SelectedIndex = this.Criteria.Dogs.AutoSubType;                                                  // Auto subtype

            this.SetDogRankingStatus(this.chkDogAllowMultiple.Checked);                                                        // Ensure we enable/disable appropriate controls
            this.chkDogRank1.Checked = Convert.ToBoolean(this.Criteria.Dogs.Ranking & 1);                         // 1st
            this.chkDogRank2.Checked = Convert.ToBoolean(this.Criteria.Dogs.Ranking & 2);                         // 2nd
            this.chkDogRank3.Checked = Convert.ToBoolean(this.Criteria.Dogs.Ranking & 4);                         // 3rd
            this.chkDogRank4.Checked = Convert.ToBoolean(this.Criteria.Dogs.Ranking & 8);                         // 4th
            this.chkDogRank5.Checked = Convert.ToBoolean(this.Criteria.Dogs.Ranking & 16);                        // 5th
            this.chkDogRank6.Checked = Convert.ToBoolean(this.Criteria.Dogs.Ranking & 32);                        // 6th
            this.chkDogRank7.Checked = Convert.ToBoolean(this.Criteria.Dogs.Ranking & 64);                        // 7th
            this.chkDogRank8.Checked = Convert.ToBoolean(this.Criteria.Dogs.Ranking & 128);                       // 8th
            this.chkDogRankL.Checked = Convert.ToBoolean(this.Criteria.Dogs.LastRanking & 1);                     // Last
            this.chkDogRank2L.Checked = Convert.ToBoolean(this.Criteria.Dogs.LastRanking & 2);                    // 2nd Last   
            this.SetDogTrapStatus(this.chkDogTrapAllowMultiple.Checked);                                                       // Ensure we enable/disable appropriate controls
            this.chkDogTrap1.Checked = Convert.ToBoolean(this.Criteria.Dogs.Traps & 1);                           // Trap 1
            this.chkDogTrap2.Checked = Convert.ToBoolean(this.Criteria.Dogs.Traps & 2);                           // Trap 2
            this.chkDogTrap3.Checked = Convert.ToBoolean(this.Criteria.Dogs.Traps & 4);                           // Trap 3
            this.chkDogTrap4.Checked = Convert.ToBoolean(this.Criteria.Dogs.Traps & 8);                           // Trap 4
            this.chkDogTrap5.Checked = Convert.ToBoolean(this.Criteria.Dogs.Traps & 16);                          // Trap 5
            this.chkDogTrap6.Checked = Convert.ToBoolean(this.Criteria.Dogs.Traps & 32);                          // Trap 6
            this.chkDogTrap7.Checked = Convert.ToBoolean(this.Criteria.Dogs.Traps & 64);                          // Trap 7
            this.chkDogTrap8.Checked = Convert.ToBoolean(this.Criteria.Dogs.Traps & 128);                         // Trap 8
            this.chkDogJointFavs.Checked = this.Criteria.Dogs.AllowJointFavs;                                                      // Allow Joint-Favourites
            this.chkDogClearFavs.Checked = this.Criteria.Dogs.ClearFavs;                                                           // Ignore Races Without Clear Favourite
            this.chkDogAllowInPlay.Checked = this.Criteria.Dogs.AllowInPlayBets;                                                   // In-Play bets
            this.txtDogMinOdds.Text = this.Criteria.Dogs.MinOdds.ToString("F2");                                                   // Min Odds
            this.txtDogMaxOdds.Text = this.Criteria.Dogs.MaxOdds.ToString("F2");                                                   // Max Odds
            this.chkDogBypassOdds.Checked = this.Criteria.Dogs.BypassOdds;                                                    // Bypass Odds Filtering

            this.spinDogMinRunners.Value = (decimal)this.Criteria.Dogs.MinRunners;                                                 // Min Runners
            this.spinDogMaxRunners.Value = (decimal)this.Criteria.Dogs.MaxRunners;                                                 // Max Runners
            this.txtDogMinMatched.Text = this.Criteria.Dogs.MinMatched.ToString("F2");                                           // Total amt matched
            this.cbDogMinMatchedUnits.SelectedIndex = this.Criteria.Dogs.MinMatchedUnits;                                          // Units
            this.txtDogMinLiquidity.Text = this.Criteria.Dogs.MinLiquidity.ToString("F2");                                         // Minimum market liquidity
            this.txtDogBookPct.Text = this.Criteria.Dogs.BookPct.ToString("F2");                                                   // Maximum market book %
            this.txtDogMaxLiability.Text = this.Criteria.Dogs.MaxLiability.ToString("F2");                                          // Maximum Runner liability
            this.txtDogOddsRatio.Text = this.Criteria.Dogs.MaxOddsRatio.ToString("F2");                                           // Maximum odds ratio
            this.chkDogSinglePass.Checked = this.Criteria.Dogs.SinglePass;                                                         // Single-Pass ranking
            this.chkDogSingleMatch.Checked = this.Criteria.Dogs.SingleMatch;                                                       // Exat-Match only selection
            this.chkDogUseRatings.Checked = this.Criteria.Dogs.UseRatings;                                                             // Use ratings
            this.chkDogReorderRatings.Checked = false;                                                                           // Clear Re-Order Ratings checkbox, so it displays unchecked regardless of last time.
            this.chkDogOrderRatingsHToL.Checked = this.Criteria.Dogs.OrderRatingsHToL;                                            // Order Ratings High to Low

            // Fav/sec/third conditional selection values
            this.txtDogMinDistToFav.Text = this.Criteria.Dogs.MinDistToFav.ToString("F2");                                         // Min distance to fav
            this.txtDogMinDistToPrev.Text = this.Criteria.Dogs.MinDistToPrev.ToString("F2");                                       // Min distance to previous rank
            this.txtDogMinDistToNext.Text = this.Criteria.Dogs.MinDistToNext.ToString("F2");                                       // Min distance to next rank
            this.txtDogMinDistToSpecific.Text = this.Criteria.Dogs.MinDistToSpecific.ToString("F2");                               // Min distance to user-specified specific rank
            this.txtDogMaxDistToFav.Text = this.Criteria.Dogs.MaxDistToFav.ToString("F2");                                         // Max distance to fav
            this.txtDogMaxDistToPrev.Text = this.Criteria.Dogs.MaxDistToPrev.ToString("F2");                                       // Max distance to previous rank
            this.txtDogMaxDistToNext.Text = this.Criteria.Dogs.MaxDistToNext.ToString("F2");                                       // Max distance to next rank
            this.txtDogMaxDistToSpecific.Text = this.Criteria.Dogs.MaxDistToSpecific.ToString("F2");                               // Max distance to user-specified specific rank


            this.cbDogDistToFavUnits.SelectedIndex = this.Criteria.Dogs.DistToFavUnits;                                            // Distance to fav units (Odds/Probability %)
            this.cbDogDistToPrevUnits.SelectedIndex = this.Criteria.Dogs.DistToPrevUnits;                                          // Distance to previous rank units (Odds/Probability %)
            this.cbDogDistToNextUnits.SelectedIndex = this.Criteria.Dogs.DistToNextUnits;                                          // Distance to next rank units (Odds/Probability %)
            this.cbDogDistToSpecificUnits.SelectedIndex = this.Criteria.Dogs.DistToSpecificUnits;                                  // Distance to user specified specific rank units (Odds/Probability %)
            this.cbDogSpecificRank.SelectedIndex = this.Criteria.Dogs.SpecificRank - 1;                                            // Which rank to use for specific ranking comparisons
            this.txtDogAllowableRanking.Text = this.Criteria.Dogs.RankingList;                                                     // Allowable Ranking
            this.txtDogCondSelect.Text = this.Criteria.Dogs.CondSelectionList;                                                     // Conditional Selection List

            this.txtDogMinRating.Text = this.Criteria.Dogs.MinRating.ToString("0");                                                // Minimum Rating
            this.txtDogMaxRating.Text = this.Criteria.Dogs.MaxRating.ToString("0");                                                // Maximum Rating

            this.spinDogTimeToBetMins.Value = this.Criteria.Dogs.TimeToBet / 60;                                                   // Time to bet in minutes
            this.spinDogTimeToBetSecs.Value = this.Criteria.Dogs.TimeToBet % 60;                                                   // Time to bet seconds

            // Adjusting with Pcts or Ticks
            this.cbDogUseOdds.SelectedIndex = this.Criteria.Dogs.UseOdds;                                                          // odds to bet at
            this.gcDogBSPBetting.Enabled = (this.Criteria.Dogs.UseOdds == 0);                                                      // Disable BSP section for Live-Odds

            if (this.Criteria.Dogs.UseOdds == 4) {
                this.txtDogBetOdds.Text = this.Criteria.Dogs.BetOdds.ToString("F2");
            }

            if (this.Criteria.Dogs.UseOdds == 5 || this.Criteria.Dogs.UseOdds == 8) {
                if (this.Criteria.Dogs.AdjustSureOdds == 1) {
                    this.txtDogBetOdds.Text = string.Format("{0:F2}%", this.Criteria.Dogs.SurePct);
                }
                else if (this.Criteria.Dogs.AdjustSureOdds == 2) {
                    this.txtDogBetOdds.Text = string.Format("{0:F2}!", this.Criteria.Dogs.SurePct);
                }
                else {
                    this.txtDogBetOdds.Text = this.Criteria.Dogs.SureTicks.ToString("0");
                }
            }

            if (this.Criteria.Dogs.UseOdds == 6 || this.Criteria.Dogs.UseOdds == 9) {
                if (this.Criteria.Dogs.AdjustProfitOdds == 1) {
                    this.txtDogBetOdds.Text = string.Format("{0:F2}%", this.Criteria.Dogs.ProfitPct);
                }
                else if (this.Criteria.Dogs.AdjustProfitOdds == 2) {
                    this.txtDogBetOdds.Text = string.Format("{0:F2}!", this.Criteria.Dogs.ProfitPct);
                }
                else {
                    this.txtDogBetOdds.Text = this.Criteria.Dogs.ProfitTicks.ToString("0");
                }
            }

            this.txtDogBetOdds.Enabled = false;
            if (this.Criteria.Dogs.UseOdds >= 4) {
                this.txtDogBetOdds.Enabled = true;
            }

            this.chkDogRevPrices.Checked = this.Criteria.Dogs.ReversePrices;                                               // Dog Reverse Prices
            this.chkDogGroupBet.Checked = this.Criteria.Dogs.GroupBet;                                                     // Bet Co-Runners from the same race in same market
            this.chkDogBetJointFavs.Checked = this.Criteria.Dogs.BetOnJointFavs;                                           // Bet on joint favourites too
            this.chkDogSplitStake.Checked = this.Criteria.Dogs.SplitStakeForJF;                                            // Split stake for joint favourites
            this.chkDogSplitStake.Enabled = this.Criteria.Dogs.BetOnJointFavs;
            this.cbDogUnmatchedAction.SelectedIndex = this.Criteria.Dogs.UnmatchedAction;                                  // Unmatched Action

            // Dutching parameters
            this.chkDogDutch.Checked = this.Criteria.Dogs.Dutch;                                                           // Dutching active
            this.rgDogDutchType.SelectedIndex = this.Criteria.Dogs.DutchBetType;                                           // Dutching type
            this.chkDogDutchBookIgnore.Checked = this.Criteria.Dogs.DutchBookIgnore;                                       // Dutch book warnings
            this.txtDogDutchBackMinBook.Text = (this.Criteria.Dogs.DutchBackMinBook >= 0) ? this.Criteria.Dogs.DutchBackMinBook.ToString("F2") : string.Format("{0:F2}", 0);                // Min back book value to issue dutch book warning
            this.txtDogDutchBackMaxBook.Text = (this.Criteria.Dogs.DutchBackMaxBook >= 0) ? this.Criteria.Dogs.DutchBackMaxBook.ToString("F2") : string.Format("{0:F2}", 0);                // Max back book value to issue dutch book warning
            this.txtDogDutchLayMinBook.Text = (this.Criteria.Dogs.DutchLayMinBook >= 0) ? this.Criteria.Dogs.DutchLayMinBook.ToString("F2") : string.Format("{0:F2}", 0);                // Min lay book value to issue dutch book warning
            this.txtDogDutchLayMaxBook.Text = (this.Criteria.Dogs.DutchLayMaxBook >= 0) ? this.Criteria.Dogs.DutchLayMaxBook.ToString("F2") : string.Format("{0:F2}", 0);                // Max lay book value to issue dutch book warning
            this.txtDogDutchROI.Text = (this.Criteria.Dogs.DutchROI >= 0) ? this.Criteria.Dogs.DutchROI.ToString("F2") : string.Format("{0:F2}", 0);                            // Min ROI enabling dutching
            this.txtDogDutchMaxROI.Text = (this.Criteria.Dogs.DutchMaxROI >= 0) ? this.Criteria.Dogs.DutchMaxROI.ToString("F2") : string.Format("{0:F2}", 0);                            // Max ROI enabling dutching
            this.txtDogDutchMaxMultiplier.Text = this.Criteria.Dogs.DutchMaxMultiplier.ToString("F2");                     // Max multiplier enabling dutching

            this.spinDogMinBets.Value = (decimal)this.Criteria.Dogs.MinBets;                                                    // Min Bets Value
            this.spinDogMaxBets.Value = (decimal)this.Criteria.Dogs.MaxBets;                                                    // Max Bets
            this.spinDogMaxPct.Value = (decimal)this.Criteria.Dogs.MaxPct;                                                      // Max Pct To Bet With
            this.spinDogStopAfterXBets.Value = this.Criteria.Dogs.StopAfterXBets;                                               // Stop After X BSPBets

            this.rgDogBSPMin.SelectedIndex = this.Criteria.Dogs.BSPBetting;                                                     // Bsp Min Match Rule
            this.rgDogBSPMax.SelectedIndex = this.Criteria.Dogs.BSPMaxBetting;                                                  // Bsp Max Match Rule
            this.txtDogBSPOddsLimit.Text = this.Criteria.Dogs.BSPOddsLimit.ToString("F2");                                      // Bsp Odds limit
            this.txtDogBSPMaxLiability.Text = this.Criteria.Dogs.BSPLiability.ToString("F2");                                   // Maximum BSP Liability
            this.chkDogBetWithBSPOdds.Checked = this.Criteria.Dogs.BetWithBSPOdds;                                              // Bet with BSP odds
            this.chkDogFixedBSPLiability.Checked = this.Criteria.Dogs.BSPFixedLiability;                                        // Fixed BSP liability
            this.spinDogEWWinPct.Value = (decimal)this.Criteria.Dogs.EWWinPct;                                          // Each-Way Win Pct
            this.spinDogEWPlacePct.Value = (decimal)this.Criteria.Dogs.EWPlacePct;                                      // Each-Way Place Pct
            this.txtDogEWPlaceOddsLimit.Text = this.Criteria.Dogs.EWPlaceOddsLimit.ToString("F2");              // Each-Way Place odds limit

            // Staking parameters
            this.txtDog1Units.Text = this.Criteria.Dogs.Dog1Units.ToString("F2");                                                  // Win rank R1    
            this.txtDog2Units.Text = this.Criteria.Dogs.Dog2Units.ToString("F2");                                                  // Win rank R2
            this.txtDog3Units.Text = this.Criteria.Dogs.Dog3Units.ToString("F2");                                                  // Win rank R3
            this.txtDog4Units.Text = this.Criteria.Dogs.Dog4Units.ToString("F2");                                                  // Win rank R4
            this.txtDog5Units.Text = this.Criteria.Dogs.Dog5Units.ToString("F2");                                                  // Win rank R5
            this.txtDog6Units.Text = this.Criteria.Dogs.Dog6Units.ToString("F2");                                                  // Win rank R6
            this.txtDog7Units.Text = this.Criteria.Dogs.Dog7Units.ToString("F2");                                                  // Win rank R7
            this.txtDog8Units.Text = this.Criteria.Dogs.Dog8Units.ToString("F2");                                                  // Win rank R8
            this.txtDogLUnits.Text = this.Criteria.Dogs.DogLUnits.ToString("F2");                                                  // Win rank RL
            this.txtDog2LUnits.Text = this.Criteria.Dogs.Dog2LUnits.ToString("F2");                                                // Win rank RL2
            this.txtDogTrap1Units.Text = this.Criteria.Dogs.DogTrap1Units.ToString("F2");                                          // Trap 1    
            this.txtDogTrap2Units.Text = this.Criteria.Dogs.DogTrap2Units.ToString("F2");                                          // Trap 2
            this.txtDogTrap3Units.Text = this.Criteria.Dogs.DogTrap3Units.ToString("F2");                                          // Trap 3
            this.txtDogTrap4Units.Text = this.Criteria.Dogs.DogTrap4Units.ToString("F2");                                          // Trap 4
            this.txtDogTrap5Units.Text = this.Criteria.Dogs.DogTrap5Units.ToString("F2");                                          // Trap 5
            this.txtDogTrap6Units.Text = this.Criteria.Dogs.DogTrap6Units.ToString("F2");                                          // Trap 6
            this.txtDogTrap7Units.Text = this.Criteria.Dogs.DogTrap7Units.ToString("F2");                                          // Trap 7
            this.txtDogTrap8Units.Text = this.Criteria.Dogs.DogTrap8Units.ToString("F2");                                          // Trap 8    
            this.txtDogTrap9Units.Text = this.Criteria.Dogs.DogTrap9Units.ToString("F2");                                          // Trap 9
            this.txtDogTrap10Units.Text = this.Criteria.Dogs.DogTrap10Units.ToString("F2");                                        // Trap 10

            this.chkDog1RangeEnabled.Checked = this.Criteria.Dogs.Dog1RangeEnabled;                                               // Enable Odds range for rank 1
            this.txtDog1Min.Text = this.Criteria.Dogs.Dog1MinOdds.ToString("F2");                                                 // Odds Range "from" Value for rank 1
            this.txtDog1Max.Text = this.Criteria.Dogs.Dog1MaxOdds.ToString("F2");                                                 // Odds Range "to" Value for rank 1
            this.chkDog2RangeEnabled.Checked = this.Criteria.Dogs.Dog2RangeEnabled;                                               // Enable Odds range for rank 2
            this.txtDog2Min.Text = this.Criteria.Dogs.Dog2MinOdds.ToString("F2");                                                 // Odds Range "from" Value for rank 2
            this.txtDog2Max.Text = this.Criteria.Dogs.Dog2MaxOdds.ToString("F2");                                                 // Odds Range "to" Value for rank 2
            this.chkDog3RangeEnabled.Checked = this.Criteria.Dogs.Dog3RangeEnabled;                                               // Enable Odds range for rank 3
            this.txtDog3Min.Text = this.Criteria.Dogs.Dog3MinOdds.ToString("F2");                                                 // Odds Range "from" Value for rank 3
            this.txtDog3Max.Text = this.Criteria.Dogs.Dog3MaxOdds.ToString("F2");                                                 // Odds Range "to" Value for rank 3
            this.chkDog4RangeEnabled.Checked = this.Criteria.Dogs.Dog4RangeEnabled;                                                // Enable Odds range for rank 4
            this.txtDog4Min.Text = this.Criteria.Dogs.Dog4MinOdds.ToString("F2");                                                  // Odds Range "from" Value for rank 4
            this.txtDog4Max.Text = this.Criteria.Dogs.Dog4MaxOdds.ToString("F2");                                                  // Odds Range "to" Value for rank 4
            this.chkDog5RangeEnabled.Checked = this.Criteria.Dogs.Dog5RangeEnabled;                                                // Enable Odds range for rank 5
            this.txtDog5Min.Text = this.Criteria.Dogs.Dog5MinOdds.ToString("F2");                                                  // Odds Range "from" Value for rank 5
            this.txtDog5Max.Text = this.Criteria.Dogs.Dog5MaxOdds.ToString("F2");                                                  // Odds Range "to" Value for rank 5
            this.chkDog6RangeEnabled.Checked = this.Criteria.Dogs.Dog6RangeEnabled;                                                // Enable Odds range for rank 6
            this.txtDog6Min.Text = this.Criteria.Dogs.Dog6MinOdds.ToString("F2");                                                  // Odds Range "from" Value for rank 6
            this.txtDog6Max.Text = this.Criteria.Dogs.Dog6MaxOdds.ToString("F2");                                                  // Odds Range "to" Value for rank 6
            this.chkDog7RangeEnabled.Checked = this.Criteria.Dogs.Dog7RangeEnabled;                                                // Enable Odds range for rank 7
            this.txtDog7Min.Text = this.Criteria.Dogs.Dog7MinOdds.ToString("F2");                                                  // Odds Range "from" Value for rank 7
            this.txtDog7Max.Text = this.Criteria.Dogs.Dog7MaxOdds.ToString("F2");                                                  // Odds Range "to" Value for rank 7
            this.chkDog8RangeEnabled.Checked = this.Criteria.Dogs.Dog8RangeEnabled;                                                // Enable Odds range for rank 8
            this.txtDog8Min.Text = this.Criteria.Dogs.Dog8MinOdds.ToString("F2");                                                  // Odds Range "from" Value for rank 8
            this.txtDog8Max.Text = this.Criteria.Dogs.Dog8MaxOdds.ToString("F2");                                                  // Odds Range "to" Value for rank 8
            this.chkDogTrap1RangeEnabled.Checked = this.Criteria.Dogs.DogTrap1RangeEnabled;                                        // Enable Odds range for Trap 1
            this.txtDogTrap1Min.Text = this.Criteria.Dogs.DogTrap1MinOdds.ToString("F2");                                          // Odds Range "from" Value for Trap 1
            this.txtDogTrap1Max.Text = this.Criteria.Dogs.DogTrap1MaxOdds.ToString("F2");                                          // Odds Range "to" Value for Trap 1
            this.chkDogTrap2RangeEnabled.Checked = this.Criteria.Dogs.DogTrap2RangeEnabled;                                        // Enable Odds range for Trap 2
            this.txtDogTrap2Min.Text = this.Criteria.Dogs.DogTrap2MinOdds.ToString("F2");                                          // Odds Range "from" Value for Trap 2
            this.txtDogTrap2Max.Text = this.Criteria.Dogs.DogTrap2MaxOdds.ToString("F2");                                          // Odds Range "to" Value for Trap 2
            this.chkDogTrap3RangeEnabled.Checked = this.Criteria.Dogs.DogTrap3RangeEnabled;                                        // Enable Odds range for Trap 3
            this.txtDogTrap3Min.Text = this.Criteria.Dogs.DogTrap3MinOdds.ToString("F2");                                          // Odds Range "from" Value for Trap 3
            this.txtDogTrap3Max.Text = this.Criteria.Dogs.DogTrap3MaxOdds.ToString("F2");                                          // Odds Range "to" Value for Trap 3
            this.chkDogTrap4RangeEnabled.Checked = this.Criteria.Dogs.DogTrap4RangeEnabled;                                        // Enable Odds range for Trap 4
            this.txtDogTrap4Min.Text = this.Criteria.Dogs.DogTrap4MinOdds.ToString("F2");                                          // Odds Range "from" Value for Trap 4
            this.txtDogTrap4Max.Text = this.Criteria.Dogs.DogTrap4MaxOdds.ToString("F2");                                          // Odds Range "to" Value for Trap 4
            this.chkDogTrap5RangeEnabled.Checked = this.Criteria.Dogs.DogTrap5RangeEnabled;                                        // Enable Odds range for Trap 5
            this.txtDogTrap5Min.Text = this.Criteria.Dogs.DogTrap5MinOdds.ToString("F2");                                          // Odds Range "from" Value for Trap 5
            this.txtDogTrap5Max.Text = this.Criteria.Dogs.DogTrap5MaxOdds.ToString("F2");                                          // Odds Range "to" Value for Trap 5
            this.chkDogTrap6RangeEnabled.Checked = this.Criteria.Dogs.DogTrap6RangeEnabled;                                        // Enable Odds range for Trap 6
            this.txtDogTrap6Min.Text = this.Criteria.Dogs.DogTrap6MinOdds.ToString("F2");                                          // Odds Range "from" Value for Trap 6
            this.txtDogTrap6Max.Text = this.Criteria.Dogs.DogTrap6MaxOdds.ToString("F2");                                          // Odds Range "to" Value for Trap 6
            this.chkDogTrap7RangeEnabled.Checked = this.Criteria.Dogs.DogTrap7RangeEnabled;                                        // Enable Odds range for Trap 7
            this.txtDogTrap7Min.Text = this.Criteria.Dogs.DogTrap7MinOdds.ToString("F2");                                          // Odds Range "from" Value for Trap 7
            this.txtDogTrap7Max.Text = this.Criteria.Dogs.DogTrap7MaxOdds.ToString("F2");                                          // Odds Range "to" Value for Trap 7
            this.chkDogTrap8RangeEnabled.Checked = this.Criteria.Dogs.DogTrap8RangeEnabled;                                        // Enable Odds range for Trap 8
            this.txtDogTrap8Min.Text = this.Criteria.Dogs.DogTrap8MinOdds.ToString("F2");                                          // Odds Range "from" Value for Trap 8
            this.txtDogTrap8Max.Text = this.Criteria.Dogs.DogTrap8MaxOdds.ToString("F2");                                          // Odds Range "to" Value for Trap 8

            // Snapshots
            this.rgDogTestResultsSource.SelectedIndex = this.Criteria.Dogs.TestResultsSource;                                      // Test results
            this.rgDogLiveResultsSource.SelectedIndex = this.Criteria.Dogs.LiveResultsSource;                                      // Live results
            this.rgDogSnap1Type.SelectedIndex = this.Criteria.Dogs.Snapshot1Type;                                                  // Snapshot Type
            this.GetFixedTime(this.Criteria.Dogs.Snapshot1FixedTime, "10:00", out Date, false);                                    // Start time (for non-fixed)
            this.tedDogSnap1Fixed.Time = Date;                                                                                     // Start time (fixed)
            this.spinDogSnap1Mins.Value = this.Criteria.Dogs.Snapshot1Time / 60;                                                   // Min dec before off
            this.spinDogSnap1Secs.Value = this.Criteria.Dogs.Snapshot1Time % 60;                                                   // Sec dec before off
            this.chkDogSnapWinForPlace.Checked = this.Criteria.Dogs.SnapshotWinForPlace;                                   // Snapshot WIN for Place
            this.chkDogSnapPlaceForWin.Checked = this.Criteria.Dogs.SnapshotPlaceForWin;                                   // Snapshot PLACE for Win
            this.cbDogSnap1Odds.SelectedIndex = this.Criteria.Dogs.Snapshot1Odds;                                                  // Odds type
            this.cbDogSnap2Odds.SelectedIndex = this.Criteria.Dogs.Snapshot2Odds;                                                  // Odds type
            this.txtDogSnap1Adj.Text = this.Criteria.Dogs.Snapshot1Adj.ToString("F2");                                             // Adjustment at dec
            this.txtDogSnap2Adj.Text = this.Criteria.Dogs.Snapshot2Adj.ToString("F2");                                             // Adjustment at dec
            this.chkDogSnapshotSinglePass.Checked = this.Criteria.Dogs.SnapshotSinglePass;                                         // Snapshot single-pass ranking
            this.chkDogNoNRSinceSnap1.Checked = this.Criteria.Dogs.NoNRSinceSnapshot1;                                             // No NRs since snapshot 1

            // Movement
            this.chkDogSteamerEnabled.Checked = this.Criteria.Dogs.SteamerEnabled;                                                 // Enable Steamer
            this.cbDogSteamerMeasure.SelectedIndex = this.Criteria.Dogs.SteamerMeasure;                                            // Steamer Measure
            this.txtDogSteamerMvt.Text = this.Criteria.Dogs.SteamerMvt.ToString("F2");                                             // Steamer Movement
            this.txtDogSteamerMvtMax.Text = this.Criteria.Dogs.SteamerMvtMax.ToString("F2");                                       // Steamer Max Movement
            this.chkDogSteamerNegate.Checked = this.Criteria.Dogs.SteamerNegate;                                                   // Steamer negate 
            this.cbDogSteamerBetType.SelectedIndex = this.Criteria.Dogs.SteamerBetType;                                            // Steamer bet mode
            this.chkDogDrifterEnabled.Checked = this.Criteria.Dogs.DrifterEnabled;                                                 // Enable Drifter
            this.cbDogDrifterMeasure.SelectedIndex = this.Criteria.Dogs.DrifterMeasure;                                            // Drifter Measure
            this.txtDogDrifterMvt.Text = this.Criteria.Dogs.DrifterMvt.ToString("F2");                                             // Drifter Movement
            this.txtDogDrifterMvtMax.Text = this.Criteria.Dogs.DrifterMvtMax.ToString("F2");                                       // Drifter Max Movement
            this.chkDogDrifterNegate.Checked = this.Criteria.Dogs.DrifterNegate;                                                   // Drifter negate 
            this.cbDogDrifterBetType.SelectedIndex = this.Criteria.Dogs.DrifterBetType;                                            // Drifter bet mode

            // One-off selections
            this.chkDogOneOffSelection.Checked = this.Criteria.Dogs.OneOffSelection;                                               // One-off selection
            this.GetFixedTime(this.Criteria.Dogs.OneOffSelectTime, "00:00", out Date, false);                                      // One-off selecttion time
            this.timeDogOneOffSelection.Time = Date;                                                                               // One-off selection display
            this.spinDogOneOffRetry.Value = this.Criteria.Dogs.OneOffSelectRetry;                                                  // One Off Retry       
            this.spinDogOneOffInterval.Value = this.Criteria.Dogs.OneOffSelectInterval;                                            // One Off Retry Interval
            this.cbDogOneOffSelection.Text = this.Criteria.Dogs.OneOffSelectPlugin;                                                // Which plugin we use for this

            // Pre-race selection
            this.chkDogPreRaceSelection.Checked = this.Criteria.Dogs.PreRaceSelection;                                             // Pre Race selection
            this.spinDogPreRaceSelectMins.Value = this.Criteria.Dogs.PreRaceSelectTime / 60;                                       // Mins before off
            this.spinDogPreRaceSelectSecs.Value = this.Criteria.Dogs.PreRaceSelectTime % 60;                                       // Seconds before off
            this.cbDogPreRaceSelection.Text = this.Criteria.Dogs.PreRaceSelectPlugin;                                              // Which plugin we use for this

            // Custom processing
            this.chkDogCustomProcessing.Checked = this.Criteria.Dogs.CustomProcessing;                                             // Custom Processing
            this.cbDogCustomProcessing.Text = this.Criteria.Dogs.CustomProcPlugin;                                                 // Which plugin we use for this

            // Custom selection
            this.chkDogCustomSelection.Checked = this.Criteria.Dogs.CustomSelection;                                               // Custom Selection
            this.cbDogCustomSelection.Text = this.Criteria.Dogs.CustomSelectPlugin;                                                // Which plugin we use for this

            // Post selection filtering
            this.chkDogPostSelectFiltering.Checked = this.Criteria.Dogs.PostSelectFilter;                                           // Post Selection filtering
            this.cbDogPostSelectFiltering.Text = this.Criteria.Dogs.PostSelectFilterPlugin;                                         // Which plugin we use for this

            if (this.Criteria.Dogs.SelectionType != 0) {                                                                           // Disable One-off/Pre-race selection controls if not in Fav Selection Type
                this.chkDogOneOffSelection.Checked = false;
                this.grpDogOneOffSelection.Enabled = false;
                this.chkDogPreRaceSelection.Checked = false;
                this.grpDogPreRaceSelection.Enabled = false;
                this.chkDogUseRatings.Checked = false;
                this.chkDogUseRatings.Enabled = false;
                this.chkDogReorderRatings.Checked = false;
                this.chkDogReorderRatings.Enabled = false;
            }
            else {
                this.grpDogOneOffSelection.Enabled = true;
                this.grpDogPreRaceSelection.Enabled = true;
                this.chkDogUseRatings.Enabled = true;
                this.chkDogReorderRatings.Enabled = true;
            }

            this.UpdateDogRankingUI();

            // End of Dogs -------------

            // Run BSP Liability % reformat 
            if (this.Parameters.BetType == 0) {
                this.UpdateMaxBSPLiability(false);
            }
            else {
                this.UpdateMaxBSPLiability(true);
            }

            this.InitialisePlugins();

            if (this.HorseOneOffSelector != null) {
                this.btnHorseConfigOneOffSelect.Enabled = this.HorseOneOffSelector.IsConfigurable();
            }

            if (this.HorsePreRaceSelector != null) {
                this.btnHorseConfigPreRaceSelect.Enabled = this.HorsePreRaceSelector.IsConfigurable();
            }

            if (this.HorseCustomProcessor != null) {
                this.btnHorseConfigCustProc.Enabled = this.HorseCustomProcessor.IsConfigurable();
            }

            if (this.HorseCustomSelector != null) {
                this.btnHorseConfigCustSel.Enabled = this.HorseCustomSelector.IsConfigurable();
            }

            if (this.HorsePostSelectFilter != null) {
                this.btnHorseConfigPostSelectFiltering.Enabled = this.HorsePostSelectFilter.IsConfigurable();
            }

            if (this.DogOneOffSelector != null) {
                this.btnDogConfigOneOffSelect.Enabled = this.DogOneOffSelector.IsConfigurable();
            }

            if (this.DogPreRaceSelector != null) {
                this.btnDogConfigPreRaceSelect.Enabled = this.DogPreRaceSelector.IsConfigurable();
            }

            if (this.DogCustomProcessor != null) {
                this.btnDogConfigCustProc.Enabled = this.DogCustomProcessor.IsConfigurable();
            }

            if (this.DogCustomSelector != null) {
                this.btnDogConfigCustSel.Enabled = this.DogCustomSelector.IsConfigurable();
            }

            if (this.DogPostSelectFilter != null) {
                this.btnDogConfigPostSelectFiltering.Enabled = this.DogPostSelectFilter.IsConfigurable();
            }

            this.InitialiseComplete = true;
        }
    }
}

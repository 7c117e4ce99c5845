/*
 * Resets the per-tab betting Parameters to their default values and answers small questions about
 * races, markets and selection criteria for this betting control. InitialiseParameters replaces
 * Parameters with a new BetParameters object, so it must run before any code reads Parameters; it
 * calls GetRacesLeftCount, so SessionRacesLeft reflects whatever Races holds at that moment. The
 * market and each-way helpers take an index into GlobalModule.TodaysBetfairRaces, not into this
 * control's Races list. The time-filter helpers turn the clock times stored in the criteria into
 * dated start/end values, optionally in UTC, for filtering races by start time.
 */
using BitFactory.Logging;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Ionic.Zip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PelmeLin;
using TBEInterfaces;
using MIVEFEN.Data;
using BetEntityStatus = SyveVo.BettingSystem.Status;
using EnumBetType = SyveVo.BettingSystem.BetTypes;
using EnumBetfairMarketType = PelmeLin.TBEMarketType;
using EnumBetfairSport = SyveVo.Sports;

namespace SyveVo {
    public partial class BettingSystem : XtraUserControl {

        /// <summary>
        /// Builds a new parameter set, so any value held by the previous Parameters object is
        /// dropped, and code still holding a reference to the old object keeps the old one. The
        /// many stake defaults read GlobalModule.AccountDetails.Currency.MinimumStake, so account
        /// details must be loaded before this is called. bInitialiseSplit chooses between a fixed
        /// splitter position of 230 and the control's current splitter position.
        /// </summary>
        public void InitialiseParameters(int tabNumber, bool bInitialiseSplit) {
            Parameters = new MIVEFEN.Data.BetParameters();

            // Wager management
            Parameters.Status = (int)BetEntityStatus.Active;
            // A new system starts Active but in Testing mode, placing Back bets, and stops when a
            // limit is reached; all limits start at 0.
            Parameters.Mode = (int)BetEntityMode.Testing;
            Parameters.BetType = (int)EnumBetType.Back;
            Parameters.WasActive = false;
            Parameters.WasStopped = false;
            Parameters.ResetSwitchToLive = false;
            Parameters.NRAwaitResult = false;
            Parameters.CarryForward = true;
            Parameters.CarryForwardCounts = false;
            Parameters.Commission = true;
            Parameters.RaceLimit = 0;
            Parameters.RemainingRaceLimit = 0;
            Parameters.BetLimit = 0;
            Parameters.WinLimit = 0;
            Parameters.ConsecutiveWins = false;
            Parameters.LossLimit = 0;
            Parameters.ConsecutiveLosses = false;
            Parameters.ProfitTargetString = "0.00";
            Parameters.ProfitTargetIsPct = false;
            Parameters.ProfitTarget = 0;
            Parameters.StopLoss = 0;
            Parameters.Sliding = true;
            Parameters.Action = (int)EnumBetAction.Stop;

            // Linked systems
            Parameters.LinkLimits = false;
            Parameters.LinkedSystemNames = string.Empty;
            Parameters.LinkedSystems = null;

            // Linked Bets / Races
            Parameters.LinkBets = false;
            Parameters.LinkRaces = false;
            Parameters.LinkSequential = false;
            Parameters.LinkSeqIndex = 0;
            Parameters.LinkedBetNames = string.Empty;
            Parameters.LinkedBets = null;

            // Linked Tabs for staking
            Parameters.LinkedTabsForStakingNames = string.Empty;
            Parameters.LinkedTabsForStaking = null;

            // Back bet variables
            Parameters.Stake = GlobalModule.AccountDetails.Currency.MinimumStake;

            // Lay bet variables
            Parameters.AdjStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            // Liability starts at 0 while AdjStake starts at the currency minimum stake, like the
            // back Stake above.
            Parameters.Liability = 0;

            // General
            Parameters.CurrentBank = 0;
            Parameters.WinningRun = 0;
            Parameters.LosingRun = 0;

            // Session counts
            Parameters.SessionResetTimeUTC = nullDate;
            Parameters.SessionWinningRun = 0;
            Parameters.SessionLosingRun = 0;
            Parameters.SessionRaceCount = 0;
            // Counts the races in Races that have not started and whose market is Active; this is
            // 0 when Races is still null, e.g. before any races are loaded.
            Parameters.SessionRacesLeft = GetRacesLeftCount();
            Parameters.SessionBetCount = 0;
            Parameters.SessionWinCount = 0;
            Parameters.SessionLossCount = 0;
            Parameters.QualifyingRaceCount = 0;
            Parameters.QualifyingRaceDefaultToInclude = false;
            Parameters.QualifyingRaceDefaultMultiplier = 0.0f;

            // Recovery variables
            Parameters.TotalRecoveryRaces = 1;
            Parameters.RecoveryBets = -1;
            Parameters.RecoveryRace = 0;
            Parameters.RecoveryAttempt = 0;
            Parameters.RecoveryAmount = 0;

            // General periodic profit tracker
            Parameters.SequenceProfit = 0;
            Parameters.SequenceLowPoint = 0;
            Parameters.LiveProfit = 0.0f;
            Parameters.TestProfit = 0.0f;
            Parameters.CurrentProfit = 0.0f;
            Parameters.CurrentExposure = 0.0f;
            Parameters.AUSExposure = 0.0f;
            Parameters.UKExposure = 0.0f;
            Parameters.HighestProfit = 0;
            Parameters.CycleProfit = 0.0f;
            Parameters.CycleHighestProfit = 0.0f;
            Parameters.AwaitingResult = false;
            Parameters.ActiveBetMarket = string.Empty;

            // Profit viewing mode
            Parameters.ViewMode = (int)BetParameters.ViewModes.LifeToDate;
            Parameters.ViewFromDate = nullDate;

            // Lay the Maria bank management variables        
            Parameters.Lay_Maria_BankHigh = 0;
            Parameters.Lay_Maria_FirstBetOfDay = true;
            Parameters.Lay_Maria_Stake1 = 0;
            Parameters.Lay_Maria_Stake2 = 0;
            Parameters.Lay_Maria_Stake3 = 0;

            // Client specific for E/W horse races
            Parameters.LastWinner = string.Empty;
            Parameters.LastBetWinner = string.Empty;


            // Back bet variables
            Parameters.UseVirtualBank = false;
            // A virtual bank of 500 is defined but not used by default, and the Level stake plan
            // is the active one.
            Parameters.InitialBank = 500;
            Parameters.ActiveStakePlan = "Level";

            Parameters.Back_Level_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            Parameters.Back_FixedPct_BankPct = 1;
            Parameters.Back_FixedProfit_Profit = GlobalModule.AccountDetails.Currency.MinimumStake;
            Parameters.Back_PctProfit_BankPct = 1;
            Parameters.Back_Fibonacci_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            // The Fibonacci defaults use a sequence length of 5, the same length as the five-entry
            // XYZ sequences below.
            Parameters.Back_Fibonacci_SeqLength = 5;
            Parameters.Back_Fibonacci_Reset = false;
            Parameters.Back_1326_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            Parameters.Back_1326_Mode = 0;
            Parameters.Back_1326_Ratchet = false;

            // Recovery
            Parameters.Back_PctRecovery_StakeType = 0;
            Parameters.Back_PctRecovery_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            Parameters.Back_PctRecovery_StakePctToRecover = 100;
            Parameters.Back_PctRecovery_ProfitsPctToRecover = 100;
            Parameters.Back_PctRecovery_RecoverOver = 1;
            Parameters.Back_PctRecovery_RecoveryAttempts = 3;
            Parameters.Back_PctRecovery_RecoverAim = true;
            Parameters.Back_PctRecovery_Ratchet = false;
            Parameters.Back_PctRecovery_ProfitPerRace = false;
            Parameters.Back_PctRecovery_RecoveryStake = 0;
            Parameters.Back_PctRecovery_BankPct = 0;

            // XYZ
            Parameters.Back_XYZ_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            Parameters.Back_XYZ_OnLoss = 1;
            Parameters.Back_XYZ_OnWin = 7;
            Parameters.Back_XYZ_SeqIndex = 0;
            Parameters.Back_XYZ_SeqLength = 5;
            Parameters.Back_XYZ_NoReset = false;
            // Sequence holds the same five values as the Multipliers list built next, once as a
            // pipe-separated string and once as list entries, and SeqLength is 5 to match; change
            // these defaults together.
            Parameters.Back_XYZ_Sequence = "1|2|3|5|8";
            Parameters.Back_XYZ_Multipliers = new ArrayList();
            Parameters.Back_XYZ_Multipliers.Add(1);
            Parameters.Back_XYZ_Multipliers.Add(2);
            Parameters.Back_XYZ_Multipliers.Add(3);
            Parameters.Back_XYZ_Multipliers.Add(5);
            Parameters.Back_XYZ_Multipliers.Add(8);

            // Kelly
            Parameters.Back_Kelly_EdgePct = 33.33;
            Parameters.Back_Kelly_Divisor = 1;

            // Dalembert
            Parameters.Back_Dalembert_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            Parameters.Back_Dalembert_SeqLength = 5;
            Parameters.Back_Dalembert_SeqIndex = 0;

            // Labouchere
            Parameters.Back_Labouchere_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            Parameters.Back_Labouchere_Sequence = "1|2|3|4|5";
            Parameters.Back_Labouchere_CurrentSeq = "1|2|3|4|5";
            Parameters.Back_Labouchere_Multiplier = 6;
            Parameters.Back_Labouchere_Reverse = false;

            // Retirement
            Parameters.Back_Retirement_StakeType = 0;
            Parameters.Back_Retirement_Stake = 1.0f;
            Parameters.Back_Retirement_BankPct = 1.0f;
            Parameters.Back_Retirement_AvgOdds = 4.0f;
            Parameters.Back_Retirement_CalcAvg = 0.0f;
            Parameters.Back_Retirement_Target = 6.0f;
            Parameters.Back_Retirement_CurrentTarget = 6.0f;
            Parameters.Back_Retirement_Divisor = 6.0f;
            Parameters.Back_Retirement_CurrentDivisor = 6.0f;
            Parameters.Back_Retirement_SeqNo = 0;
            // The retirement target list starts with one entry equal to Target and CurrentTarget
            // (6.0); the float literal is widened to double.
            Parameters.Back_Retirement_SeqTargets = new List<double> { 6.0f };

            // Bookies' Bank
            Parameters.Back_Bookies_Bank = 100.0f;
            Parameters.Back_Bookies_BankPct = 1.0f;

            // Pro Betting
            Parameters.Back_Pro_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            Parameters.Back_Pro_PtsPerRace = 1;
            Parameters.Back_Pro_Divisor = 2.0f;
            Parameters.Back_Pro_RaceNo = 1;
            Parameters.Back_Pro_RecoveryAmount = 0.0f;

            // Secure
            Parameters.Back_Secure_MaxStake = 10.0f;
            // Thirteen secure percentages, indexed 0 to 12, falling from 100 to 30.
            Parameters.Back_Secure_SecurePct = new double[13];
            Parameters.Back_Secure_SecurePct[0] = 100;
            Parameters.Back_Secure_SecurePct[1] = 90;
            Parameters.Back_Secure_SecurePct[2] = 85;
            Parameters.Back_Secure_SecurePct[3] = 80;
            Parameters.Back_Secure_SecurePct[4] = 75;
            Parameters.Back_Secure_SecurePct[5] = 70;
            Parameters.Back_Secure_SecurePct[6] = 65;
            Parameters.Back_Secure_SecurePct[7] = 60;
            Parameters.Back_Secure_SecurePct[8] = 55;
            Parameters.Back_Secure_SecurePct[9] = 50;
            Parameters.Back_Secure_SecurePct[10] = 45;
            Parameters.Back_Secure_SecurePct[11] = 40;
            Parameters.Back_Secure_SecurePct[12] = 30;

            Parameters.Back_Secure_MaxStake = 0;

            // LP28
            Parameters.Back_LP28_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;

            // Square Root
            Parameters.Back_SquareRoot_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;

            // The banded tables are sized here, nine odds entries and ten percentage entries, all
            // zero; code reading them by index must stay within these sizes.
            Parameters.Back_Banded_Stake = 10.0f;
            Parameters.Back_Banded_Odds = new double[9];
            Parameters.Back_Banded_Odds[0] = 0;
            Parameters.Back_Banded_Odds[1] = 0;
            Parameters.Back_Banded_Odds[2] = 0;
            Parameters.Back_Banded_Odds[3] = 0;
            Parameters.Back_Banded_Odds[4] = 0;
            Parameters.Back_Banded_Odds[5] = 0;
            Parameters.Back_Banded_Odds[6] = 0;
            Parameters.Back_Banded_Odds[7] = 0;
            Parameters.Back_Banded_Odds[8] = 0;

            Parameters.Back_Banded_Pct = new double[10];
            Parameters.Back_Banded_Pct[0] = 0;
            Parameters.Back_Banded_Pct[1] = 0;
            Parameters.Back_Banded_Pct[2] = 0;
            Parameters.Back_Banded_Pct[3] = 0;
            Parameters.Back_Banded_Pct[4] = 0;
            Parameters.Back_Banded_Pct[5] = 0;
            Parameters.Back_Banded_Pct[6] = 0;
            Parameters.Back_Banded_Pct[7] = 0;
            Parameters.Back_Banded_Pct[8] = 0;
            Parameters.Back_Banded_Pct[9] = 0;

            // Rolling
            Parameters.Back_Rolling_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;        // Stake size
            // Default stake, one roll and stake-per-race off for the Rolling plan.
            Parameters.Back_Rolling_MaxRolls = 1;             // Max number of rolls
            Parameters.Back_Rolling_StakePerRace = false;     // Stake per race flag

            // Back14
            Parameters.Back_Back14_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;

            // XYZThreshold
            Parameters.Back_XYZThreshold_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            Parameters.Back_XYZThreshold_OnLoss = 1;
            Parameters.Back_XYZThreshold_OnWin = 7;
            Parameters.Back_XYZThreshold_SeqIndex = 0;
            // XYZThreshold copies the back XYZ defaults: 1 on loss, 7 on win, and the same
            // five-value sequence and list.
            Parameters.Back_XYZThreshold_SeqLength = 5;                                  // Maximum sequence number
            Parameters.Back_XYZThreshold_Sequence = "1|2|3|5|8";                         // 1:1 Fibonacci
            Parameters.Back_XYZThreshold_Multipliers = new ArrayList();
            Parameters.Back_XYZThreshold_Multipliers.Add(1);
            Parameters.Back_XYZThreshold_Multipliers.Add(2);
            Parameters.Back_XYZThreshold_Multipliers.Add(3);
            Parameters.Back_XYZThreshold_Multipliers.Add(5);
            Parameters.Back_XYZThreshold_Multipliers.Add(8);

            // Lay bet variables
            Parameters.Lay_Level_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            Parameters.Lay_FixedLiab_Liability = 10;
            Parameters.Lay_FixedPct_BankPct = 1;
            Parameters.Lay_PctLiab_BankPct = 1;
            Parameters.Lay_LayFormula_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            Parameters.Lay_LayFormula_MaxStake = 10;
            Parameters.Lay_LayFormula_RecoverOver = 4;
            // The ladder stake is a fixed 0.5 rather than the currency minimum used for the other
            // lay plans.
            Parameters.Lay_Ladder_DefaultStake = 0.5f;
            Parameters.Lay_Ladder_ResetAfter = 3;

            // Recovery
            Parameters.Lay_PctRecovery_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            Parameters.Lay_PctRecovery_PctToRecover = 100;
            Parameters.Lay_PctRecovery_RecoverOver = 1;
            Parameters.Lay_PctRecovery_RecoveryAttempts = 3;
            Parameters.Lay_PctRecovery_RecoverInitial = true;
            Parameters.Lay_PctRecovery_RecoverAim = false;
            Parameters.Lay_PctRecovery_Ratchet = false;
            Parameters.Lay_PctRecovery_RecoveryStake = 0;
            Parameters.Lay_PctRecovery_BankPct = 0;

            // Fibonacci
            Parameters.Lay_Fibonacci_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            Parameters.Lay_Fibonacci_SeqLength = 5;

            // Bet Maria
            Parameters.Lay_Maria_Odds1 = 3.5;
            Parameters.Lay_Maria_Bank1 = 1.0f;
            Parameters.Lay_Maria_Odds2 = 7.4;
            Parameters.Lay_Maria_Bank2 = 0.6;
            Parameters.Lay_Maria_Bank3 = 0.4;
            Parameters.Lay_Maria_BankReset = 65.0f;

            // Lay14
            Parameters.Lay_Lay14_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;

            // XYZ
            Parameters.Lay_XYZ_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            // The lay XYZ defaults swap OnLoss and OnWin relative to the back XYZ defaults (7 on
            // loss, 1 on win here, against 1 on loss and 7 on win there).
            Parameters.Lay_XYZ_OnLoss = 7;
            Parameters.Lay_XYZ_OnWin = 1;
            Parameters.Lay_XYZ_SeqIndex = 0;
            Parameters.Lay_XYZ_SeqLength = 5;
            Parameters.Lay_XYZ_NoReset = false;
            Parameters.Lay_XYZ_Sequence = "1|2|3|5|8";
            Parameters.Lay_XYZ_Multipliers = new ArrayList();
            Parameters.Lay_XYZ_Multipliers.Add(1);
            Parameters.Lay_XYZ_Multipliers.Add(2);
            Parameters.Lay_XYZ_Multipliers.Add(3);
            Parameters.Lay_XYZ_Multipliers.Add(5);
            Parameters.Lay_XYZ_Multipliers.Add(8);

            // Lay Kelly starts with the same edge percentage and divisor as back Kelly.
            Parameters.Lay_Kelly_EdgePct = 33.33;
            Parameters.Lay_Kelly_Divisor = 1;

            // The lay Labouchere defaults mirror the back ones: CurrentSeq starts as a copy of
            // Sequence, with multiplier 6.
            Parameters.Lay_Labouchere_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            Parameters.Lay_Labouchere_Sequence = "1|2|3|4|5";
            Parameters.Lay_Labouchere_CurrentSeq = "1|2|3|4|5";
            Parameters.Lay_Labouchere_Multiplier = 6;
            Parameters.Lay_Labouchere_Reverse = false;

            // Mixed
            Parameters.Lay_Mixed_Stake = 2.0f;
            Parameters.Lay_Mixed_Cutoff = 6.0f;
            Parameters.Lay_Mixed_Liability = 10.0f;

            // XYZ Recovery
            Parameters.Lay_RecoveryXYZ_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;
            // Recovery XYZ allows 2 recovery attempts, where the plain percentage recovery plans
            // above allow 3.
            Parameters.Lay_RecoveryXYZ_OnCycleLoss = 1;
            Parameters.Lay_RecoveryXYZ_OnCycleWin = 7;
            Parameters.Lay_RecoveryXYZ_OnRecovery = 0;
            Parameters.Lay_RecoveryXYZ_SeqIndex = 0;
            Parameters.Lay_RecoveryXYZ_SeqLength = 5;
            Parameters.Lay_RecoveryXYZ_Sequence = "1|2|3|5|8";
            Parameters.Lay_RecoveryXYZ_Multipliers = new ArrayList();
            Parameters.Lay_RecoveryXYZ_Multipliers.Add(1);
            Parameters.Lay_RecoveryXYZ_Multipliers.Add(2);
            Parameters.Lay_RecoveryXYZ_Multipliers.Add(3);
            Parameters.Lay_RecoveryXYZ_Multipliers.Add(5);
            Parameters.Lay_RecoveryXYZ_Multipliers.Add(8);
            // PctToRecover 100, spread over one race, as in the other recovery plans.
            Parameters.Lay_RecoveryXYZ_PctToRecover = 100;
            Parameters.Lay_RecoveryXYZ_RecoverOver = 1;
            Parameters.Lay_RecoveryXYZ_RecoveryAttempts = 2;
            Parameters.Lay_RecoveryXYZ_RecoverInitial = true;
            Parameters.Lay_RecoveryXYZ_RecoverAim = false;
            Parameters.Lay_RecoveryXYZ_Ratchet = false;
            Parameters.Lay_RecoveryXYZ_RecoveryStake = 0;
            Parameters.Lay_RecoveryXYZ_BankPct = 0;

            // System parameters
            Parameters.System_Level_DefaultStake = GlobalModule.AccountDetails.Currency.MinimumStake;

            // Skip List
            Parameters.SkipList = null;
            // With SkipList null and SkipLimit 0, no skipping is set up for a new system.
            Parameters.SkipCount = 0;
            Parameters.SkipLimit = 0;
            Parameters.Skipping = false;

            // Which markets to process
            Parameters.IncludeUKRaces = true;
            // Only UK races are included by default; every other region, joint favourites and live
            // odds start switched off.
            Parameters.IncludeIrishRaces = false;
            Parameters.IncludeUSARaces = false;
            Parameters.IncludeAUSRaces = false;
            Parameters.IncludeNZRaces = false;
            Parameters.IncludeRSARaces = false;
            Parameters.AllowJointFavs = false;
            Parameters.UseLiveOdds = false;

            // Used for race detail placement via the thread variable
            Parameters.PlacingBackBets = string.Empty;
            // Both placement strings start empty.
            Parameters.PlacingLayBets = string.Empty;

            // Debugging processing
            Parameters.LogDebug = true;

            // Load first race at startup
            Parameters.LoadFirstRace = true;

            // Selection directory
            string selDir = $"{Application.StartupPath}\\Selections";
            // Uses the Selections subfolder under the application directory when it exists,
            // otherwise the application directory itself.
            if (Directory.Exists(selDir)) {
                Parameters.SelectionDirectory = selDir;
            } else {
                Parameters.SelectionDirectory = Application.StartupPath;
            }

            // When bInitialiseSplit is false, the splitter position is read from splitCriteria, so
            // re-initialising keeps the layout on screen; splitCriteria must exist by then.
            if (bInitialiseSplit) {
                Parameters.SplitPosition = 230;
            } else {
                // Takes the live splitter position rather than the 230 default.
                Parameters.SplitPosition = splitCriteria.SplitterPosition;
            }
        }

        /// <summary>
        /// Estimates how far a running race has got, as a whole percentage. Distance is turned into
        /// units of 100 metres and multiplied by the global speed for jumps or, for any other
        /// course type, for flat races. E.g. 1600 m gives 16 units; at SpeedOnFlat 6 the total is
        /// 96, and 48 units of elapsed time give 50. The result is not clamped, so elapsed time
        /// past the estimate gives values over 100.
        /// </summary>
        private int GetRacePctComplete(int nRace, double timeSinceStart) {
            double raceLength = GlobalModule.TodaysBetfairRaces[nRace].RaceDistanceInMetres / 100d;

            double totalTime;
            if (GlobalModule.TodaysBetfairRaces[nRace].CourseType == (int)EnumBetfairCourseType.Jumps)
                totalTime = raceLength * GlobalModule.SpeedOnJumps;
            else
                totalTime = raceLength * GlobalModule.SpeedOnFlat;

            // The int cast truncates toward zero, e.g. 49.9 becomes 49.
            return (int)((timeSinceStart / totalTime) * 100);
        }

        /// <summary>
        /// Counts only future races with an Active market status; races already started, suspended
        /// or closed are excluded.
        /// </summary>
        private int GetRacesLeftCount() {
            if (Races == null)
                return 0;

            int nCount = 0;
            foreach (MIVEFEN.Data.MonitoredRaces race in Races) {
                // Both sides of the comparison are UTC, so local time zone settings do not affect
                // the count.
                if (race.UTCStartTime > DateTime.UtcNow) {
                    if (race.MarketStatus == TBEMarketStatus.Active) {
                        nCount++;
                    }
                }
            }
            return nCount;
        }

        /// <summary>
        /// Writes the criteria title onto the container two levels above panRaces, which carries
        /// this system's tab caption.
        /// </summary>
        public void InitialiseTabName() {
            panRaces.Parent.Parent.Text = Criteria.Title;
        }

        /// <summary>
        /// True when marketID is either the race's own market or its associated market, for the
        /// race at nIndex in GlobalModule.TodaysBetfairRaces.
        /// </summary>
        public bool IsCurrentOrAssociatedBettingMarket(int nIndex, string marketID) {
            if (GlobalModule.TodaysBetfairRaces[nIndex].MarketID == marketID)
                return true;
            if (GlobalModule.TodaysBetfairRaces[nIndex].AssocMarketID == marketID)
                return true;
            return false;
        }

        /// <summary>
        /// Unlike IsCurrentOrAssociatedBettingMarket, this matches only the race's own MarketID,
        /// never AssocMarketID.
        /// </summary>
        public bool IsCurrentBettingMarket(int nIndex, string marketID) {
            if (GlobalModule.TodaysBetfairRaces[nIndex].MarketID == marketID)
                return true;

            return false;
        }


        /// <summary>
        /// Each-way betting is decided per sport from the criteria flags; any sport other than
        /// greyhounds or thoroughbreds returns false.
        /// </summary>
        public bool IsEWBetting(int nIndex) {
            int sport = GlobalModule.TodaysBetfairRaces[nIndex].Sport;

            if (sport == (int)EnumBetfairSport.Greyhounds && Criteria.Dogs.EWBet)
                return true;

            if (sport == (int)EnumBetfairSport.Thoroughbreds && Criteria.Horses.EWBet)
                return true;

            return false;
        }

        /// <summary>
        /// Returns false only when the race has an associated market, both its markets are found in
        /// Races, and at least one of them is still awaiting a result. A race with no associated
        /// market, or with a market not found, counts as complete.
        /// </summary>
        public bool IsEWBettingComplete(int nIndex) {
            bool bComplete = true;

            // The race is looked up in the global list, but the awaiting flags are read from this
            // control's Races, so both market IDs are first mapped to Races indices.
            if (GlobalModule.TodaysBetfairRaces[nIndex].AssocMarketID != string.Empty) {
                int nIndex1 = GetRaceIndexByMarketID(GlobalModule.TodaysBetfairRaces[nIndex].MarketID);
                int nIndex2 = GetRaceIndexByMarketID(GlobalModule.TodaysBetfairRaces[nIndex].AssocMarketID);

                // A negative index from either lookup skips the check and leaves bComplete true.
                if (nIndex1 >= 0 && nIndex2 >= 0) {
                    if (Races[nIndex1].AwaitingResult != 0 || Races[nIndex2].AwaitingResult != 0) {
                        bComplete = false;
                    }
                }
            }

            return bComplete;
        }

        /// <summary>
        /// Greyhounds use the dog each-way flag; every other sport, not only thoroughbreds, falls
        /// into the horse branch, unlike IsEWBetting, which checks thoroughbreds explicitly. Only
        /// Place markets qualify.
        /// </summary>
        public bool IsEWMarket(int nRace) {
            bool bIsEWMarket = false;

            if (GlobalModule.TodaysBetfairRaces[nRace].Sport == (int)EnumBetfairSport.Greyhounds) {
                if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)EnumBetfairMarketType.Place && Criteria.Dogs.EWBet) {
                    bIsEWMarket = true;
                }
            } else {
                if (GlobalModule.TodaysBetfairRaces[nRace].MarketType == (int)EnumBetfairMarketType.Place && Criteria.Horses.EWBet) {
                    bIsEWMarket = true;
                }
            }

            return bIsEWMarket;
        }

        /// <summary>
        /// Criteria.Sport is tested as a bit mask, so both sports can be enabled at once; the
        /// system counts as manual if either enabled sport uses manual selection.
        /// </summary>
        public bool IsManualSystem() {
            bool bIsManual = false;

            if ((Criteria.Sport & (int)EnumBetfairSport.Thoroughbreds) == (int)EnumBetfairSport.Thoroughbreds) {
                if (Criteria.Horses.SelectionType == (int)BetParameters.SelectionTypes.Manual) {
                    bIsManual = true;
                }
            }

            if ((Criteria.Sport & (int)EnumBetfairSport.Greyhounds) == (int)EnumBetfairSport.Greyhounds) {
                if (Criteria.Dogs.SelectionType == (int)BetParameters.SelectionTypes.Manual) {
                    bIsManual = true;
                }
            }

            return bIsManual;
        }

        /// <summary>
        /// True as soon as any enabled sport has steamer or drifter tracking on; sports whose bit
        /// is not set in Criteria.Sport are ignored.
        /// </summary>
        public bool IsSnapshotEnabled() {
            if ((Criteria.Sport & (int)EnumBetfairSport.Thoroughbreds) == (int)EnumBetfairSport.Thoroughbreds) {
                if (Criteria.Horses.SteamerEnabled || Criteria.Horses.DrifterEnabled)
                    return true;
            }

            if ((Criteria.Sport & (int)EnumBetfairSport.Greyhounds) == (int)EnumBetfairSport.Greyhounds) {
                if (Criteria.Dogs.SteamerEnabled || Criteria.Dogs.DrifterEnabled)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Puts today's local date in front of the criteria start and end times. If the end falls
        /// before the start, the window crosses midnight and the end moves to the next day, e.g.
        /// 22:00 to 02:00 becomes today 22:00 to tomorrow 02:00. Equal times give a zero-length
        /// window. If either time fails to parse, the whole window falls back to today 00:00 to
        /// 23:59.
        /// </summary>
        private void GetDogRaceTimeFilters(MIVEFEN.Data.DogBetCriteria theCriteria, out DateTime startTime, out DateTime endTime, bool convertToUTC) {
            try {
                string loadDate = DateTime.Now.ToString("yyyy-MM-dd");
                startTime = Convert.ToDateTime($"{loadDate} {theCriteria.StartTime}");
                endTime = Convert.ToDateTime($"{loadDate} {theCriteria.EndTime}");

                if (endTime.CompareTo(startTime) < 0) {
                    endTime = endTime.AddDays(1);
                }
            } catch {
                // loadDate is declared again because the try block's variable is out of scope
                // here; both out values must be assigned on this path too.
                string loadDate = DateTime.Now.ToString("yyyy-MM-dd");
                startTime = Convert.ToDateTime($"{loadDate} 00:00");
                endTime = Convert.ToDateTime($"{loadDate} 23:59");
            }


            // The parsed values have no time zone kind, so ToUniversalTime treats them as local
            // time.
            if (convertToUTC) {
                startTime = startTime.ToUniversalTime();
                endTime = endTime.ToUniversalTime();
            }
        }

        /// <summary>
        /// Parses one clock time on today's local date and falls back to defaultTime if it fails.
        /// If defaultTime also fails to parse, the exception raised inside the catch reaches the
        /// caller.
        /// </summary>
        public void GetFixedTime(string fixedTime, string defaultTime, out DateTime startTime, bool convertToUTC) {
            try {
                string loadDate = DateTime.Now.ToString("yyyy-MM-dd");
                startTime = Convert.ToDateTime($"{loadDate} {fixedTime}");
            } catch {
                string loadDate = DateTime.Now.ToString("yyyy-MM-dd");
                startTime = Convert.ToDateTime($"{loadDate} {defaultTime}");
            }

            if (convertToUTC) {
                startTime = startTime.ToUniversalTime();
            }
        }

        /// <summary>
        /// Unlike the dog version, the date comes from GlobalModule.loadDate: used as is when
        /// UseUKTime is set, otherwise converted from UK time to local time with the date part
        /// taken. When the start is later than the end, the start moves back one day, so the window
        /// ends on the load date, e.g. 22:00 to 02:00 becomes the previous day 22:00 to the load
        /// date 02:00.
        /// </summary>
        private void GetHorseRaceTimeFilters(MIVEFEN.Data.BetCriteria theCriteria, out DateTime startTime, out DateTime endTime, bool convertToUTC) {
            string loadDate = GlobalModule.UseUKTime ? GlobalModule.loadDate.ToString("yyyy-MM-dd") : MIVEFEN.Utils.Utils.ConvertFromUKTimeToLocalTime(GlobalModule.loadDate).Date.ToString("yyyy-MM-dd");
            try {
                startTime = Convert.ToDateTime($"{loadDate} {theCriteria.CustomRaceTimeFrom}");
                endTime = Convert.ToDateTime($"{loadDate} {theCriteria.CustomRaceTimeTo}");

                if (startTime.CompareTo(endTime) > 0) {
                    startTime = startTime.AddDays(-1);
                }

                if (endTime.CompareTo(startTime) < 0) {
                    endTime = endTime.AddDays(1);
                }
            } catch {
                // On a parse failure the window covers the whole load date, using the same
                // loadDate chosen above.
                startTime = Convert.ToDateTime($"{loadDate} 00:00");
                endTime = Convert.ToDateTime($"{loadDate} 23:59");
            }

            // As in the dog filters, the unkinded values are treated as local time when converted
            // to UTC.
            if (convertToUTC) {
                startTime = startTime.ToUniversalTime();
                endTime = endTime.ToUniversalTime();
            }
        }

    }
}

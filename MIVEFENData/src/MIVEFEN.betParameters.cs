/*
 * Holds the settings and running totals for one betting set-up as a plain mutable object, with no
 * logic of its own. Every member is an independent auto-property, so writing one never updates
 * another: paired text and number values, flags and the numbers they qualify, and counters and
 * their limits are kept in step by whatever code sets them. The empty constructor assigns nothing.
 * Every list, array, ArrayList and string therefore starts as null and must be assigned before
 * use. No order of calls is required.
 */
namespace MIVEFEN.Data
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// A reference type: every holder of the same instance sees every write, so two screens passing
    /// one BetParameters around share all of its state.
    /// </summary>
    public class BetParameters{

        /// <summary>
        /// A selection type of the horse and dog criteria: 0 manual, 1 auto.
        /// </summary>
        public enum SelectionTypes { Manual = 0 }

        /// <summary>
        /// ViewMode, the log view a tab last used: 0 life to date (kept as 0 by the config update
        /// that moves the later modes up by two).
        /// </summary>
        public enum ViewModes { LifeToDate = 0 }

        /// <summary>
        /// Sets nothing. After construction, numbers are 0, bools are false, DateTimes are
        /// DateTime.MinValue and all reference-typed properties are null. Calling Add on
        /// LinkedSystems or SkipList before assigning a list throws NullReferenceException.
        /// </summary>
        public BetParameters()
        {
            
        }


        public bool Inactive { get; set; }
        /// <summary>
        /// Plain ints, not tied to either enum above. Any int, negative included, is accepted and
        /// stored unchanged.
        /// </summary>
        public int Status { get; set; }
        public int Mode { get; set; }
        public int BetType { get; set; }
        public bool WasActive { get; set; }
        public bool WasStopped { get; set; }
        public bool ResetSwitchToLive { get; set; }
        public bool NRAwaitResult { get; set; }
        public bool CarryForward { get; set; }
        public bool CarryForwardCounts { get; set; }
        public bool Commission { get; set; }
        /// <summary>
        /// RemainingRaceLimit is separate storage. Setting RaceLimit to 10 leaves
        /// RemainingRaceLimit at 0 or whatever it held, and nothing keeps it at or below RaceLimit.
        /// </summary>
        public int RaceLimit { get; set; }
        public int RemainingRaceLimit { get; set; }
        public int BetLimit { get; set; }
        public int WinLimit { get; set; }
        public bool ConsecutiveWins { get; set; }
        public int LossLimit { get; set; }
        public bool ConsecutiveLosses { get; set; }
        /// <summary>
        /// Setting ProfitTargetString does not parse into ProfitTarget, and ProfitTargetIsPct does
        /// not scale it. ProfitTarget 25 with the flag true is still stored as 25.
        /// </summary>
        public string ProfitTargetString { get; set; }
        public double ProfitTarget { get; set; }
        public bool ProfitTargetIsPct { get; set; }
        public double StopLoss { get; set; }
        public bool Sliding { get; set; }
        public int Action { get; set; }
        public bool LinkLimits { get; set; }
        /// <summary>
        /// LinkedSystemNames and LinkedSystems are stored apart. Nothing keeps the number or order
        /// of names in line with the list entries.
        /// </summary>
        public string LinkedSystemNames { get; set; }
        public bool LinkBets { get; set; }
        public bool LinkRaces { get; set; }
        public bool LinkSequential { get; set; }
        /// <summary>
        /// Not checked against LinkedSystems. An index of 3 is stored even when the list holds two
        /// entries or is null.
        /// </summary>
        public int LinkSeqIndex { get; set; }
        /// <summary>
        /// The getter returns the stored List itself. Adding through it changes this object, and
        /// assigning one list to two instances makes them share it.
        /// </summary>
        public List<int> LinkedSystems { get; set; }
        public string LinkedBetNames { get; set; }
        public List<int> LinkedBets { get; set; }
        public string LinkedTabsForStakingNames { get; set; }
        public List<int> LinkedTabsForStaking { get; set; }
        public bool RestrictLimits { get; set; }
        /// <summary>
        /// Has the same shape as the ProfitTarget group above but separate storage. Session values
        /// are not derived from the top-level ones.
        /// </summary>
        public string SessionProfitTargetString { get; set; }
        public double SessionProfitTarget { get; set; }
        public bool SessionProfitTargetIsPct { get; set; }
        public double SessionStopLoss { get; set; }
        public bool SessionSliding { get; set; }
        public int SessionAction { get; set; }
        /// <summary>
        /// A third independent copy of the target/stop-loss/action shape. Writing a linked value
        /// leaves the session and top-level values untouched.
        /// </summary>
        public string LinkedProfitTargetString { get; set; }
        public double LinkedProfitTarget { get; set; }
        public bool LinkedProfitTargetIsPct { get; set; }
        public double LinkedStopLoss { get; set; }
        public int LinkedAction { get; set; }
        /// <summary>
        /// DisplayStake is not formatted from Stake, nor AdjStake computed from it. All three hold
        /// exactly what was last assigned.
        /// </summary>
        public double Stake { get; set; }
        public double AdjStake { get; set; }
        public double Liability { get; set; }
        public double CurrentBank { get; set; }
        public string DisplayStake { get; set; }
        /// <summary>
        /// No derived value is exposed. With CurrentBank 120 and SessionStartBank 100, no property
        /// holds the 20 between them.
        /// </summary>
        public double SessionStartBank { get; set; }
        /// <summary>
        /// Defaults to DateTime.MinValue with Kind Unspecified. The setter neither converts nor
        /// checks Kind, so an assigned local time is kept as given.
        /// </summary>
        public DateTime SessionResetTimeUTC { get; set; }
        /// <summary>
        /// The run and session counters default to 0 and hold no increment logic. A negative count
        /// is stored as is.
        /// </summary>
        public int WinningRun { get; set; }
        public int LosingRun { get; set; }
        public int SessionRaceCount { get; set; }
        public int SessionRacesLeft { get; set; }
        public int SessionWinningRun { get; set; }
        public int SessionLosingRun { get; set; }
        public int SessionBetCount { get; set; }
        public int SessionWinCount { get; set; }
        public int SessionLossCount { get; set; }
        public int QualifyingRaceCount { get; set; }
        public bool QualifyingRaceDefaultToInclude { get; set; }
        public double QualifyingRaceDefaultMultiplier { get; set; }
        public int TotalRecoveryRaces { get; set; }
        public int RecoveryBets { get; set; }
        public int RecoveryRace { get; set; }
        public int RecoveryAttempt { get; set; }
        public double RecoveryAmount { get; set; }
        /// <summary>
        /// SequenceLowPoint is not updated when SequenceProfit falls, and no ordering between the
        /// two is kept.
        /// </summary>
        public double SequenceProfit { get; set; }
        public double SequenceLowPoint { get; set; }
        public double PctRecoveryTargetThisBet { get; set; }
        public double PctRecoveryCommission { get; set; }
        public int PctRecoveryLastWin { get; set; }
        public double RecoveryXYZTargetThisBet { get; set; }
        public double RecoveryXYZCommission { get; set; }
        public int RecoveryXYZLastWin { get; set; }
        public double RecoveryXYZTotalLoss { get; set; }
        public double LiveProfit { get; set; }
        public double TestProfit { get; set; }
        public double CurrentProfit { get; set; }
        /// <summary>
        /// Not summed from the two below. With AUSExposure 5 and UKExposure 7, CurrentExposure
        /// stays at its own last value rather than 12.
        /// </summary>
        public double CurrentExposure { get; set; }
        public double AUSExposure { get; set; }
        public double UKExposure { get; set; }
        /// <summary>
        /// HighestProfit does not follow CurrentProfit. Raising CurrentProfit above it leaves
        /// HighestProfit unchanged; the same holds for CycleHighestProfit and CycleProfit.
        /// </summary>
        public double HighestProfit { get; set; }
        public double CycleProfit { get; set; }
        public double CycleHighestProfit { get; set; }
        /// <summary>
        /// The linked counters and profits mirror the session and top-level ones with their own
        /// storage, all starting at 0.
        /// </summary>
        public int LinkedRaceCount { get; set; }
        public int LinkedRacesLeft { get; set; }
        public int LinkedWinningRun { get; set; }
        public int LinkedLosingRun { get; set; }
        public int LinkedBetCount { get; set; }
        public int LinkedWinCount { get; set; }
        public int LinkedLossCount { get; set; }
        public double LinkedCurrentProfit { get; set; }
        public double LinkedHighestProfit { get; set; }
        public double LinkedCycleProfit { get; set; }
        public double LinkedCycleHighestProfit { get; set; }
        /// <summary>
        /// Independent of the plan-specific defaults such as Back_Level_DefaultStake. Changing one
        /// changes none of the others.
        /// </summary>
        public double DefaultStake { get; set; }
        public double UKRatchetStake { get; set; }
        public double AUSRatchetStake { get; set; }
        public double BankPct { get; set; }
        /// <summary>
        /// UseBankPct, UseRatchet and UseFixedProfit are plain flags. Setting them leaves BankPct
        /// and the stake fields unchanged.
        /// </summary>
        public bool UseBankPct { get; set; }
        public bool UseRatchet { get; set; }
        public bool UseFixedProfit { get; set; }
        public bool AwaitingResult { get; set; }
        public string ActiveBetMarket { get; set; }
        /// <summary>
        /// Kept as int, so values with no ViewModes name are stored too. Its default of 0 equals
        /// (int)ViewModes.LifeToDate.
        /// </summary>
        public int ViewMode { get; set; }
        public int ViewBetFilter { get; set; }
        /// <summary>
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime ViewFromDate { get; set; }
        public int LogOrder { get; set; }
        public bool MarkDutchBets { get; set; }
        public bool IgnoreZeroProfit { get; set; }
        public double Lay_Maria_BankHigh { get; set; }
        public bool Lay_Maria_FirstBetOfDay { get; set; }
        public double Lay_Maria_Stake1 { get; set; }
        public double Lay_Maria_Stake2 { get; set; }
        public double Lay_Maria_Stake3 { get; set; }
        public string LastWinner { get; set; }
        public string LastBetWinner { get; set; }
        public bool UseVirtualBank { get; set; }
        public double InitialBank { get; set; }

        // Stake plan configuration
        public string ActiveStakePlan { get; set; }
        public double Back_Level_DefaultStake { get; set; }
        public double Back_FixedPct_BankPct { get; set; }
        public bool Back_FixedPct_Ratchet { get; set; }
        public double Back_FixedProfit_Profit { get; set; }
        public double Back_PctProfit_BankPct { get; set; }
        public bool Back_PctProfit_Ratchet { get; set; }
        public double Back_Fibonacci_DefaultStake { get; set; }
        /// <summary>
        /// Only a length is stored, with no sequence beside it, and no range is enforced.
        /// </summary>
        public int Back_Fibonacci_SeqLength { get; set; }
        public bool Back_Fibonacci_Reset { get; set; }
        public double Back_1326_DefaultStake { get; set; }
        public int Back_1326_Mode { get; set; }
        public bool Back_1326_Ratchet { get; set; }
        public int Back_PctRecovery_StakeType { get; set; }
        public double Back_PctRecovery_DefaultStake { get; set; }
        public double Back_PctRecovery_StakePctToRecover { get; set; }
        public double Back_PctRecovery_ProfitsPctToRecover { get; set; }
        public int Back_PctRecovery_RecoverOver { get; set; }
        public int Back_PctRecovery_RecoveryAttempts { get; set; }
        public bool Back_PctRecovery_RecoverAim { get; set; }
        public bool Back_PctRecovery_Ratchet { get; set; }
        public bool Back_PctRecovery_ProfitPerRace { get; set; }
        public double Back_PctRecovery_BankPct { get; set; }
        public double Back_PctRecovery_TargetProfit { get; set; }
        public double Back_PctRecovery_RecoveryStake { get; set; }
        public double Back_XYZ_DefaultStake { get; set; }
        public int Back_XYZ_SeqLength { get; set; }
        /// <summary>
        /// Not bounds-checked against Back_XYZ_SeqLength or Back_XYZ_Multipliers.Count. A value
        /// past either end is stored as given.
        /// </summary>
        public int Back_XYZ_SeqIndex { get; set; }
        public string Back_XYZ_Sequence { get; set; }
        public int Back_XYZ_OnWin { get; set; }
        public int Back_XYZ_OnLoss { get; set; }
        public int Back_XYZ_AtTop { get; set; }
        public bool Back_XYZ_NoReset { get; set; }
        /// <summary>
        /// Untyped ArrayList: numbers go in boxed and come out as object. Unboxing to a type other
        /// than the one stored throws InvalidCastException.
        /// </summary>
        public ArrayList Back_XYZ_Multipliers { get; set; }
        public double Back_Kelly_EdgePct { get; set; }
        public int Back_Kelly_Divisor { get; set; }
        public double Back_Dalembert_DefaultStake { get; set; }
        public int Back_Dalembert_SeqLength { get; set; }
        public int Back_Dalembert_SeqIndex { get; set; }
        public double Back_Labouchere_DefaultStake { get; set; }
        public double Back_Labouchere_MaxUnits { get; set; }
        public int Back_Labouchere_Multiplier { get; set; }
        public string Back_Labouchere_Sequence { get; set; }
        /// <summary>
        /// Back_Labouchere_Sequence and Back_Labouchere_CurrentSeq are separate strings. Changing
        /// one does not reset the other.
        /// </summary>
        public string Back_Labouchere_CurrentSeq { get; set; }
        public bool Back_Labouchere_Reverse { get; set; }
        public bool Back_Labouchere_NoSingleSeq { get; set; }
        public int Back_Retirement_StakeType { get; set; }
        public double Back_Retirement_Stake { get; set; }
        public double Back_Retirement_BankPct { get; set; }
        public double Back_Retirement_AvgOdds { get; set; }
        public double Back_Retirement_CalcAvg { get; set; }
        public double Back_Retirement_Target { get; set; }
        public double Back_Retirement_CurrentTarget { get; set; }
        public double Back_Retirement_Divisor { get; set; }
        public double Back_Retirement_CurrentDivisor { get; set; }
        public int Back_Retirement_SeqNo { get; set; }
        /// <summary>
        /// List&lt;Double&gt; is the same type as List&lt;double&gt;. It is null until a list is
        /// assigned.
        /// </summary>
        public List<Double> Back_Retirement_SeqTargets { get; set; }
        public double Back_Bookies_Bank { get; set; }
        public double Back_Bookies_BankPct { get; set; }
        public double Back_Pro_DefaultStake { get; set; }
        public int Back_Pro_PtsPerRace { get; set; }
        public double Back_Pro_Divisor { get; set; }
        public int Back_Pro_RaceNo { get; set; }
        public double Back_Pro_RecoveryAmount { get; set; }
        public double Back_Secure_MaxStake { get; set; }
        /// <summary>
        /// The getter hands back the stored array, so writing an element changes this object.
        /// Resizing needs a new array to be assigned.
        /// </summary>
        public double[] Back_Secure_SecurePct { get; set; }
        public double Back_LP28_DefaultStake { get; set; }
        public double Back_SquareRoot_DefaultStake { get; set; }
        public int Back_Banded_StakeType { get; set; }
        public double Back_Banded_Stake { get; set; }
        public double Back_Banded_BankPct { get; set; }
        /// <summary>
        /// Back_Banded_Odds and Back_Banded_Pct are separate arrays whose lengths are not tied.
        /// Three odds and two percentages are stored as is.
        /// </summary>
        public double[] Back_Banded_Odds { get; set; }
        public double[] Back_Banded_Pct { get; set; }
        public double Back_PriceDivisor_DefaultStake { get; set; }
        public double Back_PriceDivisor_OddsLimit { get; set; }
        public double Back_PriceDivisor_DivLimit { get; set; }
        public double Back_PctUpDown_DefaultStake { get; set; }
        public double Back_PctUpDown_OnWin { get; set; }
        public double Back_PctUpDown_OnLoss { get; set; }
        public bool Back_PctUpDown_BelowDefault { get; set; }
        public double Back_PctUpDown_CurrentStake { get; set; }
        public double Back_Rolling_DefaultStake { get; set; }
        public int Back_Rolling_MaxRolls { get; set; }
        public bool Back_Rolling_StakePerRace { get; set; }
        public int Back_Rolling_RollCount { get; set; }
        public double Back_Rolling_CurrentStake { get; set; }
        public double Back_Rolling_MaxStake { get; set; }
        public double Back_Back14_DefaultStake { get; set; }
        public double Back_XYZThreshold_DefaultStake { get; set; }
        public int Back_XYZThreshold_SeqLength { get; set; }
        public int Back_XYZThreshold_SeqIndex { get; set; }
        public string Back_XYZThreshold_Sequence { get; set; }
        public int Back_XYZThreshold_OnWin { get; set; }
        public int Back_XYZThreshold_OnLoss { get; set; }
        public int Back_XYZThreshold_AtTop { get; set; }
        public double Back_XYZThreshold_Pct { get; set; }
        public ArrayList Back_XYZThreshold_Multipliers { get; set; }
        public double Back_SingleStrike_Stake { get; set; }
        public double Back_SingleStrike_Multiplier { get; set; }
        public double Back_SingleStrike_StrikeRate { get; set; }
        public int Back_SingleStrike_StartAfter { get; set; }
        public double Back_OnePoint_DefaultStake { get; set; }
        public double Back_OnePoint_CurrentStake { get; set; }
        public double Back_OnePoint_Debt { get; set; }
        public int Back_Platinum_StakeType { get; set; }
        public double Back_Platinum_Stake { get; set; }
        public double Back_Platinum_BankPct { get; set; }
        public int Back_Platinum_MinPoints { get; set; }
        public int Back_Platinum_MaxPoints { get; set; }
        public double Back_Platinum_LowCutoff { get; set; }
        public double Back_Platinum_HighCutoff { get; set; }
        public int Back_Platinum_MinSplit { get; set; }
        public int Back_Platinum_Points { get; set; }
        public double Back_Platinum_WinOdds { get; set; }
        public double Back_Platinum_PlaceOdds { get; set; }
        /// <summary>
        /// The Lay_ block repeats many Back_ shapes with its own storage, so setting
        /// Back_Level_DefaultStake leaves Lay_Level_DefaultStake unchanged.
        /// </summary>
        public double Lay_Level_DefaultStake { get; set; }
        public double Lay_FixedLiab_Liability { get; set; }
        public double Lay_FixedPct_BankPct { get; set; }
        public bool Lay_FixedPct_Ratchet { get; set; }
        public double Lay_PctLiab_BankPct { get; set; }
        public bool Lay_PctLiab_Ratchet { get; set; }
        public double Lay_LayFormula_DefaultStake { get; set; }
        public double Lay_LayFormula_MaxStake { get; set; }
        public int Lay_LayFormula_RecoverOver { get; set; }
        public double Lay_Ladder_DefaultStake { get; set; }
        public int Lay_Ladder_ResetAfter { get; set; }
        public int Lay_PctRecovery_StakeType { get; set; }
        public double Lay_PctRecovery_DefaultStake { get; set; }
        public double Lay_PctRecovery_PctToRecover { get; set; }
        public int Lay_PctRecovery_RecoverOver { get; set; }
        public int Lay_PctRecovery_RecoveryAttempts { get; set; }
        public bool Lay_PctRecovery_RecoverInitial { get; set; }
        public bool Lay_PctRecovery_RecoverAim { get; set; }
        public bool Lay_PctRecovery_Ratchet { get; set; }
        public double Lay_PctRecovery_BankPct { get; set; }
        public double Lay_PctRecovery_RecoveryStake { get; set; }
        public double Lay_Fibonacci_DefaultStake { get; set; }
        public int Lay_Fibonacci_SeqLength { get; set; }
        public int Lay_Banded_StakeType { get; set; }
        public double Lay_Banded_Stake { get; set; }
        public double Lay_Banded_BankPct { get; set; }
        /// <summary>
        /// Like the Back_Banded pair, these two arrays are independent and are not length-checked
        /// against each other.
        /// </summary>
        public double[] Lay_Banded_Odds { get; set; }
        public double[] Lay_Banded_Pct { get; set; }
        public double Lay_Maria_Odds1 { get; set; }
        public double Lay_Maria_Bank1 { get; set; }
        public double Lay_Maria_Odds2 { get; set; }
        public double Lay_Maria_Bank2 { get; set; }
        public double Lay_Maria_Odds3 { get; set; }
        public double Lay_Maria_Bank3 { get; set; }
        public double Lay_Maria_BankReset { get; set; }
        public double Lay_Lay14_DefaultStake { get; set; }
        public double Lay_XYZ_DefaultStake { get; set; }
        public int Lay_XYZ_SeqLength { get; set; }
        public int Lay_XYZ_SeqIndex { get; set; }
        public string Lay_XYZ_Sequence { get; set; }
        public int Lay_XYZ_OnWin { get; set; }
        public int Lay_XYZ_OnLoss { get; set; }
        public int Lay_XYZ_AtTop { get; set; }
        public bool Lay_XYZ_NoReset { get; set; }
        /// <summary>
        /// A separate ArrayList from Back_XYZ_Multipliers unless the same instance is assigned to
        /// both, in which case edits through either show in both.
        /// </summary>
        public ArrayList Lay_XYZ_Multipliers { get; set; }
        public double Lay_Kelly_EdgePct { get; set; }
        public int Lay_Kelly_Divisor { get; set; }
        public double Lay_Dalembert_DefaultStake { get; set; }
        public int Lay_Dalembert_SeqLength { get; set; }
        public int Lay_Dalembert_SeqIndex { get; set; }
        public double Lay_Labouchere_DefaultStake { get; set; }
        public double Lay_Labouchere_MaxUnits { get; set; }
        public int Lay_Labouchere_Multiplier { get; set; }
        public string Lay_Labouchere_Sequence { get; set; }
        public string Lay_Labouchere_CurrentSeq { get; set; }
        public bool Lay_Labouchere_Reverse { get; set; }
        public bool Lay_Labouchere_NoSingleSeq { get; set; }
        public double Lay_Mixed_Stake { get; set; }
        public double Lay_Mixed_Cutoff { get; set; }
        public double Lay_Mixed_Liability { get; set; }
        public bool Lay_Mixed_Reverse { get; set; }
        public double Lay_HiPro_Stake { get; set; }
        public double Lay_PctUpDown_DefaultStake { get; set; }
        public double Lay_PctUpDown_OnLoss { get; set; }
        public double Lay_PctUpDown_OnWin { get; set; }
        public bool Lay_PctUpDown_BelowDefault { get; set; }
        public double Lay_PctUpDown_CurrentStake { get; set; }
        public double Lay_Rolling_DefaultStake { get; set; }
        public int Lay_Rolling_MaxRolls { get; set; }
        public bool Lay_Rolling_StakePerRace { get; set; }
        public int Lay_Rolling_RollCount { get; set; }
        public double Lay_Rolling_CurrentStake { get; set; }
        public double Lay_Rolling_MaxStake { get; set; }
        public double Lay_Target_Initial { get; set; }
        public double Lay_Target_Cycle { get; set; }
        public double Lay_Target_InitialAmt { get; set; }
        public double Lay_Target_CycleAmt { get; set; }
        public double Lay_Target_InitialAmtAUS { get; set; }
        public double Lay_Target_CycleAmtAUS { get; set; }
        /// <summary>
        /// Null until assigned. Its getter returns the stored list, so Add through it changes this
        /// object.
        /// </summary>
        public List<Double> Lay_Target_Losses { get; set; }
        public double Lay_SingleStrike_Stake { get; set; }
        public double Lay_SingleStrike_Multiplier { get; set; }
        public double Lay_SingleStrike_StrikeRate { get; set; }
        public int Lay_SingleStrike_StartAfter { get; set; }
        public double Lay_OnePoint_DefaultStake { get; set; }
        public double Lay_OnePoint_CurrentStake { get; set; }
        public double Lay_OnePoint_Debt { get; set; }
        public double Lay_RecoveryXYZ_DefaultStake { get; set; }
        public int Lay_RecoveryXYZ_SeqLength { get; set; }
        public int Lay_RecoveryXYZ_SeqIndex { get; set; }
        public string Lay_RecoveryXYZ_Sequence { get; set; }
        public int Lay_RecoveryXYZ_OnCycleWin { get; set; }
        public int Lay_RecoveryXYZ_OnCycleLoss { get; set; }
        public int Lay_RecoveryXYZ_OnRecovery { get; set; }
        public int Lay_RecoveryXYZ_AtTop { get; set; }
        /// <summary>
        /// Holds boxed objects like the other multiplier lists. Not tied to
        /// Lay_RecoveryXYZ_SeqLength or Lay_RecoveryXYZ_SeqIndex.
        /// </summary>
        public ArrayList Lay_RecoveryXYZ_Multipliers { get; set; }
        public int Lay_RecoveryXYZ_StakeType { get; set; }
        public double Lay_RecoveryXYZ_PctToRecover { get; set; }
        public int Lay_RecoveryXYZ_RecoverOver { get; set; }
        public int Lay_RecoveryXYZ_RecoveryAttempts { get; set; }
        public bool Lay_RecoveryXYZ_RecoverInitial { get; set; }
        public bool Lay_RecoveryXYZ_RecoverAim { get; set; }
        public bool Lay_RecoveryXYZ_Ratchet { get; set; }
        public double Lay_RecoveryXYZ_BankPct { get; set; }
        public double Lay_RecoveryXYZ_RecoveryStake { get; set; }
        public double System_Level_DefaultStake { get; set; }

        /// <summary>
        /// Null until a list is assigned.
        /// </summary>
        public List<string> SkipList { get; set; }
        /// <summary>
        /// SkipCount is not limited by SkipLimit, and Skipping is not derived from either.
        /// SkipCount 5, SkipLimit 3 and Skipping false are all stored.
        /// </summary>
        public int SkipCount { get; set; }
        public int SkipLimit { get; set; }
        public bool Skipping { get; set; }
        public int SingleStrike_TotalRaces { get; set; }
        /// <summary>
        /// A double beside the int SingleStrike_TotalRaces. Dividing this by that gives a double,
        /// so 3 over 4 yields 0.75, not integer 0.
        /// </summary>
        public double SingleStrike_WinCount { get; set; }
        /// <summary>
        /// The six Include flags start false, so a fresh instance has every one of them off.
        /// </summary>
        public bool IncludeUKRaces { get; set; }
        public bool IncludeIrishRaces { get; set; }
        public bool IncludeUSARaces { get; set; }
        public bool IncludeRSARaces { get; set; }
        public bool IncludeAUSRaces { get; set; }
        public bool IncludeNZRaces { get; set; }
        public bool AllowJointFavs { get; set; }
        public bool UseLiveOdds { get; set; }
        public bool LoadFirstRace { get; set; }
        /// <summary>
        /// Free strings, null until set.
        /// </summary>
        public string PlacingBackBets { get; set; }
        public string PlacingLayBets { get; set; }
        public bool LogDebug { get; set; }
        /// <summary>
        /// Stored as given. The setter does no path check.
        /// </summary>
        public string SelectionDirectory { get; set; }
        public int SplitPosition { get; set; }
    }
}

/*
 * Holds a set of betting settings as plain auto-properties with no logic, validation or
 * cross-checks, so each one keeps its type's default (false, 0, 0.0 or null) until a caller
 * assigns it. Sport-specific settings sit in the nested Horses and Dogs objects, which the
 * constructor does not create. SortType numbers start at 1, so a default SortType value of 0
 * equals none of its named members.
 */
namespace MIVEFEN.Data
{
	public class BetCriteria
	{
		/// <summary>
		/// The field a race's runners were ranked on (negated when the ranking came from the
		/// associated market). Same numbers as TBEInterfaces.eRankingFields and the sort types both
		/// ReorderArraysIntoCorrectOrder pieces skip: Odds is Win, BackOdds Live (live odds), TI
		/// FCIndex (order indices), ProjBSP BSP1, LTT BSP2 (actual BSP), FCOdds FC, RI Rating, FI
		/// FCRating (FC indices), LayOdds Lay.
		/// </summary>
		public enum SortType { Odds = 1, BackOdds = 2, TI = 3, Volume = 4, Alphabetical = 5, ProjBSP = 6, LTT = 7, FCOdds = 8, RI = 9, FI = 10, LayOdds = 11 }

		public BetCriteria() { }

		public string Title { get; set; }

		public int Sport { get; set; }
		public bool Auto { get; set; }
		public int AutoInclude { get; set; }
		/// <summary>
		/// CustomAutoInclude is text kept beside the int AutoInclude; this class neither parses the
		/// string nor relates the two values.
		/// </summary>
		public string CustomAutoInclude { get; set; }

		public bool DeselectWin { get; set; }
		public bool DeselectPlace { get; set; }
		public string QualifyingRaceSeq { get; set; }
		public bool AutoSelectRunners { get; set; }
		public int RaceDays { get; set; }
		public int RaceMonths { get; set; }
		public int MinMeetings { get; set; }
		public bool MaxMatching { get; set; }


		public bool AutoRacesEnabled { get; set; }
		/// <summary>
		/// AutoRacesTime and AutoRacesURL are kept as plain strings with no parsing here, so the
		/// code that reads them decides their format.
		/// </summary>
		public string AutoRacesTime { get; set; }
		public int AutoRacesRetry { get; set; }
		public int AutoRacesInterval { get; set; }
		public bool AutoRacesAdjustTimes { get; set; }
		public string AutoRacesURL { get; set; }

		public bool BelowMinNoMaxMatching { get; set; }
		public int SkipOnWin { get; set; }
		/// <summary>
		/// SkipOnWin and SkipOnLoss are unconstrained ints, so zero or negative values are stored
		/// as given.
		/// </summary>
		public int SkipOnLoss { get; set; }

		public string FilePrefix { get; set; }

		public bool AdjustTimes { get; set; }

		public bool Duplicates { get; set; }

		public bool EnablePassForward { get; set; }
		public string PassForwardFilename { get; set; }

		public bool PassForwardWin { get; set; }
		public bool PassForwardPlace { get; set; }

		public bool DisplayHorseNumbers { get; set; }

		public bool SortByHorseNumbers { get; set; }
		public bool RankWeightsWithGaps { get; set; }
		public bool RankDSLRWithGaps { get; set; }

		public string TipsURL { get; set; }
		public int LoadTipsStatus { get; set; }
		public bool AutoActivateManualTab { get; set; }
		public bool AutoHideNonSelectedRaces { get; set; }

		/// <summary>
		/// The two stake bounds are independent properties, so any ordering between them is up to
		/// the code that sets or reads them.
		/// </summary>
		public double MinStake { get; set; }
		public double MaxStake { get; set; }
		public bool BetfairMinAt1000 { get; set; }


		public int SkipPreOffTime { get; set; }
		public int SkipInPlayBeforeTime { get; set; }
		public int SkipInPlayTime { get; set; }
		public int RacePctComplete { get; set; }

		public bool UnlimitedLiability { get; set; }


		public bool AutoSelectMustRun { get; set; }

		public bool ExcludeWin { get; set; }
		public bool ExcludePlace { get; set; }

		public bool DayRaces { get; set; }
		public bool EveningRaces { get; set; }

		public bool CustomRaceTimes { get; set; }
		/// <summary>
		/// The custom time window is stored as two strings with no parsing, so the reader must turn
		/// them into times before comparing them.
		/// </summary>
		public string CustomRaceTimeFrom { get; set; }
		public string CustomRaceTimeTo { get; set; }


		public bool UseBestForExact { get; set; }

		public double BelowMinLayOdds { get; set; }
		public bool StopIfLessThanX { get; set; }
		public int StopIfLessAction { get; set; }
		public int StopIfLessLimit { get; set; }

		public bool WinOnBet { get; set; }

		public int NoResultSettlement { get; set; }

		/// <summary>
		/// Both nested criteria objects are null on a new instance and must be assigned before they
		/// are dereferenced.
		/// </summary>
		public HorseBetCriteria Horses { get; set; }
		public DogBetCriteria Dogs { get; set; }
	}
}

/*
 * Holds the mutable state for one race market as plain properties: times, identifiers, market
 * details, price snapshots, bets, odds feeds and result tracking. No member here links one
 * property to another. Paired values, such as a flag and its time, Runners and MarketInfo.Runners,
 * or the four winner lists, stay consistent only if callers update them together. The constructor
 * creates nothing, so each collection and reference property is null and each DateTime is
 * DateTime.MinValue until set.
 */
using PelmeLin;
using System;
using System.Collections;
using System.Collections.Generic;

namespace MIVEFEN.Data
{
	public class BetfairRaces
	{
		public BetfairRaces() {}

		// times
		public DateTime StartTime { get; set; }
		/// <summary>
		/// The four start times are independent values; nothing here converts between them or sets
		/// their DateTime.Kind, so each holds exactly what the caller stores.
		/// </summary>
		public DateTime UKStartTime { get; set; }
		public DateTime UTCStartTime { get; set; }
		public DateTime OrigUTCStartTime { get; set; }

		public string ID { get; set; }
		public string AltID { get; set; }
		public string SLRaceID { get; set; }
		public string OCRaceID { get; set; }
		public string BHAID { get; set; }
		public string TheDogsID { get; set; }
		public string Venue { get; set; }
		public string VenueCode { get; set; }
		public int Country { get; set; }
		public int Sport { get; set; }
		public int CourseType { get; set; }
		public int RaceClass { get; set; }
		public int Handicap { get; set; }
		public int DeclaredRunners { get; set; }
		public int MeetingTimeType { get; set; }
		public string Going { get; set; }
		public ulong RaceType { get; set; }
		public ulong AltRaceType { get; set; }
		/// <summary>
		/// RaceDistance (ulong) and RaceDistanceInMetres (int) are separate properties; neither is
		/// derived from the other here.
		/// </summary>
		public ulong RaceDistance { get; set; }
		public int RaceDistanceInMetres { get; set; }
		public int RaceNumber { get; set; }

		public ulong Course1 { get; set; }
		public ulong Course2 { get; set; }
		public ulong Course3 { get; set; }
		public ulong Course4 { get; set; }
		public ulong Course5 { get; set; }
		
		public string Name { get; set; }
		public string SortName { get; set; }
		public string OrigSortName { get; set; }
		public string Description { get; set; }
		public string PlaceType { get; set; }
		public string Information { get; set; }

		public double Commission { get; set; }
		public bool BSPMarket { get; set; }
		public bool DiscountAllowed { get; set;  }
		public bool GoesInPlay { get; set;  }

		public string MenuPath { get; set; }
		public string ResultsURL { get; set; }
		public string Winner { get; set; }

		public TBEExchangeType ExchangeID { get; set; }
	
		public string MarketID { get; set; }
		public string AssocMarketID { get; set; }
		public int AssocRaceNo { get; set; }
		public int MarketType { get; set; }
		public int NumberOfWinners { get; set; }
		public TBEMarketStatus MarketStatus { get; set; }
		public int InPlayDelay { get; set; }
		public int NumberOfRunners { get; set; }
		public int NumberOfNonRunners { get; set; }
		public double CurrentRF { get; set; }

		public int LoadMarket { get; set; }
		public bool HasBeenInPlay { get; set; }
		public bool Monitoring { get; set; }
		public bool HasBeenMonitored { get; set; }

		public DateTime TimeSuspended { get; set; }	
		public DateTime TimeWentInPlay { get; set; }
		public DateTime TimeClosed { get; set; }	
	
		public DateTime TimeOddsRefreshed { get; set; }
		public DateTime TimeLiveOddsRefreshed { get; set; }
		public DateTime TimeOCOddsRefreshed { get; set; }

		public DateTime TimeInferredWinnerRecorded { get; set; }
		public DateTime TimeFinalWinnerRecorded { get; set; }
		
		public DateTime TimeMatchedBetsRecordedUTC { get; set; }
		public DateTime TimeSettledBetsRequested { get; set; }

		public bool FailedToGetInferredWinner { get; set; }

		public int BetUpdateStatus { get; set; }
		public int BetUpdateCounter { get; set; }

		public int DeclaredWinnerCounter { get; set; }

		/// <summary>
		/// Non-generic SortedList stores keys and values as object, so readers must cast. Its Add
		/// throws on a null or duplicate key.
		/// </summary>
		public SortedList PriceSnapshot1 { get; set; }
		public SortedList PriceSnapshot2 { get; set; }

		public TBEMarket	PriceData { get; set; }

		/// <summary>
		/// Separate from MarketInfo.Runners; assigning one does not update the other.
		/// </summary>
		public BetfairRunnerInfo[] Runners { get; set; }

		public BetfairMarketInfo MarketInfo { get; set; }
		
		public SortedList Snapshot1 { get; set; }
		public SortedList Snapshot2 { get; set; }

		/// <summary>
		/// The ArrayList bet lists hold untyped objects that need casting when read, while
		/// SettledBets is a typed TBEBet array.
		/// </summary>
		public System.Collections.ArrayList MatchedBets { get; set; }
		public System.Collections.ArrayList UnmatchedBets { get; set; }
		public System.Collections.ArrayList LapsedBets { get; set; }
		public System.Collections.ArrayList VoidBets { get; set; }
		public TBEBet[] SettledBets { get; set; }

		public int SettledBetError { get; set; }

		public string FirstLiveOddsData { get; set; }
		public string LiveOddsData { get; set; }
		public string ErrantLiveOddsData { get; set; }

		public string SLRaceURL { get; set; }
		public string SLLiveShowsURL { get; set; }

		public System.Collections.ArrayList SLOdds { get; set; }

		public string RaceStatusText { get; set; }
		public string DetailsID { get; set; }

		public int OddsRequested { get; set; }
		public int SLOddsRequested { get; set; }
		public int OCOddsRequested { get; set; }
		public System.Collections.ArrayList OCOdds { get; set; }

		public string OCOddsData { get; set; }
		public string OCURL { get; set; }

		public string NoBetReason { get; set; }
		public string Commentary { get; set; }
		public int CheckedResults { get; set; }
		public bool CorrectedWinnerDetected { get; set; }

		// RSS
		public int RSSCounter { get; set; }
		public string RSSData { get; set; }
		public string DeclaredWinnerData { get; set; }
		public int BHARSSCounter { get; set; }

		/// <summary>
		/// Each result flag and its time are independent properties, so setting a flag does not
		/// stamp its time; callers set both.
		/// </summary>
		public bool ForcedClose { get; set; }
		public DateTime ForcedCloseTime { get; set; }
		public bool GotSettledMarket { get; set; }
		public DateTime GotSettledMarketTime { get; set; }
		public bool GotRSSResult { get; set; }
		public DateTime GotRSSResultTime { get; set; }
		public bool GotBHAResult { get; set; }
		public DateTime GotBHAResultTime { get; set; }

		/// <summary>
		/// Each winner source has its own list, and a list can hold more than one name; all four
		/// are null until created.
		/// </summary>
		public List<string> InferredWinner { get; set; }
		public List<string> DeclaredWinner { get; set; }

		public List<string> RSSWinner { get; set; }
		public List<string> BHAWinner { get; set; }

		public int CheckBetsCount { get; set; }
		public int CheckSettledBetsCount { get; set; }
		public int RSSAttempt { get; set; }
		public int BHARSSAttempt { get; set; }

		public bool AutoAdvanced { get; set; }
		public bool AutoClosed { get; set; }
		public bool AllDone { get; set; }	
		public DateTime AllDoneTime { get; set; }

		public bool ProcessingSuspension { get; set; }
		public bool ProcessingClosure { get; set; }

		public bool DeadHeatDetected { get; set; }
		public bool AbandonedRaceDetected { get; set; }

		public int LoadRunnersAttempts { get; set; }
	}
}

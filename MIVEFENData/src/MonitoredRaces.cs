using System;
using System.Collections.Generic;
using PelmeLin;

namespace MIVEFEN.Data
{
	/// <summary>
	/// A race as one betting tab monitors it: its market, runners, selections and bets.
	/// </summary>
	public class MonitoredRaces
	{
		/// <summary>
		/// The constructor creates none of the lists, so every List property starts null. Code that
		/// reads Runners, Reserves, SelectedRunners or Bets must allow for null.
		/// </summary>
		public MonitoredRaces() { }

		/// <summary>
		/// A race whose Runners is null is skipped by ClearAllRunnerData, so its other
		/// runner-related lists keep their contents.
		/// </summary>
		public List<MonitoredRunners> Runners { get; set; }
		/// <summary>
		/// ClearAllRunnerData sets Reserves and SelectedRunners to null, not to empty lists, but
		/// only for a race whose Runners is not null.
		/// </summary>
		public List<long> Reserves { get; set; }
		public List<long> SelectedRunners { get; set; }
		public bool Abandoned { get; set; }
		public bool AllDone { get; set; }
		public string AltID { get; set; }
		public int AssocRaceIndex { get; set; }
		public List<long> AttemptedBets { get; set; }
		public int AwaitingResult { get; set; }
		public bool AwaitingResultFlag { get; set; }
		public bool BSPMarket { get; set; }
		public int BetUpdateStatus { get; set; }
		public List<RaceSelections> Bets { get; set; }
		public bool CantGetResult { get; set; }
		public string Commentary { get; set; }
		public bool CommentaryChanged { get; set; }
		public bool CorrectedWinner { get; set; }
		public int Country { get; set; }
		public int CourseType { get; set; }
		public bool DataDumpedToLog { get; set; }
		public bool DeadHeat { get; set; }
		public string Description { get; set; }
		public string DisplayBetTypes { get; set; }
		public string DisplayMarketPL { get; set; }
		public string DisplayNetMarketPL { get; set; }
		public string DisplayNetProfits { get; set; }
		public string DisplayOdds { get; set; }
		public string DisplayProfits { get; set; }
		public string DisplaySelections { get; set; }
		public string DisplayStakes { get; set; }
		public DateTime DisplayStartTime { get; set; }
		public bool EWMarket { get; set; }
		public TBEExchangeType ExchangeID { get; set; }
		public double FavLiveOdds { get; set; }
		public double FavOdds { get; set; }
		public bool GoesInPlay { get; set; }
		public bool HasBeenCustomProcessed { get; set; }
		public bool HasBeenInPlay { get; set; }
		public string ID { get; set; }
		public int InPlayDelay { get; set; }
		public bool Included { get; set; }
		public string LastCommentary { get; set; }
		public string LastSubReason { get; set; }
		public int LiveOddsReqCount { get; set; }
		public List<int> LoggedBets { get; set; }
		public string MarketID { get; set; }
		public double MarketPL { get; set; }
		public TBEMarketStatus MarketStatus { get; set; }
		public int MarketStatusCode { get; set; }
		public int MarketType { get; set; }
		public bool Monitoring { get; set; }
		public List<long> MustRun { get; set; }
		public double NetMarketPL { get; set; }
		public bool NoFurtherProcessingRequired { get; set; }
		public bool NullRunnersDumpedToLog { get; set; }
		public int NumNonRunners { get; set; }
		public int NumRunners { get; set; }
		public int OddsReqCount { get; set; }
		public List<long> OldRatings { get; set; }
		public bool PreRaceSelectComplete { get; set; }
		public bool ProcessedActualBSP { get; set; }
		public bool ProcessedLivePrices { get; set; }
		public List<long> ProcessingIDs { get; set; }
		public int QualifiedRaceNo { get; set; }
		public bool RaceCountedForLimits { get; set; }
		public string RaceDescriptor { get; set; }
		public ulong RaceDistance { get; set; }
		public int RaceNo { get; set; }
		public int RaceNumber { get; set; }
		public string RaceStatus { get; set; }
		public string RaceType { get; set; }
		public List<long> Ratings { get; set; }
		public int ReservePromotions { get; set; }
		public bool RowVisible { get; set; }
		public bool SinglePass { get; set; }
		public bool Skipped { get; set; }
		public int SnapshotStatus { get; set; }
		public string SortName { get; set; }
		public int Sport { get; set; }
		public DateTime StartTime { get; set; }
		public bool StartTimeChanged { get; set; }
		public string SubReason { get; set; }
		public List<long> Subs { get; set; }
		public DateTime TimeMarketSettledByTBE { get; set; }
		/// <summary>
		/// Unlike the other DateTime properties, this one is nullable and starts null rather than
		/// DateTime.MinValue.
		/// </summary>
		public DateTime? TimeSnapshot1Taken { get; set; }
		public double TotalMatchedStake { get; set; }
		public DateTime UTCStartTime { get; set; }
		public string Venue { get; set; }
		public string VenueCode { get; set; }
		public string Winner { get; set; }
	}
}

using System;
using System.Collections.Generic;

namespace MIVEFEN.Data
{
	/// <summary>
	/// A runner of a monitored race, with the selection details a tab applies to it.
	/// </summary>
	public class MonitoredRunners
	{
		/// <summary>
		/// The string properties start null. ClearSingleRunner sets Rank, ConditionalSelection,
		/// Commentary and SDIndicator to empty strings instead.
		/// </summary>
		public MonitoredRunners() { }

		/// <summary>
		/// ClearSingleRunner leaves SelectionID untouched, and also every field from BFIndex down,
		/// which includes names, ranks and snapshot odds. Only the selection settings are reset.
		/// </summary>
		public long SelectionID { get; set; }
		public bool Selected { get; set; }
		public bool MustRun { get; set; }
		public int Reserve { get; set; }
		public double Stake { get; set; }
		public double Liability { get; set; }
		public double BSPLiability { get; set; }
		public double Units { get; set; }
		public int MinRunners { get; set; }
		public int MaxRunners { get; set; }
		public double MinOdds { get; set; }
		public double MaxOdds { get; set; }
		public int Rating { get; set; }
		public string Rank { get; set; }
		public double MinWinOdds { get; set; }
		public double MaxWinOdds { get; set; }
		public double MinPlaceOdds { get; set; }
		public double MaxPlaceOdds { get; set; }
		public string ConditionalSelection { get; set; }
		public int Sub { get; set; }
		public bool LiveOdds { get; set; }
		public int UseOdds { get; set; }
		public bool ReversePrices { get; set; }
		public double BSPOddsLimit { get; set; }
		public double ExactOdds { get; set; }
		public string Commentary { get; set; }
		public string SDIndicator { get; set; }
		public double CheckedOdds { get; set; }
		public double BetPlacementOddsWin { get; set; }
		public double BetPlacementOddsPlace { get; set; }
		/// <summary>
		/// A new instance starts at 0, but ClearSingleRunner resets UnitsByRank to 1, so the two
		/// starting states differ.
		/// </summary>
		public double UnitsByRank { get; set; }
		public int BFIndex { get; set; }
		public double BetPlacementExactOddsPlace { get; set; }
		public double BetPlacementExactOddsWin { get; set; }
		public int CurrentLastRank { get; set; }
		public int CurrentRank { get; set; }
		public string DisplayName { get; set; }
		public double DrifterMovement { get; set; }
		public int FCIndex { get; set; }
		public double FCOdds { get; set; }
		public bool HasBeenCustomProcessed { get; set; }
		public string MaxOddsStr { get; set; }
		public string MinOddsStr { get; set; }
		public string Name { get; set; }
		public bool NonRunner { get; set; }
		public long OfficialRating { get; set; }
		public double PctVolMovement { get; set; }
		public int RatingRank { get; set; }
		public double RefOdds { get; set; }
		public int Saddlecloth { get; set; }
		public string ShortName { get; set; }
		public double Snap1Odds { get; set; }
		public double Snap2Odds { get; set; }
		public double SteamerMovement { get; set; }
		public DateTime? TimeRemoved { get; set; }
		public double UserFC { get; set; }
		public string UserFCStr { get; set; }
	}
}

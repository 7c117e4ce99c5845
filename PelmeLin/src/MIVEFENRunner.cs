/*
 * Plain data holder for one selection in a market, with no behaviour: its identity and sort order,
 * optional traded figures, price data, the user's orders and matches, snapshots labelled as taken
 * before the off, and odds bounds.
 */
using System;
using System.Collections.Generic;

namespace PelmeLin
{
    public class TBERunner
    {
        public long SelectionId { get; set; }
        public string SelectionName { get; set; }
        public int SortPriority { get; set; }
        public Dictionary<string, string> MetaData { get; set; }
        /// <summary>
        /// Null rather than zero means no value was supplied, so callers must check HasValue before
        /// doing arithmetic.
        /// </summary>
        public double? ReductionFactor { get; set; }
        public double? LastPriceTraded { get; set; }
        public double? TotalMatched { get; set; }
        public TBERunnerStatus Status { get; set; }
        public DateTime? RemovalDate { get; set; }
        public MIVEFENExchangePrices Prices { get; set; }
        public MIVEFENStartingPrices StartingPrices { get; set; }
        /// <summary>
        /// These lists and MetaData have no initializer and stay null until they are assigned.
        /// </summary>
        public List<MIVEFENOrder> Orders { get; set; }
        public List<MIVEFENMatch> Matches { get; set; }
        
        public int MIVEFENSortPriority { get; set; }
        
        public int MIVEFENOddsRank { get; set; }
        
        public MIVEFENExchangePrices LastPricesBeforeOff { get; set; }
        public int LastSortPriorityBeforeOff { get; set; }
        public int LastOddsRankBeforeOff { get; set; }
        
        /// <summary>
        /// Typed as object, so readers must cast back to whatever type was stored.
        /// </summary>
        public object UserData1 { get; set; }
        public object UserData2 { get; set; }
        public string NoBettingReason { get; set; }
        
        /// <summary>
        /// These bounds are 0 until they are set.
        /// </summary>
        public double LowestBackOdds { get; set; }
        public double HighestBackOdds { get; set; }
        public double LowestLayOdds { get; set; }
        public double HighestLayOdds { get; set; }
        public double TempOdds { get; set; }
        
    }
}

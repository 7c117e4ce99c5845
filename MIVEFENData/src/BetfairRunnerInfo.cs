/*
 * Holds one runner's data as plain properties: identity, form and rank figures, three back and
 * three lay price levels, tissue and index values alongside their Orig counterparts, and
 * per-runner snapshots and metadata. TimeRemoved is the only nullable property, so null marks it
 * as unset, while the other numbers simply default to zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PelmeLin;

namespace MIVEFEN.Data
{
	public class BetfairRunnerInfo
	{
		public BetfairRunnerInfo(){}

		public long SelectionID { get; set; }
		public int OrderIndex { get; set; }
		/// <summary>
		/// OrigOrderIndex is a separate value from OrderIndex; nothing here copies or restores one
		/// from the other.
		/// </summary>
		public int OrigOrderIndex { get; set; }
		public string Name { get; set; }
		public string DisplayName { get; set; }
		public string ShortName { get; set; }
		public int Saddlecloth { get; set; }
		public int OldSaddlecloth { get; set; }
		public int Age { get; set; }
		public int DSLR { get; set; }
		public int DSLRRank { get; set; }
		public int DSLRRankWithGaps { get; set; }
		public int Weight { get; set; }
		public int WeightRank { get; set; }
		public int WeightRankWithGaps { get; set; }
		public int OfficialRating { get; set; }
		public string BFSex { get; set; }
		public string Form { get; set; }
		public double TotalAmountMatched { get; set; }
		public double PctVolume { get; set; }
		public double LastPriceMatched { get; set; }
		public double Handicap { get; set; }
		public double ReductionFactor { get; set; }
		/// <summary>
		/// Status, Vacant and NonRunner are independent, and changing one does not update the
		/// others.
		/// </summary>
		public TBERunnerStatus Status { get; set; }
		public bool Vacant { get; set; }
		
		public double FarSPPrice { get; set; }
		public double NearSPPrice { get; set; }
		public double ActualSPPrice { get; set; }
		
		/// <summary>
		/// Price levels are flat numbered properties rather than an indexed collection, so code
		/// reads each level by name, and a fourth level would need new properties.
		/// </summary>
		public double Back1Price { get; set; }
		public double Back1AmountAvailable { get; set; }
		public double Back2Price { get; set; }
		public double Back2AmountAvailable { get; set; }
		public double Back3Price { get; set; }
		public double Back3AmountAvailable { get; set; }
		
		public double Lay1Price { get; set; }
		public double Lay1AmountAvailable { get; set; }
		public double Lay2Price { get; set; }
		public double Lay2AmountAvailable { get; set; }
		public double Lay3Price { get; set; }
		public double Lay3AmountAvailable { get; set; }

		/// <summary>
		/// Each Orig value and its current counterpart are separate properties; nothing here keeps
		/// or resets them in step.
		/// </summary>
		public double OrigRPTissue { get; set; }
		public int OrigRPFCIndex { get; set; }
		public double RPTissue { get; set; }
		public int RPFCIndex { get; set; }
		public double OrigSLTissue { get; set; }
		public int OrigSLFCIndex { get; set; }
		public double SLTissue { get; set; }
		public int SLFCIndex { get; set; }
		public double OrigATRTissue { get; set; }
		public double ATRTissue { get; set; }
		
		/// <summary>
		/// Null until assigned; keys and values are untyped objects, and Add throws on a null or
		/// duplicate key.
		/// </summary>
		public SortedList SnapshotPrices { get; set; }

		public bool NonRunner { get; set; }

		public DateTime? TimeRemoved { get; set; }

		public double TracksideOdds { get; set; }

		public double FirstShow { get; set; }
		public double SLBookieOdds { get; set; }

		public double BackBookValue { get; set; }
		public double LayBookValue { get; set; }

		/// <summary>
		/// Null until assigned. Dictionary.Add throws on a duplicate key, whereas setting through
		/// the indexer overwrites the existing value.
		/// </summary>
		public Dictionary<string, string> MetaData { get; set; }
	}
}

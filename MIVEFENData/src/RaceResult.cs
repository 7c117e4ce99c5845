using System;
using System.Collections.Generic;

namespace MIVEFEN.Data
{
	/// <summary>
	/// The result of one race: its market and winner.
	/// </summary>
	public class RaceResult
	{
		public RaceResult() { }

		public string MarketID { get; set; }
		public string Winner { get; set; }
	}
}

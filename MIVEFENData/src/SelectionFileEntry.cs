namespace MIVEFEN.Data
{
	/// <summary>
	/// One row of a selections file (short or full format), as Utils.ProcessSelectionFileLine
	/// fills it; Date is yyyy-M-d or yyyy-MM-dd and Time HH:mm, Market "W", "P" or "x" (both).
	/// </summary>
	public class SelectionFileEntry
	{
		public SelectionFileEntry() { }

		public string Date { get; set; }
		public string Time { get; set; }
		public string Course { get; set; }
		public int Sport { get; set; }
		public int Country { get; set; }
		public string Market { get; set; }
		public string Name { get; set; }
		public string ShortName { get; set; }
		public bool Selected { get; set; }
		public bool MustRun { get; set; }
		public int Reserve { get; set; }
		public double Stake { get; set; }
		public double Units { get; set; }
		public int MinRunners { get; set; }
		public int MaxRunners { get; set; }
		public double MinOdds { get; set; }
		public double MaxOdds { get; set; }
		public bool LiveOdds { get; set; }
		public int UseOdds { get; set; }
		public bool ReversePrices { get; set; }
		public double BSPOddsLimit { get; set; }
		public int Rating { get; set; }
		public string Rank { get; set; }
		public double MinWinOdds { get; set; }
		public double MaxWinOdds { get; set; }
		public double MinPlaceOdds { get; set; }
		public double MaxPlaceOdds { get; set; }
		public string ConditionalSelection { get; set; }
		public int Sub { get; set; }
		public double Liability { get; set; }
		public double BSPLiability { get; set; }
		public double ExactOdds { get; set; }
		public double UserFC { get; set; }
	}
}

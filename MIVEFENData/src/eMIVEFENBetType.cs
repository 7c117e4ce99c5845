namespace MIVEFEN.Data
{
	/// <summary>
	/// Bet type numbers as BetParameters.BetType holds them: BACK 0, LAY 1, SYSTEM 2.
	/// </summary>
	public enum eMIVEFENBetType
	{
		ettMIVEFENBackBet = 0,
		ettMIVEFENLayBet = 1,
		ettMIVEFENSystemBet = 2
	}
}

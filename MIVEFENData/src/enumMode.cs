namespace MIVEFEN.Data
{
	/// <summary>
	/// A tab's mode, as the mode list orders it: TEST 0, LIVE 1.
	/// </summary>
	public enum enumMode
	{
		Test = 0,
		Live = 1
	}
}

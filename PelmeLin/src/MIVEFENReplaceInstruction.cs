namespace PelmeLin
{
    /// <summary>
    /// Asks for a placed bet, found by MarketId and BetId, to be moved to NewPrice.
    /// </summary>
    public class TBEReplaceInstruction 
    {
        public string TBEReference { get; set; } // eg "1-1223" - a reference for a single bet.
        public TBEExchangeType Exchange { get; set; }
        public string MarketId { get; set; }
        public string BetId { get; set; }
        public double NewPrice { get; set; }
    }
}

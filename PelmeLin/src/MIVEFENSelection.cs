namespace PelmeLin
{
    /// <summary>
    /// One chosen bet on a runner: side, stake, price and whether it may be placed.
    /// </summary>
    public class MIVEFENSelection
    {
        public string MarketId { get; set; }
        public long SelectionId { get; set; }
        public string SelectionName { get; set; }
        
        // Useful for cross-referencing inside user strategy
        public object UserReference1 { get; set; }
        
        // Useful for cross-referencing inside user strategy
        public object UserReference2 { get; set; }

        public string MIVEFENReference { get; set; }
        public TBEBetSide Side { get; set; }
        /// <summary>
        /// Size in pounds
        /// </summary>
        public double Size { get; set; }
        /// <summary>
        /// Chosen price, e.g.1.01
        /// </summary>
        public double Price { get; set; }

/// <summary>
        /// Discount Percentage (to be given to the final client). eg, 0=10%(MIVEFEN discount) or .1=11% or similar
        /// </summary>
        public double Discount { get; set; }
        /// <summary>
        /// Defaults to false, so a selection counts as invalid until this is set; ErrorString can
        /// record why.
        /// </summary>
        public bool IsValidBet { get; set; }
        /// <summary>
        /// Use this string to log data associated with illegal bets
        /// </summary>
        public string ErrorString { get; set; }
    }
}

using PelmeLin;

namespace SyveVo
{
    /// <summary>
    /// One market read for a requesting system; Prices stays null when the call failed. Snapshot
    /// and AdjFactor are carried through unchanged from the price request.
    /// </summary>
    public class MonitoredMarket
    {
        public TBEExchangeType ExchangeID { get; set; }
        public string MarketID { get; set; }
        public int RequestingSystem { get; set; }
        public int Snapshot { get; set; }
        public double AdjFactor { get; set; }
        public TBEMarket Prices { get; set; }
    }
}

using System.Collections.Generic;
using PelmeLin;

namespace SyveVo
{
    /// <summary>
    /// The markets loaded by GetInPlayMarketsTask, keyed by market ID; UK stays null when the load
    /// failed. AUS is kept for the Australian exchange and is not filled.
    /// </summary>
    public class TBEInPlayResponse
    {
        public int ErrorCode { get; set; }
        public string ErrorMsg { get; set; }
        public Dictionary<string, TBEMarket> UK { get; set; }
        public Dictionary<string, TBEMarket> AUS { get; set; }
    }
}

/*
 * Fetches current prices for one market and returns them through the static
 * OnGetMarketPricesCompressed event, together with the request's identifiers, snapshot and
 * adjustment factor, which are copied through unchanged. The event fires even after an API error,
 * with Prices left unset; success resets CommsProblemCount and errors increment it, setting
 * NoSession for session errors.
 */
using BetfairNGHorses;
using System;
using MIVEFEN.Data;

namespace SyveVo.Tasks
{
    public class GetMarketPricesCompressedTask : IApiTask
    {
        public delegate void OnGetMarketPricesCompressedDelegate(MonitoredMarket theResponse);
        public static event OnGetMarketPricesCompressedDelegate OnGetMarketPricesCompressed;
        
        private PelmeLin.TBEExchangeType _ExchangeID;
        private string _MarketID;
        private int _RequestingSystem;
        private int _Snapshot;
        private double _AdjFactor;

        /// <summary>
        /// Expects five pipe-separated fields: exchange, market ID, requesting system, snapshot and
        /// adjustment factor; for example "UK|M1|3|2|1.5" gives snapshot 2 and factor 1.5 in a
        /// culture with a dot decimal. The factor is parsed with the current culture, and missing
        /// fields throw IndexOutOfRangeException.
        /// </summary>
        public GetMarketPricesCompressedTask(string marketReqID)
        {
            string[] theData = marketReqID.Split('|');

            _ExchangeID = GetExchangeType(theData[0]);
            _MarketID = theData[1];
            _RequestingSystem = Convert.ToInt32(theData[2]);
            _Snapshot = Convert.ToInt32(theData[3]);
            _AdjFactor = Convert.ToDouble(theData[4]);
        }

        public void PerformTask()
        {
            MonitoredMarket theResponse = new MonitoredMarket();
            theResponse.ExchangeID = _ExchangeID;
            theResponse.MarketID = _MarketID;
            theResponse.RequestingSystem = _RequestingSystem;
            theResponse.Snapshot = _Snapshot;
            theResponse.AdjFactor = _AdjFactor;

            try
            {
                theResponse.Prices = GlobalModule.TheAPI.GetMarketPrices(_ExchangeID, _MarketID);
                GlobalModule.CommsProblemCount = 0;
            }
            catch (APINGException ex)
            {
                Utils.LogError(string.Format("GetMarketPrices returned [{0}][{1}]", ex.ErrorCode, ex.ErrorDetails));

                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    GlobalModule.NoSession = true;
                }

                GlobalModule.CommsProblemCount++;
            }

            OnGetMarketPricesCompressed(theResponse);
        }

        /// <summary>
        /// Returns UK whatever the first field holds.
        /// </summary>
        private PelmeLin.TBEExchangeType GetExchangeType(string exchange)
        {
            PelmeLin.TBEExchangeType theExchange = PelmeLin.TBEExchangeType.UK;

            // Return the default exchange
            return theExchange;
        }
    }
}

/*
 * Fetches one market from the exchange API and returns it, with the identifiers it was asked for,
 * through the static OnGetMarketCatalogue event. The event fires even after an API error, with
 * Prices left unset; success resets CommsProblemCount and errors increment it.
 */
using BetfairNGHorses;
using System;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using PelmeLin;

namespace SyveVo.Tasks
{
    public class GetMarketCatalogueTask : IApiTask
    {
        public delegate void OnGetMarketCatalogueDelegate(MonitoredMarket theResponse);
        public static event OnGetMarketCatalogueDelegate OnGetMarketCatalogue;
        
        private TBEExchangeType _ExchangeID;
        private string _MarketID;
        private int _RequestingSystem;

        /// <summary>
        /// marketReqID holds pipe-separated exchange, market ID and requesting system; for example
        /// "UK|M1|3" gives MarketID "M1" and RequestingSystem 3. Fewer than three fields throws
        /// IndexOutOfRangeException, and a non-numeric third field throws FormatException.
        /// </summary>
        public GetMarketCatalogueTask(string marketReqID)
        {
            string[] theData = marketReqID.Split('|');

            _ExchangeID = GetExchangeType(theData[0]);
            _MarketID = theData[1];
            _RequestingSystem = Convert.ToInt32(theData[2]);
        }

        public void PerformTask()
        {
            MonitoredMarket theResponse = new MonitoredMarket();
            theResponse.ExchangeID = _ExchangeID;
            theResponse.MarketID = _MarketID;
            theResponse.RequestingSystem = _RequestingSystem;

            try
            {
                theResponse.Prices = GlobalModule.TheAPI.GetMarket(_ExchangeID, _MarketID);
                GlobalModule.CommsProblemCount = 0;
            }
            catch (APINGException ex)
            {
                Utils.LogError(string.Format("GetMarketCatalogue returned [{0}][{1}]", ex.ErrorCode, ex.ErrorDetails));

                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    GlobalModule.NoSession = true;
                }

                GlobalModule.CommsProblemCount++;
            }

            OnGetMarketCatalogue(theResponse);
        }

        /// <summary>
        /// Returns UK for any input; the argument is not read.
        /// </summary>
        private TBEExchangeType GetExchangeType(string exchange)
        {
            TBEExchangeType theExchange = TBEExchangeType.UK;

            // Return the default exchange
            return theExchange;
        }
    }
}

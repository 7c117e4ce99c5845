/*
 * Loads the day's markets for the UK exchange, limited to the configured UK country list and the
 * Win and Place projections, and passes them to subscribers of the static OnGetInPlayMarkets
 * event. The search window spans the whole of GlobalModule.loadDate, converted to UTC before the
 * call. Success resets the shared CommsProblemCount; an API error is logged, increments it and
 * flags NoSession for session errors.
 */
using BetfairNGHorses;
using System;

namespace SyveVo.Tasks
{
    public class GetInPlayMarketsTask : IApiTask
    {
        public delegate void OnGetInPlayMarketsDelegate(TBEInPlayResponse response);
        public static event OnGetInPlayMarketsDelegate OnGetInPlayMarkets;
        
        public GetInPlayMarketsTask()
        {
        }

        public void PerformTask()
        {
            TBEInPlayResponse myResponse = new TBEInPlayResponse();

            myResponse.ErrorCode = 0;
            myResponse.ErrorMsg = string.Empty;
            // Only UK is filled by this task; AUS stays null, and UK also stays null when the load
            // throws.
            myResponse.UK = null;
            myResponse.AUS = null;

            try
            {
                var eventTypeIds = new System.Collections.Generic.List<string>() {"7"};
                var marketProjection = new System.Collections.Generic.List<string>() { "Win", "Place" };
                System.Collections.Generic.List<string> countryCodes;
                System.Collections.Generic.List<string> venues = null;

                System.DateTime fromTime;
                System.DateTime toTime;

                // ** Make sure we use the GMT date, as this is the one the API is expecting **
                if (GlobalModule.UseUKTime)
                {
                    // Convert.ToDateTime gives a value of unspecified kind, which ToUniversalTime
                    // treats as local time; on a machine at UTC+1, the day's midnight becomes
                    // 23:00 UTC of the day before, and 23:59:59 becomes 22:59:59.
                    fromTime = Convert.ToDateTime(string.Format("{0} 00:00:00", GlobalModule.loadDate)).ToUniversalTime();
                    toTime = Convert.ToDateTime(string.Format("{0} 23:59:59", GlobalModule.loadDate)).ToUniversalTime();
                }
                else
                {
                    // Same window, but built from the date that ConvertFromUKTimeToLocalTime
                    // returns for loadDate.
                    fromTime = Convert.ToDateTime(string.Format("{0} 00:00:00", MIVEFEN.Utils.Utils.ConvertFromUKTimeToLocalTime(GlobalModule.loadDate))).ToUniversalTime();
                    toTime = Convert.ToDateTime(string.Format("{0} 23:59:59", MIVEFEN.Utils.Utils.ConvertFromUKTimeToLocalTime(GlobalModule.loadDate))).ToUniversalTime();
                }

                // Get InPlay Horse Link (AUK)
                countryCodes = GlobalModule.UKExchangeCountries;
                myResponse.UK = GlobalModule.TheAPI.LoadMarkets(PelmeLin.TBEExchangeType.UK, eventTypeIds, marketProjection, countryCodes, venues, null, true, null, fromTime, toTime);

                // Reached whenever LoadMarkets returns without throwing, even if it returns null.
                GlobalModule.CommsProblemCount = 0;
            }
            catch (APINGException ex)
            {
                Utils.LogError(string.Format("GetInPlayMarkets (UK) returned [{0}][{1}]", ex.ErrorCode, ex.ErrorDetails));
                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    GlobalModule.NoSession = true;
                }
                GlobalModule.CommsProblemCount++;
            }

            OnGetInPlayMarkets(myResponse);
        }
    }
}

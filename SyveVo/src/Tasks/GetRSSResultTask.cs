/*
 * Reads a race's RSS feed, stores the raw feed text on that race in
 * GlobalModule.TodaysBetfairRaces, and reports the first item's winner through the static
 * OnGetRSSResult event. Any exception is logged and still produces an event, with empty winner and
 * feed text.
 */
using BetfairNGHorses;
using System;

namespace SyveVo.Tasks
{
    public class GetRSSResultTask : IApiTask
    {
        public delegate void OnGetRSSResultDelegate(RSSResultResponse myResponse);
        public static event OnGetRSSResultDelegate OnGetRSSResult;

        private int _RaceNo;
        private string _URL;

        public GetRSSResultTask(RSSResultRequest myRequest)
        {
            _RaceNo = myRequest.RaceNo;
            _URL = myRequest.URL;
        }

        public void PerformTask()
        {
            string myResponseRSSData;
            string myResult = string.Empty;
            RSSResultResponse myResponse;

            try
            {
                RSSManager theRSSFeedManager = new RSSManager();
                
                var theItems = theRSSFeedManager.ReadFeed(_RaceNo, _URL, out myResponseRSSData);

                // Stored before the items are checked, so the raw text is kept even when the feed
                // has no items.
                GlobalModule.TodaysBetfairRaces[_RaceNo].RSSData = myResponseRSSData;

                if (theItems != null)
                {
                    if (theItems.Count > 0)
                    {
                        // Only the first item is used; a null list, an empty list or an empty
                        // winner all leave the result as an empty string.
                        if (theItems[0].Winner != string.Empty)
                        {
                            myResult = theItems[0].Winner;
                        }
                    }
                }

                myResponse = new RSSResultResponse(_RaceNo, myResult, myResponseRSSData);
                OnGetRSSResult(myResponse);
            }
            catch (Exception ex)
            {
                Utils.LogException("GetRSSResult failed", ex);
                myResponse = new RSSResultResponse(_RaceNo, string.Empty, string.Empty);
                OnGetRSSResult(myResponse);
            }
        }
    }
}

/*
 * Runs an HTTP GET against a URL and passes the result, tagged with a race number, to subscribers
 * of a static event. The constructor copies the race number and URL from a request. PerformTask
 * raises the event once on success, or with a null web response after an exception, and finally
 * closes the web response.
 */
#region

using System;
using System.Net;

#endregion

namespace SyveVo.Tasks
{
    public class GetBookieOddsTask : IApiTask
    {
        public delegate void OnGetBookieOddsDelegate(LiveOddsResponse myResponse);

        /// <summary>
        /// Static, so subscribers receive responses from every task instance; the race number tells
        /// them apart.
        /// </summary>
        public static event OnGetBookieOddsDelegate OnGetBookieOdds;

        private readonly int _RaceNo;

        private readonly string _URL;

        public GetBookieOddsTask(LiveOddsRequest myRequest)
        {
            _RaceNo = myRequest.RaceNo;
            _URL = myRequest.URL;
        }

        public void PerformTask()
        {
            LiveOddsResponse response;

            WebResponse _myHttpResponse = null;
           
            try
            {
                var myWebRequest = (HttpWebRequest)WebRequest.Create(_URL);
                myWebRequest.Method = "GET";
                // Timeout is in milliseconds, so this allows the shared timeout plus 20 seconds.
                myWebRequest.Timeout = GlobalModule.BFTimeout + 20000;
                myWebRequest.CookieContainer = new CookieContainer();
                myWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.2; WOW64) AppleWebKit/537.31 (KHTML, like Gecko) Chrome/26.0.1410.43 Safari/537.31";
                myWebRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                myWebRequest.Proxy = WebRequest.DefaultWebProxy;
                if (!GlobalModule.NoProxyCredentials)
                {
                    myWebRequest.Credentials = CredentialCache.DefaultCredentials;
                    myWebRequest.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }
               
                _myHttpResponse = myWebRequest.GetResponse();

                response = new LiveOddsResponse(_RaceNo, _myHttpResponse);
                // Raised before the finally block closes the web response, so handlers must finish
                // reading it during this call.
                OnGetBookieOdds(response);
            }
            catch (Exception ex)
            {
               
                Utils.LogException("GetBookieOdds failed", ex);
                (ex as WebException)?.Response?.Close();

                // A null web response tells subscribers the fetch failed, still with the same race
                // number.
                response = new LiveOddsResponse(_RaceNo, null);
                OnGetBookieOdds(response);
            }
            finally
            {
                if (_myHttpResponse != null)
                {
                    _myHttpResponse.Close();
                }
            }
        }
    }
}

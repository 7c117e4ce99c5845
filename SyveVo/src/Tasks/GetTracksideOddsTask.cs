/*
 * Downloads a race's trackside odds page over HTTP GET and passes the raw response, with the race
 * number, to subscribers of the static OnGetTracksideOdds event. Each caught failure also raises
 * the event, with a null web response. The shared SLStatus holds the last outcome (OK, Forbidden
 * or Unknown), and a 403 sets SLCommsProblemCount to -1.
 */
using System;
using System.Net;
using System.Web;

namespace SyveVo.Tasks
{
    public class GetTracksideOddsTask : IApiTask
    {
        public delegate void OnGetTracksideOddsDelegate(LiveOddsResponse myResponse);
        public static event OnGetTracksideOddsDelegate OnGetTracksideOdds;
        
        private int _RaceNo;
        private string _URL;

        public GetTracksideOddsTask(LiveOddsRequest myRequest)
        {
            _RaceNo = myRequest.RaceNo;
            _URL = myRequest.URL;
        }

        public void PerformTask()
        {
            LiveOddsResponse myResponse;
            WebResponse myResp = null;
            
            try
            {
                HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(_URL);

                objRequest.Method = "GET";
                // Timeout is in milliseconds: BFTimeout plus 20 seconds, so 15000 becomes 35000.
                objRequest.Timeout = GlobalModule.BFTimeout + 20000;
                objRequest.CookieContainer = new CookieContainer();
                objRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.2; WOW64) AppleWebKit/537.31 (KHTML, like Gecko) Chrome/26.0.1410.43 Safari/537.31";
                objRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                objRequest.Proxy = System.Net.WebRequest.DefaultWebProxy;
                // When NoProxyCredentials is false, the process's default credentials go to both
                // the server and the default proxy.
                if (!GlobalModule.NoProxyCredentials)
                {
                    objRequest.Credentials = CredentialCache.DefaultCredentials;
                    objRequest.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                }

                myResp = objRequest.GetResponse();
                GlobalModule.SLStatus = "OK";

                // The finally block closes this response once the handler has returned, so the
                // body must be consumed within the constructor or the handler.
                myResponse = new LiveOddsResponse(_RaceNo, myResp);
                OnGetTracksideOdds(myResponse);
            }
            catch (WebException ex)
            {
                // Only a 403 is logged; other web errors, including timeouts that carry no
                // response, just set the status to Unknown.
                if (ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
                {
                    GlobalModule.SLCommsProblemCount = -1;
                    GlobalModule.SLStatus = "Forbidden";
                    Utils.LogException("GetTracksideOdds failed", ex);
                }
                else
                {
                    GlobalModule.SLStatus = "Unknown";
                }

                // Closes the error response so its connection is released.
                if (ex.Response != null) ex.Response.Close();

                myResponse = new LiveOddsResponse(_RaceNo, null);
                OnGetTracksideOdds(myResponse);
            }
            catch (Exception ex)
            {
                Utils.LogException("GetTracksideOdds failed", ex);
                GlobalModule.SLStatus = "Unknown";
                myResponse = new LiveOddsResponse(_RaceNo, null);
                OnGetTracksideOdds(myResponse);
            }
            finally
            {
                if (myResp != null) myResp.Close();
            }
        }
    }
}

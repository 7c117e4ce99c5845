/*
 * Downloads the page at a race's URL over HTTP GET and hands the raw response, tagged with the
 * race number, to subscribers of the static OnGetLiveGoing event. Subscribers also get a response
 * on each caught failure, carrying a null web response. The shared SLStatus records the last
 * outcome (OK, Forbidden or Unknown), and a 403 also sets SLCommsProblemCount to -1.
 */
using System;
using System.Net;
using System.Web;

using LiveGoingRequest = SyveVo.LiveOddsRequest;
using LiveGoingResponse = SyveVo.LiveOddsResponse;

namespace SyveVo.Tasks
{
    public class GetLiveGoingTask : IApiTask
    {
        public delegate void OnGetLiveGoingDelegate(LiveGoingResponse myResponse);
        public static event OnGetLiveGoingDelegate OnGetLiveGoing;
        
        private int _RaceNo;
        private string _URL;

        public GetLiveGoingTask(LiveGoingRequest myRequest)
        {
            _RaceNo = myRequest.RaceNo;
            _URL = myRequest.URL;
        }

        public void PerformTask()
        {
            WebResponse myResp = null;
            LiveGoingResponse myResponse;

            try
            {
                HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(_URL);

                objRequest.Method = "GET";
                // Timeout is in milliseconds, so this allows 20 seconds beyond BFTimeout; with
                // BFTimeout at 10000 the request may run for 30000 ms.
                objRequest.Timeout = GlobalModule.BFTimeout + 20000;
                objRequest.CookieContainer = new CookieContainer();
                objRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.2; WOW64) AppleWebKit/537.31 (KHTML, like Gecko) Chrome/26.0.1410.43 Safari/537.31";
                objRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                objRequest.Proxy = System.Net.WebRequest.DefaultWebProxy;
                // Unless disabled, the process's default credentials are sent to both the server
                // and the proxy.
                if (!GlobalModule.NoProxyCredentials)
                {
                    objRequest.Credentials = CredentialCache.DefaultCredentials;
                    objRequest.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                }

                myResp = objRequest.GetResponse();
                GlobalModule.SLStatus = "OK";

                // The response is closed in the finally block after the handler returns, so its
                // stream has to be read within the constructor or the handler.
                myResponse = new LiveGoingResponse(_RaceNo, myResp);
                OnGetLiveGoing(myResponse);
            }
            catch (WebException ex)
            {
                if (ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
                {
                    GlobalModule.SLCommsProblemCount = -1;
                    GlobalModule.SLStatus = "Forbidden";
                    Utils.LogException("GetLiveGoing failed", ex);
                }
                else
                {
                    GlobalModule.SLStatus = "Unknown";
                }

                if (ex.Response != null) ex.Response.Close();

                myResponse = new LiveGoingResponse(_RaceNo, null);
                OnGetLiveGoing(myResponse);
            }
            catch (Exception ex)
            {
                Utils.LogException("GetLiveGoing failed", ex);
                GlobalModule.SLStatus = "Unknown";
                myResponse = new LiveGoingResponse(_RaceNo, null);
                OnGetLiveGoing(myResponse);
            }
            finally
            {
                if (myResp != null) myResp.Close();
            }
        }
    }
}

using System.Net;

namespace SyveVo
{
    /// <summary>
    /// The page fetched for a race, or a null Response when the fetch failed. The task closes the
    /// response once its listeners return, so they read its stream in the handler.
    /// </summary>
    public class LiveOddsResponse
    {
        public LiveOddsResponse(int RaceNo, WebResponse Response)
        {
            this.RaceNo = RaceNo;
            this.Response = Response;
        }

        public int RaceNo { get; set; }
        public WebResponse Response { get; set; }
    }
}

/*
 * Plain data holder pairing a race number with its Winner text and a Response string, settable by
 * constructor or properties.
 */
namespace SyveVo
{
    public class RSSResultResponse
    {
        public RSSResultResponse() { }

        public RSSResultResponse(int RaceNo, string Winner, string Response)
        {
            this.RaceNo = RaceNo;
            this.Winner = Winner;
            this.Response = Response;
        }
        public int RaceNo { get; set; }
        public string Winner { get; set; }
        public string Response { get; set; }
    }
}

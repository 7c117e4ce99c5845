/*
 * Plain data holder pairing a race number with a URL string, settable by constructor or
 * properties.
 */
namespace SyveVo
{
    public class RSSResultRequest
    {
        public RSSResultRequest() { }
        public RSSResultRequest(int RaceNo, string URL)
        {
            this.RaceNo = RaceNo;
            this.URL = URL;
        }
        public int RaceNo { get; set; }
        public string URL { get; set; }
    }
}

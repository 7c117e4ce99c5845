/*
 * Plain data holder pairing a race number with a URL, set through either constructor or
 * properties.
 */
namespace SyveVo
{
    public class LiveOddsRequest
    {
        public LiveOddsRequest()
        { }

        public LiveOddsRequest(int RaceNo, string URL)
        {
            this.RaceNo = RaceNo;
            this.URL = URL;
        }

        public int RaceNo { get; set; }
        public string URL { get; set; }
    }
}

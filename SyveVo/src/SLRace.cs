/*
 * Plain data holder for the strings SLRaceID, SLRaceURL and SLLiveShowsURL, with no behaviour.
 */
namespace SyveVo
{
     public class SLRace
    {
        public string SLRaceID { get; set; }
        public string SLRaceURL { get; set; }
        public string SLLiveShowsURL { get; set; }
        public SLRace()
        {
        }
    }
}

/*
 * Plain settable-property holder for a runner's date, time, course, horse and short name.
 */
namespace RaceCYMEMEXSelectionsFromURL
{
    public class Runner
    {
        public string Date { get; set; }
        public string Time { get; set; }
        public string Course { get; set; }
        public string Horse { get; set; }
        public string ShortName { get; set; }
    }
}

/*
 * Holds one runner's date, time, course, horse name and short name as plain strings.
 */
namespace LoadSelectionsFromRPNaps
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

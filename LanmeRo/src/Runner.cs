/*
 * Plain holder for one runner's date, time, course, horse name and short name.
 */
namespace LanmeRo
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

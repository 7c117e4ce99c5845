/*
 * Plain holder of a runner's date, time, course, horse and short name, all as strings.
 */
namespace ProformLive
{
    public class Runner
    {
        #region Properties

        public string Date { get; set; }
        public string Time { get; set; }
        public string Course { get; set; }
        public string Horse { get; set; }
        public string ShortName { get; set; }

        #endregion
    }
}

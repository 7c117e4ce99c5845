using System;

namespace SyveVo
{
    /// <summary>
    /// One race the race status engine polls. Both times start at DateTime.MinValue, so a new race
    /// is taken on the next tick.
    /// </summary>
    public class MonitoredStatusRace
    {
        public MonitoredStatusRace(string raceID)
        {
            RaceID = raceID;
        }

        public string RaceID { get; set; }
        public DateTime DataLastRequested { get; set; }
        public DateTime DataLastReceived { get; set; }
    }
}

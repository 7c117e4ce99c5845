/*
 * Carries a list of races and a nested list of monitored-race lists in one object.
 */
using System.Collections.Generic;

namespace SyveVo
{
    public class DumpData
    {
        public List<MIVEFEN.Data.BetfairRaces> Races { get; set; }
        public List<List<MIVEFEN.Data.MonitoredRaces>> RaceDetails { get; set; }

        /// <summary>
        /// Leaves both lists null, so callers must assign them before reading.
        /// </summary>
        public DumpData()
        {
        }
    }
}

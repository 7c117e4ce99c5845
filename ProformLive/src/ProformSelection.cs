/*
 * Holds one system qualifier read from the Proform database: the stored race time, its UTC
 * equivalent, the course, the horse, the horse's short name and the system that picked it.
 */
using System;
using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace ProformLive
{
    public class ProformSelection
    {
        #region Properties

        public DateTime UKRaceTime { get; set; }
        public DateTime UTCRaceTime { get; set; }
        public string Course { get; set; }
        public string HorseName { get; set; }
        public string ShortName { get; set; }
        public string SystemName { get; set; }

        #endregion

        #region Constructor

        public ProformSelection(DateTime raceTime, string course, string horseName, string systemName)
        {
            UKRaceTime = raceTime;
            // GetSelectionsForCurrentRace compares this value against the requested race time
            // converted the same way.
            UTCRaceTime = Utils.ConvertFromUKTimeToLocalTime(raceTime).ToUniversalTime();
            Course = course;
            HorseName = horseName;
            ShortName = Utils.GetShortName(HorseName);
            SystemName = systemName;
        }

        #endregion
    }
}

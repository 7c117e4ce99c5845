namespace SyveVo
{
    /// <summary>
    /// One race of the day's race file or database, keyed by ID. Fields a shorter file line leaves
    /// out keep their defaults: -1, an empty going, and Main for the meeting time type.
    /// </summary>
    public class RaceData
    {
        public string ID { get; set; }
        public string Course { get; set; }
        public int Class { get; set; }
        public int CourseType { get; set; } = -1;
        public int Handicap { get; set; } = -1;
        public int Declared { get; set; } = -1;
        public string Going { get; set; } = string.Empty;
        public int MeetingTimeType { get; set; } = (int)Enums.RaceTime.Main;
    }
}

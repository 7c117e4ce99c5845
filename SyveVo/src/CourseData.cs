namespace SyveVo
{
    /// <summary>
    /// One course of the day's course file or database: Flat, NH and AW hold "X" when the course
    /// races that code.
    /// </summary>
    public class CourseData
    {
        public string CourseName { get; set; }
        public int Sport { get; set; }
        public int Country { get; set; }
        public string Flat { get; set; }
        public string NH { get; set; }
        public string AW { get; set; }
        public int MeetingTimeType { get; set; }
    }
}

namespace TBEInterfaces
{
    /// <summary>
    /// Race.Sport numbers and the criteria market type bits (1 win, 2 place, 3 both).
    /// </summary>
    public static class InternalsModule
    {
        public const int HORSE_RACING = 1;
        public const int GREYHOUND_RACING = 2;

        public static class MARKET
        {
            public const int MARKET3 = 3;
        }
    }
}

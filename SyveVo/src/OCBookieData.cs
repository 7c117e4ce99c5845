/*
 * A plain data holder: a name and short name plus one double per bookmaker-named property, with no
 * logic or validation.
 */
namespace SyveVo
{
    public class OCBookieData
    {
        public string Name { get; set; }
        public string ShortName { get; set; }

        /// <summary>
        /// Each value defaults to 0 until set, so a zero cannot by itself show whether a value was
        /// ever assigned.
        /// </summary>
        public double B365 { get; set; }
        public double SkyBet { get; set; }
        public double ToteSport { get; set; }
        public double BoyleSports { get; set; }
        public double BetFred { get; set; }
        public double SportingBet { get; set; }
        public double BetVictor { get; set; }
        public double PaddyPower { get; set; }
        public double StanJames { get; set; }
        public double Sport888 { get; set; }
        public double Ladbrokes { get; set; }
        public double Coral { get; set; }
        public double WilliamHill { get; set; }
        public double YouWin { get; set; }
        public double Red32 { get; set; }
        public double Betfair { get; set; }
        public double WBX { get; set; }
        public double BetDAQ { get; set; }
        public double SportingIndex { get; set; }
    }
}

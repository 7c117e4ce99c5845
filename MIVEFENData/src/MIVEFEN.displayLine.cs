/*
 * Holds name, bet type, stake, odds and profit as strings, all null until set.
 */
namespace MIVEFEN.Data
{
    public class DisplayLine{
        public string Name { get; set; }
        public string BetType { get; set; }
        public string Stake { get; set; }
        public string Odds { get; set; }
        public string Profit { get; set; }

        public DisplayLine(){}
    }
}

/*
 * Holds one runner's selection ID, price, odds rank and 100/odds book value.
 */
namespace DutchToTargetROI
{
    class RaceRunner
    {
        public long SelectionID;
        public double Odds;
        public int Rank;
        public double BookValue;
    }
}

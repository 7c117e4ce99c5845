/*
 * Plain mutable fields for one runner's selection id, odds, rank and book value, with no
 * validation.
 */
namespace Randomise
{
    class RaceRunner
    {
        public long SelectionID;
        public double Odds;
        public int Rank;

        public double BookValue;
    }
}

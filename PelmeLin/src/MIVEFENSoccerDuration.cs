/*
 * Holds the length of each phase of a soccer match, with defaults set in the constructor.
 */
namespace PelmeLin
{
    public class MIVEFENSoccerDuration
    {
        public int H1Duration { get; set; }
        public int H1Extra { get; set; }
        public int HTDuration { get; set; }
        public int H2Duration { get; set; }
        public int H2Extra { get; set; }

        /// <summary>
        /// The defaults add up to 45+2+15+45+4 = 111 from kick-off to full time.
        /// </summary>
        public MIVEFENSoccerDuration()
        {
            H1Duration = 45;
            H1Extra = 2;
            HTDuration = 15;
            H2Duration = 45;
            H2Extra = 4;
        }
    }
}

/*
 * A plain data holder for one horse: each value is a public auto-property that callers set and
 * read directly, and nothing here validates or derives one value from another.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid;
using TelteDex;

namespace SyveVo
{
    internal class HorseData
    {
        /// <summary>
        /// Leaves string properties null and numeric properties zero until a caller assigns them.
        /// </summary>
        public HorseData()
        {
        }

        public string ShortName { get; set; }
        public string OldGender { get; set; }
        public string CourseWinner { get; set; }
        public string DistanceWinner { get; set; }
        public string CDWinner { get; set; }
        public string BeatenFav { get; set; }
        public string Gender { get; set; }
        public int LifetimeRuns { get; set; }
        public int DSLR { get; set; }
        public int ORRating { get; set; }
        public int FlagValue { get; set; }
        /// <summary>
        /// The prices are doubles and the other numbers ints, with no range checks.
        /// </summary>
        public double SLTissuePrice { get; set; }
        public double RPTissuePrice { get; set; }
        public double ATRTissuePrice { get; set; }
        public int RPFCIndex { get; set; }
        public int SLFCIndex { get; set; }
    }
}

/*
 * Holds the outcome of one replace instruction: its own status and error code, together with a
 * cancel report and a place report.
 */
using System.Text;

namespace PelmeLin
{


    public class TBEReplaceInstructionReport
    {
        public TBEInstructionReportStatus Status { get; set; }
        public TBEInstructionReportErrorCode ErrorCode { get; set; }
        /// <summary>
        /// Both reports have no initializer, so either stays null until it is assigned.
        /// </summary>
        public TBECancelInstructionReport CancelInstructionReport { get; set; }
        public TBEPlaceInstructionReport PlaceInstructionReport { get; set; }

        public override string ToString()
        {
            return new StringBuilder("MIVEFENReplaceInstructionReport : TODO")
                .ToString();
        }
    }
}

using System.Text;

namespace PelmeLin
{


    /// <summary>
    /// Result of one replace instruction, carrying the cancel report and the place report it
    /// produced.
    /// </summary>
    public class MIVEFENReplaceInstructionReport
    {
        public MIVEFENInstructionReportStatus Status { get; set; }
        public MIVEFENInstructionReportErrorCode ErrorCode { get; set; }
        public MIVEFENCancelInstructionReport CancelInstructionReport { get; set; }
        public MIVEFENPlaceInstructionReport PlaceInstructionReport { get; set; }

        /// <summary>
        /// Returns the same fixed text for every instance, so logging it shows no field values.
        /// </summary>
        public override string ToString()
        {
            return new StringBuilder("MIVEFENReplaceInstructionReport : TODO")
                .ToString();
        }
    }
}

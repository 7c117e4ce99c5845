/*
 * Carries the result of a replace request for one market: an overall status and error code, plus a
 * list of per-instruction reports, with a one-line text form for logging.
 */
using System.Collections.Generic;
using System.Text;

namespace PelmeLin
{
    public class TBEReplaceExecutionReport 
    {
        public string TBEReference { get; set; }
        public TBEExecutionReportStatus Status { get; set; }
        public TBEExecutionReportErrorCode ErrorCode { get; set; }
        public string MarketId { get; set; }
        public IList<TBEReplaceInstructionReport> InstructionReports { get; set; }

        public override string ToString()
        {
            // The text leaves out InstructionReports, so each instruction's outcome has to be
            // logged separately.
            return new StringBuilder()
                .AppendFormat("MIVEFENReference={0}", this.TBEReference)
                .AppendFormat(" : Status={0}", this.Status)
                .AppendFormat(" : ErrorCode={0}", this.ErrorCode)
                .AppendFormat(" : MarketID={0}", this.MarketId)
                .ToString();
        }
    }
}

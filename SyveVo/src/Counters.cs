using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SyveVo;
using DevExpress.XtraGrid.Columns;
using BitFactory.Logging;
using System.Web.Services.Description;
using System.Web;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using System.Data.Common;
using DevExpress.Utils;
using DevExpress.XtraGrid;

namespace SyveVo
{
	/// <summary>
	/// Plain mutable holder of request-rate counters; it does no arithmetic itself, so averages,
	/// the hourly peak and totals only change when other code assigns them.
	/// </summary>
	public class Counters
	{
        /// <summary>
        /// Settable ints starting at zero; nothing here resets or bounds them, so overflow past
        /// int.MaxValue is unguarded.
        /// </summary>
        public int requestsPerSec { get; set; } = 0;
        public int avgRequestsPerSec { get; set; } = 0;
        public int requestsPerMinute { get; set; } = 0;
        public int avgRequestsPerMinute { get; set; } = 0;
        public int requestsPerHour { get; set; } = 0;
        public int maxRequestsPerHour { get; set; } = 0;
        public int totalRequests { get; set; } = 0;
        public int totalHours { get; set; } = 0;
        public int totalSecs { get; set; } = 0;
	}
}

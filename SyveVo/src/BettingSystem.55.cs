/*
 * Declares the option sets for a betting system: bet type, dog and horse results sources, mode,
 * processing stages, status, stop-loss action, odds choice and unmatched-bet handling. They are
 * nested in the partial user control.
 */
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;

using MIVEFEN.Data; using PelmeLin;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;


namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        #region Subtypes

        public enum BetTypes
        {
            BACK = 0,
            LAY = 1,
            SYSTEM = 2,
            /// <summary>
            /// Back, Lay and JUSTEW reuse 0, 1 and 2, so they are aliases of BACK, LAY and SYSTEM
            /// and compare equal. Enum.ToString on a shared value may return either name.
            /// </summary>
            Back = 0,
            Lay = 1,
            JUSTEW = 2
        }

        public enum DogResultsSource
        {
            Name = 0,
            Trap = 1,
            SettledMarket = 2
        }

        public enum HorseResultsSource
        {
            LastMatchedOdds = 0,
            SettledMarket = 1
        }

        public enum Mode
        {
            TEST = 0,
            LIVE = 1,
            BetsOnly = 0,
            Live = 1
        }

        /// <summary>
        /// Values rise from 0 to 9 in declaration order, so ordering comparisons such as status
        /// &gt;= BETTING follow the listed sequence.
        /// </summary>
        enum ProcessingStatus
        {
            ACTIVE = 0,
            RUN_REQ = 1,
            RUN_REC = 2,
            SNAP1_REQ = 3,
            SNAP1_REC = 4,
            SNAP2_REQ = 5,
            SNAP2_REC = 6,
            BETTING = 7,
            AWAITING_RESULT = 8,
            COMPLETE = 9
        }

        public enum Status
        {
            ACTIVE = 0,
            INACTIVE = 1,
            STOPPED = 2,
            Active = 0,
            Inactive = 1,
            Stopped = 2
        }

        public enum StopLossAction
        {
            STOP = 0,
            RESET = 1,
            SWITCH = 2
        }

        public enum SystemOdds
        {
            BSP = 0,
            FIRST = 1,
            SECOND = 2,
            THIRD = 3,
            EXACT = 4,
            SURE = 5,
            PROFIT = 6,
            ABSP = 7,
            BSURE = 8,
            BPROFIT = 9,
            /// <summary>
            /// These four repeat the values 4, 6, 8 and 9, so a value cast from one of those
            /// numbers equals both spellings.
            /// </summary>
            Exact = 4,
            Profit = 6,
            BSure = 8,
            BProfit = 9
        }

        enum UnmatchedAction
        {
            CANCEL = 0,
            KEEP = 1,
            BSP = 2,
            INPLAY = 1,
            SP = 2
        }

        #endregion
    }
}

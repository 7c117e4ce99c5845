/*
 * Stores a reason as a race's commentary and flags whether that reason differs from the stored
 * text.
 */
using System.Windows.Forms;
using BitFactory.Logging;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using MIVEFEN.Data;
using TBEInterfaces;



namespace SyveVo {
    public partial class BettingSystem : XtraUserControl {
        private void SetCommentary(MonitoredRaces theRace, string theReason) {
            // A repeated reason clears the flag, so it reflects only the latest call.
            if(theRace.Commentary == theReason) {
                theRace.CommentaryChanged = false;
            } else {
                theRace.Commentary = theReason;
                theRace.CommentaryChanged = true;
            }
        }
    }
}

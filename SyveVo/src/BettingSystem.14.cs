using System.Security.Cryptography;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Ionic.Zip;
using PelmeLin;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using TBEInterfaces;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;

namespace SyveVo
{
	public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Two indexes address the same race in different lists: nRace into
		/// GlobalModule.TodaysBetfairRaces for market data, nIndex into Races for status and bets.
		/// Both must be in range, as nothing here checks bounds.
		/// </summary>
		private bool IsRaceStillToBeProcessed(int nRace, int nIndex)
		{
			// Without loaded runners or market runners there is nothing to bet on, so the race is
			// skipped rather than treated as an error.
			if(GlobalModule.TodaysBetfairRaces[nRace] == null || GlobalModule.TodaysBetfairRaces[nRace].Runners == null)
				return false;
            if(GlobalModule.TodaysBetfairRaces[nRace].MarketInfo == null || GlobalModule.TodaysBetfairRaces [nRace].MarketInfo.Runners == null || 
                GlobalModule.TodaysBetfairRaces [nRace].MarketInfo.Runners.Length == 0)
                return false;
            
            // Check that the race is not having result/CLOSED set
            if(Races [nIndex].MarketStatus == TBEMarketStatus.MARKET_STATUS_RESULT || Races [nIndex].MarketStatus == TBEMarketStatus.MARKET_STATUS_CLOSED)
                return false;

            // Do not attempt to bet if race has already been in play
            if (Races[nIndex].HasBeenInPlay)
                return false;

			// Do not process race if bets have already been placed
			if(Races [nIndex].Bets != null && Races [nIndex].Bets.Count > 0)
				return false;
			
			// Do not process race if attempted bets are in place on it
			if(Races [nIndex].AttemptedBets != null && Races [nIndex].AttemptedBets.Count > 0)
				return false;
			// Every check passed: data loaded, market open, never in-play, no bets or attempts.
			return true;
		}
	}	
}

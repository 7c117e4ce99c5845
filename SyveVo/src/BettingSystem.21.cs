/*
 * Gathers bet references for a race and reports whether live odds communication is usable,
 * alongside a fixed 28-entry ladder sequence lookup. Bet collection finds the race by number, then
 * copies each bet's reference into caller-supplied lists.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using MIVEFEN.Data;


#nullable disable
namespace SyveVo
{
  public partial class BettingSystem : XtraUserControl
  {
    /// <summary>
    /// Maps ladderPos to a value rising from 1 to 7; for example, position 16 gives 3. Positions
    /// outside 0 to 27 throw IndexOutOfRangeException.
    /// </summary>
    private static int GetLP28Seq(int ladderPos)
    {
      return new int[28]
      {
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        1,
        2,
        2,
        2,
        2,
        2,
        2,
        3,
        3,
        3,
        3,
        4,
        4,
        4,
        5,
        5,
        6,
        6,
        7
      }[ladderPos];
    }

    public void GetAllBetsOnMarket(
      int nRace,
      ref List<string> AllBets,
      ref List<string> TestBets)
    {
      int raceIndexByRaceNo = this.GetRaceIndexByRaceNo(nRace);
      // An unknown race number or a race with no bets leaves both lists untouched.
      if (raceIndexByRaceNo < 0)
        return;
      if (this.Races[raceIndexByRaceNo].Bets == null || this.Races[raceIndexByRaceNo].Bets.Count == 0)
        return;
      Utils.LogDebug(this.DebugLog, string.Format("{0}: GetAllBetsOnMarket returned {1} bets!", (object) nRace, (object) this.Races[raceIndexByRaceNo].Bets.Count));
      for (int index = 0; index < this.Races[raceIndexByRaceNo].Bets.Count; ++index)
      {
        Utils.LogDebug(this.DebugLog, string.Format("{0}: GetAllBetsOnMarket - Bet Reference: {1}", (object) nRace, (object) this.Races[raceIndexByRaceNo].Bets[index].BetReference));
        // Adds to whatever the lists already hold rather than replacing it.
        AllBets.Add(this.Races[raceIndexByRaceNo].Bets[index].BetReference);
        // Test-mode bets end up in both lists.
        if (this.Races[raceIndexByRaceNo].Bets[index].TestMode)
          TestBets.Add(this.Races[raceIndexByRaceNo].Bets[index].BetReference);
      }
    }

    private bool IsLiveCommsOK()
    {
      bool flag = false;
      // Requires both a LiveOddsType below 3 and a comms problem count of zero.
      if (this.Criteria.Horses.LiveOddsType < 3 && GlobalModule.SLCommsProblemCount == 0)
        flag = true;
      return flag;
    }
  }
}

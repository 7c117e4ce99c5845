using MIVEFEN.Data;

namespace SyveVo
{
    public partial class BettingSystem
    {
        /// <summary>
        /// Shows a race's latest trackside odds on its row: the favourite's (lowest) live price,
        /// -1 while there is none, and how many live odds requests are outstanding.
        /// </summary>
        public void UpdateLiveOdds(int nRace)
        {
            int nRaceIndex = GetRaceIndexByRaceNo(nRace);
            if (nRaceIndex < 0)
                return;

            double favLiveOdds = -1.0;
            BetfairRunnerInfo[] runners = GlobalModule.TodaysBetfairRaces[nRace].Runners;
            for (int i = 0; runners != null && i < runners.Length; i++)
            {
                double odds = runners[i].TracksideOdds;
                if (!runners[i].NonRunner && odds >= 1.01 && odds <= 1000 && (favLiveOdds < 0 || odds < favLiveOdds))
                    favLiveOdds = odds;
            }
            Races[nRaceIndex].FavLiveOdds = favLiveOdds;
            Races[nRaceIndex].LiveOddsReqCount = GlobalModule.TodaysBetfairRaces[nRace].SLOddsRequested;
        }
    }
}

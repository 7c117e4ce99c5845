using System;
using System.Collections.Generic;
using PelmeLin;

namespace SyveVo
{
    /// <summary>
    /// Carries the current (unsettled) bets from one exchange call to the OnBetStatusReceived
    /// handlers.
    /// </summary>
    public class BetStatusEngineEventArgs : EventArgs
    {
        private List<TBEBet> Bets;

        public BetStatusEngineEventArgs(List<TBEBet> betDetails)
        {
            Bets = betDetails;
        }

        public List<TBEBet> GetBets()
        {
            return Bets;
        }
    }
}

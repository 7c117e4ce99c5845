/*
 * Carries the cleared bets from one ClearedBetStatusEngine call to its OnClearedBetStatusReceived
 * handlers. The list passed in is stored as is and GetBets returns that same list, so a change one
 * handler makes is seen by every later handler.
 */
using System;
using System.Collections.Generic;
using PelmeLin;

namespace SyveVo
{
    public class ClearedBetStatusEngineEventArgs: EventArgs
    {
        // **********************************************************************************************************************
        // **********************************************************************************************************************
        // ******************************************************************************** ClearedBetStatusEngine Event Arguments
        // **********************************************************************************************************************
        // **********************************************************************************************************************

        private List<TBEBet> Bets;
        public ClearedBetStatusEngineEventArgs(List<TBEBet> betDetails)
        {
            Bets = betDetails;
        }

        public List<TBEBet> GetBets()
        {
            return Bets;
        }
    }
}

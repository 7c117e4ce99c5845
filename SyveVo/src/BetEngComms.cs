/*
 * Two plain data holders with no behaviour of their own. A request carries a race number, index,
 * offset, odds setting and stake, and a response pairs a race number with an error code. The
 * parameterless constructors leave every property at zero, so the caller sets the values
 * afterwards.
 */
using System;
using SyveVo;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TBE.PluginsInterface;

namespace SyveVo
{
    public class LiveBetsRequest
    {
        public LiveBetsRequest()
        {
        }

        public LiveBetsRequest(int nRace, int nIndex, int nOffset, int nUseOdds, double dStake)
        {
            this.RaceNo = nRace;
            this.Index = nIndex;
            this.Offset = nOffset;
            // The integer nUseOdds is stored as given, so Odds holds whatever whole number the
            // caller passes.
            this.Odds = nUseOdds;
            this.Stake = dStake;
        }

        public int RaceNo { get; set; }
        public int Index { get; set; }
        public int Offset { get; set; }
        public int Odds { get; set; }
        public double Stake { get; set; }
    }

    public class LiveBetsResponse
    {
        public LiveBetsResponse()
        {
        }

        public LiveBetsResponse(int nRace, int nError)
        {
            this.RaceNo = nRace;
            this.ErrorCode = nError;
        }

        public int RaceNo { get; set; }
        public int ErrorCode { get; set; }
    }
}

using System;
using System.Collections.Generic;
using MIVEFEN.Data;
using PelmeLin;

namespace SyveVo.Tasks
{
    public class PlaceLiveBetsTask : IApiTask
    {
        public delegate void OnPlaceBetsDelegate(TBEPlaceBetsResp myResponse);
        public static event OnPlaceBetsDelegate OnPlaceBets;

        private TBEPlaceBetsRequest _Request;

        public PlaceLiveBetsTask(TBEPlaceBetsRequest myRequest)
        {
            _Request = myRequest;
        }

        /// <summary>
        /// Sends, one call a bet, each live bet of the request's race and side that has not been
        /// sent yet (its result still unchecked), and stores what the exchange returns against the
        /// bet. Listeners always hear back; a failed bet leaves its code and message in the
        /// response, and the other bets are still sent.
        /// </summary>
        public void PerformTask()
        {
            TBEPlaceBetsResp myResponse = new TBEPlaceBetsResp();
            myResponse.ErrorCode = TBEConstants.TBE_NO_ERROR;
            myResponse.ErrorMsg = string.Empty;
            myResponse.Sport = _Request.Sport;
            myResponse.RaceNo = _Request.RaceNo;
            myResponse.System = _Request.System;
            myResponse.Index = _Request.Index;
            myResponse.Offset = _Request.Offset;
            myResponse.BetType = _Request.BetType;
            myResponse.MarketID = _Request.TheRace.MarketID;

            foreach (RaceSelections theBet in _Request.TheRace.Bets.ToArray())
            {
                if (theBet.TestMode || theBet.BetType != _Request.BetType || theBet.BetResult != TBEExecutionReportStatus.NOT_CHECKED)
                    continue;

                try
                {
                    List<TBEBetResponse> theOrders;
                    TBEExecutionReportErrorCode errorCode;

                    int result = GlobalModule.TheAPI.PlaceBets(new List<TBEPlaceInstruction> { GetInstruction(theBet) }, GlobalModule.programName,
                                                              _Request.MaxMatching, _Request.Criteria.BelowMinLayOdds, out theOrders, out errorCode);
                    if (result < 0)
                    {
                        myResponse.ErrorCode = result;
                        myResponse.ErrorMsg = string.Format("{0} {1}: {2}", theBet.SelectionName, theBet.Stake, errorCode);
                    }

                    Utils.StoreBetDetails(theBet, theOrders);
                    // A live bet has its reference only now, so its BetsPlaced row is written here
                    // (the selection loop logs only the bets that already hold one).
                    Utils.LogNewBet(_Request.System, _Request.Title, _Request.TheRace.Bets.IndexOf(theBet), _Request.TheRace);
                }
                catch (Exception ex)
                {
                    Utils.LogException(string.Format("PlaceLiveBets failed ({0})", _Request.RaceNo), ex);
                    myResponse.ErrorCode = -1;
                    myResponse.ErrorMsg = ex.Message;
                }
            }

            OnPlaceBets(myResponse);
        }

        /// <summary>
        /// A BSP bet goes at the starting price, limited by its BSP max odds when it has one; any
        /// other bet is a normal bet at its odds.
        /// </summary>
        private static TBEPlaceInstruction GetInstruction(RaceSelections theBet)
        {
            TBEPlaceInstruction instruction = new TBEPlaceInstruction();
            instruction.TBEReference = Guid.NewGuid().ToString("N");
            instruction.Exchange = TBEExchangeType.UK;
            instruction.MarketId = theBet.MarketID;
            instruction.SelectionId = theBet.SelectionID;
            instruction.SelectionName = theBet.SelectionName;
            instruction.Side = (theBet.BetType == (int)TBEBetSide.Lay) ? TBEBetSide.Lay : TBEBetSide.Back;
            if (!theBet.BSP)
                instruction.BetType = TBEBetType.Normal;
            else
                instruction.BetType = (theBet.BSPMaxOdds >= 1.01) ? TBEBetType.LSP : TBEBetType.SP;
            instruction.Persistence = theBet.BetPersistence;
            instruction.Size = theBet.Stake;
            instruction.Price = theBet.Odds;
            instruction.Liability = theBet.Liability;
            instruction.PriceLimit = theBet.BSPMaxOdds;
            return instruction;
        }
    }
}

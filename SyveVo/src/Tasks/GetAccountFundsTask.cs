/*
 * Fetches the account wallet for the UK exchange and reports it through the static
 * OnGetAccountFunds event, whether or not the call worked. A successful call resets the shared
 * GlobalModule.CommsProblemCount, while a null wallet or an API error increments it, so the
 * counter tracks consecutive failures; session errors also set GlobalModule.NoSession.
 */
using BetfairNGHorses;

namespace SyveVo.Tasks
{
    public class GetAccountFundsTask : IApiTask
    {
        public delegate void OnGetAccountFundsDelegate(TBEAccountResponse tbeAccountResponse);
        public static event OnGetAccountFundsDelegate OnGetAccountFunds;

        public void PerformTask()
        {
            TBEAccountResponse myResponse = new TBEAccountResponse();

            myResponse.ErrorCode = 0;
            myResponse.ErrorMsg = string.Empty;
            myResponse.Wallet = null;

            try
            {
                myResponse.Wallet = GlobalModule.TheAPI.GetAccountFunds(PelmeLin.TBEExchangeType.UK);

                if (myResponse.Wallet != null)
                {
                    GlobalModule.CommsProblemCount = 0;
                }
                else
                {
                    Utils.LogError("GetAccountFunds returned null");
                    GlobalModule.CommsProblemCount++;
                }
            }
            catch (APINGException ex)
            {
                Utils.LogError(string.Format("GetAccountFunds returned [{0}][{1}]", ex.ErrorCode, ex.ErrorDetails));

                if (ex.ErrorCode == "INVALID_SESSION_INFORMATION" || ex.ErrorCode == "NO_SESSION")
                {
                    GlobalModule.NoSession = true;
                }

                GlobalModule.CommsProblemCount++;
            }

            // Every path that reaches here raises the event; only APINGException is caught, so any
            // other exception propagates and no event fires.
            OnGetAccountFunds(myResponse);
        }
    }
}

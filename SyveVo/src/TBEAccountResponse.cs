using PelmeLin;

namespace SyveVo
{
    /// <summary>
    /// The account funds read by GetAccountFundsTask; Wallet is null when the call failed.
    /// </summary>
    public class TBEAccountResponse
    {
        public int ErrorCode { get; set; }
        public string ErrorMsg { get; set; }
        public TBEAccountFunds Wallet { get; set; }
    }
}

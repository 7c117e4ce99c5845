// Stand-in for the vendor's subscription web service proxy (TBEAdministrationNG). No account is
// ever authenticated through it: every request is refused with status -1 (no valid subscription).
using System;
using System.Web.Services.Protocols;

namespace SyveVo.TBEAdministrationNG
{
    public class TBEAdmin : SoapHttpClientProtocol
    {
        public UserDetails AuthenticateUser4(string userName, string email)
        {
            return new UserDetails { authenticationStatus = -1, userName = userName };
        }
    }

    public class UserDetails
    {
        public int authenticationStatus { get; set; }
        public string userName { get; set; }
        public DateTime expiryDate { get; set; }
        public int numTabs { get; set; }
        public int disablePulse { get; set; }
        public string activationCode { get; set; }
    }
}

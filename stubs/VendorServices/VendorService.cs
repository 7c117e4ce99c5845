// Stand-in for Betfair's vendor web service proxy (Betfair.VendorService); the program only names
// it as the parameter type of Utils.SetVendorProxyCredentials and calls nothing on it.
using System.Web.Services.Protocols;

namespace SyveVo.Betfair.VendorService
{
    public class VendorService : SoapHttpClientProtocol
    {
    }
}

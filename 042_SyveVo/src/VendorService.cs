using System.Configuration;
using System.Web.Services.Protocols;

namespace SyveVo.Betfair.VendorService
{
    /// <summary>
    /// Proxy to Betfair's vendor web service, sending to the address in the VendorServiceURL
    /// setting. It carries no call that signs a user in.
    /// </summary>
    public class VendorService : SoapHttpClientProtocol
    {
        public VendorService()
        {
            Url = ConfigurationManager.AppSettings["VendorServiceURL"];
        }
    }
}

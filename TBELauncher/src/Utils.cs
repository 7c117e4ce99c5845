/*
 * Fetches versions.json from the update site and deserializes it into TBEVersionInfo with Json.NET
 * for MainForm's update check.
 */
using Newtonsoft.Json;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace TBELauncher
{
	public class Utils
	{
		public static bool GetVersions(out TBEVersionInfo version, out string site)
		{
			// The UpdateSite setting overrides the built-in host name; MainForm downloads
			// installers from the same host.
			site = ConfigurationManager.AppSettings["UpdateSite"] ?? "www.product-site.example";

			return GetVersionsFromSite(site, out version);
		}

		/// <summary>
		/// Returns true, with version left null, when the request, the read or the parsing throws;
		/// the request times out after 60 seconds.
		/// </summary>
		private static bool GetVersionsFromSite(string site, out TBEVersionInfo version)
		{
			bool bResult = false;
			version = null;

			try
			{
				var request = WebRequest.Create(string.Format(@"http://{0}/downloads/silent/versions.json", site)) as HttpWebRequest;
				request.Method = "GET";
				request.Timeout = 60000;

				using (var reader = new StreamReader(request.GetResponse().GetResponseStream(), System.Text.Encoding.UTF8))
				{
					try
					{
						var data = reader.ReadToEnd();

						version = JsonConvert.DeserializeObject<TBEVersionInfo>(data);
					}
					catch { bResult = true; }
					finally
					{
						reader.Close();
					}
				}
			}
			catch { bResult = true; }

			return bResult;
		}
	}
}

/*
 * Fetches a subscription record as JSON over HTTP and maps it onto Status, Tabs, Expiry, Pulse and
 * Code. GetAccountDetails builds the request address, downloads the body and hands non-empty
 * bodies to FromJSON. On download or decode failure it returns a default record with a negative
 * Status and appends the reason to a local log file.
 */
using System;
using System.Net;
using System.Configuration;
using System.IO;
using Newtonsoft.Json;
using System.Web;

namespace SyveVo
{
    public class TBEDBAccountDetails
    {
        public int Status { get; set; }
        public int Tabs { get; set; }
        public DateTime Expiry { get; set; }
        public int Pulse { get; set; }
        public string Code { get; set; }

        /// <summary>
        /// These defaults are what callers see when nothing usable arrives; Status -1 stays unless
        /// a later step overwrites it.
        /// </summary>
        public TBEDBAccountDetails()
        {
            Status = -1;
            Tabs = 2;
            Expiry = new DateTime(1900, 1, 1);
            Pulse = 1;
            Code = string.Empty;
        }

        /// <summary>
        /// Json.NET builds the object through the parameterless constructor, so fields missing from
        /// the JSON keep the defaults; if parsing throws, the default record comes back with Status
        /// -200.
        /// </summary>
        public static TBEDBAccountDetails FromJSON(string json)
        {
            TBEDBAccountDetails ad = new TBEDBAccountDetails();
            try
            {
                ad = JsonConvert.DeserializeObject<TBEDBAccountDetails>(json);
            }
            catch (Exception)
            {
                ad.Status = -200;
            }
            return ad;
        }

        public static TBEDBAccountDetails GetAccountDetails(string server, string username, bool remote = false)
        {
            // The "SubscriptionURL" appSetting is a format template where {0} is the server, {1}
            // is a script name chosen by remote, and {2} is the URL-encoded username; a built-in
            // https template is used when the key is absent.
            string webPage = string.Format(ConfigurationManager.AppSettings["SubscriptionURL"] ?? "https://{0}/{1}?username={2}", server, remote ? "is_subscribed_remote.php" : "is_subscribed_local.php", HttpUtility.UrlEncode(username));
            TBEDBAccountDetails ad = new TBEDBAccountDetails();

            try
            {
                WebClient wc = new WebClient();
                string json = wc.DownloadString(webPage);
                // An empty body or the literal text "null" is treated as no record and gives
                // Status -100.
                if (!string.IsNullOrEmpty(json) && json != "null")
                {
                    try
                    {
                        ad = TBEDBAccountDetails.FromJSON(json);
                    }
                    catch (Exception)
                    {
                        WriteAuthenticationError(string.Format("{0}\nFailed to decode. Received: {1}", webPage, json));
                        ad = new TBEDBAccountDetails();
                        ad.Status = -100;
                    }
                }
                else
                {
                    ad.Status = -100;
                    WriteAuthenticationError(string.Format("{0}\nJSON is null or empty", webPage));
                }
            }
            catch (Exception e)
            {
                // Network or HTTP failures give Status -200, with the exception messages logged
                // alongside the address.
                ad.Status = -200;
                WriteAuthenticationError(string.Format("{0}\n{1}", webPage, GetErrorMsg(e)));
            }
            return ad;
        }

        private static string GetErrorMsg(Exception e)
        {
            string errorMsg = e.Message;
            if (e.InnerException != null && !string.IsNullOrEmpty(e.InnerException.Message))
            {
                // Example: outer message "A" and inner message "B" give "A (B)"; an empty outer
                // message gives just "B".
                errorMsg = string.IsNullOrEmpty(errorMsg) ? e.InnerException.Message : string.Format("{0} ({1})", errorMsg, e.InnerException.Message);
            }
            return errorMsg;
        }

        private static void WriteAuthenticationError(string errorMsg)
        {
            try
            {
                string error = string.Format("{0:yyyyMMdd HH:mm:ss}\n{1}\n", DateTime.Now, errorMsg);
                if (!string.IsNullOrEmpty(error))
                {
                    // The relative path resolves against the current working directory; write
                    // errors are swallowed so logging never changes the returned record.
                    File.AppendAllText("auth_error.txt", error);
                }
            }
            catch
            {
            }
        }
    }
}

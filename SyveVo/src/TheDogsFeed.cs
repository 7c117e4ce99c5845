/*
 * Scrapes race results from HTML pages on a configured site. ReadFeed downloads the results index
 * page and turns each qualifying table row into a TheDogsFeedItem with date, time, course, a
 * derived MarketID and a link. Then, only for items whose MarketID is in
 * GlobalModule.OutstandingDogResults, it downloads the linked race page and fills Winner. Network
 * failures yield empty HTML, which parses to nothing. The remaining helpers parse title text and
 * <BR>-separated winner lists into date, time, course and name strings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using System.Web;
using System.Net;
using System.IO;
using PelmeLin;
using HtmlAgilityPack;
using System.Text.RegularExpressions;

namespace SyveVo
{
    /// <summary>
    /// All fields are raw strings; Winner stays null until GetRaceDetails writes it.
    /// </summary>
    public class TheDogsFeedItem
    {
        public string MarketID { get; set; }
        public string Date { get; set; }
        public string Time { get; set; }
        public string Course { get; set; }
        public string Winner { get; set; }
        public string URL { get; set; }
    }

    public class TheDogsManager
    {
        public List<TheDogsFeedItem> ReadFeed()
        {
            string rawHtmlResults = string.Empty;
            int error = 0;
            List<TheDogsFeedItem> feedItems = new List<TheDogsFeedItem>();

            rawHtmlResults = GetMeetings();
            // Parsed rows are appended to feedItems in place.
            GetMeetingDetails(rawHtmlResults, feedItems);
            if (feedItems != null)
            {
                for (int item = 0; item < feedItems.Count; item++)
                {
                    // Only outstanding races cost a second request; the others are returned with
                    // Winner null.
                    if (GlobalModule.OutstandingDogResults.Contains(feedItems[item].MarketID))
                    {
                        rawHtmlResults = GetRace(feedItems[item].URL);
                        // A result of -1 means the race page had no usable result lines, and the
                        // item's Winner is left unset.
                        error = GetRaceDetails(feedItems[item], rawHtmlResults);
                    }
                }
            }
            return feedItems;
        }

        private string GetMeetings()
        {
            string rawHtmlResults = string.Empty;
            try
            {
                // The site base address comes from appSettings with a built-in fallback; the
                // request uses a 30-second timeout and default credentials for both the request
                // and the proxy.
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create((ConfigurationManager.AppSettings["GBGBSite"] ?? "http://www.gbgb.org.uk/") + "Results.aspx");
                request.Method = "GET";
                request.Timeout = 30000;
                request.Proxy = WebRequest.DefaultWebProxy;
                request.Credentials = CredentialCache.DefaultCredentials;
                request.Proxy.Credentials = CredentialCache.DefaultCredentials;

                using (StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    rawHtmlResults = sr.ReadToEnd();
                    sr.Close();
                }
            }
            catch (Exception ex)
            {
                (ex as WebException)?.Response?.Close();
            }
            // Any failure returns an empty string; a WebException's response is closed first so
            // the connection is released.
            return rawHtmlResults;
        }

        private void GetMeetingDetails(string rawHTML, List<TheDogsFeedItem> feedItems)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(rawHTML);
            // Rows of both classes are collected, all normal rows first and then alternate rows,
            // so list order is not page order.
            GetFeedItems(doc, "//tr[@class='rgRow']", feedItems);
            GetFeedItems(doc, "//tr[@class='rgAltRow']", feedItems);
        }

        static void GetFeedItems(HtmlDocument doc, string xpath, List<TheDogsFeedItem> feedItems)
        {
            HtmlNodeCollection results = doc.DocumentNode.SelectNodes(xpath);
            // HtmlAgilityPack's SelectNodes gives null when nothing matches, which happens for an
            // empty page.
            if (results == null) return;
            foreach (HtmlNode itemNode in results)
            {
                HtmlNodeCollection nodes = itemNode.SelectNodes("td");
                // Rows with fewer than six cells are skipped; cell 0 is the course, 2 the date, 3
                // the time and 5 the link.
                if (nodes.Count >= 6)
                {
                    TheDogsFeedItem feedItem = new TheDogsFeedItem();
                    string date = nodes[2].InnerText.Trim();
                    // Reorders day, month and year by fixed positions, e.g. DD/MM/YYYY becomes
                    // YYYY-MM-DD; date text shorter than 10 characters throws here.
                    feedItem.Date = string.Format("{0}-{1}-{2}", date.Substring(6, 4), date.Substring(3, 2), date.Substring(0, 2));
                    feedItem.Time = nodes[3].InnerText;
                    feedItem.Course = nodes[0].InnerText;
                    // ReadFeed fetches a race only when this key matches an entry in
                    // GlobalModule.OutstandingDogResults, so both must be derived the same way.
                    feedItem.MarketID = Utils.GetShortName(string.Format("{0}{1}{2}", feedItem.Date, feedItem.Time, feedItem.Course));
                    feedItem.URL = GetURL(nodes[5]);
                    feedItems.Add(feedItem);
                }
            }
        }

        static string GetURL(HtmlNode node)
        {
            // Uses the first anchor that has an href and appends that href directly to the site
            // base; a cell with no link gives an empty URL.
            HtmlNodeCollection links = node.SelectNodes("a[@href]");
            if (links != null)
            {
                return string.Format("{0}{1}", ConfigurationManager.AppSettings["GBGBSite"] ?? "http://www.gbgb.org.uk/", links[0].Attributes["href"].Value);
            }
            return string.Empty;
        }

        private string StripHTML(string htmlString)
        {
            // The lazy match removes each <...> tag, including tags that span lines, and keeps the
            // text between tags.
            string pattern = @"<(.|\n)*?>";
            return Regex.Replace(htmlString, pattern, string.Empty);
        }

        private string GetRace(string sURL)
        {
            string rawHtmlResults = string.Empty;
            try
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(sURL);
                request.Method = "GET";
                // The timeout is GlobalModule.BFTimeout plus 20000 ms; unlike GetMeetings,
                // credentials are set only when NoProxyCredentials is false.
                request.Timeout = GlobalModule.BFTimeout + 20000;
                request.Proxy = WebRequest.DefaultWebProxy;
                if (!GlobalModule.NoProxyCredentials)
                {
                    request.Credentials = CredentialCache.DefaultCredentials;
                    request.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }
                using (StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    rawHtmlResults = sr.ReadToEnd();
                    sr.Close();
                }
            }
            catch (Exception ex)
            {
                (ex as WebException)?.Response?.Close();
            }
            return rawHtmlResults;
        }

        private int GetRaceDetails(TheDogsFeedItem raceDetails, string rawHTML)
        {
            int error = 0;
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(rawHTML);
            // Result lines are the matching lists inside the results block; if there are none, -1
            // is returned and Winner is untouched.
            HtmlNodeCollection resultlines = doc.DocumentNode.SelectNodes("//div[@class='resultsBlock']/ul[@class='contents line1']");
            if (resultlines == null) return -1;
            string sWinners = string.Empty;
            foreach (HtmlNode lineItem in resultlines)
            {
                HtmlNode fin = lineItem.SelectSingleNode("li[@class='first essential fin']");
                HtmlNode name = lineItem.SelectSingleNode("li[@class='essential greyhound']");
                HtmlNode trap = lineItem.SelectSingleNode("li[@class='trap']");
                // All three cells are required; a line missing any of them sets error, and then
                // Winner is not written at all, even though the remaining lines are still scanned.
                if (name != null && trap != null && fin != null)
                {
                    // Only lines whose finish text parses to a positive number are included.
                    if (Utils.GetInt(fin.InnerText.Trim(), 0) > 0)
                    {
                        string sWinner = string.Format("{0}. {1}", trap.InnerText.Trim(), name.InnerText.Trim());
                        // Entries are joined in page order, e.g. trap 3 "Alpha" then trap 1 "Beta"
                        // gives "3. Alpha, 1. Beta".
                        sWinners = sWinners == string.Empty ? sWinner : string.Format("{0}, {1}", sWinners, sWinner);
                    }
                }
                else
                {
                    error = - 1;
                }
            }
            if (error == 0)
            {
                raceDetails.Winner = sWinners;
            }
            return error;
        }

        private void GetRaceDateTimeAndCourse(string sData, out string sDate, out string sTime, out string sCourse)
        {
            sDate = string.Empty;
            sTime = string.Empty;
            sCourse = string.Empty;
            // Trace: CDATA text "HHMM at Course (DD/MM/YYYY) - Latest Racing Results" loses its
            // wrapper and suffix, then " at " and " (" become "|", leaving
            // "HHMM|Course|DD/MM/YYYY".
            sData = sData.Replace("<![CDATA[", "");
            sData = sData.Replace(") - Latest Racing Results]]>", "");
            sData = sData.Replace(") (", "|");
            sData = sData.Replace(" (", "|");
            sData = sData.Replace(" at ", "|");
            sData = sData.Replace(")", "");
            sData = sData.Replace("(", "");
            string[] sParts = sData.Split('|');
            // Date is reordered to YYYY-MM-DD and the time HHMM becomes HH:MM; input that splits
            // into fewer than three parts throws here.
            sDate = string.Format("{0}-{1}-{2}", sParts[2].Substring(6, 4), sParts[2].Substring(3, 2), sParts[2].Substring(0, 2));
            sTime = string.Format("{0}:{1}", sParts[0].Substring(0, 2), sParts[0].Substring(2, 2));
            sCourse = sParts[1];
        }

        private string GetWinners(string sWin)
        {
            string sWinners = string.Empty;
            sWin = sWin.Replace("<BR>", "|");
            string[] sParts = sWin.Split('|');
            // The piece before the first <BR> and the piece after the last one are skipped, as are
            // non-finishers.
            for (int i = 1; i < sParts.Length - 1; i++)
            {
                if (!sParts[i].Contains("DNF.") && !sParts[i].Contains("Non Runner."))
                {
                    // Example: "X<BR>1. Alpha<BR>2. Beta<BR>Y" builds ", Alpha, Beta" here.
                    sWinners = sWinners + ", " + StripNumber(sParts[i]);
                }
            }
            // Substring(1) drops the leading comma and Trim drops the space, giving "Alpha, Beta".
            if (sWinners != string.Empty) sWinners = sWinners.Substring(1);
            return sWinners.Trim();
        }

        private string StripNumber(string sInput)
        {
            // Removes every digit and dot anywhere in the text, not only a leading number, e.g.
            // "1. Alpha" becomes "Alpha".
            string pattern = @"[0-9]*\.*";
            return Regex.Replace(sInput.Trim(), pattern, string.Empty).Trim();
        }
    }
}

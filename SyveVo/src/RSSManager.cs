/*
 * Downloads an RSS feed for the race at index nRace and turns each item element into an
 * RSSFeedItem. It also builds a plain-text summary of title, link and raw winner text in sXML.
 * GlobalModule.RSSCommsProblemCount is reset to zero on success and raised by one on any failure.
 * Failures are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Xml;

#nullable disable
namespace SyveVo;

public class RSSManager
{
  public List<RSSFeedItem> ReadFeed(int nRace, string url, out string sXML)
  {
    sXML = string.Empty;
    List<RSSFeedItem> feedItem = new List<RSSFeedItem>();
    HttpWebRequest httpWebRequest = (HttpWebRequest) WebRequest.Create(url);
    httpWebRequest.Timeout = GlobalModule.RSSTimeout;
    httpWebRequest.Proxy = WebRequest.DefaultWebProxy;
    if (!GlobalModule.NoProxyCredentials)
    {
      httpWebRequest.Credentials = (ICredentials) CredentialCache.DefaultCredentials;
      httpWebRequest.Proxy.Credentials = (ICredentials) CredentialCache.DefaultCredentials;
    }
    using (DataSet dataSet = new DataSet())
    {
      try
      {
        // DTDs are ignored and no resolver is set, so the parser fetches no external documents
        // while reading the feed.
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.DtdProcessing = DtdProcessing.Ignore;
        settings.XmlResolver = (XmlResolver) null;
        using (WebResponse response = httpWebRequest.GetResponse())
        using (XmlReader reader = XmlReader.Create(response.GetResponseStream(), settings))
          dataSet.ReadXml(reader);
        if (dataSet.Tables != null && dataSet.Tables["item"] != null && dataSet.Tables["item"].Rows != null)
        {
          // Columns are read by position: 0 title, 1 link, 2 winner text, 3 numeric item ID.
          foreach (DataRow row in (InternalDataCollectionBase) dataSet.Tables["item"].Rows)
          {
            RSSFeedItem rssFeedItem = new RSSFeedItem();
            rssFeedItem.Title = Convert.ToString(row[0]);
            rssFeedItem.RSSLink = Convert.ToString(row[1]);
            // The winner is the text between the first and second colon. For example, "Winners:
            // Name" yields " Name", which is passed through RemoveBrackets and trimmed. For sport
            // 2 a runner number is also added.
            string[] strArray = Convert.ToString(row[2]).Split(':');
            rssFeedItem.Winner = GlobalModule.TodaysBetfairRaces[nRace].Sport != 2 ? Utils.RemoveBrackets(strArray[1]).Trim() : Utils.AddRunnerNumber(nRace, Utils.RemoveBrackets(strArray[1]).Trim());
            rssFeedItem.ItemID = Convert.ToInt32(row[3]);
            feedItem.Add(rssFeedItem);
            if (sXML == string.Empty)
              sXML = $"Title:{rssFeedItem.Title}\nLink:{rssFeedItem.RSSLink}\nWinners:{Convert.ToString(row[2])}";
            else
              sXML = $"{sXML}\nTitle:{rssFeedItem.Title}\nLink:{rssFeedItem.RSSLink}\nWinners:{Convert.ToString(row[2])}";
          }
        }
        GlobalModule.RSSCommsProblemCount = 0;
      }
      catch (Exception ex)
      {
        (ex as WebException)?.Response?.Close();
        Utils.LogException($"ReadFeed failed for {url} - Timeout: {httpWebRequest.Timeout}", ex);
        ++GlobalModule.RSSCommsProblemCount;
      }
    }
    // After a failure, the list holds whatever items were parsed before it, possibly none.
    return feedItem;
  }
}

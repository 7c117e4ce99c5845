using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Xml;

#nullable disable
namespace SyveVo;

/// <summary>
/// Reads the Australian results feed into one result a race, keyed by the item's ID.
/// </summary>
public class AusRSSManager
{
  /// <summary>
  /// Always returns a list, never null. Any failure is logged and gives whatever items were read
  /// before it. sXML lists the items read, as RSSManager does.
  /// </summary>
  public List<TheDogsFeedItem> ReadFeed(string url, out string sXML)
  {
    sXML = string.Empty;
    List<TheDogsFeedItem> feedItems = new List<TheDogsFeedItem>();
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
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.DtdProcessing = DtdProcessing.Ignore;
        settings.XmlResolver = (XmlResolver) null;
        using (WebResponse response = httpWebRequest.GetResponse())
        using (XmlReader reader = XmlReader.Create(response.GetResponseStream(), settings))
          dataSet.ReadXml(reader);
        if (dataSet.Tables["item"] != null)
        {
          // Columns are read by position, as in RSSManager: title, link, winners text, ID. The
          // winners are the text after the first colon.
          foreach (DataRow row in (InternalDataCollectionBase) dataSet.Tables["item"].Rows)
          {
            TheDogsFeedItem item = new TheDogsFeedItem();
            item.Course = Convert.ToString(row[0]);
            item.URL = Convert.ToString(row[1]);
            string[] strArray = Convert.ToString(row[2]).Split(':');
            item.Winner = Utils.RemoveBrackets(strArray[strArray.Length - 1]).Trim();
            item.MarketID = Convert.ToString(row[3]);
            feedItems.Add(item);
            sXML = $"{sXML}Title:{item.Course}\nLink:{item.URL}\nWinners:{Convert.ToString(row[2])}\n";
          }
        }
      }
      catch (Exception ex)
      {
        (ex as WebException)?.Response?.Close();
        Utils.LogException($"ReadFeed failed for {url} - Timeout: {httpWebRequest.Timeout}", ex);
      }
    }
    return feedItems;
  }
}

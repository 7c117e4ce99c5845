/*
 * Downloads an RSS results feed over HTTP, loads it into a DataSet and turns each row of its item
 * table into a feed item holding date, time, course, a market ID and a winner list. ReadFeed makes
 * the request and walks the rows. GetRaceDateTimeAndCourse splits the first column's title text,
 * and GetWinners splits the second column on <BR> with StripNumber removing finishing numbers.
 * Errors are logged rather than thrown, so callers get whatever list was built before a failure.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.IO;
using System.Data;
using System.Text.RegularExpressions;
using System.Xml;


using BHARSSFeedItem = SyveVo.TheDogsFeedItem;

namespace SyveVo
{
    public class BHARSSManager
    {
        // ****************************************************************************************************************************
        // ****************************************************************************************************************************
        // ******************************************************************************************************* OfficialRSS Manager
        // ****************************************************************************************************************************
        // ****************************************************************************************************************************
        #region OfficialRSS Manager
        public List<BHARSSFeedItem> ReadFeed(string url, out string sXML)
        {
            // Returns the parsed items and, through sXML, a text dump of the loaded DataSet; a
            // failed request gives an empty list and an empty sXML.
            string feed = string.Empty;
            sXML = string.Empty;
            List<BHARSSFeedItem> newData = new List<BHARSSFeedItem>();
            HttpWebRequest ServerRequest;
            ServerRequest = (HttpWebRequest)WebRequest.Create(url);
            // The request allows the configured GlobalModule.BFTimeout plus a further 20,000 ms.
            ServerRequest.Timeout = GlobalModule.BFTimeout + 20000;
            ServerRequest.Method = "GET";
            ServerRequest.Proxy = WebRequest.DefaultWebProxy;
            // Unless NoProxyCredentials is set, the process's default credentials are sent to both
            // the server and the default proxy.
            if (!GlobalModule.NoProxyCredentials)
            {
                ServerRequest.Credentials = CredentialCache.DefaultCredentials;
                ServerRequest.Proxy.Credentials = CredentialCache.DefaultCredentials;
            }

            try
            {
                using (StreamReader reader = new StreamReader(ServerRequest.GetResponse().GetResponseStream(), Encoding.UTF8))
                {
                    feed = reader.ReadToEnd();
                    reader.Close();
                }
                // We need to change the context of the url so as to get even handling in the parsing
                feed = feed.Replace("<link>http://www.britishhorseracing.com</link>", "<linkA>http://www.britishhorseracing.com</linkA>");
                // Encoding.ASCII writes any character outside ASCII as '?', so the XML that is
                // parsed holds only ASCII text.
                MemoryStream stream = new MemoryStream(Encoding.ASCII.GetBytes(feed));
                using (DataSet rSS = new DataSet())
                {
                    try
                    {
                        // DTDs are ignored and no resolver is set, so reading the feed fetches no
                        // external entities or schemas.
                        XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                        using (XmlReader xmlReader = XmlReader.Create(stream, readerSettings))
                        {
                            rSS.ReadXml(xmlReader);
                        }
                        // sXML is assigned before the rows are read, so it stays filled even if a
                        // later row throws.
                        sXML = Utils.OutputDataSet(rSS);
                        if (rSS.Tables != null)
                        {
                            if (rSS.Tables["item"] != null)
                            {
                                if (rSS.Tables["item"].Rows != null)
                                {
                                    // Columns are read by position, dr[0] as the title and dr[1]
                                    // as the result text, so the column order DataSet.ReadXml
                                    // infers from the element order matters.
                                    foreach (DataRow dr in rSS.Tables["item"].Rows)
                                    {
                                        BHARSSFeedItem newMI = new BHARSSFeedItem();
                                        string rDate = string.Empty;
                                        string rTime = string.Empty;
                                        string rCourse = string.Empty;
                                        // A title without the expected parts throws here; the
                                        // catch below then ends the loop, keeping the rows already
                                        // added and dropping the rest.
                                        GetRaceDateTimeAndCourse(Convert.ToString(dr[0]), out rDate, out rTime, out rCourse);
                                        newMI.Date = rDate;
                                        newMI.Time = rTime;
                                        newMI.Course = rCourse;
                                        newMI.MarketID = Utils.GetShortName(string.Format("{0}{1}{2}", newMI.Date, newMI.Time, newMI.Course));
                                        newMI.Winner = GetWinners(Convert.ToString(dr[1]));
                                        newData.Add(newMI);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception xcp1)
                    {
                        Utils.LogException("ReadFeed failed", xcp1);
                    }
                }
            }
            catch (Exception xcp)
            {
                (xcp as WebException)?.Response?.Close();
                Utils.LogException("ReadFeed failed", xcp);
            }
            return newData;
        }

        /// <summary>
        /// Parses a title of the form HHmm at Course (dd/MM/yyyy), wrapped in CDATA and the results
        /// suffix. After the replacements it reads HHmm|Course|dd/MM/yyyy, giving sDate yyyy-MM-dd
        /// from characters 6-9, 3-4 and 0-1 of the third part, sTime HH:mm from the first four
        /// characters, and the course unchanged.
        /// </summary>
        private void GetRaceDateTimeAndCourse(string sData, out string sDate, out string sTime, out string sCourse)
        {
            sDate = string.Empty;
            sTime = string.Empty;
            sCourse = string.Empty;
            // Expected Time (dd/MM/yyyy) Course - Latest Racing Results
            sData = sData.Replace("<![CDATA[", "");
            sData = sData.Replace(") - Latest Racing Results]]>", "");
            // Separators that contain brackets become '|' before the remaining lone brackets are
            // deleted; in the other order these patterns would no longer be found.
            sData = sData.Replace(") (", "|");
            sData = sData.Replace(" (", "|");
            sData = sData.Replace(" at ", "|");
            sData = sData.Replace(")", "");
            sData = sData.Replace("(", "");
            string[] sParts = sData.Split('|');
            sDate = string.Format("{0}-{1}-{2}", sParts[2].Substring(6, 4), sParts[2].Substring(3, 2), sParts[2].Substring(0, 2));
            sTime = string.Format("{0}:{1}", sParts[0].Substring(0, 2), sParts[0].Substring(2, 2));
            sCourse = sParts[1];
        }

        /// <summary>
        /// Splits on &lt;BR&gt; and skips the first and last pieces: 'Result&lt;BR&gt;1.
        /// Alpha&lt;BR&gt;2. Beta&lt;BR&gt;' gives Result, 1. Alpha, 2. Beta and an empty piece, so
        /// this returns 'Alpha, Beta'. Pieces marked DNF. or Non Runner. are left out, and fewer
        /// than three pieces give an empty string.
        /// </summary>
        private string GetWinners(string sWin)
        {
            string sReturn = string.Empty;
            sWin = sWin.Replace("<BR>", "|");
            string[] sWinners = sWin.Split('|');
            for (int i = 1; i < sWinners.Length - 1; i++)
            {
                if (!sWinners[i].Contains("DNF.") && !sWinners[i].Contains("Non Runner."))
                {
                    sReturn += string.Format(", {0}", StripNumber(sWinners[i]));
                }
            }
            if (sReturn != string.Empty)
            {
                // Drops the leading comma. For ", A, B" this gives " A, B"
                // and then "A, B" after the trim.
                sReturn = sReturn.Substring(1);
            }
            return sReturn.Trim();
        }

        private string StripNumber(string sInput)
        {
            // The pattern matches digits followed by dots, so every digit and dot in the text is
            // removed, not just a leading number: '1. Alpha' becomes 'Alpha'.
            string pattern = "[0-9]*\\.*";
            string strout = Regex.Replace(sInput.Trim(), pattern, string.Empty);
            return strout.Trim();
        }
        #endregion
    }
}

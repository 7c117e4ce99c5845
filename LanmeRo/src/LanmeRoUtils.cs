using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Web;
using Newtonsoft.Json;

namespace LanmeRo
{
   public static class LanmeRoUtils
   {

      /// <summary>
      /// Looks up userName at the members endpoint and returns the outcome through the out values:
      /// 1 when the first member returned holds membership id 39321, -1 when no member is returned
      /// or reading the reply throws, -98 when the fetch returns nothing, -99 for other exceptions,
      /// and 0 otherwise.
      /// </summary>
      public static void IsUserSubscribed(string userName, out int authenticated, out DateTime expiryDate, out string errorMsg)
      {
         // Callers get these defaults on every path except success, which alone changes
         // expiryDate.
         errorMsg = String.Empty;
         authenticated = 0;
         expiryDate = new DateTime(1900, 1, 1);

            try
            {

               // The configured URL, or the fallback, needs a {0} slot to take the URL-encoded
               // user name.
               string rawData = GetWebFile(string.Format(ConfigurationManager.AppSettings["LanmeRoMembersURL"] ?? "https://members.example/wp-json/mp/v1/members?search={0}",HttpUtility.UrlEncode(userName)));

               // GetWebFile returns an empty string when the request throws, so an empty reply is
               // reported as a timeout.
               if (!String.IsNullOrEmpty(rawData))
               {
                try
                {
                  List<MemberpressMember> memberlist = JsonConvert.DeserializeObject<List<MemberpressMember>>(rawData);

                  if (memberlist != null && memberlist.Count > 0)
                  {
                     // When the member has a null membership list, authenticated stays 0 and
                     // errorMsg stays empty.
                     if (memberlist[0].active_memberships != null)
                     {
                        int found = -1;
                        // The loop condition stops at the first match, so found keeps the lowest
                        // matching index.
                        for (int i = 0; found == -1 && i < memberlist[0].active_memberships.Count; i++)
                        {
                           if (memberlist[0].active_memberships[i].id == 39321)
                              found = i;
                        }
                        if (found >= 0)
                        {
                           // The reported expiry is fixed and is not read from the reply.
                           expiryDate = new DateTime(2037, 1, 1);
                           authenticated = 1;
                        }
                        else
                        {
                           errorMsg = "Subscription expired";
                        }
                     }
                  }
                  else
                  {
                     errorMsg = "Membership not located";
                     authenticated = -1;
                  }
                }
                catch (Exception)
                {
                  errorMsg = "Invalid response";
                  authenticated = -1;
                }
               
               }
               else
               {
                  errorMsg = "Timed out";
                  authenticated = -98;
               }
            }
            catch (Exception)
            {
               errorMsg = "Invalid response";
               authenticated = -99;

            }
      }

      /// <summary>
      /// Sends one GET with the API key header and returns the whole body, or an empty string if
      /// the request or the read throws.
      /// </summary>
      private static string GetWebFile(string url)
      {
         string rawData = string.Empty;

         // create a cookie container which will automatically be augmented 
         // by the server responses (e.g., session id).
         CookieContainer cookieContainer = new CookieContainer();

         // create the http request
         HttpWebRequest http = (HttpWebRequest)WebRequest.Create(url);

         http.CookieContainer = cookieContainer;
         http.Headers.Add("MEMBERPRESS-API-KEY: <api-key>");

         try
         {
            // Disposing the reader also closes the response stream.
            using (StreamReader responseReader = new StreamReader(http.GetResponse().GetResponseStream()))
            {
               rawData = responseReader.ReadToEnd();
            }
         }
         catch
         {

         }
         
         return rawData;
      }
   }
}

// STAND-IN, not the real servers. One local HTTP server standing in for the outside web servers the programs talk to:
// the vendor's subscription server (always refuses), ipinfo.io, the update server and pages/feeds (files from the data
// folder), and Betfair's identity SSO and Exchange API-NG JSON-RPC endpoints (Exchange.cs).
// Start: mono bin/StandInServer.exe --port 8765 --data <folder>   (--port 0 picks a free port; the first stdout line
// is "Listening on http://127.0.0.1:PORT/").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    internal static class Program
    {
        static string dataRoot;
        static Exchange exchange;

        static int Main(string[] args)
        {
            int port = 8765;
            dataRoot = Directory.GetCurrentDirectory();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") dataRoot = Path.GetFullPath(args[i + 1]);
            }
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            exchange = new Exchange(Path.Combine(dataRoot, "markets.json"));

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            Console.WriteLine("Listening on http://127.0.0.1:{0}/ data {1}", port, dataRoot);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            string path = req.Url.AbsolutePath;
            Console.WriteLine("{0:HH:mm:ss.fff} {1} {2}", DateTime.UtcNow, req.HttpMethod, req.Url.PathAndQuery);
            int status = 200;
            string type = "application/json";
            byte[] body;
            try
            {
                string text = null;
                if (path.EndsWith("/is_subscribed_local.php") || path.EndsWith("/is_subscribed_remote.php"))
                {
                    // A licence server: every user gets "no valid subscription" (TBEDBAccountDetails.FromJSON).
                    text = JsonConvert.SerializeObject(new { Status = -1, Tabs = 2, Expiry = "1900-01-01T00:00:00", Pulse = 1, Code = "" });
                }
                else if (path.EndsWith("/wp-json/mp/v1/members"))
                {
                    // A membership server (plug-in LanmeRo): nobody is a member, so the search finds no one.
                    text = "[]";
                }
                else if (path == "/json")
                {
                    // ipinfo.io/json answers a private or loopback address with the address and "bogon".
                    IPAddress ip = req.RemoteEndPoint.Address;
                    text = IPAddress.IsLoopback(ip) || ip.ToString().StartsWith("10.") || ip.ToString().StartsWith("192.168.")
                        ? JsonConvert.SerializeObject(new { ip = ip.ToString(), bogon = true })
                        : JsonConvert.SerializeObject(new { ip = ip.ToString() });
                }
                else if (path.StartsWith("/api/"))
                {
                    string form = req.HttpMethod == "POST" ? Read(req) : "";
                    text = exchange.Identity(path.Substring(5), HttpUtility.ParseQueryString(form), req.Headers["X-Application"], req.Headers["X-Authentication"]);
                }
                else if (path.StartsWith("/exchange/") && path.EndsWith("/json-rpc/v1") && req.HttpMethod == "POST")
                {
                    string service = path.Split('/')[2];
                    text = exchange.JsonRpc(service, Read(req), req.Headers["X-Application"], req.Headers["X-Authentication"]);
                }
                else if (path.StartsWith("/control/"))
                {
                    text = exchange.Control(path.Substring(9), req.QueryString);
                    if (text == null) { status = 404; text = "{\"error\":\"unknown market, runner or control\"}"; }
                }
                else if (req.HttpMethod == "PUT")
                {
                    // An upload (the program's debug logs) is kept in the data folder under its path.
                    string file = Path.GetFullPath(Path.Combine(dataRoot, Uri.UnescapeDataString(path).TrimStart('/')));
                    if (!file.StartsWith(dataRoot)) { status = 403; text = "{}"; }
                    else
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        using (FileStream fs = System.IO.File.Create(file)) req.InputStream.CopyTo(fs);
                        status = 201; text = "{}";
                    }
                }
                if (text != null) body = Encoding.UTF8.GetBytes(text);
                else body = File(path, req.Url.Query, ref status, ref type);
            }
            catch (Exception e)
            {
                status = 500;
                type = "text/plain";
                body = Encoding.UTF8.GetBytes(e.ToString());
                Console.WriteLine(e);
            }
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = type;
                ctx.Response.ContentLength64 = body.Length;
                if (req.HttpMethod != "HEAD") ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        static string Read(HttpListenerRequest req)
        {
            using (StreamReader sr = new StreamReader(req.InputStream, Encoding.UTF8)) return sr.ReadToEnd();
        }

        static readonly Dictionary<string, string> types = new Dictionary<string, string>
        {
            { ".json", "application/json" }, { ".txt", "text/plain; charset=utf-8" }, { ".csv", "text/csv" },
            { ".xml", "text/xml; charset=utf-8" }, { ".rss", "text/xml; charset=utf-8" },
            { ".png", "image/png" }, { ".jpg", "image/jpeg" }, { ".gif", "image/gif" }, { ".exe", "application/octet-stream" },
        };

        /// <summary>
        /// Any other GET path is served from the data folder: /a/b -> DATA/a/b, a folder -> its index.html. A file named
        /// after the path and its query (DATA/a/b_k_v_k2_v2, every character but letters, digits, '.' and '-' made '_')
        /// is served first, so one path can give different answers per query (e.g. RSS.aspx per marketID).
        /// </summary>
        static byte[] File(string path, string query, ref int status, ref string type)
        {
            string file = Path.GetFullPath(Path.Combine(dataRoot, Uri.UnescapeDataString(path).TrimStart('/')));
            if (!file.StartsWith(dataRoot)) file = dataRoot + "/-";
            if (query.Length > 1)
            {
                string variant = file + "_" + new string(query.Substring(1).Select(c => char.IsLetterOrDigit(c) || c == '.' || c == '-' ? c : '_').ToArray());
                if (System.IO.File.Exists(variant)) file = variant;
            }
            if (Directory.Exists(file)) file = Path.Combine(file, "index.html");
            if (!System.IO.File.Exists(file))
            {
                status = 404;
                type = "text/plain";
                return Encoding.UTF8.GetBytes("Not found");
            }
            if (!types.TryGetValue(Path.GetExtension(file).ToLowerInvariant(), out type)) type = "text/html; charset=utf-8";
            return System.IO.File.ReadAllBytes(file);
        }
    }
}

// Test helper for the stand-in server (stubs/StandInServer, a stand-in for Betfair, the subscription, update and page
// servers): starts bin/StandInServer.exe on a free port with a data folder and stops it again.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace StandIn
{
    /// <summary>
    /// using (StandInProcess server = StandInProcess.Start()) { ... server.BaseUrl ... server.Control("settle?marketId=1.300000001&amp;winner=1001"); }
    /// Runs bin/StandInServer.exe (under mono on Mono) with --port 0 and the data folder (default tests/data/standin),
    /// reads the chosen port from its first output line, keeps the request log and kills the process on Dispose.
    /// </summary>
    public sealed class StandInProcess : IDisposable
    {
        readonly Process process;
        readonly StringBuilder log = new StringBuilder();

        /// <summary>"http://127.0.0.1:PORT", no trailing slash.</summary>
        public string BaseUrl { get; private set; }

        public string Log { get { lock (log) return log.ToString(); } }

        StandInProcess(Process process, string baseUrl)
        {
            this.process = process;
            BaseUrl = baseUrl;
        }

        /// <summary>The checkout root: the first folder above the test's output folder that holds stubs/StandInServer.</summary>
        public static string RepoRoot()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "stubs", "StandInServer"))) dir = dir.Parent;
            if (dir == null) throw new DirectoryNotFoundException("stubs/StandInServer not found above " + AppDomain.CurrentDomain.BaseDirectory);
            return dir.FullName;
        }

        public static StandInProcess Start(string dataFolder = null)
        {
            string root = RepoRoot();
            string exe = Path.Combine(root, "bin", "StandInServer.exe");
            string args = string.Format("--port 0 --data \"{0}\"", dataFolder ?? Path.Combine(root, "tests", "data", "standin"));
            bool mono = Type.GetType("Mono.Runtime") != null;
            ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + args : args)
            {
                UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true
            };
            Process p = Process.Start(psi);
            string first = p.StandardOutput.ReadLine();    // "Listening on http://127.0.0.1:PORT/ data FOLDER"
            if (first == null || !first.StartsWith("Listening on "))
            {
                try { p.Kill(); } catch (Exception) { }
                throw new InvalidOperationException("StandInServer did not start: " + first);
            }
            StandInProcess server = new StandInProcess(p, first.Split(' ')[2].TrimEnd('/'));
            new Thread(() =>
            {
                string line;
                while ((line = p.StandardOutput.ReadLine()) != null) lock (server.log) server.log.AppendLine(line);
            }) { IsBackground = true }.Start();
            return server;
        }

        /// <summary>Sends a control request, e.g. "settle?marketId=1.300000001&amp;winner=1001" or "dropSessions".</summary>
        public string Control(string request)
        {
            using (WebClient wc = new WebClient()) return wc.DownloadString(BaseUrl + "/control/" + request);
        }

        public void Dispose()
        {
            try
            {
                if (!process.HasExited) process.Kill();
                process.WaitForExit(5000);
            }
            catch (Exception) { }
            process.Dispose();
        }
    }
}

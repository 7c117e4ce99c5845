using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using TBELauncher;

namespace LauncherTests
{
	/// <summary>
	/// Runs TBELauncher as it is started, from a folder of its own (its StartupPath), against the stand-in
	/// server. This exe is copied beside it and runs its Main, answering each dialog in turn.
	/// </summary>
	public static class LauncherRun
	{
		internal static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
		internal static readonly string Root = Path.GetFullPath(Path.Combine(Bin, "..", "..", ".."));

		internal static readonly string Temp = Path.Combine(Path.GetTempPath(), "LauncherTests" + Process.GetCurrentProcess().Id);

		public static string NewFolder()
		{
			string dir = Path.Combine(Temp, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>A launcher folder: the launcher, TheBetEngine.exe (the installer stand-in, which logs how it was started) and the database made from its schema.</summary>
		public static string Folder(string site)
		{
			string dir = NewFolder();
			foreach (string file in Directory.GetFiles(Bin).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe")))
			{
				File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			}
			File.Copy(Path.Combine(Bin, "InstallerStandIn.exe"), Path.Combine(dir, "TheBetEngine.exe"));
			File.WriteAllText(Path.Combine(dir, "LauncherTests.exe.config"), File.ReadAllText(Path.Combine(Bin, "TBELauncher.exe.config")).Replace("www.product-site.example", site));
			Directory.CreateDirectory(Path.Combine(dir, "Logs"));
			using (var con = new SqliteConnection($"Data Source={Path.Combine(dir, "TheBetEngine.mdb")}"))
			{
				con.Open();
				new SqliteCommand(File.ReadAllText(Path.Combine(Root, "SyveVo", "Database", "TheBetEngine.sql")), con).ExecuteNonQuery();
			}
			return dir;
		}

		/// <summary>Starts the launcher in dir with user/password/account; returns its exit code, the dialogs it showed and what it started (waiting for `started` lines).</summary>
		public static (int Exit, string Shown, string[] Started) Launch(string dir, string answers, int started)
		{
			Process p = Start(Path.Combine(dir, "LauncherTests.exe"), $"\"{answers}\" u p a", dir);
			if (!p.WaitForExit(60000))
			{
				p.Kill();
			}
			string shown = p.StandardOutput.ReadToEnd();
			string log = Path.Combine(dir, "InstallerStandIn.log");
			for (int i = 0; i < 100 && (File.Exists(log) ? File.ReadAllLines(log).Length : 0) < started; i++)
			{
				Thread.Sleep(100);
			}
			Thread.Sleep(300);
			return (p.ExitCode, shown, File.Exists(log) ? File.ReadAllLines(log).Select(l => l.Trim()).ToArray() : new string[0]);
		}

		internal static Process Start(string exe, string args, string dir)
		{
			var psi = new ProcessStartInfo("mono", $"\"{exe}\" {args}") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			return Process.Start(psi);
		}

		/// <summary>args[0]: the answers, comma separated DialogResult names ("Ignore" first ticks "Ignore this update"); the rest go to the launcher.</summary>
		[STAThread]
		static void Main(string[] args)
		{
			var answers = new Queue<string>(args[0].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
			var seen = new HashSet<Form>();
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !seen.Contains(f)).ToList())
				{
					seen.Add(f);
					object text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f)
						?? typeof(MainForm).Assembly.GetType("TBELauncher.GlobalModule").GetField("UpdateHTML", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
					Console.WriteLine($"{f.Text}: {text}".Replace("\n", " "));
					string answer = answers.Count > 0 ? answers.Dequeue() : "Cancel";
					if (answer == "Ignore")
					{
						f.Controls.OfType<CheckBox>().Single().Checked = true;
						answer = answers.Dequeue();
					}
					f.DialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), answer);
				}
			};
			timer.Start();
			typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { args.Skip(1).ToArray() });
		}
	}

	/// <summary>The stand-in server (stubs/StandInServer) serving versions.json and the installer stand-in from its data folder.</summary>
	public sealed class StandIn : IDisposable
	{
		public readonly string Data = LauncherRun.NewFolder();
		public readonly string Site;
		readonly Process server;

		public StandIn()
		{
			Directory.CreateDirectory(Path.Combine(Data, "downloads", "silent"));
			foreach (string name in new[] { "TheBetEngine_1.0.0.0_Silent.exe", "TheBetEngine_1.0.0.0_Patch_Silent.exe" })
			{
				File.Copy(Path.Combine(LauncherRun.Bin, "InstallerStandIn.exe"), Path.Combine(Data, "downloads", "silent", name));
			}
			server = LauncherRun.Start(Path.Combine(LauncherRun.Root, "bin", "StandInServer.exe"), $"--port 0 --data \"{Data}\"", Data);
			Site = Regex.Match(server.StandardOutput.ReadLine(), @"127\.0\.0\.1:\d+").Value;
		}

		public void Versions(string latest, string db = "6", string mandated = "0.0.0.0", string patch = "0.0.0.0")
		{
			File.WriteAllText(Path.Combine(Data, "downloads", "silent", "versions.json"), $@"{{""Latest"":""{latest}"",""LatestDB"":""{db}"",""MinMandated"":""{mandated}"",""MinPatch"":""{patch}"",
				""Updates"":[{{""From"":""0.0.0.0"",""To"":""{latest}"",""Additions"":[{{""Text"":""A new thing""}}],""Fixes"":[{{""Text"":""A mended thing""}}]}}]}}");
		}

		public void Dispose()
		{
			server.Kill();
			server.WaitForExit();
			Directory.Delete(LauncherRun.Temp, true);
		}
	}
}
